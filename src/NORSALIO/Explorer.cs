/*
 * A Windows Forms user control that shows the folders and files under the root directory as a
 * tree. Folders and files are loaded from disk only when a node is expanded or checked. A context
 * menu offers cut, copy, paste, delete, rename, new folder and properties. Each node holds only a
 * name: its disk path is rebuilt from TreeNode.FullPath, which uses the platform separator, with a
 * leading separator added by FormatPath. Callers construct the control, call
 * InitializeDirectoryTree, then read FileName. Cut or copy stores a source path and mode that the
 * next paste uses.
 */
namespace NORSALIO
{
	using System;
	using System.IO;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using OpenSaveDialogCtl;

	public class Explorer : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// True when the pending paste came from Copy, false when it came from Cut; paste deletes
		/// the source only when this is false.
		/// </summary>
		private bool _Copy;
		private bool _MultiSelect;
		private bool _ShowFiles;

		/// <summary>
		/// Paths reported by FileName: one entry set by selection and edited by typing, or rebuilt
		/// from checked nodes in multi-select.
		/// </summary>
		private ArrayList _FileName;
		/// <summary>
		/// Absolute path captured by Cut or Copy and read by Paste.
		/// </summary>
		private string _SourceToBeCopied;
		/// <summary>
		/// Serves as the tree's PathSeparator and as the root directory, so a separator plus a
		/// node's FullPath gives its disk path.
		/// </summary>
		private string _PathSeparator;
		/// <summary>
		/// Running count of checked nodes; tv_AfterCheck adds one on every check and subtracts one
		/// on every uncheck, including cascaded ones.
		/// </summary>
		private int _checkedItems;
		/// <summary>
		/// Search pattern passed to GetFiles; defaults to "*.*".
		/// </summary>
		private string _Filter;
		public bool ShowSystemFiles;
		
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ImageList il;
		private System.Windows.Forms.TreeView tv;
		private System.Windows.Forms.TextBox txtFileName;
		private System.Windows.Forms.Label lblFileName;
		private System.Windows.Forms.ContextMenu cm;
		private System.Windows.Forms.MenuItem miCut;
		private System.Windows.Forms.MenuItem miCopy;
		private System.Windows.Forms.MenuItem miPaste;
		private System.Windows.Forms.MenuItem miDelete;
		private System.Windows.Forms.MenuItem miRename;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem miNewFolder;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem miProperties;

