/*
 * Opens an FTDI USB-serial device by its serial number and presents the driver's read and write
 * calls as a Stream for the Connection base class. The constructor order matters: the device is
 * opened, then timeouts and baud rate are set, and only then is _stream made and StartReceiving
 * called, so Stream is not null from that call on. Every driver status other than FT_OK becomes an
 * IOException through Check. Close closes the base first, then the driver handle.
 */
using System;
using System.IO;
using FTD2XX_NET;

namespace Talrenix.Communications
{
    /// <summary>
    /// A device on an FTDI USB-serial chip, reached through the FTDI driver by its serial number.
    /// </summary>
    public class UsbConnection : Connection
    {
        private readonly FTDI _ftdi = new FTDI();
        private readonly string _serialNumber;
        private readonly FtdiStream _stream;
        private uint _baudRate;

        /// <summary>
        /// Opens the device at once; throws IOException when the driver cannot open it.
        /// </summary>
        public UsbConnection(string serialNumber)
        {
            _serialNumber = serialNumber;
            Check(_ftdi.OpenBySerialNumber(serialNumber));
            // The read timeout is 100 ms and the write timeout is the base class's SendTimeout. A
            // read that ends with no bytes is retried by FtdiStream.Read, so reads block until
            // data comes.
            Check(_ftdi.SetTimeouts(100, (uint)SendTimeout));
            // This goes through the setter, so a rate the driver refuses throws while the
            // connection is being built.
            BaudRate = 115200;
            _stream = new FtdiStream(_ftdi);
            StartReceiving();
        }

        public uint BaudRate
        {
            get { return _baudRate; }
            set
            {
                Check(_ftdi.SetBaudRate(value));
                // This is set only after the driver accepts the rate, so a failed change leaves
                // the old value in BaudRate.
                _baudRate = value;
            }
        }

        protected override Stream Stream
        {
            get { return _stream; }
        }

        protected override void Close()
        {
            base.Close();
            _ftdi.Close();
        }

        public override string ToString()
        {
            return "USB " + _serialNumber;
        }

        private static void Check(FTDI.FT_STATUS status)
        {
            if (status != FTDI.FT_STATUS.FT_OK)
                throw new IOException("FTDI: " + status);
        }

        /// <summary>
        /// The driver's read and write calls as a stream; a read waits until bytes arrive.
        /// </summary>
        private class FtdiStream : Stream
        {
            private readonly FTDI _ftdi;

            public FtdiStream(FTDI ftdi)
            {
                _ftdi = ftdi;
            }

            public override int Read(byte[] buffer, int offset, int count)
            {
                // The driver fills its array from index 0, so bytes land in chunk first and are
                // then copied to offset. For example, with count 64 and 10 bytes arriving, 10
                // bytes go to buffer[offset] through buffer[offset + 9], and the method returns
                // 10.
                byte[] chunk = new byte[count];
                uint n = 0;
                // This loops until at least one byte arrives, so Read never returns 0, and this
                // stream never reports end of stream.
                while (n == 0)
                    Check(_ftdi.Read(chunk, (uint)count, ref n));
                Buffer.BlockCopy(chunk, 0, buffer, offset, (int)n);
                return (int)n;
            }

            public override void Write(byte[] buffer, int offset, int count)
            {
                byte[] chunk = new byte[count];
                Buffer.BlockCopy(buffer, offset, chunk, 0, count);
                uint n = 0;
                Check(_ftdi.Write(chunk, count, ref n));
                // If fewer bytes were written than asked, the write timed out, and this throws
                // instead of returning a partial write.
                if (n != count)
                    throw new IOException("FTDI: write timed out");
            }

            public override bool CanRead { get { return true; } }
            public override bool CanSeek { get { return false; } }
            public override bool CanWrite { get { return true; } }
            public override long Length { get { throw new NotSupportedException(); } }
            public override long Position
            {
                get { throw new NotSupportedException(); }
                set { throw new NotSupportedException(); }
            }
            public override void Flush() { }
            public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
            public override void SetLength(long value) { throw new NotSupportedException(); }
        }
    }
}
