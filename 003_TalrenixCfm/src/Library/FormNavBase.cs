/*
 * Two plain data holders with no logic. One groups per-channel settings with device settings; the
 * other groups device, interface, input, output and IP settings. Both carry version info and a
 * file path.
 */
using Talrenix.Cfm.Protocol;

namespace Talrenix.Cfm.Library
{
    public class CfmFriendlySettings
    {
        public IChannelSettings[] ChannelSettings { get; set; }

        public IDeviceSettings DeviceSettings { get; set; }

        public VersionInfo VersionInfo { get; set; }

        public string OrgFilePath{ get; set; }
    }

    public class MachFriendlySettings
    {
        public IDeviceSettings DeviceSettings { get; set; }
        public IInterfaceSettings[] InterfaceSettings { get; set; }
        public IInputSettings InputSettings { get; set; }
        public IOutputSettings OutputSettings { get; set; }

        // added for v3.3.1
        public ICfmIPSettings CfmIPSettings { get; set; }
        

        public VersionInfo VersionInfo { get; set; }
        public string OrgFilePath { get; set; }

    }
}
