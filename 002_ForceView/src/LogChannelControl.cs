/*
 * Shows one channel's logged entries: the curve image, trend graphs, counters, comment and class
 * editing, and navigation across the log. Entries are read in chunks of up to MAXRECS on a
 * BackgroundWorker. One of the BuildQuery methods makes the query string and sets the direction
 * and jump flags; the worker passes that string to CfmLogger.Read; its completion handler calls
 * LoadLog and then SetNavigationCtrls, which reads those flags. The scroll bar value is a 1-based
 * index into the loaded chunk, and OnScrollChanged pushes the selected entry into every display.
 * Comment and class edits set a dirty flag, and OnSetComment writes them either through the device
 * model or to a CSV file.
 */
using System;
using System.Collections.Generic;

using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Talrenix.Cfm.Library;
using Talrenix.Cfm.Imaging;
using Talrenix.Utilities;
using Talrenix.Imaging;
using System.Windows;
using System.Drawing.Drawing2D;
using System.Globalization;


namespace ForceView
{
    public partial class LogChannelControl : UserControl, ITranslatable
    {
        /// <summary>
        /// Channel whose CurveImage and Trends are placed in this control's layout; Dispose
        /// detaches the boundary decorator from its CurveImage.
        /// </summary>
        private CfmChannel _channel = null;
        private CounterGraphicsCtrl _counterGraphicsCtrl1;
        /// <summary>
        /// The currently loaded chunk. It stays null until LoadLog first receives a non-empty list,
        /// and scroll value N shows element N-1. After the first load, the same list instance is
        /// cleared and refilled.
        /// </summary>
        List<CfmLogEntry> _logentries = null;

        private BackgroundWorker m_oWorker;
        /// <summary>
        /// Chunk size for every navigation and goto query. SetNavigationCtrls treats a chunk
        /// shorter than this as the end of the log in the direction just read.
        /// </summary>
        private const int MAXRECS = 1000;
        /// <summary>
        /// Total record count reported by the last read. LoadLog uses the chunk size instead when
        /// the read reports -1.
        /// </summary>
        public int MaxRecCount { get; set; }

        private Button ProgressCancelButton;
        private Talrenix.Cfm.Controls.ProgressForm _dlgProgressStatus = null;

        private string _logPath;
        private int _lastRecNum = -1;
        private int _curRecId = -1;
        private DateTime _curRecDate;
        /// <summary>
        /// Passed to CfmLogger.Read as a record cap; set to MAXRECS before each navigation or goto
        /// query.
        /// </summary>
        private int _numRecs = -1;
        /// <summary>
        /// Set only by the date query, so that an empty result from a goto-by-date shows the
        /// no-entries message.
        /// </summary>
        bool _isReloaded = false;

        /// <summary>
        /// When true and a list already exists, LoadLog reverses the incoming chunk before storing
        /// it; set for Prev and Last queries.
        /// </summary>
        bool _orderByDESC = false;
        /// <summary>
        /// Jump flags set by a First or Last query: SetNavigationCtrls moves the selection to that
        /// end of the chunk and disables the buttons on that side.
        /// </summary>
        bool _jumpBOF = false;
        bool _jumpEOF = false;
        /// <summary>
        /// Direction of the pending read. Combined with a short or empty chunk, these decide _isEOF
        /// and _isBOF.
        /// </summary>
        private bool _isFwd = false;
        private bool _isBak = false;
        private bool _isEOF = false;
        private bool _isBOF = false;

        /// <summary>
        /// Replaced by every worker read through Read's out parameter; its ProductID picks how
        /// comments are saved and whether firmware is shown.
        /// </summary>
        private Talrenix.Communications.Logging.LogHeader _logHeader = null;
        internal CfmChannel CfmChannel{get { return _channel;}}

        /// <summary>
        /// True while the pointer is over a trend; it gates hover tracking and trend clicks.
        /// </summary>
        private bool _mouseovertrend = false;
        /// <summary>
        /// Remembered values that prefill the goto dialog on its next opening.
        /// </summary>
        private int _lastRecIdSelected;
        private string _lastTimeSelected;
        private bool _isMouseScrollMove = false;

        private bool _jmpSkip = false;
        /// <summary>
        /// The entered flags are needed because OnScrollChanged sets the comment text and class
        /// index itself, which also raises the change events. Only changes made while the user is
        /// in the control mark the entry dirty.
        /// </summary>
        private bool _enteredClassCbo = false;
        private bool _enteredCommentField = false;
        private bool _isCommentDirty = false;

        /// <summary>
        /// 1-based position of the selected entry within the loaded chunk.
        /// </summary>
        internal int CurrentLogValue { get { return _hScroll.Value; } }
        /// <summary>
        /// Every entry saved during this session. An entry saved twice appears twice.
        /// </summary>
        internal List<CfmLogEntry> CommentsList { get { return _commentslist; } }
        #region Initialization and termination

