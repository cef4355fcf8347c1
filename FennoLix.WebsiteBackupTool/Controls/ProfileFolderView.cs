/*
 * Lets the user edit one ProfileFolder's name and description, start a modal folder backup, and
 * see a web sponsor banner while the copy is unlicensed. Setting ProfileFolder fills the text
 * boxes. Each title edit is written straight back to the folder and raises Submit, while the
 * description is written only by StoreChanges. ProgramData must be set before the backup button is
 * used. Two timers run from construction: one polls the licence state every second and shows or
 * hides the banner group, and the other reloads the banner.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FennoLix.WebsiteBackupTool.Controls
{
	/// <summary>
	/// Edits one profile folder's name, starts a full folder backup, and shows a sponsor banner
	/// while the copy is unlicensed.
	/// </summary>
	public class ProfileFolderView : UserControl
	{
		/// <summary>
		/// Backing delegate for Submit. It is null until a handler is added, which is why OnSubmit
		/// checks it.
		/// </summary>
		private EventHandler SubmitEvent;

		/// <summary>
		/// Handlers are combined in subscription order, and OnSubmit invokes them in that order.
		/// </summary>
		public event EventHandler Submit {
			add {
				SubmitEvent = (EventHandler)System.Delegate.Combine(SubmitEvent, value);
			}
			remove {
				SubmitEvent = (EventHandler)System.Delegate.Remove(SubmitEvent, value);
			}
		}

		private ProfileFolder _Folder = null;
		public ProfileFolder ProfileFolder {
			get { return _Folder; }
			set {
				_Folder = value;
				// Changing txtTitle here fires txtTitle_TextChanged, which writes the name back
				// and raises Submit. It fires only when the text actually differs.
				UpdateProfileFolder();
			}
		}
		/// <summary>
		/// Only stored here. btnBackup_Click and the licence timer read it.
		/// </summary>
		private ProgramData _ProgramData = null;
		public ProgramData ProgramData {
			get { return _ProgramData; }
			set { _ProgramData = value; }
		}
		/// <summary>
		/// Replaces the designer's placeholder texts with localized strings and makes the banner
		/// visible before the first licence check runs.
		/// </summary>
		private void ProfileFolderView_Load(System.Object sender, System.EventArgs e)
		{
			lblTitle.Text = LocalizationELVAZO.ProfileFolderView_Headline;
			lblTitleEdit.Text = LocalizationELVAZO.ProfileFolderView_Name;
			lblDescription.Text = LocalizationELVAZO.ProfileFolderView_Description;
			lblRightclickInformation.Text = LocalizationELVAZO.ProfileFolderView_RightclickInformation;
			tabPageCommon.Text = LocalizationELVAZO.ProfileFolderView_TabCommon;
			btnBackup.Text = LocalizationELVAZO.ProfileFolderView_BackupComplete;
			lblFolderDescription.Text = LocalizationELVAZO.ProfileFolderView_FolderBackupDescription;
			grpNotRegistered.Text = LocalizationELVAZO.ProfileFolderView_NotRegistered;
			webBrowser1.Visible = true;
		}

		public ProfileFolderView()
		{
			InitializeComponent();
		}

		private void btnAccept_Click(object sender, EventArgs e)
		{
			// The name is already stored on every keystroke, so this writes the same value again
			// before notifying listeners.
			AskForStoreChanges();
			OnSubmit();
		}

		private void OnSubmit()
		{
			if (SubmitEvent != null) {
				SubmitEvent(this, new EventArgs());
			}
		}

		public void AskForStoreChanges()
		{
			StoreChanges();
		}

		/// <summary>
		/// This is the only place the description is copied back to the folder. With no folder set,
		/// it does nothing.
		/// </summary>
		public void StoreChanges()
		{
			if ((_Folder != null)) {
				_Folder.Name = txtTitle.Text;
				_Folder.Description = txtDescription.Text;
			}
		}

		/// <summary>
		/// With a null folder both boxes are cleared, and this still raises TextChanged and Submit
		/// if the title was not empty.
		/// </summary>
		private void UpdateProfileFolder()
		{
			if ((_Folder != null)) {
				txtTitle.Text = _Folder.Name;
				txtDescription.Text = _Folder.Description;
			} else {
				txtTitle.Text = string.Empty;
				txtDescription.Text = string.Empty;
			}
		}

		private void txtTitle_TextChanged(object sender, EventArgs e)
		{
			if ((_Folder != null)) {
				// Each keystroke renames the folder at once and raises Submit, so listeners see
				// every partial name, including an empty one.
				_Folder.Name = txtTitle.Text;
			}
			// Raised even when no folder is set, for example when UpdateProfileFolder clears the
			// box.
			OnSubmit();
		}



		private void btnBackup_Click(object sender, EventArgs e)
		{
			// _ProgramData must be set before a click. If the licence or profile check fails, no
			// backup starts.
			if (!_ProgramData.CheckLicenceAndProfiles(this))
				return;
			using (FolderBackupForm frm = new FolderBackupForm()) {
				// The parent form is hidden while the modal backup dialog runs and shown again
				// when ShowDialog returns.
				this.ParentForm.Visible = false;
				// Passes the current folder as it is, so it may be null if none was assigned.
				frm.ProfileFolder = _Folder;
				frm.ProgramData = _ProgramData;
				frm.ShowDialog(this);
				this.ParentForm.Visible = true;
			}
		}

		/// <summary>
		/// Lets a host move keyboard focus to the name box, for example right after creating a
		/// folder.
		/// </summary>
		public void FocusTitle()
		{
			txtTitle.Focus();
		}

		private void timerRefreshSponsor_Tick(System.Object sender, System.EventArgs e)
		{
			// Runs every 300000 ms (5 minutes) and is skipped while minimized or while the banner
			// is hidden. The random query value from 0 to 99999 makes each request URL differ.
			if (this.ParentForm.WindowState != System.Windows.Forms.FormWindowState.Minimized && webBrowser1.Visible == true) {
				System.Random r = new System.Random();
				webBrowser1.Navigate("http://www.banner-host.example/win_updates/server_check/client_banner.html?" + r.Next(0, 100000));
			}
		}

		private void timerCheckForLicenced_Tick(System.Object sender, System.EventArgs e)
		{
			// Polled every 1000 ms. Load makes the banner visible, so a licensed copy hides it
			// again within about a second. An unset ProgramData counts as unlicensed.
			if (_ProgramData != null && _ProgramData.LicenceData.IsLicenced) {
				webBrowser1.Visible = false;
				grpNotRegistered.Visible = false;
			} else {
				grpNotRegistered.Visible = true;
				webBrowser1.Visible = true;
			}
		}

		#region " Windows Form Designer generated code "

		/// <summary>
		/// Disposing components also disposes both timers created with it, which stops their ticks.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private System.ComponentModel.IContainer components;
		private Label lblTitle;
		private TextBox txtTitle;
		private Label lblTitleEdit;
		private Label lblRightclickInformation;
		private TabControl tabControl1;
		private TabPage tabPageCommon;
		private Label lblDescription;
		private TextBox txtDescription;
		private Button btnBackup;
		private Label lblFolderDescription;
		private System.Windows.Forms.Timer timerRefreshSponsor;
		private System.Windows.Forms.Timer timerCheckForLicenced;
		private GroupBox grpNotRegistered;
		private WebBrowser webBrowser1;

		/// <summary>
		/// Both timers start enabled here, at construction. The banner and its group start hidden
		/// until Load and the licence timer change them.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			lblTitle = new Label();
			txtTitle = new TextBox();
			lblTitleEdit = new Label();
			lblRightclickInformation = new Label();
			tabControl1 = new TabControl();
			tabPageCommon = new TabPage();
			grpNotRegistered = new GroupBox();
			webBrowser1 = new WebBrowser();
			lblFolderDescription = new Label();
			btnBackup = new Button();
			lblDescription = new Label();
			txtDescription = new TextBox();
			timerRefreshSponsor = new System.Windows.Forms.Timer(components);
			timerCheckForLicenced = new System.Windows.Forms.Timer(components);
			tabControl1.SuspendLayout();
			tabPageCommon.SuspendLayout();
			grpNotRegistered.SuspendLayout();
			SuspendLayout();
			//
			//lblTitle
			//
			lblTitle.AutoSize = true;
			lblTitle.Font = new Font("Microsoft Sans Serif", 15.75f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			lblTitle.Location = new Point(3, 0);
			lblTitle.Name = "lblTitle";
			lblTitle.Size = new Size(78, 25);
			lblTitle.TabIndex = 0;
			lblTitle.Text = "Ordner";
			//
			//txtTitle
			//
			txtTitle.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
			txtTitle.Location = new Point(101, 10);
			txtTitle.Name = "txtTitle";
			txtTitle.Size = new Size(521, 20);
			txtTitle.TabIndex = 2;
			txtTitle.TextChanged += new EventHandler(txtTitle_TextChanged);
			//
			//lblTitleEdit
			//
			lblTitleEdit.AutoSize = true;
			lblTitleEdit.Location = new Point(6, 13);
			lblTitleEdit.Name = "lblTitleEdit";
			lblTitleEdit.Size = new Size(38, 13);
			lblTitleEdit.TabIndex = 3;
			lblTitleEdit.Text = "Name:";
			//
			//lblRightclickInformation
			//
			lblRightclickInformation.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left));
			lblRightclickInformation.AutoSize = true;
			lblRightclickInformation.Location = new Point(8, 485);
			lblRightclickInformation.Name = "lblRightclickInformation";
			lblRightclickInformation.Size = new Size(213, 13);
			lblRightclickInformation.TabIndex = 4;
			lblRightclickInformation.Text = "<- Rechtsklick um neue Einträge anzulegen";
			//
			//tabControl1
			//
			tabControl1.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right));
			tabControl1.Controls.Add(tabPageCommon);
			tabControl1.Location = new Point(8, 28);
			tabControl1.Name = "tabControl1";
			tabControl1.SelectedIndex = 0;
			tabControl1.Size = new Size(636, 454);
			tabControl1.TabIndex = 5;
			//
			//tabPageCommon
			//
			tabPageCommon.BackColor = Color.Transparent;
			tabPageCommon.Controls.Add(grpNotRegistered);
			tabPageCommon.Controls.Add(lblFolderDescription);
			tabPageCommon.Controls.Add(btnBackup);
			tabPageCommon.Controls.Add(lblDescription);
			tabPageCommon.Controls.Add(txtDescription);
			tabPageCommon.Controls.Add(lblTitleEdit);
			tabPageCommon.Controls.Add(txtTitle);
			tabPageCommon.Location = new Point(4, 22);
			tabPageCommon.Name = "tabPageCommon";
			tabPageCommon.Padding = new Padding(3);
			tabPageCommon.Size = new Size(628, 428);
			tabPageCommon.TabIndex = 0;
			tabPageCommon.Text = "Allgemeines";
			tabPageCommon.UseVisualStyleBackColor = true;
			//
			//grpNotRegistered
			//
			grpNotRegistered.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right));
			grpNotRegistered.Controls.Add(webBrowser1);
			grpNotRegistered.Location = new Point(9, 342);
			grpNotRegistered.Name = "grpNotRegistered";
			grpNotRegistered.Size = new Size(613, 80);
			grpNotRegistered.TabIndex = 9;
			grpNotRegistered.TabStop = false;
			grpNotRegistered.Text = "groupBox1";
			grpNotRegistered.Visible = false;
			//
			//webBrowser1
			//
			webBrowser1.AllowWebBrowserDrop = false;
			webBrowser1.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right));
			webBrowser1.IsWebBrowserContextMenuEnabled = false;
			webBrowser1.Location = new Point(139, 14);
			webBrowser1.MinimumSize = new Size(468, 60);
			webBrowser1.Name = "webBrowser1";
			webBrowser1.ScrollBarsEnabled = false;
			webBrowser1.Size = new Size(468, 60);
			webBrowser1.TabIndex = 10;
			webBrowser1.TabStop = false;
			webBrowser1.Url = new Uri("http://www.banner-host.example/win_updates/server_check/client_banner.html", UriKind.Absolute);
			webBrowser1.Visible = false;
			//
			//lblFolderDescription
			//
			lblFolderDescription.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
			lblFolderDescription.Location = new Point(98, 280);
			lblFolderDescription.Name = "lblFolderDescription";
			lblFolderDescription.Size = new Size(524, 17);
			lblFolderDescription.TabIndex = 7;
			lblFolderDescription.Text = "Beschreibung Ordner";
			//
			//btnBackup
			//
			btnBackup.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
			btnBackup.Location = new Point(101, 234);
			btnBackup.Name = "btnBackup";
			btnBackup.Size = new Size(521, 43);
			btnBackup.TabIndex = 6;
			btnBackup.Text = "Kompletten Ordner sichern";
			btnBackup.UseVisualStyleBackColor = true;
			btnBackup.Click += new EventHandler(btnBackup_Click);
			//
			//lblDescription
			//
			lblDescription.AutoSize = true;
			lblDescription.Location = new Point(6, 39);
			lblDescription.Name = "lblDescription";
			lblDescription.Size = new Size(75, 13);
			lblDescription.TabIndex = 5;
			lblDescription.Text = "Beschreibung:";
			//
			//txtDescription
			//
			txtDescription.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
			txtDescription.Location = new Point(101, 36);
			txtDescription.Multiline = true;
			txtDescription.Name = "txtDescription";
			txtDescription.Size = new Size(521, 192);
			txtDescription.TabIndex = 4;
			//
			//timerRefreshSponsor
			//
			timerRefreshSponsor.Enabled = true;
			timerRefreshSponsor.Interval = 300000;
			timerRefreshSponsor.Tick += new EventHandler(timerRefreshSponsor_Tick);
			//
			//timerCheckForLicenced
			//
			timerCheckForLicenced.Enabled = true;
			timerCheckForLicenced.Interval = 1000;
			timerCheckForLicenced.Tick += new EventHandler(timerCheckForLicenced_Tick);
			//
			//ProfileFolderView
			//
			AutoScaleDimensions = new SizeF(6.0f, 13.0f);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(tabControl1);
			this.Controls.Add(lblRightclickInformation);
			this.Controls.Add(lblTitle);
			this.MinimumSize = new Size(498, 441);
			Name = "ProfileFolderView";
			this.Size = new Size(647, 506);
			Load += new EventHandler(ProfileFolderView_Load);
			tabControl1.ResumeLayout(false);
			tabPageCommon.ResumeLayout(false);
			tabPageCommon.PerformLayout();
			grpNotRegistered.ResumeLayout(false);
			ResumeLayout(false);
			PerformLayout();
		}

		#endregion
	}
}
