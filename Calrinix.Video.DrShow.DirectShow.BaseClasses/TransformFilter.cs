#region Using directives

using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;

using Calrinix.Video.DrShow.HelpClasses;
using Calrinix.Video.DrShow.DirectX;

#endregion

namespace Calrinix.Video.DrShow.DirectShow.BaseClasses
{
	/// <summary>
	/// Base for a filter with one input and one output pin. Derived classes supply type checks,
	/// buffer sizing, type lists and Transform. The virtual hooks here do nothing and return
	/// NOERROR.
	/// </summary>
	[
		ComVisible(false),
		ClassInterface(ClassInterfaceType.None),
		SecurityPermission(SecurityAction.InheritanceDemand, UnmanagedCode = true),
		SecurityPermission(SecurityAction.Demand, UnmanagedCode = true)
	]
	public abstract class TransformFilter : BaseFilter
	{
		/// <summary>
		/// Taken around StartStreaming and StopStreaming. Stop holds it while the output pin goes
		/// inactive.
		/// </summary>
		public object ReceiveLock
		{
			get { return m_csReceive; }
		}

		protected object m_csReceive = new object();

		public TransformInputPin Input
		{
		
			// Pins are found by position: index 0 is the input and index 1 the output, as added in
			// OnInitializePins. Each is null until added.
			get { return (Pins.Count >= 1) ? (TransformInputPin)Pins[0] : null; }
		}
		public TransformOutputPin Output
		{
			get { return (Pins.Count >= 2) ? (TransformOutputPin)Pins[1] : null; }
		}

		public TransformFilter(string _name)
			:base(_name)
		{

		}
		/// <summary>
		/// Creates the pins when called by BaseFilter constructor
		/// </summary>
		/// <returns></returns>
        protected override int OnInitializePins()
		{
			AddPin(new TransformInputPin("XForm In", this));
			AddPin(new TransformOutputPin("XForm Out", this));
			return (int)COMHelper.NOERROR;
		}

		/// <summary>
		/// Finds the input or output pin by its identifier
		/// </summary>
		/// <param name="Id"></param>
		/// <param name="ppPin"></param>
		/// <returns></returns>
		public override int FindPin(string Id, out IPin ppPin)
		{
			// Matching is by case-sensitive substring, and "In" is tested first, so an id holding
			// both finds the input.
			if (Id.IndexOf("In") != -1)
			{
				ppPin = Input;
				return (int)COMHelper.NOERROR;
			}
			if (Id.IndexOf("Out") != -1)
			{
				ppPin = Output;
				return (int)COMHelper.NOERROR;
			}
			return base.FindPin(Id, out ppPin);
		}

		protected bool m_bEOSDelivered;		// ok to send EndOfStream
		protected bool m_bQualityChanged;	// have we degraded?
		protected bool m_bSampleSkipped;	// Did we actually skip any samples

		/// <summary>
		/// Derived classes must override to check that they can handle the 
		/// proposed input type (full type check)
		/// </summary>
		/// <param name="pmt"></param>
		/// <returns></returns>
		public abstract int CheckInputType(AMMediaType pmt);

		/// <summary>
		/// Derived classes must override to check that they can handle the 
		/// proposed transform
		/// </summary>
		/// <param name="mtIn"></param>
		/// <param name="mtOut"></param>
		/// <returns></returns>
		public abstract int CheckTransform(AMMediaType mtIn, AMMediaType mtOut);
		
		
		/// <summary>
		/// Derived classes must override to decide on the output media type (in an optimal scenario)
		/// </summary>
		/// <param name="pAlloc"></param>
		/// <param name="prop"></param>
		/// <returns></returns>
		public abstract int DecideBufferSize(ref IMemAllocatorImpl pAlloc, ref AllocatorProperties prop);
		
		/// <summary>
		/// Derived classes must override to indicate their preffered output format.
		/// Iteration goes from zero
		/// </summary>
		/// <param name="iPosition"></param>
		/// <param name="pMediaType"></param>
		/// <returns></returns>
		public abstract int GetMediaType(int iPosition, ref AMMediaType pMediaType);


		/// <summary>
		/// Derived classes must override to implement the transform algorithm
		/// </summary>
		/// <param name="pIn"></param>
		/// <param name="pOut"></param>
		/// <returns></returns>
		public abstract int Transform(ref IMediaSampleImpl pIn, ref IMediaSampleImpl pOut);

