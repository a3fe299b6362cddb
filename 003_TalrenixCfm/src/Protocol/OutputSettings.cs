/*
 * Reads and writes a device's output configuration, held as a fixed-position text buffer of
 * hexadecimal characters inherited from Settings. Three learn-related fields sit at offsets 0 to
 * 2, then eight 13-character blocks, one per output, start at offset 3, and two learn-timeout
 * fields follow at 107 and 108. Named properties address each field at a fixed offset. The
 * index-based Get/Set methods compute the offset from a zero-based output index and check it
 * against the shared static _dataLen. SetDefault fills the buffer through the named setters,
 * Default caches one such filled instance, and WriteXmlElements serializes the learn fields and
 * the first OutputCount outputs through the index-based getters.
 */
using System;
using System.Globalization;
using System.Xml;

namespace Talrenix.Cfm.Protocol
{
    /// <summary>
    /// Each field is one or four hex characters: a one-character field holds 0 to F (0 to 15), a
    /// four-character field holds 0 to FFFF (0 to 65535). Getters parse with
    /// NumberStyles.HexNumber, so a non-hex character at a field's offset makes byte.Parse or
    /// uint.Parse throw FormatException.
    /// </summary>
    public class OutputSettings : Settings, IOutputSettings
    {
        ///<summary>Number of outputs</summary>
        public ushort OutputCount
        {
            // The count comes from the header's Channel value rather than from the buffer, so it
            // can differ from the eight blocks the buffer lays out.
            get
            {
                // Any exception while reading Header or Channel is swallowed, so this property
                // falls through to 1 instead of throwing.
                try { if (this.Header != null) return Header.Channel; }
                catch { }
                // Also reached when Header is null, so a settings object without a header reports
                // a single output.
                return 1;
            }
        }
        public LearnAuth LearnAuthorization
        {
            // Offset 0 holds one hex character cast straight to the enum; for example 'A' parses
            // to 10 and becomes (LearnAuth)10.
            get { return (LearnAuth)byte.Parse(data.ToString(0, 1), System.Globalization.NumberStyles.HexNumber); }
            // Enum.ToString("X") yields two hex digits per byte of the enum's underlying type, so
            // the text handed to Set can be longer than the one-character width given here.
            set { Set(value.ToString("X"), 0, 1); }
        }
        public bool StopAfterLearn
        {
            // Any character other than '0' reads as true, so '1' and 'F' both mean stop after
            // learn.
            get { return (data[1] != '0'); }
            // Uses the bool overload of Set at offset 1 rather than a hex string.
            set { Set(value, 1); }
        }
        public LearnFailResetMethods LearnFailResetMethod
        {
            // Offset 2, a single hex character, the last of the three learn fields before the
            // output blocks begin.
            get { return (LearnFailResetMethods)byte.Parse(data.ToString(2, 1), System.Globalization.NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 2, 1); }
        }

        /// <summary>
        /// Output1's block starts at offset 3. Each block holds mode(1), channel(1), pulse
        /// delay(4), pulse duration(4), relay state(1), chopper station(1) and chop option(1),
        /// which is 13 characters, so Output n starts at 3 + 13 × (n − 1).
        /// </summary>
        public OutputMode Output1_Mode
        {
            get { return (OutputMode)byte.Parse(data.ToString(3, 1), System.Globalization.NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 3, 1); }
        }
        public AssignedChannel Output1_AssignedChannel
        {
            get { return (AssignedChannel)byte.Parse(data.ToString(4, 1), System.Globalization.NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 4, 1); }
        }
        public uint Output1_PulseDelay
        {
            // Four hex characters read as one number; for example "0064" parses to 100.
            get { return uint.Parse(data.ToString(5, 4), System.Globalization.NumberStyles.HexNumber); }
            // uint.ToString("X") adds no leading zeros, so 100 becomes "64", two characters for a
            // four-character field, and any value above 65535 needs more than four digits.
            set { Set(value.ToString("X"), 5, 4); }
        }
        public uint Output1_PulseDuration
        {
            // Starts at 9, right after the four delay characters 5 to 8.
            get { return uint.Parse(data.ToString(9, 4), System.Globalization.NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 9, 4); }
        }
        public RelayState Output1_RelayState
        {
            // Offset 13 = 3 + 10, after the two one-character and two four-character fields of
            // this block.
            get { return (RelayState)byte.Parse(data.ToString(13, 1), System.Globalization.NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 13, 1); }
        }
        public byte Output1_ChopperStation
        {
            // A raw number rather than an enum, limited by its single hex character to 0 to 15.
            get { return byte.Parse(data.ToString(14, 1), System.Globalization.NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 14, 1); }
        }
        public ChopOption Output1_ChopOption
        {
            // Offset 15 is Output1's last character, so Output2's block begins at 16.
            get { return (ChopOption)byte.Parse(data.ToString(15, 1), System.Globalization.NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 15, 1); }
        }

