///
/// This is the interface of the CFM connect to the QpmControlUnit. 
///
namespace Talrenix.QpmToCfm.Interface
{
    using Talrenix.Cfm.Protocol;
    using Talrenix.CfmDevice;
    using Talrenix.Communications;
    using System;
    using System.IO;
    using System.Net;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    /// <summary>
    /// Singleton wrapper around one CFM device and its unit model. It forwards connection and data
    /// events to the host and turns curve responses into production counts. It reads and writes the
    /// QPM link settings of a channel, keeping the last settings that were read or written back
    /// successfully.
    /// </summary>
    [Guid("FB9D0BE8-D867-4CE7-B3BC-6A676107369C")]
    public sealed class CfmInterface
    {
       
        /// <summary>
        /// The third argument is optional, and AlertCfmShutdown never passes it, so subscribers
        /// always receive false for it from that path.
        /// </summary>
        public delegate void CfmChannelEvent(int chanIndex, bool value, bool isIOModuleCfm = false);
        public delegate void DiskSpaceLow(int spaceFree);
        public delegate void DiskSpaceCritical(int spaceFree);
        public delegate void CfmMode(int chanIndex, bool isLearnMode);

        public event DiskSpaceLow Event_DiskSpaceLow;

        public event DiskSpaceCritical Event_DiskSpaceCritical;

        public event CfmChannelEvent CfmShutdownAlert;

        public event TalrenixCfmUnit.ConnectionStateChanged ConnectStateChanged;

        public event TalrenixCfmUnit.ConnectionEstablished ConnectEstablished;

        /// <summary>
        /// Raised for every response the model reports, not only curve responses, with the shared
        /// _prodCnt object as the second argument.
        /// </summary>
        public event TalrenixCfmUnit.NewCfmDataArrived NewCfmCycleData;

        /// <summary>
        /// Raised with the profile name string as the sender and null event arguments.
        /// </summary>
        public event EventHandler UpdateProfile;

        /// <summary>
        /// Raised with the boxed QPMMode value as the sender, and only after a mode write succeeds.
        /// </summary>
        public event EventHandler QPMModeChange;

        /// <summary>
        /// Raised only when the learn flag of a curve response differs from the flag of the
        /// previous curve response, whatever channel it came from.
        /// </summary>
        public event CfmMode CfmLearnModeChanged;

        
        /// <summary>
        /// Both fields are set together on the first InitInterfaceInstance call. GetChannelCdaLimit
        /// dereferences _cfmUnit without a check, so initialization must come first.
        /// </summary>
        private TalrenixCfmUnit _cfmUnit = null;
        private CfmDevice _cfmDevice = null;
        /// <summary>
        /// The same instance is passed to every NewCfmCycleData call and overwritten in place, so a
        /// subscriber that keeps the reference sees the values of later responses.
        /// </summary>
        private CfmProdCounts _prodCnt = new CfmProdCounts();

        /// <summary>
        /// The three disk properties are written only by StartLogger.
        /// </summary>
        public bool IsDiskLow { get; private set; } = false;
        public bool IsDiskCritical { get; private set; } = false;
        public int DiskSpaceRemaining { get; private set; } = 0;
        public bool IsDeviceConnected
        {
            get
            {
                // False before InitInterfaceInstance, because _cfmUnit is still null.
                return (_cfmUnit != null && _cfmUnit.Model != null && _cfmUnit.Model.Connected);
            }
        }

        /// <summary>
        /// Set once the requests in ReadAllCfmSettingsCurve have been issued, not when answers
        /// arrive; nothing here resets it.
        /// </summary>
        public bool IsCurvesSettingsReceived { get; private set; } = false;

        /// <summary>
        /// Holds the last non-null settings returned by a read or write. All the SetQpmCfmCtrl
        /// overloads, LockPress and UnlockForSampling return false while it is null.
        /// OnNewDataResponseArrived also reads IncludeLearnCycles from it.
        /// </summary>
        public IQpmLinkControl QpmCfmLinkSettings { get; private set; } = null;

        /// <summary>
        /// Good plus Fail of the last response that was counted, or 0 when the counters did not
        /// change or the cycle was excluded.
        /// </summary>
        public uint ProductionCount { get; private set; } = 0;

