/*
 * Checks the program's model and helper classes apart from the panel: configuration storage,
 * folder export and import with and without a password, download of a missing component, restore
 * points, profile and folder handling, the licence limit and e-mail. CreateData builds the shared
 * test configuration, also used by PanelJobTests, with one folder holding two profiles. Tests that
 * open windows run through Ui.Run and Ui.WithDialogs and answer each dialog from a callback.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using FennoLix.WebsiteBackupTool;
using FennoLix.WebsiteBackupTool.Actions;
using FennoLix.WebsiteBackupTool.EMail;
using Xunit;

namespace Tests
{
	public class WebsiteBackupPartTests
	{
		internal static ProgramData CreateData(string strArchive)
		{
			ProgramData oData = new ProgramData();
			oData.Initialize();
			oData.ArchiveDirectory = strArchive;
			ProfileFolder oFolder = new ProfileFolder { Name = "Kunden" };
			oData.RootFolder.AddFolder(oFolder);
			oFolder.ParentFolder = oData.RootFolder;
			foreach (string strName in new[] { "Alpha", "Beta" })
			{
				Profile oProfile = new Profile { Name = strName, WebUrl = "http://127.0.0.1:8081/", WebUsername = "web1", WebPassword = "geheim", FtpUrl = "ftp://127.0.0.1", FtpUsername = Servers.FtpUser, FtpPassword = Servers.FtpPassword };
				oFolder.AddProfile(oProfile);
				oProfile.ParentFolder = oFolder;
			}
			return oData;
		}

		private static string TempDir()
		{
			// A random folder name per call, so tests never share archive data.
			string strDir = Path.Combine(Path.GetTempPath(), "wbt-part-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(strDir);
			return strDir;
		}

		[Fact]
		public void ConfigurationIsStoredEncryptedAndLoadedBack()
		{
			ProgramData oData = CreateData("/tmp/archiv");
			oData.Language = "es";
			oData.DefaultPassword = "standard";
			oData.EMailType = EMailType.Smtp;
			oData.SmtpServer = "127.0.0.1";
			oData.SmtpBlindCopy = "kopie@example.org";
			oData.LicenceData.LicenceName = "Testkunde";
			oData.LicenceData.LicenceNumber = "AAAAA-BBBBB";

			ProgramData.StoreProgramData(oData);
			// After storing, only the encrypted file may exist, and the folder name must not
			// appear in it as plain text.
			Assert.False(File.Exists(ProgramData.ConfigurationFilePath));
			Assert.DoesNotContain("Kunden", File.ReadAllText(ProgramData.EncryptedConfigurationFilePath));

			// Loading writes the decrypted XML to ConfigurationFilePath, which the next line
			// reads.
			ProgramData oLoaded = ProgramData.LoadProgramData();
			// The decrypted file holds the XML alone, without the padding of the encryption.
			Assert.DoesNotContain('\0', File.ReadAllText(ProgramData.ConfigurationFilePath));
			Assert.Equal(new[] { "Alpha", "Beta" }, oLoaded.RootFolder.Folders[0].Profiles.Select(p => p.Name));
			Assert.Equal("geheim", oLoaded.RootFolder.Folders[0].Profiles[1].WebPassword);
			Assert.Equal("/tmp/archiv", oLoaded.ArchiveDirectory);
			Assert.Equal("es", oLoaded.Language);
			Assert.Equal("standard", oLoaded.DefaultPassword);
			Assert.Equal(EMailType.Smtp, oLoaded.EMailType);
			Assert.Equal("kopie@example.org", oLoaded.SmtpBlindCopy);
			Assert.Equal("Testkunde", oLoaded.LicenceData.LicenceName);
			Assert.Equal("AAAAA-BBBBB", oLoaded.LicenceData.LicenceNumber);
		}

		private static byte[] Export(ProgramData oData, string strPassword)
		{
			MemoryStream oStream = new MemoryStream();
			// Disposing the writer flushes it before ToArray, which a MemoryStream still allows
			// after it is closed.
			using (StreamWriter oWriter = new StreamWriter(oStream, Encoding.UTF8))
				oData.ExportProfileFolder(oData.RootFolder.Folders[0], oWriter, strPassword);
			return oStream.ToArray();
		}

		[Fact]
		public void FolderExportIsImportedPlain()
		{
			ProgramData oData = CreateData("/tmp/archiv");
			ProfileFolder oTarget = new ProfileFolder();

			// An export with an empty password imports without any dialog; the returned folder is
			// attached below the target.
			ProfileFolder oImported = (ProfileFolder)oData.ImportFile(null, oTarget, new MemoryStream(Export(oData, "")));

			Assert.Same(oTarget, oImported.ParentFolder);
			Assert.Equal(new[] { "Alpha", "Beta" }, oImported.Profiles.Select(p => p.Name));
		}

		[Fact]
		public void EncryptedExportAsksForThePasswordAgainUntilRightOrCancelled()
		{
			ProgramData oData = CreateData("/tmp/archiv");
			byte[] aoExport = Export(oData, "richtig");
			// With a password the profile names must not appear as plain text in the export.
			Assert.DoesNotContain("Alpha", Encoding.UTF8.GetString(aoExport));

			// The first answer is wrong and the second right, giving the captions Passwort,
			// Falsches Passwort, Passwort in that order.
			string[] astrAnswers = { "falsch", "richtig" };
			int nAnswer = 0;
			IHasName oResult = null;
			System.Collections.Generic.List<string> oCaptions = null;
			Ui.Run(delegate
			{
				oCaptions = Ui.WithDialogs(() => oResult = oData.ImportFile(null, new ProfileFolder(), new MemoryStream(aoExport)), oForm =>
				{
					if (oForm is PasswordInputForm)
					{
						Ui.Find<TextBox>(oForm, "txtPassword").Text = astrAnswers[nAnswer++];
						Ui.Find<Button>(oForm, "btnOK").PerformClick();
					}
					else
						oForm.Close();
				});
			});
			Assert.Equal(new[] { "Passwort", "Falsches Passwort", "Passwort" }, oCaptions);
			Assert.Equal(new[] { "Alpha", "Beta" }, ((ProfileFolder)oResult).Profiles.Select(p => p.Name));

			Ui.Run(delegate
			{
				// Cancelling the password dialog ends the import with a null result.
				Ui.WithDialogs(() => oResult = oData.ImportFile(null, new ProfileFolder(), new MemoryStream(aoExport)),
					oForm => Ui.Find<Button>(oForm, "btnCancel").PerformClick());
			});
			Assert.Null(oResult);
		}

		[Fact]
		public void MissingMshtmlComponentIsDownloadedFromTheMakersServer()
		{
			Servers.Start();
			string strServed = Path.Combine(Servers.UpdateFiles, "Microsoft.mshtml.dll");
			// The component is placed in the server's files folder, so the download in the first
			// round fetches it from there.
			File.Copy(Path.Combine(Path.GetDirectoryName(typeof(ProgramData).Assembly.Location), "Microsoft.mshtml.dll"), strServed, true);
			string strFolder = TempDir();
			string strPrevious = Environment.CurrentDirectory;
			// The download lands in the current directory, so a temporary folder is used and the
			// previous one restored in finally.
			Environment.CurrentDirectory = strFolder;
			string strError = null;
			try
			{
				foreach (string strUrl in new[] { null, "https://updates.example:4443/win_updates/backup_tool/Microsoft.mshtml.dll" })
				{
					Ui.Run(() => Ui.WithDialogs(delegate
					{
						using (MicrosoftHtmlDownloaderForm oForm = new MicrosoftHtmlDownloaderForm())
						{
							// The second time the component's server is down.
							if (strUrl != null)
								typeof(MicrosoftHtmlDownloaderForm).GetField("MicrosoftHtmlUrl", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(oForm, strUrl);
							oForm.ShowDialog();
						}
					}, oForm =>
					{
						if (oForm is MicrosoftHtmlDownloaderForm)
							Ui.Find<Button>(oForm, "btnDownload").PerformClick();
						else
						{
							// Message box text is read from its private msgbox_text field; each
							// message overwrites strError, so the second round's error is what is
							// asserted.
							strError = oForm.Text + ": " + Ui.Field<string>(oForm, "msgbox_text");
							oForm.Close();
						}
					}));
					if (strUrl == null)
						Assert.Equal(File.ReadAllBytes(strServed), File.ReadAllBytes(Path.Combine(strFolder, "Microsoft.mshtml.dll")));
				}
			}
			finally
			{
				Environment.CurrentDirectory = strPrevious;
			}
			Assert.StartsWith("Fehler: Die Komponente konnte nicht heruntergeladen werden.", strError);
		}

		[Fact]
		public void RestorePointWithoutXmlTakesItsDateFromTheFolderName()
		{
			ProgramData oData = CreateData(TempDir());
			Profile oProfile = oData.RootFolder.Folders[0].Profiles[0];
			ProfileHandler oHandler = new ProfileHandler(oData);
			// CleanDirectory turns the timestamp into a folder name; with no XML stored, the time
			// in that name comes back as Created.
			Directory.CreateDirectory(Path.Combine(oHandler.GetArchiveDirectoryOfProfile(oProfile), ProfileHandler.CleanDirectory("2025-01-02 03:04:05")));

			Assert.Equal(new DateTime(2025, 1, 2, 3, 4, 5), oHandler.GetRestorePoints(oProfile).Single().Created);
		}

		[Fact]
		public void ProfilesAndFoldersAreMovedCopiedAndDeleted()
		{
			ProgramData oData = CreateData(TempDir());
			ProfileHandler oHandler = new ProfileHandler(oData);
			ProfileFolder oKunden = oData.RootFolder.Folders[0];
			ProfileFolder oArchiv = new ProfileFolder { Name = "Archiv", ParentFolder = oData.RootFolder };
			oData.RootFolder.AddFolder(oArchiv);

			// Copying the folder into Archiv makes four profiles, and the copies are new objects,
			// not the originals.
			oHandler.CopyProfileFolder(oKunden, oArchiv);
			Assert.Equal(4, oData.ProfileCount);
			Assert.NotSame(oKunden.Profiles[0], oArchiv.Folders[0].Profiles[0]);

			Directory.CreateDirectory(oHandler.GetArchiveDirectoryOfProfile(oKunden.Profiles[0]));
			oHandler.DeleteProfile(oKunden.Profiles[0]);
			Assert.Equal(new[] { "Beta" }, oKunden.Profiles.Select(p => p.Name));
			// Deleting a profile also removes its archive folder.
			Assert.False(Directory.Exists(Path.Combine(oData.ArchiveDirectory, "Profile", "Kunden", "Alpha")));

			// A profile named ".." keeps its data apart from the folder's.
			Profile oBeta = oKunden.Profiles[0];
			RestorePoint oPoint = new RestorePoint(new DateTime(2026, 5, 1), "punkt");
			Directory.CreateDirectory(oHandler.GetArchiveDirectoryOfRestorePoint(oBeta, oPoint));
			oHandler.StoreRestorePoint(oBeta, oPoint);
			Profile oDots = new Profile { Name = "..", ParentFolder = oKunden };
			oKunden.AddProfile(oDots);
			// Deleting the ".." profile must leave Beta's restore point in place.
			oHandler.DeleteProfile(oDots);
			Assert.Single(oHandler.GetRestorePoints(oBeta));

			// Moved profiles and folders keep their restore points.
			oHandler.MoveProfileFolder(oKunden, oArchiv);
			Assert.Same(oArchiv, oKunden.ParentFolder);
			Assert.DoesNotContain(oKunden, oData.RootFolder.Folders);
			Assert.Single(oHandler.GetRestorePoints(oBeta));
			// MoveProfile is not public, so it is called through reflection.
			Ui.Call(oHandler, "MoveProfile", oBeta, oArchiv);
			Assert.Single(oHandler.GetRestorePoints(oBeta));

			// Deleting Archiv, which now holds everything, leaves no profile.
			oHandler.DeleteProfileFolder(oArchiv);
			Assert.Equal(0, oData.ProfileCount);
		}

		[Fact]
		public void UnlicensedCopyAllowsOneProfileAndRefusesWrongKeys()
		{
			ProgramData oData = CreateData("/tmp/archiv");
			LicenceData oLicence = oData.LicenceData;

			// Keys with a wrong layout are refused, and the licence stays unset.
			Assert.False(oLicence.SetResponseKey("Testkunde", "ohne-trenner"));
			Assert.False(oLicence.SetResponseKey("Testkunde", "AAAAA-BBBBB-CCCCC-DDDDD-5-X"));
			Assert.False(oLicence.SetResponseKey("Testkunde", "AAAAA-BBBBB-CCCCC-DDDDD-5-01012000"));
			Assert.False(oLicence.SetActivationKey("LIC-1-5-X", "kein-schluessel"));
			Assert.False(oLicence.IsLicenced);
			Assert.Null(oLicence.LicenceName);

			// Without a licence two profiles are too many, so the check shows a message and
			// returns false.
			Assert.True(oData.HasTooMuchProfiles);
			Assert.False(oData.AnotherProfileAllowed);
			string strCaption = null;
			Ui.Run(() => Ui.WithDialogs(() => Assert.False(oData.CheckLicenceAndProfiles(null)), oForm => { strCaption = oForm.Text + ": " + Ui.Field<string>(oForm, "msgbox_text"); oForm.Close(); }));
			Assert.Equal("Zu viele Profile: Sie haben 2 Profile angelegt. Mit Ihrer Lizenz ist nur ein Profil erlaubt.", strCaption);

			// With one profile left the same check passes.
			oData.RootFolder.Folders[0].Profiles.RemoveAt(1);
			Assert.False(oData.HasTooMuchProfiles);
			Assert.True(oData.CheckLicenceAndProfiles(null));
		}

		[Fact]
		public void MailContentListsTheProfiles()
		{
			ProgramData oData = CreateData("/tmp/archiv");
			ProfileFolder oKunden = oData.RootFolder.Folders[0];
			Assert.Contains("- Alpha", BaseEMailHandler.GetMailContent(oKunden.Profiles[0]));
			string strFolder = BaseEMailHandler.GetMailContent(oData.RootFolder);
			// Line ends are turned into CRLF first, so the check holds on every platform.
			Assert.Contains("- Alpha\r\n- Beta", strFolder.Replace(Environment.NewLine, "\r\n"));
		}

		[Fact]
		public void MailClientGetsTheExportedProfileAttached()
		{
			string strOutbox = TempDir();
			// The mail client writes each message into a subfolder of this outbox.
			Environment.SetEnvironmentVariable("MAPI_OUTBOX", strOutbox);
			ProgramData oData = CreateData("/tmp/archiv");
			oData.EMailType = EMailType.Client;
			IEMailHandler oHandler = oData.CreateEMailHandler();

			Ui.Run(delegate
			{
				using (Form oForm = new Form())
				{
					oForm.Show();
					oHandler.SendProfile(oForm, oData.RootFolder.Folders[0].Profiles[1]);
					// The window must still be visible after the profile has been sent.
					Assert.True(oForm.Visible);
				}
			});

			string strMessage = Directory.GetDirectories(strOutbox).Single();
			Assert.Contains("Subject: Profil: Beta", File.ReadAllText(Path.Combine(strMessage, "message.txt")));
			string strAttachment = Directory.GetFiles(strMessage).Single(f => !f.EndsWith("message.txt"));
			// The attachment is an export of Beta that imports back as a profile.
			Assert.Equal("Beta", ((Profile)oData.ImportFile(null, new ProfileFolder(), File.OpenRead(strAttachment))).Name);
		}
	}
}
