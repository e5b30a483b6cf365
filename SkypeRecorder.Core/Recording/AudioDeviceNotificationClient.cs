/*
 * Listens for Core Audio endpoint notifications through NAudio's IMMNotificationClient and turns
 * each device state change into an AudioDevStateActive event that carries only the device id. The
 * other four notification callbacks are empty, so additions, removals, default-device switches and
 * property changes raise nothing.
 */
using System;
using NAudio.CoreAudioApi;
using NAudio.CoreAudioApi.Interfaces;

namespace SkypeRecorder.Core.Recording
{
      public class AudioDeviceNotificationClient : IMMNotificationClient
      {

            /// <summary>
            /// Raised for whatever new state is reported; newState is not forwarded, so a
            /// subscriber that needs it must query the device itself.
            /// </summary>
            void IMMNotificationClient.OnDeviceStateChanged(string deviceId, DeviceState newState)
            {
                  OnAudioDevStateActive(new AudioDevStateActiveEventArgs(deviceId));
            }
            public class AudioDevStateActiveEventArgs : EventArgs
            {
                  public readonly string DeviceId;

                  public AudioDevStateActiveEventArgs(string deviceId)
                  {
                        DeviceId = deviceId;
                  }
            }
            public event EventHandler<AudioDevStateActiveEventArgs> AudioDevStateActive;
            protected virtual void OnAudioDevStateActive(AudioDevStateActiveEventArgs e)
            {
                  // Copying the delegate to a local means a subscriber that detaches between the
                  // null check and the call cannot cause a null dereference.
                  var handler = AudioDevStateActive;
                  if (handler != null)
                        handler(this, e);
            }
            void IMMNotificationClient.OnDeviceAdded(string pwstrDeviceId)
            {
            }

            void IMMNotificationClient.OnDeviceRemoved(string deviceId)
            {
            }

            void IMMNotificationClient.OnDefaultDeviceChanged(DataFlow flow, Role role, string defaultDeviceId)
            {
            }

            void IMMNotificationClient.OnPropertyValueChanged(string pwstrDeviceId, PropertyKey key)
            {
            }
      }

}
