namespace SkypeRecorder.Core.SkypeAPI
{
    /// <summary>
    /// A contact's presence, in the order of SKYPE4COMLib.TOnlineStatus.
    /// </summary>
    public enum OnlineStatus
    {
        Unknown = -1,
        Offline,
        Online,
        Away,
        NotAvailable,
        DoNotDisturb,
        SkypeOut,
        SkypeMe
    }
}
