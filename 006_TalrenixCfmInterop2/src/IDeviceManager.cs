using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Talrenix.Cfm.Interop2
{
    /// <summary>
    /// The main interface for connecting and accessing CFM data. 
    /// </summary>
    [ComVisible(true),
        InterfaceType(ComInterfaceType.InterfaceIsDual),
        Guid("367D7ECF-17B8-4441-9DEE-906FA69B46D0")]
    public interface IDeviceManager
    {
        /// <summary>
        /// Enumerates the current connected devices and channel count as well as
        /// a unique description of each device.
        /// </summary>
        /// <param name="numbers">A list of connected devices and their channel count.</param>
        /// <param name="descriptions">A description of each device.</param>
        void GetDeviceList(out int[] numbers, out string[] descriptions);

        /// <summary>
        /// Gets information about the current connection used to connect to the CFM. 
        /// </summary>
        /// <param name="id">Device # of target.</param>
        /// <returns>Connection information if any.</returns>
        string GetConnectionInfo(int id);

        /// <summary>
        /// Gets the status of learning for the specified channel.
        /// </summary>
        /// <param name="id">Device # of target.</param>
        /// <param name="channel">Channel # of target.</param>
        /// <returns>Returns true if already learned or false if a valid result has yet to be reached.</returns>
        bool IsLearned(int id, int channel);

        /// <summary>
        /// Sets the channel into learning mode where the channel will auto learn under
        /// the specified conditions.
        /// </summary>
        /// <param name="id">Device # of target.</param>
        /// <param name="channel">Channel # of target.</param>
        bool StartLearn(int id, int channel);

        /// <summary>
        /// The learn-cycle bounds are read as int but set as ushort, so the values written must lie
        /// between 0 and 65535.
        /// </summary>
        int GetMaximumLearnCycle(int id, int channel);

        int GetMinimumLearnCycle(int id, int channel);

        bool SetMaximumLearnCycle(int id, int channel, ushort value);

        bool SetMinimumLearnCycle(int id, int channel, ushort value);

        void ShowConfiguration(int id, int channel);

        void ShutDown();

        /// <summary>
        /// Gets the number of channels in a specifed device.
        /// </summary>
        /// <param name="id">Device # of target.</param>
        /// <param name="numChannel">Number of channels.</param>
        void GetChannelCount(int id, out int numChannel);

        /// <summary>
        /// Gets the current states of the specified channel as well as the last valid
        /// reading from the channel.
        /// </summary>
        /// <param name="id">Device # of target.</param>
        /// <param name="channel">Channel # of target.</param>
        /// <param name="mode">Flags indicating the current channel mode sate.</param>
        /// <param name="isPass">Flag indicating a pass state if true.</param>
        /// <param name="peak">The Highest peak of the data.</param>
        /// <param name="hRegion">The horizontal (time) axis.</param>
        /// <param name="vRegion">The vertical (amp) axis.</param>
        void GetChannelData(int id, int channel, out int mode, out bool isPass, out string peak, out string hRegion, out string vRegion);

        /// <summary>
        /// Gets whether the specified device is connected.
        /// </summary>
        /// <param name="id">Device # of target.</param>
        /// <param name="isConnected">True if the device is connected.</param>
        void GetDeviceState(int id, out bool isConnected);

        /// <summary>
        /// Gets the current pass/fail counters for the indicated channel.
        /// </summary>
        /// <param name="id">Device # of target.</param>
        /// <param name="channel">Channel # of target.</param>
        /// <param name="pass">The pass count.</param>
        /// <param name="fail">The fail count.</param>
        void GetChannelCounter(int id, int channel, out int pass, out int fail);

        /// <summary>
        /// Gets the current states of the specified channel as well as the last valid
        /// reading from the channel.
        /// </summary>
        /// <param name="id">Device # of target.</param>
        /// <param name="channel">Channel # of target.</param>
        /// <param name="mode">Flags indicating the current channel mode sate.</param>
        /// <param name="isPass">Flag indicating a pass state if true.</param>
        /// <param name="peak">The Highest peak of the data.</param>
        /// <param name="cdaL">The region calculation result.</param>
        /// <param name="error">The error result for a failed cycle.</param>
        void GetChannelDataEx(int id, int channel, out int mode, out bool isPass, out string peak, out string cdaL, out string error);

        /// <summary>
        /// Gets the current state of a device.
        /// </summary>
        /// <param name="id">Device # of target.</param>
        /// <param name="channel">Channel # of target.</param>
        /// <param name="mode">Flags indicating the current channel mode sate.</param>
        void GetDeviceState(int id, int channel, out int mode);

        void ResetChannelCounter(int id, int channel);

        void ResetDeviceCounter(int id);

        /// <summary>
        /// The out exception carries the failure reason when logging cannot start.
        /// </summary>
        bool StartLogging(int id, int channel, string filePath, out Exception exception);

        bool StopLogging(int id, int channel);

        /// <summary>
        /// Disconnects a specified device from the machine application.
        /// </summary>
        /// <param name="id">Device # of target.</param>
        /// <returns>True if successful.</returns>
        bool DisconnectDevice(int id);

        #region Necessary Tools

        /// <summary>
        /// Indicates the window state of the CFM Interface. Intended for HMI
        /// development to enable popup capability, but can be a Maximized state.
        /// </summary>
        FormWindowState GetWindowState();

        /// <summary>
        /// Sets the window state of the CFM HMI interface.
        /// </summary>
        void SetWindowState(FormWindowState state);

        /// <summary>
        /// Loads machine settings for the given device and channel from settingPath.
        /// </summary>
        bool LoadMachineConfiguration(string settingPath, int id, int channel);

        /// <summary>
        /// Hooks a custom handler that receives channel events.
        /// </summary>
        int AddDeviceEventHandler(IChannelEvents handler);

        /// <summary>
        /// Takes the handle returned by AddDeviceEventHandler.
        /// </summary>
        void RemoveDeviceEventHandler(int handle);

        #endregion
    }
}
