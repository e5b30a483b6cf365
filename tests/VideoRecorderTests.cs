/*
 * Runs the video recorder through its text commands, both in process through CommandProcessor and
 * as a separate process fed on standard input, and checks the recorded MP4 files with ffprobe.
 * RecordingTests also uses Probe to read a recorded video's width and height.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using Calrinix.Video;
using LanteNor;
using Xunit;

namespace CallRecorder.Tests
{
    public class VideoRecorderTests
    {
        /// <summary>What ffprobe tells of the video's first video stream: the entries, comma-separated.</summary>
        internal static string Probe(string video, string entries)
        {
            // -count_frames decodes the stream so nb_read_frames is filled, and csv=p=0 drops the
            // section name, so two entries come back as, for example, 1024,768; the path is quoted
            // in case it holds spaces.
            using (var probe = Process.Start(new ProcessStartInfo("ffprobe", "-v error -count_frames -select_streams v:0 -show_entries stream=" + entries + " -of csv=p=0 \"" + video + "\"")
                   { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                // Standard output is read to the end before WaitForExit, so ffprobe cannot block
                // on a full pipe.
                string output = probe.StandardOutput.ReadToEnd().Trim();
                probe.WaitForExit();
                return output;
            }
        }

        private static int FramesOf(string video) => int.Parse(Probe(video, "nb_read_frames"), CultureInfo.InvariantCulture);

        [Fact]
        public void StartTaskRecordsTheTaskIntoItsFileAndAnswersItsState()
        {
            string folder = Path.Combine(TestFolders.Root, "video-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string taskFile = Path.Combine(folder, "call.task"), video = Path.Combine(folder, "call.mp4");
            // The task is written to a file first, because StartTask takes a file path.
            new VideoRecordingTask { DeviceType = VideoDeviceType.Video, Fps = 10, TargetFile = video }.Serialize(taskFile);

            Assert.Equal(VideoCommandsConsole.AnswerStateRecordingNow, CommandProcessor.DoCommand("StartTask " + taskFile));
            // Starting the task consumes its file.
            Assert.False(File.Exists(taskFile));
            System.Threading.Thread.Sleep(2000);
            Assert.StartsWith(VideoCommandsConsole.AnswerStartVideoTime, CommandProcessor.DoCommand("getstartvideotime"));
            Assert.Equal(VideoCommandsConsole.AnswerStateReady, CommandProcessor.DoCommand("StopRecording"));

            Assert.Contains("Video started", CommandProcessor.DoCommand("GetLogMessages"));
            // At 10 frames per second for about two seconds roughly 20 frames are expected, and
            // the range allows for start and stop delays.
            Assert.InRange(FramesOf(video), 5, 40);
            // Commands match without regard to case, as the mixed-case commands here show, and an
            // unknown command gets an answer of its own.
            Assert.Equal(VideoCommandsConsole.AnswerCommandUnknown, CommandProcessor.DoCommand("Record"));
            Assert.Equal(VideoCommandsConsole.AnswerExit, CommandProcessor.DoCommand("EXIT"));
        }

        [Fact]
        public void TheEndOfInputStopsTheRecordingAndEndsTheRecorder()
        {
            string video = Path.Combine(TestFolders.Root, "closed-" + Guid.NewGuid().ToString("N") + ".mp4");
            // The recorder executable beside the tests is started under mono with standard input
            // and output redirected.
            var start = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LanteNor.exe") + "\"") { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true };
            using (var recorder = Process.Start(start))
            {
                recorder.StandardInput.WriteLine("StartToFile " + video);
                System.Threading.Thread.Sleep(2000);
                // Closing standard input gives the recorder end of input, which has to stop the
                // recording and end the process with exit code 0.
                recorder.StandardInput.Close();
                // Output is drained so the recorder cannot block on a full pipe before it exits.
                recorder.StandardOutput.ReadToEnd();
                recorder.WaitForExit();

                Assert.Equal(0, recorder.ExitCode);
                Assert.InRange(FramesOf(video), 5, 40);
            }
        }

        [Fact]
        public void TaskFilesKeepEveryPartOfTheTask()
        {
            string file = Path.Combine(TestFolders.Root, "round-trip-" + Guid.NewGuid().ToString("N") + ".task");
            // Every field is set away from its default, so a field lost in the file would fail an
            // assertion.
            var task = new VideoRecordingTask
            {
                DeviceType = VideoDeviceType.Camera, Resolutions = VideoResolutions.V800x600, Fps = 15, TargetFile = "/tmp/x.mp4",
                PrintClock = true, IsTrialVersion = true, DaysLeftForTrial = 3, IsSimpleFraming = true, WindowHandle = 0x1234567890
            };

            task.Serialize(file);
            var read = VideoRecordingTask.Deserialize(file);

            Assert.Equal(task.DeviceType, read.DeviceType);
            Assert.Equal(task.Resolutions, read.Resolutions);
            Assert.Equal(15, read.Fps);
            Assert.Equal("/tmp/x.mp4", read.TargetFile);
            Assert.True(read.PrintClock && read.IsTrialVersion && read.IsSimpleFraming);
            Assert.Equal(3, read.DaysLeftForTrial);
            // The handle needs more than 32 bits, so this checks that the value is kept whole.
            Assert.Equal(0x1234567890, read.WindowHandle);
            // The quality text is built from the resolution and frame rate of the task read back
            // from the file.
            Assert.Equal("Video resolution 800x600, 15 frames per second", read.GetQualityString());
        }
    }
}
