namespace SkypeRecorder.Core
{
    /// <summary>
    /// What to do with a call. The first four values are those of ActionForCall on the options
    /// pages; names on one value are aliases the screens use.
    /// </summary>
    public enum RuleForRecording
    {
        /// <summary>A contact's own rule that defers to the default action.</summary>
        UseDefault = -1,
        RecordEverything = 0,
        VideoAndVoice = 1,
        ExceptCalls = 1,
        AskMe = 2,
        DoNothing = 3,
        VideoOnly = 4,
        Chats = 4
    }
}
