using System.Runtime.InteropServices;

namespace Talrenix.Cfm.Interop2
{
    /// <summary>
    /// Interface to connect a custom handler to CFM channel events. 
    /// </summary>
    [Guid("EE8321C4-F0B7-4295-B493-5BA9F2BAB5BF"),
        ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IChannelEvents
    {
        /// <summary>
        /// Called when the mode flags of a channel change.
        /// </summary>
        /// <param name="id">Device # of target.</param>
        /// <param name="channel">Channel # of target.</param>
        /// <param name="mode">Mode flags for the channel.</param>
        void ChannelStateChanged(int id, int channel, int mode);

        /// <summary>
        /// Defines the result of a calculation on a channel. All data is sent back
        /// as a string type due to HMI development limitations. All variables are
        /// converted into strings. 
        /// </summary>
        /// <param name="id">Device # of target.</param>
        /// <param name="channel">Channel # of target.</param>
        /// <param name="mode">Mode flags for the channel.</param>
        /// <param name="isPass">State of the results.</param>
        /// <param name="peak">The highest peak in the data.</param>
        /// <param name="cdaL">The region calculation result.</param>
        /// <param name="error">The error result for a failed cycle.</param>
        void ResultReceived(int id, int channel, int mode, bool isPass, string peak, string cdaL, string error);
    }
}
