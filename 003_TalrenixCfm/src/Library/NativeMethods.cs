/*
 * Declares kernel32 entry points for loading a native DLL, finding an exported function by name,
 * and then releasing that module handle.
 */
using System;
using System.Runtime.InteropServices;

namespace Talrenix.Cfm.Library
{
    public static class NativeMethods
    {
        [DllImport("kernel32.dll")]
        public static extern IntPtr LoadLibrary(string dllToLoad);

        [DllImport("kernel32.dll")]
        public static extern IntPtr GetProcAddress(IntPtr hModule, string procedureName);

        [DllImport("kernel32.dll")]
        public static extern bool FreeLibrary(IntPtr hModule);

    }
}
