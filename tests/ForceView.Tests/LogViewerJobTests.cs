using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Talrenix.Cfm.Library;
using Talrenix.Cfm.Protocol;
using Talrenix.Communications.Logging;
using Xunit;

namespace ForceView.Tests
{
    /// <summary>
    /// The learn jobs, the log viewer's jobs and Help ▸ About, one test each, through the handlers
    /// ForceView runs for them.
    /// </summary>
    public partial class ForceViewTests
    {
        /// <summary>
        /// Records the connected device's pushed crimps into a new log until it holds at least that many entries.
        /// </summary>
        private static string RecordLog(CfmDeviceModel model, int entries)
        {
            // The GUID name keeps each log apart in the shared start-up folder. PumpUntil waits
            // for the file to exist before counting its entries, and logging is stopped before the
            // path is returned.
            string path = Path.Combine(StartupDir, Guid.NewGuid().ToString("N") + ".fvdb");
            model.LogStart(path);
            PumpUntil(() => File.Exists(path) && CfmDbLog.Count(path) >= entries);
            model.LogStop(true);
            return path;
        }

        private static LogChannelControl FirstLogChannel(LogViewForm viewer)
        {
            // Single throws if the first channel tab holds no LogChannelControl or more than one.
            return Find<TabControl>(viewer, "_tabChannels").TabPages[0].Controls.OfType<LogChannelControl>().Single();
        }

        [Fact]
        public void LearnCurrentChannelShowsTheDevicesNewLearnCurve()
        {
            Assert.True(Program.SignInHandler("admin", CfmUser.AdminPassword));
            DeviceForm df = ConnectDeviceWindow();
            CfmChannel channel = df.CurrentChannel;
            // Waits for the channel's first learn curve, so the new one can be told apart from it.
            PumpUntil(() => channel.Memory.LearnCurve != null);
            ICurveResponse before = channel.Memory.LearnCurve;

            df.OnLearnCurrentChannel(null, EventArgs.Empty);

            // The new curve must be a different object from the earlier one. It must also be the
            // one the curve image shows, and it must belong to this channel.
            PumpUntil(() => channel.CurveImage.LearnCurve != null && channel.CurveImage.LearnCurve != before);
            Assert.Same(channel.Memory.LearnCurve, channel.CurveImage.LearnCurve);
            Assert.Equal(channel.Number, channel.Memory.LearnCurve.Channel);
        }

        [Fact]
        public void PopupLearnButtonLearnsItsChannel()
        {
            Assert.True(Program.SignInHandler("admin", CfmUser.AdminPassword));
            DeviceForm df = ConnectDeviceWindow();
            CfmChannel channel = df.ChannelControls[1].CfmChannel;
            PumpUntil(() => channel.Memory.LearnCurve != null);
            ICurveResponse before = channel.Memory.LearnCurve;
            // All popups are shown so the second channel control's popup can be reached, and they
            // are hidden again at the end.
            Program.ShowAllPopups(true);
            MiniView popup = (MiniView)df.ChannelControls[1].PopupForm.PopupControl;

            Find<Button>(popup, "_btnLearn").PerformClick();

            PumpUntil(() => channel.Memory.LearnCurve != before);
            Assert.Equal(channel.Number, channel.Memory.LearnCurve.Channel);
            Program.ShowAllPopups(false);
        }

        [Fact]
        public void GoToRecordInTheLogViewerShowsThatEntry()
        {
            DeviceForm df = ConnectDeviceWindow();
            string path = RecordLog(df.CurrentModel, 6);

            using (LogViewForm viewer = Program.ShowLogViewer(path, null, null, FormWindowState.Normal))
            {
                LogChannelControl log = FirstLogChannel(viewer);
                CfmLogEntry third = log.CfmChannel.LoggedEntries[2];
                // The Go To dialog is answered ahead of time: record-ID mode, the third entry's
                // id, then OK.
                AnswerWhenShown<LogGotoForm>(f =>
                {
                    Find<RadioButton>(f, "_radByRecID").Checked = true;
                    Find<TextBox>(f, "_txtRecID").Text = third.Id.ToString();
                    Find<Button>(f, "_btnOK").PerformClick();
                });

                RunHandler(log, "OnGotoEntry");

                // The count label shows that record id, and the curve image shows that entry's run
                // curve.
                Assert.Equal("RecID = " + third.Id, Find<Label>(log, "_lblLogCount").Text);
                Assert.Same(third.RunCurve, log.CfmChannel.CurveImage.RunCurve);
            }
        }