        /// <summary>
        /// Sum of the counters of the previous curve response, used to tell a new cycle from a
        /// repeated one.
        /// </summary>
        private uint _lastTotal = 0;
        /// <summary>
        /// Learn flag of the previous curve response. It starts false, so the first Learn response
        /// raises CfmLearnModeChanged.
        /// </summary>
        private bool _prevMode = false;

        /// <summary>
        /// Defaults used by Connect and ConnectionString until the first InitInterfaceInstance call
        /// that creates the device replaces them.
        /// </summary>
        private int _tcpPort = 2101;
        private string _cfmIP = "10.10.10.9";

        public string CFMProfileName { get; set; }

        public BinaryCurveResponse CurrentCurveResp { get; set; } = null;

        public string ConnectionString()
        {
            // Builds "ip:port" from the same two fields that Connect uses.
            return string.Format("{0}:{1}", _cfmIP, _tcpPort);
        }

        #region Singleton Instance.
        /// <summary>
        /// Eagerly created static instance; with the private constructor, every caller shares one
        /// set of fields and event subscriptions.
        /// </summary>
        private static readonly CfmInterface _instance = new CfmInterface();
        private CfmInterface() { }
        public static CfmInterface Instance
        {
            get
            {
                return _instance;
            }
        }
        #endregion


        /// <summary>
        /// Called by host to get away thread issues in AX.
        /// </summary>
        /// <param name="tcpPort"></param>
        public CfmDevice InitInterfaceInstance(string cfmIP, int tcpPort, out Exception exErr)
        {
            exErr = null;
            try
            {
                // Changes the current directory for the whole process to the application base
                // directory, so relative paths resolve there rather than against the host's
                // directory.
                Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);

                // Only the first call builds the device. Later calls return the existing device
                // and ignore the new IP and port.
                if (_cfmDevice == null)
                {
                    _cfmDevice = new CfmDevice(out TalrenixCfmUnit ut);
                    _cfmUnit = ut;
                    // Handlers are attached once here and detached in Dispose.
                    _cfmUnit.ConnectStateChanged += OnConnectStateChanged;
                    _cfmUnit.ConnectEstablished += OnConnectEstablished;
                    _cfmUnit.Model.NewDataResponseArrived += OnNewDataResponseArrived;

                    // start polling seems to give a hiccup when run from Excel...
                    _cfmUnit.Model.StopConnPolling();
                    // The interval is changed while polling is stopped and takes effect when
                    // polling restarts on the next line.
                    _cfmUnit.Model.PollingRestartInsterval = 10000;
                    _cfmUnit.Model.StartConnPolling();

                    // Subscribes to a static library event; the handler does nothing.
                    Cfm.Library.CommHandlers.ChecksumFailed += OnCFM_ChecksumFailed;

                    // drag drop part into Autoprofiler...
                    Cfm.Library.AutoProfiler.Add(ut.Model);
                    // The address is stored only after every setup step above completed without
                    // throwing.
                    _tcpPort = tcpPort;
                    _cfmIP = cfmIP;
                }
                // Returns the device on success. On an exception, null is returned and the
                // exception is handed back through exErr instead of being thrown.
                return _cfmDevice;  // finish..
            }
            catch (Exception ex)
            {
                exErr = ex;
            }
            return null;
        }

        public void UpdateProfileDisplay(string name = null)
        {
            // The name is passed as the sender, which is how UpdateProfile subscribers receive it.
            UpdateProfile?.Invoke(name, null);
        }

        public void AlertCfmShutdown(int cfmChannelIndex, bool isActive = true)
        {

                CfmShutdownAlert?.Invoke(cfmChannelIndex, isActive);


        }

