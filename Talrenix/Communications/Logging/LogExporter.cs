using System;
using System.Windows.Forms;

namespace Talrenix.Communications.Logging
{
    /// <summary>
    /// Base of an export of a log into a file at path. The export runs on a worker thread; its
    /// events are raised on the thread of the control given (the dialog that shows the progress).
    /// </summary>
    public abstract class LogExporter
    {
        /// <summary>
        /// The file being written.
        /// </summary>
        protected string path;

        /// <summary>
        /// The number of entries exported so far.
        /// </summary>
        protected int current;

        /// <summary>
        /// True while the export runs; cleared to cancel it.
        /// </summary>
        protected bool running;

        private readonly Control _control;

        protected LogExporter(string path, Control c)
        {
            this.path = path;
            _control = c;
        }

        /// <summary>
        /// Raised after each exported entry; CurrentIndex tells how many are done.
        /// </summary>
        public event EventHandler EntryParsed;

        /// <summary>
        /// Raised when the export is done. The sender is the success flag (a bool).
        /// </summary>
        public event EventHandler Finished;

        public bool IsRunning
        {
            get { return running; }
        }

        public int CurrentIndex
        {
            get { return current; }
        }

        public abstract void Start();

        public virtual void Cancel()
        {
            running = false;
        }

        protected void ThrowEntryParsedEvent()
        {
            Raise(EntryParsed, this);
        }

        protected void ThrowFinishedEvent(bool success)
        {
            Raise(Finished, success);
        }

        private void Raise(EventHandler handler, object sender)
        {
            if (handler == null)
                return;

            // Always queued to the control's thread: Mono's InvokeRequired answers false on other
            // threads too.
            if (_control != null && _control.IsHandleCreated)
                _control.BeginInvoke(handler, sender, EventArgs.Empty);
            else
                handler(sender, EventArgs.Empty);
        }
    }
}
