using System;
using System.IO;
using System.Windows.Forms;

namespace LorraVan
{
	/// <summary>
	/// File helpers for frmMain: its own working folder under the temp path, a folder copy, and a
	/// delete that first clears the attributes which would stop it.
	/// </summary>
	internal static class FileFunc
	{
		private static string TempDir = Path.Combine(Path.GetTempPath(), "AlvoDex");

		/// <summary>
		/// Leaves the working folder empty, making it where missing.
		/// </summary>
		internal static void SetUpTempDir()
		{
			if (Directory.Exists(TempDir))
			{
				SetDirectoryAttributesNormal(TempDir);
				Directory.Delete(TempDir, true);
			}
			Directory.CreateDirectory(TempDir);
		}

		/// <summary>
		/// The working folder, without a trailing separator.
		/// </summary>
		internal static string GetTempDir()
		{
			return TempDir;
		}

		/// <summary>
		/// Copies the files of a folder, overwriting, and with recurse its sub folders too.
		/// </summary>
		internal static void CopyDirectory(string source, string destination, bool recurse)
		{
			Directory.CreateDirectory(destination);
			foreach (string file in Directory.GetFiles(source))
				File.Copy(file, Path.Combine(destination, Path.GetFileName(file)), true);
			if (recurse)
				foreach (string folder in Directory.GetDirectories(source))
					CopyDirectory(folder, Path.Combine(destination, Path.GetFileName(folder)), true);
		}

		/// <summary>
		/// With showWarnings, a file with attributes beyond Normal or Archive is deleted only after
		/// the user confirms. Returns false on Cancel or when the file could not be deleted.
		/// </summary>
		internal static bool DeleteFile(string path, bool showWarnings)
		{
			try
			{
				FileInfo fi = new FileInfo(path);
				if (showWarnings && fi.Attributes != FileAttributes.Normal && fi.Attributes != FileAttributes.Archive)
				{
					if (MessageBox.Show(fi.Name + " is a " + fi.Attributes.ToString() + " file \n Continue?",
						"Confirm Delete", MessageBoxButtons.OKCancel,
						MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) != DialogResult.OK)
						return false;
				}
				fi.Attributes = FileAttributes.Normal;
				fi.Delete();
			}
			catch (Exception)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Clears the attributes of every file below the folder.
		/// </summary>
		internal static void SetDirectoryAttributesNormal(string path)
		{
			foreach (string file in Directory.GetFiles(path, "*", SearchOption.AllDirectories))
				File.SetAttributes(file, FileAttributes.Normal);
		}
	}
}
