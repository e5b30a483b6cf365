/*
 * Shows audio device options in a nested device control and mirrors them into a LocalSettings
 * object. Assigning Settings loads its values into the control and records them as a baseline. A
 * timer then polls the control and writes each differing value back into that same settings
 * object. IsChanged compares those settings with the baseline, and setting it to false makes the
 * current values the new baseline. An MP3 encoding group is laid out below the device control but
 * starts hidden.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SkypeRecorder.Core;

namespace SkypeRecorder.UI
{
    /// <summary>
    /// Edits made in the device control reach the assigned settings only through the timer tick,
    /// not through control events, so a value can lag the control by up to one tick.
    /// </summary>
    public class OptionsAudio : UserControl, IUiSettingsPart
    {
        #region Initialization

        public OptionsAudio()
        {
            // Runs before InitializeComponent while _settings is still null, so the getter returns
            // false and the setter does nothing; it never touches the device control, which does
            // not exist yet.
            IsChanged = false;

            InitializeComponent();
        }

        #endregion

        #region Settings

        /// <summary>
        /// Null until Settings is assigned. Every member checks it first, and while it is null the
        /// control neither reports changes nor writes anything.
        /// </summary>
        private LocalSettings _settings;
        public bool IsChanged
        {
            get
            {
                if (_settings == null) return false;

                // Compares the baseline with the settings object, not with the control.
                return (_firstSpeakerDeviceId != _settings.SpeakerDeviceId)
                    || (_firstMicDeviceId != _settings.MicDeviceId)
                    || (_firstCanDisconnectOneDevice != _settings.CanDisconnectOneDevice)
                    || (_firstSyncDeviceWithSkype != _settings.SyncDeviceWithSkype)
                    || (_firstRecordingMic != _settings.RecordingMic)
                    || (_firstRecordingSpeaker != _settings.RecordingSpeaker)
                    || (_firstPlayBeepTone != _settings.PlayBeepTone);
            }
            // Setting true does nothing. Setting false while changed makes the current settings
            // the new baseline and reloads them into the control.
            set { if (IsChanged != value) { if (!value) InitState(); } }
        }

        /// <summary>
        /// Assigning null leaves the old baseline fields and control values in place, but IsChanged
        /// then reports false and the timer stops writing.
        /// </summary>
        public LocalSettings Settings
        {
            get { return _settings; }
            // Assigning the same instance again keeps the existing baseline, so pending changes
            // still count.
            set { if (_settings != value) { _settings = value; InitState(); } }
        }

        /// <summary>
        /// Baseline values captured by InitState and read only by IsChanged, so an edit undone back
        /// to its baseline value counts as unchanged. Example: RecordingMic is true at load, the
        /// user unticks it and then ticks it again; after the ticks copy both edits, the setting is
        /// true again and IsChanged is false.
        /// </summary>
        string _firstSpeakerDeviceId;
        string _firstMicDeviceId;
        bool _firstCanDisconnectOneDevice;
        bool _firstSyncDeviceWithSkype;
        bool _firstRecordingMic;
        bool _firstRecordingSpeaker;
        bool _firstPlayBeepTone;
        /// <summary>
        /// Pushes each setting into the control and records it as the baseline in the same
        /// statement, so both always start equal.
        /// </summary>
        private void InitState()
        {
            // With no settings, the control keeps its designer defaults and there is no baseline.
            if (_settings == null) return;

            audioDevicesOptionsControl.SpeakerDeviceId = _firstSpeakerDeviceId = _settings.SpeakerDeviceId;
            audioDevicesOptionsControl.MicDeviceId = _firstMicDeviceId = _settings.MicDeviceId;
            audioDevicesOptionsControl.SyncDeviceWithSkype = _firstSyncDeviceWithSkype = _settings.SyncDeviceWithSkype;
            audioDevicesOptionsControl.CanDisconnectOneDevice = _firstCanDisconnectOneDevice = _settings.CanDisconnectOneDevice;
            audioDevicesOptionsControl.RecordingMic = _firstRecordingMic = _settings.RecordingMic;
            audioDevicesOptionsControl.RecordingSpeaker = _firstRecordingSpeaker = _settings.RecordingSpeaker;
            audioDevicesOptionsControl.PlayBeepTone = _firstPlayBeepTone = _settings.PlayBeepTone;
        }

        /// <summary>
        /// Polls the device control on every tick of the designer timer, which keeps the default
        /// 100 ms interval, and copies any differing value into the settings. IsChanged only
        /// reflects an edit after a tick has copied it.
        /// </summary>
        private void TimerTick(object sender, EventArgs e)
        {
            if (_settings == null) return;

            // A null stored ID and the control's empty one both mean no device, so only a real
            // choice in the control replaces a null stored ID.
            if ((_settings.SpeakerDeviceId ?? string.Empty) != (audioDevicesOptionsControl.SpeakerDeviceId ?? string.Empty))
                _settings.SpeakerDeviceId = audioDevicesOptionsControl.SpeakerDeviceId;

            if ((_settings.MicDeviceId ?? string.Empty) != (audioDevicesOptionsControl.MicDeviceId ?? string.Empty))
                _settings.MicDeviceId = audioDevicesOptionsControl.MicDeviceId;

            if (audioDevicesOptionsControl != null && _settings.CanDisconnectOneDevice != audioDevicesOptionsControl.CanDisconnectOneDevice)
                _settings.CanDisconnectOneDevice = audioDevicesOptionsControl.CanDisconnectOneDevice;

            if (audioDevicesOptionsControl != null && _settings.RecordingMic != audioDevicesOptionsControl.RecordingMic)
                _settings.RecordingMic = audioDevicesOptionsControl.RecordingMic;

            if (audioDevicesOptionsControl != null && _settings.RecordingSpeaker != audioDevicesOptionsControl.RecordingSpeaker)
                _settings.RecordingSpeaker = audioDevicesOptionsControl.RecordingSpeaker;

            if (audioDevicesOptionsControl != null && _settings.PlayBeepTone != audioDevicesOptionsControl.PlayBeepTone)
                _settings.PlayBeepTone = audioDevicesOptionsControl.PlayBeepTone;

            if (audioDevicesOptionsControl != null && _settings.SyncDeviceWithSkype != audioDevicesOptionsControl.SyncDeviceWithSkype)
                _settings.SyncDeviceWithSkype = audioDevicesOptionsControl.SyncDeviceWithSkype;
        }

        #endregion
        
        /// <summary>
        /// Wired in InitializeComponent to the MP3 group controls; those controls sit inside
        /// groupBox3, which the designer leaves hidden.
        /// </summary>
        private void TrackBarMp3LevelValueChanged(object sender, EventArgs e)
        {
        }

        private void ChbIsRealTimeEncodingForMp3CheckedChanged(object sender, EventArgs e)
        {
        }

        private void ChbSplitMp3FilesCheckedChanged(object sender, EventArgs e)
        {
        }

        #region Component Designer generated code

        private IContainer components;
        private GroupBox groupBox3;
        private Label lbMp3LevelComment;
        private Label lbMp3Level;
        private Label label6;
        private TrackBar trackBarMp3Level;
        private Timer _timer;
        private AudioDevicesOptions2 audioDevicesOptionsControl;
        private Label lbMp3LevelDesc;
        private CheckBox chbIsRealTimeEncodingForMp3;
        private CheckBox chbSplitMp3Files;

        /// <summary>
        /// components holds the timer because it was created with that container, so disposing
        /// components here also stops the polling.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// audioDevicesOptionsControl is added to Controls after groupBox3, so it docks first and
        /// takes the top 370 pixels. groupBox3 then fills the rest, 511 - 370 = 141 pixels, which
        /// matches its designer size.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.groupBox3 = new GroupBox();
            this.chbSplitMp3Files = new CheckBox();
            this.chbIsRealTimeEncodingForMp3 = new CheckBox();
            this.lbMp3LevelDesc = new Label();
            this.lbMp3LevelComment = new Label();
            this.lbMp3Level = new Label();
            this.label6 = new Label();
            this.trackBarMp3Level = new TrackBar();
            this._timer = new Timer(this.components);
            this.audioDevicesOptionsControl = new AudioDevicesOptions2();
            this.groupBox3.SuspendLayout();
            ((ISupportInitialize)(this.trackBarMp3Level)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.chbSplitMp3Files);
            this.groupBox3.Controls.Add(this.chbIsRealTimeEncodingForMp3);
            this.groupBox3.Controls.Add(this.lbMp3LevelDesc);
            this.groupBox3.Controls.Add(this.lbMp3LevelComment);
            this.groupBox3.Controls.Add(this.lbMp3Level);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.trackBarMp3Level);
            this.groupBox3.Dock = DockStyle.Fill;
            this.groupBox3.Location = new Point(0, 370);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(553, 141);
            this.groupBox3.TabIndex = 4;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Mp3 Encoding";
            this.groupBox3.Visible = false;
            // 
            // chbSplitMp3Files
            // 
            this.chbSplitMp3Files.AutoSize = true;
            this.chbSplitMp3Files.Checked = true;
            this.chbSplitMp3Files.CheckState = CheckState.Checked;
            this.chbSplitMp3Files.Location = new Point(34, 115);
            this.chbSplitMp3Files.Name = "chbSplitMp3Files";
            this.chbSplitMp3Files.Size = new Size(385, 17);
            this.chbSplitMp3Files.TabIndex = 13;
            this.chbSplitMp3Files.Text = "Split tracks and store them to different files (my voice and participant's voice)";
            this.chbSplitMp3Files.UseVisualStyleBackColor = true;
            this.chbSplitMp3Files.CheckedChanged += new EventHandler(this.ChbSplitMp3FilesCheckedChanged);
            // 
            // chbIsRealTimeEncodingForMp3
            // 
            this.chbIsRealTimeEncodingForMp3.AutoSize = true;
            this.chbIsRealTimeEncodingForMp3.Checked = true;
            this.chbIsRealTimeEncodingForMp3.CheckState = CheckState.Checked;
            this.chbIsRealTimeEncodingForMp3.Location = new Point(34, 88);
            this.chbIsRealTimeEncodingForMp3.Name = "chbIsRealTimeEncodingForMp3";
            this.chbIsRealTimeEncodingForMp3.Size = new Size(172, 17);
            this.chbIsRealTimeEncodingForMp3.TabIndex = 12;
            this.chbIsRealTimeEncodingForMp3.Text = "Use Realtime encoding to Mp3";
            this.chbIsRealTimeEncodingForMp3.UseVisualStyleBackColor = true;
            this.chbIsRealTimeEncodingForMp3.CheckedChanged += new EventHandler(this.ChbIsRealTimeEncodingForMp3CheckedChanged);
            // 
            // lbMp3LevelDesc
            // 
            this.lbMp3LevelDesc.AutoSize = true;
            this.lbMp3LevelDesc.Location = new Point(226, 40);
            this.lbMp3LevelDesc.Name = "lbMp3LevelDesc";
            this.lbMp3LevelDesc.Size = new Size(94, 13);
            this.lbMp3LevelDesc.TabIndex = 11;
            this.lbMp3LevelDesc.Text = "(56Kb/s, 44.1kHz)";
            // 
            // lbMp3LevelComment
            // 
            this.lbMp3LevelComment.AutoSize = true;
            this.lbMp3LevelComment.Location = new Point(166, 62);
            this.lbMp3LevelComment.Name = "lbMp3LevelComment";
            this.lbMp3LevelComment.Size = new Size(171, 13);
            this.lbMp3LevelComment.TabIndex = 10;
            this.lbMp3LevelComment.Text = "The call duration one hour ~ 20Mb";
            // 
            // lbMp3Level
            // 
            this.lbMp3Level.AutoSize = true;
            this.lbMp3Level.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.lbMp3Level.Location = new Point(166, 40);
            this.lbMp3Level.Name = "lbMp3Level";
            this.lbMp3Level.Size = new Size(54, 13);
            this.lbMp3Level.TabIndex = 9;
            this.lbMp3Level.Text = "MIDDLE";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(166, 18);
            this.label6.Name = "label6";
            this.label6.Size = new Size(166, 13);
            this.label6.TabIndex = 8;
            this.label6.Text = "Quality level of the MP3 encoding";
            // 
            // trackBarMp3Level
            // 
            this.trackBarMp3Level.Location = new Point(34, 28);
            this.trackBarMp3Level.Maximum = 4;
            this.trackBarMp3Level.Minimum = 1;
            this.trackBarMp3Level.Name = "trackBarMp3Level";
            this.trackBarMp3Level.Size = new Size(128, 45);
            this.trackBarMp3Level.TabIndex = 7;
            this.trackBarMp3Level.TickStyle = TickStyle.Both;
            this.trackBarMp3Level.Value = 2;
            this.trackBarMp3Level.ValueChanged += new EventHandler(this.TrackBarMp3LevelValueChanged);
            // 
            // _timer
            // 
            this._timer.Enabled = true;
            this._timer.Tick += new EventHandler(this.TimerTick);
            // 
            // audioDevicesOptionsControl
            // 
            this.audioDevicesOptionsControl.CanDisconnectOneDevice = true;
            this.audioDevicesOptionsControl.Dock = DockStyle.Top;
            this.audioDevicesOptionsControl.Location = new Point(0, 0);
            this.audioDevicesOptionsControl.MicDeviceId = null;
            this.audioDevicesOptionsControl.Name = "audioDevicesOptionsControl";
            this.audioDevicesOptionsControl.PlayBeepTone = false;
            this.audioDevicesOptionsControl.RecordingMic = true;
            this.audioDevicesOptionsControl.RecordingSpeaker = false;
            this.audioDevicesOptionsControl.Size = new Size(553, 370);
            this.audioDevicesOptionsControl.SpeakerDeviceId = null;
            this.audioDevicesOptionsControl.SyncDeviceWithSkype = false;
            this.audioDevicesOptionsControl.TabIndex = 5;
            // 
            // OptionsAudio
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.audioDevicesOptionsControl);
            this.Name = "OptionsAudio";
            this.Size = new Size(553, 511);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((ISupportInitialize)(this.trackBarMp3Level)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
