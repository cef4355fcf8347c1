namespace WebsiteBackupTool
{
    partial class MainForm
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

        #region Vom Windows Form-Designer generierter Code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.dateiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importierenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportierenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.beendenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.onlineUpdateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.onlineUpdateStartToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.extrasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.registrierenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.feedbackGebenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.überToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.überBraberaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.profileTree = new FennoLix.WebsiteBackupTool.Controls.ProfileTree();
            this.profileView = new FennoLix.WebsiteBackupTool.Controls.ProfileView();
            this.profileFolderView = new FennoLix.WebsiteBackupTool.Controls.ProfileFolderView();
            this.splitContainerMain = new System.Windows.Forms.SplitContainer();
            this.toolStripMain = new System.Windows.Forms.ToolStrip();
            this.toolStripNewFolder = new System.Windows.Forms.ToolStripButton();
            this.toolStripNewProfile = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripSearch = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripSearchText = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripImport = new System.Windows.Forms.ToolStripButton();
            this.toolStripExport = new System.Windows.Forms.ToolStripButton();
            this.toolStripPerMail = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripUpdate = new System.Windows.Forms.ToolStripButton();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.menuStrip1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainerMain.Panel1.SuspendLayout();
            this.splitContainerMain.Panel2.SuspendLayout();
            this.splitContainerMain.SuspendLayout();
            this.toolStripMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dateiToolStripMenuItem,
            this.onlineUpdateToolStripMenuItem,
            this.extrasToolStripMenuItem,
            this.überToolStripMenuItem1});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(884, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip";
            // 
            // dateiToolStripMenuItem
            // 
            this.dateiToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.importierenToolStripMenuItem,
            this.exportierenToolStripMenuItem,
            this.toolStripMenuItem2,
            this.beendenToolStripMenuItem});
            this.dateiToolStripMenuItem.Name = "dateiToolStripMenuItem";
            this.dateiToolStripMenuItem.Size = new System.Drawing.Size(46, 20);
            this.dateiToolStripMenuItem.Text = "&Datei";
            // 
            // importierenToolStripMenuItem
            // 
            this.importierenToolStripMenuItem.Name = "importierenToolStripMenuItem";
            this.importierenToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.importierenToolStripMenuItem.Text = "&Importieren...";
            this.importierenToolStripMenuItem.Click += new System.EventHandler(this.importierenToolStripMenuItem_Click);
            // 
            // exportierenToolStripMenuItem
            // 
            this.exportierenToolStripMenuItem.Name = "exportierenToolStripMenuItem";
            this.exportierenToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.exportierenToolStripMenuItem.Text = "&Exportieren...";
            this.exportierenToolStripMenuItem.Click += new System.EventHandler(this.exportierenToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(142, 6);
            // 
            // beendenToolStripMenuItem
            // 
            this.beendenToolStripMenuItem.Name = "beendenToolStripMenuItem";
            this.beendenToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.beendenToolStripMenuItem.Text = "&Beenden";
            this.beendenToolStripMenuItem.Click += new System.EventHandler(this.beendenToolStripMenuItem_Click);
            // 
            // onlineUpdateToolStripMenuItem
            // 
            this.onlineUpdateToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.onlineUpdateStartToolStripMenuItem});
            this.onlineUpdateToolStripMenuItem.Name = "onlineUpdateToolStripMenuItem";
            this.onlineUpdateToolStripMenuItem.Size = new System.Drawing.Size(97, 20);
            this.onlineUpdateToolStripMenuItem.Text = "&Online-Update";
            // 
            // onlineUpdateStartToolStripMenuItem
            // 
            this.onlineUpdateStartToolStripMenuItem.Name = "onlineUpdateStartToolStripMenuItem";
            this.onlineUpdateStartToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.onlineUpdateStartToolStripMenuItem.Text = "&Online-Update starten";
            this.onlineUpdateStartToolStripMenuItem.Click += new System.EventHandler(this.onlineUpdateStartToolStripMenuItem_Click);
            // 
            // extrasToolStripMenuItem
            // 
            this.extrasToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.optionenToolStripMenuItem,
            this.registrierenToolStripMenuItem,
            this.toolStripMenuItem1,
            this.feedbackGebenToolStripMenuItem});
            this.extrasToolStripMenuItem.Name = "extrasToolStripMenuItem";
            this.extrasToolStripMenuItem.Size = new System.Drawing.Size(49, 20);
            this.extrasToolStripMenuItem.Text = "&Extras";
            // 
            // optionenToolStripMenuItem
            // 
            this.optionenToolStripMenuItem.Name = "optionenToolStripMenuItem";
            this.optionenToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.optionenToolStripMenuItem.Text = "&Optionen...";
            this.optionenToolStripMenuItem.Click += new System.EventHandler(this.optionenToolStripMenuItem_Click);
            // 
            // registrierenToolStripMenuItem
            // 
            this.registrierenToolStripMenuItem.Name = "registrierenToolStripMenuItem";
            this.registrierenToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.registrierenToolStripMenuItem.Text = "&Registrieren...";
            this.registrierenToolStripMenuItem.Click += new System.EventHandler(this.registrierenToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(166, 6);
            // 
            // feedbackGebenToolStripMenuItem
            // 
            this.feedbackGebenToolStripMenuItem.Name = "feedbackGebenToolStripMenuItem";
            this.feedbackGebenToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.feedbackGebenToolStripMenuItem.Text = "&Feedback geben...";
            this.feedbackGebenToolStripMenuItem.Click += new System.EventHandler(this.feedbackGebenToolStripMenuItem_Click);
            // 
            // überToolStripMenuItem1
            // 
            this.überToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.überBraberaToolStripMenuItem});
            this.überToolStripMenuItem1.Name = "überToolStripMenuItem1";
            this.überToolStripMenuItem1.Size = new System.Drawing.Size(44, 20);
            this.überToolStripMenuItem1.Text = "&Über";
            // 
            // überBraberaToolStripMenuItem
            // 
            this.überBraberaToolStripMenuItem.Name = "überBraberaToolStripMenuItem";
            this.überBraberaToolStripMenuItem.Size = new System.Drawing.Size(149, 22);
            this.überBraberaToolStripMenuItem.Text = "&Über Brabera...";
            this.überBraberaToolStripMenuItem.Click += new System.EventHandler(this.überBraberaToolStripMenuItem_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.profileTree);
            this.splitContainer1.Panel1MinSize = 0;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer1.Panel2.Controls.Add(this.profileView);
            this.splitContainer1.Panel2.Controls.Add(this.profileFolderView);
            this.splitContainer1.Panel2MinSize = 0;
            this.splitContainer1.Size = new System.Drawing.Size(884, 572);
            this.splitContainer1.SplitterDistance = 240;
            this.splitContainer1.TabIndex = 1;
            // 
            // profileTree
            // 
            this.profileTree.AllowDrop = true;
            this.profileTree.Data = null;
            this.profileTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.profileTree.Location = new System.Drawing.Point(0, 0);
            this.profileTree.Name = "profileTree";
            this.profileTree.Padding = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.profileTree.Size = new System.Drawing.Size(240, 572);
            this.profileTree.TabIndex = 0;
            this.profileTree.NodeSelected += new System.EventHandler(this.profileTree_NodeSelected);
            this.profileTree.ClearSearchText += new System.EventHandler(this.profileTree_ClearSearchText);
            // 
            // profileView
            // 
            this.profileView.Location = new System.Drawing.Point(5, 16);
            this.profileView.Name = "profileView";
            this.profileView.Profile = null;
            this.profileView.ProgramData = null;
            this.profileView.RestorePoints = null;
            this.profileView.SelectedProfileType = default(FennoLix.WebsiteBackupTool.ProfileType);
            this.profileView.Size = new System.Drawing.Size(548, 545);
            this.profileView.TabIndex = 2;
            this.profileView.Submit += new System.EventHandler(this.profileFolderView_Submit);
            // 
            // profileFolderView
            // 
            this.profileFolderView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.profileFolderView.Location = new System.Drawing.Point(0, 0);
            this.profileFolderView.MinimumSize = new System.Drawing.Size(498, 441);
            this.profileFolderView.Name = "profileFolderView";
            this.profileFolderView.ProfileFolder = null;
            this.profileFolderView.ProgramData = null;
            this.profileFolderView.Size = new System.Drawing.Size(640, 572);
            this.profileFolderView.TabIndex = 1;
            this.profileFolderView.Submit += new System.EventHandler(this.profileFolderView_Submit);
            // 
            // splitContainerMain
            // 
            this.splitContainerMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerMain.IsSplitterFixed = true;
            this.splitContainerMain.Location = new System.Drawing.Point(0, 24);
            this.splitContainerMain.Name = "splitContainerMain";
            this.splitContainerMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerMain.Panel1
            // 
            this.splitContainerMain.Panel1.Controls.Add(this.toolStripMain);
            // 
            // splitContainerMain.Panel2
            // 
            this.splitContainerMain.Panel2.Controls.Add(this.splitContainer1);
            this.splitContainerMain.Size = new System.Drawing.Size(884, 631);
            this.splitContainerMain.SplitterDistance = 58;
            this.splitContainerMain.SplitterWidth = 1;
            this.splitContainerMain.TabIndex = 3;
            // 
            // toolStripMain
            // 
            this.toolStripMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripMain.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripNewFolder,
            this.toolStripNewProfile,
            this.toolStripSeparator1,
            this.toolStripDelete,
            this.toolStripSearch,
            this.toolStripSearchText,
            this.toolStripSeparator2,
            this.toolStripImport,
            this.toolStripExport,
            this.toolStripPerMail,
            this.toolStripSeparator3,
            this.toolStripUpdate});
            this.toolStripMain.Location = new System.Drawing.Point(0, 0);
            this.toolStripMain.Name = "toolStripMain";
            this.toolStripMain.Size = new System.Drawing.Size(884, 58);
            this.toolStripMain.TabIndex = 0;
            // 
            // toolStripNewFolder
            // 
            this.toolStripNewFolder.Image = ((System.Drawing.Image)(resources.GetObject("toolStripNewFolder.Image")));
            this.toolStripNewFolder.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripNewFolder.Margin = new System.Windows.Forms.Padding(5, 5, 5, 2);
            this.toolStripNewFolder.Name = "toolStripNewFolder";
            this.toolStripNewFolder.Size = new System.Drawing.Size(131, 51);
            this.toolStripNewFolder.Text = "Neuen Ordner anlegen";
            this.toolStripNewFolder.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripNewFolder.Click += new System.EventHandler(this.toolStripNewFolder_Click);
            // 
            // toolStripNewProfile
            // 
            this.toolStripNewProfile.Image = ((System.Drawing.Image)(resources.GetObject("toolStripNewProfile.Image")));
            this.toolStripNewProfile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripNewProfile.Margin = new System.Windows.Forms.Padding(5, 5, 5, 2);
            this.toolStripNewProfile.Name = "toolStripNewProfile";
            this.toolStripNewProfile.Size = new System.Drawing.Size(120, 51);
            this.toolStripNewProfile.Text = "Neues Profil anlegen";
            this.toolStripNewProfile.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripNewProfile.Click += new System.EventHandler(this.toolStripNewProfile_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 58);
            // 
            // toolStripDelete
            // 
            this.toolStripDelete.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDelete.Image")));
            this.toolStripDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDelete.Margin = new System.Windows.Forms.Padding(5, 5, 5, 2);
            this.toolStripDelete.Name = "toolStripDelete";
            this.toolStripDelete.Size = new System.Drawing.Size(166, 51);
            this.toolStripDelete.Text = "Ausgewähltes Objekt löschen";
            this.toolStripDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripDelete.Click += new System.EventHandler(this.toolStripDelete_Click);
            // 
            // toolStripSearch
            // 
            this.toolStripSearch.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSearch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.toolStripSearch.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripSearch.ForeColor = System.Drawing.SystemColors.GrayText;
            this.toolStripSearch.Margin = new System.Windows.Forms.Padding(0);
            this.toolStripSearch.Name = "toolStripSearch";
            this.toolStripSearch.Size = new System.Drawing.Size(100, 58);
            this.toolStripSearch.Text = "Suche...";
            this.toolStripSearch.Leave += new System.EventHandler(this.toolStripSearch_Leave);
            this.toolStripSearch.Enter += new System.EventHandler(this.toolStripSearch_Enter);
            this.toolStripSearch.TextChanged += new System.EventHandler(this.toolStripSearch_TextChanged);
            // 
            // toolStripSearchText
            // 
            this.toolStripSearchText.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSearchText.Name = "toolStripSearchText";
            this.toolStripSearchText.Size = new System.Drawing.Size(42, 55);
            this.toolStripSearchText.Text = "Suche:";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 58);
            // 
            // toolStripImport
            // 
            this.toolStripImport.Image = global::WebsiteBackupTool.Localization.Toolbar_Import;
            this.toolStripImport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripImport.Margin = new System.Windows.Forms.Padding(5, 5, 5, 2);
            this.toolStripImport.Name = "toolStripImport";
            this.toolStripImport.Size = new System.Drawing.Size(98, 51);
            this.toolStripImport.Text = "toolStripButton1";
            this.toolStripImport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripImport.Click += new System.EventHandler(this.toolStripImport_Click);
            // 
            // toolStripExport
            // 
            this.toolStripExport.Image = global::WebsiteBackupTool.Localization.Toolbar_Export;
            this.toolStripExport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripExport.Margin = new System.Windows.Forms.Padding(5, 5, 5, 2);
            this.toolStripExport.Name = "toolStripExport";
            this.toolStripExport.Size = new System.Drawing.Size(36, 51);
            this.toolStripExport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripExport.Click += new System.EventHandler(this.toolStripExport_Click);
            // 
            // toolStripPerMail
            // 
            this.toolStripPerMail.Enabled = false;
            this.toolStripPerMail.Image = global::WebsiteBackupTool.Localization.Toolbar_SendMail;
            this.toolStripPerMail.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripPerMail.Margin = new System.Windows.Forms.Padding(5, 5, 5, 2);
            this.toolStripPerMail.Name = "toolStripPerMail";
            this.toolStripPerMail.Size = new System.Drawing.Size(36, 51);
            this.toolStripPerMail.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripPerMail.Click += new System.EventHandler(this.toolStripPerMail_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 58);
            // 
            // toolStripUpdate
            // 
            this.toolStripUpdate.Image = global::WebsiteBackupTool.Localization.Toolbar_Update;
            this.toolStripUpdate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripUpdate.Margin = new System.Windows.Forms.Padding(5, 5, 5, 2);
            this.toolStripUpdate.Name = "toolStripUpdate";
            this.toolStripUpdate.Size = new System.Drawing.Size(36, 51);
            this.toolStripUpdate.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripUpdate.Click += new System.EventHandler(this.toolStripUpdate_Click);
            // 
            // notifyIcon
            // 
            this.notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon.Icon")));
            this.notifyIcon.Text = "Brabera";
            this.notifyIcon.Click += new System.EventHandler(this.notifyIcon_Click);
            // 
            // MainForm
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(884, 655);
            this.Controls.Add(this.splitContainerMain);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(728, 600);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Northwind Tools - Backuptool";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Resize += new System.EventHandler(this.MainForm_Resize);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainerMain.Panel1.ResumeLayout(false);
            this.splitContainerMain.Panel1.PerformLayout();
            this.splitContainerMain.Panel2.ResumeLayout(false);
            this.splitContainerMain.ResumeLayout(false);
            this.toolStripMain.ResumeLayout(false);
            this.toolStripMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem dateiToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem beendenToolStripMenuItem;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private FennoLix.WebsiteBackupTool.Controls.ProfileTree profileTree;
        private FennoLix.WebsiteBackupTool.Controls.ProfileFolderView profileFolderView;
        private FennoLix.WebsiteBackupTool.Controls.ProfileView profileView;
        private System.Windows.Forms.ToolStripMenuItem extrasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem optionenToolStripMenuItem;
        private System.Windows.Forms.SplitContainer splitContainerMain;
        private System.Windows.Forms.ToolStripMenuItem registrierenToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem importierenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportierenToolStripMenuItem;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.ToolStrip toolStripMain;
        private System.Windows.Forms.ToolStripButton toolStripNewFolder;
        private System.Windows.Forms.ToolStripButton toolStripNewProfile;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripDelete;
        private System.Windows.Forms.ToolStripTextBox toolStripSearch;
        private System.Windows.Forms.ToolStripMenuItem onlineUpdateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem onlineUpdateStartToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem überToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem überBraberaToolStripMenuItem;
        private System.Windows.Forms.ToolStripLabel toolStripSearchText;
        private System.Windows.Forms.NotifyIcon notifyIcon;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem feedbackGebenToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton toolStripUpdate;
        private System.Windows.Forms.ToolStripButton toolStripImport;
        private System.Windows.Forms.ToolStripButton toolStripExport;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton toolStripPerMail;
    }
}