		protected override void Dispose(bool disposing) 
		{
			if (disposing && components != null) 
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Elsewhere in this class, images 0 and 1 serve folder nodes (normal and selected) and
		/// image 2 serves file nodes. Paste and Properties start disabled until a cut or copy, or a
		/// file selection, turns them on.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof (Explorer));
			il = new ImageList();
			tv = new TreeView();
			cm = new ContextMenu();
			miCut = new MenuItem();
			miCopy = new MenuItem();
			miPaste = new MenuItem();
			miDelete = new MenuItem();
			miRename = new MenuItem();
			menuItem1 = new MenuItem();
			miNewFolder = new MenuItem();
			menuItem2 = new MenuItem();
			miProperties = new MenuItem();
			txtFileName = new TextBox();
			lblFileName = new Label();
			SuspendLayout();
			il.Images.Clear();
			il.Images.Add((Image) (resources.GetObject("resource")));
			il.Images.Add((Image) (resources.GetObject("resource1")));
			il.Images.Add((Image) (resources.GetObject("resource2")));
			tv.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left | AnchorStyles.Right;
			tv.CheckBoxes = true;
			tv.ContextMenu = cm;
			tv.ImageIndex = 0;
			tv.ImageList = il;
			tv.Location = new Point(0, 27);
			tv.Name = "tv";
			tv.SelectedImageIndex = 0;
			tv.Size = new Size(188,129);
			tv.TabIndex = 0;
			tv.AfterCheck += new TreeViewEventHandler(tv_AfterCheck);
			tv.BeforeExpand += new TreeViewCancelEventHandler(tv_BeforeExpand);
			tv.AfterSelect += new TreeViewEventHandler(tv_AfterSelect);
			cm.MenuItems.Add(miCut);
			cm.MenuItems.Add(miCopy);
			cm.MenuItems.Add(miPaste);
			cm.MenuItems.Add(miDelete);
			cm.MenuItems.Add(miRename);
			cm.MenuItems.Add(menuItem1);
			cm.MenuItems.Add(miNewFolder);
			cm.MenuItems.Add(menuItem2);
			cm.MenuItems.Add(miProperties);
			miCut.Text = "Cut";
			miCut.Click += new EventHandler(miCut_Click);
			miCopy.Text = "Copy";
			miCopy.Click += new EventHandler(miCopy_Click);
			miPaste.Enabled = false;
			miPaste.Text = "Paste";
			miPaste.Click += new EventHandler(miPaste_Click);
			miDelete.Text = "Delete";
			miDelete.Click += new EventHandler(miDelete_Click);
			miRename.Text = "Rename";
			miRename.Click += new EventHandler(miRename_Click);
			menuItem1.Text = "-";
			miNewFolder.Text = "New Folder";
			miNewFolder.Click += new EventHandler(miNewFolder_Click);
			menuItem2.Text = "-";
			miProperties.Enabled = false;
			miProperties.Text = "Properties";
			miProperties.Click += new EventHandler(miProperties_Click);
			txtFileName.Anchor = (AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right;
			txtFileName.Location = new Point(65, 3);
			txtFileName.Name = "txtFileName";
			txtFileName.Size = new Size(120, 21);
			txtFileName.TabIndex = 2;
			txtFileName.TextChanged += new EventHandler(txtFileName_TextChanged);
			lblFileName.Location = new Point(1, 5);
			lblFileName.Name = "lblFileName";
			lblFileName.Size = new Size(63, 16);
			lblFileName.Text = "File Name:";
			AutoScaleDimensions = new SizeF(96F, 96F);
			AutoScaleMode = AutoScaleMode.Dpi;
			BackColor = SystemColors.Window;
			Controls.Add(tv);
			Controls.Add(txtFileName);
			Controls.Add(lblFileName);
			Name = "Explorer";
			Size = new Size(188, 156);
			ResumeLayout(false);
		}

		/// <summary>
		/// The list is rebuilt only in multi-select with more than one checked node; otherwise it
		/// is returned as AfterSelect or the text box last left it. The rebuild includes checked
		/// folders as well as files, in depth-first tree order.
		/// </summary>
		public ArrayList FileName
		{
			get
			{
				if (_MultiSelect)
				{
					if (_checkedItems > 1)
					{
						_FileName.Clear();
						foreach(TreeNode t in tv.Nodes)
						{
							if (t.Checked)
								_FileName.Add(FormatPath(t.FullPath));

							// Runs for every root node, checked or not, because its descendants
							// can be checked on their own.
							RecurseStoreCheckedFiles(t);
						}
					}
				}

				return _FileName;
			}

			set
			{
			}
		}
		public bool MultiSelect
		{
			get
			{
				return _MultiSelect;
			}

			// The Equals test skips the collapse and redraw when the value is unchanged; a change
			// collapses the tree and shows or hides the checkboxes.
			set 
			{
				if (!_MultiSelect.Equals(value))
				{
					Cursor.Current = Cursors.WaitCursor;
					_MultiSelect = value;
					tv.BeginUpdate();
					tv.CollapseAll();
					tv.CheckBoxes = _MultiSelect;
					tv.EndUpdate();
					Cursor.Current = Cursors.Default;
				}
			}
		}
		public string Filter 
		{
			get
			{
				return _Filter;
			}

			set
			{
				_Filter = value;
			}
		}
		public bool ShowFiles
		{
			get
			{
				return _ShowFiles;
			}

			// Leaves a 27-pixel strip for the file name row when files are shown, or fills the
			// control otherwise. Nodes already loaded stay as they are; only later AddFiles calls
			// see the new flag.
			set 
			{
				if (!_ShowFiles.Equals(value))
				{
					tv.BeginUpdate();
					_ShowFiles = value;

					if (_ShowFiles)
					{
						tv.Location = new Point(0, 27);
						tv.Size = new Size(this.Width, this.Height - 27);
					}
					else
					{
						tv.Location = new Point(0, 0);
						tv.Size = new Size(this.Width, this.Height);
					}
					tv.EndUpdate();
				}
			}
		}

		/// <summary>
		/// Fields are set before InitializeComponent, but the tree's PathSeparator can only be set
		/// afterwards, once tv exists.
		/// </summary>
		public Explorer()
		{
			components = null;
			_Copy = false;
			_MultiSelect = true;
			_ShowFiles = true;
			_PathSeparator = Path.DirectorySeparatorChar.ToString();
			_checkedItems = 0;
			_Filter = "*.*";
			ShowSystemFiles = false;

			InitializeComponent();

			tv.PathSeparator = _PathSeparator;
			_FileName = new ArrayList();
		}

		/// <summary>
		/// Lists the directories of the root path, sorts them by name and adds each as a top node.
		/// It fills each one's direct subfolders and files, so expand glyphs appear. Any exception
		/// is shown in a message box and leaves the tree partly filled.
		/// </summary>
		public void InitializeDirectoryTree()
		{
			try 
			{
				tv.Nodes.Clear();
				tv.BeginUpdate();
				DirectoryInfo d = new DirectoryInfo(_PathSeparator);
					
				DirectoryInfo[] rootDirs = d.GetDirectories();
				ArrayList rootStrings = new ArrayList();
        
				for (int i = 0; i <= rootDirs.GetUpperBound(0); i++)
					rootStrings.Add(rootDirs[i].Name);

				rootStrings.Sort();

				for (int i = 0; i < rootStrings.Count ; i++)
				{
					TreeNode tn = new TreeNode(rootStrings[i].ToString());
					tn.ImageIndex = 0;
					tn.SelectedImageIndex = 1;
					tv.Nodes.Add(tn);
					// FormatPath turns a root name such as "Windows" into "\Windows" on Windows,
					// the path under the current drive's root.
					AddFolders(new DirectoryInfo(FormatPath(rootStrings[i].ToString())), tn);
					AddFiles(new DirectoryInfo(FormatPath(rootStrings[i].ToString())), tn);
				}
				tv.EndUpdate();
			}
			catch (Exception exc)
			{
				MessageBox.Show(exc.Message);
			}
		}
		/// <summary>
		/// Walks the existing children depth-first. Each child that is a directory gets its files
		/// and folders added, and the walk then descends into them, so the whole subtree under tn
		/// is loaded from disk. The first exception stops the loop at this level and is shown in a
		/// message box.
		/// </summary>
		private void RecurseAddFilesAndFolders(DirectoryInfo d, TreeNode tn)
		{
			try
			{
				for (int i = 0; i < tn.Nodes.Count; i++)
				{
					if (Directory.Exists(FormatPath(tn.Nodes[i].FullPath)))
					{
						DirectoryInfo d2 = new DirectoryInfo(FormatPath(tn.Nodes[i].FullPath));
						AddFiles(d2, tn.Nodes[i]);
						AddFolders(d2, tn.Nodes[i]);
						RecurseAddFilesAndFolders(d2, tn.Nodes[i]);
					}
				}
			}
			catch (Exception exc)
			{
				MessageBox.Show(exc.Message, "RecurseAddFilesAndFolders");
			}
		}
		/// <summary>
		/// Adds the sorted names of subdirectories not already present as children. Exceptions,
		/// such as denied access, are swallowed and leave the node without new children.
		/// </summary>
		private void AddFolders(DirectoryInfo d, TreeNode tn)
		{
			ArrayList rootStrings = new ArrayList();
			try 
			{
				DirectoryInfo[] subDirs = d.GetDirectories();

				for (int i = 0; i <= subDirs.GetUpperBound(0); i++)
				{
					// Passes the formatted full name to ChildDirNodeExists, which compares it with
					// each child's formatted FullPath.
					if (!ChildDirNodeExists(FormatPath(subDirs[i].FullName), tn))
						rootStrings.Add(subDirs[i].Name);
				}

				rootStrings.Sort();

				for (int i = 0; i < rootStrings.Count ; i++)
				{
					TreeNode tn2 = new TreeNode(rootStrings[i].ToString());
					tn2.ImageIndex = 0;
					tn2.SelectedImageIndex = 1;
					tn.Nodes.Add(tn2);
				}
			}
			catch (Exception){}
		}
		/// <summary>
		/// Does nothing when ShowFiles is false. It adds files matching _Filter that no child
		/// already names, sorted, after the existing children and with image 2.
		/// </summary>
		private void AddFiles(DirectoryInfo d, TreeNode tn)
		{
			if (_ShowFiles)
			{
				ArrayList rootStrings = new ArrayList();
				try
				{
					FileInfo[] subFiles = d.GetFiles(_Filter);
				
					// GetUpperBound(0) is Length - 1, so an empty array gives -1 and the loop does
					// not run.
					for (int i = 0; i <= subFiles.GetUpperBound(0); i++)
						if (!ChildFileNodeExists(subFiles[i].Name, tn))
							rootStrings.Add(subFiles[i].Name);

					rootStrings.Sort();
					
					for (int i = 0; i < rootStrings.Count ; i++)
					{
						TreeNode tn2 = new TreeNode(rootStrings[i].ToString());
						tn2.ImageIndex = 2;
						tn2.SelectedImageIndex = 2;
						tn.Nodes.Add(tn2);
					}
				}
				catch (Exception){}
			}
		}
		/// <summary>
		/// Setting Checked here raises tv_AfterCheck for each child as well, which counts it.
		/// </summary>
		private void RecurseCheckNodes(TreeNode tn, bool check)
		{
			for (int x = 0; x < tn.Nodes.Count; x++)
			{
				tn.Nodes[x].Checked = check;

				RecurseCheckNodes(tn.Nodes[x], check);
			}
		}
		/// <summary>
		/// Sets every file in the directory tree to Normal so a later recursive delete is not
		/// blocked by read-only attributes. Returns false on a declined prompt or any exception.
		/// Files already processed keep Normal even when a later prompt is declined.
		/// </summary>
		private bool RecurseSetFileAttributesNormal(string DirectoryPath, bool ShowWarnings)
		{
			try
			{
				DirectoryInfo d = new DirectoryInfo(DirectoryPath);
				
				foreach (FileInfo fi in d.GetFiles())
				{
					if (ShowWarnings)
					{
						// Equals compares the whole flags value. Archive alone raises no prompt,
						// but ReadOnly|Archive is neither Normal nor Archive and does raise one.
						if (!fi.Attributes.Equals(FileAttributes.Normal) 
							&& !fi.Attributes.Equals(FileAttributes.Archive)
							|| fi.Attributes.Equals(FileAttributes.Hidden) 
							|| fi.Attributes.Equals(FileAttributes.ReadOnly)
							|| fi.Attributes.Equals(FileAttributes.System))
						{
							if (MessageBox.Show(fi.Name + " is a " + fi.Attributes.ToString() + " file \n Continue?", 
								"Confirm Delete", MessageBoxButtons.OKCancel, 
								MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) == DialogResult.OK)
								fi.Attributes = FileAttributes.Normal;
							else
								return false;
						}
						else
							fi.Attributes = FileAttributes.Normal;
					}
					else
						fi.Attributes = FileAttributes.Normal;
				}

				// Subfolders are handled after the files; a false from any of them is passed up,
				// so the caller skips the delete.
				foreach (DirectoryInfo di in d.GetDirectories())
				{
					if (!RecurseSetFileAttributesNormal(FormatPath(di.FullName), ShowWarnings))
						return false;
				}
			}
			catch (Exception)
			{
				return false;
			}

			return true;
		}
		/// <summary>
		/// Single-file form of the recursive version, with the same prompt rule; returns true only
		/// once the attributes have been set to Normal.
		/// </summary>
		private bool SetFileAttributesNormal(string FilePath, bool ShowWarnings)
		{
			try
			{
				FileInfo fi = new FileInfo(FilePath);

				//don't prompt for normal files
				//normal files don't have any other attributes set
				
				
				if (ShowWarnings)
				{
					if (!fi.Attributes.Equals(FileAttributes.Normal)
						&& !fi.Attributes.Equals(FileAttributes.Archive)
						|| fi.Attributes.Equals(FileAttributes.Hidden)
						|| fi.Attributes.Equals(FileAttributes.ReadOnly)
						|| fi.Attributes.Equals(FileAttributes.System))
					{
						if (MessageBox.Show(fi.Name + " is a " + fi.Attributes.ToString() + " file \n Continue?", 
							"Confirm Delete", MessageBoxButtons.OKCancel, 
							MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) == DialogResult.OK)
							fi.Attributes = FileAttributes.Normal;
						else
							return false;
					}
					else
						fi.Attributes = FileAttributes.Normal;
				}
				else
					fi.Attributes = FileAttributes.Normal;
			}
			catch (Exception)
			{
				return false;
			}

			return true;
		}
		/// <summary>
		/// Adds the formatted path of every checked descendant, parent before children.
		/// </summary>
		private void RecurseStoreCheckedFiles(TreeNode t)
		{
			foreach (TreeNode tn in t.Nodes)
			{
				if (tn.Checked)
					_FileName.Add(FormatPath(tn.FullPath));

				RecurseStoreCheckedFiles(tn);
			}			
		}
		/// <summary>
		/// Creates the destination if missing and overwrites existing files of the same name. With
		/// recurse true, subfolders are copied recursively; otherwise only the files at the top
		/// level are copied.
		/// </summary>
		private void CopyDirectory(string sourcePath, string destinationPath, bool recurse)
		{
			if (!destinationPath[destinationPath.Length - 1].Equals(_PathSeparator))
				destinationPath += _PathSeparator;
			
			if (!Directory.Exists(destinationPath)) 
				Directory.CreateDirectory(destinationPath);

			// GetFileSystemEntries returns full paths for both files and folders; Directory.Exists
			// then tells them apart.
			string[] fileList = Directory.GetFileSystemEntries(sourcePath);
			
			foreach (string file in fileList)
			{
				if (recurse)
				{
					if(Directory.Exists(file))
						CopyDirectory(file, destinationPath + Path.GetFileName(file), recurse);
					else
						File.Copy(file, destinationPath + Path.GetFileName(file), true);
				}
				else
				{
					if(!Directory.Exists(file))
						File.Copy(file, destinationPath + Path.GetFileName(file), true);
				}
			}
		}

		/// <summary>
		/// Scans only the direct children of tn.
		/// </summary>
		private bool ChildDirNodeExists(string s, TreeNode tn)
		{
			for (int i = 0; i < tn.Nodes.Count; i++)
			{
				if (s.Equals(FormatPath(tn.Nodes[i].FullPath)))
				{
					return true;
				}
			}

			return false;
		}
		/// <summary>
		/// Matches by node text (the bare file name), using case-sensitive string equality.
		/// </summary>
		private bool ChildFileNodeExists(string s, TreeNode tn)
		{
			for (int i = 0; i < tn.Nodes.Count; i++)
			{
				if (s.Equals(tn.Nodes[i].Text))
				{
					return true;
				}
			}

			return false;
		}
		
		/// <summary>
		/// Takes the parent's size when attached; the anchors set in InitializeComponent then size
		/// the child controls.
		/// </summary>
		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged (e);
			if (Parent != null)
				this.Size = new Size(Parent.Width, Parent.Height);
		}
			
