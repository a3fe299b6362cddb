using System;
using System.Globalization;

namespace Talrenix.Autogen
{
    /// <summary>
    /// One line of a Motorola S-record file: 'S', the type digit, the byte count, the address (2, 3
    /// or 4 bytes by type), the data and a checksum, all in hex. The checksum is the one's
    /// complement of the low byte of the sum of the count, address and data bytes.
    /// </summary>
    public class SRecord
    {
        private SRecord(char type, uint address, byte[] data)
        {
            Type = type;
            Address = address;
            Data = data;
        }

        /// <summary>
        /// '0' header, '1'-'3' data, '5'/'6' record count, '7'-'9' end (start address).
        /// </summary>
        public char Type { get; private set; }

        public uint Address { get; private set; }

        public byte[] Data { get; private set; }

        /// <summary>
        /// True for the record that ends the file.
        /// </summary>
        public bool IsEnd
        {
            get { return Type >= '7'; }
        }

        /// <summary>
        /// Reads one line; throws FormatException when it is not a valid record.
        /// </summary>
        public static SRecord Parse(string line)
        {
            line = line.Trim();
            if (line.Length < 10 || line.Length % 2 != 0 || line[0] != 'S' || line[1] < '0' || line[1] > '9' || line[1] == '4')
                throw new FormatException("Not an S record: " + line);

            byte[] bytes = new byte[(line.Length - 2) / 2];
            for (int i = 0; i < bytes.Length; i++)
                bytes[i] = byte.Parse(line.Substring(2 + 2 * i, 2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture);
            if (bytes[0] != bytes.Length - 1)
                throw new FormatException("Wrong byte count: " + line);

            int sum = 0;
            for (int i = 0; i < bytes.Length - 1; i++)
                sum += bytes[i];
            if ((byte)~sum != bytes[bytes.Length - 1])
                throw new FormatException("Wrong checksum: " + line);

            char type = line[1];
            int addressLength = type == '2' || type == '6' || type == '8' ? 3 : type == '3' || type == '7' ? 4 : 2;
            int dataLength = bytes.Length - 2 - addressLength;
            if (dataLength < 0)
                throw new FormatException("Too short: " + line);
            uint address = 0;
            for (int i = 1; i <= addressLength; i++)
                address = address << 8 | bytes[i];
            byte[] data = new byte[dataLength];
            Buffer.BlockCopy(bytes, 1 + addressLength, data, 0, dataLength);
            return new SRecord(type, address, data);
        }
    }
}
