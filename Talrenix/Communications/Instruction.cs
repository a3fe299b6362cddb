using System;
using System.Text;

namespace Talrenix.Communications
{
    /// <summary>
    /// One request to a device: the framed bytes to send and the predicate that recognises its reply.
    /// </summary>
    public class Instruction
    {
        private readonly PredicateEventHandler<ResponseEventArgs> _handler;

        public Instruction(PredicateEventHandler<ResponseEventArgs> handler)
        {
            _handler = handler;
        }

        /// <summary>
        /// The framed request bytes.
        /// </summary>
        public byte[] Command { get; set; }

        /// <summary>
        /// The written object, replaced by the matching response once it arrives.
        /// </summary>
        public object Tag { get; set; }

        /// <summary>
        /// The predicate called for every parsed response until it returns true.
        /// </summary>
        public PredicateEventHandler<ResponseEventArgs> Handler
        {
            get { return _handler; }
        }

        /// <summary>
        /// True when the handler accepts the response, which completes this instruction.
        /// </summary>
        public bool IsResponse(object sender, object response)
        {
            return _handler != null && _handler(sender, new ResponseEventArgs(response, this));
        }

        /// <summary>
        /// The command as text, control characters written as &lt;hex&gt;.
        /// </summary>
        public string CommandToString()
        {
            if (Command == null)
                return string.Empty;
            StringBuilder sb = new StringBuilder(Command.Length);
            foreach (byte b in Command)
            {
                if (b < 0x20 || b > 0x7E)
                    sb.Append('<').Append(b.ToString("X2")).Append('>');
                else
                    sb.Append((char)b);
            }
            return sb.ToString();
        }

        /// <summary>
        /// The frame checksum: the sum of the character codes modulo 95, shifted into the printable
        /// range 0x20..0x7E, so it is never a carriage return and is one byte in code page 1252.
        /// The text is summed as the code page 1252 bytes that go on the wire.
        /// </summary>
        public static char GetChecksum(string message)
        {
            byte[] bytes = CommOps.GetBytes(message);
            return (char)GetChecksum(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// The same checksum over count bytes of a frame.
        /// </summary>
        public static byte GetChecksum(byte[] data, int offset, int count)
        {
            int sum = 0;
            for (int i = offset; i < offset + count; i++)
                sum += data[i];
            return (byte)(0x20 + sum % 95);
        }
    }
}
