#region Using directives

using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;

using Calrinix.Video.DrShow.HelpClasses;
using Calrinix.Video.DrShow.DirectX;

#endregion

namespace Calrinix.Video.DrShow.DirectShow.BaseClasses
{
    /// <summary>
    /// Summary description for BaseClasses.
    /// </summary>
	[
		ComVisible(false),
		ClassInterface(ClassInterfaceType.None),
		SecurityPermission(SecurityAction.InheritanceDemand, UnmanagedCode = true),
		SecurityPermission(SecurityAction.Demand, UnmanagedCode = true)
	]
	public class TransformOutputPin : BaseOutputPin, IMediaSeeking
	{
		/// <summary>
		/// m_Filter must be a TransformFilter, since every member casts it without checking.
		/// </summary>
		public TransformOutputPin(String _name, TransformFilter _filter)
			:base(_name, _filter)
		{

		}

		~TransformOutputPin()
		{
		}

		/// <summary>
		/// Seeking on this pin is answered by the input pin's seeking object. When that is null,
		/// every IMediaSeeking method below returns E_NOINTERFACE.
		/// </summary>
		protected IMediaSeekingImpl Seeking
		{
			get { return ((TransformFilter)m_Filter).Input.Seeking; }
		}
		/// <summary>
		/// Break a connection
		/// </summary>
		/// <returns></returns>
		public override int BreakConnect()
		{
			// The filter hook runs before the base pin's own BreakConnect.
			COMHelper.ASSERT(IsStopped);
			((TransformFilter)m_Filter).BreakConnect(PinDirection.Output);

			return base.BreakConnect();
		}

		/// <summary>
		/// Check if the pin can support this specific proposed type and format
		/// </summary>
		/// <param name="_pin"></param>
		/// <returns></returns>
		public override int CheckConnect(ref IPinImpl _pin)
		{
			int hr;

			// we should have an input connection first
			COMHelper.ASSERT(((TransformFilter)m_Filter).Input != null);
			// Output connects only after input does, because output types are judged against the
			// input's current media type.
			if (!((TransformFilter)m_Filter).Input.IsConnected)
				return (int)COMHelper.E_UNEXPECTED;

			// The filter's check runs first; a failure stops here without the base pin's check.
			hr = ((TransformFilter)m_Filter).CheckConnect(PinDirection.Output, ref _pin);
			if (COMHelper.FAILED(hr))
				return hr;
	
			return base.CheckConnect(ref _pin);
		}

		/// <summary>
		/// Complete a connection
		/// </summary>
		/// <param name="pReceivePin"></param>
		/// <returns></returns>
		public override int CompleteConnect(ref IPinImpl pReceivePin)
		{
			int hr;

			// Filter first, then base pin. The in-place pins use the reverse order.
			hr = ((TransformFilter)m_Filter).CompleteConnect(PinDirection.Output, ref pReceivePin);
			if (COMHelper.FAILED(hr))
				return hr;
		
			return base.CompleteConnect(ref pReceivePin);
		}

		/// <summary>
		/// Check a potential change to the media type
		/// </summary>
		/// <param name="mt"></param>
		/// <returns></returns>
		public override int CheckMediaType(AMMediaType mt)
		{
			COMHelper.ASSERT(((TransformFilter)m_Filter).Input != null);
			if (!((TransformFilter)m_Filter).Input.IsConnected)
				return (int)COMHelper.E_INVALIDARG;

			// An output type is valid only as a transform of the input's current type.
			return ((TransformFilter)m_Filter).CheckTransform(((TransformFilter)m_Filter).Input.CurrentMediaType, mt);
		}

		/// <summary>
		/// Set the connection's media type 
		/// </summary>
		/// <param name="mt"></param>
		/// <returns></returns>
		public override int SetMediaType(AMMediaType mt)
		{
			int hr = (int)COMHelper.NOERROR;

			//  We don't allow format changes when using DirectDraw (decoder)
			COMHelper.ASSERT(((TransformFilter)m_Filter).Input != null);
			// The base pin takes the type first. The filter hears of it only if that succeeded.
			COMHelper.ASSERT(AMMediaType.IsValid(((TransformFilter)m_Filter).Input.CurrentMediaType));

			hr = base.SetMediaType(mt);
			if (COMHelper.FAILED(hr))
				return hr;

			return ((TransformFilter)m_Filter).SetMediaType(PinDirection.Output, mt);
		}

		/// <summary>
		/// Prepare the allocator's requirements
		/// </summary>
		/// <param name="pAlloc"></param>
		/// <param name="prop"></param>
		/// <returns></returns>
		public override int DecideBufferSize(ref IMemAllocatorImpl pAlloc, ref AllocatorProperties prop)
		{
			return ((TransformFilter)m_Filter).DecideBufferSize(ref pAlloc, ref prop);
		}

