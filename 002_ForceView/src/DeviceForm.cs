/*
 * Runs one window in which a set of device channels are monitored, logged and configured. Each
 * CfmChannel gets a ChannelControl on its own tab, and tabs are sorted by device Id and then by
 * channel number. Tab 0 is kept for a tiled view that shows every channel at once. Model events
 * such as connection state, polling, log state and disk space are subscribed in AddChannel;
 * handlers that can run off the UI thread pass their work to it with Invoke or BeginInvoke before
 * changing controls. When a device comes online the form reads device, channel, calibration and
 * curve data, starts auto-logging and reopens the last log. The static Paths list stops one log
 * file from being opened twice.
 */
using Talrenix.Cfm.Imaging;
using Talrenix.Cfm.Library;
using Talrenix.Cfm.Protocol;
using Talrenix.Communications;
using Talrenix.Imaging;
using Talrenix.Cfm.PcControls;
using Talrenix.Utilities;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using ListView = System.Windows.Forms.ListView;
using Talrenix.PcControls;
using Talrenix.Cfm.Calibration;
using ForceView.Forms;

namespace ForceView
{
    public partial class DeviceForm : Form, ITranslatable
    {
        /// <summary>
        /// Raised with the free-space figure returned by a log start call when that call reports
        /// low disk space; subscribers are checked for null before each raise.
        /// </summary>
        public delegate void DiskSpaceLow(int spaceFree);
        public event DiskSpaceLow Event_DiskSpaceLow;

        /// <summary>
        /// Raised with the free-space figure when a log start call reports critical disk space.
        /// OnLogNew returns right after raising it on a failed start.
        /// </summary>
        public delegate void DiskSpaceCritical(int spaceFree);
        public event DiskSpaceCritical Event_DiskSpaceCritical;

        /// <summary>
        /// Signature used by RaiseEvent_PromptToConnect: the display name of the first unconnected
        /// channel and the list of connection options built by Program.GenerateConnectOptions.
        /// </summary>
        public delegate void PromptToConnect(string lpaName, List<CommConnection> connStrings);

        /// <summary>
        /// Both flags are overwritten after every log start attempt (new, auto, validation and the
        /// hourly date check), so they only reflect the latest attempt and are never combined
        /// across models.
        /// </summary>
        public bool IsDiskLow { get; set; }
        public bool IsDiskCritical { get; set; }

        /// <summary>
        /// Free space from the most recent log start. It is updated by the auto-log, date-check and
        /// validation paths, and by OnLogNew only when the start fails.
        /// </summary>
        int _diskSpaceRemaining;
        public int DiskSpaceRemaining
        {
            get { return _diskSpaceRemaining; }
        }

        /// <summary>
        /// Starts a new manual log for the current model. The default file name is the current
        /// channel's part number, looked up with the zero-based index Number - 1. The path is
        /// claimed in Paths first, so two windows cannot write to the same file. If the file
        /// already exists it is deleted, so the new session does not merge with old data. On every
        /// failure path the claim is released again.
        /// </summary>
        internal void OnLogNew(object sender, EventArgs e)
        {
            Program.SaveFileDialog.Filter = "ForceView Database|*.fvdb";
            Program.SaveFileDialog.FileName = CurrentModel.GetCurrentPartNumber(CurrentChannel.Number - 1);

            // An empty saved folder falls back to the user's Documents folder, and the chosen
            // value is written back to the settings so the next dialog opens there too.
            if (string.IsNullOrEmpty(Program.Settings.LogFolderPath))
            {
                Program.Settings.LogFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }
            Program.SaveFileDialog.InitialDirectory = Program.Settings.LogFolderPath;

            if (Program.SaveFileDialog.ShowDialog() == DialogResult.OK)
            {
                var path = Program.SaveFileDialog.FileName;

                // Add returns false when the same path string is already held, for example by
                // another device window's log. That case ends in the "already in use" message
                // below, and no file is touched.
                if (Paths.Add(path))
                {
                    // if file exists, delete it so file doesn't combine with previous session
                    if (File.Exists(path))
                    {
                        // If the delete fails, for example because another process has the file
                        // open, the claim taken just above is released before the message, so the
                        // path can be chosen again later.
                        try
                        {
                            File.Delete(path);
                        }
                        catch
                        {
                            Paths.Remove(path);
                            CfmMessages.PathAlreadyInUse();
                            return;
                        }
                    }

                    int freeMB;
                    bool isLowDiskSpace, isCriticalDiskSpace;
                    // LogStart reports free space and both disk flags through out parameters
                    // whether it succeeds or not. On success only the low flag and the folder are
                    // stored here; the critical flag is only acted on in the failure branch.
                    if (CurrentModel.LogStart(path, CurrentChannel, out freeMB, out isLowDiskSpace, out isCriticalDiskSpace))
                    {
                        IsDiskLow = isLowDiskSpace;
                        if (isLowDiskSpace && Event_DiskSpaceLow != null)
                            Event_DiskSpaceLow(freeMB);

                        Program.Settings.LogFolderPath = Path.GetDirectoryName(path);

                        // new log replaces append log for all channels
                        foreach (var cc in _channelControls)
                        {
                            // Only controls whose channel belongs to the current model switch to
                            // log mode, because the log was started on CurrentModel. Channels of
                            // other devices in this window keep their own log state.
                            if (cc.CfmChannel.CfmModel == CurrentModel)
                            {
                                cc.StartLogMode();
                            }
                        }
                    }
                    else
                    {
                        // The path is released before the disk flags are stored, so a failed start
                        // never leaves a claim behind in Paths.
                        Paths.Remove(path);
                        _diskSpaceRemaining = freeMB;
                        IsDiskCritical = isCriticalDiskSpace;
                        IsDiskLow = isLowDiskSpace;

                        if (isCriticalDiskSpace && Event_DiskSpaceCritical != null)
                        {
                            Event_DiskSpaceCritical(freeMB);
                            return;
                        }
                    }
                }
                else
                {
                    CfmMessages.PathAlreadyInUse();
                }
            }
        }

        /// <summary>
        /// Appends to an existing log chosen by the user. The path is claimed in Paths, then
        /// LogAppend checks that the file is compatible before attaching it. When excp comes back
        /// null, the failure is treated as a firmware/protocol mismatch and the log's firmware
        /// version is shown; otherwise the exception is reported.
        /// </summary>
        internal void OnLogAppend(object sender, EventArgs e)
        {
            Program.OpenFileDialog.Filter = "ForceView Database|*.fvdb";
            // Clearing FileName stops the shared dialog from showing a name left over from an
            // earlier New or Append.
            Program.OpenFileDialog.FileName = "";

            if (string.IsNullOrEmpty(Program.Settings.LogFolderPath))
                Program.Settings.LogFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

            Program.OpenFileDialog.InitialDirectory = Program.Settings.LogFolderPath;

            if (Program.OpenFileDialog.ShowDialog() == DialogResult.OK)
            {
                var path = Program.OpenFileDialog.FileName;

                if (Paths.Add(path))
                {
                    Exception excp;
                    string firmVer;
                    if (!LogAppend(CurrentModel, path, out firmVer, out excp))
                    {
                        Paths.Remove(path);
                        if (excp == null)
                            CfmMessages.IncompatibleLog(firmVer);
                        else
                            CfmMessages.ExceptionError(excp, "OnLogAppend");
                        
                        return;
                    }
                }
                else
                {
                    CfmMessages.PathAlreadyInUse();
                }
            }
        }

        /// <summary>
        /// Called when a device goes online, unless auto-logging is disabled. It builds the
        /// auto-log file name from channel 0, using the model's channel count, under the auto-log
        /// folder, and creates the folder. If the file is compatible, auto-logging starts. Every
        /// exception is swallowed, so a logging problem never fails the connection itself.
        /// </summary>
        public void AutoLogAppend(CfmDeviceModel model)
        {
            try
            {
                var count = model.Channels.Count;

                // A model with no channels yet has nothing to name the file after, so auto-logging
                // is skipped.
                if (count > 0)
                {
                    var cc = model.Channels[0];
                    var fileName = cc.GetLogFileName(count);
                    var path = Path.Combine(Program.Settings.AutoLogFolderPath, fileName);

                    try
                    {
                        // Directory.CreateDirectory does nothing if the folder already exists. It
                        // throws DirectoryNotFoundException when the drive itself is missing,
                        // which leads to the fallback below.
                        Directory.CreateDirectory(Path.GetDirectoryName(path)); // creates directory from path
                    }
                    catch (DirectoryNotFoundException)
                    {
                        // drive doesn't exist
                        CfmMessages.FailedToCreatePath();
                        // The factory folder is saved as the new auto-log folder, so later
                        // connections skip the failed drive. The second CreateDirectory is not
                        // guarded; if it throws, the outer catch ends auto-logging for this
                        // connection.
                        Program.Settings.AutoLogFolderPath = Program.Settings.FactoryAutoLogFolderPath;
                        Program.Settings.Save();
                        path = Path.Combine(Program.Settings.AutoLogFolderPath, fileName);
                        Directory.CreateDirectory(Path.GetDirectoryName(path));
                    }

                    string firmVer;
                    Exception excp;
                    // we can only auto log for compatible logs, and we don't want two logs auto-logging
                    // into the same directory with the same name
                    if (AppendLogCheck(model.ProtocolVersion, path, out firmVer, out excp, true))
                    {
                        int spaceFree;
                        bool isLowDiskSpace, isCriticalDiskSpace;
                        // The model's auto-log starts on channel 0, even if other channels exist.
                        cc.CfmModel.AutoLogStart(path, cc, out spaceFree, out isLowDiskSpace, out isCriticalDiskSpace);
                        _diskSpaceRemaining = spaceFree;
                        IsDiskCritical = isCriticalDiskSpace;
                        IsDiskLow = isLowDiskSpace;

                        // The prompts below each show only once until a later attempt reports no
                        // disk problem. The critical case also stops logging inside OnDiskFull.
                        if (isCriticalDiskSpace)
                            OnDiskFull(model._logAuto, path);
                        else if (isLowDiskSpace)
                            OnDiskSpaceLow(model._logAuto, path);

                        if (isCriticalDiskSpace && Event_DiskSpaceCritical != null)
                            Event_DiskSpaceCritical.Invoke(spaceFree);
                        else if (isLowDiskSpace && Event_DiskSpaceLow != null)
                            Event_DiskSpaceLow.Invoke(spaceFree);

                        // the user has fixed space and Program.DiskSpace.IsLow or Program.DiskSpace.IsCriticalerror is false
                        // reset settings so that the prompt can happen accordingly
                        if (!isCriticalDiskSpace && !isLowDiskSpace)
                        {
                            _isDiskSpaceLowPrompted = false;
                            _isDiskFullPrompted = false;
                        }
                    }
                }
            }
            catch
            {
                // don't prevent user from connecting "successfully"
                // if the log file cannot auto-log or create
            }
        }

        /// <summary>
        /// Returns true unless the file exists, holds at least one record and fails
        /// IsLogFileCompatible. A missing file counts as acceptable, so appending can create it,
        /// and a missing file only produces a message when suppressError is false. An existing but
        /// empty log skips the compatibility check. firmVer and excp keep their empty values unless
        /// the check runs.
        /// </summary>
        private bool AppendLogCheck(ushort protocolVer, string path, out string firmVer, out Exception excp, bool suppressError = false)
        {
            excp = null;
            firmVer = "";
            bool ok = true;

            if (File.Exists(path))
            {
                if (CfmDbLog.Count(path) > 0)
                {
                    ok = CfmDbLog.IsLogFileCompatible(path, protocolVer, out firmVer, out excp);
                }
            }
            else if (!suppressError)
            {
                CfmMessages.FileNotFound(path);
            }
            return ok;
        }

