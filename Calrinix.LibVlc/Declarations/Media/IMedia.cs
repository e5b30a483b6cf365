using System;
using System.Collections.Generic;

namespace Calrinix.LibVlc.Declarations.Media;

/// <summary>
/// A medium libVLC plays: an MRL with its options.
/// </summary>
public interface IMedia : IDisposable
{
    /// <summary>The MRL the medium opens.</summary>
    string Input { get; set; }

    /// <summary>Adds libVLC options (":name=value") to the medium.</summary>
    void AddOptions(IEnumerable<string> options);

    /// <summary>Reads the medium's metadata, in the background when async.</summary>
    void Parse(bool async);
}

/// <summary>
/// The product's capture medium: the "Calrinix Virtual Camera" at a frame rate and size,
/// recorded to an MPEG-4 file when CaptureFile is set.
/// </summary>
public interface ICalrinixMedia : IMedia
{
    int Fps { get; set; }
    string Resolutions { get; set; }
    int LiveCaching { get; set; }
    int VideoBitrate { get; set; }
    string CaptureFile { get; set; }

    /// <summary>Adds the options the properties describe.</summary>
    void InitializeOptions();
}

/// <summary>
/// A capture of the screen at a frame rate, recorded to an MPEG-4 file when CaptureFile is set.
/// </summary>
public interface IScreenCaptureMedia : IMedia
{
    int Fps { get; set; }
    string CaptureFile { get; set; }

    /// <summary>Adds the options the properties describe.</summary>
    void InitializeOptions();
}
