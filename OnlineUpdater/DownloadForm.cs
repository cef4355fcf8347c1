/*
 * Runs UpdateHandler.InstallUpdates on a background thread once the form is shown and polls the
 * handler every 200 ms with a timer to draw progress. The worker only records a thrown exception
 * and then sets _Finished; the timer, on the UI thread, checks the flag and, once it is set, stops
 * itself and sets DialogResult, which closes the modal form. DownloadAll and UpdateHandler must be
 * set before the form is shown.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace OnlineUpdater
{
    /// <summary>
    /// Downloads the updates off the UI thread and shows the progress. Ends with DialogResult.OK
    /// after a complete download, with Cancel when cancelled or failed.
    /// </summary>
    public partial class DownloadForm : Form
    {
        private bool _DownloadAll;
        private UpdateHandler _UpdateHandler;
        private Exception _Exception;
        /// <summary>
        /// Volatile, so the UI thread sees the worker's write; it is set after _Exception, so a
        /// true flag means _Exception is final.
        /// </summary>
        private volatile bool _Finished;

        public bool DownloadAll
        {
            get { return _DownloadAll; }
            set { _DownloadAll = value; }
        }

        public UpdateHandler UpdateHandler
        {
            get { return _UpdateHandler; }
            set { _UpdateHandler = value; }
        }

        public DownloadForm()
        {
            InitializeComponent();
            this.Text = LocalizationOnline.DownloadForm_FormTitle;
            this.btnCancel.Text = LocalizationOnline.UpdateForm_Cancel;
        }

        private void DownloadForm_Shown(object sender, EventArgs e)
        {
            Thread oThread = new Thread(delegate ()
            {
                try
                {
                    _UpdateHandler.InstallUpdates(_DownloadAll);
                }
                catch (Exception oException)
                {
                    _Exception = oException;
                }
                _Finished = true;
            });
            oThread.IsBackground = true;
            oThread.Start();
            timerProgress.Start();
        }

        private void timerProgress_Tick(object sender, EventArgs e)
        {
            // Math.Max avoids a division by zero while the total is still 0; 512 of 2048 bytes
            // gives 25, and Math.Min keeps the bar at 100 or below.
            long lTotal = Math.Max(_UpdateHandler.TotalSize, 1);
            progressBar.Value = (int)Math.Min(100, _UpdateHandler.SizeDownloaded * 100 / lTotal);
            // Sizes are shown in whole KiB by integer division, so anything under 1024 bytes shows
            // as 0.
            lblProgress.Text = string.Format(LocalizationOnline.DownloadForm_Progress, _UpdateHandler.CurrentFile, _UpdateHandler.SizeDownloaded / 1024, _UpdateHandler.TotalSize / 1024);

            if (!_Finished)
                return;

            timerProgress.Stop();
            if (_Exception != null)
            {
                MessageBox.Show(this, string.Format(LocalizationOnline.DownloadForm_Failed, _Exception.Message), LocalizationOnline.UpdateForm_ErrorTitle);
                this.DialogResult = DialogResult.Cancel;
            }
            else
            {
                // Only btnCancel_Click disables the button, so a run that finishes after a cancel
                // request ends with Cancel.
                this.DialogResult = btnCancel.Enabled ? DialogResult.OK : DialogResult.Cancel;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            _UpdateHandler.Cancel();
            btnCancel.Enabled = false;
        }
    }
}