        /// <summary>
        /// Reading column under the mouse on a trend, or -1 for none; written by the mouse handlers
        /// and read by DrawHoverLogLine and OnTrendClick.
        /// </summary>
        private int _highlightlogentry = -1;
        private List<CfmLogEntry> _commentslist = new List<CfmLogEntry>();

        /// <summary>
        /// Remembers whether the goto dialog was last used by date or by record ID.
        /// </summary>
        private bool _searchByDate = true;

        /// <summary>
        /// Builds the layout: the curve image at column 0, row 0 spanning three rows; the counters
        /// at row 3 spanning both columns; and the first trend at column 1, row 1. The channel must
        /// have at least one trend, because Trends[0] is indexed unconditionally.
        /// </summary>
        public LogChannelControl(CfmChannel channel, string logPath, Talrenix.Communications.Logging.LogHeader logHeader)
        {
            InitializeComponent();
            _channel = channel;
            _logPath = logPath;
            _curRecDate = DateTime.Now;

            _logHeader = logHeader;

            _counterGraphicsCtrl1 = new CounterGraphicsCtrl();
            _counterGraphicsCtrl1.Dock = DockStyle.Fill;
            _counterGraphicsCtrl1.Padding = Padding.Empty;
            _counterGraphicsCtrl1.Margin = new Padding(4, 6, 4, 6);
            _tableLayoutPanel.Controls.Add(_counterGraphicsCtrl1, 0, 3);
            _tableLayoutPanel.SetColumnSpan(_counterGraphicsCtrl1, 2);

            _channel.CurveImage.Dock = DockStyle.Fill;
            _channel.CurveImage.Padding = Padding.Empty;
            _channel.CurveImage.Margin = new Padding(1);
            _tableLayoutPanel.Controls.Add(_channel.CurveImage, 0, 0);
            _tableLayoutPanel.SetRowSpan(_channel.CurveImage, 3);
            CfmOps.Synchronize(channel.CurveImage, CfmSettings.Instance);
                        
            //
            // Trend_Graph items
            //
            for (int i = 0; i < _channel.Trends.Count; i++)
            {
                _channel.Trends[i].Dock = DockStyle.Fill;
                _channel.Trends[i].Padding = Padding.Empty;
                _channel.Trends[i].Margin = new Padding(1);
                // Every trend gets the hover-line decorator and mouse handlers, though only the
                // first is added to the layout here.
                _channel.Trends[i].Decorators += DrawHoverLogLine;
                
                // add mouse on and hover over interaction events
                _channel.Trends[i].MouseEnter += OnTrendMouseEnter;
                _channel.Trends[i].MouseLeave += OnTrendMouseLeave;
                _channel.Trends[i].MouseMove += OnTrendMouseMove;
                _channel.Trends[i].Click += OnTrendClick;
            }
            _tableLayoutPanel.Controls.Add(_channel.Trends[0], 1, 1);

            // Runs after InitializeComponent so that the localized strings replace the designer's
            // default texts.
            Translate(Program.RM, Talrenix.Utilities.ResourceManager.CultureInfo);

            // The class list is bound directly, so a combo index equals an entry's ClassID.
            _cboClass.DataSource = _channel.GetClassList();
            _cboClass.DisplayMember = "ClassName";
            _cboClass.ValueMember = null;

            _lblProfile.Paint += OnLabelProfile_Paint;

            // The worker is created once with progress and cancellation enabled, and reused for
            // every chunk read.
            if (m_oWorker == null)
            {
                m_oWorker = new BackgroundWorker();
                m_oWorker.DoWork += OnWorker_DoWork;
                m_oWorker.ProgressChanged += OnWorker_ProgressChanged;
                m_oWorker.RunWorkerCompleted += OnWorker_RunWorkerCompleted;

                m_oWorker.WorkerReportsProgress = true;
                m_oWorker.WorkerSupportsCancellation = true;
            }


        }

        /// <summary>
        /// Runs on the UI thread and forwards the worker's percentage to the shared progress form.
        /// </summary>
        void OnWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            CfmOps.UpdateProgress(e.ProgressPercentage);
        }
        
        /// <summary>
        /// Runs on the worker thread. The query arrives as the argument, and the header and total
        /// count come back through out parameters. The worker is passed as sender, so Read can
        /// report progress through it. Cancellation is checked only after Read returns, so a
        /// cancelled read still completes, but setting e.Cancel makes the completion handler
        /// discard its result.
        /// </summary>
        void OnWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            string sqlQry = (string)e.Argument;
            int recCount;
            List<CfmLogEntry> cfmLogEntries = CfmLogger.Read(_logPath, true, out _logHeader, out recCount, sqlQry , sender, _numRecs);

