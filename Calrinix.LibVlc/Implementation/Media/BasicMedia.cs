using System;
using System.Collections.Generic;
using Calrinix.LibVlc.Declarations.Media;
using Calrinix.LibVlc.Wrapper;

namespace Calrinix.LibVlc.Implementation.Media;

/// <summary>
/// A libVLC medium. Where DirectShow is missing, "dshow://" (the Calrinix Virtual Camera) opens
/// libVLC's screen capture instead, with its frame rate, as the camera's plain stand-in.
/// </summary>
internal class BasicMedia : IMedia
{
    private const string DirectShow = "dshow://";
    private readonly IntPtr _instance;
    private string _input;
    private bool _isCameraStandIn;

    public BasicMedia(IntPtr hMediaLib)
    {
        _instance = hMediaLib;
    }

    internal IntPtr Handle { get; private set; }

    public string Input
    {
        get => _input;
        set
        {
            // The old handle is released first; if the new location fails, Handle stays zero and
            // the ArgumentException carries libVLC's message.
            Release();
            _input = value;
            _isCameraStandIn = !LibVlcMethods.IsWindows && value != null && value.StartsWith(DirectShow, StringComparison.OrdinalIgnoreCase);
            Handle = LibVlcMethods.libvlc_media_new_location(_instance, LibVlcMethods.Utf8(_isCameraStandIn ? "screen://" : value));
            if (Handle == IntPtr.Zero)
                throw new ArgumentException("libVLC cannot open " + value + ": " + LibVlcMethods.FromUtf8(LibVlcMethods.libvlc_errmsg()));
        }
    }

    public void AddOptions(IEnumerable<string> options)
    {
        foreach (var option in options)
        {
            LibVlcMethods.libvlc_media_add_option(Handle, LibVlcMethods.Utf8(option));
            // E.g. ":dshow-fps=5" is added as is, followed by ":screen-fps=5".
            if (_isCameraStandIn && option.StartsWith(":dshow-fps=", StringComparison.Ordinal))
                LibVlcMethods.libvlc_media_add_option(Handle, LibVlcMethods.Utf8(":screen-fps=" + option.Substring(":dshow-fps=".Length)));
        }
    }

    public void Parse(bool async)
    {
        if (async)
            LibVlcMethods.libvlc_media_parse_with_options(Handle, 0, -1);
        else
            LibVlcMethods.libvlc_media_parse(Handle);
    }

    /// <summary>The sout option that records the medium, without sound, to an MPEG-4 file.</summary>
    protected static string CaptureOption(string file, int videoBitrate, int fps)
    {
        // Doubled braces are literal braces; CaptureOption("a.mp4", 1024, 5) gives
        // :sout=#transcode{vcodec=mp4v,vb=1024,fps=5,scale=1,acodec=none}:file{dst="a.mp4"}.
        return string.Format(":sout={0}:file{1}",
            string.Format("#transcode{{vcodec=mp4v,vb={0},fps={1},scale=1,acodec=none}}", videoBitrate, fps),
            string.Format("{{dst=\"{0}\"}}", file));
    }

    private void Release()
    {
        // A zero handle means nothing is held, so a second Release or Dispose does nothing.
        if (Handle == IntPtr.Zero) return;
        LibVlcMethods.libvlc_media_release(Handle);
        Handle = IntPtr.Zero;
    }

    public void Dispose() => Release();
}
