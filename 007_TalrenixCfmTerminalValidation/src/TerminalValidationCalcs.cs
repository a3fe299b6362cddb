using System;
using System.Collections.Generic;
using System.Linq;

using Talrenix.Cfm.Protocol;
using Talrenix.Cfm.TerminalValidation;
using System.IO;

namespace Talrenix.Cfm.TerminalValidation
{     
    #region LogFileRecStats
    /// <summary>
    /// Log File Receipt Stats
    /// Holds curve counts specific to writing Curve data to colour-coded .log files.
    /// </summary>
    public class LogFileRecStats
    {
        public int NumGood      { get; set; }     // # of good CFM curves     
        public int NumEmpty     { get; set; }	  // # of empty crimps
        public int NumMissing   { get; set; }     // # of missing or timeout
        public int NumInsul      { get; set; }    // # of insulation hits

        public int ReqGood      { get; set; }     // Required # samples - Good
        public int ReqEmpty     { get; set; }	  // Required # samples - Empty
        public int ReqMissing   { get; set; }     // Required # samples - Missing
        public int ReqInsul     { get; set; }    // Required # samples - Insulation
    }
    #endregion
    
    #region TermProcess
    public class TermProcess
    {
        public string Title { get; set; }           // Title of the process
        public string StepDetail { get; set; }		// Usually cross-section label
        public Process ProcessStep { get; set; }    // Process step enum

        // Tracking        
        public bool IsComplete { get; set; }        // Process has succeeded and is complete        
        public bool IsCurrent { get; set; }         // Process in currently running
        public bool IsStarted { get; set; }         // Process start has been requested
        public int TotalGood { get; set; }          // Process Count: Good
        public int TotalBad { get; set; }           // Process Count: Bad
        
        // Optimized CDA count 
        public int TotalSamples { get { return CurveResponses.Count; } }     // Total # of Actuations (aka curves)
        public int TotalNeeded { get; set; }        // Repetitions
        public int TotalFileSamples { get; set; }   // Total # curves read from log file:  empties, ready, misses, hits.

        public float CdaLimit { get; set; }               // CDA Limit from Par file
        public static string Units { get; set; }    	// CDA/mm/mm^2/N

        /// <summary>
        /// Peak of the last curve in LearnCurveATR table, else of CurveLearnResp (a reviewed study's learn curve).
        /// </summary>
        public int LearnPeak
        { 
	        get {
                // A null last entry yields the learn response's peak, the same as an empty table; 0 without either.
                if (LearnCurveATR.Count > 0 && LearnCurveATR[LearnCurveATR.Count - 1] != null)
                {
                    return LearnCurveATR[LearnCurveATR.Count - 1].ActPeak;
                }
                else return CurveLearnResp?.ActPeak ?? 0; 
	        }
        }

        public float Distribution { get; set; }     // Distribution 
        public float Headroom { get; set; }   // Headroom from Par File

        public float MeanPeak { get; set; }
        
        public ICurveResponse CurveLearnResp { get; set; }
        public List<ICurveResponse> CurveResponses = new List<ICurveResponse>();       // holds current curve responses for this process step
        public List<ICurveResponse> LearnCurveATR = new List<ICurveResponse>();        // Curves per ATR

        public const int PROCESS_HEADROOM = 3;

        #region Constructors
        public TermProcess()
        { 
        }
        public TermProcess(Process process)
        {
            this.ProcessStep = process;
        }
        #endregion


        #region Utility methods

        /// <summary>
        /// Re-initialize to original values / clear out results.
        /// </summary>
        public void Initialize()
        {
            LearnCurveATR.Clear();
            CurveResponses.Clear();
            CurveLearnResp = null;
            IsComplete = false;
            IsCurrent = false;
            IsStarted = false;
            TotalGood = 0;
            TotalBad = 0;
            MeanPeak = 0;
            CdaLimit = 0;
        }

        /// <summary>
        /// Falls back to the type name when no title is set, which matters wherever the object is
        /// shown as text.
        /// </summary>
        public override string ToString()
        {
            if (String.IsNullOrEmpty(Title))
                return base.ToString();
            else return Title; 
        }
        #endregion


