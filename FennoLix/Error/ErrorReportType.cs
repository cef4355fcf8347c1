/*
 * Distinguishes error reports carrying an exception from purely informational ones.
 */
namespace FennoLix.Error
{
	public enum ErrorReportType
	{
		ExceptionError, Information
	}
}
