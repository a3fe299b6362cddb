using System;

namespace Talrenix.Cfm.Protocol
{
    /// <summary>
    /// Represents the test result.
    /// </summary>
    [Flags]
    public enum TestResult : ushort
    {
        /// <summary>
        /// No result (yet).
        /// </summary>
        None = 0x00,

        /// <summary>
        /// Gross CDA failure.
        /// </summary>
        [Key("TR_CDAL_Failure")]
        GrossCDA = 0x01,

        /// <summary>
        /// Gross CMM failure.
        /// </summary>
        [Key("TR_CMM_Failure")]
        GrossCMM = 0x02,

        /// <summary>
        /// Timeout.
        /// </summary>
        [Key("TR_Trig_Timeout")]
        TrigTimeout = 0x04,

        /// <summary>
        /// Sigma CDA failure.
        /// </summary>
        [Key("TR_CDAL_Sigma_Failure")]
        SigmaCDA = 0x10,

        /// <summary>
        /// Sigma CMM failure.
        /// </summary>
        [Key("TR_CMM_Sigma_Failure")]
        SigmaCMM = 0x20,

        Warning = 0x40,
        PlError = 0x80,
        Pass = None,
        Passed = None
    }
}
