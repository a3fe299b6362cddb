namespace ForceView
{
    partial class DeviceForm
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.ToolStripContainer _toolStripContainer;
        private System.Windows.Forms.ToolStrip _toolStripMain;
        private System.Windows.Forms.ToolStripSplitButton _tsLearn;
        private System.Windows.Forms.ToolStripMenuItem _tsLearnAllChannels;
        private System.Windows.Forms.ToolStripMenuItem _tsLearnChannels;
        private System.Windows.Forms.ToolStripButton _tsProfile;
        private System.Windows.Forms.ToolStripButton _tsConfig;
        private System.Windows.Forms.ToolStripDropDownButton _tsLogging;
        private System.Windows.Forms.ToolStripMenuItem _tsLogNew;
        private System.Windows.Forms.ToolStripMenuItem _tsLogAppend;
        private System.Windows.Forms.ToolStripMenuItem _tsLogStop;
        private System.Windows.Forms.ToolStripDropDownButton _tsCFM;
        private System.Windows.Forms.ToolStripMenuItem _tsName;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem _tsMachineConfig;
        private System.Windows.Forms.ToolStripMenuItem _tsExportSettings;
        private System.Windows.Forms.ToolStripMenuItem _tsPartManager;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem _tsConnectDevice;
        private System.Windows.Forms.ToolStripMenuItem _tsRemoveDevice;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem _tsFirmware;
        private System.Windows.Forms.ToolStripDropDownButton _tsClear;
        private System.Windows.Forms.ToolStripMenuItem _tsClearCounter;
        private System.Windows.Forms.ToolStripMenuItem _tsClearCounterAll;
        private System.Windows.Forms.ToolStripMenuItem _tsClearTrend;
        private System.Windows.Forms.ToolStripMenuItem _tsClearTrendAll;
        private System.Windows.Forms.ToolStripDropDownButton _tsMaintenance;
        private System.Windows.Forms.ToolStripMenuItem _tsMonitorHardwareStatus;
        private System.Windows.Forms.ToolStripMenuItem _tsRealTime;
        private System.Windows.Forms.ToolStripMenuItem _tsHeadroom;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem _tsDefaults;
        private System.Windows.Forms.ToolStripMenuItem _tsParmsDefaults;
        private System.Windows.Forms.ToolStripMenuItem _tsFactoryDefaults;
        private System.Windows.Forms.ToolStripButton _tbPopupMode;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripLabel _tsTransmit;
        private System.Windows.Forms.ToolStripLabel _tsReceive;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripLabel _tsLogStatus;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripLabel _tsProfileName;
        private System.Windows.Forms.ToolStripProgressBar _tsProgressBar;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripLabel _tsFirmVersion;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel _tsChecksumCount;
        private System.Windows.Forms.ToolStripStatusLabel _tsStatusLabel;
        private System.Windows.Forms.TabControl _tabChannels;
        private System.Windows.Forms.TabPage _tpTiled;
        private System.Windows.Forms.FlowLayoutPanel _tableTiled;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            if (_tooltip != null)
                _tooltip.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceForm));
            this._toolStripContainer = new System.Windows.Forms.ToolStripContainer();
            this._tabChannels = new System.Windows.Forms.TabControl();
            this._tpTiled = new System.Windows.Forms.TabPage();
            this._tableTiled = new System.Windows.Forms.FlowLayoutPanel();
            this._toolStripMain = new System.Windows.Forms.ToolStrip();
            this._tsLearn = new System.Windows.Forms.ToolStripSplitButton();
            this._tsLearnAllChannels = new System.Windows.Forms.ToolStripMenuItem();
            this._tsLearnChannels = new System.Windows.Forms.ToolStripMenuItem();
            this._tsProfile = new System.Windows.Forms.ToolStripButton();
            this._tsConfig = new System.Windows.Forms.ToolStripButton();
            this._tsLogging = new System.Windows.Forms.ToolStripDropDownButton();
            this._tsLogNew = new System.Windows.Forms.ToolStripMenuItem();
            this._tsLogAppend = new System.Windows.Forms.ToolStripMenuItem();
            this._tsLogStop = new System.Windows.Forms.ToolStripMenuItem();
            this._tsCFM = new System.Windows.Forms.ToolStripDropDownButton();
            this._tsName = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this._tsMachineConfig = new System.Windows.Forms.ToolStripMenuItem();
            this._tsExportSettings = new System.Windows.Forms.ToolStripMenuItem();
            this._tsPartManager = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this._tsConnectDevice = new System.Windows.Forms.ToolStripMenuItem();
            this._tsRemoveDevice = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this._tsFirmware = new System.Windows.Forms.ToolStripMenuItem();
            this._tsClear = new System.Windows.Forms.ToolStripDropDownButton();
            this._tsClearCounter = new System.Windows.Forms.ToolStripMenuItem();
            this._tsClearCounterAll = new System.Windows.Forms.ToolStripMenuItem();
            this._tsClearTrend = new System.Windows.Forms.ToolStripMenuItem();
            this._tsClearTrendAll = new System.Windows.Forms.ToolStripMenuItem();
            this._tsMaintenance = new System.Windows.Forms.ToolStripDropDownButton();
            this._tsMonitorHardwareStatus = new System.Windows.Forms.ToolStripMenuItem();
            this._tsRealTime = new System.Windows.Forms.ToolStripMenuItem();
            this._tsHeadroom = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this._tsDefaults = new System.Windows.Forms.ToolStripMenuItem();
            this._tsParmsDefaults = new System.Windows.Forms.ToolStripMenuItem();
            this._tsFactoryDefaults = new System.Windows.Forms.ToolStripMenuItem();
            this._tbPopupMode = new System.Windows.Forms.ToolStripButton();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this._tsTransmit = new System.Windows.Forms.ToolStripLabel();
            this._tsReceive = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this._tsLogStatus = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this._tsProfileName = new System.Windows.Forms.ToolStripLabel();
            this._tsProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this._tsFirmVersion = new System.Windows.Forms.ToolStripLabel();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this._tsChecksumCount = new System.Windows.Forms.ToolStripStatusLabel();
            this._tsStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this._toolStripContainer.BottomToolStripPanel.SuspendLayout();
            this._toolStripContainer.ContentPanel.SuspendLayout();
            this._toolStripContainer.LeftToolStripPanel.SuspendLayout();
            this._toolStripContainer.SuspendLayout();
            this._tabChannels.SuspendLayout();
            this._tpTiled.SuspendLayout();
            this._toolStripMain.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // _toolStripContainer
            // 
            // 
            // _toolStripContainer.BottomToolStripPanel
            // 
            this._toolStripContainer.BottomToolStripPanel.Controls.Add(this.toolStrip2);
            this._toolStripContainer.BottomToolStripPanel.Controls.Add(this.statusStrip);
            // 
            // _toolStripContainer.ContentPanel
            // 
            this._toolStripContainer.ContentPanel.Controls.Add(this._tabChannels);
            this._toolStripContainer.ContentPanel.Size = new System.Drawing.Size(833, 454);
            this._toolStripContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // _toolStripContainer.LeftToolStripPanel
            // 
            this._toolStripContainer.LeftToolStripPanel.Controls.Add(this._toolStripMain);
            this._toolStripContainer.Location = new System.Drawing.Point(0, 0);
            this._toolStripContainer.Name = "_toolStripContainer";
            this._toolStripContainer.Size = new System.Drawing.Size(910, 530);
            this._toolStripContainer.TabIndex = 5;
            this._toolStripContainer.Text = "toolStripContainer1";
            // 
            // _tabChannels
            // 
            this._tabChannels.Controls.Add(this._tpTiled);
            this._tabChannels.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tabChannels.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tabChannels.HotTrack = true;
            this._tabChannels.ImageList = this.imageList;
            this._tabChannels.Location = new System.Drawing.Point(0, 0);
            this._tabChannels.Margin = new System.Windows.Forms.Padding(0);
            this._tabChannels.Multiline = true;
            this._tabChannels.Name = "_tabChannels";
            this._tabChannels.SelectedIndex = 0;
            this._tabChannels.Size = new System.Drawing.Size(833, 454);
            this._tabChannels.TabIndex = 6;
            this._tabChannels.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.OnTabDrawItem);
            this._tabChannels.SelectedIndexChanged += new System.EventHandler(this.OnTabChannelChanged);
            // 
            // _tpTiled
            // 
            this._tpTiled.BackColor = System.Drawing.Color.Transparent;
            this._tpTiled.Controls.Add(this._tableTiled);
            this._tpTiled.ImageIndex = 2;
            this._tpTiled.Location = new System.Drawing.Point(4, 27);
            this._tpTiled.Margin = new System.Windows.Forms.Padding(0);
            this._tpTiled.Name = "_tpTiled";
            this._tpTiled.Size = new System.Drawing.Size(825, 423);
            this._tpTiled.TabIndex = 0;
            this._tpTiled.Text = "Tiled";
            // 
            // _tableTiled
            // 
            this._tableTiled.BackColor = System.Drawing.Color.Transparent;
            this._tableTiled.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableTiled.Location = new System.Drawing.Point(0, 0);
            this._tableTiled.Margin = new System.Windows.Forms.Padding(0);
            this._tableTiled.Name = "_tableTiled";
            this._tableTiled.Padding = new System.Windows.Forms.Padding(1, 1, 0, 0);
            this._tableTiled.Size = new System.Drawing.Size(825, 423);
            this._tableTiled.TabIndex = 0;
            // 
            // _toolStripMain
            // 
            this._toolStripMain.Dock = System.Windows.Forms.DockStyle.None;
            this._toolStripMain.Font = new System.Drawing.Font("Trebuchet MS", 8.0F);
            this._toolStripMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this._toolStripMain.ImageScalingSize = new System.Drawing.Size(20, 20);
            this._toolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._tsLearn,
            this._tsProfile,
            this._tsConfig,
            this._tsLogging,
            this._tsCFM,
            this._tsClear,
            this._tsMaintenance,
            this._tbPopupMode});
            this._toolStripMain.Location = new System.Drawing.Point(0, 0);
            this._toolStripMain.Name = "_toolStripMain";
            this._toolStripMain.Size = new System.Drawing.Size(77, 454);
            this._toolStripMain.Stretch = true;
            this._toolStripMain.TabIndex = 0;
            // 
            // _tsLearn
            // 
            this._tsLearn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._tsLearn.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._tsLearnAllChannels,
            this._tsLearnChannels});
            this._tsLearn.Image = global::ForceView.Properties.Resources.Chalkboard;
            this._tsLearn.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this._tsLearn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._tsLearn.Name = "_tsLearn";
            this._tsLearn.Size = new System.Drawing.Size(75, 64);
            this._tsLearn.Text = "Learn";
            this._tsLearn.ButtonClick += new System.EventHandler(this.OnLearnCurrentChannel);
            // 
            // _tsLearnAllChannels
            // 
            this._tsLearnAllChannels.Image = global::ForceView.Properties.Resources.Chalkboardx16;
            this._tsLearnAllChannels.Name = "_tsLearnAllChannels";
            this._tsLearnAllChannels.Size = new System.Drawing.Size(137, 26);
            this._tsLearnAllChannels.Text = "All Channels";
            this._tsLearnAllChannels.Click += new System.EventHandler(this.OnLearnAllChannels);
            // 
            // _tsLearnChannels
            // 
            this._tsLearnChannels.Image = global::ForceView.Properties.Resources.Chalkboardx16;
            this._tsLearnChannels.Name = "_tsLearnChannels";
            this._tsLearnChannels.Size = new System.Drawing.Size(137, 26);
            this._tsLearnChannels.Text = "Channels";
            this._tsLearnChannels.Visible = false;
            this._tsLearnChannels.Click += new System.EventHandler(this.OnLearnChannels);
            // 
            // _tsProfile
            // 
            this._tsProfile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._tsProfile.Image = global::ForceView.Properties.Resources.PartsFolder;
            this._tsProfile.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this._tsProfile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._tsProfile.Name = "_tsProfile";
            this._tsProfile.Size = new System.Drawing.Size(75, 52);
            this._tsProfile.Text = "Profile";
            this._tsProfile.Click += new System.EventHandler(this.OnProfileLoad);
            // 
            // _tsConfig
            // 
            this._tsConfig.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._tsConfig.Image = global::ForceView.Properties.Resources.analysis3;
            this._tsConfig.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this._tsConfig.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._tsConfig.Name = "_tsConfig";
            this._tsConfig.Size = new System.Drawing.Size(75, 64);
            this._tsConfig.Text = "Config";
            this._tsConfig.Click += new System.EventHandler(this.OnConfig);
            // 
            // _tsLogging
            // 
            this._tsLogging.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._tsLogging.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._tsLogNew,
            this._tsLogAppend,
            this._tsLogStop});
            this._tsLogging.Image = global::ForceView.Properties.Resources.DataLog;
            this._tsLogging.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this._tsLogging.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._tsLogging.Name = "_tsLogging";
            this._tsLogging.Size = new System.Drawing.Size(75, 64);
            // 
            // _tsLogNew
            // 
            this._tsLogNew.Image = global::ForceView.Properties.Resources.book_add;
            this._tsLogNew.Name = "_tsLogNew";
            this._tsLogNew.Size = new System.Drawing.Size(128, 26);
            this._tsLogNew.Text = "New...";
            this._tsLogNew.Click += new System.EventHandler(this.OnLogNewHandler);
            // 
            // _tsLogAppend
            // 
            this._tsLogAppend.Image = global::ForceView.Properties.Resources.book_link;
            this._tsLogAppend.Name = "_tsLogAppend";
            this._tsLogAppend.Size = new System.Drawing.Size(128, 26);
            this._tsLogAppend.Text = "Append...";
            this._tsLogAppend.Click += new System.EventHandler(this.OnLogAppendHandler);
            // 
            // _tsLogStop
            // 
            this._tsLogStop.Image = global::ForceView.Properties.Resources.stop;
            this._tsLogStop.Name = "_tsLogStop";
            this._tsLogStop.Size = new System.Drawing.Size(128, 26);
            this._tsLogStop.Text = "Stop";
            this._tsLogStop.Click += new System.EventHandler(this.OnLogCloseEvents);
            // 
            // _tsCFM
            // 
            this._tsCFM.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._tsCFM.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._tsName,
            this.toolStripSeparator4,
            this._tsMachineConfig,
            this._tsExportSettings,
            this._tsPartManager,
            this.toolStripSeparator5,
            this._tsConnectDevice,
            this._tsRemoveDevice,
            this.toolStripSeparator6,
            this._tsFirmware});
            this._tsCFM.Image = global::ForceView.Properties.Resources.CfmDevice;
            this._tsCFM.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this._tsCFM.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._tsCFM.Name = "_tsCFM";
            this._tsCFM.Size = new System.Drawing.Size(75, 48);
            // 
            // _tsName
            // 
            this._tsName.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._tsName.Image = global::ForceView.Properties.Resources.font;
            this._tsName.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._tsName.Name = "_tsName";
            this._tsName.Size = new System.Drawing.Size(303, 26);
            this._tsName.Text = "Name";
            this._tsName.Click += new System.EventHandler(this.OnEditName);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(300, 6);
            // 
            // _tsMachineConfig
            // 
            this._tsMachineConfig.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._tsMachineConfig.Image = global::ForceView.Properties.Resources.wrench_orange;
            this._tsMachineConfig.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._tsMachineConfig.Name = "_tsMachineConfig";
            this._tsMachineConfig.Size = new System.Drawing.Size(303, 26);
            this._tsMachineConfig.Text = "Machine Configuration";
            this._tsMachineConfig.Click += new System.EventHandler(this.OnMachConfig);
            // 
            // _tsExportSettings
            // 
            this._tsExportSettings.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tsExportSettings.Image = global::ForceView.Properties.Resources.page_excel;
            this._tsExportSettings.Name = "_tsExportSettings";
            this._tsExportSettings.Size = new System.Drawing.Size(303, 26);
            this._tsExportSettings.Text = "Export CFM Channel Settings...";
            this._tsExportSettings.Click += new System.EventHandler(this.OnExportSettings);
            // 
            // _tsPartManager
            // 
            this._tsPartManager.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tsPartManager.Image = global::ForceView.Properties.Resources.PartsFolderX16;
            this._tsPartManager.Name = "_tsPartManager";
            this._tsPartManager.Size = new System.Drawing.Size(303, 26);
            this._tsPartManager.Text = "CFM Part Manager";
            this._tsPartManager.Click += new System.EventHandler(this.OnCfmPartManager);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(300, 6);
            // 
            // _tsConnectDevice
            // 
            this._tsConnectDevice.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._tsConnectDevice.Image = global::ForceView.Properties.Resources.connect;
            this._tsConnectDevice.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._tsConnectDevice.Name = "_tsConnectDevice";
            this._tsConnectDevice.Size = new System.Drawing.Size(303, 26);
            this._tsConnectDevice.Text = "Connect Device";
            this._tsConnectDevice.Click += new System.EventHandler(this.OnDeviceConnect);
            // 
            // _tsRemoveDevice
            // 
            this._tsRemoveDevice.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this._tsRemoveDevice.Image = global::ForceView.Properties.Resources.delete;
            this._tsRemoveDevice.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._tsRemoveDevice.Name = "_tsRemoveDevice";
            this._tsRemoveDevice.Size = new System.Drawing.Size(303, 26);
            this._tsRemoveDevice.Text = "Remove Device";
            this._tsRemoveDevice.Click += new System.EventHandler(this.OnRemoveDevice);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(300, 6);
            // 
            // _tsFirmware
            // 
            this._tsFirmware.Enabled = false;
            this._tsFirmware.Name = "_tsFirmware";
            this._tsFirmware.Size = new System.Drawing.Size(303, 26);
            this._tsFirmware.Text = "Firmware";
            // 
            // _tsClear
            // 
            this._tsClear.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._tsClear.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._tsClearCounter,
            this._tsClearCounterAll,
            this.toolStripMenuItem1,
            this._tsClearTrend,
            this._tsClearTrendAll});
            this._tsClear.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tsClear.Image = global::ForceView.Properties.Resources.clean;
            this._tsClear.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this._tsClear.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._tsClear.Name = "_tsClear";
            this._tsClear.Size = new System.Drawing.Size(75, 64);
            this._tsClear.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _tsClearCounter
            // 
            this._tsClearCounter.Image = global::ForceView.Properties.Resources.chart_bar_delete;
            this._tsClearCounter.Name = "_tsClearCounter";
            this._tsClearCounter.Size = new System.Drawing.Size(164, 26);
            this._tsClearCounter.Text = "Counters";
            this._tsClearCounter.Click += new System.EventHandler(this.OnClearCountersCurrentHandler);
            // 
            // _tsClearCounterAll
            // 
            this._tsClearCounterAll.Image = global::ForceView.Properties.Resources.chart_bar_delete;
            this._tsClearCounterAll.Name = "_tsClearCounterAll";
            this._tsClearCounterAll.Size = new System.Drawing.Size(164, 26);
            this._tsClearCounterAll.Text = "All Counters";
            this._tsClearCounterAll.Click += new System.EventHandler(this.OnClearCountersAllHandler);
            // 
            // _tsClearTrend
            // 
            this._tsClearTrend.Image = global::ForceView.Properties.Resources.chart_bar_delete;
            this._tsClearTrend.Name = "_tsClearTrend";
            this._tsClearTrend.Size = new System.Drawing.Size(164, 26);
            this._tsClearTrend.Text = "Trend";
            this._tsClearTrend.Click += new System.EventHandler(this.OnClearTrendsCurrentHandler);
            // 
            // _tsClearTrendAll
            // 
            this._tsClearTrendAll.Image = global::ForceView.Properties.Resources.chart_bar_delete;
            this._tsClearTrendAll.Name = "_tsClearTrendAll";
            this._tsClearTrendAll.Size = new System.Drawing.Size(164, 26);
            this._tsClearTrendAll.Text = "All Trends";
            this._tsClearTrendAll.Click += new System.EventHandler(this.OnClearTrendsAllHandler);
            // 
            // _tsMaintenance
            // 
            this._tsMaintenance.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._tsMaintenance.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._tsMonitorHardwareStatus,
            this._tsRealTime,
            this._tsHeadroom,
            this.toolStripSeparator7,
            this._tsDefaults});
            this._tsMaintenance.Image = global::ForceView.Properties.Resources.tools;
            this._tsMaintenance.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this._tsMaintenance.ImageTransparentColor = System.Drawing.Color.Black;
            this._tsMaintenance.Name = "_tsMaintenance";
            this._tsMaintenance.Size = new System.Drawing.Size(73, 64);
            // 
            // _tsMonitorHardwareStatus
            // 
            this._tsMonitorHardwareStatus.Image = global::ForceView.Properties.Resources.chart_organisation;
            this._tsMonitorHardwareStatus.Name = "_tsMonitorHardwareStatus";
            this._tsMonitorHardwareStatus.Size = new System.Drawing.Size(165, 26);
            this._tsMonitorHardwareStatus.Text = "Hardware Status";
            this._tsMonitorHardwareStatus.Click += new System.EventHandler(this.OnHardwareStatus);
            // 
            // _tsRealTime
            // 
            this._tsRealTime.Image = global::ForceView.Properties.Resources.camera;
            this._tsRealTime.Name = "_tsRealTime";
            this._tsRealTime.Size = new System.Drawing.Size(165, 26);
            this._tsRealTime.Text = "Realtime...";
            this._tsRealTime.Click += new System.EventHandler(this.OnMonitorRealtimeHandler);
            // 
            // _tsHeadroom
            // 
            this._tsHeadroom.Image = global::ForceView.Properties.Resources.Headroomx16;
            this._tsHeadroom.Name = "_tsHeadroom";
            this._tsHeadroom.Size = new System.Drawing.Size(165, 26);
            this._tsHeadroom.Text = "Headroom...";
            this._tsHeadroom.Click += new System.EventHandler(this.OnShowHeadroom);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(162, 6);
            // 
            // _tsDefaults
            // 
            this._tsDefaults.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._tsParmsDefaults,
            this._tsFactoryDefaults});
            this._tsDefaults.Image = global::ForceView.Properties.Resources.table_refresh;
            this._tsDefaults.Name = "_tsDefaults";
            this._tsDefaults.Size = new System.Drawing.Size(165, 26);
            this._tsDefaults.Text = "Global Defaults...";
            // 
            // _tsParmsDefaults
            // 
            this._tsParmsDefaults.Image = global::ForceView.Properties.Resources.lightning;
            this._tsParmsDefaults.Name = "_tsParmsDefaults";
            this._tsParmsDefaults.Size = new System.Drawing.Size(195, 26);
            this._tsParmsDefaults.Text = "Parameter Defaults...";
            this._tsParmsDefaults.Click += new System.EventHandler(this.OnResetParmsDefaults);
            // 
            // _tsFactoryDefaults
            // 
            this._tsFactoryDefaults.Image = global::ForceView.Properties.Resources.error;
            this._tsFactoryDefaults.Name = "_tsFactoryDefaults";
            this._tsFactoryDefaults.Size = new System.Drawing.Size(195, 26);
            this._tsFactoryDefaults.Text = "Full Factory Defaults...";
            this._tsFactoryDefaults.Click += new System.EventHandler(this.OnResetToFactoryDefaults);
            // 
            // _tbPopupMode
            // 
            this._tbPopupMode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._tbPopupMode.Image = global::ForceView.Properties.Resources.SwitchToPopup;
            this._tbPopupMode.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this._tbPopupMode.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this._tbPopupMode.Name = "_tbPopupMode";
            this._tbPopupMode.Size = new System.Drawing.Size(68, 68);
            this._tbPopupMode.Text = "Popup Mode";
            this._tbPopupMode.Click += new System.EventHandler(this.OnSwitchToPopupMode);
            // 
            // toolStrip2
            // 
            this.toolStrip2.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip2.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._tsTransmit,
            this._tsReceive,
            this.toolStripSeparator1,
            this.toolStripSeparator3,
            this._tsLogStatus,
            this.toolStripSeparator2,
            this._tsProfileName,
            this._tsProgressBar,
            this._tsFirmVersion});
            this.toolStrip2.Location = new System.Drawing.Point(0, 0);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(910, 25);
            this.toolStrip2.Stretch = true;
            this.toolStrip2.TabIndex = 0;
            this.toolStrip2.DoubleClick += new System.EventHandler(this.OnSecretOptions);
            // 
            // _tsTransmit
            // 
            this._tsTransmit.Image = global::ForceView.Properties.Resources.bullet_white;
            this._tsTransmit.Name = "_tsTransmit";
            this._tsTransmit.Size = new System.Drawing.Size(72, 22);
            this._tsTransmit.Text = "Transmit";
            // 
            // _tsReceive
            // 
            this._tsReceive.Image = global::ForceView.Properties.Resources.bullet_white;
            this._tsReceive.Name = "_tsReceive";
            this._tsReceive.Size = new System.Drawing.Size(67, 22);
            this._tsReceive.Text = "Receive";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            this.toolStripSeparator3.Visible = false;
            // 
            // _tsLogStatus
            // 
            this._tsLogStatus.Image = global::ForceView.Properties.Resources.book;
            this._tsLogStatus.Name = "_tsLogStatus";
            this._tsLogStatus.Size = new System.Drawing.Size(94, 22);
            this._tsLogStatus.Text = "Logging: Off";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // _tsProfileName
            // 
            this._tsProfileName.Image = global::ForceView.Properties.Resources.table_multiple;
            this._tsProfileName.Name = "_tsProfileName";
            this._tsProfileName.Size = new System.Drawing.Size(64, 22);
            this._tsProfileName.Text = "Profile:";
            this._tsProfileName.Visible = false;
            // 
            // _tsProgressBar
            // 
            this._tsProgressBar.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this._tsProgressBar.Name = "_tsProgressBar";
            this._tsProgressBar.Size = new System.Drawing.Size(400, 22);
            this._tsProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this._tsProgressBar.Visible = false;
            // 
            // _tsFirmVersion
            // 
            this._tsFirmVersion.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this._tsFirmVersion.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this._tsFirmVersion.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._tsFirmVersion.Name = "_tsFirmVersion";
            this._tsFirmVersion.Size = new System.Drawing.Size(56, 22);
            this._tsFirmVersion.Text = "Firmware";
            this._tsFirmVersion.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._tsFirmVersion.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "drive.png");
            this.imageList.Images.SetKeyName(1, "film.png");
            this.imageList.Images.SetKeyName(2, "application_cascade.png");
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(161, 6);
            // 
            // statusStrip
            // 
            this.statusStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.statusStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._tsChecksumCount,
            this._tsStatusLabel});
            this.statusStrip.Location = new System.Drawing.Point(0, 25);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(910, 26);
            this.statusStrip.TabIndex = 1;
            // 
            // _tsChecksumCount
            // 
            this._tsChecksumCount.Name = "_tsChecksumCount";
            this._tsChecksumCount.Size = new System.Drawing.Size(96, 21);
            this._tsChecksumCount.Text = "ChecksumCount";
            // 
            // _tsStatusLabel
            // 
            this._tsStatusLabel.AutoSize = false;
            this._tsStatusLabel.Name = "_tsStatusLabel";
            this._tsStatusLabel.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this._tsStatusLabel.Size = new System.Drawing.Size(799, 21);
            this._tsStatusLabel.Spring = true;
            // 
            // DeviceForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(910, 530);
            this.Controls.Add(this._toolStripContainer);
            this.MinimumSize = new System.Drawing.Size(639, 479);
            this.Name = "DeviceForm";
            this.Text = "CFM";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnFormClosed);
            this._toolStripContainer.BottomToolStripPanel.ResumeLayout(false);
            this._toolStripContainer.BottomToolStripPanel.PerformLayout();
            this._toolStripContainer.ContentPanel.ResumeLayout(false);
            this._toolStripContainer.LeftToolStripPanel.ResumeLayout(false);
            this._toolStripContainer.LeftToolStripPanel.PerformLayout();
            this._toolStripContainer.ResumeLayout(false);
            this._toolStripContainer.PerformLayout();
            this._tabChannels.ResumeLayout(false);
            this._tpTiled.ResumeLayout(false);
            this._toolStripMain.ResumeLayout(false);
            this._toolStripMain.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
