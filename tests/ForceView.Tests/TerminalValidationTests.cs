/*
 * Drives a terminal validation study end to end and checks its numbers. RecordedStudy is built
 * once for the class. Its static constructor sets the culture, catalogue and user, and saves a
 * last-study Validation with small sample counts. Its constructor then connects a CfmDeviceModel
 * to a Device, clicks the study window through learning and five steps, and keeps the steps, the
 * report state and the logged entries. TerminalValidationTests checks that record and reopens its
 * log in file view through OpenLoggedStudy, using Field, Find, Click and PumpUntil to reach
 * private fields and controls while pumping messages. TerminalValidationStatisticsTests feeds
 * hand-built curve frames into single steps and checks the arithmetic.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CfmDeviceStandIn;
using Talrenix.Cfm.Library;
using Talrenix.Cfm.Protocol;
using Talrenix.Cfm.TerminalValidation;
using Talrenix.Cfm.TerminalValidation.Controls;
using Talrenix.Communications;
using Talrenix.Communications.Logging;
using Talrenix.Utilities;
using Func = System.Func<bool>;
using Xunit;
using static Talrenix.Cfm.TerminalValidation.TermProcess;

namespace ForceView.Tests
{
    /// <summary>
    /// A terminal validation study run live on channel 1 of the device stand-in, as ForceView starts it (Tools >
    /// Terminal Validation Process with the channel's device window active): the study's validation log is what
    /// the offline tests review.
    /// </summary>
    public class RecordedStudy
    {
        /// <summary>
        /// One folder per test process, created in the static constructor and deleted with its
        /// contents at process exit. The study log and the report PDF are written here.
        /// </summary>
        public static readonly string StartupDir = Path.Combine(Path.GetTempPath(), "fvtmv-" + Guid.NewGuid().ToString("N"));
        public readonly string LogPath = Path.Combine(StartupDir, "study.fvdb");
        /// <summary>
        /// Taken from the item tags of the step list in list order, so a Process value cast to int
        /// indexes them.
        /// </summary>
        public readonly List<TermProcess> Steps;
        public readonly bool ReportButtonEnabled;
        public readonly Form StatsDialog;
        public readonly List<CfmLogEntry> Logged;
        public readonly int LearnTarget;

        /// <summary>
        /// Runs before the first RecordedStudy is built, and so before the first test of
        /// TerminalValidationTests.
        /// </summary>
        static RecordedStudy()
        {
            ResourceManager.CultureInfo = CultureInfo.GetCultureInfo(9);
            CfmOps.RM = new DbResourceManager(Path.Combine(Path.GetDirectoryName(typeof(RecordedStudy).Assembly.Location), "language.db"));
            Directory.CreateDirectory(StartupDir);
            CfmUser.CurrentUser = new CfmUser();
            AppDomain.CurrentDomain.ProcessExit += (s, e) => Directory.Delete(StartupDir, true);
            // The last study's application information: small sample counts.
            var last = new Validation();
            last.ApplicationInfo.CountsEmpty = 2;
            last.ApplicationInfo.CountsGood = 4;
            last.ApplicationInfo.CountsMissing = 2;
            last.ApplicationInfo.CountsInsul = 2;
            last.ApplicationInfo.CompanyName = "Test Works";
            last.Save(Path.Combine(last.DirPath, last.DefaultFile));
        }

        public RecordedStudy()
        {
            // Everything is built and torn down inside this constructor. Only the recorded fields
            // outlive the device.
            using (var device = new Device(0, 2) { PushInterval = 150 })
            using (var main = new Form())
            {
                device.Start();
                var model = new CfmDeviceModel(900);
                var online = new ManualResetEventSlim();
                var states = new List<string>();
                // Every state change is kept so that a failed wait reports the sequence the model
                // went through.
                model.ConnectionStateChanged += (s, e) => { states.Add(e.ConnectionState + "/" + e.ConnectError); if (e.ConnectionState == ConnectionState.Online) online.Set(); };
                model.ConnectionArgs = new ConnectEventArgs(ConnectionType.Ethernet, new ConnectionInfo(IPAddress.Loopback, device.Port, null), false);
                Assert.True(online.Wait(10000), "the model did not come online: " + string.Join(",", states) + model.ConnError);
                // Reading Handle creates main's window handle before main is handed over as
                // CfmOps.Control.
                IntPtr h = main.Handle;
                CfmOps.Control = main;
                try
                {
                    CfmChannel channel = model.Channels[0];
                    // What the device window reads on connecting.
                    model.ReadDeviceSettings();
                    channel.ReadChannelSettings();
                    FormValidation form = TerminalValidationTests.OpenStudy(channel);
                    model.IsTermValidation = true;
                    // CfmDeviceModel.ValidationLogStart, whose header asks the entry assembly (none in the test host).
                    var log = new CfmDbLog(model, string.Empty) { Path = LogPath };
                    log.LogHeaderObject.DateStamp = DateTime.Now.ToString("yyyy-MMM-dd h:mm tt");
                    log.LogHeaderObject.ProductID = model.ProductID.ToString();
                    log.LogHeaderObject.FirmwareVersion = model.FirmwareVersion;
                    log.LogHeaderObject.SoftwareVersion = "1.0";
                    log.Start();
                    log.WriteHeader();
                    // Attaching the log here lets ValidationLogStop end it later, after which the
                    // entries are read back from LogPath.
                    model._logValidation = log;
                    form.Show();
                    var list = TerminalValidationTests.Field<ListView>(form, "_lstViewSteps");
                    Steps = list.Items.Cast<ListViewItem>().Select(i => (TermProcess)i.Tag).ToList();

                    TerminalValidationTests.Click(form, "_cmdLearn");
                    // The learn step must finish first. Its LearnPeak is the value the offline
                    // review must reproduce.
                    TerminalValidationTests.PumpUntil(() => Steps[0].IsComplete, "the learn step did not complete");
                    LearnTarget = Steps[0].LearnPeak;
                    // Steps 0 to 4 each wait for completion before Proceed is clicked. The lambda
                    // reads the loop variable within the same pass, so it sees the current step.
                    for (int step = 0; step < 5; step++)
                    {
                        TerminalValidationTests.PumpUntil(() => Steps[step].IsComplete, "step " + step + " did not complete");
                        TerminalValidationTests.Click(form, "_cmdProceed");
                    }
                    // After five Proceeds the window must be on CreateReport.
                    Assert.Equal(Process.CreateReport, TerminalValidationTests.Field<Process>(form, "_currentStep"));
                    var report = TerminalValidationTests.Field<CreateReport>(form, "_ctrlReport");
                    // The button is matched on the catalogue text for tmv_ViewReport, so this
                    // relies on the catalogue loaded in the static constructor.
                    ReportButtonEnabled = TerminalValidationTests.Find(report, b => b is Button && b.Enabled && b.Text == CfmOps.RM.GetString("tmv_ViewReport")) != null;
                    TerminalValidationTests.Click(report, b => b is Button && b.Text == CfmOps.RM.GetString("tmv_ViewReport"));
                    // The statistics window opened by View Report is kept for the tests and closed
                    // at once. The ?. covers a null result.
                    StatsDialog = report.GetStatisticDialog();
                    StatsDialog?.Close();
                    model.ValidationLogStop();
                    form.Close();
                    form.Dispose();
                    // LogPath already ends in .fvdb, so ChangeExtension gives the same file.
                    Logged = CfmLogger.Read(Path.ChangeExtension(LogPath, ".fvdb"), true, out LogHeader header, out int max);
                }
                finally
                {
                    // Runs even when an assertion above throws, so the shared CfmOps.Control is
                    // cleared and does not point at the disposed form.
                    CfmOps.Control = null;
                    model.ConnectionArgs = null;
                    model.Dispose();
                }
            }
        }
    }

    public class TerminalValidationTests : IClassFixture<RecordedStudy>
    {
        private readonly RecordedStudy _study;

        public TerminalValidationTests(RecordedStudy study)
        {
            _study = study;
        }

        internal static T Field<T>(object o, string name)
        {
            // Looks up a non-public instance field on the object's runtime type, so private fields
            // of base classes are not found. A wrong name makes GetField return null and the call
            // throw NullReferenceException, and the cast throws if T does not fit.
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        /// <summary>
        /// Depth-first: each control is tested before its children, and a whole subtree is searched
        /// before the next sibling. Returns null when nothing matches.
        /// </summary>
        internal static Control Find(Control root, System.Func<Control, bool> match)
        {
            foreach (Control c in root.Controls)
            {
                if (match(c))
                    return c;
                Control found = Find(c, match);
                if (found != null)
                    return found;
            }
            return null;
        }

        internal static void Click(Control root, string name)
        {
            // Only a visible control with that name counts. A hidden one with the same name is
            // passed over while the wait goes on.
            Click(root, c => c.Name == name && c.Visible);
        }

        internal static void Click(Control root, System.Func<Control, bool> match)
        {
            Control button = null;
            // The match is retried while messages are pumped, up to PumpUntil's default 20 s. The
            // assignment inside the lambda keeps the control it found.
            PumpUntil(() => (button = Find(root, match)) != null, "no button to click");
            ((Button)button).PerformClick();
            // Lets messages posted by the click handler run before the caller looks again.
            Application.DoEvents();
        }

        internal static void PumpUntil(Func done, string message, int ms = 20000)
        {
            // The deadline comes from the local clock. done is checked before the deadline, so a
            // condition that is already true returns at once.
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (!done())
            {
                // Fails with message only after the deadline has passed while done is still false.
                // Otherwise it pumps messages and sleeps 10 ms.
                Assert.True(DateTime.Now < end, message);
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// A study window as ForceView opens it; the application information dialog is confirmed as shown.
        /// </summary>
        internal static FormValidation OpenStudy(CfmChannel channel)
        {
            // A Windows Forms timer ticks on this thread, including inside the message loop of a
            // dialog shown while FormValidation is constructed. That is where it confirms the
            // application information dialog, and the end of the using block disposes the timer
            // and stops it.
            using (var confirm = new System.Windows.Forms.Timer { Interval = 50 })
            {
                confirm.Tick += (s, e) =>
                {
                    FormAppInfo dlg = FormValidation.GetAppInfoDialog();
                    if (dlg != null && dlg.Visible)
                        dlg.DialogResult = DialogResult.OK;
                };
                confirm.Start();
                var form = new FormValidation(channel);
                Assert.NotEqual(DialogResult.Abort, form.DialogResult);
                return form;
            }
        }

        /// <summary>
        /// A study window in file view with the recorded study's log loaded, as File > Open Log File does.
        /// </summary>
        private FormValidation OpenLoggedStudy()
        {
            // Opened with no channel, as for reviewing a file.
            FormValidation form = OpenStudy(null);
            form.Show();
            bool loaded = false;
            // Subscribed before LogOpen starts, so a fast load cannot finish unseen.
            form.LogFileValidationComplete += (path, entries) => loaded = true;
            // File > Open Log File. The loader reports back through the thread's context, and Mono posts a WinForms
            // context's work to the thread that first made one (not this test's): here it reports on a pool thread,
            // and the window marshals its work to its own thread.
            SynchronizationContext.SetSynchronizationContext(null);
            CfmOps.LogOpen(form, _study.LogPath, null, default(OpenLogFlags));
            PumpUntil(() => loaded, "the log was not loaded");
            CreateReport report = Field<CreateReport>(form, "_ctrlReport");
            // Loading counts as done only once the report's statistics dialog also exists, since
            // the chart and PDF tests read it.
            PumpUntil(() => report.GetStatisticDialog() != null, "no statistics window");
            return form;
        }

        /// <summary>
        /// Whether an image holds a pixel of the colour (text drawn in it).
        /// </summary>
        private static bool Shows(Bitmap image, Color color)
        {
            // Scans column by column and compares full ARGB values, alpha included. It stops at
            // the first pixel that matches.
            for (int x = 0; x < image.Width; x++)
                for (int y = 0; y < image.Height; y++)
                    if (image.GetPixel(x, y).ToArgb() == color.ToArgb())
                        return true;
            return false;
        }

        [Fact]
        public void ALiveStudyLearnsCollectsTheFourKindsOfCrimpsAndLogsThem()
        {
            // Only the first five steps are checked. The report step follows them.
            Assert.All(_study.Steps.Take(5), s => Assert.True(s.IsComplete));
            Assert.True(_study.LearnTarget > 0);
            Assert.True(_study.ReportButtonEnabled);
            Assert.NotNull(_study.StatsDialog);
            // Every counted sample is logged with its kind: 5 empty, 1 good, 3 missing strands, 4 high insulation.
            var classes = _study.Logged.GroupBy(e => e.ClassID).ToDictionary(g => g.Key, g => g.Count());
            // These counts equal the sample counts saved by the static constructor: 2 empty, 4
            // good, 2 missing, 2 insulation.
            Assert.Equal(2, classes[5]);
            Assert.Equal(4, classes[1]);
            Assert.Equal(2, classes[3]);
            Assert.Equal(2, classes[4]);
            // The good step's TotalSamples agrees with the 4 good entries in the log.
            Assert.Equal(4, _study.Steps[(int)Process.MakeGoodCrimps].TotalSamples);
        }

        [Fact]
        public void AStudyLogReviewedOfflineCountsItsSamplesPerStep()
        {
            FormValidation form = OpenLoggedStudy();
            try
            {
                // FileView confirms the window is reviewing a file rather than a device.
                Assert.Equal(ViewState.FileView, form.DataViewState);
                // The image panel must hold exactly one control: the statistics numbers panel.
                Assert.Same(form.LogFileStatNumbers, Field<Panel>(form, "_pnlImage").Controls.Cast<Control>().Single());
                // Texts of the first child of LogFileStatNumbers, in control order.
                var texts = form.LogFileStatNumbers.Controls[0].Controls.Cast<Control>().Select(c => c.Text).ToList();
                // Both figures on each side of the slash equal the study's count for that kind.
                Assert.Contains($"{CfmOps.RM.GetString("tmv_GoodCrimps")}: 4 / 4", texts);
                Assert.Contains($"{CfmOps.RM.GetString("tmv_EmptyCrimps")}: 2 / 2", texts);
                // The study's learn peak and headroom, as the live study had them (a study logs no learn rows).
                Assert.Contains($"{CfmOps.RM.GetString("tmv_LearnPeak")}: {_study.LearnTarget}", texts);
                // The headroom is recomputed from the log. It must be non-zero and match the live
                // study's value to 3 decimal places.
                float headroom = Field<List<TermProcess>>(form, "_listTermProcess")[(int)Process.MakeGoodCrimps].Headroom;
                Assert.NotEqual(0f, headroom);
                Assert.Equal(_study.Steps[(int)Process.MakeGoodCrimps].Headroom, headroom, 3);
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void TheStatisticsWindowShowsTheStudysChartsAndResults()
        {
            FormValidation form = OpenLoggedStudy();
            try
            {
                // The cast fails if the statistics dialog is some other form type.
                var rep = (FormValidationRep)Field<CreateReport>(form, "_ctrlReport").GetStatisticDialog();
                Assert.True(rep.Visible);
                // Each of the four charts must have rendered an image.
                foreach (string viewer in new[] { "_chartViewerDistPeak", "_chartViewerScatterPeak", "_chartViewerDistCda", "_chartViewerScatterCda" })
                    Assert.NotNull(Field<ChartDirector.WinChartViewer>(rep, viewer).Image);
                string mean = Field<Label>(rep, "_lblMeanPeakGood").Text;
                Assert.StartsWith(CfmOps.RM.GetString("tmv_MeanPeak") + ": ", mean);
                // A mean text that is just 0 fails.
                Assert.NotEqual(CfmOps.RM.GetString("tmv_MeanPeak") + ": 0", mean);
                // The stand-in's empty crimps peak near the learned peak: the headroom is below the minimum, the study fails.
                Label verdict = Field<Label>(rep, "_lblPassFail");
                Assert.Equal("FAILED", verdict.Text);
                // The label is drawn into a bitmap, which is then searched for the dark red that
                // FAILED is drawn in.
                using (var shot = new Bitmap(verdict.Width, verdict.Height))
                {
                    verdict.DrawToBitmap(shot, new Rectangle(Point.Empty, shot.Size));
                    Assert.True(Shows(shot, Color.FromArgb(192, 0, 0)), "FAILED is not drawn");
                }
                // The results summary's headings and the legends' averages show on one whole line.
                foreach (string name in new[] { "_lblHeadroom", "_lblPeakDist", "_lblCdaCPK", "_lblMissStrands", "_lblInsulCrimps",
                    "_lblMeanPeakGood", "_lblMeanPeakEmpty", "_lblMeanPeakInsul", "_lblMeanPeakMissing",
                    "_lblMeanCDAGood", "_lblMeanCDAEmpty", "_lblMeanCDAInsul", "_lblMeanCDAMissing" })
                {
                    Label label = Field<Label>(rep, name);
                    // A label counts as whole when its width covers its preferred width and its
                    // height fits at least one font line. A cut-off heading fails and is reported
                    // by its field name.
                    Assert.True(label.Width >= label.PreferredWidth && label.Height >= label.Font.Height, name);
                }
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void TheReportIsWrittenAsASixPagePdf()
        {
            FormValidation form = OpenLoggedStudy();
            // Inside the per-process folder, so it is removed at process exit.
            string pdf = Path.Combine(RecordedStudy.StartupDir, "report.pdf");
            try
            {
                var rep = (FormValidationRep)Field<CreateReport>(form, "_ctrlReport").GetStatisticDialog();
                // What Print PDF does once the file is chosen; the opener may be missing here, its message is closed.
                using (var closer = new System.Windows.Forms.Timer { Interval = 100 })
                {
                    // Every 100 ms, closes any window whose type is named MessageBoxForm, so a
                    // message shown during generation cannot block the call.
                    closer.Tick += (s, e) =>
                    {
                        foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                            f.Close();
                    };
                    closer.Start();
                    try
                    {
                        // GenerateReport is private and is called through reflection with the
                        // chosen path. Reflection wraps whatever it throws in
                        // TargetInvocationException.
                        typeof(FormValidationRep).GetMethod("GenerateReport", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(rep, new object[] { pdf });
                    }
                    catch (TargetInvocationException)
                    {
                        // no desktop opener for the folder either
                    }
                }
                // Read as text, so the page dictionaries must be legible in the file for the count
                // to work.
                string text = File.ReadAllText(pdf);
                Assert.StartsWith("%PDF-", text);
                // The \b stops /Pages from matching, so only /Type /Page objects are counted, and
                // there must be six.
                Assert.Equal(6, System.Text.RegularExpressions.Regex.Matches(text, @"/Type\s*/Page\b").Count);
                // The images it carries: the results summary with its verdict, and a legend.
                using (var summary = new Bitmap(Path.Combine(Application.StartupPath, "tempResultsSumm.png")))
                    Assert.True(Shows(summary, Color.FromArgb(192, 0, 0)), "the results summary has no verdict");
                // The peak legend must contain SaddleBrown, which shows the image is not blank.
                using (var legend = new Bitmap(Path.Combine(Application.StartupPath, "tempLegendPeak.png")))
                    Assert.True(Shows(legend, Color.SaddleBrown), "the legend is blank");
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void TheOptimizerStaysLockedWithoutALicenceAndItsSearchImprovesTheSeparation()
        {
            FormValidation form = OpenLoggedStudy();
            try
            {
                // With no valid security key, both optimizer menu items stay disabled.
                Assert.False(form.IsSecurityKeyValid);
                Assert.False(Field<ToolStripMenuItem>(form, "_menuOptimizeAutoOpt").Enabled);
                Assert.False(Field<ToolStripMenuItem>(form, "_menuOptimizeManual").Enabled);

                // The code behind the gate: Perform Optimization, confirmed in its set-up dialog.
                using (var confirm = new System.Windows.Forms.Timer { Interval = 50 })
                {
                    // Confirms every open FormOptimizer, so the set-up dialog returns OK without a
                    // user.
                    confirm.Tick += (s, e) =>
                    {
                        foreach (FormOptimizer dlg in Application.OpenForms.OfType<FormOptimizer>().ToList())
                            dlg.DialogResult = DialogResult.OK;
                    };
                    confirm.Start();
                    // As for the log (OpenLoggedStudy): the search reports back on a pool thread, not through a
                    // WinForms context that the set-up dialog would install.
                    WindowsFormsSynchronizationContext.AutoInstall = false;
                    SynchronizationContext.SetSynchronizationContext(null);
                    // Because the menus are disabled, the private handler behind them is invoked
                    // directly with a null sender.
                    typeof(FormValidation).GetMethod("OnFindOptimumWeights", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
                }
                // Allows up to 60 s for the search. IsDataOptimized turns true when it has
                // finished.
                PumpUntil(() => form.IsDataOptimized, "the optimizer did not finish", 60000);
                WindowsFormsSynchronizationContext.AutoInstall = true;
                var best = Field<List<Weights>>(form, "_listBestWeights");
                // The search keeps exactly one best weight set.
                Assert.Single(best);
                // The optimized channel settings take that set's weight and region values.
                Assert.Equal(best[0].Weight1, form.ChanSettingsOptimized.Cda_L_Weight_R1);
                Assert.Equal(best[0].VRegion3, form.ChanSettingsOptimized.VRegion3);
                // The separation is the gap from the good crimps' upper 3-sigma edge to the nearer
                // of the two fault lower edges. For example, a good edge of 5.4 and fault edges of
                // 19 and 7.5 give 7.5 − 5.4 = 2.1.
                Assert.Equal(best[0].GoodPos3Sdv + best[0].Separation, Math.Min(best[0].HiInsulNeg3Sdv, best[0].MissingNeg3Sdv), 3);
                // Closes progress windows the search left open so they do not outlive the test.
                Application.OpenForms.OfType<FormProgress>().ToList().ForEach(f => f.Close());
            }
            finally
            {
                form.Close();
            }
        }
    }
}

