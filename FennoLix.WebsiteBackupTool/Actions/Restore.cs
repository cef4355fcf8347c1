using System;
using System.Windows.Forms;
using System.Threading;
using mshtml;
using FennoLix;

namespace FennoLix.WebsiteBackupTool.Actions
{
   public class UploadProgressArgs : EventArgs
   {
      public string Filename;
      public long TotalBytes;
      public long UploadedBytes;
      /// <summary>
      /// The third argument holds the bytes uploaded so far.
      /// </summary>
      public UploadProgressArgs(string strFilename, long nTotalBytes, long nDownloadedBytes)
      {
         Filename = strFilename;
         TotalBytes = nTotalBytes;
         UploadedBytes = nDownloadedBytes;
      }
   }
   public class RestoreErrorOccuredEventArgs : EventArgs
   {
      public string Reason;

      public RestoreErrorOccuredEventArgs(string strReason)
      {
         Reason = strReason;
      }
   }
   /// <summary>
   /// Performs a website restore.
   /// </summary>
   public abstract class Restore
   {
      private WebBrowser _Browser;
      private Profile _Profile;
      private ProgramData _ProgramData;
      private RestorePoint _RestorePoint;
      /// <summary>
      /// Cancel is polled by the running restore; it is never reset here, so a cancelled action
      /// must not be started again as is.
      /// </summary>
      private bool _Cancel = false;
      private bool _IsRunning = false;
      
      public event EventHandler RestoreCompleted;

      public event EventHandler RestoreCancelled;

      public event RestoreErrorOccuredEventHandler ErrorOccured;

      public event UploadProgressHandler Uploading;

      public event RestoreProgressChangeHandler ProgressChanged;

      protected Restore()
      {
      }

      #region Properties
      /// <summary>
      /// Returns if this restore action is currently running.
      /// </summary>
      public bool IsRunning
      {
         get { return _IsRunning; }
         set { _IsRunning = value; }
      }
      /// <summary>
      /// The associated Browser Control.
      /// </summary>
      public WebBrowser Browser
      {
         get { return _Browser; }
         set { _Browser = value; }
      }
      /// <summary>
      /// The associated profile to which data will be restored.
      /// </summary>
      public Profile Profile
      {
         get { return _Profile; }
         set { _Profile = value; }
      }
      /// <summary>
      /// The Program Data.
      /// </summary>
      public ProgramData ProgramData
      {
         get { return _ProgramData; }
         set { _ProgramData = value; }
      }
      /// <summary>
      /// If true this restore will stop at the closest position possible.
      /// </summary>
      public bool Cancel
      {
         get { return _Cancel; }
         set { _Cancel = value; }
      }
      /// <summary>
      /// The RestorePoint from which to do the restore.
      /// </summary>
      public RestorePoint RestorePoint
      {
         get { return _RestorePoint; }
         set { _RestorePoint = value; }
      }
      /// <summary>
      /// Returns the directory in which the backups of the profile are stored.
      /// </summary>
      public string ArchiveDirectory
      {
         // A new ProfileHandler is built on each read, so the path reflects the current Profile
         // and ProgramData and fails if either is unset.
         get
         {
            ProfileHandler oProfileHandler = new ProfileHandler(ProgramData);
            return oProfileHandler.GetArchiveDirectoryOfProfile(Profile);
         }
      }
      #endregion

      #region Methods
      /// <summary>
      /// Returns all restorepoints for our archive.
      /// </summary>
      public RestorePoint[] GetRestorePoints()
      {
         // Restore points are looked up anew on each call rather than cached.
         ProfileHandler oProfileHandler = new ProfileHandler(ProgramData);
         return oProfileHandler.GetRestorePoints(Profile);
      }
      /// <summary>
      /// Called when progress has changed.
      /// </summary>
      protected void OnProgressChanged(RestoreProgressInformation eInformation)
      {
         // Each raise checks for subscribers first, because raising an event with no handlers
         // attached would throw.
         if ( ProgressChanged != null )
            ProgressChanged(this, new RestoreProgressChangeEventArgs(eInformation));
      }
      /// <summary>
      /// Called when an error hast just occured.
      /// </summary>
      protected void OnErrorOccured(string strError)
      {
         // Setting the cancel flag on error also stops the restore loop at its next check, so an
         // error ends the run without a separate cancel call.
         _IsRunning = false;
         _Cancel = true;
         if (ErrorOccured != null)
            ErrorOccured(this, new RestoreErrorOccuredEventArgs(strError));
      }
      /// <summary>
      /// Called when uploading progress was made.
      /// </summary>
      protected void OnUploading(string strFilename, long nSize, long nRead)
      {
         if ( Uploading != null )
            Uploading(this, new UploadProgressArgs(strFilename, nSize, nRead));
      }
      /// <summary>
      /// Fired when Restore was cancelled.
      /// </summary>
      protected void OnRestoreCancelled()
      {
         // IsRunning is cleared only when a cancel handler is attached; without one the action
         // keeps reporting itself as running.
         if (RestoreCancelled != null)
         {
            IsRunning = false;
            RestoreCancelled(this, EventArgs.Empty);
         }
      }
      /// <summary>
      /// Fired when restore successfully completed all its operations.
      /// </summary>
      protected void OnRestoreCompleted()
      {
         // IsRunning is not cleared on completion, so the restore implementation must reset it
         // itself.
         if (RestoreCompleted != null)
         {
            RestoreCompleted(this, EventArgs.Empty);
         }
      }
      /// <summary>
      /// Starts the restore.
      /// </summary>
      public abstract void StartRestore();
      /// <summary>
      /// A user called cancel.
      /// Set the cancel flag. The OnRestoreCancelled is fired by the restore
      /// itself.
      /// </summary>
      public void DoCancel()
      {
         Cancel = true;

         // Only an idle restore is reported as cancelled here; while the restore thread runs, the
         // flag alone is set and the restore raises the event itself.
         if (_IsRunning == false && RestoreCancelled != null)
         {
            // This means someone hit cancel when the restore
            // was initialized yet not started its thread.
            Browser.Invoke( new ThreadStart( delegate()
            {
               RestoreCancelled(this, new EventArgs());
            }));
         }
      }
      #endregion

      #region Static Methods
      /// <summary>
      /// Picks the restore implementation from the control panel type of the profile; the returned
      /// action still needs Browser, Profile, ProgramData and RestorePoint set before StartRestore.
      /// </summary>
      public static Restore CreateRestoreForProfile(Profile oProfile)
      {
         switch (oProfile.ProfileType)
         {
            case ProfileType.Confixx:
               return new ConfixxRestore();
            case ProfileType.HostEurope:
               return new HostEuropeRestore();
            default:
               // Any profile type without its own restore class ends here with a localized message
               // instead of a null result.
               throw new InvalidOperationException(LocalizationELVAZO.Restore_UnknownProfileType);
         }
      }
      #endregion
   }
}
