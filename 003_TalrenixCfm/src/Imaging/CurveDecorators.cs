/*
 * Draws the layers of a curve graph onto the Graphics object carried in a CurveImageState. The
 * layers are boundary, grid, axes, sample window, region bands, alignment and trigger levels,
 * status captions and run results. Most members are EventHandler<DecoratorEventArgs> delegates
 * that cast e.State to CurveImageState. Those that need the sender expect a CurveImage. Most
 * return early unless the learned curve (LearnData) or the run curve (RunData) holds data. The
 * learned curve's Points are pixel coordinates with Y growing downward, and the peak point's Y
 * marks the top of the value scale. Curve fields such as VR_0 and VrLoc1–VrLoc4 act as indexes
 * into those points and are clamped to the last point before use. DrawModeText and DrawPollStatus
 * are the shared text helpers behind the status captions.
 */
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Drawing;
using Talrenix.Cfm.Protocol;
using Talrenix.Cfm.Library;
using Talrenix.Imaging;
using Talrenix.Utilities;

namespace Talrenix.Cfm.Imaging
{
    /// <summary>
    /// Contains all the delegates used in drawing curve graphs.
    /// </summary>
    public static class CurveDecorators
    {
        /// <summary>
        /// Obtains the sample indexes from the copied curve, and the corresponding X-Coordinates of the current tool.
        /// </summary>
        public static void ExtractSampleData(CurveData d, out int x1, out int x2)
        {
            // The two sample indexes are computed by the full overload and then discarded, so
            // callers get only the pixel X coordinates.
            int index1, index2;
            ExtractSampleData(d, out index1, out index2, out x1, out x2);
        }

        /// <summary>
        /// Reads VR_0 as the start index and VrLoc4 as the end index, clamps both into
        /// 0..Points.Length-1, then returns those indexes together with the X pixel of the points
        /// they select. For example, with 100 points, VR_0 = -5 and VrLoc4 = 150, the indexes
        /// become 0 and 99. The X values are then Points[0].X and Points[99].X.
        /// </summary>
        public static void ExtractSampleData(CurveData d, out int index1, out int index2, out int x1, out int x2)
        {
            index1 = d.Curve.VR_0;
            index2 = d.Curve.VrLoc4;

            // Negative locations are pulled up to the first point and locations past the end down
            // to the last point, so the indexing that follows stays inside the array.
            if (index1 < 0) index1 = 0;
            if (index2 < 0) index2 = 0;
            if (index1 >= d.Points.Length) index1 = d.Points.Length - 1;
            if (index2 >= d.Points.Length) index2 = d.Points.Length - 1;

            // The indexes are out parameters, so they hold their clamped values when the caller
            // receives them, not the raw curve fields.
            x1 = d.Points[index1].X;
            x2 = d.Points[index2].X;
        }
        
        /// <summary>
        /// Draws sample start and stop lines.
        /// </summary>
        public static readonly EventHandler<DecoratorEventArgs> DrawSampleStartStopLines = (sender, e) =>
        {
            // The window is drawn only for a learned curve, and it is suppressed while a learn is
            // in progress.
            CurveImageState state = e.State as CurveImageState;
            if (state.LearnData.ContainsData)
            {
                if (state.IsLearning) return;

                Color color = state.Colors.SampleBoarder;


                int x1, x2;
                int maxPointIndex = state.LearnData.Points.Length;
                int index1, index2;

                // This window runs from VrLoc1 to VrLoc4, unlike ExtractSampleData, which starts
                // at VR_0. Only the upper bound is clamped here, to the last point.
                index1 = state.LearnData.Curve.VrLoc1 >= maxPointIndex ? maxPointIndex - 1 : state.LearnData.Curve.VrLoc1;
                index2 = state.LearnData.Curve.VrLoc4 >= maxPointIndex ? maxPointIndex - 1 : state.LearnData.Curve.VrLoc4;

                x1 = state.LearnData.Points[index1].X;
                x2 = state.LearnData.Points[index2].X;
                
                using (Pen p = new Pen(color, 3F))
                {
                    // The frame spans the full plot height minus 2 pixels, so the 3-pixel pen
                    // stays mostly visible at the bottom edge.
                    state.Graphics.DrawRectangle(p, x1, 0, x2 - x1, state.ActualHeight - 2);
                }
            }
        };

