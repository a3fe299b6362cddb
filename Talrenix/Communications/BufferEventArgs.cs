using System;
using System.Collections;

namespace Talrenix.Communications
{
    /// <summary>
    /// A chunk of received bytes.
    /// </summary>
    public class BufferEventArgs : EventArgs
    {
        public BufferEventArgs(byte[] bytes, int offset, int count)
        {
            Bytes = bytes;
            Offset = offset;
            Count = count;
        }

        public byte[] Bytes { get; private set; }

        public int Offset { get; private set; }

        public int Count { get; private set; }
    }

    /// <summary>
    /// Turns received bytes into the responses they complete.
    /// </summary>
    public delegate IEnumerable BufferEventHandler(object sender, BufferEventArgs e);
}
