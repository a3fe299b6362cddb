using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Talrenix.Cfm.Library;
using Talrenix.Imaging;
namespace Talrenix.Cfm.Imaging
{
  /// <summary>
  /// Previews a waveform. With no trigger line selected, a drag highlights a range; otherwise a
  /// drag places one of three vertical markers (pulse, start, end) or the horizontal trigger level
  /// line.
  /// </summary>
  public class ZoomSpecificPreviewArea : System.Windows.Forms.Control
  {
    #region fields
    VHighlightEventArgs _ve = new VHighlightEventArgs();

    int _numSamples; // this tells us how many data samples will be in the image.
    int _maxHeight;  // this is how tall we want the image to be.
    ulong _microPerSample;
    uint _adcValue; // full scale value of the adc.

    IList<ushort> _data;

    System.Drawing.Graphics _g;  // image we draw into
    System.Drawing.Bitmap _b;    // our base image

    DragMode _dragMode = DragMode.None; // draw lines or highlight
    /// <summary>
    /// Marker x positions in pixels, indexed 0 pulse, 1 start, 2 end; 0 means not placed.
    /// </summary>
    int[] _x = new int[3];

    // these variables are for drawing the vertical lines.
    System.Drawing.Pen _penH1; // for the non_highlighted regions
    System.Drawing.Pen[] _penV; // for the lines
    System.Collections.BitArray _moveV = new System.Collections.BitArray(3);

    // these variables are for drawing the horizontal line and regions
    int _y;
    bool _moveH;

    // Current tool
    int _toolIndex;
    /// <summary>
    /// Chooses which _x marker a vertical drag moves; it must be 0 to 2.
    /// </summary>
    public int ToolIndex { get { return _toolIndex; } set { _toolIndex = value; } }

    bool _freeze;
    public bool Freeze
    {
      get { return _freeze; }
      set
      {
        _freeze = value;
        if (_freeze == false)
        {
          // Unfreezing ends any highlight drag that was held while frozen.
          VHighlight.OnMouseUp(_ve, null);
          Invalidate();
        }
      }
    }

    RealtimeIndices _currentIndices;
    public RealtimeIndices CurrentIndices { get { return _currentIndices; } }

    /// <summary>
    /// Setting Index or Count rebuilds the point array and bitmap right away, so Initialize must
    /// have run first because OnResize reads _data.
    /// </summary>
    public int Index { get { return _ve.Index; } set { _ve.Index = value; OnResize(null); } }

    public int Count { get { return _ve.Count; } set { _ve.Count = value; OnResize(null); } }

    Point[] _points;

    // for converting raw data to measurements
    float _scale;

    TriggerLine _triggerlines;
    public TriggerLine TriggerLines
    {
      get { return _triggerlines; }
      set
      {
        _triggerlines = value;
        switch (value)
        {
          case TriggerLine.Pulse:
            _topmiddletext = CfmOps.RM.GetString("RT_PulseTrigger");
            _dragMode = DragMode.VerticalLine;
            break;
          case TriggerLine.Start:
            _topmiddletext = CfmOps.RM.GetString("RT_StartTrigger");
            _dragMode = DragMode.VerticalLine;
            break;
          case TriggerLine.End:
            _topmiddletext = CfmOps.RM.GetString("RT_EndTrigger");
            _dragMode = DragMode.VerticalLine;
            break;
          case TriggerLine.Trigger:
            _topmiddletext = CfmOps.RM.GetString("RT_TriggerLevel");
            _dragMode = DragMode.HorizontalLine;
            break;
          case TriggerLine.None:
            _topmiddletext = null;
            _dragMode = DragMode.None;
            break;
        }
      }
    }

