using System;
using System.Windows.Forms;

namespace FennoLix.WebsiteBackupTool.Actions
{
	/// <summary>
	/// Zusammenfassung für Backup.
	/// </summary>
	public abstract class Backup
	{
		#region Felder

		/// <summary>
		/// One run drives a single browser through a chain of page loads. The subclasses advance
		/// step by step from completion events.
		/// </summary>
		private WebBrowser _Browser;
		private Profile _Profile;
		private ProgramData _ProgramData;
		private DateTime _Created;

		private bool _Cancel;
		private bool _OnlyLogin;
		private bool _IsRunning;

		private string _ResultMessage = String.Empty;

		#endregion

		#region Eigenschaften

		public bool IsRunning
		{
			get { return this._IsRunning; }
			protected set { this._IsRunning = value; }
		}

		/// <summary>
		/// Set from outside. Each step checks it only after its page load completes, so cancelling
		/// takes effect at the next step.
		/// </summary>
		public bool Cancel
		{
			get { return this._Cancel; }
			set { this._Cancel = value; }
		}

		public bool OnlyLogin
		{
			get { return this._OnlyLogin; }
			set { this._OnlyLogin = value; }
		}

		public WebBrowser Browser
		{
			get { return this._Browser; }
		}

		public Profile Profile
		{
			get { return this._Profile; }
		}

		public ProgramData ProgramData
		{
			get { return this._ProgramData; }
		}

		public DateTime Created
		{
			get { return this._Created; }
		}

		public string ResultMessage
		{
			get { return this._ResultMessage; }
			set { this._ResultMessage = value; }
		}

		#endregion

		protected Backup(WebBrowser oBrowser, Profile oProfile, ProgramData oData)
		{
			this._Browser = oBrowser;
			this._Profile = oProfile;
			this._ProgramData = oData;
			this._Created = DateTime.Now;
		}


		#region Methoden

		public void DoCancel()
		{
			this._Cancel = true;
		}


		public abstract void StartBackup();

		#endregion

		#region Events

		#region BackupCancelled

		/// <summary>
		///     Occurs when the backup is Cancelled.
		/// </summary>
		public event EventHandler BackupCancelled;

		protected void OnProgressChanged(BackupProgressInformation eInformation)
		{
			if(this.ProgressChanged != null)
				this.ProgressChanged(this, new BackupProgressChangeEventArgs(eInformation));
		}

		/// <summary>
		/// Errors also set Cancel and clear IsRunning, so any step still pending stops at its next
		/// check.
		/// </summary>
		protected void OnErrorOccured(string strError)
		{
			this._IsRunning = false;
			this.Cancel = true;

			if( this.ErrorOccured != null)
				this.ErrorOccured(this, new BackupErrorOccuredEventArgs(strError));
		}



		
		/// <summary>
		///     Raises the <see cref="BackupCancelled"/> event.
		/// </summary>
		protected void OnBackupCancelled()
		{
			EventHandler handler = this.BackupCancelled;
			if( handler != null )
			{
				handler(this, EventArgs.Empty);
			}
		}

		#endregion


		#region LoginCompleted

		/// <summary>
		///     Occurs when the backup is LoginCompleted.
		/// </summary>
		public event EventHandler LoginCompleted;

		/// <summary>
		///     Raises the <see cref="LoginCompleted"/> event.
		/// </summary>
		protected void OnLoginCompleted()
		{
			if(this.LoginCompleted != null)
				this.LoginCompleted(this, EventArgs.Empty);
		}

		#endregion

		#region BackupCompleted

		/// <summary>
		///     Occurs when the backup is Completed.
		/// </summary>
		public event EventHandler BackupCompleted;

		/// <summary>
		///     Raises the <see cref="BackupCompleted"/> event.
		/// </summary>
		protected void OnBackupCompleted()
		{
			if(this.BackupCompleted != null)
				this.BackupCompleted(this, new EventArgs());
		}

		#endregion

		#region BackupDownload

		/// <summary>
		///     Occurs while a file of the backup is downloading.
		/// </summary>
		public event DownloadProgressHandler Downloading;

		/// <summary>
		///     Raises the <see cref="Downloading"/> event.
		/// </summary>
		protected void OnDownloading(string strFilename, long nSize, long nRead)
		{
			if(this.Downloading != null)
				this.Downloading(this, new DownloadProgressArgs(strFilename, nSize, nRead));
		}

		#endregion

		#region ErrorOccured

		/// <summary>
		///     Wird ausgelöst, wenn ein Fehler beim Datensicherungsvorgang Occured.
		/// </summary>
		public event BackupErrorOccuredEventHandler ErrorOccured;

		#endregion

		#region ProgressChanged

		/// <summary>
		///     Wird ausgelöst, wenn sich der Fortschritt beim Datensicherungsvorgang ändert.
		/// </summary>
		public event BackupProgressChangeHandler ProgressChanged;


		#endregion

		#endregion

		#region Factory-Methode

		/// <summary>
		/// Picks the subclass from the profile type. Unknown types throw instead of returning null.
		/// </summary>
		public static Backup CreateBackupForProfile(WebBrowser oBrowser, Profile oProfile, ProgramData oData)
		{
			switch(oProfile.ProfileType)
			{
				case ProfileType.Confixx :
					return new ConfixxBackup(oBrowser, oProfile, oData);

				case ProfileType.HostEurope :
					return new HostEuropeBackup(oBrowser, oProfile, oData);
				default:
					throw new InvalidOperationException(LocalizationELVAZO.Backup_UnknownProfileType);
			}

		}

		#endregion

		#region Hilfsmethoden

		/// <summary>
		/// BackupCancelled is raised only if a run was active. Repeated calls raise it at most
		/// once.
		/// </summary>
		protected void Cancelled()
		{
			bool bCancelling = this.IsRunning;
			this.IsRunning = false;

			if(bCancelling)
				this.OnBackupCancelled();
		}

		#endregion
	}
}
