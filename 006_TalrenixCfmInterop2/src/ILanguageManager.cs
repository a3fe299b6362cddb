/*
 * Declares a COM dual interface with fixed dispatch ids 1 to 4 for setting, checking, listing and
 * reading languages by code.
 */
using System.Runtime.InteropServices;

namespace Talrenix.Cfm.Interop2
{
    [Guid("B48F51CD-9F1C-4842-859F-2E20182F3BFB")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ILanguageManager
    {
        [DispId(1)]
        bool SetLanguage(string langCode);

        [DispId(2)]
        bool HasLanguage(string langCode);

        [DispId(3)]
        string[] GetLanguages();

        [DispId(4)]
        string GetCurrentLanguage();
    }
}
