/*
 * Wraps a 38-character feature-key record: one hex digit of key command, one hex digit of key
 * features and a 36-character payload. Each property parses or writes its span of the base buffer.
 * SetDefault fills the record with a key-code command, the OPC feature and an all-zero payload,
 * and the lazily built Default shares that record among all callers.
 */
using System.Globalization;

namespace Talrenix.Cfm.Protocol
{
    public class FeatureKeyControlData : Settings, IKeyControlData
    {
        public const int PayloadLen = 36;               //  match up with FeatureUpdateCode.cs
        public const int KeyCodeLen = 8;                //  non-coded keys are always this length

        /// <summary>
        /// 1 command digit + 1 feature digit + PayloadLen (36) = 38.
        /// </summary>
        private static int _dataLen = 38;               // size as of firmware datecode 20190402.1

        private static IKeyControlData _default;

        #region Get & Set Key Command, Key Features, and Payload
        public KeyControl KeyCommand
        {
            // Parsed through int and narrowed to byte before the enum cast; a single hex digit
            // gives 0 to 15.
            get { return (KeyControl)(byte)int.Parse(data.ToString(0, 1), NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 0, 1); }
        }

        public KeyFeature KeyFeatures
        {
            get { return (KeyFeature)(byte)int.Parse(data.ToString(1, 1), NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 1, 1); }
        }

        public string Payload
        {
            get { return data.ToString(2, PayloadLen); }
            set { Set(value, 2, PayloadLen); }
        }
        #endregion

        public IKeyControlData Clone()
        {
            return new FeatureKeyControlData(this.Response, this.data.ToString());
        }

        public override void SetDefault()
        {
            KeyCommand = KeyControl.KeyCode;
            KeyFeatures = KeyFeature.OPC;
            // "0" padded on the right to 36 characters, i.e. 36 zeros that fill the payload span.
            Payload = "0".PadRight(PayloadLen, '0');
        }

        internal FeatureKeyControlData() : base(_dataLen, null, SettingsType.KeyControl) { }
        internal FeatureKeyControlData(string data) : this(null, data) { }
        public FeatureKeyControlData(IResponse response, string data) : base(data, response, SettingsType.KeyControl) { }

        #region static properties

        public static IKeyControlData Default
        {
            get
            {
                if (_default == null)
                {
                    FeatureKeyControlData d = new FeatureKeyControlData();
                    d.SetDefault();
                    _default = d;
                }
                return _default;
            }
        }

        #endregion

        public override string ToString() { return data.ToString(); }
    }
}
