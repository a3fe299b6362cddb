/*
 * Maps a 37-character network record onto typed properties. The record holds one hex digit of IP
 * state, then the IP address, subnet mask and gateway as four two-digit hex octets each, then six
 * MAC octets kept as two-character text. Getters parse their span from the base buffer on every
 * read and setters write hex text back through Set, so the text is the only stored state.
 * WriteXmlElements exports the state as one boolean element per known value and the octets in
 * decimal. SetDefault selects DHCP with all-zero addresses, and Default shares one lazily built
 * instance.
 */
using System;
using System.Globalization;
using System.Xml;

namespace Talrenix.Cfm.Protocol
{
    public class CfmIPSettings :Settings, ICfmIPSettings
    {
        /// <summary>
        /// 1 state digit + 12 octets × 2 (IP, mask, gateway) + 6 MAC octets × 2 = 37.
        /// </summary>
        private static int _dataLen = 37;                   // size as of firmware datecode 20170216

        private static ICfmIPSettings _default;

        //possible states of the network service
        //[Byte0]

        public IpSate IpState
        {
            // Reads only the first character, so the state is a single hex digit, 0 to 15, cast to
            // the enum without checking that it is a defined member.
            get { return (IpSate)Byte.Parse(data.ToString(0, 1), System.Globalization.NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 0, 1); }
        }

        #region Get & Set Ip, Subnet Mask, and Gateway
        public byte IpOctet1
        {
            // Characters 1-2 are parsed as hex, e.g. "C0" gives 192. The other address octets
            // follow in steps of two up to index 23.
            get { return Byte.Parse(data.ToString(1, 2), System.Globalization.NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 1, 2);}
        }
        public byte IpOctet2
        {
            get { return Byte.Parse(data.ToString(3, 2), System.Globalization.NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 3, 2); }
        }
        public byte IpOctet3
        {
            get { return Byte.Parse(data.ToString(5, 2), System.Globalization.NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 5, 2); }
        }
        public byte IpOctet4
        {
            get { return Byte.Parse(data.ToString(7, 2), System.Globalization.NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 7, 2); }
        }
        public byte SubMaskOctet1
        {
            get { return Byte.Parse(data.ToString(9, 2), System.Globalization.NumberStyles.HexNumber); } 
            set { Set(value.ToString("X"), 9, 2); }
        }
        public byte SubMaskOctet2
        {
            get { return Byte.Parse(data.ToString(11, 2), System.Globalization.NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 11, 2); }
        }
        public byte SubMaskOctet3
        {
            get { return Byte.Parse(data.ToString(13, 2), System.Globalization.NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 13, 2); }
        }
        public byte SubMaskOctet4
        {
            get { return Byte.Parse(data.ToString(15, 2), System.Globalization.NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 15, 2); }
        }
        public byte GatewayOctet1
        {
            get { return Byte.Parse(data.ToString(17, 2), System.Globalization.NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 17, 2); }
        }
        public byte GatewayOctet2
        {
            get { return Byte.Parse(data.ToString(19, 2), System.Globalization.NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 19, 2); }
        }
        public byte GatewayOctet3
        {
            get { return Byte.Parse(data.ToString(21, 2), System.Globalization.NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 21, 2); }
        }
        public byte GatewayOctet4
        {
            get { return Byte.Parse(data.ToString(23, 2), System.Globalization.NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 23, 2); }
        }
        /// <summary>
        /// MAC octets are not parsed: the two characters are returned as given and handed to Set
        /// unchanged, so any text passes through, hex or not.
        /// </summary>
        public string MacOctet1
        {
            get { return data.ToString(25, 2); }
            set { Set(value, 25, 2); }
        }
        public string MacOctet2
        {
            get { return data.ToString(27, 2); }
            set { Set(value, 27, 2); }
        }
        public string MacOctet3
        {
            get { return data.ToString(29, 2); }
            set { Set(value, 29, 2); }
        }
        public string MacOctet4
        {
            get { return data.ToString(31, 2); }
            set { Set(value, 31, 2); }
        }
        public string MacOctet5
        {
            get { return data.ToString(33, 2); }
            set { Set(value, 33, 2); }
        }
        public string MacOctet6
        {
            get { return data.ToString(35, 2); }
            set { Set(value, 35, 2); }
        }
        #endregion

