using System;
using System.Threading;
using Talrenix.Communications;

namespace Talrenix.Utilities
{
    /// <summary>
    /// The connection side of a device model. While ConnectionArgs is set, a poll thread connects (GetConnection,
    /// ReadId, VerifyConnection), then reads the device ID every PollInterval ms (ReadId) and connects again after a loss.
    /// It reports through StatusPoll and ConnectionStateChanged on that thread. Setting ConnectionArgs to null
    /// closes the connection.
    /// </summary>
    public abstract class BaseModel : IDisposable
    {
        /// <summary>
        /// ID polls in a row that may fail before the connection counts as lost.
        /// </summary>
        private const int MaxPollFailures = 3;

        private readonly object _pollLock = new object();
        private Thread _pollThread;
        private bool _pollEnabled;
        private bool _disposed;
        private ConnectEventArgs _connectionArgs;
        private ConnectEventArgs _linkedArgs;
        private Connection _connection;
        private int _linked;
        private bool _wasOnline;
        private int _pollFailures;

        /// <summary>
        /// The last answer to an ID poll.
        /// </summary>
        protected object _idresponse;

        protected BaseModel(int id)
        {
            Id = id;
            PollInterval = 1000;
            PollId = true;
        }

        public int Id { get; private set; }

        /// <summary>
        /// The device's settings file; a connection made with auto-connect is remembered in it.
        /// </summary>
        public abstract XmlSettings Settings { get; }

        public abstract object this[int index] { get; }

        public abstract string FirmwareVersion { get; }

        public abstract int ChannelCount { get; }

        /// <summary>
        /// The open connection. The parsed objects of one this model connected go to OnObjectParsed; one shared
        /// from another model (a log viewer's, bound to a device) only carries what this model sends.
        /// </summary>
        public Connection Connection
        {
            get { return _connection; }
            protected set
            {
                Connection old = _connection;
                if (old == value)
                    return;
                if (old != null)
                    old.ObjectParsed -= OnObjectParsed;
                _connection = value;
                if (ConnectionChanged != null)
                    ConnectionChanged(this, value);
            }
        }

        /// <summary>
        /// Where to connect. Set, the poll thread connects there; null closes the connection and stops reconnecting.
        /// </summary>
        public ConnectEventArgs ConnectionArgs
        {
            get { return _connectionArgs; }
            set
            {
                lock (_pollLock)
                {
                    _connectionArgs = value;
                    Monitor.PulseAll(_pollLock);
                }
                if (value == null)
                    DropLink(ConnectionState.Disconnected);
                if (ConnectionArgsChanged != null)
                    ConnectionArgsChanged(this, EventArgs.Empty);
            }
        }

        public bool Connected
        {
            get
            {
                Connection c = _connection;
                return c != null && c.Connected;
            }
        }

        /// <summary>
        /// Milliseconds between ID polls, and between connect attempts.
        /// </summary>
        public int PollInterval { get; set; }

        /// <summary>
        /// When false, the connection is kept without ID polls.
        /// </summary>
        public bool PollId { get; set; }

        /// <summary>
        /// Why the last connect attempt failed, or TimeOutBit after a USB device stopped answering.
        /// </summary>
        public ConnectError ConnError { get; private set; }

        /// <summary>
        /// The TCP data port of a Lantronix serial-to-Ethernet module; there the IP settings go over telnet.
        /// </summary>
        public int PORT_LANTX
        {
            get { return 10001; }
        }

        public event EventHandler ConnectionArgsChanged;
        public event TypedEventHandler<ConnectionStateEventArgs> ConnectionStateChanged;
        public event TypedEventHandler<Connection> ConnectionChanged;
        public event TypedEventHandler<PollStatus> StatusPoll;
        public event EventHandler Disposed;

        public void TriggerPollStatusEvent(PollStatus status)
        {
            if (StatusPoll != null)
                StatusPoll(this, status);
        }

        /// <summary>
        /// Builds the transport for the arguments; null when it cannot be opened.
        /// </summary>
        protected abstract Connection GetConnection(ConnectEventArgs e);

        /// <summary>
        /// Asks the newly connected device who it is; false rejects it.
        /// </summary>
        protected abstract bool VerifyConnection();

        /// <summary>
        /// One ID poll; false when the device did not answer.
        /// </summary>
        protected abstract bool ReadId(out object response);

        /// <summary>
        /// Closes the connection and drops what was read from the device.
        /// </summary>
        protected abstract void Disconnect();

        protected abstract void OnObjectParsed(object sender, object obj);

        protected abstract void Dispose(bool disposing);

