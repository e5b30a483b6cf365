using System;
using SkypeRecorder.Core.Data;

namespace SkypeRecorder.Core.Encoding.TranscriptProvider
{
    /// <summary>
    /// A step of a transcript upload or download: what runs and how far it is, in percent.
    /// </summary>
    public class TranscriptOperationProgressEventArgs : EventArgs
    {
        public TranscriptOperationProgressEventArgs(TranscriptOperationType operationType, string operation, int progress)
        {
            OperationType = operationType;
            Operation = operation;
            Progress = progress;
        }

        public TranscriptOperationType OperationType { get; }
        public string Operation { get; }
        public int Progress { get; }
    }
}
