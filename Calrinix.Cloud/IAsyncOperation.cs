/*
 * Lets completion handlers set a typed result and complete an operation without knowing its class.
 */
using System;

namespace Calrinix.Cloud
{
    public interface IAsyncOperation<T> : IAsyncResult
    {
        void SetResult(T result);
        bool Complete(Exception exception);
        bool Complete(Exception exception, bool completedSynchronously);
        T End(IAsyncResult result);
    }
}
