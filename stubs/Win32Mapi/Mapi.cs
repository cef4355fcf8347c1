// Stand-in for the Windows mail client reached through MAPI (Win32Mapi.Mapi), which is not here.
// Each sent message is written to the outbox folder named by the environment variable
// MAPI_OUTBOX (default: <temp>/mapi-outbox): one folder per message holding message.txt
// (subject and body) and a copy of each attached file. As a mail client does, it sends only when
// the compose dialog is asked for (the user enters the recipient there); without the dialog and
// with no recipient nothing is sent and Send returns false.
using System;
using System.Collections.Generic;
using System.IO;

namespace Win32Mapi
{
	public class Mapi
	{
		private readonly List<string> _Attachments = new List<string>();
		private bool _LoggedOn;

		public static string OutboxFolder
		{
			get
			{
				string strFolder = Environment.GetEnvironmentVariable("MAPI_OUTBOX");
				return string.IsNullOrEmpty(strFolder) ? Path.Combine(Path.GetTempPath(), "mapi-outbox") : strFolder;
			}
		}

		public bool Logon(IntPtr hWnd)
		{
			_LoggedOn = true;
			return true;
		}

		public void Attach(string strPath)
		{
			_Attachments.Add(strPath);
		}

		public bool Send(string strSubject, string strText, bool bShowDialog)
		{
			if (!_LoggedOn || !bShowDialog)
				return false;

			string strMessage = Path.Combine(OutboxFolder, DateTime.Now.ToString("yyyyMMdd-HHmmss-") + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(strMessage);
			File.WriteAllText(Path.Combine(strMessage, "message.txt"), "Subject: " + strSubject + Environment.NewLine + Environment.NewLine + strText);

			foreach (string strAttachment in _Attachments)
				File.Copy(strAttachment, Path.Combine(strMessage, Path.GetFileName(strAttachment)));

			_Attachments.Clear();
			return true;
		}

		public void Logoff()
		{
			_LoggedOn = false;
		}
	}
}
