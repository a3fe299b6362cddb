/*
 * Numbers the event codes that IEventManager.GetEventCode hands to COM clients. Later members are
 * aliases that reuse earlier values, so a client receiving 15 cannot tell UnAuthorizeAccess from
 * AuthorizationRefused or SystemAlert.
 */
using System.Runtime.InteropServices;

namespace Talrenix.Cfm.Interop2
{
	[ComVisible(true)]
    public enum EventCode
    {
        None,
        EnterPopupMode,
        ExitPopupMode,
        ApplicationExit,
        DeviceAdded,
        DeviceRemoved,
        DeviceError,
        Learning,
        /// <summary>
        /// Skips 8, so no member has that value; the members after it count on from 10.
        /// </summary>
        Shutdown = 9,
        LearnSuccess,
        ApplicationStart,
        LearnFailed,
        RunSuccess,
        RunFailed,
        UnAuthorizeAccess,
        NoLearn,
        ProcessDeviation,
        UserChanged,
        UserSignedOut,
        AuthorizationRefused = UnAuthorizeAccess,
        AuthRefuseRT = UnAuthorizeAccess,
        UsernameBlock = UnAuthorizeAccess,
        SystemAlert = UnAuthorizeAccess,
        AuthLearnFail = LearnFailed,
        ConnIndication = DeviceAdded,
        PopupClosed = ExitPopupMode,
        POPUP_MODE_TOGGLE = EnterPopupMode,
        FORCEVIEW_SHUTDOWN = Shutdown,

        HeartBeat = 1000
    }
}
