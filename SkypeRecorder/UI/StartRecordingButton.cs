/*
 * A record button that starts recording straight away, or opens a popup to choose between
 * screencast and audio only. The popup is offered only to premium users whose trial has not
 * expired; everyone else goes straight to audio recording. While the popup is open, _manager holds
 * it and the popup's click handlers are attached to it. Closing the dropdown removes those
 * handlers and clears _manager. For video, the user may be asked to pick a screen, and the chosen
 * index is saved to LocalSettings before recording starts.
 */
using SkypeRecorder.Core;
using SkypeRecorder.Properties;
using System;
using System.Windows.Forms;


namespace SkypeRecorder.UI
{
    public partial class StartRecordingButton : UserControl
    {
        #region Fields (2)

        /// <summary>
        /// Non-null only between ShowPopUp and ToolStripDropDownClosed.
        /// </summary>
        private PopUpManager<StartRecordingPopUp> _manager = null;

        #endregion Fields

        #region Constructors (1)

        public StartRecordingButton()
        {
            InitializeComponent();
        }

        #endregion Constructors

        #region Properties (1)

        /// <summary>
        /// When null, or not Ready, StartRecording does nothing beyond the screen prompt and
        /// refresh.
        /// </summary>
        public Core.Models.RecordingModel RecordingModel { get; set; }

        #endregion Properties

        #region Methods (8)

        // Private Methods (8) 

        private void BtnStartClick(object sender, EventArgs e)
        {
            if (LocalSettings.IsPremiumVersion && !LocalSettings.IsTrialExpired)
            {
              ShowPopUp();
            }
            else
            {
              StartRecording(this, false);
            }
        }

        private void StartRecording(Control control, bool recordingVideo)
        {

          // While a screen-selection form is active, a new click only brings that form forward.
          if (SelectScreenForm.ActiveCurrentForm != null)
          {
            SelectScreenForm.ActiveCurrentForm.Activate();
            return;
          }
          else
          {
            if (recordingVideo)
            {
              // Stays -1 with a single screen or when the prompt is skipped. It also stays -1 if
              // the dialog ends with anything other than OK or Cancel.
              int screenIndex = -1;
              if ((Screen.AllScreens.Length > 1) && LocalSettings.Default.VideoCodecForScreencast != "Embedded" && LocalSettings.IsXvidAvailable() && !LocalSettings.Default.RecordPrimaryScreenScreencast)
              {
                SelectScreenForm selectScreenForm = new SelectScreenForm();
                DialogResult dialogResult = selectScreenForm.ShowDialog();
                if (dialogResult == DialogResult.OK)
                {
                  screenIndex = selectScreenForm.SelectedScreenIndex;
                }
                selectScreenForm.Dispose();

                // Cancel aborts before any settings change; other non-OK results continue with -1.
                if (dialogResult == DialogResult.Cancel)
                {
                  return;
                }
              }

              // Saved even when -1, so a previous selection is overwritten.
              LocalSettings.Default.ScreenIndex = screenIndex;
              LocalSettings.Default.Save();
            }

            Form thisForm = FindForm();
            if (thisForm != null)
            {
              thisForm.Refresh();
            }

            // A model in any state other than Ready ignores the request.
            if (this.RecordingModel != null && this.RecordingModel.RecordingState == Core.Models.RecordingState.Ready)
            {
              try
              {
                // control is null when the sender was not a Control; the cursor change is then
                // skipped.
                if (control != null)
                {
                  control.Cursor = Cursors.WaitCursor;
                }

                this.RecordingModel.StartRecording(false, recordingVideo, IntPtr.Zero);
              }
              finally
              {
                if (control != null)
                {
                  control.Cursor = Cursors.Default;
                }

              }
            }
          }
        }

        private void BtnOpenPopUpClick(object sender, EventArgs e)
        {
            ShowPopUp();
        }

        private void ShowPopUp()
        {
            var manager = PopUpManager<StartRecordingPopUp>.GetInstance(this, true, true);
            manager.ToolStripDropDown.Show();
            // Attached on every open and detached on close, so each popup click runs the handler
            // once.
            manager.ChildControl.btnStartScreencast.Click += BtnStartScreencastClick;
            manager.ChildControl.btnStartAudio.Click += BtnStartAudioClick;
            manager.ToolStripDropDown.Closed += ToolStripDropDownClosed;
            _manager = manager;
        }

        private void BtnStartAudioClick(object sender, EventArgs e)
        {
            StartRecording(sender as Control, false);
            // The popup is closed after starting, which triggers the cleanup in
            // ToolStripDropDownClosed.
            if (_manager!=null)
            {
              _manager.ToolStripDropDown.Close();
            }
        }

        private void BtnStartScreencastClick(object sender, EventArgs e)
        {
            StartRecording(sender as Control, true);
            if (_manager != null)
            {
              _manager.ToolStripDropDown.Close();
            }
        }

        private void ToolStripDropDownClosed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            // Returns early if cleanup already ran.
            if (_manager == null)
            {
              return;
            }

            Control control = _manager.ChildControl.btnStartScreencast;
            control.Click -= BtnStartScreencastClick;
            _manager.ChildControl.btnStartAudio.Click -= BtnStartAudioClick;
            _manager.ToolStripDropDown.Closed -= ToolStripDropDownClosed;
            _manager = null;
        }

        #endregion Methods
    }
}
