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

		public static String GetMailContent(Profile oProfile)
		{
			// A single profile gets the same "- " prefix as folder lists, but no line break.
			String strMailContent = String.Format(LocalizationELVAZO.EMailHandler_DefaultContent, "- " + oProfile.Name);

			return strMailContent;
		}

		public static String GetMailContent(ProfileFolder oProfileFolder)
		{
			StringBuilder oBuilder = new StringBuilder();
			BuildupProfilenames(oBuilder, oProfileFolder);
			String strMailContent = String.Format(LocalizationELVAZO.EMailHandler_DefaultContent, oBuilder.ToString());

			return strMailContent;
		}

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

		public String GetAttachmentContent(Profile oProfile, String strPassword)
		{
			using(MemoryStream oStream = new MemoryStream())
			{
				using(StreamWriter oWriter = new StreamWriter(oStream, Encoding.UTF8))
				{
					ProgramData.ExportProfile(oProfile, oWriter, strPassword);
					// GetBuffer can be longer than the data, so only Length bytes are decoded. The
					// writer is not flushed here, so output still buffered in it is not read.
					String strContent = Encoding.UTF8.GetString(oStream.GetBuffer(), 0, (Int32)oStream.Length);
					return strContent;
				}
			}
		}

		public String GetAttachmentContent(ProfileFolder oProfileFolder, String strPassword)
		{
			using(MemoryStream oStream = new MemoryStream())
			{
				using(StreamWriter oWriter = new StreamWriter(oStream, Encoding.UTF8))
				{
					ProgramData.ExportProfileFolder(oProfileFolder, oWriter, strPassword);
					// Same buffer and length rule as the single-profile export.
					String strContent = Encoding.UTF8.GetString(oStream.GetBuffer(), 0, (Int32)oStream.Length);
					return strContent;
				}
			}
		}
	}
}
