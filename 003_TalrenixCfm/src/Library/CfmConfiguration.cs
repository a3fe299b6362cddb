/*
 * Keeps the program's display colors in an INI file and its chart options in an XML file. Every
 * color is saved as a key of group prefix, type name, a dot and a field name, with the color's
 * ARGB integer as the value. The static constructor copies a default colors.ini from the startup
 * folder if needed, opens the file and loads it into four shared color objects. SaveColors writes
 * those objects back and replaces the shared references, while LoadColors updates them in place.
 * CfmSettings exposes a single shared instance with default options that its Reload runs after.
 */
using System;
using System.IO;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using Win32 = Microsoft.Win32;

using Talrenix.Utilities;
using Talrenix.Cfm.Imaging;

namespace Talrenix.Cfm.Library
{
    #region Color Registry

    /// <summary>
    /// Both the INI file wrapper and the static holder of the four shared color groups that the
    /// rest of the code reads through the static properties.
    /// </summary>
    public class CfmColorRegistry : IniConfigurationSource
    {
        #region Data

        public static readonly CfmColorRegistry                 ColorConfiguration;
        public static readonly string                           FilePath;
        public static readonly int                              NumTrends;

        /// <summary>
        /// Parallel arrays filled by Reload: _values[i] is the parsed integer stored under
        /// _keys[i].
        /// </summary>
        int[]                                                   _values;
        string[]                                                _keys;

        /// <summary>
        /// Created on the first LoadColors call and shared by all callers until SaveColors replaces
        /// them.
        /// </summary>
        static CurveImageColors                                 _curveColors;
        static CfmTrendGraphColors[]                            _trendColors;
        static ThumbColors                                      _thumbColors;
        static CfmTrendClassColors                              _classColors;
        #endregion

        #region Creation and Destruction

        /// <summary>
        /// Reads ForceViewRegistry.StartupPath, so ForceViewRegistry.Initialize must have set it
        /// before this type is first used.
        /// </summary>
        static CfmColorRegistry()
        {
            FilePath = CfmRegistry.DirPath + "colors.ini";
            NumTrends = CfmRegistry.NumTrends;

            // A missing colors.ini in the user directory is seeded from the copy in the startup
            // folder, so the constructor below always has a file to open.
            if (!File.Exists(FilePath)) File.Copy(ForceViewRegistry.StartupPath + @"\colors.ini", FilePath);

            // ColorConfiguration is assigned before LoadColors() because that overload reads it.
            ColorConfiguration = new CfmColorRegistry();
            LoadColors();
        }

        public CfmColorRegistry() : base(FilePath)
        {
        }

        public CfmColorRegistry(string path) : base(path)
        {
        }

        protected override string GetNewConfigurationName()
        {
            return "Colors";
        }

        #endregion

        #region Accessors

        public string[] ColorNames
        {
            get { return _keys; }
        }

        public int[] ColorValues
        {
            get { return _values; }
        }

        public static CurveImageColors CurveColors { get { return _curveColors; } }
        public static CfmTrendGraphColors [] TrendColors { get { return _trendColors; } }
        public static ThumbColors ThumbColors { get { return _thumbColors; } }
        public static CfmTrendClassColors ClassColors { get { return _classColors; } }
        #endregion

        #region Methods

        /// <summary>
        /// After the base reload, every value is parsed with int.Parse, so a non-numeric entry
        /// throws FormatException and leaves _values partly filled.
        /// </summary>
        public override void Reload()
        {
            base.Reload();

            _keys = GetKeys();
            _values = new int[_keys.Length];
            for (int c = 0; c < _values.Length; c++)
                _values[c] = int.Parse(this[_keys[c]]);
        }

        public static void SaveColors(CurveImageColors curveColors,
                                      ThumbColors thumbColors,
                                      CfmTrendClassColors classColors,
                                      CfmTrendGraphColors[] trendColors)
        {
            SaveColors(ColorConfiguration,
                       curveColors,
                       thumbColors,
                       classColors,
                       trendColors);
        }

