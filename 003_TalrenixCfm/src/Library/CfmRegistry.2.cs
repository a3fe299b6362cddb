using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;


using Win32 = Microsoft.Win32;

namespace Talrenix.Cfm.Library
{
    #region Forceview registry

    public static class ForceViewRegistry
    {
        static class Keys
        {
            public const string Startup = "startup";
            public const string UserPath = "UserPath";
            public const string User = "User";
        }

        const string RegKey = @"Software\TALRENIX, Inc\ForceView3";
        static class StartupArgs
        {
            public const string Interop = "interop";
            public const string Interop2 = "interop2";
            public const string Overlap = "overlap";
            public const string Interface = "interface";
        }

        static bool _startupinterop;
        static bool _startupoverlap;
        static bool _startupinterface;
        static bool _startupinterop2;

        /// <summary>
        /// Collects startup switches from the registry value "startup" (space-separated) and from
        /// the command line. A switch set in either place turns its flag on, and nothing turns a
        /// flag off. Matching is exact and case-sensitive.
        /// </summary>
        public static void Initialize(string[] arguments, string appStartPath)
        {
            StartupPath = appStartPath;

            List<string> allargs = new List<string>();

            // Any registry failure, such as no rights to create the key under HKLM, is ignored and
            // leaves only the command-line switches.
            try
            {
                Win32.RegistryKey localmachine = Win32.Registry.LocalMachine;
                Win32.RegistryKey hardwarebase = localmachine.OpenSubKey(RegKey);
                if (hardwarebase == null) hardwarebase = localmachine.CreateSubKey(RegKey);

                string startup = hardwarebase.GetValue(Keys.Startup, "") as string;
                // A stored non-string value makes startup null, so Split throws; the catch
                // swallows it. Double spaces yield empty entries, which match no switch.
                allargs.AddRange(startup.Split(' '));

                hardwarebase.Close();
            }
            catch { }

            if (arguments != null) allargs.AddRange(arguments);
            foreach (string arg in allargs)
            {
                switch (arg)
                {
                    case StartupArgs.Interop:
                        _startupinterop = true;
                        break;
                    case StartupArgs.Interop2:
                        _startupinterop2 = true;
                        break;
                    case StartupArgs.Overlap:
                        _startupoverlap = true;
                        break;
                    case StartupArgs.Interface:
                        _startupinterface = true;
                        break;
                }
            }
        }

        //This method will determine if the current user is an caltavik user or not.
        //If it does not find the file that is used by caltavik users to identify thermselves, it
        //will assume that the user is not an caltavik user. 
        public static bool IsUserCaltavik()
        {
            bool isart = false;
            try
            {
                isart = File.Exists(StartupPath + @"\UserCaltavik.ini");
            }
            catch { }
            return isart;
        }

        //This method will read the registry to find the path to the folder that has the .ini files for 
        //that user. This is used for cfm and setup.
        //If, for some reason, we can't find the path to the user's ini files in the registry, we will
        //return an empty string.
        public static string GetCaltavikUserPath()
        {
            string path = "";
            try
            {
                // A missing key gives null here, so GetValue throws and the empty default is
                // returned.
                using (Win32.RegistryKey hardwarebase = Win32.Registry.LocalMachine.OpenSubKey(RegKey))
                {
                    path = hardwarebase.GetValue(Keys.UserPath, "") as string;
                }
            }
            catch { }

            return path;
        }

        public static bool Interop { get { return _startupinterop; } }
        public static bool Interop2 { get { return _startupinterop2; } }
        public static bool Overlap { get { return _startupoverlap; } }
        public static bool Interface { get { return _startupinterface; } }
        public static string StartupPath { get; set; }
    }
    #endregion

    #region Misc classes
    public class CfmState
    {
        public CfmLogState LogState;
        public CfmState()
        { /* Do nothing. */ }
    }
    #endregion
}
