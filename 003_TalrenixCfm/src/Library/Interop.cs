using System.Collections.Generic;
using System.Windows.Forms;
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
        public static readonly Queue<EventCode> Events = new Queue<EventCode>();

        public static void TriggerEvent(EventCode code)
        {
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
            if (ForceViewRegistry.Interop)
                Popups[channel] = popup;
        }

        /// <summary>
        /// The profile the client loaded into the channel, empty when none.
        /// </summary>
        public static string IsProfileLoaded(CfmChannel channel)
        {
            return ForceViewRegistry.Interop && channel.Registry != null ? channel.Registry.ProfilePath ?? string.Empty : string.Empty;
        }
    }

    /// <summary>
    /// ForceView's side of the interop2 client: the channels and popups it may reach, and the events
    /// with their messages, queued for the client's event manager.
    /// </summary>
    public static class Interop2
    {
        public static readonly Queue<KeyValuePair<Talrenix.Cfm.Interop2.EventCode, string>> Events = new Queue<KeyValuePair<Talrenix.Cfm.Interop2.EventCode, string>>();
        internal static readonly List<CfmChannel> Channels = new List<CfmChannel>();
        internal static readonly Dictionary<CfmChannel, Form> Popups = new Dictionary<CfmChannel, Form>();

        public static void TriggerEvent(Talrenix.Cfm.Interop2.EventCode code, string message)
        {
            if (!ForceViewRegistry.Interop2)
                return;
            lock (Events)
                Events.Enqueue(new KeyValuePair<Talrenix.Cfm.Interop2.EventCode, string>(code, message));
        }

        public static void TriggerEvent(CfmDeviceModel model, Talrenix.Cfm.Interop2.EventCode code)
        {
            TriggerEvent(code, model.ToString());
        }

        public static void AddChannel(CfmChannel channel)
        {
            if (ForceViewRegistry.Interop2 && !Channels.Contains(channel))
                Channels.Add(channel);
        }

        public static void AddPopup(Form popup, CfmChannel channel)
        {
            if (ForceViewRegistry.Interop2)
                Popups[channel] = popup;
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
            return MessageBox.Show(CfmOps.RM.GetString("msg_LoadProfileAnyways"), CfmMessages.CaptionForceview3, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }
    }
}
