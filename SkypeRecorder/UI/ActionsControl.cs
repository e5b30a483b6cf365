/*
 * Shows a row of recording action buttons bound to a RecordingModel and keeps them in step with it
 * by polling, not through events. The click handlers either call the model or open another form,
 * and show a wait cursor until the call returns. On every tick, a timer reads RecordingState and
 * sets which buttons are enabled, and also swaps the pause button's image and text. The timer is
 * switched on and off with the parent form's visibility. The model comes in through the
 * RecordingModel property, which also hands it to the start button.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using SkypeRecorder.Core.Models;

namespace SkypeRecorder.UI
{
	public class ActionsControl : UserControl
	{
		private GroupBox groupBox1;
		private Button btnPause;
		private Button btnOptions;
		private Button btnStopRecording;
		private Button btnRecordingHistory;
		/// <summary>
		/// Both bitmaps are disposed in ActionsControlDisposed. TimerTick assigns them to
		/// btnPause.Image.
		/// </summary>
		private System.Drawing.Bitmap _pauseIcon = Properties.Resources.pauserecorderhs;
		private System.Drawing.Bitmap _isPausedIcon = Properties.Resources.PauseHS;
		private Button btnAbout;
		private Timer _timer;
		private StartRecordingButton btnRecordingButton;
		private IContainer components;
		private RecordingModel _recordingModel;

		/// <summary>
		/// Stays true for the whole of TimerTick, so a nested tick returns at once instead of
		/// running the state update again.
		/// </summary>
		private bool _timerFlag;

		public ActionsControl()
		{
			InitializeComponent();

			Disposed += ActionsControlDisposed;
		}

		private void ActionsControlDisposed(object sender, EventArgs e)
		{
			if (_pauseIcon != null)
			{
				_pauseIcon.Dispose();
				_pauseIcon = null;
			}

			if (_isPausedIcon != null)
			{
				_isPausedIcon.Dispose();
				_isPausedIcon = null;
			}
		}

		/// <summary>
		/// FindForm returns null while the control is not yet placed on a form. In that case there
		/// is no subscription, and the timer keeps ticking even when the window is hidden.
		/// </summary>
		protected override void OnHandleCreated(EventArgs e)
		{
			Form parentForm = FindForm();
			if (parentForm != null)
			{
				parentForm.VisibleChanged += ParentFormVisibleChanged;
			}

			base.OnHandleCreated(e);
		}

		private void ParentFormVisibleChanged(object sender, EventArgs e)
		{
			Form form = sender as Form;
			if (form == null)
			{
				return;
			}

			// Disable updates when the form is hidden to improve performance.
			_timer.Enabled = form.Visible;
		}

		public RecordingModel RecordingModel
		{
			get
			{
				return _recordingModel;
			}
			set
			{
				_recordingModel = value;
				// The start button gets the same model, so both controls act on one recording.
				btnRecordingButton.RecordingModel = _recordingModel;
			}
		}

		private void BtnPauseClick(object sender, EventArgs e)
		{
			if (RecordingModel != null)
			{
				if (RecordingModel.RecordingState == RecordingState.Active || RecordingModel.RecordingState == RecordingState.Pause)
				{
					try
					{
						Cursor = Cursors.WaitCursor;
						// The argument is true when the state is Active, which pauses, and false
						// when it is Pause, which resumes. That is how one button toggles both
						// ways.
						RecordingModel.ChangePauseState(RecordingModel.RecordingState == RecordingState.Active);
					}
					finally
					{
						Cursor = Cursors.Default;
					}
				}
			}
		}

		private void BtnStopRecordingClick(object sender, EventArgs e)
		{
			if (RecordingModel != null)
			{
				try
				{
					Cursor = Cursors.WaitCursor;

					RecordingModel.ClearLastCallInfo();
					RecordingModel.StopRecording();
				}
				finally
				{
					Cursor = Cursors.Default;
				}
			}
		}

		private void BtnOptionsClick(object sender, EventArgs e)
		{
			try
			{
				Cursor = Cursors.WaitCursor;
				OptionsForm2.ShowOptionsForm();
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		private void BtnRecordingHistoryClick(object sender, EventArgs e)
		{
			try
			{
				Cursor = Cursors.WaitCursor;
				RecordingHistoryForm.ShowRecordingHistoryForm();
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		private void BtnAboutClick(object sender, EventArgs e)
		{
			AboutForm.ShowAboutForm(false);
		}

		private void TempMessage()
		{
			MessageBox.Show("This feature will be available soon!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// Maps the model state to enabled flags. For example, in Active with IsVideoCanPaused
		/// false, Stop is enabled but Pause stays disabled. Any state not listed leaves the flags
		/// as they were, but the pause image and text are still refreshed.
		/// </summary>
		private void TimerTick(object sender, EventArgs e)
		{
			if (DesignMode)
			{
				_timer.Stop();  // Makes the designer stable when using second monitor with different resolution than primary screen.
				return;
			}

			if (_timerFlag)
			{
				return; // prevent timer reentrance
			}

			_timerFlag = true;

			try
			{
				// ---- not connected
				if (RecordingModel == null)
				{
					// With no model, all six buttons are disabled. The return skips the pause
					// image update, but the finally block still clears _timerFlag.
					btnRecordingButton.Enabled = btnPause.Enabled = btnStopRecording.Enabled = btnAbout.Enabled = btnOptions.Enabled = btnRecordingHistory.Enabled = false;
					return;
				}
				// ---- connected: idle

				else if (RecordingModel.RecordingState == RecordingState.Idle)
				{
					btnRecordingButton.Enabled = btnPause.Enabled = btnStopRecording.Enabled = false;
					btnAbout.Enabled = btnOptions.Enabled = btnRecordingHistory.Enabled = true;
				}
				// ---- connected: calling
				else if (RecordingModel.RecordingState == RecordingState.Calling)
				{
					btnRecordingButton.Enabled = true;
					btnPause.Enabled = btnStopRecording.Enabled = false;
					btnAbout.Enabled = btnOptions.Enabled = btnRecordingHistory.Enabled = true;
				}
				// ---- connected: active
				else if (RecordingModel.RecordingState == RecordingState.Active)
				{
					btnRecordingButton.Enabled = false;
					btnStopRecording.Enabled = true;
					btnPause.Enabled = RecordingModel.IsVideoCanPaused;
					btnAbout.Enabled = btnOptions.Enabled = btnRecordingHistory.Enabled = true;
				}
				// ---- connected: pause
				else if (RecordingModel.RecordingState == RecordingState.Pause)
				{
					btnRecordingButton.Enabled = false;
					btnPause.Enabled = btnStopRecording.Enabled = true;
					btnAbout.Enabled = btnOptions.Enabled = btnRecordingHistory.Enabled = true;
				}


				// ---- pause button image and text
				var isPaused = RecordingModel.RecordingState == RecordingState.Pause;

				// In Pause, the button shows _pauseIcon with "Continue". In every other state it
				// shows _isPausedIcon with "Pause".
				btnPause.Image = isPaused ? _pauseIcon : _isPausedIcon;
				btnPause.Text = isPaused ? @"Continue" : @"Pause";

			}
			finally
			{
				_timerFlag = false;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					// components owns _timer, so disposing it also stops the polling.
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			groupBox1 = new GroupBox();
			btnRecordingButton = new StartRecordingButton();
			btnAbout = new Button();
			btnPause = new Button();
			btnOptions = new Button();
			btnStopRecording = new Button();
			btnRecordingHistory = new Button();
			_timer = new Timer(components);
			groupBox1.SuspendLayout();
			SuspendLayout();
			// 
			// groupBox1
			// 
			groupBox1.Controls.Add(btnRecordingButton);
			groupBox1.Controls.Add(btnAbout);
			groupBox1.Controls.Add(btnPause);
			groupBox1.Controls.Add(btnOptions);
			groupBox1.Controls.Add(btnStopRecording);
			groupBox1.Controls.Add(btnRecordingHistory);
			groupBox1.Dock = DockStyle.Fill;
			groupBox1.Location = new System.Drawing.Point(0, 0);
			groupBox1.Name = "groupBox1";
			groupBox1.Size = new System.Drawing.Size(735, 72);
			groupBox1.TabIndex = 0;
			groupBox1.TabStop = false;
			groupBox1.Text = "Actions";
			// 
			// btnRecordingButton
			// 
			btnRecordingButton.Anchor = AnchorStyles.None;
			btnRecordingButton.BorderStyle = BorderStyle.FixedSingle;
			btnRecordingButton.Location = new System.Drawing.Point(8, 17);
			btnRecordingButton.Name = "btnRecordingButton";
			btnRecordingButton.RecordingModel = null;
			btnRecordingButton.Size = new System.Drawing.Size(128, 42);
			btnRecordingButton.TabIndex = 0;
			// 
			// btnAbout
			// 
			btnAbout.Anchor = AnchorStyles.None;
			btnAbout.Enabled = false;
			btnAbout.FlatStyle = FlatStyle.Flat;
			btnAbout.Image = Properties.Resources.Annotate_info;
			btnAbout.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			btnAbout.Location = new System.Drawing.Point(618, 17);
			btnAbout.Name = "btnAbout";
			btnAbout.Size = new System.Drawing.Size(108, 42);
			btnAbout.TabIndex = 5;
			btnAbout.Text = "About";
			btnAbout.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			btnAbout.UseVisualStyleBackColor = true;
			btnAbout.Click += BtnAboutClick;
			// 
			// btnPause
			// 
			btnPause.Anchor = AnchorStyles.None;
			btnPause.Enabled = false;
			btnPause.FlatStyle = FlatStyle.Flat;
			btnPause.Image = Properties.Resources.PauseHS;
			btnPause.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			btnPause.Location = new System.Drawing.Point(146, 17);
			btnPause.Name = "btnPause";
			btnPause.Size = new System.Drawing.Size(108, 42);
			btnPause.TabIndex = 1;
			btnPause.Text = "Pause";
			btnPause.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			btnPause.UseVisualStyleBackColor = true;
			btnPause.Click += BtnPauseClick;
			// 
			// btnOptions
			// 
			btnOptions.Anchor = AnchorStyles.None;
			btnOptions.Enabled = false;
			btnOptions.FlatStyle = FlatStyle.Flat;
			btnOptions.Image = Properties.Resources._1382_cogs;
			btnOptions.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			btnOptions.Location = new System.Drawing.Point(382, 17);
			btnOptions.Name = "btnOptions";
			btnOptions.Size = new System.Drawing.Size(108, 42);
			btnOptions.TabIndex = 3;
			btnOptions.Text = "Options";
			btnOptions.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			btnOptions.UseVisualStyleBackColor = true;
			btnOptions.Click += BtnOptionsClick;
			// 
			// btnStopRecording
			// 
			btnStopRecording.Anchor = AnchorStyles.None;
			btnStopRecording.Enabled = false;
			btnStopRecording.FlatStyle = FlatStyle.Flat;
			btnStopRecording.Image = Properties.Resources.StopHS;
			btnStopRecording.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			btnStopRecording.Location = new System.Drawing.Point(264, 17);
			btnStopRecording.Name = "btnStopRecording";
			btnStopRecording.Size = new System.Drawing.Size(108, 42);
			btnStopRecording.TabIndex = 2;
			btnStopRecording.Text = "Stop recording";
			btnStopRecording.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			btnStopRecording.UseVisualStyleBackColor = true;
			btnStopRecording.Click += BtnStopRecordingClick;
			// 
			// btnRecordingHistory
			// 
			btnRecordingHistory.Anchor = AnchorStyles.None;
			btnRecordingHistory.Enabled = false;
			btnRecordingHistory.FlatStyle = FlatStyle.Flat;
			btnRecordingHistory.Image = Properties.Resources.Music_Note_Double;
			btnRecordingHistory.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			btnRecordingHistory.Location = new System.Drawing.Point(500, 17);
			btnRecordingHistory.Name = "btnRecordingHistory";
			btnRecordingHistory.Size = new System.Drawing.Size(108, 42);
			btnRecordingHistory.TabIndex = 4;
			btnRecordingHistory.Text = "Recording History";
			btnRecordingHistory.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			btnRecordingHistory.UseVisualStyleBackColor = true;
			btnRecordingHistory.Click += BtnRecordingHistoryClick;
			// 
			// _timer
			//
			_timer.Enabled = true;
			_timer.Tick += TimerTick;
			// 
			// ActionsControl
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(groupBox1);
			Name = "ActionsControl";
			Size = new System.Drawing.Size(735, 72);
			groupBox1.ResumeLayout(false);
			ResumeLayout(false);

		}

		#endregion
	}
}
