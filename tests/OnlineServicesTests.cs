/*
 * Runs the online features end to end against a StandInServer that each test starts on a free
 * local port, with the transcription, upload and update URLs pointed at it and its stored files
 * kept under a fresh folder. The constructor also recreates the history file and adds one record
 * backed by a 5000-byte file. The transcription and upload tests drive that record through their
 * providers and use WaitFor to poll until the asynchronous work shows on the row. Membership in
 * the named xUnit collection keeps these tests from running in parallel with others in it, since
 * they all delete and reinitialize the same history file.
 */
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using SkypeRecorder.Core;
using SkypeRecorder.Core.Data;
using Stubs.Server;
using Xunit;

namespace CallRecorder.Tests
{
    /// <summary>Transcription, SpRecord upload and update checks against the stand-in server.</summary>
    [Collection("History file")]
    public class OnlineServicesTests : IDisposable
    {
        /// <summary>
        /// The folder is new for every instance, and xUnit builds an instance per test, so files
        /// the server stores in one test never show up in another.
        /// </summary>
        private readonly string _data = Path.Combine(TestFolders.Root, "server-" + Guid.NewGuid().ToString("N"));
        private readonly StandInServer _server;
        private readonly HistoryDataSet.RecordsRow _row;

        public OnlineServicesTests()
        {
            TestFolders.Use();
            // FreePort supplies the port, and each service URL below appends its own path to the
            // server's BaseAddress.
            _server = new StandInServer(FreePort(), _data);
            LocalSettings.Default.TranscriptionServiceUrl = _server.BaseAddress + "transcription/";
            LocalSettings.Default.SpRecordServiceUrl = _server.BaseAddress + "sprecord/";
            LocalSettings.Default.UpdateServiceUrl = _server.BaseAddress + "update/";
            LocalSettings.Default.ScribieKey = "key1";
            LocalSettings.Default.SpRecordUserToken = "user1";

            // Deleting the file before Initialize gives each test an empty history, so the row
            // added below is the only record.
            File.Delete(HistoryDataSet.FilePath);
            HistoryDataSet.Initialize();
            var history = HistoryDataSet.GetInstance();
            _row = history.Records.NewRecordsRow();
            _row.FullFileName = Path.Combine(TestFolders.Root, "call " + Guid.NewGuid().ToString("N") + ".mp3");
            // The recording gets 5000 zero bytes, the exact length the upload test later finds
            // stored on the server.
            File.WriteAllBytes(_row.FullFileName, new byte[5000]);
            _row.Comment = "first";
            _row.Duration = TimeSpan.FromSeconds(12);
            history.Records.AddRecordsRow(_row);
        }

        public void Dispose() => _server.Dispose();

        private static int FreePort()
        {
            // Binding to port 0 lets the system pick an unused port, which is read from the
            // listener's endpoint and then released so the caller can bind it.
            var port = new TcpListener(IPAddress.Loopback, 0);
            port.Start();
            int number = ((IPEndPoint)port.LocalEndpoint).Port;
            port.Stop();
            return number;
        }

        /// <summary>
        /// Polls done every 50 ms until it returns true, and fails the test with "timed out" once
        /// 20 seconds have passed.
        /// </summary>
        internal static void WaitFor(Func<bool> done)
        {
            var until = DateTime.Now.AddSeconds(20);
            while (!done())
            {
                Assert.True(DateTime.Now < until, "timed out");
                Thread.Sleep(50);
            }
        }

