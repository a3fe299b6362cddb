namespace Talrenix.Utilities
{
    /// <summary>
    /// A channel's validation mode, one hex digit on the wire.
    /// </summary>
    public enum ValidationMode
    {
        Off,
        On,
    }
}
