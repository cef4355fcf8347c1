/*
 * Windows form that runs one website backup for the Profile and ProgramData the caller assigns
 * before showing it. Load replaces the step and button texts with localized strings. Shown checks
 * the archive directory, then creates the Backup with the form's WebBrowser, subscribes to its
 * events and starts it. Progress events move the step labels from started to completed;
 * completion, cancellation and errors each close the form. A running backup blocks closing, and
 * minimizing swaps the taskbar button for a tray icon.
 */
using System;
using System.Windows.Forms;
using FennoLix.WebsiteBackupTool.Actions;
using System.Threading;
using FennoLix.WebsiteBackupTool.EMail;

namespace FennoLix.WebsiteBackupTool
{
    public partial class BackupForm : Form
    {
        private Profile _Profile;
        private ProgramData _Data;
        /// <summary>
        /// Created in BackupForm_Shown and left null when the archive directory check fails, which
        /// BackupForm_FormClosing guards against.
        /// </summary>
        private Backup _Backup;
        /// <summary>
        /// The form's own running flag, separate from _Backup.IsRunning; btnCancel_Click uses it to
        /// choose between cancelling the backup and closing.
        /// </summary>
        private bool _IsRunning;

        /// <summary>
        /// Must be assigned before the form is shown, because BackupForm_Shown passes it to the
        /// backup factory.
        /// </summary>
        public Profile Profile
        {
            get { return _Profile; }
            set { _Profile = value; }
        }

        /// <summary>
        /// Must be assigned before the form is shown, because BackupForm_Shown dereferences _Data
        /// immediately.
        /// </summary>
        public ProgramData ProgramData
        {
            get { return _Data; }
            set { _Data = value; }
        }

        public BackupForm()
        {
            InitializeComponent();
        }

        private void BackupForm_Load(object sender, EventArgs e)
        {
            this.Text = LocalizationELVAZO.BackupForm_Title;
            lblHeader.Text = LocalizationELVAZO.BackupForm_Headline;
            btnCancel.Text = LocalizationELVAZO.BackupForm_Cancel;
            lblInfoTextDownload.Text = LocalizationELVAZO.BackupForm_StepDownload;
            lblInfoTextInitiate.Text = LocalizationELVAZO.BackupForm_StepBackup;
            lblInfoTextLogin.Text = LocalizationELVAZO.BackupForm_StepLogin;
            lblInfoTextWait.Text = LocalizationELVAZO.BackupForm_StepWait;
            lblStepLogin.Text = LocalizationELVAZO.BackupForm_Started;
            webBrowser.Visible = true;
        }

