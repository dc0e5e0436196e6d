/*
 * A modal about box that takes its caption and the large name line from the parent form's caption,
 * above a fixed version line; Enter presses OK.
 */
using System;
using System.Windows.Forms;

namespace LorraVan
{
	/// <summary>
	/// The program's name and version. OK gives DialogResult.OK; closing it any other way gives
	/// Cancel.
	/// </summary>
	public class Splash : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.Label lblVersion;
		private System.Windows.Forms.Button btnOK;

		public Splash(Form parent)
		{
			InitializeComponent();
			this.Text = parent.Text;
			lblName.Text = parent.Text;
		}

		private void InitializeComponent()
		{
			this.lblName = new System.Windows.Forms.Label();
			this.lblVersion = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			// 
			// lblName
			// 
			this.lblName.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
			this.lblName.ForeColor = System.Drawing.Color.SteelBlue;
			this.lblName.Location = new System.Drawing.Point(0, 40);
			this.lblName.Size = new System.Drawing.Size(240, 28);
			this.lblName.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lblVersion
			// 
			this.lblVersion.ForeColor = System.Drawing.Color.SteelBlue;
			this.lblVersion.Location = new System.Drawing.Point(0, 72);
			this.lblVersion.Size = new System.Drawing.Size(240, 16);
			this.lblVersion.Text = "v 1.5.0 - 8th September 2006";
			this.lblVersion.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(84, 112);
			this.btnOK.Size = new System.Drawing.Size(72, 20);
			this.btnOK.Text = "OK";
			// 
			// Splash
			// 
			this.AcceptButton = this.btnOK;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(240, 148);
			this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.lblVersion);
			this.Controls.Add(this.btnOK);
			this.MinimizeBox = false;
		}
	}
}
