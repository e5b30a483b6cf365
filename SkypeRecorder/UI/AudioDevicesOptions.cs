/*
 * A WinForms options panel for choosing a speaker and a microphone from the lists that
 * AudioDevicesManager returns, with a live level meter and volume meter for each. Picking a
 * device, either in a combo box or through the SpeakerDeviceId and MicDeviceId setters, disposes
 * the previous recorder and starts a new one whose peak events feed a shared peak field. The timer
 * tick moves each peak to its meter and then resets it to zero. The play button plays an embedded
 * MP3 on the chosen speaker. Sync reloads the device lists if they changed and lets the manager
 * pick new device IDs. Disposing the control releases the player, the stream and both recorders.
 */
namespace SkypeRecorder.UI
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.IO;
	using System.Linq;
	using System.Windows.Forms;
	using SkypeRecorder.Core;
	using SkypeRecorder.Core.Recording;
	using SkypeRecorder.Core.SkypeAPI;
	using SkypeRecorder.Properties;

	public class AudioDevicesOptions : UserControl
	{
		/// <summary>
		/// Null until first set and empty when the requested ID is not in the list; only a
		/// non-empty value has an open recorder behind it.
		/// </summary>
		private string _speakerDeviceId;
		private IRecordingDevice _speakerRecorder;
		/// <summary>
		/// Pairs of device ID and display name, in the same order as the cmbSpeakDevice items, so a
		/// combo index maps straight to an ID.
		/// </summary>
		private readonly List<KeyValuePair<string, string>> _speakerNamesList = new List<KeyValuePair<string, string>>();
		/// <summary>
		/// Largest absolute sample seen since the last timer tick; Timer1Tick reads it and sets it
		/// back to 0.
		/// </summary>
		private float _lastSpeakerPeak;

		private string _micDeviceId;
		private IRecordingDevice _micRecorder;
		private readonly List<KeyValuePair<string, string>> _micNamesList = new List<KeyValuePair<string, string>>();
		private float _lastMicPeak;

		private bool _canDisconnectOneDevice;
		private bool _syncDeviceWithSkype;
		private IAudioPlayer _audioPlayer;
		/// <summary>
		/// Memory stream over the embedded MP3, kept open only while a player uses it and disposed
		/// wherever the player is released.
		/// </summary>
		private Stream _mp3TsoiStream;

		private System.ComponentModel.IContainer components;

		public AudioDevicesOptions()
		{
			this.InitializeComponent();

			// No combo item is selected here, so no recorder opens until a device ID is set or the
			// user picks one.
			foreach (var recordingDevice in AudioDevicesManager.GetRecordingDeviceList(RecordingDeviceType.Speakers))
			{
				this._speakerNamesList.Add(recordingDevice);
				this.cmbSpeakDevice.Items.Add(recordingDevice.Value);
			}

			foreach (var recordingDevice in AudioDevicesManager.GetRecordingDeviceList(RecordingDeviceType.Microphone))
			{
				this._micNamesList.Add(recordingDevice);
				this.cmbMicDevice.Items.Add(recordingDevice.Value);
			}

			// Recorders and the player are released by this handler, not by Dispose(bool).
			this.Disposed += this.AudioDevicesOptionsDisposed;
		}

		public string SpeakerDeviceId
		{
			get
			{
				return this._speakerDeviceId;
			}
			set
			{
				// Setting the same ID again keeps the running recorder instead of reopening it.
				if (this._speakerDeviceId == value)
				{
					return;
				}

				// With no match, FirstOrDefault gives a default pair whose Key is null, which the
				// check below relies on.
				var rec = this._speakerNamesList.FirstOrDefault(kvp => kvp.Key == value);
				if (this._speakerRecorder != null)
				{
					this._speakerRecorder.Dispose();
					this._speakerRecorder.SampleAggregator.MaximumCalculated -= this.SpeakerLevelCalculate;
					this._speakerRecorder = null;
				}

				if (rec.Key != null)
				{
					// The field must be set before SelectedIndex: changing the index raises
					// SelectedIndexChanged, which calls this setter with the same ID and is
					// stopped by the equality check above.
					this._speakerDeviceId = value;
					this.cmbSpeakDevice.SelectedIndex = this._speakerNamesList.IndexOf(rec);

					// A null recorder is tolerated; the device then stays selected but Timer1Tick
					// hides its meter.
					this._speakerRecorder = AudioDevicesManager.GetRecordingDevice(this._speakerDeviceId, RecordingDeviceType.Speakers);
					if (this._speakerRecorder != null)
					{
						this._speakerRecorder.SampleAggregator.MaximumCalculated +=
							this.SpeakerLevelCalculate;
						this._speakerRecorder.StartRecording();
					}
				}
				else
				{
					// Unknown IDs fall back to empty; the index -1 event then calls the setter
					// with string.Empty, which returns at once.
					this._speakerDeviceId = string.Empty;
					this.cmbSpeakDevice.SelectedIndex = -1;
				}

				// Playback needs a speaker ID, so the button is off without one.
				this.btnPlay.Enabled = !string.IsNullOrEmpty(this._speakerDeviceId);
			}
		}

		private void SpeakerLevelCalculate(object sender, MaxSampleEventArgs e)
		{
			// For a block with max 0.3 and min -0.7 this stores 0.7, unless a larger peak already
			// came in during the same tick.
			this._lastSpeakerPeak = Math.Max(this._lastSpeakerPeak, Math.Max(e.MaxSample, Math.Abs(e.MinSample)));
		}

		public string MicDeviceId
		{
			get
			{
				return this._micDeviceId;
			}
			set
			{
				if (this._micDeviceId == value)
				{
					return;
				}

				// Same steps as SpeakerDeviceId, without the play button.
				var rec = this._micNamesList.FirstOrDefault(kvp => kvp.Key == value);

				if (this._micRecorder != null)
				{
					this._micRecorder.Dispose();
					this._micRecorder.SampleAggregator.MaximumCalculated -= this.MicVolumeCalculate;
					this._micRecorder = null;
				}

				if (rec.Key != null)
				{
					this._micDeviceId = value;
					this.cmbMicDevice.SelectedIndex = this._micNamesList.IndexOf(rec);

					this._micRecorder = AudioDevicesManager.GetRecordingDevice(this._micDeviceId, RecordingDeviceType.Microphone);
					if (this._micRecorder != null)
					{
						this._micRecorder.SampleAggregator.MaximumCalculated +=
							this.MicVolumeCalculate;
						this._micRecorder.StartRecording();
					}
				}
				else
				{
					this._micDeviceId = string.Empty;
					this.cmbMicDevice.SelectedIndex = -1;
				}
			}
		}

		private void MicVolumeCalculate(object sender, MaxSampleEventArgs e)
		{
			this._lastMicPeak = Math.Max(this._lastMicPeak, Math.Max(e.MaxSample, Math.Abs(e.MinSample)));
		}

		public bool CanDisconnectOneDevice
		{
			get
			{
				return this._canDisconnectOneDevice;
			}
			set
			{
				this._canDisconnectOneDevice = value;
				// Setting Checked raises ChbCanDisconnectOneCheckedChanged, which writes the same
				// value back.
				this.chbCanDisconnectOne.Checked = this._canDisconnectOneDevice;
			}
		}

		public bool SyncDeviceWithSkype
		{
			get
			{
				return this._syncDeviceWithSkype;
			}
			set
			{
				this._syncDeviceWithSkype = value;
				this.chbSyncDeviceWithSkype.Checked = this._syncDeviceWithSkype;
			}
		}

		private void BtnPlayClick(object sender, EventArgs e)
		{
			// A click while playing stops playback, and any other click starts it.
			if (this._audioPlayer != null && this._audioPlayer.PlaybackState == PlaybackState.Playing)
			{
				try
				{
					this.Cursor = Cursors.WaitCursor;
					// The speaker recorder is stopped around stopping the player and restarted
					// after the player and stream are released.
					if (this._speakerRecorder != null && this._speakerRecorder.IsRecordingNow)
					{
						this._speakerRecorder.StopRecording();
					}

					this._audioPlayer.Stop();
					this._audioPlayer.Dispose();
					this._audioPlayer = null;
					if (this._mp3TsoiStream != null)
					{
						this._mp3TsoiStream.Dispose();
						this._mp3TsoiStream = null;
					}

					if (this._speakerRecorder != null && !this._speakerRecorder.IsRecordingNow)
					{
						this._speakerRecorder.StartRecording();
					}
				}
				finally
				{
					this.Cursor = Cursors.Default;
					this.btnPlay.Image = Resources.playhs;
				}
			}
			else
			{
				// The player targets the selected speaker, and PlayerStopped cleans up when
				// playback ends.
				this._audioPlayer = AudioDevicesManager.GetAudioPlayer(this._speakerDeviceId);
				this._audioPlayer.PlayerStopped += this.AudioPlayerPlayerStopped;
				try
				{
					this.Cursor = Cursors.WaitCursor;
					this._mp3TsoiStream = new MemoryStream(Resources.ViktorTsoi);
					this._audioPlayer.Play(this._mp3TsoiStream, GeneralAudioFormats.Mp3);
				}
				catch (Exception ex)
				{
					if (this._mp3TsoiStream != null)
					{
						this._mp3TsoiStream.Dispose();
					}

					if (this._audioPlayer != null)
					{
						this._audioPlayer.Dispose();
						this._audioPlayer = null;
					}

					MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				finally
				{
					this.Cursor = Cursors.Default;
				}

				// The icon shows Stop only if the player survived Play; on failure it was set to
				// null above.
				this.btnPlay.Image = this._audioPlayer != null ? Resources.StopHS : Resources.playhs;
			}
		}

		/// <summary>
		/// Removes its own subscription, releases the player and the stream, and restarts the
		/// speaker recorder if it is not running.
		/// </summary>
		private void AudioPlayerPlayerStopped(object sender, EventArgs e)
		{
			if (this._audioPlayer != null)
			{
				this._audioPlayer.PlayerStopped -= this.AudioPlayerPlayerStopped;
				this._audioPlayer.Dispose();
				this._audioPlayer = null;

				if (this._speakerRecorder != null && !this._speakerRecorder.IsRecordingNow)
				{
					this._speakerRecorder.StartRecording();
				}
			}

			if (this._mp3TsoiStream != null)
			{
				this._mp3TsoiStream.Dispose();
				this._mp3TsoiStream = null;
			}

			this.btnPlay.Image = Resources.playhs;
		}

		/// <summary>
		/// Also called by FillAudioDevices to drop every resource before rebuilding; it leaves the
		/// device ID fields unchanged.
		/// </summary>
		private void AudioDevicesOptionsDisposed(object sender, EventArgs e)
		{
			if (this._audioPlayer != null)
			{
				this._audioPlayer.Stop();
				this._audioPlayer.Dispose();
				this._audioPlayer = null;
			}

			if (this._mp3TsoiStream != null)
			{
				this._mp3TsoiStream.Dispose();
				this._mp3TsoiStream = null;
			}

			if (this._speakerRecorder != null)
			{
				this._speakerRecorder.Dispose();
				this._speakerRecorder.SampleAggregator.MaximumCalculated -= this.SpeakerLevelCalculate;
				this._speakerRecorder = null;
			}

			if (this._micRecorder != null)
			{
				this._micRecorder.Dispose();
				this._micRecorder.SampleAggregator.MaximumCalculated -= this.MicVolumeCalculate;
				this._micRecorder = null;
			}
		}

		private void CmbSpeakDeviceSelectedIndexChanged(object sender, EventArgs e)
		{
			// Works because _speakerNamesList and the combo items share the same order.
			var deviceId = this.cmbSpeakDevice.SelectedIndex < 0 ? string.Empty : this._speakerNamesList[this.cmbSpeakDevice.SelectedIndex].Key;
			this.SpeakerDeviceId = deviceId;

			// An empty selection also hides the speaker meter.
			this.skypeStyleProgressBarSpeaker.Visible = this.cmbSpeakDevice.SelectedIndex >= 0;

			// Switching speakers during playback stops it and resets the icon.
			if (this._audioPlayer != null && this._audioPlayer.PlaybackState == PlaybackState.Playing)
			{
				try
				{
					this.Cursor = Cursors.WaitCursor;

					this._audioPlayer.Stop();
				}
				finally
				{
					this.Cursor = Cursors.Default;
					this.btnPlay.Image = Resources.playhs;
				}
			}
		}

		private void CmbMicDeviceSelectedIndexChanged(object sender, EventArgs e)
		{
			var deviceId = this.cmbMicDevice.SelectedIndex < 0 ? string.Empty : this._micNamesList[this.cmbMicDevice.SelectedIndex].Key;
			this.MicDeviceId = deviceId;

			this.skypeStyleProgressBarMic.Visible = this.cmbMicDevice.SelectedIndex >= 0;
		}

		private void ChbCanDisconnectOneCheckedChanged(object sender, EventArgs e)
		{
			this._canDisconnectOneDevice = this.chbCanDisconnectOne.Checked;
		}

		private void ChbSyncDeviceWithSkypeCheckedChanged(object sender, EventArgs e)
		{
			this._syncDeviceWithSkype = this.chbSyncDeviceWithSkype.Checked;
		}

		private bool _timerFlag;

		private void Timer1Tick(object sender, EventArgs e)
		{
			// In the designer the timer is stopped so no device calls run.
			if (this.DesignMode)
			{
				this.timer1.Stop();
				return;
			}

			// Skips a tick that arrives while an earlier one is still running.
			if (this._timerFlag)
			{
				return;
			}

			this._timerFlag = true;
			try
			{
				this.btnSyncAudio.Enabled = SkypeProxyConnector.GetInstance().IsSkypeAttached;

				// A peak of 0.45 becomes a meter value of 4.
				this.skypeStyleProgressBarSpeaker.Value = (int)(this._lastSpeakerPeak * 10);
				this.skypeStyleProgressBarMic.Value = (int)(this._lastMicPeak * 10);

				this.skypeStyleProgressBarSpeaker.Visible = this._speakerRecorder != null;
				if (this._speakerRecorder != null)
				{
					// A negative scalar hides the volume mark; 0.62 becomes 62.
					float val = this._speakerRecorder.MasterVolumeLevelScalar;
					this.skypeStyleProgressBarSpeaker.VolumeLevelVisible = val >= 0;
					this.skypeStyleProgressBarSpeaker.VolumeValue = val >= 0 ? (int)(val * 100) : 0;
				}

				this.skypeStyleProgressBarMic.Visible = this._micRecorder != null;
				if (this._micRecorder != null)
				{
					float val = this._micRecorder.MasterVolumeLevelScalar;
					this.skypeStyleProgressBarMic.VolumeLevelVisible = val >= 0;
					this.skypeStyleProgressBarMic.VolumeValue = val >= 0 ? (int)(val * 100) : 0;
				}

				// The reset makes the next tick show only samples from its own interval.
				this._lastMicPeak = 0;
				this._lastSpeakerPeak = 0;
			}
			finally
			{
				this._timerFlag = false;
			}
		}

		private void BtnSyncAudioClick(object sender, EventArgs e)
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;
				// The lists are rebuilt only when the device set differs from what the combos
				// show.
				if (this.IsAudioDeviceChanged())
				{
					this.FillAudioDevices();
				}

				string newDeviceId;
				string deviceDescription;
				// The returned device is disposed at once; only the suggested ID in the out value
				// is used.
				using (AudioDevicesManager.GetRecordingDevice(this.SpeakerDeviceId, RecordingDeviceType.Speakers, true, out newDeviceId, out deviceDescription)) { }
				// An empty suggestion keeps the current device.
				if (!string.IsNullOrEmpty(newDeviceId))
				{
					this.SpeakerDeviceId = newDeviceId;
				}

				string newMicDeviceId;
				string micDescription;
				using (AudioDevicesManager.GetRecordingDevice(this.MicDeviceId, RecordingDeviceType.Microphone, true, out newMicDeviceId, out micDescription)) { }
				if (!string.IsNullOrEmpty(newMicDeviceId))
				{
					this.MicDeviceId = newMicDeviceId;
				}
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}

			MessageBox.Show("Operation completed", "Calrinix Call Recorder", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// Compares the count, then each pair by position, so two devices that swapped places also
		/// count as a change.
		/// </summary>
		private bool IsAudioDeviceChanged()
		{
			var speakers = AudioDevicesManager.GetRecordingDeviceList(RecordingDeviceType.Speakers).ToList();
			if (this._speakerNamesList.Count != speakers.Count)
			{
				return true;
			}

			if (speakers.Where((t, i) => t.Key != this._speakerNamesList[i].Key || t.Value != this._speakerNamesList[i].Value).Any())
			{
				return true;
			}

			var mics = AudioDevicesManager.GetRecordingDeviceList(RecordingDeviceType.Microphone).ToList();
			if (mics.Count != this._micNamesList.Count)
			{
				return true;
			}

			return mics.Where((t, i) => t.Key != this._micNamesList[i].Key || t.Value != this._micNamesList[i].Value).Any();
		}

		private void FillAudioDevices()
		{
			try
			{
				// Releases the player and recorders first, with any exception ignored.
				this.AudioDevicesOptionsDisposed(null, null);
			}
			catch
			{
			}

			this._speakerNamesList.Clear();
			// Saved before the list is refilled so the same device can be selected again
			// afterwards.
			var curSpeakDevId = this.SpeakerDeviceId;
			this.cmbSpeakDevice.Items.Clear();
			foreach (var recordingDevice in AudioDevicesManager.GetRecordingDeviceList(RecordingDeviceType.Speakers))
			{
				this._speakerNamesList.Add(recordingDevice);
				this.cmbSpeakDevice.Items.Add(recordingDevice.Value);
			}

			// Setting the ID to empty first gets past the setter's equality check, so a fresh
			// recorder opens for the rebuilt list; if the saved ID is gone, the selection stays
			// empty.
			this.SpeakerDeviceId = string.Empty;
			this.SpeakerDeviceId = curSpeakDevId;

			this._micNamesList.Clear();
			var curMicDevId = this.MicDeviceId;
			this.cmbMicDevice.Items.Clear();

			foreach (var recordingDevice in AudioDevicesManager.GetRecordingDeviceList(RecordingDeviceType.Microphone))
			{
				this._micNamesList.Add(recordingDevice);
				this.cmbMicDevice.Items.Add(recordingDevice.Value);
			}

			this.MicDeviceId = string.Empty;
			this.MicDeviceId = curMicDevId;
		}

		/// <summary>
		/// Only designer components are disposed here; device resources go through the Disposed
		/// handler.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Both meters start hidden, and the timer is enabled here with the default interval, so
		/// ticks begin as soon as the control is created.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.btnSyncAudio = new System.Windows.Forms.Button();
			this.chbSyncDeviceWithSkype = new System.Windows.Forms.CheckBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.chbCanDisconnectOne = new System.Windows.Forms.CheckBox();
			this.btnPlay = new System.Windows.Forms.Button();
			this.skypeStyleProgressBarMic = new SkypeStyleProgressBar();
			this.skypeStyleProgressBarSpeaker = new SkypeStyleProgressBar();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.cmbSpeakDevice = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.cmbMicDevice = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.toolTipCheckSpeakers = new System.Windows.Forms.ToolTip(this.components);
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.btnSyncAudio);
			this.groupBox1.Controls.Add(this.chbSyncDeviceWithSkype);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.chbCanDisconnectOne);
			this.groupBox1.Controls.Add(this.btnPlay);
			this.groupBox1.Controls.Add(this.skypeStyleProgressBarMic);
			this.groupBox1.Controls.Add(this.skypeStyleProgressBarSpeaker);
			this.groupBox1.Controls.Add(this.pictureBox2);
			this.groupBox1.Controls.Add(this.pictureBox1);
			this.groupBox1.Controls.Add(this.cmbSpeakDevice);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.cmbMicDevice);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(491, 209);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Audio device";
			// 
			// btnSyncAudio
			// 
			this.btnSyncAudio.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSyncAudio.Image = global::SkypeRecorder.Properties.Resources.SyncAudio;
			this.btnSyncAudio.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnSyncAudio.Location = new System.Drawing.Point(369, 149);
			this.btnSyncAudio.Name = "btnSyncAudio";
			this.btnSyncAudio.Size = new System.Drawing.Size(92, 23);
			this.btnSyncAudio.TabIndex = 5;
			this.btnSyncAudio.Text = "Sync now";
			this.btnSyncAudio.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.toolTipCheckSpeakers.SetToolTip(this.btnSyncAudio, "Sync the audio device with Skype now");
			this.btnSyncAudio.UseVisualStyleBackColor = true;
			this.btnSyncAudio.Click += new System.EventHandler(this.BtnSyncAudioClick);
			// 
			// chbSyncDeviceWithSkype
			// 
			this.chbSyncDeviceWithSkype.AutoSize = true;
			this.chbSyncDeviceWithSkype.Checked = true;
			this.chbSyncDeviceWithSkype.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chbSyncDeviceWithSkype.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chbSyncDeviceWithSkype.Location = new System.Drawing.Point(34, 152);
			this.chbSyncDeviceWithSkype.Name = "chbSyncDeviceWithSkype";
			this.chbSyncDeviceWithSkype.Size = new System.Drawing.Size(244, 17);
			this.chbSyncDeviceWithSkype.TabIndex = 2;
			this.chbSyncDeviceWithSkype.Text = "Sync the audio device with Skype during a call";
			this.chbSyncDeviceWithSkype.UseVisualStyleBackColor = true;
			this.chbSyncDeviceWithSkype.CheckedChanged += new System.EventHandler(this.ChbSyncDeviceWithSkypeCheckedChanged);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(72, 126);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(42, 13);
			this.label4.TabIndex = 15;
			this.label4.Text = "Volume";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(72, 60);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(42, 13);
			this.label3.TabIndex = 14;
			this.label3.Text = "Volume";
			// 
			// chbCanDisconnectOne
			// 
			this.chbCanDisconnectOne.AutoSize = true;
			this.chbCanDisconnectOne.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chbCanDisconnectOne.Location = new System.Drawing.Point(34, 175);
			this.chbCanDisconnectOne.Name = "chbCanDisconnectOne";
			this.chbCanDisconnectOne.Size = new System.Drawing.Size(223, 17);
			this.chbCanDisconnectOne.TabIndex = 3;
			this.chbCanDisconnectOne.Text = "I can disconnect one device during record";
			this.chbCanDisconnectOne.UseVisualStyleBackColor = true;
			this.chbCanDisconnectOne.CheckedChanged += new System.EventHandler(this.ChbCanDisconnectOneCheckedChanged);
			// 
			// btnPlay
			// 
			this.btnPlay.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnPlay.Image = global::SkypeRecorder.Properties.Resources.playhs;
			this.btnPlay.Location = new System.Drawing.Point(417, 54);
			this.btnPlay.Name = "btnPlay";
			this.btnPlay.Size = new System.Drawing.Size(44, 23);
			this.btnPlay.TabIndex = 4;
			this.toolTipCheckSpeakers.SetToolTip(this.btnPlay, "Check speakers");
			this.btnPlay.UseVisualStyleBackColor = true;
			this.btnPlay.Click += new System.EventHandler(this.BtnPlayClick);
			// 
			// skypeStyleProgressBarMic
			// 
			this.skypeStyleProgressBarMic.Location = new System.Drawing.Point(144, 120);
			this.skypeStyleProgressBarMic.Name = "skypeStyleProgressBarMic";
			this.skypeStyleProgressBarMic.Size = new System.Drawing.Size(256, 27);
			this.skypeStyleProgressBarMic.TabIndex = 4;
			this.skypeStyleProgressBarMic.Value = 10;
			this.skypeStyleProgressBarMic.Visible = false;
			this.skypeStyleProgressBarMic.VolumeLevelVisible = true;
			this.skypeStyleProgressBarMic.VolumeValue = 0;
			// 
			// skypeStyleProgressBarSpeaker
			// 
			this.skypeStyleProgressBarSpeaker.Location = new System.Drawing.Point(144, 54);
			this.skypeStyleProgressBarSpeaker.Name = "skypeStyleProgressBarSpeaker";
			this.skypeStyleProgressBarSpeaker.Size = new System.Drawing.Size(256, 27);
			this.skypeStyleProgressBarSpeaker.TabIndex = 2;
			this.skypeStyleProgressBarSpeaker.Value = 10;
			this.skypeStyleProgressBarSpeaker.Visible = false;
			this.skypeStyleProgressBarSpeaker.VolumeLevelVisible = true;
			this.skypeStyleProgressBarSpeaker.VolumeValue = 0;
			// 
			// pictureBox2
			// 
			this.pictureBox2.Image = global::SkypeRecorder.Properties.Resources.mic;
			this.pictureBox2.Location = new System.Drawing.Point(34, 88);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(27, 27);
			this.pictureBox2.TabIndex = 13;
			this.pictureBox2.TabStop = false;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = global::SkypeRecorder.Properties.Resources.Speaker;
			this.pictureBox1.Location = new System.Drawing.Point(34, 22);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(27, 27);
			this.pictureBox1.TabIndex = 12;
			this.pictureBox1.TabStop = false;
			// 
			// cmbSpeakDevice
			// 
			this.cmbSpeakDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbSpeakDevice.FormattingEnabled = true;
			this.cmbSpeakDevice.Location = new System.Drawing.Point(144, 25);
			this.cmbSpeakDevice.Name = "cmbSpeakDevice";
			this.cmbSpeakDevice.Size = new System.Drawing.Size(317, 21);
			this.cmbSpeakDevice.TabIndex = 0;
			this.cmbSpeakDevice.SelectedIndexChanged += new System.EventHandler(this.CmbSpeakDeviceSelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(72, 28);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(47, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Speaker";
			// 
			// cmbMicDevice
			// 
			this.cmbMicDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbMicDevice.FormattingEnabled = true;
			this.cmbMicDevice.Location = new System.Drawing.Point(144, 90);
			this.cmbMicDevice.Name = "cmbMicDevice";
			this.cmbMicDevice.Size = new System.Drawing.Size(317, 21);
			this.cmbMicDevice.TabIndex = 1;
			this.cmbMicDevice.SelectedIndexChanged += new System.EventHandler(this.CmbMicDeviceSelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(72, 93);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(63, 13);
			this.label2.TabIndex = 4;
			this.label2.Text = "Microphone";
			// 
			// timer1
			// 
			this.timer1.Enabled = true;
			this.timer1.Tick += new System.EventHandler(this.Timer1Tick);
			// 
			// AudioDevicesOptions
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBox1);
			this.Name = "AudioDevicesOptions";
			this.Size = new System.Drawing.Size(491, 209);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.ComboBox cmbSpeakDevice;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cmbMicDevice;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button btnPlay;
		private SkypeStyleProgressBar skypeStyleProgressBarMic;
		private SkypeStyleProgressBar skypeStyleProgressBarSpeaker;
		private System.Windows.Forms.CheckBox chbCanDisconnectOne;
		/// <summary>
		/// Drives the meter refresh in Timer1Tick.
		/// </summary>
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private ToolTip toolTipCheckSpeakers;
		private System.Windows.Forms.Button btnSyncAudio;
		private System.Windows.Forms.CheckBox chbSyncDeviceWithSkype;
	}
}
