/*
 * Bit flags choosing curve calculations. The last four names alias earlier values; for example,
 * All equals AllCurves (32).
 */
using System;

namespace Talrenix.Cfm.Imaging
{
    [Flags]
    public enum Calculation {None=0,Average=1, HeightDiff=2, Regions=4, AverageArea=8,Align=16, AllCurves=32,
        Area=64,Slope=128, AlignPeak=256, SampleCounts=512, PeakSampleRatio=1024, PeakSampleArea=2048, 
        PeakSampleRatioPartial=4096,
        All=AllCurves, CalculateRegions=Regions, SampleCountRegion=SampleCounts, PartialPeakSample=PeakSampleRatioPartial};
}
