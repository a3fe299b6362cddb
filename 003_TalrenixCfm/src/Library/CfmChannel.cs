/*
 * Models one measuring channel of a device model. It sends read and write instructions over the
 * model's connection, and it turns incoming device responses into curve drawings, trend readings,
 * running statistics and log entries. Each response updates the live snapshot in _memory. Results
 * are then cloned into a batch, which feeds the trend graph, the loggers, ATC batch statistics and
 * a rolling list capped at MemoryCount. SetMode turns mode changes into curve decorators and
 * events, using _lastMode, _lastPeak, _lastActCda and _isLearn to hold back repeats. Log viewing
 * replays stored CfmLogEntry items through RefreshToLog, which redraws the curve and trends and
 * copies the entry back into _memory.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.Versioning;
using System.Threading;
using System.Windows.Forms;
using System.Reflection;
using Talrenix.Cfm.Imaging;
using Talrenix.Cfm.Protocol;
using Talrenix.Communications;
using Talrenix.Imaging;
using Talrenix.PcControls;
using Talrenix.Utilities;

namespace Talrenix.Cfm.Library;

	/// <summary>
    /// Summary description for CfmChannel.
	/// </summary>
public class CfmChannel : IDisposable, ITranslatable, INotifyPropertyChanged
{
    /// <summary>
    /// Caps _memlist, sets the initial capacity of the ATC list, and sets the window size used by
    /// UpdateTrendClassification and GetMemoryCollection.
    /// </summary>
    public const int MemoryCount = 20;

    /// <summary>
    /// Divides _meanPeakVal by the number of ATC samples not marked for deletion, and gives 0 when
    /// there are none. For example, 3 kept samples with a stored value of 3000 give 1000.
    /// </summary>
    public float MeanPeakValueATC
    {
        get
        {
            int atcSampleCnt = AtcSampleCount;
            if (atcSampleCnt > 0)
            {
                return (float)_meanPeakVal / atcSampleCnt;
            }

            return 0;
        }
    }

    public int MaxPeakValue => _maxPeakVal;

    /// <summary>
    /// Reads int.MaxValue until a first sample lowers it, because _minPeakVal starts there and
    /// ATC_Reset puts it back there; the CDA minimum works the same way.
    /// </summary>
    public int MinPeakValue => _minPeakVal;

    public int MeanPeakValue => _meanPeakVal;

    public int MaxCDAEValue => _maxCDAEVal;

    public int MinCDAEValue => _minCDAEVal;

    public int MeanCDAEValue => _meanCDAEVal;

    /// <summary>
    /// Counts readings taken in the new-cycle branch of IncomingParseInvoked; ATC_Reset sets it
    /// back to zero.
    /// </summary>
    public int SPC_Samples => _numSamples;

    public int MaxHRValue => _maxHRVal;

    public int MinHRValue => _minHRVal;

    public int MaxVRValue => _maxVRVal;

    public int MinVRValue => _minVRVal;

    /// <summary>
    /// Walks the whole list and skips entries marked for deletion. DeleteATCCurveSample therefore
    /// lowers this count without shrinking the list, so sample indices stay stable.
    /// </summary>
    public int AtcSampleCount
    {
        get
        {
            int sampleIndex = 0;
            foreach (var atc in _listAtcCurveResp)
            {
                if (!atc.IsMarkedDelete)
                {
                    sampleIndex++;
                }
            }

            return sampleIndex;
        }
    }

    /// <summary>
    /// Target number of ATC samples per batch. At 0, ATCStatisticsUpdate does nothing, and
    /// IncomingParseInvoked marks each batch's IsATCMode from whether this is above 0.
    /// </summary>
    public int BatchValue { get; set; }
    
    public float ATC_PeakTolU { get; set; }

    public float ATC_PeakTolL { get; set; }
    
    public float ATC_RegionHTolU { get; set; }

    public float ATC_RegionHTolL { get; set; }
    
    public float ATC_RegionVTolU { get; set; }

    public float ATC_RegionVTolL { get; set; }

    public bool IsLogAnalysis { get; set; }

    public bool IsATCArgsValid { get; set; }

    /// <summary>
    /// Gives _prevMode, which IncomingParseInvoked sets from each results batch. This is not the
    /// _lastMode that SetMode uses for its own repeat checks.
    /// </summary>
    public Mode LastMode => _prevMode;
    
    private int _numSamples;
    private int _meanPeakVal = 0;
    private int _maxPeakVal = 0;
    private int _minPeakVal = int.MaxValue;
    private float _cpkPeak = 0;
    private int _meanCDAEVal = 0;
    private int _maxCDAEVal = 0;
    private int _minCDAEVal = int.MaxValue;
    private float _cpkCDA = 0;
    private int _minHRVal = 0;
    private int _maxHRVal = 0;
    private int _minVRVal = 0;
    private int _maxVRVal = 0;
    internal Instruction _flashBurnInstruction;
    /// <summary>
    /// Owning model. Connection, CfmModel, ToString, logging and channel-count changes all go
    /// through it; only Connected checks it for null.
    /// </summary>
    internal CfmChannelRegistry _registry;
    internal CfmDeviceModel _model;
    /// <summary>
    /// Stays null until InitializeDataClassArray runs. ReOrderClassData returns early on null, but
    /// the other accessors index it directly.
    /// </summary>
    private List<DataClass> _listClassEntry = null;
	/// <summary>
	/// Static, so one list is shared by every channel and built once when the type is first used.
	/// Only the first entry names ResourceManager.CultureInfo in its lookup. GetClassList hands out
	/// this same instance.
	/// </summary>
	private static readonly List<ClassObject> _listClasses = new List<ClassObject>()
                        {
                            new ClassObject(CfmOps.RM.GetString("class_Unclassified", ResourceManager.CultureInfo), "Unclassified", ClassObject.Classification.None)
                               , new ClassObject(CfmOps.RM.GetString("class_Good"), "Good", ClassObject.Classification.Good)
                               , new ClassObject(CfmOps.RM.GetString("class_Bad"), "Bad", ClassObject.Classification.Bad)
                               , new ClassObject(CfmOps.RM.GetString("class_MissingStrands"), "Missing Strands", ClassObject.Classification.MissingStrands)
                               , new ClassObject(CfmOps.RM.GetString("class_HighInsulation"), "High Insulation", ClassObject.Classification.HI_Insul)
                               , new ClassObject(CfmOps.RM.GetString("class_EmptyCrimp"), "Empty Crimp", ClassObject.Classification.NoStrip)
                               , new ClassObject(CfmOps.RM.GetString("class_Reject"), "Reject", ClassObject.Classification.Reject)
                        };
    private Imaging.CurveImage _curveImg;
    private byte _number;

    /// <summary>
    /// One sample collected for an ATC batch. LogID ties it to the batch id given by
    /// IncomingParseInvoked, and IsMarkedDelete leaves it out of counts and statistics without
    /// removing it.
    /// </summary>
    public class ATCLogData
    {
        public int LogID;
        public bool IsMarkedDelete;
        public ICurveResponse curve;
    }

    /// <summary>
    /// Holds every ATC sample since the last ATC_Reset, including ones marked for deletion.
    /// </summary>
    private List<ATCLogData> _listAtcCurveResp = new List<ATCLogData>(MemoryCount);
    private List<CfmLogEntry> _listLog = new List<CfmLogEntry>();
    /// <summary>
    /// Rolling batch snapshots cloned from _memory, one per appended reading. The oldest is dropped
    /// once the count passes MemoryCount.
    /// </summary>
    private List<ChannelMemory> _memlist = new List<ChannelMemory>();
    /// <summary>
    /// Trend readings in arrival order. Each reading's Index is its 1-based position at the time it
    /// was added.
    /// </summary>
    private List<TrendGraphReading> _readingList = new List<TrendGraphReading>();
    /// <summary>
    /// Index 0 holds the CDA-L region trend built in InitializeCurveAndTrends.
    /// </summary>
    private TrendGraph[] _trends = new TrendGraph[CfmRegistry.NumTrends];
    /// <summary>
    /// Live state, overwritten piece by piece by responses and by UpdateMemory. Batches are cloned
    /// from it so stored readings don't change afterwards.
    /// </summary>
    private ChannelMemory _memory = new ChannelMemory();
    /// <summary>
    /// When set, IncomingParseInvoked still updates _memory but doesn't hand curves or error
    /// messages to the curve image, and Translate skips the error-message refresh.
    /// </summary>
    private bool _ignoredraw;
    private string _profileName;
    private bool _disposed;
    private Mode _prevMode = Mode.NoLearn;
    /// <summary>
    /// Set on each live-stream message when the mode is NoLearn and CycleCount is non-zero. The
    /// next reading in the new-cycle branch copies it, and it is then cleared.
    /// </summary>
    private bool _isATR;
    public event TypedEventHandler<object> MultiChannelChanged;
    public event TypedEventHandler<object> MultiChannelAdd;
    public event TypedEventHandler<object> ReadingListUpdate;
    public event TypedEventHandler<object> ObjectParsed;
    public event TypedEventHandler<object> ObjectParsedHappyFace;
    public event TypedEventHandler<object> ObjectParsedInvoked;
    public event TypedEventHandler<object> ObjectParsedInvokedPopup;
    public event EventHandler Disposed;
    public event EventHandler Learned;
    public event EventHandler LearnFailed;
    public event EventHandler Run;
    public event EventHandler RunFailed;
    public event EventHandler Learning;
    public event EventHandler Shutdowned;
    public event EventHandler NoLearned;
    public event EventHandler ProcessDev;
    public event EventHandler CriticalFail;
    public event EventHandler LearnAutoGain;
    public event EventHandler LearnAutoGainComplete;
    public event EventHandler ResultsReceived;

    /// <summary>
    /// Peak and CDA of the run curve seen at the end of the last SetMode call. Together with
    /// _lastMode they let SetMode spot a repeat call.
    /// </summary>
    private ushort _lastActCda, _lastPeak;
    private Mode _lastMode;
    /// <summary>
    /// Learn latch used by SetMode. It becomes true on a Run that follows Learn while Learned has
    /// subscribers, and false once the next Run raises Learned. IncomingParseInvoked clears it to
    /// null whenever a batch is in Learn mode.
    /// </summary>
    private bool? _isLearn;

    public List<ClassObject> GetClassList()
    {
        return _listClasses;
    }

    public CurveImage CurveImage => _curveImg;

    public IList<TrendGraph> Trends => _trends;

    public List<CfmLogEntry> LoggedEntries => _listLog;

    public CfmChannelRegistry Registry => _registry;

	/// <summary>
	/// Get the channel's memory container.
	/// </summary>
	public ChannelMemory Memory => _memory;

    /// <summary>
    /// Newest batch snapshot, or null before any reading has been added.
    /// </summary>
    public ChannelMemory MemoryPeek => _memlist.Count == 0 ? null : _memlist[_memlist.Count - 1];
    
	/// <summary>
	/// Get the channel number.
	/// </summary>
	public byte Number => _number;

    public Connection Connection => _model.Connection;

    /// <summary>
    /// Checks the model for null, while Connection dereferences it directly.
    /// </summary>
    public bool Connected => _model != null && _model.Connected;

    public CfmDeviceModel CfmModel => _model;
    
	/// <summary>
	/// Always causes the CurveImaage to only draw the bitmap, never the canvas, basically suspending
	/// immediate rendering. Useful when you only need to get data onto the bitmap for future use.
	/// </summary>
	public bool IgnoreDraw
	    {
		    get => this._ignoredraw;
		    set => this._ignoredraw = value;
		}
		
		public bool IsBasicMode { get; set; }

    /// <summary>
    /// Last counter total (gross fails plus sigma fails plus passes) stored by
    /// IncomingParseInvoked. A different total marks a new cycle.
    /// </summary>
    public uint CycleCount { get; set; }

		public bool IsReferenceChannel { get; set; }
		
		public bool IsRemovalPending { get; set; }
		
		public bool IsLearnStarting { get; set; }
		
		public bool IsLearnSent { get; set; }
		
		public bool IsCalibrated { get; set; }
		
		public string CalibrationDate { get; set; }

		public int DaysToExpire { get; set; }
		
		public int CalibrationSlope { get; set; }
		
		public int CalibrationIntercept { get; set; }

    public bool IsAutoGainAck { get; set; }
    
	/// <summary>
	/// The channel profile name, without the extension.
	/// </summary>
	public string RegistryProfileName
    {
        get
        {
            // Gives an empty string when the registry has no profile path or only whitespace.
            string path = Registry.ProfilePath;
            if (!string.IsNullOrWhiteSpace(path))
            {
                return Path.GetFileNameWithoutExtension(path);
            }
            return "";
        }
    }
    
    public string ProfileName
    {
        get => _profileName;
        set
        {
            // Raises PropertyChanged only when the value actually changes, so assigning the same
            // name is silent.
            if (value != _profileName)
            {
                _profileName = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("ProfileName"));
            }
        }
    }

    public ICfmPartManager RemoteCfmPartObject { get; set; }
    
    public int UserGrossChgLimit { get; set; }

    public CfmChannel(byte number) : this(number, false, null)
    {
    }

    /// <summary>
    /// The curve and trends must exist before SetColors and Translate run, because both write into
    /// their states. Any failure in SetColors is swallowed, leaving the default colours.
    /// </summary>
    public CfmChannel(byte number, bool isLogAnalysisMode, CurveImage curve = null)
	{
        _number = number;
        IsLogAnalysis = isLogAnalysisMode;
        InitializeCurveAndTrends(curve);
        
        try {
            SetColors(CfmColorRegistry.CurveColors, CfmColorRegistry.ThumbColors, CfmColorRegistry.TrendColors);
        } catch (Exception) {
            
        }
	    
        _curveImg.Decorators += CurveDecorators.ChannelNumberDecorator;
	    if (CfmOps.RM != null)
	    {
	        Translate(CfmOps.RM, ResourceManager.CultureInfo);
	    }
	}
    
	internal void SetConnection(object o, EventArgs e = null)
	{
       
	}

	/// <summary>
	/// Replaces any earlier list with size placeholder entries whose ClassName is empty.
	/// SetLogDataClass and GetLogDataClass then need an index below size, or the list throws
	/// ArgumentOutOfRangeException.
	/// </summary>
	public void InitializeDataClassArray(int size)
    {
        _listClassEntry = new List<DataClass>(size);
        for (int i = 0; i < size; i++)
        {
            _listClassEntry.Add(new DataClass {ClassName = string.Empty});
        }
    }

    public void SetLogDataClass(int index, DataClass dataClass)
    {
        _listClassEntry[index] = dataClass;
    }

    /// <summary>
    /// Returns false for an index out of range or a sample already marked. Marking only flags the
    /// sample, and the statistics take the change into account the next time ATCStatisticsUpdate
    /// completes a batch.
    /// </summary>
    public bool DeleteATCCurveSample(int sampleIndex)
    {
        if (sampleIndex >= 0 && sampleIndex < _listAtcCurveResp.Count && !_listAtcCurveResp[sampleIndex].IsMarkedDelete)
        {
            _listAtcCurveResp[sampleIndex].IsMarkedDelete = true;
            return true;
        }
        
        return false;
    }

    public List<DataClass> GetLogDataClassArray()
    {
        return _listClassEntry;
    }

    /// <summary>
    /// The argument is used as a list position, not matched against LogId.
    /// </summary>
    public DataClass GetLogDataClass(int logID)
    {
        return _listClassEntry[logID];
    }

    public void Dispose()
	{
		// A second call returns at once, so only the first call clears the log, disposes the
		// controls and drops subscribers.
		if (_disposed)
		{
			return;
		}

		_disposed = true;
        
        _listLog.Clear();

		// DisposeInvoked may defer its work to the UI thread, so the curve and trends can still be
		// alive when Dispose returns.
		this.DisposeInvoked();

		this.ObjectParsed = null;
		this.ObjectParsedInvoked = null;
		this.Learned = null;
	    if (null != this.PropertyChanged)
	    {
            this.PropertyChanged = null;
	    }
        GC.SuppressFinalize(this);
	}

	private void DisposeInvoked()
    {
        // Off the UI thread it schedules itself again with BeginInvoke and returns. The controls
        // are then disposed, and Disposed raised, later on the UI thread.
        if(null != CfmOps.Control && CfmOps.Control.InvokeRequired)
        {
            CfmOps.Control.BeginInvoke(new ThreadStart(DisposeInvoked));
            return;
        }

	    _curveImg.Dispose();
        foreach(var tg in _trends)
        {
         	tg.Dispose();
        }
		
		// Disposed is raised once and then cleared, so repeat runs don't notify anyone twice.
		if (null != this.Disposed)
		{
            this.Disposed(this, null);
            this.Disposed = null;
		}
	}

    public override string ToString()
    {
        // Joins the model's text and the channel number, for example "<model> :: 3".
        return _model.ToString() + " :: " + Number.ToString();
    }

    public void ClearTrendReadings()
    {
        _readingList.Clear();
    }

    public List<TrendGraphReading> GetTrendReadings()
    {
        return _readingList;
    }

    /// <summary>
    /// Clears trend readings and all ATC state. The memory list, the log and the cached settings
    /// stay.
    /// </summary>
    public void ResetLearnedMemory()
    {
        _readingList.Clear();
        
        ATC_Reset();
    }

    private void InitializeCurveAndTrends(CurveImage curve)
    {
        // Without a curve from the caller it builds its own 100×100 curve tied to this channel.
        if (curve == null)
        {
            curve = new CurveImage(this);
            curve.Size = new Size(100, 100);
        }
        _curveImg = curve;
        _curveImg.PreDecorators += CurveDecorators.DrawSampleStartStopLines;
        _curveImg.Decorators += CurveDecorators.DrawErrorMessage;
        _curveImg.Decorators += CurveDecorators.DrawPeakText;
        _curveImg.Decorators += CurveDecorators.DrawGainText;
        _curveImg.Decorators += CurveDecorators.DrawRegionIndicators;

        TrendGraph tg = new TrendGraph(new CfmTrendGraphState(), "CDA-L");
        tg.SetTitleBackgroundColour(Color.Gray);
        tg.TrendGraphType = TrendGraphType.Region;
        tg.IsDataNormalised = true;
        tg.DragAlwaysUpper = true;
        tg.Decorators += CfmTrendGraphDecorators.DrawYRegionAxis;

        // The lower drag limit is 0 when the current user may set CDA-L to zero, otherwise 100.
        // The same lower limit and upper limit of 6000 are passed for both pairs.
        int lLimit = CfmUser.CurrentUser.AllowZeroCdaL ? 0 : 100;
        tg.SetDragLimits(lLimit, 6000, lLimit, 6000);
        _trends[0] = tg;
        tg.Tag = this;

        foreach (var tgs in _trends)
        {
            tgs.Decorators += TrendGraphDecorators.DrawToleranceLines;
            tgs.Decorators += TrendGraphDecorators.DrawLowerTicks;
            tgs.Decorators += TrendGraphDecorators.DrawUpperTicks;
            TrendGraphState state = (TrendGraphState) tgs.State;
            // The default Y-axis font is disposed before it is replaced, so its GDI handle is
            // released rather than left to finalisation.
            state.Fonts.YAxis.Dispose();
            state.Fonts.YAxis = new Font(System.Drawing.FontFamily.GenericSansSerif, 6, FontStyle.Regular);
            state.Parameters.SeperatorSpace = 22;
            state.IsLogAnalysis = IsLogAnalysis;
            // Subscribed so the curve background follows the trend background whenever the trend
            // colours change.
            state.ColorsChanged += OnTrendColorsChanged;
        }
    }

    private void OnTrendColorsChanged(object sender, EventArgs e)
    {
        if (sender is TrendGraphState)
        {
            // Always copies from trend 0's state, whichever TrendGraphState raised the event.
            _curveImg.BgHrColor = ((TrendGraphState) _trends[0].State).Colors.Background;
        }
    }

    public void BringToFront()
	{
		_curveImg.BringToFront();
        foreach(TrendGraph tg in _trends)
        {
            tg.BringToFront();
        }
	}

	/// <summary>
	/// Uses the specified index to set the classification.
	/// </summary>
	public void UpdateTrendClassification(int index)
    {
        // Window of up to MemoryCount entries ending at index. With 50 entries and index 30, count
        // is 20 and start is 11, giving entries 11 to 30. With index 5, start is clamped from -14
        // to 0, giving entries 0 to 19. The index must be below the list count.
        var trendDataCount = CfmChannel.MemoryCount > _listClassEntry.Count ? _listClassEntry.Count : CfmChannel.MemoryCount;
        var startIndex = index - (trendDataCount - 1);
        if (startIndex < 0)
        {
            startIndex = 0;
        }

        foreach (var tg in _trends)
        {
            ((TrendGraphState)tg.State).DataClassification = _listClassEntry.GetRange(startIndex, trendDataCount);
            tg.Invalidate();
        }
    }

    public void ReOrderLoggedData(List<int> listIDs, int number, bool refresh)
    {
        // Builds the new order from listIDs, using the first entry whose Id matches. Ids with no
        // match are skipped, entries whose Id isn't listed are dropped, and a repeated id puts the
        // same entry in twice.
        List<CfmLogEntry> logEntryList = new List<CfmLogEntry>(listIDs.Count);
        for (int i = 0; i < listIDs.Count; i++)
        {
	        var id = listIDs[i];
            CfmLogEntry ecm = new CfmLogEntry();
            foreach (var cle in _listLog)
            {
                if (cle.Id == id)
                {
                    ecm = cle;
                    logEntryList.Add(ecm);
                    break;
                }
            }
        }

        _listLog.Clear();
        _listLog.AddRange(logEntryList);

        // RefreshToLog clamps number to the reordered log, so a stale reading number still lands
        // on an existing entry.
        if (refresh)
        {
            this.RefreshToLog(number);
        }
    }

    public void ReOrderClassData(List<int> listIDs)
    {
	    if (this._listClassEntry == null)
        {
            return;
        }

        // Unlike ReOrderLoggedData, one slot is kept per id. An id with no match leaves a blank
        // DataClass, so the count always equals listIDs.Count.
        List<DataClass> dataClassList = new List<DataClass>(listIDs.Count);
        for (int i = 0; i < listIDs.Count; i++)
        {
            dataClassList.Add(new DataClass());
        }

        for (int i = 0; i < listIDs.Count; i++)
        {
	        var id = listIDs[i];
            foreach (var dc in _listClassEntry)
            {
                if (dc.LogId == id)
                {
                    // Fields are copied into fresh objects, so the reordered list doesn't share
                    // DataClass instances with the old one.
                    dataClassList[i].ClassColour = dc.ClassColour;
                    dataClassList[i].ClassName = dc.ClassName;
                    dataClassList[i].ClassID = dc.ClassID;
                    dataClassList[i].LogId = dc.LogId;
                    break;
                }
            }
        }

        _listClassEntry.Clear();
        _listClassEntry.AddRange(dataClassList);
    }

    public void DrawSingleTrend(int index, List<TrendGraphReading> range, int maxNumber)
    {
        TrendGraph tg = _trends[index];
        tg.SetRange(range, maxNumber);
        tg.Refresh();
    }

    private void DrawAllTrends(List<CfmLogEntry> logEntry, int maxNumber)
    {
        // Shows the last ReadingCount log entries ending at maxNumber. With ReadingCount 20 and
        // maxNumber 35 it draws 20 points from 15. With maxNumber 12 it starts at 0 and draws 12.
        var pointsToDisplay = ((TrendGraphState) _trends[0].State).Parameters.ReadingCount;
        var startIndex = maxNumber - pointsToDisplay;
        if (startIndex < 0)
        {
            startIndex = 0;
            pointsToDisplay = maxNumber;
        }

        var range = CfmOps.GetHRTrendRange(logEntry, startIndex, pointsToDisplay);
        DrawSingleTrend(0, range, maxNumber);
    }

    public void DrawAllTrends(int maxNumber)
    {
        // Unlike the log overload, this always starts at the oldest snapshot in _memlist.
        var pointsToDisplay = ((TrendGraphState) _trends[0].State).Parameters.ReadingCount;
        var startIndex = 0;

        DrawSingleTrend(0, CfmOps.GetHRTrendRange(_memlist, startIndex, pointsToDisplay), maxNumber);
    }

    public void EnableTrends(IChannelSettings cs)
	{
	}

    public void SetLogTrendTargets(IChannelResponses responses)
    {
        // Holds the trend bitmap's lock while the targets change, which serialises with any other
        // code locking the same bitmap.
        lock (_trends[0].State.Bitmap)
        {
            CfmOps.SetHRTargets(_trends[0], responses.ChannelSettings);
        }
        
        foreach(TrendGraph tg in _trends)
        {
            if (tg.State is CfmTrendGraphState state)
                state.ChannelResponses = responses;
        }
    }

    public bool ClearCounters()
	{
		Instruction i = InstructionGenerator.ClearCounters(Number);
		// True only when CommHandlers.Process reports success; the reply contents aren't checked.
		if (CommHandlers.Process(Connection, i))
		{
			return true;
		}
		return false;
	}

    public bool ClearCFMCalibrationData(out string dateStamp)
	{
		// Writes zero slope, zero intercept and zero expiry days together with a zero date stamp.
		// Because slope 0 differs from 1, this takes the scaled branch, which still gives 0 and 0.
		return SetCalibration(0, 0, "0000-00-00", 0, out dateStamp);
	}

	public bool SetCalibration(double slope, double intercept, string newDateStamp, int expiryDays, out string dateStamp)
	{
		int sl, ic;

		// Scaled when slope is not 1 or intercept is not 0. Slope 1.2345 with intercept
		// 12.6 sends 12345 and 13.
		if ((slope != 1) || (intercept != 0))
		{
			sl = (int) Math.Round(slope *= 10000, 0);
			ic = (int) Math.Round(intercept, 0);
		}
		else
		{
			// Otherwise both values are cast directly, dropping any fraction. The clear call's 0
			// and 0 are sent as 0 and 0 either way.
			sl = (int) slope;
			ic = (int) intercept;
		}

		// The device's reply, not newDateStamp, supplies the dateStamp handed back.
		return WriteCalibration(sl, ic, newDateStamp, expiryDays, out dateStamp);
	}

	public bool WriteCalibration(int slope, int intercept, string newDateStamp, int expiryDays, out string dateStamp)
	{
        // dateStamp stays null unless the device answers with a CalibrationSettingsResponse.
        dateStamp = null;

		// The leading false selects a write; ReadCalibration passes true with zero values and no
		// date.
		Instruction i = InstructionGenerator.ReadWriteCalibrationSettings(false, this.CfmModel.ProtocolStyle, this.CfmModel.Id, Number, slope, intercept, expiryDays, newDateStamp);

		if (CommHandlers.Process(Connection, i) && (i.Tag != null))
		{
			var csr = i.Tag as CalibrationSettingsResponse;
			if (csr != null)
			{
				// The confirmed settings are cached in _memory, so a later read from memory
				// matches what the device accepted.
				this._memory.CalibrationSettings = csr.Settings;
                dateStamp = csr.Settings.DateStamp;
				
				return true;
			}
		}
		
		return false;
	}

	public bool ReadCalibration(out int slope, out int intercept, out int expiryDays, out string dateStamp)
	{
		// All outputs are zero or null whenever the method returns false.
		slope = intercept = expiryDays = 0;
        dateStamp = null;

		Instruction i = InstructionGenerator.ReadWriteCalibrationSettings(true, this.CfmModel.ProtocolStyle, this.CfmModel.Id, Number, 0, 0, 0, null);

		if (CommHandlers.Process(Connection, i) && (i.Tag != null))
		{
			var csr = i.Tag as CalibrationSettingsResponse;
			if (csr != null)
			{
				this._memory.CalibrationSettings = csr.Settings;
				slope = csr.Settings.Slope;
				intercept = csr.Settings.Intercept;
                dateStamp = csr.Settings.DateStamp;
                expiryDays = csr.Settings.DaysToExpire;

				return true;
			}
		}
		
		return false;
	}

	public bool ReadCurve(Mode mode)
	{
		try 
			{
				Instruction i = InstructionGenerator.ReadLastCurve(_number, mode);
				if (CommHandlers.Process(Connection, i))
				{
					if (i.Tag == null)
					{
						return false;
					}

					BinaryCurveResponse bcr = i.Tag as BinaryCurveResponse;
					if (bcr != null)
					{
						// NoLearn fills the run slot and Learn fills the learn slot. Any other
						// mode still returns true but stores nothing.
						if (mode == Mode.NoLearn)
						{
							this._memory.RunCurve = bcr;
						}
						else if(mode == Mode.Learn)
						{
							this._memory.LearnCurve = bcr;
						}
						return true;
					}
				}
			}
		catch{}
	
		return false;
	}

	public IChannelSettings ReadChannelSettings()
	{
		try 
			{
				Instruction i = InstructionGenerator.ReadChannelSettings(_number);
				if (CommHandlers.Process(Connection, i))
				{
					if (i.Tag == null)
					{
						return null;
					}

					ChannelSettingsResponse csr = i.Tag as ChannelSettingsResponse;
					if(csr == null)
					{
						return null;
					}
					
					// This cached copy is what Learn clones, so Learn fails until this or
					// IncomingParse has filled it.
					this._memory.ChannelSettings = csr.Settings;

					return csr.Settings;
				}
			}
		catch{}
		return null;
	}

    public IQpmLinkControl ReadQpmLinkControl(out ProcessError pe)
    {
        // pe starts as SendFailure and is overwritten by Process. The method can return null while
        // pe holds Process's own result, when the reply carried no link settings.
        pe = ProcessError.SendFailure;
        try 
        {
	        Instruction i = InstructionGenerator.ReadQPMLinkControl(_number);
			if (CommHandlers.Process(Connection, i, out pe))
			{
				if (i.Tag == null)
				{
					return null;
				}

				QpmLinkControlResponse csr = i.Tag as QpmLinkControlResponse;
				if(csr == null)
				{
					return null;
				}

				return csr.QpmLinkSettings;
			}
		}
		catch{}
        return null;
    }

    public IQpmLinkControl WriteQpmLinkControl(IQpmLinkControl settings, out ProcessError pe)
    {
        pe = ProcessError.SendFailure;
        try 
        {
	        // The returned settings come from the device's reply, not from the settings argument.
	        Instruction i = InstructionGenerator.WriteQPMLinkControl(settings, _number);
			if (CommHandlers.Process(Connection, i, out pe) && (i.Tag != null))
			{
				QpmLinkControlResponse csr = i.Tag as QpmLinkControlResponse;
				if(csr == null)
				{
					return null;
				}

				return csr.QpmLinkSettings;
			}
		}
		catch{}
        return null;
    }

    public IInterfaceSettings ReadInterfaceSettings()
	{
		try 
			{
                Instruction i = InstructionGenerator.ReadInterfaceSettings(_number);
				if (CommHandlers.Process(Connection, i))
				{
					if (i.Tag == null)
					{
						return null;
					}

					InterfaceSettingsResponse isr = i.Tag as InterfaceSettingsResponse;
					if (isr != null)
					{
						// Cached alongside being returned, like the other read calls.
						this._memory.InterfaceSettings = isr.Settings;
						return isr.Settings;
					}
				}
			}
		catch{}
		return null;
	}

    public bool Learn()
	{
		try 
			{
				// Without cached channel settings there is nothing to base the Learn request on.
				if (_memory.ChannelSettings == null)
				{
					return false;
				}
				// Changes a clone, so _memory keeps its old mode until the device's reply sets it
				// at the next step.
				var clone = (IChannelSettings)_memory.ChannelSettings.Clone();
				clone.Mode = Mode.Learn;
				
				Instruction i = InstructionGenerator.WriteChannelSettings(clone, -1);
				if (CommHandlers.Process(Connection, i))
				{
					if (i.Tag == null)
					{
						return false;
					}

					ChannelSettingsResponse csr = i.Tag as ChannelSettingsResponse;
					if(csr != null)
					{
						// Returns true for any ChannelSettingsResponse, even one whose mode isn't
						// Learn; auto gain only starts when the reply confirms Learn.
						this._memory.Mode = csr.Settings.Mode;

						if (csr.Settings.Mode == Mode.Learn)
						{
							if (!_model.Registry.IsAutoGainDisabled)
							{
								// With multi-channel enabled, every channel of the model raises
								// LearnAutoGain; otherwise only this channel does.
								if (_model.IsMultiChannelEnabled())
								{
									foreach (CfmChannel channel in _model.Channels)
									{
										channel.LearnAutoGain?.Invoke(channel, null);
									}
								}
								else
								{
									LearnAutoGain?.Invoke(this, null);
								}
							}
						}
						
						return true;
					}
				}
			}
		catch{}
		return false;
	}

	public bool ClearCountersCpk()
	{
		try 
			{
			    Instruction i = null;
				if (CommHandlers.Process(Connection, i))
				{
					return true;
				}
			}
		catch{}
		return false;
	}

    public void ATC_Reset()
    {
        // Puts every statistic back to its starting value. The minimums go to int.MaxValue so the
        // first sample replaces them.
        BatchValue = 0;
        _listAtcCurveResp.Clear();
        _meanPeakVal = 0;
        _minPeakVal = int.MaxValue;
        _maxPeakVal = 0;
        _meanCDAEVal = 0;
        _minCDAEVal = int.MaxValue;
        _maxCDAEVal = 0;
        _numSamples = 0;
        _minHRVal = 0;
        _maxHRVal = 0;
        _minVRVal = 0;
        _maxVRVal = 0;
    }

    public void ATCStatisticsUpdate(ICurveResponse curveResp, int memID)
    {
        ATCStatisticsUpdate(curveResp, memID, false);
    }

    public void ATCStatisticsUpdate(ICurveResponse curveResp, int memID, bool cancel)
    {
        try
        {
            // Nothing is collected while BatchValue is 0. A null curve isn't stored, but
            // completion is still checked.
            if (BatchValue > 0)
            {
                if (curveResp != null)
                {
                    _listAtcCurveResp.Add(new ATCLogData
                    {
                        LogID = memID,
                        curve = curveResp
                    });
                }
                // The batch completes when the kept count reaches BatchValue, or at once on
                // cancel. Because deleted samples don't count, a batch can take more than
                // BatchValue arrivals.
                if (BatchValue == AtcSampleCount || cancel)
                {
                    //calc mean, max, min values
                    
                    var cnt = AtcSampleCount;
                    _meanPeakVal = 0;
                    // Max and min aren't reset here, so they also reflect values from before this
                    // batch unless ATC_Reset ran first. With peaks 900, 1000 and 1100 after a
                    // reset, max is 1100, min is 900 and the stored sum is 3000.
                    foreach (var ccr in _listAtcCurveResp)
                    {
                        if (ccr.IsMarkedDelete)
                            continue;

                        var cr = ccr.curve;
                        if (_maxPeakVal < cr.ActPeak)
                        {
                            _maxPeakVal = cr.ActPeak;
                        }

                        if (_minPeakVal > cr.ActPeak)
                        {
                            _minPeakVal = cr.ActPeak;
                        }

                        if (cnt > 0)
                        {
                            // _meanPeakVal collects a sum of ActPeak here, and
                            // MeanPeakValueATC later divides it by the sample count.
                            _meanPeakVal += cr.ActPeak;
                        } 
                    }
                }
            }
        }
        catch
        {
        }
    }

	internal void IncomingParseInvoked(ChannelSettingsResponse csr)
	{
		// Applies a channel-settings reply to drawing only. The new alignment slope and peak sigma
		// lines appear on the next redraw.
		IChannelSettings p = csr.Settings;

        ((CurveImageState)_curveImg.State).AlignmentSlope = p.AlignmentSlope;
	    CfmOps.UpdateDrawSigmas(SigmaAnalysis.Peak, _trends);
	    InvalidateTrends();
    }

    public void IncomingParseInvoked(ICurveResponse cr)
	{
        // Records whether a reading was appended, which decides whether the batch joins _memlist.
        bool trigger = false;
        _memory.Mode = cr.Mode;
		_memory.Header = cr.Header;

		// '4' carries results and '5' carries live stream data. A results message raises
		// LearnAutoGainComplete before the run-curve handling further down.
		if (cr.MsgIndex == '4')      //Results
		{
            LearnAutoGainComplete?.Invoke(this, null);
		}
		else if (cr.MsgIndex == '5') //Live Stream
		{
            // Live stream data fills the learn slot of the memory snapshot.
            _memory.LearnCurve = cr;

            _isATR = _memory.Mode == Mode.NoLearn && this.CycleCount != 0;

            if (_ignoredraw == false)
			{
                _curveImg.LearnCurve = cr;
                // Here Learned is raised only under these registry flags, and only when mode moves
                // from Learn, as recorded in _prevMode, to NoLearn.
                if ((ForceViewRegistry.Interop2) && (ForceViewRegistry.IsUserCaltavik()) && _prevMode == Mode.Learn)
                {
                    if (_memory.Mode == Mode.NoLearn)
                    {
                        Learned?.Invoke(this, null);
                    }
                }
			}
		}

		if (cr.MsgIndex == '4')
        {
            _memory.RunCurve = cr;

            if (this._ignoredraw == false)
			{
                _curveImg.RunCurve = cr;
			}

            // Cloning freezes the snapshot, so later responses that change _memory don't alter
            // readings, logs or _memlist entries.
            if (_memory.ContainsCurves || _memory.RunCurve != null)
			{
                ChannelMemory batch = _memory.Clone() as ChannelMemory;

                IsLearnSent = false;

                uint cycleCount = 0;
                // For example, 2 gross fails, 1 sigma fail and 97 passes give a cycle count of
                // 100.
                if (cr.MsgIndex == '4')
                {
                    cycleCount = cr.CtrFailGross + cr.CtrFailSigma + cr.CtrPass;
                }

                // Zeroing in NoLearn makes any positive count look new, so each NoLearn result is
                // treated as a new cycle.
                if (batch.Mode == Mode.NoLearn)
                {
                    this.CycleCount = 0;
                }

                // Taken for a new cycle outside Learn, or for the step from Learn to NoLearn or
                // ShutDown.
                if ((this.CycleCount != cycleCount && cycleCount > 0 && batch.Mode != Mode.Learn) ||
                    ((batch.Mode == Mode.NoLearn || batch.Mode == Mode.ShutDown) && _prevMode == Mode.Learn))
                {
                    //overwrite the drawing mode
                    var state = ((CurveImageState)_curveImg.State);
                    // True only for the step out of Learn. The trend states copy it so both views
                    // mark the just-learned reading.
                    state.IsJustLearned = (batch.Mode == Mode.NoLearn || batch.Mode == Mode.ShutDown) && _prevMode == Mode.Learn;
                    state.IsLearning = false;
                    foreach (var tg in _trends)
                    {
                        var tgs = ((TrendGraphState) tg.State);
                        tgs.IsJustLearned = state.IsJustLearned;
                        tgs.IsLearning = state.IsLearning;
                    }

                    //add the trend graph reading
                    var reading = CfmOps.AppendReading(batch, _trends);
                    reading.Learned = ((TrendGraphState) _trends[0].State).IsJustLearned;
                    reading.IsATR = _isATR;
                    _isATR = false;
                    _readingList.Add(reading);
                    // Index is 1-based; the first reading gets 1.
                    reading.Index = _readingList.Count;
                    trigger = true;

                    if (ReadingListUpdate != null)
                    {
                        ReadingListUpdate(this, cr);
                    }

                    _numSamples++;
                    //Update Cpk readings

                    if (_maxPeakVal < cr.ActPeak)
                    {
                        _maxPeakVal = cr.ActPeak;
                    }

                    if (_minPeakVal > cr.ActPeak)
                    {
                        _minPeakVal = cr.ActPeak;
                    }

                    // Running integer mean. With a mean of 1000 over 3 samples, a new peak of 1004
                    // gives (3000 + 1004) / 4 = 1001, because integer division drops the
                    // remainder.
                    if (_numSamples > 0)
                    {
                        _meanPeakVal = ((_meanPeakVal * (_numSamples - 1)) + cr.ActPeak) / _numSamples;
                    }

                    if (_maxCDAEVal < cr.ActCda)
                    {
                        _maxCDAEVal = cr.ActCda;
                    }

                    if (_minCDAEVal > cr.ActCda)
                    {
                        _minCDAEVal = cr.ActCda;
                    }

                    if (_numSamples > 0)
                    {
                        _meanCDAEVal = ((_meanCDAEVal * (_numSamples - 1)) + cr.ActCda) / _numSamples;
                    }
                }
                else if (this.CycleCount == cycleCount && batch.Mode == Mode.Learn)
                {
                    //overwrite the drawing mode
                    var state = ((CurveImageState)_curveImg.State);
                    // Reached in Learn when the counters haven't moved. A learning reading is
                    // appended, but the peak and CDA statistics stay as they were.
                    state.IsJustLearned = false;
                    state.IsLearning = true;
                    foreach (var t in _trends)
                    {
                        var tgs = ((TrendGraphState) t.State);
                        tgs.IsLearning = true;
                        tgs.IsJustLearned = false;
                    }

                    var reading = CfmOps.AppendReading(batch, _trends);
                    _readingList.Add(reading);
                    reading.Index = _readingList.Count;

                    trigger = true;

                    if (ReadingListUpdate != null)
                    {
                        ReadingListUpdate(this, cr);
                    }
                }

                // Recorded only after both branches have compared against the previous mode.
                _prevMode = batch.Mode;

                if (batch.Mode == Mode.Learn)
                {
                    // Any batch in Learn resets SetMode's latch to unknown.
                    _isLearn = null;
                }
                
				foreach (var tg in _trends)
                {
                    ((CfmTrendGraphState)tg.State).ChannelResponses = batch;
                }
                
                InvalidateTrends();
                
                // A log entry is written for a new cycle or for any Learn batch.
                if ((this.CycleCount != cycleCount && cycleCount > 0) || (batch.Mode == Mode.Learn))
                {
                    CfmLogEntry fileEntry = new CfmLogEntry(_model.Memory, batch);
                    // The response's channel number is 1-based. A blank registry name falls back
                    // to "CFM <model id> - C<channel>".
                    var name = _model.Channels[cr.Channel - 1].Registry.Name;
                    if (string.IsNullOrEmpty(name))
                    {
                        name = $"CFM {_model.Id} - C{cr.Channel}";
                    }
                    fileEntry.ChannelName = name;
                    var pn = _model.GetCurrentPartNumber(this.Number - 1);
                    fileEntry.PartNumber = pn;

                    // Auto logging and the main logger each get their own entry. Only the main
                    // logger's entry id is copied into batch.Id, so without main logging the batch
                    // keeps the id its clone had.
                    if (!_model._logAuto.IsOutOfDiskSpace && _model.IsEnableAutoLog && _model._logAuto.IsRunning)
                    {
                        _model._logAuto.Append(fileEntry);
                    }

                    if (!_model._logger.IsOutOfDiskSpace && _model.State.LogState == CfmLogState.Logging)
                    {
                        fileEntry = new CfmLogEntry(_model.Memory, batch);
                        fileEntry.ChannelName = name;
                        fileEntry.PartNumber = pn;
                        _model._logger.Append(fileEntry);
                        batch.Id = fileEntry.Id;
                    }

                    batch.IsATCMode = BatchValue > 0;
                    // ATC collection receives the run curve keyed by that id, and
                    // DeleteATCCurveSample marks samples in this order.
                    ATCStatisticsUpdate(batch.RunCurve, batch.Id);

                    // Stored only after logging, so the next response compares against this count.
                    this.CycleCount = cycleCount;
                }
                else if ((this.CycleCount == cycleCount) && batch.Mode == Mode.NoLearn || batch.Mode == Mode.ProcessDev || batch.Mode == Mode.LearnFail)
                {
                    // && groups before ||, so this fires for NoLearn with an unchanged count, or
                    // for any ProcessDev or LearnFail batch whatever the count.
                    TriggerObjectParsedHappyFace(cr);
                }

				//reading all onto the list incase the form is annexed because its the logview
			   if(trigger)
				{
					// Keeps the newest MemoryCount snapshots. On the 21st addition the oldest is
					// removed.
					_memlist.Add(batch);
					if(_memlist.Count > CfmChannel.MemoryCount)
					{
						_memlist.RemoveAt(0);
					}
				}
			}
		}

		// Error messages are refreshed for every curve response, whatever branch ran, unless
		// drawing is suppressed.
		if (this._ignoredraw == false)
		{
            ((CurveImageState)_curveImg.State).ErrorMessages = CfmOps.GetErrorMessages(cr.TestResult);
            _curveImg.Invalidate();
		}
	}

	internal void IncomingParse(InterfaceSettingsResponse inf)
	{
		this._memory.InterfaceSettings = inf.Settings;
	}

	internal void IncomingParse(ChannelSettingsResponse csr)
	{
		// A Learn reply also switches the curve to Learn and may raise Learning through SetMode.
		this._memory.ChannelSettings = csr.Settings;
        this._memory.Mode = csr.Settings.Mode;

        if (csr.Settings.Mode == Mode.Learn)
        {
            this.SetMode(csr.Settings.Mode, true);
        }
        
		var trigger = false;
		// In multi-reference mode the channel count follows MultiRefChannels. Extra channels are
		// removed here, and a shortfall is only announced through MultiChannelAdd with the target
		// count.
		if (csr.Settings.MultiRefMode != MultiRefMode.Off)
        {
            if (this.CfmModel.ChannelCount > csr.Settings.MultiRefChannels)
            {
                //remove extra channel objects if the incoming data says so..
                while (this.CfmModel.ChannelCount > csr.Settings.MultiRefChannels)
                {
                    this.CfmModel.RemoveChannel(null);
                    trigger = true;
                }
            }
            else if (this.CfmModel.ChannelCount < csr.Settings.MultiRefChannels)
        	{
				this.MultiChannelAdd?.Invoke(this, csr.Settings.MultiRefChannels);
				trigger = true;
        	}
        }
        else
        {
            // Outside multi-reference mode, channels beyond the hardware count are removed.
            while (this.CfmModel.ChannelCount > this.CfmModel.Memory.DeviceSettings.HardwareChannels)
            {
                this.CfmModel.RemoveChannel(null);
                trigger = true;
            }
        }

        // MultiChannelChanged is raised at most once per reply, passing the model.
        if (trigger)
        {
            this.MultiChannelChanged?.Invoke(this, this._model);
        }
        
	}

	internal void TriggerPopupObjectParsedInvoked(object obj)
	{
        // Each Trigger helper raises its event with this channel as sender and passes obj through;
        // with no subscribers nothing happens.
        if(this.ObjectParsedInvokedPopup != null)
		{
            this.ObjectParsedInvokedPopup(this, obj);
		}
	}

    internal void TriggerObjectParsedHappyFace(object obj)
    {
        if (this.ObjectParsedHappyFace != null)
        {
            this.ObjectParsedHappyFace(this, obj);
        }
    }

    internal void TriggerObjectParsedInvoked(object obj)
    {
        if (this.ObjectParsedInvoked != null)
        {
            this.ObjectParsedInvoked(this, obj);
        }
    }

    internal void TriggerObjectParsed(object obj)
	{
		if(this.ObjectParsed != null)
		{
            this.ObjectParsed(this, obj);
		}
	}

	public void SetMode(Mode mode, bool trigger)
	{
		// The mode decorator is swapped every time, even when the events below are held back.
		SetMode(_curveImg, mode);
		bool trackMode = true;
		// With auto gain acknowledged, a NoLearn mode also sends the NoLearn signal.
		if (IsAutoGainAck && mode == Mode.NoLearn)
		{
			CfmMessages.NoLearnSignal();
		}


		// A call is a repeat when the mode and the run curve's peak and CDA all match the previous
		// call. For example, two Run calls seeing peak 1200 and CDA 800 raise Run only on the
		// first.
		if (this._lastMode == mode && this._curveImg.RunCurve != null && 
			this._lastPeak == this._curveImg.RunCurve.ActPeak &&
			this._lastActCda == this._curveImg.RunCurve.ActCda)
		{
			trigger = false;
		}
		
        if (trigger)
		{
			switch (mode)
			{
				case Mode.Run:
					// A Run straight after Learn raises nothing but may arm _isLearn. The next Run
					// raises Learned when the latch is true, otherwise Run or RunFailed.
					if (this._lastMode != Mode.Learn)
					{
						// A Run after any mode but Learn raises Run or RunFailed; the Run that follows
						// a Learn-to-Run step raises Learned once and clears the latch instead.
						if (_isLearn == true)
						{
							_isLearn = false; 

							if(!ForceViewRegistry.IsUserCaltavik())
								Learned?.Invoke(this, null);
						}
						else if (_curveImg.RunCurve != null)
						{
							// Run or RunFailed only follows a curve with positive CDA. A
							// TestResult of None counts as a pass.
							if (_curveImg.RunCurve.ActCda > 0)
							{
								if (_curveImg.RunCurve.TestResult == TestResult.None)
								{
									Run?.Invoke(this, null);
								}
								else
								{
									RunFailed?.Invoke(this, null);
								}
							}
						}
					}
					else if(_lastMode == Mode.Learn && Learned != null)
					{
						_isLearn = true;
					}

					break;
				case Mode.Learn:
					// Learning is raised only when the device memory also says Learn. Otherwise
					// trackMode stays false, so _lastMode keeps its previous value.
					if (mode == Memory.Mode)
					{
						Learning?.Invoke(this, null);
					}
					else
					{
						trackMode = false;
					}
					break;
				case Mode.LearnFail:
					LearnFailed?.Invoke(this, null);
					break;
				case Mode.ShutDown:
					Shutdowned?.Invoke(this, null);
					break;
				case Mode.NoLearn:
					NoLearned?.Invoke(this, null);
					break;
				case Mode.ProcessDev:
					ProcessDev?.Invoke(this, null);
					break;
				case Mode.CriticalFail:
					CriticalFail?.Invoke(this, null);
					break;
			}
		}

        // Captured after the events, so the next call compares against this curve.
        if (this._curveImg.RunCurve != null)
        {
            _lastActCda = this._curveImg.RunCurve.ActCda;
            _lastPeak = this._curveImg.RunCurve.ActPeak;
        }
		//tracking
        if (trackMode)
        {
            _lastMode = mode;
        }
	}

	public static void SetMode(CurveImage curve, Mode mode)
	{
        // At most one mode decorator stays attached. Run and modes not listed show no mode text.
        ClearModeDecorators(curve);
		switch (mode)
		{
			case Mode.Learn:
				curve.Decorators += CurveDecorators.DrawLearnText;
				break;
			case Mode.NoLearn:
				curve.Decorators += CurveDecorators.DrawNoLearnText;
				break;
			case Mode.LearnFail:
				curve.Decorators += CurveDecorators.DrawLearnFailText;
				break;
			case Mode.ShutDown:
				curve.Decorators += CurveDecorators.DrawShutDownText;
				break;
			case Mode.ProcessDev:
				curve.Decorators += CurveDecorators.DrawProcessDevText;
				break;
			case Mode.CriticalFail:
				curve.Decorators += CurveDecorators.DrawCriticalFailText;
				break;
		}
		curve.Invalidate();
	}

	public void ClearModeDecorators()
	{
		ClearModeDecorators(_curveImg);
	}

	/// <summary>
	/// Removing a handler that isn't attached changes nothing, so this can run before any mode
	/// decorator was added.
	/// </summary>
	public static void ClearModeDecorators(CurveImage curve)
    {
        //incase they are annexed..
        curve.Decorators -= CurveDecorators.DrawLearnText;
        curve.Decorators -= CurveDecorators.DrawNoLearnText;
        curve.Decorators -= CurveDecorators.DrawLearnFailText;
        curve.Decorators -= CurveDecorators.DrawShutDownText;
        curve.Decorators -= CurveDecorators.DrawProcessDevText;
        curve.Decorators -= CurveDecorators.DrawCriticalFailText;
    }
	
	public List<ChannelMemory> GetMemoryCollection()
	{
		// Returns a new list of the newest snapshots, up to MemoryCount. Changing that list
		// doesn't change _memlist.
		int memCount = MemoryCount;
		if (memCount > _memlist.Count)
		{
			memCount = _memlist.Count;
		}

		return this._memlist.GetRange(this._memlist.Count - memCount, memCount);
	}

    public void ClearMemoryCollection()
    {
        this._memlist.Clear();
    }

	public void RefreshToMemory(int number, List<ChannelMemory> memlist)
	{
		// number is 1-based; 0 or a value past the end is ignored.
		if ((number < 1) || (number > memlist.Count))
		{
			return;
        }

		ChannelMemory m = memlist[number - 1];
		RefreshToMemory(m);
	}

	public void RefreshToMemory(ChannelMemory cm)
	{
		// Snapshots without curves are ignored. The mode decorator is updated with trigger false,
		// so replaying never raises mode events.
		if (cm.ContainsCurves)
		{
            this._curveImg.LearnCurve = cm.LearnCurve;
            this._curveImg.RunCurve = cm.RunCurve;
            ((CurveImageState)_curveImg.State).ErrorMessages = CfmOps.GetErrorMessages(cm.RunCurve.TestResult);
			SetMode(cm.Mode, false);
            this._curveImg.Invalidate();
		}
	}

	public void RefreshToLog(int number)
	{
        if (_listLog.Count == 0)
        {
	        return;
        }
        // Clamps number into 1 to Count. With 5 entries, 9 becomes 5 and 0 becomes 1.
        if (number > _listLog.Count)
        {
	        number = _listLog.Count;
        }

        if (number < 1)
        {
	        number = 1;
        }

        int idx = number - 1;

		//the trend classification starts from the requested reading all the way back x number of readings
        if(this.IsLogAnalysis)
		{
            // Log analysis recolours the trend classification window ending at the shown reading.
            this.UpdateTrendClassification(idx);
		}

        CfmLogEntry e = _listLog[idx];

		((CurveImageState)_curveImg.State).ErrorMessages = CfmOps.GetErrorMessages(e.RunCurve.TestResult);
		((CurveImageState)_curveImg.State).AlignmentSlope = e.ChannelSettings.AlignmentSlope;
        // A curve is only reassigned when it is a different object, which skips redundant setter
        // work.
        if (!object.ReferenceEquals(_curveImg.LearnCurve, e.LearnCurve))
        {
            _curveImg.LearnCurve = e.LearnCurve;
        }

		if (!object.ReferenceEquals(_curveImg.RunCurve, e.RunCurve))
		{
			_curveImg.RunCurve = e.RunCurve;
		}
		SetMode(e.RunCurve.Mode, false);

		this._curveImg.Refresh();
         //trends
		((TrendGraphState)_trends[0].State).IsLogViewMode = true;
		// With ReadingCount 20 and idx 34, maxNumber becomes 35, the trend draws entries 15 to 34,
		// and the log line sits at slot 19, the last point. With idx 4, maxNumber is 20 and the
		// line sits at slot 4.
		int readingCount = ((TrendGraphState)_trends[0].State).Parameters.ReadingCount;
		foreach(TrendGraph t in _trends)
		{
			((TrendGraphState)t.State).Positions.LogLineReading = ((idx + 1) <= readingCount) ? idx : readingCount - 1; 
			((TrendGraphState)t.State).IsLogViewMode = true;
		}
        SetLogTrendTargets(e);

        DrawAllTrends(_listLog, (idx + 1) <= readingCount ? readingCount : (idx + 1)); 

		// Copies the viewed entry into _memory, so memory reads show the reading being viewed.
		UpdateMemory(e);
	}

	public void SetTrendRangeUnits(string rangeUnits)
	{
       foreach(TrendGraph t in _trends)
       {
           t.RangeUnits = rangeUnits;
       }
	}

	public void UpdateMemory(CfmLogEntry entry)
	{
		this._memory.ChannelSettings = entry.ChannelSettings;
        this._memory.Mode = entry.Mode;
        this._memory.LearnCurve = entry.LearnCurve;
        this._memory.RunCurve = entry.RunCurve;
        this._memory.InterfaceSettings = entry.InterfaceSettings;

        // Model-wide device, IP, input and output settings are replaced only when the entry
        // carries device settings.
        if (entry.DeviceSettings != null)
        {
            _model.Memory.DeviceSettings = entry.DeviceSettings;
            _model.Memory.CfmIPSettings = entry.CfmIPSettings;
            _model.Memory.InputSettings = entry.InputSettings;
            _model.Memory.OutputSettings = entry.OutputSettings;
        }
	}

	public void SetColors(CurveImageColors curveColors, ThumbColors thumbColors, CfmTrendGraphColors[] trendColors)
	{
		// Each null argument leaves that part unchanged.
		if (curveColors != null)
		{
			((CurveImageState)this._curveImg.State).Colors = curveColors;
			this._curveImg.Invalidate();
		}
		if (trendColors != null)
		{
			// Trend colours are matched by position, so trendColors must not be longer than
			// _trends.
			for (int i = 0; i < trendColors.Length; i++)
			{
				((CfmTrendGraphState)this._trends[i].State).Colors = (TrendGraphColors)trendColors[i];
			}
			InvalidateTrends();
		}
		if (thumbColors != null)
		{
			// Thumb colours are set on a static singleton, so this changes them for every channel.
			ThumbColors.Singleton = thumbColors;
		}
	}

	public void EnabledTrends(bool basicMode, bool enabled)
	{
		// Trends are enabled once channel settings are cached or the model is viewing a log;
		// otherwise they are disabled.
		if (_memory.ChannelSettings != null || (_model != null && _model.State.LogState == CfmLogState.Viewing))
		{
			foreach (var tg in _trends)
			{
				((Control) tg).Enabled = true;
			}
		}
		else
		{
			foreach (var tg in _trends)
			{
				((Control) tg).Enabled = false;
			}
		}

		// TrendDisabled mirrors the control's Enabled flag, so drawing follows the same decision.
		foreach (var tg in _trends)
		{
			((TrendGraphState) tg.State).TrendDisabled = !((Control) tg).Enabled;
		}

		InvalidateTrends();
	}

    /// <summary>
    /// Applies the translation to the curve error messages and the trend title.
    /// </summary>
    /// <param name="resources"></param>
    /// <param name="culture"></param>
    public void Translate(ResourceManager resources, System.Globalization.CultureInfo culture)
    {
        var reading = this._memory.RunCurve;
        // Error messages are rebuilt only when drawing isn't suppressed and a run curve exists.
        if (!this._ignoredraw && reading != null)
        {
            ((CurveImageState) _curveImg.State).ErrorMessages = CfmOps.GetErrorMessages(reading.TestResult);
        }

        this._curveImg.Invalidate();

        // Only the first trend's title is translated, and it is shown in upper case.
        this._trends[0].Title = resources.GetString("Hst_TitlePeak", culture).ToUpper();

        this.InvalidateTrends();
    }

	public event PropertyChangedEventHandler PropertyChanged; 

	private void InvalidateTrends()
	{		
		for (int i = 0; i < _trends.Length; i++)
		{
            _trends[i].Invalidate();
		}
	}

	public void SetChannelHolding(bool holding)
	{
		// Each true call attaches the decorator once more and each false call removes one
		// attachment, so calls need to alternate.
		if (holding)
		{
			this._curveImg.Decorators += CurveDecorators.DrawHolding;
		}
		else
		{
			this._curveImg.Decorators -= CurveDecorators.DrawHolding;
		}
	}

    internal void OnStatusPoll(Object sender, PollStatus status)
    {
        // All three status overlays are removed first, so at most one shows. Polling and any other
        // status leave none.
        this._curveImg.Decorators -= CurveDecorators.DrawPollStatusConnectFail;
        this._curveImg.Decorators -= CurveDecorators.DrawPollStatusOffline;
        this._curveImg.Decorators -= CurveDecorators.DrawPollStatusPollFail;

        switch (status)
        {
            case PollStatus.Offline:
                this._curveImg.Decorators += CurveDecorators.DrawPollStatusOffline;
                break;

            case PollStatus.PollFail:
                this._curveImg.Decorators += CurveDecorators.DrawPollStatusPollFail;
                break;

            case PollStatus.ConnectionFail:
                this._curveImg.Decorators += CurveDecorators.DrawPollStatusConnectFail;
                break;

            case PollStatus.Polling:
            
            default:
                break;
        }

        // The decorators change on the calling thread, but the redraw is posted to the control's
        // thread when needed.
        if(this._curveImg.InvokeRequired)
        {
            this._curveImg.BeginInvoke(new ThreadStart(this._curveImg.Invalidate));
            return;
        }

        this._curveImg.Invalidate();
    }

    public string GetLogFileName(int channelCnt)
    {
        // The file name comes from the model, and only the folder depends on the channel count.
        var name = _model.CreateFileName();

        //the main file is always where the data is logged...
        if (channelCnt > 1)
        {
            // With more than one channel, every channel logs under the first channel's registry
            // name plus "-MultiChan".
            return $"{_model.Channels[0].Registry.Name}-MultiChan\\{name}";
        }

        return $"{Registry.Name}\\{name}";
    }
}
