using System;

namespace Talrenix.Utilities
{
    /// <summary>
    /// Counts, across threads, the users of a resource that are still inside it: each Enter is
    /// matched by one Exit. After Dispose no user counts any more.
    /// </summary>
    public class ResourceCounter : IDisposable
    {
        private readonly object _lock = new object();
        private int _count;
        private bool _disposed;

        public void Enter()
        {
            lock (_lock)
            {
                if (!_disposed)
                    _count++;
            }
        }

        /// <summary>
        /// An Exit without a matching Enter (or after Dispose) changes nothing.
        /// </summary>
        public void Exit()
        {
            lock (_lock)
            {
                if (_count > 0)
                    _count--;
            }
        }

        public void Dispose()
        {
            lock (_lock)
            {
                _disposed = true;
                _count = 0;
            }
        }
    }
}
