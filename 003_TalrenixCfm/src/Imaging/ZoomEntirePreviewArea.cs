/*
 * Shows a whole recording as a downsampled envelope and lets the user drag a selection over it.
 * The selection is turned into a sample start and count and reported through PositionChanged.
 * Initialize must run first: it stores the data and scales, builds the envelope, and only then
 * hooks Resize, so later size changes rebuild the envelope and bitmap. While dragging, the shaded
 * area follows the mouse; otherwise it is drawn from the stored Index and Count, mapped back to
 * pixels with the same samples-per-pixel ratio. Start and duration labels are shown in
 * milliseconds, derived from the microseconds-per-sample value. Setting Freeze makes the control
 * ignore all mouse input.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using Talrenix.Imaging;
using Talrenix.Cfm.Controller;

namespace Talrenix.Cfm.Imaging
{
    public class ZoomEntirePreviewArea : Control
    {
        /***************************************************************/
        #region variables

        private int _numSamples;
        /// <summary>
        /// Reach, in samples, of the neighbourhood searched for each pixel's peak.
        /// </summary>
        private const int Offset = 30;
        private int _maxHeight;
        private ulong _microPerSample;
        /// <summary>
        /// Empty until Initialize runs, so an earlier OnResize yields a ratio of 0.
        /// </summary>
        private IList<ushort> _data = new ushort[0];

        private Graphics _g;
        private Bitmap _b;

        private bool _freeze;
        VHighlightEventArgs _ve = new VHighlightEventArgs();
        Point[] _points;
        /// <summary>
        /// Samples per pixel, set in OnResize and reused by OnPaint to map Index and Count back to
        /// pixels.
        /// </summary>
        float _ratio;

        public event EventHandler<HightlightEventArgs> PositionChanged;
        #endregion

        /***************************************************************/
        #region properties

        public int Index
        {
            get { return _ve.Index; }
            set { _ve.Index = value; }
        }

        public int Count
        {
            get { return _ve.Count; }
            set { _ve.Count = value; }
        }

        public bool Freeze
        {
            get { return _freeze; }
            set { _freeze = value; }
        }
        #endregion

        /***************************************************************/
        #region creation

        public ZoomEntirePreviewArea()
            : this(null, null)
        { }

        /// <summary>
        /// The external begin handler is hooked before this control's own MouseDown, and the end
        /// handler after its own MouseUp. So the begin handler runs before the drag starts, and the
        /// end handler runs after PositionChanged has been raised.
        /// </summary>
        public ZoomEntirePreviewArea(MouseEventHandler beginShift, MouseEventHandler endShift)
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

        public void Initialize(IList<ushort> data, int maxHeight,
            ulong microSecondsPerSample, uint numSamples)
        {
            _data = data;
            _numSamples = (int)numSamples;
            _maxHeight = maxHeight;
            _microPerSample = microSecondsPerSample;
            // Called directly so the envelope and bitmap exist before any Resize event arrives.
            OnResize(null, null);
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
        #endregion

        /***************************************************************/
        #region behavior

        private void GetBaseValues(out int startIndex, out int count)
        {
            // Pixels map to samples in proportion to the data length. With Width 500, 10000
            // samples, StartX 300 and EndX 100, start is 6000 and end is 2000. That gives
            // startIndex 2000 and count 4000 before VHighlight.EnsureBounds receives them with the
            // data length.
            int start = (int)((_ve.StartX / (float)Width) * _data.Count);
            int end = (int)((_ve.EndX / (float)Width) * _data.Count);
            count = Math.Abs(start - end);
            startIndex = Math.Min(start, end);
            VHighlight.EnsureBounds(ref startIndex, ref count, _data.Count);
        }

        /// <summary>
        /// Raises value to the largest 14-bit reading within offset - 1 samples on either side of
        /// index. Positions beyond the list are skipped, and value keeps what the caller passed in
        /// when nothing larger is found.
        /// </summary>
        private static void FindHighest(ref int value, IList<ushort> data, int index, int offset)
        {
            for (int i = 0; i < offset; i++)
            {
                int pos = index + i;
                if (pos < data.Count && pos > 0 && (data[pos] & 0x3FFF) > value)
                {
                    value = data[pos] & 0x3FFF;
                }
            }

            for (int i = 0; i > -offset; i--)
            {
                int pos = index + i;
                if (pos < data.Count && pos > 0 && (data[pos] & 0x3FFF) > value)
                {
                    value = data[pos] & 0x3FFF;
                }
            }
            
        }

        private void OnResize(object o, EventArgs e)
        {
            // With 10000 samples over 500 pixels, _ratio is 20, so pixel 10 searches around sample
            // 200.
            _ratio = (float)_data.Count / (float)Width;
            _points = new Point[Width];

            for (int index = 0; index < _points.Length; index++)
            {
                _points[index].X = index;
                int pos = (int)((index * _ratio) + 0.5f);
                int value = 0;
                FindHighest(ref value, _data, pos, Offset);
                int usedvalue = value & 0x3FFF;

                // Scaled against _maxHeight and flipped so larger values sit higher, then clamped
                // into 0 to Height - 1. With Height 100 and _maxHeight 16383, a peak of 8192 gives
                // Y 50.
                _points[index].Y = Height - (int)(((Height) * (usedvalue / (float)_maxHeight)) + 0.5f);

                if (_points[index].Y >= Height)
                {
                    _points[index].Y = Height - 1;
                }
                if (_points[index].Y < 0)
                {
                    _points[index].Y = 0;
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

            int tempstart;
            int tempcount;
            int temptop;
            int tempwidth;
            // While dragging, the rectangle and the labels come from the live pixel span.
            if (_ve.IsDragging)
            {
                tempwidth = Math.Abs(_ve.EndX - _ve.StartX);
                temptop = Math.Min(_ve.StartX, _ve.EndX);

                GetBaseValues(out tempstart, out tempcount);
            }
            else
            {
                // Dividing by _ratio returns to pixels: Index 2000 and Count 4000 at 20 samples
                // per pixel give left 100 and width 200.
                temptop = (int)((_ve.Index / _ratio) + 0.5f);
                int ePos = (int)(((_ve.Index + _ve.Count) / _ratio) + 0.5f);
                tempwidth = ePos - temptop;
                tempstart = _ve.Index;
                tempcount = _ve.Count;
            }
            _g.FillRectangle(_ve.FillBrush, new Rectangle(temptop, 0, tempwidth, Height));
            _g.DrawString("Start location: " +
                Talrenix.Cfm.Controller.RealtimeController.SampleToMilliseconds(tempstart, _microPerSample)
                .ToString() + "ms",
                _ve.TextFont, _ve.TextBrush, new RectangleF(0, 0, Width, Height), ImagingOps.TopLeft);

            _g.DrawString("Duration: " +
                Talrenix.Cfm.Controller.RealtimeController.SampleToMilliseconds(tempcount, _microPerSample).ToString() + "ms",
                _ve.TextFont, _ve.TextBrush, new RectangleF(0, 0, Width, Height), ImagingOps.TopRight);

            _ve.PointsPen.Color = Color.Yellow;
            // DrawLines needs at least two points, so a control one pixel wide draws no envelope.
            if (_points.Length > 1)
            {
                _g.DrawLines(_ve.PointsPen, _points);
            }
            

            e.Graphics.DrawImage(_b, 0, 0);
        }

        private void OnMouseDown(object o, MouseEventArgs e)
        {
            if (_freeze) return;
            VHighlight.OnMouseDown(_ve, e);
        }

        private void OnMouseMove(object o, MouseEventArgs e)
        {
            if (_freeze) return;
            VHighlight.OnMouseMove(_ve, e);
            Invalidate();
        }

        /// <summary>
        /// Converts the final pixel span to samples, raises PositionChanged, then ends the drag.
        /// OnPaint then goes back to the stored Index and Count, which this control does not update
        /// itself.
        /// </summary>
        private void OnMouseUp(object o, MouseEventArgs e)
        {
            if (_freeze) return;

            int start;
            int count;

            GetBaseValues(out start, out count);

            if (PositionChanged != null)
            {
                PositionChanged(this, new HightlightEventArgs(start, count));
            }

            _ve.IsDragging = false;
            Invalidate();
        }
        #endregion
    }
}
