using System.Drawing;
using System.Windows.Forms;

namespace Talrenix.Cfm.TerminalValidation
{
    partial class FormValidationRep
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormValidationRep));
            this._tabReports = new TabControl();
            this._tpResults = new TabPage();
            this._grpAppInfo = new GroupBox();
            this._pnlParent = new Panel();
            this._tlpApplicationInfo = new TableLayoutPanel();
            this._grpResultsSummary = new GroupBox();
            this._lblPeakCPK = new Label();
            this._lblPeakDistribution = new Label();
            this._lblDetailsCPK = new Label();
            this._picCdaCPK = new PictureBox();
            this._lblCdaCPK = new Label();
            this._lblDetailsMissingStrands = new Label();
            this._lblDetailsInsulation = new Label();
            this._lblDetailsHeadroom = new Label();
            this._lblPassFail = new Label();
            this._picPassFailInsulation = new PictureBox();
            this._picPassFailMissing = new PictureBox();
            this._picPassFailDistribution = new PictureBox();
            this._picPassFailHeadroom = new PictureBox();
            this._lblInsulCrimps = new Label();
            this._lblMissStrands = new Label();
            this._lblHeadroom = new Label();
            this._lblPeakDist = new Label();
            this._picPassFailDistRolling = new PictureBox();
            this.label6 = new Label();
            this._tpCdaDist = new TabPage();
            this.groupBox3 = new GroupBox();
            this._chartViewerDistCda = new ChartDirector.WinChartViewer();
            this.groupBox4 = new GroupBox();
            this._lblBestSeparation = new Label();
            this._panLegendCda = new Panel();
            this._lblCDAMissCrimps = new Label();
            this._lblCDAInsulCrimps = new Label();
            this._lblCDAEmptyCrimps = new Label();
            this._lblCDAGoodCrimps = new Label();
            this._lblLegendCDAL = new Label();
            this._lblLegend3Stdv = new Label();
            this._picLegend = new PictureBox();
            this._lblCPK_CDAGood = new Label();
            this._lblMeanCDAMissing = new Label();
            this._lblStdDevCDAMissing = new Label();
            this._lblMeanCDAInsul = new Label();
            this._lblStdDevCDAInsul = new Label();
            this._lblMeanCDAEmpty = new Label();
            this._lblStdDevCDAEmpty = new Label();
            this._lblMeanCDAGood = new Label();
            this._lblStdDevCDAGood = new Label();
            this.label25 = new Label();
            this.label26 = new Label();
            this.label27 = new Label();
            this.label28 = new Label();
            this._tpCdaScatter = new TabPage();
            this.groupBox5 = new GroupBox();
            this._chartViewerScatterCda = new ChartDirector.WinChartViewer();
            this.groupBox7 = new GroupBox();
            this._panLegendCdaScatter = new Panel();
            this._lblCDAMissingScatter = new Label();
            this._lblCDAInsulScatter = new Label();
            this._lblCDAEmptyScatter = new Label();
            this._lblCDAGoodScatter = new Label();
            this.pictureBox6 = new PictureBox();
            this.pictureBox5 = new PictureBox();
            this.pictureBox4 = new PictureBox();
            this.pictureBox2 = new PictureBox();
            this._tpCdaData = new TabPage();
            this.splitContainer1 = new SplitContainer();
            this._dgvCDAGood = new DataGridView();
            this._colGood = new DataGridViewTextBoxColumn();
            this.splitContainer2 = new SplitContainer();
            this._dgvCDAEmpty = new DataGridView();
            this.dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            this.splitContainer3 = new SplitContainer();
            this._dgvCDAMissing = new DataGridView();
            this.dataGridViewTextBoxColumn5 = new DataGridViewTextBoxColumn();
            this._dgvCDAInsul = new DataGridView();
            this.dataGridViewTextBoxColumn9 = new DataGridViewTextBoxColumn();
            this._tpPeakDist = new TabPage();
            this.groupBox1 = new GroupBox();
            this._chartViewerDistPeak = new ChartDirector.WinChartViewer();
            this.groupBox2 = new GroupBox();
            this._panLegendPeak = new Panel();
            this._lblPeakMissCrimps = new Label();
            this._lblPeakInsulCrimps = new Label();
            this._lblPeakEmptyCrimps = new Label();
            this._lblPeakGoodCrimps = new Label();
            this._lblLegend3StdvPeak = new Label();
            this.pictureBox1 = new PictureBox();
            this._lblMeanPeak = new Label();
            this._lblMeanPeakMissing = new Label();
            this._lblStdDevPeakMissing = new Label();
            this._lblMeanPeakInsul = new Label();
            this._lblStdDevPeakInsul = new Label();
            this._lblMeanPeakEmpty = new Label();
            this._lblStdDevPeakEmpty = new Label();
            this._lblMeanPeakGood = new Label();
            this._lblStdDevPeakGood = new Label();
            this.label17 = new Label();
            this.label18 = new Label();
            this.label19 = new Label();
            this.label20 = new Label();
            this._tpPeakScatter = new TabPage();
            this.groupBox6 = new GroupBox();
            this._chartViewerScatterPeak = new ChartDirector.WinChartViewer();
            this.groupBox8 = new GroupBox();
            this._panLegendPeakScatter = new Panel();
            this._lblPeakMissingScatter = new Label();
            this._lblPeakInsulScatter = new Label();
            this._lblPeakEmptyScatter = new Label();
            this._lblPeakGoodScatter = new Label();
            this.pictureBox7 = new PictureBox();
            this.pictureBox8 = new PictureBox();
            this.pictureBox9 = new PictureBox();
            this.pictureBox10 = new PictureBox();
            this._tpPeakData = new TabPage();
            this.splitContainer4 = new SplitContainer();
            this._dgvPeakGood = new DataGridView();
            this.dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            this.splitContainer5 = new SplitContainer();
            this._dgvPeakEmpty = new DataGridView();
            this.dataGridViewTextBoxColumn3 = new DataGridViewTextBoxColumn();
            this.splitContainer6 = new SplitContainer();
            this._dgvPeakMissing = new DataGridView();
            this.dataGridViewTextBoxColumn4 = new DataGridViewTextBoxColumn();
            this._dgvPeakInsul = new DataGridView();
            this.dataGridViewTextBoxColumn6 = new DataGridViewTextBoxColumn();
            this._pnlBanner = new Panel();
            this._pnlGradient = new Panel();
            this.pictureBox12 = new PictureBox();
            this.pictureBox11 = new PictureBox();
            this._menuStrip1 = new MenuStrip();
            this._menuPrintPdf = new ToolStripMenuItem();
            this._toolTip1 = new ToolTip(this.components);
            this._tabReports.SuspendLayout();
            this._tpResults.SuspendLayout();
            this._grpAppInfo.SuspendLayout();
            this._pnlParent.SuspendLayout();
            this._grpResultsSummary.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._picCdaCPK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._picPassFailInsulation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._picPassFailMissing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._picPassFailDistribution)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._picPassFailHeadroom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._picPassFailDistRolling)).BeginInit();
            this._tpCdaDist.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._chartViewerDistCda)).BeginInit();
            this.groupBox4.SuspendLayout();
            this._panLegendCda.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._picLegend)).BeginInit();
            this._tpCdaScatter.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._chartViewerScatterCda)).BeginInit();
            this.groupBox7.SuspendLayout();
            this._panLegendCdaScatter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this._tpCdaData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._dgvCDAGood)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._dgvCDAEmpty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).BeginInit();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._dgvCDAMissing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._dgvCDAInsul)).BeginInit();
            this._tpPeakDist.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._chartViewerDistPeak)).BeginInit();
            this.groupBox2.SuspendLayout();
            this._panLegendPeak.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this._tpPeakScatter.SuspendLayout();
            this.groupBox6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._chartViewerScatterPeak)).BeginInit();
            this.groupBox8.SuspendLayout();
            this._panLegendPeakScatter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).BeginInit();
            this._tpPeakData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer4)).BeginInit();
            this.splitContainer4.Panel1.SuspendLayout();
            this.splitContainer4.Panel2.SuspendLayout();
            this.splitContainer4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._dgvPeakGood)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer5)).BeginInit();
            this.splitContainer5.Panel1.SuspendLayout();
            this.splitContainer5.Panel2.SuspendLayout();
            this.splitContainer5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._dgvPeakEmpty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer6)).BeginInit();
            this.splitContainer6.Panel1.SuspendLayout();
            this.splitContainer6.Panel2.SuspendLayout();
            this.splitContainer6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._dgvPeakMissing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._dgvPeakInsul)).BeginInit();
            this._pnlBanner.SuspendLayout();
            this._pnlGradient.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox11)).BeginInit();
            this._menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _tabReports
            // 
            this._tabReports.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this._tabReports.Controls.Add(this._tpResults);
            this._tabReports.Controls.Add(this._tpCdaDist);
            this._tabReports.Controls.Add(this._tpCdaScatter);
            this._tabReports.Controls.Add(this._tpCdaData);
            this._tabReports.Controls.Add(this._tpPeakDist);
            this._tabReports.Controls.Add(this._tpPeakScatter);
            this._tabReports.Controls.Add(this._tpPeakData);
            this._tabReports.Font = new Font("Trebuchet MS", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this._tabReports.Location = new Point(12, 27);
            this._tabReports.Name = "_tabReports";
            this._tabReports.SelectedIndex = 0;
            this._tabReports.Size = new Size(1023, 559);
            this._tabReports.TabIndex = 7;
            // 
            // _tpResults
            // 
            this._tpResults.Controls.Add(this._grpAppInfo);
            this._tpResults.Controls.Add(this._grpResultsSummary);
            this._tpResults.Location = new Point(4, 35);
            this._tpResults.Name = "_tpResults";
            this._tpResults.Padding = new Padding(3);
            this._tpResults.Size = new Size(1015, 520);
            this._tpResults.TabIndex = 4;
            this._tpResults.Text = "Results Summary";
            this._tpResults.UseVisualStyleBackColor = true;
            // 
            // _grpAppInfo
            // 
            this._grpAppInfo.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this._grpAppInfo.Controls.Add(this._pnlParent);
            this._grpAppInfo.Location = new Point(6, 10);
            this._grpAppInfo.Name = "_grpAppInfo";
            this._grpAppInfo.Size = new Size(485, 508);
            this._grpAppInfo.TabIndex = 0;
            this._grpAppInfo.TabStop = false;
            this._grpAppInfo.Text = "Application Information";
            // 
            // _pnlParent
            // 
            this._pnlParent.AutoScroll = true;
            this._pnlParent.BackColor = Color.DimGray;
            this._pnlParent.Controls.Add(this._tlpApplicationInfo);
            this._pnlParent.Dock = DockStyle.Fill;
            this._pnlParent.Location = new Point(3, 27);
            this._pnlParent.Name = "_pnlParent";
            this._pnlParent.Size = new Size(479, 478);
            this._pnlParent.TabIndex = 1;
            this._pnlParent.Resize += new System.EventHandler(this.OnPanelResize);
            // 
            // _tlpApplicationInfo
            // 
            this._tlpApplicationInfo.BackColor = Color.White;
            this._tlpApplicationInfo.ColumnCount = 1;
            this._tlpApplicationInfo.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this._tlpApplicationInfo.Dock = DockStyle.Fill;
            this._tlpApplicationInfo.Location = new Point(0, 0);
            this._tlpApplicationInfo.Name = "_tlpApplicationInfo";
            this._tlpApplicationInfo.RowCount = 3;
            this._tlpApplicationInfo.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
            this._tlpApplicationInfo.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
            this._tlpApplicationInfo.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
            this._tlpApplicationInfo.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this._tlpApplicationInfo.Size = new Size(479, 478);
            this._tlpApplicationInfo.TabIndex = 0;
            // 
            // _grpResultsSummary
            // 
            this._grpResultsSummary.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this._grpResultsSummary.Controls.Add(this._lblPeakCPK);
            this._grpResultsSummary.Controls.Add(this._lblPeakDistribution);
            this._grpResultsSummary.Controls.Add(this._lblDetailsCPK);
            this._grpResultsSummary.Controls.Add(this._picCdaCPK);
            this._grpResultsSummary.Controls.Add(this._lblCdaCPK);
            this._grpResultsSummary.Controls.Add(this._lblDetailsMissingStrands);
            this._grpResultsSummary.Controls.Add(this._lblDetailsInsulation);
            this._grpResultsSummary.Controls.Add(this._lblDetailsHeadroom);
            this._grpResultsSummary.Controls.Add(this._lblPassFail);
            this._grpResultsSummary.Controls.Add(this._picPassFailInsulation);
            this._grpResultsSummary.Controls.Add(this._picPassFailMissing);
            this._grpResultsSummary.Controls.Add(this._picPassFailDistribution);
            this._grpResultsSummary.Controls.Add(this._picPassFailHeadroom);
            this._grpResultsSummary.Controls.Add(this._lblInsulCrimps);
            this._grpResultsSummary.Controls.Add(this._lblMissStrands);
            this._grpResultsSummary.Controls.Add(this._lblHeadroom);
            this._grpResultsSummary.Controls.Add(this._lblPeakDist);
            this._grpResultsSummary.Controls.Add(this._picPassFailDistRolling);
            this._grpResultsSummary.Controls.Add(this.label6);
            this._grpResultsSummary.Font = new Font("Trebuchet MS", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this._grpResultsSummary.Location = new Point(497, 10);
            this._grpResultsSummary.Name = "_grpResultsSummary";
            this._grpResultsSummary.Size = new Size(512, 508);
            this._grpResultsSummary.TabIndex = 1;
            this._grpResultsSummary.TabStop = false;
            this._grpResultsSummary.Text = "Validation Results Summary";
            // 
            // _lblPeakCPK
            // 
            this._lblPeakCPK.AutoSize = true;
            this._lblPeakCPK.Font = new Font("Trebuchet MS", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this._lblPeakCPK.ForeColor = Color.DimGray;
            this._lblPeakCPK.Location = new Point(43, 166);
            this._lblPeakCPK.Name = "_lblPeakCPK";
            this._lblPeakCPK.Size = new Size(141, 24);
            this._lblPeakCPK.TabIndex = 14;
            this._lblPeakCPK.Text = "Peak CPK Value";
            // 
            // _lblPeakDistribution
            // 
            this._lblPeakDistribution.AutoSize = true;
            this._lblPeakDistribution.Font = new Font("Trebuchet MS", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this._lblPeakDistribution.ForeColor = Color.DimGray;
            this._lblPeakDistribution.Location = new Point(43, 146);
            this._lblPeakDistribution.Name = "_lblPeakDistribution";
            this._lblPeakDistribution.Size = new Size(155, 24);
            this._lblPeakDistribution.TabIndex = 12;
            this._lblPeakDistribution.Text = "Peak Distribution";
            // 
            // _lblDetailsCPK
            // 
            this._lblDetailsCPK.AutoSize = true;
            this._lblDetailsCPK.Font = new Font("Trebuchet MS", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this._lblDetailsCPK.ForeColor = Color.DimGray;
            this._lblDetailsCPK.Location = new Point(43, 227);
            this._lblDetailsCPK.Name = "_lblDetailsCPK";
            this._lblDetailsCPK.Size = new Size(134, 24);
            this._lblDetailsCPK.TabIndex = 19;
            this._lblDetailsCPK.Text = "CDA CPK Value";
            // 
            // _picCdaCPK
            // 
            this._picCdaCPK.Image = ((Image)(resources.GetObject("_picCdaCPK.Image")));
            this._picCdaCPK.Location = new Point(432, 199);
            this._picCdaCPK.Name = "_picCdaCPK";
            this._picCdaCPK.Size = new Size(52, 48);
            this._picCdaCPK.SizeMode = PictureBoxSizeMode.Zoom;
            this._picCdaCPK.TabIndex = 18;
            this._picCdaCPK.TabStop = false;
            // 
            // _lblCdaCPK
            // 
            this._lblCdaCPK.AutoSize = true;
            this._lblCdaCPK.Font = new Font("Trebuchet MS", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this._lblCdaCPK.Location = new Point(20, 199);
            this._lblCdaCPK.Name = "_lblCdaCPK";
            this._lblCdaCPK.Size = new Size(406, 28);
            this._lblCdaCPK.TabIndex = 17;
            this._lblCdaCPK.Text = "CDA";
            this._lblCdaCPK.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // _lblDetailsMissingStrands
            // 
            this._lblDetailsMissingStrands.AutoSize = true;
            this._lblDetailsMissingStrands.Font = new Font("Trebuchet MS", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this._lblDetailsMissingStrands.ForeColor = Color.DimGray;
            this._lblDetailsMissingStrands.Location = new Point(43, 305);
            this._lblDetailsMissingStrands.Name = "_lblDetailsMissingStrands";
            this._lblDetailsMissingStrands.Size = new Size(133, 24);
            this._lblDetailsMissingStrands.TabIndex = 12;
            this._lblDetailsMissingStrands.Text = "MIssing Stands";
            // 
            // _lblDetailsInsulation
            // 
            this._lblDetailsInsulation.AutoSize = true;
            this._lblDetailsInsulation.Font = new Font("Trebuchet MS", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this._lblDetailsInsulation.ForeColor = Color.DimGray;
            this._lblDetailsInsulation.Location = new Point(43, 383);
            this._lblDetailsInsulation.Name = "_lblDetailsInsulation";
            this._lblDetailsInsulation.Size = new Size(180, 24);
            this._lblDetailsInsulation.TabIndex = 12;
            this._lblDetailsInsulation.Text = "Insulation Detection";
            // 
            // _lblDetailsHeadroom
            // 
            this._lblDetailsHeadroom.AutoSize = true;
            this._lblDetailsHeadroom.Font = new Font("Trebuchet MS", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this._lblDetailsHeadroom.ForeColor = Color.DimGray;
            this._lblDetailsHeadroom.Location = new Point(43, 71);
            this._lblDetailsHeadroom.Name = "_lblDetailsHeadroom";
            this._lblDetailsHeadroom.Size = new Size(96, 24);
            this._lblDetailsHeadroom.TabIndex = 11;
            this._lblDetailsHeadroom.Text = "Headroom";
            // 
            // _lblPassFail
            // 
            this._lblPassFail.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this._lblPassFail.AutoSize = true;
            this._lblPassFail.Font = new Font("Trebuchet MS", 24F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this._lblPassFail.ForeColor = Color.FromArgb(192, 0, 0);
            this._lblPassFail.Location = new Point(6, 457);
            this._lblPassFail.Name = "_lblPassFail";
            this._lblPassFail.Padding = new Padding(10, 0, 0, 0);
            this._lblPassFail.Size = new Size(500, 48);
            this._lblPassFail.TabIndex = 10;
            this._lblPassFail.Text = "FAILED";
            this._lblPassFail.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // _picPassFailInsulation
            // 
            this._picPassFailInsulation.Image = ((Image)(resources.GetObject("_picPassFailInsulation.Image")));
            this._picPassFailInsulation.Location = new Point(432, 355);
            this._picPassFailInsulation.Name = "_picPassFailInsulation";
            this._picPassFailInsulation.Size = new Size(52, 48);
            this._picPassFailInsulation.SizeMode = PictureBoxSizeMode.Zoom;
            this._picPassFailInsulation.TabIndex = 9;
            this._picPassFailInsulation.TabStop = false;
            // 
            // _picPassFailMissing
            // 
            this._picPassFailMissing.Image = ((Image)(resources.GetObject("_picPassFailMissing.Image")));
            this._picPassFailMissing.Location = new Point(432, 277);
            this._picPassFailMissing.Name = "_picPassFailMissing";
            this._picPassFailMissing.Size = new Size(52, 48);
            this._picPassFailMissing.SizeMode = PictureBoxSizeMode.Zoom;
            this._picPassFailMissing.TabIndex = 8;
            this._picPassFailMissing.TabStop = false;
            // 
            // _picPassFailDistribution
            // 
            this._picPassFailDistribution.Image = ((Image)(resources.GetObject("_picPassFailDistribution.Image")));
            this._picPassFailDistribution.Location = new Point(432, 121);
            this._picPassFailDistribution.Name = "_picPassFailDistribution";
            this._picPassFailDistribution.Size = new Size(52, 48);
            this._picPassFailDistribution.SizeMode = PictureBoxSizeMode.Zoom;
            this._picPassFailDistribution.TabIndex = 6;
            this._picPassFailDistribution.TabStop = false;
            // 
            // _picPassFailHeadroom
            // 
            this._picPassFailHeadroom.Image = ((Image)(resources.GetObject("_picPassFailHeadroom.Image")));
            this._picPassFailHeadroom.Location = new Point(432, 43);
            this._picPassFailHeadroom.Name = "_picPassFailHeadroom";
            this._picPassFailHeadroom.Size = new Size(52, 48);
            this._picPassFailHeadroom.SizeMode = PictureBoxSizeMode.Zoom;
            this._picPassFailHeadroom.TabIndex = 5;
            this._picPassFailHeadroom.TabStop = false;
            // 
            // _lblInsulCrimps
            // 
            this._lblInsulCrimps.AutoSize = true;
            this._lblInsulCrimps.Font = new Font("Trebuchet MS", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this._lblInsulCrimps.Location = new Point(20, 355);
            this._lblInsulCrimps.Name = "_lblInsulCrimps";
            this._lblInsulCrimps.Size = new Size(406, 28);
            this._lblInsulCrimps.TabIndex = 4;
            this._lblInsulCrimps.Text = "Crimped Insulation Detection";
            this._lblInsulCrimps.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // _lblMissStrands
            // 
            this._lblMissStrands.AutoSize = true;
            this._lblMissStrands.Font = new Font("Trebuchet MS", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this._lblMissStrands.Location = new Point(20, 277);
            this._lblMissStrands.Name = "_lblMissStrands";
            this._lblMissStrands.Size = new Size(406, 28);
            this._lblMissStrands.TabIndex = 3;
            this._lblMissStrands.Text = "Missing Strand Detection";
            this._lblMissStrands.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // _lblHeadroom
            // 
            this._lblHeadroom.AutoSize = true;
            this._lblHeadroom.Font = new Font("Trebuchet MS", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this._lblHeadroom.Location = new Point(20, 43);
            this._lblHeadroom.Name = "_lblHeadroom";
            this._lblHeadroom.Size = new Size(406, 28);
            this._lblHeadroom.TabIndex = 2;
            this._lblHeadroom.Text = "Headroom";
            this._lblHeadroom.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // _lblPeakDist
            // 
            this._lblPeakDist.AutoSize = true;
            this._lblPeakDist.Font = new Font("Trebuchet MS", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this._lblPeakDist.Location = new Point(20, 121);
            this._lblPeakDist.Name = "_lblPeakDist";
            this._lblPeakDist.Size = new Size(406, 28);
            this._lblPeakDist.TabIndex = 0;
            this._lblPeakDist.Text = "Peak";
            this._lblPeakDist.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // _picPassFailDistRolling
            // 
            this._picPassFailDistRolling.Image = ((Image)(resources.GetObject("_picPassFailDistRolling.Image")));
            this._picPassFailDistRolling.Location = new Point(432, 418);
            this._picPassFailDistRolling.Name = "_picPassFailDistRolling";
            this._picPassFailDistRolling.Size = new Size(52, 48);
            this._picPassFailDistRolling.SizeMode = PictureBoxSizeMode.Zoom;
            this._picPassFailDistRolling.TabIndex = 7;
            this._picPassFailDistRolling.TabStop = false;
            this._picPassFailDistRolling.Visible = false;
            // 
            // label6
            // 
            this.label6.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.label6.Font = new Font("Trebuchet MS", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new Point(20, 418);
            this.label6.Name = "label6";
            this.label6.Size = new Size(406, 48);
            this.label6.TabIndex = 1;
            this.label6.Text = "Distribution in rolling area";
            this.label6.TextAlign = ContentAlignment.MiddleLeft;
            this.label6.Visible = false;
            // 
            // _tpCdaDist
            // 
            this._tpCdaDist.Controls.Add(this.groupBox3);
            this._tpCdaDist.Controls.Add(this.groupBox4);
            this._tpCdaDist.Location = new Point(4, 35);
            this._tpCdaDist.Name = "_tpCdaDist";
            this._tpCdaDist.Size = new Size(1015, 520);
            this._tpCdaDist.TabIndex = 2;
            this._tpCdaDist.Text = "CDA Distribution";
            this._tpCdaDist.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this._chartViewerDistCda);
            this.groupBox3.Dock = DockStyle.Fill;
            this.groupBox3.Location = new Point(0, 0);
            this.groupBox3.Margin = new Padding(3, 4, 3, 4);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Padding = new Padding(3, 4, 3, 4);
            this.groupBox3.Size = new Size(733, 520);
            this.groupBox3.TabIndex = 7;
            this.groupBox3.TabStop = false;
            // 
            // _chartViewerDistCda
            // 
            this._chartViewerDistCda.Dock = DockStyle.Fill;
            this._chartViewerDistCda.Location = new Point(3, 28);
            this._chartViewerDistCda.Margin = new Padding(3, 4, 3, 4);
            this._chartViewerDistCda.Name = "_chartViewerDistCda";
            this._chartViewerDistCda.Size = new Size(727, 488);
            this._chartViewerDistCda.TabIndex = 4;
            this._chartViewerDistCda.TabStop = false;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this._lblBestSeparation);
            this.groupBox4.Controls.Add(this._panLegendCda);
            this.groupBox4.Dock = DockStyle.Right;
            this.groupBox4.Location = new Point(733, 0);
            this.groupBox4.Margin = new Padding(3, 4, 3, 4);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Padding = new Padding(3, 4, 3, 4);
            this.groupBox4.Size = new Size(282, 520);
            this.groupBox4.TabIndex = 8;
            this.groupBox4.TabStop = false;
            // 
            // _lblBestSeparation
            // 
            this._lblBestSeparation.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this._lblBestSeparation.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this._lblBestSeparation.ForeColor = Color.Black;
            this._lblBestSeparation.Location = new Point(34, 493);
            this._lblBestSeparation.Name = "_lblBestSeparation";
            this._lblBestSeparation.Size = new Size(206, 23);
            this._lblBestSeparation.TabIndex = 64;
            this._lblBestSeparation.Text = "Separation:";
            this._lblBestSeparation.TextAlign = ContentAlignment.TopRight;
            // 
            // _panLegendCda
            // 
            this._panLegendCda.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this._panLegendCda.Controls.Add(this._lblCDAMissCrimps);
            this._panLegendCda.Controls.Add(this._lblCDAInsulCrimps);
            this._panLegendCda.Controls.Add(this._lblCDAEmptyCrimps);
            this._panLegendCda.Controls.Add(this._lblCDAGoodCrimps);
            this._panLegendCda.Controls.Add(this._lblLegendCDAL);
            this._panLegendCda.Controls.Add(this._lblLegend3Stdv);
            this._panLegendCda.Controls.Add(this._picLegend);
            this._panLegendCda.Controls.Add(this._lblCPK_CDAGood);
            this._panLegendCda.Controls.Add(this._lblMeanCDAMissing);
            this._panLegendCda.Controls.Add(this._lblStdDevCDAMissing);
            this._panLegendCda.Controls.Add(this._lblMeanCDAInsul);
            this._panLegendCda.Controls.Add(this._lblStdDevCDAInsul);
            this._panLegendCda.Controls.Add(this._lblMeanCDAEmpty);
            this._panLegendCda.Controls.Add(this._lblStdDevCDAEmpty);
            this._panLegendCda.Controls.Add(this._lblMeanCDAGood);
            this._panLegendCda.Controls.Add(this._lblStdDevCDAGood);
            this._panLegendCda.Controls.Add(this.label25);
            this._panLegendCda.Controls.Add(this.label26);
            this._panLegendCda.Controls.Add(this.label27);
            this._panLegendCda.Controls.Add(this.label28);
            this._panLegendCda.Location = new Point(8, 17);
            this._panLegendCda.Margin = new Padding(3, 4, 3, 4);
            this._panLegendCda.Name = "_panLegendCda";
            this._panLegendCda.Size = new Size(268, 475);
            this._panLegendCda.TabIndex = 56;
            // 
            // _lblCDAMissCrimps
            // 
            this._lblCDAMissCrimps.AutoSize = true;
            this._lblCDAMissCrimps.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this._lblCDAMissCrimps.ForeColor = Color.SaddleBrown;
            this._lblCDAMissCrimps.Location = new Point(65, 327);
            this._lblCDAMissCrimps.Name = "_lblCDAMissCrimps";
            this._lblCDAMissCrimps.Size = new Size(130, 23);
            this._lblCDAMissCrimps.TabIndex = 54;
            this._lblCDAMissCrimps.Text = "Missing Strands";
            // 
            // _lblCDAInsulCrimps
            // 
            this._lblCDAInsulCrimps.AutoSize = true;
            this._lblCDAInsulCrimps.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this._lblCDAInsulCrimps.ForeColor = Color.SaddleBrown;
            this._lblCDAInsulCrimps.Location = new Point(65, 240);
            this._lblCDAInsulCrimps.Name = "_lblCDAInsulCrimps";
            this._lblCDAInsulCrimps.Size = new Size(147, 23);
            this._lblCDAInsulCrimps.TabIndex = 53;
            this._lblCDAInsulCrimps.Text = "Insulation Crimps";
            // 
            // _lblCDAEmptyCrimps
            // 
            this._lblCDAEmptyCrimps.AutoSize = true;
            this._lblCDAEmptyCrimps.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this._lblCDAEmptyCrimps.ForeColor = Color.SaddleBrown;
            this._lblCDAEmptyCrimps.Location = new Point(65, 149);
            this._lblCDAEmptyCrimps.Name = "_lblCDAEmptyCrimps";
            this._lblCDAEmptyCrimps.Size = new Size(120, 23);
            this._lblCDAEmptyCrimps.TabIndex = 52;
            this._lblCDAEmptyCrimps.Text = "Empty Crimps";
            // 
            // _lblCDAGoodCrimps
            // 
            this._lblCDAGoodCrimps.AutoSize = true;
            this._lblCDAGoodCrimps.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this._lblCDAGoodCrimps.ForeColor = Color.SaddleBrown;
            this._lblCDAGoodCrimps.Location = new Point(65, 33);
            this._lblCDAGoodCrimps.Name = "_lblCDAGoodCrimps";
            this._lblCDAGoodCrimps.Size = new Size(110, 23);
            this._lblCDAGoodCrimps.TabIndex = 51;
            this._lblCDAGoodCrimps.Text = "Good Crimps";
            // 
            // _lblLegendCDAL
            // 
            this._lblLegendCDAL.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this._lblLegendCDAL.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this._lblLegendCDAL.ForeColor = Color.SlateGray;
            this._lblLegendCDAL.Location = new Point(65, 447);
            this._lblLegendCDAL.Name = "_lblLegendCDAL";
            this._lblLegendCDAL.Size = new Size(193, 23);
            this._lblLegendCDAL.TabIndex = 67;
            this._lblLegendCDAL.Text = "CDA Limit";
            // 
            // _lblLegend3Stdv
            // 
            this._lblLegend3Stdv.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this._lblLegend3Stdv.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this._lblLegend3Stdv.ForeColor = Color.SlateGray;
            this._lblLegend3Stdv.Location = new Point(65, 422);
            this._lblLegend3Stdv.Name = "_lblLegend3Stdv";
            this._lblLegend3Stdv.Size = new Size(193, 23);
            this._lblLegend3Stdv.TabIndex = 66;
            this._lblLegend3Stdv.Text = "3 Standard Deviations";
            // 
            // _picLegend
            // 
            this._picLegend.Image = ((Image)(resources.GetObject("_picLegend.Image")));
            this._picLegend.Location = new Point(8, 426);
            this._picLegend.Name = "_picLegend";
            this._picLegend.Size = new Size(48, 37);
            this._picLegend.TabIndex = 65;
            this._picLegend.TabStop = false;
            // 
            // _lblCPK_CDAGood
            // 
            this._lblCPK_CDAGood.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this._lblCPK_CDAGood.Font = new Font("Trebuchet MS", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this._lblCPK_CDAGood.ForeColor = Color.Black;
            this._lblCPK_CDAGood.Location = new Point(65, 51);
            this._lblCPK_CDAGood.Name = "_lblCPK_CDAGood";
            this._lblCPK_CDAGood.Size = new Size(193, 23);
            this._lblCPK_CDAGood.TabIndex = 64;
            this._lblCPK_CDAGood.Text = "CPK:";
            // 
            // _lblMeanCDAMissing
            // 
            this._lblMeanCDAMissing.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this._lblMeanCDAMissing.Font = new Font("Trebuchet MS", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this._lblMeanCDAMissing.ForeColor = Color.Black;
            this._lblMeanCDAMissing.Location = new Point(65, 347);
            this._lblMeanCDAMissing.Name = "_lblMeanCDAMissing";
            this._lblMeanCDAMissing.Size = new Size(193, 19);
            this._lblMeanCDAMissing.TabIndex = 62;
            this._lblMeanCDAMissing.Text = "Average CDA:";
            // 
            // _lblStdDevCDAMissing
            // 
            this._lblStdDevCDAMissing.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this._lblStdDevCDAMissing.Font = new Font("Trebuchet MS", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this._lblStdDevCDAMissing.ForeColor = Color.Black;
            this._lblStdDevCDAMissing.Location = new Point(65, 366);
            this._lblStdDevCDAMissing.Name = "_lblStdDevCDAMissing";
            this._lblStdDevCDAMissing.Size = new Size(190, 41);
            this._lblStdDevCDAMissing.TabIndex = 61;
            this._lblStdDevCDAMissing.Text = "CDA Standard Deviation:";
            // 
            // _lblMeanCDAInsul
            // 
            this._lblMeanCDAInsul.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this._lblMeanCDAInsul.Font = new Font("Trebuchet MS", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this._lblMeanCDAInsul.ForeColor = Color.Black;
            this._lblMeanCDAInsul.Location = new Point(65, 260);
            this._lblMeanCDAInsul.Name = "_lblMeanCDAInsul";
            this._lblMeanCDAInsul.Size = new Size(193, 19);
            this._lblMeanCDAInsul.TabIndex = 60;
            this._lblMeanCDAInsul.Text = "Average CDA:";
            // 
            // _lblStdDevCDAInsul
            // 
            this._lblStdDevCDAInsul.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this._lblStdDevCDAInsul.Font = new Font("Trebuchet MS", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this._lblStdDevCDAInsul.ForeColor = Color.Black;
            this._lblStdDevCDAInsul.Location = new Point(65, 280);
            this._lblStdDevCDAInsul.Name = "_lblStdDevCDAInsul";
            this._lblStdDevCDAInsul.Size = new Size(193, 40);
            this._lblStdDevCDAInsul.TabIndex = 59;
            this._lblStdDevCDAInsul.Text = "CDA Standard Deviation:";
            // 
            // _lblMeanCDAEmpty
            // 
            this._lblMeanCDAEmpty.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this._lblMeanCDAEmpty.Font = new Font("Trebuchet MS", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this._lblMeanCDAEmpty.ForeColor = Color.Black;
            this._lblMeanCDAEmpty.Location = new Point(65, 169);
            this._lblMeanCDAEmpty.Name = "_lblMeanCDAEmpty";
            this._lblMeanCDAEmpty.Size = new Size(193, 19);
            this._lblMeanCDAEmpty.TabIndex = 58;
            this._lblMeanCDAEmpty.Text = "Average CDA:";
            // 
            // _lblStdDevCDAEmpty
            // 
            this._lblStdDevCDAEmpty.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this._lblStdDevCDAEmpty.Font = new Font("Trebuchet MS", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this._lblStdDevCDAEmpty.ForeColor = Color.Black;
            this._lblStdDevCDAEmpty.Location = new Point(65, 191);
            this._lblStdDevCDAEmpty.Name = "_lblStdDevCDAEmpty";
            this._lblStdDevCDAEmpty.Size = new Size(193, 44);
            this._lblStdDevCDAEmpty.TabIndex = 57;
            this._lblStdDevCDAEmpty.Text = "CDA Standard Deviation:";
            // 
            // _lblMeanCDAGood
            // 
            this._lblMeanCDAGood.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this._lblMeanCDAGood.Font = new Font("Trebuchet MS", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this._lblMeanCDAGood.ForeColor = Color.Black;
            this._lblMeanCDAGood.Location = new Point(65, 70);
            this._lblMeanCDAGood.Name = "_lblMeanCDAGood";
            this._lblMeanCDAGood.Size = new Size(193, 19);
            this._lblMeanCDAGood.TabIndex = 56;
            this._lblMeanCDAGood.Text = "Average CDA:";
            // 
            // _lblStdDevCDAGood
            // 
            this._lblStdDevCDAGood.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this._lblStdDevCDAGood.Font = new Font("Trebuchet MS", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this._lblStdDevCDAGood.ForeColor = Color.Black;
            this._lblStdDevCDAGood.Location = new Point(65, 93);
            this._lblStdDevCDAGood.Name = "_lblStdDevCDAGood";
            this._lblStdDevCDAGood.Size = new Size(193, 45);
            this._lblStdDevCDAGood.TabIndex = 55;
            this._lblStdDevCDAGood.Text = "CDA Standard Deviation:";
            // 
            // label25
            // 
            this.label25.BackColor = Color.Blue;
            this.label25.Location = new Point(8, 332);
            this.label25.Name = "label25";
            this.label25.Size = new Size(48, 10);
            this.label25.TabIndex = 50;
            // 
            // label26
            // 
            this.label26.BackColor = Color.DarkOrange;
            this.label26.Location = new Point(8, 244);
            this.label26.Name = "label26";
            this.label26.Size = new Size(48, 10);
            this.label26.TabIndex = 49;
            // 
            // label27
            // 
            this.label27.BackColor = Color.MediumOrchid;
            this.label27.Location = new Point(8, 153);
            this.label27.Name = "label27";
            this.label27.Size = new Size(48, 10);
            this.label27.TabIndex = 48;
            // 
            // label28
            // 
            this.label28.BackColor = Color.Lime;
            this.label28.Location = new Point(8, 37);
            this.label28.Name = "label28";
            this.label28.Size = new Size(48, 10);
            this.label28.TabIndex = 47;
            // 
            // _tpCdaScatter
            // 
            this._tpCdaScatter.Controls.Add(this.groupBox5);
            this._tpCdaScatter.Controls.Add(this.groupBox7);
            this._tpCdaScatter.Location = new Point(4, 35);
            this._tpCdaScatter.Name = "_tpCdaScatter";
            this._tpCdaScatter.Size = new Size(1015, 520);
            this._tpCdaScatter.TabIndex = 3;
            this._tpCdaScatter.Text = "CDA Scatter Plot";
            this._tpCdaScatter.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this._chartViewerScatterCda);
            this.groupBox5.Dock = DockStyle.Fill;
            this.groupBox5.Location = new Point(0, 0);
            this.groupBox5.Margin = new Padding(3, 4, 3, 4);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Padding = new Padding(3, 4, 3, 4);
            this.groupBox5.Size = new Size(733, 520);
            this.groupBox5.TabIndex = 7;
            this.groupBox5.TabStop = false;
            // 
            // _chartViewerScatterCda
            // 
            this._chartViewerScatterCda.ChartSizeMode = ChartDirector.WinChartSizeMode.Scale;
            this._chartViewerScatterCda.Dock = DockStyle.Fill;
            this._chartViewerScatterCda.Location = new Point(3, 28);
            this._chartViewerScatterCda.Margin = new Padding(3, 4, 3, 4);
            this._chartViewerScatterCda.Name = "_chartViewerScatterCda";
            this._chartViewerScatterCda.Size = new Size(727, 488);
            this._chartViewerScatterCda.TabIndex = 4;
            this._chartViewerScatterCda.TabStop = false;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this._panLegendCdaScatter);
            this.groupBox7.Dock = DockStyle.Right;
            this.groupBox7.Location = new Point(733, 0);
            this.groupBox7.Margin = new Padding(3, 4, 3, 4);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Padding = new Padding(3, 4, 3, 4);
            this.groupBox7.Size = new Size(282, 520);
            this.groupBox7.TabIndex = 10;
            this.groupBox7.TabStop = false;
            // 
            // _panLegendCdaScatter
            // 
            this._panLegendCdaScatter.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this._panLegendCdaScatter.Controls.Add(this._lblCDAMissingScatter);
            this._panLegendCdaScatter.Controls.Add(this._lblCDAInsulScatter);
            this._panLegendCdaScatter.Controls.Add(this._lblCDAEmptyScatter);
            this._panLegendCdaScatter.Controls.Add(this._lblCDAGoodScatter);
            this._panLegendCdaScatter.Controls.Add(this.pictureBox6);
            this._panLegendCdaScatter.Controls.Add(this.pictureBox5);
            this._panLegendCdaScatter.Controls.Add(this.pictureBox4);
            this._panLegendCdaScatter.Controls.Add(this.pictureBox2);
            this._panLegendCdaScatter.Location = new Point(8, 17);
            this._panLegendCdaScatter.Name = "_panLegendCdaScatter";
            this._panLegendCdaScatter.Size = new Size(268, 475);
            this._panLegendCdaScatter.TabIndex = 4;
            // 
            // _lblCDAMissingScatter
            // 
            this._lblCDAMissingScatter.AutoSize = true;
            this._lblCDAMissingScatter.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this._lblCDAMissingScatter.ForeColor = Color.SaddleBrown;
            this._lblCDAMissingScatter.Location = new Point(65, 148);
            this._lblCDAMissingScatter.Name = "_lblCDAMissingScatter";
            this._lblCDAMissingScatter.Size = new Size(130, 23);
            this._lblCDAMissingScatter.TabIndex = 57;
            this._lblCDAMissingScatter.Text = "Missing Strands";
            // 
            // _lblCDAInsulScatter
            // 
            this._lblCDAInsulScatter.AutoSize = true;
            this._lblCDAInsulScatter.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this._lblCDAInsulScatter.ForeColor = Color.SaddleBrown;
            this._lblCDAInsulScatter.Location = new Point(65, 116);
            this._lblCDAInsulScatter.Name = "_lblCDAInsulScatter";
            this._lblCDAInsulScatter.Size = new Size(147, 23);
            this._lblCDAInsulScatter.TabIndex = 56;
            this._lblCDAInsulScatter.Text = "Insulation Crimps";
            // 
            // _lblCDAEmptyScatter
            // 
            this._lblCDAEmptyScatter.AutoSize = true;
            this._lblCDAEmptyScatter.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this._lblCDAEmptyScatter.ForeColor = Color.SaddleBrown;
            this._lblCDAEmptyScatter.Location = new Point(65, 88);
            this._lblCDAEmptyScatter.Name = "_lblCDAEmptyScatter";
            this._lblCDAEmptyScatter.Size = new Size(120, 23);
            this._lblCDAEmptyScatter.TabIndex = 55;
            this._lblCDAEmptyScatter.Text = "Empty Crimps";
            // 
            // _lblCDAGoodScatter
            // 
            this._lblCDAGoodScatter.AutoSize = true;
            this._lblCDAGoodScatter.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this._lblCDAGoodScatter.ForeColor = Color.SaddleBrown;
            this._lblCDAGoodScatter.Location = new Point(65, 59);
            this._lblCDAGoodScatter.Name = "_lblCDAGoodScatter";
            this._lblCDAGoodScatter.Size = new Size(110, 23);
            this._lblCDAGoodScatter.TabIndex = 52;
            this._lblCDAGoodScatter.Text = "Good Crimps";
            // 
            // pictureBox6
            // 
            this.pictureBox6.Image = Properties.Resources.LgndInsul;
            this.pictureBox6.Location = new Point(37, 119);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new Size(13, 13);
            this.pictureBox6.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureBox6.TabIndex = 3;
            this.pictureBox6.TabStop = false;
            // 
            // pictureBox5
            // 
            this.pictureBox5.Image = Properties.Resources.LgndMissing;
            this.pictureBox5.Location = new Point(37, 151);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new Size(13, 13);
            this.pictureBox5.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureBox5.TabIndex = 2;
            this.pictureBox5.TabStop = false;
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = Properties.Resources.LgndEmpty;
            this.pictureBox4.Location = new Point(37, 89);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new Size(13, 13);
            this.pictureBox4.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureBox4.TabIndex = 1;
            this.pictureBox4.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = Properties.Resources.LgndGood;
            this.pictureBox2.Location = new Point(37, 59);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new Size(13, 13);
            this.pictureBox2.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureBox2.TabIndex = 0;
            this.pictureBox2.TabStop = false;
            // 
            // _tpCdaData
            // 
            this._tpCdaData.Controls.Add(this.splitContainer1);
            this._tpCdaData.Location = new Point(4, 35);
            this._tpCdaData.Name = "_tpCdaData";
            this._tpCdaData.Padding = new Padding(3);
            this._tpCdaData.Size = new Size(1015, 520);
            this._tpCdaData.TabIndex = 5;
            this._tpCdaData.Text = "CDA Data";
            this._tpCdaData.UseVisualStyleBackColor = true;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Location = new Point(3, 3);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this._dgvCDAGood);
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new Size(1009, 514);
            this.splitContainer1.SplitterDistance = 257;
            this.splitContainer1.TabIndex = 4;
            // 
            // _dgvCDAGood
            // 
            this._dgvCDAGood.AllowUserToAddRows = false;
            this._dgvCDAGood.AllowUserToDeleteRows = false;
            this._dgvCDAGood.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._dgvCDAGood.Columns.AddRange(new DataGridViewColumn[] { this._colGood });
            this._dgvCDAGood.Dock = DockStyle.Fill;
            this._dgvCDAGood.Location = new Point(0, 0);
            this._dgvCDAGood.Name = "_dgvCDAGood";
            this._dgvCDAGood.ReadOnly = true;
            this._dgvCDAGood.RowHeadersWidth = 51;
            this._dgvCDAGood.Size = new Size(257, 514);
            this._dgvCDAGood.TabIndex = 0;
            // 
            // _colGood
            // 
            this._colGood.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
            this._colGood.HeaderText = "Good Crimps (CDA)";
            this._colGood.MinimumWidth = 6;
            this._colGood.Name = "_colGood";
            this._colGood.ReadOnly = true;
            this._colGood.Width = 193;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = DockStyle.Fill;
            this.splitContainer2.Location = new Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Panel1.Controls.Add(this._dgvCDAEmpty);
            this.splitContainer2.Panel2.Controls.Add(this.splitContainer3);
            this.splitContainer2.Size = new Size(748, 514);
            this.splitContainer2.SplitterDistance = 249;
            this.splitContainer2.TabIndex = 0;
            // 
            // _dgvCDAEmpty
            // 
            this._dgvCDAEmpty.AllowUserToAddRows = false;
            this._dgvCDAEmpty.AllowUserToDeleteRows = false;
            this._dgvCDAEmpty.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._dgvCDAEmpty.Columns.AddRange(new DataGridViewColumn[] { this.dataGridViewTextBoxColumn1 });
            this._dgvCDAEmpty.Dock = DockStyle.Fill;
            this._dgvCDAEmpty.Location = new Point(0, 0);
            this._dgvCDAEmpty.Name = "_dgvCDAEmpty";
            this._dgvCDAEmpty.ReadOnly = true;
            this._dgvCDAEmpty.RowHeadersWidth = 51;
            this._dgvCDAEmpty.Size = new Size(249, 514);
            this._dgvCDAEmpty.TabIndex = 1;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.dataGridViewTextBoxColumn1.HeaderText = "Empty Crimps  (CDA)";
            this.dataGridViewTextBoxColumn1.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Width = 208;
            // 
            // splitContainer3
            // 
            this.splitContainer3.Dock = DockStyle.Fill;
            this.splitContainer3.Location = new Point(0, 0);
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Panel1.Controls.Add(this._dgvCDAMissing);
            this.splitContainer3.Panel2.Controls.Add(this._dgvCDAInsul);
            this.splitContainer3.Size = new Size(495, 514);
            this.splitContainer3.SplitterDistance = 246;
            this.splitContainer3.TabIndex = 0;
            // 
            // _dgvCDAMissing
            // 
            this._dgvCDAMissing.AllowUserToAddRows = false;
            this._dgvCDAMissing.AllowUserToDeleteRows = false;
            this._dgvCDAMissing.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._dgvCDAMissing.Columns.AddRange(new DataGridViewColumn[] { this.dataGridViewTextBoxColumn5 });
            this._dgvCDAMissing.Dock = DockStyle.Fill;
            this._dgvCDAMissing.Location = new Point(0, 0);
            this._dgvCDAMissing.Name = "_dgvCDAMissing";
            this._dgvCDAMissing.ReadOnly = true;
            this._dgvCDAMissing.RowHeadersWidth = 51;
            this._dgvCDAMissing.Size = new Size(246, 514);
            this._dgvCDAMissing.TabIndex = 2;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.dataGridViewTextBoxColumn5.HeaderText = "Missing Strands  (CDA)";
            this.dataGridViewTextBoxColumn5.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.ReadOnly = true;
            this.dataGridViewTextBoxColumn5.Width = 173;
            // 
            // _dgvCDAInsul
            // 
            this._dgvCDAInsul.AllowUserToAddRows = false;
            this._dgvCDAInsul.AllowUserToDeleteRows = false;
            this._dgvCDAInsul.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._dgvCDAInsul.Columns.AddRange(new DataGridViewColumn[] { this.dataGridViewTextBoxColumn9 });
            this._dgvCDAInsul.Dock = DockStyle.Fill;
            this._dgvCDAInsul.Location = new Point(0, 0);
            this._dgvCDAInsul.Name = "_dgvCDAInsul";
            this._dgvCDAInsul.ReadOnly = true;
            this._dgvCDAInsul.RowHeadersWidth = 51;
            this._dgvCDAInsul.Size = new Size(245, 514);
            this._dgvCDAInsul.TabIndex = 3;
            // 
            // dataGridViewTextBoxColumn9
            // 
            this.dataGridViewTextBoxColumn9.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.dataGridViewTextBoxColumn9.HeaderText = "Insulation Crimps  (CDA)";
            this.dataGridViewTextBoxColumn9.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            this.dataGridViewTextBoxColumn9.ReadOnly = true;
            this.dataGridViewTextBoxColumn9.Width = 191;
            // 
            // _tpPeakDist
            // 
            this._tpPeakDist.Controls.Add(this.groupBox1);
            this._tpPeakDist.Controls.Add(this.groupBox2);
            this._tpPeakDist.Location = new Point(4, 35);
            this._tpPeakDist.Name = "_tpPeakDist";
            this._tpPeakDist.Size = new Size(1015, 520);
            this._tpPeakDist.TabIndex = 6;
            this._tpPeakDist.Text = "Peak Distribution";
            this._tpPeakDist.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this._chartViewerDistPeak);
            this.groupBox1.Dock = DockStyle.Fill;
            this.groupBox1.Location = new Point(0, 0);
            this.groupBox1.Margin = new Padding(3, 4, 3, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new Padding(3, 4, 3, 4);
            this.groupBox1.Size = new Size(733, 520);
            this.groupBox1.TabIndex = 9;
            this.groupBox1.TabStop = false;
            // 
            // _chartViewerDistPeak
            // 
            this._chartViewerDistPeak.Dock = DockStyle.Fill;
            this._chartViewerDistPeak.Location = new Point(3, 28);
            this._chartViewerDistPeak.Margin = new Padding(3, 4, 3, 4);
            this._chartViewerDistPeak.Name = "_chartViewerDistPeak";
            this._chartViewerDistPeak.Size = new Size(727, 488);
            this._chartViewerDistPeak.TabIndex = 4;
            this._chartViewerDistPeak.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this._panLegendPeak);
            this.groupBox2.Dock = DockStyle.Right;
            this.groupBox2.Location = new Point(733, 0);
            this.groupBox2.Margin = new Padding(3, 4, 3, 4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new Padding(3, 4, 3, 4);
            this.groupBox2.Size = new Size(282, 520);
            this.groupBox2.TabIndex = 10;
            this.groupBox2.TabStop = false;
            // 
            // _panLegendPeak
            // 
            this._panLegendPeak.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this._panLegendPeak.Controls.Add(this._lblPeakMissCrimps);
            this._panLegendPeak.Controls.Add(this._lblPeakInsulCrimps);
            this._panLegendPeak.Controls.Add(this._lblPeakEmptyCrimps);
            this._panLegendPeak.Controls.Add(this._lblPeakGoodCrimps);
            this._panLegendPeak.Controls.Add(this._lblLegend3StdvPeak);
            this._panLegendPeak.Controls.Add(this.pictureBox1);
            this._panLegendPeak.Controls.Add(this._lblMeanPeak);
            this._panLegendPeak.Controls.Add(this._lblMeanPeakMissing);
            this._panLegendPeak.Controls.Add(this._lblStdDevPeakMissing);
            this._panLegendPeak.Controls.Add(this._lblMeanPeakInsul);
            this._panLegendPeak.Controls.Add(this._lblStdDevPeakInsul);
            this._panLegendPeak.Controls.Add(this._lblMeanPeakEmpty);
            this._panLegendPeak.Controls.Add(this._lblStdDevPeakEmpty);
            this._panLegendPeak.Controls.Add(this._lblMeanPeakGood);
            this._panLegendPeak.Controls.Add(this._lblStdDevPeakGood);
            this._panLegendPeak.Controls.Add(this.label17);
            this._panLegendPeak.Controls.Add(this.label18);
            this._panLegendPeak.Controls.Add(this.label19);
            this._panLegendPeak.Controls.Add(this.label20);
            this._panLegendPeak.Location = new Point(8, 23);
            this._panLegendPeak.Margin = new Padding(3, 4, 3, 4);
            this._panLegendPeak.Name = "_panLegendPeak";
            this._panLegendPeak.Size = new Size(268, 469);
            this._panLegendPeak.TabIndex = 56;
            // 
            // _lblPeakMissCrimps
            // 
            this._lblPeakMissCrimps.AutoSize = true;
            this._lblPeakMissCrimps.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this._lblPeakMissCrimps.ForeColor = Color.SaddleBrown;
            this._lblPeakMissCrimps.Location = new Point(66, 306);
            this._lblPeakMissCrimps.Name = "_lblPeakMissCrimps";
            this._lblPeakMissCrimps.Size = new Size(130, 23);
            this._lblPeakMissCrimps.TabIndex = 54;
            this._lblPeakMissCrimps.Text = "Missing Strands";
            // 
            // _lblPeakInsulCrimps
            // 
            this._lblPeakInsulCrimps.AutoSize = true;
            this._lblPeakInsulCrimps.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this._lblPeakInsulCrimps.ForeColor = Color.SaddleBrown;
            this._lblPeakInsulCrimps.Location = new Point(66, 222);
            this._lblPeakInsulCrimps.Name = "_lblPeakInsulCrimps";
            this._lblPeakInsulCrimps.Size = new Size(147, 23);
            this._lblPeakInsulCrimps.TabIndex = 53;
            this._lblPeakInsulCrimps.Text = "Insulation Crimps";
            // 
            // _lblPeakEmptyCrimps
            // 
            this._lblPeakEmptyCrimps.AutoSize = true;
            this._lblPeakEmptyCrimps.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this._lblPeakEmptyCrimps.ForeColor = Color.SaddleBrown;
            this._lblPeakEmptyCrimps.Location = new Point(66, 135);
            this._lblPeakEmptyCrimps.Name = "_lblPeakEmptyCrimps";
            this._lblPeakEmptyCrimps.Size = new Size(120, 23);
            this._lblPeakEmptyCrimps.TabIndex = 52;
            this._lblPeakEmptyCrimps.Text = "Empty Crimps";
            // 
            // _lblPeakGoodCrimps
            // 
            this._lblPeakGoodCrimps.AutoSize = true;
            this._lblPeakGoodCrimps.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this._lblPeakGoodCrimps.ForeColor = Color.SaddleBrown;
            this._lblPeakGoodCrimps.Location = new Point(66, 49);
            this._lblPeakGoodCrimps.Name = "_lblPeakGoodCrimps";
            this._lblPeakGoodCrimps.Size = new Size(110, 23);
            this._lblPeakGoodCrimps.TabIndex = 51;
            this._lblPeakGoodCrimps.Text = "Good Crimps";
            // 
            // _lblLegend3StdvPeak
            // 
            this._lblLegend3StdvPeak.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this._lblLegend3StdvPeak.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this._lblLegend3StdvPeak.ForeColor = Color.SlateGray;
            this._lblLegend3StdvPeak.Location = new Point(63, 403);
            this._lblLegend3StdvPeak.Name = "_lblLegend3StdvPeak";
            this._lblLegend3StdvPeak.Size = new Size(193, 23);
            this._lblLegend3StdvPeak.TabIndex = 72;
            this._lblLegend3StdvPeak.Text = "3 Standard Deviations";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new Point(9, 407);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(48, 37);
            this.pictureBox1.TabIndex = 71;
            this.pictureBox1.TabStop = false;
            // 
            // _lblMeanPeak
            // 
            this._lblMeanPeak.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this._lblMeanPeak.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this._lblMeanPeak.ForeColor = Color.SlateGray;
            this._lblMeanPeak.Location = new Point(66, 429);
            this._lblMeanPeak.Name = "_lblMeanPeak";
            this._lblMeanPeak.Size = new Size(193, 23);
            this._lblMeanPeak.TabIndex = 70;
            this._lblMeanPeak.Text = "Mean Peak";
            // 
            // _lblMeanPeakMissing
            // 
            this._lblMeanPeakMissing.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this._lblMeanPeakMissing.Font = new Font("Trebuchet MS", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this._lblMeanPeakMissing.ForeColor = Color.Black;
            this._lblMeanPeakMissing.Location = new Point(66, 324);
            this._lblMeanPeakMissing.Name = "_lblMeanPeakMissing";
            this._lblMeanPeakMissing.Size = new Size(193, 19);
            this._lblMeanPeakMissing.TabIndex = 62;
            this._lblMeanPeakMissing.Text = "Average Peak:";
            // 
            // _lblStdDevPeakMissing
            // 
            this._lblStdDevPeakMissing.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this._lblStdDevPeakMissing.Font = new Font("Trebuchet MS", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this._lblStdDevPeakMissing.ForeColor = Color.Black;
            this._lblStdDevPeakMissing.Location = new Point(66, 344);
            this._lblStdDevPeakMissing.Name = "_lblStdDevPeakMissing";
            this._lblStdDevPeakMissing.Size = new Size(190, 41);
            this._lblStdDevPeakMissing.TabIndex = 61;
            this._lblStdDevPeakMissing.Text = "Peak Standard Deviation:";
            // 
            // _lblMeanPeakInsul
            // 
            this._lblMeanPeakInsul.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this._lblMeanPeakInsul.Font = new Font("Trebuchet MS", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this._lblMeanPeakInsul.ForeColor = Color.Black;
            this._lblMeanPeakInsul.Location = new Point(66, 242);
            this._lblMeanPeakInsul.Name = "_lblMeanPeakInsul";
            this._lblMeanPeakInsul.Size = new Size(193, 19);
            this._lblMeanPeakInsul.TabIndex = 60;
            this._lblMeanPeakInsul.Text = "Average Peak:";
            // 
            // _lblStdDevPeakInsul
            // 
            this._lblStdDevPeakInsul.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this._lblStdDevPeakInsul.Font = new Font("Trebuchet MS", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this._lblStdDevPeakInsul.ForeColor = Color.Black;
            this._lblStdDevPeakInsul.Location = new Point(66, 262);
            this._lblStdDevPeakInsul.Name = "_lblStdDevPeakInsul";
            this._lblStdDevPeakInsul.Size = new Size(193, 40);
            this._lblStdDevPeakInsul.TabIndex = 59;
            this._lblStdDevPeakInsul.Text = "Peak Standard Deviation:";
            // 
            // _lblMeanPeakEmpty
            // 
            this._lblMeanPeakEmpty.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this._lblMeanPeakEmpty.Font = new Font("Trebuchet MS", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this._lblMeanPeakEmpty.ForeColor = Color.Black;
            this._lblMeanPeakEmpty.Location = new Point(66, 155);
            this._lblMeanPeakEmpty.Name = "_lblMeanPeakEmpty";
            this._lblMeanPeakEmpty.Size = new Size(193, 19);
            this._lblMeanPeakEmpty.TabIndex = 58;
            this._lblMeanPeakEmpty.Text = "Average Peak:";
            // 
            // _lblStdDevPeakEmpty
            // 
            this._lblStdDevPeakEmpty.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this._lblStdDevPeakEmpty.Font = new Font("Trebuchet MS", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this._lblStdDevPeakEmpty.ForeColor = Color.Black;
            this._lblStdDevPeakEmpty.Location = new Point(66, 175);
            this._lblStdDevPeakEmpty.Name = "_lblStdDevPeakEmpty";
            this._lblStdDevPeakEmpty.Size = new Size(193, 44);
            this._lblStdDevPeakEmpty.TabIndex = 57;
            this._lblStdDevPeakEmpty.Text = "Peak Standard Deviation:";
            // 
            // _lblMeanPeakGood
            // 
            this._lblMeanPeakGood.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this._lblMeanPeakGood.Font = new Font("Trebuchet MS", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this._lblMeanPeakGood.ForeColor = Color.Black;
            this._lblMeanPeakGood.Location = new Point(66, 69);
            this._lblMeanPeakGood.Name = "_lblMeanPeakGood";
            this._lblMeanPeakGood.Size = new Size(193, 19);
            this._lblMeanPeakGood.TabIndex = 56;
            this._lblMeanPeakGood.Text = "Average Peak:";
            // 
            // _lblStdDevPeakGood
            // 
            this._lblStdDevPeakGood.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this._lblStdDevPeakGood.Font = new Font("Trebuchet MS", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this._lblStdDevPeakGood.ForeColor = Color.Black;
            this._lblStdDevPeakGood.Location = new Point(66, 88);
            this._lblStdDevPeakGood.Name = "_lblStdDevPeakGood";
            this._lblStdDevPeakGood.Size = new Size(193, 45);
            this._lblStdDevPeakGood.TabIndex = 55;
            this._lblStdDevPeakGood.Text = "Peak Standard Deviation:";
            // 
            // label17
            // 
            this.label17.BackColor = Color.Blue;
            this.label17.Location = new Point(9, 311);
            this.label17.Name = "label17";
            this.label17.Size = new Size(48, 10);
            this.label17.TabIndex = 50;
            // 
            // label18
            // 
            this.label18.BackColor = Color.DarkOrange;
            this.label18.Location = new Point(9, 225);
            this.label18.Name = "label18";
            this.label18.Size = new Size(48, 10);
            this.label18.TabIndex = 49;
            // 
            // label19
            // 
            this.label19.BackColor = Color.MediumOrchid;
            this.label19.Location = new Point(9, 139);
            this.label19.Name = "label19";
            this.label19.Size = new Size(48, 10);
            this.label19.TabIndex = 48;
            // 
            // label20
            // 
            this.label20.BackColor = Color.Lime;
            this.label20.Location = new Point(9, 53);
            this.label20.Name = "label20";
            this.label20.Size = new Size(48, 10);
            this.label20.TabIndex = 47;
            // 
            // _tpPeakScatter
            // 
            this._tpPeakScatter.Controls.Add(this.groupBox6);
            this._tpPeakScatter.Controls.Add(this.groupBox8);
            this._tpPeakScatter.Location = new Point(4, 35);
            this._tpPeakScatter.Name = "_tpPeakScatter";
            this._tpPeakScatter.Size = new Size(1015, 520);
            this._tpPeakScatter.TabIndex = 7;
            this._tpPeakScatter.Text = "Peak Scatter Plot";
            this._tpPeakScatter.UseVisualStyleBackColor = true;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this._chartViewerScatterPeak);
            this.groupBox6.Dock = DockStyle.Fill;
            this.groupBox6.Location = new Point(0, 0);
            this.groupBox6.Margin = new Padding(3, 4, 3, 4);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Padding = new Padding(3, 4, 3, 4);
            this.groupBox6.Size = new Size(733, 520);
            this.groupBox6.TabIndex = 8;
            this.groupBox6.TabStop = false;
            // 
            // _chartViewerScatterPeak
            // 
            this._chartViewerScatterPeak.ChartSizeMode = ChartDirector.WinChartSizeMode.Scale;
            this._chartViewerScatterPeak.Dock = DockStyle.Fill;
            this._chartViewerScatterPeak.Location = new Point(3, 28);
            this._chartViewerScatterPeak.Margin = new Padding(3, 4, 3, 4);
            this._chartViewerScatterPeak.Name = "_chartViewerScatterPeak";
            this._chartViewerScatterPeak.Size = new Size(727, 488);
            this._chartViewerScatterPeak.TabIndex = 4;
            this._chartViewerScatterPeak.TabStop = false;
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this._panLegendPeakScatter);
            this.groupBox8.Dock = DockStyle.Right;
            this.groupBox8.Location = new Point(733, 0);
            this.groupBox8.Margin = new Padding(3, 4, 3, 4);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Padding = new Padding(3, 4, 3, 4);
            this.groupBox8.Size = new Size(282, 520);
            this.groupBox8.TabIndex = 11;
            this.groupBox8.TabStop = false;
            // 
            // _panLegendPeakScatter
            // 
            this._panLegendPeakScatter.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this._panLegendPeakScatter.Controls.Add(this._lblPeakMissingScatter);
            this._panLegendPeakScatter.Controls.Add(this._lblPeakInsulScatter);
            this._panLegendPeakScatter.Controls.Add(this._lblPeakEmptyScatter);
            this._panLegendPeakScatter.Controls.Add(this._lblPeakGoodScatter);
            this._panLegendPeakScatter.Controls.Add(this.pictureBox7);
            this._panLegendPeakScatter.Controls.Add(this.pictureBox8);
            this._panLegendPeakScatter.Controls.Add(this.pictureBox9);
            this._panLegendPeakScatter.Controls.Add(this.pictureBox10);
            this._panLegendPeakScatter.Location = new Point(8, 17);
            this._panLegendPeakScatter.Name = "_panLegendPeakScatter";
            this._panLegendPeakScatter.Size = new Size(268, 475);
            this._panLegendPeakScatter.TabIndex = 5;
            // 
            // _lblPeakMissingScatter
            // 
            this._lblPeakMissingScatter.AutoSize = true;
            this._lblPeakMissingScatter.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this._lblPeakMissingScatter.ForeColor = Color.SaddleBrown;
            this._lblPeakMissingScatter.Location = new Point(65, 148);
            this._lblPeakMissingScatter.Name = "_lblPeakMissingScatter";
            this._lblPeakMissingScatter.Size = new Size(130, 23);
            this._lblPeakMissingScatter.TabIndex = 57;
            this._lblPeakMissingScatter.Text = "Missing Strands";
            // 
            // _lblPeakInsulScatter
            // 
            this._lblPeakInsulScatter.AutoSize = true;
            this._lblPeakInsulScatter.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this._lblPeakInsulScatter.ForeColor = Color.SaddleBrown;
            this._lblPeakInsulScatter.Location = new Point(65, 116);
            this._lblPeakInsulScatter.Name = "_lblPeakInsulScatter";
            this._lblPeakInsulScatter.Size = new Size(147, 23);
            this._lblPeakInsulScatter.TabIndex = 56;
            this._lblPeakInsulScatter.Text = "Insulation Crimps";
            // 
            // _lblPeakEmptyScatter
            // 
            this._lblPeakEmptyScatter.AutoSize = true;
            this._lblPeakEmptyScatter.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this._lblPeakEmptyScatter.ForeColor = Color.SaddleBrown;
            this._lblPeakEmptyScatter.Location = new Point(65, 88);
            this._lblPeakEmptyScatter.Name = "_lblPeakEmptyScatter";
            this._lblPeakEmptyScatter.Size = new Size(120, 23);
            this._lblPeakEmptyScatter.TabIndex = 55;
            this._lblPeakEmptyScatter.Text = "Empty Crimps";
            // 
            // _lblPeakGoodScatter
            // 
            this._lblPeakGoodScatter.AutoSize = true;
            this._lblPeakGoodScatter.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this._lblPeakGoodScatter.ForeColor = Color.SaddleBrown;
            this._lblPeakGoodScatter.Location = new Point(65, 59);
            this._lblPeakGoodScatter.Name = "_lblPeakGoodScatter";
            this._lblPeakGoodScatter.Size = new Size(110, 23);
            this._lblPeakGoodScatter.TabIndex = 52;
            this._lblPeakGoodScatter.Text = "Good Crimps";
            // 
            // pictureBox7
            // 
            this.pictureBox7.Image = Properties.Resources.LgndInsul;
            this.pictureBox7.Location = new Point(37, 119);
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.Size = new Size(13, 13);
            this.pictureBox7.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureBox7.TabIndex = 3;
            this.pictureBox7.TabStop = false;
            // 
            // pictureBox8
            // 
            this.pictureBox8.Image = Properties.Resources.LgndMissing;
            this.pictureBox8.Location = new Point(37, 151);
            this.pictureBox8.Name = "pictureBox8";
            this.pictureBox8.Size = new Size(13, 13);
            this.pictureBox8.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureBox8.TabIndex = 2;
            this.pictureBox8.TabStop = false;
            // 
            // pictureBox9
            // 
            this.pictureBox9.Image = Properties.Resources.LgndEmpty;
            this.pictureBox9.Location = new Point(37, 89);
            this.pictureBox9.Name = "pictureBox9";
            this.pictureBox9.Size = new Size(13, 13);
            this.pictureBox9.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureBox9.TabIndex = 1;
            this.pictureBox9.TabStop = false;
            // 
            // pictureBox10
            // 
            this.pictureBox10.Image = Properties.Resources.LgndGood;
            this.pictureBox10.Location = new Point(37, 59);
            this.pictureBox10.Name = "pictureBox10";
            this.pictureBox10.Size = new Size(13, 13);
            this.pictureBox10.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureBox10.TabIndex = 0;
            this.pictureBox10.TabStop = false;
            // 
            // _tpPeakData
            // 
            this._tpPeakData.Controls.Add(this.splitContainer4);
            this._tpPeakData.Location = new Point(4, 35);
            this._tpPeakData.Name = "_tpPeakData";
            this._tpPeakData.Size = new Size(1015, 520);
            this._tpPeakData.TabIndex = 8;
            this._tpPeakData.Text = "Peak Data";
            this._tpPeakData.UseVisualStyleBackColor = true;
            // 
            // splitContainer4
            // 
            this.splitContainer4.Dock = DockStyle.Fill;
            this.splitContainer4.Location = new Point(0, 0);
            this.splitContainer4.Name = "splitContainer4";
            this.splitContainer4.Panel1.Controls.Add(this._dgvPeakGood);
            this.splitContainer4.Panel2.Controls.Add(this.splitContainer5);
            this.splitContainer4.Size = new Size(1015, 520);
            this.splitContainer4.SplitterDistance = 258;
            this.splitContainer4.TabIndex = 5;
            // 
            // _dgvPeakGood
            // 
            this._dgvPeakGood.AllowUserToAddRows = false;
            this._dgvPeakGood.AllowUserToDeleteRows = false;
            this._dgvPeakGood.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._dgvPeakGood.Columns.AddRange(new DataGridViewColumn[] { this.dataGridViewTextBoxColumn2 });
            this._dgvPeakGood.Dock = DockStyle.Fill;
            this._dgvPeakGood.Location = new Point(0, 0);
            this._dgvPeakGood.Name = "_dgvPeakGood";
            this._dgvPeakGood.ReadOnly = true;
            this._dgvPeakGood.RowHeadersWidth = 51;
            this._dgvPeakGood.Size = new Size(258, 520);
            this._dgvPeakGood.TabIndex = 0;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.dataGridViewTextBoxColumn2.HeaderText = "Good Crimps (Peak)";
            this.dataGridViewTextBoxColumn2.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Width = 199;
            // 
            // splitContainer5
            // 
            this.splitContainer5.Dock = DockStyle.Fill;
            this.splitContainer5.Location = new Point(0, 0);
            this.splitContainer5.Name = "splitContainer5";
            this.splitContainer5.Panel1.Controls.Add(this._dgvPeakEmpty);
            this.splitContainer5.Panel2.Controls.Add(this.splitContainer6);
            this.splitContainer5.Size = new Size(753, 520);
            this.splitContainer5.SplitterDistance = 250;
            this.splitContainer5.TabIndex = 0;
            // 
            // _dgvPeakEmpty
            // 
            this._dgvPeakEmpty.AllowUserToAddRows = false;
            this._dgvPeakEmpty.AllowUserToDeleteRows = false;
            this._dgvPeakEmpty.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._dgvPeakEmpty.Columns.AddRange(new DataGridViewColumn[] { this.dataGridViewTextBoxColumn3 });
            this._dgvPeakEmpty.Dock = DockStyle.Fill;
            this._dgvPeakEmpty.Location = new Point(0, 0);
            this._dgvPeakEmpty.Name = "_dgvPeakEmpty";
            this._dgvPeakEmpty.ReadOnly = true;
            this._dgvPeakEmpty.RowHeadersWidth = 51;
            this._dgvPeakEmpty.Size = new Size(250, 520);
            this._dgvPeakEmpty.TabIndex = 1;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.dataGridViewTextBoxColumn3.HeaderText = "Empty Crimps  (Peak)";
            this.dataGridViewTextBoxColumn3.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.Width = 213;
            // 
            // splitContainer6
            // 
            this.splitContainer6.Dock = DockStyle.Fill;
            this.splitContainer6.Location = new Point(0, 0);
            this.splitContainer6.Name = "splitContainer6";
            this.splitContainer6.Panel1.Controls.Add(this._dgvPeakMissing);
            this.splitContainer6.Panel2.Controls.Add(this._dgvPeakInsul);
            this.splitContainer6.Size = new Size(499, 520);
            this.splitContainer6.SplitterDistance = 249;
            this.splitContainer6.TabIndex = 0;
            // 
            // _dgvPeakMissing
            // 
            this._dgvPeakMissing.AllowUserToAddRows = false;
            this._dgvPeakMissing.AllowUserToDeleteRows = false;
            this._dgvPeakMissing.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._dgvPeakMissing.Columns.AddRange(new DataGridViewColumn[] { this.dataGridViewTextBoxColumn4 });
            this._dgvPeakMissing.Dock = DockStyle.Fill;
            this._dgvPeakMissing.Location = new Point(0, 0);
            this._dgvPeakMissing.Name = "_dgvPeakMissing";
            this._dgvPeakMissing.ReadOnly = true;
            this._dgvPeakMissing.RowHeadersWidth = 51;
            this._dgvPeakMissing.Size = new Size(249, 520);
            this._dgvPeakMissing.TabIndex = 2;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.dataGridViewTextBoxColumn4.HeaderText = "Missing Strands  (Peak)";
            this.dataGridViewTextBoxColumn4.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            this.dataGridViewTextBoxColumn4.Width = 224;
            // 
            // _dgvPeakInsul
            // 
            this._dgvPeakInsul.AllowUserToAddRows = false;
            this._dgvPeakInsul.AllowUserToDeleteRows = false;
            this._dgvPeakInsul.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._dgvPeakInsul.Columns.AddRange(new DataGridViewColumn[] { this.dataGridViewTextBoxColumn6 });
            this._dgvPeakInsul.Dock = DockStyle.Fill;
            this._dgvPeakInsul.Location = new Point(0, 0);
            this._dgvPeakInsul.Name = "_dgvPeakInsul";
            this._dgvPeakInsul.ReadOnly = true;
            this._dgvPeakInsul.RowHeadersWidth = 51;
            this._dgvPeakInsul.Size = new Size(246, 520);
            this._dgvPeakInsul.TabIndex = 3;
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.dataGridViewTextBoxColumn6.HeaderText = "Insulation Crimps  (Peak)";
            this.dataGridViewTextBoxColumn6.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.ReadOnly = true;
            this.dataGridViewTextBoxColumn6.Width = 191;
            // 
            // _pnlBanner
            // 
            this._pnlBanner.Controls.Add(this._pnlGradient);
            this._pnlBanner.Controls.Add(this.pictureBox11);
            this._pnlBanner.Dock = DockStyle.Bottom;
            this._pnlBanner.Location = new Point(0, 606);
            this._pnlBanner.Name = "_pnlBanner";
            this._pnlBanner.Size = new Size(1047, 68);
            this._pnlBanner.TabIndex = 11;
            // 
            // _pnlGradient
            // 
            this._pnlGradient.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this._pnlGradient.Controls.Add(this.pictureBox12);
            this._pnlGradient.Location = new Point(526, 3);
            this._pnlGradient.Name = "_pnlGradient";
            this._pnlGradient.Size = new Size(518, 62);
            this._pnlGradient.TabIndex = 2;
            this._pnlGradient.Paint += new PaintEventHandler(this.OnPainGradient);
            this._pnlGradient.Resize += new System.EventHandler(this.OnResize);
            // 
            // pictureBox12
            // 
            this.pictureBox12.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.pictureBox12.BackColor = Color.Transparent;
            this.pictureBox12.Image = ((Image)(resources.GetObject("pictureBox12.Image")));
            this.pictureBox12.Location = new Point(392, 11);
            this.pictureBox12.Name = "pictureBox12";
            this.pictureBox12.Size = new Size(104, 41);
            this.pictureBox12.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox12.TabIndex = 2;
            this.pictureBox12.TabStop = false;
            // 
            // pictureBox11
            // 
            this.pictureBox11.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.pictureBox11.Image = Properties.Resources.CrimpAbility;
            this.pictureBox11.Location = new Point(18, 17);
            this.pictureBox11.Name = "pictureBox11";
            this.pictureBox11.Size = new Size(309, 35);
            this.pictureBox11.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox11.TabIndex = 0;
            this.pictureBox11.TabStop = false;
            // 
            // _menuStrip1
            // 
            this._menuStrip1.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this._menuStrip1.ImageScalingSize = new Size(20, 20);
            this._menuStrip1.Items.AddRange(new ToolStripItem[] { this._menuPrintPdf });
            this._menuStrip1.Location = new Point(0, 0);
            this._menuStrip1.Name = "_menuStrip1";
            this._menuStrip1.ShowItemToolTips = true;
            this._menuStrip1.Size = new Size(1047, 31);
            this._menuStrip1.TabIndex = 12;
            this._menuStrip1.Text = "menuStrip1";
            // 
            // _menuPrintPdf
            // 
            this._menuPrintPdf.Image = Properties.Resources.pdf_icon;
            this._menuPrintPdf.Name = "_menuPrintPdf";
            this._menuPrintPdf.ShortcutKeys = Keys.Control | Keys.P;
            this._menuPrintPdf.Size = new Size(186, 27);
            this._menuPrintPdf.Text = "Print PDF Report...";
            this._menuPrintPdf.Click += new System.EventHandler(this.OnCreateReport);
            // 
            // FormValidationRep
            // 
            this.AutoScaleDimensions = new SizeF(8F, 18F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = Color.White;
            this.ClientSize = new Size(1047, 674);
            this.Controls.Add(this._pnlBanner);
            this.Controls.Add(this._tabReports);
            this.Controls.Add(this._menuStrip1);
            this.Font = new Font("Trebuchet MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this._menuStrip1;
            this.Margin = new Padding(3, 4, 3, 4);
            this.MinimizeBox = false;
            this.MinimumSize = new Size(974, 676);
            this.Name = "FormValidationRep";
            this.Text = "Terminal Validation Report";
            this._tabReports.ResumeLayout(false);
            this._tpResults.ResumeLayout(false);
            this._grpAppInfo.ResumeLayout(false);
            this._pnlParent.ResumeLayout(false);
            this._grpResultsSummary.ResumeLayout(false);
            this._grpResultsSummary.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._picCdaCPK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._picPassFailInsulation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._picPassFailMissing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._picPassFailDistribution)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._picPassFailHeadroom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._picPassFailDistRolling)).EndInit();
            this._tpCdaDist.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._chartViewerDistCda)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this._panLegendCda.ResumeLayout(false);
            this._panLegendCda.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._picLegend)).EndInit();
            this._tpCdaScatter.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._chartViewerScatterCda)).EndInit();
            this.groupBox7.ResumeLayout(false);
            this._panLegendCdaScatter.ResumeLayout(false);
            this._panLegendCdaScatter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this._tpCdaData.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._dgvCDAGood)).EndInit();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._dgvCDAEmpty)).EndInit();
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).EndInit();
            this.splitContainer3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._dgvCDAMissing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._dgvCDAInsul)).EndInit();
            this._tpPeakDist.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._chartViewerDistPeak)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this._panLegendPeak.ResumeLayout(false);
            this._panLegendPeak.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this._tpPeakScatter.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._chartViewerScatterPeak)).EndInit();
            this.groupBox8.ResumeLayout(false);
            this._panLegendPeakScatter.ResumeLayout(false);
            this._panLegendPeakScatter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).EndInit();
            this._tpPeakData.ResumeLayout(false);
            this.splitContainer4.Panel1.ResumeLayout(false);
            this.splitContainer4.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer4)).EndInit();
            this.splitContainer4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._dgvPeakGood)).EndInit();
            this.splitContainer5.Panel1.ResumeLayout(false);
            this.splitContainer5.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer5)).EndInit();
            this.splitContainer5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._dgvPeakEmpty)).EndInit();
            this.splitContainer6.Panel1.ResumeLayout(false);
            this.splitContainer6.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer6)).EndInit();
            this.splitContainer6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._dgvPeakMissing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._dgvPeakInsul)).EndInit();
            this._pnlBanner.ResumeLayout(false);
            this._pnlGradient.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox11)).EndInit();
            this._menuStrip1.ResumeLayout(false);
            this._menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private TabControl _tabReports;
        private TabPage _tpCdaDist;
        private TabPage _tpCdaScatter;
        private GroupBox groupBox3;
        private ChartDirector.WinChartViewer _chartViewerDistCda;
        private GroupBox groupBox4;
        private Panel _panLegendCda;
        private Label _lblCDAMissCrimps;
        private Label _lblCDAInsulCrimps;
        private Label _lblCDAEmptyCrimps;
        private Label _lblCDAGoodCrimps;
        private Label label25;
        private Label label26;
        private Label label27;
        private Label label28;
        private GroupBox groupBox5;
        private ChartDirector.WinChartViewer _chartViewerScatterCda;
        private TabPage _tpResults;
        private GroupBox _grpAppInfo;
        private GroupBox _grpResultsSummary;
        private PictureBox _picPassFailInsulation;
        private PictureBox _picPassFailMissing;
        private PictureBox _picPassFailDistRolling;
        private PictureBox _picPassFailDistribution;
        private PictureBox _picPassFailHeadroom;
        private Label _lblInsulCrimps;
        private Label _lblMissStrands;
        private Label _lblHeadroom;
        private Label _lblPeakDist;
        private Label _lblPassFail;
        private Panel _pnlParent;
        private TableLayoutPanel _tlpApplicationInfo;
        private Label label6;
        private Label _lblDetailsMissingStrands;
        private Label _lblDetailsInsulation;
        private Label _lblPeakDistribution;
        private Label _lblDetailsHeadroom;
        private TabPage _tpCdaData;
        private DataGridView _dgvCDAGood;
        private SplitContainer splitContainer1;
        private SplitContainer splitContainer2;
        private DataGridView _dgvCDAEmpty;
        private SplitContainer splitContainer3;
        private DataGridView _dgvCDAMissing;
        private DataGridView _dgvCDAInsul;
        private DataGridViewTextBoxColumn _colGood;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private Label _lblMeanCDAGood;
        private Label _lblStdDevCDAGood;
        private Label _lblPeakCPK;
        private Label _lblMeanCDAMissing;
        private Label _lblStdDevCDAMissing;
        private Label _lblMeanCDAInsul;
        private Label _lblStdDevCDAInsul;
        private Label _lblMeanCDAEmpty;
        private Label _lblStdDevCDAEmpty;
        private TabPage _tpPeakDist;
        private GroupBox groupBox1;
        private ChartDirector.WinChartViewer _chartViewerDistPeak;
        private GroupBox groupBox2;
        private Panel _panLegendPeak;
        private Label _lblMeanPeakMissing;
        private Label _lblStdDevPeakMissing;
        private Label _lblMeanPeakInsul;
        private Label _lblStdDevPeakInsul;
        private Label _lblMeanPeakEmpty;
        private Label _lblStdDevPeakEmpty;
        private Label _lblMeanPeakGood;
        private Label _lblStdDevPeakGood;
        private Label _lblPeakMissCrimps;
        private Label _lblPeakInsulCrimps;
        private Label _lblPeakEmptyCrimps;
        private Label _lblPeakGoodCrimps;
        private Label label17;
        private Label label18;
        private Label label19;
        private Label label20;
        private TabPage _tpPeakScatter;
        private TabPage _tpPeakData;
        private SplitContainer splitContainer4;
        private DataGridView _dgvPeakGood;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private SplitContainer splitContainer5;
        private DataGridView _dgvPeakEmpty;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private SplitContainer splitContainer6;
        private DataGridView _dgvPeakMissing;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private DataGridView _dgvPeakInsul;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private GroupBox groupBox6;
        private ChartDirector.WinChartViewer _chartViewerScatterPeak;
        private Label _lblDetailsCPK;
        private PictureBox _picCdaCPK;
        private Label _lblCdaCPK;
        private Label _lblCPK_CDAGood;
        private Label _lblLegendCDAL;
        private Label _lblLegend3Stdv;
        private PictureBox _picLegend;
        private Label _lblMeanPeak;
        private Label _lblLegend3StdvPeak;
        private PictureBox pictureBox1;
        private GroupBox groupBox7;
        private PictureBox pictureBox2;
        private Panel _panLegendCdaScatter;
        private Label _lblCDAMissingScatter;
        private Label _lblCDAInsulScatter;
        private Label _lblCDAEmptyScatter;
        private Label _lblCDAGoodScatter;
        private PictureBox pictureBox6;
        private PictureBox pictureBox5;
        private PictureBox pictureBox4;
        private GroupBox groupBox8;
        private Panel _panLegendPeakScatter;
        private Label _lblPeakMissingScatter;
        private Label _lblPeakInsulScatter;
        private Label _lblPeakEmptyScatter;
        private Label _lblPeakGoodScatter;
        private PictureBox pictureBox7;
        private PictureBox pictureBox8;
        private PictureBox pictureBox9;
        private PictureBox pictureBox10;
        private Panel _pnlBanner;
        private Panel _pnlGradient;
        private PictureBox pictureBox11;
        private PictureBox pictureBox12;
        private MenuStrip _menuStrip1;
        private ToolTip _toolTip1;
        private ToolStripMenuItem _menuPrintPdf;
        private Label _lblBestSeparation;
    }
}
