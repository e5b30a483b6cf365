// Stand-in for the Windows audio devices that NAudio.Wasapi reaches through COM, which this machine
// lacks. It has one microphone and one speaker device. Each streams, in real time, the WAV file
// that an environment variable names (STUB_MICROPHONE_WAV, STUB_SPEAKERS_WAV), then silence; with
// the variable unset, silence. Only the members that the program calls are here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using NAudio.CoreAudioApi.Interfaces;
using NAudio.Wave;

namespace NAudio.CoreAudioApi
{
    public enum DataFlow
    {
        Render,
        Capture,
        All
    }

    [Flags]
    public enum DeviceState
    {
        Active = 1,
        Disabled = 2,
        NotPresent = 4,
        Unplugged = 8,
        All = 15
    }

    public enum Role
    {
        Console,
        Multimedia,
        Communications
    }

    public struct PropertyKey
    {
        public Guid formatId;
        public int propertyId;
    }

    public class AudioEndpointVolume
    {
        public float MasterVolumeLevelScalar { get; set; } = 1f;
    }

    public class AudioMeterInformation
    {
        /// <summary>
        /// Only a running WasapiCapture of this device sets Peak, and it drops to 0 when that
        /// capture ends. NAudio instead reads the Windows meter, which follows the device's sound
        /// whether or not anything captures it.
        /// </summary>
        internal float Peak;

        /// <summary>The largest sample the device streamed last.</summary>
        public float MasterPeakValue => Peak;
    }

    public class MMDevice : IDisposable
    {
        internal MMDevice(string id, string friendlyName, DataFlow dataFlow, string wavVariable)
        {
            ID = id;
            FriendlyName = friendlyName;
            DataFlow = dataFlow;
            WavVariable = wavVariable;
        }

        internal string WavVariable { get; }

        public string ID { get; }
        public string FriendlyName { get; }
        public DataFlow DataFlow { get; }
        public DeviceState State => DeviceState.Active;
        /// <summary>
        /// Setting MasterVolumeLevelScalar only stores the number here, while NAudio changes the
        /// device volume. The streamed samples are not scaled by it.
        /// </summary>
        public AudioEndpointVolume AudioEndpointVolume { get; } = new AudioEndpointVolume();
        public AudioMeterInformation AudioMeterInformation { get; } = new AudioMeterInformation();

        public void Dispose()
        {
        }
    }

    public class MMDeviceCollection : IEnumerable<MMDevice>
    {
        private readonly List<MMDevice> _devices;

        internal MMDeviceCollection(IEnumerable<MMDevice> devices) { _devices = devices.ToList(); }

