/*
 * Shows a dialog that lets the user pick a restore point for a profile and runs the restore
 * through an Actions.Restore object, reporting each stage in its own label. Load creates the
 * Restore, hooks its events and fills the combo box, closing at once if there are no points. Shown
 * starts immediately when a RestorePoint was preset; otherwise the Start button does. The upload,
 * cancel and error handlers marshal UI work through Invoke, while the progress and completion
 * handlers touch controls directly. Closing is refused while the Restore reports it is running, so
 * cancelling waits for RestoreCancelled to close the form.
 */
namespace FennoLix.WebsiteBackupTool
{
    using FennoLix.WebsiteBackupTool.Actions;
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Windows.Forms;

    public partial class RestoreForm : Form
    {
        private Profile _Profile;
        private ProgramData _Data;
        private Actions.Restore _Restore;
        private RestorePoint _RestorePoint;
        /// <summary>
        /// Set once StartRestore has been called and cleared only by the error handler.
        /// btnCancel_Click uses it to choose between cancelling and closing, while FormClosing
        /// checks _Restore.IsRunning instead.
        /// </summary>
        private bool _RestoreRunning;

        public Profile Profile
        {
            get { return _Profile; }
            set { _Profile = value; }
        }

        public ProgramData ProgramData
        {
            get { return _Data; }
            set { _Data = value; }
        }

        /// <summary>
        /// Setting this before the form is shown makes RestoreForm_Shown skip the selection step
        /// and start right away.
        /// </summary>
        public RestorePoint RestorePoint
        {
            get { return _RestorePoint; }
            set { _RestorePoint = value; }
        }

        public RestoreForm()
        {
            this.InitializeComponent();
        }

        private void btnStartRestore_Click(object sender, EventArgs e)
        {
            // Load selects index 0 whenever the list has items, so a selection exists when this
            // runs.
            RestoreListItem sel = cboRestorePoint.SelectedItem as RestoreListItem;
            _RestorePoint = sel.RestorePoint;
            this.StartRestore();
        }

        private void StartRestore()
        {
            // Disabling selection and Start prevents a second restore from being launched on the
            // same Restore object.
            cboRestorePoint.Enabled = false;
            btnStartRestore.Enabled = false;
            lblStepUpload.Text = LocalizationELVAZO.RestoreForm_Started;

            //Start Restore
            progressBar.Style = ProgressBarStyle.Marquee;
            lblTitle.Text = LocalizationELVAZO.RestoreForm_HeaderRunning;

            // The point must be assigned before StartRestore, which works on whatever point it
            // holds.
            _Restore.RestorePoint = _RestorePoint;
            _Restore.StartRestore();
            _RestoreRunning = true;
        }

