using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>
	/// Starts the servers the tests talk to, once for the whole run: the maker's server stand-in
	/// (ports 80 and 443), real FTP servers (pyftpdlib, port 21) and a real SMTP server (aiosmtpd, port 25),
	/// each on 127.0.0.1 (the second FTP server on 127.0.0.2) with folders under a temporary directory.
	/// </summary>
	public static class Servers
	{
		public const string FtpUser = "web1";
		public const string FtpPassword = "ftp-secret";
		public const string PanelPassword = "geheim";
		// A second FTP server on port 21 whose greeting and logon replies have several lines.
		public const string FtpMultiLineHost = "127.0.0.2";

		public static readonly string Root = Path.Combine(Path.GetTempPath(), "wbt-tests-" + Process.GetCurrentProcess().Id);
		public static readonly string Account = Path.Combine(Root, "account");
		public static readonly string UpdateFiles = Path.Combine(Root, "update-files");
		public static readonly string Reports = Path.Combine(Root, "reports");
		public static readonly string Mails = Path.Combine(Root, "mails");
		public static readonly string Stubs = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(Servers).Assembly.Location), "..", "stubs"));

		// Made and trusted by .ci/run for the maker's example host names.
		public const string Certificate = "/usr/local/share/ca-certificates/wbt-maker-server.crt";
		public const string CertificateKey = "/etc/ssl/private/wbt-maker-server.key";

		private static readonly List<Process> _Processes = new List<Process>();
		private static bool _Started;

		public static void Start()
		{
			lock (_Processes)
			{
				if (_Started)
					return;
				_Started = true;

				foreach (string strDir in new[] { Account, Path.Combine(Account, "backup"), Path.Combine(Account, "restore"), UpdateFiles, Reports })
					Directory.CreateDirectory(strDir);

				// Update files only over HTTPS; plain HTTP serves activation and error reports.
				Run(80, Path.Combine(Stubs, "maker_server.py") + " --port 80 --files " + Path.Combine(Root, "no-files") + " --reports " + Reports);
				Run(443, Path.Combine(Stubs, "maker_server.py") + " --port 8090 --files " + UpdateFiles + " --reports " + Reports + " --cert " + Certificate + " --key " + CertificateKey);
				Run(21, "-m pyftpdlib -i 127.0.0.1 -p 21 -w -u " + FtpUser + " -P " + FtpPassword + " -d " + Account);
				Run(21, "-c \"from pyftpdlib import authorizers, handlers, servers; a = authorizers.DummyAuthorizer(); a.add_user('" + FtpUser + "', '" + FtpPassword + "', '" + Account
					+ "', msg_login='Willkommen ' * 10); handlers.FTPHandler.authorizer = a; handlers.FTPHandler.banner = 'Hallo ' * 20; servers.FTPServer(('" + FtpMultiLineHost + "', 21), handlers.FTPHandler).serve_forever()\"", FtpMultiLineHost);
				Run(8081, Path.Combine(Stubs, "confixx_panel.py") + " --port 8081 --user web1 --password " + PanelPassword + " --account " + Account + " --delay 1");
				Run(8082, Path.Combine(Stubs, "confixx_panel.py") + " --port 8082 --user web1 --password " + PanelPassword + " --account " + Account + " --version 2.0");
				Run(25, "-m aiosmtpd -n -l 127.0.0.1:25 -c aiosmtpd.handlers.Mailbox " + Mails);

				AppDomain.CurrentDomain.DomainUnload += delegate { Stop(); };
				AppDomain.CurrentDomain.ProcessExit += delegate { Stop(); };
			}
		}

		private static void Stop()
		{
			foreach (Process oProcess in _Processes)
				try { oProcess.Kill(); } catch (InvalidOperationException) { }
		}

		private static void Run(int nPort, string strArguments, string strHost = "127.0.0.1")
		{
			ProcessStartInfo oInfo = new ProcessStartInfo("/usr/bin/python3", strArguments);
			oInfo.UseShellExecute = false;
			oInfo.RedirectStandardError = true;
			oInfo.RedirectStandardOutput = true;
			Process oProcess = Process.Start(oInfo);
			oProcess.BeginErrorReadLine();
			oProcess.BeginOutputReadLine();
			_Processes.Add(oProcess);

			for (int nTry = 0; nTry < 100; nTry++)
			{
				try
				{
					using (new TcpClient(strHost, nPort))
						return;
				}
				catch (SocketException)
				{
					Thread.Sleep(100);
				}
			}
			throw new InvalidOperationException("server on port " + nPort + " did not start: " + strArguments);
		}
	}
}
