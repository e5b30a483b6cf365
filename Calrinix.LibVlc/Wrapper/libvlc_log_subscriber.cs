/*
 * Groups four pointer-sized values, kept in declaration order by default sequential struct layout.
 */
using System;

namespace Calrinix.LibVlc.Wrapper
{
    public struct libvlc_log_subscriber
    {
        public IntPtr prev;
        public IntPtr next;
        public IntPtr func;
        public IntPtr opaque;
    }
}
