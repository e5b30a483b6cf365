/*
 * Shows and edits one recording's details in a dialog and moves them between a history row and the
 * ID3v2 tags of its MP3 files through TagLib. The constructor lays out ten rows in a three-column
 * table, and file rows get a browse button. Choosing the audio file reads that file's tags into
 * the fields. Public properties wrap the controls, so callers fill the form in an object
 * initializer and read it back after ShowDialog. ReadId3Tags and WriteTags share frame
 * descriptions and formats, so ReadId3Tags can parse what WriteTags stores. ShowRecordedRow runs
 * the whole sequence when a recording ends: optional edit, tagging, saving and upload.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SkypeRecorder.Core;
using SkypeRecorder.Core.Data;
using TagTypes = TagLib.TagTypes;
using UserTextInformationFrame = TagLib.Id3v2.UserTextInformationFrame;
using File = System.IO.File;
using Tag = TagLib.Id3v2.Tag;

namespace SkypeRecorder
{
    /// <summary>
    /// A record's details: comment, type, account, start, files, duration and sizes. They are kept
    /// in the ID3 tags of the record's MP3 files too: the comment as title and comment, the account
    /// as performer, the start and the type in user text frames.
    /// </summary>
    public class EditCommentForm : Form
    {
        /// <summary>
        /// Descriptions of the ID3v2 user text frames. Reading and writing must use the same
        /// strings, or stored values are not found again.
        /// </summary>
        private const string StartTimeFrame = "Record start time";
        private const string RecordTypeFrame = "Record type";
        /// <summary>
        /// Indexed by RecordType: the combo's items come from this array, so index 0 is audio, 1
        /// audio and video, 2 screencast. The RecordType setter uses its length as the upper bound.
        /// </summary>
        private static readonly string[] RecordTypes = { "Audio", "Audio & video", "Screencast" };

        private readonly TextBox txtComment;
        private readonly ComboBox cmbRecordType;
        private readonly TextBox txtAccount;
        private readonly DateTimePicker dtpStartTime;
        private readonly TextBox txtMp3FileName;
        private readonly TextBox txtMp3FileNameSpeaker;
        private readonly TextBox txtMp3FileNameMic;
        private readonly TextBox txtMp4FileName;
        private readonly TextBox txtDuration;
        private readonly Label lbSizes;
        /// <summary>
        /// Byte counts behind the Sizes label. They are set only through Mp3FileSize and
        /// Mp4FileSize, so the label is redrawn on every change.
        /// </summary>
        private long _mp3FileSize;
        private long _mp4FileSize;

        public EditCommentForm()
        {
            Text = "Recording Details";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(560, 430);

            // Three columns: fixed labels, stretching fields, and a fixed strip for browse
            // buttons. AddRow fills exactly one cell of each per row, so the table's flow places
            // controls row by row.
            var table = new TableLayoutPanel { Dock = DockStyle.Top, Height = 370, ColumnCount = 3, Padding = new Padding(8) };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 36));

            txtComment = new TextBox { Name = "txtComment", Multiline = true, Height = 80, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Vertical };
            cmbRecordType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Fill };
            cmbRecordType.Items.AddRange(RecordTypes);
            // Starts at audio so RecordType never reads -1 before a value is set.
            cmbRecordType.SelectedIndex = 0;
            txtAccount = new TextBox { Dock = DockStyle.Fill };
            // The custom format shows seconds as well, matching the precision ReadId3Tags restores
            // from the stored round-trip time.
            dtpStartTime = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm:ss", Dock = DockStyle.Fill };
            txtMp3FileName = new TextBox { Dock = DockStyle.Fill };
            txtMp3FileNameSpeaker = new TextBox { Dock = DockStyle.Fill };
            txtMp3FileNameMic = new TextBox { Dock = DockStyle.Fill };
            txtMp4FileName = new TextBox { Dock = DockStyle.Fill };
            // Duration's getter parses this text, and anything it cannot parse counts as zero.
            txtDuration = new TextBox { Dock = DockStyle.Fill, Text = "00:00:00" };
            lbSizes = new Label { Dock = DockStyle.Fill, AutoSize = false };

            AddRow(table, "Comment:", txtComment, null);
            AddRow(table, "Record type:", cmbRecordType, null);
            AddRow(table, "Account:", txtAccount, null);
            AddRow(table, "Start time:", dtpStartTime, null);
            // Only the audio row passes readsTags, so only a chosen main MP3 fills the other
            // fields from its tags.
            AddRow(table, "Audio file:", txtMp3FileName, "MP3 files|*.mp3", true);
            AddRow(table, "Speakers file:", txtMp3FileNameSpeaker, "MP3 files|*.mp3");
            AddRow(table, "Microphone file:", txtMp3FileNameMic, "MP3 files|*.mp3");
            AddRow(table, "Video file:", txtMp4FileName, "Video files|*.mp4;*.avi");
            AddRow(table, "Duration:", txtDuration, null);
            AddRow(table, "Sizes:", lbSizes, null);

            // The buttons carry a DialogResult, so clicking one closes the modal dialog with that
            // result without a handler.
            var ok = new Button { Text = "OK", Location = new Point(380, 390), DialogResult = DialogResult.OK };
            var cancel = new Button { Text = "Cancel", Location = new Point(465, 390), DialogResult = DialogResult.Cancel };
            Controls.Add(table);
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
            // Shows zero sizes until Mp3FileSize or Mp4FileSize is set.
            ShowSizes();
        }

        /// <summary>
        /// Adds the label, the control and a third cell for one row. A null filter means it is not
        /// a file row, so an empty Label fills the third column and keeps the next row aligned.
        /// </summary>
        private void AddRow(TableLayoutPanel table, string label, Control control, string filter, bool readsTags = false)
        {
            table.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left });
            table.Controls.Add(control);
            if (filter == null)
            {
                table.Controls.Add(new Label());
                return;
            }
            var browse = new Button { Text = "...", Width = 30 };
            browse.Click += (s, e) =>
            {
                // The dialog starts at the path already in the box. The closure keeps this row's
                // control, filter and readsTags.
                using (var dialog = new OpenFileDialog { Filter = filter, FileName = control.Text })
                {
                    if (dialog.ShowDialog(this) != DialogResult.OK) return;
                    // Tags are read before the path is taken. If the file can't be read, the error
                    // is shown and the box keeps its old path.
                    try
                    {
                        if (readsTags) ReadId3Tags(dialog.FileName, true);
                    }
                    catch (Exception exception)
                    {
                        MessageBox.Show(this, exception.Message, "Calrinix Call Recorder", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return;
                    }
                    control.Text = dialog.FileName;
                    // Only the video row's size is taken here; the audio size comes from
                    // ReadId3Tags with withFileInfo.
                    if (control == txtMp4FileName) Mp4FileSize = new FileInfo(dialog.FileName).Length;
                }
            };
            table.Controls.Add(browse);
        }

        /// <summary>
        /// Null becomes empty text, so the getter never returns null; the other text properties do
        /// the same.
        /// </summary>
        public string Comment { get => txtComment.Text; set => txtComment.Text = value ?? string.Empty; }

        /// <summary>0 for audio, 1 for audio with video, 2 for a screencast.</summary>
        public int RecordType
        {
            get => cmbRecordType.SelectedIndex;
            // Out-of-range values fall back to audio: both 5 and -1 give 0.
            set => cmbRecordType.SelectedIndex = value >= 0 && value < RecordTypes.Length ? value : 0;
        }

        public string Account { get => txtAccount.Text; set => txtAccount.Text = value ?? string.Empty; }

        public DateTime StartTime
        {
            get => dtpStartTime.Value;
            // Values before the picker's MinDate, which the picker would refuse, become the
            // current time, for example a default DateTime from an unset row.
            set => dtpStartTime.Value = value < dtpStartTime.MinDate ? DateTime.Now : value;
        }

        public string Mp3FileName { get => txtMp3FileName.Text; set => txtMp3FileName.Text = value ?? string.Empty; }
        public string Mp3FileNameSpeaker { get => txtMp3FileNameSpeaker.Text; set => txtMp3FileNameSpeaker.Text = value ?? string.Empty; }
        public string Mp3FileNameMic { get => txtMp3FileNameMic.Text; set => txtMp3FileNameMic.Text = value ?? string.Empty; }
        public string Mp4FileName { get => txtMp4FileName.Text; set => txtMp4FileName.Text = value ?? string.Empty; }

        public TimeSpan Duration
        {
            // Parses invariant "hh:mm:ss" text, so "00:01:05" gives 65 seconds. Text typed in
            // another shape reads as TimeSpan.Zero.
            get => TimeSpan.TryParse(txtDuration.Text, CultureInfo.InvariantCulture, out var duration) ? duration : TimeSpan.Zero;
            // Writes two-digit hours, minutes and seconds with invariant separators, the form the
            // getter parses back.
            set => txtDuration.Text = value.ToString(@"hh\:mm\:ss", CultureInfo.InvariantCulture);
        }

        public long Mp3FileSize { get => _mp3FileSize; set { _mp3FileSize = value; ShowSizes(); } }
        public long Mp4FileSize { get => _mp4FileSize; set { _mp4FileSize = value; ShowSizes(); } }

        private void ShowSizes()
        {
            var format = new FileSizeFormatProvider();
            // The "fs" specifier for both byte counts is handled by FileSizeFormatProvider.
            lbSizes.Text = string.Format(format, "audio {0:fs}, video {1:fs}", _mp3FileSize, _mp4FileSize);
        }

        /// <summary>
        /// Fills the details from the file's tags; with withFileInfo the duration and size come
        /// from the file as well.
        /// </summary>
        public void ReadId3Tags(string fileName, bool withFileInfo)
        {
            // When TagLib cannot open the file, the exception leaves this method; the browse
            // handler in AddRow catches it and shows it.
            using (var file = TagLib.File.Create(fileName))
            {
                // Without create, GetTag gives nothing for a file lacking ID3v2, and the pattern
                // match skips to the file info. Tags that are present replace only fields with
                // non-empty values, so preset values act as defaults.
                if (file.GetTag(TagTypes.Id3v2, false) is Tag tag)
                {
                    if (!string.IsNullOrEmpty(tag.Title)) Comment = tag.Title;
                    if (!string.IsNullOrEmpty(tag.FirstPerformer)) Account = tag.FirstPerformer;
                    // A missing frame gives null, which TryParse rejects, so StartTime stays
                    // unchanged. RoundtripKind keeps the Kind written by the "o" format.
                    if (DateTime.TryParse(GetUserText(tag, StartTimeFrame), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out var start))
                        StartTime = start;
                    // A missing or non-numeric frame leaves RecordType as it is; a stored number
                    // outside 0–2 becomes 0 through the setter.
                    if (int.TryParse(GetUserText(tag, RecordTypeFrame), NumberStyles.Integer, CultureInfo.InvariantCulture, out var type))
                        RecordType = type;
                }
                if (withFileInfo)
                {
                    // Rounds to whole seconds: 65.4 s becomes 65 and shows "00:01:05". Math.Round
                    // rounds halves to even, so 64.5 becomes 64.
                    Duration = TimeSpan.FromSeconds(Math.Round(file.Properties.Duration.TotalSeconds));
                    Mp3FileSize = new FileInfo(fileName).Length;
                }
            }
        }

        /// <summary>Writes the record's details into the file's tags.</summary>
        public void WriteId3Tags(HistoryDataSet.RecordsRow row, string fileName, bool withRecordInfo)
        {
            // Without withRecordInfo, the start and type are passed as null, so WriteTags leaves
            // those frames and the year as the file already has them.
            WriteTags(fileName, row.Comment, row.Account, withRecordInfo ? row.StartTime : (DateTime?)null, withRecordInfo ? row.RecordType : (int?)null);
        }

        /// <summary>Writes the details shown into the file's tags.</summary>
        public void WriteId3Tags(string fileName)
        {
            // Uses the values now in the controls, whether or not they were edited.
            WriteTags(fileName, Comment, Account, StartTime, RecordType);
        }

        private static void WriteTags(string fileName, string comment, string account, DateTime? start, int? recordType)
        {
            using (var file = TagLib.File.Create(fileName))
            {
                // With create true, the ID3v2 tag is made if the file has none, so the cast always
                // has a tag to work on.
                var tag = (Tag)file.GetTag(TagTypes.Id3v2, true);
                tag.Title = comment;
                // The comment goes into both title and comment, but ReadId3Tags reads it back from
                // the title only.
                tag.Comment = comment;
                tag.Performers = new[] { account ?? string.Empty };
                // Album always carries the product name from LocalSettings.
                tag.Album = LocalSettings.ProductName;
                if (start.HasValue)
                {
                    tag.Year = (uint)start.Value.Year;
                    // The "o" round-trip format keeps full precision and the DateTime kind, for
                    // example a local time carries its offset, and ReadId3Tags parses it with
                    // RoundtripKind.
                    UserTextInformationFrame.Get(tag, StartTimeFrame, true).Text = new[] { start.Value.ToString("o", CultureInfo.InvariantCulture) };
                }
                // The type is stored as an invariant integer string, the form ReadId3Tags parses.
                if (recordType.HasValue)
                    UserTextInformationFrame.Get(tag, RecordTypeFrame, true).Text = new[] { recordType.Value.ToString(CultureInfo.InvariantCulture) };
                // Nothing reaches the file until Save; the using block then disposes the TagLib
                // file.
                file.Save();
            }
        }

        private static string GetUserText(Tag tag, string description)
        {
            // Without create, Get gives null for a missing frame, and ?. passes that null on. Only
            // the frame's first text value is used.
            return UserTextInformationFrame.Get(tag, description, false)?.Text.FirstOrDefault();
        }

        /// <summary>
        /// HistoryDataSet.RecordingFinished's handler: tags the new record's files, and when
        /// ShowCommenFormAfterRecording is set shows its details first and keeps what is entered;
        /// with SpRecord's auto-upload on, the record is uploaded.
        /// </summary>
        public static void ShowRecordedRow(HistoryDataSet.RecordsRow row)
        {
            // Initializer setters run after the constructor, so Text replaces the default title
            // and the size setters refresh the sizes label.
            using (var form = new EditCommentForm
            {
                Comment = row.Comment,
                RecordType = row.RecordType,
                Account = row.Account,
                StartTime = row.StartTime,
                Mp3FileName = row.FullFileName,
                Mp3FileNameSpeaker = row.FullFileNameSpeak,
                Mp3FileNameMic = row.FullFileNameMic,
                Mp4FileName = row.FullFileNameVideo,
                Duration = row.Duration,
                Mp3FileSize = row.Size,
                Mp4FileSize = row.SizeVideo,
                Text = "Recording Details - " + LocalSettings.ProductName
            })
            {
                // The form is shown only when the setting is on. The row takes the edited comment,
                // type and account only on OK; start, files and duration are never taken back.
                if (LocalSettings.Default.ShowCommenFormAfterRecording && form.ShowDialog() == DialogResult.OK)
                {
                    row.Comment = form.Comment;
                    row.RecordType = form.RecordType;
                    row.Account = form.Account;
                }
                // Tags the main, microphone and speakers MP3s that exist, whether or not the
                // dialog was shown. The video file is not tagged.
                foreach (var file in new[] { row.FullFileName, row.FullFileNameMic, row.FullFileNameSpeak }.Where(File.Exists))
                    form.WriteId3Tags(row, file, true);
                // Saved after tagging, so the row's edits persist before any upload starts.
                HistoryDataSet.GetInstance().SaveToDisk();
                // An upload starts only when the main MP3 exists.
                if (SpRecordProvider.IsAutoUploadEnabled && File.Exists(row.FullFileName))
                    SpRecordProvider.GetInstance().StartUpload(row, true, false);
            }
        }
    }
}