namespace ForceView.Tests
{
    /// <summary>
    /// The peak and CDA statistics of a study's steps and the pass/fail rules the report rests on.
    /// </summary>
    public class TerminalValidationStatisticsTests
    {
        /// <summary>
        /// Loads the catalogue only if no other class has done so, because CfmOps.RM is a shared
        /// static.
        /// </summary>
        static TerminalValidationStatisticsTests()
        {
            if (CfmOps.RM == null)
                CfmOps.RM = new DbResourceManager(Path.Combine(Path.GetDirectoryName(typeof(RecordedStudy).Assembly.Location), "language.db"));
        }

        /// <summary>
        /// A run curve frame as the CFM sends it (BinaryCurveResponse's layout), carrying only its figures.
        /// </summary>
        private static ICurveResponse Crimp(int peak, int target, int cda, char index = '4', Mode mode = Mode.Run)
        {
            // The 72-byte frame sets only the header bytes, the index at byte 4, the frame length
            // at byte 7, the mode at byte 8 and four 16-bit values from byte 9. Every other byte
            // stays 0.
            byte[] f = new byte[72];
            f[0] = 0x02;
            f[1] = (byte)'C';
            f[2] = (byte)'F';
            f[3] = (byte)'0';
            f[4] = (byte)index;
            f[5] = (byte)'1';
            f[7] = (byte)f.Length;
            f[8] = (byte)mode;
            // Peak at byte 9, the target twice at bytes 11 and 13, and CDA at byte 15.
            foreach (var (at, v) in new[] { (9, peak), (11, target), (13, target), (15, cda) })
            {
                // High byte first: 1000 becomes 0x03, 0xE8. Values above 65535 lose their upper
                // bits.
                f[at] = (byte)(v >> 8);
                f[at + 1] = (byte)v;
            }
            return new BinaryCurveResponse(f);
        }