        /// <summary>
        /// Output2's block begins at 16 = 3 + 13; its fields repeat Output1's order with the same
        /// widths.
        /// </summary>
        public OutputMode Output2_Mode
        {
            get { return (OutputMode)byte.Parse(data.ToString(16, 1), System.Globalization.NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 16, 1); }
        }
        public AssignedChannel Output2_AssignedChannel
        {
            get { return (AssignedChannel)byte.Parse(data.ToString(17, 1), System.Globalization.NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 17, 1); }
        }
        public uint Output2_PulseDelay
        {
            get { return uint.Parse(data.ToString(18, 4), System.Globalization.NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 18, 4); }
        }
        public uint Output2_PulseDuration
        {
            get { return uint.Parse(data.ToString(22, 4), System.Globalization.NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 22, 4); }
        }
        public RelayState Output2_RelayState
        {
            get { return (RelayState)byte.Parse(data.ToString(26, 1), System.Globalization.NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 26, 1); }
        }
        public byte Output2_ChopperStation
        {
            get { return byte.Parse(data.ToString(27, 1), System.Globalization.NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 27, 1); }
        }
        public ChopOption Output2_ChopOption
        {
            get { return (ChopOption)byte.Parse(data.ToString(28, 1), System.Globalization.NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 28, 1); }
        }

        /// <summary>
        /// Output3's block begins at 29 = 3 + 2 × 13.
        /// </summary>
        public OutputMode Output3_Mode
        {
            get { return (OutputMode)byte.Parse(data.ToString(29, 1), System.Globalization.NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 29, 1); }
        }
        public AssignedChannel Output3_AssignedChannel
        {
            get { return (AssignedChannel)byte.Parse(data.ToString(30, 1), System.Globalization.NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 30, 1); }
        }
        public uint Output3_PulseDelay
        {
            get { return uint.Parse(data.ToString(31, 4), System.Globalization.NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 31, 4); }
        }
        public uint Output3_PulseDuration
        {
            get { return uint.Parse(data.ToString(35, 4), System.Globalization.NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 35, 4); }
        }
        public RelayState Output3_RelayState
        {
            get { return (RelayState)byte.Parse(data.ToString(39, 1), System.Globalization.NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 39, 1); }
        }
        public byte Output3_ChopperStation
        {
            get { return byte.Parse(data.ToString(40, 1), System.Globalization.NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 40, 1); }
        }
        public ChopOption Output3_ChopOption
        {
            get { return (ChopOption)byte.Parse(data.ToString(41, 1), System.Globalization.NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 41, 1); }
        }


        /// <summary>
        /// Output4's block begins at 42 = 3 + 3 × 13.
        /// </summary>
        public OutputMode Output4_Mode
        {
            get { return (OutputMode)byte.Parse(data.ToString(42, 1), System.Globalization.NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 42, 1); }
        }
        public AssignedChannel Output4_AssignedChannel
        {
            get { return (AssignedChannel)byte.Parse(data.ToString(43, 1), System.Globalization.NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 43, 1); }
        }
        public uint Output4_PulseDelay
        {
            get { return uint.Parse(data.ToString(44, 4), System.Globalization.NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 44, 4); }
        }
        public uint Output4_PulseDuration
        {
            get { return uint.Parse(data.ToString(48, 4), System.Globalization.NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 48, 4); }
        }
        public RelayState Output4_RelayState
        {
            get { return (RelayState)byte.Parse(data.ToString(52, 1), System.Globalization.NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 52, 1); }
        }
        public byte Output4_ChopperStation
        {
            get { return byte.Parse(data.ToString(53, 1), System.Globalization.NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 53, 1); }
        }
        public ChopOption Output4_ChopOption
        {
            get { return (ChopOption)byte.Parse(data.ToString(54, 1), System.Globalization.NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 54, 1); }
        }