        public int Count => _devices.Count;
        public MMDevice this[int index] => _devices[index];
        public IEnumerator<MMDevice> GetEnumerator() => _devices.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class MMDeviceEnumerator : IDisposable
    {
        internal static readonly MMDevice Microphone = new MMDevice("stub-microphone", "Stand-in Microphone", DataFlow.Capture, "STUB_MICROPHONE_WAV");
        internal static readonly MMDevice Speakers = new MMDevice("stub-speakers", "Stand-in Speakers", DataFlow.Render, "STUB_SPEAKERS_WAV");
        private static readonly MMDevice[] Devices = { Microphone, Speakers };

        public MMDeviceCollection EnumerateAudioEndPoints(DataFlow dataFlow, DeviceState dwStateMask)
        {
            return new MMDeviceCollection(Devices.Where(d => (dataFlow == DataFlow.All || d.DataFlow == dataFlow) && (dwStateMask & d.State) != 0));
        }

        /// <summary>
        /// Role is ignored here, while Windows may give different defaults for the console and
        /// communications roles.
        /// </summary>
        public MMDevice GetDefaultAudioEndpoint(DataFlow dataFlow, Role role) => dataFlow == DataFlow.Capture ? Microphone : Speakers;

        public bool HasDefaultAudioEndpoint(DataFlow dataFlow, Role role) => dataFlow != DataFlow.All;

        public MMDevice GetDevice(string id)
        {
            return Devices.FirstOrDefault(d => d.ID == id) ?? throw new ArgumentException("No such audio device: " + id);
        }

        /// <summary>
        /// The client is neither kept nor called, so device changes are never reported. NAudio
        /// registers it with Windows.
        /// </summary>
        public int RegisterEndpointNotificationCallback(IMMNotificationClient client) => 0;

        public int UnregisterEndpointNotificationCallback(IMMNotificationClient client) => 0;

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// Captures what the device streams: its WAV file in real time, then silence.
    /// </summary>
    public class WasapiCapture : IWaveIn
    {
        private static readonly WaveFormat SilenceFormat = new WaveFormat(44100, 16, 1);
        private readonly MMDevice _device;
        private Thread _thread;
        private volatile bool _stop;

        public WasapiCapture(MMDevice captureDevice)
        {
            _device = captureDevice;
            // The format is the WAV file's, or 16-bit mono at 44100 Hz for silence. NAudio's
            // WasapiCapture takes the device's mix format.
            string path = Environment.GetEnvironmentVariable(captureDevice.WavVariable);
            if (!string.IsNullOrEmpty(path))
                using (var reader = new WaveFileReader(path))
                    WaveFormat = reader.WaveFormat;
            else
                WaveFormat = SilenceFormat;
        }

        public WaveFormat WaveFormat { get; set; }

        public event EventHandler<WaveInEventArgs> DataAvailable;
        public event EventHandler<StoppedEventArgs> RecordingStopped;

        public void StartRecording()
        {
            // Calling this again while a stream runs starts a second thread here, where NAudio
            // throws InvalidOperationException.
            _stop = false;
            _thread = new Thread(Stream) { IsBackground = true, Name = "Stand-in capture " + _device.ID };
            _thread.Start();
        }

        public void StopRecording()
        {
            _stop = true;
        }

        private void Stream()
        {
            Exception error = null;
            string path = Environment.GetEnvironmentVariable(_device.WavVariable);
            WaveFileReader reader = null;
            try
            {
                if (!string.IsNullOrEmpty(path))
                    reader = new WaveFileReader(path);
                int blockAlign = WaveFormat.BlockAlign;
                long sent = 0;
                var clock = System.Diagnostics.Stopwatch.StartNew();
                while (!_stop)
                {
                    Thread.Sleep(20);
                    long due = (long)(clock.Elapsed.TotalSeconds * WaveFormat.AverageBytesPerSecond) / blockAlign * blockAlign;
                    int count = (int)(due - sent);
                    if (count <= 0) continue;
                    var buffer = new byte[count];
                    int read = reader != null ? reader.Read(buffer, 0, count) : 0;
                    Array.Clear(buffer, read, count - read);
                    sent += count;
                    _device.AudioMeterInformation.Peak = PeakOf(buffer, count);
                    DataAvailable?.Invoke(this, new WaveInEventArgs(buffer, count));
                }
            }
            catch (Exception ex)
            {
                error = ex;
            }
            finally
            {
                reader?.Dispose();
                _device.AudioMeterInformation.Peak = 0;
            }
            // The event is raised on the capture's own thread. NAudio posts it to the
            // SynchronizationContext captured at construction, when there is one.
            RecordingStopped?.Invoke(this, new StoppedEventArgs(error));
        }

        private float PeakOf(byte[] buffer, int count)
        {
            var samples = new WaveInEventArgs(buffer, count);
            var provider = new BufferedWaveProvider(WaveFormat) { BufferLength = Math.Max(count, WaveFormat.BlockAlign), DiscardOnBufferOverflow = true };
            provider.AddSamples(samples.Buffer, 0, samples.BytesRecorded);
            var floats = new float[count / Math.Max(1, WaveFormat.BitsPerSample / 8)];
            int read = provider.ToSampleProvider().Read(floats, 0, floats.Length);
            float peak = 0;
            for (int i = 0; i < read; i++) peak = Math.Max(peak, Math.Abs(floats[i]));
            return peak;
        }

        public void Dispose()
        {
            _stop = true;
        }
    }
}

namespace NAudio.CoreAudioApi.Interfaces
{
    public interface IMMNotificationClient
    {
        void OnDeviceStateChanged(string deviceId, DeviceState newState);
        void OnDeviceAdded(string pwstrDeviceId);
        void OnDeviceRemoved(string deviceId);
        void OnDefaultDeviceChanged(DataFlow flow, Role role, string defaultDeviceId);
        void OnPropertyValueChanged(string pwstrDeviceId, PropertyKey key);
    }
}

namespace NAudio.Wave
{
    /// <summary>
    /// Captures what the speaker device streams: its WAV file in real time, then silence.
    /// </summary>
    public class WasapiLoopbackCapture : CoreAudioApi.WasapiCapture
    {
        public WasapiLoopbackCapture(CoreAudioApi.MMDevice captureDevice) : base(captureDevice)
        {
        }
    }

    /// <summary>
    /// A wave-out device that plays in real time and discards the sound.
    /// </summary>
    public class WaveOutEvent : IWavePlayer
    {
        private IWaveProvider _provider;
        private Thread _thread;
        private volatile bool _stop;

        public int DeviceNumber { get; set; } = -1;
        public float Volume { get; set; } = 1f;
        public PlaybackState PlaybackState { get; private set; } = PlaybackState.Stopped;
        public WaveFormat OutputWaveFormat => _provider?.WaveFormat;

        public event EventHandler<StoppedEventArgs> PlaybackStopped;

        public void Init(IWaveProvider waveProvider)
        {
            _provider = waveProvider;
        }

        public void Play()
        {
            if (PlaybackState == PlaybackState.Playing) return;
            PlaybackState = PlaybackState.Playing;
            _stop = false;
            _thread = new Thread(Run) { IsBackground = true, Name = "Stand-in wave out" };
            _thread.Start();
        }

        public void Pause()
        {
            _stop = true;
            _thread?.Join();
            PlaybackState = PlaybackState.Paused;
        }

        public void Stop()
        {
            _stop = true;
            if (_thread != null && _thread != Thread.CurrentThread) _thread.Join();
        }

        private void Run()
        {
            Exception error = null;
            try
            {
                var format = _provider.WaveFormat;
                var buffer = new byte[format.AverageBytesPerSecond / 10 / format.BlockAlign * format.BlockAlign];
                while (!_stop)
                {
                    if (_provider.Read(buffer, 0, buffer.Length) <= 0)
                        break;
                    Thread.Sleep(100);
                }
            }
            catch (Exception ex)
            {
                error = ex;
            }
            if (PlaybackState == PlaybackState.Paused && _stop) return;
            PlaybackState = PlaybackState.Stopped;
            PlaybackStopped?.Invoke(this, new StoppedEventArgs(error));
        }

        public void Dispose()
        {
            Stop();
        }
    }

    [Flags]
    public enum AcmDriverDetailsSupportFlags
    {
        Codec = 0x00000001,
        Converter = 0x00000002,
        Filter = 0x00000004,
        Hardware = 0x00000008,
        Async = 0x00000010,
        Local = 0x40000000,
        Disabled = unchecked((int)0x80000000)
    }
}
