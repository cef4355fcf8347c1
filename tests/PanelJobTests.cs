using System;
using System.IO;
using System.Linq;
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
		public PanelJobTests()
		{
			Servers.Start();
			foreach (string strPart in new[] { "files", "mysql", "html" })
			{
				Directory.CreateDirectory(Path.Combine(Servers.Account, strPart));
				File.WriteAllText(Path.Combine(Servers.Account, strPart, strPart + ".txt"), "Inhalt von " + strPart);
			}
		}

		private static ProgramData Data()
		{
			ProgramData oData = WebsiteBackupPartTests.CreateData(Path.Combine(Servers.Root, "archiv-" + Guid.NewGuid().ToString("N")));
			oData.RootFolder.Folders[0].Profiles.RemoveAt(1);
			Directory.CreateDirectory(oData.ArchiveDirectory);
			return oData;
		}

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

		[Fact]
		public void LoginCheckInTheProfileViewAsksThePanelAndTheFtpServer()
		{
			MainProgramTests.Configure("Alpha", "Beta");
			string[] astrGood = null;
			string strWrong = null;

			MainProgramTests.RunProgram(new string[0], oMain =>
			{
				ProfileTree oTree = Ui.Field<ProfileTree>(oMain, "profileTree");
				ProfileView oView = Ui.Field<ProfileView>(oMain, "profileView");
				Label oWeb = Ui.Find<Label>(oView, "lblWebLoginInfoState");
				Label oFtp = Ui.Find<Label>(oView, "lblFTPLoginInfoState");
				Label oVersion = Ui.Find<Label>(oView, "lblConfixxSiteState");

				oTree.SelectProfile(oMain.Data.RootFolder.Folders[0].Profiles[0]);
				Ui.Find<Button>(oView, "btnCheckLoginData").PerformClick();
				MainProgramTests.WaitFor(() => oWeb.Text == "OK" && oFtp.Text == "OK" && oVersion.Text.Contains("3.3.0"));
				astrGood = new[] { oWeb.Text, oFtp.Text, oVersion.Text };

				oTree.SelectProfile(oMain.Data.RootFolder.Folders[0].Profiles[1]);
				Ui.Find<TextBox>(oView, "txtWebPassword").Text = "falsch";
				Ui.Find<Button>(oView, "btnAcceptChanges").PerformClick();
				Ui.Find<Button>(oView, "btnCheckLoginData").PerformClick();
				MainProgramTests.WaitFor(() => oWeb.Text == "Ungültig");
				strWrong = oWeb.Text;
			}, oForm => oForm.Close());

			Assert.Equal("Confixx 3.3.0 Pro Diese Version wird unterstützt.", astrGood[2]);
			Assert.Equal("Ungültig", strWrong);
		}

		[Fact]
		public void BackupStoresThePanelsArchivesAsRestorePoint()
		{
			ProgramData oData = Data();
			string strCaption = null;
			Profile oProfile = Backup(oData, oData.RootFolder.Folders[0].Profiles[0], oForm => { strCaption = oForm.Text; oForm.Close(); });

			Assert.Equal("Sicherung abgeschlossen", strCaption);
			ProfileHandler oHandler = new ProfileHandler(oData);
			RestorePoint oPoint = oHandler.GetRestorePoints(oProfile).Single();
			string strPoint = oHandler.GetArchiveDirectoryOfRestorePoint(oProfile, oPoint);
			foreach (string strArchive in new[] { "files.tar.gz", "mysql.tar.gz", "html.tar.gz" })
				Assert.Equal(File.ReadAllBytes(Path.Combine(Servers.Account, "backup", strArchive)), File.ReadAllBytes(Path.Combine(strPoint, strArchive)));
		}

		[Fact]
		public void BackupWithAWrongPanelPasswordReportsTheLogin()
		{
			ProgramData oData = Data();
			Profile oProfile = oData.RootFolder.Folders[0].Profiles[0];
			oProfile.WebPassword = "falsch";
			string strCaption = null;
			Backup(oData, oProfile, oForm => { strCaption = oForm.Text; oForm.Close(); });

			Assert.Equal("Fehler bei der Sicherung", strCaption);
			Assert.Empty(new ProfileHandler(oData).GetRestorePoints(oProfile));
		}

		[Fact]
		public void CancelledBackupEndsTheWindow()
		{
			ProgramData oData = Data();
			Profile oProfile = Backup(oData, oData.RootFolder.Folders[0].Profiles[0], oForm =>
			{
				if (oForm is BackupForm)
					Ui.Find<Button>(oForm, "btnCancel").PerformClick();
				else
					oForm.Close();
			});

			Assert.Empty(new ProfileHandler(oData).GetRestorePoints(oProfile));
		}

		[Fact]
		public void FolderBackupRunsEveryProfileAndListsErrors()
		{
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
					oForm.FormClosing += delegate { astrErrors = oErrors.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray(); };
					oForm.ShowDialog();
				}
			}, oForm =>
			{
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
			File.WriteAllText(Path.Combine(Servers.Account, "html", "html.txt"), "kaputt");
			File.WriteAllText(Path.Combine(Servers.Account, "files", "neu.txt"), "neu");
			string strCaption = null;

			Ui.Run(() => Ui.WithDialogs(delegate
			{
				using (RestoreForm oForm = new RestoreForm())
				{
					oForm.Profile = oProfile;
					oForm.ProgramData = oData;
					oForm.RestorePoint = oPoint;
					oForm.ShowDialog();
				}
			}, oForm =>
			{
				if (oForm is RestoreForm)
				{
					if (Ui.Find<Button>(oForm, "btnStartRestore").Enabled)
						Ui.Find<Button>(oForm, "btnStartRestore").PerformClick();
					return;
				}
				strCaption = oForm.Text;
				oForm.Close();
			}));

			Assert.Equal("Wiederherstellung abgeschlossen", strCaption);
			Assert.Equal(File.ReadAllBytes(Path.Combine(new ProfileHandler(oData).GetArchiveDirectoryOfRestorePoint(oProfile, oPoint), "html.tar.gz")), File.ReadAllBytes(Path.Combine(Servers.Account, "restore", "html.tar.gz")));
			Assert.Equal("Inhalt von html", File.ReadAllText(Path.Combine(Servers.Account, "html", "html.txt")));
			Assert.False(File.Exists(Path.Combine(Servers.Account, "files", "neu.txt")));
		}
	}
}
