/*
 * Holds one channel's calibration as a fixed 31-character text record and exposes its fields as
 * typed properties that parse and write hex spans of that text through the base Settings buffer.
 * Slope and Intercept are eight hex digits each, so a stored "FFFFFFFF" reads back as -1 through
 * Int32.Parse. Default lazily builds one shared instance through SetDefault. Clone makes a new
 * record from the current text, and WriteXmlElements emits the parsed values in decimal.
 */
using System;
using System.Globalization;
using System.Xml;

namespace Talrenix.Cfm.Protocol
{
    /// <summary>
    /// Per-channel calibration record, 31 characters of hex text.
    /// </summary>
    public class CalibrationSettings : Settings, ICalibrationSettings
    {
        /// <summary>
        /// The spans add up to this length: 1 status + 8 slope + 8 intercept + 10 date + 4 days =
        /// 31.
        /// </summary>
        private static int dataLen = 31;

        /// <summary>
        /// Falls back to channel 1 when there is no Header or when reading its Channel throws.
        /// </summary>
        public ushort Channel { get { try { return this.Header == null ? (ushort)1U : this.Header.Channel; } catch { } return 1; } }
        public byte StatusRW { get { return Byte.Parse(data.ToString(0, 1), System.Globalization.NumberStyles.HexNumber); } set { Set(value.ToString("X"), 0, 1); } }
        public int Slope { get { return Int32.Parse(data.ToString(1, 8), System.Globalization.NumberStyles.HexNumber); } set { Set(value.ToString("X"), 1, 8); } }
        public int Intercept { get { return Int32.Parse(data.ToString(9, 8), System.Globalization.NumberStyles.HexNumber); } set { Set(value.ToString("X"), 9, 8); } }
        public string DateStamp { get { return data.ToString(17, 10); } set { Set(value, 17, 10); } }
        /// <summary>
        /// The field starts at 27 and is four characters wide, ending the 31-character record.
        /// </summary>
        public int DaysToExpire { get { return Int32.Parse(data.ToString(27, 4), System.Globalization.NumberStyles.HexNumber); } set { Set(value.ToString("X"), 27, 4); } }

        public ICalibrationSettings Clone()
        {
            return new CalibrationSettings(this.Response, this.data.ToString());
        }

        public override void WriteXmlElements(XmlWriter w)
        {
            w.WriteStartElement("CalibrationSettings");
            w.WriteElementString("Channel", this.Channel.ToString());
            w.WriteElementString("StatusReadWrite", StatusRW.ToString());
            w.WriteElementString("Slope", Slope.ToString());
            w.WriteElementString("Intercept", Intercept.ToString());
            w.WriteElementString("DateStamp", DateStamp.ToString());
            w.WriteElementString("DaysToExpire", DaysToExpire.ToString());
            w.WriteEndElement(); // CalibrationSettings
        }

        /// <summary>
        /// StatusRW is not assigned here, so it keeps whatever the new buffer holds.
        /// </summary>
        public override void SetDefault()
        {
            Slope = 1;
            Intercept = 1;
            // Exactly the ten characters of the DateStamp span.
            DateStamp = "0000-00-00";
            DaysToExpire = 0;
            ResetModified();
        }

        internal CalibrationSettings() : base(dataLen, null, SettingsType.Calibrate){}
        internal CalibrationSettings(string data) : this(null, data) { }
        public CalibrationSettings(IResponse response, string data) : base(data, response, SettingsType.Calibrate) { }

        private static ICalibrationSettings _default;
        /// <summary>
        /// Built on first read and then returned to every caller, so a change made to it is seen by
        /// all later users.
        /// </summary>
        public static ICalibrationSettings Default
        {
            get
            {
                if (_default == null)
                {
                    CalibrationSettings d = new CalibrationSettings();
                    d.SetDefault();
                    _default = d;
                }
                return _default;
            }
        }
    }
}
