using System;
using System.Drawing;
using System.Windows.Forms;
using Talrenix.Cfm.Library;
using Talrenix.Cfm.Protocol;
using Talrenix.Imaging;

namespace Talrenix.Cfm.Imaging
{
    /// <summary>
    /// The curve view of one channel: the learn curve and the latest run curve over the sample
    /// window, the run-minus-learn difference in a strip below, the region being adjusted, and
    /// whatever the decorators add. Pre-decorators draw under the curves, decorators over them.
    /// </summary>
    public class CurveImage : Control
    {
        protected CurveImageState _state = new CurveImageState();
        readonly CfmChannel _channel;
        ICurveResponse _learnCurve, _runCurve;
        int[] _difference = new int[0];
        bool _showVR1, _showVR2, _showVR3, _hideDifferences;
        Color _bgHrColor = Color.Empty, _bgPeakColor = Color.Empty;
        int _penRunWidth = 1, _penLearnWidth = 1, _seperatorWidth = 2;
        int _regionLocation = -1;
        Button _gainEnableButton, _gainProcessButton;

        public CurveImage(CfmChannel channel)
        {
            _channel = channel;
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        public event EventHandler<DecoratorEventArgs> PreDecorators;

        public event EventHandler<DecoratorEventArgs> Decorators;

        /// <summary>
        /// Raised by the auto-gain enable button, with the image as sender.
        /// </summary>
        public event EventHandler AutoGainEnabled;

        /// <summary>
        /// Raised by the auto-gain process button, with the image as sender.
        /// </summary>
        public event EventHandler AutoGainProcess;

        public CfmChannel CfmChannel
        {
            get { return _channel; }
        }

        /// <summary>
        /// A CurveImageState.
        /// </summary>
        public ImagingState State
        {
            get { return _state; }
        }

        public ICurveResponse LearnCurve
        {
            get { return _learnCurve; }
            set
            {
                _learnCurve = value;
                _state.LearnData.Curve = value;
                _regionLocation = -1;
                ReCalculateDifferenceCurve();
            }
        }

        public ICurveResponse RunCurve
        {
            get { return _runCurve; }
            set
            {
                _runCurve = value;
                _state.RunData.Curve = value;
                ReCalculateDifferenceCurve();
            }
        }

        public bool ShowVR1
        {
            get { return _showVR1; }
            set { _showVR1 = value; Invalidate(); }
        }

        public bool ShowVR2
        {
            get { return _showVR2; }
            set { _showVR2 = value; Invalidate(); }
        }

        public bool ShowVR3
        {
            get { return _showVR3; }
            set { _showVR3 = value; Invalidate(); }
        }

        /// <summary>
        /// The learn curve sample where the user put the start of the region shown with the mouse; -1 until the
        /// user puts it (the region then starts at the learn curve's own location of it, VrLoc1 for VR1, and so on).
        /// </summary>
        public int RegionLocation
        {
            get
            {
                return ShownRegion == 0 ? -1 : _regionLocation;
            }
        }

        int ShownRegion
        {
            get { return _showVR1 ? 1 : _showVR2 ? 2 : _showVR3 ? 3 : 0; }
        }

        /// <summary>
        /// Leaves out the difference strip; the plot then takes the whole height.
        /// </summary>
        public bool HideCurveDifferences
        {
            get { return _hideDifferences; }
            set { _hideDifferences = value; Invalidate(); }
        }

        /// <summary>
        /// While set, paints show the last drawn picture and new curves wait.
        /// </summary>
        public bool PauseRefresh { get; set; }

        /// <summary>
        /// Background of the difference strip; empty uses the curve background.
        /// </summary>
        public Color BgHrColor
        {
            set { _bgHrColor = value; Invalidate(); }
        }

        /// <summary>
        /// Background of the caption band at the top of the plot; empty draws no band.
        /// </summary>
        public Color BgPeakColor
        {
            set { _bgPeakColor = value; Invalidate(); }
        }

        public int PenRunWidth
        {
            set { _penRunWidth = value; }
        }

        public int PenLearnWidth
        {
            set { _penLearnWidth = value; }
        }

        /// <summary>
        /// Width of the line between the plot and the difference strip.
        /// </summary>
        public int SeperatorWidth
        {
            set { _seperatorWidth = value; }
        }

        /// <summary>
        /// The force value a curve's plot height stands for: its highest sample or target peak,
        /// whichever is larger, with a quarter more above it.
        /// </summary>
        public static float ActualHeight(ICurveResponse curve)
        {
            return Calculate.CurveHeight(curve);
        }

        /// <summary>
        /// Works out the run-minus-learn difference again from the curves shown.
        /// </summary>
        public void ReCalculateDifferenceCurve()
        {
            ushort[] learn = _learnCurve == null ? null : _learnCurve.Data;
            ushort[] run = _runCurve == null ? null : _runCurve.Data;
            if (learn == null || run == null)
            {
                _difference = new int[0];
            }
            else
            {
                _difference = new int[Math.Min(learn.Length, run.Length)];
                for (int i = 0; i < _difference.Length; i++)
                {
                    _difference[i] = run[i] - learn[i];
                }
            }
            Invalidate();
        }

        /// <summary>
        /// Puts the two auto-gain buttons (enable shown, process hidden) in the top right corner. A learn reports
        /// auto-gain from a pool thread: the buttons are made on the UI thread, or Mono never shows them.
        /// </summary>
        public void AddAutoGainProcessButtons(string tag, Image enableImage, Image processImage)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => AddAutoGainProcessButtons(tag, enableImage, processImage)));
                return;
            }
            RemoveAutoGainProcessMenuItems(tag);
            _gainEnableButton = MakeGainButton(tag, enableImage, 0, (s, e) => AutoGainEnabled?.Invoke(this, e));
            _gainProcessButton = MakeGainButton(tag, processImage, 1, (s, e) => AutoGainProcess?.Invoke(this, e));
            _gainProcessButton.Visible = false;
        }

        Button MakeGainButton(string tag, Image image, int number, EventHandler onClick)
        {
            const int size = 48, spacing = 10;
            Button button = new Button { Tag = tag, Image = image, Size = new Size(size, size) };
            button.Location = new Point(Width - size - spacing, spacing + number * (size + spacing));
            button.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            button.Click += onClick;
            button.Parent = this;
            return button;
        }

        /// <summary>
        /// Removes the buttons added with this tag.
        /// </summary>
        public void RemoveAutoGainProcessMenuItems(string tag)
        {
            if (_gainEnableButton != null && Equals(_gainEnableButton.Tag, tag))
            {
                _gainEnableButton.Dispose();
                _gainEnableButton = null;
            }
            if (_gainProcessButton != null && Equals(_gainProcessButton.Tag, tag))
            {
                _gainProcessButton.Dispose();
                _gainProcessButton = null;
            }
        }

        public void ShowAutoGainEnableButton(bool show)
        {
            if (_gainEnableButton != null)
            {
                _gainEnableButton.Visible = show;
            }
        }

        public void ShowAutoGainProcessButton(bool show)
        {
            if (_gainProcessButton != null)
            {
                _gainProcessButton.Visible = show;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (!PauseRefresh || _state.Bitmap.Size != ClientSize)
            {
                _state.EnsureSize(ClientSize);
                lock (_state.Bitmap)
                {
                    Render();
                }
            }
            e.Graphics.DrawImageUnscaled(_state.Bitmap, 0, 0);
        }

        void Render()
        {
            CurveImageState s = _state;
            Graphics g = s.Graphics;
            int width = s.Bitmap.Width, height = s.Bitmap.Height;
            int strip = _hideDifferences ? 0 : Math.Max(0, Math.Min(s.DifferenceHeight, height / 2));
            s.ActualHeight = height - strip;

            s.Brushes?.Dispose();
            s.Pens?.Dispose();
            s.Brushes = new CurveImageBrushes(s.Colors);
            s.Pens = new CurveImagePens(s.Colors, _penLearnWidth, _penRunWidth, _seperatorWidth);

            g.Clear(s.Colors.Background);
            if (_bgPeakColor != Color.Empty)
            {
                using (Brush band = new SolidBrush(_bgPeakColor))
                {
                    g.FillRectangle(band, 0, 0, width, s.Fonts.Tolerance.GetHeight() + 4);
                }
            }

            // Both curves share one scale so they can be compared.
            float scale = 1;
            int samples = 1;
            foreach (ICurveResponse curve in new[] { _learnCurve, _runCurve })
            {
                if (curve != null && curve.Data != null)
                {
                    scale = Math.Max(scale, ActualHeight(curve));
                    samples = Math.Max(samples, curve.Data.Length);
                }
            }
            MapCurve(s.LearnData, width, samples, scale);
            MapCurve(s.RunData, width, samples, scale);

            DrawRegionOverlay();
            PreDecorators?.Invoke(this, new DecoratorEventArgs(s));

            if (s.LearnData.Points.Length > 1)
            {
                g.DrawLines(s.Pens.Learn, s.LearnData.Points);
            }
            if (s.RunData.Points.Length > 1)
            {
                g.DrawLines(s.Pens.Run, s.RunData.Points);
            }
            if (strip > 0)
            {
                DrawDifferenceStrip(g, width, strip, samples);
            }

            Decorators?.Invoke(this, new DecoratorEventArgs(s));
        }

        /// <summary>
        /// Sample i at x = i * width / (samples - 1); force 0 on the bottom of the plot, scale on its top.
        /// </summary>
        void MapCurve(CurveData data, int width, int samples, float scale)
        {
            ushort[] values = data.Curve == null ? null : data.Curve.Data;
            if (values == null)
            {
                data.Points = new Point[0];
                return;
            }
            Point[] points = new Point[values.Length];
            int peak = 0;
            float xstep = samples > 1 ? (width - 1F) / (samples - 1) : 0;
            for (int i = 0; i < values.Length; i++)
            {
                points[i] = new Point((int)(i * xstep + .5F), (int)(_state.ActualHeight - 1 - values[i] * (_state.ActualHeight - 1) / scale + .5F));
                if (values[i] > values[peak])
                {
                    peak = i;
                }
            }
            data.Points = points;
            data.PeakIndex = peak;
        }

        /// <summary>
        /// Shades the verification region being adjusted, from its start (RegionLocation, else its own location) to the
        /// next location (VrLoc2 for VR1, and so on).
        /// </summary>
        void DrawRegionOverlay()
        {
            CurveData learn = _state.LearnData;
            int region = ShownRegion;
            if (region == 0 || !learn.ContainsData)
            {
                return;
            }
            int[] locations = Locations(learn.Curve);
            int last = learn.Points.Length - 1;
            int x1 = learn.Points[Math.Min(last, RegionLocation >= 0 ? RegionLocation : locations[region - 1])].X;
            int x2 = learn.Points[Math.Min(last, locations[region])].X;
            using (Brush shade = new SolidBrush(Color.FromArgb(70, Color.White)))
            {
                _state.Graphics.FillRectangle(shade, x1, 0, Math.Max(1, x2 - x1), _state.ActualHeight);
            }
        }

        static int[] Locations(ICurveResponse learn)
        {
            return new int[] { learn.VrLoc1, learn.VrLoc2, learn.VrLoc3, learn.VrLoc4 };
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            MoveRegion(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            MoveRegion(e);
        }

        /// <summary>
        /// While a region is shown, the left button puts its start on the learn curve sample under the mouse,
        /// after the start of the region before it and before its own end.
        /// </summary>
        void MoveRegion(MouseEventArgs e)
        {
            int region = ShownRegion;
            Point[] points = _state.LearnData.Points;
            if (e.Button != MouseButtons.Left || region == 0 || !_state.LearnData.ContainsData)
            {
                return;
            }
            int[] locations = Locations(_learnCurve);
            int sample = Math.Max(0, Array.FindLastIndex(points, p => p.X <= e.X));
            _regionLocation = Math.Max(region == 1 ? 0 : locations[region - 2] + 1, Math.Min(locations[region] - 1, sample));
            Invalidate();
        }

        /// <summary>
        /// The run-minus-learn difference, zero in the middle of the strip, scaled to its largest value.
        /// </summary>
        void DrawDifferenceStrip(Graphics g, int width, int strip, int samples)
        {
            int top = _state.ActualHeight;
            using (Brush back = new SolidBrush(_bgHrColor == Color.Empty ? _state.Colors.Background : _bgHrColor))
            {
                g.FillRectangle(back, 0, top, width, strip);
            }
            g.DrawLine(_state.Pens.Seperator, 0, top, width, top);

            int middle = top + strip / 2, largest = 1;
            foreach (int d in _difference)
            {
                largest = Math.Max(largest, Math.Abs(d));
            }
            if (_difference.Length < 2)
            {
                return;
            }
            float xstep = samples > 1 ? (width - 1F) / (samples - 1) : 0;
            float ystep = (strip / 2F - 2) / largest;
            Point[] points = new Point[_difference.Length];
            for (int i = 0; i < points.Length; i++)
            {
                points[i] = new Point((int)(i * xstep + .5F), (int)(middle - _difference[i] * ystep));
            }
            g.DrawLines(_state.Pens.Difference, points);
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
