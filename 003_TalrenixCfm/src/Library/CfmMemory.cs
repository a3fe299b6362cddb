/*
 * Holds the device-wide settings responses. CfmLogEntry's constructor copies the device, input and
 * output settings from it; Nullify clears all four.
 */
using Talrenix.Cfm.Protocol;

namespace Talrenix.Cfm.Library
{
    public class CfmMemory : ISettingsResponses
    {
        public IDeviceSettings DeviceSettings { get; set; }
        public IOutputSettings OutputSettings { get; set; }
        public IInputSettings InputSettings { get; set; }
        public ICfmIPSettings CfmIPSettings { get; set; }

        internal void Nullify()
        {
            DeviceSettings = null;
            OutputSettings = null;
            InputSettings = null;
            CfmIPSettings = null;
        }
    }
}
