using System;
using FennoLix.WebsiteBackupTool.Actions;
using System.Windows.Forms;
using mshtml;

namespace FennoLix.WebsiteBackupTool.Actions
{
    /// <summary>
    /// Browses to a page with a browser.
    /// </summary>
    public class BrowsePageHelper : IDisposable
    {
        #region Member

        /// <summary>
        /// The browser.
        /// </summary>
        private WebBrowser _Browser;

        /// <summary>
        /// The property cancel.
        /// </summary>
        private bool _Cancel;

        /// <summary>
        /// The timer to check.
        /// </summary>
        private Timer _TimerSecond;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether <see cref="BrowsePageHelper"/> is cancel.
        /// </summary>
        public bool Cancel
        {
            get { return _Cancel; }
            set { _Cancel = value; }
        }

        #endregion

        #region Events

        /// <summary>
        /// Occures when the page is loaded.
        /// </summary>
        public event EventHandler BrowseCompleted;

        /// <summary>
        /// Occures when cancelled.
        /// </summary>
        public event EventHandler BrowseCancelled;

        #endregion

        #region Methods

        /// <summary>
        /// Initializes a new instance of the <see cref="BrowsePageHelper"/> class.
        /// </summary>
        /// <param name="oBrowser">The browser.</param>
        public BrowsePageHelper(
            WebBrowser oBrowser)
        {
            if (oBrowser == null)
            {
                throw new ArgumentNullException("oBrowser");
            }

            // The browser
            _Browser =
                oBrowser;

            // Setup timer
            _TimerSecond =
                new Timer();

            _TimerSecond.Interval =
                1000;
        }

        /// <summary>
        /// Browse to an url.
        /// </summary>
        /// <param name="strUrl"></param>
        public void Browse(
            string strUrl)
        {
            // Start reading when the browser has finished.
            _Browser.Navigated +=
                new WebBrowserNavigatedEventHandler(
                    _Browser_Navigated);

            // Navigate.
            _Browser.Navigate(
                strUrl);
        }

        /// <summary>
        /// Submits a form.
        /// </summary>
        /// <param name="iElement">The form element.</param>
        public void SubmitForm(
            IHTMLFormElement iElement)
        {
            // Start reading when the browser has finished.
            _Browser.Navigated +=
                new WebBrowserNavigatedEventHandler(
                    _Browser_Navigated);

            // Submit
            iElement.submit();
        }

        /// <summary>
        /// The browser has navigated.
        /// </summary>
        /// <param name="sender">Information about the origin of the event.</param>
        /// <param name="e">The detailed information about the occurred event.</param>
        private void _Browser_Navigated(
            object sender, 
            WebBrowserNavigatedEventArgs e)
        {
            _Browser.Navigated -=
                new WebBrowserNavigatedEventHandler(
                    _Browser_Navigated);

            this._TimerSecond.Tick +=
                new EventHandler(this.WaitForBrowseFinished);

            this._TimerSecond.Enabled =
                true;
        }

        /// <summary>
        /// The second timer has ticked.
        /// </summary>
        /// <param name="sender">Information about the origin of the event.</param>
        /// <param name="e">The detailed information about the occurred event.</param>
        private void WaitForBrowseFinished(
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
                    new EventHandler(this.WaitForBrowseFinished);

                // Browsing completed
                this.OnBrowseCompleted();
            }
        }

        /// <summary>
        /// Raises the <see cref="E:BrowseCompleted"/> event.
        /// </summary>
        protected void OnBrowseCompleted()
        {
            if (this.BrowseCompleted != null)
            {
                this.BrowseCompleted(
                    this,
                    EventArgs.Empty);
            }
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
            if (_Browser.DocumentText.Length < 50)
            {
                return false;
            }

            // Skip the first 50 chars of the document
            string strLastChars =
                _Browser.DocumentText.Substring(50);

            return strLastChars.ToLower().IndexOf("</html>") != -1;
        }

        #region Cancelled

        /// <summary>
        /// The helper is cancelled.
        /// </summary>
        private void Cancelled()
        {
            // stop timer
            this._TimerSecond.Enabled =
                false;

            this._TimerSecond.Tick -=
                new EventHandler(this.WaitForBrowseFinished);

            this.OnBrowseCancelled();
        }

        /// <summary>
        /// Raises the <see cref="E:BrowseCancelled"/> event.
        /// </summary>
        protected void OnBrowseCancelled()
        {
            if (this.BrowseCancelled != null)
            {
                this.BrowseCancelled(
                    this,
                    EventArgs.Empty);
            }
        }

        #endregion

        /// <summary>
        /// Disposes this helper.
        /// </summary>
        #region IDisposable Members

        public void Dispose()
        {
            _Browser.Navigated -=
                new WebBrowserNavigatedEventHandler(
                    _Browser_Navigated);

            // Disposing stops the timer
            _TimerSecond.Dispose();

            this.BrowseCancelled =
                null;

            this.BrowseCompleted =
                null;
        }

        #endregion

        #endregion
    }
}
