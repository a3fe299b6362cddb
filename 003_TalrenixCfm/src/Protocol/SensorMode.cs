namespace Talrenix.Cfm.Protocol
{
    /// <summary>
    /// Represents the sensor mode.
    /// </summary>
    public enum SensorMode : ushort
    {
        /// <summary>
        /// Compression Alternating Current (AC).
        /// </summary>
        [Key("set_CS_SensorModeCompressionAC")]
        ACCompression = 0,

        /// <summary>
        /// Tension Alternating Current (AC).
        /// </summary>
        [Key("set_CS_SensorModeTensionAC")]
        ACTension = 1,

        /// <summary>
        /// Compression Direct Current (DC).
        /// </summary>
        [Key("set_CS_SensorModeCompressionDC")]
        DCCompression = 2,

        /// <summary>
        /// Tension Direct Current (DC).
        /// </summary>
        [Key("set_CS_SensorModeTensionDC")]
        DCTension = 3
    }
}
