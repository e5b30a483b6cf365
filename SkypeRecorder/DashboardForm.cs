/*
 * Runs the main dashboard window and its tray icon for the call recorder, wired to the shared
 * RecordingModel and the SkypeProxyConnector singleton. The constructor first runs the license and
 * trial prompts, then builds the UI, sets this form as the static invoker for the model and
 * encoders, and subscribes to model events. OnHandleCreated then attaches connector, encoder,
 * player and transcript events. A one-second timer drives most of the ongoing work: it refreshes
 * the caption, info panel, tray menu and tray icon, and handles the delayed left-click menu.
 * Closing only hides the window until an exit path sets _possibleToClose; Dispose then detaches
 * the static hooks and releases cached images.
 */
namespace SkypeRecorder
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Globalization;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;

    using Microsoft.Win32;

    using SkypeRecorder.Core;
    using SkypeRecorder.Core.Data;
    using SkypeRecorder.Core.Encoding;
    using SkypeRecorder.Core.Encoding.TranscriptProvider;
    using SkypeRecorder.Core.Models;
    using SkypeRecorder.Core.Recording;
    using SkypeRecorder.Core.SkypeAPI;
    using SkypeRecorder.Core.WinAPI;
    using SkypeRecorder.Properties;
    using SkypeRecorder.UI;

    using Timer = System.Windows.Forms.Timer;

    /// <summary>
    /// The dashboard window and tray icon. It is never really closed until an exit path sets
    /// _possibleToClose.
    /// </summary>
    public class DashboardForm : Form
    {
        /// <summary>
        /// Form size with the info panel shown. Captured together with the next field on the first
        /// ChangeVisibleInfoState call.
        /// </summary>
        private Size _panelIsVisibleSize;
        /// <summary>
        /// Form size with the info panel hidden. It equals the captured size minus panelInfo's
        /// height.
        /// </summary>
        private Size _panelIsNotVisibleSize;
        /// <summary>
        /// Makes LvalidatorLicOverflowEvent act only once. Nothing in this class ever resets it.
        /// </summary>
        private bool _isLicOverflowEventRecived;
        /// <summary>
        /// Stops a second license-overflow message from opening while one is already showing.
        /// </summary>
        private bool _isShowLocMessageInFront;
        private readonly RecordingModel _model = RecordingModel.GetRecordingModel();
        /// <summary>
        /// Set by a tray double-click. The next timer tick handles it ahead of any pending single
        /// click.
        /// </summary>
        private bool _iconDoubleClicked;
        /// <summary>
        /// A pending tray left-click. The timer may turn it into a context-menu popup.
        /// </summary>
        private bool _iconLeftClicked;
        /// <summary>
        /// Guards NotifyIconTimerTick against re-entry when a dialog or message pump inside it lets
        /// another tick run.
        /// </summary>
        private bool _timerFlag;
        /// <summary>
        /// Time of the last tray left-click, used for the 0.3 to 1.5 second popup window in the
        /// timer.
        /// </summary>
        private DateTime _lastTimeNiClick = DateTime.Now;
        private readonly Bitmap _recordhs = Resources.recordhs;
        private readonly Bitmap _stopHs = Resources.StopHS;
        private readonly Icon _onlineIcon = Resources.Online;
        private readonly Icon _onlineRecordingIcon = Resources.OnlineRecording;
        private readonly Icon _onlinePauseIcon = Resources.OnlinePause;
        private readonly Icon _awayIcon = Resources.Away;
        private readonly Icon _awayRecordingIcon = Resources.AwayRecording;
        private readonly Icon _awayPauseIcon = Resources.AwayPause;
        private readonly Icon _offlineIcon = Resources.Offline;
        private readonly Icon _offlineRecordingIcon = Resources.OfflineRecording;
        private readonly Icon _offlinePauseIcon = Resources.OfflinePause;
        /// <summary>
        /// Last recording state the tray menu was updated for, so menu items are rebuilt only when
        /// the state changes.
        /// </summary>
        private RecordingState _lastRecordingState;
        /// <summary>
        /// Used as 15 seconds by the license-overflow shutdown wait and as 15 minutes by the
        /// timer's continue-recording prompt.
        /// </summary>
        private const int StopRecordingRequestInterval = 15;
        /// <summary>
        /// Start of the current interval for the periodic continue-recording prompt in free or
        /// expired builds.
        /// </summary>
        private DateTime _lastStopRecordingRequestTime;
        /// <summary>
        /// OnClosing cancels the close and hides the form while this flag is false. WM_CLOSEME and
        /// MenuExitClick set it.
        /// </summary>
        private bool _possibleToClose;
        /// <summary>
        /// Cursor position at the last tray mouse-move. A pending click opens the menu only if the
        /// cursor is still within 16 pixels of it.
        /// </summary>
        private Point _lastMouseMovePoint = Point.Empty;
        private const string TxtFreeInfoString = "Please support development by upgrading to the Premium. Premium version of Calrinix has more features including recording video, recording screencasts.";
        /// <summary>
        /// Set when the user closes the info panel, so the freeware build keeps it hidden on later
        /// refreshes.
        /// </summary>
        private bool _isPanelInfoClicked;
        /// <summary>
        /// True until ChangeVisibleInfoState has captured the two form sizes.
        /// </summary>
        private bool _isFirstCalcSize = true;
        /// <summary>
        /// The delegate running the update check. Kept so CheckForUpdateCompleted can call
        /// EndInvoke on it.
        /// </summary>
        private Action _checkForUpdateAction;
        private IContainer components;
        private ActionsControl actionsControl1;
        private DevicesControl devicesControl1;
        private Panel panel1;
        private InformationControl informationControl1;
        private NotifyIcon notifyAppIcon;
        private ContextMenuStrip contextMenunotifyAppIcon;
        private ToolStripMenuItem menuAbout;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem menuDashboard;
        private ToolStripMenuItem menuStart;
        private ToolStripMenuItem menuHistory;
        private ToolStripMenuItem menuOptions;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem menuExit;
        private Timer notifyIconTimer;
        private ToolStripMenuItem menuStartScreencast;
        private ToolStripMenuItem menuStartAudioOnly;
        private Panel panelInfo;
        private Panel panelInfo1;
        private Label lbInfoForUpgrade;
        private PictureBox pictCloseInfo;
        private PictureBox pictBoxInfo;
        private ToolStripMenuItem testMenuToolStripMenuItem;
        private ToolStripMenuItem sendLicOverflowEventToolStripMenuItem;
        private ToolStripMenuItem menuPause;
        private ToolStripMenuItem menuCheckForUpdate;

        public DashboardForm()
        {
            // Subscribe to license events before any prompt runs, so an overflow raised during
            // startup still reaches this form.
            Lvalidator.GetInstance().LicOverflowEvent += this.LvalidatorLicOverflowEvent;
            Lvalidator.GetInstance().SendLicOverflowEvent += this.LvalidatorSendLicOverflowEvent;
            LocalSettings.ObnoviKluchi();
            // The license prompts run before InitializeComponent, so they appear before the
            // dashboard exists.
            if (LocalSettings.IsPremiumVersion)
            {
                // Example: a trial bought 2.5 days ago that is not expired passes the
                // more-than-one-day test, and the button reads "Continue Trial (7 day(s) left)"
                // because 10 - 2.5 = 7.5 is truncated to 7.
                if (LocalSettings.IsTrialVersion && LocalSettings.IsTrialExpired != true
                    && (DateTime.Now - LocalSettings.PurchaseDate).TotalDays > 1)
                {
                    // ShowMessage returns 1 for the first (action) button, so only "Activate"
                    // opens the license dialog.
                    if (MessageForm.ShowMessage(
                            "Calrinix Call Recorder Premium for Skype & Teams - Product Activation",
                            "Calrinix Call Recorder Premium for Skype & Teams is not yet activated." + Environment.NewLine
                            + "To activate product now press 'Activate' button." + Environment.NewLine + "To continue use Calrinix in trial mode press 'Continue Trial'",
                            "Activate",
                            "Continue Trial (" + (int)(10 - (DateTime.Now - LocalSettings.PurchaseDate).TotalDays) + " day(s) left)",
                            false) == 1)
                    {
                        var dlg = new LicenseForm();
                        dlg.ShowDialog();
                    }

                    // ObnoviKluchi runs again after the dialog, before the LocalSettings flags are
                    // read below.
                    LocalSettings.ObnoviKluchi();
                }
                else if (LocalSettings.IsTrialVersion && LocalSettings.IsTrialExpired)
                {
                    int t = MessageForm.ShowMessage(
                        "Calrinix Call Recorder Premium for Skype & Teams - Product Activation",
                        "Calrinix Call Recorder Premium for Skype & Teams is not yet activated." + Environment.NewLine + Environment.NewLine + "To activate product please press 'Activate' button."
                        + Environment.NewLine + "You can press 'Continue using Calrinix' and use features of the free version of Calrinix Call Recorder for Skype & Teams.",
                        "Activate",
                        "Continue using Calrinix",
                        false);
                    // ZakrutTrial runs whichever button was pressed, before the optional license
                    // dialog.
                    Shifrofchik.ZakrutTrial();
                    if (t == 1)
                    {
                        var dlg = new LicenseForm();
                        dlg.ShowDialog();
                    }

                    LocalSettings.ObnoviKluchi();
                }
            }

            InitializeComponent();

            // The freeware build shows an info image. Every other build shows a warning image and
            // a dark red label.
            this.pictBoxInfo.Image = LocalSettings.IsFreewareVersion ? Resources.Annotate_info : Resources.Warning32x32;
            if (LocalSettings.IsFreewareVersion != true)
            {
                this.lbInfoForUpgrade.ForeColor = Color.FromArgb(192, 0, 0);
            }

            // The first info-panel refresh happens here, so the form size is captured before the
            // timer starts changing it.
            this.CheckInfoPanelMessage();
            
            SystemEvents.SessionEnding += this.SystemEventsSessionEnding;

            // Chained assignment: both controls share this form's single model instance.
            this.actionsControl1.RecordingModel = this.devicesControl1.RecordingModel = this._model;

            this.Disposed += this.DashboardFormDisposed;

            // Static hooks: the encoder and recorder marshal through this form until
            // DashboardFormDisposed or MenuExitClick sets them back to null.
            RealTimeMp3Encoder.SplitMp3Channels = LocalSettings.Default.SplitMp3Channels;
            RealTimeMp3Encoder.SynchronizeInvoke = this;
            AudioRecorderForXp.SynchronizeInvoker = this;

            RecordingModel.Invoker = this;

            this._model.RecordingStarted += this.ModelRecordingStarted;
            this._model.RecordingPaused += this.ModelRecordingPaused;
            this._model.RecordingFinished += this.ModelRecordingFinished;
            this._model.RuleRequest += this._model_RuleRequest;
            this._model.StopRecordingNotEnoughFreeSpace += ModelStopRecordingNotEnoughFreeSpace;
            // Starts the continue-recording interval counting from form creation.
            this._lastStopRecordingRequestTime = DateTime.Now;
        }

        /// <summary>
        /// Shows the overflow message on whatever thread raised the event. The message itself uses
        /// no form handle.
        /// </summary>
        private void LvalidatorSendLicOverflowEvent(object sender, EventArgs e)
        {
            this.LicOverflow();
        }

        /// <summary>
        /// Shows the message on a new thread and, in parallel, stops any active recording on the UI
        /// thread. It waits 15 seconds while pumping messages so the stop can complete, then exits
        /// through MenuExitClick.
        /// </summary>
        private void LvalidatorLicOverflowEvent(object sender, EventArgs e)
        {
            if (this._isLicOverflowEventRecived)
            {
                return;
            }

            this._isLicOverflowEventRecived = true;

            new Thread(this.LicOverflow).Start();

            Action action = () =>
                {
                    if (this._model != null)
                    {
                        if (this._model.RecordingState == RecordingState.Paused
                            || this._model.RecordingState == RecordingState.Recording)
                        {
                            this._model.ClearLastCallInfo();
                            this._model.StopRecording();

                            var from = DateTime.Now;
                            // Example: the loop sleeps 100 ms per pass, so it runs about 150
                            // passes. Application.DoEvents keeps the UI and the model's marshalled
                            // callbacks running during the wait.
                            while ((DateTime.Now - @from).TotalSeconds < StopRecordingRequestInterval)
                            {
                                Thread.Sleep(100);
                                Application.DoEvents();
                            }
                        }
                    }

                    // Sets _possibleToClose and closes the form, so the application ends instead
                    // of just hiding.
                    this.MenuExitClick(null, EventArgs.Empty);
                };

            // The action touches the model and the form, so it is posted to the UI thread when the
            // event arrives on another thread.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(action, null);
            }
            else
            {
                action.Invoke();
            }
        }

        /// <summary>
        /// Shows the license-overflow dialog with the registered name, license count and purchase
        /// date. The first button opens the buy link. When Lvalidator already reports an overflow,
        /// the second button reads "Exit" and the dashboard is not brought back.
        /// </summary>
        private void LicOverflow()
        {
            if (this._isShowLocMessageInFront)
            {
                return;
            }

            this._isShowLocMessageInFront = true;
            const string Message =
                "Calrinix Call Recorder Premium for Skype & Teams - Product Activation";
            string Text =
                "The maximum number of application copies that can be used with this license has been reached." + Environment.NewLine
                + Environment.NewLine + "Current License Information:" + Environment.NewLine + "Licensed to: " + LocalSettings.RegName + Environment.NewLine + "Number of Licenses: "
                + LocalSettings.NumberOfLicenses.ToString(CultureInfo.InvariantCulture) + Environment.NewLine + "Purchase date: " + LocalSettings.PurchaseDate.ToShortDateString();
            const string ActionButtonName = "Buy Additional License";
            const string CancellationButtonName = "Continue";

            if (MessageForm.ShowMessage(
                Message,
                Text,
                ActionButtonName,
                Lvalidator.GetInstance().IsLicOverflowReceived ? "Exit" : CancellationButtonName,
                false) == 1)
            {
                // The using statement accepts a null Process, so a start that returns no process
                // object is still handled.
                using (Process.Start(LocalSettings.Default.GetBuyLink()))
                {
                    // ignored
                }
            }

            if (Lvalidator.GetInstance().IsLicOverflowReceived != true)
            {
                // ShowMe marshals itself to the UI thread, which matters here because this method
                // can run on the thread started above.
                this.ShowMe();
            }

            this._isShowLocMessageInFront = false;
        }

        private void TranscriptProviderTranscriptOperationProgress(
            object sender,
            TranscriptOperationProgressEventArgs e)
        {
            // Only download and upload progress produce a balloon. Other transcript operations are
            // ignored here.
            if (e.OperationType == TranscriptOperationType.Downloading
                || e.OperationType == TranscriptOperationType.Uploading)
            {
                this.notifyAppIcon.ShowBalloonTip(5, "Calrinix Call Recorder", e.Operation, ToolTipIcon.Info);
            }
        }

        /// <summary>
        /// Example: a temp folder of "d:\temp" gives drive letter "D" in the message.
        /// </summary>
        private static void ModelStopRecordingNotEnoughFreeSpace(object sender, EventArgs e)
        {
            MessageBox.Show(
                string.Format(
                    "Calrinix has stopped recording because drive {0}:\\ does not have enough free disk space for temporary files.",
                    LocalSettings.Default.TempFolderForMediaFiles.Substring(0, 1).ToUpper(CultureInfo.InvariantCulture)),
                LocalSettings.ProductName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Error);
        }

        private void SkypeConnectorCallFinished(object sender, CallEventArgs e)
        {
            // Re-posts itself to the UI thread, since everything below reads the model and may
            // show a dialog.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler<CallEventArgs>(this.SkypeConnectorCallFinished), new object[] { sender, e });
                return;
            }

            // Waits up to 0.2 s, pumping messages in 5 ms steps, for the model to leave the
            // recording states on its own. It stops early if the model reaches WaitingStartEvent
            // or NotStarted.
            var from = DateTime.Now;
            while ((DateTime.Now - @from).TotalSeconds < 0.2)
            {
                if (this._model.RecordingState == RecordingState.WaitingStartEvent
                    || this._model.RecordingState == RecordingState.NotStarted)
                {
                    break;
                }

                Application.DoEvents();
                Thread.Sleep(5);
            }

            // Still recording after the wait means the model did not stop by itself, so the call's
            // details are recorded and the user may be asked.
            if (this._model.RecordingState == RecordingState.Paused
                || this._model.RecordingState == RecordingState.Recording)
            {
                this._model.SetInSkypeCallState(e);
                var instance = HistoryDataSet.GetInstance();

                // The user is asked only when the participant list's rule is UseDefault. Any other
                // rule, or a null HistoryDataSet, stops recording without a prompt.
                if (instance != null
                    && instance.GetRuleForList(e.CallType, e.Participants.Keys.ToList())
                    == RuleForRecording.UseDefault)
                {
                    var result = MessageForm.ShowMessage(
                        LocalSettings.ProductName,
                        "You have just finished your Skype conversation." + Environment.NewLine + "Do you want to stop recording?",
                        "Stop recording",
                        "Continue recording",
                        false,
                        true);
                    // Result 2 is the second button, "Continue recording", which leaves the
                    // recording running.
                    if (result == 2)
                    {
                        return;
                    }
                }

                this._model.StopRecording();
            }
        }

        /// <summary>
        /// Hands the rule request to RequestForActionForm, which decides what to do with the call.
        /// </summary>
        void _model_RuleRequest(object sender, SkypeCallEventArgs e)
        {
            RequestForActionForm.GetActionForCall(e);
        }

        /// <summary>
        /// Connector, encoder, player and transcript events are attached here rather than in the
        /// constructor, because this is where the form gets a window handle for BeginInvoke
        /// marshalling.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            SkypeProxyConnector.GetInstance().Invoker = this;
            SkypeProxyConnector.GetInstance().ThreadException += this.ApplicationThreadException;
            SkypeProxyConnector.GetInstance().CallFinished += this.SkypeConnectorCallFinished;

            RealTimeMp3Encoder.ThreadException += this.ApplicationThreadException;

            AudioPlayer.MmExceptionOccurs += this.AudioPlayer_MmExceptionOccurs;


            var instance = HistoryDataSet.GetInstance();
            instance.TranscriptProvider.TranscriptOperationProgress += this.TranscriptProviderTranscriptOperationProgress;

            base.OnHandleCreated(e);
            // A broken history data set is reported once: the flag is cleared before the sync form
            // opens.
            if (HistoryDataSet.IsBroken)
            {
                HistoryDataSet.IsBroken = false;
                RecordingHistoryForm.ShowRecordingHistoryFormSyncData();
            }
        }

        private void AudioPlayer_MmExceptionOccurs(object sender, EventArgs e)
        {
            var dests = new ErrorMessageForm();
            dests.Show();
        }

        /// <summary>
        /// Freeware builds always show the upgrade request after a recording. Other builds show a
        /// balloon only when tooltips are enabled.
        /// </summary>
        private void ModelRecordingFinished(object sender, EventArgs e)
        {
            if (LocalSettings.IsFreewareVersion)
            {
                RequestForPremiumUpgrade.ShowRequestForPremiumUpgrade();
            }
            else if (LocalSettings.Default.ShowTooltips)
            {
                this.notifyAppIcon.ShowBalloonTip(
                    5,
                    "Calrinix Call Recorder",
                    "Recording is finished." + Environment.NewLine + SkypeProxyConnector.GetInstance().CurrentSkypeState,
                    ToolTipIcon.Info);
            }
        }

        private void ModelRecordingPaused(object sender, EventArgs e)
        {
            if (LocalSettings.Default.ShowTooltips)
            {
                this.notifyAppIcon.ShowBalloonTip(
                    5,
                    "Calrinix Call Recorder",
                    "Recording is paused." + Environment.NewLine + SkypeProxyConnector.GetInstance().CurrentSkypeState,
                    ToolTipIcon.Info);
            }
        }

        private void ModelRecordingStarted(object sender, EventArgs e)
        {
            // Restarts the continue-recording interval, so the first prompt comes a full interval
            // after recording starts.
            this._lastStopRecordingRequestTime = DateTime.Now;
            if (LocalSettings.Default.ShowTooltips)
            {
                this.notifyAppIcon.ShowBalloonTip(
                    5,
                    "Calrinix Call Recorder",
                    "New recording is started." + Environment.NewLine + SkypeProxyConnector.GetInstance().CurrentSkypeState,
                    ToolTipIcon.Info);
            }
        }

        /// <summary>
        /// Undoes the constructor's static hooks and model subscriptions, then disposes the model
        /// and the cached bitmaps and icons loaded as field initializers.
        /// </summary>
        private void DashboardFormDisposed(object sender, EventArgs e)
        {
            RecordingModel.Invoker = null;
            AudioRecorderForXp.SynchronizeInvoker = null;
            RealTimeMp3Encoder.SynchronizeInvoke = null;

            _model.RecordingStarted -= this.ModelRecordingStarted;
            this._model.RecordingPaused -= this.ModelRecordingPaused;
            this._model.RecordingFinished -= this.ModelRecordingFinished;
            this._model.StopRecordingNotEnoughFreeSpace -= ModelStopRecordingNotEnoughFreeSpace;

            this._model.Dispose();

            this._recordhs.Dispose();
            this._stopHs.Dispose();
            this._onlineIcon.Dispose();
            this._onlineRecordingIcon.Dispose();
            this._onlinePauseIcon.Dispose();
            this._awayIcon.Dispose();
            this._awayRecordingIcon.Dispose();
            this._awayPauseIcon.Dispose();
            this._offlineIcon.Dispose();
            this._offlineRecordingIcon.Dispose();
            this._offlinePauseIcon.Dispose();
        }

        /// <summary>
        /// Shows and restores the window from any thread. Switching TopMost on and back to its old
        /// value brings the window to the front without leaving it topmost. Any exception is
        /// swallowed.
        /// </summary>
        private void ShowMe()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(this.ShowMe));
                return;
            }

            try
            {
                this.Show();
                if (this.WindowState == FormWindowState.Minimized)
                {
                    this.WindowState = FormWindowState.Normal;
                }

                bool onTop = this.TopMost;
                this.TopMost = true;
                this.TopMost = onTop;
            }
            catch
            {
                // ignored
            }
        }

        protected override void WndProc(ref Message m)
        {
            // WM_SHOWME and WM_CLOSEME are custom messages defined by Wrapper. Both are still
            // passed to base.WndProc afterwards.
            if (m.Msg == Wrapper.WM_SHOWME)
            {
                this.ShowMe();
            }

            if (m.Msg == Wrapper.WM_CLOSEME)
            {
                // The flag must be set before Close, or OnClosing would only hide the form.
                this._possibleToClose = true;
                this.Close();
            }

            base.WndProc(ref m);
        }

        /// <summary>
        /// Builds the window caption from the product name, a trial suffix for premium trials, and
        /// the executing assembly's version. Example: a trial bought 3.4 days ago gets " Trial
        /// version. 6 day(s) left".
        /// </summary>
        private string GetAppCaption()
        {
            string text = LocalSettings.ProductName;
            if (LocalSettings.IsPremiumVersion)
            {
                if (LocalSettings.IsTrialVersion && LocalSettings.IsTrialExpired)
                {
                    text += " Trial version. Trial period is expired";
                }
                else if (LocalSettings.IsTrialVersion)
                {
                    text += " Trial version. " + (int)(10 - (DateTime.Now - LocalSettings.PurchaseDate).TotalDays) + " day(s) left";
                }
            }

            return text + string.Format(" - Dashboard - v.{0}", System.Reflection.Assembly.GetExecutingAssembly().GetName().Version);
        }

        /// <summary>
        /// Besides showing the form now, the flag makes the next timer tick restore it and drop any
        /// pending single click.
        /// </summary>
        private void NotifyAppIconDoubleClick(object sender, EventArgs e)
        {
            this._iconDoubleClicked = true;
            this.ShowMe();
        }

        /// <summary>
        /// Runs once a second on the UI thread. It handles the free-build recording prompt,
        /// audio-device sync during calls, the info panel and caption, pending tray clicks, the
        /// tray menu, the tray icon and tooltip, and hiding the form when minimized.
        /// </summary>
        private void NotifyIconTimerTick(object sender, EventArgs e)
        {
            if (DesignMode)
            {
                this.notifyIconTimer.Stop();
                return;
            }

            if (this._timerFlag)
            {
                return;
            }

            this._timerFlag = true;
            try
            {
                // Free and expired-trial builds prompt whether to continue once a recording has
                // run more than 15 minutes. Outside recording the interval keeps restarting, so
                // the count begins only when recording does.
                if (LocalSettings.IsFreewareVersion || (LocalSettings.IsTrialVersion && LocalSettings.IsTrialExpired))
                {
                    if (this._model != null && this._model.RecordingState == RecordingState.Recording)
                    {
                        if (((DateTime.Now - this._lastStopRecordingRequestTime).TotalMinutes > StopRecordingRequestInterval))
                        {
                            RequestForContinueRecording.ShowRequestForContinue(this._model);
                            this._lastStopRecordingRequestTime = DateTime.Now;
                        }
                    }
                    else
                    {
                        this._lastStopRecordingRequestTime = DateTime.Now;
                    }
                }

                if (SkypeProxyConnector.GetInstance().InACall)
                {
                    AudioDevicesManager.SyncAudioDeviceList();
                }

                this.CheckInfoPanelMessage();

                this.Text = this.GetAppCaption();

                if (this._iconDoubleClicked)
                {
                    this._iconDoubleClicked = this._iconLeftClicked = false;
                    this.Show();
                    this.WindowState = FormWindowState.Normal;
                }
                else if (this._iconLeftClicked)
                {
                    // Example: a click at t=0 with a tick at t=0.2 s waits; a tick at 1.2 s with
                    // the cursor still within 16 px opens the menu. A click more than 1.5 s old is
                    // not acted on.
                    Point currPoint = Wrapper.GetCursorPosition();
                    if (Math.Abs(currPoint.X - this._lastMouseMovePoint.X) < 16
                        && Math.Abs(currPoint.Y - this._lastMouseMovePoint.Y) < 16)
                    {
                        if ((DateTime.Now - this._lastTimeNiClick).TotalSeconds > 0.3)
                        {
                            if ((DateTime.Now - this._lastTimeNiClick).TotalSeconds < 1.5)
                            {
                                this._iconLeftClicked = false;
                                // The context menu is opened through NotifyIcon's non-public
                                // ShowContextMenu method via reflection. If that method is not
                                // found, nothing happens.
                                var met = typeof(NotifyIcon).GetMethod("ShowContextMenu", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                                if (met != null)
                                {
                                    met.Invoke(this.notifyAppIcon, null);
                                }

                                this._iconLeftClicked = false;
                            }
                        }
                    }
                }

                // Menu items are rebuilt only when the model state differs from the state last
                // applied.
                if (this._model != null && this._model.RecordingState != this._lastRecordingState)
                {
                    this._lastRecordingState = this._model.RecordingState;

                    this.menuStart.Enabled = this._model.RecordingState != RecordingState.NotStarted;
                    // Screencast needs the waiting state plus a premium build whose trial is not
                    // expired. Audio-only needs just the waiting state.
                    this.menuStartScreencast.Enabled = 
                        this._model.RecordingState == RecordingState.WaitingStartEvent
                        && LocalSettings.IsPremiumVersion && !LocalSettings.IsTrialExpired;

                    this.menuStartAudioOnly.Enabled = this._model.RecordingState == RecordingState.WaitingStartEvent;
                    this.menuPause.Enabled = this._model != null
                        && (this._model.RecordingState == RecordingState.Recording || this._model.RecordingState == RecordingState.Paused)
                        && this._model.IsVideoCanPaused;

                    if (this._model != null
                        && this._model.RecordingState == RecordingState.WaitingStartEvent)
                    {
                        this.menuStart.Text = "Start recording";
                        this.menuStart.Image = this._recordhs;
                        this.menuPause.Image = Resources.PauseHS;
                        this.menuPause.Text = "Pause";
                    }
                    else if (this._model != null
                             && (this._model.RecordingState == RecordingState.Recording
                                 || this._model.RecordingState == RecordingState.Paused))
                    {
                        this.menuStart.Text = "Stop recording";
                        this.menuStart.Image = this._stopHs;
                        if (this._model.RecordingState == RecordingState.Paused)
                        {
                            this.menuPause.Image = Resources.pauserecorderhs;
                            this.menuPause.Text = "Continue";
                        }
                        else
                        {
                            this.menuPause.Image = Resources.PauseHS;
                            this.menuPause.Text = "Pause";
                        }
                    }
                }

                // The icon reflects two things: whether the call process is running and attached
                // (online, away, offline), and the recording state. States not listed in the
                // switches leave the current icon unchanged.
                if (this._model != null)
                {
                    if (SkypeProxyConnector.GetInstance().IsSkypeProcessRunning)
                    {
                        if (SkypeProxyConnector.GetInstance().IsSkypeAttached)
                        {
                            switch(this._model.RecordingState)
                            {
                                case RecordingState.WaitingStartEvent:
                                    this.notifyAppIcon.Icon = this._onlineIcon;
                                    break;
                                case RecordingState.Recording:
                                    this.notifyAppIcon.Icon = this._onlineRecordingIcon;
                                    break;
                                case RecordingState.Paused:
                                    this.notifyAppIcon.Icon = this._onlinePauseIcon;
                                    break;
                            }
                        }
                        else
                        {
                            switch (this._model.RecordingState)
                            {
                                case RecordingState.WaitingStartEvent:
                                    this.notifyAppIcon.Icon = this._awayIcon;
                                    break;
                                case RecordingState.Recording:
                                    this.notifyAppIcon.Icon = this._awayRecordingIcon;
                                    break;
                                case RecordingState.Paused:
                                    this.notifyAppIcon.Icon = this._awayPauseIcon;
                                    break;
                            }
                        }
                    }
                    else
                    {
                        switch (this._model.RecordingState)
                        {
                            case RecordingState.WaitingStartEvent:
                                this.notifyAppIcon.Icon = this._offlineIcon;
                                break;
                            case RecordingState.Recording:
                                this.notifyAppIcon.Icon = this._offlineRecordingIcon;
                                break;
                            case RecordingState.Paused:
                                this.notifyAppIcon.Icon = this._offlinePauseIcon;
                                break;
                        }
                    }
                }

                // While a recording is active or pending, the tooltip text is cleared so it does
                // not cover the tray area. The product tooltip comes back in the waiting state.
                this.notifyAppIcon.Text = this._model != null
                    && this._model.RecordingState != RecordingState.WaitingStartEvent
                    ? string.Empty
                    : "Calrinix Call Recorder for Skype and Teams";

                // A minimized dashboard is hidden, so it lives only in the tray until it is shown
                // again.
                if (this.WindowState == FormWindowState.Minimized)
                {
                    this.Hide();
                }
            }
            finally
            {
                this._timerFlag = false;
            }
        }

        private void NotifyAppIconMouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // A click made while the context menu is already open does not queue another
                // popup.
                this._iconLeftClicked = !this.contextMenunotifyAppIcon.Visible;
                this._lastTimeNiClick = DateTime.Now;
            }
        }

        private void NotifyAppIconMouseMove(object sender, MouseEventArgs e)
        {
            // When the quick board is turned off, hovering during recording does nothing. With it
            // on, hovering records the cursor and opens the quick board for active or paused
            // recordings.
            if (LocalSettings.Default.ShowQuickBoardWindow != true
                && this._model.RecordingState == RecordingState.Recording)
            {
                return;
            }

            try
            {
                this._lastMouseMovePoint = Wrapper.GetCursorPosition();
                if (this._model != null
                    && (this._model.RecordingState == RecordingState.Recording
                        || this._model.RecordingState == RecordingState.Paused))
                {
                    QuickBoardForm.ShowForm();
                }
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Ordinary close requests, including the title-bar close button, hide the form. Only a set
        /// _possibleToClose lets the close go through.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            if (this._possibleToClose != true)
            {
                this.Hide();
                e.Cancel = true;
            }

            base.OnClosing(e);
        }

        /// <summary>
        /// A session ending is treated like the Exit menu, so the form actually closes instead of
        /// being hidden.
        /// </summary>
        private void SystemEventsSessionEnding(object sender, SessionEndingEventArgs e)
        {
            this.MenuExitClick(sender, e);
        }

        private void MenuAboutClick(object sender, EventArgs e)
        {
            AboutForm.ShowAboutForm(false);
        }

        /// <summary>
        /// Re-posts itself to the UI thread. It clears the static invokers before Close, so those
        /// components no longer point at a closing form.
        /// </summary>
        private void MenuExitClick(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler(this.MenuExitClick), new object[] { sender, e });
                return;
            }

            this._possibleToClose = true;
            RecordingModel.Invoker = null;
            AudioRecorderForXp.SynchronizeInvoker = null;
            RealTimeMp3Encoder.SynchronizeInvoke = null;
            this.Close();
        }

        private void MenuDashboardClick(object sender, EventArgs e)
        {
            this.ShowMe();
        }

        private void MenuHistoryClick(object sender, EventArgs e)
        {
            RecordingHistoryForm.ShowRecordingHistoryForm();
        }

        private void MenuOptionsClick(object sender, EventArgs e)
        {
            OptionsForm2.ShowOptionsForm();
        }

        /// <summary>
        /// In the waiting state this item starts a recording only in non-premium builds. Premium
        /// builds start from the Screencast or Audio Only sub-items. During an active or paused
        /// recording it stops and clears the last call info.
        /// </summary>
        private void MenuStartClick(object sender, EventArgs e)
        {
            if (this._model != null && this._model.RecordingState == RecordingState.WaitingStartEvent)
            {
                if (LocalSettings.IsPremiumVersion != true)
                {
                    this._model.StartRecording(false);
                    this.contextMenunotifyAppIcon.Close();
                }
            }
            else if (this._model != null
                     && (this._model.RecordingState == RecordingState.Recording
                         || this._model.RecordingState == RecordingState.Paused))
            {
                this.contextMenunotifyAppIcon.Close();
                this._model.ClearLastCallInfo();
                this._model.StopRecording();
            }
        }

        private void MenuStartScreencastClick(object sender, EventArgs e)
        {
            // Only one screen-selection dialog is allowed: a second click brings the open one
            // forward instead.
            if (SelectScreenForm.ActiveCurrentForm != null)
            {
                SelectScreenForm.ActiveCurrentForm.Activate();
                return;
            }

            int selectedScreenIndex = -1;

            // The screen picker appears only with several monitors, a non-"Embedded" codec, Xvid
            // available, and primary-screen-only off. Otherwise the index stays -1.
            if (Screen.AllScreens.Length > 1
                && LocalSettings.Default.VideoCodecForScreencast != "Embedded"
                && LocalSettings.IsXvidAvailable()
                && !LocalSettings.Default.RecordPrimaryScreenScreencast)
            {
                var sf = new SelectScreenForm();
                var res = sf.ShowDialog();
                // OK takes the chosen screen and Cancel aborts the start. Any other dialog result
                // keeps -1.
                if (res == DialogResult.OK)
                {
                    selectedScreenIndex = sf.SelectedScreenIndex;
                }

                if (res == DialogResult.Cancel)
                {
                    return;
                }
            }

            // The index is saved before recording starts, so the recorder reads the new value from
            // settings.
            LocalSettings.Default.ScreenIndex = selectedScreenIndex;
            LocalSettings.Default.Save();
            this.Refresh();

            if (this._model != null && this._model.RecordingState == RecordingState.WaitingStartEvent)
            {
                // The second argument turns on video only for premium builds.
                this._model.StartRecording(false, LocalSettings.IsPremiumVersion, IntPtr.Zero);
                this.contextMenunotifyAppIcon.Close();
            }
        }

        private void MenuStartAudioOnlyClick(object sender, EventArgs e)
        {
            if (this._model != null && this._model.RecordingState == RecordingState.WaitingStartEvent)
            {
                // Both flags are false, so only audio is recorded.
                this._model.StartRecording(false, false, IntPtr.Zero);
                this.contextMenunotifyAppIcon.Close();
            }
        }

        private void PictCloseInfoMouseLeave(object sender, EventArgs e)
        {
            this.pictCloseInfo.Image = Resources.Close1;
        }

        private void PictCloseInfoMouseEnter(object sender, EventArgs e)
        {
            this.pictCloseInfo.Image = Resources.Close2;
        }

        /// <summary>
        /// Hides the panel and remembers the choice, so later CheckInfoPanelMessage calls keep it
        /// hidden in the freeware build.
        /// </summary>
        private void PictCloseInfoClick(object sender, EventArgs e)
        {
            this.ChangeVisibleInfoState(false);
            this._isPanelInfoClicked = true;
        }

        /// <summary>
        /// Runs from the constructor and every timer tick. Freeware shows the upgrade text with a
        /// close box unless the user closed it. Licensed non-trial builds hide the panel. Trials
        /// always show it, without a close box, with a refreshed countdown.
        /// </summary>
        private void CheckInfoPanelMessage()
        {
            if (LocalSettings.IsFreewareVersion)
            {
                this.ChangeVisibleInfoState(this._isPanelInfoClicked != true);

                if (this.panelInfo.Visible != true)
                {
                    return;
                }

                // The text is assigned only when it differs, so a label that already matches is
                // left alone on each tick.
                if (this.lbInfoForUpgrade != null && this.lbInfoForUpgrade.Text != TxtFreeInfoString)
                {
                    this.lbInfoForUpgrade.Text = TxtFreeInfoString;
                }

                this.pictCloseInfo.Visible = true;
            }
            else if (LocalSettings.IsTrialVersion != true)
            {
                this.ChangeVisibleInfoState(false);
            }
            else
            {
                this.ChangeVisibleInfoState(true);
                this.lbInfoForUpgrade.Text = this.GetTrialInfoText();
                this.pictCloseInfo.Visible = false;
            }
        }

        /// <summary>
        /// Example: a premium trial bought 3.4 days ago gives "Not yet activated. Trial version. 6
        /// day(s) remaining." because 10 - 3.4 = 6.6 is truncated to 6.
        /// </summary>
        private string GetTrialInfoText()
        {
            string output = "Not yet activated.";
            if (LocalSettings.IsPremiumVersion)
            {
                output += " ";
                
                if (LocalSettings.IsTrialVersion && LocalSettings.IsTrialExpired)
                {
                    output += "Trial version. Trial period is expired";
                }
                else if (LocalSettings.IsTrialVersion)
                {
                    output += "Trial version. " + (int)(10 - (DateTime.Now - LocalSettings.PurchaseDate).TotalDays) + " day(s) remaining";
                }
            }

            return output + ".";
        }

        /// <summary>
        /// Resizes the form so that showing or hiding the top info panel adds or removes exactly
        /// its height. Example: the panel is 27 px high, so the hidden size is the captured size
        /// minus 27.
        /// </summary>
        private void ChangeVisibleInfoState(bool visible)
        {
            // The first call records the form's current size as the panel-shown size. Later calls
            // switch between the two recorded sizes and do not recompute them.
            if (this._isFirstCalcSize)
            {
                this._panelIsVisibleSize = this.Size;
                this._panelIsNotVisibleSize = new Size(this.Size.Width, this.Size.Height - this.panelInfo.Size.Height);
                this._isFirstCalcSize = false;
            }

            if (visible != true)
            {
                if (this.panelInfo.Visible)
                {
                    this.panelInfo.Hide();
                    this.Size = this._panelIsNotVisibleSize;
                }

                this.Size = this._panelIsNotVisibleSize;
            }
            else
            {
                // When showing, the form grows first so the docked panel has room. It is then set
                // to the recorded size.
                if (this.panelInfo.Visible != true)
                {
                    this.Size = new Size(this.Size.Width, this.Size.Height + this.panelInfo.Height);
                    this.panelInfo.Show();
                    this.Size = this._panelIsVisibleSize;
                }

                if (this.Size != this._panelIsVisibleSize)
                {
                    this.Size = this._panelIsVisibleSize;
                }
            }
        }

        /// <summary>
        /// Free builds open the license dialog and, unless a trial resulted, the About form. Other
        /// builds get the upgrade message. The panel is refreshed either way.
        /// </summary>
        private void PanelInfoClick(object sender, EventArgs e)
        {
            if (Shifrofchik.GetCurrentApplicationVersionState() == ApplicationVersionState.Free)
            {
                var dlg = new LicenseForm();
                dlg.ShowDialog();

                LocalSettings.ObnoviKluchi();

                if (LocalSettings.IsTrialVersion != true)
                {
                    AboutForm.ShowAboutForm(true);
                }
            }
            else
            {
                LicenseForm.MessageForUpgrateToPremiumVersion();
            }

            this.CheckInfoPanelMessage();
        }

        /// <summary>
        /// Shared handler for background-thread exceptions from the connector and the encoder.
        /// Abort is the default, so if the error dialog itself throws, the finally block still ends
        /// the process with exit code 1.
        /// </summary>
        private void ApplicationThreadException(object sender, ThreadExceptionEventArgs e)
        {
            DialogResult result = DialogResult.Abort;
            try
            {
                result = new UnhandledExceptionForm(e).ShowDialog();
            }
            finally
            {
                if (result == DialogResult.Abort)
                {
                    System.Environment.Exit(1);
                }
            }
        }

        private void TestMenuToolStripMenuItemClick(object sender, EventArgs e)
        {
        }

        private void SendLicOverflowEventToolStripMenuItemClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Passes true while recording to pause and false while paused to resume. The wait cursor
        /// is restored even if the model throws.
        /// </summary>
        private void menuPause_Click(object sender, EventArgs e)
        {
            if (this._model != null
                && (this._model.RecordingState == RecordingState.Recording
                    || this._model.RecordingState == RecordingState.Paused))
            {
                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    this._model.ChangePauseState(this._model.RecordingState == RecordingState.Recording);
                }
                finally
                {
                    this.Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Runs the update check on a thread-pool thread through the delegate's BeginInvoke. The
        /// menu item stays disabled until CheckForUpdateCompleted re-enables it.
        /// </summary>
        private void menuCheckForUpdate_Click(object sender, EventArgs e)
        {
            Action action = () =>
                {
                    LocalSettings.UpdatePropsFromUpdateInfoTxt(true);
                };
            this.menuCheckForUpdate.Enabled = false;
            action.BeginInvoke(this.CheckForUpdateCompleted, null);
            this._checkForUpdateAction = action;
            this.contextMenunotifyAppIcon.Close();
        }

        /// <summary>
        /// The async callback arrives off the UI thread, so it re-posts itself. EndInvoke rethrows
        /// any exception from the update check, which is then shown in a message box.
        /// </summary>
        private void CheckForUpdateCompleted(IAsyncResult resObj)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<IAsyncResult>(this.CheckForUpdateCompleted), resObj);
                return;
            }

            this.menuCheckForUpdate.Enabled = true;
            if (this._checkForUpdateAction != null)
            {
                try
                {
                    // The field is cleared before EndInvoke, so a repeated completion cannot end
                    // the same call twice.
                    var action = this._checkForUpdateAction;
                    this._checkForUpdateAction = null;
                    action.EndInvoke(resObj);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, ex.Message, @"Calrinix Call Recorder Update Information", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components owns the tray icon, its menu and the timer, so disposing it also removes
            // the icon from the tray. Mono's NotifyIcon does not join its container, so the icon
            // is disposed by name too.
            if (disposing && this.components != null)
            {
                this.notifyAppIcon.Dispose();
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the dashboard layout and the tray icon. The tray icon, its context menu and the
        /// one-second timer all belong to the components container. The timer starts enabled, so
        /// ticks begin once the message loop runs, and the two LicOverflow test menu items are
        /// hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DashboardForm));
            this.panel1 = new Panel();
            this.panelInfo = new Panel();
            this.panelInfo1 = new Panel();
            this.pictCloseInfo = new PictureBox();
            this.lbInfoForUpgrade = new Label();
            this.pictBoxInfo = new PictureBox();
            this.notifyAppIcon = new NotifyIcon(this.components);
            this.contextMenunotifyAppIcon = new ContextMenuStrip(this.components);
            this.menuAbout = new ToolStripMenuItem();
            this.menuCheckForUpdate = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.menuDashboard = new ToolStripMenuItem();
            this.menuStart = new ToolStripMenuItem();
            this.menuStartScreencast = new ToolStripMenuItem();
            this.menuStartAudioOnly = new ToolStripMenuItem();
            this.menuPause = new ToolStripMenuItem();
            this.menuHistory = new ToolStripMenuItem();
            this.menuOptions = new ToolStripMenuItem();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.menuExit = new ToolStripMenuItem();
            this.testMenuToolStripMenuItem = new ToolStripMenuItem();
            this.sendLicOverflowEventToolStripMenuItem = new ToolStripMenuItem();
            this.notifyIconTimer = new Timer(this.components);
            this.devicesControl1 = new DevicesControl();
            this.informationControl1 = new InformationControl();
            this.actionsControl1 = new ActionsControl();
            this.panel1.SuspendLayout();
            this.panelInfo.SuspendLayout();
            this.panelInfo1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictCloseInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxInfo)).BeginInit();
            this.contextMenunotifyAppIcon.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.devicesControl1);
            this.panel1.Controls.Add(this.informationControl1);
            this.panel1.Controls.Add(this.panelInfo);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(10, 6);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new Padding(0, 0, 0, 5);
            this.panel1.Size = new System.Drawing.Size(735, 177);
            this.panel1.TabIndex = 0;
            // 
            // panelInfo
            // 
            this.panelInfo.Controls.Add(this.panelInfo1);
            this.panelInfo.Dock = DockStyle.Top;
            this.panelInfo.Location = new System.Drawing.Point(0, 0);
            this.panelInfo.Name = "panelInfo";
            this.panelInfo.Padding = new Padding(5, 0, 0, 5);
            this.panelInfo.Size = new System.Drawing.Size(735, 27);
            this.panelInfo.TabIndex = 11;
            this.panelInfo.Visible = false;
            // 
            // panelInfo1
            // 
            this.panelInfo1.BackColor = SystemColors.Info;
            this.panelInfo1.BorderStyle = BorderStyle.FixedSingle;
            this.panelInfo1.Controls.Add(this.pictCloseInfo);
            this.panelInfo1.Controls.Add(this.lbInfoForUpgrade);
            this.panelInfo1.Controls.Add(this.pictBoxInfo);
            this.panelInfo1.Cursor = Cursors.Hand;
            this.panelInfo1.Dock = DockStyle.Fill;
            this.panelInfo1.Location = new System.Drawing.Point(5, 0);
            this.panelInfo1.Name = "panelInfo1";
            this.panelInfo1.Size = new System.Drawing.Size(730, 22);
            this.panelInfo1.TabIndex = 5;
            this.panelInfo1.Click += new EventHandler(this.PanelInfoClick);
            // 
            // pictCloseInfo
            // 
            this.pictCloseInfo.Cursor = Cursors.Arrow;
            this.pictCloseInfo.Image = Resources.Close1;
            this.pictCloseInfo.Location = new System.Drawing.Point(714, 2);
            this.pictCloseInfo.Name = "pictCloseInfo";
            this.pictCloseInfo.Size = new System.Drawing.Size(9, 9);
            this.pictCloseInfo.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictCloseInfo.TabIndex = 2;
            this.pictCloseInfo.TabStop = false;
            this.pictCloseInfo.Click += new EventHandler(this.PictCloseInfoClick);
            this.pictCloseInfo.MouseEnter += new EventHandler(this.PictCloseInfoMouseEnter);
            this.pictCloseInfo.MouseLeave += new EventHandler(this.PictCloseInfoMouseLeave);
            // 
            // lbInfoForUpgrade
            // 
            this.lbInfoForUpgrade.Location = new System.Drawing.Point(29, 2);
            this.lbInfoForUpgrade.Name = "lbInfoForUpgrade";
            this.lbInfoForUpgrade.Size = new System.Drawing.Size(665, 16);
            this.lbInfoForUpgrade.TabIndex = 1;
            this.lbInfoForUpgrade.Text = "Premium version of Calrinix has more features including recording video, recording screencasts.";
            this.lbInfoForUpgrade.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbInfoForUpgrade.Click += new EventHandler(this.PanelInfoClick);
            // 
            // pictBoxInfo
            // 
            this.pictBoxInfo.Image = Resources.Annotate_info;
            this.pictBoxInfo.Location = new System.Drawing.Point(6, 2);
            this.pictBoxInfo.Name = "pictBoxInfo";
            this.pictBoxInfo.Size = new System.Drawing.Size(16, 16);
            this.pictBoxInfo.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictBoxInfo.TabIndex = 0;
            this.pictBoxInfo.TabStop = false;
            this.pictBoxInfo.Click += new EventHandler(this.PanelInfoClick);
            // 
            // notifyAppIcon
            // 
            this.notifyAppIcon.ContextMenuStrip = this.contextMenunotifyAppIcon;
            this.notifyAppIcon.Icon = ((Icon)(resources.GetObject("notifyAppIcon.Icon")));
            this.notifyAppIcon.Text = "Calrinix Call Recorder for Skype and Teams";
            this.notifyAppIcon.Visible = true;
            this.notifyAppIcon.DoubleClick += new EventHandler(this.NotifyAppIconDoubleClick);
            this.notifyAppIcon.MouseClick += new MouseEventHandler(this.NotifyAppIconMouseClick);
            this.notifyAppIcon.MouseMove += new MouseEventHandler(this.NotifyAppIconMouseMove);
            // 
            // contextMenunotifyAppIcon
            // 
            this.contextMenunotifyAppIcon.Items.AddRange(new ToolStripItem[] {
            this.menuAbout,
            this.menuCheckForUpdate,
            this.toolStripSeparator1,
            this.menuDashboard,
            this.menuStart,
            this.menuPause,
            this.menuHistory,
            this.menuOptions,
            this.toolStripSeparator2,
            this.menuExit,
            this.testMenuToolStripMenuItem,
            this.sendLicOverflowEventToolStripMenuItem});
            this.contextMenunotifyAppIcon.Name = "contextMenunotifyAppIcon";
            this.contextMenunotifyAppIcon.Size = new System.Drawing.Size(193, 258);
            // 
            // menuAbout
            // 
            this.menuAbout.Image = Resources.Annotate_info;
            this.menuAbout.Name = "menuAbout";
            this.menuAbout.Size = new System.Drawing.Size(192, 22);
            this.menuAbout.Text = "About";
            this.menuAbout.Click += new EventHandler(this.MenuAboutClick);
            // 
            // menuCheckForUpdate
            // 
            this.menuCheckForUpdate.Image = Resources.SyncAudio;
            this.menuCheckForUpdate.Name = "menuCheckForUpdate";
            this.menuCheckForUpdate.Size = new System.Drawing.Size(192, 22);
            this.menuCheckForUpdate.Text = "Check for Updates";
            this.menuCheckForUpdate.Click += new System.EventHandler(this.menuCheckForUpdate_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(189, 6);
            // 
            // menuDashboard
            // 
            this.menuDashboard.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            this.menuDashboard.Image = Resources.Recorder;
            this.menuDashboard.Name = "menuDashboard";
            this.menuDashboard.Size = new System.Drawing.Size(192, 22);
            this.menuDashboard.Text = "Open Dashboard";
            this.menuDashboard.Click += new EventHandler(this.MenuDashboardClick);
            // 
            // menuStart
            // 
            this.menuStart.DropDownItems.AddRange(new ToolStripItem[] {
            this.menuStartScreencast,
            this.menuStartAudioOnly});
            this.menuStart.Enabled = false;
            this.menuStart.Image = Resources.recordhs;
            this.menuStart.Name = "menuStart";
            this.menuStart.Size = new System.Drawing.Size(192, 22);
            this.menuStart.Text = "Start recording";
            this.menuStart.Click += new EventHandler(this.MenuStartClick);
            // 
            // menuStartScreencast
            // 
            this.menuStartScreencast.Image = Resources.Movie16x16;
            this.menuStartScreencast.Name = "menuStartScreencast";
            this.menuStartScreencast.Size = new System.Drawing.Size(134, 22);
            this.menuStartScreencast.Text = "Screencast";
            this.menuStartScreencast.Click += new EventHandler(this.MenuStartScreencastClick);
            // 
            // menuStartAudioOnly
            // 
            this.menuStartAudioOnly.Image = Resources.Audio16x16;
            this.menuStartAudioOnly.Name = "menuStartAudioOnly";
            this.menuStartAudioOnly.Size = new System.Drawing.Size(134, 22);
            this.menuStartAudioOnly.Text = "Audio Only";
            this.menuStartAudioOnly.Click += new EventHandler(this.MenuStartAudioOnlyClick);
            // 
            // menuPause
            // 
            this.menuPause.Image = Resources.PauseHS;
            this.menuPause.Name = "menuPause";
            this.menuPause.Size = new System.Drawing.Size(192, 22);
            this.menuPause.Text = "Pause";
            this.menuPause.Click += new EventHandler(this.menuPause_Click);
            // 
            // menuHistory
            // 
            this.menuHistory.Image = Resources.Music_Note_Double;
            this.menuHistory.Name = "menuHistory";
            this.menuHistory.Size = new System.Drawing.Size(192, 22);
            this.menuHistory.Text = "Recording History";
            this.menuHistory.Click += new EventHandler(this.MenuHistoryClick);
            // 
            // menuOptions
            // 
            this.menuOptions.Image = Resources._1382_cogs;
            this.menuOptions.Name = "menuOptions";
            this.menuOptions.Size = new System.Drawing.Size(192, 22);
            this.menuOptions.Text = "Options";
            this.menuOptions.Click += new EventHandler(this.MenuOptionsClick);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(189, 6);
            // 
            // menuExit
            // 
            this.menuExit.Image = Resources.exit;
            this.menuExit.Name = "menuExit";
            this.menuExit.Size = new System.Drawing.Size(192, 22);
            this.menuExit.Text = "Exit";
            this.menuExit.Click += new EventHandler(this.MenuExitClick);
            // 
            // testMenuToolStripMenuItem
            // 
            this.testMenuToolStripMenuItem.Name = "testMenuToolStripMenuItem";
            this.testMenuToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.testMenuToolStripMenuItem.Text = "LicOverflowEvent";
            this.testMenuToolStripMenuItem.Visible = false;
            this.testMenuToolStripMenuItem.Click += new EventHandler(this.TestMenuToolStripMenuItemClick);
            // 
            // sendLicOverflowEventToolStripMenuItem
            // 
            this.sendLicOverflowEventToolStripMenuItem.Name = "sendLicOverflowEventToolStripMenuItem";
            this.sendLicOverflowEventToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.sendLicOverflowEventToolStripMenuItem.Text = "SendLicOverflowEvent";
            this.sendLicOverflowEventToolStripMenuItem.Visible = false;
            this.sendLicOverflowEventToolStripMenuItem.Click += new EventHandler(this.SendLicOverflowEventToolStripMenuItemClick);
            // 
            // notifyIconTimer
            // 
            this.notifyIconTimer.Enabled = true;
            this.notifyIconTimer.Interval = 1000;
            this.notifyIconTimer.Tick += new EventHandler(this.NotifyIconTimerTick);
            // 
            // devicesControl1
            // 
            this.devicesControl1.Dock = DockStyle.Fill;
            this.devicesControl1.Location = new System.Drawing.Point(377, 27);
            this.devicesControl1.Margin = new Padding(4);
            this.devicesControl1.Name = "devicesControl1";
            this.devicesControl1.Padding = new Padding(5, 0, 0, 0);
            this.devicesControl1.RecordingModel = null;
            this.devicesControl1.Size = new System.Drawing.Size(358, 145);
            this.devicesControl1.TabIndex = 1;
            // 
            // informationControl1
            // 
            this.informationControl1.Dock = DockStyle.Left;
            this.informationControl1.Location = new System.Drawing.Point(0, 27);
            this.informationControl1.Margin = new Padding(4);
            this.informationControl1.Name = "informationControl1";
            this.informationControl1.Padding = new Padding(0, 0, 5, 0);
            this.informationControl1.Size = new System.Drawing.Size(377, 145);
            this.informationControl1.TabIndex = 0;
            // 
            // actionsControl1
            // 
            this.actionsControl1.Dock = DockStyle.Bottom;
            this.actionsControl1.Location = new System.Drawing.Point(10, 183);
            this.actionsControl1.Margin = new Padding(4);
            this.actionsControl1.Name = "actionsControl1";
            this.actionsControl1.RecordingModel = null;
            this.actionsControl1.Size = new System.Drawing.Size(735, 67);
            this.actionsControl1.TabIndex = 1;
            // 
            // DashboardForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new System.Drawing.Size(755, 258);
            this.ContextMenuStrip = this.contextMenunotifyAppIcon;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.actionsControl1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "DashboardForm";
            this.Padding = new Padding(10, 6, 10, 8);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Calrinix Call Recorder for Skype & Teams - Dashboard";
            this.panel1.ResumeLayout(false);
            this.panelInfo.ResumeLayout(false);
            this.panelInfo1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictCloseInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxInfo)).EndInit();
            this.contextMenunotifyAppIcon.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
