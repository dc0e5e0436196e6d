/*
 * Keeps the application's saved settings, some as its own fields and some on a shared CompZip, and
 * moves them to and from a text file of "Key:Value" lines. Read parses the file into those fields
 * and leaves the defaults in place for any missing key. Write rebuilds the whole file from the
 * current values. The constructor must receive the CompZip first, because both methods read or set
 * its compression options. Failures in either method are caught and passed to Error.ShowError
 * instead of being thrown.
 */
using System;
using System.IO;
using System.Windows.Forms;
using CompZipControl;

namespace LorraVan
{
	/// <summary>
	/// Summary description for Config.
	/// </summary>
	public class Config
	{
		/// <summary>
		/// Shared compressor whose IncludeSubDirectories, UseRootDirectoryInArchive and
		/// CompressionLevel are loaded and saved along with this class's own fields.
		/// </summary>
		private NORSALIO.CompZip cz;
        private static string PathSeparator;
        /// <summary>
        /// Instance initializers run after the static constructor, so PathSeparator is already set
        /// here; with a backslash separator this gives \Windows\AlvoDex.cfg.
        /// </summary>
        private string ConfigFilePath = PathSeparator + "Windows" + PathSeparator + "AlvoDex.cfg";

        internal string CompressFromPath = @"\My Documents\Personal\";
        internal string CompressToPath = @"\My Documents\NewArchive.zip";
        
        internal string ExtractFromPath = @"\My Documents\NewArchive.zip";
        internal string ExtractToPath = @"\My Documents\";
        
        internal string ViewArchivePath = @"\My Documents\NewArchive.zip";
        
        /// <summary>
        /// Write adds one each time it runs, so a file holding 3 is saved back as 4.
        /// </summary>
        internal int NumberOfRuns = 1;

        internal int SortField=5;
        internal bool SortStyle=true;

        internal bool ShowInExplorer=true;
        internal bool AssociateZip=true;

        internal int ExtractType = 0;

        internal bool Backup = false;

        /// <summary>
        /// Sets PathSeparator before any instance exists, which the ConfigFilePath initializer
        /// depends on.
        /// </summary>
        static Config()
        {
            Config.PathSeparator = System.IO.Path.DirectorySeparatorChar.ToString();
        }
        
        internal Config(NORSALIO.CompZip c)
		{
            this.cz = c;
        }

		// read data from the config file 
		internal void Read()
		{
            string line = "";
            StreamReader objReader = null;
			try 
			{
                // With no file, nothing is read and every field keeps its initial value.
                if(File.Exists(ConfigFilePath)==true)
                {
                    objReader=new StreamReader(ConfigFilePath);

                    while((line= objReader.ReadLine())!=null)
                    {
                        // After trimming, a key must start the line; if a key appears twice, the
                        // later line wins.
                        line = line .Trim();

                        // A value that Convert cannot parse throws out of the loop. Settings from
                        // earlier lines stay applied, later ones keep their defaults, and the
                        // error goes to the catch below.
                        if(line.StartsWith("IncludeSubFolders:")==true)
                            this.cz.IncludeSubDirectories = Convert.ToBoolean(GetLineValue(line));

                        if(line.StartsWith("UseRootDirectoryInArchive:")==true)
                            this.cz.UseRootDirectoryInArchive = Convert.ToBoolean(GetLineValue(line));

                        // The CompressionLevel setter clamps to 0..9, so a stored 12 becomes 9.
                        if(line.StartsWith("CompressionLevel:")==true)
                            this.cz.CompressionLevel = Convert.ToInt32(GetLineValue(line));

                        if(line.StartsWith("CompressFromPath:")==true)
                            this.CompressFromPath  = GetLineValue(line);
                        
                        if(line.StartsWith("CompressToPath:")==true)
                            this.CompressToPath  = GetLineValue(line);
                        
                        if(line.StartsWith("ExtractFromPath:")==true)
                            this.ExtractFromPath  = GetLineValue(line);
                        
                        if(line.StartsWith("ExtractToPath:")==true)
                            this.ExtractToPath  = GetLineValue(line);

                        if(line.StartsWith("Backup:")==true)
                            this.Backup = Convert.ToBoolean(GetLineValue(line));

                        if(line.StartsWith("ViewArchivePath:")==true)
                            this.ViewArchivePath  = GetLineValue(line);

                        if(line.StartsWith("ExtractType:")==true)
                            this.ExtractType = Convert.ToInt32(GetLineValue(line));

                        if(line.StartsWith("NumberOfRuns:")==true)
                            this.NumberOfRuns = Convert.ToInt32(GetLineValue(line));

                        if(line.StartsWith("SortField:")==true)
                            this.SortField = Convert.ToInt32(GetLineValue(line));
                        
                        if(line.StartsWith("SortStyle:")==true)
                            this.SortStyle = Convert.ToBoolean(GetLineValue(line));

                        if(line.StartsWith("ShowInExplorer:")==true)
                            this.ShowInExplorer = Convert.ToBoolean(GetLineValue(line));
                        
                        if(line.StartsWith("AssociateZip:")==true)
                            this.AssociateZip = Convert.ToBoolean(GetLineValue(line));
                    }
                    objReader.Close();
                }
			}
			catch(Exception ex){if(objReader != null) objReader.Close(); Error.ShowError(ex,"ReadConfigFile","");}
		}