        /// <summary>
        /// Draws the vertical region indicators.
        /// </summary>
        public static readonly EventHandler<DecoratorEventArgs> DrawRegionIndicators = (sender, e) =>
        {
            // Draws three outlined boxes in the band that lies below the plot area, starting at
            // ActualHeight and DifferenceHeight pixels tall. Each box spans one region between
            // consecutive VrLoc points.
            CurveImageState state = e.State as CurveImageState;
            if (state.LearnData.ContainsData)
            {
                using (Pen p = new Pen(state.Colors.HRegion))
                {
                    int region2_heightabove = state.DifferenceHeight,
                        region2_heightbelow = state.ActualHeight;

                    // A 20% inset is taken from both the top and bottom of the band. For example,
                    // a DifferenceHeight of 50 gives an offset of 10, so each box starts at
                    // ActualHeight + 10 and is 50 - 10 - 10 = 30 pixels tall.
                    int offset = (int)(region2_heightabove * 0.2F);

                    //We found a situation where COIL had an extra 225 values and 9 seconds (channel 5) its calculated that it was just cutting off a few seconds worth. we assume any values that go beyond have been cut off and therefore we need to 
                    //just use what we have. This solves a problem where streaming the curve data will cause a crash.  1/7/16
                    int maxPointIndex = state.LearnData.Points.Length;

                    int index1, index2, index3, index4;

                    // Each region location is capped at the last point index, so a location beyond
                    // the streamed points maps onto the final point.
                    index1 = state.LearnData.Curve.VrLoc1 >= maxPointIndex ? maxPointIndex - 1 : state.LearnData.Curve.VrLoc1;
                    index2 = state.LearnData.Curve.VrLoc2 >= maxPointIndex ? maxPointIndex - 1 : state.LearnData.Curve.VrLoc2;
                    index3 = state.LearnData.Curve.VrLoc3 >= maxPointIndex ? maxPointIndex - 1 : state.LearnData.Curve.VrLoc3;
                    index4 = state.LearnData.Curve.VrLoc4 >= maxPointIndex ? maxPointIndex - 1 : state.LearnData.Curve.VrLoc4;

                    int x_1, x_2, x_3, x_4;

                    x_1 = state.LearnData.Points[index1].X;
                    x_2 = state.LearnData.Points[index2].X;
                    x_3 = state.LearnData.Points[index3].X;
                    x_4 = state.LearnData.Points[index4].X;

                    // Adjacent boxes share an edge: the first spans x_1..x_2, the second x_2..x_3
                    // and the third x_3..x_4.
                    state.Graphics.DrawRectangle(p, x_1, state.ActualHeight + offset, x_2 - x_1, region2_heightabove - offset - offset);
                    state.Graphics.DrawRectangle(p, x_2, state.ActualHeight + offset, x_3 - x_2, region2_heightabove - offset - offset);
                    state.Graphics.DrawRectangle(p, x_3, state.ActualHeight + offset, x_4 - x_3, region2_heightabove - offset - offset);
                }
            }
        };

        /// <summary>
        /// Draws the vertical region lines.
        /// </summary>
        public static readonly EventHandler<DecoratorEventArgs> DrawVRegionLines = (sender, e) =>
        {
            // Draws two short vertical markers at the VrLoc2 and VrLoc3 points. It then shades
            // three translucent bands that follow the learned curve between consecutive region
            // locations.
            CurveImageState state = e.State as CurveImageState;
            if (state.LearnData.ContainsData)
            {
                //We found a situation where COIL had an extra 225 values and 9 seconds (channel 5) its calculated that it was just cutting off a few seconds worth. we assume any values that go beyond have been cut off and therefore we need to 
                //just use what we have. This solves a problem where streaming the curve data will cause a crash.  1/7/16
                int maxPointIndex = state.LearnData.Points.Length;

                int index1, index2, index3, index4;

                // Capping the locations at the last index keeps every loop below inside Points. A
                // location past the end collapses its region onto the final point.
                index1 = state.LearnData.Curve.VrLoc1 >= maxPointIndex ? maxPointIndex - 1 : state.LearnData.Curve.VrLoc1;
                index2 = state.LearnData.Curve.VrLoc2 >= maxPointIndex ? maxPointIndex - 1 : state.LearnData.Curve.VrLoc2;
                index3 = state.LearnData.Curve.VrLoc3 >= maxPointIndex ? maxPointIndex - 1 : state.LearnData.Curve.VrLoc3;
                index4 = state.LearnData.Curve.VrLoc4 >= maxPointIndex ? maxPointIndex - 1 : state.LearnData.Curve.VrLoc4;

                int y_1, y_2, y_3, y_4;
                
                y_1 = state.LearnData.Points[index1].Y;
                y_2 = state.LearnData.Points[index2].Y;
                y_3 = state.LearnData.Points[index3].Y;
                y_4 = state.LearnData.Points[index4].Y;

                int x_1, x_2, x_3, x_4;

                x_1 = state.LearnData.Points[index1].X;
                x_2 = state.LearnData.Points[index2].X;
                x_3 = state.LearnData.Points[index3].X;
                x_4 = state.LearnData.Points[index4].X;

                using (Pen solidPen = new Pen(Color.Green, 2))
                {
                    // The pen's colour is set before each line, so the marker at VrLoc2 is magenta
                    // and the one at VrLoc3 is blue. Each marker runs 20 pixels above and 20
                    // pixels below the curve point.
                    solidPen.Color = Color.Magenta;
                    state.Graphics.DrawLine(solidPen, x_2, y_2 - 20, x_2, y_2 + 20);
                    solidPen.Color = Color.Blue;
                    state.Graphics.DrawLine(solidPen, x_3, y_3 - 20, x_3, y_3 + 20);
                }

                // Region 1
                Color regionColor = Color.PaleGreen;

                // The polygon is built by walking the curve forward shifted 20 pixels down, then
                // backward shifted 20 pixels up. The two edges meet at the region's end points,
                // giving a closed band 40 pixels tall around the curve.
                List<Point> points = new List<Point>();
                for (int i = index1; i <= index2; i++)
                {
                    Point dot = new Point(state.LearnData.Points[i].X, state.LearnData.Points[i].Y);
                    dot.Offset(0, 20);
                    points.Add(dot);
                }
                for (int i = index2; i >= index1; i--)
                {
                    Point dot = new Point(state.LearnData.Points[i].X, state.LearnData.Points[i].Y);
                    dot.Offset(0, -20);
                    points.Add(dot);
                }

                // An alpha of 75 out of 255 keeps the curve visible through the shaded band.
                using (Brush b = new SolidBrush(Color.FromArgb(75, regionColor)))
                {
                    // When index1 is greater than index2, neither loop adds a point. The empty
                    // list is then skipped, because FillPolygon is given nothing to draw.
                    if (points.Count > 0)
                        state.Graphics.FillPolygon(b, points.ToArray());
                }


                // Region 2
                points.Clear();
                // The list is cleared and reused for the next region. Region 2 starts at index2,
                // the same point Region 1 ended on, so neighbouring bands touch.
                regionColor = Color.LightPink;
                for (int i = index2; i <= index3; i++)
                {
                    Point dot = new Point(state.LearnData.Points[i].X, state.LearnData.Points[i].Y);
                    dot.Offset(0, 20);
                    points.Add(dot);
                }
                for (int i = index3; i >= index2; i--)
                {
                    Point dot = new Point(state.LearnData.Points[i].X, state.LearnData.Points[i].Y);
                    dot.Offset(0, -20);
                    points.Add(dot);
                }

                using (Brush b = new SolidBrush(Color.FromArgb(75, regionColor)))
                {
                    if (points.Count > 0)
                        state.Graphics.FillPolygon(b, points.ToArray());
                }

                // Region 3
                points.Clear();
                // Region 3 repeats the same forward/backward walk from index3 to index4.
                regionColor = Color.LightBlue;

                for (int i = index3; i <= index4; i++)
                {
                    Point dot = new Point(state.LearnData.Points[i].X, state.LearnData.Points[i].Y);
                    dot.Offset(0, 20);
                    points.Add(dot);
                }
                for (int i = index4; i >= index3; i--)
                {
                    Point dot = new Point(state.LearnData.Points[i].X, state.LearnData.Points[i].Y);
                    dot.Offset(0, -20);
                    points.Add(dot);
                }

                using (Brush b = new SolidBrush(Color.FromArgb(75, regionColor)))
                {
                    if (points.Count > 0)
                        state.Graphics.FillPolygon(b, points.ToArray());
                }
            }
        };

