/*
 * Drives a login to a hosting provider's customer web site through the shared WebBrowser as a
 * chain of page loads. StartBackup opens the login page, and each BrowseCompleted handler then
 * disposes the current BrowsePageHelper and checks Cancel. Only after that does it build a new
 * helper wired to the next step and start the next load. The login step fills the customer number
 * and password from the Profile and submits the form.
 */
using System;
using System.Windows.Forms;
using mshtml;
using FennoLix;

namespace FennoLix.WebsiteBackupTool.Actions
{
	/// <summary>
	/// Zusammenfassung für HostEuropeBackup.
	/// </summary>
	public class HostEuropeBackup : Backup
	{
		private BrowsePageHelper _Helper;

		public HostEuropeBackup(WebBrowser oBrowser, Profile oProfile, ProgramData oData)
			: base(oBrowser, oProfile, oData)
		{
			
		}

		#region Overrides

		public override void StartBackup()
		{
			this._Helper = new BrowsePageHelper(this.Browser);
			this._Helper.BrowseCompleted += new EventHandler(NavigationToKISFinished);
			this._Helper.Browse("https://kis.hosteurope.de");
		}

		#region Steps

		void NavigationToKISFinished(object sender, EventArgs e)
		{
			// The helper is used once: a fresh one is created for each following step, so every
			// handler fires for one page load only.
			this._Helper.Dispose();

			// Cancel is looked at only between page loads; Cancelled raises BackupCancelled just
			// when IsRunning was still true.
			if(this.Cancel)
			{
				this.Cancelled();
				return;
			}

			this._Helper = new BrowsePageHelper(this.Browser);
			this._Helper.BrowseCompleted += new EventHandler(LoginDone);

			HtmlElement element = this.Browser.Document.All["kdnummer"];
			if(element == null)
			{
				this.HandleInvalidLoginForm();
				return;
			}

			IHTMLInputElement inputElement = element.DomElement as IHTMLInputElement;
			inputElement.value = this.Profile.WebUsername;

			element = this.Browser.Document.All["passwd"];
			if(element == null)
			{
				this.HandleInvalidLoginForm();
				return;
			}

			inputElement = element.DomElement as IHTMLInputElement;
			inputElement.value = this.Profile.WebPassword;

			element = this.Browser.Document.All["f"];
			IHTMLFormElement form = element != null ? element.DomElement as IHTMLFormElement : null;
			if(form == null)
			{
				this.HandleInvalidLoginForm();
				return;
			}

			this._Helper.SubmitForm(form);
			
			
		}

		void LoginDone(object sender, EventArgs e)
		{
			this._Helper.Dispose();

			if(this.Cancel)
			{
				this.Cancelled();
				return;
			}
			
			// A returned page that still contains "Login" counts as a rejected login;
			// OnErrorOccured also clears IsRunning and sets Cancel.
			if(this.Browser.DocumentText.IndexOf("Login") != -1)
			{
				this.OnProgressChanged(BackupProgressInformation.LoginFailed);
				this.OnErrorOccured(LocalizationELVAZO.Backup_HosteuropeLoginWrong);
				return;
			}

			this.OnProgressChanged(BackupProgressInformation.LoginSuccess);

			this.OnLoginCompleted();

			// With OnlyLogin set, the chain ends after LoginCompleted.
			if(!this.OnlyLogin)
			{
				this._Helper = new BrowsePageHelper(this.Browser);
				this._Helper.BrowseCompleted += new EventHandler(MenuWebhostingOpened);

				this._Helper.Browse("https://kis.hosteurope.de/administration/webhosting/?mode=1");
			}
		}

		void MenuWebhostingOpened(object sender, EventArgs e)
		{

		}

		#endregion

		#endregion

		#region Hilfsmethoden

		private void HandleInvalidLoginForm()
		{
			this.OnErrorOccured(LocalizationELVAZO.Hosteurope_UnknownForm);
		}

		#endregion
	}
}
