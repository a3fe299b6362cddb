using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Talrenix.Cfm.Library;
using Talrenix.Cfm.Protocol;

namespace Talrenix.Cfm.Imaging
{
    /// <summary>
    /// A row of the last ThumbCount run curves as thumbnails, oldest on the left.
    /// </summary>
    public class ThumbStripControl : Control
    {
        readonly List<ThumbCurveControl> _thumbs = new List<ThumbCurveControl>();
        int _nextATCSampleID;

        public ThumbStripControl()
        {
            ThumbCount = 20;
            ATCFirstSampleID = -1;
            BackColor = ThumbColors.Singleton.BackColor;
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        /// <summary>
        /// Most thumbs shown; a new one pushes the oldest out.
        /// </summary>
        public int ThumbCount { get; set; }

        /// <summary>
        /// Strip position of the first thumb of the ATC run, -1 when none.
        /// </summary>
        public int ATCFirstSampleID { get; set; }

        /// <summary>
        /// A thumb for curve; an ATC thumb gets the next ATC sample number.
        /// </summary>
        public ThumbCurveControl GenerateThumbControl(ICurveResponse curve, bool isModeATC, bool isThumbDownload)
        {
            return new ThumbCurveControl(curve)
            {
                IsModeATC = isModeATC,
                ATCSampleID = isModeATC ? _nextATCSampleID++ : -1,
                IsDownloaded = isThumbDownload
            };
        }

        /// <summary>
        /// Adds thumb on the right, dropping the oldest beyond ThumbCount.
        /// </summary>
        public void Push(ThumbCurveControl thumb)
        {
            _thumbs.Add(thumb);
            thumb.Parent = this;
            while (_thumbs.Count > ThumbCount)
            {
                _thumbs[0].Dispose();
                _thumbs.RemoveAt(0);
                if (ATCFirstSampleID > 0)
                {
                    ATCFirstSampleID--;
                }
            }
            ArrangeThumbs();
        }

        /// <summary>
        /// Shows the run curves of memory, each thumb raising onClick.
        /// </summary>
        public void Fill(List<ChannelMemory> memory, EventHandler onClick)
        {
            Fill(false, -1, memory, onClick);
        }

        /// <summary>
        /// Shows the run curves of memory; with a known ATC sample count (not -1), the ATC thumbs
        /// are numbered back from the newest, which is atcSampleCount - 1.
        /// </summary>
        public void Fill(bool held, int atcSampleCount, List<ChannelMemory> memory, EventHandler onClick)
        {
            ClearThumbStrip();
            int atcID = atcSampleCount - 1;
            var thumbs = new List<ThumbCurveControl>();
            for (int i = memory.Count - 1; i >= 0; i--)
            {
                bool isATC = memory[i].IsATCMode;
                var thumb = new ThumbCurveControl(memory[i].RunCurve)
                {
                    IsModeATC = isATC,
                    IsDeleted = memory[i].IsATCDeleted,
                    ATCSampleID = isATC && atcSampleCount >= 0 ? atcID-- : -1
                };
                thumb.Click += onClick;
                thumbs.Insert(0, thumb);
            }
            foreach (ThumbCurveControl thumb in thumbs)
            {
                Push(thumb);
            }
            if (held)
            {
                Highlight(_thumbs.Count);
            }
        }

        public int GetThumbCount()
        {
            return _thumbs.Count;
        }

        public ThumbCurveControl GetThumbCurveControl(int index)
        {
            return _thumbs[index];
        }

        public int IndexOf(ThumbCurveControl thumb)
        {
            return _thumbs.IndexOf(thumb);
        }

        /// <summary>
        /// Frames the thumb at a position counted from 1; other positions (-1) frame none.
        /// </summary>
        public void Highlight(int position)
        {
            for (int i = 0; i < _thumbs.Count; i++)
            {
                _thumbs[i].IsHighlighted = i == position - 1;
                _thumbs[i].RefreshThumb();
            }
        }

        public void ClearThumbStrip()
        {
            foreach (ThumbCurveControl thumb in _thumbs)
            {
                thumb.Dispose();
            }
            _thumbs.Clear();
            Invalidate();
        }

        /// <summary>
        /// Takes the colours of ThumbColors.Singleton again.
        /// </summary>
        public void ReloadColors()
        {
            BackColor = ThumbColors.Singleton.BackColor;
            foreach (ThumbCurveControl thumb in _thumbs)
            {
                thumb.RefreshThumb();
            }
        }

        /// <summary>
        /// Ends an ATC run: thumbs are plain again and numbering restarts.
        /// </summary>
        public void ResetModeATC()
        {
            _nextATCSampleID = 0;
            ATCFirstSampleID = -1;
            foreach (ThumbCurveControl thumb in _thumbs)
            {
                thumb.IsModeATC = false;
                thumb.IsDeleted = false;
                thumb.ATCSampleID = -1;
            }
        }

        /// <summary>
        /// Records where the ATC run starts in the strip, once per run.
        /// </summary>
        public void ATCSetFirstSampleID(int index)
        {
            if (ATCFirstSampleID < 0)
            {
                ATCFirstSampleID = index;
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            ArrangeThumbs();
        }

        /// <summary>
        /// ThumbCount equal slots across the strip; the thumbs fill the slots from the left.
        /// </summary>
        void ArrangeThumbs()
        {
            float slot = (float)ClientSize.Width / Math.Max(1, ThumbCount);
            for (int i = 0; i < _thumbs.Count; i++)
            {
                _thumbs[i].Bounds = new Rectangle((int)(i * slot) + 1, 1, Math.Max(1, (int)slot - 2), Math.Max(1, ClientSize.Height - 2));
            }
        }
    }

    /// <summary>
    /// One curve thumbnail: the run curve in its result colour.
    /// </summary>
    public class ThumbCurveControl : Control
    {
        readonly ICurveResponse _curve;

        public ThumbCurveControl(ICurveResponse curve)
        {
            _curve = curve;
            Cursor = Cursors.Hand;
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        /// <summary>
        /// Number of the ATC sample, -1 when the thumb is not one.
        /// </summary>
        public int ATCSampleID { get; set; }

        public bool IsModeATC { get; set; }

        /// <summary>
        /// The ATC sample was deleted; the thumb is crossed out.
        /// </summary>
        public bool IsDeleted { get; set; }

        /// <summary>
        /// The curve came from the device's memory rather than live; drawn with a dotted frame.
        /// </summary>
        public bool IsDownloaded { get; set; }

        internal bool IsHighlighted { get; set; }

        public void RefreshThumb()
        {
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            ThumbColors c = ThumbColors.Singleton;
            Graphics g = e.Graphics;
            int width = ClientSize.Width, height = ClientSize.Height;
            g.Clear(IsModeATC ? c.ATC : c.ThumbBack);

            ushort[] data = _curve == null ? null : _curve.Data;
            if (data != null && data.Length > 1)
            {
                int max = 1;
                foreach (ushort value in data)
                {
                    max = Math.Max(max, value);
                }
                Point[] points = new Point[data.Length];
                for (int i = 0; i < data.Length; i++)
                {
                    points[i] = new Point(i * (width - 1) / (data.Length - 1), height - 2 - data[i] * (height - 4) / max);
                }
                Color colour = (_curve.TestResult & (TestResult.GrossCDA | TestResult.GrossCMM | TestResult.TrigTimeout)) != 0 ? c.GrossFail
                    : _curve.TestResult != TestResult.None ? c.SigmaFail : c.Pass;
                using (Pen pen = new Pen(colour))
                {
                    g.DrawLines(pen, points);
                }
            }
            if (IsDeleted)
            {
                using (Pen cross = new Pen(c.Deleted, 2))
                {
                    g.DrawLine(cross, 0, 0, width, height);
                    g.DrawLine(cross, 0, height, width, 0);
                }
            }
            if (IsHighlighted || IsDownloaded)
            {
                using (Pen frame = new Pen(IsHighlighted ? c.Highlight : c.Pass, IsHighlighted ? 3 : 1))
                {
                    frame.DashStyle = IsHighlighted ? System.Drawing.Drawing2D.DashStyle.Solid : System.Drawing.Drawing2D.DashStyle.Dot;
                    g.DrawRectangle(frame, 1, 1, width - 3, height - 3);
                }
            }
        }
    }
}
