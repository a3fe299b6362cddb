/*
 * Publishes ForceView's devices and channels to an external client. Each call resolves a device
 * through the devices delegate, or a channel through the shared DeviceFinder, and then reads its
 * memory, counters or settings, or starts learning, logging or a disconnect. Results come back as
 * plain ints, bools and strings. A missing device, channel or memory gives 0, false, empty strings
 * or -1. Calls that touch windows run on the thread of BaseManager.Control: OnUiThread waits for
 * them, while BeginInvoke only posts them. AddChannel hooks a channel's events to the client sinks
 * registered under integer handles, and Notify passes each event to those sinks, dropping any sink
 * whose call throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Talrenix.Cfm.Library;
using Talrenix.Cfm.Protocol;

namespace Talrenix.Cfm.Interop2
{
    /// <summary>
    /// COM-visible manager of ForceView's devices and channels: state, last results, counters,
    /// learning, logging, and the client's IChannelEvents sinks, which hear every channel ForceView
    /// shows (AddChannel).
    /// </summary>
    [ProgId(ProgIds.Device)]
    [Guid("5e3d9b71-0a4c-4f8e-9d26-b81c7f30e6a2")]
    [ClassInterface(ClassInterfaceType.None)]
    public class DeviceManager : BaseManager, IDeviceManager
    {
        /// <summary>
        /// Called afresh on every lookup, so devices added later are found.
        /// </summary>
        private readonly System.Func<IEnumerable<CfmDeviceModel>> _devices;
        /// <summary>
        /// Posted to the UI thread with BeginInvoke, so the client's call returns before it runs.
        /// </summary>
        private readonly Action<CfmChannel> _showConfiguration;
        private readonly MethodInvoker _shutDown;
        /// <summary>
        /// Run through OnUiThread and waited for, because its bool result goes back to the client.
        /// </summary>
        private readonly System.Func<string, CfmChannel, bool> _loadMachineConfiguration;
        /// <summary>
        /// Client sinks keyed by the handle AddDeviceEventHandler returned. Every access locks the
        /// dictionary itself, because registrations and channel events can arrive on different
        /// threads.
        /// </summary>
        private readonly Dictionary<int, IChannelEvents> _sinks = new Dictionary<int, IChannelEvents>();
        /// <summary>
        /// Handles start at 1 and go up by one with each registration.
        /// </summary>
        private int _nextHandle = 1;

        /// <summary>
        /// devices lists ForceView's devices; showConfiguration, shutDown and loadMachineConfiguration
        /// run on the UI thread.
        /// </summary>
        public DeviceManager(
            System.Func<IEnumerable<CfmDeviceModel>> devices,
            Action<CfmChannel> showConfiguration,
            MethodInvoker shutDown,
            System.Func<string, CfmChannel, bool> loadMachineConfiguration) : base(typeof(IDeviceManager))
        {
            _devices = devices;
            _showConfiguration = showConfiguration;
            _shutDown = shutDown;
            _loadMachineConfiguration = loadMachineConfiguration;
        }

        /// <summary>
        /// Passes the channel's state changes and results to the sinks.
        /// </summary>
        public void AddChannel(CfmChannel channel)
        {
            // Both handlers capture the channel, so the sinks receive its device id and channel
            // number; the sender and args of the event are ignored.
            EventHandler state = (s, e) => Notify(sink => sink.ChannelStateChanged(channel.CfmModel.Id, channel.Number, (int)ModeOf(channel)));
            // Reads the result from the channel's memory at the moment Run or RunFailed fires,
            // giving the sinks the same values GetChannelDataEx would return.
            EventHandler result = (s, e) =>
            {
                int mode;
                bool isPass;
                string peak, cdaL, error;
                GetResult(channel, out mode, out isPass, out peak, out cdaL, out error);
                Notify(sink => sink.ResultReceived(channel.CfmModel.Id, channel.Number, mode, isPass, peak, cdaL, error));
            };
            // The handlers are added here and not removed, so calling AddChannel twice for one
            // channel makes the sinks hear each event twice.
            channel.Learning += state;
            channel.Learned += state;
            channel.LearnFailed += state;
            channel.NoLearned += state;
            channel.ProcessDev += state;
            channel.Shutdowned += state;
            channel.CriticalFail += state;
            // Passing and failing runs both report through ResultReceived; isPass tells them
            // apart.
            channel.Run += result;
            channel.RunFailed += result;
        }

        /// <summary>
        /// Copies the sinks under the lock and calls them outside it, so a slow sink does not hold
        /// the lock, and removing a sink during the loop does not disturb the iteration.
        /// </summary>
        private void Notify(Action<IChannelEvents> call)
        {
            IChannelEvents[] sinks;
            lock (_sinks)
                sinks = _sinks.Values.ToArray();
            foreach (IChannelEvents sink in sinks)
            {
                try
                {
                    // The sink is an object the client handed in over remoting, so a client that
                    // has gone away makes this call throw.
                    call(sink);
                }
                catch (Exception)
                {
                    // A client that went away without removing its sink is dropped.
                    lock (_sinks)
                        foreach (var pair in _sinks.Where(p => p.Value == sink).ToArray())
                            _sinks.Remove(pair.Key);
                }
            }
        }

        /// <summary>
        /// Null for an unknown id; if two devices share an id, the first listed one is returned.
        /// </summary>
        private CfmDeviceModel Device(int id)
        {
            return _devices().FirstOrDefault(m => m.Id == id);
        }

        /// <summary>
        /// Takes the mode from the channel's memory and falls back to LastMode when no memory is
        /// loaded.
        /// </summary>
        private static Mode ModeOf(CfmChannel channel)
        {
            return channel.Memory != null ? channel.Memory.Mode : channel.LastMode;
        }

        /// <summary>
        /// Null when there is no memory, or when the memory holds no run curve; callers turn null
        /// into empty or zero outputs.
        /// </summary>
        private static ICurveResponse RunCurveOf(CfmChannel channel)
        {
            return channel.Memory != null ? channel.Memory.RunCurve : null;
        }

        /// <summary>
        /// Example: a run curve whose TestResult is Pass gives isPass true and an empty error. Any
        /// other TestResult gives isPass false, with that result's name in error. With no curve,
        /// isPass is false and peak, cdaL and error are all empty.
        /// </summary>
        private static void GetResult(CfmChannel channel, out int mode, out bool isPass, out string peak, out string cdaL, out string error)
        {
            ICurveResponse cr = RunCurveOf(channel);
            mode = (int)ModeOf(channel);
            isPass = cr != null && cr.TestResult == TestResult.Pass;
            peak = cr != null ? cr.ActPeak.ToString() : string.Empty;
            cdaL = cr != null ? cr.ActCda.ToString() : string.Empty;
            error = cr != null && !isPass ? cr.TestResult.ToString() : string.Empty;
        }

        #region IDeviceManager Members

        /// <summary>
        /// The ids of the connected devices, and a description of each.
        /// </summary>
        void IDeviceManager.GetDeviceList(out int[] numbers, out string[] descriptions)
        {
            // Devices that are not connected are left out; numbers and descriptions are parallel
            // arrays in the same order.
            CfmDeviceModel[] connected = _devices().Where(m => m.Connected).ToArray();
            numbers = connected.Select(m => m.Id).ToArray();
            descriptions = connected.Select(m => m.ToString()).ToArray();
        }

        string IDeviceManager.GetConnectionInfo(int id)
        {
            CfmDeviceModel model = Device(id);
            // Empty when the id is unknown or the device has no connection object.
            return model != null && model.Connection != null ? model.Connection.ToString() : string.Empty;
        }

        bool IDeviceManager.IsLearned(int id, int channel)
        {
            CfmChannel c = DeviceFinder(id, channel);
            // A learn curve alone is not enough: a channel whose mode is Learn or NoLearn counts
            // as not learned.
            return c != null && c.Memory != null && c.Memory.LearnCurve != null && ModeOf(c) != Mode.Learn && ModeOf(c) != Mode.NoLearn;
        }

        bool IDeviceManager.StartLearn(int id, int channel)
        {
            CfmChannel c = DeviceFinder(id, channel);
            // Learn is called only when the channel exists, and its result is returned as is.
            return c != null && c.Learn();
        }

        int IDeviceManager.GetMaximumLearnCycle(int id, int channel)
        {
            IChannelSettings cs = SettingsOf(id, channel);
            // -1 when the channel or its memory is missing.
            return cs != null ? cs.LearnCyclesMax : -1;
        }

        int IDeviceManager.GetMinimumLearnCycle(int id, int channel)
        {
            IChannelSettings cs = SettingsOf(id, channel);
            return cs != null ? cs.LearnCyclesMin : -1;
        }

        bool IDeviceManager.SetMaximumLearnCycle(int id, int channel, ushort value)
        {
            // The lambda captures value; WriteSettings applies it to a clone, not to the settings
            // held in memory.
            return WriteSettings(id, channel, cs => cs.LearnCyclesMax = value);
        }

        bool IDeviceManager.SetMinimumLearnCycle(int id, int channel, ushort value)
        {
            return WriteSettings(id, channel, cs => cs.LearnCyclesMin = value);
        }

        private static IChannelSettings SettingsOf(int id, int channel)
        {
            CfmChannel c = DeviceFinder(id, channel);
            return c != null && c.Memory != null ? c.Memory.ChannelSettings : null;
        }

        /// <summary>
        /// Changes a copy of the channel's settings and writes it to the device.
        /// </summary>
        private static bool WriteSettings(int id, int channel, Action<IChannelSettings> change)
        {
            // c is fetched before the null check. If cs is not null, c is not null either, because
            // SettingsOf returns null for a missing channel.
            CfmChannel c = DeviceFinder(id, channel);
            IChannelSettings cs = SettingsOf(id, channel);
            if (cs == null)
                return false;
            // Cloning leaves the settings held in memory untouched; only the device write carries
            // the change.
            cs = (IChannelSettings)cs.Clone();
            change(cs);
            // The client receives the success of the device write.
            return c.CfmModel.Write(cs, c.Number);
        }

        void IDeviceManager.ShowConfiguration(int id, int channel)
        {
            CfmChannel c = DeviceFinder(id, channel);
            // An unknown channel is ignored. The configuration window opens later on the UI
            // thread, after this call has returned.
            if (c != null)
                Control.BeginInvoke(_showConfiguration, c);
        }

        void IDeviceManager.ShutDown()
        {
            // Posted and not waited for, so the client's call returns before the shutdown runs.
            Control.BeginInvoke(_shutDown);
        }

        void IDeviceManager.GetChannelCount(int id, out int numChannel)
        {
            CfmDeviceModel model = Device(id);
            // An unknown id reports 0, the same as a device with no channels.
            numChannel = model != null ? model.Channels.Count : 0;
        }

        /// <summary>
        /// hRegion and vRegion are where the run curve was aligned: its time offset and its height.
        /// </summary>
        void IDeviceManager.GetChannelData(int id, int channel, out int mode, out bool isPass, out string peak, out string hRegion, out string vRegion)
        {
            // Fills the shared outputs through the helper, then looks the channel up again for the
            // alignment values.
            string cdaL, error;
            GetChannelDataEx(id, channel, out mode, out isPass, out peak, out cdaL, out error);
            CfmChannel c = DeviceFinder(id, channel);
            ICurveResponse cr = c != null ? RunCurveOf(c) : null;
            // Empty strings when there is no run curve, as with peak.
            hRegion = cr != null ? cr.AlignOffset.ToString() : string.Empty;
            vRegion = cr != null ? cr.AlignHeight.ToString() : string.Empty;
        }

        void IDeviceManager.GetDeviceState(int id, out bool isConnected)
        {
            CfmDeviceModel model = Device(id);
            // An unknown id reads as not connected.
            isConnected = model != null && model.Connected;
        }

        void IDeviceManager.GetChannelCounter(int id, int channel, out int pass, out int fail)
        {
            CfmChannel c = DeviceFinder(id, channel);
            ICurveResponse cr = c != null ? RunCurveOf(c) : null;
            // The counters come from the last run curve, so they read 0 until a run has been
            // received. Example: CtrFailSigma 2 and CtrFailGross 3 give fail 5.
            pass = cr != null ? (int)cr.CtrPass : 0;
            fail = cr != null ? (int)(cr.CtrFailSigma + cr.CtrFailGross) : 0;
        }

        void IDeviceManager.GetChannelDataEx(int id, int channel, out int mode, out bool isPass, out string peak, out string cdaL, out string error)
        {
            // Delegates to the private static helper of the same name, which GetChannelData also
            // uses.
            GetChannelDataEx(id, channel, out mode, out isPass, out peak, out cdaL, out error);
        }

        private static void GetChannelDataEx(int id, int channel, out int mode, out bool isPass, out string peak, out string cdaL, out string error)
        {
            CfmChannel c = DeviceFinder(id, channel);
            if (c == null)
            {
                // A missing channel gives mode 0, isPass false and empty strings.
                mode = 0;
                isPass = false;
                peak = cdaL = error = string.Empty;
                return;
            }
            GetResult(c, out mode, out isPass, out peak, out cdaL, out error);
        }

        void IDeviceManager.GetDeviceState(int id, int channel, out int mode)
        {
            CfmChannel c = DeviceFinder(id, channel);
            // 0 for an unknown channel, as in GetChannelDataEx.
            mode = c != null ? (int)ModeOf(c) : 0;
        }

        void IDeviceManager.ResetChannelCounter(int id, int channel)
        {
            // Does nothing when the channel is unknown.
            CfmChannel c = DeviceFinder(id, channel);
            if (c != null)
                c.ClearCounters();
        }

        void IDeviceManager.ResetDeviceCounter(int id)
        {
            // Clears every channel in the device's Channels list.
            CfmDeviceModel model = Device(id);
            if (model != null)
                foreach (CfmChannel c in model.Channels)
                    c.ClearCounters();
        }

        bool IDeviceManager.StartLogging(int id, int channel, string filePath, out Exception exception)
        {
            // exception stays null when logging starts.
            exception = null;
            CfmChannel c = DeviceFinder(id, channel);
            if (c == null)
            {
                // Failures are reported through the out exception and are not thrown.
                exception = new ArgumentException("No channel " + channel + " on device " + id + ".");
                return false;
            }
            try
            {
                int percent;
                bool low, critical;
                // A false result from LogStart is taken to mean critically low disk space, and
                // percent goes into the message. The low flag is not passed on to the client.
                if (c.CfmModel.LogStart(filePath, c, out percent, out low, out critical, true))
                    return true;
                exception = new System.IO.IOException("Disk space critical: " + percent + "% left.");
            }
            catch (Exception ex)
            {
                // Any exception from LogStart is passed back unchanged.
                exception = ex;
            }
            return false;
        }

        bool IDeviceManager.StopLogging(int id, int channel)
        {
            CfmChannel c = DeviceFinder(id, channel);
            if (c == null)
                return false;
            // Returns true whenever the channel exists, whatever LogStop does.
            c.CfmModel.LogStop(false, true);
            return true;
        }

        bool IDeviceManager.DisconnectDevice(int id)
        {
            CfmDeviceModel model = Device(id);
            if (model == null)
                return false;
            // Only sets these two members; nothing in this method closes the connection itself.
            model.UserDisconnected = true;
            model.ConnectionArgs = null;
            return true;
        }

        FormWindowState IDeviceManager.GetWindowState()
        {
            // FindForm gives the form that holds Control. OnUiThread waits for the UI thread, and
            // its object result is unboxed.
            return (FormWindowState)OnUiThread(new System.Func<FormWindowState>(() => Control.FindForm().WindowState));
        }

        void IDeviceManager.SetWindowState(FormWindowState state)
        {
            // Waits until the UI thread has applied the new state.
            OnUiThread(new MethodInvoker(() => Control.FindForm().WindowState = state));
        }

        bool IDeviceManager.LoadMachineConfiguration(string settingPath, int id, int channel)
        {
            CfmChannel c = DeviceFinder(id, channel);
            // The delegate runs on the UI thread with settingPath and the channel, and its bool
            // result is unboxed. An unknown channel returns false without calling it.
            return c != null && (bool)OnUiThread(_loadMachineConfiguration, settingPath, c);
        }

        int IDeviceManager.AddDeviceEventHandler(IChannelEvents handler)
        {
            lock (_sinks)
            {
                // Registering the same sink twice gives it two handles, and it is then called
                // twice for each event.
                _sinks[_nextHandle] = handler;
                // Returns the handle just stored, then moves the counter on.
                return _nextHandle++;
            }
        }

        void IDeviceManager.RemoveDeviceEventHandler(int handle)
        {
            // A handle that is not registered is ignored.
            lock (_sinks)
                _sinks.Remove(handle);
        }

        #endregion
    }
}
