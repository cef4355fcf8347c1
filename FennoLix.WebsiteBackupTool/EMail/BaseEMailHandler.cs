/*
 * Builds the text for backup e-mails: a body that lists profile names through the localized
 * default-content template, a detail block for one entry, and attachment text made by exporting
 * profiles. The static formatters need only their argument. The attachment methods are instance
 * methods because they export through the ProgramData given to the constructor.
 */
using System;
using System.IO;
using System.Net.Mail;
using System.Text;

namespace FennoLix.WebsiteBackupTool.EMail
{
	public class BaseEMailHandler
	{
		private ProgramData _ProgramData;
		public ProgramData ProgramData
		{
			get
			{
				return _ProgramData;
			}
		}

		public BaseEMailHandler(ProgramData oData)
		{
			_ProgramData = oData;
		}

		/// <summary>
		/// A single profile gives one "- name" line with no trailing line break. The folder
		/// overload ends every name with a line break.
		/// </summary>
		public static String GetMailContent(Profile oProfile)
		{
			return String.Format(LocalizationELVAZO.EMailHandler_DefaultContent, "- " + oProfile.Name);
		}

		public static String GetMailContent(ProfileFolder oProfileFolder)
		{
			StringBuilder oBuilder = new StringBuilder();
			BuildupProfilenames(oBuilder, oProfileFolder);
			return String.Format(LocalizationELVAZO.EMailHandler_DefaultContent, oBuilder.ToString());
		}

		/// <summary>
		/// Walks the tree depth-first, listing a folder's own profiles before recursing into each
		/// subfolder. For example, a folder holding A with a subfolder holding B yields "- A" then
		/// "- B". A tree with no profiles passes an empty string to the template.
		/// </summary>
		private static void BuildupProfilenames(StringBuilder oBuilder, ProfileFolder oProfileFolder)
		{
			foreach(Profile oProfile in oProfileFolder.Profiles)
			{
				oBuilder.AppendLine("- " + oProfile.Name);
			}

			foreach(ProfileFolder oSubFolder in oProfileFolder.Folders)
			{
				BuildupProfilenames(oBuilder, oSubFolder);
			}
		}

		/// <summary>
		/// Produces a fixed block of separator lines and tab-aligned labels with CRLF line endings.
		/// SubDomain and DataBase are dereferenced, so they must not be null. In SubDomain every
		/// "*" becomes "--alle--", so "*.shop" prints as "--alle--.shop".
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

		/// <summary>
		/// Exports the profile with the given password into memory as UTF-8 and decodes it back to
		/// a string. The StreamWriter writes the UTF-8 preamble first, so the decoded text starts
		/// with the byte-order-mark character.
		/// </summary>
		public String GetAttachmentContent(Profile oProfile, String strPassword)
		{
			using(MemoryStream oStream = new MemoryStream())
			{
				using(StreamWriter oWriter = new StreamWriter(oStream, Encoding.UTF8))
				{
					ProgramData.ExportProfile(oProfile, oWriter, strPassword);
					// Output still buffered in the writer reaches the stream first. GetBuffer can be
					// longer than the data, so only Length bytes are decoded.
					oWriter.Flush();
					return Encoding.UTF8.GetString(oStream.GetBuffer(), 0, (Int32)oStream.Length);
				}
			}
		}

		/// <summary>
		/// Works like the single-profile version, but exports the whole folder through
		/// ExportProfileFolder.
		/// </summary>
		public String GetAttachmentContent(ProfileFolder oProfileFolder, String strPassword)
		{
			using(MemoryStream oStream = new MemoryStream())
			{
				using(StreamWriter oWriter = new StreamWriter(oStream, Encoding.UTF8))
				{
					ProgramData.ExportProfileFolder(oProfileFolder, oWriter, strPassword);
					// Same flush, buffer and length rule as the single-profile export.
					oWriter.Flush();
					return Encoding.UTF8.GetString(oStream.GetBuffer(), 0, (Int32)oStream.Length);
				}
			}
		}
	}
}
