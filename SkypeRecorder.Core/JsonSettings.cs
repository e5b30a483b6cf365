/*
 * Holds the program's tunable settings as a single shared object that Newtonsoft.Json reads from
 * and writes to a JsonSettings.json file in LocalSettings.AppDataFolder. GetInstance loads the
 * file once under a lock and caches the result. If the file is absent or cannot be parsed, it
 * creates an object with the property defaults and writes it to disk. UpdateSettingsIfNeeded
 * accepts a candidate JSON text and replaces the file only when that text carries a higher version
 * number. It then calls ReInitialise, which drops the cache, loads the file again and raises the
 * static Changed event.
 */
using System;
using Newtonsoft.Json;
using System.IO;

namespace SkypeRecorder.Core
{
    /// <summary>
    /// Each property pairs a fixed JSON key with a default from its initializer. When a file omits
    /// a key, deserialization leaves that initializer's value in place, so an older or partial file
    /// still yields a complete object.
    /// </summary>
    public class JsonSettings
    {
        /// <summary>
        /// Cached object shared by every caller. It stays null until the first GetInstance call,
        /// and ReInitialise sets it back to null.
        /// </summary>
        private static JsonSettings _instance;
        /// <summary>
        /// Guards both the check-and-load in GetInstance and the clearing in ReInitialise, so two
        /// threads never load or replace the cache at the same time.
        /// </summary>
        private static readonly object GetInstanceLock = new object();

        /// <summary>
        /// Static, so subscribers need no instance. ReInitialise raises it with a null sender after
        /// the new object is already cached, so a handler that calls GetInstance sees the reloaded
        /// values.
        /// </summary>
        public static event EventHandler Changed;

        [JsonProperty("jsonSettingsVersion")]
        public string JsonSettingsVersion { get; set; } = "1.0.0.0";
        
        /// <summary>
        /// The key in the file is the JsonProperty name, not the C# property name, so renaming a
        /// property does not break existing files, but changing the attribute text does.
        /// </summary>
        [JsonProperty("processMonitorMinToUpdate")]
        public int ProcessMonitorMinToUpdate { get; set; } = 60;

        /// <summary>
        /// The value is a relative path and is stored unresolved. This class does not decide which
        /// directory it is resolved against.
        /// </summary>
        [JsonProperty("skypeJsonAnalyzerModelsDir")]
        public string SkypeJsonAnalyzerModelsDir { get; set; } = "..\\ai_models";

        [JsonProperty("skypeJsonAnalyzerSkypeFromStoreMarker")]
        public string SkypeJsonAnalyzerSkypeFromStoreMarker { get; set; } = "Microsoft.SkypeApp_";

        [JsonProperty("skypeForDesktopUseSkypeConnector2023")]
        public bool SkypeForDesktopUseSkypeConnector2023 { get; set; } = true;

        [JsonProperty("skypeForDesktopProcName")]
        public string SkypeForDesktopProcName { get; set; } = "Skype";

        [JsonProperty("skypeForDesktopAppName")]
        public string SkypeForDesktopAppName { get; set; } = "Skype";

        /// <summary>
        /// Path parts such as %APPDATA% are kept as literal text with the percent signs. Nothing in
        /// this class expands environment variables, and the Path1/Path2/DirPattern triples are
        /// only stored and handed out.
        /// </summary>
        [JsonProperty("skypeForDesktopAppProfilePath1")]
        public string SkypeForDesktopAppProfilePath1 { get; set; } = "%APPDATA%";

        [JsonProperty("skypeForDesktopAppProfilePath2")]
        public string SkypeForDesktopAppProfilePath2 { get; set; } = "Microsoft";

        /// <summary>
        /// A pattern may be a plain name or contain * wildcards, as in the later groups. An empty
        /// pattern, used as the default in several groups, is stored as an empty string rather than
        /// null.
        /// </summary>
        [JsonProperty("skypeForDesktopAppProfileDirPattern")]
        public string SkypeForDesktopAppProfileDirPattern { get; set; } = "Skype for Desktop";

        [JsonProperty("skypeForDesktopAppPath1")]
        public string SkypeForDesktopAppPath1 { get; set; } = "%PROGRAMFILES(x86)%";

        [JsonProperty("skypeForDesktopAppPath2")]
        public string SkypeForDesktopAppPath2 { get; set; } = "Microsoft";