        /// <summary>
        /// Flattens all four groups into name/value pairs, writes them into colors and saves, then
        /// makes the passed objects the shared ones.
        /// </summary>
        public static void SaveColors(CfmColorRegistry colors,
                                      CurveImageColors curveColors,
                                      ThumbColors thumbColors,
                                      CfmTrendClassColors classColors,
                                      CfmTrendGraphColors[] trendColors)
        {
            FieldInfo[] trendFields = ColorProperties.TrendFields;
            FieldInfo[] curveFields = ColorProperties.CurveFields;
            FieldInfo[] thumbFields = ColorProperties.ThumbFields;
            FieldInfo[] classFields = ColorProperties.ClassFields;

            // One key per trend field per trend object plus one per field of the other groups; for
            // example 3 trends of 4 fields, 5 curve, 2 thumb and 3 class fields give 12 + 5 + 2 +
            // 3 = 22 entries.
            string[] names = new string[(trendFields.Length * trendColors.Length) +
                                         curveFields.Length +
                                         thumbFields.Length +
                                         classFields.Length];
            int[] newColors = new int[names.Length];
            int n = 0;
            for (int t = 0; t < trendColors.Length; t++)
            {
                for (int i = 0; i < trendFields.Length; i++)
                {
                    // The leading trend index (for example "1" for the second trend) is what
                    // LoadColors reads back to pick the array slot.
                    names[n] = t.ToString() + ColorProperties.TrendType.Name + "." + trendFields[i].Name;
                    // Stored as the signed ARGB value, so opaque red is saved as -65536.
                    newColors[n] = ((Color)trendFields[i].GetValue(trendColors[t])).ToArgb();
                    ++n;
                }
            }

            for (int c = 0; c < curveFields.Length; c++)
            {
                names[n] = ColorProperties.CurveType.Name + "." + curveFields[c].Name;
                newColors[n] = ((Color)curveFields[c].GetValue(curveColors)).ToArgb();
                ++n;
            }

            for (int c = 0; c < thumbFields.Length; c++)
            {
                // The "~" and "c" prefixes let LoadColors tell thumb and class keys from curve
                // keys, which carry no prefix.
                names[n] = "~" + ColorProperties.ThumbType.Name + "." + thumbFields[c].Name;
                newColors[n] = ((Color)thumbFields[c].GetValue(thumbColors)).ToArgb();
                ++n;
            }

            for (int c = 0; c < classFields.Length; c++)
            {
                names[n] = "c" + ColorProperties.ClassType.Name + "." + classFields[c].Name;
                newColors[n] = ((Color)classFields[c].GetValue(classColors)).ToArgb();
                ++n;
            }

            for (int i = 0; i < names.Length; i++)
            {
                colors[names[i]] = newColors[i].ToString();
            }

            colors.Save();

            // The static references now point at the caller's objects, so later edits to those
            // objects are seen through the accessors.
            _curveColors = curveColors;
            _trendColors = trendColors;
            _thumbColors = thumbColors;
            _classColors = classColors;
        }

        public static void LoadColors()
        {
            LoadColors(ColorConfiguration);
        }

        /// <summary>
        /// Defaults are built only on the first call; later calls reload the file and overwrite
        /// fields on the existing objects, so references already handed out stay current.
        /// </summary>
        public static void LoadColors(CfmColorRegistry colors)
        {
            colors.Reload();
            int[] values = colors.ColorValues;
            string[] keys = colors.ColorNames;

            if (_curveColors == null)
            {
                _curveColors = new CurveImageColors();
                _thumbColors = new ThumbColors();
                _classColors = new CfmTrendClassColors();

                _trendColors = new CfmTrendGraphColors[NumTrends];
                for (int t = 0; t < _trendColors.Length; t++)
                    _trendColors[t] = new CfmTrendGraphColors();
            }

            // An empty file leaves every color at the defaults of its type.
            if (keys.Length == 0) return;

            for (int k = 0; k < keys.Length; k++)
            {
                // parts[1] is the field name after the dot; the text before the dot only matters
                // for its first character.
                string[] parts = keys[k].Split('.');
                FieldInfo field;

                switch (keys[k][0])
                {
                    case '0':
                    case '1':
                    case '2':
                        // Only a first character of 0, 1 or 2 is taken as a trend key, and that
                        // digit is the index into _trendColors.
                        int tindex = int.Parse(keys[k][0].ToString());
                        field = ColorProperties.TrendType.GetField(parts[1]);
                        // Keys naming a field the type does not have are skipped silently.
                        if (field != null)
                            field.SetValue(_trendColors[tindex], Color.FromArgb(values[k]));
                        break;

                    case '~':
                        field = ColorProperties.ThumbType.GetField(parts[1]);
                        if (field != null)
                            field.SetValue(_thumbColors, Color.FromArgb(values[k]));
                        break;

                    case 'c':
                        field = ColorProperties.ClassType.GetField(parts[1]);
                        if (field != null)
                            field.SetValue(_classColors, Color.FromArgb(values[k]));
                        break;

                    // Anything without a trend digit, "~" or "c" prefix is treated as a curve
                    // color.
                    default:
                        field = ColorProperties.CurveType.GetField(parts[1]);
                        if (field != null)
                            field.SetValue(_curveColors, Color.FromArgb(values[k]));
                        break;
                }
            }
        }
        #endregion
    }
    #endregion

    #region Settings
    /// <summary>
    /// Chart display options stored as cfmsettings.xml in the same directory as the color file.
    /// </summary>
    public sealed class CfmSettings : XmlSettingsFile
    {
        public bool HRegionLines;
        public bool VRegionLines;
        public bool YAxisEuLegend;
        public bool YAxisPercentLegend;
        public bool YGrid;
        public bool XAxisSamples;
        public bool AlignmentHeight;
        public bool XAxisPercent;
        public bool XGrid;
        public bool AutoScaleHeight;
        public int LineThickness;
        /// <summary>
        /// Created when the type initialises, so every caller shares this one object.
        /// </summary>
        private static readonly CfmSettings _instance = new CfmSettings();
        public static CfmSettings Instance
        {
            get
            {
                return _instance;
            }
        }

        /// <summary>
        /// Defaults are assigned first and Reload runs last, so any value Reload sets replaces the
        /// default below.
        /// </summary>
        private CfmSettings()
            : base(CfmRegistry.DirPath + "cfmsettings.xml")
        {
            HRegionLines = true;
            VRegionLines = true;
            YAxisEuLegend = false;
            YAxisPercentLegend = true;
            YGrid = true;
            XGrid = true;
            XAxisPercent = false;
            XAxisSamples = false;
            AlignmentHeight = true;
            AutoScaleHeight = true;
            LineThickness = 2;
            Reload();
        }
    }
    #endregion
}