        /// <summary>
        /// Output5's block begins at 55 = 3 + 4 × 13.
        /// </summary>
        public OutputMode Output5_Mode
        {
            get { return (OutputMode)byte.Parse(data.ToString(55, 1), System.Globalization.NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 55, 1); }
        }
        public AssignedChannel Output5_AssignedChannel
        {
            get { return (AssignedChannel)byte.Parse(data.ToString(56, 1), System.Globalization.NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 56, 1); }
        }
        public uint Output5_PulseDelay
        {
            get { return uint.Parse(data.ToString(57, 4), System.Globalization.NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 57, 4); }
        }
        public uint Output5_PulseDuration
        {
            get { return uint.Parse(data.ToString(61, 4), System.Globalization.NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 61, 4); }
        }
        public RelayState Output5_RelayState
        {
            get { return (RelayState)byte.Parse(data.ToString(65, 1), System.Globalization.NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 65, 1); }
        }
        public byte Output5_ChopperStation
        {
            get { return byte.Parse(data.ToString(66, 1), System.Globalization.NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 66, 1); }
        }
        public ChopOption Output5_ChopOption
        {
            get { return (ChopOption)byte.Parse(data.ToString(67, 1), System.Globalization.NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 67, 1); }
        }


        /// <summary>
        /// Output6's block begins at 68 = 3 + 5 × 13.
        /// </summary>
        public OutputMode Output6_Mode
        {
            get { return (OutputMode)byte.Parse(data.ToString(68, 1), System.Globalization.NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 68, 1); }
        }
        public AssignedChannel Output6_AssignedChannel
        {
            get { return (AssignedChannel)byte.Parse(data.ToString(69, 1), System.Globalization.NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 69, 1); }
        }
        public uint Output6_PulseDelay
        {
            get { return uint.Parse(data.ToString(70, 4), System.Globalization.NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 70, 4); }
        }
        public uint Output6_PulseDuration
        {
            get { return uint.Parse(data.ToString(74, 4), System.Globalization.NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 74, 4); }
        }
        public RelayState Output6_RelayState
        {
            get { return (RelayState)byte.Parse(data.ToString(78, 1), System.Globalization.NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 78, 1); }
        }
        public byte Output6_ChopperStation
        {
            get { return byte.Parse(data.ToString(79, 1), System.Globalization.NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 79, 1); }
        }
        public ChopOption Output6_ChopOption
        {
            get { return (ChopOption)byte.Parse(data.ToString(80, 1), System.Globalization.NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 80, 1); }
        }

        /// <summary>
        /// Output7's block begins at 81 = 3 + 6 × 13.
        /// </summary>
        public OutputMode Output7_Mode
        {
            get { return (OutputMode)byte.Parse(data.ToString(81, 1), System.Globalization.NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 81, 1); }
        }
        public AssignedChannel Output7_AssignedChannel
        {
            get { return (AssignedChannel)byte.Parse(data.ToString(82, 1), System.Globalization.NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 82, 1); }
        }
        public uint Output7_PulseDelay
        {
            get { return uint.Parse(data.ToString(83, 4), System.Globalization.NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 83, 4); }
        }
        public uint Output7_PulseDuration
        {
            get { return uint.Parse(data.ToString(87, 4), System.Globalization.NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 87, 4); }
        }
        public RelayState Output7_RelayState
        {
            get { return (RelayState)byte.Parse(data.ToString(91, 1), System.Globalization.NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 91, 1); }
        }
        public byte Output7_ChopperStation
        {
            get { return byte.Parse(data.ToString(92, 1), System.Globalization.NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 92, 1); }
        }
        public ChopOption Output7_ChopOption
        {
            get { return (ChopOption)byte.Parse(data.ToString(93, 1), System.Globalization.NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 93, 1); }
        }


