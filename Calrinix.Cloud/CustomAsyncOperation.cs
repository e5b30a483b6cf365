using System;
using System.Threading;

namespace Calrinix.Cloud
{
    /// <summary>
    /// Minimal IAsyncResult for the begin/end pattern: state moves once from pending to completed,
    /// and the wait handle is created only when someone asks for it.
    /// </summary>
    public class CustomAsyncOperation : IAsyncResult
    {
        private readonly object _asyncState;
        protected ManualResetEvent _waitHandle;
        private readonly AsyncCallback _callback;
        protected Exception _exception = null;

        #region AsyncResult description

        /// <summary>
        /// Completion state is kept as an int so it can be swapped atomically with
        /// Interlocked.Exchange.
        /// </summary>
        private const int StatePending = 0;
        private const int StateCompletedSynchronously = 1;
        private const int StateCompletedAsynchronously = 2;
        int _state = StatePending;
        int _claimed;

        #endregion

        #region IAsyncResult Members

        public object AsyncState
        {
            get { return _asyncState; }
        }

        #endregion

        // Constructors

        public CustomAsyncOperation(AsyncCallback callback, object asyncState = null)
        {
            _callback = callback;
            _asyncState = asyncState;
        }

        #region IAsyncResult Members

        public WaitHandle AsyncWaitHandle
        {
            get
            {
                // Lazy creation: the event starts signalled if the operation already finished, so
                // a late waiter never blocks.
                if (_waitHandle == null)
                {
                    bool done = IsCompleted;
                    var mre = new ManualResetEvent(done);

                    // Two threads may race here; the loser closes its own event and uses the one
                    // already stored.
                    if (Interlocked.CompareExchange(ref _waitHandle, mre, null) != null)
                    {
                        mre.Close();
                    }
                    else
                    {
                        // Completion may have happened between reading IsCompleted and publishing
                        // the handle, and Complete would not have seen it, so signal it here.
                        if (!done && IsCompleted)
                            _waitHandle.Set();
                    }
                }

                return _waitHandle;
            }
        }

        public bool CompletedSynchronously
        {
            get { return Thread.VolatileRead(ref _state) == StateCompletedSynchronously; }
        }

        public bool IsCompleted
        {
            get { return Thread.VolatileRead(ref _state) != StatePending; }
        }

        #endregion

        /// <summary>
        /// Shorthand for an asynchronous completion.
        /// </summary>
        public bool Complete(Exception exception)
        {
            return Complete(exception, false);
        }

        public bool Complete(Exception exception, bool completedSynchronously)
        {
            bool result = false;
            // Only the first call wins; later calls return false and change nothing, so the
            // exception, the event and the callback are set at most once. The exception is stored
            // before the state flips, so an End that sees the operation completed also sees it.
            if (Interlocked.Exchange(ref _claimed, 1) == 0)
            {
                _exception = exception;
                Interlocked.Exchange(ref _state, completedSynchronously ? StateCompletedSynchronously : StateCompletedAsynchronously);
                // A handle made after the flip is born signalled, and End may have closed and
                // dropped it already.
                var waitHandle = _waitHandle;
                if (waitHandle != null) try { waitHandle.Set(); } catch (ObjectDisposedException) { }
                // The callback runs on the completing thread after the handle is set, so it may
                // call End without blocking.
                if (_callback != null) _callback(this);
                result = true;
            }
            return result;
        }
    }
}