        #region Stats - Peak | CDA

        private StatsCda _statsCda = null;
        public StatsCda StatsCdaObj
        {
            get
            {
                if (_statsCda == null)
                {
                    _statsCda = new StatsCda();
                }
                return _statsCda;
            }
        }

        private StatsPeak _statsPeak = null;
        public StatsPeak StatsPeakObj
        {
            get
            {
                if (_statsPeak == null)
                {
                    _statsPeak = new StatsPeak();
                }
                return _statsPeak;
            }
        }
            
        
        
        /// <summary>
        /// Get Peak stats for the current curve result container.
        /// </summary>
        /// <returns></returns>
        public StatsPeak GetProcessStatsPeak( float peakTolerance = 0)
        {
            // This reuses the same instance that StatsPeakObj returns, so earlier callers see the
            // updated values.
            if (_statsPeak == null)
            {
                _statsPeak = new StatsPeak();
            }

            _statsPeak.ProcessStep = this.ProcessStep;

            ushort mxP, mnP, tgP;
            float stdV, vP, meanP;
            
            // Get data points from Curve Responses
            _statsPeak.DataPeak = GetPeakData(out mxP, out mnP, out tgP);

            // Max | Min        
            _statsPeak.MaxPeak = mxP;
            _statsPeak.MinPeak = mnP;
            
            // Distribution
            _statsPeak.Distribution = GetDistribution(ValueType.Peak, false, out stdV, out vP, out meanP);

            // Mean
            _statsPeak.MeanPeak = meanP;
            
            // Standard Deviation
            _statsPeak.StandardDev = (float)stdV;

            // Variance
            _statsPeak.Variance = vP;

            //Headroom 
            _statsPeak.Headroom = this.Headroom;

            // CPK - Peak
            if (this.ProcessStep == Process.MakeGoodCrimps && peakTolerance > 0)
            {
                float cp, cpk;
                this.GetPeak_CpkCp(meanP, stdV, tgP, peakTolerance, out cpk, out cp);
                _statsPeak.PeakCPK = cpk;
            }


            return _statsPeak;
        }


        /// <summary>
        /// Get CDA Stats for the current process step.
        /// </summary>
        /// <returns></returns>
        public StatsCda GetProcessStatsCda(bool useOptimizedCDA = false)
        {
            if (_statsCda == null)
            {
                _statsCda = new StatsCda();
            }

            _statsCda.ProcessStep = this.ProcessStep;

            ushort mxC, mnC;
            float stdV, vC, meanC;

            // Get data points from Curve Responses               
            if (useOptimizedCDA == true)
            {            
                // The return value is discarded, so DataCda keeps its previous contents. Min/max
                // come from DataCdaOptimized, which must already be set or the foreach throws.
                this.GetCdaData(true, out mxC, out mnC);  // uses _statsCda.DataCdaOptimized, which is also evaluated in the statistics below
            }
            else
            {
                _statsCda.DataCda = GetCdaData(false, out mxC, out mnC);                                        
            }

            // Max | Min
            _statsCda.MaxCda = mxC;
            _statsCda.MinCda = mnC;
        
            // Distribution
            this.GetDistribution(ValueType.Cda, useOptimizedCDA, out stdV, out vC, out meanC);

            // Mean
            _statsCda.MeanCda = meanC;

            // Standard Deviation
            _statsCda.StandardDev = (float)stdV;             

                       
            // Variance
            _statsCda.Variance = vC;

            
            // CPK - CDA
            if (this.ProcessStep == Process.MakeGoodCrimps)
            {
                float cp, cpk;
                // _statsCda.CdaLimit is never assigned in this class, so it keeps whatever was set
                // elsewhere. The step's own CdaLimit property is not used here.
                this.GetCDA_CpkCp(meanC, stdV, _statsCda.CdaLimit, out cpk, out cp);
                _statsCda.CdaCPK = cpk;
            }

            // Distribution
            if (_statsPeak != null)
                Distribution = (float)_statsPeak.Distribution;

          
            return _statsCda;
        }

