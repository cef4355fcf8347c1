/*
 * Carries a failed version read's reason text and exception to VersionInformationFailed
 * subscribers; UpdateHandler fills Reason with the exception's message.
 */
using System;

namespace OnlineUpdater
{
    /// <summary>
    /// VersionInformationFailedArgs
    /// </summary>
    public class VersionInformationFailedArgs : System.EventArgs
    {
        public string Reason;
        public Exception Exception;

        public VersionInformationFailedArgs(string strReason, Exception oException)
        {
            Reason = strReason;
            Exception = oException;
        }
    }
}
