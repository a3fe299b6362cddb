/*
 * Binds one channel's interface settings to WinForms controls on a parent control: the external
 * trigger timeout, the consecutive gross and sigma fail counts and the gross reset method. The
 * constructor sets control ranges, fills the reset-method combo boxes for the device's product,
 * attaches change handlers and translates labels. LoadValues copies an IInterfaceSettings object
 * into the controls with handlers detached, and UpdateValues writes the controls back into that
 * same object, so LoadValues must run before UpdateValues or HasChanges. The handlers set a
 * read-and-clear IsUserModified flag.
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
    /// Implements ITranslatable through Translate, which the constructor also calls once with
    /// CfmOps.RM.
    /// </summary>
    public class ChannelInterfaceController : ITranslatable
    {

        Label _lblResetMethodG;
        ComboBox _cbResetMethodG;
        Label _lblExternalTimeout;
        NumericUpDown _numExternalTimeout;
        NumericUpDown _numSigmaFail;
        NumericUpDown _numGross;
        Label _lblGross;
        Label _lblGrossUnits;
        Label _lblConsecFails;
        Label _lblResetMethodS;
        ComboBox _cbResetMethodS;
        Label _lblSigmaFail;
        Label _lblSigmaUnits;

        readonly UInt16 _chanIndex;
        readonly Control _parent;
        readonly CfmDeviceModel _model;
        const string TAG_FAILRESET = "FailReset";
        InterfaceController _infc;
        IInterfaceSettings _inf;
        /// <summary>
        /// Set by the change handlers and cleared whenever IsUserModified is read.
        /// </summary>
        bool _isUserModified;

        public Control Control
        {
            get { return _parent; }
        }

        public UInt16 ChanIndex
        {
            get { return _chanIndex; }
        }

        public IInterfaceSettings Settings
        {
            get { return _inf; }
        }

        public override string ToString()
        {
            // Returns the localized title text from CfmOps.RM.
            return  CfmOps.RM.GetString("IO_CI_Title");
        }

        public ChannelInterfaceController(Control parent, InterfaceController infc, UInt16 chanIndex, CfmDeviceModel model)
        {
            // Must run first: the control fields are assigned nowhere else in this class, so the
            // range settings below depend on this call having filled them from parent.
            ReflectionCache.SetFields(this, parent);
            _parent = parent;
            _chanIndex = chanIndex;
            _model = model;
            _infc = infc;

            // These ranges also bound SetValue, which clamps loaded settings into them; a stored
            // timeout of 6000 shows as 5000, and UpdateValues would then write 5000 back.
            _numExternalTimeout.Minimum = 50;
            _numExternalTimeout.Maximum = 5000;

            _numGross.Minimum = 1;
            _numGross.Maximum = 5;

            _numSigmaFail.Minimum = 1;
            _numSigmaFail.Maximum = 10;

            // Gross Reset Methods
            EnumKeyReader.ModifyStringDisplay(_cbResetMethodG);
            _cbResetMethodG.Enabled = true;
            _cbResetMethodG.Tag = TAG_FAILRESET;

            // Each product gets its own list; a product not matched here leaves the gross combo
            // box with no items.
            switch (model.ProductID)
            {
                case ProductId.CFM4103:
                    _cbResetMethodG.Items.Add(ResetMethods.None);
                    _cbResetMethodG.Items.Add(ResetMethods.Keypad);
                    _cbResetMethodG.Items.Add(ResetMethods.Password);
                    _cbResetMethodG.Items.Add(ResetMethods.Input1);
                    _cbResetMethodG.Items.Add(ResetMethods.Input2);
                    // QPMLink is offered only when the device memory reports QPMLinkSupport
                    // greater than zero.
                    if (model.Memory.DeviceSettings.QPMLinkSupport > 0)
                    {
                        _cbResetMethodG.Items.Add(ResetMethods.QPMLink);
                    }
                    break;

                case ProductId.CFM4203:
                    _cbResetMethodG.Items.Add(ResetMethods.None);
                    _cbResetMethodG.Items.Add(ResetMethods.Keypad);
                    _cbResetMethodG.Items.Add(ResetMethods.Password);
                    _cbResetMethodG.Items.Add(ResetMethods.Input1);
                    _cbResetMethodG.Items.Add(ResetMethods.Input2);
                    _cbResetMethodG.Items.Add(ResetMethods.Input3);
                    _cbResetMethodG.Items.Add(ResetMethods.Input4);
                    _cbResetMethodG.Items.Add(ResetMethods.Input5);
                    _cbResetMethodG.Items.Add(ResetMethods.Input6);
                    break;

                case ProductId.CFM2203:
                case ProductId.CFM22S3:
                    _cbResetMethodG.Items.Add(ResetMethods.None);
                    _cbResetMethodG.Items.Add(ResetMethods.Input1);
                    _cbResetMethodG.Items.Add(ResetMethods.Input2);
                    _cbResetMethodG.Items.Add(ResetMethods.Input3);
                    _cbResetMethodG.Items.Add(ResetMethods.Input4);
                    break;

                case ProductId.CFM2103v1:
                case ProductId.CFM2103:
                case ProductId.CFM21S3:
                    _cbResetMethodG.Items.Add(ResetMethods.None);
                    _cbResetMethodG.Items.Add(ResetMethods.Input1);
                    _cbResetMethodG.Items.Add(ResetMethods.Input2);
                    _cbResetMethodG.Items.Add(ResetMethods.Input3);
                    _cbResetMethodG.Items.Add(ResetMethods.Input4);
                    break;
            }

            // Sigma Reset Method
            EnumKeyReader.ModifyStringDisplay(_cbResetMethodS);
            // This list differs from the gross one: CFM4103 has no QPMLink entry, the 2103
            // variants stop at Input3, and CFM2203, CFM22S3 and CFM21S3 get no items at all.
            switch (model.ProductID)
            {
                case ProductId.CFM4103:
                    _cbResetMethodS.Items.Add(ResetMethods.None);
                    _cbResetMethodS.Items.Add(ResetMethods.Keypad);
                    _cbResetMethodS.Items.Add(ResetMethods.Password);
                    _cbResetMethodS.Items.Add(ResetMethods.Input1);
                    _cbResetMethodS.Items.Add(ResetMethods.Input2);
                    break;

                case ProductId.CFM4203:
                    _cbResetMethodS.Items.Add(ResetMethods.None);
                    _cbResetMethodS.Items.Add(ResetMethods.Keypad);
                    _cbResetMethodS.Items.Add(ResetMethods.Password);
                    _cbResetMethodS.Items.Add(ResetMethods.Input1);
                    _cbResetMethodS.Items.Add(ResetMethods.Input2);
                    _cbResetMethodS.Items.Add(ResetMethods.Input3);
                    _cbResetMethodS.Items.Add(ResetMethods.Input4);
                    _cbResetMethodS.Items.Add(ResetMethods.Input5);
                    _cbResetMethodS.Items.Add(ResetMethods.Input6);
                    break;

                case ProductId.CFM2103v1:
                case ProductId.CFM2103:
                    _cbResetMethodS.Items.Add(ResetMethods.None);
                    _cbResetMethodS.Items.Add(ResetMethods.Input1);
                    _cbResetMethodS.Items.Add(ResetMethods.Input2);
                    _cbResetMethodS.Items.Add(ResetMethods.Input3);
                    break;
            }

            // Attached only after the combo boxes are filled; besides this call, handlers are
            // attached only after a matching detach in LoadValues, so each stays subscribed once.
            DisableEventHandlers(false);
            Translate(CfmOps.RM, ResourceManager.CultureInfo);
        }

        public bool IsUserModified
        {
            // Reading returns the flag and clears it: after an edit the first read gives true and
            // the next gives false until another edit.
            get { var modified = _isUserModified; _isUserModified = false; return modified; }
            set { _isUserModified = value; }
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of our UI controls
        /// by marking the values as modified by the user.
        /// </summary>
        void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            IsUserModified = true;
        }

        private void OnUpDownValueChanged(object sender, EventArgs e)
        {
            IsUserModified = true;
        }

        /// <summary>
        /// The default true detaches and false attaches; removing a handler that was never
        /// attached, as for the combo boxes on some products, is a no-op for C# events.
        /// </summary>
        void DisableEventHandlers(bool disable = true)
        {
            if (disable)
            {
                _numExternalTimeout.ValueChanged -= OnUpDownValueChanged;
                _numSigmaFail.ValueChanged -= OnUpDownValueChanged;
                _numGross.ValueChanged -= OnUpDownValueChanged;
                _cbResetMethodG.SelectedIndexChanged -= OnSelectedIndexChanged;
                _cbResetMethodS.SelectedIndexChanged -= OnSelectedIndexChanged;
                return;
            }

            _numExternalTimeout.ValueChanged += OnUpDownValueChanged;
            _numSigmaFail.ValueChanged += OnUpDownValueChanged;
            _numGross.ValueChanged += OnUpDownValueChanged;

            // On these five products the combo boxes get no handlers, so changing a reset method
            // there never sets IsUserModified; only the numeric controls do.
            if(_model.ProductID != ProductId.CFM2203 && _model.ProductID != ProductId.CFM22S3 && _model.ProductID != ProductId.CFM21S3 && _model.ProductID != ProductId.CFM2103v1 && _model.ProductID != ProductId.CFM2103)
            {
                _cbResetMethodG.SelectedIndexChanged += OnSelectedIndexChanged;
                _cbResetMethodS.SelectedIndexChanged += OnSelectedIndexChanged;
            }
        }

        public void LoadValues(IInterfaceSettings inf)
        {
            // Marshals the call onto the parent's UI thread; the re-entered call then skips this
            // branch and does the work.
            if (_parent.InvokeRequired)
            {
                _parent.Invoke((Action<IInterfaceSettings>)LoadValues, inf);
                return;
            }

            try
            {
                // Detached while values are pushed in, so these programmatic changes don't count
                // as user edits.
                DisableEventHandlers(true);
                _inf = inf;

                // Gross Reset Method
                _cbResetMethodG.SelectedItem = inf.SDResetMethodGross;

                // Goes through SetValue because assigning Value outside Minimum..Maximum makes
                // NumericUpDown throw; an out-of-range setting is clamped instead.
                SetValue(_numExternalTimeout, inf.TrigExtTimeout);
                SetValue(_numGross, inf.ConsFailGross);
                SetValue(_numSigmaFail, inf.ConsFailSigma);
            }
            catch
            {
                // do nothing
            }
            finally
            {
                // Runs even when a setting throws and is swallowed above, so the handlers come
                // back in every case.
                DisableEventHandlers(false);
            }
        }

        /// <summary>
        /// Writes the values from the user interface into the settings.
        /// </summary>
        public void UpdateValues()
        {
            // Writes go straight into the object last given to LoadValues; an exception silently
            // stops the remaining writes and keeps those already made.
            try
            {
                // A null selection leaves the stored gross reset method unchanged.
                if (_cbResetMethodG.SelectedItem != null)
                {
                    _inf.SDResetMethodGross = (ResetMethods)_cbResetMethodG.SelectedItem;
                }
                // Introduced a cast to uint.  The UInt16 did not cover the needed range
                _inf.TrigExtTimeout = (UInt32)_numExternalTimeout.Value;

                // The control ranges hold these to 1..5 and 1..10, so the byte cast cannot
                // overflow; Math.Round turns any fractional value into the nearest whole count.
                _inf.ConsFailGross = (byte)Math.Round(_numGross.Value);
                _inf.ConsFailSigma = (byte)Math.Round(_numSigmaFail.Value);
            }
            catch
            {
                // do nothing
            }
        }

        /// <summary>
        /// Clamps into the control's range: with Minimum 1 and Maximum 5, a value of 7 sets 5, 0
        /// sets 1 and 3 sets 3.
        /// </summary>
        public static void SetValue(NumericUpDown numericCtrl, decimal value)
        {
            if (value > numericCtrl.Maximum)
            {
                numericCtrl.Value = numericCtrl.Maximum;
            }
            else if (value < numericCtrl.Minimum)
            {
                numericCtrl.Value = numericCtrl.Minimum;
            }
            else
            {
                numericCtrl.Value = value;
            }
        }

        public bool HasChanges
        {
            // Reports the settings object's own Modified flag, separate from IsUserModified; it
            // reads _inf, so LoadValues must have run first.
            get { return _inf.Modified; }
        }

        /// <summary>
        /// Called once by the constructor with CfmOps.RM; label texts come from the given
        /// resources.
        /// </summary>
        public void Translate(ResourceManager resources, CultureInfo culture)
        {
            _lblExternalTimeout.Text = resources.GetString("IO_CI_ExternalTimer", culture);
            _lblResetMethodG.Text = resources.GetString("IO_CI_GOResetMethod");
            _lblResetMethodS.Text = resources.GetString("IO_CI_SOResetMethod");
            _lblConsecFails.Text = resources.GetString("set_IC_Consecutive");
            _lblGross.Text = resources.GetString("IO_OutputModeGrossFailOutput");
            _lblGrossUnits.Text = resources.GetString("set_MC_Cycles");
        }
    }  
}