        /// <summary>
        /// Builds a new record from a snapshot of the current text and keeps the same Response.
        /// </summary>
        public ICfmIPSettings Clone()
        {
            return new CfmIPSettings(this.Response, this.data.ToString());
        }

        /// <summary>
        /// Writes a CfmIPSettings element whose children are a nested IpState group followed by the
        /// eighteen octet elements.
        /// </summary>
        public override void WriteXmlElements(XmlWriter w)
        {
            w.WriteStartElement("CfmIPSettings");
            w.WriteStartElement("IpState");
            // Each flag is "true" or "false": the invariant culture gives "True"/"False" and
            // ToLower makes them lowercase. At most one of the four is true, and all are false
            // when the stored digit matches none of these states.
            w.WriteElementString("DHCP", (IpState == IpSate.DHCP).ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("Static", (IpState == IpSate.Static).ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("PendingIP", (IpState == IpSate.PendingIP).ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("ReqRefresh", (IpState == IpSate.ReqRefresh).ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteEndElement(); // IpState
            // Octets are written in decimal, so a stored "FF" appears as 255.
            w.WriteElementString("IpOctet1", IpOctet1.ToString());
            w.WriteElementString("IpOctet2", IpOctet2.ToString());
            w.WriteElementString("IpOctet3", IpOctet3.ToString());
            w.WriteElementString("IpOctet4", IpOctet4.ToString());
            w.WriteElementString("SubMaskOctet1", SubMaskOctet1.ToString());
            w.WriteElementString("SubMaskOctet2", SubMaskOctet2.ToString());
            w.WriteElementString("SubMaskOctet3", SubMaskOctet3.ToString());
            w.WriteElementString("SubMaskOctet4", SubMaskOctet4.ToString());
            w.WriteElementString("GatewayOctet1", GatewayOctet1.ToString());
            w.WriteElementString("GatewayOctet2", GatewayOctet2.ToString());
            w.WriteElementString("GatewayOctet3", GatewayOctet3.ToString());
            w.WriteElementString("GatewayOctet4", GatewayOctet4.ToString());
            // MAC octets are written as their raw two-character text, without conversion.
            w.WriteElementString("MacOctet1", MacOctet1.ToString());
            w.WriteElementString("MacOctet2", MacOctet2.ToString());
            w.WriteElementString("MacOctet3", MacOctet3.ToString());
            w.WriteElementString("MacOctet4", MacOctet4.ToString());
            w.WriteElementString("MacOctet5", MacOctet5.ToString());
            w.WriteElementString("MacOctet6", MacOctet6.ToString());
            w.WriteEndElement(); //CfmIpSettings
        }

        public override void SetDefault()
        {
            // Every field is set through its setter, so all spans from the state digit to the last
            // MAC octet are rewritten.
            IpState = IpSate.DHCP;
            IpOctet1 = 0;
            IpOctet2 = 0;
            IpOctet3 = 0;
            IpOctet4 = 0;
            SubMaskOctet1 = 0;
            SubMaskOctet2 = 0;
            SubMaskOctet3 = 0;
            SubMaskOctet4 = 0;
            GatewayOctet1 = 0;
            GatewayOctet2 = 0;
            GatewayOctet3 = 0;
            GatewayOctet4 = 0;
            MacOctet1 = "00";
            MacOctet2 = "00";
            MacOctet3 = "00";
            MacOctet4 = "00";
            MacOctet5 = "00";
            MacOctet6 = "00";
        }

        internal CfmIPSettings() : base(_dataLen, null, SettingsType.CfmTcpModule) { }
        internal CfmIPSettings(string data) : this(null, data) { }
        public CfmIPSettings(IResponse response, string data) : base(data, response, SettingsType.CfmTcpModule) { }

        /// <summary>
        /// Created on first read and returned to every later caller as the same instance.
        /// </summary>
        public static ICfmIPSettings Default
        {
            get
            {
                if (_default == null)
                {
                    CfmIPSettings cfmIpSettings = new CfmIPSettings();
                    cfmIpSettings.SetDefault();
                    _default = cfmIpSettings;
                }
                return _default;
            }
        }

        /// <summary>
        /// Returns the raw record text rather than any formatted view of the fields.
        /// </summary>
        public override string ToString() { return data.ToString(); }
    }
}
