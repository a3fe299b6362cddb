// Stand-in for the ChartDirector chart library (outside code, not on NuGet): the viewer control,
// the chart constants and ArrayMath as the project calls them. Charts are drawn with GDI+
// (XYChart.cs); the viewer paints the image it is given, so Control.DrawToBitmap captures it.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ChartDirector
{
    /// <summary>
    /// Constants of the chart API: alignments, bar gap, dash pattern, symbols and the missing value.
    /// </summary>
    public static class Chart
    {
        public const int TopLeft = 7;
        public const int TopCenter = 8;
        public const int TopRight = 9;

        /// <summary>
        /// Bar gap at which neighbouring bars touch.
        /// </summary>
        public const double TouchBar = 0;

        /// <summary>
        /// Dash pattern for dashLineColor: dash and gap of equal length.
        /// </summary>
        public const int DashLine = 0x0505;

        public const int SquareSymbol = 1;
        public const int DiamondSymbol = 2;
        public const int TriangleSymbol = 3;
        public const int CircleSymbol = 7;

        /// <summary>
        /// A data value or scale argument that is not given.
        /// </summary>
        public const double NoValue = 1.7E+308;

        /// <summary>
        /// The stand-in draws no "unregistered" banner, so it needs no licence code.
        /// </summary>
        public static void setLicenseCode(string code)
        {
        }
    }

    public enum WinChartSizeMode
    {
        /// <summary>The image is shown at its own size.</summary>
        Fixed,
        /// <summary>The image is scaled to fit the control, keeping its proportions.</summary>
        Scale,
    }

    /// <summary>
    /// Shows a chart image; the image map (areas with title attributes) gives hover tooltips.
    /// </summary>
    public class WinChartViewer : PictureBox
    {
        private static readonly Regex AreaPattern = new Regex(
            "<area[^>]*coords=\"(\\d+),(\\d+),(\\d+),(\\d+)\"[^>]*title=(['\"])(.*?)\\5", RegexOptions.IgnoreCase);

        private readonly ToolTip _toolTip = new ToolTip();
        private readonly List<KeyValuePair<Rectangle, string>> _areas = new List<KeyValuePair<Rectangle, string>>();
        private WinChartSizeMode _chartSizeMode;
        private string _imageMap;
        private string _tip;

        public WinChartSizeMode ChartSizeMode
        {
            get { return _chartSizeMode; }
            set
            {
                _chartSizeMode = value;
                SizeMode = value == WinChartSizeMode.Scale ? PictureBoxSizeMode.Zoom : PictureBoxSizeMode.Normal;
            }
        }

        /// <summary>
        /// The HTML image map of the shown chart (XYChart.getHTMLImageMap).
        /// </summary>
        public string ImageMap
        {
            get { return _imageMap; }
            set
            {
                _imageMap = value;
                _areas.Clear();
                foreach (Match m in AreaPattern.Matches(value ?? ""))
                {
                    int x1 = int.Parse(m.Groups[1].Value), y1 = int.Parse(m.Groups[2].Value);
                    Rectangle r = Rectangle.FromLTRB(x1, y1, int.Parse(m.Groups[3].Value), int.Parse(m.Groups[4].Value));
                    _areas.Add(new KeyValuePair<Rectangle, string>(r, m.Groups[6].Value));
                }
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (Image == null)
            {
                return;
            }

            // Control point to image point: Zoom centres the image scaled by the smaller ratio.
            float scale = 1f, dx = 0f, dy = 0f;
            if (SizeMode == PictureBoxSizeMode.Zoom)
            {
                scale = Math.Min((float)Width / Image.Width, (float)Height / Image.Height);
                dx = (Width - Image.Width * scale) / 2f;
                dy = (Height - Image.Height * scale) / 2f;
            }
            Point p = new Point((int)((e.X - dx) / scale), (int)((e.Y - dy) / scale));

            string tip = null;
            foreach (KeyValuePair<Rectangle, string> area in _areas)
            {
                if (area.Key.Contains(p))
                {
                    tip = area.Value;
                    break;
                }
            }
            if (tip != _tip)
            {
                _tip = tip;
                _toolTip.SetToolTip(this, tip);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _toolTip.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Statistics over an array.
    /// </summary>
    public class ArrayMath
    {
        private readonly double[] _data;

        public ArrayMath(double[] data)
        {
            _data = data;
        }

        public double avg()
        {
            double sum = 0;
            foreach (double d in _data)
            {
                sum += d;
            }
            return sum / _data.Length;
        }

        /// <summary>
        /// Population standard deviation.
        /// </summary>
        public double stdDev()
        {
            double mean = avg(), sum = 0;
            foreach (double d in _data)
            {
                sum += (d - mean) * (d - mean);
            }
            return Math.Sqrt(sum / _data.Length);
        }
    }
}
