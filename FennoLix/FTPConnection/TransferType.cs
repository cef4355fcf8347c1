/*
 * Selects whether transfers are done in ASCII or binary mode.
 */
namespace FennoLix.FTPConnection
{
	public enum TransferType
	{
		ASCII,
		Binary
	}
}
