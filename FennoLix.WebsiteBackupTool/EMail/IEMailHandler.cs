/*
 * Sends a profile or a profile folder by mail on behalf of a control.
 */
using System.Windows.Forms;

namespace FennoLix.WebsiteBackupTool.EMail
{
    public interface IEMailHandler
    {
        void SendProfile(Control oForm, Profile oProfile);
        void SendProfileFolder(Control oForm, ProfileFolder oProfileFolder);
    }
}
