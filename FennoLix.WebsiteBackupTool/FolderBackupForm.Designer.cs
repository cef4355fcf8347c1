namespace FennoLix.WebsiteBackupTool
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	public partial class FolderBackupForm : System.Windows.Forms.Form
	{
		private IContainer components = null;
		private Button btnCancel;
		private WebBrowser webBrowser;
		private SplitContainer splitContainer;
		private ListView lstProfiles;
		private GroupBox grpProfiles;
		private GroupBox grpProgress;
		private ImageList imageList;
		private Label lblTitle;
		private ProgressBar progressBar;
		private Label lblStepDownloadBackup;
		private Label lblStepBackupCompleted;
		private Label lblStepStartBackup;
		private Label lblInfoTextDownload;
		private Label lblInfoTextWait;
		private Label lblInfoTextInitiate;
		private Label lblStepLogin;
		private Label lblInfoTextLogin;
		private GroupBox grpErrors;
		private ListView lstErrors;
		private ColumnHeader columnProfile;
		private ColumnHeader columnError;
		private NotifyIcon notifyIcon;

		protected override void Dispose(Boolean disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FolderBackupForm));
			this.btnCancel = new System.Windows.Forms.Button();
			this.webBrowser = new System.Windows.Forms.WebBrowser();
			this.splitContainer = new System.Windows.Forms.SplitContainer();
			this.grpProfiles = new System.Windows.Forms.GroupBox();
			this.lstProfiles = new System.Windows.Forms.ListView();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.grpErrors = new System.Windows.Forms.GroupBox();
			this.lstErrors = new System.Windows.Forms.ListView();
			this.columnProfile = new System.Windows.Forms.ColumnHeader();
			this.columnError = new System.Windows.Forms.ColumnHeader();
			this.grpProgress = new System.Windows.Forms.GroupBox();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.lblStepDownloadBackup = new System.Windows.Forms.Label();
			this.lblStepBackupCompleted = new System.Windows.Forms.Label();
			this.lblStepStartBackup = new System.Windows.Forms.Label();
			this.lblInfoTextDownload = new System.Windows.Forms.Label();
			this.lblInfoTextWait = new System.Windows.Forms.Label();
			this.lblInfoTextInitiate = new System.Windows.Forms.Label();
			this.lblStepLogin = new System.Windows.Forms.Label();
			this.lblInfoTextLogin = new System.Windows.Forms.Label();
			this.lblTitle = new System.Windows.Forms.Label();
			this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
			this.splitContainer.Panel1.SuspendLayout();
			this.splitContainer.Panel2.SuspendLayout();
			this.splitContainer.SuspendLayout();
			this.grpProfiles.SuspendLayout();
			this.grpErrors.SuspendLayout();
			this.grpProgress.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.Location = new System.Drawing.Point(561, 405);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 0;
			this.btnCancel.Text = "&Abbrechen";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// webBrowser
			// 
			this.webBrowser.AllowWebBrowserDrop = false;
			this.webBrowser.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.webBrowser.IsWebBrowserContextMenuEnabled = false;
			this.webBrowser.Location = new System.Drawing.Point(144, 16);
			this.webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
			this.webBrowser.Name = "webBrowser";
			this.webBrowser.ScriptErrorsSuppressed = true;
			this.webBrowser.Size = new System.Drawing.Size(284, 26);
			this.webBrowser.TabIndex = 1;
			this.webBrowser.WebBrowserShortcutsEnabled = false;
			// 
			// splitContainer
			// 
			this.splitContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.splitContainer.Location = new System.Drawing.Point(12, 12);
			this.splitContainer.Name = "splitContainer";
			// 
			// splitContainer.Panel1
			// 
			this.splitContainer.Panel1.Controls.Add(this.grpProfiles);
			// 
			// splitContainer.Panel2
			// 
			this.splitContainer.Panel2.Controls.Add(this.grpErrors);
			this.splitContainer.Panel2.Controls.Add(this.grpProgress);
			this.splitContainer.Size = new System.Drawing.Size(624, 387);
			this.splitContainer.SplitterDistance = 173;
			this.splitContainer.TabIndex = 2;
			// 
			// grpProfiles
			// 
			this.grpProfiles.Controls.Add(this.lstProfiles);
			this.grpProfiles.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grpProfiles.Location = new System.Drawing.Point(0, 0);
			this.grpProfiles.Name = "grpProfiles";
			this.grpProfiles.Size = new System.Drawing.Size(173, 387);
			this.grpProfiles.TabIndex = 1;
			this.grpProfiles.TabStop = false;
			this.grpProfiles.Text = "Profile";
			// 
			// lstProfiles
			// 
			this.lstProfiles.Activation = System.Windows.Forms.ItemActivation.TwoClick;
			this.lstProfiles.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstProfiles.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.lstProfiles.Location = new System.Drawing.Point(3, 16);
			this.lstProfiles.Name = "lstProfiles";
			this.lstProfiles.Size = new System.Drawing.Size(167, 368);
			this.lstProfiles.SmallImageList = this.imageList;
			this.lstProfiles.TabIndex = 0;
			this.lstProfiles.UseCompatibleStateImageBehavior = false;
			this.lstProfiles.View = System.Windows.Forms.View.List;
			// 
			// imageList
			// 
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList.Images.SetKeyName(0, "profil.png");
			this.imageList.Images.SetKeyName(1, "OK.png");
			this.imageList.Images.SetKeyName(2, "fehler.png");
			// 
			// grpErrors
			// 
			this.grpErrors.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.grpErrors.Controls.Add(this.lstErrors);
			this.grpErrors.Location = new System.Drawing.Point(0, 145);
			this.grpErrors.Name = "grpErrors";
			this.grpErrors.Size = new System.Drawing.Size(447, 242);
			this.grpErrors.TabIndex = 1;
			this.grpErrors.TabStop = false;
			this.grpErrors.Text = "groupBox1";
			// 
			// lstErrors
			// 
			this.lstErrors.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnProfile,
            this.columnError});
			this.lstErrors.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstErrors.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lstErrors.Location = new System.Drawing.Point(3, 16);
			this.lstErrors.Name = "lstErrors";
			this.lstErrors.Size = new System.Drawing.Size(441, 223);
			this.lstErrors.TabIndex = 0;
			this.lstErrors.UseCompatibleStateImageBehavior = false;
			this.lstErrors.View = System.Windows.Forms.View.Details;
			// 
			// columnProfile
			// 
			this.columnProfile.Text = "Profil";
			this.columnProfile.Width = 112;
			// 
			// columnError
			// 
			this.columnError.Text = "Fehler";
			this.columnError.Width = 256;
			// 
			// grpProgress
			// 
			this.grpProgress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.grpProgress.Controls.Add(this.progressBar);
			this.grpProgress.Controls.Add(this.webBrowser);
			this.grpProgress.Controls.Add(this.lblStepDownloadBackup);
			this.grpProgress.Controls.Add(this.lblStepBackupCompleted);
			this.grpProgress.Controls.Add(this.lblStepStartBackup);
			this.grpProgress.Controls.Add(this.lblInfoTextDownload);
			this.grpProgress.Controls.Add(this.lblInfoTextWait);
			this.grpProgress.Controls.Add(this.lblInfoTextInitiate);
			this.grpProgress.Controls.Add(this.lblStepLogin);
			this.grpProgress.Controls.Add(this.lblInfoTextLogin);
			this.grpProgress.Controls.Add(this.lblTitle);
			this.grpProgress.Location = new System.Drawing.Point(0, 0);
			this.grpProgress.Name = "grpProgress";
			this.grpProgress.Size = new System.Drawing.Size(447, 139);
			this.grpProgress.TabIndex = 0;
			this.grpProgress.TabStop = false;
			this.grpProgress.Text = "Fortschritt";
			// 
			// progressBar
			// 
			this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.progressBar.Location = new System.Drawing.Point(9, 104);
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(432, 23);
			this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
			this.progressBar.TabIndex = 16;
			// 
			// lblStepDownloadBackup
			// 
			this.lblStepDownloadBackup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.lblStepDownloadBackup.Location = new System.Drawing.Point(195, 85);
			this.lblStepDownloadBackup.Name = "lblStepDownloadBackup";
			this.lblStepDownloadBackup.Size = new System.Drawing.Size(246, 19);
			this.lblStepDownloadBackup.TabIndex = 15;
			this.lblStepDownloadBackup.Text = "-";
			this.lblStepDownloadBackup.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblStepBackupCompleted
			// 
			this.lblStepBackupCompleted.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblStepBackupCompleted.Location = new System.Drawing.Point(324, 72);
			this.lblStepBackupCompleted.Name = "lblStepBackupCompleted";
			this.lblStepBackupCompleted.Size = new System.Drawing.Size(117, 13);
			this.lblStepBackupCompleted.TabIndex = 14;
			this.lblStepBackupCompleted.Text = "-";
			this.lblStepBackupCompleted.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblStepStartBackup
			// 
			this.lblStepStartBackup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblStepStartBackup.Location = new System.Drawing.Point(324, 56);
			this.lblStepStartBackup.Name = "lblStepStartBackup";
			this.lblStepStartBackup.Size = new System.Drawing.Size(117, 13);
			this.lblStepStartBackup.TabIndex = 13;
			this.lblStepStartBackup.Text = "-";
			this.lblStepStartBackup.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblInfoTextDownload
			// 
			this.lblInfoTextDownload.AutoSize = true;
			this.lblInfoTextDownload.Location = new System.Drawing.Point(6, 88);
			this.lblInfoTextDownload.Name = "lblInfoTextDownload";
			this.lblInfoTextDownload.Size = new System.Drawing.Size(183, 13);
			this.lblInfoTextDownload.TabIndex = 12;
			this.lblInfoTextDownload.Text = "Herunterladen der Sicherungsdateien";
			// 
			// lblInfoTextWait
			// 
			this.lblInfoTextWait.AutoSize = true;
			this.lblInfoTextWait.Location = new System.Drawing.Point(6, 72);
			this.lblInfoTextWait.Name = "lblInfoTextWait";
			this.lblInfoTextWait.Size = new System.Drawing.Size(180, 13);
			this.lblInfoTextWait.TabIndex = 11;
			this.lblInfoTextWait.Text = "Warten auf Abschluss der Sicherung";
			// 
			// lblInfoTextInitiate
			// 
			this.lblInfoTextInitiate.AutoSize = true;
			this.lblInfoTextInitiate.Location = new System.Drawing.Point(6, 56);
			this.lblInfoTextInitiate.Name = "lblInfoTextInitiate";
			this.lblInfoTextInitiate.Size = new System.Drawing.Size(117, 13);
			this.lblInfoTextInitiate.TabIndex = 10;
			this.lblInfoTextInitiate.Text = "Initiierung des Backups";
			// 
			// lblStepLogin
			// 
			this.lblStepLogin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblStepLogin.Location = new System.Drawing.Point(324, 40);
			this.lblStepLogin.Name = "lblStepLogin";
			this.lblStepLogin.Size = new System.Drawing.Size(117, 13);
			this.lblStepLogin.TabIndex = 9;
			this.lblStepLogin.Text = "Gestartet";
			this.lblStepLogin.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblInfoTextLogin
			// 
			this.lblInfoTextLogin.AutoSize = true;
			this.lblInfoTextLogin.Location = new System.Drawing.Point(6, 40);
			this.lblInfoTextLogin.Name = "lblInfoTextLogin";
			this.lblInfoTextLogin.Size = new System.Drawing.Size(132, 13);
			this.lblInfoTextLogin.TabIndex = 8;
			this.lblInfoTextLogin.Text = "Anmeldung am Webserver";
			// 
			// lblTitle
			// 
			this.lblTitle.AutoSize = true;
			this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTitle.Location = new System.Drawing.Point(5, 16);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(64, 24);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "lblTitle";
			// 
			// notifyIcon
			// 
			this.notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon.Icon")));
			this.notifyIcon.Visible = true;
			this.notifyIcon.Click += new System.EventHandler(this.notifyIcon_Click);
			// 
			// FolderBackupForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(648, 440);
			this.Controls.Add(this.splitContainer);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "FolderBackupForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Sicherung des gesamten Ordners";
			this.Resize += new System.EventHandler(this.FolderBackupForm_Resize);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FolderBackupForm_FormClosing);
			this.Load += new System.EventHandler(this.FolderBackupForm_Load);
			this.splitContainer.Panel1.ResumeLayout(false);
			this.splitContainer.Panel2.ResumeLayout(false);
			this.splitContainer.ResumeLayout(false);
			this.grpProfiles.ResumeLayout(false);
			this.grpErrors.ResumeLayout(false);
			this.grpProgress.ResumeLayout(false);
			this.grpProgress.PerformLayout();
			this.ResumeLayout(false);

		}
	}
}
