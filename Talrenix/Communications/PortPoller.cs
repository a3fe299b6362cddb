using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Threading;

namespace Talrenix.Communications
{
    /// <summary>
    /// Watches in the background for serial ports and FTDI USB devices that come and go.
    /// </summary>
    public static class PortPoller
    {
        private static readonly object _lock = new object();
        private static Timer _timer;
        private static string[] _serialPorts = new string[0];
        private static List<FT_DeviceInfo> _usbDevices = new List<FT_DeviceInfo>();

        static PortPoller()
        {
            PollInterval = 4000;
            CheckSerialPortAvailable = true;
        }

        /// <summary>
        /// Raised on a pool thread when the list of ports or USB devices changes.
        /// </summary>
        public static event EventHandler PortsChanged;

        public static bool IsRunning
        {
            get { return _timer != null; }
        }

        /// <summary>
        /// Milliseconds between checks.
        /// </summary>
        public static int PollInterval { get; set; }

        /// <summary>
        /// When false, checks leave the serial port list as it is and look at USB devices only.
        /// </summary>
        public static bool CheckSerialPortAvailable { get; set; }

        public static string[] SerialPorts
        {
            get { lock (_lock) return _serialPorts; }
        }

        public static FT_DeviceInfo[] UsbDevices
        {
            get { lock (_lock) return _usbDevices.ToArray(); }
        }

        /// <summary>
        /// Starts checking after delay ms, then every PollInterval ms.
        /// </summary>
        public static void Start(int delay)
        {
            lock (_lock)
            {
                if (_timer == null)
                    _timer = new Timer(state => CheckForChanges(), null, delay, PollInterval);
            }
        }

        public static void Stop()
        {
            lock (_lock)
            {
                if (_timer != null)
                    _timer.Dispose();
                _timer = null;
            }
        }

        /// <summary>
        /// Lists the ports and devices now and raises PortsChanged when they differ from the last check.
        /// </summary>
        public static void CheckForChanges()
        {
            bool changed;
            lock (_lock)
            {
                string[] ports = CheckSerialPortAvailable ? SerialPort.GetPortNames().OrderBy(p => p).ToArray() : _serialPorts;
                List<FT_DeviceInfo> usb = FT_DeviceInfo.GetDevices();
                changed = !ports.SequenceEqual(_serialPorts)
                    || !usb.Select(d => d.SerialNumber).SequenceEqual(_usbDevices.Select(d => d.SerialNumber));
                _serialPorts = ports;
                _usbDevices = usb;
            }
            if (changed && PortsChanged != null)
                PortsChanged(null, EventArgs.Empty);
        }
    }
}
