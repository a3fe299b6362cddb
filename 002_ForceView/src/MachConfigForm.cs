/*
 * Edits a device's machine configuration (interface, input, output, device and IP settings) or
 * shows one logged entry without letting it be written. A ShowDialog overload, or
 * GetSettingControl, copies the setting blocks into the working fields _ds, _is, _os, _infs and
 * _ips, builds the tabs through InitializeIOTabs and loads the values into the interface
 * controller. The button handlers collect changed blocks from the two tab controllers and send
 * them to the device, to a .machine file, to the defaults file or to a CSV export; the file paths
 * first merge the changes into the working fields. While the IP tab is selected, the form follows
 * the model's network status events, refreshes IP data through a short one-shot timer and, when
 * the IP is lost, drops the network connection and reconnects ten seconds later through the parent
 * DeviceForm. _model must be assigned before the tabs are built, and closing the form unsubscribes
 * from the model and disposes both timers.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;

using Talrenix.Cfm.Library;
using Talrenix.Cfm.Protocol;
using Talrenix.Cfm.Controller;
using Interop = Talrenix.Cfm.Library.Interop;
using Interop2 = Talrenix.Cfm.Library.Interop2;
using Talrenix.Communications;
using Talrenix.Security.Sentinel;
using Talrenix.Utilities;

using Font = System.Drawing.Font;
using Point = System.Drawing.Point;
using ForceView.Settings;
using Control = System.Windows.Forms.Control;
using Talrenix.Cfm.Calibration;
using System.Reflection;
using ForceView.Properties;
using System.Linq;
using ForceView.Forms;

namespace ForceView
{
    public partial class MachConfigForm : Form, ITranslatable
    {
        /// <summary>
        /// Raised by OnSaveToCfm only when every collected block was written, carrying true and the
        /// model.
        /// </summary>
        public event Action<Pair<bool, CfmDeviceModel>> SettingsSaved;
        public event Action<Pair<bool, CfmDeviceModel>> SettingsSaving;
        private ResourceManager _resManager;
        private CultureInfo _culture;
        private CfmDeviceModel _model;
        private InterfaceSettingsControl _intfSettingsControl;
        private InterfaceController _iocontroller;
        private CfmIPSettingsControl _cfmIPControl;
        private CfmIPSettingsController _cfmIPController;
        /// <summary>
        /// One-shot 100 ms timer, started each time the IP tab is selected, that runs the button
        /// path of OnRefreshIP once the selection event has returned.
        /// </summary>
        private Timer _ipRefreshTimer;
        /// <summary>
        /// One-shot 10 second timer, started when the network reports no IP on a network
        /// connection, that reconnects through the parent form.
        /// </summary>
        private Timer _timerReconnect;
        /// <summary>
        /// Connection arguments saved just before the parent form clears the connection, so the
        /// reconnect tick can rebuild a network connection to the same ConnectionInfo.
        /// </summary>
        private ConnectEventArgs _lastConnArgs;
        private const string TAG_INTERFACE = "Interface";
        private const string TAG_IPCONFIG = "IpConfig";
        private IList<CfmLogEntry> _logentries;
        /// <summary>
        /// Set by OnSaveToFile when the profile dialog returns OK; it is then passed to GetChanges
        /// with the same meaning as IsModifiedByFile on the Apply that follows.
        /// </summary>
        private bool _isSaveApply;
        /// <summary>
        /// Working copies of the setting blocks, filled from device memory or from a log entry and
        /// overwritten with changed blocks before they are saved to a file.
        /// </summary>
        private IDeviceSettings _ds;
        private IOutputSettings _os;
        private IInputSettings _is;
        private IInterfaceSettings[] _infs;
        private ICfmIPSettings _ips;
        private ITalrenixTelnet _telnet;
        private DeviceForm _parentForm;
        /// <summary>
        /// Set when the network reports NoIp; the next Ready then refreshes with a null sender
        /// instead of reading IP settings from the device first.
        /// </summary>
        private bool _waitingForReady;
        /// <summary>
        /// Holds the blocks, version and path of the last loaded .machine file for the CSV export;
        /// InitShowDialog(model) creates a new one each time.
        /// </summary>
        private MachFriendlySettings _machSettings;
        private bool _isRefreshClicked;

        public string RangeUnits { get; set; }
        public int Channel { get; set; }
        public bool IsDialogVisible { get; set; }

        /// <summary>
        /// Builds the designer controls, makes the Cancel button the Escape target, and fits font
        /// and height to the primary screen.
        /// </summary>
        public MachConfigForm()
        {
            InitializeComponent();
            // The Cancel button already carries DialogResult.Cancel, so Escape closes the dialog
            // with that result.
            CancelButton = _btnCancel;
            Program.SetIcon(this, Resources.cog);
            IsModifiedByFile = false;

            // -------------------------------------------
            // ADJUST THE SIZE OF THIS FORM, IF NEEDED
            // -------------------------------------------
            if (Screen.PrimaryScreen.Bounds.Width > 1024)
            {
                // The old font is disposed before the replacement is set; setting Font raises
                // OnFontChanged, which passes the font to the interface control once it exists.
                Font.Dispose();
                Font = new Font("Trebuchet MS", 12.0F);
            }
            if (Screen.PrimaryScreen.Bounds.Height <= 768)
            {
                // On screens 768 pixels high or less the form is shortened to fit, e.g. a height
                // of 768 gives 718.
                Height = Screen.PrimaryScreen.Bounds.Height - 50;
            }
        }

        /// <summary>
        /// _model must be set here; each ShowDialog path and GetSettingControl assign it before the
        /// form can close.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Removes the handler added by OnSelectedTabIndexChanged so the model no longer calls
            // into a closed form.
            _model.NetworkStatusChanged -= OnNetworkStatusChanged;
            if (_timerReconnect != null)
            {
                _timerReconnect.Tick -= OnReconnectTimer_Tick;
                _timerReconnect.Stop();
                _timerReconnect.Dispose();
            }
            if (_ipRefreshTimer != null)
            {
                _ipRefreshTimer.Tick -= OnRefreshIPTimer_Tick;
                _ipRefreshTimer.Stop();
                _ipRefreshTimer.Dispose();
            }
            IsDialogVisible = false;
            base.OnFormClosing(e);
        }

        /// <summary>
        /// Keeps the embedded interface control on the same font as the form.
        /// </summary>
        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            if (_iocontroller != null)
            {
                _iocontroller.Control.Font = Font;
            }
        }

        /// <summary>
        /// Stores the resources and culture as well as setting the texts; both InitShowDialog
        /// overloads call it last with the program's resource manager.
        /// </summary>
        public void Translate(ResourceManager resources, CultureInfo culture)
        {
            _btnCancel.Text = resources.GetString("CP_Cancel");
            _btnApply.Text = resources.GetString("PO_Apply");
            Text = resources.GetString("UM_Configuration");
            _btnLoadCfg.Text = resources.GetString("set_LoadConfig") + "...";
            _btnSaveCfg.Text = resources.GetString("set_SaveConfig") + "...";
            _btnProfManager.Text = resources.GetString("form_ProfileManager");
            _btnDefaultsLoad.Text = resources.GetString("form_LoadDefaults");
            _btnDefaultsSave.Text = resources.GetString("form_SaveNewDefaults");
            _btnHelp.Text = resources.GetString("i_Help");
            _btnRefreshIP.Text = resources.GetString("TCP_Refresh");
            _cmdExport.Text = resources.GetString("set_ExportCsv") + "...";
            _culture = culture;
            _resManager = resources;
        }

        /// <summary>
        /// Takes the blocks of one logged entry as they are, with the interface in its channel's slot.
        /// </summary>
        private void InitShowDialogLogData(CfmLogEntry entry, int channelIndex)
        {
            // The array has one more slot than the channel index, so the block sits at its
            // channel's index; e.g. channelIndex 2 gives length 3 with slots 0 and 1 left null.
            _infs = new IInterfaceSettings[channelIndex + 1];
            _infs[channelIndex] = entry.InterfaceSettings;
            _ds = entry.DeviceSettings;
            _is = entry.InputSettings;
            _os = entry.OutputSettings;
            _ips = entry.CfmIPSettings;
        }

        /// <summary>
        /// Clones each block from the model's memory, so edits in the form leave the model
        /// unchanged until they are written; a block missing from memory falls back to its Default,
        /// and there is one interface slot per channel.
        /// </summary>
        private void InitShowDialogMemory()
        {
            IsDialogVisible = true;

            _infs = new IInterfaceSettings[_model.Channels.Count];
            for (int i = 0; i < _model.Channels.Count; i++)
            {
                CfmChannel ch = _model.Channels[i];
                if (ch.Memory.InterfaceSettings != null)
                {
                    _infs[i] = ch.Memory.InterfaceSettings.Clone();
                }
                else
                {
                    _infs[i] = InterfaceSettings.Default;
                }
            }

            if (_model.Memory.DeviceSettings != null)
            {
                _ds = _model.Memory.DeviceSettings.Clone();
            }
            else
            {
                _ds = DeviceSettings.Default;
            }

            if (_model.Memory.InputSettings != null)
            {
                _is = _model.Memory.InputSettings.Clone();
            }
            else
            {
                _is = InputSettings.Default;
            }

            if (_model.Memory.OutputSettings != null)
            {
                _os = _model.Memory.OutputSettings.Clone();
            }
            else
            {
                _os = OutputSettings.Default;
            }

            if (_model.Memory.CfmIPSettings != null)
            {
                _ips = _model.Memory.CfmIPSettings.Clone();
            }
            else
            {
                _ips = CfmIPSettings.Default;
            }
        }

        /// <summary>
        /// Sets up the editing view: working copies from memory, new tabs, controller values, then
        /// button states for the device's log and connection state.
        /// </summary>
        private void InitShowDialog(CfmDeviceModel model)
        {
            _model = model;

            // Must run before InitializeIOTabs' callers load values, because LoadValues reads the
            // fields it fills.
            InitShowDialogMemory();

            _machSettings = new MachFriendlySettings();

            // InitializeIOTabs adds pages, so old ones are removed first when the form is shown
            // again.
            _tabChannels.TabPages.Clear();
            InitializeIOTabs(model);
            if (_iocontroller != null)
            {
                _iocontroller.LoadValues(_is, _os, _infs);
            }

            // Apply and both defaults buttons are hidden while the device is logging; Apply and
            // Load Defaults also need a live connection.
            _btnApply.Visible = model.State.LogState != CfmLogState.Logging;
            _btnApply.Enabled = model.Connected;
            _btnDefaultsSave.Visible = model.State.LogState != CfmLogState.Logging;
            _btnDefaultsLoad.Visible = model.State.LogState != CfmLogState.Logging;
            _btnDefaultsLoad.Enabled = model.Connected;

            _tabChannels.SendToBack();
            // Pushes the current memory IP settings and network status through the status handler,
            // which returns at once while the form has no handle or no IP control.
            if (model.State.LogState != CfmLogState.Logging && model.Memory.DeviceSettings != null &&
                model.Memory.DeviceSettings.NetworkStatus != NetworkState.Disabled &&
                model.Memory.DeviceSettings.ProductID != ProductId.ColorPro)
            {
                OnNetworkStatusChanged(model.Memory.CfmIPSettings, model.Memory.DeviceSettings.NetworkStatus);
            }
            // The IP refresh button and status strip start hidden; selecting the IP tab shows the
            // button again.
            _btnRefreshIP.Visible = false;
            _stCfgIPStatus.Visible = false;
            Translate(Program.RM, ResourceManager.CultureInfo);
        }

        /// <summary>
        /// Sets up the log view from one logged entry; when the entry index is out of range no tabs
        /// are built.
        /// </summary>
        private void InitShowDialog(CfmDeviceModel model, int channelIndex, int logEntryIndex)
        {
            _model = model;
            _tabChannels.TabPages.Clear();
            if (_logentries.Count > 0 && logEntryIndex < _logentries.Count)
            {
                CfmLogEntry log = _logentries[logEntryIndex];
                InitShowDialogLogData(log, channelIndex);
                InitializeIOTabs(model, channelIndex);
                if (_iocontroller != null)
                {
                    _iocontroller.LoadValues(_is, _os, _infs);
                    // Called after LoadValues, so it acts on controls that already hold the
                    // entry's values.
                    _iocontroller.RemoveChannels(channelIndex);
                }
            }
            // Every write-related button is hidden, because a logged entry is only viewed.
            _btnDefaultsLoad.Enabled = false;
            _btnDefaultsLoad.Visible = false;
            _btnDefaultsSave.Visible = false;
            _btnRefreshIP.Visible = false;
            _stCfgIPStatus.Visible = false;
            _btnApply.Visible = false;
            _tabChannels.SendToBack();
            Translate(Program.RM, ResourceManager.CultureInfo);
        }

        /// <summary>
        /// Fires once: the handler removes itself and stops the timer before refreshing as if the
        /// button had been clicked.
        /// </summary>
        private void OnRefreshIPTimer_Tick(object sender, EventArgs e)
        {
            if (sender is Timer)
            {
                _ipRefreshTimer.Tick -= OnRefreshIPTimer_Tick;
                _ipRefreshTimer.Stop();
                OnRefreshIP(_btnRefreshIP, null);
            }
        }

        /// <summary>
        /// Opens the editable view; the parent form is kept for the reconnect and Ethernet reset
        /// paths.
        /// </summary>
        public DialogResult ShowDialog(DeviceForm parentForm, CfmDeviceModel model, int channelIndex)
        {
            _parentForm = parentForm;
            _lblLogCount.Visible = false;
            InitShowDialog(model);
            _tabChannels.SelectedIndex = 0;
            _btnLoadCfg.Enabled = true;
            return base.ShowDialog();
        }

        /// <summary>
        /// Opens a logged entry; the label shows the entry's Id, e.g. Id 17 gives "RecID = 17", and
        /// loading a configuration is disabled.
        /// </summary>
        public DialogResult ShowDialog(CfmDeviceModel model, int channelIndex, int logIndex)
        {
            _parentForm = null;
            _lblLogCount.Visible = true;
            // _logentries must be set before InitShowDialog, which indexes it.
            _logentries = model.Channels[channelIndex].LoggedEntries;
            InitShowDialog(model, channelIndex, logIndex);
            if (_logentries.Count > 0 && logIndex < _logentries.Count)
            {
                _lblLogCount.Text = "RecID = " + _logentries[logIndex].Id.ToString();
            }
            _tabChannels.SelectedIndex = 0;
            _btnLoadCfg.Enabled = false;
            return base.ShowDialog();
        }

        /// <summary>
        /// BeginInvoke queues the update on the UI thread, so this can be called from the network
        /// status thread; it needs the form's handle to exist.
        /// </summary>
        private void WriteStatus(string msg)
        {
            BeginInvoke((MethodInvoker)(() => { _tsStatus.Text = string.Format("{0}", msg); }));
        }

        /// <summary>
        /// Handles the model's network status events, which may come from another thread and are
        /// re-posted to the UI thread; without a handle or an IP tab there is nothing to update.
        /// </summary>
        private void OnNetworkStatusChanged(ICfmIPSettings ips, NetworkState status)
        {
            if (!IsHandleCreated || _cfmIPControl == null)
            {
                return;
            }
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)(() => { OnNetworkStatusChanged(ips, status); }));
                return;
            }

            // Progress is shown and refresh is disabled in every state except Ready.
            bool ready = status == NetworkState.Ready;
            _cfmIPControl.ShowNetworkProgress(ips, !ready);
            _btnRefreshIP.Enabled = ready;
            _isRefreshClicked = false;
            WriteStatus("Network state changed to " + status);

            switch (status)
            {
                case NetworkState.Ready:
                    // Acts only on a connection whose port differs from the model's PORT_LANTX
                    // port.
                    if (_model.ConnectionArgs != null && (_model.ConnectionArgs.ConnectionInfo.TcpPort != _model.PORT_LANTX))
                    {
                        // After a NoIp, or on a non-network connection, the refresh takes the
                        // null-sender path, which skips the first device read; a network
                        // connection that was not waiting takes the button path.
                        if (_waitingForReady || _model.ConnectionArgs.ConnectionType != ConnectionType.Network)
                        {
                            _waitingForReady = false;
                            OnRefreshIP(null, null);
                        }
                        else if (_model.ConnectionArgs.ConnectionType == ConnectionType.Network)
                        {
                            _waitingForReady = false;
                            OnRefreshIP(_btnRefreshIP, null);
                        }
                    }
                    break;
                case NetworkState.NoIp:
                    // Marks that the next Ready follows a lost IP.
                    _waitingForReady = true;
                    // Only a network connection is dropped; its arguments are kept for the
                    // reconnect tick.
                    if (_model.ConnectionArgs != null && _model.ConnectionArgs.ConnectionType == ConnectionType.Network)
                    {
                        _lastConnArgs = _model.ConnectionArgs;
                        _parentForm.ClearConnectionArgs(_model, true);
                        WriteStatus("Closed TCP connection");
                        if (_timerReconnect == null)
                        {
                            // The timer is created once and reused; the handler is added again
                            // each time because the tick removes it.
                            _timerReconnect = new Timer();
                            _timerReconnect.Interval = 10 * 1000; // 10 seconds
                        }
                        _timerReconnect.Tick += OnReconnectTimer_Tick;
                        _timerReconnect.Start();
                    }
                    break;
            }
        }

        /// <summary>
        /// One-shot: the handler removes itself and stops the timer, then reconnects over the
        /// network with the saved ConnectionInfo only if the model is still disconnected.
        /// </summary>
        private void OnReconnectTimer_Tick(object sender, EventArgs e)
        {
            Timer t = sender as Timer;
            if (t != null)
            {
                t.Tick -= OnReconnectTimer_Tick;
                t.Stop();
                if (_model != null && !_model.Connected)
                {
                    WriteStatus("Re-connecting to TCP port...");
                    ConnectEventArgs args = new ConnectEventArgs(ConnectionType.Network, _lastConnArgs.ConnectionInfo, true);
                    _parentForm.SetConnection(_model, args, true);
                }
            }
        }

        /// <summary>
        /// Runs the same setup as the editing dialog but returns the interface control for
        /// embedding elsewhere instead of showing the form; _parentForm is not set here.
        /// </summary>
        public Control GetSettingControl(CfmDeviceModel model, int channelIndex)
        {
            InitShowDialog(model);
            _btnLoadCfg.Enabled = true;

            return _iocontroller.Control;
        }

        private void InitializeIOTabs(CfmDeviceModel model, int chanIndex = -1)
        {
            // The interface tab is always added first, so it is tab index 0; the IP tab, when
            // present, comes second.
            _intfSettingsControl = new InterfaceSettingsControl(model);
            _intfSettingsControl.Font = Font;
            _intfSettingsControl.Dock = DockStyle.Fill;
            TabPage tabInterface = new TabPage(CfmOps.RM.GetString("IO_Title"));
            // The tag is what OnSelectedTabIndexChanged compares to tell the IP tab apart.
            tabInterface.Tag = TAG_INTERFACE;
            tabInterface.Controls.Add(_intfSettingsControl);
            _tabChannels.TabPages.Add(tabInterface);
            _iocontroller = _intfSettingsControl.Controller;

            // The IP tab exists only when not logging, the product is not ColorPro and the
            // protocol version is at least 43. The port of the connection, where there is one (a
            // log has none), picks the telnet helper. _model must already be assigned by the
            // caller.
            if (_model.State.LogState != CfmLogState.Logging && model.ProductID != ProductId.ColorPro && model.ProtocolVersion >= 43)
            {
                if (_model.ConnectionArgs != null && _model.ConnectionArgs.ConnectionInfo.TcpPort == _model.PORT_LANTX)
                {
                    _telnet = TelnetLantronix.Instance;
                }
                else
                {
                    _telnet = TelnetDigiME.Instance;
                }
                _cfmIPControl = new CfmIPSettingsControl(model);
                _cfmIPControl.Font = Font;
                _cfmIPControl.Dock = DockStyle.Fill;
                TabPage tabIPConfig = new TabPage(CfmOps.RM.GetString("IO_CfmIPSettings"));
                tabIPConfig.Tag = TAG_IPCONFIG;
                tabIPConfig.Controls.Add(_cfmIPControl);
                _tabChannels.TabPages.Add(tabIPConfig);
                _cfmIPController = _cfmIPControl.Controller;
                _cfmIPControl.EventRefreshIPData += OnCfmIPControl_EventRefreshIPData;
            }
        }

        /// <summary>
        /// Routes the IP control's refresh request through the button, so it takes the button path
        /// of OnRefreshIP; PerformClick raises Click only while the button can be selected.
        /// </summary>
        private void OnCfmIPControl_EventRefreshIPData()
        {
            _btnRefreshIP.PerformClick();
        }

        /// <summary>
        /// Writes the changed blocks to the device and closes the dialog with OK.
        /// </summary>
        private void OnSaveToCfm(object sender, EventArgs e)
        {
            if (!Program.CheckAuthorization(Program.User.Configuration))
            {
                return;
            }
            // Disabled during the write; it is enabled again only when IP validation fails.
            _btnApply.Enabled = false;

            List<ISettings> list = new List<ISettings>();
            if (_iocontroller != null)
            {
                // The flag is true after a file or defaults load, or after a save that also
                // applies.
                _iocontroller.GetChanges(list, IsModifiedByFile || _isSaveApply);
            }
            if (_cfmIPController != null)
            {
                // A false result from the IP controller stops the apply and leaves the dialog
                // open.
                if (!_cfmIPController.GetChanges(list, IsModifiedByFile || _isSaveApply))
                {
                    _btnApply.Enabled = true;
                    return;
                }
            }

            if (list.Count > 0)
            {
                Cursor = Cursors.WaitCursor;

                bool ok = true;
                // the IP changed need to prompt a dialog and close the connection befoe write
                foreach (ISettings v in list)
                {
                    // An IP block whose last address octet is not zero gets special handling on a
                    // network connection of the editing dialog, because writing it changes the
                    // address the connection uses.
                    if (v is ICfmIPSettings && ((ICfmIPSettings)v).IpOctet4 != 0)
                    {
                        ConnectEventArgs connArgs = _model.ConnectionArgs;
                        if (_parentForm != null && connArgs.ConnectionType == ConnectionType.Network)
                        {
                            // If the user declines, this block is skipped and ok stays true.
                            if (CfmMessages.EthernetIPChangeAlert() == DialogResult.Yes)
                            {
                                // The write goes to the connection's current IP address with
                                // channel -1, before the address changes.
                                if (!_model.Write(v, -1, connArgs.ConnectionInfo.IPAddress.ToString()))
                                {
                                    ok = false;
                                }
                                else
                                {
                                    // The parent resets the Ethernet connection after a wait: 10
                                    // on the PORT_LANTX port, 40 on any other port.
                                    int waitTime = connArgs.ConnectionInfo.TcpPort == _model.PORT_LANTX ? 10 : 40;
                                    string message = Program.RM.GetString("msg_ConnClosedByFV", ResourceManager.CultureInfo);
                                    _parentForm.ResetEthernetConnection(_model, _model.ConnectionArgs, v as ICfmIPSettings, waitTime, message);
                                }
                            }
                        }
                        else
                        {
                            if (!_model.Write(v))
                            {
                                ok = false;
                            }
                        }
                    }
                    else
                    {
                        if (!_model.Write(v))
                        {
                            ok = false;
                        }
                    }
                }

                // IsModifiedByFile is cleared only when every write succeeded and the event has
                // subscribers.
                if (ok && SettingsSaved != null)
                {
                    SettingsSaved(new Pair<bool, CfmDeviceModel>(ok, _model));
                    IsModifiedByFile = false;
                }
                else if (!ok)
                {
                    CfmMessages.CannotWriteSettings();
                }
            }
            Cursor = Cursors.Default;

            // Set on every path past the early returns, so the modal dialog closes, also after a
            // failed write or with nothing to write.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Reads each block back from the device and compares it property by property; channel and
        /// interface blocks are checked against channel 0. The result is shown on the main window's
        /// thread, as one line per difference or "All match!".
        /// </summary>
        private static void VerifySettings(CfmDeviceModel model, List<ISettings> list)
        {
            List<string> errors = new List<string>();
            foreach (ISettings v in list)
            {
                IDeviceSettings ds = v as IDeviceSettings;
                if (ds != null)
                {
                    IDeviceSettings devs = model.ReadDeviceSettings();
                    errors.AddRange(GetDifferences(ds, devs));
                }

                IChannelSettings cs = v as IChannelSettings;
                if (cs != null)
                {
                    IChannelSettings chs = model.Channels[0].ReadChannelSettings();
                    errors.AddRange(GetDifferences(cs, chs));
                }

                IInterfaceSettings isi = v as IInterfaceSettings;
                if (isi != null)
                {
                    IInterfaceSettings ints = model.Channels[0].ReadInterfaceSettings();
                    errors.AddRange(GetDifferences(isi, ints));
                }

                IOutputSettings os = v as IOutputSettings;
                if (os != null)
                {
                    IOutputSettings ops = model.ReadOutputSettings();
                    errors.AddRange(GetDifferences(os, ops));
                }

                IInputSettings isp = v as IInputSettings;
                if (isp != null)
                {
                    IInputSettings ists = model.ReadInputSettings();
                    errors.AddRange(GetDifferences(isp, ists));
                }
            }

            Program.MdiParent.BeginInvoke((MethodInvoker)(() =>
            {
                if (errors.Count > 0)
                {
                    System.Text.StringBuilder sb = new System.Text.StringBuilder();
                    foreach (string s in errors)
                    {
                        sb.Append(s + "\n");
                    }
                    MessageBox.Show(sb.ToString());
                }
                else
                {
                    MessageBox.Show("All match!");
                }
            }));
        }

        /// <summary>
        /// Compares the public properties of a's runtime type between a and b, skipping "Response";
        /// a property that throws, including a null value in a, is ignored. A property X holding
        /// 9600 in a and 19200 in b gives "X was different. Intended = 9600, Unit = 19200".
        /// </summary>
        private static IList<string> GetDifferences(object a, object b)
        {
            Type t = a.GetType();
            List<string> differences = new List<string>();
            foreach (PropertyInfo pi in t.GetProperties())
            {
                try
                {
                    if (pi.Name == "Response")
                    {
                        continue;
                    }
                    object aVal = pi.GetValue(a, null);
                    object bVal = pi.GetValue(b, null);
                    if (!aVal.Equals(bVal))
                    {
                        differences.Add(string.Format("{0} was different. Intended = {1}, Unit = {2}", pi.Name, aVal, bVal));
                    }
                }
                catch
                {
                }
            }
            return differences;
        }

        /// <summary>
        /// Set by loading a file or the defaults, and cleared in the constructor and after a fully
        /// successful apply.
        /// </summary>
        public bool IsModifiedByFile { get; set; }

        /// <summary>
        /// Loads a .machine profile chosen by the user into the controls; blocks are read for
        /// channel index 1.
        /// </summary>
        private void OnLoadConfig(object sender, EventArgs e)
        {
            ushort chanIndex = 1;

            // Under Interop2, a user without configuration rights who fails the registry user
            // check is blocked with an event instead of the usual authorization prompt.
            if (!Program.User.Configuration && ForceViewRegistry.Interop2 && !ForceViewRegistry.IsUserCaltavik())
            {
                Interop2.TriggerEvent(Talrenix.Cfm.Interop2.EventCode.UsernameBlock, Program.RM.GetString("AuthNoLoadConfig"));
                return;
            }
            if (!Program.CheckAuthorization(Program.User.Configuration))
            {
                return;
            }
            // Under Interop a loaded profile cancels silently; under Interop2 the user may choose
            // to load anyway.
            if (ForceViewRegistry.Interop)
            {
                if (!string.IsNullOrEmpty(Interop.IsProfileLoaded(_model.Channels[0])))
                {
                    return;
                }
            }
            else if (ForceViewRegistry.Interop2)
            {
                if (!string.IsNullOrEmpty(Interop2.IsProfileLoaded(_model.Channels[0])))
                {
                    if (Interop2.LoadProfileAnyways() == System.Windows.Forms.DialogResult.No)
                    {
                        return;
                    }
                }
            }

            using (var form = new ProfileSelectionForm(_parentForm, ".machine", ProfileMode.Modify))
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    // Without a connection the product is unknown; the user may continue or
                    // cancel.
                    if (!_model.Connected)
                    {
                        if (CfmMessages.NoConnectProductUnknown() == DialogResult.Cancel)
                        {
                            return;
                        }
                    }

                    IDeviceSettings ds;
                    IInterfaceSettings[] isv;
                    IInputSettings ins;
                    IOutputSettings os;
                    ICfmIPSettings ips;
                    VersionInfo fileVersion = CfmFiles.LoadSettings(form.ProfilePath, chanIndex, out ds, out isv, out ins, out os, out ips);
                    // _machSettings is filled before the compatibility check, so an incompatible
                    // file's blocks still stay available to the CSV export.
                    _machSettings.VersionInfo = fileVersion;
                    _machSettings.CfmIPSettings = ips;
                    _machSettings.DeviceSettings = ds;
                    _machSettings.InputSettings = ins;
                    _machSettings.InterfaceSettings = isv;
                    _machSettings.OutputSettings = os;
                    _machSettings.OrgFilePath = form.ProfilePath;
                    bool flag;
                    // Compatibility is checked only when the device's settings are known.
                    if (_model.Memory.DeviceSettings != null && !CfmFiles.IsSettingsFileCompatible(_model.Memory.DeviceSettings.Clone(), fileVersion, out flag, ".machine"))
                    {
                        return;
                    }

                    IsModifiedByFile = true;
                    if (_iocontroller != null)
                    {
                        // Only the input, output and interface blocks reach the controls; the
                        // file's device and IP blocks are kept only in _machSettings.
                        _iocontroller.LoadValues(ins, os, isv);
                    }
                    CfmMessages.SettingsLoaded();
                }
            }
        }

        /// <summary>
        /// Saves the current settings to a .machine profile and, when the dialog returns OK, writes
        /// them to the device too.
        /// </summary>
        private void OnSaveToFile(object sender, EventArgs e)
        {
            if (!Program.User.Configuration && ForceViewRegistry.Interop2 && !ForceViewRegistry.IsUserCaltavik())
            {
                Interop2.TriggerEvent(Talrenix.Cfm.Interop2.EventCode.UsernameBlock, Program.RM.GetString("AuthNoSaveConfig"));
                return;
            }
            if (_model.Memory.DeviceSettings == null)
            {
                CfmMessages.NoConnection();
                return;
            }
            if (!Program.CheckAuthorization(Program.User.Configuration))
            {
                return;
            }

            using (var form = new ProfileSelectionForm(this, ".machine", ProfileMode.Save))
            {
                DialogResult result = form.ShowDialog();
                // Both OK and Yes save the file; only OK also triggers an apply afterwards.
                if (result == DialogResult.OK || result == DialogResult.Yes)
                {
                    List<ISettings> list = new List<ISettings>();
                    if (_iocontroller != null)
                    {
                        _iocontroller.GetChanges(list, true);
                    }
                    if (_cfmIPController != null)
                    {
                        if (!_cfmIPController.GetChanges(list, true))
                        {
                            return;
                        }
                    }

                    foreach (ISettings v in list)
                    {
                        if (v is IInterfaceSettings)
                        {
                            // Channel numbers are 1-based, e.g. Channel 1 goes to slot 0; a
                            // channel past the array is dropped.
                            int channel = ((IInterfaceSettings)v).Channel - 1;
                            if (channel < _infs.Length)
                            {
                                _infs[channel] = (IInterfaceSettings)v;
                            }
                        }
                        else if (v is IInputSettings)
                        {
                            _is = (IInputSettings)v;
                        }
                        else if (v is IOutputSettings)
                        {
                            _os = (IOutputSettings)v;
                        }
                        else if (v is ICfmIPSettings)
                        {
                            _ips = (ICfmIPSettings)v;
                        }
                    }
                    // The case-insensitive check means a path without ".machine" saves nothing and
                    // shows no message.
                    if (form.ProfilePath.ToLower().Contains(".machine"))
                    {
                        // _ds is saved as it was loaded, since the controllers return no device
                        // block that the loop handles.
                        if (CfmFiles.SaveSettings(form.ProfilePath, _model.ProductID, _ds, _infs, _is, _os, _ips, new VersionInfo()))
                        {
                            CfmMessages.SettingsSaved();
                            _isSaveApply = result == DialogResult.OK;
                            if (_isSaveApply)
                            {
                                OnSaveToCfm(null, null);
                            }
                        }
                        else
                        {
                            CfmMessages.CannotWriteSettings();
                        }

                    }
                }
            }
        }

        private void OnExportCsv(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Writes a dashed header line, then one quoted "name","value" line per row and a blank
        /// line. Rank is 2 for a string[,], so the row count is Length / 2; e.g. a 5x2 array has
        /// Length 10 and gives 5 rows.
        /// </summary>
        private static void ExportCsvWriter(string header, StreamWriter sw, string[,] values)
        {
            sw.Write("-------------- ");
            sw.Write(header);
            sw.WriteLine(" --------------");
            for (int i = 0; i < values.Length / values.Rank; i++)
            {
                sw.Write("\"");
                sw.Write(values[i, 0]);
                sw.Write("\",\"");
                sw.Write(values[i, 1]);
                sw.WriteLine("\"");
            }
            sw.WriteLine();
        }

        /// <summary>
        /// Every item must be a Control, or the foreach cast throws.
        /// </summary>
        internal static void DisposeFonts(System.Collections.IEnumerable controls)
        {
            foreach (Control control in controls)
            {
                control.Font.Dispose();
            }
        }

        /// <summary>
        /// Every control gets the same Font instance.
        /// </summary>
        internal static void SetFonts(Font f, System.Collections.IEnumerable controls)
        {
            foreach (Control control in controls)
            {
                control.Font = f;
            }
        }

        /// <summary>
        /// Descends from control to the deepest child under a screen point, converting the point to
        /// each level's client coordinates; returns control itself when no child is there.
        /// </summary>
        private static Control GetControlAt(Control control, Point point)
        {
            Control ctrl = control.GetChildAtPoint(control.PointToClient(point));
            if (ctrl == null)
            {
                return control;
            }
            return GetControlAt(ctrl, point);
        }

        /// <summary>
        /// Reloads the product's default .machine file into the controls after checks for
        /// connection, file, rights, profiles and confirmation, in that order.
        /// </summary>
        private void OnLoadDefaults(object sender, EventArgs e)
        {
            ushort chanIndex = 1;
            if (!_model.Connected)
            {
                CfmMessages.NoConnection();
                return;
            }
            IDeviceSettings ds;
            IInterfaceSettings[] isv;
            IInputSettings ins;
            IOutputSettings os;
            ICfmIPSettings ips;

            IDeviceSettings cur_ds = _model.Memory.DeviceSettings.Clone();
            // An empty path means no defaults file has been created for this product.
            string path = Program.GetDefaultFilePath(cur_ds.ProductID, ".machine", out string sp);
            if (string.IsNullOrEmpty(path))
            {
                CfmMessages.PresetFileNotCreated();
                return;
            }

            if (!Program.CheckAuthorization(Program.User.Configuration))
            {
                return;
            }

            if (ForceViewRegistry.Interop)
            {
                if (!string.IsNullOrEmpty(Interop.IsProfileLoaded(_model.Channels[0])))
                {
                    return;
                }
            }
            else if (ForceViewRegistry.Interop2)
            {
                if (!string.IsNullOrEmpty(Interop2.IsProfileLoaded(_model.Channels[0])))
                {
                    if (Interop2.LoadProfileAnyways() == System.Windows.Forms.DialogResult.No)
                    {
                        return;
                    }
                }
            }

            string caption = Program.RM.GetString("set_LoadConfig");
            DialogResult result = MessageBox.Show(Program.RM.GetString("msg_ReloadDefaultMachine"), caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            if (result == DialogResult.No)
            {
                return;
            }

            VersionInfo def_ofv = CfmFiles.LoadSettings(path, chanIndex, out ds, out isv, out ins, out os, out ips);
            // An incompatible defaults file is skipped without changing the controls.
            if (!CfmFiles.IsSettingsFileCompatible(cur_ds, def_ofv, out bool flag, ".machine"))
            {
                return;
            }

            IsModifiedByFile = true;
            if (_iocontroller != null)
            {
                _iocontroller.LoadValues(ins, os, isv);
            }
            CfmMessages.SettingsLoaded();

        }

        /// <summary>
        /// Opens the profile manager; nothing in this form is reloaded afterwards.
        /// </summary>
        private void OnImportExport(object sender, EventArgs e)
        {
            if (!Program.CheckAuthorization(Program.User.Configuration))
            {
                return;
            }

            using (var form = new ProfileSelectionForm(this, ".machine", ProfileMode.Advanced))
            {
                form.ShowDialog();
            }
        }

        /// <summary>
        /// Refreshes IP data. A button sender reads the IP settings from the device first and, if
        /// they have a usable gateway, requests again with the memory copy marked fully valid; a
        /// null sender requests with no settings.
        /// </summary>
        private void OnRefreshIP(object sender, EventArgs e)
        {
            ICfmIPSettings ips = null;
            if (sender is Button)
            {
                if (_model.Memory.DeviceSettings != null)
                {
                    Cursor = Cursors.WaitCursor;
                    _cfmIPControl.ShowNetworkProgress(null, true);
                    _btnRefreshIP.Enabled = false;
                    _isRefreshClicked = true;
                    ips = _model.ReadCfmIPSettings(null);
                    if (ips != null)
                    {
                        // A first gateway octet of 0 ends the refresh and restores the cursor,
                        // progress and button.
                        if (ips.GatewayOctet1 == 0)
                        {
                            _cfmIPControl.ShowNetworkProgress(null, false);
                            _btnRefreshIP.Enabled = true;
                            _isRefreshClicked = false;
                            Cursor = Cursors.Default;
                            return;
                        }

                        if (_model.Memory.CfmIPSettings != null)
                        {
                            ips = _model.Memory.CfmIPSettings.Clone();
                            ips.IpState = IpSate.Ok | IpSate.IpValid | IpSate.GatewayValid | IpSate.DnsValid;
                        }
                    }
                    Cursor = Cursors.Default;
                }
                else
                {
                    // Without device settings a click does nothing.
                    return;
                }
            }

            if (ips == null)
            {
                WriteStatus("Network state Ready, auto-refreshing IP...");
            }
            else
            {
                WriteStatus("Network state Ready, requesting IP...");
            }

            // On the PORT_LANTX port no request is sent; on any other port the request must return
            // settings before the controls are reloaded.
            if (_model.ConnectionArgs.ConnectionInfo.TcpPort == _model.PORT_LANTX || _model.ReadCfmIPSettings(ips) != null)
            {
                if (ips == null)
                {
                    WriteStatus("Network state Ready, IP auto-refreshed.");
                }
                else
                {
                    WriteStatus("Network state Ready, IP requested.");
                }
                if (_model.Memory.CfmIPSettings != null)
                {
                    // The controls get a clone of memory, so edits do not reach the model until
                    // they are written.
                    _ips = _model.Memory.CfmIPSettings.Clone();
                    if (_cfmIPController != null)
                    {
                        _cfmIPController.LoadValues(_ips);
                    }
                }
            }
        }

        /// <summary>
        /// Enables only the control of the selected tab and, on the IP tab, starts following
        /// network status and a delayed IP refresh.
        /// </summary>
        private void OnSelectedTabIndexChanged(object sender, EventArgs e)
        {
            TabControl tab = sender as TabControl;
            if (tab != null && tab.SelectedTab != null)
            {
                bool tab_ip = tab.SelectedTab.Tag.Equals(TAG_IPCONFIG);
                _intfSettingsControl.Enabled = !tab_ip;
                _cfmIPControl.Enabled = tab_ip;

                if (_model.State.LogState != CfmLogState.Logging)
                {
                    // While logging, the defaults buttons stay hidden whatever tab is selected.
                    _btnDefaultsLoad.Visible = !tab_ip;
                    _btnDefaultsSave.Visible = !tab_ip;
                }
                _btnRefreshIP.Visible = tab_ip && _model.State.LogState != CfmLogState.Logging;
                _stCfgIPStatus.Visible = false;
                if (tab_ip && _model.ProductID != ProductId.ColorPro && _model.ProtocolVersion >= 43)
                {
                    // Removing before adding keeps a single subscription however often the IP tab
                    // is selected.
                    _model.NetworkStatusChanged -= OnNetworkStatusChanged;
                    _model.NetworkStatusChanged += OnNetworkStatusChanged;
                    _cfmIPControl.ShowNetworkProgress(null, false);
                    _btnRefreshIP.Enabled = true;
                    if (_ipRefreshTimer == null)
                    {
                        _ipRefreshTimer = new Timer();
                        _ipRefreshTimer.Interval = 100;
                    }
                    // The tick handler removes itself, so adding it again here runs one refresh
                    // per selection.
                    _ipRefreshTimer.Tick += OnRefreshIPTimer_Tick;
                    _ipRefreshTimer.Start();
                }
            }
        }

        /// <summary>
        /// Saves the merged settings as the product's defaults file after confirmation.
        /// </summary>
        private void OnSaveDefaults(object sender, EventArgs e)
        {
            if (!Program.CheckAuthorization(Program.User.Configuration))
            {
                return;
            }

            string caption = Program.RM.GetString("set_SaveConfig");
            DialogResult result = MessageBox.Show(Program.RM.GetString("msg_SaveDefaultMachine"), caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            if (result == DialogResult.No)
            {
                return;
            }

            if (_model.Memory.DeviceSettings != null)
            {
                List<ISettings> list = new List<ISettings>();
                if (_iocontroller != null)
                {
                    _iocontroller.GetChanges(list, true);
                }
                if (_cfmIPController != null)
                {
                    if (!_cfmIPController.GetChanges(list, true))
                    {
                        return;
                    }
                }

                foreach (ISettings v in list)
                {
                    if (v is IInterfaceSettings)
                    {
                        // Channel numbers are 1-based; a channel past the array is dropped.
                        int channel = ((IInterfaceSettings)v).Channel - 1;
                        if (channel < _infs.Length)
                        {
                            _infs[channel] = (IInterfaceSettings)v;
                        }
                    }
                    else if (v is IInputSettings)
                    {
                        _is = (IInputSettings)v;
                    }
                    else if (v is IOutputSettings)
                    {
                        _os = (IOutputSettings)v;
                    }
                    else if (v is ICfmIPSettings)
                    {
                        _ips = (ICfmIPSettings)v;
                    }
                }

                // The file is written to the out path sp; the return value, which OnLoadDefaults
                // reads from, is not used here.
                Program.GetDefaultFilePath(_model.Memory.DeviceSettings.Clone().ProductID, ".machine", out string sp);
                if (CfmFiles.SaveSettings(sp, _model.ProductID, _ds, _infs, _is, _os, _ips, new VersionInfo()))
                {
                    CfmMessages.SettingsSaved();
                }
                else
                {
                    CfmMessages.FileSaveError();
                }
                return;
            }
            CfmMessages.NoConnection();
        }

        /// <summary>
        /// Exports the settings as CSV in a readable layout into a file picked by the user.
        /// </summary>
        private void OnSaveFriendlyFormat(object sender, EventArgs e)
        {
            Program.SaveFileDialog.DefaultExt = "csv";
            Program.SaveFileDialog.AddExtension = true;
            CfmFiles.GetSystemDirectory(out string d);
            string ip = Path.Combine(d, "Temp");
            // Creates the Temp folder under the system directory if it is missing, so the dialog
            // can open there.
            Directory.CreateDirectory(ip);
            Program.SaveFileDialog.InitialDirectory = ip;
            if (Program.SaveFileDialog.ShowDialog() == DialogResult.OK)
            {
                string filePath = Program.SaveFileDialog.FileName;
                // Without a loaded file, the device block and version info come from the working
                // copy _ds.
                if (_machSettings.DeviceSettings == null)
                {
                    _machSettings.DeviceSettings = _ds;
                }
                if (_machSettings.VersionInfo == null && _ds != null)
                {
                    _machSettings.VersionInfo = new VersionInfo();
                    _machSettings.VersionInfo.FirmwareVer = _ds.Firmware;
                    _machSettings.VersionInfo.SoftwareVer = "3.4.4.1";
                    _machSettings.VersionInfo.ProductID = _ds.ProductID.ToString();
                    _machSettings.VersionInfo.ProtocolVer = _ds.ProtocolVersion.ToString();
                }

                // use temparoral class
                _machSettings.CfmIPSettings = _ips;
                _machSettings.InputSettings = _is;
                _machSettings.InterfaceSettings = _infs;
                _machSettings.OutputSettings = _os;

                // get the changed
                List<ISettings> list = new List<ISettings>();
                if (_iocontroller != null)
                {
                    _iocontroller.GetChanges(list, true);
                }
                if (_cfmIPController != null)
                {
                    if (!_cfmIPController.GetChanges(list, true))
                    {
                        return;
                    }
                }

                foreach (ISettings v in list)
                {
                    if (v is IInterfaceSettings)
                    {
                        int channel = ((IInterfaceSettings)v).Channel - 1;
                        if (channel < _machSettings.InterfaceSettings.Length)
                        {
                            _machSettings.InterfaceSettings[channel] = (IInterfaceSettings)v;
                        }
                    }
                    else if (v is IInputSettings)
                    {
                        _machSettings.InputSettings = (IInputSettings)v;
                    }
                    else if (v is IOutputSettings)
                    {
                        _machSettings.OutputSettings = (IOutputSettings)v;
                    }
                    else if (v is ICfmIPSettings)
                    {
                        _machSettings.CfmIPSettings = (ICfmIPSettings)v;
                    }
                }

                // Failures are reported through ex rather than thrown, and shown under
                // "ExportSettings".
                CfmFiles.SaveToFriendlyFormat(filePath, "Machine Configuration Settings", "3.4.4.1", "", _machSettings.VersionInfo,
                    null, null, _machSettings.CfmIPSettings,
                    _machSettings.DeviceSettings, _machSettings.InputSettings, _machSettings.OutputSettings,
                    null, _machSettings.InterfaceSettings, null, _machSettings.OrgFilePath, out Exception ex);
                if (ex != null)
                {
                    CfmMessages.ExceptionError(ex, "ExportSettings");
                }
                else
                {
                    CfmMessages.SettingsSaved();
                }
            }
        }
    }
}
