/*
 * Frames device messages. MessageHeader holds a two-letter command, a type character, an index
 * character and a channel. It is either parsed from the start of a received reply or set for a new
 * request, and Header joins those parts into the text that follows the lead byte. CommandStructure
 * builds the outgoing frame from either a MessageHeader or a command plus ProtocolStyle. The frame
 * is a lead character, the header or the command and protocol id, the payload, a one-character
 * checksum over everything before it, and 0x0D.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace Talrenix.Cfm.Protocol
{
    /// <summary>
    /// Simple class to hold message header
    /// </summary>
    public class MessageHeader
    {
        /// <summary>
        /// Stays 0 when a parsing constructor rejects its input; BinaryCurveResponse subtracts it
        /// from 69 to find where the samples start.
        /// </summary>
        private int _prefixLength;

        /// <summary>
        /// Prefix Length = 6
        /// </summary>
        public int PrefixLength { get { return _prefixLength; } }    // 6

        public string Header
        {
            // The channel is appended in decimal, so command PF, type '0', index '1' and channel 1
            // give "PF011". Channels of 10 or more add two or three characters, while the parsing
            // constructors read only one.
            get { return Command + StatusMsgType + Index + Channel; }
        }

        public string Command { get; set; }

        public char Index { get; set; }

        public char StatusMsgType { get; set; }

        public byte Channel { get; set; }

        [DebuggerStepThrough]
        public MessageHeader(string data)
        {
            char[] hdr = data.ToCharArray();

            // A reply is parsed only when it has more than five characters and starts with 0x02;
            // otherwise every property keeps its default and PrefixLength stays 0.
            if (data.Length > 5 && (byte)hdr[0] == 2)
            {
                Command        = string.Empty + hdr[1] + hdr[2];
                StatusMsgType  = hdr[3];
                Index          = hdr[4];
                // The channel must be a single decimal digit; any other character makes byte.Parse
                // throw.
                Channel        = byte.Parse(hdr[5].ToString());

                _prefixLength  = 6;
            }
        }

        [DebuggerStepThrough]
        public MessageHeader(byte[] data)
        {
            // The same checks as the string version, with each byte taken as a character.
            if (data.Length > 5 && data[0] == 2)
            {
                Command = string.Empty + (char)data[1] + (char)data[2];
                StatusMsgType = (char)data[3];
                Index = (char)data[4];
                var _tempString = (char)data[5];
                Channel = byte.Parse(_tempString.ToString());

                _prefixLength = 6;
            }
        }

        /// <summary>
        /// Generate messageheader
        /// </summary>
        [DebuggerStepThrough]
        public MessageHeader(string command, char type, char index, int channel = 1)
        {
            Command = command;
            Index = index;
            StatusMsgType = type;
            // Convert.ToByte throws an OverflowException for channels below 0 or above 255.
            Channel = Convert.ToByte(channel);
            _prefixLength = 6;
        }
    }

    public class CommandStructure
    {
        private const char STX = '\x02';
        private const char DLE = '\x10';
        /// <summary>
        /// Holds 0x0D, a carriage return, which ends every frame.
        /// </summary>
        private const char ETX = '\x0D';

        private string _command;
        private string _data;
        private string _message = "";
        private MessageHeader _header;
        private char _msgIndex;

        public MessageHeader Header { get { return _header; } }

        public char MsgIndex { get { return _msgIndex; } }

        public string Command
        {
            [DebuggerStepThrough]
            get { return _command; }
        }

        public string Data
        {
            [DebuggerStepThrough]
            get { return _data; }
        }

        public string Message
        {
            [DebuggerStepThrough]
            get { return _message; }
        }

        [DebuggerStepThrough]
        public CommandStructure(MessageHeader header, string data)
        {
            _data = data;
            _header = header;
            _command = header.Command;
            _msgIndex = header.Index;

            // set message type
            if (header.Command == "CR")
                _message = DLE.ToString();
            else
                _message = STX.ToString();

            // Only a "CR" command switches the lead character from STX (0x02) to DLE (0x10), so
            // the frame starts as, for example, STX + "PF011". The checksum covers that lead
            // character, the header and the data, so it must be computed after the data is added
            // and before 0x0D is appended.
            _message += header.Header;

            // concat the rest of the bytes
            _message += data;

            // append the checksum
            _message += ((char) Communications.Instruction.GetChecksum(_message)).ToString();

            // and carriage return to end message
            _message += ETX;
        }

        /// <summary>
        /// Generates a message based on application
        /// </summary>
        [DebuggerStepThrough]
        public CommandStructure(string command, ProtocolStyle style, string data)
        {
            // The style indexes InstructionGenerator.ProtocolIds, so only styles 0 to 2 are
            // accepted; for example, "RD" with style 1 frames as STX, "RDFF", the checksum, then
            // 0x0D. This form sets no header, command or data fields, leaving Header, Command and
            // Data null and MsgIndex as the null character.
            string protocolID = InstructionGenerator.ProtocolIds[(int) style];

            // set the msg type
            _message += STX;

            // concat to the other bytes
            _message = _message + command + protocolID;

            // concat to the other bytes
            _message += data;

            // append the checksum
            _message += ((char)Communications.Instruction.GetChecksum(_message)).ToString();

            // and carriage return to end message
            _message += ETX;
        }
    }
}
