/*
 * Plots a live stream of 16-bit samples in a sliding window. AddPoint appends a sample and, once
 * _interval samples are held, drops the oldest. Each paint scales the low 14 bits into a line
 * across the upper area, and draws bits 0x4000 and 0x8000 as two square-wave traces in the bottom
 * band. Drawing goes to an offscreen bitmap, rebuilt on every resize, which is then copied to the
 * screen in one call. Callers set Retrieving or WaitingForTrigger to show a status text, and call
 * Rotate to advance a spinning indicator, which also requests the repaint.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using System.Windows.Forms;

using Talrenix.Cfm.Protocol;

namespace Talrenix.Cfm.Imaging
{
    public class RealtimePreview : UserControl
    {
        #region variables

        /// <summary>
        /// Height of each pulse band as a percent of the control height; the same number is also
        /// used directly as the indicator's size in pixels.
        /// </summary>
        private const int BoxSize = 10;
        private const int PulsePercentage = 10;

        /// <summary>
        /// Window length: the most samples held at once, and the number of horizontal steps the
        /// width is split into.
        /// </summary>
        private int _interval;
        private List<ushort> _points = new List<ushort>();

        private Graphics _g;
        private Bitmap _b;
        private Pen _p = new Pen(Color.Empty);

        public Color LineColor = Color.Aqua;
        public Color IndicatorColor = Color.GreenYellow;

        public Color Pulse1Color = Color.Orange;
        public Color Pulse2Color = Color.Red;

        /// <summary>
        /// Scale for the sample line: it grows during painting to the largest 14-bit value seen and
        /// only shrinks when set through MaxValue. Starting at 1 keeps the first division nonzero.
        /// </summary>
        private uint _maxValue = 1;

        public bool WaitingForTrigger;
        public bool Retrieving;
        private string _txtwaitingtrigger;
        private string _txtretrieving;

        /// <summary>
        /// Byte counter advanced by Rotate; it wraps to 0 after 255.
        /// </summary>
        byte _rotate;
        #endregion

        /***************************************************************/
        #region creation

        public RealtimePreview()
            : this(20)
        { }

        /// <summary>
        /// The status texts are only set when the resource manager exists; otherwise they stay
        /// null.
        /// </summary>
        public RealtimePreview(int interval)
        {
            _interval = interval;
            Resize += OnResize;
            Paint += OnPaint;

            if (Library.CfmOps.RM != null)
            {
                _txtwaitingtrigger = Library.CfmOps.RM.GetString("RT_WaitingForTrigger") + " ...";
                _txtretrieving = Library.CfmOps.RM.GetString("RT_RetrievingSamples") + " ...";
            }
            
        }

        /// <summary>
        /// Releases the old bitmap and its Graphics before making ones that match the new size. A
        /// zero width or height leaves both null, so OnPaint falls back to clearing the screen
        /// directly.
        /// </summary>
        private void OnResize(object o, EventArgs e)
        {
            if (_b != null)
            {
                _b.Dispose();
                _b = null;
            }

            if (_g != null)
            {
                _g.Dispose();
                _g = null;
            }

            if (Width == 0 || Height == 0)
            {
                return;
            }

            _b = new Bitmap(Width, Height);
            _g = Graphics.FromImage(_b);
        }

        protected override void Dispose(bool disposing)
        {
            if (_g != null)
            {
                _g.Dispose();
            }
            if (_b != null)
            {
                _b.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        /***************************************************************/
        #region behavior
        protected override void OnPaintBackground(PaintEventArgs e)
        { }

        private void OnPaint(object o, PaintEventArgs e)
        {
            if (_g == null)
            {
                e.Graphics.Clear(BackColor);
                return;
            }

            // Everything below draws into the bitmap, which is cleared here because
            // OnPaintBackground paints nothing.
            _g.Clear(BackColor);

            if (Retrieving)
            {
                using (Font f = new Font(FontFamily.GenericSansSerif, 10, FontStyle.Regular))
                {
                    using (SolidBrush t = new SolidBrush(Color.Cyan))
                    {
                        _g.DrawString(_txtretrieving, f, t, ClientRectangle);
                    }
                }
            }
            else if (WaitingForTrigger)
            {
                using (Font f = new Font(FontFamily.GenericSansSerif, 10, FontStyle.Regular))
                {
                    using (SolidBrush t = new SolidBrush(Color.Yellow))
                    {
                        _g.DrawString(_txtwaitingtrigger, f, t, ClientRectangle);
                    }
                }
                
            }

            // DrawLines needs at least two points; this branch waits for three.
            if (_points.Count > 2)
            {
                // For Height 200: boxpixels is 20, linespace is 160 for the sample line, and
                // pulseticker is 180, the centre between the two 20-pixel pulse bands below it.
                int boxpixels = (int)(BoxSize * Height / 100.0f + 0.5f);
                int linespace = Height - (boxpixels * 2);
                int pulseticker = linespace + boxpixels;

                int x, y;
                // The 0.5 is added to the step itself, not to each x. With Width 400 and _interval
                // 20 the step is 20.5, so sample 19 lands at x 389.
                float xtick = (Width / (float)_interval) + 0.5f;
                Point[] points = new Point[_points.Count];
                for (int index = 0; index < points.Length; index++)
                {
                    x = (int)(xtick * index);
                    int measure = _points[index] & 0x3FFF;
                    if (measure > _maxValue) _maxValue = (ushort)measure;

                    // A rounded share of linespace, subtracted from linespace so that larger
                    // values sit higher. With _maxValue 1000, a measure of 500 and linespace 160,
                    // the point lands at y 80.
                    y = (int)((measure / (float)_maxValue * linespace) + 0.5f);
                    points[index] = new Point(x, linespace - y);
                }

                // For boxpixels 20, boxhalf is 10 and pulsepix is 5. The first pulse trace then
                // sits at 165 when its bit is set and 175 when clear; the second sits at 185 and
                // 195.
                int boxhalf = (int)((boxpixels / 2.0f) + 0.5f);
                int pulsepix = (int)((boxpixels / 4.0f) + 0.5f);

                Point[] pulse1 = new Point[_points.Count];
                for (int index = 0; index < points.Length; index++)
                {
                    int measure = _points[index] & 0x4000;

                    y = pulseticker - boxhalf;
                    y += (measure > 0) ? -pulsepix : pulsepix;
                    pulse1[index].X = points[index].X;
                    pulse1[index].Y = y;
                }

                Point[] pulse2 = new Point[_points.Count];
                for (int index = 0; index < points.Length; index++)
                {
                    int measure = _points[index] & 0x8000;
                    
                    y = pulseticker + boxhalf;
                    y += (measure > 0) ? -pulsepix : pulsepix;
                    pulse2[index].X = points[index].X;
                    pulse2[index].Y = y;
                }

                _p.Color = LineColor;
                _g.DrawLines(_p, points);

                _p.Color = Pulse1Color;
                _g.DrawLines(_p, pulse1);

                _p.Color = Pulse2Color;
                _g.DrawLines(_p, pulse2);
            }

            // Each _rotate value picks one of four strokes in the top-right corner, tested in this
            // order. 0 gives the diagonal from the corner, 1 the vertical, 2 the opposite diagonal
            // and 3 the horizontal. The tests are not a plain modulo-4 cycle, so 6 shows the
            // horizontal again.
            if (!WaitingForTrigger)
            {
                _p.Color = IndicatorColor;
                if (_rotate % 4 == 0)
                {
                    _g.DrawLine(_p, Width, 0, Width - BoxSize, (int)BoxSize);
                }
                else if (_rotate % 3 == 0)
                {
                    _g.DrawLine(_p, Width, BoxSize / 2, Width - BoxSize, BoxSize / 2);
                }
                else if (_rotate % 2 == 0)
                {
                    _g.DrawLine(_p, Width - BoxSize, 0, Width, (int)BoxSize);
                }
                else
                {
                    _g.DrawLine(_p, Width - (BoxSize / 2), 0, Width - (BoxSize / 2), BoxSize);
                }
            }


            // A single copy of the finished bitmap to the screen.
            e.Graphics.DrawImage(_b, 0, 0);
        }

        public void AddPoint(RealtimePointResponse point)
        {
            // Once the window is full the oldest sample is removed first, so the list never
            // exceeds _interval.
            if (_points.Count == _interval)
            {
                _points.RemoveAt(0);
            }
            _points.Add(point.Point);
        }

        /// <summary>
        /// This is the only member here that repaints; AddPoint and ClearPoints change the data
        /// without invalidating.
        /// </summary>
        public void Rotate()
        {
            _rotate++;
            Invalidate();
        }

        public void ClearPoints()
        {
            _points.Clear();
        }
        #endregion

        /***************************************************************/
        #region properties

        public uint MaxValue
        {
            get { return _maxValue; }
            set { _maxValue = value; }
        }
        #endregion
    }
}
