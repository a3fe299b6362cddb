/*
 * Stores per-device settings as an XML config file through the XmlSettings base, one file per
 * device id. SetPaths names that file "<DirPath><Id>.config", and GetDeviceIds reads those names
 * back to list the configured ids. DirPath finds the configuration directory on first use, creates
 * it when it is missing and caches it. CfmChannelRegistry holds each channel's name, profile path
 * and popup layout.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using Talrenix.Cfm.Protocol;
using Talrenix.PcControls;
using Talrenix.Utilities;

namespace Talrenix.Cfm.Library
{
    /// <summary>
    /// Cfm XML settings implementation.
    /// </summary>
    public class CfmRegistry : XmlSettings
    {
        /// <summary>
        /// Number of available trends.
        /// </summary>
        public static readonly int NumTrends = 1;

        /// <summary>
        /// Starts as an empty list, but the setter accepts any list, null included.
        /// </summary>
        private List<CfmChannelRegistry> _channelregs = new List<CfmChannelRegistry>();

        private string _logpath = "";
        private string _autoLogPath = string.Empty;
        /// <summary>
        /// Default range unit used until a stored value replaces it.
        /// </summary>
        private string _rangeUnits = "LB";

        /// <summary>
        /// Constructor.
        /// </summary>
        public CfmRegistry()
        {
        }

        /// <summary>
        /// Serial number of cfm.
        /// </summary>
        /// <param name="id"></param>
        public CfmRegistry(int id)
            : base(id)
        {
        }

        /// <summary>
        /// Channel settings for each channel.
        /// </summary>
        public List<CfmChannelRegistry> ChannelSettings
        {
            get { return _channelregs; }
            set { _channelregs = value; }
        }

        public string AutoLogPath
        {
            get { return _autoLogPath; }
            set { _autoLogPath = value; }
        }

        /// <summary>
        /// File path of the log file.
        /// </summary>
        public string LogPath
        {
            get { return _logpath; }
            set { _logpath = value; }
        }

        /// <summary>
        /// Radio button setting set by the user for range units
        /// </summary>
        public string RangeUnits
        {
            get
            {
                return _rangeUnits;
            }
            set
            {
                _rangeUnits = value;
            }
        }

        /// <summary>
        /// True if automatic gain is disabled.
        /// </summary>
        public bool IsAutoGainDisabled
        {
            get;
            set;
        }

        /// <summary>
        /// Gets configured CFM serial numbers.
        /// </summary>
        /// <returns></returns>
        public static int[] GetDeviceIds()
        {
            // Returns an empty array when no config file has a numeric name.
            List<int> ids = new List<int>();

            if (Directory.Exists(DirPath))
            {
                string[] files = Directory.GetFiles(DirPath, "*.config");

                foreach (var file in files)
                {
                    // Splits on both separators to isolate the file name, e.g.
                    // "...\configuration\1234.config" gives "1234.config", then "1234" and id
                    // 1234; a name such as "backup.config" fails to parse and is skipped.
                    string[] temp = file.Split('\\', '/');
                    int id;

                    if (Int32.TryParse(temp[temp.Length - 1].Replace(".config", ""), out id))
                        ids.Add(id);
                }
            }

            return ids.ToArray();
        }

        /// <summary>
        /// Resolved once and then reused, so later changes to the registry flags or paths are not
        /// picked up.
        /// </summary>
        private static string _dirpath;

        /// <summary>
        /// Default configuration directory path for config files.
        /// </summary>
        public static string DirPath
        {
            get
            {
                if (_dirpath == null)
                {
                    // Only in interop mode with the Caltavik user flag is the user path tried;
                    // every other case uses "configuration" under the startup path.
                    if (ForceViewRegistry.Interop || ForceViewRegistry.Interop2)
                    {
                        if (ForceViewRegistry.IsUserCaltavik())
                        {
                            _dirpath = ForceViewRegistry.GetCaltavikUserPath();

                            // A non-empty user path gets a trailing backslash so file names can be
                            // appended directly; an empty one falls back to the startup location.
                            if (_dirpath.Length > 0)
                            {
                                if (_dirpath[_dirpath.Length - 1] != '\\')
                                    _dirpath += "\\";
                            }
                            else
                                _dirpath = ForceViewRegistry.StartupPath + "\\configuration\\";
                        }
                        else
                            _dirpath = ForceViewRegistry.StartupPath + "\\configuration\\";
                    }
                    else
                        _dirpath = ForceViewRegistry.StartupPath + "\\configuration\\";

                    // Accessing DirPath creates the directory, so GetDeviceIds's existence check
                    // normally passes.
                    if (!Directory.Exists(_dirpath))
                        Directory.CreateDirectory(_dirpath);
                }

                return _dirpath;
            }
        }

        /// <summary>
        /// Sets the file path to the implemented type.
        /// </summary>
        /// <param name="directoryPath"></param>
        /// <param name="filePath"></param>
        protected override void SetPaths(out string directoryPath, out string filePath)
        {
            directoryPath = DirPath;
            // For id 1234 this gives DirPath + "1234.config", the form GetDeviceIds parses back
            // into an id.
            filePath = directoryPath + Id.ToString() + ".config";
        }
    }

    /// <summary>
    /// Cfm channel settings implementing IPopupSettings.
    /// </summary>
    public class CfmChannelRegistry : IPopupSettings
    {
        /// <summary>
        /// Default Popup size.
        /// </summary>
        public static readonly Size DefaultPopupSize = new Size(192, 145);

        /// <summary>
        /// Defaults for a new channel: empty name and profile path, popup off, both popup locations
        /// at the origin, both sizes at DefaultPopupSize, opacity 100, buttons shown.
        /// </summary>
        private string _name = "";
        private bool _popup;
        private Point _location = new Point(0, 0), _location2 = new Point(0, 0);
        private Size _size = DefaultPopupSize, _size2 = DefaultPopupSize;
        private double _opacity = 100;
        private bool _show = true;

        private string _profilepath = "";

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string ProfilePath
        {
            get { return _profilepath; }
            set { _profilepath = value; }
        }

        public bool UsePopup
        {
            get { return _popup; }
            set { _popup = value; }
        }

        public Point PopupLocation
        {
            get { return _location; }
            set { _location = value; }
        }

        public Size PopupSize
        {
            get { return _size; }
            set { _size = value; }
        }

        public double PopupOpacity
        {
            get { return _opacity; }
            set { _opacity = value; }
        }

        public bool ShowButtons
        {
            get { return _show; }
            set { _show = value; }
        }

        public Size PopupSize2
        {
            get { return _size2; }
            set { _size2 = value; }
        }

        public Point PopupLocation2
        {
            get { return _location2; }
            set { _location2 = value; }
        }

        /// <summary>
        /// Both flags default to false.
        /// </summary>
        public bool IsDoubles { get; set; }
        public bool ReversePlot { get; set; }

        public CfmChannelRegistry()
        {
        }
    }
}
