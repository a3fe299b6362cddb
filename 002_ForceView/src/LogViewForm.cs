/*
 * Replays a recorded device log in one tab per logged channel and, once bound to a connected
 * device model, sends the current entry's run or learn curve to that device. The constructor calls
 * ResetToUnbound, which fills the bind drop-down with every connected model. Picking one
 * (OnAttachConnection) saves the model's poll interval, links _model to its connection and
 * subscribes to raw traffic, which lights the transmit and receive indicators for 250 ms. _binded
 * gates the Start and Stop buttons and the step timer. Auto stepping is a chain: a _timerStep tick
 * stops the timer and sends, and SendCurve restarts it only after a successful send, so ticks
 * never overlap. Closing restores the saved poll interval, and Dispose unsubscribes from every
 * model and disposes _model.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using Talrenix.Cfm.Library;
using Talrenix.Cfm.Protocol;
using Talrenix.Communications;
using Talrenix.Communications.Logging;
using Talrenix.Imaging;
using Talrenix.Utilities;

namespace ForceView
{
    public partial class LogViewForm : Form, ITranslatable
    {
        public int MaxRecCount { get; set; }

        /// <summary>
        /// Chooses what SendCurve does: IsRun picks the run curve rather than the learn curve, and
        /// Increment picks the step direction, which only run sends use.
        /// </summary>
        private struct SendCurveParams
        {
            public bool IsRun;
            public bool Increment;
        }

        #region Private

        /// <summary>
        /// Poll interval the bound model had before binding; it is restored on unbind and on
        /// closing, and stays 250 if no device is ever bound.
        /// </summary>
        private int _pollInterval = 250;
        /// <summary>
        /// Id of the bound model, -1 until a bind; OnFormClosing uses it to find the device form
        /// whose poll interval must be restored.
        /// </summary>
        private int _modelID = -1;
        /// <summary>
        /// Model built from the log; its channels hold the logged entries, its Connection is set to
        /// the bound device's, and the form disposes it.
        /// </summary>
        private CfmDeviceModel _model;
        /// <summary>
        /// True from OnAttachConnection until ResetToUnbound; the step timer and the Start and Stop
        /// buttons are enabled only while it is set.
        /// </summary>
        private bool _binded;
        private CfmChannel _currentChannel;
        private LogHeader _logHeader;
        /// <summary>
        /// Channel settings of the first log entry, handed to EnableTrends for every channel
        /// loaded.
        /// </summary>
        private IChannelSettings _cs;
        private string _logFilePath;

        /// <summary>
        /// One control per tab page, added in the same order, so tab index i maps to element i;
        /// each control removes itself here when disposed.
        /// </summary>
        private System.Collections.Generic.List<LogChannelControl> _channelControls = new System.Collections.Generic.List<LogChannelControl>();

        /// <summary>
        /// The two timers below are one-shot: each tick turns its indicator back to white and
        /// disables the timer again.
        /// </summary>
        private System.Windows.Forms.Timer _timerReceive = new System.Windows.Forms.Timer();
        private System.Windows.Forms.Timer _timerTransmit = new System.Windows.Forms.Timer();
        #endregion

        #region Constructor
        /// <summary>
        /// listListEntry must hold at least one entry, since entry 0 is read at once. The fields
        /// are set before ConfigureViewer and Translate because both read _logHeader, and Translate
        /// also reads _model.
        /// </summary>
        public LogViewForm(CfmDeviceModel model, System.Collections.Generic.List<CfmLogEntry> listLogEntry, LogHeader logHeader, string logPath)
        {
            _cs = listLogEntry[0].ChannelSettings;
            _model = model;
            _logFilePath = logPath;
            _logHeader = logHeader;
            InitializeComponent();

            // Add official icon
            Program.SetIcon(this, ForceView.Properties.Resources.book);

            ConfigureViewer();

            // Keeps the interval box enabled only while Auto Step is checked.
            _numTimer.DataBindings.Add("Enabled", _chkAutoStep, "Checked");
            _tabChannels.SelectedIndexChanged += new EventHandler(_tabChannels_SelectedIndexChanged);

            _timerReceive.Interval = 250;
            _timerReceive.Tick += (a, b) =>
            {
                _timerReceive.Enabled = false;
                _tsReceive.Image = ForceView.Properties.Resources.bullet_white;
            };

            _timerTransmit.Interval = 250;
            _timerTransmit.Tick += (a, b) =>
            {
                _timerTransmit.Enabled = false;
                _tsTransmit.Image = ForceView.Properties.Resources.bullet_white;
            };

            Translate(Program.RM, ResourceManager.CultureInfo);

            // Every send button starts disabled; they are enabled only in OnAttachConnection.
            _tsSendLearn.Enabled = false;
            _tsSendRun.Enabled = false;
            _tsStart.Enabled = false;
            _tsStop.Enabled = false;

            ResetToUnbound();

            this.Activated += new EventHandler(LogViewForm_Activated);
        }

        private void LogViewForm_Activated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Maps the selected tab to the model channel at the same index; _currentChannel is what
        /// the advanced SPC dialog opens on.
        /// </summary>
        private void _tabChannels_SelectedIndexChanged(object sender, EventArgs e)
        {
            TabControl tab = sender as TabControl;
            if (tab != null &&
                tab.SelectedIndex != -1 &&
                _model.Channels.Count > 0)
            {
                _currentChannel = _model.Channels[tab.SelectedIndex];
            }
        }

        #endregion

        #region Device Binding
        /// <summary>
        /// Rebuilds the bind drop-down with one item per connected model, tagged with that model,
        /// and returns true if at least one was listed. Removing the handler before adding it keeps
        /// a single subscription per model across repeated refreshes.
        /// </summary>
        private bool RefreshAvailableDevicesToBind()
        {
            bool connected = false;
            _tsComm.DropDownItems.Clear();
            foreach (CfmDeviceModel dm in Program.GetAllDeviceModels())
            {
                if (dm.Connected)
                {
                    ToolStripMenuItem mi = new ToolStripMenuItem();
                    mi.Text = dm.ToString();
                    mi.Tag = dm;

                    dm.ConnectionChanged -= instance_ConnectionChanged;
                    dm.ConnectionChanged += instance_ConnectionChanged;

                    mi.Click += OnAttachConnection;
                    _tsComm.DropDownItems.Add(mi);
                    connected = true;
                }
            }

            return connected;
        }
        #endregion

        #region Listeners

        #region Algo Changed
        /// <summary>
        /// Raised on any thread, so it re-enters itself on the UI thread. A model that is no longer
        /// connected loses this handler and the form returns to the unbound state.
        /// </summary>
        void instance_ConnectionChanged(object sender, Talrenix.Communications.Connection value)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke((MethodInvoker)(() =>
                {
                    instance_ConnectionChanged(sender, value);
                }));
            }
            else
            {
                CfmDeviceModel dm = sender as CfmDeviceModel;
                if (dm != null)
                {
                    if (!dm.Connected)
                    {
                        // To prevent multiple calls when the user disables the connection
                        dm.ConnectionChanged -= instance_ConnectionChanged;

                        // Disable
                        ResetToUnbound();
                    }
                }
            }
        }
        #endregion

        #region Attached
        /// <summary>
        /// This may be called from any thread; it marshals onto the UI thread. It clears the bound
        /// flag and the device from the title and stops auto stepping so no timer tick sends to a
        /// detached device, then lists the connected devices again.
        /// </summary>
        private void ResetToUnbound()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke((MethodInvoker)(() =>
                {
                    ResetToUnbound();
                }));
            }
            else
            {
                _binded = false;
                _timerStep.Stop();

                _tsComm.Text = Program.RM.GetString("LV_BindDevice");
                Text = Program.RM.GetString("LV_LogViewer") + " - " + _logFilePath;

                _tsSendLearn.Enabled = false;
                _tsSendRun.Enabled = false;
                _tsStart.Enabled = false;
                _tsStop.Enabled = false;

                // This replaces the single unbind item left by OnAttachConnection with the current
                // list of devices to bind.
                RefreshAvailableDevicesToBind();
            }
        }

        /// <summary>
        /// sender is a bind item whose Tag is the chosen model. The model's own poll interval is
        /// stored and replaced with 5000 ms until unbind or closing. Start and the send buttons are
        /// enabled, but Stop stays disabled until auto stepping starts.
        /// </summary>
        private void OnAttachConnection(object sender, EventArgs e)
        {
            CfmDeviceModel dm = (sender as ToolStripMenuItem).Tag as CfmDeviceModel;

            _pollInterval = dm.PollInterval;
            dm.PollInterval = 5000;
            _modelID = dm.Id;
            if (dm.Memory.DeviceSettings != null)
            {
                _tsComm.Text = dm.Memory.DeviceSettings.Firmware;
            }

            _tsSendLearn.Enabled = true;
            _tsSendRun.Enabled = true;
            _tsStart.Enabled = true;

            _binded = true;

            // Bind the device to the Log Viewer, so that we are swapping instances between the two
            // Example: ModelA receives log data (Log Viewer subscribes to ModelA when dragged over)
            _model.SetConnection(dm, true);
            // The listeners go on _model.Connection after SetConnection, so they hook the
            // connection now shared with the chosen device.
            InitializeListeners(_model.Connection);

            dm.ConnectionStateChanged -= OnConnectionStateChanged;
            dm.ConnectionStateChanged += OnConnectionStateChanged;

            // While bound, the drop-down holds only an unbind item, tagged with the same model so
            // OnDetachConnection can restore it.
            _tsComm.DropDownItems.Clear();
            ToolStripMenuItem mi = new ToolStripMenuItem();
            mi.Text = Program.RM.GetString("LV_UnbindDevice");
            mi.Tag = dm;
            mi.Click += OnDetachConnection;
            _tsComm.DropDownItems.Add(mi);

            // Change form title
            string s = _model.Connection != null ? " - " + _model.Connection.ToString() : "";
            // The title uses the file name from the shared open-file dialog, not _logFilePath.
            Text = Program.RM.GetString("LV_LogViewer") + " - " + Program.OpenFileDialog.FileName + s;
        }

        /// <summary>
        /// A Disconnected state is handled on the UI thread by relisting the bindable devices; any
        /// other state resets the form to unbound, which marshals by itself.
        /// </summary>
        private void OnConnectionStateChanged(object sender, ConnectionStateEventArgs e)
        {
            CfmDeviceModel dm = sender as CfmDeviceModel;

            if (dm != null)
            {
                var connectionArgs = dm.ConnectionArgs;

                if (e.ConnectionState == Talrenix.Utilities.ConnectionState.Disconnected)
                {
                    // Threading
                    if (InvokeRequired)
                    {
                        BeginInvoke((MethodInvoker)(() =>
                        {
                            OnConnectionStateChanged(sender, e);
                        }));
                    }
                    else
                    {
                        RefreshAvailableDevicesToBind();
                    }
                }
                else
                {
                    ResetToUnbound();
                }
            }
        }

        /// <summary>
        /// The UI is reset first, then the raw listeners are taken off the device's connection and
        /// the poll interval saved at binding is given back.
        /// </summary>
        private void OnDetachConnection(object sender, EventArgs e)
        {
            ToolStripItem ti = sender as ToolStripItem;

            if (ti != null)
            {
                ResetToUnbound();

                CfmDeviceModel dm = ti.Tag as CfmDeviceModel;
                if (dm != null)
                {
                    ClearListeners(dm.Connection);
                    dm.ConnectionStateChanged -= OnConnectionStateChanged;
                    dm.PollInterval = _pollInterval;
                    dm.IsLogViewConnected = false;
                }
            }
        }

        #endregion

        #endregion

        #region OnClosing
        /// <summary>
        /// Marks the log's model as no longer tied to a log view before the base class raises
        /// Closing.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            _model.IsLogViewConnected = false;

            base.OnClosing(e);
        }
        #endregion

        /// <summary>
        /// KeyPreview is set on the form, so these keys arrive before the focused control sees
        /// them. Ctrl with comma or period steps the log back or forward without sending; Alt with
        /// the same keys steps and sends the run curve. The Loop checkbox is passed along so
        /// stepping can wrap.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Alt +  When multichanning. The user probably wants to move all graphs together.
            // When in single channel mode, it doesn't matter what the state of the multichanneling mode checkbox
            // We assume that they meant only 1 graph to move (so that the other graphs do not move)

            if (e.Control && e.KeyCode.Equals(Keys.Oemcomma))
            {
                // If we are in Multichannel mode (radio button)
                if (_rdoAllChannels.Checked)
                {
                    foreach (LogChannelControl c in _channelControls)
                    {
                        c.DecrementLog(_chkLoop.Checked);
                    }
                }
                else
                {
                    // Only steps when the selected tab has a matching channel control.
                    if (_tabChannels.SelectedIndex != -1 &&
                        _channelControls.Count > _tabChannels.SelectedIndex)
                    {
                        _channelControls[_tabChannels.SelectedIndex].DecrementLog(_chkLoop.Checked);
                    }
                }
            }

            if (e.Control && e.KeyCode.Equals(Keys.OemPeriod))
            {
                // If we are in Multichannel mode (radio button)
                if (_rdoAllChannels.Checked)
                {
                    foreach (LogChannelControl c in _channelControls)
                    {
                        c.IncrementLog(_chkLoop.Checked);
                    }
                }
                else
                {
                    if (_tabChannels.SelectedIndex != -1 &&
                        _channelControls.Count  > _tabChannels.SelectedIndex)
                    {
                        _channelControls[_tabChannels.SelectedIndex].IncrementLog(_chkLoop.Checked);
                    }
                }
            }

            if (e.Alt && e.KeyCode.Equals(Keys.Oemcomma))
            {
                SendRunCurves(_rdoAllChannels.Checked, false);
            }

            if (e.Alt && e.KeyCode.Equals(Keys.OemPeriod))
            {
                SendRunCurves(_rdoAllChannels.Checked, true);
            }

            base.OnKeyDown(e);
        }

        #region Listeners
        /// <summary>
        /// Existing handlers are removed first so binding twice to the same connection still raises
        /// each handler once per event.
        /// </summary>
        public void InitializeListeners(Connection c)
        {
            if (c != null)
            {
                lock (c)
                {
                    ClearListeners(c);

                    c.RawDataReceived += OnRawDataReceived;
                    c.RawDataSent += OnRawDataSent;
                }
            }
        }

        public void ClearListeners(Connection c)
        {
            if (c != null)
            {
                c.RawDataReceived -= OnRawDataReceived;
                c.RawDataSent -= OnRawDataSent;
            }
        }

        /// <summary>
        /// Raised on a communication thread, so the work is posted to the UI thread. While the
        /// timer runs the light is already red and further traffic is ignored; the light turns
        /// white 250 ms after it was lit, so bytes at 0, 100 and 300 ms light it at 0, clear it at
        /// 250 and light it again at 300.
        /// </summary>
        private void OnRawDataReceived(object sender, BufferEventArgs e)
        {
            this.BeginInvoke((EventHandler)((a, b) =>
            {
                if (_timerReceive.Enabled)
                    return;

                _timerReceive.Enabled = true;
                _tsReceive.Image = ForceView.Properties.Resources.bullet_red;
            }));
        }

        private void OnRawDataSent(object sender, BufferEventArgs e)
        {
            this.BeginInvoke((EventHandler)((a, b) =>
            {
                if (_timerTransmit.Enabled)
                    return;

                _timerTransmit.Enabled = true;
                _tsTransmit.Image = ForceView.Properties.Resources.bullet_green;
            }));
        }
        #endregion

        #region ITranslatable
        /// <summary>
        /// Replaces the designer texts with resource strings, fills the header labels only when a
        /// header exists, then passes the same call on to the model and every channel control.
        /// </summary>
        public void Translate(ResourceManager resources, System.Globalization.CultureInfo culture)
        {
            _chkAutoStep.Text = resources.GetString("LV_AutoStep", culture);
            _chkLoop.Text = resources.GetString("LV_Loop");
            _chkPauseRefresh.Text = resources.GetString("LV_PauseRefresh");
            _rdoAllChannels.Text = resources.GetString("LV_AllChannels");
            _rdoSelectedChannel.Text = resources.GetString("LV_SelectedChannel");
            _tsConfig.Text = resources.GetString("set_ChannelSettings");
            _tsConfigMach.Text = resources.GetString("set_MachConfig");
            _tsExportLog.Text = resources.GetString("EX_Title") + "...";
            _tsComm.Text = resources.GetString("LV_BindDevice");
            _tsReceive.Text = resources.GetString("LV_Receive");
            _tsSendLearn.Text = resources.GetString("LV_SendLearn");
            _tsSendRun.Text = resources.GetString("LV_SendRun");
            _tsStart.Text = resources.GetString("ATC_Start");
            _tsStop.Text = resources.GetString("ATC_Stop");
            _tsTransmit.Text = resources.GetString("LV_Transmit");

            // Header
            if (_logHeader != null)
            {
                _lblFileDate.Text = resources.GetString("LV_FileDate")  + ": " + _logHeader.DateStamp;
                _lblFirmware.Text = resources.GetString("LC_Firmware") + ": " + _logHeader.FirmwareVersion;
                _lblProtocol.Text = resources.GetString("LV_Protocol") + ": " + _logHeader.ProtocolVersion;
                _lblSoftware.Text = resources.GetString("LV_Software") + ": " + _logHeader.SoftwareVersion;
                _lblProdID.Text = resources.GetString("LV_ProdID") + ": " + _logHeader.ProductID;
            }

            // Channels
            _model.Translate(resources, culture);
            foreach (LogChannelControl c in _channelControls)
            {
                c.Translate(resources, culture);
            }
        }
        #endregion

        /// <summary>
        /// Does nothing for logs without a header; for any product other than CPM5000 every control
        /// stays visible.
        /// </summary>
        private void ConfigureViewer()
        {
            // If the log file is for the CPM 5000
            if (_logHeader != null)
            {
                // A CPM5000 log shows its header and channels. The toolbar, channel choice, playback
                // group and status strip are hidden, and the header is widened to the panel width less
                // 10 px (a 953 px panel gives a 943 px header).
                bool isCpmOnly = _logHeader.ProductID == "CPM5000";

                _lblFirmware.Visible = !isCpmOnly;
                _lblProtocol.Visible = !isCpmOnly;
                _toolStripMain.Visible = !isCpmOnly;
                _grpChannels.Visible = !isCpmOnly;
                _grpPlayback.Visible = !isCpmOnly;
                _tsStatus.Visible = !isCpmOnly;

                // Align headerinto options area
                if (isCpmOnly)
                {
                    _grpHeader.Left = _grpPlayback.Left;
                    _grpHeader.Width = _panControl.Width - (10);
                }
                
            }
        }

        /// <summary>
        /// Builds one channel control and one tab per channel, in array order, so the tab index
        /// equals the array position. Each control is filled with its channel's logged entries
        /// before being shown.
        /// </summary>
        public void LoadLog(CfmChannel[] channels, string logPath, LogHeader logHeader)
        {
            foreach (CfmChannel ch in channels)
            {
                LogChannelControl program = new LogChannelControl(ch, logPath, logHeader);
                program.Disposed += OnChannelControlDisposed;
                program.Dock = DockStyle.Fill;
                program.LoadLog(ch.LoggedEntries);
                _channelControls.Add(program);

                TabPage t = new TabPage(Program.RM.GetString("LV_Channel") + " " + ch.Number.ToString());
                t.ImageIndex = 0;
                t.Controls.Add(program);
                // Setting Parent is what adds the page to the tab control.
                t.Parent = _tabChannels;

                Program.MakePretty(ch, true);

                // EnableTrends runs once per trend graph with the same settings, and every graph
                // is made non-draggable.
                foreach (TrendGraph tg in ch.Trends)
                {
                    // Set so that SPC can start...
                    ch.EnableTrends(_cs);
                    
                    tg.CanDrag = false;
                }
            }

            // The first channel becomes current; with no channels no tab is selected.
            if (channels.Length > 0)
                _currentChannel = channels[0];
            else
                _tabChannels.SelectedIndex = -1; // no tab: Mono looks for tab 0 on entering

            Text = Program.RM.GetString("LV_LogViewer") + " - " + Program.OpenFileDialog.FileName;
        }

        #region Spc
        /// <summary>
        /// Expects a button placed inside a TrendGraph. It returns without showing anything when
        /// that is not so, when no channel is current, or when the graph has no readings; the
        /// dialog is modal and disposed on return.
        /// </summary>
        private void OnShowAdvancedSPC(object sender, EventArgs e)
        {
            Button b = sender as Button;

            if (b == null)
                return;

            TrendGraph g = b.Parent as TrendGraph;

            if (g == null)
                return;

            if (_currentChannel == null)
                return;

            if (g.State.Readings.Count == 0)
                return;

            using(FormAdvSPC frmSpc = new FormAdvSPC(_currentChannel, g))
            {
                frmSpc.ShowDialog();
            }
        }
        #endregion

        /// <summary>
        /// A device with multi-reference support reports its channel count in the channel settings,
        /// otherwise in the hardware channel count; MultiRefSupport 1 with MultiRefChannels 4 gives
        /// 4.
        /// </summary>
        private int GetNumLogChannels(CfmLogEntry logEntry)
        {
            if (logEntry.DeviceSettings.MultiRefSupport > 0)
                return logEntry.ChannelSettings.MultiRefChannels;
            else
                return logEntry.DeviceSettings.HardwareChannels;
        }

        private void OnChannelControlDisposed(object o, EventArgs e)
        {
            _channelControls.Remove(o as LogChannelControl);
        }

        #region UI Handling Events
        /// <summary>
        /// The selected tab index serves as both the model channel index and the control index, and
        /// the dialog opens at that control's current log position.
        /// </summary>
        private void OnConfig(object sender, EventArgs e)
        {
            int chIndex = _tabChannels.SelectedIndex;

            if (chIndex != -1)
            {
                Program.SettingsForm.ShowDialog(_model, chIndex, _channelControls[chIndex].CurrentLogValue);
            }
        }

        /// <summary>
        /// CurrentLogValue is treated as 1-based, so a value of 3 reads entry 2. The model then
        /// gains channels numbered from ChannelCount + 1 until it has as many as that entry needs:
        /// with 2 channels and an entry needing 4, channels 3 and 4 are added.
        /// </summary>
        private void OnConfigMachine(object sender, EventArgs e)
        {
            int chIndex = _tabChannels.SelectedIndex;

            if (chIndex != -1)
            {
                int index = _channelControls[chIndex].CurrentLogValue - 1;
                var logEntries = _model.Channels[chIndex].LoggedEntries;

                if (logEntries.Count > 0)
                {
                    int num = GetNumLogChannels(logEntries[index]);
                    _model.ProductID = logEntries[index].DeviceSettings.ProductID;

                    while (_model.ChannelCount < num)
                    {
                        int i = _model.ChannelCount + 1;
                        _model.AddChannel(new CfmChannel((byte)i));
                    }
                }

                Program.MachConfigForm.ShowDialog(_model, chIndex, index);
            }
        }

        /// <summary>
        /// In all-channels mode each model channel numbered n (from 1) goes to control n - 1, and
        /// numbers outside the control list are skipped. Learn sends never move the log position.
        /// </summary>
        private void OnSendLearn(object sender, EventArgs e)
        {
            if (_rdoAllChannels.Checked &&
                _channelControls.Count > 0)
            {
                foreach (CfmChannel ch in _model.Channels)
                {
                    if (ch.Number > 0 && ch.Number <= _channelControls.Count)
                    {
                        SendCurve(_channelControls[ch.Number - 1], new SendCurveParams() { IsRun = false, Increment = true });
                    }
                }
            }
            else if (_tabChannels.SelectedIndex != -1 &&
                     _channelControls.Count > _tabChannels.SelectedIndex)
            {
                LogChannelControl lcc = _channelControls[_tabChannels.SelectedIndex];
                SendCurve(lcc, new SendCurveParams() { IsRun = false, Increment = true });
            }
        }

        private void OnSendRun(object sender, EventArgs e)
        {
            SendRunCurves(_rdoAllChannels.Checked, true);
        }

        /// <summary>
        /// Same channel-to-control mapping as OnSendLearn; increment picks whether each run send
        /// steps forward or back.
        /// </summary>
        private void SendRunCurves(bool allchannels, bool increment)
        {
            if (allchannels &&
                _channelControls.Count > 0)
            {
                foreach (CfmChannel ch in _model.Channels)
                {
                    if (ch.Number > 0 && ch.Number <= _channelControls.Count)
                    {
                        SendCurve(_channelControls[ch.Number - 1], new SendCurveParams() { IsRun = true, Increment = increment});
                    }
                }
            }
            else if (_tabChannels.SelectedIndex != -1 &&
                     _channelControls.Count > _tabChannels.SelectedIndex)
            {
                LogChannelControl lcc = _channelControls[_tabChannels.SelectedIndex];
                SendCurve(lcc, new SendCurveParams() { IsRun = true, Increment = increment });
            }
        }

        /// <summary>
        /// Sending runs on the thread pool so the UI never waits on the device. Only run sends step
        /// the log past the entry sent; learn sends leave the current entry where it is.
        /// </summary>
        private void SendCurve(LogChannelControl log, SendCurveParams param)
        {
            // Nothing is sent or stepped while no device is bound.
            if (_model.Connection == null)
                return;
            
            // Stays true for learn sends, so in auto step mode a learn send takes the restart
            // path.
            bool b = true;

            var curve = param.IsRun ? log.CfmChannel.Memory.RunCurve : log.CfmChannel.Memory.LearnCurve;

            // Must Run to continuously increment
            if (param.IsRun)
            {
                if (param.Increment)
                    b = log.IncrementLog(_chkLoop.Checked);
                else
                    b = log.DecrementLog(_chkLoop.Checked);
            }

            if (_chkAutoStep.Checked)
            {
                // Added for PPM3 compatibility (PPM3 slave can never send continuously)
                if (b)
                {
                    // Won't resend sensor info
                    ThreadPool.QueueUserWorkItem(a =>
                    {
                        // The step timer is restarted only when the send reports success, and
                        // OnAutoSendStart must run on the UI thread because it touches controls.
                        if (_model.Send(curve, 1, ""))
                        {
                            this.BeginInvoke((MethodInvoker)(() =>
                            {
                                OnAutoSendStart(null, null);
                            }));
                        }
                    });
                }
                else
                {
                    // The log's last entry is still sent, then auto stepping stops.
                    ThreadPool.QueueUserWorkItem(a => _model.Send(curve, 1, ""));
                    // The stop takes effect on the UI thread at once, while the final send is
                    // still queued.
                    OnAutoSendStop(null, null);
                }
            }
            else
            {
                // Won't continuously send, because we need the response to increment to the next entry
                // This is the most efficient mode
                ThreadPool.QueueUserWorkItem(a =>
                {
                    _model.Send(curve, 1, "");
                });
            }
        }

        private void OnZoom(object sender, EventArgs e)
        {
            Program.GoIntoZoomMode(this, new CfmDeviceModel[] { _model }, new Control[0]);
        }

        // Pause/Unpause refresh
        private void OnPauseRefreshChanged(object sender, EventArgs e)
        {
            // Applies to the curve image of the selected tab's channel and invalidates it so the
            // change shows at once.
            if (_tabChannels.SelectedIndex != -1 &&
                _model.Channels.Count > _tabChannels.SelectedIndex)
            {
                _model.Channels[_tabChannels.SelectedIndex].CurveImage.PauseRefresh = _chkPauseRefresh.Checked;
                _model.Channels[_tabChannels.SelectedIndex].CurveImage.Invalidate();
            }
        }

        /// <summary>
        /// The handler is detached while the checkbox is synced to the newly selected channel, so
        /// setting Checked does not write back to that channel.
        /// </summary>
        private void OnSelectedTabChanged(object sender, EventArgs e)
        {
            _chkPauseRefresh.CheckedChanged -= OnPauseRefreshChanged;

            if (_tabChannels.SelectedIndex != -1 &&
                _model.Channels.Count > _tabChannels.SelectedIndex)
            {
                _chkPauseRefresh.Checked = _model.Channels[_tabChannels.SelectedIndex].CurveImage.PauseRefresh;
            }

            _chkPauseRefresh.CheckedChanged += OnPauseRefreshChanged;
        }

        #endregion

        #region Auto Step
        /// <summary>
        /// Disabling first means one tick gives one send; only SendCurve's success path turns the
        /// timer back on. With a 1000 ms interval and a 300 ms send, sends start about 1300 ms
        /// apart.
        /// </summary>
        private void OnTimerTickSend(object sender, EventArgs e)
        {
            _timerStep.Enabled = false;
            OnSendRun(null, null);
        }

        /// <summary>
        /// The interval comes from the box, which the designer limits to 500 to 10000 ms. Start is
        /// disabled even when unbound, and the timer and Stop are enabled only when bound.
        /// </summary>
        private void OnAutoSendStart(object sender, EventArgs e)
        {
            // Start autostepping
            _timerStep.Interval = (int)_numTimer.Value;
            _timerStep.Enabled = _binded;

            _tsStart.Enabled = false;
            _tsStop.Enabled = _binded;
        }

        /// <summary>
        /// Start comes back only while a device is bound.
        /// </summary>
        private void OnAutoSendStop(object sender, EventArgs e)
        {
            // Stop both autostepping and autosending
            _timerStep.Enabled = false;

            _tsStart.Enabled = _binded;
            _tsStop.Enabled = false;
        }

        /// <summary>
        /// Checking Auto Step swaps the send buttons for Start and Stop; unchecking also stops any
        /// stepping in progress.
        /// </summary>
        private void OnAutoStepCheckedChanged(object sender, EventArgs e)
        {
            _tsStop.Visible = _chkAutoStep.Checked;
            _tsStart.Visible = _chkAutoStep.Checked;
            _tsSendLearn.Visible = !_chkAutoStep.Checked;
            _tsSendRun.Visible = !_chkAutoStep.Checked;
            _numTimer.Enabled = _chkAutoStep.Checked;

            if (!_chkAutoStep.Checked)
            {
                OnAutoSendStop(null, null);
            }
        }
        #endregion

        /// <summary>
        /// The channel number is the tab index plus 1, and the export is bounded by that channel's
        /// current log position; the dialog gets the log path and its folder.
        /// </summary>
        private void OnExportLog(object sender, EventArgs e)
        {
            int index = _tabChannels.SelectedIndex + 1;

            if (index > 0 && _channelControls.Count >= index)
            {
                int max = _channelControls[index - 1].CurrentLogValue;
                using (ExportCsvForm csv = new ExportCsvForm(_logFilePath, System.IO.Path.GetDirectoryName(_logFilePath), index, max))
                {
                    csv.StartPosition = FormStartPosition.CenterParent;
                    csv.ShowDialog();
                }
            }
        }

        #region Form Handling
        /// <summary>
        /// Stops auto stepping, then gives the saved poll interval back to the first device form
        /// whose model has the bound Id.
        /// </summary>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            _timerStep.Enabled = false;
            foreach (DeviceForm df in Program.GetAllDeviceForms())
            {
                if (df.CurrentModel.Id == _modelID)
                {
                    df.CurrentModel.PollInterval = _pollInterval;
                    break;
                }
            }
        }

        /// <summary>
        /// Handlers are removed from every model, not only the bound one, because the bind list
        /// subscribes to each connected model it lists. _model is disposed before the designer
        /// components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            foreach (CfmDeviceModel dm in Program.GetAllDeviceModels())
            {
                dm.ConnectionChanged -= instance_ConnectionChanged;
                dm.ConnectionStateChanged -= OnConnectionStateChanged;
            }

            ClearListeners(_model.Connection);
            _model.Dispose();

            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }
        #endregion
    }
}
