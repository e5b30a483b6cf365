/*
 * Shows a modal message with a warning or information icon and two buttons with given captions.
 * The static ShowMessage builds the form, waits in ShowDialog and returns which button ended it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SkypeRecorder
{
    /// <summary>
    /// A message with two buttons of given texts; ShowMessage returns 1 for the first, 2 for the
    /// second (and for closing the window).
    /// </summary>
    public class MessageForm : Form
    {
        /// <summary>
        /// Starts at 2, so closing the window without pressing a button reads as the second choice.
        /// </summary>
        private int _result = 2;

        private MessageForm(string caption, string text, string button1, string button2, bool isWarning, bool topMost)
        {
            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = MinimizeBox = false;
            // Taskbar presence follows topMost, so a top-most question can also be found from the
            // taskbar.
            ShowInTaskbar = topMost;
            TopMost = topMost;
            ClientSize = new Size(460, 170);

            var icon = new PictureBox { Location = new Point(12, 12), Size = new Size(32, 32), Image = (isWarning ? SystemIcons.Warning : SystemIcons.Information).ToBitmap() };
            var label = new Label { Location = new Point(56, 12), Size = new Size(392, 100), Text = text };
            var first = new Button { Text = button1, AutoSize = true, MinimumSize = new Size(100, 26) };
            var second = new Button { Text = button2, AutoSize = true, MinimumSize = new Size(100, 26) };
            var buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Bottom, Height = 44, Padding = new Padding(8) };
            // The right-to-left flow puts the first added control at the right edge, so the second
            // button sits on the right and the first one to its left.
            buttons.Controls.Add(second);
            buttons.Controls.Add(first);
            first.Click += (s, e) => { _result = 1; Close(); };
            second.Click += (s, e) => { _result = 2; Close(); };
            Controls.AddRange(new Control[] { icon, label, buttons });
            // Enter clicks the first button. No CancelButton is set, so Escape picks neither.
            AcceptButton = first;
        }

        public static int ShowMessage(string caption, string text, string button1, string button2, bool isWarning)
        {
            return ShowMessage(caption, text, button1, button2, isWarning, false);
        }

        /// <param name="topMost">Keeps the message above other windows, for a question asked while the user is elsewhere.</param>
        public static int ShowMessage(string caption, string text, string button1, string button2, bool isWarning, bool topMost)
        {
            using (var form = new MessageForm(caption, text, button1, button2, isWarning, topMost))
            {
                form.ShowDialog();
                // _result is read before the using block disposes the form.
                return form._result;
            }
        }
    }
}
