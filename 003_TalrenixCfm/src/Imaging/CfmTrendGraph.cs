/*
 * Supplies the CFM-specific colours, pens, brushes and drawing state for a trend graph, plus
 * static decorator handlers that paint onto that state. CfmTrendGraphState builds one
 * CfmTrendGraphColors and hands it to both the brush set and the pen set, whose Reinitialize
 * overrides cast it back to read the extra colours. Each decorator casts e.State to
 * CfmTrendGraphState and draws through s.Graphics over s.Bitmap: the Y-axis band with its limit
 * labels, sigma percentages and tolerance lines taken from each reading's Other array, vertical
 * fail markers, and a silver clear. Integer limits and Other values are divided by 10 before they
 * are shown.
 */
using System;
using System.Drawing;
using Talrenix.Cfm.Library;
using Talrenix.Cfm.Protocol;
using Talrenix.Imaging;
namespace Talrenix.Cfm.Imaging
{
  #region class CfmTrendClassColors

  public class CfmTrendClassColors : ClassificationColors
  {
  }

  #endregion

  #region class CfmTrendGraphClassificationColors

  public class CfmTrendGraphColors : TrendGraphColors
  {
    /// <summary>
    /// SigmaTolerance and SigmaFail share the same default colour, so the two kinds of line are
    /// told apart only by the dash style set on the SigmaFail pen.
    /// </summary>
    public Color SigmaTolerance = Color.Yellow;
    public Color SigmaFail = Color.Yellow;
    public Color InsulationFail = Color.LightBlue;
    public Color PeakOverridden = Color.Orange;
  }

  #endregion

  #region class CfmTrendGraphPens

  public class CfmTrendGraphPens : TrendGraphPens, IDisposable
  {
    public Pen SigmaFail;
    public Pen SigmaTolerance;
    public Pen InsulationFail;

    public CfmTrendGraphPens(CfmTrendGraphColors c)
      : base(c)
    {

    }

    /// <summary>
    /// Remake all the pens. Can't seem to set these in any other way.
    /// </summary>
    protected override void ReinitializePens(TrendGraphColors c)
    {
      // Requires c to be a CfmTrendGraphColors, because the as-cast gives null otherwise and the
      // next line would throw.
      CfmTrendGraphColors c2 = c as CfmTrendGraphColors;
      SigmaFail = new Pen(c2.SigmaFail);
      SigmaFail.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

      InsulationFail = new Pen(c2.InsulationFail);
      InsulationFail.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

      SigmaTolerance = new Pen(c2.SigmaTolerance);
    }
  }

  #endregion class CfmTrendGraphPens

  #region class CfmTrendGraphBrushes

  public class CfmTrendGraphBrushes : TrendGraphBrushes, IDisposable
  {
    public SolidBrush SigmaTolerance;

    public CfmTrendGraphBrushes(CfmTrendGraphColors c)
      : base(c)
    {

    }

    /// <summary>
    /// Remake all the Brushes. Can't seem to set these in any other way.
    /// </summary>
    protected override void ReinitializeBrushes(TrendGraphColors c)
    {
      // Requires the same CfmTrendGraphColors as the pen set does, because the as-cast gives null
      // for any other colour type.
      CfmTrendGraphColors c2 = c as CfmTrendGraphColors;
      SigmaTolerance = new SolidBrush(c2.SigmaTolerance);
    }
  }

  #endregion

  #region class CfmTrendGraphState

  public class CfmTrendGraphState : TrendGraphState, IDisposable
  {
    public IChannelResponses ChannelResponses = null;

    public Font DisabledFont = new Font("Tahoma", 20, FontStyle.Bold);

    public CfmTrendGraphState()
      : base(new CfmTrendGraphColors())
    {
      // Brushes and Pens are replaced with the CFM sets, built from the same Colors object the
      // base received, so that the decorators' casts to CfmTrendGraphBrushes and CfmTrendGraphPens
      // succeed.
      Brushes = new CfmTrendGraphBrushes(Colors as CfmTrendGraphColors);
      Pens = new CfmTrendGraphPens(Colors as CfmTrendGraphColors);
    }
  }

