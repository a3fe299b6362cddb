/*
 * Exposes a device identification and status record as read-only typed fields parsed from fixed
 * offsets of the base buffer. These are the firmware text, protocol version, product, input and
 * output counts and status bits, plus hardware channels, feature bits and network state on longer
 * records. Every setter discards its value, so a field changes only when the record text changes.
 * The optional-field getters test the record length before reading, and they also overwrite the
 * static _dataLen that the parameterless constructor uses; reading them on a short record
 * therefore changes the length of records built afterwards. WriteXmlElements exports each field
 * and expands each enum into one boolean element per listed value.
 */
using System;
using System.Globalization;
using System.Xml;

namespace Talrenix.Cfm.Protocol
{
    public class DeviceSettings : Settings, IDeviceSettings
    {
        /// <summary>
        /// Layout: firmware 0-11, protocol version 12-13, product 14, inputs 15, outputs 16, input
        /// status 17-18, output status 19-20, sensors 21, hardware channels 22, feature bits 23,
        /// network state 24.
        /// </summary>
        private static int _dataLen = 24;                   // size as of firmware datecode 20160727.1

        private static IDeviceSettings _default;

        public string Firmware
        {
            get { return data.ToString(0, 12); }
            set { } // ignore
        }

        public UInt16 ProtocolVersion
        {
            // Two hex digits, so the version is 0 to 255 even though the type is UInt16.
            get { return UInt16.Parse(data.ToString(12, 2), System.Globalization.NumberStyles.HexNumber); }
            set { }
        }

        public ProductId ProductID
        {
            // One hex digit cast to ProductId; a digit with no matching member still produces an
            // enum value, and that value matches no XML flag.
            get { return (ProductId)Byte.Parse(data.ToString(14, 1), System.Globalization.NumberStyles.HexNumber); }
            set { }
        }

        public int NumInputs
        {
            get { return Int32.Parse(data.ToString(15, 1), System.Globalization.NumberStyles.HexNumber); }
            private set { }
        }

        public int NumOutputs
        {
            get { return Int32.Parse(data.ToString(16, 1), System.Globalization.NumberStyles.HexNumber); }
            private set { }
        }

        public int StatusInputs
        {
            // Two hex digits at 17-18, e.g. "0F" gives 15. StatusOutputs reads 19-20 the same way.
            get { return Int32.Parse(data.ToString(17, 2), System.Globalization.NumberStyles.HexNumber); }
            private set { }
        }

        public int StatusOutputs
        {
            get { return Int32.Parse(data.ToString(19, 2), System.Globalization.NumberStyles.HexNumber); }
            private set { }
        }

        public int StatusSensors
        {
            get { return Int32.Parse(data.ToString(21, 1), System.Globalization.NumberStyles.HexNumber); }
            private set { }
        }

        //Firmware 1.6.2 and above
        //set to zero if the data is NOT availble for backwards compatibility
        public int HardwareChannels
        {
            get
            {
                // A length above 22 means index 22 exists; a 22-character record returns 0 here.
                if (data.Length > 22)
                    return Int32.Parse(data.ToString(22, 1), System.Globalization.NumberStyles.HexNumber);
                else
                    _dataLen = 22;
                return 0;
            }
            private set { }
        }

        //set to zero if the data is NOT availble for backwards compatibility
        public int MultiRefSupport
        {
            get
            {
                if (data.Length > 23)
                    return Int32.Parse(data.ToString(23, 1), System.Globalization.NumberStyles.HexNumber) & 1;
                else
                    _dataLen = 22;
                return 0;
            }
            private set { }
        }

        //set to zero if the data is NOT availble for backwards compatibility
        public int QPMLinkSupport
        {
            get
            {
                if (data.Length > 23)
                    return Int32.Parse(data.ToString(23, 1), System.Globalization.NumberStyles.HexNumber) & 2;
                else
                    _dataLen = 22;
                return 0;
            }
            private set { }
        }

