using System;
using System.Drawing;

namespace Talrenix.Imaging
{
    /// <summary>
    /// What a trend graph shows its readings as.
    /// </summary>
    public enum TrendGraphType
    {
        /// <summary>
        /// Absolute values around a target.
        /// </summary>
        Value,

        /// <summary>
        /// A region deviation, drawn from zero up towards its limit.
        /// </summary>
        Region
    }

    /// <summary>
    /// One bar of a trend graph.
    /// </summary>
    public class TrendGraphReading
    {
        /// <summary>
        /// Position of the reading in its channel's list, from 1.
        /// </summary>
        public int Index { get; set; }

        public DateTime TimeStamp { get; set; } = DateTime.Now;

        /// <summary>
        /// The value the bar shows.
        /// </summary>
        public int Value1 { get; set; }

        /// <summary>
        /// Further values of the reading, by position as the feeding code defines them.
        /// </summary>
        public int[] Other { get; set; }

        /// <summary>
        /// The reading came with the end of a learn.
        /// </summary>
        public bool Learned { get; set; }

        /// <summary>
        /// The reading was taken while the device re-learned on its own.
        /// </summary>
        public bool IsATR { get; set; }
    }

    /// <summary>
    /// The data class given to a logged reading, marked under its bar.
    /// </summary>
    public class DataClass
    {
        public string ClassName { get; set; }

        public Color ClassColour { get; set; }

        public int ClassID { get; set; }

        public int LogId { get; set; }
    }
}
