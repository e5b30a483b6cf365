using System;
using System.Net;
using Calrinix.Cloud.Rest;

namespace Calrinix.Transcription.Rest
{
    /// <summary>
    /// Carries one request through the asynchronous pipeline, as the cloud client's RequestState
    /// does, with the transcription client's progress sink.
    /// </summary>
    public class RequestState
    {
        public string Method { get; set; }
        public Action<ResponseContext, object> CompletionAction { get; set; }
        public WebRequest Request { get; set; }
        public IContentFormatter Formatter { get; set; }
        public IOperationProgress Progress { get; set; }
        public object Cookie { get; set; }

        internal void Complete(ResponseContext context)
        {
            if (CompletionAction != null) CompletionAction(context, Cookie);
        }
    }
}
