using System.Drawing;
using Talrenix.Cfm.Protocol;

namespace Talrenix.Cfm.Imaging
{
    /// <summary>
    /// A curve as the curve image drew it: the response and its samples in pixels.
    /// </summary>
    public class CurveData
    {
        /// <summary>
        /// The curve shown; null when none.
        /// </summary>
        public ICurveResponse Curve { get; internal set; }

        /// <summary>
        /// One point per sample, in bitmap pixels.
        /// </summary>
        public Point[] Points { get; internal set; } = new Point[0];

        /// <summary>
        /// Index in Points of the highest sample.
        /// </summary>
        public int PeakIndex { get; internal set; }

        /// <summary>
        /// A curve with at least one sample is shown.
        /// </summary>
        public bool ContainsData
        {
            get { return Curve != null && Points.Length > 0; }
        }
    }
}