  #endregion

  #region class CfmTrendGraphDecorators

  public static class CfmTrendGraphDecorators
  {
    /// <summary>
    /// Whole values get ".0" appended, so 10 gives "10.0" and -1 gives "-1.0". Any other value uses
    /// the default ToString, so 9.5 gives "9.5".
    /// </summary>
    public static string GetPadded(double value)
    {
      // This is a workaround for floating point
      // rounding errors causing results such as
      // "0.95" instead of "0.9" or "-0.75" instead of "-0.8".

      if (value == ((int)value))
        return value + ".0";

      return value.ToString();
    }

    /// <summary>
    /// Uses Values.UpperLimit while the graph is dragging, or while it is neither dragging nor
    /// committed. Only after a committed drag, or when the sender is not a TrendGraph, does a zero
    /// UpperLimit fall back to ChannelSettings.TolGcdaLimit, truncated to int.
    /// </summary>
    public static readonly EventHandler<DecoratorEventArgs> DrawYRegionAxis = delegate(object sender, DecoratorEventArgs e)
    {
      TrendGraph g = sender as TrendGraph;
      CfmTrendGraphState s = e.State as CfmTrendGraphState;
      if (s == null) return;
      if (g != null && g.IsDragging)
      {
        DrawYAxis(s, 0, 0, s.Values.UpperLimit);
        return;
      }
      if (g != null && !g.IsDragging && !g.IsDraggingCommitted)
      {
        DrawYAxis(s, 0, 0, s.Values.UpperLimit);
        return;
      }
      // hack to get the uppper limit.
      if (s.Values.UpperLimit == 0
        && s.ChannelResponses != null
        && s.ChannelResponses.ChannelSettings != null)
      {
        IChannelSettings setting = s.ChannelResponses.ChannelSettings;
        DrawYAxis(s, 0, 0, (int)setting.TolGcdaLimit);
      }
      else
        DrawYAxis(s, 0, 0, s.Values.UpperLimit);
    };

    /// <summary>
    /// Draw various info on the axis.
    /// </summary>
    /// <param name="target">the target value.</param>
    /// <param name="lower">The lower value</param>
    /// <param name="upper">The upper value.</param>
    static void DrawYAxis(CfmTrendGraphState s, int target, int lower, int upper)
    {
      // Draw the background
      Brush b = new SolidBrush(Utilities.Util.LogoBlueLight());
      // Fills the label band between TitlePosition and SeperatorPosition over the full bitmap
      // height.
      s.Graphics.FillRectangle(b, s.Positions.TitlePosition, 0, (s.Positions.SeperatorPosition - s.Positions.TitlePosition), s.Bitmap.Height);

      // Draw the border lines
      Pen p = new Pen(Color.Black);
      s.Graphics.DrawRectangle(p, s.Positions.TitlePosition, 0, s.Bitmap.Width - s.Positions.TitlePosition, s.Bitmap.Height - 2);
      s.Graphics.DrawRectangle(p, s.Positions.TitlePosition, 0, (s.Positions.SeperatorPosition - s.Positions.TitlePosition), s.Bitmap.Height);

      // The label rectangle is inset by TolerancePosition - 10 at both top and bottom, so the
      // labels sit near the tolerance lines. For example, a TolerancePosition of 30 gives a 20 px
      // inset on each side.
      RectangleF rect = new RectangleF(s.Positions.TitlePosition, s.Positions.TolerancePosition - 10,
        s.Positions.SeperatorPosition - s.Positions.TitlePosition, s.Bitmap.Height - (s.Positions.TolerancePosition - 10) * 2);
      
      // Draw the values
      s.Graphics.DrawString(GetPadded(Math.Round((double)upper / 10, 1)), s.Fonts.YAxis, s.Brushes.YAxis, rect, ImagingOps.TopRight);
      s.Graphics.DrawString(GetPadded(Math.Round((double)lower / 10, 1)), s.Fonts.YAxis, s.Brushes.YAxis, rect, ImagingOps.BottomRight);

      // Only the locally created brush and pen are disposed here. The state's own brushes and
      // fonts stay alive.
      b.Dispose();
      p.Dispose();
    }

