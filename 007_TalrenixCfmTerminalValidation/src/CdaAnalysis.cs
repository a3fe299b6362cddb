/*
 * Compares a learned reference curve with run curves to produce a weighted CDA error, and derives
 * VR region levels from logged samples. GetCdaError splits both curves into three regions at VR
 * location indices and scores each region's positive and negative deviation on its own task
 * through GetError. CalculateError then combines the three scores using the Weights held in
 * AnalysisWeights. GetVR2LocationIndex and GetVR3LocationIndex filter log entries by class ID,
 * align each run curve to its learn curve with FindAlignOffset, search for a region boundary with
 * FindHeadroomVR, FindVR4 or FindHighInsulVR3, and average the percent levels found. RunStart and
 * AnalysisWeights are instance state that should be set before GetCdaError: GetError reads
 * RunStart, and CalculateError returns zero when no weights are set.
 */
using Talrenix.Cfm.Library;
using Talrenix.Cfm.Protocol;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Talrenix.Cfm.TerminalValidation
{
    /// <summary>
    /// Holds the sample indices of a curve's VR boundaries; GetCdaError builds one per curve and
    /// passes it to SplitRegions, which reads only VR1 through VR4.
    /// </summary>
    public struct VRLocIndices
    {
        public int VR0;
        public int VR1;
        public int VR2;
        public int VR3;
        public int VR4;
        public int VR100;

        /// <summary>
        /// Copies the six location values as stored in the curve; GetCdaError then overwrites VR1
        /// to VR4 depending on its isCPM flag.
        /// </summary>
        public VRLocIndices(ICurveResponse learnCurve)
        {
            VR0 = learnCurve.VR_0;
            VR1 = learnCurve.VrLoc1;
            VR2 = learnCurve.VrLoc2;
            VR3 = learnCurve.VrLoc3;
            VR4 = learnCurve.VrLoc4;
            VR100 = learnCurve.VR_100;
        }
    }

    /// <summary>
    /// The pair of scores GetError returns for one region: run excess over learn in ErrorPos and
    /// run shortfall in ErrorNeg, each normalized per counted point.
    /// </summary>
    public struct PosNegError
    {
        public float ErrorPos { get; set; }
        public float ErrorNeg { get; set; }
    }

    /// <summary>
    /// Settings bundle for alignment and error weighting; FindAlignOffset reads AlignType and
    /// AlignVal, and CalculateError reads the Weight and CompsR*L pairs.
    /// </summary>
    public class Weights
    {
        /// <summary>
        /// Percentage of the reference ActPeak used as the edge threshold for RisingEdge and
        /// FallingEdge alignment; for example, 50 places the crossing at half the peak.
        /// </summary>
        public ushort AlignVal;
        public AlignmentSlope AlignType;
        /// <summary>
        /// Region weights are divided by 100 in CalculateError, so a value of 100 counts a region's
        /// term at full size.
        /// </summary>
        public ushort Weight1;
        public ushort Weight2;
        public ushort Weight3;

        /// <summary>
        /// Compensation factors are divided by 10 in CalculateError and scale only the negative
        /// error; a value of 10 weighs negative and positive deviation equally.
        /// </summary>
        public ushort CompsR1L;
        public ushort CompsR2L;
        public ushort CompsR3L;

        // Optimum / analysis only parameters
        public ushort VRegion1;
        /// <summary>
        /// VRegion levels are percentages of the target peak; GetVR2LocationIndex keeps a found VR2
        /// strictly between VRegion1 and VRegion3.
        /// </summary>
        public ushort VRegion2;
        public ushort VRegion3;
        public ushort VRegion4;

        /// <summary>
        /// Neither constructor sets these result fields, so they stay null or zero until assigned.
        /// </summary>
        public float[] CdaGood;
        public float[] CdaEmpty;
        public float[] CdaMissing;
        public float[] CdaInsul;
        public float SepByMean;
        public float Separation;
        public float GoodPos3Sdv;
        public float MissingNeg3Sdv;
        public float HiInsulNeg3Sdv;
        public float EmptyNeg3Sdv;
        public float CdaLOptimum;
        public object Tag;

        public Weights()
        {
        }

        /// <summary>
        /// Copies the channel's alignment, weighting and region settings; CdaLOptimum takes the
        /// tolerance limit narrowed to float.
        /// </summary>
        public Weights(IChannelSettings channelSetttings)
        {
            AlignType = channelSetttings.AlignmentSlope;
            AlignVal = channelSetttings.AlignmentHeight;
            Weight1 = channelSetttings.Cda_L_Weight_R1;
            Weight2 = channelSetttings.Cda_L_Weight_R2;
            Weight3 = channelSetttings.Cda_L_Weight_R3;
            CompsR1L = channelSetttings.Cda_L_CompFact_R1;
            CompsR2L = channelSetttings.Cda_L_CompFact_R2;
            CompsR3L = channelSetttings.Cda_L_CompFact_R3;
            VRegion1 = channelSetttings.VRegion1;
            VRegion2 = channelSetttings.VRegion2;
            VRegion3 = channelSetttings.VRegion3;
            VRegion4 = channelSetttings.VRegion4;
            CdaLOptimum = (float)channelSetttings.TolGcdaLimit;
        }
    }

    /// <summary>
    /// An instance keeps RunStart and AnalysisWeights between calls, so every GetCdaError on one
    /// analyzer uses the same run shift and weighting.
    /// </summary>
    public class CdaAnalysis
    {
        /// <summary>
        /// Returned as the error when either curve is null, so a missing curve gets this fixed
        /// value instead of a computed one.
        /// </summary>
        public const uint CDA_MAX = 600;
        /// <summary>
        /// FindHeadroomVR and FindVR4 require the response-to-reference ratio to exceed this value.
        /// FindHighInsulVR3 uses 1 minus it, which is a 2% band.
        /// </summary>
        private const float VR_ERROR = 0.98F;

        /// <summary>
        /// Shift between learn and run region samples in GetError. A positive value compares learn
        /// point i with run point i + RunStart. A negative value skips the first -RunStart learn
        /// points.
        /// </summary>
        public int RunStart { get; set; }
        /// <summary>
        /// Must be set before GetCdaError or CalculateError; when it is null the error comes back
        /// as zero.
        /// </summary>
        public Weights AnalysisWeights { get; set; }

        public CdaAnalysis()
        {
        }

        /// <summary>
        /// A sample counts only in Run mode or one of the two analysis run modes; every other Mode
        /// value is rejected.
        /// </summary>
        public static bool IsSampleValid(ICurveResponse cr)
        {
            return cr.Mode == Mode.Run ||
                cr.Mode == Mode.AnalysisAirRun ||
                cr.Mode == Mode.AnalysisHighInsulRun;
        }

        /// <summary>
        /// Averages the VR2 and VR4 percent levels over the first maxSamples entries with ClassID
        /// 5. Returns true only when each level was found in at least one entry. A maxSamples of
        /// zero or less gives false with both outputs zero.
        /// </summary>
        public bool GetVR2LocationIndex(List<CfmLogEntry> entries, int maxSamples, out ushort vr2Value, out ushort vr4Value, Weights weights)
        {
            bool bVR2Found = false;
            bool bVR4Found = false;
            float fVRError = VR_ERROR;
            vr2Value = 0;
            vr4Value = 0;
            int vr2SumVal = 0;
            int vr4SumVal = 0;
            int foundVR2Cnt = 0;
            int foundVR4Cnt = 0;

            if (entries != null)
            {
                // Entries lacking either curve are dropped here, so the searches below never
                // dereference a null curve.
                List<CfmLogEntry> airClassLogEntries = entries.FindAll(x => x.ClassID == 5 && x.RunCurve != null && x.LearnCurve != null).ToList();

                if (airClassLogEntries.Count > 0)
                {
                    int iSampleCount = maxSamples < airClassLogEntries.Count ? maxSamples : airClassLogEntries.Count;

                    for (int i = 0; i < iSampleCount; i++)
                    {
                        // The default alignment is the negated recorded offset; a successful
                        // FindAlignOffset replaces it.
                        int iOffset = airClassLogEntries[i].RunCurve.AlignOffset * -1;
                        int iAnalOffset = 0;
                        if (FindAlignOffset(airClassLogEntries[i].LearnCurve, airClassLogEntries[i].RunCurve, out iAnalOffset, weights))
                        {
                            iOffset = iAnalOffset;
                        }

                        // Fallback output used when no entry yields a VR2; it is reassigned on
                        // every pass, so the last processed entry's setting wins.
                        vr2Value = airClassLogEntries[i].ChannelSettings.VRegion2;
                        if (FindHeadroomVR(airClassLogEntries[i].LearnCurve, airClassLogEntries[i].RunCurve, fVRError, iOffset, out ushort ushVR2Location, out ushort ushVR2Val))
                        {
                            // Keeps the level strictly inside the VRegion1 to VRegion3 band; for
                            // example, with VRegion1 = 40, a found level of 38 becomes 41.
                            if (ushVR2Val <= airClassLogEntries[i].ChannelSettings.VRegion1)
                            {
                                ushVR2Val = (ushort)(airClassLogEntries[i].ChannelSettings.VRegion1 + 1);
                            }
                            else if (ushVR2Val >= airClassLogEntries[i].ChannelSettings.VRegion3)
                            {
                                ushVR2Val = (ushort)(airClassLogEntries[i].ChannelSettings.VRegion3 - 1);
                            }
                            vr2SumVal += ushVR2Val;
                            bVR2Found = true;
                            foundVR2Cnt++;
                        }

                        // Same fallback for VR4, taken from the last processed entry.
                        vr4Value = airClassLogEntries[i].ChannelSettings.VRegion4;
                        // VR4 levels are summed without any band clamping.
                        if (FindVR4(airClassLogEntries[i].LearnCurve, airClassLogEntries[i].RunCurve, fVRError, iOffset, out ushort ushVR4Location, out ushort ushVR4Val))
                        {
                            vr4SumVal += ushVR4Val;
                            bVR4Found = true;
                            foundVR4Cnt++;
                        }
                    }
                    if (bVR2Found)
                    {
                        // Rounds the mean half up by adding 0.5 before the truncating cast; for
                        // example, levels 40 and 43 give 41.5 + 0.5, stored as 42.
                        vr2Value = (ushort)(((float)vr2SumVal / (float)foundVR2Cnt) + 0.5f);
                    }
                    if (bVR4Found)
                    {
                        vr4Value = (ushort)(((float)vr4SumVal / (float)foundVR4Cnt) + 0.5f);
                    }
                }
            }
            return bVR2Found && bVR4Found;
        }

        /// <summary>
        /// Averages VR3 over the first maxSamples entries with ClassID 4. Entries where
        /// FindHighInsulVR3 fails contribute their configured VRegion3 instead. The result is true
        /// if at least one search succeeded.
        /// </summary>
        public bool GetVR3LocationIndex(List<CfmLogEntry> entries, int maxSamples, out ushort vrValue, Weights weights)
        {
            bool bFound = false;
            float fVRError = VR_ERROR;
            vrValue = 0;
            int sumVal = 0;
            int locCnt = 0;
            if (entries != null)
            {
                List<CfmLogEntry> insulClassLogEntries = entries.FindAll(x => x.ClassID == 4 && x.RunCurve != null && x.LearnCurve != null).ToList();

                if (insulClassLogEntries.Count > 0)
                {
                    int iSampleCount = maxSamples < insulClassLogEntries.Count ? maxSamples : insulClassLogEntries.Count;

                    for (int i = 0; i < iSampleCount; i++)
                    {
                        int iOffset = insulClassLogEntries[i].RunCurve.AlignOffset * -1;
                        int iAnalOffset = 0;
                        if (FindAlignOffset(insulClassLogEntries[i].LearnCurve, insulClassLogEntries[i].RunCurve, out iAnalOffset, weights))
                        {
                            iOffset = iAnalOffset;
                        }

                        vrValue = insulClassLogEntries[i].ChannelSettings.VRegion3;
                        if (FindHighInsulVR3(insulClassLogEntries[i].LearnCurve, insulClassLogEntries[i].RunCurve, fVRError, iOffset, out ushort ushVRLoc, out ushort ushVRVal))
                        {
                            sumVal += ushVRVal;
                            bFound = true;
                            locCnt++;
                        }
                        else
                        {
                            // Counting the fallback pulls the average toward the setting; for
                            // example, a found 60 and a fallback 70 give 65 + 0.5, stored as 65.
                            sumVal += vrValue;
                            locCnt++;
                        }
                    }

                    // A zero sum leaves vrValue at the last entry's VRegion3.
                    if (sumVal > 0 && locCnt > 0)
                    {
                        vrValue = (ushort)(((float)sumVal / (float)locCnt) + 0.5f);
                    }
                }
            }
            return bFound;
        }

        /// <summary>
        /// Returns the weighted CDA error between a learn curve and a run curve, or CDA_MAX when
        /// either is null. The location arguments are absolute learn indices by default, or deltas
        /// added to the curve's own indices when isCPM is true.
        /// </summary>
        public float GetCdaError(ICurveResponse learnCurve, ICurveResponse runCurve,
            int vr1Loc = 0, int vr2Loc = 0, int vr3Loc = 0, int vr4Loc = 0, int alignOff = 0, bool isCPM = false)
        {
            float fCdaError = CDA_MAX;

            if (learnCurve == null || runCurve == null)
            {
                return CDA_MAX;               
            }

            // Create VRLocIndices
            //     VR1: VRLoc1 + AlignmentOffset
            //     VR2: VRLoc2 + AlignmentOffset
            //     VR3: VRLoc3 + AlignmentOffset
            //     VR4: VRLoc4 + AlignmentOffset
            // In the case of testing a range of VR locs (analysis) they can be specified.
            VRLocIndices learnVRLocs = new VRLocIndices(learnCurve);
            VRLocIndices runVRLocs = new VRLocIndices(runCurve);

            // Non-CPM: both curves use the supplied locations, with the run set shifted by
            // alignOff; for example, vr2Loc 120 with alignOff 3 puts run VR2 at 123.
            if (!isCPM)
            {
                learnVRLocs.VR1 = vr1Loc;
                learnVRLocs.VR2 = vr2Loc;
                learnVRLocs.VR3 = vr3Loc;
                learnVRLocs.VR4 = vr4Loc;
                runVRLocs.VR1 = alignOff + vr1Loc;
                runVRLocs.VR2 = alignOff + vr2Loc;
                runVRLocs.VR3 = alignOff + vr3Loc;
                runVRLocs.VR4 = alignOff + vr4Loc;
            }
            else
            {
                // CPM: learn indices stay as stored in the learn curve, and only the run indices
                // move, by alignOff plus the per-location delta.
                runVRLocs.VR1 = runVRLocs.VR1 + alignOff + vr1Loc;
                runVRLocs.VR2 = runVRLocs.VR2 + alignOff + vr2Loc;
                runVRLocs.VR3 = runVRLocs.VR3 + alignOff + vr3Loc;
                runVRLocs.VR4 = runVRLocs.VR4 + alignOff + vr4Loc;
            }

            // check sequence of VR locations
            if (runVRLocs.VR1 >= runVRLocs.VR2)
            {
                runVRLocs.VR1 = runVRLocs.VR2 - 1;
            }
            if (runVRLocs.VR2 >= runVRLocs.VR3)
            {
                runVRLocs.VR2 = runVRLocs.VR3 - 1;
            }
            if (runVRLocs.VR3 >= runVRLocs.VR4)
            {
                runVRLocs.VR3 = runVRLocs.VR4 - 1;
            }
            if (runVRLocs.VR4 >= runCurve.Data.Length)
            {
                runVRLocs.VR4 = runCurve.Data.Length - 1;
            }

            // The region arrays are fresh copies, so the three tasks below each read their own
            // buffers.
            SplitRegions(learnVRLocs, learnCurve.Data, out ushort[] dataLrnVR1, out ushort[] dataLrnVR2, out ushort[] dataLrnVR3);
            SplitRegions(runVRLocs, runCurve.Data, out ushort[] dataRunVR1, out ushort[] dataRunVR2, out ushort[] dataRunVR3);

            ushort learnPeak = learnCurve.TargPeakRaw;
            float[] analysisPosErr = new float[3];
            float[] analysisNegErr = new float[3];

            // Each region is scored on a separate task; WaitAll blocks until all three finish and
            // rethrows any task exception wrapped in an AggregateException.
            Task<PosNegError>[] tasks = new Task<PosNegError>[3];
            tasks[0] = Task<PosNegError>.Factory.StartNew(() => GetError(learnPeak, dataLrnVR1, dataRunVR1));
            tasks[1] = Task<PosNegError>.Factory.StartNew(() => GetError(learnPeak, dataLrnVR2, dataRunVR2));
            tasks[2] = Task<PosNegError>.Factory.StartNew(() => GetError(learnPeak, dataLrnVR3, dataRunVR3));
            Task[] taskArray = tasks;
            Task.WaitAll(taskArray);  // wait for all tasks to finish

            for(int i = 0; i < tasks.Length; i++)
            {
                PosNegError posNegErr = tasks[i].Result;
                analysisPosErr[i] = posNegErr.ErrorPos;
                analysisNegErr[i] = posNegErr.ErrorNeg;
            }
            // Indices 0, 1 and 2 of both arrays hold the scores of the VR1–VR2, VR2–VR3 and
            // VR3–VR4 regions.
            fCdaError = CalculateError(analysisPosErr, analysisNegErr);

            return fCdaError;
        }

        /// <summary>
        /// Copies the half-open ranges [VR1, VR2), [VR2, VR3) and [VR3, VR4) of data into three new
        /// arrays. A negative start is raised to 0 and a length running past the end is cut. A
        /// range with no length, or one starting beyond the data, stays empty.
        /// </summary>
        private void SplitRegions(VRLocIndices vrLocs, ushort[] data, out ushort[] dataVR1, out ushort[] dataVR2, out ushort[] dataVR3)
        {
            dataVR1 = new ushort[0];
            dataVR2 = new ushort[0];
            dataVR3 = new ushort[0];
            try
            {
                int iStart = vrLocs.VR1 < 0 ? 0 : vrLocs.VR1;
                int iLength = vrLocs.VR2 - iStart;
                if (iLength > 0 && iStart < data.Length)
                {
                    if (data.Length - iStart < iLength)
                    {
                        iLength = data.Length - iStart;
                    }
                    dataVR1 = new ushort[iLength];
                    // BlockCopy counts bytes, which is why both the offset and the length are
                    // scaled by sizeof(ushort).
                    Buffer.BlockCopy(data, iStart * sizeof(ushort), dataVR1, 0, iLength * sizeof(ushort));
                }
                iStart = vrLocs.VR2 < 0 ? 0 : vrLocs.VR2;
                iLength = vrLocs.VR3 - iStart;
                if (iLength > 0 && iStart < data.Length)
                {
                    if (data.Length - iStart < iLength)
                    {
                        iLength = data.Length - iStart;
                    }
                    dataVR2 = new ushort[iLength];
                    Buffer.BlockCopy(data, iStart * sizeof(ushort), dataVR2, 0, iLength * sizeof(ushort));
                }
                iStart = vrLocs.VR3 < 0 ? 0 : vrLocs.VR3;
                iLength = vrLocs.VR4 - iStart;
                if (iLength > 0 && iStart < data.Length)
                {
                    if (data.Length - iStart < iLength)
                    {
                        iLength = data.Length - iStart;
                    }
                    dataVR3 = new ushort[iLength];
                    Buffer.BlockCopy(data, iStart * sizeof(ushort), dataVR3, 0, iLength * sizeof(ushort));
                }
            }
            catch (Exception ex)
            {
                // After a failure the message box reports it, and any region not yet copied stays
                // empty, so scoring continues on empty data.
                CfmMessages.CustomMessageBox(ex.Message, "SplitRegions", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Scores one region by comparing each learn point with its RunStart-shifted run point.
        /// Deviations beyond a 1% deadband go into positive or negative totals, normalized by half
        /// the learn peak per counted point.
        /// </summary>
        private PosNegError GetError(ushort learnPeakT, ushort[] dataLrn, ushort[] dataRun)
        {
            PosNegError posNegErr = new PosNegError();
            try
            {
                // Each counted deviation adds half the learn peak to the matching threshold total,
                // so the result is the mean deviation in thousandths of half the peak.
                float fPeakTh = learnPeakT / 2f;
                float fPosThreshTotal = 0;
                float fNegThreshTotal = 0;
                float fPosErrorVal = 0;
                float fNegErrorVal = 0;
                float fPeakValue = 0;
                float fRunPoint = 0;
                int iRunStart = RunStart;
                int iAnalStart = RunStart;
                int learnCount = dataLrn.Length;
                int runCount = dataRun.Length;
                for (uint i = 0; i < learnCount; i++)
                {
                    fPeakValue = dataLrn[i];
                    // While the negative countdown runs, run points are treated as missing; after
                    // it, index i + RunStart is used. For example, RunStart = -2 compares learn
                    // point 2 with run point 0.
                    if(iRunStart < 0)
                    {
                        iRunStart++;
                        fRunPoint = 0;
                    }
                    else if((i + iAnalStart) < runCount)
                    {
                        fRunPoint = dataRun[i + iAnalStart];
                    }
                    else
                    {
                        fRunPoint = 0;
                    }
                    // Run points of zero, including positions past the end of the run data, are
                    // skipped and do not count.
                    if (fRunPoint != 0)
                    {
                        // Example: learn 400 and run 420 give a deadband of 4; since 420 > 404,
                        // the positive error gains 20.
                        float deadband = fPeakValue / 100;
                        if (fRunPoint > fPeakValue + deadband)
                        {
                            fPosErrorVal += fRunPoint - fPeakValue;
                            fPosThreshTotal += fPeakTh;
                        }
                        else if (fPeakValue > fRunPoint + deadband)
                        {
                            fNegErrorVal += fPeakValue - fRunPoint;
                            fNegThreshTotal += fPeakTh;
                        }
                    }
                }
                // Example: a learn peak of 1000 adds 500 per point, so one deviation of 20 gives
                // 20 * 1000 / 500 = 40. With no counted points the error is 0.
                posNegErr.ErrorPos = fPosThreshTotal > 0 ? (fPosErrorVal * 1000) / fPosThreshTotal : 0;
                posNegErr.ErrorNeg = fNegThreshTotal > 0 ? (fNegErrorVal * 1000) / fNegThreshTotal : 0;
            }
            catch (Exception)
            {
                throw;
            }
            return posNegErr;
        }

        /// <summary>
        /// Combines the region scores as |pos - neg * Comp / 10| * Weight / 100, sums the three
        /// regions and scales the total by 5/3; both arrays need at least three entries.
        /// </summary>
        public float CalculateError(float[] dAnalysisPosErr, float[] dAnalysisNegErr)
        {
            double fCdaError = 0;

            if (AnalysisWeights != null)
            {
                // Example: pos 40, neg 10, comp 10 and weight 50 give (40 - 10) * 0.5 = 15, which
                // on its own scales to 25.
                fCdaError += Math.Abs((dAnalysisPosErr[0] - dAnalysisNegErr[0] * ((double)AnalysisWeights.CompsR1L / 10.0)) * ((double)AnalysisWeights.Weight1 / 100.0));
                fCdaError += Math.Abs((dAnalysisPosErr[1] - dAnalysisNegErr[1] * ((double)AnalysisWeights.CompsR2L / 10.0)) * ((double)AnalysisWeights.Weight2 / 100.0));
                fCdaError += Math.Abs((dAnalysisPosErr[2] - dAnalysisNegErr[2] * ((double)AnalysisWeights.CompsR3L / 10.0)) * ((double)AnalysisWeights.Weight3 / 100.0));
                fCdaError = fCdaError * (5.0 / 3.0); // Convert to nA representation
            }
            return Convert.ToSingle(fCdaError);
        }

        /// <summary>
        /// Finds the response-minus-reference index shift using weights.AlignType. Returns false
        /// with offset 0 when the feature is not found in both curves or the type matches no case.
        /// </summary>
        public bool FindAlignOffset(ICurveResponse refCurve, ICurveResponse respCurve, out int alignOffset, Weights weights)
        {
            bool bFound = false;
            alignOffset = 0;  // indicates sample mode air curve not found
            int refCurveCount = refCurve.Data.Length;
            int respCurveCount = respCurve.Data.Length;

            try
            {
                ushort peakVal;
                int refPeakIdx;
                int respPeakIdx;
                switch (weights.AlignType)
                {
                    // SlopePeak takes the first index of the maximum and moves it forward by half
                    // the number of samples equal to that maximum anywhere in the curve; for
                    // example, three equal maxima starting at 100 give 101.
                    case AlignmentSlope.SlopePeak:
                        refPeakIdx = 0;
                        respPeakIdx = 0;
                        peakVal = 0;
                        //Reference
                        List<ushort> learnList = new List<ushort>(refCurveCount);
                        learnList.AddRange(refCurve.Data);
                        // Max throws on an empty curve, and the exception propagates to the
                        // caller.
                        peakVal = learnList.Max();
                        refPeakIdx = learnList.FindIndex(x => x == peakVal);
                        int cnt = learnList.Count(x => x == peakVal);
                        if (cnt > 1)
                            refPeakIdx += cnt / 2;
                        //Response
                        List<ushort> respList = new List<ushort>(respCurveCount);
                        respList.AddRange(respCurve.Data);
                        peakVal = respList.Max();
                        respPeakIdx = respList.FindIndex(x => x == peakVal);
                        cnt = respList.Count(x => x == peakVal);
                        if (cnt > 1)
                            respPeakIdx += cnt / 2;
                        if (respPeakIdx != -1)
                        {
                            alignOffset = respPeakIdx - refPeakIdx;
                            bFound = true;
                        }
                        break;
                    // RisingEdge applies one threshold, AlignVal percent of the reference ActPeak,
                    // to both curves and takes the index one before the first sample above it; for
                    // example, ActPeak 2000 with AlignVal 50 gives a threshold of 1000.
                    case AlignmentSlope.RisingEdge:
                        refPeakIdx = -1;
                        // Convert.ToUInt16 rounds to the nearest value and throws
                        // OverflowException above 65535.
                        ushort loc = Convert.ToUInt16((refCurve.ActPeak * weights.AlignVal) / 100f);
                        for (int i = 0; i < refCurveCount; i++)
                        {
                            if (refCurve.Data[i] > loc)
                            {
                                refPeakIdx = i - 1;
                                break;
                            }
                        }
                        respPeakIdx = -1;
                        for (int i = 0; i < respCurveCount; i++)
                        {
                            if (respCurve.Data[i] > loc)
                            {
                                respPeakIdx = i - 1;
                                break;
                            }
                        }
                        // An index of 0 or -1 fails, so a crossing at sample 0 or 1, or no
                        // crossing at all, returns false.
                        if (respPeakIdx > 0 && refPeakIdx > 0)
                        {
                            alignOffset = respPeakIdx - refPeakIdx;
                            bFound = true;
                        }
                        break;
                    // FallingEdge scans from the end and takes the index one past the last sample
                    // above the same threshold.
                    case AlignmentSlope.FallingEdge:
                        refPeakIdx = -1;
                        loc = Convert.ToUInt16((refCurve.ActPeak * weights.AlignVal) / 100f);
                        for (int i = refCurve.Data.Length - 1; i >= 0; i--)
                        {
                            if (refCurve.Data[i] > loc)
                            {
                                refPeakIdx = i + 1;
                                break;
                            }
                        }
                        respPeakIdx = -1;
                        for (int i = respCurve.Data.Length - 1; i >= 0; i--)
                        {
                            if (respCurve.Data[i] > loc)
                            {
                                respPeakIdx = i + 1;
                                break;
                            }
                        }
                        if (respPeakIdx > 0 && refPeakIdx > 0)
                        {
                            alignOffset = respPeakIdx - refPeakIdx;
                            bFound = true;
                        }
                        break;
                }
            }
            catch (Exception)
            {
                throw;
            }

            return bFound;
        }

        /// <summary>
        /// Returns vr100Lrn as the first index above 98% of TargPeakRaw, or 0 if none. Returns
        /// vr0Lrn as half the first index above 10%, rounded up, or -1 if none. The result is true
        /// whenever no exception occurs.
        /// </summary>
        public bool FindCurvePeakIndex(ICurveResponse refCurve, out int vr100Lrn, out int vr0Lrn)
        {
            bool bFound = false;
            vr100Lrn = 0;
            vr0Lrn = 0;  // indicates sample mode air curve not found
            try
            {
                int peakIdx = 0;
                int refCurveCount = refCurve.Data.Length;
                ushort loc;
                loc = Convert.ToUInt16((refCurve.TargPeakRaw * 98) / 100f);
                for (int i = 0; i < refCurveCount; i++)
                {
                    if (refCurve.Data[i] > loc)
                    {
                        peakIdx = i;
                        break;
                    }
                }
                vr100Lrn = peakIdx;
                peakIdx = -1;
                loc = Convert.ToUInt16((refCurve.TargPeakRaw * 10) / 100f);
                for (int i = 0; i < refCurveCount; i++)
                {
                    if (refCurve.Data[i] > loc)
                    {
                        // Subtracting i / 2 rounds the half upward; for example, 9 gives 5.
                        peakIdx = i - (i / 2);
                        break;
                    }
                }
                vr0Lrn = peakIdx;
                bFound = true;
            }
            catch (Exception)
            {
                throw;
            }

            return bFound;
        }

        /// <summary>
        /// Locates VR2 by scanning the reference from VrLoc3 down toward VrLoc1 and comparing each
        /// sample with the response sample at i - offset. The level is reported as a percent of
        /// TargPeakRaw.
        /// </summary>
        public bool FindHeadroomVR(ICurveResponse refCurve, ICurveResponse respCurve, float vrError, int offset, out ushort vr2, out ushort vr2Val)
        {
            bool bFound = false;
            vr2 = 0;
            vr2Val = 0;
            try
            {
                int curveCount = respCurve.Data.Length;
                int refCount = refCurve.Data.Length;
                ushort vr1Loc;

                // find location of first peak in VR1 e.g., 68dB
                //  NOTE: if air curves are not centered, the first peak may not be true initial peak

                // It should not be assumed that the initial peak is between VRLoc1 and VRLoc3;
                // it could remain at 100% for a long span and exceed the VR3% level and still be valid
                // the only requirement is that the VRLoc1 must be the center of the peak to be used
                // as the initial peak
                vr1Loc = refCurve.VrLoc1;

                // Search between VRLoc1 and VRLoc3 for first curve difference greater than VRerror%
                vr2 = vr1Loc;
                // vr2 defaults to one past VrLoc1 when nothing matches.
                vr2 += 1;
                ushort vrLoc3 = refCurve.VrLoc3;
                // With an initial peak found, the scan also stops at the first point where the
                // reference falls under 110% of that peak level.
                bool bInitPeakFound = FindInitialPeak(refCurve, out int iPeakIdx, out ushort ushPeakLvl);

                for (int i = vrLoc3; i > vr1Loc; i--)
                {
                    if (i > -1 && i < refCount)
                    {
                        if (refCurve.Data[i] > 0)
                        {
                            // Ends the scan instead of reading past the response data, which
                            // leaves the result not found.
                            if (i - offset >= curveCount)
                            {
                                //Should never get here but this break is here to avoid a unlikely Find() error.
                                break;
                            }
                            // Example: a response of 790 over a reference of 800 gives 0.9875,
                            // above 0.98, so index i is taken.
                            float fResult = (float)respCurve.Data[i - offset] / (float)refCurve.Data[i];

                            //If at or beyond initial peak make sure adjustment is greater than 10%.
                            if (fResult > vrError || (bInitPeakFound && refCurve.Data[i] < (ushPeakLvl * 1.1)))
                            {
                                vr2 = (ushort)i;
                                // Example: a reference of 800 with TargPeakRaw 1000 gives a level
                                // of 80.
                                vr2Val = Convert.ToUInt16((refCurve.Data[i] * 100f) / refCurve.TargPeakRaw);
                                bFound = true;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            return bFound;
        }

        /// <summary>
        /// Scans forward from the reference VR_100 to the curve end for the first index whose
        /// response-to-reference ratio exceeds vrError. vr4 defaults to VR_100 + 1, and the level
        /// is a percent of TargPeakRaw.
        /// </summary>
        public bool FindVR4(ICurveResponse refCurve, ICurveResponse respCurve, float vrError, int offset, out ushort vr4, out ushort vr4Val)
        {
            bool bFound = false;
            vr4 = 0;
            vr4Val = 0;
            try
            {
                ushort[] respData = respCurve.Data;
                ushort[] refData = refCurve.Data;
                int runCount = respData.Length;
                int refCount = refData.Length;

                // find location of 100% peak in VR3 e.g., 58dB
                ushort vr3Loc;
                vr3Loc = refCurve.VR_100;

                // Search between VRLoc3 and end of curve for first curve difference greater than VRerror%
                vr4 = vr3Loc;
                vr4 += 1;
                for (int i = vr3Loc; i < refCount; i++)
                {
                    // Zero reference samples are skipped so the ratio never divides by zero.
                    if (i > -1 && refData[i] > 0)
                    {
                        if (i - offset >= respData.Length)
                        {
                            //Should never get here but this break is here to avoid a unlikely Find() error.
                            break;
                        }
                        float fResult = respData[i - offset] / (float)refData[i];
                        if (fResult > vrError)
                        {
                            vr4 = (ushort)i;
                            vr4Val = Convert.ToUInt16((refData[i] * 100f) / refCurve.TargPeakRaw);
                            bFound = true;
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return bFound;
        }

        /// <summary>
        /// Scans from VR_100 down to one past VrLoc2 without stopping, so the lowest index whose
        /// relative difference stays within 1 - vrError wins; vr3 defaults to VrLoc2 + 1.
        /// </summary>
        public bool FindHighInsulVR3(ICurveResponse refCurve, ICurveResponse respCurve, float vrError, int offset, out ushort vr3, out ushort vr3Val)
        {
            bool bFound = false;
            vr3Val = 0;
            vr3 = 0;
            try
            {
                ushort[] respData = respCurve.Data;
                ushort[] refData = refCurve.Data;
                int runCount = respData.Length;
                int refCount = refData.Length;

                ushort vr2Loc;
                vr2Loc = refCurve.VrLoc2;

                ushort vr100Lrn;
                vr100Lrn = refCurve.VR_100;

                // Search from VR_100 down to VRLoc2 for curve points within VRerror%
                vr3 = vr2Loc;
                vr3 += 1;
                //start at 100
                for (int i = vr100Lrn; i > vr2Loc; i--)
                {
                    if (i >= 0 && i < refCount && refData[i] > 0 && (i - offset) < respData.Length)
                    {
                        float fNumerVal = respData[i - offset];
                        float fDenomVal = refData[i];
                        // Example: a reference of 500 and a response of 495 give 0.01, inside the
                        // 0.02 band for vrError 0.98.
                        float fResult = Math.Abs((fDenomVal - fNumerVal) / fDenomVal);

                        if (fResult <= 1 - vrError)
                        {
                            vr3 = (ushort)i;
                            vr3Val = Convert.ToUInt16((refData[i] * 100f) / refCurve.TargPeakRaw);
                            bFound = true;
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            return bFound;

        } // End FindHighInsulVR3()

        /// <summary>
        /// Walks from VrLoc1 toward VrLoc3 in steps of five and keeps the highest sample that is
        /// greater than the one five samples later; returns false when no step qualifies.
        /// </summary>
        private bool FindInitialPeak(ICurveResponse refCurve, out int peakIdx, out ushort peakVal)
        {
            bool bFound = false;
            peakVal = 0;
            peakIdx = 0;

            try
            {
                ushort[] data = refCurve.Data;
                int refCount = data.Length;
                ushort vr1Loc;
                vr1Loc = refCurve.VrLoc1;

                // It should not be assumed that the initial peak is between VRLoc1 and VRLoc3;
                // it could remain at 100% for a long span and exceed the VR3% level and still be valid
                // the only requirement is that the VRLoc1 must be the center of the peak to be used
                // as the initial peak
                ushort vrLoc3 = refCurve.VrLoc3;
                ushort step = 5;
                for (int i = vr1Loc; i < vrLoc3; i += step)
                {
                    // The sample five ahead must lie inside the data, so positions near the end
                    // are not tested; because peakVal starts at zero, zero samples never qualify.
                    if (i > -1 && i + step < refCount && data[i] > data[i + step] && data[i] > peakVal)
                    {
                        peakIdx = i;
                        peakVal = data[i];
                        bFound = true;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            return bFound;
        }

    }  // end class CdaAnalysis

}
