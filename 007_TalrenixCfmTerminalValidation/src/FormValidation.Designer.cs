namespace Talrenix.Cfm.TerminalValidation
{
    using System.Drawing;
    using System.Windows.Forms;

    partial class FormValidation
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private PictureBox pictureBox1;
        private ListView _lstViewSteps;
        private ImageList _imageListSmall;
        private Label _lblCheckListTitle;
        private ColumnHeader _colHeaderListview;
        private GroupBox _grpCtrlPanel;
        private Label _lblInstructSub;
        private Label _lblInstructTitle;
        private ImageList _imageListLarge;
        private PictureBox pictureBox2;
        private PictureBox _picArrowDetail;
        private Panel _pnlImage;
        private Panel _pnlCtrls;
        private GroupBox _grpCurve;
        private GroupBox _grpStats;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem _menuSettings;
        private ToolStripMenuItem _menuSettingsOptions;
        private SplitContainer _splitStepCtrl;
        private SplitContainer _splitCurveStats;
        private Label _lblMeanPeakEmpty;
        private Label _lblStdDevCDAGood;
        private Label _lblMeanPeakGood;
        private Label _lblHeadroom;
        private Label _lblDistribution;
        private Label _lblMeanCDAGood;
        private PictureBox _picDistributionPass;
        private PictureBox _picHeadroomPass;
        private Label _lblStdDevPeakGood;
        private Button _cmdRestartTest;
        private ToolStripMenuItem _menuFile;
        private ToolStripMenuItem _menuFileOpenLog;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem _menuFileExit;
        private Button _cmdGoLive;
        private Label _lblOffline;
        private ToolStripMenuItem _menuToolsOpenLogViewer;
        private ToolStripMenuItem _menuFileOpenLogCPM;
        private ToolStrip toolStrip1;
        private ToolStripMenuItem _menuOptimize;
        private ToolStripMenuItem _menuOptimizeAutoOpt;
        private ToolStripMenuItem _menuOptimizeManual;
        private ToolStripButton _tsOpenLog;
        private ToolStripButton _tsOpenLogCPM;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton _tsAutoOptimize;
        private ToolStripButton _tsManualOptimize;
        private ToolTip toolTip1;
        private Panel _pnlBanner;
        private PictureBox pictureBox3;
        private Panel panel1;
        private Panel _pnlGradient;
        private PictureBox pictureBox5;
        private ToolStripMenuItem newReportToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem _menuFileOpenPDF;
        private ToolStripMenuItem _menuHelp;
        private ToolStripMenuItem _menuHelpGuide;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem _menuHelpAbout;
        private Label _lblLearnPeak;
        private Label _lblGoodCrimps;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormValidation));
            this._lblCheckListTitle = new System.Windows.Forms.Label();
            this._lstViewSteps = new System.Windows.Forms.ListView();
            this._colHeaderListview = new System.Windows.Forms.ColumnHeader();
            this._imageListLarge = new System.Windows.Forms.ImageList(this.components);
            this._imageListSmall = new System.Windows.Forms.ImageList(this.components);
            this._grpCtrlPanel = new System.Windows.Forms.GroupBox();
            this._pnlCtrls = new System.Windows.Forms.Panel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this._lblInstructSub = new System.Windows.Forms.Label();
            this._picArrowDetail = new System.Windows.Forms.PictureBox();
            this._lblInstructTitle = new System.Windows.Forms.Label();
            this._pnlImage = new System.Windows.Forms.Panel();
            this._grpCurve = new System.Windows.Forms.GroupBox();
            this._grpStats = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this._lblGoodCrimps = new System.Windows.Forms.Label();
            this._lblLearnPeak = new System.Windows.Forms.Label();
            this._lblStdDevPeakGood = new System.Windows.Forms.Label();
            this._picDistributionPass = new System.Windows.Forms.PictureBox();
            this._picHeadroomPass = new System.Windows.Forms.PictureBox();
            this._lblMeanCDAGood = new System.Windows.Forms.Label();
            this._lblMeanPeakEmpty = new System.Windows.Forms.Label();
            this._lblStdDevCDAGood = new System.Windows.Forms.Label();
            this._lblMeanPeakGood = new System.Windows.Forms.Label();
            this._lblHeadroom = new System.Windows.Forms.Label();
            this._lblDistribution = new System.Windows.Forms.Label();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this._menuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.newReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this._menuFileOpenLog = new System.Windows.Forms.ToolStripMenuItem();
            this._menuFileOpenLogCPM = new System.Windows.Forms.ToolStripMenuItem();
            this._menuFileOpenPDF = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this._menuFileExit = new System.Windows.Forms.ToolStripMenuItem();
            this._menuSettings = new System.Windows.Forms.ToolStripMenuItem();
            this._menuSettingsOptions = new System.Windows.Forms.ToolStripMenuItem();
            this._menuToolsOpenLogViewer = new System.Windows.Forms.ToolStripMenuItem();
            this._menuOptimize = new System.Windows.Forms.ToolStripMenuItem();
            this._menuOptimizeAutoOpt = new System.Windows.Forms.ToolStripMenuItem();
            this._menuOptimizeManual = new System.Windows.Forms.ToolStripMenuItem();
            this._menuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this._menuHelpGuide = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this._menuHelpAbout = new System.Windows.Forms.ToolStripMenuItem();
            this._splitStepCtrl = new System.Windows.Forms.SplitContainer();
            this._lblOffline = new System.Windows.Forms.Label();
            this._cmdGoLive = new System.Windows.Forms.Button();
            this._cmdRestartTest = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this._splitCurveStats = new System.Windows.Forms.SplitContainer();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this._tsOpenLog = new System.Windows.Forms.ToolStripButton();
            this._tsOpenLogCPM = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this._tsAutoOptimize = new System.Windows.Forms.ToolStripButton();
            this._tsManualOptimize = new System.Windows.Forms.ToolStripButton();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this._pnlBanner = new System.Windows.Forms.Panel();
            this._pnlGradient = new System.Windows.Forms.Panel();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this._grpCtrlPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._picArrowDetail)).BeginInit();
            this._grpCurve.SuspendLayout();
            this._grpStats.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._picDistributionPass)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._picHeadroomPass)).BeginInit();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._splitStepCtrl)).BeginInit();
            this._splitStepCtrl.Panel1.SuspendLayout();
            this._splitStepCtrl.Panel2.SuspendLayout();
            this._splitStepCtrl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._splitCurveStats)).BeginInit();
            this._splitCurveStats.Panel1.SuspendLayout();
            this._splitCurveStats.Panel2.SuspendLayout();
            this._splitCurveStats.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this._pnlBanner.SuspendLayout();
            this._pnlGradient.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.SuspendLayout();
            // 
            // _lblCheckListTitle
            // 
            this._lblCheckListTitle.AutoSize = true;
            this._lblCheckListTitle.Font = new System.Drawing.Font("Trebuchet MS", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblCheckListTitle.Location = new System.Drawing.Point(62, 22);
            this._lblCheckListTitle.Name = "_lblCheckListTitle";
            this._lblCheckListTitle.Size = new System.Drawing.Size(186, 29);
            this._lblCheckListTitle.TabIndex = 2;
            this._lblCheckListTitle.Text = "Validation Steps";
            // 
            // _lstViewSteps
            // 
            this._lstViewSteps.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._lstViewSteps.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._lstViewSteps.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this._colHeaderListview});
            this._lstViewSteps.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lstViewSteps.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this._lstViewSteps.HideSelection = false;
            this._lstViewSteps.LargeImageList = this._imageListLarge;
            this._lstViewSteps.Location = new System.Drawing.Point(9, 71);
            this._lstViewSteps.Name = "_lstViewSteps";
            this._lstViewSteps.Scrollable = false;
            this._lstViewSteps.Size = new System.Drawing.Size(321, 190);
            this._lstViewSteps.SmallImageList = this._imageListSmall;
            this._lstViewSteps.TabIndex = 0;
            this._lstViewSteps.UseCompatibleStateImageBehavior = false;
            this._lstViewSteps.View = System.Windows.Forms.View.Details;
            this._lstViewSteps.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.OnItemSelectionChanged);
            this._lstViewSteps.Resize += new System.EventHandler(this.OnResizeListView);
            // 
            // _colHeaderListview
            // 
            this._colHeaderListview.Text = "";
            this._colHeaderListview.Width = 250;
            // 
            // _imageListLarge
            // 
            this._imageListLarge.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imageListLarge.ImageStream")));
            this._imageListLarge.TransparentColor = System.Drawing.Color.Transparent;
            this._imageListLarge.Images.SetKeyName(0, "CheckList_x32.png");
            // 
            // _imageListSmall
            // 
            this._imageListSmall.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imageListSmall.ImageStream")));
            this._imageListSmall.TransparentColor = System.Drawing.Color.Transparent;
            this._imageListSmall.Images.SetKeyName(0, "CheckList.png");
            this._imageListSmall.Images.SetKeyName(1, "Warn_x24.png");
            this._imageListSmall.Images.SetKeyName(2, "Valid.png");
            this._imageListSmall.Images.SetKeyName(3, "arrow-go-next_x24.png");
            this._imageListSmall.Images.SetKeyName(4, "bullet_red.png");
            // 
            // _grpCtrlPanel
            // 
            this._grpCtrlPanel.Controls.Add(this._pnlCtrls);
            this._grpCtrlPanel.Controls.Add(this.pictureBox2);
            this._grpCtrlPanel.Controls.Add(this._lblInstructSub);
            this._grpCtrlPanel.Controls.Add(this._picArrowDetail);
            this._grpCtrlPanel.Controls.Add(this._lblInstructTitle);
            this._grpCtrlPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._grpCtrlPanel.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._grpCtrlPanel.Location = new System.Drawing.Point(0, 0);
            this._grpCtrlPanel.Name = "_grpCtrlPanel";
            this._grpCtrlPanel.Size = new System.Drawing.Size(658, 328);
            this._grpCtrlPanel.TabIndex = 0;
            this._grpCtrlPanel.TabStop = false;
            this._grpCtrlPanel.Text = "Terminal Validation Step";
            // 
            // _pnlCtrls
            // 
            this._pnlCtrls.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._pnlCtrls.Location = new System.Drawing.Point(67, 95);
            this._pnlCtrls.Name = "_pnlCtrls";
            this._pnlCtrls.Size = new System.Drawing.Size(579, 227);
            this._pnlCtrls.TabIndex = 6;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::Talrenix.Cfm.TerminalValidation.Properties.Resources.WorkNeeded;
            this.pictureBox2.Location = new System.Drawing.Point(6, 22);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(51, 52);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox2.TabIndex = 4;
            this.pictureBox2.TabStop = false;
            // 
            // _lblInstructSub
            // 
            this._lblInstructSub.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._lblInstructSub.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblInstructSub.Location = new System.Drawing.Point(91, 46);
            this._lblInstructSub.Name = "_lblInstructSub";
            this._lblInstructSub.Size = new System.Drawing.Size(564, 46);
            this._lblInstructSub.TabIndex = 1;
            this._lblInstructSub.Text = "Step Instruction";
            // 
            // _picArrowDetail
            // 
            this._picArrowDetail.Image = global::Talrenix.Cfm.TerminalValidation.Properties.Resources.arrow_go_next;
            this._picArrowDetail.Location = new System.Drawing.Point(66, 49);
            this._picArrowDetail.Name = "_picArrowDetail";
            this._picArrowDetail.Size = new System.Drawing.Size(19, 18);
            this._picArrowDetail.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this._picArrowDetail.TabIndex = 5;
            this._picArrowDetail.TabStop = false;
            // 
            // _lblInstructTitle
            // 
            this._lblInstructTitle.AutoSize = true;
            this._lblInstructTitle.Font = new System.Drawing.Font("Trebuchet MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblInstructTitle.Location = new System.Drawing.Point(63, 22);
            this._lblInstructTitle.Name = "_lblInstructTitle";
            this._lblInstructTitle.Size = new System.Drawing.Size(192, 29);
            this._lblInstructTitle.TabIndex = 0;
            this._lblInstructTitle.Text = "Step Instruction";
            // 
            // _pnlImage
            // 
            this._pnlImage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._pnlImage.Location = new System.Drawing.Point(6, 22);
            this._pnlImage.Name = "_pnlImage";
            this._pnlImage.Size = new System.Drawing.Size(321, 264);
            this._pnlImage.TabIndex = 0;
            // 
            // _grpCurve
            // 
            this._grpCurve.Controls.Add(this._pnlImage);
            this._grpCurve.Dock = System.Windows.Forms.DockStyle.Fill;
            this._grpCurve.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._grpCurve.Location = new System.Drawing.Point(0, 0);
            this._grpCurve.Name = "_grpCurve";
            this._grpCurve.Size = new System.Drawing.Size(333, 292);
            this._grpCurve.TabIndex = 4;
            this._grpCurve.TabStop = false;
            this._grpCurve.Text = "Terminal Signature";
            // 
            // _grpStats
            // 
            this._grpStats.Controls.Add(this.panel1);
            this._grpStats.Dock = System.Windows.Forms.DockStyle.Fill;
            this._grpStats.Location = new System.Drawing.Point(0, 0);
            this._grpStats.Name = "_grpStats";
            this._grpStats.Size = new System.Drawing.Size(658, 292);
            this._grpStats.TabIndex = 5;
            this._grpStats.TabStop = false;
            this._grpStats.Text = "Statistics";
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this._lblGoodCrimps);
            this.panel1.Controls.Add(this._lblLearnPeak);
            this.panel1.Controls.Add(this._lblStdDevPeakGood);
            this.panel1.Controls.Add(this._picDistributionPass);
            this.panel1.Controls.Add(this._picHeadroomPass);
            this.panel1.Controls.Add(this._lblMeanCDAGood);
            this.panel1.Controls.Add(this._lblMeanPeakEmpty);
            this.panel1.Controls.Add(this._lblStdDevCDAGood);
            this.panel1.Controls.Add(this._lblMeanPeakGood);
            this.panel1.Controls.Add(this._lblHeadroom);
            this.panel1.Controls.Add(this._lblDistribution);
            this.panel1.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panel1.Location = new System.Drawing.Point(4, 25);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(650, 260);
            this.panel1.TabIndex = 11;
            // 
            // _lblGoodCrimps
            // 
            this._lblGoodCrimps.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._lblGoodCrimps.AutoSize = true;
            this._lblGoodCrimps.Font = new System.Drawing.Font("Trebuchet MS", 10.2F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblGoodCrimps.ForeColor = System.Drawing.Color.Black;
            this._lblGoodCrimps.Location = new System.Drawing.Point(57, 95);
            this._lblGoodCrimps.Name = "_lblGoodCrimps";
            this._lblGoodCrimps.Size = new System.Drawing.Size(113, 23);
            this._lblGoodCrimps.TabIndex = 12;
            this._lblGoodCrimps.Text = "Good Crimps:";
            // 
            // _lblLearnPeak
            // 
            this._lblLearnPeak.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._lblLearnPeak.AutoSize = true;
            this._lblLearnPeak.Font = new System.Drawing.Font("Trebuchet MS", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblLearnPeak.ForeColor = System.Drawing.Color.DimGray;
            this._lblLearnPeak.Location = new System.Drawing.Point(57, 14);
            this._lblLearnPeak.Name = "_lblLearnPeak";
            this._lblLearnPeak.Size = new System.Drawing.Size(93, 23);
            this._lblLearnPeak.TabIndex = 11;
            this._lblLearnPeak.Text = "Learn Peak";
            // 
            // _lblStdDevPeakGood
            // 
            this._lblStdDevPeakGood.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._lblStdDevPeakGood.AutoSize = true;
            this._lblStdDevPeakGood.Font = new System.Drawing.Font("Trebuchet MS", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblStdDevPeakGood.ForeColor = System.Drawing.Color.DimGray;
            this._lblStdDevPeakGood.Location = new System.Drawing.Point(57, 144);
            this._lblStdDevPeakGood.Name = "_lblStdDevPeakGood";
            this._lblStdDevPeakGood.Size = new System.Drawing.Size(282, 23);
            this._lblStdDevPeakGood.TabIndex = 10;
            this._lblStdDevPeakGood.Text = "Standard Deviation of Good Crimps:";
            // 
            // _picDistributionPass
            // 
            this._picDistributionPass.Location = new System.Drawing.Point(57, 168);
            this._picDistributionPass.Name = "_picDistributionPass";
            this._picDistributionPass.Size = new System.Drawing.Size(23, 24);
            this._picDistributionPass.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this._picDistributionPass.TabIndex = 9;
            this._picDistributionPass.TabStop = false;
            // 
            // _picHeadroomPass
            // 
            this._picHeadroomPass.Location = new System.Drawing.Point(57, 62);
            this._picHeadroomPass.Name = "_picHeadroomPass";
            this._picHeadroomPass.Size = new System.Drawing.Size(23, 24);
            this._picHeadroomPass.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this._picHeadroomPass.TabIndex = 8;
            this._picHeadroomPass.TabStop = false;
            // 
            // _lblMeanCDAGood
            // 
            this._lblMeanCDAGood.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._lblMeanCDAGood.AutoSize = true;
            this._lblMeanCDAGood.Font = new System.Drawing.Font("Trebuchet MS", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblMeanCDAGood.ForeColor = System.Drawing.Color.DimGray;
            this._lblMeanCDAGood.Location = new System.Drawing.Point(57, 202);
            this._lblMeanCDAGood.Name = "_lblMeanCDAGood";
            this._lblMeanCDAGood.Size = new System.Drawing.Size(235, 23);
            this._lblMeanCDAGood.TabIndex = 7;
            this._lblMeanCDAGood.Text = "Average CDA of Good Crimps:";
            // 
            // _lblMeanPeakEmpty
            // 
            this._lblMeanPeakEmpty.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._lblMeanPeakEmpty.AutoSize = true;
            this._lblMeanPeakEmpty.Font = new System.Drawing.Font("Trebuchet MS", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblMeanPeakEmpty.ForeColor = System.Drawing.Color.DimGray;
            this._lblMeanPeakEmpty.Location = new System.Drawing.Point(57, 40);
            this._lblMeanPeakEmpty.Name = "_lblMeanPeakEmpty";
            this._lblMeanPeakEmpty.Size = new System.Drawing.Size(248, 23);
            this._lblMeanPeakEmpty.TabIndex = 6;
            this._lblMeanPeakEmpty.Text = "Average Peak of Empty Crimps:";
            // 
            // _lblStdDevCDAGood
            // 
            this._lblStdDevCDAGood.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._lblStdDevCDAGood.AutoSize = true;
            this._lblStdDevCDAGood.Font = new System.Drawing.Font("Trebuchet MS", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblStdDevCDAGood.ForeColor = System.Drawing.Color.DimGray;
            this._lblStdDevCDAGood.Location = new System.Drawing.Point(57, 224);
            this._lblStdDevCDAGood.Name = "_lblStdDevCDAGood";
            this._lblStdDevCDAGood.Size = new System.Drawing.Size(282, 23);
            this._lblStdDevCDAGood.TabIndex = 5;
            this._lblStdDevCDAGood.Text = "Standard Deviation of Good Crimps:";
            // 
            // _lblMeanPeakGood
            // 
            this._lblMeanPeakGood.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._lblMeanPeakGood.AutoSize = true;
            this._lblMeanPeakGood.Font = new System.Drawing.Font("Trebuchet MS", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblMeanPeakGood.ForeColor = System.Drawing.Color.DimGray;
            this._lblMeanPeakGood.Location = new System.Drawing.Point(57, 118);
            this._lblMeanPeakGood.Name = "_lblMeanPeakGood";
            this._lblMeanPeakGood.Size = new System.Drawing.Size(240, 23);
            this._lblMeanPeakGood.TabIndex = 4;
            this._lblMeanPeakGood.Text = "Average Peak of Good Crimps:";
            // 
            // _lblHeadroom
            // 
            this._lblHeadroom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._lblHeadroom.AutoSize = true;
            this._lblHeadroom.Font = new System.Drawing.Font("Trebuchet MS", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblHeadroom.ForeColor = System.Drawing.Color.DimGray;
            this._lblHeadroom.Location = new System.Drawing.Point(89, 62);
            this._lblHeadroom.Name = "_lblHeadroom";
            this._lblHeadroom.Size = new System.Drawing.Size(93, 23);
            this._lblHeadroom.TabIndex = 3;
            this._lblHeadroom.Text = "Headroom:";
            // 
            // _lblDistribution
            // 
            this._lblDistribution.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._lblDistribution.AutoSize = true;
            this._lblDistribution.Font = new System.Drawing.Font("Trebuchet MS", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblDistribution.ForeColor = System.Drawing.Color.DimGray;
            this._lblDistribution.Location = new System.Drawing.Point(93, 169);
            this._lblDistribution.Name = "_lblDistribution";
            this._lblDistribution.Size = new System.Drawing.Size(106, 23);
            this._lblDistribution.TabIndex = 2;
            this._lblDistribution.Text = "Distribution:";
            // 
            // menuStrip1
            // 
            this.menuStrip1.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.menuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._menuFile,
            this._menuSettings,
            this._menuOptimize,
            this._menuHelp});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1020, 31);
            this.menuStrip1.TabIndex = 6;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // _menuFile
            // 
            this._menuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newReportToolStripMenuItem,
            this.toolStripSeparator3,
            this._menuFileOpenLog,
            this._menuFileOpenLogCPM,
            this._menuFileOpenPDF,
            this.toolStripSeparator2,
            this._menuFileExit});
            this._menuFile.Image = global::Talrenix.Cfm.TerminalValidation.Properties.Resources.folder_table;
            this._menuFile.Name = "_menuFile";
            this._menuFile.Size = new System.Drawing.Size(72, 27);
            this._menuFile.Text = "File";
            // 
            // newReportToolStripMenuItem
            // 
            this.newReportToolStripMenuItem.Image = global::Talrenix.Cfm.TerminalValidation.Properties.Resources.report_add;
            this.newReportToolStripMenuItem.Name = "newReportToolStripMenuItem";
            this.newReportToolStripMenuItem.Size = new System.Drawing.Size(313, 28);
            this.newReportToolStripMenuItem.Text = "New Report...";
            this.newReportToolStripMenuItem.Click += new System.EventHandler(this.OnRestartNewReport);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(310, 6);
            // 
            // _menuFileOpenLog
            // 
            this._menuFileOpenLog.Image = global::Talrenix.Cfm.TerminalValidation.Properties.Resources.book_open;
            this._menuFileOpenLog.Name = "_menuFileOpenLog";
            this._menuFileOpenLog.Size = new System.Drawing.Size(313, 28);
            this._menuFileOpenLog.Tag = "";
            this._menuFileOpenLog.Text = "Open Log File...";
            this._menuFileOpenLog.Click += new System.EventHandler(this.OnOpenLogFile);
            // 
            // _menuFileOpenLogCPM
            // 
            this._menuFileOpenLogCPM.Image = global::Talrenix.Cfm.TerminalValidation.Properties.Resources.book_open;
            this._menuFileOpenLogCPM.Name = "_menuFileOpenLogCPM";
            this._menuFileOpenLogCPM.Size = new System.Drawing.Size(313, 28);
            this._menuFileOpenLogCPM.Text = "Open CPM Log File...";
            this._menuFileOpenLogCPM.Click += new System.EventHandler(this.OnOpenLogFileCPM);
            // 
            // _menuFileOpenPDF
            // 
            this._menuFileOpenPDF.Image = global::Talrenix.Cfm.TerminalValidation.Properties.Resources.pdf_icon;
            this._menuFileOpenPDF.Name = "_menuFileOpenPDF";
            this._menuFileOpenPDF.Size = new System.Drawing.Size(313, 28);
            this._menuFileOpenPDF.Text = "Open CrimpAbility Reports...";
            this._menuFileOpenPDF.Click += new System.EventHandler(this.OpenPDFReport);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(310, 6);
            // 
            // _menuFileExit
            // 
            this._menuFileExit.Image = global::Talrenix.Cfm.TerminalValidation.Properties.Resources.close_icon;
            this._menuFileExit.Name = "_menuFileExit";
            this._menuFileExit.Size = new System.Drawing.Size(313, 28);
            this._menuFileExit.Text = "Exit";
            this._menuFileExit.Click += new System.EventHandler(this.OnExit);
            // 
            // _menuSettings
            // 
            this._menuSettings.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._menuSettingsOptions,
            this._menuToolsOpenLogViewer});
            this._menuSettings.Image = global::Talrenix.Cfm.TerminalValidation.Properties.Resources.wrench_orange;
            this._menuSettings.Name = "_menuSettings";
            this._menuSettings.Size = new System.Drawing.Size(106, 27);
            this._menuSettings.Text = "Settings";
            // 
            // _menuSettingsOptions
            // 
            this._menuSettingsOptions.Image = global::Talrenix.Cfm.TerminalValidation.Properties.Resources.wrench_orange;
            this._menuSettingsOptions.Name = "_menuSettingsOptions";
            this._menuSettingsOptions.Size = new System.Drawing.Size(222, 28);
            this._menuSettingsOptions.Text = "Options...";
            this._menuSettingsOptions.Click += new System.EventHandler(this.OnSettingsOptions);
            // 
            // _menuToolsOpenLogViewer
            // 
            this._menuToolsOpenLogViewer.Image = global::Talrenix.Cfm.TerminalValidation.Properties.Resources.arrow_right;
            this._menuToolsOpenLogViewer.Name = "_menuToolsOpenLogViewer";
            this._menuToolsOpenLogViewer.Size = new System.Drawing.Size(222, 28);
            this._menuToolsOpenLogViewer.Text = "Open Log Viewer";
            this._menuToolsOpenLogViewer.Visible = false;
            // 
            // _menuOptimize
            // 
            this._menuOptimize.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._menuOptimizeAutoOpt,
            this._menuOptimizeManual});
            this._menuOptimize.Image = global::Talrenix.Cfm.TerminalValidation.Properties.Resources.optimize;
            this._menuOptimize.Name = "_menuOptimize";
            this._menuOptimize.Size = new System.Drawing.Size(112, 27);
            this._menuOptimize.Text = "Optimize";
            // 
            // _menuOptimizeAutoOpt
            // 
            this._menuOptimizeAutoOpt.Enabled = false;
            this._menuOptimizeAutoOpt.Image = global::Talrenix.Cfm.TerminalValidation.Properties.Resources.optimize;
            this._menuOptimizeAutoOpt.Name = "_menuOptimizeAutoOpt";
            this._menuOptimizeAutoOpt.Size = new System.Drawing.Size(257, 28);
            this._menuOptimizeAutoOpt.Text = "Perform Optimization";
            this._menuOptimizeAutoOpt.Click += new System.EventHandler(this.OnFindOptimumWeights);
            // 
            // _menuOptimizeManual
            // 
            this._menuOptimizeManual.Enabled = false;
            this._menuOptimizeManual.Image = global::Talrenix.Cfm.TerminalValidation.Properties.Resources.optmanual;
            this._menuOptimizeManual.Name = "_menuOptimizeManual";
            this._menuOptimizeManual.Size = new System.Drawing.Size(257, 28);
            this._menuOptimizeManual.Text = "Manual Optimization";
            this._menuOptimizeManual.Click += new System.EventHandler(this.OnWeights);
            // 
            // _menuHelp
            // 
            this._menuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._menuHelpGuide,
            this.toolStripSeparator4,
            this._menuHelpAbout});
            this._menuHelp.Image = global::Talrenix.Cfm.TerminalValidation.Properties.Resources.help;
            this._menuHelp.Name = "_menuHelp";
            this._menuHelp.Size = new System.Drawing.Size(78, 27);
            this._menuHelp.Text = "Help";
            // 
            // _menuHelpGuide
            // 
            this._menuHelpGuide.Image = global::Talrenix.Cfm.TerminalValidation.Properties.Resources.help;
            this._menuHelpGuide.Name = "_menuHelpGuide";
            this._menuHelpGuide.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this._menuHelpGuide.Size = new System.Drawing.Size(324, 28);
            this._menuHelpGuide.Text = "CrimpAbility User Guide...";
            this._menuHelpGuide.Visible = false;
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(321, 6);
            this.toolStripSeparator4.Visible = false;
            // 
            // _menuHelpAbout
            // 
            this._menuHelpAbout.Image = global::Talrenix.Cfm.TerminalValidation.Properties.Resources.information;
            this._menuHelpAbout.Name = "_menuHelpAbout";
            this._menuHelpAbout.Size = new System.Drawing.Size(324, 28);
            this._menuHelpAbout.Text = "About";
            this._menuHelpAbout.Click += new System.EventHandler(this.OnHelpAbout);
            // 
            // _splitStepCtrl
            // 
            this._splitStepCtrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._splitStepCtrl.Location = new System.Drawing.Point(9, 54);
            this._splitStepCtrl.Name = "_splitStepCtrl";
            // 
            // _splitStepCtrl.Panel1
            // 
            this._splitStepCtrl.Panel1.Controls.Add(this._lblOffline);
            this._splitStepCtrl.Panel1.Controls.Add(this._cmdGoLive);
            this._splitStepCtrl.Panel1.Controls.Add(this._cmdRestartTest);
            this._splitStepCtrl.Panel1.Controls.Add(this._lblCheckListTitle);
            this._splitStepCtrl.Panel1.Controls.Add(this._lstViewSteps);
            this._splitStepCtrl.Panel1.Controls.Add(this.pictureBox1);
            // 
            // _splitStepCtrl.Panel2
            // 
            this._splitStepCtrl.Panel2.Controls.Add(this._grpCtrlPanel);
            this._splitStepCtrl.Size = new System.Drawing.Size(999, 328);
            this._splitStepCtrl.SplitterDistance = 333;
            this._splitStepCtrl.SplitterWidth = 8;
            this._splitStepCtrl.TabIndex = 7;
            // 
            // _lblOffline
            // 
            this._lblOffline.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._lblOffline.BackColor = System.Drawing.Color.Yellow;
            this._lblOffline.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._lblOffline.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblOffline.Location = new System.Drawing.Point(55, 263);
            this._lblOffline.Name = "_lblOffline";
            this._lblOffline.Size = new System.Drawing.Size(128, 36);
            this._lblOffline.TabIndex = 6;
            this._lblOffline.Text = "Offline";
            this._lblOffline.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._lblOffline.Visible = false;
            // 
            // _cmdGoLive
            // 
            this._cmdGoLive.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._cmdGoLive.BackColor = System.Drawing.Color.White;
            this._cmdGoLive.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._cmdGoLive.Image = global::Talrenix.Cfm.TerminalValidation.Properties.Resources.online_x24;
            this._cmdGoLive.Location = new System.Drawing.Point(189, 262);
            this._cmdGoLive.Name = "_cmdGoLive";
            this._cmdGoLive.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this._cmdGoLive.Size = new System.Drawing.Size(129, 38);
            this._cmdGoLive.TabIndex = 5;
            this._cmdGoLive.Text = "Go Live";
            this._cmdGoLive.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._cmdGoLive.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._cmdGoLive.UseVisualStyleBackColor = false;
            this._cmdGoLive.Visible = false;
            this._cmdGoLive.Click += new System.EventHandler(this.OnGoLive);
            // 
            // _cmdRestartTest
            // 
            this._cmdRestartTest.BackColor = System.Drawing.Color.White;
            this._cmdRestartTest.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._cmdRestartTest.Image = global::Talrenix.Cfm.TerminalValidation.Properties.Resources.Reset_x24;
            this._cmdRestartTest.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._cmdRestartTest.Location = new System.Drawing.Point(147, 201);
            this._cmdRestartTest.Name = "_cmdRestartTest";
            this._cmdRestartTest.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this._cmdRestartTest.Size = new System.Drawing.Size(171, 55);
            this._cmdRestartTest.TabIndex = 4;
            this._cmdRestartTest.Text = "Restart Validation";
            this._cmdRestartTest.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._cmdRestartTest.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._cmdRestartTest.UseVisualStyleBackColor = false;
            this._cmdRestartTest.Visible = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Talrenix.Cfm.TerminalValidation.Properties.Resources.CheckList_x32;
            this.pictureBox1.Location = new System.Drawing.Point(12, 15);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(44, 36);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // _splitCurveStats
            // 
            this._splitCurveStats.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._splitCurveStats.Location = new System.Drawing.Point(9, 388);
            this._splitCurveStats.Name = "_splitCurveStats";
            // 
            // _splitCurveStats.Panel1
            // 
            this._splitCurveStats.Panel1.Controls.Add(this._grpCurve);
            // 
            // _splitCurveStats.Panel2
            // 
            this._splitCurveStats.Panel2.Controls.Add(this._grpStats);
            this._splitCurveStats.Size = new System.Drawing.Size(999, 292);
            this._splitCurveStats.SplitterDistance = 333;
            this._splitCurveStats.SplitterWidth = 8;
            this._splitCurveStats.TabIndex = 8;
            // 
            // toolStrip1
            // 
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._tsOpenLog,
            this._tsOpenLogCPM,
            this.toolStripSeparator1,
            this._tsAutoOptimize,
            this._tsManualOptimize});
            this.toolStrip1.Location = new System.Drawing.Point(0, 31);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1020, 27);
            this.toolStrip1.TabIndex = 9;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // _tsOpenLog
            // 
            this._tsOpenLog.Image = global::Talrenix.Cfm.TerminalValidation.Properties.Resources.book_open;
            this._tsOpenLog.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._tsOpenLog.Name = "_tsOpenLog";
            this._tsOpenLog.Size = new System.Drawing.Size(107, 24);
            this._tsOpenLog.Text = "Open Log...";
            this._tsOpenLog.Click += new System.EventHandler(this.OnOpenLogFile);
            // 
            // _tsOpenLogCPM
            // 
            this._tsOpenLogCPM.Image = global::Talrenix.Cfm.TerminalValidation.Properties.Resources.book_open;
            this._tsOpenLogCPM.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._tsOpenLogCPM.Name = "_tsOpenLogCPM";
            this._tsOpenLogCPM.Size = new System.Drawing.Size(141, 24);
            this._tsOpenLogCPM.Text = "Open CPM Log...";
            this._tsOpenLogCPM.Click += new System.EventHandler(this.OnOpenLogFileCPM);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 27);
            // 
            // _tsAutoOptimize
            // 
            this._tsAutoOptimize.Image = global::Talrenix.Cfm.TerminalValidation.Properties.Resources.optimize;
            this._tsAutoOptimize.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._tsAutoOptimize.Name = "_tsAutoOptimize";
            this._tsAutoOptimize.Size = new System.Drawing.Size(132, 24);
            this._tsAutoOptimize.Text = "Auto-Optimize";
            this._tsAutoOptimize.Click += new System.EventHandler(this.OnFindOptimumWeights);
            // 
            // _tsManualOptimize
            // 
            this._tsManualOptimize.Image = global::Talrenix.Cfm.TerminalValidation.Properties.Resources.optmanual;
            this._tsManualOptimize.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._tsManualOptimize.Name = "_tsManualOptimize";
            this._tsManualOptimize.Size = new System.Drawing.Size(147, 24);
            this._tsManualOptimize.Text = "Manual Optimize";
            this._tsManualOptimize.Click += new System.EventHandler(this.OnWeights);
            // 
            // _pnlBanner
            // 
            this._pnlBanner.Controls.Add(this._pnlGradient);
            this._pnlBanner.Controls.Add(this.pictureBox3);
            this._pnlBanner.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._pnlBanner.Location = new System.Drawing.Point(0, 686);
            this._pnlBanner.Name = "_pnlBanner";
            this._pnlBanner.Size = new System.Drawing.Size(1020, 68);
            this._pnlBanner.TabIndex = 10;
            // 
            // _pnlGradient
            // 
            this._pnlGradient.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._pnlGradient.Controls.Add(this.pictureBox5);
            this._pnlGradient.Location = new System.Drawing.Point(499, 3);
            this._pnlGradient.Name = "_pnlGradient";
            this._pnlGradient.Size = new System.Drawing.Size(518, 62);
            this._pnlGradient.TabIndex = 2;
            this._pnlGradient.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPainGradient);
            this._pnlGradient.Resize += new System.EventHandler(this.OnResize);
            // 
            // pictureBox5
            // 
            this.pictureBox5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox5.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox5.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox5.Image")));
            this.pictureBox5.Location = new System.Drawing.Point(391, 11);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(104, 41);
            this.pictureBox5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox5.TabIndex = 2;
            this.pictureBox5.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pictureBox3.Image = global::Talrenix.Cfm.TerminalValidation.Properties.Resources.CrimpAbility;
            this.pictureBox3.Location = new System.Drawing.Point(14, 17);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(309, 35);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox3.TabIndex = 0;
            this.pictureBox3.TabStop = false;
            // 
            // FormValidation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 22F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1020, 754);
            this.Controls.Add(this._pnlBanner);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this._splitCurveStats);
            this.Controls.Add(this._splitStepCtrl);
            this.Controls.Add(this.menuStrip1);
            this.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "FormValidation";
            this.Tag = "ParentValidation";
            this.Text = "CFM Terminal Validation Process";
            this._grpCtrlPanel.ResumeLayout(false);
            this._grpCtrlPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._picArrowDetail)).EndInit();
            this._grpCurve.ResumeLayout(false);
            this._grpStats.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._picDistributionPass)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._picHeadroomPass)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this._splitStepCtrl.Panel1.ResumeLayout(false);
            this._splitStepCtrl.Panel1.PerformLayout();
            this._splitStepCtrl.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._splitStepCtrl)).EndInit();
            this._splitStepCtrl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this._splitCurveStats.Panel1.ResumeLayout(false);
            this._splitCurveStats.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._splitCurveStats)).EndInit();
            this._splitCurveStats.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this._pnlBanner.ResumeLayout(false);
            this._pnlGradient.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
