/*
 * Binds a channel's three signature region values and its CDA limit to spin boxes. LoadValues
 * copies them from an IChannelSettings with change tracking detached, setting the CDA minimum from
 * the current user before loading its value. UpdateValues writes them back. The CDA limit is
 * stored in tenths and shown divided by ten with a 0.1 step, and any tracked change sets a flag
 * that IsUserModified returns once and then clears.
 */
using System;
using System.Resources;
using System.Windows.Forms;

using Talrenix.Cfm.Library;
using Talrenix.Cfm.Protocol;
using Talrenix.Utilities;
namespace Talrenix.Cfm.Controller
{
    /// <summary>
    /// Class     : SignatureAnalysisController
    /// Purpose   : Signature analysis controller for main settings
    /// Date      : October 07
    /// </summary>
    public class SignatureAnalysisController : ControllerBase
    {
        #region Private Variables
        private NumericUpDown _numVR1 = null;
        private NumericUpDown _numVR2 = null;
        private NumericUpDown _numVR3 = null;
        private NumericUpDown _numCDA = null;
        private Label _lblCDA = null;
        private Button _btnAdvanced = null;
        private ProductId _prodID;
        private Boolean _isUserModified;
        #endregion
        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent"></param>
        public SignatureAnalysisController(Control parent)
            : base(parent)
        {
            // At both ends, each region's range sits one above the previous region's: 1 to 96, 2
            // to 97, 3 to 98.
            _numVR1.Minimum = 1;
            _numVR1.Maximum = 96;
            _numVR2.Minimum = 2;
            _numVR2.Maximum = 97;
            _numVR3.Minimum = 3;
            _numVR3.Maximum = 98;
            // A displayed 0 to 600 is 0 to 6000 stored; LoadValues replaces this minimum on every
            // load.
            _numCDA.Minimum = 0;
            _numCDA.Maximum = 600;
            _numCDA.Increment = 0.1M;

            // Tracking is attached only after the ranges are set, so range adjustments made here
            // do not mark the panel modified.
            DisableEventHandlers(false);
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
            if (disable)
            {
                _numVR1.ValueChanged -= new EventHandler(OnUpDownValueChanged);
                _numVR2.ValueChanged -= new EventHandler(OnUpDownValueChanged);
                _numVR3.ValueChanged -= new EventHandler(OnUpDownValueChanged);
                _numCDA.ValueChanged -= new EventHandler(OnUpDownValueChanged);
            }
            else
            {
                _numVR1.ValueChanged += new EventHandler(OnUpDownValueChanged);
                _numVR2.ValueChanged += new EventHandler(OnUpDownValueChanged);
                _numVR3.ValueChanged += new EventHandler(OnUpDownValueChanged);
                _numCDA.ValueChanged += new EventHandler(OnUpDownValueChanged);
            }
        }
        #endregion
        #region Public Methods
        /// <summary>
        /// To String
        /// <returns></returns>
        public override string ToString()
        {
            return CfmOps.RM.GetString("set_SignatureAnalysis");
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
                SetValue(_numVR1, cs.VRegion1);
                SetValue(_numVR2, cs.VRegion2);
                SetValue(_numVR3, cs.VRegion3);
                // Users allowed a zero CDA limit get minimum 0 and others get 10 (stored 100).
                // Tracking is detached, so a minimum that moves the value is not counted as an
                // edit.
                _numCDA.Minimum = CfmUser.CurrentUser.AllowZeroCdaL ? 0 : 10;
                // Stored tenths are divided by ten, so 125 shows as 12.5.
                SetValue(_numCDA, cs.TolGcdaLimit / 10.0M);
            }
            catch (Exception e)
            { TriggerExceptionThrownException(e); }
            finally
            { DisableEventHandlers(false); }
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
            _btnAdvanced.Tag = "set_SA_Advanced";
        }
        /// <summary>
        /// Update values
        /// </summary>
        /// <param name="cs"></param>
        public override void UpdateValues(IChannelSettings cs)
        {
            try
            {
                cs.VRegion1 = (UInt16)Math.Round(_numVR1.Value);
                cs.VRegion2 = (UInt16)Math.Round(_numVR2.Value);
                cs.VRegion3 = (UInt16)Math.Round(_numVR3.Value);
                // The value is scaled back to tenths and rounded to even at midpoints, so 12.5
                // gives 125 and 12.45 gives 124.5 and then 124. A failure goes to
                // TriggerExceptionThrownException.
                cs.TolGcdaLimit = (UInt32)Math.Round(_numCDA.Value * 10.0M);
            }
            catch (Exception e)
            { TriggerExceptionThrownException(e); }
        }
        #endregion
    }
}
