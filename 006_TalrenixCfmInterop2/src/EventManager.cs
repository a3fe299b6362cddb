using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace Talrenix.Cfm.Interop2
{
    /// <summary>
    /// COM-visible queue of the events ForceView reports. The client polls it with GetEventCode;
    /// the message of the event last taken is its GetLastError. While events wait, the named wait
    /// handle HandleName is set.
    /// </summary>
    [ProgId(ProgIds.Event)]
    [Guid("4b0f6d2e-3c1a-4d53-9a57-2f5e0b8c71d4")]
    [ClassInterface(ClassInterfaceType.None)]
    public class EventManager : BaseManager, IEventManager
    {
        private struct Entry
        {
            public EventCode Code;
            public int Id;
            public int Channel;
            public string Message;
        }

        private readonly Queue<Entry> _events = new Queue<Entry>();
        private readonly string _handleName;
        private readonly EventWaitHandle _handle;
        private string _lastError = string.Empty;

        public EventManager() : base(typeof(IEventManager))
        {
            _handleName = ProgIds.Event + "." + System.Diagnostics.Process.GetCurrentProcess().Id;
            _handle = new EventWaitHandle(false, EventResetMode.ManualReset, _handleName);
        }

        /// <summary>
        /// Queues an event for the client; id and channel are 0 when it concerns no channel.
        /// </summary>
        public void Add(EventCode code, int id, int channel, string message)
        {
            lock (_events)
            {
                _events.Enqueue(new Entry { Code = code, Id = id, Channel = channel, Message = message ?? string.Empty });
                _handle.Set();
            }
        }

        /// <summary>
        /// Takes the oldest event; None with id and channel 0 when the queue is empty.
        /// </summary>
        void IEventManager.GetEventCode(out EventCode code, out int id, out int channel)
        {
            lock (_events)
            {
                if (_events.Count == 0)
                {
                    code = EventCode.None;
                    id = channel = 0;
                    return;
                }
                Entry e = _events.Dequeue();
                if (_events.Count == 0)
                    _handle.Reset();
                code = e.Code;
                id = e.Id;
                channel = e.Channel;
                _lastError = e.Message;
            }
        }

        string IEventManager.GetLastError()
        {
            lock (_events)
                return _lastError;
        }

        int IEventManager.EventCount
        {
            get
            {
                lock (_events)
                    return _events.Count;
            }
        }

        string IEventManager.HandleName
        {
            get { return _handleName; }
        }

        /// <summary>
        /// Queues a HeartBeat through ForceView's UI thread, so it comes back only while ForceView
        /// answers.
        /// </summary>
        void IEventManager.TriggerHeartBeat()
        {
            MethodInvoker beat = () => Add(EventCode.HeartBeat, 0, 0, string.Empty);
            if (Control.InvokeRequired)
                Control.BeginInvoke(beat);
            else
                beat();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _handle.Close();
            base.Dispose(disposing);
        }
    }
}
