using System;
using System.Collections.Generic;
using Calrinix.LibVlc.Declarations.Media;

namespace Calrinix.LibVlc.Implementation.Media;

/// <summary>
/// libVLC's capture of the screen ("screen://") at a frame rate, recorded when CaptureFile is set.
/// </summary>
internal class ScreenCaptureMedia : BasicMedia, IScreenCaptureMedia
{
    public ScreenCaptureMedia(IntPtr hMediaLib) : base(hMediaLib)
    {
    }

    public int Fps { get; set; } = 1;

    public string CaptureFile { get; set; } = string.Empty;

    public void InitializeOptions()
    {
        var options = new List<string> { string.Format(":screen-fps={0}", Fps) };
        if (!string.IsNullOrEmpty(CaptureFile))
            options.Add(CaptureOption(CaptureFile, 0, Fps));
        AddOptions(options);
    }
}
