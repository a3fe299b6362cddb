using System.Collections.Generic;
using System.Drawing;
using Talrenix.Cfm.Protocol;
using Talrenix.Imaging;

namespace Talrenix.Cfm.Imaging
{
    /// <summary>
    /// The fonts of the curve image.
    /// </summary>
    public class CurveImageFonts
    {
        public Font Axis = new Font(FontFamily.GenericSansSerif, 7F);
        public Font CommStatus = new Font(FontFamily.GenericSansSerif, 12F, FontStyle.Bold);
        public Font Error = new Font(FontFamily.GenericSansSerif, 10F, FontStyle.Bold);
        public Font Mode = new Font(FontFamily.GenericSansSerif, 20F, FontStyle.Bold);
        public Font Tolerance = new Font(FontFamily.GenericSansSerif, 9F, FontStyle.Bold);
        public Font TrigLevel = new Font(FontFamily.GenericSansSerif, 8F);
    }

    /// <summary>
    /// The brushes of the curve image, made from its colours before each paint.
    /// </summary>
    public class CurveImageBrushes
    {
        public SolidBrush CommStatus, GrossFail, Learn, Peak, SigmaFail, TrigLevel, XAxis, YAxis;

        internal CurveImageBrushes(CurveImageColors c)
        {
            CommStatus = new SolidBrush(c.CommStatus);
            GrossFail = new SolidBrush(c.GrossFail);
            Learn = new SolidBrush(c.ModeText);
            Peak = new SolidBrush(c.Peak);
            SigmaFail = new SolidBrush(c.SigmaFail);
            TrigLevel = new SolidBrush(c.TrigLevel);
            XAxis = new SolidBrush(c.Axis);
            YAxis = new SolidBrush(c.Axis);
        }

        internal void Dispose()
        {
            foreach (Brush b in new Brush[] { CommStatus, GrossFail, Learn, Peak, SigmaFail, TrigLevel, XAxis, YAxis })
            {
                b.Dispose();
            }
        }
    }

    /// <summary>
    /// The pens of the curve image, made from its colours before each paint.
    /// </summary>
    public class CurveImagePens
    {
        public Pen Alignment, Grid, TriggerLevel, Learn, Run, Difference, Seperator;

        internal CurveImagePens(CurveImageColors c, int learnWidth, int runWidth, int seperatorWidth)
        {
            Alignment = new Pen(c.Alignment);
            Grid = new Pen(c.Grid) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dot };
            TriggerLevel = new Pen(c.TrigLevel);
            Learn = new Pen(c.LearnCurve, learnWidth);
            Run = new Pen(c.RunCurve, runWidth);
            Difference = new Pen(c.Difference);
            Seperator = new Pen(c.HRegion, seperatorWidth);
        }

        internal void Dispose()
        {
            foreach (Pen p in new Pen[] { Alignment, Grid, TriggerLevel, Learn, Run, Difference, Seperator })
            {
                p.Dispose();
            }
        }
    }

    /// <summary>
    /// Everything the curve image draws from, handed to its decorators.
    /// </summary>
    public class CurveImageState : ImagingState
    {
        public CurveImageState()
        {
            LearnData = new CurveData();
            RunData = new CurveData();
            Colors = new CurveImageColors();
            Fonts = new CurveImageFonts();
            ErrorMessages = new List<string>();
            DifferenceHeight = 50;
            XSampleCount = 10;
            YGridCount = 4;
        }

        /// <summary>
        /// Height of the plot area; the difference strip, DifferenceHeight tall, lies below it.
        /// </summary>
        public int ActualHeight { get; internal set; }

        public int DifferenceHeight { get; set; }

        public CurveData LearnData { get; private set; }

        public CurveData RunData { get; private set; }

        public CurveImageColors Colors { get; set; }

        public CurveImageFonts Fonts { get; private set; }

        public CurveImageBrushes Brushes { get; internal set; }

        public CurveImagePens Pens { get; internal set; }

        public AlignmentSlope AlignmentSlope { get; set; }

        public int AlignmentHeight { get; set; }

        /// <summary>
        /// The failure texts of the run curve shown.
        /// </summary>
        public IList<string> ErrorMessages { get; set; }

        public bool IsLearning { get; set; }

        public bool IsJustLearned { get; set; }

        public bool BasicMode { get; set; }

        /// <summary>
        /// Grid divisions across the sample window.
        /// </summary>
        public int XSampleCount { get; set; }

        /// <summary>
        /// Grid divisions from the bottom up to the peak.
        /// </summary>
        public int YGridCount { get; set; }

        public override void Dispose()
        {
            Brushes?.Dispose();
            Pens?.Dispose();
            base.Dispose();
        }
    }
}
