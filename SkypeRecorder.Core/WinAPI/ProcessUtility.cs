/*
 * Declares Win32 entry points, flag constants and marshalable structs for running a process under
 * another token. The declarations chain together: OpenProcessToken yields a token handle,
 * DuplicateTokenEx copies it with chosen rights and type, CreateEnvironmentBlock builds an
 * environment for that token, and CreateProcessAsUser starts a process under it. CloseHandle then
 * releases each handle these calls produce. The class keeps no state; everything is static
 * externs, constants and nested types.
 */
namespace SkypeRecorder.Core.WinAPI
{
    using System;
    using System.Runtime.InteropServices;

#pragma warning disable 1591
    public class ProcessUtility
    {
        /// <summary>
        /// These access-mask values combine with the bitwise OR operator into the desired-access
        /// arguments of OpenProcessToken and DuplicateTokenEx.
        /// </summary>
        public const Int32 StandardRightsRequired = 0xF0000;
        public const Int32 StandardRightsRead = 0x00020000;
        public const Int32 StandardRightsWrite = 0x00020000;
        public const Int32 StandardRightsExecute = 0x00020000;

        public const Int32 TokenAssignPrimary = 0x00000001;
        public const Int32 TokenDuplicate = 0x00000002;
        public const Int32 TokenImpersonate = 0x00000004;
        public const Int32 TokenQuery = 0x00000008;
        public const Int32 TokenQuerySource = 0x00000010;
        public const Int32 TokenAdjustPrivileges = 0x00000020;
        public const Int32 TokenAdjustGroups = 0x00000040;
        public const Int32 TokenAdjustDefault = 0x00000080;
        public const Int32 TokenAdjustSessionid = 0x00000100;
        /// <summary>
        /// Equals StandardRightsRead | TokenQuery, 0x00020000 | 0x00000008 = 0x00020008.
        /// </summary>
        public const Int32 TokenRead = 0x00020008;
        /// <summary>
        /// Equals StandardRightsWrite | TokenAdjustPrivileges | TokenAdjustGroups |
        /// TokenAdjustDefault, 0x00020000 | 0x20 | 0x40 | 0x80 = 0x000200E0.
        /// </summary>
        public const Int32 TokenWrite = 0x000200E0;
        /// <summary>
        /// Equals StandardRightsRequired | every token right above, 0xF0000 | 0x1FF = 0x000F01FF,
        /// since the nine rights from 0x001 to 0x100 sum to 0x1FF.
        /// </summary>
        public const Int32 TokenAllAccess = 0x000F01FF;
        public const Int32 TokenExecute = 0x00020000;

        public const Int32 ProcessAllAccess = 0x001F0FFF;

        public const Int32 GenericAllAccess = 0x10000000;

        public const Int32 LogonWithProfile = 0x00000001;
        public const Int32 LogonNetcredentialsOnly = 0x00000002;

        /// <summary>
        /// Creation flags and the priority classes below share the dwCreationFlags bit space of
        /// CreateProcessAsUser and are ORed together, e.g. CreateNewConsole |
        /// CreateUnicodeEnvironment | NORMALPriorityClass = 0x10 | 0x400 | 0x20 = 0x430.
        /// </summary>
        public const Int32 CreateDefaultErrorMode = 0x04000000;
        public const Int32 CreateNewConsole = 0x00000010;
        public const Int32 CreateNewProcessGroup = 0x00000200;
        public const Int32 CreateSeparateWowVdm = 0x00000800;
        public const Int32 CreateSuspended = 0x00000004;
        /// <summary>
        /// CreateEnvironmentBlock produces a Unicode block, so this flag must be set whenever that
        /// block is passed as lpEnvironment.
        /// </summary>
        public const Int32 CreateUnicodeEnvironment = 0x00000400;

        public const Int32 AboveNORMALPriorityClass = 0x00008000;
        public const Int32 BelowNORMALPriorityClass = 0x00004000;
        public const Int32 HighPriorityClass = 0x00000080;
        public const Int32 IdlePriorityClass = 0x00000040;
        public const Int32 NORMALPriorityClass = 0x00000020;
        public const Int32 RealtimePriorityClass = 0x00000100;

        public const Int32 NoError = 0;
        /// <summary>
        /// Win32 error code meaning the supplied buffer was too small; the usual response is to
        /// retry with the size the call reported.
        /// </summary>
        public const Int32 ErrorInsufficientBuffer = 122;

