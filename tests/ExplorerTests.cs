/*
 * Exercises the Explorer control and the OpenSaveDialog on the real file system, reaching their
 * private tree views and menu handlers through Ui. Browse starts Explorer's tree at the root. Node
 * walks the tree by path segments, so a node can be found only after its parent has been expanded,
 * and the Explorer tests expand the temp folder's parent first. The OpenSaveDialog tests instead
 * build their tree with the dialog's own recursive fill, rooted at the temp folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NORSALIO;
using OpenSaveDialogCtl;
using Xunit;

public class ExplorerTests : Guarded
{
	/// <summary>The node of a path, from the root of the tree.</summary>
	public static TreeNode Node(TreeView tv, string path)
	{
		TreeNodeCollection nodes = tv.Nodes;
		TreeNode n = null;
		// Trim drops outer slashes, so /tmp/x gives the parts tmp and x. First throws if a part is
		// not yet loaded into the tree.
		foreach (string part in path.Trim('/').Split('/'))
		{
			n = nodes.Cast<TreeNode>().First(t => t.Text == part);
			nodes = n.Nodes;
		}
		return n;
	}

	public static Explorer Browse(out TreeView tv, bool multi)
	{
		Explorer ex = new Explorer();
		ex.MultiSelect = multi;
		ex.InitializeDirectoryTree();
		tv = Ui.Get<TreeView>(ex, "tv");
		// Reading Handle forces the tree view's window to be created before the test expands or
		// selects nodes.
		tv.Handle.ToString();
		return ex;
	}

	[Fact]
	public void TreeStartsAtTheRootAndLoadsOneLevelAhead()
	{
		string dir = Ui.TempDir();
		Ui.Write(Path.Combine(dir, "a", "b", "c.txt"), "c");
		TreeView tv;
		Browse(out tv, false);
		// The top level must match the root's folders exactly, compared as sorted lists.
		Assert.Equal(Directory.GetDirectories("/").Select(Path.GetFileName).OrderBy(s => s, StringComparer.Ordinal),
			tv.Nodes.Cast<TreeNode>().Select(n => n.Text).OrderBy(s => s, StringComparer.Ordinal));
		TreeNode tmp = Node(tv, Path.GetDirectoryName(dir));
		Assert.Contains(tmp.Nodes.Cast<TreeNode>(), n => n.Text == Path.GetFileName(dir));
		// Before its parent is expanded, the temp folder's node is listed but empty. Expanding the
		// parent loads a, and each further expand loads the next level down to c.txt.
		TreeNode top = Node(tv, dir);
		Assert.Empty(top.Nodes);
		Node(tv, Path.GetDirectoryName(dir)).Expand();
		Assert.Equal("a", top.Nodes[0].Text);
		top.Expand();
		Assert.Equal("b", top.Nodes[0].Nodes[0].Text);
		top.Nodes[0].Expand();
		Assert.Equal("c.txt", top.Nodes[0].Nodes[0].Nodes[0].Text);
	}

	[Fact]
	public void SingleSelectGivesTheSelectedPathAndTheTypedName()
	{
		string dir = Ui.TempDir();
		Ui.Write(Path.Combine(dir, "a.txt"), "a");
		TreeView tv;
		Explorer ex = Browse(out tv, false);
		Node(tv, Path.GetDirectoryName(dir)).Expand();
		// Selecting a file gives its full path, and typing a name swaps it for that name in the
		// same folder. Selecting a folder gives the folder itself.
		tv.SelectedNode = Node(tv, dir + "/a.txt");
		Assert.Equal(new object[] { dir + "/a.txt" }, ex.FileName.ToArray());
		Ui.Get<TextBox>(ex, "txtFileName").Text = "new.zip";
		Assert.Equal(new object[] { dir + "/new.zip" }, ex.FileName.ToArray());
		tv.SelectedNode = Node(tv, "/tmp");
		Assert.Equal(new object[] { "/tmp" }, ex.FileName.ToArray());
	}

	[Fact]
	public void MultiSelectGivesEveryCheckedNodeBelowACheckedFolder()
	{
		string dir = Ui.TempDir();
		Ui.Write(Path.Combine(dir, "f", "a.txt"), "a");
		Ui.Write(Path.Combine(dir, "f", "s", "b.txt"), "b");
		Directory.CreateDirectory(dir + "/e1");
		Directory.CreateDirectory(dir + "/e2");
		TreeView tv;
		Explorer ex = Browse(out tv, true);
		Node(tv, Path.GetDirectoryName(dir)).Expand();
		Node(tv, dir).Expand();
		// Checking f should list f with everything below it, a folder's contents before the files
		// beside it. Unchecking f clears them, leaving only the two empty folders.
		Node(tv, dir + "/f").Checked = true;
		Assert.Equal(new[] { dir + "/f", dir + "/f/s", dir + "/f/s/b.txt", dir + "/f/a.txt" }, ex.FileName.Cast<string>());
		Node(tv, dir + "/f").Checked = false;
		Node(tv, dir + "/e1").Checked = true;
		Node(tv, dir + "/e2").Checked = true;
		Assert.Equal(new[] { dir + "/e1", dir + "/e2" }, ex.FileName.Cast<string>());
	}

	[Fact]
	public void TheControlFillsItsParentAndCanLeaveIt()
	{
		Form f = new Form();
		Explorer ex = new Explorer();
		f.Controls.Add(ex);
		// Added to a form, the control takes the form's size; removing it leaves it without a
		// parent.
		Assert.Equal(f.Size, ex.Size);
		f.Controls.Remove(ex);
		Assert.Null(ex.Parent);
		f.Dispose();
	}

	[Fact]
	public void PropertiesShowsTheSelectedFile()
	{
		string dir = Ui.TempDir();
		Ui.Write(Path.Combine(dir, "a.txt"), "12345");
		TreeView tv;
		Explorer ex = Browse(out tv, false);
		Node(tv, Path.GetDirectoryName(dir)).Expand();
		tv.SelectedNode = Node(tv, dir + "/a.txt");
		// The properties box should hold the name, the folder, and a size of 5 bytes for the five
		// characters written.
		var seen = Ui.Answer(() => Ui.Click(ex, "miProperties_Click"), Ui.Press("OK"));
		Assert.Contains("Name: a.txt", seen[0]);
		Assert.Contains("Folder: " + dir, seen[0]);
		Assert.Contains("Size: 5 bytes", seen[0]);
	}

	[Fact]
	public void MenuRenamesAFolderAndMakesOneInside()
	{
		string dir = Ui.TempDir();
		Directory.CreateDirectory(dir + "/old");
		TreeView tv;
		Explorer ex = Browse(out tv, false);
		Node(tv, Path.GetDirectoryName(dir)).Expand();
		tv.SelectedNode = Node(tv, dir + "/old");
		// Rename and New Folder each open one input box. Type fills it and presses OK, and the
		// tree node should follow the change on disk.
		Ui.Answer(() => Ui.Click(ex, "miRename_Click"), Ui.Type("new"));
		Assert.True(Directory.Exists(dir + "/new"));
		Assert.Equal("new", tv.SelectedNode.Text);
		Ui.Answer(() => Ui.Click(ex, "miNewFolder_Click"), Ui.Type("inner"));
		Assert.True(Directory.Exists(dir + "/new/inner"));
		Assert.Equal("inner", Node(tv, dir + "/new").Nodes[0].Text);
	}

	[Fact]
	public void MenuCopiesMovesAndDeletesFiles()
	{
		string dir = Ui.TempDir();
		Ui.Write(dir + "/a.txt", "a");
		Directory.CreateDirectory(dir + "/to");
		TreeView tv;
		Explorer ex = Browse(out tv, false);
		Node(tv, Path.GetDirectoryName(dir)).Expand();
		tv.SelectedNode = Node(tv, dir + "/a.txt");
		// Pasting onto a folder copies into it, and pasting where the name already exists makes
		// Copy of a.txt. A cut pasted onto to/a.txt leaves Copy of a.txt there and removes the
		// source.
		Ui.Click(ex, "miCopy_Click");
		tv.SelectedNode = Node(tv, dir + "/to");
		Ui.Click(ex, "miPaste_Click");
		Assert.Equal("a", File.ReadAllText(dir + "/to/a.txt"));
		tv.SelectedNode = Node(tv, dir + "/a.txt");
		Ui.Click(ex, "miCopy_Click");
		Ui.Click(ex, "miPaste_Click");
		Assert.True(File.Exists(dir + "/Copy of a.txt"));
		tv.SelectedNode = Node(tv, dir + "/a.txt");
		Ui.Click(ex, "miCut_Click");
		tv.SelectedNode = Node(tv, dir + "/to/a.txt");
		Ui.Click(ex, "miPaste_Click");
		Assert.False(File.Exists(dir + "/a.txt"));
		Assert.True(File.Exists(dir + "/to/Copy of a.txt"));
		tv.SelectedNode = Node(tv, dir + "/Copy of a.txt");
		Ui.Answer(() => Ui.Click(ex, "miDelete_Click"), Ui.Press("OK"));
		Assert.False(File.Exists(dir + "/Copy of a.txt"));
		Ui.Write(dir + "/to/sub/locked.txt", "l");
		File.SetAttributes(dir + "/to/sub/locked.txt", FileAttributes.ReadOnly);
		tv.SelectedNode = Node(tv, dir + "/to");
		// Deleting to asks once, then a second box should name the read-only file; Cancel there
		// keeps it.
		var seen = Ui.Answer(() => Ui.Click(ex, "miDelete_Click"), Ui.Press("OK"), Ui.Press("Cancel"));
		Assert.Contains("locked.txt is a ReadOnly file", seen[1]);
		Assert.True(File.Exists(dir + "/to/sub/locked.txt"));
	}
}

public class OpenSaveDialogTests : Guarded
{
	static OpenSaveDialog Dialog(string dir, bool checkBoxes, out TreeView tv)
	{
		// The tree is filled through the private RecurseAddDirectoryNodes under a root named by
		// the temp path without its leading slash. The separator is set to /, so checked paths
		// read as relative paths.
		OpenSaveDialog d = new OpenSaveDialog(null);
		tv = Ui.Get<TreeView>(d, "treeView1");
		tv.Handle.ToString();
		tv.CheckBoxes = checkBoxes;
		tv.PathSeparator = "/";
		TreeNode top = new TreeNode(dir.TrimStart('/'));
		tv.Nodes.Add(top);
		Ui.Call(d, "RecurseAddDirectoryNodes", new DirectoryInfo(dir), top);
		return d;
	}

	[Fact]
	public void OkGivesTheCheckedPaths()
	{
		string dir = Ui.TempDir();
		Ui.Write(Path.Combine(dir, "f", "a.txt"), "a");
		Ui.Write(Path.Combine(dir, "g", "b.txt"), "b");
		TreeView tv;
		OpenSaveDialog d = Dialog(dir, true, out tv);
		tv.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "f").Checked = true;
		Ui.Click(d, "btnOK_Click");
		// With check boxes, OK returns the checked folder and its file, both without the leading
		// slash.
		Assert.Equal(DialogResult.OK, d.DialogResult);
		string rel = dir.TrimStart('/');
		Assert.Equal(new[] { rel + "/f", rel + "/f/a.txt" }, d.FileName.Cast<string>());
	}

	[Fact]
	public void OkGivesTheSelectedFileAndCancelNothing()
	{
		string dir = Ui.TempDir();
		Ui.Write(Path.Combine(dir, "f", "a.txt"), "a");
		TreeView tv;
		OpenSaveDialog d = Dialog(dir, false, out tv);
		// OK with nothing selected must not give OK. After a file is picked, OK returns its full
		// path, which here keeps its leading slash, and Cancel empties the list.
		Ui.Click(d, "btnOK_Click");
		Assert.NotEqual(DialogResult.OK, d.DialogResult);
		TreeNode f = tv.Nodes[0].Nodes[0];
		tv.SelectedNode = f;
		tv.SelectedNode = f.Nodes[0];
		Ui.Click(d, "btnOK_Click");
		Assert.Equal(new[] { dir + "/f/a.txt" }, d.FileName.Cast<string>());
		Ui.Click(d, "btnCancel_Click");
		Assert.Equal(DialogResult.Cancel, d.DialogResult);
		Assert.Empty(d.FileName);
	}

	[Fact]
	public void FileMenuMakesAFolderAndRenamesIt()
	{
		string dir = Ui.TempDir();
		TreeView tv;
		OpenSaveDialog d = Dialog(dir, false, out tv);
		tv.SelectedNode = tv.Nodes[0];
		Ui.Answer(() => Ui.Click(d, "miCreateFolder_Click"), Ui.Type("made"));
		Assert.True(Directory.Exists(dir + "/made"));
		Assert.Equal("made", tv.SelectedNode.Text);
		// Rename runs from the root as current directory, and the old one is put back even on
		// failure.
		string cwd = Environment.CurrentDirectory;
		Environment.CurrentDirectory = "/";
		try { Ui.Answer(() => Ui.Click(d, "miFolderRename_Click"), Ui.Type("renamed")); }
		finally { Environment.CurrentDirectory = cwd; }
		Assert.True(Directory.Exists(dir + "/renamed"));
		Assert.False(Directory.Exists(dir + "/made"));
		Assert.Equal("renamed", tv.SelectedNode.Text);
		Ui.Write(dir + "/a.txt", "a");
		Ui.Write(dir + "/b.txt", "b");
		tv.SelectedNode = tv.Nodes[0];
		tv.SelectedNode = tv.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "a.txt");
		// Renaming a.txt to the existing b.txt should bring a second box saying it cannot rename,
		// and a.txt keeps its text.
		var seen = Ui.Answer(() => Ui.Click(d, "miFolderRename_Click"), Ui.Type("b.txt"), Ui.Press("OK"));
		Assert.Contains("Unable to rename", seen[1]);
		Assert.Equal("a", File.ReadAllText(dir + "/a.txt"));
		// A top-level folder is renamed in the root.
		string top = "/alvodex-" + Guid.NewGuid().ToString("N");
		Directory.CreateDirectory(top);
		// A tree rooted at a folder directly under / checks that a top-level rename lands beside
		// it. The renamed folder is removed afterwards.
		OpenSaveDialog d2 = Dialog(top, false, out tv);
		tv.SelectedNode = tv.Nodes[0];
		Ui.Answer(() => Ui.Click(d2, "miFolderRename_Click"), Ui.Type(top.Substring(1) + "-renamed"));
		Assert.True(Directory.Exists(top + "-renamed"));
		Directory.Delete(top + "-renamed");
	}
}
