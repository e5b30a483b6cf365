using System;
using System.Windows.Forms;
using SkypeRecorder.Core.Data;
using SkypeRecorder.Core.Recording;

namespace SkypeRecorder.UI
{
    /// <summary>
    /// The Recording History's embedded player of the selected record.
    /// </summary>
    public class AudioPlayer : UserControl
    {
        /// <summary>Raised when the sound device fails.</summary>
        public static event EventHandler MmExceptionOccurs;

        public HistoryDataSet.RecordsRow SelectedRow { get; set; }

        public IAudioPlayer Player { get; private set; }

        public void PlayRecord(HistoryDataSet.RecordsRow row)
        {
            throw new NotImplementedException("The embedded player comes with issue 6.");
        }
    }
}
