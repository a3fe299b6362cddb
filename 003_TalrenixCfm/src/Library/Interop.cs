/*
 * Collects device events and reachable channels and popups for two external client paths, each
 * gated by its own ForceViewRegistry switch. The first path only queues event codes in a locked
 * queue. The second records channels and popups at any time, but reports nothing until Start
 * publishes the managers and creates an EventManager. Start then hooks every recorded channel's
 * learn and run events and hands recorded popups to each PopupManager; channels added later are
 * hooked as they arrive. Stop disposes everything and clears EventManager, after which events are
 * dropped. LoadProfile checks the path, extension and channel, then creates a profile or loads one
 * through AutoProfiler, mapping the outcome to the client's error codes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Talrenix.Cfm.Interop2;
using Talrenix.Cfm.Library;

namespace Talrenix.Cfm.Interop
{
    public enum EventCode
    {
        FORCEVIEW_SHUTDOWN,
        POPUP_MODE_TOGGLE,
        ConnIndication,
        PopupClosed
    }

    /// <summary>
    /// The events ForceView reports to an interop client, queued while the interop switch is on.
    /// </summary>
    public static class Interop
    {
        /// <summary>
        /// Enqueues happen under a lock on this queue, so a reader dequeuing from another thread
        /// needs the same lock.
        /// </summary>
        public static readonly Queue<EventCode> Events = new Queue<EventCode>();

        public static void TriggerEvent(EventCode code)
        {
            // With the switch off the event is dropped, not queued, so nothing builds up while no
            // client is attached.
            if (!ForceViewRegistry.Interop)
                return;
            lock (Events)
                Events.Enqueue(code);
        }
    }
}

namespace Talrenix.Cfm.Library
{
    /// <summary>
    /// ForceView's side of the interop client (interop switch): the channels and popups it may reach,
    /// and the events it is told of.
    /// </summary>
    public static class Interop
    {
        internal static readonly List<CfmChannel> Channels = new List<CfmChannel>();
        internal static readonly Dictionary<CfmChannel, Form> Popups = new Dictionary<CfmChannel, Form>();

        public static void TriggerEvent(Talrenix.Cfm.Interop.EventCode code)
        {
            Talrenix.Cfm.Interop.Interop.TriggerEvent(code);
        }

        public static void TriggerEvent(CfmDeviceModel model, Talrenix.Cfm.Interop.EventCode code)
        {
            Talrenix.Cfm.Interop.Interop.TriggerEvent(code);
        }

        public static void AddChannel(CfmChannel channel)
        {
            if (ForceViewRegistry.Interop && !Channels.Contains(channel))
                Channels.Add(channel);
        }

        public static void AddPopup(Form popup, CfmChannel channel)
        {
            // The indexer replaces any popup already recorded, so each channel has at most one.
            if (ForceViewRegistry.Interop)
                Popups[channel] = popup;
        }

        /// <summary>
        /// The profile the client loaded into the channel, empty when none.
        /// </summary>
        public static string IsProfileLoaded(CfmChannel channel)
        {
            // An empty result means either the switch is off or no profile path is set.
            return ForceViewRegistry.Interop && channel.Registry != null ? channel.Registry.ProfilePath ?? string.Empty : string.Empty;
        }
    }

    /// <summary>
    /// ForceView's side of the interop2 client: the channels and popups it may reach, and the events
    /// with their messages, handed to the client's event manager once Start has published the managers.
    /// </summary>
    public static class Interop2
    {
        internal static readonly List<CfmChannel> Channels = new List<CfmChannel>();
        internal static readonly Dictionary<CfmChannel, Form> Popups = new Dictionary<CfmChannel, Form>();
        /// <summary>
        /// Empty until Start, so Hook and AddPopupTo reach no manager before then or after Stop.
        /// </summary>
        private static BaseManager[] _managers = new BaseManager[0];

        /// <summary>
        /// The client's event queue; null until Start.
        /// </summary>
        public static EventManager EventManager { get; private set; }

        /// <summary>
        /// Publishes the managers ForceView made with its callbacks, and an event manager, for the
        /// client; their UI work runs on control's thread.
        /// </summary>
        public static void Start(Control control, params BaseManager[] managers)
        {
            // These are static on BaseManager, so every manager marshals UI work to this control
            // and looks channels up by device id and channel number.
            BaseManager.Control = control;
            BaseManager.DeviceFinder = FindChannel;
            EventManager = new EventManager();
            _managers = managers;
            // The lock keeps AddChannel from changing the list during this walk; with EventManager
            // already set, a channel added afterwards is hooked by AddChannel itself.
            lock (Channels)
                foreach (CfmChannel channel in Channels)
                    Hook(channel);
            foreach (var pair in Popups)
                AddPopupTo(pair.Value, pair.Key);
            // Sent with device 0, channel 0 and an empty message, and only while the Interop2
            // switch is on.
            TriggerEvent(Talrenix.Cfm.Interop2.EventCode.ApplicationStart, string.Empty);
        }

        /// <summary>
        /// Withdraws the managers.
        /// </summary>
        public static void Stop()
        {
            // Handlers hooked onto channels stay attached, but with EventManager null their
            // TriggerEvent calls add nothing.
            foreach (BaseManager manager in _managers)
                manager.Dispose();
            _managers = new BaseManager[0];
            if (EventManager != null)
                EventManager.Dispose();
            EventManager = null;
        }

        private static CfmChannel FindChannel(int id, int channel)
        {
            lock (Channels)
                return Channels.Find(c => c.CfmModel != null && c.CfmModel.Id == id && c.Number == channel);
        }

        /// <summary>
        /// Reports the channel's learn and run outcomes to the client.
        /// </summary>
        private static void Hook(CfmChannel channel)
        {
            // Each call adds a further set of handlers, so a channel hooked twice would report
            // each event twice.
            channel.Learning += (s, e) => TriggerEvent(channel, Talrenix.Cfm.Interop2.EventCode.Learning);
            channel.Learned += (s, e) => TriggerEvent(channel, Talrenix.Cfm.Interop2.EventCode.LearnSuccess);
            channel.LearnFailed += (s, e) => TriggerEvent(channel, Talrenix.Cfm.Interop2.EventCode.LearnFailed);
            channel.Run += (s, e) => TriggerEvent(channel, Talrenix.Cfm.Interop2.EventCode.RunSuccess);
            channel.RunFailed += (s, e) => TriggerEvent(channel, Talrenix.Cfm.Interop2.EventCode.RunFailed);
            channel.NoLearned += (s, e) => TriggerEvent(channel, Talrenix.Cfm.Interop2.EventCode.NoLearn);
            channel.ProcessDev += (s, e) => TriggerEvent(channel, Talrenix.Cfm.Interop2.EventCode.ProcessDeviation);
            channel.Shutdowned += (s, e) => TriggerEvent(channel, Talrenix.Cfm.Interop2.EventCode.Shutdown);
            // Only the DeviceManager instances among the published managers receive the channel.
            foreach (DeviceManager devices in _managers.OfType<DeviceManager>())
                devices.AddChannel(channel);
        }

        private static void AddPopupTo(Form popup, CfmChannel channel)
        {
            foreach (PopupManager popups in _managers.OfType<PopupManager>())
                popups.AddPopup(popup, channel, channel.ToString());
        }

        private static void TriggerEvent(CfmChannel channel, Talrenix.Cfm.Interop2.EventCode code)
        {
            // There is no switch check here, because channels are only recorded, and so hooked,
            // while the switch is on.
            if (EventManager != null)
                EventManager.Add(code, channel.CfmModel.Id, channel.Number, channel.ToString());
        }

        public static void TriggerEvent(Talrenix.Cfm.Interop2.EventCode code, string message)
        {
            // Device 0 and channel 0 mark an event that belongs to no particular device.
            if (ForceViewRegistry.Interop2 && EventManager != null)
                EventManager.Add(code, 0, 0, message);
        }

        public static void TriggerEvent(CfmDeviceModel model, Talrenix.Cfm.Interop2.EventCode code)
        {
            // Channel 0 marks an event for the whole device rather than one channel.
            if (ForceViewRegistry.Interop2 && EventManager != null)
                EventManager.Add(code, model.Id, 0, model.ToString());
        }

        public static void AddChannel(CfmChannel channel)
        {
            if (!ForceViewRegistry.Interop2)
                return;
            lock (Channels)
            {
                // Returning on a duplicate keeps this path from hooking a channel twice.
                if (Channels.Contains(channel))
                    return;
                Channels.Add(channel);
            }
            // Before Start the channel is only recorded; Start hooks it later.
            if (EventManager != null)
                Hook(channel);
        }

        public static void AddPopup(Form popup, CfmChannel channel)
        {
            if (!ForceViewRegistry.Interop2)
                return;
            // Recorded even before Start so Start can pass it on; AddPopupTo reaches no manager
            // until then.
            Popups[channel] = popup;
            AddPopupTo(popup, channel);
        }

        /// <summary>
        /// Loads the profile at path into the channel for the client's profile manager; with
        /// autoCreate a missing profile is made from the channel's present settings.
        /// </summary>
        public static Talrenix.Cfm.Interop2.LoadProfileError LoadProfile(string path, int id, int channel, bool autoCreate)
        {
            if (string.IsNullOrEmpty(path) || path.IndexOfAny(System.IO.Path.GetInvalidPathChars()) >= 0)
                return Talrenix.Cfm.Interop2.LoadProfileError.IllegalCharacterInFilePath;
            string ext = System.IO.Path.GetExtension(path).ToLowerInvariant();
            // The extension is lower-cased first, so "A.PROFILE" passes while "a.txt" does not.
            if (ext != ".profile" && ext != ".settings")
                return Talrenix.Cfm.Interop2.LoadProfileError.InvalidFileExtension;
            CfmChannel c = FindChannel(id, channel);
            // If channel 1 of that device exists, the id is valid and the channel number is wrong;
            // for example, id 3 with channel 5 on a device that has channel 1 gives
            // InvalidChannel.
            if (c == null)
                return FindChannel(id, 1) == null ? Talrenix.Cfm.Interop2.LoadProfileError.InvalidId : Talrenix.Cfm.Interop2.LoadProfileError.InvalidChannel;
            // An existing file, or a missing one without autoCreate, falls through to
            // AutoProfiler, which reports a missing file as ProfileNotFound.
            if (!System.IO.File.Exists(path) && autoCreate)
            {
                CfmDeviceModel model = c.CfmModel;
                // Creating a profile needs both the channel and the device settings already read
                // from the device.
                if (c.Memory == null || c.Memory.ChannelSettings == null || model.Memory.DeviceSettings == null)
                    return Talrenix.Cfm.Interop2.LoadProfileError.DeviceCommError;
                // A false result from SaveSettings is reported as AccessDenied.
                if (!CfmFiles.SaveSettings(path, model.Memory.DeviceSettings.ProductID, new[] { c.Memory.ChannelSettings }, model.Memory.DeviceSettings, new VersionInfo()))
                    return Talrenix.Cfm.Interop2.LoadProfileError.AccessDenied;
                // Recording the path makes IsProfileLoaded report it; AutoCreateDefaults tells the
                // client that the file was written from the present settings, not loaded.
                c.Registry.ProfilePath = path;
                return Talrenix.Cfm.Interop2.LoadProfileError.AutoCreateDefaults;
            }
            // The client's channel number is passed unchanged, the same number FindChannel
            // matched.
            switch (AutoProfiler.LoadProfile(path, c.CfmModel, channel, true))
            {
                case AutoProfiler.LoadProfileError.None:
                    return Talrenix.Cfm.Interop2.LoadProfileError.None;
                case AutoProfiler.LoadProfileError.FileNotFound:
                    return Talrenix.Cfm.Interop2.LoadProfileError.ProfileNotFound;
                case AutoProfiler.LoadProfileError.InvalidFile:
                    return Talrenix.Cfm.Interop2.LoadProfileError.InvalidProfile;
                // Any other AutoProfiler outcome is reported as a communication error.
                default:
                    return Talrenix.Cfm.Interop2.LoadProfileError.DeviceCommError;
            }
        }

        public static string IsProfileLoaded(CfmChannel channel)
        {
            return ForceViewRegistry.Interop2 && channel.Registry != null ? channel.Registry.ProfilePath ?? string.Empty : string.Empty;
        }

        /// <summary>
        /// Asks whether to load over the profile the client loaded.
        /// </summary>
        public static DialogResult LoadProfileAnyways()
        {
            // Only the Yes/No answer is returned; the caller decides what to load.
            return MessageBox.Show(CfmOps.RM.GetString("msg_LoadProfileAnyways"), CfmMessages.CaptionForceview3, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }
    }
}