        /// <summary>
        /// Draws the alignment height and slope line.
        /// </summary>
        public static readonly EventHandler<DecoratorEventArgs> DrawAlignmentHeight = (sender, e) =>
        {
            // Converts the curve's AlignHeight into a pixel row scaled against the target peak. It
            // then draws the alignment mark in one of three forms chosen by state.AlignmentSlope.
            CurveImageState state = e.State as CurveImageState;
            if (state.LearnData.ContainsData)
            {
                int height = state.ActualHeight;

                if (state.LearnData.Curve.TargPeakRaw == 0) { return; } // if no peak, then don't draw line.
                // The ratio places AlignHeight as a fraction of the raw peak value. For example,
                // AlignHeight 500 over TargPeakRaw 1000 gives 0.5.
                float heightRatio = (float)state.LearnData.Curve.AlignHeight / (float)state.LearnData.Curve.TargPeakRaw;
                Point peakPoint = state.LearnData.Points[state.LearnData.PeakIndex];
                // Measures that fraction up from the bottom of the plot toward the peak row and
                // rounds by adding 0.5. For example, with height 200, peak Y 40 and ratio 0.5, the
                // result is 200 - (int)(160 × 0.5 + 0.5) = 200 - 80 = 120.
                int alignmentHeight = height - (int)((height - peakPoint.Y) * heightRatio + .5F);
                int x1 = 0, x2 = 0;
                Point[] points = state.LearnData.Points;
                // The shared Alignment pen's width is reset from the global LineThickness setting
                // on every draw.
                state.Pens.Alignment.Width = CfmSettings.Instance.LineThickness;

                // In peak mode, the mark is a vertical line from the peak point straight up to the
                // top of the image, and the level computed above is not used.
                if (state.AlignmentSlope == AlignmentSlope.SlopePeak)
                {
                    int peakIndex = state.LearnData.PeakIndex;
                    x1 = points[peakIndex].X;
                    x2 = x1;
                    alignmentHeight = points[peakIndex].Y;
                    state.Graphics.DrawLine(state.Pens.Alignment, x1, alignmentHeight, x2, 0);
                    return;
                }
                if (state.AlignmentSlope == AlignmentSlope.RisingEdge)
                {
                    // A rising edge is the first point, scanning from the left, that lies above
                    // the level (smaller Y). The line then runs from the left edge to that point.
                    for (int i = 0; i < points.Length; i++)
                    {
                        if (points[i].Y < alignmentHeight)
                        {
                            x2 = points[i].X;
                            x1 = 0;
                            break;
                        }
                    }
                }
                else
                {
                    if (state.AlignmentHeight == 20) return; // it is already drawn by DrawTriggerStartLevel delegate.

                    // A falling edge is searched from the peak onward for the first point back
                    // below the level. The line then runs from that point to the right edge of the
                    // bitmap.
                    for (int i = state.LearnData.PeakIndex; i < points.Length; i++)
                    {
                        if (points[i].Y > alignmentHeight)
                        {
                            x1 = points[i].X;
                            x2 = state.Bitmap.Width;
                            break;
                        }
                    }
                }
                // If no point crosses the level, x1 and x2 both stay 0 and the line collapses to
                // the left edge.
                state.Graphics.DrawLine(state.Pens.Alignment, x1, alignmentHeight, x2, alignmentHeight);
            }
        };

