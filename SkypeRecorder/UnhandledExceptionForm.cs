/*
 * Shows an uncaught exception's full text in a topmost window and reports the user's choice as the
 * DialogResult. The two public constructors adapt the UI-thread ThreadException event and the
 * AppDomain UnhandledException event to one private constructor. That constructor lays the window
 * out and decides whether Continue may be chosen.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using SkypeRecorder.Core;

namespace SkypeRecorder
{
    /// <summary>
    /// Shows an error the program did not handle. Exit returns Abort, Restart returns Retry and
    /// Continue returns Ignore.
    /// </summary>
    public class UnhandledExceptionForm : Form
    {
        public UnhandledExceptionForm(ThreadExceptionEventArgs e) : this(e.Exception, true)
        {
        }

        /// <summary>
        /// ExceptionObject need not be an Exception, and then the text reads "Unknown error". When
        /// IsTerminating is true the process ends regardless, so Continue is disabled.
        /// </summary>
        public UnhandledExceptionForm(UnhandledExceptionEventArgs e) : this(e.ExceptionObject as Exception, !e.IsTerminating)
        {
        }

        private UnhandledExceptionForm(Exception exception, bool canContinue)
        {
            Text = LocalSettings.ProductName + " - Error";
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = MaximizeBox = false;
            TopMost = true;
            ClientSize = new Size(560, 320);

            var label = new Label
            {
                Dock = DockStyle.Top, Height = 48, Padding = new Padding(8),
                Text = "An unexpected error has occurred. You can continue, restart or exit the program."
            };
            var details = new TextBox
            {
                Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false,
                Text = exception?.ToString() ?? "Unknown error"
            };
            var buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Bottom, Height = 44, Padding = new Padding(8) };
            var exit = new Button { Text = "Exit", DialogResult = DialogResult.Abort };
            var restart = new Button { Text = "Restart", DialogResult = DialogResult.Retry };
            var ignore = new Button { Text = "Continue", DialogResult = DialogResult.Ignore, Enabled = canContinue };
            buttons.Controls.AddRange(new Control[] { exit, restart, ignore });
            // Fill goes first, then Top and Bottom. WinForms docks from the end of the collection,
            // so the buttons and the label take their strips before the details box fills what
            // remains.
            Controls.Add(details);
            Controls.Add(label);
            Controls.Add(buttons);
            // Escape picks Continue when it is allowed and Exit otherwise, so a terminating error
            // is never dismissed as continuable.
            CancelButton = canContinue ? ignore : exit;
        }
    }
}
