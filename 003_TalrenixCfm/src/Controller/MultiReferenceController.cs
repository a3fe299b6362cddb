using System;
using System.Resources;
using System.Windows.Forms;

using Talrenix.Cfm.Library;
using Talrenix.Cfm.Protocol;
using Talrenix.Utilities;
namespace Talrenix.Cfm.Controller
{
    /// <summary>
    /// Class     : MultiReferenceController
    /// Purpose   : Controller for multi-reference cycles
    /// Date      : October 07
    /// </summary>
    public class MultiReferenceController : ControllerBase
    {
        #region Public Variables
        /// <summary>
        /// Number of reference material (R1) cycles.
        /// </summary>
        public ushort NumberRefChannels { get; set; }

        /// <summary>
        /// The multi-reference mode: auto or manual.
        /// </summary>
        public MultiReferenceMode MultiRefMode { get; set; }
        #endregion
        #region Private Variables
        private Label _lblMode = null;
        private Label _lblCycles = null;
        private NumericUpDown _numCycles = null;
        private ComboBox _cbMode = null;
        private int _channelID;
        private Boolean _isUserModified;
        /// <summary>
        /// Records whether tracking is detached, so that explicit calls to OnSelectedIndexChanged
        /// while loading do not mark the page as modified.
        /// </summary>
        private bool _evntHndlrsDisabled;
        #endregion
        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent"></param>
        public MultiReferenceController(Control parent)
            : base(parent)
        {
            // A cycle count of 1 corresponds to multi-reference being disabled; see
            // OnUpDownValueChanged.
            _numCycles.Minimum = 1;
            _numCycles.Maximum = 4;

            // Show our available modes of calculations.
            EnumKeyReader.AddComboEnumItems(_cbMode, typeof(MultiReferenceMode));

            DisableEventHandlers(false);
        }
        #endregion
        #region Public Methods
        /// <summary>
        /// Is user modified
        /// </summary>
        public Boolean IsUserModified
        {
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
        /// Mode changes mark the page as modified unless tracking is detached.
        /// </summary>
        private void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_evntHndlrsDisabled)
            {
                IsUserModified = true;
            }
        }
        /// <summary>
        /// On up down value changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnUpDownValueChanged(object sender, EventArgs e)
        {
            NumericUpDown num = sender as NumericUpDown;

            if (num != null)
            {
                IsUserModified = true;

                // Check for "weird" values; such as a cycle count greater than 1 that is not 
                // in auto mode. We need to force an auto mode or disable it entirely for 
                // greater control and sanity checking.
                if (num.Value > 1 && (MultiReferenceMode)_cbMode.SelectedItem == MultiReferenceMode.MultiRefDisabled)
                {
                    _cbMode.SelectedItem = MultiReferenceMode.MultiRefAuto;
                }
                else if (num.Value == 1)
                {
                    // A single cycle always forces the disabled mode, whichever mode was chosen
                    // before.
                    _cbMode.SelectedItem = MultiReferenceMode.MultiRefDisabled;
                }
            }

        }

        /// <summary>
        /// Disable event handlers
        /// </summary>
        /// <param name="disable"></param>
        private void DisableEventHandlers(bool disable = true)
        {
            if (disable)
            {
                _numCycles.ValueChanged -= new EventHandler(OnUpDownValueChanged);
                _cbMode.SelectedIndexChanged -= new EventHandler(OnSelectedIndexChanged);
            }
            else
            {
                _numCycles.ValueChanged += new EventHandler(OnUpDownValueChanged);
                _cbMode.SelectedIndexChanged += new EventHandler(OnSelectedIndexChanged);
            }

            // The flag is set after the handlers change, so it always matches whether they are
            // attached.
            _evntHndlrsDisabled = disable;
        }
        #endregion
        /// To String
        /// <returns></returns>
        public override string ToString()
        {
            return CfmOps.RM.GetString("set_MultiReference");
        }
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
            _lblCycles.Tag = "set_MC_Cycles";
            _lblMode.Tag = "set_MI_Mode";
        }
        /// <summary>
        /// Load values
        /// </summary>
        /// <param name="cs"></param>
        public override void LoadValues(IChannelSettings cs)
        {
            try
            {
                DisableEventHandlers(true);
                // Stores a zero-based channel index, taken from the one-based channel number in
                // the settings.
                _channelID = cs.Channel - 1;

                SetValue(_numCycles, cs.MultiRefChannels);

                // Loads the device mode as it is, without passing it through the cycle/mode rule,
                // so a stored pairing that does not match stays as loaded.
                _cbMode.SelectedItem = cs.MultiRefMode;
                // This call does nothing while tracking is detached, so loading never sets the
                // modified flag.
                OnSelectedIndexChanged(_cbMode, null);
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
                // The field has no decimal places, so this cast drops nothing in practice.
                cs.MultiRefChannels = (ushort)_numCycles.Value;

                // Set mode on non-sentinel value.
                if (_cbMode.SelectedItem != null)
                {
                    cs.MultiRefMode = (MultiReferenceMode)_cbMode.SelectedItem;
                }

                // The accepted values are copied to public properties for readers outside this
                // page.
                NumberRefChannels = cs.MultiRefChannels;
                MultiRefMode = cs.MultiRefMode;
            }
            catch (Exception e)
            { TriggerExceptionThrownException(e); }
        }
        #endregion
    }
}