		/// <summary>
		/// Override to return a sensible list of preferred types
		/// </summary>
		/// <param name="iPosition"></param>
		/// <param name="pMediaType"></param>
		/// <returns></returns>
		public override int GetMediaType(int iPosition, ref AMMediaType pMediaType)
		{
			COMHelper.ASSERT(((TransformFilter)m_Filter).Input != null);
			if (((TransformFilter)m_Filter).Input.IsConnected)
			{
				// With no input connection, the type list is reported as empty rather than as an
				// error.
				return ((TransformFilter)m_Filter).GetMediaType(iPosition, ref pMediaType);
			}
			else
			{
				// This should never happen.
				//  It means that we are in stop, pause or running without 
				//  an input connection.
				return (int)COMHelper.VFW_S_NO_MORE_ITEMS;
			}
		}

		/// <summary>
		/// Function called from the output pin
		/// </summary>
		/// <param name="pSelf"></param>
		/// <param name="q"></param>
		/// <returns></returns>
		public override int Notify(System.IntPtr pSelf, Quality q)
		{
			int hr;

			// S_FALSE means the filter did not handle the message and it is passed upstream. Any
			// other result, success or failure, is returned as is and the message stops here.
			hr = ((TransformFilter)m_Filter).AlterQuality(q);
			if (hr != (int)COMHelper.S_FALSE)
				return hr;

			// No override - send it upstream
			//  Always ok: the Filter object will do it.
			//  No critical section stuff because the default handler
			//  does not do anything worth a critical section.
			COMHelper.ASSERT(((TransformFilter)m_Filter).Input != null);
			return ((TransformFilter)m_Filter).Input.PassNotify(q);
		}


		/// <summary>
		/// Each method forwards unchanged. Without a seeking object, out values are set to zero,
		/// None or Guid.Empty, since C# requires every out parameter to be assigned.
		/// </summary>
		public int CheckCapabilities(ref AMSeekingSeekingCapabilities pCapabilities)
		{
			if (Seeking != null)
				return Seeking.CheckCapabilities(ref pCapabilities);
			return (int)COMHelper.E_NOINTERFACE;
		}

		public int ConvertTimeFormat(out long pTarget, DsGuid pTargetFormat, long Source, DsGuid pSourceFormat)
		{
			if (Seeking != null)
				return Seeking.ConvertTimeFormat(out pTarget, pTargetFormat, Source, pSourceFormat);

			pTarget = 0;
			return (int)COMHelper.E_NOINTERFACE;
		}

		public int GetAvailable(out long pEarliest, out long pLatest)
		{
			if (Seeking != null)
				return Seeking.GetAvailable(out pEarliest, out pLatest);

			pLatest = 0;
			pEarliest = 0;
			return (int)COMHelper.E_NOINTERFACE;
		}

		public int GetCapabilities(out AMSeekingSeekingCapabilities pCapabilities)
		{
			if (Seeking != null)
				return Seeking.GetCapabilities(out pCapabilities);

			pCapabilities = AMSeekingSeekingCapabilities.None;
			return (int)COMHelper.E_NOINTERFACE;
		}

		public int GetCurrentPosition(out long pCurrent)
		{
			if (Seeking != null)
				return ((IMediaSeeking)Seeking).GetCurrentPosition(out pCurrent);

			pCurrent = 0;
			return (int)COMHelper.E_NOINTERFACE;
		}

		public int GetDuration(out long pDuration)
		{
			if (Seeking != null)
				return Seeking.GetDuration(out pDuration);

			pDuration = 0;
			return (int)COMHelper.E_NOINTERFACE;
		}

		public int GetPositions(out long pCurrent, out long pStop)
		{
			if (Seeking != null)
				return Seeking.GetPositions(out pCurrent, out pStop);

			pCurrent = 0;
			pStop = 0;
			return (int)COMHelper.E_NOINTERFACE;
		}

		public int GetPreroll(out long pllPreroll)
		{
			if (Seeking != null)
				return Seeking.GetPreroll(out pllPreroll);

			pllPreroll = 0;
			return (int)COMHelper.E_NOINTERFACE;
		}

		public int GetRate(out double pdRate)
		{
			if (Seeking != null)
				return Seeking.GetRate(out pdRate);

			pdRate = 0;
			return (int)COMHelper.E_NOINTERFACE;
		}

