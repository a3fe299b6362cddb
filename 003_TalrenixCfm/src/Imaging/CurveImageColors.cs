using System;
using System.Drawing;

namespace Talrenix.Cfm.Imaging
{
    /// <summary>
    /// The colours of the curve image. Only public Color fields: the colour settings list, save
    /// and load them by reflection and show their names.
    /// </summary>
    public class CurveImageColors : ICloneable
    {
        public Color Background = Color.Black;
        public Color LearnCurve = Color.DodgerBlue;
        public Color RunCurve = Color.Lime;
        public Color Peak = Color.White;
        public Color Axis = Color.Silver;
        public Color Grid = Color.DimGray;
        public Color Alignment = Color.Yellow;
        public Color TrigLevel = Color.Orange;
        public Color GrossFail = Color.Red;
        public Color SigmaFail = Color.Yellow;
        public Color ModeText = Color.White;
        public Color CommStatus = Color.OrangeRed;
        public Color Counters = Color.White;
        public Color FailFlash = Color.Red;
        public Color HRegion = Color.Gray;
        public Color Difference = Color.Orange;
        public Color SampleBoarder = Color.DarkSlateGray;

        public object Clone()
        {
            return MemberwiseClone();
        }
    }

    /// <summary>
    /// The colours of the curve thumbnails. Only public Color fields (saved and loaded by reflection).
    /// </summary>
    public class ThumbColors : ICloneable
    {
        /// <summary>
        /// The colours all thumb strips use.
        /// </summary>
        public static ThumbColors Singleton { get; set; } = new ThumbColors();

        public Color BackColor = Color.White;
        public Color ThumbBack = Color.Black;
        public Color Pass = Color.Lime;
        public Color GrossFail = Color.Red;
        public Color SigmaFail = Color.Yellow;
        public Color ATC = Color.MidnightBlue;
        public Color Highlight = Color.Orange;
        public Color Deleted = Color.Red;

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
