/*
 * COM interface, enum and delegate declarations for a Skype automation object model. Each
 * interface member is bound to a dispatch ID and marked InternalCall, so the runtime forwards it
 * to the COM object rather than to managed code. TypeIdentifier marks the types as
 * type-equivalent, so they match other declarations with the same GUID or scope and name instead
 * of matching by assembly. Enum values and delegate signatures must stay numerically and
 * structurally identical to the native library's.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace SKYPE4COMLib
{
	/// <summary>
	/// The Guid is the interface ID used when a COM object is cast to this interface; if it
	/// differs, the cast fails. Member order matters for early-bound calls, because the runtime
	/// maps members to vtable slots in declaration order.
	/// </summary>
	[ComImport, Guid("76036886-436C-405F-A96E-7835CCFB82F3"), TypeIdentifier] 
	public interface ICall
	{
		[DispId(1)]
        int Id { [DispId(1)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        
        [DispId(2)]
        DateTime Timestamp { [DispId(2)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        
        [DispId(3)]
        string PartnerHandle { [DispId(3)] [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        
        [DispId(4)]
        string PartnerDisplayName { [DispId(4)] [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        
        [DispId(6)]
        TCallType Type { [DispId(6)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        
        [DispId(19)]
        ParticipantCollection Participants { [DispId(19)] [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        
        [DispId(23)]
        TCallVideoStatus VideoStatus { [DispId(23)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        
        [DispId(24)]
        TCallVideoSendStatus VideoSendStatus { [DispId(24)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        
        /// <summary>
        /// Receive status reuses the TCallVideoSendStatus values, as does the receive-status event
        /// delegate below.
        /// </summary>
        [DispId(25)]
        TCallVideoSendStatus VideoReceiveStatus { [DispId(25)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
	}
	
	
	[ComImport, Guid("B1878BFE-53D3-402E-8C86-190B19AF70D5"), TypeIdentifier] 
	public interface ISkype
	{
        [DispId(10)]
        User CurrentUser { [DispId(10)] [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        
        [DispId(12)]
        UserCollection Friends { [DispId(12)] [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        
        [DispId(13)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        UserCollection SearchForUsers([In, MarshalAs(UnmanagedType.BStr)] string Target);
        
        [DispId(15)]
        CallCollection ActiveCalls { [DispId(15)] [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        
        [DispId(19)]
        TAttachmentStatus AttachmentStatus { [DispId(19)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        
        [DispId(21)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Attach([In] int Protocol = 5, [In] bool Wait = true);
        
        [DispId(23)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        ChatMessage SendMessage([In, MarshalAs(UnmanagedType.BStr)] string Username, [In, MarshalAs(UnmanagedType.BStr)] string Text);
        
        [DispId(57)]
        Settings Settings { [DispId(57)] [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        
        [DispId(58)]
        Client Client { [DispId(58)] [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
	}

    /// <summary>
    /// The first TypeIdentifier argument is the type library scope and the second the full type
    /// name; type equivalence matches on both, so every type here shares the same scope.
    /// </summary>
    [TypeIdentifier("03282b5d-b38f-469d-849a-09b0a7f4881b", "SKYPE4COMLib.TAttachmentStatus"), Guid("74A50AB8-1E6F-4246-8933-08E4FBBCF4E5")]
	public enum TAttachmentStatus
	{
		apiAttachUnknown = -1,
		/// <summary>
		/// Members with no explicit value count up from the previous one: Success = 0,
		/// PendingAuthorization = 1, Refused = 2, NotAvailable = 3, Available = 4. Inserting a
		/// member would shift every later value.
		/// </summary>
		apiAttachSuccess,
		apiAttachPendingAuthorization,
		apiAttachRefused,
		apiAttachNotAvailable,
		apiAttachAvailable
	}
	
	[TypeIdentifier("03282b5d-b38f-469d-849a-09b0a7f4881b", "SKYPE4COMLib.TCallStatus"), Guid("47E3ACA4-04BD-4A4B-AB17-7EBF9FD7F5DE")]
	public enum TCallStatus
	{
		clsUnknown = -1,
		clsUnplaced,
		clsRouting,
		clsEarlyMedia,
		clsFailed,
		clsRinging,
		clsInProgress,
		clsOnHold,
		/// <summary>
		/// Counting from clsUnplaced = 0, clsFinished is 7, clsMissed is 8, and the list ends at
		/// clsTransferred = 22.
		/// </summary>
		clsFinished,
		clsMissed,
		clsRefused,
		clsBusy,
		clsCancelled,
		clsLocalHold,
		clsRemoteHold,
		clsVoicemailBufferingGreeting,
		clsVoicemailPlayingGreeting,
		clsVoicemailRecording,
		clsVoicemailUploading,
		clsVoicemailSent,
		clsVoicemailCancelled,
		clsVoicemailFailed,
		clsTransferring,
		clsTransferred
	}
	
	[TypeIdentifier("03282b5d-b38f-469d-849a-09b0a7f4881b", "SKYPE4COMLib.TCallType"), Guid("38667A7C-DF57-4C1D-AC65-F7FC87B0E000")]
	public enum TCallType
	{
		cltUnknown = -1,
		cltIncomingPSTN = 0,
		/// <summary>
		/// This is 1 and cltOutgoingP2P is 3, so in these four values incoming kinds are even and
		/// outgoing kinds are odd.
		/// </summary>
		cltOutgoingPSTN,
		cltIncomingP2P = 2,
		cltOutgoingP2P
	}

    [TypeIdentifier("03282b5d-b38f-469d-849a-09b0a7f4881b", "SKYPE4COMLib.TCallVideoSendStatus"), Guid("944F55CF-F7AC-4955-8368-B89027EBC75C")]
	public enum TCallVideoSendStatus
	{
		vssUnknown = -1,
		/// <summary>
		/// Values run NotAvailable = 0, Available = 1, Starting = 2, Rejected = 3, Running = 4,
		/// Stopping = 5, Paused = 6.
		/// </summary>
		vssNotAvailable = 0,
		vssAvailable,
		vssStarting,
		vssRejected,
		vssRunning,
		vssStopping,
		vssPaused
	}

    [TypeIdentifier("03282b5d-b38f-469d-849a-09b0a7f4881b", "SKYPE4COMLib.TCallVideoStatus"), Guid("169E6E65-20F4-47AD-8329-02425CD53769")]
	public enum TCallVideoStatus
	{
		cvsUnknown = -1,
		cvsNone,
		cvsSendEnabled,
		cvsReceiveEnabled,
		/// <summary>
		/// The enum has no Flags attribute, yet BothEnabled = 3 equals SendEnabled (1) OR
		/// ReceiveEnabled (2).
		/// </summary>
		cvsBothEnabled
	}

    [TypeIdentifier("03282b5d-b38f-469d-849a-09b0a7f4881b", "SKYPE4COMLib.TOnlineStatus"), Guid("93F10C8A-D3E5-4E62-9315-1A5D21C9DBC3")]
	public enum TOnlineStatus
	{
		olsUnknown = -1,
		/// <summary>
		/// Online = 1, Away = 2, NotAvailable = 3, DoNotDisturb = 4, SkypeOut = 5, SkypeMe = 6.
		/// </summary>
		olsOffline = 0,
		olsOnline,
		olsAway,
		olsNotAvailable,
		olsDoNotDisturb,
		olsSkypeOut,
		olsSkypeMe
	}

    [TypeIdentifier("03282b5d-b38f-469d-849a-09b0a7f4881b", "SKYPE4COMLib._ISkypeEvents_AttachmentStatusEventHandler")]
	public delegate void _ISkypeEvents_AttachmentStatusEventHandler([In] TAttachmentStatus Status);

    [TypeIdentifier("03282b5d-b38f-469d-849a-09b0a7f4881b", "SKYPE4COMLib._ISkypeEvents_CallStatusEventHandler")]
	public delegate void _ISkypeEvents_CallStatusEventHandler([In, MarshalAs(UnmanagedType.Interface)] Call pCall, [In] TCallStatus Status);

    [TypeIdentifier("03282b5d-b38f-469d-849a-09b0a7f4881b", "SKYPE4COMLib._ISkypeEvents_CallVideoReceiveStatusChangedEventHandler")]
	public delegate void _ISkypeEvents_CallVideoReceiveStatusChangedEventHandler([In, MarshalAs(UnmanagedType.Interface)] Call pCall, [In] TCallVideoSendStatus Status);

    [TypeIdentifier("03282b5d-b38f-469d-849a-09b0a7f4881b", "SKYPE4COMLib._ISkypeEvents_CallVideoSendStatusChangedEventHandler")]
	public delegate void _ISkypeEvents_CallVideoSendStatusChangedEventHandler([In, MarshalAs(UnmanagedType.Interface)] Call pCall, [In] TCallVideoSendStatus Status);
}