		/// <summary>
		/// Inform our pin which state we're assuming
		/// </summary>
		/// <returns></returns>
		public override int Pause()
		{
			lock (m_Lock)
			{
				int hr = (int)COMHelper.NOERROR;
				// Pausing while paused changes nothing, but the skip and quality flags below are
				// still reset.
				if (m_State == FilterState.Paused) 
				{
					// (This space left deliberately blank)
				}

				//we can't do anything unless we have both output and input pins (audio/video stream), so
				//we are waiting
				else if (Input == null || !Input.IsConnected)
				{
					//actually we also wait for EOS to be sent to us
					if (Output != null && !m_bEOSDelivered)
					{
						//at least until we deliver the End-of-stream is which case it makes no sense to be in running state
						Output.DeliverEndOfStream();
						// Only Stop clears this, so repeated Pause calls deliver end-of-stream
						// just once.
						m_bEOSDelivered = true;
					}						

 					// The state becomes Paused even though streaming never started.
 					m_State = FilterState.Paused;
				}

 				//we can't do anything, so we are waiting
				else if (!Output.IsConnected)
				{
					m_State = FilterState.Paused;
				}
 				//we have a complete graph
				else 
				{
					//start our threads if needed
					if (m_State == FilterState.Stopped)
					{ 
						// Currently, we have no worker thread. So, pass the call
						// through to the pins. If we had a worker thread, we
						// would signal it to PAUSE here.
						lock (m_csReceive)
						{
							// StartStreaming runs only when leaving Stopped, under the receive
							// lock. If it fails, base.Pause is skipped and the state does not
							// change.
							hr = StartStreaming();
						}
					}
					
					if (COMHelper.SUCCEEDED(hr))
					{
						// The worker thread is now paused. Pause the pins so they
						// don't call Receive. Then tell the output pin to commit
						hr = base.Pause();
					}
				}
 				
				m_bSampleSkipped = false;	// Don't know about any sample we skipped yet
				m_bQualityChanged = false;	// No need to send Quality message yet

				return hr;
			}
		}

		public override int Stop()
		{
			lock (m_Lock)
			{
				
				// Currently, we have no worker thread. So, pass the call
				// through to the pins. If we had a worker thread, we
				// would signal it to STOP here.
				if (m_State == FilterState.Stopped) 
				{
					return (int)COMHelper.NOERROR;
				}

				COMHelper.ASSERT(Input == null || Output != null);

				// Decommit the input pin before locking or we can deadlock
				if (Input != null && Input.IsConnected)
				{
					if (Output.IsConnected)
					{
						Input.Inactive();
						// Make sure that no more samples are passed to us in Receive
						// by taking the receive lock
						lock (m_csReceive)
						{
							// Make sure that we are not in the middle of delivering somethig downstream
							// This also makes sure we are not delivering any stuff right now (to avoid a situation
							// where we are inside some transform which will never ever end.
							Output.Inactive();

							// If StopStreaming fails, the state stays as it was and its error is
							// returned.
							int hr = StopStreaming();
							if (COMHelper.SUCCEEDED(hr))
							{
								// Set this here to allow us to pass data in Receive, even though
								// we may have a thread blocked in GetBuffer
								m_State = FilterState.Stopped;
								// Also allow another EndOfStream to be delivered
								m_bEOSDelivered = false;
							}
							return hr;
						}
					}
				}

				// Set this here to allow us to pass data in Receive, even though
				// we may have a thread blocked in GetBuffer
				m_State = FilterState.Stopped;
				// Also allow another EndOfStream to be delivered
				m_bEOSDelivered = false;

				// Without both connections, nothing streamed, so only the state and flag are
				// reset.
				return (int)COMHelper.NOERROR;
			}
		}

		/// <summary>
		/// Function called from the output pin
		/// </summary>
		/// <param name="q"></param>
		/// <returns></returns>
		public virtual int AlterQuality(Quality q)
		{
			// S_FALSE tells the output pin the message was not handled, so it goes upstream.
			return (int)COMHelper.S_FALSE;
		}

		/// <summary>
		/// Called when the input pin receives a BeginFlush() 
		/// </summary>
		/// <returns></returns>
		public virtual int BeginFlush()
		{
			int hr = (int)COMHelper.NOERROR;

			if (Output != null)
			{
				hr = Output.DeliverBeginFlush();
			}
			return hr;
		}

		/// <summary>
		/// Called when the input pin receives an EndFlush() 
		/// </summary>
		/// <returns></returns>
		public virtual int EndFlush()
		{
			COMHelper.ASSERT(Output != null);
			return Output.DeliverEndFlush();
		}

		/// <summary>
		/// Called when the input pin receives an EndOfStream().  
		/// </summary>
		/// <returns></returns>
		public virtual int EndOfStream()
		{
			int hr = (int)COMHelper.NOERROR;
			if (Output != null)
			 	hr = Output.DeliverEndOfStream();
			return hr;
		}

