/*
 * Edits call video capture settings held in a shared LocalSettings object and shows a live screen
 * preview that follows them. Assigning Settings runs InitState, which copies each stored value
 * into a control and into a matching _first* field. After that, control event handlers write every
 * change straight back into the same object, and IsChanged compares that object with the _first*
 * copies. Most handlers call SetupVideoPlayer, which resizes and aims the preview from the current
 * mode, resolution, codec and screen. Each time the page is shown, RefreshInfo re-reads the
 * license flags to show or hide the notice and lock the settings group, and the preview plays only
 * while the page is visible.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Calrinix.Video.AviApi;
using SkypeRecorder.Core;
using SkypeRecorder.Core.Encoding;

namespace SkypeRecorder.UI
{
    /// <summary>
    /// Settings page for call video capture. Edits are written straight into the shared
    /// LocalSettings as the user makes them, and the _first* fields keep the values loaded at init
    /// so IsChanged can compare against them.
    /// </summary>
    public class OptionsVideoSkype1 : UserControl, IUiSettingsPart
    {
        /// <summary>
        /// The object being edited, shared with the caller. Handlers change it in place, so it
        /// holds the edited values rather than a copy of them.
        /// </summary>
        private LocalSettings _settings;
        /// <summary>
        /// Stays true until the first InitState with non-null settings has attached the slider and
        /// checkbox handlers.
        /// </summary>
        private bool _isFirstInit = true;
        /// <summary>
        /// Baseline fields for IsChanged, with one per edited setting. Each is refreshed whenever
        /// InitState runs.
        /// </summary>
        private bool _firstVideoPrintClock;
        private int _firstVideoMp4QualityLevelForSkype;
        private bool _firstVideoMp4UseAdvancedSettings;
        private int _firstVideoMp4AdvancedResolutionLevelForSkype;
        private int _firstVideoMp4AdvancedFramesPerSecLevelForSkype;
        private bool _firstchbIsSimpleFraming;
        private string _firstVideoCodecForSkype;
        private int _firstSelectedScreenForSkype;

        /// <summary>
        /// RefreshInfo shows this text when LocalSettings.IsFreewareVersion is true and the other
        /// text in every other case.
        /// </summary>
        private string _textToUpgrade = "To record video for calls & meetings and make screencasts you need to upgrade to the Premium version of Calrinix Call Recorder";
        private string _textActivatePremium = "To record video for calls & meetings and make screencasts you need to activate Premium version of Calrinix Call Recorder";

        private System.ComponentModel.IContainer components;
        private GroupBox grbPreview;
        private Panel panel2;
        /// <summary>
        /// The preview control is sized and configured by SetupVideoPlayer, and it is started and
        /// stopped by OnVisibleChanged.
        /// </summary>
        private CalrinixPreviewPlayerNew calrinixPreviewPlayer1;
        private Panel panelInfo;
        private Panel panel1;
        private Label lbInfoForUpgrade;
        private PictureBox pictBoxInfo;
        private GroupBox grbForSkypeCall;
        private Panel panelAdvanced;
        private Panel panel5;
        private RadioButton rbAdvanceSettings;
        private Panel panelSimple;
        private Panel panel3;
        private RadioButton rbSimpleSettings;
        private Label lbMp4StrLevelForSkype;
        private Label lbMp4LevelForSkype;
        private Label label5;
        private TrackBar trackBarMp4LevelForSkype;
        private ComboBox cmbVideoMp4AdvancedFramesPerSecLevelForSkype;
        private ComboBox cmbVideoMp4AdvancedResolutionLevelForSkype;
        private CheckBox chbPrintClock;
        private Label label2;
        private Label label1;
        private CheckBox chbIsSimpleFraming;
        private Label lbVideoCodec;
        private ComboBox cmbVideoCodecForSkype;
        private Button btnConfigureXvid;
        private Label lbSelectedScreenForSkype;
        private Label lbSelectedScreenForSkypeText;
        private Button btnSelectedScreenForSkype;

        /// <summary>
        /// Only builds the controls. Nothing is loaded from settings until the Settings property is
        /// assigned.
        /// </summary>
        public OptionsVideoSkype1()
        {
            InitializeComponent();
        }

        #region Implementation of IUiSettingsPart

        public bool IsChanged
        {
            get
            {
                if (_settings == null) return false;
                // Handlers have already written edits into _settings, so this compares the live
                // settings with the baseline taken in InitState.
                return _firstVideoPrintClock != _settings.VideoPrintClock
                    || _firstVideoMp4QualityLevelForSkype != _settings.VideoMp4QualityLevelForSkype
                    || _firstVideoMp4UseAdvancedSettings != _settings.VideoMp4UseAdvancedSettings
                       || _firstVideoMp4AdvancedResolutionLevelForSkype != _settings.VideoMp4AdvancedResolutionLevelForSkype
                        || _firstVideoMp4AdvancedFramesPerSecLevelForSkype != _settings.VideoMp4AdvancedFramesPerSecLevelForSkype
                            || _firstchbIsSimpleFraming != _settings.IsSimpleFraming
                        || _firstVideoCodecForSkype != _settings.VideoCodecForSkype || _firstSelectedScreenForSkype != _settings.SelectedScreenForSkype;
            }
            set
            {
                // Setting false does not undo edits: InitState re-reads the current settings and
                // makes them the new baseline. Setting true is a no-op.
                if (IsChanged == value) return;
                if (!value)
                    InitState();
            }
        }

        /// <summary>
        /// Assigning a different instance reloads every control from it and takes a new baseline
        /// from that instance.
        /// </summary>
        public LocalSettings Settings
        {
            get { return _settings; }
            set
            {
                // Reassigning the same instance does nothing. Assigning null leaves the controls
                // as they were.
                if (_settings == value) return;
                _settings = value;
                InitState();
            }
        }
        #endregion

        /// <summary>
        /// Fills the controls from _settings in a fixed order: quality and mode, the resolution and
        /// frame-rate combos, the checkboxes, then the codec list. It then attaches the remaining
        /// handlers and lays out the preview.
        /// </summary>
        private void InitState()
        {
            if (_settings == null) return;
            
            // The stored quality level must be within the track bar's range of 1 to 4, or the
            // TrackBar.Value setter throws.
            trackBarMp4LevelForSkype.Value = _firstVideoMp4QualityLevelForSkype = _settings.VideoMp4QualityLevelForSkype;
            _firstVideoMp4UseAdvancedSettings = _settings.VideoMp4UseAdvancedSettings;
            // Checking a radio button raises its CheckedChanged handler, which is wired in
            // InitializeComponent. That handler enables the matching panel and writes the mode
            // back. Nothing fires if the button was already checked.
            if(_firstVideoMp4UseAdvancedSettings)
            {
                rbAdvanceSettings.Checked = true;
            }else
            {
                rbSimpleSettings.Checked = true;
            }
            lbMp4LevelForSkype.Text = GetLevelString(trackBarMp4LevelForSkype.Value);
            lbMp4StrLevelForSkype.Text = LocalSettings.GetQualityString(trackBarMp4LevelForSkype.Value, true);

            _firstVideoMp4AdvancedResolutionLevelForSkype = _settings.VideoMp4AdvancedResolutionLevelForSkype;
            // Stored levels are 1-based and combo indices are 0-based. For example, level 2 maps
            // to index 1, "640x480 (Default)", and level 5 maps to index 4, "Full Screen".
            cmbVideoMp4AdvancedResolutionLevelForSkype.SelectedIndex = _firstVideoMp4AdvancedResolutionLevelForSkype - 1;
            _firstVideoMp4AdvancedFramesPerSecLevelForSkype = _settings.VideoMp4AdvancedFramesPerSecLevelForSkype;
            // This has the same 1-based mapping over eight items. A stored level of 0 gives index
            // -1 and an empty combo, and a level above 8 is past the item list, so the setter
            // throws.
            cmbVideoMp4AdvancedFramesPerSecLevelForSkype.SelectedIndex = _firstVideoMp4AdvancedFramesPerSecLevelForSkype - 1;            

            // One chained assignment sets the preview overlay, the baseline and the checkbox from
            // the same stored value.
            chbPrintClock.Checked = _firstVideoPrintClock = calrinixPreviewPlayer1.PrintClock = _settings.VideoPrintClock;

            chbIsSimpleFraming.Checked = _firstchbIsSimpleFraming = _settings.IsSimpleFraming;

            // Item order must match the mapping in cmbVideoCodecForSkype_SelectedIndexChanged:
            // index 0 is embedded and index 1 is the Xvid name.
            cmbVideoCodecForSkype.Items.Clear();
            string name;
            // The codec controls are shown only when IsXvidAvailable returns true. The same call
            // fills name for the second item.
            this.cmbVideoCodecForSkype.Visible = this.lbVideoCodec.Visible = this.btnConfigureXvid.Visible = LocalSettings.IsXvidAvailable(out name);
            this.cmbVideoCodecForSkype.Items.Add("Embedded MPEG-4 Video Codec");
            this.cmbVideoCodecForSkype.Items.Add(name);
            _firstVideoCodecForSkype = _settings.VideoCodecForSkype;
            // Any stored codec string other than "Embedded", null included, selects the second
            // item.
            this.cmbVideoCodecForSkype.SelectedIndex = this.IsEmbeddedCodec(_firstVideoCodecForSkype) ? 0 : 1;
            // The screen is only recorded here. Its label is refreshed by
            // SetSelectedScreenControlsState, which runs from the resolution and codec combo
            // handlers.
            _firstSelectedScreenForSkype = _settings.SelectedScreenForSkype;

            
            // These handlers are attached after the first fill, so the initial assignments above
            // do not write back into settings. Attaching them only once stops them from being
            // added again on later InitState calls.
            if (_isFirstInit)
            {
                trackBarMp4LevelForSkype.ValueChanged += TrackBarMp4LevelForSkypeValueChanged;
                chbPrintClock.CheckedChanged += ChbPrintClockCheckedChanged;
                this.chbIsSimpleFraming.CheckedChanged += this.ChbIsSimpleFramingCheckedChanged;
                _isFirstInit = false;
            }

            SetupVideoPlayer();
            this.calrinixPreviewPlayer1.PrintCursor = false;
        }

        private void ChbIsSimpleFramingCheckedChanged(object sender, EventArgs e)
        {
            _settings.IsSimpleFraming = chbIsSimpleFraming.Checked;
        }

        /// <summary>
        /// Keeps the stored flag and the preview overlay in step with the checkbox.
        /// </summary>
        private void ChbPrintClockCheckedChanged(object sender, EventArgs e)
        {
            _settings.VideoPrintClock = calrinixPreviewPlayer1.PrintClock = chbPrintClock.Checked;
        }

        /// <summary>
        /// Stores the new slider level, updates both description labels, then lays out the preview
        /// again.
        /// </summary>
        private void TrackBarMp4LevelForSkypeValueChanged(object sender, EventArgs e)
        {
            _settings.VideoMp4QualityLevelForSkype = trackBarMp4LevelForSkype.Value;
            lbMp4LevelForSkype.Text = GetLevelString(trackBarMp4LevelForSkype.Value);
            lbMp4StrLevelForSkype.Text = LocalSettings.GetQualityString(trackBarMp4LevelForSkype.Value, true);

            SetupVideoPlayer();
        }

        /// <summary>
        /// Keeps the preview's current height and recomputes only its width and screen source. It
        /// reads the live control state rather than the baseline, so it can run after any edit.
        /// </summary>
        private void SetupVideoPlayer()
        {
            // Index 4 is "Full Screen". Simple mode and the fixed resolutions preview at 4:3 with
            // integer math. For example, height 257 gives 257 / 3 * 4 = 340.
            if (rbSimpleSettings.Checked || cmbVideoMp4AdvancedResolutionLevelForSkype.SelectedIndex != 4)
            {
                int width = calrinixPreviewPlayer1.Size.Height / 3 * 4;
                calrinixPreviewPlayer1.Size = new Size(width,calrinixPreviewPlayer1.Size.Height);
                calrinixPreviewPlayer1.IsSkypePreview = true;
                
            }else
            {
                // Full Screen follows the primary screen's shape. For example, 1920x1080 gives
                // about 1.78, so height 257 becomes width 456.
                double screenAspectRatio = (double)Screen.PrimaryScreen.Bounds.Width / Screen.PrimaryScreen.Bounds.Height;
                calrinixPreviewPlayer1.Size = new Size((int)(calrinixPreviewPlayer1.Size.Height*screenAspectRatio), calrinixPreviewPlayer1.Size.Height);
                calrinixPreviewPlayer1.IsSkypePreview = false;

                // A chosen screen is used only with a non-embedded codec, more than one monitor
                // and an index inside the screen list. Otherwise the preview shows screen 0.
                if (!IsEmbeddedCodec(_settings.VideoCodecForSkype) && Screen.AllScreens.Length > 1 && _settings.SelectedScreenForSkype < Screen.AllScreens.Length)
                {
                    calrinixPreviewPlayer1.ScreenIndex = _settings.SelectedScreenForSkype;
                }else
                {
                    calrinixPreviewPlayer1.ScreenIndex = 0;
                }
                
            }
            // The clock overlay is re-synced with the checkbox on every layout pass.
            calrinixPreviewPlayer1.PrintClock = chbPrintClock.Checked;
            calrinixPreviewPlayer1.PrintCursor = false;
        }

        /// <summary>
        /// The comparison is exact and case-sensitive, and a null name counts as not embedded.
        /// </summary>
        private bool IsEmbeddedCodec(string codecName)
        {
            // This must match the "Embedded" string stored in
            // cmbVideoCodecForSkype_SelectedIndexChanged.
            return codecName == "Embedded";
        }

        /// <summary>
        /// Maps the slider value to the bold word shown beside it. For example, a value of 3 gives
        /// "HIGH".
        /// </summary>
        private static string GetLevelString(int intLevel)
        {
            // The track bar range is 1 to 4, and any other value shows as LOW.
            switch (intLevel)
            {
                case 2: return "MIDDLE";
                case 3: return "HIGH";
                case 4: return "HIGHEST";
                default: return "LOW";
            }
        }

        /// <summary>
        /// Refreshes the notice each time the page is shown, then plays the preview while visible
        /// and stops it when hidden.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            // License state can change while the page is hidden, so the notice is re-evaluated
            // each time the page is shown.
            if (Visible)
                RefreshInfo();
            if (Visible)
            {
                calrinixPreviewPlayer1.Play();
            }
            else
            {
                // The preview runs only while the page is visible.
                calrinixPreviewPlayer1.Stop(true);
            }
            // The base call comes last, so VisibleChanged subscribers see the preview already
            // started or stopped.
            base.OnVisibleChanged(e);
        }

        /// <summary>
        /// Re-reads the static license flags. It shows or hides the notice, resizes the preview
        /// group to match, picks the notice text and icon, and re-lays out the preview.
        /// </summary>
        private void RefreshInfo()
        {
            // The notice appears for freeware and for premium with an expired trial.
            panelInfo.Visible = LocalSettings.IsFreewareVersion || (LocalSettings.IsPremiumVersion && LocalSettings.IsTrialExpired);
            // The preview box keeps 334 with the notice and shrinks by the notice's height without
            // it. For example, 334 - 45 = 289.
            grbPreview.Size = panelInfo.Visible ? new Size(grbPreview.Width, 334) : new Size(grbPreview.Width, 334 - panelInfo.Size.Height);
            lbInfoForUpgrade.Text = LocalSettings.IsFreewareVersion ? _textToUpgrade : _textActivatePremium;

            // The info icon goes with the freeware text and the warning icon with the activation
            // text.
            pictBoxInfo.Image = (Image)(LocalSettings.IsFreewareVersion ? Properties.Resources.Info32x32 : Properties.Resources.Warning32x32);
            // Video settings cannot be edited while the notice is shown.
            grbForSkypeCall.Enabled = !panelInfo.Visible;

            SetupVideoPlayer();
        }

        /// <summary>
        /// Wired in InitializeComponent to the notice panel, its inner panel, its label and its
        /// icon, so a click anywhere on the notice lands here.
        /// </summary>
        private void PanelInfoClick(object sender, EventArgs e)
        {
            var appVersion = Shifrofchik.GetCurrentApplicationVersionState();

            // Only DemoPremium opens the license dialog, and every other state gets the upgrade
            // message. In both cases RefreshInfo then re-evaluates the notice.
            if (appVersion == ApplicationVersionState.DemoPremium)
            {
                var form = new LicenseForm();
                form.ShowDialog();
                // This runs after the dialog closes, whatever its result, and before RefreshInfo
                // reads the license flags again.
                LocalSettings.ObnoviKluchi();
            }
            else
            {
                LicenseForm.MessageForUpgrateToPremiumVersion();
            }
            RefreshInfo();

        }

        private void RbSimpleSettingsCheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged also fires when the button is unchecked. That event is ignored so
            // only the newly selected mode applies.
            if (!rbSimpleSettings.Checked)return;
            // The two radio buttons sit in different panels, so WinForms does not group them. Each
            // handler therefore unchecks the other one itself.
            rbAdvanceSettings.Checked = false;
            panelSimple.Enabled = true;
            panelAdvanced.Enabled = false;
            _settings.VideoMp4UseAdvancedSettings = false;
            SetupVideoPlayer();
        }

        private void RbAdvanceSettingsCheckedChanged(object sender, EventArgs e)
        {
            if (!rbAdvanceSettings.Checked) return;
            rbSimpleSettings.Checked = false;
            panelSimple.Enabled = false;
            panelAdvanced.Enabled = true;
            _settings.VideoMp4UseAdvancedSettings = true;
            SetupVideoPlayer();
        }

        /// <summary>
        /// A resolution change can switch Full Screen on or off, and Full Screen is one of the
        /// conditions for choosing a screen. The screen controls are therefore re-evaluated after
        /// the preview.
        /// </summary>
        private void CmbVideoMp4AdvancedResolutionLevelForSkypeSelectedIndexChanged(object sender, EventArgs e)
        {
            // Converts the 0-based combo index back to the 1-based stored level.
            _settings.VideoMp4AdvancedResolutionLevelForSkype = cmbVideoMp4AdvancedResolutionLevelForSkype.SelectedIndex + 1;
            SetupVideoPlayer();
            this.SetSelectedScreenControlsState();
        }

        private void CmbVideoMp4AdvancedFramesPerSecLevelForSkypeSelectedIndexChanged(object sender, EventArgs e)
        {
            // For example, index 4, "15", is stored as level 5.
            _settings.VideoMp4AdvancedFramesPerSecLevelForSkype = cmbVideoMp4AdvancedFramesPerSecLevelForSkype.SelectedIndex + 1;
            SetupVideoPlayer();
        }

        private void cmbVideoCodecForSkype_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is stored as "Embedded", and any other index is stored as the Xvid FourCC
            // string.
            this._settings.VideoCodecForSkype = this.cmbVideoCodecForSkype.SelectedIndex == 0 ? "Embedded" : KnownFourCCs.Codecs.Xvid.ToString();
            // The Configure button works only for the Xvid choice, so it is disabled for the
            // embedded codec.
            this.btnConfigureXvid.Enabled = this.cmbVideoCodecForSkype.SelectedIndex != 0;
            this.SetSelectedScreenControlsState();
            SetupVideoPlayer();
        }

        private void btnConfigureXvid_Click(object sender, EventArgs e)
        {
            // This does nothing while the embedded codec is selected.
            if (this.IsEmbeddedCodec(this._settings.VideoCodecForSkype)) return;

            // Disposing the Process object only releases its handle. The launched configuration
            // window keeps running.
            using (Process process = new Process())
            {
                process.StartInfo.FileName = Path.Combine(Environment.SystemDirectory, "rundll32.exe");
                // The DLL path is quoted, and its Configure entry point is run through rundll32
                // from the system directory. The process is not waited on.
                process.StartInfo.Arguments = string.Format("\"{0}\",Configure", Path.Combine(Environment.SystemDirectory, "xvidvfw.dll"));
                process.StartInfo.CreateNoWindow = true;
                process.Start();
            }
        }

        /// <summary>
        /// Enables the screen-choice controls only when screen capture applies, then writes the
        /// stored index into the label whether or not the controls are enabled.
        /// </summary>
        private void SetSelectedScreenControlsState()
        {
            // Screen choice is enabled only for a non-embedded codec with Full Screen and more
            // than one monitor.
            bool setup = !this.IsEmbeddedCodec(this._settings.VideoCodecForSkype) && this.cmbVideoMp4AdvancedResolutionLevelForSkype.SelectedIndex == 4 && Screen.AllScreens.Length > 1;
            this.lbSelectedScreenForSkypeText.Enabled = this.lbSelectedScreenForSkype.Enabled = this.btnSelectedScreenForSkype.Enabled = setup;
            // For example, index 1 on a two-monitor setup where screen 1 is primary reads "Screen
            // #1 (Primary)".
            this.lbSelectedScreenForSkype.Text = "Screen #" + this._settings.SelectedScreenForSkype;
            // The index is range-checked before indexing AllScreens. With a single monitor
            // "(Primary)" is never added.
            if (Screen.AllScreens.Length > 1 && this._settings.SelectedScreenForSkype < Screen.AllScreens.Length && Screen.AllScreens[this._settings.SelectedScreenForSkype].Primary)
            {
                this.lbSelectedScreenForSkype.Text += " (Primary)";
            }
        }

        private void btnSelectedScreenForSkype_Click(object sender, EventArgs e)
        {
            // Only one SelectScreenForm is allowed, and if one is open it is brought to the front.
            if (SelectScreenForm.ActiveCurrentForm != null)
            {
                SelectScreenForm.ActiveCurrentForm.Activate();
            }
            else
            {
                // The index stays -1 unless the dialog returns OK. Cancel leaves the stored screen
                // unchanged.
                int selectedScreenIndex = -1;
                // The dialog opens only with several monitors, a non-embedded codec and Xvid
                // available. Otherwise the click changes nothing.
                if (Screen.AllScreens.Length > 1 && !this.IsEmbeddedCodec(this._settings.VideoCodecForSkype) && LocalSettings.IsXvidAvailable())
                {
                    SelectScreenForm selectScreenForm = new SelectScreenForm();
                    DialogResult dialogResult = selectScreenForm.ShowDialog();
                    if (dialogResult == DialogResult.OK)
                    {
                        selectedScreenIndex = selectScreenForm.SelectedScreenIndex;
                    }
                    // The result is already captured, so the form can be disposed before the
                    // result is checked.
                    selectScreenForm.Dispose();

                    if (dialogResult == DialogResult.Cancel)
                    {
                        return;
                    }

                    // Reached with OK, which stores the chosen index, or with any result other
                    // than Cancel, which stores -1.
                    this._settings.SelectedScreenForSkype = selectedScreenIndex;
                    this.SetSelectedScreenControlsState();
                    SetupVideoPlayer();
                }
            }
        }

        /// <summary>
        /// Disposes the designer component container. The base call then disposes the child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Builds the layout and wires the combo, radio, button and notice-click handlers; the
        /// slider and checkbox handlers are left to InitState. The resolution list puts "Full
        /// Screen" at index 4, which SetupVideoPlayer and SetSelectedScreenControlsState test for.
        /// The frame-rate list has eight entries, and the slider range is 1 to 4.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsVideoSkype1));
            this.grbPreview = new System.Windows.Forms.GroupBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panelInfo = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbInfoForUpgrade = new System.Windows.Forms.Label();
            this.pictBoxInfo = new System.Windows.Forms.PictureBox();
            this.grbForSkypeCall = new System.Windows.Forms.GroupBox();
            this.chbIsSimpleFraming = new System.Windows.Forms.CheckBox();
            this.chbPrintClock = new System.Windows.Forms.CheckBox();
            this.btnConfigureXvid = new System.Windows.Forms.Button();
            this.lbVideoCodec = new System.Windows.Forms.Label();
            this.cmbVideoCodecForSkype = new System.Windows.Forms.ComboBox();
            this.panelAdvanced = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbVideoMp4AdvancedFramesPerSecLevelForSkype = new System.Windows.Forms.ComboBox();
            this.cmbVideoMp4AdvancedResolutionLevelForSkype = new System.Windows.Forms.ComboBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.rbAdvanceSettings = new System.Windows.Forms.RadioButton();
            this.panelSimple = new System.Windows.Forms.Panel();
            this.lbMp4StrLevelForSkype = new System.Windows.Forms.Label();
            this.lbMp4LevelForSkype = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.trackBarMp4LevelForSkype = new System.Windows.Forms.TrackBar();
            this.panel3 = new System.Windows.Forms.Panel();
            this.rbSimpleSettings = new System.Windows.Forms.RadioButton();
            this.lbSelectedScreenForSkypeText = new System.Windows.Forms.Label();
            this.lbSelectedScreenForSkype = new System.Windows.Forms.Label();
            this.btnSelectedScreenForSkype = new System.Windows.Forms.Button();
            this.calrinixPreviewPlayer1 = new CalrinixPreviewPlayerNew();
            this.grbPreview.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelInfo.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxInfo)).BeginInit();
            this.grbForSkypeCall.SuspendLayout();
            this.panelAdvanced.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panelSimple.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarMp4LevelForSkype)).BeginInit();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // grbPreview
            // 
            this.grbPreview.Controls.Add(this.panel2);
            this.grbPreview.Controls.Add(this.panelInfo);
            this.grbPreview.Dock = System.Windows.Forms.DockStyle.Top;
            this.grbPreview.Location = new System.Drawing.Point(0, 0);
            this.grbPreview.Name = "grbPreview";
            this.grbPreview.Size = new System.Drawing.Size(553, 334);
            this.grbPreview.TabIndex = 1;
            this.grbPreview.TabStop = false;
            this.grbPreview.Text = "Preview";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.calrinixPreviewPlayer1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(3, 61);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(20, 3, 20, 10);
            this.panel2.Size = new System.Drawing.Size(547, 270);
            this.panel2.TabIndex = 2;
            // 
            // panelInfo
            // 
            this.panelInfo.Controls.Add(this.panel1);
            this.panelInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelInfo.Location = new System.Drawing.Point(3, 16);
            this.panelInfo.Name = "panelInfo";
            this.panelInfo.Padding = new System.Windows.Forms.Padding(5, 0, 5, 5);
            this.panelInfo.Size = new System.Drawing.Size(547, 45);
            this.panelInfo.TabIndex = 10;
            this.panelInfo.Click += new System.EventHandler(this.PanelInfoClick);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Info;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.lbInfoForUpgrade);
            this.panel1.Controls.Add(this.pictBoxInfo);
            this.panel1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(5, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(537, 40);
            this.panel1.TabIndex = 5;
            this.panel1.Click += new System.EventHandler(this.PanelInfoClick);
            // 
            // lbInfoForUpgrade
            // 
            this.lbInfoForUpgrade.Location = new System.Drawing.Point(66, 3);
            this.lbInfoForUpgrade.Name = "lbInfoForUpgrade";
            this.lbInfoForUpgrade.Size = new System.Drawing.Size(456, 32);
            this.lbInfoForUpgrade.TabIndex = 1;
            this.lbInfoForUpgrade.Text = "To be able to record video for calls & meetings and make screencasts you need to upgrade to the Premium version of Calrinix Call Recorder";
            this.lbInfoForUpgrade.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbInfoForUpgrade.UseMnemonic = false;
            this.lbInfoForUpgrade.Click += new System.EventHandler(this.PanelInfoClick);
            // 
            // pictBoxInfo
            // 
            this.pictBoxInfo.Image = global::SkypeRecorder.Properties.Resources.Warning32x32;
            this.pictBoxInfo.Location = new System.Drawing.Point(21, 2);
            this.pictBoxInfo.Name = "pictBoxInfo";
            this.pictBoxInfo.Size = new System.Drawing.Size(32, 32);
            this.pictBoxInfo.TabIndex = 0;
            this.pictBoxInfo.TabStop = false;
            this.pictBoxInfo.Click += new System.EventHandler(this.PanelInfoClick);
            // 
            // grbForSkypeCall
            // 
            this.grbForSkypeCall.Controls.Add(this.chbIsSimpleFraming);
            this.grbForSkypeCall.Controls.Add(this.chbPrintClock);
            this.grbForSkypeCall.Controls.Add(this.btnConfigureXvid);
            this.grbForSkypeCall.Controls.Add(this.lbVideoCodec);
            this.grbForSkypeCall.Controls.Add(this.cmbVideoCodecForSkype);
            this.grbForSkypeCall.Controls.Add(this.panelAdvanced);
            this.grbForSkypeCall.Controls.Add(this.panel5);
            this.grbForSkypeCall.Controls.Add(this.panelSimple);
            this.grbForSkypeCall.Controls.Add(this.panel3);
            this.grbForSkypeCall.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grbForSkypeCall.Location = new System.Drawing.Point(0, 334);
            this.grbForSkypeCall.Name = "grbForSkypeCall";
            this.grbForSkypeCall.Size = new System.Drawing.Size(553, 216);
            this.grbForSkypeCall.TabIndex = 2;
            this.grbForSkypeCall.TabStop = false;
            this.grbForSkypeCall.Text = "Video Settings for recording Calls and Meetings";
            // 
            // chbIsSimpleFraming
            // 
            this.chbIsSimpleFraming.AutoSize = true;
            this.chbIsSimpleFraming.Location = new System.Drawing.Point(304, 156);
            this.chbIsSimpleFraming.Name = "chbIsSimpleFraming";
            this.chbIsSimpleFraming.Size = new System.Drawing.Size(176, 17);
            this.chbIsSimpleFraming.TabIndex = 12;
            this.chbIsSimpleFraming.Text = "Use a simple method for framing";
            this.chbIsSimpleFraming.UseVisualStyleBackColor = true;
            // 
            // chbPrintClock
            // 
            this.chbPrintClock.AutoSize = true;
            this.chbPrintClock.Location = new System.Drawing.Point(304, 183);
            this.chbPrintClock.Name = "chbPrintClock";
            this.chbPrintClock.Size = new System.Drawing.Size(120, 17);
            this.chbPrintClock.TabIndex = 10;
            this.chbPrintClock.Text = "Show date and time";
            this.chbPrintClock.UseVisualStyleBackColor = true;
            // 
            // btnConfigureXvid
            // 
            this.btnConfigureXvid.Enabled = false;
            this.btnConfigureXvid.Image = ((System.Drawing.Image)(resources.GetObject("btnConfigureXvid.Image")));
            this.btnConfigureXvid.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnConfigureXvid.Location = new System.Drawing.Point(476, 119);
            this.btnConfigureXvid.Name = "btnConfigureXvid";
            this.btnConfigureXvid.Size = new System.Drawing.Size(77, 23);
            this.btnConfigureXvid.TabIndex = 17;
            this.btnConfigureXvid.Text = "Configure";
            this.btnConfigureXvid.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnConfigureXvid.UseVisualStyleBackColor = true;
            this.btnConfigureXvid.Click += new System.EventHandler(this.btnConfigureXvid_Click);
            // 
            // lbVideoCodec
            // 
            this.lbVideoCodec.AutoSize = true;
            this.lbVideoCodec.Location = new System.Drawing.Point(304, 97);
            this.lbVideoCodec.Name = "lbVideoCodec";
            this.lbVideoCodec.Size = new System.Drawing.Size(186, 13);
            this.lbVideoCodec.TabIndex = 16;
            this.lbVideoCodec.Text = "Video codec for encoding Skype calls";
            // 
            // cmbVideoCodecForSkype
            // 
            this.cmbVideoCodecForSkype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbVideoCodecForSkype.FormattingEnabled = true;
            this.cmbVideoCodecForSkype.Location = new System.Drawing.Point(304, 120);
            this.cmbVideoCodecForSkype.Name = "cmbVideoCodecForSkype";
            this.cmbVideoCodecForSkype.Size = new System.Drawing.Size(166, 21);
            this.cmbVideoCodecForSkype.TabIndex = 13;
            this.cmbVideoCodecForSkype.SelectedIndexChanged += new System.EventHandler(this.cmbVideoCodecForSkype_SelectedIndexChanged);
            // 
            // panelAdvanced
            // 
            this.panelAdvanced.Controls.Add(this.btnSelectedScreenForSkype);
            this.panelAdvanced.Controls.Add(this.label2);
            this.panelAdvanced.Controls.Add(this.lbSelectedScreenForSkype);
            this.panelAdvanced.Controls.Add(this.label1);
            this.panelAdvanced.Controls.Add(this.lbSelectedScreenForSkypeText);
            this.panelAdvanced.Controls.Add(this.cmbVideoMp4AdvancedFramesPerSecLevelForSkype);
            this.panelAdvanced.Controls.Add(this.cmbVideoMp4AdvancedResolutionLevelForSkype);
            this.panelAdvanced.Location = new System.Drawing.Point(3, 90);
            this.panelAdvanced.Name = "panelAdvanced";
            this.panelAdvanced.Size = new System.Drawing.Size(295, 110);
            this.panelAdvanced.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(17, 33);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(97, 13);
            this.label2.TabIndex = 16;
            this.label2.Text = "Frames per second";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(82, 13);
            this.label1.TabIndex = 15;
            this.label1.Text = "Video resolution";
            // 
            // cmbVideoMp4AdvancedFramesPerSecLevelForSkype
            // 
            this.cmbVideoMp4AdvancedFramesPerSecLevelForSkype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbVideoMp4AdvancedFramesPerSecLevelForSkype.FormattingEnabled = true;
            this.cmbVideoMp4AdvancedFramesPerSecLevelForSkype.Items.AddRange(new object[] {
            "3",
            "5 (Default)",
            "8",
            "10",
            "15",
            "20",
            "25",
            "30"});
            this.cmbVideoMp4AdvancedFramesPerSecLevelForSkype.Location = new System.Drawing.Point(123, 30);
            this.cmbVideoMp4AdvancedFramesPerSecLevelForSkype.Name = "cmbVideoMp4AdvancedFramesPerSecLevelForSkype";
            this.cmbVideoMp4AdvancedFramesPerSecLevelForSkype.Size = new System.Drawing.Size(157, 21);
            this.cmbVideoMp4AdvancedFramesPerSecLevelForSkype.TabIndex = 1;
            this.cmbVideoMp4AdvancedFramesPerSecLevelForSkype.SelectedIndexChanged += new System.EventHandler(this.CmbVideoMp4AdvancedFramesPerSecLevelForSkypeSelectedIndexChanged);
            // 
            // cmbVideoMp4AdvancedResolutionLevelForSkype
            // 
            this.cmbVideoMp4AdvancedResolutionLevelForSkype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbVideoMp4AdvancedResolutionLevelForSkype.FormattingEnabled = true;
            this.cmbVideoMp4AdvancedResolutionLevelForSkype.Items.AddRange(new object[] {
            "480x360",
            "640x480 (Default)",
            "800x600",
            "1024x768",
            "Full Screen"});
            this.cmbVideoMp4AdvancedResolutionLevelForSkype.Location = new System.Drawing.Point(123, 3);
            this.cmbVideoMp4AdvancedResolutionLevelForSkype.Name = "cmbVideoMp4AdvancedResolutionLevelForSkype";
            this.cmbVideoMp4AdvancedResolutionLevelForSkype.Size = new System.Drawing.Size(157, 21);
            this.cmbVideoMp4AdvancedResolutionLevelForSkype.TabIndex = 0;
            this.cmbVideoMp4AdvancedResolutionLevelForSkype.SelectedIndexChanged += new System.EventHandler(this.CmbVideoMp4AdvancedResolutionLevelForSkypeSelectedIndexChanged);
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.rbAdvanceSettings);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Location = new System.Drawing.Point(3, 70);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(547, 20);
            this.panel5.TabIndex = 2;
            // 
            // rbAdvanceSettings
            // 
            this.rbAdvanceSettings.AutoSize = true;
            this.rbAdvanceSettings.Dock = System.Windows.Forms.DockStyle.Left;
            this.rbAdvanceSettings.Location = new System.Drawing.Point(0, 0);
            this.rbAdvanceSettings.Name = "rbAdvanceSettings";
            this.rbAdvanceSettings.Size = new System.Drawing.Size(134, 20);
            this.rbAdvanceSettings.TabIndex = 0;
            this.rbAdvanceSettings.TabStop = true;
            this.rbAdvanceSettings.Text = "Use advanced settings";
            this.rbAdvanceSettings.UseVisualStyleBackColor = true;
            this.rbAdvanceSettings.CheckedChanged += new System.EventHandler(this.RbAdvanceSettingsCheckedChanged);
            // 
            // panelSimple
            // 
            this.panelSimple.Controls.Add(this.lbMp4StrLevelForSkype);
            this.panelSimple.Controls.Add(this.lbMp4LevelForSkype);
            this.panelSimple.Controls.Add(this.label5);
            this.panelSimple.Controls.Add(this.trackBarMp4LevelForSkype);
            this.panelSimple.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSimple.Location = new System.Drawing.Point(3, 36);
            this.panelSimple.Name = "panelSimple";
            this.panelSimple.Size = new System.Drawing.Size(547, 34);
            this.panelSimple.TabIndex = 1;
            // 
            // lbMp4StrLevelForSkype
            // 
            this.lbMp4StrLevelForSkype.Location = new System.Drawing.Point(253, 19);
            this.lbMp4StrLevelForSkype.Name = "lbMp4StrLevelForSkype";
            this.lbMp4StrLevelForSkype.Size = new System.Drawing.Size(278, 13);
            this.lbMp4StrLevelForSkype.TabIndex = 14;
            this.lbMp4StrLevelForSkype.Text = "Video resolution 640x480, 5 frames per second";
            // 
            // lbMp4LevelForSkype
            // 
            this.lbMp4LevelForSkype.AutoSize = true;
            this.lbMp4LevelForSkype.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbMp4LevelForSkype.Location = new System.Drawing.Point(190, 19);
            this.lbMp4LevelForSkype.Name = "lbMp4LevelForSkype";
            this.lbMp4LevelForSkype.Size = new System.Drawing.Size(54, 13);
            this.lbMp4LevelForSkype.TabIndex = 13;
            this.lbMp4LevelForSkype.Text = "MIDDLE";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(187, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(343, 19);
            this.label5.TabIndex = 12;
            this.label5.Text = "Quality level of the MP4 video encoding for Skype calls";
            // 
            // trackBarMp4LevelForSkype
            // 
            this.trackBarMp4LevelForSkype.Location = new System.Drawing.Point(12, -3);
            this.trackBarMp4LevelForSkype.Maximum = 4;
            this.trackBarMp4LevelForSkype.Minimum = 1;
            this.trackBarMp4LevelForSkype.Name = "trackBarMp4LevelForSkype";
            this.trackBarMp4LevelForSkype.Size = new System.Drawing.Size(169, 45);
            this.trackBarMp4LevelForSkype.TabIndex = 11;
            this.trackBarMp4LevelForSkype.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.trackBarMp4LevelForSkype.Value = 1;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.rbSimpleSettings);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(3, 16);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(547, 20);
            this.panel3.TabIndex = 0;
            // 
            // rbSimpleSettings
            // 
            this.rbSimpleSettings.AutoSize = true;
            this.rbSimpleSettings.Dock = System.Windows.Forms.DockStyle.Left;
            this.rbSimpleSettings.Location = new System.Drawing.Point(0, 0);
            this.rbSimpleSettings.Name = "rbSimpleSettings";
            this.rbSimpleSettings.Size = new System.Drawing.Size(115, 20);
            this.rbSimpleSettings.TabIndex = 0;
            this.rbSimpleSettings.Text = "Use simple settings";
            this.rbSimpleSettings.UseVisualStyleBackColor = true;
            this.rbSimpleSettings.CheckedChanged += new System.EventHandler(this.RbSimpleSettingsCheckedChanged);
            // 
            // lbSelectedScreenForSkypeText
            // 
            this.lbSelectedScreenForSkypeText.AutoSize = true;
            this.lbSelectedScreenForSkypeText.Location = new System.Drawing.Point(17, 66);
            this.lbSelectedScreenForSkypeText.Name = "lbSelectedScreenForSkypeText";
            this.lbSelectedScreenForSkypeText.Size = new System.Drawing.Size(103, 13);
            this.lbSelectedScreenForSkypeText.TabIndex = 18;
            this.lbSelectedScreenForSkypeText.Text = "Screen for capturing";
            // 
            // lbSelectedScreenForSkype
            // 
            this.lbSelectedScreenForSkype.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbSelectedScreenForSkype.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbSelectedScreenForSkype.Location = new System.Drawing.Point(20, 89);
            this.lbSelectedScreenForSkype.Name = "lbSelectedScreenForSkype";
            this.lbSelectedScreenForSkype.Size = new System.Drawing.Size(143, 17);
            this.lbSelectedScreenForSkype.TabIndex = 19;
            this.lbSelectedScreenForSkype.Text = "Screen #0 (Primary)";
            // 
            // btnSelectedScreenForSkype
            // 
            this.btnSelectedScreenForSkype.Image = ((System.Drawing.Image)(resources.GetObject("btnSelectedScreenForSkype.Image")));
            this.btnSelectedScreenForSkype.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSelectedScreenForSkype.Location = new System.Drawing.Point(170, 86);
            this.btnSelectedScreenForSkype.Name = "btnSelectedScreenForSkype";
            this.btnSelectedScreenForSkype.Size = new System.Drawing.Size(77, 23);
            this.btnSelectedScreenForSkype.TabIndex = 20;
            this.btnSelectedScreenForSkype.Text = "Change";
            this.btnSelectedScreenForSkype.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSelectedScreenForSkype.UseVisualStyleBackColor = true;
            this.btnSelectedScreenForSkype.Click += new System.EventHandler(this.btnSelectedScreenForSkype_Click);
            // 
            // calrinixPreviewPlayer1
            // 
            this.calrinixPreviewPlayer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.calrinixPreviewPlayer1.Dock = System.Windows.Forms.DockStyle.Left;
            this.calrinixPreviewPlayer1.DrawOnSelectedScreen = false;
            this.calrinixPreviewPlayer1.IsSkypePreview = true;
            this.calrinixPreviewPlayer1.Location = new System.Drawing.Point(20, 3);
            this.calrinixPreviewPlayer1.Name = "calrinixPreviewPlayer1";
            this.calrinixPreviewPlayer1.PrintClock = true;
            this.calrinixPreviewPlayer1.PrintCursor = true;
            this.calrinixPreviewPlayer1.RefreshInterval = 500;
            this.calrinixPreviewPlayer1.ScreenIndex = -1;
            this.calrinixPreviewPlayer1.Size = new System.Drawing.Size(344, 257);
            this.calrinixPreviewPlayer1.TabIndex = 0;
            // 
            // OptionsVideoSkype1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grbForSkypeCall);
            this.Controls.Add(this.grbPreview);
            this.Name = "OptionsVideoSkype1";
            this.Size = new System.Drawing.Size(553, 550);
            this.grbPreview.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panelInfo.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxInfo)).EndInit();
            this.grbForSkypeCall.ResumeLayout(false);
            this.grbForSkypeCall.PerformLayout();
            this.panelAdvanced.ResumeLayout(false);
            this.panelAdvanced.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panelSimple.ResumeLayout(false);
            this.panelSimple.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarMp4LevelForSkype)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