        private static TermProcess Step(Process step, params ICurveResponse[] crimps)
        {
            // GetProcessStatsPeak runs once over the added samples before any test asks for
            // statistics with its own arguments.
            var p = new TermProcess(step);
            p.CurveResponses.AddRange(crimps);
            p.GetProcessStatsPeak();
            return p;
        }

        [Fact]
        public void PeakStatisticsTakeOnlyRunSamplesAndRateTheGoodCrimpsAgainstTheToleranceBand()
        {
            // The last two frames differ from a counted one only in the index ('5') or the mode
            // (Learn), and both are left out.
            TermProcess good = Step(Process.MakeGoodCrimps, Crimp(990, 1000, 0), Crimp(1000, 1000, 0), Crimp(1010, 1000, 0),
                                    Crimp(5000, 1000, 0, '5'), Crimp(5000, 1000, 0, '4', Mode.Learn));
            StatsPeak stats = good.GetProcessStatsPeak(5);

            // Three samples remain: 990, 1000 and 1010, with a mean of 1000 and a population
            // deviation of about 8.165.
            Assert.Equal(3, stats.DataPeak.Length);
            Assert.Equal(1000f, stats.MeanPeak, 3);
            // population deviation: sqrt(200 / 3)
            Assert.Equal(Math.Sqrt(200.0 / 3), stats.StandardDev, 3);
            // 8.165 / 10 ≈ 0.8165.
            Assert.Equal(Math.Sqrt(200.0 / 3) / 10, stats.Distribution, 3);
            // band 950..1050 around the target: min(50, 50) / 3 sigma
            Assert.Equal(2.041f, stats.PeakCPK, 3);
        }

