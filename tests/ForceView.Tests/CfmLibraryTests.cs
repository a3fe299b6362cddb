/*
 * Checks the CFM library the way ForceView drives it. Most tests build a CfmDeviceModel, connect
 * it over loopback to a four-channel test device with a push interval of 200, and wait on events
 * with a 10 s limit. They then assert what reached the model's memory, channels, trends and files.
 * ConnectModel blocks until the model reports Online, and NextRunCurve blocks until a channel
 * parses its next run curve. Other tests read logs back and export them, open a CPM CSV export, or
 * check version parsing, failure messages and trend positions without a device. Dispose releases
 * the model before the device and the temporary folder.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using CfmDeviceStandIn;
using Talrenix.Cfm.Imaging;
using Talrenix.Cfm.Library;
using Talrenix.Cfm.Protocol;
using Talrenix.Communications;
using Talrenix.Communications.Logging;
using Talrenix.Utilities;
using Xunit;

namespace ForceView.Tests
{
    /// <summary>
    /// The CFM library as ForceView uses it: a CfmDeviceModel connected over Ethernet to the device stand-in.
    /// </summary>
    public class CfmLibraryTests : IDisposable
    {
        private const int Wait = 10000;
        /// <summary>
        /// Static and advanced with Interlocked, so every model built in this process gets a new
        /// ID.
        /// </summary>
        private static int _nextId = 100;

        private readonly Device _device = new Device(0, 4) { PushInterval = 200 };
        /// <summary>
        /// A fresh folder for each test instance, so logs and profiles never mix; Dispose removes
        /// it with its contents.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "fvcfmt-" + Guid.NewGuid().ToString("N"));
        private CfmDeviceModel _model;

        static CfmLibraryTests()
        {
            // As the program starts (the start-up folder is TestProcess's): the catalogue beside the exe, the
            // default user.
            ResourceManager.CultureInfo = CultureInfo.GetCultureInfo(9);
            // The static constructor runs once for the class, before any instance is built.
            CfmOps.RM = new DbResourceManager(Path.Combine(Path.GetDirectoryName(typeof(CfmLibraryTests).Assembly.Location), "language.db"));
            CfmUser.CurrentUser = new CfmUser();
        }

        public CfmLibraryTests()
        {
            Directory.CreateDirectory(_dir);
            _device.Start();
        }

        public void Dispose()
        {
            if (_model != null)
            {
                // The connection arguments are cleared before Dispose, in the same order the log
                // test uses before reading its file.
                _model.ConnectionArgs = null;
                _model.Dispose();
            }
            _device.Dispose();
            Directory.Delete(_dir, true);
        }

        /// <summary>
        /// A new device model pointed at the stand-in, once it is online.
        /// </summary>
        private CfmDeviceModel ConnectModel()
        {
            _model = new CfmDeviceModel(Interlocked.Increment(ref _nextId));
            var online = new ManualResetEventSlim();
            var states = new List<string>();
            // Every state change is recorded, so a timeout message shows how far the connection
            // got.
            _model.ConnectionStateChanged += (s, e) =>
            {
                states.Add(e.ConnectionState + "/" + e.ConnectError);
                if (e.ConnectionState == ConnectionState.Online)
                    online.Set();
            };
            // The handler is subscribed before the arguments are set, so the change to Online
            // cannot be missed.
            _model.ConnectionArgs = new ConnectEventArgs(ConnectionType.Ethernet, new ConnectionInfo(IPAddress.Loopback, _device.Port, null), false);
            Assert.True(online.Wait(Wait), "not online; states: " + string.Join(", ", states));
            return _model;
        }

        /// <summary>
        /// Waits until the channel has taken in the next pushed run curve (the event the mini view draws on).
        /// </summary>
        private static ICurveResponse NextRunCurve(CfmChannel channel)
        {
            var got = new ManualResetEventSlim();
            ICurveResponse curve = null;
            TypedEventHandler<object> handler = (s, value) =>
            {
                var crv = value as ICurveResponse;
                // '4' selects run curves; the IsSet check keeps the first one if more arrive
                // before the wait returns.
                if (crv != null && crv.MsgIndex == '4' && !got.IsSet)
                {
                    curve = crv;
                    got.Set();
                }
            };
            channel.ObjectParsedInvokedPopup += handler;
            try
            {
                Assert.True(got.Wait(Wait), "no run curve reached channel " + channel.Number);
            }
            finally
            {
                // Removed even after a timeout, so a later call never sees an old handler
                // overwrite its variable.
                channel.ObjectParsedInvokedPopup -= handler;
            }
            return curve;
        }

        [Fact]
        public void ConnectsOverEthernetAndReadsTheDeviceSettings()
        {
            CfmDeviceModel model = ConnectModel();

            Assert.True(model.Connected);
            Assert.Equal(4, model.ChannelCount);
            // known when Online is reported: the device window decides on it then (part manager, service menus)
            Assert.Equal(ProductId.CFM4103, model.ProductID);
            Assert.Equal("3.0.0", model.FirmwareVersion.Trim());
            // every channel's sensor is connected: no channel shows "NO SENSOR", every sensor lamp is green
            Assert.Equal(0xF, model.Memory.DeviceSettings.StatusSensors);
            // What the device window reads next, channel by channel.
            Assert.NotNull(model.ReadInputSettings());
            Assert.NotNull(model.ReadOutputSettings());
            foreach (CfmChannel channel in model.Channels)
            {
                Assert.Equal(Mode.Run, channel.ReadChannelSettings().Mode);
                Assert.NotNull(channel.ReadInterfaceSettings());
            }
            Assert.Equal(0x2F, model.ProtocolVersion);
        }

        [Fact]
        public void APushedRunCurveReachesTheChannelWithPeakCountersAndResult()
        {
            CfmChannel channel = ConnectModel().Channels[0];
            channel.ReadChannelSettings();

            ICurveResponse curve = NextRunCurve(channel);

            // The channel keeps the parsed object itself as its run curve.
            Assert.Same(curve, channel.Memory.RunCurve);
            Assert.Equal(curve.Data.Max(), curve.ActPeak);
            // The cycle count is the sum of the latest curve's pass counter and both failure
            // counters.
            Assert.Equal(curve.CtrPass + curve.CtrFailSigma + curve.CtrFailGross, channel.CycleCount);
            Assert.True(channel.MaxPeakValue >= curve.ActPeak && channel.MinPeakValue <= curve.ActPeak);
            IList<string> errors = ((CurveImageState)channel.CurveImage.State).ErrorMessages;
            // A passing curve shows no error messages, and a failing one shows at least one.
            Assert.Equal(curve.TestResult == TestResultType.Pass, errors.Count == 0);
            Talrenix.Imaging.TrendGraphReading reading = channel.GetTrendReadings().Last();
            // The trend's newest reading carries the CDA as Value1 and the peak in Other[0].
            Assert.Equal(curve.ActCda, reading.Value1);
            Assert.Equal(curve.ActPeak, reading.Other[0]);

            ICurveResponse next = NextRunCurve(channel);
            Assert.Equal(channel.CycleCount, next.CtrPass + next.CtrFailSigma + next.CtrFailGross);
            // The counters keep rising between pushed curves, so the next curve's total is larger.
            Assert.True(channel.CycleCount > curve.CtrPass + curve.CtrFailSigma + curve.CtrFailGross);
        }

        [Fact]
        public void AWrittenToleranceReadsBackAndDecidesTheNextCurvesResult()
        {
            CfmDeviceModel model = ConnectModel();
            CfmChannel channel = model.Channels[1];
            // Cloned, so the cached settings stay as they were until the read-back below.
            IChannelSettings cs = channel.ReadChannelSettings().Clone();
            cs.LearnTolerance = 0;

            Assert.True(model.Write(cs, channel.Number));
            // Reading back confirms that the device stored the value, not just the local copy.
            Assert.Equal(0u, channel.ReadChannelSettings().LearnTolerance);

            // No deviation is within a zero tolerance: the next curve is a gross CDA failure.
            ICurveResponse curve = NextRunCurve(channel);
            // A curve whose peak equals the target has no deviation to fail on, so the next curve
            // is taken.
            if (curve.ActPeak == curve.TargPeakScaled)
                curve = NextRunCurve(channel);
            Assert.Equal(TestResult.GrossCDA, curve.TestResult);
            Assert.Equal(new[] { "CDA Limit Failure" }, ((CurveImageState)channel.CurveImage.State).ErrorMessages);
        }

        [Fact]
        public void ARealtimeCaptureArrivesAfterItsStartAndAutoCalculatesATriggerLevelInPercent()
        {
            CfmDeviceModel model = ConnectModel();
            var packets = new List<RealtimePacketResponse>();
            var done = new ManualResetEventSlim();
            // As the realtime window: started (gain 2, 5 s, trigger 3.0 %), then listened to, each packet acknowledged.
            RealtimeInfoResponse info = model.SendRealtimeStart(1, 2, 5, 30);
            Assert.NotNull(info);
            TypedEventHandler<object> handler = (s, obj) =>
            {
                var packet = obj as RealtimePacketResponse;
                if (packet == null)
                    return;
                packets.Add(packet);
                // Each packet is acknowledged with the count it reports as remaining; a count of 0
                // marks the last packet.
                model.SendRealtimeAck(packet.SamplesRemaining);
                if (packet.SamplesRemaining == 0)
                    done.Set();
            };
            model.Connection.ObjectParsed += handler;
            try
            {
                Assert.True(done.Wait(Wait), "capture not complete: " + packets.Count + " packets");
            }
            finally
            {
                model.Connection.ObjectParsed -= handler;
                // The end command is sent on every path, including a timeout.
                model.SendRealtimeEnd();
            }
            // The window selects the gain back by this index: gain 2 stays chosen.
            Assert.Equal(1, info.GainLevel);

            ushort[] samples;
            int max;
            // The packets' samples are joined into one array; max is not checked.
            CfmOps.Convert(packets, out samples, out max);
            List<int> average;
            int trigger, pretrigger, duration;
            CurveExtract.AutoCalculate(samples, info, out average, out trigger, out pretrigger, out duration);
            // The trigger is a percentage, so it lies from 1 to 99; the pretrigger must fall
            // strictly inside the duration.
            Assert.InRange(trigger, 1, 99);
            Assert.InRange(pretrigger, 1, duration - 1);
        }

        [Fact]
        public void AHeldTrendsMarkerMovesOneSlotForEachNewCurve()
        {
            var tg = new Talrenix.Imaging.TrendGraph(new CfmTrendGraphState(), "CDA-L") { Size = new System.Drawing.Size(300, 120) };
            var state = (Talrenix.Imaging.TrendGraphState)tg.State;
            int count = state.Parameters.ReadingCount;
            // One reading per slot fills the graph before it is held; empty ChannelMemory
            // instances are enough for that.
            for (int i = 0; i < count; i++)
                CfmOps.AppendReading(new ChannelMemory(), new[] { tg });
            var bounds = new System.Drawing.Rectangle(0, 0, 300, 120);
            using (var bitmap = new System.Drawing.Bitmap(300, 120))
            {
                tg.DrawToBitmap(bitmap, bounds);
                state.IsHolding = true;
                // The marker is placed on the last slot while the display is held.
                state.Positions.LogLineReading = count - 1;

                // As a curve reaches the channel view: it flags the new curve and redraws the trend, then the
                // channel adds the curve's reading and the trend repaints.
                state.NewCurveData = true;
                // Drawn once with the new-curve flag set and again after the reading is added;
                // together the two paints must move the marker exactly once.
                tg.DrawToBitmap(bitmap, bounds);
                CfmOps.AppendReading(new ChannelMemory(), new[] { tg });
                tg.DrawToBitmap(bitmap, bounds);
            }

            // A held marker follows its reading as it scrolls, moving from count − 1 to count − 2
            // for one new curve.
            Assert.Equal(count - 2, state.Positions.LogLineReading);
        }

        [Fact]
        public void ADraggedCdaLimitBecomesTheSettingSentToTheDevice()
        {
            CfmDeviceModel model = ConnectModel();
            CfmChannel channel = model.Channels[0];
            uint before = channel.ReadChannelSettings().TolGcdaLimit;
            string name, value;
            IChannelSettings cs;

            // The dragged value 125 is reported as 12.5, so the setting is kept in tenths.
            CfmOps.GetDraggedHRNumbers(channel, new Talrenix.Imaging.DragEventArgs(true, (int)before, 125), out name, out value, out cs);

            Assert.Equal(channel.Trends[0].Title, name);
            Assert.Equal(12.5f, float.Parse(value));
            // Dragging only builds the new settings in cs; the channel's memory keeps the old
            // limit until Write sends them.
            Assert.Equal(before, channel.Memory.ChannelSettings.TolGcdaLimit);
            Assert.True(model.Write(cs));
            // The device now reads back 125, the 12.5 that was shown.
            Assert.Equal(125u, channel.ReadChannelSettings().TolGcdaLimit);
        }

        [Fact]
        public void ARecordedLogReadsBackAndExportsToCsv()
        {
            CfmDeviceModel model = ConnectModel();
            // As the device window does on connect: every channel's settings, which each log entry carries.
            foreach (CfmChannel c in model.Channels)
                c.ReadChannelSettings();
            CfmChannel channel = model.Channels[0];
            // The log name uses the library's own extension.
            string log = Path.Combine(_dir, "run" + CfmLogger.LogExtension);
            // only channel 1's learn curve is read, so the other channels' rows carry none
            Assert.True(channel.ReadCurve(Mode.Learn));

            model.LogStart(log);
            Assert.Equal(CfmLogState.Logging, model.State.LogState);
            NextRunCurve(channel);
            NextRunCurve(channel);
            ICurveResponse last = NextRunCurve(channel);
            model.LogStop(false);
            Assert.Equal(CfmLogState.Off, model.State.LogState);
            // The model is disposed before the file is read, and _model is cleared so Dispose does
            // not release it a second time.
            model.ConnectionArgs = null;
            model.Dispose();
            _model = null;

            LogHeader header;
            int maxRecs;
            List<CfmLogEntry> entries = CfmLogger.Read(log, true, out header, out maxRecs);
            // Only channel 1's rows are checked in detail, although other channels are logged too
            // while curves arrive.
            List<CfmLogEntry> channel1 = entries.Where(e => e.RunCurve.Channel == 1).ToList();
            // At least the three curves waited for; the upper bound allows for curves pushed
            // between the waits.
            Assert.InRange(channel1.Count, 3, 10);
            // The last curve seen is among those logged, matched by its counters.
            Assert.Contains(channel1, e => e.RunCurve.CtrPass + e.RunCurve.CtrFailGross == last.CtrPass + last.CtrFailGross);
            Assert.Equal(ProductId.CFM4103.ToString(), header.ProductID);
            Assert.Equal("3.0.0", header.FirmwareVersion.Trim());
            Assert.NotNull(channel1[0].ChannelSettings);
            Assert.All(channel1, e => Assert.Equal(1, e.LearnCurve.Channel));
            Assert.All(entries.Where(e => e.RunCurve.Channel != 1), e => Assert.Null(e.LearnCurve));

            // The validation window opens it in the background; the log viewer gets it when asked for.
            var opened = new ManualResetEventSlim();
            List<CfmLogEntry> viewed = null;
            CfmOps.OpenLogViewer viewer = (list, logPath, logHeader, state) =>
            {
                viewed = list;
                opened.Set();
            };
            CfmOps.CallLogViewer += viewer;
            try
            {
                // LogOpen works in the background and hands the entries to the CallLogViewer
                // handler; the null arguments are enough for this flag.
                CfmOps.LogOpen(null, log, null, OpenLogFlags.LogViewer);
                Assert.True(opened.Wait(Wait));
            }
            finally
            {
                CfmOps.CallLogViewer -= viewer;
                // The worker is disposed on every path, so no later test inherits it.
                CfmOps.DisposeBackgroundWorker();
            }
            // The viewer receives the same entries, in the same order.
            Assert.Equal(entries.Select(e => e.Id), viewed.Select(e => e.Id));

            string csv = Path.Combine(_dir, "run.csv");
            var exporter = new CfmLogExporter(log, csv, entries, header, null);
            var finished = new ManualResetEventSlim();
            bool success = false;
            exporter.Finished += (s, e) =>
            {
                // The exporter passes its success as the sender.
                success = (bool)s;
                finished.Set();
            };
            exporter.Start(true, false, 1, 0);
            Assert.True(finished.Wait(Wait));
            Assert.True(success);
            string[] lines = File.ReadAllLines(csv);
            Assert.Contains("Product ID: CFM4103", lines[0] + lines[1]);
            // The commas in the header row give the column count that every data row must match.
            int columns = lines.Single(l => l.StartsWith("\"Record ID\"")).Count(c => c == ',');
            string[] rows = lines.Where(l => l.StartsWith("\"") && !l.StartsWith("\"Record ID\"")).ToArray();
            // One exported row for each channel 1 entry.
            Assert.Equal(channel1.Count, rows.Length);
            Assert.All(rows, r => Assert.Equal(columns, r.Count(c => c == ',')));
            Assert.Contains("\"" + channel1[0].RunCurve.ActPeak + "\"", rows[0]);
        }

        [Fact]
        public void ACpmCsvLogOpensThroughTheDeviceModel()
        {
            string path = Path.Combine(_dir, "cpm.csv");
            // The column names of the CPM export; the row values below follow this order.
            string[] names = { "RECID", "MachID", "Date", "Comment", "PartNo", "ErrorClass", "Channel", "TotalPass", "TotalFail",
                "PassFail", "CDAL", "CDA", "ER1", "ER2", "ER3", "CR1L", "CR2L", "CR3L", "VR1", "VR2", "VR3", "VR4", "VR_0", "VRLoc1",
                "VRLoc2", "VRLoc3", "VRLoc4", "VR_100", "CMMEnable", "CME1", "CME2", "CME3", "SigmaEnabled", "SigmaLim", "R1Hi",
                "R1Lo", "R2Hi", "R2Lo", "R3Hi", "R3Lo", "Peak", "PeakTarg", "Mode", "Alignment", "Curve" };
            var lines = new List<string>
            {
                "CPM5000,2.1",
                "Log Export,1.4",
                "Date of export,3/5/2024,10:15 AM",
                string.Join(",", names)
            };
            // A curve of 40 samples, 0 to 4290 in steps of 110, appended after the named columns.
            string samples = string.Join(",", Enumerable.Range(0, 40).Select(i => (i * 110).ToString()));
            for (int id = 1; id <= 3; id++)
                lines.Add(string.Join(",", id, 7, "3/5/2024 10:0" + id + ":00 AM", id == 2 ? "" : "c" + id, "P-17", 0, 1, 10 + id, 1, 0, "12.5", "3.5",
                    1, 1, 1, 10, 10, 10, 20, 40, 60, 80, 5, 10, 15, 20, 25, 35, 0, 1, 1, 1, 0, 30, "1.5", "1.5", "2.5", "2.5", "3.5",
                    "3.5", 4400 + id * 44, 4400, 0, 5) + "," + samples);
            File.WriteAllLines(path, lines);

            // This model is never given connection arguments; it only opens the file.
            _model = new CfmDeviceModel(Interlocked.Increment(ref _nextId), true);
            CfmChannel[] channels;
            LogHeader header;
            int maxRecs;
            List<CfmLogEntry> entries = _model.LogOpen(path, null, CpmFiles.CPMCsvExt, -1, out maxRecs, out channels, out header);

            Assert.Equal(new[] { 1, 2, 3 }, entries.Select(e => e.Id));
            Assert.Equal("P-17", entries[0].PartNumber);
            // a blank comment keeps its column, and the fourth region is read into its own setting
            Assert.Equal("P-17", entries[1].PartNumber);
            Assert.Equal(80, entries[1].ChannelSettings.VRegion4);
            Assert.Equal(CpmFiles.CPM5000, header.ProductID);
            Assert.Equal("2.1", header.CPM5000Version);
            // Forces are stored in newtons and read in pounds (/4.4).
            Assert.Equal(1020, entries[1].RunCurve.ActPeak);
            Assert.Equal(40, entries[1].RunCurve.Data.Length);
            // Row 2's pass total: 10 + 2 = 12.
            Assert.Equal((uint)12, entries[1].RunCurve.CtrPass);
            // 12.5 is read as tenths: 125.
            Assert.Equal(125u, entries[0].ChannelSettings.TolGcdaLimit);
            // Opening a file puts the model into the Viewing log state.
            Assert.Equal(CfmLogState.Viewing, _model.State.LogState);
        }

        [Fact]
        public void VersionsCompareByTheirNumbersWhateverThePadding()
        {
            CfmOps.VersionDetail limit = CfmOps.ConvertVersionString("2.4.5");

            // 10 exceeds 5 as a number even though "10" sorts first as text; the trailing spaces
            // are ignored.
            Assert.True(CfmOps.CompareVersions(CfmOps.ConvertVersionString("2.4.10      "), limit) > 0);
            // A version with no third part ranks lower.
            Assert.True(CfmOps.CompareVersions(CfmOps.ConvertVersionString("2.4"), limit) < 0);
            // Surrounding spaces and a trailing .0 make no difference.
            Assert.Equal(0, CfmOps.CompareVersions(CfmOps.ConvertVersionString(" 2.4.5.0 "), limit));
            Assert.True(CfmOps.CompareVersions(CfmOps.ConvertVersionString("10.0.0"), CfmOps.ConvertVersionString("9.9.9")) > 0);
        }

        [Fact]
        public void EveryFailureFlagGivesItsOwnMessage()
        {
            Assert.Empty(CfmOps.GetErrorMessages(TestResult.None));
            // Sorted, because the order of the messages is not part of the check.
            Assert.Equal(new[] { "CDA Limit Failure", "CMM Sigma Failure", "Trigger Timeout" },
                CfmOps.GetErrorMessages(TestResult.GrossCDA | TestResult.TrigTimeout | TestResult.SigmaCMM).OrderBy(m => m));
        }

        [Fact]
        public void AProfileIsWrittenToTheChannelAndBadOnesAreRefused()
        {
            CfmDeviceModel model = ConnectModel();
            // Registers the model, so LoadProfile can also find it by ID below.
            AutoProfiler.Add(model);
            CfmChannel channel = model.Channels[2];
            IChannelSettings cs = channel.ReadChannelSettings().Clone();
            cs.LearnTolerance = 77;
            string profile = Path.Combine(_dir, "part.settings");
            // The profile holds this channel's settings with a learn tolerance of 77.
            Assert.True(CfmFiles.SaveSettings(profile, model.Memory.DeviceSettings.ProductID, new[] { cs }, model.Memory.DeviceSettings, new VersionInfo()));
            string garbage = Path.Combine(_dir, "garbage.settings");
            File.WriteAllText(garbage, "not a profile");

            // Channel 3 is Channels[2]; the load writes 77 to the device and records the path in
            // the channel's registry.
            Assert.Equal(AutoProfiler.LoadProfileError.None, AutoProfiler.LoadProfile(profile, model, 3, true));
            Assert.Equal(77u, channel.ReadChannelSettings().LearnTolerance);
            Assert.Equal(profile, channel.Registry.ProfilePath);

            Assert.Equal(AutoProfiler.LoadProfileError.FileNotFound, AutoProfiler.LoadProfile(profile + ".missing", model, 3, true));
            Assert.Equal(AutoProfiler.LoadProfileError.InvalidFile, AutoProfiler.LoadProfile(garbage, model, 3, true));
            // There is no channel 5 on a four-channel device.
            Assert.Equal(AutoProfiler.LoadProfileError.InvalidDevice, AutoProfiler.LoadProfile(profile, model, 5, true));
            // No model has the ID −1.
            Assert.Equal(AutoProfiler.LoadProfileError.InvalidDevice, AutoProfiler.LoadProfile(profile, -1, 1, true));
            // Loading by model ID reports NoError, not None.
            Assert.Equal(AutoProfiler.LoadProfileError.NoError, AutoProfiler.LoadProfile(profile, model.Id, 3, true));
        }

        [Fact]
        public void APartCopiedToAHydraulicUnitIsListedLoadedIntoTheChannelAndDeleted()
        {
            // Set before connecting, so the device reports the hydraulic product.
            _device.Product = ProductId.CFMHydraulic;
            CfmDeviceModel model = ConnectModel();
            // as the device window decides on connecting
            model.IsCfmPartManagerSupported = model.ProductID == ProductId.CFMHydraulic && model.ProtocolVersion >= 44;
            CfmChannel channel = model.Channels[0];
            IChannelSettings cs = channel.ReadChannelSettings().Clone();
            cs.LearnTolerance = 77;
            string profile = Path.Combine(_dir, "Crimp-7.settings");
            Assert.True(CfmFiles.SaveSettings(profile, model.ProductID, new[] { cs }, model.Memory.DeviceSettings, new VersionInfo()));
            ProcessError error;

            // the part manager's Copy to CFM
            Assert.Equal(AutoProfiler.LoadProfileError.None, AutoProfiler.LoadProfile(profile, model, 1, false, true, false));
            // Reading all part numbers fills CfmPartNumberList.
            model.RemoteCfmReadPartNumbers(PMCommand.ReadAll, out error);
            ICfmPartManager part = Assert.Single(model.CfmPartNumberList);
            // The part is listed under the file's name without its extension.
            Assert.Equal("Crimp-7", part.ProfileName.Trim());

            // The channel is set to 20, so loading the part has to bring back 77.
            cs.LearnTolerance = 20;
            Assert.True(model.Write(cs, 1));
            // Loading the part into channel 1 by its index returns it and restores 77.
            Assert.Equal("Crimp-7", model.RemoteCfmSetPartNumber(part.ProfileIndex, 1, out error).ProfileName.Trim());
            Assert.Equal(77u, channel.ReadChannelSettings().LearnTolerance);

            model.RemoteCfmDeletePartNumber(part, out error);
            model.RemoteCfmReadPartNumbers(PMCommand.ReadAll, out error);
            Assert.Empty(model.CfmPartNumberList);
            // Once the list is empty, the current part reads as "<NONE>".
            Assert.Contains("<NONE>", model.RemoteCfmReadPartNumbers(PMCommand.ReadCurrent, out error).ProfileName);
        }
    }
}