		public int GetStopPosition(out long pStop)
		{
			if (Seeking != null)
				return Seeking.GetStopPosition(out pStop);

			pStop = 0;
			return (int)COMHelper.E_NOINTERFACE;
		}

		public int GetTimeFormat(out Guid pFormat)
		{
			if (Seeking != null)
				return Seeking.GetTimeFormat(out pFormat);

			pFormat = Guid.Empty;
			return (int)COMHelper.E_NOINTERFACE;
		}

		public int IsFormatSupported(Guid pFormat)
		{
			if (Seeking != null)
				return Seeking.IsFormatSupported(pFormat);
			return (int)COMHelper.E_NOINTERFACE;
		}

		public int IsUsingTimeFormat(Guid pFormat)
		{
			if (Seeking != null)
				return Seeking.IsUsingTimeFormat(pFormat);
			return (int)COMHelper.E_NOINTERFACE;
		}

		public int QueryPreferredFormat(out Guid pFormat)
		{
			if (Seeking != null)
				return Seeking.QueryPreferredFormat(out pFormat);

			pFormat = Guid.Empty;
			return (int)COMHelper.E_NOINTERFACE;
		}

		public int SetPositions(DsLong pCurrent, AMSeekingSeekingFlags dwCurrentFlags, DsLong pStop, AMSeekingSeekingFlags dwStopFlags)
		{
			if (Seeking != null)
				return Seeking.SetPositions(pCurrent, dwCurrentFlags, pStop, dwStopFlags);
			return (int)COMHelper.E_NOINTERFACE;
		}

		public int SetRate(double dRate)
		{
			if (Seeking != null)
				return Seeking.SetRate(dRate);
			return (int)COMHelper.E_NOINTERFACE;
		}

		public int SetTimeFormat(Guid pFormat)
		{
			if (Seeking != null)
				return Seeking.SetTimeFormat(pFormat);
			return (int)COMHelper.E_NOINTERFACE;
		}
	}
	[
		ComVisible(false),
		ClassInterface(ClassInterfaceType.None),
		SecurityPermission(SecurityAction.InheritanceDemand, UnmanagedCode = true),
		SecurityPermission(SecurityAction.Demand, UnmanagedCode = true)
	]
	public class TransInPlaceInputPin : TransformInputPin
	{
		/// <summary>
		/// Input pin of an in-place filter. Once the output is connected, types, type lists and
		/// allocators are settled with the downstream peer, since the same buffers pass through.
		/// </summary>
		public TransInPlaceInputPin(String _name, TransInPlaceFilter _filter)
			:base(_name, _filter)
		{
			// remember the read-only state of samples from our source
			m_bReadOnly = false;
		}

		/// <summary>
		/// Check a potential change to the media type
		/// </summary>
		/// <param name="mt"></param>
		/// <returns></returns>
		public override int CheckMediaType(AMMediaType mt)
		{
			// Any result but S_OK, S_FALSE included, rejects the type. With the output connected,
			// the downstream pin must accept the type as well.
			int hr = ((TransInPlaceFilter)m_Filter).CheckInputType(mt);
			if (hr != (int)COMHelper.S_OK)
				return hr;

			// if we are connected then see if the downstream pin will accept this
			if (((TransInPlaceFilter)m_Filter).Output.IsConnected)
				return ((TransInPlaceFilter)m_Filter).Output.Connected.QueryAccept(mt);
			
			return (int)COMHelper.S_OK;
		}

		/// <summary>
		/// Complete a connection
		/// </summary>
		/// <param name="pReceivePin"></param>
		/// <returns></returns>
		public override int CompleteConnect(ref IPinImpl pReceivePin)
		{
			int hr;

			// Base pin first, then the filter; this is the reverse of
			// TransformOutputPin.CompleteConnect.
			hr = base.CompleteConnect(ref pReceivePin);
			if (COMHelper.FAILED(hr))
				return hr;

			return ((TransformFilter)m_Filter).CompleteConnect(PinDirection.Input, ref pReceivePin);			
		}

		/// <summary>
		/// Enumerate the media types of the pin connected downstream
		/// </summary>
		/// <param name="ppEnum"></param>
		/// <returns></returns>
		public override int EnumMediaTypes(out IntPtr ppEnum)
		{	
			// With no downstream connection there is no list to offer, so a zero enumerator comes
			// back with VFW_E_NOT_CONNECTED.
			if (!((TransInPlaceFilter)m_Filter).Output.IsConnected)
			{
				ppEnum = IntPtr.Zero;
				return (int)COMHelper.VFW_E_NOT_CONNECTED;
			}

			return ((TransInPlaceFilter)m_Filter).Output.Connected.EnumMediaTypes(out ppEnum);
		}

