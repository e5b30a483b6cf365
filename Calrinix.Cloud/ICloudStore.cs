/*
 * Describes one recorded call and a store with Begin/End pairs for upload and update. A progress
 * sink receives integer steps, and CallDirection is turned into "in", "out" or "unk" when sent.
 */
using System;

namespace Calrinix.Cloud
{
    public enum CallDirection
    {
        In,
        Out,
        Unknown
    }

    /// <summary>
    /// In SpCloud, BeginUpload copies every field into request parts before returning, and
    /// BeginUpdate uses only Note.
    /// </summary>
    public struct RecordItem
    {
        public string FileName;
        public DateTime StartTime;
        public string Source;
        public string Channel;
        public CallDirection Direction;
        public int        Duration;
        public string PhoneFrom;
        public string PhoneTo;
        public string NameFrom;
        public string NameTo;
        public bool   RecordByOperator;
        public string Note;
    }

    public interface ICloudStore
    {
        IAsyncResult BeginUpload(ref RecordItem item, AsyncCallback callback, IProgress progress);
        string EndUpload(IAsyncResult asyncResult);

        IAsyncResult BeginUpdate(string id, ref RecordItem item, AsyncCallback callback);
        bool EndUpdate(IAsyncResult asyncResult);
    }

    public interface IProgress
    {
        /// <summary>
        /// SpCloud passes values from 0 to 10000 here, not a plain percentage.
        /// </summary>
        void Step(int progress);
    }
}
