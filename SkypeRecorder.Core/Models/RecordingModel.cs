/*
 * Runs one recording at a time as a process-wide singleton that moves between WaitingStartEvent,
 * Recording and Paused under a single lock. StartRecording opens the chosen microphone and speaker
 * devices and feeds them to a real-time MP3 encoder that writes into the temporary folder. It also
 * adds an in-progress history row and, when asked, starts the LanteNor video process, which is
 * driven by text lines over its standard input and output. StopRecording undoes this in reverse,
 * moves the finished files into the audio and video folders, completes the row and saves the
 * history. Calls reported by SkypeProxyConnector start recordings according to per-participant or
 * default rules, and a one-second timer stops a recording when free disk space runs low.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Calrinix.Video;
using SkypeRecorder.Core.Data;
using SkypeRecorder.Core.Encoding;
using SkypeRecorder.Core.Recording;
using SkypeRecorder.Core.SkypeAPI;

namespace SkypeRecorder.Core.Models
{
    /// <summary>
    /// The recorder's state machine that every screen reads: it starts, pauses and stops the
    /// recordings, and writes their records into the history.
    /// </summary>
    public class RecordingModel : IDisposable
    {
        /// <summary>
        /// The id used when no device of a kind exists; it is checked before a device is opened, so
        /// it never reaches AudioDevicesManager.
        /// </summary>
        private const string NoDevice = "-1";

        /// <summary>
        /// Created lazily under InstanceLock, so concurrent first calls share one model and one
        /// CallStarted subscription.
        /// </summary>
        private static RecordingModel _instance;
        private static readonly object InstanceLock = new object();

        /// <summary>
        /// Guards the state changes of a recording; StartRecording, ChangePauseState and
        /// StopRecording raise their events after releasing it, except for the low-space refusal in
        /// StartRecording.
        /// </summary>
        private readonly object _lock = new object();
        /// <summary>
        /// Stopped during pauses, so Elapsed counts only recorded time; Restart at each start sets
        /// it back to zero.
        /// </summary>
        private readonly Stopwatch _recordedTime = new Stopwatch();
        /// <summary>
        /// Created disarmed; StartRecording arms it to tick every second and StopRecording disarms
        /// it. Its callback runs on a thread-pool thread.
        /// </summary>
        private readonly System.Threading.Timer _diskGuard;
        private IRecordingDevice _microphone;
        private IRecordingDevice _speakers;
        private RealTimeMp3Encoder.Job _encoder;
        private HistoryDataSet.RecordsRow _row;
        private string _targetFolder;
        /// <summary>
        /// This and _speakerPeak hold the highest absolute sample level since the last reset; they
        /// are raised by the devices' MaximumCalculated handlers and cleared by the reset methods
        /// and at stop.
        /// </summary>
        private float _micPeak;
        private float _speakerPeak;
        /// <summary>
        /// Copied from the settings once, when the model is created; later changes go to the
        /// running encoder, not back to the settings.
        /// </summary>
        private bool _recordingMic = LocalSettings.Default.RecordingMic;
        private bool _recordingSpeaker = LocalSettings.Default.RecordingSpeaker;
        /// <summary>
        /// The call that the next or current recording belongs to. ConnectorCallStarted and
        /// SetInSkypeCallState set it; ClearLastCallInfo and any start that is not for a call clear
        /// it.
        /// </summary>
        private CallEventArgs _call;
        private Process _videoRecorder;
        private VideoRecordingTask _videoTask;

        public static RecordingModel GetRecordingModel()
        {
            lock (InstanceLock)
                return _instance ?? (_instance = new RecordingModel());
        }

        /// <summary>The window the model's events are raised on.</summary>
        public static ISynchronizeInvoke Invoker { get; set; }

        /// <summary>Below this free space on the temporary files' drive no recording runs (with UseDiskSpaceControl).</summary>
        public static long MinimumFreeSpace { get; set; } = 50L * 1024 * 1024;

        /// <summary>
        /// Protected so that GetRecordingModel is the way the instance is created.
        /// </summary>
        protected RecordingModel()
        {
            // With both the due time and the period at Infinite, the timer exists but does not
            // fire until Change arms it.
            _diskGuard = new System.Threading.Timer(_ => CheckFreeSpace(), null, Timeout.Infinite, Timeout.Infinite);
            SkypeProxyConnector.GetInstance().CallStarted += ConnectorCallStarted;
            try
            {
                // Fills the device ids and names early; StartRecording resolves them again, so a
                // failure here is not final.
                ResolveDevices();
            }
            catch (Exception)
            {
                // No audio system: the devices stay "none".
            }
        }

        public RecordingState RecordingState { get; private set; } = RecordingState.WaitingStartEvent;

        public event EventHandler RecordingStarted;
        public event EventHandler RecordingPaused;
        public event EventHandler RecordingFinished;
        public event EventHandler StopRecordingNotEnoughFreeSpace;
        public event EventHandler<SkypeCallEventArgs> RuleRequest;

        /// <summary>The time recorded, pauses left out.</summary>
        public TimeSpan RecordedTime => _recordedTime.Elapsed;

        /// <summary>The video being recorded, or null.</summary>
        public VideoRecordingTask CurrentVideoTask => _videoTask;
        /// <summary>Whether the recording may pause: always, unless a video runs that cannot.</summary>
        public bool IsVideoCanPaused => CurrentVideoTask == null;

        #region Devices

        public string MicDeviceId { get; private set; } = NoDevice;
        public string SpeakerDeviceId { get; private set; } = NoDevice;
        public string MicDeviceName { get; private set; } = string.Empty;
        public string SpeakerDeviceName { get; private set; } = string.Empty;

        public bool RecordingMic
        {
            get => _recordingMic;
            // Applied to the running encoder at once, so muting takes effect mid-recording; with
            // no recording running, it only changes what the next start uses.
            set { _recordingMic = value; if (_encoder != null) _encoder.MicrophoneMuted = !value; }
        }

        public bool RecordingSpeaker
        {
            get => _recordingSpeaker;
            set { _recordingSpeaker = value; if (_encoder != null) _encoder.SpeakersMuted = !value; }
        }

        /// <summary>
        /// Gives -1 when no device is open, which is the case outside a recording, and so can be
        /// told apart from a real level.
        /// </summary>
        public float MicMasterVolumeLevel => _microphone?.MasterVolumeLevelScalar ?? -1;
        public float SpeakerMasterVolumeLevel => _speakers?.MasterVolumeLevelScalar ?? -1;
        public float MicLastPeak => _micPeak;
        public float SpeakerLastPeak => _speakerPeak;

        /// <summary>Starts the next peak reading of the microphone.</summary>
        public void MicResetSampleAggregator()
        {
            // Lets a meter read the peak since its last poll: the handlers only ever raise the
            // stored value until it is reset here.
            _micPeak = 0;
        }

        /// <summary>Starts the next peak reading of the speakers.</summary>
        public void SpeakerResetSampleAggregator()
        {
            _speakerPeak = 0;
        }

        /// <summary>
        /// The devices the settings name, or the first of each kind where the setting names none
        /// that is there.
        /// </summary>
        private void ResolveDevices()
        {
            // Each list holds pairs of id and display name; an empty list makes FirstOrDefault
            // return a pair with a null Key, which ends up as NoDevice.
            var mics = AudioDevicesManager.GetRecordingDeviceList(RecordingDeviceType.Microphone).ToList();
            var speakers = AudioDevicesManager.GetRecordingDeviceList(RecordingDeviceType.Speakers).ToList();
            // A stored id that is not in the list, e.g. for an unplugged device, also gives a null
            // Key, and the first device of that kind is taken instead.
            var mic = mics.FirstOrDefault(d => d.Key == LocalSettings.Default.MicDeviceId);
            if (mic.Key == null) mic = mics.FirstOrDefault();
            var speaker = speakers.FirstOrDefault(d => d.Key == LocalSettings.Default.SpeakerDeviceId);
            if (speaker.Key == null) speaker = speakers.FirstOrDefault();
            MicDeviceId = mic.Key ?? NoDevice;
            MicDeviceName = mic.Value ?? string.Empty;
            SpeakerDeviceId = speaker.Key ?? NoDevice;
            SpeakerDeviceName = speaker.Value ?? string.Empty;
        }

        #endregion

        #region Recording

        public void StartRecording(bool isCall)
        {
            StartRecording(isCall, false, IntPtr.Zero);
        }

        /// <summary>
        /// Starts recording the microphone and the speakers to an MP3 in the temporary folder; with
        /// video, the screen or the call window too.
        /// </summary>
        public void StartRecording(bool isCall, bool withVideo, IntPtr windowHandle)
        {
            lock (_lock)
            {
                // A start while recording or paused is ignored rather than restarting the
                // recording.
                if (RecordingState != RecordingState.WaitingStartEvent) return;

                var settings = LocalSettings.Default;
                // The folder is created before its free space is measured.
                string tempFolder = DiskSpaceControl.TemporaryFolder(settings.TempFolderForMediaFiles);
                Directory.CreateDirectory(tempFolder);
                // Checked before any device or file is opened, so a refusal leaves nothing to
                // undo; this event is raised while the lock is still held.
                if (!HasEnoughFreeSpace(tempFolder))
                {
                    Raise(StopRecordingNotEnoughFreeSpace);
                    return;
                }

                // Re-resolved at every start, so devices added or removed since the last recording
                // are picked up.
                ResolveDevices();
                DateTime start = DateTime.Now;
                // A recording that is not for a call must not take the last call's participants
                // into its name and record.
                if (!isCall) _call = null;
                string account = _call != null ? _call.ParticipantNames : Environment.UserName;
                // For a call, the name gets its own account and the participants' keys joined with
                // commas. Otherwise the user name fills the account slot and the participant slot
                // is empty, and MakeFileName tidies away the separator that leaves.
                string fileName = _call != null
                    ? MakeFileName(settings.DefaultTemplateForFilesName, start, _call.MyAccount, string.Join(",", _call.Participants.Keys))
                    : MakeFileName(settings.DefaultTemplateForFilesName, start, account, string.Empty);
                // Captured at start, so changing the folder in the options during a recording
                // affects only the next one.
                _targetFolder = settings.Mp3Folder;
                // The MP3 is written to the temporary folder first and moved to _targetFolder at
                // stop.
                string tempFile = UniquePath(tempFolder, fileName);

                _microphone = MicDeviceId != NoDevice ? AudioDevicesManager.GetRecordingDevice(MicDeviceId, RecordingDeviceType.Microphone) : null;
                _speakers = SpeakerDeviceId != NoDevice ? AudioDevicesManager.GetRecordingDevice(SpeakerDeviceId, RecordingDeviceType.Speakers) : null;
                // A peak is the larger of the positive maximum and the negated minimum, e.g.
                // samples from -0.7 to 0.4 give 0.7. The handlers go on device objects opened for
                // this recording alone.
                if (_microphone != null) _microphone.SampleAggregator.MaximumCalculated += (s, e) => _micPeak = Math.Max(_micPeak, Math.Max(e.MaxSample, -e.MinSample));
                if (_speakers != null) _speakers.SampleAggregator.MaximumCalculated += (s, e) => _speakerPeak = Math.Max(_speakerPeak, Math.Max(e.MaxSample, -e.MinSample));

                // The encoder is created before capture starts, and the mute flags are applied
                // before any device records.
                _encoder = RealTimeMp3Encoder.Start(tempFile, _microphone, _speakers);
                _encoder.MicrophoneMuted = !_recordingMic;
                _encoder.SpeakersMuted = !_recordingSpeaker;
                _microphone?.StartRecording();
                _speakers?.StartRecording();

                var history = HistoryDataSet.GetInstance();
                _row = history.Records.NewRecordsRow();
                _row.InProgress = true;
                _row.Account = account;
                _row.StartTime = start;
                // 0 means audio only, 1 video with a call and 2 video without one. The row points
                // at the temporary file until StopRecording moves it.
                _row.RecordType = withVideo ? (isCall ? 1 : 2) : 0;
                _row.FullFileName = tempFile;
                history.Records.AddRecordsRow(_row);
                // The video file has the MP3's name with the .mp4 extension.
                if (withVideo)
                    StartVideo(isCall, windowHandle, Path.ChangeExtension(tempFile, ".mp4"));

                // Timing and the state change come last, after everything above has run; the disk
                // timer then ticks every second, starting one second from now.
                _recordedTime.Restart();
                RecordingState = RecordingState.Recording;
                _diskGuard.Change(1000, 1000);
            }
            // The beep and the event run outside the lock.
            if (LocalSettings.Default.PlayBeepTone)
                AudioDevicesManager.PlayBeepTone();
            Raise(RecordingStarted);
        }

        public void ChangePauseState(bool pause)
        {
            lock (_lock)
            {
                // A pause request while not recording, or a resume while not paused, falls to the
                // else branch, changes nothing and raises no event.
                if (pause && RecordingState == RecordingState.Recording)
                {
                    _encoder.Pause();
                    _recordedTime.Stop();
                    RecordingState = RecordingState.Paused;
                }
                else if (!pause && RecordingState == RecordingState.Paused)
                {
                    _encoder.Resume();
                    _recordedTime.Start();
                    RecordingState = RecordingState.Recording;
                }
                else
                {
                    return;
                }
            }
            // Only a pause raises an event; a resume raises none, and RecordingStarted is not
            // raised again either.
            if (pause)
                Raise(RecordingPaused);
        }

        /// <summary>
        /// Stops the recording, moves its files to the audio folder and completes its record.
        /// </summary>
        public void StopRecording()
        {
            HistoryDataSet.RecordsRow row;
            lock (_lock)
            {
                // Stopping when no recording runs does nothing, so Dispose and the disk timer may
                // both call it.
                if (RecordingState != RecordingState.Recording && RecordingState != RecordingState.Paused) return;
                // Disarmed first, so no further ticks arrive while the recording winds down.
                _diskGuard.Change(Timeout.Infinite, Timeout.Infinite);
                _recordedTime.Stop();
                // The order is capture, then encoder, then video, then device disposal, then the
                // file moves.
                _microphone?.StopRecording();
                _speakers?.StopRecording();
                _encoder.Stop();
                string video = StopVideo();
                _microphone?.Dispose();
                _speakers?.Dispose();
                _microphone = _speakers = null;

                row = _row;
                Directory.CreateDirectory(_targetFolder);
                // MoveTo leaves a file already in the target folder where it is and renames on a
                // name clash, and the row takes the final path. The separate microphone and
                // speaker files are moved only when the encoder made them; otherwise their columns
                // get empty strings.
                row.FullFileName = MoveTo(_encoder.FileName, _targetFolder);
                row.FullFileNameMic = _encoder.MicFile != null ? MoveTo(_encoder.MicFile, _targetFolder) : string.Empty;
                row.FullFileNameSpeak = _encoder.SpeakersFile != null ? MoveTo(_encoder.SpeakersFile, _targetFolder) : string.Empty;
                // Size is read after the move, from the new path.
                row.Size = new FileInfo(row.FullFileName).Length;
                // A video is moved only when the recorder left a file; otherwise the video columns
                // keep the values the new row had.
                if (video != null && File.Exists(video))
                {
                    Directory.CreateDirectory(LocalSettings.Default.Mp4Folder);
                    row.FullFileNameVideo = MoveTo(video, LocalSettings.Default.Mp4Folder);
                    row.SizeVideo = new FileInfo(row.FullFileNameVideo).Length;
                }
                // Rounded to whole seconds, e.g. 61.6 s recorded gives 62 s; pauses are not
                // counted, because the stopwatch was stopped during them.
                row.Duration = TimeSpan.FromSeconds(Math.Round(_recordedTime.Elapsed.TotalSeconds));
                row.InProgress = false;
                // With the encoder cleared, the RecordingMic and RecordingSpeaker setters stop
                // forwarding to it.
                _encoder = null;
                _micPeak = _speakerPeak = 0;
                RecordingState = RecordingState.WaitingStartEvent;
            }
            // The history is saved and the event raised outside the lock; OnRecordingFinished gets
            // the completed row last.
            var history = HistoryDataSet.GetInstance();
            history.SaveToDisk();
            Raise(RecordingFinished);
            history.OnRecordingFinished(row);
        }

        /// <summary>Forgets the call, so what is recorded next is not taken for it.</summary>
        public void ClearLastCallInfo()
        {
            _call = null;
        }

        /// <summary>
        /// Takes the call's final state for the recording that runs: its participants name the record.
        /// </summary>
        public void SetInSkypeCallState(CallEventArgs e)
        {
            lock (_lock)
            {
                _call = e;
                // Only a running recording's row is renamed, and only when the call names someone,
                // so an empty participant list keeps the earlier name; the file name does not
                // change.
                if (_row != null && _row.InProgress && e.Participants.Count > 0)
                    _row.Account = e.ParticipantNames;
            }
        }

        /// <summary>
        /// A call started: its rule decides whether it is recorded, with or without video, or the
        /// user is asked.
        /// </summary>
        private void ConnectorCallStarted(object sender, CallEventArgs e)
        {
            // A call that starts during a recording is ignored; this read is made without the
            // lock, and StartRecording checks the state again under it.
            if (RecordingState != RecordingState.WaitingStartEvent) return;
            var rule = RuleFor(e);
            if (rule == RuleForRecording.AskMe)
            {
                var request = new SkypeCallEventArgs(e);
                RuleRequest?.Invoke(this, request);
                // A request whose Action is still AskMe after the handlers have run counts as
                // DoNothing.
                rule = request.Action == RuleForRecording.AskMe ? RuleForRecording.DoNothing : request.Action;
            }
            // Any other rule, DoNothing included, ends here without recording.
            if (rule != RuleForRecording.RecordEverything && rule != RuleForRecording.VideoAndVoice && rule != RuleForRecording.VideoOnly) return;
            _call = e;
            // RecordEverything records audio only. The video rules add video only for a premium
            // licence whose trial has not expired; otherwise they too record audio only.
            bool video = rule != RuleForRecording.RecordEverything && LocalSettings.IsPremiumVersion && !LocalSettings.IsTrialExpired;
            StartRecording(true, video, IntPtr.Zero);
            // The start message is sent only if the recording really started, e.g. not when free
            // space was too low.
            if (RecordingState == RecordingState.Recording)
                SkypeProxyConnector.GetInstance().SendStartMessage(e);
        }

        /// <summary>
        /// The rule for a call: a participant's own rule first, else the default for the call's
        /// direction (an unknown direction counts as incoming).
        /// </summary>
        public static RuleForRecording RuleFor(CallEventArgs call)
        {
            // The history data gives the participants' rule for this direction; UseDefault means
            // that none of them has one.
            var rule = HistoryDataSet.GetInstance().GetRuleForList(call.CallType, call.Participants.Keys.ToList());
            if (rule != RuleForRecording.UseDefault) return rule;
            return call.CallType == Calrinix.Cloud.CallDirection.Out ? LocalSettings.Default.ActionForOutgoingCall : LocalSettings.Default.ActionForIncomingCall;
        }

        #endregion

        #region Video

        /// <summary>
        /// Starts the video recorder (LanteNor) on a task file: the call's window or the screen,
        /// at the quality the options set.
        /// </summary>
        private void StartVideo(bool isCall, IntPtr windowHandle, string videoFile)
        {
            var settings = LocalSettings.Default;
            // Quality levels are clamped the same way as in GetQualityString, e.g. a stored 0
            // picks the first preset.
            var preset = isCall
                ? VideoPresets.SkypePresets[Math.Max(1, Math.Min(settings.VideoMp4QualityLevelForSkype, VideoPresets.SkypePresets.Length)) - 1]
                : VideoPresets.ScreenPresets[Math.Max(1, Math.Min(settings.VideoMp4QualityLevelForScreen, VideoPresets.ScreenPresets.Length)) - 1];
            // DaysLeftForTrial counts down from 10 whole days after PurchaseDate and never goes
            // below 0; e.g. 3.5 days after it gives 10 - 3 = 7.
            var task = new VideoRecordingTask
            {
                DeviceType = isCall ? VideoDeviceType.Camera : VideoDeviceType.Video,
                Resolutions = preset.Resolutions,
                Fps = preset.Fps,
                TargetFile = videoFile,
                PrintClock = settings.VideoPrintClock,
                IsSimpleFraming = settings.IsSimpleFraming,
                IsTrialVersion = LocalSettings.IsTrialVersion,
                DaysLeftForTrial = LocalSettings.IsTrialVersion ? Math.Max(0, 10 - (int)(DateTime.Now - LocalSettings.PurchaseDate).TotalDays) : 0,
                WindowHandle = windowHandle.ToInt64(),
                // A call's video takes its chosen screen when it records a full screen with a codec of its own.
                ScreenIndex = !isCall ? settings.ScreenIndex
                    : settings.VideoMp4UseAdvancedSettings && settings.VideoMp4AdvancedResolutionLevelForSkype == 5 && settings.VideoCodecForSkype != "Embedded" ? settings.SelectedScreenForSkype : -1
            };
            // The task is written to a file beside the video, with the same name and a .task
            // extension, and only that file's path is sent to the recorder.
            string taskFile = Path.ChangeExtension(videoFile, ".task");
            task.Serialize(taskFile);

            string recorder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LanteNor.exe");
            // Under Mono the recorder runs through the mono launcher with its quoted path as the
            // argument; elsewhere it runs directly.
            bool mono = Type.GetType("Mono.Runtime") != null;
            // Standard input and output are redirected because Ask drives the recorder by text
            // lines; no window is shown.
            _videoRecorder = Process.Start(new ProcessStartInfo(mono ? "mono" : recorder, mono ? "\"" + recorder + "\"" : string.Empty)
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                CreateNoWindow = true
            });
            // Ask stops at the expected answer or at the end of the output, so a failed start
            // reports the last line read, or null if the process wrote nothing.
            string answer = Ask(VideoCommandsConsole.CommandStartTask + " " + taskFile, VideoCommandsConsole.AnswerStateRecordingNow);
            if (answer != VideoCommandsConsole.AnswerStateRecordingNow)
                throw new InvalidOperationException("The video recorder did not start: " + answer);
            // Set only after the recorder has confirmed the start.
            _videoTask = task;
        }

        /// <summary>Stops the video recorder; returns the video file, or null when none was recorded.</summary>
        private string StopVideo()
        {
            // With no process there is no video, and StopRecording then skips the video move.
            if (_videoRecorder == null) return null;
            // The target is read before the finally block clears the task.
            string file = _videoTask?.TargetFile;
            try
            {
                Ask(VideoCommandsConsole.CommandStopRecording, VideoCommandsConsole.AnswerStateReady);
                Ask(VideoCommandsConsole.CommandExit, VideoCommandsConsole.AnswerExit);
                // Waits up to 10 seconds for the recorder to exit after its answer, then kills it.
                if (!_videoRecorder.WaitForExit(10000)) _videoRecorder.Kill();
            }
            finally
            {
                // These are cleared even if a command above throws, so the next start does not
                // find the old process; the exception still reaches StopRecording.
                _videoRecorder.Dispose();
                _videoRecorder = null;
                _videoTask = null;
            }
            return file;
        }

        /// <summary>Sends a command and reads the recorder's answers up to the one expected, or to its end.</summary>
        private string Ask(string command, string expected)
        {
            // Flush sends the line to the recorder at once instead of leaving it in the writer's
            // buffer.
            _videoRecorder.StandardInput.WriteLine(command);
            _videoRecorder.StandardInput.Flush();
            string line, last = null;
            // Blocks until the recorder writes; lines before the expected one are read and
            // dropped.
            while ((line = _videoRecorder.StandardOutput.ReadLine()) != null)
            {
                last = line;
                if (line == expected) break;
            }
            return last;
        }

        #endregion

        #region Rules

        /// <summary>
        /// The file name the template gives: {date-time} is the start, {MySkypeName} the account
        /// and {ParticipantSkypeName} the other side; characters a file name cannot hold become
        /// '_', and separators left over by an empty field are dropped.
        /// </summary>
        public static string MakeFileName(string template, DateTime start, string myName, string participants)
        {
            // A blank template falls back to the date and time alone.
            if (string.IsNullOrWhiteSpace(template))
                template = "{date-time}";
            string name = template.Replace("{date-time}", start.ToString("yyyy-MM-dd_HH-mm-ss"))
                                  .Replace("{MySkypeName}", myName ?? string.Empty)
                                  .Replace("{ParticipantSkypeName}", participants ?? string.Empty);
            // ':', '\\' and '/' are added to the platform's list, so these characters become '_'
            // even where the platform's list omits them.
            foreach (char c in Path.GetInvalidFileNameChars().Concat(new[] { ':', '\\', '/' }))
                name = name.Replace(c, '_');
            while (name.Contains("__")) name = name.Replace("__", "_");
            // Leading and trailing '_', spaces and dots are trimmed before .mp3 is appended, so
            // '..._me_' from an empty participant field ends in '_me.mp3'.
            return name.Trim('_', ' ', '.') + ".mp3";
        }

        /// <summary>Whether a recording may run with the free space of the folder's drive.</summary>
        public static bool HasEnoughFreeSpace(string folder)
        {
            // With the control off the answer is always true; otherwise e.g. 40 MB free against
            // the 50 MB default minimum refuses the recording.
            return !LocalSettings.Default.UseDiskSpaceControl || DiskSpaceControl.FreeSpace(folder) >= MinimumFreeSpace;
        }

        private void CheckFreeSpace()
        {
            // Ticks that arrive when no recording runs do nothing.
            if (RecordingState != RecordingState.Recording && RecordingState != RecordingState.Paused) return;
            if (HasEnoughFreeSpace(DiskSpaceControl.TemporaryFolder(LocalSettings.Default.TempFolderForMediaFiles))) return;
            // When Invoker needs marshalling, the stop and its event run together on Invoker's
            // thread, so StopRecording's history work and events happen there rather than on the
            // timer's thread.
            void StopForSpace()
            {
                StopRecording();
                Raise(StopRecordingNotEnoughFreeSpace);
            }
            // Copied once, so the test and the call use the same invoker even if Invoker changes
            // in between.
            var invoker = Invoker;
            if (invoker != null && invoker.InvokeRequired)
                invoker.BeginInvoke(new Action(StopForSpace), null);
            else
                StopForSpace();
        }

        private static string UniquePath(string folder, string fileName)
        {
            string path = Path.Combine(folder, fileName);
            // Numbering starts at 2 and counts up until a free name is found, e.g. 'a.mp3', then
            // 'a (2).mp3', then 'a (3).mp3'.
            for (int i = 2; File.Exists(path); i++)
                path = Path.Combine(folder, Path.GetFileNameWithoutExtension(fileName) + " (" + i + ")" + Path.GetExtension(fileName));
            return path;
        }

        private static string MoveTo(string file, string folder)
        {
            // A file already in the target folder stays where it is and its path is returned; the
            // comparison is exact and ordinal, with the folder's trailing separator removed.
            if (string.Equals(Path.GetDirectoryName(Path.GetFullPath(file)), Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar), StringComparison.Ordinal))
                return file;
            string target = UniquePath(folder, Path.GetFileName(file));
            File.Move(file, target);
            return target;
        }

        #endregion

        private void Raise(EventHandler handler)
        {
            // The handler is passed in as read by the caller, so a handler added after that read
            // is not called for this event.
            if (handler == null) return;
            var invoker = Invoker;
            // BeginInvoke queues the handler on the invoker's thread and returns at once; without
            // an invoker, or when already on its thread, the handler runs inline.
            if (invoker != null && invoker.InvokeRequired)
                invoker.BeginInvoke(handler, new object[] { this, EventArgs.Empty });
            else
                handler(this, EventArgs.Empty);
        }

        public void Dispose()
        {
            // Stops any running recording first, which finishes its files and record, then
            // releases the timer.
            StopRecording();
            _diskGuard.Dispose();
        }
    }
}
