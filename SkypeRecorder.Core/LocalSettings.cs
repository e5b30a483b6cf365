/*
 * Holds the program's per-user settings in one synchronized ApplicationSettingsBase instance,
 * Default. Each typed property reads and writes the store entry of its own name, and when nothing
 * is stored the attribute's default text is parsed into the property's type. Alongside it are
 * static helpers. FilePath and AppDataFolder locate the per-user files. ObnoviKluchi copies the
 * licence state from Shifrofchik into static flags that other code reads. The update helpers
 * download text files from UpdateServiceUrl; GetParamDicFromString turns the update text into a
 * key map, and UpdatePropsFromUpdateInfoTxt reads that map and reports what it found by throwing
 * rather than by returning.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using Calrinix.Video;
using Microsoft.Win32;
using SkypeRecorder.Core.Encoding;

namespace SkypeRecorder.Core
{
    /// <summary>
    /// The program's settings store (user.config), the per-user folder of its data files and the
    /// licence flags that ObnoviKluchi refreshes.
    /// </summary>
    /// <summary>What an update check the user asked for found, told as its message.</summary>
    public class UpdateInformationException : Exception
    {
        public UpdateInformationException(string message) : base(message)
        {
        }
    }

    public sealed partial class LocalSettings : ApplicationSettingsBase
    {
        /// <summary>
        /// This is both the default of TempFolderForMediaFiles and a public constant, so other code
        /// can compare the stored text against it; RecordingModel passes the stored text to
        /// DiskSpaceControl.TemporaryFolder, which turns it into a path.
        /// </summary>
        public const string TempFolderForMediaFilesDefault = "Default";

        /// <summary>
        /// Also names the subfolder that Mp3Folder and Mp4Folder fall back to under the user's
        /// music and videos folders, and is the name the update messages use.
        /// </summary>
        public static string ProductName => "Calrinix Call Recorder";

        /// <summary>
        /// Synchronized wraps the instance so that reads and writes of its settings from several
        /// threads are serialized; RecordingModel reads it from its timer thread as well as from
        /// the calling thread. Values set through this instance are seen by every reader before
        /// Save persists them.
        /// </summary>
        public static LocalSettings Default { get; } = (LocalSettings)Synchronized(new LocalSettings());

        /// <summary>
        /// The user.config file that Save writes. Mono's settings provider keeps it in
        /// &lt;local app data&gt;/&lt;company&gt;/&lt;exe&gt;_Url_&lt;hash&gt;/, apart from the path the configuration
        /// manager names; there the newest such file is taken.
        /// </summary>
        public static string FilePath
        {
            get
            {
                // This is the path the configuration manager reports for the per-user local
                // user.config; it is returned when that file really exists.
                string path = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath;
                var assembly = Assembly.GetEntryAssembly();
                // With no entry assembly, or no company attribute on it, company is null and the
                // reported path is returned unchanged.
                var company = assembly?.GetCustomAttribute<AssemblyCompanyAttribute>()?.Company;
                // The search is needed only when the reported file is missing; without a company
                // name there is no folder to search.
                if (File.Exists(path) || string.IsNullOrEmpty(company))
                    return path;
                string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), company);
                // Folder names must start with the executable's file name and an underscore, e.g.
                // recorder.exe_Url_ followed by a hash; the ordinal prefix match keeps out other
                // programs' folders under the same company.
                string prefix = Path.GetFileName(assembly.Location) + "_";
                // Several matching folders can exist; the user.config written most recently wins.
                var found = Directory.Exists(folder)
                    ? new DirectoryInfo(folder).GetFiles("user.config", SearchOption.AllDirectories)
                        .Where(f => f.Directory.Name.StartsWith(prefix, StringComparison.Ordinal))
                        .OrderByDescending(f => f.LastWriteTimeUtc).FirstOrDefault()
                    : null;
                // With no folder or no match, the reported path is returned even though no file is
                // there yet.
                return found?.FullName ?? path;
            }
        }

        /// <summary>
        /// The per-user folder that holds JsonSettings.json and the history; created on first use.
        /// </summary>
        public static string AppDataFolder
        {
            get
            {
                // Uses the roaming application data folder, not the local one that user.config
                // lives under.
                string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SkypeRecorder");
                // CreateDirectory does nothing when the folder already exists, so callers can
                // write into the returned folder at once; each read of the property touches the
                // disk.
                Directory.CreateDirectory(folder);
                return folder;
            }
        }

        /// <summary>
        /// Saves every setting. Mono's settings provider writes a setting that still holds its
        /// default as empty, which reads back as empty rather than as the default, so each is set
        /// to its own value first.
        /// </summary>
        public override void Save()
        {
            // Assigning each value to itself marks it as set, so the provider writes the actual
            // value instead of an empty entry; e.g. ShowTooltips, still at its default True, is
            // written out as True.
            foreach (SettingsProperty property in Properties)
                this[property.Name] = this[property.Name];
            // This runs only after every property has been touched; calling base.Save first would
            // write the empty entries the loop exists to avoid.
            base.Save();
        }

        #region Licence flags

        /// <summary>
        /// This starts true and the other flags false or empty, so until ObnoviKluchi runs, code
        /// that reads the flags sees the free edition.
        /// </summary>
        public static bool IsFreewareVersion { get; private set; } = true;
        public static bool IsPremiumVersion { get; private set; }
        public static bool IsTrialVersion { get; private set; }
        public static bool IsTrialExpired { get; private set; }
        /// <summary>
        /// Empty rather than null, so it can be shown or concatenated before any refresh.
        /// </summary>
        public static string RegName { get; private set; } = string.Empty;
        public static int NumberOfLicenses { get; private set; }
        /// <summary>
        /// MinValue is the value before ObnoviKluchi runs; RecordingModel subtracts this date from
        /// the current time to count trial days, and from MinValue that gives a huge span and so
        /// zero days left.
        /// </summary>
        public static DateTime PurchaseDate { get; private set; } = DateTime.MinValue;

        /// <summary>
        /// Always true; the user's own choice is the separate CheckForUpgrade setting.
        /// </summary>
        public static bool IsCheckForUpgradeEnabled => true;
        public static bool IsSpRecordEnabled => true;

        /// <summary>
        /// Reloads the licence flags from the licence state that Shifrofchik holds.
        /// </summary>
        public static void ObnoviKluchi()
        {
            // The state is read once, so all the flags below come from the same answer.
            var state = Shifrofchik.GetCurrentApplicationVersionState();
            // Premium covers the paid state and both trial states, the expired one included; e.g.
            // TrialVersionAndExpired makes Premium, Trial and TrialExpired all true and Freeware
            // false.
            IsPremiumVersion = state == ApplicationVersionState.Premium || state == ApplicationVersionState.DemoPremium || state == ApplicationVersionState.TrialVersionAndExpired;
            IsTrialVersion = state == ApplicationVersionState.DemoPremium || state == ApplicationVersionState.TrialVersionAndExpired;
            IsTrialExpired = state == ApplicationVersionState.TrialVersionAndExpired;
            // Any state not named above leaves the three flags false and this one true.
            IsFreewareVersion = !IsPremiumVersion;
            // These three are copied as Shifrofchik's own properties give them, read after the
            // state.
            RegName = Shifrofchik.RegName;
            NumberOfLicenses = Shifrofchik.NumberOfLicenses;
            PurchaseDate = Shifrofchik.PurchaseDate;
        }

        public string GetBuyLink() => "https://www.calrinix.example/buy";

        #endregion

        #region Folders

        /// <summary>
        /// The default is empty, and the getter then returns a product-named subfolder of the
        /// user's music folder, computed on each read. The fallback is never written back, so the
        /// store keeps empty until a folder is set.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("")]
        public string Mp3Folder
        {
            get
            {
                var folder = (string)this["Mp3Folder"];
                return string.IsNullOrEmpty(folder) ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyMusic), ProductName) : folder;
            }
            set { this["Mp3Folder"] = value; }
        }

        /// <summary>
        /// Same rule as Mp3Folder, under the user's videos folder; RecordingModel creates this
        /// folder before it moves a video in.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("")]
        public string Mp4Folder
        {
            get
            {
                var folder = (string)this["Mp4Folder"];
                return string.IsNullOrEmpty(folder) ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyVideos), ProductName) : folder;
            }
            set { this["Mp4Folder"] = value; }
        }

        /// <summary>
        /// Unlike the two folders above, this returns the stored text as it is, the default
        /// included; turning it into a path is left to DiskSpaceControl.TemporaryFolder.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue(TempFolderForMediaFilesDefault)]
        public string TempFolderForMediaFiles
        {
            get { return (string)this["TempFolderForMediaFiles"]; }
            set { this["TempFolderForMediaFiles"] = value; }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Reads the shared parameters file: one KEY=VALUE a line, keys upper-cased, blanks and
        /// lines without '=' skipped; a later key wins.
        /// </summary>
        public static Dictionary<string, string> GetParamDicFromString(string fileText)
        {
            var result = new Dictionary<string, string>();
            // Splitting on both CR and LF with empty entries removed handles either line ending
            // and skips blank lines; a null text gives an empty map.
            foreach (var line in (fileText ?? string.Empty).Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = line.IndexOf('=');
                // eq is -1 when the line has no '=', and 0 when the line starts with '=' and so
                // has no key; both lines are skipped.
                if (eq <= 0) continue;
                // Keys are upper-cased, so readers look them up in upper case. Only the first '='
                // splits the line: e.g. 'Version = 2.1.0' gives VERSION mapped to 2.1.0, and
                // 'Download=a=b' keeps 'a=b' as the value.
                string key = line.Substring(0, eq).Trim().ToUpperInvariant();
                // A key of spaces only trims to empty and is dropped; assigning through the
                // indexer rather than Add lets a repeated key overwrite the earlier value instead
                // of throwing.
                if (key.Length > 0)
                    result[key] = line.Substring(eq + 1).Trim();
            }
            return result;
        }

        public static bool IsXvidAvailable()
        {
            // Discards the name, for callers that need only the yes-or-no answer.
            return IsXvidAvailable(out _);
        }

        /// <summary>
        /// The Xvid codec is there when its Video for Windows driver is registered.
        /// </summary>
        public static bool IsXvidAvailable(out string name)
        {
            // The name is set before the lookup, so the out value is filled even when the answer
            // is false.
            name = "Xvid MPEG-4 Codec";
            try
            {
                // A missing key gives null and so false; a value that is not a string, or is an
                // empty one, is also false, because the pattern needs a non-empty string.
                using (var key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Drivers32"))
                    return key?.GetValue("vidc.xvid") is string driver && driver.Length > 0;
            }
            catch (Exception)
            {
                // Any failure while reading the registry, such as denied access, counts as no
                // codec instead of reaching the caller.
                return false;
            }
        }

        /// <summary>
        /// The options pages' text for a quality level (1-based) of a call or a screencast.
        /// </summary>
        public static string GetQualityString(int level, bool isSkype)
        {
            // Clamps the level into 1..Length and shifts it to a 0-based index; e.g. with 4
            // presets, a level of 0 gives the first preset, 3 the third and 9 the last.
            var presets = isSkype ? VideoPresets.SkypePresets : VideoPresets.ScreenPresets;
            return presets[Math.Max(1, Math.Min(level, presets.Length)) - 1].GetQualityString();
        }

        /// <summary>
        /// Fetches the served JSON settings and hands them to JsonSettings, which takes them when
        /// their version is newer. A failure leaves the settings as they are.
        /// </summary>
        public static void UpdateJsonSettings()
        {
            try
            {
                // Download throws WebException on network and HTTP errors, and the catch below
                // swallows it; any other exception, from Download or from JsonSettings, still
                // reaches the caller.
                JsonSettings.UpdateSettingsIfNeeded(Download("JsonSettings.json"));
            }
            catch (WebException)
            {
            }
        }

        /// <summary>
        /// Reads the served update information (Version=, Download= lines) and tells what it says:
        /// the message of the exception it ends with is shown to the user, for a check the user
        /// asked for. An automatic check ends quietly.
        /// </summary>
        public static void UpdatePropsFromUpdateInfoTxt(bool isManualCheck)
        {
            // Download failures propagate unchanged for manual and automatic checks alike; only
            // the outcome messages depend on isManualCheck.
            var info = GetParamDicFromString(Download("UpdateInfo.txt"));
            // A missing VERSION line and one that does not parse, e.g. 'v2', are treated the same
            // way; Version.TryParse needs two to four dotted numbers.
            if (!info.TryGetValue("VERSION", out var text) || !Version.TryParse(text, out var latest))
                throw new InvalidDataException("The update information names no version.");
            // Falls back to this library's own version when there is no entry assembly.
            var current = Assembly.GetEntryAssembly()?.GetName().Version ?? typeof(LocalSettings).Assembly.GetName().Version;
            // An automatic check still validates the file above, so a bad file throws, but a good
            // file returns without any comparison.
            if (!isManualCheck) return;
            // Versions compare field by field, so 2.10 is newer than 2.9; without a DOWNLOAD line
            // the first sentence ends with a full stop instead of the link.
            if (latest > current)
                throw new UpdateInformationException(ProductName + " " + latest + " is available" +
                    (info.TryGetValue("DOWNLOAD", out var link) ? ": " + link : ".") + Environment.NewLine + "You have version " + current + ".");
            // Reached for a served version equal to or older than the running one; it uses the
            // same exception type, so the caller handles both outcomes in one place.
            throw new UpdateInformationException("You have the latest version of " + ProductName + ", " + current + ".");
        }

        private static string Download(string file)
        {
            // Each call creates and disposes its own client and returns the whole file as text.
            // The file name is resolved against UpdateServiceUrl by Uri rules, so a base without a
            // trailing '/' has its last segment replaced rather than extended.
            using (var client = new WebClient { Encoding = System.Text.Encoding.UTF8 })
                return client.DownloadString(new Uri(new Uri(Default.UpdateServiceUrl), file));
        }

        #endregion

        #region Settings

        /// <summary>
        /// Each property below reads and writes the entry named by its string key. That key must
        /// match the property name exactly, because the base class registers each setting under its
        /// property's name; a mismatch makes the indexer throw.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("True")]
        public bool CallUpgrade
        {
            get { return (bool)this["CallUpgrade"]; }
            set { this["CallUpgrade"] = value; }
        }

        /// <summary>
        /// When nothing is stored, the attribute text is parsed into a DateTime, so it must stay in
        /// a form that DateTime parsing accepts.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("2000-01-01T00:00:00")]
        public DateTime ParamsFileTime
        {
            get { return (DateTime)this["ParamsFileTime"]; }
            set { this["ParamsFileTime"] = value; }
        }

        /// <summary>
        /// The default text must be a member name of RuleForRecording, because it is converted to
        /// the enum by name; RecordingModel.RuleFor uses this setting and the next one when no
        /// participant has a rule of their own.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("RecordEverything")]
        public RuleForRecording ActionForIncomingCall
        {
            get { return (RuleForRecording)this["ActionForIncomingCall"]; }
            set { this["ActionForIncomingCall"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("RecordEverything")]
        public RuleForRecording ActionForOutgoingCall
        {
            get { return (RuleForRecording)this["ActionForOutgoingCall"]; }
            set { this["ActionForOutgoingCall"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("10")]
        public int DelayForRequestDialog
        {
            get { return (int)this["DelayForRequestDialog"]; }
            set { this["DelayForRequestDialog"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int SelectedButtonForActionDialog
        {
            get { return (int)this["SelectedButtonForActionDialog"]; }
            set { this["SelectedButtonForActionDialog"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool Autostart
        {
            get { return (bool)this["Autostart"]; }
            set { this["Autostart"] = value; }
        }

        /// <summary>
        /// The three placeholders are the ones RecordingModel.MakeFileName replaces; any other text
        /// in braces stays in the file name as written.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("{date-time}_SkypeCall_{MySkypeName}_{ParticipantSkypeName}")]
        public string DefaultTemplateForFilesName
        {
            get { return (string)this["DefaultTemplateForFilesName"]; }
            set { this["DefaultTemplateForFilesName"] = value; }
        }

        /// <summary>
        /// RecordingModel.StartVideo compares this as plain text against "Embedded"; any other
        /// value counts as a codec of its own.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("Embedded")]
        public string VideoCodecForSkype
        {
            get { return (string)this["VideoCodecForSkype"]; }
            set { this["VideoCodecForSkype"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("Embedded")]
        public string VideoCodecForScreencast
        {
            get { return (string)this["VideoCodecForScreencast"]; }
            set { this["VideoCodecForScreencast"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool PlayBeepTone
        {
            get { return (bool)this["PlayBeepTone"]; }
            set { this["PlayBeepTone"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool SplitMp3Channels
        {
            get { return (bool)this["SplitMp3Channels"]; }
            set { this["SplitMp3Channels"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool ShowTooltips
        {
            get { return (bool)this["ShowTooltips"]; }
            set { this["ShowTooltips"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool ShowQuickBoardWindow
        {
            get { return (bool)this["ShowQuickBoardWindow"]; }
            set { this["ShowQuickBoardWindow"] = value; }
        }

        /// <summary>
        /// For screencasts this is passed to the video task as it is, -1 included.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("-1")]
        public int ScreenIndex
        {
            get { return (int)this["ScreenIndex"]; }
            set { this["ScreenIndex"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool RecordPrimaryScreenScreencast
        {
            get { return (bool)this["RecordPrimaryScreenScreencast"]; }
            set { this["RecordPrimaryScreenScreencast"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool CanDisconnectOneDevice
        {
            get { return (bool)this["CanDisconnectOneDevice"]; }
            set { this["CanDisconnectOneDevice"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("300")]
        public int HistorySplitterDistance
        {
            get { return (int)this["HistorySplitterDistance"]; }
            set { this["HistorySplitterDistance"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool IsTranscriptionEnabled
        {
            get { return (bool)this["IsTranscriptionEnabled"]; }
            set { this["IsTranscriptionEnabled"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string ScribieKey
        {
            get { return (string)this["ScribieKey"]; }
            set { this["ScribieKey"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool TurnOnLogging
        {
            get { return (bool)this["TurnOnLogging"]; }
            set { this["TurnOnLogging"] = value; }
        }

        /// <summary>
        /// Empty by default; RecordingModel.ResolveDevices then finds no device with this id and
        /// takes the first microphone, and it does the same when the stored device has been
        /// removed.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("")]
        public string MicDeviceId
        {
            get { return (string)this["MicDeviceId"]; }
            set { this["MicDeviceId"] = value; }
        }

        /// <summary>
        /// The same fallback as MicDeviceId, for the speakers.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("")]
        public string SpeakerDeviceId
        {
            get { return (string)this["SpeakerDeviceId"]; }
            set { this["SpeakerDeviceId"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool SyncDeviceWithSkype
        {
            get { return (bool)this["SyncDeviceWithSkype"]; }
            set { this["SyncDeviceWithSkype"] = value; }
        }

        /// <summary>
        /// This and RecordingSpeaker are only the starting values of RecordingModel's own flags,
        /// read once when the model is created; toggling the flags there mutes the encoder without
        /// changing these settings.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("True")]
        public bool RecordingMic
        {
            get { return (bool)this["RecordingMic"]; }
            set { this["RecordingMic"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool RecordingSpeaker
        {
            get { return (bool)this["RecordingSpeaker"]; }
            set { this["RecordingSpeaker"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool CheckForUpgrade
        {
            get { return (bool)this["CheckForUpgrade"]; }
            set { this["CheckForUpgrade"] = value; }
        }

        /// <summary>
        /// When this is False, RecordingModel.HasEnoughFreeSpace always answers true, so neither
        /// the check at start nor the running timer stops a recording for lack of space.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("True")]
        public bool UseDiskSpaceControl
        {
            get { return (bool)this["UseDiskSpaceControl"]; }
            set { this["UseDiskSpaceControl"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool SendStartMessageForSkypeCall
        {
            get { return (bool)this["SendStartMessageForSkypeCall"]; }
            set { this["SendStartMessageForSkypeCall"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("This call is being recorded.")]
        public string StartMessageForSkypeCall
        {
            get { return (string)this["StartMessageForSkypeCall"]; }
            set { this["StartMessageForSkypeCall"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ShowCommenFormAfterRecording
        {
            get { return (bool)this["ShowCommenFormAfterRecording"]; }
            set { this["ShowCommenFormAfterRecording"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool IsSupportedSkype
        {
            get { return (bool)this["IsSupportedSkype"]; }
            set { this["IsSupportedSkype"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool IsSupportedSkype4B
        {
            get { return (bool)this["IsSupportedSkype4B"]; }
            set { this["IsSupportedSkype4B"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool IsSupportedMsTeams
        {
            get { return (bool)this["IsSupportedMsTeams"]; }
            set { this["IsSupportedMsTeams"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool IsSupportedZoom
        {
            get { return (bool)this["IsSupportedZoom"]; }
            set { this["IsSupportedZoom"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool IsSupportedRainbow
        {
            get { return (bool)this["IsSupportedRainbow"]; }
            set { this["IsSupportedRainbow"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool IsSupportedDiscord
        {
            get { return (bool)this["IsSupportedDiscord"]; }
            set { this["IsSupportedDiscord"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool IsSupportedWhatsApp
        {
            get { return (bool)this["IsSupportedWhatsApp"]; }
            set { this["IsSupportedWhatsApp"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool IsSupportedViber
        {
            get { return (bool)this["IsSupportedViber"]; }
            set { this["IsSupportedViber"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool IsSupportedTelegram
        {
            get { return (bool)this["IsSupportedTelegram"]; }
            set { this["IsSupportedTelegram"] = value; }
        }

        /// <summary>
        /// A 1-based level; its readers clamp it into the preset table's range, so a stored value
        /// out of range picks the nearest end instead of failing.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("2")]
        public int VideoMp4QualityLevelForSkype
        {
            get { return (int)this["VideoMp4QualityLevelForSkype"]; }
            set { this["VideoMp4QualityLevelForSkype"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool VideoMp4UseAdvancedSettings
        {
            get { return (bool)this["VideoMp4UseAdvancedSettings"]; }
            set { this["VideoMp4UseAdvancedSettings"] = value; }
        }

        /// <summary>
        /// The value 5 here, together with VideoMp4UseAdvancedSettings and a codec other than
        /// "Embedded", is what lets a call's video use SelectedScreenForSkype.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("2")]
        public int VideoMp4AdvancedResolutionLevelForSkype
        {
            get { return (int)this["VideoMp4AdvancedResolutionLevelForSkype"]; }
            set { this["VideoMp4AdvancedResolutionLevelForSkype"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("2")]
        public int VideoMp4AdvancedFramesPerSecLevelForSkype
        {
            get { return (int)this["VideoMp4AdvancedFramesPerSecLevelForSkype"]; }
            set { this["VideoMp4AdvancedFramesPerSecLevelForSkype"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool VideoPrintClock
        {
            get { return (bool)this["VideoPrintClock"]; }
            set { this["VideoPrintClock"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool IsSimpleFraming
        {
            get { return (bool)this["IsSimpleFraming"]; }
            set { this["IsSimpleFraming"] = value; }
        }

        /// <summary>The call video's screen; the options page starts at "Screen #0 (Primary)".</summary>
        [UserScopedSetting, DefaultSettingValue("0")]
        public int SelectedScreenForSkype
        {
            get { return (int)this["SelectedScreenForSkype"]; }
            set { this["SelectedScreenForSkype"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("2")]
        public int VideoMp4QualityLevelForScreen
        {
            get { return (int)this["VideoMp4QualityLevelForScreen"]; }
            set { this["VideoMp4QualityLevelForScreen"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool VideoPrintCursor
        {
            get { return (bool)this["VideoPrintCursor"]; }
            set { this["VideoPrintCursor"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool TurnOnVideoLogging
        {
            get { return (bool)this["TurnOnVideoLogging"]; }
            set { this["TurnOnVideoLogging"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("2")]
        public int Mp3QualityLevel
        {
            get { return (int)this["Mp3QualityLevel"]; }
            set { this["Mp3QualityLevel"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool RecordingSkypeAutomatically
        {
            get { return (bool)this["RecordingSkypeAutomatically"]; }
            set { this["RecordingSkypeAutomatically"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool RecordingVideo
        {
            get { return (bool)this["RecordingVideo"]; }
            set { this["RecordingVideo"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string RegKey
        {
            get { return (string)this["RegKey"]; }
            set { this["RegKey"] = value; }
        }

        /// <summary>The transcription service's base address.</summary>
        [UserScopedSetting, DefaultSettingValue("https://api.transcription-service.example/")]
        public string TranscriptionServiceUrl
        {
            get { return (string)this["TranscriptionServiceUrl"]; }
            set { this["TranscriptionServiceUrl"] = value; }
        }

        /// <summary>The SpRecord upload service's base address.</summary>
        [UserScopedSetting, DefaultSettingValue("https://api.upload-service.example/")]
        public string SpRecordServiceUrl
        {
            get { return (string)this["SpRecordServiceUrl"]; }
            set { this["SpRecordServiceUrl"] = value; }
        }

        /// <summary>Where the update files (UpdateInfo.txt, JsonSettings.json) are served.</summary>
        [UserScopedSetting, DefaultSettingValue("https://www.calrinix.example/update/")]
        public string UpdateServiceUrl
        {
            // This must end with '/' for Download to resolve file names inside this folder.
            get { return (string)this["UpdateServiceUrl"]; }
            set { this["UpdateServiceUrl"] = value; }
        }

        /// <summary>The SpRecord account's token that uploads go to.</summary>
        [UserScopedSetting, DefaultSettingValue("")]
        public string SpRecordUserToken
        {
            get { return (string)this["SpRecordUserToken"]; }
            set { this["SpRecordUserToken"] = value; }
        }

        /// <summary>Uploads each new recording to SpRecord by itself.</summary>
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool SpRecordAutoUpload
        {
            get { return (bool)this["SpRecordAutoUpload"]; }
            set { this["SpRecordAutoUpload"] = value; }
        }

        /// <summary>
        /// Settings whose default is empty read back the same whether or not Save touched them, so
        /// the workaround in Save matters only for settings with non-empty defaults.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("")]
        public string LicenseName
        {
            get { return (string)this["LicenseName"]; }
            set { this["LicenseName"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string LicenseKey
        {
            get { return (string)this["LicenseKey"]; }
            set { this["LicenseKey"] = value; }
        }

        #endregion
    }
}
