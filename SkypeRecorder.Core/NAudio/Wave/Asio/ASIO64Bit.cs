using System.Runtime.InteropServices;

namespace NAudio.Wave.Asio
{
    /// <summary>
    /// A 64-bit value split into its high and low 32-bit halves, as the ASIO SDK passes it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=4)]
    struct ASIO64Bit
    {
        public uint hi;
        public uint lo;
    }
}
