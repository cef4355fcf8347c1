/*
 * Restores a saved backup to a site in two phases: a worker thread uploads the restore point's
 * archives by FTP into the site's "restore" folder, then the UI thread drives a WebBrowser through
 * the hosting panel's login page and restore tool. Each browser step attaches a one-shot Navigated
 * handler before it navigates or submits, and that handler hooks a poll onto the shared one-second
 * timer. The poll waits until the page looks fully loaded, then detaches itself and runs the next
 * step. Most steps check Cancel first and route through Cancelled. A run ends with LoginFailed, an
 * error report, cancellation, or RestoreCompleted once the tool page no longer shows a pending
 * job.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using mshtml;

namespace FennoLix.WebsiteBackupTool.Actions
{
    public class ConfixxRestore : Restore
    {
        /// <summary>
        /// HandleInvalidLoginForm reloads the login page at most this many times before giving up.
        /// </summary>
        public const int NumberOfRetries = 5;

        /// <summary>
        /// Five-second timer used while the restore job still appears pending;
        /// CheckForRestoreTicked stops it on each tick, so it fires once per Start.
        /// </summary>
        private System.Windows.Forms.Timer _TimerCheckForRestore;
        /// <summary>
        /// One-second timer shared by all wait steps; in the normal flow only one Wait handler is
        /// attached at a time, and each detaches itself once its page has loaded, so a step never
        /// sees another step's tick.
        /// </summary>
        private System.Windows.Forms.Timer _TimerSecond;

        /// <summary>
        /// Counts login page reloads made by HandleInvalidLoginForm; StartRestore resets it to
        /// zero, so each run gets its own NumberOfRetries attempts.
        /// </summary>
        private int _NumberOfRetriesForLogin;

        public string RestoreToolUrl
        {
            // Built as the base web URL, then "/user/", then the web username, then
            // "/tools_restore.php".
            get { return this.Profile.WebUrlWithoutTrailingSlash + "/user/" + this.Profile.WebUsername + "/tools_restore.php"; }
        }

        public ConfixxRestore()
        {
            // Only the check timer gets a fixed Tick handler; the one-second timer has its
            // handlers attached and removed step by step.
            _TimerCheckForRestore = new System.Windows.Forms.Timer();
            _TimerCheckForRestore.Interval = 5000;
            _TimerCheckForRestore.Tick += new EventHandler(CheckForRestoreTicked);

            _TimerSecond = new System.Windows.Forms.Timer();
            _TimerSecond.Interval = 1000;
        }

        private void Cancelled()
        {
            // Reported once: the wait steps' timer stops without their handlers, and a run that
            // has ended reports nothing.
            _TimerSecond.Enabled = false;
            // Removing a newly created delegate works because delegate equality compares target
            // and method, and removing a handler that isn't attached does nothing, so all five
            // removals are harmless whichever step was active.
            _TimerSecond.Tick -= new EventHandler(WaitForDoLogin);
            _TimerSecond.Tick -= new EventHandler(WaitForLoginCompleted);
            _TimerSecond.Tick -= new EventHandler(WaitForRestoreFormOpened);
            _TimerSecond.Tick -= new EventHandler(WaitForRestoreStarted);
            _TimerSecond.Tick -= new EventHandler(WaitForCheckForRestoreCompleted);
            if (IsRunning)
                OnRestoreCancelled();
        }

        public bool IsLoadingFinished()
        {
            // Text shorter than 50 characters counts as not loaded, which also keeps Substring
            // from throwing.
            if (Browser.DocumentText.Length < 50)
                return false;

            // The search skips the first 50 characters and matches "</html>" in any letter case,
            // so a page counts as loaded once its closing tag has arrived; for example, text
            // ending in "</HTML>" at position 3000 returns true.
            string strText = Browser.DocumentText.Substring(50);

            return strText.ToLower().IndexOf("</html>") != -1;
        }

        public override void StartRestore()
        {
            IsRunning = true;
            Cancel = false;
            _NumberOfRetriesForLogin = 0;

            if (this.Profile.FtpUrl.Length < 6 || this.Profile.FtpUrl.Substring(0, 6) != "ftp://")
            {
                OnErrorOccured(LocalizationELVAZO.ProfileView_State_Invalid_NoFTP);
                return;
            }

            StartUpload();
        }

        public void StartUpload()
        {
            // Uploads run on a separate thread so the UI stays responsive; the thread hands
            // control back to the UI thread only after all three archives are done.
            Thread threadUpload = new Thread(new ThreadStart(UploadThreadEntry));
            threadUpload.Name = "Upload-Thread";
            threadUpload.Start();

            // Raised on the calling thread right after Start, so it can arrive while the first
            // upload is already under way.
            OnProgressChanged(RestoreProgressInformation.StartUpload);
        }

        public void UploadThreadEntry()
        {
            // Archives go up in this fixed order; a missing local archive is skipped without a
            // report, and an upload failure sets Cancel, which stops the chain at the next check.
            UploadFile("files.tar.gz");
            if (Cancel)
            {
                Cancelled();
                return;
            }

            UploadFile("html.tar.gz");
            if (Cancel)
            {
                Cancelled();
                return;
            }

            if (Cancel)
            {
                Cancelled();
                return;
            }

            UploadFile("mysql.tar.gz");
            if (Cancel)
                return;

            ThreadStart threadStart = new ThreadStart(UploadFinished);
            // Browser.Invoke runs UploadFinished on the control's UI thread, where the browser and
            // the Windows Forms timers belong, and blocks this thread until it returns.
            Browser.Invoke(threadStart);
        }

        private void UploadFile(string strFilename)
        {
            ProfileHandler profileHandler = new ProfileHandler(this.ProgramData);

            string strSource = profileHandler.GetArchiveDirectoryOfRestorePoint(this.Profile, this.RestorePoint);
            strSource = Path.Combine(strSource, strFilename);

            // The source is the restore point's archive directory plus the file name; the target
            // is the "restore" folder under the FTP URL, so "files.tar.gz" goes to the FTP base +
            // "/restore/files.tar.gz".
            string strDestination = string.Format("{0}/restore/{1}", this.Profile.FtpUrlWithoutTrailingSlash, strFilename);

            if (!File.Exists(strSource))
                return;

            UploadFile(strSource, strDestination, strFilename);
        }

        private void UploadFile(string strSource, string strDestination, string strFilename)
        {
            try
            {
                // Any existing remote copy is deleted first; DeleteFileFromFtp rethrows other
                // failures, which the catch below turns into an error report and Cancel.
                DeleteFileFromFtp(strDestination);

                using (FileStream fsSource = new FileStream(strSource, FileMode.Open))
                {
                    FtpWebRequest ftpRequest = (FtpWebRequest)WebRequest.Create(strDestination);
                    ftpRequest.UsePassive = true;
                    ftpRequest.Credentials = new NetworkCredential(this.Profile.FtpUsername, this.Profile.FtpPassword);
                    ftpRequest.Method = "STOR";
                    ftpRequest.KeepAlive = false;
                    ftpRequest.ContentLength = fsSource.Length;

                    using (Stream streamRequest = ftpRequest.GetRequestStream())
                    {
                        long nTotal = fsSource.Length;
                        long nUploaded = 0;
                        int nBufferSize = 1024;
                        byte[] buffer = new byte[nBufferSize];

                        int nRead;
                        // Copies in 1024-byte blocks and checks Cancel between blocks; a 2500-byte
                        // file is written as 1024, 1024 and 452 bytes, reporting 1024, 2048 and
                        // 2500 of 2500.
                        while ((nRead = fsSource.Read(buffer, 0, nBufferSize)) != 0 && !Cancel)
                        {
                            streamRequest.Write(buffer, 0, nRead);
                            nUploaded += nRead;

                            OnUploading(strFilename, nTotal, nUploaded);
                        }

                        // Returns after a cancel in the middle of a file; the using blocks still
                        // close both streams on the way out.
                        if (Cancel)
                        {
                            Cancelled();
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                OnErrorOccured(ex.Message);
                // Setting Cancel makes UploadThreadEntry stop before the next archive.
                Cancel = true;
            }
        }

        private void DeleteFileFromFtp(string strDestination)
        {
            try
            {
                WebRequest ftpRequest = WebRequest.Create(strDestination);
                ftpRequest.Method = "DELE";
                ftpRequest.Credentials = new NetworkCredential(this.Profile.FtpUsername, this.Profile.FtpPassword);
                ftpRequest.GetResponse().Close();
            }
            catch (Exception ex)
            {
                // A "file unavailable" reply (FTP 550) means there was nothing to delete, the
                // expected case on a first upload; any other failure is rethrown.
                WebException webEx = ex as WebException;
                if (webEx != null)
                {
                    FtpWebResponse ftpResponse = webEx.Response as FtpWebResponse;
                    if (ftpResponse != null && ftpResponse.StatusCode == FtpStatusCode.ActionNotTakenFileUnavailable)
                        return;
                }

                throw;
            }
        }

        public void UploadFinished()
        {
            if (Cancel)
            {
                Cancelled();
                return;
            }

            OnProgressChanged(RestoreProgressInformation.UploadCompleted);

            // The handler is attached before Navigate so the Navigated event of this load can't be
            // missed.
            Browser.Navigated += new WebBrowserNavigatedEventHandler(DoLoginNavigated);
            Browser.Navigate(this.Profile.WebUrl);
        }

        private void DoLoginNavigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            // Each Navigated handler removes itself first, so later navigations don't run this
            // step again.
            Browser.Navigated -= new WebBrowserNavigatedEventHandler(DoLoginNavigated);

            // Navigated can fire before the document is complete, so the step polls
            // IsLoadingFinished every second instead of reading the page at once.
            _TimerSecond.Tick += new EventHandler(WaitForDoLogin);
            _TimerSecond.Enabled = true;
        }

        private void WaitForDoLogin(object sender, EventArgs e)
        {
            if (Cancel)
            {
                Cancelled();
                return;
            }

            if (IsLoadingFinished())
            {
                _TimerSecond.Enabled = false;
                _TimerSecond.Tick -= new EventHandler(WaitForDoLogin);

                DoLogin();
            }
        }

        private void DoLogin()
        {
            if (Cancel)
            {
                Cancelled();
                return;
            }

            // The login page needs elements named "username", "password" and "loginform"; if any
            // is missing, the page is treated as the wrong form and reloaded through the retry
            // logic.
            HtmlElement elementUsername = Browser.Document.All["username"];
            if (elementUsername == null)
            {
                HandleInvalidLoginForm();
                return;
            }

            IHTMLInputElement inputUsername = elementUsername.DomElement as IHTMLInputElement;
            // Values are written through the MSHTML input interface of the underlying DOM element.
            inputUsername.value = this.Profile.WebUsername;

            HtmlElement elementPassword = Browser.Document.All["password"];
            if (elementPassword == null)
            {
                HandleInvalidLoginForm();
                return;
            }

            IHTMLInputElement inputPassword = elementPassword.DomElement as IHTMLInputElement;
            inputPassword.value = this.Profile.WebPassword;

            HtmlElement elementForm = Browser.Document.All["loginform"];
            IHTMLFormElement formLogin = elementForm != null ? elementForm.DomElement as IHTMLFormElement : null;
            if (formLogin == null)
            {
                HandleInvalidLoginForm();
                return;
            }

            // Subscribed before submit so the result page's Navigated event triggers the next
            // step.
            Browser.Navigated += new WebBrowserNavigatedEventHandler(NavigateLoginCompleted);
            formLogin.submit();
        }

        private void HandleInvalidLoginForm()
        {
            // Trace: the counter goes from 0 to 5 over five reloads; the sixth invalid page finds
            // 5 >= 5 and reports the error instead of reloading.
            if (_NumberOfRetriesForLogin >= NumberOfRetries)
            {
                OnErrorOccured(LocalizationELVAZO.Backup_NoInvalidConfixxVersion);
                return;
            }

            _NumberOfRetriesForLogin++;

            // Restarts the whole login sequence from the site's start page, also when the restore
            // form was the page that failed.
            Browser.Navigated += new WebBrowserNavigatedEventHandler(DoLoginNavigated);
            Browser.Navigate(this.Profile.WebUrl);
        }

        private void NavigateLoginCompleted(object sender, WebBrowserNavigatedEventArgs e)
        {
            Browser.Navigated -= new WebBrowserNavigatedEventHandler(NavigateLoginCompleted);

            if (Cancel)
            {
                Cancelled();
                return;
            }

            _TimerSecond.Tick += new EventHandler(WaitForLoginCompleted);
            _TimerSecond.Enabled = true;
        }

        private void WaitForLoginCompleted(object sender, EventArgs e)
        {
            if (Cancel)
            {
                Cancelled();
                return;
            }

            if (IsLoadingFinished())
            {
                _TimerSecond.Enabled = false;
                _TimerSecond.Tick -= new EventHandler(WaitForLoginCompleted);

                LoginCompleted();
            }
        }

        private void LoginCompleted()
        {
            if (Cancel)
            {
                Cancelled();
                return;
            }

            // Login failure is detected by this German text from the panel's error page; it ends
            // the run.
            if (Browser.DocumentText.IndexOf("Benutzername und Passwort") != -1)
            {
                IsRunning = false;
                OnProgressChanged(RestoreProgressInformation.LoginFailed);
                return;
            }

            OnProgressChanged(RestoreProgressInformation.LoginSuccess);

            // Subscribed before Navigate, as in the other steps, so this page's Navigated event is
            // caught.
            Browser.Navigated += new WebBrowserNavigatedEventHandler(NavigateRestoreFormOpened);

            Browser.Navigate(RestoreToolUrl);
        }

        private void NavigateRestoreFormOpened(object sender, WebBrowserNavigatedEventArgs e)
        {
            Browser.Navigated -= new WebBrowserNavigatedEventHandler(NavigateRestoreFormOpened);

            if (Cancel)
            {
                Cancelled();
                return;
            }

            _TimerSecond.Tick += new EventHandler(WaitForRestoreFormOpened);
            _TimerSecond.Enabled = true;
        }

        private void WaitForRestoreFormOpened(object sender, EventArgs e)
        {
            if (Cancel)
            {
                Cancelled();
                return;
            }

            if (IsLoadingFinished())
            {
                _TimerSecond.Enabled = false;
                _TimerSecond.Tick -= new EventHandler(WaitForRestoreFormOpened);

                RestoreFormOpened();
            }
        }

        private void RestoreFormOpened()
        {
            if (Cancel)
            {
                Cancelled();
                return;
            }

            foreach (HtmlElement element in Browser.Document.GetElementsByTagName("input"))
            {
                IHTMLInputElement input = element.DomElement as IHTMLInputElement;
                // Every input on the restore tool page is checked, so all offered restore options
                // are selected before the form is submitted.
                input.@checked = true;
            }

            // The page must contain an element "form1" whose DOM element is a form; otherwise the
            // run goes back through the login retries.
            if (Browser.Document.All["form1"] == null)
            {
                HandleInvalidLoginForm();
                return;
            }

            IHTMLFormElement formRestore = Browser.Document.All["form1"].DomElement as IHTMLFormElement;
            if (formRestore == null)
            {
                HandleInvalidLoginForm();
                return;
            }

            Browser.Navigated += new WebBrowserNavigatedEventHandler(NavigateRestoreStarted);
            formRestore.submit();
        }

        private void NavigateRestoreStarted(object sender, WebBrowserNavigatedEventArgs e)
        {
            Browser.Navigated -= new WebBrowserNavigatedEventHandler(NavigateRestoreStarted);

            if (Cancel)
            {
                Cancelled();
                return;
            }

            _TimerSecond.Tick += new EventHandler(WaitForRestoreStarted);
            _TimerSecond.Enabled = true;
        }

        private void WaitForRestoreStarted(object sender, EventArgs e)
        {
            if (Cancel)
            {
                Cancelled();
                return;
            }

            if (IsLoadingFinished())
            {
                _TimerSecond.Enabled = false;
                _TimerSecond.Tick -= new EventHandler(WaitForRestoreStarted);

                RestoreStarted();
            }
        }

        private void RestoreStarted()
        {
            if (Cancel)
            {
                Cancelled();
                return;
            }

            // Attached before Navigate; reloading the restore tool after the submit shows the job
            // status that CheckForRestoreCompleted reads.
            Browser.Navigated += new WebBrowserNavigatedEventHandler(NavigateCheckForRestoreCompleted);

            OnProgressChanged(RestoreProgressInformation.StartRestore);

            Browser.Navigate(RestoreToolUrl);
        }

        private void NavigateCheckForRestoreCompleted(object sender, WebBrowserNavigatedEventArgs e)
        {
            Browser.Navigated -= new WebBrowserNavigatedEventHandler(NavigateCheckForRestoreCompleted);

            if (Cancel)
            {
                Cancelled();
                return;
            }

            _TimerSecond.Tick += new EventHandler(WaitForCheckForRestoreCompleted);
            _TimerSecond.Enabled = true;
        }

        private void WaitForCheckForRestoreCompleted(object sender, EventArgs e)
        {
            if (Cancel)
            {
                Cancelled();
                return;
            }

            if (IsLoadingFinished())
            {
                _TimerSecond.Enabled = false;
                _TimerSecond.Tick -= new EventHandler(WaitForCheckForRestoreCompleted);

                CheckForRestoreCompleted();
            }
        }

        private void CheckForRestoreCompleted()
        {
            if (Cancel)
            {
                Cancelled();
                return;
            }

            // While the page text contains "geplant" the job counts as still pending: the
            // five-second timer waits, then CheckForRestoreTicked reloads the page and polls
            // again.
            if (Browser.DocumentText.IndexOf("geplant") != -1)
            {
                _TimerCheckForRestore.Start();
                return;
            }

            OnProgressChanged(RestoreProgressInformation.RestoreCompleted);

            // IsRunning is cleared before OnRestoreCompleted, so a later Cancelled call reports
            // nothing.
            IsRunning = false;

            OnRestoreCompleted();
        }

        private void CheckForRestoreTicked(object sender, EventArgs e)
        {
            // Stopped on each tick so that each pending check leads to one reload, not one every
            // five seconds regardless.
            _TimerCheckForRestore.Stop();

            if (Cancel)
            {
                Cancelled();
                return;
            }

            // No Navigated handler here: the poll is attached directly and waits for the reloaded
            // page to finish before the status is checked again.
            _TimerSecond.Tick += new EventHandler(WaitForCheckForRestoreCompleted);
            _TimerSecond.Enabled = true;

            Browser.Navigate(RestoreToolUrl);
        }
    }
}
