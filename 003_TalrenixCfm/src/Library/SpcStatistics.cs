/*
 * Holds SPC results as settable properties with no logic of its own: pass and fail counts, scrap,
 * and for CdaE and Peak their Cp, Cpk, mean, min, max and sigma.
 */
namespace Talrenix.Cfm.Library
{
    /// <summary>
    /// C#  class for SPC statistics
    /// </summary>
	public class SpcStatistics
	{
		#region Fields (1)

        // pass/fail counters
        public int TotalPass { get; set; }
        public int TotalFail { get; set; }
        /// <summary>
        /// Scrap is set on its own and is not computed here from TotalPass and TotalFail.
        /// </summary>
        public float Scrap { get; set; }


        /// <summary>
        /// Capability indices come in CdaE and Peak pairs, matching the summary statistics below.
        /// </summary>
        public float CpkCdaE { get; set; }
        public float CpCdaE { get; set; }
        public float CpkPeak { get; set; }
        public float CpPeak { get; set; }

        public float MeanCdaE { get; set; }
        public float MinCdaE { get; set; }
        public float MaxCdaE { get; set; }
        public float SigmaCdaE { get; set; }

        public float MeanPeak { get; set; }
        public float MinPeak { get; set; }
        public float MaxPeak { get; set; }
        public float SigmaPeak { get; set; }
		#endregion Fields
	} // end class SpcStatistics
} // end Talrenix.Cfm.Library
