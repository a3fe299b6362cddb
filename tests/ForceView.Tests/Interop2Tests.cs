using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Talrenix.Cfm.Interop2;
using Talrenix.Cfm.Library;
using Xunit;

namespace ForceView.Tests
{
    /// <summary>
    /// The interop2 managers published by the facade, reached as the external client reaches them:
    /// through the local channel by URL.
    /// </summary>
    [Collection("ForceView statics")]
    public class Interop2Tests : IDisposable
    {
        private readonly Control _window = new Control();

        public Interop2Tests()
        {
            ForceViewRegistry.Initialize(new[] { "interop2" }, System.IO.Path.GetTempPath());
        }

        public void Dispose()
        {
            Talrenix.Cfm.Library.Interop2.Stop();
            _window.Dispose();
            // the switches and start-up folder the other tests run with
            ForceViewRegistry.Initialize(new string[0], TestProcess.StartupDir);
        }

        internal static T Client<T>(string progId)
        {
            // Activator.GetObject only creates the proxy; nothing crosses the channel until a
            // member is called, so an unpublished manager shows up at the first call.
            return (T)Activator.GetObject(typeof(T), "ipc://" + BaseManager.PortName + "/" + progId);
        }

        [Fact]
        public void AManagerCallReachesForceViewAndAnEventComesBack()
        {
            string signedOut = null;
            // Only the logout and user-list delegates matter here. Logout records "admin" and
            // returns true, so the test can see that the client's call reached this delegate.
            var users = new Talrenix.Cfm.Interop2.UserManager(
                (user, permission) => { }, (x, y, positioned) => { },
                () => { signedOut = "admin"; return true; },
                () => new[] { "admin", "operator" },
                user => false, (user, permission) => false,
                () => new Dictionary<UserPermission, string>(), user => UserPermission.None);
            Talrenix.Cfm.Library.Interop2.Start(_window, users);

            IUserManager userClient = Client<IUserManager>(ProgIds.System);
            IEventManager events = Client<IEventManager>(ProgIds.Event);
            string[] list;
            userClient.GetUserList(out list);
            Assert.Equal(new[] { "admin", "operator" }, list);
            Assert.True(userClient.Logout());
            Assert.Equal("admin", signedOut);

            // Events are queued and read one at a time in order. ApplicationStart is expected
            // first, then the AuthorizationRefused raised here, which the client reads as
            // UnAuthorizeAccess with its text in GetLastError. The heartbeat comes last, after
            // which the queue is empty.
            Talrenix.Cfm.Library.Interop2.TriggerEvent(EventCode.AuthorizationRefused, "No rights");
            events.TriggerHeartBeat();

            EventCode code;
            int id, channel;
            events.GetEventCode(out code, out id, out channel);
            Assert.Equal(EventCode.ApplicationStart, code);
            events.GetEventCode(out code, out id, out channel);
            Assert.Equal(EventCode.UnAuthorizeAccess, code);
            Assert.Equal("No rights", events.GetLastError());
            events.GetEventCode(out code, out id, out channel);
            Assert.Equal(EventCode.HeartBeat, code);
            Assert.Equal(0, events.EventCount);
        }

        [Fact]
        public void AProfileForAnUnknownDeviceOrFileTypeIsRefusedWithoutLoading()
        {
            Talrenix.Cfm.Library.Interop2.Start(_window);

            // Both calls return an error: a .txt path is refused for its extension, and id 77 is
            // refused even with a .settings path.
            Assert.Equal(LoadProfileError.InvalidFileExtension, Talrenix.Cfm.Library.Interop2.LoadProfile("/tmp/part.txt", 1, 1, true));
            Assert.Equal(LoadProfileError.InvalidId, Talrenix.Cfm.Library.Interop2.LoadProfile("/tmp/part.settings", 77, 1, true));
        }
    }

    /// <summary>
    /// The interop2 client against ForceView's own managers (Program.StartInterop2) and a device window.
    /// </summary>
    public partial class ForceViewTests
    {
        /// <summary>
        /// Publishes the managers as ForceView's start does with the interop2 switch (withdrawn in Dispose).
        /// </summary>
        private static void StartInterop2()
        {
            ForceViewRegistry.Initialize(new[] { "interop2" }, StartupDir);
            // StartInterop2 is private, so it is invoked by reflection once the switch is set.
            typeof(Program).GetMethod("StartInterop2", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        }

        [Fact]
        public void ALearnTheClientStartsIsReportedOnceAndThenEachCrimpsOutcome()
        {
            StartInterop2();
            DeviceForm df = ConnectDeviceWindow(1);
            IEventManager events = Interop2Tests.Client<IEventManager>(ProgIds.Event);
            var codes = new List<EventCode>();

            Assert.True(Interop2Tests.Client<IDeviceManager>(ProgIds.Device).StartLearn(df.CurrentModel.Id, 1));
            // Each poll drains the queue. Codes are kept only from the first Learning event on, so
            // outcomes of crimps pushed before the learn are left out. Polling stops once three
            // run outcomes are kept.
            PumpUntil(() =>
            {
                EventCode code;
                int id, channel;
                while (events.EventCount > 0)
                {
                    events.GetEventCode(out code, out id, out channel);
                    if (code == EventCode.Learning || codes.Contains(EventCode.Learning))
                        codes.Add(code);
                }
                return codes.Count(c => c == EventCode.RunSuccess || c == EventCode.RunFailed) >= 3;
            });

            // Exactly one LearnSuccess is allowed, and every code after it must be RunSuccess or
            // RunFailed.
            Assert.Equal(1, codes.Count(c => c == EventCode.LearnSuccess));
            Assert.All(codes.Skip(codes.IndexOf(EventCode.LearnSuccess) + 1), c => Assert.True(c == EventCode.RunSuccess || c == EventCode.RunFailed));
        }

        [Fact]
        public void TheClientsShutDownClosesForceViewAsItsExitDoes()
        {
            StartInterop2();
            // the program's exit closes the windows it shows
            ShowMainWindow();
            DeviceForm df = ConnectDeviceWindow(1);
            IEventManager events = Interop2Tests.Client<IEventManager>(ProgIds.Event);

            // PumpUntil keeps messages flowing until the main window has been disposed by the
            // client's ShutDown.
            Interop2Tests.Client<IDeviceManager>(ProgIds.Device).ShutDown();
            PumpUntil(() => Program.MdiParent.IsDisposed);

            Assert.True(df.IsDisposed);
            Assert.False(df.CurrentModel.Connected);
            EventCode code = EventCode.None;
            int id, channel;
            // Reads until Shutdown turns up or the queue runs dry; if nothing is queued, code
            // stays None and the assertion fails.
            while (events.EventCount > 0 && code != EventCode.Shutdown)
                events.GetEventCode(out code, out id, out channel);
            Assert.Equal(EventCode.Shutdown, code);
        }
    }
}
