/*
 * Hands the program its images and its window icon as static properties. Every bitmap property
 * calls Blank with a side length, so each read builds a new square, fully transparent bitmap,
 * while the icon property reads the Icon.ico stream embedded in the assembly. Nothing is cached or
 * shared, so each caller gets its own object and the order of reads does not matter.
 */
using System.Drawing;

namespace ForceView.Properties
{
    /// <summary>
    /// The images of ForceView. The art is not in the sources, so each image is a blank (transparent)
    /// placeholder of the size its name gives (16 x 16 otherwise), and the icon is the blank Icon.ico
    /// that also ships beside the program.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Width and height both come from size, so every image here is square. The two-integer
        /// Bitmap constructor uses 32-bit ARGB pixels that start at zero, which makes them
        /// transparent. A size of zero or less is rejected by GDI+ with an ArgumentException.
        /// </summary>
        static Bitmap Blank(int size = 16)
        {
            return new Bitmap(size, size);
        }

        /// <summary>
        /// The manifest name must match the embedded resource's name exactly. If no resource has
        /// that name, GetManifestResourceStream returns null and building the Icon fails. A new
        /// Icon is made on every read.
        /// </summary>
        internal static Icon ForceViewIcon => new Icon(typeof(Resources).Assembly.GetManifestResourceStream("ForceView.Icon.ico"));

