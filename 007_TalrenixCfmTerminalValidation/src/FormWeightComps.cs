/*
 * Edits one channel's CDA and alignment parameters in a table whose rows each pair an entry box
 * with a grey label holding the CFM's own value. Every numeric row is registered in _fields with a
 * getter and setter on IChannelSettings. LoadValues, UpdateValues and the DefaultSettings setter
 * therefore all walk the same list in the same order. The alignment slope is handled apart,
 * through a combo box indexed by Enum.GetValues. Beyond the object passed to UpdateValues, the
 * form changes no settings: its buttons only raise events or close, leaving the owner to
 * recalculate, revert or write to the CFM.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Talrenix.Cfm.Library;
using Talrenix.Cfm.Protocol;

namespace Talrenix.Cfm.TerminalValidation
{
    /// <summary>
    /// Manual optimization: the CDA analysis weights, compensations, vertical regions, CDA limit and
    /// alignment of a channel, each beside the CFM's own value. Recalculate redoes the statistics
    /// with the values entered, Revert goes back to the CFM's values, Apply writes them to the CFM.
    /// </summary>
    public class FormWeightComps : Form
    {
        /// <summary>
        /// Holds a row's box, its default label and the accessors that read and write the setting
        /// it edits. Adding a field here is enough for it to be loaded, copied back and shown
        /// against the CFM's value.
        /// </summary>
        private readonly List<(NumericUpDown Box, Label Default, Func<IChannelSettings, decimal> Get, Action<IChannelSettings, decimal> Set)> _fields =
            new List<(NumericUpDown, Label, Func<IChannelSettings, decimal>, Action<IChannelSettings, decimal>)>();
        private readonly ComboBox _cboAlignment = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Fill };
        private readonly Label _lblAlignmentDefault = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft, ForeColor = Color.DimGray };
        private readonly Button _cmdApplyCfm;
        /// <summary>
        /// Three columns: caption (50%), entry (25%) and the CFM's value (25%). Controls added in
        /// threes fill one row at a time.
        /// </summary>
        private readonly TableLayoutPanel _table = new TableLayoutPanel { ColumnCount = 3, Dock = DockStyle.Fill, AutoScroll = true };
        private IChannelSettings _defaultSettings;

        public event EventHandler RecalcDistribution;
        public event EventHandler RevertSettings;
        public event EventHandler UpdateCFMSettings;

        /// <summary>
        /// The CFM's settings, shown beside the entries; never changed here.
        /// </summary>
        public IChannelSettings DefaultSettings
        {
            get { return _defaultSettings; }
            // Setting this only rewrites the grey labels, and a null clears them; the entries keep
            // whatever they hold.
            set
            {
                _defaultSettings = value;
                foreach (var f in _fields)
                    f.Default.Text = value != null ? $"{f.Get(value)}" : "";
                _lblAlignmentDefault.Text = value != null ? SlopeText(value.AlignmentSlope) : "";
            }
        }

        public FormWeightComps()
        {
            Text = CfmOps.RM.GetString("tmv_ManualOptimize");
            Font = new Font("Trebuchet MS", 9.75F);
            ClientSize = new Size(420, 560);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;

            _table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            _table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            _table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            string weight = CfmOps.RM.GetString("tmv_Weight"), comp = CfmOps.RM.GetString("tmv_Compensation");
            // Weights and compensations accept 0 to 100 in whole steps, and the setter casts the
            // box value to ushort.
            AddField($"{weight} R1", 100, 0, s => s.Cda_L_Weight_R1, (s, v) => s.Cda_L_Weight_R1 = (ushort)v);
            AddField($"{weight} R2", 100, 0, s => s.Cda_L_Weight_R2, (s, v) => s.Cda_L_Weight_R2 = (ushort)v);
            AddField($"{weight} R3", 100, 0, s => s.Cda_L_Weight_R3, (s, v) => s.Cda_L_Weight_R3 = (ushort)v);
            AddField($"{comp} R1", 100, 0, s => s.Cda_L_CompFact_R1, (s, v) => s.Cda_L_CompFact_R1 = (ushort)v);
            AddField($"{comp} R2", 100, 0, s => s.Cda_L_CompFact_R2, (s, v) => s.Cda_L_CompFact_R2 = (ushort)v);
            AddField($"{comp} R3", 100, 0, s => s.Cda_L_CompFact_R3, (s, v) => s.Cda_L_CompFact_R3 = (ushort)v);
            string vr = CfmOps.RM.GetString("tmv_VerticalRegion");
            AddField($"{vr} 1 (%)", 100, 0, s => s.VRegion1, (s, v) => s.VRegion1 = (ushort)v);
            AddField($"{vr} 2 (%)", 100, 0, s => s.VRegion2, (s, v) => s.VRegion2 = (ushort)v);
            AddField($"{vr} 3 (%)", 100, 0, s => s.VRegion3, (s, v) => s.VRegion3 = (ushort)v);
            AddField($"{vr} 4 (%)", 100, 0, s => s.VRegion4, (s, v) => s.VRegion4 = (ushort)v);
            // The CDA limit is kept in tenths.
            AddField(CfmOps.RM.GetString("tmv_CDALimit"), 6553.5m, 1, s => s.TolGcdaLimit / 10m, (s, v) => s.TolGcdaLimit = (uint)Math.Round(v * 10));
            // Alignment height stops at 95 rather than 100.
            AddField(CfmOps.RM.GetString("CD_AlignmentHeight") + " (%)", 95, 0, s => s.AlignmentHeight, (s, v) => s.AlignmentHeight = (ushort)v);

            // The combo's items follow Enum.GetValues order, which LoadValues and UpdateValues
            // rely on to map an index to a slope.
            foreach (AlignmentSlope slope in Enum.GetValues(typeof(AlignmentSlope)))
                _cboAlignment.Items.Add(SlopeText(slope));
            AddRow(CfmOps.RM.GetString("set_SA_Alignment"), _cboAlignment, _lblAlignmentDefault);

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 80 };
            buttons.Controls.Add(NewButton("tmv_Recalculate", (s, e) => RecalcDistribution?.Invoke(this, e)));
            buttons.Controls.Add(NewButton("tmv_Revert", (s, e) => RevertSettings?.Invoke(this, e)));
            // Kept in a field so EnableApplyCfm can switch it. The buttons flow left to right in
            // the order they are added.
            buttons.Controls.Add(_cmdApplyCfm = NewButton("tmv_ApplyCfm", (s, e) => UpdateCFMSettings?.Invoke(this, e)));
            buttons.Controls.Add(NewButton("UM_Close", (s, e) => Close()));
            // The table, added before the button strip, fills whatever space the bottom-docked
            // strip leaves.
            Controls.Add(_table);
            Controls.Add(buttons);
        }

        private static string SlopeText(AlignmentSlope slope)
        {
            // Takes the first text EnumKeyReader.ValuesOf yields for the slope. When it yields
            // none, FirstOrDefault gives null and the member's name is shown.
            return EnumKeyReader.ValuesOf(slope).FirstOrDefault() ?? slope.ToString();
        }

        private Button NewButton(string key, EventHandler click)
        {
            var cmd = new Button { Text = CfmOps.RM.GetString(key), Size = new Size(95, 32) };
            cmd.Click += click;
            return cmd;
        }

        private void AddField(string caption, decimal max, int decimals, Func<IChannelSettings, decimal> get, Action<IChannelSettings, decimal> set)
        {
            // One decimal place steps by 0.1 and none steps by 1. Minimum stays at the
            // NumericUpDown default of 0.
            var box = new NumericUpDown { Maximum = max, DecimalPlaces = decimals, Increment = decimals > 0 ? 0.1m : 1, Dock = DockStyle.Fill };
            var def = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft, ForeColor = Color.DimGray };
            _fields.Add((box, def, get, set));
            AddRow(caption, box, def);
        }

        private void AddRow(string caption, Control input, Label def)
        {
            _table.Controls.Add(new Label { Text = caption, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft });
            _table.Controls.Add(input);
            _table.Controls.Add(def);
        }

        public void EnableApplyCfm(bool enable)
        {
            _cmdApplyCfm.Enabled = enable;
        }

        /// <summary>
        /// Shows the given settings in the entries (values out of an entry's range are clamped).
        /// </summary>
        public void LoadValues(IChannelSettings settings)
        {
            foreach (var f in _fields)
                f.Box.Value = Math.Max(f.Box.Minimum, Math.Min(f.Box.Maximum, f.Get(settings)));
            // A slope not found among the enum's values gives index -1, which clears the
            // selection.
            _cboAlignment.SelectedIndex = Array.IndexOf(Enum.GetValues(typeof(AlignmentSlope)), settings.AlignmentSlope);
        }

        /// <summary>
        /// Copies the entries into the given settings.
        /// </summary>
        public void UpdateValues(IChannelSettings settings)
        {
            // The setters convert back to each setting's type, and the ushort casts drop any
            // fraction.
            foreach (var f in _fields)
                f.Set(settings, f.Box.Value);
            // With no selection, the slope in settings is left as it was.
            if (_cboAlignment.SelectedIndex >= 0)
                settings.AlignmentSlope = (AlignmentSlope)Enum.GetValues(typeof(AlignmentSlope)).GetValue(_cboAlignment.SelectedIndex);
        }
    }
}
