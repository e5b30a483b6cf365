/*
 * Asks, when a call starts, whether to record audio, audio and video, or nothing, and names the
 * call's participants. GetActionForCall shows the form modally and copies the chosen
 * RuleForRecording into the event arguments. A one-second timer counts down on the default button
 * and, at zero, closes the form with the default action.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SkypeRecorder.Core;
using SkypeRecorder.Core.SkypeAPI;

namespace SkypeRecorder
{
    /// <summary>
    /// Asks what to do with a call that starts: record audio, record audio and video, or nothing.
    /// With no answer within DelayForRequestDialog seconds the default button
    /// (SelectedButtonForActionDialog) is taken.
    /// </summary>
    public class RequestForActionForm : Form
    {
        /// <summary>
        /// Actions and Texts are parallel arrays: button i shows Texts[i] and picks Actions[i].
        /// </summary>
        private static readonly RuleForRecording[] Actions = { RuleForRecording.RecordEverything, RuleForRecording.VideoAndVoice, RuleForRecording.DoNothing };
        /// <summary>
        /// "&amp;&amp;" shows one ampersand, since a single &amp; would mark a mnemonic key.
        /// </summary>
        private static readonly string[] Texts = { "Record audio", "Record audio && video", "Do nothing" };

        private readonly Button[] _buttons = new Button[3];
        private readonly int _defaultButton;
        private readonly Timer _timer;
        private int _secondsLeft;

        public RuleForRecording Action { get; private set; }

        private RequestForActionForm(SkypeCallEventArgs e)
        {
            Text = LocalSettings.ProductName + " - Call";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = MaximizeBox = false;
            TopMost = true;
            ClientSize = new Size(420, 110);

            string who = e.Call != null && e.Call.Participants.Count > 0 ? string.Join(", ", e.Call.Participants.Values) : "a contact";
            Controls.Add(new Label { Location = new Point(12, 12), Size = new Size(396, 40), Text = "A call with " + who + " has started. What do you want to do?" });

            // Clamps the setting to a valid button index: 5 gives 2, -1 gives 0.
            _defaultButton = Math.Max(0, Math.Min(2, LocalSettings.Default.SelectedButtonForActionDialog));
            // Preset so that closing the window without a click yields the default action.
            Action = Actions[_defaultButton];
            for (int i = 0; i < _buttons.Length; i++)
            {
                // A fresh copy on each pass, so each click handler keeps its own index rather than
                // the loop's final value.
                int index = i;
                _buttons[i] = new Button { Text = Texts[i], Location = new Point(12 + i * 134, 68), Size = new Size(128, 28) };
                _buttons[i].Click += (s, args) => { Action = Actions[index]; Close(); };
                Controls.Add(_buttons[i]);
            }
            AcceptButton = _buttons[_defaultButton];

            // At least one second. With 3, the button shows (3), then (2), then (1), and the third
            // tick closes the form.
            _secondsLeft = Math.Max(1, LocalSettings.Default.DelayForRequestDialog);
            _timer = new Timer { Interval = 1000 };
            _timer.Tick += TimerTick;
            ShowCountdown();
            _timer.Start();
        }

        private void TimerTick(object sender, EventArgs e)
        {
            // Ticks run on the UI thread, so updating the button and closing the form need no
            // marshalling.
            if (--_secondsLeft <= 0)
            {
                _timer.Stop();
                Action = Actions[_defaultButton];
                Close();
                return;
            }
            ShowCountdown();
        }

        private void ShowCountdown()
        {
            _buttons[_defaultButton].Text = Texts[_defaultButton] + " (" + _secondsLeft + ")";
        }

        protected override void Dispose(bool disposing)
        {
            // The timer is not among the form's controls, so it is disposed here.
            if (disposing)
                _timer.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Asks, and writes the answer into the call's Action.
        /// </summary>
        public static void GetActionForCall(SkypeCallEventArgs e)
        {
            using (var form = new RequestForActionForm(e))
            {
                form.ShowDialog();
                // ShowDialog blocks until a button, the timer or the window's close box ends the
                // form, and the answer is copied before disposal.
                e.Action = form.Action;
            }
        }
    }
}
