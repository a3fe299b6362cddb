using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Talrenix.Cfm.Controls;
using Talrenix.Cfm.Imaging;
using Talrenix.Cfm.Protocol;
using Talrenix.Communications.Logging;
using Talrenix.Imaging;
using Talrenix.Utilities;

namespace Talrenix.Cfm.Library
{
    /// <summary>
    /// The pass code a trend reading carries for its sigma and insulation results.
    /// </summary>
    public enum RunSigmaTolerance
    {
        Pass,
        Fail
    }

    /// <summary>
    /// How CfmOps.LogOpen hands on a loaded log: to the validation window unless LogViewer is set.
    /// </summary>
    [Flags]
    public enum OpenLogFlags
    {
        None = 0,
        LogViewer = 1
    }

    /// <summary>
    /// The result a log export writes as "Pass".
    /// </summary>
    public static class TestResultType
    {
        public const TestResult Pass = TestResult.None;
    }

    /// <summary>
    /// The multi-reference mode under the names the device model compares with.
    /// </summary>
    public static class MultiRefMode
    {
        public const MultiReferenceMode Disable = MultiReferenceMode.MultiRefDisabled;
        public const MultiReferenceMode Off = MultiReferenceMode.MultiRefDisabled;
    }

    /// <summary>
    /// The message index of each part of a channel's memory.
    /// </summary>
    public enum Index
    {
        DeviceSettings = MessageIndex.Device,
        ChannelSettings = MessageIndex.Settings,
        OutputSettings = MessageIndex.Outputs,
        InputSettings = MessageIndex.Inputs,
        RunCurve = MessageIndex.CurveRun,
        LearnCurve = MessageIndex.CurveLrn,
        ControlData = MessageIndex.Interface
    }

    public static class CfmOps
    {
        /// <summary>
        /// A loaded log on its way to a viewer.
        /// </summary>
        public delegate void OpenLogViewer(List<CfmLogEntry> entries, string logPath, LogHeader header, FormWindowState state);

        /// <summary>
        /// A dotted firmware version.
        /// </summary>
        public class VersionDetail
        {
            public int[] Parts { get; internal set; }
        }

        private static ProgressForm _progress;
        private static BackgroundWorker _worker;

        /// <summary>
        /// The string catalogue shared by every form.
        /// </summary>
        public static ResourceManager RM { get; set; }

        /// <summary>
        /// The main window, through which device threads reach the UI thread.
        /// </summary>
        public static Control Control { get; set; }

        /// <summary>
        /// Raised on the UI thread when LogOpen has loaded a log for the log viewer.
        /// </summary>
        public static event OpenLogViewer CallLogViewer;

        /// <summary>
        /// Raised on the UI thread when LogOpen has loaded a log for the validation window.
        /// </summary>
        public static event OpenLogViewer CallValidationViewer;

        /// <summary>
        /// Loads the log in the background; ext is null for a .fvdb log, else the CPM extension.
        /// </summary>
        public static void LogOpen(Form owner, string path, string ext, OpenLogFlags flags)
        {
            DisposeBackgroundWorker();
            _worker = new BackgroundWorker();
            LogHeader header = null;
            _worker.DoWork += (s, e) =>
            {
                int maxRecs;
                e.Result = ext != null
                    ? CpmFiles.ProcessCPMLogfile(path, owner, ext, -1, out maxRecs, out header)
                    : CfmLogger.Read(path, true, out header, out maxRecs);
            };
            _worker.RunWorkerCompleted += (s, e) =>
            {
                OpenLogViewer viewer = (flags & OpenLogFlags.LogViewer) != 0 ? CallLogViewer : CallValidationViewer;
                if (e.Error == null && viewer != null)
                    viewer(e.Result as List<CfmLogEntry> ?? new List<CfmLogEntry>(), path, header, owner == null ? FormWindowState.Normal : owner.WindowState);
            };
            _worker.RunWorkerAsync();
        }

        public static void DisposeBackgroundWorker()
        {
            if (_worker != null)
            {
                _worker.Dispose();
                _worker = null;
            }
        }

        /// <summary>
        /// Shows the one progress dialog over owner.
        /// </summary>
        public static ProgressForm ShowProgressStatus(Form owner)
        {
            DisposeProgressForm();
            _progress = new ProgressForm();
            _progress.StatusMessage = RM.GetString("EX_Progress");
            _progress.Show(owner);
            return _progress;
        }

        public static void DisposeProgressForm()
        {
            if (_progress != null)
            {
                _progress.Dispose();
                _progress = null;
            }
        }

        public static bool IsProgressVisible()
        {
            return _progress != null && _progress.Visible;
        }

        public static void UpdateProgress(int percent)
        {
            if (_progress != null)
                _progress.Progress = percent;
        }

