// Part of the ChartDirector stand-in (see WinChartViewer.cs): axes, marks, text boxes and layers
// hold what the callers set; XYChart.cs draws them.
using System.Collections.Generic;
using System.Drawing;

namespace ChartDirector
{
    /// <summary>
    /// A piece of text with a font given as "Family [Bold] [Italic]", a size and an angle.
    /// </summary>
    public class TextBox
    {
        internal string Text;
        internal string Font;
        internal double Size;
        internal double Angle;
        internal string Style = "";

        internal TextBox(string text, string font, double size)
        {
            Text = text;
            Font = font;
            Size = size;
        }

        /// <summary>
        /// Adds "bold" and/or "italic" to the font.
        /// </summary>
        public void setFontStyle(string style)
        {
            Style = style;
        }

        public void setFontSize(double size)
        {
            Size = size;
        }

        /// <summary>
        /// Degrees counterclockwise; 90 reads bottom to top.
        /// </summary>
        public void setFontAngle(double angle, bool vertical = false)
        {
            Angle = angle;
        }

        internal Font MakeFont(string defaultFont)
        {
            string family = "";
            FontStyle style = FontStyle.Regular;
            foreach (string word in ((Font ?? defaultFont) + " " + Style).Split(' '))
            {
                if (string.Compare(word, "bold", true) == 0)
                {
                    style |= FontStyle.Bold;
                }
                else if (string.Compare(word, "italic", true) == 0)
                {
                    style |= FontStyle.Italic;
                }
                else if (word.Length > 0)
                {
                    family = (family + " " + word).Trim();
                }
            }
            return new Font(family.Length > 0 ? family : defaultFont, (float)Size, style, GraphicsUnit.Point);
        }
    }

    /// <summary>
    /// A line across the plot area at a value of its axis, with optional text.
    /// </summary>
    public class Mark : TextBox
    {
        internal double Value;
        internal int Color;
        internal int Alignment = Chart.TopRight;
        internal int LineWidth = 1;

        internal Mark(double value, int color, string text, string font, double size)
            : base(text, font, size)
        {
            Value = value;
            Color = color;
        }

        public void setAlignment(int alignment)
        {
            Alignment = alignment;
        }

        public void setLineWidth(int width)
        {
            LineWidth = width;
        }
    }

    /// <summary>
    /// An axis: its scale (set or automatic), custom labels, marks, title and line width.
    /// </summary>
    public class Axis
    {
        private readonly bool _vertical;
        internal bool HasScale;
        internal double Lo, Hi;
        internal double TickInc;
        internal double MinTickInc;
        internal bool ShowLabels = true;
        internal int Width = 1;
        internal TextBox Title;
        internal readonly List<KeyValuePair<double, string>> Labels = new List<KeyValuePair<double, string>>();
        internal readonly List<Mark> Marks = new List<Mark>();

        /// <summary>
        /// The title of a vertical (y) axis reads bottom to top unless turned.
        /// </summary>
        internal Axis(bool vertical)
        {
            _vertical = vertical;
        }

        /// <summary>
        /// A label at pos; a backslash escapes the next character ("\-5" shows "-5").
        /// </summary>
        public void addLabel(double pos, string text)
        {
            Labels.Add(new KeyValuePair<double, string>(pos, text.Replace("\\", "")));
        }

        public Mark addMark(double value, int color, string text = null, string font = null, int size = 8)
        {
            Mark mark = new Mark(value, color, text, font, size);
            Marks.Add(mark);
            return mark;
        }

        /// <summary>
        /// Fixes the scale; tickInc 0 chooses ticks automatically, Chart.NoValue draws none.
        /// </summary>
        public void setLinearScale(double lo, double hi, double tickInc = 0)
        {
            HasScale = true;
            Lo = lo;
            Hi = hi;
            TickInc = tickInc;
        }

        public TextBox setTitle(string text, string font = null, int size = 10)
        {
            Title = new TextBox(text, font, size);
            Title.Angle = _vertical ? 90 : 0;
            return Title;
        }

        public void setWidth(int width)
        {
            Width = width;
        }

        public void setMinTickInc(double inc)
        {
            MinTickInc = inc;
        }

        /// <summary>
        /// An empty format hides the axis labels; any other shows them as numbers.
        /// </summary>
        public void setLabelFormat(string format)
        {
            ShowLabels = !string.IsNullOrEmpty(format);
        }
    }

    /// <summary>
    /// A data series; x values are the index unless set.
    /// </summary>
    public abstract class Layer
    {
        internal double[] Data;
        internal double[] XData;
        internal int Color;
        internal bool UseYAxis2;
        internal int LineWidth = 1;

        internal Layer(double[] data, int color)
        {
            Data = data;
            Color = color;
        }

        internal double X(int i)
        {
            return XData != null ? XData[i] : i;
        }
    }

    public class BarLayer : Layer
    {
        internal double BarGap = 0.2;

        internal BarLayer(double[] data, int color)
            : base(data, color)
        {
        }

        /// <summary>
        /// Fraction of the bar spacing left empty between bars.
        /// </summary>
        public void setBarGap(double gap)
        {
            BarGap = gap;
        }

        /// <summary>
        /// Spreads the bars evenly, the first at lo and the last at hi.
        /// </summary>
        public void setXData(double lo, double hi)
        {
            XData = new double[Data.Length];
            for (int i = 0; i < Data.Length; i++)
            {
                XData[i] = Data.Length > 1 ? lo + i * (hi - lo) / (Data.Length - 1) : lo;
            }
        }

        internal double Spacing
        {
            get { return Data.Length > 1 ? (X(Data.Length - 1) - X(0)) / (Data.Length - 1) : 1; }
        }
    }

    public class SplineLayer : Layer
    {
        internal SplineLayer(double[] data, int color)
            : base(data, color)
        {
        }

        public void setUseYAxis2(bool on = true)
        {
            UseYAxis2 = on;
        }

        public void setXData(double[] x)
        {
            XData = x;
        }

        public void setLineWidth(int width)
        {
            LineWidth = width;
        }
    }

    public class ScatterLayer : Layer
    {
        internal string Name;
        internal int Symbol;
        internal int SymbolSize;

        internal ScatterLayer(double[] x, double[] y, string name, int symbol, int size, int color)
            : base(y, color)
        {
            XData = x;
            Name = name;
            Symbol = symbol;
            SymbolSize = size;
        }
    }
}
