/*
 * Runs the main window: a profile tree on the left and, on the right, either a profile editor or a
 * folder editor, depending on what the tree selects. MainForm_Load hands the shared ProgramData to
 * the tree and both views, and each view's Submit refreshes the tree titles and stores all data.
 * Before the selection changes and when the form closes, both views are asked to store pending
 * edits. Menu and toolbar handlers send import, export, create, delete, search and mail actions to
 * the tree or to ProgramData. Data must be set before the form loads, because Load reads
 * _Data.RootFolder.
 */
using FennoLix.WebsiteBackupTool;
using FennoLix.WebsiteBackupTool.Controls;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace WebsiteBackupTool
{
    public partial class MainForm : Form
    {
        public const int CurrentVersion = 100;
        /// <summary>
        /// Feed location passed to the updater check in CheckForOnlineUpdate.
        /// </summary>
        public const string UpdateUrl = "https://www.backup-updates.example/mgmt/files/update.xml";

        /// <summary>
        /// Shared program state behind the tree and both views; null until the Data property is
        /// set.
        /// </summary>
        private ProgramData _Data;
        /// <summary>
        /// True only while the search box holds user input rather than the localized placeholder,
        /// so that writing the placeholder back never starts a search.
        /// </summary>
        private bool _IsSearchActive = false;
        /// <summary>
        /// Records whether splitContainer1 is currently 50 pixels shorter, so that ShowBanner never
        /// applies the same shift twice.
        /// </summary>
        private bool _BannerShowed = false;

        public ProgramData Data
        {
            get { return _Data; }
            set 
            { 
                // Only profileView is updated here; the tree and the folder view receive the value
                // in MainForm_Load, so setting Data after loading leaves them on the old object.
                this._Data = value;
                profileView.ProgramData = value;
            }
        }
        
        public MainForm()
        {
            InitializeComponent();
        }

        #region Menu

        private void beendenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Wires the data into the tree and both views, hides both views, localizes every text, and
        /// finally shows the root folder as the start page.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            profileTree.Data = _Data;
            profileTree.RefreshTreeContent();

            this.profileFolderView.Dock = DockStyle.Fill;
            this.profileFolderView.ProgramData = _Data;

            this.profileView.Dock = DockStyle.Fill;
            this.profileView.ProgramData = _Data;

            // Ansichten initial ausblenden, da nichts ausgewählt ist
            this.profileView.Visible = false;
            this.profileFolderView.Visible = false;

            this.Text = Localization.MainForm_Title;

            // Menüeinträge setzen
            dateiToolStripMenuItem.Text = Localization.Menu_Datei;
            beendenToolStripMenuItem.Text = Localization.Menu_Datei_Beenden;
            extrasToolStripMenuItem.Text = Localization.Menu_Extra;
            optionenToolStripMenuItem.Text = Localization.Menu_Extras_Optionen;
            onlineUpdateToolStripMenuItem.Text = Localization.Menu_OnlineUpdate;
            onlineUpdateStartToolStripMenuItem.Text = Localization.Menu_OnlineUpdateStart;
            registrierenToolStripMenuItem.Text = Localization.Menu_Register;
            importierenToolStripMenuItem.Text = Localization.Menu_Import;
            exportierenToolStripMenuItem.Text = Localization.Menu_Export;
            saveFileDialog.Filter = Localization.MainForm_FileFilter;
            openFileDialog.Filter = Localization.MainForm_FileFilter;

            // Toolbar setzen
            toolStripNewFolder.Text = Localization.Tool_NewFolder;
            toolStripNewProfile.Text = Localization.Tool_NewProfile;
            toolStripDelete.Text = Localization.Tool_Delete;

            überBraberaToolStripMenuItem.Text = Localization.Menu_Ueber_Backixx;
            überToolStripMenuItem1.Text = Localization.Menu_Ueber;

            // Writes the placeholder while _IsSearchActive is still false, so
            // toolStripSearch_TextChanged does not search for it.
            toolStripSearch.Text = Localization.Tool_Search;
            toolStripSearchText.Text = Localization.Tool_SearchText;
            feedbackGebenToolStripMenuItem.Text = Localization.Menu_SendReport;

            toolStripImport.Text = Localization.Tool_ImportProfile;
            toolStripExport.Text = Localization.Tool_ExportProfile;

            toolStripUpdate.Text = Localization.Tool_Update;

            toolStripPerMail.Text = Localization.Tool_SendPerMail;

            // The root folder is shown although the tree has nothing selected; toolbar images and
            // enabled states stay as the designer set them until the first NodeSelected.
            profileFolderView.ProfileFolder = _Data.RootFolder;
            this.profileFolderView.Visible = true;
        }

        /// <summary>
        /// Runs once the window is on screen; the licence and profile check is skipped when the
        /// HTML component check has already closed the form.
        /// </summary>
        private void MainForm_Shown(object sender, EventArgs e)
        {
            if(this.CheckForMicrosoftHtml())
            {
                _Data.CheckLicenceAndProfiles(this);
            }
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // e.Cancel is never set, so the form closes whatever the user answers.
            AskForStoreChanges();
        }

        /// <summary>
        /// Both views are asked; each one decides for itself whether it has unsaved edits.
        /// </summary>
        private void AskForStoreChanges()
        {
            // Wurden irgendwelche Änderungen gemacht
            profileView.AskForStoreChanges();
            profileFolderView.AskForStoreChanges();
        }

        #endregion

        #region Toolbar und Profiltree Methoden

        private void profileTree_NodeSelected(object sender, EventArgs e)
        {
            // Must run before the views are reassigned below, while they still hold the previous
            // selection whose edits may need saving.
            AskForStoreChanges();
            
            // When Profile is set -> show ProfileView, when ProfileFolder is set -> show ProfileFolderView
            Profile profile = this.profileTree.SelectedProfile;
            ProfileFolder profileFolder = this.profileTree.SelectedProfileFolder;

            this.profileView.Profile = profile;
            this.profileFolderView.ProfileFolder = profileFolder;

            // Visibility follows the selection directly; with nothing selected both views are
            // hidden and the right panel is empty.
            this.profileView.Visible = profile != null;
            this.profileFolderView.Visible = profileFolder != null;
            
            // Example: with a profile selected, delete, export and mail are enabled and both "new"
            // buttons are disabled; with a folder selected, all five are enabled; with nothing
            // selected, only the two "new" buttons remain enabled.
            if (profile == null && profileFolder == null)
            {
                // Nichts ausgewählt
                this.toolStripDelete.Image = Localization.Toolbar_DeleteDisabled;
                this.toolStripDelete.Enabled = false;

                this.toolStripExport.Image = Localization.Toolbar_ExportDisabled;
                this.toolStripExport.Enabled = false;

                this.toolStripPerMail.Image = Localization.Toolbar_SendMailDisabled;
                this.toolStripPerMail.Enabled = false;
            }
            else
            {
                this.toolStripDelete.Image = Localization.Toolbar_Delete;
                this.toolStripDelete.Enabled = true;

                this.toolStripExport.Image = Localization.Toolbar_Export;
                this.toolStripExport.Enabled = true;

                this.toolStripPerMail.Image = Localization.Toolbar_SendMail;
                this.toolStripPerMail.Enabled = true;
            }

            // Creating a folder or profile is offered only when the selection is a folder or
            // nothing at all.
            if (profile != null)
            {
                this.toolStripNewFolder.Image = Localization.Toolbar_NewFolderDisabled;
                this.toolStripNewFolder.Enabled = false;

                this.toolStripNewProfile.Image = Localization.Toolbar_NewProfileDisabled;
                this.toolStripNewProfile.Enabled = false;

                this.profileView.FocusTitle();
            }
            else
            {
                this.toolStripNewFolder.Image = Localization.Toolbar_NewFolder;
                this.toolStripNewFolder.Enabled = true;

                this.toolStripNewProfile.Image = Localization.Toolbar_NewProfile;
                this.toolStripNewProfile.Enabled = true;
            }

            if (profileFolder != null)
            {
                this.profileFolderView.FocusTitle();
            }
        }

        /// <summary>
        /// Shared by both views' Submit events: tree titles are refreshed first, then the whole
        /// ProgramData is stored, not just the edited item.
        /// </summary>
        private void profileFolderView_Submit(object sender, EventArgs e)
        {
            this.profileTree.UpdateTitles();
            FennoLix.WebsiteBackupTool.ProgramData.StoreProgramData(_Data);
        }

        private void optionenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog is modal and disposed when it closes; it edits the same Data object the
            // form holds.
            using (OptionsForm optionsForm = new OptionsForm())
            {
                optionsForm.Data = this.Data;
                optionsForm.ShowDialog(this);
            }
        }

        private void registrierenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (LicenceForm licenceForm = new LicenceForm(_Data))
            {
                licenceForm.ShowDialog(this);
            }
        }

        private void onlineUpdateStartToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.CheckForOnlineUpdate();
        }

        private void toolStripUpdate_Click(object sender, EventArgs e)
        {
            this.CheckForOnlineUpdate();
        }

        /// <summary>
        /// If an update is possible, the form is closed first, which runs the save prompts in
        /// FormClosing, and then OnlineUpdater.exe is started relative to the working directory.
        /// Any exception, from the check or from starting the process, ends in a warning box, shown
        /// without an owner when this form is not visible.
        /// </summary>
        internal void CheckForOnlineUpdate()
        {
            try
            {
                FennoLix.Updater.CheckForUpdates check = new FennoLix.Updater.CheckForUpdates(UpdateUrl);
                if (check.IsUpdatePossible())
                {
                    this.Close();
                    Process.Start("OnlineUpdater.exe");
                }
                else
                {
                    MessageBox.Show(this, Localization.MainForm_UpdateNotNecessary, Localization.MainForm_UpdateNotNecessaryTitle);
                }
            }
            catch (Exception)
            {
                if (this.Visible)
                {
                    MessageBox.Show(this, Localization.MainForm_UpdateFailed, Localization.MainForm_Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    MessageBox.Show(null, Localization.MainForm_UpdateFailed, Localization.MainForm_Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }

        private void importierenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.ImportFile();
        }

        private void toolStripImport_Click(object sender, EventArgs e)
        {
            this.ImportFile();
        }

        private void ImportFile()
        {
            // The dialog always starts in the user's documents folder, whatever folder was chosen
            // last time.
            openFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                using (System.IO.Stream stream = openFileDialog.OpenFile())
                {
                    // The import is attached under the root folder; only a ProfileFolder result is
                    // renamed to the localized import name, and any other result keeps its own
                    // name.
                    ProfileFolder folder = _Data.ImportFile(this, _Data.RootFolder, stream) as ProfileFolder;
                    if (folder != null)
                    {
                        folder.Name = Localization.MainForm_ImportedFolder;
                    }
                }
            }

            // Runs even when the dialog was cancelled, so the tree is rebuilt on every call.
            this.profileTree.RefreshTreeContent();
        }

        private void exportierenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ExportAllProfiles();
        }

        private void toolStripExport_Click(object sender, EventArgs e)
        {
            // With nothing selected, the toolbar button exports everything, just like the menu
            // entry; otherwise only the tree's current selection is exported.
            if (profileTree.SelectedProfile == null && profileTree.SelectedProfileFolder == null)
            {
                ExportAllProfiles();
            }
            else
            {
                profileTree.ExportCurrentlySelectedProfile();
            }
        }

        private void ExportAllProfiles()
        {
            saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                using (System.IO.Stream stream = saveFileDialog.OpenFile())
                {
                    // The writer is disposed before the stream, so the buffered UTF-8 text is
                    // flushed before the file is closed.
                    using (System.IO.StreamWriter writer = new System.IO.StreamWriter(stream, System.Text.Encoding.UTF8))
                    {
                        _Data.ExportProfileFolder(_Data.RootFolder, writer);
                    }
                }
            }
        }

        private void toolStripNewFolder_Click(object sender, EventArgs e)
        {
            profileTree.CreateNewFolder();
        }

        private void toolStripNewProfile_Click(object sender, EventArgs e)
        {
            profileTree.CreateNewProfileFolder();
        }

        private void toolStripDelete_Click(object sender, EventArgs e)
        {
            profileTree.DeleteSelectedObject();
        }

        private void toolStripSearch_TextChanged(object sender, EventArgs e)
        {
            // Placeholder changes made by Enter, Leave and ClearSearchText happen while the flag
            // is false, so only typed text reaches the tree.
            if (_IsSearchActive)
            {
                profileTree.StartSearch(toolStripSearch.Text);
            }
        }

        private void toolStripSearch_Enter(object sender, EventArgs e)
        {
            // On first focus the placeholder is cleared and search becomes active; focusing again
            // keeps the user's text, and only the color is reset.
            toolStripSearch.ForeColor = SystemColors.WindowText;
            if (_IsSearchActive == false)
            {
                _IsSearchActive = true;
                toolStripSearch.Text = string.Empty;
            }
        }

        private void toolStripSearch_Leave(object sender, EventArgs e)
        {
            // The placeholder returns only for an empty box; typed text stays and search remains
            // active after focus leaves.
            if (toolStripSearch.Text == string.Empty)
            {
                // The flag is cleared before the text is replaced, so the placeholder does not
                // trigger a search.
                _IsSearchActive = false;
                toolStripSearch.ForeColor = SystemColors.GrayText;
                toolStripSearch.Text = Localization.Tool_Search;
            }
        }

        /// <summary>
        /// Raised by the tree to reset the box to the placeholder state; these are the same steps
        /// as toolStripSearch_Leave, without the empty-text condition.
        /// </summary>
        private void profileTree_ClearSearchText(object sender, EventArgs e)
        {
            _IsSearchActive = false;
            toolStripSearch.ForeColor = SystemColors.GrayText;
            toolStripSearch.Text = Localization.Tool_Search;
        }

        #endregion

        #region Sonstige Menüaktionen

        /// <summary>
        /// Tries to load a specific strong-named assembly; if that throws, a downloader dialog is
        /// shown. Cancelling that dialog closes the main form and returns false, so MainForm_Shown
        /// skips the licence check; any other dialog result counts as success.
        /// </summary>
        private bool CheckForMicrosoftHtml()
        {
            // Überprüfen, ob Microsoft.mshtml bereits installiert ist
            bool bRet = false;
            try
            {
                System.Reflection.Assembly mshtml = System.Reflection.Assembly.Load("Microsoft.mshtml, Version=7.0.3300.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a");
                if (mshtml == null)
                {
                    bRet = true;
                }
            }
            catch (Exception)
            {
                // Muss nachinstalliert werden
                bRet = true;
            }

            if (bRet)
            {
                using (MicrosoftHtmlDownloaderForm downloadForm = new MicrosoftHtmlDownloaderForm())
                {
                    if (downloadForm.ShowDialog(this) == DialogResult.Cancel)
                    {
                        Close();
                        return false;
                    }
                }
            }

            return true;
        }

        private void überBraberaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (AboutBox aboutBox = new AboutBox(this._Data))
            {
                aboutBox.ShowDialog(this);
            }
        }

        private void MainForm_Resize(object sender, EventArgs e)
        {
            // Minimizing swaps the taskbar button for the tray icon; any other window state swaps
            // them back.
            if (WindowState == FormWindowState.Minimized)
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

        private void notifyIcon_Click(object sender, EventArgs e)
        {
            this.ShowInTaskbar = true;
            // Restoring the window raises Resize, which hides the tray icon again.
            this.WindowState = FormWindowState.Normal;
        }

        private void ausnahmeAuslösenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Exception auslösen
            throw new ApplicationException("Benutzerdefinierter Fehler");
        }

        private void feedbackGebenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The report dialog receives the licence number from _Data.LicenceData, so Data and
            // its licence data must already be set.
            new FennoLix.Error.ErrorReporting(null, this._Data.LicenceData.LicenceNumber).ShowErrorReportDialog();
        }

        #endregion

        #region Work with files

        /// <summary>
        /// Entry point for importing a given path, called from outside this class. A missing file
        /// is ignored silently; any error while opening or importing is shown with its message.
        /// Unlike ImportFile, the imported item is not renamed, and the tree is refreshed only on
        /// success.
        /// </summary>
        internal void ImportProfile(string strFileToImport)
        {
            if (System.IO.File.Exists(strFileToImport))
            {
                // Datei öffnen
                try
                {
                    using (System.IO.Stream stream = new System.IO.FileStream(strFileToImport, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read))
                    {
                        this._Data.ImportFile(this, this._Data.RootFolder, stream);
                    }
                    MessageBox.Show(this, Localization.MainForm_ImportSuccessful, Localization.MainForm_ImportSuccessfulTitle);

                    this.profileTree.RefreshTreeContent();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, string.Format(Localization.MainForm_ImportFailed, ex.Message), Localization.MainForm_ImportFailedTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        #endregion

        private void toolStripPerMail_Click(object sender, EventArgs e)
        {
            this.profileTree.SendPerMail();
        }

        /// <summary>
        /// Example: with splitContainer1 572 pixels high, ShowBanner(true) makes it 522 and records
        /// true; a second ShowBanner(true) returns early; ShowBanner(false) restores 572.
        /// </summary>
        public void ShowBanner(bool bShow)
        {
            if (_BannerShowed == bShow)
            {
                return;
            }

            if (bShow)
            {
                this.splitContainer1.Height -= 50;
            }
            else
            {
                this.splitContainer1.Height += 50;
            }

            this._BannerShowed = bShow;
        }

        private void werbeswitchToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.ShowBanner(!this._BannerShowed);
        }
    }
}
