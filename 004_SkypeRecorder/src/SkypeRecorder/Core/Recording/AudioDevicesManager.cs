using System;
using System.Collections.Generic;
using System.IO;

namespace SkypeRecorder.Core.Recording
{
    public enum RecordingDeviceType
    {
        Speakers,
        Microphone
    }

    public enum PlaybackState
    {
        Stopped,
        Playing,
        Paused
    }

    public enum GeneralAudioFormats
    {
        Mp3
    }

    /// <summary>The largest and smallest sample of a block, in [-1, 1].</summary>
    public class MaxSampleEventArgs : EventArgs
    {
        public MaxSampleEventArgs(float minValue, float maxValue)
        {
            MaxSample = maxValue;
            MinSample = minValue;
        }

        public float MaxSample { get; }
        public float MinSample { get; }
    }

    /// <summary>
    /// Gathers a device's samples and reports the peaks of each block of NotificationCount.
    /// </summary>
    public class SampleAggregator
    {
        private float _maxValue;
        private float _minValue;
        private int _count;

        public event EventHandler<MaxSampleEventArgs> MaximumCalculated;

        public int NotificationCount { get; set; } = 4410;

        public void Reset()
        {
            _count = 0;
            _maxValue = _minValue = 0;
        }

        public void Add(float value)
        {
            _maxValue = Math.Max(_maxValue, value);
            _minValue = Math.Min(_minValue, value);
            if (++_count >= NotificationCount && NotificationCount > 0)
            {
                MaximumCalculated?.Invoke(this, new MaxSampleEventArgs(_minValue, _maxValue));
                Reset();
            }
        }
    }

    /// <summary>A microphone, or the speakers' loopback, that can be recorded.</summary>
    public interface IRecordingDevice : IDisposable
    {
        SampleAggregator SampleAggregator { get; }
        bool IsRecordingNow { get; }
        float MasterVolumeLevelScalar { get; }
        void StartRecording();
        void StopRecording();
    }

    /// <summary>Plays a sound on a speaker device.</summary>
    public interface IAudioPlayer : IDisposable
    {
        PlaybackState PlaybackState { get; }
        event EventHandler PlayerStopped;
        void Play(Stream stream, GeneralAudioFormats format);
        void Stop();
    }

    /// <summary>
    /// The sound devices: their lists, recorders, players and the start beep.
    /// </summary>
    public static class AudioDevicesManager
    {
        private static IAudioPlayer _player;

        /// <summary>Device id and display name of each device of the kind.</summary>
        public static IEnumerable<KeyValuePair<string, string>> GetRecordingDeviceList(RecordingDeviceType deviceType)
        {
            return new List<KeyValuePair<string, string>>();
        }

        public static IRecordingDevice GetRecordingDevice(string deviceId, RecordingDeviceType deviceType)
        {
            throw new NotImplementedException("Audio devices come with issue 4.");
        }

        public static IRecordingDevice GetRecordingDevice(string deviceId, RecordingDeviceType deviceType, bool detectActive, out string activeDeviceId, out string activeDeviceName)
        {
            throw new NotImplementedException("Audio devices come with issue 4.");
        }

        public static IAudioPlayer GetAudioPlayer(string speakerDeviceId)
        {
            throw new NotImplementedException("Audio devices come with issue 4.");
        }

        /// <summary>
        /// Plays the file on the speaker device; (null, null) stops what plays.
        /// </summary>
        public static void PlayAudioFile(string fileName, string speakerDeviceId)
        {
            _player?.Stop();
            _player?.Dispose();
            _player = null;
            if (fileName == null) return;
            throw new NotImplementedException("Audio devices come with issue 4.");
        }

        public static void SyncAudiDeviceList()
        {
        }
    }

    /// <summary>The recorder of systems without WASAPI.</summary>
    public static class AudioRecorderForXp
    {
        public static System.ComponentModel.ISynchronizeInvoke SynchronizeInvoker { get; set; }
    }
}
