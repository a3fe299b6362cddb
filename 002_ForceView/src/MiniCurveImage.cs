/*
 * A small curve view for one channel. It receives parsed learn and run curves through the
 * channel's popup event and draws them with 2-pixel pens and a fixed chain of decorators on its
 * own colour set. When flashing is enabled, it blinks its background every 250 ms while the latest
 * curve has not passed. The constructor subscribes to the event, and Disposed unsubscribes.
 * OnHandleCreated replays the curves stored in the channel's main image state, so a new view
 * starts filled in. OnObjectParsed routes curves by message index and starts or stops the timer,
 * and OnTimerTick switches between the saved background and a failure colour.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Talrenix.Cfm.Imaging;
using Talrenix.Cfm.Library;
using Talrenix.Cfm.Protocol;
using Talrenix.Utilities;

namespace ForceView
{
    public class MiniCurveImage : CurveImage
    {
        /// <summary>
        /// A Windows Forms timer, so ticks run on the UI thread. It is wired only when flashing is
        /// enabled and is turned on or off in OnObjectParsed.
        /// </summary>
        Timer _timer = new Timer();
        CfmChannel _channel;
        /// <summary>
        /// This is the state of the channel's main curve image, the source of the replayed curves
        /// and the alignment slope.
        /// </summary>
        CurveImageState _originalState;
        /// <summary>
        /// This is captured after the colours are cloned and is restored when flashing stops and on
        /// every other tick.
        /// </summary>
        Color _background;
        bool _isFlashEnabled;
        bool _flip;

        public MiniCurveImage(CfmChannel channel, bool isFlashEnabled = true)
            : base(channel)
        {
            _channel = channel;
            _channel.ObjectParsedInvokedPopup += OnObjectParsed;
            _originalState = _channel.CurveImage.State as CurveImageState;

            _isFlashEnabled = isFlashEnabled;
            HideCurveDifferences = true;
            // This writes to the main image's state, not to this view's _state.
            _originalState.DifferenceHeight = 0;
            // A clone is used so that assigning Background while flashing writes to this view's
            // colour object rather than to the registry's CurveColors.
            _state.Colors = CfmColorRegistry.CurveColors.Clone() as CurveImageColors;
            PenRunWidth = 2;
            PenLearnWidth = 2;
            SeperatorWidth = 1;

            // Decorators are a multicast delegate, so they draw in the order they are added here.
            Decorators += CurveDecorators.DrawSampleStartStopLines;
            Decorators += CurveDecorators.DrawErrorMessage;
            Decorators += CurveDecorators.DrawVRegionLines;
            Decorators += CurveDecorators.DrawAlignmentHeight;
            Decorators += CurveDecorators.DrawTriggerStartLevel;
            Decorators += CurveDecorators.DrawPeakText;
            Decorators += CurveDecorators.DrawHRText;
            Decorators += CurveDecorators.DrawVRText;
            Decorators += CurveDecorators.ChannelNumberDecorator;

            _background = _state.Colors.Background;
            if (isFlashEnabled)
            {
                _timer.Tick += OnTimerTick;
                _timer.Interval = 250;
            }

            // Unsubscribing stops the channel's event from holding this control and calling into
            // it after disposal.
            Disposed += delegate
            {
                _channel.ObjectParsedInvokedPopup -= OnObjectParsed;
            };
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            // The learn curve is replayed before the run curve; a null curve only triggers the
            // learn-curve fallback and the slope copy.
            OnObjectParsed(this, _originalState.LearnData.Curve);
            OnObjectParsed(this, _originalState.RunData.Curve);

            if (_channel.Memory != null)
            {
                CfmChannel.SetMode(this, _channel.Memory.Mode);
            }
            base.OnHandleCreated(e);
        }

        private void PartNumberDecorator(object sender, Talrenix.Imaging.DecoratorEventArgs e)
        {
            // Font size scales with the bitmap: a 400-pixel-wide bitmap gives 400 / 40 = 10
            // points. The brush is the inverse of the saved background so the text contrasts with
            // it.
            using (Font font = new Font(FontFamily.GenericSansSerif, e.State.Bitmap.Width / 40f, FontStyle.Bold))
            {
                using (Brush brush = new SolidBrush(Util.Invert(Color.FromArgb(_background.ToArgb()))))
                {
                    string partNumber = _channel.RegistryProfileName;
                    int width = e.State.Bitmap.Width;
                    int height = e.State.Bitmap.Height;
                    // The rectangle's height is cut by 15 percent, so for a 200-pixel bitmap, 200
                    // - 30 = 170, and the bottom-left text sits above the lowest 30 pixels.
                    height -= (int)(height * .15f);
                    e.State.Graphics.DrawString(partNumber, font, brush, new RectangleF(0, 0, width, height), Talrenix.Imaging.ImagingOps.BottomLeft);
                }
            }
        }

        void OnTimerTick(object sender, EventArgs e)
        {
            CurveImageState state = _state;
            // Each tick flips _flip, so every other tick restores the background, giving a 500 ms
            // blink cycle at the 250 ms interval. Flash ticks use orange for PlError and FailFlash
            // otherwise, and leave the background unchanged when there is no run curve.
            if ((_flip = !_flip) == true)
            {
                state.Colors.Background = _background;
            }
            else
            {
                if (state.RunData.Curve != null)
                {
                    if (state.RunData.Curve.TestResult == TestResult.PlError)
                    {
                        state.Colors.Background = Color.Orange;
                    }
                    else
                    {
                        state.Colors.Background = state.Colors.FailFlash;
                    }
                }
            }
            Invalidate();
        }

        /// <summary>
        /// This requires _channel.Memory to be non-null whenever the curve's channel matches.
        /// </summary>
        internal void OnObjectParsed(object sender, object obj)
        {
            // When no learn curve has arrived yet, the one held in the channel's memory is used.
            if (LearnCurve == null && _channel.Memory != null)
            {
                LearnCurve = _channel.Memory.LearnCurve;
            }
            _state.AlignmentSlope = _originalState.AlignmentSlope;
            var curve = obj as ICurveResponse;
            if (curve != null)
            {
                _state.ErrorMessages = CfmOps.GetErrorMessages(curve.TestResult);
                // '4' marks a run curve and '5' a learn curve; other indexes only update error
                // messages and flashing.
                switch (curve.MsgIndex)
                {
                    case '4':
                        RunCurve = curve;
                        break;
                    case '5':
                        LearnCurve = curve;
                        break;
                }
                if (curve.Channel == _channel.Number)
                {
                    CfmChannel.SetMode(this, _channel.Memory.Mode);
                }
                if (_isFlashEnabled)
                {
                    // The timer runs while the latest result is anything but Passed. On a pass,
                    // the background is reset at once so the view does not stay on the flash
                    // colour.
                    _timer.Enabled = curve.TestResult != TestResult.Passed;
                    if (!_timer.Enabled)
                    {
                        _state.Colors.Background = _background;
                    }
                }
                Invalidate();
            }
        }
    }
}