        public NetworkState NetworkStatus
        {
            get
            {
                // Needs at least 25 characters, one more than the default length of 24, so a
                // record of exactly 24 characters yields Invalid.
                if (data.Length > 24)
                    return (NetworkState)Byte.Parse(data.ToString(24, 1), System.Globalization.NumberStyles.HexNumber);
                else
                    _dataLen = 24;
                return NetworkState.Invalid;
            }
            private set { }
        }

        /// <summary>
        /// Builds a new record from the current text and keeps the same Response.
        /// </summary>
        public IDeviceSettings Clone()
        {
            return new DeviceSettings(this.Response, this.data.ToString());
        }

        public override void SetDefault()
        {
            Firmware = "x.x.x";
            ProtocolVersion = 0;
            ProductID = ProductId.Unknown;
            NumInputs = 1;
            NumOutputs = 1;
            StatusInputs = 0;
            StatusOutputs = 0;
            StatusSensors = 0;
        }

        public override void WriteXmlElements(XmlWriter w)
        {
            w.WriteStartElement("DeviceSettings");
            w.WriteElementString("Firmware", Firmware);
            w.WriteElementString("ProtocolVersion", ProtocolVersion.ToString());
            w.WriteStartElement("ProductID");
            // Each product flag is a lowercase "true" or "false". At most one is true, and none is
            // true for a value outside this list.
            w.WriteElementString("Unknown", (ProductID == ProductId.Unknown).ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("CFM4103", (ProductID == ProductId.CFM4103).ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("CFM4203", (ProductID == ProductId.CFM4203).ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("CFM2103v1", (ProductID == ProductId.CFM2103v1).ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("CFM2103", (ProductID == ProductId.CFM2103).ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("CFM2203", (ProductID == ProductId.CFM2203).ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("CFM21S3", (ProductID == ProductId.CFM21S3).ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("CFM22S3", (ProductID == ProductId.CFM22S3).ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteEndElement(); // ProductID
            w.WriteElementString("NumInputs", NumInputs.ToString());
            w.WriteElementString("NumOutputs", NumOutputs.ToString());
            w.WriteElementString("StatusInputs", StatusInputs.ToString());
            w.WriteElementString("StatusOutputs", StatusOutputs.ToString());
            w.WriteElementString("StatusSensors", StatusSensors.ToString());
            w.WriteElementString("HardwareChannels", HardwareChannels.ToString());
            // Both feature bits become booleans through > 0, because QPMLinkSupport yields 2
            // rather than 1 when set.
            w.WriteElementString("MultiRefSupport", (MultiRefSupport > 0).ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("QPMLinkSupport", (QPMLinkSupport > 0).ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteStartElement("NetworkStatus");
            // A record too short for the network field reads as Invalid here.
            w.WriteElementString("NotReady", (NetworkStatus == NetworkState.NotReady).ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("Ready", (NetworkStatus == NetworkState.Ready).ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("Close", (NetworkStatus == NetworkState.Close).ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("Refresh", (NetworkStatus == NetworkState.Refresh).ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("Invalid", (NetworkStatus == NetworkState.Invalid).ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteEndElement(); // NetworkStatus
            w.WriteEndElement(); // DeviceSettings
        }

        internal DeviceSettings() : base(_dataLen, null, SettingsType.Device){}
        internal DeviceSettings(string data) : this(null, data) { }
        public DeviceSettings(IResponse response, string data) : base(data, response, SettingsType.Device) { }

        /// <summary>
        /// Built once on first read and shared by all callers; its length is whatever _dataLen
        /// holds at that moment.
        /// </summary>
        public static IDeviceSettings Default
        {
            get
            {
                if (_default == null)
                {
                    DeviceSettings ds = new DeviceSettings();
                    ds.SetDefault();
                    _default = ds;
                }
                return _default;
            }
        }

        public override string ToString() { return data.ToString(); }
    }
}
