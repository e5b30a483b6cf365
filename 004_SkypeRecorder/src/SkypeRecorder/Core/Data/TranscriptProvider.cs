using System;

namespace SkypeRecorder.Core.Data
{
    /// <summary>What the transcript provider is doing.</summary>
    public enum TranscriptOperationType
    {
        None,
        Uploading,
        Downloading
    }

    /// <summary>
    /// Orders transcripts of records from the transcription service and fetches them.
    /// </summary>
    public class TranscriptProvider
    {
        public class TranscriptOperationProgressEventArgs : Encoding.TranscriptProvider.TranscriptOperationProgressEventArgs
        {
            public TranscriptOperationProgressEventArgs(TranscriptOperationType operationType, string operation, int progress)
                : base(operationType, operation, progress)
            {
            }
        }

        public event EventHandler<TranscriptOperationProgressEventArgs> TranscriptOperationProgress;

        public TranscriptOperationType State { get; private set; } = TranscriptOperationType.None;

        public void BeginDelete(string scribieId)
        {
            throw new NotImplementedException("Transcription comes with issue 9.");
        }

        public void BeginDownload(string scribieId)
        {
            throw new NotImplementedException("Transcription comes with issue 9.");
        }

        public void BeginRefreshItems()
        {
            throw new NotImplementedException("Transcription comes with issue 9.");
        }
    }
}
