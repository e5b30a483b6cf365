/*
 * Shows a status panel that every half second reports the call app's connection and the recorder's
 * state. Each timer tick reads the connector's state text and presence flags and the recording
 * model's state and recorded time. Nothing is pushed to it, so the shown values can lag the real
 * ones by up to one interval.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SkypeRecorder.Core;
using SkypeRecorder.Core.Models;
using SkypeRecorder.Core.SkypeAPI;
using SkypeRecorder.Properties;

namespace SkypeRecorder.UI
{
    /// <summary>
    /// The dashboard's status panel: the call app's connection and the recorder's state.
    /// </summary>
    public class InformationControl : UserControl
    {
        private readonly PictureBox pictConnection;
        private readonly Label lbProduct;
        private readonly Label lbConnection;
        private readonly Label lbRecording;
        /// <summary>
        /// Polls both singletons every 500 ms; it is stopped when the control is disposed.
        /// </summary>
        private readonly Timer _timer;

        public InformationControl()
        {
            pictConnection = new PictureBox { Location = new Point(10, 12), Size = new Size(24, 24), SizeMode = PictureBoxSizeMode.Zoom };
            lbProduct = new Label { Location = new Point(42, 12), AutoSize = true, Font = new Font(Font, FontStyle.Bold), Text = LocalSettings.ProductName };
            lbConnection = new Label { Location = new Point(42, 40), Size = new Size(320, 40), Text = string.Empty };
            lbRecording = new Label { Location = new Point(42, 86), Size = new Size(320, 40), Text = string.Empty };
            Controls.AddRange(new Control[] { pictConnection, lbProduct, lbConnection, lbRecording });

            _timer = new Timer { Interval = 500 };
            _timer.Tick += TimerTick;
            _timer.Start();
            RefreshState();
        }

        private void TimerTick(object sender, EventArgs e) => RefreshState();

        private void RefreshState()
        {
            var connector = SkypeProxyConnector.GetInstance();
            lbConnection.Text = connector.CurrentSkypeState;
            // Online when attached to the call app, away when only its process runs, offline
            // otherwise.
            pictConnection.Image = connector.IsSkypeAttached ? Resources.PresenceOnline_24x24_s1
                : connector.IsSkypeProcessRunning ? Resources.PresenceAway_24x24_s1 : Resources.PresenceOffline_24x24_s1;

            var model = RecordingModel.GetRecordingModel();
            switch (model.RecordingState)
            {
                case RecordingState.Recording:
                    // The recorded time is shown as hh:mm:ss, for example 01:02:03.
                    lbRecording.Text = "Recording: " + model.RecordedTime.ToString(@"hh\:mm\:ss");
                    break;
                case RecordingState.Paused:
                    lbRecording.Text = "Recording paused: " + model.RecordedTime.ToString(@"hh\:mm\:ss");
                    break;
                case RecordingState.WaitingStartEvent:
                    lbRecording.Text = "Ready to record";
                    break;
                // Every state other than recording, paused or waiting for a call falls here.
                default:
                    lbRecording.Text = "Recorder is not ready";
                    break;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
