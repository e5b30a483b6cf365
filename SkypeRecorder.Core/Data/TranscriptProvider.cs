/*
 * Each Begin method records the caller's SynchronizationContext, sends one request through a new
 * client and returns; the reply comes back in a callback. There the reply is checked, and row
 * edits with SaveToDisk, as well as progress reports, are posted back to that context, or run
 * inline when there was none. Later replies find their record again by ScribieId through RowOf, so
 * a record that was deleted or cancelled in the meantime is left alone. State shows only an upload
 * or a download in flight; refreshes and cancels leave it as it is.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Calrinix.Cloud.Rest;
using Calrinix.Transcription.Rest;
using Newtonsoft.Json;

namespace SkypeRecorder.Core.Data
{
    /// <summary>What the transcript provider is doing.</summary>
    public enum TranscriptOperationType
    {
        None,
        Uploading,
        Downloading
    }

    /// <summary>
    /// Orders transcripts of records from the transcription service (its API key is ScribieKey),
    /// follows their progress, fetches them into a text file beside the record, and cancels them.
    /// The records' fields are changed on the thread the order was given on.
    /// </summary>
    public class TranscriptProvider
    {
        public class TranscriptOperationProgressEventArgs : Encoding.TranscriptProvider.TranscriptOperationProgressEventArgs
        {
            public TranscriptOperationProgressEventArgs(TranscriptOperationType operationType, string operation, int progress)
                : base(operationType, operation, progress)
            {
            }
        }

        /// <summary>
        /// Filled from the service's JSON reply; only id and progress are used here.
        /// </summary>
        private sealed class Status
        {
            public string id;
            public string status;
            public int progress;
        }

        /// <summary>Reports how much of an upload was written, in percent.</summary>
        private sealed class UploadProgress : IOperationProgress
        {
            private readonly TranscriptProvider _provider;
            private readonly long _length;
            private readonly string _name;
            private long _written;

            public UploadProgress(TranscriptProvider provider, long length, string name)
            {
                _provider = provider;
                // At least 1, so an empty body cannot divide by zero. For example, 512 bytes
                // written of a 2048-byte body reports 25.
                _length = Math.Max(1, length);
                _name = name;
            }

            public void Step(long bytesWritten)
            {
                // Adds each chunk's size, so the total is all the bytes written so far, not just
                // the last chunk.
                _written += bytesWritten;
                _provider.Report(TranscriptOperationType.Uploading, "Uploading " + _name + " for transcription", (int)(_written * 100 / _length));
            }
        }

        /// <summary>007's multipart body, written for the transcription client.</summary>
        private sealed class MultipartUpload : Calrinix.Transcription.Rest.IContentFormatter
        {
            private readonly MultipartFormDataFormatter _body = new MultipartFormDataFormatter();

            /// <summary>
            /// Sends the file as one part under the form field "file".
            /// </summary>
            public MultipartUpload(string file) => _body.Add(new MultipartFile(file, "file"));

            public string ContentType => _body.ContentType;
            public long ContentLength => _body.ContentLength;

            /// <summary>
            /// Passes each chunk's size on to the progress, which may be null.
            /// </summary>
            public void Write(Stream stream, IOperationProgress progress) => _body.Write(stream, written => progress?.Step(written));
        }

        public event EventHandler<TranscriptOperationProgressEventArgs> TranscriptOperationProgress;

        public TranscriptOperationType State { get; private set; } = TranscriptOperationType.None;

        /// <summary>
        /// A new client for each request, built from the current settings, so a changed URL or key
        /// applies to the next call.
        /// </summary>
        private static Calrinix.Transcription.Rest.Client Client()
        {
            string url = LocalSettings.Default.TranscriptionServiceUrl;
            return new Calrinix.Transcription.Rest.Client(url.EndsWith("/") ? url : url + "/", LocalSettings.Default.ScribieKey, string.Empty);
        }

        /// <summary>The thread the last order was given on (the window's).</summary>
        private SynchronizationContext _context;

        private void Report(TranscriptOperationType type, string operation, int progress)
        {
            var args = new TranscriptOperationProgressEventArgs(type, operation, progress);
            // The args are built now, and the event is invoked on the caller's thread with the
            // subscribers it has at that time.
            OnCallersThread(() => TranscriptOperationProgress?.Invoke(this, args));
        }

        /// <summary>Runs an update of the history, or a report, on the thread the order was given on.</summary>
        private void OnCallersThread(Action action)
        {
            var context = _context;
            // Post queues the work and returns. With no context, for example on a pool thread, the
            // action runs on the reply's thread.
            if (context != null) context.Post(_ => action(), null); else action();
        }

        /// <summary>
        /// Deleted rows are skipped because their fields cannot be read. An unknown id gives null.
        /// </summary>
        private static HistoryDataSet.RecordsRow RowOf(string scribieId) =>
            HistoryDataSet.GetInstance().Records.FirstOrDefault(r => r.RowState != System.Data.DataRowState.Deleted && r.ScribieId == scribieId);

        /// <summary>Uploads the record's audio file to be transcribed; its order id becomes ScribieId.</summary>
        public void BeginUpload(HistoryDataSet.RecordsRow row)
        {
            // Captured before the request, so the reply's edits go back to the ordering thread.
            _context = SynchronizationContext.Current;
            // Read now, on the caller's thread, as the file to send.
            string file = row.FullFileName;
            State = TranscriptOperationType.Uploading;
            var body = new MultipartUpload(file);
            Client().Post("files", body, (response, cookie) =>
            {
                // Reset first, whether the order succeeded or failed.
                State = TranscriptOperationType.None;
                var status = Read(response);
                if (status == null)
                {
                    // No status means an error or an empty body; the record is left without a
                    // ScribieId.
                    Report(TranscriptOperationType.Uploading, "The transcription order failed: " + Failure(response), 0);
                    return;
                }
                // The row object taken at the call is edited directly, because there is no
                // ScribieId to look it up by yet.
                OnCallersThread(() =>
                {
                    row.ScribieId = status.id;
                    row.TranscriptProgress = status.progress;
                    HistoryDataSet.GetInstance().SaveToDisk();
                });
                // The row edit was posted before this report, so with a context the two run in
                // that order.
                Report(TranscriptOperationType.Uploading, "Ordered the transcription of " + Path.GetFileName(file), 100);
            }, new UploadProgress(this, body.ContentLength, Path.GetFileName(file)));
        }

        /// <summary>Asks how far the records' open orders are.</summary>
        public void BeginRefreshItems()
        {
            _context = SynchronizationContext.Current;
            // The ids are collected on the caller's thread before any request, so no reply walks
            // the table. Open orders are those that have an id and progress below 100.
            var open = HistoryDataSet.GetInstance().Records
                .Where(r => r.RowState != System.Data.DataRowState.Deleted && !string.IsNullOrEmpty(r.ScribieId) && r.TranscriptProgress < 100)
                .Select(r => r.ScribieId).ToList();
            // One request for each open order; the replies arrive independently and in any order.
            foreach (var id in open)
                Client().Get("files/" + id, (response, cookie) =>
                {
                    var status = Read(response);
                    // A failed request is skipped without a report.
                    if (status == null) return;
                    OnCallersThread(() =>
                    {
                        // Looked up again, because the record may have been deleted or its order
                        // cancelled since the request.
                        var row = RowOf(id);
                        if (row == null) return;
                        row.TranscriptProgress = status.progress;
                        HistoryDataSet.GetInstance().SaveToDisk();
                    });
                    Report(TranscriptOperationType.None, "Transcription " + status.progress + "% done", status.progress);
                }, null);
        }

        /// <summary>Fetches the transcript into a text file beside the record: its TranscriptFile.</summary>
        public void BeginDownload(string scribieId)
        {
            _context = SynchronizationContext.Current;
            var row = RowOf(scribieId);
            // For example, a record at D:\Calls\bob.mp3 gets D:\Calls\bob.txt. With no record or
            // no file name, the file goes to the Mp3Folder setting as {scribieId}.txt.
            string target = row != null && !string.IsNullOrEmpty(row.FullFileName)
                ? Path.ChangeExtension(row.FullFileName, ".txt")
                : Path.Combine(LocalSettings.Default.Mp3Folder, scribieId + ".txt");
            State = TranscriptOperationType.Downloading;
            Report(TranscriptOperationType.Downloading, "Downloading the transcript", 0);
            Client().Get("files/" + scribieId + "/transcript", (response, cookie) =>
            {
                State = TranscriptOperationType.None;
                // AsString is used here as the path of the file the client saved the attachment
                // to. Without an attachment or that file, nothing is moved.
                if (response.Exception != null || !response.HasAttachment || !File.Exists(response.AsString))
                {
                    Report(TranscriptOperationType.Downloading, "The transcript is not ready: " + Failure(response), 0);
                    return;
                }
                // Needed when the target is in Mp3Folder, which may not exist yet.
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                // File.Move does not overwrite, so an earlier transcript at the same path is
                // removed first.
                if (File.Exists(target)) File.Delete(target);
                File.Move(response.AsString, target);
                OnCallersThread(() =>
                {
                    // Found again by id. If the record went away in the meantime, the file stays
                    // at target but no row points to it.
                    var current = RowOf(scribieId);
                    if (current == null) return;
                    current.TranscriptFile = target;
                    current.TranscriptProgress = 100;
                    HistoryDataSet.GetInstance().SaveToDisk();
                });
                Report(TranscriptOperationType.Downloading, "Downloaded the transcript " + Path.GetFileName(target), 100);
            }, null);
        }

        /// <summary>Cancels the order; the record forgets it once the cancel succeeded.</summary>
        public void BeginDelete(string scribieId)
        {
            _context = SynchronizationContext.Current;
            Client().Execute(Calrinix.Transcription.Rest.Method.Delete, "files/" + scribieId, null, (response, cookie) =>
            {
                OnCallersThread(() =>
                {
                    var row = RowOf(scribieId);
                    // A failed cancel leaves ScribieId and progress untouched, so the order stays
                    // in the record and in later refreshes.
                    if (row == null || response.Exception != null) return;
                    row.ScribieId = string.Empty;
                    row.TranscriptProgress = 0;
                    HistoryDataSet.GetInstance().SaveToDisk();
                });
                // A failed cancel is told as the order it was to withdraw.
                if (response.Exception == null)
                    Report(TranscriptOperationType.None, "Transcription cancelled", 0);
                else
                    Report(TranscriptOperationType.Uploading, "The cancel failed: " + Failure(response), 0);
            }, null, null);
        }

        /// <summary>
        /// Null for a failed request or an empty body; a body that is not valid JSON makes
        /// JsonConvert throw inside the callback.
        /// </summary>
        private Status Read(ResponseContext response) =>
            response.Exception == null && response.AsString != null ? JsonConvert.DeserializeObject<Status>(response.AsString) : null;

        /// <summary>
        /// Gives "no answer" when the request raised no exception but returned nothing usable.
        /// </summary>
        private static string Failure(ResponseContext response) => response.Exception?.Message ?? "no answer";
    }
}
