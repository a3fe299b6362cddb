/*
 * Holds one channel's interface settings as a 10-character hex record. It has two digits each for
 * the gross and sigma consecutive-failure counts, four for the external trigger timeout and one
 * each for the sigma and gross reset methods. Properties parse or write these spans of the base
 * buffer, and WriteXmlElements exports the counts in decimal and each reset method as a group of
 * boolean elements. Parse builds one record per '|'-separated entry from a text layout with
 * different offsets, and Default shares one record prepared by SetDefault.
 */
using System;
using System.Globalization;
using System.Xml;

namespace Talrenix.Cfm.Protocol
{
    public class InterfaceSettings : Settings, IInterfaceSettings
    {
        /// <summary>
        /// 2 + 2 + 4 + 1 + 1 = 10 characters.
        /// </summary>
        private static int dataLen = 10;

        /// <summary>
        /// Returns channel 1 when there is no Header or when reading its Channel throws.
        /// </summary>
        public ushort Channel { get { try { return Header == null ? (ushort)1U : this.Header.Channel; } catch { } return 1; } }
        
        public UInt16 ConsFailGross { get { return UInt16.Parse(data.ToString(0, 2), System.Globalization.NumberStyles.HexNumber); } set { Set(value.ToString("X"), 0, 2); } }
        public UInt16 ConsFailSigma { get { return UInt16.Parse(data.ToString(2, 2), System.Globalization.NumberStyles.HexNumber); } set { Set(value.ToString("X"), 2, 2); } }
        /// <summary>
        /// Four hex digits cap the timeout at 0xFFFF, 65535, although the property is UInt32.
        /// </summary>
        public UInt32 TrigExtTimeout { get { return UInt32.Parse(data.ToString(4, 4), System.Globalization.NumberStyles.HexNumber); } set { Set(value.ToString("X"), 4, 4); } }
        /// <summary>
        /// One hex digit each, cast to ResetMethods; Sigma is at index 8 and Gross at 9.
        /// </summary>
        public ResetMethods SDResetMethodSigma { get { return (ResetMethods)Byte.Parse(data.ToString(8, 1), System.Globalization.NumberStyles.HexNumber); } set { Set(value.ToString("X"), 8, 1); } }
        public ResetMethods SDResetMethodGross { get { return (ResetMethods)Byte.Parse(data.ToString(9, 1), System.Globalization.NumberStyles.HexNumber); } set { Set(value.ToString("X"), 9, 1); } }
        /// <summary>
        /// Builds a new record from the current text and keeps the same Response.
        /// </summary>
        public IInterfaceSettings Clone()
        {
            return new InterfaceSettings(this.Response, this.data.ToString());
        }

        public override void WriteXmlElements(XmlWriter w)
        {
            w.WriteStartElement("InterfaceSettings");
            w.WriteElementString("Channel", this.Channel.ToString());
            w.WriteElementString("ConsFailGross", ConsFailGross.ToString());
            w.WriteElementString("ConsFailSigma", ConsFailSigma.ToString());
            w.WriteElementString("TrigExtTimeout", TrigExtTimeout.ToString());
            w.WriteStartElement("SDResetMethodSigma");
            // Each flag is a lowercase "true" or "false", and all are false when the stored digit
            // matches none of the ten listed methods.
            w.WriteElementString("None", (SDResetMethodSigma == ResetMethods.None).ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("Keypad", (SDResetMethodSigma == ResetMethods.Keypad).ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("Password", (SDResetMethodSigma == ResetMethods.Password).ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("Input1", (SDResetMethodSigma == ResetMethods.Input1).ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("Input2", (SDResetMethodSigma == ResetMethods.Input2).ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("Input3", (SDResetMethodSigma == ResetMethods.Input3).ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("Input4", (SDResetMethodSigma == ResetMethods.Input4).ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("Input5", (SDResetMethodSigma == ResetMethods.Input5).ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("Input6", (SDResetMethodSigma == ResetMethods.Input6).ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("QPMLink", (SDResetMethodSigma == ResetMethods.QPMLink).ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteEndElement(); // SDResetMethodSigma
            w.WriteStartElement("SDResetMethodGross");
            w.WriteElementString("None", (SDResetMethodGross == ResetMethods.None).ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("Keypad", (SDResetMethodGross == ResetMethods.Keypad).ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("Password", (SDResetMethodGross == ResetMethods.Password).ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("Input1", (SDResetMethodGross == ResetMethods.Input1).ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("Input2", (SDResetMethodGross == ResetMethods.Input2).ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("Input3", (SDResetMethodGross == ResetMethods.Input3).ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("Input4", (SDResetMethodGross == ResetMethods.Input4).ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("Input5", (SDResetMethodGross == ResetMethods.Input5).ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("Input6", (SDResetMethodGross == ResetMethods.Input6).ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("QPMLink", (SDResetMethodGross == ResetMethods.QPMLink).ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteEndElement(); // SDResetMethodGross
            w.WriteEndElement(); // InterfaceSettings
        }

        /// <summary>
        /// The 500 timeout is held as hex, "1F4" in the text. SDResetMethodSigma is not assigned,
        /// so it keeps whatever the new buffer holds.
        /// </summary>
        public override void SetDefault()
        {
            ConsFailGross = 1;
            ConsFailSigma = 1;
            TrigExtTimeout = 500;
            SDResetMethodGross = ResetMethods.Keypad;
            ResetModified();
        }

        internal InterfaceSettings() : base(dataLen, null, SettingsType.Interface){}
        internal InterfaceSettings(string data) : this(null, data) { }
        public InterfaceSettings(IResponse response, string data) : base(data, response, SettingsType.Interface) { }

        private static IInterfaceSettings _default;
        /// <summary>
        /// Created on first read and shared by all callers, so a change made to it is visible
        /// everywhere.
        /// </summary>
        public static IInterfaceSettings Default
        {
            get
            { 
                if (_default == null)
                {
                    InterfaceSettings d = new InterfaceSettings();
                    d.SetDefault();
                    _default = d;
                }
                return _default;
            }
        }

        /// <summary>
        /// Parse interface settings separated by '|', one entry per channel
        /// </summary>
        /// <param name="interfaceSettings"></param>
        /// <returns></returns>
        public static IInterfaceSettings[] Parse(string interfaceSettings)
        {
            // A null argument throws here. An empty string gives one empty part, which then fails
            // in Substring below.
            string[] parts = interfaceSettings.Split('|');
            IInterfaceSettings[] settings = new IInterfaceSettings[parts.Length];
            for (int i = 0; i < parts.Length; i++)
            {
                // Each entry starts from a fresh 10-character record, so fields not read below
                // keep whatever that constructor leaves, including SDResetMethodSigma.
                settings[i] = new InterfaceSettings();
                ((IInterfaceSettings)settings[i]).ConsFailGross = UInt16.Parse(parts[i].Substring(1, 2), System.Globalization.NumberStyles.HexNumber);
                ((IInterfaceSettings)settings[i]).ConsFailSigma = UInt16.Parse(parts[i].Substring(3, 2), System.Globalization.NumberStyles.HexNumber);
                ((IInterfaceSettings)settings[i]).TrigExtTimeout = UInt32.Parse(parts[i].Substring(5, 2), System.Globalization.NumberStyles.HexNumber);
                ((IInterfaceSettings)settings[i]).SDResetMethodGross = (ResetMethods)Byte.Parse(parts[i].Substring(8, 1), System.Globalization.NumberStyles.HexNumber);
            }
            return settings;
        }
    }
}
