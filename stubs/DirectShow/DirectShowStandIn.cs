// Stand-in for DirectShow's device list, a Windows host API: the video capture category that
// CalrinixWebCamRecorder lists cameras from. This machine has no DirectShow, so the category holds
// no devices. Compiled into Calrinix.Video.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Calrinix.Video.DrShow.DirectShow;

namespace Calrinix.Video.DrShow.DirectShow
{
    /// <summary>The stream formats of a capture pin (DirectShow's IAMStreamConfig).</summary>
    [ComImport, Guid("C6E13340-30AC-11d0-A18C-00A0C9118956"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAMStreamConfig
    {
    }

    public static class PinCategory
    {
        /// <summary>PIN_CATEGORY_CAPTURE.</summary>
        public static readonly Guid Capture = new Guid("fb6c4281-0353-11d1-905f-0000c0cc16ba");
    }
}

namespace Calrinix.Video.DrShow.HelpClasses
{
    /// <summary>The video input devices.</summary>
    public class DSVideoCaptureCategory : IDisposable
    {
        public IEnumerable<DSDevice> Objects { get; } = new List<DSDevice>();

        public void Dispose()
        {
        }
    }

    public class DSDevice
    {
        public string Name { get; set; }
        public DSFilter Filter { get; set; }
    }

    public class DSFilter
    {
        public List<DSPin> Pins { get; } = new List<DSPin>();
    }

    public class DSPin
    {
        public Guid Category { get; set; }
        public bool IsValid { get; set; }
        public object QueryInterface(Type type) => null;
    }

    /// <summary>A frame size a capture pin offers.</summary>
    public class VideoCapabilities
    {
        public int Width { get; set; }
        public int Height { get; set; }

        public static VideoCapabilities[] FromStreamConfig(IAMStreamConfig config) => new VideoCapabilities[0];

        public override string ToString() => Width + "x" + Height;
    }
}