        /// <summary>
        /// Reads the numbers of a version text such as "2.4.5"; the device pads its text, and
        /// anything after the numbers is ignored.
        /// </summary>
        public static VersionDetail ConvertVersionString(string version)
        {
            List<int> parts = new List<int>();
            foreach (string part in (version ?? string.Empty).Trim().Split('.'))
            {
                string digits = new string(part.Trim().TakeWhile(char.IsDigit).ToArray());
                if (digits.Length == 0)
                    break;
                parts.Add(int.Parse(digits, CultureInfo.InvariantCulture));
            }
            return new VersionDetail { Parts = parts.ToArray() };
        }

        /// <summary>
        /// Below zero when a is older than b, zero when equal, above zero when newer.
        /// </summary>
        public static int CompareVersions(VersionDetail a, VersionDetail b)
        {
            for (int i = 0; i < Math.Max(a.Parts.Length, b.Parts.Length); i++)
            {
                int x = i < a.Parts.Length ? a.Parts[i] : 0, y = i < b.Parts.Length ? b.Parts[i] : 0;
                if (x != y)
                    return x.CompareTo(y);
            }
            return 0;
        }

        /// <summary>
        /// One text per failure flag of the result.
        /// </summary>
        public static IList<string> GetErrorMessages(TestResult result)
        {
            return EnumKeyReader.ValuesOf(result).ToList();
        }

        /// <summary>
        /// Applies the curve display options to a curve image.
        /// </summary>
        public static void Synchronize(CurveImage curve, CfmSettings settings)
        {
            curve.Decorators -= CurveDecorators.DrawRegionIndicators;
            curve.Decorators -= CurveDecorators.DrawVRegionLines;
            curve.Decorators -= CurveDecorators.DrawYAxes;
            curve.Decorators -= CurveDecorators.DrawYPercentAxes;
            curve.Decorators -= CurveDecorators.DrawYGrid;
            curve.Decorators -= CurveDecorators.DrawXGrid;
            curve.Decorators -= CurveDecorators.DrawXSamples;
            curve.Decorators -= CurveDecorators.DrawXPercent;
            curve.Decorators -= CurveDecorators.DrawAlignmentHeight;
            curve.Decorators -= CurveDecorators.DrawTriggerStartLevel;
            curve.Decorators -= CurveDecorators.DrawGraphBoundary;

            if (settings.HRegionLines) curve.Decorators += CurveDecorators.DrawRegionIndicators;
            if (settings.VRegionLines) curve.Decorators += CurveDecorators.DrawVRegionLines;
            if (settings.YAxisEuLegend) curve.Decorators += CurveDecorators.DrawYAxes;
            if (settings.YAxisPercentLegend) curve.Decorators += CurveDecorators.DrawYPercentAxes;
            if (settings.YGrid) curve.Decorators += CurveDecorators.DrawYGrid;
            if (settings.XGrid) curve.Decorators += CurveDecorators.DrawXGrid;
            if (settings.XAxisSamples) curve.Decorators += CurveDecorators.DrawXSamples;
            if (settings.XAxisPercent) curve.Decorators += CurveDecorators.DrawXPercent;
            if (settings.AlignmentHeight)
            {
                curve.Decorators += CurveDecorators.DrawAlignmentHeight;
                curve.Decorators += CurveDecorators.DrawTriggerStartLevel;
            }
            curve.Decorators += CurveDecorators.DrawGraphBoundary;
            curve.PenRunWidth = settings.LineThickness;
            curve.PenLearnWidth = settings.LineThickness;
            curve.Invalidate();
        }

        public static void FindVRValue1(CfmChannel channel, IChannelSettings cs)
        {
            cs.VRegion1 = FindVRValue(channel, cs, 0);
        }

        public static void FindVRValue2(CfmChannel channel, IChannelSettings cs)
        {
            cs.VRegion2 = FindVRValue(channel, cs, 1);
        }

        public static void FindVRValue3(CfmChannel channel, IChannelSettings cs)
        {
            cs.VRegion3 = FindVRValue(channel, cs, 2);
        }

        /// <summary>
        /// The level of the shown learn curve where the user put the region (CurveImage.RegionLocation), in percent of
        /// its target peak, kept above the level of the region before it and below the next one's (1 to 98); a region
        /// the user has not put keeps the channel's value.
        /// </summary>
        private static ushort FindVRValue(CfmChannel channel, IChannelSettings cs, int region)
        {
            ICurveResponse learn = channel.CurveImage.LearnCurve;
            int location = channel.CurveImage.RegionLocation;
            int[] levels = { 0, cs.VRegion1, cs.VRegion2, cs.VRegion3, 99 };
            if (location < 0 || location >= learn.Data.Length || learn.TargPeakRaw == 0)
                return (ushort)levels[region + 1];
            int level = (int)Math.Round(learn.Data[location] * 100f / learn.TargPeakRaw);
            return (ushort)Math.Max(levels[region] + 1, Math.Min(levels[region + 2] - 1, level));
        }

