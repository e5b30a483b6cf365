using System;
using System.IO;
using System.Xml.Serialization;

namespace Calrinix.Video
{
    /// <summary>
    /// What a video recording captures: a call's video or a screen.
    /// </summary>
    public enum VideoDeviceType
    {
        Video = 0,
        Camera = 1,
        CameraImage = 1
    }

    public enum VideoResolutions
    {
        V480x360,
        V640x480,
        V800x600,
        V1024x768,
        FullScreen
    }

    /// <summary>
    /// One video capture job: what is recorded, at which size and frame rate, into which file. The
    /// host writes it to a task file that the video recorder reads.
    /// </summary>
    public class VideoRecordingTask
    {
        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(VideoRecordingTask));

        public VideoDeviceType DeviceType { get; set; }
        public VideoResolutions Resolutions { get; set; }
        public int Fps { get; set; }
        /// <summary>The MPEG-4 file recorded to.</summary>
        public string TargetFile { get; set; }
        public bool PrintClock { get; set; }
        public bool IsTrialVersion { get; set; }
        public int DaysLeftForTrial { get; set; }
        public bool IsSimpleFraming { get; set; }
        /// <summary>The call window captured, as a number so that the task file can hold it.</summary>
        public long WindowHandle { get; set; }
        /// <summary>The screen captured, as Screen.AllScreens numbers them; -1 or out of range is the primary screen.</summary>
        public int ScreenIndex { get; set; } = -1;

        public static VideoRecordingTask Deserialize(string path)
        {
            using (var reader = File.OpenRead(path))
                return (VideoRecordingTask)Serializer.Deserialize(reader);
        }

        public void Serialize(string path)
        {
            using (var writer = File.Create(path))
                Serializer.Serialize(writer, this);
        }

        /// <summary>
        /// "Video resolution 640x480, 5 frames per second" for a call, "Full screen, 5 frames per
        /// second" for a screencast.
        /// </summary>
        public string GetQualityString()
        {
            string result = "Full screen, ";
            if (DeviceType == VideoDeviceType.Camera)
            {
                result = "Video resolution ";
                switch (Resolutions)
                {
                    case VideoResolutions.V480x360: result += "480x360, "; break;
                    case VideoResolutions.V640x480: result += "640x480, "; break;
                    case VideoResolutions.V800x600: result += "800x600, "; break;
                    case VideoResolutions.V1024x768: result += "1024x768, "; break;
                }
            }
            return string.Format("{0}{1} frames per second", result, Fps);
        }
    }

    /// <summary>
    /// The quality levels of the options pages, level N at index N-1: four for calls, seven for
    /// screencasts.
    /// </summary>
    public static class VideoPresets
    {
        public static readonly VideoRecordingTask[] SkypePresets =
        {
            new VideoRecordingTask { DeviceType = VideoDeviceType.Camera, Resolutions = VideoResolutions.V480x360, Fps = 5 },
            new VideoRecordingTask { DeviceType = VideoDeviceType.Camera, Resolutions = VideoResolutions.V640x480, Fps = 10 },
            new VideoRecordingTask { DeviceType = VideoDeviceType.Camera, Resolutions = VideoResolutions.V800x600, Fps = 15 },
            new VideoRecordingTask { DeviceType = VideoDeviceType.Camera, Resolutions = VideoResolutions.V1024x768, Fps = 25 },
        };

        public static readonly VideoRecordingTask[] ScreenPresets =
        {
            new VideoRecordingTask { Resolutions = VideoResolutions.FullScreen, Fps = 1 },
            new VideoRecordingTask { Resolutions = VideoResolutions.FullScreen, Fps = 2 },
            new VideoRecordingTask { Resolutions = VideoResolutions.FullScreen, Fps = 5 },
            new VideoRecordingTask { Resolutions = VideoResolutions.FullScreen, Fps = 10 },
            new VideoRecordingTask { Resolutions = VideoResolutions.FullScreen, Fps = 15 },
            new VideoRecordingTask { Resolutions = VideoResolutions.FullScreen, Fps = 20 },
            new VideoRecordingTask { Resolutions = VideoResolutions.FullScreen, Fps = 25 },
        };
    }
}