        [Fact]
        public void CommentEditedInTheLogViewerIsWrittenToTheLog()
        {
            DeviceForm df = ConnectDeviceWindow();
            string path = RecordLog(df.CurrentModel, 2);

            int id;
            using (LogViewForm viewer = Program.ShowLogViewer(path, null, null, FormWindowState.Normal))
            {
                LogChannelControl log = FirstLogChannel(viewer);
                id = log.CfmChannel.LoggedEntries[0].Id;
                TextBox comment = Find<TextBox>(log, "_txtComment");
                // as the user entering the field and typing
                typeof(Control).GetMethod("OnEnter", Private).Invoke(comment, new object[] { EventArgs.Empty });
                comment.Text = "re-crimped";
                // the viewer sits in the main window, which the tests don't show: the button is clicked, not performed
                typeof(Control).GetMethod("OnClick", Private).Invoke(Find<Button>(log, "_btnSet"), new object[] { EventArgs.Empty });
            }

            LogHeader header;
            int max;
            // The log is read back from the file after the viewer is closed, and the edited entry
            // is found by its id.
            Assert.Equal("re-crimped", CfmLogger.Read(path, true, out header, out max).Single(e => e.Id == id).Comment);
        }

        [Fact]
        public void ConfigInTheLogViewerShowsTheSettingsRecordedWithTheEntry()
        {
            DeviceForm df = ConnectDeviceWindow();
            IChannelSettings cs = df.CurrentModel.Channels[0].Memory.ChannelSettings.Clone();
            // The tolerance written as 77 is recorded with the logged entries and shown in the
            // settings dialog as 7.7, one tenth of the stored number.
            cs.LearnTolerance = 77;
            Assert.True(df.CurrentModel.Write(cs));
            string path = RecordLog(df.CurrentModel, 2);
            decimal shown = -1;

            using (LogViewForm viewer = Program.ShowLogViewer(path, null, null, FormWindowState.Normal))
            {
                AnswerWhenShown<SettingsForm>(f =>
                {
                    shown = Find<NumericUpDown>(f, "_numTolerance").Value;
                    f.Close();
                });

                RunHandler(viewer, "OnConfig");
            }

            Assert.Equal(7.7m, shown);
        }

        [Fact]
        public void MachineConfigurationInTheLogViewerShowsTheSettingsRecordedWithTheEntry()
        {
            DeviceForm df = ConnectDeviceWindow();
            CfmDeviceModel model = df.CurrentModel;
            IOutputSettings os = model.ReadOutputSettings().Clone();
            // LearnTimeout is 60 when logging starts and becomes 120 after at least two entries.
            // At least four more entries are then logged, so the log holds entries recorded under
            // each value.
            os.LearnTimeout = 60;
            Assert.True(model.Write(os));
            model.ReadOutputSettings();
            string path = Path.Combine(StartupDir, Guid.NewGuid().ToString("N") + ".fvdb");
            model.LogStart(path);
            PumpUntil(() => File.Exists(path) && CfmDbLog.Count(path) >= 2);
            os.LearnTimeout = 120;
            Assert.True(model.Write(os));
            model.ReadOutputSettings();
            int count = CfmDbLog.Count(path);
            PumpUntil(() => CfmDbLog.Count(path) >= count + 4);
            model.LogStop(true);
            List<decimal> shown = new List<decimal>();

            using (LogViewForm viewer = Program.ShowLogViewer(path, null, null, FormWindowState.Normal))
            {
                LogChannelControl first = FirstLogChannel(viewer);
                LogChannelControl second = Find<TabControl>(viewer, "_tabChannels").TabPages[1].Controls.OfType<LogChannelControl>().Single();
                // the second channel shown last, at an entry recorded after the change; the first at its first entry
                while (second.IncrementLog(false)) { }
                // The first dialog is opened before the first channel is moved and must show 60.
                // The first channel is then moved to its last entry, and the second dialog must
                // show 120.
                for (int i = 0; i < 2; i++)
                {
                    AnswerWhenShown<MachConfigForm>(f =>
                    {
                        shown.Add(Find<NumericUpDown>(f, "_numLearnTimeout").Value);
                        f.Close();
                    });
                    RunHandler(viewer, "OnConfigMachine");
                    while (first.IncrementLog(false)) { }
                }
            }

            Assert.Equal(new decimal[] { 60, 120 }, shown);
        }