        /// <summary>
        /// Draws the trigger start level line.
        /// </summary>
        public static readonly EventHandler<DecoratorEventArgs> DrawTriggerStartLevel = (sender, e) =>
        {
            // Needs the CurveImage sender for the channel's settings and calibration. Without it,
            // or without settings, nothing is drawn.
            CurveImage curveImage = sender as CurveImage;
            if (curveImage == null || curveImage.CfmChannel.Memory.ChannelSettings == null) return;
            if (curveImage.CfmChannel.Memory.ChannelSettings.Mode == Mode.Learn) return; // never draw trig level in learn mode.
            CurveImageState state = e.State as CurveImageState;
            if (state.LearnData.ContainsData)
            {
                int height = state.ActualHeight;

                // Both peak values must be non-zero: the raw peak is checked for being present,
                // and the scaled peak is the divisor used further down.
                if (state.LearnData.Curve.TargPeakRaw == 0 || state.LearnData.Curve.TargPeakScaled == 0) { return; } // if no peak, then don't draw line.

                // The trigger start level is a percentage of the sensor range. For example,
                // SensorRange 2000 with TrigIntStartLevel 10 gives 200.
                float tslRaw = (float)curveImage.CfmChannel.Memory.ChannelSettings.SensorRange * (float)curveImage.CfmChannel.Memory.ChannelSettings.TrigIntStartLevel / 100F;
                float tsl;
                if (curveImage.CfmChannel.IsCalibrated)
                {
                    // On a calibrated channel, the slope is applied in units of 1/10000 and the
                    // intercept is added. For example, slope 10000 and intercept 5 turn 200 into
                    // 205.
                    tsl = tslRaw * curveImage.CfmChannel.CalibrationSlope / 10000F + (float)curveImage.CfmChannel.CalibrationIntercept;
                }
                else
                {
                    tsl = tslRaw;
                }

                string tslText = string.Format("TSL = {0:0} {1}", tsl, curveImage.CfmChannel.Memory.ChannelSettings.SensorUnits);
                Point peakPoint = state.LearnData.Points[state.LearnData.PeakIndex];

                // The level is scaled against TargPeakScaled, the same scale the Y axis labels
                // use, and measured up from the bottom of the plot like the alignment row.
                float heightRatio = tsl / state.LearnData.Curve.TargPeakScaled;
                int tsLevel = height - (int)((height - peakPoint.Y) * (float)heightRatio);
                bool overFlow = false; // this lets us know if the trigger level went over the range of the bitmap graph

                //Check to make sure the line doesn't go outside of the range
                if (tsLevel < peakPoint.Y + 1)
                {
                    // A level that would land at or above the peak row is pinned one pixel below
                    // the peak and flagged. The line then shows as over range instead of leaving
                    // the graph.
                    tsLevel = peakPoint.Y + 1;
                    overFlow = true;
                }

                int x1 = 0, x2 = 0;
                Point[] points = state.LearnData.Points;
                // x2 becomes the first point, scanning from the left, that rises above the trigger
                // row. If none does, x2 stays 0.
                for (int i = 0; i < points.Length; i++)
                {
                    if (points[i].Y < tsLevel)
                    {
                        x2 = points[i].X;
                        break;
                    }
                }

                if (!overFlow)
                {
                    state.Pens.TriggerLevel.Width = 1;
                    // The shared TriggerLevel pen is forced to width 1. The line stops 2 pixels
                    // short of the crossing point, where the circle is centred.
                    state.Graphics.DrawLine(state.Pens.TriggerLevel, x1, tsLevel, x2 - 2, tsLevel);
                }
                else
                {
                    // In the overflow case, the TSL value text is replaced by the localized
                    // over-range caption, and the line is drawn in red at width 2.
                    tslText = CfmOps.RM.GetString("CI_OverRange").ToUpper();
                    Pen p = new Pen(Color.Red) { Width = 2 };
                    state.Graphics.DrawLine(p, x1, tsLevel, x2 - 2, tsLevel);
                    p.Dispose();
                }

                // The label sits 20 pixels right of the line's start and 20 pixels above it.
                state.Graphics.DrawString(tslText, state.Fonts.TrigLevel, state.Brushes.TrigLevel, new Point(x1 + 20, tsLevel - 20));

                // The 10×10 ellipse at (x2 - 7, tsLevel - 5) is centred on (x2 - 2, tsLevel), the
                // end of the trigger line.
                using (var trigLevelBrush = new SolidBrush(state.Pens.TriggerLevel.Color))
                    state.Graphics.DrawEllipse(state.Pens.TriggerLevel, x2 - 7, tsLevel - 5, 10, 10);
            }
        };

