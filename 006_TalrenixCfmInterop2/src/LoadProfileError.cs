/*
 * Flags enum of profile load outcomes; each member is its own bit so results combine with OR, and
 * ProfileManager treats only None (0) as success.
 */
using System;
using System.Runtime.InteropServices;

namespace Talrenix.Cfm.Interop2
{
    [ComVisible(true)]
    [Flags]
    public enum LoadProfileError
    {
        None = 0,
        InvalidId = 1,
        InvalidChannel = 2,
        AccessDenied = 4,
        DeviceCommError = 8,
        AutoCreateDefaults = 16,
        InvalidProfile = 32,
        IllegalCharacterInFilePath = 64,
        ProfileNotFound = 128,
        InvalidFileExtension = 256,
    }
}
