/*
 * Carries one request's method, body formatter, progress callback and completion handler. It also
 * holds an opaque Cookie, which Complete hands back to the handler together with the response.
 */
using System;
using System.Net;

namespace Calrinix.Cloud.Rest
{
    public class RequestState
    {
        public string Method { get; set; }
        public Action<ResponseContext, object> CompletionAction { get; set; }
        public WebRequest Request { get; set; }
        public IContentFormatter Formatter { get; set; }
        public Action<long> Progress { get; set; }
        public object Cookie { get; set; }

        internal void Complete(ResponseContext context)
        {
            if (CompletionAction != null) CompletionAction(context, Cookie);
        }
    }
}
