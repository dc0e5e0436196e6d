/*
 * Runs a four-tab form for compressing files or folders into .zip archives, extracting archives,
 * listing an archive's entries, and showing an about page. Settings go round in a loop. Form1_Load
 * builds a Config around the shared CompZip object, reads it, and fills the controls from it. The
 * text boxes' TextChanged handlers then push trimmed paths back into the Config. The check boxes
 * and combo box write their options straight onto the CompZip object. Form1_Closing writes the
 * Config back out. Compression builds the archive inside a temp folder and then moves it to the
 * chosen path. The tab control shrinks when the soft input panel is shown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using NORSALIO;

namespace CompZipControl
{
	public class Form1 : System.Windows.Forms.Form
	{
		#region Global Variables (now settings)
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private NORSALIO.ColorButton.ColorButton btnCompress;
		private System.Windows.Forms.OpenFileDialog ofd;
		private System.Windows.Forms.SaveFileDialog sfd;
		private System.Windows.Forms.MainMenu mainMenu1;
		private NORSALIO.ColorButton.ColorButton btnDecompress;
		private NORSALIO.ColorButton.ColorButton btnExtractOpen;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TabPage tabPage2;
		private Microsoft.WindowsCE.Forms.InputPanel inputPanel1;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.CheckBox cbUseRootDirectory;
		private System.Windows.Forms.CheckBox cbIncludeSubDirectories;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.ComboBox cboCompression;
		#endregion

		/// <summary>
		/// The form keeps one instance for its lifetime. The option handlers set it, Config is
		/// constructed around it, and both button handlers call into it, so options chosen in the
		/// UI reach CreateArchive and ExtractArchive.
		/// </summary>
		private CompZip cz = new CompZip();
		private System.Windows.Forms.TabPage tabPage4;
		private System.Windows.Forms.TextBox txtOpenArchive;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.Panel panel7;
		private System.Windows.Forms.PictureBox pictureBox4;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel8;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel9;
		private System.Windows.Forms.PictureBox pictureBox3;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel6;
		private System.Windows.Forms.PictureBox pictureBox2;
		private NORSALIO.ColorButton.ColorButton btnExtractSave;
		private NORSALIO.ColorButton.ColorButton btnViewArchive;
		private System.Windows.Forms.TextBox txtExtractSave;
		private System.Windows.Forms.TextBox txtExtractOpen;
		private NORSALIO.ColorButton.ColorButton btnCompressSave;
		private NORSALIO.ColorButton.ColorButton btnCompressOpen;
		private System.Windows.Forms.TextBox txtCompressSave;
		private System.Windows.Forms.TextBox txtCompressOpen;
		private System.Windows.Forms.TreeView tvViewArchive;
		private System.Windows.Forms.ImageList imageList1;
		/// <summary>
		/// Stays null until Form1_Load runs. Every TextChanged handler dereferences it, which is
		/// why InitializeComponent sets each text box's Text before attaching its handler.
		/// </summary>
		private Config ConfigFile;
		/// <summary>
		/// Replaced on each successful view and never cleared.
		/// </summary>
		private ArchiveFileInfoList archiveFileInfoList;

		#region Constructor and Destructors
		public Form1()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form1));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.ofd = new System.Windows.Forms.OpenFileDialog();
			this.sfd = new System.Windows.Forms.SaveFileDialog();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel9 = new System.Windows.Forms.Panel();
			this.pictureBox3 = new System.Windows.Forms.PictureBox();
			this.cboCompression = new System.Windows.Forms.ComboBox();
			this.label10 = new System.Windows.Forms.Label();
			this.cbUseRootDirectory = new System.Windows.Forms.CheckBox();
			this.cbIncludeSubDirectories = new System.Windows.Forms.CheckBox();
			this.btnCompress = new NORSALIO.ColorButton.ColorButton();
			this.btnCompressSave = new NORSALIO.ColorButton.ColorButton();
			this.btnCompressOpen = new NORSALIO.ColorButton.ColorButton();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.txtCompressSave = new System.Windows.Forms.TextBox();
			this.txtCompressOpen = new System.Windows.Forms.TextBox();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel8 = new System.Windows.Forms.Panel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.btnDecompress = new NORSALIO.ColorButton.ColorButton();
			this.btnExtractSave = new NORSALIO.ColorButton.ColorButton();
			this.btnExtractOpen = new NORSALIO.ColorButton.ColorButton();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.txtExtractSave = new System.Windows.Forms.TextBox();
			this.txtExtractOpen = new System.Windows.Forms.TextBox();
			this.tabPage4 = new System.Windows.Forms.TabPage();
			this.tvViewArchive = new System.Windows.Forms.TreeView();
			this.imageList1 = new System.Windows.Forms.ImageList();
			this.panel5 = new System.Windows.Forms.Panel();
			this.panel7 = new System.Windows.Forms.Panel();
			this.pictureBox4 = new System.Windows.Forms.PictureBox();
			this.label11 = new System.Windows.Forms.Label();
			this.btnViewArchive = new NORSALIO.ColorButton.ColorButton();
			this.txtOpenArchive = new System.Windows.Forms.TextBox();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.panel3 = new System.Windows.Forms.Panel();
			this.panel6 = new System.Windows.Forms.Panel();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.label9 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.panel4 = new System.Windows.Forms.Panel();
			this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel();

			this.mainMenu1.MenuItems.Add(this.menuItem5);

			this.menuItem5.Text = "";

			this.sfd.FileName = "doc1";

			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Controls.Add(this.tabPage4);
			this.tabControl1.Controls.Add(this.tabPage3);
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(250, 272);

			this.tabPage1.Controls.Add(this.panel2);
			this.tabPage1.Controls.Add(this.panel9);
			this.tabPage1.Controls.Add(this.pictureBox3);
			this.tabPage1.Controls.Add(this.cboCompression);
			this.tabPage1.Controls.Add(this.label10);
			this.tabPage1.Controls.Add(this.cbUseRootDirectory);
			this.tabPage1.Controls.Add(this.cbIncludeSubDirectories);
			this.tabPage1.Controls.Add(this.btnCompress);
			this.tabPage1.Controls.Add(this.btnCompressSave);
			this.tabPage1.Controls.Add(this.btnCompressOpen);
			this.tabPage1.Controls.Add(this.label2);
			this.tabPage1.Controls.Add(this.label1);
			this.tabPage1.Controls.Add(this.txtCompressSave);
			this.tabPage1.Controls.Add(this.txtCompressOpen);
			this.tabPage1.Location = new System.Drawing.Point(4, 4);
			this.tabPage1.Size = new System.Drawing.Size(242, 246);
			this.tabPage1.Text = "Compress";

			this.panel2.BackColor = System.Drawing.Color.Black;
			this.panel2.Size = new System.Drawing.Size(243, 1);

			this.panel9.BackColor = System.Drawing.Color.Black;
			this.panel9.Location = new System.Drawing.Point(0, 26);
			this.panel9.Size = new System.Drawing.Size(241, 1);

			this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
			this.pictureBox3.Size = new System.Drawing.Size(248, 26);
			this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;

			this.cboCompression.Items.Add("Maximum (Slowest)");
			this.cboCompression.Items.Add("Normal");
			this.cboCompression.Items.Add("Fast");
			this.cboCompression.Items.Add("Super Fast");
			this.cboCompression.Items.Add("None");
			this.cboCompression.Location = new System.Drawing.Point(8, 218);
			this.cboCompression.Size = new System.Drawing.Size(136, 21);
			this.cboCompression.SelectedIndexChanged += new System.EventHandler(this.cboCompression_SelectedIndexChanged);

			this.label10.Location = new System.Drawing.Point(8, 202);
			this.label10.Size = new System.Drawing.Size(144, 16);
			this.label10.Text = "Compression:";

			this.cbUseRootDirectory.Checked = true;
			this.cbUseRootDirectory.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbUseRootDirectory.Location = new System.Drawing.Point(8, 181);
			this.cbUseRootDirectory.Size = new System.Drawing.Size(144, 16);
			this.cbUseRootDirectory.Text = "Save path info";
			this.cbUseRootDirectory.CheckStateChanged += new System.EventHandler(this.cbUseRootDirectory_CheckStateChanged);

			this.cbIncludeSubDirectories.Checked = true;
			this.cbIncludeSubDirectories.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbIncludeSubDirectories.Location = new System.Drawing.Point(8, 165);
			this.cbIncludeSubDirectories.Size = new System.Drawing.Size(144, 16);
			this.cbIncludeSubDirectories.Text = "Include sub folders";
			this.cbIncludeSubDirectories.CheckStateChanged += new System.EventHandler(this.cbIncludeSubDirectories_CheckStateChanged);

			this.btnCompress.BackColor = System.Drawing.Color.White;
			this.btnCompress.BackDownColor = System.Drawing.Color.White;
			this.btnCompress.Shape = NORSALIO.ColorButton.ButtonShape.Rectangle;
			this.btnCompress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.btnCompress.ForeColor = System.Drawing.Color.White;
			this.btnCompress.ForeDownColor = System.Drawing.Color.White;
			this.btnCompress.Icon = ((System.Drawing.Bitmap)(resources.GetObject("btnCompress.Icon")));
			this.btnCompress.IconMargin = 5;
			this.btnCompress.IconShift = true;
			this.btnCompress.IconTextSpace = 4;
			this.btnCompress.ImageDown = ((System.Drawing.Bitmap)(resources.GetObject("btnCompress.ImageDown")));
			this.btnCompress.ImageUp = ((System.Drawing.Bitmap)(resources.GetObject("btnCompress.ImageUp")));
			this.btnCompress.Location = new System.Drawing.Point(128, 120);
			this.btnCompress.Size = new System.Drawing.Size(104, 20);
			this.btnCompress.Text = "Compress";
			this.btnCompress.TextShift = true;
			this.btnCompress.TransparentIcon = true;
			this.btnCompress.TransparentImage = true;
			this.btnCompress.Click += new System.EventHandler(this.btnCompress_Click);

			this.btnCompressSave.BackColor = System.Drawing.Color.White;
			this.btnCompressSave.BackDownColor = System.Drawing.Color.White;
			this.btnCompressSave.Shape = NORSALIO.ColorButton.ButtonShape.Rectangle;
			this.btnCompressSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.btnCompressSave.ForeColor = System.Drawing.Color.White;
			this.btnCompressSave.ForeDownColor = System.Drawing.Color.White;
			this.btnCompressSave.Icon = null;
			this.btnCompressSave.IconMargin = 0;
			this.btnCompressSave.IconShift = true;
			this.btnCompressSave.IconTextSpace = 0;
			this.btnCompressSave.ImageDown = ((System.Drawing.Bitmap)(resources.GetObject("btnCompressSave.ImageDown")));
			this.btnCompressSave.ImageUp = ((System.Drawing.Bitmap)(resources.GetObject("btnCompressSave.ImageUp")));
			this.btnCompressSave.Location = new System.Drawing.Point(212, 88);
			this.btnCompressSave.Size = new System.Drawing.Size(20, 20);
			this.btnCompressSave.Text = "...";
			this.btnCompressSave.TextShift = true;
			this.btnCompressSave.TransparentIcon = true;
			this.btnCompressSave.TransparentImage = true;
			this.btnCompressSave.Click += new System.EventHandler(this.btnCompressSave_Click);

			this.btnCompressOpen.BackColor = System.Drawing.Color.White;
			this.btnCompressOpen.BackDownColor = System.Drawing.Color.White;
			this.btnCompressOpen.Shape = NORSALIO.ColorButton.ButtonShape.Rectangle;
			this.btnCompressOpen.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.btnCompressOpen.ForeColor = System.Drawing.Color.White;
			this.btnCompressOpen.ForeDownColor = System.Drawing.Color.White;
			this.btnCompressOpen.Icon = null;
			this.btnCompressOpen.IconMargin = 3;
			this.btnCompressOpen.IconShift = true;
			this.btnCompressOpen.IconTextSpace = 3;
			this.btnCompressOpen.ImageDown = ((System.Drawing.Bitmap)(resources.GetObject("btnCompressOpen.ImageDown")));
			this.btnCompressOpen.ImageUp = ((System.Drawing.Bitmap)(resources.GetObject("btnCompressOpen.ImageUp")));
			this.btnCompressOpen.Location = new System.Drawing.Point(212, 48);
			this.btnCompressOpen.Size = new System.Drawing.Size(20, 20);
			this.btnCompressOpen.Text = "...";
			this.btnCompressOpen.TextShift = true;
			this.btnCompressOpen.TransparentIcon = true;
			this.btnCompressOpen.TransparentImage = true;
			this.btnCompressOpen.Click += new System.EventHandler(this.btnCompressOpen_Click);

			this.label2.ForeColor = System.Drawing.Color.SteelBlue;
			this.label2.Location = new System.Drawing.Point(9, 72);
			this.label2.Size = new System.Drawing.Size(168, 16);
			this.label2.Text = "Output .zip archive:";

			this.label1.ForeColor = System.Drawing.Color.SteelBlue;
			this.label1.Location = new System.Drawing.Point(9, 32);
			this.label1.Size = new System.Drawing.Size(208, 16);
			this.label1.Text = "File/Directory to compress:";

			this.txtCompressSave.ForeColor = System.Drawing.SystemColors.ControlText;
			this.txtCompressSave.Location = new System.Drawing.Point(8, 88);
			this.txtCompressSave.Size = new System.Drawing.Size(200, 20);
			this.txtCompressSave.Text = "";
			this.txtCompressSave.TextChanged += new System.EventHandler(this.txtCompressSave_TextChanged);

			this.txtCompressOpen.BackColor = System.Drawing.SystemColors.Window;
			this.txtCompressOpen.ForeColor = System.Drawing.SystemColors.ControlText;
			this.txtCompressOpen.Location = new System.Drawing.Point(9, 48);
			this.txtCompressOpen.Size = new System.Drawing.Size(199, 20);
			this.txtCompressOpen.Text = "";
			this.txtCompressOpen.TextChanged += new System.EventHandler(this.txtCompressOpen_TextChanged);

			this.tabPage2.Controls.Add(this.panel1);
			this.tabPage2.Controls.Add(this.panel8);
			this.tabPage2.Controls.Add(this.pictureBox1);
			this.tabPage2.Controls.Add(this.btnDecompress);
			this.tabPage2.Controls.Add(this.btnExtractSave);
			this.tabPage2.Controls.Add(this.btnExtractOpen);
			this.tabPage2.Controls.Add(this.label5);
			this.tabPage2.Controls.Add(this.label6);
			this.tabPage2.Controls.Add(this.txtExtractSave);
			this.tabPage2.Controls.Add(this.txtExtractOpen);
			this.tabPage2.Location = new System.Drawing.Point(4, 4);
			this.tabPage2.Size = new System.Drawing.Size(242, 246);
			this.tabPage2.Text = "Extract";

			this.panel1.BackColor = System.Drawing.Color.Black;
			this.panel1.Size = new System.Drawing.Size(245, 1);

			this.panel8.BackColor = System.Drawing.Color.Black;
			this.panel8.Location = new System.Drawing.Point(0, 26);
			this.panel8.Size = new System.Drawing.Size(245, 1);

			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Size = new System.Drawing.Size(248, 26);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;

			this.btnDecompress.BackColor = System.Drawing.Color.White;
			this.btnDecompress.BackDownColor = System.Drawing.Color.White;
			this.btnDecompress.Shape = NORSALIO.ColorButton.ButtonShape.Rectangle;
			this.btnDecompress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.btnDecompress.ForeColor = System.Drawing.Color.White;
			this.btnDecompress.ForeDownColor = System.Drawing.Color.White;
			this.btnDecompress.Icon = ((System.Drawing.Bitmap)(resources.GetObject("btnDecompress.Icon")));
			this.btnDecompress.IconMargin = 5;
			this.btnDecompress.IconShift = true;
			this.btnDecompress.IconTextSpace = 4;
			this.btnDecompress.ImageDown = ((System.Drawing.Bitmap)(resources.GetObject("btnDecompress.ImageDown")));
			this.btnDecompress.ImageUp = ((System.Drawing.Bitmap)(resources.GetObject("btnDecompress.ImageUp")));
			this.btnDecompress.Location = new System.Drawing.Point(128, 120);
			this.btnDecompress.Size = new System.Drawing.Size(104, 20);
			this.btnDecompress.Text = "Decompress";
			this.btnDecompress.TextShift = true;
			this.btnDecompress.TransparentIcon = true;
			this.btnDecompress.TransparentImage = true;
			this.btnDecompress.Click += new System.EventHandler(this.btnDecompress_Click);

			this.btnExtractSave.BackColor = System.Drawing.Color.White;
			this.btnExtractSave.BackDownColor = System.Drawing.Color.White;
			this.btnExtractSave.Shape = NORSALIO.ColorButton.ButtonShape.Rectangle;
			this.btnExtractSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.btnExtractSave.ForeColor = System.Drawing.Color.White;
			this.btnExtractSave.ForeDownColor = System.Drawing.Color.White;
			this.btnExtractSave.Icon = null;
			this.btnExtractSave.IconMargin = 3;
			this.btnExtractSave.IconShift = true;
			this.btnExtractSave.IconTextSpace = 3;
			this.btnExtractSave.ImageDown = ((System.Drawing.Bitmap)(resources.GetObject("btnExtractSave.ImageDown")));
			this.btnExtractSave.ImageUp = ((System.Drawing.Bitmap)(resources.GetObject("btnExtractSave.ImageUp")));
			this.btnExtractSave.Location = new System.Drawing.Point(212, 88);
			this.btnExtractSave.Size = new System.Drawing.Size(20, 20);
			this.btnExtractSave.Text = "...";
			this.btnExtractSave.TextShift = true;
			this.btnExtractSave.TransparentIcon = true;
			this.btnExtractSave.TransparentImage = true;
			this.btnExtractSave.Click += new System.EventHandler(this.btnExtractSave_Click);

			this.btnExtractOpen.BackColor = System.Drawing.Color.White;
			this.btnExtractOpen.BackDownColor = System.Drawing.Color.White;
			this.btnExtractOpen.Shape = NORSALIO.ColorButton.ButtonShape.Rectangle;
			this.btnExtractOpen.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.btnExtractOpen.ForeColor = System.Drawing.Color.White;
			this.btnExtractOpen.ForeDownColor = System.Drawing.Color.White;
			this.btnExtractOpen.Icon = null;
			this.btnExtractOpen.IconMargin = 3;
			this.btnExtractOpen.IconShift = true;
			this.btnExtractOpen.IconTextSpace = 3;
			this.btnExtractOpen.ImageDown = ((System.Drawing.Bitmap)(resources.GetObject("btnExtractOpen.ImageDown")));
			this.btnExtractOpen.ImageUp = ((System.Drawing.Bitmap)(resources.GetObject("btnExtractOpen.ImageUp")));
			this.btnExtractOpen.Location = new System.Drawing.Point(212, 48);
			this.btnExtractOpen.Size = new System.Drawing.Size(20, 20);
			this.btnExtractOpen.Text = "...";
			this.btnExtractOpen.TextShift = true;
			this.btnExtractOpen.TransparentIcon = true;
			this.btnExtractOpen.TransparentImage = true;
			this.btnExtractOpen.Click += new System.EventHandler(this.btnExtractOpen_Click);

			this.label5.ForeColor = System.Drawing.Color.SteelBlue;
			this.label5.Location = new System.Drawing.Point(9, 72);
			this.label5.Size = new System.Drawing.Size(168, 16);
			this.label5.Text = "Output directory:";

			this.label6.ForeColor = System.Drawing.Color.SteelBlue;
			this.label6.Location = new System.Drawing.Point(9, 32);
			this.label6.Size = new System.Drawing.Size(208, 16);
			this.label6.Text = "Archive to extract:";

			this.txtExtractSave.ForeColor = System.Drawing.SystemColors.ControlText;
			this.txtExtractSave.Location = new System.Drawing.Point(8, 88);
			this.txtExtractSave.Size = new System.Drawing.Size(200, 20);
			this.txtExtractSave.Text = "";
			this.txtExtractSave.TextChanged += new System.EventHandler(this.txtExtractSave_TextChanged);

			this.txtExtractOpen.BackColor = System.Drawing.SystemColors.Window;
			this.txtExtractOpen.ForeColor = System.Drawing.SystemColors.ControlText;
			this.txtExtractOpen.Location = new System.Drawing.Point(9, 48);
			this.txtExtractOpen.Size = new System.Drawing.Size(199, 20);
			this.txtExtractOpen.Text = "";
			this.txtExtractOpen.TextChanged += new System.EventHandler(this.txtExtractOpen_TextChanged);

			this.tabPage4.Controls.Add(this.tvViewArchive);
			this.tabPage4.Controls.Add(this.panel5);
			this.tabPage4.Controls.Add(this.panel7);
			this.tabPage4.Controls.Add(this.pictureBox4);
			this.tabPage4.Controls.Add(this.label11);
			this.tabPage4.Controls.Add(this.btnViewArchive);
			this.tabPage4.Controls.Add(this.txtOpenArchive);
			this.tabPage4.Location = new System.Drawing.Point(4, 4);
			this.tabPage4.Size = new System.Drawing.Size(242, 246);
			this.tabPage4.Text = "View";

			this.tvViewArchive.ImageList = this.imageList1;
			this.tvViewArchive.Location = new System.Drawing.Point(8, 72);
			this.tvViewArchive.Size = new System.Drawing.Size(224, 168);

			this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource"))));
			this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource1"))));
			this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource2"))));
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);

			this.panel5.BackColor = System.Drawing.Color.Black;
			this.panel5.Size = new System.Drawing.Size(245, 1);

			this.panel7.BackColor = System.Drawing.Color.Black;
			this.panel7.Location = new System.Drawing.Point(0, 26);
			this.panel7.Size = new System.Drawing.Size(245, 1);

			this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
			this.pictureBox4.Size = new System.Drawing.Size(248, 26);
			this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;

			this.label11.ForeColor = System.Drawing.Color.SteelBlue;
			this.label11.Location = new System.Drawing.Point(9, 32);
			this.label11.Size = new System.Drawing.Size(208, 16);
			this.label11.Text = "Archive to view";

			this.btnViewArchive.BackColor = System.Drawing.Color.White;
			this.btnViewArchive.BackDownColor = System.Drawing.Color.White;
			this.btnViewArchive.Shape = NORSALIO.ColorButton.ButtonShape.Rectangle;
			this.btnViewArchive.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.btnViewArchive.ForeColor = System.Drawing.Color.White;
			this.btnViewArchive.ForeDownColor = System.Drawing.Color.White;
			this.btnViewArchive.Icon = null;
			this.btnViewArchive.IconMargin = 3;
			this.btnViewArchive.IconShift = true;
			this.btnViewArchive.IconTextSpace = 3;
			this.btnViewArchive.ImageDown = ((System.Drawing.Bitmap)(resources.GetObject("btnViewArchive.ImageDown")));
			this.btnViewArchive.ImageUp = ((System.Drawing.Bitmap)(resources.GetObject("btnViewArchive.ImageUp")));
			this.btnViewArchive.Location = new System.Drawing.Point(212, 48);
			this.btnViewArchive.Size = new System.Drawing.Size(20, 20);
			this.btnViewArchive.Text = "...";
			this.btnViewArchive.TextShift = true;
			this.btnViewArchive.TransparentIcon = true;
			this.btnViewArchive.TransparentImage = true;
			this.btnViewArchive.Click += new System.EventHandler(this.btnViewArchive_Click);

			this.txtOpenArchive.BackColor = System.Drawing.SystemColors.Window;
			this.txtOpenArchive.ForeColor = System.Drawing.SystemColors.ControlText;
			this.txtOpenArchive.Location = new System.Drawing.Point(9, 48);
			this.txtOpenArchive.Size = new System.Drawing.Size(199, 20);
			this.txtOpenArchive.Text = "";
			this.txtOpenArchive.TextChanged += new System.EventHandler(this.txtOpenArchive_TextChanged);

			this.tabPage3.Controls.Add(this.panel3);
			this.tabPage3.Controls.Add(this.panel6);
			this.tabPage3.Controls.Add(this.pictureBox2);
			this.tabPage3.Controls.Add(this.label9);
			this.tabPage3.Controls.Add(this.label8);
			this.tabPage3.Controls.Add(this.label4);
			this.tabPage3.Controls.Add(this.label3);
			this.tabPage3.Controls.Add(this.label7);
			this.tabPage3.Controls.Add(this.panel4);
			this.tabPage3.Location = new System.Drawing.Point(4, 4);
			this.tabPage3.Size = new System.Drawing.Size(242, 246);
			this.tabPage3.Text = "About";

			this.panel3.BackColor = System.Drawing.Color.Black;
			this.panel3.Size = new System.Drawing.Size(245, 1);

			this.panel6.BackColor = System.Drawing.Color.Black;
			this.panel6.Location = new System.Drawing.Point(0, 26);
			this.panel6.Size = new System.Drawing.Size(245, 1);

			this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
			this.pictureBox2.Size = new System.Drawing.Size(248, 26);
			this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;

			this.label9.ForeColor = System.Drawing.Color.SteelBlue;
			this.label9.Location = new System.Drawing.Point(25, 208);
			this.label9.Size = new System.Drawing.Size(192, 16);
			this.label9.Text = "Feedback Welcome";
			this.label9.TextAlign = System.Drawing.ContentAlignment.TopCenter;

			this.label8.ForeColor = System.Drawing.Color.SteelBlue;
			this.label8.Location = new System.Drawing.Point(49, 160);
			this.label8.Size = new System.Drawing.Size(136, 16);
			this.label8.Text = "12th April 2005";
			this.label8.TextAlign = System.Drawing.ContentAlignment.TopCenter;

			this.label4.ForeColor = System.Drawing.Color.SteelBlue;
			this.label4.Location = new System.Drawing.Point(25, 185);
			this.label4.Size = new System.Drawing.Size(192, 16);
			this.label4.Text = "feedback@mailbox.example";
			this.label4.TextAlign = System.Drawing.ContentAlignment.TopCenter;

			this.label3.ForeColor = System.Drawing.Color.SteelBlue;
			this.label3.Location = new System.Drawing.Point(89, 136);
			this.label3.Size = new System.Drawing.Size(56, 16);
			this.label3.Text = "v 1.2.3";
			this.label3.TextAlign = System.Drawing.ContentAlignment.TopCenter;

			this.label7.ForeColor = System.Drawing.Color.SteelBlue;
			this.label7.Location = new System.Drawing.Point(17, 41);
			this.label7.Size = new System.Drawing.Size(208, 88);
			this.label7.Text = "This software is provided \'as-is\', without any expressed or implied warranty. In n"
				+ "o event will the author(s) be held liable for any damages arising from the use " +
				"of this software.";
			this.label7.TextAlign = System.Drawing.ContentAlignment.TopCenter;

			this.panel4.BackColor = System.Drawing.Color.DarkGray;
			this.panel4.Location = new System.Drawing.Point(16, 40);
			this.panel4.Size = new System.Drawing.Size(210, 90);

			this.inputPanel1.EnabledChanged += new System.EventHandler(this.inputPanel1_EnabledChanged_1);

			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(250, 270);
			this.Controls.Add(this.tabControl1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Text = "AlvoDex";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Form1_Closing);
			this.GotFocus += new System.EventHandler(this.Form1_GotFocus);
			this.Load += new System.EventHandler(this.Form1_Load);
			this.LostFocus += new System.EventHandler(this.Form1_LostFocus);

		}
		#endregion

		#region The Meat

		/// <summary>
		/// Builds the temp folder path once, with a separator on both sides; for example, with a
		/// backslash separator it becomes "\Temp\".
		/// </summary>
		static Form1()
		{
			tempDir = Path.DirectorySeparatorChar.ToString() + "Temp" + Path.DirectorySeparatorChar.ToString();
		}
		private static string tempDir;
		[MTAThread]
		static void Main()
		{
			Application.Run(new Form1());
		}

		/// <summary>
		/// Shows the picker with check boxes hidden and copies only the first selected name. The
		/// dialog is disposed whether or not the user confirmed.
		/// </summary>
		private void btnExtractOpen_Click(object sender, System.EventArgs e)
		{

			OpenSaveDialogCtl.OpenSaveDialog osd = new OpenSaveDialogCtl.OpenSaveDialog(this);
			osd.ShowCheckBoxes=false;

			if (osd.ShowDialog() == DialogResult.OK)
			{
				txtExtractOpen.Text = osd.FileName[0].ToString();
			}
			osd.Dispose();
		}

		private void btnExtractSave_Click(object sender, System.EventArgs e)
		{
			OpenSaveDialogCtl.OpenSaveDialog osd = new OpenSaveDialogCtl.OpenSaveDialog(this);

			osd.ShowCheckBoxes=false;

			if (osd.ShowDialog() == DialogResult.OK)
			{
				txtExtractSave.Text = osd.FileName[0].ToString();
			}
			osd.Dispose();
		}

		/// <summary>
		/// Normalises both paths before any file work. The source gets a leading separator and
		/// loses one trailing separator, so "docs\pics\" becomes "\docs\pics". Only a single
		/// trailing separator is removed.
		/// </summary>
		private void btnCompress_Click(object sender, System.EventArgs e)
		{
			if (!txtCompressOpen.Text.StartsWith(Path.DirectorySeparatorChar.ToString()))
			{
				txtCompressOpen.Text = Path.DirectorySeparatorChar.ToString() + txtCompressOpen.Text;
			}

			if (txtCompressOpen.Text.EndsWith(Path.DirectorySeparatorChar.ToString()))
			{
				txtCompressOpen.Text = txtCompressOpen.Text.Substring(0,txtCompressOpen.Text.Length-1);
			}

			// Aborts when the source is neither a file nor a folder. The "*** Mulitple ***" text
			// set by btnCompressOpen_Click ends up here as "\*** Mulitple ***".
			if (!File.Exists(txtCompressOpen.Text) && !Directory.Exists(txtCompressOpen.Text))
			{
				MessageBox.Show("Unable to find file/folder: " + txtCompressOpen.Text, "AlvoDex", MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
				return;
			}

			// The extension test ignores case, and ".zip" is added before the leading separator.
			// For example, "backup" becomes "backup.zip" and then "\backup.zip".
			if (!txtCompressSave.Text.ToLower().EndsWith(".zip")) txtCompressSave.Text += ".zip";

			if (!txtCompressSave.Text.StartsWith(Path.DirectorySeparatorChar.ToString()))
			{
				txtCompressSave.Text =Path.DirectorySeparatorChar + txtCompressSave.Text;
			}

			// The parent folder is the text up to and including the last separator, so an archive in
			// the root checks "\". It is created on request so the final move has somewhere to go.
			string outputFolder = txtCompressSave.Text.Substring(0,txtCompressSave.Text.LastIndexOf(Path.DirectorySeparatorChar.ToString())+1);
			if (!Directory.Exists(outputFolder))
			{
				if (MessageBox.Show("Output folder: " + outputFolder + " doesn't exist. \n Create it?", "AlvoDex", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK)
				{
					Directory.CreateDirectory(outputFolder);
				}
				else return;
			}

			// The old archive is deleted as soon as the user agrees, before compression starts.
			// File.Move cannot replace an existing file, so the destination has to be empty for
			// the final move.
			if (File.Exists(txtCompressSave.Text))
			{
				if (MessageBox.Show(txtCompressSave.Text  + " archive already exists.\n Overwrite? ", "AlvoDex", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK)
				{
					File.Delete(txtCompressSave.Text);
				}
				else return;
			}

			// Lets the closing message box repaint before the wait cursor appears and the
			// compression blocks the UI thread.
			Application.DoEvents();
			Cursor.Current = Cursors.WaitCursor;
			string tmp = "";
			try
			{
				// Has no effect when the temp folder already exists.
				Directory.CreateDirectory(tempDir);
				// Both branches give tempDir plus the text from the last separator onward. For a
				// root archive "\a.zip" the index is 0, so the whole text is used. For
				// "\Store\out\a.zip" the tail is "\a.zip". Either way tmp is "\Temp\" followed by
				// "\a.zip".
				if (txtCompressSave.Text.LastIndexOf(Path.DirectorySeparatorChar.ToString()) == 0)
				{
					tmp = tempDir + txtCompressSave.Text;
					cz.CreateArchive(txtCompressOpen.Text, tmp);
				}
				else
				{
					tmp = tempDir + txtCompressSave.Text.Substring(txtCompressSave.Text.LastIndexOf(Path.DirectorySeparatorChar.ToString()));
					cz.CreateArchive(txtCompressOpen.Text, tmp);
				}

				// Any exception from creating the temp folder, building the archive or moving it
				// lands in the one catch below with a single generic message.
				File.Move(tmp, txtCompressSave.Text);
			}
			catch (Exception)
			{
				MessageBox.Show("File/Directory description not valid.", "AlvoDex Compress", MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
			}

			// Reached on success and after the catch alike, so the cursor is always restored.
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Accepts only an existing file whose name ends in ".zip", in any case. The output folder
		/// then gets a separator at both ends, so "out" becomes "\out\".
		/// </summary>
		private void btnDecompress_Click(object sender, System.EventArgs e)
		{
			if (!File.Exists(txtExtractOpen.Text) || !txtExtractOpen.Text.ToLower().EndsWith(".zip"))
			{
				MessageBox.Show("Could not find archive: \n" + txtExtractOpen.Text, "AlvoDex", MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
				return;
			}

			if (!txtExtractSave.Text.StartsWith(Path.DirectorySeparatorChar.ToString()))
			{
				txtExtractSave.Text = Path.DirectorySeparatorChar + txtExtractSave.Text;
			}

			if (!txtExtractSave.Text.EndsWith(Path.DirectorySeparatorChar.ToString()))
			{
				txtExtractSave.Text = txtExtractSave.Text + Path.DirectorySeparatorChar;
			}

			// Extraction goes ahead only if the folder already exists or the user agrees to create
			// it.
			if (!Directory.Exists(txtExtractSave.Text))
			{
				if (MessageBox.Show("Folder: " + txtExtractSave.Text + " does not exist. \n Create it?", "AlvoDex", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK)
				{
					Directory.CreateDirectory(txtExtractSave.Text);
				}
				else return;
			}

			Cursor.Current = Cursors.WaitCursor;
			cz.ExtractArchive(txtExtractOpen.Text, txtExtractSave.Text);
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Opens a picker, validates the chosen file, and shows its entries as a flat tree. The
		/// name is written to the text box, and through TextChanged into the Config, before
		/// validation, so a rejected name stays saved.
		/// </summary>
		private void btnViewArchive_Click(object sender, System.EventArgs e)
		{
			OpenSaveDialogCtl.OpenSaveDialog osd = new OpenSaveDialogCtl.OpenSaveDialog(this);
			osd.ShowCheckBoxes=false;

			if (osd.ShowDialog() == DialogResult.OK)
			{
				txtOpenArchive.Text = osd.FileName[0].ToString();
				if (!File.Exists(txtOpenArchive.Text))
				{
					MessageBox.Show("Selected archive file: " + txtOpenArchive.Text + " does not exist","AlvoDex");
					osd.Dispose();
					return;
				}
				if(!txtOpenArchive.Text.ToLower().EndsWith(".zip"))
				{
					MessageBox.Show("Selected archive file: " + txtOpenArchive.Text + " is not a .ZIP file","AlvoDex");
					osd.Dispose();
					return;
				}

				// The tree's root is the archive's file name after the last separator, with image
				// 0. Each entry becomes a direct child with image 2, so entry names are not split
				// into folder nodes.
				tvViewArchive.Nodes.Clear();
				txtOpenArchive.Text = osd.FileName[0].ToString();
				string fn = txtOpenArchive.Text;
				string sep;
				tvViewArchive.PathSeparator = sep = Path.DirectorySeparatorChar.ToString();
				TreeNode zipName = new TreeNode(fn.Substring(fn.LastIndexOf(sep) + 1));
				tvViewArchive.Nodes.Add(zipName);
				zipName.ImageIndex = 0;
				archiveFileInfoList = new ArchiveFileInfoList(txtOpenArchive.Text);
				foreach(ArchiveFileInfo af in archiveFileInfoList)
				{
					TreeNode fileName = new TreeNode(af.FileName);
					zipName.Nodes.Add(fileName);
					fileName.ImageIndex = 2;
				}
			}
			osd.Dispose();
		}

		/// <summary>
		/// A single selection is copied as a path. Any larger count puts the placeholder text into
		/// the box instead.
		/// </summary>
		private void btnCompressOpen_Click(object sender, System.EventArgs e)
		{

			OpenSaveDialogCtl.OpenSaveDialog osd = new OpenSaveDialogCtl.OpenSaveDialog(this);
			osd.ShowCheckBoxes=false;

			if (osd.ShowDialog() == DialogResult.OK)
			{
				if (osd.FileName.Count == 1) txtCompressOpen.Text = osd.FileName[0].ToString();
				else txtCompressOpen.Text = "*** Mulitple ***";
			}
			osd.Dispose();
		}

		/// <summary>
		/// Takes the first picked name as the archive path; btnCompress_Click later adds ".zip" and
		/// a leading separator.
		/// </summary>
		private void btnCompressSave_Click(object sender, System.EventArgs e)
		{
			OpenSaveDialogCtl.OpenSaveDialog osd = new OpenSaveDialogCtl.OpenSaveDialog(this);

			osd.ShowCheckBoxes=false;
			if (osd.ShowDialog() == DialogResult.OK)
			{
				txtCompressSave.Text = osd.FileName[0].ToString();
			}
			osd.Dispose();
		}
		#endregion

		#region Resizing UI elements	
		private void inputPanel1_EnabledChanged_1(object sender, System.EventArgs e)
		{
			SizeTab();
		}

		/// <summary>
		/// When the input panel is enabled, subtracts its height from the form's height so the tab
		/// control is not covered. Otherwise the tab control gets the full form height. It is
		/// called on panel changes and on focus changes.
		/// </summary>
		private void SizeTab()
		{
			if (inputPanel1.Enabled == true)
				tabControl1.Height = Bounds.Height - inputPanel1.Bounds.Height;
			else
				tabControl1.Height = Bounds.Height;
		}

		private void Form1_LostFocus(object sender, System.EventArgs e)
		{
			SizeTab();
		}

		private void Form1_GotFocus(object sender, System.EventArgs e)
		{
			SizeTab();
		}
		#endregion

		#region Handle Global Variables (config)
		/// <summary>
		/// The Config must be assigned before the text boxes are filled, because each assignment
		/// fires a TextChanged handler that writes the trimmed text back into it. The check box and
		/// combo values are read from the CompZip object only after Config.Read.
		/// </summary>
		private void Form1_Load(object sender, System.EventArgs e)
		{
			ConfigFile = new Config(cz);
			ConfigFile.Read();
			txtCompressOpen.Text = ConfigFile.CompressFromPath;
			txtCompressSave.Text = ConfigFile.CompressToPath;
			txtExtractOpen.Text = ConfigFile.DeCompressFromPath;
			txtExtractSave.Text = ConfigFile.DeCompressToPath;
			txtOpenArchive.Text = ConfigFile.ViewArchivePath;
			cbUseRootDirectory.Checked = cz.UseRootDirectoryInArchive;
			cbIncludeSubDirectories.Checked = cz.IncludeSubDirectories;
			// Maps levels 0, 2, 5, 7 and 9 to combo indices 4 down to 0. Setting SelectedIndex
			// fires cboCompression_SelectedIndexChanged, which writes the level back. Any other
			// level, such as 3, therefore shows "Normal" and becomes 7.
			switch (cz.CompressionLevel)
			{
				case 0:
					cboCompression.SelectedIndex = 4;
					break;
				case 2:
					cboCompression.SelectedIndex = 3;
					break;
				case 5:
					cboCompression.SelectedIndex = 2;
					break;
				case 7:
					cboCompression.SelectedIndex = 1;
					break;
				case 9:
					cboCompression.SelectedIndex = 0;
					break;
				default:
					cboCompression.SelectedIndex = 1;
					break;
			}

		}

		/// <summary>
		/// Saves the current paths and options on every close, whatever the state of the last
		/// operation.
		/// </summary>
		private void Form1_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			ConfigFile.Write();
		}

		private void cbIncludeSubDirectories_CheckStateChanged(object sender, System.EventArgs e)
		{
			cz.IncludeSubDirectories = cbIncludeSubDirectories.Checked;	
		}

		private void cbUseRootDirectory_CheckStateChanged(object sender, System.EventArgs e)
		{
			cz.UseRootDirectoryInArchive = cbUseRootDirectory.Checked;
		}

		/// <summary>
		/// The inverse of the mapping in Form1_Load. Any other index, including -1 when nothing is
		/// selected, sets 7.
		/// </summary>
		private void cboCompression_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (cboCompression.SelectedIndex == 0)
				cz.CompressionLevel = 9;
			else if (cboCompression.SelectedIndex == 1)
				cz.CompressionLevel = 7;
			else if (cboCompression.SelectedIndex == 2)
				cz.CompressionLevel = 5;
			else if (cboCompression.SelectedIndex == 3)
				cz.CompressionLevel = 2;
			else if (cboCompression.SelectedIndex == 4)
				cz.CompressionLevel = 0;
			else
				cz.CompressionLevel = 7;
		}

		/// <summary>
		/// Only the Config copy is trimmed; the text box keeps any surrounding spaces, which
		/// btnCompress_Click then uses as they are.
		/// </summary>
		private void txtCompressOpen_TextChanged(object sender, System.EventArgs e)
		{
			ConfigFile.CompressFromPath=txtCompressOpen.Text.Trim();
		}

		private void txtCompressSave_TextChanged(object sender, System.EventArgs e)
		{
			ConfigFile.CompressToPath=txtCompressSave.Text.Trim();
		}

		private void txtExtractOpen_TextChanged(object sender, System.EventArgs e)
		{
			ConfigFile.DeCompressFromPath=txtExtractOpen.Text.Trim();
		}

		private void txtExtractSave_TextChanged(object sender, System.EventArgs e)
		{
			ConfigFile.DeCompressToPath=txtExtractSave.Text.Trim();
		}

		private void txtOpenArchive_TextChanged(object sender, System.EventArgs e)
		{
			ConfigFile.ViewArchivePath=txtOpenArchive.Text.Trim();
		}
		#endregion
	}
}
