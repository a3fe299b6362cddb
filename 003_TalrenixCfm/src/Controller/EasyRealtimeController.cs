/*
 * Extracts single curves from a stream of realtime samples, draws them overlapped, and derives
 * trigger level, pre-trigger and duration values from them. The constructor wires the buttons,
 * creates two curve groups and runs a first extraction: index 0 is green and holds extracted
 * curves, index 1 is red and wider and holds the simulated result. OnFindCurves reads four
 * extraction settings from the numeric controls and refills group 0. OnAutoCalc feeds group 0 to
 * the auto-calculation, fills group 1 and the three text boxes, and enables sending. ExtractValues
 * reads those text boxes back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Talrenix.Cfm.Imaging;
using Talrenix.Cfm.Library;
using Talrenix.Cfm.Protocol;
using Talrenix.Utilities;

namespace Talrenix.Cfm.Controller
{
    public class EasyRealtimeController
    {
        #region fields
        private OverlappedCurve _ovcurve;
        private Button _btnSendToMonitor;
        private Button _btnClose;
        private Button _btnAutoCalc;
        private TextBox _txtTriggerLevel;
        private TextBox _txtPreTrigger;
        private TextBox _txtDuration;
        private Label _lblPreTrigger;
        private Label _lblDuration;
        private Label _lblTriggerLevel;
        private Label _lblExtractEnd;
        private Label _lblExtractTrigger;
        private Label _lblExtractStart;
        private Label _lblExtractMinSamples;
        private GroupBox _grpValues;
        private GroupBox _grpCurveExtract;
        private Button _btnFindCurves;
        private NumericUpDown _numEndWrap;
        private NumericUpDown _numStartWrap;
        private NumericUpDown _numTrigger;
        private NumericUpDown _numMinSamples;

        private IList<ushort> _points;
        private CurveGroup[] _groups;
        private DrawParameters _dp;
        private RealtimeInfoResponse _info;
        private Control _parent;

        #endregion

        /// <summary>
        /// Returns true only if all three texts parse; parsing stops at the first failure. With
        /// texts 12, x and 5 the result is false, with trigger 12 and the other two 0.
        /// </summary>
        public bool ExtractValues(out int trigger, out int pretrigger, out int duration)
        {
            trigger = 0;
            pretrigger = 0;
            duration = 0;
            if (int.TryParse(_txtTriggerLevel.Text, out trigger) &&
                int.TryParse(_txtPreTrigger.Text, out pretrigger) &&
                int.TryParse(_txtDuration.Text, out duration))
            {
                return true;
            }
            return false;
        }

        public EasyRealtimeController(Control parent, IList<ushort> points, RealtimeInfoResponse info)
        {
            ReflectionCache.SetFields(this, parent);
            _info = info;
            _points = points;
            _parent = parent;

            _btnFindCurves.Click += OnFindCurves;
            _btnAutoCalc.Click += OnAutoCalc;

            _groups = new[] { new CurveGroup(Color.Green), new CurveGroup(Color.Red) };
            _groups[1].PenWidth = 3;

            parent.Resize += InvalidateCurve;

            // Runs an initial extraction so the surface shows curves as soon as the controller
            // exists.
            OnFindCurves(null, null);

            Translate(CfmOps.RM, ResourceManager.CultureInfo);
        }

        #region event handler methods
        private void OnFindCurves(object sender, EventArgs e)
        {
            if (_points == null)
                return;

            // A new extraction makes earlier auto-calculated values stale, so sending stays off
            // until OnAutoCalc runs again.
            _btnSendToMonitor.Enabled = false;
            CurveExtract.EndWrap = (int)_numEndWrap.Value;
            CurveExtract.MinimumSamples = (int)_numMinSamples.Value;
            CurveExtract.StartWrap = (int)_numStartWrap.Value;
            CurveExtract.Threshold = (int)_numTrigger.Value;

            var curves = CurveExtract.FindCurves(_points);

            // Both groups are cleared, so any simulated curve from an earlier auto-calculation
            // goes away along with the old extracted curves.
            _groups[0].Curves.Clear();
            _groups[1].Curves.Clear();

            foreach (IList<int> c1 in curves)
            {
                // Each curve is parsed with its own maximum.
                var max = Calculate.Max(c1);
                _groups[0].Parse(c1, max);
            }

            _dp.CurveGroups = _groups;
            _dp.Calculations = Calculation.AllCurves;

            _ovcurve.HighlightEnabled = true;

            _ovcurve.SetCurves(_groups);
            _ovcurve.CurveRemoved += InvalidateCurve;
            InvalidateCurve(null, null);
        }

        /// <summary>
        /// Clears the surface and redraws from the stored draw parameters. It is hooked to parent
        /// resize and curve removal so the view follows those changes.
        /// </summary>
        private void InvalidateCurve(object sender, EventArgs e)
        {
            _ovcurve.ClearSurface(false);
            _ovcurve.Draw(_dp);
        }

        private void OnAutoCalc(object sender, EventArgs e)
        {
            if (_info == null)
                return;
            _ovcurve.HighlightEnabled = false;
            var points = new List<int>();
            int m;
            int t, p, d;
            List<int> simulated;

            // All extracted curves are joined end to end into one sample list, which is converted
            // to ushort for AutoCalculate.
            foreach (IList<int> c in _groups[0].Curves)
            {
                points.AddRange(c);
            }
            CurveExtract.AutoCalculate(OverlappedCurve.IntToUShort(points), _info, out simulated, out t, out p, out d);
            m = Calculate.Max(simulated);
            _groups[1].Curves.Clear();
            _groups[1].Parse(simulated, m);
            InvalidateCurve(null, null);
            _txtDuration.Text = d.ToString();
            _txtPreTrigger.Text = p.ToString();
            _txtTriggerLevel.Text = t.ToString();
            _btnSendToMonitor.Enabled = true;
        }
        #endregion

        /// <summary>
        /// Both trigger labels use the same key, and the parent control's Text is set as well.
        /// </summary>
        public void Translate(ResourceManager resources, CultureInfo culture)
        {
            _lblExtractMinSamples.Text = resources.GetString("set_LP_MinCycles");
            _lblExtractTrigger.Text = resources.GetString("RT_TriggerLevel");
            _lblDuration.Text = resources.GetString("set_MI_Duration");
            _lblTriggerLevel.Text = resources.GetString("RT_TriggerLevel");
            _lblPreTrigger.Text = resources.GetString("RT_PreTrigger");
            _btnSendToMonitor.Text = resources.GetString("RT_SendToMonitor");
            _parent.Text = resources.GetString("MDI_MonitorRealtime");
        }
    }
}
