/*
 * Backs up every profile in a folder tree one after another, showing step status, a profile list
 * with result icons and an error table. Load flattens the tree depth-first into
 * _ProfilesToBeBackuped and fills lstProfiles in the same order, so _CurrentProfile indexes both.
 * Each profile gets a fresh Backup whose events drive the step labels. Completion or an error
 * advances the index, and running past the end shows a summary and turns the cancel button into a
 * close button. Closing is refused while a backup runs, and minimizing moves the window to the
 * tray icon.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

using FennoLix.WebsiteBackupTool.Actions;

namespace FennoLix.WebsiteBackupTool
{
	public
		partial class FolderBackupForm : Form
	{
		/// <summary>
		/// The root folder whose profiles are backed up. It must be set before the form loads,
		/// since Load walks it.
		/// </summary>
		private ProfileFolder _ProfileFolder;
		public ProfileFolder ProfileFolder
		{
			get
			{
				return _ProfileFolder;
			}
			set
			{
				_ProfileFolder = value;
			}
		}

		/// <summary>
		/// The flattened backup order. A nonzero count also marks that Load has already run.
		/// </summary>
		private List<Profile> _ProfilesToBeBackuped;
		private ProgramData _ProgramData;
		public ProgramData ProgramData
		{
			get
			{
				return _ProgramData;
			}
			set
			{
				_ProgramData = value;
			}
		}

		/// <summary>
		/// The backup of the profile at _CurrentProfile. It is replaced for each profile and is
		/// null until the first one starts.
		/// </summary>
		private Backup _Backup;
		/// <summary>
		/// Indexes both _ProfilesToBeBackuped and lstProfiles.Items, and equals their count once
		/// every profile is done.
		/// </summary>
		private Int32 _CurrentProfile;
		/// <summary>
		/// Set when the index runs past the list. It switches the cancel button to closing and
		/// blocks a repeated Load even when the folder held no profiles.
		/// </summary>
		private Boolean _EverythingCompleted;

		public FolderBackupForm()
		{
			_ProfilesToBeBackuped = new List<Profile>(10);
			InitializeComponent();
		}

		private void FolderBackupForm_Load(Object sender, EventArgs e)
		{
			// Under Mono a change of ShowInTaskbar recreates the window and raises Load again; the
			// profiles are listed and backed up once.
			if (_ProfilesToBeBackuped.Count > 0 || _EverythingCompleted)
				return;

			this.Text = LocalizationELVAZO.FolderBackupForm_Title;
			this.btnCancel.Text = LocalizationELVAZO.FolderBackupForm_Cancel;
			this.grpProfiles.Text = LocalizationELVAZO.FolderBackupForm_Profiles;
			this.grpProgress.Text = LocalizationELVAZO.FolderBackupForm_Progress;
			this.grpErrors.Text = LocalizationELVAZO.ProfileFolderView_Error;
			lblInfoTextDownload.Text = LocalizationELVAZO.BackupForm_StepDownload;
			lblInfoTextInitiate.Text = LocalizationELVAZO.BackupForm_StepBackup;
			lblInfoTextLogin.Text = LocalizationELVAZO.BackupForm_StepLogin;
			lblInfoTextWait.Text = LocalizationELVAZO.BackupForm_StepWait;
			columnProfile.Text = LocalizationELVAZO.ProfileFolderView_ColumnProfile;
			columnError.Text = LocalizationELVAZO.ProfileFolderView_ColumnError;
			lblStepLogin.Text = LocalizationELVAZO.BackupForm_Started;

			this.webBrowser.Visible = false;
			AddProfiles(this.ProfileFolder);

			foreach (Profile oProfile in _ProfilesToBeBackuped)
			{
				ListViewItem oItem = new ListViewItem(oProfile.Name, 0);
				lstProfiles.Items.Add(oItem);
			}
			// With no profiles the count is 0, so StartBackupForProfile goes straight to the
			// completion message.
			_CurrentProfile = 0;
			StartBackupForProfile();
		}

		/// <summary>
		/// Starts the current profile or, once the index reaches the count, finishes the run. For
		/// example, with three profiles the third completion raises the index to 3 and the else
		/// branch runs.
		/// </summary>
		private void StartBackupForProfile()
		{
			if (_CurrentProfile < _ProfilesToBeBackuped.Count)
			{
				// The labels are reset because the previous profile left them showing its final
				// states.
				lblStepLogin.Text = LocalizationELVAZO.BackupForm_Started;
				lblStepBackupCompleted.Text = "-";
				lblStepDownloadBackup.Text = "-";
				lblStepStartBackup.Text = "-";

				Profile oProfile = _ProfilesToBeBackuped[_CurrentProfile];
				lblTitle.Text = oProfile.Name;
				_Backup = Backup.CreateBackupForProfile(webBrowser, _ProfilesToBeBackuped[_CurrentProfile], _ProgramData);
				_Backup.BackupCompleted += new EventHandler(_Backup_BackupCompleted);
				_Backup.BackupCancelled += new EventHandler(_Backup_BackupCancelled);
				_Backup.ErrorOccured += new BackupErrorOccuredEventHandler(_Backup_ErrorOccured);
				_Backup.ProgressChanged += new BackupProgressChangeHandler(_Backup_ProgressChanged);
				_Backup.Downloading += new DownloadProgressHandler(_Backup_Downloading);
				_Backup.StartBackup();
			}
			else
			{
				WindowFunctions.FlashWindow(this.Handle, true);
				this.WindowState = FormWindowState.Normal;
				MessageBox.Show(this, LocalizationELVAZO.ProfileFolderView_EverythingCompleted, LocalizationELVAZO.ProfileFolderView_EverythingCompletedTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
				btnCancel.Text = LocalizationELVAZO.ProfileFolderView_Close;
				_EverythingCompleted = true;
				// Leaving Marquee stops the endless animation, so the bar reads as idle.
				progressBar.Style = ProgressBarStyle.Blocks;
				progressBar.Value = 0;
			}
		}

		/// <summary>
		/// Invoke runs the label update on the thread that owns the form's controls.
		/// </summary>
		private void _Backup_Downloading(Backup oSource, DownloadProgressArgs oArgs)
		{
			ThreadStart oMethod = delegate
			{
				lblStepDownloadBackup.Text = String.Format(LocalizationELVAZO.BackupForm_DownloadProgress, ProgramData.ConvertNumberToKB(oArgs.DownloadedBytes), ProgramData.ConvertNumberToKB(oArgs.TotalBytes), oArgs.Filename);
			};
			this.Invoke(oMethod);
		}

		/// <summary>
		/// Each step marks its own label completed and the next one started, so the status moves
		/// through login, start, completion and download. A login failure only marks the label and
		/// warns; this handler never advances to another profile.
		/// </summary>
		private void _Backup_ProgressChanged(Backup oSource, BackupProgressChangeEventArgs oArgs)
		{
			switch (oArgs.ProgressInformation)
			{
				case BackupProgressInformation.LoginFailed:
					lblStepLogin.Text = LocalizationELVAZO.BackupForm_Failed;
					MessageBox.Show(this, LocalizationELVAZO.Backup_LoginFailed, LocalizationELVAZO.Backup_LoginFailedTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					break;
				case BackupProgressInformation.LoginSuccess:
					lblStepLogin.Text = LocalizationELVAZO.BackupForm_Completed;
					lblStepStartBackup.Text = LocalizationELVAZO.BackupForm_Started;
					break;
				case BackupProgressInformation.StartBackup:
					lblStepStartBackup.Text = LocalizationELVAZO.BackupForm_Completed;
					lblStepBackupCompleted.Text = LocalizationELVAZO.BackupForm_Started;
					break;
				case BackupProgressInformation.BackupCompleted:
					lblStepBackupCompleted.Text = LocalizationELVAZO.BackupForm_Completed;
					lblStepDownloadBackup.Text = LocalizationELVAZO.BackupForm_Started;
					break;
				case BackupProgressInformation.StartDownload:
					lblStepDownloadBackup.Text = LocalizationELVAZO.BackupForm_Running;
					break;
				case BackupProgressInformation.DownloadCompleted:
					lblStepDownloadBackup.Text = LocalizationELVAZO.BackupForm_Completed;
					break;
			}
		}

		/// <summary>
		/// Errors are recorded only while the form is visible. The row names the current profile,
		/// its icon becomes the error image (index 2), and the run continues with the next profile
		/// instead of stopping.
		/// </summary>
		private void _Backup_ErrorOccured(Backup oSource, BackupErrorOccuredEventArgs oArgs)
		{
			if (this.Visible)
			{
				ThreadStart oMethod = delegate
				{
					ListViewItem oItem = new ListViewItem(new String[] { _ProfilesToBeBackuped[_CurrentProfile].Name, oArgs.Reason });
					lstErrors.Items.Add(oItem);
					lstProfiles.Items[_CurrentProfile].ImageIndex = 2;
					StartNextProfile();
				};
				this.Invoke(oMethod);
			}
		}

		/// <summary>
		/// A cancelled backup closes the whole form, which ends the run for all remaining profiles.
		/// </summary>
		private void _Backup_BackupCancelled(Object sender, EventArgs e)
		{
			if (this.Visible)
			{
				ThreadStart oMethod = delegate
				{
					Close();
				};
				this.Invoke(oMethod);
			}
		}

		private void _Backup_BackupCompleted(Object sender, EventArgs e)
		{
			// Image index 1 is the success icon in imageList.
			lstProfiles.Items[_CurrentProfile].ImageIndex = 1;
			StartNextProfile();
		}

		private void StartNextProfile()
		{
			_CurrentProfile++;
			StartBackupForProfile();
		}

		/// <summary>
		/// Uses the same depth-first order as the e-mail listing: a folder's profiles come before
		/// those of its subfolders.
		/// </summary>
		private void AddProfiles(ProfileFolder oFolder)
		{
			foreach(Profile oProfile in oFolder.Profiles)
			{
				_ProfilesToBeBackuped.Add(oProfile);
			}

			foreach(ProfileFolder oSubFolder in oFolder.Folders)
			{
				AddProfiles(oSubFolder);
			}
		}

		/// <summary>
		/// Before the end, a click only requests cancellation. The button is disabled so
		/// cancellation is not requested twice, and the form closes when BackupCancelled arrives.
		/// </summary>
		private void btnCancel_Click(Object sender, EventArgs e)
		{
			if (_EverythingCompleted)
			{
				Close();
			}
			else
			{
				if (_Backup != null)
				{
					_Backup.DoCancel();
				}
				btnCancel.Enabled = false;
			}
		}

		/// <summary>
		/// A running backup blocks every close. On shutdown or a Task Manager close it shows a
		/// notice and requests cancellation, but that close is still refused.
		/// </summary>
		private void FolderBackupForm_FormClosing(Object sender, FormClosingEventArgs e)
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
		/// Minimizing hides the taskbar entry and shows the tray icon; any other window state
		/// reverses this.
		/// </summary>
		private void FolderBackupForm_Resize(Object sender, EventArgs e)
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
		/// Setting WindowState raises Resize, whose non-minimized branch hides the tray icon again.
		/// </summary>
		private void notifyIcon_Click(Object sender, EventArgs e)
		{
			this.ShowInTaskbar = true;
			this.WindowState = FormWindowState.Normal;
		}
	}
}