        [JsonProperty("skypeForDesktopAppDirPattern")]
        public string SkypeForDesktopAppDirPattern { get; set; } = "Skype for Desktop";

        [JsonProperty("skypeForDesktopUseJsonAnalyser")]
        public bool SkypeForDesktopUseJsonAnalyser { get; set; } = true;

        [JsonProperty("skypeForDesktopJsonAnalyserDirMonitoring")]
        public string SkypeForDesktopJsonAnalyserDirMonitoring { get; set; } = "IndexedDB";

        [JsonProperty("skypeForDesktopJsonAnalyserDirProfile")]
        public string SkypeForDesktopJsonAnalyserDirProfile { get; set; } = "CS_skylib";

        [JsonProperty("skypeForDesktopCheckChildProcesses")]
        public bool SkypeForDesktopCheckChildProcesses { get; set; } = true;

        /// <summary>
        /// Array defaults are created per object by the initializer, so each newly built or
        /// deserialized object gets its own array.
        /// </summary>
        [JsonProperty("skypeForDesktopChildProcesses")]
        public string[] SkypeForDesktopChildProcesses { get; set; } = new string[] { "Skype" };

        [JsonProperty("skypeForDesktopAddMainWindowCaption")]
        public bool SkypeForDesktopAddMainWindowCaption { get; set; } = false;

        [JsonProperty("skypeForDesktopCheckSpeakerForStopRecording")]
        public bool SkypeForDesktopCheckSpeakerForStopRecording { get; set; } = false;

        /// <summary>
        /// An empty class name is the default for groups that have no specific window class set. It
        /// is a real empty string, and code reading it must handle that case.
        /// </summary>
        [JsonProperty("skypeForDesktopVideoWindowClassName")]
        public string SkypeForDesktopVideoWindowClassName { get; set; } = "";

        [JsonProperty("skypeForDesktopGetFullScreenInsteadWindow")]
        public bool SkypeForDesktopGetFullScreenInsteadWindow { get; set; } = false;

        /// <summary>
        /// This group repeats the keys of the group above with its own prefix and defaults. A value
        /// set under one prefix does not affect the other.
        /// </summary>
        [JsonProperty("skypeFromStoreUseSkypeConnector2023")]
        public bool SkypeFromStoreUseSkypeConnector2023 { get; set; } = true;

        [JsonProperty("skypeFromStoreProcName")]
        public string SkypeFromStoreProcName { get; set; } = "Skype";

        [JsonProperty("skypeFromStoreAppName")]
        public string SkypeFromStoreAppName { get; set; } = "Skype";

        [JsonProperty("skypeFromStoreAppProfilePath1")]
        public string SkypeFromStoreAppProfilePath1 { get; set; } = "%LOCALAPPDATA%";

        [JsonProperty("skypeFromStoreAppProfilePath2")]
        public string SkypeFromStoreAppProfilePath2 { get; set; } = "Packages";

        [JsonProperty("skypeFromStoreAppProfileDirPattern")]
        public string SkypeFromStoreAppProfileDirPattern { get; set; } = "Microsoft.SkypeApp*";

        [JsonProperty("skypeFromStoreAppPath1")]
        public string SkypeFromStoreAppPath1 { get; set; } = "%PROGRAMFILES%";

        [JsonProperty("skypeFromStoreAppPath2")]
        public string SkypeFromStoreAppPath2 { get; set; } = "WindowsApps";

        [JsonProperty("skypeFromStoreAppDirPattern")]
        public string SkypeFromStoreAppDirPattern { get; set; } = "";

        [JsonProperty("skypeFromStoreUseJsonAnalyser")]
        public bool SkypeFromStoreUseJsonAnalyser { get; set; } = true;

        /// <summary>
        /// Relative sub-paths here contain several levels joined with backslashes, which the JSON
        /// file stores as escaped "\\" sequences.
        /// </summary>
        [JsonProperty("skypeFromStoreJsonAnalyserDirMonitoring")]
        public string SkypeFromStoreJsonAnalyserDirMonitoring { get; set; } = "LocalCache\\Roaming\\Microsoft\\Skype for Store\\IndexedDB";

        [JsonProperty("skypeFromStoreJsonAnalyserDirProfile")]
        public string SkypeFromStoreJsonAnalyserDirProfile { get; set; } = "LocalCache\\Roaming\\Microsoft\\Skype for Store\\CS_skylib";

