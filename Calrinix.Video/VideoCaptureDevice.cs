using System;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using Calrinix.LibVlc.Declarations;
using Calrinix.LibVlc.Declarations.Media;
using Calrinix.LibVlc.Declarations.Players;
using Calrinix.LibVlc.Implementation;

namespace Calrinix.Video
{
    /// <summary>A device that records a video task to its file.</summary>
    public interface IVideoCaptureDevice : IDisposable
    {
        void StartRecording(VideoRecordingTask task);
        void StopRecording();
        string GetLog();
        void ClearLog();
    }

    /// <summary>
    /// Records through libVLC: a screencast by its screen capture, a call's video by the
    /// "Calrinix Virtual Camera", to an MPEG-4 file. It tells when the video really started, and
    /// keeps a log.
    /// </summary>
    public class VideoCaptureDevice : IVideoCaptureDevice
    {
        private readonly StringBuilder _log = new StringBuilder();
        /// <summary>
        /// Guards _log for Log, GetLog and ClearLog.
        /// </summary>
        private readonly object _lock = new object();
        private IMediaPlayerFactory _factory;
        private IVideoPlayer _player;
        private IMedia _media;

        /// <summary>When the last video started, DateTime.MinValue before.</summary>
        public static DateTime StartVideoTime { get; private set; } = DateTime.MinValue;

        /// <summary>Told when the video really starts.</summary>
        public Action<DateTime> SetStartVideoTime { get; set; }

        public void StartRecording(VideoRecordingTask task)
        {
            StopRecording();
            // Zero or negative frame rates become 5.
            int fps = task.Fps > 0 ? task.Fps : 5;
            Log("Recording " + task.DeviceType + " at " + fps + " fps to " + task.TargetFile);
            // findLibvlc is false, so no registry lookup for VLC's folder is made here.
            _factory = new MediaPlayerFactory(false, false);
            Log("libVLC " + _factory.Version);
            _player = _factory.CreatePlayer<IVideoPlayer>();
            _player.Playing += (s, e) => Started();
            _player.EncounteredError += (s, e) => Log("libVLC could not record");
            if (task.DeviceType == VideoDeviceType.Video)
            {
                var screen = _factory.CreateMedia<IScreenCaptureMedia>("screen://");
                screen.Fps = fps;
                screen.CaptureFile = task.TargetFile;
                screen.InitializeOptions();
                _media = screen;
            }
            else
            {
                var camera = _factory.CreateMedia<ICalrinixMedia>("dshow://");
                camera.Fps = fps;
                camera.Resolutions = ResolutionText(task.Resolutions);
                // Fixed at 1024 for the camera; the screen branch sets no bitrate.
                camera.VideoBitrate = 1024;
                camera.CaptureFile = task.TargetFile;
                camera.InitializeOptions();
                _media = camera;
            }
            // The screen area options are added after InitializeOptions and before Open, so they
            // are part of the medium when playback starts.
            _media.AddOptions(ScreenArea(task.ScreenIndex));
            _player.Open(_media);
            _player.Play();
        }

        /// <summary>libVLC's screen capture limited to the task's screen.</summary>
        private static string[] ScreenArea(int screenIndex)
        {
            var screens = Screen.AllScreens;
            // An out-of-range index falls back to the primary screen; index 2 with two screens
            // uses the primary.
            var bounds = (screenIndex >= 0 && screenIndex < screens.Length ? screens[screenIndex] : Screen.PrimaryScreen).Bounds;
            // E.g. a 1280x1024 screen at 1920,0 gives ":screen-left=1920", ":screen-top=0",
            // ":screen-width=1280", ":screen-height=1024".
            return new[] { ":screen-left=" + bounds.Left, ":screen-top=" + bounds.Top, ":screen-width=" + bounds.Width, ":screen-height=" + bounds.Height };
        }

        private void Started()
        {
            var now = DateTime.Now;
            StartVideoTime = now;
            SetStartVideoTime?.Invoke(now);
            Log("Video started");
        }

        /// <summary>
        /// Unlisted values give an empty string.
        /// </summary>
        private static string ResolutionText(VideoResolutions resolution)
        {
            switch (resolution)
            {
                case VideoResolutions.V480x360: return "480x360";
                case VideoResolutions.V640x480: return "640x480";
                case VideoResolutions.V800x600: return "800x600";
                case VideoResolutions.V1024x768: return "1024x768";
                default: return string.Empty;
            }
        }

        /// <summary>
        /// Does nothing when no player exists, so Dispose and StartRecording can always call it.
        /// The player is stopped and released before the medium and the factory it was made on.
        /// </summary>
        public void StopRecording()
        {
            if (_player == null) return;
            _player.Stop();
            _player.Dispose();
            _media.Dispose();
            _factory.Dispose();
            _player = null;
            _media = null;
            _factory = null;
            Log("Recording stopped");
        }

        private void Log(string message)
        {
            // Each line starts with an invariant time stamp, e.g. "14:03:07.250 Video started".
            lock (_lock)
                _log.AppendLine(DateTime.Now.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture) + " " + message);
        }

        public string GetLog()
        {
            // TrimEnd removes the newline after the last entry.
            lock (_lock)
                return _log.ToString().TrimEnd();
        }

        public void ClearLog()
        {
            lock (_lock)
                _log.Clear();
        }

        public void Dispose() => StopRecording();
    }
}
