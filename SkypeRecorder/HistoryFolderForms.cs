/*
 * Three folder dialogs share one base class. HistoryFolderForm builds the folder box, browse,
 * start and close buttons; on start it calls the subclass's Run with the trimmed folder and shows
 * the text it returns. ImportRecordings adds a folder's MP3 recordings missing from the history,
 * ExportRecordingsToFolder copies chosen records' files out, and SyncId3Data drops records whose
 * files are gone and adds or refreshes records from the audio and video folders. All of them work
 * on the single HistoryDataSet instance, fill rows from MP3 tags through FillFromFile, and set
 * IsRefreshIdStarted once the history has changed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SkypeRecorder.Core;
using SkypeRecorder.Core.Data;
using SkypeRecorder.Core.Encoding;

namespace SkypeRecorder
{
    /// <summary>
    /// A dialog that works on a folder: the folder box, its browse button, a start button and a
    /// line that tells what was done.
    /// </summary>
    public abstract class HistoryFolderForm : Form
    {
        /// <summary>
        /// Protected so subclasses can use them; ExportRecordingsToFolder writes its selection
        /// count into lbResult.
        /// </summary>
        protected readonly TextBox txtFolder;
        protected readonly Label lbResult;

        protected HistoryFolderForm(string caption, string action, string folder)
        {
            Text = caption + " - " + LocalSettings.ProductName;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(520, 130);
            Controls.Add(new Label { Text = "Folder:", Location = new Point(12, 18), AutoSize = true });
            // A null folder from settings shows as an empty box.
            txtFolder = new TextBox { Location = new Point(70, 15), Size = new Size(400, 20), Text = folder ?? string.Empty, Name = "txtFolder" };
            var browse = new Button { Text = "...", Location = new Point(476, 13), Size = new Size(32, 24) };
            browse.Click += (s, e) =>
            {
                using (var dialog = new FolderBrowserDialog { SelectedPath = txtFolder.Text })
                    if (dialog.ShowDialog(this) == DialogResult.OK) txtFolder.Text = dialog.SelectedPath;
            };
            lbResult = new Label { Location = new Point(12, 50), Size = new Size(496, 36) };
            var start = new Button { Text = action, Location = new Point(352, 94), Name = "btnStart" };
            var close = new Button { Text = "Close", Location = new Point(433, 94), DialogResult = DialogResult.Cancel };
            start.Click += (s, e) =>
            {
                try
                {
                    // The wait cursor shows while Run works on the UI thread, and finally restores
                    // the normal cursor even when Run throws.
                    Cursor = Cursors.WaitCursor;
                    lbResult.Text = Run(txtFolder.Text.Trim());
                }
                catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is ArgumentException)
                {
                    // Only I/O, access and argument errors, such as a missing or malformed folder,
                    // are shown in the result line; other exceptions leave the handler.
                    lbResult.Text = ex.Message;
                }
                finally
                {
                    Cursor = Cursors.Default;
                }
            };
            Controls.AddRange(new Control[] { txtFolder, browse, lbResult, start, close });
            AcceptButton = start;
            CancelButton = close;
        }

        /// <summary>Does the work on the folder and tells the result.</summary>
        protected abstract string Run(string folder);

        /// <summary>Set once records were added or changed.</summary>
        public bool IsRefreshIdStarted { get; protected set; }

        /// <summary>The record of an MP3 file, filled from its tags and the file itself.</summary>
        internal static void FillFromFile(HistoryDataSet.RecordsRow row, string mp3)
        {
            // An unshown EditCommentForm serves as the tag reader. The file's last write time and
            // the row's comment, account and type are preset, so any value the tags lack keeps
            // these.
            using (var details = new EditCommentForm { StartTime = File.GetLastWriteTime(mp3), Account = row.Account, Comment = row.Comment, RecordType = row.RecordType })
            {
                details.ReadId3Tags(mp3, true);
                row.Comment = details.Comment;
                row.Account = details.Account;
                row.StartTime = details.StartTime;
                row.RecordType = details.RecordType;
                row.Duration = details.Duration;
                row.Size = details.Mp3FileSize;
            }
            row.FullFileName = mp3;
            // Per-device file names come from RealTimeMp3Encoder. Each is kept only if that file
            // exists, otherwise it is empty.
            string mic = RealTimeMp3Encoder.MicFileName(mp3), speakers = RealTimeMp3Encoder.SpeakersFileName(mp3);
            row.FullFileNameMic = File.Exists(mic) ? mic : string.Empty;
            row.FullFileNameSpeak = File.Exists(speakers) ? speakers : string.Empty;
            // A filled row counts as finished, so Synchronize may remove it later if its files
            // vanish.
            row.InProgress = false;
        }

        /// <summary>The recordings' MP3 files in the folder and below it, per-device files left out.</summary>
        internal static IEnumerable<string> RecordingFiles(string folder)
        {
            // Searches subfolders too and skips files ending "_mic.mp3" or "_speakers.mp3",
            // ignoring case. Each recording is therefore found by its main file only, in a fixed
            // ordinal order.
            return Directory.EnumerateFiles(folder, "*.mp3", SearchOption.AllDirectories)
                .Where(f => !f.EndsWith("_mic.mp3", StringComparison.OrdinalIgnoreCase) && !f.EndsWith("_speakers.mp3", StringComparison.OrdinalIgnoreCase))
                .OrderBy(f => f, StringComparer.Ordinal);
        }

        internal static HistoryDataSet.RecordsRow FindByFile(HistoryDataSet history, string file)
        {
            // Paths compare ignoring case. When several rows share a file the first one wins, and
            // null means no row has it.
            return history.Records.FirstOrDefault(r => string.Equals(r.FullFileName, file, StringComparison.OrdinalIgnoreCase));
        }
    }

    /// <summary>
    /// Imports the recordings of a folder into the history, with the details their tags hold.
    /// </summary>
    public class ImportRecordings : HistoryFolderForm
    {
        public ImportRecordings() : base("Import recordings", "Import", LocalSettings.Default.Mp3Folder)
        {
        }

        /// <summary>
        /// The count is shown in the result line.
        /// </summary>
        protected override string Run(string folder) => ImportFolder(folder) + " recording(s) imported.";

        /// <summary>Adds the folder's recordings that the history lacks; returns how many.</summary>
        public int ImportFolder(string folder)
        {
            var history = HistoryDataSet.GetInstance();
            int added = 0;
            // Files already in the history are skipped, so a second import of the same folder adds
            // nothing.
            foreach (var file in RecordingFiles(folder).Where(f => FindByFile(history, f) == null))
            {
                var row = history.Records.NewRecordsRow();
                FillFromFile(row, file);
                history.Records.AddRecordsRow(row);
                added++;
            }
            // Saves and sets IsRefreshIdStarted only when something was added.
            if (added > 0)
            {
                history.SaveToDisk();
                IsRefreshIdStarted = true;
            }
            return added;
        }
    }

    /// <summary>
    /// Copies the files of the given records to a folder.
    /// </summary>
    public class ExportRecordingsToFolder : HistoryFolderForm
    {
        private readonly HistoryDataSet.RecordsRow[] _rows;

        public ExportRecordingsToFolder(HistoryDataSet.RecordsRow[] rows)
            : base("Export recordings", "Export", Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments))
        {
            // A null array counts as an empty selection, so ExportTo then copies nothing.
            _rows = rows ?? new HistoryDataSet.RecordsRow[0];
            lbResult.Text = _rows.Length + " recording(s) selected.";
        }

        protected override string Run(string folder) => ExportTo(folder) + " file(s) copied.";

        /// <summary>Copies each record's files that exist into the folder; returns how many.</summary>
        public int ExportTo(string folder)
        {
            // Creates the folder and any missing parents; an existing folder is left as it is.
            Directory.CreateDirectory(folder);
            int copied = 0;
            // Up to five files per record are copied; empty paths and missing files are skipped.
            foreach (var row in _rows)
                foreach (var file in new[] { row.FullFileName, row.FullFileNameMic, row.FullFileNameSpeak, row.FullFileNameVideo, row.TranscriptFile }
                             .Where(f => !string.IsNullOrEmpty(f) && File.Exists(f)))
                {
                    string target = Path.Combine(folder, Path.GetFileName(file));
                    // Finds a free name by counting from 2: if "a.mp3" exists the copy becomes "a
                    // (2).mp3", then "a (3).mp3", so no existing file is overwritten.
                    for (int i = 2; File.Exists(target); i++)
                        target = Path.Combine(folder, Path.GetFileNameWithoutExtension(file) + " (" + i + ")" + Path.GetExtension(file));
                    File.Copy(file, target);
                    copied++;
                }
            return copied;
        }
    }

    /// <summary>
    /// Brings the history in line with the audio and video folders: records whose files are gone
    /// leave, the folders' recordings come in, and each record takes the details its MP3's tags hold.
    /// </summary>
    public class SyncId3Data : HistoryFolderForm
    {
        public SyncId3Data() : base("Sync history folders data", "Sync", LocalSettings.Default.Mp3Folder)
        {
        }

        protected override string Run(string folder)
        {
            var counts = Synchronize(folder, LocalSettings.Default.Mp4Folder);
            // The counts appear in the order Synchronize returns them.
            return string.Format(CultureInfo.CurrentCulture, "{0} added, {1} updated, {2} removed.", counts[0], counts[1], counts[2]);
        }

        /// <summary>Returns how many records were added, updated and removed.</summary>
        public int[] Synchronize(string audioFolder, string videoFolder)
        {
            var history = HistoryDataSet.GetInstance();
            int added = 0, updated = 0, removed = 0;
            // Only finished records with neither the MP3 nor the video on disk are removed. ToList
            // collects them first, so deleting doesn't change the sequence being read.
            foreach (var row in history.Records.Where(r => !r.InProgress && !File.Exists(r.FullFileName) && !File.Exists(r.FullFileNameVideo)).ToList())
            {
                row.Delete();
                removed++;
            }
            // Commits the deletions, so deleted rows leave Records before FindByFile reads them.
            // It also commits any other pending change in the data set.
            history.AcceptChanges();
            if (Directory.Exists(audioFolder))
                foreach (var file in RecordingFiles(audioFolder))
                {
                    var row = FindByFile(history, file);
                    if (row == null)
                    {
                        row = history.Records.NewRecordsRow();
                        FillFromFile(row, file);
                        history.Records.AddRecordsRow(row);
                        added++;
                    }
                    else
                    {
                        // Existing records are refilled from their file every time and counted as
                        // updated even when nothing differed.
                        FillFromFile(row, file);
                        updated++;
                    }
                }
            // Each video not yet linked to a record becomes a screencast record (type 2) with the
            // file's last write time as start and its size; no tags are read.
            if (Directory.Exists(videoFolder))
                foreach (var file in Directory.EnumerateFiles(videoFolder, "*.mp4", SearchOption.AllDirectories)
                             .Where(f => !history.Records.Any(r => string.Equals(r.FullFileNameVideo, f, StringComparison.OrdinalIgnoreCase))))
                {
                    var row = history.Records.NewRecordsRow();
                    row.RecordType = 2;
                    row.StartTime = File.GetLastWriteTime(file);
                    row.FullFileNameVideo = file;
                    row.SizeVideo = new FileInfo(file).Length;
                    history.Records.AddRecordsRow(row);
                    added++;
                }
            // Always saves and sets IsRefreshIdStarted, even when all three counts are zero.
            history.SaveToDisk();
            IsRefreshIdStarted = true;
            // Order: added, updated, removed.
            return new[] { added, updated, removed };
        }
    }
}