		/// <summary>
		/// Checking a folder first loads its whole subtree from disk, so RecurseCheckNodes reaches
		/// every descendant; unchecking loads nothing. For example, checking a folder holding two
		/// files raises this handler three times, adding 3 to _checkedItems.
		/// </summary>
		private void tv_AfterCheck(object sender, TreeViewEventArgs e)
		{
			if (Directory.Exists(FormatPath(e.Node.FullPath)))
			{
				Cursor.Current = Cursors.WaitCursor;
				tv.BeginUpdate();

				DirectoryInfo d = new DirectoryInfo(FormatPath(e.Node.FullPath));

				if (e.Node.Checked)
				{
					AddFiles(d, e.Node);
					RecurseAddFilesAndFolders(d, e.Node);
				}

				//set all the child nodes the same as the parent node
				RecurseCheckNodes(e.Node, e.Node.Checked);

				tv.EndUpdate();
				Cursor.Current = Cursors.Default;
			}

			if (e.Node.Checked)
				_checkedItems++;
			else
				_checkedItems--;
		}

		/// <summary>
		/// Replaces FileName with the single selected path, shows its name in the text box and
		/// enables Properties only for files.
		/// </summary>
		private void tv_AfterSelect(object sender, TreeViewEventArgs e)
		{
			try
			{
				if (e.Node.IsSelected)
				{
					tv.BeginUpdate();
					_FileName.Clear();
					_FileName.Add(FormatPath(e.Node.FullPath));
					// This raises txtFileName_TextChanged, which in single-select rebuilds
					// _FileName[0] from its directory and this name, giving back the same path.
					txtFileName.Text = Path.GetFileName(e.Node.FullPath);
					miProperties.Enabled = File.Exists(FormatPath(e.Node.FullPath));
					tv.EndUpdate();
				}
			}
			catch (Exception exc)
			{
				MessageBox.Show(exc.Message, "AfterSelect");
			}
		}

