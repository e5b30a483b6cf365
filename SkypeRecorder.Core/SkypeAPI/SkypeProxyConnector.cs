/*
 * Watches the enabled call apps once a second and turns what they append to their own call logs
 * into call start and end events. Each poll finds which apps have a running process. For apps
 * whose log folder exists, it reads only the bytes added to each *.log file since the last poll
 * and hands that text to ProcessLogText. ProcessLogText keeps open calls keyed by app name and
 * call id, and attaches partlists and conversations to them. Calls of an app that is no longer
 * running are ended as well. Events are raised outside _lock and go to Invoker's thread when it
 * needs that.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Xml.Linq;
using Calrinix.Cloud;
using SkypeRecorder.Core.Data;
using SkypeRecorder.Core.SkypeAPI.SerializeTypes;
using SkypeRecorder.Core.WinAPI;
using SKYPE4COMLib;

namespace SkypeRecorder.Core.SkypeAPI
{
    /// <summary>
    /// A call of a call app: its direction and its participants, by id with their names.
    /// </summary>
    public class CallEventArgs : EventArgs
    {
        public CallEventArgs(string source, string callId, CallDirection callType, string myAccount, Dictionary<string, string> participants)
        {
            Source = source;
            CallId = callId;
            CallType = callType;
            MyAccount = myAccount;
            Participants = participants;
        }

        /// <summary>The call app.</summary>
        public string Source { get; }
        public string CallId { get; }
        public CallDirection CallType { get; }
        /// <summary>The account the call app is signed in with.</summary>
        public string MyAccount { get; }
        /// <summary>
        /// ArgsOf fills this with ids reduced by HistoryDataSet.ExtractContactId as keys;
        /// SendStartMessage sends one message to each key.
        /// </summary>
        public Dictionary<string, string> Participants { get; }

        /// <summary>The participants' names, joined.</summary>
        public string ParticipantNames => string.Join(", ", Participants.Values);
    }

    /// <summary>
    /// A call whose rule asks the user what to do; the answer is written back into Action.
    /// </summary>
    public class SkypeCallEventArgs : EventArgs
    {
        public SkypeCallEventArgs(CallEventArgs call)
        {
            Call = call;
        }

        public CallEventArgs Call { get; }
        /// <summary>
        /// Starts as DoNothing, so a handler that writes nothing leaves the call alone.
        /// </summary>
        public RuleForRecording Action { get; set; } = RuleForRecording.DoNothing;
    }

    /// <summary>
    /// The connector to the supported call apps: it finds their processes, and reads when their
    /// calls start and end, their direction and participants, from the apps' own call logs.
    /// </summary>
    public class SkypeProxyConnector
    {
        private const string SkypeProgId = "Skype4COM.Skype";
        /// <summary>
        /// The static constructor makes this run on first use of the type, and its constructor
        /// starts the timer, so polling begins as soon as the class is touched.
        /// </summary>
        private static readonly SkypeProxyConnector Instance = new SkypeProxyConnector();

        /// <summary>
        /// Guards _calls and _runningApps, which the timer thread writes while properties are read
        /// from other threads.
        /// </summary>
        private readonly object _lock = new object();
        /// <summary>
        /// Bytes already consumed for each log file, by full path, so that each poll reads only the
        /// tail the app appended.
        /// </summary>
        private readonly Dictionary<string, long> _readLengths = new Dictionary<string, long>();
        /// <summary>
        /// Log folders seen since their app was last found running; a folder missing here is
        /// treated as new and its existing files are skipped to their end.
        /// </summary>
        private readonly HashSet<string> _primedFolders = new HashSet<string>();
        /// <summary>
        /// Open calls keyed "source/callId", e.g. "AppA/123", so equal call ids from two apps stay
        /// apart.
        /// </summary>
        private readonly Dictionary<string, ActiveCall> _calls = new Dictionary<string, ActiveCall>();
        /// <summary>
        /// Kept in a field: an unreferenced System.Threading.Timer can be garbage-collected and
        /// stop firing.
        /// </summary>
        private readonly System.Threading.Timer _timer;
        /// <summary>
        /// Poll replaces the whole list under the lock instead of changing it, so readers always
        /// see one poll's result.
        /// </summary>
        private List<CallApp> _runningApps = new List<CallApp>();
        /// <summary>
        /// Created on the first SendStartMessage and reused after that.
        /// </summary>
        private ISkype _skype;

        private sealed class CallApp
        {
            public string Name;
            public string ProcessName;
            public string LogFolder;
        }

        private sealed class ActiveCall
        {
            public AggregatedCall Call;
            public CallEventArgs Args;
        }

        /// <summary>
        /// Hooks the contact-list event once for the whole process, before the instance is first
        /// used.
        /// </summary>
        static SkypeProxyConnector()
        {
            XmlContact.NewContactListReceived += ContactListReceived;
        }

        private SkypeProxyConnector()
        {
            // The first poll comes after one second and then one every second, on thread-pool
            // threads.
            _timer = new System.Threading.Timer(_ => Poll(), null, 1000, 1000);
        }

        public static SkypeProxyConnector GetInstance() => Instance;

        /// <summary>The window the connector's events are raised on.</summary>
        public ISynchronizeInvoke Invoker { get; set; }

        public event ThreadExceptionEventHandler ThreadException;

        /// <summary>Raised when a call starts in a supported app.</summary>
        public event EventHandler<CallEventArgs> CallStarted;

        public event EventHandler<CallEventArgs> CallFinished;

        public string CurrentSkypeState
        {
            get
            {
                lock (_lock)
                {
                    var call = _calls.Values.FirstOrDefault();
                    if (call != null)
                        return call.Args.Source + ": call with " + call.Args.ParticipantNames;
                    // Distinct lists a name once even when several entries share it.
                    if (_runningApps.Count > 0)
                        return "Connected to " + string.Join(", ", _runningApps.Select(a => a.Name).Distinct()) + " and waiting for a call";
                    return "No supported call application is running";
                }
            }
        }

        public bool InACall { get { lock (_lock) return _calls.Count > 0; } }

        public bool IsSkypeProcessRunning { get { lock (_lock) return _runningApps.Count > 0; } }

        /// <summary>Whether a running call app's call log can be read.</summary>
        public bool IsSkypeAttached { get { lock (_lock) return _runningApps.Any(a => a.LogFolder != null && Directory.Exists(a.LogFolder)); } }

        #region Call apps

        /// <summary>
        /// The supported apps that are switched on, with their process names and, for those whose
        /// call log is read, the log folder that JsonSettings names.
        /// </summary>
        private static IEnumerable<CallApp> EnabledApps()
        {
            var js = JsonSettings.GetInstance();
            var settings = LocalSettings.Default;
            if (settings.IsSupportedSkype)
            {
                // In this branch an app is listed only when its JSON analyser is on, and then it
                // always has a log folder.
                if (js.SkypeForDesktopUseJsonAnalyser)
                    yield return App(js.SkypeForDesktopAppName, js.SkypeForDesktopProcName,
                        ProfileFolder(js.SkypeForDesktopAppProfilePath1, js.SkypeForDesktopAppProfilePath2, js.SkypeForDesktopAppProfileDirPattern, js.SkypeForDesktopJsonAnalyserDirMonitoring));
                if (js.SkypeFromStoreUseJsonAnalyser)
                    yield return App(js.SkypeFromStoreAppName, js.SkypeFromStoreProcName,
                        ProfileFolder(js.SkypeFromStoreAppProfilePath1, js.SkypeFromStoreAppProfilePath2, js.SkypeFromStoreAppProfileDirPattern, js.SkypeFromStoreJsonAnalyserDirMonitoring));
            }
            if (settings.IsSupportedMsTeams)
            {
                // The first entry gets a log folder only with its log analyser on; the second is
                // watched only by process.
                yield return App(js.ModernTeamsAppName, js.ModernTeamsProcName, js.ModernTeamsUseLogJsonAnalyser
                    ? ProfileFolder(js.ModernTeamsAppProfilePath1, js.ModernTeamsAppProfilePath2, js.ModernTeamsAppProfileDirPattern, js.ModernTeamsLogJsonProfileDir)
                    : null);
                yield return App(js.ModernTeamsWin11AppName, js.ModernTeamsWin11ProcName, null);
            }
            // These apps have no log folder, so Poll never reads calls for them; they only count
            // as running apps.
            if (settings.IsSupportedZoom) yield return App(js.ZoomAppName, js.ZoomProcName, null);
            if (settings.IsSupportedRainbow) yield return App(js.RainbowAppName, js.RainbowProcName, null);
            if (settings.IsSupportedDiscord) yield return App(js.DiscordAppName, js.DiscordProcName, null);
            if (settings.IsSupportedViber) yield return App(js.ViberAppName, js.ViberProcName, null);
            if (settings.IsSupportedTelegram) yield return App(js.TelegramAppName, js.TelegramProcName, null);
            if (settings.IsSupportedWhatsApp) yield return App(js.WhatsAppAppName, js.WhatsAppProcName, null);
        }

        private static CallApp App(string name, string processName, string logFolder) => new CallApp { Name = name, ProcessName = processName, LogFolder = logFolder };

        /// <summary>
        /// The folder root\sub\pattern\rest, with %VARIABLE%s expanded (on this machine
        /// %APPDATA% and %LOCALAPPDATA% are the per-user folders) and a pattern with wildcards
        /// taken as the first folder that fits; null when nothing fits.
        /// </summary>
        public static string ProfileFolder(string root, string sub, string pattern, string rest)
        {
            // Expand turns null into empty, and Path.Combine skips empty parts. Example: root
            // "%LOCALAPPDATA%", sub "Apps", pattern "Prof*", rest "logs" gives the first matching
            // folder under LocalAppData\Apps, followed by \logs.
            string parent = Path.Combine(Expand(root), Expand(sub));
            string folder;
            // A pattern without wildcards is used literally even if that folder doesn't exist;
            // Poll checks Directory.Exists before reading.
            if (pattern.IndexOfAny(new[] { '*', '?' }) < 0)
                folder = Path.Combine(parent, pattern);
            else
                folder = Directory.Exists(parent) ? Directory.GetDirectories(parent, pattern).OrderBy(d => d, StringComparer.Ordinal).FirstOrDefault() : null;
            return folder == null ? null : Path.Combine(folder, Expand(rest));
        }

        private static string Expand(string path)
        {
            // These two are replaced through GetFolderPath first, so they resolve even when the
            // environment lacks them. ExpandEnvironmentVariables leaves any other unknown %NAME%
            // as typed.
            path = (path ?? string.Empty)
                .Replace("%APPDATA%", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData))
                .Replace("%LOCALAPPDATA%", Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData));
            // Backslashes in settings become the platform separator, so Windows-style paths also
            // work where the separator is '/'.
            return Environment.ExpandEnvironmentVariables(path).Replace('\\', Path.DirectorySeparatorChar);
        }

        #endregion

        #region Call logs

        /// <summary>
        /// Any exception is reported through ThreadException, and the next tick polls again.
        /// </summary>
        private void Poll()
        {
            try
            {
                // Process lookups run before the lock is taken, so readers of the properties wait
                // only for the list swap.
                var running = EnabledApps().Where(a => ProcessMonitor.GetProcessInformationByName(a.ProcessName, false).Count > 0).ToList();
                lock (_lock)
                    _runningApps = running;
                // The log of an app that is off or not running is read from its end when it comes back.
                _primedFolders.IntersectWith(running.Select(a => a.LogFolder));
                // Existence is checked on every poll, so a folder created after its app starts is
                // primed on the first poll that finds it.
                foreach (var app in running.Where(a => a.LogFolder != null && Directory.Exists(a.LogFolder)))
                    ReadLogFolder(app);
                // Runs after the logs are read, so a call whose end record was written before the
                // app stopped is ended by that record first.
                EndCallsOfStoppedApps(running);
            }
            catch (Exception ex)
            {
                Raise(ThreadException, new ThreadExceptionEventArgs(ex));
            }
        }

        /// <summary>
        /// Reads what the app appended to its logs since the last read. The logs there were when
        /// the folder was first looked at are read from their end: what they held tells of calls
        /// gone by.
        /// </summary>
        private void ReadLogFolder(CallApp app)
        {
            // Add is true only on the first look. That pass records current lengths and reads
            // nothing, so old history raises no events. A file created later has no entry, so it
            // is read from byte 0.
            bool firstLook = _primedFolders.Add(app.LogFolder);
            foreach (var file in Directory.EnumerateFiles(app.LogFolder, "*.log", SearchOption.AllDirectories))
            {
                if (firstLook)
                    _readLengths[file] = new FileInfo(file).Length;
                else
                    ReadNewRecords(app.Name, file);
            }
        }

        private void ReadNewRecords(string source, string file)
        {
            // The length is sampled once, and only bytes up to it are read; anything appended
            // during the read waits for the next poll.
            long length = new FileInfo(file).Length;
            _readLengths.TryGetValue(file, out long read);
            // A file shorter than what was read has been truncated or replaced, so it is read from
            // the start. Example: read 5000, length 1200 gives read 0 and all 1200 bytes.
            if (length < read) read = 0;
            if (length == read) return;
            byte[] bytes;
            // The sharing flags let the app keep writing, rotating or deleting the log while it is
            // open here.
            using (var stream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
            {
                stream.Seek(read, SeekOrigin.Begin);
                bytes = new byte[length - read];
                int offset = 0, n;
                // Read may return fewer bytes than asked for, so this loops until the buffer is
                // full or the stream ends.
                while (offset < bytes.Length && (n = stream.Read(bytes, offset, bytes.Length - offset)) > 0)
                    offset += n;
            }
            // The length is stored before parsing, so text whose processing throws is not read
            // again on the next poll.
            _readLengths[file] = length;
            ProcessLogText(source, Serialize.GetLogMessageForEncoding(new MemoryStream(bytes), System.Text.Encoding.UTF8));
        }

        /// <summary>
        /// Takes the call records, partlists and conversations out of a piece of the app's log: a
        /// call record without an end starts a call, one with an end ends it.
        /// </summary>
        public void ProcessLogText(string source, string message)
        {
            // Events are gathered here and raised only after the lock is released, so handlers
            // never run while _lock is held.
            var started = new List<CallEventArgs>();
            var finished = new List<CallEventArgs>();
            lock (_lock)
            {
                foreach (var record in JsonCall.ExtractRawCallLogFromString(message).Select(r => r.Value).Where(c => !string.IsNullOrEmpty(c.CallId)))
                {
                    string key = source + "/" + record.CallId;
                    // Marks the participant whose Id equals UserParticipantId as the own account;
                    // a missing list counts as empty.
                    foreach (var participant in record.ParticipantList ?? new List<JsonParticipant>())
                        participant.IsMyAccount = participant.Id == record.UserParticipantId;
                    if (!_calls.TryGetValue(key, out var active))
                    {
                        // An end record for a call never seen open, such as one started before the
                        // first look, is dropped, so no CallFinished comes without a CallStarted.
                        if (record.EndTime.HasValue) continue;
                        // Args are built from the first record only; later records don't change
                        // them.
                        active = new ActiveCall { Call = new AggregatedCall(record.CallId, source) };
                        active.Call.JsonCallList.Add(record);
                        active.Args = ArgsOf(active.Call, record);
                        _calls[key] = active;
                        started.Add(active.Args);
                    }
                    else
                    {
                        // Every later record joins the aggregate, and the finishing args are
                        // rebuilt from the whole call and the end record.
                        active.Call.JsonCallList.Add(record);
                        if (!record.EndTime.HasValue) continue;
                        _calls.Remove(key);
                        finished.Add(ArgsOf(active.Call, record));
                    }
                }
                // All partlists in this piece go to one open call of the same app; with none open
                // they are dropped.
                var latest = _calls.Values.LastOrDefault(c => c.Call.Source == source);
                foreach (var partList in XmlContact.ExtractRawPartListFromString(message, source))
                {
                    if (latest == null) continue;
                    // A root "type" of "ended" goes to the ended list; any other value, or none,
                    // goes to the started list.
                    string type = XDocument.Parse(partList.Key).Root?.Attribute("type")?.Value;
                    (type == "ended" ? latest.Call.RawXmlEndedPartList : latest.Call.RawXmlStartedPartList).Add(partList.Key);
                }
                foreach (var conversation in JsonConversation.ExtractRawConversationLogFromString(message).Select(c => c.Value))
                {
                    // Conversations are matched by ThreadId against open calls of every app; an
                    // unmatched conversation is dropped.
                    var call = _calls.Values.FirstOrDefault(c => c.Call.JsonCallList.Any(j => j.ThreadId != null && j.ThreadId == conversation.ConversationId));
                    call?.Call.JsonConversationList.Add(conversation);
                }
            }
            // Starts are raised before finishes. A call whose start and end records arrive in the
            // same piece raises both events, in that order.
            foreach (var args in started)
                Raise(CallStarted, args);
            foreach (var args in finished)
                Raise(CallFinished, args);
        }

        private static CallEventArgs ArgsOf(AggregatedCall call, JsonCall record)
        {
            // The direction is compared case-insensitively; any other value becomes Unknown.
            var direction = string.Equals(record.CallDirection, "outgoing", StringComparison.OrdinalIgnoreCase) ? CallDirection.Out
                : string.Equals(record.CallDirection, "incoming", StringComparison.OrdinalIgnoreCase) ? CallDirection.In : CallDirection.Unknown;
            // Participant keys and MyAccount are both reduced through
            // HistoryDataSet.ExtractContactId, so they can be compared.
            var participants = call.GetParticipantList(record.UserParticipantId ?? string.Empty)
                .ToDictionary(p => HistoryDataSet.ExtractContactId(p.Key), p => p.Value);
            return new CallEventArgs(call.Source, call.CallId, direction, HistoryDataSet.ExtractContactId(record.UserParticipantId), participants);
        }

        /// <summary>A call app that stops ends its calls.</summary>
        private void EndCallsOfStoppedApps(List<CallApp> running)
        {
            List<CallEventArgs> finished;
            lock (_lock)
            {
                // Apps are matched by Name, so a call stays open while any running entry carries
                // its source name.
                var stopped = _calls.Where(c => running.All(a => a.Name != c.Value.Call.Source)).ToList();
                foreach (var call in stopped)
                    _calls.Remove(call.Key);
                // With no end record available, the args made when the call started are reused.
                finished = stopped.Select(c => c.Value.Args).ToList();
            }
            foreach (var args in finished)
                Raise(CallFinished, args);
        }

        /// <summary>Keeps the contacts that calls show, for the contacts' own rules.</summary>
        private static void ContactListReceived(object sender, XmlContact.ContactListEventArgs e)
        {
            var contacts = HistoryDataSet.GetInstance().SkypeContactList;
            // The lock on the table itself makes the duplicate check and the add one step for this
            // handler.
            lock (contacts)
            {
                foreach (var contact in e.ContactList)
                {
                    string id = contact.GetId();
                    // Skips empty ids and rows that already exist for the same id and source; the
                    // same id from another app gets its own row.
                    if (string.IsNullOrEmpty(id) || contacts.Any(r => r.Identity == id && r.Source == contact.Source)) continue;
                    var row = contacts.NewSkypeContactListRow();
                    row.Identity = id;
                    row.FullName = contact.GetDisplayName();
                    row.Source = contact.Source;
                    contacts.AddSkypeContactListRow(row);
                }
            }
        }

        #endregion

        #region Chat message

        /// <summary>
        /// With SendStartMessageForSkypeCall set, sends StartMessageForSkypeCall to the call's
        /// participants through the call app's API.
        /// </summary>
        public void SendStartMessage(CallEventArgs call)
        {
            var settings = LocalSettings.Default;
            if (!settings.SendStartMessageForSkypeCall || string.IsNullOrEmpty(settings.StartMessageForSkypeCall)) return;
            try
            {
                // When CreateSkype returns null, _skype stays null, so creation is tried again on
                // the next send.
                var skype = _skype ?? (_skype = CreateSkype());
                if (skype == null) return;
                foreach (var participant in call.Participants.Keys)
                    skype.SendMessage(participant, settings.StartMessageForSkypeCall);
            }
            catch (Exception ex)
            {
                // Failures, including the COM calls, are reported through ThreadException instead
                // of being thrown.
                Raise(ThreadException, new ThreadExceptionEventArgs(ex));
            }
        }

        /// <summary>
        /// The call app's API object: the registered COM class, or where there is no COM, the
        /// program's own class that carries its ProgId.
        /// </summary>
        private static ISkype CreateSkype()
        {
            Type type;
            try
            {
                // GetTypeFromProgID returns null when the ProgId is not registered.
                type = Type.GetTypeFromProgID(SkypeProgId);
            }
            catch (NotImplementedException)
            {
                // Mono has no COM to ask.
                type = null;
            }
            // Falls back to the first class in this assembly that implements ISkype, isn't an
            // interface and has a ProgIdAttribute equal to SkypeProgId.
            type = type ?? typeof(SkypeProxyConnector).Assembly.GetTypes().FirstOrDefault(t =>
                           typeof(ISkype).IsAssignableFrom(t) && !t.IsInterface && t.GetCustomAttribute<ProgIdAttribute>()?.Value == SkypeProgId);
            // Activator.CreateInstance needs a public parameterless constructor.
            return type == null ? null : (ISkype)Activator.CreateInstance(type);
        }

        #endregion

        /// <summary>
        /// With an Invoker that needs it, BeginInvoke queues the handler on that thread and returns
        /// at once. Otherwise the handler runs on the calling thread: the timer thread, or the
        /// caller of ProcessLogText.
        /// </summary>
        private void Raise<T>(EventHandler<T> handler, T args) where T : EventArgs
        {
            if (handler == null) return;
            var invoker = Invoker;
            if (invoker != null && invoker.InvokeRequired)
                invoker.BeginInvoke(handler, new object[] { this, args });
            else
                handler(this, args);
        }

        /// <summary>
        /// Same marshalling as the generic overload, for the ThreadException delegate type.
        /// </summary>
        private void Raise(ThreadExceptionEventHandler handler, ThreadExceptionEventArgs args)
        {
            if (handler == null) return;
            var invoker = Invoker;
            if (invoker != null && invoker.InvokeRequired)
                invoker.BeginInvoke(handler, new object[] { this, args });
            else
                handler(this, args);
        }
    }
}
