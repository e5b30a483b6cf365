namespace SkypeRecorder.Core.SkypeAPI.SerializeTypes
{
    /// <summary>
    /// The meetingType of a Teams calendar entry; the names are the strings the log holds.
    /// </summary>
    public enum MeetingType
    {
        Unknown = 0,
        Scheduled,
        Recurring,
        MeetNow,
        Broadcast
    }
}
