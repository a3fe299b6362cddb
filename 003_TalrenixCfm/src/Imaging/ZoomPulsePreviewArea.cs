/*
 * Draws two pulse bits, 0x4000 and 0x8000, as square-wave traces stacked in the upper and lower
 * halves, for the window of samples given by Index and Count. A drag across the control selects
 * part of that window. On mouse up, the pixel span is mapped to sample indices inside the window
 * and reported through PositionChanged. Initialize hooks the Resize handler, and setting Index or
 * Count raises Resize, so the traces and bitmap are rebuilt only after Initialize has run.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Talrenix.Imaging;

namespace Talrenix.Cfm.Imaging
{
    public class ZoomPulsePreviewArea : Control
    {

        /// <summary>
        /// Set by Initialize; mouse-up handling is skipped while it is null.
        /// </summary>
        ushort[] _data;

        private Graphics _g;
        private Bitmap _b;

        Point[] _points1;
        Point[] _points2;

        public event EventHandler<HightlightEventArgs> PositionChanged;
        VHighlightEventArgs _ve = new VHighlightEventArgs();

        public Color Pulse1Color = Color.Orange;
        public Color Pulse2Color = Color.Red;

        public ZoomPulsePreviewArea()
            : this(null, null)
        { }

        public ZoomPulsePreviewArea(MouseEventHandler beginShift, MouseEventHandler endShift)
        {
            Paint += OnPaint;

            if (beginShift != null)
            {
                MouseDown += beginShift;
            }

            MouseDown += OnMouseDown;
            MouseMove += OnMouseMove;
            MouseUp += OnMouseUp;
            if (endShift != null)
            {
                MouseUp += endShift;
            }
        }

        public void Initialize(ushort[] data)
        {
            _data = data;
            Resize += OnResize;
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

        public int Index
        {
            get { return _ve.Index; }
            set
            {
                _ve.Index = value; 
                // OnResize(null) resolves to Control.OnResize(EventArgs), which raises Resize and
                // so reaches the private handler once Initialize has subscribed it.
                OnResize(null);
            }
        }

        public int Count
        {
            get { return _ve.Count; }
            set
            {
                _ve.Count = value;
                OnResize(null);
            }
        }

        /// <summary>
        /// Maps the pixel span into the shown window rather than the whole data. With Index 2000,
        /// Count 400 and Width 200, each pixel is 2 samples, so a drag from 50 to 150 gives
        /// startIndex 2100 and count 200 before VHighlight.EnsureBounds receives them.
        /// </summary>
        void GetBaseValues(out int startIndex, out int count)
        {
            int start = Math.Min(_ve.StartX, _ve.EndX);
            int pixels = Math.Abs(_ve.EndX - _ve.StartX);
            float ratio = _ve.Count / (float)Width;

            startIndex = _ve.Index + (int)(ratio * start);

            count = (int)(ratio * pixels);

            VHighlight.EnsureBounds(ref startIndex, ref count, _data.Length);
        }

        private void OnResize(object o, EventArgs e)
        {
            int startIndex = _ve.Index;

            // A window running past the end is shifted back to end at the last sample: with 1000
            // samples, Index 950 and Count 100, drawing starts at 900. A Count larger than the
            // data pushes this below zero, where it is held at -1.
            if (_ve.Index + _ve.Count > _data.Length)
            {
                startIndex = _data.Length - _ve.Count;
            }
            if (startIndex < -1)
            {
                startIndex = -1;
            }
            

            // The bitmap is rebuilt only here, after both point arrays, so a non-null _g means the
            // traces exist. With Count 0 nothing is rebuilt.
            if (_ve.Count > 0)
            {
                float xratio = Width / (float)_ve.Count;
                int middle = (int)((Height / 2.0f) + 0.5f);
                int middleoffset = (int)((Height / 8.0f) + 0.5f);
                _points1 = new Point[_ve.Count];
                _points2 = new Point[_ve.Count];

                int index;
                for (int i = 0; i < _ve.Count; i++)
                {
                    index = i + startIndex;

                    if (index >= 0 && index < _data.Length)
                    {
                        _points1[i].X = (int)((xratio * i) + 0.5f);
                        _points2[i].X = _points1[i].X;

                        int measureleft = _data[index] & 0x4000;
                        int measureright = _data[index] & 0x8000;

                        // For Height 80, middle is 40 and middleoffset is 10. The first trace then
                        // sits at 10 when its bit is set and 30 when clear; the second sits at 50
                        // and 70.
                        _points1[i].Y = (measureleft > 0) ? middleoffset : middle - middleoffset;
                        _points2[i].Y = (measureright > 0) ? middle + middleoffset : Height - middleoffset;
                    }
                }

                if (_b != null)
                {
                    _b.Dispose();
                }

                if (_g != null)
                {
                    _g.Dispose();
                }

                if (Width == 0 || Height == 0)
                {
                    return;
                }

                _b = new Bitmap(Width, Height);
                _g = Graphics.FromImage(_b);
            }
        }

        protected override void OnPaintBackground(PaintEventArgs pevent)
        { }

        private void OnPaint(object o, PaintEventArgs e)
        {
            if (_g == null)
            {
                e.Graphics.Clear(BackColor);
                return;
            }

            _g.Clear(BackColor);

            _ve.PointsPen.Color = Pulse1Color;
            // DrawLines needs at least two points; these traces wait for three.
            if (_points1.Length > 2)
            {
                _g.DrawLines(_ve.PointsPen, _points1);
            }

            _ve.PointsPen.Color = Pulse2Color;
            if (_points2.Length > 2)
            {
                _g.DrawLines(_ve.PointsPen, _points2);
            }

            // The selection stays shaded whenever the recorded start and end differ, not only
            // while dragging.
            if (_ve.StartX != _ve.EndX)
            {
                int width = Math.Abs(_ve.EndX - _ve.StartX);
                int left = Math.Min(_ve.StartX, _ve.EndX);
                Rectangle r = new Rectangle(left, 0, width, Height);
                _g.FillRectangle(_ve.FillBrush, r);
            }

            e.Graphics.DrawImage(_b, 0, 0);
        }

        private void OnMouseDown(object sender, MouseEventArgs e)
        {
            VHighlight.OnMouseDown(_ve, e);
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            VHighlight.OnMouseMove(_ve, e);
            Invalidate();
        }

        private void OnMouseUp(object sender, MouseEventArgs e)
        {
            // Ignored until Initialize has supplied data.
            if (_data != null)
            {
                int start;
                int count;

                GetBaseValues(out start, out count);

                if (PositionChanged != null)
                {
                    PositionChanged(this, new HightlightEventArgs(start, count));
                }

                VHighlight.OnMouseUp(_ve, e);
                Invalidate();
            }
        }
    }
}
