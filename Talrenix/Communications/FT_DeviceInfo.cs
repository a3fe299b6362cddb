/*
 * Lists the FTDI USB devices the driver reports as serial-number and description pairs. GetDevices
 * asks the driver for a count, sizes a node array to it, has the driver fill it and keeps the
 * usable nodes, while ToString gives the text shown for a device. PortPoller uses GetDevices on
 * every check.
 */
using System.Collections.Generic;
using FTD2XX_NET;

namespace Talrenix.Communications
{
    /// <summary>
    /// One FTDI USB device as the driver lists it.
    /// </summary>
    public class FT_DeviceInfo
    {
        public FT_DeviceInfo(string serialNumber, string description)
        {
            SerialNumber = serialNumber;
            Description = description;
        }

        public string SerialNumber { get; private set; }

        public string Description { get; private set; }

        /// <summary>
        /// The devices the FTDI driver lists now; empty when it lists none or fails.
        /// </summary>
        public static List<FT_DeviceInfo> GetDevices()
        {
            List<FT_DeviceInfo> list = new List<FT_DeviceInfo>();
            FTDI ftdi = new FTDI();
            uint count = 0;
            // A failed count or a count of zero returns the empty list before any node array is
            // made, so the array is never zero-length.
            if (ftdi.GetNumberOfDevices(ref count) != FTDI.FT_STATUS.FT_OK || count == 0)
                return list;
            FTDI.FT_DEVICE_INFO_NODE[] nodes = new FTDI.FT_DEVICE_INFO_NODE[count];
            if (ftdi.GetDeviceList(nodes) != FTDI.FT_STATUS.FT_OK)
                return list;
            foreach (FTDI.FT_DEVICE_INFO_NODE node in nodes)
            {
                // Nodes without a serial number are skipped; PortPoller compares device lists by
                // serial number alone.
                if (node != null && !string.IsNullOrEmpty(node.SerialNumber))
                    list.Add(new FT_DeviceInfo(node.SerialNumber, node.Description));
            }
            return list;
        }

        public override string ToString()
        {
            // Description "Adapter" with serial "X1" gives "Adapter (X1)"; an empty description
            // gives just "X1".
            return string.IsNullOrEmpty(Description) ? SerialNumber : Description + " (" + SerialNumber + ")";
        }
    }
}
