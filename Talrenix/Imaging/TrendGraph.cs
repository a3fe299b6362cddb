using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Talrenix.Imaging
{
    /// <summary>
    /// A bar graph of the latest readings of one value against its target and tolerance: a title
    /// strip on the left, a Y-axis strip, then one bar per reading. Decorators draw the rest. The
    /// user may drag a tolerance line (CanDrag); Dragged tells where it was let go.
    /// </summary>
    public class TrendGraph : Control
    {
        readonly TrendGraphState _state;
        Color _titleBackground = Color.Gray;
        Button _spcButton;
        bool _displayAdvancedView;
        int _minUpper, _maxUpper = int.MaxValue, _minLower, _maxLower = int.MaxValue;
        bool _dragUpper;
        int _dragStartValue, _dragValue;
        // Value units per pixel above and below the target, frozen while a line is dragged.
        float _upperScale = 1F, _lowerScale = 1F;

        public TrendGraph(TrendGraphState state, string title)
        {
            _state = state;
            Title = title;
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        /// <summary>
        /// Drawn in order after the background, before the bars.
        /// </summary>
        public event EventHandler<DecoratorEventArgs> Decorators;

        /// <summary>
        /// Raised when a dragged tolerance line is let go at a new value; Cancel puts it back.
        /// </summary>
        public event EventHandler<DragEventArgs> Dragged;

        /// <summary>
        /// Raised by the advanced-SPC button; the sender is the button (its Tag is this graph's Tag).
        /// </summary>
        public event EventHandler ShowAdvancedSPC;

        public TrendGraphState State
        {
            get { return _state; }
        }

        public string Title { get; set; }

        /// <summary>
        /// Units shown after the title.
        /// </summary>
        public string RangeUnits { get; set; }

        public TrendGraphType TrendGraphType { get; set; }

        /// <summary>
        /// The readings are distances from the target already, so zero sits on the target line.
        /// </summary>
        public bool IsDataNormalised { get; set; }

        /// <summary>
        /// A drag anywhere in the reading area moves the upper line.
        /// </summary>
        public bool DragAlwaysUpper { get; set; }

        public bool CanDrag { get; set; }

        public bool IsDragging { get; private set; }

        /// <summary>
        /// Whether the line being dragged is the upper one.
        /// </summary>
        public bool IsDraggingUpper
        {
            get { return _dragUpper; }
        }

        /// <summary>
        /// The last drag was let go and not cancelled.
        /// </summary>
        public bool IsDraggingCommitted { get; private set; }

        /// <summary>
        /// With UseGrossChgLimit, a drag moves a limit at most this far from InitialTarget.
        /// </summary>
        public uint GrossChgLimit { get; set; }

        public bool UseGrossChgLimit { get; set; }

        /// <summary>
        /// The limit the gross change is measured from; 0 takes the limit at the next drag.
        /// </summary>
        public int InitialTarget { get; set; }

        /// <summary>
        /// True while the advanced SPC view opened from this graph is shown.
        /// </summary>
        public bool DisplayAdvancedView
        {
            get { return _displayAdvancedView; }
        }

        public void SetTitleBackgroundColour(Color colour)
        {
            _titleBackground = colour;
            Invalidate();
        }

        /// <summary>
        /// The range a dragged upper and lower limit may take.
        /// </summary>
        public void SetDragLimits(int minUpper, int maxUpper, int minLower, int maxLower)
        {
            _minUpper = minUpper;
            _maxUpper = maxUpper;
            _minLower = minLower;
            _maxLower = maxLower;
        }

        /// <summary>
        /// Shows the last ReadingCount readings of range; maxNumber is the number of the last one.
        /// </summary>
        public void SetRange(List<TrendGraphReading> range, int maxNumber)
        {
            int count = Math.Min(range.Count, _state.Parameters.ReadingCount);
            _state.Readings = range.GetRange(range.Count - count, count);
            _state.Positions.ReadingLabelUpper = maxNumber;
            Invalidate();
        }

        public void ClearReadings()
        {
            _state.Readings.Clear();
            _state.Positions.ReadingLabelUpper = 0;
            Invalidate();
        }

        /// <summary>
        /// Shows or hides the small button in the lower left corner that opens the advanced SPC view.
        /// </summary>
        public void ShowSPCAdvanceBtn(bool show)
        {
            if (_spcButton == null)
            {
                if (!show)
                {
                    return;
                }
                _spcButton = new Button { Size = new Size(18, 18), FlatStyle = FlatStyle.Flat, Image = MakeSpcGlyph(), TabStop = false };
                _spcButton.FlatAppearance.BorderSize = 0;
                _spcButton.Location = new Point(0, Height - _spcButton.Height);
                _spcButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
                _spcButton.Click += OnSpcButtonClick;
                _spcButton.Parent = this;
            }
            _spcButton.Visible = show;
        }

        void OnSpcButtonClick(object sender, EventArgs e)
        {
            _spcButton.Tag = Tag;
            _displayAdvancedView = true;
            try
            {
                ShowAdvancedSPC?.Invoke(_spcButton, e);
            }
            finally
            {
                _displayAdvancedView = false;
                Invalidate();
            }
        }

        /// <summary>
        /// Three bars of rising height, the button's picture.
        /// </summary>
        static Bitmap MakeSpcGlyph()
        {
            Bitmap glyph = new Bitmap(14, 14);
            using (Graphics g = Graphics.FromImage(glyph))
            {
                g.FillRectangle(Brushes.SteelBlue, 1, 8, 3, 5);
                g.FillRectangle(Brushes.SteelBlue, 5, 4, 3, 9);
                g.FillRectangle(Brushes.SteelBlue, 9, 1, 3, 12);
            }
            return glyph;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            _state.EnsureSize(ClientSize);
            lock (_state.Bitmap)
            {
                Render();
            }
            e.Graphics.DrawImageUnscaled(_state.Bitmap, 0, 0);
        }

        void Render()
        {
            TrendGraphState s = _state;
            Graphics g = s.Graphics;
            int width = s.Bitmap.Width, height = s.Bitmap.Height;

            ApplyHoldMarkers();
            if (!IsDragging)
            {
                LayoutPositions(width, height);
            }

            g.Clear(s.Colors.Background);
            using (Brush title = new SolidBrush(_titleBackground))
            {
                g.FillRectangle(title, 0, 0, s.Positions.TitlePosition, height);
            }
            DrawTitle(g, height);

            if (s.TrendDisabled)
            {
                g.FillRectangle(Brushes.Silver, s.Positions.SeperatorPosition, 0, width - s.Positions.SeperatorPosition, height);
            }

            Decorators?.Invoke(this, new DecoratorEventArgs(s));

            if (!s.TrendDisabled)
            {
                DrawBars(g, height);
            }
            if (IsDragging)
            {
                int y = ValueToY(_dragUpper ? _dragValue : -_dragValue);
                using (Pen pen = new Pen(s.Colors.Tolerance, 2F) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dash })
                {
                    g.DrawLine(pen, s.Positions.SeperatorPosition, y, width, y);
                }
            }
        }

        /// <summary>
        /// Moves the log line for a held reading as the flags set by the channel view ask.
        /// </summary>
        void ApplyHoldMarkers()
        {
            TrendGraphState s = _state;
            if (s.IsHolding && (s.HoldThumbClicked || s.ScrollMemoryChanged) && s.LineMarkerIndex >= 0)
            {
                s.Positions.LogLineReading = Math.Min(s.LineMarkerIndex, s.Parameters.ReadingCount - 1);
            }
            else if (s.IsHolding && s.NewCurveData && s.Readings.Count >= s.Parameters.ReadingCount && s.Positions.LogLineReading > 0)
            {
                s.Positions.LogLineReading--;
            }
            s.HoldThumbClicked = s.ScrollMemoryChanged = s.NewCurveData = false;
        }

        void LayoutPositions(int width, int height)
        {
            TrendGraphState s = _state;
            TrendGraphPositions p = s.Positions;
            p.TitlePosition = (int)s.Fonts.Title.GetHeight() + 6;
            p.SeperatorPosition = p.TitlePosition + s.Parameters.SeperatorSpace;
            p.TolerancePosition = Math.Max(10, height / 8);
            float interval = (float)(width - p.SeperatorPosition) / s.Parameters.ReadingCount;
            p.XInterval = (int)interval;
            p.BarWidth = (int)(interval * s.Parameters.BarRatio);

            bool hasLower = TrendGraphType != TrendGraphType.Region;
            p.TargetPosition = hasLower ? height / 2 : height - p.TolerancePosition;
            p.UpperPixelCount = Math.Max(1, p.TargetPosition - p.TolerancePosition);
            p.LowerPixelCount = hasLower ? Math.Max(1, height - p.TolerancePosition - p.TargetPosition) : 0;

            // Without a limit the largest deviation shown fills the span up to the line.
            int upper = s.Values.UpperLimit, lower = s.Values.LowerLimit;
            foreach (TrendGraphReading r in s.Readings)
            {
                int d = Deviation(r.Value1);
                if (s.Values.UpperLimit <= 0 && d > upper) upper = d;
                if (s.Values.LowerLimit <= 0 && -d > lower) lower = -d;
            }
            _upperScale = Math.Max(1, upper) / (float)p.UpperPixelCount;
            _lowerScale = Math.Max(1, lower) / (float)Math.Max(1, p.LowerPixelCount);
        }

        int Deviation(int value)
        {
            return IsDataNormalised ? value : value - _state.Values.Target;
        }

        /// <summary>
        /// Y of a deviation from the target (positive is up).
        /// </summary>
        int ValueToY(int deviation)
        {
            TrendGraphPositions p = _state.Positions;
            float y = deviation >= 0 ? p.TargetPosition - deviation / _upperScale : p.TargetPosition - deviation / _lowerScale;
            return (int)Math.Max(1, Math.Min(_state.Bitmap.Height - 1, y));
        }

        void DrawTitle(Graphics g, int height)
        {
            string text = string.IsNullOrEmpty(RangeUnits) ? Title : Title + " (" + RangeUnits + ")";
            if (string.IsNullOrEmpty(text))
            {
                return;
            }
            var state = g.Save();
            g.TranslateTransform(0, height);
            g.RotateTransform(-90);
            g.DrawString(text, _state.Fonts.Title, _state.Brushes.Title, new RectangleF(0, 0, height, _state.Positions.TitlePosition), ImagingOps.MiddleCenter);
            g.Restore(state);
        }

        void DrawBars(Graphics g, int height)
        {
            TrendGraphState s = _state;
            float interval = (float)(s.Bitmap.Width - s.Positions.SeperatorPosition) / s.Parameters.ReadingCount;
            int count = Math.Min(s.Readings.Count, s.Parameters.ReadingCount);
            for (int i = 0; i < count; i++)
            {
                TrendGraphReading r = s.Readings[i];
                int d = Deviation(r.Value1);
                int y = ValueToY(d);
                float x = s.Positions.SeperatorPosition + interval * i;
                float barWidth = Math.Max(1F, interval * s.Parameters.BarRatio);
                int top = Math.Min(y, s.Positions.TargetPosition), bottom = Math.Max(y, s.Positions.TargetPosition);
                g.FillRectangle(BarBrush(r, d), x, top, barWidth, Math.Max(1, bottom - top));

                if (s.DataClassification != null && i < s.DataClassification.Count && !string.IsNullOrEmpty(s.DataClassification[i].ClassName))
                {
                    using (Brush mark = new SolidBrush(s.DataClassification[i].ClassColour))
                    {
                        g.FillRectangle(mark, x, height - 5, barWidth, 4);
                    }
                }
            }
        }

        Brush BarBrush(TrendGraphReading r, int deviation)
        {
            TrendGraphState s = _state;
            if (r.Learned || s.IsLearning)
            {
                return s.Brushes.Learn;
            }
            if ((s.Values.UpperLimit > 0 && deviation > s.Values.UpperLimit) || (s.Values.LowerLimit > 0 && -deviation > s.Values.LowerLimit))
            {
                return s.Brushes.Fail;
            }
            return r.IsATR ? s.Brushes.ATR : s.Brushes.Pass;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            TrendGraphPositions p = _state.Positions;
            if (!CanDrag || e.Button != MouseButtons.Left || e.X < p.SeperatorPosition)
            {
                return;
            }
            int upperY = p.TargetPosition - p.UpperPixelCount, lowerY = p.TargetPosition + p.LowerPixelCount;
            if (DragAlwaysUpper || Math.Abs(e.Y - upperY) <= 5)
            {
                _dragUpper = true;
            }
            else if (p.LowerPixelCount > 0 && Math.Abs(e.Y - lowerY) <= 5)
            {
                _dragUpper = false;
            }
            else
            {
                return;
            }
            _dragStartValue = _dragUpper ? _state.Values.UpperLimit : _state.Values.LowerLimit;
            _dragValue = _dragStartValue;
            if (UseGrossChgLimit && InitialTarget == 0)
            {
                InitialTarget = _dragStartValue;
            }
            IsDragging = true;
            Capture = true;
            OnMouseMove(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!IsDragging)
            {
                return;
            }
            TrendGraphPositions p = _state.Positions;
            int value = _dragUpper ? (int)((p.TargetPosition - e.Y) * _upperScale) : (int)((e.Y - p.TargetPosition) * _lowerScale);
            value = _dragUpper ? Math.Max(_minUpper, Math.Min(_maxUpper, value)) : Math.Max(_minLower, Math.Min(_maxLower, value));
            if (UseGrossChgLimit)
            {
                value = (int)Math.Max(InitialTarget - (long)GrossChgLimit, Math.Min(InitialTarget + (long)GrossChgLimit, value));
            }
            _dragValue = value;
            SetLimit(value);
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (!IsDragging)
            {
                return;
            }
            IsDragging = false;
            Capture = false;
            if (_dragValue != _dragStartValue)
            {
                DragEventArgs args = new DragEventArgs(_dragUpper, _dragStartValue, _dragValue);
                Dragged?.Invoke(this, args);
                IsDraggingCommitted = !args.Cancel;
                if (args.Cancel)
                {
                    SetLimit(_dragStartValue);
                }
            }
            Invalidate();
        }

        void SetLimit(int value)
        {
            if (_dragUpper)
            {
                _state.Values.UpperLimit = value;
            }
            else
            {
                _state.Values.LowerLimit = value;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _state.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
