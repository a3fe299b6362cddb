/*
 * Tests the device window's menu jobs. Each test gets a connected window from ConnectDeviceWindow,
 * signs in when the job needs it, and calls the window's handler directly, either as a public
 * member or through RunHandler or reflection. It then checks the effect on the channel, the
 * device's read-back, the saved registry or a dialog's controls. Modal dialogs are handled by
 * WinForms timers that tick while the modal loop runs: AnswerMessageBoxes answers message boxes,
 * and other tests read and close their own dialog inside a tick. Each timer is started before the
 * blocking call, because that call returns only once its dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Talrenix.Cfm.Controls;
using Talrenix.Cfm.Imaging;
using Talrenix.Cfm.Library;
using Talrenix.Cfm.Protocol;
using Xunit;

namespace ForceView.Tests
{
    /// <summary>
    /// The device window's menu jobs, each through the window's own handler on a connected stand-in.
    /// </summary>
    public partial class ForceViewTests
    {
        /// <summary>
        /// Gives every message box shown while the timer runs the answer; dispose the timer to stop.
        /// </summary>
        private static System.Windows.Forms.Timer AnswerMessageBoxes(DialogResult answer)
        {
            // Ticks every 100 ms on the UI thread. Message boxes are found by the type name string
            // "MessageBoxForm", and setting DialogResult on a modal form closes it.
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 100 };
            t.Tick += (s, e) =>
            {
                // ToList takes a copy first, because closing a box changes Application.OpenForms
                // while it would be enumerated.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    box.DialogResult = answer;
            };
            t.Start();
            // The caller disposes the timer with using, which stops the ticks; a box shown after
            // that gets no answer.
            return t;
        }

        [Fact]
        public void ClearCountersRestartsTheChannelsCountsOnTheDevice()
        {
            DeviceForm df = ConnectDeviceWindow();
            CfmChannel channel = df.CurrentChannel;
            // A null response counts as 0; otherwise passes and both kinds of failure are summed.
            Func<ICurveResponse, uint> total = c => c == null ? 0 : c.CtrPass + c.CtrFailSigma + c.CtrFailGross;
            // Waiting for at least 3 crimps means a total of 1 seen later can only come after a
            // restart: for example, totals run 3, 4, then 1 once the counters are cleared.
            PumpUntil(() => total(channel.Memory.RunCurve) >= 3);
            List<uint> counts = new List<uint>();
            // Guarded by a lock because the test reads the list inside PumpUntil's condition.
            channel.ObjectParsed += (s, o) => { lock (counts) counts.Add(total(o as ICurveResponse)); };
            Assert.True(Program.SignInHandler("admin", CfmUser.AdminPassword));

            df.OnClearCountersCurrent(null, EventArgs.Empty);

            PumpUntil(() => { lock (counts) return counts.Contains(1); });
        }

        [Fact]
        public void FullFactoryDefaultsRestoreAChangedChannelSetting()
        {
            DeviceForm df = ConnectDeviceWindow();
            CfmChannel channel = df.CurrentChannel;
            IChannelSettings cs = channel.Memory.ChannelSettings.Clone();
            cs.LearnTolerance = 77;
            // The read-back of 77 shows the change reached the device before the reset, so the
            // later asserts prove the reset undid it.
            Assert.True(df.CurrentModel.Write(cs));
            Assert.Equal(77u, channel.ReadChannelSettings().LearnTolerance);
            Assert.True(Program.SignInHandler("admin", CfmUser.AdminPassword));

            using (AnswerMessageBoxes(DialogResult.Yes))
                Assert.True(df.ResetToDefaults("010", EventArgs.Empty));

            // Checks both the channel's memory copy and a fresh read from the device.
            Assert.Equal(ChannelSettings.Default.LearnTolerance, channel.Memory.ChannelSettings.LearnTolerance);
            Assert.Equal(ChannelSettings.Default.LearnTolerance, channel.ReadChannelSettings().LearnTolerance);
        }

        [Fact]
        public void ClearedCalibrationLeavesTheOneChannelUncalibrated()
        {
            DeviceForm df = ConnectDeviceWindow(1);
            // Marks the channel calibrated so the clear has something to undo.
            df.CurrentChannel.IsCalibrated = true;
            Assert.True(Program.SignInHandler("calibrate", CfmUser.CalibPassword));
            // The private InitShowDialog binds the settings form to this model and channel index 0
            // without showing it.
            typeof(SettingsForm).GetMethod("InitShowDialog", Private).Invoke(Program.SettingsForm, new object[] { df.CurrentModel, 0 });

            using (AnswerMessageBoxes(DialogResult.Yes))
                Assert.True((bool)typeof(SettingsForm).GetMethod("OnLoginToClearCalibration", Private).Invoke(Program.SettingsForm, null));

            Assert.False(df.CurrentChannel.IsCalibrated);
        }

        [Fact]
        public void VerificationRegionMovedOnTheCurveIsWrittenAsItsLevel()
        {
            DeviceForm df = ConnectDeviceWindow();
            CfmChannel channel = df.CurrentChannel;
            CurveImage image = channel.CurveImage;
            // Regions can only be placed on the learn curve, so the test waits for it.
            PumpUntil(() => image.LearnCurve != null);
            Assert.True(Program.SignInHandler("admin", CfmUser.AdminPassword));
            // The context-menu item tagged "VR2" picks which region the next press moves.
            image.ContextMenuStrip.Items.OfType<ToolStripMenuItem>().Single(i => (string)i.Tag == "VR2").PerformClick();
            // the window is not on screen (its main window is not shown): the image is drawn by hand
            image.DrawToBitmap(new Bitmap(image.Width, image.Height), image.ClientRectangle);
            ICurveResponse learn = image.LearnCurve;
            // the left button pressed over the learn curve halfway between VR2's and VR3's locations
            Action<int> press = at => typeof(Control).GetMethod("OnMouseDown", Private).Invoke(image, new object[] { new MouseEventArgs(MouseButtons.Left, 1,
                ((CurveImageState)image.State).LearnData.Points[at].X, 10, 0) });
            // The level is the curve's value at the placed location as a rounded percentage of the
            // target peak: Data 600 with TargPeakRaw 1200 gives 50.
            Func<int> levelPut = () => (int)Math.Round(learn.Data[image.RegionLocation] * 100f / learn.TargPeakRaw);
            // The midpoint between VR2's and VR3's locations, so the new level should fall between
            // the two regions.
            int put = (learn.VrLoc2 + learn.VrLoc3) / 2;
            press(put);
            Assert.NotEqual(learn.VrLoc2, image.RegionLocation);
            // A reset puts RegionLocation back to -1, the "nothing placed" value checked next.
            RunHandler(df, "OnRegionReset");
            Assert.Equal(-1, image.RegionLocation);
            // a region not put keeps the channel's value, wherever the shown learn curve has it; one put on its shown start does not
            IChannelSettings held = channel.Memory.ChannelSettings.Clone();
            held.VRegion2 = (ushort)(held.VRegion1 + 1);
            CfmOps.FindVRValue2(channel, held);
            Assert.Equal(held.VRegion1 + 1, held.VRegion2);
            // A press on VR2's own shown start still counts as placed, so the value now comes from
            // the curve.
            press(learn.VrLoc2);
            CfmOps.FindVRValue2(channel, held);
            Assert.Equal(levelPut(), held.VRegion2);
            press(put);
            int level = levelPut();
            ToolTip tips = TerminalValidationTests.Field<ToolTip>(df, "_tooltip");
            Button accept = image.Controls.OfType<Button>().Single(b => tips.GetToolTip(b) == CfmOps.RM.GetString("DF_RegionsAccept"));
            // the button's own handler: a click would not reach the window off screen
            RunHandler(df, "OnRegionAccept", accept);

            // Waits until the device itself reports the level, not just the window.
            PumpUntil(() => channel.ReadChannelSettings().VRegion2 == level);
            IChannelSettings cs = channel.ReadChannelSettings();
            // The accepted level lies strictly between the first and third regions' levels.
            Assert.InRange(level, cs.VRegion1 + 1, cs.VRegion3 - 1);
            Assert.False(image.ShowVR2);
        }

        [Fact]
        public void RenamedChannelIsSavedAndNamesItsTab()
        {
            DeviceForm df = ConnectDeviceWindow();
            CfmChannel channel = df.CurrentChannel;
            // The tick disposes the timer before acting, so the dialog is filled only once. The
            // name is padded with spaces, and the asserts expect it trimmed.
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 100 };
            t.Tick += (s, e) =>
            {
                NameForm dialog = Application.OpenForms.OfType<NameForm>().FirstOrDefault();
                if (dialog == null)
                    return;
                t.Dispose();
                dialog.Controls.Find("_txtName", true).Single().Text = " Press 7 ";
                ((IButtonControl)dialog.AcceptButton).PerformClick();
            };
            t.Start();

            Program.EditName(channel);

            Assert.Equal("Press 7", channel.Registry.Name);
            // A new registry reloaded from storage shows the name was saved, not only held in
            // memory.
            CfmRegistry saved = new CfmRegistry(df.CurrentModel.Id);
            saved.Reload();
            Assert.Equal("Press 7", saved.ChannelSettings[channel.Number - 1].Name);
            TabControl tabs = TerminalValidationTests.Field<TabControl>(df, "_tabChannels");
            // The tab is found through the ChannelControl in its Tag, so a renamed tab of another
            // channel cannot match.
            PumpUntil(() => tabs.TabPages.Cast<TabPage>().Any(p => (p.Tag as ChannelControl)?.CfmChannel == channel && p.Text == "Press 7"));
        }

        [Fact]
        public void DisconnectTakesTheDeviceOffline()
        {
            DeviceForm df = ConnectDeviceWindow();
            CfmDeviceModel model = df.CurrentModel;
            Assert.True(Program.SignInHandler("admin", CfmUser.AdminPassword));

            // On a connected device this handler disconnects, after the Yes answer confirms.
            using (AnswerMessageBoxes(DialogResult.Yes))
                RunHandler(df, "OnDeviceConnect");

            PumpUntil(() => !model.Connected);
            ToolStripItem connect = TerminalValidationTests.Field<ToolStripItem>(df, "_tsConnectDevice");
            // After disconnecting, the toolbar item's text goes back to the connect text.
            PumpUntil(() => connect.Text.StartsWith(Program.RM.GetString("SC_Connect")));
        }

        [Fact]
        public void RemoveDeviceDeletesItsRegistryFile()
        {
            DeviceForm df = ConnectDeviceWindow();
            CfmDeviceModel model = df.CurrentModel;
            // Saved first so a registry file exists, with the 2 channels asserted next.
            model.Registry.Save();
            Func<int> savedChannels = () =>
            {
                CfmRegistry saved = new CfmRegistry(model.Id);
                saved.Reload();
                return saved.ChannelSettings.Count;
            };
            Assert.Equal(2, savedChannels());
            Assert.True(Program.SignInHandler("admin", CfmUser.AdminPassword));

            using (AnswerMessageBoxes(DialogResult.Yes))
                RunHandler(df, "OnRemoveDevice");

            // After removal, reloading finds no channel settings, and the window has been
            // disposed.
            Assert.Equal(0, savedChannels());
            Assert.True(df.IsDisposed);
        }

        [Fact]
        public void AutoLogStartedOnConnectRecordsThePushedCrimps()
        {
            // Set before connecting, because the log this test reads is started on connect.
            Program.Settings.DisableAutoLog = false;
            DeviceForm df = ConnectDeviceWindow(2);
            CfmChannel channel = df.ChannelControls[0].CfmChannel;

            string path = Path.Combine(Program.Settings.AutoLogFolderPath, channel.GetLogFileName(2));
            // Waits for a first record, then for a later one, showing that crimps keep being
            // recorded.
            PumpUntil(() => File.Exists(path) && CfmDbLog.Count(path) >= 1);
            int first = CfmDbLog.Count(path);
            PumpUntil(() => CfmDbLog.Count(path) > first);
        }

        [Fact]
        public void HeadroomShowsEachChannelsLearnedPeakFromTheDevice()
        {
            DeviceForm df = ConnectDeviceWindow();
            // The headroom figures come from each channel's curve data, so all channels must have
            // a run curve first.
            PumpUntil(() => df.CurrentModel.Channels.All(c => c.Memory.RunCurve != null));
            // Stays null if the dialog never opens, which makes the assert fail.
            string[] learned = null;
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 100 };
            t.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.OfType<ForceView.Forms.FormHeadroom>().FirstOrDefault();
                if (dialog == null)
                    return;
                t.Dispose();
                learned = dialog.Controls.OfType<ForceView.Controls.Headroom>().Select(h => h.Controls.Find("_lblLeanPeak", true).Single().Text).ToArray();
                dialog.Close();
            };
            t.Start();

            RunHandler(df, "OnShowHeadroom");

            // the stand-in's learned targets: 1000 + 200 per channel number
            Assert.Equal(new[] { "1200Lbs", "1400Lbs" }, learned);
        }

        [Fact]
        public void HardwareStatusLightsTheConnectedSensors()
        {
            DeviceForm df = ConnectDeviceWindow();
            Color[] sensors = null;
            // The sensor lights can be hidden until the status arrives, so the tick waits up to 20
            // s for the first one to show, then reads them anyway.
            DateTime deadline = DateTime.Now.AddSeconds(20);
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 100 };
            t.Tick += (s, e) =>
            {
                HardwareForm dialog = Application.OpenForms.OfType<HardwareForm>().FirstOrDefault();
                if (dialog == null)
                    return;
                Control[] lights = TerminalValidationTests.Field<Control[]>(dialog.Controls.OfType<BaseHardwareControl>().Single(), "_sensors");
                if (!lights[0].Visible && DateTime.Now < deadline)
                    return;
                t.Dispose();
                sensors = lights.Where(l => l.Visible).Select(l => l.BackColor).ToArray();
                dialog.Close();
            };
            t.Start();

            RunHandler(df, "OnHardwareStatus");

            // Both visible sensors must be lit SpringGreen.
            Assert.Equal(new[] { Color.SpringGreen, Color.SpringGreen }, sensors);
        }
    }
}
