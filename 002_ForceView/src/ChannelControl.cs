/*
 * Displays one device channel: its curve image, trend graphs, a live and a held thumbnail strip,
 * the counter graphics, a comment box with a class list, and a profile label. The channel raises
 * parsed-response events. OnObjectParsedInvoked turns curve responses into thumbs, refreshes the
 * trends and updates the counters. Checking Hold runs HoldRestoreMemory, which loads the channel
 * memory into _memory, fills the held strip and sets the scroll range. From then on every
 * _memScroll change runs OnMemoryScroll, which redraws the chosen entry and moves the trend
 * markers, shifted by _thumbOffset. OnSetComment writes a comment either to the held memory entry
 * or to the device log for the live curve.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Windows.Forms;

using Talrenix.Cfm.Imaging;
using Talrenix.Cfm.Library;
using Talrenix.Cfm.Protocol;
using Talrenix.Imaging;
using Talrenix.PcControls;
using Talrenix.Utilities;

namespace ForceView
{
    /// <summary>
    /// UserControl for CfmChannelControls 
    /// </summary> 
    public partial class ChannelControl : UserControl, ITranslatable
    {
        #region MEMBERS

        /// <summary>
        /// Set once in the constructor. The four event subscriptions made on it there are removed
        /// in Dispose when disposing is true.
        /// </summary>
        private CfmChannel _channel;
        /// <summary>
        /// Snapshot of the channel's memory collection, reloaded by GetMemoryCollection on hold, on
        /// release, on ATC reset and on a non-held ATC delete. While holding it is indexed by
        /// _memScroll.Value - 1, so the scroll range 1..Count maps to indices 0..Count-1.
        /// </summary>
        private List<ChannelMemory> _memory;

        /// <summary>
        /// One tooltip is shared by all trend graphs for the hover readout. It is cleared on mouse
        /// down and on mouse leave, and disposed in Dispose.
        /// </summary>
        private ToolTip _toolTip = new ToolTip();
        /// <summary>
        /// Reading index under the mouse inside the trend's readings area, computed by
        /// OnTrendMouseMove; -1 means none. OnTrendClick and OnTrendMouseLeave reset it to -1.
        /// </summary>
        private int _highlightlogentry = -1;
        /// <summary>
        /// Index the tooltip was last built for. DrawHoverLogLine skips its work while this equals
        /// _highlightlogentry, so resetting it to -1 forces the next hover to rebuild.
        /// </summary>
        private int _lastlogentry = -1;

        /// <summary>
        /// Set to null by OnPopupDisposed and disposed in Dispose if it is still set.
        /// </summary>
        internal PopupForm PopupForm;
        /// <summary>
        /// Owning form passed to the constructor; gets VR region menu items and has its buttons
        /// disabled while Hold is on.
        /// </summary>
        private DeviceForm _df;
        /// <summary>
        /// Three VR adjust items, attached to the channel's curve image in CreateContextMenu.
        /// </summary>
        private ContextMenuStrip _contextMenu;
        /// <summary>
        /// Exists only between ATCControlShow(true) and ATCControlShow(false); every other use
        /// checks it for null first.
        /// </summary>
        private ATCControl _atcControl2;

        /// <summary>
        /// True between MouseEnter and MouseLeave on any trend; gates highlight tracking in
        /// OnTrendMouseMove and navigation in OnTrendClick.
        /// </summary>
        private bool _mouseovertrend;

        /// <summary>
        /// Each ChannelControl keeps its own offset. A new live curve or a new hold on this channel
        /// resets it, and OnMemoryScroll on this channel subtracts it.
        /// </summary>
        private int _thumbOffset;
        /// <summary>
        /// At most one realtime form per control; OnRealTime_Disposed clears it, so the next
        /// request builds a fresh one.
        /// </summary>
        private RealtimeForm _rf;
        /// <summary>
        /// Set by StartLogMode. OnObjectParsedInvoked clears it on the first curve that arrives
        /// while the log state is LogIdle, and re-enables the comment controls at that point.
        /// </summary>
        private bool _logModeCurveFlag;
        /// <summary>
        /// Set by any key release in the comment box and cleared by OnSetComment. While it is set
        /// and the box has text, the next invoked response submits the comment.
        /// </summary>
        private bool _newComment;
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public ChannelControl(DeviceForm df, CfmChannel channel)
        {
            // Must run first, because every following line uses the controls it creates.
            InitializeComponent();

            _df = df;

            // The binding keeps the scroll bar enabled only while Hold is checked, following the
            // checkbox with no further code.
            _memScroll.DataBindings.Add("Enabled", _chkHold, "Checked");

            _channel = channel;


            // Subscribes only when the device model supports the part manager; this reads
            // CfmChannel, so _channel must already be assigned above.
            this.ListenForPartNameUpdate(true);
            _channel.CfmModel.PartNameStringUpdated += OnPartNameStringUpdated;

            // These three handlers are matched by the removals in Dispose; adding another here
            // needs a matching removal there.
            _channel.ObjectParsedHappyFace += OnObjectParsedHappyFace;
            _channel.ObjectParsedInvoked += OnObjectParsedInvoked;
            _channel.ObjectParsed += OnObjectParsed;

            // The curve image belongs to the channel and is moved into _curvetable by
            // RestoreParentControls; only its layout properties are set here.
            _channel.CurveImage.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            _channel.CurveImage.Padding = Padding.Empty;
            _channel.CurveImage.Margin = new Padding(1);

            _thumbStrip.BackColor = ThumbColors.Singleton.BackColor;
            _thumbStripHeld.BackColor = ThumbColors.Singleton.BackColor;

            // Overrides the span of 3 set in InitializeComponent. ATCControlShow later changes it
            // to 1 or 2.
            _tableLayoutPanel.SetColumnSpan(_counterGraphicsCtrl1, 4);
            _counterGraphicsCtrl1.Dock = DockStyle.Fill;

            // Also called from outside after dock changes; it moves the shared curve image and
            // first trend back into this control's tables.
            RestoreParentControls();

            InitializeTrendControls();

            // Must come before Translate, which loops over _contextMenu.Items to set their texts.
            CreateContextMenu();

            Translate(Program.RM, Talrenix.Utilities.ResourceManager.CultureInfo);

            // Primary screens wider than 1024 pixels get a 10-point font for the whole control.
            if (Screen.PrimaryScreen.Bounds.Width > 1024)
            {
                this.Font = new System.Drawing.Font("Trebuchet MS", 10f);
            }

            // Items are ClassObject instances, cast from SelectedItem in OnSetComment. Elsewhere
            // SelectedIndex is assigned a ClassID directly, so each list position is used as the
            // class ID.
            _cboClass.DataSource = _channel.GetClassList();
            _cboClass.DisplayMember = "ClassName";
            _cboClass.ValueMember = null;

            // Gives the label the gradient background drawn in OnLabelProfile_Paint.
            _lblProfile.Paint += this.OnLabelProfile_Paint;
        }

        #region VR & CONTEXT MENU

        /// <summary>
        /// The three items share OnAdjustVR, which tells them apart by Tag. Translate labels them
        /// VR1, VR2, VR3 in Items order, so the order here must match the tags.
        /// </summary>
        private void CreateContextMenu()
        {
            _contextMenu = new ContextMenuStrip();

            ToolStripMenuItem adjustVR1Option = new ToolStripMenuItem();
            ToolStripMenuItem adjustVR2Option = new ToolStripMenuItem();
            ToolStripMenuItem adjustVR3Option = new ToolStripMenuItem();

            _contextMenu.Items.AddRange(new ToolStripMenuItem[] { adjustVR1Option, adjustVR2Option, adjustVR3Option });
            _contextMenu.DropShadowEnabled = true;

            adjustVR1Option.Tag = "VR1";
            adjustVR1Option.Image = global::ForceView.Properties.Resources.wrench;
            adjustVR1Option.Click += new EventHandler(OnAdjustVR);

            adjustVR2Option.Tag = "VR2";
            adjustVR2Option.Image = global::ForceView.Properties.Resources.wrench;
            adjustVR2Option.Click += new EventHandler(OnAdjustVR);

            adjustVR3Option.Tag = "VR3";
            adjustVR3Option.Image = global::ForceView.Properties.Resources.wrench;
            adjustVR3Option.Click += new EventHandler(OnAdjustVR);

            _channel.CurveImage.ContextMenuStrip = _contextMenu;
        }

        /// <summary>
        /// Show the selected VR region for adjustment, provided no VR region is shown yet.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnAdjustVR(object sender, EventArgs e)
        {
            // With Interop2 on, a user without configuration rights who is not IsUserCaltavik gets
            // an AuthRefuseRT event instead of the authorization check.
            if (!Program.User.Configuration && Talrenix.Cfm.Library.ForceViewRegistry.Interop2 && !Talrenix.Cfm.Library.ForceViewRegistry.IsUserCaltavik())
            {
                Talrenix.Cfm.Library.Interop2.TriggerEvent(Talrenix.Cfm.Interop2.EventCode.AuthRefuseRT, Program.RM.GetString("AuthNoAdjustVR"));
                return;
            }

            // Without the configuration right, CheckAuthorization refusing ends the request here.
            if (!Program.CheckAuthorization(Program.User.Configuration, false))
            {
                return;
            }

            // Only one VR region can be shown at a time; if any is already visible, the request is
            // ignored.
            if (_channel.CurveImage.ShowVR1 || _channel.CurveImage.ShowVR2 || _channel.CurveImage.ShowVR3)
            {
                return;
            }

            if (sender is ToolStripMenuItem)
            {
                // The tag picks which region to show, and the same tag is passed to DeviceForm so
                // it adds the matching region menu items.
                if ((string)(sender as ToolStripMenuItem).Tag == "VR1")
                {
                    _channel.CurveImage.ShowVR1 = true;
                    _df.AddRegionMenuItems((sender as ToolStripMenuItem).Tag);
                }
                else if ((string)(sender as ToolStripMenuItem).Tag == "VR2")
                {
                    _channel.CurveImage.ShowVR2 = true;
                    _df.AddRegionMenuItems((sender as ToolStripMenuItem).Tag);
                }
                else if ((string)(sender as ToolStripMenuItem).Tag == "VR3")
                {
                    _channel.CurveImage.ShowVR3 = true;
                    _df.AddRegionMenuItems((sender as ToolStripMenuItem).Tag);
                }
                // Disabling the menu after a region is shown blocks a second region request.
                _channel.CurveImage.ContextMenuStrip.Enabled = false;        
            }
        }

        #endregion

        #region BUTTON, TEXTBOX AND LABEL EVENTS

        /// <summary>
        /// Handle the SetComment button click event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSetComment(object sender, EventArgs e)
        {
            // Disable the SetComment button, to make sure the next request is blocked before the current one completes.
            _btnSet.Enabled = false;
            // Captured before the branches; the live branch reads _txtComment.Text again for
            // AppendComment.
            string comment = _txtComment.Text;

            // Cast from the class list filled in the constructor.
            ClassObject classObj = (ClassObject)_cboClass.SelectedItem;
            CfmDeviceModel device = _channel.CfmModel;

            // While holding, the comment goes to the memory entry under the scroll bar and is
            // pushed to the log with LogUpdateComments; for example, scroll value 3 updates
            // _memory[2].
            if (_chkHold.Checked)
            {
                ChannelMemory peek = _memory[_memScroll.Value - 1];
                peek.Comment = comment;
                peek.ClassID = (int)classObj.ClassID;
                peek.ClassName = classObj.ClassNameEnglish;
                peek.ClassColor = ClassObject.GetClassColor(classObj.ClassID);

                device.LogUpdateComments(new ILogComment[] { peek });
            }
            else
            {
                // Live mode appends to the device for the current curve. The 1-based channel
                // number becomes 0-based, so channel 2 is sent as 1.
                device.AppendComment(_txtComment.Text, (int)classObj.ClassID, classObj.ClassNameEnglish,
                                     (byte)(_channel.Number - 1));

                // Mirrors the comment onto MemoryPeek so that releasing Hold or scrolling back
                // shows the same text and class.
                if (_channel.MemoryPeek != null)
                {
                    _channel.MemoryPeek.Comment = comment;
                    _channel.MemoryPeek.ClassID = (int)classObj.ClassID;
                    _channel.MemoryPeek.ClassName = classObj.ClassNameEnglish;
                    _channel.MemoryPeek.ClassColor = ClassObject.GetClassColor(classObj.ClassID);
                }
            }

            // Clearing the flag stops OnObjectParsedInvoked from submitting the same comment
            // again. SelectAll lets the next typing replace the text.
            _newComment = false;
            _txtComment.SelectAll();
            _btnSet.Enabled = true;
        }

        /// <summary>
        /// Paint the profile label with a gradient background.
        /// </summary>
        private void OnLabelProfile_Paint(object sender, PaintEventArgs e)
        {
            // Enabled labels fade from white to the logo blue with black text; disabled labels
            // fade to gray with gray text.
            Label label = sender as Label;
            if (label != null)
            {
                Color startColor;
                Color endColor;
                Color textColor;
                if (label.Enabled)
                {
                    startColor = Color.White;
                    endColor = Util.LogoBlue(255);
                    textColor = Color.Black;
                }
                else
                {
                    startColor = Color.White;
                    endColor = Color.Gray;
                    textColor = Color.Gray;
                }

                Rectangle rect = label.ClientRectangle;
                // Angle 0 gives a left-to-right gradient; both brushes are released by their using
                // blocks.
                using (LinearGradientBrush backBrush = new LinearGradientBrush(rect, startColor, endColor, 0f, false))
                {
                    e.Graphics.FillRectangle(backBrush, rect);
                }
                using (Brush textBrush = new SolidBrush(textColor))
                {
                    e.Graphics.DrawString(label.Text, label.Font, textBrush, rect, ImagingOps.MiddleLeft);
                }
            }
        }

        /// <summary>
        /// Recover data when the form dock/undock
        /// </summary>
        public void RestoreParentControls()
        {
            // Adding a control to a new container takes it out of its old one, which is why this
            // restores layout after docking. Only Trends[0] is placed in the outer table.
            _curvetable.Controls.Add(_channel.CurveImage, 0, 0);
            _curvetable.SetColumnSpan(_channel.CurveImage, 2);

            _tableLayoutPanel.Controls.Add(_channel.Trends[0], 1, 1);
            _tableLayoutPanel.SetColumnSpan(_channel.Trends[0], 2);
        }

        /// <summary>
        /// Redraw all trends from the current upper reading label.
        /// </summary>
        public void RestoreTrendData()
        {
            // Uses the first trend's upper reading label as the position for redrawing every
            // trend.
            int readingLabelUpper = (_channel.Trends[0].State as TrendGraphState).Positions.ReadingLabelUpper;
            _channel.DrawAllTrends(readingLabelUpper);
        }

        /// <summary>
        /// Set all the TrendControl properties when they switch from synchron to asynchron from the DeviceForm or
        /// after a form dock change.  
        /// </summary>
        public void InitializeTrendControls()
        {
            // Each handler is removed before it is added, so calling this again after a mode
            // switch or dock change leaves every handler attached once, not twice.
            for (int i = 0; i < _channel.Trends.Count; i++)
            {
                // Initialize properties to fit the gui
                _channel.Trends[i].Dock = DockStyle.Fill;
                _channel.Trends[i].Padding = Padding.Empty;
                _channel.Trends[i].Margin = new Padding(1);

                _channel.Trends[i].Decorators -= new EventHandler<DecoratorEventArgs>(TrendGraphDecorators.DrawReadingLabels);
                _channel.Trends[i].Decorators -= new EventHandler<DecoratorEventArgs>(DrawHoverLogLine);
                _channel.Trends[i].MouseEnter -= new EventHandler(OnTrendMouseEnter);
                _channel.Trends[i].MouseLeave -= new EventHandler(OnTrendMouseLeave);
                _channel.Trends[i].MouseMove -= new MouseEventHandler(OnTrendMouseMove);
                _channel.Trends[i].MouseDown -= new MouseEventHandler(OnTrendMouseDown);
                _channel.Trends[i].Click -= new EventHandler(OnTrendClick);

                _channel.Trends[i].Decorators += new EventHandler<DecoratorEventArgs>(TrendGraphDecorators.DrawReadingLabels);
                _channel.Trends[i].Decorators += new EventHandler<DecoratorEventArgs>(DrawHoverLogLine);
                _channel.Trends[i].MouseEnter += new EventHandler(OnTrendMouseEnter);
                _channel.Trends[i].MouseLeave += new EventHandler(OnTrendMouseLeave);
                _channel.Trends[i].MouseMove += new MouseEventHandler(OnTrendMouseMove);
                _channel.Trends[i].MouseDown += new MouseEventHandler(OnTrendMouseDown);
                _channel.Trends[i].Click += new EventHandler(OnTrendClick);
            }
        }

        #endregion

        #region CURVE CONTROL

        #region TREND CONTROL

        private void OnTrendMouseDown(object sender, EventArgs e)
        {
            // Clears the hover tooltip when a button is pressed on a trend.
            _toolTip.RemoveAll();
        }

        /// <summary>
        /// This function manages the trend graph click on the main screen.
        /// Bring the memory reading on the curve according to the trend position.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTrendClick(object sender, EventArgs e)
        {
            // LogLineReading is the trend's current log line position, and diff is how far the
            // hovered reading is from it. With the log line at 15 and the hover at 12, diff is 3
            // and the scroll value drops by 3. If the mouse never moved, _highlightlogentry is -1,
            // and diff is LogLineReading + 1.
            if (_mouseovertrend)
            {
                TrendGraph trendGraph = sender as TrendGraph;
                TrendGraphState state = trendGraph.State as TrendGraphState;
                int memoryCount = state.Positions.LogLineReading;
                int diff = memoryCount - _highlightlogentry;

                // Check if we are seeing the last reading on the graph and we are trying to navigate outside the memory bounds. 
                if (_memScroll.Value == _memScroll.Maximum && diff > _memScroll.Value)
                {
                    return;
                }

                // Subtract this amount from the memory scroll bar value.
                int newvalue = _memScroll.Value - diff;
                // Reset so the tooltip is rebuilt on the next hover.
                _highlightlogentry = -1;

                // Targets outside the scroll range are dropped rather than clamped. A change here
                // fires ValueChanged and so OnMemoryScroll.
                if (newvalue <= _memScroll.Maximum && newvalue >= _memScroll.Minimum)
                {
                    _memScroll.Value = newvalue;
                }
            }
        }

        private void OnTrendMouseMove(object sender, MouseEventArgs e)
        {
            TrendGraph tc = sender as TrendGraph;
            TrendGraphState trendstate = tc.State as TrendGraphState;

            if (_mouseovertrend)
            {
                // Maps the mouse X to a reading index. With bitmap width 600, separator 100,
                // ReadingCount 50 and control width 300, each reading is 10 bitmap pixels wide.
                // e.X 200 scales to 400, which is 300 into the readings area, giving index 30.
                // Slightly left of the separator, truncation still yields 0; further left yields a
                // negative index, which DrawHoverLogLine ignores.
                float readingsWidth = trendstate.Bitmap.Width - trendstate.Positions.SeperatorPosition; // width of readings area
                float spaceBetweenReadings = readingsWidth / trendstate.Parameters.ReadingCount;

                // get location that the user clicked relative to the 
                // actual bitmap coordinates
                float scaledClickLocation = ((float)e.X / (float)tc.Width) * trendstate.Bitmap.Width;

                // get location within reading area that the user clicked
                float localClickLocation = scaledClickLocation - trendstate.Positions.SeperatorPosition;

                _highlightlogentry = (int)(localClickLocation / spaceBetweenReadings);

                // The repaint runs the Decorators, including DrawHoverLogLine, which builds the
                // tooltip.
                tc.Invalidate();
            }
        }

        private void OnTrendMouseLeave(object sender, EventArgs e)
        {
            // Leaving clears all hover state, so re-entering at the same reading still shows a
            // tooltip.
            _toolTip.RemoveAll();
            _mouseovertrend = false;
            _highlightlogentry = -1;
            _lastlogentry = -1;
        }

        private void OnTrendMouseEnter(object sender, EventArgs e)
        {
            _mouseovertrend = true;
        }

        /// <summary>
        /// Show the gray tool tip for the trend reading current under the mouse.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DrawHoverLogLine(object sender, DecoratorEventArgs e)
        {
            // Runs as a trend decorator on every repaint, so it must return quickly when nothing
            // changed.
            TrendGraph tc = sender as TrendGraph;

            if (tc == null)
            {
                return;
            }

            // If the reading at the mouse hasn't changed do nothing
            if (_lastlogentry == _highlightlogentry)
            {
                return;
            }
            _toolTip.RemoveAll();

            // _lastlogentry is updated before the range check, so an out-of-range position is
            // remembered and the tooltip stays removed until the index changes.
            _toolTip.InitialDelay = 250;
            _lastlogentry = _highlightlogentry;

            TrendGraphState state = tc.State as TrendGraphState;

            // Check if the _highlightLogEntry is within bounds.
            if (_highlightlogentry > -1 && _highlightlogentry < state.Readings.Count)
            {
                // The default label is the 1-based position in the visible window.
                int readingIndex = _highlightlogentry + 1;

                if (tc.DisplayAdvancedView)
                {
                    // in advanced view readings are displayed on internal (global) index instead of from 1 to Width
                    readingIndex = state.Readings[_highlightlogentry].Index;
                }
                else if (state.Positions.ReadingLabelUpper > state.Parameters.ReadingCount)
                {   // displaying from 1 to Width, adjust for offset, if any
                    // subtract width from the end position and add on the highlight entry, because that is where we are now position wise
                    readingIndex = state.Positions.ReadingLabelUpper - state.Parameters.ReadingCount + _highlightlogentry + 1;
                }

                System.Text.StringBuilder sb = new System.Text.StringBuilder();

                // get the date and time for the current reading
                sb.Append(state.Readings[_highlightlogentry].TimeStamp.ToString("MMM dd"));
                sb.Append(Environment.NewLine);
                sb.Append(state.Readings[_highlightlogentry].TimeStamp.ToString("h:mm:ss tt"));
                sb.Append(Environment.NewLine);
                sb.Append("Sample: ");
                sb.Append(readingIndex.ToString());
                sb.Append(Environment.NewLine);

                sb.Append("CDA-E: ");
                // Value1 is divided by 10 and shown with one decimal, so 253 shows as 25.3. Peak
                // shows Other[0] unchanged.
                sb.Append(string.Format("{0:F1}", (state.Readings[_highlightlogentry].Value1 / 10.0f)));
                sb.Append(Environment.NewLine);
                sb.Append("Peak: ");
                sb.Append(string.Format("{0}", state.Readings[_highlightlogentry].Other[0]));

                // These tooltips reset to default on each invalidation, to counteract that set the pop delay for a
                // longer period of time
                _toolTip.AutoPopDelay = 60000;
                _toolTip.SetToolTip(tc, sb.ToString());
            }
        }

        #endregion

        private void _counterControl_HandleCreated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Subscribed to the ATC control in ATCControlShow. It stops logging, then forwards to this
        /// control's own subscribers.
        /// </summary>
        private void OnATCComplete()
        {
            // Make sure the logging is stopped and the device.
            _channel.CfmModel.LogStop(true);

            // Skips the raise when nothing is subscribed.
            if (RaiseEvent_ATCComplete != null)
            {
                RaiseEvent_ATCComplete();
            }
        }

        /// <summary>
        /// Deletes an ATC sample from the channel and marks its thumb. The thumb and memory entry
        /// come from the held strip while holding, or from the newest live thumb otherwise.
        /// </summary>
        private void OnATCDelete(int sampleIndex)
        {
            int memoryIndex;
            Talrenix.Cfm.Imaging.ThumbCurveControl thumb = null;

            if (_chkHold.Checked)
            {
                // While holding, the index passed by the ATC control is replaced by the sample ID
                // of the held thumb at the scroll position. The thumb comes from the held strip at
                // the scroll position.
                memoryIndex = _memScroll.Value - 1;
                thumb = _thumbStripHeld.GetThumbCurveControl(memoryIndex);
                if (thumb != null)
                {
                    this.ATCThumbSampleID = thumb.ATCSampleID;
                }
                sampleIndex = ATCThumbSampleID;
            }
            else
            {
                // Not holding: memory is reloaded and the newest live thumb is used. With an empty
                // strip the index is -1, thumb stays null and nothing is deleted.
                _memory = _channel.GetMemoryCollection();
                memoryIndex = _thumbStrip.GetThumbCount() - 1;
                if (memoryIndex != -1)
                {
                    thumb = _thumbStrip.GetThumbCurveControl(memoryIndex);
                }
            }

            // Only ATC-mode thumbs are deleted. The thumb is marked and redrawn only after the
            // channel reports a successful delete.
            if (thumb != null && thumb.IsModeATC)
            {
                if (_channel.DeleteATCCurveSample(sampleIndex))
                {
                    thumb.IsDeleted = true;
                    thumb.RefreshThumb();
                    // The first delete of an entry notifies the ATC control and writes a localized
                    // comment with class index 6. Clicking Set saves it through OnSetComment;
                    // while holding, that writes to _memory[_memScroll.Value - 1], the same entry
                    // as memoryIndex. A repeated delete of the same entry skips this.
                    if (!_memory[memoryIndex].IsATCDeleted)
                    {
                        _memory[memoryIndex].IsATCDeleted = true;
                        _atcControl2.OnDeleteSample();
                        _txtComment.Text = Program.RM.GetString("ATC_Sample_Deleted");
                        _cboClass.SelectedIndex = 6;
                        _btnSet.PerformClick();
                    }
                }
            }
        }

        /// <summary>
        /// Stops logging and raises the cancel ATC event.
        /// </summary>
        /// <param name="generateReport"></param>
        public void OnATCCancel(bool generateReport)
        {
            // Make sure the logging is stopped and the device.
            _channel.CfmModel.LogStop(true);

            // Skips the raise when nothing is subscribed; generateReport is passed through
            // unchanged.
            if (RaiseEvent_CancelATC != null)
            {
                RaiseEvent_CancelATC(generateReport);
            }
        }

        /// <summary>
        /// This function hides/shows the ATCcontrol on the low right side of the screen.
        /// </summary> 
        public void ATCControlShow(bool show = true)
        {
            // IsModeATC follows show in both directions. A new ATC control goes to column 2, row
            // 3, spanning two rows. The counter graphics then narrow to one column so the two do
            // not overlap.
            IsModeATC = show;
            if (show)
            {
                _atcControl2 = new ATCControl();
                _tableLayoutPanel.Controls.Add(_atcControl2, 2, 3);
                _tableLayoutPanel.SetRowSpan(_atcControl2, 2);
                _atcControl2.Dock = DockStyle.Fill;
                _atcControl2.RaiseEvent_CancelATC += OnATCCancel;
                _atcControl2.RaiseEvent_DeleteATC += OnATCDelete;
                _atcControl2.RaiseEvent_ATCComplete += OnATCComplete;
                _tableLayoutPanel.SetColumnSpan(_counterGraphicsCtrl1, 1);
            }
            else
            {
                // Hiding unsubscribes the three handlers before disposing, then gives the counter
                // graphics a span of 2 again.
                if (_atcControl2 != null)
                {
                    _atcControl2.RaiseEvent_CancelATC -= OnATCCancel;
                    _atcControl2.RaiseEvent_DeleteATC -= OnATCDelete;
                    _atcControl2.RaiseEvent_ATCComplete -= OnATCComplete;
                    _atcControl2.Dispose();
                    _atcControl2 = null;
                }
                _tableLayoutPanel.SetColumnSpan(_counterGraphicsCtrl1, 2);
            }
        }

        /// <summary>
        /// Sets the profile label text and its enabled look. Nothing happens until the handle
        /// exists. BeginInvoke queues the work onto the UI thread, so device events on other
        /// threads can call this.
        /// </summary>
        public void UpdatedProfileTitle(string profileName, bool enable = true)
        {
            if (this.IsHandleCreated)
            {
                // Use BeginInvoke to ensure the control gets redrawn at the right time.
                this.BeginInvoke(new MethodInvoker(() =>
                                {
                                    // A blank name or enable false shows the localized "none" text
                                    // and grays the label. Otherwise "Part7.prf" becomes the
                                    // DF_Profile text, a colon, two spaces and "Part7". The cut is
                                    // at the first period in the combined string.
                                    if (!enable || String.IsNullOrWhiteSpace(profileName))
                                    {
                                        enable = false;
                                        profileName = Program.RM.GetString("status_CurrentProfileNone");
                                    }
                                    else
                                    {
                                        profileName = String.Format("{0}:  {1}", Program.RM.GetString("DF_Profile"), profileName);
                                        int termIndex = profileName.IndexOf('.');
                                        if (termIndex != -1)
                                        {
                                            profileName = profileName.Substring(0,termIndex);
                                        }       
                                    }

                                    _lblProfile.Text = profileName;
                                    _lblProfile.Enabled = enable;

                                    // Forces OnLabelProfile_Paint to redraw with the colors for
                                    // the new enabled state.
                                    _lblProfile.Invalidate();

                                }));
            }
        }
        private void OnCounterControlFontChanged(object sender, EventArgs e)
        {
            // Gives the comment box and the Set button their own copies of this control's font.
            _txtComment.Font = this.Font.Clone() as Font;
            _btnSet.Font = this.Font.Clone() as Font;
        }

        private void OnPartNameStringUpdated(string partNumber, int channel)
        {
            // The model raises this for every channel, so only this channel's number is handled. A
            // blank part number grays the label.
            if (_channel.Number == channel)
            {
                bool enable = !String.IsNullOrWhiteSpace(partNumber);

                this.UpdatedProfileTitle(partNumber, enable);
            }
        }

        /// <summary>
        /// Start or stop listening for part name updates from the device.
        /// </summary>
        public void ListenForPartNameUpdate(bool enable = true)
        {
            // Removing before adding keeps one subscription on repeated enables; passing false
            // only removes it. Models without part manager support are left alone.
            if (CfmChannel.CfmModel.IsCfmPartManagerSupported)
            {
                _channel.CfmModel.PartNameUpdated -= OnPartNameUpdated;
                if (enable)
                {
                    _channel.CfmModel.PartNameUpdated += OnPartNameUpdated;
                }
            }
        }

        private void OnPartNameUpdated(ICfmPartManager part)
        {
            // With multi-reference mode on, the part object is copied to every channel of the
            // model before the channel-number check.
            if (_channel.Memory.ChannelSettings != null && _channel.Memory.ChannelSettings.MultiRefMode != MultiReferenceMode.MultiRefDisabled)
            {
                foreach (CfmChannel channel in _channel.CfmModel.Channels)
                {
                    channel.RemoteCfmPartObject = part;
                }
            }

            // Only the channel named in the response header updates its own label and stored
            // profile.
            if (_channel.Number == ((ISettings)part).Response.Header.Channel)
            {
                bool enable = true;
                // Profile index 255, or a name starting with "<NONE>", counts as no profile. For
                // users other than IsUserCaltavik the stored path and name are cleared and the
                // label is grayed. Otherwise the label stays enabled.
                if (part.ProfileIndex == 255 || part.ProfileName.IndexOf("<NONE>") == 0)
                {
                    if (!Talrenix.Cfm.Library.ForceViewRegistry.IsUserCaltavik())
                    {
                        _channel.Registry.ProfilePath = "";
                        _channel.ProfileName = "";
                        enable = false;
                    }
                }
                else
                {
                    // The trimmed name is stored, while the label receives the raw ProfileName,
                    // which UpdatedProfileTitle formats.
                    _channel.ProfileName = part.ProfileName.Trim();
                    enable = true;
                }

                // In the "none" case the raw name is still passed; the label shows "none" only
                // when enable is false or the name is blank.
                this.UpdatedProfileTitle(part.ProfileName, enable);
                _channel.RemoteCfmPartObject = part;
            }
        }

        #endregion

        #region HANDLE RESPONSE PACKETS

        /// <summary>
        /// Update the state of the cda gauge as the sensor responds
        /// </summary>
        private void OnObjectParsedHappyFace(object sender, object obj)
        {
            // Update Emoticon
            ICurveResponse cr = obj as ICurveResponse;
            // Only curve responses update the emoticon; other responses are ignored.
            if (cr != null)
            {
                _counterGraphicsCtrl1.UpdateEmoticon(cr);
            }
        }

        /// <summary>
        /// A channel settings response updates the counter settings, then passes a clone of the
        /// channel memory to SetLogTrendTargets if the clone is a ChannelMemory. A device settings
        /// response with a defined product ID updates the counter status.
        /// </summary>
        private void OnObjectParsed(object sender, object obj)
        {
            // Update channel state information
            ChannelSettingsResponse chanSettingsr = obj as ChannelSettingsResponse;
            if (chanSettingsr != null)
            {
                _counterGraphicsCtrl1.UpdateSettings(chanSettingsr.Settings);

                ChannelMemory mem = _channel.Memory.Clone() as ChannelMemory;
                if (mem != null)
                {
                    _channel.SetLogTrendTargets(mem);
                }
            }
            DeviceSettingsResponse devSettingsr = obj as DeviceSettingsResponse;
            if (devSettingsr != null && devSettingsr.Settings.ProductID != ProductId.Undefined)
            {
                _counterGraphicsCtrl1.UpdateStatus(devSettingsr.Settings, (int)_channel.Number);
            }
        }

        /// <summary>
        /// A pending typed comment is submitted first, because a new curve further down resets the
        /// text box when not holding; reversing the order would lose the comment.
        /// </summary>
        private void OnObjectParsedInvoked(object sender, object obj)
        {
            if (_newComment && _txtComment.Text.Length > 0)
            {
                _btnSet.PerformClick();
            }

            // Update the device info to set the mode
            Mode curveMode = Mode.ModeSB;   // default value of 2
            // Non-curve responses stop after the comment flush.
            ICurveResponse curveResponse = obj as ICurveResponse;
            if (curveResponse != null)
            {
                curveMode = curveResponse.Mode;

                // Write the comment and class into the database when we receive a proper curve since the USB port got available
                // For these case, we can't wait until the interrupt comes back
                if (IsModeATC || _logModeCurveFlag)  // While log mode active
                {
                    // In ATC or log mode the comment controls come back once the log is idle. The
                    // class list is shown and enabled only when CfmDbLog.IsNoClass is false.
                    if (_channel.CfmModel.State.LogState == CfmLogState.LogIdle)
                    {
                        // Now LOG_IDLE. set _logModeCurveFlag to false
                        _logModeCurveFlag = false;

                        _txtComment.Enabled = true;
                        _btnSet.Enabled = true;
                        _cboClass.Visible = !CfmDbLog.IsNoClass;
                        _cboClass.Enabled = !CfmDbLog.IsNoClass;
                    }
                }

                // Support save curve points on device select, not just on completion.
                if (curveResponse.Data != null && curveResponse.MsgIndex == '4')
                {
                    // An empty data set takes the curve stored in the curve image instead. That is
                    // the learn curve when run points are empty, learn points exist and learning
                    // is active, and the run curve otherwise. When RunData.Points is null, nothing
                    // is substituted.
                    if (curveResponse.Data.Length == 0)
                    {
                        // The last results has given no data set. Borrow curve data from the CurveImage's stored data set
                        CurveImageState stateI = _channel.CurveImage.State as CurveImageState;
                        if (stateI.RunData.Points != null)
                        {
                            if ((stateI.RunData.Points.Length == 0) &&
                                (stateI.LearnData.Points != null) &&
                                (stateI.LearnData.Points.Length != 0) &&
                                (stateI.IsLearning))
                            {
                                // we're in the middle of learning
                                curveResponse = stateI.LearnData.Curve;
                            }
                            else
                            {
                                curveResponse = stateI.RunData.Curve;
                            }
                        }
                    }

                    // curveMode was read from the original response before any substitution. A
                    // ModeLB response counts as a thumb download.
                    bool isThumbDownload = curveMode == Mode.ModeLB;
                    // The sum of the three counters: 3 gross fails, 1 sigma fail and 10 passes
                    // give 14. A total of zero produces no thumb.
                    uint totalCount = curveResponse.CtrFailGross + curveResponse.CtrFailSigma + curveResponse.CtrPass;

                    if ((curveResponse.Data.Length != 0) && (totalCount > 0))
                    {
                        ThumbCurveControl thumb;

                        // Downloaded thumbs never carry ATC mode; live thumbs take it from
                        // IsModeATC.
                        if (isThumbDownload)
                        {
                            thumb = _thumbStrip.GenerateThumbControl(curveResponse, false, isThumbDownload);
                        }
                        else
                        {
                            thumb = _thumbStrip.GenerateThumbControl(curveResponse, IsModeATC, isThumbDownload);
                        }
                        thumb.Click += new EventHandler(OnThumbClicked);
                        // Pushing the first thumb makes Hold usable; ClearThumbStrip disables it
                        // again.
                        _thumbStrip.Push(thumb);

                        _chkHold.Enabled = true;

                        // Redraw trend
                        foreach (TrendGraph tg in CfmChannel.Trends)
                        {
                            ((tg.State as TrendGraphState)).NewCurveData = true;
                            tg.Refresh();
                        }

                        if (IsModeATC && !isThumbDownload)
                        {
                            // Passes the index of the thumb just pushed (count - 1) for ATC sample
                            // numbering.
                            _thumbStrip.ATCSetFirstSampleID(_thumbStrip.GetThumbCount() - 1);
                        }

                        // Progress is counted only for live curves while an ATC control with
                        // MaxBatch above 0 exists. ATCSampleCount excludes deletions: 12 samples
                        // with 2 deleted give 10.
                        if (!isThumbDownload && _atcControl2 != null && _atcControl2.MaxBatch > 0)
                        {
                            _atcControl2.UpdateProgress(true);
                            ATCSampleCount = _atcControl2.SampleCount - _atcControl2.DeletedCount;
                        }
                    }

                    // only update if we're not holding
                    if (!_chkHold.Checked)
                    {
                        _thumbOffset = 0;

                        // Make sure we clear the large comment box so if a user types a comment for the new part it doesn't continue to write the comment.
                        _txtComment.ResetText();

                        _counterGraphicsCtrl1.UpdateSettings(_channel.Memory.ChannelSettings);
                        _counterGraphicsCtrl1.UpdateCounters(curveResponse);
                        _cboClass.SelectedIndex = 0;
                    }
                    else if ((curveResponse.Data.Length != 0) && (totalCount > 0))
                    {
                        // Update Thumb Offset.
                        if ((CfmChannel.Trends[0].State as TrendGraphState).Readings.Count >= 20)
                        {
                            _thumbOffset++;
                        }
                    }
                }
            }
        }

        private void OnThumbClicked(object sender, EventArgs e)
        {
            // Strip position is 1-based to match the scroll range.
            ThumbCurveControl tcc = sender as ThumbCurveControl;
            ThumbStripControl tsc = tcc.Parent as ThumbStripControl;

            int position = tsc.IndexOf(tcc) + 1;

            // Kept for OnATCDelete, which falls back to it when no held thumb is found.
            this.ATCThumbSampleID = tcc.ATCSampleID;

            // If Hold was unchecked, checking it runs HoldRestoreMemory, which moves the scroll to
            // the last entry. The clicked position is then clamped and applied.
            _chkHold.Checked = true;

            if (position < _memScroll.Minimum) position = _memScroll.Minimum;
            if (position > _memScroll.Maximum) position = _memScroll.Maximum;

            // Assigning the current value raises no ValueChanged, so OnMemoryScroll is called
            // directly in that case.
            if (position == _memScroll.Value)
            {
                OnMemoryScroll(null, null);
            }
            else
            {
                _memScroll.Value = position;
            }

            // Tell the trends to move to show the held thumb location
            foreach (TrendGraph tg in CfmChannel.Trends)
            {
                // HoldThumbClicked tells each trend to move to the held thumb's location on its
                // next Refresh.
                TrendGraphState tgState = tg.State as TrendGraphState;
                tgState.HoldThumbClicked = true;
                tg.Refresh();
            }
        }

        #endregion

        #region INTERFACE IMPLEMENTATION

        /// <summary>
        /// Translate all UI text special handling for customer and device.
        /// </summary>
        public void Translate(ResourceManager resources, CultureInfo culture)
        {
            // Items are numbered from 1 in Items order, so the second reads as the menu_AdjustVR
            // text followed by " VR2". Only this string uses the culture argument.
            _counterGraphicsCtrl1.Translate(resources);
            _btnSet.Text = resources.GetString("CC_Set");
            _chkHold.Text = resources.GetString("CC_Hold");
            _groupComment.Text = resources.GetString("CC_Comment");

            int index = 1;
            foreach (ToolStripMenuItem mi in _contextMenu.Items)
            {
                mi.Text = String.Format("{0} VR{1}", resources.GetString("menu_AdjustVR", culture), index++);
            }
        }
        #endregion

        /// <summary>
        /// The function clears the ThumbStrip when the channel model is changed or multirefmode is set.
        /// </summary>
        public void ClearThumbStrip()
        {
            // Unchecking first runs the release path of HoldRestoreMemory if Hold was on. The box
            // stays disabled until OnObjectParsedInvoked pushes a new thumb.
            _chkHold.Checked = false;
            _chkHold.Enabled = false;
            _thumbStrip.ClearThumbStrip();
            _thumbStripHeld.ClearThumbStrip();
            this.CfmChannel.ClearMemoryCollection();
        }

        #region SCROLL BAR AND CHECK BOX EVENTS

        /// <summary>
        /// Check hold check box and change back color when it changes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnHoldChanged(object sender, EventArgs e)
        {
            // A yellow background marks an active hold.
            CheckBox chk = sender as CheckBox;
            if (chk == null)
            {
                return;
            }

            HoldRestoreMemory(chk.Checked);

            if (chk.Checked)
            {
                chk.BackColor = Color.Yellow;
            }
            else
            {
                chk.BackColor = Color.Transparent;
            }
        }

        /// <summary>
        /// Switches the control between live and held display. Held mode stops channel drawing and
        /// disables the DeviceForm buttons.
        /// </summary>
        public void HoldRestoreMemory(bool onHold)
        {
            _channel.IgnoreDraw = onHold;
            _df.EnableButtons(!onHold);
            _channel.SetChannelHolding(onHold);

            if (onHold)
            {
                _memory = _channel.GetMemoryCollection();

                // The scroll range covers every held entry, 1..Count.
                _memScroll.Minimum = 1;
                _memScroll.Maximum = _memory.Count;

                // Need to pass in the full List of Memory reading bitmaps.
                int atcSampleCount = -1;
                // -1 tells Fill that no ATC control is present.
                if (_atcControl2 != null)
                {
                    atcSampleCount = (int)_atcControl2.SampleCount;
                }

                // Transfer the first ATC held sample ID to the ThumbStripHeld object.
                _thumbStripHeld.ATCFirstSampleID = _thumbStrip.ATCFirstSampleID;

                _thumbStripHeld.Fill(true, atcSampleCount, _memory, OnThumbClicked);

                _thumbStripHeld.Visible = true;
                _thumbStrip.Visible = false;

                _thumbOffset = 0;
                // The log line decorator is added for the hold and removed again on release.
                foreach (TrendGraph trend in CfmChannel.Trends)
                {
                    trend.Decorators += TrendGraphDecorators.DrawLogLine;
                    (trend.State as TrendGraphState).IsHolding = true;
                }

                // Jumps to the newest entry; when already there, no ValueChanged fires, so
                // OnMemoryScroll is called directly.
                if (_memory.Count == _memScroll.Value)
                {
                    OnMemoryScroll(null, null);
                }
                else
                {
                    _memScroll.Value = _memory.Count;
                }
            }
            else
            {
                // When "Hold" is released, redraw the 20 thumbs.
                _thumbStrip.Visible = true;
                _thumbStripHeld.Visible = false;

                // Down event moved up
                _channel.RefreshToMemory(_channel.Memory);
                _memory = _channel.GetMemoryCollection();

                _thumbStrip.Fill(_memory, OnThumbClicked);
                _thumbStrip.Invalidate();

                foreach (TrendGraph trend in CfmChannel.Trends)
                {
                    trend.Decorators -= TrendGraphDecorators.DrawLogLine;
                    (trend.State as TrendGraphState).IsHolding = false;
                }

                // Restores the comment and class from MemoryPeek, again using ClassID as the list
                // index.
                if (_channel.MemoryPeek != null)
                {
                    _txtComment.Text = _channel.MemoryPeek.Comment;
                    _cboClass.SelectedIndex = _channel.MemoryPeek.ClassID;
                }
            }
            // These run in both branches and after OnMemoryScroll in the hold branch, so the
            // counters end on _channel.Memory's settings and run curve.
            foreach (TrendGraph trend in CfmChannel.Trends)
            {
                TrendGraphState state = trend.State as TrendGraphState;
                state.HoldThumbClicked = true;
                trend.Refresh();
            }
            _counterGraphicsCtrl1.UpdateSettings(_channel.Memory.ChannelSettings);
            _counterGraphicsCtrl1.UpdateCounters(_channel.Memory.RunCurve);
        }

        /// <summary>
        /// This method is called anytime _memScroll moves to a different reading.
        /// </summary>
        private void OnMemoryScroll(object sender, EventArgs e)
        {
            // peek stays null when nothing is selected, leaving the comment box unchanged.
            ChannelMemory peek = null;

            if (_chkHold.Checked)
            {
                // The curve redraws the entry at the scroll position, and the held strip
                // highlights the same 1-based position.
                _channel.RefreshToMemory(_memScroll.Value, _memory);
                _thumbStripHeld.Highlight(_memScroll.Value);

                if (_memory.Count > 0)
                {
                    // Converts the 1-based scroll value to a list index; it is below 0 only if the
                    // scroll value is below 1.
                    int i = _memScroll.Value - 1;

                    if (i >= 0)
                    {
                        peek = _memory[i];
                        _counterGraphicsCtrl1.UpdateSettings(peek.ChannelSettings);
                        _counterGraphicsCtrl1.UpdateCounters(peek.RunCurve);
                    }

                    // The trend marker index is shifted back by the curves that arrived during the
                    // hold.
                    i -= _thumbOffset;

                    int maxCount = (CfmChannel.Trends[0].State as TrendGraphState).Parameters.ReadingCount;
                    // Update Trend Graph
                    foreach (TrendGraph trend in CfmChannel.Trends)
                    {
                        TrendGraphState state = trend.State as TrendGraphState;

                        state.LineMarkerIndex = i;
                        state.ScrollMemoryChanged = true;
                        // LogLineReading takes the index unless it exceeds ReadingCount, in which
                        // case it becomes ReadingCount - 1. With ReadingCount 50, index 30 stays
                        // 30 and 60 becomes 49.
                        state.Positions.LogLineReading = i <= maxCount ? i : maxCount - 1;
                        trend.Refresh();
                    }
                }
            }
            else
            {
                // Live mode shows the channel's current memory and clears the held highlight with
                // -1.
                _channel.RefreshToMemory(_channel.Memory);
                _thumbStripHeld.Highlight(-1);

                peek = _channel.MemoryPeek;
            }

            // The comment box and class list follow the selected entry, with ClassID used as the
            // list index.
            if (peek != null)
            {
                _txtComment.Text = peek.Comment;
                _cboClass.SelectedIndex = peek.ClassID;
            }
        }

        #endregion

        #region THUMB IMAGE UTILITY

        /// <summary>
        /// Both strips reload their colors, so the visible and hidden strip stay alike.
        /// </summary>
        internal void ReloadThumbColors()
        {
            _thumbStrip.ReloadColors();
            _thumbStripHeld.ReloadColors();
        }

        /// <summary>
        /// Unchecking Hold runs the release path if it was on. Then the live strip leaves ATC mode,
        /// and every memory entry loses its ATC flags.
        /// </summary>
        internal void ResetModeATC()
        {
            _chkHold.Checked = false;
            _thumbStrip.ResetModeATC();
            _thumbStrip.ReloadColors();
            // Reset IsATCMode field in _memory
            _memory = _channel.GetMemoryCollection();
            foreach (ChannelMemory memory in _memory)
            {
                memory.IsATCDeleted = false;
                memory.IsATCMode = false;
            }
        }

        #endregion

        /// <summary>
        /// Works only while the model is not polling. Popups drop out of topmost and this
        /// connection's listeners are cleared during the modal dialog. Both are restored
        /// afterwards.
        /// </summary>
        internal void OnHardwareStatus(object sender, EventArgs e)
        {
            if (!_channel.CfmModel.Polling) 
            {
                Program.SetAllPopupsTopMost(false);
                DeviceForm df = GetDeviceForm(Parent);
                df.ClearListeners(_channel.Connection);
                using (HardwareForm hwstatus = new HardwareForm(_channel.CfmModel))
                {
                    hwstatus.StartPosition = FormStartPosition.CenterParent;
                    hwstatus.ShowDialog();
                }
                df.InitializeListeners(((BaseModel)_channel.CfmModel).Connection);
                Program.SetAllPopupsTopMost(true);
            }
        }

        /// <summary>
        /// Walks up the parents until it finds a DeviceForm; the precondition is that some ancestor
        /// is one.
        /// </summary>
        private DeviceForm GetDeviceForm(Control c)
        {
            DeviceForm df = c as DeviceForm;
            if (df == null)
            {
                return GetDeviceForm(c.Parent);
            }
            return df;
        }

        internal void OnProfiler(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Same pattern as OnAdjustVR, but checking the Realtime right and using its own refusal
        /// text.
        /// </summary>
        internal void OnRealtimeMode(object sender, EventArgs e)
        {
            if (!Program.User.Realtime && Talrenix.Cfm.Library.ForceViewRegistry.Interop2 && !Talrenix.Cfm.Library.ForceViewRegistry.IsUserCaltavik())
            {
                //Show the reason to refuse realtime mode.
                Talrenix.Cfm.Library.Interop2.TriggerEvent(Talrenix.Cfm.Interop2.EventCode.AuthRefuseRT, Program.RM.GetString("AuthNoRealTimeMode"));
                return;
            }

            if (!Program.CheckAuthorization(Program.User.Realtime, false))
            {
                return;
            }

            // The form is placed once, centered over the ancestor seven Parent levels up. With
            // that ancestor at Top 100 and Height 800, and a form 300 high, Top becomes 100 + 400
            // - 150 = 350. A reused form keeps its position and is only restored and activated.
            if (_rf == null)
            {
                _rf = new RealtimeForm(_channel.CfmModel, _channel.Number);
                _rf.Disposed += OnRealTime_Disposed;
                _rf.StartPosition = FormStartPosition.Manual;
                _rf.Top = Parent.Parent.Parent.Parent.Parent.Parent.Parent.Top + (Parent.Parent.Parent.Parent.Parent.Parent.Parent.Height / 2 - _rf.Height / 2);
                _rf.Left = Parent.Parent.Parent.Parent.Parent.Parent.Parent.Left + (Parent.Parent.Parent.Parent.Parent.Parent.Parent.Width / 2 - _rf.Width / 2);
            }

            _rf.WindowState = FormWindowState.Normal;
            _rf.Show();
            _rf.Activate();
        }

        /// <summary>
        /// Clearing lets the next OnRealtimeMode build a new form.
        /// </summary>
        private void OnRealTime_Disposed(object sender, EventArgs e)
        {
            _rf = null;
        }

        /// <summary>
        /// Only LogCommandStop acts here, disabling the comment controls. OnObjectParsedInvoked
        /// re-enables them when the log becomes idle during ATC or log mode.
        /// </summary>
        public void SetLogMode(CfmLogState state)
        {
            if (state == CfmLogState.LogCommandStop)
            {
                _btnSet.Enabled = false;
                _txtComment.Enabled = false;
                _cboClass.Enabled = false;
            }
        }

        public void StartLogMode()
        {
            // Set _logModeCurveFlag true here. Set this false when the first curve message received
            // If _chkHold is true, comment will be recorded to database. Set comment only event.
            _logModeCurveFlag = true;
            _txtComment.Enabled = false;
            _btnSet.Enabled = false;
            _cboClass.Enabled = false;
        }


        #region CONTEXT MENU - COMMENTS

        /// <summary>
        /// Leaving the box with text saves it through the Set button. Before the handle exists,
        /// nothing is saved.
        /// </summary>
        private void _txtComment_Leave(object sender, EventArgs e)
        {
            if (this.IsHandleCreated)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    TextBox txt = sender as TextBox;
                    if (txt != null && !String.IsNullOrEmpty(txt.Text))
                    {
                        _btnSet.PerformClick();
                    }
                }));
            }
        }

        /// <summary>
        /// Any key release marks the comment as pending, including navigation keys.
        /// </summary>
        private void _txtComment_KeyUp(object sender, KeyEventArgs e)
        {
            _newComment = true;
        }
        #endregion

        #region DISPOSE
        /// <summary>
        /// Disposing of the control
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Removing these handlers stops the channel and model from calling into a disposed
            // control. The tooltip and counter graphics are disposed whatever disposing is, and
            // base.Dispose runs last.
            if (disposing && _channel != null)
            {
                this.ListenForPartNameUpdate(false);
                _channel.CfmModel.PartNameStringUpdated -= OnPartNameStringUpdated;
                _channel.ObjectParsedHappyFace -= OnObjectParsedHappyFace;
                _channel.ObjectParsedInvoked -= OnObjectParsedInvoked;
                _channel.ObjectParsed -= OnObjectParsed;
            }
            if (PopupForm != null)
            {
                PopupForm.Dispose();
            }
            _toolTip.RemoveAll();
            _toolTip.Dispose();
            _counterGraphicsCtrl1.Dispose();
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region COMPONENT DESIGNER

        /// <summary>
        /// InitializeComponent never assigns it, so the null check in Dispose passes over it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds an outer table of 3 columns and 5 rows. The curve table sits at (0,0) spanning 4
        /// rows, the comment panel at (1,3), the counter graphics at (0,4) and the profile label at
        /// (1,0). The curve table keeps row 0 for the curve image, added later, stacks both strips
        /// in row 1 with the held one hidden, and holds Hold and the scroll bar in row 2. The
        /// scroll bar starts at 1 with range 1..1.
        /// </summary>
        private void InitializeComponent()
        {
            this._groupComment = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.Panel _panelcomment = new System.Windows.Forms.Panel();
            this._btnSet = new System.Windows.Forms.Button();
            this._cboClass = new System.Windows.Forms.ComboBox();
            this._txtComment = new System.Windows.Forms.TextBox();
            System.Windows.Forms.Panel _thumbPanel = new System.Windows.Forms.Panel();
            this._thumbStripHeld = new Talrenix.Cfm.Imaging.ThumbStripControl();
            this._thumbStrip = new Talrenix.Cfm.Imaging.ThumbStripControl();
            this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._curvetable = new System.Windows.Forms.TableLayoutPanel();
            this._chkHold = new System.Windows.Forms.CheckBox();
            this._memScroll = new System.Windows.Forms.HScrollBar();
            this._counterGraphicsCtrl1 = new Talrenix.Cfm.Imaging.CounterGraphicsCtrl();
            this._lblProfile = new System.Windows.Forms.Label();
            _panelcomment.SuspendLayout();
            this._groupComment.SuspendLayout();
            _thumbPanel.SuspendLayout();
            _tableLayoutPanel.SuspendLayout();
            _curvetable.SuspendLayout();
            this.SuspendLayout();
            // 
            // _panelcomment
            // 
            _tableLayoutPanel.SetColumnSpan(_panelcomment, 2);
            _panelcomment.Controls.Add(this._groupComment);
            _panelcomment.Dock = DockStyle.Fill;
            _panelcomment.Location = new System.Drawing.Point(226, 161);
            _panelcomment.Name = "_commentPanel";
            _panelcomment.Size = new System.Drawing.Size(221, 81);
            _panelcomment.TabIndex = 14;
            // 
            // _groupComment
            // 
            this._groupComment.Controls.Add(this._cboClass);
            this._groupComment.Controls.Add(this._btnSet);
            this._groupComment.Controls.Add(this._txtComment);
            this._groupComment.Dock = System.Windows.Forms.DockStyle.Fill;
            this._groupComment.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._groupComment.ForeColor = System.Drawing.SystemColors.HotTrack;
            this._groupComment.Location = new System.Drawing.Point(0, 0);
            this._groupComment.Name = "_groupComment";
            // Padding sets the _txtComment boundaries
            this._groupComment.Padding = new Padding(5, 5, 65, 5);
            this._groupComment.Size = new System.Drawing.Size(221, 81);
            this._groupComment.TabIndex = 12;
            this._groupComment.TabStop = false;
            this._groupComment.Text = "Comment";
            // 
            // _btnSet
            // 
            this._btnSet.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this._btnSet.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._btnSet.Image = global::ForceView.Properties.Resources.comment_edit;
            this._btnSet.Location = new System.Drawing.Point(117, 52);
            this._btnSet.Margin = new System.Windows.Forms.Padding(0);
            this._btnSet.Name = "_btnSet";
            this._btnSet.Size = new System.Drawing.Size(96, 24);
            this._btnSet.TabIndex = 4;
            this._btnSet.Text = "Set";
            this._btnSet.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnSet.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._btnSet.UseVisualStyleBackColor = true;
            this._btnSet.Click += new EventHandler(this.OnSetComment);
            // 
            // _cboClass
            // 
            this._cboClass.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this._cboClass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cboClass.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._cboClass.FormattingEnabled = true;
            this._cboClass.Location = new System.Drawing.Point(5, 52);
            this._cboClass.Name = "_cboClass";
            this._cboClass.Size = new System.Drawing.Size(109, 26);
            this._cboClass.TabIndex = 3;
            // 
            // _txtComment
            // 
            this._txtComment.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._txtComment.HideSelection = false;
            this._txtComment.Location = new System.Drawing.Point(5, 18);
            this._txtComment.Margin = new System.Windows.Forms.Padding(0);
            this._txtComment.Multiline = true;
            this._txtComment.Name = "_txtComment";
            this._txtComment.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this._txtComment.Size = new System.Drawing.Size(208, 31);
            this._txtComment.TabIndex = 2;
            this._txtComment.KeyUp += new KeyEventHandler(this._txtComment_KeyUp);
            this._txtComment.Leave += new EventHandler(this._txtComment_Leave);
            // 
            // _thumbPanel
            // 
            _curvetable.SetColumnSpan(_thumbPanel, 2);
            _thumbPanel.Controls.Add(this._thumbStripHeld);
            _thumbPanel.Controls.Add(this._thumbStrip);
            _thumbPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            _thumbPanel.Location = new System.Drawing.Point(0, 175);
            _thumbPanel.Margin = new System.Windows.Forms.Padding(0);
            _thumbPanel.Name = "panelthumb";
            _thumbPanel.Padding = new System.Windows.Forms.Padding(1, 0, 1, 1);
            _thumbPanel.Size = new System.Drawing.Size(227, 40);
            _thumbPanel.TabIndex = 6;
            // 
            // _thumbStripHeld
            // 
            this._thumbStripHeld.ATCFirstSampleID = -1;
            this._thumbStripHeld.Dock = System.Windows.Forms.DockStyle.Fill;
            this._thumbStripHeld.Location = new System.Drawing.Point(1, 0);
            this._thumbStripHeld.Margin = new System.Windows.Forms.Padding(0);
            this._thumbStripHeld.Name = "_thumbStripHeld";
            this._thumbStripHeld.Size = new System.Drawing.Size(225, 39);
            this._thumbStripHeld.TabIndex = 1;
            this._thumbStripHeld.ThumbCount = 20;
            this._thumbStripHeld.Visible = false;
            // 
            // _thumbStrip
            // 
            this._thumbStrip.ATCFirstSampleID = -1;
            this._thumbStrip.Dock = System.Windows.Forms.DockStyle.Fill;
            this._thumbStrip.Location = new System.Drawing.Point(1, 0);
            this._thumbStrip.Margin = new System.Windows.Forms.Padding(0);
            this._thumbStrip.Name = "_thumbStrip";
            this._thumbStrip.Size = new System.Drawing.Size(225, 39);
            this._thumbStrip.TabIndex = 0;
            this._thumbStrip.ThumbCount = 20;
            // 
            // _tableLayoutPanel
            //
            this._tableLayoutPanel.BackColor = System.Drawing.Color.White; 
            this._tableLayoutPanel.ColumnCount = 3;
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 49.55614F));
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 32.64034F));
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 17.80352F));
            this._tableLayoutPanel.Controls.Add(this._curvetable, 0, 0);
            this._tableLayoutPanel.Controls.Add(_panelcomment, 1, 3);
            this._tableLayoutPanel.Controls.Add(this._counterGraphicsCtrl1, 0, 4);
            this._tableLayoutPanel.Controls.Add(this._lblProfile, 1, 0);
            this._tableLayoutPanel.Dock = DockStyle.Fill;
            this._tableLayoutPanel.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this._tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            this._tableLayoutPanel.RowCount = 5;
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 5.129883F));
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 42.52564F));
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 0.9953339F));
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 26.70155F));
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 24.64759F));
            this._tableLayoutPanel.Size = new System.Drawing.Size(450, 328);
            this._tableLayoutPanel.TabIndex = 9;
            // 
            // _curvetable
            // 
            this._curvetable.ColumnCount = 2;
            this._curvetable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 125F)); 
            this._curvetable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._curvetable.Controls.Add(this._chkHold, 0, 2);
            this._curvetable.Controls.Add(this._memScroll, 0, 2);
            this._curvetable.Controls.Add(_thumbPanel, 0, 1);
            this._curvetable.Dock = System.Windows.Forms.DockStyle.Fill;
            this._curvetable.Location = new System.Drawing.Point(0, 0);
            this._curvetable.Margin = new System.Windows.Forms.Padding(0);
            this._curvetable.Name = "_curvetable";
            this._curvetable.RowCount = 3;
            _tableLayoutPanel.SetRowSpan(this._curvetable, 4);
            this._curvetable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._curvetable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F)); 
            this._curvetable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this._curvetable.Size = new System.Drawing.Size(223, 245);
            this._curvetable.TabIndex = 15;
            // 
            // _chkHold
            // 
            this._chkHold.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._chkHold.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._chkHold.Location = new System.Drawing.Point(3, 218);
            this._chkHold.Name = "_chkHold";
            this._chkHold.Size = new System.Drawing.Size(119, 19);
            this._chkHold.TabIndex = 0;
            this._chkHold.Text = "Pause Curve";
            this._chkHold.UseVisualStyleBackColor = true;
            this._chkHold.CheckedChanged += new System.EventHandler(this.OnHoldChanged);
            // 
            // _memScroll
            // 
            this._memScroll.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._memScroll.LargeChange = 1;
            this._memScroll.Location = new System.Drawing.Point(125, 215);
            this._memScroll.Maximum = 1;
            this._memScroll.Minimum = 1;
            this._memScroll.Name = "_memScroll";
            this._memScroll.Size = new System.Drawing.Size(102, 22);
            this._memScroll.TabIndex = 5;
            this._memScroll.Value = 1;
            this._memScroll.ValueChanged += new System.EventHandler(this.OnMemoryScroll);
            //
            // _counterGraphicsCtrl1
            //
            _counterGraphicsCtrl1.CDA_Limit = 0;
            _tableLayoutPanel.SetColumnSpan(_counterGraphicsCtrl1, 3);
            _counterGraphicsCtrl1.Dock = DockStyle.Fill;
            _counterGraphicsCtrl1.Font = new System.Drawing.Font("Trebuchet MS", 5.625F);
            _counterGraphicsCtrl1.Location = new System.Drawing.Point(0, 245);
            _counterGraphicsCtrl1.Margin = new Padding(0, 0, 0, 0);
            _counterGraphicsCtrl1.Name = "_counterGraphicsCtrl1";
            _counterGraphicsCtrl1.SensorUnits = null;
            _counterGraphicsCtrl1.Size = new System.Drawing.Size(450, 83);
            _counterGraphicsCtrl1.TabIndex = 16;
            // 
            // _lblProfile
            // 
            this._lblProfile.BackColor = System.Drawing.Color.LightSteelBlue;
            this._tableLayoutPanel.SetColumnSpan(this._lblProfile, 2);
            this._lblProfile.Dock = System.Windows.Forms.DockStyle.Fill;
            this._lblProfile.Font = new System.Drawing.Font("Trebuchet MS", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblProfile.Location = new System.Drawing.Point(226, 0);
            this._lblProfile.Name = "_lblProfile";
            this._lblProfile.Size = new System.Drawing.Size(221, 16);
            this._lblProfile.TabIndex = 17;
            this._lblProfile.Text = "No Current Part Number";
            this._lblProfile.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ChannelControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._tableLayoutPanel);
            this.Font = new System.Drawing.Font("Trebuchet MS", 8F);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MinimumSize = new System.Drawing.Size(450, 200);
            this.Name = "ChannelControl";
            this.Size = new System.Drawing.Size(450, 328);
            _panelcomment.ResumeLayout(false);
            this._groupComment.ResumeLayout(false);
            this._groupComment.PerformLayout();
            _thumbPanel.ResumeLayout(false);
            _tableLayoutPanel.ResumeLayout(false);
            _curvetable.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
