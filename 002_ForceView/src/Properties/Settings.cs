/*
 * Typed access to the program's stored settings through one shared, synchronized instance. Each
 * property reads or writes the base class's indexer under a string key that matches its name, and
 * casts the value back to the declared type. Until a setting is saved, its value comes from the
 * string in its DefaultSettingValue attribute, converted by the framework. AutoLogFolderPath and
 * FactoryAutoLogFolderPath compute a folder when the stored text is empty. Values set through the
 * properties stay in memory until the base class's Save runs; Save raises SettingsSaving, and the
 * constructor's handler rewrites each user-scoped value at that point.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ForceView.Properties
{
    /// <summary>
    /// The program's user settings (stored per user by the framework's settings provider).
    /// Numeric defaults lie inside the ranges of the option dialog's boxes.
    /// </summary>
    internal sealed partial class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Built once when the type is first used. Synchronized wraps it so the framework
        /// serializes access from several threads, and every caller shares it through Default.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(ApplicationSettingsBase.Synchronized(new Settings())));

        /// <summary>
        /// Each instance subscribes its own handler, so an instance made with new also rewrites its
        /// values before it saves.
        /// </summary>
        public Settings()
        {
            // Mono's settings provider writes a setting still at its default as empty, which reads back
            // as empty: every setting is marked as set before a save.
            SettingsSaving += (sender, e) =>
            {
                // Properties lists every setting declared below, both the user-scoped and the
                // application-scoped ones.
                foreach (SettingsProperty property in Properties)
                {
                    // Only user-scoped entries are rewritten; FactoryAutoLogFolderPath is
                    // application-scoped and has no setter here.
                    if (property.Attributes[typeof(UserScopedSettingAttribute)] != null)
                        this[property.Name] = this[property.Name];
                }
            };
        }

        /// <summary>
        /// Callers read and write the settings through this instance so that they all see the same
        /// cached values.
        /// </summary>
        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// LCID of the user interface language.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("9")]
        public int Language
        {
            // The provider turns the stored text into the declared type, so the cast only unboxes:
            // the default "9" comes back as the int 9. The key string must match the property
            // name, or the indexer finds no setting.
            get { return ((int)(this["Language"])); }
            set { this["Language"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string LogFolderPath
        {
            get { return ((string)(this["LogFolderPath"])); }
            set { this["LogFolderPath"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string PrevLogFolderPath
        {
            get { return ((string)(this["PrevLogFolderPath"])); }
            set { this["PrevLogFolderPath"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string PrevAutoLogFolderPath
        {
            get { return ((string)(this["PrevAutoLogFolderPath"])); }
            set { this["PrevAutoLogFolderPath"] = value; }
        }

        /// <summary>
        /// Folder of the background logs; FactoryAutoLogFolderPath until the user picks one.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string AutoLogFolderPath
        {
            get
            {
                string path = (string)this["AutoLogFolderPath"];
                // Null or empty text falls back, so the default "" yields the factory folder, and
                // assigning "" later resets to it. Since the fallback always contains ForceView
                // and AutoLog, this getter never returns an empty path.
                return string.IsNullOrEmpty(path) ? FactoryAutoLogFolderPath : path;
            }
            // The raw value is stored, so what is saved can differ from what the getter returns.
            set { this["AutoLogFolderPath"] = value; }
        }

        /// <summary>
        /// Fallback folder of the background logs: the configured value, else ForceView\AutoLog in
        /// the user's documents folder.
        /// </summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("")]
        public string FactoryAutoLogFolderPath
        {
            // There is no setter: the value comes only from the application's configuration, and
            // the fallback is recomputed on each read.
            get
            {
                string path = (string)this["FactoryAutoLogFolderPath"];
                if (string.IsNullOrEmpty(path))
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "ForceView", "AutoLog");
                return path;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool DisableAutoLog
        {
            get { return ((bool)(this["DisableAutoLog"])); }
            set { this["DisableAutoLog"] = value; }
        }

        /// <summary>
        /// Days a background log is kept (1 to 1095).
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("365")]
        public int BackgroundLogHistorDays
        {
            // The setter takes any int. The 1 to 1095 range is kept only by the dialog's box, and
            // the default 365 lies inside it.
            get { return ((int)(this["BackgroundLogHistorDays"])); }
            set { this["BackgroundLogHistorDays"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string ProfileFolder
        {
            get { return ((string)(this["ProfileFolder"])); }
            set { this["ProfileFolder"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string LogAnalysisAppPath
        {
            get { return ((string)(this["LogAnalysisAppPath"])); }
            set { this["LogAnalysisAppPath"] = value; }
        }

        /// <summary>
        /// Percent by which a user may drag a trend limit (5 to 60).
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("30")]
        public int UserGrossChgLimits
        {
            // A value of 30 lets a limit move by 30 percent; as with the other ranges, 5 to 60 is
            // not checked here.
            get { return ((int)(this["UserGrossChgLimits"])); }
            set { this["UserGrossChgLimits"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("CFM")]
        public string DefaultUnitName
        {
            get { return ((string)(this["DefaultUnitName"])); }
            set { this["DefaultUnitName"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool MultiChannel
        {
            get { return ((bool)(this["MultiChannel"])); }
            set { this["MultiChannel"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("Left")]
        public AnchorStyles ToolBarParent
        {
            // The default text "Left" is parsed by name into AnchorStyles.Left; a saved
            // combination of flags comes back the same way.
            get { return ((AnchorStyles)(this["ToolBarParent"])); }
            set { this["ToolBarParent"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("Maximized")]
        public FormWindowState WindowState
        {
            // The default "Maximized" is parsed by name into FormWindowState.Maximized.
            get { return ((FormWindowState)(this["WindowState"])); }
            set { this["WindowState"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string InterfacePort
        {
            get { return ((string)(this["InterfacePort"])); }
            set { this["InterfacePort"] = value; }
        }

        /// <summary>
        /// Idle time in ms before a signed-in user is signed out (60 000 to 600 000).
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("300000")]
        public int AutoSignOutInterval
        {
            // The default of 300000 ms is five minutes, inside the range of 60 000 to 600 000 (one
            // to ten minutes).
            get { return ((int)(this["AutoSignOutInterval"])); }
            set { this["AutoSignOutInterval"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool IsAutoSignOutDisabled
        {
            get { return ((bool)(this["IsAutoSignOutDisabled"])); }
            set { this["IsAutoSignOutDisabled"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool MinimizeToSystemTray
        {
            get { return ((bool)(this["MinimizeToSystemTray"])); }
            set { this["MinimizeToSystemTray"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool StartInSystemTray
        {
            get { return ((bool)(this["StartInSystemTray"])); }
            set { this["StartInSystemTray"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool PermissionToRestoreSystemTray
        {
            get { return ((bool)(this["PermissionToRestoreSystemTray"])); }
            set { this["PermissionToRestoreSystemTray"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool IsPopupDisabled
        {
            get { return ((bool)(this["IsPopupDisabled"])); }
            set { this["IsPopupDisabled"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool IsPopupModeEnabled
        {
            get { return ((bool)(this["IsPopupModeEnabled"])); }
            set { this["IsPopupModeEnabled"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool AutoStartupPopupMode
        {
            get { return ((bool)(this["AutoStartupPopupMode"])); }
            set { this["AutoStartupPopupMode"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool SinglePopupWindow
        {
            get { return ((bool)(this["SinglePopupWindow"])); }
            set { this["SinglePopupWindow"] = value; }
        }

        /// <summary>
        /// Size of the single popup window; empty keeps the window's own size.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("0, 0")]
        public Size SinglePopupWindowSize
        {
            // The default "0, 0" is converted to Size.Empty, which is the empty value the summary
            // refers to.
            get { return ((Size)(this["SinglePopupWindowSize"])); }
            set { this["SinglePopupWindowSize"] = value; }
        }

        /// <summary>
        /// Position of the single popup window; empty places it by default.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("0, 0")]
        public Point SinglePopupWindowLocation
        {
            // The default "0, 0" becomes Point.Empty, the origin, which is what the summary calls
            // empty.
            get { return ((Point)(this["SinglePopupWindowLocation"])); }
            set { this["SinglePopupWindowLocation"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool HidePopupBorder
        {
            get { return ((bool)(this["HidePopupBorder"])); }
            set { this["HidePopupBorder"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool HidePopupTolerances
        {
            get { return ((bool)(this["HidePopupTolerances"])); }
            set { this["HidePopupTolerances"] = value; }
        }

        /// <summary>
        /// Popup opacity in percent (25 to 100).
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("100")]
        public double PopupOpacity
        {
            // The value is kept as a percentage, so the default 100 means fully opaque, not a
            // fraction between 0 and 1.
            get { return ((double)(this["PopupOpacity"])); }
            set { this["PopupOpacity"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("SizableToolWindow")]
        public FormBorderStyle PopupBorderStyle
        {
            // The default "SizableToolWindow" is parsed by name into that FormBorderStyle value.
            get { return ((FormBorderStyle)(this["PopupBorderStyle"])); }
            set { this["PopupBorderStyle"] = value; }
        }
    }
}