		/// <summary>
		/// Loads each child folder's own children one level ahead, so the expand glyphs under the
		/// opened node are right. It also adds files of the opened node not yet present, such as
		/// those skipped while ShowFiles was off.
		/// </summary>
		private void tv_BeforeExpand(object sender, TreeViewCancelEventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			tv.BeginUpdate();
			
			for (int i = 0; i < e.Node.Nodes.Count; i++)
			{
				if (Directory.Exists(FormatPath(e.Node.Nodes[i].FullPath)))
				{
					AddFolders(new DirectoryInfo(FormatPath(e.Node.Nodes[i].FullPath)), e.Node.Nodes[i]);
					AddFiles(new DirectoryInfo(FormatPath(e.Node.Nodes[i].FullPath)), e.Node.Nodes[i]);
				}
			}
			
			AddFiles(new DirectoryInfo(FormatPath(e.Node.FullPath)), e.Node);
			
			tv.EndUpdate();
			Cursor.Current = Cursors.Default;
		}
		
		/// <summary>
		/// Reachable only after AfterSelect enabled the item for a file node.
		/// </summary>
		private void miProperties_Click(object sender, EventArgs e)
		{
			FilePropertiesDialog f = new FilePropertiesDialog(
				FormatPath(tv.SelectedNode.FullPath));

			f.ShowDialog();
		}
		