        private void RestoreForm_Load(object sender, EventArgs e)
        {
            //Initialize needed variables
            _Restore = Actions.Restore.CreateRestoreForProfile(this.Profile);

            _Restore.Browser = webBrowser;
            _Restore.Profile = this.Profile;
            _Restore.ProgramData = this.ProgramData;
            _Restore.RestoreCancelled += new EventHandler(_Restore_RestoreCancelled);
            _Restore.RestoreCompleted += new EventHandler(_Restore_RestoreCompleted);
            _Restore.ProgressChanged += new RestoreProgressChangeHandler(_Restore_ProgressChanged);
            _Restore.Uploading += new UploadProgressHandler(_Restore_Uploading);
            _Restore.ErrorOccured += new RestoreErrorOccuredEventHandler(_Restore_ErrorOccured);
            webBrowser.Visible = false;

            //Get restorepoints
            RestorePoint[] restores = _Restore.GetRestorePoints();

            if (restores == null || restores.Length == 0)
            {
                MessageBox.Show(
                        this,
                        LocalizationELVAZO.RestoreForm_NoRestorePoints,
                        LocalizationELVAZO.RestoreForm_NoRestorePointsTitle,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);

                //close the form
                this.Close();
                // Returning here matters: setting SelectedIndex = 0 on an empty combo box would
                // throw.
                return;
            }

            List<RestorePoint> restoresList = new List<RestorePoint>(restores);
            //Newest first
            restoresList.Sort(new RestorePointComparerCreated());
            //Add restorepoints to the combobox
            foreach (RestorePoint restore in restoresList)
            {
                cboRestorePoint.Items.Add(new RestoreListItem(restore));
            }

            // Preselects the first entry so that a Start click always finds a RestoreListItem.
            cboRestorePoint.SelectedIndex = 0;

            //Localize ui
            this.Text = LocalizationELVAZO.RestoreForm_Title;
            this.lblTitle.Text = LocalizationELVAZO.RestoreForm_Headline;
            lblInfoTextLogin.Text = LocalizationELVAZO.RestoreForm_Login;
            lblInfoTextUpload.Text = LocalizationELVAZO.RestoreForm_Upload;
            lblInfoTextInitiate.Text = LocalizationELVAZO.RestoreForm_InitiateRestore;
            lblInfoTextWait.Text = LocalizationELVAZO.RestoreForm_Wait;
            grpExecution.Text = LocalizationELVAZO.RestoreForm_Execution;
            grpSelectRestorepoint.Text = LocalizationELVAZO.RestoreForm_DateOfBackup;
            btnCancel.Text = LocalizationELVAZO.RestoreForm_Cancel;
            btnStartRestore.Text = LocalizationELVAZO.RestoreForm_Start;
        }

        #region _Restore

        private void _Restore_Uploading(Restore oSource, UploadProgressArgs oArgs)
        {
            // Formats uploaded KB, total KB and the file name. Invoke blocks the raising thread
            // until the label is updated on the UI thread.
            ThreadStart thrDelegat = delegate
            {
                lblStepUpload.Text = string.Format(LocalizationELVAZO.RestoreForm_UploadProgress, ProgramData.ConvertNumberToKB(oArgs.UploadedBytes), ProgramData.ConvertNumberToKB(oArgs.TotalBytes), oArgs.Filename);
            };
            this.Invoke(thrDelegat);
        }

