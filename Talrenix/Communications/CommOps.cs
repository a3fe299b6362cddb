using System.Text;

namespace Talrenix.Communications
{
    /// <summary>
    /// Text to bytes and back, one byte a character (code page 1252), so binary frames survive the round trip.
    /// </summary>
    public static class CommOps
    {
        private static readonly Encoding _enc = Encoding.GetEncoding(1252);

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
    }
}
