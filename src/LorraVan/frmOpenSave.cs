/*
 * Shows a form filled by a NORSALIO.Explorer that lists files with the *.* filter and allows
 * multiple selection, plus an OK menu item. The explorer field is public so the caller can read
 * the selection after the form returns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LorraVan
{
	/// <summary>
	/// Summary description for frmOpen.
	/// </summary>
	public class frmOpenSave :  System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem miOK;
        public  NORSALIO.Explorer explorer ;
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Form _Parent = null;

        /// <summary>
        /// The parent passed here is only stored in _Parent.
        /// </summary>
        public frmOpenSave(System.Windows.Forms.Form parent)
        {
            InitializeComponent();
            this._Parent = parent;
        }
        public frmOpenSave()
        {
            InitializeComponent();
			
        }

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.miOK = new System.Windows.Forms.MenuItem();
            this.explorer = new NORSALIO.Explorer();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.miOK);
            // 
            // miOK
            // 
            this.miOK.Text = "OK";
            this.miOK.Click += new System.EventHandler(this.miOK_Click);
            // 
            // explorer
            // 
            this.explorer.BackColor = System.Drawing.SystemColors.Window;
            this.explorer.Filter = "*.*";
            this.explorer.Location = new System.Drawing.Point(0, 0);
            this.explorer.MultiSelect = true;
            this.explorer.Name = "explorer";
            this.explorer.ShowFiles = true;
            this.explorer.Size = new System.Drawing.Size(240, 268);
            this.explorer.TabIndex = 0;
            // 
            // frmOpenSave
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.explorer);
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "frmOpenSave";
            this.Text = "Open Save";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmOpenSave_Closing);
            this.Load += new System.EventHandler(this.frmOpenSave_Load);
            this.ResumeLayout(false);

        }
	
			#endregion

		private void frmOpenSave_Load(object sender, System.EventArgs e)
		{		
		}

		private void miOK_Click(object sender, System.EventArgs e)
		{
			// On a form shown with ShowDialog, setting DialogResult closes it and returns OK to
			// the caller.
			this.DialogResult = DialogResult.OK;
		}

		private void frmOpenSave_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{		
		}
	}
}
