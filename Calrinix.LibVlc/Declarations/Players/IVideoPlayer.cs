using System;
using Calrinix.LibVlc.Declarations.Media;

namespace Calrinix.LibVlc.Declarations.Players;

/// <summary>
/// A libVLC player that shows video in a window.
/// </summary>
public interface IVideoPlayer : IDisposable
{
    /// <summary>The window the video is drawn in: a window handle, or the X11 window id under X.</summary>
    IntPtr WindowHandle { get; set; }

    bool IsPlaying { get; }

    /// <summary>Raised when the medium starts playing.</summary>
    event EventHandler Playing;

    /// <summary>Raised when the medium cannot be played.</summary>
    event EventHandler EncounteredError;

    void Open(IMedia media);
    void Play();
    void Stop();
}
