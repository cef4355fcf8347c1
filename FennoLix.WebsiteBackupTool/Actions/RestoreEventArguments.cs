/*
 * Holds the restore counterparts of the backup notifications: a progress stage wrapped in event
 * args, and three delegate types whose first argument is the raising Restore.
 */
using System;

namespace FennoLix.WebsiteBackupTool.Actions
{
    /// <summary>
    /// Upload comes before login here, so StartUpload has the underlying value 0.
    /// </summary>
    public enum RestoreProgressInformation
    {
        StartUpload,
        UploadCompleted,
        LoginFailed,
        LoginSuccess,
        StartRestore,
        RestoreCompleted
    }

    public class RestoreProgressChangeEventArgs : EventArgs
    {
        public RestoreProgressInformation ProgressInformation;

        public RestoreProgressChangeEventArgs(RestoreProgressInformation eInformation)
        {
            ProgressInformation = eInformation;
        }
    }

    public delegate void RestoreErrorOccuredEventHandler(Restore oSource, RestoreErrorOccuredEventArgs oArgs);
    public delegate void UploadProgressHandler(Restore oSource, UploadProgressArgs oArgs);
    public delegate void RestoreProgressChangeHandler(Restore oSource, RestoreProgressChangeEventArgs oArgs);
}
