using System;

namespace Calrinix.LibVlc.Declarations;

/// <summary>
/// Makes players and media on one libVLC instance.
/// </summary>
public interface IMediaPlayerFactory : IDisposable
{
    /// <summary>A player of the kind T names (IVideoPlayer).</summary>
    T CreatePlayer<T>();

    /// <summary>A medium of the kind T names (IMedia, ICalrinixMedia, IScreenCaptureMedia) for the MRL.</summary>
    T CreateMedia<T>(string mrl);

    /// <summary>libVLC's version text.</summary>
    string Version { get; }
}
