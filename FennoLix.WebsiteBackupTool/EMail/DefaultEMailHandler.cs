/*
 * Handles e-mail requests without sending anything: for either a profile or a profile folder it
 * only shows a localized information box owned by the given control.
 */
using System.Windows.Forms;

namespace FennoLix.WebsiteBackupTool.EMail
{
    public class DefaultEMailHandler : IEMailHandler
    {
        public void SendProfile(Control oForm, Profile oProfile)
        {
            ShowMessage(oForm);
        }

        public void SendProfileFolder(Control oForm, ProfileFolder oProfileFolder)
        {
            ShowMessage(oForm);
        }

        private void ShowMessage(Control oForm)
        {
            MessageBox.Show(oForm, LocalizationELVAZO.DefaultEMailHandler_Info,
                LocalizationELVAZO.DefaultEMailHandler_InfoTitle);
        }
    }
}
