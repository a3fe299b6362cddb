/*
 * A byte array kept larger than its content. Length counts the bytes in use, appends grow the
 * array through Reserve, and reads and removals check their range against Length, not the
 * capacity.
 */
using System;

namespace Talrenix.Utilities
{
    /// <summary>
    /// A growable byte buffer.
    /// </summary>
    public class ByteBuilder
    {
        /// <summary>
        /// Starts with room for 256 bytes; the capacity never shrinks, not even after Remove.
        /// </summary>
        private byte[] _buffer = new byte[256];
        private int _length;

        public int Length
        {
            get { return _length; }
        }

        public byte this[int index]
        {
            get
            {
                if (index < 0 || index >= _length)
                    throw new ArgumentOutOfRangeException("index");
                return _buffer[index];
            }
        }

        public void Append(byte b)
        {
            Reserve(1);
            _buffer[_length++] = b;
        }

        public void Append(byte[] bytes)
        {
            Append(bytes, 0, bytes.Length);
        }

        public void Append(byte[] bytes, int offset, int count)
        {
            Reserve(count);
            Buffer.BlockCopy(bytes, offset, _buffer, _length, count);
            _length += count;
        }

        /// <summary>
        /// A copy of length bytes from index.
        /// </summary>
        public byte[] ToBytes(int index, int length)
        {
            if (index < 0 || length < 0 || index + length > _length)
                throw new ArgumentOutOfRangeException("length");
            byte[] result = new byte[length];
            Buffer.BlockCopy(_buffer, index, result, 0, length);
            return result;
        }

        public void Remove(int index, int length)
        {
            if (index < 0 || length < 0 || index + length > _length)
                throw new ArgumentOutOfRangeException("length");
            // Moves the tail left over the removed range: with Length 10, Remove(2, 3) copies 5
            // bytes from index 5 to 2 and leaves Length 7.
            Buffer.BlockCopy(_buffer, index + length, _buffer, index, _length - index - length);
            _length -= length;
        }

        private void Reserve(int count)
        {
            if (_length + count > _buffer.Length)
                Array.Resize(ref _buffer, Math.Max(_buffer.Length * 2, _length + count));
        }
    }
}