        /// <summary>
        /// The CDA limit the user dragged on the trend, as its display name, its value (tenths shown as a
        /// decimal) and a copy of the channel settings holding it.
        /// </summary>
        public static void GetDraggedHRNumbers(CfmChannel channel, Talrenix.Imaging.DragEventArgs e, out string name, out string value, out IChannelSettings cs)
        {
            name = channel.Trends[0].Title;
            value = (e.NewValue / 10f).ToString(CultureInfo.CurrentCulture);
            cs = channel.Memory.ChannelSettings == null ? null : channel.Memory.ChannelSettings.Clone();
            if (cs != null)
                cs.TolGcdaLimit = (uint)e.NewValue;
        }

        public static List<TrendGraphReading> GetHRTrendRange(List<CfmLogEntry> entries, int start, int count)
        {
            return GetHRTrendRange((IReadOnlyList<IChannelResponses>)entries, start, count);
        }

        public static List<TrendGraphReading> GetHRTrendRange(List<ChannelMemory> memory, int start, int count)
        {
            return GetHRTrendRange((IReadOnlyList<IChannelResponses>)memory, start, count);
        }

        /// <summary>
        /// The readings of the run curves from start, at most count of them, numbered from 1.
        /// </summary>
        private static List<TrendGraphReading> GetHRTrendRange(IReadOnlyList<IChannelResponses> items, int start, int count)
        {
            List<TrendGraphReading> range = new List<TrendGraphReading>();
            for (int i = start; i < Math.Min(items.Count, start + count); i++)
            {
                if (items[i].RunCurve == null)
                    continue;
                TrendGraphReading reading = Reading(items[i].RunCurve);
                reading.Index = i + 1;
                range.Add(reading);
            }
            return range;
        }

        /// <summary>
        /// The reading of the batch's run curve, added to every trend. The channel view flags the new curve
        /// (NewCurveData) once it has its thumb, so a held marker moves one slot a curve.
        /// </summary>
        public static TrendGraphReading AppendReading(ChannelMemory batch, TrendGraph[] trends)
        {
            TrendGraphReading reading = Reading(batch.RunCurve);
            foreach (TrendGraph tg in trends)
            {
                if (tg == null)
                    continue;
                TrendGraphState s = (TrendGraphState)tg.State;
                if (s.Readings == null)
                    s.Readings = new List<TrendGraphReading>();
                s.Readings.Add(reading);
                while (s.Readings.Count > s.Parameters.ReadingCount)
                    s.Readings.RemoveAt(0);
            }
            return reading;
        }

        /// <summary>
        /// CDA as the bar, then peak, peak target, sigma code and insulation code.
        /// </summary>
        private static TrendGraphReading Reading(ICurveResponse curve)
        {
            TrendGraphReading reading = new TrendGraphReading();
            if (curve == null)
                return reading;
            reading.Value1 = curve.ActCda;
            bool sigmaFail = (curve.TestResult & (TestResult.SigmaCDA | TestResult.SigmaCMM)) != 0;
            bool insulationFail = (curve.TestResult & TestResult.GrossCMM) != 0;
            reading.Other = new[]
            {
                (int)curve.ActPeak,
                (int)curve.TargPeakScaled,
                (int)(sigmaFail ? RunSigmaTolerance.Fail : RunSigmaTolerance.Pass),
                (int)(insulationFail ? RunSigmaTolerance.Fail : RunSigmaTolerance.Pass)
            };
            return reading;
        }

        /// <summary>
        /// Sigma limits follow the settings, so the trends are redrawn.
        /// </summary>
        public static void UpdateDrawSigmas(SigmaAnalysis analysis, TrendGraph[] trends)
        {
            foreach (TrendGraph tg in trends)
            {
                if (tg != null)
                    tg.Invalidate();
            }
        }

        /// <summary>
        /// The CDA trend's limit is the gross CDA limit of the settings.
        /// </summary>
        public static void SetHRTargets(TrendGraph tg, IChannelSettings cs)
        {
            if (cs == null)
                return;
            TrendGraphState s = (TrendGraphState)tg.State;
            s.Values.Target = 0;
            s.Values.UpperLimit = (int)cs.TolGcdaLimit;
            s.Values.LowerLimit = 0;
            tg.InitialTarget = (int)cs.TolGcdaLimit;
        }

        /// <summary>
        /// The packets' samples in one array, and their largest value without the pulse bits.
        /// </summary>
        public static void Convert(List<RealtimePacketResponse> packets, out ushort[] samples, out int max)
        {
            samples = packets.SelectMany(p => p.Data).ToArray();
            max = samples.Length == 0 ? 0 : samples.Max(s => s & RealtimeConstants.Point);
        }
    }
}
