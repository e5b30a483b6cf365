/*
 * Start makes a Job. The Job launches one sox process per output file, each reading raw 16-bit PCM
 * on its standard input, and a background thread that writes, every 50 ms, what the stopwatch says
 * is due. Each device feeds a Channel that buffers its data events and turns them into mono
 * samples at 44100 Hz; the pump pulls equal counts from both channels to build stereo frames.
 * Pause, Resume, Stop and the pump share one lock, so writes never overlap. Stop closes sox's
 * input, which is how sox learns to finish the files. Errors from the pump thread and from sox go
 * out through ThreadException.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using NAudio.Wave;
using NAudio.Wave.SampleProviders;
using SkypeRecorder.Core.Recording;

namespace SkypeRecorder.Core.Encoding
{
    /// <summary>
    /// Encodes the recording to MP3 while it is made, by piping the sound to sox: the microphone
    /// on the left and the speakers on the right of one stereo file, and with SplitMp3Channels each
    /// to a mono file of its own as well.
    /// </summary>
    public static class RealTimeMp3Encoder
    {
        /// <summary>
        /// Frames per second for every output: the channels resample to it, and sox is told to
        /// expect it.
        /// </summary>
        public const int SampleRate = 44100;

        /// <summary>Writes the microphone and the speakers to files of their own as well.</summary>
        public static bool SplitMp3Channels { get; set; }

        /// <summary>The window that the encoder's thread errors are raised on.</summary>
        public static ISynchronizeInvoke SynchronizeInvoke { get; set; }

        public static event ThreadExceptionEventHandler ThreadException;

        /// <summary>The names of the mono files beside the stereo one.</summary>
        public static string MicFileName(string mp3File) => Path.ChangeExtension(mp3File, null) + "_mic.mp3";

        public static string SpeakersFileName(string mp3File) => Path.ChangeExtension(mp3File, null) + "_speakers.mp3";

        /// <summary>
        /// Starts encoding what the devices capture (either may be null) into mp3File.
        /// </summary>
        public static Job Start(string mp3File, IRecordingDevice microphone, IRecordingDevice speakers)
        {
            // The setting is read once here, so changing SplitMp3Channels later does not affect a
            // running job.
            return new Job(mp3File, microphone, speakers, SplitMp3Channels);
        }

        private static void RaiseThreadException(Exception exception)
        {
            var handler = ThreadException;
            // With no subscriber, the error is dropped.
            if (handler == null) return;
            var invoker = SynchronizeInvoke;
            var args = new ThreadExceptionEventArgs(exception);
            // From another thread, the handler is queued on the window with BeginInvoke and a null
            // sender, and this thread does not wait for it. Otherwise it runs here.
            if (invoker != null && invoker.InvokeRequired)
                invoker.BeginInvoke(handler, new object[] { null, args });
            else
                handler(null, args);
        }

        /// <summary>
        /// One recording's encoding. The sound is written by the clock: each device's samples in
        /// the time that passes while not paused, silence where a device gives none or is muted,
        /// so the file is as long as the time recorded.
        /// </summary>
        public sealed class Job
        {
            private readonly Channel _microphone;
            private readonly Channel _speakers;
            /// <summary>
            /// Index 0 is always the stereo process. Indexes 1 and 2, the mic and the speakers,
            /// exist only when splitting, and WriteDue relies on this order.
            /// </summary>
            private readonly List<Process> _sox = new List<Process>();
            /// <summary>
            /// Runs only while recording and not paused; its elapsed time sets how many samples are
            /// due.
            /// </summary>
            private readonly Stopwatch _clock = new Stopwatch();
            private readonly Thread _pump;
            private readonly object _lock = new object();
            /// <summary>
            /// Samples per channel written so far; changed only by WriteDue, under _lock.
            /// </summary>
            private long _written;
            /// <summary>
            /// Volatile, so the pump's loop sees a change made by Stop or by its own error handler
            /// without taking the lock on each check.
            /// </summary>
            private volatile bool _stop;

            internal Job(string mp3File, IRecordingDevice microphone, IRecordingDevice speakers, bool split)
            {
                FileName = mp3File;
                _microphone = new Channel(microphone);
                _speakers = new Channel(speakers);
                // The processes are started before the clock, so they are ready when the first
                // samples come due.
                _sox.Add(StartSox(mp3File, 2));
                if (split)
                {
                    MicFile = MicFileName(mp3File);
                    SpeakersFile = SpeakersFileName(mp3File);
                    _sox.Add(StartSox(MicFile, 1));
                    _sox.Add(StartSox(SpeakersFile, 1));
                }
                // Started just before the pump, so the first write, after about 50 ms, has roughly
                // 2205 samples due.
                _clock.Start();
                _pump = new Thread(Pump) { IsBackground = true, Name = "MP3 encoder" };
                _pump.Start();
            }

            public string FileName { get; }
            public string MicFile { get; }
            public string SpeakersFile { get; }

            /// <summary>The sound time encoded so far.</summary>
            public TimeSpan Encoded => TimeSpan.FromSeconds((double)Interlocked.Read(ref _written) / SampleRate);

            public bool MicrophoneMuted { get => _microphone.Muted; set => _microphone.Muted = value; }
            public bool SpeakersMuted { get => _speakers.Muted; set => _speakers.Muted = value; }

            public void Pause()
            {
                lock (_lock)
                {
                    // Writes up to the pause first so the sound before it is kept; the stopped
                    // clock then adds no due samples until Resume.
                    WriteDue();
                    _clock.Stop();
                }
            }

            public void Resume()
            {
                lock (_lock)
                {
                    // Drops what the devices delivered while paused, so it is not written after
                    // the pause as if it were live.
                    _microphone.Clear();
                    _speakers.Clear();
                    _clock.Start();
                }
            }

            /// <summary>Writes what is due, closes the files and waits for sox to finish them.</summary>
            public void Stop()
            {
                lock (_lock)
                {
                    // A second call returns here.
                    if (_stop) return;
                    WriteDue();
                    _clock.Stop();
                    // Set inside the lock after the last write, so the pump cannot add samples
                    // after it.
                    _stop = true;
                }
                // Waited on outside the lock, because the pump takes the same lock and could not
                // finish otherwise.
                _pump.Join();
                foreach (var sox in _sox)
                {
                    // Closing standard input signals end of input to sox; it may already be closed
                    // if sox has ended.
                    try { sox.StandardInput.Close(); } catch (IOException) { }
                    // Each sox process gets 30 seconds to finish its file before it is killed.
                    if (!sox.WaitForExit(30000)) sox.Kill();
                    string error = sox.StandardError.ReadToEnd();
                    if (sox.ExitCode != 0)
                        RaiseThreadException(new IOException("sox ended with " + sox.ExitCode + ": " + error.Trim()));
                    sox.Dispose();
                }
                _microphone.Dispose();
                _speakers.Dispose();
            }

            private static Process StartSox(string file, int channels)
            {
                // Raw signed 16-bit little-endian input (-L) at 44100 Hz with the given channel
                // count, read from standard input (-) and encoded to MP3 into file; -q silences
                // sox's progress output.
                var info = new ProcessStartInfo("sox", string.Format(
                    "-q -t raw -r {0} -e signed-integer -b 16 -c {1} -L - -t mp3 \"{2}\"", SampleRate, channels, file))
                {
                    UseShellExecute = false,
                    RedirectStandardInput = true,
                    RedirectStandardError = true,
                    CreateNoWindow = true
                };
                return Process.Start(info);
            }

            private void Pump()
            {
                // Each pass sleeps 50 ms, then writes under the lock what the clock says is due.
                while (!_stop)
                {
                    Thread.Sleep(50);
                    try
                    {
                        // _stop is checked again inside the lock, since Stop may have set it
                        // during the sleep.
                        lock (_lock)
                            if (!_stop) WriteDue();
                    }
                    catch (Exception ex)
                    {
                        // Any error ends the pump, and the job writes nothing more.
                        _stop = true;
                        RaiseThreadException(ex);
                    }
                }
            }

            private void WriteDue()
            {
                // For example, 1.0 s elapsed is 44100 samples; with 40000 written, 4100 are due
                // and the stereo buffer gets 16400 bytes.
                long due = (long)(_clock.Elapsed.TotalSeconds * SampleRate) - _written;
                if (due <= 0) return;
                // Both reads return exactly due samples, with silence where data is missing, so
                // the two sides stay aligned.
                var mic = _microphone.Read((int)due);
                var speakers = _speakers.Read((int)due);
                var stereo = new byte[due * 4];
                for (int i = 0; i < due; i++)
                {
                    // Each frame is 4 bytes: the microphone's 16-bit sample on the left and the
                    // speakers' sample on the right.
                    BitConverter.GetBytes(mic[i]).CopyTo(stereo, i * 4);
                    BitConverter.GetBytes(speakers[i]).CopyTo(stereo, i * 4 + 2);
                }
                _sox[0].StandardInput.BaseStream.Write(stereo, 0, stereo.Length);
                if (_sox.Count == 3)
                {
                    // The mono files get the same samples as the two sides of the stereo file.
                    WriteMono(_sox[1], mic);
                    WriteMono(_sox[2], speakers);
                }
                _written += due;
            }

            private static void WriteMono(Process sox, short[] samples)
            {
                var bytes = new byte[samples.Length * 2];
                // BlockCopy copies the shorts' bytes as the machine lays them out; sox reads them
                // as little-endian (-L).
                Buffer.BlockCopy(samples, 0, bytes, 0, bytes.Length);
                sox.StandardInput.BaseStream.Write(bytes, 0, bytes.Length);
            }
        }

        /// <summary>
        /// A device's sound on its way to the encoder: buffered as it arrives, read as mono at the
        /// encoder's rate.
        /// </summary>
        private sealed class Channel : IDisposable
        {
            /// <summary>
            /// Not owned here: Dispose only unsubscribes and leaves the device to its owner.
            /// </summary>
            private readonly IRecordingDevice _device;
            private readonly BufferedWaveProvider _buffer;
            private readonly ISampleProvider _samples;

            public Channel(IRecordingDevice device)
            {
                _device = device;
                // A missing device leaves the buffer and samples null; Read then gives silence and
                // Clear does nothing.
                if (device == null) return;
                // The buffer holds up to 10 s, and new data is dropped when it is full. ReadFully
                // pads reads with zeros when the buffer runs short.
                _buffer = new BufferedWaveProvider(device.WaveFormat) { DiscardOnBufferOverflow = true, ReadFully = true, BufferDuration = TimeSpan.FromSeconds(10) };
                ISampleProvider samples = _buffer.ToSampleProvider();
                // Stereo is mixed down to one channel; more than two channels are reduced to one
                // by the multiplexer.
                if (samples.WaveFormat.Channels == 2)
                    samples = new StereoToMonoSampleProvider(samples);
                else if (samples.WaveFormat.Channels > 2)
                    samples = new MultiplexingSampleProvider(new[] { samples }, 1);
                // Resampled only when the device's rate differs; a 48000 Hz device, for example,
                // becomes 44100.
                if (samples.WaveFormat.SampleRate != SampleRate)
                    samples = new WdlResamplingSampleProvider(samples, SampleRate);
                _samples = samples;
                device.DataAvailable += DeviceDataAvailable;
            }

            public bool Muted { get; set; }

            /// <summary>
            /// Runs on the device's capture thread; the buffer takes the bytes in the device's own
            /// format.
            /// </summary>
            private void DeviceDataAvailable(object sender, WaveInEventArgs e) => _buffer.AddSamples(e.Buffer, 0, e.BytesRecorded);

            public void Clear() => _buffer?.ClearBuffer();

            public short[] Read(int count)
            {
                var result = new short[count];
                if (_samples == null) return result;
                var floats = new float[count];
                int read = 0;
                while (read < count)
                {
                    // Loops in case a read returns fewer samples than asked. A result of 0 ends
                    // the loop, and the rest of the result stays silent.
                    int n = _samples.Read(floats, read, count - read);
                    if (n <= 0) break;
                    read += n;
                }
                // The buffer is read even while muted, so unmuting starts with current sound, not
                // with old buffered data.
                if (Muted) return result;
                for (int i = 0; i < read; i++)
                    result[i] = (short)(Math.Max(-1f, Math.Min(1f, floats[i])) * short.MaxValue);
                return result;
            }

            public void Dispose()
            {
                if (_device != null) _device.DataAvailable -= DeviceDataAvailable;
            }
        }
    }
}