        /// <summary>
        /// Get peak data values.
        /// </summary>
        /// <param name="maxPeak"></param>
        /// <param name="minPeak"></param>
        /// <param name="targPeak"></param>
        public float[] GetPeakData(out ushort maxPeak, out ushort minPeak, out ushort targPeak)
        {
            maxPeak = 0;
            minPeak = 0;
            targPeak = 0;

            List<float> scaledPeaks = new List<float>();
            foreach (ICurveResponse rsp in this.CurveResponses)
            {
                // Only responses with MsgIndex '4' that pass IsSampleValid count. Empty, missing
                // and other messages are excluded from every statistic.
                if (rsp.MsgIndex == '4' && 
                    CdaAnalysis.IsSampleValid(rsp))
                {
                    scaledPeaks.Add((float)rsp.ActPeak);

                    // The target is the last valid response's TargPeakScaled, so it stays 0 when
                    // there are no valid samples.
                    targPeak = rsp.TargPeakScaled;
                }
            }

            float[] peakData;

            peakData = new float[scaledPeaks.Count];

            if (scaledPeaks.Count > 0)
            {
                maxPeak = (ushort)scaledPeaks.Max();
                minPeak = (ushort)scaledPeaks.Min();
                scaledPeaks.CopyTo(peakData);
            }

            return peakData;
        }

        /// <summary>
        /// Get Peak Cp | Cpk 
        /// </summary>
        /// <param name="meanPeak"></param>
        /// <param name="stdvPeak"></param>
        /// <param name="peakTarget"></param>
        /// <param name="peakTolerance"></param>
        /// <param name="cpkPeak"></param>
        /// <param name="cpPeak"></param>
        public void GetPeak_CpkCp(float meanPeak, float stdvPeak, float peakTarget, float peakTolerance, out float cpkPeak, out float cpPeak)
        {
            cpPeak = 0;
            cpkPeak = 0;

            // With zero deviation (fewer than two distinct values, or no valid samples) both
            // outputs stay 0 rather than dividing by zero.
            if (stdvPeak > 0)
            {
                cpPeak = peakTarget / (6 * (stdvPeak));

                cpkPeak = (peakTarget - meanPeak) / (3 * (stdvPeak));
            }
            //cp=T/6σ      cpk = (T - MeanPeak) / 3σ
                
            // Peak tolerance in percent of the target
            float PEAKTOL = peakTarget * peakTolerance / 100;

            //UpperPeakLimit
            float UPL = peakTarget + PEAKTOL; 

            //LowerPeakLimit
            float LPL = peakTarget - PEAKTOL;

            // When a deviation exists, this block overwrites the single-sided Cp/Cpk computed
            // above, so the result always uses the two-sided band around the target.
            if (stdvPeak > 0)
            {
                //Cp = (USL - LSL) / 6 * σ
                cpPeak = (UPL - LPL) / (6 * stdvPeak);

                //Cpk = min((USL - mean) / 3 * σ, (mean - LSL) / 3 * σ)
                float cpkUPL = (UPL - meanPeak) / (3 * stdvPeak);

                float cpkLPL = (meanPeak - LPL) / (3 * stdvPeak);

                // Cpk is the smaller of the two one-sided distances, so a mean off-centre in
                // either direction lowers it. With mean 1010, limits 950/1050 and σ 10, the two
                // sides are 1.33 and 2.0, giving a Cpk of 1.33.
                cpkPeak = Math.Min((float)cpkUPL, (float)cpkLPL);
                

            }

        }