        [JsonProperty("skypeFromStoreCheckChildProcesses")]
        public bool SkypeFromStoreCheckChildProcesses { get; set; } = true;

        [JsonProperty("skypeFromStoreChildProcesses")]
        public string[] SkypeFromStoreChildProcesses { get; set; } = new string[] { "Skype" };

        [JsonProperty("skypeFromStoreAddMainWindowCaption")]
        public bool SkypeFromStoreAddMainWindowCaption { get; set; } = false;

        [JsonProperty("skypeFromStoreCheckSpeakerForStopRecording")]
        public bool SkypeFromStoreCheckSpeakerForStopRecording { get; set; } = false;

        [JsonProperty("skypeFromStoreVideoWindowClassName")]
        public string SkypeFromStoreVideoWindowClassName { get; set; } = "";

        [JsonProperty("skypeFromStoreGetFullScreenInsteadWindow")]
        public bool SkypeFromStoreGetFullScreenInsteadWindow { get; set; } = false;

        /// <summary>
        /// These three flags have no per-application prefix and are stored once for all groups.
        /// </summary>
        [JsonProperty("jsonAnalyserMergeRawTeamsMeetings")]
        public bool JsonAnalyserMergeRawTeamsMeetings { get; set; } = false;

        [JsonProperty("jsonAnalyserBringTeamsAppToFrontOnStart")]
        public bool JsonAnalyserBringTeamsAppToFrontOnStart { get; set; } = false;

        [JsonProperty("jsonAnalyserBringTeamsAppToFrontOnFinish")]
        public bool JsonAnalyserBringTeamsAppToFrontOnFinish { get; set; } = true;

        /// <summary>
        /// Keys and defaults follow the same per-application layout as the groups above. Each later
        /// block changes only the prefix and its values.
        /// </summary>
        [JsonProperty("modernTeamsProcName")]
        public string ModernTeamsProcName { get; set; } = "ms-teams";

        [JsonProperty("modernTeamsAppName")]
        public string ModernTeamsAppName { get; set; } = "MS Teams";

        [JsonProperty("modernTeamsAppProfilePath1")]
        public string ModernTeamsAppProfilePath1 { get; set; } = "%LOCALAPPDATA%";

        [JsonProperty("modernTeamsAppProfilePath2")]
        public string ModernTeamsAppProfilePath2 { get; set; } = "Packages";

        [JsonProperty("modernTeamsAppProfileDirPattern")]
        public string ModernTeamsAppProfileDirPattern { get; set; } = "MSTeams_*";

        [JsonProperty("modernTeamsCheckChildProcesses")]
        public bool ModernTeamsCheckChildProcesses { get; set; } = true;

        [JsonProperty("modernTeamsChildProcesses")]
        public string[] ModernTeamsChildProcesses { get; set; } = new string[] { "msedgewebview2" };

        [JsonProperty("modernTeamsAddMainWindowCaption")]
        public bool ModernTeamsAddMainWindowCaption { get; set; } = true;

        [JsonProperty("modernTeamsCheckSpeakerForStopRecording")]
        public bool ModernTeamsCheckSpeakerForStopRecording { get; set; } = true;

        [JsonProperty("modernTeamsUseBaseGetWinHandleAndWinCaption")]
        public bool ModernTeamsUseBaseGetWinHandleAndWinCaption { get; set; } = false;

        [JsonProperty("modernTeamsUseLogJsonAnalyser")]
        public bool ModernTeamsUseLogJsonAnalyser { get; set; } = true;

        [JsonProperty("modernTeamsLogJsonProfileDir")]
        public string ModernTeamsLogJsonProfileDir { get; set; } = "LocalCache\\Microsoft\\MSTeams\\EBWebView\\WV2Profile_tfw";

        [JsonProperty("modernTeamsVideoWindowClassName")]
        public string ModernTeamsVideoWindowClassName { get; set; } = "TeamsWebView";

        [JsonProperty("modernTeamsGetFullScreenInsteadWindow")]
        public bool ModernTeamsGetFullScreenInsteadWindow { get; set; } = false;

        [JsonProperty("modernTeamsWin11ProcName")]
        public string ModernTeamsWin11ProcName { get; set; } = "msteams";

        [JsonProperty("modernTeamsWin11AppName")]
        public string ModernTeamsWin11AppName { get; set; } = "MS Teams";

