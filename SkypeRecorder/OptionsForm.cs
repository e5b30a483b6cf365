/*
 * Shows one reusable options window that loads the saved settings into its controls, lets the user
 * edit them, and saves them on Apply or Ok. The constructor copies each setting into a control and
 * into a matching `_first...` snapshot field. Checkbox and trackbar handlers write straight into
 * the form's own `_settings` object. Audio device choices are instead polled by `mainTimer`, which
 * copies them into `_settings` and enables Apply whenever `HasChanges` finds a difference from the
 * snapshot. `Apply` saves `_settings`, reloads `LocalSettings.Default` and refreshes the snapshot,
 * so Apply is disabled again on the next tick.
 */
#region using

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SkypeRecorder.Core;
using SkypeRecorder.Core.Models;
using SkypeRecorder.UI;

#endregion

namespace SkypeRecorder
{
    public class OptionsForm : Form
    {
        #region Vars

        /// <summary>
        /// Edits collect in this separate settings object and reach storage only when `Apply` calls
        /// `Save`.
        /// </summary>
        private readonly LocalSettings _settings = new LocalSettings();

        private readonly RecordingModel _recordingModel = RecordingModel.GetRecordingModel();

        /// <summary>
        /// The `_first...` fields hold each value as it was at load or at the last `Apply`;
        /// `HasChanges` compares against them to decide whether Apply is enabled.
        /// </summary>
        private bool _firstStartAppAutomatically;

        private string _firstSpeakerDeviceId;

        private string _firstMicDeviceId;

        private bool _firstCanDisconnectOneDevice;

        private bool _firstSyncDeviceWithSkype;

        private int _firstMp3QualityLevel;

        private bool _firstRecordingSkypeAutomatically;

        private bool _firstShowTooltips;

        private string _firstMp3Folder;

        private bool _firstCheckForUpgrade;

        /// <summary>
        /// The single form reused by `ShowOptionsForm`; it is replaced once the previous one has
        /// been closed and disposed.
        /// </summary>
        private static OptionsForm _instance;

        private bool _timerFlag;

        #endregion

        #region Ctor & Dtor

        /// <summary>
        /// `InitializeComponent` must run first so the controls exist. Each assignment below can
        /// raise that control's change handler, which writes the same value back to `_settings`.
        /// The trackbar accepts only 1 to 3, and `TrackBar.Value` throws
        /// `ArgumentOutOfRangeException` outside that range. If the stored level equals the
        /// designer value of 2, `ValueChanged` does not fire, and the labels keep their designer
        /// text, which already describes level 2.
        /// </summary>
        protected OptionsForm()
        {
            InitializeComponent();

            chbStartAutomatically.Checked = _firstStartAppAutomatically = _settings.Autostart;
            audioDevicesOptions.SpeakerDeviceId = _firstSpeakerDeviceId = _settings.SpeakerDeviceId;
            audioDevicesOptions.MicDeviceId = _firstMicDeviceId = _settings.MicDeviceId;
            audioDevicesOptions.CanDisconnectOneDevice = _firstCanDisconnectOneDevice = _settings.CanDisconnectOneDevice;
            audioDevicesOptions.SyncDeviceWithSkype = _firstSyncDeviceWithSkype = _settings.SyncDeviceWithSkype;
            trackBarMp3Level.Value = _firstMp3QualityLevel = _settings.Mp3QualityLevel;
            chbRecordingSkypeAutomatically.Checked = _firstRecordingSkypeAutomatically = _settings.RecordingSkypeAutomatically;
            chbShowTooltips.Checked = _firstShowTooltips = _settings.ShowTooltips;
            txtMp3Folder.Text = _firstMp3Folder = _settings.Mp3Folder;
            chbCheckUpdate.Checked = _firstCheckForUpgrade = _settings.CheckForUpgrade;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// The form is shown modeless, and closing a modeless form disposes it, so the next call
        /// builds a fresh form. Setting `TopMost` to true and then back to its old value brings an
        /// already open window to the front without leaving it always on top.
        /// </summary>
        public static void ShowOptionsForm()
        {
            if (_instance == null || _instance.IsDisposed)
            {
                _instance = new OptionsForm();
            }

            _instance.Show();

            // Tweak with always on top option
            var topMost = _instance.TopMost;

            _instance.TopMost = true;

            _instance.TopMost = topMost;
        }

        #endregion
 
        #region Event Handlers

        /// <summary>
        /// `Apply` runs before `Close`, so the values are saved while the form still exists.
        /// </summary>
        private void BtnOkClick(object sender, EventArgs e)
        {
            Apply();

            DialogResult = DialogResult.OK;
            
            Close();
        }

        /// <summary>
        /// Nothing is saved here. The next `ShowOptionsForm` call builds a new form with a new
        /// `LocalSettings` object, so unsaved edits are not carried over.
        /// </summary>
        private void BtnCancelClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            
            Close();
        }

