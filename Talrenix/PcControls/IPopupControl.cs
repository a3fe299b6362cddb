using System;
using System.Windows.Forms;

namespace Talrenix.PcControls
{
    /// <summary>
    /// A control that a PopupForm can host.
    /// </summary>
    public interface IPopupControl
    {
        /// <summary>
        /// Opacity of the hosting popup, 0 to 1.
        /// </summary>
        void SetOpacity(double value);

        /// <summary>
        /// True while the control shows its other (second) size.
        /// </summary>
        bool IsOtherSize { get; }

        /// <summary>
        /// The control itself, docked into the popup.
        /// </summary>
        UserControl Control { get; }

        bool ButtonsVisible { get; set; }

        void SetProfileName(string profName);

        /// <summary>
        /// Raised when the control switches between its two sizes.
        /// </summary>
        event EventHandler OtherSizeChanged;
    }
}
