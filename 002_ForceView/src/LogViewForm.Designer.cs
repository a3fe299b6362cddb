namespace ForceView
{
    partial class LogViewForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStripLabel _tsTransmit;
        private System.Windows.Forms.ToolStripLabel _tsReceive;
        private System.Windows.Forms.ToolStrip _toolStripMain;
        private System.Windows.Forms.ToolStripContainer _toolStripContainer;
        private System.Windows.Forms.ToolStripButton _tsSendLearn;
        private System.Windows.Forms.ToolStripButton _tsSendRun;
        private System.Windows.Forms.ToolStripButton _tsConfig;
        private System.Windows.Forms.Timer _timerStep;
        private System.Windows.Forms.ToolStripButton _tsStop;
        private System.Windows.Forms.TabControl _tabChannels;
        private System.Windows.Forms.NumericUpDown _numTimer;
        private System.Windows.Forms.CheckBox _chkPauseRefresh;
        private System.Windows.Forms.RadioButton _rdoAllChannels;
        private System.Windows.Forms.RadioButton _rdoSelectedChannel;
        private System.Windows.Forms.CheckBox _chkLoop;
        private System.Windows.Forms.CheckBox _chkAutoStep;
        private System.Windows.Forms.ToolStripButton _tsStart;
        private System.Windows.Forms.ToolStripButton _tsExportLog;
        private System.Windows.Forms.Label _lblFirmware;
        private System.Windows.Forms.GroupBox _grpHeader;
        private System.Windows.Forms.Label _lblProtocol;
        private System.Windows.Forms.Label _lblSoftware;
        private System.Windows.Forms.Label _lblProdID;
        private System.Windows.Forms.Label _lblFileDate;
        private System.Windows.Forms.ToolStripDropDownButton _tsComm;
        private System.Windows.Forms.ToolStripButton _tsConfigMach;
        private System.Windows.Forms.GroupBox _grpChannels;
        private System.Windows.Forms.GroupBox _grpPlayback;
        private System.Windows.Forms.Panel _panControl;
        private System.Windows.Forms.ToolStrip _tsStatus;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LogViewForm));
            System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
            System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
            System.Windows.Forms.ImageList imageList;
            System.Windows.Forms.Label lblms;
            this._tsStatus = new System.Windows.Forms.ToolStrip();
            this._tsTransmit = new System.Windows.Forms.ToolStripLabel();
            this._tsReceive = new System.Windows.Forms.ToolStripLabel();
            this._panControl = new System.Windows.Forms.Panel();
            this._grpHeader = new System.Windows.Forms.GroupBox();
            this._lblProtocol = new System.Windows.Forms.Label();
            this._lblSoftware = new System.Windows.Forms.Label();
            this._lblProdID = new System.Windows.Forms.Label();
            this._lblFileDate = new System.Windows.Forms.Label();
            this._lblFirmware = new System.Windows.Forms.Label();
            this._grpChannels = new System.Windows.Forms.GroupBox();
            this._rdoAllChannels = new System.Windows.Forms.RadioButton();
            this._rdoSelectedChannel = new System.Windows.Forms.RadioButton();
            this._grpPlayback = new System.Windows.Forms.GroupBox();
            this._numTimer = new System.Windows.Forms.NumericUpDown();
            this._chkPauseRefresh = new System.Windows.Forms.CheckBox();
            this._chkAutoStep = new System.Windows.Forms.CheckBox();
            this._chkLoop = new System.Windows.Forms.CheckBox();
            this._toolStripContainer = new System.Windows.Forms.ToolStripContainer();
            this._tabChannels = new System.Windows.Forms.TabControl();
            this._toolStripMain = new System.Windows.Forms.ToolStrip();
            this._tsSendLearn = new System.Windows.Forms.ToolStripButton();
            this._tsSendRun = new System.Windows.Forms.ToolStripButton();
            this._tsStart = new System.Windows.Forms.ToolStripButton();
            this._tsStop = new System.Windows.Forms.ToolStripButton();
            this._tsComm = new System.Windows.Forms.ToolStripDropDownButton();
            this._tsConfigMach = new System.Windows.Forms.ToolStripButton();
            this._tsConfig = new System.Windows.Forms.ToolStripButton();
            this._tsExportLog = new System.Windows.Forms.ToolStripButton();
            this._timerStep = new System.Windows.Forms.Timer(this.components);
            toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            imageList = new System.Windows.Forms.ImageList(this.components);
            lblms = new System.Windows.Forms.Label();
            this._tsStatus.SuspendLayout();
            this._panControl.SuspendLayout();
            this._grpHeader.SuspendLayout();
            this._grpChannels.SuspendLayout();
            this._grpPlayback.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._numTimer)).BeginInit();
            this._toolStripContainer.BottomToolStripPanel.SuspendLayout();
            this._toolStripContainer.ContentPanel.SuspendLayout();
            this._toolStripContainer.TopToolStripPanel.SuspendLayout();
            this._toolStripContainer.SuspendLayout();
            this._toolStripMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // _tsStatus
            // 
            this._tsStatus.Dock = System.Windows.Forms.DockStyle.None;
            this._tsStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._tsTransmit,
            this._tsReceive,
            toolStripSeparator1});
            this._tsStatus.Location = new System.Drawing.Point(0, 0);
            this._tsStatus.Name = "_tsStatus";
            this._tsStatus.Size = new System.Drawing.Size(956, 25);
            this._tsStatus.Stretch = true;
            this._tsStatus.TabIndex = 0;
            // 
            // _tsTransmit
            // 
            this._tsTransmit.Image = global::ForceView.Properties.Resources.bullet_white;
            this._tsTransmit.Name = "_tsTransmit";
            this._tsTransmit.Size = new System.Drawing.Size(69, 22);
            this._tsTransmit.Text = "Transmit";
            // 
            // _tsReceive
            // 
            this._tsReceive.Image = global::ForceView.Properties.Resources.bullet_white;
            this._tsReceive.Name = "_tsReceive";
            this._tsReceive.Size = new System.Drawing.Size(63, 22);
            this._tsReceive.Text = "Receive";
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            toolStripSeparator1.Visible = false;
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new System.Drawing.Size(6, 29);
            toolStripSeparator2.Visible = false;
            // 
            // imageList
            // 
            imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            imageList.TransparentColor = System.Drawing.Color.Transparent;
            imageList.Images.SetKeyName(0, "drive.png");
            // 
            // lblms
            // 
            lblms.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            lblms.AutoSize = true;
            lblms.Location = new System.Drawing.Point(149, 13);
            lblms.Name = "lblms";
            lblms.Size = new System.Drawing.Size(20, 13);
            lblms.TabIndex = 0;
            lblms.Text = "ms";
            // 
            // _panControl
            // 
            this._panControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._panControl.Controls.Add(this._grpHeader);
            this._panControl.Controls.Add(this._grpChannels);
            this._panControl.Controls.Add(this._grpPlayback);
            this._panControl.Location = new System.Drawing.Point(0, -17);
            this._panControl.Name = "_panControl";
            this._panControl.Size = new System.Drawing.Size(953, 76);
            this._panControl.TabIndex = 1;
            // 
            // _grpHeader
            // 
            this._grpHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._grpHeader.Controls.Add(this._lblProtocol);
            this._grpHeader.Controls.Add(this._lblSoftware);
            this._grpHeader.Controls.Add(this._lblProdID);
            this._grpHeader.Controls.Add(this._lblFileDate);
            this._grpHeader.Controls.Add(this._lblFirmware);
            this._grpHeader.Location = new System.Drawing.Point(381, 13);
            this._grpHeader.Name = "_grpHeader";
            this._grpHeader.Size = new System.Drawing.Size(563, 57);
            this._grpHeader.TabIndex = 11;
            this._grpHeader.TabStop = false;
            // 
            // _lblProtocol
            // 
            this._lblProtocol.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._lblProtocol.AutoSize = true;
            this._lblProtocol.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblProtocol.Location = new System.Drawing.Point(433, 38);
            this._lblProtocol.Name = "_lblProtocol";
            this._lblProtocol.Size = new System.Drawing.Size(53, 16);
            this._lblProtocol.TabIndex = 10;
            this._lblProtocol.Text = "Protocol:";
            // 
            // _lblSoftware
            // 
            this._lblSoftware.AutoSize = true;
            this._lblSoftware.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblSoftware.Location = new System.Drawing.Point(6, 38);
            this._lblSoftware.Name = "_lblSoftware";
            this._lblSoftware.Size = new System.Drawing.Size(57, 16);
            this._lblSoftware.TabIndex = 10;
            this._lblSoftware.Text = "Software:";
            // 
            // _lblProdID
            // 
            this._lblProdID.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._lblProdID.AutoSize = true;
            this._lblProdID.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblProdID.Location = new System.Drawing.Point(433, 13);
            this._lblProdID.Name = "_lblProdID";
            this._lblProdID.Size = new System.Drawing.Size(65, 16);
            this._lblProdID.TabIndex = 10;
            this._lblProdID.Text = "Product ID:";
            // 
            // _lblFileDate
            // 
            this._lblFileDate.AutoSize = true;
            this._lblFileDate.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblFileDate.Location = new System.Drawing.Point(6, 13);
            this._lblFileDate.Name = "_lblFileDate";
            this._lblFileDate.Size = new System.Drawing.Size(56, 16);
            this._lblFileDate.TabIndex = 10;
            this._lblFileDate.Text = "File Date:";
            // 
            // _lblFirmware
            // 
            this._lblFirmware.AutoSize = true;
            this._lblFirmware.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblFirmware.Location = new System.Drawing.Point(171, 38);
            this._lblFirmware.Name = "_lblFirmware";
            this._lblFirmware.Size = new System.Drawing.Size(59, 16);
            this._lblFirmware.TabIndex = 10;
            this._lblFirmware.Text = "Firmware:";
            // 
            // _grpChannels
            // 
            this._grpChannels.Controls.Add(this._rdoAllChannels);
            this._grpChannels.Controls.Add(this._rdoSelectedChannel);
            this._grpChannels.Location = new System.Drawing.Point(231, 12);
            this._grpChannels.Name = "_grpChannels";
            this._grpChannels.Size = new System.Drawing.Size(144, 58);
            this._grpChannels.TabIndex = 1;
            this._grpChannels.TabStop = false;
            // 
            // _rdoAllChannels
            // 
            this._rdoAllChannels.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._rdoAllChannels.AutoSize = true;
            this._rdoAllChannels.Location = new System.Drawing.Point(6, 34);
            this._rdoAllChannels.Name = "_rdoAllChannels";
            this._rdoAllChannels.Size = new System.Drawing.Size(83, 17);
            this._rdoAllChannels.TabIndex = 1;
            this._rdoAllChannels.Text = "All Channels";
            this._rdoAllChannels.UseVisualStyleBackColor = true;
            // 
            // _rdoSelectedChannel
            // 
            this._rdoSelectedChannel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._rdoSelectedChannel.AutoSize = true;
            this._rdoSelectedChannel.Checked = true;
            this._rdoSelectedChannel.Location = new System.Drawing.Point(6, 16);
            this._rdoSelectedChannel.Name = "_rdoSelectedChannel";
            this._rdoSelectedChannel.Size = new System.Drawing.Size(109, 17);
            this._rdoSelectedChannel.TabIndex = 0;
            this._rdoSelectedChannel.TabStop = true;
            this._rdoSelectedChannel.Text = "Selected Channel";
            this._rdoSelectedChannel.UseVisualStyleBackColor = true;
            // 
            // _grpPlayback
            // 
            this._grpPlayback.Controls.Add(this._numTimer);
            this._grpPlayback.Controls.Add(this._chkPauseRefresh);
            this._grpPlayback.Controls.Add(lblms);
            this._grpPlayback.Controls.Add(this._chkAutoStep);
            this._grpPlayback.Controls.Add(this._chkLoop);
            this._grpPlayback.Location = new System.Drawing.Point(3, 13);
            this._grpPlayback.Name = "_grpPlayback";
            this._grpPlayback.Size = new System.Drawing.Size(222, 58);
            this._grpPlayback.TabIndex = 2;
            this._grpPlayback.TabStop = false;
            // 
            // _numTimer
            // 
            this._numTimer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._numTimer.Location = new System.Drawing.Point(88, 11);
            this._numTimer.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this._numTimer.Minimum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this._numTimer.Name = "_numTimer";
            this._numTimer.Size = new System.Drawing.Size(55, 20);
            this._numTimer.TabIndex = 1;
            this._numTimer.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            // 
            // _chkPauseRefresh
            // 
            this._chkPauseRefresh.AutoSize = true;
            this._chkPauseRefresh.Location = new System.Drawing.Point(88, 35);
            this._chkPauseRefresh.Name = "_chkPauseRefresh";
            this._chkPauseRefresh.Size = new System.Drawing.Size(96, 17);
            this._chkPauseRefresh.TabIndex = 2;
            this._chkPauseRefresh.Text = "Pause Refresh";
            this._chkPauseRefresh.UseVisualStyleBackColor = true;
            this._chkPauseRefresh.CheckedChanged += new System.EventHandler(this.OnPauseRefreshChanged);
            // 
            // _chkAutoStep
            // 
            this._chkAutoStep.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._chkAutoStep.AutoSize = true;
            this._chkAutoStep.Checked = true;
            this._chkAutoStep.CheckState = System.Windows.Forms.CheckState.Checked;
            this._chkAutoStep.Location = new System.Drawing.Point(9, 12);
            this._chkAutoStep.Name = "_chkAutoStep";
            this._chkAutoStep.Size = new System.Drawing.Size(73, 17);
            this._chkAutoStep.TabIndex = 2;
            this._chkAutoStep.Text = "Auto Step";
            this._chkAutoStep.UseVisualStyleBackColor = true;
            this._chkAutoStep.CheckedChanged += new System.EventHandler(this.OnAutoStepCheckedChanged);
            // 
            // _chkLoop
            // 
            this._chkLoop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._chkLoop.AutoSize = true;
            this._chkLoop.Checked = true;
            this._chkLoop.CheckState = System.Windows.Forms.CheckState.Checked;
            this._chkLoop.Location = new System.Drawing.Point(9, 35);
            this._chkLoop.Name = "_chkLoop";
            this._chkLoop.Size = new System.Drawing.Size(50, 17);
            this._chkLoop.TabIndex = 3;
            this._chkLoop.Text = "Loop";
            this._chkLoop.UseVisualStyleBackColor = true;
            // 
            // _toolStripContainer
            // 
            // 
            // _toolStripContainer.BottomToolStripPanel
            // 
            this._toolStripContainer.BottomToolStripPanel.Controls.Add(this._tsStatus);
            // 
            // _toolStripContainer.ContentPanel
            // 
            this._toolStripContainer.ContentPanel.Controls.Add(this._tabChannels);
            this._toolStripContainer.ContentPanel.Controls.Add(this._panControl);
            this._toolStripContainer.ContentPanel.Size = new System.Drawing.Size(956, 558);
            this._toolStripContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this._toolStripContainer.Location = new System.Drawing.Point(0, 0);
            this._toolStripContainer.Name = "_toolStripContainer";
            this._toolStripContainer.Size = new System.Drawing.Size(956, 612);
            this._toolStripContainer.TabIndex = 5;
            this._toolStripContainer.Text = "toolStripContainer1";
            // 
            // _toolStripContainer.TopToolStripPanel
            // 
            this._toolStripContainer.TopToolStripPanel.Controls.Add(this._toolStripMain);
            // 
            // _tabChannels
            // 
            this._tabChannels.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._tabChannels.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tabChannels.ImageList = imageList;
            this._tabChannels.Location = new System.Drawing.Point(0, 60);
            this._tabChannels.Multiline = true;
            this._tabChannels.Name = "_tabChannels";
            this._tabChannels.SelectedIndex = 0;
            this._tabChannels.Size = new System.Drawing.Size(956, 498);
            this._tabChannels.TabIndex = 0;
            // 
            // _toolStripMain
            // 
            this._toolStripMain.Dock = System.Windows.Forms.DockStyle.None;
            this._toolStripMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this._toolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._tsSendLearn,
            this._tsSendRun,
            this._tsStart,
            this._tsStop,
            this._tsComm,
            toolStripSeparator2,
            this._tsConfigMach,
            this._tsConfig,
            this._tsExportLog});
            this._toolStripMain.Location = new System.Drawing.Point(0, 0);
            this._toolStripMain.Name = "_toolStripMain";
            this._toolStripMain.Size = new System.Drawing.Size(956, 29);
            this._toolStripMain.Stretch = true;
            this._toolStripMain.TabIndex = 0;
            // 
            // _tsSendLearn
            // 
            this._tsSendLearn.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._tsSendLearn.Image = global::ForceView.Properties.Resources.control_play;
            this._tsSendLearn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._tsSendLearn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._tsSendLearn.Name = "_tsSendLearn";
            this._tsSendLearn.Size = new System.Drawing.Size(108, 26);
            this._tsSendLearn.Text = "Send Learn";
            this._tsSendLearn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._tsSendLearn.Visible = false;
            this._tsSendLearn.Click += new System.EventHandler(this.OnSendLearn);
            // 
            // _tsSendRun
            // 
            this._tsSendRun.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._tsSendRun.Image = global::ForceView.Properties.Resources.control_play_blue;
            this._tsSendRun.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._tsSendRun.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._tsSendRun.Name = "_tsSendRun";
            this._tsSendRun.Size = new System.Drawing.Size(94, 26);
            this._tsSendRun.Text = "Send Run";
            this._tsSendRun.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._tsSendRun.Visible = false;
            this._tsSendRun.Click += new System.EventHandler(this.OnSendRun);
            // 
            // _tsStart
            // 
            this._tsStart.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._tsStart.Image = global::ForceView.Properties.Resources.control_play_blue;
            this._tsStart.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._tsStart.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._tsStart.Name = "_tsStart";
            this._tsStart.Size = new System.Drawing.Size(64, 26);
            this._tsStart.Text = "Start";
            this._tsStart.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._tsStart.Click += new System.EventHandler(this.OnAutoSendStart);
            // 
            // _tsStop
            // 
            this._tsStop.Enabled = false;
            this._tsStop.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._tsStop.Image = global::ForceView.Properties.Resources.control_stop_blue;
            this._tsStop.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._tsStop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._tsStop.Name = "_tsStop";
            this._tsStop.Size = new System.Drawing.Size(62, 26);
            this._tsStop.Text = "Stop";
            this._tsStop.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._tsStop.Click += new System.EventHandler(this.OnAutoSendStop);
            // 
            // _tsComm
            // 
            this._tsComm.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._tsComm.Image = global::ForceView.Properties.Resources.connect;
            this._tsComm.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._tsComm.Name = "_tsComm";
            this._tsComm.Size = new System.Drawing.Size(145, 26);
            this._tsComm.Text = "Bind to Device";
            // 
            // _tsConfigMach
            // 
            this._tsConfigMach.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._tsConfigMach.Image = global::ForceView.Properties.Resources.wrench_orange;
            this._tsConfigMach.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._tsConfigMach.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._tsConfigMach.Name = "_tsConfigMach";
            this._tsConfigMach.Size = new System.Drawing.Size(139, 26);
            this._tsConfigMach.Text = "Machine Config";
            this._tsConfigMach.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._tsConfigMach.Click += new System.EventHandler(this.OnConfigMachine);
            // 
            // _tsConfig
            // 
            this._tsConfig.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._tsConfig.Image = global::ForceView.Properties.Resources.analysisx32;
            this._tsConfig.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._tsConfig.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._tsConfig.Name = "_tsConfig";
            this._tsConfig.Size = new System.Drawing.Size(76, 26);
            this._tsConfig.Text = "Config";
            this._tsConfig.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._tsConfig.Click += new System.EventHandler(this.OnConfig);
            // 
            // _tsExportLog
            // 
            this._tsExportLog.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._tsExportLog.Image = global::ForceView.Properties.Resources.page_white_copy;
            this._tsExportLog.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._tsExportLog.Name = "_tsExportLog";
            this._tsExportLog.Size = new System.Drawing.Size(125, 26);
            this._tsExportLog.Text = "Export Log...";
            this._tsExportLog.Click += new System.EventHandler(this.OnExportLog);
            // 
            // _timerStep
            // 
            this._timerStep.Tick += new System.EventHandler(this.OnTimerTickSend);
            // 
            // LogViewForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(956, 612);
            this.Controls.Add(this._toolStripContainer);
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(640, 480);
            this.Name = "LogViewForm";
            this.Text = "Log Viewer";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this._tsStatus.ResumeLayout(false);
            this._tsStatus.PerformLayout();
            this._panControl.ResumeLayout(false);
            this._grpHeader.ResumeLayout(false);
            this._grpHeader.PerformLayout();
            this._grpChannels.ResumeLayout(false);
            this._grpChannels.PerformLayout();
            this._grpPlayback.ResumeLayout(false);
            this._grpPlayback.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._numTimer)).EndInit();
            this._toolStripContainer.BottomToolStripPanel.ResumeLayout(false);
            this._toolStripContainer.BottomToolStripPanel.PerformLayout();
            this._toolStripContainer.ContentPanel.ResumeLayout(false);
            this._toolStripContainer.TopToolStripPanel.ResumeLayout(false);
            this._toolStripContainer.TopToolStripPanel.PerformLayout();
            this._toolStripContainer.ResumeLayout(false);
            this._toolStripContainer.PerformLayout();
            this._toolStripMain.ResumeLayout(false);
            this._toolStripMain.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
