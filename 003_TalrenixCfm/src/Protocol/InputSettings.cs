using System;



namespace Talrenix.Cfm.Protocol
{

    /// <summary>
    /// Contains the settings for Input behavior on Pulse Collect firmware.
    /// </summary>
    public class InputSettings : Settings, IInputSettings
    {
        /// <summary>
        /// Eight inputs times three single-hex-character fields gives the 24 characters. The
        /// indexed accessors use this value as their upper bound, so the layout and this length
        /// must change together.
        /// </summary>
        private static int dataLen = 24; //Default Length of Input Settings Data

        /// <summary>
        /// Gets the number of inputs a instrument contains.  Based on the settings header.
        /// </summary>
        public ushort InputCount
        {
            get
            {
                try
                {
                    // The input count comes from the header's Channel field. It falls back to 1
                    // when there is no header, or when reading the header throws.
                    return (Header != null) ? this.Header.Channel : (ushort)1;
                }
                catch { }
                // Reached only when the header read throws. It returns the same fallback as a
                // missing header, so callers always get at least one input.
                return 1;
            }

        }

        #region Public Properties

        /// <summary>
        /// Gets or sets the Input 1 type.
        /// </summary>
        public InputType Input1_Type
        {
            get
            {
                // Each field is exactly one hex character, so a stored value is limited to 0
                // through F. Byte.Parse throws if the character at this offset is not a hex digit.
                return (InputType)Byte.Parse(data.ToString(0, 1), System.Globalization.NumberStyles.HexNumber);
            }
            set
            {
                // value.ToString("X") writes the enum's numeric value in hex. An enum member above
                // 15 would produce two characters for a one-character slot.
                Set(value.ToString("X"), 0, 1);
            }
        }

        /// <summary>
        /// Gets or sets the Input 1 assigned channel.
        /// </summary>
        public AssignedChannel Input1_AssignedChannel
        {
            get
            {
                return (AssignedChannel)Byte.Parse(data.ToString(1, 1), System.Globalization.NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 1, 1);
            }
        }

        /// <summary>
        /// Gets or sets the Input 1 edge type.
        /// </summary>
        public InputEdge Input1_Edge
        {
            get
            {
                return (InputEdge)Byte.Parse(data.ToString(2, 1), System.Globalization.NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 2, 1);
            }
        }

        /// <summary>
        /// Gets or sets the Input 2 type.
        /// </summary>
        public InputType Input2_Type
        {
            get
            {
                return (InputType)Byte.Parse(data.ToString(3, 1), System.Globalization.NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 3, 1);
            }
        }

        /// <summary>
        /// Gets or sets the Input 2 assigned channel.
        /// </summary>
        public AssignedChannel Input2_AssignedChannel
        {
            get
            {
                return (AssignedChannel)Byte.Parse(data.ToString(4, 1), System.Globalization.NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 4, 1);
            }
        }

        /// <summary>
        /// Gets or sets the Input 2 edge type.
        /// </summary>
        public InputEdge Input2_Edge
        {
            get
            {
                return (InputEdge)Byte.Parse(data.ToString(5, 1), System.Globalization.NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 5, 1);
            }
        }

        /// <summary>
        /// Gets or sets the Input 3 type.
        /// </summary>
        public InputType Input3_Type
        {
            get
            {
                return (InputType)Byte.Parse(data.ToString(6, 1), System.Globalization.NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 6, 1);
            }
        }

        /// <summary>
        /// Gets or sets the Input 3 assigned channel.
        /// </summary>
        public AssignedChannel Input3_AssignedChannel
        {
            get
            {
                return (AssignedChannel)Byte.Parse(data.ToString(7, 1), System.Globalization.NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 7, 1);
            }
        }

        /// <summary>
        /// Gets or sets the Input 3 edge type.
        /// </summary>
        public InputEdge Input3_Edge
        {
            get
            {
                return (InputEdge)Byte.Parse(data.ToString(8, 1), System.Globalization.NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 8, 1);
            }
        }

