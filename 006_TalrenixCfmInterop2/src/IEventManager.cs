/*
 * Declares a COM dual interface for reading an event code with its device and channel, an event
 * count, a handle name and the last error text, and for triggering a heartbeat.
 */
using System.Runtime.InteropServices;

namespace Talrenix.Cfm.Interop2
{
    [Guid("07E8CC19-C470-4FE2-8197-ADC37979B263"), 
        ComVisible(true),
        InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IEventManager
    {
        void GetEventCode(out EventCode code, out int id, out int channel);
        
        string GetLastError();

        int EventCount { get; }

        string HandleName { get; }

        void TriggerHeartBeat();      
    }
}
