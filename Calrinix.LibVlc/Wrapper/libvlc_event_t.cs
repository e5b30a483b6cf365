using System;
using System.Runtime.InteropServices;

namespace Calrinix.LibVlc.Wrapper;

/// <summary>
/// An event libVLC reports: its type, the object it concerns, and its data, whose meaning depends
/// on the type.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct libvlc_event_t
{
    public int type;
    public IntPtr p_obj;
    public long data0;
    public long data1;
}