        /// <summary>
        /// Gets or sets the Input 4 type.
        /// </summary>
        public InputType Input4_Type
        {
            get
            {
                return (InputType)Byte.Parse(data.ToString(9, 1), System.Globalization.NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 9, 1);
            }
        }

        /// <summary>
        /// Gets or sets the Input 4 assigned channel.
        /// </summary>
        public AssignedChannel Input4_AssignedChannel
        {
            get
            {
                return (AssignedChannel)Byte.Parse(data.ToString(10, 1), System.Globalization.NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 10, 1);
            }
        }

        /// <summary>
        /// Gets or sets the Input 4 edge type.
        /// </summary>
        public InputEdge Input4_Edge
        {
            get
            {
                return (InputEdge)Byte.Parse(data.ToString(11, 1), System.Globalization.NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 11, 1);
            }
        }

        /// <summary>
        /// Gets or sets the Input 5 type.
        /// </summary>
        public InputType Input5_Type
        {
            get
            {
                return (InputType)Byte.Parse(data.ToString(12, 1), System.Globalization.NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 12, 1);
            }
        }

        /// <summary>
        /// Gets or sets the Input 5 assigned channel.
        /// </summary>
        public AssignedChannel Input5_AssignedChannel
        {
            get
            {
                return (AssignedChannel)Byte.Parse(data.ToString(13, 1), System.Globalization.NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 13, 1);
            }
        }

        /// <summary>
        /// Gets or sets the Input 5 edge type.
        /// </summary>
        public InputEdge Input5_Edge
        {
            get
            {
                return (InputEdge)Byte.Parse(data.ToString(14, 1), System.Globalization.NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 14, 1);
            }
        }

        /// <summary>
        /// Gets or sets the Input 6 type.
        /// </summary>
        public InputType Input6_Type
        {
            get
            {
                return (InputType)Byte.Parse(data.ToString(15, 1), System.Globalization.NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 15, 1);
            }
        }

        /// <summary>
        /// Gets or sets the Input 6 assigned channel.
        /// </summary>
        public AssignedChannel Input6_AssignedChannel
        {
            get
            {
                return (AssignedChannel)Byte.Parse(data.ToString(16, 1), System.Globalization.NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 16, 1);
            }
        }

        /// <summary>
        /// Gets or sets the Input 6 edge type.
        /// </summary>
        public InputEdge Input6_Edge
        {
            get
            {
                return (InputEdge)Byte.Parse(data.ToString(17, 1), System.Globalization.NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 17, 1);
            }
        }

        /// <summary>
        /// Gets or sets the Input 7 type.
        /// </summary>
        public InputType Input7_Type
        {
            get
            {
                return (InputType)Byte.Parse(data.ToString(18, 1), System.Globalization.NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 18, 1);
            }
        }

        /// <summary>
        /// Gets or sets the Input 7 assigned channel.
        /// </summary>
        public AssignedChannel Input7_AssignedChannel
        {
            get
            {
                return (AssignedChannel)Byte.Parse(data.ToString(19, 1), System.Globalization.NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 19, 1);
            }
        }

        /// <summary>
        /// Gets or sets the Input 7 edge type.
        /// </summary>
        public InputEdge Input7_Edge
        {
            get
            {
                return (InputEdge)Byte.Parse(data.ToString(20, 1), System.Globalization.NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 20, 1);
            }
        }

        /// <summary>
        /// Gets or sets the Input 8 type.
        /// </summary>
        public InputType Input8_Type
        {
            get
            {
                return (InputType)Byte.Parse(data.ToString(21, 1), System.Globalization.NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 21, 1);
            }
        }

        /// <summary>
        /// Gets or sets the Input 8 assigned channel.
        /// </summary>
        public AssignedChannel Input8_AssignedChannel
        {
            get
            {
                return (AssignedChannel)Byte.Parse(data.ToString(22, 1), System.Globalization.NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 22, 1);
            }
        }