        private void _Restore_ProgressChanged(Restore oSource, RestoreProgressChangeEventArgs oArgs)
        {
            // Each stage marks the previous label completed and the next one started; for example,
            // UploadCompleted finishes the upload step and starts the login step. LoginFailed only
            // reports the failure and leaves the form open.
            switch (oArgs.ProgressInformation)
            {
                case RestoreProgressInformation.StartUpload:
                    lblStepUpload.Text = LocalizationELVAZO.RestoreForm_Started;
                    break;
                case RestoreProgressInformation.UploadCompleted:
                    lblStepUpload.Text = LocalizationELVAZO.RestoreForm_Completed;
                    lblStepLogin.Text = LocalizationELVAZO.RestoreForm_Started;
                    break;
                case RestoreProgressInformation.LoginFailed:
                    lblStepLogin.Text = LocalizationELVAZO.RestoreForm_Failed;
                    MessageBox.Show(this, LocalizationELVAZO.Restore_LoginFailed, LocalizationELVAZO.Restore_LoginFailedTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;
                case RestoreProgressInformation.LoginSuccess:
                    lblStepLogin.Text = LocalizationELVAZO.RestoreForm_Completed;
                    lblStepRestore.Text = LocalizationELVAZO.RestoreForm_Started;
                    break;
                case RestoreProgressInformation.StartRestore:
                    lblStepRestore.Text = LocalizationELVAZO.RestoreForm_Completed;
                    lblStepFinished.Text = LocalizationELVAZO.RestoreForm_Started;
                    break;
                case RestoreProgressInformation.RestoreCompleted:
                    lblStepFinished.Text = LocalizationELVAZO.RestoreForm_Completed;
                    break;
            }
        }

        private void _Restore_RestoreCompleted(object sender, EventArgs e)
        {
            // Flashes the window and brings it back from the tray. Setting Normal fires Resize,
            // which restores the taskbar button and hides notifyIcon, before the message and
            // Close.
            WindowFunctions.FlashWindow(this.Handle, true);
            this.WindowState = FormWindowState.Normal;
            MessageBox.Show(this, LocalizationELVAZO.RestoreForm_RestoreFinished, LocalizationELVAZO.RestoreForm_RestoreFinishedTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            this.Close();
        }

        private void _Restore_RestoreCancelled(object sender, EventArgs e)
        {
            // A hidden form gets no message and no close; Invoke runs both on the UI thread.
            if (this.Visible)
            {
                ThreadStart thrDelegat = delegate
                {
                    MessageBox.Show(this, LocalizationELVAZO.RestoreForm_Cancelled, LocalizationELVAZO.RestoreForm_CancelledTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.Close();
                };
                this.Invoke(thrDelegat);
            }
        }

        #endregion

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // While running, cancelling only sends the request and disables the button against
            // repeat clicks; the form then closes from _Restore_RestoreCancelled.
            if (_RestoreRunning)
            {
                _Restore.DoCancel();
                btnCancel.Enabled = false;
            }
            else
            {
                this.Close();
            }
        }

        private void _Restore_ErrorOccured(Restore oSource, RestoreErrorOccuredEventArgs oArgs)
        {
            ThreadStart thrDelegat = delegate
            {
                MessageBox.Show(this, string.Format(LocalizationELVAZO.RestoreForm_ErrorOccured, oArgs.Reason), LocalizationELVAZO.RestoreForm_ErrorOccuredTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // The flag is cleared before Close so that the cancel button, if used later, would
                // no longer issue a cancel. The whole reaction is skipped when the form is not
                // visible.
                _RestoreRunning = false;
                this.Close();
            };
            if (this.Visible)
            {
                this.Invoke(thrDelegat);
            }
        }

        private void RestoreForm_Shown(object sender, EventArgs e)
        {
            // A preset point replaces the loaded list with that single entry and starts without
            // waiting for the user.
            if (_RestorePoint != null)
            {
                cboRestorePoint.Items.Clear();
                cboRestorePoint.Items.Add(new RestoreListItem(_RestorePoint));
                cboRestorePoint.SelectedIndex = 0;
                StartRestore();
            }
        }

        private void RestoreForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any close while the Restore is running is refused. On Windows shutdown or Task
            // Manager close, the user is also told to wait and a cancel is requested.
            if (_Restore != null && _Restore.IsRunning)
            {
                if (e.CloseReason == CloseReason.WindowsShutDown || e.CloseReason == CloseReason.TaskManagerClosing)
                {
                    MessageBox.Show(this, LocalizationELVAZO.BackupForm_WaitUntilBackupCompleted, LocalizationELVAZO.BackupForm_WaitTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    _Restore.DoCancel();
                    e.Cancel = true;
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }

        private void RestoreForm_Resize(object sender, EventArgs e)
        {
            // Minimizing moves the form from the taskbar to the notification area; any other state
            // reverses this.
            if (WindowState == FormWindowState.Minimized)
            {
                ShowInTaskbar = false;
                notifyIcon.Visible = true;
            }
            else
            {
                ShowInTaskbar = true;
                notifyIcon.Visible = false;
            }
        }

        private void notifyIcon_Click(object sender, EventArgs e)
        {
            // Restoring the window state also fires Resize, which hides the tray icon again.
            ShowInTaskbar = true;
            WindowState = FormWindowState.Normal;
        }

        #region Helper classes

        /// <summary>
        /// Wraps a RestorePoint so the combo box shows its Name through ToString while the
        /// selection still carries the point itself.
        /// </summary>
        private class RestoreListItem
        {
            private RestorePoint _RestorePoint;

            public RestorePoint RestorePoint
            {
                get { return _RestorePoint; }
            }

            public RestoreListItem(RestorePoint oRestorePoint)
            {
                _RestorePoint = oRestorePoint;
            }

            public override string ToString()
            {
                return RestorePoint.Name;
            }
        }

        #endregion
    }
}
