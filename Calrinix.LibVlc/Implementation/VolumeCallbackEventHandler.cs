/*
 * Cdecl callback signature that receives a raw data pointer, a float volume and a mute flag.
 */
using System.Runtime.InteropServices;

namespace Calrinix.LibVlc.Implementation;
[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
internal unsafe delegate void VolumeCallbackEventHandler(void* data, float volume, bool mute);
