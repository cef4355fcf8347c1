using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Net;

namespace FennoLix.WebsiteBackupTool
{
    /// <summary>
    /// Downloads the microsoft.html.dll at the runtime
    /// </summary>
    public partial class MicrosoftHtmlDownloaderForm : Form
    {
        /// <summary>
        /// The url of the Microsoft.mshtml.dll.
        /// </summary>
        private string MicrosoftHtmlUrl = "https://updates.example/win_updates/backup_tool/Microsoft.mshtml.dll";

        /// <summary>
        /// Initializes a new instance of the <see cref="MicrosoftHtmlDownloaderForm"/> class.
        /// </summary>
        public MicrosoftHtmlDownloaderForm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The form is loading.
        /// </summary>
        /// <param name="sender">Information about the origin of the event.</param>
        /// <param name="e">The detailed information about the occurred event.</param>
        private void MicrosoftHtmlDownloader_Load(
            object sender,
            EventArgs e)
        {
            // Localize the controls
            this.Text =
                LocalizationELVAZO.MicrosoftHtml_Title;

            this.btnCancel.Text =
                LocalizationELVAZO.MicrosoftHtml_Cancel;

            this.btnDownload.Text =
                LocalizationELVAZO.MicrosoftHtml_Download;

            this.lblDownloaded.Text =
                LocalizationELVAZO.MicrosoftHtml_StartDownload;

            this.lblInformationText.Text =
                LocalizationELVAZO.MicrosoftHtml_Description;

            this.grpInformation.Text =
                LocalizationELVAZO.MicrosoftHtml_Information;
        }

        /// <summary>
        /// Button "Cancel" was clicked.
        /// </summary>
        /// <param name="sender">Information about the origin of the event.</param>
        /// <param name="e">The detailed information about the occurred event.</param>
        private void btnCancel_Click(
            object sender,
            EventArgs e)
        {
            this.DialogResult =
                DialogResult.Cancel;

            this.Close();
        }

        /// <summary>
        /// Button "Download" was clicked.
        /// </summary>
        /// <param name="sender">Information about the origin of the event.</param>
        /// <param name="e">The detailed information about the occurred event.</param>
        private void btnDownload_Click(
            object sender, 
            EventArgs e)
        {
            this.btnCancel.Enabled =
                false;

            this.btnDownload.Enabled =
                false;

            // Start downloading the file
            this.backgroundDownloader.RunWorkerAsync();
        }

        /// <summary>
        /// Worker is doing.
        /// </summary>
        /// <param name="sender">Information about the origin of the event.</param>
        /// <param name="e">The detailed information about the occurred event.</param>
        private void backgroundDownloader_DoWork(
            object sender, 
            DoWorkEventArgs e)
        {
            try
            {
                // Download the mshtml.dll
                byte[] buffer =
                    new byte[1024];

                int nTotalSize = 0;
                int nTotalRead = 0;

                // Download the Microsoft.mshtml.dll
                WebRequest request =
                    WebRequest.Create(this.MicrosoftHtmlUrl);

                using (System.IO.FileStream file =
                    new System.IO.FileStream("Microsoft.mshtml.dll.temp", System.IO.FileMode.Create, System.IO.FileAccess.Write))
                {
                    WebResponse webResponse =
                        request.GetResponse();

                    using (System.IO.Stream stream =
                        webResponse.GetResponseStream())
                    {
                        nTotalSize =
                            (int)webResponse.ContentLength;

                        while (stream.CanRead)
                        {
                            int nCurrentRead =
                                stream.Read(buffer, 0, 1024);

                            if(nCurrentRead == 0)
                            {
                                break;
                            }

                            file.Write(buffer, 0, nCurrentRead);

                            nTotalRead += nCurrentRead;

                            this.Invoke(
                                new System.Threading.ThreadStart(
                                    delegate()
                                    {
                                        this.lblDownloaded.Text =
                                            string.Format(
                                                LocalizationELVAZO.MicrosoftHtml_Downloaded,
                                                nTotalRead / 1024,
                                                nTotalSize / 1024);

                                        // A server may send no length (-1); then the bar stays as it is.
                                        if (nTotalSize > 0)
                                            this.progressBar.Value =
                                                nTotalRead * 100 / nTotalSize;
                                    }));
                        }
                    }
                }

                // Delete the old file
                if(System.IO.File.Exists("Microsoft.mshtml.dll"))
                {
                    System.IO.File.Delete(
                        "Microsoft.mshtml.dll");    
                }

                // Rename the new file
                System.IO.File.Move(
                    "Microsoft.mshtml.dll.temp",
                    "Microsoft.mshtml.dll");

                this.DialogResult =
                    DialogResult.OK;
            }
            catch(Exception exc)
            {
                this.DialogResult =
                    DialogResult.Cancel;

                this.Invoke(
                    new System.Threading.ThreadStart(
                        delegate()
                        {
                            MessageBox.Show(
                                this,
                                LocalizationELVAZO.MicrosoftHtml_Error + exc.Message,
                                LocalizationELVAZO.MicrosoftHtml_ErrorTitle,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                        }));
            }
        }

        /// <summary>
        /// Worker is complete.
        /// </summary>
        /// <param name="sender">Information about the origin of the event.</param>
        /// <param name="e">The detailed information about the occurred event.</param>
        private void backgroundDownloader_RunWorkerCompleted(
            object sender, 
            RunWorkerCompletedEventArgs e)
        {
            this.Close();
        }
    }
}
