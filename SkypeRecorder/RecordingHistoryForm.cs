/*
 * Shows the recording history kept in the shared HistoryDataSet by binding bindingSource1 to the
 * Records table's DefaultView, whose RowFilter hides rows still in progress and adds the Find text
 * search. A 200 ms timer drives TimerTick, which reads the grid selection, rebuilds the filter and
 * enables or disables buttons. The same tick copies into the status strip the progress values that
 * the two provider event handlers only store. Action handlers each fetch the selection through
 * GetSelectedRows, mostly act on the first row, and persist changes with SaveToDisk unless an
 * upload was started. One window is kept in a static field reused by ShowRecordingHistoryForm, and
 * event subscriptions made in the constructor are released in OnClosed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using System.Windows.Forms;
using SkypeRecorder.Core;
using SkypeRecorder.Core.Data;
using SkypeRecorder.Core.Encoding;
using SkypeRecorder.Core.Models;
using SkypeRecorder.Core.WinAPI;

namespace SkypeRecorder
{
    /// <summary>
    /// Implements Recording History window
    /// </summary>
    public class RecordingHistoryForm : Form
    {
        #region Data Members
        /// <summary>
        /// Data source
        /// </summary>
        readonly  HistoryDataSet _historyDataSet = HistoryDataSet.GetInstance();
        
        /// <summary>
        /// If true there was an error in Init call
        /// </summary>
        private bool _isErrorInInit;

        /// <summary>
        /// Keep last recording state to refresh status pannel
        /// </summary>
        private string _lastSpRecordFile;

        /// <summary>
        /// Keep last recording state to refresh status pannel
        /// </summary>
        private int _lastSpRecordProgress;

        /// <summary>
        /// Keep last transcript state to refresh status pannel
        /// </summary>
        private string _lastTranscriptOperation;

        /// <summary>
        /// Keep last transcript state to refresh status pannel
        /// </summary>
        private int _lastTranscriptProgress;

        /// <summary>
        /// Single window instance
        /// </summary>
        private static RecordingHistoryForm _instance;

        /// <summary>
        /// Data source lock
        /// </summary>
        private readonly object _selectedLock = new object();

        #endregion Data Members

        #region Constructors

        /// <summary>
        /// Recording History creation
        /// </summary>
        public RecordingHistoryForm()
        {
            // Must run first: the column objects whose cell styles are set below are created here,
            // and the grid is bound only later in OnHandleCreated.
            InitializeComponent();
            try
            {
                // The view belongs to the shared data set, so its filter persists between form
                // instances; it is written only when it differs from the expected expression.
                if (_historyDataSet.Records.DefaultView.RowFilter != "[InProgress] = False")
                {
                    // DataColumn expression syntax: only rows whose InProgress column is false
                    // stay visible.
                    _historyDataSet.Records.DefaultView.RowFilter = "[InProgress] = False";                    
                }
                
            }
            catch
            {
                // Any failure is only flagged here; OnHandleCreated reads the flag and closes the
                // window once it has a handle.
                _isErrorInInit = true;
            }

            // Duration cells reach TimeSpanFormatter through HistoryGridViewCellFormatting, which
            // hands it this "hh:mm:ss" string; it replaces the "'mm'" format set in
            // InitializeComponent.
            colDuration.DefaultCellStyle.FormatProvider = new TimeSpanFormatter();
            colDuration.DefaultCellStyle.Format = "hh:mm:ss";

            // The "fs" format string is passed unchanged to FileSizeFormatProvider by
            // HistoryGridViewCellFormatting; the video size column below uses the same pair.
            colFileSize.DefaultCellStyle.FormatProvider = new FileSizeFormatProvider();
            colFileSize.DefaultCellStyle.Format = "fs";

            colVideoSize.DefaultCellStyle.FormatProvider = new FileSizeFormatProvider();
            colVideoSize.DefaultCellStyle.Format = "fs";

            // Both handlers only store values in fields; TimerTick reads them later. The matching
            // unsubscriptions are in OnClosed, since both sources come from shared instances that
            // would otherwise keep referencing this form.
            _historyDataSet.TranscriptProvider.TranscriptOperationProgress += TranscriptProviderTranscriptOperationProgress;
            SpRecordProvider.GetInstance().SpRecordProviderProgress += RecordingHistoryForm_SpRecordProviderProgress;
        }
        #endregion Constructors

        #region OnHandleCreated
        /// <summary>
        /// Do work that requivers a Handle
        /// </summary>
        /// <param name="e"></param>
        protected override void OnHandleCreated(EventArgs e)
        {
            // Base handling runs first so the handle exists before binding or closing.
            base.OnHandleCreated(e);

            // if there is a error then close this window

            if (_isErrorInInit)
            {
                // Closing here handles a failure that was recorded in the constructor, once the
                // handle creation has ended.
                BeginInvoke(new MethodInvoker(Close));
                // Skips binding, since the data view was not set up.
                return;
            }

            // The grid receives data only once the handle exists; the grid itself is bound to
            // bindingSource1 in InitializeComponent, so this assignment fills it.
            try
            {
                // binding source and data
                bindingSource1.DataSource = _historyDataSet.Records.DefaultView;
            }
            catch
            {
                // Unlike the constructor case, the handle exists here and Close is called
                // directly.
                Close();
            }
        }
        #endregion OnHandleCreated

        #region SpRecordProviderProgress
        /// <summary>
        /// SpRecordProvider progress report
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RecordingHistoryForm_SpRecordProviderProgress(object sender, SpRecordProvider.SpRecordProviderProgressEventArgs e)
        {
            // A finished upload clears the file path; ShowSpRecordUploadProgress treats an empty
            // path as no upload and hides the status strip.
            if (e.Completed)
            {
                _lastSpRecordFile = string.Empty;
                _lastSpRecordProgress = 0;
                return;
            }

            _lastSpRecordFile = e.FilePath;
            // Clamped because tprogress keeps the default Maximum of 100 and setting Value above
            // it throws; a report of 130 is stored as 100.
            _lastSpRecordProgress = e.Progress < 100 ? e.Progress : 100;
        }

        #endregion SpRecordProviderProgress

        #region TranscriptProviderTranscriptOperationProgress

        /// <summary>
        /// TranscriptProvider progress report
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TranscriptProviderTranscriptOperationProgress(object sender, TranscriptProvider.TranscriptOperationProgressEventArgs e)
        {
            // The operation text is shown as-is in tlbMessage while a transcript operation runs;
            // progress is clamped to 100 for the same progress bar limit as uploads.
            _lastTranscriptOperation = e.Operation;
            _lastTranscriptProgress = e.Progress < 100 ? e.Progress : 100;
        }
        #endregion TranscriptProviderTranscriptOperationProgress

        #region ShowRecordingHistoryForm
        /// <summary>
        /// Displays Recording History window
        /// </summary>
        public static void ShowRecordingHistoryForm()
        {
            // if CallRecordingHistoryForm was not created yet - create it            
            if (null == _instance || _instance.IsDisposed)
            {
                // Closing a modeless form disposes it, so a window that was closed before is
                // replaced by a fresh one.
                _instance = new RecordingHistoryForm();
            }

            //If the form is minimized then un-minimize it.
            if (_instance.WindowState == FormWindowState.Minimized)
            {
                // Show alone would leave a minimized window minimized.
                _instance.WindowState = FormWindowState.Normal;
            }

            // show instance
            try
            {
                // Show on an already visible window only keeps it visible; the TopMost toggle
                // below brings it forward.
                _instance.Show();
            }
            catch(ArgumentOutOfRangeException)
            {
                // ignore "ArgumentOutOfRangeException was unhandled"
            }

            // Set the TopMost to true and then restore it to its previous state (false) 
            // to put the form in the front.
            bool top = _instance.TopMost;
            _instance.TopMost = true;
            _instance.TopMost = top;
        }


        /// <summary>
        /// Opens or reuses the history window, then runs the sync dialog at once, exactly as if the
        /// menu item had been clicked.
        /// </summary>
        public static void ShowRecordingHistoryFormSyncData()
        {
            // if CallRecordingHistoryForm was not created yet - create it            
            ShowRecordingHistoryForm();

            // _instance is non-null here because ShowRecordingHistoryForm has just created or
            // reused it; the handler ignores sender and arguments.
            _instance.syncID3DataToolStripMenuItem_Click(_instance, EventArgs.Empty);
        }
        #endregion ShowRecordingHistoryForm

        #region CloseFormCallback
        /// <summary>
        /// Close the form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CloseForm(object sender, EventArgs e)
        {
            // Wired to both btnOk and btnCancel click events in InitializeComponent.
            Close();
        }
        #endregion CloseFormCallback

        #region RecordingHistoryForm

        /// <summary>
        /// Save app settings
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosed(EventArgs e)
        {
            // Detaching first stops further progress reports from reaching a closing form.
            _historyDataSet.TranscriptProvider.TranscriptOperationProgress -= TranscriptProviderTranscriptOperationProgress;
            SpRecordProvider.GetInstance().SpRecordProviderProgress -= RecordingHistoryForm_SpRecordProviderProgress;

            // The current splitter position is stored in the local settings before the base close
            // logic runs.
            LocalSettings.Default.HistorySplitterDistance = splitContainer1.SplitterDistance;
            LocalSettings.Default.Save();

            // Base close runs last, after the settings are saved.
            base.OnClosed(e);
        }
        #endregion RecordingHistoryForm

        #region CellFormatting
        /// <summary>
        /// Format Duration column
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HistoryGridViewCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Only the duration and size columns get an ICustomFormatter in the constructor; other
            // columns' providers are not one, so their cells keep the grid's normal formatting.
            if (e.CellStyle.FormatProvider is ICustomFormatter formatter)
            {
                // The column's format string travels with the call, for example "hh:mm:ss" for a
                // Duration cell holding a TimeSpan.
                e.Value = formatter.Format(e.CellStyle.Format, e.Value, e.CellStyle.FormatProvider);
                // Tells the grid the value is final so it does not format it again.
                e.FormattingApplied = true;
            }
        }
        #endregion CellFormatting

        #region TimerTick
        /// <summary>
        /// Runs every 200 ms on the UI thread (Windows Forms timer) and is the single place that
        /// syncs button states, the row filter, the player selection and the status strip with
        /// current data.
        /// </summary>
        private void TimerTick(object sender, EventArgs e)
        {
            // Null when nothing usable is selected, so every check below tests both null and
            // length.
            var rows = GetSelectedRows();

            // Chained assignment: all seven items get the same value, true only with at least one
            // selected record.
            btnPlayExternal.Enabled = menuPlay.Enabled = btnEditComment.Enabled = menuOpenFolder.Enabled =
                menuEditComment.Enabled = btnDeleteRecords.Enabled = menuDeleteRecords.Enabled = rows != null && rows.Length > 0;
            btnFileOperation.Enabled = true;

            // The filter is rebuilt from the Find box on every tick rather than on text change.
            var filter = txtFind.Text;
            var mainFilter = "[InProgress] = False";
            if (!string.IsNullOrEmpty(filter))
            {
                // Example: typing ab'c yields "[InProgress] = False AND ([Comment] LIKE '%ab''c%'
                // OR [Account] LIKE '%ab''c%')", a substring match on either column.
                mainFilter +=
                    " AND ([Comment] LIKE '%" + EscapeLikeValue(filter) + "%' OR [Account] LIKE '%" + EscapeLikeValue(filter) + "%')";
                // A bold Find label marks that a search filter is active; a regular one means it
                // is not.
                lbFind.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold,
                    GraphicsUnit.Point, ((byte)(204)));
            }
            else
            {
                lbFind.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular,
                    GraphicsUnit.Point, ((byte)(204)));
            }

            // Assigning RowFilter rebuilds the view, so it is assigned only when the expression
            // actually changed; otherwise the grid would reload five times a second.
            if (_historyDataSet != null && _historyDataSet.Records.DefaultView.RowFilter != mainFilter)
            {
                _historyDataSet.Records.DefaultView.RowFilter = mainFilter;
            }

            // The embedded player follows the first selected row, or none.
            audioPlayer2.SelectedRow = rows != null && rows.Length > 0 ? rows[0] : null;

            // With transcription enabled the transcript button, separator and percentage column
            // are shown; otherwise the else branch hides them.
            if (_historyDataSet != null && LocalSettings.Default.IsTranscriptionEnabled)
            {
                btnTranscription.Visible = true;
                toolStripSeparator3.Visible = true;
                colTrans.Visible = true;

                // Upload progress is shown when no transcript operation runs or no ScribieKey is
                // set; otherwise the stored transcript operation and progress take the status
                // strip.
                if (_historyDataSet.TranscriptProvider.State == TranscriptOperationType.None 
                    || string.IsNullOrEmpty(LocalSettings.Default.ScribieKey))
                {
                    // Upload progress takes the status strip in this case.
                    ShowSpRecordUploadProgress();
                }
                else
                {
                    // Values stored by TranscriptProviderTranscriptOperationProgress, already
                    // clamped to 100.
                    tlbMessage.Text = _lastTranscriptOperation;
                    tprogress.Value = _lastTranscriptProgress;
                    statusStrip1.Visible = true;
                }
                // The drop-down can open only with a selection.
                btnTranscription.Enabled = rows != null && rows.Length > 0;

                if (rows != null && rows.Length > 0)
                {                    
                    // Enable transcript options only when no transcript operation in progress
                    if (string.IsNullOrEmpty(LocalSettings.Default.ScribieKey)
                        || _historyDataSet.TranscriptProvider.State != TranscriptOperationType.None)
                    {
                        // Without a key, or while an operation runs, every transcript item is
                        // disabled; the return ends the tick, which has nothing left to do.
                        tsmUploadToTranscript.Enabled
                            = tsmRefreshTranscripts.Enabled
                            = tsmDownloadTranscript.Enabled
                            = tsmOpenTranscript.Enabled
                            = tsmCancelTranscript.Enabled
                            = false;
                        return;
                    }

                    var row = rows[0];
                    // Upload is offered only for an existing audio file that has no ScribieId yet.
                    tsmUploadToTranscript.Enabled = File.Exists(row.FullFileName) && string.IsNullOrEmpty(row.ScribieId);
                    tsmRefreshTranscripts.Enabled = _historyDataSet.TranscriptProvider.State == TranscriptOperationType.None;
                    // Download needs a ScribieId.
                    tsmDownloadTranscript.Enabled = !string.IsNullOrEmpty(row.ScribieId);
                    // Open needs a transcript file that exists on disk.
                    tsmOpenTranscript.Enabled = !string.IsNullOrEmpty(row.TranscriptFile) && File.Exists(row.TranscriptFile);
                    // Cancel is offered while a ScribieId exists and progress is below 100.
                    tsmCancelTranscript.Enabled = !string.IsNullOrEmpty(row.ScribieId) && row.TranscriptProgress < 100;
                }
            }
            else
            {
                // Transcription off: its UI is hidden and the status strip only reports uploads.
                colTrans.Visible = false;
                toolStripSeparator3.Visible = false;
                btnTranscription.Visible = false;
                ShowSpRecordUploadProgress();
            }
        }

        /// <summary>
        /// SpRecord bottom progress
        /// </summary>
        private void ShowSpRecordUploadProgress()
        {
            // Reads the fields set by RecordingHistoryForm_SpRecordProviderProgress; a path whose
            // file is gone shows an empty message and zero progress.
            if (!string.IsNullOrEmpty(_lastSpRecordFile) && File.Exists(_lastSpRecordFile))
            {
                var fileInfo = new FileInfo(_lastSpRecordFile);
                // Only the file name, not the full path, is shown.
                tlbMessage.Text = "Uploading file " + fileInfo.Name;
                tprogress.Value = _lastSpRecordProgress;
            }
            else
            {
                tlbMessage.Text = string.Empty;
                tprogress.Value = 0;
            }
            // Visibility follows whether a path is stored, so the strip clears once the provider
            // reports completion.
            statusStrip1.Visible = !string.IsNullOrEmpty(_lastSpRecordFile);
        }

        /// <summary>
        /// Makes user text literal inside a DataColumn LIKE pattern: wildcard and bracket
        /// characters are wrapped in brackets and single quotes are doubled to stay inside the
        /// quoted string. Example: 50%'s becomes 50[%]''s. Called only with non-empty text from
        /// TimerTick.
        /// </summary>
        private static string EscapeLikeValue(string valueWithoutWildcards)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < valueWithoutWildcards.Length; i++)
            {
                char c = valueWithoutWildcards[i];
                switch (c)
                {
                    case '*':
                    case '%':
                    case '[':
                    case ']':
                        // Brackets turn the character into a literal match, so % searches for a
                        // percent sign rather than any text.
                        sb.Append("[").Append(c).Append("]");
                        break;
                    case '\'':
                        // A doubled quote closes nothing, keeping the text inside the '...'
                        // literal of the expression.
                        sb.Append("''");
                        break;
                    default:
                        sb.Append(c);
                        break;
                }
            }

            return sb.ToString();
        }

        #endregion TimerTick

        #region GetSelectedRows
        /// <summary>
        /// Get list of selected rows in a thread safe manner
        /// </summary>
        /// <returns></returns>
        private HistoryDataSet.RecordsRow[] GetSelectedRows()
        {
            // The same lock object guards CellMouseDown's selection changes and the grid refreshes
            // after import and sync.
            lock (_selectedLock)
            {
                if (historyGridView.SelectedRows.Count == 0)
                {
                    // Early null when nothing is selected.
                    return null;
                }
            }

            // Collects the typed rows behind the selected grid rows.
            var dataList = new List<HistoryDataSet.RecordsRow>();

            lock (_selectedLock)
            {
                // An exception while enumerating is swallowed; rows gathered before it are still
                // returned.
                try
                {
                    // Order follows SelectedRows, so rows[0] used by callers is not necessarily
                    // the topmost row on screen.
                    foreach (DataGridViewRow row in historyGridView.SelectedRows)
                    {
                        // The grid is bound to the Records DefaultView, so each bound item is a
                        // DataRowView wrapping a RecordsRow; anything else is skipped.
                        if (row.DataBoundItem is DataRowView dataRowView &&
                            dataRowView.Row is HistoryDataSet.RecordsRow historyRow
                           )
                        {
                            dataList.Add(historyRow);
                        }
                    }
                }
                catch
                {
                    // skip 
                }
            }

            // Null rather than an empty array: callers can rely on a non-null result holding at
            // least one row.
            return dataList.Count == 0 ? null : dataList.ToArray();
        }
        #endregion GetSelectedRows

        #region PlayClick
        /// <summary>
        /// Call player to play call recording
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PlayClick(object sender, EventArgs e)
        {
            // Also wired to the grid's MouseDoubleClick, so double-clicking anywhere on the grid
            // plays the first selected row.
            var rows = GetSelectedRows();

            if (rows == null || rows.Length == 0)
            {
                return;
            }

            try
            {
                Cursor = Cursors.WaitCursor;
                // Plays in the embedded player, unlike the external player handlers below.
                audioPlayer2.PlayRecord(rows[0]);
            }
            finally
            {
                // The wait cursor is restored even when playback throws.
                Cursor = Cursors.Default;
            }
        }
        #endregion PlayClick

        #region OpenFolderClick
        /// <summary>
        /// Open folder in Windows Explorer
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OpenFolderClick(object sender, EventArgs e)
        {
            var rows = GetSelectedRows();
            // A non-null result always has a first row, so rows[0] is reachable once rows is
            // non-null.
            if (rows != null && !string.IsNullOrEmpty(rows[0].FullFileName) && File.Exists(rows[0].FullFileName))
            {
                var fileInfo = new FileInfo(rows[0].FullFileName);
                if (!string.IsNullOrEmpty(fileInfo.DirectoryName))
                {
                    try
                    {
                        Cursor = Cursors.WaitCursor;
                        // explorer.exe with /select opens the folder and highlights the file; the
                        // quotes keep paths with spaces whole. The using only disposes the Process
                        // object; Explorer keeps running.
                        using (Process.Start("explorer.exe", "/select, \"" + rows[0].FullFileName + "\""))
                        {
                        }
                        // Return skips the folder fallback.
                        return;
                    }
                    finally
                    {
                        Cursor = Cursors.Default;
                    }
                }
            }
            else
            {
                // No selection or no existing file: the configured recordings folder is opened
                // through Process.Start instead. If the file exists but has no directory name,
                // nothing happens.
                try
                {
                    Cursor = Cursors.WaitCursor;
                    using (Process.Start(LocalSettings.Default.Mp3Folder))
                    {
                    }
                }
                finally
                {
                    Cursor = Cursors.Default;
                }
            }
        }
        #endregion OpenFolderClick

        #region DeleteRecordsClick
        /// <summary>
        /// Delete record from history and audio file
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeleteRecordsClick(object sender, EventArgs e)
        {
            // Works on every selected row, unlike most handlers that take only the first.
            var rows = GetSelectedRows();

            if (rows == null || rows.Length == 0)
            {
                return;
            }

            // First confirmation covers the history entries; the second, below, separately decides
            // whether files go to the Recycle Bin.
            if (DialogResult.Yes != MessageBox.Show(
                "Are you sure you want to delete selected " +
                rows.Length.ToString(CultureInfo.InvariantCulture) + " history item(s)?",
                "Calrinix Call Recorder", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation))
            {
                // user has canceled the operation
                return;
            }
            // Tells finally whether list change events were turned off and need turning back on.
            var isStart = false;

            try
            {
                //  check if any video recods where selected
                var vcount = rows.Count(row => !string.IsNullOrEmpty(row.FullFileNameVideo) && File.Exists(row.FullFileNameVideo));

                string msg;
                if (vcount == 0)
                {
                    // Example: one row gives "Do you want to delete recorded 1 audio file(s)?"
                    // followed by its path on a new line; several rows list no paths.
                    msg = string.Format("Do you want to delete recorded {0} audio file(s)?{1}", rows.Length
                        , rows.Length == 1 && !string.IsNullOrEmpty(rows[0].FullFileName) ? Environment.NewLine + rows[0].FullFileName : string.Empty);
                }
                else
                {
                    msg = string.Format("Do you want to delete recorded {0} audio file(s) and {1} video file(s)?", rows.Length, vcount);
                }

                // Answering No here still removes the history entries but leaves every file on
                // disk.
                var deleteFiles = DialogResult.Yes ==
                    MessageBox.Show(msg, "Calrinix Call Recorder",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);

                // Stops the binding source from notifying the grid on each row.Delete, which would
                // reload it once per row.
                bindingSource1.RaiseListChangedEvents = false;
                isStart = true;
                Cursor = Cursors.WaitCursor;

                foreach (var row in rows)
                {
                    // Each file is passed to RecycleBin.SendSilent only if it exists and the user
                    // agreed to delete files.
                    if (!string.IsNullOrEmpty(row.FullFileName) && File.Exists(row.FullFileName) && deleteFiles)
                    {
                        RecycleBin.SendSilent(row.FullFileName);
                    }

                    // delete video file
                    if (!string.IsNullOrEmpty(row.FullFileNameVideo) && File.Exists(row.FullFileNameVideo) && deleteFiles)
                    {
                        RecycleBin.SendSilent(row.FullFileNameVideo);
                    }

                    // delete speaker file
                    if (!string.IsNullOrEmpty(row.FullFileNameSpeak) && File.Exists(row.FullFileNameSpeak) && deleteFiles)
                    {
                        RecycleBin.SendSilent(row.FullFileNameSpeak);
                    }

                    // delete mic file
                    if (!string.IsNullOrEmpty(row.FullFileNameMic) && File.Exists(row.FullFileNameMic) && deleteFiles)
                    {
                        RecycleBin.SendSilent(row.FullFileNameMic);
                    }

                    if (!string.IsNullOrEmpty(LocalSettings.Default.ScribieKey) && !string.IsNullOrEmpty(row.ScribieId))
                    {
                        // delete transcript
                        tprogress.Value = 0;
                        // The remote transcript is also deleted, provided a ScribieKey is set;
                        // progress is reset so the bar starts from zero.
                        _historyDataSet.TranscriptProvider.BeginDelete(row.ScribieId);
                    }

                    // Marks the row deleted; the view then drops it from the grid.
                    row.Delete();
                }
            }
            catch (Exception exception)
            {
                // An error stops the loop; rows deleted before it stay deleted and are still saved
                // below.
                MessageBox.Show(exception.Message, "Calrinix Call Recorder", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            finally
            {
                if (isStart)
                {
                    // Notifications are re-enabled only if they were disabled, i.e. the loop was
                    // reached.
                    bindingSource1.RaiseListChangedEvents = true;
                }
                Cursor = Cursors.Default;
            }
            // Runs after an error too, but not when either confirmation was refused before the
            // try.
            _historyDataSet.SaveToDisk();
        }
        #endregion DeleteRecordsClick

        #region EditComment
        /// <summary>
        /// Edit record's comment
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EditComment(object sender, EventArgs e)
        {
            // Only the first selected row is edited.
            var rows = GetSelectedRows();

            if (rows == null || rows.Length == 0)
            {
                return;
            }

            // The dialog is seeded with every editable field of the row, including the audio,
            // speaker, mic and video paths and sizes.
            var editForm = new EditCommentForm
                {
                    Comment = rows[0].Comment,
                    RecordType = rows[0].RecordType,
                    Account = rows[0].Account,
                    StartTime = rows[0].StartTime,
                    Mp3FileName = rows[0].FullFileName,
                    Mp3FileNameSpeaker = rows[0].FullFileNameSpeak,
                    Mp3FileNameMic = rows[0].FullFileNameMic,
                    Mp4FileName = rows[0].FullFileNameVideo,
                    Duration = rows[0]["Duration"] == null ? TimeSpan.Zero : rows[0].Duration,
                    Mp3FileSize = rows[0]["Size"] == null ? 0 : rows[0].Size,
                    Mp4FileSize = rows[0]["SizeVideo"] == null ? 0 : rows[0].SizeVideo,
                };

            // stop player if it plays selected file so we can write to his tags
            if (File.Exists(rows[0].FullFileName))
            {
                if (rows[0] == audioPlayer2.SelectedRow)
                {
                    if (audioPlayer2.Player != null)
                    {
                        audioPlayer2.Player.Stop();   
                    }
                }
                // Tags are read only when the main audio file exists; otherwise the dialog keeps
                // the row's values.
                editForm.ReadId3Tags(rows[0].FullFileName, false);
            }

            // show edit comment dialog
            if (DialogResult.OK == editForm.ShowDialog())
            {
                // On OK every field is copied back from the dialog, including file paths, so the
                // row can be pointed at different files.
                rows[0].Comment = editForm.Comment;
                rows[0].RecordType = editForm.RecordType;
                rows[0].Account = editForm.Account;
                rows[0].StartTime = editForm.StartTime;
                rows[0].FullFileName = editForm.Mp3FileName;
                rows[0].FullFileNameSpeak = editForm.Mp3FileNameSpeaker;
                rows[0].FullFileNameMic = editForm.Mp3FileNameMic;
                rows[0].FullFileNameVideo = editForm.Mp4FileName;
                rows[0].Duration = editForm.Duration;
                rows[0].Size = editForm.Mp3FileSize;
                rows[0].SizeVideo = editForm.Mp4FileSize;

                var isUploadStarted = false;

                if (File.Exists(rows[0].FullFileName))
                {
                    // write ID3 tags to MP3 file
                    try
                    {
                        // The main audio file gets tags from the whole row; mic and speaker files,
                        // when present, use the overload taking only a path.
                        editForm.WriteId3Tags(rows[0], rows[0].FullFileName, true);
                        
                        if (File.Exists(rows[0].FullFileNameMic))
                        {
                            editForm.WriteId3Tags(rows[0].FullFileNameMic);
                        }

                        if (File.Exists(rows[0].FullFileNameSpeak))
                        {
                            editForm.WriteId3Tags(rows[0].FullFileNameSpeak);
                        }

                        // When modified let's upload to SpRecord because ID3 tag is updated
                        if (SpRecordProvider.IsAutoUploadEnabled && File.Exists(rows[0].FullFileName) &&
                            !string.IsNullOrEmpty(rows[0].SpRecordId))
                        {
                            // Re-upload happens only for records already known to SpRecordProvider
                            // (non-empty SpRecordId) and when auto upload is on.
                            SpRecordProvider.GetInstance().StartUpload(rows[0], true, true);
                            isUploadStarted = true;
                        }
                    }
                    catch (Exception exception)
                    {
                        MessageBox.Show(exception.Message, "Calrinix Call Recorder", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                }

                // SaveToDisk runs only when no upload was started, including after a tag write
                // error.
                if (!isUploadStarted)     
                {
                    _historyDataSet.SaveToDisk();
                }
            }
            // ShowDialog does not dispose a modal form, so it is disposed here whether or not OK
            // was pressed.
            editForm.Dispose();
        }
        #endregion EditComment

        #region HistoryGridViewPreviewKeyDown
        /// <summary>
        /// Delete by delete key
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HistoryGridViewPreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // DeleteRecordsClick does not read its sender or arguments, so nulls are passed.
            if (e.KeyCode == Keys.Delete)
            {
                // The Delete key goes through both confirmation prompts, exactly as the buttons
                // do.
                DeleteRecordsClick(null, null);
            }
        }
        #endregion HistoryGridViewPreviewKeyDown

        #region BtnAddClick
        /// <summary>
        /// Add record that was not found in the history
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnAddClick(object sender, EventArgs e)
        {
            WindowsIdentity user = WindowsIdentity.GetCurrent();
            var editForm = new EditCommentForm
            {
                Comment = string.Empty,
                RecordType = 0,
                Account = user.Name,
                StartTime = DateTime.Now,
                Mp3FileName = string.Empty,
                Mp3FileNameSpeaker = string.Empty,
                Mp3FileNameMic = string.Empty,
                Mp4FileName = string.Empty,
                Duration = TimeSpan.Zero,
                Text = "Add existing record"
            };

            // show edit comment dialog
            if (editForm.ShowDialog() == DialogResult.OK)
            {
                // Looks for a record with the same audio path, compared in upper case, so
                // C:\Rec\A.mp3 matches c:\rec\a.mp3 and that record is updated instead of
                // duplicated.
                var row = _historyDataSet.Records.FirstOrDefault(
                    r => !string.IsNullOrEmpty(r.FullFileName) &&
                    r.FullFileName.ToUpper(CultureInfo.InvariantCulture) ==
                    editForm.Mp3FileName.ToUpper(CultureInfo.InvariantCulture));

                var isNewRow = false;
                if (null == row)
                {
                    // NewRecordsRow creates a detached row; it joins the table only after its
                    // fields are set below.
                    row = _historyDataSet.Records.NewRecordsRow();
                    isNewRow = true;
                }

                row.Comment = editForm.Comment;
                row.RecordType = editForm.RecordType;
                row.Account = editForm.Account;
                row.StartTime = editForm.StartTime;
                row.FullFileName = editForm.Mp3FileName;
                row.FullFileNameSpeak = editForm.Mp3FileNameSpeaker;
                row.FullFileNameMic = editForm.Mp3FileNameMic;
                row.FullFileNameVideo = editForm.Mp4FileName;
                row.Duration = editForm.Duration;
                row.Size = editForm.Mp3FileSize;
                row.SizeVideo = editForm.Mp4FileSize;
                // Cleared so the row passes the view filter and shows in the grid.
                row.InProgress = false;

                if (isNewRow)
                {
                    // Only a new row is added; an existing one is already in the table.
                    _historyDataSet.Records.AddRecordsRow(row);
                }
                
                var isUploadStarted = false;

                if (File.Exists(row.FullFileName))
                {
                    // write ID3 tags to MP3 file
                    try
                    {
                        // Tags are written to the audio file, then to the mic and speaker files
                        // when they exist.
                        editForm.WriteId3Tags(row, row.FullFileName, true);
                        
                        if (File.Exists(row.FullFileNameMic))
                        {
                            editForm.WriteId3Tags(row.FullFileNameMic);
                        }

                        if (File.Exists(row.FullFileNameSpeak))
                        {
                            editForm.WriteId3Tags(row.FullFileNameSpeak);
                        }

                        // if modified then we need to update SpRecord with a new file.
                        if (SpRecordProvider.IsAutoUploadEnabled && File.Exists(row.FullFileName) &&
                            isNewRow)
                        {
                            // Upload starts only for rows created here; the third argument comes
                            // from whether SpRecordId is set.
                            SpRecordProvider.GetInstance().StartUpload(row, true, !string.IsNullOrEmpty(row.SpRecordId));
                            isUploadStarted = true;
                        }
                    }
                    catch (Exception exception)
                    {
                        MessageBox.Show(exception.Message, "Calrinix Call Recorder", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                }

                // Without an upload the data set is saved directly.
                if (!isUploadStarted)
                {
                    _historyDataSet.SaveToDisk();
                }
            }
            // The modal dialog is disposed on every path.
            editForm.Dispose();
        }
        #endregion BtnAddClick

        #region HistoryGridViewCellMouseDown
        /// <summary>
        /// Change selection based on right button click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HistoryGridViewCellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Mono's grid does not take the focus when clicked, as Windows' does; without it the
            // Delete key stays with no control after a dialog has closed.
            historyGridView.Focus();
            // Held while changing selection so it does not interleave with GetSelectedRows.
            lock (_selectedLock)
            {
                // Right-clicking an unselected row replaces the selection with that row so the
                // context menu acts on it; right-clicking a row already selected keeps a multi-row
                // selection. RowIndex -1 is the header row.
                if (e.Button == MouseButtons.Right 
                    && e.RowIndex > -1 
                    && !historyGridView.Rows[e.RowIndex].Selected)
                {
                    // ToList takes a snapshot because clearing Selected changes SelectedRows while
                    // it is being iterated.
                    foreach (DataGridViewRow row in historyGridView.SelectedRows.Cast<object>().Cast<DataGridViewRow>().ToList())
                    {
                            row.Selected = false;
                    }
                    // The clicked row becomes the only selected row.
                    historyGridView.Rows[e.RowIndex].Selected = true;
                }
            }
        }
        #endregion HistoryGridViewCellMouseDown

        #region BtnPlayExternalButtonClick
        /// <summary>
        ///  Play external button click with settings
        ///  if some defined
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnPlayExternalButtonClick(object sender, EventArgs e)
        {
            // Wired to both the toolbar split button and the context menu item.
            var rows = GetSelectedRows();

            if (rows == null || rows.Length == 0)
            {
                return;
            }

            // With both audio and video paths set the user picks one from the drop-down; a row
            // with audio only plays it at once; a row with only a video path does nothing here.
            if (!string.IsNullOrEmpty(rows[0].FullFileName) && !string.IsNullOrEmpty(rows[0].FullFileNameVideo))
            {
                // it has audio and video
                // open up drop down with options
                if (sender is ToolStripDropDownItem stripDropDownItem)
                {
                    // Both event sources are ToolStripDropDownItem, so the drop-down of whichever
                    // was clicked opens.
                    stripDropDownItem.ShowDropDown();
                }
            }
            else if (!string.IsNullOrEmpty(rows[0].FullFileName))
            {
                // Missing files are reported by PlayMediaFileInExternalPlayer.
                PlayMediaFileInExternalPlayer(rows[0].FullFileName);
            }
        }
        #endregion BtnPlayExternalButtonClick

        #region BtnFileOperationButtonClick
        /// <summary>
        ///  File operation button with available
        ///  options will be displayed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnFileOperationButtonClick(object sender, EventArgs e)
        {
            // Wired to btnFileOperation's button click and the context menu's Open location item;
            // either way only the drop-down opens.
            if (sender is ToolStripDropDownItem dropDownItem)
            {
                // Choices are then prepared by the DropDownOpened handlers.
                dropDownItem.ShowDropDown();
            }
        }
        #endregion BtnFileOperationButtonClick

        #region BtnPlayExternalDropDownOpened
        /// <summary>
        /// Set options to open file in
        /// external player
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnPlayExternalDropDownOpened(object sender, EventArgs e)
        {
            // Also wired to menuOpenFolder's DropDownOpened, so one call prepares play and go-to
            // items for both the toolbar and the context menu.
            var rows = GetSelectedRows();

            if (rows == null || rows.Length == 0)
            {
                return;
            }

            // Audio items are enabled only when the first row has an audio path.
            tsmPlayAudioFile.Enabled =
                menuPlayAudioFile.Enabled =
                menuGoToAudioFile.Enabled = !string.IsNullOrEmpty(rows[0].FullFileName);

            // Tags keep the paths on the items; the click handlers read the selection again
            // themselves.
            tsmPlayAudioFile.Tag =
                menuPlayAudioFile.Tag =
                menuGoToAudioFile.Tag = rows[0].FullFileName;

            // Video items follow the same rule for the video path.
            tsmPlayVideoFile.Enabled =
                menuPlayVideoFile.Enabled =
                menuGoToVideoFile.Enabled = !string.IsNullOrEmpty(rows[0].FullFileNameVideo);

            tsmPlayVideoFile.Tag =
                menuPlayVideoFile.Tag =
                menuGoToVideoFile.Tag = rows[0].FullFileNameVideo;
        }
        #endregion BtnPlayExternalDropDownOpened

        #region BtnFileOperationDropDownOpened
        /// <summary>
        /// Set options for location
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnFileOperationDropDownOpened(object sender, EventArgs e)
        {
            // Unlike the play menu, this runs with no selection as well, since import and sync
            // need none.
            var rows = GetSelectedRows();

            tsmGoToAudioFile.Enabled = rows != null && rows.Length > 0 && !string.IsNullOrEmpty(rows[0].FullFileName);
            // Disabled items get an empty string Tag instead of a path.
            tsmGoToAudioFile.Tag = tsmGoToAudioFile.Enabled && rows != null ? rows[0].FullFileName : string.Empty;

            tsmGoToVideoFile.Enabled = rows != null && rows.Length > 0 && !string.IsNullOrEmpty(rows[0].FullFileNameVideo);
            tsmGoToVideoFile.Tag = tsmGoToVideoFile.Enabled && rows != null ? rows[0].FullFileNameVideo : string.Empty;

            // Import and sync are always available.
            tsmImportFromDirectory.Enabled = syncID3DataToolStripMenuItem.Enabled = true;
            // Export needs at least one selected row, which tsmExport_Click passes on.
            tsmExport.Enabled = rows != null && rows.Length > 0;
        }
        #endregion BtnFileOperationDropDownOpened

        #region PlayAudioFileClick
        /// <summary>
        /// Open audio file in extrnal player
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PlayAudioFileClick(object sender, EventArgs e)
        {
            // Shared by the toolbar and context menu Play audio file items.
            var rows = GetSelectedRows();

            if (rows == null || rows.Length == 0)
            {
                return;
            }

            // An empty or missing path ends in a "does not exist" message.
            PlayMediaFileInExternalPlayer(rows[0].FullFileName);
        }
        #endregion PlayAudioFileClick

        #region PlayVideoFileClick
        /// <summary>
        /// Open video file in extrnal player
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PlayVideoFileClick(object sender, EventArgs e)
        {
            // Video counterpart of PlayAudioFileClick.
            var rows = GetSelectedRows();

            if (rows == null || rows.Length == 0)
            {
                return;
            }

            PlayMediaFileInExternalPlayer(rows[0].FullFileNameVideo);
        }
        #endregion PlayVideoFileClick

        #region GoToAudioFileClick
        /// <summary>
        /// Go to audio file in windows exporer
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GoToAudioFileClick(object sender, EventArgs e)
        {
            // Shared by the toolbar and context menu go-to items for audio.
            var rows = GetSelectedRows();

            if (rows == null || rows.Length == 0)
            {
                return;
            }

            // GoToFile reports a missing file instead of opening a folder.
            GoToFile(rows[0].FullFileName);
        }
        #endregion GoToAudioFileClick

        #region GoToVideoFileClick
        /// <summary>
        /// Open video file in windows explorer
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GoToVideoFileClick(object sender, EventArgs e)
        {
            // Video counterpart of GoToAudioFileClick.
            var rows = GetSelectedRows();

            if (rows == null || rows.Length == 0)
            {
                return;
            }

            // Uses the first row's video path.
            GoToFile(rows[0].FullFileNameVideo);
        }
        #endregion GoToVideoFileClick

        #region PlayMediaFileInExternalPlayer
        /// <summary>
        /// Open file in default player
        /// </summary>
        /// <param name="fileName"></param>
        private void PlayMediaFileInExternalPlayer(string fileName)
        {
            try
            {
                // File.Exists is false for null or empty paths too, so they also end in the
                // message.
                if (!File.Exists(fileName))
                {
                    MessageBox.Show(string.Format("File {0} does not exist", fileName),
                        "Calrinix Call Recorder", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }

                Cursor = Cursors.WaitCursor;
                // Process.Start with only a path asks the shell to open the file with its
                // associated program; any launch error goes to the message box.
                using (Process.Start(fileName))
                {
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "Calrinix Call Recorder", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            finally
            {
                // Cursor is restored even after the early return for a missing file.
                Cursor = Cursors.Default;
            }
        }
        #endregion PlayMediaFileInExternalPlayer

        #region GoToFile
        /// <summary>
        /// Display file in windows explorer
        /// </summary>
        /// <param name="fileName"></param>
        private void GoToFile(string fileName)
        {
            try
            {
                // Same existence check and message as PlayMediaFileInExternalPlayer.
                if (!File.Exists(fileName))
                {
                    MessageBox.Show(string.Format("File {0} does not exist", fileName),
                        "Calrinix Call Recorder", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }

                Cursor = Cursors.WaitCursor;
                // Same Explorer /select call as OpenFolderClick, with the path quoted for spaces.
                using (Process.Start("explorer.exe", "/select, \"" + fileName + "\""))
                {
                }
            }
            catch (Exception exception)
            {
                // Launch errors are shown, not rethrown.
                MessageBox.Show(exception.Message, "Calrinix Call Recorder", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
        #endregion GoToFile

        #region ContextMenuStrip1Opened
        /// <summary>
        /// Enable or disable error messages
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ContextMenuStrip1Opened(object sender, EventArgs e)
        {
            // The cloud upload item is shown only when SpRecordProvider reports it is defined.
            menuUploadToSpRecord.Visible = SpRecordProvider.IsSpRecordDefined;

            // Error and log items need exactly one selected row.
            var rows = GetSelectedRows();

            if (rows == null || rows.Length != 1)
            {
                // Hidden for no selection or several rows.
                menuShowErrorMessage.Visible = menuShowLogMessage.Visible = false;
                return;
            }

            // Error text takes precedence: the log item shows only when there is no exception text
            // but a log exists.
            menuShowErrorMessage.Visible = !string.IsNullOrEmpty(rows[0].RecordingException);
            // Both items run MenuShowErrorMessageClick, which appends the log after any exception
            // text.
            menuShowLogMessage.Visible = !menuShowErrorMessage.Visible && !string.IsNullOrEmpty(rows[0].RecordingLog);
        }
        #endregion ContextMenuStrip1Opened

        #region MenuShowErrorMessageClick
        /// <summary>
        /// Show error message
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuShowErrorMessageClick(object sender, EventArgs e)
        {
            // Handles both the error and the log menu items.
            var rows = GetSelectedRows();

            if (rows == null || rows.Length != 1)
            {
                return;
            }

            // Exception text first, then the log on a new line when one exists; both have their
            // line breaks normalised.
            string message = FixNewLine(rows[0].RecordingException);
            if (!string.IsNullOrEmpty(rows[0].RecordingLog))
            {
                message += Environment.NewLine + FixNewLine(rows[0].RecordingLog);
            }

            if (!string.IsNullOrEmpty(message))
            {
                // write error to file
                try
                {
                    // The temp folder comes from the user-level environment variable only; without
                    // it the handler returns silently.
                    var tempFolder = Environment.GetEnvironmentVariable("temp", EnvironmentVariableTarget.User);
                    
                    if (string.IsNullOrEmpty(tempFolder))
                    {
                        return;
                    }

                    // A GUID file name gives each view its own file in the temp folder; the file
                    // is left there after Notepad opens.
                    var tempFile = Guid.NewGuid() + ".txt";
                    using (StreamWriter sw = File.CreateText(Path.Combine(tempFolder, tempFile)))
                    {
                        sw.Write(message);
                        sw.Flush();
                    }

                    // Notepad opens the file; any failure in writing or launching is swallowed.
                    using (Process.Start("Notepad.exe", Path.Combine(tempFolder, tempFile)))
                    {
                    }
                }
                catch
                {
                }
            }
        }
        #endregion MenuShowErrorMessageClick

        /// <summary>
        /// Rewrites lone line breaks to Environment.NewLine, only when the text holds none already.
        /// Example on Windows: "a\nb" becomes "a\r\nb"; a mix such as "a\rb\nc" becomes
        /// "a\r\nb\nc", since only the \r branch runs.
        /// </summary>
        private string FixNewLine(string inputString)
        {
            // Make it work it with new lines in different OSs
            if (!inputString.Contains(Environment.NewLine))
            {
                // Carriage returns are checked first; line feeds are replaced only if there is no
                // carriage return.
                if (inputString.Contains("\r"))
                {
                    inputString = inputString.Replace("\r", Environment.NewLine);
                }
                else if (inputString.Contains("\n"))
                {
                    inputString = inputString.Replace("\n", Environment.NewLine);
                }
            }

            // Text that already contains Environment.NewLine is returned unchanged.
            return inputString;
        }

        #region HistoryGridViewRowPrePaint
        /// <summary>
        /// Show Error field coloring the row
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HistoryGridViewRowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            // Runs for every row paint, so exceptions are swallowed rather than shown.
            try
            {
                if (null == historyGridView)
                {
                    return;
                }

                // Rows not bound to a DataRowView keep their style.
                if (!(historyGridView.Rows[e.RowIndex].DataBoundItem is DataRowView dataRowView))
                {
                    return;
                }

                // Only typed RecordsRow rows are coloured.
                if (!(dataRowView.Row is HistoryDataSet.RecordsRow historyRow))
                {
                    return;
                }

                // Priority order: a recording error (pink) wins over a ScribieId (bisque), which
                // wins over a log shown only when logging is on (light cyan).
                if (!string.IsNullOrEmpty(historyRow.RecordingException))
                {
                    historyGridView.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.Pink;
                }
                else if (!string.IsNullOrEmpty(historyRow.ScribieId))
                {
                    historyGridView.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.Bisque;
                }
                else if (LocalSettings.Default.TurnOnLogging && !string.IsNullOrEmpty(historyRow.RecordingLog))
                {
                    historyGridView.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.LightCyan;
                }
            }
            catch
            {
                // Do not show error we are in painting
            }

        }
        #endregion HistoryGridViewRowPrePaint

        #region BtnTranscriptionButtonClick
        /// <summary>
        ///  Transcription button clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnTranscriptionButtonClick(object sender, EventArgs e)
        {
            // Without a ScribieKey the options window opens on the named page instead of the menu.
            if (string.IsNullOrEmpty(LocalSettings.Default.ScribieKey))
            {
                // encourage user to complete the registration.
                OptionsForm2.ShowOptionsForm("Transcription Service");
                return;
            }
            // With a key the same drop-down opens as the arrow would show.
            btnTranscription.ShowDropDown();
        }
        #endregion BtnTranscriptionButtonClick

        #region TsmUploadToTranscriptClick
        /// <summary>
        /// Start transcription process
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TsmUploadToTranscriptClick(object sender, EventArgs e)
        {
            // The menu item is enabled by TimerTick only when a row is selected.
            var rows = GetSelectedRows();
            if (rows.Length == 0)
            {
                return;
            }
            // Progress starts at zero before the dialog for the first row opens.
            tprogress.Value = 0;
            TranscriptionDialogForm.ShowTranscriptionDialog(rows[0]);
        }
        #endregion TsmUploadToTranscriptClick


        #region TsmCancelTranscriptClick
        /// <summary>
        /// Cancel transcript immediatly and delete all associated
        /// data on the transcript provider side
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TsmCancelTranscriptClick(object sender, EventArgs e)
        {
            var rows = GetSelectedRows();
            // Needs a ScribieId on the first row.
            if (rows.Length == 0 || string.IsNullOrEmpty(rows[0].ScribieId))
            {
                return;
            }

            if (DialogResult.Yes !=
                MessageBox.Show(
                    "Are you sure you want to cancel transcript for file " + Environment.NewLine + rows[0].FullFileName,
                    "Calrinix Call Recorder", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation))
            {
                // user has canceled the operation
                return;
            }

            // The bar is reset before the remote delete starts; its progress arrives through
            // TranscriptProviderTranscriptOperationProgress.
            tprogress.Value = 0;
            
            // cancel the transcript operation
            _historyDataSet.TranscriptProvider.BeginDelete(rows[0].ScribieId);
        }
        #endregion TsmCancelTranscriptClick

        /// <summary>
        /// Starts a refresh of all transcript items; progress reaches the status strip through the
        /// stored progress fields.
        /// </summary>
        private void TsmRefreshTranscriptsClick(object sender, EventArgs e)
        {
            _historyDataSet.TranscriptProvider.BeginRefreshItems();
        }


        #region TsmDownloadTranscriptClick
        /// <summary>
        /// Download transcript
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TsmDownloadTranscriptClick(object sender, EventArgs e)
        {
            // Download needs a ScribieId on the first row; the provider runs it and reports
            // progress.
            var rows = GetSelectedRows();
            if (rows.Length == 0 || string.IsNullOrEmpty(rows[0].ScribieId))
            {
                return;
            }
            // Progress of the download reaches the status strip through the stored progress
            // fields.
            _historyDataSet.TranscriptProvider.BeginDownload(rows[0].ScribieId);
        }
        #endregion TsmDownloadTranscriptClick

        #region TsmOpenTranscriptClick
        /// <summary>
        /// Open transcript in default application
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TsmOpenTranscriptClick(object sender, EventArgs e)
        {
            // Opening requires both a ScribieId and a transcript file present on disk.
            var rows = GetSelectedRows();
            if (rows.Length == 0 || string.IsNullOrEmpty(rows[0].ScribieId))
            {
                return;
            }

            if (!string.IsNullOrEmpty(rows[0].TranscriptFile) && File.Exists(rows[0].TranscriptFile))
            {
                try
                {
                    // The transcript opens with its associated program; failures are ignored.
                    using (Process.Start(rows[0].TranscriptFile))
                    {
                    }
                }
                catch
                {
                    // skip error bacause of non dependable operation
                }
            }
        }
        #endregion TsmOpenTranscriptClick

        /// <summary>
        /// List change events are held off while the import dialog runs, so the grid is not
        /// refreshed for every imported row.
        /// </summary>
        private void tsmImportFromDirectory_Click(object sender, EventArgs e)
        {
            bindingSource1.RaiseListChangedEvents = false;

            var form = new ImportRecordings();
            // show import dialog
            form.ShowDialog();
            // Events resume before the optional full reset below.
            bindingSource1.RaiseListChangedEvents = true;
            // When the dialog reports IsRefreshIdStarted, ResetBindings(true) reloads the grid
            // completely.
            if (form.IsRefreshIdStarted)
            {
                bindingSource1.ResetBindings(true);
                lock (_selectedLock)
                {
                    // Repaint under the selection lock, as GetSelectedRows reads selection under
                    // it.
                    historyGridView.Refresh();
                }
            }
            // Modal dialogs are disposed explicitly.
            form.Dispose();
        }

        /// <summary>
        /// The selection may be null; the export item is enabled only with a selection.
        /// </summary>
        private void tsmExport_Click(object sender, EventArgs e)
        {
            // The selected rows are handed straight to the export dialog.
            var form = new ExportRecordingsToFolder(GetSelectedRows());
            form.ShowDialog();
            form.Dispose();
        }

        /// <summary>
        /// Same notification and refresh pattern as tsmImportFromDirectory_Click; also run by
        /// ShowRecordingHistoryFormSyncData.
        /// </summary>
        private void syncID3DataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var form = new SyncId3Data();

            bindingSource1.RaiseListChangedEvents = false;
            // show sync dialog
            form.ShowDialog();
            bindingSource1.RaiseListChangedEvents = true;
            
            // A full reset follows only when the dialog reports IsRefreshIdStarted.
            if (form.IsRefreshIdStarted)
            {
                bindingSource1.ResetBindings(true);
                lock (_selectedLock)
                {
                    historyGridView.Refresh();
                }
            }
            form.Dispose();
        }

        /// <summary>
        /// Manual upload of exactly one record, after confirmation showing only its file name.
        /// </summary>
        private void menuUploadToSpRecord_Click(object sender, EventArgs e)
        {
            var rows = GetSelectedRows();
            if (rows == null || rows.Length != 1)
            {
                return;
            }

            // Nothing happens when the audio file is missing.
            if (File.Exists(rows[0].FullFileName))
            {
                var fileInfo = new FileInfo(rows[0].FullFileName);
                if (DialogResult.Yes !=
                    MessageBox.Show(
                        "Are you sure you want to upload to the SpRecord Cloud the file " + Environment.NewLine +
                        fileInfo.Name,
                        "Calrinix Call Recorder", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation))
                {
                    // user has canceled the operation
                    return;
                }

                // Upload starts without writing the data set here; the item is visible only when
                // IsSpRecordDefined.
                SpRecordProvider.GetInstance().StartUpload(rows[0], true, false);
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Holds the context menu, binding source, binding navigator and timer; Dispose releases
        /// them with the form.
        /// </summary>
        private IContainer components;
        private GroupBox groupBox1;
        private Button btnCancel;
        private Button btnOk;
        private DataGridView historyGridView;
        /// <summary>
        /// Sits between the grid and the Records view; its notifications are switched off during
        /// bulk deletes, imports and syncs.
        /// </summary>
        private BindingSource bindingSource1;
        private GroupBox groupBox3;
        private BindingNavigator bindingNavigator2;
        private ToolStripLabel toolStripLabel2;
        private ToolStripButton toolStripButton5;
        private ToolStripButton toolStripButton6;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripTextBox toolStripTextBox2;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripButton toolStripButton7;
        private ToolStripButton toolStripButton8;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripButton btnEditComment;
        private ToolStripButton btnDeleteRecords;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripLabel lbFind;
        private ToolStripTextBox txtFind;
        private ToolStripSeparator toolStripSeparator8;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem menuPlay;
        private ToolStripMenuItem menuOpenFolder;
        private ToolStripMenuItem menuEditComment;
        private ToolStripMenuItem menuDeleteRecords;
        private ToolStripSeparator toolStripSeparator1;
        /// <summary>
        /// Enabled at 200 ms in InitializeComponent, so TimerTick starts running as soon as the
        /// form is built.
        /// </summary>
        private Timer _timer;
        private SplitContainer splitContainer1;
        /// <summary>
        /// Embedded player; TimerTick keeps its SelectedRow in step with the grid.
        /// </summary>
        private UI.AudioPlayer audioPlayer2;
        private ToolStripButton btnAdd;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripSplitButton btnPlayExternal;
        private ToolStripMenuItem tsmPlayAudioFile;
        private ToolStripMenuItem tsmPlayVideoFile;
        private ToolStripMenuItem menuPlayAudioFile;
        private ToolStripMenuItem menuPlayVideoFile;
        private ToolStripSplitButton btnFileOperation;
        private ToolStripMenuItem tsmGoToAudioFile;
        private ToolStripMenuItem tsmGoToVideoFile;
        private ToolStripMenuItem menuGoToAudioFile;
        private ToolStripMenuItem menuGoToVideoFile;
        private DataGridViewTextBoxColumn colAudioSize;
        private ToolStripMenuItem menuShowErrorMessage;
        private ToolStripMenuItem menuShowLogMessage;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel tlbMessage;
        /// <summary>
        /// Default Maximum of 100, which is why progress values are clamped before being assigned.
        /// </summary>
        private ToolStripProgressBar tprogress;
        private ToolStripSplitButton btnTranscription;
        private ToolStripMenuItem tsmUploadToTranscript;
        private ToolStripMenuItem tsmDownloadTranscript;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem tsmCancelTranscript;
        private ToolStripMenuItem tsmOpenTranscript;
        private ToolStripMenuItem tsmRefreshTranscripts;
        private DataGridViewImageColumn colRecordTypeImg;
        private DataGridViewTextBoxColumn colRecordTypeText;
        private DataGridViewTextBoxColumn colAccount;
        private DataGridViewTextBoxColumn colStartTime;
        private DataGridViewTextBoxColumn colDuration;
        private DataGridViewTextBoxColumn colFileSize;
        private DataGridViewTextBoxColumn colVideoSize;
        private DataGridViewTextBoxColumn colTrans;
        private DataGridViewTextBoxColumn colComment;
        private ToolStripMenuItem tsmExport;
        private ToolStripMenuItem syncID3DataToolStripMenuItem;
        private ToolStripMenuItem tsmImportFromDirectory;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripMenuItem menuUploadToSpRecord;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // components is null only if InitializeComponent never ran.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Columns are not generated automatically; each binds to a Records column by
        /// DataPropertyName, and the grid is read-only with full-row selection. The binding
        /// navigator has no add or delete item, so rows leave only through DeleteRecordsClick.
        /// menuOpenFolder reuses BtnPlayExternalDropDownOpened, and the timer is enabled at a 200
        /// ms interval.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(RecordingHistoryForm));
            this.groupBox1 = new GroupBox();
            this.btnCancel = new Button();
            this.btnOk = new Button();
            this.historyGridView = new DataGridView();
            this.colRecordTypeImg = new DataGridViewImageColumn();
            this.colRecordTypeText = new DataGridViewTextBoxColumn();
            this.colAccount = new DataGridViewTextBoxColumn();
            this.colStartTime = new DataGridViewTextBoxColumn();
            this.colDuration = new DataGridViewTextBoxColumn();
            this.colFileSize = new DataGridViewTextBoxColumn();
            this.colVideoSize = new DataGridViewTextBoxColumn();
            this.colTrans = new DataGridViewTextBoxColumn();
            this.colComment = new DataGridViewTextBoxColumn();
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.menuPlay = new ToolStripMenuItem();
            this.menuPlayAudioFile = new ToolStripMenuItem();
            this.menuPlayVideoFile = new ToolStripMenuItem();
            this.menuOpenFolder = new ToolStripMenuItem();
            this.menuGoToAudioFile = new ToolStripMenuItem();
            this.menuGoToVideoFile = new ToolStripMenuItem();
            this.menuEditComment = new ToolStripMenuItem();
            this.menuDeleteRecords = new ToolStripMenuItem();
            this.menuShowErrorMessage = new ToolStripMenuItem();
            this.menuShowLogMessage = new ToolStripMenuItem();
            this.menuUploadToSpRecord = new ToolStripMenuItem();
            this.bindingSource1 = new BindingSource(this.components);
            this.groupBox3 = new GroupBox();
            this.bindingNavigator2 = new BindingNavigator(this.components);
            this.toolStripLabel2 = new ToolStripLabel();
            this.toolStripButton5 = new ToolStripButton();
            this.toolStripButton6 = new ToolStripButton();
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.toolStripTextBox2 = new ToolStripTextBox();
            this.toolStripSeparator5 = new ToolStripSeparator();
            this.toolStripButton7 = new ToolStripButton();
            this.toolStripButton8 = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.btnPlayExternal = new ToolStripSplitButton();
            this.tsmPlayAudioFile = new ToolStripMenuItem();
            this.tsmPlayVideoFile = new ToolStripMenuItem();
            this.toolStripSeparator6 = new ToolStripSeparator();
            this.btnFileOperation = new ToolStripSplitButton();
            this.tsmImportFromDirectory = new ToolStripMenuItem();
            this.tsmExport = new ToolStripMenuItem();
            this.syncID3DataToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator9 = new ToolStripSeparator();
            this.tsmGoToAudioFile = new ToolStripMenuItem();
            this.tsmGoToVideoFile = new ToolStripMenuItem();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.btnAdd = new ToolStripButton();
            this.btnEditComment = new ToolStripButton();
            this.btnDeleteRecords = new ToolStripButton();
            this.toolStripSeparator7 = new ToolStripSeparator();
            this.btnTranscription = new ToolStripSplitButton();
            this.tsmUploadToTranscript = new ToolStripMenuItem();
            this.tsmRefreshTranscripts = new ToolStripMenuItem();
            this.tsmDownloadTranscript = new ToolStripMenuItem();
            this.tsmOpenTranscript = new ToolStripMenuItem();
            this.tsmCancelTranscript = new ToolStripMenuItem();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.lbFind = new ToolStripLabel();
            this.txtFind = new ToolStripTextBox();
            this.toolStripSeparator8 = new ToolStripSeparator();
            this._timer = new Timer(this.components);
            this.splitContainer1 = new SplitContainer();
            this.statusStrip1 = new StatusStrip();
            this.tprogress = new ToolStripProgressBar();
            this.tlbMessage = new ToolStripStatusLabel();
            this.audioPlayer2 = new UI.AudioPlayer();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize)(this.historyGridView)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            ((ISupportInitialize)(this.bindingSource1)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((ISupportInitialize)(this.bindingNavigator2)).BeginInit();
            this.bindingNavigator2.SuspendLayout();
            ((ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnCancel);
            this.groupBox1.Controls.Add(this.btnOk);
            this.groupBox1.Dock = DockStyle.Bottom;
            this.groupBox1.Location = new Point(0, 411);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(990, 40);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Visible = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.FlatStyle = FlatStyle.Flat;
            this.btnCancel.Location = new Point(729, 11);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Visible = false;
            this.btnCancel.Click += new EventHandler(this.CloseForm);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnOk.FlatStyle = FlatStyle.Flat;
            this.btnOk.Location = new Point(899, 11);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 23);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "Ok";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new EventHandler(this.CloseForm);
            // 
            // historyGridView
            // 
            this.historyGridView.AllowUserToAddRows = false;
            this.historyGridView.AllowUserToDeleteRows = false;
            this.historyGridView.AllowUserToResizeRows = false;
            this.historyGridView.AutoGenerateColumns = false;
            this.historyGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.historyGridView.BackgroundColor = Color.White;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = Color.White;
            dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.historyGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.historyGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.historyGridView.Columns.AddRange(new DataGridViewColumn[] {
                this.colRecordTypeImg,
                this.colRecordTypeText,
                this.colAccount,
                this.colStartTime,
                this.colDuration,
                this.colFileSize,
                this.colVideoSize,
                this.colTrans,
                this.colComment});
            this.historyGridView.ContextMenuStrip = this.contextMenuStrip1;
            this.historyGridView.DataSource = this.bindingSource1;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = Color.FromArgb(198, 223, 255);
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.historyGridView.DefaultCellStyle = dataGridViewCellStyle2;
            this.historyGridView.Dock = DockStyle.Fill;
            this.historyGridView.GridColor = Color.FromArgb(140, 190, 255);
            this.historyGridView.Location = new Point(0, 0);
            this.historyGridView.Name = "historyGridView";
            this.historyGridView.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = SystemColors.Control;
            dataGridViewCellStyle3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            this.historyGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.historyGridView.RowHeadersVisible = false;
            this.historyGridView.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.AutoSizeToFirstHeader;
            this.historyGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.historyGridView.Size = new Size(990, 227);
            this.historyGridView.TabIndex = 1;
            this.historyGridView.CellFormatting += new DataGridViewCellFormattingEventHandler(this.HistoryGridViewCellFormatting);
            this.historyGridView.CellMouseDown += new DataGridViewCellMouseEventHandler(this.HistoryGridViewCellMouseDown);
            this.historyGridView.RowPrePaint += new DataGridViewRowPrePaintEventHandler(this.HistoryGridViewRowPrePaint);
            this.historyGridView.MouseDoubleClick += new MouseEventHandler(this.PlayClick);
            this.historyGridView.PreviewKeyDown += new PreviewKeyDownEventHandler(this.HistoryGridViewPreviewKeyDown);
            // 
            // colRecordTypeImg
            // 
            this.colRecordTypeImg.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.colRecordTypeImg.DataPropertyName = "RecordImage";
            this.colRecordTypeImg.Frozen = true;
            this.colRecordTypeImg.HeaderText = "";
            this.colRecordTypeImg.Name = "colRecordTypeImg";
            this.colRecordTypeImg.ReadOnly = true;
            this.colRecordTypeImg.Resizable = DataGridViewTriState.False;
            this.colRecordTypeImg.Width = 18;
            // 
            // colRecordTypeText
            // 
            this.colRecordTypeText.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.colRecordTypeText.DataPropertyName = "StrRecordType";
            this.colRecordTypeText.Frozen = true;
            this.colRecordTypeText.HeaderText = "Record Type";
            this.colRecordTypeText.Name = "colRecordTypeText";
            this.colRecordTypeText.ReadOnly = true;
            // 
            // colAccount
            // 
            this.colAccount.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.colAccount.DataPropertyName = "Account";
            this.colAccount.Frozen = true;
            this.colAccount.HeaderText = "Account";
            this.colAccount.Name = "colAccount";
            this.colAccount.ReadOnly = true;
            this.colAccount.Width = 140;
            // 
            // colStartTime
            // 
            this.colStartTime.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.colStartTime.DataPropertyName = "StartTime";
            this.colStartTime.Frozen = true;
            this.colStartTime.HeaderText = "Start Time";
            this.colStartTime.Name = "colStartTime";
            this.colStartTime.ReadOnly = true;
            this.colStartTime.Width = 120;
            // 
            // colDuration
            // 
            this.colDuration.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.colDuration.DataPropertyName = "Duration";
            dataGridViewCellStyle4.Format = "'mm'";
            dataGridViewCellStyle4.NullValue = null;
            this.colDuration.DefaultCellStyle = dataGridViewCellStyle4;
            this.colDuration.Frozen = true;
            this.colDuration.HeaderText = "Duration";
            this.colDuration.Name = "colDuration";
            this.colDuration.ReadOnly = true;
            this.colDuration.Width = 80;
            // 
            // colFileSize
            // 
            this.colFileSize.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.colFileSize.DataPropertyName = "Size";
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.colFileSize.DefaultCellStyle = dataGridViewCellStyle5;
            this.colFileSize.Frozen = true;
            this.colFileSize.HeaderText = "Audio Size";
            this.colFileSize.Name = "colFileSize";
            this.colFileSize.ReadOnly = true;
            this.colFileSize.Width = 90;
            // 
            // colVideoSize
            // 
            this.colVideoSize.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.colVideoSize.DataPropertyName = "SizeVideo";
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.colVideoSize.DefaultCellStyle = dataGridViewCellStyle6;
            this.colVideoSize.Frozen = true;
            this.colVideoSize.HeaderText = "Video Size";
            this.colVideoSize.Name = "colVideoSize";
            this.colVideoSize.ReadOnly = true;
            this.colVideoSize.Width = 90;
            // 
            // colTrans
            // 
            this.colTrans.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.colTrans.DataPropertyName = "TranscriptProgress";
            dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.colTrans.DefaultCellStyle = dataGridViewCellStyle7;
            this.colTrans.Frozen = true;
            this.colTrans.HeaderText = "Trans %";
            this.colTrans.Name = "colTrans";
            this.colTrans.ReadOnly = true;
            this.colTrans.Width = 70;
            // 
            // colComment
            // 
            this.colComment.DataPropertyName = "Comment";
            dataGridViewCellStyle8.WrapMode = DataGridViewTriState.True;
            this.colComment.DefaultCellStyle = dataGridViewCellStyle8;
            this.colComment.HeaderText = "Comment";
            this.colComment.Name = "colComment";
            this.colComment.ReadOnly = true;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
                this.menuPlay,
                this.menuOpenFolder,
                this.menuEditComment,
                this.menuDeleteRecords,
                this.menuShowErrorMessage,
                this.menuShowLogMessage,
                this.menuUploadToSpRecord});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new Size(189, 158);
            this.contextMenuStrip1.Opened += new EventHandler(this.ContextMenuStrip1Opened);
            // 
            // menuPlay
            // 
            this.menuPlay.DropDownItems.AddRange(new ToolStripItem[] {
                this.menuPlayAudioFile,
                this.menuPlayVideoFile});
            this.menuPlay.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            this.menuPlay.Image = Properties.Resources.playhs;
            this.menuPlay.Name = "menuPlay";
            this.menuPlay.Size = new Size(188, 22);
            this.menuPlay.Text = "Play external player";
            this.menuPlay.DropDownOpened += new EventHandler(this.BtnPlayExternalDropDownOpened);
            this.menuPlay.Click += new EventHandler(this.BtnPlayExternalButtonClick);
            // 
            // menuPlayAudioFile
            // 
            this.menuPlayAudioFile.Font = new Font("Tahoma", 8.25F);
            this.menuPlayAudioFile.Name = "menuPlayAudioFile";
            this.menuPlayAudioFile.Size = new Size(140, 22);
            this.menuPlayAudioFile.Text = "Play audio file";
            this.menuPlayAudioFile.Click += new EventHandler(this.PlayAudioFileClick);
            // 
            // menuPlayVideoFile
            // 
            this.menuPlayVideoFile.Font = new Font("Tahoma", 8.25F);
            this.menuPlayVideoFile.Name = "menuPlayVideoFile";
            this.menuPlayVideoFile.Size = new Size(140, 22);
            this.menuPlayVideoFile.Text = "Play video file";
            this.menuPlayVideoFile.Click += new EventHandler(this.PlayVideoFileClick);
            // 
            // menuOpenFolder
            // 
            this.menuOpenFolder.DropDownItems.AddRange(new ToolStripItem[] {
                this.menuGoToAudioFile,
                this.menuGoToVideoFile});
            this.menuOpenFolder.Image = Properties.Resources.openhs;
            this.menuOpenFolder.Name = "menuOpenFolder";
            this.menuOpenFolder.Size = new Size(188, 22);
            this.menuOpenFolder.Text = "Open location";
            this.menuOpenFolder.DropDownOpened += new EventHandler(this.BtnPlayExternalDropDownOpened);
            this.menuOpenFolder.Click += new EventHandler(this.BtnFileOperationButtonClick);
            // 
            // menuGoToAudioFile
            // 
            this.menuGoToAudioFile.Name = "menuGoToAudioFile";
            this.menuGoToAudioFile.Size = new Size(155, 22);
            this.menuGoToAudioFile.Text = "Go to audio file";
            this.menuGoToAudioFile.Click += new EventHandler(this.GoToAudioFileClick);
            // 
            // menuGoToVideoFile
            // 
            this.menuGoToVideoFile.Name = "menuGoToVideoFile";
            this.menuGoToVideoFile.Size = new Size(155, 22);
            this.menuGoToVideoFile.Text = "Go to video file";
            this.menuGoToVideoFile.Click += new EventHandler(this.GoToVideoFileClick);
            // 
            // menuEditComment
            // 
            this.menuEditComment.Image = ((Image)(resources.GetObject("menuEditComment.Image")));
            this.menuEditComment.Name = "menuEditComment";
            this.menuEditComment.Size = new Size(188, 22);
            this.menuEditComment.Text = "Edit comment";
            this.menuEditComment.Click += new EventHandler(this.EditComment);
            // 
            // menuDeleteRecords
            // 
            this.menuDeleteRecords.Image = Properties.Resources.delete;
            this.menuDeleteRecords.Name = "menuDeleteRecords";
            this.menuDeleteRecords.Size = new Size(188, 22);
            this.menuDeleteRecords.Text = "Delete record(s)";
            this.menuDeleteRecords.Click += new EventHandler(this.DeleteRecordsClick);
            // 
            // menuShowErrorMessage
            // 
            this.menuShowErrorMessage.Image = Properties.Resources.Warning32x32;
            this.menuShowErrorMessage.Name = "menuShowErrorMessage";
            this.menuShowErrorMessage.Size = new Size(188, 22);
            this.menuShowErrorMessage.Text = "Show error message";
            this.menuShowErrorMessage.Click += new EventHandler(this.MenuShowErrorMessageClick);
            // 
            // menuShowLogMessage
            // 
            this.menuShowLogMessage.Image = Properties.Resources.Annotate_info;
            this.menuShowLogMessage.Name = "menuShowLogMessage";
            this.menuShowLogMessage.Size = new Size(188, 22);
            this.menuShowLogMessage.Text = "Show log message";
            this.menuShowLogMessage.Click += new EventHandler(this.MenuShowErrorMessageClick);
            // 
            // menuUploadToSpRecord
            // 
            this.menuUploadToSpRecord.Image = Properties.Resources.UploadToCloud;
            this.menuUploadToSpRecord.Name = "menuUploadToSpRecord";
            this.menuUploadToSpRecord.Size = new Size(188, 22);
            this.menuUploadToSpRecord.Text = "Upload To SpRecord";
            this.menuUploadToSpRecord.Click += new EventHandler(this.menuUploadToSpRecord_Click);
            // 
            // bindingSource1
            // 
            this.bindingSource1.AllowNew = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.bindingNavigator2);
            this.groupBox3.Dock = DockStyle.Top;
            this.groupBox3.Location = new Point(0, 0);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(990, 49);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            // 
            // bindingNavigator2
            // 
            this.bindingNavigator2.AddNewItem = null;
            this.bindingNavigator2.BackgroundImage = Properties.Resources.White;
            this.bindingNavigator2.BindingSource = this.bindingSource1;
            this.bindingNavigator2.CountItem = this.toolStripLabel2;
            this.bindingNavigator2.DeleteItem = null;
            this.bindingNavigator2.GripStyle = ToolStripGripStyle.Hidden;
            this.bindingNavigator2.Items.AddRange(new ToolStripItem[] {
                this.toolStripButton5,
                this.toolStripButton6,
                this.toolStripSeparator4,
                this.toolStripLabel2,
                this.toolStripTextBox2,
                this.toolStripSeparator5,
                this.toolStripButton7,
                this.toolStripButton8,
                this.toolStripSeparator1,
                this.btnPlayExternal,
                this.toolStripSeparator6,
                this.btnFileOperation,
                this.toolStripSeparator2,
                this.btnAdd,
                this.btnEditComment,
                this.btnDeleteRecords,
                this.toolStripSeparator7,
                this.btnTranscription,
                this.toolStripSeparator3,
                this.lbFind,
                this.txtFind,
                this.toolStripSeparator8});
            this.bindingNavigator2.Location = new Point(3, 16);
            this.bindingNavigator2.MoveFirstItem = this.toolStripButton8;
            this.bindingNavigator2.MoveLastItem = this.toolStripButton5;
            this.bindingNavigator2.MoveNextItem = this.toolStripButton6;
            this.bindingNavigator2.MovePreviousItem = this.toolStripButton7;
            this.bindingNavigator2.Name = "bindingNavigator2";
            this.bindingNavigator2.PositionItem = this.toolStripTextBox2;
            this.bindingNavigator2.RenderMode = ToolStripRenderMode.Professional;
            this.bindingNavigator2.Size = new Size(984, 25);
            this.bindingNavigator2.TabIndex = 1;
            this.bindingNavigator2.Text = "bindingNavigator2";
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Alignment = ToolStripItemAlignment.Right;
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new Size(35, 22);
            this.toolStripLabel2.Text = "of {0}";
            this.toolStripLabel2.ToolTipText = "Total number of items";
            // 
            // toolStripButton5
            // 
            this.toolStripButton5.Alignment = ToolStripItemAlignment.Right;
            this.toolStripButton5.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButton5.Image = ((Image)(resources.GetObject("toolStripButton5.Image")));
            this.toolStripButton5.Name = "toolStripButton5";
            this.toolStripButton5.RightToLeftAutoMirrorImage = true;
            this.toolStripButton5.Size = new Size(23, 22);
            this.toolStripButton5.Text = "Move last";
            // 
            // toolStripButton6
            // 
            this.toolStripButton6.Alignment = ToolStripItemAlignment.Right;
            this.toolStripButton6.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButton6.Image = ((Image)(resources.GetObject("toolStripButton6.Image")));
            this.toolStripButton6.Name = "toolStripButton6";
            this.toolStripButton6.RightToLeftAutoMirrorImage = true;
            this.toolStripButton6.Size = new Size(23, 22);
            this.toolStripButton6.Text = "Move next";
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Alignment = ToolStripItemAlignment.Right;
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new Size(6, 25);
            // 
            // toolStripTextBox2
            // 
            this.toolStripTextBox2.AccessibleName = "Position";
            this.toolStripTextBox2.Alignment = ToolStripItemAlignment.Right;
            this.toolStripTextBox2.AutoSize = false;
            this.toolStripTextBox2.BorderStyle = BorderStyle.FixedSingle;
            this.toolStripTextBox2.Name = "toolStripTextBox2";
            this.toolStripTextBox2.Size = new Size(50, 23);
            this.toolStripTextBox2.Text = "0";
            this.toolStripTextBox2.ToolTipText = "Current position";
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Alignment = ToolStripItemAlignment.Right;
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new Size(6, 25);
            // 
            // toolStripButton7
            // 
            this.toolStripButton7.Alignment = ToolStripItemAlignment.Right;
            this.toolStripButton7.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButton7.Image = ((Image)(resources.GetObject("toolStripButton7.Image")));
            this.toolStripButton7.Name = "toolStripButton7";
            this.toolStripButton7.RightToLeftAutoMirrorImage = true;
            this.toolStripButton7.Size = new Size(23, 22);
            this.toolStripButton7.Text = "Move previous";
            // 
            // toolStripButton8
            // 
            this.toolStripButton8.Alignment = ToolStripItemAlignment.Right;
            this.toolStripButton8.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButton8.Image = ((Image)(resources.GetObject("toolStripButton8.Image")));
            this.toolStripButton8.Name = "toolStripButton8";
            this.toolStripButton8.RightToLeftAutoMirrorImage = true;
            this.toolStripButton8.Size = new Size(23, 22);
            this.toolStripButton8.Text = "Move first";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 25);
            // 
            // btnPlayExternal
            // 
            this.btnPlayExternal.DropDownItems.AddRange(new ToolStripItem[] {
                this.tsmPlayAudioFile,
                this.tsmPlayVideoFile});
            this.btnPlayExternal.Image = Properties.Resources.playhs;
            this.btnPlayExternal.ImageTransparentColor = Color.Magenta;
            this.btnPlayExternal.Name = "btnPlayExternal";
            this.btnPlayExternal.Size = new Size(140, 22);
            this.btnPlayExternal.Text = "Play external player";
            this.btnPlayExternal.ButtonClick += new EventHandler(this.BtnPlayExternalButtonClick);
            this.btnPlayExternal.DropDownOpened += new EventHandler(this.BtnPlayExternalDropDownOpened);
            // 
            // tsmPlayAudioFile
            // 
            this.tsmPlayAudioFile.Name = "tsmPlayAudioFile";
            this.tsmPlayAudioFile.Size = new Size(148, 22);
            this.tsmPlayAudioFile.Text = "Play audio file";
            this.tsmPlayAudioFile.Click += new EventHandler(this.PlayAudioFileClick);
            // 
            // tsmPlayVideoFile
            // 
            this.tsmPlayVideoFile.Name = "tsmPlayVideoFile";
            this.tsmPlayVideoFile.Size = new Size(148, 22);
            this.tsmPlayVideoFile.Text = "Play video file";
            this.tsmPlayVideoFile.Click += new EventHandler(this.PlayVideoFileClick);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new Size(6, 25);
            // 
            // btnFileOperation
            // 
            this.btnFileOperation.DropDownItems.AddRange(new ToolStripItem[] {
                this.tsmImportFromDirectory,
                this.tsmExport,
                this.syncID3DataToolStripMenuItem,
                this.toolStripSeparator9,
                this.tsmGoToAudioFile,
                this.tsmGoToVideoFile});
            this.btnFileOperation.Image = Properties.Resources.movetofolderhs;
            this.btnFileOperation.ImageTransparentColor = Color.Magenta;
            this.btnFileOperation.Name = "btnFileOperation";
            this.btnFileOperation.Size = new Size(116, 22);
            this.btnFileOperation.Text = "File operations";
            this.btnFileOperation.ButtonClick += new EventHandler(this.BtnFileOperationButtonClick);
            this.btnFileOperation.DropDownOpened += new EventHandler(this.BtnFileOperationDropDownOpened);
            // 
            // tsmImportFromDirectory
            // 
            this.tsmImportFromDirectory.Image = Properties.Resources.import;
            this.tsmImportFromDirectory.Name = "tsmImportFromDirectory";
            this.tsmImportFromDirectory.Size = new Size(212, 22);
            this.tsmImportFromDirectory.Text = "Import from...";
            this.tsmImportFromDirectory.Click += new EventHandler(this.tsmImportFromDirectory_Click);
            // 
            // tsmExport
            // 
            this.tsmExport.Image = Properties.Resources.export;
            this.tsmExport.Name = "tsmExport";
            this.tsmExport.Size = new Size(212, 22);
            this.tsmExport.Text = "Export to...";
            this.tsmExport.Click += new EventHandler(this.tsmExport_Click);
            // 
            // syncID3DataToolStripMenuItem
            // 
            this.syncID3DataToolStripMenuItem.Image = Properties.Resources.Refresh_16x16;
            this.syncID3DataToolStripMenuItem.Name = "syncID3DataToolStripMenuItem";
            this.syncID3DataToolStripMenuItem.Size = new Size(212, 22);
            this.syncID3DataToolStripMenuItem.Text = "Sync history folders data...";
            this.syncID3DataToolStripMenuItem.Click += new EventHandler(this.syncID3DataToolStripMenuItem_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new Size(209, 6);
            // 
            // tsmGoToAudioFile
            // 
            this.tsmGoToAudioFile.Name = "tsmGoToAudioFile";
            this.tsmGoToAudioFile.Size = new Size(212, 22);
            this.tsmGoToAudioFile.Text = "Go to audio file";
            this.tsmGoToAudioFile.Click += new EventHandler(this.GoToAudioFileClick);
            // 
            // tsmGoToVideoFile
            // 
            this.tsmGoToVideoFile.Name = "tsmGoToVideoFile";
            this.tsmGoToVideoFile.Size = new Size(212, 22);
            this.tsmGoToVideoFile.Text = "Go to video file";
            this.tsmGoToVideoFile.Click += new EventHandler(this.GoToVideoFileClick);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(6, 25);
            // 
            // btnAdd
            // 
            this.btnAdd.Image = Properties.Resources._077_addfile;
            this.btnAdd.ImageTransparentColor = Color.Magenta;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new Size(49, 22);
            this.btnAdd.Text = "Add";
            this.btnAdd.ToolTipText = "Add existing record";
            this.btnAdd.Click += new EventHandler(this.BtnAddClick);
            // 
            // btnEditComment
            // 
            this.btnEditComment.Image = ((Image)(resources.GetObject("btnEditComment.Image")));
            this.btnEditComment.ImageTransparentColor = Color.Magenta;
            this.btnEditComment.Name = "btnEditComment";
            this.btnEditComment.Size = new Size(47, 22);
            this.btnEditComment.Text = "Edit";
            this.btnEditComment.ToolTipText = "Edit selected record";
            this.btnEditComment.Click += new EventHandler(this.EditComment);
            // 
            // btnDeleteRecords
            // 
            this.btnDeleteRecords.Image = Properties.Resources.delete;
            this.btnDeleteRecords.ImageTransparentColor = Color.Magenta;
            this.btnDeleteRecords.Name = "btnDeleteRecords";
            this.btnDeleteRecords.Size = new Size(60, 22);
            this.btnDeleteRecords.Text = "Delete";
            this.btnDeleteRecords.ToolTipText = "Delete selected record(s)";
            this.btnDeleteRecords.Click += new EventHandler(this.DeleteRecordsClick);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new Size(6, 25);
            // 
            // btnTranscription
            // 
            this.btnTranscription.DropDownItems.AddRange(new ToolStripItem[] {
                this.tsmUploadToTranscript,
                this.tsmRefreshTranscripts,
                this.tsmDownloadTranscript,
                this.tsmOpenTranscript,
                this.tsmCancelTranscript});
            this.btnTranscription.Image = Properties.Resources.ShowRulelinesHS;
            this.btnTranscription.ImageTransparentColor = Color.Magenta;
            this.btnTranscription.Name = "btnTranscription";
            this.btnTranscription.Size = new Size(68, 22);
            this.btnTranscription.Text = "Trans";
            this.btnTranscription.ToolTipText = "Transcription Service";
            this.btnTranscription.ButtonClick += new EventHandler(this.BtnTranscriptionButtonClick);
            // 
            // tsmUploadToTranscript
            // 
            this.tsmUploadToTranscript.Name = "tsmUploadToTranscript";
            this.tsmUploadToTranscript.Size = new Size(323, 22);
            this.tsmUploadToTranscript.Text = "Upload to Transcription Service";
            this.tsmUploadToTranscript.Click += new EventHandler(this.TsmUploadToTranscriptClick);
            // 
            // tsmRefreshTranscripts
            // 
            this.tsmRefreshTranscripts.Name = "tsmRefreshTranscripts";
            this.tsmRefreshTranscripts.Size = new Size(323, 22);
            this.tsmRefreshTranscripts.Text = "Refresh ";
            this.tsmRefreshTranscripts.Click += new EventHandler(this.TsmRefreshTranscriptsClick);
            // 
            // tsmDownloadTranscript
            // 
            this.tsmDownloadTranscript.Name = "tsmDownloadTranscript";
            this.tsmDownloadTranscript.Size = new Size(323, 22);
            this.tsmDownloadTranscript.Text = "Download transcript from Transcription Service";
            this.tsmDownloadTranscript.Click += new EventHandler(this.TsmDownloadTranscriptClick);
            // 
            // tsmOpenTranscript
            // 
            this.tsmOpenTranscript.Name = "tsmOpenTranscript";
            this.tsmOpenTranscript.Size = new Size(323, 22);
            this.tsmOpenTranscript.Text = "Open transcript";
            this.tsmOpenTranscript.Click += new EventHandler(this.TsmOpenTranscriptClick);
            // 
            // tsmCancelTranscript
            // 
            this.tsmCancelTranscript.Name = "tsmCancelTranscript";
            this.tsmCancelTranscript.Size = new Size(323, 22);
            this.tsmCancelTranscript.Text = "Cancel transcript";
            this.tsmCancelTranscript.Click += new EventHandler(this.TsmCancelTranscriptClick);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new Size(6, 25);
            // 
            // lbFind
            // 
            this.lbFind.Image = Properties.Resources.ZoomHS;
            this.lbFind.Name = "lbFind";
            this.lbFind.Size = new Size(49, 22);
            this.lbFind.Text = "Find:";
            // 
            // txtFind
            // 
            // Mono's tool strip layout gives the box no width, which leaves no room to type.
            this.txtFind.Control.MinimumSize = new Size(170, 0);
            this.txtFind.BorderStyle = BorderStyle.FixedSingle;
            this.txtFind.Name = "txtFind";
            this.txtFind.Size = new Size(170, 25);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new Size(6, 25);
            // 
            // _timer
            // 
            this._timer.Enabled = true;
            this._timer.Interval = 200;
            this._timer.Tick += new EventHandler(this.TimerTick);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.FixedPanel = FixedPanel.Panel2;
            this.splitContainer1.Location = new Point(0, 49);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.historyGridView);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.audioPlayer2);
            this.splitContainer1.Size = new Size(990, 362);
            this.splitContainer1.SplitterDistance = 227;
            this.splitContainer1.TabIndex = 5;
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = Color.Transparent;
            this.statusStrip1.Items.AddRange(new ToolStripItem[] {
                this.tprogress,
                this.tlbMessage});
            this.statusStrip1.Location = new Point(0, 451);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new Size(990, 22);
            this.statusStrip1.TabIndex = 6;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tprogress
            // 
            this.tprogress.Name = "tprogress";
            this.tprogress.Size = new Size(300, 16);
            // 
            // tlbMessage
            // 
            this.tlbMessage.Name = "tlbMessage";
            this.tlbMessage.Size = new Size(146, 17);
            this.tlbMessage.Text = "New upload is in progress.";
            // 
            // audioPlayer2
            // 
            this.audioPlayer2.BorderStyle = BorderStyle.FixedSingle;
            this.audioPlayer2.Dock = DockStyle.Fill;
            this.audioPlayer2.Location = new Point(0, 0);
            this.audioPlayer2.Name = "audioPlayer2";
            this.audioPlayer2.SelectedRow = null;
            this.audioPlayer2.Size = new Size(990, 131);
            this.audioPlayer2.TabIndex = 0;
            // 
            // RecordingHistoryForm
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(990, 473);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.statusStrip1);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new Size(921, 300);
            this.Name = "RecordingHistoryForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Recording History";
            this.groupBox1.ResumeLayout(false);
            ((ISupportInitialize)(this.historyGridView)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            ((ISupportInitialize)(this.bindingSource1)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((ISupportInitialize)(this.bindingNavigator2)).EndInit();
            this.bindingNavigator2.ResumeLayout(false);
            this.bindingNavigator2.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Windows Form Designer generated code
    }
}
