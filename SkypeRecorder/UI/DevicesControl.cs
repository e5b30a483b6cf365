/*
 * Shows the speaker and microphone devices of a RecordingModel with live level meters, plus a
 * video-recording status line, by polling the model on a WinForms timer instead of reacting to
 * model events. The timer runs only while the parent form is visible, ticks every 100 ms during
 * recording and every 500 ms otherwise. During recording, if a setting allows it and both devices
 * exist, each device label is swapped for a check box so one device can be switched off. The check
 * handlers write that choice back to the model and refuse to clear both boxes. Other handlers open
 * a mail client, offer an upgrade and inspect window captions.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using SkypeRecorder.Core;
using SkypeRecorder.Core.Models;
using SkypeRecorder.Core.SkypeAPI;
using SkypeRecorder.Properties;
using SkypeRecorder.Core.WinAPI;
using Calrinix.Video;

namespace SkypeRecorder.UI
{
	public class DevicesControl : UserControl
	{
		/// <summary>
		/// Shown instead of a device name when there is no model or the device id is "-1".
		/// </summary>
		private const string NoneDeviceName = "None";
        /// <summary>
        /// Set while a tick is running, so a tick that arrives before the previous one finishes
        /// returns without doing anything.
        /// </summary>
        private bool _timerFlag;
        /// <summary>
        /// While a video task runs, the status colour switches between this and the default text
        /// colour on every video refresh, so the status line blinks.
        /// </summary>
        private readonly Color _runningVideoColor = Color.DarkGreen;
        private const string VideoDeviceEnableState = "Video recording: ";
        /// <summary>
        /// The video block in TimerTick runs only when more than 500 ms have passed since this
        /// time, even when ticks come every 100 ms.
        /// </summary>
        private DateTime _lastVideoFontUpdateTime = DateTime.Now;
        /// <summary>
        /// One font instance, reused for the video status label on every refresh.
        /// </summary>
        private Font _regFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
        private readonly Bitmap _videoDisabledBitmap = Resources.VideoDisabled;
        private readonly Bitmap _videoEnabledBitmap = Resources.Video;

        private IContainer components;
        private GroupBox groupBox1;
        private PictureBox pictureBox2;
        private PictureBox pictureBox1;
        private Label lbSpeaker;
        private Label lbMic;
        private Timer _timer;
        private SkypeStyleProgressBar skypeProgressBarMic;
        private SkypeStyleProgressBar skypeProgressBarSpeaker;
        private CheckBox chbMic;
        private CheckBox chbSpeaker;
        private LinkLabel linkLabel1;
        private PictureBox pictVideo;
        private Label lbVideoStatus;
        private LinkLabel llbVideoDisabled;
        private Button button1;

        public DevicesControl()
		{
			InitializeComponent();
			// The check boxes are designed at X 59 and the labels at X 56, so this aligns them.
			// Swapping a label for its check box then keeps the device name in the same column.
			chbSpeaker.Location = new Point(lbSpeaker.Location.X, chbSpeaker.Location.Y);
			chbMic.Location = new Point(lbMic.Location.X, chbMic.Location.Y);
		}

		/// <summary>
		/// If no form is found here, nothing is subscribed and the timer keeps running from its
		/// designer setting.
		/// </summary>
		protected override void OnHandleCreated(EventArgs e)
		{
			Form parentForm = FindForm();
			if (parentForm != null)
				parentForm.VisibleChanged += ParentFormVisibleChanged; 
			base.OnHandleCreated(e);
		}

		/// <summary>
		/// Stops polling while the form is hidden and restarts it when the form is shown; a sender
		/// that is not a Form is ignored.
		/// </summary>
		private void ParentFormVisibleChanged(object sender, EventArgs e)
		{
			Form parentForm = sender as Form;
			if (parentForm == null)
				return;

			_timer.Enabled = parentForm.Visible;
		}

		/// <summary>
		/// Polled on every tick; while it is null both devices read "None" and both meters are
		/// hidden.
		/// </summary>
		public RecordingModel RecordingModel { get; set; }

		private void TimerTick(object sender, EventArgs e)
		{
			if (DesignMode)
			{
				_timer.Stop();
				return;
			}

			if (_timerFlag)
				return;

			_timerFlag = true;

			try
			{
				// Faster polling while recording keeps the meters live; the designer's 200 ms
				// applies only until the first tick.
				_timer.Interval = RecordingModel != null && RecordingModel.RecordingState == RecordingState.Recording ? 100 : 500;

				if (RecordingModel == null)
				{
					lbMic.Text = lbSpeaker.Text = chbMic.Text = chbSpeaker.Text = NoneDeviceName;
					skypeProgressBarSpeaker.Visible = skypeProgressBarMic.Visible = false;
					return;
				} 

				// A device id of "-1" means no device is selected, so the stored name is not
				// shown.
				lbSpeaker.Text = chbSpeaker.Text = RecordingModel.SpeakerDeviceId == "-1" ? NoneDeviceName : RecordingModel.SpeakerDeviceName;
				lbMic.Text = chbMic.Text = RecordingModel.MicDeviceId == "-1" ? NoneDeviceName : RecordingModel.MicDeviceName;

				chbSpeaker.Checked = RecordingModel.RecordingSpeaker;
				chbMic.Checked = RecordingModel.RecordingMic;
				// The check boxes appear only when both devices exist, because switching off the
				// only device would leave nothing to record.
				bool canDisconnectOneDevice = LocalSettings.Default.CanDisconnectOneDevice && RecordingModel.MicDeviceId != "-1" && RecordingModel.SpeakerDeviceId != "-1";

				float volumeLevel = RecordingModel.SpeakerMasterVolumeLevel;
				skypeProgressBarSpeaker.VolumeLevelVisible = volumeLevel >= 0.0f;
				// A negative level means the volume is unknown: 0.75 gives 75 with the volume mark
				// shown, while -1 gives 0 with the mark hidden.
				skypeProgressBarSpeaker.VolumeValue = volumeLevel >= 0.0f ? (int)(volumeLevel * 100.0f) : 0;
				// The peak is scaled by 10, so 4.2 becomes 42; zero or negative becomes 0.
				skypeProgressBarSpeaker.Value = RecordingModel.SpeakerLastPeak > 0 ? (int)(RecordingModel.SpeakerLastPeak * 10.0f) : 0;
				// Resetting after each read makes every tick show only the peak collected since
				// the previous tick.
				RecordingModel.SpeakerResetSampleAggregator();
				// The meter is shown only while recording an existing device; in check-box mode it
				// also follows whether that device is still being recorded.
				if (RecordingModel.RecordingState == RecordingState.Recording && RecordingModel.SpeakerDeviceId != "-1")
				{
					if (canDisconnectOneDevice)
					{
						lbSpeaker.Visible = false;
						chbSpeaker.Visible = true;
						skypeProgressBarSpeaker.Visible = chbSpeaker.Checked;
					}
					else
					{
						lbSpeaker.Visible = true;
						chbSpeaker.Visible = false;
						skypeProgressBarSpeaker.Visible = true;
					}
				}
				else
				{
					lbSpeaker.Visible = true;
					chbSpeaker.Visible = false;
					skypeProgressBarSpeaker.Visible = false;
				}

				// The same steps as for the speaker, applied to the microphone.
				volumeLevel = RecordingModel.MicMasterVolumeLevel;
				skypeProgressBarMic.VolumeLevelVisible = volumeLevel >= 0.0f;
				skypeProgressBarMic.VolumeValue = volumeLevel >= 0.0f ? (int)(volumeLevel * 100.0f) : 0;
				skypeProgressBarMic.Value = RecordingModel.MicLastPeak > 0 ? (int)(RecordingModel.MicLastPeak * 10.0f) : 0;
				RecordingModel.MicResetSampleAggregator();
				if (RecordingModel.RecordingState == RecordingState.Recording && RecordingModel.MicDeviceId != "-1")
				{
					if (canDisconnectOneDevice)
					{
						lbMic.Visible = false;
						chbMic.Visible = true;
						skypeProgressBarMic.Visible = chbMic.Checked;
					}
					else
					{
						lbMic.Visible = true;
						chbMic.Visible = false;
						skypeProgressBarMic.Visible = true;
					}
				}
				else
				{
					lbMic.Visible = true;
					chbMic.Visible = false;
					skypeProgressBarMic.Visible = false;
				}

				if ((DateTime.Now - _lastVideoFontUpdateTime).TotalMilliseconds > 500)
				{
					_lastVideoFontUpdateTime = DateTime.Now;
					// Only premium builds with an active trial show the live status; every other
					// case shows the disabled link instead.
					if (LocalSettings.IsPremiumVersion && !LocalSettings.IsTrialExpired)
					{
						pictVideo.Image = LocalSettings.IsTrialExpired ? _videoDisabledBitmap : _videoEnabledBitmap;
						llbVideoDisabled.Visible = false;
						lbVideoStatus.Visible = true;
						if (RecordingModel.RecordingState == RecordingState.Recording)
						{
							// With a running video task, the status shows its source kind and
							// quality; otherwise it summarises whether the call rules include
							// video.
							VideoRecordingTask vrt = RecordingModel.CurrentVideoTask;
							if (vrt != null)
							{
								string st = vrt.DeviceType == VideoDeviceType.Camera ? "Calls, " : "Screencast, ";
								lbVideoStatus.Text = st + vrt.GetQualityString();
							}
							else
							{
								// "Calls - Enabled" appears when either the incoming or the
								// outgoing rule is VideoOnly or VideoAndVoice.
								lbVideoStatus.Text = VideoDeviceEnableState +
													(LocalSettings.Default.ActionForIncomingCall == RuleForRecording.VideoOnly || LocalSettings.Default.ActionForIncomingCall == RuleForRecording.VideoAndVoice ||
													 LocalSettings.Default.ActionForOutgoingCall == RuleForRecording.VideoOnly || LocalSettings.Default.ActionForOutgoingCall == RuleForRecording.VideoAndVoice
														  ? " Calls - Enabled,"
														  : "Calls - Disabled,") + " Screencasts - Enabled";
							}
							// With a task running, the colour flips on each 500 ms refresh; with
							// no task it stays the default.
							if (lbVideoStatus.ForeColor == _runningVideoColor || vrt == null)
							{
								lbVideoStatus.ForeColor = SystemColors.ControlText;
								lbVideoStatus.Font = _regFont;
							}
							else
							{
								lbVideoStatus.ForeColor = _runningVideoColor;
								lbVideoStatus.Font = _regFont;
							}
						}
						else
						{
							lbVideoStatus.Text = VideoDeviceEnableState +
												(LocalSettings.Default.ActionForIncomingCall == RuleForRecording.VideoOnly || LocalSettings.Default.ActionForIncomingCall == RuleForRecording.VideoAndVoice ||
												 LocalSettings.Default.ActionForOutgoingCall == RuleForRecording.VideoOnly || LocalSettings.Default.ActionForOutgoingCall == RuleForRecording.VideoAndVoice
													  ? "Calls - Enabled,"
													  : "Calls - Disabled,") + " Screencasts - Enabled";
							lbVideoStatus.ForeColor = SystemColors.ControlText;
							lbVideoStatus.Font = _regFont;
						}
					}
					else
					{
						pictVideo.Image = _videoDisabledBitmap;
						llbVideoDisabled.Text = LocalSettings.IsPremiumVersion ? "Video recording is disabled" : "Video recording is unavailable for this version";
						llbVideoDisabled.Visible = true;
						lbVideoStatus.Visible = false;
					}
				}
			}
			finally
			{
				// The guard is cleared even after the null-model return or an exception, so later
				// ticks are not blocked.
				_timerFlag = false;
			}
		}

		/// <summary>
		/// Setting Checked back to true runs this handler again. For example, unchecking the
		/// speaker while the microphone is already off restores the check, shows the warning, and
		/// the re-entered call then stores RecordingSpeaker = true.
		/// </summary>
		private void ChbSpeakerCheckedChanged(object sender, EventArgs e)
		{ 
			if (RecordingModel != null)
			{
				if (!chbMic.Checked && !chbSpeaker.Checked)
				{
					chbSpeaker.Checked = true;
					MessageBoxOnlyOneDevice();
				}
				else
					RecordingModel.RecordingSpeaker = chbSpeaker.Checked;
			}
		}

		/// <summary>
		/// Mirrors the speaker handler: the last remaining checked box cannot be cleared.
		/// </summary>
		private void ChbMicCheckedChanged(object sender, EventArgs e)
		{
			if (RecordingModel != null)
			{
				if (!chbMic.Checked && !chbSpeaker.Checked)
				{
					chbMic.Checked = true;
					MessageBoxOnlyOneDevice();
				}
				else
					RecordingModel.RecordingMic = chbMic.Checked;
			}
		}

		private void MessageBoxOnlyOneDevice()
		{
			MessageBox.Show( "You can disconnect only one device.",
                "Calrinix Call Recorder - Warning",
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);
		}

		/// <summary>
		/// Opens the default mail handler with a mailto URI; if Process.Start throws
		/// Win32Exception, the address is shown in a message box instead.
		/// </summary>
		private void LinkLabel1LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			const string mailAddr = "feedback@callrecorder.example";
			const string mailSubject = "Feedback about Calrinix Call Recorder";
			string message = "To provide feedback please send mail to" + Environment.NewLine + "   " + mailAddr;
			const string mailsto = "mailto:" + mailAddr + "?subject=" + mailSubject;
			const string header = "Send feedback";
			try
			{
				// The using disposes the returned Process handle, and it also accepts a null
				// return.
				using (Process.Start(mailsto)){}
			}
			catch (Win32Exception)
			{
				MessageBox.Show(message, header, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		private void LlbVideoDisabledClick(object sender, EventArgs e)
		{
			// Shows the upgrade prompt only for freeware or an expired premium trial; in other
			// cases a click does nothing.
			if (LocalSettings.IsFreewareVersion ||
				(LocalSettings.IsPremiumVersion && LocalSettings.IsTrialExpired))
				LicenseForm.MessageForUpgrateToPremiumVersion();
		}

		/// <summary>
		/// From WindowList.GetAllWindows, keeps the window with one fixed class name and the
		/// largest handle value. It shows that window's caption and handle, then reinitialises the
		/// JSON settings and restarts process monitoring. The button is hidden in the designer.
		/// </summary>
		private void button1_Click(object sender, EventArgs e)
		{
			IntPtr bestHandle = IntPtr.Zero;
			string bestCaption = string.Empty;
			List<WindowInformation> wis = WindowList.GetAllWindows();
			for(int i = 0; i < wis.Count; i++)
			{
				string falseCaption = wis[i].Caption;
				if (wis[i].Class == "TeamsWebView" && wis[i].Handle.ToInt64() > bestHandle.ToInt64())
				{
					bestHandle = wis[i].Handle;
					bestCaption = falseCaption;
				}
			}
			// The caption is cut at its last "|", so "Weekly sync | Chat" becomes "Weekly sync"; a
			// "|" at position 0 leaves the caption whole.
			if ( bestCaption.Contains("|") )
			{
				int index = bestCaption.LastIndexOf("|", StringComparison.Ordinal);
				if ( index > 0)
					bestCaption = bestCaption.Substring(0, index).Trim();
			}
			MessageBox.Show("windowCaption - " + bestCaption + Environment.NewLine +
							"winHandle - " + bestHandle);

			JsonSettings.ReInitialise();
			ProcessMonitor.StartMonitoring(true);
		}

		protected override void Dispose(bool disposing)
		{
			// The timer was created with the components container, so it is disposed here together
			// with it.
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// lbVideoStatus and llbVideoDisabled share one position, and TimerTick keeps only one of
		/// them visible; each label and its check box are swapped the same way.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			groupBox1 = new GroupBox();
			button1 = new Button();
			lbVideoStatus = new Label();
			llbVideoDisabled = new LinkLabel();
			pictVideo = new PictureBox();
			linkLabel1 = new LinkLabel();
			chbMic = new CheckBox();
			chbSpeaker = new CheckBox();
			pictureBox2 = new PictureBox();
			pictureBox1 = new PictureBox();
			lbSpeaker = new Label();
			lbMic = new Label();
			skypeProgressBarMic = new SkypeStyleProgressBar();
			skypeProgressBarSpeaker = new SkypeStyleProgressBar();
			_timer = new Timer(components);
			groupBox1.SuspendLayout();
			((ISupportInitialize)(pictVideo)).BeginInit();
			((ISupportInitialize)(pictureBox2)).BeginInit();
			((ISupportInitialize)(pictureBox1)).BeginInit();
			SuspendLayout();
			// 
			// groupBox1
			// 
			groupBox1.BackgroundImageLayout = ImageLayout.Zoom;
			groupBox1.Controls.Add(button1);
			groupBox1.Controls.Add(lbVideoStatus);
			groupBox1.Controls.Add(llbVideoDisabled);
			groupBox1.Controls.Add(pictVideo);
			groupBox1.Controls.Add(linkLabel1);
			groupBox1.Controls.Add(chbMic);
			groupBox1.Controls.Add(chbSpeaker);
			groupBox1.Controls.Add(pictureBox2);
			groupBox1.Controls.Add(pictureBox1);
			groupBox1.Controls.Add(lbSpeaker);
			groupBox1.Controls.Add(lbMic);
			groupBox1.Controls.Add(skypeProgressBarMic);
			groupBox1.Controls.Add(skypeProgressBarSpeaker);
			groupBox1.Dock = DockStyle.Fill;
			groupBox1.Location = new Point(7, 0);
			groupBox1.Name = "groupBox1";
			groupBox1.Size = new Size(342, 142);
			groupBox1.TabIndex = 0;
			groupBox1.TabStop = false;
			groupBox1.Text = "Devices";
			// 
			// button1
			// 
			button1.Location = new Point(145, 9);
			button1.Name = "button1";
			button1.Size = new Size(90, 19);
			button1.TabIndex = 22;
			button1.Text = "Print CallLog";
			button1.UseVisualStyleBackColor = true;
			button1.Visible = false;
			button1.Click += button1_Click;
			// 
			// lbVideoStatus
			// 
			lbVideoStatus.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			lbVideoStatus.AutoEllipsis = true;
			lbVideoStatus.Location = new Point(56, 113);
			lbVideoStatus.Name = "lbVideoStatus";
			lbVideoStatus.Size = new Size(280, 13);
			lbVideoStatus.TabIndex = 19;
			lbVideoStatus.Text = "Video recording is enabled";
			lbVideoStatus.Visible = false;
			// 
			// llbVideoDisabled
			// 
			llbVideoDisabled.AutoSize = true;
			llbVideoDisabled.Location = new Point(56, 113);
			llbVideoDisabled.Name = "llbVideoDisabled";
			llbVideoDisabled.Size = new Size(133, 13);
			llbVideoDisabled.TabIndex = 21;
			llbVideoDisabled.TabStop = true;
			llbVideoDisabled.Text = "Video recording is disabled";
			llbVideoDisabled.Click += LlbVideoDisabledClick;
			// 
			// pictVideo
			// 
			pictVideo.Image = Resources.Video;
			pictVideo.Location = new Point(18, 105);
			pictVideo.Name = "pictVideo";
			pictVideo.Size = new Size(27, 27);
			pictVideo.SizeMode = PictureBoxSizeMode.Zoom;
			pictVideo.TabIndex = 18;
			pictVideo.TabStop = false;
			// 
			// linkLabel1
			// 
			linkLabel1.AutoSize = true;
			linkLabel1.Location = new Point(257, 12);
			linkLabel1.Name = "linkLabel1";
			linkLabel1.Size = new Size(80, 13);
			linkLabel1.TabIndex = 17;
			linkLabel1.TabStop = true;
			linkLabel1.Text = "Send feedback";
			linkLabel1.LinkClicked += LinkLabel1LinkClicked;
			// 
			// chbMic
			// 
			chbMic.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			chbMic.AutoEllipsis = true;
			chbMic.Location = new Point(59, 71);
			chbMic.Name = "chbMic";
			chbMic.Size = new Size(277, 17);
			chbMic.TabIndex = 17;
			chbMic.Text = "Select microphone device";
			chbMic.UseVisualStyleBackColor = true;
			chbMic.Visible = false;
			chbMic.CheckedChanged += ChbMicCheckedChanged;
			// 
			// chbSpeaker
			// 
			chbSpeaker.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			chbSpeaker.AutoEllipsis = true;
			chbSpeaker.Location = new Point(59, 27);
			chbSpeaker.Name = "chbSpeaker";
			chbSpeaker.Size = new Size(277, 17);
			chbSpeaker.TabIndex = 16;
			chbSpeaker.Text = "Select speaker device";
			chbSpeaker.UseVisualStyleBackColor = true;
			chbSpeaker.Visible = false;
			chbSpeaker.CheckedChanged += ChbSpeakerCheckedChanged;
			// 
			// pictureBox2
			// 
			pictureBox2.Image = Resources.mic;
			pictureBox2.Location = new Point(18, 69);
			pictureBox2.Name = "pictureBox2";
			pictureBox2.Size = new Size(27, 27);
			pictureBox2.TabIndex = 12;
			pictureBox2.TabStop = false;
			// 
			// pictureBox1
			// 
			pictureBox1.Image = Resources.Speaker;
			pictureBox1.Location = new Point(18, 26);
			pictureBox1.Name = "pictureBox1";
			pictureBox1.Size = new Size(27, 27);
			pictureBox1.TabIndex = 11;
			pictureBox1.TabStop = false;
			// 
			// lbSpeaker
			// 
			lbSpeaker.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			lbSpeaker.AutoEllipsis = true;
			lbSpeaker.Location = new Point(56, 29);
			lbSpeaker.Name = "lbSpeaker";
			lbSpeaker.Size = new Size(280, 13);
			lbSpeaker.TabIndex = 8;
			lbSpeaker.Text = "Select speaker device";
			lbSpeaker.TextAlign = ContentAlignment.BottomLeft;
			// 
			// lbMic
			// 
			lbMic.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			lbMic.AutoEllipsis = true;
			lbMic.Location = new Point(56, 71);
			lbMic.Name = "lbMic";
			lbMic.Size = new Size(280, 13);
			lbMic.TabIndex = 9;
			lbMic.Text = "Select microphone device";
			// 
			// skypeProgressBarMic
			// 
			skypeProgressBarMic.Location = new Point(56, 82);
			skypeProgressBarMic.Name = "skypeProgressBarMic";
			skypeProgressBarMic.Size = new Size(256, 27);
			skypeProgressBarMic.TabIndex = 14;
			skypeProgressBarMic.Value = 10;
			skypeProgressBarMic.Visible = false;
			skypeProgressBarMic.VolumeLevelVisible = true;
			skypeProgressBarMic.VolumeValue = 0;
			// 
			// skypeProgressBarSpeaker
			// 
			skypeProgressBarSpeaker.Location = new Point(56, 39);
			skypeProgressBarSpeaker.Name = "skypeProgressBarSpeaker";
			skypeProgressBarSpeaker.Size = new Size(256, 25);
			skypeProgressBarSpeaker.TabIndex = 13;
			skypeProgressBarSpeaker.Value = 10;
			skypeProgressBarSpeaker.Visible = false;
			skypeProgressBarSpeaker.VolumeLevelVisible = true;
			skypeProgressBarSpeaker.VolumeValue = 0;
			// 
			// _timer
			// 
			_timer.Enabled = true;
			_timer.Interval = 200;
			_timer.Tick += TimerTick;
			// 
			// DevicesControl
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(groupBox1);
			Name = "DevicesControl";
			Padding = new Padding(7, 0, 0, 0);
			Size = new Size(349, 142);
			groupBox1.ResumeLayout(false);
			groupBox1.PerformLayout();
			((ISupportInitialize)(pictVideo)).EndInit();
			((ISupportInitialize)(pictureBox2)).EndInit();
			((ISupportInitialize)(pictureBox1)).EndInit();
			ResumeLayout(false);
		}
	}
}
