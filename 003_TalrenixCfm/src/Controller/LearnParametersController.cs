/*
 * Binds one channel's learn settings to a set of spin boxes and a gain combo box. LoadValues
 * copies values from an IChannelSettings into the controls with change tracking detached, and
 * UpdateValues writes the controls back. Tolerance, maximum deviation and recalculation limit are
 * stored as tenths and shown divided by Factor. The min and max cycle boxes clamp each other
 * through handlers that stay attached during loading. Any tracked change sets a flag that
 * IsUserModified returns once and then clears, and Translate relies on the eight gain placeholders
 * added in the constructor.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

using Talrenix.Cfm.Library;
using Talrenix.Cfm.Protocol;
using Talrenix.Utilities;
namespace Talrenix.Cfm.Controller
{
    /// <summary>
    /// Class     : LearnParametersController
    /// Purpose   : Controller for the CD learn parameters
    /// Date      : October 07
    /// </summary>
    public class LearnParametersController : ControllerBase
    {
        #region Private Constants
        /// <summary>
        /// Scale between stored integers and displayed values: a stored 25 is shown as 2.5 and
        /// written back as 25.
        /// </summary>
        private static readonly decimal Factor = 10.0M;
        #endregion
        #region Private Variables
        private NumericUpDown _numTolerance = null;
        private NumericUpDown _numMinCycles = null;
        private NumericUpDown _numMaxCycles = null;
        private NumericUpDown _numMaxDev = null;
        private NumericUpDown _numTarRecalc = null;
        private NumericUpDown _numRecalcLimit = null;
        private Label _lblMaxDevUnits = null;
        private Label _lblProcDev = null;
        private Label _lblGain = null;
        private Label _lblMaxCycles = null;
        private Label _lblMinCycles = null;
        private Label _lblTolerance = null;
        private Label _lblTarRecalc = null;
        private Label _lblRecalcLimit = null;
        private Label _lblTarRecalcUnits = null;
        private ComboBox _cbGain = null;
        /// <summary>
        /// Set by any tracked control change and cleared by each read of IsUserModified.
        /// </summary>
        private bool _isUserModified;
        #endregion
        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent"></param>
        public LearnParametersController(Control parent)
            : base(parent)
        {
            // These clamp handlers are not among those DisableEventHandlers removes, so they keep
            // running while LoadValues sets values.
            _numMaxCycles.Minimum = 2;
            _numMaxCycles.Maximum = 16;
            _numMaxCycles.ValueChanged += new EventHandler(OnMaxCycles_ValueChanged);
            _numMinCycles.Minimum = 2;
            _numMinCycles.Maximum = 10;
            _numMinCycles.ValueChanged += new EventHandler(OnMinCycles_ValueChanged);
            // With Factor, these ranges allow stored tolerance 5 to 200, stored maximum deviation
            // 5 to 100 and stored recalculation limit 200 to 1000.
            _numTolerance.Minimum = 0.5M;
            _numTolerance.Maximum = 20;
            _numTarRecalc.Minimum = 0;
            _numTarRecalc.Maximum = 64;
            _numRecalcLimit.Minimum = 20;
            _numRecalcLimit.Maximum = 100;
            _numMaxDev.Minimum = 0.5M;
            _numMaxDev.Maximum = 10;

            // Eight empty items reserve the gain slots, and Translate replaces them by index, so
            // it needs all eight to exist.
            for (int i = 1; i <= 8; ++i)
            { this._cbGain.Items.Add(""); }

            // Tracking is attached only after the ranges are set, so range adjustments made here
            // do not mark the panel modified.
            DisableEventHandlers(false);
        }

        /// <summary>
        /// Keeps min at or below max: with max at 6, setting min to 9 snaps it back to 6.
        /// </summary>
        private void OnMinCycles_ValueChanged(object sender, EventArgs e)
        {
            NumericUpDown num = sender as NumericUpDown;
            if (num != null && num.Value > _numMaxCycles.Value)
            { num.Value = _numMaxCycles.Value; }
        }

        /// <summary>
        /// Keeps max at or above min: with min at 5, setting max to 3 snaps it back to 5.
        /// </summary>
        private void OnMaxCycles_ValueChanged(object sender, EventArgs e)
        {
            NumericUpDown num = sender as NumericUpDown;

            if (num != null && num.Value < _numMinCycles.Value)
            { num.Value = _numMinCycles.Value; }
        }

        /// <summary>
        /// To String
        /// <returns></returns>
        public override string ToString()
        {
            return CfmOps.RM.GetString("set_LearnParameters");
        }
        /// <summary>
        /// Is user modified
        /// </summary>
        public Boolean IsUserModified
        {
            // Read-and-clear: a second read with no change in between returns false.
            get
            {
                Boolean b = _isUserModified;
                _isUserModified = false;
                return b;
            }
            set
            {
                _isUserModified = value;
            }
        }
        /// <summary>
        /// On selected index changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            IsUserModified = true;
        }
        /// <summary>
        /// On up down value changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnUpDownValueChanged(object sender, EventArgs e)
        {
            IsUserModified = true;
        }
        /// <summary>
        /// Disable event handlers
        /// </summary>
        /// <param name="disable"></param>
        private void DisableEventHandlers(bool disable = true)
        {
            // Each -= removes one matching delegate, so attach and detach calls must alternate to
            // leave at most one tracking handler per control.
            if (disable)
            {
                _numTolerance.ValueChanged -= new EventHandler(OnUpDownValueChanged);
                _numMinCycles.ValueChanged -= new EventHandler(OnUpDownValueChanged);
                _numMaxCycles.ValueChanged -= new EventHandler(OnUpDownValueChanged);
                _numMaxDev.ValueChanged -= new EventHandler(OnUpDownValueChanged);
                _numTarRecalc.ValueChanged -= new EventHandler(OnUpDownValueChanged);
                _numRecalcLimit.ValueChanged -= new EventHandler(OnUpDownValueChanged);
                _cbGain.SelectedIndexChanged -= new EventHandler(OnSelectedIndexChanged);
            }
            else
            {
                _numTolerance.ValueChanged += new EventHandler(OnUpDownValueChanged);
                _numMinCycles.ValueChanged += new EventHandler(OnUpDownValueChanged);
                _numMaxCycles.ValueChanged += new EventHandler(OnUpDownValueChanged);
                _numMaxDev.ValueChanged += new EventHandler(OnUpDownValueChanged);
                _numTarRecalc.ValueChanged += new EventHandler(OnUpDownValueChanged);
                _numRecalcLimit.ValueChanged += new EventHandler(OnUpDownValueChanged);
                _cbGain.SelectedIndexChanged += new EventHandler(OnSelectedIndexChanged);
            }
        }
        #endregion
        #region Template Methods
        /// <summary>
        /// Setup
        /// </summary>
        protected override void Setup(ProductId type)
        { }
        /// <summary>
        /// Set label tags
        /// </summary>
        protected override void SetLabelTags()
        {
            _lblGain.Tag = "set_LP_LearnGain";
            _lblMaxCycles.Tag = "set_LP_MaxCycles";
            _lblMinCycles.Tag = "set_LP_MinCycles";
            _lblTolerance.Tag = "set_LP_LearnTolerance";
            _lblProcDev.Tag = "set_MC_MaxDev";
            _lblTarRecalc.Tag = "set_LP_TargetRecalculate";
            _lblRecalcLimit.Tag = "set_LP_RecalcLimit";
            _lblTarRecalcUnits.Tag = "CD_Samples";
        }
        /// <summary>
        /// Translate
        /// </summary>
        /// <param name="resources"></param>
        /// <param name="culture"></param>
        public override void Translate(ResourceManager resources, CultureInfo culture)
        {
            // Index i-1 is labelled level i, so index 0 reads as level 1 and index 7 as level 8.
            for (int i = 1; i <= 8; ++i)
            { this._cbGain.Items[i - 1] = CfmOps.RM.GetString("set_LP_Level") + " " + i.ToString(); }



            base.Translate(resources, culture);
        }
        /// <summary>
        /// Load values
        /// </summary>
        /// <param name="cs"></param>
        public override void LoadValues(IChannelSettings cs)
        {
            try
            {
                // Loaded values are not counted as user edits, and finally reattaches tracking
                // even if a value fails to load.
                DisableEventHandlers(true);
                // Min is first dropped to its lowest value so the max clamp cannot hold max at the
                // previous channel's min.
                _numMinCycles.Value = _numMinCycles.Minimum;
                SetValue(_numMaxDev, cs.MaxProcDev / Factor);
                // Max is loaded before min, so the min clamp compares against the new channel's
                // max.
                SetValue(_numMaxCycles, cs.LearnCyclesMax);
                SetValue(_numMinCycles, cs.LearnCyclesMin);
                SetValue(_numTolerance, cs.LearnTolerance / Factor);
                SetValue(_numTarRecalc, cs.ATR_Rate);
                SetValue(_numRecalcLimit, cs.ART_Recalc_Limit / Factor);
                // The stored gain is the combo index; a value outside 0 to 7 throws, and the catch
                // passes the exception to TriggerExceptionThrownException.
                _cbGain.SelectedIndex = cs.LearnGain;
            }
            catch (Exception e)
            { TriggerExceptionThrownException(e); }
            finally
            { DisableEventHandlers(false); }
        }
        /// <summary>
        /// Update values
        /// </summary>
        /// <param name="cs"></param>
        public override void UpdateValues(IChannelSettings cs)
        {
            try
            {
                // Values are scaled back to tenths and rounded to even at midpoints. For example,
                // 2.45 gives 24.5 and then 24. A failure in any conversion or setter goes to
                // TriggerExceptionThrownException and leaves the later fields unwritten.
                cs.MaxProcDev = (UInt32)Math.Round(_numMaxDev.Value * Factor);
                cs.LearnCyclesMax = (UInt16)Math.Round(_numMaxCycles.Value);
                cs.LearnCyclesMin = (UInt16)Math.Round(_numMinCycles.Value);
                cs.LearnTolerance = (UInt32)Math.Round(_numTolerance.Value * Factor);
                cs.ATR_Rate = (UInt16)Math.Round(_numTarRecalc.Value);
                cs.ART_Recalc_Limit = (UInt32)Math.Round(_numRecalcLimit.Value * Factor);
                cs.LearnGain = (UInt16)_cbGain.SelectedIndex;
            }
            catch (Exception e)
            { TriggerExceptionThrownException(e); }
        }
        #endregion
    }
}
