/*
 * Stores the archive tool's settings in a text file with one "Key:value" line per setting. The
 * subfolder flag, root-directory flag and compression level live on the CompZip passed to the
 * constructor. The five remembered paths live in this class. Read assigns the keys it recognises
 * and ignores other lines, so missing keys keep their defaults. Write recreates the file with all
 * eight keys in a fixed order, so a later Read restores the same state. Errors in either method go
 * to Error.ShowError instead of propagating.
 */
using System;
using System.IO;
using System.Windows.Forms;
using NORSALIO;

namespace CompZipControl
{
	public class Config
	{
		#region vars
		/// <summary>
		/// With a '\' separator the defaults are rooted at the filesystem root, e.g. CompressToPath
		/// becomes "\My Documents\NewArchive.zip".
		/// </summary>
		private static string PathSeparator = Path.DirectorySeparatorChar.ToString();
		private CompZip cz;
		/// <summary>
		/// Fixed location: the file sits in the root-level "Windows" folder, with no user-specific
		/// part.
		/// </summary>
		private string ConfigFilePath = PathSeparator + "Windows" + PathSeparator + "AlvoDex.cfg";
		private static string MyDocuments = PathSeparator + "My Documents" + PathSeparator;

		internal string CompressFromPath = MyDocuments + "Personal" + PathSeparator;
		internal string CompressToPath = MyDocuments + "NewArchive.zip";
		internal string DeCompressFromPath = MyDocuments + "NewArchive.zip";
		internal string DeCompressToPath = MyDocuments;
		internal string ViewArchivePath = MyDocuments + "NewArchive.zip";
		#endregion

		internal Config(CompZip c)
		{
			cz = c;
		}
		internal void Read()
		{
			string t = "";
			StreamReader sr = null;
			try
			{
				if(File.Exists(ConfigFilePath))
				{
					sr = new StreamReader(ConfigFilePath);
					// Lines are trimmed before matching, and prefixes are case-sensitive. A key
					// that appears twice takes its later value.
					while((t = sr.ReadLine())!= null)
					{
						t = t.Trim();
						if(t.StartsWith("IncludeSubFolders:"))
						{
							// Convert.ToBoolean accepts the "True"/"False" that Write produces.
							// Any other value throws, and the catch then skips all remaining
							// lines.
							cz.IncludeSubDirectories = Convert.ToBoolean(GetLineValue(t));
						}
						if(t.StartsWith("UseRootDirectoryInArchive:"))
						{
							cz.UseRootDirectoryInArchive = Convert.ToBoolean(GetLineValue(t));
						}
						if(t.StartsWith("CompressionLevel:"))
						{
							cz.CompressionLevel = Convert.ToInt32(GetLineValue(t));
						}
						if(t.StartsWith("CompressFromPath:"))
						{
							CompressFromPath = GetLineValue(t);
						}
						if(t.StartsWith("CompressToPath:"))
						{
							CompressToPath = GetLineValue(t);
						}
						if(t.StartsWith("DeCompressFromPath:"))
						{
							DeCompressFromPath = GetLineValue(t);
						}
						if(t.StartsWith("DeCompressToPath:"))
						{
							DeCompressToPath = GetLineValue(t);
						}
						if(t.StartsWith("ViewArchivePath:"))
						{
							ViewArchivePath = GetLineValue(t);
						}
					}
					sr.Close();
				}
			}
			catch(Exception e)
			{
				// Closes the reader on the failure path so the file is not left open.
				if(sr != null) sr.Close();
				Error.ShowError(e,"ReadConfigFile","");
			}
		}

		/// <summary>
		/// Takes the text after the first colon, e.g. "CompressionLevel:6" gives "6"; a value
		/// containing a colon is kept whole.
		/// </summary>
		private string GetLineValue(string line)
		{
			return line.Substring(line.IndexOf(":")+1, line.Length - line.IndexOf(":") - 1);
		}

		internal void Write()
		{
			StreamWriter sw = null;
			try
			{
				if(File.Exists(ConfigFilePath))
				{
					// Deleting first means no line from an earlier write survives.
					File.Delete(ConfigFilePath);
				}
				sw = File.CreateText(ConfigFilePath);
				sw.WriteLine("IncludeSubFolders:" + cz.IncludeSubDirectories.ToString());
				sw.WriteLine("UseRootDirectoryInArchive:" + cz.UseRootDirectoryInArchive.ToString());
				sw.WriteLine("CompressionLevel:" + cz.CompressionLevel.ToString());
				sw.WriteLine("CompressFromPath:" + CompressFromPath);
				sw.WriteLine("CompressToPath:" + CompressToPath);
				sw.WriteLine("DeCompressFromPath:" + DeCompressFromPath);
				sw.WriteLine("DeCompressToPath:" + DeCompressToPath);
				sw.WriteLine("ViewArchivePath:" + ViewArchivePath);
				sw.Close();	
			}
			catch(Exception e)
			{
				if(sw != null) sw.Close();
				Error.ShowError(e,"WriteConfigFile","");
			}
		}
	}
}
