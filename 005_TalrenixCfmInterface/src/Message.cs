/*
 * Wraps one framed serial message (STX, command, device index, optional fields, two hex checksum
 * characters, ETX) and reads each field from a fixed position every time it is accessed.
 * Subclasses check the length in their constructors and throw ParsingException, whose type says
 * why parsing failed. Interface catches that exception and answers with an error message.
 */
using System;
namespace Talrenix.Cfm.Interface
{
    internal class ParsingException : Exception
    {
        private ExceptionType _et;
        /// <summary>
        /// Gets the type of ParsingException is was.
        /// </summary>
        public ExceptionType Type
        {
            get { return _et; }
        }

        public ParsingException(string message, ExceptionType type)
            :base(message)
        {
            _et = type;
        }
    }

    internal class Message
    {
        protected string _data;

        public char STX
        {
            get { return _data[0]; }
        }

        public Commands Command
        {
            get { return (Commands)_data[1]; }
        }

        public int DeviceIndex
        {
            // Only one character is read, so device indexes run from 0 to F. For example, "3"
            // gives 3 and "A" gives 10, while a non-hex character throws FormatException.
            get { return Int32.Parse(_data.Substring(2, 1), System.Globalization.NumberStyles.HexNumber); }
        }

        public byte Checksum
        {
            // The checksum is the two characters just before ETX; for example, "...7F" followed by
            // ETX gives 0x7F.
            get { return Byte.Parse(_data.Substring(_data.Length - 3, 2), System.Globalization.NumberStyles.HexNumber); }
        }

        public char ETX
        {
            get { return _data[_data.Length - 1]; }
        }

        /// <summary>
        /// Create a new Message to parse.
        /// </summary>
        /// <param name="data">The data that makes up the message.</param>
        protected Message(string data)
        {
            _data = data;
        }

        public override string ToString()
        {
            return _data;
        }

        public override int GetHashCode()
        {
            return _data.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            // Compares the raw text with obj's ToString(), so a Message also equals a plain string
            // with the same characters.
            return _data.Equals(obj.ToString());
        }
    }
}
