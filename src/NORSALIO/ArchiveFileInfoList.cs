/*
 * Builds a list of ArchiveFileInfo records, one per zip entry, by reading an archive's entries in
 * order through SharpZipLib's ZipInputStream. It also supplies nested IComparer classes for
 * sorting that list with ArrayList.Sort by uncompressed size, date, name, compression ratio or
 * path. Each comparer takes an ascending flag and sorts descending by swapping its two operands.
 * The comparers cast both arguments to ArchiveFileInfo, so the list must hold only those.
 */
using System;
using System.IO;
using System.Collections;
using ICSharpCode.SharpZipLib.Zip;

namespace NORSALIO
{
	/// <summary>
	/// Summary description for ArchiveFileInfoList.
	/// </summary>
	
	public class ArchiveFileInfoList : System.Collections.ArrayList 
	{
		public ArchiveFileInfoList(string ArchiveFilePath)
		{
		
			// The file is opened outside the try, so a missing or unreadable archive throws from
			// the constructor before the finally is in effect.
			ZipInputStream zipInputStream = new ZipInputStream(File.OpenRead(ArchiveFilePath));
			ZipEntry zipEntry;
			try
			{
				// Each entry's Size goes to the uncompressed parameter and its CompressedSize to
				// the compressed one, following the ArchiveFileInfo constructor order.
				while((zipEntry = zipInputStream.GetNextEntry()) != null)
					this.Add(new ArchiveFileInfo(zipEntry.Name, zipEntry.DateTime, zipEntry.Size, zipEntry.CompressedSize));					
			}
			finally
			{
				zipInputStream.Close();
			}
		}

		/* Internal Classes */

		#region FileSizeUncompressedSort
		public class FileSizeUncompressedSort:System.Collections.IComparer 
		{
			private bool _Sort=true;

			public FileSizeUncompressedSort(bool SortAsc)
			{_Sort=SortAsc;}

			int System.Collections.IComparer.Compare (Object x,Object y)
			{
				if(_Sort)
				return((ArchiveFileInfo)x).FileSizeUncompressed.CompareTo(((ArchiveFileInfo)y).FileSizeUncompressed);
				// Swapping x and y reverses the order: sizes 10 and 20 give 1 here instead of -1.
				return((ArchiveFileInfo)y).FileSizeUncompressed.CompareTo(((ArchiveFileInfo)x).FileSizeUncompressed);
			}
		}
		#endregion

		#region FileDateSort
		public class FileDateSort:System.Collections.IComparer 
		{
			private bool _Sort=true;

			public FileDateSort(bool SortAsc)
			{_Sort=SortAsc;}

			int System.Collections.IComparer.Compare (Object x,Object y)
			{
				if(_Sort)
					return((ArchiveFileInfo)x).FileDate.CompareTo(((ArchiveFileInfo)y).FileDate);
				return ((ArchiveFileInfo)y).FileDate.CompareTo(((ArchiveFileInfo)x).FileDate);
			}
		}
		#endregion 

		#region FileSizeCompressedSort
		public class FileSizeCompressedSort:System.Collections.IComparer 
		{
			private bool _Sort=true;

			public FileSizeCompressedSort(bool SortAsc)
			{_Sort=SortAsc;}

			int System.Collections.IComparer.Compare (Object x,Object y)
			{
				if(_Sort)
					return((ArchiveFileInfo)x).FileSizeCompressed.CompareTo(((ArchiveFileInfo)y).FileSizeCompressed);
				return ((ArchiveFileInfo)y).FileSizeCompressed.CompareTo(((ArchiveFileInfo)x).FileSizeCompressed);
			}
		}
		#endregion

		#region FileNameSort
		public class FileNameSort:System.Collections.IComparer 
		{
			private bool _Sort=true;

			public FileNameSort(bool SortAsc)
			{_Sort=SortAsc;}

			int System.Collections.IComparer.Compare (Object x,Object y)
			{
				if(_Sort)
					return Path.GetFileName(((ArchiveFileInfo)x).FileName).CompareTo(Path.GetFileName(((ArchiveFileInfo)y).FileName));
				return Path.GetFileName(((ArchiveFileInfo)y).FileName).CompareTo(Path.GetFileName(((ArchiveFileInfo)x).FileName));
			}
		}
		#endregion

		#region FileRatioSort
		public class FileRatioSort:System.Collections.IComparer 
		{
			private bool _Sort=true;

			public FileRatioSort(bool SortAsc)
			{_Sort=SortAsc;}

			int System.Collections.IComparer.Compare (Object x,Object y)
			{
                 
                double v1_uc, v1_c, v1_ratio;
                double v2_uc, v2_c, v2_ratio;
                // Dividing both sizes by 1024 cancels out in the quotient, so the ratio equals the
                // one computed from bytes.
                double div = 1024.0;
                double ratio = 1.0;
                
                v1_uc = ((ArchiveFileInfo)x).FileSizeUncompressed / div;
                v1_c  = ((ArchiveFileInfo)x).FileSizeCompressed   / div;
                // Percentage saved: 2048 bytes stored as 512 gives (1 - 0.25) * 100 = 75.
                v1_ratio = ((ratio - (v1_c / v1_uc))* 100);
                // A compressed size larger than the uncompressed size gives a negative value,
                // clamped to 0. An uncompressed size of 0 with a nonzero compressed size gives
                // negative infinity, which also clamps to 0. Zero over zero is NaN, which passes
                // the clamp and which double.CompareTo orders before every number.
                v1_ratio = v1_ratio < 0 ? 0 : v1_ratio;
                
				v2_uc = ((ArchiveFileInfo)y).FileSizeUncompressed / div;
                v2_c  = ((ArchiveFileInfo)y).FileSizeCompressed   / div;
                v2_ratio = ((ratio - (v2_c / v2_uc))* 100);
                v2_ratio = v2_ratio < 0 ? 0 : v2_ratio;

				if(_Sort)
					return v1_ratio.CompareTo(v2_ratio);
				return v2_ratio.CompareTo(v1_ratio);
			}
		}
		#endregion

		#region FilePathSort
		public class FilePathSort:System.Collections.IComparer 
		{
			private bool _Sort=true;

			public FilePathSort(bool SortAsc)
			{_Sort=SortAsc;}

			int System.Collections.IComparer.Compare (Object x,Object y)
			{
            
				if(_Sort)
					return (Path.GetFullPath (((ArchiveFileInfo)x).FileName).CompareTo(Path.GetFullPath(((ArchiveFileInfo)y).FileName)));
				return	(Path.GetFullPath(((ArchiveFileInfo)y).FileName).CompareTo(Path.GetFullPath(((ArchiveFileInfo)x).FileName)));
			}
		}
		#endregion
	}

	/// <summary>
	/// Summary description for ArchiveFileInfo.
	/// </summary>
	public class ArchiveFileInfo
	{
		public string FileName;
		public DateTime FileDate;
		public long FileSizeCompressed;
		public long FileSizeUncompressed;
		
		public ArchiveFileInfo()
		{
		}
		/// <summary>
		/// The parameters list uncompressed before compressed, the reverse of the field
		/// declarations.
		/// </summary>
		public ArchiveFileInfo(string fileName, DateTime fileDate, long fileSizeUncompressed, long fileSizeCompressed)
		{
			this.FileName = fileName;
			this.FileDate = fileDate;
			this.FileSizeUncompressed = fileSizeUncompressed;
			this.FileSizeCompressed = fileSizeCompressed;
		}
	}
}
