/*
 * A settings page that binds checkboxes and a greeting-message box to a LocalSettings object.
 * Assigning Settings copies each stored value into a _first snapshot field and into its control.
 * After that, every control handler writes straight back to the same settings object, and
 * IsChanged compares the snapshot with the live values. Each time the page becomes visible it
 * redraws an upgrade/activation banner; clicking the banner starts the license flow. The rules
 * link only raises GoToRecordingRule for the host to handle.
 */
using Calrinix.Video.SupportingClasses;
using SkypeRecorder.Core;
using SkypeRecorder.Core.Encoding;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SkypeRecorder.UI
{
    public partial class OptionsGeneral1 : UserControl, IUiSettingsPart
    {
        private LocalSettings _settings;
        /// <summary>
        /// Values as they were when InitState last ran. IsChanged compares them against _settings,
        /// which the handlers below edit in place.
        /// </summary>
        private bool _firstChbStartAutomatically;
        private bool _firstChbShowTooltips;
        private bool _firstChbShowQuickBoardWindow;
        private bool _firstUseDiskSpaceControl;
        private bool _firstChbCheckUpdate;
        private bool _firstchbSendStartMessageForSkypeCall;
        private string _firstTxtStartMessageForSkypeCall;
        private bool _firstTurnOnLogging;
        private bool _firstShowCommenFormAfterRecording;

        /// <summary>
        /// RefreshInfo picks this text for the freeware build and _textActivatePremium otherwise.
        /// </summary>
        private string _textToUpgrade = "To record video for calls & meetings and make screencasts you need to upgrade to the Premium version of Calrinix Call Recorder";
        private string _textActivatePremium = "To record video for calls & meetings and make screencasts you need to activate Premium version of Calrinix Call Recorder";
        public OptionsGeneral1()
        {
            InitializeComponent();
        }

        public event EventHandler GoToRecordingRule;

       
        /// <summary>
        /// Disposes the designer's component container along with the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Implementation of IUiSettingsPart

        /// <summary>
        /// Reports a change when any snapshot differs from its live setting; the message text is
        /// compared by value. Assigning false takes a new snapshot, which accepts the edits as the
        /// new baseline; assigning true does nothing.
        /// </summary>
        public bool IsChanged
        {
            get
            {
                if (_settings == null) return false;
                
                return  _firstChbStartAutomatically != _settings.Autostart
                       || _firstChbShowTooltips != _settings.ShowTooltips
                       || _firstChbShowQuickBoardWindow != _settings.ShowQuickBoardWindow
                       || _firstUseDiskSpaceControl != _settings.UseDiskSpaceControl
                       || _firstChbCheckUpdate != _settings.CheckForUpgrade 
                       || _firstchbSendStartMessageForSkypeCall != _settings.SendStartMessageForSkypeCall
                       || _firstTxtStartMessageForSkypeCall != _settings.StartMessageForSkypeCall
                       || _firstTurnOnLogging != _settings.TurnOnLogging 
                       || _firstShowCommenFormAfterRecording != _settings.ShowCommenFormAfterRecording;
            }
            set
            {
                if (value == false) InitState();
            }
        }

        /// <summary>
        /// The check is by reference, so assigning the same object again does not take a new
        /// snapshot; use IsChanged = false for that.
        /// </summary>
        public LocalSettings Settings
        {
            get { return _settings; }
            set
            {
                if (_settings == value) return;
                _settings = value;
                InitState();
            }
        }

        #endregion

        #region private functions

        /// <summary>
        /// Assigning Checked fires a box's CheckedChanged handler when the value actually changes,
        /// and the handler writes the same value back, so the snapshot and settings still agree
        /// afterwards. Setting chbSendStartMessageForSkypeCall this way also updates whether the
        /// message box is enabled.
        /// </summary>
        private void InitState()
        {
            if (_settings == null) return;
            chbStartAutomatically.Checked = _firstChbStartAutomatically = _settings.Autostart;
            chbShowTooltips.Checked = _firstChbShowTooltips = _settings.ShowTooltips;
            chbTurnOnLogging.Checked = _firstTurnOnLogging = _settings.TurnOnLogging;
            chbShowQuickBoardWindow.Checked = _firstChbShowQuickBoardWindow = _settings.ShowQuickBoardWindow;
            chbUseDiskSpaceControl.Checked = _firstUseDiskSpaceControl = _settings.UseDiskSpaceControl;
            // The box is ticked only when the stored setting is on and update checks are enabled
            // overall; the snapshot keeps the stored setting, which IsChanged compares.
            chbCheckUpdate.Checked = (_firstChbCheckUpdate = _settings.CheckForUpgrade) && LocalSettings.IsCheckForUpgradeEnabled;
            chbCheckUpdate.Enabled = LocalSettings.IsCheckForUpgradeEnabled;
            chbSendStartMessageForSkypeCall.Checked = _firstchbSendStartMessageForSkypeCall = _settings.SendStartMessageForSkypeCall;
            chbShowCommenFormAfterRecording.Checked = _firstShowCommenFormAfterRecording = _settings.ShowCommenFormAfterRecording;
            txtStartMessageForSkypeCall.Text = _firstTxtStartMessageForSkypeCall = _settings.StartMessageForSkypeCall;

            // The action labels are filled only here, so they show the rules as they stood at the
            // last snapshot.
            lbActionForIncoming.Text = GetActionText((int) _settings.ActionForIncomingCall);
            lbActionForOutgoing.Text = GetActionText((int) _settings.ActionForOutgoingCall);
        }

        private void ChbStartAutomaticallyCheckedChanged(object sender, EventArgs e)
        {
            _settings.Autostart = chbStartAutomatically.Checked;
        }

        private void ChbShowTooltipsCheckedChanged(object sender, EventArgs e)
        {
            _settings.ShowTooltips = chbShowTooltips.Checked;
        }

        private void ChbTurnOnLoggingCheckedChanged(object sender, EventArgs e)
        {
            _settings.TurnOnLogging = chbTurnOnLogging.Checked;
        }

        /// <summary>
        /// Wired to Click rather than CheckedChanged, so it runs on user clicks only, not when
        /// InitState assigns Checked.
        /// </summary>
        private void ChbShowQuickBoardWindowClick(object sender, EventArgs e)
        {
            _settings.ShowQuickBoardWindow = chbShowQuickBoardWindow.Checked;
        }

        private void ChbUseDiskSpaceControlCheckedChanged(object sender, EventArgs e)
        {
            _settings.UseDiskSpaceControl = chbUseDiskSpaceControl.Checked;
        }

        /// <summary>
        /// When update checks are disabled overall, the box is greyed and unticked, and the stored
        /// CheckForUpgrade value is left as it was.
        /// </summary>
        private void ChbCheckUpdateCheckedChanged(object sender, EventArgs e)
        {
            if (LocalSettings.IsCheckForUpgradeEnabled)
            {
                _settings.CheckForUpgrade = chbCheckUpdate.Checked;
            }
        }

        private void ChbSendStartMessageForSkypeCallCheckedChanged(object sender, EventArgs e)
        {
            _settings.SendStartMessageForSkypeCall = chbSendStartMessageForSkypeCall.Checked;
            EnableAndDisableOptionsForSkypeCalls();
            
        }

        /// <summary>
        /// The greeting text can only be edited while sending it is switched on; the box starts
        /// disabled in the designer.
        /// </summary>
        private void EnableAndDisableOptionsForSkypeCalls()
        {
            txtStartMessageForSkypeCall.Enabled = chbSendStartMessageForSkypeCall.Checked;
        }


        private void TxtStartMessageForSkypeCallTextChanged(object sender, EventArgs e)
        {
            _settings.StartMessageForSkypeCall = txtStartMessageForSkypeCall.Text;
        }

        /// <summary>
        /// Redrawn on every show so that license changes made elsewhere appear without rebuilding
        /// the page.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            if (Visible)
            {
                RefreshInfo();
            }


            base.OnVisibleChanged(e);
        }

        private void RefreshInfo()
        {
            // The banner shows for freeware, or for premium once the trial has expired. The group
            // box is 144 high with the banner and 110 without it, so the greeting group below
            // moves up when the banner is hidden.
            panelInfo.Visible = LocalSettings.IsFreewareVersion || (LocalSettings.IsPremiumVersion && LocalSettings.IsTrialExpired);
            grbAutoStart.Size = panelInfo.Visible ? new Size(grbAutoStart.Width, 144) : new Size(grbAutoStart.Width, 110);
            lbInfoForUpgrade.Text = LocalSettings.IsFreewareVersion ? _textToUpgrade : _textActivatePremium;
            pictBoxInfo.Image = LocalSettings.IsFreewareVersion ? Properties.Resources.Info32x32 : Properties.Resources.Warning32x32;
        }


        /// <summary>
        /// The info panel, its inner panel, label and picture all share this handler, so a click
        /// anywhere on the banner lands here. For freeware, it shows LicenseForm modally and then
        /// calls LocalSettings.ObnoviKluchi; otherwise it calls
        /// LicenseForm.MessageForUpgrateToPremiumVersion. Either way the banner is redrawn
        /// afterwards.
        /// </summary>
        private void PanelInfoClick(object sender, EventArgs e)
        {
            if (Shifrofchik.GetCurrentApplicationVersionState() == ApplicationVersionState.FreewareVersion)
            {
                LicenseForm frm = new LicenseForm();

                frm.ShowDialog();

                LocalSettings.ObnoviKluchi();
            }
            else
            {
                LicenseForm.MessageForUpgrateToPremiumVersion();
            }
            RefreshInfo();
        }

        /// <summary>
        /// Any value other than the three listed cases falls through to "Do Nothing".
        /// </summary>
        private string GetActionText(int action)
        {
            string actionText = "Do Nothing";
            switch (action)
            {
                case (int) ActionForCall.StartAudioRecording:
                    actionText = "Start audio recording";
                    break;
                case (int) ActionForCall.StartAudioVideoRecording:
                    actionText = "Start audio & video recording";
                    break;
                case (int) ActionForCall.AskMe:
                    actionText = "Ask me what to do";
                    break;
            }
            return actionText;
        }

        /// <summary>
        /// The sender is this page; nothing happens when no handler is attached.
        /// </summary>
        private void LinkLabelGoToRulesLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (GoToRecordingRule != null) GoToRecordingRule(this, EventArgs.Empty);
        }

        #endregion

        private void chbShowCommenFormAfterRecording_CheckedChanged(object sender, EventArgs e)
        {
            _settings.ShowCommenFormAfterRecording = chbShowCommenFormAfterRecording.Checked;
        }
    }
}
