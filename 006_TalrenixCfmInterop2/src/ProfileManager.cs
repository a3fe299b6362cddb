/*
 * Implements the COM profile interface by forwarding loads and folder access to host delegates. It
 * remembers, for each device channel, the path of the last profile that LoadProfile loaded without
 * error. When a delegate is missing, each method falls back to an error flag, an exception, an
 * empty string or false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using Talrenix.Cfm.Library;
using Talrenix.Utilities;

namespace Talrenix.Cfm.Interop2
{
    [ProgId(ProgIds.Profile)]
    [Guid("8a90dcc3-1077-41c8-a67d-9db89df39393")]
    [ClassInterface(ClassInterfaceType.None)]
    public class ProfileManager : BaseManager, IProfileManager
    {
        private Action<string> _profileloaded;
        private Talrenix.Utilities.Func<string> _getProfileFolder;
        private Action<string> _setProfileFolder;
        private Talrenix.Utilities.Func<LoadProfileError,string, int, int, bool> _loadProfile;
        /// <summary>
        /// Maps KeyOf(id, channel) to the last path that LoadProfile loaded cleanly; LoadProfileEx
        /// never writes here.
        /// </summary>
        private Dictionary<string, string> _table = new Dictionary<string, string>();

        /// <summary>
        /// Leaves the load and folder delegates null: LoadProfile then returns DeviceCommError,
        /// LoadProfileEx throws, GetProfileFolderPath returns an empty string and
        /// SetProfileFolderPath returns false.
        /// </summary>
        public ProfileManager(Action<string> profileloaded) : base(typeof(IProfileManager))
        {
            this._profileloaded = profileloaded;
        }

        public ProfileManager(
            Action<string> profileloaded,
            Talrenix.Utilities.Func<LoadProfileError,string ,int, int, bool> loadProfile,            
            Talrenix.Utilities.Func<string> getProfileFolder,
            Action<string> setProfileFolder
            ) : base(typeof(IProfileManager))
        {
            this._profileloaded = profileloaded;           
            this._loadProfile = loadProfile;            
            this._getProfileFolder = getProfileFolder;
            this._setProfileFolder = setProfileFolder;
        }

        #region IProfileManager Members

        /// <summary>
        /// Always asks the host to auto-create (last argument true). The path is recorded and the
        /// loaded callback runs only when the result is exactly None, so a result containing
        /// AutoCreateDefaults (16) leaves the recorded path unchanged.
        /// </summary>
        LoadProfileError IProfileManager.LoadProfile(string path, int id, int channel)
        {
            if (this._loadProfile != null)
            {
                LoadProfileError error = this._loadProfile(path, id, channel, true);

                if (error == LoadProfileError.None)
                {
                    this._table[KeyOf(id, channel)] = path;

                    this._profileloaded(path);
                }

                return error;
            }
            else
            {
                return LoadProfileError.DeviceCommError;
            }
        }
        LoadProfileError IProfileManager.LoadReferenceCurve(string path, int id, int channel)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Passes autoCreate through and returns the host's flags without recording the path or
        /// calling the loaded callback.
        /// </summary>
        LoadProfileError IProfileManager.LoadProfileEx(string path, int id, int channel, bool autoCreate)
        {
            if (this._loadProfile != null)
            {
                return this._loadProfile(path, id, channel, autoCreate);
            }
            else
            {
                throw new InvalidOperationException("Critical Interop Error, Please contact TALRENIX.");
            }
        }

        /// <summary>
        /// Returns the path that LoadProfile recorded for this device channel, or an empty string
        /// if none was recorded.
        /// </summary>
        string IProfileManager.GetLoadedProfile(int id, int channel)
        {
            string key = KeyOf(id, channel);

            return this._table.ContainsKey(key) ? this._table[key] : string.Empty;
        }

        string IProfileManager.GetProfileFolderPath()
        {
            if (this._getProfileFolder != null)
            {
                return this._getProfileFolder();
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns false without calling the host when no setter exists or Directory.Exists reports
        /// false, which it also does for null or empty paths.
        /// </summary>
        bool IProfileManager.SetProfileFolderPath(string path)
        {
            if (this._setProfileFolder != null && Directory.Exists(path))
            {
                this._setProfileFolder(path);

                return true;
            }
            else
            {
                return false;
            }
        }

        #endregion

    }
}
