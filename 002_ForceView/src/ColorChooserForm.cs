/*
 * Lets the user edit curve, thumbnail and trend colour sets one property at a time, working on
 * copies cloned from CfmColorRegistry. Each tab lists the field names of a colour class. Picking a
 * name reads that field by reflection into the wide button's BackColor, and clicking that button
 * opens the shared ColorDialog and writes the choice back into the working copy. UpdateCache
 * re-clones the copies from the registry, and ForceRefresh pushes them to every open device
 * window, so imports, presets and Cancel show at once. Apply saves the copies through SaveColors,
 * and Export writes them to a chosen .ini file.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using Talrenix.Cfm;
using Talrenix.Cfm.Imaging;
using Talrenix.Cfm.Library;
using Talrenix.Utilities;

using ForceView.Properties;

namespace ForceView
{
    public partial class ColorChooserForm : Form, ITranslatable
    {
        #region Fields

        /// <summary>
        /// Holds one colour set per array element. The Trends tab edits only element
        /// SelectedRegion, but Invert All, Apply and Export cover the whole array.
        /// </summary>
        private CfmTrendGraphColors[] _trendcolors;
        private CurveImageColors _curvecolors;
        private ThumbColors _thumbcolors;
        private CfmTrendClassColors _classcolors;
        private DeviceForm _activeDevice;
        private bool _cancelColors = false;
        private bool _defaultChanged = false;
        /// <summary>
        /// True after the Dark preset and false after Light. It stays false when no preset was
        /// loaded.
        /// </summary>
        private bool _defaultDark = false;

        /// <summary>
        /// Evaluates to 0, so every trend read and write goes to _trendcolors[0], whichever region
        /// radio button is checked.
        /// </summary>
        private int SelectedRegion => 0;
        #endregion


        #region Constructor

        /// <summary>
        /// Order matters here. The controls must exist before the lists are filled, and each list
        /// needs at least one item before UpdateCache sets SelectedIndex to 0.
        /// </summary>
        public ColorChooserForm(DeviceForm activeDevice)
        {
            _activeDevice = activeDevice;
            InitializeComponent();

            Program.SetIcon(this, Resources.palette);

            // The selection handlers look up the selected name with GetField, so each list entry
            // must match a field name of its colour class exactly.
            foreach (var field in ColorProperties.CurveFields)
                _lbcurve.Items.Add(field.Name);
            foreach (var field in ColorProperties.TrendFields)
                _lbtrends.Items.Add(field.Name);
            foreach (var field in ColorProperties.ThumbFields)
                _lbthumb.Items.Add(field.Name);

            _lbcurve.SelectedIndexChanged += OnCurveChanged;
            _lbtrends.SelectedIndexChanged += OnTrendChanged;
            _lbthumb.SelectedIndexChanged += OnThumbChanged;

            // Loads the saved colours into the registry so that UpdateCache clones current values.
            CfmColorRegistry.LoadColors();
            UpdateCache();

            // Runs last because it overwrites the texts the Designer gave the controls created
            // above.
            Translate(Program.RM, ResourceManager.CultureInfo);
        }
        #endregion


        /// <summary>
        /// Replaces the working copies with fresh clones of the registry's colours, which drops
        /// unapplied edits. SelectedIndexChanged fires only when the index actually changes, so
        /// ForceRefresh reruns all three handlers to sync the buttons.
        /// </summary>
        private void UpdateCache()
        {
            _curvecolors = CfmColorRegistry.CurveColors.Clone() as CurveImageColors;
            _thumbcolors = CfmColorRegistry.ThumbColors.Clone() as ThumbColors;
            _trendcolors = CfmColorRegistry.TrendColors.Clone() as CfmTrendGraphColors[];

            _lbcurve.SelectedIndex = 0;
            _lbtrends.SelectedIndex = 0;
            _lbthumb.SelectedIndex = 0;
            this.ForceRefresh();
        }

        /// <summary>
        /// Shows the selected trend field's colour on the button. Radio buttons, Invert All and
        /// ForceRefresh call it with null arguments, which is fine because it reads only the list
        /// selection.
        /// </summary>
        private void OnTrendChanged(object sender, EventArgs e)
        {
            var name = (string)_lbtrends.SelectedItem;
            var color = (Color)ColorProperties.TrendType.GetField(name).GetValue(_trendcolors[SelectedRegion]);
            _btnTrends.BackColor = color;

            ColorProperties.TrendType.GetField((string)_lbtrends.SelectedItem).SetValue(_trendcolors[SelectedRegion], color);
        }

        /// <summary>
        /// Seeds the dialog with the colour on show, and on OK writes it only to the working copy.
        /// The registry and device windows change on Apply.
        /// </summary>
        private void OnTrendsColor(object sender, EventArgs e)
        {
            _colordialog.Color = _btnTrends.BackColor;
            if (_colordialog.ShowDialog() == DialogResult.OK)
            {
                _btnTrends.BackColor = _colordialog.Color;
                ColorProperties.TrendType.GetField((string)_lbtrends.SelectedItem).SetValue(_trendcolors[SelectedRegion], _colordialog.Color);
            }
        }

        /// <summary>
        /// Uses the same reflection lookup as OnTrendChanged, on the single ThumbColors object.
        /// </summary>
        private void OnThumbChanged(object sender, EventArgs e)
        {
            var name = (string)_lbthumb.SelectedItem;
            var color = (Color)ColorProperties.ThumbType.GetField(name).GetValue(_thumbcolors);
            _btnThumb.BackColor = color;

            ColorProperties.ThumbType.GetField((string)_lbthumb.SelectedItem).SetValue(_thumbcolors, color);
        }

        private void OnThumbColor(object sender, EventArgs e)
        {
            _colordialog.Color = _btnThumb.BackColor;
            if (_colordialog.ShowDialog() == DialogResult.OK)
            {
                _btnThumb.BackColor = _colordialog.Color;
                ColorProperties.ThumbType.GetField((string)_lbthumb.SelectedItem).SetValue(_thumbcolors, _colordialog.Color);
            }
        }

        /// <summary>
        /// If the list name is not a field of CurveType, GetField returns null and the following
        /// call throws.
        /// </summary>
        private void OnCurveChanged(object sender, EventArgs e)
        {
            var name = (string)_lbcurve.SelectedItem;
            var color = (Color)ColorProperties.CurveType.GetField(name).GetValue(_curvecolors);
            _btnCurve.BackColor = color;

            ColorProperties.CurveType.GetField((string)_lbcurve.SelectedItem).SetValue(_curvecolors, color);
        }

        private void OnCurveColor(object sender, EventArgs e)
        {
            _colordialog.Color = _btnCurve.BackColor;
            if (_colordialog.ShowDialog() == DialogResult.OK)
            {
                _btnCurve.BackColor = _colordialog.Color;
                ColorProperties.CurveType.GetField((string)_lbcurve.SelectedItem).SetValue(_curvecolors, _colordialog.Color);
            }
        }

        /// <summary>
        /// Saves the working copies, then pushes them to every device window. Setting DialogResult
        /// closes the form when it was opened with ShowDialog.
        /// </summary>
        private void OnOK(object sender, EventArgs e)
        {
            CfmColorRegistry.SaveColors(_curvecolors, _thumbcolors, _classcolors, _trendcolors);
            UpdateFormColours();
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Walks every device window, not only the active one. Each channel gets the working curve,
        /// thumb and trend colours and then reloads its thumbnail colours.
        /// </summary>
        private void UpdateFormColours()
        {
            foreach (DeviceForm form in Program.GetAllDeviceForms())
            {
                foreach (ChannelControl channel in form.ChannelControls)
                {
                    channel.CfmChannel.SetColors(_curvecolors, _thumbcolors, _trendcolors);
                    channel.ReloadThumbColors();
                }
            }
        }

        /// <summary>
        /// The three region buttons share this handler. It fires twice per switch, once for the
        /// button unchecked and once for the button checked, and each call refreshes the trend
        /// button.
        /// </summary>
        private void OnCheckChanged(object sender, EventArgs e)
        {
            this.OnTrendChanged(null, null);
        }

        /// <summary>
        /// The colon and ellipsis are appended here, so the resource strings hold only the words.
        /// </summary>
        public void Translate(ResourceManager resources, System.Globalization.CultureInfo culture)
        {
            this.Text = resources.GetString("Color_Title");
            _btnCancel.Text = resources.GetString("Color_Cancel");
            _btnOK.Text = resources.GetString("Color_Apply");
            _btnInvertAll.Text = resources.GetString("Color_InvertAll");

            _tpCurve.Text = resources.GetString("Color_Curve");
            _tpTrends.Text = resources.GetString("Color_Trends");
            _tpThumb.Text = resources.GetString("Color_Thumb");

            _lblProperty.Text = resources.GetString("Color_Property") + ":";
            _lblPropertyTrend.Text = resources.GetString("Color_Property") + ":";
            _lblPropertyThumb.Text = resources.GetString("Color_Property") + ":";

            _rdoPeak.Text = resources.GetString("Color_Peak");
            _tsExport.Text = resources.GetString("Color_Export") + " ...";
            _tsImport.Text = resources.GetString("Color_Import") + " ...";
            _tsDefaults.Text = resources.GetString("Color_Defaults");
            _rdoHR.Text = resources.GetString("Color_R2");
            _rdoVR.Text = resources.GetString("Color_R1");
        }

        /// <summary>
        /// Inverts every curve field, every trend field of every array element, and every thumb
        /// field, then refreshes the three buttons. Device windows get the inverted colours only on
        /// Apply.
        /// </summary>
        void OnInvertAll(object sender, EventArgs e)
        {
            foreach (var field in ColorProperties.CurveFields)
                field.SetValue(_curvecolors, Util.Invert((Color)field.GetValue(_curvecolors)));
            this.OnCurveChanged(null, null);

            foreach (var cl in _trendcolors)
                foreach (var field in ColorProperties.TrendFields)
                    field.SetValue(cl, Util.Invert((Color)field.GetValue(cl)));
            this.OnTrendChanged(null, null);

            foreach (var field in ColorProperties.ThumbFields)
                field.SetValue(_thumbcolors, Util.Invert((Color)field.GetValue(_thumbcolors)));
            this.OnThumbChanged(null, null);
        }

        /// <summary>
        /// Cancelling the file dialog changes nothing.
        /// </summary>
        private void OnImport(object sender, EventArgs e)
        {
            using (var ofd = new OpenFileDialog())
            {
                ofd.Filter = "INI Configuration File|*.ini";
                if (ofd.ShowDialog() == DialogResult.OK)
                    this.LoadColors(ofd.FileName);
            }
        }

        /// <summary>
        /// Loads the file's colours through a registry built on that path. UpdateCache then
        /// re-clones the registry's colours and refreshes the buttons and device windows, dropping
        /// unapplied edits.
        /// </summary>
        private void LoadColors(string path)
        {
            CfmColorRegistry.LoadColors(new CfmColorRegistry(path));
            this.UpdateCache();
        }

        /// <summary>
        /// Writes the working copies to the chosen file, unapplied edits included. Nothing is
        /// pushed to device windows.
        /// </summary>
        private void OnExport(object sender, EventArgs e)
        {
            using (var ofd = new SaveFileDialog())
            {
                ofd.Filter = "INI Configuration File|*.ini";
                if (ofd.ShowDialog() == DialogResult.OK)
                    CfmColorRegistry.SaveColors(new CfmColorRegistry(ofd.FileName), _curvecolors, _thumbcolors, _classcolors, _trendcolors);
            }
        }

        private void OnDefaultsDark(object sender, EventArgs e)
        {
            // _cancelColors is set only by Cancel, so once Cancel was pressed the preset loads
            // without asking.
            if (this._cancelColors || CfmMessages.SureColorDefaults() == DialogResult.Yes)
            {
                // Passes a bare file name, so the preset replaces the working copies the same way
                // an import does.
                this.LoadColors("colors-dark.ini");
                // Records which preset was loaded.
                this._defaultChanged = true;
                this._defaultDark = true;
            }
        }

        /// <summary>
        /// Mirrors OnDefaultsDark with the light preset, leaving _defaultDark false.
        /// </summary>
        private void OnDefaultsLight(object sender, EventArgs e)
        {
            if (this._cancelColors || CfmMessages.SureColorDefaults() == DialogResult.Yes)
            {
                this.LoadColors("colors-light.ini");
                this._defaultChanged = true;
                this._defaultDark = false;
            }
        }

        /// <summary>
        /// Makes the buttons match the current working copies, then previews those copies in every
        /// open device window. UpdateCache is the only caller.
        /// </summary>
        private void ForceRefresh()
        {
            this.OnCurveChanged(null, null);
            this.OnTrendChanged(null, null);
            this.OnThumbChanged(null, null);
            this.UpdateFormColours();
        }

        // Restores the saved colours when the dialog is cancelled.
        private void _btnCancel_Click(object sender, EventArgs e)
        {
            // Set before reverting. The form then closes through the button's
            // DialogResult.Cancel.
            this._cancelColors = true;

            // Reloads the saved colours into the registry and pushes them to open device windows.
            CfmColorRegistry.LoadColors();
            // Also resets each list to its first property.
            this.UpdateCache();
        }

    }
}
