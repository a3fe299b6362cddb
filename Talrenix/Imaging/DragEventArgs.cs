using System.ComponentModel;

namespace Talrenix.Imaging
{
    /// <summary>
    /// Raised when the user lets go of a dragged tolerance line of a TrendGraph. Setting Cancel
    /// puts the line back to OldValue.
    /// </summary>
    public class DragEventArgs : CancelEventArgs
    {
        public DragEventArgs(bool isUpper, int oldValue, int newValue)
        {
            IsUpper = isUpper;
            OldValue = oldValue;
            NewValue = newValue;
        }

        /// <summary>
        /// True for the upper tolerance line, false for the lower one.
        /// </summary>
        public bool IsUpper { get; private set; }

        /// <summary>
        /// The limit before the drag (TrendGraphState.Values units).
        /// </summary>
        public int OldValue { get; private set; }

        /// <summary>
        /// The limit where the line was let go, within the drag limits.
        /// </summary>
        public int NewValue { get; private set; }
    }
}