        [JsonProperty("modernTeamsWin11AppProfilePath1")]
        public string ModernTeamsWin11AppProfilePath1 { get; set; } = "%LOCALAPPDATA%";

        [JsonProperty("modernTeamsWin11AppProfilePath2")]
        public string ModernTeamsWin11AppProfilePath2 { get; set; } = "Packages";

        [JsonProperty("modernTeamsWin11AppProfileDirPattern")]
        public string ModernTeamsWin11AppProfileDirPattern { get; set; } = "MicrosoftTeams_*";

        [JsonProperty("modernTeamsWin11CheckChildProcesses")]
        public bool ModernTeamsWin11CheckChildProcesses { get; set; } = true;

        [JsonProperty("modernTeamsWin11ChildProcesses")]
        public string[] ModernTeamsWin11ChildProcesses { get; set; } = new string[] { "msedgewebview2" };

        [JsonProperty("modernTeamsWin11AddMainWindowCaption")]
        public bool ModernTeamsWin11AddMainWindowCaption { get; set; } = false;

        [JsonProperty("modernTeamsWin11CheckSpeakerForStopRecording")]
        public bool ModernTeamsWin11CheckSpeakerForStopRecording { get; set; } = false;

        /// <summary>
        /// The JSON key here reads "modernTeamsWin11Use…" while the C# name reads
        /// "ModernTeamsUseWin11…". Files must use the key from the attribute, and code must use the
        /// property name.
        /// </summary>
        [JsonProperty("modernTeamsWin11UseBaseGetWinHandleAndWinCaption")]
        public bool ModernTeamsUseWin11BaseGetWinHandleAndWinCaption { get; set; } = true;

        [JsonProperty("modernTeamsWin11VideoWindowClassName")]
        public string ModernTeamsWin11VideoWindowClassName { get; set; } = "TeamsWebView";

        [JsonProperty("modernTeamsWin11GetFullScreenInsteadWindow")]
        public bool ModernTeamsWin11GetFullScreenInsteadWindow { get; set; } = false;

        // Zoom
        [JsonProperty("zoomProcName")]
        public string ZoomProcName { get; set; } = "Zoom";

        [JsonProperty("zoomAppName")]
        public string ZoomAppName { get; set; } = "Zoom";

        [JsonProperty("zoomAppProfilePath1")]
        public string ZoomAppProfilePath1 { get; set; } = "%APPDATA%";

        [JsonProperty("zoomAppProfilePath2")]
        public string ZoomAppProfilePath2 { get; set; } = "Zoom";

        [JsonProperty("zoomAppProfileDirPattern")]
        public string ZoomAppProfileDirPattern { get; set; } = "";

        [JsonProperty("zoomCheckChildProcesses")]
        public bool ZoomCheckChildProcesses { get; set; } = true;

        /// <summary>
        /// An empty array default, unlike the single-name arrays of the other groups. A file may
        /// also supply an empty list, so readers should expect zero entries.
        /// </summary>
        [JsonProperty("zoomChildProcesses")]
        public string[] ZoomChildProcesses { get; set; } = new string[] { };

        [JsonProperty("zoomAddMainWindowCaption")]
        public bool ZoomAddMainWindowCaption { get; set; } = false;

        [JsonProperty("zoomCheckSpeakerForStopRecording")]
        public bool ZoomCheckSpeakerForStopRecording { get; set; } = true;

        /// <summary>
        /// Defaults to false, unlike the connector flags of the first two groups, which default to
        /// true.
        /// </summary>
        [JsonProperty("zoomUseZoomConnector1")]
        public bool ZoomUseZoomConnector1 { get; set; } = false;

        [JsonProperty("zoomVideoWindowClassName")]
        public string ZoomVideoWindowClassName { get; set; } = "VideoRenderWndClass";

        [JsonProperty("zoomGetFullScreenInsteadWindow")]
        public bool ZoomGetFullScreenInsteadWindow { get; set; } = false;

        // Rainbow
        [JsonProperty("rainbowProcName")]
        public string RainbowProcName { get; set; } = "Rainbow";

        [JsonProperty("rainbowAppName")]
        public string RainbowAppName { get; set; } = "Rainbow";

        [JsonProperty("rainbowAppProfilePath1")]
        public string RainbowAppProfilePath1 { get; set; } = "%APPDATA%";

