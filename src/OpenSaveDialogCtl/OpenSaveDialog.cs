/*
 * A modal file and folder picker built on a TreeView of the filesystem, starting at the root. On
 * load it hides the parent form, takes its title and builds the whole directory tree. File nodes
 * are added lazily when a folder is selected or checked. With checkboxes, OK collects every
 * checked path. Without them, OK returns the selected path, adding a trailing separator for
 * folders. A File menu renames, deletes or creates entries on disk and mirrors each change in the
 * tree, using TextInputDialog to ask for names. Callers read FileName after ShowDialog returns OK.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.IO;

namespace OpenSaveDialogCtl
{
	public class OpenSaveDialog : System.Windows.Forms.Form
	{
		#region Constructor, Properties
		
		/// <summary>
		/// The parent form is optional. When given, it is hidden on load and shown again by OK or
		/// Cancel.
		/// </summary>
		public OpenSaveDialog(Form Parent)
		{
			//
			// Required for Windows Form Designer support
			//
			if(Parent != null)
			{
				ParentForm = Parent;
			}
			InitializeComponent();
		}

		/// <summary>
		/// OK adds to this list rather than replacing it, and Cancel empties it. In checkbox mode
		/// the entries are tree paths without a leading separator.
		/// </summary>
		public ArrayList FileName
		{
			get {return _FileName;}
			set {_FileName = value;}
		}

		/// <summary>
		/// Must be set before the form loads; OpenSaveDialog_Load copies it onto the tree and later changes
		/// have no effect on the shown tree.
		/// </summary>
		public bool ShowCheckBoxes
		{
			get { return _ShowCheckBoxes;}
			set { _ShowCheckBoxes = value;}
		}

		#endregion

		#region vars

		private System.Windows.Forms.TreeView treeView1;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.MenuItem miFolder;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.Form ParentForm;
		private System.Windows.Forms.MenuItem miFolderCreate;
		private System.Windows.Forms.MenuItem miFolderRename;
		private System.Windows.Forms.Label label1;
		private bool _ShowCheckBoxes = true;
		private ArrayList _FileName = new ArrayList();
		private System.Windows.Forms.MenuItem miDelete;
		private System.Windows.Forms.MenuItem miCreateFolder;
		/// <summary>
		/// Also used as the tree's PathSeparator, so a node's FullPath becomes a real path once
		/// FormatPath adds the leading separator.
		/// </summary>
		private string PathSeparator = System.IO.Path.DirectorySeparatorChar.ToString();

		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(OpenSaveDialog));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.miFolder = new System.Windows.Forms.MenuItem();
			this.miDelete = new System.Windows.Forms.MenuItem();
			this.miFolderRename = new System.Windows.Forms.MenuItem();
			this.miFolderCreate = new System.Windows.Forms.MenuItem();
			this.miCreateFolder = new System.Windows.Forms.MenuItem();
			this.treeView1 = new System.Windows.Forms.TreeView();
			this.imageList1 = new System.Windows.Forms.ImageList();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.miFolder);
			// 
			// miFolder
			// 
			this.miFolder.MenuItems.Add(this.miDelete);
			this.miFolder.MenuItems.Add(this.miFolderRename);
			this.miFolder.MenuItems.Add(this.miFolderCreate);
			this.miFolder.Text = "File";
			// 
			// miDelete
			// 
			this.miDelete.Text = "Delete";
			this.miDelete.Click += new System.EventHandler(this.miDelete_Click);
			// 
			// miFolderRename
			// 
			this.miFolderRename.Text = "Rename";
			this.miFolderRename.Click += new System.EventHandler(this.miFolderRename_Click);
			// 
			// miFolderCreate
			// 
			this.miFolderCreate.MenuItems.Add(this.miCreateFolder);
			this.miFolderCreate.Text = "Create";
			// 
			// miCreateFolder
			// 
			this.miCreateFolder.Text = "Folder";
			this.miCreateFolder.Click += new System.EventHandler(this.miCreateFolder_Click);
			// 
			// treeView1
			// 
			this.treeView1.CheckBoxes = true;
			this.treeView1.ImageList = this.imageList1;
			this.treeView1.Location = new System.Drawing.Point(8, 24);
			this.treeView1.Size = new System.Drawing.Size(224, 232);
			this.treeView1.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterCheck);
			this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
			// 
			// imageList1
			// 
			this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource"))));
			this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource1"))));
			this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource2"))));
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(128, 4);
			this.btnOK.Size = new System.Drawing.Size(104, 16);
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(8, 4);
			this.btnCancel.Size = new System.Drawing.Size(104, 16);
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// label1
			// 
			this.label1.ForeColor = System.Drawing.Color.Gray;
			this.label1.Location = new System.Drawing.Point(0, 255);
			this.label1.Size = new System.Drawing.Size(232, 16);
			this.label1.Text = "Select folder to show files";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// OpenSaveDialog
			// 
			// The device's own font: under Mono the default one leaves these small buttons blank.
			this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.ControlBox = false;
			this.Controls.Add(this.treeView1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Load += new System.EventHandler(this.OpenSaveDialog_Load);

		}
		#endregion

		#region Events

		private void OpenSaveDialog_Load(object sender, System.EventArgs e)
		{
			// A wait cursor is shown because the directory scan below walks the entire filesystem.
			System.Windows.Forms.Cursor.Current = Cursors.WaitCursor; 
			if(ParentForm != null)
			{
				ParentForm.Hide();
				this.Text = ParentForm.Text;
			}
			
			treeView1.CheckBoxes = _ShowCheckBoxes;
			treeView1.Nodes.Clear();
			// With '\' as the separator, "Personal" under "My Documents" has FullPath "My
			// Documents\Personal", and FormatPath turns it into "\My Documents\Personal".
			treeView1.PathSeparator = PathSeparator;
			InitializeDirectoryTree();
			System.Windows.Forms.Cursor.Current = Cursors.Default; 
		}

		/// <summary>
		/// Top-level nodes are the root's directories. Folders use image 0, or image 1 while
		/// selected, and files use image 2. If an exception occurs, the tree is left partly filled.
		/// </summary>
		private void InitializeDirectoryTree() 
		{
			try
			{
				treeView1.Nodes.Clear();
				TreeNode tn;
				DirectoryInfo d = new DirectoryInfo(PathSeparator);
				DirectoryInfo[] dc = d.GetDirectories();
				foreach(DirectoryInfo di in dc)
				{
					tn = new TreeNode(di.Name);
					tn.ImageIndex = 0;
					tn.SelectedImageIndex = 1;
					treeView1.Nodes.Add(tn);
					RecurseAddDirectoryNodes(di,tn);
				}
			}
			catch(Exception) 
			{
			}
		}

		/// <summary>
		/// Eagerly adds every subdirectory below d. ChildNodeCompareExists keeps a repeated call
		/// from duplicating nodes. An unreadable directory ends the loop for that level only.
		/// </summary>
		private void RecurseAddDirectoryNodes(DirectoryInfo d, TreeNode tn) 
		{
			try
			{
				TreeNode t;
				DirectoryInfo[] dc = d.GetDirectories();
				foreach(DirectoryInfo di in dc)
				{
					if(ChildNodeCompareExists(di.Name,tn) == false)
					{
						t = new TreeNode(di.Name);
						t.ImageIndex = 0;
						t.SelectedImageIndex = 1;
						tn.Nodes.Add(t);
						RecurseAddDirectoryNodes(di,t);
					}
				}
			}
			catch(Exception) 
			{
			}
		}

		/// <summary>
		/// Covers only tn's direct child nodes: files are added for each child that is an existing
		/// directory. File nodes never have this, so they are skipped.
		/// </summary>
		private void RecurseAddFileNodesIncludingSubFolders(DirectoryInfo d, TreeNode tn) 
		{
			try
			{
				foreach(TreeNode t in tn.Nodes)
				{
					if(Directory.Exists(FormatPath(t.FullPath)))
					{
						RecurseAddFileNodes(new DirectoryInfo(FormatPath(t.FullPath)), t);
					}
				}
			}
			catch(Exception) 
			{
			}
		}

		/// <summary>
		/// Adds only the files directly in d, not in its subfolders. Names are sorted and appended
		/// after any existing child nodes. Names already present are skipped, so selecting the same
		/// folder again adds nothing.
		/// </summary>
		private void RecurseAddFileNodes(DirectoryInfo d, TreeNode tn) 
		{
			ArrayList found = new ArrayList();
			try
			{
				TreeNode tc;
				FileInfo[] fc = d.GetFiles();
				foreach(FileInfo f in fc)
				{
					found.Add(f.Name);
				}
				found.Sort();
				foreach(string s in found)
				{
					if(ChildNodeCompareExists(s,tn) == false)
					{
						tc = new TreeNode(s);
						tc.ImageIndex = 2;
						tc.SelectedImageIndex = 2;
						tn.Nodes.Add(tc);
					}
				}
			}
			catch(Exception) 
			{
			}
		}

		/// <summary>
		/// Gives every descendant of tn the same checked state.
		/// </summary>
		private void RecurseCheckNodes(TreeNode tn, bool check) 
		{
			try
			{
				foreach(TreeNode t in tn.Nodes)
				{
					t.Checked = check;
					RecurseCheckNodes(t,check);
				}
			}
			catch(Exception) 
			{
			}
		}

		/// <summary>
		/// Resets every file in the subtree to Normal attributes so that the recursive delete in
		/// miDelete_Click can remove read-only files.
		/// </summary>
		private void RecurseSetFileAttributesNormal(string DirectoryPath)
		{
			try
			{
				DirectoryInfo d = new DirectoryInfo(DirectoryPath);
				FileInfo[] fc = d.GetFiles();
				foreach(FileInfo f in fc)
				{
					f.Refresh();
					if(!f.Attributes.Equals(FileAttributes.Normal))
					{
						f.Attributes = FileAttributes.Normal;
					}
				}
				DirectoryInfo[] dc = d.GetDirectories();
				foreach(DirectoryInfo di in dc)
				{
					RecurseSetFileAttributesNormal(FormatPath(di.FullName));
				}
			}
			catch(Exception) 
			{
			}
		}

		/// <summary>
		/// Files are loaded before the check is propagated. Otherwise the newly added file nodes
		/// would miss the folder's checked state.
		/// </summary>
		private void treeView1_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			if(Directory.Exists(FormatPath(e.Node.FullPath)))
			{
				System.Windows.Forms.Cursor.Current = Cursors.WaitCursor; 
				RecurseAddFileNodes(new DirectoryInfo(FormatPath(e.Node.FullPath)), e.Node);
				RecurseAddFileNodesIncludingSubFolders(new DirectoryInfo(FormatPath(e.Node.FullPath)), e.Node);
				RecurseCheckNodes( e.Node, e.Node.Checked);
				System.Windows.Forms.Cursor.Current = Cursors.Default; 
			}
		}

		/// <summary>
		/// Selecting a folder lists the files directly inside it. Selecting a file node does
		/// nothing.
		/// </summary>
		private void treeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			try
			{
				if(e.Node.IsSelected)
				{
					if(Directory.Exists(FormatPath(e.Node.FullPath) ))
					{
						System.Windows.Forms.Cursor.Current = Cursors.WaitCursor; 
						RecurseAddFileNodes(new DirectoryInfo(FormatPath(e.Node.FullPath)), e.Node);
						System.Windows.Forms.Cursor.Current = Cursors.Default; 
					}
				}
			}
			catch(Exception)
			{
			}
		}

		/// <summary>
		/// Depth-first, with a parent's path before its children's. A checked child is collected
		/// even when its parent is unchecked.
		/// </summary>
		private void RecurseFillCheckedFileNames(TreeNode t) 
		{
			foreach(TreeNode tn in t.Nodes)
			{
				if(tn.Checked)
				{
					_FileName.Add(tn.FullPath);
				}
				RecurseFillCheckedFileNames(tn) ;
			}
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			if(treeView1.CheckBoxes)
			{
				foreach(TreeNode t in treeView1.Nodes)
				{
					if(t.Checked)
					{
						_FileName.Add(t.FullPath);
					}
					RecurseFillCheckedFileNames(t);
				}
			}
			else
			{
				// Tested against the unformatted path; a selected directory gets a trailing
				// separator so the caller can tell it from a file. With nothing selected the
				// dialog stays open.
				if (treeView1.SelectedNode == null)
				{
					return;
				}
				if (Directory.Exists(treeView1.SelectedNode.FullPath))
				{
					_FileName.Add(FormatPath(treeView1.SelectedNode.FullPath) + PathSeparator);
				}
				else
				{
					_FileName.Add(FormatPath(treeView1.SelectedNode.FullPath));
				}
			}
			// Setting DialogResult closes the modal form.
			DialogResult = DialogResult.OK;
			if(ParentForm != null)
			{
				ParentForm.Show();
			}
		}
		
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			_FileName.Clear();
			DialogResult = DialogResult.Cancel;
			if(ParentForm != null)
			{
				ParentForm.Show();
			}
		}

		#endregion

		#region functions

		/// <summary>
		/// Looks only at tn's direct children and compares text exactly, so the match is
		/// case-sensitive.
		/// </summary>
		private bool ChildNodeCompareExists(string s, TreeNode tn)
		{
			foreach(TreeNode t in tn.Nodes)
			{
				if(s.Equals(t.Text))
				{
					return true;
				}
			}
			return false;
		}
		
		/// <summary>
		/// Root nodes are named without a leading separator, so "Windows" becomes "\Windows". A
		/// path that already starts with the separator is returned as is.
		/// </summary>
		private string FormatPath(string s)
		{
			if(s.StartsWith(PathSeparator) == false)
			{
				s = PathSeparator + s;
			}
			return s;
		}

		private void miFolderRename_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(treeView1.SelectedNode != null)
				{
					if(Directory.Exists(FormatPath(treeView1.SelectedNode.FullPath)))
					{
						TextInputDialog s = new TextInputDialog();
						s.Name = treeView1.SelectedNode.Text;
						if(s.ShowDialog() == DialogResult.OK)
						{
							if(s.Name.Length>0)
							{
								// The target is built from the parent's FullPath without FormatPath; a
								// top-level node has no Parent, so its target is in the root.
								Directory.Move(FormatPath(treeView1.SelectedNode.FullPath), (treeView1.SelectedNode.Parent == null ? "" : treeView1.SelectedNode.Parent.FullPath) + PathSeparator + s.Name);
								treeView1.SelectedNode.Text = s.Name;
							}
						}
					}
					// The file check runs after the directory branch and tests the node's current
					// text. Any exception in either branch shows "Unable to rename".
					if(File.Exists(FormatPath(treeView1.SelectedNode.FullPath)))
					{
						TextInputDialog s = new TextInputDialog();
						s.Name = treeView1.SelectedNode.Text;
						if(s.ShowDialog() == DialogResult.OK)
						{
							if(s.Name.Length>0)
							{
								// Built with FormatPath, the new path stays in the same folder,
								// e.g. renaming "a.txt" under "Docs" gives "\Docs\b.txt".
								File.Move(FormatPath(treeView1.SelectedNode.FullPath), FormatPath(treeView1.SelectedNode.Parent.FullPath) + PathSeparator + s.Name);
								treeView1.SelectedNode.Text = s.Name;
							}
						}
					}
				}
			}
			catch(Exception)
			{
				MessageBox.Show("Unable to rename", "Open Save Dialog");
			}
		}
		
		private void miDelete_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The user must confirm before anything is deleted. The tree node is removed only
				// after the disk delete succeeds.
				if (File.Exists(treeView1.SelectedNode.FullPath))
				{
					if(MessageBox.Show("Delete file: \n" + treeView1.SelectedNode.Text + "?","Open Save Dialog",MessageBoxButtons.OKCancel,MessageBoxIcon.Exclamation,MessageBoxDefaultButton.Button1) == DialogResult.OK)
					{
						FileInfo f = new FileInfo(FormatPath(treeView1.SelectedNode.FullPath));
						// Clears read-only and other attributes first, which the delete may
						// otherwise refuse.
						f.Attributes = FileAttributes.Normal;
						File.Delete(FormatPath(treeView1.SelectedNode.FullPath));
						treeView1.SelectedNode.Remove();
					}
				}
				else if (Directory.Exists(treeView1.SelectedNode.FullPath))
				{
					if(MessageBox.Show("Delete directory: \n" + treeView1.SelectedNode.Text + " and contents?","Open Save Dialog",MessageBoxButtons.OKCancel,MessageBoxIcon.Exclamation,MessageBoxDefaultButton.Button1) == DialogResult.OK)
					{
						DirectoryInfo f = new DirectoryInfo(FormatPath(treeView1.SelectedNode.FullPath));
						RecurseSetFileAttributesNormal(FormatPath(treeView1.SelectedNode.FullPath));
						// Deletes recursively, after RecurseSetFileAttributesNormal has reset the
						// attributes of every file inside.
						f.Delete(true);
						treeView1.SelectedNode.Remove();
					}
				}
			}
			catch(Exception) 
			{
				MessageBox.Show("Unable to delete", "Open Save Dialog");
			}
		}
		
		/// <summary>
		/// The name prompt starts with the selected node's text, or empty when nothing is selected.
		/// </summary>
		private void miCreateFolder_Click(object sender, System.EventArgs e)
		{
			TextInputDialog s = new TextInputDialog();
			try 
			{
				s.Name = treeView1.SelectedNode == null ? "" : treeView1.SelectedNode.Text;
				if(s.ShowDialog() == DialogResult.OK)
				{
					if(s.Name.Length > 0)
					{
						// When a file is selected, the new folder is created beside it in the
						// file's parent folder.
						if(treeView1.SelectedNode != null && File.Exists(FormatPath(treeView1.SelectedNode.FullPath)))
						{
							Directory.CreateDirectory(FormatPath(treeView1.SelectedNode.Parent.FullPath + PathSeparator + s.Name));
							TreeNode tn = new TreeNode(s.Name);
							treeView1.SelectedNode.Parent.Nodes.Add(tn);
							treeView1.SelectedNode = tn;
						}
						else
						{
							// Otherwise the folder goes inside the selected folder, or in the root
							// when nothing is selected.
							if(treeView1.SelectedNode != null)
							{
								Directory.CreateDirectory(FormatPath(treeView1.SelectedNode.FullPath) + PathSeparator + s.Name);
							}
							else
							{
								Directory.CreateDirectory(PathSeparator + s.Name);
							}
							TreeNode tn = new TreeNode(s.Name);
							(treeView1.SelectedNode == null ? treeView1.Nodes : treeView1.SelectedNode.Nodes).Add(tn);
							// Selecting the new node raises AfterSelect, which lists the folder's
							// files.
							treeView1.SelectedNode = tn;
						}
					}
				}
			}
			catch(Exception)
			{
				MessageBox.Show("Unable to create folder", "Open Save Dialog");
			}
		}
		#endregion
	}

	/// <summary>
	/// A borderless name prompt. The caller sets Name before ShowDialog and reads it again after a
	/// result of OK.
	/// </summary>
	internal class TextInputDialog : System.Windows.Forms.Form
	{
		#region Constructor, Properties
		public TextInputDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Hides the inherited Control.Name. It holds the entered text, not the control's
		/// identifier.
		/// </summary>
		public string Name
		{
			get{return _Name;}
			set{_Name = value;}
		}
		#endregion

		#region vars
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.TextBox txtNewName;
		private System.Windows.Forms.Label label1;
		private Microsoft.WindowsCE.Forms.InputPanel inputPanel1;
		private string _Name = "";
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnOK = new System.Windows.Forms.Button();
			this.txtNewName = new System.Windows.Forms.TextBox();
			this.btnCancel = new System.Windows.Forms.Button();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(29, 38);
			this.btnOK.Size = new System.Drawing.Size(72, 18);
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// txtNewName
			// 
			this.txtNewName.Location = new System.Drawing.Point(8, 16);
			this.txtNewName.Size = new System.Drawing.Size(200, 20);
			this.txtNewName.Text = "";
			this.txtNewName.LostFocus += new System.EventHandler(this.txtNewName_LostFocus);
			this.txtNewName.GotFocus += new System.EventHandler(this.txtNewName_GotFocus);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(117, 38);
			this.btnCancel.Size = new System.Drawing.Size(72, 18);
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.Black;
			this.panel1.Controls.Add(this.panel2);
			this.panel1.Size = new System.Drawing.Size(216, 62);
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.White;
			this.panel2.Controls.Add(this.label1);
			this.panel2.Controls.Add(this.btnOK);
			this.panel2.Controls.Add(this.btnCancel);
			this.panel2.Location = new System.Drawing.Point(1, 1);
			this.panel2.Size = new System.Drawing.Size(214, 60);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(7, 1);
			this.label1.Size = new System.Drawing.Size(108, 16);
			this.label1.Text = "Name:";
			// 
			// TextInputDialog
			// 
			this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.ClientSize = new System.Drawing.Size(216, 62);
			this.ControlBox = false;
			this.Controls.Add(this.txtNewName);
			this.Controls.Add(this.panel1);
			this.Location = new System.Drawing.Point(13, 100);
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Text = "";
			this.Load += new System.EventHandler(this.TextInputDialog_Load);

		}
		#endregion

		#region events
		
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// With an empty text box, OK does nothing and the dialog stays open.
			if(txtNewName.Text.Length>0)
			{
				_Name = txtNewName.Text;
				DialogResult = DialogResult.OK;
			}
		}
		
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		private void TextInputDialog_Load(object sender, System.EventArgs e)
		{
			// The input panel is created on load and enabled only while the text box has focus.
			inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel();
			txtNewName.Text = _Name;
		}

		private void txtNewName_LostFocus(object sender, System.EventArgs e)
		{
			inputPanel1.Enabled = false;
		}

		private void txtNewName_GotFocus(object sender, System.EventArgs e)
		{
			inputPanel1.Enabled = true;
		}
		#endregion
	}
}
