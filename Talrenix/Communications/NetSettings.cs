namespace Talrenix.Communications
{
    /// <summary>
    /// The IP configuration of a network module, addresses in dotted text.
    /// </summary>
    public class NetSettings
    {
        /// <summary>
        /// True when the module takes its address from DHCP.
        /// </summary>
        public bool IsAutoIP { get; set; }

        public string IPAddress { get; set; }

        public string SubnetMask { get; set; }

        public string Gateway { get; set; }
    }
}
