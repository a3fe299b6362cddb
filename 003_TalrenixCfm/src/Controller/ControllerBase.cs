/*
 * Provides the shared base for controllers that move a channel-settings object to and from
 * WinForms controls held by a parent control. Setup reads the product id and protocol version from
 * a device model and passes them to overridable hooks. It then lets the subclass put resource keys
 * in control tags, and translates every tagged private control field. Subclasses load and save
 * values through LoadValues and UpdateValues, and report failures through ExceptionThrown.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using Talrenix.Cfm.Library;
using Talrenix.Cfm.Protocol;
using Talrenix.Communications;
using Talrenix.Utilities;

namespace Talrenix.Cfm.Controller
{
    public abstract class ControllerBase : ITranslatable
    {
        #region Events

        public delegate void ParameterUpdate(object sender, object value);

        public ParameterUpdate ParamUpdateEvent;

        #endregion

        private ProductId _prodID;

        protected Control parent;

        protected ControllerBase(Control parent)
        {
            ReflectionCache.SetFields(this, parent);
            this.parent = parent;
        }

        protected ProductId ProductID => _prodID;

        public Control ParentControl => parent;

        public abstract void LoadValues(IChannelSettings cs);

        public abstract void UpdateValues(IChannelSettings cs);

        #region Public Events

        public event TypedEventHandler<Exception> ExceptionThrown;

        /// <summary>
        /// If nothing has subscribed, the exception goes no further.
        /// </summary>
        protected void TriggerExceptionThrownException(Exception e)
        {
            if (ExceptionThrown != null)
                ExceptionThrown(this, e);
        }

        #endregion

        public void ResetDefaults() => LoadValues(ChannelSettings.Default);

        /// <summary>
        /// Order matters: SetLabelTags must run before TranslateLabels, because only controls with
        /// a non-null Tag get text. The product id is kept only when device settings exist, while
        /// the product-id hook receives model.ProductID.
        /// </summary>
        public void Setup(CfmDeviceModel model)
        {
            if (model.Memory.DeviceSettings != null)
                _prodID = model.Memory.DeviceSettings.ProductID;
            Setup((ProtocolVer)model.ProtocolVersion);
            Setup(model.ProductID);
            SetLabelTags();
            this.TranslateLabels(CfmOps.RM);
        }

        protected abstract void SetLabelTags();

        /// <summary>
        /// Clamps into the control's range, because setting Value outside Minimum..Maximum throws;
        /// e.g. 60000 on a control with Maximum 50000 shows 50000.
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

        protected virtual void Setup(ProtocolVer protocolVersion) { }

        protected virtual void Setup(ProductId type) { }

        protected virtual void Setup() { }

        #region ITranslatable

        public virtual void Translate(ResourceManager resources, CultureInfo culture)
        {
            TranslateLabels(resources);
        }

        private void TranslateLabels(ResourceManager resources)
        {
            TranslateLabels(resources, this);
        }

        /// <summary>
        /// Uses the runtime type, so a derived controller's own private fields are scanned. Each
        /// Control field with a Tag gets the resource string keyed by that tag.
        /// </summary>
        internal static void TranslateLabels(ResourceManager resources, object o)
        {
            foreach (var fieldInfo in ReflectionCache.GetPrivateInstanceFields(o.GetType()))
            {
                var c = fieldInfo.GetValue(o) as Control;
                if (c != null && c.Tag != null)
                    c.Text = resources.GetString(c.Tag.ToString());
            }
        }

        #endregion ITranslatable
    }
}