		/// <summary>
		/// The new path is the parent's FullPath plus separator plus the new name; a top-level
		/// folder has no parent, so its path starts from the separator alone. The rename is refused
		/// when a folder or file of that name already exists. The finally block disables Paste in
		/// every outcome.
		/// </summary>
		private void miRename_Click(object sender, EventArgs e)
		{
			try 
			{
				if (!tv.SelectedNode.Equals(null))
				{
					if (Directory.Exists(FormatPath(tv.SelectedNode.FullPath)))
					{
						TextInputDialog iw = new TextInputDialog();
						iw.Text = "Rename Folder:";
						iw.Name = tv.SelectedNode.Text;
						
						if (iw.ShowDialog() == DialogResult.OK)
						{
							if (iw.Name.Length > 0)
							{
								string s = (tv.SelectedNode.Parent == null ? "" : tv.SelectedNode.Parent.FullPath) + _PathSeparator + iw.Name;
								
								if (!Directory.Exists(FormatPath(s)))
								{
									Directory.Move(FormatPath(tv.SelectedNode.FullPath), FormatPath(s));
									tv.SelectedNode.Text = iw.Name;
									txtFileName.Text = tv.SelectedNode.Text;
								}
								else
								{
									MessageBox.Show("This folder already exists?", "Error Renaming",
										MessageBoxButtons.OK, MessageBoxIcon.Exclamation,
										MessageBoxDefaultButton.Button1);
									return;
								}
							}
						}
					}
					else if (File.Exists(FormatPath(tv.SelectedNode.FullPath)))
					{
						TextInputDialog iw = new TextInputDialog();
						iw.Text = "Rename File:";
						iw.Name = tv.SelectedNode.Text;
						
						if (iw.ShowDialog() == DialogResult.OK)
						{
							if (iw.Name.Length > 0)
							{
								if (!File.Exists(FormatPath(tv.SelectedNode.Parent.FullPath) + _PathSeparator + iw.Name))
								{
									File.Move(FormatPath(tv.SelectedNode.FullPath),
										FormatPath(tv.SelectedNode.Parent.FullPath) + _PathSeparator + iw.Name);
										
									tv.SelectedNode.Text = iw.Name;
									txtFileName.Text = tv.SelectedNode.Text;
								}
								else
								{
									MessageBox.Show("This file already exists?", "Error Renaming",
										MessageBoxButtons.OK, MessageBoxIcon.Exclamation,
										MessageBoxDefaultButton.Button1);
									return;
								}
							}
						}
					}
				}
			}
			catch (Exception)
			{
				MessageBox.Show("Unable to rename", "Error Renaming");
			}
			finally
			{
				miPaste.Enabled = false;
			}
		}

