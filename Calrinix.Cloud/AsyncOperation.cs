/*
 * Adds a typed result to CustomAsyncOperation's one-time completion. The producer stores the value
 * with SetResult and then calls Complete, which signals any waiter and runs the callback. End
 * blocks until that point, then either throws the stored exception through the overridable
 * ThrowException or returns the value.
 */
using System;

namespace Calrinix.Cloud
{
    public class AsyncOperation<T> : CustomAsyncOperation, IAsyncOperation<T>
    {
        private T _result;

        // Constructors

        public AsyncOperation(AsyncCallback callback, object asyncState = null) : base(callback, asyncState) { }

        #region Backend API Wrappers

        public T End(IAsyncResult result)
        {
            // End acts on the passed result, not on this instance; anything that is not an
            // AsyncOperation<T> of the same T is rejected.
            AsyncOperation<T> r = result as AsyncOperation<T>;
            if (r == null) throw new ArgumentException();

            // Wait until operation has completed 
            if (!r.IsCompleted)
            {
                r.AsyncWaitHandle.WaitOne();
                r.AsyncWaitHandle.Close();
                r._waitHandle = null;  // Allow early GC
            }

            // Operation is done: if an exception occured, throw it 
            if (r._exception != null) ThrowException(r._exception);
            return r._result;
        }

        /// <summary>
        /// Call this before Complete, because End reads the value as soon as its wait ends. Nothing
        /// guards later calls, so they still overwrite the value.
        /// </summary>
        public void SetResult(T result)
        {
            _result = result;
        }

        protected virtual void ThrowException(Exception exception)
        {
            throw exception;
        }

        #endregion
    }
}