    /// <summary>
    /// A marker counts as set only when its pixel position is above 0, so a marker at x=0 reads as
    /// not set.
    /// </summary>
    public TriggerLine SelectedTriggerLines
    {
      get
      {
        TriggerLine lines = TriggerLine.None;
        if (_x[0] > 0)
          lines |= TriggerLine.Pulse;
        if (_x[1] > 0)
          lines |= TriggerLine.Start;
        if (_x[2] > 0)
          lines |= TriggerLine.End;
        if (_y > 0)
          lines |= TriggerLine.Trigger;
        return lines;
      }
    }
    string _topmiddletext;
    #endregion fields

    public ZoomSpecificPreviewArea()
      : this(null, null)
    {
    }

    /// <summary>
    /// This is to allow a caller to hook into certain events only.
    /// </summary>
    /// <param name="beginShift">event handler you want to handle the MouseDown messages in addition to default behavior.</param>
    /// <param name="endShift">event handler you want to handle the MouseUp messages in addition to default behavior.</param>
    public ZoomSpecificPreviewArea(MouseEventHandler beginShift, MouseEventHandler endShift)
    {
      // Handler order matters: beginShift runs before the default MouseDown, and endShift runs
      // after the default MouseUp.
      Paint += new PaintEventHandler(OnPaint);
      if (beginShift != null)
        MouseDown += beginShift;
      MouseDown += new MouseEventHandler(OnMouseDown);
      MouseMove += new MouseEventHandler(OnMouseMove);
      MouseUp += new MouseEventHandler(OnMouseUp);
      if (endShift != null)
        MouseUp += endShift;
    }

    public event EventHandler<HightlightEventArgs> PositionChanged;

