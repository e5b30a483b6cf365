/*
 * Interop flag enums and structs for the Windows Audio Compression Manager. The flag values and
 * the field order and packing of the structs must match the native definitions, because the
 * runtime copies these structs to and from native memory. The text fields are fixed-size character
 * buffers sized by the constants declared beside them.
 */
using System;

#pragma warning disable 0169  // there are never used fields created by marshalling

namespace NAudio.Wave.Compression
{
    using System;
    using System.Runtime.InteropServices;

    [Flags]
    internal enum AcmStreamSizeFlags
    {
        /// <summary>
        /// Source is 0, so a bitwise test against it is always zero; tell the two cases apart by
        /// testing for Destination.
        /// </summary>
        Source = 0,
        Destination = 1,
    }

    [Flags]
    internal enum AcmStreamHeaderStatusFlags
    {
        Done = 0x00010000,
        Prepared = 0x00020000,
        InQueue = 0x00100000,
    }

    internal enum AcmDriverAddFlags
    {
        Local = 0,
        Global = 0x00000008,
        Function = 0x00000003,
        NotifyWindowHandle = 0x00000004,
    }

    [Flags]
    internal enum AcmDriverEnumFlags
    {
        /// <summary>
        /// The casts are unchecked because 0x40000000 and 0x80000000 are given as unsigned
        /// literals; 0x80000000 is above int.MaxValue and becomes negative.
        /// </summary>
        NoLocal = unchecked( (int) 0x40000000 ),
        Disabled = unchecked ( (int) 0x80000000 ),
    }

    [Flags]
    internal enum AcmFormatSuggestFlags
    {
        FormatTag = 0x00010000,
        Channels = 0x00020000,
        SamplesPerSecond = 0x00040000,
        BitsPerSample = 0x00080000,
        /// <summary>
        /// TypeMask covers bits 16 to 23, which hold all four suggest flags above, so ANDing with
        /// it keeps only those flags.
        /// </summary>
        TypeMask = 0x00FF0000,
    }

    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    internal struct AcmFormatDetails
    {
        public int structSize;
        public int formatIndex;
        public int formatTag;
        public AcmDriverDetailsSupportFlags supportFlags;
        public IntPtr waveFormatPointer;
        public int waveFormatByteSize;
        /// <summary>
        /// SizeConst may name the constant declared below, since C# constants do not depend on
        /// declaration order.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = FormatDescriptionChars )]
        public string formatDescription;
        public const int FormatDescriptionChars = 128;
    }

    internal struct AcmFormatTagDetails
    {
        public int structureSize;
        public int formatTagIndex;
        public int formatTag;
        public int formatSize;
        public AcmDriverDetailsSupportFlags supportFlags;
        public int standardFormatsCount;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = FormatTagDescriptionChars)]
        public string formatDescription;
        public const int FormatTagDescriptionChars = 48;
    }
}