    /// <summary>
    /// Draws only when there is at least one reading, RunCurve is set, and the last reading has
    /// Other values. Other[0] and Other[1] are shown as S+ and S- percentages, so an Other[0] of 25
    /// reads "S+ 2.5%".
    /// </summary>
    public static readonly EventHandler<DecoratorEventArgs> DrawSigmaRegion = delegate(object sender, DecoratorEventArgs e)
    {
      CfmTrendGraphState s = e.State as CfmTrendGraphState;

      if (s.Readings.Count < 1) return;

      RectangleF plusminus = new RectangleF(s.Positions.TitlePosition, 0, s.Bitmap.Width - s.Positions.TitlePosition, s.Bitmap.Height);

      Brush brush = (s.Brushes as CfmTrendGraphBrushes).SigmaTolerance;
      if (s.ChannelResponses != null && s.ChannelResponses.RunCurve != null)
      {
        if (s.Readings[s.Readings.Count - 1].Other != null)
        {
          int upper = s.Readings[s.Readings.Count - 1].Other[0],
            lower = s.Readings[s.Readings.Count - 1].Other[1];
          // The leading newline moves S+ one line below the top edge, and the trailing "\n " lifts
          // S- one line above the bottom edge.
          s.Graphics.DrawString(string.Format("\nS+ {0}%",
            GetPadded(Math.Round((double)upper / 10, 1))), s.Fonts.YAxis, brush, plusminus, ImagingOps.TopLeft);
          s.Graphics.DrawString(string.Format("S- {0}%\n ",
            GetPadded(Math.Round((double)lower / 10, 1))), s.Fonts.YAxis, brush, plusminus, ImagingOps.BottomLeft);

          // draw sigma values
          DrawSigmaTolerances(s, s.Values.Target, s.Values.LowerLimit, s.Values.UpperLimit);
        }
      }
    };

    /// <summary>
    /// Draw the plus and minus sigma tolerance lines.
    ///
    /// Note:
    /// This is drawn before the trendbars, otherwise the trendbars will erase tolerances around their bars.
    /// AND
    /// All int's are casted to double values and divided by 10, this is to convert them back to the original values.
    /// </summary>
    static void DrawSigmaTolerances(CfmTrendGraphState s, float target, float lowerDiff, float upperDiff)
    {
      // Both limits are used as divisors below, so a zero limit means no lines are drawn.
      if (lowerDiff == 0 || upperDiff == 0)
        return;

      // Each reading gets one slot of the plot width right of the separator. For example, 400 px
      // over a ReadingCount of 50 gives 8 px per slot.
      float barWidth = (float)(s.Bitmap.Width - s.Positions.SeperatorPosition) / (float)(s.Parameters.ReadingCount);
      float height;

      var upper = new System.Collections.Generic.List<Point>();
      var lower = new System.Collections.Generic.List<Point>();

      float halfbar = s.Parameters.BarRatio / 2;

      for (int i = 0; i < s.Readings.Count; i++)
      {
        // A reading without Other values is left out of the lines.
        if (s.Readings[i].Other != null)
        {
          // The offset from target is taken as a fraction of the limit and scaled to pixels. For
          // example, with target 0, Other[0] 25, upperDiff 100 and UpperPixelCount 80, the height
          // is 20.5 px above TargetPosition. Math.Abs puts the upper line above target and the
          // lower line below it, whatever the sign of the offset.
          height = Math.Abs(target - s.Readings[i].Other[0]) / upperDiff * s.Positions.UpperPixelCount + .5f;
          // X is the slot centre. With separator 60, barWidth 8, halfbar 0.5 and i = 3, the value
          // is 60 + 28.5 = 88.5, which the cast truncates to 88.
          upper.Add(new Point((int)(s.Positions.SeperatorPosition + (barWidth * (i + halfbar) + .5f)), (int)(s.Positions.TargetPosition - height)));

          height = Math.Abs(target - s.Readings[i].Other[1]) / lowerDiff * s.Positions.LowerPixelCount + .5f;
          lower.Add(new Point((int)(s.Positions.SeperatorPosition + (barWidth * (i + halfbar) + .5f)), (int)(s.Positions.TargetPosition + height)));
        }
      }

      Pen pen = (s.Pens as CfmTrendGraphPens).SigmaTolerance;
      // DrawLines needs at least two points, so a single qualifying reading draws nothing.
      if (upper.Count > 1)
        s.Graphics.DrawLines(pen, upper.ToArray());
      if (lower.Count > 1)
        s.Graphics.DrawLines(pen, lower.ToArray());
    }

