/*
 * Reads the file's details once, in the constructor, into a single multi-line label, and nothing
 * refreshes them later; Enter presses OK through AcceptButton.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace NORSALIO
{
	/// <summary>
	/// Shows a file's name, folder, size, dates and attributes; OK closes it.
	/// </summary>
	public class FilePropertiesDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblProperties;
		private System.Windows.Forms.Button btnOK;

		public FilePropertiesDialog(string FilePath)
		{
			InitializeComponent();
			// FileInfo reads the file lazily, so a missing path fails only at the Length read
			// below, which throws out of the constructor before the dialog is shown.
			FileInfo fi = new FileInfo(FilePath);
			this.Text = fi.Name;
			lblProperties.Text =
				"Name: " + fi.Name + "\n" +
				"Folder: " + fi.DirectoryName + "\n" +
				"Size: " + fi.Length.ToString() + " bytes\n" +
				"Created: " + fi.CreationTime.ToString() + "\n" +
				"Modified: " + fi.LastWriteTime.ToString() + "\n" +
				"Accessed: " + fi.LastAccessTime.ToString() + "\n" +
				"Attributes: " + fi.Attributes.ToString();
		}

		private void InitializeComponent()
		{
			this.lblProperties = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			// 
			// lblProperties
			// 
			this.lblProperties.Location = new System.Drawing.Point(8, 8);
			this.lblProperties.Size = new System.Drawing.Size(224, 104);
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(84, 116);
			this.btnOK.Size = new System.Drawing.Size(72, 20);
			this.btnOK.Text = "OK";
			// 
			// FilePropertiesDialog
			// 
			this.AcceptButton = this.btnOK;
			this.ClientSize = new System.Drawing.Size(240, 144);
			this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.Controls.Add(this.lblProperties);
			this.Controls.Add(this.btnOK);
			this.MinimizeBox = false;
		}
	}
}
