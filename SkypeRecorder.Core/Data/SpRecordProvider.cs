using System;
using System.IO;
using System.Threading;
using Calrinix.Cloud;

namespace SkypeRecorder.Core.Data
{
    /// <summary>
    /// Uploads records to the SpRecord cloud account the SpRecord page sets, and keeps their notes
    /// up to date there. The records' fields are changed on the thread the upload was started on.
    /// </summary>
    public class SpRecordProvider
    {
        /// <summary>The program's token at the SpRecord service.</summary>
        private const string PartnerToken = "calrinix-call-recorder";

        public class SpRecordProviderProgressEventArgs : EventArgs
        {
            public SpRecordProviderProgressEventArgs(string filePath, int progress, bool completed)
            {
                FilePath = filePath;
                Progress = progress;
                Completed = completed;
            }

            public string FilePath { get; }
            public int Progress { get; }
            public bool Completed { get; }
        }

        /// <summary>Reports an upload's progress (SpCloud counts 0 to 10000) in percent.</summary>
        private sealed class Progress : IProgress
        {
            private readonly SpRecordProvider _provider;
            private readonly string _file;

            public Progress(SpRecordProvider provider, string file)
            {
                _provider = provider;
                _file = file;
            }

            public void Step(int progress) => _provider.Report(_file, progress / 100, false);
        }

        private static readonly SpRecordProvider Instance = new SpRecordProvider();

        public static SpRecordProvider GetInstance() => Instance;

        public event EventHandler<SpRecordProviderProgressEventArgs> SpRecordProviderProgress;

        /// <summary>Whether an SpRecord account is set.</summary>
        public static bool IsSpRecordDefined => !string.IsNullOrEmpty(LocalSettings.Default.SpRecordUserToken);

        public static bool IsAutoUploadEnabled => IsSpRecordDefined && LocalSettings.Default.SpRecordAutoUpload;

        private void Report(string file, int progress, bool completed) =>
            SpRecordProviderProgress?.Invoke(this, new SpRecordProviderProgressEventArgs(file, progress, completed));

        private static SpCloud Cloud()
        {
            string url = LocalSettings.Default.SpRecordServiceUrl;
            return new SpCloud(PartnerToken, LocalSettings.Default.SpRecordUserToken, url.EndsWith("/") ? url : url + "/");
        }

        /// <summary>What the service keeps of a record: its file, time, length, people and comment.</summary>
        private static RecordItem ItemOf(HistoryDataSet.RecordsRow row) => new RecordItem
        {
            FileName = row.FullFileName,
            StartTime = row.StartTime,
            Source = LocalSettings.ProductName,
            Channel = row.RecordType == 2 ? "Screencast" : "Call",
            Direction = CallDirection.Unknown,
            Duration = (int)row.Duration.TotalSeconds,
            NameTo = row.Account,
            Note = row.Comment ?? string.Empty
        };

        /// <summary>
        /// Uploads the record, which then keeps the service's id as SpRecordId; with
        /// updateIfUploaded and an id already there, only the record's note is sent again. Either way
        /// the history is saved at the end, which the callers leave to it.
        /// </summary>
        public void StartUpload(HistoryDataSet.RecordsRow row, bool reportProgress, bool updateIfUploaded)
        {
            var context = SynchronizationContext.Current;
            Action<Action> post = action => { if (context != null) context.Post(_ => action(), null); else action(); };
            var cloud = Cloud();
            var item = ItemOf(row);
            string file = row.FullFileName;
            if (updateIfUploaded && !string.IsNullOrEmpty(row.SpRecordId))
            {
                cloud.BeginUpdate(row.SpRecordId, ref item, result =>
                {
                    Finish(() => cloud.EndUpdate(result), file);
                    post(() => HistoryDataSet.GetInstance().SaveToDisk());
                });
                return;
            }
            if (reportProgress) Report(file, 0, false);
            cloud.BeginUpload(ref item, result =>
            {
                string id = Finish(() => cloud.EndUpload(result), file);
                post(() =>
                {
                    if (!string.IsNullOrEmpty(id)) row.SpRecordId = id;
                    HistoryDataSet.GetInstance().SaveToDisk();
                });
            }, reportProgress ? new Progress(this, file) : (IProgress)new Silent());
        }

        private sealed class Silent : IProgress
        {
            public void Step(int progress)
            {
            }
        }

        /// <summary>Ends the operation and reports the end; a failure is recorded with the file's record.</summary>
        private T Finish<T>(Func<T> end, string file)
        {
            try
            {
                return end();
            }
            catch (Exception ex)
            {
                File.AppendAllText(Path.Combine(LocalSettings.AppDataFolder, "SpRecord.log"), DateTime.Now + " " + Path.GetFileName(file) + ": " + ex.Message + Environment.NewLine);
                return default(T);
            }
            finally
            {
                Report(file, 100, true);
            }
        }
    }
}
