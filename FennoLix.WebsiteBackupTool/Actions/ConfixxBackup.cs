using System;
using System.Net;
using System.Windows.Forms;
using mshtml;
using System.Threading;

namespace FennoLix.WebsiteBackupTool.Actions
{
    /// <summary>
    /// Represent a backup for the confixx standard or confixx pro 3.0.
    /// </summary>
    internal class ConfixxBackup : Backup
    {
        #region Constants

        /// <summary>
        /// Number of retries on invalid login form before an error is reported.
        /// </summary>
        public const int NumberOfRetries = 5;

        #endregion

        #region Members

        /// <summary>
        /// The timer to check for backup.
        /// </summary>
        private System.Windows.Forms.Timer _TimerCheckForBackup;

        /// <summary>
        /// The timer to check.
        /// </summary>
        private System.Windows.Forms.Timer _TimerSecond;

        /// <summary>
        /// The download thread.
        /// </summary>
        private Thread _DownloadThread;

        /// <summary>
        /// True, if no backup should be made.
        /// </summary>
        private bool _NoBackup;

        /// <summary>
        /// True, if no download should be made.
        /// </summary>
        private bool _NoDownload;

        /// <summary>
        /// Current number of retries.
        /// </summary>
        private int _NumberOfRetriesForLogin;

        /// <summary>
        /// True, if the check for backup has already been retried once.
        /// </summary>
        private bool _RetryCheckForBackup;

        #endregion

        #region Methods

        /// <summary>
        /// Creates a restore point.
        /// </summary>
        /// <returns>The created restore point.</returns>
        public RestorePoint CreateRestorePoint()
        {
            RestorePoint restorePoint =
                new RestorePoint(
                    this.Created,
                    ProfileHandler.CleanDirectory(
                    Created.ToString(System.Globalization.CultureInfo.InvariantCulture)));

            return restorePoint;
        }

        /// <summary>
        /// The complete archive directory.
        /// </summary>
        public string ArchiveDirectory
        {
            get
            {
                ProfileHandler handler =
                    new ProfileHandler(this.ProgramData);

                RestorePoint restorePoint =
                    this.CreateRestorePoint();

                return handler.GetArchiveDirectoryOfRestorePoint(
                    this.Profile,
                    restorePoint);
            }
        }

        /// <summary>
        /// The url to the tool backup url
        /// </summary>
        public string BackupToolUrl
        {
            get
            {
                // Build the backup's url
                return string.Format(
                    "{0}/user/{1}/tools_backup.php",
                    this.Profile.WebUrlWithoutTrailingSlash,
                    this.Profile.WebUsername);
            }
        }

