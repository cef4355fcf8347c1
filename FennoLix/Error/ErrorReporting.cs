using System;
using System.Collections.Specialized;
using System.Net;
using System.Reflection;
using System.Windows.Forms;

namespace FennoLix.Error
{
	/// <summary>
	/// Asks the user for a message about an error (or general feedback when there is no
	/// exception) and sends it as an ErrorReport to the maker's server.
	/// </summary>
	public class ErrorReporting
	{
		/// <summary>
		/// Address of the error report service, on the maker's update host.
		/// </summary>
		public const string ReportUrl = "http://www.backup-updates.example/mgmt/errorreport.php";

		private Exception _Exception;
		private string _Serial;

		public ErrorReporting(Exception oException, string strSerial)
		{
			_Exception = oException;
			_Serial = strSerial;
		}

		/// <summary>
		/// Shows the report dialog and sends the report when the user asks for it.
		/// </summary>
		public void ShowErrorReportDialog()
		{
			using (ErrorReportingForm oForm = new ErrorReportingForm(_Exception, _Serial))
			{
				if (oForm.ShowDialog() != DialogResult.OK)
					return;

				Assembly oAssembly = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
				ErrorReport oReport = new ErrorReport(oAssembly.GetName().ToString(), oForm.Message, _Serial, _Exception);

				if (_Exception == null)
					oReport.ReportType = ErrorReportType.Information;

				try
				{
					Send(oReport);
					MessageBox.Show(LocalizationMM.ErrorReportingForm_Success, LocalizationMM.ErrorReportingForm_SuccessTitle);
				}
				catch (WebException oException)
				{
					MessageBox.Show(string.Format(LocalizationMM.ErrorReportingForm_Failed, oException.Message), LocalizationMM.ErrorReportingForm_ErrorTitle);
				}
			}
		}

		private static void Send(ErrorReport oReport)
		{
			NameValueCollection oValues = new NameValueCollection();
			oValues["type"] = oReport.ReportType.ToString();
			oValues["assembly"] = oReport.AssemblyName;
			oValues["serial"] = oReport.Serial;
			oValues["message"] = oReport.Message;
			oValues["exception"] = oReport.Exception == null ? "" : oReport.Exception.ToString();

			using (WebClient oClient = new WebClient())
			{
				oClient.UploadValues(ReportUrl, oValues);
			}
		}
	}
}
