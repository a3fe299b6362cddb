using System;
using System.Collections.Generic;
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

        private static T Client<T>(string progId)
        {
            return (T)Activator.GetObject(typeof(T), "ipc://" + BaseManager.PortName + "/" + progId);
        }

        [Fact]
        public void AManagerCallReachesForceViewAndAnEventComesBack()
        {
            string signedOut = null;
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

            Assert.Equal(LoadProfileError.InvalidFileExtension, Talrenix.Cfm.Library.Interop2.LoadProfile("/tmp/part.txt", 1, 1, true));
            Assert.Equal(LoadProfileError.InvalidId, Talrenix.Cfm.Library.Interop2.LoadProfile("/tmp/part.settings", 77, 1, true));
        }
    }
}