		/// <summary>
		/// Each branch confirms, resets attributes with per-file prompts, then deletes from disk
		/// and removes the node. A declined prompt leaves the item on disk and in the tree.
		/// </summary>
		private void miDelete_Click(object sender, EventArgs e)
		{
			try 
			{
				//delete the file
				if (File.Exists(FormatPath(tv.SelectedNode.FullPath)))
				{
					if (MessageBox.Show("Delete File: \n" + tv.SelectedNode.Text + "?",
						"Confirm Delete", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation,
						MessageBoxDefaultButton.Button1) == DialogResult.OK)
					{
						if (SetFileAttributesNormal(FormatPath(tv.SelectedNode.FullPath), true))
						{
							File.Delete(FormatPath(tv.SelectedNode.FullPath));
							//remove the node from the Tree, but don't update
							//the filename textbox
							tv.SelectedNode.Remove();
						}
					}
				}
				else if (Directory.Exists(FormatPath(tv.SelectedNode.FullPath)))
				{
					//delete the directory
					if (MessageBox.Show("Delete Folder: \n" + tv.SelectedNode.Text + " and contents?",
						"Confirm Delete", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation,
						MessageBoxDefaultButton.Button1) == DialogResult.OK)
					{
						if (RecurseSetFileAttributesNormal(FormatPath(tv.SelectedNode.FullPath), true))
						{
							DirectoryInfo d = new DirectoryInfo(FormatPath(tv.SelectedNode.FullPath));
							// true deletes the folder's contents recursively.
							d.Delete(true);
							tv.SelectedNode.Remove();
						}
					}
				}
			}
			catch (Exception)
			{
				MessageBox.Show("Unable to delete", "Delete:");
			}
			finally
			{
				miPaste.Enabled = false;
			}
		}

