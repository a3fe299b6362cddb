/*
 * Holds a QPM link command as a nine-character hex string and exposes typed properties that read
 * and write fixed positions in it. Characters 0 to 3 each hold one hex digit for mode, state, fail
 * reset and reset method, characters 4 to 7 hold the production count target, and character 8 is
 * the learn-cycles flag. The base Settings class owns the string and the Set helpers; this class
 * adds XML output, defaults and cloning.
 */
using System;
using System.Globalization;

namespace Talrenix.Cfm.Protocol
{
    public class QpmLinkControl : Settings, IQpmLinkControl
    {
        public QPMMode Mode
        {
            get
            {
                // Only one hex digit is read, so codes 0 to 15 can be decoded; an "A" at position
                // 0 gives 10.
                return (QPMMode)int.Parse(data.ToString(0, 1), NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 0, 1);
            }
        }

        public QPMState State
        {
            get
            {
                return (QPMState)int.Parse(data.ToString(1, 1), NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 1, 1);
            }
        }

        public QPMFailReset FailReset
        {
            get
            {
                return (QPMFailReset)int.Parse(data.ToString(2, 1), NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 2, 1);
            }
        }

        public QPMResetMethod ResetMethod
        {
            get
            {
                return (QPMResetMethod)int.Parse(data.ToString(3, 1), NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 3, 1);
            }
        }

        public UInt32 ProdCountTarget
        {
            get
            {
                // Four hex digits are parsed, so "00FF" gives 255 and values above 65535 cannot be
                // read back from this slot.
                return UInt32.Parse(data.ToString(4, 4), NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 4, 4);
            }
        }

        public Boolean IncludeLearnCycles
        {
            get
            {
                // Any character other than '0' reads as true.
                return data[8] == '0' ? false : true;
            }
            set
            {
                Set(value, 8);
            }
        }
        
        public IQpmLinkControl Clone()
        {
            // The copy gets the same response and is built from the current contents of the
            // string.
            return new QpmLinkControl(Response, data.ToString());
        }

        public override void WriteXmlElements(System.Xml.XmlWriter w)
        {
            w.WriteStartElement("QpmLinkControl");

            w.WriteStartElement("Mode");
            // Each enum is written as one child element per known value, holding "true" for the
            // current value and "false" for the others, in invariant lowercase.
            w.WriteElementString("OFF", (Mode == QPMMode.OFF).ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("ON", (Mode == QPMMode.ON).ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteEndElement();

            w.WriteStartElement("State");
            w.WriteElementString("NoChange", (State == QPMState.NoChange).ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("Release", (State == QPMState.Release).ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("Lock", (State == QPMState.Lock).ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("Measure", (State == QPMState.Measure).ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteEndElement();

            w.WriteStartElement("FailReset");
            w.WriteElementString("None", (FailReset == QPMFailReset.None).ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("ResetShutdown", (FailReset == QPMFailReset.ResetShutdown).ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteEndElement();

            w.WriteStartElement("ResetMethod");
            w.WriteElementString("OFF", (ResetMethod == QPMResetMethod.OFF).ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("ON", (ResetMethod == QPMResetMethod.ON).ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteEndElement();

            // The target is written as a decimal number, not in the hex form used in the string.
            w.WriteElementString("ProdCountTarget", ProdCountTarget.ToString());
            // The flag uses bool.ToString, so it is written as True or False.
            w.WriteElementString("IncludeLearnCycles", IncludeLearnCycles.ToString());

            w.WriteEndElement();
        }

        public override void SetDefault()
        {
            Mode = QPMMode.OFF;
            State = QPMState.Release;
            FailReset = QPMFailReset.None;
            ResetMethod = QPMResetMethod.OFF;
            ProdCountTarget = 0;
            IncludeLearnCycles = false;
        }

        /// <summary>
        /// Four one-digit fields, four target digits and one flag make nine characters.
        /// </summary>
        static int _dataLen = 9;
        
        /// <summary>
        /// Creates a nine-character command with no response; the Default property builds its
        /// template through this constructor.
        /// </summary>
        internal QpmLinkControl() : base(_dataLen, null, SettingsType.CfmCommand) { }
        internal QpmLinkControl(string data) : this(null, data) { }
        public QpmLinkControl(IResponse response, string data) : base(data, response, SettingsType.CfmCommand) { }

        /// <summary>
        /// Built on the first access to Default and returned unchanged on every later access from
        /// the same instance.
        /// </summary>
        IQpmLinkControl _default = null;
        public IQpmLinkControl Default
        {
            get
            {
                if (_default == null)
                {
                    IQpmLinkControl qpmlc = new QpmLinkControl();
                    qpmlc.SetDefault();
                    _default = qpmlc;
                }

                return _default;
            }
        }

        public override string ToString()
        {
            // Returns the raw hex string as stored, which is also what Clone copies.
            return data.ToString();
        }
    }
}
