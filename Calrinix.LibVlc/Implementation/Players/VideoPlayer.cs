/*
 * Wraps a libVLC media player that draws into a given window and turns libVLC's Playing and
 * EncounteredError notifications into .NET events. One delegate instance is attached for both
 * events in the constructor and detached in Dispose before the player is released. The events are
 * raised from libVLC's callback.
 */
using System;
using Calrinix.LibVlc.Declarations.Media;
using Calrinix.LibVlc.Declarations.Players;
using Calrinix.LibVlc.Implementation.Media;
using Calrinix.LibVlc.Wrapper;

namespace Calrinix.LibVlc.Implementation.Players;

/// <summary>
/// A libVLC media player that draws into a window: its hwnd on Windows, its X11 window id under X.
/// </summary>
internal class VideoPlayer : IVideoPlayer
{
    private IntPtr _player;
    private IntPtr _windowHandle;
    /// <summary>
    /// Held in a field so the delegate stays alive as long as libVLC holds its pointer, and so the
    /// same instance is passed to attach and detach.
    /// </summary>
    private readonly VlcEventHandlerDelegate _onEvent;

    public VideoPlayer(IntPtr hMediaLib)
    {
        _player = LibVlcMethods.libvlc_media_player_new(hMediaLib);
        _onEvent = OnEvent;
        var events = LibVlcMethods.libvlc_media_player_event_manager(_player);
        LibVlcMethods.libvlc_event_attach(events, libvlc_event_e.MediaPlayerPlaying, _onEvent, IntPtr.Zero);
        LibVlcMethods.libvlc_event_attach(events, libvlc_event_e.MediaPlayerEncounteredError, _onEvent, IntPtr.Zero);
    }

    public event EventHandler Playing;
    public event EventHandler EncounteredError;

    public IntPtr WindowHandle
    {
        get => _windowHandle;
        set
        {
            _windowHandle = value;
            if (LibVlcMethods.IsWindows)
                LibVlcMethods.libvlc_media_player_set_hwnd(_player, value);
            else
                LibVlcMethods.libvlc_media_player_set_xwindow(_player, (uint)value.ToInt64());
        }
    }

    /// <summary>
    /// A disposed player reports false without calling libVLC.
    /// </summary>
    public bool IsPlaying => _player != IntPtr.Zero && LibVlcMethods.libvlc_media_player_is_playing(_player) != 0;

    /// <summary>
    /// Accepts only media built on BasicMedia, since it needs the native handle; other IMedia types
    /// throw InvalidCastException.
    /// </summary>
    public void Open(IMedia media) => LibVlcMethods.libvlc_media_player_set_media(_player, ((BasicMedia)media).Handle);

    public void Play()
    {
        // libVLC returns nonzero when playback cannot start.
        if (LibVlcMethods.libvlc_media_player_play(_player) != 0)
            throw new InvalidOperationException("libVLC cannot play: " + LibVlcMethods.FromUtf8(LibVlcMethods.libvlc_errmsg()));
    }

    public void Stop() => LibVlcMethods.libvlc_media_player_stop(_player);

    /// <summary>
    /// Only the two attached event types are handled; e.type is compared with the enum values as
    /// integers.
    /// </summary>
    private void OnEvent(ref libvlc_event_t e, IntPtr userData)
    {
        if (e.type == (int)libvlc_event_e.MediaPlayerPlaying)
            Playing?.Invoke(this, EventArgs.Empty);
        else if (e.type == (int)libvlc_event_e.MediaPlayerEncounteredError)
            EncounteredError?.Invoke(this, EventArgs.Empty);
    }

    public void Dispose()
    {
        // Detaching first means no callback reaches this object once the player is released; a
        // zero player makes repeated calls do nothing.
        if (_player == IntPtr.Zero) return;
        var events = LibVlcMethods.libvlc_media_player_event_manager(_player);
        LibVlcMethods.libvlc_event_detach(events, libvlc_event_e.MediaPlayerPlaying, _onEvent, IntPtr.Zero);
        LibVlcMethods.libvlc_event_detach(events, libvlc_event_e.MediaPlayerEncounteredError, _onEvent, IntPtr.Zero);
        LibVlcMethods.libvlc_media_player_release(_player);
        _player = IntPtr.Zero;
    }
}
