/*
 * Holds the catalogue keys as const strings whose values spell their own names, so a key reaches
 * ResourceManager.GetString as a named symbol instead of a typed literal. Because C# copies const
 * values into each caller when it compiles, a changed value only reaches other assemblies once
 * they are rebuilt.
 */
namespace Talrenix.Utilities
{
    /// <summary>
    /// Keys of the string catalogue used by the terminal validation report; each value is its name.
    /// </summary>
    public static class ResourceProperty
    {
        /// <summary>
        /// The keys run in ordinal order of their names: upper-case prefixes come before "tmv_",
        /// and "InsulDetRate" comes before "InsulDetection" because 'R' sorts before 'e'. A new key
        /// fits in by the same comparison.
        /// </summary>
        public const string Hst_NumSamples = "Hst_NumSamples";
        public const string Hst_TitlePeak = "Hst_TitlePeak";
        public const string SPC_Adv_Mean = "SPC_Adv_Mean";
        /// <summary>
        /// The value must match the catalogue's key exactly, digit included, or the lookup finds
        /// nothing for it.
        /// </summary>
        public const string tmv_3Stdv = "tmv_3Stdv";
        public const string tmv_ApplicationInfo = "tmv_ApplicationInfo";
        public const string tmv_CDAData = "tmv_CDAData";
        public const string tmv_CDADistribution = "tmv_CDADistribution";
        public const string tmv_CDALimit = "tmv_CDALimit";
        public const string tmv_CDAScatterPlot = "tmv_CDAScatterPlot";
        public const string tmv_CDAStdDev = "tmv_CDAStdDev";
        public const string tmv_CDAValues = "tmv_CDAValues";
        public const string tmv_EmptyCrimps = "tmv_EmptyCrimps";
        public const string tmv_Failed = "tmv_Failed";
        public const string tmv_GoodCrimps = "tmv_GoodCrimps";
        public const string tmv_Headroom = "tmv_Headroom";
        public const string tmv_InsulCrimps = "tmv_InsulCrimps";
        public const string tmv_InsulDetRate = "tmv_InsulDetRate";
        public const string tmv_InsulDetection = "tmv_InsulDetection";
        public const string tmv_InsulationCrimp = "tmv_InsulationCrimp";
        public const string tmv_Maximum = "tmv_Maximum";
        public const string tmv_MeanCDA = "tmv_MeanCDA";
        public const string tmv_MeanPeak = "tmv_MeanPeak";
        public const string tmv_MinCPK = "tmv_MinCPK";
        public const string tmv_MissingCrimps = "tmv_MissingCrimps";
        public const string tmv_MissingDetRate = "tmv_MissingDetRate";
        public const string tmv_MissingDetection = "tmv_MissingDetection";
        public const string tmv_MissingStrands = "tmv_MissingStrands";
        public const string tmv_Optimized = "tmv_Optimized";
        public const string tmv_Passed = "tmv_Passed";
        public const string tmv_PeakData = "tmv_PeakData";
        public const string tmv_PeakDistribution = "tmv_PeakDistribution";
        public const string tmv_PeakScatterPlot = "tmv_PeakScatterPlot";
        public const string tmv_PeakStdDev = "tmv_PeakStdDev";
        public const string tmv_PeakValues = "tmv_PeakValues";
        public const string tmv_ResultsSumm = "tmv_ResultsSumm";
        public const string tmv_Target = "tmv_Target";
        public const string tmv_TermValidReport = "tmv_TermValidReport";
    }
}
