/*
 * Fills the report dialog: resource captions, a description chosen by whether an exception exists,
 * the serial in a read-only box, and the exception's full text as internal information. The
 * designer gives Send the OK result and Do-not-send Cancel; ErrorReporting reads Message only
 * after OK.
 */
using System;
using System.Windows.Forms;

namespace FennoLix.Error
{
	/// <summary>
	/// Dialog of ErrorReporting: shows the error and the licence number and takes the user's message.
	/// </summary>
	public partial class ErrorReportingForm : Form
	{
		public string Message
		{
			get { return txtMessage.Text; }
		}

		public ErrorReportingForm(Exception oException, string strSerial)
		{
			InitializeComponent();

			this.Text = LocalizationMM.ErrorReportingForm_Title;
			lblDescription.Text = oException == null ? LocalizationMM.ErrorReportingForm_Description_NoError : LocalizationMM.ErrorReportingForm_Description;
			grpErrorReporting.Text = LocalizationMM.ErrorReportingForm_GroupErrorReporting;
			lblMessage.Text = LocalizationMM.ErrorReportingForm_YourMessage;
			lblLicenceNumber.Text = LocalizationMM.ErrorReportingForm_LicenceNumber;
			lblInternalInformation.Text = LocalizationMM.ErrorReportingForm_InternalInformation;
			btnSend.Text = LocalizationMM.ErrorReportingForm_DoSend;
			btnDoNotSend.Text = LocalizationMM.ErrorReportingForm_DoNotSend;

			txtLicenceNumber.Text = strSerial;
			// ToString includes the type, message and stack trace; with no exception, the box
			// stays empty.
			txtInternalInformation.Text = oException == null ? "" : oException.ToString();
		}
	}
}
