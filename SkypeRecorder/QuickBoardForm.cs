/*
 * A small borderless, top-most board shows live recording status near the mouse pointer and lets
 * the user pause, resume or stop the recording. ShowForm keeps one static instance, places it
 * above the cursor and shows it. From then on a designer-enabled timer drives everything:
 * TimerTick pins the board at the stored start point, dims it when the pointer is off it, closes
 * it once the pointer stays away, and copies speaker and mic levels, elapsed time, Skype state and
 * video status from the shared recording model. Each tick reads the model's last peaks and then
 * resets its sample aggregators. The board also closes itself once the model's state returns to
 * None or Ready, and the button handlers act on the same model so the next tick shows the new
 * state.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SkypeRecorder.Core;
using SkypeRecorder.Core.Models;
using SkypeRecorder.Core.SkypeAPI;
using SkypeRecorder.Core.WinAPI;
using SkypeRecorder.Properties;

namespace SkypeRecorder
{
    /// <summary>
    /// Every visible change after showing comes from TimerTick, so new status displays belong there
    /// and must keep its close-then-return order.
    /// </summary>
    public class QuickBoardForm : Form
    {
        #region Instance
        /// <summary>
        /// The shared board used by ShowForm, which builds a new one only after this one is gone,
        /// so repeated ShowForm calls reuse a live board instead of opening a second one.
        /// </summary>
        private static QuickBoardForm _instance;
        #endregion 

        #region Ctors

        /// <summary>
        /// Construction alone starts the ticks, because the designer enables the timer; _model is
        /// fetched by its field initializer before this body runs.
        /// </summary>
        public QuickBoardForm()
        {
            InitializeComponent();
        }
        #endregion

        #region Static fields

        /// <summary>
        /// Closing a form shown with Show disposes it, so a new instance is built after each close.
        /// An instance that is already visible is left where it is.
        /// </summary>
        public static void ShowForm()
        {
            // Disposing is checked as well so that a board caught in the middle of closing is not
            // reused.
            if (_instance == null || _instance.Disposing || _instance.IsDisposed)
            {
                _instance = new QuickBoardForm();
            }

            // Calling ShowForm while the board is open does nothing, so the start point is not
            // recomputed and the board does not jump to the new cursor position.
            if (!_instance.Visible)
            {
                _instance.GoToStartPoint();
                // Kept static so TimerTick can restore this position on every tick.
                _startPoint = _instance.Location;
                _instance.Show();
            }
        }

        private void GoToStartPoint()
        {
            // With a working width of 1920 and Width 305, a cursor X of 1700 gives 2005, which is
            // not under 1920, so the left edge becomes 1615.
            var cursorPosition = Wrapper.GetCursorPosition();

            // The left edge follows the cursor unless the form would pass the primary screen's
            // working-area width, in which case it is right-aligned there. The top edge is Height
            // + 56 above the cursor: cursor Y 900 and Height 165 give 679.
            Location = cursorPosition.X + Width < Screen.PrimaryScreen.WorkingArea.Width
                         ? new Point(cursorPosition.X, cursorPosition.Y - Size.Height - _currIndex)
                         : new Point(Screen.PrimaryScreen.WorkingArea.Width - Width, cursorPosition.Y - Size.Height - _currIndex);

        }

        #region Fields

        /// <summary>
        /// Fetched once per board; every use below checks for null, so a board without a model only
        /// tracks the pointer and closes on the timeout.
        /// </summary>
        private readonly RecordingModel _model = RecordingModel.GetRecordingModel();
        private static Point _startPoint;
        /// <summary>
        /// This value is both the gap between the form's bottom edge and the cursor and the hover
        /// margin. The start cursor Y equals Location.Y + Height + 56, which is exactly the
        /// margin's lower bound, and the strict &lt; in IsMouseOver leaves it outside.
        /// </summary>
        private int _currIndex = 56;
        /// <summary>
        /// Holds the previous tick's reading for the enlarged area and starts false, so the first
        /// reading inside counts as a change.
        /// </summary>
        private bool _isMouseOver;
        private DateTime _lastMouseOverChange = DateTime.Now;

        /// <summary>
        /// Marks the "on" half of the blink; the tick compares ForeColor against it to choose the
        /// next colour.
        /// </summary>
        private readonly Color _runningVideoColor = Color.DarkGreen;
        private readonly Font _regFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular,
                                                  GraphicsUnit.Point, ((byte) (204)));

        /// <summary>
        /// Starts at construction, so the first video-status refresh comes about 500 ms later and
        /// the designer text shows until then.
        /// </summary>
        private DateTime _lastVideoFontUpdateTime = DateTime.Now;

        private readonly Bitmap _videoDisabledBitmap = Resources.VideoDisabled;
        private readonly Bitmap _videoEnabledBitmap = Resources.Video;

        /// <summary>
        /// Prefix shared by every status text that reports the call and screencast rules.
        /// </summary>
        private const string VideoDeviceEnableState = "Video recording: ";

        #endregion

        /// <summary>
        /// This position has no right-edge clamp; if the handle is created during Show, after
        /// GoToStartPoint, the next tick moves the board back to _startPoint.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            var cursorPosition = Wrapper.GetCursorPosition();
            Location = new Point(cursorPosition.X, cursorPosition.Y - Size.Height - _currIndex);
            
            base.OnHandleCreated(e);
        }

        /// <summary>
        /// The designer leaves Interval at the Windows Forms default of 100 ms, so the 3-second
        /// timeout below spans about thirty ticks; both close paths return before the model is
        /// read.
        /// </summary>
        private void TimerTick(object sender, EventArgs e)
        {
            // Each tick pins the form to the stored start point, undoing any other change to
            // Location.
            Location = _startPoint;

            var pos = Wrapper.GetCursorPosition();

            // This reading against the form grown by _currIndex, not the exact-form reading below,
            // decides when the board closes.
            var prevMouseState = IsMouseOver(pos, _currIndex);

            // Full opacity only over the form itself, not the margin. The designer starts at
            // opacity 0, so nothing is seen before the first tick.
            Opacity = IsMouseOver(pos, 0) ? 1d : 0.5d;
            // The close picture appears only while the pointer is over the form itself.
            pictureBox3.Visible = IsMouseOver(pos, 0);

            // The naming is inverted here: prevMouseState is the current reading and _isMouseOver
            // the previous one. Going from inside to outside the enlarged area closes the form at
            // once, while entering it only restarts the 3-second clock.
            if (_isMouseOver != prevMouseState)
            {
                if (!prevMouseState && _isMouseOver)
                {
                    Close();
                    return;
                }
                _lastMouseOverChange = DateTime.Now;
                _isMouseOver = prevMouseState;
            }

            // _lastMouseOverChange starts at construction. If the pointer never enters the
            // enlarged area within 3 s, or stays out for 3 s after any change, the form closes.
            if ((DateTime.Now - _lastMouseOverChange).TotalSeconds > 3 && !_isMouseOver)
            {
                Close();return;
            }

            // Everything below reads the shared model; with no model the board only follows the
            // pointer.
            if (_model != null)
            {
                lbSkypeStatus.Text = SkypeProxyConnector.GetInstance().CurrentSkypeState;

//                Speaker volume level
                var speakerMasterVolumeLevel = _model.SpeakerMasterVolumeLevel;
                skypeProgressBarSpeaker.VolumeLevelVisible = speakerMasterVolumeLevel >= 0;
                // A negative master level hides the volume marker. Otherwise a level of 0.75 shows
                // as 75.
                skypeProgressBarSpeaker.VolumeValue = speakerMasterVolumeLevel >= 0 ? (int)(speakerMasterVolumeLevel * 100) : 0;
                // The peak is scaled by 10 and truncated: a peak of 0.37 gives a bar value of 3,
                // and a zero or negative peak gives 0.
                skypeProgressBarSpeaker.Value = _model.SpeakerLastPeak > 0 ? (int)(_model.SpeakerLastPeak * 10) : 0;
                // This runs after the peak has been read for this tick.
                _model.SpeakerResetSampleAggregator();
                // A hidden bar is still updated and its aggregator still reset on every tick.
                skypeProgressBarSpeaker.Visible = _model.RecordingSpeaker;
               
//                MIC volume level
                var micMasterVolumeLevel = _model.MicMasterVolumeLevel;
                // The mic bar follows the same rules as the speaker bar: a negative master level
                // hides the marker, and 0.75 shows as 75.
                skypeProgressBarMic.VolumeLevelVisible = micMasterVolumeLevel >= 0;
                skypeProgressBarMic.VolumeValue = micMasterVolumeLevel >= 0 ? (int)(micMasterVolumeLevel * 100) : 0;
                skypeProgressBarMic.Value = _model.MicLastPeak > 0 ? (int)(_model.MicLastPeak * 10) : 0;
                // The same read-then-reset order as the speaker, so the mic bar shows only the
                // peak gathered since the previous tick.
                _model.MicResetSampleAggregator();
                skypeProgressBarMic.Visible = _model.RecordingMic;


                // None and Ready get the white background only on a tick that then closes the
                // board below; Paused gets yellow and any other state chartreuse.
                if (_model == null || _model.RecordingState == RecordingState.None ||
                    _model.RecordingState == RecordingState.Ready)
                {

                    lbRecordTimeSpan.BackColor = Color.White;
                }
                else if (_model != null)
                {
                    lbRecordTimeSpan.BackColor = _model.RecordingState == RecordingState.Paused
                                                     ? Color.Yellow
                                                     : Color.Chartreuse;
                }

                // Without a model the time stays zero and shows as 00:00:00.
                var recordTime = TimeSpan.Zero;
                if (_model != null)
                {
                    recordTime = _model.RecordedTime;
                }
                // TimeSpan.Hours drops whole days, so 25 hours shows as 01:00:00.
                lbRecordTimeSpan.Text = string.Format("{0:D2}:{1:D2}:{2:D2}", recordTime.Hours, recordTime.Minutes, recordTime.Seconds);

                // video status
                if ((DateTime.Now - _lastVideoFontUpdateTime).TotalMilliseconds > 500)
                {
                    _lastVideoFontUpdateTime = DateTime.Now;
                    // The full video status needs a premium version whose trial has not expired;
                    // otherwise the last branch shows the disabled icon.
                    if (LocalSettings.IsPremiumVersion && !LocalSettings.IsTrialExpired)
                    {
                        pictVideo.Image = LocalSettings.IsTrialExpired ? _videoDisabledBitmap : _videoEnabledBitmap;
                        lbVideoStatus.Visible = true;
                        lbVideoStatus.Text = VideoDeviceEnableState;
                        // While recording, the label names the running video task if there is one;
                        // in any other state the text sums up the call rules instead.
                        if (_model != null && _model.RecordingState == RecordingState.Recording)
                        {
                            var currentTask = _model.CurrentVideoTask;
                            if (currentTask != null)
                            {
                                // CameraImage tasks are labelled as calls and every other device
                                // type as a screencast, followed by the task's own quality text.
                                string prefix = currentTask.DeviceType == Calrinix.Video.VideoDeviceType.CameraImage
                                                    ? "Calls, "
                                                    : "Screencast, ";
                                lbVideoStatus.Text = prefix + currentTask.GetQualityString();

                            }
                            else 
                                lbVideoStatus.Text = VideoDeviceEnableState + 
                                                     ((LocalSettings.Default.ActionForIncomingCall ==
                                                          RuleForRecording.Chats
                                                          || LocalSettings.Default.ActionForIncomingCall ==
                                                          RuleForRecording.ExceptCalls)
                                                      ||
                                                      (LocalSettings.Default.ActionForOutgoingCall ==
                                                       RuleForRecording.Chats
                                                       || LocalSettings.Default.ActionForOutgoingCall ==
                                                       RuleForRecording.ExceptCalls)
                                                         ? " Skype - Enabled,"
                                                         : "Skype - Disabled,") + " Screencasts - Enabled";
                                

                            // While a video task runs, each refresh flips the colour between green
                            // and ControlText, so the label blinks at the 500 ms refresh rate.
                            if (lbVideoStatus.ForeColor == _runningVideoColor || currentTask == null)
                            {
                                lbVideoStatus.ForeColor = SystemColors.ControlText;
                                lbVideoStatus.Font = _regFont;
                            }
                            else
                            {
                                lbVideoStatus.ForeColor = _runningVideoColor;
                                lbVideoStatus.Font = _regFont;
                            }

                        } else
                        {
                            // An incoming or outgoing action of Chats or ExceptCalls reports calls
                            // as enabled, so incoming Chats alone is enough whatever the outgoing
                            // rule; screencasts are reported enabled in this text either way.
                            lbVideoStatus.Text = VideoDeviceEnableState + 
                                                     ((LocalSettings.Default.ActionForIncomingCall ==
                                                          RuleForRecording.Chats
                                                          || LocalSettings.Default.ActionForIncomingCall ==
                                                          RuleForRecording.ExceptCalls)
                                                      ||
                                                      (LocalSettings.Default.ActionForOutgoingCall ==
                                                       RuleForRecording.Chats
                                                       || LocalSettings.Default.ActionForOutgoingCall ==
                                                       RuleForRecording.ExceptCalls)
                                                         ? " Calls - Enabled,"
                                                         : "Calls - Disabled,") + " Screencasts - Enabled";
                                // Resetting the colour here stops a blink caught on green from
                                // staying green after recording pauses or stops.
                                lbVideoStatus.ForeColor = SystemColors.ControlText;
                                lbVideoStatus.Font = _regFont;
                        }
                        }
                        else
                        {
                        // Reached for non-premium versions and for premium ones whose trial has
                        // expired; the text tells the two apart by IsPremiumVersion alone.
                        pictVideo.Image = _videoDisabledBitmap;
                        lbVideoStatus.Visible = true;
                        lbVideoStatus.Text = LocalSettings.IsPremiumVersion
                                                 ? "Video recording is disabled"
                                                 : "Video recording is unavailable for this version";

                    }
                }

                if (_model != null)
                {
                    // The form closes once recording returns to None or Ready.
                    if (_model.RecordingState == RecordingState.None ||
                        _model.RecordingState == RecordingState.Ready)
                    {
                        Close();
                        return;
                    }

                    // States other than Recording and Paused leave both buttons as the previous
                    // tick or the designer set them, and the designer starts both disabled.
                    if (_model.RecordingState == RecordingState.Recording)
                    {
                        btnStopRecording.Enabled = true;
                        // While recording, Pause depends on IsVideoCanPaused. While paused, it is
                        // always enabled so recording can be continued.
                        btnPause.Enabled = _model.IsVideoCanPaused;
                    }
                    else if (_model.RecordingState == RecordingState.Paused)
                    {
                        btnPause.Enabled = btnStopRecording.Enabled = true;
                    }

                    // For Paused the image and text swap, so the same button reads Continue and
                    // resumes through BtnPauseClick.
                    var paused = _model.RecordingState == RecordingState.Paused;
                    btnPause.Image = paused ? Resources.pauserecorderhs : Resources.PauseHS;
                    btnPause.Text = paused ? "Continue" : "Pause";
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Tests against the form rectangle grown by delta on every side, excluding the edges. With
        /// Location (100, 679), Width 305 and delta 56, X must be strictly between 44 and 461.
        /// </summary>
        private bool IsMouseOver(Point point, int delta)
        {
            return point.X > Location.X - delta
                    && point.X < Location.X + Width + delta
                    && point.Y > Location.Y - delta
                    && point.Y < Location.Y + Height + delta;
        } 
         
        /// <summary>
        /// Clicks in any state other than Recording or Paused do nothing; the button's image and
        /// text are updated by the next tick, not here.
        /// </summary>
        private void BtnPauseClick(object sender, EventArgs e)
        {
            if (_model == null)
                return;

            if (_model.RecordingState == RecordingState.Recording ||
                _model.RecordingState == RecordingState.Paused)
            {
                try
                {
                    // The wait cursor is put back in finally, so it also clears when
                    // ChangePauseState throws.
                    Cursor = Cursors.WaitCursor;

                    // Passes true to pause a running recording and false to resume a paused one.
                    _model.ChangePauseState(_model.RecordingState == RecordingState.Recording);
                }
                finally
                {
                    Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Stopping closes the board, which disposes it, so a later ShowForm builds a fresh one.
        /// </summary>
        private void BtnStopRecordingClick(object sender, EventArgs e)
        {
            if (_model == null)
                return;

            try
            {
                Cursor = Cursors.WaitCursor;
                // Last-call info is cleared before the stop; if that call throws, StopRecording is
                // skipped but the finally block still closes the board.
                _model.ClearLastCallInfo();
                _model.StopRecording();
            }
            finally
            {
                Cursor = Cursors.Default;
                // Closes even when StopRecording throws.
                Close();
            }
        }


        #endregion

        /// <summary>
        /// pictureBox3 holds the close image and shows only while the pointer is over the form, so
        /// this is the board's manual close.
        /// </summary>
        private void pictureBox3_Click(object sender, EventArgs e)
        {
            Close();
        }

        #region Designer code
        private IContainer components;
        /// <summary>
        /// Fills the whole client area and holds every other control, so the form itself shows only
        /// this bordered panel.
        /// </summary>
        private Panel panel1;
        private PictureBox pictureBox2;
        private PictureBox pictureBox1;
        private UI.SkypeStyleProgressBar skypeProgressBarMic;
        private UI.SkypeStyleProgressBar skypeProgressBarSpeaker;
        private Label lbRecordTimeSpan;
        private Label lbSkypeStatus;
        private Button btnPause;
        private Button btnStopRecording;
        /// <summary>
        /// Created with components as its container, which is what lets Dispose stop it.
        /// </summary>
        private Timer _timer;
        private Label lbVideoStatus;
        private PictureBox pictVideo;
        private PictureBox pictureBox3;
        
        /// <summary>
        /// The timer belongs to components, so disposing them stops the ticks.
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
        /// Sets up a 305 by 165 borderless, top-most board with no taskbar entry, starting at
        /// opacity 0, and enables the timer at once, so ticks begin as soon as the board is built.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.lbVideoStatus = new System.Windows.Forms.Label();
            this.pictVideo = new System.Windows.Forms.PictureBox();
            this.btnPause = new System.Windows.Forms.Button();
            this.btnStopRecording = new System.Windows.Forms.Button();
            this.lbRecordTimeSpan = new System.Windows.Forms.Label();
            this.lbSkypeStatus = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this._timer = new System.Windows.Forms.Timer(this.components);
            this.skypeProgressBarMic = new SkypeRecorder.UI.SkypeStyleProgressBar();
            this.skypeProgressBarSpeaker = new SkypeRecorder.UI.SkypeStyleProgressBar();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictVideo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.pictureBox3);
            this.panel1.Controls.Add(this.lbVideoStatus);
            this.panel1.Controls.Add(this.pictVideo);
            this.panel1.Controls.Add(this.btnPause);
            this.panel1.Controls.Add(this.btnStopRecording);
            this.panel1.Controls.Add(this.lbRecordTimeSpan);
            this.panel1.Controls.Add(this.lbSkypeStatus);
            this.panel1.Controls.Add(this.pictureBox2);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.skypeProgressBarMic);
            this.panel1.Controls.Add(this.skypeProgressBarSpeaker);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(305, 165);
            this.panel1.TabIndex = 0;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = global::SkypeRecorder.Properties.Resources.ClosePict;
            this.pictureBox3.Location = new System.Drawing.Point(281, 3);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(19, 18);
            this.pictureBox3.TabIndex = 25;
            this.pictureBox3.TabStop = false;
            this.pictureBox3.Click += new System.EventHandler(this.pictureBox3_Click);
            // 
            // lbVideoStatus
            // 
            this.lbVideoStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.lbVideoStatus.AutoEllipsis = true;
            this.lbVideoStatus.Location = new System.Drawing.Point(47, 81);
            this.lbVideoStatus.Name = "lbVideoStatus";
            this.lbVideoStatus.Size = new System.Drawing.Size(249, 13);
            this.lbVideoStatus.TabIndex = 24;
            this.lbVideoStatus.Text = "Video recording is enabled";
            // 
            // pictVideo
            // 
            this.pictVideo.Image = global::SkypeRecorder.Properties.Resources.Video;
            this.pictVideo.Location = new System.Drawing.Point(9, 73);
            this.pictVideo.Name = "pictVideo";
            this.pictVideo.Size = new System.Drawing.Size(27, 27);
            this.pictVideo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictVideo.TabIndex = 23;
            this.pictVideo.TabStop = false;
            // 
            // btnPause
            // 
            this.btnPause.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPause.Enabled = false;
            this.btnPause.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPause.Image = global::SkypeRecorder.Properties.Resources.PauseHS;
            this.btnPause.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPause.Location = new System.Drawing.Point(124, 110);
            this.btnPause.Name = "btnPause";
            this.btnPause.Size = new System.Drawing.Size(78, 24);
            this.btnPause.TabIndex = 21;
            this.btnPause.Text = "Pause";
            this.btnPause.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnPause.UseVisualStyleBackColor = true;
            this.btnPause.Click += new System.EventHandler(this.BtnPauseClick);
            // 
            // btnStopRecording
            // 
            this.btnStopRecording.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnStopRecording.Enabled = false;
            this.btnStopRecording.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnStopRecording.Image = global::SkypeRecorder.Properties.Resources.StopHS;
            this.btnStopRecording.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnStopRecording.Location = new System.Drawing.Point(212, 110);
            this.btnStopRecording.Name = "btnStopRecording";
            this.btnStopRecording.Size = new System.Drawing.Size(78, 24);
            this.btnStopRecording.TabIndex = 22;
            this.btnStopRecording.Text = "Stop";
            this.btnStopRecording.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnStopRecording.UseVisualStyleBackColor = true;
            this.btnStopRecording.Click += new System.EventHandler(this.BtnStopRecordingClick);
            // 
            // lbRecordTimeSpan
            // 
            this.lbRecordTimeSpan.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbRecordTimeSpan.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbRecordTimeSpan.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbRecordTimeSpan.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbRecordTimeSpan.Location = new System.Drawing.Point(9, 110);
            this.lbRecordTimeSpan.Name = "lbRecordTimeSpan";
            this.lbRecordTimeSpan.Size = new System.Drawing.Size(100, 24);
            this.lbRecordTimeSpan.TabIndex = 20;
            this.lbRecordTimeSpan.Text = "00:00:00";
            this.lbRecordTimeSpan.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbSkypeStatus
            // 
            this.lbSkypeStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lbSkypeStatus.AutoEllipsis = true;
            this.lbSkypeStatus.Location = new System.Drawing.Point(9, 142);
            this.lbSkypeStatus.Name = "lbSkypeStatus";
            this.lbSkypeStatus.Size = new System.Drawing.Size(289, 13);
            this.lbSkypeStatus.TabIndex = 19;
            this.lbSkypeStatus.Text = "Connected to Skype and waiting a call";
            this.lbSkypeStatus.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::SkypeRecorder.Properties.Resources.mic;
            this.pictureBox2.Location = new System.Drawing.Point(9, 48);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(27, 27);
            this.pictureBox2.TabIndex = 16;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::SkypeRecorder.Properties.Resources.Speaker;
            this.pictureBox1.Location = new System.Drawing.Point(9, 16);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(27, 27);
            this.pictureBox1.TabIndex = 15;
            this.pictureBox1.TabStop = false;
            // 
            // _timer
            // 
            this._timer.Enabled = true;
            this._timer.Tick += new System.EventHandler(this.TimerTick);
            // 
            // skypeProgressBarMic
            // 
            this.skypeProgressBarMic.Location = new System.Drawing.Point(42, 48);
            this.skypeProgressBarMic.Name = "skypeProgressBarMic";
            this.skypeProgressBarMic.Size = new System.Drawing.Size(256, 27);
            this.skypeProgressBarMic.TabIndex = 18;
            this.skypeProgressBarMic.Value = 10;
            this.skypeProgressBarMic.VolumeLevelVisible = true;
            this.skypeProgressBarMic.VolumeValue = 0;
            // 
            // skypeProgressBarSpeaker
            // 
            this.skypeProgressBarSpeaker.Location = new System.Drawing.Point(42, 18);
            this.skypeProgressBarSpeaker.Name = "skypeProgressBarSpeaker";
            this.skypeProgressBarSpeaker.Size = new System.Drawing.Size(256, 25);
            this.skypeProgressBarSpeaker.TabIndex = 17;
            this.skypeProgressBarSpeaker.Value = 10;
            this.skypeProgressBarSpeaker.VolumeLevelVisible = true;
            this.skypeProgressBarSpeaker.VolumeValue = 0;
            // 
            // QuickBoardForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(305, 165);
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "QuickBoardForm";
            this.Opacity = 0D;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "QuickBoardForm";
            this.TopMost = true;
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictVideo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
