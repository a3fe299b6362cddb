namespace Talrenix.Cfm.Protocol
{
    /// <summary>
    /// Represents the sensor units.
    /// </summary>
    public enum SensorUnits : byte
    {
        /// <summary>
        /// Pounds (Lbs).
        /// </summary>
        [Key("set_CS_SensorUnitsLbs")]
        Lbs = 0,

        /// <summary>
        /// Kilograms (Kg).
        /// </summary>
        [Key("set_CS_SensorUnitsKg")]
        Kg = 1,

        /// <summary>
        /// Newtons (N).
        /// </summary>
        [Key("set_CS_SensorUnitsNewton")]
        N = 2,

        /// <summary>
        /// Kilonewtons (kN).
        /// </summary>
        [Key("set_CS_SensorUnitsKN")]
        kN = 3,

        /// <summary>
        /// Engineering units (eu).
        /// </summary>
        [Key("set_CS_SensorUnitsEU")]
        eu = 4,

        /// <summary>
        /// Millivolts (mV).
        /// </summary>
        [Key("set_CS_SensorUnitsmV")]
        mV = 5
    }
}
