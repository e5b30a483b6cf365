/*
 * Popup content holding a Screencast button and an Audio only button. StartRecordingButton
 * attaches the real click handling, which leaves this control's own handlers empty. Screencast
 * starts out disabled and is re-enabled on each visibility change for premium users whose trial
 * has not expired.
 */
using SkypeRecorder.Core;
using System;
using System.Windows.Forms;

namespace SkypeRecorder.UI
{
    public partial class StartRecordingPopUp : UserControl
    {
        #region Constructors (1)

        public StartRecordingPopUp()
        {
            InitializeComponent();
        }

        #endregion Constructors

        #region Methods (3)

        // Protected Methods (1) 

        protected override void OnVisibleChanged(EventArgs e)
        {
            // Skipped in the designer so that LocalSettings is read only at runtime.
            if (!DesignMode)
            {
              btnStartScreencast.Enabled = LocalSettings.IsPremiumVersion && !LocalSettings.IsTrialExpired;
            }

            base.OnVisibleChanged(e);
        }

        // Private Methods (2) 

        private void BtnStartScreencastClick(object sender, EventArgs e)
        {
        }

        private void BtnStartAudioClick(object sender, EventArgs e)
        {
        }

        #endregion Methods
    }
}