		/// <summary>
		/// With a file selected, the folder is made beside it; with a folder selected, inside it;
		/// with nothing selected, at the root. Selecting the new node raises AfterSelect, which
		/// updates FileName.
		/// </summary>
		private void miNewFolder_Click(object sender, EventArgs e)
		{
			TextInputDialog iw = new TextInputDialog();
			iw.Text = "New Folder:";
			iw.Name = "New Folder";

			try 
			{
				if (iw.ShowDialog() == DialogResult.OK)
				{
					if (iw.Name.Length > 0)
					{
						TreeNode tn;
						if (tv.SelectedNode != null && File.Exists(FormatPath(tv.SelectedNode.FullPath)))
						{
							Directory.CreateDirectory(FormatPath(tv.SelectedNode.Parent.FullPath + _PathSeparator + iw.Name));
							tn = new TreeNode(iw.Name);
							tv.SelectedNode.Parent.Nodes.Add(tn);
							tv.SelectedNode = tn;
						}
						else
						{
							if (tv.SelectedNode != null)
								Directory.CreateDirectory(FormatPath(tv.SelectedNode.FullPath) + _PathSeparator + iw.Name);
							else
								Directory.CreateDirectory(_PathSeparator + iw.Name);

							tn = new TreeNode(iw.Name);
							(tv.SelectedNode != null ? tv.SelectedNode.Nodes : tv.Nodes).Add(tn);
							tv.SelectedNode = tn;
						}
					}
				}
			}
			catch (Exception)
			{
				MessageBox.Show("Unable to create", "New Folder");
			}
		}

		/// <summary>
		/// The node leaves the tree at once, but the disk is untouched until Paste copies the
		/// source and then deletes it.
		/// </summary>
		private void miCut_Click(object sender, EventArgs e)
		{
			_SourceToBeCopied = FormatPath(tv.SelectedNode.FullPath);
			_Copy = false;
			miPaste.Enabled = true;
			tv.SelectedNode.Remove();
		}

		/// <summary>
		/// The node stays in the tree; the source is kept after Paste.
		/// </summary>
		private void miCopy_Click(object sender, EventArgs e)
		{
			_SourceToBeCopied = FormatPath(tv.SelectedNode.FullPath);
			_Copy = true;
			miPaste.Enabled = true;
		}

