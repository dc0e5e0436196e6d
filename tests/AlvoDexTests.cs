/*
 * End-to-end tests of frmMain that call its event handlers by name through Ui and check the
 * archives by their entry lists and the files written to disk. Start builds and shows the form
 * with command-line arguments, and Stop closes and disposes it; every test pairs the two. Pick
 * builds a handler for the frmOpenSave picker that opens the tree down to each path and chooses
 * it. Dialogs raised by a click are answered, in order, by the handlers passed to Ui.Answer, and
 * the texts it returns are asserted on. Settings live in the Cfg file, which is read at start and
 * written at close.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LorraVan;
using NORSALIO;
using Xunit;

public class AlvoDexTests : DeviceFolders
{
	/// <summary>
	/// Construction and Show both happen here, so a dialog raised while starting, such as the
	/// splash, must be answered by a Ui.Answer wrapped around Start.
	/// </summary>
	static frmMain Start(params string[] args)
	{
		frmMain f = new frmMain(args);
		f.Show();
		return f;
	}

	/// <summary>
	/// Closing is what writes the settings back to Cfg, which
	/// SettingsAreReadAtStartAndWrittenAtClose reads only after calling Stop.
	/// </summary>
	static void Stop(frmMain f)
	{
		f.Close();
		f.Dispose();
	}

	static T Get<T>(frmMain f, string name)
	{
		return Ui.Get<T>(f, name);
	}

	/// <summary>Picks the paths in frmOpenSave's explorer and presses its OK.</summary>
	static Action<Form> Pick(params string[] paths)
	{
		return f =>
		{
			Explorer ex = ((frmOpenSave)f).explorer;
			TreeView tv = Ui.Get<TreeView>(ex, "tv");
			foreach (string p in paths)
			{
				// For "/t/x/src/a.txt" the parts are t, x, src and a.txt, and the loop expands t,
				// t/x and t/x/src, so every ancestor is opened before the node itself is looked
				// up.
				string[] parts = p.Trim('/').Split('/');
				for (int i = 1; i < parts.Length; i++)
					ExplorerTests.Node(tv, string.Join("/", parts.Take(i))).Expand();
				TreeNode n = ExplorerTests.Node(tv, p);
				// In multi-select mode a pick is a tick, so several paths add up; otherwise each
				// assignment replaces the selection and the last path wins.
				if (ex.MultiSelect) n.Checked = true;
				else tv.SelectedNode = n;
			}
			Ui.Click(f, "miOK_Click");
		};
	}

	/// <summary>
	/// The archive holds src/a.txt and src/sub/b.txt, with the texts alpha and beta, as the extract
	/// tests below expect.
	/// </summary>
	static string Zip(string dir)
	{
		string zip = Path.Combine(dir, "a.zip");
		new CompZip().CreateArchive(Ui.Source(dir), zip);
		return zip;
	}

	[Fact]
	public void CompressesTheFolderPickedIntoANewArchive()
	{
		string dir = Ui.TempDir(), src = Ui.Source(dir);
		frmMain f = Start();
		Ui.Answer(() => Ui.Click(f, "btnCompressOpen_Click"), Pick(src));
		Assert.Equal(src, Get<TextBox>(f, "txtCompressOpen").Text);
		// The save path has no extension, and the archive appears as new.zip, holding the picked
		// folder's files under src.
		Get<TextBox>(f, "txtCompressSave").Text = dir + "/new";
		Ui.Click(f, "btnCompress_Click");
		Assert.Equal("src/a.txt src/sub/b.txt", Ui.Entries(dir + "/new.zip"));
		Stop(f);
	}

	[Theory]
	[InlineData("Overwrite", "src/a.txt src/sub/b.txt")]
	[InlineData("Append", "old.txt src/a.txt src/sub/b.txt")]
	[InlineData("Cancel", "old.txt")]
	public void AnExistingArchiveIsOverwrittenAppendedToOrLeft(string answer, string expected)
	{
		string dir = Ui.TempDir(), src = Ui.Source(dir), zip = Path.Combine(dir, "a.zip");
		// The old archive holds a single file at its root, old.txt, which is the entry that Append
		// must keep and that Overwrite must drop.
		Ui.Write(Path.Combine(dir, "old", "old.txt"), "old");
		new CompZip().CreateArchive(Path.Combine(dir, "old", "old.txt"), zip);
		frmMain f = Start();
		Ui.Answer(() => Ui.Click(f, "btnCompressOpen_Click"), Pick(src));
		Get<TextBox>(f, "txtCompressSave").Text = zip;
		// Only the first dialog is answered here, the overwrite question, whose text names the
		// existing archive.
		var seen = Ui.Answer(() => Ui.Click(f, "btnCompress_Click"), Ui.Press(answer));
		Assert.Contains("a.zip exists", seen[0]);
		Assert.Equal(expected, Ui.Entries(zip));
		Stop(f);
	}

	[Fact]
	public void AReadOnlyArchiveIsOverwrittenOnlyAfterAsking()
	{
		string dir = Ui.TempDir(), src = Ui.Source(dir), zip = Zip(dir);
		File.SetAttributes(zip, FileAttributes.ReadOnly);
		frmMain f = Start();
		// A single file is picked, so the rebuilt archive holds just a.txt at its root.
		Ui.Answer(() => Ui.Click(f, "btnCompressOpen_Click"), Pick(src + "/a.txt"));
		Get<TextBox>(f, "txtCompressSave").Text = zip;
		// Two dialogs come in order: the overwrite question, then the read-only confirmation from
		// FileFunc.DeleteFile. Cancel at the second returns before the delete, so the archive
		// keeps its two entries.
		var seen = Ui.Answer(() => Ui.Click(f, "btnCompress_Click"), Ui.Press("Overwrite"), Ui.Press("Cancel"));
		Assert.Contains("a.zip is a ReadOnly file", seen[1]);
		Assert.Equal("src/a.txt src/sub/b.txt", Ui.Entries(zip));
		// With OK the attributes are cleared and the file is deleted, so the archive is made anew
		// with only the picked file.
		Ui.Answer(() => Ui.Click(f, "btnCompress_Click"), Ui.Press("Overwrite"), Ui.Press("OK"));
		Assert.Equal("a.txt", Ui.Entries(zip));
		Stop(f);
	}

	[Fact]
	public void BackupModePutsTheTickedFilesUnderTheirFullPaths()
	{
		string dir = Ui.TempDir(), src = Ui.Source(dir), zip = Path.Combine(dir, "b.zip");
		frmMain f = Start();
		// OnClick toggles the check box, which turns backup mode on; with two files picked, the
		// source box shows the multiple marker instead of a path.
		Ui.Call(Get<CheckBox>(f, "cbBackup"), "OnClick", EventArgs.Empty);
		Ui.Answer(() => Ui.Click(f, "btnCompressOpen_Click"), Pick(src + "/a.txt", src + "/sub/b.txt"));
		Assert.Equal("*** Multiple ***", Get<TextBox>(f, "txtCompressOpen").Text);
		Get<TextBox>(f, "txtCompressSave").Text = zip;
		Ui.Click(f, "btnCompress_Click");
		// Backup entries keep each file's full path minus its leading slash, for example
		// t/x/src/a.txt.
		Assert.Equal(src.TrimStart('/') + "/a.txt " + src.TrimStart('/') + "/sub/b.txt", Ui.Entries(zip));
		Stop(f);
	}

	/// <summary>
	/// Tab 1 is the extract page, and cboExtract's index picks the mode; these tests use 0 for all,
	/// 1 for selective, and 2 and 3 for restore.
	/// </summary>
	static frmMain ExtractTab(string zip, string output, int type)
	{
		frmMain f = Start();
		Get<TabControl>(f, "tcMain").SelectedIndex = 1;
		Get<TextBox>(f, "txtExtractOpen").Text = zip;
		Get<TextBox>(f, "txtExtractSave").Text = output;
		Get<ComboBox>(f, "cboExtract").SelectedIndex = type;
		return f;
	}

	[Fact]
	public void ExtractAllMakesTheFolderAndWritesEveryEntry()
	{
		string dir = Ui.TempDir(), zip = Zip(dir), output = dir + "/out";
		frmMain f = ExtractTab(zip, output, 0);
		// The output folder is missing, so a dialog saying it does not exist comes first; after OK
		// both entries are written under the new folder.
		var seen = Ui.Answer(() => Ui.Click(f, "btnExtract_Click"), Ui.Press("OK"));
		Assert.Contains("does not exist", seen[0]);
		Assert.Equal("alpha", File.ReadAllText(output + "/src/a.txt"));
		Assert.Equal("beta", File.ReadAllText(output + "/src/sub/b.txt"));
		Stop(f);
	}

	[Fact]
	public void ExtractSelectiveWritesTheTickedEntries()
	{
		string dir = Ui.TempDir(), zip = Zip(dir), output = dir;
		frmMain f = ExtractTab(zip, output, 1);
		ListView lv = Get<ListView>(f, "lvExtract");
		Assert.True(lv.Items.Cast<ListViewItem>().All(i => i.Checked));
		// Selecting none, then ticking src/a.txt and inverting, leaves only src/sub/b.txt ticked.
		Ui.Click(f, "miExtractSelectNone_Click");
		lv.Items.Cast<ListViewItem>().Single(i => i.Text == "src/a.txt").Checked = true;
		Ui.Click(f, "miExtractInvert_Click");
		// The extracted folder is deleted first, so any file found afterwards must come from this
		// extraction.
		Directory.Delete(dir + "/src", true);
		Ui.Click(f, "btnExtract_Click");
		Assert.False(File.Exists(dir + "/src/a.txt"));
		Assert.Equal("beta", File.ReadAllText(dir + "/src/sub/b.txt"));
		Stop(f);
	}

	[Theory]
	[InlineData(2)]
	[InlineData(3)]
	public void RestorePutsEntriesBackUnderTheRoot(int type)
	{
		string dir = Ui.TempDir(), src = Ui.Source(dir), zip = dir + "/b.zip";
		// CreateBackup stores both files under their full paths, and the originals are then
		// deleted, so the restore must recreate them.
		new CompZip().CreateBackup(new ArrayList { src + "/a.txt", src + "/sub/b.txt" }, zip);
		File.Delete(src + "/a.txt");
		File.Delete(src + "/sub/b.txt");
		// The output box, disabled in the restore modes, is not asked about.
		frmMain f = ExtractTab(zip, "", type);
		// The stored entries have no leading slash, so with the root as working folder they land
		// back at their full paths; finally puts the old folder back even when the click throws.
		string cwd = Environment.CurrentDirectory;
		Environment.CurrentDirectory = "/";
		try { Ui.Click(f, "btnExtract_Click"); }
		finally { Environment.CurrentDirectory = cwd; }
		Assert.Equal("alpha", File.ReadAllText(src + "/a.txt"));
		Assert.Equal("beta", File.ReadAllText(src + "/sub/b.txt"));
		Stop(f);
	}

	/// <summary>
	/// Joins one sub-item column of every row with spaces, in the list's current order.
	/// </summary>
	static string Column(ListView lv, int column)
	{
		return string.Join(" ", lv.Items.Cast<ListViewItem>().Select(i => i.SubItems[column].Text));
	}

	[Fact]
	public void ViewListsThePickedArchiveAndSortsByTheColumnClicked()
	{
		string dir = Ui.TempDir(), zip = dir + "/s.zip";
		Ui.Write(dir + "/s/big.txt", new string('x', 4096));
		Ui.Write(dir + "/s/small.txt", "x");
		new CompZip().CreateArchive(dir + "/s", zip);
		frmMain f = Start();
		Ui.Answer(() => Ui.Click(f, "btnViewArchive_Click"), Pick(zip));
		ListView lv = Get<ListView>(f, "lvViewArchive");
		// Sizes appear in kilobytes to two decimals: 1 byte gives 0.00 and 4096 bytes give 4.00.
		// The comma replace lets a culture with a decimal comma pass, and column 5 shows each
		// entry's folder, s.
		Assert.Equal("0.00 4.00", Column(lv, 1).Replace(",", "."));
		Assert.Equal("s s", Column(lv, 5));
		// The first click on the size column sorts ascending, and a second click on the same
		// column reverses the order.
		Ui.Call(lv, "OnColumnClick", new ColumnClickEventArgs(1));
		Assert.Equal("small.txt big.txt", Column(lv, 0));
		Ui.Call(lv, "OnColumnClick", new ColumnClickEventArgs(1));
		Assert.Equal("big.txt small.txt", Column(lv, 0));
		Stop(f);
	}

	[Fact]
	public void DeleteRemovesTheCheckedEntriesOrTheWholeArchive()
	{
		string dir = Ui.TempDir(), zip = Zip(dir);
		// Passing the archive as an argument opens it on the view tab.
		frmMain f = Start(zip);
		// The rebuild keeps the entries in folders although sub folders are off for Compress.
		Ui.Call(Get<CheckBox>(f, "cbIncludeSubDirectories"), "OnClick", EventArgs.Empty);
		ListView lv = Get<ListView>(f, "lvViewArchive");
		lv.Items.Cast<ListViewItem>().Single(i => i.Text == "a.txt").Checked = true;
		// Deleting the ticked a.txt rebuilds the archive without it, src/sub/b.txt keeps its
		// folder, and the compressor's sub-folder setting stays off as the box left it.
		Ui.Answer(() => Ui.Click(f, "miViewDelete_Click"), Ui.Press("OK"));
		Assert.Equal("src/sub/b.txt", Ui.Entries(zip));
		Assert.False(Get<CompZip>(f, "cz").IncludeSubDirectories);
		Assert.Equal("b.txt", Column(lv, 0));
		// With every entry ticked, the delete removes the archive file itself.
		Ui.Click(f, "miViewSelectAll_Click");
		Ui.Answer(() => Ui.Click(f, "miViewDelete_Click"), Ui.Press("OK"));
		Assert.False(File.Exists(zip));
		Stop(f);
	}

	[Fact]
	public void AnArchiveGivenAtStartIsShownOnTheViewTab()
	{
		string dir = Ui.TempDir(), zip = Zip(dir);
		frmMain f = Start(zip);
		// An argument selects tab 2, fills the archive box and lists both entries.
		Assert.Equal(2, Get<TabControl>(f, "tcMain").SelectedIndex);
		Assert.Equal(zip, Get<TextBox>(f, "txtOpenArchive").Text);
		Assert.Equal(2, Get<ListView>(f, "lvViewArchive").Items.Count);
		Stop(f);
	}

	[Fact]
	public void AssociateZipWritesAndRemovesTheRegistryKeys()
	{
		frmMain f = Start();
		var root = Microsoft.Win32.Registry.ClassesRoot;
		// Starting the form maps .zip to zipfile with an open command that quotes the program path
		// and %1; unticking the box removes both keys.
		Assert.Equal("zipfile", root.OpenSubKey(".zip").GetValue(""));
		Assert.Equal("\"\\Program Files\\AlvoDex\\AlvoDex.exe\" \"%1\"",
			root.OpenSubKey(@"zipfile\Shell\Open\Command").GetValue(""));
		Ui.Call(Get<CheckBox>(f, "cbAssociateZip"), "OnClick", EventArgs.Empty);
		Assert.Null(root.OpenSubKey(".zip"));
		Assert.Null(root.OpenSubKey("zipfile"));
		Stop(f);
	}

	[Fact]
	public void SettingsAreReadAtStartAndWrittenAtClose()
	{
		// Level 5 shows as combo index 2, and index 0 is written back as level 9.
		File.WriteAllLines(Cfg, new[] { "CompressionLevel:5", "Backup:True", "ExtractType:1",
			"CompressToPath:/x/y.zip", "NumberOfRuns:4", "IncludeSubFolders:False" });
		frmMain f = Start();
		Assert.Equal(2, Get<ComboBox>(f, "cboCompression").SelectedIndex);
		Assert.True(Get<CheckBox>(f, "cbBackup").Checked);
		Assert.Equal(1, Get<ComboBox>(f, "cboExtract").SelectedIndex);
		Assert.Equal("/x/y.zip", Get<TextBox>(f, "txtCompressSave").Text);
		Assert.False(Get<CheckBox>(f, "cbIncludeSubDirectories").Checked);
		Assert.Contains("Unix", Get<Label>(f, "label8").Text);
		Get<ComboBox>(f, "cboCompression").SelectedIndex = 0;
		Get<TextBox>(f, "txtExtractSave").Text = "/out";
		Stop(f);
		string[] cfg = File.ReadAllLines(Cfg);
		Assert.Contains("CompressionLevel:9", cfg);
		Assert.Contains("ExtractToPath:/out", cfg);
		// NumberOfRuns counts up by one per start, here from 4 to 5.
		Assert.Contains("NumberOfRuns:5", cfg);
	}

	[Fact]
	public void EveryThirdRunShowsTheSplash()
	{
		File.WriteAllText(Cfg, "NumberOfRuns:3");
		frmMain f = null;
		// With NumberOfRuns at 3, this start shows the splash, answered with OK, and the main form
		// still comes up visible.
		var seen = Ui.Answer(() => f = Start(), Ui.Press("OK"));
		Assert.Contains("v 1.5.0", seen[0]);
		Assert.True(f.Visible);
		Stop(f);
	}

	[Fact]
	public void EditMenuCutsPastesClearsAndUndoes()
	{
		frmMain f = Start();
		TextBox t = Get<TextBox>(f, "txtCompressSave");
		t.Text = "abc def";
		t.Focus();
		t.Select(0, 4);
		// The popup handler sets the menu items' Enabled state from the focused box, so it is
		// called before Enabled is checked.
		Ui.Click(f, "cmCopyPaste_Popup");
		Assert.True(Get<MenuItem>(f, "miCut").Enabled);
		// Cutting the selected "abc " leaves "def" and puts "abc " on the clipboard; pasting at
		// position 3 then appends it, giving "defabc ".
		Ui.Click(f, "miCut_Click");
		Assert.Equal("def", t.Text);
		Assert.Equal("abc ", Clipboard.GetText());
		t.Select(3, 0);
		Ui.Click(f, "miPaste_Click");
		Assert.Equal("defabc ", t.Text);
		t.Select(0, 3);
		// Clear removes the selected "def" without touching the clipboard, leaving "abc ".
		Ui.Click(f, "miClear_Click");
		Assert.Equal("abc ", t.Text);
		Ui.Click(f, "miCopy_Click");
		Ui.Click(f, "cmCopyPaste_Popup");
		Assert.True(Get<MenuItem>(f, "miUndo").Enabled);
		Ui.Click(f, "miUndo_Click");
		// Undo reverses the last edit, so the text no longer reads "abc ".
		Assert.NotEqual("abc ", t.Text);
		Stop(f);
	}

	[Fact]
	public void ThePickersOkGivesTheExplorersChoiceAndClosingGivesNothing()
	{
		string dir = Ui.TempDir(), zip = Zip(dir);
		frmMain f = Start();
		TextBox save = Get<TextBox>(f, "txtCompressSave");
		Ui.Answer(() => Ui.Click(f, "btnCompressSave_Click"), Pick(zip));
		Assert.Equal(zip, save.Text);
		// Closing the picker without OK leaves the save box holding the earlier choice.
		Ui.Answer(() => Ui.Click(f, "btnCompressSave_Click"), x => x.Close());
		Assert.Equal(zip, save.Text);
		Stop(f);
	}
}