        [Fact]
        public void TranscriptIsOrderedFollowedDownloadedAndCancelled()
        {
            var provider = HistoryDataSet.GetInstance().TranscriptProvider;
            provider.BeginUpload(_row);
            // The order id shows on the row once the upload is accepted, and progress below 100
            // shows the transcript is still pending.
            WaitFor(() => !string.IsNullOrEmpty(_row.ScribieId));
            string id = _row.ScribieId;
            Assert.True(_row.TranscriptProgress < 100);

            // Waiting the server's TranscriptionTime first means the refresh finds the transcript
            // finished and sets progress to 100.
            Thread.Sleep(StandInServer.TranscriptionTime);
            provider.BeginRefreshItems();
            WaitFor(() => _row.TranscriptProgress == 100);

            provider.BeginDownload(id);
            WaitFor(() => !string.IsNullOrEmpty(_row.TranscriptFile));
            // The transcript is saved beside the recording with its extension changed to .txt, and
            // its text names the recording's file.
            Assert.Equal(Path.ChangeExtension(_row.FullFileName, ".txt"), _row.TranscriptFile);
            Assert.Contains(Path.GetFileName(_row.FullFileName), File.ReadAllText(_row.TranscriptFile));

            provider.BeginDelete(id);
            // Cancelling clears the order id on the row and removes the folder the server keeps
            // for that order under the key's name.
            WaitFor(() => string.IsNullOrEmpty(_row.ScribieId));
            Assert.False(Directory.Exists(Path.Combine(_data, "transcription", "key1", id)));
        }

        [Fact]
        public void TranscriptFailuresWithWrongKeyLeaveTheRecordAsItWas()
        {
            // With an empty key every request fails, so each operation below ends in a failure
            // reported through the progress event.
            LocalSettings.Default.ScribieKey = string.Empty;
            string message = null;
            var type = TranscriptOperationType.None;
            var provider = HistoryDataSet.GetInstance().TranscriptProvider;
            // The handler keeps only the latest event's text and type, so each WaitFor checks the
            // outcome of the operation just started.
            EventHandler<TranscriptProvider.TranscriptOperationProgressEventArgs> handler = (s, e) => { message = e.Operation; type = e.OperationType; };
            provider.TranscriptOperationProgress += handler;
            try
            {
                // Failures are told as the operation they ended, which the windows show.
                provider.BeginUpload(_row);
                WaitFor(() => message != null && message.StartsWith("The transcription order failed"));
                Assert.Equal(TranscriptOperationType.Uploading, type);
                provider.BeginDownload("1");
                WaitFor(() => message.StartsWith("The transcript is not ready"));
                Assert.Equal(TranscriptOperationType.Downloading, type);
                Assert.True(string.IsNullOrEmpty(_row.ScribieId));

                // A failed cancel leaves the record its order, to cancel or download later.
                _row.ScribieId = "1";
                _row.TranscriptProgress = 40;
                provider.BeginDelete("1");
                WaitFor(() => message.StartsWith("The cancel failed"));
                // The failed cancel is reported with the Uploading type.
                Assert.Equal(TranscriptOperationType.Uploading, type);
                Assert.Equal("1", _row.ScribieId);
                Assert.Equal(40, _row.TranscriptProgress);
            }
            finally
            {
                provider.TranscriptOperationProgress -= handler;
            }
            // After all three failures the provider is idle again.
            Assert.Equal(TranscriptOperationType.None, provider.State);
        }

        [Fact]
        public void SpRecordUploadStoresTheFileAndAnEditSendsTheNote()
        {
            // The start goes out in the service's own form whatever the user's calendar.
            _row.StartTime = new DateTime(2026, 1, 2, 10, 5, 6);
            // The culture belongs to the test thread, so it is saved here and restored in finally;
            // th-TH uses the Thai Buddhist calendar by default, so a start formatted by culture
            // would carry a different year.
            var culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("th-TH");
            try { SpRecordProvider.GetInstance().StartUpload(_row, true, false); }
            finally { Thread.CurrentThread.CurrentCulture = culture; }
            WaitFor(() => !string.IsNullOrEmpty(_row.SpRecordId));
            // The server stores each upload in a folder named by the id it returned, holding the
            // file and a fields.json of the fields sent.
            string stored = Path.Combine(_data, "sprecord", _row.SpRecordId);
            Assert.Equal(5000, new FileInfo(Path.Combine(stored, Path.GetFileName(_row.FullFileName))).Length);
            Assert.Contains("\"start\":\"2026-01-02 10:05:06\"", File.ReadAllText(Path.Combine(stored, "fields.json")));

            _row.Comment = "second";
            // Run again with the last flag set, the upload sends the changed note to the same id,
            // which is why the server still holds only one folder.
            SpRecordProvider.GetInstance().StartUpload(_row, true, true);
            WaitFor(() => File.ReadAllText(Path.Combine(stored, "fields.json")).Contains("\"note\":\"second\""));
            Assert.Single(Directory.GetDirectories(Path.Combine(_data, "sprecord")));
            // The history form leaves saving the edit to the upload.
            WaitFor(() => File.Exists(HistoryDataSet.FilePath) && File.ReadAllText(HistoryDataSet.FilePath).Contains("second"));
        }