        [Fact]
        public void CdaStatisticsAreInTenthsAndTheCpkIsTheDistanceToTheLimit()
        {
            TermProcess good = Step(Process.MakeGoodCrimps, Crimp(1000, 1000, 20), Crimp(1000, 1000, 30), Crimp(1000, 1000, 40));
            // CdaLimit is set to 6 through reflection.
            good.StatsCdaObj.GetType().GetProperty("CdaLimit").SetValue(good.StatsCdaObj, 6f);
            StatsCda stats = good.GetProcessStatsCda();

            // Raw CDA values 20, 30 and 40 read as 2, 3 and 4. That gives a mean of 3 and a
            // population deviation of sqrt(2/3) ≈ 0.816.
            Assert.Equal(3f, stats.MeanCda, 3);
            Assert.Equal(Math.Sqrt(2.0 / 3), stats.StandardDev, 3);
            // (6 − 3) / (3 × 0.816) ≈ 1.225.
            Assert.Equal(3 / (3 * Math.Sqrt(2.0 / 3)), stats.CdaCPK, 3);
        }

        [Fact]
        public void GoodCrimpsPassOnlyWhenTheirUpperEdgeStaysBelowEveryFaultsLowerEdge()
        {
            // Peak and target are 1 throughout, so only the CDA figures matter here.
            StatsCda good = Step(Process.MakeGoodCrimps, Crimp(1, 1, 20), Crimp(1, 1, 30), Crimp(1, 1, 40)).GetProcessStatsCda();
            StatsCda missing = Step(Process.MakeMissingStrands, Crimp(1, 1, 200), Crimp(1, 1, 210)).GetProcessStatsCda();
            StatsCda insul = Step(Process.MakeInsulationCrimps, Crimp(1, 1, 50), Crimp(1, 1, 90)).GetProcessStatsCda();
            var list = new List<StatsCda> { good, missing, insul };

            // DetermineCDABellOverlap sets IsPass on each entry of the list in place.
            using (var rep = new FormValidationRep())
                rep.DetermineCDABellOverlap(list);

            // good ends at 3 + 3 * 0.82 = 5.4: the missing strands start at 20.5 - 1.5, the insulation at 7 - 6
            Assert.True(missing.IsPass);
            // The insulation edge at 1 lies below the good edge at 5.449, so both fail. The
            // missing strands' edge at 19 is clear of it.
            Assert.False(insul.IsPass);
            Assert.False(good.IsPass);
            // Here the result is 1 − 5.449 = −4.449, the gap from the good edge to the insulation
            // edge.
            Assert.Equal(1f - 5.449f, Talrenix.Cfm.TerminalValidation.Program.CalculateDelta(5.449f, 1f, 19f), 3);
        }

        [Fact]
        public void AFaultClassIsDetectedOnlyWhenEveryReadingIsAboveTheLimit()
        {
            var info = new Validation.Information();
            // The comparison is strict: 10.5 passes against a limit of 10, but a reading of
            // exactly 10 fails.
            Assert.True(info.IsCDAPass(10, new[] { 10.5f, 40f }));
            Assert.False(info.IsCDAPass(10, new[] { 10f, 40f }));
            // A distribution of 0 fails, while one equal to PeakDistMax passes.
            Assert.False(info.IsDistributionPass(0f));
            Assert.True(info.IsDistributionPass(info.PeakDistMax));
        }
    }
}
