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
            : base(trend.Title)
        {
            TrendGraphState state = trend.State;
            double[] data = state.Readings.Select(r => (double)r.Value1).ToArray();
            int target = trend.IsDataNormalised ? 0 : state.Values.Target;
            int upper = state.Values.UpperLimit, lower = state.Values.LowerLimit;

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

            // A value trend shows force peaks; a region trend a curve-area deviation.
            bool isPeak = trend.TrendGraphType == TrendGraphType.Value;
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

            RangeUnits = trend.RangeUnits;
            Text += " - " + Program.NameOf(channel);
            UpdateStatsPanel(stats, isPeak);
            InititializeChart(data, mean, sd, (float)data.Min(), (float)data.Max());
        }
    }
}
