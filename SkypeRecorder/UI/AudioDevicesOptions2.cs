/*
 * Implements a WinForms options panel for choosing the speaker and microphone devices to record
 * from, with live level meters, a speaker test playback and recording-mode checkboxes. Device
 * lists come from AudioDevicesManager as id/name pairs, kept in two lists whose positions match
 * the combo box items, so a combo index maps straight to a device id. Selecting a device, either
 * through a combo or through the SpeakerDeviceId/MicDeviceId properties, disposes the previous
 * monitoring recorder and starts a new one. Its peak events feed fields that a UI timer draws and
 * then resets. The boolean properties and their checkboxes keep each other in step, and the
 * Disposed handler releases the player, stream and recorders.
 */
namespace SkypeRecorder.UI
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    using Core.Recording;
    using Properties;

    /// <summary>
    /// Audio devices options screen.
    /// </summary>
    public class AudioDevicesOptions2 : UserControl
    {
        /// <summary>
        /// The names list.
        /// </summary>
        private readonly List<KeyValuePair<string, string>> _speakerNamesList = new List<KeyValuePair<string, string>>();

        /// <summary>
        /// The names lis.
        /// </summary>
        private readonly List<KeyValuePair<string, string>> _micNamesList = new List<KeyValuePair<string, string>>();

        /// <summary>
        /// Speaker device id.
        /// </summary>
        private string _speakerDeviceId;

        /// <summary>
        /// Speaker recorder.
        /// </summary>
        private IRecordingDevice _speakerRecorder;

        /// <summary>
        /// Speaker peak value.
        /// </summary>
        private float _lastSpeakerPeak;

        /// <summary>
        /// Microphone device id.
        /// </summary>
        private string _micDeviceId;

        /// <summary>
        /// Microphone recorder.
        /// </summary>
        private IRecordingDevice _micRecorder;

        /// <summary>
        /// Microphone peak value.
        /// </summary>
        private float _lastMicPeak;

        /// <summary>
        /// Add microphone to recording.
        /// </summary>
        private bool _recordingMic;

        /// <summary>
        /// Add speaker to recording.
        /// </summary>
        private bool _recordingSpeaker;

        /// <summary>
        /// Disconnection of one device mode.
        /// </summary>
        private bool _canDisconnectOneDevice;

        /// <summary>
        /// The sync device with skype.
        /// </summary>
        private bool _syncDeviceWithSkype;

        /// <summary>
        /// The play beep tone.
        /// </summary>
        private bool _playBeepTone;

        /// <summary>
        /// The audio player.
        /// </summary>
        private IAudioPlayer _audioPlayer;

        /// <summary>
        /// Tsoi stream.
        /// </summary>
        private System.IO.Stream _mp3TsoiStream;

        /// <summary>
        /// Timer flag.
        /// </summary>
        private bool _timerFlag;

        /// <summary>
        /// Component container.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Audio devices group box.
        /// </summary>
        private GroupBox groupBox1;

        /// <summary>
        /// Mic image.
        /// </summary>
        private PictureBox pictureBox2;

        /// <summary>
        /// Speaker image.
        /// </summary>
        private PictureBox pictureBox1;

        /// <summary>
        /// Speaker combo box.
        /// </summary>
        private ComboBox cmbSpeakDevice;

        /// <summary>
        /// Speaker label.
        /// </summary>
        private Label label1;

        /// <summary>
        /// Microphone combo box.
        /// </summary>
        private ComboBox cmbMicDevice;

        /// <summary>
        /// Microphone label.
        /// </summary>
        private Label label2;

        /// <summary>
        /// Tsoi playing button.
        /// </summary>
        private Button btnPlay;

        /// <summary>
        /// Microphone volume progress bar.
        /// </summary>
        private SkypeStyleProgressBar skypeStyleProgressBarMic;

        /// <summary>
        /// Speaker volume progress bar.
        /// </summary>
        private SkypeStyleProgressBar skypeStyleProgressBarSpeaker;

        /// <summary>
        /// Timer reflects audio volumes changes.
        /// </summary>
        private Timer timer1;

        /// <summary>
        /// Speaker volume label.
        /// </summary>
        private Label label4;

        /// <summary>
        /// Microphone volume label.
        /// </summary>
        private Label label3;

        /// <summary>
        /// The tool tip check speakers.
        /// </summary>
        private ToolTip toolTipCheckSpeakers;

        /// <summary>
        /// The chb sync device with skype.
        /// </summary>
        private CheckBox chbSyncDeviceWithSkype;

        /// <summary>
        /// The group box 3.
        /// </summary>
        private GroupBox groupBox3;

        /// <summary>
        /// The chb recording speaker.
        /// </summary>
        private CheckBox chbRecordingSpeaker;

        /// <summary>
        /// The chb recording mic.
        /// </summary>
        private CheckBox chbRecordingMic;

        /// <summary>
        /// The chb cab disconnect one.
        /// </summary>
        private CheckBox chbCanDisconnectOne;

        /// <summary>
        /// The chb play beep tone.
        /// </summary>
        private CheckBox chbPlayBeepTone;

        /// <summary>
        /// Initializes a new instance of the <see cref="AudioDevicesOptions2"/> class.
        /// </summary>
        public AudioDevicesOptions2()
        {
            // Must run first: the combo boxes filled below are created here, and the checkbox
            // defaults are set before their CheckedChanged handlers are attached, so no handler
            // fires during construction.
            this.InitializeComponent();

            // Each pair is id (Key) and display name (Value); only the name goes into the combo.
            var speakerDevices = AudioDevicesManager.GetRecordingDeviceList(RecordingDeviceType.Speakers);
            foreach (var pair in speakerDevices)
            {
                // The list and the combo items are filled in the same order so that combo index i
                // and _speakerNamesList[i] always describe the same device; later lookups by
                // SelectedIndex depend on this.
                _speakerNamesList.Add(pair);
                cmbSpeakDevice.Items.Add(pair.Value);
            }

            var micDevices = AudioDevicesManager.GetRecordingDeviceList(RecordingDeviceType.Microphone);
            foreach (var pair in micDevices)
            {
                _micNamesList.Add(pair);
                cmbMicDevice.Items.Add(pair.Value);
            }

            // Releases the player, stream and recorders when the control is disposed;
            // FillAudioDevices also calls this handler directly to drop the current recorders.
            this.Disposed += this.AudioDevicesOptionsDisposed;
        }

        /// <summary>
        /// Gets or sets SpeakerDeviceId.
        /// </summary>
        /// <value>
        /// The speaker device id.
        /// </value>
        public string SpeakerDeviceId
        {
            get
            {
                return _speakerDeviceId;
            }

            set
            {
                // The early return also stops re-entry: assigning SelectedIndex below raises
                // SelectedIndexChanged, which assigns the same id again and lands here.
                if (_speakerDeviceId == value)
                {
                    return;
                }

                // When no pair has this key, FirstOrDefault yields the default pair whose Key is
                // null, which selects the else branch below.
                var pair = this._speakerNamesList.FirstOrDefault(kvp => kvp.Key == value);

                // The old monitoring recorder is released before any new one is opened, even when
                // the new id is not in the list.
                if (_speakerRecorder != null)
                {
                    _speakerRecorder.Dispose();
                    _speakerRecorder.SampleAggregator.MaximumCalculated -= this.SpeakerLevelCalculate;
                    _speakerRecorder = null;
                }

                // The id is stored before SelectedIndex is changed so the re-entrant
                // SelectedIndexChanged call sees an equal id and returns at once.
                if (pair.Key != null)
                {
                    _speakerDeviceId = value;
                    this.cmbSpeakDevice.SelectedIndex = this._speakerNamesList.IndexOf(pair);

                    // Opens a recorder on the chosen device purely to monitor levels for the
                    // meter; a null result leaves the id selected but no meter data arrives.
                    _speakerRecorder = AudioDevicesManager.GetRecordingDevice(_speakerDeviceId, RecordingDeviceType.Speakers);
                    if (_speakerRecorder != null)
                    {
                        // Subscribe before StartRecording so the first peak events are not missed.
                        _speakerRecorder.SampleAggregator.MaximumCalculated += this.SpeakerLevelCalculate;
                        _speakerRecorder.StartRecording();
                    }
                }
                else
                {
                    // An unknown id is normalised to an empty string and clears the combo
                    // selection, so after this setter the id is either a listed key or empty.
                    _speakerDeviceId = string.Empty;
                    this.cmbSpeakDevice.SelectedIndex = -1;
                }

                // The speaker test playback needs a device, so the play button is enabled only
                // while a speaker id is set.
                this.btnPlay.Enabled = !string.IsNullOrEmpty(_speakerDeviceId);
            }
        }

        /// <summary>
        /// The speaker aggregator volume calc.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void SpeakerLevelCalculate(object sender, MaxSampleEventArgs e)
        {
            // Keeps the largest absolute sample seen since the last timer tick; e.g. MaxSample 0.3
            // and MinSample -0.6 give 0.6, and that replaces a stored 0.4. Timer1Tick reads and
            // then zeroes this field.
            _lastSpeakerPeak = Math.Max(_lastSpeakerPeak, Math.Max(e.MaxSample, Math.Abs(e.MinSample)));
        }

        /// <summary>
        /// Gets or sets MicDeviceId.
        /// </summary>
        public string MicDeviceId
        {
            get
            {
                return _micDeviceId;
            }

            set
            {
                // Same re-entry guard as SpeakerDeviceId: setting cmbMicDevice.SelectedIndex below
                // calls back into this setter with the same id.
                if (this._micDeviceId == value)
                {
                    return;
                }

                // A missing key yields the default pair with a null Key and falls into the else
                // branch.
                var pair = this._micNamesList.FirstOrDefault(kvp => kvp.Key == value);

                // The previous microphone recorder is released first, whether or not the new id is
                // found.
                if (_micRecorder != null)
                {
                    _micRecorder.Dispose();
                    _micRecorder.SampleAggregator.MaximumCalculated -= this.MicVolumeCalculate;
                    _micRecorder = null;
                }

                if (pair.Key != null)
                {
                    _micDeviceId = value;
                    // The id was stored on the line above, so the SelectedIndexChanged raised here
                    // returns early in this setter.
                    this.cmbMicDevice.SelectedIndex = this._micNamesList.IndexOf(pair);

                    // A monitoring recorder only; its MaximumCalculated events drive the
                    // microphone meter through MicVolumeCalculate.
                    _micRecorder = AudioDevicesManager.GetRecordingDevice(this._micDeviceId, RecordingDeviceType.Microphone);
                    if (_micRecorder != null)
                    {
                        _micRecorder.SampleAggregator.MaximumCalculated += this.MicVolumeCalculate;
                        _micRecorder.StartRecording();
                    }
                }
                else
                {
                    // Unlike the speaker setter, this one does not touch btnPlay, since the test
                    // playback uses only the speaker device.
                    _micDeviceId = string.Empty;
                    this.cmbMicDevice.SelectedIndex = -1;
                }
            }
        }

        /// <summary>
        /// The mic volume calculate.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void MicVolumeCalculate(object sender, MaxSampleEventArgs e)
        {
            // Keeps the largest absolute microphone sample since the last tick, using the same
            // rule as SpeakerLevelCalculate; e.g. -0.8 outranks a stored 0.5.
            _lastMicPeak = Math.Max(_lastMicPeak, Math.Max(e.MaxSample, Math.Abs(e.MinSample)));
        }

        /// <summary>
        /// Gets or sets a value indicating whether RecordingMic.
        /// </summary>
        public bool RecordingMic
        {
            get
            {
                return _recordingMic;
            }

            set
            {
                // Assigning Checked raises CheckedChanged only when the state actually changes;
                // when it does, ChbRecordingMicCheckedChanged may check the speaker box or
                // CanDisconnectOne to keep at least one source recorded.
                _recordingMic = value;
                this.chbRecordingMic.Checked = _recordingMic;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether RecordingSpeaker.
        /// </summary>
        public bool RecordingSpeaker
        {
            get
            {
                return _recordingSpeaker;
            }

            set
            {
                // Through ChbRecordingSpeakerCheckedChanged, setting false while the microphone is
                // also off turns the microphone back on, so RecordingMic can change as a side
                // effect.
                _recordingSpeaker = value;
                this.chbRecordingSpeaker.Checked = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether CanDicconectOneDevice.
        /// </summary>
        public bool CanDisconnectOneDevice
        {
            get
            {
                return this._canDisconnectOneDevice;
            }

            set
            {
                // The field is written before the checkbox; the CheckedChanged handler then writes
                // the same value again.
                this._canDisconnectOneDevice = value;
                this.chbCanDisconnectOne.Checked = this._canDisconnectOneDevice;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether SyncDeviceWithSkype.
        /// </summary>
        public bool SyncDeviceWithSkype
        {
            get
            {
                return this._syncDeviceWithSkype;
            }

            set
            {
                // If the checkbox state changes, ChbSyncDeviceWithSkypeCheckedChanged runs, which
                // toggles the combo boxes and, when true, runs device detection.
                this._syncDeviceWithSkype = value;
                this.chbSyncDeviceWithSkype.Checked = this._syncDeviceWithSkype;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether PlayBeepTone.
        /// </summary>
        public bool PlayBeepTone
        {
            get
            {
                return this._playBeepTone;
            }

            set
            {
                // The checkbox handler writes the same value back into the field, so both stay
                // equal.
                this._playBeepTone = value;
                this.chbPlayBeepTone.Checked = this._playBeepTone;
            }
        }

        /// <summary>
        /// The btn play click.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void BtnPlayClick(object sender, EventArgs e)
        {
            // The button toggles: while playing, this branch stops playback, and otherwise the
            // code below starts it.
            if (_audioPlayer != null && _audioPlayer.PlaybackState == PlaybackState.Playing)
            {
                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    // The speaker monitor is paused while the player is stopped and released, then
                    // restarted afterwards.
                    if (_speakerRecorder != null && this._speakerRecorder.IsRecordingNow)
                    {
                        _speakerRecorder.StopRecording();
                    }

                    // Stop and dispose in this order, then null the field so the next click takes
                    // the start path.
                    _audioPlayer.Stop();
                    _audioPlayer.Dispose();
                    _audioPlayer = null;

                    // The MP3 memory stream is released only after the player that reads from it.
                    if (_mp3TsoiStream != null)
                    {
                        _mp3TsoiStream.Dispose();
                        _mp3TsoiStream = null;
                    }

                    // Restarts the speaker meter's recorder if it is not already running.
                    if (_speakerRecorder != null && !_speakerRecorder.IsRecordingNow)
                    {
                        _speakerRecorder.StartRecording();
                    }
                }
                finally
                {
                    this.Cursor = Cursors.Default;
                    btnPlay.Image = Resources.playhs;
                }

                // Returns so that a stop click never falls through into starting a new playback.
                return;
            }

            // The player is opened on the currently selected speaker device, which btnPlay's
            // enabled state ties to a non-empty SpeakerDeviceId.
            this._audioPlayer = AudioDevicesManager.GetAudioPlayer(_speakerDeviceId);
            // The handler disposes the player and stream when playback ends by itself and resets
            // the button image.
            this._audioPlayer.PlayerStopped += this.AudioPlayerPlayerStopped;

            try
            {
                this.Cursor = Cursors.WaitCursor;

                // Wraps the embedded MP3 resource bytes in a memory stream that the player reads
                // from; it is kept in a field so it can be disposed when playback stops.
                _mp3TsoiStream = new System.IO.MemoryStream(Resources.ViktorTsoi);
                this._audioPlayer.Play(
                    this._mp3TsoiStream,
                    GeneralAudioFormats.Mp3);
            }
            catch (Exception ex)
            {
                // On any failure the stream and player are released and the error text is shown,
                // leaving _audioPlayer null.
                if (_mp3TsoiStream != null)
                {
                    _mp3TsoiStream.Dispose();
                }

                if (_audioPlayer != null)
                {
                    _audioPlayer.Dispose();
                    _audioPlayer = null;
                }

                MessageBox.Show(ex.Message, @"Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }

            // A non-null player here means playback started, so the button shows the stop image;
            // after a failure it keeps the play image.
            btnPlay.Image = _audioPlayer != null ? Resources.StopHS : Resources.playhs;
        }

        /// <summary>
        /// Player stopped event handler.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// Event arguments.
        /// </param>
        private void AudioPlayerPlayerStopped(object sender, EventArgs e)
        {
            // Unsubscribing first keeps this handler from running again for a disposed player; the
            // null check lets it run harmlessly if the player was already cleared.
            if (_audioPlayer != null)
            {
                this._audioPlayer.PlayerStopped -= this.AudioPlayerPlayerStopped;
                _audioPlayer.Dispose();
                _audioPlayer = null;

                // Restarts the speaker monitor if the stop path left it stopped.
                if (_speakerRecorder != null && !_speakerRecorder.IsRecordingNow)
                {
                    _speakerRecorder.StartRecording();
                }
            }

            // The stream is cleared even when the player was already null, so both end up
            // released.
            if (_mp3TsoiStream != null)
            {
                _mp3TsoiStream.Dispose();
                _mp3TsoiStream = null;
            }

            // Always returns the button to its play state.
            btnPlay.Image = Resources.playhs;
        }

        /// <summary>
        /// The audio devices options disposed.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void AudioDevicesOptionsDisposed(object sender, EventArgs e)
        {
            // Also called directly by FillAudioDevices with null arguments; it releases objects
            // but leaves _speakerDeviceId and _micDeviceId unchanged.
            if (_audioPlayer != null)
            {
                _audioPlayer.Stop();
                _audioPlayer.Dispose();
                _audioPlayer = null;
            }

            if (_mp3TsoiStream != null)
            {
                _mp3TsoiStream.Dispose();
                _mp3TsoiStream = null;
            }

            // Each recorder is disposed and unsubscribed and the field is nulled, so the
            // SpeakerDeviceId and MicDeviceId setters later find nothing left to release.
            if (_speakerRecorder != null)
            {
                _speakerRecorder.Dispose();
                _speakerRecorder.SampleAggregator.MaximumCalculated -= this.SpeakerLevelCalculate;
                _speakerRecorder = null;
            }

            if (_micRecorder != null)
            {
                _micRecorder.Dispose();
                _micRecorder.SampleAggregator.MaximumCalculated -= this.MicVolumeCalculate;
                _micRecorder = null;
            }
        }

        /// <summary>
        /// The cmb speak device selected index changed.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void CmbSpeakDeviceSelectedIndexChanged(object sender, EventArgs e)
        {
            // A negative index (no selection) maps to an empty id; otherwise the index is looked
            // up in the parallel list, e.g. index 2 gives _speakerNamesList[2].Key.
            this.SpeakerDeviceId = this.cmbSpeakDevice.SelectedIndex < 0 ? string.Empty : this._speakerNamesList[this.cmbSpeakDevice.SelectedIndex].Key;

            // Hides the level meter when no speaker is selected; Timer1Tick later sets visibility
            // again from whether a recorder exists.
            this.skypeStyleProgressBarSpeaker.Visible = cmbSpeakDevice.SelectedIndex >= 0;

            // A device change while the test sound plays only stops the player here; disposal and
            // the button image reset also happen in AudioPlayerPlayerStopped if the player raises
            // PlayerStopped.
            if (_audioPlayer != null && _audioPlayer.PlaybackState == PlaybackState.Playing)
            {
                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    _audioPlayer.Stop();
                }
                finally
                {
                    this.Cursor = Cursors.Default;
                    btnPlay.Image = Resources.playhs;
                }
            }
        }

        /// <summary>
        /// The cmb mic device selected index changed.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void CmbMicDeviceSelectedIndexChanged(object sender, EventArgs e)
        {
            // Maps the combo index to a microphone id the same way, with -1 becoming an empty id.
            this.MicDeviceId = this.cmbMicDevice.SelectedIndex < 0 ? string.Empty : this._micNamesList[this.cmbMicDevice.SelectedIndex].Key;
            this.skypeStyleProgressBarMic.Visible = cmbMicDevice.SelectedIndex >= 0;
        }

        /// <summary>
        /// The chb cab disconnect one checked changed.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void ChbCanDisconnectOneCheckedChanged(object sender, EventArgs e)
        {
            // Keeps the backing field equal to the checkbox after user clicks, so the
            // CanDisconnectOneDevice getter reports the visible state.
            this._canDisconnectOneDevice = this.chbCanDisconnectOne.Checked;
        }

        /// <summary>
        /// The chb sync device with skype checked changed.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void ChbSyncDeviceWithSkypeCheckedChanged(object sender, EventArgs e)
        {
            // Automatic detection and manual selection are exclusive: while sync is on, both
            // device combos are disabled.
            this._syncDeviceWithSkype = this.chbSyncDeviceWithSkype.Checked;
            this.cmbSpeakDevice.Enabled = this.cmbMicDevice.Enabled = !this._syncDeviceWithSkype;

            if (this._syncDeviceWithSkype)
            {
                try
                {
                    // COM exceptions from detection are swallowed without a message; any other
                    // exception is shown to the user, and in both cases the checkbox stays
                    // checked.
                    this.BtnSyncAudioClick();
                }
                catch (System.Runtime.InteropServices.COMException)
                {
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, @"SyncAudio Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// The chb play beep tone checked changed.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void ChbPlayBeepToneCheckedChanged(object sender, EventArgs e)
        {
            this._playBeepTone = this.chbPlayBeepTone.Checked;
        }

        /// <summary>
        /// The timer 1 tick.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void Timer1Tick(object sender, EventArgs e)
        {
            // In the designer the timer is stopped for good so the handler does not touch devices
            // there.
            if (this.DesignMode)
            {
                timer1.Stop();
                return;
            }

            // Skips a tick that arrives while a previous one is still running; the flag is always
            // cleared in finally.
            if (this._timerFlag)
            {
                return;
            }

            this._timerFlag = true;
            try
            {
                // Peaks are scaled by ten, so a peak of 0.45 sets the bar to (int)4.5 = 4.
                this.skypeStyleProgressBarSpeaker.Value = (int)(this._lastSpeakerPeak * 10f);
                this.skypeStyleProgressBarMic.Value = (int)(this._lastMicPeak * 10f);

                // A meter is shown only while its monitoring recorder exists, whatever the combo
                // selection.
                this.skypeStyleProgressBarSpeaker.Visible = _speakerRecorder != null;
                if (_speakerRecorder != null)
                {
                    var volume = _speakerRecorder.MasterVolumeLevelScalar;
                    // A negative scalar is treated as unavailable: the volume marker is hidden and
                    // its value set to 0.
                    this.skypeStyleProgressBarSpeaker.VolumeLevelVisible = volume >= 0;
                    // The scalar becomes a percentage, e.g. 0.73 gives 73.
                    this.skypeStyleProgressBarSpeaker.VolumeValue = volume >= 0 ? (int)(volume * 100) : 0;
                }

                this.skypeStyleProgressBarMic.Visible = _micRecorder != null;
                if (_micRecorder != null)
                {
                    var volume = _micRecorder.MasterVolumeLevelScalar;
                    this.skypeStyleProgressBarMic.VolumeLevelVisible = volume >= 0;
                    this.skypeStyleProgressBarMic.VolumeValue = volume >= 0 ? (int)(volume * 100) : 0;
                }

                // Resetting the peaks makes each tick show only the maximum collected since the
                // previous tick.
                this._lastMicPeak = 0;
                this._lastSpeakerPeak = 0;
            }
            finally
            {
                this._timerFlag = false;
            }
        }

        /// <summary>
        /// The btn sync audio click.
        /// </summary>
        private void BtnSyncAudioClick()
        {
            // Cursor is restored in finally even if detection throws, since the caller only
            // catches the exception afterwards.
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // The device lists are rebuilt only when the system's set or order of devices
                // differs from the cached lists.
                if (this.IsAudioDeviceChanged())
                {
                    this.FillAudioDevices();
                }

                // An empty id with the flag set to true lets the manager choose the device and
                // report its id through deviceId; the recorder it returns is disposed at once
                // because only the id is kept.
                var speaker = AudioDevicesManager.GetRecordingDevice(string.Empty, RecordingDeviceType.Speakers, true, out var deviceId, out var deviceName);
                speaker?.Dispose();
                // An empty detected id leaves the current speaker selection as it is.
                if (!string.IsNullOrEmpty(deviceId))
                {
                    this.SpeakerDeviceId = deviceId;
                }

                // The same detection for the microphone, reusing the out variables.
                var mic = AudioDevicesManager.GetRecordingDevice(string.Empty, RecordingDeviceType.Microphone, true, out deviceId, out deviceName);
                mic?.Dispose();
                if (!string.IsNullOrEmpty(deviceId))
                {
                    this.MicDeviceId = deviceId;
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// The is audio device changed.
        /// </summary>
        /// <returns>
        /// The System.Boolean.
        /// </returns>
        private bool IsAudioDeviceChanged()
        {
            // ToList lets the result be counted and indexed during the comparison below.
            var speakerDevices = AudioDevicesManager.GetRecordingDeviceList(RecordingDeviceType.Speakers).ToList();
            if (this._speakerNamesList.Count != speakerDevices.Count)
            {
                return true;
            }

            // Compares by position, so the same devices in a different order count as a change;
            // e.g. cached [A, B] against new [B, A] returns true.
            if (speakerDevices.Where((t, i) => t.Key != this._speakerNamesList[i].Key || t.Value != this._speakerNamesList[i].Value).Any())
            {
                return true;
            }

            var micDevices = AudioDevicesManager.GetRecordingDeviceList(RecordingDeviceType.Microphone).ToList();
            if (micDevices.Count != this._micNamesList.Count)
            {
                return true;
            }

            // Returns true on any key or name mismatch at the same index, and false only when both
            // lists match pair by pair.
            return micDevices.Where((t, i) => t.Key != this._micNamesList[i].Key || t.Value != this._micNamesList[i].Value).Any();
        }

        /// <summary>
        /// The fill audio devices.
        /// </summary>
        private void FillAudioDevices()
        {
            try
            {
                // Drops the player, stream and both recorders before the lists are rebuilt; any
                // exception from this cleanup is ignored.
                this.AudioDevicesOptionsDisposed(null, null);
            }
            catch
            {
                // do nothing, it is not important
            }

            // The list and combo are cleared and refilled together to keep index i of each
            // pointing at the same device.
            this._speakerNamesList.Clear();

            // The current id is remembered so the same device can be selected again after the
            // refill if it still exists.
            var selectedDevice = this.SpeakerDeviceId;
            this.cmbSpeakDevice.Items.Clear();
            var speakerDevices = AudioDevicesManager.GetRecordingDeviceList(RecordingDeviceType.Speakers);
            foreach (var pair in speakerDevices)
            {
                this._speakerNamesList.Add(pair);
                this.cmbSpeakDevice.Items.Add(pair.Value);
            }

            // Clearing the id first makes the next assignment differ from the stored value, so the
            // setter does not return early and reopens the recorder released above; an id no
            // longer present ends up empty.
            this.SpeakerDeviceId = string.Empty;
            this.SpeakerDeviceId = selectedDevice;

            this._micNamesList.Clear();

            selectedDevice = this.MicDeviceId;
            this.cmbMicDevice.Items.Clear();
            var micDevices = AudioDevicesManager.GetRecordingDeviceList(RecordingDeviceType.Microphone);
            foreach (var pair in micDevices)
            {
                this._micNamesList.Add(pair);
                this.cmbMicDevice.Items.Add(pair.Value);
            }

            // Same clear-then-restore step for the microphone, reopening its monitoring recorder
            // if the old id is still listed.
            this.MicDeviceId = string.Empty;
            this.MicDeviceId = selectedDevice;
        }

        /// <summary>
        /// The chb recording mic checked changed.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void ChbRecordingMicCheckedChanged(object sender, EventArgs e)
        {
            // The field follows the checkbox on every change, including changes made by the
            // property setter or by the speaker handler.
            this._recordingMic = this.chbRecordingMic.Checked;

            // At least one source must stay recorded: unchecking the microphone while the speaker
            // is off re-checks the speaker, and that change runs
            // ChbRecordingSpeakerCheckedChanged.
            if (!this.chbRecordingMic.Checked && !this.chbRecordingSpeaker.Checked)
            {
                this.chbRecordingSpeaker.Checked = true;
            }
            else
            {
                // With one of the two sources off, ValidateDisconnection forces CanDisconnectOne
                // on.
                this.ValidateDisconnection();
            }
        }

        /// <summary>
        /// The chb recording speaker checked changed.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void ChbRecordingSpeakerCheckedChanged(object sender, EventArgs e)
        {
            // Keeps the field in step with the checkbox, whatever set it.
            this._recordingSpeaker = this.chbRecordingSpeaker.Checked;

            // Mirror of the microphone rule: e.g. with only the speaker checked, unchecking it
            // checks the microphone, so exactly one source remains on.
            if (!this.chbRecordingSpeaker.Checked && !this.chbRecordingMic.Checked)
            {
                this.chbRecordingMic.Checked = true;
            }
            else
            {
                this.ValidateDisconnection();
            }
        }

        /// <summary>
        /// The validate disconnection.
        /// </summary>
        private void ValidateDisconnection()
        {
            // Only when both sources are recorded is the CanDisconnectOne checkbox left as the
            // user set it.
            if (this.chbRecordingSpeaker.Checked && this.chbRecordingMic.Checked)
            {
                return;
            }

            // Recording one source implies this option, so it is switched on; its CheckedChanged
            // handler updates the field.
            this.chbCanDisconnectOne.Checked = true;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">Whether to dispose managed components.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds the timer and tooltip, so disposing it stops the meter updates; the
            // Disposed event then runs AudioDevicesOptionsDisposed to release the audio objects.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// initialize component.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.btnPlay = new System.Windows.Forms.Button();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.cmbSpeakDevice = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbMicDevice = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.chbSyncDeviceWithSkype = new System.Windows.Forms.CheckBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.toolTipCheckSpeakers = new System.Windows.Forms.ToolTip(this.components);
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.chbRecordingSpeaker = new System.Windows.Forms.CheckBox();
            this.chbRecordingMic = new System.Windows.Forms.CheckBox();
            this.chbCanDisconnectOne = new System.Windows.Forms.CheckBox();
            this.chbPlayBeepTone = new System.Windows.Forms.CheckBox();
            this.skypeStyleProgressBarMic = new SkypeRecorder.UI.SkypeStyleProgressBar();
            this.skypeStyleProgressBarSpeaker = new SkypeRecorder.UI.SkypeStyleProgressBar();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chbPlayBeepTone);
            this.groupBox1.Controls.Add(this.chbSyncDeviceWithSkype);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.btnPlay);
            this.groupBox1.Controls.Add(this.skypeStyleProgressBarMic);
            this.groupBox1.Controls.Add(this.skypeStyleProgressBarSpeaker);
            this.groupBox1.Controls.Add(this.pictureBox2);
            this.groupBox1.Controls.Add(this.pictureBox1);
            this.groupBox1.Controls.Add(this.cmbSpeakDevice);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.cmbMicDevice);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(530, 238);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Audio device";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(72, 162);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(42, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Volume";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(72, 96);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(42, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Volume";
            // 
            // btnPlay
            // 
            this.btnPlay.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPlay.Image = global::SkypeRecorder.Properties.Resources.playhs;
            this.btnPlay.Location = new System.Drawing.Point(417, 90);
            this.btnPlay.Name = "btnPlay";
            this.btnPlay.Size = new System.Drawing.Size(44, 23);
            this.btnPlay.TabIndex = 4;
            this.toolTipCheckSpeakers.SetToolTip(this.btnPlay, "Check speakers");
            this.btnPlay.UseVisualStyleBackColor = true;
            this.btnPlay.Click += new System.EventHandler(this.BtnPlayClick);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::SkypeRecorder.Properties.Resources.mic;
            this.pictureBox2.Location = new System.Drawing.Point(34, 124);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(27, 27);
            this.pictureBox2.TabIndex = 13;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::SkypeRecorder.Properties.Resources.Speaker;
            this.pictureBox1.Location = new System.Drawing.Point(34, 58);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(27, 27);
            this.pictureBox1.TabIndex = 12;
            this.pictureBox1.TabStop = false;
            // 
            // cmbSpeakDevice
            // 
            this.cmbSpeakDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSpeakDevice.FormattingEnabled = true;
            this.cmbSpeakDevice.Location = new System.Drawing.Point(144, 61);
            this.cmbSpeakDevice.Name = "cmbSpeakDevice";
            this.cmbSpeakDevice.Size = new System.Drawing.Size(317, 21);
            this.cmbSpeakDevice.TabIndex = 1;
            this.cmbSpeakDevice.SelectedIndexChanged += new System.EventHandler(this.CmbSpeakDeviceSelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(72, 64);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Speaker\r\n(my voice)";
            // 
            // cmbMicDevice
            // 
            this.cmbMicDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMicDevice.FormattingEnabled = true;
            this.cmbMicDevice.Location = new System.Drawing.Point(144, 126);
            this.cmbMicDevice.Name = "cmbMicDevice";
            this.cmbMicDevice.Size = new System.Drawing.Size(317, 21);
            this.cmbMicDevice.TabIndex = 5;
            this.cmbMicDevice.SelectedIndexChanged += new System.EventHandler(this.CmbMicDeviceSelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(72, 129);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(63, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Microphone";
            // 
            // chbSyncDeviceWithSkype
            // 
            this.chbSyncDeviceWithSkype.AutoSize = true;
            this.chbSyncDeviceWithSkype.Checked = true;
            this.chbSyncDeviceWithSkype.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbSyncDeviceWithSkype.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chbSyncDeviceWithSkype.Location = new System.Drawing.Point(16, 26);
            this.chbSyncDeviceWithSkype.Name = "chbSyncDeviceWithSkype";
            this.chbSyncDeviceWithSkype.Size = new System.Drawing.Size(393, 17);
            this.chbSyncDeviceWithSkype.TabIndex = 0;
            this.chbSyncDeviceWithSkype.Text = "Detect active audio device automatically (uncheck to select devices manually)";
            this.chbSyncDeviceWithSkype.UseVisualStyleBackColor = true;
            this.chbSyncDeviceWithSkype.CheckedChanged += new System.EventHandler(this.ChbSyncDeviceWithSkypeCheckedChanged);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Tick += new System.EventHandler(this.Timer1Tick);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.chbRecordingSpeaker);
            this.groupBox3.Controls.Add(this.chbRecordingMic);
            this.groupBox3.Controls.Add(this.chbCanDisconnectOne);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox3.Location = new System.Drawing.Point(0, 238);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(530, 137);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Audio recording mode";
            // 
            // chbRecordingSpeaker
            // 
            this.chbRecordingSpeaker.AutoSize = true;
            this.chbRecordingSpeaker.Checked = true;
            this.chbRecordingSpeaker.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbRecordingSpeaker.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chbRecordingSpeaker.Location = new System.Drawing.Point(34, 49);
            this.chbRecordingSpeaker.Name = "chbRecordingSpeaker";
            this.chbRecordingSpeaker.Size = new System.Drawing.Size(193, 17);
            this.chbRecordingSpeaker.TabIndex = 1;
            this.chbRecordingSpeaker.Text = "Record speaker (participant\'s voice)";
            this.chbRecordingSpeaker.UseVisualStyleBackColor = true;
            this.chbRecordingSpeaker.CheckedChanged += new System.EventHandler(this.ChbRecordingSpeakerCheckedChanged);
            // 
            // chbRecordingMic
            // 
            this.chbRecordingMic.AutoSize = true;
            this.chbRecordingMic.Checked = true;
            this.chbRecordingMic.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbRecordingMic.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chbRecordingMic.Location = new System.Drawing.Point(34, 20);
            this.chbRecordingMic.Name = "chbRecordingMic";
            this.chbRecordingMic.Size = new System.Drawing.Size(167, 17);
            this.chbRecordingMic.TabIndex = 0;
            this.chbRecordingMic.Text = "Record microphone (my voice)";
            this.chbRecordingMic.UseVisualStyleBackColor = true;
            this.chbRecordingMic.CheckedChanged += new System.EventHandler(this.ChbRecordingMicCheckedChanged);
            // 
            // chbCanDisconnectOne
            // 
            this.chbCanDisconnectOne.AutoSize = true;
            this.chbCanDisconnectOne.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chbCanDisconnectOne.Location = new System.Drawing.Point(34, 78);
            this.chbCanDisconnectOne.Name = "chbCanDisconnectOne";
            this.chbCanDisconnectOne.Size = new System.Drawing.Size(372, 17);
            this.chbCanDisconnectOne.TabIndex = 2;
            this.chbCanDisconnectOne.Text = "I can disconnect one device (speaker or microphone) during the recording";
            this.chbCanDisconnectOne.UseVisualStyleBackColor = true;
            this.chbCanDisconnectOne.CheckedChanged += new System.EventHandler(this.ChbCanDisconnectOneCheckedChanged);
            // 
            // chbPlayBeepTone
            // 
            this.chbPlayBeepTone.AutoSize = true;
            this.chbPlayBeepTone.Checked = true;
            this.chbPlayBeepTone.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbPlayBeepTone.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chbPlayBeepTone.Location = new System.Drawing.Point(34, 204);
            this.chbPlayBeepTone.Name = "chbPlayBeepTone";
            this.chbPlayBeepTone.Size = new System.Drawing.Size(260, 17);
            this.chbPlayBeepTone.TabIndex = 14;
            this.chbPlayBeepTone.Text = "Play beep tone when Calrinix starts to record audio";
            this.chbPlayBeepTone.UseVisualStyleBackColor = true;
            this.chbPlayBeepTone.CheckedChanged += new System.EventHandler(this.ChbPlayBeepToneCheckedChanged);
            // 
            // skypeStyleProgressBarMic
            // 
            this.skypeStyleProgressBarMic.Location = new System.Drawing.Point(144, 156);
            this.skypeStyleProgressBarMic.Name = "skypeStyleProgressBarMic";
            this.skypeStyleProgressBarMic.Size = new System.Drawing.Size(256, 27);
            this.skypeStyleProgressBarMic.TabIndex = 7;
            this.skypeStyleProgressBarMic.Value = 10;
            this.skypeStyleProgressBarMic.Visible = false;
            this.skypeStyleProgressBarMic.VolumeLevelVisible = true;
            this.skypeStyleProgressBarMic.VolumeValue = 0;
            // 
            // skypeStyleProgressBarSpeaker
            // 
            this.skypeStyleProgressBarSpeaker.Location = new System.Drawing.Point(144, 90);
            this.skypeStyleProgressBarSpeaker.Name = "skypeStyleProgressBarSpeaker";
            this.skypeStyleProgressBarSpeaker.Size = new System.Drawing.Size(256, 27);
            this.skypeStyleProgressBarSpeaker.TabIndex = 3;
            this.skypeStyleProgressBarSpeaker.Value = 10;
            this.skypeStyleProgressBarSpeaker.Visible = false;
            this.skypeStyleProgressBarSpeaker.VolumeLevelVisible = true;
            this.skypeStyleProgressBarSpeaker.VolumeValue = 0;
            // 
            // AudioDevicesOptions2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.Name = "AudioDevicesOptions2";
            this.Size = new System.Drawing.Size(530, 375);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
