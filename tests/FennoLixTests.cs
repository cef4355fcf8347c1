using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using FennoLix.Activation;
using FennoLix.Error;
using FennoLix.FTPConnection;
using FennoLix.Packager;
using FennoLix.SingleInstance;
using FennoLix.Streams;
using FennoLix.Updater;
using Xunit;

namespace Tests
{
	public class FennoLixTests
	{
		public FennoLixTests()
		{
			Servers.Start();
		}

		[Fact]
		public void FtpConnectionRunsEveryCommand()
		{
			byte[] aoContent = Encoding.ASCII.GetBytes("Hallo FTP " + Guid.NewGuid());

			using (Connection oConnection = new Connection("127.0.0.1", Servers.FtpUser, Servers.FtpPassword))
			{
				oConnection.CreateDirectory("ftptest");
				oConnection.ChangeDirectory("ftptest");
				oConnection.StoreFile("a.txt", new MemoryStream(aoContent), aoContent.Length);

				Assert.Equal(aoContent.Length, oConnection.GetSize("a.txt"));
				Assert.True(oConnection.FileExists("a.txt"));
				Assert.Contains("a.txt", oConnection.ListDirectory());

				MemoryStream oLoaded = new MemoryStream();
				oConnection.LoadFile("a.txt", oLoaded);
				Assert.Equal(aoContent, oLoaded.ToArray());

				oConnection.Chmod("a.txt", "644");
				oConnection.DeleteFile("a.txt");
				Assert.False(oConnection.FileExists("a.txt"));
				oConnection.ChangeDirectory("..");
				oConnection.DeleteDirectory("ftptest");
				Assert.False(oConnection.DirectoryExists("ftptest"));
			}
			Assert.False(Directory.Exists(Path.Combine(Servers.Account, "ftptest")));
		}

		[Fact]
		public void FtpConnectionRefusesWrongLogonAndCommands()
		{
			Assert.Throws<FTPException>(() => new Connection("127.0.0.1", Servers.FtpUser, "wrong"));

			using (Connection oConnection = new Connection("127.0.0.1", Servers.FtpUser, Servers.FtpPassword))
			{
				Assert.Throws<FTPException>(() => oConnection.DeleteFile("missing.txt"));
				Assert.Throws<FTPException>(() => oConnection.ChangeDirectory("missing"));
				oConnection.Noop();
			}
		}

		[Fact]
		public void PackageRoundTripAndChangedByteRefused()
		{
			MemoryStream oStream = new MemoryStream();
			PackageWriter oWriter = new PackageWriter(2, oStream);
			oWriter.WriteBlock("eins", Encoding.UTF8.GetBytes("erster Block"));
			oWriter.WriteBlock("zwei", new byte[] { 1, 2, 3 });
			Assert.Throws<InvalidOperationException>(() => oWriter.WriteBlock("drei", new byte[1]));
			byte[] aoPackage = oStream.ToArray();

			PackageReader oReader = new PackageReader(new MemoryStream(aoPackage));
			Block oFirst = oReader.ReadBlock();
			Assert.Equal("eins", oFirst.Code);
			Assert.Equal("erster Block", Encoding.UTF8.GetString(oFirst.Content));
			Assert.Equal(new byte[] { 1, 2, 3 }, oReader.ReadBlock().Content);
			Assert.False(oReader.HasNextBlock);

			// The content of the first block starts after header (8), code length (4), "eins" (4) and length (4).
			aoPackage[20] ^= 0xFF;
			Assert.Throws<InvalidDataException>(() => new PackageReader(new MemoryStream(aoPackage)).ReadBlock());
		}

		[Fact]
		public void ByteBufferStreamGrowsAndSeeks()
		{
			ByteBufferStream oStream = new ByteBufferStream(2);
			oStream.Write(new byte[] { 1, 2, 3, 4, 5 }, 0, 5);
			Assert.Equal(5, oStream.Length);

			oStream.Seek(1, SeekOrigin.Begin);
			byte[] aoRead = new byte[10];
			Assert.Equal(4, oStream.Read(aoRead, 0, 10));
			Assert.Equal(new byte[] { 2, 3, 4, 5 }, aoRead.Take(4).ToArray());
			Assert.False(oStream.CanRead);
			Assert.Equal(1, oStream.Seek(-4, SeekOrigin.End));
			Assert.Throws<ArgumentException>(() => oStream.Position = 6);
		}

