/*
 * Starts one libVLC instance from a fixed argument list and makes players and media on it through
 * a table of interface-to-class mappings. On Windows it can first point the DLL search at VLC's
 * install folder from the registry. Every created object receives the raw instance pointer, and
 * VideoCaptureDevice disposes those objects before the factory. After Dispose the instance is zero
 * and Create throws ObjectDisposedException.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Calrinix.LibVlc.Declarations;
using Calrinix.LibVlc.Declarations.Media;
using Calrinix.LibVlc.Declarations.Players;
using Calrinix.LibVlc.Implementation.Media;
using Calrinix.LibVlc.Implementation.Players;
using Calrinix.LibVlc.Wrapper;
using Microsoft.Win32;

namespace Calrinix.LibVlc.Implementation;

/// <summary>
/// One libVLC instance, and the players and media made on it.
/// </summary>
public class MediaPlayerFactory : IMediaPlayerFactory
{
    private static readonly string[] Arguments = { "--ignore-config", "--no-osd", "--disable-screensaver", "--no-video-title-show" };

    /// <summary>
    /// Each implementation needs a constructor taking one IntPtr, because Activator.CreateInstance
    /// passes the instance pointer to it; unmapped types throw ArgumentException.
    /// </summary>
    private static readonly Dictionary<Type, Type> Implementations = new Dictionary<Type, Type>
    {
        { typeof(IMedia), typeof(BasicMedia) },
        { typeof(ICalrinixMedia), typeof(CalrinixMedia) },
        { typeof(IScreenCaptureMedia), typeof(ScreenCaptureMedia) },
        { typeof(IVideoPlayer), typeof(VideoPlayer) }
    };

    private IntPtr _instance;

    /// <param name="findLibvlc">On Windows, loads libVLC from VLC's installation folder.</param>
    /// <param name="useCustomStringMarshaller">Kept for callers; strings always go to libVLC as UTF-8.</param>
    public MediaPlayerFactory(bool findLibvlc, bool useCustomStringMarshaller)
    {
        // Has to run before the first libVLC call, because the native library is loaded at that
        // first call and SetDllDirectory only changes where later loads search.
        if (findLibvlc && LibVlcMethods.IsWindows)
            UseVlcInstallFolder();
        // Each argument is copied into its own unmanaged buffer as NUL-terminated UTF-8; the
        // finally frees them whether or not libvlc_new succeeds.
        var argv = new IntPtr[Arguments.Length];
        try
        {
            for (int i = 0; i < argv.Length; i++)
            {
                var bytes = LibVlcMethods.Utf8(Arguments[i]);
                argv[i] = Marshal.AllocHGlobal(bytes.Length);
                Marshal.Copy(bytes, 0, argv[i], bytes.Length);
            }
            _instance = LibVlcMethods.libvlc_new(argv.Length, argv);
        }
        finally
        {
            foreach (var arg in argv)
                if (arg != IntPtr.Zero) Marshal.FreeHGlobal(arg);
        }
        // libvlc_new returns zero on failure, so a factory without an instance is never returned.
        if (_instance == IntPtr.Zero)
            throw new InvalidOperationException("libVLC could not start: " + LibVlcMethods.FromUtf8(LibVlcMethods.libvlc_errmsg()));
    }

    [DllImport("kernel32", CharSet = CharSet.Unicode)]
    private static extern bool SetDllDirectory(string path);

    private static void UseVlcInstallFolder()
    {
        // If the key or the "InstallDir" string value is missing, nothing changes and the default
        // DLL search applies.
        using (var key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\VideoLAN\VLC"))
            if (key?.GetValue("InstallDir") is string folder)
                SetDllDirectory(folder);
    }

    public string Version => LibVlcMethods.FromUtf8(LibVlcMethods.libvlc_get_version());

    public T CreatePlayer<T>() => (T)Create(typeof(T));

    /// <summary>
    /// T must map to an IMedia implementation, or the cast throws. Setting Input opens the
    /// location, so a location libVLC rejects throws there.
    /// </summary>
    public T CreateMedia<T>(string mrl)
    {
        var media = (IMedia)Create(typeof(T));
        media.Input = mrl;
        return (T)media;
    }

    private object Create(Type type)
    {
        if (_instance == IntPtr.Zero) throw new ObjectDisposedException(nameof(MediaPlayerFactory));
        if (!Implementations.TryGetValue(type, out var implementation))
            throw new ArgumentException("No libVLC object implements " + type.Name);
        return Activator.CreateInstance(implementation, _instance);
    }

    public void Dispose()
    {
        // Releases the instance once; later calls, and Create, see zero.
        if (_instance == IntPtr.Zero) return;
        LibVlcMethods.libvlc_release(_instance);
        _instance = IntPtr.Zero;
    }
}
