using System;
using System.IO;
using System.IO.Ports;

namespace Talrenix.Communications
{
    /// <summary>
    /// A device on a serial port, 8N1 without handshake.
    /// </summary>
    public class SerialConnection : Connection
    {
        private readonly SerialPort _port;

        /// <summary>
        /// How received text is delimited.
        /// </summary>
        public enum ReceiveMode
        {
            /// <summary>
            /// Text replies end at a carriage return; binary frames carry their own length.
            /// </summary>
            CrLf,
        }

        /// <summary>
        /// Opens the port at once; throws when it is missing or in use.
        /// </summary>
        public SerialConnection(string comPort, uint baudRate, ReceiveMode mode)
        {
            Mode = mode;
            _port = new SerialPort(comPort, (int)baudRate, Parity.None, 8, StopBits.One) { Handshake = Handshake.None };
            _port.Open();
            StartReceiving();
        }

        public ReceiveMode Mode { get; private set; }

        /// <summary>
        /// True when the system lists the port.
        /// </summary>
        public static bool PortExists(string comPort)
        {
            return Array.IndexOf(SerialPort.GetPortNames(), comPort) >= 0;
        }

        protected override Stream Stream
        {
            get { return _port.IsOpen ? _port.BaseStream : null; }
        }

        protected override void Close()
        {
            base.Close();
            try
            {
                _port.Close();
            }
            catch (IOException)
            {
            }
        }

        public override string ToString()
        {
            return _port.PortName;
        }
    }
}
