/*
 * A three-button modal question whose caller reads the choice from ShowDialog's result, because
 * each button closes it with its own DialogResult. The caption copies the parent form's text, and
 * Escape gives Cancel through CancelButton.
 */
using System;
using System.Windows.Forms;

namespace LorraVan
{
	/// <summary>
	/// Asks what to do with an archive that exists: Overwrite (DialogResult.Yes) makes it anew,
	/// Append (No) keeps its entries and adds the new files, Cancel leaves it.
	/// </summary>
	public class frmOverwriteAppendDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblMessage;
		private System.Windows.Forms.Button btnOverwrite;
		private System.Windows.Forms.Button btnAppend;
		private System.Windows.Forms.Button btnCancel;

		public frmOverwriteAppendDialog(Form parent, string fileName)
		{
			InitializeComponent();
			this.Text = parent.Text;
			lblMessage.Text = "Archive: " + fileName + " exists!\nOverwrite it, or append the new files to it?";
		}

		private void InitializeComponent()
		{
			this.lblMessage = new System.Windows.Forms.Label();
			this.btnOverwrite = new System.Windows.Forms.Button();
			this.btnAppend = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			// 
			// lblMessage
			// 
			this.lblMessage.Location = new System.Drawing.Point(8, 8);
			this.lblMessage.Size = new System.Drawing.Size(224, 48);
			// 
			// btnOverwrite
			// 
			this.btnOverwrite.DialogResult = System.Windows.Forms.DialogResult.Yes;
			this.btnOverwrite.Location = new System.Drawing.Point(8, 64);
			this.btnOverwrite.Size = new System.Drawing.Size(72, 20);
			this.btnOverwrite.Text = "Overwrite";
			// 
			// btnAppend
			// 
			this.btnAppend.DialogResult = System.Windows.Forms.DialogResult.No;
			this.btnAppend.Location = new System.Drawing.Point(84, 64);
			this.btnAppend.Size = new System.Drawing.Size(72, 20);
			this.btnAppend.Text = "Append";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(160, 64);
			this.btnCancel.Size = new System.Drawing.Size(72, 20);
			this.btnCancel.Text = "Cancel";
			// 
			// frmOverwriteAppendDialog
			// 
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(240, 92);
			this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.btnOverwrite);
			this.Controls.Add(this.btnAppend);
			this.Controls.Add(this.btnCancel);
			this.MinimizeBox = false;
		}
	}
}
