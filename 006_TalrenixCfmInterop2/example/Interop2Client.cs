// Example client of ForceView's interop2 managers (ForceView started with the switch interop2).
// Build: mcs Interop2Client.cs -r:ForceView.exe -r:System.Runtime.Remoting.dll -r:System.Windows.Forms.dll
// Run beside ForceView.exe: mono Interop2Client.exe [profile path]
using System;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Threading;
using Talrenix.Cfm.Interop2;

/// <summary>
/// Console client that reaches ForceView's managers over IPC remoting, lists users, can load a
/// profile, shows and hides popups, and drains the event queue.
/// </summary>
class Interop2Client
{
    /// <summary>
    /// Activator.GetObject only builds a proxy for T; nothing is contacted until the first call on
    /// it.
    /// </summary>
    static T Get<T>(string progId)
    {
        // The URI must match the ProgId under which BaseManager publishes the manager on PortName.
        return (T)Activator.GetObject(typeof(T), "ipc://" + BaseManager.PortName + "/" + progId);
    }

    static void Main(string[] args)
    {
        // The client channel must be registered before the proxies below are created and used.
        ChannelServices.RegisterChannel(new IpcClientChannel(), false);
        var users = Get<IUserManager>(ProgIds.System);
        var profiles = Get<IProfileManager>(ProgIds.Profile);
        var popups = Get<IPopupManager>(ProgIds.Popup);
        var events = Get<IEventManager>(ProgIds.Event);

        string[] list;
        users.GetUserList(out list);
        Console.WriteLine("users: " + string.Join(", ", list));
        if (args.Length > 0)
            Console.WriteLine("load profile into device 1 channel 1: " + profiles.LoadProfile(args[0], 1, 1));
        popups.ShowAll();
        // The pause keeps the popups visible for a second before they are hidden.
        Thread.Sleep(1000);
        popups.HideAll();
        // The heartbeat is queued through ForceView's UI thread asynchronously, so the half-second
        // wait gives it time to arrive.
        events.TriggerHeartBeat();
        Thread.Sleep(500);
        // Each GetEventCode call dequeues one entry, so the loop ends once the queue is empty;
        // GetLastError then returns the message of the entry just taken.
        while (events.EventCount > 0)
        {
            EventCode code;
            int id, channel;
            events.GetEventCode(out code, out id, out channel);
            Console.WriteLine("event: " + code + " device " + id + " channel " + channel + " " + events.GetLastError());
        }
    }
}
