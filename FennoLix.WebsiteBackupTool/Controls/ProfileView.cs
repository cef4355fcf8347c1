/*
 * Edits one profile in a user control and runs checks against its hosts. Setting Profile copies
 * its fields into the text boxes, selects its type, starts a background web-address check and
 * loads restore points from disk. IsDirty compares the boxes with the profile, and
 * AskForStoreChanges and StoreChanges write the boxes back and raise Submit. Backup, restore-point
 * restore and the login checks call AskForStoreChanges first. Background work reports through
 * Invoke and only touches a label if _Profile still refers to the profile that was checked. The
 * list view is rebuilt from _RestorePoints, and each row's Tag holds its RestorePoint.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;
using System.Web;

using FennoLix.WebsiteBackupTool.Actions;
using FennoLix.WebsiteBackupTool.Exceptions;

using System.Threading;

namespace FennoLix.WebsiteBackupTool.Controls
{
    public partial class ProfileView : UserControl
    {
        #region Members

        /// <summary>
        /// Profile being shown, null until the Profile setter runs. Background callbacks compare
        /// against it to drop results for a profile that is no longer shown.
        /// </summary>
        private Profile _Profile = null;
        /// <summary>
        /// Restore points of the shown profile. UpdateRestorePoints replaces it and column clicks
        /// reorder it, and the list view rows follow its order.
        /// </summary>
        private List<RestorePoint> _RestorePoints = new List<RestorePoint>();
        /// <summary>
        /// Handed to ProfileHandler, Backup and the backup and restore forms, so the owner must set
        /// it before any of those run.
        /// </summary>
        private ProgramData _ProgramData = null;
        /// <summary>
        /// True while code changes the combo box, so cboBackupType_SelectedIndexChanged skips its
        /// confirmation dialog.
        /// </summary>
        private bool _NoAskOnProfileChange = false;
        /// <summary>
        /// The web-login check that is running. It is cancelled and unhooked before a new one
        /// starts, so an older check cannot reach the completion handlers.
        /// </summary>
        private Backup _CurrentLoginCheck = null;
        /// <summary>
        /// Thread of the latest FTP check, which is aborted when another check starts.
        /// </summary>
        private Thread _ThreadFTPCheck = null;

        #endregion

        #region Properties
        /// <summary>
        /// The getter hands out the field itself. UpdateProfile assigns a new list, so a reference
        /// a caller took earlier keeps the old contents.
        /// </summary>
        public List<RestorePoint> RestorePoints
        {
            get { return _RestorePoints; }
            set { _RestorePoints = value; }
        }

        public Profile Profile
        {
            get { return _Profile; }
            set
            {
                _Profile = value;
                // Every control is refreshed from the new profile. A null profile leaves the
                // controls as they were, because UpdateProfile does nothing then.
                UpdateProfile();
            }
        }

        public ProfileType SelectedProfileType
        {
            get
            {
                // Index 0 maps to Confixx and 1 to HostEurope. Any other index, including -1 when
                // nothing is selected, also gives Confixx.
                switch (cboBackupType.SelectedIndex)
                {
                    case 0:
                        return ProfileType.Confixx;
                    case 1:
                        return ProfileType.HostEurope;
                    default:
                        return ProfileType.Confixx;
                }
            }
            set
            {
                // The flag is raised before the combo changes, so the SelectedIndexChanged it
                // fires goes through without asking.
                _NoAskOnProfileChange = true;
                if (_Profile == null) return;
                switch (value)
                {
                    case ProfileType.Confixx:
                        cboBackupType.SelectedIndex = 0;
                        break;
                    case ProfileType.HostEurope:
                        cboBackupType.SelectedIndex = 1;
                        break;
                }
                _NoAskOnProfileChange = false;
                // Labels follow the requested type, not the combo's resulting index.
                SetGuiForProfileType(value);
            }
        }

        /// <summary>
        /// Only Confixx and HostEurope relabel; other values leave the labels unchanged.
        /// </summary>
        private void SetGuiForProfileType(ProfileType value)
        {
            switch (value)
            {
                case ProfileType.Confixx:
                    SwitchGUIToConfixx();
                    break;
                case ProfileType.HostEurope:
                    SwitchGUIToHostEurope();
                    break;
            }
        }

        private void SwitchGUIToConfixx()
        {
            lblWebAddress.Text = LocalizationELVAZO.ProfileView_ConfixxWebAddress;
            lblWebUsername.Text = LocalizationELVAZO.ProfileView_ConfixxWebUsername;
            lblWebPassword.Text = LocalizationELVAZO.ProfileView_ConfixxWebPassword;
            lblFTPAddress.Text = LocalizationELVAZO.ProfileView_ConfixxFTPAddress;
            lblFTPUsername.Text = LocalizationELVAZO.ProfileView_ConfixxFTPUsername;
            lblFTPPassword.Text = LocalizationELVAZO.ProfileView_ConfixxFTPPassword;
        }

        /// <summary>
        /// Only the three web labels change, so the FTP labels keep the text they already had.
        /// </summary>
        private void SwitchGUIToHostEurope()
        {
            lblWebAddress.Text = LocalizationELVAZO.ProfileView_HostEuropeWebAddress;
            lblWebUsername.Text = LocalizationELVAZO.ProfileView_HostEuropeWebUsername;
            lblWebPassword.Text = LocalizationELVAZO.ProfileView_HostEuropeWebPassword;
        }

        public ProgramData ProgramData
        {
            get { return _ProgramData; }
            set
            {
                _ProgramData = value;
            }
        }

        /// <summary>
        /// Raised by StoreChanges after the boxes have been written into the profile, and also when
        /// no profile is set.
        /// </summary>
        public event EventHandler Submit;

        #endregion

        #region Initialization

        public ProfileView()
        {
            // Builds the designer controls; texts are replaced with localized strings in
            // ProfileView_Load.
            InitializeComponent();
        }

        private void ProfileView_Load(object sender, EventArgs e)
        {
            // Localize
            btnBackup.Text = LocalizationELVAZO.ProfileView_Backup;
            lblTitle.Text = LocalizationELVAZO.ProfileView_Headline;
            lblName.Text = LocalizationELVAZO.ProfileView_Name;
            lblWebAddress.Text = LocalizationELVAZO.ProfileView_ConfixxWebAddress;
            lblWebUsername.Text = LocalizationELVAZO.ProfileView_ConfixxWebUsername;
            lblWebPassword.Text = LocalizationELVAZO.ProfileView_ConfixxWebPassword;
            lblFTPAddress.Text = LocalizationELVAZO.ProfileView_ConfixxFTPAddress;
            lblFTPUsername.Text = LocalizationELVAZO.ProfileView_ConfixxFTPUsername;
            lblFTPPassword.Text = LocalizationELVAZO.ProfileView_ConfixxFTPPassword;
            lblVersionInfo.Text = LocalizationELVAZO.ProfileView_Version;
            grpData.Text = LocalizationELVAZO.ProfileView_GroupData;
            tabPageCommon.Text = LocalizationELVAZO.ProfileView_TabCommon;
            tabPageRestorePoints.Text = LocalizationELVAZO.ProfileView_TabRestorepoints;
            columnName.Text = LocalizationELVAZO.ProfileView_ColumnName;
            columnSize.Text = LocalizationELVAZO.ProfileView_ColumnSize;
            columnCreated.Text = LocalizationELVAZO.ProfileView_ColumnCreated;
            btnDelete.Text = LocalizationELVAZO.ProfileView_DeleteRestorePoint;
            lblWebLoginInfoState.Text = LocalizationELVAZO.ProfileView_InfoConfixxLogin;
            lblFTPLoginInfo.Text = LocalizationELVAZO.ProfileView_InfoFTPLogin;
            lblWebLoginInfo.Text = LocalizationELVAZO.ProfileView_InfoConfixxLogin;
            lblConfixxSiteState.Text = LocalizationELVAZO.ProfileView_NoState;
            lblWebLoginInfoState.Text = LocalizationELVAZO.ProfileView_NotChecked;
            lblFTPLoginInfoState.Text = LocalizationELVAZO.ProfileView_NotChecked;
            grpInformation.Text = LocalizationELVAZO.ProfileView_Information;
            grpDescription.Text = LocalizationELVAZO.ProfileView_Description;
            lblRestorePointHelper.Text = LocalizationELVAZO.ProfileView_RestoreHelper;
            btnCheckLoginData.Text = LocalizationELVAZO.ProfileView_CheckLoginData;
            btnAcceptChanges.Text = LocalizationELVAZO.ProfileView_AcceptChanges;
            lblBackupType.Text = LocalizationELVAZO.ProfileView_BackupType;
            cboBackupType.Items.Add(LocalizationELVAZO.ProfileView_BackupType_Confixx);
            cboBackupType.Items.Add(LocalizationELVAZO.ProfileView_BackupType_HostEurope);

            // Runs the web-address check with whatever txtWebUrl holds when the control loads.
            UpdateConfigState();

            #region Removal def.

            // The count check removes the second entry only when exactly two were added, which
            // leaves the first choice as the only one offered.
            if (cboBackupType.Items.Count == 2)
                cboBackupType.Items.RemoveAt(1);

            #endregion
        }

        #endregion

        #region Profile Updating

        /// <summary>
        /// Copies the profile into the controls, then sets the type, then refreshes the state
        /// labels and restore points. The order matters because UpdateConfigState reads the text
        /// boxes and the type that were filled just before.
        /// </summary>
        private void UpdateProfile()
        {
            if (_Profile != null)
            {
                txtTitle.Text = _Profile.Name;
                txtWebUrl.Text = _Profile.WebUrl;
                txtWebUsername.Text = _Profile.WebUsername;
                txtWebPassword.Text = _Profile.WebPassword;
                txtFTPAddress.Text = _Profile.FtpUrl;
                txtFTPUsername.Text = _Profile.FtpUsername;
                txtFTPPassword.Text = _Profile.FtpPassword;
                txtDescription.Text = _Profile.Description;

                // Goes through the property so that _NoAskOnProfileChange suppresses the
                // type-change dialog during loading.
                SelectedProfileType = _Profile.ProfileType;

                // Must follow the field copy, since the temporary profile it builds is read from
                // the text boxes.
                UpdateConfigState();
                UpdateRestorePoints();

                #region Login Data

                // Re-enabled on each profile switch, because a check that finished while another
                // profile was shown may not have re-enabled it.
                btnCheckLoginData.Enabled = true;

                // Any state other than Valid or Invalid shows the not-checked text.
                switch (_Profile.ConfixxValid)
                {
                    default:
                        lblWebLoginInfoState.Text = LocalizationELVAZO.ProfileView_NotChecked;
                        break;
                    case ValidationState.Valid:
                        lblWebLoginInfoState.Text = LocalizationELVAZO.ProfileView_State_OK;
                        break;
                    case ValidationState.Invalid:
                        lblWebLoginInfoState.Text = LocalizationELVAZO.ProfileView_State_Invalid;
                        break;
                }

                // The FTP label uses the same mapping as the web label.
                switch (_Profile.FTPValid)
                {
                    default:
                        lblFTPLoginInfoState.Text = LocalizationELVAZO.ProfileView_NotChecked;
                        break;
                    case ValidationState.Valid:
                        lblFTPLoginInfoState.Text = LocalizationELVAZO.ProfileView_State_OK;
                        break;
                    case ValidationState.Invalid:
                        lblFTPLoginInfoState.Text = LocalizationELVAZO.ProfileView_State_Invalid;
                        break;
                }

                #endregion
            }
        }

        #endregion

        #region Data Changed

        /// <summary>
        /// Gets a value indicating wether the data has changed or not.
        /// </summary>
        public Boolean IsDirty
        {
            get
            {
                // Reads _Profile without a null check, so callers test it first, as
                // AskForStoreChanges does.
                if (txtTitle.Text != _Profile.Name) return true;
                if (txtWebUrl.Text != _Profile.WebUrl) return true;
                if (txtWebUsername.Text != _Profile.WebUsername) return true;
                if (txtWebPassword.Text != _Profile.WebPassword) return true;
                if (txtFTPAddress.Text != _Profile.FtpUrl) return true;
                if (txtFTPUsername.Text != _Profile.FtpUsername) return true;
                if (txtFTPPassword.Text != _Profile.FtpPassword) return true;
                // Only Description is normalised. A text box returns an empty string, so a null
                // Description must not count as a change. Other fields are compared as they are: a
                // null WebUrl against an empty box gives "" != null, which is true, so the profile
                // reads as dirty.
                if (txtDescription.Text != (_Profile.Description ?? string.Empty)) return true;
                // A type switch also counts as a change, although an accepted switch in the combo
                // handler writes the type into the profile at once.
                if (SelectedProfileType != _Profile.ProfileType) return true;
                
                return false;
            }
        } 

        #endregion

        #region Events

        /// <summary>
        /// Fires the submit event.
        /// </summary>
        private void btnSubmit_Click(object sender, EventArgs e)
        {
            // Stores the boxes into the profile; Submit is raised by StoreChanges.
            StoreChanges();
        }

        /// <summary>
        /// Asks for storing the changes.
        /// </summary>
        /// <returns>Returns true if the changes are stored (or if there are no changes).</returns>
        public bool AskForStoreChanges()
        {
            // Changes occured?
            if (_Profile != null && IsDirty)
            {
                // ...yes, the user wants to store the changed data?
                if (MessageBox.Show(this,
                        LocalizationELVAZO.ProfileView_StoreChanges,
                        LocalizationELVAZO.ProfileView_StoreChangesTitle,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Store the changes
                    StoreChanges();
                    // Yes stores and returns true. No returns false so the caller aborts. Without
                    // a profile or without changes the method returns true and no dialog appears.
                    return true;
                }
                else
                    return false;
            }
            else
                return true;
        }

        /// <summary>
        /// Stores all changes to the selected profile.
        /// </summary>
        public void StoreChanges()
        {
            // Every text box field and the type are copied back; the validation states are left
            // alone.
            if (_Profile != null)
            {
                _Profile.Name = txtTitle.Text;
                _Profile.WebUrl = txtWebUrl.Text;
                _Profile.WebUsername = txtWebUsername.Text;
                _Profile.WebPassword = txtWebPassword.Text;
                _Profile.FtpUrl = txtFTPAddress.Text;
                _Profile.FtpUsername = txtFTPUsername.Text;
                _Profile.FtpPassword = txtFTPPassword.Text;
                _Profile.Description = txtDescription.Text;
                
                _Profile.ProfileType = SelectedProfileType;
            }

            // Submit is raised even when no profile is set.
            OnSubmit();
        }

         /// <summary>
        /// Raises the Submit event.
        /// </summary>
        private void OnSubmit()
        {
            // The null check keeps the raise from failing when nobody has subscribed.
            if (Submit != null)
                Submit(this, new EventArgs());
        }

        /// <summary>
        /// Runs the backup.
        /// </summary>
        private void btnBackup_Click(object sender, EventArgs e)
        {
            // Check licence and count of profiles allowed
            if (!ProgramData.CheckLicenceAndProfiles(this))
                return;

            // Store changes of current profile
            if (AskForStoreChanges())
            {
                // The parent form is hidden while the modal backup dialog runs and shown again
                // afterwards.
                using (BackupForm frmBackup = new BackupForm())
                {
                    ParentForm.Visible = false;

                    frmBackup.Profile = Profile;
                    frmBackup.ProgramData = ProgramData;

                    frmBackup.ShowDialog();

                    // Restore points are reloaded, since the backup may have written a new
                    // archive.
                    UpdateRestorePoints();
                    ParentForm.Visible = true;
                }
            }
        }

        /// <summary>
        /// Runs the restore.
        /// </summary>
        private void btnRestore_Click(object sender, EventArgs e)
        {
            AskForStoreChanges();

            using (RestoreForm frmRestore = new RestoreForm())
            {
                ParentForm.Visible = false;

                frmRestore.Profile = Profile;
                frmRestore.ProgramData = ProgramData;

                frmRestore.ShowDialog(this);
                ParentForm.Visible = true;
            }
        }

        /// <summary>
        /// Leaving the address box re-runs the web-address check with the edited text.
        /// </summary>
        private void txtWebUrl_Leave(object sender, EventArgs e)
        {
            UpdateConfigState();
        }

        #endregion
        
        #region Update Config State

        /// <summary>
        /// Validates the address prefix on the UI thread, then copies the box values into a
        /// temporary profile. The pool thread therefore never reads controls or the shown profile
        /// while it works.
        /// </summary>
        private void UpdateConfigState()
        {
            // Not checked yet...
            lblConfixxSiteState.Text = LocalizationELVAZO.ProfileView_DetermineVersion_IsRunning;

            // Check valid Url
            string strUrl = txtWebUrl.Text;
            // An empty box or the bare seven-character prefix counts as no address.
            if (strUrl == "" || strUrl == "http://")
            {
                lblConfixxSiteState.Text = LocalizationELVAZO.ProfileView_State_InvalidAddress;
                return; // ### return, invalid Url ###
            }

            // Check protocolls
            if (strUrl.Length < 7 || strUrl.Substring(0, 7) != "http://")
            {
                lblConfixxSiteState.Text = LocalizationELVAZO.ProfileView_State_NoHttp;
                return; // ### return, invalid protocoll ###
            }

            // Create temporary profile
            //
            // NOTE: It would be much better to copy the existing profile
            // and create an actual new one. But since the program has no
            // coriginal Assign()-Method, a new profile has to be created.
            // This is where this workaround is needed.
            Profile oTempProfile = new Profile();
            // Values come from the text boxes, not the saved profile, so unsaved edits are checked
            // too.
            oTempProfile.WebUrl = txtWebUrl.Text;
            oTempProfile.WebUsername = txtWebUsername.Text;
            oTempProfile.WebPassword = txtWebPassword.Text;
            oTempProfile.FtpUrl = txtFTPAddress.Text;
            oTempProfile.FtpUsername = txtFTPUsername.Text;
            oTempProfile.FtpPassword = txtFTPPassword.Text;

            // Copy profile type
            oTempProfile.ProfileType = SelectedProfileType;

            // Prepare holder
            ProfileHolder oProfileHolder = new ProfileHolder(_Profile, oTempProfile);
            
            // The holder pairs the shown profile with the copy, so the callback can tell whether
            // the user has switched profiles in the meantime.
            ThreadPool.QueueUserWorkItem(new WaitCallback(UpdateWebAddressStateBackground), oProfileHolder);
        }

        /// <summary>
        /// Reads the saved FtpUrl, not the box, so changes are stored first. When
        /// btnCheckLoginData_Click has already stored them, IsDirty is false and this second call
        /// returns true without a dialog.
        /// </summary>
        public void UpdateFtpLoginState()
        {
            // Check if profile has to be stored first
            if (!AskForStoreChanges())
                return;

            // Not checked yet...
            lblFTPLoginInfoState.Text = LocalizationELVAZO.ProfileView_DetermineVersion_IsRunning;

            // Check valid Url
            if (_Profile.FtpUrl == string.Empty || _Profile.FtpUrl == "ftp://")
            {
                // An empty address or the bare six-character prefix is reported as invalid.
                lblFTPLoginInfoState.Text = LocalizationELVAZO.ProfileView_State_Invalid;
                return; // ### return, invalid Url ###
            }

            // Check protocolls
            if (_Profile.FtpUrl.Length < 6 || _Profile.FtpUrl.Substring(0, 6) != "ftp://")
            {
                lblFTPLoginInfoState.Text = LocalizationELVAZO.ProfileView_State_Invalid;
                return; // ### return, invalid protocoll ###
            }

            // Only one FTP check runs at a time; an earlier one is aborted before the new thread
            // starts.
            if (_ThreadFTPCheck != null)
                _ThreadFTPCheck.Abort();

            // The thread reads _Profile itself when it starts running.
            _ThreadFTPCheck = new Thread(UpdateFtpLoginStateBackground);
            _ThreadFTPCheck.Start();
        }

        #endregion

        #region Update Config State (Background)

        /// <summary>
        /// Updates the Config-State (Used as Thread-Routine).
        /// </summary>
        private void UpdateWebAddressStateBackground(Object oObject)
        {
            // Dismantle object
            ProfileHolder oProfileHolder = oObject as ProfileHolder;
            // A null original means no profile was shown when the check was queued, so nothing is
            // reported.
            if (oProfileHolder.OrignalProfile == null) return;

            // Log in and determine status
            String strConfixxText;
            // Only the label text is used here; the success flag is ignored.
            DetermineProfileVersion(oProfileHolder.TempProfile, out strConfixxText);

            // Was this already the selected profile / item?
            ThreadStart oInvokeStart = delegate
            {
                // Compared on the UI thread at delivery time, so a result for a profile the user
                // has left is dropped.
                if (_Profile == oProfileHolder.OrignalProfile)
                {
                    lblConfixxSiteState.Text = strConfixxText;
                }
            };

            // Invoke blocks the pool thread until the UI thread has run the delegate.
            Invoke(oInvokeStart);
        }

        private void CheckForValidLoginData(Profile oProfile)
        {
            // The running text appears at once; the Backup events replace it when the login
            // finishes or fails.
            lblWebLoginInfoState.Text = LocalizationELVAZO.ProfileView_DetermineVersion_IsRunning;

            // Cancel check?
            if (_CurrentLoginCheck != null)
            {
                // The old check is cancelled and its handlers are removed, so a late event from it
                // cannot overwrite the new result.
                _CurrentLoginCheck.DoCancel();
                _CurrentLoginCheck.LoginCompleted -= new EventHandler(CheckForValidLoginCompleted);
                _CurrentLoginCheck.ErrorOccured -= new BackupErrorOccuredEventHandler(CheckForValidLoginErrorOccured);
                _CurrentLoginCheck = null;
            }
            
            // Start check
            _CurrentLoginCheck = FennoLix.WebsiteBackupTool.Actions.Backup.CreateBackupForProfile(webBrowser, oProfile, _ProgramData);
            // OnlyLogin makes the backup stop after logging in, which turns it into a login test
            // that runs in the hidden web browser.
            _CurrentLoginCheck.OnlyLogin = true;
            _CurrentLoginCheck.LoginCompleted += new EventHandler(CheckForValidLoginCompleted);
            _CurrentLoginCheck.ErrorOccured += new BackupErrorOccuredEventHandler(CheckForValidLoginErrorOccured);

            // Results arrive through LoginCompleted or ErrorOccured, which marshal back to the UI
            // thread themselves.
            _CurrentLoginCheck.StartBackup();
        }

        /// <summary>
        /// Marks the web login of the checked profile as invalid and re-enables the check button on
        /// the UI thread.
        /// </summary>
        private void CheckForValidLoginErrorOccured(Backup oSource, BackupErrorOccuredEventArgs oArgs)
        {
            // Takes the profile from the source backup, not _Profile, so the result is stored on
            // the profile that was checked even if another one is shown now.
            Profile oProfile = oSource.Profile;
            oProfile.ConfixxValid = ValidationState.Invalid;

            // Enable controls again; the label shows the state only while the checked profile is shown.
            ThreadStart oInvoker = delegate
            {
                if (_Profile == oProfile)
                    lblWebLoginInfoState.Text = LocalizationELVAZO.ProfileView_State_Invalid;

                btnCheckLoginData.Enabled = true;
            };

            // While the control is hidden the stored state still changes, but the button stays
            // disabled until UpdateProfile enables it again.
            if (Visible)
                Invoke(oInvoker);
        }

        /// <summary>
        /// Marks the web login of the checked profile as valid and re-enables the check button on
        /// the UI thread.
        /// </summary>
        private void CheckForValidLoginCompleted(object sender, EventArgs e)
        {
            // Like the error handler, it marks the profile that was checked, not necessarily the
            // one that is shown.
            Profile oProfile = ((Backup)sender).Profile;
            oProfile.ConfixxValid = ValidationState.Valid;

            // Enable controls again; the label shows the state only while the checked profile is shown.
            ThreadStart oInvoker = delegate
            {
                if (_Profile == oProfile)
                    lblWebLoginInfoState.Text = LocalizationELVAZO.ProfileView_State_OK;

                btnCheckLoginData.Enabled = true;
            };

            // The UI is only touched through Invoke, and only while the control is visible.
            if (Visible)
                Invoke(oInvoker);
        }

        /// <summary>
        /// Updates the FTP-Login-State (Used as Thread-Routine).
        /// </summary>
        private void UpdateFtpLoginStateBackground()
        {
            // A snapshot taken at thread start, so a profile switch during the check does not
            // change which profile is tested or compared.
            Profile oProfile = _Profile;

            // Log in and determine status
            String strFTPText;
            strFTPText = DetermineFtpLogin(oProfile);

            // Was this already the selected profile / item?
            ThreadStart oInvokeStart = delegate
            {
                if (_Profile == oProfile)
                {
                    lblFTPLoginInfoState.Text = strFTPText;
                }
            };

            // Invoke blocks this thread until the label has been updated or the result has been
            // dropped.
            Invoke(oInvokeStart);
        }

        private String DetermineFtpLogin(Profile oProfile)
        {
            // The boolean from the profile's FTP login test maps to the OK or Invalid text.
            if (oProfile.IsFTPLoginValid())
                return LocalizationELVAZO.ProfileView_State_OK;
            else
                return LocalizationELVAZO.ProfileView_State_Invalid;
        }

        /// <summary>
        /// Determines the Confixx-Version.
        /// </summary>
        /// <param name="oProfile">Profile to user</param>
        /// <param name="strState">Can store state string</param>
        /// <returns>Wether the profile was determined or not</returns>
        private Boolean DetermineProfileVersion(Profile oProfile, out String strState)
        {
            if (oProfile == null)
            {
                // With no profile the state text says so and false is returned; the pool callback
                // uses only the text.
                strState = LocalizationELVAZO.ProfileView_DetermineVersionNoProfile;
                return false;
            }

            try
            {
                // Determine version
                oProfile.DetermineProfileVersion();

                // Add string
                String strAddString = "";
                // A known problem outranks support. A profile that is both known-problematic and
                // supported shows the problems-known remark.
                if (oProfile.IsProblemKnown == true)
                    strAddString = LocalizationELVAZO.DetermineVersion_ProblemsKnown;
                else if (oProfile.IsSupported == true)
                    strAddString = LocalizationELVAZO.DetermineVersion_Supported;
                else
                {
                    strAddString = LocalizationELVAZO.DetermineVersion_Unsupported;
                }

                // The format gets the detected version and the extra remark.
                strState = String.Format(LocalizationELVAZO.DetermineVersion_Text,
                    oProfile.ProfileVersion, strAddString);
                // The detected version and the remark are combined into one label text.
                return true;
            }
            catch (DetermineConfixxVersionException ex)
            {
                // Only this exception type is turned into label text; other exceptions are not
                // caught here.
                strState = ex.Message;
                return false;
            }
        } 

        #endregion

        #region Restore Points

        /// <summary>
        /// Reloads the shown profile's restore points from ProfileHandler, sums their archive sizes
        /// from disk, sorts them by creation and rebuilds the list.
        /// </summary>
        private void UpdateRestorePoints()
        {
            ProfileHandler oHandler = new ProfileHandler(_ProgramData);

            // A new list is assigned, so references obtained earlier through RestorePoints keep
            // their old contents.
            _RestorePoints = new List<RestorePoint>();
            _RestorePoints.Clear();
            _RestorePoints.AddRange(oHandler.GetRestorePoints(_Profile));

            foreach (RestorePoint oRestorePoint in _RestorePoints)
            {
                // A missing or unreadable archive directory leaves that point's Size unchanged
                // instead of stopping the loop.
                try
                {
                    String strPath = oHandler.GetArchiveDirectoryOfRestorePoint(_Profile, oRestorePoint);
                    Int64 lBytes = 0;

                    // Only files directly inside the archive directory are counted. For example
                    // two files of 1000 and 2500 bytes give a Size of 3500, and subdirectories add
                    // nothing.
                    String[] strFiles = Directory.GetFiles(strPath);
                    foreach (String strFile in strFiles)
                    {
                        FileInfo oInfo = new FileInfo(strFile);
                        lBytes += oInfo.Length;
                    }
                    oRestorePoint.Size = lBytes;
                }
                catch (Exception)
                {
                }
            }

            // Creation order is the default every time points are reloaded, whatever column was
            // clicked before.
            _RestorePoints.Sort(new RestorePointComparerCreated());
            RebuildRestorepointList();
        }

        /// <summary>
        /// Rebuilds every row from _RestorePoints in its current order. Row selection is lost, so
        /// the buttons are disabled until a row is selected again.
        /// </summary>
        private void RebuildRestorepointList()
        {
            lstRestorePoints.Items.Clear();

            foreach (RestorePoint oRestorePoint in _RestorePoints)
            {
                // Size is shown through ProgramData's KB conversion.
                String strByteConvert = ProgramData.ConvertNumberToKB(oRestorePoint.Size);
                String strCreated;
                // DateTime.MinValue marks an unknown creation time and shows the unknown text.
                if (oRestorePoint.Created == DateTime.MinValue)
                    strCreated = LocalizationELVAZO.ProfileView_Unknown;
                else
                    strCreated = oRestorePoint.Created.ToString();
                String strName = oRestorePoint.Name;
                ListViewItem item = new ListViewItem(new String[] 
                        { strName, strByteConvert, strCreated });
                // The Tag links the row to its RestorePoint; delete, rename and restore all read
                // it back from there.
                item.Tag = oRestorePoint;
                lstRestorePoints.Items.Add(item);
            }

            btnRestoreRestorePoint.Enabled = false;
            btnDelete.Enabled = false;
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Without a selection there is nothing to delete and no dialog is shown.
            if (lstRestorePoints.SelectedItems.Count == 0) return;

            if (MessageBox.Show(this, LocalizationELVAZO.ProfileView_ConfirmRestorePointDelete,
                LocalizationELVAZO.ProfileView_ConfirmRestorePointDeleteTitle,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                return;

            // MultiSelect is off, so the first selected item is the only one.
            ListViewItem oItem = lstRestorePoints.SelectedItems[0];
            RestorePoint oRestorePoint = (RestorePoint)oItem.Tag;

            ProfileHandler oHandler = new ProfileHandler(this.ProgramData);
            oHandler.DeleteRestorePoint(_Profile, oRestorePoint);

            // The list is reloaded from disk, so the deleted point disappears and the sizes are
            // recalculated.
            UpdateRestorePoints();
        }

        #endregion

        private void txtTitle_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Asks to store changes first, then starts the web-login check and then the FTP check.
        /// Stored data is checked, not the boxes.
        /// </summary>
        private void btnCheckLoginData_Click(object sender, EventArgs e)
        {
            // Check if profile has to be stored first
            if (!AskForStoreChanges())
                return;

            CheckForValidLoginData(_Profile);
            UpdateFtpLoginState();

            // The button stays disabled until a login callback or the next profile switch enables
            // it again.
            btnCheckLoginData.Enabled = false;
        }

        private void lstRestorePoints_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            // e.Item is the row index, and the Tag gives the restore point behind it.
            RestorePoint oRestorePoint = lstRestorePoints.Items[e.Item].Tag as RestorePoint;
            // A cancelled edit has no label and keeps the name.
            if (e.Label == null)
                return;
            // The name changes on the shared RestorePoint object, so _RestorePoints sees it as
            // well.
            oRestorePoint.Name = e.Label;

            ProfileHandler oHandler = new ProfileHandler(this.ProgramData);
            // The new name is persisted at once, without going through StoreChanges or Submit.
            oHandler.StoreRestorePoint(_Profile, oRestorePoint);
        }

        private void lstRestorePoints_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Clicking a column picks a comparer and rebuilds the list; a column outside these
            // three leaves the order as it is but still rebuilds it.
            ColumnHeader oColumn = lstRestorePoints.Columns[e.Column];
            if (oColumn == columnCreated)
                _RestorePoints.Sort(new RestorePointComparerCreated());

            if (oColumn == columnName)
                _RestorePoints.Sort(new RestorePointComparerName());

            if (oColumn == columnSize)
                _RestorePoints.Sort(new RestorePointComparerSize());

            RebuildRestorepointList();
        }

        private void btnRestoreRestorePoint_Click(object sender, EventArgs e)
        {
            // Without a selection nothing happens, not even the store-changes dialog.
            if (lstRestorePoints.SelectedItems.Count == 0) return;

            // Check if profile has to be stored first
            if (!AskForStoreChanges())
                return;

            ListViewItem oItem = lstRestorePoints.SelectedItems[0];
            RestorePoint oRestorePoint = (RestorePoint)oItem.Tag;

            using (RestoreForm frmRestore = new RestoreForm())
            {
                // The parent form stays hidden while the modal restore dialog runs.
                ParentForm.Visible = false;

                frmRestore.Profile = Profile;
                frmRestore.ProgramData = ProgramData;
                // The chosen restore point is handed to the form along with the profile.
                frmRestore.RestorePoint = oRestorePoint;

                frmRestore.ShowDialog();
                ParentForm.Visible = true;
            }
        }

        private void lstRestorePoints_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Both buttons follow the selection: enabled with one row selected, disabled with
            // none.
            if (lstRestorePoints.SelectedIndices.Count == 0)
            {
                btnRestoreRestorePoint.Enabled = false;
                btnDelete.Enabled = false;
            }
            else
            {
                btnRestoreRestorePoint.Enabled = true;
                btnDelete.Enabled = true;
            }
        }

        public void FocusTitle()
        {
            // Lets the owner put the cursor in the name box.
            txtTitle.Focus();
        }

        private void cboBackupType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only changes made by the user reach the dialog; changes made by code raise
            // _NoAskOnProfileChange first.
            if (!_NoAskOnProfileChange)
            {
                if (MessageBox.Show(this, LocalizationELVAZO.ProfileView_ConfirmProfileTypeChange,
                        LocalizationELVAZO.ProfileView_ConfirmProfileTypeChangeTitle,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // An accepted switch writes the type straight into the profile without
                    // StoreChanges, then relabels and fills in default contents.
                    _Profile.ProfileType = SelectedProfileType;
                    SetGuiForProfileType(SelectedProfileType);
                    SetDefaultContents(_Profile.ProfileType);
                } 
                else
                {
                    // A refusal puts the profile's type back through the property, which sets the
                    // flag, so the selection change this causes does not ask again.
                    SelectedProfileType = _Profile.ProfileType;
                }
            }
        }

        /// <summary>
        /// Confixx and other types leave the fields alone. HostEurope writes a fixed web address
        /// into both the profile and the box, so IsDirty does not flag it.
        /// </summary>
        private void SetDefaultContents(ProfileType profileType)
        {
            switch (profileType)
            {
                case ProfileType.Confixx:
                    break;
                case ProfileType.HostEurope:
                    _Profile.WebUrl = "https://kis.hosteurope.de/";
                    txtWebUrl.Text = _Profile.WebUrl;
                    break;
                default:
                    break;
            }
        }

        #region Classes

        /// <summary>
        /// This class can hold two profiles, to deal with multithreading-issues.
        /// </summary>
        private class ProfileHolder
        {
            /// <summary>
            /// Profile shown when the check was queued, used by the callback to tell whether its
            /// result still applies.
            /// </summary>
            public Profile OrignalProfile;
            /// <summary>
            /// Copy built from the text boxes, which the background thread works on.
            /// </summary>
            public Profile TempProfile;

            public ProfileHolder(Profile oOriginalProfile, Profile oTempProfile)
            {
                OrignalProfile = oOriginalProfile;
                TempProfile = oTempProfile;
            }
        }

        #endregion
    }
}
