using System.Windows.Forms;

namespace FennoLix.WebsiteBackupTool
{
	/// <summary>
	/// Name and version of the running program.
	/// </summary>
	public static class ProgramInformation
	{
		public static string Name
		{
			get { return Application.ProductName; }
		}

		public static string Version
		{
			get { return Application.ProductVersion; }
		}
	}
}