        /// <summary>
        /// The url to the left menu backup url
        /// </summary>
        public string LeftMenuUrl
        {
            get
            {
                // Build the backup's url
                return string.Format(
                    "{0}/user/{1}/ver_xp30_frame_left_nav_tree.php",
                    this.Profile.WebUrlWithoutTrailingSlash,
                    this.Profile.WebUsername);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfixxBackup"/> class.
        /// </summary>
        /// <param name="oBrowser">The browser.</param>
        /// <param name="oProfile">The profile which should be processed.</param>
        /// <param name="oData">The program data.</param>
        public ConfixxBackup(
            WebBrowser oBrowser,
            Profile oProfile,
            ProgramData oData)
            : base(
            oBrowser,
            oProfile,
            oData)
        {
            // Setup timer
            _TimerCheckForBackup =
                new System.Windows.Forms.Timer();

            _TimerCheckForBackup.Interval =
                5000; // All 5 seconds

            _TimerCheckForBackup.Tick +=
                new EventHandler(this.CheckForBackupTicked);

            // Setup timer
            _TimerSecond =
                new System.Windows.Forms.Timer();

            _TimerSecond.Interval =
                1000; // One second
        }

        /// <summary>
        /// Determines whether the page is loaded.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if the page is loaded; otherwise, <c>false</c>.
        /// </returns>
        public bool IsLoadingFinished()
        {
            // Does the document length less than 50?
            if (this.Browser.DocumentText.Length < 50)
            {
                return false;
            }

            // Skip the first 50 chars of the document
            string strLastChars =
                this.Browser.DocumentText.Substring(50);

            return strLastChars.ToLower().IndexOf("</html>") != -1;
        }

        /// <summary>
        /// Stops the one-second timer and removes the wait steps' handlers, so that nothing
        /// ticks on after a cancel, then reports the cancel.
        /// </summary>
        private new void Cancelled()
        {
            this._TimerSecond.Enabled =
                false;

            this._TimerSecond.Tick -= new EventHandler(this.WaitForLogin);
            this._TimerSecond.Tick -= new EventHandler(this.WaitForLoginCompleted);
            this._TimerSecond.Tick -= new EventHandler(this.WaitForCheckForBackupInMenu);
            this._TimerSecond.Tick -= new EventHandler(this.WaitForBackupFormOpened);
            this._TimerSecond.Tick -= new EventHandler(this.WaitForBackupStarted);
            this._TimerSecond.Tick -= new EventHandler(this.WaitForCheckForBackupCompleted);

            base.Cancelled();
        }

        #region Backup Steps

        /// <summary>
        /// Start the backup process.
        /// </summary>
        public override void StartBackup()
        {
            Cancel =
                false;

            this.IsRunning =
                true;

            // Reset retries
            this._NumberOfRetriesForLogin =
                0;

            this._RetryCheckForBackup =
                false;

            // Is there ftp in the url?
            if (this.Profile.FtpUrl.Length < 6 ||
                this.Profile.FtpUrl.Substring(0, 6) != "ftp://")
            {
                this.OnErrorOccured(
                    LocalizationELVAZO.ProfileView_State_Invalid_NoFTP);

                return;
            }

            // Is there http in the url?
            if (this.Profile.WebUrl.Length < 8 ||
                this.Profile.WebUrl.Substring(0, 7) != "http://")
            {
                this.OnErrorOccured(
                    LocalizationELVAZO.ProfileView_State_NoHttp);

                return;
            }

            this.Browser.Navigated += new
                WebBrowserNavigatedEventHandler(this.DoLogin_Navigated);

            // Navigate to the login url
            this.Browser.Navigate(
                this.Profile.WebUrl);
        }

        /// <summary>
        /// The browser has navigated.
        /// </summary>
        /// <param name="sender">Information about the origin of the event.</param>
        /// <param name="e">The detailed information about the occurred event.</param>
        void DoLogin_Navigated(
            object sender,
            WebBrowserNavigatedEventArgs e)
        {
            this.Browser.Navigated -= new
                WebBrowserNavigatedEventHandler(this.DoLogin_Navigated);

            this._TimerSecond.Tick +=
                new EventHandler(this.WaitForLogin);

            this._TimerSecond.Enabled =
                true;
        }

        /// <summary>
        /// The second timer has ticked.
        /// </summary>
        /// <param name="sender">Information about the origin of the event.</param>
        /// <param name="e">The detailed information about the occurred event.</param>
        private void WaitForLogin(
            object sender,
            EventArgs e)
        {
            if(this.Cancel)
            {
                // Cancelled
                this.Cancelled();

                return;
            }

            // Is the loading finished?
            if(this.IsLoadingFinished())
            {
                // stop timer
                this._TimerSecond.Enabled =
                    false;

                this._TimerSecond.Tick -=
                    new EventHandler(this.WaitForLogin);

                // Do login
                this.DoLogin();
            }
        }

        /// <summary>
        /// Fills in and submits the login form.
        /// </summary>
        private void DoLogin()
        {
            if (this.Cancel)
            {
                // Cancelled
                this.Cancelled();

                return;
            }

            // Get the username form element
            HtmlElement iElement =
                this.Browser.Document.All["username"];

            if (iElement == null)
            {
                // Navigate back to login form until maximal retries will be processed
                this.HandleInvalidLoginForm();

                return;
            }

            IHTMLInputElement iHTMLInput =
                iElement.DomElement as IHTMLInputElement;

            // Enter Username to form
            iHTMLInput.value =
                this.Profile.WebUsername;

            // Get the password form element
            iElement =
                this.Browser.Document.All["password"];

            if (iElement == null)
            {
                // Navigate back to login form until maximal retries will be processed
                this.HandleInvalidLoginForm();

                return;
            }

            iHTMLInput =
                iElement.DomElement as IHTMLInputElement;

            // Enter password to form
            iHTMLInput.value =
                this.Profile.WebPassword;

            // Login now
            iElement =
                this.Browser.Document.All["loginform"];

            IHTMLFormElement iForm =
                iElement != null ? iElement.DomElement as IHTMLFormElement : null;

            if(iForm == null)
            {
                // Navigate back to login form until maximal retries will be processed
                this.HandleInvalidLoginForm();

                return;
            }

            this.Browser.Navigated += new 
                WebBrowserNavigatedEventHandler(this.NavigateLoginCompleted);

            iForm.submit();
        }

        /// <summary>
        /// Handles an invalid login form.
        /// </summary>
        private void HandleInvalidLoginForm()
        {
            // Is the maximum of retry reached?
            if (this._NumberOfRetriesForLogin >= NumberOfRetries)
            {
                this.OnErrorOccured(
                    LocalizationELVAZO.Backup_NoInvalidConfixxVersion);

                return;
            }

            this._NumberOfRetriesForLogin++;
            this.Browser.Navigated += new
                WebBrowserNavigatedEventHandler(this.DoLogin_Navigated);

            Thread.Sleep(1000);

            // Navigate to the login url
            this.Browser.Navigate(
                this.Profile.WebUrl);
        }

        /// <summary>
        /// The browser has navigated.
        /// </summary>
        /// <param name="sender">Information about the origin of the event.</param>
        /// <param name="e">The detailed information about the occurred event.</param>
        private void NavigateLoginCompleted(
            object sender,
            WebBrowserNavigatedEventArgs e)
        {
            this.Browser.Navigated -= new
                WebBrowserNavigatedEventHandler(this.NavigateLoginCompleted);

            if(this.Cancel)
            {
                // Cancelled
                this.Cancelled();

                return;
            }

            this._TimerSecond.Tick +=
                new EventHandler(this.WaitForLoginCompleted);

            this._TimerSecond.Enabled =
                true;
        }

        /// <summary>
        /// The second timer has ticked.
        /// </summary>
        /// <param name="sender">Information about the origin of the event.</param>
        /// <param name="e">The detailed information about the occurred event.</param>
        private void WaitForLoginCompleted(
            object sender,
            EventArgs e)
        {
            if(this.Cancel)
            {
                // Cancelled
                this.Cancelled();

                return;
            }

            // Is the loading finished?
            if(this.IsLoadingFinished())
            {
                // stop timer
                this._TimerSecond.Enabled =
                    false;

                this._TimerSecond.Tick -=
                    new EventHandler(this.WaitForLoginCompleted);

                // Check the login
                this.LoginCompletedAndCheckCredentials();
            }
        }

        /// <summary>
        /// Login nas completed and the credentials were checked.
        /// </summary>
        private void LoginCompletedAndCheckCredentials()
        {
            if (this.Cancel)
            {
                // Cancelled
                this.Cancelled();

                return;
            }

            // Has the login failed?
            if (this.Browser.DocumentText.IndexOf(
                "Benutzername und Passwort") != -1)
            {
                this.OnProgressChanged(
                    BackupProgressInformation.LoginFailed);

                this.OnErrorOccured(
                    LocalizationELVAZO.Backup_ConfixxLoginWrong);

                return;
            }

            // Next step ist check for backup
            this.OnProgressChanged(
                BackupProgressInformation.LoginSuccess);

            // Now start navigation to backup page.
            this.Browser.Navigated += new
                WebBrowserNavigatedEventHandler(
                this.CheckForBackupInMenuFormOpened);

            // Navigate to the left menu
            this.Browser.Navigate(
                this.LeftMenuUrl);
        }

        /// <summary>
        /// The navigation has been complete.
        /// </summary>
        /// <param name="sender">Information about the origin of the event.</param>
        /// <param name="e">The detailed information about the occurred event.</param>
        private void CheckForBackupInMenuFormOpened(
            object sender,
            WebBrowserNavigatedEventArgs e)
        {
            this.Browser.Navigated -= new
                WebBrowserNavigatedEventHandler(
                this.CheckForBackupInMenuFormOpened);

            if (this.Cancel)
            {
                // Cancelled
                this.Cancelled();

                return;
            }

            this._TimerSecond.Tick +=
                new EventHandler(this.WaitForCheckForBackupInMenu);

            this._TimerSecond.Enabled =
                true;
        }

        /// <summary>
        /// The second timer has ticked.
        /// </summary>
        /// <param name="sender">Information about the origin of the event.</param>
        /// <param name="e">The detailed information about the occurred event.</param>
        private void WaitForCheckForBackupInMenu(
            object sender,
            EventArgs e)
        {
            if(this.Cancel)
            {
                // Cancelled
                this.Cancelled();

                return;
            }

            // Is the loading finished?
            if(this.IsLoadingFinished())
            {
                // stop timer
                this._TimerSecond.Enabled =
                    false;

                this._TimerSecond.Tick -=
                    new EventHandler(this.WaitForCheckForBackupInMenu);

                // Check for the backup link in the left menu
                this.CheckForBackupInMenuCompleted();
            }
        }

        /// <summary>
        /// Check for backup of confix in the menu has been completed.
        /// </summary>
        public void CheckForBackupInMenuCompleted()
        {
            // This backup must be created with the backup tool
            if (
                this.Browser.DocumentText.ToLower().IndexOf("backup") == -1)
            {
                // Retry once because login is slow
                if (!this._RetryCheckForBackup)
                {
                    this._RetryCheckForBackup =
                        true;

                    // Start timer again
                    this._TimerSecond.Tick +=
                        new EventHandler(this.WaitForCheckForBackupInMenu);

                    this._TimerSecond.Enabled =
                        true;

                    this._TimerSecond.Interval =
                        5000;

                    return;
                }
                else
                {
                    this.OnErrorOccured(LocalizationELVAZO.BackupForm_NoBackupAvailable);

                    return;
                }
            }

            this.OnLoginCompleted();

            // Only do login?
            if (!this.OnlyLogin)
            {
                // Reset interval
                this._TimerSecond.Interval =
                    1000;

                // Navigate to the next page
                this.Browser.Navigated += new
                    WebBrowserNavigatedEventHandler(
                    this.NavigateBackupFormOpened);

                // Navigate to the backup tool
                this.Browser.Navigate(
                    this.BackupToolUrl);
            }
        }

        /// <summary>
        /// The navigation has been complete.
        /// </summary>
        /// <param name="sender">Information about the origin of the event.</param>
        /// <param name="e">The detailed information about the occurred event.</param>
        private void NavigateBackupFormOpened(
            object sender,
            WebBrowserNavigatedEventArgs e)
        {
            this.Browser.Navigated -= new
                WebBrowserNavigatedEventHandler(
                this.NavigateBackupFormOpened);

            if (this.Cancel)
            {
                // Cancelled
                this.Cancelled();

                return;
            }

            this._TimerSecond.Tick +=
                new EventHandler(this.WaitForBackupFormOpened);

            this._TimerSecond.Enabled =
                true;
        }

        /// <summary>
        /// The second timer has ticked.
        /// </summary>
        /// <param name="sender">Information about the origin of the event.</param>
        /// <param name="e">The detailed information about the occurred event.</param>
        private void WaitForBackupFormOpened(
            object sender,
            EventArgs e)
        {
            if(this.Cancel)
            {
                // Cancelled
                this.Cancelled();

                return;
            }

            // Is the loading finished?
            if(this.IsLoadingFinished())
            {
                // stop timer
                this._TimerSecond.Enabled =
                    false;

                this._TimerSecond.Tick -=
                    new EventHandler(this.WaitForBackupFormOpened);

                // Nearly there
                this.BackupFormOpened();
            }
        }

        /// <summary>
        /// The backup form of Confixx Pro has been opened.
        /// </summary>
        private void BackupFormOpened()
        {
            if (this.Cancel)
            {
                // Cancelled
                this.Cancelled();

                return;
            }

            // Check the same value for all forms
            if (this._NoBackup)
            {
                // Backup finished, start download now
                this.StartDownload();

                return;
            }

            // Nearly there, register for navigation
            this.Browser.Navigated += new
                WebBrowserNavigatedEventHandler(
                this.NavigateBackupStarted);

            // Check all checkboxes automatically
            foreach (HtmlElement iElement in
                this.Browser.Document.GetElementsByTagName("input"))
            {
                IHTMLInputElement iInput =
                    iElement.DomElement as IHTMLInputElement;

                if (iInput != null)
                {
                    iInput.@checked =
                        true;
                }
            }

            // No form available?
            if (this.Browser.Document.All["form1"] == null ||
                this.Browser.Document.All["form1"].DomElement == null)
            {
                this.OnErrorOccured(
                    LocalizationELVAZO.Backup_NoInvalidConfixxVersion);

                return;
            }

            // Everything is checked,
            // now start the backup's process
            IHTMLFormElement iForm =
                this.Browser.Document.All["form1"].DomElement as 
                IHTMLFormElement;

            // Start processing of backup
            iForm.submit();
        }

        /// <summary>
        /// The browser has navigated.
        /// </summary>
        /// <param name="sender">Information about the origin of the event.</param>
        /// <param name="e">The detailed information about the occurred event.</param>
        private void NavigateBackupStarted(
            object sender,
            WebBrowserNavigatedEventArgs e)
        {
            this.Browser.Navigated -= new
                WebBrowserNavigatedEventHandler(
                this.NavigateBackupStarted);

            if (this.Cancel)
            {
                // Cancelled
                this.Cancelled();

                return;
            }

            this._TimerSecond.Tick +=
                new EventHandler(this.WaitForBackupStarted);

            this._TimerSecond.Enabled =
                true;
        }

        /// <summary>
        /// The second timer has ticked.
        /// </summary>
        /// <param name="sender">Information about the origin of the event.</param>
        /// <param name="e">The detailed information about the occurred event.</param>
        private void WaitForBackupStarted(
            object sender,
            EventArgs e)
        {
            if(this.Cancel)
            {
                // Cancelled
                this.Cancelled();

                return;
            }

            // Is the loading finished?
            if(this.IsLoadingFinished())
            {
                // stop timer
                this._TimerSecond.Enabled =
                    false;

                this._TimerSecond.Tick -=
                    new EventHandler(this.WaitForBackupStarted);

                // Nearly there
                this.BackupStarted();
            }
        }

        /// <summary>
        /// The backup has been started.
        /// </summary>
        private void BackupStarted()
        {
            if (this.Cancel)
            {
                // Cancelled
                this.Cancelled();

                return;
            }

            this.OnProgressChanged(
                BackupProgressInformation.StartBackup);

            this._TimerCheckForBackup.Start();
        }

        /// <summary>
        /// Check for backup.
        /// </summary>
        /// <param name="sender">Information about the origin of the event.</param>
        /// <param name="e">The detailed information about the occurred event.</param>
        private void NavigateCheckForBackupCompleted(
            object sender,
            WebBrowserNavigatedEventArgs e)
        {
            this.Browser.Navigated -= new
                WebBrowserNavigatedEventHandler(
                this.NavigateCheckForBackupCompleted);

            if (this.Cancel)
            {
                // Cancelled
                this.Cancelled();

                return;
            }

            this._TimerSecond.Tick +=
                new EventHandler(this.WaitForCheckForBackupCompleted);

            this._TimerSecond.Enabled =
                true;
        }

        /// <summary>
        /// The second timer has ticked.
        /// </summary>
        /// <param name="sender">Information about the origin of the event.</param>
        /// <param name="e">The detailed information about the occurred event.</param>
        private void WaitForCheckForBackupCompleted(
            object sender,
            EventArgs e)
        {
            if(this.Cancel)
            {
                // Cancelled
                this.Cancelled();

                return;
            }

            // Is the loading finished?
            if(this.IsLoadingFinished())
            {
                // stop timer
                this._TimerSecond.Enabled =
                    false;

                this._TimerSecond.Tick -=
                    new EventHandler(this.WaitForCheckForBackupCompleted);

                // Check the state of the backup
                this.CheckForBackupCompleted();
            }
        }

        /// <summary>
        /// Check for backup has beencompleted.
        /// </summary>
        private void CheckForBackupCompleted()
        {
            if(this.Cancel)
            {
                // Cancelled
                this.Cancelled();

                return;
            }

            string strWantedLanguageText = this.Browser.DocumentText;

            // Is the backup's state unknown?
            if (strWantedLanguageText.IndexOf("geplant") == -1 &&
                strWantedLanguageText.IndexOf("inaktiv") == -1)
            {
                // Invalid content?
                this.OnErrorOccured(LocalizationELVAZO.BackupForm_ErrorBackupStateNotAvailable);

                return;
            }

            // Backup is still not finished, next check
            if (this.Browser.DocumentText.IndexOf("geplant") != -1)
            {
                // Start timer
                this._TimerCheckForBackup.Start();
            }
            else
            {
                this.OnProgressChanged(
                    BackupProgressInformation.BackupCompleted);

                this.StartDownload();
            }
        }

        /// <summary>
        /// The timer has ticked.
        /// </summary>
        /// <param name="sender">Information about the origin of the event.</param>
        /// <param name="e">The detailed information about the occurred event.</param>
        private void CheckForBackupTicked(
            object sender,
            EventArgs e)
        {
            // Stop timer
            this._TimerCheckForBackup.Stop();

            if (this.Cancel)
            {
                // Cancelled
                this.Cancelled();

                return;
            }

            this.Browser.Navigated += new
                WebBrowserNavigatedEventHandler(
                this.NavigateCheckForBackupCompleted);

            // Navigate to backup url
            this.Browser.Navigate(
                this.BackupToolUrl);
        }

        #endregion

        #region Download

        /// <summary>
        /// Start downloading the backup files.
        /// </summary>
        private void StartDownload()
        {
            try
            {
                // First, create the target directory
                this.CreateArchiveDirectory();

                // The Download-Thread will download the backup files
                this._DownloadThread =
                    new Thread(
                    this.StartDownloadThreadEntry);

                this._DownloadThread.Name =
                    "Download-Thread";

                // Threading starts now...
                this._DownloadThread.Start();
            }
            catch(Exception exc)
            {
                this.OnErrorOccured(exc.Message);
            }
        }

        /// <summary>
        /// Downloading finished.
        /// </summary>
        private void DownloadFinished()
        {
            this.OnProgressChanged(
                BackupProgressInformation.DownloadCompleted);

            // Backup completed
            this.IsRunning =
                false;

            this.OnBackupCompleted();
        }

        /// <summary>
        /// The thread will download all backup files.
        /// </summary>
        private void StartDownloadThreadEntry()
        {
            if (!this._NoDownload)
            {
                // Download the files
                this.DownloadFile(
                    "files.tar.gz");

                if (this.Cancel)
                {
                    // Cancelled
                    this.Cancelled();

                    return;
                }

                // Download the files
                this.DownloadFile(
                    "mysql.tar.gz");

                if (this.Cancel)
                {
                    // Cancelled
                    this.Cancelled();

                    return;
                }

                // Download the files
                this.DownloadFile(
                    "html.tar.gz");

                if (this.Cancel)
                {
                    // Cancelled
                    this.Cancelled();

                    return;
                }
            }

            // Is the browser still visible?
            if (this.Browser.Parent.Visible)
            {
                // Start in the main-thread
                ThreadStart invoker =
                    new ThreadStart(this.DownloadFinished);

                // Start the thread....
                this.Browser.Invoke(
                    invoker);
            }

            try
            {
                // Store the restore point
                ProfileHandler handler =
                    new ProfileHandler(this.ProgramData);

                handler.StoreRestorePoint(
                    this.Profile,
                    this.CreateRestorePoint());
            }
            catch(Exception exc)
            {
                // This exception MUST be shown to the user,
                // so fire a messagebox
                MessageBox.Show(exc.Message);
            }
        }

        /// <summary>
        /// Downloads a file.
        /// </summary>
        /// <param name="strFile">The File.</param>
        private void DownloadFile(
            string strFile)
        {
            // Is there ftp in the url?
            if (this.Profile.FtpUrl.Length < 6 ||
                this.Profile.FtpUrl.Substring(
                0, 6) != "ftp://")
            {
                // Append the error message
                this.ResultMessage += string.Format(
                        "{0}: {1}\r\n",
                        strFile,
                        LocalizationELVAZO.ProfileView_State_Invalid_NoFTP);

                return;
            }

            // Build the name of the file
            string strCompleteUrl = string.Format(
                "{0}/backup/{1}",
                this.Profile.FtpUrlWithoutTrailingSlash,
                strFile);

            // Build the destination
            string strDestination =
                System.IO.Path.Combine(
                this.ArchiveDirectory,
                strFile);

            try
            {
                // Download the file
                this.DownloadFile(
                    strCompleteUrl,
                    strDestination,
                    strFile);
            }
            catch (WebException exc)
            {
                // Is the response as ftp response?
                FtpWebResponse oResponse =
                    exc.Response as FtpWebResponse;

                // Is the response not available?
                if (oResponse == null)
                {
                    // Append the error message
                    this.ResultMessage += string.Format(
                        "{0}: {1}\r\n",
                        strFile,
                        exc.Message);

                    return;
                }

                // Was the status an error which is not wanted?
                if (oResponse.StatusCode !=
                    FtpStatusCode.ActionNotTakenFileUnavailable)
                {
                    // Append the error message
                    this.ResultMessage += string.Format(
                        "{0}: {1}\r\n",
                        strFile,
                        exc.Message);
                }
            }
            catch(Exception exc)
            {
                // Append the error message
                this.ResultMessage += string.Format(
                    "{0}: {1}\r\n",
                    strFile,
                    exc.Message);
            }
        }

        /// <summary>
        /// Downloads a file.
        /// </summary>
        /// <param name="strSource">The url.</param>
        /// <param name="strDestination">The path of the downloaded file.</param>
        /// <param name="strFilename">The short version of filename.</param>
        private void DownloadFile(
            string strSource,
            string strDestination,
            string strFilename)
        {
            // Create the request
            FtpWebRequest oRequest =
                (FtpWebRequest)FtpWebRequest.Create(
                    strSource);

            oRequest.UsePassive =
                true;

            oRequest.Credentials =
                new NetworkCredential(
                this.Profile.FtpUsername,
                this.Profile.FtpPassword);
                
            oRequest.KeepAlive =
                false;

            // Response
            WebResponse oResponse =
                oRequest.GetResponse();

            using (System.IO.Stream oStream =
                oResponse.GetResponseStream())
            {
                // Total size of the file
                long lTotalSize =
                    oResponse.ContentLength;

                long lTotalRead =
                    0;

                // The buffer contains the read data
                // of the web, ftp ,...
                int nBufferSize =
                    1024;

                byte[] btBuffer =
                    new byte[nBufferSize];

                string strDirectory =
                    System.IO.Path.GetDirectoryName(
                    strDestination);

                if (System.IO.Directory.Exists(strDirectory))
                {
                    System.IO.Directory.CreateDirectory(
                        strDirectory);
                }

                using (System.IO.FileStream oFile =
                    new System.IO.FileStream(
                    strDestination,
                    System.IO.FileMode.Create))
                {
                    while (true)
                    {
                        // Read the bytes	
                        int nReadBytes =
                            oStream.Read(btBuffer, 0, nBufferSize);

                        // Was all data processed?
                        if (nReadBytes == 0 || this.Cancel)
                        {
                            if (this.Cancel)
                            {
                                // Cancelled
                                this.Cancelled();

                                return;
                            }

                            break;
                        }

                        // Write data to file
                        oFile.Write(
                            btBuffer,
                            0,
                            nReadBytes);

                        // Calculate progress step
                        lTotalRead +=
                            nReadBytes;

                        // Informate user about the progress status
                        this.OnDownloading(
                            strFilename,
                            lTotalSize,
                            lTotalRead);
                    }
                }
            }
        }

        #endregion

        #region Directory

        /// <summary>
        /// Creates the archive directory.
        /// </summary>
        public void CreateArchiveDirectory()
        {
            // Get the directory of the backup
            string strArchiveDirectory =
                this.ArchiveDirectory;

            // Create the directory if not exists
            if (!System.IO.Directory.Exists(strArchiveDirectory))
            {
                System.IO.Directory.CreateDirectory(
                    strArchiveDirectory);
            }
        }

        #endregion

        #endregion
    }
}