        /// <summary>
        /// Output8's block begins at 94 = 3 + 7 × 13; its chop option at 106 is the last output
        /// character, so offset 107 follows the blocks.
        /// </summary>
        public OutputMode Output8_Mode
        {
            get { return (OutputMode)byte.Parse(data.ToString(94, 1), System.Globalization.NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 94, 1); }
        }
        public AssignedChannel Output8_AssignedChannel
        {
            get { return (AssignedChannel)byte.Parse(data.ToString(95, 1), System.Globalization.NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 95, 1); }
        }
        public uint Output8_PulseDelay
        {
            get { return uint.Parse(data.ToString(96, 4), System.Globalization.NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 96, 4); }
        }
        public uint Output8_PulseDuration
        {
            get { return uint.Parse(data.ToString(100, 4), System.Globalization.NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 100, 4); }
        }
        public RelayState Output8_RelayState
        {
            get { return (RelayState)byte.Parse(data.ToString(104, 1), System.Globalization.NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 104, 1); }
        }
        public byte Output8_ChopperStation
        {
            get { return byte.Parse(data.ToString(105, 1), System.Globalization.NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 105, 1); }
        }
        public ChopOption Output8_ChopOption
        {
            get { return (ChopOption)byte.Parse(data.ToString(106, 1), System.Globalization.NumberStyles.HexNumber); }
            set { Set(value.ToString("X"), 106, 1); }
        }

        /// <summary>
        /// Unlike the output fields, this one is guarded by this instance's own data.Length, so a
        /// buffer that ends at or before 107 reads as DeviceFlags.None instead of throwing.
        /// </summary>
        public DeviceFlags LearnTimeoutEnable
        {
            get
            {
                if (data.Length > 107)
                    return (DeviceFlags)byte.Parse(data.ToString(107, 1), System.Globalization.NumberStyles.HexNumber);
                // Assigns the static _dataLen shared by all instances, so from then on the
                // index-based accessors of every instance, and the length the parameterless
                // constructor passes to the base, use 107 as their bound.
                _dataLen = 107;
                return DeviceFlags.None;
            }
            // When the buffer has no character at 107 the assignment is silently dropped.
            set { if (data.Length > 107) Set(value.ToString("X"), 107, 1); }
        }
        /// <summary>
        /// The final four characters, 108 to 111, close the buffer; together with offset 107 they
        /// make the full length 112, the initial value of _dataLen.
        /// </summary>
        public ushort LearnTimeout
        {
            get
            {
                // Parses four hex characters as a ushort, whose range 0 to 65535 matches four hex
                // digits exactly.
                if (data.Length > 108)
                    return ushort.Parse(data.ToString(108, 4), System.Globalization.NumberStyles.HexNumber);
                // Same shared _dataLen update as in LearnTimeoutEnable; 0 is returned as the value
                // for a short buffer.
                _dataLen = 107;
                return 0;
            }
            // For example, 300 is passed to Set as "12C"; nothing is written when the buffer is
            // too short.
            set { if (data.Length > 108) Set(value.ToString("X"), 108, 4); }
        }

