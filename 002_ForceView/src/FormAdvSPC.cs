using System;
using System.Linq;
using Talrenix.Cfm.Library;
using Talrenix.Imaging;

namespace ForceView
{
    /// <summary>
    /// Advanced SPC of one trend: the histogram of its readings with their statistics. A reading fails
    /// as its bar does on the trend: beyond the upper or lower limit around the target.
    /// </summary>
    public class FormAdvSPC : FormHistogram
    {
        public FormAdvSPC(CfmChannel channel, TrendGraph trend)
            : base(trend.TrendGraphType == TrendGraphType.Value ? trend.Title : "CDA-E")
        {
            // A value trend shows force peaks; a region trend the curve-area deviation, held in tenths
            // as the device window shows it (125 is 12.5).
            bool isPeak = trend.TrendGraphType == TrendGraphType.Value;
            float scale = isPeak ? 1 : 10;
            TrendGraphState state = trend.State;
            double[] data = state.Readings.Select(r => r.Value1 / (double)scale).ToArray();
            float target = trend.IsDataNormalised ? 0 : state.Values.Target / scale;
            float upper = state.Values.UpperLimit / scale, lower = state.Values.LowerLimit / scale;

            float mean = (float)data.Average();
            float sd = (float)Math.Sqrt(data.Sum(d => (d - mean) * (d - mean)) / data.Length);
            int fail = data.Count(d => (upper > 0 && d - target > upper) || (lower > 0 && target - d > lower));

            // Cpk is the distance from the mean to the nearer limit in units of 3 sigma; Cp needs both limits.
            float cpk = 0, cp = 0;
            if (sd > 0)
            {
                float toUpper = upper > 0 ? (target + upper - mean) / (3 * sd) : float.MaxValue;
                float toLower = lower > 0 ? (mean - (target - lower)) / (3 * sd) : float.MaxValue;
                cpk = Math.Min(toUpper, toLower);
                if (cpk == float.MaxValue)
                    cpk = 0;
                cp = upper > 0 && lower > 0 ? (upper + lower) / (6 * sd) : cpk;
            }

            SpcStatistics stats = new SpcStatistics
            {
                TotalPass = data.Length - fail,
                TotalFail = fail,
                Scrap = 100f * fail / data.Length,
            };
            if (isPeak)
            {
                stats.MeanPeak = mean;
                stats.SigmaPeak = sd;
                stats.MinPeak = (float)data.Min();
                stats.MaxPeak = (float)data.Max();
                stats.CpkPeak = cpk;
                stats.CpPeak = cp;
            }
            else
            {
                stats.MeanCdaE = mean;
                stats.SigmaCdaE = sd;
                stats.MinCdaE = (float)data.Min();
                stats.MaxCdaE = (float)data.Max();
                stats.CpkCdaE = cpk;
                stats.CpCdaE = cp;
            }

            if (isPeak)
                RangeUnits = trend.RangeUnits;
            Text += " - " + Program.NameOf(channel);
            UpdateStatsPanel(stats, isPeak);
            InititializeChart(data, mean, sd, (float)data.Min(), (float)data.Max());
        }
    }
}
