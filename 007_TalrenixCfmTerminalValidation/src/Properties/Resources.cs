/*
 * Serves each image of the terminal validation forms as a static property whose getter calls
 * Blank. Every read therefore makes a new square Bitmap rather than returning a shared one:
 * reading report_add twice gives two distinct 16 x 16 bitmaps. Callers such as the buttons that
 * assign these images each receive their own object.
 */
using System.Drawing;

namespace Talrenix.Cfm.TerminalValidation.Properties
{
    /// <summary>
    /// The images of the terminal validation forms. The art is not in the sources, so each image is a
    /// blank (transparent) placeholder of the size its name gives (16 x 16 otherwise).
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// new Bitmap(width, height) defaults to 32-bit ARGB with every pixel zero, giving a fully
        /// transparent square of size by size pixels.
        /// </summary>
        static Bitmap Blank(int size = 16)
        {
            return new Bitmap(size, size);
        }

        internal static Bitmap arrow_go_next => Blank();
        internal static Bitmap arrow_right => Blank();
        internal static Bitmap book_open => Blank();
        internal static Bitmap Cancel_24 => Blank(24);
        internal static Bitmap Chalkboard_x48 => Blank(48);
        internal static Bitmap Check_48 => Blank(48);
        internal static Bitmap CheckList_x32 => Blank(32);
        internal static Bitmap CheckList_x48 => Blank(48);
        internal static Bitmap close_icon => Blank();
        /// <summary>
        /// The four crimp images are the largest, at 512 x 512 pixels. At four bytes per pixel that
        /// is 1,048,576 bytes each, allocated again on every read.
        /// </summary>
        internal static Bitmap crimp_empty_512 => Blank(512);
        internal static Bitmap crimp_good_512 => Blank(512);
        internal static Bitmap crimp_insul_512 => Blank(512);
        internal static Bitmap crimp_missing_512 => Blank(512);
        internal static Bitmap CrimpAbility => Blank();
        internal static Bitmap folder_orange => Blank();
        internal static Bitmap folder_table => Blank();
        internal static Bitmap help => Blank();
        internal static Bitmap ImportExport => Blank();
        internal static Bitmap information => Blank();
        internal static Bitmap LgndEmpty => Blank();
        internal static Bitmap LgndGood => Blank();
        internal static Bitmap LgndInsul => Blank();
        internal static Bitmap LgndMissing => Blank();
        internal static Bitmap online_x24 => Blank(24);
        internal static Bitmap optimize => Blank();
        internal static Bitmap optmanual => Blank();
        internal static Bitmap pdf_icon => Blank();
        internal static Bitmap ProdFail => Blank();
        internal static Bitmap ProdPass => Blank();
        internal static Bitmap report_add => Blank();
        internal static Bitmap Reset_x24 => Blank(24);
        internal static Bitmap tick => Blank();
        internal static Bitmap WorkNeeded => Blank();
        internal static Bitmap wrench_orange => Blank();
    }
}
