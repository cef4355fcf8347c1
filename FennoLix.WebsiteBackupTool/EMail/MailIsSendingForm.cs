/*
 * Runs the BackgroundWork delegate on a BackgroundWorker behind a marquee progress bar, then
 * reports the outcome and closes itself. Work starts on Load, so BackgroundWork and ShowSuccess
 * must be set before the form is shown. The user cannot close the form until the work completes.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace FennoLix.WebsiteBackupTool.EMail
{
    public partial class MailIsSendingForm : Form
    {
        public MailIsSendingForm()
        {
            InitializeComponent();
        }

        private void MailIsSendingForm_Load(object sender, EventArgs e)
        {
            this.Text = LocalizationELVAZO.MailIsSendingForm_FormTitle;
            lblTitle.Text = LocalizationELVAZO.MailIsSendingForm_MessageIsSent;

            backgroundWorker.RunWorkerAsync();
        }

        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                this.BackgroundWork.Invoke();
            }
            catch (Exception ex)
            {
                // The exception is stored, not rethrown, so RunWorkerCompleted can show its
                // message on the UI thread; an unset BackgroundWork also lands here.
                _Exception = ex;
            }
        }

        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (_Exception == null)
            {
                if (this.ShowSuccess)
                {
                    MessageBox.Show(this, LocalizationELVAZO.EMailHandler_Success, LocalizationELVAZO.EMailHandler_SuccessTitle);
                }
            }
            else
            {
                string strMessage = String.Format(LocalizationELVAZO.EMailHandler_Error, _Exception.Message);
                MessageBox.Show(this, strMessage, LocalizationELVAZO.EMailHandler_ErrorTitle);
            }

            // Set just before Close because FormClosing cancels every close while this flag is
            // false.
            _MayClose = true;
            this.Close();
        }

        private void MailIsSendingForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!_MayClose)
                e.Cancel = true;
        }
    }
}