        private void OnCFM_ChecksumFailed(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Example: a use-mode response with CtrPass 10, CtrFailGross 1 and CtrFailSigma 2 gives a
        /// total of 13. If the previous total was 12, Good becomes 10, Fail becomes 3 and
        /// ProductionCount becomes 13. If the same counters arrive again, ProductionCount becomes
        /// 0.
        /// </summary>
        private void OnNewDataResponseArrived(object response)
        {
            // Cleared first, so non-curve responses and uncounted cycles report IsNewData false.
            _prodCnt.IsNewData = false;
            if (response is BinaryCurveResponse resp)
            {
                CurrentCurveResp = resp;
                // Converts the device's 1-based channel to the 0-based index used everywhere else;
                // channel 1 becomes 0.
                int chanIndx = resp.Channel - 1;
                _prodCnt.IsPassed = (resp.TestResult == TestResult.Pass);
                _prodCnt.IsLearning = (resp.Mode == Mode.Learn);

                if (_prevMode != _prodCnt.IsLearning)
                {
                    CfmLearnModeChanged?.Invoke(chanIndx, _prodCnt.IsLearning);
                    _prevMode = _prodCnt.IsLearning;
                }

                uint total = resp.CtrPass + resp.CtrFailGross + resp.CtrFailSigma;

                // Learn cycles are counted only when cached link settings exist and ask for them;
                // before any settings are read, learn cycles are excluded.
                if (!_prodCnt.IsLearning || (QpmCfmLinkSettings != null && QpmCfmLinkSettings.IncludeLearnCycles))
                {
                    // A zero total, such as after a counter reset, or an unchanged total gives no
                    // new counts.
                    if (total > 0 && _lastTotal != total)
                    {
                        _prodCnt.Good = resp.CtrPass;
                        _prodCnt.Fail = resp.CtrFailGross + resp.CtrFailSigma;
                        _prodCnt.Channel = chanIndx;
                        // IsNewData is set only if a subscriber exists at this moment, so it is
                        // never true when no one is listening.
                        if (NewCfmCycleData != null)
                            _prodCnt.IsNewData = true;
                        ProductionCount = _prodCnt.Good + _prodCnt.Fail;
                    }
                    else
                    {
                        ProductionCount = 0;
                    }
                }
                else
                {
                    ProductionCount = 0;
                }
                // Updated in every branch, so excluded learn cycles still move the baseline that
                // the next counted cycle is compared against.
                _lastTotal = total;
            }

            // Runs for non-curve responses too, passing whatever _prodCnt held from the last curve
            // response, with IsNewData false.
            NewCfmCycleData?.Invoke(response, _prodCnt);
        }

        public class CfmProdCounts
        {
            public int Channel { get;  set; }
            public uint Good { get;  set; } = 0;
            public uint Fail { get;  set; } = 0;
            /// <summary>
            /// Computed on each read from Good and Fail; it is not stored.
            /// </summary>
            public uint Total { get { return Good + Fail; } }

            public bool IsLearning { get;  set; }
            public bool IsNewData { get;  set; } 
            public bool IsPassed { get;  set; } 

            /// <summary>
            /// Resets only the counts; Channel and the three flags keep their values.
            /// </summary>
            public void Clear()
            {
                Good = 0;
                Fail = 0;
            }
        }


        /// <summary>
        /// This method must be called explicity to dispose CFM instance.
        /// </summary>
        public void Dispose()
        {
            // The library event is static, so it is detached even if the unit was never created.
            Talrenix.Cfm.Library.CommHandlers.ChecksumFailed -= OnCFM_ChecksumFailed;
            // Only _cfmDevice is cleared; _cfmUnit keeps its reference until a later
            // InitInterfaceInstance builds a new device and unit.
            if (_cfmUnit != null)
            {
                _cfmUnit.Model.ConnectionStateChanged -= OnConnectStateChanged;
                _cfmUnit.Model.NewDataResponseArrived -= OnNewDataResponseArrived;

                _cfmUnit.ConnectStateChanged -= OnConnectStateChanged;
                _cfmUnit.ConnectEstablished -= OnConnectEstablished;

                if (_cfmDevice != null)
                    _cfmDevice.Dispose();

                _cfmDevice = null;
            }
        }

        public void Connect()
        {
            // Does nothing when already connected. IPAddress.Parse throws FormatException if the
            // stored IP string is not a valid address.
            if (!IsDeviceConnected)
            {
                // Connect to selected IP...
                IPAddress ip = IPAddress.Parse(_cfmIP);
                var info = new ConnectionInfo(ip, _tcpPort, null);
                var connectOption = new ConnectEventArgs(ConnectionType.Ethernet, info);
                // Without InitInterfaceInstance the connection request is silently skipped.
                if (_cfmUnit != null)
                    _cfmUnit.DeviceForm.SetConnection(_cfmUnit.Model, connectOption);
            }
        }

        private void OnConnectStateChanged(object sender, Talrenix.Utilities.ConnectionStateEventArgs value)
        {
            // Forwards with the original sender, so host handlers see the unit rather than this
            // wrapper.
            ConnectStateChanged?.Invoke(sender, value);
        }

        private void OnConnectEstablished(object sender)
        {
            ConnectEstablished?.Invoke(sender);
        }

        /// <summary>
        /// Casting to float before dividing gives a fractional result: a stored limit of 125
        /// returns 12.5. It returns -1 when the index is too high or the channel has no settings
        /// yet.
        /// </summary>
        public float GetChannelCdaLimit(int channelIndex)
        {
            if (channelIndex < _cfmUnit.Model.Channels.Count)
            {
                if (_cfmUnit.Model.Channels[channelIndex].Memory.ChannelSettings != null)
                    return (float)_cfmUnit.Model.Channels[channelIndex].Memory.ChannelSettings.TolGcdaLimit / 10;
            }
            return -1;
        }
        /// <summary>
        /// On success, only IsDiskLow is updated and the low-space event may fire. On failure, the
        /// remaining space and both flags are stored and the critical event may fire. It returns
        /// false when offline or when the index is out of range.
        /// </summary>
        public bool StartLogger (int channelIndex, string logPath)
        {
            bool success = false;
            if (IsDeviceConnected)
            {
                if (channelIndex < _cfmUnit.Model.Channels.Count)
                {
                    if (_cfmUnit.Model.LogStart(logPath, _cfmUnit.Model.Channels[channelIndex], out int spaceFreeMB, out bool diskLow, out bool diskCritical))
                    {
                        success = true;
                        IsDiskLow = diskLow;
                        if (diskLow)
                        {
                            Event_DiskSpaceLow?.Invoke(spaceFreeMB);
                        }
                    }
                    else
                    {
                        DiskSpaceRemaining = spaceFreeMB;
                        IsDiskCritical = diskCritical;
                        IsDiskLow = diskLow;

                        if (diskCritical)
                        {
                            Event_DiskSpaceCritical?.Invoke(spaceFreeMB);
                        }
                    }
                }
            }

            return success;
        }
        /// <summary>
        /// True means only that the device was connected when LogAppend was called; the append
        /// itself is not checked.
        /// </summary>
        public bool StartLogAppend(string logPath)
        {
            bool success = false;
            if (IsDeviceConnected)
            {
                _cfmUnit.Model.LogAppend(logPath);
                success = true;
            }
            return success;
        }

        /// <summary>
        /// Reads live Cfm data. Fails if offline.
        /// </summary>
        /// <param name="channelIndex"></param>
        /// <returns></returns>
        public bool ReadLastCurve(int channelIndex, out ProcessError pe)
        {
            // The result comes only from the ReadCurve call for the use curve. It is false when
            // offline or when the index is out of range.
            bool success = false;
            pe = ProcessError.CfmNotConnected;
            if (IsDeviceConnected)
            {
                if (channelIndex < _cfmUnit.Model.Channels.Count)
                {
                    success = _cfmUnit.Model.Channels[channelIndex].ReadCurve(Mode.Use);
                }
            }
            return success;
        }

        /// <summary>
        /// Reads the Cfm settings and the learn and use curves of a channel.
        /// </summary>
        /// <param name="channelIndex"></param>
        /// <returns></returns>
        public void ReadAllCfmSettingsCurve(int channelIndex, out ProcessError pe)
        {
            // pe stays CfmNotConnected when offline or when the index is out of range. Results of
            // the individual reads are not inspected before pe becomes Ok.
            pe = ProcessError.CfmNotConnected;
            if (IsDeviceConnected)
            {
                if (channelIndex < _cfmUnit.Model.Channels.Count)
                {
                    // Channel settings are read first, then the device, input, output and
                    // interface settings, then both curves. The flag and pe are set after the
                    // requests are issued.
                    _cfmUnit.Model.Channels[channelIndex].ReadChannelSettings();
                    _cfmUnit.Model.ReadDeviceSettings();
                    _cfmUnit.Model.ReadInputSettings();
                    _cfmUnit.Model.ReadOutputSettings();
                    _cfmUnit.Model.Channels[channelIndex].ReadInterfaceSettings();

                    _cfmUnit.Model.Channels[channelIndex].ReadCurve(Mode.Learn);
                    _cfmUnit.Model.Channels[channelIndex].ReadCurve(Mode.Use);
                    IsCurvesSettingsReceived = true;
                    pe = ProcessError.Ok;
                }
            }
        }

        /// <summary>
        /// Retrun class in order to update changed values.
        /// </summary>
        /// <param name="channelIndex"></param>
        /// <returns></returns>
        public IQpmLinkControl ReadQpmCfmCtrlSettings(int channelIndex, out ProcessError pe)
        {
            // A failed or null read leaves the previously cached settings in place.
            IQpmLinkControl settings = null;
            pe = ProcessError.CfmNotConnected;
            if (IsDeviceConnected)
            {
                if (channelIndex < _cfmUnit.Model.Channels.Count)
                {
                    settings = _cfmUnit.Model.Channels[channelIndex].ReadQpmLinkControl(out ProcessError err);
                    pe = err;
                    if (settings != null)
                        QpmCfmLinkSettings = settings;
                }
            }
            return settings;
        }

        /// <summary>
        /// Retrun class in order to update changed values.
        /// </summary>
        /// <param name="settings"></param>
        /// <param name="channelIndex"></param>
        /// <returns></returns>
        public IQpmLinkControl WriteQpmCfmCtrlSettings(IQpmLinkControl settings, int channelIndex, out ProcessError pe)
        {
            // Unlike the read methods, this does not check IsDeviceConnected. Any exception from
            // the write, including one from a missing unit, is turned into a null result with pe
            // CfmNotConnected.
            IQpmLinkControl set = null;
            pe = ProcessError.CfmNotConnected;

            try
            {
                if (channelIndex < _cfmUnit.Model.Channels.Count)
                {
                    set = _cfmUnit.Model.Channels[channelIndex].WriteQpmLinkControl(settings, out ProcessError err);
                    pe = err;
                    // The cache takes the object returned by the device write, not the settings
                    // passed in.
                    if (set != null)
                        QpmCfmLinkSettings = set;
                }
            }
            catch (Exception)
            {
                pe = ProcessError.CfmNotConnected;
            }

            return set;
        }

        /// <summary>
        /// Every overload follows the same pattern: take Clone() of the cached settings, change one
        /// field and write it. The cache is replaced only when the write returns settings.
        /// Switching the mode to ON also clears the device and local counters.
        /// </summary>
        public bool SetQpmCfmCtrl(QPMMode state, int channelIndex, out ProcessError pe)
        {
            pe = ProcessError.CfmNotConnected;
            if (QpmCfmLinkSettings == null)
                return false;

            IQpmLinkControl set = QpmCfmLinkSettings.Clone();
            set.Mode = state;

            if (WriteQpmCfmCtrlSettings(set, channelIndex, out pe) != null)
            {
                if (state == QPMMode.ON)
                    ClearCounters(channelIndex);
                QPMModeChange?.Invoke(state, null);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns false without writing if no settings have been cached yet.
        /// </summary>
        public bool SetQpmCfmCtrl(QPMState state, int channelIndex, out ProcessError pe)
        {
            pe = ProcessError.CfmNotConnected;
            if (QpmCfmLinkSettings == null)
                return false;
            IQpmLinkControl set = QpmCfmLinkSettings.Clone();
            set.State = state;
            return (WriteQpmCfmCtrlSettings(set, channelIndex, out pe) != null);
        }

        public bool SetQpmCfmCtrl(QPMFailReset state, int channelIndex, out ProcessError pe)
        {
            pe = ProcessError.CfmNotConnected;
            if (QpmCfmLinkSettings == null)
                return false;
            IQpmLinkControl set = QpmCfmLinkSettings.Clone();
            set.FailReset = state;
            return (WriteQpmCfmCtrlSettings(set, channelIndex, out pe) != null);
        }

        public bool SetQpmCfmCtrl(QPMResetMethod state, int channelIndex, out ProcessError pe)
        {
            pe = ProcessError.CfmNotConnected;
            if (QpmCfmLinkSettings == null)
                return false;

            IQpmLinkControl set = QpmCfmLinkSettings.Clone();
            set.ResetMethod = state;
            return (WriteQpmCfmCtrlSettings(set, channelIndex, out pe) != null);
        }

        /// <summary>
        /// Sets the production count target on the cloned settings before writing.
        /// </summary>
        public bool SetQpmCfmCtrl(uint productionCountTarget, int channelIndex, out ProcessError pe)
        {
            pe = ProcessError.CfmNotConnected;
            if (QpmCfmLinkSettings == null)
                return false;
            IQpmLinkControl set = QpmCfmLinkSettings.Clone();
            set.ProdCountTarget = productionCountTarget;
            return (WriteQpmCfmCtrlSettings(set, channelIndex, out pe) != null);
        }

        /// <summary>
        /// Once written, the new cached value decides whether learn cycles count in
        /// OnNewDataResponseArrived.
        /// </summary>
        public bool SetQpmCfmCtrl(bool includeLearnCycles, int channelIndex, out ProcessError pe)
        {
            pe = ProcessError.CfmNotConnected;
            if (QpmCfmLinkSettings == null)
                return false;

            IQpmLinkControl set = QpmCfmLinkSettings.Clone();
            set.IncludeLearnCycles = includeLearnCycles;
            return (WriteQpmCfmCtrlSettings(set, channelIndex, out pe) != null);
        }

        /// <summary>
        /// Success is judged only by the ProcessError from the write, not by the returned settings.
        /// </summary>
        public bool LockPress(int channelIndex, bool lockPress = true)
        {
            ProcessError pe = ProcessError.Ok;

            if (QpmCfmLinkSettings == null)
                return false;

            IQpmLinkControl set = QpmCfmLinkSettings.Clone();
            // Locking sets Lock. Unlocking sets Release, not the state the device had before.
            set.State = (lockPress) ? QPMState.Lock : QPMState.Release;
            WriteQpmCfmCtrlSettings(set, channelIndex, out pe);
            return (pe == ProcessError.Ok);
        }

        /// <summary>
        /// A negative numSamples wraps when cast to uint; -1 becomes 4294967295.
        /// </summary>
        public bool UnlockForSampling(int channelIndex, int numSamples)
        {
            if (QpmCfmLinkSettings == null)
                return false;

            ProcessError pe = ProcessError.Ok;
            IQpmLinkControl set = QpmCfmLinkSettings.Clone();
            // If the channel is released, nothing is written and the method returns true, because
            // pe is still Ok.
            if (set.State != QPMState.Release)
            {
                set.State = QPMState.Measure;
                set.ProdCountTarget = (uint)numSamples;
                WriteQpmCfmCtrlSettings(set, channelIndex, out pe);
            }
            return (pe == ProcessError.Ok);
        }
        /// <summary>
        /// Short-circuit evaluation makes sure the channel list is indexed only when connected and
        /// the index is below the count.
        /// </summary>
        public bool SetCfmLearn(int channelIndex)
        {
            return (IsDeviceConnected && channelIndex < _cfmUnit.Model.Channels.Count &&
                    _cfmUnit.Model.Channels[channelIndex].Learn());
        }
        /// <summary>
        /// The displayed name drops directory and extension: "parts/A12.xml" shows as "A12". The
        /// profile is always loaded into channel 0. Exceptions are swallowed, and err keeps its
        /// last value. When offline, for example, the display shows "A12 failed to load! -
        /// InvalidDevice".
        /// </summary>
        public bool SetCfmPartNumber(string sPartName)
        {
            string sPN = Path.GetFileNameWithoutExtension(sPartName);
            var err = Cfm.Library.AutoProfiler.LoadProfileError.InvalidDevice;
            if (IsDeviceConnected)
            {             
                    try
                    {
                        err = Cfm.Library.AutoProfiler.LoadProfile(sPartName, _cfmUnit.Model, cfmChannel: 0, forceLoad: true, force: false);
                        if (err == Cfm.Library.AutoProfiler.LoadProfileError.Ok)
                        {                           
                            UpdateProfileDisplay(sPN);
                            return true;
                        }
                    }
                    catch
                    {
                        // Do nothing...
                    }
                
            }

            UpdateProfileDisplay(sPN + " failed to load! - " + err.ToString());
            return false;
        }
        /// <summary>
        /// Local counts are cleared only after the device reports that its own counters were
        /// cleared.
        /// </summary>
        public bool ClearCounters(int channelIndex)
        {
            if (IsDeviceConnected && channelIndex < _cfmUnit.Model.Channels.Count && _cfmUnit.Model.Channels[channelIndex].ClearCounters())
            {
                _prodCnt.Clear();
                return true;
            }
            return false;
        }
    }
}
