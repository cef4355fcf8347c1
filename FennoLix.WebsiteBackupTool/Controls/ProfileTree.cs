/*
 * Shows the folder and profile hierarchy held by ProgramData in a TreeView, where each node's Tag
 * carries its ProfileFolder or Profile. RefreshTreeContent discards all nodes and rebuilds them
 * from Data.RootFolder. Before the nodes go, ClearTreeContent copies each folder node's expansion
 * state back into its ProfileFolder so the rebuilt tree reopens the same folders. The context
 * menus create, delete, import, export and mail entries, and drag and drop either moves or copies
 * nodes through ProfileHandler or imports dropped files. After each change to the model, the
 * handlers call RefreshTreeContent again. A search text filters profiles by name or URL and shows
 * a bar above the tree.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Text;
using System.Web;

using FennoLix;
using FennoLix.WebsiteBackupTool.EMail;
using FennoLix.WebsiteBackupTool.Actions;

namespace FennoLix.WebsiteBackupTool.Controls {
	/// <summary>
	/// Data must be assigned before the tree can show anything. Most actions read Data directly, so
	/// it must also be set before they run.
	/// </summary>
	public class ProfileTree : System.Windows.Forms.UserControl {
		/// <summary>
		/// Backing field for Data. RefreshTreeContent and UpdateTitles return without doing
		/// anything while it is null.
		/// </summary>
		private ProgramData _Data;

		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Its nodes are thrown away and rebuilt on every refresh. Hold on to model objects rather
		/// than TreeNode references, and look the nodes up again with FindTreeNode.
		/// </summary>
		private System.Windows.Forms.TreeView treeView;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem neuerOrdnerToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem neuesProfilToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem löschenToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem exportierenToolStripMenuItem;
		private System.Windows.Forms.SaveFileDialog saveFileDialog;
		private System.Windows.Forms.ToolStripMenuItem importierenToolStripMenuItem;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private System.Windows.Forms.ImageList imageList;
		private System.Windows.Forms.ToolStripMenuItem perMailVersendenToolStripMenuItem;

		public ProgramData Data {
			get {
				return _Data;
			}
			set {
				_Data = value;
			}
		}

		// Drag and Drop
		private bool _IsRightClick;
		/// <summary>
		/// These three fields keep the source and target of a right-button drag. DropTreeNode
		/// writes them and the contextDragDrop click handlers read them later, once the user has
		/// picked an entry.
		/// </summary>
		private Profile _DraggedProfile;
		private ProfileFolder _DraggedProfileFolder;
		private ProfileFolder _TargetProfileFolder;
		/// <summary>
		/// Shown only when a drag started with the right mouse button. Its two items call the copy
		/// or the move operation on the stored drag fields.
		/// </summary>
		private System.Windows.Forms.ContextMenuStrip contextDragDrop;
		private System.Windows.Forms.ToolStripMenuItem kopierenToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem duplizierenToolStripMenuItem;

		// Suchleiste
		private string _SearchText = string.Empty;
		/// <summary>
		/// Visible only while a search text is set. Its BackToOverview event clears the search.
		/// </summary>
		private SearchBarInfo searchBarInfo;

		/// <summary>
		/// Returns null when nothing is selected or when the selected node holds a Profile. Callers
		/// use that null to tell a folder selection from a profile selection.
		/// </summary>
		public ProfileFolder SelectedProfileFolder {
			get {
				TreeNode oNode = treeView.SelectedNode;
				if (oNode == null) {
					return null;
				}
				ProfileFolder oTag = oNode.Tag as ProfileFolder;
				return oTag;
			}
		}

		/// <summary>
		/// Returns null when nothing is selected or when the selected node holds a ProfileFolder.
		/// </summary>
		public Profile SelectedProfile {
			get {
				TreeNode oNode = treeView.SelectedNode;
				if (oNode == null) {
					return null;
				}
				Profile oTag = oNode.Tag as Profile;
				return oTag;
			}
		}

		public ProfileTree() {
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();
		}
		#region Events
		/// <summary>
		/// Raised from AfterSelect. It also fires on selections made in code, such as
		/// SelectProfile, the right-click preselection and the hover selection while dragging.
		/// </summary>
		public event EventHandler NodeSelected;
		#endregion 

		/// <summary>
		/// Replaces the designer's fixed menu texts and file filters with localized ones. Because
		/// it runs on Load, the designer values never reach the user.
		/// </summary>
		private void ProfileTree_Load(object sender, EventArgs e) {
			löschenToolStripMenuItem.Text = LocalizationELVAZO.ProfileTree_Delete;
			neuerOrdnerToolStripMenuItem.Text = LocalizationELVAZO.ProfileTree_NewFolder;
			neuesProfilToolStripMenuItem.Text = LocalizationELVAZO.ProfileTree_NewProfile;
			exportierenToolStripMenuItem.Text = LocalizationELVAZO.ProfileTree_Export;
			importierenToolStripMenuItem.Text = LocalizationELVAZO.ProfileTree_Import;
			saveFileDialog.Filter = LocalizationELVAZO.ProfileTree_FileFilter;
			openFileDialog.Filter = LocalizationELVAZO.ProfileTree_FileFilter;
			kopierenToolStripMenuItem.Text = LocalizationELVAZO.ProfileTree_Copy;
			duplizierenToolStripMenuItem.Text = LocalizationELVAZO.ProfileTree_Move;
			perMailVersendenToolStripMenuItem.Text = LocalizationELVAZO.ProfileTree_SendPerMail;
		}

		/// <summary>
		/// The rebuild runs after ClearTreeContent, so expansion state saved in the old nodes is in
		/// the model before the new nodes read it.
		/// </summary>
		public void RefreshTreeContent() {
			if (_Data == null) {
				return;
			}

			treeView.SuspendLayout();
			ClearTreeContent();

			if (_SearchText == null || _SearchText == string.Empty) {
				searchBarInfo.Visible = false;
				treeView.Location = new Point(0, 0);
				treeView.Height = this.Height;
			} else {
				searchBarInfo.Visible = true;
				// The tree starts one pixel above the bar's bottom edge, so the two borders
				// overlap. With a 22-pixel bar and a control 389 high, the tree sits at y=21 and
				// is 368 high.
				treeView.Location = new Point(0, searchBarInfo.Height - 1);
				treeView.Height = this.Height - searchBarInfo.Height + 1;
			}

			ProfileFolder oFolder = _Data.RootFolder;

			AddSubnodes(treeView.Nodes, oFolder);

			treeView.ResumeLayout();
		}

		/// <summary>
		/// Renames the existing nodes from their model objects without rebuilding, so expansion and
		/// selection stay as they are. Nodes whose Tag is not IHasName keep their text.
		/// </summary>
		public void UpdateTitles() {
			if (_Data == null) {
				return;
			}

			foreach (TreeNode child in treeView.Nodes) {
				UpdateTitles(child);
			}
		}

		private void UpdateTitles(TreeNode oNode) {
			// Titel updaten
			IHasName namedObj = oNode.Tag as IHasName;
			if (namedObj != null) {
				oNode.Text = namedObj.Name;
			}

			foreach (TreeNode child in oNode.Nodes) {
				UpdateTitles(child);
			}
		}

		/// <summary>
		/// Rekursive Löschen aller Nodes, die einen Tag besitzen
		/// </summary>
		public void ClearTreeContent() {
			foreach (TreeNode child in treeView.Nodes) {
				ClearTreeContent(child);
			}
			treeView.Nodes.Clear();
		}

		/// <summary>
		/// Saves expansion only while no search is active. During a search every folder is forced
		/// open, and saving then would overwrite the user's own layout.
		/// </summary>
		public void ClearTreeContent(TreeNode oNode) {
			ProfileFolder oTag = oNode.Tag as ProfileFolder;
			if (oTag != null) {
				if (_SearchText == string.Empty) {
					oTag.IsExpanded = oNode.IsExpanded;
				}
			}

			foreach (TreeNode child in oNode.Nodes) {
				ClearTreeContent(child);
			}
		}

		/// <summary>
		/// Folders come before profiles at each level. Image index 1 is the folder icon and 0 is
		/// the profile icon, matching the imageList key order.
		/// </summary>
		private void AddSubnodes(TreeNodeCollection oNodeCollection, ProfileFolder oFolder) {
			// Sortieren (geht auch beim Import benutzerfreundlich) 
			oFolder.Sort();

			TreeNode oNode;

			// Ordner hinzufügen
			foreach (ProfileFolder profileFolder in oFolder.Folders) {
				oNode = new TreeNode(profileFolder.Name);
				oNode.Tag = profileFolder;
				oNode.ImageIndex = 1;
				oNode.SelectedImageIndex = 1;
				oNodeCollection.Add(oNode);
				// The children are added before Expand is called, so the node has subnodes to
				// open.
				AddSubnodes(oNode.Nodes, profileFolder);

				// During a search every folder is opened, so matches deep in the tree can be seen.
				// Folders themselves are never filtered, even when nothing below them matches.
				if (profileFolder.IsExpanded || _SearchText != string.Empty) {
					oNode.Expand();
				}
			}

			bool isMatch;

			// Profile hinzufügen
			foreach (Profile profile in oFolder.Profiles) {
				isMatch = true;
				if (_SearchText != string.Empty &&
					profile.Name.ToLower().IndexOf(_SearchText) == -1 &&
					profile.WebUrl.ToLower().IndexOf(_SearchText) == -1
				   ) {
					isMatch = false;
				}

				if (isMatch) {
					oNode = new TreeNode(profile.Name);
					oNode.Tag = profile;
					oNode.ImageIndex = 0;
					oNode.SelectedImageIndex = 0;
					oNodeCollection.Add(oNode);
				}
			}
		}

		private void neuesProfilToolStripMenuItem_Click(object sender, EventArgs e) {
			CreateNewProfileFolder();
		}

		/// <summary>
		/// Adds a new Profile, not a folder, to the selected folder. With no folder selected,
		/// including when a profile is selected, it goes into the root folder. It then rebuilds the
		/// tree and selects the new profile so it scrolls into view.
		/// </summary>
		public void CreateNewProfileFolder() {
			ProfileFolder oParent = SelectedProfileFolder;
			if (oParent == null) {
				oParent = _Data.RootFolder;
			}

			Profile oNewProfile = new Profile();
			oNewProfile.Name = LocalizationELVAZO.ProfileFolder_NewProfile;
			oParent.Profiles.Add(oNewProfile);
			oNewProfile.ParentFolder = oParent;

			// Refresh
			RefreshTreeContent();
			SelectProfile(oNewProfile);
		}

		private void neuerOrdnerToolStripMenuItem_Click(object sender, EventArgs e) {
			CreateNewFolder();
		}

		public void CreateNewFolder() {
			ProfileFolder oParent = SelectedProfileFolder;
			if (oParent == null) {
				oParent = _Data.RootFolder;
			}

			ProfileFolder oNewFolder = new ProfileFolder();
			oNewFolder.Name = LocalizationELVAZO.ProfileFolder_NewFolder;

			// Expanding before the refresh lets ClearTreeContent record the parent as expanded, so
			// the new folder is visible after the rebuild. This holds while no search is active.
			if (treeView.SelectedNode != null) {
				// Ordner aufklappen
				treeView.SelectedNode.Expand();
			}

			oParent.Folders.Add(oNewFolder);
			oNewFolder.ParentFolder = oParent;

			// Refresh
			RefreshTreeContent();
			SelectProfileFolder(oNewFolder);
		}
		#region TreeView-Handling
		private void treeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e) {
			if (e.Button == MouseButtons.Right) {
				CreateNodeContextMenu(e.Location);
			}
		}

		/// <summary>
		/// The node under the pointer is selected first so that SelectedProfileFolder describes the
		/// clicked node. For a profile node, creating and importing are disabled, since both need a
		/// target folder.
		/// </summary>
		private void CreateNodeContextMenu(Point location) {
			// Selektiertes Element auswählen
			TreeNode oNode = treeView.GetNodeAt(location);
			if (oNode != null) {
				treeView.SelectedNode = oNode;
			}

			// Kontextmenü: Auswählen, was angezeigt werden soll
			ProfileFolder oSelectedFolder = SelectedProfileFolder;

			exportierenToolStripMenuItem.Enabled = true;
			importierenToolStripMenuItem.Enabled = true;
			if (oSelectedFolder == null) {
				neuerOrdnerToolStripMenuItem.Enabled = false;
				neuesProfilToolStripMenuItem.Enabled = false;
				importierenToolStripMenuItem.Enabled = false;
			} else {
				neuerOrdnerToolStripMenuItem.Enabled = true;
				neuesProfilToolStripMenuItem.Enabled = true;
				importierenToolStripMenuItem.Enabled = true;
			}

			contextMenuStrip.Show(treeView, location);
		}

		/// <summary>
		/// Clicks on a node return here and are handled by NodeMouseClick. A click on empty space
		/// clears the selection and opens the same menu in its root form.
		/// </summary>
		private void treeView_MouseDown(object sender, MouseEventArgs e) {
			if (e.Button == MouseButtons.Right) {
				// gucken, ob nicht in den Bereich geklickt wurde, wo ein Knoten auch wäre
				TreeNode oNode = treeView.GetNodeAt(e.Location);
				if (oNode != null) {
					return;
				}

				// Create RootNode-ContextMenu
				treeView.SelectedNode = null;
				neuerOrdnerToolStripMenuItem.Enabled = true;
				neuesProfilToolStripMenuItem.Enabled = false;

				importierenToolStripMenuItem.Enabled = true;
				exportierenToolStripMenuItem.Enabled = false;
				importierenToolStripMenuItem.Enabled = false;

				contextMenuStrip.Show(treeView, e.Location);
			}
		}

		private void treeView_AfterSelect(object sender, TreeViewEventArgs e) {
			if (NodeSelected != null) {
				NodeSelected(this, new EventArgs());
			}
		}

		/// <summary>
		/// Runs for both menu paths. Delete is enabled for any profile, or for a folder that has a
		/// parent, so the root folder can never be deleted.
		/// </summary>
		private void contextMenuStrip_Opening(object sender, CancelEventArgs e) {
			bool isEnable = false;

			Profile oSelectedProfile = SelectedProfile;
			ProfileFolder oSelectedProfileFolder = SelectedProfileFolder;

			if (oSelectedProfile != null || (oSelectedProfileFolder != null && oSelectedProfileFolder.ParentFolder != null)) {
				isEnable = true;
			}

			this.löschenToolStripMenuItem.Enabled = isEnable;
		}

		private void löschenToolStripMenuItem_Click(object sender, EventArgs e) {
			this.DeleteSelectedObject();
		}
		#endregion
		/// <summary>
		/// Checks for a profile first, then for a non-root folder, and acts only after the user
		/// answers Yes. Any exception from ProfileHandler is reported in a message box instead of
		/// being passed on.
		/// </summary>
		public void DeleteSelectedObject() {
			try {
				Profile oSelectedProfile = SelectedProfile;
				if (oSelectedProfile != null) {
					if (MessageBox.Show(this, LocalizationELVAZO.ProfileTree_ConfirmProfileDelete, LocalizationELVAZO.ProfileTree_ConfirmationTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
						ProfileHandler oHandler = new ProfileHandler(_Data);
						oHandler.DeleteProfile(oSelectedProfile);
						RefreshTreeContent();
					}
					return;
				}

				ProfileFolder oSelectedProfileFolder = SelectedProfileFolder;
				if (oSelectedProfileFolder != null && oSelectedProfileFolder.ParentFolder != null) {
					if (MessageBox.Show(this, LocalizationELVAZO.ProfileTree_ConfirmProfileFolderDelete, LocalizationELVAZO.ProfileTree_ConfirmationTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
						ProfileHandler oHandler = new ProfileHandler(_Data);
						oHandler.DeleteProfileFolder(oSelectedProfileFolder);
						RefreshTreeContent();
					}
					return;
				}
			} catch (Exception ex) {
				MessageBox.Show(this, string.Format("{0}: \n\n{1}", LocalizationELVAZO.ProfileTree_DeletionFailed, ex.Message));
			}
		}

		private void exportierenToolStripMenuItem_Click(object sender, EventArgs e) {
			ExportCurrentlySelectedProfile();
		}

		/// <summary>
		/// After the user confirms the dialog, the selected profile or folder is written to the
		/// chosen file. If nothing is selected, nothing is written.
		/// </summary>
		public void ExportCurrentlySelectedProfile() {
			// Datei erstellen
			saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			if (saveFileDialog.ShowDialog(this) == DialogResult.OK) {
				// Export Profile
				if (SelectedProfile != null) {
					using (Stream oStream = saveFileDialog.OpenFile()) {
						using (StreamWriter oWriter = new StreamWriter(oStream)) {
							_Data.ExportProfile(SelectedProfile, oWriter);
						}
					}
				}
	
				// Export Profile Folder
				if (SelectedProfileFolder != null) {
					using (Stream oStream = saveFileDialog.OpenFile()) {
						using (StreamWriter oWriter = new StreamWriter(oStream, System.Text.UTF8Encoding.UTF8)) {
							_Data.ExportProfileFolder(SelectedProfileFolder, oWriter);
						}
					}
				}
			}
		}

		/// <summary>
		/// The tree is refreshed even when the dialog is cancelled. ImportFile receives the parent
		/// form, which it can use as the owner of its own dialogs.
		/// </summary>
		private void importierenToolStripMenuItem_Click(object sender, EventArgs e) {
			if (SelectedProfileFolder != null) {
				openFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
				if (openFileDialog.ShowDialog(this) == DialogResult.OK) {
					using (Stream oStream = openFileDialog.OpenFile()) {
						_Data.ImportFile(this.ParentForm, SelectedProfileFolder, oStream);
					}
				}

				RefreshTreeContent();
			}
		}

		/// <summary>
		/// The drag carries two formats. The TreeNode serves drops inside this tree, and a
		/// temporary file holding the serialized profile or folder serves any target that accepts a
		/// standard file drop.
		/// </summary>
		private void treeView_ItemDrag(object sender, ItemDragEventArgs e) {
			TreeNode oNode = e.Item as TreeNode;
			if (oNode == null) {
				return;
			}

			// Temporär speichern
			string strTempFile = StoreNodeInTemporaryFile(oNode);
			string[] strFiles = new string[] { strTempFile };

			DataObject oData = new DataObject();
			oData.SetData(typeof(TreeNode), oNode);
			oData.SetData(DataFormats.FileDrop, strFiles);

			// Recorded now because the DragEventArgs at drop time no longer tell which button
			// started the drag. DropTreeNode uses it to choose between the menu and the direct
			// action.
			_IsRightClick = e.Button == MouseButtons.Right;

			DoDragDrop(oData, DragDropEffects.Copy | DragDropEffects.Move);
		}

		/// <summary>
		/// Returns an empty string if the Tag is neither a Profile nor a ProfileFolder.
		/// </summary>
		private string StoreNodeInTemporaryFile(TreeNode oNode) {
			ProfileHandler oProfileHandler = new ProfileHandler(_Data);

			Profile oProfile = oNode.Tag as Profile;
			ProfileFolder oFolder = oNode.Tag as ProfileFolder;

			string strTempFilepath = string.Empty;
			if(oProfile != null) {
				strTempFilepath = oProfileHandler.StoreInTemporaryFile(oProfile);
			}

			if (oFolder != null) {
				strTempFilepath = oProfileHandler.StoreInTemporaryFile(oFolder);
			}
			return strTempFilepath;
		}

		/// <summary>
		/// A node from this tree defaults to Move. Files from outside can only be copied in.
		/// </summary>
		private void treeView_DragEnter(object sender, DragEventArgs e) {
			if (e.Data.GetDataPresent(typeof(TreeNode))) {
				e.Effect = DragDropEffects.Move;
			} else if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
				e.Effect = DragDropEffects.Copy;
			} else {
				e.Effect = DragDropEffects.None;
			}
		}

		private void treeView_DragOver(object sender, DragEventArgs e) {
			if (!e.Data.GetDataPresent(typeof(TreeNode)) && !e.Data.GetDataPresent(DataFormats.FileDrop)) {
				e.Effect = DragDropEffects.None;
				return;
			}

			Point oPoint = treeView.PointToClient(new Point(e.X, e.Y));
			TreeNode oDestinationNode = treeView.GetNodeAt(oPoint);

			// KeyState bit 8 is the Ctrl key, which switches the effect to Copy.
			if ((e.KeyState & 8) == 8) {
				e.Effect = DragDropEffects.Copy;
			} else {
				e.Effect = DragDropEffects.Move;
			}

			if (e.Data.GetDataPresent(typeof(TreeNode))) {
				TreeNode oSourceNode = (TreeNode)e.Data.GetData(typeof(TreeNode));
				// Hovering over empty space keeps the effect chosen above, because a drop there
				// goes into the root folder.
				if (oDestinationNode == null) { return; }

				// Selecting the node under the pointer marks the drop target visibly. It also
				// raises NodeSelected.
				if (treeView.SelectedNode != oDestinationNode) {
					treeView.SelectedNode = oDestinationNode;
				}

				// Prüfen, ob der DestinationNode ein ProfileFolder ist
				if (!(oDestinationNode.Tag is ProfileFolder)) {
					e.Effect = DragDropEffects.None;
					return;
				}

				// Nach oben verfolgen, ob SourceNode Parent vom TargetNode ist.
				while (oDestinationNode != null) {
					if (oDestinationNode == oSourceNode) {
						e.Effect = DragDropEffects.None;
						return;
					}
					oDestinationNode = oDestinationNode.Parent;
				}
			} else if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
				e.Effect = DragDropEffects.Copy;
			}
		}

		private void treeView_DragDrop(object sender, DragEventArgs e) {
			if (!e.Data.GetDataPresent(typeof(TreeNode)) && !e.Data.GetDataPresent(DataFormats.FileDrop)) {
				return;
			}

			Point oPoint = treeView.PointToClient(new Point(e.X, e.Y));
			TreeNode oDestinationNode = treeView.GetNodeAt(oPoint);
			ProfileFolder oDropFolder;
			// A drop on empty space goes into the root folder, a drop on a profile node into that
			// profile's folder.
			if (oDestinationNode == null) {
				oDropFolder = _Data.RootFolder;
			} else {
				oDropFolder = oDestinationNode.Tag as ProfileFolder;
				if (oDropFolder == null) {
					oDropFolder = ((Profile)oDestinationNode.Tag).ParentFolder;
				}
			}

			// A drag from this tree carries a FileDrop entry as well, so the TreeNode format is
			// checked first. Otherwise such a drag would be imported as a file.
			if (e.Data.GetDataPresent(typeof(TreeNode))) {
				// DropActions
				DropTreeNode(e, oDropFolder);
			} else if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
				// Dropped File
				string[] strFiles = (string[])e.Data.GetData(DataFormats.FileDrop);
				// Each file is imported on its own. Retry repeats the same file, Ignore moves on
				// to the next one, and Abort refreshes the tree and skips the rest.
				foreach (string strFile in strFiles) {
					bool bDoRetry = false;
					do {
						bDoRetry = false;
						try {
							using (Stream oStream = new FileStream(strFile, FileMode.Open, FileAccess.Read)) {
								_Data.ImportFile(this.ParentForm, oDropFolder, oStream);
							}
						} catch (Exception ex) {
							string strMsg = ex.Message;
							if (ex is XmlException) {
								strMsg = LocalizationELVAZO.ProfileTree_InvalidFileFormat;
							}
							// Opening a directory as a FileStream throws. In that case this
							// message replaces the system text, and it takes precedence over the
							// invalid-format message.
							if (Directory.Exists(strFile)) {
								strMsg = LocalizationELVAZO.ProfileTree_NoDirectoryAllowed;
							}
							switch (MessageBox.Show(this, string.Format(LocalizationELVAZO.ProfileTree_ErrorDragDrop, strFile, strMsg), LocalizationELVAZO.ProfileTree_ErrorDragDropTitle, MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Error)) {
								case DialogResult.Retry:
									bDoRetry = true;
									break;
								case DialogResult.Abort:
									RefreshTreeContent();
									return;
								case DialogResult.Ignore:
									bDoRetry = false;
									break;
							}
						}
					} while (bDoRetry);
				}

				RefreshTreeContent();
			}
		}

		private void DropTreeNode(DragEventArgs e, ProfileFolder oDropFolder) {
			TreeNode oSourceNode = (TreeNode)e.Data.GetData(typeof(TreeNode));
			Profile oSourceProfile = null;
			ProfileFolder oSourceProfileFolder = null;

			oSourceProfile = oSourceNode.Tag as Profile;
			oSourceProfileFolder = oSourceNode.Tag as ProfileFolder;

			// For a right-button drag, nothing happens yet. The source and target are stored, and
			// the contextDragDrop menu opens at the drop point to ask whether to move or copy.
			if (_IsRightClick) {
				_DraggedProfile = oSourceProfile;
				_DraggedProfileFolder = oSourceProfileFolder;
				_TargetProfileFolder = oDropFolder;

				// Kontextmenü ausgeben
				Point oPoint = new Point(e.X, e.Y);
				contextDragDrop.Show(treeView, treeView.PointToClient(oPoint));
				return;
			}

			// LeftClick: Move
			ProfileHandler oProfileHandler = new ProfileHandler(_Data);
			bool isCopying = false;

			// Holding Ctrl at drop time copies. Otherwise the node is moved, matching the effect
			// shown in DragOver.
			if ((e.KeyState & 8) == 8) {
				isCopying = true;
			}

			if (oSourceProfile != null) {
				if (isCopying) {
					oProfileHandler.CopyProfile(oSourceProfile, oDropFolder);
				} else {
					oProfileHandler.MoveProfile(oSourceProfile, oDropFolder);
				}
			}

			if (oSourceProfileFolder != null) {
				if (isCopying) {
					oProfileHandler.CopyProfileFolder(oSourceProfileFolder, oDropFolder);
				} else {
					oProfileHandler.MoveProfileFolder(oSourceProfileFolder, oDropFolder);
				}
			}

			RefreshTreeContent();
		}

		/// <summary>
		/// Copies the entry stored by the last right-button drop into the stored target folder.
		/// </summary>
		private void kopierenToolStripMenuItem_Click(object sender, EventArgs e) {
			ProfileHandler oProfileHandler = new ProfileHandler(_Data);
			if (_DraggedProfile != null) {
				oProfileHandler.CopyProfile(_DraggedProfile, _TargetProfileFolder);
			}
			if (_DraggedProfileFolder != null) {
				oProfileHandler.CopyProfileFolder(_DraggedProfileFolder, _TargetProfileFolder);
			}
			RefreshTreeContent();
		}

		/// <summary>
		/// Despite its name, this item moves the stored entry to the target folder.
		/// </summary>
		private void duplizierenToolStripMenuItem_Click(object sender, EventArgs e) {
			ProfileHandler oProfileHandler = new ProfileHandler(_Data);
			if (_DraggedProfile != null) {
				oProfileHandler.MoveProfile(_DraggedProfile, _TargetProfileFolder);
			}
			if (_DraggedProfileFolder != null) {
				oProfileHandler.MoveProfileFolder(_DraggedProfileFolder, _TargetProfileFolder);
			}
			RefreshTreeContent();
		}

		/// <summary>
		/// Nothing happens when the text is unchanged, so repeated calls with the same text do not
		/// rebuild the tree. The text is stored lower-cased, as AddSubnodes expects.
		/// </summary>
		public void StartSearch(string strSearch) {
			if (_SearchText != strSearch) {
				// Cleared while the old text still tells whether the expansion state is the user's.
				ClearTreeContent();
				_SearchText = strSearch.ToLower();
				RefreshTreeContent();
			}
		}

		#region Search Events
		public event EventHandler ClearSearchText;
		#endregion

		/// <summary>
		/// Saves the expansion state and clears the filter, then rebuilds the tree. It then tells
		/// the host through ClearSearchText so the host can empty its own search field.
		/// </summary>
		private void searchBarInfo_BackToOverview(object sender, EventArgs e) {
			ClearTreeContent();
			_SearchText = string.Empty;
			RefreshTreeContent();
			if (ClearSearchText != null) {
				ClearSearchText(this, new EventArgs());
			}
		}

		public TreeNode FindTreeNode(Profile oProfile) {
			return this.FindTreeNode(treeView.Nodes, oProfile);
		}

		/// <summary>
		/// Depth-first search in node order that returns the first node whose Tag equals the
		/// profile. It returns null when the profile has no node, for example when the search
		/// filter hid it.
		/// </summary>
		private TreeNode FindTreeNode(TreeNodeCollection treeNodeCollection, Profile oProfile) {
			foreach (TreeNode oTreeNode in treeNodeCollection) {
				if (oTreeNode.Tag as Profile == oProfile) {
					return oTreeNode;
				}

				TreeNode oResultSubTreeNode = this.FindTreeNode(oTreeNode.Nodes, oProfile);
				if (oResultSubTreeNode != null) {
					return oResultSubTreeNode;
				}
			}
			return null;
		}

		public TreeNode FindTreeNode(ProfileFolder oProfileFolder) {
			return this.FindTreeNode(treeView.Nodes, oProfileFolder);
		}

		private TreeNode FindTreeNode(TreeNodeCollection treeNodeCollection, ProfileFolder oProfileFolder) {
			foreach (TreeNode oTreeNode in treeNodeCollection) {
				if (oTreeNode.Tag as ProfileFolder == oProfileFolder) {
					return oTreeNode;
				}

				TreeNode oResultSubTreeNode = this.FindTreeNode(oTreeNode.Nodes, oProfileFolder);
				if (oResultSubTreeNode != null) {
					return oResultSubTreeNode;
				}
			}
			return null;
		}

		/// <summary>
		/// EnsureVisible opens the ancestor folders and scrolls to the node before it is selected.
		/// A profile hidden by the search filter is not selected.
		/// </summary>
		public void SelectProfile(Profile oProfile) {
			TreeNode oNode = FindTreeNode(oProfile);
			if (oNode != null) {
				oNode.EnsureVisible();
				treeView.SelectedNode = oNode;
			}
		}

		public void SelectProfileFolder(ProfileFolder oFolder) {
			TreeNode oNode = FindTreeNode(oFolder);
			if (oNode != null) {
				oNode.EnsureVisible();
				treeView.SelectedNode = oNode;
			}
		}

		/// <summary>
		/// Builds a mail handler from Data and sends whichever kind of entry is selected. With
		/// nothing selected, no mail is sent.
		/// </summary>
		public void SendPerMail() {
			IEMailHandler oEMailHandler = _Data.CreateEMailHandler();

			Profile oProfile = SelectedProfile;
			ProfileFolder oProfileFolder = SelectedProfileFolder;

			if (oProfile != null) {
				oEMailHandler.SendProfile(this, oProfile);
			}
			if (oProfileFolder != null) {
				oEMailHandler.SendProfileFolder(this, oProfileFolder);
			}
		}

		private void perMailVersendenToolStripMenuItem_Click(object sender, EventArgs e) {
			SendPerMail();
		}

		/// <summary>
		/// Disposes the designer container, which owns the image list and both context menus.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Vom Designer generierter Code

		/// <summary>
		///	Erforderliche Methode für die Designerunterstützung.
		///	Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProfileTree));
			this.treeView = new System.Windows.Forms.TreeView();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.neuerOrdnerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.neuesProfilToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.löschenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
			this.perMailVersendenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.importierenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.exportierenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.contextDragDrop = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.duplizierenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.kopierenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.searchBarInfo = new FennoLix.WebsiteBackupTool.Controls.SearchBarInfo();
			this.contextMenuStrip.SuspendLayout();
			this.contextDragDrop.SuspendLayout();
			this.SuspendLayout();
			// 
			// treeView
			// 
			this.treeView.AllowDrop = true;
			this.treeView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
									| System.Windows.Forms.AnchorStyles.Left)
									| System.Windows.Forms.AnchorStyles.Right)));
			this.treeView.HideSelection = false;
			this.treeView.ImageIndex = 0;
			this.treeView.ImageList = this.imageList;
			this.treeView.Location = new System.Drawing.Point(0, 0);
			this.treeView.Name = "treeView";
			this.treeView.SelectedImageIndex = 0;
			this.treeView.Size = new System.Drawing.Size(266, 389);
			this.treeView.TabIndex = 0;
			this.treeView.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeView_DragDrop);
			this.treeView.DragOver += new System.Windows.Forms.DragEventHandler(this.treeView_DragOver);
			this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterSelect);
			this.treeView.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView_NodeMouseClick);
			this.treeView.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeView_DragEnter);
			this.treeView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeView_ItemDrag);
			this.treeView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeView_MouseDown);
			// 
			// imageList
			// 
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList.Images.SetKeyName(0, "profil.png");
			this.imageList.Images.SetKeyName(1, "ordner.png");
			this.imageList.Images.SetKeyName(2, "copy.png");
			this.imageList.Images.SetKeyName(3, "paste.png");
			// 
			// contextMenuStrip
			// 
			this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.neuerOrdnerToolStripMenuItem,
            this.neuesProfilToolStripMenuItem,
            this.toolStripMenuItem1,
            this.löschenToolStripMenuItem,
            this.toolStripMenuItem2,
            this.perMailVersendenToolStripMenuItem,
            this.importierenToolStripMenuItem,
            this.exportierenToolStripMenuItem});
			this.contextMenuStrip.Name = "contextMenuStrip";
			this.contextMenuStrip.ShowImageMargin = false;
			this.contextMenuStrip.Size = new System.Drawing.Size(159, 148);
			this.contextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip_Opening);
			// 
			// neuerOrdnerToolStripMenuItem
			// 
			this.neuerOrdnerToolStripMenuItem.Name = "neuerOrdnerToolStripMenuItem";
			this.neuerOrdnerToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
			this.neuerOrdnerToolStripMenuItem.Text = "&Neuer Ordner";
			this.neuerOrdnerToolStripMenuItem.Click += new System.EventHandler(this.neuerOrdnerToolStripMenuItem_Click);
			// 
			// neuesProfilToolStripMenuItem
			// 
			this.neuesProfilToolStripMenuItem.Name = "neuesProfilToolStripMenuItem";
			this.neuesProfilToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
			this.neuesProfilToolStripMenuItem.Text = "Neues &Profil";
			this.neuesProfilToolStripMenuItem.Click += new System.EventHandler(this.neuesProfilToolStripMenuItem_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(155, 6);
			// 
			// löschenToolStripMenuItem
			// 
			this.löschenToolStripMenuItem.Name = "löschenToolStripMenuItem";
			this.löschenToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
			this.löschenToolStripMenuItem.Text = "&Löschen";
			this.löschenToolStripMenuItem.Click += new System.EventHandler(this.löschenToolStripMenuItem_Click);
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new System.Drawing.Size(155, 6);
			// 
			// perMailVersendenToolStripMenuItem
			// 
			this.perMailVersendenToolStripMenuItem.Name = "perMailVersendenToolStripMenuItem";
			this.perMailVersendenToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
			this.perMailVersendenToolStripMenuItem.Text = "Per &Mail versenden...";
			this.perMailVersendenToolStripMenuItem.Click += new System.EventHandler(this.perMailVersendenToolStripMenuItem_Click);
			// 
			// importierenToolStripMenuItem
			// 
			this.importierenToolStripMenuItem.Name = "importierenToolStripMenuItem";
			this.importierenToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
			this.importierenToolStripMenuItem.Text = "&Importieren...";
			this.importierenToolStripMenuItem.Click += new System.EventHandler(this.importierenToolStripMenuItem_Click);
			// 
			// exportierenToolStripMenuItem
			// 
			this.exportierenToolStripMenuItem.Name = "exportierenToolStripMenuItem";
			this.exportierenToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
			this.exportierenToolStripMenuItem.Text = "&Exportieren...";
			this.exportierenToolStripMenuItem.Click += new System.EventHandler(this.exportierenToolStripMenuItem_Click);
			// 
			// saveFileDialog
			// 
			this.saveFileDialog.DefaultExt = "bxml";
			this.saveFileDialog.Filter = "Profil-Daten (*.bxml)|*.bxml|AlleDateien|*.*";
			this.saveFileDialog.RestoreDirectory = true;
			// 
			// openFileDialog
			// 
			this.openFileDialog.DefaultExt = "bxml";
			this.openFileDialog.Filter = "Profil-Daten (*.bxml)|*.bxml|AlleDateien|*.*";
			this.openFileDialog.RestoreDirectory = true;
			// 
			// contextDragDrop
			// 
			this.contextDragDrop.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.duplizierenToolStripMenuItem,
            this.kopierenToolStripMenuItem});
			this.contextDragDrop.Name = "contextDragDrop";
			this.contextDragDrop.Size = new System.Drawing.Size(139, 48);
			// 
			// duplizierenToolStripMenuItem
			// 
			this.duplizierenToolStripMenuItem.Image = LocalizationELVAZO.copy;
			this.duplizierenToolStripMenuItem.Name = "duplizierenToolStripMenuItem";
			this.duplizierenToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
			this.duplizierenToolStripMenuItem.Text = "&Duplizieren";
			this.duplizierenToolStripMenuItem.Click += new System.EventHandler(this.duplizierenToolStripMenuItem_Click);
			// 
			// kopierenToolStripMenuItem
			// 
			this.kopierenToolStripMenuItem.Image = LocalizationELVAZO.paste;
			this.kopierenToolStripMenuItem.Name = "kopierenToolStripMenuItem";
			this.kopierenToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
			this.kopierenToolStripMenuItem.Text = "&Verschieben";
			this.kopierenToolStripMenuItem.Click += new System.EventHandler(this.kopierenToolStripMenuItem_Click);
			// 
			// searchBarInfo
			// 
			this.searchBarInfo.BackColor = System.Drawing.SystemColors.Info;
			this.searchBarInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.searchBarInfo.Dock = System.Windows.Forms.DockStyle.Top;
			this.searchBarInfo.Location = new System.Drawing.Point(0, 0);
			this.searchBarInfo.Name = "searchBarInfo";
			this.searchBarInfo.Size = new System.Drawing.Size(266, 22);
			this.searchBarInfo.TabIndex = 2;
			this.searchBarInfo.BackToOverview += new System.EventHandler(this.searchBarInfo_BackToOverview);
			// 
			// ProfileTree
			// 
			this.AllowDrop = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.searchBarInfo);
			this.Controls.Add(this.treeView);
			this.Name = "ProfileTree";
			this.Size = new System.Drawing.Size(266, 389);
			this.Load += new System.EventHandler(this.ProfileTree_Load);
			this.contextMenuStrip.ResumeLayout(false);
			this.contextDragDrop.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
