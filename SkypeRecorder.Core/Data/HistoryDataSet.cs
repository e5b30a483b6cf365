/*
 * Holds the program's saved data in three typed DataTables that are built in code, with no schema
 * file: recordings, contacts and per-contact rules. Initialize must run once at start. It reads
 * History.xml into a fresh set and publishes that set as the shared instance that GetInstance
 * hands out. An instance made before that is replaced, not merged. Changes stay in memory until
 * SaveToDisk writes the whole set back through a temporary file, which TranscriptProvider does
 * after each edit it makes. The two event methods let code tell listeners that a record finished
 * or wants a transcript.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using Calrinix.Cloud;

namespace SkypeRecorder.Core.Data
{
    /// <summary>
    /// The recordings history, the contacts seen in calls and the per-contact recording rules, kept
    /// as one DataSet in History.xml in the program's data folder.
    /// </summary>
    public partial class HistoryDataSet : DataSet
    {
        /// <summary>
        /// The shared set. It is read and replaced only under InstanceLock, so Initialize and
        /// GetInstance never see a half-made value.
        /// </summary>
        private static HistoryDataSet _instance;
        private static readonly object InstanceLock = new object();

        /// <summary>The image the history grid shows for a record; blank until there is art for it.</summary>
        private static readonly Image RecordTypeImage = new Bitmap(16, 16);

        /// <summary>
        /// Adds the tables to Tables under fixed names, which is how ReadXml and WriteXml match
        /// each XML element to its table.
        /// </summary>
        public HistoryDataSet()
        {
            DataSetName = "HistoryDataSet";
            Records = new RecordsDataTable();
            SkypeContactList = new SkypeContactListDataTable();
            RecordingRules = new RecordingRulesDataTable();
            Tables.Add(Records);
            Tables.Add(SkypeContactList);
            Tables.Add(RecordingRules);
            // Each set owns its own provider, but the provider always works on the shared instance
            // from GetInstance.
            TranscriptProvider = new TranscriptProvider();
        }

        public RecordsDataTable Records { get; }
        public SkypeContactListDataTable SkypeContactList { get; }
        public RecordingRulesDataTable RecordingRules { get; }

        /// <summary>Orders and fetches the records' transcripts.</summary>
        public TranscriptProvider TranscriptProvider { get; }

        /// <summary>Set when the history file could not be read at start; the history then starts empty.</summary>
        public static bool IsBroken { get; set; }

        /// <summary>Raised when a recording has ended and its record is complete.</summary>
        public event Action<RecordsRow> RecordingFinished;

        /// <summary>Raised when a record is asked to be transcribed.</summary>
        public event Action<RecordsRow> RequestRecordingToTranscript;

        /// <summary>
        /// Evaluated on each use, so a change to the data folder takes effect at the next load or
        /// save.
        /// </summary>
        public static string FilePath => Path.Combine(LocalSettings.AppDataFolder, "History.xml");

        /// <summary>
        /// Loads the history from its file. A file that cannot be read is kept beside as
        /// History.xml.broken, and IsBroken is set.
        /// </summary>
        public static void Initialize()
        {
            var history = new HistoryDataSet();
            string path = FilePath;
            // Reset first, so a load that succeeds after an earlier failure clears the flag.
            IsBroken = false;
            if (File.Exists(path))
            {
                try
                {
                    // IgnoreSchema reads the data into the columns the constructor made and drops
                    // elements that do not fit them. Hidden columns are not in the file, so they
                    // take their defaults.
                    history.ReadXml(path, XmlReadMode.IgnoreSchema);
                    // Marks the loaded rows unchanged, so loading does not count as edits.
                    history.AcceptChanges();
                }
                catch (Exception)
                {
                    IsBroken = true;
                    // Whatever part of the file was read is thrown away; the program goes on with
                    // an empty history rather than a partial one.
                    history = new HistoryDataSet();
                    // Overwrites any copy kept from an earlier failure. The unreadable History.xml
                    // stays in place until the next SaveToDisk replaces it.
                    File.Copy(path, path + ".broken", true);
                }
            }
            lock (InstanceLock)
                _instance = history;
        }

        public static HistoryDataSet GetInstance()
        {
            // Makes an empty set if none was published yet. A later Initialize replaces it, and
            // callers that kept the earlier instance go on working on that one.
            lock (InstanceLock)
                return _instance ?? (_instance = new HistoryDataSet());
        }

        public void SaveToDisk()
        {
            // Locks on the set itself, so two saves from different threads never write the
            // temporary file at once.
            lock (this)
            {
                string path = FilePath;
                // Writing to History.xml.tmp first leaves the previous History.xml whole if the
                // write fails. Hidden columns such as the images are left out.
                WriteXml(path + ".tmp", XmlWriteMode.IgnoreSchema);
                // File.Move does not overwrite, so the old file is removed just before the new one
                // takes its name.
                if (File.Exists(path)) File.Delete(path);
                File.Move(path + ".tmp", path);
                // Deleted records leave the table, and views bound to it are reset.
                AcceptChanges();
            }
        }

        /// <summary>
        /// Raises the event on the caller's thread; with no subscriber nothing happens.
        /// </summary>
        public void OnRecordingFinished(RecordsRow row) => RecordingFinished?.Invoke(row);

        public void OnRequestRecordingToTranscript(RecordsRow row) => RequestRecordingToTranscript?.Invoke(row);

        /// <summary>
        /// A Skype or Teams identity without its numeric type prefix: "8:live:bob" gives "live:bob",
        /// "4:+15550100" gives "+15550100". Null and empty stay as they are.
        /// </summary>
        public static string ExtractContactId(string identity)
        {
            // For example, "live:bob" has a colon at 4 but "live" is not all digits, so it is
            // returned whole. ":x" has its colon at 0 and is also kept.
            if (string.IsNullOrEmpty(identity)) return identity;
            int colon = identity.IndexOf(':');
            // Only the text before the first colon is checked, so "8:live:bob" keeps its second
            // colon.
            if (colon > 0 && identity.Take(colon).All(char.IsDigit))
                return identity.Substring(colon + 1);
            return identity;
        }

        /// <summary>
        /// The name the contacts table holds for the identity in that call app, else the contact id.
        /// </summary>
        public string GetContactDisplayNameByIdentity(string identity, string source)
        {
            // Stored identities hold ids without the prefix, so the input is stripped the same way
            // before comparing.
            string id = ExtractContactId(identity);
            // The lookup holds the lock on the table object, the same lock any other code takes
            // when it locks this table.
            lock (SkypeContactList)
            {
                // Rows with an empty or null name are skipped, so another row for the same
                // identity and source that has a name can still answer. Source must match exactly,
                // case included.
                var row = SkypeContactList.FirstOrDefault(r => r.Identity == id && r.Source == source && !string.IsNullOrEmpty(r.FullName));
                return row != null ? row.FullName : id;
            }
        }

        /// <summary>
        /// The rule of the first participant who has one for calls in that direction (an unknown
        /// direction counts as incoming), else UseDefault.
        /// </summary>
        public RuleForRecording GetRuleForList(CallDirection callType, List<string> participantIds)
        {
            // Participants are tried in list order. For ["8:alice","8:bob"], where alice has no
            // rule row and bob's incoming rule is not UseDefault, an incoming call gets bob's
            // rule.
            foreach (var id in participantIds.Select(ExtractContactId))
            {
                // Only the first rule row for an id counts. A UseDefault value for this direction
                // falls through to the next participant. A null participantIds throws in Select.
                var rule = RecordingRules.FirstOrDefault(r => r.ContactId == id);
                if (rule == null) continue;
                var value = callType == CallDirection.Out ? rule.RuleForOutgoing : rule.RuleForIncoming;
                if (value != RuleForRecording.UseDefault) return value;
            }
            return RuleForRecording.UseDefault;
        }

        #region Typed tables

        /// <summary>
        /// Shared base for the three tables: it names the table and adds columns with their default
        /// and their XML mapping.
        /// </summary>
        public abstract class TypedTable<TRow> : TypedTableBase<TRow> where TRow : DataRow
        {
            protected TypedTable(string name)
            {
                TableName = name;
            }

            /// <summary>
            /// DefaultValue fills the column in every new row. Hidden keeps the column out of the
            /// XML file.
            /// </summary>
            protected DataColumn AddColumn(string name, Type type, object defaultValue, MappingType mapping = MappingType.Element)
            {
                var column = Columns.Add(name, type);
                column.DefaultValue = defaultValue;
                column.ColumnMapping = mapping;
                return column;
            }

            /// <summary>
            /// Tells the base table which DataRow type its rows are.
            /// </summary>
            protected override Type GetRowType() => typeof(TRow);
        }

        public class RecordsDataTable : TypedTable<RecordsRow>
        {
            public RecordsDataTable() : base("Records")
            {
                // No default value: AutoIncrement gives new rows 1, 2, 3 and so on. As the primary
                // key, Id must be unique, so adding a row with a repeated Id throws.
                var id = AddColumn("Id", typeof(int), DBNull.Value);
                id.AutoIncrement = true;
                id.AutoIncrementSeed = 1;
                PrimaryKey = new[] { id };
                AddColumn("InProgress", typeof(bool), false);
                AddColumn("Account", typeof(string), string.Empty);
                AddColumn("Comment", typeof(string), string.Empty);
                AddColumn("RecordType", typeof(int), 0);
                AddColumn("StartTime", typeof(DateTime), DateTime.Now);
                AddColumn("Duration", typeof(TimeSpan), TimeSpan.Zero);
                AddColumn("Size", typeof(long), 0L);
                AddColumn("SizeVideo", typeof(long), 0L);
                foreach (var name in new[] { "FullFileName", "FullFileNameSpeak", "FullFileNameMic", "FullFileNameVideo",
                                             "ScribieId", "TranscriptFile", "SpRecordId", "RecordingException", "RecordingLog" })
                    AddColumn(name, typeof(string), string.Empty);
                AddColumn("TranscriptProgress", typeof(int), 0);
                // Kept only in memory. Every row's default is the same shared bitmap object.
                AddColumn("RecordImage", typeof(object), RecordTypeImage, MappingType.Hidden);
                // Computed from RecordType and not stored: 2 gives "Screencast", 1 gives "Audio &
                // video", and any other value, such as 0 or 5, gives "Audio".
                Columns.Add("StrRecordType", typeof(string), "IIF(RecordType = 2, 'Screencast', IIF(RecordType = 1, 'Audio & video', 'Audio'))");
            }

            /// <summary>
            /// The cast holds because NewRowFromBuilder below builds a RecordsRow.
            /// </summary>
            public RecordsRow NewRecordsRow() => (RecordsRow)NewRow();

            public void AddRecordsRow(RecordsRow row) => Rows.Add(row);

            /// <summary>
            /// Called for every row made by NewRow or by ReadXml, which is what makes each row a
            /// RecordsRow.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new RecordsRow(builder);
        }

        /// <summary>
        /// One recording. RecordType is 0 for audio, 1 for audio with video, 2 for a screencast.
        /// </summary>
        public class RecordsRow : DataRow
        {
            internal RecordsRow(DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// A null cell gives default(T), that is 0, false or null for strings, so reading a
            /// missing value does not throw.
            /// </summary>
            private T Get<T>(string column) => IsNull(column) ? default(T) : (T)this[column];

            /// <summary>
            /// Read-only, because the table assigns it when the row is added.
            /// </summary>
            public int Id => Get<int>("Id");
            public bool InProgress { get => Get<bool>("InProgress"); set => this["InProgress"] = value; }
            public string Account { get => Get<string>("Account"); set => this["Account"] = value; }
            public string Comment { get => Get<string>("Comment"); set => this["Comment"] = value; }
            public int RecordType { get => Get<int>("RecordType"); set => this["RecordType"] = value; }
            public DateTime StartTime { get => Get<DateTime>("StartTime"); set => this["StartTime"] = value; }
            public TimeSpan Duration { get => Get<TimeSpan>("Duration"); set => this["Duration"] = value; }
            public long Size { get => Get<long>("Size"); set => this["Size"] = value; }
            public long SizeVideo { get => Get<long>("SizeVideo"); set => this["SizeVideo"] = value; }
            public string FullFileName { get => Get<string>("FullFileName"); set => this["FullFileName"] = value; }
            public string FullFileNameSpeak { get => Get<string>("FullFileNameSpeak"); set => this["FullFileNameSpeak"] = value; }
            public string FullFileNameMic { get => Get<string>("FullFileNameMic"); set => this["FullFileNameMic"] = value; }
            public string FullFileNameVideo { get => Get<string>("FullFileNameVideo"); set => this["FullFileNameVideo"] = value; }
            public string ScribieId { get => Get<string>("ScribieId"); set => this["ScribieId"] = value; }
            public string TranscriptFile { get => Get<string>("TranscriptFile"); set => this["TranscriptFile"] = value; }
            public int TranscriptProgress { get => Get<int>("TranscriptProgress"); set => this["TranscriptProgress"] = value; }
            public string SpRecordId { get => Get<string>("SpRecordId"); set => this["SpRecordId"] = value; }
            public string RecordingException { get => Get<string>("RecordingException"); set => this["RecordingException"] = value; }
            public string RecordingLog { get => Get<string>("RecordingLog"); set => this["RecordingLog"] = value; }
        }

        public class SkypeContactListDataTable : TypedTable<SkypeContactListRow>
        {
            public SkypeContactListDataTable() : base("SkypeContactList")
            {
                // Holds the id after ExtractContactId, the form that
                // GetContactDisplayNameByIdentity searches for.
                AddColumn("Identity", typeof(string), string.Empty);
                AddColumn("FullName", typeof(string), string.Empty);
                // The call app the contact came from; the same id can appear once for each source.
                AddColumn("Source", typeof(string), string.Empty);
                AddColumn("OnlineStatusImage", typeof(object), RecordTypeImage, MappingType.Hidden);
            }

            public SkypeContactListRow NewSkypeContactListRow() => (SkypeContactListRow)NewRow();

            public void AddSkypeContactListRow(SkypeContactListRow row) => Rows.Add(row);

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new SkypeContactListRow(builder);
        }

        /// <summary>
        /// A contact seen in a call: its id (ExtractContactId of its identity), name and call app.
        /// </summary>
        public class SkypeContactListRow : DataRow
        {
            internal SkypeContactListRow(DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// as string turns a null cell into null instead of throwing.
            /// </summary>
            public string Identity { get => this["Identity"] as string; set => this["Identity"] = value; }
            public string FullName { get => this["FullName"] as string; set => this["FullName"] = value; }
            public string Source { get => this["Source"] as string; set => this["Source"] = value; }
        }

        public class RecordingRulesDataTable : TypedTable<RecordingRulesRow>
        {
            public RecordingRulesDataTable() : base("RecordingRules")
            {
                // Matched against ExtractContactId of each participant in GetRuleForList.
                AddColumn("ContactId", typeof(string), string.Empty);
                AddColumn("FullName", typeof(string), string.Empty);
                // Stored as an int so the file holds the number; the row properties cast it to
                // RuleForRecording and back. New rules are UseDefault in both directions.
                AddColumn("RuleForIncoming", typeof(int), (int)RuleForRecording.UseDefault);
                AddColumn("RuleForOutgoing", typeof(int), (int)RuleForRecording.UseDefault);
            }

            public RecordingRulesRow NewRecordingRulesRow() => (RecordingRulesRow)NewRow();

            public void AddRecordingRulesRow(RecordingRulesRow row) => Rows.Add(row);

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new RecordingRulesRow(builder);
        }

        /// <summary>
        /// A contact's own rule for its incoming and outgoing calls.
        /// </summary>
        public class RecordingRulesRow : DataRow
        {
            internal RecordingRulesRow(DataRowBuilder builder) : base(builder) { }

            public string ContactId { get => this["ContactId"] as string; set => this["ContactId"] = value; }
            public string FullName { get => this["FullName"] as string; set => this["FullName"] = value; }
            public RuleForRecording RuleForIncoming { get => (RuleForRecording)(int)this["RuleForIncoming"]; set => this["RuleForIncoming"] = (int)value; }
            public RuleForRecording RuleForOutgoing { get => (RuleForRecording)(int)this["RuleForOutgoing"]; set => this["RuleForOutgoing"] = (int)value; }
        }

        #endregion
    }
}
