using System;
using System.Drawing;
using System.Reflection;

namespace Talrenix.Imaging
{
    /// <summary>
    /// The colours of a trend graph. Only public Color fields: the colour settings list, save and
    /// load them by reflection.
    /// </summary>
    public class TrendGraphColors
    {
        public Color Background = Color.White;
        public Color Title = Color.White;
        public Color Text = Color.Black;
        public Color Pass = Color.ForestGreen;
        public Color Fail = Color.Red;
        public Color Learn = Color.RoyalBlue;
        public Color ATR = Color.MediumPurple;
        public Color Tolerance = Color.Red;
        public Color Target = Color.Gray;
        public Color LogLine = Color.DarkOrange;
    }

    /// <summary>
    /// The colours of the data classes marked under the trend bars. Only public Color fields
    /// (saved and loaded by reflection).
    /// </summary>
    public class ClassificationColors
    {
        public Color Unclassified = Color.LightGray;
        public Color Good = Color.LimeGreen;
        public Color Bad = Color.Red;
        public Color MissingStrands = Color.Orange;
        public Color HighInsulation = Color.Gold;
        public Color EmptyCrimp = Color.DeepSkyBlue;
        public Color Reject = Color.DarkRed;
    }

    /// <summary>
    /// Disposes every public Pen or Brush field of a set, the derived set's fields included.
    /// </summary>
    static class GdiSet
    {
        internal static void DisposeFields(object set)
        {
            foreach (FieldInfo field in set.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                IDisposable item = field.GetValue(set) as IDisposable;
                if (item != null)
                {
                    item.Dispose();
                    field.SetValue(set, null);
                }
            }
        }
    }

    /// <summary>
    /// The pens of a trend graph, made from its colours.
    /// </summary>
    public class TrendGraphPens : IDisposable
    {
        public Pen Tolerance;
        public Pen Target;
        public Pen LogLine;
        public Pen Ticks;

        public TrendGraphPens(TrendGraphColors c)
        {
            Reinitialize(c);
        }

        /// <summary>
        /// Remakes all pens from c: the base pens, then the ones a derived set adds.
        /// </summary>
        internal void Reinitialize(TrendGraphColors c)
        {
            Dispose();
            Tolerance = new Pen(c.Tolerance, 2F);
            Target = new Pen(c.Target) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dot };
            LogLine = new Pen(c.LogLine, 2F);
            Ticks = new Pen(c.Text);
            ReinitializePens(c);
        }

        /// <summary>
        /// Makes the pens a derived set adds; the base pens are already made when it runs.
        /// </summary>
        protected virtual void ReinitializePens(TrendGraphColors c)
        {
        }

        public void Dispose()
        {
            GdiSet.DisposeFields(this);
        }
    }

    /// <summary>
    /// The brushes of a trend graph, made from its colours.
    /// </summary>
    public class TrendGraphBrushes : IDisposable
    {
        public SolidBrush YAxis;
        public SolidBrush Title;
        public SolidBrush Pass;
        public SolidBrush Fail;
        public SolidBrush Learn;
        public SolidBrush ATR;

        public TrendGraphBrushes(TrendGraphColors c)
        {
            Reinitialize(c);
        }

        /// <summary>
        /// Remakes all brushes from c: the base brushes, then the ones a derived set adds.
        /// </summary>
        internal void Reinitialize(TrendGraphColors c)
        {
            Dispose();
            YAxis = new SolidBrush(c.Text);
            Title = new SolidBrush(c.Title);
            Pass = new SolidBrush(c.Pass);
            Fail = new SolidBrush(c.Fail);
            Learn = new SolidBrush(c.Learn);
            ATR = new SolidBrush(c.ATR);
            ReinitializeBrushes(c);
        }

        /// <summary>
        /// Makes the brushes a derived set adds; the base brushes are already made when it runs.
        /// </summary>
        protected virtual void ReinitializeBrushes(TrendGraphColors c)
        {
        }

        public void Dispose()
        {
            GdiSet.DisposeFields(this);
        }
    }
}
