/*
 * Wraps a 22-character part-manager record: one hex digit of command, a two-digit hex profile
 * index and a 19-character profile name kept as text. Each property parses or writes its span of
 * the base buffer on every access. SetDefault changes nothing, so the shared Default is the bare
 * record from the length constructor.
 */
using System;
using System.Globalization;

namespace Talrenix.Cfm.Protocol
{
    public class CfmPartManager : Settings, ICfmPartManager
    {
        private static int _dataLen = 22;                   // size as of firmware datecode 20181220.1

        private static ICfmPartManager _default;


        #region Get & Set PartManager Command, Profile Index, and Profile Name

        public PMCommand Command
        {
            // A single hex digit, 0 to 15, cast to PMCommand without range checking.
            get { return (PMCommand)Byte.Parse(data.ToString(0, 1), System.Globalization.NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 0, 1); }
        }

        public int ProfileIndex
        {
            // Two hex digits, so the index ranges from 0 to 255; "1F" reads as 31.
            get { return Int32.Parse(data.ToString(1, 2), System.Globalization.NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 1, 2); }
        }

        public string ProfileName
        {
            // Returned exactly as stored, with no trimming.
            get { return data.ToString(3, 19); }
            set { Set(value, 3, 19); }
        }
        #endregion

        public ICfmPartManager Clone()
        {
            return new CfmPartManager(this.Response, this.data.ToString());
        }

        public override void SetDefault()
        {
        }

        internal CfmPartManager() : base(_dataLen, null, SettingsType.PartManager) { }
        internal CfmPartManager(string data) : this(null, data) { }
        public CfmPartManager(IResponse response, string data) : base(data, response, SettingsType.PartManager) { }

        public static ICfmPartManager Default
        {
            get
            {
                if (_default == null)
                {
                    CfmPartManager cfmPartManager = new CfmPartManager();
                    cfmPartManager.SetDefault();
                    _default = cfmPartManager;
                }
                return _default;
            }
        }

        public override string ToString() { return data.ToString(); }
    }
}
