using System;

namespace Talrenix.Communications.Logging
{
    /// <summary>
    /// Base of a log store kept in one file at Path. Start, Resume and Stop set the state and raise
    /// StateChanged before they return, so the store has opened (or let go of) its file by then.
    /// </summary>
    public abstract class Logging : IDisposable
    {
        protected Logging(string path)
        {
            Path = path;
            LogHeaderObject = new LogHeader();
        }

        /// <summary>
        /// The log file.
        /// </summary>
        public string Path { get; set; }

        public LogState State { get; private set; }

        /// <summary>
        /// The header written at the start of a new log.
        /// </summary>
        public LogHeader LogHeaderObject { get; private set; }

        public event TypedEventHandler<LogState> StateChanged;

        /// <summary>
        /// Starts a new log at Path (state Starting).
        /// </summary>
        public void Start()
        {
            Open(LogState.Starting);
        }

        /// <summary>
        /// Continues the log at Path where it stopped (state Stopped): the file is opened for
        /// appending.
        /// </summary>
        public void Resume()
        {
            Open(LogState.Stopped);
        }

        /// <summary>
        /// Ends logging (state Off).
        /// </summary>
        public void Stop()
        {
            SetState(LogState.Off);
        }

        /// <summary>
        /// When the store fails to open the log, the state becomes Error, raised so that the store
        /// can clean up, and the failure goes on to the caller.
        /// </summary>
        private void Open(LogState state)
        {
            try
            {
                SetState(state);
            }
            catch
            {
                SetState(LogState.Error);
                throw;
            }
        }

        private void SetState(LogState state)
        {
            State = state;
            if (StateChanged != null)
                StateChanged(this, state);
        }

        /// <summary>
        /// Takes an object parsed from the link the log follows.
        /// </summary>
        protected abstract void OnObjectParsed(object sender, object o);

        public abstract void Dispose();
    }
}
