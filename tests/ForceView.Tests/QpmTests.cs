/*
 * Tests the QPM link against a Device from CfmDeviceStandIn, served on a local port. HostFixture
 * starts one device and connects the CfmInterface singleton to it once, and the whole class shares
 * that connection. The panel test instead starts its own PCMxp device and CfmDeviceModel. Each
 * test polls with WaitFor, which pumps Windows messages so form handlers and device replies can
 * run, and then checks what the device reads back.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using CfmDeviceStandIn;
using QpmToCfm.Interface;
using Talrenix.Cfm.Library;
using Talrenix.Cfm.Protocol;
using Talrenix.CfmDevice;
using Talrenix.Communications;
using Talrenix.QpmToCfm.Interface;
using Talrenix.Utilities;
using Xunit;

namespace ForceView.Tests
{
    /// <summary>
    /// The device stand-in as a PCM2020 on a free port, with CfmInterface (a singleton: set up once) connected to it.
    /// </summary>
    public class HostFixture : IDisposable
    {
        /// <summary>
        /// PushInterval is set here because the cycle-count test sends nothing and waits for data
        /// the device pushes on its own.
        /// </summary>
        public readonly Device Device = new Device(0, 1) { PushInterval = 300, Product = ProductId.PCM2020 };

        public HostFixture()
        {
            Device.Start();
            Exception error;
            // InitInterfaceInstance must return non-null before Connect. The singleton is wired
            // once here and shared by every test in QpmTests, so its state carries from one test
            // to the next.
            Assert.NotNull(CfmInterface.Instance.InitInterfaceInstance("127.0.0.1", Device.Port, out error));
            CfmInterface.Instance.Connect();
        }

        public void Dispose()
        {
            // The interface is disposed before the device it talks to.
            CfmInterface.Instance.Dispose();
            Device.Dispose();
        }
    }

    public class QpmTests : IClassFixture<HostFixture>
    {
        private readonly HostFixture _host;

        public QpmTests(HostFixture host)
        {
            _host = host;
            // xUnit builds a fresh QpmTests for each test, so this runs before every test. The
            // catalogue and the user are only set while still null, which keeps whatever another
            // test class already put in these statics.
            ResourceManager.CultureInfo = CultureInfo.GetCultureInfo(9);
            if (CfmOps.RM == null)
                CfmOps.RM = new DbResourceManager(Path.Combine(Path.GetDirectoryName(typeof(QpmTests).Assembly.Location), "language.db"));
            if (CfmUser.CurrentUser == null)
                CfmUser.CurrentUser = new CfmUser();
        }

        private static bool WaitFor(System.Func<bool> done)
        {
            // Polls up to 150 times, 100 ms apart, which is about 15 s. Each pass pumps messages
            // so form handlers and marshalled replies run on this thread.
            for (int i = 0; i < 150 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(100);
            }
            // done is asked once more after the loop, so a condition that came true during the
            // last sleep still counts.
            return done();
        }

        [Fact]
        public void PanelButtonWritesTheQpmLinkSettingsAndShowsWhatTheDeviceReadsBack()
        {
            // This test uses its own PCMxp device and model, not the fixture's connection.
            using (Device device = new Device(0, 1) { Product = ProductId.PCMxp })
            using (CfmDeviceModel model = new CfmDeviceModel(31))
            {
                device.Start();
                model.ConnectionArgs = new ConnectEventArgs(ConnectionType.Ethernet, new ConnectionInfo(IPAddress.Loopback, device.Port, null));
                // Waits until the model has channels and device settings, not just a connection.
                Assert.True(WaitFor(() => model.Connected && model.ChannelCount > 0 && model.Memory.DeviceSettings != null));
                Assert.Equal(ProductId.PCMxp, model.Memory.DeviceSettings.ProductID);

                using (QpmTestForm form = new QpmTestForm(model))
                {
                    // Single throws unless exactly one control of that name exists anywhere under
                    // the form.
                    var mode = (ComboBox)form.Controls.Find("_cboQpmMode", true).Single();
                    var state = (ComboBox)form.Controls.Find("_cboQpmState", true).Single();
                    form.Show();
                    Assert.True(WaitFor(() => mode.SelectedItem != null));
                    Assert.Equal(QPMMode.OFF, mode.SelectedItem);

                    ((Button)form.Controls.Find("_cmdModeON", true).Single()).PerformClick();
                    // The combo only changes after the click has gone through, so the wait covers
                    // the write and the readback.
                    Assert.True(WaitFor(() => QPMMode.ON.Equals(mode.SelectedItem)));
                    ((Button)form.Controls.Find("_cmdStateLock", true).Single()).PerformClick();
                    Assert.True(WaitFor(() => QPMState.Lock.Equals(state.SelectedItem)));
                }

                ProcessError error;
                // Read straight from the channel after the form is gone, which shows the device
                // itself holds the mode and state.
                IQpmLinkControl held = model.Channels[0].ReadQpmLinkControl(out error);
                Assert.Equal(QPMMode.ON, held.Mode);
                Assert.Equal(QPMState.Lock, held.State);
            }
        }

        [Fact]
        public void HostReceivesCycleCountsReadsTheChannelAndLogsIt()
        {
            var got = new ManualResetEventSlim();
            CfmInterface.CfmProdCounts counts = null;
            // Only frames marked IsNewData are taken, and counts holds the latest of them when the
            // asserts read it.
            TalrenixCfmUnit.NewCfmDataArrived handler = (response, c) =>
            {
                if (c.IsNewData)
                {
                    counts = c;
                    got.Set();
                }
            };
            CfmInterface.Instance.NewCfmCycleData += handler;
            try
            {
                // Nothing is requested here, and 15 s leaves room for many pushes.
                Assert.True(got.Wait(15000));
                Assert.Equal(0, counts.Channel);
                Assert.True(counts.Total > 0);
                // The interface's ProductionCount must agree with the Total just received.
                Assert.Equal(counts.Total, CfmInterface.Instance.ProductionCount);

                ProcessError pe;
                CfmInterface.Instance.ReadAllCfmSettingsCurve(0, out pe);
                Assert.Equal(ProcessError.Ok, pe);
                string log = Path.Combine(TestProcess.StartupDir, "host.fvdb");
                Assert.True(CfmInterface.Instance.StartLogger(0, log));
                Assert.True(File.Exists(log));
            }
            finally
            {
                // Unsubscribing keeps this closure off the shared singleton for the tests that
                // follow.
                CfmInterface.Instance.NewCfmCycleData -= handler;
            }
        }

        [Fact]
        public void UnlockForSamplingMeasuresALockedPressButLeavesAReleasedOneAlone()
        {
            // The wait covers both the connection and a first non-null read of the QPM control
            // settings.
            Assert.True(WaitFor(() => CfmInterface.Instance.IsDeviceConnected && CfmInterface.Instance.ReadQpmCfmCtrlSettings(0, out _) != null));

            // For a released press, UnlockForSampling still returns true but leaves the state at
            // Release.
            Assert.True(CfmInterface.Instance.LockPress(0, false));
            Assert.True(CfmInterface.Instance.UnlockForSampling(0, 5));
            Assert.Equal(QPMState.Release, CfmInterface.Instance.ReadQpmCfmCtrlSettings(0, out _).State);

            // Once locked, QpmCfmLinkSettings shows Lock without a fresh read.
            Assert.True(CfmInterface.Instance.LockPress(0, true));
            Assert.Equal(QPMState.Lock, CfmInterface.Instance.QpmCfmLinkSettings.State);
            Assert.True(CfmInterface.Instance.UnlockForSampling(0, 5));
            IQpmLinkControl held = CfmInterface.Instance.ReadQpmCfmCtrlSettings(0, out _);
            Assert.Equal(QPMState.Measure, held.State);
            // The second argument of UnlockForSampling becomes the production-count target, 5
            // here.
            Assert.Equal(5u, held.ProdCountTarget);
        }
    }
}
