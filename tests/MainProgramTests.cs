/*
 * Runs the whole program in-process through its entry point and drives it the way a user would.
 * Configure stores the data that the next start loads. RunProgram then runs Main with
 * Ui.WithDialogs and waits until the start messages are gone before it calls the test's action on
 * the main window. Every other window goes to an answer callback, and errors from the UI thread
 * are thrown again on the test thread. Controls and handlers are reached by name through the Ui
 * helpers. Results are checked in the stored ProgramData, in the mails under Servers.Mails and in
 * the reports under Servers.Reports.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using FennoLix.WebsiteBackupTool;
using FennoLix.WebsiteBackupTool.Controls;
using WebsiteBackupTool;
using Xunit;

namespace Tests
{
	public class MainProgramTests
	{
		public MainProgramTests()
		{
			// xUnit creates a new instance for each test, so the servers are started before every
			// test.
			Servers.Start();
		}

		/// <summary>
		/// Stores a configuration with the folder "Kunden" holding the given profiles, as the
		/// program finds it at its next start.
		/// </summary>
		internal static ProgramData Configure(params string[] astrProfiles)
		{
			// Each call gets its own archive folder under Servers.Root, so restore points and
			// archives are not shared between tests.
			ProgramData oData = WebsiteBackupPartTests.CreateData(Path.Combine(Servers.Root, "archiv-" + Guid.NewGuid().ToString("N")));
			// Only the first folder ("Kunden") is filtered; it keeps just the profiles named by
			// the caller.
			oData.RootFolder.Folders[0].Profiles.RemoveAll(p => !astrProfiles.Contains(p.Name));
			ProgramData.StoreProgramData(oData);
			return oData;
		}

		/// <summary>
		/// Runs the program as Program.Main starts it; oUse works in the main window once it is
		/// shown, then the window is closed. Every other window goes to oAnswer.
		/// </summary>
		internal static void RunProgram(string[] astrArgs, Action<MainForm> oUse, Action<Form> oAnswer)
		{
			// The closures below share this variable: UseAndClose sets it on the UI thread, and
			// once Ui.Run returns it is thrown again with its original stack trace kept.
			Exception oError = null;
			// Main takes a string array, so the arguments are passed as the only element of the
			// parameter array.
			Ui.Run(() => Ui.WithDialogs(
				() => typeof(MainForm).Assembly.EntryPoint.Invoke(null, new object[] { astrArgs }),
				oForm =>
				{
					MainForm oMain = oForm as MainForm;
					if (oMain == null)
					{
						oAnswer(oForm);
						return;
					}
					// The main window is used once the messages of its start are answered.
					System.Windows.Forms.Timer oTimer = new System.Windows.Forms.Timer { Interval = 200 };
					oTimer.Tick += delegate
					{
						// While a start message is still open, OpenForms holds more than the main
						// window; the 200 ms timer keeps checking until that window is gone.
						if (Application.OpenForms.Count > 1)
							return;
						// The timer is disposed before anything else, so the action is queued only
						// once.
						oTimer.Dispose();
						// BeginInvoke queues the action on the main window's message loop, so it
						// runs after this Tick handler has returned.
						oMain.BeginInvoke(new MethodInvoker(() => UseAndClose(oMain, oUse, ref oError)));
					};
					oTimer.Start();
				}));
			if (oError != null)
				ExceptionDispatchInfo.Capture(oError).Throw();
		}

		private static void UseAndClose(MainForm oMain, Action<MainForm> oUse, ref Exception oError)
		{
			try
			{
				oUse(oMain);
				// If the action closed the main window itself, the wait for the label and the
				// Close call are skipped.
				if (oMain.IsDisposed)
					return;
				// The panel version lookup of a shown profile reports back to the view; it ends
				// before the window closes.
				Label oState = Ui.Find<Label>(Ui.Field<ProfileView>(oMain, "profileView"), "lblConfixxSiteState");
				WaitFor(() => oState.Text != "Wird geprüft...");
			}
			catch (Exception oException) { oError = oException; }
			// Close also runs when the action or the wait failed; the error was stored first.
			oMain.Close();
		}

		internal static void WaitFor(Func<bool> oCondition)
		{
			// Up to 300 tries with 50 ms pauses (about 15 seconds), pumping messages each time so
			// work on the UI thread can go on; the final assert fails when the condition is still
			// false.
			for (int nTry = 0; nTry < 300 && !oCondition(); nTry++)
			{
				Application.DoEvents();
				Thread.Sleep(50);
			}
			Assert.True(oCondition());
		}

		private static TreeView Tree(MainForm oMain)
		{
			return Ui.Field<TreeView>(Ui.Field<ProfileTree>(oMain, "profileTree"), "treeView");
		}

		private static string[] NodeTexts(TreeNodeCollection oNodes)
		{
			// Lists nodes depth first and gives each child its ancestors' texts as a prefix, e.g.
			// a folder Kunden holding Alpha gives "Kunden", "Kunden/Alpha".
			return oNodes.Cast<TreeNode>().SelectMany(n => new[] { n.Text }.Concat(NodeTexts(n.Nodes).Select(t => n.Text + "/" + t))).ToArray();
		}

		private static ToolStripItem Tool(MainForm oMain, string strName)
		{
			return Ui.Field<ToolStripItem>(oMain, strName);
		}

		[Fact]
		public void ProgramStartsWithSavedProfilesAndStoresDataOnClose()
		{
			Configure("Alpha");
			string[] astrTree = null;

			string strNewDescription = null;

			RunProgram(new string[0], oMain =>
			{
				astrTree = NodeTexts(Tree(oMain).Nodes);
				ProfileTree oTree = Ui.Field<ProfileTree>(oMain, "profileTree");
				TextBox oDescription = Ui.Find<TextBox>(Ui.Field<ProfileFolderView>(oMain, "profileFolderView"), "txtDescription");
				// The description is edited while Kunden is selected; after the new folder is
				// created the box must be empty, and Kunden's text must be found stored after
				// closing.
				oTree.SelectProfileFolder(oMain.Data.RootFolder.Folders[0]);
				oDescription.Text = "Kundenseiten";
				Tool(oMain, "toolStripNewFolder").PerformClick();
				strNewDescription = oDescription.Text;
			}, oForm => oForm.Close());

			Assert.Equal(new[] { "Kunden", "Kunden/Alpha" }, astrTree);
			Assert.Equal("", strNewDescription);
			ProgramData oLoaded = ProgramData.LoadProgramData();
			Assert.Contains("Neuer Ordner", oLoaded.RootFolder.Folders[0].Folders.Select(f => f.Name));
			Assert.Equal("Kundenseiten", oLoaded.RootFolder.Folders[0].Description);
		}

		[Fact]
		public void MainWindowTextsFollowTheStoredLanguage()
		{
			ProgramData oData = Configure("Alpha");
			System.Globalization.CultureInfo oBefore = null;
			// Records the culture of the shared UI thread, which the finally block puts back.
			Ui.Run(() => oBefore = Thread.CurrentThread.CurrentUICulture);
			var oTexts = new System.Collections.Generic.List<string>();
			try
			{
				foreach (string strLanguage in new[] { "es", "de" })
				{
					oData.Language = strLanguage;
					ProgramData.StoreProgramData(oData);
					// Each language is stored before its own program start, so the menu text shows
					// what the program reads at startup.
					RunProgram(new string[0], oMain => oTexts.Add(Tool(oMain, "optionenToolStripMenuItem").Text), oForm => oForm.Close());
				}
			}
			finally
			{
				// The shared UI thread keeps the culture the program set.
				Ui.Run(() => Thread.CurrentThread.CurrentUICulture = oBefore);
			}

			// Expected in loop order: first the Spanish text, then the German one.
			Assert.Equal(new[] { "&Opciones...", "&Optionen..." }, oTexts);
		}

		[Fact]
		public void ProfileTreeCreatesDeletesSearchesAndDrops()
		{
			ProgramData oSaved = Configure("Alpha", "Beta");
			string strDropped = Path.Combine(Servers.Root, "gamma.bxml");
			// The rename happens after Configure has already stored the data, so the stored
			// configuration still holds Alpha and Beta, and only the exported file carries Gamma.
			oSaved.RootFolder.Folders[0].Profiles[0].Name = "Gamma";
			using (StreamWriter oWriter = new StreamWriter(strDropped))
				oSaved.ExportProfile(oSaved.RootFolder.Folders[0].Profiles[0], oWriter, "");
			string[] astrSearch = null;
			string[] astrAfter = null;
			bool[] abCollapsed = null;
			Profile oCopy = null;
			var oCaptions = new System.Collections.Generic.List<string>();

			RunProgram(new string[0], oMain =>
			{
				ProfileTree oTree = Ui.Field<ProfileTree>(oMain, "profileTree");
				TreeView oView = Tree(oMain);
				ProfileFolder oKunden = oMain.Data.RootFolder.Folders[0];

				oTree.SelectProfileFolder(oKunden);
				Tool(oMain, "toolStripNewProfile").PerformClick();
				Assert.Equal("Neues Profil", oTree.SelectedProfile.Name);
				// The new profile is deleted again before the searches and drags, so it does not
				// show in the trees asserted below.
				Tool(oMain, "toolStripDelete").PerformClick();

				// A folder collapsed before a search is collapsed again after it, left either way.
				oView.Nodes[0].Collapse();
				oTree.StartSearch("ALP");
				astrSearch = NodeTexts(oView.Nodes);
				// Ui.Call runs the named handler with the given sender and arguments, as the "back
				// to overview" link would.
				Ui.Call(oTree, "searchBarInfo_BackToOverview", oTree, EventArgs.Empty);
				bool bAfterOverview = !oView.Nodes[0].IsExpanded;
				oTree.StartSearch("ALP");
				// An empty search string is the second way of leaving the search.
				oTree.StartSearch("");
				abCollapsed = new[] { bAfterOverview, !oView.Nodes[0].IsExpanded };

				// Ctrl+drag of Beta onto empty space copies it into the root folder; a plain drag of the copy moves it back into Kunden.
				Profile oBeta = oKunden.Profiles.Single(p => p.Name == "Beta");
				oBeta.Description = "Shop";
				oBeta.ProfileType = ProfileType.HostEurope;
				// KeyState 8 is the Ctrl bit; the null target makes Drop use the off-screen point,
				// that is empty space.
				Ui.Call(oTree, "treeView_DragDrop", oView, Drop(oView, oTree.FindTreeNode(oBeta), null, 8));
				// Single also asserts that exactly one profile, the copy, is now in the root
				// folder.
				oCopy = oMain.Data.RootFolder.Profiles.Single();
				// KeyState 0 is a plain drag, this time onto the Kunden node.
				Ui.Call(oTree, "treeView_DragDrop", oView, Drop(oView, oTree.FindTreeNode(oCopy), oTree.FindTreeNode(oKunden), 0));
				Assert.Empty(oMain.Data.RootFolder.Profiles);

				// A profile file dropped on a profile goes into that profile's folder.
				DataObject oFiles = new DataObject(DataFormats.FileDrop, new[] { strDropped });
				TreeNode oAlphaNode = oTree.FindTreeNode(oKunden.Profiles[0]);
				// EnsureVisible makes sure the node's Bounds point at a visible spot before At
				// converts them.
				oAlphaNode.EnsureVisible();
				System.Drawing.Point oAlpha = At(oView, oAlphaNode);
				Ui.Call(oTree, "treeView_DragDrop", oView, new DragEventArgs(oFiles, 0, oAlpha.X, oAlpha.Y, DragDropEffects.Copy, DragDropEffects.Copy));
				astrAfter = NodeTexts(oView.Nodes);
			}, oForm => { oCaptions.Add(oForm.Text); Ui.Yes(oForm); });

			Assert.Equal(new[] { "Kunden", "Kunden/Alpha" }, astrSearch);
			Assert.Equal(new[] { true, true }, abCollapsed);
			// The copy kept the description and type set on Beta before the drag.
			Assert.Equal(new object[] { "Shop", ProfileType.HostEurope }, new object[] { oCopy.Description, oCopy.ProfileType });
			// Beta appears twice, the original and the copy moved back, and the dropped file adds
			// Gamma.
			Assert.Equal(new[] { "Kunden", "Kunden/Alpha", "Kunden/Beta", "Kunden/Beta", "Kunden/Gamma" }, astrAfter);
			// An untouched new profile has nothing to store.
			Assert.DoesNotContain("Änderungen speichern", oCaptions);
		}

		private static System.Drawing.Point At(TreeView oView, TreeNode oTarget)
		{
			// DragEventArgs carries screen coordinates, so a point 2 pixels inside the node is
			// converted to screen; -5000, -5000 stands for no node.
			return oTarget == null ? new System.Drawing.Point(-5000, -5000) : oView.PointToScreen(new System.Drawing.Point(oTarget.Bounds.X + 2, oTarget.Bounds.Y + 2));
		}

		private static DragEventArgs Drop(TreeView oView, TreeNode oSource, TreeNode oTarget, int nKeyState)
		{
			System.Drawing.Point oPoint = At(oView, oTarget);
			DataObject oData = new DataObject();
			// The dragged node is stored under the TreeNode type as its data format.
			oData.SetData(typeof(TreeNode), oSource);
			// Both Copy and Move are allowed, and Move is given as the effect.
			return new DragEventArgs(oData, nKeyState, oPoint.X, oPoint.Y, DragDropEffects.Copy | DragDropEffects.Move, DragDropEffects.Move);
		}

		[Fact]
		public void ProfileViewStoresAcceptedAndConfirmedChanges()
		{
			Configure("Alpha", "Beta");

			RunProgram(new string[0], oMain =>
			{
				ProfileTree oTree = Ui.Field<ProfileTree>(oMain, "profileTree");
				ProfileView oView = Ui.Field<ProfileView>(oMain, "profileView");
				ProfileFolder oKunden = oMain.Data.RootFolder.Folders[0];

				oTree.SelectProfile(oKunden.Profiles[0]);
				Assert.True(oView.Visible);
				Ui.Find<TextBox>(oView, "txtWebUsername").Text = "neuer-benutzer";
				// The accepted change must already be on disk before the window closes.
				Ui.Find<Button>(oView, "btnAcceptChanges").PerformClick();
				Assert.Equal("neuer-benutzer", ProgramData.LoadProgramData().RootFolder.Folders[0].Profiles[0].WebUsername);

				Ui.Find<TextBox>(oView, "txtTitle").Text = "Alpha 2";
				// The title change is not accepted; switching to the other profile brings a
				// question, which Ui.Yes answers, and the name is stored after that.
				oTree.SelectProfile(oKunden.Profiles[1]);
			}, Ui.Yes);

			Assert.Equal("Alpha 2", ProgramData.LoadProgramData().RootFolder.Folders[0].Profiles[0].Name);
		}

		[Fact]
		public void RestorePointsAreRenamedSortedAndDeletedInTheProfileView()
		{
			ProgramData oData = Configure("Alpha");
			Profile oProfile = oData.RootFolder.Folders[0].Profiles[0];
			FennoLix.WebsiteBackupTool.Actions.ProfileHandler oHandler = new FennoLix.WebsiteBackupTool.Actions.ProfileHandler(oData);
			foreach (int nDay in new[] { 1, 2 })
			{
				RestorePoint oPoint = new RestorePoint(new DateTime(2026, 5, nDay), "punkt" + nDay);
				Directory.CreateDirectory(oHandler.GetArchiveDirectoryOfRestorePoint(oProfile, oPoint));
				// The archives are 1024 and 2048 bytes, shown in the list as "1 KB" and "2 KB".
				File.WriteAllBytes(Path.Combine(oHandler.GetArchiveDirectoryOfRestorePoint(oProfile, oPoint), "files.tar.gz"), new byte[1024 * nDay]);
				oHandler.StoreRestorePoint(oProfile, oPoint);
			}
			string[] astrNames = null;

			RunProgram(new string[0], oMain =>
			{
				Ui.Field<ProfileTree>(oMain, "profileTree").SelectProfile(oMain.Data.RootFolder.Folders[0].Profiles[0]);
				ProfileView oView = Ui.Field<ProfileView>(oMain, "profileView");
				ListView oList = Ui.Find<ListView>(oView, "lstRestorePoints");
				// The separator is removed in both forms, so the check works with either decimal
				// separator of the culture.
				Assert.Equal(new[] { "1 KB", "2 KB" }, oList.Items.Cast<ListViewItem>().OrderBy(i => i.SubItems[0].Text).Select(i => i.SubItems[1].Text.Replace(",00", "").Replace(".00", "")));

				// Renames the first list item, cancels an edit of the second, then sorts by the
				// first column; the asserts below expect the point with its default name first and
				// the renamed one second.
				Ui.Call(oView, "lstRestorePoints_AfterLabelEdit", oList, new LabelEditEventArgs(0, "Zzz vor dem Update"));
				// A cancelled edit keeps the name.
				Ui.Call(oView, "lstRestorePoints_AfterLabelEdit", oList, new LabelEditEventArgs(1));
				Ui.Call(oView, "lstRestorePoints_ColumnClick", oList, new ColumnClickEventArgs(0));
				astrNames = oList.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();

				TabPage oPage = Ui.Find<TabPage>(oView, "tabPageRestorePoints");
				((TabControl)oPage.Parent).SelectedTab = oPage;
				// After the sort, item 0 is the point that was not renamed, so that point is
				// deleted and the renamed one stays.
				oList.Items[0].Selected = true;
				Ui.Find<Button>(oView, "btnDelete").PerformClick();
			}, Ui.Yes);

			Assert.StartsWith("Sicherung vom", astrNames[0]);
			Assert.Equal("Zzz vor dem Update", astrNames[1]);
			RestorePoint[] aoLeft = oHandler.GetRestorePoints(oProfile);
			Assert.Equal("Zzz vor dem Update", aoLeft.Single().Name);
		}

		[Fact]
		public void CommandLineImportGoesToTheRunningInstance()
		{
			ProgramData oData = Configure("Alpha");
			string strFile = Path.Combine(Servers.Root, "delta.bxml");
			oData.RootFolder.Folders[0].Profiles[0].Name = "Delta";
			using (StreamWriter oWriter = new StreamWriter(strFile))
				oData.ExportProfile(oData.RootFolder.Folders[0].Profiles[0], oWriter, "");
			// Configuring again stores data without Delta, so Delta can only come from the import.
			Configure("Alpha");
			string strCaption = null;

			RunProgram(new string[0], oMain =>
			{
				// A second process is started with the profile file as its argument. It must exit
				// with 0 while the first instance shows "Import erfolgreich", and the profile must
				// end up in that instance's root folder.
				Process oSecond = Process.Start(new ProcessStartInfo("mono", "Backixx.exe \"" + strFile + "\"") { UseShellExecute = false, WorkingDirectory = Path.GetDirectoryName(typeof(MainForm).Assembly.Location) });
				WaitFor(() => oSecond.HasExited && strCaption != null);
				Assert.Equal(0, oSecond.ExitCode);
			}, oForm => { strCaption = oForm.Text; oForm.Close(); });

			Assert.Equal("Import erfolgreich", strCaption);
			Assert.Contains("Delta", ProgramData.LoadProgramData().RootFolder.Profiles.Select(p => p.Name));
		}

		private static string[] NewMails(int nBefore)
		{
			string strNew = Path.Combine(Servers.Mails, "new");
			WaitFor(() => Directory.Exists(strNew) && Directory.GetFiles(strNew).Length > nBefore);
			// Waits for more files than before, orders them by write time and skips the older
			// ones, so only mails from this test are returned.
			return Directory.GetFiles(strNew).Select(f => new { f, t = File.GetLastWriteTimeUtc(f) }).OrderBy(x => x.t).Skip(nBefore).Select(x => File.ReadAllText(x.f)).ToArray();
		}

		private static int MailCount()
		{
			string strNew = Path.Combine(Servers.Mails, "new");
			// Gives 0 while the "new" folder does not exist yet.
			return Directory.Exists(strNew) ? Directory.GetFiles(strNew).Length : 0;
		}

		[Fact]
		public void OptionsAreStoredAndTheTestMailArrives()
		{
			Configure("Alpha");
			int nMails = MailCount();
			string strCaption = null;
			string strSender = "";

			RunProgram(new string[0], oMain =>
			{
				Ui.Field<ToolStripMenuItem>(oMain, "optionenToolStripMenuItem").PerformClick();
			}, oForm =>
			{
				if (oForm is OptionsForm)
				{
					Ui.Field<TextBox>(oForm, "txtLocation").Text = "/tmp/neues-archiv";
					// Index 1 is expected to be stored as "es", as asserted below.
					Ui.Field<ComboBox>(oForm, "cboLanguage").SelectedIndex = 1;
					Ui.Field<RadioButton>(oForm, "radioSMTP").Checked = true;
					Ui.Field<TextBox>(oForm, "txtEMailServer").Text = "127.0.0.1";
					Ui.Field<TextBox>(oForm, "txtEMailSender").Text = strSender;
					Ui.Field<TextBox>(oForm, "txtDefaultPassword").Text = "standard";
					TabPage oMailPage = Ui.Field<TabPage>(oForm, "tabEMail");
					((TabControl)oMailPage.Parent).SelectedTab = oMailPage;
					// The first test send runs with an empty sender.
					Ui.Field<Button>(oForm, "btnTestSending").PerformClick();
				}
				else if (strSender == "")
				{
					// Without a sender address the test mail is refused; then it is sent with one.
					strCaption = oForm.Text;
					oForm.Close();
					// Single also asserts that exactly one options window is open.
					OptionsForm oOptions = Application.OpenForms.OfType<OptionsForm>().Single();
					Ui.Field<TextBox>(oOptions, "txtEMailSender").Text = strSender = "backup@example.org";
					Ui.Field<Button>(oOptions, "btnTestSending").PerformClick();
				}
				else
				{
					// The message about the test mail; then the options are accepted.
					strCaption += ", " + oForm.Text;
					oForm.Close();
					Ui.Field<Button>(Application.OpenForms.OfType<OptionsForm>().Single(), "btnAccept").PerformClick();
				}
			});

			// The two captions in order: the refusal without a sender, then the confirmation.
			Assert.Equal("Fehler, E-Mail gesendet", strCaption);
			string strMail = NewMails(nMails).Single();
			Assert.Contains("Subject: Test-E-Mail", strMail);
			Assert.Contains("Dies ist eine Test-E-Mail des Website Backup Tools.", strMail);
			ProgramData oLoaded = ProgramData.LoadProgramData();
			Assert.Equal("/tmp/neues-archiv", oLoaded.ArchiveDirectory);
			Assert.Equal("es", oLoaded.Language);
			Assert.Equal(EMailType.Smtp, oLoaded.EMailType);
			Assert.Equal("standard", oLoaded.DefaultPassword);
		}

		[Fact]
		public void ProfileIsSentByMailWithKeywordAndBlindCopy()
		{
			ProgramData oData = Configure("Alpha");
			string strCaption = null;

			// Without a configured mail type the user is told so.
			RunProgram(new string[0], oMain =>
			{
				Ui.Field<ProfileTree>(oMain, "profileTree").SelectProfile(oMain.Data.RootFolder.Folders[0].Profiles[0]);
				// No mail type is stored yet, so the first run only shows a notice.
				Tool(oMain, "toolStripPerMail").PerformClick();
			}, oForm => { strCaption = oForm.Text; oForm.Close(); });
			Assert.Equal("E-Mail nicht eingerichtet", strCaption);

			oData.EMailType = EMailType.Smtp;
			oData.SmtpServer = "127.0.0.1";
			oData.SmtpSender = "backup@example.org";
			oData.SmtpBlindCopy = "kopie@example.org";
			oData.DefaultPassword = "schluessel";
			ProgramData.StoreProgramData(oData);
			int nMails = MailCount();

			RunProgram(new string[0], oMain =>
			{
				Ui.Field<ProfileTree>(oMain, "profileTree").SelectProfile(oMain.Data.RootFolder.Folders[0].Profiles[0]);
				Tool(oMain, "toolStripPerMail").PerformClick();
			}, oForm =>
			{
				// The compose window gets a recipient and is sent; the sending window is left
				// alone, and any other window's caption is recorded.
				if (oForm is FennoLix.WebsiteBackupTool.EMail.SmtpEMailForm)
				{
					Ui.Find<TextBox>(oForm, "txtRecipient").Text = "kunde@example.org";
					Ui.Find<Button>(oForm, "btnSend").PerformClick();
				}
				else if (!(oForm is FennoLix.WebsiteBackupTool.EMail.MailIsSendingForm))
				{
					strCaption = oForm.Text;
					oForm.Close();
				}
			});

			Assert.Equal("E-Mail gesendet", strCaption);
			string[] astrMails = NewMails(nMails);
			// One mail goes to the recipient and one to the blind copy; ordered by write time, the
			// recipient's mail comes first.
			Assert.Equal(2, astrMails.Length);
			Assert.Contains("To: kunde@example.org", astrMails[0]);
			Assert.Contains("(Kopie)", astrMails[1]);
			Assert.Contains("To: kopie@example.org", astrMails[1]);
			// The copy carries the same profile file.
			string[] astrAttachments = astrMails.Select(m => Encoding.UTF8.GetString(Convert.FromBase64String(Regex.Match(m, "Alpha\\.ixx.*?\r?\n\r?\n([A-Za-z0-9+/=\r\n]+)", RegexOptions.Singleline).Groups[1].Value.Trim()))).ToArray();
			Assert.Contains("EncryptedProfile", astrAttachments[0]);
			Assert.Equal(astrAttachments[0], astrAttachments[1]);
		}

		[Fact]
		public void LicenceFormRefusesAWrongKeyAndARefusedActivation()
		{
			Configure("Alpha");
			var oCaptions = new System.Collections.Generic.List<string>();

			RunProgram(new string[0], oMain =>
			{
				Ui.Field<ToolStripMenuItem>(oMain, "registrierenToolStripMenuItem").PerformClick();
			}, oForm =>
			{
				if (oForm is LicenceForm)
				{
					Ui.Find<TextBox>(oForm, "txtLicencee").Text = "Testkunde";
					// The request key must be four groups of five letters from A to P.
					Assert.Matches("^[A-P]{5}-[A-P]{5}-[A-P]{5}-[A-P]{5}$", Ui.Find<TextBox>(oForm, "txtRequestKey").Text);
					// A malformed response key gives "Falscher Schlüssel"; the activation key
					// below is then refused by the server.
					Ui.Find<TextBox>(oForm, "txtResponseKey").Text = "AAAAA-BBBBB-CCCCC-DDDDD-1-X";
					Ui.Find<Button>(oForm, "btnAccept").PerformClick();
					Ui.Find<TextBox>(oForm, "txtActivationKey").Text = "LIC-42-1-X";
					Ui.Find<Button>(oForm, "btnActivate").PerformClick();
					oForm.Close();
				}
				else if (!(oForm is FennoLix.Activation.ActivationForm))
				{
					oCaptions.Add(oForm.Text);
					// The server's refusal, not an unreachable server.
					if (oForm.Text == "Aktivierung fehlgeschlagen")
						oCaptions.Add(Ui.Field<string>(oForm, "msgbox_text"));
					oForm.Close();
				}
			});

			Assert.Equal(new[] { "Falscher Schlüssel", "Aktivierung fehlgeschlagen", "Der Aktivierungsschlüssel ist ungültig." }, oCaptions);
			// Neither refusal may leave the stored data licensed.
			Assert.False(ProgramData.LoadProgramData().LicenceData.IsLicenced);
		}

		[Fact]
		public void AboutBoxShowsAnUnlicensedCopyAndOpensTheLicenceForm()
		{
			Configure("Alpha");
			string strLicence = null;
			Form oOpened = null;

			RunProgram(new string[0], oMain =>
			{
				Ui.Field<ToolStripMenuItem>(oMain, "überBraberaToolStripMenuItem").PerformClick();
			}, oForm =>
			{
				if (oForm is AboutBox)
				{
					strLicence = Ui.Find<Label>(oForm, "lblLicence").Text;
					Ui.Find<Button>(oForm, "btnRegister").PerformClick();
				}
				else
					oOpened = oForm;
				// Every window is closed, the about box too after its register button was clicked.
				oForm.Close();
			});

			Assert.EndsWith("nicht registriert", strLicence);
			Assert.IsType<LicenceForm>(oOpened);
		}

		[Fact]
		public void UnhandledErrorsAndFeedbackAreReported()
		{
			Configure("Alpha");
			// Reports already present are counted, so only the new ones are read.
			int nReports = Directory.GetFiles(Servers.Reports).Length;

			RunProgram(new string[0], oMain =>
			{
				// An exception that leaves an event handler reaches Application.OnThreadException
				// from the message loop.
				try { Ui.Call(oMain, "ausnahmeAuslösenToolStripMenuItem_Click", oMain, EventArgs.Empty); }
				catch (System.Reflection.TargetInvocationException oException) { Application.OnThreadException(oException.InnerException); }
				// Feedback is sent as a second report after the error report.
				Ui.Field<ToolStripMenuItem>(oMain, "feedbackGebenToolStripMenuItem").PerformClick();
			}, oForm =>
			{
				if (oForm is FennoLix.Error.ErrorReportingForm)
					Ui.Find<Button>(oForm, "btnSend").PerformClick();
				else
					oForm.Close();
			});

			// Sorted by file name after skipping the earlier reports: the first new report must
			// hold the raised error, the last must be the feedback of type Information.
			string[] astrReports = Directory.GetFiles(Servers.Reports).OrderBy(f => f).Skip(nReports).Select(File.ReadAllText).ToArray();
			Assert.Contains("Benutzerdefinierter Fehler", astrReports[0]);
			Assert.Contains("type: Information", astrReports.Last());
		}
	}
}
