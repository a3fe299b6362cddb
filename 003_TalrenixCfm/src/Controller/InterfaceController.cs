/*
 * Drives the inputs, outputs and channel-interface panel of a device settings view. Parse takes
 * the per-item child controllers, keys them by 0-based number, and fills three list boxes whose
 * selection moves the matching child control into its panel. LoadValues pushes device settings
 * into the children and into the shared learn controls. GetChanges pulls edits back into a list of
 * ISettings, writing the learn controls onto the output at key 0. A read-and-clear IsUserModified
 * flag is raised by the learn controls' handlers, which are detached while LoadValues writes
 * values, and Parse must run before LoadValues or GetChanges because both index the dictionaries
 * Parse fills.
 */
namespace Talrenix.Cfm.Controller
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Windows.Forms;

    using Talrenix.Cfm.Library;
    using Talrenix.Cfm.Protocol;
    using Talrenix.Utilities;

    public class InterfaceController : ITranslatable
    {
        public IEnumerable<OutputSettingsController> OutputControllers { get { return _outputs.Values; } }
        public IEnumerable<InputSettingsController> InputControllers { get { return _inputs.Values; } }
        public IEnumerable<ChannelInterfaceController> InterfaceControllers { get { return _interfaces.Values; } }
        public Control Control { get { return _parent; } }

        #region Members
        /// <summary>
        /// Keyed by each child's 0-based Number or ChanIndex, while the list boxes show that value
        /// plus one; the selection handlers and LoadValues use list or loop positions as keys, so
        /// they assume the keys run from 0 to Count-1.
        /// </summary>
        readonly Dictionary<int, OutputSettingsController> _outputs = new Dictionary<int, OutputSettingsController>();
        readonly Dictionary<int, InputSettingsController> _inputs = new Dictionary<int, InputSettingsController>();
        readonly Dictionary<ushort, ChannelInterfaceController> _interfaces = new Dictionary<ushort, ChannelInterfaceController>();

        Panel _pnlInputs;
        Panel _pnlOutputs;
        Panel _pnlInterfaces;
        ListBox _lstOutputs;
        ListBox _lstInputs;
        ListBox _lstInterfaces;
        Label _lblLearnTimeout;
        NumericUpDown _numLearnTimeout;
        CheckBox _chkLearnTimeout;
        CheckBox _chkDisableAutoGain;
        CheckBox _chkStop;
        Label _lblLearnFailReset;
        Label _lblLearnAuth;

        ComboBox _cmbLearnFailReset;
        ComboBox _cmbLearnAuth;

        GroupBox _grpInterface;
        GroupBox _grpInputs;
        GroupBox _grpOutputs;
        GroupBox _grpLearn;

        Control _parent;

        int _curInputIndex = 0;
        int _curOutputIndex = 0;
        int _curChannelIndex = 0;
    
        /// <summary>
        /// Supplies ProductID and Registry. ProductID decides the learn option lists and which
        /// learn controls are enabled, and Registry holds the auto-gain setting.
        /// </summary>
        public CfmDeviceModel _model;

        #endregion

        public InterfaceController(Control parent, CfmDeviceModel model)
        {
            // Nothing else in this class assigns the private control fields, and the lines below
            // use them at once, so this call has to come first.
            ReflectionCache.SetFields(this, parent);
            _parent = parent;
            _model = model;

            _cmbLearnFailReset.Tag = TAG_LEARNFAILRESET;
            _cmbLearnAuth.Tag = TAG_LEARNAUTH;

            EnumKeyReader.ModifyStringDisplay(_cmbLearnAuth);
            EnumKeyReader.ModifyStringDisplay(_cmbLearnFailReset);

            // Each product gets its own fail-reset and authorization choices. A ProductID not
            // listed here leaves both combo boxes empty, and GetChanges then skips those two
            // output properties because SelectedItem stays null.
            switch (model.ProductID)
            {
                case ProductId.CFM4103:
                    _cmbLearnFailReset.Items.Add(LearnFailResetMethods.None);
                    _cmbLearnFailReset.Items.Add(LearnFailResetMethods.Keypad);
                    _cmbLearnFailReset.Items.Add(LearnFailResetMethods.Password);
                    _cmbLearnFailReset.Items.Add(LearnFailResetMethods.Input1);
                    _cmbLearnFailReset.Items.Add(LearnFailResetMethods.Input2);
                    _cmbLearnAuth.Items.Add(LearnAuth.None);
                    _cmbLearnAuth.Items.Add(LearnAuth.Password);
                    _cmbLearnAuth.Items.Add(LearnAuth.PC);
                    _cmbLearnAuth.Items.Add(LearnAuth.Input1);
                    _cmbLearnAuth.Items.Add(LearnAuth.Input2);
                    break;
                case ProductId.CFM4203:
                    _cmbLearnFailReset.Items.Add(LearnFailResetMethods.None);
                    _cmbLearnFailReset.Items.Add(LearnFailResetMethods.Keypad);
                    _cmbLearnFailReset.Items.Add(LearnFailResetMethods.Password);
                    _cmbLearnFailReset.Items.Add(LearnFailResetMethods.Input1);
                    _cmbLearnFailReset.Items.Add(LearnFailResetMethods.Input2);
                    _cmbLearnFailReset.Items.Add(LearnFailResetMethods.Input3);
                    _cmbLearnFailReset.Items.Add(LearnFailResetMethods.Input4);
                    _cmbLearnFailReset.Items.Add(LearnFailResetMethods.Input5);
                    _cmbLearnFailReset.Items.Add(LearnFailResetMethods.Input6);
                    _cmbLearnAuth.Items.Add(LearnAuth.None);
                    _cmbLearnAuth.Items.Add(LearnAuth.Password);
                    _cmbLearnAuth.Items.Add(LearnAuth.PC);
                    _cmbLearnAuth.Items.Add(LearnAuth.Input1);
                    _cmbLearnAuth.Items.Add(LearnAuth.Input2);
                    _cmbLearnAuth.Items.Add(LearnAuth.Input3);
                    _cmbLearnAuth.Items.Add(LearnAuth.Input4);
                    _cmbLearnAuth.Items.Add(LearnAuth.Input5);
                    _cmbLearnAuth.Items.Add(LearnAuth.Input6);
                    break;
                case ProductId.CFM2203:
                case ProductId.CFM22S3:
                    _cmbLearnFailReset.Items.Add(LearnFailResetMethods.None);
                    _cmbLearnFailReset.Items.Add(LearnFailResetMethods.Input1);
                    _cmbLearnFailReset.Items.Add(LearnFailResetMethods.Input2);
                    _cmbLearnFailReset.Items.Add(LearnFailResetMethods.Input3);
                    _cmbLearnFailReset.Items.Add(LearnFailResetMethods.Input4);
                    _cmbLearnAuth.Items.Add(LearnAuth.None);
                    break;
                case ProductId.CFM2103v1:
                case ProductId.CFM21S3:
                    _cmbLearnFailReset.Items.Add(LearnFailResetMethods.None);
                    _cmbLearnFailReset.Items.Add(LearnFailResetMethods.Input1);
                    _cmbLearnFailReset.Items.Add(LearnFailResetMethods.Input2);
                    _cmbLearnFailReset.Items.Add(LearnFailResetMethods.Input3);
                    _cmbLearnAuth.Items.Add(LearnAuth.None);
                    break;
                case ProductId.CFM2103:
                    _cmbLearnFailReset.Items.Add(LearnFailResetMethods.None);
                    _cmbLearnFailReset.Items.Add(LearnFailResetMethods.Input1);
                    _cmbLearnFailReset.Items.Add(LearnFailResetMethods.Input2);
                    _cmbLearnAuth.Items.Add(LearnAuth.None);
                    break;
            }

           
            // The list boxes are wired once here, and choosing an entry re-parents the matching
            // child control into its panel; the learn-control handlers are wired separately
            // through DisableEventHandlers.
            _lstInputs.SelectedIndexChanged += OnSelectedInputChanged;
            _lstOutputs.SelectedIndexChanged += OnSelectedOutputChanged;
            _lstInterfaces.SelectedIndexChanged += OnSelectedInterfacesChanged;
            // The dictionaries are still empty at this point, so only this controller's own
            // captions are set; children added later by Parse get nothing from this call.
            Translate(CfmOps.RM, ResourceManager.CultureInfo);
        }

        /// <summary>
        /// Returns child controls in the order outputs, inputs, channel interfaces. The array is
        /// sized to the three dictionary counts, so every slot is filled.
        /// </summary>
        public IList<Control> GetControls()
        {
            Control[] controls = new Control[_outputs.Count + _inputs.Count + _interfaces.Count];
            int index = 0;
            foreach (OutputSettingsController os in _outputs.Values)
                controls[index++] = os.Control;
            foreach (InputSettingsController os in _inputs.Values)
                controls[index++] = os.Control;
            foreach (ChannelInterfaceController os in _interfaces.Values)
                controls[index++] = os.Control;
            return controls;
        }

        #region Construction
        /// <summary>
        /// SelectedIndex is -1 when nothing is selected, and the cast to ushort turns it into
        /// 65535. That value fails the Count check unless more than 65535 interfaces are loaded,
        /// but _curChannelIndex still takes 65535 before the check.
        /// </summary>
        void OnSelectedInterfacesChanged(object sender, EventArgs e)
        {
            ushort curIndex = (ushort)_lstInterfaces.SelectedIndex;
            _curChannelIndex = curIndex;
            if (curIndex < _interfaces.Count)
            {
                Control cntrl = _interfaces[curIndex].Control;
                cntrl.Parent = _pnlInterfaces;
                cntrl.BringToFront();
            }
        }

        void OnSelectedOutputChanged(object sender, EventArgs e)
        {
            // A selection of -1 (nothing selected) is ignored; a key missing from the dictionary
            // throws.
            int curIndex = _lstOutputs.SelectedIndex;
            if (curIndex < 0)
                return;
            _curOutputIndex = curIndex;
            Control cntrl = _outputs[curIndex].Control;
            cntrl.Parent = _pnlOutputs;
            cntrl.BringToFront();
        }

        void OnSelectedInputChanged(object sender, EventArgs e)
        {
            int curIndex = _lstInputs.SelectedIndex;
            if (curIndex < 0)
                return;
            _curInputIndex = curIndex;
            Control cntrl = _inputs[curIndex].Control;
            cntrl.Parent = _pnlInputs;
            cntrl.BringToFront();
        }

        /// <summary>
        /// Rebuilds all three lists and dictionaries from scratch, dropping any earlier children.
        /// Two items with the same Number overwrite each other in the dictionary but still add two
        /// list entries.
        /// </summary>
        public void Parse(IList<InputSettingsController> inputs, IList<OutputSettingsController> outputs, IList<ChannelInterfaceController> channels)
        {
            _lstOutputs.Items.Clear();
            _outputs.Clear();
            foreach (OutputSettingsController os in outputs)
            {
                // Displayed 1-based (Number 0 appears as 1) but stored under the 0-based Number.
                _lstOutputs.Items.Add(os.Number + 1);
                _outputs[os.Number] = os;
                os.RemoveExcessChannels(channels.Count);
            }

            _lstInputs.Items.Clear();
            _inputs.Clear();
            foreach (InputSettingsController os in inputs)
            {
                // Inputs and channels are docked to fill their panel here; output controls keep
                // whatever Dock they already had.
                os.Control.Dock = DockStyle.Fill;
                _lstInputs.Items.Add((os.Number + 1));
                _inputs[os.Number] = os;
                os.RemoveExcessChannels(channels.Count);
            }

            _lstInterfaces.Items.Clear();
            _interfaces.Clear();
            foreach (ChannelInterfaceController os in channels)
            {
                os.Control.Dock = DockStyle.Fill;
                _lstInterfaces.Items.Add((os.ChanIndex + 1));
                _interfaces[os.ChanIndex] = os;
            }

            // For these products the stop-after-learn, fail-reset and authorization controls are
            // disabled, and any other ProductID enables them. The learn timeout and auto-gain
            // controls are left enabled in both cases.
            bool isFixed =
                _model.ProductID == ProductId.CFM2203
                || _model.ProductID == ProductId.CFM22S3
                || _model.ProductID == ProductId.CFM21S3
                || _model.ProductID == ProductId.CFM2103v1
                || _model.ProductID == ProductId.CFM2103;
            _chkStop.Enabled = !isFixed;
            _cmbLearnFailReset.Enabled = !isFixed;
            _cmbLearnAuth.Enabled = !isFixed;
            _lblLearnFailReset.Enabled = !isFixed;
            _lblLearnAuth.Enabled = !isFixed;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Reading the getter clears the flag, so two reads in a row return true and then false;
        /// callers must keep the first result.
        /// </summary>
        public bool IsUserModified
        {
            get
            {
                var flag = _isUserModified;
                _isUserModified = false;
                return flag;
            }
            set
            {
                _isUserModified = value;
            }
        }
        #endregion

        #region Events
        void OnCheckedChanged(object sender, EventArgs e)
        {
            IsUserModified = true;
        }

        void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            IsUserModified = true;
        }

        void OnUpDownValueChanged(object sender, EventArgs e)
        {
            IsUserModified = true;
        }

        /// <summary>
        /// Passing true detaches the handlers that raise IsUserModified, and false attaches them.
        /// Nothing else attaches them, so learn-control edits only raise the flag after the first
        /// LoadValues.
        /// </summary>
        void DisableEventHandlers(bool disable = true)
        {
            if (disable)
            {
                _chkLearnTimeout.CheckedChanged -= OnCheckedChanged;
                _chkDisableAutoGain.CheckedChanged -= OnCheckedChanged;
                _chkStop.CheckedChanged -= OnCheckedChanged;
                _cmbLearnFailReset.SelectedIndexChanged -= OnSelectedIndexChanged;
                _cmbLearnAuth.SelectedIndexChanged -= OnSelectedIndexChanged;
            }
            else
            {
                _chkLearnTimeout.CheckedChanged += OnCheckedChanged;
                _chkDisableAutoGain.CheckedChanged += OnCheckedChanged;
                _chkStop.CheckedChanged += OnCheckedChanged;
                _cmbLearnFailReset.SelectedIndexChanged += OnSelectedIndexChanged;
                _cmbLearnAuth.SelectedIndexChanged += OnSelectedIndexChanged;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Appends only what changed, in the order channel interfaces, inputs, outputs, and
        /// isModifiedByFile forces every part in. UpdateValues runs on each child first so
        /// HasChanges reflects the current UI.
        /// </summary>
        public void GetChanges(IList<ISettings> list, bool isModifiedByFile)
        {
            foreach (var v in _interfaces.Values)
            {
                v.UpdateValues();
                if (isModifiedByFile || v.HasChanges)
                    list.Add(v.Settings);
            }

            bool inputAdded = false;
            foreach (var v in _inputs.Values)
            {
                v.UpdateValues();
                if (isModifiedByFile || v.HasChanges)
                    inputAdded = true;
            }
            // Inputs are reported once, as the Settings of the controller under key 0, however
            // many inputs changed; a missing key 0 makes the dictionary throw
            // KeyNotFoundException.
            if (inputAdded)
                list.Add(_inputs[0].Settings);


            bool outputAdded = false;
            foreach (var v in _outputs.Values)
            {
                v.UpdateValues();
                if (isModifiedByFile || v.HasChanges)
                    outputAdded = true;
            }
            // _outputs[0] is read on every call, even when nothing changed. The learn controls are
            // written onto it before Modified is tested below. It then goes into the list once if
            // any output changed, if the file forced it, or if Modified is set.
            IOutputSettings curOutput = _outputs[0].Settings;
            curOutput.LearnTimeout = (ushort)_numLearnTimeout.Value;
            curOutput.LearnTimeoutEnable = _chkLearnTimeout.Checked ? DeviceFlags.LearnTimeoutEnable : DeviceFlags.None;
            curOutput.StopAfterLearn = _chkStop.Checked;
            // A null selection, such as from an empty product list or a value that matched no item
            // on load, leaves the stored value unchanged.
            if (_cmbLearnAuth.SelectedItem != null)
                curOutput.LearnAuthorization = (LearnAuth)_cmbLearnAuth.SelectedItem;
            if (_cmbLearnFailReset.SelectedItem != null)
                curOutput.LearnFailResetMethod = (LearnFailResetMethods)_cmbLearnFailReset.SelectedItem;

            if (isModifiedByFile || curOutput.Modified)
                outputAdded = true;
            if (outputAdded)
                list.Add(curOutput);

            // Auto-gain belongs to no settings object; it goes straight to the model's registry on
            // every call, whether changed or not.
            _model.Registry.IsAutoGainDisabled = _chkDisableAutoGain.Checked;
        }

        /// <summary>
        /// Loads inputs, then outputs together with the shared learn controls, then channels; null
        /// inputs or outputs fall back to the defaults.
        /// </summary>
        public void LoadValues(IInputSettings inputs, IOutputSettings outputs, IList<IInterfaceSettings> channels)
        {
            if (inputs == null)
                inputs = InputSettings.Default;
            int inputCount = 0;
            // With a response header, the reported count is used unclamped, so _inputs must hold
            // every key below it. Otherwise the first eight input types are scanned for 0x0F, and
            // its position becomes the count, capped at the loaded inputs. For example, with 0x0F
            // at position 3 and five inputs, three inputs are loaded.
            if (inputs.Response != null && inputs.Response.Header != null)
                inputCount = inputs.InputCount;
            else
                for (int i = 0; i < 8; i++)
                    if (Convert.ToByte(inputs.GetInputType(i)) == 0x0F)
                    {
                        inputCount = Math.Min(i, _inputs.Count);
                        break;
                    }
            // A marker at position 0, no marker among the first eight, or a reported count of zero
            // all land here and load every controller in _inputs.
            if (inputCount == 0)
                inputCount = _inputs.Count;
            // Every input controller receives the same whole settings object. Its user-modified
            // flag is then cleared so the load itself does not count as an edit.
            for (int i = 0; i < inputCount; i++)
            {
                _inputs[i].LoadValues(inputs);
                _inputs[i].IsUserModified = false;
            }

            if (outputs == null)
                outputs = OutputSettings.Default;
            // Same counting rule as for inputs, using output modes instead of input types.
            int outputCount = 0;
            if (outputs.Response != null && outputs.Response.Header != null)
                outputCount = outputs.OutputCount;
            else
                for (int i = 0; i < 8; i++)
                    if (Convert.ToByte(outputs.GetOutputMode(i)) == 0x0F)
                    {
                        outputCount = Math.Min(i, _outputs.Count);
                        break;
                    }
            if (outputCount == 0)
                outputCount = _outputs.Count;
            for (int i = 0; i < outputCount; i++)
            {
                _outputs[i].LoadValues(outputs);
                _outputs[i].IsUserModified = false;
            }

            // Handlers are detached so setting these controls does not raise IsUserModified. An
            // exception silently stops the remaining assignments, and the finally block reattaches
            // the handlers either way.
            try
            {
                IsUserModified = false;
                DisableEventHandlers(true);
                SetValue(_numLearnTimeout, outputs.LearnTimeout);

                _chkLearnTimeout.Checked = (outputs.LearnTimeoutEnable & DeviceFlags.LearnTimeoutEnable) == DeviceFlags.LearnTimeoutEnable;
                _chkStop.Checked = outputs.StopAfterLearn;
                _cmbLearnAuth.SelectedItem = outputs.LearnAuthorization;
                _cmbLearnFailReset.SelectedItem = outputs.LearnFailResetMethod;
                _chkDisableAutoGain.Checked = _model.Registry.IsAutoGainDisabled;
            }
            catch
            {
            }
            finally
            {
                DisableEventHandlers(false);
            }

            // Channels are matched by position in the list, not by ChanIndex. A null entry is
            // skipped but still uses up its position, and entries beyond the loaded interfaces are
            // ignored.
            if (channels != null)
            {
                int j = 0;
                foreach (var v in channels)
                {
                    if (v != null && j < _interfaces.Count)
                    {
                        _interfaces[(ushort)j].LoadValues(v);
                        _interfaces[(ushort)j].IsUserModified = false;
                        // The incoming settings also have their modified state cleared, so they
                        // start unmodified after the load.
                        v.ResetModified();
                    }
                    j++;
                }
            }
        }

        /// <summary>
        /// Clamps into the control's range, because NumericUpDown throws
        /// ArgumentOutOfRangeException for a value outside Minimum to Maximum; with Maximum 600, a
        /// value of 1000 shows as 600.
        /// </summary>
        public static void SetValue(NumericUpDown numericCtrl, decimal value)
        {
            if (value > numericCtrl.Maximum)
                numericCtrl.Value = numericCtrl.Maximum;
            else if (value < numericCtrl.Minimum)
                numericCtrl.Value = numericCtrl.Minimum;
            else
                numericCtrl.Value = value;
        }

        /// <summary>
        /// Keeps only the entry at chanIndex in the interface list box, selecting it first so its
        /// control is shown. Only list entries are removed; _interfaces and the child controls
        /// stay, so GetChanges still reports every channel.
        /// </summary>
        public void RemoveChannels(int chanIndex)
        {
            _lstInterfaces.SelectedIndex = chanIndex;

            // Walking from the end keeps the positions of unvisited entries stable. With four
            // entries and chanIndex 2, positions 3, 1 and 0 are removed, and the kept entry ends
            // at position 0.
            for (int i = _lstInterfaces.Items.Count - 1; i >= 0; --i)
            {
                if (i == chanIndex)
                    continue;

                _lstInterfaces.Items.RemoveAt(i);
            }
        }

        /// <summary>
        /// Sets this controller's captions from resource keys, then passes the same resources and
        /// culture to every child; culture is not used for the captions here.
        /// </summary>
        public void Translate(ResourceManager resources, CultureInfo culture)
        {
            _grpInputs.Text = resources.GetString("IO_IS_Title");
            _grpInterface.Text = resources.GetString("IO_CI_Title");
            _grpOutputs.Text = resources.GetString("IO_OS_Title");
            _chkStop.Text = resources.GetString("IO_StopAfterLearn");
            _lblLearnAuth.Text = resources.GetString("set_LP_LearnAuth");
            _lblLearnFailReset.Text = resources.GetString("set_LP_LearnFailReset");
            _grpLearn.Text = resources.GetString("IO_OutputModeLearnOutput");
            _lblLearnTimeout.Text = resources.GetString("IO_LearnTimeout");
            _chkLearnTimeout.Text = resources.GetString("IO_LearnTimeoutEnable");
            _chkDisableAutoGain.Text = resources.GetString("IO_DisableAutoGain");

            foreach (var v in _inputs.Values)
                v.Translate(resources, culture);
            foreach (var v in _outputs.Values)
                v.Translate(resources, culture);
            foreach (var v in _interfaces.Values)
                v.Translate(resources, culture);
        }
        #endregion

        /// <summary>
        /// Selects the first entry in each non-empty list so that, through the selection handlers,
        /// its control is placed in the panel.
        /// </summary>
        public void OnFontsChanged()
        {
            if (_lstInputs.Items.Count > 0)
                _lstInputs.SelectedIndex = 0;
            if (_lstOutputs.Items.Count > 0)
                _lstOutputs.SelectedIndex = 0;
            if (_lstInterfaces.Items.Count > 0)
                _lstInterfaces.SelectedIndex = 0;
        }

        #region Private
        /// <summary>
        /// Stored in the combo boxes' Tag by the constructor.
        /// </summary>
        private const string TAG_LEARNFAILRESET = "LearnFailReset";
        private const string TAG_LEARNAUTH = "LearnAuth";

        /// <summary>
        /// Backing field for IsUserModified; set by the learn-control handlers and cleared by
        /// LoadValues and by every read.
        /// </summary>
        private bool _isUserModified = false;
        #endregion
    }
}
