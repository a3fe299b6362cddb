namespace Talrenix.Cfm.Protocol
{
    /// <summary>
    /// Represents the trigger edge.
    /// </summary>
    public enum TriggerEdge : byte
    {
        /// <summary>
        /// Disabled.
        /// </summary>
        [Key("set_SC_EdgeDisabled")]
        Disabled = 0x00,

        /// <summary>
        /// Rising edge.
        /// </summary>
        [Key("IO_InputEdgeRising")]
        RisingEdge = 0x01,

        /// <summary>
        /// Falling edge.
        /// </summary>
        [Key("set_SA_SlopeFallingEdge")]
        FallingEdge = 0x02,

        /// <summary>
        /// Encoder.
        /// </summary>
        [Key("set_SC_EdgeEncoder")]
        Encoder = 0x03
    }
}