        [Fact]
        public void AnAttachmentIsSavedUnderTheNameItsHeaderGivesOverTls12()
        {
            // A plain HTTP listener on a free port answers the single request with a file
            // attachment.
            string url = "http://127.0.0.1:" + FreePort() + "/";
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add(url);
                listener.Start();
                listener.BeginGetContext(result =>
                {
                    var response = listener.EndGetContext(result).Response;
                    response.ContentType = "text/plain";
                    // The size parameter comes first and the quoted file name holds a comma, so
                    // the name has to be read from inside the quotes rather than split at commas.
                    response.AddHeader("Content-Disposition", "attachment; size=5; filename=\"notes, final.txt\"");
                    using (var body = response.OutputStream) body.Write(new byte[] { 104, 101, 108, 108, 111 }, 0, 5);
                }, null);
                Calrinix.Cloud.Rest.ResponseContext answer = null;
                // The callback stores the response when the request completes, and WaitFor polls
                // for it before the result is checked.
                new Calrinix.Transcription.Rest.Client(url, "key1", "").Get("files/1", (response, cookie) => answer = response, null);
                WaitFor(() => answer != null);

                Assert.Null(answer.Exception);
                Assert.Equal("notes, final.txt", answer.FileName);
                // AsString holds the path of the saved body here, and the file is read back to
                // check its content.
                Assert.Equal("hello", File.ReadAllText(answer.AsString));
                // The request leaves the process-wide security protocol set to TLS 1.2.
                Assert.Equal(SecurityProtocolType.Tls12, ServicePointManager.SecurityProtocol);
            }
        }

        [Fact]
        public void UpdateCheckTellsTheServedVersionAndNewerJsonSettingsReplaceTheFile()
        {
            // When the served version is above the running one, the check throws an exception
            // naming the new version if asked to report, and returns quietly if not.
            File.WriteAllText(Path.Combine(_data, "update", "UpdateInfo.txt"), "Version=99.1\r\nDownload=http://localhost/setup.exe\r\n");
            var newer = Assert.Throws<UpdateInformationException>(() => LocalSettings.UpdatePropsFromUpdateInfoTxt(true));
            Assert.Contains("99.1 is available", newer.Message);
            LocalSettings.UpdatePropsFromUpdateInfoTxt(false);

            // When the served version is below the running one, the check reports through the same
            // exception that this is the latest version.
            File.WriteAllText(Path.Combine(_data, "update", "UpdateInfo.txt"), "Version=0.1\r\n");
            var latest = Assert.Throws<UpdateInformationException>(() => LocalSettings.UpdatePropsFromUpdateInfoTxt(true));
            Assert.Contains("latest version", latest.Message);

            string local = Path.Combine(LocalSettings.AppDataFolder, "JsonSettings.json");
            JsonSettings.GetInstance();
            // The served settings copy the local file with only the quoted version string
            // replaced, so the copy is newer and its whole text can be compared afterwards.
            string served = File.ReadAllText(local).Replace("\"" + JsonSettings.GetInstance().JsonSettingsVersion + "\"", "\"99.0.0.1\"");
            File.WriteAllText(Path.Combine(_data, "update", "JsonSettings.json"), served);
            // The newer served file replaces the local one exactly, and the loaded instance
            // reports the new version.
            LocalSettings.UpdateJsonSettings();
            Assert.Equal("99.0.0.1", JsonSettings.GetInstance().JsonSettingsVersion);
            Assert.Equal(served, File.ReadAllText(local));
        }
    }
}