        /// <summary>
        /// Get CDA data set.
        /// </summary>
        /// <param name="useOptimizedCDA"></param>
        /// <param name="maxCda"></param>
        /// <param name="minCda"></param>
        public float[] GetCdaData(bool useOptimizedCDA , out ushort maxCda, out ushort minCda)
        {
            maxCda = 0;
            minCda = 0;

            List<float> scaledCda = new List<float>();
            
            // Optimized
            if (useOptimizedCDA)
            {
                // The optimized set is taken as is, without the MsgIndex or validity filter
                // applied to curve responses. It throws if _statsCda or its DataCdaOptimized is
                // null.
                foreach (float cda in _statsCda.DataCdaOptimized)
                {                   
                    scaledCda.Add(cda);
                }
            }
            else
            {
                foreach (ICurveResponse rsp in this.CurveResponses)
                {
                    // Is it valid for the query?
                    if ((rsp.MsgIndex == '4') && CdaAnalysis.IsSampleValid(rsp))
                    {
                        // ActCda is divided by 10, so a raw value of 523 becomes 52.3. The same
                        // scale is used in GetMean and GetVariance so that the statistics stay
                        // consistent.
                        scaledCda.Add(rsp.ActCda / 10f);
                    }
                }
            }

            // Create Data Array

            float[] cdaData;

            cdaData = new float[scaledCda.Count];

            if (scaledCda.Count > 0)
            {
                // Casting to ushort truncates the fraction, so 52.9 is reported as 52 in
                // MaxCda/MinCda.
                maxCda = (ushort)scaledCda.Max();
                minCda = (ushort)scaledCda.Min();

               
                scaledCda.CopyTo(cdaData);
            }

            return cdaData;
        }

        

        /// <summary>
        /// CDA | Cp | Cpk
        /// </summary>
        /// <param name="meanCDA"></param>
        /// <param name="stdvCDA"></param>
        /// <param name="cdaLimit"></param>
        /// <param name="cpkCda"></param>
        /// <param name="cpCda"></param>
        public void GetCDA_CpkCp(float meanCDA, float stdvCDA, float cdaLimit, out float cpkCda, out float cpCda)
        {
            cpCda = 0;
            cpkCda = 0;

            if (stdvCDA > 0)
            {
                //CP = CDA_LIMIT / 6 * CDA_STDEV   
                cpCda = cdaLimit / (6 * ( stdvCDA));

                //CPK = (CDA_LIMIT - CDA_MEAN) / 3 * CDA_STDEV
                cpkCda = (cdaLimit - meanCDA) / (3 * (stdvCDA));
            }
        }
        
        /// <summary>
        /// Get the primary peak or CDA average value.
        /// </summary>
        /// <param name="valueType"></param>
        /// <param name="useOptimizedCDA"></param>
        /// <returns></returns>
        public float GetMean(ValueType valueType, bool useOptimizedCDA)
        {
            float valueMetric = 0;
            int sampCount = 0;
                       
            // This records the chosen data source on the CDA stats as a side effect of computing
            // the mean.
            if (valueType == ValueType.Cda && _statsCda != null)
            {
                _statsCda.UseOptimizedCDA = useOptimizedCDA;
            }

            // Optimized CDA
            if (valueType == ValueType.Cda && _statsCda != null && useOptimizedCDA == true)
            {
                foreach (float cda in _statsCda.DataCdaOptimized)
                {
                    valueMetric += (float)(cda);
                    sampCount++;
                }
            }
            else
            {
                // Curve Responses
                foreach (ICurveResponse rsp in this.CurveResponses)
                {
                    // Is it valid for the query?
                    if ((rsp.MsgIndex == '4') && CdaAnalysis.IsSampleValid(rsp))
                    {
                        valueMetric += (valueType == ValueType.Peak) ? rsp.ActPeak : rsp.ActCda / 10f;

                        sampCount++;
                    }
                }
            } 

            if (sampCount <= 0)
            {
                return 0;
            }
            // Returns 0 on an empty set instead of NaN.
            return (float)valueMetric / sampCount;
        }

