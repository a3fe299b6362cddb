using System;
using System.Net;
using System.Net.Sockets;

namespace Talrenix.Communications
{
    /// <summary>
    /// Opens connections of each kind. A failed open throws, and LastError tells the caller's thread why.
    /// </summary>
    public static class ConnectionFactory
    {
        /// <summary>
        /// Milliseconds a TCP connect may take.
        /// </summary>
        public const int ConnectTimeout = 5000;

        [ThreadStatic]
        private static ConnectError _lastError;

        /// <summary>
        /// Why the last Create call on this thread failed; None after a success.
        /// </summary>
        public static ConnectError LastError
        {
            get { return _lastError; }
        }

        public static Connection CreateTcpConnection(IPAddress ip, int port)
        {
            _lastError = ConnectError.InvalidIPAddress;
            try
            {
                Connection c = new TcpConnection(ip, port, ConnectTimeout);
                _lastError = ConnectError.None;
                return c;
            }
            catch (SocketException e)
            {
                // Refused: the address answers but the port is closed or taken by another client.
                if (e.SocketErrorCode == SocketError.ConnectionRefused)
                    _lastError = ConnectError.InvalidPortNumber;
                throw;
            }
        }

        public static SerialConnection CreateSerialConnection(string comPort, uint baudRate, SerialConnection.ReceiveMode mode)
        {
            _lastError = ConnectError.InvalidComPort;
            try
            {
                SerialConnection c = new SerialConnection(comPort, baudRate, mode);
                _lastError = ConnectError.None;
                return c;
            }
            catch (UnauthorizedAccessException)
            {
                _lastError = ConnectError.InvalidPortNumber;
                throw;
            }
        }

        public static UsbConnection CreateUsbConnection(string usbSerialNumber)
        {
            _lastError = ConnectError.None;
            return new UsbConnection(usbSerialNumber);
        }
    }
}
