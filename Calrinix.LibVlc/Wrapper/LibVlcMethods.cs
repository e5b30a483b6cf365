/*
 * Declares the libVLC C functions the wrapper calls, all loaded from the native "libvlc" library
 * with the Cdecl convention, plus helpers for UTF-8 strings. Strings go to libVLC as
 * NUL-terminated UTF-8 byte arrays built by Utf8. Strings returned as pointers are read by
 * FromUtf8 without being freed. IsWindows decides between hwnd and X window output and whether the
 * registry lookup for VLC's folder runs.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using Calrinix.LibVlc.Implementation;

namespace Calrinix.LibVlc.Wrapper;

/// <summary>
/// libVLC 3's C API, as far as the wrapper uses it. Strings go to libVLC as UTF-8.
/// </summary>
internal static class LibVlcMethods
{
    /// <summary>
    /// The library is resolved by the platform loader on the first call to any of these entries.
    /// </summary>
    private const string LibVlc = "libvlc";

    /// <summary>
    /// argv is an array of pointers to NUL-terminated strings, argc its length; a zero result means
    /// libVLC could not start.
    /// </summary>
    [DllImport(LibVlc, CallingConvention = CallingConvention.Cdecl)]
    public static extern IntPtr libvlc_new(int argc, IntPtr[] argv);

    [DllImport(LibVlc, CallingConvention = CallingConvention.Cdecl)]
    public static extern void libvlc_release(IntPtr instance);

    [DllImport(LibVlc, CallingConvention = CallingConvention.Cdecl)]
    public static extern IntPtr libvlc_get_version();

    /// <summary>
    /// May return zero when no error is recorded, which FromUtf8 turns into null.
    /// </summary>
    [DllImport(LibVlc, CallingConvention = CallingConvention.Cdecl)]
    public static extern IntPtr libvlc_errmsg();

    /// <summary>
    /// Returns zero when the location cannot be opened, which BasicMedia turns into an
    /// ArgumentException.
    /// </summary>
    [DllImport(LibVlc, CallingConvention = CallingConvention.Cdecl)]
    public static extern IntPtr libvlc_media_new_location(IntPtr instance, byte[] mrl);

    [DllImport(LibVlc, CallingConvention = CallingConvention.Cdecl)]
    public static extern void libvlc_media_add_option(IntPtr media, byte[] option);

    /// <summary>
    /// The int result is not used by BasicMedia.Parse.
    /// </summary>
    [DllImport(LibVlc, CallingConvention = CallingConvention.Cdecl)]
    public static extern int libvlc_media_parse_with_options(IntPtr media, int flags, int timeout);

    [DllImport(LibVlc, CallingConvention = CallingConvention.Cdecl)]
    public static extern void libvlc_media_parse(IntPtr media);

    [DllImport(LibVlc, CallingConvention = CallingConvention.Cdecl)]
    public static extern void libvlc_media_release(IntPtr media);

    [DllImport(LibVlc, CallingConvention = CallingConvention.Cdecl)]
    public static extern IntPtr libvlc_media_player_new(IntPtr instance);

    [DllImport(LibVlc, CallingConvention = CallingConvention.Cdecl)]
    public static extern void libvlc_media_player_release(IntPtr player);

    [DllImport(LibVlc, CallingConvention = CallingConvention.Cdecl)]
    public static extern void libvlc_media_player_set_media(IntPtr player, IntPtr media);

    /// <summary>
    /// Zero means playback started; VideoPlayer throws on any other value.
    /// </summary>
    [DllImport(LibVlc, CallingConvention = CallingConvention.Cdecl)]
    public static extern int libvlc_media_player_play(IntPtr player);

    [DllImport(LibVlc, CallingConvention = CallingConvention.Cdecl)]
    public static extern void libvlc_media_player_stop(IntPtr player);

    /// <summary>
    /// Nonzero while the player is playing.
    /// </summary>
    [DllImport(LibVlc, CallingConvention = CallingConvention.Cdecl)]
    public static extern int libvlc_media_player_is_playing(IntPtr player);

    [DllImport(LibVlc, CallingConvention = CallingConvention.Cdecl)]
    public static extern void libvlc_media_player_set_hwnd(IntPtr player, IntPtr hwnd);

    /// <summary>
    /// Takes an X11 window id as an unsigned 32-bit value.
    /// </summary>
    [DllImport(LibVlc, CallingConvention = CallingConvention.Cdecl)]
    public static extern void libvlc_media_player_set_xwindow(IntPtr player, uint xid);

    [DllImport(LibVlc, CallingConvention = CallingConvention.Cdecl)]
    public static extern IntPtr libvlc_media_player_event_manager(IntPtr player);

    /// <summary>
    /// libVLC keeps the callback pointer, so the caller must keep the delegate alive until it is
    /// detached.
    /// </summary>
    [DllImport(LibVlc, CallingConvention = CallingConvention.Cdecl)]
    public static extern int libvlc_event_attach(IntPtr eventManager, libvlc_event_e type, VlcEventHandlerDelegate callback, IntPtr userData);

    [DllImport(LibVlc, CallingConvention = CallingConvention.Cdecl)]
    public static extern void libvlc_event_detach(IntPtr eventManager, libvlc_event_e type, VlcEventHandlerDelegate callback, IntPtr userData);

    public static byte[] Utf8(string text) => Encoding.UTF8.GetBytes((text ?? string.Empty) + "\0");

    /// <summary>
    /// Counts bytes up to the first zero, then decodes them; bytes 'a', 'b', 0 give length 2 and
    /// "ab". The native string is left to libVLC.
    /// </summary>
    public static string FromUtf8(IntPtr text)
    {
        if (text == IntPtr.Zero) return null;
        int length = 0;
        while (Marshal.ReadByte(text, length) != 0) length++;
        var bytes = new byte[length];
        Marshal.Copy(text, bytes, 0, length);
        return Encoding.UTF8.GetString(bytes);
    }

    /// <summary>
    /// Any platform other than Win32NT is treated as using X11 windows.
    /// </summary>
    public static bool IsWindows => Environment.OSVersion.Platform == PlatformID.Win32NT;
}

/// <summary>The media player events the wrapper listens to (libvlc_event_e).</summary>
internal enum libvlc_event_e
{
    /// <summary>
    /// These values go to libvlc_event_attach unchanged and are compared with e.type, so they must
    /// equal libVLC's own event numbers.
    /// </summary>
    MediaPlayerPlaying = 0x104,
    MediaPlayerStopped = 0x106,
    MediaPlayerEndReached = 0x109,
    MediaPlayerEncounteredError = 0x10A
}
