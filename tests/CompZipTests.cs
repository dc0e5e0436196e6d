/*
 * Checks the archive class directly, without a form. It covers archives made from a file or
 * folder, backups that keep full paths, full and selective extraction, restore, validation and the
 * compression level range. Each test builds a fresh temporary tree with Ui.Source and reads
 * archives back through Ui.Entries, which sorts the names into one line. Message boxes are
 * answered through Ui.Answer, and the Guarded base fails a test that leaves one open.
 * ArchiveFileInfoListTests builds one small archive with known sizes and times and checks six
 * comparers both ways.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using ICSharpCode.SharpZipLib.Zip;
using NORSALIO;
using Xunit;

public class CompZipTests : Guarded
{
	[Fact]
	public void CreateArchiveFromAFileHoldsItUnderItsName()
	{
		string dir = Ui.TempDir(), zip = Path.Combine(dir, "a.zip");
		// A single file goes in under its bare name, with no folder part.
		Assert.True(new CompZip().CreateArchive(Path.Combine(Ui.Source(dir), "a.txt"), zip));
		Assert.Equal("a.txt", Ui.Entries(zip));
	}

	[Theory]
	[InlineData(true, true, "src/a.txt src/sub/b.txt")]
	[InlineData(true, false, "a.txt sub/b.txt")]
	[InlineData(false, true, "src/a.txt")]
	[InlineData(false, false, "a.txt")]
	public void CreateArchiveFromAFolderFollowsTheSubFolderAndRootOptions(bool sub, bool root, string expected)
	{
		string dir = Ui.TempDir(), zip = Path.Combine(dir, "a.zip");
		// The rows trace the options: without sub-folders only a.txt is kept, and without the root
		// each name loses its src/ prefix.
		CompZip cz = new CompZip { IncludeSubDirectories = sub, UseRootDirectoryInArchive = root };
		Assert.True(cz.CreateArchive(Ui.Source(dir), zip));
		Assert.Equal(expected, Ui.Entries(zip));
	}

	[Fact]
	public void CreateArchiveOfNothingThatExistsFails()
	{
		string dir = Ui.TempDir();
		// A path that is neither a file nor a folder makes CreateArchive return false.
		Assert.False(new CompZip().CreateArchive(Path.Combine(dir, "none"), Path.Combine(dir, "a.zip")));
	}

	[Fact]
	public void BackupKeepsEachFilesFullPath()
	{
		string dir = Ui.TempDir(), src = Ui.Source(dir), zip = Path.Combine(dir, "b.zip");
		string a = Path.Combine(src, "a.txt"), b = Path.Combine(src, "sub", "b.txt");
		// The missing path is in the list but yields no entry. Each kept entry is its absolute
		// path without the leading slash.
		new CompZip().CreateBackup(new ArrayList { a, b, Path.Combine(dir, "missing") }, zip);
		Assert.Equal(a.TrimStart('/') + " " + b.TrimStart('/'), Ui.Entries(zip));
	}

	[Fact]
	public void ExtractAllWritesEveryEntry()
	{
		string dir = Ui.TempDir(), zip = Path.Combine(dir, "a.zip"), output = Path.Combine(dir, "out");
		new CompZip().CreateArchive(Ui.Source(dir), zip);
		Assert.True(new CompZip().ExtractArchive(zip, output));
		Assert.Equal("alpha", File.ReadAllText(Path.Combine(output, "src", "a.txt")));
		Assert.Equal("beta", File.ReadAllText(Path.Combine(output, "src", "sub", "b.txt")));
	}

	[Fact]
	public void ExtractOverAReadOnlyFileAsksAndCancelStops()
	{
		string dir = Ui.TempDir(), zip = Path.Combine(dir, "a.zip"), output = Path.Combine(dir, "out");
		new CompZip().CreateArchive(Path.Combine(Ui.Source(dir), "a.txt"), zip);
		// A read-only file already in the way makes ExtractArchive ask first. Cancel must return
		// false and leave the old text untouched.
		Ui.Write(Path.Combine(output, "a.txt"), "old");
		new FileInfo(Path.Combine(output, "a.txt")).Attributes = FileAttributes.ReadOnly;
		bool result = true;
		var seen = Ui.Answer(() => result = new CompZip().ExtractArchive(zip, output), Ui.Press("Cancel"));
		Assert.Contains("is Read Only or System", seen[0]);
		Assert.False(result);
		Assert.Equal("old", File.ReadAllText(Path.Combine(output, "a.txt")));
	}

	[Fact]
	public void ExtractKeepsEveryEntryInsideTheOutputFolder()
	{
		string dir = Ui.TempDir(), zip = Path.Combine(dir, "a.zip"), output = Path.Combine(dir, "out");
		// The entry ../up.txt would land beside the output folder. ExtractArchive should report an
		// error and return false, the selective form should throw IOException, and nothing may be
		// written outside.
		using (var zo = new ZipOutputStream(File.Create(zip)))
			zo.PutNextEntry(new ZipEntry("../up.txt"));
		bool result = true;
		var seen = Ui.Answer(() => result = new CompZip().ExtractArchive(zip, output), Ui.Press("OK"));
		Assert.Contains("Error extracting file", seen[0]);
		Assert.False(result);
		Assert.Throws<IOException>(() => new CompZip().ExtractArchiveSelective(zip, output, new[] { "../up.txt" }));
		Assert.False(File.Exists(Path.Combine(dir, "up.txt")));
	}

	[Fact]
	public void SelectiveExtractWritesOnlyTheNamedEntries()
	{
		string dir = Ui.TempDir(), zip = Path.Combine(dir, "a.zip"), output = Path.Combine(dir, "out");
		new CompZip().CreateArchive(Ui.Source(dir), zip);
		// Only the named entry is written; a.txt, also in the archive, must not appear.
		Assert.True(new CompZip().ExtractArchiveSelective(zip, output, new[] { "src/sub/b.txt" }));
		Assert.Equal("beta", File.ReadAllText(Path.Combine(output, "src", "sub", "b.txt")));
		Assert.False(File.Exists(Path.Combine(output, "src", "a.txt")));
	}

	[Fact]
	public void RestorePutsABackupBackWhereItCameFrom()
	{
		string dir = Ui.TempDir(), src = Ui.Source(dir), zip = Path.Combine(dir, "b.zip");
		string a = Path.Combine(src, "a.txt");
		new CompZip().CreateBackup(new ArrayList { a }, zip);
		File.Delete(a);
		// Backup entries have no leading slash, so the restore runs with the root as current
		// directory. The old directory is put back even if the call fails.
		string cwd = Environment.CurrentDirectory;
		Environment.CurrentDirectory = "/";
		try { Assert.True(new CompZip().RestoreArchive(zip)); }
		finally { Environment.CurrentDirectory = cwd; }
		Assert.Equal("alpha", File.ReadAllText(a));
	}

	[Fact]
	public void ValidateTellsAGoodArchiveFromABrokenOne()
	{
		string dir = Ui.TempDir(), zip = Path.Combine(dir, "a.zip"), bad = Path.Combine(dir, "bad.zip");
		new CompZip().CreateArchive(Ui.Source(dir), zip);
		// A plain text file serves as the broken archive.
		File.WriteAllText(bad, "not a zip");
		Assert.True(new CompZip().ValidateArchive(zip));
		Assert.False(new CompZip().ValidateArchive(bad));
	}

	[Fact]
	public void CompressionLevelIsKeptFromZeroToNine()
	{
		// Out-of-range values are clamped: 12 reads back as 9, and -1 as 0.
		Assert.Equal(9, new CompZip { CompressionLevel = 12 }.CompressionLevel);
		Assert.Equal(0, new CompZip { CompressionLevel = -1 }.CompressionLevel);
	}
}

public class ArchiveFileInfoListTests : Guarded
{
	/// <summary>
	/// Builds the archive anew on each call, so every test sorts its own list.
	/// </summary>
	static ArchiveFileInfoList List()
	{
		string dir = Ui.TempDir(), zip = Path.Combine(dir, "s.zip");
		using (var zo = new ZipOutputStream(File.Create(zip)))
		{
			// name, size, date: c.txt compresses best, a.txt not at all
			Put(zo, "b/b.txt", new string('x', 300) + Guid.NewGuid(), new DateTime(2020, 1, 2));
			Put(zo, "c.txt", new string('y', 3000), new DateTime(2020, 1, 3));
			// Added in the order b, c, a, so no ascending sort can pass merely by keeping
			// insertion order.
			Put(zo, "a/z/a.txt", Guid.NewGuid().ToString(), new DateTime(2020, 1, 1));
		}
		return new ArchiveFileInfoList(zip);
	}

	static void Put(ZipOutputStream zo, string name, string text, DateTime date)
	{
		byte[] data = System.Text.Encoding.ASCII.GetBytes(text);
		// The entry time is set before the data is written, so FileDate can be compared with it.
		zo.PutNextEntry(new ZipEntry(name) { DateTime = date });
		zo.Write(data, 0, data.Length);
	}

	static string Order(ArchiveFileInfoList l, IComparer c)
	{
		l.Sort(c);
		// Sort reorders the list in place, and only bare file names are joined, so folder parts
		// don't show in the result.
		return string.Join(" ", l.Cast<ArchiveFileInfo>().Select(a => Path.GetFileName(a.FileName)));
	}

	[Fact]
	public void ListsEachEntryWithItsSizes()
	{
		ArchiveFileInfo c = List().Cast<ArchiveFileInfo>().Single(a => a.FileName == "c.txt");
		Assert.Equal(3000, c.FileSizeUncompressed);
		// 3000 repeated bytes deflate to far less, hence the wide range of 1 to 100.
		Assert.InRange(c.FileSizeCompressed, 1, 100);
		Assert.Equal(new DateTime(2020, 1, 3), c.FileDate);
	}

	[Fact]
	public void SortsEachWayByEveryColumn()
	{
		ArchiveFileInfoList l = List();
		Assert.Equal("a.txt b.txt c.txt", Order(l, new ArchiveFileInfoList.FileNameSort(true)));
		Assert.Equal("c.txt b.txt a.txt", Order(l, new ArchiveFileInfoList.FileNameSort(false)));
		// Uncompressed sizes are 36, 336 and 3000 bytes for a, b and c, because a Guid string is
		// 36 characters.
		Assert.Equal("a.txt b.txt c.txt", Order(l, new ArchiveFileInfoList.FileSizeUncompressedSort(true)));
		Assert.Equal("c.txt b.txt a.txt", Order(l, new ArchiveFileInfoList.FileSizeUncompressedSort(false)));
		// The compressed sizes of a and b depend on random text, so only c's place is checked:
		// first ascending, last descending.
		Assert.Equal("c.txt", Order(l, new ArchiveFileInfoList.FileSizeCompressedSort(true)).Split(' ')[0]);
		Assert.Equal("c.txt", Order(l, new ArchiveFileInfoList.FileSizeCompressedSort(false)).Split(' ')[2]);
		Assert.Equal("a.txt b.txt c.txt", Order(l, new ArchiveFileInfoList.FileRatioSort(true)));
		Assert.Equal("c.txt b.txt a.txt", Order(l, new ArchiveFileInfoList.FileRatioSort(false)));
		Assert.Equal("a.txt b.txt c.txt", Order(l, new ArchiveFileInfoList.FileDateSort(true)));
		Assert.Equal("c.txt b.txt a.txt", Order(l, new ArchiveFileInfoList.FileDateSort(false)));
		Assert.Equal("a.txt b.txt c.txt", Order(l, new ArchiveFileInfoList.FilePathSort(true)));
		Assert.Equal("c.txt b.txt a.txt", Order(l, new ArchiveFileInfoList.FilePathSort(false)));
	}
}
