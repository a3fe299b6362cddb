/*
 * Binds a channel's advanced signature-analysis settings to spin boxes: three region weights,
 * three compensation factors, three CMM region weights and a VR4 value, plus a CMM enable check
 * box. LoadValues copies these from an IChannelSettings with change tracking detached, setting
 * VR4's minimum from the alignment settings before loading its value. UpdateValues writes them
 * back, with compensation factors scaled by ten. The check box handler stays attached at all times
 * and enables or disables the three CMM weight boxes. Any tracked spin-box change sets a flag that
 * IsUserModified returns once and then clears.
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
    /// Class     : SignatureAdvanced
    /// Purpose   : Signature analysis controller for advanced settings
    /// Date      : October 07
    /// </summary>
    public class SignatureAdvancedController : ControllerBase
    {
        #region Private Variables
        private NumericUpDown _numER1 = null;
        private NumericUpDown _numER2 = null;
        private NumericUpDown _numER3 = null;
        private NumericUpDown _numComp1 = null;
        private NumericUpDown _numComp2 = null;
        private NumericUpDown _numComp3 = null;
        private NumericUpDown _numCMMr1 = null;
        private NumericUpDown _numCMMr2 = null;
        private NumericUpDown _numCMMr3 = null;
        private NumericUpDown _numVR4 = null;
        private Label _lblER1 = null;
        private Label _lblER2 = null;
        private Label _lblER3 = null;
        private Label _lblComp1 = null;
        private Label _lblComp2 = null;
        private Label _lblComp3 = null;
        private Label _lblCMMr1 = null;
        private Label _lblCMMr2 = null;
        private Label _lblCMMr3 = null;
        private CheckBox _chkCMMEnable = null;
        private Button _btnBasic = null;
        private GroupBox _grpCMM = null;
        private Panel _pnlPriority = null;
        private ProductId _prodID;
        /// <summary>
        /// Holds the visibility last set through ShowPriorities and starts false without touching
        /// the panel.
        /// </summary>
        private Boolean _showPriorities = false;
        private Boolean _isUserModified;
        #endregion
        #region Public Methods
        public Boolean ShowPriorities
        {
            get
            {
                return _showPriorities;
            }
            set
            {
                // The panel is shown or hidden at once, and the getter returns this same value
                // afterwards.
                _pnlPriority.Visible = value;
                _showPriorities = value;
            }
        }
        #endregion
        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent"></param>
        public SignatureAdvancedController(Control parent)
            : base(parent)
        {
            // Region and CMM weights share a 5 to 90 range, and compensation factors run 1 to 5
            // (stored 10 to 50). VR4 starts at 10 to 98 until LoadValues or UpdateVR4MinimumValue
            // changes its minimum.
            _numER1.Minimum = 5;
            _numER1.Maximum = 90;
            _numER2.Minimum = 5;
            _numER2.Maximum = 90;
            _numER3.Minimum = 5;
            _numER3.Maximum = 90;
            _numComp1.Minimum = 1;
            _numComp1.Maximum = 5;
            _numComp2.Minimum = 1;
            _numComp2.Maximum = 5;
            _numComp3.Minimum = 1;
            _numComp3.Maximum = 5;
            _numCMMr1.Minimum = 5;
            _numCMMr1.Maximum = 90;
            _numCMMr2.Minimum = 5;
            _numCMMr2.Maximum = 90;
            _numCMMr3.Minimum = 5;
            _numCMMr3.Maximum = 90;
            _numVR4.Minimum = 10;
            _numVR4.Maximum = 98;

            // Attached outside DisableEventHandlers, so it keeps running during LoadValues and the
            // CMM boxes follow the loaded check state.
            _chkCMMEnable.CheckedChanged += new EventHandler(_chkCMMEnable_CheckedChanged);

            DisableEventHandlers(false);
        }

        /// <summary>
        /// Sets the minimum on VR4
        /// </summary>
        /// <param name="minimum"></param>
        public void UpdateVR4MinimumValue(int minimum)
        {
            // NumericUpDown raises Value to a new Minimum above it, so a value of 12 with minimum
            // 20 becomes 20. When tracking is attached, that change also sets IsUserModified.
            _numVR4.Minimum = minimum;
        }

        /// <summary>
        /// The three CMM weights are enabled only while the box is checked. CheckedChanged fires
        /// only on an actual change, so assigning the current state does nothing here.
        /// </summary>
        void _chkCMMEnable_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chk = sender as CheckBox;
            if (chk != null)
            {
                _numCMMr1.Enabled = chk.Checked;
                _numCMMr2.Enabled = chk.Checked;
                _numCMMr3.Enabled = chk.Checked;
            }
        }
        /// <summary>
        /// To String
        /// <returns></returns>
        public override string ToString()
        {
            return CfmOps.RM.GetString("set_SignatureAdvanced");
        }
        /// <summary>
        /// Is user modified
        /// </summary>
        public Boolean IsUserModified
        {
            get
            {
                // Read-and-clear: a second read with no change in between returns false.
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
            // Adds or removes OnUpDownValueChanged on all ten spin boxes; calls must alternate so
            // each box holds at most one tracking handler.
            if (disable)
            {
                _numER1.ValueChanged -= new EventHandler(OnUpDownValueChanged);
                _numER2.ValueChanged -= new EventHandler(OnUpDownValueChanged);
                _numER3.ValueChanged -= new EventHandler(OnUpDownValueChanged);
                _numComp1.ValueChanged -= new EventHandler(OnUpDownValueChanged);
                _numComp2.ValueChanged -= new EventHandler(OnUpDownValueChanged);
                _numComp3.ValueChanged -= new EventHandler(OnUpDownValueChanged);
                _numCMMr1.ValueChanged -= new EventHandler(OnUpDownValueChanged);
                _numCMMr2.ValueChanged -= new EventHandler(OnUpDownValueChanged);
                _numCMMr3.ValueChanged -= new EventHandler(OnUpDownValueChanged);
                _numVR4.ValueChanged -= new EventHandler(OnUpDownValueChanged);
            }
            else
            {
                _numER1.ValueChanged += new EventHandler(OnUpDownValueChanged);
                _numER2.ValueChanged += new EventHandler(OnUpDownValueChanged);
                _numER3.ValueChanged += new EventHandler(OnUpDownValueChanged);
                _numComp1.ValueChanged += new EventHandler(OnUpDownValueChanged);
                _numComp2.ValueChanged += new EventHandler(OnUpDownValueChanged);
                _numComp3.ValueChanged += new EventHandler(OnUpDownValueChanged);
                _numCMMr1.ValueChanged += new EventHandler(OnUpDownValueChanged);
                _numCMMr2.ValueChanged += new EventHandler(OnUpDownValueChanged);
                _numCMMr3.ValueChanged += new EventHandler(OnUpDownValueChanged);
                _numVR4.ValueChanged += new EventHandler(OnUpDownValueChanged);
            }
        }
        #endregion
        #region Template Methods
        /// <summary>
        /// Setup
        /// </summary>
        protected override void Setup()
        { }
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
            _grpCMM.Tag = "TR_CMM_Failure";
            _btnBasic.Tag = "set_SA_Basic";
        }
        /// <summary>
        /// Translate
        /// </summary>
        /// <param name="resources"></param>
        /// <param name="culture"></param>
        public override void Translate(ResourceManager resources, CultureInfo culture)
        {
            // Each label joins a resource string with a fixed suffix, so the first region label is
            // the region text followed by " 1:". The CMM labels reuse the region key, and
            // base.Translate runs last.
            _lblER1.Text = CfmOps.RM.GetString("set_SA_ERegion") + " 1:";
            _lblER2.Text = CfmOps.RM.GetString("set_SA_ERegion") + " 2:";
            _lblER3.Text = CfmOps.RM.GetString("set_SA_ERegion") + " 3:";
            _lblComp1.Text = CfmOps.RM.GetString("set_SA_Compensation") + " R1L:";
            _lblComp2.Text = CfmOps.RM.GetString("set_SA_Compensation") + " R2L:";
            _lblComp3.Text = CfmOps.RM.GetString("set_SA_Compensation") + " R3L:";
            _lblCMMr1.Text = CfmOps.RM.GetString("set_SA_ERegion") + " 1:";
            _lblCMMr2.Text = CfmOps.RM.GetString("set_SA_ERegion") + " 2:";
            _lblCMMr3.Text = CfmOps.RM.GetString("set_SA_ERegion") + " 3:";
            _chkCMMEnable.Text = CfmOps.RM.GetString("set_SA_CMMEnabled");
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
                SetValue(_numER1, cs.Cda_L_Weight_R1);
                SetValue(_numER2, cs.Cda_L_Weight_R2);
                SetValue(_numER3, cs.Cda_L_Weight_R3);
                // Compensation factors are stored in tenths: a stored 25 is divided as a float to
                // 2.5 and then converted to decimal.
                SetValue(_numComp1, (decimal)(cs.Cda_L_CompFact_R1 / 10f));
                SetValue(_numComp2, (decimal)(cs.Cda_L_CompFact_R2 / 10f));
                SetValue(_numComp3, (decimal)(cs.Cda_L_CompFact_R3 / 10f));
                SetValue(_numCMMr1, cs.CMM_Weight_R1);
                SetValue(_numCMMr2, cs.CMM_Weight_R2);
                SetValue(_numCMMr3, cs.CMM_Weight_R3);

                // Add all these checks to more specifically limit the minimum.
                if (cs.AlignmentSlope != AlignmentSlope.SlopePeak)
                    _numVR4.Minimum = cs.AlignmentHeight > 10 ? cs.AlignmentHeight : 10;
                else
                    _numVR4.Minimum = 10;

                // For slopes other than SlopePeak, the minimum set above is the alignment height
                // when it exceeds 10 and 10 otherwise, so height 30 gives 30 and height 6 gives
                // 10. VR4 is loaded after this, so it is held to this channel's minimum.
                SetValue(_numVR4, cs.VRegion4);
                // When the state differs, setting Checked runs the always-attached handler and
                // updates the CMM boxes' enabled state.
                _chkCMMEnable.Checked = cs.CMM_Enabled;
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
                // Weights are rounded to whole numbers, and compensation factors are scaled back
                // to tenths, so 2.5 gives 25. A failure in any conversion or setter goes to
                // TriggerExceptionThrownException and leaves the later fields unwritten.
                cs.Cda_L_Weight_R1 = (UInt16)Math.Round(_numER1.Value);
                cs.Cda_L_Weight_R2 = (UInt16)Math.Round(_numER2.Value);
                cs.Cda_L_Weight_R3 = (UInt16)Math.Round(_numER3.Value);
                cs.Cda_L_CompFact_R1 = (UInt16)Math.Round(_numComp1.Value * 10.0M);
                cs.Cda_L_CompFact_R2 = (UInt16)Math.Round(_numComp2.Value * 10.0M);
                cs.Cda_L_CompFact_R3 = (UInt16)Math.Round(_numComp3.Value * 10.0M);
                cs.CMM_Weight_R1 = (UInt16)Math.Round(_numCMMr1.Value);
                cs.CMM_Weight_R2 = (UInt16)Math.Round(_numCMMr2.Value);
                cs.CMM_Weight_R3 = (UInt16)Math.Round(_numCMMr3.Value);
                cs.VRegion4 = (UInt16)Math.Round(_numVR4.Value);
                cs.CMM_Enabled = _chkCMMEnable.Checked;
            }
            catch (Exception e)
            { TriggerExceptionThrownException(e); }
        }
        #endregion
    }
}
