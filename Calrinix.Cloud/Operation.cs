/*
 * Maps call directions to their wire strings and gives operations a network-aware way of
 * rethrowing. When End finds a stored error, Operation<T> turns some transport failures of a
 * WebException into a CloudException with a localized message and the original as inner exception.
 * Every other error, including HTTP status errors, is rethrown unchanged.
 */
using System;
using System.Net;

namespace Calrinix.Cloud
{
    static class CallDirectionExt
    {
        /// <summary>
        /// Unknown, and any value outside the enum, gives "unk".
        /// </summary>
        public static string GetString(this CallDirection c)
        {
            switch (c)
            {
                case CallDirection.In:
                    return "in";
                case CallDirection.Out:
                    return "out";
                default:
                    return "unk";
            }
        }
    }

    class Operation<T> : AsyncOperation<T>
    {
        // Constructors

        public Operation(AsyncCallback callback, object asyncState = null) : base(callback, asyncState) { }

        protected override void ThrowException(Exception exception)
        {
            WebException webException = exception as WebException;
            if (webException != null)
            {
                // The four connection and transfer statuses share the CommunicationFailure
                // message, and a failed DNS lookup gets ServiceUnreachable.
                switch (webException.Status)
                {
                    case WebExceptionStatus.ConnectFailure:
                    case WebExceptionStatus.ReceiveFailure:
                    case WebExceptionStatus.SendFailure:
                    case WebExceptionStatus.ConnectionClosed:
                        throw new CloudException(Properties.Resources.CommunicationFailure, exception);
                    case WebExceptionStatus.NameResolutionFailure:
                        throw new CloudException(Properties.Resources.ServiceUnreachable, exception);
                }
            }

            // Reached for non-web exceptions and for unmapped statuses such as ProtocolError.
            throw exception;
        }
    }
}