        /// <summary>
        /// Draws the Y axes.
        /// </summary>
        public static readonly EventHandler<DecoratorEventArgs> DrawYAxes = (sender, e) =>
        {
            // Writes YGridCount value labels down the right side, from TargPeakScaled at the peak
            // row downward in equal steps.
            CurveImageState state = e.State as CurveImageState;
            if(!state.LearnData.ContainsData)
                return;

            int height = state.ActualHeight;
            int peakHeight = state.LearnData.Points[state.LearnData.PeakIndex].Y;
            int peakScaled = state.LearnData.Curve.TargPeakScaled;

            // The plot between the peak row and the bottom is split into YGridCount equal bands.
            // For example, height 200, peak Y 40 and 4 grid lines give 40-pixel bands, and a
            // scaled peak of 1000 steps by 250, so the labels read 1000, 750, 500 and 250.
            float yGridSize = (float)(height - peakHeight) / (float)state.YGridCount;
            float ySampleIncrement = (float)peakScaled / (float)state.YGridCount;

            // Lifting each label by one sixth of a band lines the text up with its grid line
            // instead of hanging just below it.
            float ySampleIncMinusTopBottomMargins = yGridSize / 6;

            // The loop stops before y equals YGridCount, so no label is written for the bottom
            // row.
            for (int y = 0; y < state.YGridCount; y++)
            {
                float yAxisY = (float)peakHeight + (float)yGridSize * (float)y - ySampleIncMinusTopBottomMargins;
                state.Graphics.DrawString(
                    ((int)((float)peakScaled - y * ySampleIncrement)).ToString(),
                    state.Fonts.Axis,
                    state.Brushes.YAxis,
                    new RectangleF(
                       (float)0,
                        yAxisY,
                        state.Bitmap.Width,
                        state.Bitmap.Height - yAxisY),
                    ImagingOps.TopRight);
            }
        };

        /// <summary>
        /// Draws the Y axes using the target peak raw value.
        /// </summary>
        public static readonly EventHandler<DecoratorEventArgs> DrawYRawAxes = (sender, e) =>
        {
            // Same layout as DrawYAxes, but the labels count down from TargPeakRaw instead of the
            // scaled peak.
            CurveImageState state = e.State as CurveImageState;
            if (!state.LearnData.ContainsData)
                return;

            int height = state.ActualHeight;
            int peakHeight = state.LearnData.Points[state.LearnData.PeakIndex].Y;
            int peakRaw = state.LearnData.Curve.TargPeakRaw;

            float yGridSize = (float)(height - peakHeight) / (float)state.YGridCount;
            float ySampleIncrement = (float)peakRaw / (float)state.YGridCount;

            float ySampleIncMinusTopBottomMargins = yGridSize / 6;

            for (int y = 0; y < state.YGridCount; y++)
            {
                float yAxisY = (float)peakHeight + (float)yGridSize * (float)y - ySampleIncMinusTopBottomMargins;
                state.Graphics.DrawString(
                    ((int)((float)peakRaw - y * ySampleIncrement)).ToString(),
                    state.Fonts.Axis,
                    state.Brushes.YAxis,
                    new RectangleF(
                        (float)0,
                        yAxisY,
                        state.Bitmap.Width,
                        state.Bitmap.Height - yAxisY),
                    ImagingOps.TopRight);
            }
        };

        /// <summary>
        /// Draws the Y axes as percentages.
        /// </summary>
        public static readonly EventHandler<DecoratorEventArgs> DrawYPercentAxes = (sender, e) =>
        {
            // Uses the same row spacing as the other Y axes and labels the rows as a falling
            // percentage of the peak. With 4 grid lines, the labels are 100%, 75%, 50% and 25%.
            CurveImageState state = e.State as CurveImageState;
            if (!state.LearnData.ContainsData)
                return;

            int height = state.ActualHeight;
            int peakHeight = state.LearnData.Points[state.LearnData.PeakIndex].Y;

            float yGridSize = (float)(height - peakHeight) / (float)state.YGridCount;

            float ySampleIncMinusTopBottomMargins = yGridSize / 6;

            for (int y = 0; y < state.YGridCount; y++)
            {
                float yAxisY = (float)peakHeight + (float)yGridSize * (float)y - ySampleIncMinusTopBottomMargins;
                state.Graphics.DrawString(
                    (100F - 100F * y / (float)state.YGridCount)
                        .ToString() + "%",
                    state.Fonts.Axis,
                    state.Brushes.YAxis,
                    new RectangleF(
                       (float)0,
                        yAxisY,
                        state.Bitmap.Width,
                        state.Bitmap.Height - yAxisY),
                    ImagingOps.TopRight);
            }
        };

        /// <summary>
        /// Displays the learn status on the graph.
        /// </summary>
        public static readonly EventHandler<DecoratorEventArgs> DrawLearnText = (sender, e) =>
        {
            // Writes the localized learning caption, upper-cased, through the shared mode-text
            // helper.
            DrawModeText(CfmOps.RM.GetString("CI_Learning").ToUpper(), e);
        };

        /// <summary>
        /// Displays the shutdown status on the graph.
        /// </summary>
        public static readonly EventHandler<DecoratorEventArgs> DrawShutDownText = (sender, e) =>
        {
            // Puts the upper-cased shutdown caption on one line and the check-inputs message on
            // the next.
            DrawModeText(CfmOps.RM.GetString("IO_RelayFunctionShutdown").ToUpper() + Environment.NewLine + CfmOps.RM.GetString("msg_CheckInputs"), e);
        };

        /// <summary>
        /// Displays no learn status on the graph.
        /// </summary>
        public static readonly EventHandler<DecoratorEventArgs> DrawNoLearnText = (sender, e) =>
        {
            DrawModeText(CfmOps.RM.GetString("CI_NoLearn").ToUpper(), e); 
        };

        /// <summary>
        /// Displays the learn fail status on the graph.
        /// </summary>
        public static readonly EventHandler<DecoratorEventArgs> DrawLearnFailText = (sender, e) =>
        {
            DrawModeText(CfmOps.RM.GetString("CI_LearnFail").ToUpper(), e);
        };

