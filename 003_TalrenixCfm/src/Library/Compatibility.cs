using System;
using System.Text.RegularExpressions;
using Talrenix.Cfm.Protocol;

namespace Talrenix.Cfm.Library
{
    /// <summary>
    /// Checks a connected CFM's firmware against what this software supports.
    /// </summary>
    public static class Compatibility
    {
        /// <summary>
        /// The newest firmware this software was made for.
        /// </summary>
        private const string NewestFirmware = "3.0.0";

        /// <summary>
        /// True when the device's firmware could be checked. max is then null, or the newest
        /// supported firmware when the device runs newer firmware or speaks a protocol later than
        /// ProtocolVer.Latest.
        /// </summary>
        public static bool Check(CfmDeviceModel model, out string max)
        {
            max = null;
            if (model == null || model.FirmwareVersion == null)
                return false;

            // The device sends 12 raw characters, padded after the dotted version.
            Match m = Regex.Match(model.FirmwareVersion, @"\d+(\.\d+){1,3}");
            Version firmware;
            if (!m.Success || !Version.TryParse(m.Value, out firmware))
                return false;

            if (firmware > Version.Parse(NewestFirmware) || model.ProtocolVersion > (ushort)ProtocolVer.Latest)
                max = NewestFirmware;
            return true;
        }
    }
}
