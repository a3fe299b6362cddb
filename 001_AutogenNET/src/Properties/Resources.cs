using System.Drawing;

namespace AutogenNET.Properties
{
    /// <summary>
    /// The button images of the programmer. The art is not in the sources, so each is a blank
    /// (transparent) placeholder of button-icon size.
    /// </summary>
    internal static class Resources
    {
        static Bitmap Blank()
        {
            return new Bitmap(16, 16);
        }

        internal static Bitmap cross => Blank();

        internal static Bitmap table_refresh => Blank();

        internal static Bitmap tick => Blank();
    }
}