        /// <summary>
        /// Return Variance based on Mean Formula
        /// </summary>
        /// <param name="valueType"></param>
        /// <param name="useOptimizedCDA"></param>
        /// <param name="mean"></param>
        /// <returns></returns>
        public float GetVariance(ValueType valueType, bool useOptimizedCDA, out float mean)
        {
            float sumV = 0;
            int sampCount = 0;
            
            mean = GetMean(valueType, useOptimizedCDA);
            
            // With a mean of 0 (no samples, or all zero) the deviation sum is skipped and the
            // variance is 0.
            if (mean > 0)
            {
                // Optimized CDA
                if (useOptimizedCDA && valueType == ValueType.Cda)
                {
                    foreach (float cda in _statsCda.DataCdaOptimized)
                    {
                        sumV += (float)Math.Pow(((float)cda - mean), 2);
                        sampCount++;
                    }
                }
                else
                {
                    foreach (ICurveResponse rsp in this.CurveResponses)
                    {
                        if ((rsp.MsgIndex == '4') && CdaAnalysis.IsSampleValid(rsp))
                        {
                            sumV += (valueType == ValueType.Peak) ?
                                (float)Math.Pow((rsp.ActPeak - mean), 2) : (float)Math.Pow(((float)rsp.ActCda / 10 - mean), 2);

                            sampCount++;
                        }
                    }
                }
            }

            if (sampCount <= 0)
                return 0;

            // This is the population variance (divided by n, not n-1). For example, peaks 98, 100
            // and 102 give 8/3 ≈ 2.67.
            return sumV / sampCount; // variance
        }

        /// <summary>
        /// Get StdDev and return Variance and Mean as outputs.
        /// </summary>
        /// <param name="valueType"></param>
        /// <param name="useOptimizedCDA"></param>
        /// <param name="variance"></param>
        /// <param name="mean"></param>
        /// <returns></returns>
        public float GetStdDeviation(ValueType valueType, bool useOptimizedCDA, out float variance, out float mean)
        {
            variance = GetVariance(valueType, useOptimizedCDA, out mean);

            if (variance > 0)
            {
                return (float)Math.Sqrt(variance);
            }

            return 0;
        }

        /// <summary>
        /// Get Standard Deviation and Variations on Peak or CDA Type.
        /// </summary>
        /// <param name="valueType"></param>
        /// <param name="useOptimizedCDA"></param>
        /// <param name="stdDev"></param>
        /// <param name="variance"></param>
        /// <param name="mean"></param>
        /// <returns></returns>
        public float GetDistribution(ValueType valueType, bool useOptimizedCDA, out float stdDev, out float variance, out float mean)
        {
            stdDev = 0;
            mean = 0;
            float distrib = 0;

            stdDev = GetStdDeviation(valueType, useOptimizedCDA, out variance, out mean);

            // It stays 0 when the deviation or mean is zero, which avoids dividing by a zero mean.
            if (stdDev > 0 && mean > 0)
            {
                // This is the coefficient of variation in percent: σ 5 over mean 250 gives 2%.
                distrib = (stdDev / mean) * 100;
            }

            return distrib;
        }
        


        /// <summary>
        /// Peak Stats Container
        /// </summary>
        public class StatsPeak
        {
            public Process ProcessStep { get; internal set; }

            public float MeanPeak { get; internal set; }
            public float[] DataPeak { get; internal set; }

            public ushort MaxPeak { get; internal set; }
            public ushort MinPeak { get; internal set; }

            public float Variance { get; internal set; }
            public float StandardDev { get; internal set; }
            public float Distribution { get; internal set; }

            public float Headroom { get; internal set; }
            public float PeakCPK { get; internal set; }



            public bool IsPass { get ; set ; }

            /// <summary>
            /// The default is true, so a new container counts as a curve result until it is set
            /// otherwise.
            /// </summary>
            public bool IsCurveResult { get; set; } = true; // default
        }

        /// <summary>
        /// CDA Stats Container
        /// </summary>
        public class StatsCda
        {
            public Process ProcessStep { get; internal set; }

            public float CdaLimit { get; internal set; }
            public float MeanCda { get; internal set; }
            public float[] DataCda { get; internal set; }
            public float[] DataCdaOptimized { get; internal set; }

            public ushort MaxCda { get; internal set; }
            public ushort MinCda { get; internal set; }

            public float Variance { get; internal set; }
            public float StandardDev { get; internal set; }
            public float Distribution { get; internal set; }

            public float Headroom { get; internal set; }
            public float CdaCPK { get; internal set; }


            public bool IsPass { get; set; }

            public bool IsCurveResult { get; set; } = true; // default
            
            public bool UseOptimizedCDA { get; set; }
        }
        #endregion
    }
    #endregion
}