            e.Result = cfmLogEntries;
            MaxRecCount = recCount;

            
            BackgroundWorker worker = sender as BackgroundWorker;
            if (worker != null && worker.CancellationPending)
            {
                e.Cancel = true;
            }

        }
        /// <summary>
        /// Runs on the UI thread. The cursor, the cancel-button hook and the progress form are
        /// cleaned up before checking for cancel or error, so the form closes in every outcome.
        /// </summary>
        void OnWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Cursor = Cursors.Default;
  
            if (_dlgProgressStatus != null)
            {
                _dlgProgressStatus.CancelButton.Click -= OnProgressCancelButton_Click;
            }
            CfmOps.DisposeProgressForm();
            if (e.Cancelled) return;
            if (e.Error != null)
            {
                CfmMessages.ExceptionError(e.Error, "OnWorker_RunWorkerCompleted");
                return;
            }

            List<CfmLogEntry> cfmLogEntries = e.Result as List<CfmLogEntry>;

            LoadLog(cfmLogEntries);

            // Entries exist only if LoadLog has ever kept a chunk. With data already loaded, an
            // empty read still reaches SetNavigationCtrls with a count of 0.
            if (_logentries != null)
            {
                SetNavigationCtrls(cfmLogEntries == null ? 0 : cfmLogEntries.Count);
            }

        }

        /// <summary>
        /// Sets the Next and Prev buttons based on the count.
        /// </summary>
        /// <param name="count"></param>
        public void SetNavigationCtrls(int count)
        {
            // Example: a Next query returns 400 entries while _isFwd is true; 400 < 1000, so
            // _isEOF becomes true and Next and Last are disabled. A full 1000 leaves them enabled.
            if (count > 0)
            {
                _isEOF = (_isFwd) && count < MAXRECS;
                _isBOF = (_isBak) && count < MAXRECS;
                                
                if (_jumpEOF)
                {
                    // After a Last jump the selection lands on the final entry; after a First jump
                    // it lands on the first.
                    _hScroll.Value = _hScroll.Maximum;
                }
                else if (_jumpBOF)
                {
                    _hScroll.Value = 1;
                }
            }
            else
            {
                // An empty read marks whichever direction was requested as ended.
                _isBOF = _isBak;
                _isEOF = _isFwd;
                if (_isReloaded)
                {
                    CfmMessages.NoEntries();
                }
            }

            // First and Prev share one condition, and Last and Next share another. They are
            // disabled after a jump to that end or after that end is reached.
            _cmdFirst.Enabled = !_jumpBOF && !_isBOF;
            _cmdPrev.Enabled = !_jumpBOF && !_isBOF;

            _cmdLast.Enabled = !_jumpEOF && !_isEOF;
            _cmdNext.Enabled = !_jumpEOF && !_isEOF;

            // Focus moves to the scroll bar so that the keyboard steps through entries.
            _hScroll.Focus();
        }

        /// <summary>
        /// Cancels any pending read, unhooks the handlers and releases the worker; called from
        /// Dispose.
        /// </summary>
        private void DisposeBackgroundWorker()
        {
            if (m_oWorker != null)
            {
                m_oWorker.CancelAsync();
                m_oWorker.DoWork -= OnWorker_DoWork;
                m_oWorker.RunWorkerCompleted -= OnWorker_RunWorkerCompleted;
                m_oWorker.Dispose();
                m_oWorker = null;
            }

        }

        /// <summary>
        /// Paints over the label with a horizontal gradient from white to the logo blue, or to gray
        /// when disabled. The text is drawn middle-left in black, or gray when disabled.
        /// </summary>
        private void OnLabelProfile_Paint(object sender, PaintEventArgs e)
        {
            
            Label strip = sender as Label;
            if (strip != null)
            {
                Color color1;
                Color color2;
                Color colorText;
                
                if (strip.Enabled)
                {
                    color1 = Color.White;
                    color2 = Util.LogoBlue();
                    colorText = Color.Black;
                }
                else
                {
                    color1 = Color.White;
                    color2 = Color.Gray;
                    colorText = Color.Gray;
                }

                Rectangle rect = strip.ClientRectangle;

                using (LinearGradientBrush br = new LinearGradientBrush(rect, color1, color2, 0f, false))
                {
                    e.Graphics.FillRectangle(br, rect);
                }
                using (Brush fore = new SolidBrush(colorText))
                {
                    e.Graphics.DrawString(strip.Text, strip.Font, fore, (RectangleF)rect, ImagingOps.MiddleLeft);
                }
            }
        }


        /// <summary>
        /// Callable from any thread: off the UI thread it re-posts itself with BeginInvoke and
        /// returns.
        /// </summary>
        public void UpdatedProfileTitle(string profileName, bool enable = true)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => UpdatedProfileTitle(profileName, enable)));
                return;
            }

            if (!enable)
            {
                // A disabled title shows the localized "none" text, and the paint handler grays it
                // out.
                profileName = Program.RM.GetString("status_CurrentProfileNone");
            }
            else
            {
                // Everything from the first dot on is cut: "ABC.prof" becomes "ABC", and
                // "A.B.prof" becomes "A". An enabled call needs a non-null name.
                int index = profileName.IndexOf('.');
                if (index != -1)
                {
                    //remove file extension
                    profileName = profileName.Substring(0, index);
                }

                //load profile and append to part number
                profileName = string.Format("{0}:  {1}", Program.RM.GetString("DF_Profile"), profileName);

            }
            _lblProfile.Text = profileName;
            _lblProfile.Enabled = enable;

            _lblProfile.Invalidate();
        }

        /// <summary>
        /// Converts the hovered column into a record position relative to the current one. Example:
        /// scroll value 50, current reading column 20, hovered column 15 gives 50 - (20 - 15) = 45.
        /// Results outside the scroll range are ignored, and the highlight is cleared.
        /// </summary>
        private void OnTrendClick(object sender, EventArgs e)
        {

            if (_mouseovertrend)
            {
                TrendGraphState state = (sender as TrendGraph).State as TrendGraphState;

                int recid = (_hScroll.Value - (state.Positions.LogLineReading - _highlightlogentry));
                _highlightlogentry = -1;
                if (recid <= _hScroll.Maximum && recid >= _hScroll.Minimum)
                {
                    _hScroll.Value = recid;
                }
            }


        }

        /// <summary>
        /// Maps the mouse x to a reading column. Example: bitmap width 600, separator 100 and 50
        /// readings give an interval of 10. A mouse x of 150 on a 300-wide control scales to 300,
        /// so the column is (300 - 100) / 10 = 20. All trends are then redrawn, so the line shows
        /// on each one.
        /// </summary>
        private void OnTrendMouseMove(object sender, MouseEventArgs e)
        {
            TrendGraph trend = sender as TrendGraph;
            TrendGraphState state = trend.State as TrendGraphState;
            if (_mouseovertrend)
            {
                // calculate entry from x position
                float interval = (float)(state.Bitmap.Width - state.Positions.SeperatorPosition) / state.Parameters.ReadingCount;
                float midx = ((float)e.X / trend.Width) * state.Bitmap.Width;
                _highlightlogentry = (int)((midx - state.Positions.SeperatorPosition) / interval);

                foreach (TrendGraph channeltrend in _channel.Trends)
                {
                    channeltrend.Invalidate();
                }
            }
        }

        /// <summary>
        /// Clears the hover state and redraws every trend to remove the line.
        /// </summary>
        private void OnTrendMouseLeave(object sender, EventArgs e)
        {
            _highlightlogentry = -1;
            _mouseovertrend = false;

            foreach (TrendGraph channeltrend in _channel.Trends)
            {
                channeltrend.Invalidate();
            }
        }

        private void OnTrendMouseEnter(object sender, EventArgs e)
        {
            _mouseovertrend = true;
        }

        /// <summary>
        /// Decorator run while a trend renders. It draws an orange vertical line at the separator
        /// plus XInterval times the column plus BarWidth; the +0.5f rounds the offset before
        /// truncation.
        /// </summary>
        private void DrawHoverLogLine(object sender, DecoratorEventArgs e)
        {
            if (_highlightlogentry > -1)
            {
                // get the point fromthe memory bitmap

                TrendGraphState state = e.State as TrendGraphState;
                int xposition = state.Positions.SeperatorPosition + (int)((state.Positions.XInterval * _highlightlogentry) + state.Positions.BarWidth + 0.5f);
                state.Graphics.DrawLine(Pens.Orange, xposition, 0, xposition, state.Bitmap.Height);
            }
        }

        #endregion

        #region ITranslatable support

        /// <summary>
        /// Sets the localized texts of the Goto and Set buttons and the comment and timestamp
        /// labels.
        /// </summary>
        public void Translate(Talrenix.Utilities.ResourceManager resources, System.Globalization.CultureInfo culture)
        {
            _btnGotoEntry.Text = resources.GetString("LC_GotoEntry");
            _btnSet.Text = resources.GetString("CC_Set");
            _lblComment.Text = resources.GetString("LC_Comment");
            _lblDateTime.Text = resources.GetString("LC_DateTime");
        }

        #endregion

        #region Methods


        /// <summary>
        /// Reads and loads the log value into backing list and resets the scroll bar.
        /// </summary>
        /// <param name="entries"></param>
        public void LoadLog(List<CfmLogEntry> entries)
        {
            // An empty or null chunk leaves the current list and scroll state unchanged.
            if (entries == null || entries.Count == 0)
            {
                return;
            }

            // turn off scroll mouse updating
            _hScroll.ValueChanged -= OnScrollChanged;
            // The handler is detached and the value reset to 1 so that changing the bounds neither
            // fires OnScrollChanged nor leaves the value out of range.
            _hScroll.Value = 1;         

            if (_logentries == null || _logentries.Count == 0)
            {
                // The first load adopts the caller's list instance; later loads copy the entries
                // into it.
                _logentries = entries;
            }
            else
            {
                if (_orderByDESC)
                {
                    entries.Reverse();
                }
                _logentries.Clear();
                _logentries.AddRange(entries);
            }
            // MaxRecCount is set by the worker's read before this runs.
            if (MaxRecCount == -1)
            {
                MaxRecCount = _logentries.Count;
            }

            _hScroll.Minimum = 1;
            _hScroll.Maximum = _logentries.Count;

            _hScroll.LargeChange = 1;
            if (_isBak)
            {
                // A backward read starts the selection at the end of the new chunk.
                _hScroll.Value = _logentries.Count;
            }

            if (entries.Count > 0)
            {

                // For the product ID tested here the class combo is always shown; otherwise
                // CfmDbLog.IsNoClass decides.
                if (_logHeader != null && _logHeader.ProductID == "CPM5000")
                {
                    _cboClass.Visible = true;
                    _cboClass.Enabled = true;
                }
                else
                {
                    _cboClass.Visible = !CfmDbLog.IsNoClass;
                    _cboClass.Enabled = !CfmDbLog.IsNoClass;
                }

                // The selected entry is displayed once by a direct call, and only then is the
                // handler reattached.
                OnScrollChanged(_hScroll, null);
                _hScroll.ValueChanged += OnScrollChanged;
            }
        }

        /// <summary>
        /// Builds the Get query for first or last. 
        /// </summary>
        /// <param name="recLimit">The rec limit.</param>
        /// <param name="chanNumber">The chan number.</param>
        /// <param name="first">if set to <c>true</c> [first], otherwise last. </param>
        /// <returns></returns>
        private string BuildQueryGetFirstLast(int recLimit, int chanNumber, bool first = true)
        {
            // A First query sets the BOF jump; a Last query sets the EOF jump and descending
            // order, so LoadLog reverses that chunk.
            _jumpBOF = first;
            _jumpEOF = !first;

            _orderByDESC = !first;

            return CfmDbLog.BuildQueryGetFirstLast(recLimit, chanNumber, first);
        }


        /// <summary>
        /// Clears the end and jump flags, but keeps _isFwd and _isBak, which callers set
        /// beforehand. A backward query (greater false) is ordered descending.
        /// </summary>
        private string BuildQueryByID(int idOffset, int recLimit, int chanNumber, bool greater = true, bool equalto = false)
        {
            _isBOF = false;
            _isEOF = false;

            _jumpBOF = false;
            _jumpEOF = false;

            _orderByDESC = !greater;

            return CfmDbLog.BuildQueryByID(idOffset, recLimit, chanNumber, greater, equalto);
        }


        /// <summary>
        /// A date query is a fresh load: all direction and end flags are cleared, and _isReloaded
        /// makes an empty result show a message.
        /// </summary>
        private string BuildQueryByDateTime(string datestring, int recLimit, int chanNumber)
        {
            _isBak = false;
            _isFwd = false;
            _isBOF = false;
            _isEOF = false;

            _jumpBOF = false;
            _jumpEOF = false;

            _orderByDESC = false;
            _isReloaded = true;

            return CfmDbLog.BuildQueryByDateTime(datestring, recLimit, chanNumber);
        }
        #endregion
        #region Event Handlers



        /// <summary>
        /// Ignores a null sender or a value below 1. LoadLog calls this directly with the scroll
        /// bar as sender.
        /// </summary>
        private void OnScrollChanged(object sender, EventArgs e)
        {
            ScrollBar scroll = sender as ScrollBar;
            if (scroll == null || scroll.Value < 1)
            {
                return;
            }
            if (_logentries != null && scroll.Value <= _logentries.Count)
            {
                CfmLogEntry entry = _logentries[scroll.Value - 1];
                _curRecId = entry.Id;
                _lblLogCount.Text = "RecID = " + entry.Id.ToString();
                _txtComment.Text = entry.Comment;
                // ClassID is used as the combo index when it is in range; otherwise the selection
                // is cleared.
                if (_cboClass.Items.Count > 0 && entry.ClassID < _cboClass.Items.Count)
                {
                    _cboClass.SelectedIndex = entry.ClassID;
                }
                else
                {
                    _cboClass.SelectedIndex = -1;
                }


                _counterGraphicsCtrl1.UpdateSettings(entry.ChannelSettings);
                _counterGraphicsCtrl1.UpdateCounters(entry.RunCurve);

                // updates the channel trend and curve colors to match the logged entry's current state
                _counterGraphicsCtrl1.HideSensorStatus();
                // RefreshToLog receives the 1-based scroll value, not the list index.
                _channel.RefreshToLog(scroll.Value);
                _channel.EnableTrends(entry.ChannelSettings);


                _lblDateTime.Text = CfmOps.RM.GetString("LC_DateTime") + ": " + entry.DateTime.ToString();
                _curRecDate = entry.DateTime;

                // Firmware is shown only when a header exists and its product ID differs from the
                // tested one, with "?" when the entry has no device settings. Otherwise the label
                // is hidden.
                if (_logHeader != null && _logHeader.ProductID != "CPM5000")
                {
                    if (entry.DeviceSettings == null)
                    {
                        _lblFirmware.Text = CfmOps.RM.GetString("LC_Firmware") + ": ?";
                    }
                    else
                    {
                        _lblFirmware.Text = CfmOps.RM.GetString("LC_Firmware") + ": " + entry.DeviceSettings.Firmware;
                    }
                }
                else
                {
                    _lblFirmware.Visible = false;
                }

                bool enable = false;

                // check for blank or no part number after updating the log entries memory pointer
                enable = !string.IsNullOrEmpty(entry.PartNumber);

                // A blank part number shows the disabled "none" title instead.
                UpdatedProfileTitle(entry.PartNumber, enable);
            }
        }

        /// <summary>
        /// Does nothing unless an edit is pending. The flag is cleared first, so a nested call from
        /// a focus change returns at once.
        /// </summary>
        private void OnSetComment(object sender, EventArgs e)
        {
            if (_isCommentDirty == false) return;
            _isCommentDirty = false;

            if (_logentries != null)
            {
                // The scroll value is 1-based, hence the -1 when indexing the list.
                CfmLogEntry entry = _logentries[_hScroll.Value - 1];
                entry.Comment = _txtComment.Text;

                if (_cboClass.SelectedItem != null)
                {
                    entry.ClassID = _cboClass.SelectedIndex;
                    // The English class name is stored, not the displayed one.
                    entry.ClassName = ((ClassObject)_cboClass.SelectedItem).ClassNameEnglish;
                }
                // The whole accumulated list is sent to the model on every save, while the CSV
                // path receives only this entry.
                _commentslist.Add(entry);

                if (_logHeader != null && _logHeader.ProductID != "CPM5000")
                {
                    CfmDeviceModel model = _channel.CfmModel;

                    ILogComment[] entries = _commentslist.ToArray();

                    model.LogUpdateComments(entries);
                }
                else
                { 
                    CpmFiles.UpdateCommentClassID(CpmFiles.CSVLogPath, entry);
                }
            }

        }

        /// <summary>
        /// Increments the log (next).
        /// </summary>
        internal bool IncrementLog(bool loop)
        {
            // Steps only within the loaded chunk. At the last entry it wraps to 1 when loop is
            // true, or returns false. Each change raises OnScrollChanged while it is attached.
            if (_logentries == null) return false;

            if (_hScroll.Value >= _logentries.Count)
            {
                if (loop)
                {
                    _hScroll.Value = 1;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                _hScroll.Value++;
            }

            return true;
        }

        /// <summary>
        /// Decrements the log. (prv)
        /// </summary>
        internal bool DecrementLog(bool loop)
        {
            // Mirror of IncrementLog: at the first entry it wraps to the last when loop is true,
            // or returns false.
            if (_logentries == null) return false;

            if (_hScroll.Value - 1< 1)
            {
                if (loop)
                {
                    _hScroll.Value = _logentries.Count;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                _hScroll.Value--;
            }

            return true;
        }

        /// <summary>
        /// Handles the Click event of the _btnGotoEntry control. If not
        /// found in the local backing store, then will futher query database.
        /// The database isfreshly loaded if not found in the backing store.
        /// 
        /// By date and time selected, or by record ID.
        /// </summary>
        private void OnGotoEntry(object sender, EventArgs e)
        {


            // The dialog is prefilled with the current entry's date, the last chosen hour and the
            // last chosen record ID.
            using (LogGotoForm dlgGotoForm = new LogGotoForm(_curRecDate, _lastTimeSelected, _lastRecIdSelected))
            {

                dlgGotoForm.StartPosition = FormStartPosition.CenterParent;
                dlgGotoForm.SearchByDate = _searchByDate;
                if (dlgGotoForm.ShowDialog() == DialogResult.OK)
                {
                    int recID = -1;
                    _searchByDate = dlgGotoForm.SearchByDate;
                    if (!_searchByDate)
                    {
                        // In date mode recID stays -1, which makes FindLogEntryByDate search by
                        // time.
                        recID = dlgGotoForm.RecIDSelected;
                        _lastRecIdSelected = recID;
                    }

                    string ymdselected = dlgGotoForm.DateSelected.ToString("yyyy-MM-dd");
                    // Minutes and seconds are forced to zero, so a date search covers a whole
                    // hour.
                    string hmsselected = dlgGotoForm.TimeSelected.ToString("HH") + ":00:00";
                    _lastTimeSelected = hmsselected;
                    _curRecDate = dlgGotoForm.DateSelected;

                    // The loaded chunk is searched first. A hit selects index + 1 directly; a miss
                    // queries the database.
                    int matchingrecord = FindLogEntryByDate(ymdselected + " " + hmsselected, recID);
                    if (matchingrecord < 0)
                    {
                        //
                        // Load another chunk with new offset
                        //
                        int limit = MAXRECS;
                        _numRecs = MAXRECS;
                        string qry;
                        if (_searchByDate)
                        {
                            qry = BuildQueryByDateTime(ymdselected + " " + hmsselected, limit, _channel.Number);
                        }
                        else
                        {
                            _isFwd = false;
                            _isBak = false;
                            // An ID search reads records with IDs greater than or equal to the
                            // chosen one.
                            qry = BuildQueryByID(recID, limit, _channel.Number, true, true);
                        }

                        // The progress form is shown and hooked only while the worker is idle; the
                        // completion handler unhooks it.
                        if (m_oWorker != null && !m_oWorker.IsBusy)
                        {
                            if (!CfmOps.IsProgressVisible())
                            {
                                m_oWorker.RunWorkerAsync(qry);
                            }

                            _dlgProgressStatus = CfmOps.ShowProgressStatus(this.ParentForm);
                            _dlgProgressStatus.CancelButton.Click += OnProgressCancelButton_Click;
                        }
                    }
                    else
                    {
                        _hScroll.Value = matchingrecord + 1;
                    }
                }
            }
        }

        /// <summary>
        /// Requests cancellation and shows a wait cursor and a "cancel" status until the completion
        /// handler restores the default cursor.
        /// </summary>
        private void OnProgressCancelButton_Click(object sender, System.EventArgs e)
        {
            if (m_oWorker != null)
            {
                m_oWorker.CancelAsync();
                this.Cursor = Cursors.WaitCursor;
                if (_dlgProgressStatus != null)
                {
                    _dlgProgressStatus.StatusMessage = Program.RM.GetString("CP_Cancel", Talrenix.Utilities.ResourceManager.CultureInfo) + "...";
                    _dlgProgressStatus.Cursor = Cursors.WaitCursor;
                }
            }
        }

        /// <summary>
        /// Finds the nearest log matching array index by date, or by 
        /// matching the ID number when one is given.
        /// </summary>
        /// <param name="dateTime">The date time.</param>
        /// <returns></returns>
        private int FindLogEntryByDate(string dateTime, int recID = -1)
        {
            int index = -1;
            if (_logentries == null)
            {
                return index;
            }

            if (recID < 0)
            {
                DateTime searchfor;
                // Parsing uses a fixed culture to match the format built in OnGotoEntry; if
                // parsing fails, the method returns -1.
                if (DateTime.TryParseExact(dateTime, "yyyy-MM-dd HH:mm:ss", new CultureInfo("en"), DateTimeStyles.None, out searchfor))
                {
                    for (int i = 0; i < _logentries.Count; i++)
                    {

                        // Returns the first entry in list order whose time falls in [t, t + 1
                        // hour). A search for 14:00:00 matches an entry from 14:00:00 up to, but
                        // not including, 15:00:00.
                        if (_logentries[i].DateTime >= searchfor && _logentries[i].DateTime < searchfor.AddHours(1))
                        {
                            index = i;
                            break;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < _logentries.Count; i++)
                {
                    // In ID mode only an exact Id match counts.
                    if (_logentries[i].Id == recID)
                    {
                        index = i;
                        break;
                    }
                }
            }
            return index;
        }
        #endregion

        private void OnScrolling(object sender, ScrollEventArgs e)
        {
            _isMouseScrollMove = true;
        }

        private void OnScrollMouseLeave(object sender, EventArgs e)
        {
            _isMouseScrollMove = false;
        }

        /// <summary>
        /// Loads the next, previous, first or last set of log entries,
        /// depending on the button's tag. The read runs on the background worker.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnNext(object sender, EventArgs e)
        {
            // Shared by all four navigation buttons; the button's Tag chooses the query.
            if (_logentries == null) return;

            Button btn = sender as Button;
            if (btn != null)
            {

                int limit = MAXRECS;
                _numRecs = MAXRECS;
                string qry = null;
                if ((string)btn.Tag == "Next")
                {
                    _isFwd = true;
                    _isBak = false;
                    // Next anchors on the Id of the last loaded entry, and Prev on the Id of the
                    // first.
                    int id = _logentries[_logentries.Count - 1].Id;
                    qry = BuildQueryByID(id, limit, _channel.Number, true);
                }
                else if ((string)btn.Tag == "Prev")
                {
                    _isFwd = false;
                    _isBak = true;
                    int id = _logentries[0].Id;
                    qry = BuildQueryByID(id, limit, _channel.Number, false);
                }
                else if ((string)btn.Tag == "First")
                {
                    _isFwd = false;
                    _isBak = true;
                    // First and Last ignore the loaded chunk and ask for the log's ends.
                    qry = BuildQueryGetFirstLast(limit, _channel.Number);
                }
                else if ((string)btn.Tag == "Last")
                {
                    _isFwd = true;
                    _isBak = false;
                    qry = BuildQueryGetFirstLast(limit, _channel.Number, false);
                }

                // An unrecognized Tag leaves the query null, and nothing runs.
                if (!string.IsNullOrEmpty(qry))
                {
                    if (m_oWorker != null && !m_oWorker.IsBusy)
                    {
                        // The wait cursor is restored in OnWorker_RunWorkerCompleted.
                        Cursor = Cursors.WaitCursor;
                        m_oWorker.RunWorkerAsync(qry);

                        _dlgProgressStatus = CfmOps.ShowProgressStatus(this.ParentForm);
                        _dlgProgressStatus.CancelButton.Click += OnProgressCancelButton_Click;
                    }
                }
            }
        }

        #region Comment and ClassIndex Change Handlers
        private void OnEnteringCommentField(object sender, EventArgs e)
        {
            TextBox tb = sender as TextBox;
            if (tb != null)
            {
                _enteredCommentField = true;
            }
        }
        /// <summary>
        /// Leaving the field moves focus to the parent and saves any pending edit.
        /// </summary>
        private void OnLeavingCommentField(object sender, EventArgs e)
        {
            TextBox tb = sender as TextBox;
            if (tb != null)
            {
                _enteredCommentField = false;
                tb.Parent.Focus();
                if (_isCommentDirty == true)
                {
                    OnSetComment(null, null);
                }
            }
        }

        /// <summary>
        /// Typing marks the entry dirty only while the field is entered, so text loaded by
        /// OnScrollChanged does not.
        /// </summary>
        private void OnCommentTextChanged(object sender, EventArgs e)
        {

            TextBox tb = sender as TextBox;
            if (tb != null)
            {
                if (_enteredCommentField == true)
                {
                    _isCommentDirty = true;
                }
            }
        }

        private void OnEnteringClassIDCbo(object sender, EventArgs e)
        {
            ComboBox tb = sender as ComboBox;
            if (tb != null)
            {
                _enteredClassCbo = true;
            }
        }
        /// <summary>
        /// Leaving the combo saves a pending edit, in the same way as leaving the comment field.
        /// </summary>
        private void OnLeavingClassIDCbo(object sender, EventArgs e)
        {
            ComboBox tb = sender as ComboBox;
            if (tb != null)
            {
                _enteredClassCbo = false;
                tb.Parent.Focus();
                if (_isCommentDirty == true)
                {
                    OnSetComment(null, null);
                }
            }
        }

        private void OnClassIDSelectionCommitted(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// A class picked while the combo is entered is saved at once, without the Set button.
        /// </summary>
        private void OnClassIDSelectedValueChanged(object sender, EventArgs e)
        {
            ComboBox tb = sender as ComboBox;
            if (tb != null)
            {
                if (_enteredClassCbo == true)
                {
                    _isCommentDirty = true;
                    OnSetComment(null, null);
                }
            }

        }
        #endregion

        /// <summary>
        /// Moving the mouse off the comment box commits the edit as losing focus does.
        /// </summary>
        private void OnMouseLeavingCommentField(object sender, EventArgs e)
        {
            TextBox tb = sender as TextBox;
            if (tb != null)
            {
                _enteredCommentField = false;
                tb.Parent.Focus();
                if (_isCommentDirty == true)
                {
                    OnSetComment(null, null);
                }
            }
        }

        /// <summary>
        /// Moving the mouse off the combo moves focus to the parent and saves any pending edit.
        /// </summary>
        private void OnMouseLeavingClassIDCbo(object sender, EventArgs e)
        {
            ComboBox tb = sender as ComboBox;
            if (tb != null)
            {
                _enteredCommentField = false;
                tb.Parent.Focus();
                if (_isCommentDirty == true)
                {
                    OnSetComment(null, null);
                }
            }
        }
    }
}
