/*
 * Shows a modal question that counts down from a minute while recording runs, and stops the
 * recording unless the user chooses to continue. The static ShowRequestForContinue builds the
 * form, blocks on ShowDialog, reads ContinueRecording and then acts on the model. A one-second
 * timer drives the countdown shown on the Stop button and closes the dialog when it reaches zero,
 * so silence counts as Stop.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SkypeRecorder.Core;
using SkypeRecorder.Core.Models;

namespace SkypeRecorder
{
    /// <summary>
    /// Asks the free version's user whether to go on recording; with no answer within a minute, or
    /// on Stop, the recording stops.
    /// </summary>
    public class RequestForContinueRecording : Form
    {
        /// <summary>
        /// Length of the countdown in seconds; each tick of the one-second timer removes one.
        /// </summary>
        private const int SecondsToAnswer = 60;
        private readonly Timer _timer;
        private readonly Button _btnStop;
        /// <summary>
        /// Seconds still shown on the Stop button; it starts at SecondsToAnswer and only the timer
        /// lowers it.
        /// </summary>
        private int _secondsLeft = SecondsToAnswer;

        /// <summary>
        /// True only after Continue is clicked; Stop, the countdown running out or closing the
        /// window leave it false.
        /// </summary>
        public bool ContinueRecording { get; private set; }

        /// <summary>
        /// Private, so the dialog is only made through ShowRequestForContinue, which also acts on
        /// the answer.
        /// </summary>
        private RequestForContinueRecording()
        {
            Text = LocalSettings.ProductName;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = MaximizeBox = false;
            // Kept above other windows so the question is seen while another app has focus.
            TopMost = true;
            ClientSize = new Size(400, 110);

            Controls.Add(new Label { Location = new Point(12, 12), Size = new Size(376, 40), Text = "The recording is still running. Do you want to continue recording?" });
            var btnContinue = new Button { Text = "Continue recording", Location = new Point(120, 70), Size = new Size(130, 28) };
            _btnStop = new Button { Location = new Point(258, 70), Size = new Size(130, 28) };
            btnContinue.Click += (s, e) => { ContinueRecording = true; Close(); };
            _btnStop.Click += (s, e) => Close();
            Controls.Add(btnContinue);
            Controls.Add(_btnStop);

            _timer = new Timer { Interval = 1000 };
            // The timer ticks on the UI thread while ShowDialog runs; after the first tick the
            // button reads "Stop (59)", and the sixtieth tick brings the count to 0 and closes the
            // dialog.
            _timer.Tick += (s, e) => { if (--_secondsLeft <= 0) Close(); else ShowCountdown(); };
            // Sets the button text before the first tick, so it reads "Stop (60)" at once.
            ShowCountdown();
            _timer.Start();
        }

        private void ShowCountdown() => _btnStop.Text = "Stop (" + _secondsLeft + ")";

        /// <summary>
        /// Disposes the timer with the form so it stops ticking once the dialog is gone.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _timer.Dispose();
            base.Dispose(disposing);
        }

        public static void ShowRequestForContinue(RecordingModel model)
        {
            bool continueRecording;
            using (var form = new RequestForContinueRecording())
            {
                form.ShowDialog();
                continueRecording = form.ContinueRecording;
            }
            // Stops only a recording that is running or paused; if it has already ended while the
            // dialog was open, nothing is done.
            if (!continueRecording && (model.RecordingState == RecordingState.Recording || model.RecordingState == RecordingState.Paused))
                model.StopRecording();
        }
    }
}
