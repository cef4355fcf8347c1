using System;
using System.Windows.Forms;
using Win32Mapi;

namespace FennoLix.WebsiteBackupTool.EMail
{
    /// <summary>
    /// Holds the ProgramData shared by the mail handlers and builds the mail text.
    /// </summary>
    public class BaseEMailHandler
    {
        private ProgramData m_oData;

        public ProgramData ProgramData
        {
            get
            {
                return this.m_oData;
            }
        }

        public BaseEMailHandler(ProgramData oData)
        {
            this.m_oData = oData;
        }

        /// <summary>
        /// Builds the plain-text body with CRLF line ends and tab-aligned labels; it includes the
        /// FTP and database passwords in clear text. The layout lists name and data center, then
        /// FTP access, then user path and subdomain, then database access, then the note and a
        /// signature with program name and version. A subdomain of "*" is written as "--alle--".
        /// SubDomain, DataBase and Entity must not be null, or building the text throws.
        /// </summary>
        public static string GetMailContent(IEntry oEntry)
        {
            return "--------------------------------------------------------\r\n" +
                String.Format("Name:\t\t\t{0}\r\n", oEntry.Entity.Name) +
                String.Format("Rechenzentrum:\t\t{0}\r\n", oEntry.Entity.DataCenter) +
                "--------------------------------------------------------\r\n" +
                String.Format("FTP Host:\t\t\t{0}\r\n", oEntry.Entity.Host) +
                String.Format("FTP Nutzer:\t\t{0}\r\n", oEntry.Entity.UserName) +
                String.Format("FTP Passwort:\t\t{0}\r\n", oEntry.Entity.UserPass) +
                String.Format("Benutzer-Id (Confixx):\t{0}\r\n", oEntry.Entity.UserId) +
                "--------------------------------------------------------\r\n" +
                String.Format("Nutzerpfad:\t\t\t{0}\r\n", oEntry.Entity.UserPath) +
                String.Format("Subdomain:\t\t\t{0}\r\n", oEntry.Entity.SubDomain.Replace("*", "--alle--")) +
                "--------------------------------------------------------\r\n" +
                String.Format("Datenbank-Host:\t\t{0}\r\n", oEntry.Entity.DataBase.Host) +
                String.Format("Datenbank-Name:\t\t{0}\r\n", oEntry.Entity.DataBase.Name) +
                String.Format("Datenbank-Nutzer:\t\t{0}\r\n", oEntry.Entity.DataBase.UserName) +
                String.Format("Datenbank-Passwort:\t\t{0}\r\n", oEntry.Entity.DataBase.Password) +
                "--------------------------------------------------------\r\n" +
                String.Format("Notiz:\r\n{0}\r\n", oEntry.Entity.Note) +
                "--------------------------------------------------------\r\n" +
                "-- " + ProgramInformation.Name + " " + "v" + ProgramInformation.Version + " | http://backuptool.example\r\n" +
                "--\r\n";
        }
    }
}
