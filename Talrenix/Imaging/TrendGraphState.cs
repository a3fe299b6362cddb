using System;
using System.Collections.Generic;
using System.Drawing;

namespace Talrenix.Imaging
{
    /// <summary>
    /// The fonts of a trend graph.
    /// </summary>
    public class TrendGraphFonts
    {
        public Font Title = new Font(FontFamily.GenericSansSerif, 8F, FontStyle.Bold);
        public Font YAxis = new Font(FontFamily.GenericSansSerif, 7F);
    }

    /// <summary>
    /// Layout settings of a trend graph.
    /// </summary>
    public class TrendGraphParameters
    {
        /// <summary>
        /// Bars across the reading area.
        /// </summary>
        public int ReadingCount = 20;

        /// <summary>
        /// Width of the Y-axis strip between the title and the readings.
        /// </summary>
        public int SeperatorSpace = 30;

        /// <summary>
        /// Share of a reading's slot the bar fills, from its left edge.
        /// </summary>
        public float BarRatio = 0.6F;
    }

    /// <summary>
    /// Pixel positions worked out on each paint (x from the left, y from the top).
    /// </summary>
    public class TrendGraphPositions
    {
        /// <summary>
        /// Right edge of the title strip; the Y-axis strip starts here.
        /// </summary>
        public int TitlePosition;

        /// <summary>
        /// Left edge of the reading area.
        /// </summary>
        public int SeperatorPosition;

        /// <summary>
        /// Y of the upper tolerance line; the lower one lies as far from the bottom.
        /// </summary>
        public int TolerancePosition;

        /// <summary>
        /// Y of the target (of zero for normalised data).
        /// </summary>
        public int TargetPosition;

        /// <summary>
        /// Pixels from the target up to the upper tolerance line.
        /// </summary>
        public int UpperPixelCount;

        /// <summary>
        /// Pixels from the target down to the lower tolerance line.
        /// </summary>
        public int LowerPixelCount;

        /// <summary>
        /// Number of the last reading shown (readings count from 1).
        /// </summary>
        public int ReadingLabelUpper;

        /// <summary>
        /// Slot of the reading the log line marks.
        /// </summary>
        public int LogLineReading;

        public int BarWidth;

        /// <summary>
        /// Width of one reading's slot.
        /// </summary>
        public int XInterval;
    }

    /// <summary>
    /// Target and tolerances in reading units; the limits are distances from the target.
    /// </summary>
    public class TrendGraphValues
    {
        public int Target;
        public int UpperLimit;
        public int LowerLimit;
    }

    /// <summary>
    /// Everything a trend graph draws from, handed to its decorators.
    /// </summary>
    public class TrendGraphState : ImagingState
    {
        TrendGraphColors _colors;
        TrendGraphPens _pens;
        TrendGraphBrushes _brushes;

        public TrendGraphState(TrendGraphColors colors)
        {
            _colors = colors;
            _pens = new TrendGraphPens(colors);
            _brushes = new TrendGraphBrushes(colors);
            Readings = new List<TrendGraphReading>();
            Positions.LogLineReading = -1;
        }

        /// <summary>
        /// Raised with the state as sender after new colours were set.
        /// </summary>
        public event EventHandler ColorsChanged;

        /// <summary>
        /// Setting new colours remakes the pens and brushes from them.
        /// </summary>
        public TrendGraphColors Colors
        {
            get { return _colors; }
            set
            {
                _colors = value;
                _pens.Reinitialize(value);
                _brushes.Reinitialize(value);
                ColorsChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public TrendGraphPens Pens
        {
            get { return _pens; }
            set
            {
                if (_pens != value)
                {
                    _pens.Dispose();
                }
                _pens = value;
            }
        }

        public TrendGraphBrushes Brushes
        {
            get { return _brushes; }
            set
            {
                if (_brushes != value)
                {
                    _brushes.Dispose();
                }
                _brushes = value;
            }
        }

        public TrendGraphFonts Fonts { get; } = new TrendGraphFonts();

        public TrendGraphParameters Parameters { get; } = new TrendGraphParameters();

        public TrendGraphPositions Positions { get; } = new TrendGraphPositions();

        public TrendGraphValues Values { get; } = new TrendGraphValues();

        /// <summary>
        /// The readings shown, oldest first.
        /// </summary>
        public List<TrendGraphReading> Readings { get; set; }

        /// <summary>
        /// Data classes of the readings shown, by slot; null draws none.
        /// </summary>
        public List<DataClass> DataClassification { get; set; }

        public bool IsHolding { get; set; }

        /// <summary>
        /// Set when a held thumb was clicked; the next paint moves the log line to LineMarkerIndex.
        /// </summary>
        public bool HoldThumbClicked { get; set; }

        /// <summary>
        /// Set when the held memory was scrolled; the next paint moves the log line to LineMarkerIndex.
        /// </summary>
        public bool ScrollMemoryChanged { get; set; }

        /// <summary>
        /// Set when a new curve arrived; while holding a full graph, the next paint moves the log
        /// line one slot left with its reading.
        /// </summary>
        public bool NewCurveData { get; set; }

        /// <summary>
        /// Slot of the held reading.
        /// </summary>
        public int LineMarkerIndex { get; set; } = -1;

        public bool IsLearning { get; set; }

        public bool IsJustLearned { get; set; }

        public bool IsLogAnalysis { get; set; }

        public bool IsLogViewMode { get; set; }

        /// <summary>
        /// A disabled trend is greyed and draws no bars.
        /// </summary>
        public bool TrendDisabled { get; set; }

        /// <summary>
        /// Whether the user may edit tolerances from the trend.
        /// </summary>
        public bool EnableTolEdit { get; set; }

        public override void Dispose()
        {
            _pens.Dispose();
            _brushes.Dispose();
            Fonts.Title.Dispose();
            Fonts.YAxis.Dispose();
            base.Dispose();
        }
    }
}
