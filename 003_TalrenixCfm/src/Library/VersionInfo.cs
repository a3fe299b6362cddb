/*
 * Holds software, firmware and protocol version strings and a product ID as plain settable
 * properties.
 */
using Talrenix.Utilities;
using Talrenix.Cfm.Protocol;

namespace Talrenix.Cfm.Library
{
    public class VersionInfo
    {
        public string SoftwareVer { get; set; }
        public string FirmwareVer { get; set; }
        public string ProtocolVer { get; set; }
        public string ProductID { get; set; }

    } 
}
