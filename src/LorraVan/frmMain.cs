/*
 * Hosts the single window of a zip archiver with Compress, Extract, View, Options and About tabs,
 * whose handlers read paths from text boxes and pass them to the shared cz instance to build,
 * extract or rebuild archives. ConfigFile is created and read in frmMain_Load, text box edits and
 * most option changes write straight back to it, and frmMain_Closing writes it out, so it must
 * exist before those handlers fire. The View tab keeps its entries in viewArchiveFileInfoList,
 * sorted by SortArchiveFileInfoList and drawn by FillListViewWithArchive. Rebuilding an existing
 * archive and deleting entries both extract into the temp folder from FileFunc, change its
 * contents, then rebuild through CreateArchiveFromTempFolder.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace LorraVan
{
    public class frmMain : Form
    {
        private MainMenu mainMenu1;
        private ImageList imageList1;
        private ContextMenu cmExtractListBox;
        private ContextMenu cmViewBox;
        private MenuItem miExtractRefresh;
        private MenuItem miViewRefresh;
        private MenuItem miViewClear;
        private MenuItem miViewDelete;
        private MenuItem miViewSelectAll;
        private MenuItem miViewSelectNone;
        private MenuItem miViewInvert;
        private MenuItem miExtractSelectAll;
        private MenuItem miExtractSelectNone;
        private MenuItem miExtractInvert;
        private ContextMenu cmCopyPaste;
        private MenuItem miCopy;
        private MenuItem miPaste;
        private MenuItem miCut;
        private MenuItem miClear;
        private MenuItem miUndo;
        private Panel pnlMain;
        private TabControl tcMain;
        private TabPage tpCompress;
        private Label label12;
        private Panel panel10;
        private Panel panel11;
        private ComboBox cboCompression;
        private CheckBox cbUseRootDirectory;
        private Label lblCompression;
        private CheckBox cbIncludeSubDirectories;
        private NORSALIO.ColorButton.ColorButton btnCompressOpen;
        private NORSALIO.ColorButton.ColorButton btnCompressSave;
        private NORSALIO.ColorButton.ColorButton btnCompress;
        private Panel panel2;
        private Label label2;
        private Label label1;
        private TextBox txtCompressSave;
        private TextBox txtCompressOpen;
        private TabPage tpExtract;
        private ComboBox cboExtract;
        private NORSALIO.ColorButton.ColorButton btnExtract;
        private NORSALIO.ColorButton.ColorButton btnExtractOpen;
        private NORSALIO.ColorButton.ColorButton btnExtractSave;
        private Panel panel1;
        private Label label5;
        private Label label6;
        private TextBox txtExtractSave;
        private TextBox txtExtractOpen;
        private ListView lvExtract;
        private ColumnHeader columnHeader1;
        private TabPage tpView;
        private NORSALIO.ColorButton.ColorButton btnViewArchive;
        private Label label11;
        private TextBox txtOpenArchive;
        private Panel panel5;
        private ListView lvViewArchive;
        private ColumnHeader colFile;
        private ColumnHeader colSize;
        private ColumnHeader colCompressed;
        private ColumnHeader colRatio;
        private ColumnHeader colDate;
        private ColumnHeader colPath;
        private TabPage tpOptions;
        private Label label16;
        private Panel panel16;
        private Panel panel17;
        private CheckBox cbAssociateZip;
        private CheckBox cbShowInExplorer;
        private Panel panel12;
        private TabPage tpAbout;
        private Label label15;
        private Label label10;
        private Panel panel3;
        private Label label9;
        private Label label8;
        private Label label4;
        private Label label3;
        private Label label7;
        private Panel panel4;
        private PictureBox pbHeader;
        private Panel panel8;
        private CheckBox cbBackup;

        private bool suppressErrors = false;
        /// <summary>
        /// Command-line arguments kept until frmMain_Load, where exactly one argument is opened as
        /// an archive on the View tab.
        /// </summary>
        private string[] appArgs;
        /// <summary>
        /// Settings object; null until frmMain_Load, so handlers that touch it must not run before
        /// the form has loaded.
        /// </summary>
        private Config ConfigFile;
        /// <summary>
        /// One shared instance whose UseRootDirectoryInArchive, IncludeSubDirectories and
        /// CompressionLevel are set by the option controls and read back by every compress, extract
        /// and rebuild call in this form.
        /// </summary>
        private NORSALIO.CompZip cz = new NORSALIO.CompZip();
        /// <summary>
        /// Separator as a string, used to join temp-folder paths and archive entry paths by plain
        /// concatenation.
        /// </summary>
        private string dirSepChar = Path.DirectorySeparatorChar.ToString();
        /// <summary>
        /// Entries of the archive shown on the View tab; null until an archive is opened, which
        /// lvViewArchive_ColumnClick checks before sorting.
        /// </summary>
        private NORSALIO.ArchiveFileInfoList viewArchiveFileInfoList;
        /// <summary>
        /// Marker text put in txtCompressOpen when several items are picked;
        /// txtCompressOpen_TextChanged saves an empty path instead of this marker.
        /// </summary>
        private string multipleFiles = "*** Multiple ***";
        /// <summary>
        /// Paths picked in btnCompressOpen_Click; btnCompress_Click refuses to run while it is
        /// empty, and Backup may append the files of a single picked folder to it.
        /// </summary>
        private ArrayList selectedFiles = new ArrayList();

        /// <summary>
        /// Stores the arguments before building the controls; ConfigFile is not created here, so
        /// its first use is in frmMain_Load.
        /// </summary>
        public frmMain(string[] args)
        {
            appArgs = args;
            InitializeComponent();
        }
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Builds every control and wires the handlers. Several checkboxes get their Checked value
        /// before their CheckStateChanged handler is attached, so those defaults never reach cz or
        /// ConfigFile; frmMain_Load applies the saved values afterwards. The cboCompression and
        /// cboExtract item orders are the indexes that the switch statements below depend on.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.cmCopyPaste = new System.Windows.Forms.ContextMenu();
            this.miUndo = new System.Windows.Forms.MenuItem();
            this.miCut = new System.Windows.Forms.MenuItem();
            this.miCopy = new System.Windows.Forms.MenuItem();
            this.miPaste = new System.Windows.Forms.MenuItem();
            this.miClear = new System.Windows.Forms.MenuItem();
            this.cmExtractListBox = new System.Windows.Forms.ContextMenu();
            this.miExtractSelectAll = new System.Windows.Forms.MenuItem();
            this.miExtractSelectNone = new System.Windows.Forms.MenuItem();
            this.miExtractInvert = new System.Windows.Forms.MenuItem();
            this.miExtractRefresh = new System.Windows.Forms.MenuItem();
            this.cmViewBox = new System.Windows.Forms.ContextMenu();
            this.miViewSelectAll = new System.Windows.Forms.MenuItem();
            this.miViewSelectNone = new System.Windows.Forms.MenuItem();
            this.miViewInvert = new System.Windows.Forms.MenuItem();
            this.miViewRefresh = new System.Windows.Forms.MenuItem();
            this.miViewClear = new System.Windows.Forms.MenuItem();
            this.miViewDelete = new System.Windows.Forms.MenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.tcMain = new System.Windows.Forms.TabControl();
            this.tpCompress = new System.Windows.Forms.TabPage();
            this.cbBackup = new System.Windows.Forms.CheckBox();
            this.label12 = new System.Windows.Forms.Label();
            this.panel10 = new System.Windows.Forms.Panel();
            this.panel11 = new System.Windows.Forms.Panel();
            this.cboCompression = new System.Windows.Forms.ComboBox();
            this.cbUseRootDirectory = new System.Windows.Forms.CheckBox();
            this.lblCompression = new System.Windows.Forms.Label();
            this.cbIncludeSubDirectories = new System.Windows.Forms.CheckBox();
            this.btnCompressOpen = new NORSALIO.ColorButton.ColorButton();
            this.btnCompressSave = new NORSALIO.ColorButton.ColorButton();
            this.btnCompress = new NORSALIO.ColorButton.ColorButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtCompressSave = new System.Windows.Forms.TextBox();
            this.txtCompressOpen = new System.Windows.Forms.TextBox();
            this.tpExtract = new System.Windows.Forms.TabPage();
            this.cboExtract = new System.Windows.Forms.ComboBox();
            this.btnExtract = new NORSALIO.ColorButton.ColorButton();
            this.btnExtractOpen = new NORSALIO.ColorButton.ColorButton();
            this.btnExtractSave = new NORSALIO.ColorButton.ColorButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.txtExtractSave = new System.Windows.Forms.TextBox();
            this.txtExtractOpen = new System.Windows.Forms.TextBox();
            this.lvExtract = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.tpView = new System.Windows.Forms.TabPage();
            this.btnViewArchive = new NORSALIO.ColorButton.ColorButton();
            this.label11 = new System.Windows.Forms.Label();
            this.txtOpenArchive = new System.Windows.Forms.TextBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.lvViewArchive = new System.Windows.Forms.ListView();
            this.colFile = new System.Windows.Forms.ColumnHeader();
            this.colSize = new System.Windows.Forms.ColumnHeader();
            this.colCompressed = new System.Windows.Forms.ColumnHeader();
            this.colRatio = new System.Windows.Forms.ColumnHeader();
            this.colDate = new System.Windows.Forms.ColumnHeader();
            this.colPath = new System.Windows.Forms.ColumnHeader();
            this.tpOptions = new System.Windows.Forms.TabPage();
            this.label16 = new System.Windows.Forms.Label();
            this.panel16 = new System.Windows.Forms.Panel();
            this.panel17 = new System.Windows.Forms.Panel();
            this.cbAssociateZip = new System.Windows.Forms.CheckBox();
            this.cbShowInExplorer = new System.Windows.Forms.CheckBox();
            this.panel12 = new System.Windows.Forms.Panel();
            this.tpAbout = new System.Windows.Forms.TabPage();
            this.label15 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.pbHeader = new System.Windows.Forms.PictureBox();
            this.panel8 = new System.Windows.Forms.Panel();
            this.pnlMain.SuspendLayout();
            this.tcMain.SuspendLayout();
            this.tpCompress.SuspendLayout();
            this.panel10.SuspendLayout();
            this.panel11.SuspendLayout();
            this.tpExtract.SuspendLayout();
            this.tpView.SuspendLayout();
            this.tpOptions.SuspendLayout();
            this.panel16.SuspendLayout();
            this.panel17.SuspendLayout();
            this.tpAbout.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmCopyPaste
            // 
            this.cmCopyPaste.MenuItems.Add(this.miUndo);
            this.cmCopyPaste.MenuItems.Add(this.miCut);
            this.cmCopyPaste.MenuItems.Add(this.miCopy);
            this.cmCopyPaste.MenuItems.Add(this.miPaste);
            this.cmCopyPaste.MenuItems.Add(this.miClear);
            this.cmCopyPaste.Popup += new System.EventHandler(this.cmCopyPaste_Popup);
            // 
            // miUndo
            // 
            this.miUndo.Text = "Undo";
            this.miUndo.Click += new System.EventHandler(this.miUndo_Click);
            // 
            // miCut
            // 
            this.miCut.Text = "Cut";
            this.miCut.Click += new System.EventHandler(this.miCut_Click);
            // 
            // miCopy
            // 
            this.miCopy.Text = "Copy";
            this.miCopy.Click += new System.EventHandler(this.miCopy_Click);
            // 
            // miPaste
            // 
            this.miPaste.Text = "Paste";
            this.miPaste.Click += new System.EventHandler(this.miPaste_Click);
            // 
            // miClear
            // 
            this.miClear.Text = "Clear";
            this.miClear.Click += new System.EventHandler(this.miClear_Click);
            // 
            // cmExtractListBox
            // 
            this.cmExtractListBox.MenuItems.Add(this.miExtractSelectAll);
            this.cmExtractListBox.MenuItems.Add(this.miExtractSelectNone);
            this.cmExtractListBox.MenuItems.Add(this.miExtractInvert);
            this.cmExtractListBox.MenuItems.Add(this.miExtractRefresh);
            // 
            // miExtractSelectAll
            // 
            this.miExtractSelectAll.Text = "Select All";
            this.miExtractSelectAll.Click += new System.EventHandler(this.miExtractSelectAll_Click);
            // 
            // miExtractSelectNone
            // 
            this.miExtractSelectNone.Text = "Select None";
            this.miExtractSelectNone.Click += new System.EventHandler(this.miExtractSelectNone_Click);
            // 
            // miExtractInvert
            // 
            this.miExtractInvert.Text = "Invert";
            this.miExtractInvert.Click += new System.EventHandler(this.miExtractInvert_Click);
            // 
            // miExtractRefresh
            // 
            this.miExtractRefresh.Text = "Refresh";
            this.miExtractRefresh.Click += new System.EventHandler(this.miExtractRefresh_Click);
            // 
            // cmViewBox
            // 
            this.cmViewBox.MenuItems.Add(this.miViewSelectAll);
            this.cmViewBox.MenuItems.Add(this.miViewSelectNone);
            this.cmViewBox.MenuItems.Add(this.miViewInvert);
            this.cmViewBox.MenuItems.Add(this.miViewRefresh);
            this.cmViewBox.MenuItems.Add(this.miViewClear);
            this.cmViewBox.MenuItems.Add(this.miViewDelete);
            // 
            // miViewSelectAll
            // 
            this.miViewSelectAll.Text = "Select All";
            this.miViewSelectAll.Click += new System.EventHandler(this.miViewSelectAll_Click);
            // 
            // miViewSelectNone
            // 
            this.miViewSelectNone.Text = "Select None";
            this.miViewSelectNone.Click += new System.EventHandler(this.miViewSelectNone_Click);
            // 
            // miViewInvert
            // 
            this.miViewInvert.Text = "Invert";
            this.miViewInvert.Click += new System.EventHandler(this.miViewInvert_Click);
            // 
            // miViewRefresh
            // 
            this.miViewRefresh.Text = "Refresh";
            this.miViewRefresh.Click += new System.EventHandler(this.miViewRefresh_Click);
            // 
            // miViewClear
            // 
            this.miViewClear.Text = "Clear";
            this.miViewClear.Click += new System.EventHandler(this.miViewClear_Click);
            // 
            // miViewDelete
            // 
            this.miViewDelete.Text = "Delete";
            this.miViewDelete.Click += new System.EventHandler(this.miViewDelete_Click);
            // 
            // imageList1
            // 
            this.imageList1.Images.Clear();
            this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource"))));
            this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource1"))));
            this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource2"))));
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.tcMain);
            this.pnlMain.Location = new System.Drawing.Point(0, 26);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(240, 242);
            // 
            // tcMain
            // 
            this.tcMain.Controls.Add(this.tpCompress);
            this.tcMain.Controls.Add(this.tpExtract);
            this.tcMain.Controls.Add(this.tpView);
            this.tcMain.Controls.Add(this.tpOptions);
            this.tcMain.Controls.Add(this.tpAbout);
            this.tcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcMain.Location = new System.Drawing.Point(0, 0);
            this.tcMain.Name = "tcMain";
            this.tcMain.SelectedIndex = 0;
            this.tcMain.Size = new System.Drawing.Size(240, 242);
            this.tcMain.TabIndex = 1;
            // 
            // tpCompress
            // 
            this.tpCompress.BackColor = System.Drawing.Color.White;
            this.tpCompress.Controls.Add(this.cbBackup);
            this.tpCompress.Controls.Add(this.label12);
            this.tpCompress.Controls.Add(this.panel10);
            this.tpCompress.Controls.Add(this.btnCompressOpen);
            this.tpCompress.Controls.Add(this.btnCompressSave);
            this.tpCompress.Controls.Add(this.btnCompress);
            this.tpCompress.Controls.Add(this.panel2);
            this.tpCompress.Controls.Add(this.label2);
            this.tpCompress.Controls.Add(this.label1);
            this.tpCompress.Controls.Add(this.txtCompressSave);
            this.tpCompress.Controls.Add(this.txtCompressOpen);
            this.tpCompress.Location = new System.Drawing.Point(0, 0);
            this.tpCompress.Name = "tpCompress";
            this.tpCompress.Size = new System.Drawing.Size(240, 219);
            this.tpCompress.Text = "Compress";
            // 
            // cbBackup
            // 
            this.cbBackup.Location = new System.Drawing.Point(8, 86);
            this.cbBackup.Name = "cbBackup";
            this.cbBackup.Size = new System.Drawing.Size(125, 16);
            this.cbBackup.TabIndex = 29;
            this.cbBackup.Text = "Backup mode";
            this.cbBackup.CheckStateChanged += new System.EventHandler(this.cbBackup_CheckStateChanged);
            // 
            // label12
            // 
            this.label12.ForeColor = System.Drawing.Color.SteelBlue;
            this.label12.Location = new System.Drawing.Point(18, 101);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(50, 16);
            this.label12.Text = "Settings";
            // 
            // panel10
            // 
            this.panel10.BackColor = System.Drawing.Color.DarkGray;
            this.panel10.Controls.Add(this.panel11);
            this.panel10.Location = new System.Drawing.Point(10, 111);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(222, 102);
            // 
            // panel11
            // 
            this.panel11.BackColor = System.Drawing.Color.White;
            this.panel11.Controls.Add(this.cboCompression);
            this.panel11.Controls.Add(this.cbUseRootDirectory);
            this.panel11.Controls.Add(this.lblCompression);
            this.panel11.Controls.Add(this.cbIncludeSubDirectories);
            this.panel11.Location = new System.Drawing.Point(1, 1);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(220, 100);
            // 
            // cboCompression
            // 
            this.cboCompression.Items.Add("Maximum (Slowest)");
            this.cboCompression.Items.Add("Normal");
            this.cboCompression.Items.Add("Fast");
            this.cboCompression.Items.Add("Super Fast");
            this.cboCompression.Items.Add("None");
            this.cboCompression.Location = new System.Drawing.Point(16, 69);
            this.cboCompression.Name = "cboCompression";
            this.cboCompression.Size = new System.Drawing.Size(136, 22);
            this.cboCompression.TabIndex = 0;
            this.cboCompression.SelectedIndexChanged += new System.EventHandler(this.cboCompression_SelectedIndexChanged);
            // 
            // cbUseRootDirectory
            // 
            this.cbUseRootDirectory.Checked = true;
            this.cbUseRootDirectory.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbUseRootDirectory.Location = new System.Drawing.Point(17, 32);
            this.cbUseRootDirectory.Name = "cbUseRootDirectory";
            this.cbUseRootDirectory.Size = new System.Drawing.Size(179, 16);
            this.cbUseRootDirectory.TabIndex = 2;
            this.cbUseRootDirectory.Text = "Save path info";
            this.cbUseRootDirectory.CheckStateChanged += new System.EventHandler(this.cbUseRootDirectory_CheckStateChanged);
            // 
            // lblCompression
            // 
            this.lblCompression.Location = new System.Drawing.Point(16, 53);
            this.lblCompression.Name = "lblCompression";
            this.lblCompression.Size = new System.Drawing.Size(128, 16);
            this.lblCompression.Text = "Compression:";
            // 
            // cbIncludeSubDirectories
            // 
            this.cbIncludeSubDirectories.Checked = true;
            this.cbIncludeSubDirectories.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbIncludeSubDirectories.Location = new System.Drawing.Point(17, 13);
            this.cbIncludeSubDirectories.Name = "cbIncludeSubDirectories";
            this.cbIncludeSubDirectories.Size = new System.Drawing.Size(179, 16);
            this.cbIncludeSubDirectories.TabIndex = 3;
            this.cbIncludeSubDirectories.Text = "Include sub folders";
            this.cbIncludeSubDirectories.CheckStateChanged += new System.EventHandler(this.cbIncludeSubDirectories_CheckStateChanged);
            // 
            // btnCompressOpen
            // 
            this.btnCompressOpen.BackDownColor = System.Drawing.Color.White;
            this.btnCompressOpen.DrawGradient = false;
            this.btnCompressOpen.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btnCompressOpen.ForeColorDisabled = System.Drawing.Color.Gray;
            this.btnCompressOpen.ForeDownColor = System.Drawing.Color.Black;
            this.btnCompressOpen.GradientDirection = NORSALIO.ColorButton.Direction.Vertical;
            this.btnCompressOpen.Icon = null;
            this.btnCompressOpen.IconMargin = 3;
            this.btnCompressOpen.IconShift = true;
            this.btnCompressOpen.IconTextSpace = 3;
            this.btnCompressOpen.ImageDown = ((Bitmap)(resources.GetObject("btnCompressOpen.ImageDown")));
            this.btnCompressOpen.ImageUp = ((Bitmap)(resources.GetObject("btnCompressOpen.ImageUp")));
            this.btnCompressOpen.Location = new System.Drawing.Point(212, 19);
            this.btnCompressOpen.Name = "btnCompressOpen";
            this.btnCompressOpen.Shape = NORSALIO.ColorButton.ButtonShape.Rectangle;
            this.btnCompressOpen.Size = new System.Drawing.Size(20, 20);
            this.btnCompressOpen.TabIndex = 25;
            this.btnCompressOpen.Text = "...";
            this.btnCompressOpen.TextShift = true;
            this.btnCompressOpen.TransparentIcon = true;
            this.btnCompressOpen.TransparentImage = true;
            this.btnCompressOpen.Click += new System.EventHandler(this.btnCompressOpen_Click);
            // 
            // btnCompressSave
            // 
            this.btnCompressSave.BackDownColor = System.Drawing.Color.White;
            this.btnCompressSave.DrawGradient = false;
            this.btnCompressSave.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btnCompressSave.ForeColorDisabled = System.Drawing.Color.Gray;
            this.btnCompressSave.ForeDownColor = System.Drawing.Color.Black;
            this.btnCompressSave.GradientDirection = NORSALIO.ColorButton.Direction.Vertical;
            this.btnCompressSave.Icon = null;
            this.btnCompressSave.IconMargin = 3;
            this.btnCompressSave.IconShift = true;
            this.btnCompressSave.IconTextSpace = 3;
            this.btnCompressSave.ImageDown = ((Bitmap)(resources.GetObject("btnCompressSave.ImageDown")));
            this.btnCompressSave.ImageUp = ((Bitmap)(resources.GetObject("btnCompressSave.ImageUp")));
            this.btnCompressSave.Location = new System.Drawing.Point(212, 59);
            this.btnCompressSave.Name = "btnCompressSave";
            this.btnCompressSave.Shape = NORSALIO.ColorButton.ButtonShape.Rectangle;
            this.btnCompressSave.Size = new System.Drawing.Size(20, 20);
            this.btnCompressSave.TabIndex = 24;
            this.btnCompressSave.Text = "...";
            this.btnCompressSave.TextShift = true;
            this.btnCompressSave.TransparentIcon = true;
            this.btnCompressSave.TransparentImage = true;
            this.btnCompressSave.Click += new System.EventHandler(this.btnCompressSave_Click);
            // 
            // btnCompress
            // 
            this.btnCompress.BackDownColor = System.Drawing.Color.Black;
            this.btnCompress.DrawGradient = false;
            this.btnCompress.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btnCompress.ForeColor = System.Drawing.Color.Black;
            this.btnCompress.ForeColorDisabled = System.Drawing.Color.Gray;
            this.btnCompress.ForeDownColor = System.Drawing.Color.Black;
            this.btnCompress.GradientDirection = NORSALIO.ColorButton.Direction.Vertical;
            this.btnCompress.Icon = ((Bitmap)(resources.GetObject("btnCompress.Icon")));
            this.btnCompress.IconMargin = 4;
            this.btnCompress.IconShift = true;
            this.btnCompress.IconTextSpace = 6;
            this.btnCompress.ImageDown = ((Bitmap)(resources.GetObject("btnCompress.ImageDown")));
            this.btnCompress.ImageUp = ((Bitmap)(resources.GetObject("btnCompress.ImageUp")));
            this.btnCompress.Location = new System.Drawing.Point(136, 84);
            this.btnCompress.Name = "btnCompress";
            this.btnCompress.Shape = NORSALIO.ColorButton.ButtonShape.Rectangle;
            this.btnCompress.Size = new System.Drawing.Size(96, 20);
            this.btnCompress.TabIndex = 16;
            this.btnCompress.Text = "Compress";
            this.btnCompress.TextShift = true;
            this.btnCompress.TransparentIcon = true;
            this.btnCompress.TransparentImage = true;
            this.btnCompress.Click += new System.EventHandler(this.btnCompress_Click);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Black;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(243, 1);
            // 
            // label2
            // 
            this.label2.ForeColor = System.Drawing.Color.SteelBlue;
            this.label2.Location = new System.Drawing.Point(9, 43);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(168, 16);
            this.label2.Text = "Output .zip archive:";
            // 
            // label1
            // 
            this.label1.ForeColor = System.Drawing.Color.SteelBlue;
            this.label1.Location = new System.Drawing.Point(9, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(208, 16);
            this.label1.Text = "File/Directory to compress:";
            // 
            // txtCompressSave
            // 
            this.txtCompressSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.txtCompressSave.ContextMenu = this.cmCopyPaste;
            this.txtCompressSave.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtCompressSave.Location = new System.Drawing.Point(8, 59);
            this.txtCompressSave.Name = "txtCompressSave";
            this.txtCompressSave.Size = new System.Drawing.Size(198, 21);
            this.txtCompressSave.TabIndex = 8;
            this.txtCompressSave.TextChanged += new System.EventHandler(this.txtCompressSave_TextChanged);
            // 
            // txtCompressOpen
            // 
            this.txtCompressOpen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.txtCompressOpen.ContextMenu = this.cmCopyPaste;
            this.txtCompressOpen.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtCompressOpen.Location = new System.Drawing.Point(9, 19);
            this.txtCompressOpen.Name = "txtCompressOpen";
            this.txtCompressOpen.Size = new System.Drawing.Size(198, 21);
            this.txtCompressOpen.TabIndex = 9;
            this.txtCompressOpen.TextChanged += new System.EventHandler(this.txtCompressOpen_TextChanged);
            // 
            // tpExtract
            // 
            this.tpExtract.BackColor = System.Drawing.Color.White;
            this.tpExtract.Controls.Add(this.cboExtract);
            this.tpExtract.Controls.Add(this.btnExtract);
            this.tpExtract.Controls.Add(this.btnExtractOpen);
            this.tpExtract.Controls.Add(this.btnExtractSave);
            this.tpExtract.Controls.Add(this.panel1);
            this.tpExtract.Controls.Add(this.label5);
            this.tpExtract.Controls.Add(this.label6);
            this.tpExtract.Controls.Add(this.txtExtractSave);
            this.tpExtract.Controls.Add(this.txtExtractOpen);
            this.tpExtract.Controls.Add(this.lvExtract);
            this.tpExtract.Location = new System.Drawing.Point(0, 0);
            this.tpExtract.Name = "tpExtract";
            this.tpExtract.Size = new System.Drawing.Size(232, 216);
            this.tpExtract.Text = "Extract";
            // 
            // cboExtract
            // 
            this.cboExtract.Items.Add("Extract All");
            this.cboExtract.Items.Add("Extract Selective");
            this.cboExtract.Items.Add("Restore");
            this.cboExtract.Items.Add("Restore Selective ");
            this.cboExtract.Location = new System.Drawing.Point(8, 84);
            this.cboExtract.Name = "cboExtract";
            this.cboExtract.Size = new System.Drawing.Size(122, 22);
            this.cboExtract.TabIndex = 34;
            this.cboExtract.SelectedIndexChanged += new System.EventHandler(this.cboExtract_SelectedIndexChanged);
            // 
            // btnExtract
            // 
            this.btnExtract.BackDownColor = System.Drawing.Color.Black;
            this.btnExtract.DrawGradient = false;
            this.btnExtract.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btnExtract.ForeColor = System.Drawing.Color.Black;
            this.btnExtract.ForeColorDisabled = System.Drawing.Color.Gray;
            this.btnExtract.ForeDownColor = System.Drawing.Color.Black;
            this.btnExtract.GradientDirection = NORSALIO.ColorButton.Direction.Vertical;
            this.btnExtract.Icon = ((Bitmap)(resources.GetObject("btnExtract.Icon")));
            this.btnExtract.IconMargin = 4;
            this.btnExtract.IconShift = true;
            this.btnExtract.IconTextSpace = 6;
            this.btnExtract.ImageDown = ((Bitmap)(resources.GetObject("btnExtract.ImageDown")));
            this.btnExtract.ImageUp = ((Bitmap)(resources.GetObject("btnExtract.ImageUp")));
            this.btnExtract.Location = new System.Drawing.Point(136, 84);
            this.btnExtract.Name = "btnExtract";
            this.btnExtract.Shape = NORSALIO.ColorButton.ButtonShape.Rectangle;
            this.btnExtract.Size = new System.Drawing.Size(96, 20);
            this.btnExtract.TabIndex = 27;
            this.btnExtract.Text = "Extract";
            this.btnExtract.TextShift = true;
            this.btnExtract.TransparentIcon = true;
            this.btnExtract.TransparentImage = true;
            this.btnExtract.Click += new System.EventHandler(this.btnExtract_Click);
            // 
            // btnExtractOpen
            // 
            this.btnExtractOpen.BackDownColor = System.Drawing.Color.White;
            this.btnExtractOpen.DrawGradient = false;
            this.btnExtractOpen.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btnExtractOpen.ForeColorDisabled = System.Drawing.Color.Gray;
            this.btnExtractOpen.ForeDownColor = System.Drawing.Color.Black;
            this.btnExtractOpen.GradientDirection = NORSALIO.ColorButton.Direction.Vertical;
            this.btnExtractOpen.Icon = null;
            this.btnExtractOpen.IconMargin = 3;
            this.btnExtractOpen.IconShift = true;
            this.btnExtractOpen.IconTextSpace = 3;
            this.btnExtractOpen.ImageDown = ((Bitmap)(resources.GetObject("btnExtractOpen.ImageDown")));
            this.btnExtractOpen.ImageUp = ((Bitmap)(resources.GetObject("btnExtractOpen.ImageUp")));
            this.btnExtractOpen.Location = new System.Drawing.Point(212, 19);
            this.btnExtractOpen.Name = "btnExtractOpen";
            this.btnExtractOpen.Shape = NORSALIO.ColorButton.ButtonShape.Rectangle;
            this.btnExtractOpen.Size = new System.Drawing.Size(20, 20);
            this.btnExtractOpen.TabIndex = 26;
            this.btnExtractOpen.Text = "...";
            this.btnExtractOpen.TextShift = true;
            this.btnExtractOpen.TransparentIcon = true;
            this.btnExtractOpen.TransparentImage = true;
            this.btnExtractOpen.Click += new System.EventHandler(this.btnExtractOpen_Click);
            // 
            // btnExtractSave
            // 
            this.btnExtractSave.BackDownColor = System.Drawing.Color.White;
            this.btnExtractSave.DrawGradient = false;
            this.btnExtractSave.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btnExtractSave.ForeColorDisabled = System.Drawing.Color.Gray;
            this.btnExtractSave.ForeDownColor = System.Drawing.Color.Black;
            this.btnExtractSave.GradientDirection = NORSALIO.ColorButton.Direction.Vertical;
            this.btnExtractSave.Icon = null;
            this.btnExtractSave.IconMargin = 3;
            this.btnExtractSave.IconShift = true;
            this.btnExtractSave.IconTextSpace = 3;
            this.btnExtractSave.ImageDown = ((Bitmap)(resources.GetObject("btnExtractSave.ImageDown")));
            this.btnExtractSave.ImageUp = ((Bitmap)(resources.GetObject("btnExtractSave.ImageUp")));
            this.btnExtractSave.Location = new System.Drawing.Point(212, 59);
            this.btnExtractSave.Name = "btnExtractSave";
            this.btnExtractSave.Shape = NORSALIO.ColorButton.ButtonShape.Rectangle;
            this.btnExtractSave.Size = new System.Drawing.Size(20, 20);
            this.btnExtractSave.TabIndex = 25;
            this.btnExtractSave.Text = "...";
            this.btnExtractSave.TextShift = true;
            this.btnExtractSave.TransparentIcon = true;
            this.btnExtractSave.TransparentImage = true;
            this.btnExtractSave.Click += new System.EventHandler(this.btnExtractSave_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Black;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(245, 1);
            // 
            // label5
            // 
            this.label5.ForeColor = System.Drawing.Color.SteelBlue;
            this.label5.Location = new System.Drawing.Point(9, 43);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(168, 16);
            this.label5.Text = "Output directory:";
            // 
            // label6
            // 
            this.label6.ForeColor = System.Drawing.Color.SteelBlue;
            this.label6.Location = new System.Drawing.Point(9, 3);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(208, 16);
            this.label6.Text = "Archive to extract:";
            // 
            // txtExtractSave
            // 
            this.txtExtractSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.txtExtractSave.ContextMenu = this.cmCopyPaste;
            this.txtExtractSave.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtExtractSave.Location = new System.Drawing.Point(8, 59);
            this.txtExtractSave.Name = "txtExtractSave";
            this.txtExtractSave.Size = new System.Drawing.Size(190, 21);
            this.txtExtractSave.TabIndex = 10;
            this.txtExtractSave.TextChanged += new System.EventHandler(this.txtExtractSave_TextChanged);
            // 
            // txtExtractOpen
            // 
            this.txtExtractOpen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.txtExtractOpen.ContextMenu = this.cmCopyPaste;
            this.txtExtractOpen.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtExtractOpen.Location = new System.Drawing.Point(9, 19);
            this.txtExtractOpen.Name = "txtExtractOpen";
            this.txtExtractOpen.Size = new System.Drawing.Size(190, 21);
            this.txtExtractOpen.TabIndex = 11;
            this.txtExtractOpen.TextChanged += new System.EventHandler(this.txtExtractOpen_TextChanged);
            // 
            // lvExtract
            // 
            this.lvExtract.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvExtract.CheckBoxes = true;
            this.lvExtract.Columns.Add(this.columnHeader1);
            this.lvExtract.ContextMenu = this.cmExtractListBox;
            this.lvExtract.FullRowSelect = true;
            this.lvExtract.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvExtract.Location = new System.Drawing.Point(0, 109);
            this.lvExtract.Name = "lvExtract";
            this.lvExtract.Size = new System.Drawing.Size(232, 107);
            this.lvExtract.TabIndex = 2;
            this.lvExtract.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "File";
            this.columnHeader1.Width = 100;
            // 
            // tpView
            // 
            this.tpView.BackColor = System.Drawing.Color.White;
            this.tpView.Controls.Add(this.btnViewArchive);
            this.tpView.Controls.Add(this.label11);
            this.tpView.Controls.Add(this.txtOpenArchive);
            this.tpView.Controls.Add(this.panel5);
            this.tpView.Controls.Add(this.lvViewArchive);
            this.tpView.Location = new System.Drawing.Point(0, 0);
            this.tpView.Name = "tpView";
            this.tpView.Size = new System.Drawing.Size(240, 219);
            this.tpView.Text = "View";
            // 
            // btnViewArchive
            // 
            this.btnViewArchive.BackDownColor = System.Drawing.Color.White;
            this.btnViewArchive.DrawGradient = false;
            this.btnViewArchive.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btnViewArchive.ForeColorDisabled = System.Drawing.Color.Gray;
            this.btnViewArchive.ForeDownColor = System.Drawing.Color.Black;
            this.btnViewArchive.GradientDirection = NORSALIO.ColorButton.Direction.Vertical;
            this.btnViewArchive.Icon = null;
            this.btnViewArchive.IconMargin = 3;
            this.btnViewArchive.IconShift = true;
            this.btnViewArchive.IconTextSpace = 3;
            this.btnViewArchive.ImageDown = ((Bitmap)(resources.GetObject("btnViewArchive.ImageDown")));
            this.btnViewArchive.ImageUp = ((Bitmap)(resources.GetObject("btnViewArchive.ImageUp")));
            this.btnViewArchive.Location = new System.Drawing.Point(212, 19);
            this.btnViewArchive.Name = "btnViewArchive";
            this.btnViewArchive.Shape = NORSALIO.ColorButton.ButtonShape.Rectangle;
            this.btnViewArchive.Size = new System.Drawing.Size(20, 20);
            this.btnViewArchive.TabIndex = 27;
            this.btnViewArchive.Text = "...";
            this.btnViewArchive.TextShift = true;
            this.btnViewArchive.TransparentIcon = true;
            this.btnViewArchive.TransparentImage = true;
            this.btnViewArchive.Click += new System.EventHandler(this.btnViewArchive_Click);
            // 
            // label11
            // 
            this.label11.ForeColor = System.Drawing.Color.SteelBlue;
            this.label11.Location = new System.Drawing.Point(9, 3);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(208, 16);
            this.label11.Text = "Archive to view";
            // 
            // txtOpenArchive
            // 
            this.txtOpenArchive.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.txtOpenArchive.ContextMenu = this.cmCopyPaste;
            this.txtOpenArchive.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtOpenArchive.Location = new System.Drawing.Point(9, 19);
            this.txtOpenArchive.Name = "txtOpenArchive";
            this.txtOpenArchive.Size = new System.Drawing.Size(198, 21);
            this.txtOpenArchive.TabIndex = 3;
            this.txtOpenArchive.TextChanged += new System.EventHandler(this.txtOpenArchive_TextChanged);
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.Black;
            this.panel5.Location = new System.Drawing.Point(0, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(245, 1);
            // 
            // lvViewArchive
            // 
            this.lvViewArchive.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvViewArchive.CheckBoxes = true;
            this.lvViewArchive.Columns.Add(this.colFile);
            this.lvViewArchive.Columns.Add(this.colSize);
            this.lvViewArchive.Columns.Add(this.colCompressed);
            this.lvViewArchive.Columns.Add(this.colRatio);
            this.lvViewArchive.Columns.Add(this.colDate);
            this.lvViewArchive.Columns.Add(this.colPath);
            this.lvViewArchive.ContextMenu = this.cmViewBox;
            this.lvViewArchive.FullRowSelect = true;
            this.lvViewArchive.Location = new System.Drawing.Point(0, 43);
            this.lvViewArchive.Name = "lvViewArchive";
            this.lvViewArchive.Size = new System.Drawing.Size(240, 176);
            this.lvViewArchive.TabIndex = 6;
            this.lvViewArchive.View = System.Windows.Forms.View.Details;
            this.lvViewArchive.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvViewArchive_ColumnClick);
            // 
            // colFile
            // 
            this.colFile.Text = "File";
            this.colFile.Width = 60;
            // 
            // colSize
            // 
            this.colSize.Text = "Size(kb)";
            this.colSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.colSize.Width = 60;
            // 
            // colCompressed
            // 
            this.colCompressed.Text = "Zip(kb)";
            this.colCompressed.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.colCompressed.Width = 60;
            // 
            // colRatio
            // 
            this.colRatio.Text = "Ratio";
            this.colRatio.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.colRatio.Width = 45;
            // 
            // colDate
            // 
            this.colDate.Text = "Date";
            this.colDate.Width = 80;
            // 
            // colPath
            // 
            this.colPath.Text = "Path";
            this.colPath.Width = 60;
            // 
            // tpOptions
            // 
            this.tpOptions.BackColor = System.Drawing.Color.White;
            this.tpOptions.Controls.Add(this.label16);
            this.tpOptions.Controls.Add(this.panel16);
            this.tpOptions.Controls.Add(this.panel12);
            this.tpOptions.Location = new System.Drawing.Point(0, 0);
            this.tpOptions.Name = "tpOptions";
            this.tpOptions.Size = new System.Drawing.Size(232, 216);
            this.tpOptions.Text = "Options";
            // 
            // label16
            // 
            this.label16.ForeColor = System.Drawing.Color.SteelBlue;
            this.label16.Location = new System.Drawing.Point(17, 7);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(50, 16);
            this.label16.Text = " System";
            // 
            // panel16
            // 
            this.panel16.BackColor = System.Drawing.Color.DarkGray;
            this.panel16.Controls.Add(this.panel17);
            this.panel16.Location = new System.Drawing.Point(10, 15);
            this.panel16.Name = "panel16";
            this.panel16.Size = new System.Drawing.Size(221, 33);
            // 
            // panel17
            // 
            this.panel17.BackColor = System.Drawing.Color.White;
            this.panel17.Controls.Add(this.cbAssociateZip);
            this.panel17.Controls.Add(this.cbShowInExplorer);
            this.panel17.Location = new System.Drawing.Point(1, 1);
            this.panel17.Name = "panel17";
            this.panel17.Size = new System.Drawing.Size(219, 31);
            // 
            // cbAssociateZip
            // 
            this.cbAssociateZip.Checked = true;
            this.cbAssociateZip.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbAssociateZip.Location = new System.Drawing.Point(16, 9);
            this.cbAssociateZip.Name = "cbAssociateZip";
            this.cbAssociateZip.Size = new System.Drawing.Size(130, 16);
            this.cbAssociateZip.TabIndex = 0;
            this.cbAssociateZip.Text = "Associate .zip files";
            this.cbAssociateZip.CheckStateChanged += new System.EventHandler(this.cbAssociateZip_CheckStateChanged);
            // 
            // cbShowInExplorer
            // 
            this.cbShowInExplorer.Checked = true;
            this.cbShowInExplorer.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbShowInExplorer.Location = new System.Drawing.Point(152, 8);
            this.cbShowInExplorer.Name = "cbShowInExplorer";
            this.cbShowInExplorer.Size = new System.Drawing.Size(168, 16);
            this.cbShowInExplorer.TabIndex = 1;
            this.cbShowInExplorer.Text = "Show in explorer menu";
            this.cbShowInExplorer.Visible = false;
            // 
            // panel12
            // 
            this.panel12.BackColor = System.Drawing.Color.Black;
            this.panel12.Location = new System.Drawing.Point(0, 0);
            this.panel12.Name = "panel12";
            this.panel12.Size = new System.Drawing.Size(245, 1);
            // 
            // tpAbout
            // 
            this.tpAbout.BackColor = System.Drawing.Color.White;
            this.tpAbout.Controls.Add(this.label15);
            this.tpAbout.Controls.Add(this.label10);
            this.tpAbout.Controls.Add(this.panel3);
            this.tpAbout.Controls.Add(this.label9);
            this.tpAbout.Controls.Add(this.label8);
            this.tpAbout.Controls.Add(this.label4);
            this.tpAbout.Controls.Add(this.label3);
            this.tpAbout.Controls.Add(this.label7);
            this.tpAbout.Controls.Add(this.panel4);
            this.tpAbout.Location = new System.Drawing.Point(0, 0);
            this.tpAbout.Name = "tpAbout";
            this.tpAbout.Size = new System.Drawing.Size(232, 216);
            this.tpAbout.Text = "About";
            // 
            // label15
            // 
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular);
            this.label15.ForeColor = System.Drawing.Color.SteelBlue;
            this.label15.Location = new System.Drawing.Point(-1, 160);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(240, 16);
            this.label15.Text = "by Jane Doe";
            this.label15.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label10
            // 
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.label10.ForeColor = System.Drawing.Color.SteelBlue;
            this.label10.Location = new System.Drawing.Point(0, 144);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(240, 16);
            this.label10.Text = "www.archiver.example";
            this.label10.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Black;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(245, 1);
            // 
            // label9
            // 
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular);
            this.label9.ForeColor = System.Drawing.Color.SteelBlue;
            this.label9.Location = new System.Drawing.Point(0, 180);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(240, 16);
            this.label9.Text = "Feedback Welcome";
            this.label9.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular);
            this.label8.ForeColor = System.Drawing.Color.SteelBlue;
            this.label8.Location = new System.Drawing.Point(0, 124);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(240, 16);
            this.label8.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular);
            this.label4.ForeColor = System.Drawing.Color.SteelBlue;
            this.label4.Location = new System.Drawing.Point(0, 196);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(240, 16);
            this.label4.Text = "feedback@archiver.example";
            this.label4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular);
            this.label3.ForeColor = System.Drawing.Color.SteelBlue;
            this.label3.Location = new System.Drawing.Point(0, 108);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(240, 16);
            this.label3.Text = "v 1.5.0 - 8th September 2006";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label7
            // 
            this.label7.ForeColor = System.Drawing.Color.SteelBlue;
            this.label7.Location = new System.Drawing.Point(9, 13);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(219, 88);
            this.label7.Text = "This software is provided \'as-is\', without any expressed or implied warranty. In " +
                "no event will the author(s) be held liable for any damages arising from the use " +
                "of this software.";
            this.label7.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.DarkGray;
            this.panel4.Location = new System.Drawing.Point(8, 12);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(221, 90);
            // 
            // pbHeader
            // 
            this.pbHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pbHeader.Image = ((System.Drawing.Image)(resources.GetObject("pbHeader.Image")));
            this.pbHeader.Location = new System.Drawing.Point(-8, 0);
            this.pbHeader.Name = "pbHeader";
            this.pbHeader.Size = new System.Drawing.Size(256, 26);
            this.pbHeader.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // panel8
            // 
            this.panel8.BackColor = System.Drawing.Color.Black;
            this.panel8.Location = new System.Drawing.Point(-8, 26);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(245, 1);
            // 
            // frmMain
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.pbHeader);
            this.Controls.Add(this.panel8);
            this.Controls.Add(this.pnlMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "frmMain";
            this.Text = "AlvoDex";
            this.Resize += new System.EventHandler(this.frmMain_Resize);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmMain_Closing);
            this.LostFocus += new System.EventHandler(this.frmMain_LostFocus);
            this.GotFocus += new System.EventHandler(this.frmMain_GotFocus);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.pnlMain.ResumeLayout(false);
            this.tcMain.ResumeLayout(false);
            this.tpCompress.ResumeLayout(false);
            this.panel10.ResumeLayout(false);
            this.panel11.ResumeLayout(false);
            this.tpExtract.ResumeLayout(false);
            this.tpView.ResumeLayout(false);
            this.tpOptions.ResumeLayout(false);
            this.panel16.ResumeLayout(false);
            this.panel17.ResumeLayout(false);
            this.tpAbout.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Main Methods
        /// <summary>
        /// Starts the form only with zero or one argument; with two or more it returns without
        /// showing anything.
        /// </summary>
        static void Main(string[] args)
        {
            if (args.Length <= 1)
            {
                Application.Run(new frmMain(args));
            }
        }
        /// <summary>
        /// Backup path of btnCompress_Click. Asks before replacing an existing archive at
        /// txtCompressSave.Text; when exactly one item was picked and it is a folder, appends every
        /// file under it, at any depth, to selectedFiles, then passes the whole list to
        /// cz.CreateBackup. Unlike Compress, the output path gets no .zip extension and no
        /// full-path normalising here.
        /// </summary>
        private void Backup()
        {
            // check to see if the archive exists
            if (File.Exists(txtCompressSave.Text))
                if (MessageBox.Show("Archive: " + Path.GetFileName(txtCompressSave.Text)+ " exists!\n" +
                "Overwrite?", "Backup", MessageBoxButtons.OKCancel, MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button1) == DialogResult.Cancel)
                    return;
                    
            Cursor.Current = Cursors.WaitCursor;
            // recurse directory for files            
            if (selectedFiles.Count == 1)
            {
                // Example: picking only a folder holding a.txt and sub\b.txt leaves selectedFiles
                // as the folder path, then a.txt, then sub\b.txt, because GetFilesFromDirectory
                // lists a folder's own files before recursing.
                if (Directory.Exists(selectedFiles[0].ToString()))
                    GetFilesFromDirectory(new DirectoryInfo(selectedFiles[0].ToString()));
            }
            cz.CreateBackup(selectedFiles, txtCompressSave.Text);
            Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// Depth-first walk that adds the full path of each file in di, then recurses into each sub
        /// folder; empty folders add nothing. Errors from GetFiles or GetDirectories are not caught
        /// here.
        /// </summary>
        private void GetFilesFromDirectory(DirectoryInfo di)
        {
            foreach (FileInfo fi in di.GetFiles())
                selectedFiles.Add(fi.FullName);

            foreach (DirectoryInfo dinfo in di.GetDirectories())
                GetFilesFromDirectory(dinfo);
        }
        /// <summary>
        /// Non-backup compress. Rewrites both text boxes in place (trailing separator trimmed, full
        /// paths, .zip added), which fires their TextChanged handlers and so updates ConfigFile
        /// too. It then checks the source and output folder, and when the archive already exists
        /// asks frmOverwriteAppendDialog whether to rebuild with the new source, overwrite, or
        /// cancel.
        /// </summary>
        private void Compress()
        {
            // remove any trailing directory seperator chars
            txtCompressOpen.Text = txtCompressOpen.Text.TrimEnd(Path.DirectorySeparatorChar);
            //get the full path for the files
            txtCompressOpen.Text = Path.GetFullPath(txtCompressOpen.Text);
            // validate file to open
            if (!File.Exists(txtCompressOpen.Text) && !Directory.Exists(txtCompressOpen.Text))
            {
                MessageBox.Show("Unable to find file/folder: " + txtCompressOpen.Text,
                    "Compress", MessageBoxButtons.OK, MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button1);
                return;
            }
            // add a .zip extention if it does not exist
            if (Path.GetExtension(txtCompressSave.Text).ToLower() != ".zip") txtCompressSave.Text += ".zip";
            // get the full path for the archive
            txtCompressSave.Text = Path.GetFullPath(txtCompressSave.Text);
            // validate output directory
            if (!Directory.Exists(Path.GetDirectoryName(txtCompressSave.Text)))
            {
                // Reached after the extension check, so backup becomes backup.zip while Backup.ZIP
                // stays as is thanks to ToLower; the folder is created only when the user presses
                // OK.
                if (MessageBox.Show("Output folder: " + Path.GetDirectoryName(txtCompressSave.Text) +
                    " does not exist. \n Create it?", "Compress", MessageBoxButtons.OKCancel, MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button1) == DialogResult.OK)
                    Directory.CreateDirectory(Path.GetDirectoryName(txtCompressSave.Text));
                else
                    return;
            }
            // Called before the rebuild branch below, which extracts the old archive into
            // FileFunc.GetTempDir().
            FileFunc.SetUpTempDir();
            // check to see if zip exists
            if (File.Exists(txtCompressSave.Text))
            {
                Form dialog = new frmOverwriteAppendDialog(this, Path.GetFileName(txtCompressSave.Text));
                DialogResult result = dialog.ShowDialog();
                // Processes pending window messages so the area under the closed dialog is redrawn
                // before the long work below.
                Application.DoEvents();
                // No rebuilds the archive from its old entries plus the new source, Yes replaces
                // it, and Cancel or any other result leaves it untouched.
                switch (result)
                {
                    // rebuild archive
                    case DialogResult.No:
                        Cursor.Current = Cursors.WaitCursor;
                        //extract old archive
                        cz.ExtractArchive(txtCompressSave.Text, FileFunc.GetTempDir());
                        //prepare output dir for compression
                        if (File.Exists(txtCompressOpen.Text))
                        {
                            // A single file lands in the temp root; overwrite is true, so it
                            // replaces an extracted entry of the same name.
                            File.Copy(txtCompressOpen.Text, FileFunc.GetTempDir() + dirSepChar +
                                Path.GetFileName(txtCompressOpen.Text), true);
                        }
                        else if (Directory.Exists(txtCompressOpen.Text))
                        {
                            // Mirrors cz.UseRootDirectoryInArchive by hand, because
                            // CreateArchiveFromTempFolder turns root mode off while it builds.
                            if (cz.UseRootDirectoryInArchive)
                            {
                                // Copying to the temp folder under the source folder's name keeps
                                // that folder as a top-level entry; the earlier TrimEnd is what
                                // makes Path.GetFileName return the folder name, e.g. Pics from
                                // \My Documents\Pics\.
                                FileFunc.CopyDirectory(txtCompressOpen.Text, FileFunc.GetTempDir() + dirSepChar +
                                    Path.GetFileName(txtCompressOpen.Text), true);
                            }
                            else // dont use directory info in archve
                            {
                                // Without root mode the folder's files and sub folders go straight
                                // into the temp root, merging with the old entries at top level.
                                // Sub folders are copied whatever IncludeSubDirectories says, and
                                // the rebuild always includes them.
                                foreach (FileInfo file in new DirectoryInfo(txtCompressOpen.Text).GetFiles())
                                    File.Copy(file.FullName, FileFunc.GetTempDir() + dirSepChar + file.Name, true);
                                foreach (DirectoryInfo folder in new DirectoryInfo(txtCompressOpen.Text).GetDirectories())
                                    FileFunc.CopyDirectory(folder.FullName, FileFunc.GetTempDir() + dirSepChar + folder.Name,
                                       true);
                            }
                        }
                        //recompress to the archive
                        CreateArchiveFromTempFolder(txtCompressSave.Text);
                        Cursor.Current = Cursors.Default;
                        return;
                    // overwrite the existing archive
                    case DialogResult.Yes:
                        Cursor.Current = Cursors.WaitCursor;
                        // Stops and leaves the old archive in place when FileFunc.DeleteFile
                        // reports failure.
                        if (!FileFunc.DeleteFile(txtCompressSave.Text, true)) return;
                        cz.CreateArchive(txtCompressOpen.Text, txtCompressSave.Text);
                        Cursor.Current = Cursors.Default;
                        return;
                    case DialogResult.Cancel:
                        return;
                    default:
                        return;
                }
            }
            // No archive at the target yet, so it is built straight from the source with the
            // current cz options.
            Cursor.Current = Cursors.WaitCursor;
            cz.CreateArchive(txtCompressOpen.Text, txtCompressSave.Text);
            Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// Draws viewArchiveFileInfoList into lvViewArchive in its current order, so callers sort
        /// first, and it needs the list set. Each row holds name, size and compressed size in KB
        /// with two decimals, the saving as a whole percent, short date and the folder part of the
        /// entry name. Columns 0, 4 and 5 only ever widen from the widths ClearViewArchiveList
        /// resets.
        /// </summary>
        private void FillListViewWithArchive()
        {
            ClearViewArchiveList();

            double fileSizeCompressed, fileSizeUncompressed, fileCompRatio;
            string fileName, fileDate, filePath;
            double bytesInKb = 1024.0;
            double converRatio = 1.0;
            int iLen;
            // One Graphics object measures every string and is disposed after the loop.
            Graphics g = CreateGraphics();
            ListViewItem lvi;
            foreach (NORSALIO.ArchiveFileInfo afi in viewArchiveFileInfoList)
            {
                // file name
                fileName = Path.GetFileName(afi.FileName);
                iLen = (int)g.MeasureString(fileName, lvViewArchive.Font).Width;
                // Example: a 75-pixel name in the 60-pixel File column sets it to 115, the
                // measured width plus 40.
                if (iLen > lvViewArchive.Columns[0].Width)
                    lvViewArchive.Columns[0].Width = iLen + 40;
                lvi = new ListViewItem(fileName);
                lvViewArchive.Items.Add(lvi);

                // file size uncompressed
                fileSizeUncompressed = afi.FileSizeUncompressed / bytesInKb;
                lvi.SubItems.Add(fileSizeUncompressed.ToString("0.00"));

                // file size compressed
                fileSizeCompressed = afi.FileSizeCompressed / bytesInKb;
                lvi.SubItems.Add(fileSizeCompressed.ToString("0.00"));

                // file compression ratio
                fileCompRatio = fileSizeUncompressed > 0.0
                    ? (converRatio - fileSizeCompressed / fileSizeUncompressed) * 100 : 0.0;
                // Example: 100 KB stored as 30 KB gives (1 - 0.3) * 100 = 70%; an entry that grew
                // from 10 KB to 12 KB gives -20 and is clamped to 0%, and a zero-size file shows
                // 0% through the guard above.
                fileCompRatio = fileCompRatio < 0.0 ? 0.0 : fileCompRatio;
                lvi.SubItems.Add(fileCompRatio.ToString("0") + "%");

                // file date
                fileDate = afi.FileDate.ToShortDateString();
                iLen = (int)g.MeasureString(fileDate, lvViewArchive.Font).Width;
                // Date column widens to the text width plus 10 when a date is wider.
                if (iLen > lvViewArchive.Columns[4].Width)
                    lvViewArchive.Columns[4].Width = iLen + 10;
                lvi.SubItems.Add(fileDate);

                // file path                    
                filePath = Path.GetDirectoryName(afi.FileName);
                // The Path column adds its 20-pixel padding before comparing, unlike the File and
                // Date columns.
                iLen = (int)g.MeasureString(filePath, lvViewArchive.Font).Width + 20;
                if (iLen > lvViewArchive.Columns[5].Width)
                    lvViewArchive.Columns[5].Width = iLen;
                // An entry without a folder gives an empty string here, which miViewDelete_Click
                // uses to tell bare names from nested ones.
                lvi.SubItems.Add(filePath);
            }
            g.Dispose();
        }
        /// <summary>
        /// Empties the view and resets all six column widths; the Ratio column returns to 40 rather
        /// than the 45 set at design time.
        /// </summary>
        private void ClearViewArchiveList()
        {
            lvViewArchive.Items.Clear();
            lvViewArchive.Columns[0].Width = 60;
            lvViewArchive.Columns[1].Width = 60;
            lvViewArchive.Columns[2].Width = 60;
            lvViewArchive.Columns[3].Width = 40;
            lvViewArchive.Columns[4].Width = 80;
            lvViewArchive.Columns[5].Width = 60;
        }
        private void SizeTab()
        {
        }
        private void SetLogoVisible(bool val)
        {
            pbHeader.Visible = val;
        }
        /// <summary>
        /// Lists every entry of txtExtractOpen.Text in lvExtract, only while the Extract tab (index
        /// 1) is selected; otherwise the list is left as it was. The list is cleared before
        /// validation, so a bad path leaves it empty after ValidArchiveFile shows its message. The
        /// column starts at 100 pixels and widens to the widest name plus 40.
        /// </summary>
        private void FillExtractListView()
        {
            if (tcMain.SelectedIndex != 1) return;
            lvExtract.Items.Clear();
            if (!ValidArchiveFile(txtExtractOpen.Text))
                return;
            NORSALIO.ArchiveFileInfoList afil = new NORSALIO.ArchiveFileInfoList(txtExtractOpen.Text);
            Graphics g = CreateGraphics();
            int iLen = 0;
            lvExtract.Columns[0].Width = 100;
            ListViewItem lvItem;
            foreach (NORSALIO.ArchiveFileInfo afi in afil)
            {
                lvItem = new ListViewItem(afi.FileName);
                iLen = (int)g.MeasureString(afi.FileName, lvExtract.Font).Width + 40;
                if (iLen > lvExtract.Columns[0].Width)
                    lvExtract.Columns[0].Width = iLen;
                // Entries start checked, so a selective extract takes everything unless the user
                // unticks some.
                lvExtract.Items.Add(lvItem).Checked = true;
            }
            g.Dispose();
        }
        /// <summary>
        /// Shows a message and returns false when the file is missing (an empty path included) or
        /// cz.ValidateArchive rejects it; callers return at once on false, so the message is the
        /// only feedback.
        /// </summary>
        private bool ValidArchiveFile(string archivePath)
        {
            if (!File.Exists(archivePath))
            {
                MessageBox.Show("Unable to find file: " + archivePath,
                    "Validate Archive", MessageBoxButtons.OK, MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button1);
                return false;
            }
            if (!cz.ValidateArchive(archivePath))
            {
                MessageBox.Show("Selected file " + archivePath +
                    " is not valid .zip file", "Validate Archive",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning,
                    MessageBoxDefaultButton.Button1);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Builds the temp folder into a new archive at a temp file path, then replaces
        /// destinationArchive with it and deletes the temp folder. When the old archive cannot be
        /// removed it deletes the temp file, keeps the temp folder and returns false.
        /// </summary>
        private bool CreateArchiveFromTempFolder(string destinationArchive)
        {
            // Path.GetTempFileName creates the file; building into it first means the old archive
            // is removed only after the new one is written.
            string tempFile = Path.GetTempFileName();
            //Use root directory se we dont double up
            bool bRootDir = cz.UseRootDirectoryInArchive;
            bool bSubDirs = cz.IncludeSubDirectories;
            // Root directory mode is turned off for this build. The temp folder already holds the
            // archive's folder layout, so including the root would nest every entry one level
            // deeper, under the temp folder's own name. Sub folders are turned on, as the entries
            // in folders are sub folders of the temp folder.
            cz.UseRootDirectoryInArchive = false;
            cz.IncludeSubDirectories = true;
            cz.CreateArchive(FileFunc.GetTempDir(), tempFile);
            // Puts back the user's root directory and sub folder choices, which the build above overrode.
            cz.UseRootDirectoryInArchive = bRootDir;
            cz.IncludeSubDirectories = bSubDirs;
            // delete original archive
            if (!FileFunc.DeleteFile(destinationArchive, true))
            {
                File.Delete(tempFile);
                return false;
            }

            // move the new archive into place
            File.Move(tempFile, destinationArchive);
            if (Directory.Exists(FileFunc.GetTempDir()))
            {
                // Attributes are reset so the recursive delete is not stopped by read-only files
                // in the temp folder.
                FileFunc.SetDirectoryAttributesNormal(FileFunc.GetTempDir());
                Directory.Delete(FileFunc.GetTempDir(), true);
            }
            return true;
        }
        /// <summary>
        /// Sorts viewArchiveFileInfoList by column index, starting with SortStyle true for a new
        /// column and flipping it when the same column comes again; both values live in ConfigFile.
        /// Returns false without sorting when txtOpenArchive.Text is not a valid archive. Callers
        /// that load an archive pass the saved SortField, so each open or refresh also reverses the
        /// direction: field 0 with SortStyle true becomes false.
        /// </summary>
        private bool SortArchiveFileInfoList(int sortColumn)
        {
            if (!ValidArchiveFile(txtOpenArchive.Text))
                return false;

            if (ConfigFile.SortField != sortColumn)
                ConfigFile.SortStyle = true;
            else
                ConfigFile.SortStyle = !ConfigFile.SortStyle;

            // Indexes follow the six list columns; any other index sorts by path.
            switch (sortColumn)
            {
                case 0: viewArchiveFileInfoList.Sort(new NORSALIO.ArchiveFileInfoList.FileNameSort(ConfigFile.SortStyle)); break;
                case 1: viewArchiveFileInfoList.Sort(new NORSALIO.ArchiveFileInfoList.FileSizeUncompressedSort(ConfigFile.SortStyle)); break;
                case 2: viewArchiveFileInfoList.Sort(new NORSALIO.ArchiveFileInfoList.FileSizeCompressedSort(ConfigFile.SortStyle)); break;
                case 3: viewArchiveFileInfoList.Sort(new NORSALIO.ArchiveFileInfoList.FileRatioSort(ConfigFile.SortStyle)); break;
                case 4: viewArchiveFileInfoList.Sort(new NORSALIO.ArchiveFileInfoList.FileDateSort(ConfigFile.SortStyle)); break;
                case 5: viewArchiveFileInfoList.Sort(new NORSALIO.ArchiveFileInfoList.FilePathSort(ConfigFile.SortStyle)); break;
                default: viewArchiveFileInfoList.Sort(new NORSALIO.ArchiveFileInfoList.FilePathSort(ConfigFile.SortStyle)); break;
            }

            // Stored after the sort because the direction test above needs the previous field.
            if (ConfigFile.SortField != sortColumn)
                ConfigFile.SortField = sortColumn;

            return true;
        }
        /// <summary>
        /// Maps .zip to the "zipfile" class with an icon and an open command. "%1" is quoted so a
        /// path with spaces arrives as the single argument that Main and frmMain_Load accept.
        /// Unchecking removes both key trees. Any registry error is swallowed, so the checkbox can
        /// differ from the registry.
        /// </summary>
        private void SetAssociateZip(bool val)
        {
            try
            {
                OpenNETCF.Win32.RegistryKey key;
                if (val)
                {
                    key = OpenNETCF.Win32.Registry.ClassesRoot.OpenSubKey( @"\", true);
                    using (OpenNETCF.Win32.RegistryKey zip = key.CreateSubKey(".zip"))
                        zip.SetValue("", "zipfile");
                    OpenNETCF.Win32.RegistryKey zipKey = key.CreateSubKey("zipfile");
                    using (OpenNETCF.Win32.RegistryKey icon = zipKey.CreateSubKey("DefaultIcon"))
                        icon.SetValue("", "\\Program Files\\AlvoDex\\AlvoDex.exe,0");
                    using (OpenNETCF.Win32.RegistryKey command = zipKey.CreateSubKey("Shell\\Open\\Command"))
                        command.SetValue("", "\"\\Program Files\\AlvoDex\\AlvoDex.exe\" \"%1\"");
                    // key and zipKey are closed by hand here; the three leaf keys are closed by
                    // their using blocks.
                    key.Close();
                    key.Dispose();
                    zipKey.Close();
                    zipKey.Dispose();
                }
                else
                {
                    key = OpenNETCF.Win32.Registry.ClassesRoot.OpenSubKey(@"\", true);
                    key.DeleteSubKeyTree(".zip");
                    key.DeleteSubKeyTree("zipfile");
                    key.Close();
                    key.Dispose();
                }
            }
            catch (Exception) { /* ignore these */}
        }
        #endregion Methods

        #region Events
        private void frmMain_LostFocus(object sender, EventArgs e)
        {
            SizeTab();
        }

        private void frmMain_GotFocus(object sender, EventArgs e)
        {
            SizeTab();
        }
        /// <summary>
        /// Creates ConfigFile from cz, reads it, then pushes saved paths and options into the
        /// controls; these assignments fire the TextChanged, CheckStateChanged and
        /// SelectedIndexChanged handlers, which write the same values back to ConfigFile or cz.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            ConfigFile = new Config(cz);
            ConfigFile.Read();
            txtCompressOpen.Text = ConfigFile.CompressFromPath;
            txtCompressSave.Text = ConfigFile.CompressToPath;
            txtExtractOpen.Text = ConfigFile.ExtractFromPath;
            txtExtractSave.Text = ConfigFile.ExtractToPath;
            txtOpenArchive.Text = ConfigFile.ViewArchivePath;
            cbUseRootDirectory.Checked = cz.UseRootDirectoryInArchive;
            cbIncludeSubDirectories.Checked = cz.IncludeSubDirectories;
            cbShowInExplorer.Checked = ConfigFile.ShowInExplorer;
            cbAssociateZip.Checked = ConfigFile.AssociateZip;
            // Called directly because setting cbAssociateZip.Checked to the value it already has
            // raises no CheckStateChanged, and the association is to be applied on every start.
            SetAssociateZip(ConfigFile.AssociateZip);
            // Fires cboExtract_SelectedIndexChanged, which shows or hides lvExtract; its
            // FillExtractListView call returns at once here, as the Compress tab is selected at
            // load.
            cboExtract.SelectedIndex = ConfigFile.ExtractType;
            cbBackup.Checked = ConfigFile.Backup;

            // Inverse of cboCompression_SelectedIndexChanged; level 5 selects Fast (index 2). An
            // unlisted level such as 6 shows Normal, and the SelectedIndexChanged that follows
            // writes 7 into cz.
            switch (cz.CompressionLevel)
            {
                case 0: cboCompression.SelectedIndex = 4; break;
                case 2: cboCompression.SelectedIndex = 3; break;
                case 5: cboCompression.SelectedIndex = 2; break;
                case 7: cboCompression.SelectedIndex = 1; break;
                case 9: cboCompression.SelectedIndex = 0; break;
                default: cboCompression.SelectedIndex = 1; break;
            }
            // Show Splash
            Application.DoEvents();
            // IEEERemainder by 3 is zero when NumberOfRuns is a multiple of 3, e.g. 0, 3 or 6, so
            // the splash shows on those runs; on those runs a startup archive argument is not
            // opened and label8 stays empty.
            if (Math.IEEERemainder(Convert.ToDouble(ConfigFile.NumberOfRuns), Convert.ToDouble(3)) == 0)
            {
                Splash splash = new Splash(this);
                // Cancel on the splash ends the application.
                if (splash.ShowDialog() == DialogResult.Cancel)
                    Application.Exit();
            }
            else 
            {
                #region Check for archive passed at startup
                // One argument, as passed by the open command that SetAssociateZip registers,
                // opens that archive on the View tab (index 2).
                if (appArgs.Length == 1)
                {
                    tcMain.SelectedIndex = 2;
                    txtOpenArchive.Text = appArgs[0];
                    if (!ValidArchiveFile(txtOpenArchive.Text))
                        return;
                    viewArchiveFileInfoList = new NORSALIO.ArchiveFileInfoList(txtOpenArchive.Text);
                    SortArchiveFileInfoList(ConfigFile.SortField);

                    FillListViewWithArchive();
                }
                #endregion
                // Shown on the About tab.
                label8.Text = Environment.OSVersion.ToString();
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Saves settings on every close; frmMain_Load has created ConfigFile before the form can
        /// be closed.
        /// </summary>
        private void frmMain_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ConfigFile.Write();
        }
        /// <summary>
        /// Stretches the tab control to the form height and picks an orientation by comparing the
        /// primary screen's width and height.
        /// </summary>
        private void frmMain_Resize(object sender, EventArgs e)
        {
            tcMain.Height = this.Height;
            if (Screen.PrimaryScreen.Bounds.Width > Screen.PrimaryScreen.Bounds.Height)
                Landscape();
            else
                Portrait();
        }
        /// <summary>
        /// Single-file picker filtered to .zip; on OK the first pick goes into txtExtractOpen,
        /// which saves it through TextChanged, and the entry list is refilled.
        /// </summary>
        private void btnExtractOpen_Click(object sender, EventArgs e)
        {
            frmOpenSave open = new frmOpenSave();
            open.Text = "Select";
            open.explorer.Filter = "*.zip";
            open.explorer.MultiSelect = false;
            open.explorer.InitializeDirectoryTree();
            if (open.ShowDialog() == DialogResult.OK)
            {
                txtExtractOpen.Text = open.explorer.FileName[0].ToString();
                FillExtractListView();
            }
            open.Dispose();
        }
        /// <summary>
        /// Folder-only picker; the text box changes only when something was picked.
        /// </summary>
        private void btnExtractSave_Click(object sender, EventArgs e)
        {
            frmOpenSave save = new frmOpenSave();
            save.Text = "Select Folder";
            save.explorer.MultiSelect = false;
            save.explorer.ShowFiles = false;
            save.explorer.InitializeDirectoryTree();
            if (save.ShowDialog() == DialogResult.OK)
            {
                if (save.explorer.FileName.Count > 0)
                    txtExtractSave.Text = save.explorer.FileName[0].ToString();
            }
            save.Dispose();
        }
        /// <summary>
        /// Routes to Backup or Compress by ConfigFile.Backup, which cbBackup keeps in step. Only
        /// items picked through btnCompressOpen count, so a path typed or loaded into
        /// txtCompressOpen alone still gives the no-selection message.
        /// </summary>
        private void btnCompress_Click(object sender, EventArgs e)
        {
            if (selectedFiles.Count > 0)
            {
                if (ConfigFile.Backup)
                    Backup();
                else
                    Compress();
            }
            else
            {
                MessageBox.Show("No files or folders selected",
                    "Compress", MessageBoxButtons.OK, MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button1);
            }
        }
        /// <summary>
        /// Extracts the archive in txtExtractOpen. Restore modes (combo index 2 or 3) target the
        /// root folder and skip the folder check; the other modes use txtExtractSave.Text, trimmed
        /// and made full, and offer to create it. Whether entries are picked from lvExtract depends
        /// on its visibility, which cboExtract_SelectedIndexChanged sets for indexes 1 and 3.
        /// </summary>
        private void btnExtract_Click(object sender, EventArgs e)
        {
            if (!ValidArchiveFile(txtExtractOpen.Text))
                return;

            ArrayList extractFiles = new ArrayList();
            string outputDir = "";
            // remove any trailing directory seperator chars
            if (ExtractRestoreSelected())
            {
                // Restore writes from the file system root, so the paths stored in the archive
                // decide where entries go.
                outputDir = "\\";
            }
            else
            {
                outputDir = txtExtractSave.Text.TrimEnd(Path.DirectorySeparatorChar);
                outputDir = Path.GetFullPath(outputDir);
            }

            // check for output directory; the root of the restore modes is always there
            if (!ExtractRestoreSelected() && !Directory.Exists(outputDir))
            {
                if (MessageBox.Show("Folder: " + outputDir + " does not exist. \n Create it?",
                        "Extract Archive", MessageBoxButtons.OKCancel, MessageBoxIcon.Question,
                        MessageBoxDefaultButton.Button1) == DialogResult.OK)
                    Directory.CreateDirectory(outputDir);
                else
                    return;
            }
            Cursor.Current = Cursors.WaitCursor;
            // extract selected 
            if (lvExtract.Visible)
            {
                // Sized for all items and filled from the front with checked names; e.g. 5 items
                // with 2 checked gives 2 names followed by 3 null slots, all passed to
                // cz.ExtractArchiveSelective.
                string[] extractList = new string[lvExtract.Items.Count];
                int i = 0;
                foreach (ListViewItem lvi in lvExtract.Items)
                {
                    if (lvi.Checked)
                    {
                        extractList[i] = lvi.Text;
                        i++;
                    }
                }
                cz.ExtractArchiveSelective(txtExtractOpen.Text, outputDir, extractList);
            }
            else // extract all
            {
                cz.ExtractArchive(txtExtractOpen.Text, outputDir);
            }
            Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// Clears the list before the picker opens, so cancelling leaves it empty; on OK it
        /// validates the pick, reloads viewArchiveFileInfoList, sorts by the saved column and
        /// redraws.
        /// </summary>
        private void btnViewArchive_Click(object sender, EventArgs e)
        {
            frmOpenSave open = new frmOpenSave();
            open.Text = "Select Archive";
            open.explorer.MultiSelect = false;
            open.explorer.ShowFiles = true;
            open.explorer.Filter = "*.zip";
            open.explorer.InitializeDirectoryTree();
            ClearViewArchiveList();
            if (open.ShowDialog() == DialogResult.OK)
            {
                txtOpenArchive.Text = open.explorer.FileName[0].ToString();
                if (!ValidArchiveFile(txtOpenArchive.Text))
                {
                    open.Dispose();
                    return;
                }
                viewArchiveFileInfoList = new NORSALIO.ArchiveFileInfoList(txtOpenArchive.Text);
                SortArchiveFileInfoList(ConfigFile.SortField);
                FillListViewWithArchive();
            }
            open.Dispose();
        }
        /// <summary>
        /// Multi-select is allowed only in backup mode. selectedFiles becomes the picker's FileName
        /// list; one pick shows its path, several show the multipleFiles marker, and an OK with no
        /// picks leaves selectedFiles empty while txtCompressOpen keeps its old text.
        /// </summary>
        private void btnCompressOpen_Click(object sender, EventArgs e)
        {
            frmOpenSave open = new frmOpenSave();
            open.explorer.Text = "Select";
            open.explorer.Filter = "*.*";
            open.explorer.ShowFiles = true;
            open.explorer.MultiSelect = ConfigFile.Backup;
            open.explorer.InitializeDirectoryTree();
            if (open.ShowDialog() == DialogResult.OK)
            {
                selectedFiles.Clear();
                selectedFiles = open.explorer.FileName;
                if (selectedFiles.Count == 1)
                {
                    txtCompressOpen.Text = selectedFiles[0].ToString();
                }
                else if (selectedFiles.Count > 1)
                {
                    txtCompressOpen.Text = multipleFiles;
                }
            }
            open.Dispose();
        }
        /// <summary>
        /// Picker filtered to .zip; Compress adds the extension when a name without it is typed.
        /// </summary>
        private void btnCompressSave_Click(object sender, EventArgs e)
        {
            frmOpenSave save = new frmOpenSave();
            save.Text = "Select";
            save.explorer.Filter = "*.zip";
            save.explorer.MultiSelect = false;
            save.explorer.InitializeDirectoryTree();
            if (save.ShowDialog() == DialogResult.OK)
            {
                if (save.explorer.FileName.Count > 0)
                    txtCompressSave.Text = save.explorer.FileName[0].ToString();
            }
            save.Dispose();
        }
        private void cbIncludeSubDirectories_CheckStateChanged(object sender, EventArgs e)
        {
            cz.IncludeSubDirectories = cbIncludeSubDirectories.Checked;
        }
        /// <summary>
        /// Compress reads this back from cz when deciding how a folder is copied into the temp
        /// folder for a rebuild.
        /// </summary>
        private void cbUseRootDirectory_CheckStateChanged(object sender, EventArgs e)
        {
            cz.UseRootDirectoryInArchive = cbUseRootDirectory.Checked;
        }
        /// <summary>
        /// Combo index to level: 0→9, 1→7, 2→5, 3→2, 4→0. It must mirror the mapping in frmMain_Load.
        /// </summary>
        private void cboCompression_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (cboCompression.SelectedIndex)
            {
                case 0: cz.CompressionLevel = 9; break;
                case 1: cz.CompressionLevel = 7; break;
                case 2: cz.CompressionLevel = 5; break;
                case 3: cz.CompressionLevel = 2; break;
                case 4: cz.CompressionLevel = 0; break;
                default: cz.CompressionLevel = 7; break;
            }
        }
        private void cbShowInExplorer_CheckStateChanged(object sender, EventArgs e)
        {
            ConfigFile.ShowInExplorer = cbShowInExplorer.Checked;
        }
        /// <summary>
        /// Updates the registry first, then the saved flag.
        /// </summary>
        private void cbAssociateZip_CheckStateChanged(object sender, EventArgs e)
        {
            SetAssociateZip(cbAssociateZip.Checked);
            ConfigFile.AssociateZip = cbAssociateZip.Checked;
        }
        /// <summary>
        /// Backup mode disables the sub folder and path-info options and saves the flag that
        /// btnCompress_Click and btnCompressOpen_Click read.
        /// </summary>
        private void cbBackup_CheckStateChanged(object sender, EventArgs e)
        {
            cbIncludeSubDirectories.Enabled = !cbBackup.Checked;
            cbUseRootDirectory.Enabled = !cbBackup.Checked;
            ConfigFile.Backup = cbBackup.Checked;
        }
        /// <summary>
        /// The marker is saved as an empty path so a later start does not load it back as a real
        /// path.
        /// </summary>
        private void txtCompressOpen_TextChanged(object sender, EventArgs e)
        {
            if (txtCompressOpen.Text == multipleFiles)
                ConfigFile.CompressFromPath = "";
            else
                ConfigFile.CompressFromPath = txtCompressOpen.Text.Trim();
        }

        /// <summary>
        /// This and the three handlers below save trimmed text while the box itself keeps any
        /// spaces.
        /// </summary>
        private void txtCompressSave_TextChanged(object sender, EventArgs e)
        {
            ConfigFile.CompressToPath = txtCompressSave.Text.Trim();
        }

        private void txtExtractOpen_TextChanged(object sender, EventArgs e)
        {
            ConfigFile.ExtractFromPath = txtExtractOpen.Text.Trim();
        }

        private void txtExtractSave_TextChanged(object sender, EventArgs e)
        {
            ConfigFile.ExtractToPath = txtExtractSave.Text.Trim();
        }

        private void txtOpenArchive_TextChanged(object sender, EventArgs e)
        {
            ConfigFile.ViewArchivePath = txtOpenArchive.Text.Trim();
        }
        private void Landscape()
        {
        }
        private void Portrait()
        {
        }
        private void inputPanel1_EnabledChanged(object sender, EventArgs e)
        {
            SizeTab();
        }
        private void miExtractInvert_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem lvi in lvExtract.Items)
                lvi.Checked = !lvi.Checked;
        }

        /// <summary>
        /// Re-reads the archive from disk; does nothing unless the Extract tab is selected.
        /// </summary>
        private void miExtractRefresh_Click(object sender, EventArgs e)
        {
            FillExtractListView();
        }

        private void miExtractSelectNone_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem lvi in lvExtract.Items)
                lvi.Checked = false;
        }

        private void miExtractSelectAll_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem lvi in lvExtract.Items)
                lvi.Checked = true;
        }

        /// <summary>
        /// Reloads the entries from disk and redraws when the sort succeeds; the sort reuses the
        /// saved column.
        /// </summary>
        private void miViewRefresh_Click(object sender, EventArgs e)
        {
            if (!ValidArchiveFile(txtOpenArchive.Text))
                return;
            viewArchiveFileInfoList = new NORSALIO.ArchiveFileInfoList(txtOpenArchive.Text);
            if (SortArchiveFileInfoList(ConfigFile.SortField))
                FillListViewWithArchive();

        }

        private void miViewClear_Click(object sender, EventArgs e)
        {
            ClearViewArchiveList();
        }

        /// <summary>
        /// Deletes the checked entries of the View archive. Each checked row is turned back into an
        /// entry path from its Path and File columns. With every row checked the whole archive file
        /// is deleted after confirmation; otherwise the archive is extracted to the temp folder,
        /// the matching files are deleted there, and the archive is rebuilt, reloaded and redrawn.
        /// </summary>
        private void miViewDelete_Click(object sender, EventArgs e)
        {
            if (!ValidArchiveFile(txtOpenArchive.Text))
                return;
            Cursor.Current = Cursors.WaitCursor;
            // get selected files
            ArrayList Files = new ArrayList();
            foreach (ListViewItem lvi in lvViewArchive.Items)
            {
                if (lvi.Checked)
                {
                    // Example: File a.txt with Path docs gives docs, the separator, then a.txt; an
                    // empty Path gives just a.txt.
                    if (lvi.SubItems[5].Text.Length == 0)
                        Files.Add(lvi.SubItems[0].Text);
                    else
                        Files.Add(lvi.SubItems[5].Text + dirSepChar + lvi.SubItems[0].Text);
                }
            }
            Cursor.Current = Cursors.Default;
            Application.DoEvents();
            if (Files.Count == 0)
            {
                MessageBox.Show("No files selected", "AlvoDex");
                return;
            }
            //delete all
            if (Files.Count == lvViewArchive.Items.Count)
            {
                if (lvViewArchive.Items.Count == 0) return;
                // Cancel (Button2) is the default, so confirming a delete of the whole archive
                // needs a deliberate choice.
                if (MessageBox.Show("Delete " + txtOpenArchive.Text + " ?", "AlvoDex",
                  MessageBoxButtons.OKCancel, MessageBoxIcon.Question,
                  MessageBoxDefaultButton.Button2) == DialogResult.OK)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    FileFunc.DeleteFile(txtOpenArchive.Text, false);
                    ClearViewArchiveList();
                    Cursor.Current = Cursors.Default;
                }
                return;
            }
            // delete selected
            if (MessageBox.Show("Delete " + Files.Count.ToString() + " files?", "AlvoDex",
                  MessageBoxButtons.OKCancel, MessageBoxIcon.Question,
                  MessageBoxDefaultButton.Button2) == DialogResult.OK)
            {
                Cursor.Current = Cursors.WaitCursor;
                Application.DoEvents();
                // just extract whole archive
                cz.ExtractArchive(txtOpenArchive.Text, FileFunc.GetTempDir());
                //clean up temp directory
                foreach (string fileName in Files)
                {
                    string tempFilePath = FileFunc.GetTempDir() + dirSepChar + fileName;
                    // Skips any name that resolves outside the temp folder, e.g. one climbing up
                    // with ..\, so only files inside the extraction are deleted.
                    if (IsPathInsideDirectory(tempFilePath, FileFunc.GetTempDir()))
                        FileFunc.DeleteFile(tempFilePath, false);
                }
                // recompress to archive
                CreateArchiveFromTempFolder(txtOpenArchive.Text);
                // Reloaded without sorting, so rows appear in load order until a column header is
                // clicked.
                viewArchiveFileInfoList = new NORSALIO.ArchiveFileInfoList(txtOpenArchive.Text);
                Cursor.Current = Cursors.Default;
                Application.DoEvents();
                FillListViewWithArchive();
            }
        }

        private void miViewSelectAll_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem lvi in lvViewArchive.Items)
                lvi.Checked = true;
        }

        private void miViewSelectNone_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem lvi in lvViewArchive.Items)
                lvi.Checked = false;
        }

        private void miViewInvert_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem lvi in lvViewArchive.Items)
                lvi.Checked = !lvi.Checked;
        }

        private void miCopy_Click(object sender, EventArgs e)
        {
            ClipBoard.EditMenuHelper.Copy();
        }

        private void miPaste_Click(object sender, EventArgs e)
        {
            ClipBoard.EditMenuHelper.Paste();
        }

        private void miClear_Click(object sender, EventArgs e)
        {
            ClipBoard.EditMenuHelper.Clear();
        }

        private void miCut_Click(object sender, EventArgs e)
        {
            ClipBoard.EditMenuHelper.Cut();
        }

        private void miUndo_Click(object sender, EventArgs e)
        {
            ClipBoard.EditMenuHelper.Undo();
        }

        /// <summary>
        /// Enables the edit items for the text box that has focus on any tab page: Cut, Copy and
        /// Clear need selected text, while Undo and Paste ask EditMenuHelper. With no focused text
        /// box every item is disabled. Only direct children of the tab pages are searched, and all
        /// five text boxes using this menu are direct children.
        /// </summary>
        private void cmCopyPaste_Popup(object sender, EventArgs e)
        {
            // get control with the focus
            TextBox focusedControl = null;
            foreach (TabPage tp in tcMain.TabPages)
            {
                foreach (Control c in tp.Controls)
                {
                    if (c.Focused)
                    {
                        // Compares the exact type name, so a subclass of TextBox would not match.
                        if (c.GetType().Name == "TextBox")
                        {
                            focusedControl = (TextBox)c;
                            break;
                        }
                    }
                }
            }
            if (focusedControl != null)
            {
                // can we undo ?
                if (ClipBoard.EditMenuHelper.CanUndo()) miUndo.Enabled = true;
                else miUndo.Enabled = false;
                // enable menu items based on selection
                if (focusedControl.SelectionLength > 0)
                {
                    miCut.Enabled = true;
                    miCopy.Enabled = true;
                    miClear.Enabled = true;
                }
                else
                {
                    miCut.Enabled = false;
                    miCopy.Enabled = false;
                    miClear.Enabled = false;
                }
                // can we paste ?
                if (ClipBoard.EditMenuHelper.ClipboardHasText()) miPaste.Enabled = true;
                else miPaste.Enabled = false;
            }
            else
            {
                miUndo.Enabled = false;
                miCut.Enabled = false;
                miCopy.Enabled = false;
                miPaste.Enabled = false;
                miClear.Enabled = false;
            }
        }
        /// <summary>
        /// Ignored until an archive has been loaded; clicking the current sort column again
        /// reverses the order.
        /// </summary>
        private void lvViewArchive_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            if (viewArchiveFileInfoList != null)
                if (SortArchiveFileInfoList(e.Column))
                    FillListViewWithArchive();
        }
        #endregion Events
        #region Mini Methods

        private bool ExtractRestoreSelected()
        {
            // Indexes 2 and 3 are Restore and Restore Selective in cboExtract's item list.
            return cboExtract.SelectedIndex == 2 || cboExtract.SelectedIndex == 3;
        }

        /// <summary>
        /// Both paths are made full and the base gets exactly one trailing separator before a
        /// case-insensitive prefix test, so C:\Temp\x counts as inside C:\Temp while C:\Temp2\x
        /// does not.
        /// </summary>
        private static bool IsPathInsideDirectory(string path, string baseDir)
        {
            string fullPath = Path.GetFullPath(path);
            string fullBase = Path.GetFullPath(baseDir).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return fullPath.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Saves the mode and lays out the tab: indexes 1 and 3 show the checklist and fill it, 2
        /// and 3 disable the output folder because restore does not use it. The enable lines before
        /// the switch leave the folder controls usable for an unmatched index such as -1.
        /// </summary>
        private void cboExtract_SelectedIndexChanged(object sender, EventArgs e)
        {
            txtExtractSave.Enabled = true;
            btnExtractSave.Enabled = true;
            ConfigFile.ExtractType = cboExtract.SelectedIndex;
            switch (cboExtract.SelectedIndex)
            {
                case 0:
                    txtExtractSave.Enabled = true;
                    btnExtractSave.Enabled = true;
                    lvExtract.Visible = false;
                    break;
                case 1:
                    txtExtractSave.Enabled = true;
                    btnExtractSave.Enabled = true;
                    lvExtract.Visible = true;
                    FillExtractListView();
                    break;
                case 2:
                    lvExtract.Visible = false;
                    txtExtractSave.Enabled = false;
                    btnExtractSave.Enabled = false;
                    break;
                case 3:
                    lvExtract.Visible = true;
                    txtExtractSave.Enabled = false;
                    btnExtractSave.Enabled = false;
                    FillExtractListView();
                    break;
            }
        }
        #endregion Mini Methods
    }
}
