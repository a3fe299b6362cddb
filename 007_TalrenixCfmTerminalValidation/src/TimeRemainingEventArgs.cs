using System;

namespace Talrenix.Cfm.TerminalValidation
{
    /// <summary>
    /// The estimated time a running optimization still needs.
    /// </summary>
    public class TimeRemainingEventArgs : EventArgs
    {
        public TimeSpan Remaining { get; }

        public TimeRemainingEventArgs(TimeSpan remaining)
        {
            Remaining = remaining;
        }
    }
}
