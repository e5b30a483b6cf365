/*
 * Interop layouts for ASIO time data: bit flags marking which time fields are valid or have
 * changed, and a time-code struct whose sequential 4-byte-packed layout must match the native one
 * field for field.
 */
using System;
using System.Runtime.InteropServices;

namespace NAudio.Wave.Asio
{
    [Flags]
    enum AsioTimeInfoFlags
    {
        kSystemTimeValid = 1,
        kSamplePositionValid = 1 << 1,
        kSampleRateValid = 1 << 2,
        kSpeedValid = 1 << 3,
        kSampleRateChanged = 1 << 4,
        kClockSourceChanged = 1 << 5
    }

    [StructLayout(LayoutKind.Sequential, Pack=4)]
    struct ASIOTimeCode
    {
        public double speed;                    // speed relation (fraction). 0.9 = -10%.
        public ASIO64Bit timeCodeSamples;       // time in samples
        public ASIOTimeCodeFlags flags;         // some information flags (see below)
        /// <summary>
        /// ByValTStr marshals this as an inline buffer of 64 characters, so the struct's size does
        /// not depend on the string; longer strings are truncated.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst=64)]
        public string future;
    }

    [Flags]
    enum ASIOTimeCodeFlags
    {
        kTcValid = 1,
        kTcRunning = 1 << 1,
        kTcReverse = 1 << 2,
        kTcOnspeed = 1 << 3,
        kTcStill = 1 << 4,
        /// <summary>
        /// This flag skips to bit 8, so bits 5 to 7 have no name in this enum.
        /// </summary>
        kTcSpeedValid = 1 << 8

    }
}