		/// <summary>
		/// Called by input pin before delivering the first sample after a
		/// discontinuity occurred.  It is unlikely that this function 
		/// will be useful for many filters.  See CImageStretch for an example.
        /// </summary>
		/// <param name="tStart"></param>
		/// <param name="tStop"></param>
		/// <param name="dRate"></param>
		/// <returns></returns>
		public virtual int NewSegment(long tStart, long tStop, double dRate)
		{
			int hr = (int)COMHelper.NOERROR;
			if (Output != null)
				hr = Output.DeliverNewSegment(tStart, tStop, dRate);
			return hr;
		}

		/// <summary>
		/// Override this function to know when the media type is really set.
		/// </summary>
		/// <param name="_direction"></param>
		/// <returns></returns>
		public virtual int BreakConnect(PinDirection _direction)
		{
			return (int)COMHelper.NOERROR;
		}

		public virtual int CheckConnect(PinDirection _direction, ref IPinImpl pPin)
		{
			return (int)COMHelper.NOERROR;
		}

		public virtual int CompleteConnect(PinDirection _direction, ref IPinImpl pPin)
		{
			return (int)COMHelper.NOERROR;
		}

		public virtual int SetMediaType(PinDirection _direction, AMMediaType mt)
		{
			return (int)COMHelper.NOERROR;
		}

		/// <summary>
		/// You may wish to override this things in your transform filter:
		/// When this is called:
		/// - you have to prepare your transform in this place
		/// - be sure you know what media type is the connection made with
		/// </summary>
		/// <returns></returns>
		public virtual int StartStreaming()
		{
			return (int)COMHelper.NOERROR;
		}

		/// <summary>
		/// When this is called:
		/// - That's the opportunity to release any resources you allocated in StartStreaming()
		/// <seealso>StartStreaming()</seealso>
		/// </summary>
		/// <returns></returns>
		public virtual int StopStreaming()
		{
			return (int)COMHelper.NOERROR;
		}

		/// <summary>
		/// Prepare the media sample before sending it out of our filter
		/// by this function:
		/// - we setup the media sample properties 
		/// (valid time stamps, splice point, preroll, media times, data discontinuity, type specific flags)
		/// - be sure the media sample is in a processable state (start/stop times, media time
		/// and do not set for us or propagate from the input media sample)
		/// </summary>
		/// <param name="_sample"></param>
		/// <param name="ppOutSample"></param>
		/// <returns></returns>
		protected virtual int InitializeOutputSample(ref IMediaSampleImpl _sample, out IMediaSampleImpl ppOutSample)
		{
			AMSample2Properties props = Input.SampleProps;
			// PrevFramesSkipped marks the buffer request when an earlier sample was dropped by
			// Transform.
			AMGBF dwFlags = m_bSampleSkipped ? AMGBF.PrevFramesSkipped : 0;

			ppOutSample = null;
			// If the input sample is not a splice point, the buffer is requested with
			// NotAsyncPoint.
			if ((props.dwSampleFlags & AMSamplePropertyFlags.SplicePoint) == 0)
				dwFlags |= AMGBF.NotAsyncPoint;
			
			IntPtr ptr;
			// Start and stop times go to GetDeliveryBuffer only when the matching valid flag is
			// set; otherwise null is passed.
			int hr = Output.GetDeliveryBuffer(out ptr,(((int)props.dwSampleFlags & (int)AMSamplePropertyFlags.TimeValid) > 0)? (DsLong)props.tStart : null,
				(((int)props.dwSampleFlags & (int)AMSamplePropertyFlags.StopValid) > 0)? (DsLong)props.tStop : null,
				dwFlags);
			if (COMHelper.FAILED(hr))
				return hr;
			
			IntPtr p;
			ppOutSample = new IMediaSampleImpl(ptr);
			System.Guid guid = typeof(IMediaSample2).GUID;
			// With IMediaSample2, the properties are copied as one block. Otherwise time, sync
			// point, discontinuity and media time are set one by one.
			if(COMHelper.S_OK == ppOutSample._QueryInterface(ref guid, out p))
			{
				IMediaSample2Impl pOutIMediaSample2 = new IMediaSample2Impl(p);
				int Size = Marshal.SizeOf(typeof(AMSample2Properties));	//the size of the struct to hold the AMSample2Properties
				IntPtr hglobaldata = Marshal.AllocCoTaskMem(Size);
				
				//
				//I expect to have something in the structure.
				//
				if(COMHelper.SUCCEEDED(pOutIMediaSample2.GetProperties(Size, hglobaldata)))
				{
					AMSample2Properties pOutProperties = (AMSample2Properties)Marshal.PtrToStructure(hglobaldata, typeof(AMSample2Properties));
					//We're ALWAYS going to provide a time value.
					//This can only screw things up if we mess it up.
					pOutProperties.tStart = props.tStart;
					pOutProperties.tStop = props.tStop;
					pOutProperties.dwTypeSpecificFlags = props.dwTypeSpecificFlags;
					// TypeChanged is kept from the output buffer and all other flags come from the
					// input. For example, input SplicePoint|TimeValid with output TypeChanged
					// gives TypeChanged|SplicePoint|TimeValid.
					pOutProperties.dwSampleFlags = pOutProperties.dwSampleFlags & AMSamplePropertyFlags.TypeChanged |
													(props.dwSampleFlags & ~AMSamplePropertyFlags.TypeChanged);

					//Send this part back to the heap for me.
					pOutProperties.cbData = Marshal.OffsetOf(typeof(AMSample2Properties), "dwStreamId").ToInt32();
					// SetProperties gets only the bytes before dwStreamId, so the output sample
					// keeps its own stream id and every field after it.
					Marshal.StructureToPtr(pOutProperties, hglobaldata, true);
  
					hr = pOutIMediaSample2.SetProperties(pOutProperties.cbData, hglobaldata);
				}
				//Done with this
				Marshal.FreeCoTaskMem(hglobaldata);

				// A discontinuity restarts the stream, so earlier skips no longer need reporting.
				if (((int)props.dwSampleFlags & (int)AMSamplePropertyFlags.Discontinuity) > 0)
					m_bSampleSkipped = false;	// Sample is good now

				pOutIMediaSample2._Release();
			}
			else
			{
				//Apparently, we don't implement one of the newer IMediaSample interfaces .. so just copy it the 
				//usual way.
				if (((int)props.dwSampleFlags & (int)AMSamplePropertyFlags.TimeValid) > 0)
					ppOutSample.SetTime(props.tStart, props.tStop);
				if (((int)props.dwSampleFlags & (int)AMSamplePropertyFlags.SplicePoint) > 0)
					ppOutSample.SetSyncPoint(true);
				if (((int)props.dwSampleFlags & (int)AMSamplePropertyFlags.Discontinuity) > 0)
				{
					ppOutSample.SetDiscontinuity(true);
					m_bSampleSkipped = false;	// Sample is good now
				}
				long tStart, tStop;
				// Media times are copied only if GetMediaTime returns NOERROR.
				if (_sample.GetMediaTime(out tStart, out tStop) == (int)COMHelper.NOERROR)
					ppOutSample.SetMediaTime(tStart, tStop);

			}

			return (int)COMHelper.S_OK;
		}

