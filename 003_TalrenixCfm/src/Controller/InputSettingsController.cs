using System;
using System.Globalization;
using System.Windows.Forms;
using Talrenix.Cfm.Library;
using Talrenix.Cfm.Protocol;
using Talrenix.Utilities;

namespace Talrenix.Cfm.Controller
{
    /// <summary>
    /// GUI controller for CFM input settings.
    /// </summary>
    /// <seealso cref="Talrenix.Utilities.ITranslatable" />
    public class InputSettingsController : ITranslatable
    {
        private ComboBox _cmbAssignedChannel;
        private ComboBox _cmbInputType;
        private ComboBox _cmbInputEdge;
        private Label _lblAssignedChannel;
        private Label _lblInputType;
        private Label _lblInputEdge;
        private Control _parent;
        private Int32 _number;
        private IInputSettings _is;
        private const String TAG_INPUTTYPE = "InputType";

        private InterfaceController _infc = null; // owning interface
        private Boolean _isUserModified;


        /// <summary>
        /// Not used by any of the code here.
        /// </summary>
        private Talrenix.Cfm.Protocol.InputType _lastTypeSel;

        /// <summary>
        /// Gets the input number.
        /// </summary>
        /// <value>The input number.</value>
        public Int32 Number
        {
            get { return _number; }
        }

        /// <summary>
        /// Gets the control.
        /// </summary>
        /// <value>The control.</value>
        public Control Control
        {
            get { return _parent; }
        }