        [Fact]
        public void ExportLogInTheLogViewerWritesTheChannelsEntriesToCsv()
        {
            DeviceForm df = ConnectDeviceWindow();
            string path = RecordLog(df.CurrentModel, 4);
            string csv = Path.ChangeExtension(path, ".csv");

            using (LogViewForm viewer = Program.ShowLogViewer(path, null, null, FormWindowState.Normal))
            {
                List<CfmLogEntry> logged = FirstLogChannel(viewer).CfmChannel.LoggedEntries;
                // The export dialog keeps its suggested path, expected to be the log path with
                // .csv; the message box that follows is answered OK.
                AnswerWhenShown<ExportCsvForm>(f => Find<Button>(f, "_btnExport").PerformClick());
                using (AnswerMessageBoxes(DialogResult.OK))
                    RunHandler(viewer, "OnExportLog");

                // Data rows are the quoted lines other than the "Record ID" header. Their first
                // column must list the channel's logged ids in order.
                string[] rows = File.ReadAllLines(csv).Where(l => l.StartsWith("\"") && !l.StartsWith("\"Record ID\"")).ToArray();
                Assert.Equal(logged.Select(e => "\"" + e.Id + "\""), rows.Select(r => r.Split(',')[0]));

                // a name typed over the suggested one is the file written
                string typed = Path.Combine(Path.GetDirectoryName(csv), "typed.csv");
                AnswerWhenShown<ExportCsvForm>(f =>
                {
                    Find<TextBox>(f, "_txtCsvPath").Text = Path.GetFileName(typed);
                    Find<Button>(f, "_btnExport").PerformClick();
                });
                using (AnswerMessageBoxes(DialogResult.OK))
                    RunHandler(viewer, "OnExportLog");
                // The two files must agree after their first three lines, showing that the typed
                // name received the same export.
                Assert.Equal(File.ReadAllLines(csv).Skip(3), File.ReadAllLines(typed).Skip(3));
            }
        }

        [Fact]
        public void AboutShowsTheActiveDevicesProductAndFirmwareAndTheProgramVersion()
        {
            // Mono has an active MDI child only in a shown main window; shown before any device is configured
            ShowMainWindow();
            DeviceForm df = ConnectDeviceWindow();
            IDeviceSettings ds = df.CurrentModel.Memory.DeviceSettings;
            string text = null;
            AnswerWhenShown<Talrenix.PcControls.AboutForm>(f =>
            {
                text = string.Join("\n", f.Controls.OfType<Label>().Select(l => l.Text));
                f.Close();
            });

            Program.MdiParent.OnHelpAbout(null, EventArgs.Empty);

            // The dialog's label texts are joined; the firmware is compared with its padding
            // trimmed.
            Assert.Contains(ds.ProductID.ToString(), text);
            Assert.Contains(ds.Firmware.Trim(), text);
            // the running program's version: 3.4.4.1 in ForceView.exe, the test host's here
            Assert.Contains("Version: " + Application.ProductVersion, text);
        }
    }
}
