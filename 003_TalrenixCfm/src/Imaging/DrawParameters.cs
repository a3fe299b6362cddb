/*
 * Value bundle of curve groups, calculation flags and drawing options; SamplePrefix is visible
 * only inside this assembly.
 */
using System.Collections.Generic;

namespace Talrenix.Cfm.Imaging
{
    public struct DrawParameters
    {
        public IList<CurveGroup> CurveGroups;
        public Calculation Calculations;
        public bool AlignFromRight;
        public int AlignPercentage;
        public int HeightDiffInterval;
        public int SlopeAmplify;
        public bool MinMax;
        public bool Fill;
        public int PeakSampleRatioPercent;
        internal string SamplePrefix;
    }
}
