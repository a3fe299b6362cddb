/*
 * Shared StringFormat objects, each pairing a horizontal Alignment with a vertical LineAlignment,
 * so drawing code can pass a ready placement to DrawString without building one. TrendGraph draws
 * its title with MiddleCenter. The objects are shared, so changing one changes it for every
 * caller.
 */
using System.Drawing;

namespace Talrenix.Imaging
{
    /// <summary>
    /// Text placements for Graphics.DrawString inside a rectangle, named by where the text sits.
    /// </summary>
    public static class ImagingOps
    {
        public static readonly StringFormat TopLeft = Make(StringAlignment.Near, StringAlignment.Near);
        public static readonly StringFormat TopCenter = Make(StringAlignment.Center, StringAlignment.Near);
        public static readonly StringFormat TopRight = Make(StringAlignment.Far, StringAlignment.Near);
        public static readonly StringFormat MiddleLeft = Make(StringAlignment.Near, StringAlignment.Center);
        public static readonly StringFormat MiddleCenter = Make(StringAlignment.Center, StringAlignment.Center);
        public static readonly StringFormat BottomLeft = Make(StringAlignment.Near, StringAlignment.Far);
        public static readonly StringFormat BottomCenter = Make(StringAlignment.Center, StringAlignment.Far);
        public static readonly StringFormat BottomRight = Make(StringAlignment.Far, StringAlignment.Far);

        /// <summary>
        /// For left-to-right text, Near is left or top, Center is the middle, and Far is right or
        /// bottom.
        /// </summary>
        static StringFormat Make(StringAlignment horizontal, StringAlignment vertical)
        {
            return new StringFormat { Alignment = horizontal, LineAlignment = vertical };
        }
    }
}
