using System;
using System.Windows.Forms;
using SkypeRecorder.Core.Data;

namespace SkypeRecorder
{
    /// <summary>
    /// Imports the media files of a folder into the history.
    /// </summary>
    public class ImportRecordings : Form
    {
        public ImportRecordings()
        {
            throw new NotImplementedException("Import comes with issue 6.");
        }

        /// <summary>Set once records were added or changed.</summary>
        public bool IsRefreshIdStarted { get; private set; }
    }

    /// <summary>
    /// Copies the files of the given records to a folder.
    /// </summary>
    public class ExportRecordingsToFolder : Form
    {
        public ExportRecordingsToFolder(HistoryDataSet.RecordsRow[] rows)
        {
            throw new NotImplementedException("Export comes with issue 6.");
        }
    }

    /// <summary>
    /// Brings the history in line with the audio and video folders from the files' ID3 tags.
    /// </summary>
    public class SyncId3Data : Form
    {
        public SyncId3Data()
        {
            throw new NotImplementedException("Sync comes with issue 6.");
        }

        /// <summary>Set once records were added or changed.</summary>
        public bool IsRefreshIdStarted { get; private set; }
    }
}
