/*
 * Edits, on the options page, what happens when a call starts and which contacts have their own
 * rule. The combo boxes and the numeric box write into the shared LocalSettings on every change,
 * while contact rules are edited in a local DataTable of texts and written to the history only
 * when IsChanged is set to false after Apply. An index in ActionTexts equals the numeric value of
 * RuleForRecording, which TextOf, RuleOf and Index rely on to translate between the stored numbers
 * and the texts shown. InitState loads both the settings baseline and the table, and IsChanged
 * compares against that baseline.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SkypeRecorder.Core;
using SkypeRecorder.Core.Data;

namespace SkypeRecorder.UI
{
    /// <summary>
    /// Options page "Recording Rule": what to do when an incoming or an outgoing call starts, how
    /// the "ask me" question behaves, and the contacts' own rules, which live in the history and
    /// are written there on Apply.
    /// </summary>
    public class OptionsRecordingRule : UserControl, IUiSettingsPart
    {
        /// <summary>
        /// The order must follow RuleForRecording's values: index 0 is the rule with value 0, and
        /// so on.
        /// </summary>
        private static readonly string[] ActionTexts = { "Start audio recording", "Start audio & video recording", "Ask me what to do", "Do nothing" };
        /// <summary>
        /// The three answers of the ask-me dialog; SelectedButtonForActionDialog stores the index,
        /// 0 to 2.
        /// </summary>
        private static readonly string[] AnswerTexts = { "Record audio", "Record audio & video", "Do nothing" };

        private readonly ComboBox cmbActionForIncoming;
        private readonly ComboBox cmbActionForOutgoing;
        private readonly NumericUpDown numDelayForRequestDialog;
        private readonly ComboBox cmbSelectedButton;
        private readonly DataGridView gridRules;
        private LocalSettings _settings;
        /// <summary>
        /// Working copy of the contacts' rules with texts in its rule columns; null while InitState
        /// loads, which also mutes ControlsChanged.
        /// </summary>
        private DataTable _rules;
        /// <summary>
        /// Set by any edit, add or removal in the grid; SaveRules writes only when it is true.
        /// </summary>
        private bool _rulesChanged;
        /// <summary>
        /// The values as loaded, compared by IsChanged with the live settings.
        /// </summary>
        private RuleForRecording _firstIncoming;
        private RuleForRecording _firstOutgoing;
        private int _firstDelay;
        private int _firstButton;

        public OptionsRecordingRule()
        {
            var actions = new GroupBox { Text = "When a call starts", Location = new Point(3, 3), Size = new Size(550, 120), Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            cmbActionForIncoming = AddCombo(actions, "Incoming call:", 24, ActionTexts);
            cmbActionForOutgoing = AddCombo(actions, "Outgoing call:", 54, ActionTexts);
            actions.Controls.Add(new Label { Text = "Ask for (seconds):", Location = new Point(12, 89), AutoSize = true });
            numDelayForRequestDialog = new NumericUpDown { Minimum = 1, Maximum = 300, Location = new Point(130, 86), Width = 60 };
            actions.Controls.Add(numDelayForRequestDialog);
            actions.Controls.Add(new Label { Text = "then:", Location = new Point(200, 89), AutoSize = true });
            cmbSelectedButton = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(240, 85), Width = 200 };
            cmbSelectedButton.Items.AddRange(AnswerTexts);
            actions.Controls.Add(cmbSelectedButton);

            var contacts = new GroupBox { Text = "Contacts with their own rule", Location = new Point(3, 130), Size = new Size(550, 300), Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            gridRules = new DataGridView
            {
                Location = new Point(12, 22), Size = new Size(526, 230), AutoGenerateColumns = false, AllowUserToAddRows = false,
                RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, Name = "gridRules",
                Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom
            };
            gridRules.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Contact", DataPropertyName = "FullName", ReadOnly = true, Width = 170 });
            gridRules.Columns.Add(RuleColumn("Incoming calls", "RuleForIncoming"));
            gridRules.Columns.Add(RuleColumn("Outgoing calls", "RuleForOutgoing"));
            gridRules.CellValueChanged += (s, e) => _rulesChanged = true;
            // A combo cell's choice is committed at once, so CellValueChanged fires without the
            // user leaving the cell.
            gridRules.CurrentCellDirtyStateChanged += (s, e) => { if (gridRules.IsCurrentCellDirty) gridRules.CommitEdit(DataGridViewDataErrorContexts.Commit); };
            // A cell value missing from its combo's items raises DataError; it is swallowed so the
            // grid shows no error dialog.
            gridRules.DataError += (s, e) => e.ThrowException = false;
            var add = new Button { Text = "Add...", Location = new Point(12, 260), Name = "btnAddContact" };
            var remove = new Button { Text = "Remove", Location = new Point(97, 260) };
            add.Click += BtnAddClick;
            remove.Click += BtnRemoveClick;
            contacts.Controls.AddRange(new Control[] { gridRules, add, remove });
            Controls.Add(actions);
            Controls.Add(contacts);
            cmbActionForIncoming.SelectedIndexChanged += ControlsChanged;
            cmbActionForOutgoing.SelectedIndexChanged += ControlsChanged;
            numDelayForRequestDialog.ValueChanged += ControlsChanged;
            cmbSelectedButton.SelectedIndexChanged += ControlsChanged;
        }

        private static ComboBox AddCombo(Control parent, string label, int top, string[] items)
        {
            parent.Controls.Add(new Label { Text = label, Location = new Point(12, top + 3), AutoSize = true });
            var combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(130, top), Width = 310 };
            combo.Items.AddRange(items);
            parent.Controls.Add(combo);
            return combo;
        }

        /// <summary>
        /// Shown for a contact who follows the general rule; it maps to
        /// RuleForRecording.UseDefault.
        /// </summary>
        private static readonly string UseDefaultText = "As for everybody";

        private static DataGridViewComboBoxColumn RuleColumn(string header, string property)
        {
            var column = new DataGridViewComboBoxColumn { HeaderText = header, DataPropertyName = property, Width = 170 };
            // The column's first item is the default text, followed by the actions in their enum
            // order.
            column.Items.Add(UseDefaultText);
            column.Items.AddRange(ActionTexts);
            return column;
        }

        /// <summary>
        /// Any value outside ActionTexts, such as UseDefault, is shown as "As for everybody".
        /// </summary>
        private static string TextOf(RuleForRecording rule) => (int)rule >= 0 && (int)rule < ActionTexts.Length ? ActionTexts[(int)rule] : UseDefaultText;

        /// <summary>
        /// A known action text gives its index; the default text, null or DBNull gives UseDefault's
        /// value.
        /// </summary>
        private static int RuleOf(object text) => text is string value && Array.IndexOf(ActionTexts, value) >= 0 ? Array.IndexOf(ActionTexts, value) : (int)RuleForRecording.UseDefault;

        public LocalSettings Settings
        {
            get { return _settings; }
            set { if (_settings != value) { _settings = value; InitState(); } }
        }

        public bool IsChanged
        {
            get
            {
                if (_settings == null) return false;
                return _rulesChanged || _firstIncoming != _settings.ActionForIncomingCall || _firstOutgoing != _settings.ActionForOutgoingCall
                       || _firstDelay != _settings.DelayForRequestDialog || _firstButton != _settings.SelectedButtonForActionDialog;
            }
            // Setting false after Apply writes the contacts' rules into the history and makes the
            // settings the new baseline.
            set { if (IsChanged != value && !value) { SaveRules(); InitState(); } }
        }

        /// <summary>
        /// Copies the controls into the settings at once; SelectedIndex is -1 with no choice, which
        /// is stored as 0.
        /// </summary>
        private void ControlsChanged(object sender, EventArgs e)
        {
            if (_settings == null || _rules == null) return;
            _settings.ActionForIncomingCall = (RuleForRecording)Math.Max(0, cmbActionForIncoming.SelectedIndex);
            _settings.ActionForOutgoingCall = (RuleForRecording)Math.Max(0, cmbActionForOutgoing.SelectedIndex);
            _settings.DelayForRequestDialog = (int)numDelayForRequestDialog.Value;
            _settings.SelectedButtonForActionDialog = Math.Max(0, cmbSelectedButton.SelectedIndex);
        }

        /// <summary>
        /// Loads the controls and the rule table from the settings and the history and makes them
        /// the new baseline.
        /// </summary>
        private void InitState()
        {
            if (_settings == null) return;
            // Clearing the table first makes the SelectedIndex and Value changes below skip
            // ControlsChanged, so loading writes nothing back.
            _rules = null;
            // The baselines are assigned inside the calls, so each is stored before its control
            // changes.
            cmbActionForIncoming.SelectedIndex = Index(_firstIncoming = _settings.ActionForIncomingCall);
            cmbActionForOutgoing.SelectedIndex = Index(_firstOutgoing = _settings.ActionForOutgoingCall);
            // NumericUpDown throws when Value lies outside its range, so the stored delay is
            // clamped to 1–300; a stored 0 shows as 1.
            numDelayForRequestDialog.Value = Math.Max(1, Math.Min(300, _firstDelay = _settings.DelayForRequestDialog));
            // Clamped to the three answers: a stored 5 selects index 2.
            cmbSelectedButton.SelectedIndex = Math.Max(0, Math.Min(2, _firstButton = _settings.SelectedButtonForActionDialog));
            // The grid edits the rules as texts; they are written back as numbers on Apply.
            _rules = new DataTable("RecordingRules");
            _rules.Columns.Add("ContactId");
            _rules.Columns.Add("FullName");
            _rules.Columns.Add("RuleForIncoming");
            _rules.Columns.Add("RuleForOutgoing");
            foreach (var rule in HistoryDataSet.GetInstance().RecordingRules)
                _rules.Rows.Add(rule.ContactId, rule.FullName, TextOf(rule.RuleForIncoming), TextOf(rule.RuleForOutgoing));
            gridRules.DataSource = _rules;
            _rulesChanged = false;
        }

        /// <summary>
        /// Out-of-range rules fall back to index 3, "Do nothing".
        /// </summary>
        private static int Index(RuleForRecording rule) => (int)rule >= 0 && (int)rule < ActionTexts.Length ? (int)rule : 3;

        private void SaveRules()
        {
            // Pushes an edit still open in the grid into the table, so it is counted before the
            // check below.
            gridRules.EndEdit();
            if (_rules != null) BindingContext[_rules].EndCurrentEdit();
            if (!_rulesChanged) return;
            var history = HistoryDataSet.GetInstance();
            // The whole rule set is replaced by the grid's rows rather than merged with the
            // existing rows.
            history.RecordingRules.Clear();
            foreach (DataRow row in _rules.Rows)
            {
                // A deleted row throws on field access, so it is skipped.
                if (row.RowState == DataRowState.Deleted) continue;
                var rule = history.RecordingRules.NewRecordingRulesRow();
                rule.ContactId = (string)row["ContactId"];
                rule.FullName = (string)row["FullName"];
                // A text is mapped back to its enum value; the default text gives UseDefault.
                rule.RuleForIncoming = (RuleForRecording)RuleOf(row["RuleForIncoming"]);
                rule.RuleForOutgoing = (RuleForRecording)RuleOf(row["RuleForOutgoing"]);
                history.RecordingRules.AddRecordingRulesRow(rule);
            }
            // Changes are accepted before saving so the stored rules hold no pending states.
            history.AcceptChanges();
            history.SaveToDisk();
        }

        private void BtnAddClick(object sender, EventArgs e)
        {
            using (var browser = new SkypeContactsBrowserForm())
            {
                // A cancelled browser or one with no selection leaves the table as it was.
                if (browser.ShowDialog(this) != DialogResult.OK || browser.SelectedRows == null) return;
                foreach (var contact in browser.SelectedRows)
                {
                    string id = HistoryDataSet.ExtractContactId(contact.Identity);
                    // A contact whose ID already has a live row is skipped, so each contact
                    // appears only once.
                    if (_rules.Rows.Cast<DataRow>().Any(r => r.RowState != DataRowState.Deleted && (string)r["ContactId"] == id)) continue;
                    var row = _rules.NewRow();
                    row["ContactId"] = id;
                    row["FullName"] = contact.FullName;
                    // New contacts start with the RecordEverything rule for both directions.
                    row["RuleForIncoming"] = TextOf(RuleForRecording.RecordEverything);
                    row["RuleForOutgoing"] = TextOf(RuleForRecording.RecordEverything);
                    _rules.Rows.Add(row);
                    _rulesChanged = true;
                }
            }
        }

        /// <summary>
        /// Deletes the data rows behind every selected grid row; unbound rows are ignored.
        /// </summary>
        private void BtnRemoveClick(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in gridRules.SelectedRows)
                if (row.DataBoundItem is DataRowView view)
                {
                    view.Row.Delete();
                    _rulesChanged = true;
                }
        }
    }
}