        /// <summary>
        /// The index is zero-based: index 0 gives offset 3, Output1_Mode, and index 7 gives 3 + 91
        /// = 94, Output8_Mode.
        /// </summary>
        public OutputMode GetOutputMode(int index)
        {
            int i = 3 + (index * 13);   // out1_type
            // The bound is the shared static _dataLen, not this instance's data.Length, so the
            // check holds only while the buffer is at least that long.
            if (i < _dataLen)
                return (OutputMode)byte.Parse(data.ToString(i, 1), System.Globalization.NumberStyles.HexNumber);
            // For any index past the bound, the value returned is Default's Output1 mode, which
            // SetDefault sets to GrossFailOutput.
            return Default.Output1_Mode;
        }
        public AssignedChannel GetAssignedChannel(int index)
        {
            // Offset 4 + 13 × index; index 2 gives 30, Output3_AssignedChannel.
            int i = 4 + (index * 13);   // out1_chan_sel
            if (i < _dataLen)
                return (AssignedChannel)byte.Parse(data.ToString(i, 1), System.Globalization.NumberStyles.HexNumber);
            return Default.Output1_AssignedChannel;
        }
        public uint GetPulseDelay(int index)
        {
            int i = 5 + (index * 13);   // out1_pdly
            // Four-character fields need their last character, i + 3, inside the bound: index 7
            // gives offset 96, last character 99 < 112, so it is read.
            if ((i + 3) < _dataLen)
                return uint.Parse(data.ToString(i, 4), System.Globalization.NumberStyles.HexNumber);
            return Default.Output1_PulseDelay;
        }
        public uint GetPulseDuration(int index)
        {
            // Offset 9 + 13 × index; index 1 gives 22, Output2_PulseDuration.
            int i = 9 + (index * 13);   // out1_pdur
            if ((i + 3) < _dataLen)
                return uint.Parse(data.ToString(i, 4), System.Globalization.NumberStyles.HexNumber);
            // Falls back to Default's duration, which SetDefault sets to 100.
            return Default.Output1_PulseDuration;
        }
        public RelayState GetRelayState(int index)
        {
            // Offset 13 + 13 × index; index 0 gives 13, matching Output1_RelayState.
            int i = 13 + (index * 13);   // out1_op
            if (i < _dataLen)
                return (RelayState)byte.Parse(data.ToString(i, 1), System.Globalization.NumberStyles.HexNumber);
            return Default.Output1_RelayState;
        }
        public byte GetChopStation(int index)
        {
            // Offset 14 + 13 × index; the fallback is Default's station, 1 after SetDefault.
            int i = 14 + (index * 13);   // out1_chopper
            if (i < _dataLen)
                return byte.Parse(data.ToString(i, 1), System.Globalization.NumberStyles.HexNumber);
            return Default.Output1_ChopperStation;
        }
        public ChopOption GetChopOption(int index)
        {
            // Offset 15 + 13 × index; index 7 gives 106, the last output character.
            int i = 15 + (index * 13);   // out1_chopper_opt
            if (i < _dataLen)
                return (ChopOption)byte.Parse(data.ToString(i, 1), System.Globalization.NumberStyles.HexNumber);
            return Default.Output1_ChopOption;
        }
        /// <summary>
        /// Setters use the same offsets and bounds as the getters but, when out of range, skip the
        /// write silently instead of falling back to a default.
        /// </summary>
        public void SetOutputMode(int index, OutputMode mode)
        {
            int i = 3 + (index * 13);   // out1_type
            if (i < _dataLen)
                Set(mode.ToString("X"), i, 1);
        }
        public void SetAssignedChannel(int index, AssignedChannel channel)
        {
            int i = 4 + (index * 13);   // out1_chan_sel
            if (i < _dataLen)
                Set(channel.ToString("X"), i, 1);
        }
        public void SetPulseDelay(int index, uint pulseDelay)
        {
            int i = 5 + (index * 13);   // out1_pdly
            // Same last-character check as GetPulseDelay; for example 250 is written as "FA".
            if ((i + 3) < _dataLen)
                Set(pulseDelay.ToString("X"), i, 4);
        }
        public void SetPulseDuration(int index, uint pulseDuration)
        {
            int i = 9 + (index * 13);   // out1_pdur
            // Offset 9 + 13 × index with the four-character bound; index 7 writes at 100 to 103.
            if ((i + 3) < _dataLen)
                Set(pulseDuration.ToString("X"), i, 4);
        }
        public void SetRelayState(int index, RelayState relayState)
        {
            int i = 13 + (index * 13);   // out1_op
            // Offset 13 + 13 × index, one character.
            if (i < _dataLen)
                Set(relayState.ToString("X"), i, 1);
        }
        public void SetChopStation(int index, byte chopStation)
        {
            int i = 14 + (index * 13);   // out1_chopper
            // Offset 14 + 13 × index; only values 0 to 15 produce a single hex digit.
            if (i < _dataLen)
                Set(chopStation.ToString("X"), i, 1);
        }
        public void SetChopOption(int index, ChopOption chopOption)
        {
            int i = 15 + (index * 13);   // out1_chopper_opt
            // Offset 15 + 13 × index, one character.
            if (i < _dataLen)
                Set(chopOption.ToString("X"), i, 1);
        }

        public IOutputSettings Clone()
        {
            // The copy is built from the current text of the buffer and the same Response
            // reference.
            return new OutputSettings(this.Response, this.data.ToString());
        }

