using System;
using System.Text;

namespace Talrenix.Communications
{
    /// <summary>
    /// Text to bytes and back, one byte a character (code page 1252), so binary frames survive the round trip.
    /// </summary>
    public static class CommOps
    {
        private static readonly Encoding _enc = Encoding.GetEncoding(1252);

        /// <summary>
        /// The encoding of the wire text and of the files written beside it.
        /// </summary>
        public static Encoding Encoding
        {
            get { return _enc; }
        }

        public static byte[] GetBytes(string s)
        {
            return _enc.GetBytes(s);
        }

        public static string GetString(byte[] data)
        {
            return _enc.GetString(data);
        }

        public static string GetString(byte[] data, int index, int count)
        {
            return _enc.GetString(data, index, count);
        }

        /// <summary>
        /// True when every bit of flag is set in value.
        /// </summary>
        public static bool Contains<T>(T flag, T value) where T : struct, IConvertible
        {
            long f = Convert.ToInt64(flag);
            return (Convert.ToInt64(value) & f) == f;
        }
    }
}
