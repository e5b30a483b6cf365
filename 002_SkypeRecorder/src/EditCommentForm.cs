using System;
using System.Windows.Forms;
using SkypeRecorder.Core.Data;

namespace SkypeRecorder
{
    /// <summary>
    /// A record's details: comment, type, account, start, files, duration and sizes, and the ID3
    /// tags of its MP3 files.
    /// </summary>
    public class EditCommentForm : Form
    {
        public string Comment { get; set; }
        public int RecordType { get; set; }
        public string Account { get; set; }
        public DateTime StartTime { get; set; }
        public string Mp3FileName { get; set; }
        public string Mp3FileNameSpeaker { get; set; }
        public string Mp3FileNameMic { get; set; }
        public string Mp4FileName { get; set; }
        public TimeSpan Duration { get; set; }
        public long Mp3FileSize { get; set; }
        public long Mp4FileSize { get; set; }

        public void ReadId3Tags(string fileName, bool withFileInfo)
        {
            throw new NotImplementedException("The record details come with issue 4.");
        }

        public void WriteId3Tags(HistoryDataSet.RecordsRow row, string fileName, bool withPicture)
        {
            throw new NotImplementedException("The record details come with issue 4.");
        }

        public void WriteId3Tags(string fileName)
        {
            throw new NotImplementedException("The record details come with issue 4.");
        }

        /// <summary>
        /// Shows a record that has just been made, when ShowCommenFormAfterRecording is set.
        /// </summary>
        public static void ShowRecordedRow(HistoryDataSet.RecordsRow row)
        {
            throw new NotImplementedException("The record details come with issue 4.");
        }
    }
}
