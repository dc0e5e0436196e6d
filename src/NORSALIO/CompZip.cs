using System;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Checksum;

namespace NORSALIO
{
	/// <summary>
	/// Class which abstracts creation, extraction and validation of WinZip format archives.
	/// </summary>
	public class CompZip : System.ComponentModel.Component
	{
		private bool _IncludeSubDirectories;
		private bool _UseRootDirectoryInArchive;
		private bool _SaveEmptyFolders;
		private int _CompressionLevel;
		/// <summary>
		/// _ArchivePath, _RootDirLength and _RootDir are per-call state of
		/// ArchiveDirectory/RecurseDirectory. Two directory archives must not run on one instance
		/// at once.
		/// </summary>
		private string _ArchivePath;
		private int _RootDirLength;
		private string _RootDir;
		private string _PathSeparator;
        private bool _BackupMode;
        
        /// <summary>
        /// Supress ALL errors.
        /// </summary>
        public bool SupressErrors = false;
        
        /// <summary>
        /// Set when the user answers "all" in a prompt. CreateBackup and ExtractArchive reset it
        /// when they end, so the choice lasts one operation.
        /// </summary>
        private bool SupressAllErrors = false;

		private bool SaveEmptyFolders
		{
			get{return _SaveEmptyFolders;}
			set{_SaveEmptyFolders = value;}
		}
		
		/// <summary>
		/// Whether to recurse sub-directories when archiving directories. The default is true.
		/// </summary>
		public bool IncludeSubDirectories
		{
			get{return _IncludeSubDirectories;}
			set{_IncludeSubDirectories = value;}
		}
		
		/// <summary>
		/// Whether to include root directory in the archive. The default is true.
		/// </summary>
		public bool UseRootDirectoryInArchive
		{
			get{return _UseRootDirectoryInArchive;}
			set{_UseRootDirectoryInArchive = value;}
		}

		/// <summary>
		/// Gets or sets whether or not to keep original folder structure.
		/// </summary>
        public bool BackupMode
        {
            get { return _BackupMode; }
            set { _BackupMode = value; }
        }
		
		/// <summary>
		/// The compression level to use when creating archive, ranges from 0 to 9 (where 9 is the best compression). The default is 7.
		/// </summary>
		public int CompressionLevel
		{
			get{return _CompressionLevel;}
			// Out-of-range values are clamped rather than rejected. For example, 12 becomes 9 and
			// -3 becomes 0.
			set{
				_CompressionLevel = value;
				//ensure limits of range of CompressionLevel (0-9)
				if (_CompressionLevel > 9)
					_CompressionLevel = 9;
				if (_CompressionLevel < 0)
					_CompressionLevel = 0;
			}
		}
		
		/// <summary>
		/// Default public constructor for the Compression class.
		/// </summary>
		public CompZip()
		{
			//set default values
			_IncludeSubDirectories = true;
			_UseRootDirectoryInArchive = true;
			_CompressionLevel = 7;
			_ArchivePath = "";
			_RootDirLength = 0;
			_RootDir = "";
			_SaveEmptyFolders = true;
            _PathSeparator  = Path.DirectorySeparatorChar.ToString ();
            _BackupMode = false ;

            SupressErrors = false;
            SupressAllErrors = false;
		}
		
		/// <summary>
		/// Creates archive (.zip) from a file or a directory.
		/// </summary>
		/// <param name="FileOrDirectory">File path to archive.</param>
		/// <param name="OutputPath">Archive file path to create.</param>
		/// <returns>Returns whether archive successfully created.</returns>
		public bool CreateArchive(string FileOrDirectory, string OutputPath)
		{
            // Normalised first, so "My Documents\Personal\" is tested as "\My Documents\Personal".
            FileOrDirectory = this.FormatPath(FileOrDirectory);
			// If the path is neither a file nor a directory, the result is false and no output
			// file is created.
			if(File.Exists(FileOrDirectory))
				return ArchiveFile(FileOrDirectory, OutputPath);
			else if(Directory.Exists(FileOrDirectory))
				return ArchiveDirectory(FileOrDirectory, OutputPath);
			else
				return false;
		}
        
