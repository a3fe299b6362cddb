using System.Drawing;

namespace Talrenix.PcControls
{
    /// <summary>
    /// The stored geometry and look of one popup.
    /// </summary>
    public interface IPopupSettings
    {
        Point PopupLocation { get; set; }
        Size PopupSize { get; set; }

        /// <summary>
        /// Location and size used while the control shows its other size.
        /// </summary>
        Point PopupLocation2 { get; set; }
        Size PopupSize2 { get; set; }

        /// <summary>
        /// Opacity in percent (0 to 100).
        /// </summary>
        double PopupOpacity { get; set; }
        bool ShowButtons { get; set; }
    }
}
