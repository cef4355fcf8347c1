/*
 * Sends a profile or a profile folder through the desktop mail client using MAPI. Each call writes
 * the item to a temporary file with ProfileHandler, hides the top-level window, and runs the MAPI
 * logon, attach, send and logoff steps on the control's UI thread through Invoke. The subject is
 * formatted from the item's name, and the body comes from the inherited GetMailContent. A finally
 * block shows the window again, even if a MAPI call throws.
 */
using FennoLix.WebsiteBackupTool.Actions;
using System;
using System.Windows.Forms;
using Win32Mapi;

namespace FennoLix.WebsiteBackupTool.EMail
{
    public class ClientEMailHandler : BaseEMailHandler, IEMailHandler
    {
        public ClientEMailHandler(ProgramData oData) : base(oData)
        {
        }

        public void SendProfile(Control oForm, Profile oProfile)
        {
            ProfileHandler oHandler = new ProfileHandler(ProgramData);
            string strFilename = oHandler.StoreInTemporaryFile(oProfile);

            // The window stays hidden while the mail client's dialog is open.
            oForm.TopLevelControl.Visible = false;
            try
            {
                // Invoke is synchronous, so the window is shown again only after Logoff returns.
                oForm.Invoke(new System.Threading.ThreadStart(delegate
                {
                    Mapi oMapi = new Mapi();
                    oMapi.Logon(IntPtr.Zero);
                    oMapi.Attach(strFilename);
                    // The last argument asks for the mail client's compose dialog, where the user
                    // enters the recipient.
                    oMapi.Send(String.Format(LocalizationELVAZO.EMailHandler_DefaultSubject, oProfile.Name), GetMailContent(oProfile), true);
                    oMapi.Logoff();
                }));
            }
            finally
            {
                oForm.TopLevelControl.Visible = true;
            }
        }

        /// <summary>
        /// Follows the same steps as SendProfile, using a folder's file and name.
        /// </summary>
        public void SendProfileFolder(Control oForm, ProfileFolder oProfileFolder)
        {
            ProfileHandler oHandler = new ProfileHandler(ProgramData);
            string strFilename = oHandler.StoreInTemporaryFile(oProfileFolder);

            oForm.TopLevelControl.Visible = false;
            try
            {
                oForm.Invoke(new System.Threading.ThreadStart(delegate
                {
                    Mapi oMapi = new Mapi();
                    oMapi.Logon(IntPtr.Zero);
                    oMapi.Attach(strFilename);
                    oMapi.Send(String.Format(LocalizationELVAZO.EMailHandler_DefaultSubject, oProfileFolder.Name), GetMailContent(oProfileFolder), true);
                    oMapi.Logoff();
                }));
            }
            finally
            {
                oForm.TopLevelControl.Visible = true;
            }
        }
    }
}
