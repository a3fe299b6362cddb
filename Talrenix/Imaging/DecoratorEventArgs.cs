using System;

namespace Talrenix.Imaging
{
    /// <summary>
    /// Passed to every decorator while a control paints; the sender is the control.
    /// </summary>
    public class DecoratorEventArgs : EventArgs
    {
        readonly ImagingState _state;

        public DecoratorEventArgs(ImagingState state)
        {
            _state = state;
        }

        /// <summary>
        /// The prepared drawing surface; cast to the control's own state type for the rest.
        /// </summary>
        public ImagingState State
        {
            get { return _state; }
        }
    }
}
