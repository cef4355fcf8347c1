/*
 * Copies the program's .exe, .dll and .so files from the test binaries' folder into a fresh folder
 * and makes it the current directory for each test, restoring the previous one in Dispose. Publish
 * places files and an update.xml describing them in Servers.UpdateFiles, which the maker server
 * script serves; the main program's update check and the updater program then run against that
 * list. WasStarted scans /proc for a process that names a given executable and works in the copy
 * folder, and kills it so it does not outlive the test.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using OnlineUpdater;
using WebsiteBackupTool;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The online update: the check in the main program and the updater program, against the
	/// maker's server stand-in, in a copy of the program folder.
	/// </summary>
	public class UpdateTests : IDisposable
	{
		/// <summary>
		/// A random name per test instance, so each test's copy of the program starts without files
		/// from another test.
		/// </summary>
		private readonly string _Folder = Path.Combine(Servers.Root, "programm-" + Guid.NewGuid().ToString("N"));
		private readonly string _Previous = Environment.CurrentDirectory;

		public UpdateTests()
		{
			Servers.Start();
			string strBin = Path.GetDirectoryName(typeof(MainForm).Assembly.Location);
			Directory.CreateDirectory(_Folder);
			foreach (string strFile in Directory.GetFiles(strBin).Where(f => f.EndsWith(".exe") || f.EndsWith(".dll") || f.EndsWith(".so")))
				File.Copy(strFile, Path.Combine(_Folder, Path.GetFileName(strFile)));
			// Dispose switches back to _Previous, so later tests do not run inside this folder.
			Environment.CurrentDirectory = _Folder;
		}

		public void Dispose()
		{
			Environment.CurrentDirectory = _Previous;
		}

		/// <summary>
		/// Publishes files on the update server with update.xml listing them.
		/// </summary>
		private static void Publish(params string[] astrFiles)
		{
			string strFiles = "";
			foreach (string strFile in astrFiles)
			{
				string strName = Path.GetFileName(strFile);
				File.Copy(strFile, Path.Combine(Servers.UpdateFiles, strName), true);
				// Executables are listed with their assembly version; any other file gets 1.0.0.0.
				// The length is the file's size in bytes, e.g. 3000 for a 3000-character ASCII
				// text.
				string strVersion = strName.EndsWith(".exe") ? AssemblyName.GetAssemblyName(strFile).Version.ToString() : "1.0.0.0";
				strFiles += string.Format("<file filename=\"{0}\" path=\"https://updates.example/mgmt/files/{0}\" version=\"{1}\" length=\"{2}\"/>", strName, strVersion, new FileInfo(strFile).Length);
			}
			File.WriteAllText(Path.Combine(Servers.UpdateFiles, "update.xml"), "<updateinformation><files>" + strFiles + "</files></updateinformation>");
		}

		[System.Runtime.InteropServices.DllImport("libc")]
		private static extern int readlink(string strPath, byte[] aoBuffer, int nSize);

		private static string ReadLink(string strPath)
		{
			byte[] aoBuffer = new byte[4096];
			// readlink returns the number of bytes written without a terminating zero, or a
			// negative value on failure, which becomes null here.
			int nLength = readlink(strPath, aoBuffer, aoBuffer.Length);
			return nLength < 0 ? null : System.Text.Encoding.UTF8.GetString(aoBuffer, 0, nLength);
		}

		/// <summary>
		/// Waits for the program that was started in the program folder, then ends it.
		/// </summary>
		private bool WasStarted(string strExe)
		{
			// 100 rounds of 100 ms give a started program about ten seconds to appear.
			for (int nTry = 0; nTry < 100; nTry++)
			{
				// Only /proc entries starting with a digit are process folders.
				foreach (string strProc in Directory.GetDirectories("/proc").Where(d => char.IsDigit(Path.GetFileName(d)[0])))
				{
					try
					{
						// Matching the working directory as well keeps processes started from
						// other folders out; entries of processes that end during the scan throw
						// and are skipped by the catch.
						if (File.ReadAllText(Path.Combine(strProc, "cmdline")).Contains(strExe) && ReadLink(Path.Combine(strProc, "cwd")) == _Folder)
						{
							Process.GetProcessById(int.Parse(Path.GetFileName(strProc))).Kill();
							return true;
						}
					}
					catch (Exception) { }
				}
				System.Threading.Thread.Sleep(100);
			}
			return false;
		}

		[Fact]
		public void MainProgramStartsTheUpdaterOnlyWhenAFileDiffers()
		{
			MainProgramTests.Configure("Alpha");
			File.WriteAllText(Path.Combine(Servers.Root, "liesmich.txt"), "neu");
			var oCaptions = new System.Collections.Generic.List<string>();
			Action<Form> oAnswer = oForm => { oCaptions.Add(oForm.Text); oForm.Close(); };

			// Only the program's own executable is listed, identical to the copy, so the first
			// check must report that no update is needed.
			Publish(Path.Combine(_Folder, "Backixx.exe"));
			MainProgramTests.RunProgram(new string[0], oMain => Ui.Field<ToolStripItem>(oMain, "toolStripUpdate").PerformClick(), oAnswer);
			// Without update.xml the second check fails and shows a message with the program's
			// caption.
			File.Delete(Path.Combine(Servers.UpdateFiles, "update.xml"));
			MainProgramTests.RunProgram(new string[0], oMain => Ui.Field<ToolStripItem>(oMain, "toolStripUpdate").PerformClick(), oAnswer);
			Assert.Equal(new[] { "Kein Update notwendig", "Website Backup Tool" }, oCaptions);

			Publish(Path.Combine(_Folder, "Backixx.exe"), Path.Combine(Servers.Root, "liesmich.txt"));
			MainProgramTests.RunProgram(new string[0], oMain => Ui.Field<ToolStripItem>(oMain, "toolStripUpdate").PerformClick(), oAnswer);
			// With liesmich.txt listed but absent from the folder, no further message is expected;
			// the updater is started instead.
			Assert.Equal(2, oCaptions.Count);
			Assert.True(WasStarted("OnlineUpdater.exe"));
		}

		[Fact]
		public void UpdaterDownloadsListedFilesAndStartsTheProgram()
		{
			File.WriteAllText(Path.Combine(Servers.Root, "liesmich.txt"), new string('x', 3000));
			File.WriteAllText(Path.Combine(Servers.Root, "hilfe.txt"), new string('y', 2048));
			Publish(Path.Combine(Servers.Root, "hilfe.txt"), Path.Combine(Servers.Root, "liesmich.txt"));
			string[] astrInstalled = null;
			string strSize = null;

			// Runs the updater's entry point on the UI thread; only its UpdateForm is answered,
			// other forms are left as they are.
			Ui.Run(() => Ui.WithDialogs(() => typeof(UpdateForm).Assembly.EntryPoint.Invoke(null, new object[0]), oForm =>
			{
				if (!(oForm is UpdateForm))
					return;
				ListView oList = Ui.Field<ListView>(oForm, "lstFiles");
				MainProgramTests.WaitFor(() => oList.Items.Count == 2);
				// The second column reads "Urzustand" for both text files, which the copy folder
				// does not contain.
				astrInstalled = oList.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).ToArray();
				strSize = Ui.Field<Label>(oForm, "lblTotalFileSize").Text;
				Ui.Field<CheckBox>(oForm, "chkDownloadAll").Checked = true;
				Ui.Field<Button>(oForm, "btnStartUpdate").PerformClick();
			}));

			Assert.Equal(new[] { "Urzustand", "Urzustand" }, astrInstalled);
			// The two new files, 5048 bytes, in KB.
			Assert.EndsWith(" 4 KB", strSize);
			Assert.True(WasStarted("Backixx.exe"));
			Assert.Equal(new string('x', 3000), File.ReadAllText(Path.Combine(_Folder, "liesmich.txt")));

			// A fresh handler reads the version information again; after the update neither listed
			// file needs another download.
			UpdateHandler oHandler = new UpdateHandler();
			oHandler.ReadVersionInformation();
			Assert.Equal(2, oHandler.FileInformations.Count);
			Assert.DoesNotContain(oHandler.FileInformations, f => f.HasToBeUpdated);
		}
	}
}