		/// <summary>
		/// The target is the selected folder, or the folder holding the selected file.
		/// </summary>
		private void miPaste_Click(object sender, EventArgs e)
		{
			bool sourceIsFile = true;
			// For example, pasting "\docs\a.txt" onto the selected folder "\docs" while "a.txt"
			// exists there gives "\docs\Copy of a.txt".
			string sDest = GetUniqueFileFolderName(_SourceToBeCopied, FormatPath(tv.SelectedNode.FullPath));
			
			// A folder pasted onto itself is refused; this test runs only when neither the
			// destination nor the source is an existing file.
			if (!File.Exists(sDest) && !File.Exists(_SourceToBeCopied))
				if (_SourceToBeCopied.Equals(FormatPath(tv.SelectedNode.FullPath)))
				{
					MessageBox.Show("Source and Destination are the same", "Paste",
						MessageBoxButtons.OK, MessageBoxIcon.Exclamation,
						MessageBoxDefaultButton.Button1);
					return;
				}

			if (File.Exists(_SourceToBeCopied))
				File.Copy(_SourceToBeCopied, sDest, true);
			else if (Directory.Exists(_SourceToBeCopied))
			{
				CopyDirectory(_SourceToBeCopied, sDest, true);
				sourceIsFile = false;
			}

			TreeNode n = new TreeNode(Path.GetFileName(sDest));
			if (sourceIsFile)
			{
				n.ImageIndex = 2;
				n.SelectedImageIndex = 2;
			}
			else
			{
				n.ImageIndex = 0;
				n.SelectedImageIndex = 1;
			}

			// When the target is a file, the new node goes under that file's parent.
			if (File.Exists(FormatPath(tv.SelectedNode.FullPath)))
				tv.SelectedNode.Parent.Nodes.Add(n);
			else
			{
				//adding new node, sorting is no longer valid
				tv.SelectedNode.Nodes.Add(n);

				// AddFiles and AddFolders skip children already present; for a folder, the pasted
				// folder's own files are then loaded too.
				if (File.Exists(_SourceToBeCopied))
					AddFiles(new DirectoryInfo(FormatPath(n.Parent.FullPath)), n.Parent);
				else
				{
					AddFolders(new DirectoryInfo(FormatPath(n.Parent.FullPath)), n.Parent);
					AddFiles(new DirectoryInfo(FormatPath(n.FullPath)), n);
				}
			}
			
			// A cut source is deleted only after the copy and tree update finish; an earlier
			// exception leaves it in place.
			if (!_Copy)
				if (sourceIsFile)
					File.Delete(_SourceToBeCopied);
				else
					Directory.Delete(_SourceToBeCopied, true);

			miPaste.Enabled = false;
		}

		/// <summary>
		/// Adds a leading separator if missing: "Windows\System32" becomes "\Windows\System32", and
		/// "\Temp" is returned unchanged.
		/// </summary>
		private string FormatPath(string s)
		{
			if (!s.StartsWith(_PathSeparator)) 
				return _PathSeparator + s;
			else
				return s;
		}

		/// <summary>
		/// The target folder is DestinationPath if it is a directory, else its parent. "Copy of "
		/// is prefixed until no entry of the same kind as the first clash exists. For example, if
		/// "a.txt" and "Copy of a.txt" both exist, the result ends in "Copy of Copy of a.txt".
		/// </summary>
		private string GetUniqueFileFolderName(string SourcePath, string DestinationPath)
		{
			string _FileFolderName = "";
			string sDest = "";

			_FileFolderName = Path.GetFileName(SourcePath);
			
			if (Directory.Exists(DestinationPath))
				sDest = DestinationPath + _PathSeparator;
			else
				sDest = Path.GetDirectoryName(DestinationPath) + _PathSeparator;

			if (File.Exists(sDest + _FileFolderName))
			{
				while (File.Exists(sDest + _FileFolderName))
				{
					_FileFolderName = "Copy of " + _FileFolderName;
					
					if (!File.Exists(sDest + _FileFolderName))
						return sDest + _FileFolderName;
				}
			}
			else if (Directory.Exists(sDest + _FileFolderName))
			{
				while (Directory.Exists(sDest + _FileFolderName))
				{
					_FileFolderName = "Copy of " + _FileFolderName;
					
					if (!Directory.Exists(sDest + _FileFolderName))
						return sDest + _FileFolderName;
				}
			}
			return sDest + _FileFolderName;
		}


		/// <summary>
		/// Works in single-select only. It swaps the name part of the first entry for the typed
		/// text, keeping its directory; an empty list gets the raw typed text with no directory.
		/// </summary>
		private void txtFileName_TextChanged(object sender, EventArgs e)
		{
			//User has typed into the textbox
			if (!_MultiSelect) //but not if we are multiselecting
			{
				if (_FileName.Count > 0)
				{
					if (_FileName[0].ToString().Length > 0)
					{
						// TrimEnd drops a trailing separator so exactly one is inserted. For
						// example, "\docs\a.txt" with "b.txt" typed gives "\docs\b.txt", and
						// "\a.txt" gives "\b.txt", because its directory "\" trims to "".
						_FileName[0] = Path.GetDirectoryName(_FileName[0].ToString()).TrimEnd(_PathSeparator[0]) 
							+ _PathSeparator + txtFileName.Text;
					}
				}
				else
				{
					_FileName.Add(txtFileName.Text);
				}
			}
		}
	}

}
