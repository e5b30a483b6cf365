/*
 * Records through RecordingModel from sound devices fed by generated WAV files, then checks the
 * MP3 files, history rows, events, free-space stops, screen choice for video and file-name
 * templates. xUnit builds a new instance for every test, so the constructor gives each test a
 * fresh folder and history file and resets the static MinimumFreeSpace and SplitMp3Channels that
 * would otherwise carry over from an earlier test.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using NAudio.Wave;
using NAudio.Wave.SampleProviders;
using NLayer;
using SkypeRecorder.Core;
using SkypeRecorder.Core.Data;
using SkypeRecorder.Core.Encoding;
using SkypeRecorder.Core.Models;
using Xunit;

namespace CallRecorder.Tests
{
    public class RecordingTests
    {
        private readonly string _folder = Path.Combine(TestFolders.Root, "recordings-" + Guid.NewGuid().ToString("N"));

        public RecordingTests()
        {
            TestFolders.Use();
            Directory.CreateDirectory(_folder);
            // The stand-in devices stream these files; two tones tell the channels apart.
            Environment.SetEnvironmentVariable("STUB_MICROPHONE_WAV", WriteTone("mic.wav", 440, 16000));
            // Besides their tones, the two files differ in sample rate, 16 kHz for the microphone
            // and 48 kHz for the speakers.
            Environment.SetEnvironmentVariable("STUB_SPEAKERS_WAV", WriteTone("speakers.wav", 660, 48000));
            LocalSettings.Default.Mp3Folder = Path.Combine(_folder, "audio");
            LocalSettings.Default.TempFolderForMediaFiles = Path.Combine(_folder, "temp");
            LocalSettings.Default.UseDiskSpaceControl = true;
            LocalSettings.Default.PlayBeepTone = false;
            // Disk space control is on with a minimum of one byte, so recordings start unless a
            // test raises MinimumFreeSpace.
            RecordingModel.MinimumFreeSpace = 1;
            RealTimeMp3Encoder.SplitMp3Channels = false;
            File.Delete(HistoryDataSet.FilePath);
            HistoryDataSet.Initialize();
        }

        private string WriteTone(string name, int frequency, int sampleRate)
        {
            string path = Path.Combine(_folder, name);
            // Writes ten seconds of a mono sine at half gain as 16-bit PCM.
            var tone = new SignalGenerator(sampleRate, 1) { Frequency = frequency, Gain = 0.5 }.Take(TimeSpan.FromSeconds(10));
            WaveFileWriter.CreateWaveFile16(path, tone);
            return path;
        }

        private static double LengthOf(string mp3)
        {
            using (var file = new MpegFile(mp3))
                return file.Duration.TotalSeconds;
        }

        /// <summary>
        /// Sleeps for each value in turn, and after every value but the last toggles the pause
        /// state, passing true after even positions and false after odd ones, so the values
        /// alternate between recorded and paused spans starting with recording. For example, 1500,
        /// 1200, 1000 records for 1.5 s, pauses for 1.2 s and records for 1 s before stopping.
        /// </summary>
        private static void Record(RecordingModel model, params int[] recordPauseMilliseconds)
        {
            model.StartRecording(false);
            for (int i = 0; i < recordPauseMilliseconds.Length; i++)
            {
                Thread.Sleep(recordPauseMilliseconds[i]);
                if (i < recordPauseMilliseconds.Length - 1)
                    model.ChangePauseState(i % 2 == 0);
            }
            model.StopRecording();
        }

        [Fact]
        public void ManualRecordingGivesAnMp3OfTheRecordedTimeAndAHistoryRow()
        {
            var model = RecordingModel.GetRecordingModel();
            int finished = 0, started = 0, paused = 0;
            HistoryDataSet.GetInstance().RecordingFinished += row => finished++;
            EventHandler countStarts = (s, e) => started++, countPauses = (s, e) => paused++;
            model.RecordingStarted += countStarts;
            model.RecordingPaused += countPauses;

            Record(model, 1500, 1200, 1000);
            model.RecordingStarted -= countStarts;
            model.RecordingPaused -= countPauses;

            // Continuing after the pause is no new recording.
            Assert.Equal(1, started);
            Assert.Equal(1, paused);

            Assert.Equal(RecordingState.WaitingStartEvent, model.RecordingState);
            Assert.Equal(1, finished);
            var record = Assert.Single(HistoryDataSet.GetInstance().Records);
            Assert.False(record.InProgress);
            Assert.Equal(Path.Combine(_folder, "audio"), Path.GetDirectoryName(record.FullFileName));
            Assert.True(File.Exists(record.FullFileName));
            Assert.Equal(new FileInfo(record.FullFileName).Length, record.Size);
            // The temporary folder is empty once the MP3 is finished.
            Assert.Empty(Directory.GetFiles(Path.Combine(_folder, "temp")));
            // The pause is left out of the file and of the recorded time.
            Assert.InRange(LengthOf(record.FullFileName), 2.2, 2.9);
            // Both ranges sit around the 1500 + 1000 = 2500 ms recorded, leaving room for start
            // and stop delays.
            Assert.InRange(model.RecordedTime.TotalSeconds, 2.4, 2.8);
        }

        [Fact]
        public void SplitChannelsGiveAMonoFileForEachDevice()
        {
            // The static flag is set before recording starts, so this recording writes a mono file
            // for each device beside the stereo mix.
            RealTimeMp3Encoder.SplitMp3Channels = true;

            Record(RecordingModel.GetRecordingModel(), 1000);

            var record = HistoryDataSet.GetInstance().Records.Single();
            foreach (var file in new[] { record.FullFileNameMic, record.FullFileNameSpeak })
                using (var mono = new MpegFile(file))
                    Assert.Equal(1, mono.Channels);
            using (var stereo = new MpegFile(record.FullFileName))
                Assert.Equal(2, stereo.Channels);
        }

        [Fact]
        public void TooLittleFreeSpaceStopsOrPreventsTheRecording()
        {
            var model = RecordingModel.GetRecordingModel();
            int stops = 0;
            model.StopRecordingNotEnoughFreeSpace += (s, e) => stops++;

            model.StartRecording(false);
            // Raising the minimum after the start makes the space check fail during recording, and
            // the loop waits up to 4 s for the stop.
            RecordingModel.MinimumFreeSpace = long.MaxValue;
            for (int i = 0; i < 40 && model.RecordingState == RecordingState.Recording; i++) Thread.Sleep(100);

            Assert.Equal(RecordingState.WaitingStartEvent, model.RecordingState);
            Assert.Equal(1, stops);
            // The stopped recording keeps its row, marked as finished.
            Assert.False(HistoryDataSet.GetInstance().Records.Single().InProgress);

            // With the minimum still out of reach, a new start is refused at once: the state never
            // leaves waiting, a second stop event fires and no row is added.
            model.StartRecording(false);
            Assert.Equal(RecordingState.WaitingStartEvent, model.RecordingState);
            Assert.Equal(2, stops);
            Assert.Single(HistoryDataSet.GetInstance().Records);
        }

        /// <summary>A video recorded by the model (below the licence check, as a premium start makes it); its width and height.</summary>
        private string RecordVideo(bool isCall)
        {
            var model = RecordingModel.GetRecordingModel();
            model.StartRecording(isCall, true, IntPtr.Zero);
            Thread.Sleep(2000);
            model.StopRecording();
            return VideoRecorderTests.Probe(HistoryDataSet.GetInstance().Records.Last().FullFileNameVideo, "width,height");
        }

        [Fact]
        public void VideoRecordsTheChosenScreen()
        {
            // The tests' display has two screens: 1280x800 (primary) and 1024x768 (.ci/run).
            LocalSettings.Default.Mp4Folder = Path.Combine(_folder, "video");
            // ScreenIndex 1 picks the second screen, and -1 the primary one.
            LocalSettings.Default.ScreenIndex = 1;
            Assert.Equal("1024,768", RecordVideo(false));
            LocalSettings.Default.ScreenIndex = -1;
            Assert.Equal("1280,800", RecordVideo(false));

            // A call's video takes its own chosen screen only for a full screen with a codec of its own.
            LocalSettings.Default.SelectedScreenForSkype = 1;
            LocalSettings.Default.VideoMp4UseAdvancedSettings = true;
            LocalSettings.Default.VideoMp4AdvancedResolutionLevelForSkype = 5;
            LocalSettings.Default.VideoCodecForSkype = "Xvid";
            Assert.Equal("1024,768", RecordVideo(true));
            LocalSettings.Default.VideoCodecForSkype = "Embedded";
            Assert.Equal("1280,800", RecordVideo(true));
        }

        [Fact]
        public void FileNamesFollowTheTemplate()
        {
            var start = new DateTime(2026, 3, 4, 5, 6, 7);

            // {date-time} becomes the start time as year-month-day_hour-minute-second, each name
            // fills its placeholder, and .mp3 is appended.
            Assert.Equal("2026-03-04_05-06-07_SkypeCall_me_Bob.mp3",
                RecordingModel.MakeFileName("{date-time}_SkypeCall_{MySkypeName}_{ParticipantSkypeName}", start, "me", "Bob"));
            // An empty participant name drops its placeholder together with the underscore before
            // it.
            Assert.Equal("2026-03-04_05-06-07_SkypeCall_me.mp3",
                RecordingModel.MakeFileName("{date-time}_SkypeCall_{MySkypeName}_{ParticipantSkypeName}", start, "me", ""));
            // The slash in the name does not survive into the file name, a null participant is
            // accepted, and spaces are mapped to underscores before comparing so either separator
            // passes.
            Assert.Equal("call_a_b.mp3", RecordingModel.MakeFileName("call {MySkypeName}", start, "a/b", null).Replace(' ', '_'));
            // A blank template falls back to the date and time alone.
            Assert.Equal("2026-03-04_05-06-07.mp3", RecordingModel.MakeFileName("  ", start, "me", "Bob"));
        }
    }
}
