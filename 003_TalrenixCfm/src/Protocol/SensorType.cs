namespace Talrenix.Cfm.Protocol
{
    /// <summary>
    /// Represents the sensor type.
    /// </summary>
    public enum SensorType : byte
    {
        /// <summary>
        /// Current.
        /// </summary>
        Current = 0,

        /// <summary>
        /// Voltage.
        /// </summary>
        Voltage = 1
    }
}
