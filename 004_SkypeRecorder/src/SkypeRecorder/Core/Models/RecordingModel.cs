using System;
using System.ComponentModel;
using Calrinix.Video;
using SkypeRecorder.Core.SkypeAPI;

namespace SkypeRecorder.Core.Models
{
    /// <summary>
    /// The recorder's state machine that every screen reads: it starts, pauses and stops the
    /// recordings and writes their records.
    /// </summary>
    public class RecordingModel : IDisposable
    {
        private static RecordingModel _instance;
        private static readonly object InstanceLock = new object();

        public static RecordingModel GetRecordingModel()
        {
            lock (InstanceLock)
                return _instance ?? (_instance = new RecordingModel());
        }

        /// <summary>The window the model's events are raised on.</summary>
        public static ISynchronizeInvoke Invoker { get; set; }

        public RecordingState RecordingState { get; private set; } = RecordingState.WaitingStartEvent;

        public event EventHandler RecordingStarted;
        public event EventHandler RecordinPaused;
        public event EventHandler RecordinFinished;
        public event EventHandler StopRecordingNotEnoughFreeSpace;
        public event EventHandler<SkypeCallEventArgs> RuleRequest;

        public TimeSpan RecordedTime => TimeSpan.Zero;
        public VideoRecordingTask CurrentVideoTask => null;
        public bool IsVideoCanPaused => false;

        public string SpeakerDeviceId => "-1";
        public string MicDeviceId => "-1";
        public string SpeakerDeviceName => string.Empty;
        public string MicDeviceName => string.Empty;
        public bool RecordingSpeaker { get; set; } = true;
        public bool RecordingMic { get; set; } = true;
        public float SpeakerMasterVolumeLevel => -1;
        public float MicMasterVolumeLevel => -1;
        public float SpeakerLastPeak => 0;
        public float MicLastPeak => 0;

        public void SpeakerResetSampleAggregator()
        {
        }

        public void MicResetSampleAggregator()
        {
        }

        public void StartRecording(bool isCall)
        {
            throw new NotImplementedException("Recording comes with issue 4.");
        }

        public void StartRecording(bool isCall, bool withVideo, IntPtr windowHandle)
        {
            throw new NotImplementedException("Recording comes with issue 4.");
        }

        public void ChangePauseState(bool pause)
        {
            throw new NotImplementedException("Recording comes with issue 4.");
        }

        public void StopRecording()
        {
            throw new NotImplementedException("Recording comes with issue 4.");
        }

        public void ClearLastCallInfo()
        {
        }

        public void SetInSkypeCallState(CallEventArgs e)
        {
            throw new NotImplementedException("Call recording comes with issue 7.");
        }

        public void Dispose()
        {
        }
    }
}
