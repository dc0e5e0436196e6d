/*
 * Drives the compression form through its private controls and click handlers, with Ui reading
 * fields and invoking handlers by reflection and answering the message boxes they raise. Each test
 * builds its own temporary source tree, opens a fresh form with Start, sets text boxes or toggles
 * check boxes, and clicks. It then checks the archive entries or extracted files and closes the
 * form with Stop. The base class provides /Windows with no settings file, so the settings test can
 * write its own file before the form reads it.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CompZipControl;
using NORSALIO;
using Xunit;

public class CompZipControlTests : DeviceFolders
{
	/// <summary>
	/// Show makes the form live as on screen before any handler runs. Stop closes and disposes it,
	/// and the settings test relies on this to have the form write its settings file.
	/// </summary>
	static Form1 Start()
	{
		Form1 f = new Form1();
		f.Show();
		return f;
	}

	static void Stop(Form1 f)
	{
		f.Close();
		f.Dispose();
	}

	[Theory]
	[InlineData("src/a.txt", true, true, "a.txt")]
	[InlineData("src/", true, true, "src/a.txt src/sub/b.txt")]
	[InlineData("src", false, true, "src/a.txt")]
	[InlineData("src", true, false, "a.txt sub/b.txt")]
	public void CompressesAFileOrAFolderWithItsOptions(string source, bool sub, bool root, string expected)
	{
		string dir = Ui.TempDir();
		Ui.Source(dir);
		Form1 f = Start();
		// Both options start checked, so one simulated click clears each. For example, sub false
		// with root true is expected to keep only src/a.txt.
		if (!sub) Ui.Call(Ui.Get<CheckBox>(f, "cbIncludeSubDirectories"), "OnClick", EventArgs.Empty);
		if (!root) Ui.Call(Ui.Get<CheckBox>(f, "cbUseRootDirectory"), "OnClick", EventArgs.Empty);
		// The leading slash is dropped, so the form is handed a path without its root and must
		// still find the source. The src/ row names the folder with a trailing slash, and the
		// a.txt row names a single file.
		Ui.Get<TextBox>(f, "txtCompressOpen").Text = (dir + "/" + source).TrimStart('/');
		Ui.Get<TextBox>(f, "txtCompressSave").Text = dir + "/new/out";
		// Compressing ends in exactly one message box, whose text should name the output folder.
		// The save name lacks .zip, yet the archive is expected at out.zip inside a new folder,
		// and not under /Temp.
		var seen = Ui.Answer(() => Ui.Click(f, "btnCompress_Click"), Ui.Press("OK"));
		Assert.Contains(dir + "/new/", seen[0]);
		Assert.Equal(expected, Ui.Entries(dir + "/new/out.zip"));
		Assert.False(File.Exists("/Temp/out.zip"));
		Stop(f);
	}

	[Fact]
	public void AnExistingArchiveIsOverwrittenOnlyOnOk()
	{
		string dir = Ui.TempDir(), zip = dir + "/a.zip";
		Ui.Source(dir);
		File.WriteAllText(zip, "old");
		Form1 f = Start();
		Ui.Get<TextBox>(f, "txtCompressOpen").Text = dir + "/src";
		Ui.Get<TextBox>(f, "txtCompressSave").Text = zip;
		// The first click meets an existing archive, and Cancel must leave its old text. The
		// second click, answered with OK, replaces it with the two source entries.
		Ui.Answer(() => Ui.Click(f, "btnCompress_Click"), Ui.Press("Cancel"));
		Assert.Equal("old", File.ReadAllText(zip));
		Ui.Answer(() => Ui.Click(f, "btnCompress_Click"), Ui.Press("OK"));
		Assert.Equal("src/a.txt src/sub/b.txt", Ui.Entries(zip));
		Stop(f);
	}

	[Fact]
	public void DecompressMakesTheFolderAndWritesTheEntries()
	{
		string dir = Ui.TempDir(), zip = dir + "/a.zip";
		new CompZip().CreateArchive(Ui.Source(dir), zip);
		Form1 f = Start();
		Ui.Get<TextBox>(f, "txtExtractOpen").Text = zip;
		// The target has no root and no trailing slash; after the run the text box should hold the
		// full path ending in a slash.
		Ui.Get<TextBox>(f, "txtExtractSave").Text = (dir + "/out").TrimStart('/');
		Ui.Answer(() => Ui.Click(f, "btnDecompress_Click"), Ui.Press("OK"));
		Assert.Equal(dir + "/out/", Ui.Get<TextBox>(f, "txtExtractSave").Text);
		Assert.Equal("alpha", File.ReadAllText(dir + "/out/src/a.txt"));
		Assert.Equal("beta", File.ReadAllText(dir + "/out/src/sub/b.txt"));
		Stop(f);
	}

	[Fact]
	public void CompressionLevelAndPathsRoundTripThroughTheSettingsFile()
	{
		// The file is written before Start so the form reads it on load. Level 2 is expected to
		// show as index 3, and choosing index 4 should be saved back as level 0, with the other
		// two keys kept as read.
		File.WriteAllLines(Cfg, new[] { "CompressionLevel:2", "DeCompressToPath:/x/", "UseRootDirectoryInArchive:False" });
		Form1 f = Start();
		ComboBox level = Ui.Get<ComboBox>(f, "cboCompression");
		Assert.Equal(3, level.SelectedIndex);
		Assert.Equal("/x/", Ui.Get<TextBox>(f, "txtExtractSave").Text);
		Assert.False(Ui.Get<CheckBox>(f, "cbUseRootDirectory").Checked);
		level.SelectedIndex = 4;
		Stop(f);
		string[] cfg = File.ReadAllLines(Cfg);
		Assert.Contains("CompressionLevel:0", cfg);
		Assert.Contains("DeCompressToPath:/x/", cfg);
		Assert.Contains("UseRootDirectoryInArchive:False", cfg);
	}

	[Fact]
	public void TheSoftKeyboardShortensTheTabs()
	{
		Form1 f = Start();
		TabControl tabs = Ui.Get<TabControl>(f, "tabControl1");
		Microsoft.WindowsCE.Forms.InputPanel keyboard = Ui.Get<Microsoft.WindowsCE.Forms.InputPanel>(f, "inputPanel1");
		// Enabling the input panel should shorten the tab control by the panel's height, and
		// disabling it should give back the full form height.
		keyboard.Enabled = true;
		Assert.Equal(f.Bounds.Height - keyboard.Bounds.Height, tabs.Height);
		keyboard.Enabled = false;
		Assert.Equal(f.Bounds.Height, tabs.Height);
		Stop(f);
	}
}
