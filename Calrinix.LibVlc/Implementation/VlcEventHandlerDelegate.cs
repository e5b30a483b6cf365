/*
 * Cdecl callback signature that receives a libvlc event by reference plus an opaque user pointer.
 */
using System;
using System.Runtime.InteropServices;
using Calrinix.LibVlc.Wrapper;
namespace Calrinix.LibVlc.Implementation;
[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
internal delegate void VlcEventHandlerDelegate(ref libvlc_event_t libvlc_event, IntPtr userData);
