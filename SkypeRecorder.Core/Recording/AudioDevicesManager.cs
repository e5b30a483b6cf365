/*
 * Lists, opens and plays Windows audio devices through NAudio's Core Audio API. Device lists are
 * cached per kind and rebuilt only after the notification client marks them changed. Recorders
 * wrap a WASAPI capture for the microphone or a loopback capture for the speakers. Each captured
 * block goes to subscribers and, as float samples, to a SampleAggregator that raises peak levels.
 * Players decode MP3 with NLayer and play through a wave-out device, and PlayAudioFile keeps one
 * shared player at a time. The cached lists and the shared player are guarded by one lock object.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NAudio.CoreAudioApi;
using NAudio.Wave;
using NAudio.Wave.SampleProviders;
using NLayer;

namespace SkypeRecorder.Core.Recording
{
    /// <summary>
    /// FlowOf maps Speakers to render endpoints and Microphone to capture endpoints;
    /// SyncAudioDeviceList builds one list for each value here.
    /// </summary>
    public enum RecordingDeviceType
    {
        Speakers,
        Microphone
    }

    /// <summary>
    /// AudioPlayer converts NAudio's playback state to this enum by its number, so these members
    /// must keep NAudio's order: Stopped, Playing, Paused.
    /// </summary>
    public enum PlaybackState
    {
        Stopped,
        Playing,
        Paused
    }

    public enum GeneralAudioFormats
    {
        Mp3
    }

    /// <summary>The largest and smallest sample of a block, in [-1, 1].</summary>
    public class MaxSampleEventArgs : EventArgs
    {
        /// <summary>
        /// The minimum comes first, the reverse of the order the properties are declared in.
        /// </summary>
        public MaxSampleEventArgs(float minValue, float maxValue)
        {
            MaxSample = maxValue;
            MinSample = minValue;
        }

        public float MaxSample { get; }
        public float MinSample { get; }
    }

    /// <summary>
    /// Gathers a device's samples and reports the peaks of each block of NotificationCount.
    /// </summary>
    public class SampleAggregator
    {
        /// <summary>
        /// Running peaks of the current block; Reset puts both back to zero, so every block's range
        /// includes zero.
        /// </summary>
        private float _maxValue;
        private float _minValue;
        private int _count;

        public event EventHandler<MaxSampleEventArgs> MaximumCalculated;

        /// <summary>
        /// Counts single samples, so interleaved channels each count toward a block.
        /// </summary>
        public int NotificationCount { get; set; } = 4410;

        public void Reset()
        {
            _count = 0;
            _maxValue = _minValue = 0;
        }

        public void Add(float value)
        {
            _maxValue = Math.Max(_maxValue, value);
            _minValue = Math.Min(_minValue, value);
            // A block of 0.2, 0.5 and 0.3 reports min 0 and max 0.5, because the minimum starts at
            // zero. With NotificationCount at zero or below, no report is ever raised and the
            // peaks keep growing.
            if (++_count >= NotificationCount && NotificationCount > 0)
            {
                MaximumCalculated?.Invoke(this, new MaxSampleEventArgs(_minValue, _maxValue));
                Reset();
            }
        }
    }

    /// <summary>A microphone, or the speakers' loopback, that can be recorded.</summary>
    public interface IRecordingDevice : IDisposable
    {
        SampleAggregator SampleAggregator { get; }
        bool IsRecordingNow { get; }
        float MasterVolumeLevelScalar { get; }
        WaveFormat WaveFormat { get; }
        event EventHandler<WaveInEventArgs> DataAvailable;
        void StartRecording();
        void StopRecording();
    }

    /// <summary>Plays a sound on a speaker device.</summary>
    public interface IAudioPlayer : IDisposable
    {
        PlaybackState PlaybackState { get; }
        event EventHandler PlayerStopped;
        /// <summary>Where the playing is, settable to seek.</summary>
        TimeSpan CurrentTime { get; set; }
        TimeSpan TotalTime { get; }
        void Play(Stream stream, GeneralAudioFormats format);
        /// <summary>Plays on from a pause.</summary>
        void Resume();
        void Pause();
        void Stop();
    }

    /// <summary>
    /// The sound devices through Windows' audio API: device lists, recorders (the microphone by
    /// WASAPI capture, the speakers by WASAPI loopback), players on a wave-out device and the
    /// start beep.
    /// </summary>
    public static class AudioDevicesManager
    {
        /// <summary>
        /// Guards _devices, _devicesChanged during rebuilds, and _player.
        /// </summary>
        private static readonly object Lock = new object();
        private static readonly AudioDeviceNotificationClient NotificationClient = new AudioDeviceNotificationClient();
        private static MMDeviceEnumerator _enumerator;
        /// <summary>
        /// Starts true so the first SyncAudioDeviceList always builds the lists.
        /// </summary>
        private static bool _devicesChanged = true;
        private static Dictionary<RecordingDeviceType, List<KeyValuePair<string, string>>> _devices;
        private static IAudioPlayer _player;

        private static MMDeviceEnumerator Enumerator
        {
            get
            {
                // The enumerator is created lazily on first use. The device-change handler is
                // attached before the callback is registered, so no notification arrives without a
                // handler to mark the lists stale.
                if (_enumerator == null)
                {
                    _enumerator = new MMDeviceEnumerator();
                    NotificationClient.AudioDevStateActive += (s, e) => _devicesChanged = true;
                    _enumerator.RegisterEndpointNotificationCallback(NotificationClient);
                }
                return _enumerator;
            }
        }

        private static DataFlow FlowOf(RecordingDeviceType deviceType) => deviceType == RecordingDeviceType.Microphone ? DataFlow.Capture : DataFlow.Render;

        /// <summary>Device id and display name of each active device of the kind.</summary>
        public static IEnumerable<KeyValuePair<string, string>> GetRecordingDeviceList(RecordingDeviceType deviceType)
        {
            SyncAudioDeviceList();
            lock (Lock)
                return _devices[deviceType].ToList();
        }

        /// <summary>
        /// Reads the device lists again when a device came or went since they were read.
        /// </summary>
        public static void SyncAudioDeviceList()
        {
            lock (Lock)
            {
                // The flag is cleared before enumerating, so a change reported during the rebuild
                // marks the lists stale again.
                if (!_devicesChanged && _devices != null) return;
                _devicesChanged = false;
                _devices = new Dictionary<RecordingDeviceType, List<KeyValuePair<string, string>>>();
                foreach (RecordingDeviceType type in Enum.GetValues(typeof(RecordingDeviceType)))
                    _devices[type] = Enumerator.EnumerateAudioEndPoints(FlowOf(type), DeviceState.Active)
                        .Select(d => new KeyValuePair<string, string>(d.ID, d.FriendlyName)).ToList();
            }
        }

        /// <summary>The device with that id, or the default one of its kind for an empty id.</summary>
        public static IRecordingDevice GetRecordingDevice(string deviceId, RecordingDeviceType deviceType)
        {
            // An empty id selects the default endpoint for the communications role, not the
            // multimedia default.
            var device = string.IsNullOrEmpty(deviceId) ? Enumerator.GetDefaultAudioEndpoint(FlowOf(deviceType), Role.Communications) : Enumerator.GetDevice(deviceId);
            return new RecordingDevice(device, deviceType);
        }

        /// <summary>
        /// As GetRecordingDevice; with detectActive and an empty id, the device of the kind whose
        /// sound is loudest now, which is the one a call uses.
        /// </summary>
        public static IRecordingDevice GetRecordingDevice(string deviceId, RecordingDeviceType deviceType, bool detectActive, out string activeDeviceId, out string activeDeviceName)
        {
            MMDevice device;
            // The id wins whenever it is given, and detectActive only matters for an empty id. The
            // device with the highest current meter peak comes first. With no active device,
            // FirstOrDefault yields null and the default communications endpoint is used instead.
            if (string.IsNullOrEmpty(deviceId) && detectActive)
                device = Enumerator.EnumerateAudioEndPoints(FlowOf(deviceType), DeviceState.Active)
                    .OrderByDescending(d => d.AudioMeterInformation.MasterPeakValue).FirstOrDefault()
                    ?? Enumerator.GetDefaultAudioEndpoint(FlowOf(deviceType), Role.Communications);
            else
                device = string.IsNullOrEmpty(deviceId) ? Enumerator.GetDefaultAudioEndpoint(FlowOf(deviceType), Role.Communications) : Enumerator.GetDevice(deviceId);
            // The out values report the endpoint actually chosen, which may differ from what the
            // caller passed.
            activeDeviceId = device.ID;
            activeDeviceName = device.FriendlyName;
            return new RecordingDevice(device, deviceType);
        }

        public static IAudioPlayer GetAudioPlayer(string speakerDeviceId)
        {
            return new AudioPlayer();
        }

        /// <summary>
        /// Plays the MP3 file on the speaker device; (null, null) stops what plays.
        /// </summary>
        public static void PlayAudioFile(string fileName, string speakerDeviceId)
        {
            IAudioPlayer player;
            // The current player is taken out under the lock but disposed outside it, so disposing
            // never holds the lock.
            lock (Lock)
            {
                player = _player;
                _player = null;
            }
            player?.Dispose();
            if (fileName == null) return;
            player = GetAudioPlayer(speakerDeviceId);
            // The whole file is read into memory, so the file is not held open while it plays.
            player.Play(new MemoryStream(File.ReadAllBytes(fileName)), GeneralAudioFormats.Mp3);
            // The new player is published only after Play has started.
            lock (Lock)
                _player = player;
        }

        /// <summary>
        /// The beep that tells a recording starts: a short tone on the default speakers.
        /// </summary>
        public static void PlayBeepTone()
        {
            // A mono 880 Hz tone at 44100 Hz and gain 0.3, cut to 250 ms so playback ends by
            // itself.
            var tone = new SignalGenerator(44100, 1) { Frequency = 880, Gain = 0.3 }.Take(TimeSpan.FromMilliseconds(250));
            var output = new WaveOutEvent();
            // The output disposes itself when playback stops, so no reference to it needs to be
            // kept.
            output.PlaybackStopped += (s, e) => output.Dispose();
            output.Init(tone.ToWaveProvider16());
            output.Play();
        }

        private sealed class RecordingDevice : IRecordingDevice
        {
            private readonly MMDevice _device;
            private readonly IWaveIn _capture;
            private readonly ISampleProvider _samples;
            private readonly BufferedWaveProvider _meterBuffer;

            public RecordingDevice(MMDevice device, RecordingDeviceType deviceType)
            {
                _device = device;
                // The microphone is captured directly, and the speakers are captured through
                // WASAPI loopback of the render device.
                _capture = deviceType == RecordingDeviceType.Microphone ? new WasapiCapture(device) : (IWaveIn)new WasapiLoopbackCapture(device);
                // The buffer converts raw capture bytes into float samples for metering. ReadFully
                // false makes Read return 0 once it is drained, which ends the loop in
                // CaptureDataAvailable; otherwise it would pad with silence and never stop.
                _meterBuffer = new BufferedWaveProvider(_capture.WaveFormat) { DiscardOnBufferOverflow = true, ReadFully = false };
                _samples = _meterBuffer.ToSampleProvider();
                // Gives about one peak report every twentieth of a second for mono. At 48000 Hz
                // this is 2400 samples, which for interleaved stereo arrives every 25 ms.
                SampleAggregator.NotificationCount = _capture.WaveFormat.SampleRate / 20;
                _capture.DataAvailable += CaptureDataAvailable;
                // Keeps IsRecordingNow correct when capture stops on its own, not only through
                // StopRecording.
                _capture.RecordingStopped += (s, e) => IsRecordingNow = false;
            }

            public SampleAggregator SampleAggregator { get; } = new SampleAggregator();
            public bool IsRecordingNow { get; private set; }
            public WaveFormat WaveFormat => _capture.WaveFormat;
            public event EventHandler<WaveInEventArgs> DataAvailable;

            public float MasterVolumeLevelScalar
            {
                get
                {
                    // Returns the endpoint's volume from 0 to 1, or -1 when it cannot be read.
                    try { return _device.AudioEndpointVolume.MasterVolumeLevelScalar; }
                    catch (Exception) { return -1; }
                }
            }

            private void CaptureDataAvailable(object sender, WaveInEventArgs e)
            {
                // Subscribers get the raw block first. The metering below then drains everything
                // just buffered, 1024 floats at a time, into the aggregator.
                DataAvailable?.Invoke(this, e);
                _meterBuffer.AddSamples(e.Buffer, 0, e.BytesRecorded);
                var buffer = new float[1024];
                int read;
                while ((read = _samples.Read(buffer, 0, buffer.Length)) > 0)
                    for (int i = 0; i < read; i++)
                        SampleAggregator.Add(buffer[i]);
            }

            public void StartRecording()
            {
                _capture.StartRecording();
                IsRecordingNow = true;
            }

            public void StopRecording()
            {
                _capture.StopRecording();
                IsRecordingNow = false;
            }

            public void Dispose()
            {
                _capture.Dispose();
            }
        }

        /// <summary>Plays on a wave-out device.</summary>
        private sealed class AudioPlayer : IAudioPlayer
        {
            private readonly WaveOutEvent _output = new WaveOutEvent();
            private Mp3SampleProvider _source;

            public AudioPlayer()
            {
                _output.PlaybackStopped += (s, e) => PlayerStopped?.Invoke(this, EventArgs.Empty);
            }

            /// <summary>
            /// This cast depends on both enums sharing the same member order.
            /// </summary>
            public PlaybackState PlaybackState => (PlaybackState)(int)_output.PlaybackState;

            public event EventHandler PlayerStopped;

            public TimeSpan CurrentTime
            {
                // Before the first Play there is no source, so both times read as zero and setting
                // CurrentTime does nothing.
                get => _source?.Time ?? TimeSpan.Zero;
                set { if (_source != null) _source.Time = value; }
            }

            public TimeSpan TotalTime => _source?.Duration ?? TimeSpan.Zero;

            public void Play(Stream stream, GeneralAudioFormats format)
            {
                // The stream is decoded as MP3, and a new source replaces any earlier one.
                _source = new Mp3SampleProvider(stream);
                // The float samples are converted to 16-bit PCM before they reach the wave-out
                // device.
                _output.Init(_source.ToWaveProvider16());
                _output.Play();
            }

            public void Resume() => _output.Play();

            public void Pause() => _output.Pause();

            public void Stop() => _output.Stop();

            public void Dispose() => _output.Dispose();
        }

        /// <summary>The samples of an MP3 stream, decoded as they are read.</summary>
        private sealed class Mp3SampleProvider : ISampleProvider
        {
            private readonly MpegFile _file;
            /// <summary>
            /// Serializes decoding on the playback thread with seeking from callers, since both
            /// move the same MpegFile position.
            /// </summary>
            private readonly object _lock = new object();

            public Mp3SampleProvider(Stream stream)
            {
                _file = new MpegFile(stream);
                // Decoded samples are 32-bit float at the file's own rate and channel count.
                WaveFormat = WaveFormat.CreateIeeeFloatWaveFormat(_file.SampleRate, _file.Channels);
            }

            public WaveFormat WaveFormat { get; }

            public TimeSpan Duration => _file.Duration;

            public TimeSpan Time
            {
                get { lock (_lock) return _file.Time; }
                // Seeks are clamped to the file: -5 s becomes zero, and a time past Duration
                // becomes Duration.
                set { lock (_lock) _file.Time = value < TimeSpan.Zero ? TimeSpan.Zero : value > Duration ? Duration : value; }
            }

            public int Read(float[] buffer, int offset, int count)
            {
                lock (_lock)
                    return _file.ReadSamples(buffer, offset, count);
            }
        }
    }

    /// <summary>The recorder of systems without WASAPI.</summary>
    public static class AudioRecorderForXp
    {
        public static System.ComponentModel.ISynchronizeInvoke SynchronizeInvoker { get; set; }
    }
}
