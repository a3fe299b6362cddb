using System;
using System.IO;
using System.Threading;
using Talrenix.Utilities;

namespace Talrenix.Communications
{
    /// <summary>
    /// A byte stream to a device. A receive thread feeds BufferHandler and raises ObjectParsed for
    /// each parsed object; Process sends one instruction at a time and waits for its reply.
    /// </summary>
    public abstract class Connection : IDisposable
    {
        private readonly ByteBuilder _builder = new ByteBuilder();
        private readonly object _processLock = new object();
        private readonly object _waitLock = new object();
        private readonly object _sendLock = new object();
        private Instruction _pending;
        private bool _answered;
        private volatile bool _closed;
        private Thread _receiveThread;

        protected Connection()
        {
            ReceiveTimeout = 2000;
            SendTimeout = 5000;
        }

        /// <summary>
        /// The open stream to the device, null when there is none.
        /// </summary>
        protected abstract Stream Stream { get; }

        public virtual bool Connected
        {
            get { return !_closed && Stream != null; }
        }

        /// <summary>
        /// The partial-frame buffer between received chunks.
        /// </summary>
        public ByteBuilder Builder
        {
            get { return _builder; }
        }

        public BufferEventHandler BufferHandler { get; set; }

        /// <summary>
        /// Milliseconds Process waits for the reply.
        /// </summary>
        public int ReceiveTimeout { get; set; }

        public int SendTimeout { get; set; }

        public event TypedEventHandler<object> ObjectParsed;
        public event TypedEventHandler<BufferEventArgs> RawDataReceived;
        public event TypedEventHandler<BufferEventArgs> RawDataSent;

        /// <summary>
        /// The last byte before the CR is the checksum of everything before it.
        /// </summary>
        public static bool DefaultTextChecksum(byte[] frame)
        {
            return frame != null && frame.Length >= 3
                && frame[frame.Length - 2] == Instruction.GetChecksum(frame, 0, frame.Length - 2);
        }

        /// <summary>
        /// The last byte is the checksum of everything before it.
        /// </summary>
        public static bool DefaultBinaryChecksum(byte[] frame)
        {
            return frame != null && frame.Length >= 2
                && frame[frame.Length - 1] == Instruction.GetChecksum(frame, 0, frame.Length - 1);
        }

        /// <summary>
        /// Sends the instruction and waits until its handler accepts a response or ReceiveTimeout passes.
        /// </summary>
        public ProcessError Process(Instruction i)
        {
            lock (_processLock)
            {
                if (!Connected)
                    return ProcessError.Disconnect;
                lock (_waitLock)
                {
                    _pending = i;
                    _answered = false;
                }
                try
                {
                    if (!Send(i.Command))
                        return ProcessError.SendFailure;
                    lock (_waitLock)
                    {
                        DateTime end = DateTime.UtcNow.AddMilliseconds(ReceiveTimeout);
                        while (!_answered && !_closed)
                        {
                            int left = (int)(end - DateTime.UtcNow).TotalMilliseconds;
                            if (left <= 0)
                                break;
                            Monitor.Wait(_waitLock, left);
                        }
                        if (_answered)
                            return ProcessError.NoError;
                        return _closed ? ProcessError.Disconnect : ProcessError.TimeOut;
                    }
                }
                catch (Exception)
                {
                    return ProcessError.FatalException;
                }
                finally
                {
                    lock (_waitLock)
                        _pending = null;
                }
            }
        }

        /// <summary>
        /// Sends bytes without waiting for a reply.
        /// </summary>
        public void SendPacket(byte[] data)
        {
            Send(data);
        }

        protected bool Send(byte[] data)
        {
            try
            {
                Stream s = Stream;
                if (s == null || _closed)
                    return false;
                lock (_sendLock)
                {
                    s.Write(data, 0, data.Length);
                    s.Flush();
                }
                if (RawDataSent != null)
                    RawDataSent(this, new BufferEventArgs(data, 0, data.Length));
                return true;
            }
            catch (Exception)
            {
                Close();
                return false;
            }
        }

        /// <summary>
        /// Starts the receive thread; a kind calls it once its stream is open.
        /// </summary>
        protected void StartReceiving()
        {
            _receiveThread = new Thread(ReceiveLoop) { IsBackground = true, Name = "Receive " + ToString() };
            _receiveThread.Start();
        }

        private void ReceiveLoop()
        {
            byte[] buffer = new byte[4096];
            while (!_closed)
            {
                int n;
                try
                {
                    Stream s = Stream;
                    n = s == null ? 0 : s.Read(buffer, 0, buffer.Length);
                }
                catch (IOException)
                {
                    n = 0;
                }
                catch (ObjectDisposedException)
                {
                    n = 0;
                }
                if (n <= 0)
                    break;
                Received(buffer, n);
            }
            Close();
        }

        /// <summary>
        /// Hands received bytes to BufferHandler and offers each parsed object to the pending instruction.
        /// </summary>
        protected void Received(byte[] buffer, int count)
        {
            byte[] copy = new byte[count];
            Buffer.BlockCopy(buffer, 0, copy, 0, count);
            BufferEventArgs e = new BufferEventArgs(copy, 0, count);
            if (RawDataReceived != null)
                RawDataReceived(this, e);
            if (BufferHandler == null)
                return;
            foreach (object o in BufferHandler(this, e))
            {
                try
                {
                    if (ObjectParsed != null)
                        ObjectParsed(this, o);
                }
                finally
                {
                    lock (_waitLock)
                    {
                        if (_pending != null && !_answered && _pending.IsResponse(this, o))
                        {
                            _answered = true;
                            Monitor.PulseAll(_waitLock);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Closes the stream; a pending Process returns Disconnect.
        /// </summary>
        protected virtual void Close()
        {
            _closed = true;
            lock (_waitLock)
                Monitor.PulseAll(_waitLock);
        }

        public void Dispose()
        {
            Close();
        }
    }
}
