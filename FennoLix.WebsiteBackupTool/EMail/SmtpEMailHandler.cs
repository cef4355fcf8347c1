/*
 * Sends a Profile or ProfileFolder by SMTP as a file attachment. Both public methods build the
 * default mail body with the base GetMailContent and pass it to ShowDialog. There a dialog
 * collects recipient, subject, body and a keyword. The keyword goes into GetAttachmentContent, and
 * the resulting text is attached as UTF-8 bytes. The send runs in a delegate handed to
 * MailIsSendingForm, with an optional second send to a blind-copy address, and server, credentials
 * and sender come from ProgramData.
 */
using System;
using System.Windows.Forms;
using System.Net;
using System.Net.Mail;
using System.Text;
using System.Threading;
using System.IO;

namespace FennoLix.WebsiteBackupTool.EMail
{
    public class SmtpEMailHandler : BaseEMailHandler, IEMailHandler
    {
        /// <summary>
        /// The ProgramData is handed to the base class; SMTP server, credentials, sender and
        /// blind-copy address are read from it when sending.
        /// </summary>
        public SmtpEMailHandler(ProgramData oData)
            : base(oData)
        {
            
        }

        #region IEMailHandler Member

        /// <summary>
        /// The profile's name becomes both the dialog title and the attachment's file name stem.
        /// </summary>
        public void SendProfile(System.Windows.Forms.Control oForm, Profile oProfile)
        {
            string strMailContent = GetMailContent(oProfile);
            ShowDialog(oForm, oProfile.Name, strMailContent, oProfile);
        }

        public void SendProfileFolder(System.Windows.Forms.Control oForm, ProfileFolder oProfileFolder)
        {
            string strMailContent = GetMailContent(oProfileFolder);
            ShowDialog(oForm, oProfileFolder.Name, strMailContent, oProfileFolder);
        }

        #endregion

        /// <summary>
        /// strTitle also names the attachment; for example, a profile named Site is sent as
        /// Site.ixx. Nothing is sent unless the dialog returns OK.
        /// </summary>
        private void ShowDialog(Control oForm, string strTitle, string strMailContent, IHasName oSendingObject)
        {
            try
            {
                using (SmtpEMailForm oMailForm = new SmtpEMailForm())
                {
                    oMailForm.ProgramData = this.ProgramData;
                    oMailForm.Title = strTitle;
                    oMailForm.MailContent = strMailContent;
                    if (oMailForm.ShowDialog() == DialogResult.OK)
                    {
                        String strKeyWord = oMailForm.Keyword;
                        String strAttachmentContent = string.Empty;
                        // Only Profile and ProfileFolder produce content; any other IHasName
                        // leaves the attachment text empty.
                        if (oSendingObject is Profile)
                        {
                            strAttachmentContent = GetAttachmentContent((Profile)oSendingObject, strKeyWord);
                        }
                        if (oSendingObject is ProfileFolder)
                        {
                            strAttachmentContent = GetAttachmentContent((ProfileFolder)oSendingObject, strKeyWord);
                        }
                        // The stream backs the attachment and must stay open until both sends
                        // finish, so the whole send happens inside this using block.
                        byte[] aoContent = Encoding.UTF8.GetBytes(strAttachmentContent);
                        using (MemoryStream oStream = new MemoryStream(aoContent))
                        {
                            MailAddress oSmtpSender;
                            // A null or empty display name gives a bare address. MailAddress
                            // throws FormatException for an invalid sender, and the catch below
                            // shows that error.
                            if (ProgramData.SmtpShownName == string.Empty || ProgramData.SmtpShownName == null)
                                oSmtpSender = new MailAddress(ProgramData.SmtpSender);
                            else
                                oSmtpSender = new MailAddress(ProgramData.SmtpSender, ProgramData.SmtpShownName);

                            MailMessage oMessage = new MailMessage(oSmtpSender.ToString(), oMailForm.Recipient, oMailForm.Subject, oMailForm.MailContent);
                            oMessage.Attachments.Add(new Attachment(oStream, strTitle + ".ixx"));

                            // The delegate captures oMessage and oStream, so both must stay alive
                            // until oSendForm.ShowDialog returns; oMessage is disposed only after
                            // that.
                            ThreadStart oStart = delegate
                            {
                                SmtpClient oClient = new SmtpClient(ProgramData.SmtpServer);
                                oClient.Credentials = new NetworkCredential(ProgramData.SmtpUsername, ProgramData.SmtpPassword);
                                oClient.Send(oMessage);
                                // The blind copy is a separate second send, with the recipient
                                // list replaced and a suffix added to the subject, so the original
                                // recipient never sees that address.
                                if (ProgramData.SmtpBlindCopy != null && ProgramData.SmtpBlindCopy != string.Empty)
                                {
                                    oMessage.Subject += LocalizationELVAZO.SmtpEMailHandler_BlindCopySubject;
                                    oMessage.To.Clear();
                                    oMessage.To.Add(ProgramData.SmtpBlindCopy);
                                    // The first send read the attachment's stream to its end.
                                    oStream.Position = 0;
                                    oClient.Send(oMessage);
                                }
                                oClient.Dispose();
                            };
                            using (MailIsSendingForm oSendForm = new MailIsSendingForm())
                            {
                                oSendForm.BackgroundWork = oStart;
                                oSendForm.ShowSuccess = true;
                                oSendForm.ShowDialog(oForm);
                            }
                            oMessage.Dispose();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions thrown here are shown as a warning with their message and are not
                // rethrown, so callers of SendProfile and SendProfileFolder get no failure signal.
                MessageBox.Show(oForm, string.Format(LocalizationELVAZO.EMailHandler_Error, ex.Message), LocalizationELVAZO.EMailHandler_ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