        /// <summary>
        /// Attaches the model to the log file only when AppendLogCheck passes, then switches every
        /// control of that model into log mode. The caller owns the Paths claim and must release it
        /// when this returns false.
        /// </summary>
        private bool LogAppend(CfmDeviceModel model, string path, out string firmVer, out Exception excp, bool suppressError = false)
        {
            if (AppendLogCheck(model.ProtocolVersion, path, out firmVer, out excp, suppressError))
            {
                model.LogAppend(path);

                foreach (var cc in _channelControls)
                {

                    // append log replaces new log for all channels
                    if (cc.CfmChannel.CfmModel == model)
                    {
                        cc.StartLogMode();
                    }
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Releases the path claim before stopping, so the file can be chosen again right away. The
        /// two flags passed to LogStop are forwarded without change.
        /// </summary>
        internal void OnLogClose(object sender, EventArgs e)
        {
            var model = CurrentModel;
            Paths.Remove(model.LogPath);
            model.LogStop(true, false);
        }

        /// <summary>
        /// Handler for each model's LogStateChanged and called directly to refresh the UI. It
        /// updates the menu items, every channel control's log mode and the status label. Note that
        /// the label always shows CurrentModel's log file, whichever model raised the event.
        /// </summary>
        private void OnLogStateChanged(object sender, CfmLogState state)
        {
            UpdateLogButtons(state);

            foreach (var cc in _channelControls)
            {
                cc.SetLogMode(state);
            }

            string filename = GetFilename(CurrentModel.LogPath);
            // Only None and Manual change the label. Any other log state leaves the previous text
            // in place.
            switch (state)
            {
                case CfmLogState.None:
                    _tsLogStatus.Text = Program.RM.GetString("DF_LogStatusOff");
                    break;
                case CfmLogState.Manual:
                    _tsLogStatus.Text = string.Format("{0}  [ {1} ]", Program.RM.GetString("DF_LogStatusOn"), filename);
                    break;
            }
        }
        /// <summary>
        /// Returns the text after the last backslash; for example "C:\logs\run.fvdb" gives
        /// "run.fvdb". A path with no backslash comes back whole, and an empty string gives an
        /// empty string.
        /// </summary>
        internal static string GetFilename(string fullpath)
        {
            string[] split = fullpath.Split(new char[] { '\\' });
            return split[split.Length - 1];
        }

        /// <summary>
        /// Hardware status, defaults and headroom also need the current model to be connected.
        /// Profile, real-time and remove follow only the enabled flag.
        /// </summary>
        internal void UpdateMonitorMenus(bool enabled)
        {
            _tsMonitorHardwareStatus.Enabled = enabled && CurrentModel.Connected;
            _tsProfile.Enabled = enabled;
            _tsRealTime.Enabled = enabled;
            _tsDefaults.Enabled = enabled && CurrentModel.Connected;
            _tsHeadroom.Enabled = enabled && CurrentModel.Connected;
            _tsRemoveDevice.Enabled = enabled;
        }

        internal void UpdateClearOptions(bool value)
        {
            _tsClearCounter.Enabled = value;
            _tsClearTrend.Enabled = value;
        }

        /// <summary>
        /// Sets all three log items to the same value. The overload below enables them based on the
        /// log state instead.
        /// </summary>
        internal void UpdateLogButtons(bool value)
        {
            _tsLogAppend.Enabled = value;
            _tsLogNew.Enabled = value;
            _tsLogStop.Enabled = value;
        }

        /// <summary>
        /// Stop is enabled only while a log is active, and New and Append only while none is, so a
        /// second log cannot be started over the first.
        /// </summary>
        internal void UpdateLogButtons(CfmLogState state)
        {
            _tsLogStop.Enabled = state != CfmLogState.None;
            _tsLogAppend.Enabled = state == CfmLogState.None;
            _tsLogNew.Enabled = state == CfmLogState.None;
        }

        /// <summary>
        /// Subscribed to each model's StatusPoll. It only acts on the Polling status, which is
        /// reported on every reconnect attempt. For serial connections it calls PortExists on the
        /// saved COM port. A TimeOutBit connection error shows a fatal-error box; because this runs
        /// on every poll, the box can appear more than once.
        /// </summary>
        void OnModelStatusPoll(object sender, PollStatus status)
        {
            var model = sender as CfmDeviceModel;
            if (status == PollStatus.Polling) // fires whenever attempting to reconnect
            {
                ConnectEventArgs connEvtArgs = model.ConnectionArgs as ConnectEventArgs;
                if (connEvtArgs != null && connEvtArgs.ConnectionType == ConnectionType.Serial)
                {
                    SerialConnection.PortExists(connEvtArgs.ConnectionInfo.ComPort);
                }

                if (model.ConnError == ConnectError.TimeOutBit)
                {
                    MessageBox.Show("USB device connection has been lost causing an unexpected fatal error. Please restart ForceView to re-establish connections.",
                        "ForceView Error Detected", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Raised by CommOffline, OnPortsChanged and OnSplashFormDisposed. The constructor
        /// subscribes OnPromptToConnect, which removes and re-adds itself so that only one
        /// subscription exists.
        /// </summary>
        public event PromptToConnect RaiseEvent_PromptToConnect;
        /// <summary>
        /// Reacts to connection-state changes of any model in this window. Broken states count
        /// retries before warning; Online runs the full bring-up sequence; Offline warns at once.
        /// Models without ConnectEventArgs have never had a connection set and are ignored.
        /// </summary>
        void OnModelConnectionStateChanged(object sender, ConnectionStateEventArgs e)
        {
            var model = sender as CfmDeviceModel;
            ConnectEventArgs ca = model.ConnectionArgs as ConnectEventArgs;
            if (ca == null) return; // device hasn't been added to.
            string status = "";
            switch (e.ConnectionState)
            {
                case ConnectionState.Broken:
                    switch ((ConnectError)e.ConnectError)
                    {
                        // The counter is incremented before the test, so a port-number error warns
                        // on the very first failure. An invalid IP warns on the third failure and
                        // an invalid COM port on the sixth. The counter is then reset, so the
                        // warning repeats at the same interval.
                        case ConnectError.InvalidPortNumber:
                            ca.ConnectRetryCount++;
                            if (ca.ConnectRetryCount > 0)
                            {
                                status = Program.RM.GetString("msg_AlreadyInUse");
                                PromptCommFailStatusBox(model, status);
                                ca.ConnectRetryCount = 0;
                            }
                            break;
                        case ConnectError.InvalidIPAddress:
                            ca.ConnectRetryCount++;
                            if (ca.ConnectRetryCount > 2)
                            {
                                status = Program.RM.GetString("msg_ConnectionInvalid");
                                PromptCommFailStatusBox(model, status);
                                ca.ConnectRetryCount = 0;
                            }
                            break;
                        case ConnectError.InvalidComPort:
                            ca.ConnectRetryCount++;
                            if (ca.ConnectRetryCount > 5)
                            {
                                status = Program.RM.GetString("msg_ConnectionInvalid");
                                PromptCommFailStatusBox(model, status);
                                ca.ConnectRetryCount = 0;
                            }
                            break;
                    }
                    break;
                case ConnectionState.Online:
                    // Only the Interop and Interop2 scripting front ends get the connection event;
                    // the Interface flag passes the outer test but fires nothing.
                    if (ForceViewRegistry.Interop || ForceViewRegistry.Interface || ForceViewRegistry.Interop2)
                    {
                        if (ForceViewRegistry.Interop)
                            Interop.TriggerEvent(model, Talrenix.Cfm.Interop.EventCode.ConnIndication);
                        else if (ForceViewRegistry.Interop2)
                            Interop2.TriggerEvent(model, Talrenix.Cfm.Interop2.EventCode.ConnIndication);
                    }

                    // Part-manager support needs a hydraulic or pneumatic product at protocol
                    // version 44 or above. CommOnline uses a strict "> 44" for the
                    // parameter-defaults item, so version 44 enables one feature but not the
                    // other.
                    model.IsCfmPartManagerSupported = (model.ProductID == ProductId.CFMHydraulic || model.ProductID == ProductId.CFMPneumatic) && model.ProtocolVersion >= 44;

                    // Clearing the prompt flag and closing the status box means a later failure
                    // shows a new status box instead of only re-prompting an old one.
                    _connFailPromptIssued = false;
                    Program.DestroyCommStatusBox(this);
                    CommOnline(model);

                    if (model.IsCfmPartManagerSupported)
                    {
                        ProcessError error;
                        // Reads the remote part data for channel 1. The second read below only
                        // runs when the device reports more than one hardware channel and the
                        // model already holds a second channel.
                        model.Channels[0].RemoteCfmPartObject = model.RemoteCfmReadPartNumbers(PMCommand.Read, out error);
                        if (model.Memory.DeviceSettings != null
                            && model.Memory.DeviceSettings.HardwareChannels > 1 && model.ChannelCount > 1)
                        {
                            // model needs to be fully handled first otherwise there isn't a second channel to look at
                            model.Channels[1].RemoteCfmPartObject = model.RemoteCfmReadPartNumbers(PMCommand.Read, out error, 2);
                        }
                        // error could mean incompatible firmware so don't update the profile name if that's the case
                        if (error == ProcessError.None && CurrentChannel.RemoteCfmPartObject != null)
                        {
                            // error holds the result of the last read only, so when the
                            // second-channel read runs, only its outcome decides whether the name
                            // is refreshed. The name comes from CurrentChannel, which can belong
                            // to a different model than the one that just connected.
                            UpdateProfileName(CurrentChannel, CurrentChannel.RemoteCfmPartObject.ProfileName);
                        }
                    }

                    // ReadAllCurvesAndSettings uses Invoke to reach the UI thread, so this handler
                    // must not already block the UI thread when it arrives here.
                    _rc.Enter();
                    ReadAllCurvesAndSettings(model, false);

                    if (!Program.Settings.DisableAutoLog)
                        AutoLogAppend(model);
                    
                    // The rest runs later on the UI thread, after the full read and auto-log
                    // start, because it touches tabs, menus and the connect dialog.
                    BeginInvoke(new MethodInvoker(() =>
                    {
                        // The log path saved for the device is reopened silently. The path is
                        // claimed in Paths first; if the file is an ATC log, the claim is kept,
                        // but the saved path is cleared so it is not reopened next time.
                        string path = model.Registry.LogPath;
                        if (!string.IsNullOrEmpty(path) && File.Exists(path))
                        {
                            Paths.Add(path);
                            if (Path.GetFileName(path).StartsWith("ATC_"))
                            {
                                // ATC logs are random in nature, and shouldn't be automatically reloaded
                                model.Registry.LogPath = "";
                            }
                            else
                            {
                                string firmVer;
                                Exception excp;
                                // The last log is reopened silently. An incompatible or unreadable
                                // file is skipped without a message and released.
                                if (!LogAppend(model, path, out firmVer, out excp, true))
                                    Paths.Remove(path);
                            }
                        }

                        // Once every channel control in the window reports a connection, the open
                        // connect dialog is closed by setting its DialogResult to Cancel.
                        bool done = true;
                        foreach (var cc in _channelControls)
                        {
                            if (!cc.CfmChannel.Connected)
                            {
                                done = false;
                                break;
                            }
                        }
                        if (done && _connDlg != null)
                        {
                            _connDlg.DialogResult = DialogResult.Cancel;
                            _connDlg.Invalidate();
                        }

                        // this is done here because CommOffline may be called while using "OnConnectEthernet" 
                        // from the connect dialog. So, this is the only safe way of doing this.
                        _toolStripMain.Visible = true;

                        // Trend display is refreshed for every channel of the model, using each
                        // channel's own basic-mode flag.
                        foreach (CfmChannel c in model.Channels)
                            c.EnabledTrends(c.IsBasicMode, true);

                        // Tab 0 is the tiled view, so the toolbar is switched to tiled mode when
                        // that tab is selected.
                        SetCommandBar(_tabChannels.SelectedIndex == 0);
                        SetConnectMenuText(model);
                        _tsPartManager.Visible = model.IsCfmPartManagerSupported;
                        // Popup mode only starts automatically when popups are enabled and set to
                        // auto-start.
                        if (Program.Settings.IsPopupModeEnabled && Program.Settings.AutoStartupPopupMode)
                        {
                            Program.MdiParent.OnPopupMode(null, null);
                        }
                    }));
                    _rc.Exit();
                    break;
                case ConnectionState.Searching:
                    break;
                case ConnectionState.Reconnecting:
                    break;
                case ConnectionState.Offline:
                    status = Program.RM.GetString("msg_NotResponding");
                    PromptCommFailStatusBox(model, status);
                    break;
            }
        }

        /// <summary>
        /// Shows a connection-failure status box naming the device's channels and address, for
        /// example "Ch1 &amp; Ch2: &lt;status&gt; [COM3]". For the address, a COM port is
        /// preferred, then a USB serial number, then an IP address. Only the first failure creates
        /// a box; later failures re-prompt the same one until a successful connection clears
        /// _connFailPromptIssued. Nothing is shown while the first channel control has a popup
        /// form.
        /// </summary>
        void PromptCommFailStatusBox(CfmDeviceModel model, string status)
        {
            if (_channelControls.Count > 0 && _channelControls[0].PopupForm != null)
                return;
            var connEvtArgs = model.ConnectionArgs as ConnectEventArgs;
            if (connEvtArgs != null)
            {
                if (_connFailPromptIssued == false)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append(Program.NameOf(model.Channels[0]));
                    if (model.Channels.Count > 1)
                    {
                        sb.Append(" & ");
                        sb.Append(Program.NameOf(model.Channels[1]));
                    }
                    sb.Append(": ");
                    string device = sb.ToString();

                    // append port/ip address
                    string addrInfo = "";
                    if (!string.IsNullOrEmpty(connEvtArgs.ConnectionInfo.ComPort))
                    {
                        addrInfo = connEvtArgs.ConnectionInfo.ComPort;
                    }
                    else if (!string.IsNullOrEmpty(connEvtArgs.ConnectionInfo.UsbSerialNumber))
                    {
                        addrInfo = connEvtArgs.ConnectionInfo.UsbSerialNumber;

                    }
                    else if (!string.IsNullOrEmpty(connEvtArgs.ConnectionInfo.IPAddress.ToString()))
                    {
                        addrInfo = connEvtArgs.ConnectionInfo.IPAddress.ToString();
                    }
                    if (!string.IsNullOrEmpty(addrInfo))
                    {
                        addrInfo = " [" + addrInfo + "]";
                    }

                    // created the first status box.
                    _connFailPromptIssued = Program.ShowConnectionStatusBox(this, model, device + status + addrInfo, false);
                }

                // no subsequent status boxes because MDI can handle itself
                if (_connFailPromptIssued)
                {
                    Program.RepromptCommStatusBox(this);
                }
            }
        }

        /// <summary>
        /// Marshals itself onto the UI thread. Listeners and the device icon are only changed when
        /// the model belongs to the selected channel; status-box reset, title, defaults-menu
        /// visibility and the firmware check apply to any model.
        /// </summary>
        void CommOnline(CfmDeviceModel model)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<CfmDeviceModel>(CommOnline), new object[] { model });
                return;
            }

            if (model.Equals(_currentChannel.CfmModel))
            {
                InitializeListeners(model.Connection);
                SetCfgToolButtonImage(model, true);
            }

            Program.DestroyCommStatusBox(this);
            _connFailPromptIssued = false;
            UpdateText();

            // The defaults item stays visible only for hydraulic or pneumatic products whose
            // protocol version is above 44.
            var partnumber = model.Memory.DeviceSettings.ProductID == ProductId.CFMHydraulic || model.Memory.DeviceSettings.ProductID == ProductId.CFMPneumatic;
            // Only hydraulics/pneumatics supports this feature
            if (partnumber)
                partnumber &= model.Memory.DeviceSettings.ProtocolVersion > 44;
            _tsParmsDefaults.Visible = partnumber;

            // firmware compatibility check
            string max;
            // When the check passes but reports a maximum version, the warning names the tab of
            // this model's channel 1. Tab 0 is skipped because it is the tiled page.
            if (Compatibility.Check(model, out max))
            {
                if (max != null)
                {
                    for (int i = 1; i < _tabChannels.TabCount; i++)
                    {
                        ChannelControl cc = _tabChannels.TabPages[i].Tag as ChannelControl;
                        if (cc.CfmChannel.CfmModel.Id == model.Id && cc.CfmChannel.Number == 1)
                        {
                            string text = _tabChannels.TabPages[i].Text;

                            // pop message
                            MessageBox.Show(string.Format("{0} - {1} {2}", text, Program.RM.GetString("msg_FirmwareIncompatible"), max), Program.Name,
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs whenever a model goes or is put offline, on the UI thread. It rebuilds the
        /// connection options, detaches the byte-traffic listeners, and resets the poll status and
        /// menus. If the model has no connection arguments and the user neither disconnected it nor
        /// picked a connection, the user is asked to connect.
        /// </summary>
        internal void CommOffline(CfmDeviceModel model)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<CfmDeviceModel>(CommOffline), new object[] { model });
                return;
            }

            _connStrings.Clear();
            List<CommConnection> connStrings;
            Program.GenerateConnectOptions(_ch, out connStrings);

            ClearListeners(model.Connection);

            // Stale arguments are dropped only when no Connection object exists. This makes the
            // prompt condition below true.
            if (model.Connection == null && model.ConnectionArgs != null)
                model.ConnectionArgs = null;

            model.TriggerPollStatusEvent(PollStatus.Ready);
            UpdateText();
            SetConnectMenuText(model);
            SetCfgToolButtonImage(model, false);

            _connStrings = connStrings;
            if (model.ConnectionArgs == null && !model.UserDisconnected && !model.IsUserConnSelected)
            {
                // While the splash screen is visible the prompt is put off; OnSplashFormDisposed
                // raises it once the splash is gone.
                if (Program.SplashForm != null && Program.SplashForm.Visible)
                {
                    Program.SplashForm.Disposed += new EventHandler(OnSplashFormDisposed);
                    return;
                }

                // Only the first unconnected channel, of any model in the window, is named in the
                // prompt; the loop stops after one raise.
                foreach (var cc in _channelControls)
                {
                    if (!cc.CfmChannel.Connected)
                    {
                        if (RaiseEvent_PromptToConnect != null)
                            RaiseEvent_PromptToConnect(Program.NameOf(cc.CfmChannel), connStrings);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Removing the handlers before adding them means repeated calls, such as each tab change,
        /// leave one subscription per connection instead of stacking duplicates.
        /// </summary>
        public void InitializeListeners(Connection c)
        {
            if (c != null)
            {
                ClearListeners(c);
                c.RawDataReceived += new TypedEventHandler<BufferEventArgs>(OnRawDataReceived);
                c.RawDataSent += new TypedEventHandler<BufferEventArgs>(OnRawDataSent);
            }
        }

        public void ClearListeners(Connection c)
        {
            if (c != null)
            {
                c.RawDataReceived -= new TypedEventHandler<BufferEventArgs>(OnRawDataReceived);
                c.RawDataSent -= new TypedEventHandler<BufferEventArgs>(OnRawDataSent);
            }
        }

        /// <summary>
        /// Blinks the receive lamp. The first packet swaps in the red image on the UI thread.
        /// Packets that arrive while it is already red restart the 250 ms timer, which turns the
        /// lamp white again. While the form is closing nothing is posted; BeginInvoke errors are
        /// ignored.
        /// </summary>
        void OnRawDataReceived(object sender, BufferEventArgs e)
        {
            if (!_closing)
            {
                if (_tsReceive.Image != _imgred)
                {
                    try
                    {
                        BeginInvoke(_delInvokedReceive, new object[] { _imgred });
                    }
                    catch { }
                }
                else
                {
                    _timerReceive.Stop();
                    _timerReceive.Start();
                }
            }
        }

        /// <summary>
        /// Transmit counterpart of OnRawDataReceived, using the green image and _timerTransmit.
        /// </summary>
        void OnRawDataSent(object sender, BufferEventArgs e)
        {
            if (!_closing)
            {
                if (_tsTransmit.Image != _imggreen)
                {
                    try
                    {
                        BeginInvoke(_delInvokedTransmit, new object[] { _imggreen });
                    }
                    catch { }
                }
                else
                {
                    _timerTransmit.Stop();
                    _timerTransmit.Start();
                }
            }
        }

        /// <summary>
        /// Connection handler passed through _ch to Program.GenerateConnectOptions; the menu item's
        /// text is used as the COM port name, at 115200 baud.
        /// </summary>
        void OnConnectSerial(object o, EventArgs e)
        {
            ConnectEventArgs ca = new ConnectEventArgs(ConnectionType.Serial, new ConnectionInfo((o as ToolStripDropDownItem).Text, SerialBaudRate.BAUD_115200), true);
            SetConnection(CurrentModel, ca);
        }

        /// <summary>
        /// Lets the user enter Ethernet details; the connection is set only on OK with non-null
        /// arguments.
        /// </summary>
        void OnConnectEthernet(object o, EventArgs e)
        {
            using (TcpIPControl tc = new TcpIPControl())
            {
                if (tc.ShowDialog() == DialogResult.OK && tc.ConnectionArgs != null)
                {
                    SetConnection(CurrentModel, tc.ConnectionArgs);
                }
            }
        }

        /// <summary>
        /// The menu item's Tag must carry the FT_DeviceInfo of the USB device; its serial number
        /// identifies the connection.
        /// </summary>
        void OnConnectUsb(object o, EventArgs e)
        {
            FT_DeviceInfo info = ((o as ToolStripMenuItem).Tag as FT_DeviceInfo);
            ConnectEventArgs ca = new ConnectEventArgs(ConnectionType.Usb, new ConnectionInfo(info.SerialNumber, (uint)SerialBaudRate.BAUD_115200), true);
            SetConnection(CurrentModel, ca);
        }

        /// <summary>
        /// Disconnects the current model on purpose. Auto-connect is disabled and saved, tiled
        /// controls are torn down and the arguments are cleared. The first channel's tab is
        /// selected, and every channel except channel 1 is disposed and removed, last first.
        /// </summary>
        void OnCommClose(object sender, EventArgs e)
        {
            if (!Program.User.Connection && ForceViewRegistry.Interop2 && !ForceViewRegistry.IsUserCaltavik())
            {
                Interop2.TriggerEvent(Talrenix.Cfm.Interop2.EventCode.AuthorizationRefused, Program.RM.GetString("AuthNoCommClose"));
                return;
            }
            if (Program.CheckAuthorization(Program.User.Connection, false))
            {
                var model = CurrentModel;
                model.Registry.AC.Enabled = false;
                model.Registry.Save();

                DisposeAllTiledControls();
                model.ConnectionArgs = null;
                CommOffline(model);

                // closing comm only affects channel tabs and not tiled
                foreach (TabPage tp in _tabChannels.TabPages)
                {
                    ChannelControl cc = tp.Tag as ChannelControl;
                    if (cc != null)
                    {
                        if (cc.CfmChannel == model.Channels[0])
                        {
                            _tabChannels.SelectedTab = tp;
                            break;
                        }
                    }
                }

                // Channels are removed from the end, so indexes stay valid and the model is left
                // with only its first channel, ready for a fresh read after reconnecting.
                while (model.ChannelCount > 1)
                {
                    CfmChannel cfmChan = model.Channels[(model.ChannelCount - 1)];
                    cfmChan.Dispose();
                    model.RemoveChannel(cfmChan);
                }
            }
        }

        internal void SetConnection(CfmDeviceModel model, ConnectEventArgs cea)
        {
            SetConnection(model, cea, false);
        }

        /// <summary>
        /// Sets the model's connection arguments and clears UserDisconnected, so a new connection
        /// attempt is allowed. Authorization is checked unless ignoreauth is true; the reconnect
        /// timer passes false through the two-argument overload.
        /// </summary>
        internal void SetConnection(CfmDeviceModel model, ConnectEventArgs cea, bool ignoreauth)
        {
            if (!ignoreauth)
            {
                if (!Program.User.Connection && ForceViewRegistry.Interop2 && !ForceViewRegistry.IsUserCaltavik())
                {
                    Interop2.TriggerEvent(Talrenix.Cfm.Interop2.EventCode.AuthorizationRefused, Program.RM.GetString("AuthNoSetConnection"));
                    return;
                }
                if (!Program.CheckAuthorization(Program.User.Connection, false))
                    return;
            }

            model.ConnectionArgs = cea;
            model.UserDisconnected = false;
        }
        /// <summary>
        /// Shows the model-wide learn item with every channel name listed, for example "Learn: Ch1;
        /// Ch2; ". The trailing separator is kept.
        /// </summary>
        private void UpdateLearnCfmButtonText(CfmDeviceModel model)
        {
            _tsLearnChannels.Visible = true;

            string txt = "";
            foreach (CfmChannel c in model.Channels)
            {
                txt += (Program.NameOf(c) + "; ");
            }

            _tsLearnChannels.Text = Program.RM.GetString("IO_InputTypeLearn") + ": " + txt;
        }

        /// <summary>
        /// Reads everything from the device and reports progress. With onlysettings true, learn and
        /// run curves are skipped. Each successful read adds one step: for 2 channels with curves,
        /// total is 2*7=14; input and output settings add 2 steps and each channel adds up to 4, so
        /// the bar reaches 10/14, about 71%, before it is reset to 0. Any exception becomes a
        /// communication-error status message.
        /// </summary>
        void ReadAllCurvesAndSettings(CfmDeviceModel model, bool onlysettings)
        {
            try
            {
                _rc.Enter();

                // Channel settings for channel 1 are read first, because the multi-reference check
                // below needs them before the device settings are applied on the UI thread.
                model.Channels[0].ReadChannelSettings();

                if (model.ReadDeviceSettings() != null)
                {
                    // Invoke blocks until the UI thread has pruned the channel list and created
                    // tabs, so the loops below see the final channel set.
                    Invoke(new MethodInvoker(() =>
                    {
                        // On a single-hardware-channel device with multi-reference enabled, extra
                        // channels are removed until the count equals the device's configured
                        // reference-channel count; for example, 4 channels with MultiRefChannels 2
                        // lose two.
                        if (model.Channels[0].Memory.ChannelSettings != null &&
                            (model.Memory.DeviceSettings.HardwareChannels == 1 &&
                            model.Channels[0].Memory.ChannelSettings.MultiRefMode != MultiReferenceMode.MultiRefDisabled))
                        {
                            // device is single channel and multi-ref is enabled -> this overrides IsMulti
                            while (model.ChannelCount > model.Channels[0].Memory.ChannelSettings.MultiRefChannels)
                            {
                                model.RemoveChannel(null);
                            }
                        }
                        foreach (var cc in model.Channels)
                        {
                            bool isNew = true;
                            foreach (ChannelControl x in _channelControls)
                            {
                                if (x.CfmChannel == cc)
                                {
                                    isNew = false;
                                    if (CfmOps.RM != null)
                                    {
                                        cc.Translate(CfmOps.RM, ResourceManager.CultureInfo);
                                        TranslateRegionMenu(Program.RM);
                                    }
                                }
                            }
                            // Channels without a control get a new tab and are then translated.
                            // Existing ones are only re-translated when a resource manager is set.
                            if (isNew)
                            {
                                AddChannel(cc);
                                cc.Translate(CfmOps.RM, ResourceManager.CultureInfo);
                            }
                        }
                        UpdateLearnCfmButtonText(model);
                    }));
                }
                else return;

                int i = 0;
                int stepsOS = 5;
                int stepsFS = 7;
                double total = model.Channels.Count * (onlysettings ? stepsOS : stepsFS);

                if (model.ReadInputSettings() != null) SetProgress(++i / total);
                if (model.ReadOutputSettings() != null) SetProgress(++i / total);

                foreach (var channel in model.Channels)
                {
                    int totalchannels = model.ChannelCount;

                    // Calibration is read directly only for real channels on protocol 44 or newer.
                    // Reference channels and older firmware copy channel 1's values.
                    if (!channel.IsReferenceChannel && model.ProtocolVersion >= 44)
                    {
                        int slope, intercept, days; string lastDate;
                        if (channel.ReadCalibration(out slope, out intercept, out days, out lastDate))
                        {
                            // A channel counts as calibrated only when both slope and intercept
                            // are nonzero; for example, slope 0 with intercept 5 is treated as
                            // uncalibrated.
                            channel.IsCalibrated = ((slope != 0) && (intercept != 0));
                            channel.CalibrationIntercept = intercept;
                            channel.CalibrationSlope = slope;
                            channel.DaysToExpire = days;
                            channel.CalibrationDate = lastDate;

                            // back to 0
                            if (lastDate.Contains("1111-22-33"))
                            {
                                // When the stored date contains the literal pattern tested above,
                                // today's date in yyyy-MM-dd form is written back to the device,
                                // and the 50 ms pause follows that write.
                                lastDate = DateTime.Now.ToString("yyyy-MM-dd");
                                string cmdErr;
                                channel.WriteCalibration(slope, intercept, lastDate, days, out cmdErr);
                                channel.CalibrationDate = lastDate;
                                Thread.Sleep(50);
                            }
                        }
                    }
                    else
                    {
                        // Assume that cal data is the same for all chans of multi-chan device BUT prevent further modifications in case this implementation changes at FW level
                        channel.DaysToExpire = model.Channels[0].DaysToExpire;
                        channel.CalibrationDate = model.Channels[0].CalibrationDate;
                        channel.IsCalibrated = model.Channels[0].IsCalibrated;
                    }

                    if (channel.ReadInterfaceSettings() != null) SetProgress(++i / total);
                    if (channel.ReadChannelSettings() != null) SetProgress(++i / total);

                    if (!onlysettings)
                    {
                        if (channel.ReadCurve(Mode.Learn)) SetProgress(++i / total);
                        if (channel.ReadCurve(Mode.Run)) SetProgress(++i / total);
                    }

                    // If the channel count changes during the loop, because of a multi-reference
                    // update, the loop stops instead of walking a changed collection.
                    if (totalchannels != model.Channels.Count)
                        break;
                }
            }
            catch
            {
                NotifyStatus(Program.RM.GetString("DF_ErrorComm"));
            }
            finally
            {
                // Runs on every exit path, including the early return when device settings cannot
                // be read, so the progress bar and wait cursor are always cleared.
                SetProgress(0.0);
                _rc.Exit();
            }
        }
        #region devicemngr members
        /// <summary>
        /// Latest connection options shown in the connect prompt; the list is replaced, not
        /// appended to, by CommOffline and OnPortsChanged.
        /// </summary>
        private List<CommConnection> _connStrings = new List<CommConnection>();
        /// <summary>
        /// The two 250 ms lamp timers; their Elapsed handlers, set up in the constructor, post the
        /// white image back on the UI thread.
        /// </summary>
        private System.Timers.Timer _timerTransmit = new System.Timers.Timer();
        private System.Timers.Timer _timerReceive = new System.Timers.Timer();
        /// <summary>
        /// Created per reset by ResetEthernetConnection; the Elapsed handler stops and disposes
        /// whichever timer fired it.
        /// </summary>
        System.Timers.Timer _timerReconnect;
        /// <summary>
        /// Hourly timer that reruns OnTimeDateCheck. LoggerTimeCheck replaces this instance when
        /// started.
        /// </summary>
        System.Timers.Timer _timeDateCheck = new System.Timers.Timer();
        private List<FormHeadroom> _lstHeadroom = new List<FormHeadroom>();
        /// <summary>
        /// One entry per channel tab; each ChannelControl removes itself in its Disposed handler,
        /// set up in AddChannel.
        /// </summary>
        private readonly List<ChannelControl> _channelControls = new List<ChannelControl>();
        /// <summary>
        /// Distinct models owning the channels shown here. It is locked when changed or translated,
        /// and each model removes itself when disposed, which OnDisposed and RemoveSelectedDevice
        /// rely on.
        /// </summary>
        private readonly List<CfmDeviceModel> _models = new List<CfmDeviceModel>();
        /// <summary>
        /// Enter and Exit are always paired, sometimes across threads: the constructor enters and
        /// OnFormClosed exits; OnConfig enters on a worker and exits in the UI callback.
        /// </summary>
        private readonly ResourceCounter _rc = new ResourceCounter();
        /// <summary>
        /// Number of checksum failures shown in the hidden status label; it only counts events
        /// whose text is at least 30 characters long.
        /// </summary>
        int _failcount = 0;

        public bool IsConfigDisabled { get; set; }
        internal CfmChannel CurrentChannel { get { return _currentChannel; } }
        /// <summary>
        /// The model is always taken from the selected channel, so changing _currentChannel moves
        /// every CurrentModel-based action to that channel's device.
        /// </summary>
        internal CfmDeviceModel CurrentModel { get { return _currentChannel.CfmModel; } }
        internal List<ChannelControl> ChannelControls { get { return _channelControls; } }


        CfmChannel _currentChannel;
        /// <summary>
        /// Model and arguments stored by ResetEthernetConnection for the delayed reconnect in
        /// _timerReconnect_Elapsed.
        /// </summary>
        CfmDeviceModel _modelConnReseting;
        ConnectEventArgs _lastConnArgs;
        #endregion

        /// <summary>
        /// Null while the tiled page is selected; otherwise the ChannelControl stored in the
        /// selected tab's Tag.
        /// </summary>
        internal ChannelControl ActiveChannelControl
        {
            get
            {
                return _tabChannels.SelectedTab == _tpTiled ? null : _tabChannels.SelectedTab.Tag as ChannelControl;
            }
        }

        /// <summary>
        /// Linear search by model Id and one-based channel number; returns null if no tab matches.
        /// </summary>
        internal ChannelControl GetChannelControl(int modelId, int channelNumber)
        {
            foreach (ChannelControl cc in _channelControls)
            {
                if (cc.CfmChannel.CfmModel.Id == modelId && cc.CfmChannel.Number == channelNumber)
                {
                    return cc;
                }
            }

            return null;
        }

        /// <summary>
        /// Shows the failed frame in the hidden checksum label. sender must be the received text as
        /// a string. Only texts of 30 or more characters are shown and counted, cut to their first
        /// 30 characters; shorter ones are ignored.
        /// </summary>
        void OnChecksumFailed(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() =>
                {
                    OnChecksumFailed(sender, null);
                }));
                return;
            }

            if(((string)sender).Length >= 30)
                 _tsChecksumCount.Text = String.Format("Checksum fail count {0}  - Received {1}...", ++_failcount, ((string)sender).Substring(0, 30));
        }

        /// <summary>
        /// Lazily lists the live tiled-panel controls; callers must not add or remove panel
        /// controls while iterating.
        /// </summary>
        internal IEnumerable<Control> TiledControls
        {
            get
            {
                foreach (Control c in _tableTiled.Controls)
                {
                    yield return c;
                }
            }
        }

        /// <summary>
        /// When false, a user attempt to close the window is cancelled in OnFormClosing; other
        /// close reasons always proceed.
        /// </summary>
        public bool AutoGenRequestClose { get; set; }

        public int AtcBatchValue { get; set; }

        /// <summary>
        /// Set in OnFormClosing so the lamp handlers stop posting to a window being torn down;
        /// reset if the close is cancelled.
        /// </summary>
        bool _closing;

        /// <summary>
        /// Connection callbacks (Ethernet, serial, USB) given to Program.GenerateConnectOptions, so
        /// each generated option calls back into this form.
        /// </summary>
        private readonly ConnectHandlers _ch;
        /// <summary>
        /// Compared with the tab count, which includes the tiled tab: 5 or more tabs, meaning 4 or
        /// more channels, switch the tiled view to scrolling mini views.
        /// </summary>
        const int HorizontalCountThreshold = 4;
        /// <summary>
        /// Status-label timeout timer, created on the first NotifyStatus call.
        /// </summary>
        System.Windows.Forms.Timer _timer;
        #region ctor and dtor
        /// <summary>
        /// Cached delegates that set a lamp image; stored once so the high-rate data events do not
        /// allocate a new delegate for each packet.
        /// </summary>
        readonly Action<Image> _delInvokedReceive;
        readonly Action<Image> _delInvokedTransmit;

        /// <summary>
        /// Builds the window for one model and creates its channel 1. The ResourceCounter is
        /// entered first and only exited in OnFormClosed. Settings-form events are subscribed and
        /// removed again in OnDisposed. The toolbar position is restored at once in multi-channel
        /// mode, otherwise only when the form is first shown.
        /// </summary>
        public DeviceForm(CfmDeviceModel model)
        {
            _rc.Enter();
            _ch.Ethernet = OnConnectEthernet;
            _ch.Serial = OnConnectSerial;
            _ch.Usb = OnConnectUsb;
            AutoGenRequestClose = false;
            InitializeComponent();
            _toolStripMain.BackColor = Util.LogoBlueLight();

            Disposed += OnDisposed;
            Program.SetIcon(this, Properties.Resources.drive);

            Program.SettingsForm.SettingsSaved += OnSettingsFormSaved;
            Program.SettingsForm.SettingsSaving += OnSettingsFormSaving;
            Program.MachConfigForm.SettingsSaved += OnSettingsFormSaved;
            Program.MachConfigForm.SettingsSaving += OnSettingsFormSaving;

            if (Program.Settings.MultiChannel)
            {
                LoadSettings();
            }
            else
            {
                Shown += (a, b) =>
                {
                    LoadSettings();
                };
            }

            _tableTiled.Resize += new EventHandler(OnTableTiledResized);
            _tableTiled.MouseEnter += new EventHandler(OnTableTiled_MouseEnter);
            _tsCommClose = new ToolStripMenuItem();
            _tsCommClose.Image = Properties.Resources.disconnect;
            _tsCommClose.Click += new EventHandler(OnCommClose);

            _delInvokedReceive = (img) => { _tsReceive.Image = img; };
            _timerReceive.Interval = 250;
            _timerReceive.Elapsed += (a, b) =>
            {
                if (IsHandleCreated)
                {
                    try
                    {
                        if (!IsDisposed)
                            BeginInvoke(_delInvokedReceive, new object[] { _imgwhite });
                    }
                    catch
                    {
                        // this exception occurred a few times while closing forceview, but is inconsequential
                    }
                }
            };

            _delInvokedTransmit = (img) => { _tsTransmit.Image = img; };
            _timerTransmit.Interval = 250;
            _timerTransmit.Elapsed += (a, b) =>
            {
                if (IsHandleCreated)
                {
                    try
                    {
                        if (!IsDisposed)
                            BeginInvoke(_delInvokedTransmit, new object[] { _imgwhite });
                    }
                    catch
                    {
                        // this exception occurred a few times while closing forceview, but is inconsequential
                    }
                }
            };

            // The first channel is added to the model before its tab is built. Selecting index 1
            // shows that channel, because index 0 is the tiled page.
            _currentChannel = new CfmChannel(1);
            model.AddChannel(_currentChannel);
            AddChannel(_currentChannel);
            SetTrendDraggingLimits();
            _tabChannels.SelectedIndex = 1;

            Program.PortsChanged += OnPortsChanged;
            RaiseEvent_PromptToConnect += OnPromptToConnect;
            Translate(Program.RM, ResourceManager.CultureInfo);

            // Adjust the text and controls based on resolution.
            if (Screen.PrimaryScreen.Bounds.Width >= 1024)
            {
                _toolStripMain.Font = new Font("Trebuchet MS", 12);
                MinimumSize = new Size(640, 520);
            }

            if (!Program.Settings.DisableAutoLog)
                LoggerTimeCheck();

            model.NetworkStatusChanged += OnNetworkStatusChanged;
            _tsChecksumCount.Visible = false;
        }

        /// <summary>
        /// Removes the auto-gain buttons and handlers once the channel acknowledges auto-gain,
        /// leaves learn mode, or its memory header index equals the character tested here.
        /// </summary>
        void OnLearnAutoGainComplete(object sender, EventArgs e)
        {
            var cfmChannel = sender as CfmChannel;
            if (cfmChannel != null && (cfmChannel.IsAutoGainAck || cfmChannel.Memory.Mode != Mode.Learn || cfmChannel.Memory.Header.Index == '4'))
            {
                cfmChannel.CurveImage.RemoveAutoGainProcessMenuItems("autogain");
                cfmChannel.CurveImage.AutoGainEnabled -= OnGainEnable;
                cfmChannel.CurveImage.AutoGainProcess -= OnGainProcess;
                cfmChannel.IsAutoGainAck = false;
            }
        }

        /// <summary>
        /// Adds the auto-gain buttons only while no acknowledgement is pending. Each handler is
        /// removed before it is added, so repeated triggers do not stack subscriptions.
        /// </summary>
        void OnLearnAutoGain(object sender, EventArgs e)
        {
            var cfmChannel = sender as CfmChannel;
            if (cfmChannel != null && cfmChannel.IsAutoGainAck == false)
            {
                cfmChannel.CurveImage.AddAutoGainProcessButtons("autogain", _imgAutoGain, _imgMachCycle);
                cfmChannel.CurveImage.AutoGainEnabled -= OnGainEnable;
                cfmChannel.CurveImage.AutoGainEnabled += OnGainEnable;
                cfmChannel.CurveImage.AutoGainProcess -= OnGainProcess;
                cfmChannel.CurveImage.AutoGainProcess += OnGainProcess;
            }
        }

        /// <summary>
        /// Shows each toolbar button according to the current user's permission flags; called at
        /// the end of every SetCommandBar.
        /// </summary>
        public void ShowUserControls()
        {
            _tsLearn.Visible = Program.User.ShowLearnBtn;
            _tsProfile.Visible = Program.User.ShowPartNoBtn;
            _tsConfig.Visible = Program.User.ShowAnalysisBtn;
            _tsLogging.Visible = Program.User.ShowLogBtn;
            _tsCFM.Visible = Program.User.ShowCfmBtn;
            _tsClear.Visible = Program.User.ShowClearBtn;
            _tsMaintenance.Visible = Program.User.ShowMaintBtn;
            _tbPopupMode.Visible = Program.User.ShowPopupBtn;
        }

        /// <summary>
        /// Focuses the tiled panel when the mouse enters it, so scrolling goes to the panel.
        /// </summary>
        void OnTableTiled_MouseEnter(object sender, EventArgs e)
        {
            FlowLayoutPanel fl = sender as FlowLayoutPanel;
            if (fl != null)
                fl.Focus();
        }

        /// <summary>
        /// Starting creates a new hourly timer, runs one check at once on the calling thread, and
        /// then repeats it every 3,600,000 ms. Stopping disposes the timer and sets the field to
        /// null, so start must come before any later stop.
        /// </summary>
        public void LoggerTimeCheck(bool start = true)
        {
            if (start)
            {
                _timeDateCheck = new System.Timers.Timer(3600000.0); // 3,600,000 ms in an hour
                _timeDateCheck.Elapsed -= OnTimeDateCheck;
                _timeDateCheck.Elapsed += OnTimeDateCheck;
                OnTimeDateCheck(this, null);
                _timeDateCheck.Start();
            }
            else
            {
                _timeDateCheck.Stop();
                _timeDateCheck.Dispose();
                _timeDateCheck = null;
            }
        }

        void OnNetworkStatusChanged(ICfmIPSettings ips, NetworkState status)
        {
        }

        /// <summary>
        /// Adds reference channels until the model has the requested count. value 4 with 1 existing
        /// channel adds channels 2, 3 and 4, each marked as a reference channel and sharing channel
        /// 1's remote part data. Tabs are created later on the UI thread through BeginInvoke.
        /// </summary>
        void OnAddMultiChannels(object sender, object value)
        {
            CfmDeviceModel m = sender as CfmDeviceModel;
            if (m != null)
            {
                byte refchans = Convert.ToByte(value);
                byte existing = Convert.ToByte(m.Channels.Count);
                byte add = (byte)(refchans - existing);
                
                for (byte i = 0; i < add; i++)
                {
                    CfmChannel mref = new CfmChannel((byte)(existing + 1 + i));
                    mref.IsReferenceChannel = true;
                    mref.RemoteCfmPartObject = m.Channels[0].RemoteCfmPartObject;
                    m.AddChannel(mref);

                    this.BeginInvoke(new MethodInvoker(() =>
                    {
                        AddChannel(mref);
                    }));
                }
            }
        }

        /// <summary>
        /// Only the current model's poll updates the connect item, and only on Polling; it changes
        /// the text to the connect prompt.
        /// </summary>
        void CurrentModel_StatusPoll(object sender, PollStatus value)
        {
            if (!IsHandleCreated)
                return;
            var model = sender as CfmDeviceModel;
            if (model != null)
            {
                if (model != CurrentModel)
                    return;

                this.BeginInvoke(new MethodInvoker(() =>
                {
                    if (value == PollStatus.Polling)
                    {
                        _tsConnectDevice.Text = CfmOps.RM.GetString("SC_Connect") + "...";
                    }
                }));

            }
        }

        /// <summary>
        /// Runs on the timer thread every hour, and once from LoggerTimeCheck. It first clears
        /// background history by date. Then, for each model whose auto-log path rolls over to a new
        /// date, auto-logging restarts at the new path on channel 1 and the disk-space checks and
        /// prompt resets of AutoLogAppend are repeated.
        /// </summary>
        void OnTimeDateCheck(object sender, ElapsedEventArgs e)
        {
            Program.ClearBackgroundHistoryByDate();

            foreach (var model in _models)
            {
                string path;
                // Check if log path is updated with the new date
                // If date has been updated start adding the log to that path
                if (!model.CheckLogDateChange(out path) || model.Channels.Count <= 0) continue;
                int spaceFree;
                bool isLowDiskSpace, isCriticalDiskSpace;
                model.AutoLogStart(path, model.Channels[0], out spaceFree, out isLowDiskSpace, out isCriticalDiskSpace);
                _diskSpaceRemaining = spaceFree;
                IsDiskCritical = isCriticalDiskSpace;
                IsDiskLow = isLowDiskSpace;

                if (isCriticalDiskSpace)
                    OnDiskFull(model._logAuto, path);
                else if (isLowDiskSpace)
                    OnDiskSpaceLow(model._logAuto, path);

                if (isCriticalDiskSpace && Event_DiskSpaceCritical != null)
                    Event_DiskSpaceCritical.Invoke(spaceFree);
                else if (isLowDiskSpace && Event_DiskSpaceLow != null)
                    Event_DiskSpaceLow.Invoke(spaceFree);

                // the user has fixed space and Program.DiskSpace.IsLow or Program.DiskSpace.IsCriticalerror is false
                // reset settings so that the prompt can happen accordingly
                if (!isCriticalDiskSpace && !isLowDiskSpace)
                {
                    _isDiskSpaceLowPrompted = false;
                    _isDiskFullPrompted = false;
                }
            }
        }

        /// <summary>
        /// One-shot guards for the disk prompts; they are only cleared when a log start reports
        /// neither low nor critical space.
        /// </summary>
        bool _isDiskSpaceLowPrompted;
        bool _isDiskFullPrompted;

        /// <summary>
        /// Works only when sender is a CfmDbLog and the window handle exists; the message box runs
        /// on the UI thread and appears once until the guard is reset.
        /// </summary>
        void OnDiskSpaceLow(object sender, object value)
        {
            if (sender is CfmDbLog && IsHandleCreated)
            {
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    if (!_isDiskSpaceLowPrompted)
                    {
                        _isDiskSpaceLowPrompted = true;
                        MessageBox.Show(this, Program.RM.GetString("msg_LowDiskSpace"), Program.Name, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }));
            }
        }

        /// <summary>
        /// When disk space is critical, both manual and auto logging of the log's model are stopped
        /// before the message is shown. value is appended to the text, and callers here pass the
        /// log path. It shows once until the guard is reset.
        /// </summary>
        void OnDiskFull(object sender, object value)
        {
            var log = sender as CfmDbLog;
            if (log != null && IsHandleCreated)
            {
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    if (!_isDiskFullPrompted)
                    {
                        _isDiskFullPrompted = true;
                        // stop logging immediately
                        if (log.CfmModel != null)
                        {
                            log.CfmModel.LogStop(false);
                            log.CfmModel.AutoLogStop();
                        }

                        string text = string.Format("{0}{1}{2}{3}", Program.RM.GetString("msg_CriticalDiskSpace"),
                            Environment.NewLine, Program.RM.GetString("msg_LoggingWontContinue"), ": " + value.ToString());
                        MessageBox.Show(this, text, Program.Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }));
            }
        }

        /// <summary>
        /// Starts the validation log on the current model's channel 1 and applies the same
        /// disk-space handling as the auto-log paths, including the prompt reset when space is fine
        /// again.
        /// </summary>
        public void InitializeValidationLogger(string logPath)
        {
            int spaceFree;
            bool isLowDiskSpace, isCriticalDiskSpace;
            CurrentModel.ValidationLogStart(logPath, CurrentModel.Channels[0], out spaceFree, out isLowDiskSpace, out isCriticalDiskSpace);
            _diskSpaceRemaining = spaceFree;
            IsDiskCritical = isCriticalDiskSpace;
            IsDiskLow = isLowDiskSpace;

            if (isCriticalDiskSpace)
                OnDiskFull(CurrentModel._logAuto, logPath);
            else if (isLowDiskSpace)
                OnDiskSpaceLow(CurrentModel._logAuto, logPath);

            if (isCriticalDiskSpace && Event_DiskSpaceCritical != null)
                Event_DiskSpaceCritical.Invoke(spaceFree);
            else if (isLowDiskSpace && Event_DiskSpaceLow != null)
                Event_DiskSpaceLow.Invoke(spaceFree);

            // the user has fixed space and Program.DiskSpace.IsLow or Program.DiskSpace.IsCriticalerror is false
            // reset settings so that the prompt can happen accordingly
            if (!isCriticalDiskSpace && !isLowDiskSpace)
            {
                _isDiskSpaceLowPrompted = false;
                _isDiskFullPrompted = false;
            }
        }

        /// <summary>
        /// Raises the connect prompt that CommOffline put off while the splash screen was showing,
        /// for the first channel whose model has no arguments, was not disconnected by the user and
        /// is not connected.
        /// </summary>
        void OnSplashFormDisposed(object sender, EventArgs e)
        {
            foreach (var cc in _channelControls)
            {
                if (cc.CfmChannel.CfmModel.ConnectionArgs == null && !cc.CfmChannel.CfmModel.UserDisconnected && !cc.CfmChannel.Connected)
                {
                    if (RaiseEvent_PromptToConnect != null)
                        RaiseEvent_PromptToConnect(Program.NameOf(cc.CfmChannel), _connStrings);
                    break;
                }
            }
        }

        void OnShowAdvancedSPC(object sender, EventArgs e)
        {
            OnAdvSPC(sender, e);
        }


        /// <summary>
        /// The single connect dialog; it is created on demand and disposed and set to null in its
        /// FormClosed handler.
        /// </summary>
        ForceView.Forms.FormConnectOption _connDlg;
        /// <summary>
        /// Asks the user which connection to use for a channel. The list is refreshed even when the
        /// dialog is already open. If every channel is connected by the time the prompt runs,
        /// nothing is shown. The chosen option becomes the current model's connection; cancelling
        /// marks the model as user-disconnected and removes the device. Before returning, the
        /// handler removes and re-adds itself, leaving one subscription.
        /// </summary>
        void OnPromptToConnect(string channelName, List<CommConnection> connStrings)
        {
            CommConnection conn = null;
            if (_connDlg == null)
            {
                _connDlg = new Forms.FormConnectOption(channelName);
                _connDlg.FormClosed += (a, b) =>
                {
                    // The choice is read in FormClosed, which runs before ShowDialog returns, so
                    // it is available in the branches below.
                    conn = _connDlg.SelectedConnection;
                    _connDlg.Dispose();
                    _connDlg = null;
                };
            }
            _connDlg.UpdateListView(connStrings);

            if (!_connDlg.Visible)
            {
                // cancel this prompt out
                bool done = true;
                foreach (var cc in _channelControls)
                {
                    if (!cc.CfmChannel.Connected)
                    {
                        done = false;
                        break;
                    }
                }
                if (done)
                {
                    RaiseEvent_PromptToConnect -= OnPromptToConnect;
                    RaiseEvent_PromptToConnect += OnPromptToConnect;
                    return;
                }

                if (_connDlg.ShowDialog() == DialogResult.OK)
                {
                    ConnectEventArgs ca = null;

                    if (conn != null && conn.ConnType == ConnectionType.Ethernet)
                    {
                        // ensures the prompt won't happen again while the address is being entered
                        RaiseEvent_PromptToConnect -= OnPromptToConnect;
                        bool isIPAddressUsed = true;
                        // Repeats the address dialog until an address not already assigned to
                        // another device is entered, or the user cancels. The prompt subscription
                        // stays removed for the whole loop.
                        while (isIPAddressUsed)
                        {
                            using (TcpIPControl tc = new TcpIPControl(Program.GetAllUsedIPs()))
                            {
                                tc.StartPosition = FormStartPosition.CenterParent;
                                if (tc.ShowDialog() == DialogResult.OK)
                                {
                                    isIPAddressUsed = Program.IsIPAssigned(tc.ConnectionArgs.ConnectionInfo.IPAddress.ToString());
                                    if (isIPAddressUsed == false)
                                    {
                                        SetConnection(CurrentModel, tc.ConnectionArgs);
                                        break;
                                    }
                                    else
                                        CfmMessages.IPAlreadyAssigned();
                                }
                                else
                                    break;
                            }
                        }
                    }
                    else if (conn.ConnType == ConnectionType.Usb)
                    {
                        var usbinfo = conn.Tag as FT_DeviceInfo;
                        // USB keeps the model's saved auto-connect flag; serial below always
                        // passes true.
                        ca = new ConnectEventArgs(ConnectionType.Usb, new ConnectionInfo(usbinfo.SerialNumber, (uint)SerialBaudRate.BAUD_115200), _currentChannel.CfmModel.Registry.AC.Enabled);
                        SetConnection(CurrentModel, ca);
                    }
                    else if (conn.ConnType == ConnectionType.Serial)
                    {
                        ca = new ConnectEventArgs(ConnectionType.Serial, new ConnectionInfo(conn.ConnString, SerialBaudRate.BAUD_115200), true);
                        SetConnection(CurrentModel, ca);
                    }
                }
                else
                {
                    CurrentModel.UserDisconnected = true;
                    string arg = "NoCommSelected";
                    // The "NoCommSelected" sender tells OnRemoveDevice to skip the purge
                    // confirmation and only stop polling.
                    OnRemoveDevice(arg, null);
                }
                CloseConnectionDialog();
            }

            RaiseEvent_PromptToConnect -= OnPromptToConnect;
            RaiseEvent_PromptToConnect += OnPromptToConnect;
        }

        /// <summary>
        /// Closes the connect dialog on the UI thread, posting itself there when called from
        /// another thread.
        /// </summary>
        void CloseConnectionDialog()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() =>
                {
                    CloseConnectionDialog();
                }));
                return;
            }
 
            if (_connDlg != null)
            {
                _connDlg.Close();
            }
        }

        /// <summary>
        /// Undoes the constructor's subscriptions and disposes the timers, then saves the toolbar
        /// placement. Each model is disposed while any remain; the loop ends only because each
        /// model's Disposed handler, attached in AddChannel, removes it from _models.
        /// </summary>
        void OnDisposed(object sender, EventArgs e)
        {
            Program.PortsChanged -= OnPortsChanged;

            Program.SettingsForm.SettingsSaved -= OnSettingsFormSaved;
            Program.SettingsForm.SettingsSaving -= OnSettingsFormSaving;
            Program.MachConfigForm.SettingsSaved -= OnSettingsFormSaved;
            Program.MachConfigForm.SettingsSaving -= OnSettingsFormSaving;
            _rc.Dispose();
            _timerTransmit.Dispose();
            _timerReceive.Dispose();
            _timeDateCheck.Dispose();

            SaveSettings();

            while (_models.Count > 0)
            {
                ClearListeners(_models[0].Connection);
                _models[0].Dispose();
            }
        }

        /// <summary>
        /// Turns Learn and Config on or off together.
        /// </summary>
        public void EnableButtons(bool enable)
        {
            _tsLearn.Enabled = enable;
            _tsConfig.Enabled = enable;
        }

        void OnFormClosed(object sender, FormClosedEventArgs e)
        {
            _rc.Exit();
        }

        /// <summary>
        /// A close by the user is cancelled unless AutoGenRequestClose is set, so the window stays
        /// open. Closes for any other reason always go ahead and close the status box.
        /// </summary>
        void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            _closing = true;
            if (e.CloseReason == CloseReason.UserClosing)
            {
                
                if (AutoGenRequestClose == true)
                {
                    Program.DestroyCommStatusBox(this);
                }
                else
                {
                    _closing = false;
                    e.Cancel = true;
                }
            }
            else
            {
                Program.DestroyCommStatusBox(this);
            }
        }

