namespace Calrinix.Video.SupportingClasses
{
    /// <summary>
    /// What to do when a call starts; the values are those of RuleForRecording.
    /// </summary>
    public enum ActionForCall
    {
        StartAudioRecording = 0,
        StartAudioVideoRecording = 1,
        AskMe = 2,
        DoNothing = 3
    }
}