		[Fact]
		public void CheckForUpdatesComparesListedFiles()
		{
			string strFile = Path.Combine(Servers.Root, "local.txt");
			File.WriteAllText(strFile, "12345");
			string strUrl = "http://www.backup-updates.example/mgmt/files/check.xml";
			string strXml = "<updateinformation><files><file filename=\"{0}\" length=\"{1}\" version=\"1.0.0.0\" path=\"x\"/></files></updateinformation>";

			File.WriteAllText(Path.Combine(Servers.UpdateFiles, "check.xml"), string.Format(strXml, strFile, 5));
			Assert.False(new CheckForUpdates(strUrl).IsUpdatePossible());

			File.WriteAllText(Path.Combine(Servers.UpdateFiles, "check.xml"), string.Format(strXml, strFile, 3000000000L));
			Assert.True(new CheckForUpdates(strUrl).IsUpdatePossible());

			File.WriteAllText(Path.Combine(Servers.UpdateFiles, "check.xml"), string.Format(strXml, strFile + ".missing", 5));
			Assert.True(new CheckForUpdates(strUrl).IsUpdatePossible());
		}

		[Fact]
		public void ActivationIsRefusedByTheServer()
		{
			Assert.False(ProductActivation.IsActivated("LIC-1", "", "Backixx"));
			Assert.False(ProductActivation.IsActivated("LIC-1", "falsch", "Backixx"));

			string strResult = "nicht gelaufen";
			Ui.Run(delegate
			{
				var oCaptions = Ui.WithDialogs(
					() => strResult = ProductActivation.ActivateProduct(null, "KEY-123", "Backixx", 7),
					oForm => { if (!(oForm is ActivationForm)) oForm.Close(); });
				Assert.Equal("Aktivierung fehlgeschlagen", oCaptions[oCaptions.Count - 1]);
			});
			Assert.Null(strResult);
		}

		[Fact]
		public void ErrorReportIsSentToTheServer()
		{
			int nBefore = Directory.GetFiles(Servers.Reports).Length;

			Ui.Run(delegate
			{
				Ui.WithDialogs(() => new ErrorReporting(new InvalidOperationException("Testfehler"), "LIC-42").ShowErrorReportDialog(),
					oForm =>
					{
						if (oForm is ErrorReportingForm)
						{
							Ui.Find<TextBox>(oForm, "txtMessage").Text = "Es hakt beim Backup";
							Ui.Find<Button>(oForm, "btnSend").PerformClick();
						}
						else
							oForm.Close();
					});
			});

			string[] astrReports = Directory.GetFiles(Servers.Reports).OrderBy(f => f).ToArray();
			Assert.Equal(nBefore + 1, astrReports.Length);
			string strReport = File.ReadAllText(astrReports.Last());
			Assert.Contains("Es hakt beim Backup", strReport);
			Assert.Contains("serial: LIC-42", strReport);
			Assert.Contains("Testfehler", strReport);
		}

		[Fact]
		public void SingleInstanceHandsArgumentsToTheFirst()
		{
			using (SingleInstanceChecker oFirst = new SingleInstanceChecker("TestProgram"))
			using (SingleInstanceChecker oSecond = new SingleInstanceChecker("TestProgram"))
			{
				Assert.False(oFirst.IsAnotherInstanceRunning);
				Assert.True(oSecond.IsAnotherInstanceRunning);

				InstanceOpenedEventArgs oReceived = null;
				var oDone = new System.Threading.ManualResetEvent(false);
				oFirst.InstanceOpened += (oSrc, oArgs) => { oReceived = oArgs; oDone.Set(); };
				oSecond.SendArguments(new[] { "/tmp/ein profil.bxml" });

				Assert.True(oDone.WaitOne(5000));
				Assert.Equal(new[] { "/tmp/ein profil.bxml" }, oReceived.Arguments);
			}
		}
	}
}
