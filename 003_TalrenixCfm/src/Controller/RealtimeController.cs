/*
 * Captures a live signal from one device channel, shows it in three linked zoom areas, and turns
 * points the user marks on it into trigger settings that can be written to one or all channels.
 * OnStart sends the start request on a pool thread. Once the device answers, ObjectParsed events
 * are marshalled onto the UI thread: points feed the live preview, and packets are acknowledged,
 * collected in _packets and watched by a background failsafe thread. The last packet, or a
 * recovery after a stall, converts the packets into _output and loads it into the zoom areas.
 * Marked positions are kept in _configs and can be saved to and loaded from .realtime files with
 * the capture info.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Talrenix.Cfm.Imaging;
using Talrenix.Cfm.Library;
using Talrenix.Cfm.Protocol;
using Talrenix.Communications;
using Talrenix.Imaging;
using Talrenix.Utilities;
using Pair = Talrenix.Communications.Pair<System.Collections.Generic.IList<ushort>, Talrenix.Cfm.Protocol.RealtimeInfoResponse>;
namespace Talrenix.Cfm.Controller
{
    /// <summary>
    /// Holds no controls of its own: it takes them from the parent form and wires their events, so
    /// the form's control names must match the fields below. All handlers run on the UI thread
    /// except the thread-pool lambdas and FailsafeThread, which reach the UI only through
    /// BeginInvoke.
    /// </summary>
    public class RealtimeController
    {
        #region Fields
        /// <summary>
        /// A single delegate instance pointing at OnObjectParsedInvoked, reused by every
        /// BeginInvoke call in OnObjectParsed.
        /// </summary>
        private TypedEventHandler<object> _delObjectParsed;
        #pragma warning disable 169
        private GroupBox _groupInit;
        private GroupBox _groupInfo;
        private GroupBox _groupEntire;
        private GroupBox _groupRealtimeInfo;
        private GroupBox _groupZoom;
        private GroupBox _groupMode;
        private GroupBox _groupParams;
        private GroupBox _groupConfigs;
        private GroupBox _groupOptions;
        private ToolStripMenuItem _mSystem;
        private ToolStripMenuItem _mSystemLoad;
        private ToolStripMenuItem _mSystemSave;
        private ToolStripMenuItem _mSystemMonitor;
        private ToolStripMenuItem _mSystemMonitorSelected;
        private ToolStripMenuItem _mSystemMonitorAll;
        private ToolStripMenuItem _mSystemClose;
        private CheckBox _chkScaleHeight;
        private Button _btnClear;
        private Button _btnClose;
        private Button _btnConfigAdd;
        private Button _btnConfigRemove;
        private Button _btnStart;
        private Button _btnStop;
        private Button _btnSendtoMonitor;
        private Button _btnQuickZoomSmaller;
        private Button _btnQuickZoomBigger;
        private Button _btnAutoCalculate;
        private ProgressBar _progress;
        private ComboBox _cmbConfigs;
        private ComboBox _cmbGain;
        private ComboBox _cmbChannel;
        private Label _lblTriggerLevel1;
        private Label _lblSampleTime;
        private Label _lblGain;
        private Label _lblTimeout;
        private Label _lblDuration;
        private Label _lblPretrigger;
        private Label _lblTriggerLevel2;
        private Label _lblTimestamp;
        private Label _lblDescription;
        private Label _lblInput1;
        private Label _lblInput2;
        private NumericUpDown _numSampleTime;
        private NumericUpDown _numTriggerLevel;
        private TextBox _txtDuration;
        private TextBox _txtPretrigger;
        private TextBox _txtTriggerLevel2;
        private TextBox _txtTimeout;
        private TextBox _txtTimestamp;
        private TextBox _txtDescription;
        private RadioButton _rdoModeCycle;
        private RadioButton _rdoModeFreeze;
        private RadioButton _rdoToolEnd;
        private RadioButton _rdoToolStart;
        private RadioButton _rdoToolPulse;
        private RadioButton _rdoToolTrigger;
        private RealtimePreview _preview;
        private ZoomSpecificPreviewArea _zoomSpecific;
        private ZoomEntirePreviewArea _zoomEntire;
        private ZoomPulsePreviewArea _zoomPulse;
        private Panel _panelPreview;
        #pragma warning restore 169
        /// <summary>
        /// True from the first packet of a capture until OnStop or a failsafe timeout;
        /// FailsafeThread reads it from its own thread to decide whether to keep waiting.
        /// </summary>
        private bool _transferring;
        /// <summary>
        /// Reset after each start request and set by the first live point, so WaitingForTrigger is
        /// cleared only once per capture.
        /// </summary>
        private bool _triggered;
        /// <summary>
        /// Set while OnZoomModeChanged checks the start tool, so the CheckedChanged events that
        /// this raises leave the cursor and tool untouched.
        /// </summary>
        private bool _ignoreTool;
        /// <summary>
        /// Length of _output; OnPositionChanged and OnQuickZoomSmaller use it as the upper bound
        /// for a zoom count.
        /// </summary>
        private int _datalength;
        /// <summary>
        /// SamplesRemaining of the first packet, the denominator of the progress percentage.
        /// </summary>
        private uint _total;
        /// <summary>
        /// Created in OnParentLoad; because its closing is cancelled, it is only shown and hidden
        /// until the parent's Disposed handler disposes it.
        /// </summary>
        private Form _previewForm;
        private Form _parent;
        private CfmDeviceModel _model;
        /// <summary>
        /// Device answer to the start request or the info read from a file; null until either
        /// happens, and most handlers do nothing while it is null.
        /// </summary>
        private RealtimeInfoResponse _info;
        /// <summary>
        /// Sample array built from _packets by CfmOps.Convert, shared by all three zoom areas and
        /// handed out by OnAutoCalculate.
        /// </summary>
        private ushort[] _output;
        /// <summary>
        /// Starts signalled and is set after each packet; FailsafeThread waits on it, so every
        /// packet restarts the five-second stall timer.
        /// </summary>
        private AutoResetEvent _failsafeEvt = new AutoResetEvent(true);
        /// <summary>
        /// OnPositionChanged returns at once while this is false.
        /// </summary>
        private bool _zooming = true;
        /// <summary>
        /// Packets of the current capture in arrival order; cleared by OnStart and replaced by a
        /// file load. InitializeRealtimeControls needs at least one entry.
        /// </summary>
        private List<RealtimePacketResponse> _packets = new List<RealtimePacketResponse>();
        /// <summary>
        /// Marked positions; the index of each entry matches the index of its number in
        /// _cmbConfigs.
        /// </summary>
        private List<RealtimeIndices> _configs = new List<RealtimeIndices>();
        #endregion

        #region Events and Properties
        /// <summary>
        /// Raised when the user requests the trigger parameters to be calculated from the captured data.
        /// </summary>
        public event TypedEventHandler<Pair> AutoCalculateRequested;

        /// <summary>
        /// The trigger level last extracted from the specific zoom area.
        /// </summary>
        public double TriggerLevel { get; set; }
        #endregion
 
        #region Constructors
        /// <summary>
        /// Creates a new instance of the real-time controller with given references for viewing, reporting, and
        /// a reference for internal synchronized invocation.
        /// </summary>
        /// <param name="parent">Reference to the parent window.</param>
        /// <param name="model">Reference to <see cref="CfmModel">Control Mechanism</see> communications.</param>
        /// <param name="channel">The default hardware channel this control should initially display.</param>
        public RealtimeController(Form parent, CfmDeviceModel model, int channel)
        {
            //Set all the fields from their respective controls.
            ReflectionCache.SetFields(this, parent);

            //Wire up events that need to be synchronized.
            _delObjectParsed = OnObjectParsedInvoked;

            //Wire up check events.
            _chkScaleHeight.CheckStateChanged += (a, b) =>
                {
                    // InitializeRealtimeControls reads _packets[0], so the views are rebuilt with
                    // the new height scaling only once a capture or file has supplied packets.
                    if (_packets.Count > 0)
                    {
                        InitializeRealtimeControls();
                    }
                };

            //Wire up radio buttons.
            _rdoModeCycle.CheckedChanged += OnZoomModeChanged;
            // Both mode radios share one handler, which fires for the button being unchecked and
            // for the one being checked; OnZoomModeChanged reads the current state, so the double
            // call has the same result.
            _rdoModeFreeze.CheckedChanged += OnZoomModeChanged;
            _rdoToolEnd.CheckedChanged += OnToolChanged;
            _rdoToolPulse.CheckedChanged += OnToolChanged;
            _rdoToolStart.CheckedChanged += OnToolChanged;
            _rdoToolTrigger.CheckedChanged += OnToolChanged;

            //Wire up buttons click.
            _btnClose.Click += OnClose;
            _btnConfigAdd.Click += OnConfigAdd;
            _btnConfigRemove.Click += OnConfigRemove;
            _cmbConfigs.SelectedIndexChanged += OnConfigChanged;
            _btnQuickZoomBigger.Click += OnQuickZoomBigger;
            _btnQuickZoomSmaller.Click += OnQuickZoomSmaller;
            _btnClear.Click += OnClear;
            _btnStart.Click += OnStart;
            _btnStop.Click += OnStop;
            _btnSendtoMonitor.Click += OnSendtoMonitor;
            _btnAutoCalculate.Click += OnAutoCalculate;

            //Wire up menu item click.
            _mSystemClose.Click += OnClose;
            _mSystemLoad.Click += OnLoadRealtimeData;
            _mSystemMonitorSelected.Click += OnSendtoMonitor;
            _mSystemMonitorAll.Click += OnSendtoAllChannels;
            _mSystemSave.Click += OnSaveRealtimeData;

            //Assign reference variables.
            _model = model;
            _parent = parent;
            // The preview window is built on Load rather than here; until Load runs, _previewForm
            // is null.
            _parent.Load += OnParentLoad;
            _parent.Resize += OnResized;
            // Closing the form goes through OnClose, which disposes the parent; the Disposed
            // handler below then does the cleanup.
            _parent.FormClosing += new FormClosingEventHandler(OmParent_FormClosing);
            _parent.Disposed += (a, b) =>
                {
                    // Detaches from the connection and, if _info is set, sends an end request.
                    // _info is set after a successful start and also after a file load, so both
                    // lead to an end request here when connected.
                    _previewForm.Dispose();
                    _failsafeEvt.Close();
                    if (_model.Connected)
                    {
                        _model.Connection.ObjectParsed -= this.OnObjectParsed;
                        if (_info != null)
                        {
                            _model.SendRealtimeEnd();
                        }
                    }
                };
            // The parameter group is enabled only while the cycle mode radio is checked, and
            // follows that radio from then on.
            _groupParams.DataBindings.Add("Enabled", _rdoModeCycle, "Checked");
            // Leaves Start enabled and Stop disabled; the Start state is then overwritten below by
            // the connection state.
            SetInit(true);

            //Populate all the possible gain values.
            for (ushort i = 1; i <= 8; i++)
            {
                _cmbGain.Items.Add(i);
            }

            //Wire up position changed of zoom areas.
            _zoomEntire.PositionChanged += OnPositionChanged;
            _zoomSpecific.PositionChanged += OnPositionChanged;
            _zoomPulse.PositionChanged += OnPositionChanged;

            //Initialize the numeric controls.
            _numSampleTime.Minimum = 1;
            _numSampleTime.Maximum = 600;
            _numSampleTime.Value = 5;
            _numTriggerLevel.Minimum = 0;
            _numTriggerLevel.Maximum = 100;
            _numTriggerLevel.Value = 3;

            //Initialize controls that need connection.
            _mSystemMonitor.Enabled = _model.Connected;
            _btnSendtoMonitor.Enabled = _model.Connected;
            _btnAutoCalculate.Enabled = _model.Connected;
            _btnStart.Enabled = _model.Connected;

            //Initialize fields that need initialization.
            _groupMode.Enabled = false;
            // Translate also fills the channel combo from the device settings, so it has to run
            // before the channel index is set at the end of the constructor.
            Translate(CfmOps.RM, ResourceManager.CultureInfo);
            // The handler is attached before the index is set so the description text is written;
            // index 1 selects gain 2. No channel is selected yet, so that text is rewritten when
            // the channel is chosen below.
            _cmbGain.SelectedIndexChanged += OnGain_SelectedIndexChanged;
            _cmbGain.SelectedIndex = 1;
            _cmbChannel.SelectedIndexChanged += OnChannel_SelectedIndexChanged;
            // channel is one-based: with four entries, channel 4 selects index 3, while a channel
            // above the entry count leaves the selection unset.
            if (channel <= _cmbChannel.Items.Count)
            {
                _cmbChannel.SelectedIndex = channel - 1;
            }
        }
        #endregion

        /// <summary>
        /// The gain items are 1..8 in order, so SelectedIndex + 1 equals the chosen gain.
        /// </summary>
        private void OnGain_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox cmb = sender as ComboBox;
            if (cmb != null)
            {
                _txtDescription.Text = string.Format(
                    "Channel {0} Gain = {1}",
                    _cmbChannel.SelectedIndex + 1, cmb.SelectedIndex + 1);
            }
        }
        /// <summary>
        /// Besides the description, this relabels the two signature inputs for channels 1 and 2;
        /// any other channel keeps the labels it had before.
        /// </summary>
        private void OnChannel_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox cmb = sender as ComboBox;
            if (cmb != null)
            {
                _txtDescription.Text = string.Format(
                    "Channel {0} Gain = {1}",
                    cmb.SelectedIndex + 1, _cmbGain.SelectedIndex + 1);
                if (cmb.SelectedIndex == 0)
                {
                    // Signature detection on channel 1
                    _lblInput1.Text = CfmOps.RM.GetString("IO_SDMethodInput1");
                    _lblInput2.Text = CfmOps.RM.GetString("IO_SDMethodInput2");
                }
                else if (cmb.SelectedIndex == 1)
                {
                    // Signature detection on channel 2
                    _lblInput1.Text = CfmOps.RM.GetString("IO_SDMethodInput3");
                    _lblInput2.Text = CfmOps.RM.GetString("IO_SDMethodInput4");
                }
            }
        }

        /// <summary>
        /// Routes window closing into OnClose, so closing and the Close button take the same
        /// disposal path.
        /// </summary>
        private void OmParent_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.OnClose(sender, null);
        }
        /// <summary>
        /// Set the position and size of the viewing window relative to its parent.
        /// </summary>
        private void OnParentLoad(object sender, EventArgs e)
        {
            // Moves the preview panel out of the parent into a small owned, top-most tool window
            // centred on the parent: a parent at top 100 with height 600 puts the 200-pixel
            // window's top at 100 + 300 - 100 = 300.
            _panelPreview.Dock = DockStyle.Fill;
            _previewForm = new Form();
            _previewForm.Owner = _parent;
            _previewForm.Size = new Size(200, 200);
            _previewForm.Controls.Add(_panelPreview);
            _previewForm.TopMost = true;
            _previewForm.StartPosition = FormStartPosition.Manual;
            _previewForm.Top = _parent.Top + _parent.Height / 2 - _previewForm.Height / 2;
            _previewForm.Left = _parent.Left + _parent.Width / 2 - _previewForm.Width / 2;
            _previewForm.ShowInTaskbar = false;
            _previewForm.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            _previewForm.Text = CfmOps.RM.GetString("RT_CapturePreview");
            // Closing is always cancelled, so the user cannot destroy this window; OnStop hides it
            // and the parent's Disposed handler disposes it.
            _previewForm.FormClosing += delegate(object sender2, FormClosingEventArgs e2)
                {
                    e2.Cancel = true;
                };

        }
        /// <summary>
        /// Enables or disables controls on the window that shouldn't be adjusted while
        /// the device is transferring.
        /// </summary>
        /// <param name="enabled">True to enable the controls, false to freeze them.</param>
        private void SetInit(bool enabled)
        {
            // Stop is always set to the opposite of Start, so only one of the two can be pressed.
            _cmbGain.Enabled = enabled;
            _numTriggerLevel.Enabled = enabled;
            _numSampleTime.Enabled = enabled;
            _cmbChannel.Enabled = enabled;
            _btnStart.Enabled = enabled;
            _btnStop.Enabled = !enabled;
        }

        #region Event Handlers
        /// <summary>
        /// Starts a real-time capture on the selected channel with the chosen parameters.
        /// </summary>
        protected void OnStart(object sender, EventArgs e)
        {
            // Clicking Clear resets the marked lines and puts the tool back on start before a new
            // capture replaces the data.
            _btnClear.PerformClick();
            _packets.Clear();
            _btnStart.Enabled = false;
            int channel = _cmbChannel.SelectedIndex + 1;
            // Throws if no gain is selected, since a null SelectedItem cannot be unboxed to
            // ushort.
            ushort gain = (ushort)_cmbGain.SelectedItem;
            int sampletime = (int)_numSampleTime.Value;
            // The percent value is sent in tenths: 3.25 becomes 32.5, which Math.Round on a
            // decimal rounds to the even 32.
            int triggerlevel = (int)Math.Round(_numTriggerLevel.Value * 10m);
            // The start request runs on a pool thread and controls are read before it, because the
            // worker may only touch the UI through BeginInvoke.
            ThreadPool.QueueUserWorkItem(state =>
                {
                    _info = _model.SendRealtimeStart(channel, gain, sampletime, triggerlevel);
                    if (_info != null)
                    {
                        // Removing before adding keeps exactly one subscription even after
                        // repeated starts.
                        _model.Connection.ObjectParsed -= OnObjectParsed;
                        _model.Connection.ObjectParsed += OnObjectParsed;
                    }
                    // BeginInvoke throws once the parent's window handle is gone; the empty catch
                    // drops that case.
                    try
                    {
                        if (_info != null)
                        {
                            _parent.BeginInvoke(new ThreadStart(() =>
                                {
                                    _previewForm.Show();
                                    SetInit(false);
                                    _preview.WaitingForTrigger = true;
                                    _preview.Retrieving = false;
                                    // The live preview is scaled to the ADC full-scale value
                                    // reported by the device.
                                    _preview.MaxValue = _info.ADC_FSV;
                                    _preview.Invalidate();
                                }));
                        }
                        else
                        {
                            // A null answer means the start failed, so only Start is re-enabled
                            // and the rest of the window stays as it was.
                            _parent.BeginInvoke(new ThreadStart(() =>
                                {
                                    _btnStart.Enabled = true;
                                }));
                        }
                    }
                    catch
                    {
                    }
                    // Reset on the worker after the request returns, so the first point parsed
                    // after this is the one that ends the waiting state.
                    _triggered = false;
                });
        }
        /// <summary>
        /// Stops a running real-time capture.
        /// </summary>
        private void OnStop(object sender, EventArgs e)
        {
            // Clearing the flag ends FailsafeThread's loop on its next wake-up, and detaching the
            // handler first means packets still arriving are ignored.
            _transferring = false;
            _btnStop.Enabled = false;
            _model.Connection.ObjectParsed -= OnObjectParsed;
            _progress.Value = 0;
            ThreadPool.QueueUserWorkItem(state =>
                {
                    // The end request is sent off the UI thread; the preview and controls are
                    // restored afterwards through BeginInvoke.
                    _model.SendRealtimeEnd();
                    try
                    {
                        _parent.BeginInvoke(new ThreadStart(() =>
                            {
                                _preview.WaitingForTrigger = false;
                                _preview.Invalidate();
                                _previewForm.Hide();
                                SetInit(true);
                            }));
                    }
                    catch
                    {
                    }
                });
        }
        /// <summary>
        /// Reads the trigger parameters from the text fields.
        /// </summary>
        private bool ParseValues(out double triggerlevel, out uint pretrigger, out uint duration, out uint timeout)
        {
            // A timeout that is not a uint, such as the "-" placeholder written by RefreshValues,
            // falls back to the selected channel's interface settings, or the defaults if they
            // cannot be read. With no channel selected it stays at the 0 left by the failed parse.
            if (!TryParse(_txtTimeout.Text, out timeout))
            {
                int index = _cmbChannel.SelectedIndex;
                if (index != -1)
                {
                    IInterfaceSettings settings = _model.Channels[index].ReadInterfaceSettings();
                    if (settings != null)
                    {
                        timeout = settings.TrigExtTimeout;
                    }
                    else
                    {
                        timeout = InterfaceSettings.Default.TrigExtTimeout;
                    }
                }
            }
            // The trigger level, pre-trigger and duration must all parse; if any fails, all four
            // outputs, timeout included, are zeroed and the method returns false.
            if (!TryParse(_txtTriggerLevel2.Text, out triggerlevel) || !TryParse(_txtPretrigger.Text, out pretrigger)
                || !TryParse(_txtDuration.Text, out duration))
            {
                triggerlevel = 0d;
                pretrigger = 0u;
                duration = 0u;
                timeout = 0u;
                return false;
            }
            return true;
        }
        /// <summary>
        /// double.TryParse uses the current culture, which matches the "f" format RefreshValues
        /// uses to write the trigger level.
        /// </summary>
        private static bool TryParse(string text, out double value)
        {
            return double.TryParse(text, out value);
        }
        private static bool TryParse(string text, out uint value)
        {
            return uint.TryParse(text, out value);
        }
        /// <summary>
        /// Writes the trigger parameters to every channel of the device.
        /// </summary>
        private void OnSendtoAllChannels(object sender, EventArgs e)
        {
            double triggerlevel;
            uint pretrigger;
            uint duration;
            uint timeout;
            ushort learngain;
            // The gain is read on the UI thread before queueing. Only success is reported; a
            // failed write shows no message.
            if (ParseValues(out triggerlevel, out pretrigger, out duration, out timeout))
            {
                learngain = (ushort)_cmbGain.SelectedItem;
                ThreadPool.QueueUserWorkItem(state =>
                    {
                        if (SendUsing(triggerlevel, pretrigger, duration, timeout, learngain, _model.Channels))
                        {
                            _parent.BeginInvoke(new ThreadStart(() =>
                                {
                                    MessageBox.Show(CfmOps.RM.GetString("msg_SettingsWritten"), "ForceView3",
                                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                                }));
                        }
                    });
                return;
            }
            MessageBox.Show(CfmOps.RM.GetString("RT_msgInvalidBounds"), "ForceView3",
                MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
        }
        /// <summary>
        /// Writes the trigger parameters to the given channels.
        /// </summary>
        /// <returns>True if every write succeeded.</returns>
        private bool SendUsing(double triggerlevel, uint pretrigger, uint duration, uint timeout, ushort learngain,
            IEnumerable<CfmChannel> channels)
        {
            bool success = true;
            foreach (CfmChannel channel in channels)
            {
                // Each channel's stored settings are cloned and the clone is changed and written.
                IChannelSettings channelSettings = channel.Memory.ChannelSettings.Clone();
                // The learn gain is set only when the clone is the concrete ChannelSettings type.
                if (channelSettings is ChannelSettings)
                {
                    channelSettings.LearnGain = learngain;
                }
                // Rounding to one decimal and then casting drops the fraction: 12.46 becomes 12.5
                // and then 12.
                channelSettings.TrigIntStartLevel = (ushort)Math.Round(triggerlevel, 1);
                channelSettings.TrigPreTrigTime = pretrigger;
                channelSettings.TrigDurationTime = duration;
                // The non-short-circuit &= still attempts every write on every channel after a
                // failure, and the result is true only if all writes succeeded; an empty channel
                // list returns true.
                success &= channel.CfmModel.Write(channelSettings, -1);
                IInterfaceSettings interfaceSettings = channel.Memory.InterfaceSettings.Clone();
                interfaceSettings.TrigExtTimeout = timeout;
                success &= channel.CfmModel.Write(interfaceSettings);
            }
            return success;
        }
        /// <summary>
        /// Writes the trigger parameters to the selected channel.
        /// </summary>
        private void OnSendtoMonitor(object sender, EventArgs e)
        {
            double triggerlevel;
            uint pretrigger;
            uint duration;
            uint timeout;
            ushort learngain;
            int index = _cmbChannel.SelectedIndex;
            // The button stays disabled until the write finishes on the pool thread, or until the
            // invalid-input message below is closed.
            _btnSendtoMonitor.Enabled = false;
            if (index != -1 && ParseValues(out triggerlevel, out pretrigger, out duration, out timeout))
            {
                learngain = (ushort)_cmbGain.SelectedItem;
                ThreadPool.QueueUserWorkItem(state =>
                    {
                        // The channel is looked up on the worker using the index captured on the
                        // UI thread.
                        CfmChannel channel = _model.Channels[index];
                        bool success = SendUsing(triggerlevel, pretrigger, duration, timeout, learngain,
                            new CfmChannel[] { channel });
                        try
                        {
                            _parent.BeginInvoke(new ThreadStart(() =>
                                {
                                    if (success)
                                    {
                                        MessageBox.Show(CfmOps.RM.GetString("msg_SettingsWritten"), "ForceView3",
                                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                                    }
                                    _btnSendtoMonitor.Enabled = true;
                                }));
                        }
                        catch
                        {
                        }
                    });
                return;
            }
            MessageBox.Show(CfmOps.RM.GetString("RT_msgInvalidBounds"), "ForceView3",
                MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            _btnSendtoMonitor.Enabled = true;
        }
        /// <summary>
        /// Marshals parsed objects from the connection onto the UI thread.
        /// </summary>
        protected void OnObjectParsed(object sender, object obj)
        {
            // Called on the connection's thread; BeginInvoke queues the work for the UI thread and
            // does not block it.
            _parent.BeginInvoke(_delObjectParsed, new object[] { sender, obj });
        }
        /// <summary>
        /// Handles real-time points and packets received from the device.
        /// </summary>
        private void OnObjectParsedInvoked(object sender, object obj)
        {
            try
            {
                // Live points feed the rotating preview; the first one after a start clears the
                // waiting-for-trigger indicator.
                RealtimePointResponse point = obj as RealtimePointResponse;
                if (point != null)
                {
                    _preview.AddPoint(point);
                    _preview.Rotate();
                    if (!_triggered)
                    {
                        _triggered = true;
                        _preview.WaitingForTrigger = false;
                    }
                }
                RealtimePacketResponse packet = obj as RealtimePacketResponse;
                if (packet != null)
                {
                    // The first packet starts the transfer: it records the total sample count,
                    // clears the live trace and starts the low-priority failsafe thread.
                    if (!_transferring)
                    {
                        _transferring = true;
                        _total = packet.SamplesRemaining;
                        _preview.ClearPoints();
                        _preview.Retrieving = true;
                        new Thread(new ThreadStart(FailsafeThread))
                        {
                            Name = "RealtimeController.FailsafeThread",
                            IsBackground = true,
                            Priority = ThreadPriority.Lowest
                        }.Start();
                    }
                    _preview.Rotate();
                    // Every packet is acknowledged with its remaining count before the progress
                    // and the list are updated.
                    _model.SendRealtimeAck(packet.SamplesRemaining);
                    // Progress counts down from the first packet's total: with 1000 at the start
                    // and 250 remaining, 100 - 250 * 100 / 1000 = 75.
                    int percent = 100 - (int)(packet.SamplesRemaining * 100u / _total);
                    if (percent <= _progress.Maximum && percent > -1)
                    {
                        _progress.Value = percent;
                    }
                    _packets.Add(packet);
                    // A packet with nothing remaining completes the capture: it stops the device
                    // and builds the zoom views from all collected packets, this one included.
                    if (packet.SamplesRemaining == 0u)
                    {
                        OnStop(null, null);
                        InitializeRealtimeControls();
                    }
                    // Signals the failsafe wait so the five-second timer starts over.
                    _failsafeEvt.Set();
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Stops the transfer when no packet arrives within the timeout and offers to recover the received data.
        /// </summary>
        private void FailsafeThread()
        {
            try
            {
                while (_transferring)
                {
                    // A five-second wait with no packet while still transferring counts as a
                    // stall. The flag is cleared first, so this thread exits, and the UI thread
                    // stops the device and offers to show the packets received so far.
                    if (!_failsafeEvt.WaitOne(5000, false) && _transferring)
                    {
                        _transferring = false;
                        _parent.BeginInvoke(new ThreadStart(() =>
                            {
                                OnStop(null, null);
                                if (MessageBox.Show(CfmOps.RM.GetString("RT_msgRecover"), "ForceView3",
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                                {
                                    InitializeRealtimeControls();
                                }
                            }));
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Handles mouse movement on the specific zoom area to update the fields.
        /// </summary>
        protected void RefreshValues(object sender, MouseEventArgs e)
        {
            // Needs _info for the sampling period, so nothing happens before a capture or load.
            if (_info != null)
            {
                double triggerlevel; int pretrigger, duration, timeout;
                _zoomSpecific.ExtractValues(out triggerlevel, out pretrigger, out duration, out timeout);
                // Used as microseconds per sample when converting sample counts to milliseconds.
                ulong pulse = _info.SamplingPeriod;
                TriggerLevel = triggerlevel;
                TriggerLine lines = _zoomSpecific.SelectedTriggerLines;
                // Values are shown only once the start, end and trigger lines are all placed; the
                // timeout also needs the pulse line. Otherwise "-" is written, which ParseValues
                // rejects for the trigger level and replaces for the timeout.
                if (CommOps.Contains(TriggerLine.Start, lines) && CommOps.Contains(TriggerLine.End, lines)
                    && CommOps.Contains(TriggerLine.Trigger, lines))
                {
                    _txtPretrigger.Text = SampleToMilliseconds(pretrigger, pulse).ToString();
                    _txtDuration.Text = SampleToMilliseconds(duration, pulse).ToString();
                    _txtTriggerLevel2.Text = triggerlevel.ToString("f");
                    if (CommOps.Contains(TriggerLine.Pulse, lines))
                    {
                        _txtTimeout.Text = SampleToMilliseconds(timeout, pulse).ToString();
                    }
                    else
                    {
                        _txtTimeout.Text = "-";
                    }
                }
                else
                {
                    _txtPretrigger.Text = "-";
                    _txtDuration.Text = "-";
                    _txtTriggerLevel2.Text = "-";
                    _txtTimeout.Text = "-";
                }
            }
        }

        /// <summary>
        /// Handles a range change event on either preview area to synchronize the areas and redraw them.
        /// </summary>
        protected void OnPositionChanged(object sender, HightlightEventArgs e)
        {
            if (!_zooming)
                return;
            // The count is clamped to at least 10 samples and at most the data length, with the
            // upper clamp last: a request of 4 becomes 10 with 2000 samples, but 8 with only 8.
            // The start index is passed on unclamped.
            int count = e.Count;
            if (count < 10)
            {
                count = 10;
            }
            if (count > _datalength)
            {
                count = _datalength;
            }
            _zoomEntire.Index = e.StartIndex;
            _zoomEntire.Count = count;
            _zoomEntire.Invalidate();
            _zoomPulse.Index = e.StartIndex;
            _zoomPulse.Count = count;
            _zoomPulse.Invalidate();
            // A frozen specific area keeps its range while the other two follow.
            if (!_zoomSpecific.Freeze)
            {
                _zoomSpecific.Index = e.StartIndex;
                _zoomSpecific.Count = count;
                // The sender is passed on: Center sends a boxed int, which makes
                // PositionLoadConfig load the selected configuration.
                PositionLoadConfig(sender);
                _zoomSpecific.Invalidate();
                RefreshValues(null, null);
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Update the controls on the form based on the created preview area.
        /// </summary>
        protected void InitializeRealtimeControls()
        {
            _txtTimestamp.Text = DateTime.Now.ToString();
            int max;
            // Builds _output from all packets and returns their largest value in max.
            CfmOps.Convert(_packets, out _output, out max);
            // Without height scaling the plot height is the ADC full-scale value rather than the
            // largest sample.
            if (!_chkScaleHeight.Checked) { max = (int)_info.ADC_FSV; }
            // The first packet's remaining count is passed as the total length of the capture.
            _zoomEntire.Initialize(_output, max, _info.SamplingPeriod, _packets[0].SamplesRemaining);
            _zoomPulse.Initialize(_output);
            _zoomSpecific.Initialize(_output, max, _info.ADC_FSV, _info.SamplingPeriod, _packets[0].SamplesRemaining);
            _zoomSpecific.Invalidate();
            _zoomPulse.Invalidate();
            _zoomEntire.Invalidate();
            // Removing before adding keeps one MouseMove subscription however often the views are
            // rebuilt.
            _zoomSpecific.MouseMove -= RefreshValues;
            _zoomSpecific.MouseMove += RefreshValues;
            _datalength = _output.Length;
            _groupMode.Enabled = true;
            OnZoomModeChanged(null, null);
            // Shows the whole capture and re-applies the current mode and tool.
            OnPositionChanged(null, new HightlightEventArgs(0, _datalength));
            // Sets the combo index straight from GainLevel and the sample time from the info; a
            // sample time outside 1..600 makes the NumericUpDown throw.
            _cmbGain.SelectedIndex = (int)_info.GainLevel;
            _numSampleTime.Value = (decimal)_info.SampleTime;
        }

        private void OnAutoCalculate(object sender, EventArgs e)
        {
            // Hands out the current samples and capture info; both are null before any capture or
            // load.
            if (AutoCalculateRequested != null)
            {
                AutoCalculateRequested(this, new Pair(_output, _info));
            }
        }

        /// <summary>
        /// Sets the values from an external source, then forces the shared settings
        /// to be sent to the selected channel.
        /// </summary>
        /// <param name="trigger">The instantaneous trigger start level.</param>
        /// <param name="pretrigger">The pre-trigger time.</param>
        /// <param name="duration">The duration time.</param>
        public void SendToMonitor(int trigger, int pretrigger, int duration)
        {
            // The values go through the text fields so ParseValues reads them like user input; the
            // timeout field keeps its current text.
            _txtTriggerLevel2.Text = trigger.ToString();
            _txtPretrigger.Text = pretrigger.ToString();
            _txtDuration.Text = duration.ToString();
            OnSendtoMonitor(null, null);
        }
        /// <summary>
        /// Save realtime data to a file on the local machine.
        /// </summary>
        protected void OnSaveRealtimeData(object sender, EventArgs e)
        {
            if (_info != null)
            {
                // With no marked configuration, the current indices are added first; OnConfigAdd
                // skips them if their start is 0.
                if (_configs.Count == 0)
                {
                    OnConfigAdd(null, null);
                }
                using (SaveFileDialog d = new SaveFileDialog())
                {
                    d.Filter = "Real-time File|*.realtime";
                    if (d.ShowDialog() == DialogResult.OK)
                    {
                        // The timestamp is parsed back from the text written by DateTime.ToString,
                        // both in the current culture.
                        DateTime time = DateTime.Parse(_txtTimestamp.Text);
                        CfmFiles.SaveRealtime(d.FileName, _txtDescription.Text, time,
                            _info, _packets, _configs);
                    }
                }
            }
        }
        /// <summary>
        /// Loads a saved realtime file from the local machine.
        /// </summary>
        protected void OnLoadRealtimeData(object sender, EventArgs e)
        {
            using (OpenFileDialog d = new OpenFileDialog())
            {
                d.Filter = "Real-time File|*.realtime";
                if (d.ShowDialog() == DialogResult.OK)
                {
                    DateTime time; string desc;
                    // Replaces the capture info, packets and configurations; RealtimeLoaded fills
                    // the configuration list before the views are rebuilt.
                    CfmFiles.LoadRealtime(d.FileName, out time, out desc,
                        out _info, out _packets, out _configs);
                    RealtimeLoaded(time, desc);
                    InitializeRealtimeControls();
                }
            }
        }
        /// <summary>
        /// Update the parent window location when the parent window is resized.
        /// </summary>
        private void OnResized(object sender, EventArgs e)
        {
            // Replays the specific area's current range so all three areas are laid out again at
            // the new size.
            OnPositionChanged(null, new HightlightEventArgs(_zoomSpecific.Index,
                _zoomSpecific.Count));
        }
        /// <summary>
        /// Reloads the specific area using the existing indices.
        /// </summary>
        public void Reload()
        {
            // Reloads the specific area from its own current indices.
            _zoomSpecific.Load(_zoomSpecific.CurrentIndices);
        }
        /// <summary>
        /// Handles mouse cursor updating and depicts which tool the user chose.
        /// </summary>
        private void OnToolChanged(object sender, EventArgs e)
        {
            // Each tool radio fires this on uncheck and on check; the handler reads only the
            // current state, so both calls give the same result.
            if (_ignoreTool)
                return;
            if (_rdoToolEnd.Checked)
            {
                _zoomSpecific.Cursor = Cursors.PanWest;
            }
            else if (_rdoToolPulse.Checked)
            {
                _zoomSpecific.Cursor = Cursors.PanEast;
            }
            else if (_rdoToolStart.Checked)
            {
                _zoomSpecific.Cursor = Cursors.PanEast;
            }
            else if (_rdoToolTrigger.Checked)
            {
                _zoomSpecific.Cursor = Cursors.PanSouth;
            }
            // Tool indices are 0 for pulse, 1 for start and 2 for end; the trigger tool changes
            // only the trigger lines and keeps the previous index.
            if (_rdoToolEnd.Checked)
            {
                _zoomSpecific.ToolIndex = 2;
                _zoomSpecific.TriggerLines = TriggerLine.End;
            }
            else if (_rdoToolPulse.Checked)
            {
                _zoomSpecific.ToolIndex = 0;
                _zoomSpecific.TriggerLines = TriggerLine.Pulse;
            }
            else if (_rdoToolStart.Checked)
            {
                _zoomSpecific.ToolIndex = 1;
                _zoomSpecific.TriggerLines = TriggerLine.Start;
            }
            else if (_rdoToolTrigger.Checked)
            {
                _zoomSpecific.TriggerLines = TriggerLine.Trigger;
            }
            _zoomSpecific.Invalidate();
        }

        /// <summary>
        /// Allows the form to translate any required resources based on cultural information.
        /// </summary>
        /// <param name="resources">The resource template loaded based on the current culture.</param>
        /// <param name="culture">Culture information the resources abide by.</param>
        public void Translate(ResourceManager resources, CultureInfo culture)
        {
            // Only the first two lookups pass the culture; the others use the resource manager's
            // own culture.
            _btnAutoCalculate.Text = resources.GetString("RT_AutoCalculate", culture);
            _btnClear.Text = resources.GetString("MDI_Clear", culture);
            _btnClose.Text = resources.GetString("UM_Close");
            _btnSendtoMonitor.Text = resources.GetString("RT_SendToMonitor");
            _btnStart.Text = resources.GetString("ATC_Start");
            _btnStop.Text = resources.GetString("ATC_Stop");
            _groupConfigs.Text = resources.GetString("RT_Configurations");
            _groupEntire.Text = resources.GetString("RT_CompleteCapture");
            _groupInfo.Text = resources.GetString("RT_SignatureInfo");
            _groupInit.Text = resources.GetString("RT_Initialization");
            _groupMode.Text = resources.GetString("set_MI_Mode");
            _groupParams.Text = resources.GetString("RT_Parameters");
            _groupRealtimeInfo.Text = resources.GetString("RT_RealtimeInfo");
            _groupZoom.Text = resources.GetString("RT_Zoom");
            _groupOptions.Text = resources.GetString("RT_Options");
            _lblDescription.Text = resources.GetString("RT_Description");
            _lblDuration.Text = resources.GetString("set_MI_Duration") + " (ms)";
            _lblGain.Text = resources.GetString("RT_Gain");
            _lblPretrigger.Text = resources.GetString("RT_PreTrigger") + " (ms)";
            _lblSampleTime.Text = resources.GetString("RT_SampleTime");
            _lblTimeout.Text = resources.GetString("set_SC_Timeout") + " (ms)";
            _lblTimestamp.Text = resources.GetString("LC_DateTime");
            _lblTriggerLevel1.Text = resources.GetString("RT_TriggerLevel");
            _lblTriggerLevel2.Text = resources.GetString("RT_TriggerLevel") + " (%)";
            _mSystem.Text = resources.GetString("menu_File");
            _mSystemClose.Text = resources.GetString("UM_Close");
            _mSystemLoad.Text = resources.GetString("RT_LoadData") + " ...";
            _mSystemMonitor.Text = resources.GetString("RT_SendToMonitor");
            _mSystemMonitorAll.Text = resources.GetString("LV_AllChannels");
            _mSystemMonitorSelected.Text = resources.GetString("LV_SelectedChannel");
            _mSystemSave.Text = resources.GetString("RT_SaveData") + " ...";
            _rdoModeCycle.Text = resources.GetString("RT_ParameterSelect");
            _rdoModeFreeze.Text = resources.GetString("RT_Freeze");
            _rdoToolEnd.Text = resources.GetString("RT_End");
            _rdoToolPulse.Text = resources.GetString("RT_Pulse");
            _rdoToolStart.Text = resources.GetString("ATC_Start");
            _rdoToolTrigger.Text = resources.GetString("RT_Trigger");
            _chkScaleHeight.Text = resources.GetString("RT_ScaleHeight");
            _parent.Text = resources.GetString("MDI_MonitorRealtime");
            _lblInput1.Text = resources.GetString("IO_SDMethodInput1");
            _lblInput2.Text = resources.GetString("IO_SDMethodInput2");
            // Channel entries are appended until their count matches the hardware channel count,
            // numbered from 1; entries already present are kept, so a repeated call adds nothing.
            if (_model.Memory.DeviceSettings != null)
            {
                while (_cmbChannel.Items.Count < _model.Memory.DeviceSettings.HardwareChannels)
                {
                    _cmbChannel.Items.Add(CfmOps.RM.GetString("LV_Channel") + " " + (_cmbChannel.Items.Count + 1).ToString());
                }
            }
        }
        /// <summary>
        /// Updates the values on the zoom window using specific indices.
        /// </summary>
        /// <param name="o">The sender object, which directs the path this method takes.</param>
        private void PositionLoadConfig(object o)
        {
            // A boxed int sender means the call came from Center, so the selected configuration is
            // loaded alone; this needs a valid selection in _cmbConfigs.
            if (o is int)
            {
                int index = _cmbConfigs.SelectedIndex;
                _zoomSpecific.Load(_configs[index]);
                return;
            }
            // Otherwise all stored configurations are loaded, or the area's own current indices
            // when there are none.
            if (_configs.Count > 0)
            {
                _zoomSpecific.Load(_configs);
                return;
            }
            _zoomSpecific.Load(_zoomSpecific.CurrentIndices);
        }
        /// <summary>
        /// Sets the form up initializing it to a monitoring state based on the packets and info given.
        /// </summary>
        /// <param name="time">The original timestamp of the realtime capture.</param>
        /// <param name="description">Any text describing what the captured data shows.</param>
        private void RealtimeLoaded(DateTime time, string description)
        {
            // Configurations are listed by their one-based position.
            _cmbConfigs.Items.Clear();
            for (int i = 1; i <= _configs.Count; i++)
            {
                _cmbConfigs.Items.Add(i);
            }
            if (_cmbConfigs.Items.Count > 0)
            {
                _cmbConfigs.SelectedIndex = 0;
            }
            // Also called directly, so the view is centred even when setting the index raised no
            // change, and nothing happens when the list is empty.
            OnConfigChanged(_cmbConfigs, null);
            _txtTimestamp.Text = time.ToString();
            _txtDescription.Text = description;
        }
        /// <summary>
        /// Handles clearing the visible plot lines on the specific view.
        /// </summary>
        private void OnClear(object sender, EventArgs e)
        {
            // The start radio's handler is detached while it is checked, so the cursor and tool
            // index are not changed by this reset.
            _zoomSpecific.ResetLines();
            _rdoToolStart.CheckedChanged -= OnToolChanged;
            _rdoToolStart.Checked = true;
            _rdoToolStart.CheckedChanged += OnToolChanged;
        }
        /// <summary>
        /// Handles either cyclical mouse-up or freezing between two zoom modes.
        /// </summary>
        private void OnZoomModeChanged(object sender, EventArgs e)
        {
            // The mouse-up handler is always removed first, so cycle mode never holds more than
            // one subscription.
            _zoomSpecific.MouseUp -= OnAreaCycleMouseUp;
            _zoomSpecific.TriggerLines = TriggerLine.None;
            _zoomSpecific.Freeze = false;
            _zoomEntire.Freeze = false;
            _zoomSpecific.Cursor = Cursors.Default;
            if (_rdoModeCycle.Checked)
            {
                // Checking the start tool with _ignoreTool set avoids per-radio handler calls; the
                // one explicit OnToolChanged call below then applies the start tool once.
                _ignoreTool = true;
                _zoomSpecific.ToolIndex = 1;   // start
                _rdoToolStart.Checked = true;
                _ignoreTool = false;
                _zoomSpecific.MouseUp += OnAreaCycleMouseUp;
                OnToolChanged(null, null);
            }
            else if (_rdoModeFreeze.Checked)
            {
                // Freezing stops both the specific and entire areas from following range changes.
                _zoomSpecific.Freeze = true;
                _zoomEntire.Freeze = true;
            }
        }
        /// <summary>
        /// Cycles through the available tools when a cycle zoom mode is active.
        /// </summary>
        private void OnAreaCycleMouseUp(object sender, MouseEventArgs e)
        {
            // Each mouse-up moves to the next tool in the order pulse, start, end, trigger, then
            // back to pulse; the radio change runs OnToolChanged.
            if (_rdoToolPulse.Checked)
            {
                _rdoToolStart.Checked = true;
            }
            else if (_rdoToolStart.Checked)
            {
                _rdoToolEnd.Checked = true;
            }
            else if (_rdoToolEnd.Checked)
            {
                _rdoToolTrigger.Checked = true;
            }
            else if (_rdoToolTrigger.Checked)
            {
                _rdoToolPulse.Checked = true;
            }
        }
        /// <summary>
        /// Ouickly updates to a half-zoom state.
        /// </summary>
        private void OnQuickZoomBigger(object sender, EventArgs e)
        {
            // Halves the range around its centre: index 100 with count 400 becomes index 200 with
            // count 200.
            int count = _zoomSpecific.Count / 2;
            int index = _zoomSpecific.Index + _zoomSpecific.Count / 4;
            OnPositionChanged(null, new HightlightEventArgs(index, count));
        }
        /// <summary>
        /// Ouickly updates to a double-zoom state.
        /// </summary>
        private void OnQuickZoomSmaller(object sender, EventArgs e)
        {
            // Doubles the range around its centre: index 100 with count 400 gives index -100 and
            // count 800, which the start-at-zero case trims to index 0 and count 700.
            int index = _zoomSpecific.Index - _zoomSpecific.Count / 2;
            int count = _zoomSpecific.Count * 2;
            if (index < 0)
            {
                count = count + index;
                index = 0;
                if (count > _datalength)
                {
                    count = _datalength;
                }
            }
            OnPositionChanged(null, new HightlightEventArgs(index, count));
        }
        /// <summary>
        /// Handles restoring a configuration view.
        /// </summary>
        private void OnConfigChanged(object sender, EventArgs e)
        {
            ComboBox cmb = sender as ComboBox;
            if (cmb != null)
            {
                int i = cmb.SelectedIndex;
                if (i != -1)
                {
                    // Centres all areas on the chosen configuration and then refreshes the derived
                    // fields.
                    Center(_configs[i]);
                    RefreshValues(null, null);
                }
            }
        }
        /// <summary>
        /// Handles updating the zoom position to the given configuration.
        /// </summary>
        private void Center(RealtimeIndices config)
        {
            int start = config.Start;
            int pulse = config.Pulse;
            // The range starts at the earlier of start and pulse, and its width is widened by half
            // on each side: start 300, pulse 200, end 600 give 200 and 400, then start 0 and count
            // 800.
            start = start > pulse ? pulse : start;
            int count = config.End - start;
            start -= count / 2;
            count *= 2;
            // The start is passed as the sender so PositionLoadConfig loads the selected
            // configuration.
            OnPositionChanged(start, new HightlightEventArgs(start, count));
        }
        /// <summary>
        /// Handles removing a configuration from the list.
        /// </summary>
        private void OnConfigRemove(object sender, EventArgs e)
        {
            int index = _cmbConfigs.SelectedIndex;
            if (index > -1)
            {
                // Only Yes removes; No and Cancel both leave the list unchanged.
                if (MessageBox.Show(CfmOps.RM.GetString("msg_SureRemoveRtConfig"), "ForceView3",
                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    _configs.RemoveAt(index);
                    _cmbConfigs.Items.RemoveAt(index);
                    // The selection moves to the previous entry, or to the new first entry when
                    // the first one was removed.
                    if ((--index) < 0) index = 0;
                    if (index < _cmbConfigs.Items.Count)
                    {
                        _cmbConfigs.SelectedIndex = index;
                    }
                    // With no configurations left, the marked lines are cleared as well.
                    if (_cmbConfigs.Items.Count == 0)
                    {
                        _zoomSpecific.ResetLines();
                    }
                }
            }
        }
        /// <summary>
        /// Handles adding a configuration to the list.
        /// </summary>
        private void OnConfigAdd(object sender, EventArgs e)
        {
            RealtimeIndices ri = _zoomSpecific.CurrentIndices;
            // Positions with a start of 0 and positions already in the list are not added.
            if (ri.Start != 0 && !_configs.Contains(ri))
            {
                _configs.Add(ri);
                _cmbConfigs.Items.Add(_cmbConfigs.Items.Count + 1);
                // The handler is detached while the new entry is selected, so adding does not
                // recentre the view.
                _cmbConfigs.SelectedIndexChanged -= OnConfigChanged;
                _cmbConfigs.SelectedIndex = _cmbConfigs.Items.Count - 1;
                _cmbConfigs.SelectedIndexChanged += OnConfigChanged;
            }
        }
        /// <summary>
        /// Closes the real-time viewing form.
        /// </summary>
        private void OnClose(object sender, EventArgs e)
        {
            // Disposing the parent triggers its Disposed handler, which disposes the preview
            // window, closes the event and ends any capture.
            _parent.Dispose();
        }
        #endregion

        internal static ulong SampleToMilliseconds(int samples, ulong microsecondsPerSample)
        {
            // Multiplies in signed 64 bits and divides by 1000 with truncation: 250 samples at 40
            // microseconds give 10 ms, and 30 samples give 1 ms.
            return (ulong)((long)samples * (long)microsecondsPerSample) / 1000;
        }
    }
}
