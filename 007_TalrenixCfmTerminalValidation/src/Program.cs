using System;

namespace Talrenix.Cfm.TerminalValidation
{
    /// <summary>
    /// The study's shared calculations.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// The gap between the good crimps' boundary and the closer of the insulation and missing
        /// strands boundaries: the higher, the better the fault classes separate from the good one.
        /// </summary>
        public static float CalculateDelta(float good, float insul, float missing)
        {
            return Math.Min(insul, missing) - good;
        }
    }
}