        [JsonProperty("rainbowAppProfilePath2")]
        public string RainbowAppProfilePath2 { get; set; } = "Alcatel-Lucent Enterprise";

        [JsonProperty("rainbowAppProfileDirPattern")]
        public string RainbowAppProfileDirPattern { get; set; } = "Rainbow";

        [JsonProperty("rainbowCheckChildProcesses")]
        public bool RainbowCheckChildProcesses { get; set; } = true;

        [JsonProperty("rainbowChildProcesses")]
        public string[] RainbowChildProcesses { get; set; } = new string[] { "Rainbow" };

        [JsonProperty("rainbowAddMainWindowCaption")]
        public bool RainbowAddMainWindowCaption { get; set; } = false;

        [JsonProperty("rainbowCheckSpeakerForStopRecording")]
        public bool RainbowCheckSpeakerForStopRecording { get; set; } = false;

        [JsonProperty("rainbowVideoWindowClassName")]
        public string RainbowVideoWindowClassName { get; set; } = "";

        [JsonProperty("rainbowGetFullScreenInsteadWindow")]
        public bool RainbowGetFullScreenInsteadWindow { get; set; } = false;

        // Discord
        [JsonProperty("discordProcName")]
        public string DiscordProcName { get; set; } = "Discord";

        [JsonProperty("discordAppName")]
        public string DiscordAppName { get; set; } = "Discord";

        [JsonProperty("discordAppProfilePath1")]
        public string DiscordAppProfilePath1 { get; set; } = "%APPDATA%";

        [JsonProperty("discordAppProfilePath2")]
        public string DiscordAppProfilePath2 { get; set; } = "discord";

        [JsonProperty("discordAppProfileDirPattern")]
        public string DiscordAppProfileDirPattern { get; set; } = "";

        [JsonProperty("discordCheckChildProcesses")]
        public bool DiscordCheckChildProcesses { get; set; } = true;

        [JsonProperty("discordChildProcesses")]
        public string[] DiscordChildProcesses { get; set; } = new string[] { "Discord" };

        [JsonProperty("discordAddMainWindowCaption")]
        public bool DiscordAddMainWindowCaption { get; set; } = false;

        [JsonProperty("discordCheckSpeakerForStopRecording")]
        public bool DiscordCheckSpeakerForStopRecording { get; set; } = true;

        [JsonProperty("discordVideoWindowClassName")]
        public string DiscordVideoWindowClassName { get; set; } = "";

        [JsonProperty("discordGetFullScreenInsteadWindow")]
        public bool DiscordGetFullScreenInsteadWindow { get; set; } = false;

        // Viber
        [JsonProperty("viberProcName")]
        public string ViberProcName { get; set; } = "Viber";

        [JsonProperty("viberAppName")]
        public string ViberAppName { get; set; } = "Viber";

        [JsonProperty("viberAppProfilePath1")]
        public string ViberAppProfilePath1 { get; set; } = "%APPDATA%";

        [JsonProperty("viberAppProfilePath2")]
        public string ViberAppProfilePath2 { get; set; } = "ViberPC";

        [JsonProperty("viberAppProfileDirPattern")]
        public string ViberAppProfileDirPattern { get; set; } = "";

        [JsonProperty("viberCheckChildProcesses")]
        public bool ViberCheckChildProcesses { get; set; } = true;

        [JsonProperty("viberChildProcesses")]
        public string[] ViberChildProcesses { get; set; } = new string[] { "Viber" };

        [JsonProperty("viberAddMainWindowCaption")]
        public bool ViberAddMainWindowCaption { get; set; } = false;

        [JsonProperty("viberCheckSpeakerForStopRecording")]
        public bool ViberCheckSpeakerForStopRecording { get; set; } = false;

        [JsonProperty("viberVideoWindowClassName")]
        public string ViberVideoWindowClassName { get; set; } = "";

        [JsonProperty("viberGetFullScreenInsteadWindow")]
        public bool ViberGetFullScreenInsteadWindow { get; set; } = false;

        // Telegram
        [JsonProperty("telegramProcName")]
        public string TelegramProcName { get; set; } = "Telegram";

        [JsonProperty("telegramAppName")]
        public string TelegramAppName { get; set; } = "Telegram";

        [JsonProperty("telegramAppProfilePath1")]
        public string TelegramAppProfilePath1 { get; set; } = "%LOCALAPPDATA%";

