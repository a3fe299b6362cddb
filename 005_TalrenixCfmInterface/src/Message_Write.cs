using System;

namespace Talrenix.Cfm.Interface
{
    /// <summary>
    /// Flag values are powers of two so several error causes can be combined in one value.
    /// </summary>
    [Flags]
    internal enum ErrorCode
    {
        None = 0,
        Checksum = 1,
        DeviceNumber = 2,
        ProfileNumber = 4,
        FileNotFound = 8
    }

    internal class WriteMessage : Message
    {
        public int ProfileIndex
        {
            // Parsed as decimal, so "0A" throws FormatException; callers needing hex use
            // ProfileIndexHex.
            get { return Int32.Parse(_data.Substring(3, 2)); }
        }

        /// <summary>
        /// Gets the profileindex as hexadecimal. Some devices uses it instead of the normal decimal.
        /// </summary>
        public int ProfileIndexHex
        {
            get { return Int32.Parse(_data.Substring(3, 2), System.Globalization.NumberStyles.HexNumber); }
        }

        public WriteMessage(string data)
            :base(data)
        {
            // Eight chars is the smallest frame holding two profile chars, so shorter frames are
            // rejected before any substring.
            if (data.Length < 8) throw new ParsingException("The message is too short.", ExceptionType.LengthTooShort);
            // Data layout
            // STX | Command | Device index | Profile index (2 characters) | Checksum (2 characters) | ETX
        }
    }
}
