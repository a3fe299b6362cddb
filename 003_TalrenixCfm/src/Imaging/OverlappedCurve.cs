/*
 * Draws groups of integer curves onto an offscreen bitmap, which each paint copies to the control
 * unscaled. Draw works in two passes: first it finds each curve's alignment sample, then it shifts
 * every curve right so all those samples line up. It then builds one shared scale from the tallest
 * group height and the longest shifted curve, and draws curves, bands, slope, average and text
 * figures group by group. Each curve drawn is recorded in two parallel lists, which mouse moves
 * use to highlight a curve and double clicks use to remove it. The last parameters are kept so
 * DrawCurve and resizing redraw with the same settings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Talrenix.Cfm.Protocol;

namespace Talrenix.Cfm.Imaging
{
    /// <summary>
    /// Draws groups of curves over each other on one surface, with the figures DrawParameters
    /// asks for. With HighlightEnabled the curve under the mouse is shown in white, and a double
    /// click removes it from its group (CurveRemoved).
    /// </summary>
    public class OverlappedCurve : Control
    {
        /// <summary>
        /// Keys come from _nextKey; only SetCurves clears them, and nothing here removes a single
        /// group.
        /// </summary>
        readonly Dictionary<int, CurveGroup> _groups = new Dictionary<int, CurveGroup>();
        /// <summary>
        /// Kept parallel to _drawnPoints: entry c in both lists is the same drawn curve. _highlight
        /// indexes both. Draw appends to them and ClearSurface empties them.
        /// </summary>
        readonly List<KeyValuePair<CurveGroup, IList<int>>> _drawnCurves = new List<KeyValuePair<CurveGroup, IList<int>>>();
        readonly List<Point[]> _drawnPoints = new List<Point[]>();
        /// <summary>
        /// Starts at 1×1; EnsureSurface resizes it to the client area.
        /// </summary>
        Bitmap _surface = new Bitmap(1, 1);
        /// <summary>
        /// Null until the first Draw, so OnResize has nothing to redraw before then.
        /// </summary>
        DrawParameters? _last;
        /// <summary>
        /// _highlight is -1 when no curve is highlighted.
        /// </summary>
        int _nextKey, _highlight = -1;
        bool _highlightEnabled;

        public OverlappedCurve()
        {
            // With -1, DrawCurve does nothing until InitializeCurveSet or SetCurves picks a group.
            CurrentGroupKey = -1;
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        /// <summary>
        /// Raised after the user removed a curve from its group.
        /// </summary>
        public event EventHandler CurveRemoved;

        public Dictionary<int, CurveGroup> CurveGroups
        {
            get { return _groups; }
        }

        /// <summary>
        /// The group DrawCurve adds to.
        /// </summary>
        public int CurrentGroupKey { get; private set; }

        public bool HighlightEnabled
        {
            get { return _highlightEnabled; }
            set
            {
                _highlightEnabled = value;
                // OnMouseMove and OnMouseDoubleClick both check the flag, so clearing here also
                // leaves no stale highlight on screen.
                if (!value)
                {
                    ClearHighlight();
                }
            }
        }

        /// <summary>
        /// Makes the group of this colour the current one, adding it if there is none; returns its key.
        /// </summary>
        public int InitializeCurveSet(Color color)
        {
            foreach (KeyValuePair<int, CurveGroup> group in _groups)
            {
                // Compares ARGB values, so a named colour and an equal FromArgb colour find the
                // same group.
                if (group.Value.Color.ToArgb() == color.ToArgb())
                {
                    return CurrentGroupKey = group.Key;
                }
            }
            _groups[_nextKey] = new CurveGroup(color);
            // Post-increment: the first new group gets key 0 and _nextKey becomes 1.
            return CurrentGroupKey = _nextKey++;
        }

        /// <summary>
        /// Replaces all groups; the first becomes the current one.
        /// </summary>
        public void SetCurves(IEnumerable<CurveGroup> groups)
        {
            _groups.Clear();
            // Keys restart at 0, so the first group given gets key 0.
            _nextKey = 0;
            foreach (CurveGroup group in groups)
            {
                _groups[_nextKey++] = group;
            }
            CurrentGroupKey = _groups.Count > 0 ? 0 : -1;
            // The drawn lists still describe the old picture, so an old highlight index would
            // point at the wrong curve.
            ClearHighlight();
        }

        /// <summary>
        /// Adds the curve to the current group and draws all groups again.
        /// </summary>
        public void DrawCurve(ICurveResponse curve)
        {
            if (CurrentGroupKey < 0 || curve.Data == null)
            {
                return;
            }
            // The samples are passed without fill, together with the curve's plot height truncated
            // to int (its highest sample or target peak, plus a quarter).
            _groups[CurrentGroupKey].Parse(UShortToInt(curve.Data, false), (int)Calculate.CurveHeight(curve));
            // DrawParameters is a value type, so this is a copy. Setting CurveGroups on it does
            // not change _last until Draw stores it. With no earlier Draw, every curve is drawn.
            DrawParameters parameters = _last ?? new DrawParameters { Calculations = Calculation.AllCurves };
            parameters.CurveGroups = _groups.Values.ToList();
            // Draw paints over the existing surface and appends to the drawn lists, so both must
            // be cleared first.
            ClearSurface(false);
            Draw(parameters);
        }

        /// <summary>
        /// Clears the surface to BackColor; with invalidate it is shown cleared at once.
        /// </summary>
        public void ClearSurface(bool invalidate)
        {
            EnsureSurface();
            using (Graphics g = Graphics.FromImage(_surface))
            {
                g.Clear(BackColor);
            }
            _drawnCurves.Clear();
            _drawnPoints.Clear();
            // The drawn lists are now empty, so no highlight index can stay valid.
            _highlight = -1;
            if (invalidate)
            {
                Invalidate();
            }
        }

        public void ClearHighlight()
        {
            _highlight = -1;
            Invalidate();
        }

        /// <summary>
        /// Draws the groups of parameters on the surface. No calculation flag draws every curve.
        /// </summary>
        public void Draw(DrawParameters parameters)
        {
            // Stored for DrawCurve and OnResize to reuse.
            _last = parameters;
            EnsureSurface();
            IList<CurveGroup> groups = parameters.CurveGroups ?? new CurveGroup[0];
            Calculation calc = parameters.Calculations;
            int width = _surface.Width, height = _surface.Height;

            // The starting values 1 and 2 keep the divisors below nonzero. With no curves, xstep =
            // width - 1 and ystep = (height - 1) / 1.
            int maxHeight = 1, length = 2;
            var shifts = new Dictionary<IList<int>, int>();
            int reference = 0;
            foreach (CurveGroup group in groups)
            {
                maxHeight = Math.Max(maxHeight, group.MaxHeight);
                foreach (IList<int> curve in group.Curves)
                {
                    // First pass: each curve's alignment sample; reference ends as the largest of
                    // them.
                    shifts[curve] = AlignIndex(curve, parameters);
                    reference = Math.Max(reference, shifts[curve]);
                }
            }
            foreach (CurveGroup group in groups)
            {
                foreach (IList<int> curve in group.Curves)
                {
                    // Second pass turns each alignment sample into a shift. Example: samples 3 and
                    // 7 give reference 7 and shifts 4 and 0, so both curves align at x index 7.
                    shifts[curve] = reference - shifts[curve];
                    // length is the longest curve after its shift.
                    length = Math.Max(length, curve.Count + shifts[curve]);
                }
            }
            // Index 0..length-1 spans the width and force 0..maxHeight spans bottom to top.
            // Example: width 601 and length 301 give xstep 2.
            float xstep = (width - 1F) / (length - 1), ystep = (height - 1F) / maxHeight;
            Func<int, int, Point> toPoint = (i, v) => new Point((int)(i * xstep), (int)(height - 1 - v * ystep));

            using (Graphics g = Graphics.FromImage(_surface))
            {
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                // Drawn before any curve, so the curves lie over the level lines.
                if ((calc & Calculation.HeightDiff) != 0 && parameters.HeightDiffInterval > 0)
                {
                    DrawHeightLines(g, parameters.HeightDiffInterval, maxHeight, width, toPoint);
                }
                // Each group's figure text starts below the previous group's text.
                float textY = 2;
                foreach (CurveGroup group in groups)
                {
                    // The shifted copies feed the average, min/max band and figures, so these
                    // follow aligned positions rather than raw ones.
                    List<IList<int>> aligned = group.Curves.Select(c => Shift(c, shifts[c])).ToList();
                    List<int> average;
                    Calculate.Average(aligned, out average);
                    using (Pen pen = new Pen(group.Color, group.PenWidth))
                    {
                        // No calculation flag at all also draws every curve.
                        if (calc == Calculation.None || (calc & Calculation.AllCurves) != 0)
                        {
                            foreach (IList<int> curve in group.Curves)
                            {
                                Point[] points = Points(Shift(curve, shifts[curve]), toPoint);
                                if (points.Length > 1)
                                {
                                    g.DrawLines(pen, points);
                                    // Only curves with two or more points are recorded, which
                                    // keeps both lists parallel and drawable.
                                    _drawnCurves.Add(new KeyValuePair<CurveGroup, IList<int>>(group, curve));
                                    _drawnPoints.Add(points);
                                }
                            }
                        }
                        if (parameters.MinMax && aligned.Count > 0)
                        {
                            // The band uses the group's pen; DrawMinMax needs at least one curve,
                            // which the Count check guarantees.
                            DrawMinMax(g, pen, aligned, parameters.Fill, toPoint);
                        }
                        if ((calc & Calculation.Slope) != 0 && average.Count > 1)
                        {
                            // An amplification of 0 or less is raised to 1.
                            DrawSlope(g, group.Color, average, Math.Max(1, parameters.SlopeAmplify), height, toPoint);
                        }
                    }
                    if ((calc & Calculation.Average) != 0 && average.Count > 1)
                    {
                        // Drawn after the group's curves, lighter and 2 pixels wider, so it stands
                        // out on top.
                        using (Pen pen = new Pen(ControlPaint.Light(group.Color), group.PenWidth + 2))
                        {
                            g.DrawLines(pen, Points(average, toPoint));
                        }
                    }
                    string figures = Figures(group, aligned, average, parameters);
                    if (figures.Length > 0)
                    {
                        using (Brush brush = new SolidBrush(group.Color))
                        {
                            g.DrawString(figures, Font, brush, 2, textY);
                        }
                        // Moves the text position down by the measured height of this group's
                        // lines.
                        textY += g.MeasureString(figures, Font).Height;
                    }
                }
            }
            Invalidate();
        }

        /// <summary>
        /// The sample the curve is aligned on: its peak (AlignPeak), or where it first reaches
        /// AlignPercentage of its peak from the left or the right (Align); 0 without alignment.
        /// </summary>
        static int AlignIndex(IList<int> curve, DrawParameters p)
        {
            int peak = Calculate.Max(curve);
            if ((p.Calculations & Calculation.AlignPeak) != 0)
            {
                // IndexOf gives the first sample equal to the peak when the peak occurs more than
                // once.
                return curve.IndexOf(peak);
            }
            if ((p.Calculations & Calculation.Align) == 0)
            {
                return 0;
            }
            // Example: peak 800 and AlignPercentage 50 give level 400. From the left this returns
            // the first sample of at least 400; from the right it returns the last such sample.
            int level = peak * p.AlignPercentage / 100;
            for (int n = 0; n < curve.Count; n++)
            {
                int i = p.AlignFromRight ? curve.Count - 1 - n : n;
                if (curve[i] >= level)
                {
                    return i;
                }
            }
            return 0;
        }

        /// <summary>
        /// The curve moved right by shift samples (its first sample repeated in front).
        /// </summary>
        static IList<int> Shift(IList<int> curve, int shift)
        {
            if (shift == 0)
            {
                return curve;
            }
            // The padding repeats the first sample, so the curve starts flat at its own level. An
            // empty curve is padded with zeros.
            List<int> shifted = Enumerable.Repeat(curve.Count > 0 ? curve[0] : 0, shift).ToList();
            shifted.AddRange(curve);
            return shifted;
        }

        static Point[] Points(IList<int> curve, Func<int, int, Point> toPoint)
        {
            Point[] points = new Point[curve.Count];
            for (int i = 0; i < points.Length; i++)
            {
                points[i] = toPoint(i, curve[i]);
            }
            return points;
        }

        /// <summary>
        /// The lowest and highest sample at each position; with fill, the band between them shaded.
        /// </summary>
        static void DrawMinMax(Graphics g, Pen pen, List<IList<int>> curves, bool fill, Func<int, int, Point> toPoint)
        {
            // At each position only the curves long enough take part. The longest curve always
            // does, so Min and Max never see an empty sequence.
            int length = curves.Max(c => c.Count);
            List<int> min = new List<int>(), max = new List<int>();
            for (int i = 0; i < length; i++)
            {
                IEnumerable<int> values = curves.Where(c => i < c.Count).Select(c => c[i]);
                min.Add(values.Min());
                max.Add(values.Max());
            }
            Point[] lower = Points(min, toPoint), upper = Points(max, toPoint);
            if (fill)
            {
                using (Brush band = new SolidBrush(Color.FromArgb(60, pen.Color)))
                {
                    // The polygon runs along the upper edge left to right and back along the lower
                    // edge, closing the band at alpha 60.
                    g.FillPolygon(band, upper.Concat(Enumerable.Reverse(lower)).ToArray());
                }
            }
            // DrawLines needs at least two points.
            if (length > 1)
            {
                g.DrawLines(pen, lower);
                g.DrawLines(pen, upper);
            }
        }

        /// <summary>
        /// The change from sample to sample of the average, times amplify, about the middle height.
        /// </summary>
        static void DrawSlope(Graphics g, Color color, List<int> average, int amplify, int height, Func<int, int, Point> toPoint)
        {
            // n average samples give n-1 steps, and step i is placed at the x of sample i.
            Point[] points = new Point[average.Count - 1];
            for (int i = 0; i < points.Length; i++)
            {
                // A step equal to the average's peak divided by amplify reaches the top or bottom
                // edge. Example: height 200, peak 1000, step +50 and amplify 4 give 100 -
                // 50*4*200/2/1000 = 80.
                points[i] = new Point(toPoint(i, 0).X, height / 2 - (average[i + 1] - average[i]) * amplify * height / 2 / Math.Max(1, Calculate.Max(average)));
            }
            using (Pen pen = new Pen(color) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dash })
            {
                if (points.Length > 1)
                {
                    g.DrawLines(pen, points);
                }
            }
        }

        /// <summary>
        /// Level lines every interval percent of the height, each with its force.
        /// </summary>
        void DrawHeightLines(Graphics g, int interval, int maxHeight, int width, Func<int, int, Point> toPoint)
        {
            using (Pen pen = new Pen(Color.DimGray) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dot })
            {
                // Example: interval 25 draws lines at 25, 50 and 75 percent; 100 percent is never
                // drawn.
                for (int percent = interval; percent < 100; percent += interval)
                {
                    int value = maxHeight * percent / 100;
                    int y = toPoint(0, value).Y;
                    g.DrawLine(pen, 0, y, width, y);
                    g.DrawString(value.ToString(), Font, Brushes.DimGray, width - 40, y - Font.Height);
                }
            }
        }

        /// <summary>
        /// The text figures the calculation flags ask for, one line each.
        /// </summary>
        static string Figures(CurveGroup group, List<IList<int>> curves, List<int> average, DrawParameters p)
        {
            Calculation calc = p.Calculations;
            // A ratio of 0 or less falls back to 50 percent.
            int percent = p.PeakSampleRatioPercent > 0 ? p.PeakSampleRatioPercent : 50;
            string prefix = p.SamplePrefix ?? "";
            List<string> lines = new List<string>();
            if (curves.Count == 0)
            {
                return "";
            }
            if ((calc & Calculation.Area) != 0)
            {
                // The mean of the per-curve sums, summed as long and truncated.
                lines.Add(string.Format("Area: {0}", (long)curves.Average(c => c.Sum(v => (long)v))));
            }
            if ((calc & Calculation.AverageArea) != 0)
            {
                lines.Add(string.Format("Average area: {0}", average.Sum(v => (long)v)));
            }
            if ((calc & Calculation.SampleCounts) != 0)
            {
                int min, max, avg;
                Calculate.SampleCount(curves, group, percent, out min, out max, out avg);
                // The level here is a percentage of the group's MaxHeight; the peak figures below
                // use each curve's own peak instead.
                lines.Add(string.Format("{0}Samples @ {1}%: {2} / {3} / {4}", prefix, percent, min, max, avg));
            }
            if ((calc & (Calculation.PeakSampleRatio | Calculation.PeakSampleRatioPartial | Calculation.PeakSampleArea)) != 0)
            {
                double ratio = 0, partial = 0, area = 0;
                foreach (IList<int> curve in curves)
                {
                    // Example: curve [0, 400, 1000, 600, 200] at 50% gives level 500, above 2, and
                    // rising 1 (samples up to the first peak). Ratio is then 1000/2, partial
                    // 1000/1, and area (1000-500)+(600-500)=600.
                    int peak = Calculate.Max(curve), level = peak * percent / 100, peakIndex = curve.IndexOf(peak);
                    int above = curve.Count(v => v >= level);
                    int rising = curve.Take(peakIndex + 1).Count(v => v >= level);
                    ratio += (double)peak / Math.Max(1, above);
                    partial += (double)peak / Math.Max(1, rising);
                    area += curve.Where(v => v >= level).Sum(v => (long)(v - level));
                }
                // Each figure is the sum over curves divided by the number of curves.
                if ((calc & Calculation.PeakSampleRatio) != 0)
                    lines.Add(string.Format("{0}Peak/samples @ {1}%: {2:0.0}", prefix, percent, ratio / curves.Count));
                if ((calc & Calculation.PeakSampleRatioPartial) != 0)
                    lines.Add(string.Format("{0}Peak/rising samples @ {1}%: {2:0.0}", prefix, percent, partial / curves.Count));
                if ((calc & Calculation.PeakSampleArea) != 0)
                    lines.Add(string.Format("{0}Area above {1}%: {2:0}", prefix, percent, area / curves.Count));
            }
            return string.Join(Environment.NewLine, lines);
        }

        /// <summary>
        /// The samples as ints; with fill, short curves get straight-line samples in between until
        /// they have about 600.
        /// </summary>
        public static IList<int> UShortToInt(ushort[] data, bool fill)
        {
            List<int> values = new List<int>();
            // steps = ceil(600 / (n - 1)). Example: 101 samples give (600+99)/100 = 6, so each of
            // the 100 gaps gets 5 extra points, 601 in all. Without fill, or with one sample or
            // fewer, steps stays 1 and the samples are copied as they are.
            int steps = fill && data.Length > 1 ? (600 + data.Length - 2) / (data.Length - 1) : 1;
            for (int i = 0; i < data.Length; i++)
            {
                values.Add(data[i]);
                for (int k = 1; k < steps && i + 1 < data.Length; k++)
                {
                    // Integer linear interpolation for k = 1..steps-1; the last sample gets no
                    // points after it.
                    values.Add(data[i] + (data[i + 1] - data[i]) * k / steps);
                }
            }
            return values;
        }

        /// <summary>
        /// The samples as ushorts, cut to 0..65535.
        /// </summary>
        public static IList<ushort> IntToUShort(List<int> data)
        {
            return data.Select(v => (ushort)Math.Max(0, Math.Min(ushort.MaxValue, v))).ToList();
        }

        void EnsureSurface()
        {
            // Each side is kept at 1 or more, since a Bitmap needs a positive width and height.
            Size size = new Size(Math.Max(1, ClientSize.Width), Math.Max(1, ClientSize.Height));
            if (_surface.Size != size)
            {
                // A resize loses the old picture, which OnResize then draws again.
                _surface.Dispose();
                _surface = new Bitmap(size.Width, size.Height);
                using (Graphics g = Graphics.FromImage(_surface))
                {
                    g.Clear(BackColor);
                }
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (_last.HasValue)
            {
                // Clearing first keeps the drawn lists matched to the new point positions.
                ClearSurface(false);
                Draw(_last.Value);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            EnsureSurface();
            e.Graphics.DrawImageUnscaled(_surface, 0, 0);
            // The highlight is painted over the copied surface rather than into it, so moving it
            // needs only an Invalidate.
            if (_highlight >= 0 && _highlight < _drawnPoints.Count && _drawnPoints[_highlight].Length > 1)
            {
                using (Pen pen = new Pen(Color.White, 3))
                {
                    e.Graphics.DrawLines(pen, _drawnPoints[_highlight]);
                }
            }
        }

        /// <summary>
        /// Highlights the first drawn curve passing within 5 pixels of the mouse.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!_highlightEnabled)
            {
                return;
            }
            int found = -1;
            // Only the vertices are tested, within 2 px across and 5 px up or down. The first
            // curve found, in drawing order, wins.
            for (int c = 0; c < _drawnPoints.Count && found < 0; c++)
            {
                foreach (Point p in _drawnPoints[c])
                {
                    if (Math.Abs(p.X - e.X) <= 2 && Math.Abs(p.Y - e.Y) <= 5)
                    {
                        found = c;
                        break;
                    }
                }
            }
            // Repaints only when the highlighted curve changes.
            if (found != _highlight)
            {
                _highlight = found;
                Invalidate();
            }
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            if (!_highlightEnabled || _highlight < 0 || _highlight >= _drawnCurves.Count)
            {
                return;
            }
            KeyValuePair<CurveGroup, IList<int>> removed = _drawnCurves[_highlight];
            // Takes the curve out of its group only. The surface and drawn lists keep showing it
            // until the next ClearSurface and Draw.
            removed.Key.Curves.Remove(removed.Value);
            ClearHighlight();
            CurveRemoved?.Invoke(this, EventArgs.Empty);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _surface.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