		/// <summary>
		/// Returns a specific interface
		/// </summary>
		/// <param name="ppAllocator"></param>
		/// <returns></returns>
		public override int GetAllocator(out IntPtr ppAllocator)
		{
			// m_Lock keeps this and NotifyAllocator from changing Output.AllocatorPtr at the same
			// time.
			lock (m_Lock)
			{
				int hr = (int)COMHelper.NOERROR;

				if (((TransInPlaceFilter)m_Filter).Output.IsConnected)
				{
					// The downstream pin's allocator is offered upstream, so upstream fills the
					// buffers that go downstream unchanged. It is remembered on the output pin so
					// NotifyAllocator can reuse it.
					hr = ((TransInPlaceFilter)m_Filter).Output.InputPin.GetAllocator(out ppAllocator);
					if (COMHelper.SUCCEEDED(hr))
					{
						((TransInPlaceFilter)m_Filter).Output.AllocatorPtr = ppAllocator;
					}
				}
				else
				{
					// Help upstream filters that the way they choose an
					// allocator with transform nodes,
					hr = base.GetAllocator(out ppAllocator);
				}

				return hr;
			}
		}

		//encapsulate our memory requirements with the transform filter.
		public override int GetAllocatorRequirements(AllocatorProperties pProps)
		{
			// With the output connected, the requirements are those of the downstream pin, whose
			// buffers upstream will fill.
			if (((TransInPlaceFilter)m_Filter).Output.IsConnected)
				return ((TransInPlaceFilter)m_Filter).Output.InputPin.GetAllocatorRequirements(pProps);
			else
				return base.GetAllocatorRequirements(pProps);
		}

		/// <summary>
		/// Receive a new allocator
		/// </summary>
		/// <param name="pAllocator"></param>
		/// <param name="bReadOnly"></param>
		/// <returns></returns>
		public override int NotifyAllocator(IntPtr pAllocator, bool bReadOnly)
		{
			lock (m_Lock)
			{
				//record this information for later
				m_bReadOnly = bReadOnly;

				// With no output connection, the allocator is simply accepted by the base pin.
				if (!((TransInPlaceFilter)m_Filter).Output.IsConnected)
				{
					return base.NotifyAllocator(pAllocator, bReadOnly);
				}
			
				int hr = (int)COMHelper.NOERROR;
				
				// Upstream's buffers are read-only but this filter changes the data, so samples
				// can't be handed on in place. A second allocator, writable, is taken for the
				// output side instead.
				if (bReadOnly && ((TransInPlaceFilter)m_Filter).ModifiesData)
				{
					IntPtr op = ((TransInPlaceFilter)m_Filter).Output.AllocatorPtr;

					//try to get an allocator from the peer
					if (op == IntPtr.Zero)
					{
						
						// The order of sources is: the allocator the output pin already holds,
						// then one from the downstream pin, then a new memory allocator made here.
						hr = ((TransInPlaceFilter)m_Filter).Output.InputPin.GetAllocator(out op);
						if (COMHelper.FAILED(hr))
						{
							//if read-only, try to create one ourselves
							hr = (int)CreateMemoryAllocator(out op);
						}

						if (COMHelper.SUCCEEDED(hr))
							((TransInPlaceFilter)m_Filter).Output.AllocatorPtr = op;
					}

					// A read-only upstream allocator cannot also serve as the writable output one,
					// so being handed that same allocator fails.
					if (pAllocator == op)
						return (int)COMHelper.E_FAIL;

					if (COMHelper.SUCCEEDED(hr))
					{
						// No need to AddRef() pAlloactor because we're not going to Release it
						AllocatorProperties pProps = new AllocatorProperties();
						AllocatorProperties pPropsActual = new AllocatorProperties();

						// Upstream's properties are requested from the output allocator.
						// SetProperties may grant other values, which land in pPropsActual.
						IMemAllocator m1 = (IMemAllocator)Marshal.GetObjectForIUnknown(pAllocator);
						hr = m1.GetProperties(pProps);
						GC.Collect();
						if (COMHelper.SUCCEEDED(hr))
						{
							IMemAllocator m2 = (IMemAllocator)Marshal.GetObjectForIUnknown(op);
							hr = m2.SetProperties(pProps, pPropsActual);
							
							GC.Collect();
						}
						if (COMHelper.SUCCEEDED(hr))
						{
							// The output allocator must give at least as many buffers, each at
							// least as large, with at least the same alignment. For example,
							// asking for 4 buffers of 8192 bytes and getting 3 fails.
							if ((pProps.cBuffers > pPropsActual.cBuffers) ||
								(pProps.cbBuffer > pPropsActual.cbBuffer) ||
								(pProps.cbAlign > pPropsActual.cbAlign))
							{
								// can't use this allocator
								hr = (int)COMHelper.E_FAIL;
							}
						}

						// Finally, notify the upstream filter of the
						// buffer requirements and let it commit/decommit
						if (COMHelper.SUCCEEDED(hr))
						{
							// false: downstream receives writable buffers from the output
							// allocator.
							hr = ((TransInPlaceFilter)m_Filter).Output.InputPin.NotifyAllocator(op, false);
						}
					}
				}
				else
				{
					// It's not R/O, so pass this upstream
					// this also works if we don't want to modify the data
					// because the source pin takes this as a hint

					hr = ((TransInPlaceFilter)m_Filter).Output.InputPin.NotifyAllocator(pAllocator, bReadOnly);
					// Upstream's allocator also becomes the output's allocator, but only if
					// downstream accepted it.
					if (COMHelper.SUCCEEDED(hr))
					{
						((TransInPlaceFilter)m_Filter).Output.AllocatorPtr = pAllocator;
					}
				}
				// Set this last -- NotifyAllocator on our input pin will
				// release the old allocator and addref the new one 
				// (actually, the RealMediaPlayer allocator expects this behavior)
				if (COMHelper.SUCCEEDED(hr))
				{
					// Stored only on success and only after downstream agreed, so a failed
					// negotiation leaves the previous allocator recorded.
					AllocatorPtr = pAllocator;
				}

				return hr;
			}
		}
	}

