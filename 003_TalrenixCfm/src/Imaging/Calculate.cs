using System;
using System.Collections.Generic;
using Talrenix.Cfm.Protocol;

namespace Talrenix.Cfm.Imaging
{
    /// <summary>
    /// Figures over sampled curves (lists of force samples).
    /// </summary>
    public static class Calculate
    {
        /// <summary>
        /// The force a curve's plot height stands for: its highest sample or target peak, whichever
        /// is larger, with a quarter more above it.
        /// </summary>
        internal static float CurveHeight(ICurveResponse curve)
        {
            int max = curve.TargPeakRaw;
            foreach (ushort value in curve.Data ?? new ushort[0])
            {
                max = Math.Max(max, value);
            }
            return Math.Max(1, max) * 1.25F;
        }

        /// <summary>
        /// The largest sample, 0 for an empty curve.
        /// </summary>
        public static int Max(IList<int> curve)
        {
            int max = 0;
            foreach (int value in curve)
            {
                max = Math.Max(max, value);
            }
            return max;
        }

        /// <summary>
        /// The sample-by-sample mean of the curves, as long as the longest; each sample is averaged
        /// over the curves that reach it.
        /// </summary>
        public static void Average(List<IList<int>> curves, out List<int> avg)
        {
            avg = new List<int>();
            List<int> counts = new List<int>();
            List<long> sums = new List<long>();
            foreach (IList<int> curve in curves)
            {
                for (int i = 0; i < curve.Count; i++)
                {
                    if (i == sums.Count)
                    {
                        sums.Add(0);
                        counts.Add(0);
                    }
                    sums[i] += curve[i];
                    counts[i]++;
                }
            }
            for (int i = 0; i < sums.Count; i++)
            {
                avg.Add((int)(sums[i] / counts[i]));
            }
        }

        /// <summary>
        /// Smallest, largest and mean peak of the group's curves; all 0 for an empty group.
        /// </summary>
        public static void PeakForce(CurveGroup group, out int min, out int max, out int avg)
        {
            List<int> peaks = new List<int>();
            foreach (IList<int> curve in group.Curves)
            {
                peaks.Add(Max(curve));
            }
            Summarise(peaks, out min, out max, out avg);
        }

        /// <summary>
        /// For each curve, the number of samples at or above percentHeight percent of the group's
        /// height; then the smallest, largest and mean of those counts.
        /// </summary>
        public static void SampleCount(List<IList<int>> curves, CurveGroup group, int percentHeight, out int min, out int max, out int avg)
        {
            int level = group.MaxHeight * percentHeight / 100;
            List<int> counts = new List<int>();
            foreach (IList<int> curve in curves)
            {
                int count = 0;
                foreach (int value in curve)
                {
                    if (value >= level)
                    {
                        count++;
                    }
                }
                counts.Add(count);
            }
            Summarise(counts, out min, out max, out avg);
        }

        static void Summarise(List<int> values, out int min, out int max, out int avg)
        {
            min = max = avg = 0;
            if (values.Count == 0)
            {
                return;
            }
            min = int.MaxValue;
            long sum = 0;
            foreach (int value in values)
            {
                min = Math.Min(min, value);
                max = Math.Max(max, value);
                sum += value;
            }
            avg = (int)(sum / values.Count);
        }
    }
}
