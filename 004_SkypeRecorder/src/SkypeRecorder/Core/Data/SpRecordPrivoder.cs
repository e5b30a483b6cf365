using System;

namespace SkypeRecorder.Core.Data
{
    /// <summary>
    /// Uploads records to the SpRecord cloud and keeps their notes up to date there.
    /// </summary>
    public class SpRecordPrivoder
    {
        public class SpRecordPrivoderProgressEventArgs : EventArgs
        {
            public SpRecordPrivoderProgressEventArgs(string filePath, int progress, bool copleted)
            {
                FilePath = filePath;
                Progress = progress;
                Copleted = copleted;
            }

            public string FilePath { get; }
            public int Progress { get; }
            public bool Copleted { get; }
        }

        private static readonly SpRecordPrivoder Instance = new SpRecordPrivoder();

        public static SpRecordPrivoder GetInstance() => Instance;

        public event EventHandler<SpRecordPrivoderProgressEventArgs> SpRecordPrivoderProgress;

        /// <summary>Whether an SpRecord account is set.</summary>
        public static bool IsSpRecordDefined => !string.IsNullOrEmpty(LocalSettings.Default.SpRecordUserToken);

        public static bool IsAutoUploadEnabled => IsSpRecordDefined && LocalSettings.Default.SpRecordAutoUpload;

        public void StartUpload(HistoryDataSet.RecordsRow row, bool isManual, bool isUpdate)
        {
            throw new NotImplementedException("The SpRecord upload comes with issue 9.");
        }
    }
}