        /// <summary>
        /// Gets or sets the Input 8 edge type.
        /// </summary>
        public InputEdge Input8_Edge
        {
            get
            {
                return (InputEdge)Byte.Parse(data.ToString(23, 1), System.Globalization.NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 23, 1);
            }
        }

        /// <summary>
        /// Creates a clone of this settings object.
        /// </summary>
        /// <returns></returns>
        public IInputSettings Clone()
        {
            // The data is copied through its string form and the same Response is passed on. The
            // clone therefore shares the response object but not the character data.
            return new InputSettings(Response, data.ToString());
        }
        #endregion

        #region Do not make public
        /// <summary>
        /// Internal constructors keep creation inside the protocol assembly. This one sizes an
        /// empty block of dataLen characters with no response attached.
        /// </summary>
        internal InputSettings() : base(dataLen, (IResponse)null, SettingsType.Input) { }
        /// <summary>
        /// Used when the data comes from text alone, so no response is attached.
        /// </summary>
        internal InputSettings(string data) : this((IResponse)null, data) { }

        /// <summary>
        /// The caller must supply data laid out as 24 characters in type/channel/edge triples. The
        /// accessors read fixed offsets and do not re-check the length.
        /// </summary>
        internal InputSettings(IResponse response, string data)
            : base(data, response, SettingsType.Input) { }
        #endregion

        #region Data Access Methods

        /// <summary>
        /// Get the Input Type for the Input by index.
        /// </summary>
        /// <param name="index">Input Index.</param>
        /// <returns></returns>
        public InputType GetInputType(int index)
        {
            // Each input owns three consecutive hex characters: type, then assigned channel, then
            // edge. Input index 2 (the third input) starts at 3 * 2 = 6, so its type sits at
            // offset 6. A negative index is not rejected here and reaches data.ToString with a
            // negative offset.
            int x = 3 * index;
            // Indexes past the last input fall back to a disabled value instead of throwing. With
            // dataLen 24, index 7 gives offset 21 and is read, while index 8 gives 24 and returns
            // Disabled.
            if (x < dataLen)
                return (InputType)Byte.Parse(data.ToString(x, 1), System.Globalization.NumberStyles.HexNumber);

            return InputType.Disabled;
        }

        /// <summary>
        /// Get the Assigned Channel for the Input by index.
        /// </summary>
        /// <param name="index">Input Index.</param>
        /// <returns></returns>
        public AssignedChannel GetInputChanAssign(int index)
        {
            // The assigned channel is the middle character of the input's triple. For index 3 this
            // is 3 * 3 + 1 = 10, the same offset Input4_AssignedChannel uses.
            int x = (3 * index) + 1;
            if (x < dataLen)
                return (AssignedChannel)Byte.Parse(data.ToString(x, 1), System.Globalization.NumberStyles.HexNumber);

            return AssignedChannel.NoChannels;
        }

        /// <summary>
        /// Get the Input Edge of the Input by index.
        /// </summary>
        /// <param name="index">Input Index.</param>
        /// <returns></returns>
        public InputEdge GetInputEdge(int index)
        {
            // The edge is the last character of the triple. For index 7 this is 3 * 7 + 2 = 23,
            // the final character of the 24-character block.
            int x = (3 * index) + 2;
            if (x < dataLen)
                return (InputEdge)Byte.Parse(data.ToString(x, 1), System.Globalization.NumberStyles.HexNumber);

            return InputEdge.Disabled;
        }

        /// <summary>
        /// Set the Input Type for the input by index.
        /// </summary>
        /// <param name="index">Input Index.</param>
        /// <param name="type">New Input Type.</param>
        public void SetInputType(int index, InputType type)
        {
            // Out-of-range indexes are ignored silently, so a write past the eighth input leaves
            // the data unchanged and reports nothing.
            int x = (3 * index);
            if (x < dataLen)
                Set(type.ToString("X"), x, 1);
        }

