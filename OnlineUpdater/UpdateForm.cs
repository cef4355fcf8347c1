/*
 * Shows which files an online update would replace and lets the user start the download. On load
 * it localizes the controls, shows a loading page and starts a BackgroundWorker that has the
 * shared UpdateHandler read the remote and installed version data. The handler reports the result
 * through events raised on that worker thread, so both handlers marshal their UI work onto the
 * form's thread with Invoke. Only after a successful read are the file list, the start button and
 * the size label filled and enabled. Starting the update passes the same handler to a modal
 * DownloadForm, and the main application is launched when that dialog returns OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Net;
using System.IO;
using System.Threading;
using System.Diagnostics;

namespace OnlineUpdater
{	
	/// <summary>
	/// Zusammenfassung für UpdateForm.
	/// </summary>
	public class UpdateForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components;
        /// <summary>
        /// Runs the version read off the UI thread so the form stays responsive during the
        /// handler's delay and network access.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundGetVersions;
        private System.Windows.Forms.Label lblFilename;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnStartUpdate;
        private System.Windows.Forms.GroupBox grpFiles;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.ListView lstFiles;
        private System.Windows.Forms.ColumnHeader columnFilename;
        private System.Windows.Forms.ColumnHeader columnInstalled;
        private System.Windows.Forms.ColumnHeader columnAvailable;
        private System.Windows.Forms.ColumnHeader columnSize;
        private System.Windows.Forms.GroupBox grpVersionInfo;
        /// <summary>
        /// Shows the loading HTML at first, then either the remote version page or a fallback text
        /// once the version data is read.
        /// </summary>
        private System.Windows.Forms.WebBrowser webBrowser;
        private System.Windows.Forms.Label lblTotalFileSize;
        /// <summary>
        /// Decides whether every listed file or only those needing an update is counted in the size
        /// label and downloaded.
        /// </summary>
        private System.Windows.Forms.CheckBox chkDownloadAll;

        /// <summary>
        /// IsRunning
        /// </summary>
        bool _IsRunning;

        /// <summary>
        /// UpdateHandler
        /// </summary>
        UpdateHandler _UpdateHandler;

        /// <summary>
        /// UpdateForm
        /// </summary>
		public UpdateForm()
		{
			InitializeComponent();
            // One handler instance is shared by the version read, the size label and the
            // DownloadForm, so all of them work on the same file list.
            _UpdateHandler = new UpdateHandler();
        }

		#region Durch den Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpdateForm));
            this.backgroundGetVersions = new System.ComponentModel.BackgroundWorker();
            this.lblFilename = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnStartUpdate = new System.Windows.Forms.Button();
            this.grpFiles = new System.Windows.Forms.GroupBox();
            this.lblTotalFileSize = new System.Windows.Forms.Label();
            this.lstFiles = new System.Windows.Forms.ListView();
            this.columnFilename = new System.Windows.Forms.ColumnHeader();
            this.columnInstalled = new System.Windows.Forms.ColumnHeader();
            this.columnAvailable = new System.Windows.Forms.ColumnHeader();
            this.columnSize = new System.Windows.Forms.ColumnHeader();
            this.lblDescription = new System.Windows.Forms.Label();
            this.grpVersionInfo = new System.Windows.Forms.GroupBox();
            this.webBrowser = new System.Windows.Forms.WebBrowser();
            this.chkDownloadAll = new System.Windows.Forms.CheckBox();
            this.grpFiles.SuspendLayout();
            this.grpVersionInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // backgroundGetVersions
            // 
            this.backgroundGetVersions.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundGetVersions_DoWork);
            this.backgroundGetVersions.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundGetVersions_ProgressChanged);
            // 
            // lblFilename
            // 
            this.lblFilename.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFilename.Location = new System.Drawing.Point(265, 9);
            this.lblFilename.Name = "lblFilename";
            this.lblFilename.Size = new System.Drawing.Size(260, 13);
            this.lblFilename.TabIndex = 2;
            this.lblFilename.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(450, 464);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Abbrechen";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnStartUpdate
            // 
            this.btnStartUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnStartUpdate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnStartUpdate.Location = new System.Drawing.Point(352, 195);
            this.btnStartUpdate.Name = "btnStartUpdate";
            this.btnStartUpdate.Size = new System.Drawing.Size(155, 23);
            this.btnStartUpdate.TabIndex = 4;
            this.btnStartUpdate.Text = "Aktualisierung starten";
            this.btnStartUpdate.UseVisualStyleBackColor = true;
            this.btnStartUpdate.Click += new System.EventHandler(this.btnStartUpdate_Click);
            // 
            // grpFiles
            // 
            this.grpFiles.Controls.Add(this.lblTotalFileSize);
            this.grpFiles.Controls.Add(this.lstFiles);
            this.grpFiles.Controls.Add(this.btnStartUpdate);
            this.grpFiles.Controls.Add(this.lblDescription);
            this.grpFiles.Location = new System.Drawing.Point(12, 12);
            this.grpFiles.Name = "grpFiles";
            this.grpFiles.Size = new System.Drawing.Size(513, 225);
            this.grpFiles.TabIndex = 5;
            this.grpFiles.TabStop = false;
            // 
            // lblTotalFileSize
            // 
            this.lblTotalFileSize.AutoSize = true;
            this.lblTotalFileSize.Location = new System.Drawing.Point(6, 200);
            this.lblTotalFileSize.Name = "lblTotalFileSize";
            this.lblTotalFileSize.Size = new System.Drawing.Size(77, 13);
            this.lblTotalFileSize.TabIndex = 5;
            this.lblTotalFileSize.Text = "lblTotalFileSize";
            // 
            // lstFiles
            // 
            this.lstFiles.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnFilename,
            this.columnInstalled,
            this.columnAvailable,
            this.columnSize});
            this.lstFiles.Location = new System.Drawing.Point(6, 52);
            this.lstFiles.Name = "lstFiles";
            this.lstFiles.Size = new System.Drawing.Size(501, 137);
            this.lstFiles.TabIndex = 3;
            this.lstFiles.UseCompatibleStateImageBehavior = false;
            this.lstFiles.View = System.Windows.Forms.View.Details;
            // 
            // columnFilename
            // 
            this.columnFilename.Text = "Dateiname";
            this.columnFilename.Width = 250;
            // 
            // columnInstalled
            // 
            this.columnInstalled.Text = "Installiert";
            // 
            // columnAvailable
            // 
            this.columnAvailable.Text = "Verfügbar";
            // 
            // columnSize
            // 
            this.columnSize.Text = "Dateigröße";
            this.columnSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnSize.Width = 100;
            // 
            // lblDescription
            // 
            this.lblDescription.Location = new System.Drawing.Point(6, 16);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(501, 33);
            this.lblDescription.TabIndex = 2;
            this.lblDescription.Text = "Es steht eine neue Version der Anwendung zur Verfügung. Hier sehen Sie welche Kom" +
                "ponenten zu aktualisieren sind:";
            // 
            // grpVersionInfo
            // 
            this.grpVersionInfo.Controls.Add(this.chkDownloadAll);
            this.grpVersionInfo.Controls.Add(this.webBrowser);
            this.grpVersionInfo.Location = new System.Drawing.Point(12, 243);
            this.grpVersionInfo.Name = "grpVersionInfo";
            this.grpVersionInfo.Size = new System.Drawing.Size(513, 215);
            this.grpVersionInfo.TabIndex = 6;
            this.grpVersionInfo.TabStop = false;
            this.grpVersionInfo.Text = "Versionsinformationen";
            // 
            // webBrowser
            // 
            this.webBrowser.AllowWebBrowserDrop = false;
            this.webBrowser.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.webBrowser.Location = new System.Drawing.Point(9, 19);
            this.webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.ScriptErrorsSuppressed = true;
            this.webBrowser.Size = new System.Drawing.Size(498, 167);
            this.webBrowser.TabIndex = 0;
            this.webBrowser.TabStop = false;
            this.webBrowser.WebBrowserShortcutsEnabled = false;
            // 
            // chkDownloadAll
            // 
            this.chkDownloadAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkDownloadAll.AutoSize = true;
            this.chkDownloadAll.Location = new System.Drawing.Point(9, 192);
            this.chkDownloadAll.Name = "chkDownloadAll";
            this.chkDownloadAll.Size = new System.Drawing.Size(116, 17);
            this.chkDownloadAll.TabIndex = 1;
            this.chkDownloadAll.Text = "Alles herunterladen";
            this.chkDownloadAll.UseVisualStyleBackColor = true;
            this.chkDownloadAll.CheckedChanged += new System.EventHandler(this.chkDownloadAll_CheckedChanged);
            // 
            // UpdateForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(537, 499);
            this.ControlBox = false;
            this.Controls.Add(this.grpVersionInfo);
            this.Controls.Add(this.grpFiles);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblFilename);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UpdateForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Backixx - Aktualisierung";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UpdateForm_FormClosing);
            this.Load += new System.EventHandler(this.UpdateForm_Load);
            this.grpFiles.ResumeLayout(false);
            this.grpFiles.PerformLayout();
            this.grpVersionInfo.ResumeLayout(false);
            this.grpVersionInfo.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

		
        /// <summary>
        /// background worker work
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">DoWorkEventArgs</param>
        private void backgroundGetVersions_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {	
            _IsRunning = true;
            // Runs on the worker thread; the result is not returned but raised as
            // VersionInformationRead or VersionInformationFailed, because ReadVersionInformation
            // catches its own exceptions.
            _UpdateHandler.ReadVersionInformation();
        }

        /// <summary>
        /// UpdateForm Load
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void UpdateForm_Load(object sender, System.EventArgs e)
        {	
            this.lblDescription.Text = LocalizationOnline.UpdateForm_Description;
            this.btnCancel.Text = LocalizationOnline.UpdateForm_Cancel;
            this.Text = LocalizationOnline.UpdateForm_FormTitle;
            this.columnAvailable.Text = LocalizationOnline.UpdateForm_ColumnVersionAvailable;
            this.columnFilename.Text = LocalizationOnline.UpdateForm_ColumnFilename;
            this.columnInstalled.Text = LocalizationOnline.UpdateForm_ColumnVersionInstalled;
            this.columnSize.Text = LocalizationOnline.UpdateForm_ColumnSize;
            this.btnStartUpdate.Text = LocalizationOnline.UpdateForm_StartUpload;
            this.grpVersionInfo.Text = LocalizationOnline.UpdateForm_GroupVersionInfo;
            this.lblTotalFileSize.Text = string.Empty;
            // The list and the start button stay disabled until the version data has been read, so
            // no update can start on an empty list.
            this.lstFiles.Enabled = false;
            this.chkDownloadAll.Text = LocalizationOnline.UpdateForm_DownloadAll;

            // Placeholder page shown until the read handler replaces it.
            this.webBrowser.DocumentText = LocalizationOnline.LoadingHtml;

            this.btnStartUpdate.Enabled = false;

            // Subscribing before RunWorkerAsync matters: the handler raises its events only if a
            // subscriber exists, so a later subscription could miss the result.
            _UpdateHandler.VersionInformationRead += new EventHandler(_UpdateHandler_VersionInformationRead);
            _UpdateHandler.VersionInformationFailed += new VersionInformationFailedHandler(_UpdateHandler_VersionInformationFailed);

            this.backgroundGetVersions.WorkerReportsProgress = true;
            this.backgroundGetVersions.WorkerSupportsCancellation = false;
            // After this, ReadVersionInformation waits five seconds, downloads update.xml, loads
            // installed.xml and parses the file list, all on the worker thread.
            this.backgroundGetVersions.RunWorkerAsync();
        }

        /// <summary>
        /// Version information was read successfully
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        void _UpdateHandler_VersionInformationRead(object sender, EventArgs e)
        {
            // CAUTION: _UpdateHandler_VersionInformationRead is not called in main thread
            ThreadStart oStart = delegate { 
                // Appends items without clearing the list, which relies on this delegate running
                // once per form.
                UpdateFileInformationList();
                this.btnStartUpdate.Enabled = true;

                // Stays empty when update.xml has no versionurl attribute, because the handler's
                // field starts as string.Empty.
                if (_UpdateHandler.UrlToVersionInformation != string.Empty)
                {
                    this.webBrowser.Navigate(_UpdateHandler.UrlToVersionInformation);
                    
                } 
                else
                {
                    this.webBrowser.DocumentText = LocalizationOnline.NoVersionInformation;
                }

                this.lstFiles.Enabled = true;
                // The handler returns bytes as a long, so dividing by 1024 truncates: 1536 bytes
                // are shown as 1.
                this.lblTotalFileSize.Text = string.Format(LocalizationOnline.UpdateForm_TotalFileSize, _UpdateHandler.GetTotalSizeOfUpdatableFiles(this.chkDownloadAll.Checked) / 1024);
            };
            // Invoke runs the delegate on the UI thread and blocks the worker until it has
            // finished.
            this.Invoke(oStart);
        }

        /// <summary>
        /// Version information fails
        /// </summary>
        /// <param name="oSrc">sender (UpdateHandler)</param>
        /// <param name="oArgs">VersionInformationFailedArgs</param>
        void _UpdateHandler_VersionInformationFailed(UpdateHandler oSrc, VersionInformationFailedArgs oArgs)
        {
            // CAUTION: _UpdateHandler_VersionInformationFailed is not called in main thread
            if (oArgs.Exception is WebException)
            {
                // A WebException is treated as missing network access and gets its own message;
                // the start button stays disabled after any failure.
                ThreadStart oStart = delegate { 
                    MessageBox.Show(this, LocalizationOnline.UpdateForm_NoInternet, LocalizationOnline.UpdateForm_ErrorTitle);
                };
                this.Invoke(oStart);
            }
            else
            {
                // Other failures, such as malformed XML, a bad version string or a rejected target
                // path, show the exception's message.
                ThreadStart oStart = delegate
                {
                    MessageBox.Show(this, string.Format(LocalizationOnline.UpdateForm_ExceptionUpdateXml, oArgs.Exception.Message), LocalizationOnline.UpdateForm_ErrorTitle);
                };
                this.Invoke(oStart);
            }
        }

        /// <summary>
        /// Background worker completed
        /// </summary>
        /// <param name="sender">sender (BackgroundWorker)</param>
        /// <param name="e">RunWorkerCompletedEventArgs</param>
        private void backgroundGetVersions_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
        }

        /// <summary>
        /// Update list
        /// </summary>
		public void UpdateFileInformationList()
		{
			// Reads the list that ReadUpdateXml filled, with the installed version already set on
			// each entry.
			foreach (FileInformation fileInfo in _UpdateHandler.FileInformations)
			{
                string strInstalled = fileInfo.VersionInstalled.ToString();
                if (strInstalled == "0.0.0.0")
                {
                    strInstalled = "Urzustand";
                }

				ListViewItem item = new ListViewItem(new string[] {
                                                                      fileInfo.Filename, 
                                                                      strInstalled,
                                                                      fileInfo.VersionAvailable.ToString(),
                                                                      (fileInfo.Size / 1024) + " KB"});
				this.lstFiles.Items.Add(item);
			}
		}

        /// <summary>
        /// BackgroundWorker progress changed
        /// </summary>
        /// <param name="sender">sender (BackgroundWorker)</param>
        /// <param name="e">ProgressChangedEventArgs</param>
		private void backgroundGetVersions_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
		{
		}

        /// <summary>
        /// UpdateForm Closing
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">FormClosingEventArgs</param>
		private void UpdateForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{	
		}

        /// <summary>
        /// btnCancel clicked
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // The form has no control box, so this button is the visible way to close it.
            Close();
        }

        /// <summary>
        /// start update process
        /// </summary>
        /// <param name="sender">sender (button start update)</param>
        /// <param name="e">EventArgs</param>
		private void btnStartUpdate_Click(object sender, System.EventArgs e)
		{
            // Update process: starting update download
            using (DownloadForm oForm = new DownloadForm())
            {
                // The checkbox state is taken at click time, so the download matches the size last
                // shown in the label.
                oForm.DownloadAll = this.chkDownloadAll.Checked;
                oForm.UpdateHandler = _UpdateHandler;
                // Only an OK result counts as a finished update; any other result leaves this form
                // open.
                if (oForm.ShowDialog(this) == DialogResult.OK)
                {
                    // Update process: update successfully finished. Close UpdateForm and start main application (Backixx.exe)
                    Close();
                    // Close only starts closing the form and the method continues, so the main
                    // application is still launched afterwards.
                    Process.Start("Backixx.exe");
                }
            }
		}

        /// <summary>
        /// downloadAll CheckedChanged
        /// </summary>
        /// <param name="sender">sender (Checkbox)</param>
        /// <param name="e">EventArgs</param>
        private void chkDownloadAll_CheckedChanged(object sender, System.EventArgs e)
        {
            // HINT: This ist OnlineUpdater 'UpdateForm'. Therefore 'UpdateForm_TotalFileSize' means 'File to download'
            this.lblTotalFileSize.Text = string.Format(LocalizationOnline.UpdateForm_TotalFileSize, _UpdateHandler.GetTotalSizeOfUpdatableFiles(this.chkDownloadAll.Checked) / 1024);
        }

        /// <summary>
        /// Free der Ressourcen
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// InitializeComponent never assigns components, so it can be null here.
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
	}
}