    public static readonly EventHandler<DecoratorEventArgs> DrawSigmaFailLines = delegate(object sender, DecoratorEventArgs e)
    {
      CfmTrendGraphState s = e.State as CfmTrendGraphState;
      float barWidth = (float)(s.Bitmap.Width - s.Positions.SeperatorPosition) / (float)(s.Parameters.ReadingCount);

      const int SigmaCalcPassFail = 2;

      for (int i = 0; i < s.Readings.Count; i++)
      {
        // Rounds the slot start and the half-bar offset separately, so the result can differ by
        // one pixel from the tolerance lines' X.
        int position = (int)(s.Positions.SeperatorPosition + (barWidth * i + .5f) + (barWidth * s.Parameters.BarRatio / 2 + .5f));

        // Readings whose Other has no index 2, or a Pass value there, get no marker. Every other
        // reading gets a full-height dashed line.
        if (s.Readings[i].Other != null
          && s.Readings[i].Other.Length > SigmaCalcPassFail
          && s.Readings[i].Other[SigmaCalcPassFail] != (int)RunSigmaTolerance.Pass)
        {
          s.Graphics.DrawLine((s.Pens as CfmTrendGraphPens).SigmaFail, position, 0,
            position, s.Bitmap.Height);
        }
      }
    };

    public static readonly EventHandler<DecoratorEventArgs> DrawInsulationFailLines = delegate(object sender, DecoratorEventArgs e)
    {
      CfmTrendGraphState s = e.State as CfmTrendGraphState;
      float barWidth = (float)(s.Bitmap.Width - s.Positions.SeperatorPosition) / (float)(s.Parameters.ReadingCount);

      const int InsulationPassFail = 3;

      for (int i = 0; i < s.Readings.Count; i++)
      {
        int position = (int)(s.Positions.SeperatorPosition + (barWidth * i + .5f) + (barWidth * s.Parameters.BarRatio / 2 + .5f));

        // Same test as the sigma markers, but on index 3, compared against RunSigmaTolerance.Pass
        // and drawn with the InsulationFail pen.
        if (s.Readings[i].Other != null
          && s.Readings[i].Other.Length > InsulationPassFail
          && s.Readings[i].Other[InsulationPassFail] != (int)RunSigmaTolerance.Pass)
        {
          s.Graphics.DrawLine((s.Pens as CfmTrendGraphPens).InsulationFail, position, 0,
            position, s.Bitmap.Height);
        }
      }
    };
    public static readonly EventHandler<DecoratorEventArgs> DrawDisabledText = delegate(object sender, DecoratorEventArgs e)
    {
      CfmTrendGraphState s = e.State as CfmTrendGraphState;
      // Clears the whole drawing surface, which erases anything drawn on it before this handler.
      s.Graphics.Clear(Color.Silver);
    };
  }

  #endregion
}
