/*
 * Builds the byte-level instructions sent to the device and supplies display text for enum values.
 * Most InstructionGenerator methods compose a payload, usually fixed-width hex fields or a
 * settings object's ToString, and pair it with a MessageHeader of command, type character, index
 * and channel. The realtime, curve-send and calibration commands instead pass a two-letter command
 * plus a ProtocolStyle. Either way, CommandStructure frames the message, and CommOps.GetBytes
 * turns it into the instruction's Command bytes alongside a handler from CommHandlers.
 * EnumKeyReader maps enum members to resource text through their KeyAttribute, so combo boxes can
 * hold enum values while showing that text.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Windows.Forms;
using Talrenix.Cfm.Library;
using Talrenix.Communications;
using Talrenix.Utilities;

namespace Talrenix.Cfm.Protocol
{
    /// <summary>
    /// A key attribute is a display name for an enumerator.
    /// </summary>
    public sealed class KeyAttribute : Attribute
    {
        /// <summary>
        /// The resource key, handed out through ToString, which is where EnumKeyReader reads it.
        /// </summary>
        private readonly string _s;

        public override string ToString()
        {
            return _s;
        }

        public KeyAttribute(string key)
        {
            _s = key;
        }
    }

    public static class EnumKeyReader
    {
        /// <summary>
        /// Gets a value from a supplied enumeration and returns the key if available.
        /// </summary>
        private static string ValueOf(Enum value)
        {
            // Only the first key is used; with no KeyAttribute the result is an empty string and
            // no resource lookup is made.
            string key = KeyOf(value);
            return !string.IsNullOrEmpty(key) ? CfmOps.RM.GetString(key) : string.Empty;
        }

        /// <summary>
        /// Returns the first key that KeysOf yields and stops there, or null when none is yielded;
        /// for a combined flags value, that is the key of the first listed member.
        /// </summary>
        private static string KeyOf(Enum value)
        {
            foreach (string key in KeysOf(value))
                return key;

            return null;
        }

        /// <summary>
        /// Lazy: one lookup through CfmOps.RM per key, made only as the caller enumerates.
        /// </summary>
        public static IEnumerable<string> ValuesOf(Enum value)
        {
            foreach (string key in KeysOf(value))
                yield return CfmOps.RM.GetString(key);
        }

        public static IEnumerable<string> KeysOf(Enum value)
        {
            Type type              = value.GetType();
            // Splitting ToString on commas handles combined flags values; for example, "Read,
            // Write" gives the fields Read and Write after trimming. A value that names no member
            // prints as a number, GetField finds no such field, and nothing is yielded. Fields
            // without a KeyAttribute are skipped.
            string[] enumarated    = value.ToString().Split(',');

            foreach (string s in enumarated)
            {
                var info = type.GetField(s.Trim());
                if (info != null)
                {
                    var customAttributes = info.GetCustomAttributes(false);
                    foreach (var attribute in customAttributes)
                    {
                        KeyAttribute key = attribute as KeyAttribute;

                        if (key != null)
                        {
                            // add to cache
                            _cache[value] = key;

                            yield return key.ToString();
                        }
                    }
                }
            }
        }

        private static Dictionary<Enum, KeyAttribute> _cache = new Dictionary<Enum, KeyAttribute>();

        /// <summary>
        /// Adds the contents of an enumerator to a combobox (KeyValuePairs)
        /// </summary>
        public static void AddComboEnumItems(ComboBox cbo, Type enumType)
        {
            // hook format for converting
            ModifyStringDisplay(cbo);

            // The items are the enum values themselves, taken from each static field with
            // GetValue(null), so SelectedItem returns the enum value while the Format hook shows
            // its resource text.
            cbo.Items.Clear();

            foreach (var fieldInfo in ReflectionCache.GetEnumFields(enumType))
                cbo.Items.Add(fieldInfo.GetValue(null));
        }


        public static void ModifyStringDisplay(ComboBox cb)
        {
            // Adds the handler without removing an earlier one, so each call on the same box
            // subscribes it once more; AddComboEnumItems calls this every time it fills a box.
            cb.Format += FormatComboBox;
        }

        private static void FormatComboBox(object sender, ListControlConvertEventArgs e)
        {
            // Each list item must be an enum value, because ValueOf reads its type; a member
            // without a KeyAttribute is shown as an empty string.
            e.Value = ValueOf(e.ListItem as Enum);
        }
    }

    public static class InstructionGenerator
    {
        /// <summary>
        /// A single-byte code page through which WriteCurvePlayback turns binary bytes into message
        /// characters.
        /// </summary>
        public static Encoding WinEnc1252 = Encoding.GetEncoding(1252);

        /// <summary>
        /// Indexed by (int)ProtocolStyle in CommandStructure: style 0 adds nothing after the
        /// command, styles 1 and 2 add "FF", and any other value is out of range.
        /// </summary>
        internal static readonly string[] ProtocolIds      = { "", "FF", "FF" };
        internal static readonly char [] ProtocolStxs      = { '\x01', '\x02', '\x03' };


        /// <summary>
        /// Generate CFM Instruction.
        /// </summary>
        /// <param name="handler">Response Handler</param>
        /// <param name="header">Message Header</param>
        /// <param name="data">Message Data</param>
        private static CfmInstruction GenerateInstruction(PredicateEventHandler<ResponseEventArgs> handler, MessageHeader header, string data = "")
        {
            // Frames the header and payload, then keeps the frame on the instruction both as bytes
            // and as the CommandStructure.
            CommandStructure cs = new CommandStructure(header, data);
            return new CfmInstruction(handler) { Command = CommOps.GetBytes(cs.Message), Structure = cs };
        }


        /// <summary>
        /// Generate CFM instruction, initializing a collection instead
        /// </summary>
        private static void GenerateInstruction(MessageHeader header, string data, CfmInstructionCollection i)
        {
            // Fills an existing collection rather than creating an instruction, so the collection
            // keeps the handler and response list it was built with.
            CommandStructure cs = new CommandStructure(header, data);
            i.Command = CommOps.GetBytes(cs.Message);
            i.Structure = cs;
        }

        /// <summary>
        /// Generate CFM Instruction.
        /// </summary>
        /// <param name="handler">Response Handler</param>
        /// <param name="command">Command</param>
        /// <param name="data">Message Data</param>
        private static CfmInstruction GenerateInstruction(PredicateEventHandler<ResponseEventArgs> handler, string command, ProtocolStyle style, string data)
        {
            // Uses the command-plus-style frame, which carries no MessageHeader.
            CommandStructure cs = new CommandStructure(command, style, data);
            return new CfmInstruction(handler) { Command = CommOps.GetBytes(cs.Message), Structure = cs };
        }

        // Send a curve to the device.
        public static Instruction Send(ProtocolStyle style, ICurveResponse curve)
        {
            // Payload: the channel in decimal, 'R' when MsgIndex is '4' and 'L' otherwise, the
            // gain as two hex digits, then each sample as four uppercase hex digits. For example,
            // channel 1, index '4', gain 10 and samples 0x12 and 0x1A3 give "1R0A001201A3".
            StringBuilder buf = new StringBuilder();

            buf.Append(curve.Channel);
            if (curve.MsgIndex == '4')
                buf.Append('R');
            else
                buf.Append('L');

            buf.Append(curve.ChannelGain.ToString("X").PadLeft(2, '0'));



            // A ushort never exceeds FFFF, so each sample takes exactly four characters.
            for (int i = 0; i < curve.Data.Length; i++)
                buf.Append(curve.Data[i].ToString("X").PadLeft(4, '0'));


            return GenerateInstruction(CommHandlers.AnyResponseExpected, "LC", style, buf.ToString());

        }
        public static Instruction RemoteCfmUpdateReadLibrary(int channel)
        {
            // Library read and write share command "PM" and index '1' and differ only in the type
            // character.
            MessageHeader header = new MessageHeader("PM", '0', '1', channel);
            return GenerateInstruction(CommHandlers.ChannelSettingsExpected, header);
        }

        public static Instruction RemoteCfmUpdateWriteToLibrary(IChannelSettings settings, int channelOverride = -1)
        {
            // -1 means use the channel stored in the settings; any other value is sent in its
            // place.
            int channelNumber = (channelOverride == -1) ? settings.Channel : channelOverride;
            MessageHeader header = new MessageHeader("PM", '1', '1', channelNumber);
            var instr = GenerateInstruction(CommHandlers.ChannelSettingsExpected, header, settings.ToString());
            instr.Settings = settings;
            return instr;
        }

        public static Instruction RemoteCfmPartNumberManager(PMCommand pmCommand, int channelNumber = 1, int profileIndex = -1, string profileName = "")
        {
            // The name field is fixed at 19 characters: longer names are cut and shorter ones are
            // padded with spaces.
            const int len = 19;
            if (profileName.Length > len)
                profileName = profileName.Substring(0, len);

            // An index of -1 becomes "FF". Other indexes get at least two hex digits, so 5 gives
            // "05", while values above 255 give more digits and lengthen the payload.
            string profPos    = (profileIndex != -1) ? (string.Format("{0:X2}", profileIndex)) : "FF";
            // The command's numeric value is written in decimal; for example, command 2 with index
            // 5 and name "ABC" gives "205ABC" followed by 16 spaces.
            string data       = ((byte)pmCommand) + profPos + profileName.PadRight(len, ' ');
            // Only command value 0 is sent with type '0'; every other command uses '1'.
            char messageType  = ((byte)pmCommand == 0) ? '0' : '1';

            MessageHeader mh  = new MessageHeader("PF", messageType, '9', channelNumber);
            return GenerateInstruction(CommHandlers.CfmPartManagerExpected, mh, data);
        }

        public static Instruction ReadDeviceSettings(string data = "")
        {
            // Builds, inline, the same frame that GenerateInstruction would.
            CommandStructure cs = new CommandStructure(new MessageHeader("PF", '0', '0', 1), data);
            return new CfmInstruction(CommHandlers.DeviceSettingsExpected) { Command = CommOps.GetBytes(cs.Message), Structure = cs };
        }

        public static Instruction ClearCounters(int channel)
        {
            // ClearCounters, EnableAutoGain and ProcessAutoGain all send PF with type '1' and
            // index '6', differing only in this three-character code; ResetDefaults sends the
            // caller's code on channel 1.
            const string data = "100";
            MessageHeader header = new MessageHeader("PF", '1', '6', channel);
            return GenerateInstruction(CommHandlers.SpecialFuncExpected, header, data);
        }


        public static Instruction ResetDefaults(string data)
        {
            MessageHeader header = new MessageHeader("PF", '1', '6', 1);
            return GenerateInstruction(CommHandlers.SpecialFuncExpected, header, data);
        }

        public static Instruction EnableAutoGain(int channel)
        {
            const string data = "001";
            MessageHeader header = new MessageHeader("PF", '1', '6', channel);
            return GenerateInstruction(CommHandlers.SpecialFuncExpected, header, data);
        }

        public static Instruction ProcessAutoGain(int channel)
        {
            const string data = "002";
            MessageHeader header = new MessageHeader("PF", '1', '6', channel);
            return GenerateInstruction(CommHandlers.SpecialFuncExpected, header, data);
        }
        
        public static Instruction ReadChannelSettings(int channel)
        {
            MessageHeader header = new MessageHeader("PF", '0', '1', channel);
            return GenerateInstruction(CommHandlers.ChannelSettingsExpected, header);
        }

        public static Instruction ReadInterfaceSettings(int channel)
        {
            MessageHeader header = new MessageHeader("PF", '0', '7', channel);
            return GenerateInstruction(CommHandlers.InterfaceSettingsExpected, header);
        }


        public static Instruction ReadCfmIPSettings(ICfmIPSettings ips = null)
        {
            MessageHeader header = new MessageHeader("PF", '0', '8', 1);
            // A null settings object sends an empty payload; otherwise its ToString is sent.
            return GenerateInstruction(CommHandlers.CfmIPSettingsExpected, header, (ips == null) ? "" : ips.ToString());
        }

        public static Instruction ReadLastCurve(int channel, Mode mode)
        {
            // Learn mode asks for index '5' and every other mode for '4'; Send later turns a
            // curve's MsgIndex of '4' into 'R' and anything else into 'L'.
            char index = (mode == Mode.Learn) ? '5' : '4';
            var header = new MessageHeader("CF", '0', index, channel);
            return GenerateInstruction(CommHandlers.EitherCurveExpected, header);
        }

        public static Instruction ReadOutputSettings()
        {
            MessageHeader header = new MessageHeader("PF", '0', '2', 1);
            var instruction = GenerateInstruction(CommHandlers.OutputSettingsExpected, header);
            return instruction;
        }

        public static Instruction ReadInputSettings()
        {
            MessageHeader header = new MessageHeader("PF", '0', '3', 1);
            var instruction = GenerateInstruction(CommHandlers.InputSettingsExpected, header);
            return instruction;
        }                

        public static Instruction ReadKeyControlData(string data)
        {
            MessageHeader header = new MessageHeader("KC", '0', '0', 1);
            return GenerateInstruction(CommHandlers.KeyControlDataExpected, header, data);
        }

        public static Instruction ReadQPMLinkControl(int channel)
        {
            MessageHeader header = new MessageHeader("QL", '0', '0', channel);
            return GenerateInstruction(CommHandlers.QpmLinkControlExpected, header);
        }

        public static Instruction WriteQPMLinkControl(IQpmLinkControl settings, int channelOverride)
        {
            MessageHeader header   = new MessageHeader("QL", '1', '0', channelOverride);
            var instruction        = GenerateInstruction(CommHandlers.QpmLinkControlExpected, header, settings.ToString());
            return instruction;
        }

        public static Instruction WriteKeyControlData(string data)
        {
            MessageHeader header = new MessageHeader("KC", '1', '0', 1);
            return GenerateInstruction(CommHandlers.KeyControlDataExpected, header, data);
        }

        public static Instruction WriteCurvePlayback(ICurveResponse curveResp, int channelOverride = -1)
        {
            // -1 means use the curve's own channel.
            int channelNumber = (channelOverride == -1) ? curveResp.Channel : channelOverride;
            StringBuilder sb    = new StringBuilder();

            // This payload is binary, not hex: two length bytes, one gain byte, then the raw
            // sample bytes.
            byte[] curveData = new byte[curveResp.Data.Length * 2];
                        
            byte[] uLen = new byte[2];
            // The length value is the sample byte count plus one, so 100 samples give 201;
            // BitConverter writes it in the machine's byte order.
            uLen        = BitConverter.GetBytes((ushort)(curveData.Length + 1));
            // Each byte block is converted from code page 1252 to UTF-8 and decoded back, so each
            // byte is carried as one 1252 character in the message string.
            sb.Append(Encoding.UTF8.GetString(Encoding.Convert(WinEnc1252, Encoding.UTF8, uLen)));

            byte[] gain = new byte[1];
            gain[0]     = curveResp.ChannelGain;                      
            sb.Append(Encoding.UTF8.GetString(Encoding.Convert(WinEnc1252, Encoding.UTF8, gain)));

            // copy curve data
            System.Buffer.BlockCopy(curveResp.Data, 0, curveData, 0, curveData.Length);

            // The samples were block-copied from the ushort array, so each one appears in machine
            // byte order, low byte first on little-endian hardware.
            sb.Append(Encoding.UTF8.GetString(Encoding.Convert(WinEnc1252, Encoding.UTF8, curveData)));            

            // Command "CR" makes CommandStructure lead with DLE instead of STX; the type is '1'
            // and the index is the curve's own MsgIndex.
            MessageHeader mh = new MessageHeader("CR", '1', curveResp.MsgIndex, channelNumber);
            var instruction = GenerateInstruction(CommHandlers.EitherCurveExpected, mh, sb.ToString());
            instruction.Tag = curveResp;

            return instruction;
        }

        public static Instruction WriteChannelSettings(IChannelSettings settings, int channelOverride = -1)
        {
            int channelNumber = (channelOverride == -1) ? settings.Channel : channelOverride;
            MessageHeader header = new MessageHeader("PF", '1', '1', channelNumber);
            var instruction = GenerateInstruction(CommHandlers.ChannelSettingsExpected, header, settings.ToString());
            instruction.Settings = settings;
            return instruction;
        }


        public static Instruction WriteInterfaceSettings(IInterfaceSettings inf)
        {
            // The channel slot holds the interface's channel cast to int; MessageHeader converts
            // it to a byte, so it must be 0 to 255.
            MessageHeader header        = new MessageHeader("PF", '1', '7', (int)inf.Channel);
            var instruction       = GenerateInstruction(CommHandlers.InterfaceSettingsExpected, header, inf.ToString());
            instruction.Tag       = inf;

            return instruction;
        }


        public static Instruction WriteCfmIPfaceSettings(ICfmIPSettings ips)
        {
            MessageHeader header  = new MessageHeader("PF", '1', '8', 1);
            var instruction       = GenerateInstruction(CommHandlers.CfmIPSettingsExpected, header, ips.ToString());
            instruction.Tag       = ips;

            return instruction;
        }


        public static Instruction WriteOutputSettings(IOutputSettings os)
        {
            // Here the channel slot carries the output count; WriteInputSettings puts the input
            // count there in the same way.
            MessageHeader header  = new MessageHeader("PF", '1', '2', (int)os.OutputCount);
            var instruction         = GenerateInstruction(CommHandlers.OutputSettingsExpected, header, os.ToString());
            instruction.Tag         = os;

            return instruction;
        }

        public static Instruction WriteInputSettings(IInputSettings ins)
        {
            MessageHeader header    = new MessageHeader("PF", '1', '3', (int)ins.InputCount);
            var instruction         = GenerateInstruction(CommHandlers.InputSettingsExpected, header, ins.ToString());
            instruction.Tag         = ins;

            return instruction;
        }

        public static Instruction WriteCfmCommand(ICfmCommand ins, int channelOverride)
        {
            // The caller must give the channel; unlike the settings writers, there is no -1
            // default here.
            MessageHeader header    = new MessageHeader("DB", '1', '0', channelOverride);
            var instruction         = GenerateInstruction(CommHandlers.CfmCommandExpected, header, ins.ToString());
            instruction.Tag         = ins;

            return instruction;
        }

        public static Instruction ReadWriteCalibrationSettings(bool read, ProtocolStyle style, int deviceID, int channel, int slope, int intercept, int expiryDays, string dateStamp = null)
        {
            StringBuilder sb = new StringBuilder();
            // Read sends mode 0 and write sends 1, each as one hex digit after the channel.
            int i = (read) ? 0 : 1;
            sb.Append(channel.ToString("X"));
            sb.Append(i.ToString("X"));
            // Fields: channel and mode in unpadded hex, slope and intercept as eight hex digits
            // each, a date stamp, and the expiry as four hex digits. For example, channel 2,
            // write, slope 500, intercept 0 and 30 days give "21000001F400000000", then the stamp,
            // then "001E". Negative ints print as their eight-digit two's-complement hex.
            sb.Append(slope.ToString("X").PadLeft(8,'0'));
            sb.Append(intercept.ToString("X").PadLeft(8, '0'));

            if (dateStamp == null)
                dateStamp = DateTime.Now.ToString("yyyy-MM-dd");

            sb.Append(dateStamp);
            sb.Append(expiryDays.ToString("X").PadLeft(4, '0'));
            return GenerateInstruction(CommHandlers.CalibrationExpected, "P5", style, sb.ToString());
        }


        // Actual Realtime Commands
        public static Instruction StartRealtimeMode(ProtocolStyle style, int channel, int gainLevel, int sampleTime, int samplingPeriod, int triggerLevel, int adcScale)
        {
            StringBuilder buf = new StringBuilder();
            // PadLeft(1) never adds anything, since hex output always has at least one digit;
            // channel and gain stay one character each only while below 16.
            buf.Append(channel.ToString("X").PadLeft(1));
            buf.Append(gainLevel.ToString("X").PadLeft(1));
            // Fixed widths of 4, 8, 4 and 4 hex digits, then four spaces, give 26 characters when
            // channel and gain are single digits; for example, a sample time of 1000 becomes
            // "03E8".
            buf.Append(sampleTime.ToString("X").PadLeft(4, '0'));
            buf.Append(samplingPeriod.ToString("X").PadLeft(8, '0'));
            buf.Append(triggerLevel.ToString("X").PadLeft(4, '0'));
            buf.Append(adcScale.ToString("X").PadLeft(4, '0'));
            buf.Append("    ");

            return GenerateInstruction(CommHandlers.RealtimeInfoExpected, "RS", style, buf.ToString());
        }


        public static Instruction ReadRealtimeData(ProtocolStyle style)
        {
            // Realtime read and exit send no payload; only the command and the protocol id are
            // framed.
            return GenerateInstruction(CommHandlers.RealtimeDataExpected, "RD", style, "");
        }

        public static Instruction RealtimeAcknowledgment(ProtocolStyle style, UInt32 samplesRemaining)
        {
            // The remaining count is sent in unpadded hex, so 300 becomes "12C".
            return GenerateInstruction(CommHandlers.AnyResponseExpected, "RA", style, samplesRemaining.ToString("X"));
        }

        public static Instruction ExitRealtimeMode(ProtocolStyle style)
        {
            return GenerateInstruction(CommHandlers.AnyResponseExpected, "RX", style, "");
        }
    }
}
