/*
 * Keeps the one active capture device in static state and starts, stops and reports recordings for
 * the command layer. A null device means Ready; any other means recording. Each start first stops
 * and disposes the running device, and StopRecording copies the device log into a cached string
 * before disposing, so GetLog still returns the last recording's messages afterwards.
 */
using System;
using Calrinix.Video;
using Calrinix.Video.DrShow;

namespace LanteNor
{
    public static class VideoRecorder
    {
        static private Calrinix.Video.IVideoCaptureDevice _captureDevice;

        private static VideoDeviceType _deviceType = VideoDeviceType.Video;

        /// <summary>
        /// The task overload overwrites this, so a later parameterless start reuses the last task's
        /// target.
        /// </summary>
        private static string _targetMp4File = string.Empty;

        private static VideoRecordingTask _recordingTask;

        /// <summary>
        /// Last log read from a device; returned as is when no device is alive.
        /// </summary>
        private static string _logMessages = String.Empty;

        public static VideoDeviceType DeviceType
        {
            get { return _deviceType; }
            set { _deviceType = value; }
        }

        public static string TargetMp4File
        {
            get { return _targetMp4File; }
            set { _targetMp4File = value; }
        }
        
        /// <summary>
        /// Possible states:
        /// 1) Ready (nothing is recording now)
        /// 2) NotReady (something is recording now)
        /// </summary>
        public static string StateString
        {
            get
            {
                if (_captureDevice == null)
                {
                    return VideoCommandsConsole.AnswerStateReady;
                }
                else
                {
                    return VideoCommandsConsole.AnswerStateRecordingNow;
                }
            }
        }

        /// <summary>
        /// Read from the VideoCaptureDevice type, not the current instance, so it answers even with
        /// no device.
        /// </summary>
        public static DateTime StartVideoTime => VideoCaptureDevice.StartVideoTime;

        public static void StartRecording()
        {
            if (_captureDevice != null)
            {
                _captureDevice.StopRecording();
                _captureDevice.Dispose();
                _captureDevice = null;
            }

            // This check runs after the old device is stopped, so a call with no target ends the
            // recording, then throws, leaving the state Ready.
            if (string.IsNullOrEmpty(_targetMp4File)) throw new InvalidOperationException("Target Mp4 File is not defined!");

            _recordingTask = new VideoRecordingTask();
            _recordingTask.TargetFile = _targetMp4File;
            _recordingTask.DeviceType = _deviceType;

            // Unlike the task overload, this creates the device directly, without the start-time
            // callback or CameraConfig settings.
            _captureDevice = new VideoCaptureDevice();
            _captureDevice.StartRecording(_recordingTask);
        }

        public static void StartRecording(VideoRecordingTask task)
        {
            // Stop capturing. The object must be freed!
            if (_captureDevice != null)
            {
                _captureDevice.StopRecording();
                _captureDevice.Dispose();
                _captureDevice = null;
            }

            TargetMp4File = task.TargetFile;
            DeviceType = task.DeviceType;

            _recordingTask = task;
            // The device was cleared just above, so this always yields a new device with the
            // start-time callback wired in.
            _captureDevice = GetVideoCaptureDevice(_recordingTask.DeviceType == VideoDeviceType.Video);

            CameraConfig.Fps = _recordingTask.Fps;
            CameraConfig.PrintClock = _recordingTask.PrintClock;
            CameraConfig.IsTrialVersion = _recordingTask.IsTrialVersion;
            CameraConfig.DaysLeftForTrial = _recordingTask.DaysLeftForTrial;
            CameraConfig.IsSimpleFraming = _recordingTask.IsSimpleFraming;
            // The task's stored handle value is cast to IntPtr for CameraConfig.
            CameraConfig.WindowHandle = (IntPtr)_recordingTask.WindowHandle;

            _captureDevice.StartRecording(task);
        }

        public static void StopRecording()
        {
            if (_captureDevice != null)
            {
                _captureDevice.StopRecording();
                _logMessages = _captureDevice.GetLog();
                _captureDevice.Dispose();
                _captureDevice = null;
            }
        }

        public static string GetLog()
        {
            if (_captureDevice != null)
            {
                _logMessages = _captureDevice.GetLog();
            }
            return _logMessages;
        }

        public static void ClearLog()
        {
            // Only the live device's log is cleared; the cached copy from a stopped recording
            // stays.
            if (_captureDevice != null)
            {
                _captureDevice.ClearLog();
            }
        }

        public static Calrinix.Video.IVideoCaptureDevice GetVideoCaptureDevice(bool isVlc)
        {
            if (_captureDevice == null)
            {
                var videoCaptureDevice = new VideoCaptureDevice();
                // The callback lets the device write its start time into
                // CameraConfig.StartVideoTime, reset to DateTime.MinValue here so no earlier time
                // remains.
                videoCaptureDevice.SetStartVideoTime = SetStartVideoTime;

                CameraConfig.TranslationMode = VideoTranslationMode.Custom;
                SetStartVideoTime(DateTime.MinValue);
                return videoCaptureDevice;
            }
            else
            {
                return _captureDevice;
            }
        }

        private static void SetStartVideoTime(DateTime time)
        {
            CameraConfig.StartVideoTime = time;
        }
    }
}
