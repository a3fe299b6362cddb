/*
 * Holds a 38-character record with no field accessors, tagged with the Device settings type; its
 * contents are reachable only as raw text through ToString. SetDefault leaves the record
 * unchanged.
 */
namespace Talrenix.Cfm.Protocol
{
    public class SpecialFuncData : Settings, ISpecialFuncData
    {
        private static int _dataLen = 38;               // size as of firmware datecode 20190402.1

        public override void SetDefault() {}

        internal SpecialFuncData() : base(_dataLen, null, SettingsType.Device) { }
        internal SpecialFuncData(string data) : this(null, data) { }
        public SpecialFuncData(IResponse response, string data) : base(data, response, SettingsType.Device) { }

        public override string ToString() { return data.ToString(); }
    }
}
