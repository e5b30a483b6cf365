using System;

namespace Calrinix.Video.DrShow
{
    /// <summary>How the virtual camera frames the captured window.</summary>
    public enum VideoTranslationMode
    {
        /// <summary>As the recording task sets it.</summary>
        Custom,
        /// <summary>The whole window in the frame, as the preview shows it.</summary>
        FullFraming
    }

    /// <summary>
    /// What the "Calrinix Virtual Camera" renders, for the process it runs in: the frame rate, the
    /// captured window, its framing and overlays, and when the video really started.
    /// </summary>
    public static class CameraConfig
    {
        public static int Fps { get; set; } = 5;
        public static bool PrintClock { get; set; }
        public static bool IsTrialVersion { get; set; }
        public static int DaysLeftForTrial { get; set; }
        public static bool IsSimpleFraming { get; set; }
        public static IntPtr WindowHandle { get; set; }
        public static VideoTranslationMode TranslationMode { get; set; } = VideoTranslationMode.FullFraming;
        public static DateTime StartVideoTime { get; set; } = DateTime.MinValue;
    }
}
