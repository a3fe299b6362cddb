using System.Drawing;

namespace Talrenix.Cfm.Calibration.Properties
{
    /// <summary>
    /// The images of the calibration forms. The art is not in the sources, so each image is a blank
    /// (transparent) placeholder of the size its name gives (16 x 16 otherwise).
    /// </summary>
    internal static class Resources
    {
        static Bitmap Blank(int size = 16)
        {
            return new Bitmap(size, size);
        }

        internal static Bitmap Close_x32 => Blank(32);
        internal static Bitmap cross => Blank();
        internal static Bitmap libra_scales_x32 => Blank(32);
        internal static Bitmap pdf_x32 => Blank(32);
        internal static Bitmap refresh2_x32 => Blank(32);
        internal static Bitmap refresh3_x24 => Blank(24);
        internal static Bitmap wrench_orange => Blank();
    }
}
