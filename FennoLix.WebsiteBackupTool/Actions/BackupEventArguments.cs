/*
 * Carries the data for backup notifications: a progress stage, the byte counts of one download,
 * and an error reason. It also declares three delegate types that pass these arguments along with
 * the Backup that raised them.
 */
using System;

namespace FennoLix.WebsiteBackupTool.Actions
{
    /// <summary>
    /// LoginFailed and LoginSuccess are declared first, so their underlying values are 0 and 1.
    /// </summary>
    public enum BackupProgressInformation
    {
        LoginFailed,
        LoginSuccess,
        StartBackup,
        BackupCompleted,
        StartDownload,
        DownloadCompleted
    }

    public class BackupProgressChangeEventArgs : EventArgs
    {
        public BackupProgressInformation ProgressInformation;

        public BackupProgressChangeEventArgs(BackupProgressInformation eInformation)
        {
            ProgressInformation = eInformation;
        }
    }

    public class DownloadProgressArgs : EventArgs
    {
        public string Filename;
        public long TotalBytes;
        /// <summary>
        /// The constructor stores the values as given and never checks DownloadedBytes against
        /// TotalBytes.
        /// </summary>
        public long DownloadedBytes;

        public DownloadProgressArgs(string strFilename, long nTotalBytes, long nDownloadedBytes)
        {
            this.TotalBytes = nTotalBytes;
            this.DownloadedBytes = nDownloadedBytes;
            this.Filename = strFilename;
        }
    }

    /// <summary>
    /// Each handler gets the raising Backup as its first argument and the event data as its second.
    /// </summary>
    public delegate void BackupErrorOccuredEventHandler(Backup oSource, BackupErrorOccuredEventArgs oArgs);
    public delegate void DownloadProgressHandler(Backup oSource, DownloadProgressArgs oArgs);
    public delegate void BackupProgressChangeHandler(Backup oSource, BackupProgressChangeEventArgs oArgs);

    public class BackupErrorOccuredEventArgs : EventArgs
    {
        public string Reason;

        public BackupErrorOccuredEventArgs(string strReason)
        {
            this.Reason = strReason;
        }
    }
}
