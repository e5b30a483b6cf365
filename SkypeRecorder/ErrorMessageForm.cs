/*
 * Shows a fixed dialog with an error icon and the sound-device failure message from the resources,
 * closed by a single button.
 */
using System.Drawing;
using System.Windows.Forms;
using SkypeRecorder.Core;
using SkypeRecorder.Properties;

namespace SkypeRecorder
{
    /// <summary>
    /// Tells that the sound device failed.
    /// </summary>
    public class ErrorMessageForm : Form
    {
        public ErrorMessageForm()
        {
            Text = LocalSettings.ProductName + " - " + Resources.Oops;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(420, 140);

            var icon = new PictureBox { Location = new Point(12, 12), Size = new Size(32, 32), SizeMode = PictureBoxSizeMode.Zoom, Image = Resources.ErrorIcon };
            var label = new Label { Location = new Point(56, 12), Size = new Size(352, 80), Text = Resources.MmExceptionMessage };
            var close = new Button { Text = "Close", Location = new Point(320, 104), DialogResult = DialogResult.OK };
            // Close also runs on Click, and the button is both AcceptButton and CancelButton, so
            // Enter and Escape dismiss the form as well.
            close.Click += (s, e) => Close();
            Controls.AddRange(new Control[] { icon, label, close });
            AcceptButton = CancelButton = close;
        }
    }
}
