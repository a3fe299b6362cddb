/*
 * Declares the COM dual interface for loading profiles or reference curves onto a device channel,
 * reading the loaded profile and getting or setting the profile folder; loads return
 * LoadProfileError flags.
 */
using System.Runtime.InteropServices;

namespace Talrenix.Cfm.Interop2
{
    [Guid("B7F13A8A-BD44-4F60-87F9-39F51A45C453")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IProfileManager
    {
        LoadProfileError LoadProfile(string path, int id, int channel);

        string GetLoadedProfile(int id, int channel);

        string GetProfileFolderPath();

        bool SetProfileFolderPath(string path);

        LoadProfileError LoadReferenceCurve(string path, int id, int channel);

        LoadProfileError LoadProfileEx(string path, int id, int channel, bool autoCreate);
    }
}
