using System;
using System.Drawing;
using System.Windows.Forms;

namespace Talrenix.Imaging
{
    /// <summary>
    /// A sample window chosen on a preview: StartIndex and Count samples.
    /// </summary>
    public class HightlightEventArgs : EventArgs
    {
        public HightlightEventArgs(int startIndex, int count)
        {
            StartIndex = startIndex;
            Count = count;
        }

        public int StartIndex { get; private set; }

        public int Count { get; private set; }
    }

    /// <summary>
    /// The state of a horizontal selection drag on a preview, and what it is drawn with.
    /// </summary>
    public class VHighlightEventArgs : EventArgs
    {
        /// <summary>
        /// First sample of the selected window.
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// Samples in the selected window.
        /// </summary>
        public int Count { get; set; }

        /// <summary>
        /// Mouse x where the drag started.
        /// </summary>
        public int StartX { get; internal set; }

        /// <summary>
        /// Mouse x where the drag is now.
        /// </summary>
        public int EndX { get; internal set; }

        public bool IsDragging { get; set; }

        public Brush FillBrush { get; } = new SolidBrush(Color.FromArgb(80, Color.LightSkyBlue));

        public Pen PointsPen { get; } = new Pen(Color.Yellow);

        public Font TextFont { get; } = new Font(FontFamily.GenericSansSerif, 8F);

        public Brush TextBrush { get; } = new SolidBrush(Color.White);
    }

    /// <summary>
    /// Mouse handling and bounds shared by the previews that select a sample window.
    /// </summary>
    public static class VHighlight
    {
        /// <summary>
        /// Fits the window into 0..dataLength: a negative start becomes 0, a count running past the
        /// end is cut, and a negative count becomes 0.
        /// </summary>
        public static void EnsureBounds(ref int startIndex, ref int count, int dataLength)
        {
            if (startIndex < 0)
            {
                count += startIndex;
                startIndex = 0;
            }
            if (startIndex > dataLength)
            {
                startIndex = dataLength;
            }
            if (startIndex + count > dataLength)
            {
                count = dataLength - startIndex;
            }
            if (count < 0)
            {
                count = 0;
            }
        }

        /// <summary>
        /// A left press starts a drag at the mouse.
        /// </summary>
        public static void OnMouseDown(VHighlightEventArgs ve, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            ve.StartX = e.X;
            ve.EndX = e.X;
            ve.IsDragging = true;
        }

        public static void OnMouseMove(VHighlightEventArgs ve, MouseEventArgs e)
        {
            if (ve.IsDragging)
            {
                ve.EndX = e.X;
            }
        }

        /// <summary>
        /// Ends the drag and drops the dragged span; e may be null.
        /// </summary>
        public static void OnMouseUp(VHighlightEventArgs ve, MouseEventArgs e)
        {
            ve.IsDragging = false;
            ve.StartX = ve.EndX;
        }
    }
}
