using System;
using System.Drawing;

namespace Talrenix.Imaging
{
    /// <summary>
    /// Decorators a trend graph can be given; each draws on the state's bitmap.
    /// </summary>
    public static class TrendGraphDecorators
    {
        /// <summary>
        /// The target line and the tolerance lines (the lower one only for a Value trend). While
        /// the user drags a line, the graph draws that line itself.
        /// </summary>
        public static readonly EventHandler<DecoratorEventArgs> DrawToleranceLines = (sender, e) =>
        {
            TrendGraphState s = e.State as TrendGraphState;
            TrendGraph g = sender as TrendGraph;
            int left = s.Positions.SeperatorPosition, right = s.Bitmap.Width;
            bool dragging = g != null && g.IsDragging;

            s.Graphics.DrawLine(s.Pens.Target, left, s.Positions.TargetPosition, right, s.Positions.TargetPosition);
            if (s.Values.UpperLimit > 0 && !(dragging && g.IsDraggingUpper))
            {
                int y = s.Positions.TargetPosition - s.Positions.UpperPixelCount;
                s.Graphics.DrawLine(s.Pens.Tolerance, left, y, right, y);
            }
            if (s.Positions.LowerPixelCount > 0 && s.Values.LowerLimit > 0 && !(dragging && !g.IsDraggingUpper))
            {
                int y = s.Positions.TargetPosition + s.Positions.LowerPixelCount;
                s.Graphics.DrawLine(s.Pens.Tolerance, left, y, right, y);
            }
        };

        /// <summary>
        /// A tick on the lower edge of the reading area at the middle of every reading slot.
        /// </summary>
        public static readonly EventHandler<DecoratorEventArgs> DrawLowerTicks = (sender, e) =>
        {
            TrendGraphState s = e.State as TrendGraphState;
            DrawTicks(s, s.Bitmap.Height - 1, -4);
        };

        /// <summary>
        /// A tick on the upper edge of the reading area at the middle of every reading slot.
        /// </summary>
        public static readonly EventHandler<DecoratorEventArgs> DrawUpperTicks = (sender, e) =>
        {
            TrendGraphState s = e.State as TrendGraphState;
            DrawTicks(s, 0, 4);
        };

        static void DrawTicks(TrendGraphState s, int y, int length)
        {
            for (int i = 0; i < s.Parameters.ReadingCount; i++)
            {
                int x = SlotCentre(s, i);
                s.Graphics.DrawLine(s.Pens.Ticks, x, y, x, y + length);
            }
        }

        /// <summary>
        /// A full-height line through the reading the log line marks (Positions.LogLineReading).
        /// </summary>
        public static readonly EventHandler<DecoratorEventArgs> DrawLogLine = (sender, e) =>
        {
            TrendGraphState s = e.State as TrendGraphState;
            int slot = s.Positions.LogLineReading;
            if (slot < 0 || slot >= s.Parameters.ReadingCount)
            {
                return;
            }
            int x = SlotCentre(s, slot);
            s.Graphics.DrawLine(s.Pens.LogLine, x, 0, x, s.Bitmap.Height);
        };

        /// <summary>
        /// The numbers of the first and the last reading shown, under the reading area.
        /// </summary>
        public static readonly EventHandler<DecoratorEventArgs> DrawReadingLabels = (sender, e) =>
        {
            TrendGraphState s = e.State as TrendGraphState;
            int last = s.Positions.ReadingLabelUpper;
            if (s.Readings.Count == 0 || last < 1)
            {
                return;
            }
            int first = Math.Max(1, last - s.Readings.Count + 1);
            RectangleF area = new RectangleF(s.Positions.SeperatorPosition + 2, 0,
                s.Bitmap.Width - s.Positions.SeperatorPosition - 4, s.Bitmap.Height - 2);
            s.Graphics.DrawString(first.ToString(), s.Fonts.YAxis, s.Brushes.YAxis, area, ImagingOps.BottomLeft);
            s.Graphics.DrawString(last.ToString(), s.Fonts.YAxis, s.Brushes.YAxis, area, ImagingOps.BottomRight);
        };

        /// <summary>
        /// X of the middle of a reading's bar.
        /// </summary>
        static int SlotCentre(TrendGraphState s, int slot)
        {
            float interval = (float)(s.Bitmap.Width - s.Positions.SeperatorPosition) / s.Parameters.ReadingCount;
            return (int)(s.Positions.SeperatorPosition + interval * (slot + s.Parameters.BarRatio / 2) + .5F);
        }
    }
}