        /// <summary>
        /// Starts the poll thread, or lets a stopping one go on.
        /// </summary>
        protected void StartPollThread()
        {
            lock (_pollLock)
            {
                if (_disposed)
                    return;
                _pollEnabled = true;
                if (_pollThread == null)
                {
                    _pollThread = new Thread(PollLoop) { IsBackground = true, Name = "Poll " + Id };
                    _pollThread.Start();
                }
                Monitor.PulseAll(_pollLock);
            }
        }

        /// <summary>
        /// Lets the poll thread end after its current step; the connection stays open.
        /// </summary>
        protected void StopPollThread()
        {
            lock (_pollLock)
            {
                _pollEnabled = false;
                Monitor.PulseAll(_pollLock);
            }
        }

        public void Dispose()
        {
            lock (_pollLock)
            {
                if (_disposed)
                    return;
                _disposed = true;
                _pollEnabled = false;
                Monitor.PulseAll(_pollLock);
            }
            Unlink();
            Dispose(true);
            if (Disposed != null)
                Disposed(this, EventArgs.Empty);
        }

        private void PollLoop()
        {
            while (true)
            {
                ConnectEventArgs args;
                lock (_pollLock)
                {
                    if (!_pollEnabled || _disposed)
                    {
                        _pollThread = null;
                        return;
                    }
                    args = _connectionArgs;
                }
                try
                {
                    PollOnce(args);
                }
                catch (Exception)
                {
                    // A failing listener must not end the loop; the next round tries again.
                }
                lock (_pollLock)
                {
                    if (_pollEnabled && !_disposed)
                        Monitor.Wait(_pollLock, Math.Max(100, PollInterval));
                }
            }
        }

        private void PollOnce(ConnectEventArgs args)
        {
            if (_linked == 1 && args != _linkedArgs)
                DropLink(ConnectionState.Disconnected);
            else if (_linked == 1 && !Connected)
                LoseLink();
            if (args == null)
                return;
            if (_linked == 0)
            {
                Connect(args);
                return;
            }
            if (!PollId)
                return;
            object response;
            if (ReadId(out response))
            {
                _idresponse = response;
                _pollFailures = 0;
                return;
            }
            if (_linked == 0)
                return;
            TriggerPollStatusEvent(PollStatus.PollFail);
            if (++_pollFailures >= MaxPollFailures || !Connected)
                LoseLink();
        }

        private void Connect(ConnectEventArgs args)
        {
            RaiseState(_wasOnline ? ConnectionState.Reconnecting : ConnectionState.Searching, ConnectError.None);
            TriggerPollStatusEvent(PollStatus.Polling);
            Connection c = GetConnection(args);
            if (c == null)
            {
                ConnError = ConnectionFactory.LastError;
                RaiseState(ConnectionState.Broken, ConnError);
                TriggerPollStatusEvent(PollStatus.ConnectFail);
                return;
            }
            ConnError = ConnectError.None;
            c.ObjectParsed += OnObjectParsed;
            Connection = c;
            _linkedArgs = args;
            _pollFailures = 0;
            Interlocked.Exchange(ref _linked, 1);
            if (!ReadId(out _idresponse) || !VerifyConnection())
            {
                Unlink();
                RaiseState(ConnectionState.Broken, ConnectError.None);
                TriggerPollStatusEvent(PollStatus.ConnectFail);
                return;
            }
            _wasOnline = true;
            if (args.AutoConnect && Settings != null)
            {
                XmlSettings.SetRegistry(Settings, args);
                Settings.Save();
            }
            RaiseState(ConnectionState.Online, ConnectError.None);
            TriggerPollStatusEvent(PollStatus.Connected);
        }

        /// <summary>
        /// The device stopped answering or the link closed: a USB device that does so is a fatal driver error.
        /// </summary>
        private void LoseLink()
        {
            if (_connection is UsbConnection)
                ConnError = ConnectError.TimeOutBit;
            DropLink(ConnectionState.Offline);
        }

        private void DropLink(ConnectionState state)
        {
            if (!Unlink())
                return;
            RaiseState(state, ConnError);
            TriggerPollStatusEvent(PollStatus.Offline);
        }

        /// <summary>
        /// Disconnects when the poll loop had connected; false when it had not.
        /// </summary>
        private bool Unlink()
        {
            if (Interlocked.Exchange(ref _linked, 0) == 0)
                return false;
            _linkedArgs = null;
            Disconnect();
            return true;
        }

        private void RaiseState(ConnectionState state, ConnectError error)
        {
            if (ConnectionStateChanged != null)
                ConnectionStateChanged(this, new ConnectionStateEventArgs(state, error));
        }
    }
}