        /// <summary>
        /// Displays the process variation status on the graph.
        /// </summary>
        public static readonly EventHandler<DecoratorEventArgs> DrawProcessDevText = (sender, e) =>
        {
            DrawModeText(CfmOps.RM.GetString("set_MC_MaxDev").ToUpper(), e);
        };

        /// <summary>
        /// Displays the critial failure status on the graph.
        /// </summary>
        public static readonly EventHandler<DecoratorEventArgs> DrawCriticalFailText = (sender, e) =>
        {
            DrawModeText(CfmOps.RM.GetString("IO_OutputCriticalFail").ToUpper(), e);
        };

        /// <summary>
        /// Displays a status text on the graph.
        /// </summary>
        private static void DrawModeText(string text, DecoratorEventArgs e)
        {
            // Draws the caption twice, centred on the whole bitmap. The first pass uses
            // Util.Invert of the mode text colour offset by 3 pixels as a shadow, and the second
            // uses the Learn brush at the true position so it reads on top.
            CurveImageState state = e.State as CurveImageState;

            using (Brush shadowText = new SolidBrush(Util.Invert(state.Colors.ModeText)))
            {
                state.Graphics.DrawString(text, state.Fonts.Mode, shadowText, new RectangleF(3, 3, (float)state.Bitmap.Width, (float)state.Bitmap.Height), ImagingOps.MiddleCenter);
            }

            state.Graphics.DrawString(text, state.Fonts.Mode, state.Brushes.Learn, new RectangleF(0, 0, (float)state.Bitmap.Width, (float)state.Bitmap.Height), ImagingOps.MiddleCenter);
        }

        /// <summary>
        /// Displays the poll status on the graph.
        /// </summary>
        private static void DrawPollStatus(PollStatus status, DecoratorEventArgs e)
        {
            // Picks a localized message for the three poll states shown here. Any other status
            // leaves the message empty, so nothing visible is drawn.
            CurveImageState state = e.State as CurveImageState;

            string message = "";
            switch (status)
            {
                case PollStatus.ConnectAttemptFail:
                    message = CfmOps.RM.GetString("DF_ConnectAttemptFail");
                    break;
                case PollStatus.Offline:
                    message = CfmOps.RM.GetString("CI_Offline");
                    break;
                case PollStatus.PollFailure:
                    message = CfmOps.RM.GetString("DF_PollFailed");
                    break;
            }

            // Like DrawModeText, but the shadow is offset by 2 pixels and the text is anchored at
            // the bottom centre using the CommStatus font and brush.
            using (Brush shadowText = new SolidBrush(Util.Invert(state.Colors.CommStatus)))
            {
                state.Graphics.DrawString(message, state.Fonts.CommStatus, shadowText, new RectangleF(2, 2, (float)state.Bitmap.Width, (float)state.Bitmap.Height), ImagingOps.BottomCenter);
            }

            state.Graphics.DrawString(message, state.Fonts.CommStatus, state.Brushes.CommStatus, new RectangleF(0, 0, (float)state.Bitmap.Width, (float)state.Bitmap.Height), ImagingOps.BottomCenter);
        }

        /// <summary>
        /// Draws Y grid lines.
        /// </summary>
        public static readonly EventHandler<DecoratorEventArgs> DrawYGrid = (sender, e) =>
        {
            CurveImageState state = e.State as CurveImageState;

            if (!state.LearnData.ContainsData) 
                return;

            // The grid rows are measured from the peak row down to ActualHeight, so they line up
            // with the Y axis labels.
            int peakHeight = state.LearnData.Points[state.LearnData.PeakIndex].Y;

            float yGridSize = (float)(state.ActualHeight - peakHeight) / state.YGridCount;

            int yAxisY;

            // The lines stop 4 font sizes short of the right edge, leaving room for the
            // right-aligned labels.
            int x = (int)(state.Bitmap.Width - 4 * state.Fonts.Axis.Size);

            for (int y = 0; y < state.YGridCount; y++)
            {
                // The row offset is truncated to whole pixels before being added to the peak row.
                yAxisY = peakHeight + (int)(yGridSize * y);
                state.Graphics.DrawLine(state.Pens.Grid, 0, yAxisY, x, yAxisY);
            }
        };

        /// <summary>
        /// Draws X grid lines.
        /// </summary>
        public static readonly EventHandler<DecoratorEventArgs> DrawXGrid = (sender, e) =>
        {
            CurveImageState state = e.State as CurveImageState;

            if (!state.LearnData.ContainsData)
                return;

            int actualHeight = state.ActualHeight;
            int primary1, primary2;

            // Uses the short overload, so primary1 and primary2 are pixel X values of the VR_0 and
            // VrLoc4 points, not sample indexes.
            ExtractSampleData(state.LearnData, out primary1, out primary2);

            float xGridSize = (float)(primary2 - primary1) / state.XSampleCount;
            int xAxisX;

            // The loop runs XSampleCount + 1 times, putting a line on both ends of the window. For
            // example, with pixel X values 100 and 500 and a count of 4, lines fall at 100, 200,
            // 300, 400 and 500.
            for (int i = 0; i <= state.XSampleCount; i++)
            {
                xAxisX = (int)(i * xGridSize + primary1);
                state.Graphics.DrawLine(state.Pens.Grid, xAxisX, 0, xAxisX, actualHeight);
            }
        };