        /// <summary>
        /// Set the Assigned Channel for the Input by index.
        /// </summary>
        /// <param name="index">Input Index.</param>
        /// <param name="channel">New Assigned Channel.</param>
        public void SetInputChanAssign(int index, AssignedChannel channel)
        {
            int x = (3 * index) + 1;
            if (x < dataLen)
                Set(channel.ToString("X"), x, 1);
        }

        /// <summary>
        /// Set the Input Edge for the Input by index.
        /// </summary>
        /// <param name="index">Input Index.</param>
        /// <param name="edge">New Input Edge.</param>
        public void SetInputEdge(int index, InputEdge edge)
        {
            int x = (3 * index) + 2;
            if (x < dataLen)
                Set(edge.ToString("X"), x, 1);
        }
        #endregion

        static IInputSettings _default;
        /// <summary>
        /// Gets the default settings for this object.
        /// </summary>
        public static IInputSettings Default
        {
            get
            {
                // The default instance is built lazily and cached in a static, with no locking.
                // Every caller shares the same object, so changing it through its setters changes
                // the defaults seen everywhere.
                if (_default == null)
                {
                    // The parameterless constructor only sizes the data to dataLen. SetDefault
                    // must run before the object is published, otherwise the fields would be read
                    // before they are filled.
                    InputSettings settings = new InputSettings();
                    settings.SetDefault();
                    _default = settings;
                }
                return _default;
            }
        }

        /// <summary>
        /// Set this settings collection to default values. 
        /// </summary>
        public override void SetDefault()
        {
            // All 24 characters are written, so after this call every offset holds a parseable hex
            // digit and every getter can read without throwing.
            this.Input1_Type = InputType.Disabled;
            this.Input1_AssignedChannel = AssignedChannel.NoChannels;
            this.Input1_Edge = InputEdge.Disabled;
            this.Input2_Type = InputType.Disabled;
            this.Input2_AssignedChannel = AssignedChannel.NoChannels;
            this.Input2_Edge = InputEdge.Disabled;
            this.Input3_Type = InputType.Disabled;
            this.Input3_AssignedChannel = AssignedChannel.NoChannels;
            this.Input3_Edge = InputEdge.Disabled;
            this.Input4_Type = InputType.Disabled;
            this.Input4_AssignedChannel = AssignedChannel.NoChannels;
            this.Input4_Edge = InputEdge.Disabled;
            this.Input5_Type = InputType.Disabled;
            this.Input5_AssignedChannel = AssignedChannel.NoChannels;
            this.Input5_Edge = InputEdge.Disabled;
            this.Input6_Type = InputType.Disabled;
            this.Input6_AssignedChannel = AssignedChannel.NoChannels;
            this.Input6_Edge = InputEdge.Disabled;
            this.Input7_Type = InputType.Disabled;
            this.Input7_AssignedChannel = AssignedChannel.NoChannels;
            this.Input7_Edge = InputEdge.Disabled;
            this.Input8_Type = InputType.Disabled;
            this.Input8_AssignedChannel = AssignedChannel.NoChannels;
            this.Input8_Edge = InputEdge.Disabled;
        }

