namespace Talrenix.Cfm.Protocol
{
    /// <summary>
    /// Represents the trigger source.
    /// </summary>
    public enum TriggerSource : byte
    {
        /// <summary>
        /// External.
        /// </summary>
        External = 0,

        /// <summary>
        /// Internal.
        /// </summary>
        Internal = 1
    }
}