        /// <summary>
        /// Draws the graph boundary.
        /// </summary>
        public static readonly EventHandler<DecoratorEventArgs> DrawGraphBoundary = (sender, e) =>
        {
            // Outlines only the plot area: the rectangle is ActualHeight tall and excludes the
            // region band below it.
            CurveImageState state = e.State as CurveImageState;

            Pen pen = new Pen(Color.Silver, 2.0F);
            var rect = new Rectangle(0, 0, state.Bitmap.Width, state.ActualHeight);
            state.Graphics.DrawRectangle(pen, rect);
        };



        /// <summary>
        /// Draws the X axes.
        /// </summary>
        public static readonly EventHandler<DecoratorEventArgs> DrawXSamples = (sender, e) =>
        {
            CurveImageState state = e.State as CurveImageState;

            if (!state.LearnData.ContainsData)
                return;

            int primary1, primary2, secondary1, secondary2;

            // The full overload gives both the sample indexes (primary) and their pixel X
            // positions (secondary). The indexes set the label values and the pixels set where the
            // labels go.
            ExtractSampleData(state.LearnData, out primary1, out primary2, out secondary1, out secondary2);

            float primaryXGridSize = (float)(primary2 - primary1) / state.XSampleCount;
            float secondaryXGridSize = (float)(secondary2 - secondary1) / state.XSampleCount;
            
            // Labels count from VR_0 in steps of the index span divided by XSampleCount. For
            // example, indexes 100 to 300 with a count of 4 label 100, 150, 200, 250 and 300.
            float offset = state.LearnData.Curve.VR_0;
			
            for (int i = 0; i <= state.XSampleCount; i++)
            {
                state.Graphics.DrawString(
                    ((int)(offset + i * primaryXGridSize)).ToString(),
                    state.Fonts.Axis,
                    state.Brushes.XAxis,
                    (float)i * secondaryXGridSize + secondary1,
                    state.ActualHeight - state.Fonts.Axis.Size * 1.5F);
            }
        };

        /// <summary>
        /// Draws the X axes as percentages.
        /// </summary>
        public static readonly EventHandler<DecoratorEventArgs> DrawXPercent = (sender, e) =>
        {
            CurveImageState state = e.State as CurveImageState;

            if (!state.LearnData.ContainsData)
                return;

            int primary1, primary2;

            // Here primary1 and primary2 are pixel X values, so the percentage labels land on the
            // same positions as the X grid lines.
            ExtractSampleData(state.LearnData, out primary1, out primary2);

            float primaryXGridSize = (float)(primary2 - primary1) / state.XSampleCount;

            for (int i = 0; i <= state.XSampleCount; i++)
            {
                state.Graphics.DrawString(
                    ((int)(100F * i / state.XSampleCount))
                        .ToString() + "%",
                    state.Fonts.Axis,
                    state.Brushes.XAxis,
                    (float)i * primaryXGridSize + primary1,
                    state.ActualHeight - state.Fonts.Axis.Size * 2);
            }
        };

        #region EFFICENT_TRAVEL_STUFF
        /// <summary>
        /// Draws any error messages that would prevent the user from running the device.
        /// </summary>
        public static readonly EventHandler<DecoratorEventArgs> DrawErrorMessage = (sender, e) =>
        {
            CurveImageState state = e.State as CurveImageState;
            // Needs run data and is skipped during learning.
            if (!state.RunData.ContainsData || state.IsLearning)
                return;

            // Messages start a tenth of the width in from the left and a quarter of the height
            // down.
            float MarginLeft = state.Bitmap.Width / 10F;
            float y = state.Bitmap.Height / 4F;

            var testResult = state.RunData.Curve.TestResult;

            for (var i = 0; i < state.ErrorMessages.Count; i++)
            {
                // A result of None ends the loop before any message is written.
                if (testResult == TestResult.None)
                    return;

                // GrossCMM and TrigTimeout use the gross-fail brush and SigmaCMM uses the
                // sigma-fail brush. Any other non-None result draws no text.
                if (testResult == TestResult.GrossCMM)
                    state.Graphics.DrawString(state.ErrorMessages[i], state.Fonts.Error, state.Brushes.GrossFail, MarginLeft, y);

                else if (testResult == TestResult.SigmaCMM)
                    state.Graphics.DrawString(state.ErrorMessages[i], state.Fonts.Error, state.Brushes.SigmaFail, MarginLeft, y);

                else if (testResult == TestResult.TrigTimeout)
                    state.Graphics.DrawString(state.ErrorMessages[i], state.Fonts.Error, state.Brushes.GrossFail, MarginLeft, y);

                // Moves down one and a half font sizes, truncated to whole pixels, for every
                // message, including ones that drew no text.
                y += (int)(state.Fonts.Error.Size * 1.5F);
            }
        };

        #endregion

