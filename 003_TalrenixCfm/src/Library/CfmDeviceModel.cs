/*
 * Keeps one connected measurement device's state for the application. It opens serial, TCP or USB
 * connections, reads and writes device settings through InstructionGenerator and
 * CommHandlers.Process, and caches the results in a CfmMemory that its CfmChannel list also reads.
 * Asynchronous responses arrive in OnObjectParsed, which updates that cache and routes each
 * response to its 1-based channel, then repeats the channel work on the UI thread through
 * OnObjectParsedInvoked. Three CfmDbLog instances (manual, automatic and validation) write log
 * databases whose paths are saved in the CfmRegistry, and UpdateState reports logging state
 * changes on the UI thread. Curve arrivals pause connection polling, and an idle timer restarts
 * polling after a quiet period. Most device calls catch every exception and report failure as
 * false or null.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace Talrenix.Cfm.Library
{
    using Talrenix.Communications;
    using Talrenix.Communications.Logging;
    using Talrenix.Cfm.Imaging;
    using Talrenix.Cfm.Protocol;
    using Talrenix.Imaging;
    using Talrenix.Utilities;

    using SerialConn = Communications.SerialConnection;
    using System.Timers;
    /// <summary>
    /// Binding business logic model class implementation for the CFM product line.
    /// </summary>
    public class CfmDeviceModel : BaseModel, IDisposable, ITranslatable
    {
        #region Public Fields

        /// <summary>
        /// Raised when the manual or the automatic logger reports a full disk; the constructor
        /// wires both to OnDiskFull, which forwards here. The validation logger created in
        /// ValidationLogStart is not wired to this event.
        /// </summary>
        public TypedEventHandler<object> DiskFull;
        /// <summary>
        /// Manual log, driven by LogStart, LogAppend and LogStop; its path is exposed as LogPath
        /// and saved in the registry as LogPath.
        /// </summary>
        public readonly CfmDbLog _logger;
        /// <summary>
        /// Automatic log. AppendComment writes to it whatever the manual log state is, and its path
        /// is saved in the registry as AutoLogPath.
        /// </summary>
        public readonly CfmDbLog _logAuto ;
        /// <summary>
        /// Stays null until ValidationLogStart creates it; CloseValidationLogger stops it, disposes
        /// it and sets it back to null.
        /// </summary>
        public CfmDbLog _logValidation;
        #endregion
        #region PRIVATE
        /// <summary>
        /// Set from the constructor argument and exposed through IsEnableAutoLog; no other member
        /// of this class reads it.
        /// </summary>
        private bool _enableAutoLog = true;
        #region constants
        /// <summary>
        /// VerifyDeleteCfmPartNumber treats the device's part table as full when CfmPartNumberList
        /// holds exactly this many entries.
        /// </summary>
        public const int MAX_PROFILES = 20;
        public const int MAX_PROFILENAME_LEN = 19;
        /// <summary>
        /// Position i holds the channel whose number is i + 1. The list also serves as the lock
        /// object: AddChannel, RemoveChannel, Dispose, LogStop and Translate lock it, and LogOpen
        /// holds it through Monitor. Because C# locks are reentrant, VerifyConnection can call
        /// AddChannel and RemoveChannel while it already holds the lock.
        /// </summary>
        private readonly List<CfmChannel> _channels = new List<CfmChannel>();
        private readonly CfmMemory _memory = new CfmMemory();
        private readonly CfmState _state = new CfmState();
        /// <summary>
        /// Built and reloaded in the constructor for this model's id. AddChannel, the log start and
        /// stop methods and Dispose read and save it.
        /// </summary>
        private readonly CfmRegistry _registry;
        private ProductId _prodID;

        /// <summary>
        /// Assigned to the shared telnet instance only when the TCP port equals PORT_LANTX, by
        /// Write(ICfmIPSettings) or ReadCfmIPSettings.
        /// </summary>
        private Communications.ITalrenixTelnet _telnet;
        private bool _isIntrpOwn;
        /// <summary>
        /// ReadCfmIPSettings clears this flag before it queries the network settings, and
        /// OnTelnet_NetReady sets it. ReadId reads it to decide whether a PORT_LANTX connection
        /// reports Ready or Refresh.
        /// </summary>
        private bool _isTelNetConnReady;

        #endregion constants
        #endregion PRIVATE
        #region Public Properties
        public bool IsEnableAutoLog
        {
            get { return _enableAutoLog; }
            set { _enableAutoLog = value; }
        }

        /// <summary>
        /// ReadId compares each new status with this value, so NetworkStatusChanged fires only when
        /// the status actually changes.
        /// </summary>
        public NetworkState LastNetworkState { get; set; }

        /// <summary>
        /// ValidationLogStop resets this flag to false; nothing else in this class reads it.
        /// </summary>
        public bool IsTermValidation { get; set; }

        /// <summary>
        /// Overwritten by every LogStart call with that call's isInteropOwner argument, which
        /// defaults to false.
        /// </summary>
        public bool IsInteropOwner
        {
            get { return _isIntrpOwn; }
            private set { _isIntrpOwn = value; }
        }

        /// <summary>
        /// When true, Disconnect keeps the shared connection, the cached memory and the product id,
        /// and only stops logging.
        /// </summary>
        public bool IsLogViewConnected { get; set; }

        /// <summary>
        /// The constructor copies this value into IdleTimer.Interval once. A later change to this
        /// property does not reach the timer unless the interval is assigned again.
        /// </summary>
        public int PollingRestartInsterval { get; set; } = 5000;
        /// <summary>
        /// Shares another model's open connection and device settings with this model. It does
        /// nothing when that model has no connection. The protocol style is taken from the source
        /// model's connection type, so Logger connections are treated as network here.
        /// </summary>
        public void SetConnection (CfmDeviceModel model, bool isLogViewConnect = false)
        {
            // With no source connection the method returns before it copies anything, so the
            // settings, product id and ProtocolStyle of this model stay unchanged.
            if (model.Connection == null)
                return;

            Connection = model.Connection;
            _idresponse = model.Memory.DeviceSettings;

            // The same settings object is shared, not read again from the device, so this model
            // and the source model see the same DeviceSettings instance.
            this._memory.DeviceSettings = model.Memory.DeviceSettings;
            IsLogViewConnected = isLogViewConnect;

            this._prodID = _memory.DeviceSettings.ProductID;
            // Network and Logger connections both travel over TCP, which is why GetConnection also
            // maps both of them to ProtocolStyle.Network.
            ProtocolStyle = (model.ConnectionArgs.ConnectionType == ConnectionType.NetWork || model.ConnectionArgs.ConnectionType == ConnectionType.Logger) ? ProtocolStyle.Network : ProtocolStyle.Serial;
        }

        public bool UserDisconnected { get; set; }

        /// <summary>
        /// Disconnect treats any value above zero as a batch-only session and clears the saved
        /// manual log path when it stops logging.
        /// </summary>
        public int BatchValue { get; set; }

        /// <summary>
        /// The constructor wires Elapsed to OnTimerIdle_Elapsed. A System.Timers.Timer raises
        /// Elapsed on a thread-pool thread, so polling restarts off the UI thread.
        /// </summary>
        public System.Timers.Timer IdleTimer = new System.Timers.Timer();

        public override XmlSettings Settings
        {
            get { return _registry; }
        }

        public CfmRegistry Registry
        {
            get { return _registry; }
        }

        /// <summary>
        /// Wraps the live _channels list, so callers see channels added and removed later, but they
        /// cannot change the list themselves.
        /// </summary>
        private readonly ReadOnlyCollection<CfmChannel> _readonlyChannels;

        public ReadOnlyCollection<CfmChannel> Channels
        {
            get { return _readonlyChannels; }
        }

        public CfmMemory Memory
        {
            get { return _memory; }
        }


        public ProductId ProductID
        {
            get { return _prodID; }
            set { _prodID = value; }
        }


        /// <summary>
        /// Returns 0 until the device settings have been read, or after Disconnect nulls the
        /// memory.
        /// </summary>
        public ushort ProtocolVersion
        {
            get
            {
                if (_memory.DeviceSettings == null)
                    return 0;

                return _memory.DeviceSettings.ProtocolVersion;
            }
        }

        private List<ICfmPartManager> _cfmPartNumberList =  new List<ICfmPartManager> ();
        /// <summary>
        /// Built up by OnObjectParsed from ReadAll responses, one entry per response.
        /// RemoteCfmReadPartNumbers(ReadAll) clears it before it sends, and
        /// RemoteCfmDeletePartNumber removes the entry it deleted.
        /// </summary>
        public List<ICfmPartManager> CfmPartNumberList
        {
            get { return _cfmPartNumberList; }

            private set { _cfmPartNumberList = value; }
        }

        private ProtocolStyle _style;
        /// <summary>
        /// Set by GetConnection for each new connection and by SetConnection when a connection is
        /// shared. SendRealtimeStart, SendRealtimeAck and SendRealtimeEnd always pass Serial
        /// whatever this value is.
        /// </summary>
        public ProtocolStyle ProtocolStyle
        {
            get { return _style; }
            private set { _style = value; }
        }

        private bool _polling;


        public bool Polling
        {
            get { return _polling; }
            internal set { _polling = value; }
        }

        public CfmState State
        {
            get { return _state; }
        }

        /// <summary>
        /// The index is 0-based, so channel 1 is this[0]; an index outside the list throws the List
        /// indexer's ArgumentOutOfRangeException.
        /// </summary>
        public override object this[int index]
        {
            get { return _channels[index]; }
        }

        /// <summary>
        /// Returns null until the device settings have been read.
        /// </summary>
        public override string FirmwareVersion
        {
            get
            {
                if (_memory.DeviceSettings == null)
                    return null;

                return _memory.DeviceSettings.Firmware;
            }
        }

        public override int ChannelCount
        {
            get { return _channels.Count; }
        }
        public ushort[] _playbackTarget = new ushort[2];

        public int CurrentChannelIndex { get; set; }
        #endregion

        /// <summary>
        /// For example, model id 3 with no connection gives "CFM-3 [Offline]"; with a connection,
        /// the connection's own ToString text fills the brackets.
        /// </summary>
        public override string ToString()
        {
            if (Connection != null)
                return string.Format("CFM-{0} [{1}]", Id, Connection.ToString());

            return string.Format("CFM-{0} [Offline]", Id);
        }

        /// <summary>
        /// Chains to the full constructor with readOnly false and auto logging on, so this
        /// constructor always starts connection polling.
        /// </summary>
        public CfmDeviceModel(int id)
            : this(id, false, true)
        {
        }

        /// <summary>
        /// The registry must exist and be reloaded before the loggers and channels use it. A
        /// read-only model, such as one used only to view logs, never starts the poll thread.
        /// Polling starts before the idle timer is wired, and the timer itself stays stopped until
        /// the first curve arrives.
        /// </summary>
        public CfmDeviceModel(int id, bool readOnly = false, bool enableAutoLog = true)
            : base(id)
        {
            _readonlyChannels = new ReadOnlyCollection<CfmChannel>(_channels);
            _registry = new CfmRegistry(id);
            _registry.Reload();

            // Both loggers begin with an empty path; SetLogPath, SetAutoLogPath or the start and
            // append methods give them a real path.
            _logger = new CfmDbLog (this, string.Empty);
            _logger.DiskFull += OnDiskFull;

            _logAuto = new CfmDbLog (this, string.Empty);
            _logAuto.DiskFull += OnDiskFull;

            _enableAutoLog = enableAutoLog;
            ConnectionArgsChanged += this.OnConnectionArgsChanged;

            if (!readOnly)
                StartConnPolling();

            IdleTimer.Elapsed += OnTimerIdle_Elapsed;
            IdleTimer.Interval = this.PollingRestartInsterval; 
        }

        /// <summary>
        /// Stops and disposes the validation log and clears the field, so a second call does
        /// nothing.
        /// </summary>
        public void CloseValidationLogger()
        {
            if (_logValidation != null)
            {
                _logValidation.Stop();
                _logValidation.Dispose();
                _logValidation = null;
            }
        }

        /// <summary>
        /// Runs for each curve response handled in OnObjectParsedInvoked. Polling stops while
        /// curves are streaming, and Stop followed by Start restarts the countdown. With the
        /// default 5000 ms interval and a curve every second, polling stays off; five seconds after
        /// the last curve, Elapsed starts it again.
        /// </summary>
        private void OnNewImageArrival(object sender, object value)
        {
            StopConnPolling();

            IdleTimer.Stop();
            IdleTimer.Start();
        }

        private void OnTimerIdle_Elapsed(object sender, ElapsedEventArgs e)
        {
            // The timer is stopped first so that it fires only once per quiet period; the next
            // curve arrival starts it again.
            IdleTimer.Stop();

            StartConnPolling();
        }

        public void StartConnPolling()
        {
            base.StartPollThread();
        }

        public void StopConnPolling()
        {
            base.StopPollThread();
        }

        /// <summary>
        /// Forwards the logger's sender and value unchanged, so subscribers can tell which logger
        /// is full.
        /// </summary>
        private void OnDiskFull(object sender, object value)
        {
            if (DiskFull != null)
                DiskFull(sender, value);
        }

        public bool IsUserConnSelected { get; set; }

        private void OnConnectionArgsChanged(object sender, EventArgs e)
        {
            // Records whether connection arguments are present; clearing ConnectionArgs to null
            // sets this flag to false.
            IsUserConnSelected = ConnectionArgs != null;
        }

        /// <summary>
        /// Checks whether the profile file matches a part stored on the device and, after the user
        /// confirms, deletes that part so it can be replaced. The result starts as Yes, so Yes
        /// comes back when the part manager is unsupported or when nothing matches and the table
        /// has room. When the user declines a match, the search goes on with the remaining parts.
        /// </summary>
        public System.Windows.Forms.DialogResult VerifyDeleteCfmPartNumber (string profilePath, out ProcessError error)
        {
            error = ProcessError.NoError;

            DialogResult result = DialogResult.Yes;
            if (IsCfmPartManagerSupported)
            {
                bool exist = false;
               
                // Only the bare file name counts: "dir/PartA.xml" is compared as "PartA".
                string profilefilename = Path.GetFileNameWithoutExtension(profilePath);

                foreach (ICfmPartManager p in CfmPartNumberList)
                {
                    // Device profile names can carry trailing spaces, so these are removed before
                    // the exact comparison.
                    string partfilename = p.ProfileName.TrimEnd(' ');

                    if (profilefilename.CompareTo(partfilename) == 0)
                    {
                        result = CfmMessages.PartNumberExists(partfilename);
                        if (result == DialogResult.Yes)
                        {
                            exist = true;
                            // A failed delete is reported only through error; the method still
                            // returns Yes.
                            this.RemoteCfmDeletePartNumber(p, out error);
                            break;
                        }
                    }
                }

                if (!exist)
                {
                    // This prompt replaces the earlier result when no matching part was deleted
                    // and the table holds MAX_PROFILES entries, so it also overrides a No from a
                    // declined match.
                    if (CfmPartNumberList.Count == CfmDeviceModel.MAX_PROFILES)
                    {
                        result = CfmMessages.PartNumberTableInSufficientSpace();
                    }
                }
            }
            return result;
        }

        #region DISPOSE

        /// <summary>
        /// The idle timer is stopped first so that Elapsed cannot restart polling during teardown,
        /// and the two events are cleared so that subscribers are not kept alive. Each channel is
        /// disposed under the channel lock. The registry is saved last, after the loggers are
        /// released.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            IdleTimer.Stop();
            IdleTimer.Dispose();

            this.LogStateChanged = null;
            this.ChannelSettingsWritten = null;

            lock (_channels)
            {
                foreach (CfmChannel c in _channels)
                    c.Dispose();

                _channels.Clear();
            }

            if (_logger != null)
                _logger.Dispose();

            if (_logAuto != null)
                _logAuto.Dispose();

            if (_logValidation != null)
                _logValidation.Dispose();

            _registry.Save();
        }

        #endregion DISPOSE

        #region CONNECTION

        protected override void Disconnect()
        {
            // For a log-view model the connection belongs to another model, so it is left open and
            // only logging stops.
            if (!IsLogViewConnected)
            {
                try
                {
                    // Errors while closing the connection are swallowed, so the model is always
                    // reset to offline afterwards.
                    if (Connection != null)
                        Connection.Dispose();
                }
                catch { }

                Connection = null;
                // Clearing the cached memory makes ProtocolVersion and FirmwareVersion report 0
                // and null until the device is read again.
                _memory.Nullify();
                _prodID = ProductId.Unknown;
            }

            // A batch session (BatchValue > 0) also erases the saved manual log path; otherwise
            // the path stays in the registry.
            bool isbatchonly = (BatchValue > 0);
            LogStop (isbatchonly);
        }

        /// <summary>
        /// Binds a channel to this model and to its registry slot, then subscribes it to the status
        /// poll and multi-channel events. The channel's registry index matches its list position:
        /// the third channel added gets ChannelSettings[2].
        /// </summary>
        public void AddChannel(CfmChannel channel)
        {
            lock (_channels)
            {
                channel.SetConnection(this);
                channel._model = this;
                _channels.Add(channel);

                // Grows the registry list so the new position has an entry. For example, with two
                // saved entries and a third channel, one new CfmChannelRegistry is appended.
                while (_registry.ChannelSettings.Count < _channels.Count)
                    _registry.ChannelSettings.Add(new CfmChannelRegistry());

                channel._registry = _registry.ChannelSettings[_channels.Count - 1];

                // Update the [Units] and [Scale] properties for each new channel being added.
                channel.SetTrendRangeUnits(_registry.RangeUnits);

                // Register for device polling loop.
                StatusPoll -= channel.OnStatusPoll;
                // The handler is removed before it is added so that adding the same channel again
                // does not subscribe it twice to the poll loop.
                StatusPoll += channel.OnStatusPoll;

                channel.MultiChannelAdd += OnMultiChannelAdd;
                channel.MultiChannelChanged += OnMultiChannelChanged;
            }
        }

        /// <summary>
        /// Re-raises a channel's change with this model as the sender and a null value;
        /// OnMultiChannelAdd below passes the channel's value through.
        /// </summary>
        private void OnMultiChannelChanged(object sender, object value)
        {
            if (MultiChannelChanged != null)
                MultiChannelChanged(this, null);
        }

        private void OnMultiChannelAdd(object sender, object value)
        {
            if (MultiChannelAdd != null)
                MultiChannelAdd(this, value);
        }

        public event TypedEventHandler<object> MultiChannelChanged;
        public event TypedEventHandler<object> MultiChannelAdd;
        public event TypedEventHandler<object> MultiChannelAddCompleted;
        /// <summary>
        /// A null argument removes the last channel. The registry entry for that position stays in
        /// the list, so a channel added later at the same position reuses it.
        /// </summary>
        public void RemoveChannel(CfmChannel channel)
        {
            lock (_channels)
            {
                if (channel == null)
                    channel = _channels[_channels.Count - 1];

                _channels.Remove(channel);
                channel.Dispose();
            }
        }

        /// <summary>
        /// In multi-reference mode the array is sized by the first channel's MultiRefChannels, and
        /// each channel's settings fill it in list order. Otherwise the result is a one-element
        /// array whose element is null. Unlike IsMultiChannelEnabled, this method does not check
        /// for null device settings or an empty channel list first.
        /// </summary>
        public IChannelSettings[] GetMultiChannelSettings()
        {
            if (Memory.DeviceSettings.HardwareChannels == 1 && Memory.DeviceSettings.MultiRefSupport > 0 &&
                 Channels[0].Memory.ChannelSettings.MultiRefMode != MultiRefMode.Disable)
            {
                var channelSettingsList = new IChannelSettings[Channels[0].Memory.ChannelSettings.MultiRefChannels];
                int i = 0;
                foreach (CfmChannel chan in Channels)
                {
                    channelSettingsList[i] = chan.Memory.ChannelSettings;
                    i++;
                }
                return channelSettingsList;
            }
            else
            {
                return new IChannelSettings[1];
            }
        }

        /// <summary>
        /// Same multi-reference test as GetMultiChannelSettings, but null-guarded: missing device
        /// settings, no channels or missing channel settings all give false.
        /// </summary>
        public bool IsMultiChannelEnabled()
        {
            if (Memory.DeviceSettings != null && Memory.DeviceSettings.HardwareChannels == 1 && 
                Memory.DeviceSettings.MultiRefSupport > 0 &&
                Channels.Count > 0  && Channels [0].Memory.ChannelSettings != null &&
                Channels[0].Memory.ChannelSettings.MultiRefMode != MultiRefMode.Disable)
            {
                return true;
            }
            return false;                                           
        }

        /// <summary>
        /// Built like GetMultiChannelSettings, but it collects each channel's learn curve; outside
        /// multi-reference mode the result is a single null element.
        /// </summary>
        public ICurveResponse[] GetMultiChannelLearnCurves()
        {
            if (Memory.DeviceSettings.HardwareChannels == 1 && Memory.DeviceSettings.MultiRefSupport > 0 &&
                 Channels[0].Memory.ChannelSettings.MultiRefMode != MultiRefMode.Disable)
            {
                var learnCurveList = new ICurveResponse[Channels[0].Memory.ChannelSettings.MultiRefChannels];
                int i = 0;
                foreach (CfmChannel chan in Channels)
                {
                    learnCurveList[i] = chan.Memory.LearnCurve;
                    i++;
                }
                return learnCurveList;
            }
            else
            {
                return new ICurveResponse[1];
            }
        }
        /// <summary>
        /// Builds a connection for the requested type; an unknown type or any exception during
        /// creation gives null. ProtocolStyle is reset to Serial first, so only the TCP cases
        /// switch it to Network.
        /// </summary>
        protected override Connection GetConnection(ConnectEventArgs e)
        {
            Connection conn = null;
            ProtocolStyle = ProtocolStyle.Serial;

            try
            {
                switch (e.ConnectionType)
                {
                    case ConnectionType.NetWork:
                    case ConnectionType.Logger:
                        {
                            conn = ConnectionFactory.CreateTcpConnection(e.ConnectionInfo.IPAddress, e.ConnectionInfo.TcpPort);
                            // Timeouts are in milliseconds; each transport gets a 2000 ms receive
                            // timeout.
                            conn.ReceiveTimeout = 2000;
                            ProtocolStyle = ProtocolStyle.Network;
                            break;
                        }

                    case ConnectionType.Serial:
                        {
                            SerialConn serial;
                            serial = ConnectionFactory.CreateSerialConnection(e.ConnectionInfo.ComPort, e.ConnectionInfo.BaudRate, Communications.SerialConnection.ReceiveMode.CrLf);

                            // The factory result is checked for serial only; a null USB connection
                            // would throw on the next line, and the catch below would then make
                            // the method return null.
                            if (serial != null)
                                serial.ReceiveTimeout = 2000;

                            conn = serial;
                            break;
                        }

                    case ConnectionType.USB:
                        {
                            UsbConnection usb = ConnectionFactory.CreateUsbConnection(e.ConnectionInfo.UsbSerialNumber);
                            usb.ReceiveTimeout = 2000;
                            usb.BaudRate = 115200;

                            conn = usb;
                            break;
                        }
                }

                if (conn != null)
                {
                    // Every transport shares the same buffer handler and a 5000 ms send timeout.
                    conn.BufferHandler = CommHandlers.BufferHandler;
                    conn.SendTimeout = 5000;
                }
            }
            catch { }

            return conn;
        }


        /// <summary>
        /// Reads the device settings and makes the channel list match the channel count in the
        /// response header. Returns false when the read fails or the product is unknown, and the
        /// connection is then treated as failed.
        /// </summary>
        protected override bool VerifyConnection()
        {
            IDeviceSettings ds = ReadDeviceSettings();

            if (ds != null)
            {
                // May be in case for CPM 2100 when its in Bootload mode (protocol version = 0) show message and abort.
                if (ds.ProductID == ProductId.Unknown)
                    return false;

                // add/remove channels appropriately
                lock (_channels)
                {
                    // Extra channels
                    while (_channels.Count > ds.Response.Header.Channel)
                        RemoveChannel(_channels[_channels.Count - 1]);

                    // Need more channels?
                    while (_channels.Count < ds.Response.Header.Channel)
                    {
                        // Channel numbers are 1-based and follow list position: with two channels
                        // present, the new channel is number 3.
                        CfmChannel c = new CfmChannel((byte)(_channels.Count + 1));
                        if (ds.HardwareChannels == 1 && ds.MultiRefSupport != 0)
                        {
                            // On single-hardware-channel devices with multi-reference support, the
                            // extra channels are reference channels. They share the first
                            // channel's part object, so all channels show the same part.
                            c.IsReferenceChannel = true;
                            //Check to see if another reference channel exist
                            if (_channels.Count > 0)
                            {
                                c.RemoteCfmPartObject = _channels[0].RemoteCfmPartObject;
                            }
                        }
                        AddChannel(c);
                    }
                }
                return true;
            }

            return false;
        }
        #endregion CONNECTION
        #region SEND/RECEIVE

        /// <summary>
        /// Raised by UpdateState on the UI thread whenever the logging state actually changes.
        /// </summary>
        public event TypedEventHandler<CfmLogState> LogStateChanged;
        public event TypedEventHandler<IChannelSettings> ChannelSettingsWritten;
        public event TypedEventHandler<object> NewImageArrival;
        public event LaunchCfmPartManager LaunchCfmPartManagerNow;
        public event PartNameUpdate PartNameUpdated;
        public event PartNameStringUpdate PartNameStringUpdated;
        public event NetworkStatus NetworkStatusChanged;
        public event NewDataReponse NewDataResponseArrived;
        /// <summary>
        /// Only changes where the manual log writes; logging is not started here.
        /// </summary>
        public void SetLogPath (string logPath)
        {
            _logger.Path = logPath;
        }

        public void SetAutoLogPath (string logPath)
        {
            _logAuto.Path = logPath;
        }

        // A string update will have to be used because the CfmIPManager uses an ICfmPartManager
        // object as passed in. To update the CfmPartManager, a new partnumber.cs file must be generated
        // by the CfmIpManager and then pushed into this method via this delegate
        public void PartNumberStringUpdate(string partNumber, int channel)
        {
            if (PartNameStringUpdated != null)
                PartNameStringUpdated(partNumber, channel);
        }

        /// <summary>
        /// Sends a curve for playback on the device. channelOverride is passed to the generator;
        /// profileName is not used in the shown body. Any exception gives false.
        /// </summary>
        public bool Send(ICurveResponse curve, int channelOverride = -1, string profileName = "")
        {
        
            try
            {
                Instruction inst = InstructionGenerator.WriteCurvePlayback (curve, channelOverride);

                if (CommHandlers.Process(Connection, inst))
                {
                    return true;
                }
            }
            catch { }

            return false;
        }

        /// <summary>
        /// Sends a request command to the CFM device.
        /// </summary>
        /// <param name="cfmCmd">The <see cref="Protocol.ICfmCommand"/> command to send to the device.</param>
        /// <param name="resp">If non-null, the output response will be returned here.</param>
        /// <param name="channelOverride">Override the existing channel setting here if non-negative.</param>
        /// <returns>True if the Instruction operation completed successfully.</returns>
        public bool Send(ICfmCommand cfmCmd, out CfmCommandResponse resp, int channelOverride = -1)
        {
            resp = null;
            try { 
                Instruction inst = InstructionGenerator.WriteCfmCommand(cfmCmd, channelOverride);

                if (CommHandlers.Process(Connection, inst))
                {
                    resp = inst.Tag as CfmCommandResponse;
                    return true;
                }
            }
            catch { }

            return false;
        }

        /// <summary>
        /// Picks the typed Write overload from the settings kind. channelOverride applies only to
        /// channel settings and ipCurrent only to IP settings; any other kind gives false.
        /// </summary>
        public bool Write(ISettings s, int channelOverride = -1, string ipCurrent = null)
        {
            switch (s.GetSettingsType())
            {
                case SettingsType.Input:
                    return Write( s as IInputSettings );
                case SettingsType.Output:
                    return Write(s as IOutputSettings);

                case SettingsType.Channel:
                    return Write (s as IChannelSettings, channelOverride);

                case SettingsType.Interface:
                    return Write( s as IInterfaceSettings );

                case SettingsType.CfmTcpModule:
                    return Write(s as  ICfmIPSettings, ipCurrent);
    
            }
            return false;
        }

        /// <summary>
        /// ResetModified runs before sending, so the modified flag is cleared even if the write
        /// then fails. Unlike the other Write overloads, this one lets exceptions propagate to the
        /// caller. ChannelSettingsWritten fires only after a successful write.
        /// </summary>
        public bool Write(IChannelSettings cs, int channelOverride = -1)
        {
            try
            {

                cs.ResetModified();
                Instruction inst = InstructionGenerator.WriteChannelSettings(cs, channelOverride);

                if (CommHandlers.Process(Connection, inst))
                {
                    if (ChannelSettingsWritten != null)
                        ChannelSettingsWritten(this, cs);

                    return true;
                }
            }
            catch ( Exception )
            {
                throw;
            }
            return false;
        }
        #region IN
        /// <summary>
        /// Clears the modified flag, then sends; failure and exceptions both give false.
        /// </summary>
        public bool Write (IInputSettings ins)
        {
            try
            {
                ins.ResetModified();
                Instruction inst = InstructionGenerator.WriteInputSettings(ins);

                if (CommHandlers.Process (Connection, inst))
                {
                    return true;
                }
            }
            catch { }

            return false;
        }
        #endregion IN
        #region OUT
        /// <summary>
        /// Same pattern as the input overload, for output settings.
        /// </summary>
        public bool Write(IOutputSettings os)
        {
            try
            {
                os.ResetModified();
                Instruction inst = InstructionGenerator.WriteOutputSettings(os);
                if (CommHandlers.Process(Connection, inst))
                {
                    return true;
                }
            }
            catch { }

            return false;
        }
        #endregion OUT
        #region IF
        /// <summary>
        /// Same pattern as the input overload, for interface settings.
        /// </summary>
        public bool Write(IInterfaceSettings inf)
        {
            try
            {
                inf.ResetModified();
                Instruction inst = InstructionGenerator.WriteInterfaceSettings(inf);
                if (CommHandlers.Process(Connection, inst))
                {
                    return true;
                }
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Writes the specified TCP/IP network settings to the CFM device.
        /// </summary>
        /// <param name="ips">The network settings to be written.</param>
        /// <param name="ipCurrent">
        /// Set to null for direct connect CFM devices.
        /// </param>
        /// <returns>True if the operation was successful.</returns>
        public bool Write(ICfmIPSettings ips, string ipCurrent )
        {
            ProcessError erro = ProcessError.NoError;
            // The timeout is read before the try block, so a null Connection throws to the caller
            // instead of giving false.
            int restoreTimeout = Connection.ReceiveTimeout;
            bool success = false;

            try
            {
                ips.ResetModified();
                // A PORT_LANTX connection is configured over telnet at ipCurrent; a null ipCurrent
                // then does nothing and the method returns false. Any other port sends the
                // settings through the device protocol.
                if (ConnectionArgs.ConnectionInfo.TcpPort == PORT_LANTX)
                {
                    if (ipCurrent != null)
                    {
                        Connection.ReceiveTimeout = 10000;

                        var setting = new NetSettings();
                        // DHCP maps to automatic addressing; every other IpState value is written
                        // as a static address.
                        setting.IsAutoIP = ips.IpState == IpSate.DHCP;

                        // The four octets become dotted-quad text in order, octet 1 first; the
                        // subnet mask and gateway are converted the same way.
                        byte[] ipBytes = { ips.IpOctet1, ips.IpOctet2, ips.IpOctet3, ips.IpOctet4 };
                        setting.IPAddress = new IPAddress(ipBytes).ToString();

                        ipBytes = new byte[] { ips.SubMaskOctet1, ips.SubMaskOctet2, ips.SubMaskOctet3, ips.SubMaskOctet4 };
                        setting.SubnetMask = new IPAddress(ipBytes).ToString();

                        ipBytes = new byte[] { ips.GatewayOctet1, ips.GatewayOctet2, ips.GatewayOctet3, ips.GatewayOctet4 };
                        setting.Gateway = new IPAddress(ipBytes).ToString();


                        this._telnet = TelnetLantronix.Instance;
                       
                        string response;
                        if (_telnet.SetNetworkConfiguration(ipCurrent, setting, out response))
                        {
                            success = true;
                        }
                    }
                }
                else
                {
                 
                    Instruction inst = InstructionGenerator.WriteCfmIPfaceSettings(ips);
                    // The timeout is raised to 10000 ms while the device applies network settings;
                    // the restore below runs on every path that reaches it, success or failure.
                    Connection.ReceiveTimeout = 10000;
                    if (CommHandlers.Process(Connection, inst, out erro))
                        success = true;
                }
            }
            catch { }

            Connection.ReceiveTimeout = restoreTimeout;
            return success;
        }
        #endregion IF
        /// <summary>
        /// Reads the library channel settings for the given channel; returns null on failure, on an
        /// exception, or when the reply is not channel settings.
        /// </summary>
        public IChannelSettings RemoteCfmReadFromLibrary(int channel)
        {
            try
            {
                Instruction inst = InstructionGenerator.RemoteCfmUpdateReadLibrary(channel);
                if (CommHandlers.Process(Connection, inst))
                {
                    ChannelSettingsResponse csr = inst.Tag as ChannelSettingsResponse;
                    if (csr != null) return csr.Settings;
                }
            }
            catch { }

            return null;
        }        

        /// <summary>
        /// Returns the raw instruction Tag, not a typed result, so callers must check its type
        /// themselves; failure gives null.
        /// </summary>
        public Object RemoteCfmWriteToLibrary(IChannelSettings cs, int channelOverride = -1)
        {
            try
            {
                cs.ResetModified();
                Instruction inst = InstructionGenerator.RemoteCfmUpdateWriteToLibrary(cs, channelOverride);
                if (CommHandlers.Process(Connection, inst))
                {
                    return inst.Tag ;
                }
            }
            catch { }

            return null;
        }

        /// <summary>
        /// erro starts as Timeout, so if creating the instruction throws before Process runs, the
        /// caller sees Timeout. Otherwise Process sets it.
        /// </summary>
        public ICfmPartManager RemoteCfmRenamePartNumber(string prtName, int channel, out ProcessError erro)
        {
            erro = ProcessError.Timeout;
            try
            {
                Instruction inst = InstructionGenerator.RemoteCfmPartNumberManager(PMCommand.Rename, channel, -1, prtName);
                if (CommHandlers.Process(Connection, inst, out erro))
                {
                    if (inst.Tag == null)
                        return null;

                    CfmPartManagerResponse response = inst.Tag as CfmPartManagerResponse;
                    if (response != null) return response.PartNumberInfo ;
                }
            }
            catch { }

            return null;
        }   

        /// <summary>
        /// A ReadAll request clears the cached list before sending; OnObjectParsed then adds one
        /// entry for each part response that arrives. The return value is only the part carried in
        /// this instruction's own Tag.
        /// </summary>
        public ICfmPartManager RemoteCfmReadPartNumbers (PMCommand cmd, out ProcessError error, int channelNumber = 1, int partIndex = -1)
        {
             error = ProcessError.Timeout ;
            try
            {
                if (cmd == PMCommand.ReadAll)
                {
                    _cfmPartNumberList.Clear();
                }

                Instruction inst = InstructionGenerator.RemoteCfmPartNumberManager(cmd, channelNumber, partIndex, string.Empty);
                if (CommHandlers.Process(Connection, inst, out error))
                {
                    if (inst.Tag == null)
                        return null;

                    CfmPartManagerResponse response = inst.Tag as CfmPartManagerResponse;
                    if (response != null) return response.PartNumberInfo;
                }
            }
            catch { }

            return null;        
        }

        /// <summary>
        /// The delete always targets channel 1 and uses the part's ProfileIndex. The cached list
        /// loses the part only when a part response comes back, so a failed delete leaves the list
        /// unchanged.
        /// </summary>
        public ICfmPartManager RemoteCfmDeletePartNumber(ICfmPartManager prt, out ProcessError erro)
        {
            erro = ProcessError.Timeout;
            try
            {
                Instruction inst = InstructionGenerator.RemoteCfmPartNumberManager(PMCommand.Delete, 1, prt.ProfileIndex, "");
                if (CommHandlers.Process(Connection, inst, out erro))
                {
                    if (inst.Tag == null)
                        return null;

                    CfmPartManagerResponse response = inst.Tag as CfmPartManagerResponse;
                    if (response != null)
                    {
                        ICfmPartManager rprt = response.PartNumberInfo;
                        _cfmPartNumberList.Remove(prt);
                        return rprt;
                    }
                }
            }
            catch { }

            return null;
        }

        /// <summary>
        /// Loads the part with the given index onto a channel; a Load response also reaches
        /// OnObjectParsed, which raises PartNameUpdated.
        /// </summary>
        public ICfmPartManager RemoteCfmSetPartNumber(int partNoID, int channel, out ProcessError erro)
        {
            erro = ProcessError.Timeout;
            try
            {
                Instruction inst = InstructionGenerator.RemoteCfmPartNumberManager(PMCommand.Load, channel, partNoID, string.Empty);
                if (CommHandlers.Process(Connection, inst, out erro))
                {
                    if (inst.Tag == null)
                        return null;

                    CfmPartManagerResponse response = inst.Tag as CfmPartManagerResponse;
                    if (response != null) return response.PartNumberInfo;
                }
            }
            catch { }

            return null;
        }

        /// <summary>
        /// Creates a part from the current settings of channel 1; RemoteCfmCopyPartNumberToLibrary
        /// sends the same Create command for any channel.
        /// </summary>
        public ICfmPartManager RemoteCfmAssignPartNumber(string partName, out ProcessError erro)
        {
            erro = ProcessError.Timeout;
            try
            {
                Instruction inst = InstructionGenerator.RemoteCfmPartNumberManager(PMCommand.Create, 1, -1, partName);
                if (CommHandlers.Process(Connection, inst,  out erro))
                {
                    if (inst.Tag == null)
                        return null;

                    CfmPartManagerResponse response = inst.Tag as CfmPartManagerResponse;
                    if (response != null) return response.PartNumberInfo;
                }
            }
            catch { }

            return null;
        }

        public ICfmPartManager RemoteCfmCopyPartNumberToLibrary(string partName, int channel, out ProcessError error)
        {
            error = ProcessError.Timeout;
            try
            {
                Instruction inst = InstructionGenerator.RemoteCfmPartNumberManager(PMCommand.Create, channel, -1, partName);
                if (CommHandlers.Process(Connection, inst,  out error))
                {
                    if (inst.Tag == null)
                        return null;

                    CfmPartManagerResponse response = inst.Tag as CfmPartManagerResponse;
                    if (response != null) return response.PartNumberInfo;
                }
            }
            catch { }

            return null;
        }

        /// <summary>
        /// Over PORT_LANTX the settings are fetched by telnet from an address taken, in this order,
        /// from the ips argument, the cached settings, or the connection address. Any other port
        /// uses the device protocol. Successful reads replace the cached CfmIPSettings.
        /// </summary>
        public ICfmIPSettings ReadCfmIPSettings (ICfmIPSettings ips = null)
        {
            try
            {
                if (ConnectionArgs.ConnectionInfo.TcpPort == PORT_LANTX)
                {
                    IPAddress currentIp = null;
                    // Only when no ips argument is given is a source chosen: the cached settings
                    // are cloned first, then the connection's IP address is used.
                    if (ips == null && Memory.CfmIPSettings != null)
                    {
                        ips = Memory.CfmIPSettings.Clone();
                    }
                    else if (ips == null && ConnectionArgs.ConnectionInfo.IPAddress != null)
                    {
                        // Only the address octets are filled; the mask and gateway stay at their
                        // defaults.
                        byte[] ipBytes = ConnectionArgs.ConnectionInfo.IPAddress.GetAddressBytes();
                        ips = new CfmIPSettings();
                        ips.IpOctet1 = ipBytes[0];
                        ips.IpOctet2 = ipBytes[1];
                        ips.IpOctet3 = ipBytes[2];
                        ips.IpOctet4 = ipBytes[3];
                    }

                    if (ips != null)
                    {
                        currentIp = new IPAddress(new byte[] {ips.IpOctet1, ips.IpOctet2, ips.IpOctet3, ips.IpOctet4});

                        this._telnet = TelnetLantronix.Instance;
                        // The ready flag is cleared before the query, and the handler is removed
                        // before it is added so it is subscribed only once. ReadId then reports
                        // Refresh until NetReady fires.
                        this._isTelNetConnReady = false;
                        this._telnet.NetReady -= this.OnTelnet_NetReady ;
                        this._telnet.NetReady += this.OnTelnet_NetReady;

                        NetSettings ns;
                        if (_telnet.GetNetworkSettings(currentIp.ToString(), out ns))
                        {
                            ICfmIPSettings cfmIp;
                            if (ConvertToCfmIPSettings(ns, out cfmIp))
                            {
                                _memory.CfmIPSettings = cfmIp;
                                return cfmIp;
                            }
                        }
                    }
                    else
                    {
                        // When no address is available at all, blank settings come back instead of
                        // null, and the cache is not touched.
                        ips = new CfmIPSettings();
                        ips.GatewayOctet1 = 0;
                        return ips;
                    }
                }
                else
                {             
                    // ips may be null here; that value goes to the instruction generator as is.
                    Instruction inst = InstructionGenerator.ReadCfmIPSettings(ips);

                    if (CommHandlers.Process(Connection, inst))
                    {
                        if (inst.Tag == null)
                            return null;

                        CfmIPSettingsResponse response = inst.Tag as CfmIPSettingsResponse;
                        if (response != null)
                        {
                            _memory.CfmIPSettings = response.Settings;
                            return response.Settings;
                        }
                    }
                }
            }
            catch { }

            return null;
        }

        private void OnTelnet_NetReady(object sender, EventArgs e)
        {
            this._isTelNetConnReady = true;
        }

        /// <summary>
        /// Converts a <see cref="NetSettings"/> type to <see cref="Protocol.ICfmIPSettings"/>.
        /// </summary>
        /// <param name="netSettngs">Specifies the input settings.</param>
        /// <param name="ips">Specifies the output formatted settings.</param>
        /// <returns>True if the conversion operation was successful.</returns>
        private bool ConvertToCfmIPSettings(NetSettings netSettngs, out ICfmIPSettings ips)
        {
            // Each of the three addresses is parsed on its own. A bad one shows an invalid-format
            // message and makes the result false, but parsing continues, so a partly filled object
            // is still returned. An exception shows an error message, and the result keeps
            // whatever value it had at that point.
            ips = null;
            bool rtn = true;

            ips = new CfmIPSettings();
            ips.IpState = netSettngs.IsAutoIP ? IpSate.DHCP : IpSate.Static;

            try
            {
                byte[] ipBytes = new byte[4];
                IPAddress address;

                // Check the IP host address and assign bytes.
                if (IPAddress.TryParse(netSettngs.IPAddress, out address))
                {
                    ipBytes = address.GetAddressBytes();
                    ips.IpOctet1 = ipBytes[0];
                    ips.IpOctet2 = ipBytes[1];
                    ips.IpOctet3 = ipBytes[2];
                    ips.IpOctet4 = ipBytes[3];
                }
                else
                {
                    CfmMessages.InvalidIPFormat();
                    rtn = false;
                }

                // Check the IP subnet mask address and assign bytes.
                if (IPAddress.TryParse(netSettngs.SubnetMask, out address))
                {
                    ipBytes = address.GetAddressBytes();
                    ips.SubMaskOctet1 = ipBytes[0];
                    ips.SubMaskOctet2 = ipBytes[1];
                    ips.SubMaskOctet3 = ipBytes[2];
                    ips.SubMaskOctet4 = ipBytes[3];
                }
                else
                {
                    CfmMessages.InvalidIPFormat();
                    rtn = false;
                }

                // Check the IP gateway address and assign bytes.
                if (IPAddress.TryParse(netSettngs.Gateway, out address))
                {
                    ipBytes = address.GetAddressBytes();
                    ips.GatewayOctet1 = ipBytes[0];
                    ips.GatewayOctet2 = ipBytes[1];
                    ips.GatewayOctet3 = ipBytes[2];
                    ips.GatewayOctet4 = ipBytes[3];
                }
                else
                {
                    CfmMessages.InvalidIPFormat();
                    rtn = false;
                }
            }
            catch (Exception ex)
            {
                CfmMessages.ExceptionError(ex, "ConvertToCfmIPSettings");
            }
            return rtn;
        }

        /// <summary>
        /// Fills the device settings cache but, unlike ReadId, does not update ProductID or the
        /// network status; an unknown product gives null.
        /// </summary>
        public IDeviceSettings ReadDeviceSettings()
        {
            try
            {
                Instruction inst = InstructionGenerator.ReadDeviceSettings("");
                if (CommHandlers.Process(Connection, inst))
                {
                    if (inst.Tag == null)
                        return null;

                    DeviceSettingsResponse response = inst.Tag as DeviceSettingsResponse;
                    if (response != null && response.Settings.ProductID != ProductId.Unknown)
                    {
                        _memory.DeviceSettings = response.Settings;
                        return response.Settings;
                    }
                }
            }
            catch { }

            return null;
        }

        public IInputSettings ReadInputSettings()
        {
            try
            {
                Instruction inst = InstructionGenerator.ReadInputSettings();
                if (CommHandlers.Process(Connection, inst))
                {
                    if (inst.Tag == null)
                        return null;

                    InputSettingsResponse response = inst.Tag as InputSettingsResponse;
                    if (response != null)
                    {
                        _memory.InputSettings = response.Settings;
                        return response.Settings;
                    }
                }
            }
            catch { }

            return null;
        }

        public IOutputSettings ReadOutputSettings()
        {
            try
            {
                Instruction inst = InstructionGenerator.ReadOutputSettings();
                if (CommHandlers.Process(Connection, inst))
                {
                    if (inst.Tag == null)
                        return null;

                    OutputSettingsResponse response = inst.Tag as OutputSettingsResponse;
                    if (response != null)
                    {
                        _memory.OutputSettings = response.Settings;
                        return response.Settings;
                    }
                }
            }
            catch { }

            return null;
        }

        /// <summary>
        /// The base class override: succeeds when ReadId returns settings, and passes them back as
        /// the response object.
        /// </summary>
        protected override bool ReadId(out object response)
        {
            response = ReadId();
            return (response != null);
        }

        /// <summary>
        /// Send device settings request command to CFM device to read device setting
        /// </summary> 
        /// <returns> The device settings, or null if the request failed </returns>
        public IDeviceSettings ReadId()
        {
            try
            {
                Instruction inst = InstructionGenerator.ReadDeviceSettings("");

                ProcessError error;
                if (CommHandlers.Process(Connection, inst, out error))
                {
                    if (inst.Tag == null)
                        return null;

                    DeviceSettingsResponse response = inst.Tag as DeviceSettingsResponse;
                    if (response != null)
                    {
                        // An unknown product, such as a device that is not running its normal
                        // firmware, counts as a failed identification, and the cache stays
                        // unchanged.
                        if (response.Settings.ProductID == ProductId.Unknown)
                        {
                            return null;
                        }
                        this._prodID = response.Settings.ProductID;
                        _memory.DeviceSettings = response.Settings;

                        // Network status is tracked only when the device reports a valid status
                        // and is not the product excluded by this condition.
                        if (response.Settings.NetworkStatus != NetworkState.Invalid && response.Settings.ProductID != ProductId.CFM2103v1)
                        {
                            var status = response.Settings.NetworkStatus;

                            // WORKAROUND: LantronixVIP does not provide the READY command. The "waiting" for
                            //             this status is when status is REFRESH and IpState is not PendingIP.
                            if (ConnectionArgs != null && ConnectionArgs.ConnectionInfo.TcpPort == PORT_LANTX)
                            {
                                // For PORT_LANTX connections the reported status is replaced:
                                // Ready once telnet has raised NetReady, otherwise Refresh.
                                status = this._isTelNetConnReady  ?  NetworkState.Ready : NetworkState.Refresh;
                            }

                            if (this.LastNetworkState != status)
                            {
                                this.LastNetworkState = status;

                                // Subscribers get the cached IP settings only with Ready; with
                                // every other status they get null.
                                ICfmIPSettings settings = this.LastNetworkState == NetworkState.Ready ? _memory.CfmIPSettings : null;

                                if (this.NetworkStatusChanged != null)
                                    this.NetworkStatusChanged(settings, this.LastNetworkState);
                            }
                        }
                    }
                    else return null;

                    return response.Settings;
                }
            }
            catch {}

            return null;
        }

        /// <summary>
        /// Convenience overload: no sender, no query and numRecs -1, and the record count is
        /// discarded.
        /// </summary>
        public List<CfmLogEntry> LogOpen(string path, out CfmChannel[] channels, out LogHeader logHeader )
        {
            int maxrecorded;
            return LogOpen(path, null, null, -1, false, out maxrecorded, out channels, out logHeader);
        }

        public List<CfmLogEntry> LogOpen(string path, object sender, string query, int numRecs, out int maxRecs, out CfmChannel[] channels,
                                         out LogHeader logHeader)
        {
            return LogOpen(path, sender, query, numRecs, false, out maxRecs, out channels, out logHeader);
        }

        public List<CfmLogEntry> LogOpen(string path, object sender, string query, int numRecs, bool isLogAnalysisMode, out int maxRecs, out CfmChannel[] channels,
                                         out LogHeader logHeader)
        {
            // The channel list is held through Monitor for the whole load. Monitor.Exit is in
            // a finally block, so an exception here still releases _channels.
            Monitor.Enter(_channels);
            try
            {
                maxRecs = 0;
                logHeader = null;
                List<CfmLogEntry> entries = new List<CfmLogEntry>();

                // Cleared before each load so that a CSV export folder from a previous load does
                // not carry over.
                CpmFiles.CSVLogPath = null; // initial CSV Folder for output

                // These four extensions go to the CpmFiles reader; any other query, including
                // null, goes to CfmLogger.Read.
                if (query == ".zip" || query == ".sez" ||
                    query == ".set" || query == ".csv")
                {
                    entries = CpmFiles.ProcessCPMLogfile(path, sender, query, numRecs, out maxRecs, out logHeader);
                }
                else
                    entries = CfmLogger.Read(path, true, out logHeader,  out maxRecs, query, sender, numRecs);

                List<CfmChannel> newChannels = new List<CfmChannel>();

                // When the file has no entries, the channels and their earlier logged entries stay
                // untouched, but the state still changes to Viewing.
                if (entries != null && entries.Count > 0)
                {
                    // Reset the entries to NULL...
                    foreach (CfmChannel c in _channels)
                        c.LoggedEntries.Clear();

                    foreach (CfmLogEntry e in entries)
                    {
                        ICurveResponse r = e.RunCurve;

                        if (r != null && e.DeviceSettings != null && e.ChannelSettings != null)
                        {
                            // With multi-reference support the channel count comes from the
                            // channel settings, otherwise from the hardware count. For example,
                            // MultiRefSupport 1 with MultiRefChannels 4 creates channels up to 4.
                            int howmany = (e.DeviceSettings.MultiRefSupport > 0) ? e.ChannelSettings.MultiRefChannels : e.DeviceSettings.HardwareChannels;

                            // Add what channels are needed...
                            while (_channels.Count < howmany)
                            {
                                CfmChannel chan = new CfmChannel((byte)(_channels.Count + 1), isLogAnalysisMode);

                                newChannels.Add(chan);
                                AddChannel(chan);
                            }
                            // Entries are routed by their 1-based curve channel; an entry whose
                            // channel is higher than the channel count is dropped.
                            if (_channels.Count >= r.Channel)
                            {
                                // This routes the CFM Curve response to the appropriate channel for analysis.
                                _channels[r.Channel - 1].LoggedEntries.Add(e);
                            }
                        }
                    }

                    // Update the Device Model for CPM 2100 / 2103
                    if (_channels.Count > 0 && entries.Count > 0)
                    {
                        // The first entry's device settings become the model's settings, so the
                        // product id below reflects the log, not a live device.
                        if (entries[0].DeviceSettings != null)
                            _channels[0].CfmModel.Memory.DeviceSettings = entries[0].DeviceSettings;
                    }

                    // Force redraw of decorators, markers, etc...
                    foreach (CfmChannel c in _channels)
                    {
                        // Adds the log-line decorator to every trend; LogStop removes it again.
                        foreach (TrendGraph t in c.Trends)
                            t.Decorators += TrendGraphDecorators.DrawLogLine;

                        if (CfmOps.RM != null)
                            c.Translate(CfmOps.RM, ResourceManager.CultureInfo);
                    }
                }

                if (_channels.Count > 0 && _channels[0].CfmModel.Memory.DeviceSettings != null)
                    _prodID = _channels[0].CfmModel.Memory.DeviceSettings.ProductID;

                // Only the channels created by this load are returned, not the ones that already
                // existed.
                channels = newChannels.ToArray();
                UpdateState(CfmLogState.Viewing);
                // The manual logger's path points at the opened file, so LogPath now reports it.
                _logger.Path = path;

                return entries;
            }
            finally
            {
                Monitor.Exit(_channels);
            }
        }

        /// <summary>
        /// Returns true with the rebuilt path when today's automatic log name differs, ignoring
        /// case, from the current file name. For example, after midnight the date part of the name
        /// changes. Replace swaps every occurrence of the old name in the full path.
        /// </summary>
        public bool CheckLogDateChange(out string logPath)
        {
            logPath = _logAuto.Path;

            if (string.IsNullOrEmpty(logPath))
                return false;

            string newName = CreateFileName();
            string oldname = Path.GetFileName(logPath);

            if (!string.IsNullOrWhiteSpace(oldname))
            {
                if (string.Compare(oldname, newName, true) != 0) // real file name change
                {
                    logPath = logPath.Replace(oldname, newName);                    
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// The name is the date in yyyy-MM-dd form plus either the current part number or every
        /// channel's registry name followed by an underscore. For example, part P1 gives
        /// "AutoLog_P1(&lt;date&gt;).fvdb", and channels named A and B with no part give
        /// "AutoLog_A_B_(&lt;date&gt;).fvdb". It throws when there are no channels, because the
        /// part number lookup reads channel 0.
        /// </summary>
        public string CreateFileName()
        {
            string logDate = DateTime.Now.ToString("yyyy-MM-dd");
            string currentpartNumber = GetCurrentPartNumber();

            if (!string.IsNullOrWhiteSpace(currentpartNumber))
            {
                return string.Format("AutoLog_{0}({1}){2}", currentpartNumber, logDate, ".fvdb");
            }
            else
            {
                StringBuilder builder = new StringBuilder();
                foreach (CfmChannel ch in this.Channels)
                {
                    builder.Append(ch.Registry.Name);
                    builder.Append("_");
                }

                return string.Format("AutoLog_{0}({1}){2}", builder.ToString(), logDate, ".fvdb");
            }
        }

        /// <summary>
        /// When the channel has a remote part object, its trimmed name wins; otherwise the profile
        /// name saved in the registry is used.
        /// </summary>
        public string GetCurrentPartNumber (int chanIndex = 0)
        {            
            if (this.Channels[chanIndex].CfmModel.IsCfmPartManagerSupported)
            {
                if (this.Channels[chanIndex].RemoteCfmPartObject == null)
                {
                    return this.Channels[chanIndex].RegistryProfileName;
                }
                else
                {
                    return this.Channels[chanIndex].RemoteCfmPartObject.ProfileName.Trim();
                }
            }
            else
            {
                return this.Channels[chanIndex].RegistryProfileName;
            }
        }

        /// <summary>
        /// Returns true only when the disk is low and fewer than 10000 bytes are left. Low but
        /// above that amount sets isDiskSpaceLow and still returns false, so logging may start.
        /// </summary>
        public bool IsDiskSpaceCritical (string path, out int percentRemaining, out bool isDiskSpaceLow, out bool isDiskSpaceCritical)
        {
            isDiskSpaceLow = false; isDiskSpaceCritical = false;
            long availableBytes, totalByates;
            if (this._logAuto.IsLowDiskSpace(path, out percentRemaining, out availableBytes, out totalByates))
            {
                isDiskSpaceLow = true;

                if (availableBytes < 10000L)
                {
                    isDiskSpaceCritical = true;
                    return true;                  
                }
            }
            return false;
        }

        public void LogStart(string path)
        {
            int percentRemaining;
            bool isDiskSpaceLow;
            bool isDiskSpaceCritical;
            this.LogStart(path, null, out percentRemaining, out isDiskSpaceLow, out isDiskSpaceCritical, false);
        }

        public bool LogStart(string path, CfmChannel cfmChan, out int percentRemaining, out bool isDiskSpaceLow, out bool isDiskSpaceCritical, bool isInteropOwner = false)
        {
            this.IsInteropOwner = isInteropOwner;

            // Cleared before each start. The validation and automatic starts do the same.
            CfmDbLog.IsNoClass = false;
            // A critical disk returns false before anything changes: no header, no logger restart,
            // no state change.
            if (this.IsDiskSpaceCritical(path, out percentRemaining, out isDiskSpaceLow, out isDiskSpaceCritical))
                return false;

            // The header is filled before Start so that WriteHeader writes the current device and
            // part data.
            SetHeader(cfmChan, this._logger.LogHeaderObject);

            _logger.Path = path;
            // Stop before Start restarts a logger that was already running on the new path.
            _logger.Stop();
            _logger.Start();
            _logger.WriteHeader();

            _registry.LogPath = path;
            _registry.Save();

            UpdateState(CfmLogState.Logging);
            return true;
        }

        /// <summary>
        /// Like LogStart, but for the automatic log: it returns nothing and does not change the log
        /// state, so LogStateChanged is not raised.
        /// </summary>
        public void AutoLogStart(string path, CfmChannel cfmChan, out int percentRemaining, out bool isDiskSpaceLow, out bool isDiskSpaceCritical)
        {
            CfmDbLog.IsNoClass = false;
            if (this.IsDiskSpaceCritical(path, out percentRemaining, out isDiskSpaceLow, out isDiskSpaceCritical))
                return;

            SetHeader(cfmChan, _logAuto.LogHeaderObject);

            _logAuto.Path = path;
            _logAuto.Stop();
            _logAuto.Start();
            _logAuto.WriteHeader();

            _registry.AutoLogPath = path;
            _registry.Save();
        }

        public void AutoLogStop()
        {
            if (_logAuto != null)
            {
                _logAuto.Stop();
            }
        }

        public void ValidationLogStart(string path, CfmChannel cfmChan, out int percentRemaining, out bool isDiskSpaceLow, out bool isDiskSpaceCritical)
        {
            CfmDbLog.IsNoClass = false;

            // always overwrite the existing validation log
            string directory = System.IO.Path.GetDirectoryName(path);
            // The extension is always replaced: "dir/val.csv" becomes "dir/val.fvdb".
            string fileName = System.IO.Path.GetFileNameWithoutExtension(path);
            path = System.IO.Path.Combine(directory, fileName + ".fvdb");

            try
            {
                // The existing validation log is deleted so that each run starts a new file.
                if (System.IO.File.Exists(path))
                {
                    System.IO.File.Delete(path);
                }
            }
            catch (Exception)
            {
                // If the first delete fails, a garbage collection and a 500 ms wait give the
                // previous handles a chance to close before one retry; a second failure propagates
                // to the caller.
                GC.Collect();
                Thread.Sleep(500);
                System.IO.File.Delete(path);
            }



            // Checked after the delete, so on a critical disk the old file is already gone and no
            // new logger is created.
            if (this.IsDiskSpaceCritical(path, out percentRemaining, out isDiskSpaceLow, out isDiskSpaceCritical))
                return;

            // A new logger is created for each run, and unlike the other two it is not wired to
            // DiskFull.
            _logValidation = new CfmDbLog (this, string.Empty);
            SetHeader(cfmChan, _logValidation.LogHeaderObject);

            _logValidation.Path = path;
            _logValidation.Stop();
            _logValidation.Start();
            _logValidation.WriteHeader();
        }

        public void ValidationLogStop()
        {
            this.IsTermValidation = false;
            CloseValidationLogger();
        }

        /// <summary>
        /// Leaves the header unchanged when device settings are missing. The date stamp uses the
        /// "yyyy-MMM-dd h:mm tt" pattern, and the software version comes from the entry assembly.
        /// </summary>
        private void SetHeader(CfmChannel cfmChan, LogHeader header)
        {
            if (_memory != null && _memory.DeviceSettings != null)
            {
                header.DateStamp = DateTime.Now.ToString("yyyy-MMM-dd h:mm tt");
                header.FirmwareVersion = _memory.DeviceSettings.Firmware;

                header.PartNumber = cfmChan != null ? cfmChan.RegistryProfileName : "";
                header.ProductID = Memory.DeviceSettings.ProductID.ToString();
                header.ProtocolVersion = Memory.DeviceSettings.ProtocolVersion.ToString(); ;

                System.Version v = Assembly.GetEntryAssembly().GetName().Version;
                header.SoftwareVersion = v.ToString();
            }
        }

        /// <summary>
        /// Clears the saved path only when clearpath is set, changes the state to Off, and removes
        /// the log-line decorators from every trend. The manual logger is stopped unless it is
        /// already off. The automatic and validation logs keep running.
        /// </summary>
        public void LogStop(bool clearpath, bool isInteropOwner = false)
        {
            if (clearpath)
            {
                _registry.LogPath = null;
                _registry.Save();
            }

            UpdateState(CfmLogState.Off);

            lock (_channels)
            {
                foreach (CfmChannel c in _channels)
                {
                    foreach (TrendGraph t in c.Trends)
                        t.Decorators -= TrendGraphDecorators.DrawLogLine;
                }
            }
            if (_logger.State != LogState.Off)
            {
                _logger.Stop();
            }

        }

        /// <summary>
        /// Resume continues an existing file rather than restarting it, and the path is saved to
        /// the registry before the state changes to Logging.
        /// </summary>
        public void LogAppend(string path)
        {
            _logger.Path = path;
            _logger.Resume();

            _registry.LogPath = path;
            _registry.Save();

            UpdateState(CfmLogState.Logging);
        }

        /// <summary>
        /// Automatic counterpart of LogAppend; the log state is not changed.
        /// </summary>
        public void AutoLogAppend(string path)
        {
            _logAuto.Path = path;
            _logAuto.Resume();

            _registry.AutoLogPath = path;
            _registry.Save();
        }

        /// <summary>
        /// Comments are always written to the automatic log when it has a path. The manual log gets
        /// them only while its state is not Off.
        /// </summary>
        public void LogUpdateComments(params ILogComment[] entries)
        {
            string autoPath = _logAuto.Path;
            if (!String.IsNullOrEmpty(autoPath))
            {
                CfmDbLog.UpdateComments(autoPath, entries);
            }

            if (_state.LogState != CfmLogState.Off)
            {
                var path = _logger.Path;
                if (!String.IsNullOrEmpty(path))
                {
                    CfmDbLog.UpdateComments(path, entries);
                }
            }
        }

        /// <summary>
        /// The automatic log records every comment. The manual log records it only while the state
        /// is Logging, so Viewing and Off skip it.
        /// </summary>
        public void AppendComment(string comment, int classID, string className, byte channel)
        {
            _logAuto.Append(comment, classID, className, channel);

            if (_state.LogState == CfmLogState.Logging)
                _logger.Append(comment, classID, className, channel);
        }

        public string LogPath
        {
            get { return _logger.Path; }
        }

        /// <summary>
        /// When called from a worker thread, it re-posts itself to the UI control with BeginInvoke
        /// and returns at once. On the UI thread it raises LogStateChanged only on a real change
        /// and then stores the state.
        /// </summary>
        private void UpdateState(CfmLogState state)
        {
            if (CfmOps.Control != null && CfmOps.Control.InvokeRequired)
            {
                CfmOps.Control.BeginInvoke(new Action<CfmLogState>(UpdateState), state);
            }
            else
            {
                if (_state.LogState != state)
                {
                    if (LogStateChanged != null)
                        LogStateChanged(this, state);
                }
                _state.LogState = state;
            }
        }

        /// <summary>
        /// Method that resets the device to its default settings
        /// </summary>
        /// <param name="data"> Reset data to send to the device </param>
        /// <returns> Return True if the reset command is successfully processed by the device </returns> 
        public Boolean ResetToDefaults(String data)
        {
            // The timeout is read before the try block, so a null Connection throws to the caller.
            // The doubled timeout (2000 ms becomes 4000 ms) is restored in finally on every path.
            int restoreTimeout = Connection.ReceiveTimeout;

            try
            {                
                Connection.ReceiveTimeout *= 2;
                Instruction inst = InstructionGenerator.ResetDefaults (data);

                return CommHandlers.Process (this.Connection, inst);
            }
            catch { }
            finally
            {
                Connection.ReceiveTimeout = restoreTimeout;
            }

            return false;
        }


        /// <summary>
        /// Method that initiates Auto Gain on a device
        /// </summary>
        /// <param name="channelNumber"> Channel number to perform this about </param>
        /// <returns> Return True if the AutoGain is successfully output to the device </returns> 
        public Boolean SetAutoGainEnable(int channelNumber)
        {
            // With no connection the saved timeout stays 0; the doubling line then throws, the
            // catch swallows it, and the method returns false.
            int restoreTimeout = 0;
            if (Connection != null)
                restoreTimeout = Connection.ReceiveTimeout;
            try
            {
                Connection.ReceiveTimeout *= 2;
                Instruction inst = InstructionGenerator.EnableAutoGain(channelNumber);
                if (CommHandlers.Process(this.Connection, inst))
                {
                    SpecialFuncResponse response = inst.Tag as SpecialFuncResponse;
                    if (response != null)
                    {
                        // The device replies with a special-function message; only an Information
                        // type counts as success.
                        return response.MessageType == MessageType.Information;
                    }
                }
            }
            catch { }
            finally
            {
                if( Connection != null)
                    Connection.ReceiveTimeout = restoreTimeout;
            }

            return false;
        }

        /// <summary>
        /// Method to initiate the final phase of Auto Gain using already gathered Auto Gain data
        /// </summary>
        /// <param name="channelNumber">Channel number to perform operation</param>
        /// <returns> True if entire operation is successful, False if any portion of it fails </returns>
        public Boolean SetAutoGainProcess(int channelNumber)
        {
            // Same timeout handling and success test as SetAutoGainEnable, for the second auto
            // gain phase.
            int restoreTimeout = 0;
            if( Connection != null )
                restoreTimeout = Connection.ReceiveTimeout;
            try
            {
                Connection.ReceiveTimeout *= 2;
                Instruction inst = InstructionGenerator.ProcessAutoGain(channelNumber);
                if (CommHandlers.Process(this.Connection, inst))
                {
                    SpecialFuncResponse response = inst.Tag as SpecialFuncResponse;
                    if (response != null)
                    {
                        return response.MessageType == MessageType.Information;
                    }
                }
            }
            catch { }
            finally
            {
                if( Connection != null )
                    Connection.ReceiveTimeout = restoreTimeout;
            }

            return false;
        }

        /// <summary>
        /// Function that actually sends the RealtimeStart command and verifies success.
        /// Required to break off on another thread to prevent hanging when trying to enter RealtimeMode 
        /// when already in LearnMode
        /// </summary>
        /// <returns>The realtime info response, or null on failure</returns>
        public RealtimeInfoResponse SendRealtimeStart(int channel, int gain, int sampleTime, int triggerLevel)
        {
            // Always builds the serial form of the command, whatever ProtocolStyle says. The reply
            // must be a realtime info response, otherwise the result is null.
            try
            {
                Instruction inst = InstructionGenerator.StartRealtimeMode(ProtocolStyle.Serial, channel, gain, sampleTime, 1000, triggerLevel, 1);
                if (CommHandlers.Process(Connection, inst))
                {
                    if( inst.Tag == null)
                        return null;

                    return inst.Tag as RealtimeInfoResponse;
                }
            }
            catch
            {
            }

            return null;
        }

        /// <summary>
        /// Send an acknowledgment to continue Realtime Mode on the CFM device.
        /// </summary>
        /// <param name="samplesRemaining">Number of samples still to be received.</param>
        public void SendRealtimeAck(uint samplesRemaining)
        {
            // Sent directly with SendPacket: no reply is awaited, and exceptions are not caught
            // here.
            var instructionAck = InstructionGenerator.RealtimeAcknowledgment(ProtocolStyle.Serial, samplesRemaining);
            this.Connection.SendPacket(instructionAck.Command);
        }

        /// <summary>
        /// Function to send RealtimeEnd Command and verify success
        /// </summary>
        /// <returns>True if the command was processed successfully</returns>
        public Boolean SendRealtimeEnd()
        {
            // Returns whether the exit command was processed; exceptions give false.
            try
            {
                Instruction inst = InstructionGenerator.ExitRealtimeMode(ProtocolStyle.Serial);
                return CommHandlers.Process(Connection, inst);
            }
            catch{ }
            return false;
        }
        #endregion SEND/RECEIVE

        #region FEATURE KEY
        /// <summary>
        /// Reads the device ID.
        /// </summary>
        /// <param name="keyCmd"> Type of command to send to the CFM 2101, 2102 and 2103 </param>
        /// <returns> The ID payload, or null on failure </returns>
        public String GetCfmID(KeyControl keyCmd)
        {         
            try
            {
                // A failed exchange shows a message box to the user. A reply that is not a key
                // control response gives null without any message.
                IKeyControlData keyData = FeatureKeyControlData.Default;
                keyData.KeyCommand = keyCmd;

                ProcessError erro;
                Instruction inst = InstructionGenerator.ReadKeyControlData(keyData.ToString());

                if (CommHandlers.Process(Connection, inst, out erro))
                {
                    if (inst.Tag == null)
                        return null;

                    KeyControlResponse response = inst.Tag as KeyControlResponse;
                    if (response != null)
                    {
                        return response.KeyControlData.Payload;
                    }
                }
                else
                {
                    CfmMessages.CustomMessageBox("Failed to get CPU ID. Please try again", "GetCpuID", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            catch { }

            return null;
        }

        /// <summary>
        /// Writes a newly generated device ID.
        /// </summary>
        /// <param name="keyCmd"> Type of command to send to the CFM 2101, 2102 and 2103 </param>
        /// <returns> The ID payload returned by the device, or null on failure </returns>
        public String SetCfmID(KeyControl keyCmd)
        {
            try
            {
                IKeyControlData keyData = FeatureKeyControlData.Default;
                keyData.KeyCommand = keyCmd;

                // A new GUID in its standard 36-character hyphenated form, in upper case, becomes
                // the ID payload.
                keyData.Payload = Guid.NewGuid().ToString().ToUpper();

                ProcessError erro;
                Instruction inst = InstructionGenerator.WriteKeyControlData(keyData.ToString());

                if (CommHandlers.Process(Connection, inst, out erro))
                {
                    if (inst.Tag == null)
                        return null;

                    KeyControlResponse response = inst.Tag as KeyControlResponse;
                    if (response != null)
                    {
                        return response.KeyControlData.Payload;
                    }
                }
                else
                {
                    CfmMessages.CustomMessageBox("Failed to set CPU ID. Please try again", "SetCpuID", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            catch { }

            return null;
        }

        /// <summary>
        /// Reads the feature key state.
        /// </summary>
        /// <returns> Returns the state of the key </returns>
        public int GetFeatureSate()
        {
            // -1 stands for failure, whether from a failed exchange, a missing reply or an
            // exception.
            int state = -1;

            try
            {
                IKeyControlData keyData = FeatureKeyControlData.Default;
                keyData.KeyCommand = KeyControl.GetKeyState;

                ProcessError erro;
                Instruction inst = InstructionGenerator.ReadKeyControlData(keyData.ToString());

                if (CommHandlers.Process(Connection, inst, out erro))
                {
                    if (inst.Tag == null)
                        return -1;

                    KeyControlResponse response = inst.Tag as KeyControlResponse;
                    if (response != null)
                    {
                        // Only the low eight bits of the key features are kept, so a successful
                        // result is between 0 and 255.
                        state = (byte)response.KeyControlData.KeyFeatures;
                    }
                }
                else
                {
                    CfmMessages.CustomMessageBox("Failed to get Feature Sate. Please try again", "GetFeatureSate", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            catch { }

            return state;
        }

        /// <summary>
        /// Reads the key code for a feature.
        /// </summary>
        /// <param name="getKeyCode"> Key command to send </param>
        /// <param name="feature"> Feature whose key code is requested </param>
        /// <returns> The first eight characters of the key code, or null on failure </returns>
        public String GetKeyCode(KeyControl getKeyCode, KeyFeature feature)
        {
            try
            {
                IKeyControlData keyData = FeatureKeyControlData.Default;
                keyData.KeyCommand = getKeyCode;
                keyData.KeyFeatures = feature;


                ProcessError erro;
                Instruction inst = InstructionGenerator.ReadKeyControlData(keyData.ToString());

                if (CommHandlers.Process(Connection, inst, out erro))
                {
                    if (inst.Tag == null)
                        return null;

                    KeyControlResponse response = inst.Tag as KeyControlResponse;
                    if (response != null)
                    {
                        // Only the first eight characters are returned; a shorter payload makes
                        // Substring throw, which gives null.
                        return response.KeyControlData.Payload.Substring(0, 8);
                    }
                }
                else
                {
                    CfmMessages.CustomMessageBox("Failed to get Key Code. Please try again", "GetKeyCode", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            catch { }

            return null;
        }

        /// <summary>
        /// Writes a key code for a feature.
        /// </summary>
        /// <param name="keyCodeToSet"> Description must match format as defined by the Key Control Command Protocol</param>
        /// <returns> True if the interface setting was set successfully </returns>
        public Boolean SetKeyCode(String keyCodeToSet, KeyControl enterKeyCode, KeyFeature feature)
        {

            try
            {
                IKeyControlData keyData = FeatureKeyControlData.Default;
                keyData.KeyCommand = enterKeyCode;
                keyData.KeyFeatures = feature;

                // Pads the code on the right with '0' to 36 characters: "AB12" gets 32 zeros after
                // it. A longer code is sent unchanged.
                keyData.Payload = keyCodeToSet.PadRight(36, '0');

                ProcessError erro;
                Instruction inst = InstructionGenerator.WriteKeyControlData(keyData.ToString());

                if (CommHandlers.Process(Connection, inst, out erro))
                {
                    if (inst.Tag == null)
                        return false;

                    // Success only needs a key control response of any content; the payload is not
                    // checked.
                    if (inst.Tag is KeyControlResponse)
                    {
                        return true;
                    }
                }
                else
                {
                    CfmMessages.CustomMessageBox("Failed to set Key Code. Please try again", "SetKeyCode", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            catch { }

            return false;
        }
        #endregion

        public void Translate(ResourceManager resources, CultureInfo culture)
        {
            // The channel list is locked so that channels cannot be added or removed while each
            // one is translated.
            lock (_channels)
            {
                foreach (CfmChannel c in _channels)
                    c.Translate(resources, culture);
            }
        }

        #region CALLBACK
        protected override void OnObjectParsed(object sender, object obj)
        {
            // Responses are ignored when there are no channels or when the model is not connected.
            if (_channels.Count == 0 || !Connected)
                return;

            // Stays -1 unless a recognised response names a channel, so the per-channel dispatch
            // near the end is skipped for responses that belong to no channel. When a response
            // matches more than one type, the last type checked sets the channel.
            int channel = -1; //  Should not be 1, bad for channel.
            try
            {
                // receiving curve data so process it.
                var crv = obj as BinaryCurveResponse;
                if (crv != null)
                {
                    channel = crv.Channel;
                    // Receiving curve data counts as proof of a live connection.
                    TriggerPollStatusEvent(PollStatus.Connected);

                    if (channel >= 1 && channel <= _channels.Count)
                    {
                        _channels[channel - 1].SetMode(crv.Mode, true);
                    }
                }
                var csr = obj as ChannelSettingsResponse;
                // Only channel settings replies carrying the "PF" command are routed to a channel
                // here; other commands fall through.
                if (csr != null && csr.Header.Command == "PF")
                {
                    channel = csr.Settings.Channel;

                    if (channel >= 1 && channel <= _channels.Count)
                    {
                        _channels[channel - 1].IncomingParse(csr);
                    }
                }

                var cfmIP = obj as CfmIPSettingsResponse;
                if (cfmIP != null)
                {
                    _memory.CfmIPSettings = cfmIP.Settings;

                    // A pending IP address means the device is about to change its network
                    // settings, so subscribers are told the connection will close.
                    if (cfmIP.Settings.IpState == Protocol.IpSate.PendingIP)
                    {
                        if (NetworkStatusChanged != null)
                            NetworkStatusChanged(_memory.CfmIPSettings, NetworkState.Close);
                    }
                }

                var prtr = obj as CfmPartManagerResponse;
                if (prtr != null)
                {
                    switch (prtr.PartNumberInfo.Command)
                    {
                        case PMCommand.ReadAll:
                        {
                            // Entries with profile index 0xFF or with "<NONE>" in the name are not
                            // added to the part list.
                            if (prtr.PartNumberInfo.ProfileIndex != 0xFF && prtr.PartNumberInfo.ProfileName.IndexOf("<NONE>") == -1)
                                _cfmPartNumberList.Add(prtr.PartNumberInfo);

                            break;
                        }
                        case PMCommand.ReadCurrent:
                        case PMCommand.Load:
                        case PMCommand.Rename:
                        {
                            string profileName = prtr.PartNumberInfo.ProfileName;

                            // Current, load and rename replies all report the device's active part
                            // name to subscribers.
                            if (PartNameUpdated != null)
                                PartNameUpdated(prtr.PartNumberInfo);
                            
                            break;
                        }
                    }
                }

                var ifcr = obj as InterfaceSettingsResponse;
                if (ifcr != null)
                {
                    channel = ifcr.Channel;

                    if (channel >= 1 && channel <= _channels.Count)
                    {
                        _channels[channel - 1].IncomingParse(ifcr);
                    }
                }

                var dsr = obj as DeviceSettingsResponse;
                if ( dsr != null )
                {
                    // Settings from an unknown product are ignored, so they cannot overwrite a
                    // valid cache.
                    if (dsr.Settings.ProductID != ProductId.Unknown)
                    {
                        _memory.DeviceSettings = dsr.Settings;

                        foreach (CfmChannel c in _channels)
                        {
                            // update the UPLOAD parameteres, in case
                            // they don't match this CFM.
                            c.TriggerObjectParsed(obj);
                        }
                    }
                }
                var ir = obj as InputSettingsResponse;
                if (ir != null)
                {
                    _memory.InputSettings = ir.Settings;
                }

                var or = obj as OutputSettingsResponse;
                if (or != null)
                {
                    _memory.OutputSettings = or.Settings;
                }

                // Checks the 1-based channel range: a response for channel 2 with only one channel
                // is not routed to any channel.
                if (channel >= 1 && channel <= _channels.Count)
                {
                    _channels[channel - 1].TriggerObjectParsed(obj);
                }

                if (NewDataResponseArrived != null)
                    NewDataResponseArrived(obj);

                // The rest of the work touches UI state, so when this runs on a worker thread it
                // is posted to the UI control.
                if (CfmOps.Control != null && CfmOps.Control.InvokeRequired)
                {
                    CfmOps.Control.BeginInvoke(new Action<object>(OnObjectParsedInvoked), obj);
                }
                else
                {
                    OnObjectParsedInvoked(obj);
                }
            }
            catch { }
        }

        /// <summary>
        /// Runs on the UI thread. For curve responses it updates the channel's mode, learn tracking
        /// and display; for channel settings it passes the reply to its channel.
        /// </summary>
        private void OnObjectParsedInvoked (object obj)
        {
            int channel = -1; //  Should not be 1, bad for channel.
            try
            {
                // receiving curve data so process it.
                var crv = obj as ICurveResponse;
                var csr = obj as ChannelSettingsResponse;

                if (crv != null)
                {
                    // Each curve pauses polling and restarts the idle countdown.
                    OnNewImageArrival(this, this);

                    channel = crv.Channel;

                    if (channel >= 1 && channel <= _channels.Count)
                    {
                        uint cycleCount = 0;
                        // Only messages with index '4' carry counters. Their sum is the cycle
                        // count, for example 2 gross + 1 sigma + 10 pass = 13; every other message
                        // gives 0.
                        if (crv.MsgIndex == '4')
                        {
                            cycleCount = (crv.CtrFailGross + crv.CtrFailSigma + crv.CtrPass);
                        }

                        var channel0 = _channels[channel - 1];
                        bool isVeryLast = false;

                        channel0.Memory.Mode = crv.Mode;

                        if (channel0.Memory.Mode == Mode.Setup)
                        {
                            channel0.ClearModeDecorators();
                        }
                        else if (channel0.Memory.Mode == Mode.Learn)
                        {
                            // Marks that a learn is running, so the next Setup curve can be
                            // recognised as the end of that learn.
                            channel0.IsLearnStarting = true;
                        }

                        // The first Setup curve after a Learn curve ends the learn: the flag is
                        // cleared, the mode is redrawn once, and the learned features are erased.
                        // For example, Learn, Learn, Setup resets the learned memory on the third
                        // curve only.
                        if (channel0.IsLearnStarting && channel0.Memory.Mode == Mode.Setup)
                        {
                            channel0.IsLearnStarting = false;

                            channel0.SetMode(channel0.Memory.Mode, true);
                            isVeryLast = true;
                            // Erase any existing features for learning
                            channel0.ResetLearnedMemory();
                        }

                        // Triggers if you have curve data OR the cycle count has changed.
                        if (crv.Data != null || channel0.CycleCount != cycleCount)
                        {
                            // && binds tighter than ||, so the channel refresh runs when the data
                            // array is non-empty or the cycle count changed.
                            if (crv.Data != null && crv.Data.Length != 0 || channel0.CycleCount != cycleCount )
                            {
                                // update if needed...
                                channel0.TriggerObjectParsedInvoked(obj);
                            }

                            channel0.IncomingParseInvoked(crv);
                            channel0.TriggerPopupObjectParsedInvoked(crv);
                        }

                        // Redraws the mode unless the channel ignores drawing or the redraw
                        // already happened at the end of a learn.
                        if (!channel0.IgnoreDraw && !isVeryLast)
                        {
                            channel0.SetMode(channel0.Memory.Mode, true);
                        }
                    }
                }

                var csr0 = obj as ChannelSettingsResponse;
                // Channel settings are routed by the channel number inside the settings, using the
                // same 1-based range check.
                if (csr != null)
                {
                    channel = csr0.Settings.Channel;

                    if (channel >= 1 && channel <= _channels.Count)
                    {
                        _channels[channel - 1].IncomingParseInvoked(csr0);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Signature of LaunchCfmPartManagerNow; this class declares the event but never raises it.
        /// </summary>
        public delegate bool LaunchCfmPartManager (object obj);

        public delegate void PartNameUpdate(ICfmPartManager prt);

        public delegate void PartNameStringUpdate(string partNumber, int channel);

        /// <summary>
        /// Receives the IP settings (null unless the status is Ready, when ReadId raises it)
        /// together with the new network state.
        /// </summary>
        public delegate void NetworkStatus (ICfmIPSettings ips, NetworkState status);

        public delegate void NewDataReponse (object obj);

        /// <summary>
        /// Set by callers. It decides whether VerifyDeleteCfmPartNumber checks the device and
        /// whether GetCurrentPartNumber asks the remote part object.
        /// </summary>
        public bool IsCfmPartManagerSupported { get; set; }       
        #endregion
    }

}