        /// <summary>
        /// Writes the three learn fields and all eight output blocks through the named setters.
        /// Offsets 107 to 111 (LearnTimeoutEnable and LearnTimeout) are not touched and keep
        /// whatever characters they held. The assignments target distinct offsets, so their order
        /// has no effect on the result.
        /// </summary>
        public override void SetDefault()
        {
            StopAfterLearn = false;
            LearnAuthorization = LearnAuth.None;
            LearnFailResetMethod = LearnFailResetMethods.Keypad;
            Output1_Mode = Talrenix.Cfm.Protocol.OutputMode.GrossFailOutput;
            Output1_AssignedChannel = AssignedChannel.Channel1;
            Output1_PulseDelay = 0;
            // 100 decimal reaches Set as the hex text "64".
            Output1_PulseDuration = 100;
            Output1_RelayState = RelayState.NC;
            Output1_ChopperStation = 1;
            Output1_ChopOption = ChopOption.None;
            Output2_Mode = Talrenix.Cfm.Protocol.OutputMode.GrossFailOutput;
            Output2_AssignedChannel = AssignedChannel.Channel1;
            Output2_PulseDelay = 0;
            Output2_PulseDuration = 100;
            Output2_RelayState = RelayState.NC;
            Output2_ChopperStation = 1;
            Output2_ChopOption = ChopOption.None;
            Output3_Mode = Talrenix.Cfm.Protocol.OutputMode.GrossFailOutput;
            Output3_AssignedChannel = AssignedChannel.Channel1;
            Output3_PulseDelay = 0;
            Output3_PulseDuration = 100;
            Output3_RelayState = RelayState.NC;
            Output3_ChopperStation = 1;
            Output3_ChopOption = ChopOption.None;
            Output4_Mode = Talrenix.Cfm.Protocol.OutputMode.GrossFailOutput;
            Output4_AssignedChannel = AssignedChannel.Channel1;
            Output4_PulseDelay = 0;
            Output4_PulseDuration = 100;
            Output4_RelayState = RelayState.NC;
            Output4_ChopperStation = 1;
            Output4_ChopOption = ChopOption.None;
            Output5_Mode = Talrenix.Cfm.Protocol.OutputMode.GrossFailOutput;
            Output5_AssignedChannel = AssignedChannel.Channel1;
            Output5_PulseDelay = 0;
            Output5_PulseDuration = 100;
            Output5_RelayState = RelayState.NC;
            Output5_ChopperStation = 1;
            Output5_ChopOption = ChopOption.None;
            Output6_Mode = Talrenix.Cfm.Protocol.OutputMode.GrossFailOutput;
            Output6_AssignedChannel = AssignedChannel.Channel1;
            Output6_PulseDelay = 0;
            Output6_PulseDuration = 100;
            Output6_RelayState = RelayState.NC;
            Output6_ChopperStation = 1;
            Output6_ChopOption = ChopOption.None;
            Output7_Mode = Talrenix.Cfm.Protocol.OutputMode.GrossFailOutput;
            Output7_AssignedChannel = AssignedChannel.Channel1;
            Output7_PulseDelay = 0;
            Output7_PulseDuration = 100;
            Output7_RelayState = RelayState.NC;
            Output7_ChopperStation = 1;
            Output7_ChopOption = ChopOption.None;
            Output8_Mode = Talrenix.Cfm.Protocol.OutputMode.GrossFailOutput;
            Output8_AssignedChannel = AssignedChannel.Channel1;
            Output8_PulseDelay = 0;
            Output8_PulseDuration = 100;
            Output8_RelayState = RelayState.NC;
            Output8_ChopperStation = 1;
            Output8_ChopOption = ChopOption.None;
        }