        public override void WriteXmlElements(System.Xml.XmlWriter w)
        {
            //Input Settings
            w.WriteStartElement("InputSettings");

            // The count is written before the per-input elements, so a reader knows how many
            // Input_N groups follow.
            w.WriteElementString("InputCount", InputCount.ToString());

            // The loop follows the header's input count rather than the eight fixed slots. Any
            // count above 8 is handled by the indexed getters, which return their disabled or
            // no-channel defaults instead of throwing.
            for (int i = 0; i < InputCount; i++)
            {
                w.WriteStartElement(String.Format("Input_{0}_Type", i + 1));
                InputType laserType = GetInputType(i);
                // Each option is written as its own element with a "true" or "false" value, so
                // exactly one sibling is "true" when the stored value matches a known member. The
                // invariant culture and ToLower keep the text as "true"/"false" regardless of the
                // machine's locale.
                w.WriteElementString("Disabled", (laserType == InputType.Disabled).ToString(System.Globalization.CultureInfo.InvariantCulture).ToLower());
                w.WriteElementString("FiringPulse", (laserType == InputType.FiringPulse).ToString(System.Globalization.CultureInfo.InvariantCulture).ToLower());
                w.WriteElementString("Learn", (laserType == InputType.Learn).ToString(System.Globalization.CultureInfo.InvariantCulture).ToLower());
                w.WriteElementString("FailReset", (laserType == InputType.FailReset).ToString(System.Globalization.CultureInfo.InvariantCulture).ToLower());
                w.WriteElementString("ChannelDisable", (laserType == InputType.ChannelDisable).ToString(System.Globalization.CultureInfo.InvariantCulture).ToLower());
                w.WriteElementString("DataCapture", (laserType == InputType.DataCapture).ToString(System.Globalization.CultureInfo.InvariantCulture).ToLower());
                w.WriteElementString("SchaeferHS", (laserType == InputType.SchaeferHS).ToString(System.Globalization.CultureInfo.InvariantCulture).ToLower());
                w.WriteElementString("Home", (laserType == InputType.Home).ToString(System.Globalization.CultureInfo.InvariantCulture).ToLower());
                w.WriteElementString("Sequence1", (laserType == InputType.Sequence1).ToString(System.Globalization.CultureInfo.InvariantCulture).ToLower());
                w.WriteElementString("Sequence2", (laserType == InputType.Sequence2).ToString(System.Globalization.CultureInfo.InvariantCulture).ToLower());
                w.WriteEndElement();

                w.WriteStartElement(String.Format("Input_{0}_AssignedChannel", i + 1));
                AssignedChannel laserChanAssign = GetInputChanAssign(i);
                // An assigned-channel value that matches none of the listed members writes "false"
                // for every element.
                w.WriteElementString("NoChannels", (laserChanAssign == AssignedChannel.NoChannels).ToString(System.Globalization.CultureInfo.InvariantCulture).ToLower());
                w.WriteElementString("Channel1", (laserChanAssign == AssignedChannel.Channel1).ToString(System.Globalization.CultureInfo.InvariantCulture).ToLower());
                w.WriteElementString("Channel2", (laserChanAssign == AssignedChannel.Channel2).ToString(System.Globalization.CultureInfo.InvariantCulture).ToLower());
                w.WriteElementString("Channel3", (laserChanAssign == AssignedChannel.Channel3).ToString(System.Globalization.CultureInfo.InvariantCulture).ToLower());
                w.WriteElementString("Channel4", (laserChanAssign == AssignedChannel.Channel4).ToString(System.Globalization.CultureInfo.InvariantCulture).ToLower());
                w.WriteElementString("AllChannels", (laserChanAssign == AssignedChannel.AllChannels).ToString(System.Globalization.CultureInfo.InvariantCulture).ToLower());
                w.WriteEndElement();

                w.WriteStartElement(String.Format("Input_{0}_Edge", i + 1));
                InputEdge laserEnable = GetInputEdge(i);
                w.WriteElementString("Disabled", (laserEnable == InputEdge.Disabled).ToString(System.Globalization.CultureInfo.InvariantCulture).ToLower());
                w.WriteElementString("RisingEdge", (laserEnable == InputEdge.RisingEdge).ToString(System.Globalization.CultureInfo.InvariantCulture).ToLower());
                w.WriteElementString("FallingEdge", (laserEnable == InputEdge.FallingEdge).ToString(System.Globalization.CultureInfo.InvariantCulture).ToLower());
                w.WriteEndElement();
            }

            w.WriteEndElement();
        }

        /// <summary>
        /// Writes the data of this object as a string.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // This returns the raw character block in the same type/channel/edge order, which is
            // the compact text form sent to the device.
            return data.ToString();
        }
    }
}
