/*
 * Checks the shared utility classes against files in a temp folder. xUnit builds a new
 * UtilitiesTests for each test, so every test gets its own folder, created in the constructor and
 * deleted with its contents in Dispose. The tests cover the language catalogue, XML settings saved
 * per id and per file, an INI source with one named section, and ReflectionCache.SetFields binding
 * fields between two objects.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Talrenix.Cfm.Library;
using Talrenix.Cfm.Protocol;
using Talrenix.Utilities;
using Xunit;

namespace ForceView.Tests
{
    public class UtilitiesTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "fvtest-" + Guid.NewGuid().ToString("N"));

        public UtilitiesTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        private static DbResourceManager ShippedCatalogue()
        {
            // language.db is read from the folder of the test assembly.
            return new DbResourceManager(Path.Combine(Path.GetDirectoryName(typeof(UtilitiesTests).Assembly.Location), "language.db"));
        }

        [Fact]
        public void ShippedCatalogueGivesEnglishTextsToTheCode()
        {
            // As the program joins it (FormValidation): neutral English, language.db beside the exe.
            ResourceManager.CultureInfo = CultureInfo.GetCultureInfo(9);
            // Sets process-wide statics that later tests in the run also see.
            ResourceManager.Singleton = ShippedCatalogue();
            CfmOps.RM = ResourceManager.Singleton;

            Assert.Equal("Newtons (N)", EnumKeyReader.ValuesOf(SensorUnits.N).Single());
            Assert.Equal("Device ", CfmOps.RM.GetString("DF_Device "));
            // The shipped catalogue reports only culture 9.
            Assert.Equal(new[] { 9 }, ResourceManager.GetCultures(CfmOps.RM).Select(c => c.LCID).ToArray());
        }

        [Fact]
        public void CatalogueFallsBackToParentCultureThenToTheKey()
        {
            DbResourceManager rm = ShippedCatalogue();
            // A lookup for en-US resolves through its parent culture.
            Assert.Equal("Start", rm.GetString("ATC_Start", CultureInfo.GetCultureInfo("en-US")));
            // A missing key comes back as the key itself, not as null.
            Assert.Equal("No_Such_Key", rm.GetString("No_Such_Key", CultureInfo.GetCultureInfo(9)));
        }

        public class DeviceSettings : XmlSettings
        {
            /// <summary>
            /// Static, so every DeviceSettings instance saves under the one folder the test sets.
            /// </summary>
            public static string Dir;

            public DeviceSettings()
            {
            }

            public DeviceSettings(int id) : base(id)
            {
            }

            public string Name { get; set; } = "default";

            protected override void SetPaths(out string directoryPath, out string filePath)
            {
                directoryPath = Dir;
                // Id 7 gives 7.config, the file the test checks for after Delete.
                filePath = Path.Combine(Dir, Id + ".config");
            }
        }

        [Fact]
        public void XmlSettingsSaveReloadAndDelete()
        {
            DeviceSettings.Dir = Path.Combine(_dir, "configuration");
            DeviceSettings s = new DeviceSettings(7);
            // Reloading before any file exists leaves Name at its default.
            s.Reload();
            Assert.Equal("default", s.Name);

            s.Name = "Press 1";
            s.AC.Enabled = true;
            s.AC.IPAddress = "127.0.0.1";
            s.Save();

            // A second instance with the same id reads the file that Save wrote.
            DeviceSettings read = new DeviceSettings(7);
            read.Reload();
            Assert.Equal(7, read.Id);
            Assert.Equal("Press 1", read.Name);
            Assert.True(read.AC.Enabled);
            Assert.Equal("127.0.0.1", read.AC.IPAddress);

            read.Delete();
            Assert.False(File.Exists(Path.Combine(DeviceSettings.Dir, "7.config")));
        }

        private class ChartSettings : XmlSettingsFile
        {
            public bool Grid = true;
            public int LineThickness = 2;

            public ChartSettings(string path) : base(path)
            {
                // Calling Reload in the constructor fills the fields from the file as soon as the
                // object is created.
                Reload();
            }
        }

        [Fact]
        public void XmlSettingsFileReloadFillsTheInstanceAndKeepsDefaultsOfMissingEntries()
        {
            string path = Path.Combine(_dir, "cfmsettings.xml");
            // Only LineThickness is in the file, so Grid must keep its initializer value of true.
            File.WriteAllText(path, "<ChartSettings><LineThickness>5</LineThickness></ChartSettings>");
            ChartSettings s = new ChartSettings(path);
            Assert.Equal(5, s.LineThickness);
            Assert.True(s.Grid);

            s.Grid = false;
            s.Save();
            // The re-read also keeps LineThickness 5, so Save writes both fields.
            ChartSettings read = new ChartSettings(path);
            Assert.False(read.Grid);
            Assert.Equal(5, read.LineThickness);
        }

        private class Colors : IniConfigurationSource
        {
            public Colors(string path) : base(path)
            {
            }

            protected override string GetNewConfigurationName()
            {
                // Name of the section, written as the file's first line, [Colors].
                return "Colors";
            }
        }

        [Fact]
        public void IniKeysWithDotTildeAndLeadingDigitRoundTrip()
        {
            string path = Path.Combine(_dir, "colors.ini");
            Colors c = new Colors(path);
            c.Reload();
            // A file that does not exist yet loads with no keys.
            Assert.Empty(c.GetKeys());
            c["0CfmTrendGraphColors.Peak"] = "-16776961";
            c["~ThumbColors.Back"] = "-1";
            c["CurveImageColors.Curve"] = "-65536";
            c.Save();
            Assert.Equal("[Colors]", File.ReadAllLines(path)[0]);

            Colors read = new Colors(path);
            read.Reload();
            // Keys come back in the order they were set, with the leading digit, tilde and dots
            // intact.
            Assert.Equal(new[] { "0CfmTrendGraphColors.Peak", "~ThumbColors.Back", "CurveImageColors.Curve" }, read.GetKeys());
            Assert.Equal("-1", read["~ThumbColors.Back"]);
            // An unknown key reads as null.
            Assert.Null(read["cCfmTrendClassColors.Good"]);
        }

        /// <summary>
        /// Source for SetFields: its _lblName is a Label and its _title is a string.
        /// </summary>
        private class Designed
        {
            public System.Windows.Forms.Label Label = new System.Windows.Forms.Label();
            private string _title = "designer";
            private System.Windows.Forms.Label _lblName;

            public Designed()
            {
                _lblName = Label;
            }
        }

        /// <summary>
        /// Target for SetFields: _lblName fits the source's Label, _title has the same name but the
        /// wrong type, and _notInDesigner has no counterpart in Designed.
        /// </summary>
        private class Controller
        {
            public readonly System.Windows.Forms.Label Kept = new System.Windows.Forms.Label();
            private System.Windows.Forms.Label _lblName;
            private System.Windows.Forms.Label _title;
            private System.Windows.Forms.Label _notInDesigner;

            public Controller()
            {
                _notInDesigner = Kept;
            }

            public object[] Fields => new object[] { _lblName, _title, _notInDesigner };
        }

        [Fact]
        public void SetFieldsBindsOnlySameNamedFieldsThatFit()
        {
            Designed d = new Designed();
            Controller c = new Controller();
            ReflectionCache.SetFields(c, d);
            // Only _lblName is bound. _title stays null and _notInDesigner keeps Kept.
            Assert.Equal(new object[] { d.Label, null, c.Kept }, c.Fields);
        }
    }
}