        private void BackupForm_Shown(object sender, EventArgs e)
        {
            // Without an archive directory no Backup is created; the form closes at once, and
            // FormClosing allows this because _Backup is still null.
            if (!_Data.ArchiveDirectoryExists) //Pfad existiert nicht
            {
                MessageBox.Show(this, LocalizationELVAZO.BackupForm_NoArchiveDirectory, LocalizationELVAZO.BackupForm_NoArchiveDirectoryTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.Close();
                return;
            }
            // Set before StartBackup so a Cancel click during startup calls DoCancel instead of
            // just closing.
            _IsRunning = true;
            _Backup = Backup.CreateBackupForProfile(webBrowser, _Profile, _Data);
            // Handlers are attached before StartBackup so that no event raised during startup is
            // missed.
            _Backup.ProgressChanged += new BackupProgressChangeHandler(oBackup_ProgressChanged);
            _Backup.BackupCancelled += new EventHandler(_Backup_BackupCancelled);
            _Backup.BackupCompleted += new EventHandler(_Backup_BackupCompleted);
            _Backup.Downloading += new DownloadProgressHandler(_Backup_Downloading);
            _Backup.ErrorOccured += new BackupErrorOccuredEventHandler(_Backup_ErrorOccured);
            _Backup.StartBackup();
        }

        private void _Backup_Downloading(Backup oSource, DownloadProgressArgs oArgs)
        {
            // The label is updated through Invoke so it runs on the form's thread whatever thread
            // raised Downloading; Invoke waits until the update has run.
            ThreadStart oStart = delegate
            {
                lblDownloadBackup.Text = string.Format(LocalizationELVAZO.BackupForm_DownloadProgress, ProgramData.ConvertNumberToKB(oArgs.DownloadedBytes), ProgramData.ConvertNumberToKB(oArgs.TotalBytes), oArgs.Filename);
            };
            this.Invoke(oStart);
        }

        private void _Backup_BackupCompleted(object sender, EventArgs e)
        {
            // Restoring the Normal state also fires Resize, which brings back the taskbar button
            // and hides the tray icon before the message box appears.
            WindowFunctions.FlashWindow(this.Handle, true);
            this.WindowState = FormWindowState.Normal;
            // A non-empty ResultMessage is placed below the standard completion text; otherwise
            // only the plain completion text is shown.
            if (_Backup.ResultMessage!=string.Empty)
            {
                string strText = string.Format("{0}\r\n\r\n{1}", LocalizationELVAZO.Backup_BackupDoneInformation, _Backup.ResultMessage);
                MessageBox.Show(this, strText, LocalizationELVAZO.Backup_BackupDoneInformation_Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show(this, LocalizationELVAZO.Backup_BackupDone, LocalizationELVAZO.Backup_BackupDoneInformation_Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            // Cleared before Close; the close itself still goes through FormClosing, which refuses
            // while _Backup.IsRunning is true.
            _IsRunning = false;
            this.Close();
        }

        private void _Backup_BackupCancelled(object sender, EventArgs e)
        {
            // Only a visible form is closed, and Close is marshalled to the form's thread through
            // Invoke.
            if(this.Visible)
            {
                ThreadStart oStart = delegate
                {
                    Close();
                };
                this.Invoke(oStart);
            }
        }

        private void oBackup_ProgressChanged(Backup oSource, BackupProgressChangeEventArgs oArgs)
        {
            // Each step marks its own label completed and the next one started; for example,
            // LoginSuccess sets login to completed and backup start to started. LoginFailed
            // advances nothing, and values not listed fall to default and change nothing.
            switch (oArgs.ProgressInformation)
            {
                default:
                    break;
                case BackupProgressInformation.LoginFailed:
                    lblStepLogin.Text = LocalizationELVAZO.BackupForm_Failed;
                    break;
                case BackupProgressInformation.LoginSuccess:
                    lblStepLogin.Text = LocalizationELVAZO.BackupForm_Completed;
                    lblStartBackup.Text = LocalizationELVAZO.BackupForm_Started;
                    break;
                case BackupProgressInformation.StartBackup:
                    lblStartBackup.Text = LocalizationELVAZO.BackupForm_Completed;
                    lblStepBackupCompleted.Text = LocalizationELVAZO.BackupForm_Started;
                    break;
                case BackupProgressInformation.BackupCompleted:
                    lblStepBackupCompleted.Text = LocalizationELVAZO.BackupForm_Completed;
                    lblDownloadBackup.Text = LocalizationELVAZO.BackupForm_Started;
                    break;
                case BackupProgressInformation.StartDownload:
                    lblDownloadBackup.Text = LocalizationELVAZO.BackupForm_Running;
                    break;
                case BackupProgressInformation.DownloadCompleted:
                    lblDownloadBackup.Text = LocalizationELVAZO.BackupForm_Completed;
                    break;
            }
        }

        /// <summary>
        /// While running, the button only requests cancellation and disables itself; the form
        /// closes later from the BackupCancelled handler.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (_IsRunning)
            {
                _Backup.DoCancel();
                btnCancel.Enabled = false;
            }
            else
            {
                this.Close();
            }
        }

        /// <summary>
        /// While the backup runs, every close is refused. On Windows shutdown or Task Manager
        /// close, the user is told to wait and a cancel is requested; the close is still refused.
        /// For any other reason the close is cancelled without a message.
        /// </summary>
        private void BackupForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_Backup != null && _Backup.IsRunning)
            {
                if (e.CloseReason == CloseReason.WindowsShutDown || e.CloseReason == CloseReason.TaskManagerClosing)
                {
                    MessageBox.Show(this, LocalizationELVAZO.BackupForm_WaitUntilBackupCompleted, LocalizationELVAZO.BackupForm_WaitTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    _Backup.DoCancel();
                    e.Cancel = true;
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// The reason is shown and the form closed on the form's thread; Invoke waits until the
        /// message box is dismissed. _IsRunning is cleared whether or not the form was visible, so
        /// a later Cancel click closes the form.
        /// </summary>
        private void _Backup_ErrorOccured(Backup oSource, BackupErrorOccuredEventArgs oArgs)
        {
            if (this.Visible)
            {
                ThreadStart oStart = delegate
                {
                    MessageBox.Show(this, String.Format(LocalizationELVAZO.BackupForm_ErrorOccured, oArgs.Reason), LocalizationELVAZO.BackupForm_ErrorOccuredTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Close();
                };
                this.Invoke(oStart);
            }
            _IsRunning = false;
        }

        /// <summary>
        /// Minimizing hides the taskbar button and shows the tray icon; any other window state
        /// reverses both.
        /// </summary>
        private void BackupForm_Resize(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Minimized)
            {
                this.ShowInTaskbar = false;
                this.notifyIcon.Visible = true;
            }
            else
            {
                this.ShowInTaskbar = true;
                this.notifyIcon.Visible = false;
            }
        }

        /// <summary>
        /// Setting Normal fires Resize, which hides the tray icon again.
        /// </summary>
        private void notifyIcon_Click(object sender, EventArgs e)
        {
            this.ShowInTaskbar = true;
            this.WindowState = FormWindowState.Normal;
        }
    }
}