	/// <summary>
	/// InPlace Output pin
	/// </summary>
	[
		ComVisible(false),
		ClassInterface(ClassInterfaceType.None),
		SecurityPermission(SecurityAction.InheritanceDemand, UnmanagedCode = true),
		SecurityPermission(SecurityAction.Demand, UnmanagedCode = true)
	]
	public class TransInPlaceOutputPin : TransformOutputPin
	{
		/// <summary>
		/// Output pin of an in-place filter. Its type check reuses CheckInputType, and its type
		/// list comes from the input pin's peer.
		/// </summary>
		public TransInPlaceOutputPin(String _name, TransInPlaceFilter _filter)
			:base(_name, _filter)
		{
		}

		/// <summary>
		/// Check a potential change to the media type
		/// </summary>
		/// <param name="mt"></param>
		/// <returns></returns>
		public override int CheckMediaType(AMMediaType mt)
		{
			// if the input pin is using a different allocator then
			// only accept the current type for now
			if (((TransInPlaceFilter)m_Filter).UsingDifferentAllocators
				&& !m_Filter.IsStopped)
			{
				// While not stopped with two allocators in use, only the type already set on this
				// pin (m_mt) is accepted.
				if (AMMediaType.AreEquals(mt, m_mt))
				{
					return (int)COMHelper.S_OK;
				}
				else
				{
					return (int)COMHelper.VFW_E_TYPE_NOT_ACCEPTED;
				}
			}

			// ask the transform
			int hr = ((TransInPlaceFilter)m_Filter).CheckInputType(mt);
			if (hr != (int)COMHelper.S_OK)
				return hr;

			// if we are connected then see if the downstream pin will accept this
			if (((TransInPlaceFilter)m_Filter).Input.IsConnected)
				return	((TransInPlaceFilter)m_Filter).Input.Connected.QueryAccept(mt);
			
			return (int)COMHelper.S_OK;
		}

		/// <summary>
		/// Complete a connection
		/// </summary>
		/// <param name="pReceivePin"></param>
		/// <returns></returns>
		public override int CompleteConnect(ref IPinImpl pReceivePin)
		{
			int hr;

			// TransformOutputPin.CompleteConnect already completes the filter, then the base pin,
			// so the filter is not completed a second time here.
			hr = base.CompleteConnect(ref pReceivePin);
			if (COMHelper.FAILED(hr))
				return hr;
		
			return hr;
		}

		/// <summary>
		/// Call the same function on the input pin
		/// </summary>
		/// <param name="ppEnum"></param>
		/// <returns></returns>
		public override int EnumMediaTypes(out IntPtr ppEnum)
		{	
			// With no input connection, a zero enumerator comes back with VFW_E_NOT_CONNECTED.
			if (!((TransInPlaceFilter)m_Filter).Input.IsConnected)
			{
				ppEnum = IntPtr.Zero;
				return (int)COMHelper.VFW_E_NOT_CONNECTED;
			}

			return ((TransInPlaceFilter)m_Filter).Input.Connected.EnumMediaTypes(out ppEnum);
		}
	}
}