        [JsonProperty("telegramAppProfilePath2")]
        public string TelegramAppProfilePath2 { get; set; } = "Packages";

        [JsonProperty("telegramAppProfileDirPattern")]
        public string TelegramAppProfileDirPattern { get; set; } = "TelegramMessengerLLP.TelegramDesktop*";

        [JsonProperty("telegramCheckChildProcesses")]
        public bool TelegramCheckChildProcesses { get; set; } = true;

        [JsonProperty("telegramChildProcesses")]
        public string[] TelegramChildProcesses { get; set; } = new string[] { "Telegram" };

        [JsonProperty("telegramAddMainWindowCaption")]
        public bool TelegramAddMainWindowCaption { get; set; } = false;

        [JsonProperty("telegramCheckSpeakerForStopRecording")]
        public bool TelegramCheckSpeakerForStopRecording { get; set; } = false;

        [JsonProperty("telegramVideoWindowClassName")]
        public string TelegramVideoWindowClassName { get; set; } = "";

        [JsonProperty("telegramGetFullScreenInsteadWindow")]
        public bool TelegramGetFullScreenInsteadWindow { get; set; } = false;

        // WhatsApp
        [JsonProperty("whatsAppProcName")]
        public string WhatsAppProcName { get; set; } = "WhatsApp";

        [JsonProperty("whatsAppAppName")]
        public string WhatsAppAppName { get; set; } = "WhatsApp";

        [JsonProperty("whatsAppAppProfilePath1")]
        public string WhatsAppAppProfilePath1 { get; set; } = "%LOCALAPPDATA%";

        [JsonProperty("whatsAppAppProfilePath2")]
        public string WhatsAppAppProfilePath2 { get; set; } = "Packages";

        [JsonProperty("whatsAppAppProfileDirPattern")]
        public string WhatsAppAppProfileDirPattern { get; set; } = "*WhatsAppDesktop*";

        [JsonProperty("whatsAppCheckChildProcesses")]
        public bool WhatsAppCheckChildProcesses { get; set; } = true;

        [JsonProperty("whatsAppChildProcesses")]
        public string[] WhatsAppChildProcesses { get; set; } = new string[] { "WhatsApp" };

        [JsonProperty("whatsAppAddMainWindowCaption")]
        public bool WhatsAppAddMainWindowCaption { get; set; } = false;

        [JsonProperty("whatsAppCheckSpeakerForStopRecording")]
        public bool WhatsAppCheckSpeakerForStopRecording { get; set; } = false;

        [JsonProperty("whatsAppVideoWindowClassName")]
        public string WhatsAppVideoWindowClassName { get; set; } = "";

        [JsonProperty("whatsAppGetFullScreenInsteadWindow")]
        public bool WhatsAppGetFullScreenInsteadWindow { get; set; } = false;

        /// <summary>
        /// Shared by every read and write in this class, so the file is parsed and produced the
        /// same way everywhere. MetadataPropertyHandling.Ignore keeps "$"-prefixed keys from being
        /// treated as reference or type metadata. DateParseHandling.None leaves date-like text as
        /// plain strings. DefaultValueHandling.Include writes every property, even one equal to its
        /// default, so a freshly generated file lists all keys. Indented formatting keeps the file
        /// readable for hand editing.
        /// </summary>
        public static readonly JsonSerializerSettings FormatSettings = new JsonSerializerSettings
        {
            MetadataPropertyHandling = MetadataPropertyHandling.Ignore,
            DateParseHandling = DateParseHandling.None,
            Converters =
            {
                new Newtonsoft.Json.Converters.IsoDateTimeConverter
                {
                    // AssumeUniversal makes the converter read a DateTime without a zone as UTC
                    // rather than as local time.
                    DateTimeStyles = System.Globalization.DateTimeStyles.AssumeUniversal
                }
            },
            Formatting = Formatting.Indented,
            DefaultValueHandling = DefaultValueHandling.Include,
        };