        // returns the value part of a line in the file
        private string GetLineValue(string line)
        {
            // Splits at the first colon only, so a value that contains colons survives intact:
            // "ExtractToPath:C:\Out" yields "C:\Out".
            return line.Substring(line.IndexOf(":") + 1);
        }

        // writes data to the config file
		internal void Write()
		{
            StreamWriter objWriter = null;
			try 
			{
                // The file is deleted and recreated rather than appended to, so each Write leaves
                // one line per key.
                if(File.Exists(ConfigFilePath)==true)File.Delete(ConfigFilePath);

                objWriter = File.CreateText(ConfigFilePath);
				// bool.ToString writes True or False, which Convert.ToBoolean in Read accepts. The
				// key order here need not match Read, which tests every key against every line.
				objWriter.WriteLine("IncludeSubFolders:" + this.cz.IncludeSubDirectories.ToString());
                objWriter.WriteLine("UseRootDirectoryInArchive:" + this.cz.UseRootDirectoryInArchive.ToString());
                objWriter.WriteLine("Backup:" + this.Backup.ToString());
                objWriter.WriteLine("CompressionLevel:" + this.cz.CompressionLevel.ToString());

                objWriter.WriteLine("CompressFromPath:" + this.CompressFromPath);
                objWriter.WriteLine("CompressToPath:" + this.CompressToPath);

                objWriter.WriteLine("ExtractFromPath:" + this.ExtractFromPath);
                objWriter.WriteLine("ExtractToPath:" + this.ExtractToPath);
                
                objWriter.WriteLine("ViewArchivePath:" + this.ViewArchivePath);

                objWriter.WriteLine("ExtractType:" + this.ExtractType.ToString());

                // The increment also changes the in-memory value, so two Writes in one session add
                // two.
                this.NumberOfRuns++;
                objWriter.WriteLine("NumberOfRuns:" + this.NumberOfRuns.ToString());

                objWriter.WriteLine("SortField:" + this.SortField.ToString());
                objWriter.WriteLine("SortStyle:" + this.SortStyle.ToString());

                objWriter.WriteLine("ShowInExplorer:" + this.ShowInExplorer.ToString());
                objWriter.WriteLine("AssociateZip:" + this.AssociateZip.ToString());
                
                objWriter.Close();
			}
			catch(Exception ex){if(objWriter != null) objWriter.Close(); Error.ShowError(ex,"WriteConfigFile","");}
		}
	}
}