        /// <summary>
        /// Creates archive (.zip) from a list of files.
        /// </summary>
        /// <param name="FileNames"> List of files to archive.</param>
        /// <param name="OutputPath"> Archive file path to create.</param>
        /// <returns></returns>
        public bool CreateBackup(ArrayList FileNames,string OutputPath)
        {
            Crc32 crc32 = new Crc32();
            // The output is created or truncated before any input is checked. Names that do not
            // exist are skipped silently, and the result is always true.
            ZipOutputStream zipOutputStream = new ZipOutputStream(File.Open(OutputPath, FileMode.Create));
            
            zipOutputStream.SetLevel(_CompressionLevel);
            
            for(int i=0;i<FileNames.Count ;i++)
            {
                if (File.Exists(FileNames[i].ToString()))
                {
                    try
                    {
                        // The entry name is the full source path, which lets RestoreArchive put
                        // files back where they came from.
                        AddFileToArchive(zipOutputStream, crc32, FileNames[i].ToString(), FileNames[i].ToString());
                    }
                    catch (Exception)
                    {
                        // One failing file does not stop the backup. Answering Yes silences the
                        // remaining failures, and No asks again on the next one.
                        if (this.SupressErrors == false & this.SupressAllErrors == false)
                            if (System.Windows.Forms.MessageBox.Show("Unable to compress file: \n" + FileNames[i].ToString() + "OK All?", "Compress File",
                                                                      MessageBoxButtons.YesNo,
                                                                      MessageBoxIcon.Exclamation,
                                                                      MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                            this.SupressAllErrors = true;
                    }
                }
             }
             this.SupressAllErrors = false;
             zipOutputStream.Finish();
             zipOutputStream.Close();
             return true;
        }

		/// <summary>
		/// Extracts files from an archive to the same relative location.
		/// </summary>
		/// <param name="ArchiveFilePath">Archive file path to extract.</param>
		/// <returns>Returns whether archive was successfully extracted.</returns>
		public bool RestoreArchive(string ArchiveFilePath)
		{
			// An empty OutputDirectory makes each target the separator followed by the entry name,
			// so stored names act as paths from the root.
			return ExtractArchive(ArchiveFilePath, "");
		}
		
		/// <summary>
		/// Extracts files from Archive to the path provided. 
		/// </summary>
		/// <param name="ArchiveFilePath">Archive file path to extract.</param>
		/// <param name="OutputDirectory">Root directory to extract files to.</param>
		/// <returns>Returns whether archive was successfully extracted.</returns>
		public bool ExtractArchive(string ArchiveFilePath, string OutputDirectory)
		{
			ZipInputStream zipInputStream = new ZipInputStream(File.OpenRead(ArchiveFilePath));
			ZipEntry zipEntry;
			string FullOutPutPath = "";
			try 
			{

				while ((zipEntry = zipInputStream.GetNextEntry()) != null)
				{

					string relPathFileName = zipEntry.Name;

					if(relPathFileName != String.Empty)
					{
						
						//Create full directory which includes the RootDirectory
						if(OutputDirectory != @"\")
							FullOutPutPath = OutputDirectory + _PathSeparator + relPathFileName;
						else
							FullOutPutPath = relPathFileName;

						//an entry may not leave the output directory
						if(OutputDirectory != @"\" && LeavesDirectory(relPathFileName))
							throw new IOException("Entry outside the output folder: " + relPathFileName);
						
						//Create directory structure if it doesn't already exist
						if(OutputDirectory != @"\")
							if(!Directory.Exists(Path.GetDirectoryName(FullOutPutPath)))
							Directory.CreateDirectory(Path.GetDirectoryName(FullOutPutPath));

                        // Only read-only, system or device files cause a prompt. Other existing
                        // files are simply replaced by File.Create.
                        if (File.Exists(FullOutPutPath))
                        {
                            if (this.CanOverwriteFile(FullOutPutPath) == false)
                            {
                                if (!this.SupressErrors)
                                {
                                    //check to see if supress in effect 
                                    if (!this.SupressAllErrors)
                                    {
                                        DialogResult result = System.Windows.Forms.MessageBox.Show("File: \n" + FullOutPutPath + " is Read Only or System. \n Overwrite ?\n Yes: Overwrite all \n No: This file only \n Cancel: Stop Extract", "Extract File",
                                                                      MessageBoxButtons.YesNoCancel,
                                                                      MessageBoxIcon.Exclamation,
                                                                      MessageBoxDefaultButton.Button1);
                                        if (result == DialogResult.Yes)
                                        {
                                            this.SupressAllErrors = true;
                                            // SetFileAttrNormal leaves system and device files as
                                            // they are. File.Create may then throw, ending the
                                            // extract in the catch below.
                                            this.SetFileAttrNormal(FullOutPutPath);
                                        }
                                        if (result == DialogResult.No)
                                        {
                                            this.SetFileAttrNormal(FullOutPutPath);
                                        }
                                        if (result == DialogResult.Cancel)
                                        {
                                            this.SupressAllErrors = false;
                                            // The return inside try still runs the finally, so the
                                            // stream is closed.
                                            return false;
                                        }
                                    }
                                    else //suppress in effect so delete old file first
                                    {
                                        this.SetFileAttrNormal(FullOutPutPath);
                                    }
                                }
                                else //no suppress old file must already go
                                {
                                    this.SetFileAttrNormal(FullOutPutPath);
                                }
                            }
                        }

                        //directory entries have no content to write
                        if (!FullOutPutPath.EndsWith("/") && !FullOutPutPath.EndsWith("\\"))
                        {
                            FileStream fileStream = File.Create(FullOutPutPath);
                            try
                            {
                                //read file stream and write to zip 
                                int size = 2048;
                                byte[] data = new byte[2048];
                                while (true)
                                {
                                    // Read returns 0 at the end of the current entry, not the
                                    // archive, so exactly one entry is copied.
                                    size = zipInputStream.Read(data, 0, data.Length);

                                    if(size > 0)
                                        fileStream.Write(data, 0, size);
                                    else
                                        break;
                                }
                            }
                            finally
                            {
                                fileStream.Close();
                            }
                        }
					}

                    // Attributes are applied only after the content is written and closed. A
                    // ReadOnly attribute set earlier would make File.Create fail. A value of -1 is
                    // left alone.
                    if (relPathFileName != String.Empty && zipEntry.ExternalFileAttributes != -1)
                        new FileInfo(FullOutPutPath).Attributes = (FileAttributes)zipEntry.ExternalFileAttributes;
				}
			} 
			catch(Exception)
			{
                // Any failure ends the extract with false. Files written before the failure stay
                // on disk.
                if(!this.SupressErrors && !this.SupressAllErrors)
        			System.Windows.Forms.MessageBox.Show("Error extracting file: " + FullOutPutPath ,"Extract");
                return false;
			}
            finally
            {
                // Runs on success, failure and cancel alike.
                this.SupressAllErrors = false;   //turn supress off, incase it was turned on be a previous use
                zipInputStream.Close();
            }
			return true;
		}
		

		/// <summary>
		/// Extracts files from Archive to the path provided if they match the names given. 
		/// </summary>
		/// <param name="ArchiveFilePath">Archive file path to extract.</param>
		/// <param name="OutputDirectory">Root directory to extract files to.</param>
        /// <param name="FileNames"></param>
		/// <returns>Returns whether archive was successfully extracted.</returns>
		public bool ExtractArchiveSelective(string ArchiveFilePath, string OutputDirectory,string[]FileNames)
		{
			// Unlike ExtractArchive, this method has no overwrite prompt and no catch. Errors
			// reach the caller, and a read-only target makes File.Create throw.
			ZipInputStream zipInputStream = new ZipInputStream(File.OpenRead(ArchiveFilePath));
			ZipEntry zipEntry;
			string FullOutPutPath = "";
			try
			{
				while ((zipEntry = zipInputStream.GetNextEntry()) != null)
				{
					string relPathFileName = zipEntry.Name;

					if(relPathFileName != String.Empty)
					{

                        foreach (string file in FileNames)
                        {
                            // This is an exact, case-sensitive match on the stored entry name,
                            // including any folder part.
                            if (relPathFileName.Equals(file))
                            {
                                //Create full directory which includes the RootDirectory
                                if (OutputDirectory != @"\")
                                    FullOutPutPath = OutputDirectory + _PathSeparator + file;
                                else
                                    FullOutPutPath = file;

                                //an entry may not leave the output directory
                                if (OutputDirectory != @"\" && LeavesDirectory(file))
                                    throw new IOException("Entry outside the output folder: " + file);

                                //Create directory structure if it doesn't already exist
                                if (OutputDirectory != @"\")
                                    if (!Directory.Exists(Path.GetDirectoryName(FullOutPutPath)))
                                        Directory.CreateDirectory(Path.GetDirectoryName(FullOutPutPath));



                                //create new file stream based on a full path and filename from zip
                                if (!FullOutPutPath.EndsWith("/") && !FullOutPutPath.EndsWith("\\"))
                                {
                                    FileStream fileStream = File.Create(FullOutPutPath);
                                    try
                                    {
                                        //read file stream and write to zip 
                                        int size = 2048;
                                        byte[] data = new byte[2048];
                                        while (true)
                                        {
                                            size = zipInputStream.Read(data, 0, data.Length);
                                            if (size > 0)
                                                fileStream.Write(data, 0, size);
                                            else
                                                break;
                                        }
                                    }
                                    finally
                                    {
                                        fileStream.Close();
                                    }
                                }
                                if (zipEntry.ExternalFileAttributes != -1)
                                    new FileInfo(FullOutPutPath).Attributes = (FileAttributes)zipEntry.ExternalFileAttributes;
                            }
                        }
					}
				}
			}
			finally
			{
				zipInputStream.Close();
			}
			return true;
		}

		/// <summary>
		/// Validates whether the zip archive is valid.
		/// </summary>
		/// <param name="ArchiveFilePath">Archive file path to test.</param>
		/// <returns>Returns whether archive is valid.</returns>
		public bool ValidateArchive(string ArchiveFilePath)
		{
			// Success means only that the archive's directory could be opened. Entry data is not
			// decompressed or CRC-checked.
			ZipFile zipFile;
			try
			{
				zipFile = new ZipFile(ArchiveFilePath);
			}
			catch(Exception)
			{
				return false;
			}
			zipFile.Close();
			return true;
		}
        
        /// <summary>
        /// Returns false without changing anything for system or device files, or when the change
        /// fails. Callers ignore the result.
        /// </summary>
        private bool SetFileAttrNormal(string path)
        {
            FileInfo fileinfo = new FileInfo(path);
            //if file is System file then exit function
            if ((fileinfo.Attributes & FileAttributes.Device) != 0)
                return false;
            if ((fileinfo.Attributes & FileAttributes.System) != 0)
                return false;

            try
            {
                //change attribute of file
                fileinfo.Attributes = FileAttributes.Normal;
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Device, system and read-only files count as not overwritable.
        /// </summary>
        private bool CanOverwriteFile(string path)
        {
            FileInfo fi = new FileInfo(path);
            //if file is System file then exit function
            if ((fi.Attributes & FileAttributes.Device) != 0) return false;
            if ((fi.Attributes & FileAttributes.System) != 0) return false;
            if ((fi.Attributes & FileAttributes.ReadOnly) != 0) return false;
            return true;

        }
        /// <summary>
		/// Creates an archive from a specified file, internal method.
		/// </summary>
		/// <param name="FilePath">File path to archive.</param>
		/// <param name="OutputPath">Archive file path to create.</param>
		/// <returns>Returns whether archive successfully created.</returns>
        private bool ArchiveFile(string FilePath,string OutputPath)
        {
            Crc32 crc32 = new Crc32();
            // The single entry is named by the file name alone and stamped with the current time.
            // No file attributes are stored, unlike entries from AddFileToArchive.
            ZipOutputStream zipOutputStream = new ZipOutputStream(File.Open(OutputPath, FileMode.Create));

            try
            {
                FileInfo fileInfo = new FileInfo(FilePath);
                FileStream fileStream = File.OpenRead(FilePath);
                byte[] fileContents = new byte[fileStream.Length];

                ZipEntry zipEntry = new ZipEntry(fileInfo.Name);

                zipOutputStream.SetLevel(_CompressionLevel);

                //read file into fileContent variable
                fileStream.Read(fileContents, 0, fileContents.Length);

                //setup value of new zip entry item
                zipEntry.DateTime = DateTime.Now;
                zipEntry.Size = fileStream.Length;
                fileStream.Close();

                // The Crc32 instance is shared, so it must be reset before each entry.
                crc32.Reset();
                crc32.Update(fileContents);
                zipEntry.Crc = crc32.Value;

                //create new zip entry & write byte to zip as unit
                zipOutputStream.PutNextEntry(zipEntry);
                zipOutputStream.Write(fileContents, 0, fileContents.Length);
                // Finish writes the archive directory. Closing without it would leave an
                // unreadable zip.
                zipOutputStream.Finish();
            }
            finally
            {
                zipOutputStream.Close();
            }

            return true;
        }
		
		/// <summary>
		/// Prepares to compress the directory structure.
		/// </summary>
		/// <param name="DirPath">Directory to compress.</param>
		/// <param name="OutputPath">Destination to save compressed archive.</param>
		/// <returns>Returns whether archive successfully created.</returns>
        private bool ArchiveDirectory(string DirPath,string OutputPath)
        {
            //prepare global variables
            _RootDir = "";
            _ArchivePath="";

            Crc32 crc32 = new Crc32();
            ZipOutputStream zipOutputStream = new ZipOutputStream(File.Open(OutputPath, FileMode.Create));

            zipOutputStream.SetLevel(_CompressionLevel);

            //Get directory information
            DirectoryInfo dirInfo = new DirectoryInfo(DirPath);

            // _RootDirLength is the length of the root's full path, and RecurseDirectory strips
            // that prefix. For root "\My Documents\Personal" (22 characters), subfolder
            // "...\Personal\Photos" leaves "\Photos". That gives "Personal\Photos" with the root
            // directory included and "Photos" without it.
            _RootDir = dirInfo.Name.TrimStart(Path.DirectorySeparatorChar);

            _RootDirLength = dirInfo.FullName.Length;

            try
            {
                RecurseDirectory(dirInfo,zipOutputStream,crc32);
                zipOutputStream.Finish();
            }
            finally
            {
                //close zip stream
                zipOutputStream.Close();
            }

            return true;
        }
		
		/// <summary>
		/// Recursive method which archives directories and files within them.
		/// </summary>
		/// <param name="dir">DirectoryInfo object to compress.</param>
		/// <param name="zipOutputStream">ZipOutputStream to archive to.</param>
		/// <param name="crc32">Crc32 instance.</param>
		private void RecurseDirectory(DirectoryInfo dir, ZipOutputStream zipOutputStream, Crc32 crc32)
        {
            if(_UseRootDirectoryInArchive)
            {
                if(dir.FullName.Substring(_RootDirLength,dir.FullName.Length - _RootDirLength).Length != 0)
                    _ArchivePath = _RootDir + dir.FullName.Substring(_RootDirLength,dir.FullName.Length - _RootDirLength);
                else
                    _ArchivePath = _RootDir;
            }
            else
            {
                if(dir.FullName.Substring(_RootDirLength,dir.FullName.Length - _RootDirLength).Length != 0)
                    _ArchivePath = dir.FullName.Substring(_RootDirLength,dir.FullName.Length - _RootDirLength).TrimStart(Path.DirectorySeparatorChar); 
                else
                    _ArchivePath = "";               
            }

            //get contained files
            FileInfo[] files = dir.GetFiles();
            foreach (FileInfo file in files)
            {
                // Files directly under the root get bare names when the root directory is not
                // included.
                if (_ArchivePath.Length == 0)
                    AddFileToArchive(zipOutputStream, crc32, file.FullName, file.Name);
                else
                    AddFileToArchive(zipOutputStream, crc32, file.FullName, _ArchivePath + _PathSeparator + file.Name);
            }

			// Only files become entries, so empty folders never appear in the archive. Without
			// subdirectories, only the top level is stored.
			if(_IncludeSubDirectories)
			{
				//get contained directories
				DirectoryInfo[] directories = dir.GetDirectories();
				foreach (DirectoryInfo directory in directories)
					RecurseDirectory(directory, zipOutputStream, crc32);
			}
		}
		
		/// <summary>
		/// Adds a file to the zip archive.
		/// </summary>
		/// <param name="zipOutPutStream">ZipOutPutStream to archive to.</param>
		/// <param name="crc32">Crc32 instance.</param>
		/// <param name="absFilePath">Absolute path of file.</param>
		/// <param name="relFilePath">Relative path of file, including root directory of archive.</param>
        private void AddFileToArchive(ZipOutputStream zipOutPutStream, Crc32 crc32,string absFilePath, string relFilePath)
        {
            // The whole file is held in memory. Size and CRC are set before PutNextEntry so the
            // entry header carries them.
            FileStream fileStream = File.OpenRead(absFilePath);
            byte[] fileContents = new byte[fileStream.Length];

            fileStream.Read(fileContents, 0, fileContents.Length);

            ZipEntry zipEntry = new ZipEntry(relFilePath);

            zipEntry.DateTime = new FileInfo(absFilePath).LastWriteTime;
            // The attributes are stored so that ExtractArchive can restore them, ReadOnly
            // included.
            zipEntry.ExternalFileAttributes = (int)new FileInfo(absFilePath).Attributes;

            zipEntry.Size = fileStream.Length;
            fileStream.Close();

            crc32.Reset();
            crc32.Update(fileContents);
            zipEntry.Crc = crc32.Value;

            zipOutPutStream.PutNextEntry(zipEntry);

            zipOutPutStream.Write(fileContents, 0, fileContents.Length);

        }
        private bool LeavesDirectory(string relPath)
        {
            // Both separators are split on, since stored names may use either. Only an exact ".."
            // segment counts, so "..a" passes.
            foreach (string part in relPath.Split('/', '\\'))
                if (part == "..")
                    return true;
            return false;
        }
        private string FormatPath(string path)
        {
            // TrimEnd removes every trailing separator, so "a\\" becomes "a". Relative input is
            // then made rooted.
            if (path.EndsWith(_PathSeparator))
                path = path.TrimEnd(Path.DirectorySeparatorChar);

            if (!path.StartsWith(_PathSeparator))
                path = _PathSeparator + path;

            return path;
        }
    }
}
