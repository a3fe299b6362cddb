/*
 * Holds the COM ProgId strings that manager classes name in their ProgId attributes; PopupManager
 * uses Popup, ProfileManager uses Profile and UserManager uses System.
 */
using System.Runtime.InteropServices;

namespace Talrenix.Cfm.Interop2
{
    [ComVisible(true)]
    public static class ProgIds
    {
        public const string Popup = "talrenix.cfm.interop2.popup";
        public const string Event = "talrenix.cfm.interop2.event";
        public const string Profile = "talrenix.cfm.interop2.profile";
        public const string Device = "talrenix.cfm.interop2.device";
        public const string System = "talrenix.cfm.interop2.system";
        public const string Language = "talrenix.cfm.interop2.language";
    }
}
