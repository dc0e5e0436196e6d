/*
 * Tests of Form1's pickers against real device folders, run only where DeviceFact allows. Each
 * test makes a uniquely named folder under My Documents and deletes it at the end, and the
 * constructor sets the root as the working folder. Choose selects each level of a path in turn,
 * which fills a folder's files, then presses the named button. Compress and View are checked
 * through the entries they produce.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CompZipControl;
using NORSALIO;
using Xunit;

/// <summary>1.2.3's pickers, whose OpenSaveDialog walks every folder under the device's root.</summary>
public class CompZipControlDeviceTests : DeviceFolders
{
	public CompZipControlDeviceTests()
	{
		// As on the device, where the working folder is the root.
		Environment.CurrentDirectory = "/";
	}

	static TreeView Tree(Form osd)
	{
		return Ui.Get<TreeView>(osd, "treeView1");
	}

	static Action<Form> Choose(string path, string button)
	{
		return osd =>
		{
			// Selecting a folder adds its files.
			string[] parts = path.Trim('/').Split('/');
			// i runs up to parts.Length, so the final node itself is selected as well as its
			// ancestors.
			for (int i = 1; i <= parts.Length; i++)
				Tree(osd).SelectedNode = ExplorerTests.Node(Tree(osd), string.Join("/", parts.Take(i)));
			Ui.Press(button)(osd);
		};
	}

	[DeviceFact]
	public void ThePickerListsTheDevicesFoldersAndViewShowsTheArchiveChosen()
	{
		string dir = "/My Documents/view-" + Guid.NewGuid().ToString("N");
		Ui.Write(dir + "/src/a.txt", "a");
		Ui.Write(dir + "/src/sub/b.txt", "b");
		new CompZip().CreateArchive(dir + "/src", dir + "/a.zip");
		Form1 f = new Form1();
		f.Show();
		string[] roots = null;
		DateTime start = DateTime.Now;
		Ui.Answer(() => Ui.Click(f, "btnViewArchive_Click"), osd =>
		{
			roots = Tree(osd).Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
			// The usr node is listed but left unfilled.
			Assert.Empty(ExplorerTests.Node(Tree(osd), "usr").Nodes);
			Choose(dir + "/a.zip", "OK")(osd);
		});
		// Walking the device's folders, choosing and listing must finish within 10 seconds.
		Assert.InRange((DateTime.Now - start).TotalSeconds, 0, 10);
		// Every one of the device's standard folders must appear among the tree's roots.
		Assert.Subset(roots.ToHashSet(), new[] { "My Documents", "Windows", "Temp", "Program Files" }.ToHashSet());
		TreeNode zip = Ui.Get<TreeView>(f, "tvViewArchive").Nodes[0];
		Assert.Equal("a.zip", zip.Text);
		Assert.Equal(new[] { "src/a.txt", "src/sub/b.txt" }, zip.Nodes.Cast<TreeNode>().Select(n => n.Text).OrderBy(n => n));
		f.Close();
		Directory.Delete(dir, true);
	}

	[DeviceFact]
	public void ThePickersOkFillsTheBoxCancelLeavesItAndCompressWritesTheDefaultOutputOrTheRoot()
	{
		string dir = "/My Documents/pick-" + Guid.NewGuid().ToString("N"), zip = "/My Documents/NewArchive.zip";
		Ui.Write(dir + "/src/a.txt", "a");
		File.Delete(zip);
		File.Delete("/backup.zip");
		Form1 f = new Form1();
		f.Show();
		TextBox open = Ui.Get<TextBox>(f, "txtCompressOpen");
		// The source box starts with an existing folder; OK gives the chosen folder with a
		// trailing slash, and Cancel keeps it.
		Assert.True(Directory.Exists(open.Text));
		Ui.Answer(() => Ui.Click(f, "btnCompressOpen_Click"), Choose(dir + "/src", "OK"));
		Assert.Equal(dir + "/src/", open.Text);
		Ui.Answer(() => Ui.Click(f, "btnCompressOpen_Click"), Choose(dir, "Cancel"));
		Assert.Equal(dir + "/src/", open.Text);
		Assert.True(f.Visible);
		// With the save box as it starts, Compress writes NewArchive.zip in My Documents; a path
		// at the root is written there too.
		Ui.Click(f, "btnCompress_Click");
		Assert.Equal("src/a.txt", Ui.Entries(zip));
		Ui.Get<TextBox>(f, "txtCompressSave").Text = "/backup.zip";
		Ui.Click(f, "btnCompress_Click");
		Assert.Equal("src/a.txt", Ui.Entries("/backup.zip"));
		f.Close();
		File.Delete(zip);
		File.Delete("/backup.zip");
		Directory.Delete(dir, true);
	}
}
