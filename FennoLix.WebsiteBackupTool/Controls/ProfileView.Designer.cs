namespace FennoLix.WebsiteBackupTool.Controls
{
    partial class ProfileView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProfileView));
            this.lblTitle = new System.Windows.Forms.Label();
            this.txtTitle = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.grpData = new System.Windows.Forms.GroupBox();
            this.cboBackupType = new System.Windows.Forms.ComboBox();
            this.lblBackupType = new System.Windows.Forms.Label();
            this.btnAcceptChanges = new System.Windows.Forms.Button();
            this.txtFTPPassword = new System.Windows.Forms.TextBox();
            this.lblFTPPassword = new System.Windows.Forms.Label();
            this.txtFTPUsername = new System.Windows.Forms.TextBox();
            this.lblFTPUsername = new System.Windows.Forms.Label();
            this.txtFTPAddress = new System.Windows.Forms.TextBox();
            this.lblFTPAddress = new System.Windows.Forms.Label();
            this.txtWebPassword = new System.Windows.Forms.TextBox();
            this.lblWebPassword = new System.Windows.Forms.Label();
            this.txtWebUsername = new System.Windows.Forms.TextBox();
            this.lblWebUsername = new System.Windows.Forms.Label();
            this.txtWebUrl = new System.Windows.Forms.TextBox();
            this.lblWebAddress = new System.Windows.Forms.Label();
            this.lblVersionInfo = new System.Windows.Forms.Label();
            this.lblConfixxSiteState = new System.Windows.Forms.Label();
            this.btnBackup = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageCommon = new System.Windows.Forms.TabPage();
            this.webBrowser = new System.Windows.Forms.WebBrowser();
            this.grpInformation = new System.Windows.Forms.GroupBox();
            this.btnCheckLoginData = new System.Windows.Forms.Button();
            this.lblFTPLoginInfoState = new System.Windows.Forms.Label();
            this.lblFTPLoginInfo = new System.Windows.Forms.Label();
            this.lblWebLoginInfoState = new System.Windows.Forms.Label();
            this.lblWebLoginInfo = new System.Windows.Forms.Label();
            this.tabPageRestorePoints = new System.Windows.Forms.TabPage();
            this.lblRestorePointHelper = new System.Windows.Forms.Label();
            this.btnRestoreRestorePoint = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.lstRestorePoints = new System.Windows.Forms.ListView();
            this.columnName = new System.Windows.Forms.ColumnHeader();
            this.columnSize = new System.Windows.Forms.ColumnHeader();
            this.columnCreated = new System.Windows.Forms.ColumnHeader();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.grpDescription = new System.Windows.Forms.GroupBox();
            this.grpData.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPageCommon.SuspendLayout();
            this.grpInformation.SuspendLayout();
            this.tabPageRestorePoints.SuspendLayout();
            this.grpDescription.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(3, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(61, 25);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = "Profil";
            // 
            // txtTitle
            // 
            this.txtTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTitle.Location = new System.Drawing.Point(157, 10);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new System.Drawing.Size(273, 20);
            this.txtTitle.TabIndex = 3;
            this.txtTitle.TextChanged += new System.EventHandler(this.txtTitle_TextChanged);
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(12, 13);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(72, 13);
            this.lblName.TabIndex = 4;
            this.lblName.Text = "Bezeichnung:";
            // 
            // grpData
            // 
            this.grpData.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpData.Controls.Add(this.cboBackupType);
            this.grpData.Controls.Add(this.lblBackupType);
            this.grpData.Controls.Add(this.btnAcceptChanges);
            this.grpData.Controls.Add(this.txtFTPPassword);
            this.grpData.Controls.Add(this.lblFTPPassword);
            this.grpData.Controls.Add(this.txtFTPUsername);
            this.grpData.Controls.Add(this.lblFTPUsername);
            this.grpData.Controls.Add(this.txtFTPAddress);
            this.grpData.Controls.Add(this.lblFTPAddress);
            this.grpData.Controls.Add(this.txtWebPassword);
            this.grpData.Controls.Add(this.lblWebPassword);
            this.grpData.Controls.Add(this.txtWebUsername);
            this.grpData.Controls.Add(this.lblWebUsername);
            this.grpData.Controls.Add(this.txtWebUrl);
            this.grpData.Controls.Add(this.lblWebAddress);
            this.grpData.Location = new System.Drawing.Point(6, 36);
            this.grpData.Name = "grpData";
            this.grpData.Size = new System.Drawing.Size(431, 264);
            this.grpData.TabIndex = 5;
            this.grpData.TabStop = false;
            this.grpData.Text = "Zugangsdaten";
            // 
            // cboBackupType
            // 
            this.cboBackupType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboBackupType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBackupType.FormattingEnabled = true;
            this.cboBackupType.Location = new System.Drawing.Point(150, 19);
            this.cboBackupType.Name = "cboBackupType";
            this.cboBackupType.Size = new System.Drawing.Size(274, 21);
            this.cboBackupType.TabIndex = 19;
            this.cboBackupType.SelectedIndexChanged += new System.EventHandler(this.cboBackupType_SelectedIndexChanged);
            // 
            // lblBackupType
            // 
            this.lblBackupType.AutoSize = true;
            this.lblBackupType.Location = new System.Drawing.Point(6, 22);
            this.lblBackupType.Name = "lblBackupType";
            this.lblBackupType.Size = new System.Drawing.Size(78, 13);
            this.lblBackupType.TabIndex = 18;
            this.lblBackupType.Text = "lblBackupType";
            // 
            // btnAcceptChanges
            // 
            this.btnAcceptChanges.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAcceptChanges.Location = new System.Drawing.Point(314, 202);
            this.btnAcceptChanges.Name = "btnAcceptChanges";
            this.btnAcceptChanges.Size = new System.Drawing.Size(110, 23);
            this.btnAcceptChanges.TabIndex = 17;
            this.btnAcceptChanges.Text = "Übernehmen";
            this.btnAcceptChanges.UseVisualStyleBackColor = true;
            this.btnAcceptChanges.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // txtFTPPassword
            // 
            this.txtFTPPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFTPPassword.Location = new System.Drawing.Point(150, 176);
            this.txtFTPPassword.Name = "txtFTPPassword";
            this.txtFTPPassword.Size = new System.Drawing.Size(274, 20);
            this.txtFTPPassword.TabIndex = 16;
            this.txtFTPPassword.UseSystemPasswordChar = true;
            // 
            // lblFTPPassword
            // 
            this.lblFTPPassword.AutoSize = true;
            this.lblFTPPassword.Location = new System.Drawing.Point(5, 179);
            this.lblFTPPassword.Name = "lblFTPPassword";
            this.lblFTPPassword.Size = new System.Drawing.Size(78, 13);
            this.lblFTPPassword.TabIndex = 15;
            this.lblFTPPassword.Text = "FTP-Kennwort:";
            // 
            // txtFTPUsername
            // 
            this.txtFTPUsername.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFTPUsername.Location = new System.Drawing.Point(150, 150);
            this.txtFTPUsername.Name = "txtFTPUsername";
            this.txtFTPUsername.Size = new System.Drawing.Size(274, 20);
            this.txtFTPUsername.TabIndex = 14;
            // 
            // lblFTPUsername
            // 
            this.lblFTPUsername.AutoSize = true;
            this.lblFTPUsername.Location = new System.Drawing.Point(5, 153);
            this.lblFTPUsername.Name = "lblFTPUsername";
            this.lblFTPUsername.Size = new System.Drawing.Size(101, 13);
            this.lblFTPUsername.TabIndex = 13;
            this.lblFTPUsername.Text = "FTP-Benutzername:";
            // 
            // txtFTPAddress
            // 
            this.txtFTPAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFTPAddress.Location = new System.Drawing.Point(150, 124);
            this.txtFTPAddress.Name = "txtFTPAddress";
            this.txtFTPAddress.Size = new System.Drawing.Size(274, 20);
            this.txtFTPAddress.TabIndex = 12;
            // 
            // lblFTPAddress
            // 
            this.lblFTPAddress.AutoSize = true;
            this.lblFTPAddress.Location = new System.Drawing.Point(5, 127);
            this.lblFTPAddress.Name = "lblFTPAddress";
            this.lblFTPAddress.Size = new System.Drawing.Size(71, 13);
            this.lblFTPAddress.TabIndex = 11;
            this.lblFTPAddress.Text = "FTP-Adresse:";
            // 
            // txtWebPassword
            // 
            this.txtWebPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtWebPassword.Location = new System.Drawing.Point(150, 98);
            this.txtWebPassword.Name = "txtWebPassword";
            this.txtWebPassword.Size = new System.Drawing.Size(274, 20);
            this.txtWebPassword.TabIndex = 10;
            this.txtWebPassword.UseSystemPasswordChar = true;
            // 
            // lblWebPassword
            // 
            this.lblWebPassword.AutoSize = true;
            this.lblWebPassword.Location = new System.Drawing.Point(6, 101);
            this.lblWebPassword.Name = "lblWebPassword";
            this.lblWebPassword.Size = new System.Drawing.Size(92, 13);
            this.lblWebPassword.TabIndex = 9;
            this.lblWebPassword.Text = "Confixx-Kennwort:";
            // 
            // txtWebUsername
            // 
            this.txtWebUsername.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtWebUsername.Location = new System.Drawing.Point(150, 72);
            this.txtWebUsername.Name = "txtWebUsername";
            this.txtWebUsername.Size = new System.Drawing.Size(274, 20);
            this.txtWebUsername.TabIndex = 8;
            // 
            // lblWebUsername
            // 
            this.lblWebUsername.AutoSize = true;
            this.lblWebUsername.Location = new System.Drawing.Point(6, 75);
            this.lblWebUsername.Name = "lblWebUsername";
            this.lblWebUsername.Size = new System.Drawing.Size(104, 13);
            this.lblWebUsername.TabIndex = 7;
            this.lblWebUsername.Text = "Confixx-Nutzername:";
            // 
            // txtWebUrl
            // 
            this.txtWebUrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtWebUrl.Location = new System.Drawing.Point(151, 46);
            this.txtWebUrl.Name = "txtWebUrl";
            this.txtWebUrl.Size = new System.Drawing.Size(274, 20);
            this.txtWebUrl.TabIndex = 6;
            this.txtWebUrl.Leave += new System.EventHandler(this.txtWebUrl_Leave);
            // 
            // lblWebAddress
            // 
            this.lblWebAddress.AutoSize = true;
            this.lblWebAddress.Location = new System.Drawing.Point(6, 49);
            this.lblWebAddress.Name = "lblWebAddress";
            this.lblWebAddress.Size = new System.Drawing.Size(107, 13);
            this.lblWebAddress.TabIndex = 0;
            this.lblWebAddress.Text = "Confixx-Webadresse:";
            // 
            // lblVersionInfo
            // 
            this.lblVersionInfo.AutoSize = true;
            this.lblVersionInfo.Location = new System.Drawing.Point(6, 16);
            this.lblVersionInfo.Name = "lblVersionInfo";
            this.lblVersionInfo.Size = new System.Drawing.Size(70, 13);
            this.lblVersionInfo.TabIndex = 18;
            this.lblVersionInfo.Text = "lblVersionInfo";
            // 
            // lblConfixxSiteState
            // 
            this.lblConfixxSiteState.AutoSize = true;
            this.lblConfixxSiteState.Location = new System.Drawing.Point(148, 16);
            this.lblConfixxSiteState.Name = "lblConfixxSiteState";
            this.lblConfixxSiteState.Size = new System.Drawing.Size(61, 13);
            this.lblConfixxSiteState.TabIndex = 17;
            this.lblConfixxSiteState.Text = "Kein Status";
            // 
            // btnBackup
            // 
            this.btnBackup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBackup.Image = ((System.Drawing.Image)(resources.GetObject("btnBackup.Image")));
            this.btnBackup.Location = new System.Drawing.Point(443, 7);
            this.btnBackup.Name = "btnBackup";
            this.btnBackup.Size = new System.Drawing.Size(120, 23);
            this.btnBackup.TabIndex = 0;
            this.btnBackup.Text = "Sichern";
            this.btnBackup.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnBackup.UseVisualStyleBackColor = true;
            this.btnBackup.Click += new System.EventHandler(this.btnBackup_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPageCommon);
            this.tabControl1.Controls.Add(this.tabPageRestorePoints);
            this.tabControl1.Location = new System.Drawing.Point(8, 28);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(577, 407);
            this.tabControl1.TabIndex = 7;
            // 
            // tabPageCommon
            // 
            this.tabPageCommon.Controls.Add(this.btnBackup);
            this.tabPageCommon.Controls.Add(this.webBrowser);
            this.tabPageCommon.Controls.Add(this.grpInformation);
            this.tabPageCommon.Controls.Add(this.txtTitle);
            this.tabPageCommon.Controls.Add(this.grpData);
            this.tabPageCommon.Controls.Add(this.lblName);
            this.tabPageCommon.Location = new System.Drawing.Point(4, 22);
            this.tabPageCommon.Name = "tabPageCommon";
            this.tabPageCommon.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageCommon.Size = new System.Drawing.Size(569, 381);
            this.tabPageCommon.TabIndex = 0;
            this.tabPageCommon.Text = "Allgemeines";
            this.tabPageCommon.UseVisualStyleBackColor = true;
            // 
            // webBrowser
            // 
            this.webBrowser.AllowWebBrowserDrop = false;
            this.webBrowser.IsWebBrowserContextMenuEnabled = false;
            this.webBrowser.Location = new System.Drawing.Point(454, 44);
            this.webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.ScriptErrorsSuppressed = true;
            this.webBrowser.ScrollBarsEnabled = false;
            this.webBrowser.Size = new System.Drawing.Size(134, 176);
            this.webBrowser.TabIndex = 8;
            this.webBrowser.Visible = false;
            this.webBrowser.WebBrowserShortcutsEnabled = false;
            // 
            // grpInformation
            // 
            this.grpInformation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpInformation.Controls.Add(this.btnCheckLoginData);
            this.grpInformation.Controls.Add(this.lblFTPLoginInfoState);
            this.grpInformation.Controls.Add(this.lblFTPLoginInfo);
            this.grpInformation.Controls.Add(this.lblWebLoginInfoState);
            this.grpInformation.Controls.Add(this.lblWebLoginInfo);
            this.grpInformation.Controls.Add(this.lblConfixxSiteState);
            this.grpInformation.Controls.Add(this.lblVersionInfo);
            this.grpInformation.Location = new System.Drawing.Point(6, 306);
            this.grpInformation.Name = "grpInformation";
            this.grpInformation.Size = new System.Drawing.Size(431, 69);
            this.grpInformation.TabIndex = 7;
            this.grpInformation.TabStop = false;
            this.grpInformation.Text = "grpInformation";
            // 
            // btnCheckLoginData
            // 
            this.btnCheckLoginData.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCheckLoginData.Location = new System.Drawing.Point(290, 40);
            this.btnCheckLoginData.Name = "btnCheckLoginData";
            this.btnCheckLoginData.Size = new System.Drawing.Size(134, 23);
            this.btnCheckLoginData.TabIndex = 23;
            this.btnCheckLoginData.Text = "Zugangsdaten prüfen";
            this.btnCheckLoginData.UseVisualStyleBackColor = true;
            this.btnCheckLoginData.Click += new System.EventHandler(this.btnCheckLoginData_Click);
            // 
            // lblFTPLoginInfoState
            // 
            this.lblFTPLoginInfoState.AutoSize = true;
            this.lblFTPLoginInfoState.Location = new System.Drawing.Point(148, 48);
            this.lblFTPLoginInfoState.Name = "lblFTPLoginInfoState";
            this.lblFTPLoginInfoState.Size = new System.Drawing.Size(61, 13);
            this.lblFTPLoginInfoState.TabIndex = 22;
            this.lblFTPLoginInfoState.Text = "Kein Status";
            // 
            // lblFTPLoginInfo
            // 
            this.lblFTPLoginInfo.AutoSize = true;
            this.lblFTPLoginInfo.Location = new System.Drawing.Point(6, 48);
            this.lblFTPLoginInfo.Name = "lblFTPLoginInfo";
            this.lblFTPLoginInfo.Size = new System.Drawing.Size(81, 13);
            this.lblFTPLoginInfo.TabIndex = 21;
            this.lblFTPLoginInfo.Text = "lblFTPLoginInfo";
            // 
            // lblWebLoginInfoState
            // 
            this.lblWebLoginInfoState.AutoSize = true;
            this.lblWebLoginInfoState.Location = new System.Drawing.Point(148, 32);
            this.lblWebLoginInfoState.Name = "lblWebLoginInfoState";
            this.lblWebLoginInfoState.Size = new System.Drawing.Size(61, 13);
            this.lblWebLoginInfoState.TabIndex = 20;
            this.lblWebLoginInfoState.Text = "Kein Status";
            // 
            // lblWebLoginInfo
            // 
            this.lblWebLoginInfo.AutoSize = true;
            this.lblWebLoginInfo.Location = new System.Drawing.Point(6, 32);
            this.lblWebLoginInfo.Name = "lblWebLoginInfo";
            this.lblWebLoginInfo.Size = new System.Drawing.Size(84, 13);
            this.lblWebLoginInfo.TabIndex = 19;
            this.lblWebLoginInfo.Text = "lblWebLoginInfo";
            // 
            // tabPageRestorePoints
            // 
            this.tabPageRestorePoints.Controls.Add(this.lblRestorePointHelper);
            this.tabPageRestorePoints.Controls.Add(this.btnRestoreRestorePoint);
            this.tabPageRestorePoints.Controls.Add(this.btnDelete);
            this.tabPageRestorePoints.Controls.Add(this.lstRestorePoints);
            this.tabPageRestorePoints.Location = new System.Drawing.Point(4, 22);
            this.tabPageRestorePoints.Name = "tabPageRestorePoints";
            this.tabPageRestorePoints.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageRestorePoints.Size = new System.Drawing.Size(569, 381);
            this.tabPageRestorePoints.TabIndex = 1;
            this.tabPageRestorePoints.Text = "Wiederherstellungspunkte";
            this.tabPageRestorePoints.UseVisualStyleBackColor = true;
            // 
            // lblRestorePointHelper
            // 
            this.lblRestorePointHelper.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRestorePointHelper.Location = new System.Drawing.Point(6, 313);
            this.lblRestorePointHelper.Name = "lblRestorePointHelper";
            this.lblRestorePointHelper.Size = new System.Drawing.Size(431, 65);
            this.lblRestorePointHelper.TabIndex = 3;
            this.lblRestorePointHelper.Text = "label1";
            // 
            // btnRestoreRestorePoint
            // 
            this.btnRestoreRestorePoint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRestoreRestorePoint.Image = ((System.Drawing.Image)(resources.GetObject("btnRestoreRestorePoint.Image")));
            this.btnRestoreRestorePoint.Location = new System.Drawing.Point(443, 7);
            this.btnRestoreRestorePoint.Name = "btnRestoreRestorePoint";
            this.btnRestoreRestorePoint.Size = new System.Drawing.Size(120, 23);
            this.btnRestoreRestorePoint.TabIndex = 2;
            this.btnRestoreRestorePoint.Text = "Wiederherstellen";
            this.btnRestoreRestorePoint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnRestoreRestorePoint.UseVisualStyleBackColor = true;
            this.btnRestoreRestorePoint.Click += new System.EventHandler(this.btnRestoreRestorePoint_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDelete.Location = new System.Drawing.Point(443, 44);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(120, 23);
            this.btnDelete.TabIndex = 1;
            this.btnDelete.Text = "Löschen";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // lstRestorePoints
            // 
            this.lstRestorePoints.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstRestorePoints.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnName,
            this.columnSize,
            this.columnCreated});
            this.lstRestorePoints.FullRowSelect = true;
            this.lstRestorePoints.GridLines = true;
            this.lstRestorePoints.HideSelection = false;
            this.lstRestorePoints.LabelEdit = true;
            this.lstRestorePoints.Location = new System.Drawing.Point(6, 6);
            this.lstRestorePoints.MultiSelect = false;
            this.lstRestorePoints.Name = "lstRestorePoints";
            this.lstRestorePoints.Size = new System.Drawing.Size(431, 304);
            this.lstRestorePoints.TabIndex = 0;
            this.lstRestorePoints.UseCompatibleStateImageBehavior = false;
            this.lstRestorePoints.View = System.Windows.Forms.View.Details;
            this.lstRestorePoints.SelectedIndexChanged += new System.EventHandler(this.lstRestorePoints_SelectedIndexChanged);
            this.lstRestorePoints.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lstRestorePoints_ColumnClick);
            this.lstRestorePoints.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.lstRestorePoints_AfterLabelEdit);
            // 
            // columnName
            // 
            this.columnName.Text = "Name";
            this.columnName.Width = 230;
            // 
            // columnSize
            // 
            this.columnSize.Text = "Größe";
            this.columnSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnSize.Width = 72;
            // 
            // columnCreated
            // 
            this.columnCreated.Text = "Erstellt";
            this.columnCreated.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnCreated.Width = 120;
            // 
            // txtDescription
            // 
            this.txtDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDescription.Location = new System.Drawing.Point(6, 19);
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(561, 176);
            this.txtDescription.TabIndex = 8;
            // 
            // grpDescription
            // 
            this.grpDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpDescription.Controls.Add(this.txtDescription);
            this.grpDescription.Location = new System.Drawing.Point(8, 441);
            this.grpDescription.Name = "grpDescription";
            this.grpDescription.Size = new System.Drawing.Size(573, 201);
            this.grpDescription.TabIndex = 9;
            this.grpDescription.TabStop = false;
            this.grpDescription.Text = "Bemerkungen";
            // 
            // ProfileView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpDescription);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.lblTitle);
            this.Name = "ProfileView";
            this.Size = new System.Drawing.Size(588, 645);
            this.Load += new System.EventHandler(this.ProfileView_Load);
            this.grpData.ResumeLayout(false);
            this.grpData.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPageCommon.ResumeLayout(false);
            this.tabPageCommon.PerformLayout();
            this.grpInformation.ResumeLayout(false);
            this.grpInformation.PerformLayout();
            this.tabPageRestorePoints.ResumeLayout(false);
            this.grpDescription.ResumeLayout(false);
            this.grpDescription.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.TextBox txtTitle;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.GroupBox grpData;
        private System.Windows.Forms.TextBox txtFTPAddress;
        private System.Windows.Forms.Label lblFTPAddress;
        private System.Windows.Forms.TextBox txtWebPassword;
        private System.Windows.Forms.Label lblWebPassword;
        private System.Windows.Forms.TextBox txtWebUsername;
        private System.Windows.Forms.Label lblWebUsername;
        private System.Windows.Forms.TextBox txtWebUrl;
        private System.Windows.Forms.Label lblWebAddress;
        private System.Windows.Forms.TextBox txtFTPPassword;
        private System.Windows.Forms.Label lblFTPPassword;
        private System.Windows.Forms.TextBox txtFTPUsername;
        private System.Windows.Forms.Label lblFTPUsername;
        private System.Windows.Forms.Button btnBackup;
        private System.Windows.Forms.Label lblConfixxSiteState;
        private System.Windows.Forms.Label lblVersionInfo;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageCommon;
        private System.Windows.Forms.TabPage tabPageRestorePoints;
        private System.Windows.Forms.ListView lstRestorePoints;
        private System.Windows.Forms.ColumnHeader columnName;
        private System.Windows.Forms.ColumnHeader columnSize;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.GroupBox grpInformation;
        private System.Windows.Forms.Label lblFTPLoginInfoState;
        private System.Windows.Forms.Label lblFTPLoginInfo;
        private System.Windows.Forms.Label lblWebLoginInfoState;
        private System.Windows.Forms.Label lblWebLoginInfo;
        private System.Windows.Forms.WebBrowser webBrowser;
        private System.Windows.Forms.Button btnCheckLoginData;
        private System.Windows.Forms.ColumnHeader columnCreated;
        private System.Windows.Forms.Button btnRestoreRestorePoint;
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.GroupBox grpDescription;
        private System.Windows.Forms.Label lblRestorePointHelper;
        private System.Windows.Forms.Button btnAcceptChanges;
        private System.Windows.Forms.ComboBox cboBackupType;
        private System.Windows.Forms.Label lblBackupType;
    }
}
