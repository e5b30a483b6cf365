/*
 * Asks for confirmation before a history record's audio file is uploaded for transcription, and on
 * Order hands the record to the history's transcript provider. The label names the file and its
 * duration and adds a hint when no API key has been set. The Order button is usable only when a
 * key is set and the file is still on disk, so BeginUpload is reached only through a real OK.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SkypeRecorder.Core;
using SkypeRecorder.Core.Data;

namespace SkypeRecorder
{
    /// <summary>
    /// Orders a record's transcript from the transcription service.
    /// </summary>
    public class TranscriptionDialogForm : Form
    {
        private TranscriptionDialogForm(HistoryDataSet.RecordsRow row)
        {
            Text = "Order transcript - " + LocalSettings.ProductName;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(440, 150);

            Controls.Add(new Label
            {
                Location = new Point(12, 12), Size = new Size(416, 80),
                Text = "The recording " + Path.GetFileName(row.FullFileName) + " (" + row.Duration.ToString(@"hh\:mm\:ss") + ") will be uploaded " +
                       "to the transcription service, and its transcript can be downloaded when it is done." +
                       (string.IsNullOrEmpty(LocalSettings.Default.ScribieKey) ? Environment.NewLine + "Set your API key on the options page Transcription Service first." : string.Empty)
            });
            // Disabled without an API key or when the file no longer exists, so neither Enter nor
            // a click can return OK in that case.
            var order = new Button { Text = "Order", Location = new Point(272, 110), DialogResult = DialogResult.OK, Enabled = !string.IsNullOrEmpty(LocalSettings.Default.ScribieKey) && File.Exists(row.FullFileName) };
            var cancel = new Button { Text = "Cancel", Location = new Point(353, 110), DialogResult = DialogResult.Cancel };
            Controls.Add(order);
            Controls.Add(cancel);
            AcceptButton = order;
            CancelButton = cancel;
        }

        /// <summary>Asks, and orders the record's transcript.</summary>
        public static void ShowTranscriptionDialog(HistoryDataSet.RecordsRow row)
        {
            // The upload starts only when the dialog returns OK; Cancel, Esc or closing the window
            // do nothing.
            using (var form = new TranscriptionDialogForm(row))
                if (form.ShowDialog() == DialogResult.OK)
                    HistoryDataSet.GetInstance().TranscriptProvider.BeginUpload(row);
        }
    }
}
