/*
 * Builds a modeless options window with a list of page names on the left and one settings page per
 * name on the right, shown one at a time as the list selection changes. The constructor creates
 * each page, registers it under its name in a dictionary, docks it hidden inside the main panel,
 * and points it at one shared LocalSettings object. A timer polls every page's IsChanged flag to
 * enable Apply. Apply and Ok save the shared settings and clear those flags. Callers reach the
 * form only through the static ShowOptionsForm methods, which keep a single instance alive until
 * it is disposed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SkypeRecorder.Core;
using SkypeRecorder.UI;

namespace SkypeRecorder
{
    /// <summary>
    /// The second version of "Options".
    /// The form is not inherited from Form1.
    /// </summary>
    public class OptionsForm2 : Form
    {
        /// <summary>
        /// Each key is both the text shown in the list and the dictionary key for its page, so list
        /// selection and page lookup match by string equality; callers can pass these keys to
        /// ShowOptionsForm(string).
        /// </summary>
        public const string GeneralKey = "General";
        public const string FilesAndFoldersKey = "Files and Folders";
        public const string AudioKey = "Audio Device";
        public const string SoundKey = "Sound Processing";
        public const string VideoSkypeKey = "Video for call & meeting";
        public const string VideoScreenKey = "Video for Screencast";
        public const string RecordingRuleKey = "Recording Rule";
        public const string TranscriptionKey = "Transcription Service";
        public const string SpRecordKey = "SpRecord";
        public const string SupportedApplications = "Supported Applications";
        /// <summary>
        /// Holds every created page; Apply, TimerTick and the selection handler all cast each value
        /// to IUiSettingsPart, so every page added here must implement it.
        /// </summary>
        private readonly Dictionary<string, Control> _controlsDictionary = new Dictionary<string, Control>();
        /// <summary>
        /// Reused across calls to ShowOptionsForm while it is not disposed.
        /// </summary>
        private static OptionsForm2 _instance;
        /// <summary>
        /// One instance shared by all pages, so edits on any page land in the same object that
        /// Apply saves.
        /// </summary>
        private readonly LocalSettings _settings = new LocalSettings();

        private IContainer components;
        private GroupBox groupBox1;
        private Button btnApply;
        private Button btnCancel;
        private Button btnOk;
        private Panel panelMain;
        private ListBox listOptions;
        private Timer _timer;
        private Panel panel1;

        /// <summary>
        /// Constructor.
        /// </summary>
        protected OptionsForm2()
        {
            InitializeComponent();
            // Removes the placeholder items the designer code adds, some of which have no page, so
            // the list holds only keys present in the dictionary.
            listOptions.Items.Clear();

            //create and add views:
            //general...
            listOptions.Items.Add(GeneralKey);
            // The General page can ask to jump to the Recording Rule page through this event.
            var control = new OptionsGeneral1();
            control.GoToRecordingRule += GeneralOptGoToRecordingRule;
            // Dictionary.Add throws on a duplicate key, so each key may be registered only once.
            _controlsDictionary.Add(GeneralKey, control);
            panelMain.Controls.Add(_controlsDictionary[GeneralKey]);
            _controlsDictionary[GeneralKey].Visible = false;
            _controlsDictionary[GeneralKey].Dock = DockStyle.Fill;

            //files and folders...
            listOptions.Items.Add(FilesAndFoldersKey);
            _controlsDictionary.Add(FilesAndFoldersKey, new OptionsFilesAndFolders());
            panelMain.Controls.Add(_controlsDictionary[FilesAndFoldersKey]);
            _controlsDictionary[FilesAndFoldersKey].Visible = false;
            _controlsDictionary[FilesAndFoldersKey].Dock = DockStyle.Fill;

            //audio device...
            listOptions.Items.Add(AudioKey);
            _controlsDictionary.Add(AudioKey, new OptionsAudio());
            panelMain.Controls.Add(_controlsDictionary[AudioKey]);
            _controlsDictionary[AudioKey].Visible = false;
            _controlsDictionary[AudioKey].Dock = DockStyle.Fill;

            //sound processing...
            listOptions.Items.Add(SoundKey);
            _controlsDictionary.Add(SoundKey, new OptionsSoundProcessing());
            panelMain.Controls.Add(_controlsDictionary[SoundKey]);
            _controlsDictionary[SoundKey].Visible = false;
            _controlsDictionary[SoundKey].Dock = DockStyle.Fill;

            //video...
            listOptions.Items.Add(VideoSkypeKey);
            _controlsDictionary.Add(VideoSkypeKey, new OptionsVideoSkype1());
            panelMain.Controls.Add(_controlsDictionary[VideoSkypeKey]);
            _controlsDictionary[VideoSkypeKey].Visible = false;
            _controlsDictionary[VideoSkypeKey].Dock = DockStyle.Fill;

            listOptions.Items.Add(VideoScreenKey);
            _controlsDictionary.Add(VideoScreenKey, new OptionsVideoScreencast1());
            panelMain.Controls.Add(_controlsDictionary[VideoScreenKey]);
            _controlsDictionary[VideoScreenKey].Visible = false;
            _controlsDictionary[VideoScreenKey].Dock = DockStyle.Fill;

            //Recording rule...
            listOptions.Items.Add(RecordingRuleKey);
            _controlsDictionary.Add(RecordingRuleKey, new OptionsRecordingRule());
            panelMain.Controls.Add(_controlsDictionary[RecordingRuleKey]);
            _controlsDictionary[RecordingRuleKey].Visible = false;
            _controlsDictionary[RecordingRuleKey].Dock = DockStyle.Fill;

            //Application list...
            listOptions.Items.Add(SupportedApplications);
            _controlsDictionary.Add(SupportedApplications, new OptionsApplications());
            panelMain.Controls.Add(_controlsDictionary[SupportedApplications]);
            _controlsDictionary[SupportedApplications].Visible = false;
            _controlsDictionary[SupportedApplications].Dock = DockStyle.Fill;

            //init changes state...
            ((IUiSettingsPart)_controlsDictionary[GeneralKey]).Settings = _settings;
            ((IUiSettingsPart)_controlsDictionary[GeneralKey]).IsChanged = false;

            ((IUiSettingsPart)_controlsDictionary[FilesAndFoldersKey]).Settings = _settings;
            ((IUiSettingsPart)_controlsDictionary[FilesAndFoldersKey]).IsChanged = false;

            ((IUiSettingsPart)_controlsDictionary[AudioKey]).Settings = _settings;
            ((IUiSettingsPart)_controlsDictionary[AudioKey]).IsChanged = false;

            ((IUiSettingsPart)_controlsDictionary[SoundKey]).Settings = _settings;
            ((IUiSettingsPart)_controlsDictionary[SoundKey]).IsChanged = false;

            ((IUiSettingsPart)_controlsDictionary[VideoSkypeKey]).Settings = _settings;
            ((IUiSettingsPart)_controlsDictionary[VideoSkypeKey]).IsChanged = false;

            ((IUiSettingsPart)_controlsDictionary[VideoScreenKey]).Settings = _settings;
            ((IUiSettingsPart)_controlsDictionary[VideoScreenKey]).IsChanged = false;

            ((IUiSettingsPart)_controlsDictionary[RecordingRuleKey]).Settings = _settings;
            ((IUiSettingsPart)_controlsDictionary[RecordingRuleKey]).IsChanged = false;

            ((IUiSettingsPart)_controlsDictionary[SupportedApplications]).Settings = _settings;
            ((IUiSettingsPart)_controlsDictionary[SupportedApplications]).IsChanged = false;

            // Optional pages are decided once, when the form is constructed; a flag changed later
            // shows up only after the form is disposed and ShowOptionsForm creates a new one.
            if (LocalSettings.Default.IsTranscriptionEnabled)
            {
                listOptions.Items.Add(TranscriptionKey);
                _controlsDictionary.Add(TranscriptionKey, new OptionTranslation());
                panelMain.Controls.Add(_controlsDictionary[TranscriptionKey]);
                _controlsDictionary[TranscriptionKey].Visible = false;
                _controlsDictionary[TranscriptionKey].Dock = DockStyle.Fill;

                ((IUiSettingsPart)_controlsDictionary[TranscriptionKey]).Settings = _settings;
                ((IUiSettingsPart)_controlsDictionary[TranscriptionKey]).IsChanged = false;
            }

            if (LocalSettings.IsSpRecordEnabled)
            {
                listOptions.Items.Add(SpRecordKey);
                _controlsDictionary.Add(SpRecordKey, new OptionsSpRecord());
                panelMain.Controls.Add(_controlsDictionary[SpRecordKey]);
                _controlsDictionary[SpRecordKey].Visible = false;
                _controlsDictionary[SpRecordKey].Dock = DockStyle.Fill;

                ((IUiSettingsPart)_controlsDictionary[SpRecordKey]).Settings = _settings;
                ((IUiSettingsPart)_controlsDictionary[SpRecordKey]).IsChanged = false;
            }

            // Subscribing before setting the index matters: the change from -1 to 0 raises the
            // event, which shows the General page; in the reverse order every page would stay
            // hidden.
            listOptions.SelectedIndexChanged += ListOptionsSelectedIndexChanged;
            listOptions.SelectedIndex = 0;
        }

        private void GeneralOptGoToRecordingRule(object sender, EventArgs e)
        {
            ActivateOptionTab(RecordingRuleKey);
        }

        /// <summary>
        /// Searches the list for an item equal to the key and selects it, which raises
        /// SelectedIndexChanged and swaps the visible page; a key not in the list, such as an
        /// optional page that was not added, leaves the selection as it was.
        /// </summary>
        private void ActivateOptionTab(string opKey)
        {
            for (var i = 0; i < listOptions.Items.Count; i++)
            {
                var item = listOptions.Items[i] as string;
                if (!string.IsNullOrEmpty(item) && item == opKey)
                {
                    listOptions.SelectedIndex = i;
                    return;
                }
            }
        }

        private void ListOptionsSelectedIndexChanged(object sender, EventArgs e)
        {
            // With no selection this is null, no key matches, and every page is hidden.
            var selected = listOptions.SelectedItem as string;
            // Hides every non-matching page rather than only the previous one, so exactly one page
            // is visible after each change.
            foreach (var kvp in _controlsDictionary)
            {
                if (kvp.Key == selected)
                {
                    kvp.Value.Show();
                }
                else
                {
                    kvp.Value.Hide();
                }
            }
        }

        public static void ShowOptionsForm()
        {
            // Closing a form opened with Show disposes it, so a closed window is replaced by a new
            // instance with fresh settings and unchanged flags.
            if (_instance == null || _instance.IsDisposed)
            {
                _instance = new OptionsForm2();
            }

            _instance.Show();

            // Switching TopMost on and back off brings the window to the front, then restores the
            // earlier TopMost value.
            var top = _instance.TopMost;
            _instance.TopMost = true;
            _instance.TopMost = top;
        }

        /// <summary>
        /// For example ShowOptionsForm(RecordingRuleKey) opens or reuses the window, then selects
        /// the Recording Rule page.
        /// </summary>
        public static void ShowOptionsForm(string activateTab)
        {
            ShowOptionsForm();
            _instance.ActivateOptionTab(activateTab);
        }

        private void Apply()
        {
            // Saves the shared object first, then reloads LocalSettings.Default, so the reload
            // runs after the write.
            _settings.Save();
            LocalSettings.Default.Reload();

            // Clearing every flag lets the next timer tick disable Apply until a page reports a
            // new change.
            foreach (var kvp in _controlsDictionary)
            {
                ((IUiSettingsPart)kvp.Value).IsChanged = false;
            }
        }

        private void BtnOkClick(object sender, EventArgs e)
        {
            // Saves before closing; Cancel skips this, so unsaved edits are discarded with the
            // disposed instance.
            Apply();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void BtnCancelClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void BtnApplyClick(object sender, EventArgs e)
        {
            Apply();
        }

        /// <summary>
        /// Timer tick...
        /// </summary>
        private void TimerTick(object sender, EventArgs e)
        {
            // Apply is enabled if at least one page reports a change; the loop stops at the first
            // such page.
            var changed = false;

            foreach (var kvp in _controlsDictionary)
            {
                if (((IUiSettingsPart)kvp.Value).IsChanged)
                {
                    changed = true;
                    break;
                }
            }

            btnApply.Enabled = changed;
        }

        /// <summary>
        /// Disposing components also disposes the timer, which was created inside that container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Controls are added as panelMain, panel1, groupBox1; Windows Forms docks the last-added
        /// first, so the button bar takes the bottom, the list panel the left, and panelMain fills
        /// the rest. The timer starts enabled here, so polling runs from construction. Enter
        /// triggers Ok and Escape triggers Cancel through AcceptButton and CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(OptionsForm2));
            groupBox1 = new GroupBox();
            btnApply = new Button();
            btnCancel = new Button();
            btnOk = new Button();
            listOptions = new ListBox();
            panelMain = new Panel();
            _timer = new Timer(components);
            panel1 = new Panel();
            groupBox1.SuspendLayout();
            panel1.SuspendLayout();
            SuspendLayout();

            //groupBox1
            groupBox1.Controls.Add(btnApply);
            groupBox1.Controls.Add(btnCancel);
            groupBox1.Controls.Add(btnOk);
            groupBox1.Dock = DockStyle.Bottom;
            groupBox1.Location = new Point(10, 506);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(725, 50);
            groupBox1.TabIndex = 1;
            groupBox1.TabStop = false;

            //btnApply
            btnApply.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnApply.FlatStyle = FlatStyle.Flat;
            btnApply.Location = new Point(640, 16);
            btnApply.Name = "btnApply";
            btnApply.Size = new Size(75, 23);
            btnApply.TabIndex = 2;
            btnApply.Text = "Apply";
            btnApply.UseVisualStyleBackColor = true;
            btnApply.Click += BtnApplyClick;

            //btnCancel
            btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.FlatStyle = FlatStyle.Flat;
            btnCancel.Location = new Point(559, 16);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 1;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += BtnCancelClick;

            //btnOk
            btnOk.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnOk.FlatStyle = FlatStyle.Flat;
            btnOk.Location = new Point(478, 16);
            btnOk.Name = "btnOk";
            btnOk.Size = new Size(75, 23);
            btnOk.TabIndex = 0;
            btnOk.Text = "Ok";
            btnOk.UseVisualStyleBackColor = true;
            btnOk.Click += BtnOkClick;

            //listOptions
            listOptions.BorderStyle = BorderStyle.None;
            listOptions.Dock = DockStyle.Fill;
            listOptions.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 204);
            listOptions.FormattingEnabled = true;
            listOptions.ItemHeight = 15;
            listOptions.Items.AddRange(new object[] { GeneralKey, "Audio Settings", "Video Settings", RecordingRuleKey });
            listOptions.Location = new Point(0, 7);
            listOptions.Name = "listOptions";
            listOptions.Size = new Size(144, 491);
            listOptions.TabIndex = 0;

            //panelMain
            panelMain.Dock = DockStyle.Fill;
            panelMain.Location = new Point(156, 6);
            panelMain.Name = "panelMain";
            panelMain.Padding = new Padding(10, 0, 0, 0);
            panelMain.Size = new Size(579, 500);
            panelMain.TabIndex = 3;

            //_timer
            _timer.Enabled = true;
            _timer.Tick += TimerTick;

            //panel1
            panel1.BorderStyle = BorderStyle.FixedSingle;
            panel1.Controls.Add(listOptions);
            panel1.Dock = DockStyle.Left;
            panel1.Location = new Point(10, 6);
            panel1.Name = "panel1";
            panel1.Padding = new Padding(0, 7, 0, 0);
            panel1.Size = new Size(146, 500);
            panel1.TabIndex = 4;

            //OptionsForm2
            AcceptButton = btnOk;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            CancelButton = btnCancel;
            ClientSize = new Size(745, 566);
            Controls.Add(panelMain);
            Controls.Add(panel1);
            Controls.Add(groupBox1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "OptionsForm2";
            Padding = new Padding(10, 6, 10, 10);
            ShowIcon = false;
            ShowInTaskbar = false;
            SizeGripStyle = SizeGripStyle.Show;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Calrinix Call Recorder for Skype & Teams - Options";
            groupBox1.ResumeLayout(false);
            panel1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
