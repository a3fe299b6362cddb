using System;

namespace Talrenix.Cfm.Protocol
{
    /// <summary>
    /// Represents the first steps in the analysis pipeline that splits out the sigma measures.
    /// </summary>
    [Flags]
    public enum SigmaAnalysis : byte
    {
        /// <summary>
        /// No sigma analysis.
        /// </summary>
        None = 0x00,

        /// <summary>
        /// Peak detection.
        /// </summary>
        Peak = 0x01,

        /// <summary>
        /// Area detection.
        /// </summary>
        Area = 0x02,

        /// <summary>
        /// Area based output of the peak sample.
        /// </summary>
        AreaFactor = 0x04
    }
}