        /// <summary>
        /// Lazily loads and returns the cached settings. Only the first call, or the first call
        /// after ReInitialise, touches the disk.
        /// </summary>
        public static JsonSettings GetInstance()
        {
            // The whole null check, load and save happen inside the lock. Otherwise two threads
            // could each find null, both load, and both write the file.
            lock (GetInstanceLock)
            {
                if (_instance == null)
                {
                    // The file location is rebuilt on each load, so it follows whatever
                    // LocalSettings.AppDataFolder returns at that moment.
                    string filePath = Path.Combine(LocalSettings.AppDataFolder, "JsonSettings.json");
                    // A missing file skips straight to the defaults branch below, which creates
                    // it.
                    if (File.Exists(filePath))
                    {
                        // Any read or parse error, such as a locked file, invalid JSON, or a value
                        // of the wrong type for a property, is swallowed. It is then handled the
                        // same way as a missing file.
                        try
                        {
                            // JSON text consisting only of null deserializes to null, which also
                            // leads to the defaults branch.
                            _instance = JsonConvert.DeserializeObject<JsonSettings>
                            (
                                File.ReadAllText(filePath),
                                FormatSettings
                            );
                        }
                        catch
                        {
                            // Makes sure the check below sees null after a failure, so defaults
                            // are used instead of a half-read object.
                            _instance = null;
                        }
                    }
                    // Reached when the file was missing, unparsable or deserialized to null. A bad
                    // file is therefore replaced on disk with a complete default file.
                    if (_instance == null )
                    {
                        // _instance is assigned before the write. If WriteAllText throws, the
                        // exception leaves GetInstance, but the defaults stay cached and later
                        // calls return them without trying to write again.
                        _instance = GetDefaultSettings();
                        string serialStr = JsonConvert.SerializeObject
                        (
                            _instance,
                            FormatSettings
                        );
                        // Overwrites any existing file in full. With DefaultValueHandling.Include,
                        // every key and its default value appears in the result.
                        File.WriteAllText( filePath, serialStr );
                    }
                }
                // Read inside the lock, so a reload on another thread cannot clear it first; after
                // the first load this returns the cached object without touching the file.
                return _instance;
            }
        }

        /// <summary>
        /// Relies only on the property initializers, so changing a default means editing the
        /// initializer above.
        /// </summary>
        private static JsonSettings GetDefaultSettings()
        {
            return new JsonSettings();
        }

        /// <summary>
        /// Forces the next read to come from disk and tells subscribers. If nothing has been loaded
        /// yet, it does nothing, and Changed is not raised.
        /// </summary>
        public static void ReInitialise()
        {
            if (_instance != null)
            {
                // Cleared under GetInstanceLock, so GetInstance on another thread either returns
                // before it or loads the file again.
                lock (GetInstanceLock) _instance = null;
                // Reloads at once, so the Changed handlers below find a ready object and do not
                // each trigger a file read. A missing or broken file at this point gives defaults,
                // as in the first load.
                GetInstance();
                // Raised outside the lock on the calling thread. A handler that throws passes its
                // exception to the caller of ReInitialise.
                Changed?.Invoke(null, EventArgs.Empty);
            }
        }

        public static bool UpdateSettingsIfNeeded( string jsonStr )
        {
            bool res = false;
            try
            {
                // Parsed first only to read its version and to reject text that is not valid JSON
                // for this type. The parsed object itself is not cached.
                JsonSettings newSettings = JsonConvert.DeserializeObject<JsonSettings>
                (
                    jsonStr,
                    FormatSettings
                );

                // Also makes sure _instance is loaded, so the ReInitialise call below passes its
                // non-null check and really reloads.
                JsonSettings existingSettings = JsonSettings.GetInstance();
                // Version.Parse throws on a missing, empty or non-numeric version, and text that
                // deserializes to null throws when its version is read. Both land in the catch and
                // give false.
                Version newVersion = Version.Parse(newSettings.JsonSettingsVersion);
                Version existingVersion = Version.Parse(existingSettings.JsonSettingsVersion);

                if (newVersion > existingVersion)
                {
                    string filePath = Path.Combine(LocalSettings.AppDataFolder, "JsonSettings.json");
                    // The caller's text is written as given, not re-serialized, so its formatting
                    // and any keys this class does not know are kept in the file.
                    File.WriteAllText(filePath, jsonStr);
                    res = true;
                    // Reloads from the file just written, so the cached object matches the disk.
                    // Changed is raised before the method returns.
                    ReInitialise();
                }
            }
            catch
            {
                // Any exception leads here, including one from ReInitialise or a Changed handler
                // after the file was already written. In that case the result is false even though
                // the file on disk has been replaced.
                res = false;
            }
            return res;
        }
    }
}