        /// <summary>
        /// Gets the settings.
        /// </summary>
        /// <value>The settings.</value>
        public IInputSettings Settings
        {
            get { return _is; }
        }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
        public override String ToString()
        {
            return CfmOps.RM.GetString("IO_IS_Title");
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is user modified.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is user modified; otherwise, <c>false</c>.
        /// </value>
        public Boolean IsUserModified
        {
            get { var wasModified = _isUserModified; _isUserModified = false; return wasModified; }
            set { _isUserModified = value; }
        }

        private void OnSelectedIndexChanged(Object sender, EventArgs e)
        {
            IsUserModified = true;
        }

        private void OnUpDownValueChanged(Object sender, EventArgs e)
        {
            IsUserModified = true;
        }

        private void DisableEventHandlers(Boolean disable = true)
        {
            if (disable)
            {
                _cmbAssignedChannel.SelectedIndexChanged -= this.OnSelectedIndexChanged;
                _cmbInputType.SelectedIndexChanged -= this.OnSelectedIndexChanged;
                _cmbInputEdge.SelectedIndexChanged -= this.OnSelectedIndexChanged;
            }
            else
            {
                _cmbAssignedChannel.SelectedIndexChanged += this.OnSelectedIndexChanged;
                _cmbInputType.SelectedIndexChanged += this.OnSelectedIndexChanged;
                _cmbInputEdge.SelectedIndexChanged += this.OnSelectedIndexChanged;
            }
        }

        /// <summary>
        /// Trims the channel list to the number of active channels, as the output controller does.
        /// Counts other than 1, 2 or 3 leave the list unchanged.
        /// </summary>
        internal void RemoveExcessChannels(Int32 activeChannels)
        {
            if (activeChannels == 1)
            {
                _cmbAssignedChannel.Items.Remove(AssignedChannel.Channel2);
                _cmbAssignedChannel.Items.Remove(AssignedChannel.Channel3);
                _cmbAssignedChannel.Items.Remove(AssignedChannel.Channel4);
                _cmbAssignedChannel.Items.Remove(AssignedChannel.AllChannels);
            }
            else if (activeChannels == 2)
            {
                _cmbAssignedChannel.Items.Remove(AssignedChannel.Channel3);
                _cmbAssignedChannel.Items.Remove(AssignedChannel.Channel4);
            }
            else if (activeChannels == 3)
            {
                _cmbAssignedChannel.Items.Remove(AssignedChannel.Channel4);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InputSettingsController"/> class.
        /// </summary>
        /// <param name="parent">The parent.</param>
        /// <param name="infc">The current interface object.</param>
        /// <param name="number">The number.</param>
        public InputSettingsController(Control parent, InterfaceController infc, Int32 number, CfmDeviceModel model)
        {
            ReflectionCache.SetFields(this, parent);

            _parent = parent;
            _number = number;
            _infc = infc;

            EnumKeyReader.AddComboEnumItems(_cmbAssignedChannel, typeof(AssignedChannel));
            EnumKeyReader.AddComboEnumItems(_cmbInputType, typeof(InputType));
            EnumKeyReader.AddComboEnumItems(_cmbInputEdge, typeof(InputEdge));

            // The input type options are taken from the device settings and from the first channel
            // only. If either settings object is null, Home and the sequence types stay available.
            var devSet = model.Memory.DeviceSettings;
            var ch = model.Channels[0];
            var chSet = ch.Memory.ChannelSettings;
            if (devSet != null && chSet != null)
            {
                // Home, Sequence1 and Sequence2 remain only when the device supports
                // multi-reference and channel 0 is in MultiRefRandom mode.
                if ((devSet.MultiRefSupport > 0 && chSet.MultiRefMode != MultiReferenceMode.MultiRefRandom) || devSet.MultiRefSupport == 0)
                {
                    _cmbInputType.Items.Remove(InputType.Home);
                    _cmbInputType.Items.Remove(InputType.Sequence1);
                    _cmbInputType.Items.Remove(InputType.Sequence2);
                }
            }

            // FailReset is always removed from the list, so it cannot be offered for selection.
            _cmbInputType.Items.Remove(InputType.FailReset);

            _cmbInputType.Tag = TAG_INPUTTYPE;

            // Make sure strings reflect current language
            Translate(CfmOps.RM, ResourceManager.CultureInfo);

            // Handlers are attached only after the lists are trimmed and translated, so those
            // setup steps never mark the panel as modified.
            DisableEventHandlers(false);
        }

        /// <summary>
        /// Loads the values.
        /// </summary>
        /// <param name="ins">The input settings.</param>
        public void LoadValues(IInputSettings ins)
        {
            // Marshals the call to the UI thread. Invoke blocks the caller until the load has
            // finished.
            if (_parent.InvokeRequired)
            {
                _parent.Invoke(new Action<InputSettings>(LoadValues), ins);
                return;
            }

            try
            {
                // Handlers are detached so that loaded values do not set IsUserModified. Errors
                // are swallowed, and the handlers are reattached in finally.
                DisableEventHandlers(true);

                _is = ins;

                // If the stored value is not in the list, for example a removed input type, the
                // selection stays as it was.
                _cmbAssignedChannel.SelectedItem = ins.GetInputChanAssign(_number);
                _cmbInputType.SelectedItem = ins.GetInputType(_number);
                _cmbInputEdge.SelectedItem = ins.GetInputEdge(_number);
            }
            catch { }
            finally
            {
                DisableEventHandlers(false);
            }
        }

        /// <summary>
        /// Updates the values.
        /// </summary>
        public void UpdateValues()
        {
            // Only combos with a selection are written back. Any exception is swallowed, so a
            // partial write is possible.
            try
            {
                if (_cmbAssignedChannel.SelectedItem != null)
                    _is.SetInputChanAssign(_number, (AssignedChannel)_cmbAssignedChannel.SelectedItem);
                if (_cmbInputType.SelectedItem != null)
                    _is.SetInputType(_number, (InputType)_cmbInputType.SelectedItem);
                if (_cmbInputEdge.SelectedItem != null)
                    _is.SetInputEdge(_number, (InputEdge)_cmbInputEdge.SelectedItem);
            }
            catch { }
        }

        /// <summary>
        /// Sets the value.
        /// </summary>
        /// <param name="numericCtrl">The numeric control.</param>
        /// <param name="value">The value.</param>
        public static void SetValue(NumericUpDown numericCtrl, Decimal value)
        {
            // Clamps to the control's range, since assigning an out-of-range Value throws.
            if (value > numericCtrl.Maximum)
                numericCtrl.Value = numericCtrl.Maximum;
            else if (value < numericCtrl.Minimum)
                numericCtrl.Value = numericCtrl.Minimum;
            else
                numericCtrl.Value = value;
        }

        /// <summary>
        /// Gets a value indicating whether this instance has changes.
        /// </summary>
        /// <value><c>true</c> if this instance has changes; otherwise, <c>false</c>.</value>
        public Boolean HasChanges
        {
            get { return _is.Modified; }
        }

        /// <summary>
        /// Translates the control text using the specified resource manager and culture.
        /// </summary>
        /// <param name="resources">The resource manager.</param>
        /// <param name="culture">The culture.</param>
        public void Translate(ResourceManager resources, CultureInfo culture)
        {
            // Only the first key is looked up with the given culture; the remaining keys use the
            // default lookup.
            _lblAssignedChannel.Text = resources.GetString("IO_IS_AssignedChannel", culture);
            _lblInputEdge.Text = resources.GetString("IO_IS_InputEdge");
            _lblInputType.Text = resources.GetString("IO_IS_InputType");
        }
    }
}