        /// <summary>
        /// Each expression-bodied property runs Blank on every read, so two reads of the same name
        /// give two different Bitmap objects. The caller owns each one, and disposing it does not
        /// affect later reads. Properties without an argument take the 16-pixel default.
        /// </summary>
        internal static Bitmap analysis3 => Blank();
        /// <summary>
        /// The x32 suffix lines up with the argument: Blank(32) yields a 32 by 32 bitmap, four
        /// times the pixels of the 16 by 16 default.
        /// </summary>
        internal static Bitmap analysisx32 => Blank(32);
        internal static Bitmap application_tile_horizontal => Blank();
        internal static Bitmap applyAll => Blank();
        internal static Bitmap arrow_down => Blank();
        internal static Bitmap arrow_left => Blank();
        internal static Bitmap arrow_left_skip => Blank();
        internal static Bitmap arrow_refresh => Blank();
        internal static Bitmap arrow_refresh_small => Blank();
        internal static Bitmap arrow_right => Blank();
        internal static Bitmap arrow_right_skip => Blank();
        internal static Bitmap arrow_skip_first => Blank();
        internal static Bitmap arrow_skip_last => Blank();
        internal static Bitmap arrow_up => Blank();
        internal static Bitmap AutoGain => Blank();
        internal static Bitmap AutoGen => Blank();
        internal static Bitmap book => Blank();
        internal static Bitmap book_add => Blank();
        internal static Bitmap book_go => Blank();
        internal static Bitmap book_link => Blank();
        internal static Bitmap book_open => Blank();
        internal static Bitmap brick => Blank();
        internal static Bitmap building_key => Blank();
        internal static Bitmap bullet_green => Blank();
        internal static Bitmap bullet_red => Blank();
        internal static Bitmap bullet_white => Blank();
        internal static Bitmap camera => Blank();
        internal static Bitmap CDA_Curve => Blank();
        /// <summary>
        /// Blank(64) gives 64 by 64, or 4096 pixels, the largest image in this class.
        /// </summary>
        internal static Bitmap CFM2203_x64 => Blank(64);
        internal static Bitmap CfmDevice => Blank();
        internal static Bitmap CfmDevice16_Add => Blank();
        internal static Bitmap CfmDevice16x16 => Blank();
        internal static Bitmap Chalkboard => Blank();
        internal static Bitmap Chalkboardx16 => Blank();
        internal static Bitmap Chalkboardx32 => Blank(32);
        internal static Bitmap chart_bar_delete => Blank();
        internal static Bitmap chart_curve => Blank();
        internal static Bitmap chart_curve_edit => Blank();
        internal static Bitmap chart_curve_go => Blank();
        internal static Bitmap chart_organisation => Blank();
        internal static Bitmap CheckList_x16 => Blank();
        internal static Bitmap clean => Blank();
        /// <summary>
        /// The size follows the 48 in the name, giving a 48 by 48 bitmap.
        /// </summary>
        internal static Bitmap Close48 => Blank(48);
        internal static Bitmap cog => Blank();
        internal static Bitmap comment_edit => Blank();
        internal static Bitmap connect => Blank();
        internal static Bitmap Connected => Blank();
        internal static Bitmap control_equalizer_blue => Blank();
        internal static Bitmap control_play => Blank();
        internal static Bitmap control_play_blue => Blank();
        internal static Bitmap control_stop_blue => Blank();
        internal static Bitmap cross => Blank();
        internal static Bitmap database_key => Blank();
        internal static Bitmap DataLog => Blank();
        internal static Bitmap delete => Blank();
        internal static Bitmap disconnect => Blank();
        internal static Bitmap door_open => Blank();
        internal static Bitmap drive => Blank();
        internal static Bitmap error => Blank();
        internal static Bitmap FaceHappy => Blank();
        internal static Bitmap FaceSad => Blank();
        internal static Bitmap film_go => Blank();
        internal static Bitmap film_save => Blank();
        internal static Bitmap flag_blue => Blank();
        internal static Bitmap folder => Blank();
        internal static Bitmap font => Blank();
        internal static Bitmap Headroomx16 => Blank();
        internal static Bitmap help => Blank();
        internal static Bitmap ImportExport => Blank();
        internal static Bitmap information => Blank();
        internal static Bitmap key => Blank();
        internal static Bitmap LastPeak => Blank();
        internal static Bitmap LearPeak => Blank();
        /// <summary>
        /// Blank(24) gives 24 by 24, the one size between the 16 default and 32.
        /// </summary>
        internal static Bitmap libra_scales_x24 => Blank(24);
        internal static Bitmap lightning => Blank();
        internal static Bitmap link => Blank();
        internal static Bitmap Lock => Blank();
        internal static Bitmap LockOpen => Blank();
        internal static Bitmap MachCycle => Blank();
        internal static Bitmap NotConnected => Blank();
        internal static Bitmap page_excel => Blank();
        internal static Bitmap page_excel1 => Blank();
        internal static Bitmap page_white_copy => Blank();
        internal static Bitmap palette => Blank();
        internal static Bitmap PartsFolder => Blank();
        internal static Bitmap PartsFolderX16 => Blank();
        internal static Bitmap PartsFolderx32 => Blank(32);
        internal static Bitmap picture_save => Blank();
        internal static Bitmap ProdFail => Blank();
        internal static Bitmap ProdPass => Blank();
        internal static Bitmap ProdTot => Blank();
        internal static Bitmap rainbow => Blank();
        internal static Bitmap Scrap => Blank();
        internal static Bitmap server => Blank();
        internal static Bitmap SigCapture => Blank();
        internal static Bitmap stop => Blank();
        internal static Bitmap SwitchToFull => Blank();
        internal static Bitmap SwitchToPopup => Blank();
        internal static Bitmap table_multiple => Blank();
        internal static Bitmap table_refresh => Blank();
        internal static Bitmap table_save => Blank();
        internal static Bitmap tick => Blank();
        internal static Bitmap tools => Blank();
        internal static Bitmap transmit_blue => Blank();
        internal static Bitmap user_add => Blank();
        internal static Bitmap user_delete => Blank();
        internal static Bitmap user_edit => Blank();
        internal static Bitmap user_suit => Blank();
        internal static Bitmap wrench => Blank();
        /// <summary>
        /// Like every entry above, this is rebuilt on each read, so a control that holds it keeps
        /// its own instance.
        /// </summary>
        internal static Bitmap wrench_orange => Blank();
    }
}
