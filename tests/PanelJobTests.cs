/*
 * Drives the program's backup, restore, folder-backup and login-check windows against the panel
 * servers on ports 8081 and 8082 and the FTP server started by Servers, then checks captions,
 * label texts and the files under Servers.Account and the archive directory. Each window runs
 * through Ui.Run and Ui.WithDialogs, where an answer callback receives every form that becomes
 * visible and clicks its buttons or closes it. Captions and label texts are copied into locals
 * inside that callback and asserted only after Ui.Run has returned. The constructor rewrites one
 * text file in each of three account folders before every test, so a restore can be told apart
 * from a leftover change.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using FennoLix.WebsiteBackupTool;
using FennoLix.WebsiteBackupTool.Actions;
using FennoLix.WebsiteBackupTool.Controls;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Jobs that drive the hosting panel (stand-in on port 8081) through the browser stand-in and
	/// fetch or send the archives over FTP.
	/// </summary>
	public class PanelJobTests
	{
		/// <summary>
		/// xUnit creates a new instance for each test, so this runs before every test;
		/// Servers.Start returns at once after its first call, so the server processes start only
		/// once per run.
		/// </summary>
		public PanelJobTests()
		{
			Servers.Start();
			foreach (string strPart in new[] { "files", "mysql", "html" })
			{
				Directory.CreateDirectory(Path.Combine(Servers.Account, strPart));
				// Each folder gets a file named after it, e.g. html/html.txt holding "Inhalt von
				// html", which RestoreBringsTheAccountBack reads back after its restore.
				File.WriteAllText(Path.Combine(Servers.Account, strPart, strPart + ".txt"), "Inhalt von " + strPart);
			}
		}

		/// <summary>
		/// Uses a fresh archive folder under Servers.Root with a random name, so restore points
		/// from earlier tests never show up.
		/// </summary>
		private static ProgramData Data()
		{
			ProgramData oData = WebsiteBackupPartTests.CreateData(Path.Combine(Servers.Root, "archiv-" + Guid.NewGuid().ToString("N")));
			// CreateData adds Alpha and Beta; removing index 1 leaves Alpha as the only profile.
			oData.RootFolder.Folders[0].Profiles.RemoveAt(1);
			Directory.CreateDirectory(oData.ArchiveDirectory);
			return oData;
		}

		/// <summary>
		/// Shows a BackupForm modally on the UI thread. oAnswer gets every form that opens, the
		/// BackupForm included, and must close what it is handed so that ShowDialog returns before
		/// Ui.Run's three-minute wait runs out. Returns the same profile so callers can pass it
		/// straight to ProfileHandler.
		/// </summary>
		private static Profile Backup(ProgramData oData, Profile oProfile, Action<Form> oAnswer)
		{
			Ui.Run(() => Ui.WithDialogs(delegate
			{
				using (BackupForm oForm = new BackupForm())
				{
					oForm.Profile = oProfile;
					oForm.ProgramData = oData;
					oForm.ShowDialog();
				}
			}, oAnswer));
			return oProfile;
		}

		/// <summary>
		/// Like Backup, but for a RestoreForm; oPoint is handed to the form as given, and is null
		/// in the tests that leave the choice to the window.
		/// </summary>
		private static void Restore(ProgramData oData, Profile oProfile, RestorePoint oPoint, Action<Form> oAnswer)
		{
			Ui.Run(() => Ui.WithDialogs(delegate
			{
				using (RestoreForm oForm = new RestoreForm())
				{
					oForm.Profile = oProfile;
					oForm.ProgramData = oData;
					oForm.RestorePoint = oPoint;
					oForm.ShowDialog();
				}
				// A timer the ended run left running would tick here.
				for (int nTick = 0; nTick < 30; nTick++)
				{
					// 30 rounds of 50 ms keep the message loop running for about 1.5 s after the
					// window has closed, long enough for several ticks of the 200 ms answer timer
					// in WithDialogs.
					Application.DoEvents();
					Thread.Sleep(50);
				}
			}, oAnswer));
		}

		[Fact]
		public void LoginCheckInTheProfileViewAsksThePanelAndTheFtpServer()
		{
			// Beta's panel reports a version the program does not support.
			ProgramData oData = MainProgramTests.Configure("Alpha", "Beta");
			// Port 8082 runs the panel script with the option for version 2.0, while port 8081
			// runs it without that option.
			oData.RootFolder.Folders[0].Profiles[1].WebUrl = "http://127.0.0.1:8082/";
			ProgramData.StoreProgramData(oData);
			string[] astrGood = null;
			string[] astrWrong = null;
			string strShownMeanwhile = null;

			// The first callback works in the running main window; the second closes the main
			// window once it appears in the answer loop, which ends RunProgram.
			MainProgramTests.RunProgram(new string[0], oMain =>
			{
				ProfileTree oTree = Ui.Field<ProfileTree>(oMain, "profileTree");
				ProfileView oView = Ui.Field<ProfileView>(oMain, "profileView");
				Label oWeb = Ui.Find<Label>(oView, "lblWebLoginInfoState");
				Label oFtp = Ui.Find<Label>(oView, "lblFTPLoginInfoState");
				Label oVersion = Ui.Find<Label>(oView, "lblConfixxSiteState");

				oTree.SelectProfile(oMain.Data.RootFolder.Folders[0].Profiles[0]);
				Ui.Find<Button>(oView, "btnCheckLoginData").PerformClick();
				// WaitFor polls until both login labels read OK and the version label names 3.3.0,
				// since the check finishes in the background.
				MainProgramTests.WaitFor(() => oWeb.Text == "OK" && oFtp.Text == "OK" && oVersion.Text.Contains("3.3.0"));
				astrGood = new[] { oWeb.Text, oFtp.Text, oVersion.Text };

				Profile oBeta = oMain.Data.RootFolder.Folders[0].Profiles[1];
				oTree.SelectProfile(oBeta);
				// The wrong web password is typed and accepted into Beta before the check is
				// started, so the check runs with it.
				Ui.Find<TextBox>(oView, "txtWebPassword").Text = "falsch";
				Ui.Find<Button>(oView, "btnAcceptChanges").PerformClick();
				Ui.Find<Button>(oView, "btnCheckLoginData").PerformClick();
				// The result belongs to the checked profile, also while another one is shown.
				oTree.SelectProfile(oMain.Data.RootFolder.Folders[0].Profiles[0]);
				// Waits on Beta's own state, not on a label, because Alpha is the profile on
				// screen while Beta's check completes.
				MainProgramTests.WaitFor(() => oBeta.ConfixxValid == ValidationState.Invalid);
				// Read while Alpha is shown, so it must still be Alpha's OK and not Beta's failed
				// result.
				strShownMeanwhile = oWeb.Text;
				oTree.SelectProfile(oBeta);
				MainProgramTests.WaitFor(() => oWeb.Text == "Ungültig" && oVersion.Text.Contains("2.0"));
				astrWrong = new[] { oWeb.Text, oVersion.Text };
			}, oForm => oForm.Close());

			Assert.Equal("Confixx 3.3.0 Pro Diese Version wird unterstützt.", astrGood[2]);
			Assert.Equal(new[] { "Ungültig", "Confixx 2.0 Diese Version wird nicht unterstützt." }, astrWrong);
			Assert.Equal("OK", strShownMeanwhile);
		}

		[Fact]
		public void BackupStoresThePanelsArchivesAsRestorePoint()
		{
			ProgramData oData = Data();
			string strCaption = null;
			// strCaption is overwritten by each answered form, so it ends up holding the caption
			// of the last one.
			Profile oProfile = Backup(oData, oData.RootFolder.Folders[0].Profiles[0], oForm => { strCaption = oForm.Text; oForm.Close(); });

			Assert.Equal("Sicherung abgeschlossen", strCaption);
			ProfileHandler oHandler = new ProfileHandler(oData);
			// Single throws unless the backup stored exactly one restore point.
			RestorePoint oPoint = oHandler.GetRestorePoints(oProfile).Single();
			string strPoint = oHandler.GetArchiveDirectoryOfRestorePoint(oProfile, oPoint);
			// Each archive must match byte for byte the copy in the account's backup folder, which
			// the FTP server serves.
			foreach (string strArchive in new[] { "files.tar.gz", "mysql.tar.gz", "html.tar.gz" })
				Assert.Equal(File.ReadAllBytes(Path.Combine(Servers.Account, "backup", strArchive)), File.ReadAllBytes(Path.Combine(strPoint, strArchive)));
		}

		[Fact]
		public void BackupWithAWrongPasswordReportsTheLoginOrTheArchives()
		{
			ProgramData oData = Data();
			Profile oProfile = oData.RootFolder.Folders[0].Profiles[0];
			// A wrong panel password fails the backup before any archive is fetched, so no restore
			// point may be left behind.
			oProfile.WebPassword = "falsch";
			string strCaption = null;
			Backup(oData, oProfile, oForm => { strCaption = oForm.Text; oForm.Close(); });

			Assert.Equal("Fehler bei der Sicherung", strCaption);
			Assert.Empty(new ProfileHandler(oData).GetRestorePoints(oProfile));

			// With a wrong FTP password the panel's backup runs, and the closing message names each archive.
			oProfile.WebPassword = Servers.PanelPassword;
			oProfile.FtpPassword = "falsch";
			string strResult = null;
			Backup(oData, oProfile, oForm =>
			{
				// The closing message is a different form, so the result text is read from the
				// private _Backup field of the one open BackupForm.
				strResult = Ui.Field<FennoLix.WebsiteBackupTool.Actions.Backup>(Application.OpenForms.OfType<BackupForm>().Single(), "_Backup").ResultMessage;
				oForm.Close();
			});
			foreach (string strArchive in new[] { "files.tar.gz", "mysql.tar.gz", "html.tar.gz" })
				Assert.Contains(strArchive + ": ", strResult);
		}

		[Fact]
		public void CancelledBackupAndRestoreEndTheirWindows()
		{
			ProgramData oData = Data();
			List<string> oOthers = new List<string>();
			Form oBackupForm = null;
			Profile oProfile = Backup(oData, oData.RootFolder.Folders[0].Profiles[0], oForm =>
			{
				// The BackupForm itself is remembered for the timer check and cancelled at once.
				if (oForm is BackupForm)
					Ui.Find<Button>(oBackupForm = oForm, "btnCancel").PerformClick();
				else
				{
					// Any other form would be a message; the asserts below expect none after a
					// cancel.
					oOthers.Add(oForm.Text);
					oForm.Close();
				}
			});

			// A cancel closes the window without a message, unlike a failed or finished backup.
			Assert.Empty(oOthers);
			Assert.Empty(new ProfileHandler(oData).GetRestorePoints(oProfile));
			// The wait step that saw the cancel stops its timer.
			Assert.False(Ui.Field<System.Windows.Forms.Timer>(Ui.Field<Backup>(oBackupForm, "_Backup"), "_TimerSecond").Enabled);

			// A restore cancelled while it waits for the login page is reported once.
			RestorePoint oPoint = new RestorePoint(new DateTime(2026, 5, 1), "punkt");
			Directory.CreateDirectory(new ProfileHandler(oData).GetArchiveDirectoryOfRestorePoint(oProfile, oPoint));
			int nCancelled = 0;
			Restore(oData, oProfile, null, oForm =>
			{
				RestoreForm oWindow = oForm as RestoreForm;
				if (oWindow == null)
				{
					oOthers.Add(oForm.Text);
					oForm.Close();
					return;
				}
				FennoLix.WebsiteBackupTool.Actions.Restore oRestore = Ui.Field<FennoLix.WebsiteBackupTool.Actions.Restore>(oWindow, "_Restore");
				oRestore.RestoreCancelled += delegate { nCancelled++; };
				// The cancel is issued right when the upload step reports completion; nCancelled
				// counts RestoreCancelled events so a double report would fail the test.
				oRestore.ProgressChanged += (oSource, oArgs) => { if (oArgs.ProgressInformation == RestoreProgressInformation.UploadCompleted) oRestore.DoCancel(); };
				Ui.Find<Button>(oWindow, "btnStartRestore").PerformClick();
			});

			Assert.Equal(1, nCancelled);
			Assert.Equal(new[] { "Abgebrochen" }, oOthers);
		}

		[Fact]
		public void FolderBackupRunsEveryProfileAndListsErrors()
		{
			// Keeps both profiles; Beta's wrong password makes its part of the folder backup fail
			// while Alpha's part succeeds.
			ProgramData oData = WebsiteBackupPartTests.CreateData(Path.Combine(Servers.Root, "archiv-" + Guid.NewGuid().ToString("N")));
			ProfileFolder oFolder = oData.RootFolder.Folders[0];
			oFolder.Profiles[1].WebPassword = "falsch";
			ListView oErrors = null;
			string[] astrErrors = null;

			Ui.Run(() => Ui.WithDialogs(delegate
			{
				using (FolderBackupForm oForm = new FolderBackupForm())
				{
					oForm.ProfileFolder = oFolder;
					oForm.ProgramData = oData;
					oErrors = Ui.Find<ListView>(oForm, "lstErrors");
					// The error list is copied while the form is closing, because after the using
					// block the form and its ListView are disposed.
					oForm.FormClosing += delegate { astrErrors = oErrors.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray(); };
					oForm.ShowDialog();
				}
			}, oForm =>
			{
				// The folder window stays open while it runs; the other forms are closed, and
				// after the final message the folder window is closed too so ShowDialog returns.
				if (oForm is FolderBackupForm)
					return;
				oForm.Close();
				if (oForm.Text == "Ordnersicherung abgeschlossen")
					Application.OpenForms.OfType<FolderBackupForm>().Single().Close();
			}));

			ProfileHandler oHandler = new ProfileHandler(oData);
			Assert.Single(oHandler.GetRestorePoints(oFolder.Profiles[0]));
			Assert.Empty(oHandler.GetRestorePoints(oFolder.Profiles[1]));
			Assert.Equal(new[] { "Beta" }, astrErrors);
		}

		[Fact]
		public void RestoreBringsTheAccountBack()
		{
			ProgramData oData = Data();
			Profile oProfile = Backup(oData, oData.RootFolder.Folders[0].Profiles[0], oForm => oForm.Close());
			RestorePoint oPoint = new ProfileHandler(oData).GetRestorePoints(oProfile).Single();
			// After the backup the account is changed: html.txt gets new text and files gains an
			// extra file, both of which the restore must undo.
			File.WriteAllText(Path.Combine(Servers.Account, "html", "html.txt"), "kaputt");
			File.WriteAllText(Path.Combine(Servers.Account, "files", "neu.txt"), "neu");
			string strCaption = null;
			string[] astrSteps = null;

			Restore(oData, oProfile, oPoint, oForm =>
			{
				// The restore window is left alone; only the message that follows it is answered.
				if (oForm is RestoreForm)
					return;
				strCaption = oForm.Text;
				// The step labels are read while the restore window is still open, at the time its
				// closing message appears.
				RestoreForm oWindow = Application.OpenForms.OfType<RestoreForm>().Single();
				astrSteps = new[] { "lblStepRestore", "lblStepFinished" }.Select(n => Ui.Find<Label>(oWindow, n).Text).ToArray();
				oForm.Close();
			});

			Assert.Equal("Wiederherstellung abgeschlossen", strCaption);
			Assert.Equal(new[] { "Abgeschlossen", "Abgeschlossen" }, astrSteps);
			// The uploaded html.tar.gz in the account's restore folder must equal the archive of
			// the restore point.
			Assert.Equal(File.ReadAllBytes(Path.Combine(new ProfileHandler(oData).GetArchiveDirectoryOfRestorePoint(oProfile, oPoint), "html.tar.gz")), File.ReadAllBytes(Path.Combine(Servers.Account, "restore", "html.tar.gz")));
			Assert.Equal("Inhalt von html", File.ReadAllText(Path.Combine(Servers.Account, "html", "html.txt")));
			Assert.False(File.Exists(Path.Combine(Servers.Account, "files", "neu.txt")));
		}

		[Fact]
		public void RestorePickerOffersTheNewestAndAFailedLoginEndsTheRun()
		{
			ProgramData oData = Data();
			Profile oProfile = oData.RootFolder.Folders[0].Profiles[0];
			ProfileHandler oHandler = new ProfileHandler(oData);
			// The listing order of the two folders follows their names, so each gets the newer date once.
			foreach (int nNewer in new[] { 0, 1 })
			{
				// The point whose index equals nNewer gets the later day, so round 0 makes punkt0
				// the newest and round 1 makes punkt1 the newest.
				RestorePoint[] aoPoints = new[] { 0, 1 }.Select(n => new RestorePoint(new DateTime(2026, 5, n == nNewer ? 20 : 10), "punkt" + n)).ToArray();
				foreach (RestorePoint oPoint in aoPoints)
				{
					Directory.CreateDirectory(oHandler.GetArchiveDirectoryOfRestorePoint(oProfile, oPoint));
					oHandler.StoreRestorePoint(oProfile, oPoint);
				}
				string strFirst = null;
				// The first form answered is the RestoreForm; the text its combo box shows on
				// opening is taken as the offered point.
				Restore(oData, oProfile, null, oForm => { strFirst = Ui.Find<ComboBox>(oForm, "cboRestorePoint").Text; oForm.Close(); });
				Assert.Equal(aoPoints[nNewer].Name, strFirst);
			}

			oProfile.WebPassword = "falsch";
			string strCaption = null;
			bool bEnded = false;
			Restore(oData, oProfile, null, oForm =>
			{
				RestoreForm oWindow = oForm as RestoreForm;
				if (oWindow != null)
				{
					// Starts the run from the window; the failed login then opens a message,
					// handled below.
					Ui.Find<Button>(oWindow, "btnStartRestore").PerformClick();
					return;
				}
				strCaption = oForm.Text;
				oForm.Close();
				// Once the message is closed, the run's own flag shows whether the failed login
				// ended it.
				oWindow = Application.OpenForms.OfType<RestoreForm>().Single();
				FennoLix.WebsiteBackupTool.Actions.Restore oRestore = Ui.Field<FennoLix.WebsiteBackupTool.Actions.Restore>(oWindow, "_Restore");
				bEnded = !oRestore.IsRunning;
				// A run left marked as running would refuse to close its window.
				oRestore.IsRunning = false;
				oWindow.Close();
			});

			Assert.Equal("Anmeldung fehlgeschlagen", strCaption);
			Assert.True(bEnded);
		}
	}
}
