namespace FennoLix.WebsiteBackupTool
{
    partial class BackupForm
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BackupForm));
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblHeader = new System.Windows.Forms.Label();
            this.grpProgress = new System.Windows.Forms.GroupBox();
            this.splitProgress = new System.Windows.Forms.SplitContainer();
            this.lblDownloadBackup = new System.Windows.Forms.Label();
            this.lblStepBackupCompleted = new System.Windows.Forms.Label();
            this.lblStartBackup = new System.Windows.Forms.Label();
            this.lblInfoTextDownload = new System.Windows.Forms.Label();
            this.lblInfoTextWait = new System.Windows.Forms.Label();
            this.lblInfoTextInitiate = new System.Windows.Forms.Label();
            this.lblStepLogin = new System.Windows.Forms.Label();
            this.lblInfoTextLogin = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.webBrowser = new System.Windows.Forms.WebBrowser();
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.grpProgress.SuspendLayout();
            this.splitProgress.Panel1.SuspendLayout();
            this.splitProgress.Panel2.SuspendLayout();
            this.splitProgress.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(527, 370);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "&Abbrechen";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblHeader
            // 
            this.lblHeader.AutoSize = true;
            this.lblHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F);
            this.lblHeader.Location = new System.Drawing.Point(7, 9);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(319, 25);
            this.lblHeader.TabIndex = 1;
            this.lblHeader.Text = "Die Sicherung wird durchgeführt";
            // 
            // grpProgress
            // 
            this.grpProgress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpProgress.Controls.Add(this.splitProgress);
            this.grpProgress.Location = new System.Drawing.Point(12, 37);
            this.grpProgress.Name = "grpProgress";
            this.grpProgress.Size = new System.Drawing.Size(590, 117);
            this.grpProgress.TabIndex = 2;
            this.grpProgress.TabStop = false;
            this.grpProgress.Text = "Fortschritt";
            // 
            // splitProgress
            // 
            this.splitProgress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitProgress.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitProgress.IsSplitterFixed = true;
            this.splitProgress.Location = new System.Drawing.Point(3, 16);
            this.splitProgress.Name = "splitProgress";
            this.splitProgress.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitProgress.Panel1
            // 
            this.splitProgress.Panel1.Controls.Add(this.lblDownloadBackup);
            this.splitProgress.Panel1.Controls.Add(this.lblStepBackupCompleted);
            this.splitProgress.Panel1.Controls.Add(this.lblStartBackup);
            this.splitProgress.Panel1.Controls.Add(this.lblInfoTextDownload);
            this.splitProgress.Panel1.Controls.Add(this.lblInfoTextWait);
            this.splitProgress.Panel1.Controls.Add(this.lblInfoTextInitiate);
            this.splitProgress.Panel1.Controls.Add(this.lblStepLogin);
            this.splitProgress.Panel1.Controls.Add(this.lblInfoTextLogin);
            // 
            // splitProgress.Panel2
            // 
            this.splitProgress.Panel2.Controls.Add(this.progressBar);
            this.splitProgress.Size = new System.Drawing.Size(584, 98);
            this.splitProgress.SplitterDistance = 72;
            this.splitProgress.SplitterWidth = 1;
            this.splitProgress.TabIndex = 0;
            // 
            // lblDownloadBackup
            // 
            this.lblDownloadBackup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDownloadBackup.Location = new System.Drawing.Point(227, 48);
            this.lblDownloadBackup.Name = "lblDownloadBackup";
            this.lblDownloadBackup.Size = new System.Drawing.Size(357, 13);
            this.lblDownloadBackup.TabIndex = 7;
            this.lblDownloadBackup.Text = "-";
            this.lblDownloadBackup.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblStepBackupCompleted
            // 
            this.lblStepBackupCompleted.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblStepBackupCompleted.Location = new System.Drawing.Point(467, 32);
            this.lblStepBackupCompleted.Name = "lblStepBackupCompleted";
            this.lblStepBackupCompleted.Size = new System.Drawing.Size(117, 13);
            this.lblStepBackupCompleted.TabIndex = 6;
            this.lblStepBackupCompleted.Text = "-";
            this.lblStepBackupCompleted.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblStartBackup
            // 
            this.lblStartBackup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblStartBackup.Location = new System.Drawing.Point(467, 16);
            this.lblStartBackup.Name = "lblStartBackup";
            this.lblStartBackup.Size = new System.Drawing.Size(117, 13);
            this.lblStartBackup.TabIndex = 5;
            this.lblStartBackup.Text = "-";
            this.lblStartBackup.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblInfoTextDownload
            // 
            this.lblInfoTextDownload.AutoSize = true;
            this.lblInfoTextDownload.Location = new System.Drawing.Point(3, 48);
            this.lblInfoTextDownload.Name = "lblInfoTextDownload";
            this.lblInfoTextDownload.Size = new System.Drawing.Size(183, 13);
            this.lblInfoTextDownload.TabIndex = 4;
            this.lblInfoTextDownload.Text = "Herunterladen der Sicherungsdateien";
            // 
            // lblInfoTextWait
            // 
            this.lblInfoTextWait.AutoSize = true;
            this.lblInfoTextWait.Location = new System.Drawing.Point(3, 32);
            this.lblInfoTextWait.Name = "lblInfoTextWait";
            this.lblInfoTextWait.Size = new System.Drawing.Size(180, 13);
            this.lblInfoTextWait.TabIndex = 3;
            this.lblInfoTextWait.Text = "Warten auf Abschluss der Sicherung";
            // 
            // lblInfoTextInitiate
            // 
            this.lblInfoTextInitiate.AutoSize = true;
            this.lblInfoTextInitiate.Location = new System.Drawing.Point(3, 16);
            this.lblInfoTextInitiate.Name = "lblInfoTextInitiate";
            this.lblInfoTextInitiate.Size = new System.Drawing.Size(117, 13);
            this.lblInfoTextInitiate.TabIndex = 2;
            this.lblInfoTextInitiate.Text = "Initiierung des Backups";
            // 
            // lblStepLogin
            // 
            this.lblStepLogin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblStepLogin.Location = new System.Drawing.Point(467, 0);
            this.lblStepLogin.Name = "lblStepLogin";
            this.lblStepLogin.Size = new System.Drawing.Size(117, 13);
            this.lblStepLogin.TabIndex = 1;
            this.lblStepLogin.Text = "Gestartet";
            this.lblStepLogin.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblInfoTextLogin
            // 
            this.lblInfoTextLogin.AutoSize = true;
            this.lblInfoTextLogin.Location = new System.Drawing.Point(3, 0);
            this.lblInfoTextLogin.Name = "lblInfoTextLogin";
            this.lblInfoTextLogin.Size = new System.Drawing.Size(132, 13);
            this.lblInfoTextLogin.TabIndex = 0;
            this.lblInfoTextLogin.Text = "Anmeldung am Webserver";
            // 
            // progressBar
            // 
            this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar.Location = new System.Drawing.Point(0, 3);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(584, 21);
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar.TabIndex = 0;
            // 
            // webBrowser
            // 
            this.webBrowser.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.webBrowser.Location = new System.Drawing.Point(21, 156);
            this.webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.ScriptErrorsSuppressed = true;
            this.webBrowser.Size = new System.Drawing.Size(578, 208);
            this.webBrowser.TabIndex = 3;
            // 
            // notifyIcon
            // 
            this.notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon.Icon")));
            this.notifyIcon.Click += new System.EventHandler(this.notifyIcon_Click);
            // 
            // BackupForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(614, 405);
            this.Controls.Add(this.webBrowser);
            this.Controls.Add(this.grpProgress);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "BackupForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Sichern";
            this.Resize += new System.EventHandler(this.BackupForm_Resize);
            this.Shown += new System.EventHandler(this.BackupForm_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BackupForm_FormClosing);
            this.Load += new System.EventHandler(this.BackupForm_Load);
            this.grpProgress.ResumeLayout(false);
            this.splitProgress.Panel1.ResumeLayout(false);
            this.splitProgress.Panel1.PerformLayout();
            this.splitProgress.Panel2.ResumeLayout(false);
            this.splitProgress.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.GroupBox grpProgress;
        private System.Windows.Forms.SplitContainer splitProgress;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label lblDownloadBackup;
        private System.Windows.Forms.Label lblStepBackupCompleted;
        private System.Windows.Forms.Label lblStartBackup;
        private System.Windows.Forms.Label lblInfoTextDownload;
        private System.Windows.Forms.Label lblInfoTextWait;
        private System.Windows.Forms.Label lblInfoTextInitiate;
        private System.Windows.Forms.Label lblStepLogin;
        private System.Windows.Forms.Label lblInfoTextLogin;
        private System.Windows.Forms.WebBrowser webBrowser;
        private System.Windows.Forms.NotifyIcon notifyIcon;
    }
}