		/// <summary>
		/// Transforms the received sample and delivers it downstream.
		/// </summary>
		/// <param name="_sample"></param>
		/// <returns></returns>
		public virtual int OnReceive(ref IMediaSampleImpl _sample)
		{
			// Samples whose stream id is not Data are passed on untransformed, without an output
			// buffer.
			AMSample2Properties props = Input.SampleProps;
			// ppOutSample is released in finally on every path: after delivery, failure or skip.
			IMediaSampleImpl ppOutSample = null;

			try 
			{
				//first try the special cases
				if (props.dwStreamId != (int)AMStream.Data)
					return Output.Deliver(ref _sample);

				int hr;

				//create and initialize the out sample
				hr = InitializeOutputSample(ref _sample, out ppOutSample);

				if (COMHelper.FAILED(hr))
					return hr;

				// Perform the transformation
				hr = Transform(ref _sample, ref ppOutSample);
		
				// Only NOERROR delivers. S_FALSE drops the sample, and any other result is
				// returned undelivered.
				if (hr == (int)COMHelper.NOERROR)
				{
					// the Transform() function can return S_FALSE to indicate that the
					// sample should not be delivered; we only deliver the sample if it's
					// really S_OK (same as NOERROR, of course.)

					hr = Output.Deliver(ref ppOutSample);
					m_bSampleSkipped = false;	// last thing no longer dropped
				}
				else if ((int)COMHelper.S_FALSE == hr)
				{
					m_bSampleSkipped = true;
					// QualityChange is raised once; Pause clears m_bQualityChanged, allowing one
					// more.
					if (!m_bQualityChanged)
					{
						NotifyEvent(EventCode.QualityChange, IntPtr.Zero, IntPtr.Zero);
						m_bQualityChanged = true;
					}
					// A dropped sample is still reported as success upstream.
					return (int)COMHelper.NOERROR;
				}

				return hr;
			} 
			finally
			{
				//release the out sample once we are done with it
				if (ppOutSample != null)
					ppOutSample._Release();
			}
		}
	}
}