        /// <summary>
        /// Draws the channel number on the graph.
        /// </summary>
        public static readonly EventHandler<DecoratorEventArgs> ChannelNumberDecorator = (sender, e) =>
        {
            CurveImageState state = e.State as CurveImageState;
            CfmChannel cfmChan = (sender as CurveImage).CfmChannel;
          
            // The font scales with the bitmap. For example, a width of 800 gives a 20-point bold
            // sans-serif font, disposed after drawing.
            using (Font fnt = new Font(FontFamily.GenericSansSerif, e.State.Bitmap.Width / 40F, FontStyle.Bold))
            {
                Color backColor = state.Colors.Background;
                Color textColor = Color.FromArgb(Math.Abs(backColor.R - 255), Math.Abs(backColor.G - 255), Math.Abs(backColor.B - 255));

                using (Brush brush = new SolidBrush(Color.DimGray))
                {
                    // Falls back to "CFM" followed by the channel number when the registry name is
                    // null or empty.
                    string name = string.IsNullOrEmpty(cfmChan.Registry.Name) ? "CFM" + cfmChan.Number.ToString() : cfmChan.Registry.Name;
                    RectangleF rec = new RectangleF(0, 0, (float)state.Bitmap.Width, (float)state.Bitmap.Height);
                    e.State.Graphics.DrawString(name, fnt, brush, rec, ImagingOps.BottomRight);
                } 
            }
        }; 


        /// <summary>
        /// Displays the holding caption.
        /// </summary>
        public static readonly EventHandler<DecoratorEventArgs> DrawHolding = (sender, e) =>
        {
            // A translucent yellow is passed through Util.Invert for the caption brush, and the
            // caption is placed top right in the mode font.
            var brush = new SolidBrush(Util.Invert(Color.FromArgb(125, Color.Yellow)));

            CurveImageState state = e.State as CurveImageState;
            state.Graphics.DrawString(CfmOps.RM.GetString("CI_Holding"),
                state.Fonts.Mode, brush, new RectangleF(0, 0, (float)state.Bitmap.Width, (float)state.Bitmap.Height), ImagingOps.TopRight);
        };

        /// <summary>
        /// Draws the peak value description on the graph.
        /// </summary>
        public static readonly EventHandler<DecoratorEventArgs> DrawPeakText = (sender, e) =>
        {
            CurveImage curveImage = sender as CurveImage;
            // Since limitsAvailable is set to true here, the condition below always holds and the
            // peak text is always formatted.
            var limitsAvailable = true; // if false (and basic mode), then show 'peak measurement' else if true (and basic mode), then show the limits
            var toolSettings = curveImage != null ? curveImage.CfmChannel.Memory.ChannelSettings : null;

            CurveImageState state = e.State as CurveImageState;
            if (state.RunData.Curve != null)
            {
                var s = "";
                // Units show as "?" when the channel has no settings.
                var units = "?";
                if (curveImage.CfmChannel.Memory.ChannelSettings != null)
                {
                    units = curveImage.CfmChannel.Memory.ChannelSettings.SensorUnits.ToString();
                }
                if (limitsAvailable || state.BasicMode)
                    s = string.Format("{0}: {1} {2}", CfmOps.RM.GetString("Hst_TitlePeak"), state.RunData.Curve.ActPeak, units);

                // The peak text is written at the top left in the tolerance font; when no text was
                // formatted, the string is empty.
                state.Graphics.DrawString(s, state.Fonts.Tolerance, state.Brushes.Peak, new RectangleF(0, 0, (float)state.Bitmap.Width, (float)state.Bitmap.Height), ImagingOps.TopLeft);
            }
        }; 

        /// <summary>
        /// Draws the channel gain description on the graph.
        /// </summary>
        public static readonly EventHandler<DecoratorEventArgs> DrawGainText = (sender, e) =>
        {
            CurveImage curveImage = sender as CurveImage;
            if (curveImage != null)
            {
                IChannelSettings toolSettings = curveImage.CfmChannel.Memory.ChannelSettings;
            }

            CurveImageState state = e.State as CurveImageState;
            if (state.RunData.Curve != null)
            {
                // Shows ChannelGain plus one, so a stored gain of 0 reads as 1.
                string s = string.Format("{0}: {1}", CfmOps.RM.GetString("RT_Gain"), state.RunData.Curve.ChannelGain + 1);

                // A bold Verdana at the tolerance font's size is created for each draw and
                // disposed afterward.
                using (Font fntGain = new Font("Verdana", state.Fonts.Tolerance.Size, FontStyle.Bold))
                {
                    state.Graphics.DrawString(s, fntGain, state.Brushes.Peak, new RectangleF(0, 0, (float)state.Bitmap.Width, (float)state.Bitmap.Height), ImagingOps.TopRight);
                }
            }
        }; 

        public static readonly EventHandler<DecoratorEventArgs> DrawHRText = (sender, e) =>
        {
        };

        public static readonly EventHandler<DecoratorEventArgs> DrawVRText = (sender, e) =>
        {
        };

        /// <summary>
        /// Shows the offline message at the bottom centre through DrawPollStatus.
        /// </summary>
        public static readonly EventHandler<DecoratorEventArgs> DrawPollStatusOffline = (sender, e) =>
        {
            DrawPollStatus(PollStatus.Offline, e); 
        };

        /// <summary>
        /// Shows the connect-attempt-failed message at the bottom centre.
        /// </summary>
        public static readonly EventHandler<DecoratorEventArgs> DrawPollStatusConnectFail = (sender, e) =>
        {
            DrawPollStatus(PollStatus.ConnectAttemptFail, e);

        };

        /// <summary>
        /// Shows the poll-failed message at the bottom centre.
        /// </summary>
        public static readonly EventHandler<DecoratorEventArgs> DrawPollStatusPollFail = (sender, e) =>
        {
            DrawPollStatus(PollStatus.PollFailure, e);
        };
    } 

}