        /// <summary>
        /// Runs when ports change, on the UI thread. Connection options are only rebuilt, and the
        /// user prompted, while the current model has no connection arguments and was not
        /// disconnected by the user.
        /// </summary>
        void OnPortsChanged()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(OnPortsChanged));
                return;
            }

            if (CurrentModel.ConnectionArgs == null)
            {
                _connStrings.Clear();
                List<CommConnection> connStrings;

                Program.GenerateConnectOptions(_ch, out connStrings);
                _connStrings = connStrings;

                if (CurrentModel.ConnectionArgs == null && !CurrentModel.UserDisconnected)
                {
                    if (RaiseEvent_PromptToConnect != null)
                        RaiseEvent_PromptToConnect(Program.NameOf(_currentChannel), connStrings);
                }
            }
        }

        /// <summary>
        /// With more than one horizontal container, each gets the full width and an equal share of
        /// the height; for example, 3 containers in a 423-pixel panel are 141 pixels high each. A
        /// single control gets half the height, about 211 pixels. Mini views are left at their own
        /// size.
        /// </summary>
        void OnTableTiledResized(object sender, EventArgs e)
        {
            // resize containers proportionally
            if (_tableTiled.Controls.Count > 1)
            {
                if (_tableTiled.Controls[0] is HorizontalContainer)
                {
                    foreach (Control c in _tableTiled.Controls)
                    {
                        c.Size = new Size(_tableTiled.Width, _tableTiled.Height / _tableTiled.Controls.Count);

                    }
                }
            }
            else if (_tableTiled.Controls.Count == 1)
            {
                _tableTiled.Controls[0].Size = new Size(_tableTiled.Width, _tableTiled.Height / 2);
            }
        }

        /// <summary>
        /// Posted to the UI thread. It restores the cursor and, only in the active MDI child,
        /// reports whether writing the settings succeeded (pair.A).
        /// </summary>
        void OnSettingsFormSaved(Pair<bool, CfmDeviceModel> pair)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<Pair<bool, CfmDeviceModel>>(OnSettingsFormSaved), new object[] { pair });
                return;
            }

            Cursor = Cursors.Default;
            if (this == Program.MdiParent.ActiveMdiChild)
            {
                if (pair.A)
                {
                    NotifyStatus(Program.RM.GetString("msg_SettingsWritten"));
                }
                else
                {
                    CfmMessages.CannotWriteSettings();
                }
            }
        }

        /// <summary>
        /// Posted to the UI thread; it shows the wait cursor and, in the active MDI child, a
        /// "writing settings" status.
        /// </summary>
        void OnSettingsFormSaving(Pair<bool, CfmDeviceModel> pair)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<Pair<bool, CfmDeviceModel>>(OnSettingsFormSaving), new object[] { pair });
                return;
            }

            Cursor = Cursors.WaitCursor;
            if (this == Program.MdiParent.ActiveMdiChild)
            {
                NotifyStatus(Program.RM.GetString("msg_SettingsWriting"));
            }
        }

        /// <summary>
        /// Shows or hides a channel's popup. Showing a popup that already exists does nothing. When
        /// shown, the popup takes its saved size and position if one was stored, and its new
        /// position is saved back. When hidden, its size and position are saved unless it is at
        /// another size, and the border style is saved before it is terminated.
        /// </summary>
        internal void ShowPopup(ChannelControl cc, bool show, bool save)
        {
            if (show)
            {
                // already displayed
                if (cc.PopupForm != null)
                    return;

                CfmChannel chan = cc.CfmChannel;
                chan.Registry.PopupOpacity = Program.Settings.PopupOpacity;
                MiniView ssmv = new MiniView(chan);
                ssmv.Expanded += OnMiniViewExpanded;
                cc.PopupForm = new PopupForm(ssmv, chan.Registry, OnMiniViewExpanded); // pass in userset opacity
                // An empty saved location means no stored geometry, so the default start position
                // is used.
                if (chan.Registry.PopupLocation != Point.Empty)
                {
                    cc.PopupForm.Size = chan.Registry.PopupSize;
                    cc.PopupForm.Location = chan.Registry.PopupLocation;
                    cc.PopupForm.StartPosition = FormStartPosition.Manual;
                }
                cc.PopupForm.Disposed += new EventHandler(cc.OnPopupDisposed);
                cc.PopupForm.Text = Program.NameOf(chan);
                cc.PopupForm.CanMove = Program.User.MovePopups;
                cc.PopupForm.ControlBox = false;
                cc.PopupForm.FormBorderStyle = Program.Settings.PopupBorderStyle;
                cc.PopupForm.Activated += delegate(object sender, EventArgs e) 
                {
                    // If not drawing a border then don't bother changing the style.
                    Form f = sender as Form;
                    // FixedSingle is only used to force one drawing pass; the first activation
                    // switches the border to None.
                    if (f != null && f.FormBorderStyle == FormBorderStyle.FixedSingle)
                    {
                        f.FormBorderStyle = FormBorderStyle.None;
                    }
                };
                cc.PopupForm.Show();

                if (ForceViewRegistry.Interop)
                {
                    Interop.AddPopup(cc.PopupForm, chan);
                }
                else if (ForceViewRegistry.Interop2)
                {
                    Interop2.AddPopup(cc.PopupForm, chan);
                }

                chan.Registry.PopupLocation = cc.PopupForm.Location;
                chan.Registry.PopupSize = cc.PopupForm.Size;
            }
            else
            {
                if (cc.PopupForm != null)
                {
                    if (cc.PopupForm.PopupControl.IsOtherSize == false)
                    {
                        cc.PopupForm.PopupSettings.PopupSize = cc.PopupForm.Size;
                        cc.PopupForm.PopupSettings.PopupLocation = cc.PopupForm.Location;
                    }
                    Program.Settings.PopupBorderStyle = cc.PopupForm.FormBorderStyle;
                    // User cannot set borderstyle to single. This is for forced drawing.
                    if (Program.Settings.PopupBorderStyle == FormBorderStyle.FixedSingle)
                    {
                        Program.Settings.PopupBorderStyle = FormBorderStyle.None;
                    }
                    cc.PopupForm.Terminate(save);
                }
            }
        }

        /// <summary>
        /// Calls RestoreParentControls on each channel control first, then disposes and removes the
        /// tiled panel's controls.
        /// </summary>
        void DisposeAllTiledControls()
        {
            foreach (ChannelControl cc in _channelControls)
            {
                cc.RestoreParentControls();
            }

            while (_tableTiled.Controls.Count > 0)
            {
                _tableTiled.Controls[0].Dispose();
                _tableTiled.Controls.RemoveAt(0);
            }
        }

        /// <summary>
        /// Runs when the selected tab changes. The tiled tab builds the tiled view and hides the
        /// calibrate and feature-key menus. A channel tab makes that channel current and refreshes
        /// listeners, profile name, menus, title and trend buttons. Any exception is swallowed, so
        /// a partly ready device cannot break tab switching.
        /// </summary>
        internal void OnTabChannelChanged(object o, EventArgs e)
        {
            try
            {
                if (_tabChannels.SelectedTab == _tpTiled)
                {
                    _tsLearnChannels.Visible = false;
                    DisplayTileView(o as TabControl);
                    Program.MdiParent.ShowCalibrateMenuItem(false);
                    Program.MdiParent.ShowFeatureKeyMenuItem(false);
                }
                else
                {
                    _toolStripMain.Enabled = true;

                    // Traffic listeners are detached from every model first; only the selected
                    // channel's connection gets them back at the end.
                    foreach (ChannelControl cc in _channelControls)
                    {
                        cc.RestoreParentControls();
                        SetTrendDraggingLimits(cc.CfmChannel.CfmModel);
                        cc.CfmChannel.CurveImage.ReCalculateDifferenceCurve();
                        cc.CfmChannel.CurveImage.HideCurveDifferences = false;
                        ClearListeners(cc.CfmChannel.CfmModel.Connection);
                    }

                    ChannelControl cc1 = _tabChannels.SelectedTab.Controls[0] as ChannelControl;
                    if (cc1 != null)
                    {
                        _currentChannel = cc1.CfmChannel;
                        _tsLearnChannels.Visible = true;
                        _tsPartManager.Visible = _currentChannel.CfmModel.IsCfmPartManagerSupported;

                        // If multiple channels are present on a device
                        // and Logical unit mode is selected ...
                        // regardless the log device channel info is cached
                        // into remote cfm part array
                        if (_currentChannel.CfmModel.Memory.DeviceSettings != null
                            && _currentChannel.CfmModel.Memory.DeviceSettings.MultiRefSupport > 0
                            && _currentChannel.Memory.ChannelSettings != null 
                            && _currentChannel.Memory.ChannelSettings.MultiRefMode != MultiReferenceMode.MultiRefDisabled)
                        {
                            // In multi-reference mode every channel takes over channel 1's profile
                            // path and remote part data, so all tabs show the same part.
                            foreach (var c1 in _currentChannel.CfmModel.Channels)
                            {
                                c1.Registry.ProfilePath = _currentChannel.CfmModel.Channels[0].Registry.ProfilePath;
                                c1.RemoteCfmPartObject = _currentChannel.CfmModel.Channels[0].RemoteCfmPartObject;
                            }
                        }

                        string profile = _currentChannel.CfmModel.GetCurrentPartNumber(_currentChannel.Number - 1);
                        UpdateProfileName(_currentChannel, profile);

                        SetCommandBar(_tabChannels.SelectedTab == _tpTiled);
                        SetConnectMenuText(_currentChannel.CfmModel);
                        // A model without a Connection object counts as offline.
                        bool isOnline = _currentChannel.CfmModel.Connection == null ? false : _currentChannel.CfmModel.Connection.Connected;
                        SetCfgToolButtonImage(_currentChannel.CfmModel, isOnline);

                        UpdateText();

                        for (int i = 0; i < _currentChannel.Trends.Count; i++)
                        {
                            _currentChannel.Trends[i].ShowSPCAdvanceBtn(true);
                        }

                        InitializeListeners(_currentChannel.CfmModel.Connection);
                    }

                    Program.MdiParent.ShowCalibrateMenuItem(true);
                    Program.MdiParent.ShowFeatureKeyMenuItem(true);
                }
            }
            catch { }
        }

        /// <summary>
        /// Rebuilds the tiled page from the channel tabs, starting at 1 to skip the tiled page
        /// itself. With 4 or more channels, scrolling mini views are used with alternating
        /// background colours; with 3 or fewer, stacked horizontal containers resized to share the
        /// height. It also builds a profile label such as "Profile:  P1; P2; ".
        /// </summary>
        private void DisplayTileView(TabControl tabCtrl)
        {
            if (tabCtrl == null)
                return;

            SetCommandBar(true);
            
            lock (_channelControls)
            {
                foreach (ChannelControl cc in _channelControls)
                {
                    cc.RestoreParentControls();

                    // Trend dragging and the advanced-SPC button are turned off in the tiled view;
                    // selecting a channel tab restores them through SetTrendDraggingLimits and
                    // ShowSPCAdvanceBtn.
                    for (int i = 0; i < cc.CfmChannel.Trends.Count; i++)
                    {
                        cc.CfmChannel.Trends[i].CanDrag = false;
                        cc.CfmChannel.Trends[i].ShowSPCAdvanceBtn(false);
                    }
                }
            }

            // The loop ends because disposing a control removes it from its parent's Controls
            // collection.
            while (_tableTiled.Controls.Count > 0)
                _tableTiled.Controls[0].Dispose();

            if (tabCtrl.TabCount > HorizontalCountThreshold)
            {
                _tableTiled.AutoScroll = true;
                var colorCtr = false;
                
                for (int i = 1; i < tabCtrl.TabCount; i++)
                {
                    ChannelControl cc = tabCtrl.TabPages[i].Tag as ChannelControl;
                    // Before a channel's tiled control is built, its mode is set again from its
                    // memory, without the second SetMode option.
                    if(cc.CfmChannel.Memory != null)
                        cc.CfmChannel.SetMode(cc.CfmChannel.Memory.Mode, false);
                    MiniView miniView = Program.InitializeNewMiniview(cc.CfmChannel);
                    miniView.Expanded += new EventHandler(OnMiniViewExpanded);
                    // Swap control color for every miniview
                    colorCtr = !colorCtr;
                    miniView.ContainerBackColor = colorCtr ? SystemColors.Control : SystemColors.ControlDark;

                    _tableTiled.Controls.Add(miniView);
                }
            }
            else
            {
                _tableTiled.AutoScroll = false;
                for (int i = 1; i < tabCtrl.TabCount; i++)
                {
                    ChannelControl cc = tabCtrl.TabPages[i].Tag as ChannelControl;
                    if(cc.CfmChannel.Memory != null)
                        cc.CfmChannel.SetMode(cc.CfmChannel.Memory.Mode, false);
                    HorizontalContainer l = new HorizontalContainer(cc.CfmChannel);
                    _tableTiled.Controls.Add(l);
                }

                OnTableTiledResized(null, null);
            }
 
           StringBuilder sb = new StringBuilder();
            sb.Append(Program.RM.GetString("DF_Profile"));
            sb.Append(":  ");
            for (int i = 1; i < tabCtrl.TabCount; i++)
            {
                CfmChannel cc = (tabCtrl.TabPages[i].Tag as ChannelControl).CfmChannel;
                string txt = cc.CfmModel.GetCurrentPartNumber(cc.Number - 1);
                sb.Append(txt);
                sb.Append("; "); //put a delimiter after each part name
            }

            _tsProfileName.Text = sb.ToString();
        }

        /// <summary>
        /// Sets the connect item to disconnect, with an address such as " (COM3)", while connected;
        /// otherwise to connect. Here the COM port wins, then the IP address, then the USB serial.
        /// Export is only allowed while connected. The firmware labels are refreshed whenever
        /// device settings are known, even offline.
        /// </summary>
        private void SetConnectMenuText(CfmDeviceModel model)
        {
            string connectionInfo = "";
            if (model.ConnectionArgs != null && model.Connected)
            {
                if (model.ConnectionArgs.ConnectionInfo.ComPort != null)
                    connectionInfo = model.ConnectionArgs.ConnectionInfo.ComPort;
                else if (model.ConnectionArgs.ConnectionInfo.IPAddress != null)
                    connectionInfo = model.ConnectionArgs.ConnectionInfo.IPAddress.ToString();
                else if (model.ConnectionArgs.ConnectionInfo.UsbSerialNumber != null)
                    connectionInfo = model.ConnectionArgs.ConnectionInfo.UsbSerialNumber.ToString();

                if (!string.IsNullOrEmpty(connectionInfo))
                {
                    connectionInfo = " (" + connectionInfo + ")";
                }

                _tsConnectDevice.Image = ForceView.Properties.Resources.disconnect;
                _tsConnectDevice.Text = Program.RM.GetString("LV_CommDisconnect") + connectionInfo;

                _tsExportSettings.Enabled = true;
            }
            else
            {
                _tsConnectDevice.Image = ForceView.Properties.Resources.connect;
                _tsConnectDevice.Text = Program.RM.GetString("SC_Connect") + "...";

                _tsExportSettings.Enabled = false;
            }

            if (model.Memory.DeviceSettings != null)
            {
                string devStr = Program.RM.GetString("DF_Device");
                string verStr = Program.RM.GetString("MDI_Version");
                string text = string.Format("{0}: {1}  {2}: {3}", devStr, model.Memory.DeviceSettings.ProductID,
                    verStr, model.Memory.DeviceSettings.Firmware.TrimEnd());
                _tsFirmware.Text = text;
                _tsFirmVersion.Text = text;
            }
        }

        /// <summary>
        /// In the tiled view, device-specific buttons are disabled because there is no single
        /// current channel. Leaving the tiled view also refreshes the log buttons from the current
        /// model's state.
        /// </summary>
        private void SetCommandBar(bool tiled)
        {
            _tsProfile.Enabled = !tiled;
            _tsConfig.Enabled = !tiled;
            _tsName.Enabled = !tiled;
            _tsLogging.Enabled = !tiled;
            _tsMaintenance.Enabled = !tiled;
            _tsCFM.Enabled = !tiled;
            UpdateMonitorMenus(!tiled);
            UpdateClearOptions(!tiled);
            ShowUserControls();
            
            if (!tiled)
            {
                // update logging buttons
                OnLogStateChanged(null, CurrentModel.State.LogState);
            }
        }

        /// <summary>
        /// Selects the tab and brings this window to the front.
        /// </summary>
        internal void SetSelectedTab(TabPage tp)
        {
            _tabChannels.SelectedTab = tp;
            BringToFront();
        }

        /// <summary>
        /// Returns the model of the first channel control whose model is not connected, or null if
        /// all are connected.
        /// </summary>
        internal CfmDeviceModel GetFreeModel()
        {
            foreach (ChannelControl cc in _channelControls)
            {
                if (!cc.CfmChannel.CfmModel.Connected)
                {
                    return cc.CfmChannel.CfmModel;
                }
            }
            return null;
        }

        /// <summary>
        /// Static, so it is raised for channels added to any window.
        /// </summary>
        internal static event TypedEventHandler<CfmChannel> ChannelAdded;
        /// <summary>
        /// Adds a channel without selecting its tab.
        /// </summary>
        public void AddChannel(CfmChannel channel)
        {
            AddChannel(channel, false);
        }

        /// <summary>
        /// Wires a channel into the window. All model and channel events are removed and then
        /// added, so calling this again for the same model does not double-subscribe. A
        /// ChannelControl and its tab are created, with the tab inserted in Id/channel order. The
        /// model is recorded once in _models, and listeners outside the window are told about the
        /// new channel.
        /// </summary>
        public void AddChannel(CfmChannel channel, bool select)
        {
            channel.CfmModel.DiskFull -= OnDiskFull;
            channel.CfmModel.DiskFull += OnDiskFull;
            channel.CfmModel.MultiChannelChanged -= OnMultiChannelChanged;
            channel.CfmModel.MultiChannelChanged += OnMultiChannelChanged;
            channel.CfmModel.MultiChannelAdd -= OnAddMultiChannels;
            channel.CfmModel.MultiChannelAdd += OnAddMultiChannels;
            channel.CfmModel.StatusPoll -= CurrentModel_StatusPoll;
            channel.CfmModel.StatusPoll += CurrentModel_StatusPoll;
            channel.CfmModel.LogStateChanged -= OnLogStateChanged;
            channel.CfmModel.LogStateChanged += OnLogStateChanged;
            channel.CfmModel.ConnectionStateChanged -= OnModelConnectionStateChanged;
            channel.CfmModel.ConnectionStateChanged += OnModelConnectionStateChanged;
            channel.CfmModel.Disposed -= OnModelDisposed;
            channel.CfmModel.Disposed += OnModelDisposed;
            channel.CfmModel.StatusPoll -= OnModelStatusPoll;
            channel.CfmModel.StatusPoll += OnModelStatusPoll;
            channel.Disposed -= OnChannelDisposed;
            channel.Disposed += OnChannelDisposed;

            channel.LearnAutoGain -= OnLearnAutoGain;
            channel.LearnAutoGain += OnLearnAutoGain;
            channel.LearnAutoGainComplete -= OnLearnAutoGainComplete;
            channel.LearnAutoGainComplete += OnLearnAutoGainComplete;

            Program.MakePretty(channel, false);

            // Only the first trend is hooked for dragging and advanced SPC.
            channel.Trends[0].Dragged += OnDraggedHRegion;
            channel.Trends[0].ShowSPCAdvanceBtn(true);
            channel.Trends[0].ShowAdvancedSPC += OnShowAdvancedSPC;

            ChannelControl cc = new ChannelControl(this, channel);
            cc.Dock = DockStyle.Fill;
            cc.Disposed += delegate(object sender, EventArgs e)
            {
                _channelControls.Remove(sender as ChannelControl);

            };
            cc.RaiseEvent_ATCComplete += OnATCComplete;
            cc.RaiseEvent_CancelATC += OnCancelATC;
            _channelControls.Add(cc);

            TabPage tp = new TabPage();
            tp.ImageIndex = 0;
            tp.Controls.Add(cc);
            tp.Tag = cc;
            InsertIntoTabs(tp);
            if (select)
            {
                _tabChannels.SelectedTab = tp;
            }

            SynchronizeTabNames();
            UpdateLearnCfmButtonText(channel.CfmModel);

            CfmOps.Synchronize(channel.CurveImage, CfmSettings.Instance);
            lock (_models)
            {
                // The Disposed handler that removes the model is attached only the first time a
                // model is seen, so it runs once per model.
                if (!_models.Contains(channel.CfmModel))
                {
                    channel.CfmModel.Disposed += delegate(object sender, EventArgs e)
                    {
                        lock (_models)
                        {
                            _models.Remove(sender as CfmDeviceModel);
                        }
                    };
                    _models.Add(channel.CfmModel);
                }
            }

            if (ChannelAdded != null)
            {
                ChannelAdded(this, channel);
            }

            // add instance to scripting frontend
            if (ForceViewRegistry.Interop)
            {
                Interop.AddChannel(channel);
            }
            else if (ForceViewRegistry.Interop2)
            {
                Interop2.AddChannel(channel);
            }

            Program.MdiParent.AddChannel(channel);
            channel.CfmModel.LaunchCfmPartManagerNow -= OnLaunchCfmPartManager;
            channel.CfmModel.LaunchCfmPartManagerNow += OnLaunchCfmPartManager;
        }

        /// <summary>
        /// Opens the part manager for the current channel when the user may configure. Returns true
        /// only when the dialog closes with OK.
        /// </summary>
        bool OnLaunchCfmPartManager(object obj)
        {
            bool profileYes = false;
            CfmDeviceModel model = obj as CfmDeviceModel;
            if (model != null)
            {
                if (Program.CheckAuthorization(Program.User.Configuration, false))
                {
                    using (CfmPartManagerForm frm = new CfmPartManagerForm(model, CurrentChannel.Number - 1, Program.Settings.ProfileFolder))
                    {
                        profileYes = (frm.ShowDialog() == DialogResult.OK);
                    }
                }
            }

            return profileYes;
        }

        /// <summary>
        /// When the channel layout of a model changes, the first channel tab is selected on the UI
        /// thread and all of the model's data is read again.
        /// </summary>
        void OnMultiChannelChanged(object sender, object value)
        {
            this.BeginInvoke(new MethodInvoker(() =>
            {
                if (_tabChannels.TabPages.Count > 1)
                    _tabChannels.SelectedIndex = 1;

                CfmDeviceModel m = sender as CfmDeviceModel;
                if (m != null)
                {
                    ReadAllCurvesAndSettings(m, false);
                }
            }));
        }

        /// <summary>
        /// Cancels ATC on every channel control, passing false to each.
        /// </summary>
        void CancelATC()
        {
            foreach (ChannelControl cc in _channelControls)
            {
                cc.OnATCCancel(false);
            }
        }

        /// <summary>
        /// Resets each channel's ATC statistics, then hides the ATC controls and, if requested and
        /// samples exist, shows the report.
        /// </summary>
        void OnCancelATC(bool generateReport)
        {
            foreach (var cc in _channelControls)
            {
                cc.CfmChannel.ATCStatisticsUpdate(null, -1, true);
            }
            GenerateATCReport(generateReport);
        }

        void OnATCComplete()
        {
            Activate();
            GenerateATCReport(true);
        }

        /// <summary>
        /// Adds up the raw sample counts over all ATC controls, stores each control's count minus
        /// deletions, and hides the controls. The report appears only when generateReport is true
        /// and at least one sample exists. The thread-pool hop is immediately posted back to the UI
        /// thread. The dialog is shown for the current channel's entry, using its model's log path.
        /// </summary>
        void GenerateATCReport(bool generateReport)
        {
            int total = 0;
            foreach (ChannelControl cc in _channelControls)
            {
                if (cc.ATCControl != null)
                {
                    total += cc.ATCControl.SampleCount;
                    cc.ATCSampleCount = cc.ATCControl.SampleCount - cc.ATCControl.DeletedCount;
                    cc.ATCControlShow(false);
                }
            }

            if (generateReport && total > 0)
            {
                // do this on another thread so it doesn't interfere          
                ThreadPool.QueueUserWorkItem((a) =>
                {
                    BeginInvoke(new MethodInvoker(() =>
                    {
                        using (ATCReportForm frm = new ATCReportForm(_channelControls))
                        {
                            try
                            {
                                // the statistics of the device need to be generated as a whole
                                // but a log path for each device is required to generate report
                                // this implementation assumes all log paths are the same
                                foreach (ChannelControl cc in _channelControls)
                                {
                                    if (cc.CfmChannel == _currentChannel)
                                    {
                                        frm.LogPath = cc.CfmChannel.CfmModel.LogPath;
                                        frm.ShowDialog();
                                    }
                                }
                            }
                            catch (Exception x)
                            {
                                MessageBox.Show(x.Message);
                            }
                        }
                    }));
                });
            }
        }

        /// <summary>
        /// Frees the disposed model's log path so another window can use it.
        /// </summary>
        void OnModelDisposed(object sender, EventArgs e)
        {
            Paths.Remove((sender as CfmDeviceModel).LogPath);
        }

        /// <summary>
        /// Disposes the tab page of each control showing the disposed channel, which removes the
        /// tab.
        /// </summary>
        void OnChannelDisposed(object sender, EventArgs e)
        {
            foreach (ChannelControl cc in _channelControls.FindAll(delegate(ChannelControl x) { return x.CfmChannel == sender; }))
            {
                cc.Parent.Dispose();
            }
        }

        /// <summary>
        /// Finds the first position whose tab sorts at or after the new one, by model Id and then
        /// by channel number, skipping the tiled page. For example, with tabs [Tiled, 1/1, 2/1]
        /// inserting model 1 channel 2 stops at index 2; if no position is found it is added at the
        /// end.
        /// </summary>
        void InsertIntoTabs(TabPage tp)
        {
            int i = 0;
            while (i < _tabChannels.TabCount)
            {
                TabPage x = _tabChannels.TabPages[i];
                if (x == _tpTiled)
                {
                    i++;
                    continue;
                }
                ChannelControl thisone = tp.Tag as ChannelControl;
                int thisid = thisone.CfmChannel.CfmModel.Id;
                ChannelControl that = x.Tag as ChannelControl;
                int thatid = that.CfmChannel.CfmModel.Id;

                if (thisid == thatid)
                {
                    // same id, order is by channel
                    if (thisone.CfmChannel.Number <= that.CfmChannel.Number)
                        break;

                    i++;
                    continue;
                }

                // different ids, so order is by device id
                if (thisid <= thatid)
                    break;

                i++;
                continue;
            }

            if (i == _tabChannels.TabCount)
            {
                // place at end
                _tabChannels.TabPages.Add(tp);
            }
            else
            {
                // place wherever i got stuck at
                _tabChannels.TabPages.Insert(i, tp);
            }
        }

        /// <summary>
        /// Renames every channel tab from the channel's display name and repaints its curve image.
        /// </summary>
        internal void SynchronizeTabNames()
        {
            foreach (TabPage tp in _tabChannels.TabPages)
            {
                ChannelControl cc = tp.Tag as ChannelControl;
                if (cc != null)
                {
                    tp.Text = Program.NameOf(cc.CfmChannel);
                    cc.CfmChannel.CurveImage.Invalidate();
                }
            }
        }

        public void OnConfig(object sender, EventArgs e)
        {
            OnConfig(_currentChannel);
        }

        /// <summary>
        /// Opens the settings dialog for a channel. The Config button is disabled and popups lose
        /// topmost while settings and remote part data load on a worker thread. The dialog then
        /// runs on the UI thread. On OK, curves, units, trend targets and profile name are
        /// refreshed; on Cancel, settings are reread only if they were changed from a file. The
        /// ResourceCounter is entered on the worker and exited in the UI callback.
        /// </summary>
        internal void OnConfig(CfmChannel channel)
        {
            if (!Program.User.Configuration && ForceViewRegistry.Interop2 && !ForceViewRegistry.IsUserCaltavik())
            {
                Interop2.TriggerEvent(Talrenix.Cfm.Interop2.EventCode.AuthorizationRefused, Program.RM.GetString("AuthNoConfiguration"));
                return;
            }

            _currentChannel = channel;
            _tsConfig.Enabled = false;
            Program.SetAllPopupsTopMost(false);

            ListenForPartNameUpdate(channel, false);
            ThreadPool.QueueUserWorkItem((a) =>
            {
                _rc.Enter();

                // need to factor in the fact that a firmware is being updating because the device settings of this object will go null
                CfmDeviceModel model = channel.CfmModel;
                ReadAllCurvesAndSettings(model, true);
                if (model.IsCfmPartManagerSupported)
                {
                    ProcessError error;
                    model.RemoteCfmReadPartNumbers(PMCommand.Part_Exists_All, out error, channel.Number);
                }

                int chanCount = model.ChannelCount;

                BeginInvoke(new MethodInvoker(() =>
                {
                    if (!Program.SettingsForm.IsDialogVisible)
                    {
                        DialogResult result = Program.SettingsForm.ShowDialog(this, model, channel.Number - 1);
                        if (result == DialogResult.OK)
                        {
                            InvalidateCurveImage(channel);
                            ReadAllCurvesAndSettings(model, true);
                            UpdateTrendUnits(model);
                            var mem = channel.Memory.Clone() as ChannelMemory;
                            if (mem != null)
                            {
                                channel.SetLogTrendTargets(mem);
                            }
                            string profNoExt = Path.GetFileNameWithoutExtension(Program.SettingsForm.GetChannelProfilePath(channel.Number - 1));
                            UpdateProfileName(channel, profNoExt);
                        }
                        else if (result == DialogResult.Cancel)
                        {
                            if (Program.SettingsForm.IsModifiedByFile)
                                ReadAllCurvesAndSettings(model, true);
                        }
                        Program.SettingsForm.IsModifiedByFile = false;

                        ListenForPartNameUpdate(channel, true);
                        // If the dialog changed the model's channel count, popups are rebuilt with
                        // a short timer instead of only restoring their topmost state.
                        if (chanCount == channel.CfmModel.ChannelCount)
                            Program.SetAllPopupsTopMost(true);
                        else if (Program.IsPopups())
                            StartPopupRefreshTimer();

                        _tsConfig.Enabled = (_tabChannels.SelectedTab != _tpTiled);
                    }
                    _rc.Exit();
                }));
            });
        }

        /// <summary>
        /// Starts a 200 ms timer once; OnRefreshPopups stops and disposes it on its first tick, so
        /// it runs only once.
        /// </summary>
        private void StartPopupRefreshTimer()
        {
            if (_refreshPopups == null)
            {
                _refreshPopups = new System.Windows.Forms.Timer();
                _refreshPopups.Tick += OnRefreshPopups;
                _refreshPopups.Interval = 200;
                _refreshPopups.Start();
            }
        }

        /// <summary>
        /// Finishes an embedded configuration session opened by GetConfig. When saving, curves,
        /// units, trend targets and profile name are refreshed. It always restores popups and the
        /// Config button and exits the ResourceCounter that GetConfig entered. Nothing happens
        /// while the settings form is hidden.
        /// </summary>
        internal void CloseConfig(bool isSave, CfmChannel channel)
        {

            if (!Program.SettingsForm.Visible)
                return;

            ThreadPool.QueueUserWorkItem(delegate(object a)
            {
                BeginInvoke(new MethodInvoker(() =>
                {
                    if (isSave)
                    {
                        CfmDeviceModel model = channel.CfmModel;
                        InvalidateCurveImage(channel);
                        ReadAllCurvesAndSettings(model, true);
                        UpdateTrendUnits(model);
                        var mem = channel.Memory.Clone() as ChannelMemory;
                        if (mem != null)
                        {
                            channel.SetLogTrendTargets(mem);
                        }
                        UpdateProfileName(channel, channel.RegistryProfileName);
                    }

                    Program.SetAllPopupsTopMost(true);
                    _tsConfig.Enabled = true;
                    _rc.Exit();
                }));
            });
        }

        /// <summary>
        /// Returns an embeddable settings control for the channel, or null when the form is already
        /// visible or the user is not allowed to configure. On success the ResourceCounter stays
        /// entered and the Config button stays disabled; CloseConfig does the matching Exit.
        /// </summary>
        internal Control GetConfig(CfmChannel channel)
        {
            if (Program.SettingsForm.Visible)
                return null;

            if (!Program.User.Configuration && ForceViewRegistry.Interop2 && !ForceViewRegistry.IsUserCaltavik())
            {
                Interop2.TriggerEvent(Talrenix.Cfm.Interop2.EventCode.AuthorizationRefused, Program.RM.GetString("AuthNoGetConfiguration"));
                return null;
            }

            if (Program.CheckAuthorization(Program.User.Configuration, false))
            {
                _tsConfig.Enabled = false;
                Program.SetAllPopupsTopMost(false);

                _rc.Enter();

                // need to factor in the fact that a firmware is being updating because the device settings of this object will go null
                CfmDeviceModel model = channel.CfmModel;
                ReadAllCurvesAndSettings(model, true);
                
                return Program.SettingsForm.GetSettingControl(model, channel.Number - 1);
            }

            Program.SetAllPopupsTopMost(true);
            _tsConfig.Enabled = true;
            return null;
        }

        /// <summary>
        /// Machine-configuration version of GetConfig. It also leaves the ResourceCounter entered
        /// and the Config button disabled on success; on refusal it re-enables the machine-config
        /// item.
        /// </summary>
        internal Control GetMachineConfig(CfmChannel channel)
        {
            if (Program.MachConfigForm.Visible)
                return null;

            if (!Program.User.Configuration && ForceViewRegistry.Interop2 && !ForceViewRegistry.IsUserCaltavik())
            {
                Interop2.TriggerEvent(Talrenix.Cfm.Interop2.EventCode.AuthorizationRefused, Program.RM.GetString("AuthNoGetConfiguration"));
                return null;
            }

            if (Program.CheckAuthorization(Program.User.Configuration, false))
            {
                _tsConfig.Enabled = false;
                Program.SetAllPopupsTopMost(false);

                _rc.Enter();

                // need to factor in the fact that a firmware is being updating because the device settings of this object will go null
                CfmDeviceModel model = channel.CfmModel;
                ReadAllCurvesAndSettings(model, true);

                return Program.MachConfigForm.GetSettingControl(model, channel.Number - 1);
            }

            Program.SetAllPopupsTopMost(true);
            _tsMachineConfig.Enabled = true;
            return null;
        }

        /// <summary>
        /// Learns the given channel, or the current channel when sender is not a CfmChannel. A
        /// running ATC batch (BatchValue &gt; 0) must be cancelled first, with Cancel as the
        /// default button. In the tiled view every channel is learned instead. Multi-channel
        /// devices learn through channel 1, and the learn runs on the thread pool.
        /// </summary>
        public void OnLearnCurrentChannel(object sender, EventArgs e)
        {
            CfmChannel channel = sender as CfmChannel;
            if (channel == null)
                channel = _currentChannel;

            channel.IsAutoGainAck = false;
            // prevent learn while statistics are ongoing
            if (channel.BatchValue > 0)
            {
                string text = Program.RM.GetString("msg_StopATCProcess");
                string txtLearn = Program.RM.GetString("IO_InputTypeLearn");
                if (MessageBox.Show(text, txtLearn, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.OK)
                {
                    CancelATC();
                }
                else
                {
                    return;
                }
            }

            if (_tabChannels.SelectedTab == _tpTiled)
            {
                OnLearnAllChannels(sender, e);
                return;
            }

            if (!Program.User.Learn && ForceViewRegistry.Interop2 && !ForceViewRegistry.IsUserCaltavik())
            {
                Interop2.TriggerEvent(Talrenix.Cfm.Interop2.EventCode.AuthorizationRefused, Program.RM.GetString("AuthNoLearn"));
                return;
            }

            if (Program.CheckAuthorization(Program.User.Learn, false))
            {
                ThreadPool.QueueUserWorkItem((a) => 
                {
                    if (channel.CfmModel.IsMultiChannelEnabled())
                    {
                        channel.CfmModel.Channels[0].Learn();
                    }
                    else
                    {
                        channel.Learn();
                    }
                });
            }
        }

        /// <summary>
        /// Learns every channel of the selected channel's model on the thread pool. Multi-channel
        /// devices learn once through channel 1. Unlike OnLearnCurrentChannel, no ATC check is made
        /// here.
        /// </summary>
        private void OnLearnChannels(object sender, EventArgs e)
        {
            CfmChannel channel = sender as CfmChannel;
            if (channel == null)
                channel = _currentChannel;

            CfmDeviceModel model = channel.CfmModel;
            channel.IsAutoGainAck = false;
            if (_tabChannels.SelectedTab == _tpTiled)
            {
                OnLearnAllChannels(sender, e);
                return;
            }

            if (!Program.User.Learn && ForceViewRegistry.Interop2 && !ForceViewRegistry.IsUserCaltavik())
            {
                Interop2.TriggerEvent(Talrenix.Cfm.Interop2.EventCode.AuthorizationRefused, Program.RM.GetString("AuthNoLearn"));
                return;
            }

            if (Program.CheckAuthorization(Program.User.Learn, false))
            {
                ThreadPool.QueueUserWorkItem((a) =>
                {
                    if (model.IsMultiChannelEnabled())
                    {
                        model.Channels[0].Learn();
                    }
                    else
                    {
                        foreach (CfmChannel cc in model.Channels)
                        {
                            cc.Learn();
                        }
                    }
                });
               
            }
        }

        /// <summary>
        /// After confirmation, every channel's memory is set to learn mode and the tiled view is
        /// rebuilt to show it. Learns then run on a worker thread. A control is skipped when its
        /// model Id equals the last multi-channel model learned, so such a device is learned once
        /// through channel 1 when its controls come one after another.
        /// </summary>
        void OnLearnAllChannels(object sender, EventArgs e)
        {
            if (_currentChannel.BatchValue > 0)
            {
                string text = Program.RM.GetString("msg_StopATCProcess");
                string txtLearn = Program.RM.GetString("IO_InputTypeLearn");
                if (MessageBox.Show(text, txtLearn, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.OK)
                {
                    CancelATC();
                }
                else
                {
                    return;
                }
            }

            if (!Program.User.Learn && ForceViewRegistry.Interop2 && !ForceViewRegistry.IsUserCaltavik())
            {
                Interop2.TriggerEvent(Talrenix.Cfm.Interop2.EventCode.AuthorizationRefused, Program.RM.GetString("AuthNoLearn"));
                return;
            }
            if (Program.CheckAuthorization(Program.User.Learn, false) && CfmMessages.LearnAllCFMs() == DialogResult.OK)
            {
                foreach (ChannelControl cc in _channelControls)
                {
                    cc.CfmChannel.Memory.Mode = Mode.Learn;
                }

                // if in Tiled View, re-display it so that containers in learning mode
                if (_tabChannels.SelectedTab == _tpTiled)
                {
                    DisplayTileView(_tabChannels);
                }

                ThreadPool.QueueUserWorkItem((a) =>
                {
                    int lastlearnedid = -1;
                    foreach (ChannelControl cc in _channelControls)
                    {
                        // for multi ref, every channel exists on the same device
                        // so, it only would need to be learned once
                        if (lastlearnedid != cc.CfmChannel.CfmModel.Id)
                        {
                            if (cc.CfmChannel.CfmModel.IsMultiChannelEnabled())
                            {
                                cc.CfmChannel.CfmModel.Channels[0].Learn();
                                lastlearnedid = cc.CfmChannel.CfmModel.Id;
                            }
                            else
                            {
                                cc.CfmChannel.Learn();
                            }
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Removes the device of the selected channel tab. SelectedIndexChanged is detached while
        /// the model is disposed, so tab removal does not fire the handler for tabs that are going
        /// away. If no model is left, the window is disposed; otherwise the last tab is selected
        /// and handled once before the handler is attached again.
        /// </summary>
        public bool RemoveSelectedDevice()
        {
            if (_tabChannels.SelectedTab == _tpTiled)
            {
                CfmMessages.CannotDeleteTiled();
                return false;
            }

            _tabChannels.SelectedIndexChanged -= OnTabChannelChanged;
            var model = ((_tabChannels.SelectedTab.Tag as ChannelControl).CfmChannel.CfmModel);
            model.Dispose();

            // if all models are removed, close DeviceForm, too
            if (_models.Count == 0)
            {
                Dispose();
            }
            else
            {
                // set selected back to the end
                _tabChannels.SelectedIndex = _tabChannels.TabCount - 1;
                OnTabChannelChanged(null, null);
                _tabChannels.SelectedIndexChanged += OnTabChannelChanged;
            }
            return true;
        }

        /// <summary>
        /// Runs when a region's accept button is clicked. The button is disabled and the region
        /// buttons removed. If connected, the button's tag picks one of the VR finders, which fills
        /// a copy of the channel settings; that copy is written to the device, and the profile name
        /// is cleared and settings reread on the UI thread. All three region overlays are then
        /// hidden whether or not the write succeeded.
        /// </summary>
        private void OnRegionAccept(object sender, EventArgs e)
        {
            Button btn = sender as Button;
            if(btn != null)
            {
                btn.Enabled = false;
                RemoveRegionMenuItems();
                if (_currentChannel.Connected)
                {
                    IChannelSettings cs = _currentChannel.Memory.ChannelSettings.Clone();
                    string flag = (string)btn.Tag;
                    if (flag == "VR1")
                        CfmOps.FindVRValue1(_currentChannel, cs);
                    else if (flag == "VR2")
                        CfmOps.FindVRValue2(_currentChannel, cs);
                    else if (flag == "VR3")
                        CfmOps.FindVRValue3(_currentChannel, cs);
                    if ( CurrentModel.Write(cs))
                    {
                        BeginInvoke(new MethodInvoker(() =>
                            {
                                Cursor = Cursors.WaitCursor;
                                UpdateProfileName(_currentChannel, "");
                                ReadAllCurvesAndSettings(CurrentModel, true);
                                Cursor = Cursors.Default;
                                NotifyStatus(Program.RM.GetString("msg_RegionUpdated"));
                            }));
                    }
                }
                else
                {
                    CfmMessages.NoConnection();
                }

                _currentChannel.CurveImage.ShowVR1 = false;
                _currentChannel.CurveImage.ShowVR2 = false;
                _currentChannel.CurveImage.ShowVR3 = false;
            }
        }

        /// <summary>
        /// Puts back the learn curve held in the curve image's state, dropping any region edits
        /// shown on screen.
        /// </summary>
        private void OnRegionReset(object sender, EventArgs e)
        {
            CurveImageState state = _currentChannel.CurveImage.State as CurveImageState;
            _currentChannel.CurveImage.LearnCurve = state.LearnData.Curve;
            _currentChannel.CurveImage.Refresh();
        }

        private void OnRegionCancel(object sender, EventArgs e)
        {
            RemoveRegionMenuItems();

            _currentChannel.CurveImage.ShowVR1 = false;
            _currentChannel.CurveImage.ShowVR2 = false;
            _currentChannel.CurveImage.ShowVR3 = false;
            _currentChannel.CurveImage.Invalidate();
        }

        /// <summary>
        /// Cancels region editing, then enters zoom mode with every tiled curve image or mini curve
        /// plus each channel's counter graphic.
        /// </summary>
        void OnZoom(object sender, EventArgs e)
        {
            OnRegionCancel(sender, e);

            List<Control> cis = new List<Control>();

            foreach (Control control in _tableTiled.Controls)
            {
                // horizontal or vertical is containers
                HorizontalContainer hc = control as HorizontalContainer;
                if (hc != null)
                {
                    cis.Add(hc.CurveImage);
                }
                MiniView ssmv = control as MiniView;
                if (ssmv != null)
                {
                    cis.Add(ssmv.MiniCurve);
                }
            }

            foreach (ChannelControl cc in _channelControls)
            {
                cis.Add(cc.CounterGraphic);           
            }

            Program.GoIntoZoomMode(this, Program.Models.ToArray(), cis.ToArray());
        }

        void OnOverlapMode(object sender, EventArgs e)
        {
            OverlapModeForm overlap = new OverlapModeForm(_currentChannel) { StartPosition = FormStartPosition.CenterParent };
            overlap.Show();
        }

        void OnProfileLoad(object sender, EventArgs e)
        {
            OnProfileLoad(_currentChannel);
        }

        /// <summary>
        /// Chooses the device icon from the product ID: IDs 3 through 7 use one image and all
        /// others the default. isOnline is not used for this choice, and nothing changes while
        /// device settings are unknown.
        /// </summary>
        public void SetCfgToolButtonImage(CfmDeviceModel model, bool isOnline)
        {
            if (model != null
                && model.Memory.DeviceSettings != null)
            {
                int productId = (int)model.Memory.DeviceSettings.ProductID;
                if (productId >= 3 && productId <= 7)
                    _tsCFM.Image = Properties.Resources.CFM2203_x64;
                else
                    _tsCFM.Image = Properties.Resources.CfmDevice;
            }
        }

        /// <summary>
        /// Stores a channel's profile name and sends it to the model as that channel's part number.
        /// A null name becomes empty. The call posts itself to the UI thread when needed. Names
        /// longer than 19 characters are cut to 19; a 25-character name keeps only its first 19.
        /// </summary>
        internal void UpdateProfileName(CfmChannel channel, string profileName)
        {
            if (channel == null)
                return;

            if (profileName == null)
                profileName = "";

            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() =>
                {
                    UpdateProfileName(channel, profileName);
                }));

                return;
            }

            if (profileName.Length > 19)
            {
                profileName = profileName.Substring(0, 19);
            }

            channel.ProfileName = profileName;
            channel.CfmModel.PartNumberStringUpdate(profileName, channel.Number);
        }

        public string TempProfileName { get; set; }

        /// <summary>
        /// Only part-manager devices are affected. In multi-channel mode the control is found by
        /// model and channel; otherwise the active tab's control is used, which is null in the
        /// tiled view.
        /// </summary>
        public void ListenForPartNameUpdate(CfmChannel channel, bool enable = true)
        {
            if (channel.CfmModel.IsCfmPartManagerSupported)
            {
                ChannelControl cc = null;
                if (Program.Settings.MultiChannel)
                {
                    cc = GetChannelControl(channel.CfmModel.Id, channel.Number);
                }
                else
                {
                    cc = ActiveChannelControl;
                }
                if (cc != null)
                {
                    cc.ListenForPartNameUpdate(enable);
                }
            }
        }

        /// <summary>
        /// Lets the user choose a profile for a channel and applies it. The channel becomes
        /// current. For part-manager devices the remote part data is checked first. After OK, the
        /// profile path is stored on the channel, or on every channel in multi-reference mode, and
        /// the name is updated. A worker thread holding the model lock then rereads settings,
        /// resets trend targets and learns. Returns the dialog result, or Cancel when not
        /// authorised.
        /// </summary>
        internal DialogResult OnProfileLoad(CfmChannel channel)
        {
            DialogResult result = DialogResult.Cancel;

            if (!Program.User.Profiler && ForceViewRegistry.Interop2 && !ForceViewRegistry.IsUserCaltavik())
            {
                Interop2.TriggerEvent(Talrenix.Cfm.Interop2.EventCode.AuthorizationRefused, Program.RM.GetString("AuthNoLoadProfile"));
                return result;
            }

            CfmDeviceModel curModel = channel.CfmModel;
            _currentChannel = channel;

            if (curModel.IsCfmPartManagerSupported)
            {
                ProcessError error;
                curModel.RemoteCfmReadPartNumbers(PMCommand.Part_Exists_All, out error, 1);
            }

            if (Program.CheckAuthorization(Program.User.Profiler, false))
            {
                _tsProfile.Enabled = false;
                Program.SetAllPopupsTopMost(false);
                int chanCount = channel.CfmModel.ChannelCount;
                ListenForPartNameUpdate(channel, false);
                using (ProfileSelectionForm frm = new ProfileSelectionForm(this, ".settings", ProfileMode.Load))
                {
                    result = frm.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        //Device can have a temp cfm profile name from cfm part manager
                        channel.RemoteCfmPartObject = null;

                        string profNoExt = Path.GetFileNameWithoutExtension(frm.ProfilePath);
                        if (channel.CfmModel.Memory.DeviceSettings != null
                            && channel.CfmModel.Memory.DeviceSettings.MultiRefSupport > 0
                            && channel.Memory.ChannelSettings.MultiRefMode != MultiReferenceMode.MultiRefDisabled)
                        {
                            // device is multi-ref, apply settings to all channels so Config menu can be accessed
                            foreach (var c in channel.CfmModel.Channels)
                            {
                                c.Registry.ProfilePath = frm.ProfilePath;
                            }
                        }
                        else
                            channel.Registry.ProfilePath = frm.ProfilePath;

                        UpdateProfileName(channel, profNoExt);
                        TempProfileName = profNoExt;
                        
                        ThreadPool.QueueUserWorkItem(delegate(object a)
                        {
                            lock (curModel)
                            {
                                ReadAllCurvesAndSettings(curModel, true);
                                var mem = channel.Memory.Clone() as ChannelMemory;
                                if (mem != null)
                                {
                                    channel.SetLogTrendTargets(mem);
                                    foreach (var animal in channel.Trends)
                                    {
                                        animal.Invalidate();
                                    }
                                }
                                // When IsUserCaltavik is true, a learn runs only if there is no
                                // learn curve yet.
                                if (!ForceViewRegistry.IsUserCaltavik())
                                {
                                    channel.Learn();
                                }
                                else
                                {
                                    // only update learn curves that are null
                                    if (channel.Memory.LearnCurve == null)
                                        channel.Learn();
                                }
                            }
                        });
                    }
                }
                ListenForPartNameUpdate(channel, true);
                if (chanCount == channel.CfmModel.ChannelCount)
                    Program.SetAllPopupsTopMost(true);
                else if (Program.IsPopups())
                    StartPopupRefreshTimer();

                _tsProfile.Enabled = true;
            }

            return result;
        }

        /// <summary>
        /// One-shot tick: the timer disposes itself first, then all popups are hidden and shown
        /// again to rebuild them after a change in channel count.
        /// </summary>
        void OnRefreshPopups(object sender, EventArgs e)
        {
            _refreshPopups.Stop();
            _refreshPopups.Dispose();
            _refreshPopups = null;

            Program.ShowAllPopups(false);
            Program.ShowAllPopups(true);
        }

        /// <summary>
        /// Lets the user rename the current channel; the menu item is disabled during the edit so
        /// it cannot be opened twice.
        /// </summary>
        void OnEditName(object sender, EventArgs e)
        {
            if (!Program.User.Connection && ForceViewRegistry.Interop2)
            {
                Interop2.TriggerEvent(Talrenix.Cfm.Interop2.EventCode.AuthorizationRefused, Program.RM.GetString("AuthNoEditName"));
                return;
            }

            if (Program.CheckAuthorization(Program.User.Connection, false))
            {
                _tsName.Enabled = false;
                Program.EditName(_currentChannel);
                _tsName.Enabled = true;
            }
        }

        void OnSwitchToPopupMode(object sender, EventArgs e)
        {
            Program.MdiParent.OnPopupMode(sender, e);
        }

        /// <summary>
        /// Removes the current device after the user confirms the purge, then deletes its registry
        /// entry and stops polling. When called with the string "NoCommSelected" from a cancelled
        /// connect prompt, the purge is skipped and only polling stops.
        /// </summary>
        void OnRemoveDevice(object sender, EventArgs e)
        {
            bool deviceRemoved = false;
            bool connectActionWasCancelled = false;

            if (!Program.User.Connection && ForceViewRegistry.Interop2 && !ForceViewRegistry.IsUserCaltavik())
            {
                Interop2.TriggerEvent(Talrenix.Cfm.Interop2.EventCode.AuthorizationRefused, Program.RM.GetString("AuthNoRemoveDevice"));
                return;
            }

            var desc = sender as string;
            if (desc != null)
            {
                connectActionWasCancelled = desc == "NoCommSelected";
            }

            if (Program.CheckAuthorization(Program.User.Connection, false))
            {
                if (!connectActionWasCancelled)
                {
                    // The registry is taken before removal, because after the model is disposed
                    // CurrentChannel may refer to another device.
                    var reg = CurrentChannel.CfmModel.Registry;
                    if (CfmMessages.SurePurgeDevice() == DialogResult.Yes && RemoveSelectedDevice())
                    {
                        deviceRemoved = true;
                        reg.Delete();
                    }
                }
                if (connectActionWasCancelled || deviceRemoved)
                    Program.StopPolling();
            }
        }

        /// <summary>
        /// Menu wrappers whose signatures match the designer's event bindings and forward to the
        /// internal handlers.
        /// </summary>
        void OnLogNewHandler(object sender, EventArgs e)
        {
            OnLogNew(sender, e);
        }

        void OnLogAppendHandler(object sender, EventArgs e)
        {
            OnLogAppend(sender, e);
        }

        void OnLogCloseEvents(object sender, EventArgs e)
        {
            OnLogClose(sender, e);
        }

        void OnClearCountersCurrentHandler(object sender, EventArgs e)
        {
            OnClearCountersCurrent(sender, e);
        }

        void OnClearCountersAllHandler(object sender, EventArgs e)
        {
            OnClearCountersAll(sender, e);
        }

        void OnClearTrendsCurrentHandler(object sender, EventArgs e)
        {
            OnClearTrendsCurrent(sender, e);
        }

        void OnClearTrendsAllHandler(object sender, EventArgs e)
        {
            OnClearTrendsAll(sender, e);
        }

        void OnHardwareStatus(object sender, EventArgs e)
        {
            ChannelControl cc = ActiveChannelControl;
            if (cc != null)
            {
                cc.OnHardwareStatus(null, null);
            }
        }

        /// <summary>
        /// The code string is passed as sender; ResetToDefaults uses it to pick the confirmation
        /// message and hands it to the model.
        /// </summary>
        void OnResetParmsDefaults(object sender, EventArgs e)
        {
            ResetToDefaults("020", e);
        }

        void OnResetToFactoryDefaults(object sender, EventArgs e)
        {
            ResetToDefaults("010", e);
        }

        /// <summary>
        /// Resets the current device to defaults after confirmation. Only "010" (full) and "020"
        /// (parameters) are recognised, and any other sender gives no prompt and returns false. On
        /// Yes the device is reset, every channel's part number and profile path are cleared,
        /// everything including curves is reread, and the current channel's trend targets are
        /// refreshed. Returns true only when the reset ran.
        /// </summary>
        public bool ResetToDefaults(object sender, EventArgs e)
        {
            if (!Program.User.ResetDefaults && ForceViewRegistry.Interop2 && !ForceViewRegistry.IsUserCaltavik())
            {
                Interop2.TriggerEvent(Talrenix.Cfm.Interop2.EventCode.AuthorizationRefused, Program.RM.GetString("AuthNoResetToDefaults"));
                return false;
            }

            if (Program.CheckAuthorization(Program.User.ResetDefaults, false))
            {
                var arg = sender as string;
                if (arg != null)
                {
                    DialogResult result = DialogResult.None;
                    if (arg == "010")
                        result = CfmMessages.ResetAllDefaults();
                    if (arg == "020")
                        result = CfmMessages.ResetParmsDefaults();

                    if (result == DialogResult.Yes)
                    {
                        CurrentModel.ResetToDefaults(arg);

                        //Erase the profile path
                        foreach (var cc in CurrentModel.Channels)
                        {
                            CurrentModel.PartNumberStringUpdate("", cc.Number);
                            cc.Registry.ProfilePath = "";
                        }

                        ReadAllCurvesAndSettings(CurrentModel, false);
                        var mem = CurrentChannel.Memory.Clone() as ChannelMemory;
                        if (mem != null)
                        {
                            CurrentChannel.SetLogTrendTargets(mem);
                            foreach (var animal in CurrentChannel.Trends)
                            {
                                animal.Invalidate();
                            }
                        }
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Opens real-time monitoring for the active tab's channel; nothing happens in the tiled
        /// view.
        /// </summary>
        void OnMonitorRealtimeHandler(object sender, EventArgs e)
        {
            ChannelControl cc = ActiveChannelControl;
            if (cc != null)
            {
                cc.OnRealtimeMode(null, null);
            }
        }

        /// <summary>
        /// Opens advanced SPC for the trend that owns the clicked footer button. The button's Tag
        /// must hold the CfmChannel, and an empty trend opens nothing. Afterwards, on a channel tab
        /// the channel's trend controls are rebuilt and their data restored; in the tiled view the
        /// trend is put back under its old parent.
        /// </summary>
        void OnAdvSPC(object sender, EventArgs e)
        {
            Button btnFooter = sender as Button;
            if (btnFooter == null) return;

            TrendGraph curveTrends = btnFooter.Parent as TrendGraph;
            if (curveTrends == null) return;

            CfmChannel cfmChannel = null;

            if (btnFooter.Tag != null && btnFooter.Tag is CfmChannel)
                cfmChannel = (CfmChannel)btnFooter.Tag;

            if (cfmChannel == null) return;

            if (curveTrends.State.Readings.Count == 0)//return if no graph data
                return;

            Control parent = curveTrends.Parent;

            using (FormAdvSPC frmAdvSpc = new FormAdvSPC(cfmChannel, curveTrends))
            {
                frmAdvSpc.ShowDialog();

                // restore advanced SPC settings
                curveTrends.State.EnableTolEdit = Program.User.Configuration;

                // Below required to return trends back to original location and size.
                if (_tabChannels.SelectedTab != _tpTiled)
                {
                    foreach (ChannelControl cc in _channelControls)
                    {
                        if (cc.CfmChannel == cfmChannel)
                        {
                            cc.RestoreParentControls();
                            cc.InitializeTrendControls();
                            cc.RestoreTrendData();
                        }
                    }
                }
                else
                    curveTrends.Parent = parent;// reassign parent to return trends back to original lcoation and source
            }
        }

        /// <summary>
        /// Opens machine configuration for the current model after rereading its settings on a
        /// worker thread. The dialog runs on the UI thread, and the ResourceCounter entered on the
        /// worker is exited there.
        /// </summary>
        void OnMachConfig(object sender, EventArgs e)
        {
            if (!Program.User.Configuration && ForceViewRegistry.Interop2 && !ForceViewRegistry.IsUserCaltavik())
            {
                Interop2.TriggerEvent(Talrenix.Cfm.Interop2.EventCode.AuthorizationRefused, Program.RM.GetString("AuthNoConfiguration"));
                return;
            }

            _tsMachineConfig.Enabled = false;
            Program.SetAllPopupsTopMost(false);
            
            ThreadPool.QueueUserWorkItem((a) =>
            {
                _rc.Enter();

                // need to factor in the fact that a firmware is being updating because the device settings of this object will go null
                CfmDeviceModel model = CurrentModel;
                ReadAllCurvesAndSettings(model, true);
                
                BeginInvoke(new MethodInvoker(() =>
                {
                    if (!Program.MachConfigForm.IsDialogVisible)
                    {
                        Program.MachConfigForm.ShowDialog(this, model, _currentChannel.Number - 1);

                        Program.SetAllPopupsTopMost(true);
                        _tsMachineConfig.Enabled = true;
                    }
                    _rc.Exit();
                }));
            });
        }

        /// <summary>
        /// Loads a profile file into the current model. A device with more than one hardware
        /// channel first asks whether to load into the current channel; otherwise channel 1 is
        /// used. A missing file opens the Config dialog for users allowed to configure. Result
        /// messages are posted to the MDI parent. Returns true on success or when Config was
        /// opened.
        /// </summary>
        public bool OnSettingsSave(string saveFile, bool overwrite = false)
        {
            bool profileYes = false;
            try
            {
                int channel = _currentChannel.Number;
                if (CurrentModel.Memory.DeviceSettings != null && CurrentModel.Memory.DeviceSettings.HardwareChannels > 1)
                {
                    string caption = Program.RM.GetString("DF_Profile");
                    string txt = Program.RM.GetString("msg_LoadProfilePrompt");
                    txt = string.Format("{0} {1}", txt, channel);
                    if (MessageBox.Show(txt, caption,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                    {
                        Cursor = Cursors.Default;
                        return false;
                    }
                }
                else
                {
                    channel = 1;
                }

                Cursor = Cursors.WaitCursor;
                AutoProfiler.LoadProfileError lpe = AutoProfiler.LoadProfile(saveFile, CurrentModel, channel, true);
                if (lpe == AutoProfiler.LoadProfileError.None)
                {
                    Program.MdiParent.BeginInvoke(new MethodInvoker(() =>
                        {
                            CfmMessages.ProfileWritten();
                        }));

                    profileYes = true;
                }
                else if (lpe == AutoProfiler.LoadProfileError.FileNotFound && Program.User.Configuration && Program.User.ShowAnalysisBtn)
                {
                    _tsConfig.PerformClick();
                    profileYes = true;
                }
                else if (lpe == AutoProfiler.LoadProfileError.InvalidFile)
                {
                    Program.MdiParent.BeginInvoke(new MethodInvoker(() =>
                        {
                            CfmMessages.AccessDenied();
                        }));
                }
                else
                {
                    Program.MdiParent.BeginInvoke(new MethodInvoker(() =>
                        {
                            CfmMessages.CannotWriteProfile();
                        }));
                }
            }
            catch
            {
                CfmMessages.InvalidFile();
            }
            finally
            {
                Cursor = Cursors.Default;
            }

            return profileYes;
        }

        /// <summary>
        /// Toggles the connection. A connected device is disconnected after confirmation, which
        /// also forces auto-connect on. A device that has arguments but is not connected has them
        /// cleared to stop polling. In both cases, and whenever the model is not connected,
        /// CommOffline runs and may prompt for a connection.
        /// </summary>
        void OnDeviceConnect(object sender, EventArgs e)
        {
            bool doIt = false;

            if (!Program.User.Connection && ForceViewRegistry.Interop2 && !ForceViewRegistry.IsUserCaltavik())
            {
                Interop2.TriggerEvent(Talrenix.Cfm.Interop2.EventCode.AuthorizationRefused, Program.RM.GetString("AuthNoRemoveDevice"));
                return;
            }

            if (Program.CheckAuthorization(Program.User.Connection, false))
            {
                if (CurrentModel.ConnectionArgs != null)
                {
                    if (CurrentModel.Connected)
                    {
                        // warn them that disconnect will wipe out all readings and recordings
                        doIt = (CfmMessages.DisconnectCFM() == DialogResult.Yes);
                    }
                    else
                    {
                        CurrentModel.UserDisconnected = false;
                        CurrentModel.ConnectionArgs = null; // get out of a constant polling loop to device.
                    }

                    if (doIt)
                    {
                        ClearConnectionArgs(CurrentModel, true);
                        // force enable auto connect
                        CurrentModel.Registry.AC.Enabled = true;
                    }
                }
                else
                {
                    CurrentModel.UserDisconnected = false;
                }

                if (doIt || !CurrentModel.Connected)
                {
                    _connFailPromptIssued = false;
                    Program.DestroyCommStatusBox(this);
                    CommOffline(CurrentModel);
                }
            }
        }

        /// <summary>
        /// Clears the model's connection arguments and marks how it was disconnected. Connection
        /// polling is started on CurrentModel, not on the model passed in, before going offline.
        /// </summary>
        public void ClearConnectionArgs(CfmDeviceModel model, bool userDisconnect = true)
        {
            if (model != null)
            {
                model.UserDisconnected = userDisconnect;
                _connFailPromptIssued = false;
                model.ConnectionArgs = null;
                CurrentModel.StartConnPolling();
                CommOffline(model);
            }
        }

        /// <summary>
        /// Centres the headroom dialog on the grandparent of this window: with a grandparent at top
        /// 0 and height 800, and a dialog 400 high, Top is 0 + 400 - 200 = 200.
        /// </summary>
        private void OnShowHeadroom(object sender, EventArgs e)
        {
            using (FormHeadroom form = new FormHeadroom(CurrentModel))
            {
                form.StartPosition = FormStartPosition.Manual;
                form.Top = Parent.Parent.Top + (Parent.Parent.Height / 2) - (form.Height / 2);
                form.Left = Parent.Parent.Left + (Parent.Parent.Width / 2) - (form.Width / 2);
                form.ShowDialog();
                form.Close();
            }
        }

        /// <summary>
        /// Draws each tab: the tiled tab, index 0, on one colour and channel tabs on the logo blue.
        /// The selected tab uses cyan, bold text and a 2-pixel upward text offset; other tabs are
        /// drawn regular with the text 1 pixel lower.
        /// </summary>
        void OnTabDrawItem(object sender, DrawItemEventArgs e)
        {

            Brush backgroundBrush;
            if (e.Index == 0)
            {
                // assign some color
                backgroundBrush = new SolidBrush(Color.Chartreuse);
            }
            else
            {
                backgroundBrush = new SolidBrush(Util.LogoBlueLight());
            }

            Font drawFont;
            Rectangle r = e.Bounds;
            int offset;
            if (e.State == DrawItemState.Selected)
            {
                // Draw a different background color, and don't paint a focus rectangle. (none)
                offset = -2;
                drawFont = new Font(Font, FontStyle.Bold);
                backgroundBrush = new SolidBrush(Color.Cyan);
            }
            else
            {
                offset = +1;
                drawFont = new Font(Font, FontStyle.Regular);
            }
            TabPage item = _tabChannels.TabPages[e.Index];
            // clear background
            e.Graphics.FillRectangle(backgroundBrush, e.Bounds);
            // Draw string. Center the text.
            r.Offset(1, offset);
            TextRenderer.DrawText(e.Graphics, item.Text, drawFont, r, item.ForeColor);
        }

        /// <summary>
        /// Opens the part manager for the current channel when the user may configure; unlike
        /// OnLaunchCfmPartManager, the result is ignored.
        /// </summary>
        void OnCfmPartManager(object sender, EventArgs e)
        {
            if (!Program.User.Configuration && ForceViewRegistry.Interop2 && !ForceViewRegistry.IsUserCaltavik())
            {
                Interop2.TriggerEvent(Talrenix.Cfm.Interop2.EventCode.AuthorizationRefused, Program.RM.GetString("AuthNoConfiguration"));
                return;
            }

            if (Program.CheckAuthorization(Program.User.Configuration, false))
            {
                using (CfmPartManagerForm frm = new CfmPartManagerForm(CurrentModel, CurrentChannel.Number - 1, Program.Settings.ProfileFolder))
                {
                    frm.ShowDialog();
                }
            }
        }

        void OnExportSettings(object sender, EventArgs e)
        {
            Program.ExportSettings(CurrentModel);
        }
        #endregion
        #region VarsOld
        private ToolStripMenuItem _tsCommClose;
        private ToolTip _tooltip = new ToolTip();

        private const string _defaultTitle = "CFM";
        /// <summary>
        /// Static lamp images; the data handlers compare the current image against these references
        /// to decide whether to post a change.
        /// </summary>
        private static readonly Image _imgwhite = Properties.Resources.bullet_white;
        private static readonly Image _imgred = Properties.Resources.bullet_red;
        private static readonly Image _imggreen = Properties.Resources.bullet_green;

        private static readonly Image _imgtick = Properties.Resources.tick;
        private static readonly Image _imgrefresh = Properties.Resources.arrow_refresh;
        private static readonly Image _imgcross = Properties.Resources.cross;

        private static readonly Image _imgAutoGain = ForceView.Properties.Resources.AutoGain;
        private static readonly Image _imgMachCycle = ForceView.Properties.Resources.MachCycle;
        /// <summary>
        /// Debug command window opened from the hidden menu; kept so only one instance exists until
        /// it closes.
        /// </summary>
        private Form _frmCfmCommand;

        /// <summary>
        /// True once a connection-failure status box has been shown; later failures only re-prompt
        /// it. It is cleared on connect, reconnect and manual connect or disconnect.
        /// </summary>
        bool _connFailPromptIssued;

        private System.Windows.Forms.Timer _refreshPopups;
        /// <summary>
        /// Double-click counter for OnSecretOptions.
        /// </summary>
        private byte _secretCount;
        #endregion

        /// <summary>
        /// Takes a fraction from 0 to 1 and shows it as a percentage; for example, 5/14 gives value
        /// 35. Any value above 0 shows the bar and the wait cursor, and 0 hides both.
        /// </summary>
        private void SetProgress(double percent)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<double>(SetProgress), new object[] { percent });
                return;
            }

            _tsProgressBar.Value = (int)(percent * 100);
            _tsProgressBar.Visible = percent > 0;
            Cursor = percent > 0 ? Cursors.WaitCursor : Cursors.Default;
        }

        /// <summary>
        /// Handles a drag of the tolerance region on a trend. The drag is cancelled by default and
        /// only allowed when the user may adjust, the new value parses, it is either 0 or at least
        /// 10, and the user confirms. A value of 5, for example, is silently rejected. On Yes the
        /// settings are written.
        /// </summary>
        void OnDraggedHRegion(object o, Talrenix.Imaging.DragEventArgs e)
        {
            e.Cancel = true;

            if (!Program.User.SPCGrossAdj && !Program.User.Configuration && ForceViewRegistry.Interop2 && !ForceViewRegistry.IsUserCaltavik())
            {
                Interop2.TriggerEvent(Talrenix.Cfm.Interop2.EventCode.AuthorizationRefused, Program.RM.GetString("AuthNoDraggedHRegion"));
                return;
            }

            if (Program.CheckAuthorization(Program.User.SPCGrossAdj || Program.User.Configuration, false))
            {
                string name, value;
                IChannelSettings cs;
                CfmOps.GetDraggedHRNumbers(_currentChannel, e, out name, out value, out cs);

                float newValue;
                if (cs != null && float.TryParse(value, out newValue))
                {
                    if (newValue == 0 || newValue >= 10)
                    {
                        if (CfmMessages.UpdateToleranceTo(name, value) == DialogResult.Yes)
                        {
                            BeginSendTolerances(cs);
                            e.Cancel = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes the dragged tolerances. After a successful write the profile name is cleared and
        /// settings reread on a worker thread, while the current channel's counter graphic gets the
        /// new settings at once.
        /// </summary>
        void BeginSendTolerances(IChannelSettings cs)
        {
            if (CurrentModel.Write(cs))
            {
                ThreadPool.QueueUserWorkItem((a) =>
                {
                    UpdateProfileName(_currentChannel, "");
                    _currentChannel.ReadChannelSettings();
                });

                foreach (ChannelControl cc in _channelControls)
                {
                    if (cc.CfmChannel == _currentChannel)
                    {
                        cc.CounterGraphic.UpdateSettings(cs);
                    }
                }

                NotifyStatus(Program.RM.GetString("msg_ToleranceUpdated"));
            }
        }

        #region Current Channel Region Buttons
        /// <summary>
        /// Adds accept, reset and cancel buttons to the current channel's curve image, each tagged
        /// with the region id its handler needs. The curve is reset to the learned one, and the log
        /// buttons are refreshed from the log state.
        /// </summary>
        public void AddRegionMenuItems(object tag)
        {
            Button acceptButton = GenerateRegionButton(CfmOps.RM.GetString("DF_RegionsAccept"), _imgtick, 1);
            Button resetButton = GenerateRegionButton(CfmOps.RM.GetString("DF_RegionsReset"), _imgrefresh, 2);
            Button cancelButton = GenerateRegionButton(CfmOps.RM.GetString("CP_Cancel"), _imgcross, 3);
            CurveImageState state = _currentChannel.CurveImage.State as CurveImageState;
            acceptButton.Tag = tag;
            acceptButton.Parent = _currentChannel.CurveImage;
            acceptButton.Click += new EventHandler(OnRegionAccept);
            acceptButton.Font = new Font(state.Fonts.Tolerance, FontStyle.Regular);
            resetButton.Tag = tag;
            resetButton.Parent = _currentChannel.CurveImage;
            resetButton.Click += new EventHandler(OnRegionReset);
            resetButton.Font = new Font(state.Fonts.Tolerance, FontStyle.Regular);
            cancelButton.Tag = tag;
            cancelButton.Parent = _currentChannel.CurveImage;
            cancelButton.Click += new EventHandler(OnRegionCancel);
            cancelButton.Font = new Font(state.Fonts.Tolerance, FontStyle.Regular);

            OnRegionReset(null, null);

            // disable buttons that may spaz out during region learnign mode
            OnLogStateChanged(null, CurrentModel.State.LogState);
        }

        /// <summary>
        /// Disposes the buttons on the current curve image, up to the three made by
        /// AddRegionMenuItems, turns the context menu back on and refreshes the log buttons.
        /// </summary>
        public void RemoveRegionMenuItems()
        {
            Control[] buttons = new Control[3];
            int i = 0;

            foreach (Control button in _currentChannel.CurveImage.Controls)
            {
                if (button is Button)
                    buttons[i++] = button;
            }

            for(int j = 0; j < buttons.Length; ++j)
            {
                if(buttons[j] != null)
                    buttons[j].Dispose();
            }

            // enable menu properly
            _currentChannel.CurveImage.ContextMenuStrip.Enabled = true;

            // logging button reset
            OnLogStateChanged(null, CurrentModel.State.LogState);
        }

        /// <summary>
        /// Makes a 48x48 image button anchored top-right, placed 100 pixels in from the curve
        /// image's right edge. Its top is number*(48+10), so buttons 1, 2 and 3 sit at y 58, 116
        /// and 174.
        /// </summary>
        public Button GenerateRegionButton(string text, Image img, int number)
        {
            const int spacing = 10;
            const int buttonSize = 48;

            Button btn = new Button();
            _tooltip.SetToolTip(btn, text);
            btn.Image = img;
            btn.TextImageRelation = TextImageRelation.Overlay;
            btn.Size = new Size(buttonSize, buttonSize);
            btn.Location = new Point(_currentChannel.CurveImage.Width - btn.Width - 100, number * (btn.Height + spacing));
            btn.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            return btn;
        }
        #endregion
        #region Autogain Curve

        /// <summary>
        /// Asks the device to enable auto-gain for this channel; on success the enable button is
        /// swapped for the process button.
        /// </summary>
        private void OnGainEnable(object sender, EventArgs e)
        {
            CurveImage ci = sender as CurveImage;
            if (ci != null)
            {
                // This assumes that the device has already entered run mode and is receiving gain bars
                if (ci.CfmChannel.CfmModel.SetAutoGainEnable(ci.CfmChannel.Number))
                {
                    ci.ShowAutoGainEnableButton(false);
                    ci.ShowAutoGainProcessButton(true);
                }
            }
        }

        /// <summary>
        /// Marks the acknowledgement before sending, so OnLearnAutoGainComplete can clean up. The
        /// buttons are removed only if the device accepts the command.
        /// </summary>
        private void OnGainProcess(object sender, EventArgs e)
        {
            CurveImage ci = sender as CurveImage;
            if (ci != null)
            {
                // This assumes that the device has already entered run mode and is receiving gain bars
                ci.CfmChannel.IsAutoGainAck = true;
                if (ci.CfmChannel.CfmModel.SetAutoGainProcess(ci.CfmChannel.Number))
                {
                    ci.RemoveAutoGainProcessMenuItems("autogain");
                }
            }
        }

        /// <summary>
        /// Selects the tab of the channel whose mini view was expanded; sender must be a MiniView.
        /// </summary>
        internal void OnMiniViewExpanded(object sender, EventArgs e)
        {
            MiniView ssmv = sender as MiniView;
            foreach (ChannelControl cc in _channelControls)
            {
                if (ssmv.CfmChannel == cc.CfmChannel)
                {
                    SetSelectedTab(cc.Parent as TabPage);
                    break;
                }
            }
        }

        /// <summary>
        /// Gives every trend of every channel of the model the model's saved range units, then
        /// repaints.
        /// </summary>
        void UpdateTrendUnits(CfmDeviceModel model)
        {
            for (int i = 0; i < model.ChannelCount; i++)
            {
                CfmChannel channel = model.Channels[i];

                foreach (TrendGraph rg in channel.Trends)
                {
                    rg.RangeUnits = channel.CfmModel.Registry.RangeUnits;
                    rg.Invalidate();
                }
            }
        }
        #endregion

        /// <summary>
        /// Copies the channel's curves into its curve image. An empty learn curve keeps the one
        /// already shown, while the run curve is always replaced. Every mini view then gets the
        /// learn curve.
        /// </summary>
        void InvalidateCurveImage(CfmChannel channel)
        {
            if (channel.Memory.LearnCurve != null)
            {
                channel.CurveImage.LearnCurve = channel.Memory.LearnCurve;
            }
            channel.CurveImage.RunCurve = channel.Memory.RunCurve;
            channel.CurveImage.Invalidate();

            foreach (MiniView mv in Program.Miniviews)
            {
                mv.OnObjectParsed(this, channel.CurveImage.LearnCurve);
            }
        }

        /// <summary>
        /// Applies the user's trend-editing rights to every trend of the model, or of the current
        /// model when none is given. The gross-change limit applies only to users with the
        /// gross-adjust right but no configuration right, and without it the initial target is
        /// zeroed. Dragging is allowed with either right. The low drag limit is 0 when zero is
        /// allowed, else 100; the high limit is always 6000.
        /// </summary>
        public void SetTrendDraggingLimits(CfmDeviceModel cfmModel = null)
        {
            CfmDeviceModel model;
            if (cfmModel != null)
            {
                model = cfmModel;
            }
            else
                model = CurrentModel;
            if (model == null)
                return;

            for (int i = 0; i < model.ChannelCount; i++)
            {
                foreach (TrendGraph tg in model.Channels[i].Trends)
                {
                    // when initializing connections to a device and populating the model with channels
                    // try to set this before the trends are initialized so they are loaded with extents
                    tg.GrossChgLimit = (uint)Program.Settings.UserGrossChgLimits;
                    tg.UseGrossChgLimit = (Program.User.SPCGrossAdj  && !Program.User.Configuration);
                    if (!tg.UseGrossChgLimit)
                        tg.InitialTarget = 0;

                    tg.CanDrag = false;
                    if (Program.User.SPCGrossAdj || Program.User.Configuration)
                        tg.CanDrag = true;
                    tg.State.EnableTolEdit = Program.User.Configuration;
                    int dragLimitLow = CfmUser.CurrentUser.AllowZeroCdaL? 0 : 100;
                    tg.SetDragLimits(dragLimitLow, 6000, dragLimitLow, 6000);
                }
            }
        }

        /// <summary>
        /// Reloads the saved settings, maximises the window, and puts the toolbar on the saved
        /// side; None is treated as the left side.
        /// </summary>
        private void LoadSettings()
        {
            Properties.Settings.Default.Reload();
            WindowState = FormWindowState.Maximized;

            switch (Program.Settings.ToolBarParent)
            {
                case AnchorStyles.None:
                case AnchorStyles.Left:
                    _toolStripMain.Parent = _toolStripContainer.LeftToolStripPanel;
                    break;
                case AnchorStyles.Right:
                    _toolStripMain.Parent = _toolStripContainer.RightToolStripPanel;
                    break;
                case AnchorStyles.Top:
                    _toolStripMain.Parent = _toolStripContainer.TopToolStripPanel;
                    break;
                case AnchorStyles.Bottom:
                    _toolStripMain.Parent = _toolStripContainer.BottomToolStripPanel;
                    break;
            }
        }

        /// <summary>
        /// Saves which panel holds the toolbar, falling back to Left, together with the window
        /// state. OnDisposed calls it.
        /// </summary>
        private void SaveSettings()
        {
            Control parent = _toolStripMain.Parent;
            if (parent == _toolStripContainer.TopToolStripPanel)
            {
                Program.Settings.ToolBarParent = AnchorStyles.Top;
            }
            else if (parent == _toolStripContainer.BottomToolStripPanel)
            {
                Program.Settings.ToolBarParent = AnchorStyles.Bottom;
            }
            else if (parent == _toolStripContainer.RightToolStripPanel)
            {
                Program.Settings.ToolBarParent = AnchorStyles.Right;
            }
            else
            {
                Program.Settings.ToolBarParent = AnchorStyles.Left;
            }
            Program.Settings.WindowState = WindowState;
            Program.Settings.Save();
        }

        /// <summary>
        /// Builds the title as "CFM | Device &lt;id&gt; : Channel &lt;n&gt;" using the localised
        /// words, adding " : " plus the IP address, COM port or USB serial that matches the
        /// connection type, for example "... : COM3".
        /// </summary>
        private void UpdateText()
        {
            Text = _defaultTitle + " | ";
            StringBuilder sb = new StringBuilder();
            sb.Append(Program.RM.GetString("DF_Device"));
            sb.Append(" ");
            sb.Append(CurrentModel.Id);
            sb.Append(" : ");
            sb.Append(Program.RM.GetString("LV_Channel"));
            sb.Append(" ");
            sb.Append(_currentChannel.Number);

            ConnectEventArgs cea = CurrentModel.ConnectionArgs as ConnectEventArgs;
            if (cea != null)
            {
                sb.Append(" : ");
                switch (cea.ConnectionType)
                {
                    case ConnectionType.Ethernet:
                        sb.Append(cea.ConnectionInfo.IPAddress.ToString());
                        break;
                    case ConnectionType.Serial:
                        sb.Append(cea.ConnectionInfo.ComPort);
                        break;
                    case ConnectionType.Usb:
                        sb.Append(cea.ConnectionInfo.UsbSerialNumber);
                        break;
                }
            }
            Text += sb.ToString();
        }

        /// <summary>
        /// Clears trend readings, thumbnails and graphs for every channel after checking the
        /// counters right.
        /// </summary>
        internal void OnClearTrendsAll(object sender, EventArgs e)
        {
            if (Program.CheckAuthorization(Program.User.Counters, false))
            {
                foreach (ChannelControl cc in ChannelControls)
                {
                    cc.CfmChannel.ClearTrendReadings();
                    cc.ClearThumbStrip();
                    foreach (TrendGraph tg in cc.CfmChannel.Trends)
                    {
                        tg.ClearReadings();
                    }
                }
            }
        }

        /// <summary>
        /// Same as OnClearTrendsAll for the current channel only; it uses ActiveChannelControl,
        /// which is null in the tiled view.
        /// </summary>
        internal void OnClearTrendsCurrent(object sender, EventArgs e)
        {
            if (Program.CheckAuthorization(Program.User.Counters, false))
            {
                CurrentChannel.ClearTrendReadings();
                ActiveChannelControl.ClearThumbStrip();
                foreach (TrendGraph tg in CurrentChannel.Trends)
                {
                    tg.ClearReadings();
                }
            }
        }

        /// <summary>
        /// Clears the current channel's counters on the thread pool after authorization.
        /// </summary>
        internal void OnClearCountersCurrent(object sender, EventArgs e)
        {
            if (!Program.User.Counters && ForceViewRegistry.Interop2 && !ForceViewRegistry.IsUserCaltavik())
            {
                Interop2.TriggerEvent(Talrenix.Cfm.Interop2.EventCode.AuthorizationRefused, Program.RM.GetString("AuthNoClearCounters"));
                return;
            }

            if (Program.CheckAuthorization(Program.User.Counters, false))
            {
                ThreadPool.QueueUserWorkItem((a) =>
                {
                    CurrentChannel.ClearCounters();
                });
            }
        }

        /// <summary>
        /// Disconnects an Ethernet device and reconnects it later at a new address. The new IP is
        /// built from the four octets, and the reconnect timer fires after delay seconds, so delay
        /// 5 means 5000 ms. Without IP settings the user is told to reconnect by hand.
        /// </summary>
        internal void ResetEthernetConnection(CfmDeviceModel model, ConnectEventArgs connArgs, ICfmIPSettings ips, int delay, string reason)
        {
            _lastConnArgs = connArgs;
            _modelConnReseting = model;
            ClearConnectionArgs(model, true);
            if (ips != null)
            {
                Program.ShowConnectionStatusBox(this, model, reason, false);
                byte[] addr = { ips.IpOctet1, ips.IpOctet2, ips.IpOctet3, ips.IpOctet4 };
                _lastConnArgs.ConnectionInfo.IPAddress = new IPAddress(addr);
                _timerReconnect = new System.Timers.Timer(delay * 1000);
                _timerReconnect.Elapsed += _timerReconnect_Elapsed;
                _timerReconnect.Start();
            }
            else
            {
                MessageBox.Show("Failed to get new IP address. Please reconnect manually.", Program.Name,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
            }
        }

        /// <summary>
        /// One-shot reconnect: the timer disposes itself, reconnects the stored model only if it is
        /// still offline, and closes the status box either way.
        /// </summary>
        void _timerReconnect_Elapsed(object sender, ElapsedEventArgs e)
        {
            var timer = sender as System.Timers.Timer;
            if (timer != null)
            {
                timer.Stop();
                timer.Dispose();
                timer = null;
                if (_modelConnReseting != null && !_modelConnReseting.Connected)
                {
                    ConnectEventArgs ca = new ConnectEventArgs(ConnectionType.Ethernet, _lastConnArgs.ConnectionInfo, true);
                    SetConnection(_modelConnReseting, ca);
                }
                Program.DestroyCommStatusBox(this);
            }
        }

        /// <summary>
        /// Clears the counters of every channel on a worker thread after checking the counters
        /// right.
        /// </summary>
        internal void OnClearCountersAll(object sender, EventArgs e)
        {
            if (!Program.User.Counters && ForceViewRegistry.Interop2)
            {
                Interop2.TriggerEvent(Talrenix.Cfm.Interop2.EventCode.AuthorizationRefused, Program.RM.GetString("AuthNoClearCounters"));
                return;
            }

            if (Program.CheckAuthorization(Program.User.Counters, false))
            {
                ThreadPool.QueueUserWorkItem((a) =>
                    {
                        foreach (ChannelControl cc in ChannelControls)
                        {
                            cc.CfmChannel.ClearCounters();
                        }
                    });
            }
        }

        /// <summary>
        /// On the third double-click of the lower toolbar, Program.PassSecretCheck is asked. The
        /// counter is then taken back to 2, so every later double-click asks again. On success this
        /// handler is removed and the toolbar gets a context menu with three diagnostic tools.
        /// </summary>
        private void OnSecretOptions(object sender, EventArgs e)
        {
            if (++_secretCount == 3)
            {
                _secretCount--;
                if (Program.PassSecretCheck("cows", ""))
                {
                    (sender as ToolStrip).DoubleClick -= OnSecretOptions;

                    // assume hit
                    ToolStrip ts = sender as ToolStrip;

                    // Create a new ContextMenuStrip control.
                    ContextMenuStrip cm = new ContextMenuStrip();

                    // Add a custom menu item (raw data terminal)
                    //
                    ToolStripMenuItem tsmi = new ToolStripMenuItem("Raw Data Tracker ...");
                    tsmi.Click += delegate(object a, EventArgs b) 
                    {
                        // Opens a raw data tracker bound to the current channel's connection in a
                        // new 500x500 window.
                        DataTracker dt = new DataTracker(_currentChannel.Connection);
                        Form f = new Form() { Size = new Size(500, 500), Controls = { dt } };
                        f.Controls[0].Dock = DockStyle.Fill;
                        f.Show();
                    };
                    cm.Items.Add(tsmi);
                    
                    tsmi = new ToolStripMenuItem("Memory Reader ...");
                    tsmi.Click += delegate(object a, EventArgs b)
                    {
                        Form f = new Form();
                        f.Size = new System.Drawing.Size(500, 500);
                        f.TopMost = true;
                        f.Show();
                        var c = new Talrenix.Cfm.Controls.DebugControl()
                        {
                            Dock = System.Windows.Forms.DockStyle.Fill,
                            Parent = f
                        };
                        c.Disposed += delegate(object sender1, EventArgs e1)
                        {
                            f.Close();
                        };
                        // The debug control is filled from the current model after its window is
                        // shown; disposing the control also closes the window.
                        c.Reflect(CurrentModel);
                    };
                    cm.Items.Add(tsmi);

                    tsmi = new ToolStripMenuItem("CFM Debug Command ...");
                    tsmi.Click += delegate(object a, EventArgs b)
                    {
                        // Only one command window is created; closing it disposes it and clears
                        // the field, so the next click makes a fresh one.
                        if (_frmCfmCommand == null)
                        {
                            _frmCfmCommand = new CfmCommandForm(CurrentModel, CurrentChannel.Number);
                            _frmCfmCommand.FormClosed += OnCfmCommandFormClosed;
                        }
                        _frmCfmCommand.Show();
                    };
                    cm.Items.Add(tsmi);

                    // Add the ContextMenuStrip control to the Form.
                    ts.ContextMenuStrip = cm;
                }
            }
        }

        void OnCfmCommandFormClosed(object sender, FormClosedEventArgs e)
        {
            if (_frmCfmCommand != null)
            {
                _frmCfmCommand.Dispose();
                _frmCfmCommand = null;
            }
        }

        /// <summary>
        /// Shows a status message for the default 5000 ms.
        /// </summary>
        private void NotifyStatus(string message)
        {
            NotifyStatus(message, 5000);
        }

        /// <summary>
        /// Shows a message in the status label and clears it after timeout milliseconds. Each call
        /// restarts the timer, so the latest message gets the full time. The label is updated
        /// through BeginInvoke, and the ResourceCounter is held until that callback runs.
        /// </summary>
        private void NotifyStatus(string message, int timeout)
        {
            if (_timer == null)
            {
                _timer = new System.Windows.Forms.Timer();
                _timer.Tick += delegate(object a, EventArgs b)
                {
                    _tsStatusLabel.Text = "";
                    _timer.Stop();
                };
            }
            _rc.Enter();
            BeginInvoke(new MethodInvoker(() =>
            {
                // for now, have one static label that updates everytime 
                // something noteworthy updates.
                _timer.Interval = timeout;
                _timer.Stop();
                _timer.Start();

                _tsStatusLabel.Text = message;
                _rc.Exit();
            }));
        }

        #region Translation
        /// <summary>
        /// Applies localised text to every menu item, the tiled tab, models and channel controls.
        /// The connect item's text set here is overwritten by SetConnectMenuText. The popup
        /// button's visibility also follows the popup-disabled setting. It ends by refreshing
        /// menus, profile name, log status and title.
        /// </summary>
        public void Translate(ResourceManager resources, CultureInfo culture)
        {
            _tsCommClose.Text = resources.GetString("LV_CommDisconnect", culture);
            _tsConfig.Text = resources.GetString("LV_Config");
            _tsLearn.Text = resources.GetString("IO_InputTypeLearn");
            _tsLearnAllChannels.Text = resources.GetString("LV_AllChannels");
            _tsFirmVersion.Text = resources.GetString("LV_Reading") + "...";
            _tsProfile.Text = resources.GetString("DF_Profile");
            _tsReceive.Text = resources.GetString("LV_Receive");
            _tsTransmit.Text = resources.GetString("LV_Transmit");
            _tsName.Text = resources.GetString("DF_Name");
            _tabChannels.TabPages[0].Text = resources.GetString("DF_Tiled");
            _tsRemoveDevice.Text = resources.GetString("MDI_SystemRemove");
            _tsLogging.Text = resources.GetString("MDI_Logging");
            _tsLogNew.Text = resources.GetString("MDI_LoggingNew") + "...";
            _tsLogAppend.Text = resources.GetString("MDI_LoggingAppend") + "...";
            _tsLogStop.Text = resources.GetString("MDI_LoggingStop");
            _tsMonitorHardwareStatus.Text = resources.GetString("HC_Title") + "...";
            _tsMachineConfig.Text = resources.GetString("set_MachConfig") + "...";
            _tsRealTime.Text = resources.GetString("MDI_MonitorRealtime") + "...";
            _tsDefaults.Text = resources.GetString("form_Factory");
            _tsParmsDefaults.Text = resources.GetString("form_Parms_Factory");
            _tsFactoryDefaults.Text = resources.GetString("form_Full_Factory");
            _tsClearCounterAll.Text = resources.GetString("MDI_ClearCountersAll");
            _tsClearCounter.Text = resources.GetString("MDI_ClearCountersCurrent");
            _tsClearTrendAll.Text = resources.GetString("MDI_ClearTrendsAll");
            _tsClearTrend.Text = resources.GetString("MDI_ClearTrendsCurrent");
            _tsHeadroom.Text = resources.GetString("HR_Headroom");
            _tsPartManager.Text = resources.GetString("prt_CfmPartManager");
            _tsConnectDevice.Text = resources.GetString("LV_CommDisconnect");
            _tsExportSettings.Text = resources.GetString("DF_ExportChannelSettings") + "...";
            _tsLearn.ToolTipText = resources.GetString("tip_Learn");
            _tsProfile.ToolTipText = resources.GetString("tip_PartNumber");
            _tsConfig.ToolTipText = resources.GetString("UM_Configuration");
            _tsLogging.ToolTipText = resources.GetString("tip_LogFiles");
            _tsCFM.ToolTipText = resources.GetString("MDI_CfmDevice");
            _tsClear.ToolTipText = resources.GetString("tip_ClearData");
            _tsMaintenance.ToolTipText = resources.GetString("tip_HardwareTools");
            _tbPopupMode.ToolTipText = resources.GetString("MDI_PopupMode");
            
            // Translate the popup mode button based on the PopupDisabled config setting
            _tbPopupMode.Visible = !Program.Settings.IsPopupDisabled;

            lock (_models)
            {
                foreach (CfmDeviceModel model in _models)
                {
                    model.Translate(resources, culture);
                }
            }
            foreach (ChannelControl cc in _channelControls)
            {
                cc.Translate(resources, culture);
            }
            SetConnectMenuText(_currentChannel.CfmModel);
            UpdateLearnCfmButtonText(_currentChannel.CfmModel);
            UpdateProfileName(_currentChannel, _currentChannel.RegistryProfileName);

            // Menu option about logging must be changed per model...first menu item for context menu.
            OnLogStateChanged(null, CurrentModel.State.LogState);
            UpdateText();
        }
        public void TranslateRegionMenu(ResourceManager resources)
        {
        }
        #endregion
    }

    /// <summary>
    /// Process-wide list of file paths in use as logs, shared by every device window through static
    /// members. Add claims a path, Remove releases it, and the list is created on first Add.
    /// </summary>
    class Paths
    {
        /// <summary>
        /// Returns false when the path is already held. A null or empty path skips the duplicate
        /// check and is always added, returning true. Matching is exact and case-sensitive.
        /// </summary>
        static public bool Add(string path)
        {
            if (_paths == null)
                _paths = new List<string>();

            if (!string.IsNullOrEmpty(path))
            {
                for (int i = 0; i < _paths.Count; i++)
                {
                    if (_paths[i] == path)
                    {
                        return false;
                    }
                }
            }
            _paths.Add(path);
            return true;
        }

        /// <summary>
        /// Removes one matching entry and returns true. A null or empty path returns true without
        /// changing the list. An unknown path, or a list never created, returns false.
        /// </summary>
        static public bool Remove(string path)
        {
            if (string.IsNullOrEmpty(path))
                return true;

            if (_paths == null)
                return false;

            for (int i = 0; i < _paths.Count; i++)
            {
                if (_paths[i] == path)
                {
                    _paths.RemoveAt(i);
                    return true;
                }
            }
            return false;
        }

        static List<string> _paths;
    }
}