        /// <summary>
        /// Releases token, process and thread handles; SetLastError lets a false result be
        /// explained via Marshal.GetLastWin32Error.
        /// </summary>
        [DllImport("kernel32.dll",
            EntryPoint = "CloseHandle", SetLastError = true,
            CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        public static extern Boolean CloseHandle(IntPtr handle);

        /// <summary>
        /// CharSet.Ansi marshals the string arguments as ANSI; hToken must be a primary token, such
        /// as one from DuplicateTokenEx with TokenType.TokenPrimary. On success
        /// lpProcessInformation carries new process and thread handles that the caller closes with
        /// CloseHandle.
        /// </summary>
        [DllImport("advapi32.dll",
            EntryPoint = "CreateProcessAsUser", SetLastError = true,
            CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern Boolean CreateProcessAsUser(IntPtr hToken,
            String lpApplicationName, String lpCommandLine,
            ref SecurityAttributes lpProcessAttributes,
            ref SecurityAttributes lpThreadAttributes,
            Boolean bInheritHandle, Int32 dwCreationFlags,
            IntPtr lpEnvironment, String lpCurrentDirectory,
            ref Startupinfo lpStartupInfo,
            out ProcessInformation lpProcessInformation);

        /// <summary>
        /// impersonationLevel takes a SecurityImpersonationLevel cast to Int32 and dwTokenType a
        /// TokenType cast to Int32; the new handle is written into phNewToken.
        /// </summary>
        [DllImport("advapi32.dll", EntryPoint = "DuplicateTokenEx")]
        public static extern Boolean DuplicateTokenEx(IntPtr hExistingToken, Int32 dwDesiredAccess,
            ref SecurityAttributes lpThreadAttributes, Int32 impersonationLevel, Int32 dwTokenType,
            ref IntPtr phNewToken);

        [DllImport("advapi32", EntryPoint = "OpenProcessToken")]
        public static extern Boolean OpenProcessToken(IntPtr processHandle, Int32 desiredAccess, ref IntPtr tokenHandle);

        /// <summary>
        /// hToken selects whose environment variables are loaded; bInherit controls whether the
        /// current process environment is merged in.
        /// </summary>
        [DllImport("userenv.dll", SetLastError = true)]
        public static extern bool CreateEnvironmentBlock(out IntPtr lpEnvironment, IntPtr hToken, bool bInherit);

        #region Structs & Enums

        /// <summary>
        /// Values run from 0, so SecurityImpersonation is 2 when cast for DuplicateTokenEx.
        /// </summary>
        public enum SecurityImpersonationLevel
        {
            SecurityAnonymous,
            SecurityIdentification,
            SecurityImpersonation,
            SecurityDelegation
        }

        public enum SidNameUse
        {
            SidTypeUser = 1,
            SidTypeGroup,
            SidTypeDomain,
            SidTypeAlias,
            SidTypeWellKnownGroup,
            SidTypeDeletedAccount,
            SidTypeInvalid,
            SidTypeUnknown,
            SidTypeComputer
        }

        /// <summary>
        /// Numbering starts at 1 to match the Win32 enumeration, which makes TokenSessionId 12.
        /// </summary>
        public enum TokenInformationClass
        {
            TokenUser = 1,
            TokenGroups,
            TokenPrivileges,
            TokenOwner,
            TokenPrimaryGroup,
            TokenDefaultDacl,
            TokenSource,
            TokenType,
            TokenImpersonationLevel,
            TokenStatistics,
            TokenRestrictedSids,
            TokenSessionId
        }

        /// <summary>
        /// Starts at 1, so TokenPrimary is 1 and TokenImpersonation is 2.
        /// </summary>
        public enum TokenType
        {
            TokenPrimary = 1,
            TokenImpersonation
        }

        /// <summary>
        /// Members rely on implicit numbering from 0, so inserting or reordering one shifts every
        /// later value.
        /// </summary>
        public enum WTSInfoClass
        {
            WTSInitialProgram,
            WTSApplicationName,
            WTSWorkingDirectory,
            WtsoemId,
            WTSSessionId,
            WTSUserName,
            WTSWinStationName,
            WTSDomainName,
            WTSConnectState,
            WTSClientBuildNumber,
            WTSClientName,
            WTSClientDirectory,
            WTSClientProductId,
            WTSClientHardwareId,
            WTSClientAddress,
            WTSClientDisplay,
            WTSClientProtocolType
        }

        public enum WtsConnectstateClass
        {
            WtsActive,
            WTSConnected,
            WTSConnectQuery,
            WTSShadow,
            WTSDisconnected,
            WTSIdle,
            WTSListen,
            WTSReset,
            WTSDown,
            WTSInit
        }

        /// <summary>
        /// Structs without StructLayout still marshal sequentially, since C# structs default to
        /// sequential layout.
        /// </summary>
        public struct Luid
        {
            public Int32 LowPart;
            public Int32 HighPart;
        }

        public struct LuidAndAttributes
        {
            public Luid Luid;
            public Int32 Attributes;
        }

        public struct ProcessInformation
        {
            public IntPtr hProcess;
            public IntPtr hThread;
            public Int32 dwProcessID;
            public Int32 dwThreadID;
        }

        /// <summary>
        /// Length must hold the struct's byte size, typically Marshal.SizeOf of this type, before
        /// the struct is passed by ref.
        /// </summary>
        public struct SecurityAttributes
        {
            public Int32 Length;
            public IntPtr lpSecurityDescriptor;
            public Boolean bInheritHandle;
        }

        public struct SidAndAttributes
        {
            public IntPtr Sid;
            public Int32 Attributes;
        }

        /// <summary>
        /// cb must be set to the struct's byte size before use; the String fields marshal as ANSI,
        /// matching CreateProcessAsUser's CharSet.
        /// </summary>
        public struct Startupinfo
        {
            public Int32 cb;
            public String lpReserved;
            public String lpDesktop;
            public String lpTitle;
            public Int32 dwX;
            public Int32 dwY;
            public Int32 dwXSize;
            public Int32 dwYSize;
            public Int32 dwXCountChars;
            public Int32 dwYCountChars;
            public Int32 dwFillAttribute;
            public Int32 dwFlags;
            public Int16 wShowWindow;
            public Int16 cbReserved2;
            public IntPtr lpReserved2;
            public IntPtr hStdInput;
            public IntPtr hStdOutput;
            public IntPtr hStdError;

        }

        public struct TokenPrivileges
        {
            public Luid Luid;
            public Int32 Attributes;
            public Int32 PrivilegeCount;
        }

        public struct TokenUser
        {
            public SidAndAttributes User;
        }

        /// <summary>
        /// CharSet.Auto marshals pWinStationName as a Unicode string on Windows NT-based systems.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct WTSSessionInfo
        {
            public Int32 SessionId;
            public String pWinStationName;
            public WtsConnectstateClass State;
        }

        #endregion
    }
#pragma warning restore 1591
}
