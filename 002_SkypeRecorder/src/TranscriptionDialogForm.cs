using System;
using System.Windows.Forms;
using SkypeRecorder.Core.Data;

namespace SkypeRecorder
{
    /// <summary>
    /// Orders a record's transcript.
    /// </summary>
    public class TranscriptionDialogForm : Form
    {
        public static void ShowTranscriptionDialog(HistoryDataSet.RecordsRow row)
        {
            throw new NotImplementedException("Transcription comes with issue 9.");
        }
    }
}
