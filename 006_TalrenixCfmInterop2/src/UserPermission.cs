/*
 * Flags enum of user rights, each member a single bit, so rights combine with OR and None (0)
 * means no rights at all.
 */
using System;
using System.Runtime.InteropServices;

namespace Talrenix.Cfm.Interop2
{
    [ComVisible(true)]
    [Flags]
    public enum UserPermission
    {
        None = 0,
        Learn = 1,
        Configuration = 2,
        RealTime = 4,
        ClearCounter = 8,
        Profiler = 16,
        ResetDefaults = 32,
        AddRemoveDevices = 64,
        MovePopups = 128,
        AccessAutogen = 256,
        ProgramOptions = 512,
        GrossChgLimit = 1024,
        RestoreSystemTray = 2048,
    }
}