        /// <summary>
        /// Wraps everything in one OutputSettings element. Each enum-valued field becomes a group
        /// with one child per listed option, holding "true" or "false" in lower case from the
        /// invariant culture.
        /// </summary>
        public override void WriteXmlElements(XmlWriter w)
        {
            w.WriteStartElement("OutputSettings");
            // Written in decimal, and it also sets how many output blocks the loop below emits.
            w.WriteElementString("OutputCount", OutputCount.ToString());

            w.WriteStartElement("LearnAuthorization");
            // Exactly one child is "true" when the stored value matches a listed member; for any
            // other stored value all children are "false".
            w.WriteElementString("None", (this.LearnAuthorization == LearnAuth.None).ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("Password", (this.LearnAuthorization == LearnAuth.Password).ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("PC", (this.LearnAuthorization == LearnAuth.PC).ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("Input1", (this.LearnAuthorization == LearnAuth.Input1).ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("Input2", (this.LearnAuthorization == LearnAuth.Input2).ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("Input3", (this.LearnAuthorization == LearnAuth.Input3).ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("Input4", (this.LearnAuthorization == LearnAuth.Input4).ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("Input5", (this.LearnAuthorization == LearnAuth.Input5).ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("Input6", (this.LearnAuthorization == LearnAuth.Input6).ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteEndElement();

            // A single element rather than a group, since the field is a plain boolean.
            w.WriteElementString("StopAfterLearn", this.StopAfterLearn.ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteStartElement("LearnFailResetMethod");
            w.WriteElementString("None", (this.LearnFailResetMethod == LearnFailResetMethods.None).ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("Keypad", (this.LearnFailResetMethod == LearnFailResetMethods.Keypad).ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("Password", (this.LearnFailResetMethod == LearnFailResetMethods.Password).ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("Input1", (this.LearnFailResetMethod == LearnFailResetMethods.Input1).ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("Input2", (this.LearnFailResetMethod == LearnFailResetMethods.Input2).ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("Input3", (this.LearnFailResetMethod == LearnFailResetMethods.Input3).ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("Input4", (this.LearnFailResetMethod == LearnFailResetMethods.Input4).ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("Input5", (this.LearnFailResetMethod == LearnFailResetMethods.Input5).ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteElementString("Input6", (this.LearnFailResetMethod == LearnFailResetMethods.Input6).ToString(CultureInfo.InvariantCulture).ToLower());
            w.WriteEndElement();

            // Bounded by OutputCount rather than 8 and read through the index-based getters, which
            // return Default values for offsets at or past _dataLen. Element names count from 1 (i
            // + 1) while the index passed to the getters counts from 0.
            for (int i = 0; i < OutputCount; i++)
            {

                w.WriteStartElement(string.Format("Output_{0}_Mode", i + 1));
                // The mode is read once and then compared against each option, so the buffer is
                // parsed once per group.
                OutputMode mode = GetOutputMode(i);
                w.WriteElementString("Disabled", (mode == OutputMode.Disabled).ToString(CultureInfo.InvariantCulture).ToLower());
                w.WriteElementString("PassOutput", (mode == OutputMode.PassOutput).ToString(CultureInfo.InvariantCulture).ToLower());
                w.WriteElementString("SigmaFailOutput", (mode == OutputMode.SigmaFailOutput).ToString(CultureInfo.InvariantCulture).ToLower());
                w.WriteElementString("GrossFailOutput", (mode == OutputMode.GrossFailOutput).ToString(CultureInfo.InvariantCulture).ToLower());
                w.WriteElementString("Chopper", (mode == OutputMode.Chopper).ToString(CultureInfo.InvariantCulture).ToLower());
                w.WriteElementString("LearnOutput", (mode == OutputMode.LearnOutput).ToString(CultureInfo.InvariantCulture).ToLower());
                w.WriteElementString("DataValidOutput", (mode == OutputMode.DataValidOutput).ToString(CultureInfo.InvariantCulture).ToLower());
                w.WriteElementString("Ready", (mode == OutputMode.Ready).ToString(CultureInfo.InvariantCulture).ToLower());
                w.WriteElementString("CriticalFail", (mode == OutputMode.CriticalFail).ToString(CultureInfo.InvariantCulture).ToLower());
                w.WriteEndElement();

                w.WriteStartElement(string.Format("Output_{0}_Assigned", i + 1));
                AssignedChannel assigned = GetAssignedChannel(i);
                w.WriteElementString("NoChannels", (assigned == AssignedChannel.NoChannels).ToString(CultureInfo.InvariantCulture).ToLower());
                w.WriteElementString("Channel1", (assigned == AssignedChannel.Channel1).ToString(CultureInfo.InvariantCulture).ToLower());
                w.WriteElementString("Channel2", (assigned == AssignedChannel.Channel2).ToString(CultureInfo.InvariantCulture).ToLower());
                w.WriteElementString("Channel3", (assigned == AssignedChannel.Channel3).ToString(CultureInfo.InvariantCulture).ToLower());
                w.WriteElementString("Channel4", (assigned == AssignedChannel.Channel4).ToString(CultureInfo.InvariantCulture).ToLower());
                w.WriteElementString("AllChannels", (assigned == AssignedChannel.AllChannels).ToString(CultureInfo.InvariantCulture).ToLower());
                w.WriteEndElement();

                // Delay and duration are written in decimal; for example a stored "0064" becomes
                // "100".
                w.WriteElementString(string.Format("Output_{0}_PulseDelay", i + 1), GetPulseDelay(i).ToString());
                w.WriteElementString(string.Format("Output_{0}_PulseDuraton", i + 1), GetPulseDuration(i).ToString());

                w.WriteStartElement(string.Format("Output_{0}_RelayState", i + 1));
                RelayState relayState = GetRelayState(i);
                // RelayState.NO and RelayState.NC map to the NormOpen and NormClosed children.
                w.WriteElementString("NormOpen", (relayState == RelayState.NO).ToString(CultureInfo.InvariantCulture).ToLower());
                w.WriteElementString("NormClosed", (relayState == RelayState.NC).ToString(CultureInfo.InvariantCulture).ToLower());
                w.WriteEndElement();

                // The station number is written in decimal, 0 to 15.
                w.WriteElementString(string.Format("Output_{0}_ChopStation", i + 1), GetChopStation(i).ToString());

                w.WriteStartElement(string.Format("Output_{0}_ChopOption", i + 1));
                ChopOption chopOption = GetChopOption(i);
                // Same one-hot pattern as the mode group, over the four chop options.
                w.WriteElementString("None", (chopOption == ChopOption.None).ToString(CultureInfo.InvariantCulture).ToLower());
                w.WriteElementString("ChopInRun", (chopOption == ChopOption.ChopInRun).ToString(CultureInfo.InvariantCulture).ToLower());
                w.WriteElementString("ChopInLearn", (chopOption == ChopOption.ChopInLearn).ToString(CultureInfo.InvariantCulture).ToLower());
                w.WriteElementString("ChopInBoth", (chopOption == ChopOption.ChopInBoth).ToString(CultureInfo.InvariantCulture).ToLower());
                w.WriteEndElement();                
            }

            // Closes the OutputSettings element opened at the start, so the method emits one
            // self-contained element.
            w.WriteEndElement();
        }

        /// <summary>
        /// Passes the current value of the shared _dataLen and no response; Default builds its
        /// instance through this constructor.
        /// </summary>
        internal OutputSettings() : base(_dataLen, null, SettingsType.Output) { }
        /// <summary>
        /// Builds from existing buffer text without a response.
        /// </summary>
        internal OutputSettings(string data) : this(null, data) { }
        /// <summary>
        /// Used by Clone to pair copied text with the original response.
        /// </summary>
        internal OutputSettings(IResponse response, string data) : base(data, response, SettingsType.Output) { }

        /// <summary>
        /// Cache for the instance returned by Default; filled on the first read of Default.
        /// </summary>
        private static IOutputSettings _default;
        /// <summary>
        /// 112 = 3 learn characters + 8 × 13 output characters + 1 + 4 timeout characters. It is
        /// static, so every instance shares it, and the learn-timeout getters lower it to 107.
        /// </summary>
        private static int _dataLen = 112;
        public static IOutputSettings Default
        {
            get
            {
                // Only the first read builds an instance; later reads return the same object.
                if (_default == null)
                {
                    // lazy init
                    OutputSettings settings = new OutputSettings();
                    // SetDefault runs before the instance is stored, so the stored instance
                    // already holds the default values.
                    settings.SetDefault();
                    _default = settings;
                }
                return _default;
            }
        }
        public override string ToString()
        {
            // Returns the raw hex text of the buffer, the same text Clone passes to the new
            // instance.
            return data.ToString();
        }
    }
}
