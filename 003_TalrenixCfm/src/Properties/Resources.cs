using System.Drawing;

namespace Talrenix.Cfm.Properties
{
    /// <summary>
    /// The images of Talrenix.Cfm. The art is not in the sources, so each is a blank (transparent)
    /// placeholder of icon size; the picture boxes showing them zoom to fit.
    /// </summary>
    internal static class Resources
    {
        static Bitmap Blank()
        {
            return new Bitmap(48, 48);
        }

        internal static Bitmap Connected => Blank();

        internal static Bitmap FaceHappy => Blank();

        internal static Bitmap FaceSad => Blank();

        internal static Bitmap NotConnected => Blank();

        internal static Bitmap ProdFail => Blank();

        internal static Bitmap ProdPass => Blank();

        internal static Bitmap ProdTot => Blank();

        internal static Bitmap Scrap => Blank();
    }
}
