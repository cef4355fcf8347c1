/*
 * Tests the FTP connection, the block package format, ByteBufferStream and the update check
 * against servers and folders prepared by Servers.Start. The FTP tests run every command on a
 * fresh folder, compare what comes back with what was sent, and check the folder on disk as well.
 * The package test writes two blocks, reads them back, reads them again through a stream that
 * returns at most three bytes a read, and then flips one content byte. The update test rewrites
 * check.xml in Servers.UpdateFiles before each check, so every result follows the lengths listed
 * there.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using FennoLix.FTPConnection;
using FennoLix.Packager;
using FennoLix.Streams;
using FennoLix.Updater;
using Xunit;

namespace Tests
{
	public class FennoLixTests
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so Servers.Start runs before every test in
		/// this class.
		/// </summary>
		public FennoLixTests()
		{
			Servers.Start();
		}

		[Fact]
		public void FtpConnectionRunsEveryCommand()
		{
			// The Guid gives each run different content, so bytes left from an earlier run cannot
			// match by chance.
			byte[] aoContent = Encoding.ASCII.GetBytes("Hallo FTP " + Guid.NewGuid());

			using (Connection oConnection = new Connection("127.0.0.1", Servers.FtpUser, Servers.FtpPassword))
			{
				// The steps depend on each other: the file is stored inside ftptest, is deleted
				// before the folder, and ".." leaves the folder before it is removed.
				oConnection.CreateDirectory("ftptest");
				Assert.True(oConnection.DirectoryExists("ftptest"));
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
			// Checks the account folder on disk as well, so the removal is confirmed outside the
			// FTP replies.
			Assert.False(Directory.Exists(Path.Combine(Servers.Account, "ftptest")));

			// This server greets and answers the logon with replies of several lines.
			using (Connection oConnection = new Connection(Servers.FtpMultiLineHost, Servers.FtpUser, Servers.FtpPassword))
				oConnection.Noop();
		}

		[Fact]
		public void FtpConnectionRefusesWrongLogonAndCommands()
		{
			// A wrong password makes the constructor throw, so there is no connection left to
			// dispose.
			Assert.Throws<FTPException>(() => new Connection("127.0.0.1", Servers.FtpUser, "wrong"));

			using (Connection oConnection = new Connection("127.0.0.1", Servers.FtpUser, Servers.FtpPassword))
			{
				Assert.Throws<FTPException>(() => oConnection.DeleteFile("missing.txt"));
				Assert.Throws<FTPException>(() => oConnection.ChangeDirectory("missing"));
				// Noop after two refused commands shows that the connection stays usable after an
				// error reply.
				oConnection.Noop();
			}
		}

		[Fact]
		public void PackageRoundTripAndChangedByteRefused()
		{
			MemoryStream oStream = new MemoryStream();
			// The third WriteBlock throws below, so the first argument caps this writer at two
			// blocks.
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
			// Reading through TrickleStream checks that a block still comes out whole when each
			// read returns at most three bytes.
			Assert.Equal("erster Block", Encoding.UTF8.GetString(new PackageReader(new TrickleStream(aoPackage)).ReadBlock().Content));

			// The content of the first block starts after header (8), code length (4), "eins" (4) and length (4).
			aoPackage[20] ^= 0xFF;
			// One changed content byte is enough to make ReadBlock throw InvalidDataException.
			Assert.Throws<InvalidDataException>(() => new PackageReader(new MemoryStream(aoPackage)).ReadBlock());
		}

		/// <summary>
		/// Returns at most three bytes a read, as a network stream may.
		/// </summary>
		private class TrickleStream : MemoryStream
		{
			public TrickleStream(byte[] aoData) : base(aoData) { }

			public override int Read(byte[] aoBuffer, int nOffset, int nCount)
			{
				// Asks the base stream for no more than three bytes, whatever the caller requests.
				return base.Read(aoBuffer, nOffset, Math.Min(nCount, 3));
			}
		}

		[Fact]
		public void ByteBufferStreamGrowsAndSeeks()
		{
			ByteBufferStream oStream = new ByteBufferStream(2);
			// Five bytes go into a stream that was constructed with 2, and Length must still be 5.
			oStream.Write(new byte[] { 1, 2, 3, 4, 5 }, 0, 5);
			Assert.Equal(5, oStream.Length);

			oStream.Seek(1, SeekOrigin.Begin);
			byte[] aoRead = new byte[10];
			// From position 1 only 4 of the 5 bytes remain, so a request for 10 returns 4.
			Assert.Equal(4, oStream.Read(aoRead, 0, 10));
			Assert.Equal(new byte[] { 2, 3, 4, 5 }, aoRead.Take(4).ToArray());
			Assert.True(oStream.CanRead);
			// Seeking -4 from the end of a 5-byte stream lands on position 5 - 4 = 1.
			Assert.Equal(1, oStream.Seek(-4, SeekOrigin.End));
			// Position 6 lies one past the length of 5 and is refused with ArgumentException.
			Assert.Throws<ArgumentException>(() => oStream.Position = 6);
		}

		[Fact]
		public void CheckForUpdatesComparesListedFiles()
		{
			string strFile = Path.Combine(Servers.Root, "local.txt");
			File.WriteAllText(strFile, "12345");
			// The URL is answered with the check.xml written into Servers.UpdateFiles just before
			// each check.
			string strUrl = "https://www.backup-updates.example/mgmt/files/check.xml";
			string strXml = "<updateinformation><files><file filename=\"{0}\" length=\"{1}\" version=\"1.0.0.0\" path=\"x\"/></files></updateinformation>";

			File.WriteAllText(Path.Combine(Servers.UpdateFiles, "check.xml"), string.Format(strXml, strFile, 5));
			// The listed length 5 equals the 5 bytes of "12345" on disk, so no update is offered.
			Assert.False(new CheckForUpdates(strUrl).IsUpdatePossible());

			File.WriteAllText(Path.Combine(Servers.UpdateFiles, "check.xml"), string.Format(strXml, strFile, 3000000000L));
			// 3000000000 is above Int32.MaxValue (2147483647), so this case uses a listed length
			// outside the 32-bit range; it differs from the local 5 bytes and an update is
			// expected.
			Assert.True(new CheckForUpdates(strUrl).IsUpdatePossible());

			File.WriteAllText(Path.Combine(Servers.UpdateFiles, "check.xml"), string.Format(strXml, strFile + ".missing", 5));
			// A listed file that is not on disk also makes an update possible.
			Assert.True(new CheckForUpdates(strUrl).IsUpdatePossible());
		}
	}
}
