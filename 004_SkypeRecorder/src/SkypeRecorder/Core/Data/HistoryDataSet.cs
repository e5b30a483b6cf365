using System;
using System.Data;
using System.Linq;

namespace SkypeRecorder.Core.Data
{
    /// <summary>
    /// The recordings history and the contacts seen in calls, kept as one DataSet.
    /// </summary>
    public partial class HistoryDataSet : DataSet
    {
        private static HistoryDataSet _instance;
        private static readonly object InstanceLock = new object();

        public HistoryDataSet()
        {
            DataSetName = "HistoryDataSet";
            SkypeContactList = new SkypeContactListDataTable();
            Tables.Add(SkypeContactList);
        }

        public SkypeContactListDataTable SkypeContactList { get; }

        public static HistoryDataSet GetInstance()
        {
            lock (InstanceLock)
                return _instance ?? (_instance = new HistoryDataSet());
        }

        /// <summary>
        /// A Skype or Teams identity without its numeric type prefix: "8:live:bob" gives "live:bob",
        /// "4:+15550100" gives "+15550100". Null and empty stay as they are.
        /// </summary>
        public static string ExtractContactId(string identity)
        {
            if (string.IsNullOrEmpty(identity)) return identity;
            int colon = identity.IndexOf(':');
            if (colon > 0 && identity.Take(colon).All(char.IsDigit))
                return identity.Substring(colon + 1);
            return identity;
        }

        /// <summary>
        /// The name the contacts table holds for the identity in that call app, else the contact id.
        /// </summary>
        public string GetContactDisplayNameByIdentity(string identity, string source)
        {
            string id = ExtractContactId(identity);
            lock (SkypeContactList)
            {
                var row = SkypeContactList.FirstOrDefault(r => r.Identity == id && r.Source == source && !r.IsFullNameNull() && r.FullName.Length > 0);
                return row != null ? row.FullName : id;
            }
        }

        public class SkypeContactListDataTable : TypedTableBase<SkypeContactListRow>
        {
            public SkypeContactListDataTable() : base()
            {
                TableName = "SkypeContactList";
                Columns.Add("Identity", typeof(string));
                Columns.Add("FullName", typeof(string));
                Columns.Add("Source", typeof(string));
                PrimaryKey = null;
            }

            public SkypeContactListRow NewSkypeContactListRow() => (SkypeContactListRow)NewRow();

            public void AddSkypeContactListRow(SkypeContactListRow row) => Rows.Add(row);

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new SkypeContactListRow(builder);

            protected override Type GetRowType() => typeof(SkypeContactListRow);
        }

        public class SkypeContactListRow : DataRow
        {
            internal SkypeContactListRow(DataRowBuilder builder) : base(builder) { }

            public string Identity { get => this["Identity"] as string; set => this["Identity"] = value; }
            public string FullName { get => this["FullName"] as string; set => this["FullName"] = value; }
            public string Source { get => this["Source"] as string; set => this["Source"] = value; }

            public bool IsFullNameNull() => IsNull("FullName");
        }
    }
}
