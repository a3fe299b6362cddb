using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using Talrenix.Communications;

namespace Talrenix.Utilities
{
    /// <summary>
    /// Settings of one device kept in an XML file: Save writes the public read/write properties of
    /// this object there, Reload copies them back onto it. A missing file keeps the defaults.
    /// </summary>
    public abstract class XmlSettings
    {
        private readonly int _id;
        private readonly object _fileLock = new object();
        private AutoConnect _ac = new AutoConnect();

        protected XmlSettings()
        {
        }

        protected XmlSettings(int id)
        {
            _id = id;
        }

        /// <summary>
        /// The device id; it names the file.
        /// </summary>
        public int Id
        {
            get { return _id; }
        }

        /// <summary>
        /// How to connect the device at start-up.
        /// </summary>
        public AutoConnect AC
        {
            get { return _ac; }
            set { _ac = value; }
        }

        /// <summary>
        /// The folder and the file of these settings.
        /// </summary>
        protected abstract void SetPaths(out string directoryPath, out string filePath);

        public void Save()
        {
            string dir, file;
            SetPaths(out dir, out file);
            Directory.CreateDirectory(dir);
            // device threads and the window save the same settings: one writer at a time
            lock (_fileLock)
            {
                using (StreamWriter w = new StreamWriter(file))
                    new XmlSerializer(GetType()).Serialize(w, this);
            }
        }

        public void Reload()
        {
            string dir, file;
            SetPaths(out dir, out file);
            if (!File.Exists(file))
                return;

            object saved;
            using (FileStream r = File.OpenRead(file))
                saved = new XmlSerializer(GetType()).Deserialize(r);

            foreach (PropertyInfo p in ReflectionCache.GetPublicInstanceProperties(GetType()))
            {
                if (p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0)
                    p.SetValue(this, p.GetValue(saved, null), null);
            }
        }

        /// <summary>
        /// Removes the file of these settings.
        /// </summary>
        public void Delete()
        {
            string dir, file;
            SetPaths(out dir, out file);
            if (File.Exists(file))
                File.Delete(file);
        }

        /// <summary>
        /// Makes settings auto-connect the way args describe.
        /// </summary>
        public static void SetRegistry(XmlSettings settings, ConnectEventArgs args)
        {
            AutoConnect ac = settings.AC;
            ConnectionInfo info = args.ConnectionInfo;
            ac.Enabled = true;
            ac.ConnectionType = (int)args.ConnectionType;
            ac.ComPort = info.ComPort;
            ac.BaudRate = (int)info.BaudRate;
            ac.IPAddress = info.IPAddress == null ? null : info.IPAddress.ToString();
            ac.TcpPort = info.TcpPort;
            ac.DeviceNumber = info.DeviceNumber;
            ac.UsbSerialNumber = info.UsbSerialNumber;
        }
    }

    /// <summary>
    /// The connection a device makes at start-up when Enabled.
    /// </summary>
    public class AutoConnect
    {
        public bool Enabled { get; set; }

        /// <summary>
        /// A Talrenix.Communications.ConnectionType value.
        /// </summary>
        public int ConnectionType { get; set; }

        public string ComPort { get; set; }

        /// <summary>
        /// A Talrenix.Communications.SerialBaudRate value.
        /// </summary>
        public int BaudRate { get; set; }

        public string IPAddress { get; set; }

        public int TcpPort { get; set; }

        public int DeviceNumber { get; set; }

        public string UsbSerialNumber { get; set; }
    }
}
