/*
 * Declares a Restore subclass whose only member overrides the base StartRestore method.
 */
using System;

namespace FennoLix.WebsiteBackupTool.Actions
{
    public class HostEuropeRestore : Restore
    {
        public override void StartRestore()
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
