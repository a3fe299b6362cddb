// Stand-in for the FTDI D2XX .NET driver wrapper (FTD2XX_NET), which can't be had here.
// It has only the members ForceView calls, and it behaves as that driver does on a machine
// with no FTDI USB device attached: the device list is empty and every open fails.
namespace FTD2XX_NET
{
    public class FTDI
    {
        public enum FT_STATUS
        {
            FT_OK = 0,
            FT_INVALID_HANDLE,
            FT_DEVICE_NOT_FOUND,
            FT_DEVICE_NOT_OPENED,
            FT_IO_ERROR,
        }

        /// <summary>
        /// One entry of the driver's device list.
        /// </summary>
        public class FT_DEVICE_INFO_NODE
        {
            public uint Flags;
            public uint ID;
            public uint LocId;
            public string SerialNumber;
            public string Description;
        }

        /// <summary>
        /// Never true: no device can be opened.
        /// </summary>
        public bool IsOpen
        {
            get { return false; }
        }

        public FT_STATUS GetNumberOfDevices(ref uint devcount)
        {
            devcount = 0;
            return FT_STATUS.FT_OK;
        }

        /// <summary>
        /// Fills the list with the attached devices: none here.
        /// </summary>
        public FT_STATUS GetDeviceList(FT_DEVICE_INFO_NODE[] devicelist)
        {
            return devicelist == null ? FT_STATUS.FT_INVALID_HANDLE : FT_STATUS.FT_OK;
        }

        public FT_STATUS OpenBySerialNumber(string serialnumber)
        {
            return FT_STATUS.FT_DEVICE_NOT_FOUND;
        }

        public FT_STATUS SetBaudRate(uint baudRate)
        {
            return NotOpen();
        }

        public FT_STATUS SetTimeouts(uint readTimeout, uint writeTimeout)
        {
            return NotOpen();
        }

        public FT_STATUS Read(byte[] dataBuffer, uint numBytesToRead, ref uint numBytesRead)
        {
            numBytesRead = 0;
            return NotOpen();
        }

        public FT_STATUS Write(byte[] dataBuffer, int numBytesToWrite, ref uint numBytesWritten)
        {
            numBytesWritten = 0;
            return NotOpen();
        }

        public FT_STATUS Close()
        {
            return FT_STATUS.FT_OK;
        }

        private FT_STATUS NotOpen()
        {
            return FT_STATUS.FT_DEVICE_NOT_OPENED;
        }
    }
}