    /// <summary>
    /// Initialize the class.
    /// </summary>
    /// <param name="data">The data to plot. 
    /// This plotter is destructive. That means that the space will get cleared out even if there is no data for it.</param>
    /// <param name="maxHeight">The maximum height that you want the contained image to be.</param>
    /// <param name="adcValue">The full scale value of the adc.
    /// For a 14-bit ADC this should be 16384</param>
    /// <param name="microSecondsPerSample">how many microseconds between measurements</param>
    /// <param name="numSamples">The number of samples we want the image to contain.</param>
    public void Initialize(IList<ushort> data, int maxHeight, uint adcValue, ulong microSecondsPerSample, uint numSamples)
    {
      _data = data;
      // Example: numSamples 1000 stores 1256.
      _numSamples = (int)numSamples + 256;  // add 256 for pad
      _maxHeight = maxHeight;
      _adcValue = adcValue;
      _microPerSample = microSecondsPerSample;
      // Example: adcValue 16384 with maxHeight 4096 gives a scale of 4.
      _scale = (float)adcValue / (float)maxHeight;

      _penV = new Pen[3];
      _penV[0] = new Pen(Color.Fuchsia);    // pulse
      _penV[0].DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

      _penV[1] = new Pen(Color.Beige);
      _penV[1].DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

      _penV[2] = new Pen(Color.Green);
      _penV[2].DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

      _penH1 = new Pen(Color.CadetBlue);
      _penH1.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
      // Resize is hooked here rather than in the constructor, so resizing before Initialize does
      // nothing.
      Resize += new EventHandler(OnResize);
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

    #region locals

    /// <summary>
    /// Turns the highlighted pixel span into a data range. Example: Count 2000 over 500 px is 4
    /// points per pixel, so a drag from 100 to 150 px with Index 0 gives startIndex 400 and count
    /// 200, clamped to the data.
    /// </summary>
    void GetBaseValues(out int startIndex, out int count)
    {
      int drag_start = Math.Min(_ve.StartX, _ve.EndX);
      int drag_length = Math.Abs(_ve.EndX - _ve.StartX);
      float points_per_pixel = (float)_ve.Count / (float)base.Width;

      startIndex = (int)(points_per_pixel * drag_start) + _ve.Index;
      count = (int)(points_per_pixel * drag_length);

      VHighlight.EnsureBounds(ref startIndex, ref count, _data.Count);
    }

    #endregion locals

    #region event handlers

    void OnResize(object o, EventArgs e)
    {
      if (Width <= 0 || Height <= 0)
        return;

      int start_index = _ve.Index;
      // uhg!! have to check to see if we've already run beyond the bounds of the data
      if (_ve.Index + _ve.Count > _data.Count)
      {
        // The window is pulled back so it ends at the last sample; it can still go below zero when
        // Count exceeds the data.
        start_index = _data.Count - _ve.Count;
      }
      if (start_index < -1)
        start_index = -1;  // the trigger is -1

      if (_ve.Count > 0)
      {
        float xscale = (float)this.Width / (float)_ve.Count;

        // here we have to scale to an array of points that will project nicely onto
        // the window.
        _points = new Point[_ve.Count];
        int idx, i;
        // Indices outside the data leave their points at (0,0), so the curve can show a segment
        // back to the origin.
        for (i = 0; i < _ve.Count; i++)
        {
          idx = i + start_index;
          if (idx >= 0 && idx < _data.Count) // have to check for negative because of trigger
          {
            _points[i].X = (int)(xscale * i + .5f);
            int val = (_data[idx] & 0x3FFF); // get rid of clipping flags
            // The value is scaled against _maxHeight with y pointing down. Example: height 200,
            // value 1024, max 4096 gives y = 150.
            _points[i].Y = base.Height - (int)(((float)base.Height * (float)val) / (float)_maxHeight + .5f);
            if (_points[i].Y >= base.Height)
              _points[i].Y = this.Height - 2; // don't let the points rest on the border.
            if (_points[i].Y < 0)
              _points[i].Y = 0;
          }
        }

        // The old bitmap and Graphics are freed before new ones are made at the new size, so they
        // are not left undisposed.
        if (_b != null)
          _b.Dispose();
        if (_g != null)
          _g.Dispose();

        _b = new Bitmap(this.Width, this.Height);
        _g = Graphics.FromImage(_b);
      }
    }

    /// <summary>
    /// Left empty so the background is not erased before painting; OnPaint clears its own buffer,
    /// and this avoids flicker.
    /// </summary>
    protected override void OnPaintBackground(PaintEventArgs pevent)
    {
      // do nothing
      // all drawing is done in this function.
    }

    void OnPaint(object o, PaintEventArgs e)
    {
      if (_g == null)
      {
        e.Graphics.Clear(this.BackColor);
        return;
      }

      _g.Clear(BackColor);

      int ind, count;
      // In highlight mode the text shows the highlighted range; otherwise it shows the whole view.
      if (_dragMode == DragMode.None && _ve.StartX != _ve.EndX)
      {
        int highlight_width = Math.Abs(_ve.EndX - _ve.StartX);
        int xstart = Math.Min(_ve.StartX, _ve.EndX);

        Rectangle r = new Rectangle(xstart, 0, highlight_width, Height);
        _g.FillRectangle(_ve.FillBrush, r);

        GetBaseValues(out ind, out count); // convert from pixels to points
      }
      else
      {
        ind = _ve.Index;
        count = _ve.Count;
      }

      // Draw base text - these won't work as properties!
      RectangleF r1 = new RectangleF(0, 0, this.Width, base.Height);
      _g.DrawString("Start location: " + Controller.RealtimeController.SampleToMilliseconds(ind, _microPerSample).ToString() + "ms", _ve.TextFont, _ve.TextBrush, r1, ImagingOps.TopLeft);
      _g.DrawString("Duration: " + Controller.RealtimeController.SampleToMilliseconds(count, _microPerSample).ToString() + "ms", _ve.TextFont, _ve.TextBrush, r1, ImagingOps.TopRight); ;
      if (!string.IsNullOrEmpty(_topmiddletext))
        _g.DrawString(_topmiddletext, _ve.TextFont, _ve.TextBrush, r1, ImagingOps.TopCenter);

      //----- Draw Marker Lines -----------
      for (int i = 0; i < _x.Length; i++)
      {
        if (_x[i] > 0 && _x[i] < Width)
          _g.DrawLine(_penV[i], _x[i], 0, _x[i], Height);
      }
      if (_y > 0 && _y < Height)
        _g.DrawLine(_penH1, 0, _y, Width, _y);

      //------ Draw Curve -----------		
      if (_points.Length > 2)
      {
        _g.DrawLines(_ve.PointsPen, _points);
      }
      e.Graphics.DrawImage(_b, 0, 0);
    }

    void OnMouseDown(object o, MouseEventArgs e)
    {
      if (_data != null)
      {
        switch (_dragMode)
        {

          case DragMode.None:
            VHighlight.OnMouseDown(_ve, e);
            break;
          case DragMode.VerticalLine:
            // Setting all flags makes the chosen _toolIndex marker follow the mouse until MouseUp
            // clears them.
            _moveV.SetAll(true);
            if (_moveV[_toolIndex])
              _x[_toolIndex] = e.X;
            break;
          case DragMode.HorizontalLine:
            _moveH = true;
            _y = e.Y;
            break;
        }
      }
      Invalidate();
    }

    void OnMouseMove(object o, MouseEventArgs e)
    {
      if (_data != null)
      {
        switch (_dragMode)
        {
          case DragMode.None:
            VHighlight.OnMouseMove(_ve, e);
            break;
          case DragMode.VerticalLine:
            if (_moveV[_toolIndex])
              _x[_toolIndex] = e.X;
            break;
          case DragMode.HorizontalLine:
            if (_moveH) _y = e.Y;
            break;
        }
      }
      Invalidate();
    }

    void OnMouseUp(object o, MouseEventArgs e)
    {
      if (_data != null)
      {
        switch (_dragMode)
        {
          case DragMode.None:
            // While frozen, a highlight release raises no PositionChanged; it only stops the drag,
            // and the highlight is kept until unfreeze.
            if (_freeze)
            {
              _ve.IsDragging = false;
              break;
            }

            // calculate base values in case caller wants zoom
            int startIndex, count;
            GetBaseValues(out startIndex, out count);
            if (PositionChanged != null)
              PositionChanged(this, new HightlightEventArgs(startIndex, count));
            VHighlight.OnMouseUp(_ve, e);
            break;
          case DragMode.VerticalLine:
            _moveV.SetAll(false);
            break;
          case DragMode.HorizontalLine:
            _moveH = false;
            break;
        }
      }
      Invalidate();
    }

    #endregion event handlers

    #region public methods

    public void ExtractValues(out double triggerlevel, out int pretrigger, out int duration, out int timeout)
    {
      ExtractValues(ExtractValues(), out triggerlevel, out pretrigger, out duration, out timeout);

    }

    /// <summary>
    /// A Pulse index of 0 means no pulse, so timeout is counted from 0. Pretrigger is never
    /// negative. The trigger level is a percentage of height divided by _scale.
    /// </summary>
    public void ExtractValues(RealtimeIndices indices, out double triggerlevel, out int pretrigger, out int duration, out int timeout)
    {
      // if there is no pulse, then assume end as timeout
      timeout = indices.Pulse > 0 ? indices.End - indices.Pulse : indices.End;
      pretrigger = indices.Trigger - indices.Start;
      if (pretrigger < 0)
        pretrigger = 0;
      duration = indices.End - indices.Trigger;
      if (_data == null)
      {
        triggerlevel = 0;
        return;
      }
      if (indices.Trigger > _data.Count - 1)
        indices.Trigger = _data.Count - 1;
      // Example: height 200 with _y 50 gives 75, and with _scale 4 the result is 18.75.
      triggerlevel = (100d * (Height - _y)) / Height;
      triggerlevel = (triggerlevel / _scale);
    }

    /// <summary>
    /// Converts marker pixels to sample indices. The trigger is the first point at or after the
    /// start marker that lies above the level line.
    /// </summary>
    public RealtimeIndices ExtractValues()
    {
      RealtimeIndices rti = new RealtimeIndices();
      if (_data == null || _x.Length == 0)
        return rti;

      // calculate index values
      float precision = (float)Count / (float)this.Width;
      int[] xval = new int[_x.Length];
      for (int i = 0; i < _x.Length; i++)
      {
        xval[i] = this.Index + (int)(_x[i] * precision);
      }

      int xctv = 0;
      if (_points != null)
      {
        // The loop counts over _points indices, while the marker is given in pixels times points
        // per pixel.
        for (int i = (int)(_x[1] * precision); i < _points.Length; i++)
        {
          if (i < 0)  // skip until inside data range
            continue;
          Point pt = _points[i];
          if (pt.Y < _y)
          {
            xctv = pt.X;
            break;
          }
        }

        // There are situations where the Trigger Level line will go below the waveform.
        // We could not find any reason for the cause, so we must compensate for it here.
        // For safety, rather than an absolute min, we take the local min between points.
        if (xctv == 0)
        {
          // When no crossing is found, the highest point of the curve (smallest Y) is used, and a
          // placed level line is moved just below that point.
          Point ptl = GetMinYPoint(_points);
          xctv = ptl.X;
          if (_y != 0)
          {
            _y = ptl.Y + 1;
          }
        }
      }
      // fool proof
      if (_y > base.Height)
        _y = base.Height;

      rti.Trigger = this.Index + (int)(xctv * precision);
      rti.Start = xval[1];
      rti.End = xval[2];
      rti.Pulse = _x[0] > 0 ? xval[0] : 0;
      // CurrentIndices changes only when start, end and trigger all differ from the view start,
      // because a value equal to Index means the marker was not placed.
      if (rti.Start != this.Index && rti.End != this.Index && rti.Trigger != this.Index)
      {
        _currentIndices = rti;
      }
      return rti;
    }

    static Point GetMinYPoint(IEnumerable<Point> points)
    {
      int minY = int.MaxValue;
      Point minPt = Point.Empty;
      foreach (Point pt in points)
      {
        if (pt.Y < minY)
        {
          minY = pt.Y;
          minPt = pt;
        }
      }

      return minPt;
    }

    public void ResetLines()
    {
      _y = 0;
      for (int i = 0; i < _x.Length; i++)
      {
        _x[i] = 0;
      }
      Invalidate();
    }

    /// <summary>
    /// Stops at the first entry whose start marker falls in view; when none does, every line is
    /// cleared.
    /// </summary>
    public void Load(List<RealtimeIndices> list)
    {
      foreach (RealtimeIndices indices in list)
      {
        Load(indices);
        if (_x[1] != 0) return;
      }
      ResetLines();
    }

    public void Load(RealtimeIndices i)
    {
      ResetLines();
      if (IsInRange(i.Pulse)) _x[0] = GetInRangeIndex(i.Pulse);
      if (IsInRange(i.Start)) _x[1] = GetInRangeIndex(i.Start);
      if (IsInRange(i.End)) _x[2] = GetInRangeIndex(i.End);
      if (_data != null && IsInRange(i.Trigger) && i.Trigger < _data.Count)
      {
        int val = (_data[i.Trigger] & 0x3FFF);
        _y = base.Height - (int)(((float)base.Height * (float)val) / (float)_maxHeight + .5f);
      }
      Invalidate();
    }

    #endregion public methods

    #region private methods


    /// <summary>
    /// The upper bound is inclusive, and index 0 counts as not set.
    /// </summary>
    bool IsInRange(int value) { return value >= Index && value <= Index + Count && value > 0; }
    /// <summary>
    /// Example: width 500, Count 2000, Index 100 and value 500 give pixel 100.
    /// </summary>
    int GetInRangeIndex(int value) { return (int)(((float)Width / (float)Count) * (value - Index) + 0.5f); }

    #endregion private methods
  }
}
