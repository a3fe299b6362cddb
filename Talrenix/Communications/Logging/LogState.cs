namespace Talrenix.Communications.Logging
{
    /// <summary>
    /// The state of a log store (Logging). Off is the first value, so a new log is off.
    /// </summary>
    public enum LogState
    {
        /// <summary>No log is being written.</summary>
        Off,

        /// <summary>A new log is being started at the path.</summary>
        Starting,

        /// <summary>A log that was stopped is being continued at the path.</summary>
        Stopped,

        /// <summary>Opening the log at the path failed.</summary>
        Error,
    }
}
