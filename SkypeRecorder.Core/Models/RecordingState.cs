namespace SkypeRecorder.Core.Models
{
    /// <summary>
    /// The recorder's four states; the screens name each by one of its aliases.
    /// </summary>
    public enum RecordingState
    {
        /// <summary>The recorder is not set up: nothing can be started.</summary>
        NotStarted = 0,
        Idle = 0,
        None = 0,
        /// <summary>Ready to record, waiting for a call or a start.</summary>
        WaitingStartEvent = 1,
        Ready = 1,
        Calling = 1,
        Recording = 2,
        Active = 2,
        Paused = 3,
        Pause = 3
    }
}