        private void BtnApplyClick(object sender, EventArgs e)
        {
            Apply();
        }

        private void ChbStartAutomaticallyCheckedChanged(object sender, EventArgs e)
        {
            _settings.Autostart = chbStartAutomatically.Checked;
        }

        private void ChbRecordingSkypeAutomaticallyCheckedChanged(object sender, EventArgs e)
        {
            _settings.RecordingSkypeAutomatically = chbRecordingSkypeAutomatically.Checked;
        }

        private void ChbShowTooltipsCheckedChanged(object sender, EventArgs e)
        {
            _settings.ShowTooltips = chbShowTooltips.Checked;
        }

        private void ChbCheckUpdateCheckedChanged(object sender, EventArgs e)
        {
            _settings.CheckForUpgrade = chbCheckUpdate.Checked;
        }

        /// <summary>
        /// The level is stored first and then drives the labels. For example, sliding to 3 stores 3
        /// and shows "HIGH (128Kb/s, 44.1kHz)" with about 30Mb per hour.
        /// </summary>
        private void TrackBarMp3LevelValueChanged(object sender, EventArgs e)
        {
            _settings.Mp3QualityLevel = trackBarMp3Level.Value;

            if(_settings.Mp3QualityLevel == 1)
            {
                lbMp3Level.Text = @"LOW (40Kb/s, 44.1kHz)";
                lbMp3LevelComment.Text = @"The call duration one hour ~ 10Mb";
            }
            else if (_settings.Mp3QualityLevel == 2)
            {
                lbMp3Level.Text = @"MIDDLE (56Kb/s, 44.1kHz)";
                lbMp3LevelComment.Text = @"The call duration one hour ~ 20Mb";
            }
            else if (_settings.Mp3QualityLevel == 3)
            {
                lbMp3Level.Text = @"HIGH (128Kb/s, 44.1kHz)";
                lbMp3LevelComment.Text = @"The call duration one hour ~ 30Mb";
            }
            else if (_settings.Mp3QualityLevel == 4)
            {
                lbMp3Level.Text = @"HIGH (256Kb/s, 44.1kHz)";
                lbMp3LevelComment.Text = @"The call duration one hour ~ 50Mb";
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The device check runs before `Save`, because after `Save` and `Reload` the form's ids
        /// would match `LocalSettings.Default`. It warns only while the recording state is `Paused`
        /// or `Recording` and a device id differs. Refreshing the snapshot afterwards makes
        /// `HasChanges` false, so Apply is disabled on the next tick.
        /// </summary>
        private void Apply()
        {
            if (_recordingModel.RecordingState == RecordingState.Paused || _recordingModel.RecordingState == RecordingState.Recording)
            {
                if (_settings.SpeakerDeviceId != LocalSettings.Default.SpeakerDeviceId || _settings.MicDeviceId != LocalSettings.Default.MicDeviceId)
                {
                    MessageBox.Show(@"New audio devices will be used after the current record is completed.",
                            @"Calrinix Call Recorder - Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                }
            }

            _settings.Save();
            LocalSettings.Default.Reload();

            _firstStartAppAutomatically = _settings.Autostart;
            _firstSpeakerDeviceId = _settings.SpeakerDeviceId;
            _firstMicDeviceId = _settings.MicDeviceId;
            _firstCanDisconnectOneDevice = _settings.CanDisconnectOneDevice;
            _firstSyncDeviceWithSkype = _settings.SyncDeviceWithSkype;
            _firstMp3QualityLevel = _settings.Mp3QualityLevel;
            _firstRecordingSkypeAutomatically = _settings.RecordingSkypeAutomatically;
            _firstShowTooltips = _settings.ShowTooltips;
            _firstMp3Folder = _settings.Mp3Folder;
            _firstCheckForUpgrade = _settings.CheckForUpgrade;
        }

        /// <summary>
        /// Device fields are compared against the control itself, because the timer copies them
        /// into `_settings` only as it ticks. The other fields are compared against `_settings`,
        /// which their handlers keep in step with the controls. String ids compare by value, and
        /// two nulls count as equal.
        /// </summary>
        private bool HasChanges()
        {
            return
                (
                    _firstStartAppAutomatically != _settings.Autostart ||
                    _firstSpeakerDeviceId != audioDevicesOptions.SpeakerDeviceId ||
                    _firstMicDeviceId != audioDevicesOptions.MicDeviceId ||
                    _firstCanDisconnectOneDevice != audioDevicesOptions.CanDisconnectOneDevice ||
                    _firstSyncDeviceWithSkype != audioDevicesOptions.SyncDeviceWithSkype ||
                    _firstMp3QualityLevel != _settings.Mp3QualityLevel ||
                    _firstRecordingSkypeAutomatically != _settings.RecordingSkypeAutomatically ||
                    _firstShowTooltips != _settings.ShowTooltips ||
                    _firstMp3Folder != _settings.Mp3Folder ||
                    _firstCheckForUpgrade != _settings.CheckForUpgrade
                 );
        }

        #endregion

        /// <summary>
        /// The device control raises no change events here, so this tick polls it, at the default
        /// interval of 100 ms. In the designer the timer is stopped so no settings are touched.
        /// </summary>
        private void MainTimerTick(object sender, EventArgs e)
        {
            if (DesignMode)
            {
                mainTimer.Stop();

                return;
            }

            if (_timerFlag)
            {
                return;
            }

            try
            {
                // Each value is copied only when it differs, so unchanged settings are not
                // rewritten on every tick.
                if(audioDevicesOptions.SpeakerDeviceId != _settings.SpeakerDeviceId)
                {
                    _settings.SpeakerDeviceId = audioDevicesOptions.SpeakerDeviceId;
                }

                if (audioDevicesOptions.MicDeviceId != _settings.MicDeviceId)
                {
                    _settings.MicDeviceId = audioDevicesOptions.MicDeviceId;
                }

                if (audioDevicesOptions.CanDisconnectOneDevice != _settings.CanDisconnectOneDevice)
                {
                    _settings.CanDisconnectOneDevice = audioDevicesOptions.CanDisconnectOneDevice;
                }

                if (audioDevicesOptions.SyncDeviceWithSkype != _settings.SyncDeviceWithSkype)
                {
                    _settings.SyncDeviceWithSkype = audioDevicesOptions.SyncDeviceWithSkype;
                }

                btnApply.Enabled = HasChanges();
            }
            finally
            {
                _timerFlag = false;
            }
        }

        /// <summary>
        /// The dialog opens at the folder currently typed in the text box.
        /// </summary>
        private void BtnSelectFolderClick(object sender, EventArgs e)
        {
            var fbd = new FolderBrowserDialog(); //creates a new instance of the FolderBrowserDialog class named fbd
            fbd.SelectedPath = txtMp3Folder.Text;
            if (fbd.ShowDialog() == DialogResult.OK)
            {
                txtMp3Folder.Text = fbd.SelectedPath; //if they didn't cancel the dialog box it sets your sting
                // Validation runs here directly because `Validating` fires only when focus leaves
                // the text box.
                ValidateMp3SavingFolder();
            }
        }

        private void TxtMp3FolderValidating(object sender, CancelEventArgs e)
        {
            ValidateMp3SavingFolder();
        }

        /// <summary>
        /// The text is stored and then read back. If the `Mp3Folder` setter keeps a different
        /// value, the text box is updated to show what was actually stored.
        /// </summary>
        private void ValidateMp3SavingFolder()
        {
            _settings.Mp3Folder = txtMp3Folder.Text;

            if(_settings.Mp3Folder != txtMp3Folder.Text)
            {
                txtMp3Folder.Text = _settings.Mp3Folder;
            }
        }

        #region Windows Form Designer generated code

        private IContainer components;
        private GroupBox groupBox1;
        private Button btnApply;
        private Button btnCancel;
        private Button btnOk;
        private AudioDevicesOptions audioDevicesOptions;
        private GroupBox groupBox2;
        private CheckBox chbShowTooltips;
        private CheckBox chbRecordingSkypeAutomatically;
        private CheckBox chbStartAutomatically;
        private GroupBox groupBox3;
        private Label lbMp3LevelComment;
        private Label lbMp3Level;
        private Label label6;
        private TrackBar trackBarMp3Level;
        private Timer mainTimer;
        private Button btnSelectFolder;
        private TextBox txtMp3Folder;
        private Label label1;
        private CheckBox chbCheckUpdate;

        /// <summary>
        /// Each designer default such as `Checked = true` or a trackbar value of 2 is set before
        /// its handler is attached, so building the controls writes nothing into `_settings`. Only
        /// the constructor's assignments raise the handlers. `mainTimer` is enabled here, so ticks
        /// begin as soon as the message loop runs.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(OptionsForm));
            groupBox1 = new GroupBox();
            btnApply = new Button();
            btnCancel = new Button();
            btnOk = new Button();
            groupBox2 = new GroupBox();
            chbCheckUpdate = new CheckBox();
            btnSelectFolder = new Button();
            txtMp3Folder = new TextBox();
            label1 = new Label();
            chbShowTooltips = new CheckBox();
            chbRecordingSkypeAutomatically = new CheckBox();
            chbStartAutomatically = new CheckBox();
            groupBox3 = new GroupBox();
            lbMp3LevelComment = new Label();
            lbMp3Level = new Label();
            label6 = new Label();
            trackBarMp3Level = new TrackBar();
            mainTimer = new Timer(components);
            audioDevicesOptions = new AudioDevicesOptions();
            groupBox1.SuspendLayout();
            groupBox2.SuspendLayout();
            groupBox3.SuspendLayout();
            ((ISupportInitialize)trackBarMp3Level).BeginInit();
            SuspendLayout();
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(btnApply);
            groupBox1.Controls.Add(btnCancel);
            groupBox1.Controls.Add(btnOk);
            groupBox1.Dock = DockStyle.Bottom;
            groupBox1.Location = new Point(0, 458);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(478, 44);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            // 
            // btnApply
            // 
            btnApply.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnApply.FlatStyle = FlatStyle.Flat;
            btnApply.Location = new Point(393, 14);
            btnApply.Name = "btnApply";
            btnApply.Size = new Size(75, 23);
            btnApply.TabIndex = 2;
            btnApply.Text = "Apply";
            btnApply.UseVisualStyleBackColor = true;
            btnApply.Click += BtnApplyClick;
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.FlatStyle = FlatStyle.Flat;
            btnCancel.Location = new Point(312, 14);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 1;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += BtnCancelClick;
            // 
            // btnOk
            // 
            btnOk.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnOk.FlatStyle = FlatStyle.Flat;
            btnOk.Location = new Point(231, 14);
            btnOk.Name = "btnOk";
            btnOk.Size = new Size(75, 23);
            btnOk.TabIndex = 0;
            btnOk.Text = "Ok";
            btnOk.UseVisualStyleBackColor = true;
            btnOk.Click += BtnOkClick;
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(chbCheckUpdate);
            groupBox2.Controls.Add(btnSelectFolder);
            groupBox2.Controls.Add(txtMp3Folder);
            groupBox2.Controls.Add(label1);
            groupBox2.Controls.Add(chbShowTooltips);
            groupBox2.Controls.Add(chbRecordingSkypeAutomatically);
            groupBox2.Controls.Add(chbStartAutomatically);
            groupBox2.Dock = DockStyle.Fill;
            groupBox2.Location = new Point(0, 291);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new Size(478, 167);
            groupBox2.TabIndex = 2;
            groupBox2.TabStop = false;
            groupBox2.Text = "General";
            // 
            // chbCheckUpdate
            // 
            chbCheckUpdate.AutoSize = true;
            chbCheckUpdate.Checked = true;
            chbCheckUpdate.CheckState = CheckState.Checked;
            chbCheckUpdate.FlatStyle = FlatStyle.Flat;
            chbCheckUpdate.Location = new Point(34, 89);
            chbCheckUpdate.Name = "chbCheckUpdate";
            chbCheckUpdate.Size = new Size(288, 17);
            chbCheckUpdate.TabIndex = 13;
            chbCheckUpdate.Text = "Automatically check for updates to Calrinix Call Recorder";
            chbCheckUpdate.UseVisualStyleBackColor = true;
            chbCheckUpdate.CheckedChanged += ChbCheckUpdateCheckedChanged;
            // 
            // btnSelectFolder
            // 
            btnSelectFolder.FlatStyle = FlatStyle.Flat;
            btnSelectFolder.Image = Properties.Resources.openhs;
            btnSelectFolder.ImageAlign = ContentAlignment.MiddleLeft;
            btnSelectFolder.Location = new Point(365, 130);
            btnSelectFolder.Name = "btnSelectFolder";
            btnSelectFolder.Size = new Size(92, 23);
            btnSelectFolder.TabIndex = 12;
            btnSelectFolder.Text = "Select folder";
            btnSelectFolder.TextAlign = ContentAlignment.MiddleRight;
            btnSelectFolder.UseVisualStyleBackColor = true;
            btnSelectFolder.Click += BtnSelectFolderClick;
            // 
            // txtMp3Folder
            // 
            txtMp3Folder.BorderStyle = BorderStyle.FixedSingle;
            txtMp3Folder.Location = new Point(34, 132);
            txtMp3Folder.Name = "txtMp3Folder";
            txtMp3Folder.Size = new Size(325, 20);
            txtMp3Folder.TabIndex = 11;
            txtMp3Folder.Validating += TxtMp3FolderValidating;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(31, 114);
            label1.Name = "label1";
            label1.Size = new Size(93, 13);
            label1.TabIndex = 9;
            label1.Text = "Save files in folder";
            // 
            // chbShowTooltips
            // 
            chbShowTooltips.AutoSize = true;
            chbShowTooltips.Checked = true;
            chbShowTooltips.CheckState = CheckState.Checked;
            chbShowTooltips.FlatStyle = FlatStyle.Flat;
            chbShowTooltips.Location = new Point(34, 66);
            chbShowTooltips.Name = "chbShowTooltips";
            chbShowTooltips.Size = new Size(175, 17);
            chbShowTooltips.TabIndex = 3;
            chbShowTooltips.Text = "Show tooltips in notification area";
            chbShowTooltips.UseVisualStyleBackColor = true;
            chbShowTooltips.CheckedChanged += ChbShowTooltipsCheckedChanged;
            // 
            // chbRecordingSkypeAutomatically
            // 
            chbRecordingSkypeAutomatically.AutoSize = true;
            chbRecordingSkypeAutomatically.Checked = true;
            chbRecordingSkypeAutomatically.CheckState = CheckState.Checked;
            chbRecordingSkypeAutomatically.FlatStyle = FlatStyle.Flat;
            chbRecordingSkypeAutomatically.Location = new Point(34, 43);
            chbRecordingSkypeAutomatically.Name = "chbRecordingSkypeAutomatically";
            chbRecordingSkypeAutomatically.Size = new Size(276, 17);
            chbRecordingSkypeAutomatically.TabIndex = 2;
            chbRecordingSkypeAutomatically.Text = "Recording automatically when Skype call is beginning";
            chbRecordingSkypeAutomatically.UseVisualStyleBackColor = true;
            chbRecordingSkypeAutomatically.CheckedChanged += ChbRecordingSkypeAutomaticallyCheckedChanged;
            // 
            // chbStartAutomatically
            // 
            chbStartAutomatically.AutoSize = true;
            chbStartAutomatically.Checked = true;
            chbStartAutomatically.CheckState = CheckState.Checked;
            chbStartAutomatically.FlatStyle = FlatStyle.Flat;
            chbStartAutomatically.Location = new Point(34, 20);
            chbStartAutomatically.Name = "chbStartAutomatically";
            chbStartAutomatically.Size = new Size(234, 17);
            chbStartAutomatically.TabIndex = 1;
            chbStartAutomatically.Text = "Automatically start when I log on to Windows";
            chbStartAutomatically.UseVisualStyleBackColor = true;
            chbStartAutomatically.CheckedChanged += ChbStartAutomaticallyCheckedChanged;
            // 
            // groupBox3
            // 
            groupBox3.Controls.Add(lbMp3LevelComment);
            groupBox3.Controls.Add(lbMp3Level);
            groupBox3.Controls.Add(label6);
            groupBox3.Controls.Add(trackBarMp3Level);
            groupBox3.Dock = DockStyle.Top;
            groupBox3.Location = new Point(0, 202);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new Size(478, 89);
            groupBox3.TabIndex = 3;
            groupBox3.TabStop = false;
            groupBox3.Text = "Mp3 Encoding";
            // 
            // lbMp3LevelComment
            // 
            lbMp3LevelComment.AutoSize = true;
            lbMp3LevelComment.Location = new Point(177, 62);
            lbMp3LevelComment.Name = "lbMp3LevelComment";
            lbMp3LevelComment.Size = new Size(171, 13);
            lbMp3LevelComment.TabIndex = 10;
            lbMp3LevelComment.Text = "The call duration one hour ~ 20Mb";
            // 
            // lbMp3Level
            // 
            lbMp3Level.AutoSize = true;
            lbMp3Level.Location = new Point(177, 40);
            lbMp3Level.Name = "lbMp3Level";
            lbMp3Level.Size = new Size(138, 13);
            lbMp3Level.TabIndex = 9;
            lbMp3Level.Text = "MIDDLE (56Kb/s, 44.1kHz)";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new Point(177, 18);
            label6.Name = "label6";
            label6.Size = new Size(166, 13);
            label6.TabIndex = 8;
            label6.Text = "Quality level of the MP3 encoding";
            // 
            // trackBarMp3Level
            // 
            trackBarMp3Level.Location = new Point(34, 28);
            trackBarMp3Level.Maximum = 3;
            trackBarMp3Level.Minimum = 1;
            trackBarMp3Level.Name = "trackBarMp3Level";
            trackBarMp3Level.Size = new Size(128, 45);
            trackBarMp3Level.TabIndex = 7;
            trackBarMp3Level.TickStyle = TickStyle.TopLeft;
            trackBarMp3Level.Value = 2;
            trackBarMp3Level.ValueChanged += TrackBarMp3LevelValueChanged;
            // 
            // mainTimer
            // 
            mainTimer.Enabled = true;
            mainTimer.Tick += MainTimerTick;
            // 
            // audioDevicesOptions
            // 
            audioDevicesOptions.CanDisconnectOneDevice = false;
            audioDevicesOptions.Dock = DockStyle.Top;
            audioDevicesOptions.Location = new Point(0, 0);
            audioDevicesOptions.MicDeviceId = null;
            audioDevicesOptions.Name = "audioDevicesOptions";
            audioDevicesOptions.Size = new Size(478, 202);
            audioDevicesOptions.SpeakerDeviceId = null;
            audioDevicesOptions.SyncDeviceWithSkype = false;
            audioDevicesOptions.TabIndex = 1;
            // 
            // OptionsForm
            // 
            AcceptButton = btnOk;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            CancelButton = btnCancel;
            ClientSize = new Size(478, 502);
            Controls.Add(groupBox2);
            Controls.Add(groupBox3);
            Controls.Add(audioDevicesOptions);
            Controls.Add(groupBox1);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "OptionsForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            SizeGripStyle = SizeGripStyle.Hide;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Calrinix Call Recorder for Skype & Teams - Options";
            groupBox1.ResumeLayout(false);
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            ((ISupportInitialize)trackBarMp3Level).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
