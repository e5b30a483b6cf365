/*
 * Edits screencast options on a shared LocalSettings object: the quality level, cursor drawing,
 * codec choice, primary-screen capture and video logging. The page also runs a preview player.
 * Assigning Settings runs InitState, which copies each value into its control and into a _first
 * snapshot, and on the first such call attaches the handlers that write edits straight back.
 * IsChanged compares the snapshots with the live settings. Showing the page refreshes the license
 * notice, which enables or disables the settings group, and then sizes the preview to the screen's
 * aspect ratio and starts it. Hiding the page or closing the owning form stops the preview.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Calrinix.Video.AviApi;
using System.ComponentModel;
using SkypeRecorder.Core;
using SkypeRecorder.Core.Encoding;
using SkypeRecorder.Properties;

namespace SkypeRecorder.UI
{
    /// <summary>
    /// Screencast settings page. Each control edits the shared LocalSettings directly, and the page
    /// keeps the values it loaded for change detection.
    /// </summary>
    public class OptionsVideoScreencast1 : UserControl, IUiSettingsPart
    {
        /// <summary>
        /// This is the shared settings object that every handler writes into directly. It is null
        /// until Settings is assigned.
        /// </summary>
        private LocalSettings _settings;
        private IContainer components;
        private GroupBox grbPreview;
        private CalrinixPreviewPlayerNew calrinixPreviewPlayer1;
        private Panel panel2;
        /// <summary>
        /// This field and the other _first fields hold the values InitState last loaded, and
        /// IsChanged compares them with the live settings.
        /// </summary>
        private bool _firstVideoPrintCursor;
        private GroupBox grbForScreenCasts;
        private Panel panelInfo;
        private Panel panel1;
        private Label lbInfoForUpgrade;
        private PictureBox pictBoxInfo;
        private CheckBox chbPrintCursor;
        private Panel pnlWarningForScreen;
        private Label label9;
        private PictureBox pictureBox3;
        private Label lbMp4StrLevelForScreen;
        private Label lbMp4LevelForScreen;
        private Label label5;
        private TrackBar trackBarMp4LevelForScreen;
        private bool _firstRecordPrimaryScreenScreencast;
        private Label lbVideoCodec;
        private ComboBox cmbVideoCodecForScreencast;
        private string _firstVideoCodecForScreencast;
        private CheckBox chbTurnOnVideoLogging;
        private bool _firstTurnOnVideoLogging;
        /// <summary>
        /// This stays true while Settings is null, because InitState returns before clearing it.
        /// The first call that has settings clears it.
        /// </summary>
        bool _isFirstInit = true;
        private Button btnConfigureXvid;
        private CheckBox chbRecordPrimaryScreenScreencast;
        private int _firstVideoMp4QualityLevelForScreen;

        /// <summary>
        /// RefreshInfo shows _textToUpgrade for freeware and _textActivatePremium otherwise, and
        /// either one replaces the label's designer text.
        /// </summary>
        string _textToUpgrade = "To record video for calls & meetings and make screencasts you need to upgrade to the Premium version of Calrinix Call Recorder";
        string _textActivatePremium = "To record video for calls & meetings and make screencasts you need to activate Premium version of Calrinix Call Recorder";

        public OptionsVideoScreencast1()
        {
            // This only builds the designer controls. Nothing is loaded and no change handlers are
            // attached until Settings is assigned.
            InitializeComponent();
        }
             
        #region Implementation of IUiSettingsPart

        public bool IsChanged
        {
            // Handlers write straight into _settings, so these snapshots are the only record of
            // the values before editing.
            get { return _settings == null ? false : ((_firstVideoMp4QualityLevelForScreen != _settings.VideoMp4QualityLevelForScreen)                                                       
                                        || (_firstVideoPrintCursor != _settings.VideoPrintCursor)
                                        || _firstVideoCodecForScreencast != _settings.VideoCodecForScreencast
                                        || _firstTurnOnVideoLogging != _settings.TurnOnVideoLogging
                                        || _firstRecordPrimaryScreenScreencast != _settings.RecordPrimaryScreenScreencast
                    ); }
            set
            {
                // Setting true is ignored. Setting false only re-snapshots the current values and
                // does not restore the old ones.
                if (IsChanged == value)
                {
                    return;
                }
                if (!value)
                {
                    InitState();
                }
            }
        }
        
        #endregion

        #region Implementation of IActiveSettings

        public LocalSettings Settings
        {
            get { return _settings; }
            set
            {
                if (_settings == value)
                {
                    return;
                }
                // Only a different instance triggers a fresh load.
                _settings = value;
                InitState();
            }
        }

        private void InitState()
        {
            // With no settings, the controls keep their designer values, for example track bar
            // level 1.
            if (_settings == null)
                return;
              
            // The chained assignment gives the check box, its snapshot and the preview player the
            // same stored value. On the first call its handler is not attached yet, so nothing is
            // written back.
            chbPrintCursor.Checked = _firstVideoPrintCursor = calrinixPreviewPlayer1.PrintCursor = _settings.VideoPrintCursor;

            chbRecordPrimaryScreenScreencast.Checked = _firstRecordPrimaryScreenScreencast = _settings.RecordPrimaryScreenScreencast;

            chbTurnOnVideoLogging.Checked = _firstTurnOnVideoLogging = _settings.TurnOnVideoLogging; 
            
            // The track bar only accepts 1 to 7, so a stored level outside that range throws here.
            trackBarMp4LevelForScreen.Value = _firstVideoMp4QualityLevelForScreen = _settings.VideoMp4QualityLevelForScreen;
            
            // The designer wires SelectedIndexChanged, so setting SelectedIndex below writes the
            // codec back into _settings. Any stored value other than "Embedded" selects index 1
            // and is saved as the Xvid FourCC name. The snapshot is taken first, so IsChanged then
            // reports true.
            cmbVideoCodecForScreencast.Items.Clear();
            string xvidName;
            // IsXvidAvailable also returns the name used for the second list entry. When it
            // returns false, the codec list, its label, the Configure button and the
            // primary-screen check box are hidden, yet the stored codec is still mapped to an
            // index below.
            btnConfigureXvid.Visible = chbRecordPrimaryScreenScreencast.Visible = cmbVideoCodecForScreencast.Visible = lbVideoCodec.Visible = LocalSettings.IsXvidAvailable(out xvidName);
            // Index 0 is the embedded codec and index 1 the second entry, and
            // cmbVideoCodecForScreencast_SelectedIndexChanged depends on this order.
            cmbVideoCodecForScreencast.Items.Add("Embedded MPEG-4 Video Codec");
            cmbVideoCodecForScreencast.Items.Add(xvidName);
            _firstVideoCodecForScreencast = _settings.VideoCodecForScreencast;
            cmbVideoCodecForScreencast.SelectedIndex = _firstVideoCodecForScreencast == "Embedded" ? 0 : 1;

            // These labels are set directly because on the first call the ValueChanged handler
            // that updates them is not attached yet. On later calls an unchanged value raises no
            // event.
            lbMp4LevelForScreen.Text = GetLevelString(trackBarMp4LevelForScreen.Value);
            lbMp4StrLevelForScreen.Text = LocalSettings.GetQualityString(trackBarMp4LevelForScreen.Value, false);

            // The handlers are attached only once, after the first snapshot. Later InitState calls
            // fire them, but each one writes back the value just read. FindForm returns null if
            // the control is not on a form yet, and this hook is never retried.
            if (_isFirstInit)
            {
                trackBarMp4LevelForScreen.ValueChanged += TrackBarMp4LevelForScreenValueChanged;
                chbPrintCursor.CheckedChanged += ChbPrintCursorCheckedChanged;
                chbTurnOnVideoLogging.CheckedChanged += chbTurnOnVideoLogging_CheckedChanged;
                chbRecordPrimaryScreenScreencast.CheckStateChanged += chbRecordPrimaryScreenScreencast_CheckStateChanged;

                _isFirstInit = false;
                Form fr = this.FindForm();
                if (fr != null)
                {
                    fr.FormClosed += fr_FormClosed;
                }
            }

            // Before the page is first shown, RefreshInfo has not run, so the group keeps its
            // default Enabled value of true.
            pnlWarningForScreen.Visible = trackBarMp4LevelForScreen.Value >= 4 && grbForScreenCasts.Enabled;
        }

        void chbRecordPrimaryScreenScreencast_CheckStateChanged(object sender, EventArgs e)
        {
            // Like the other handlers attached in InitState, this relies on _settings being
            // non-null. That holds because they are attached only after the null check.
            _settings.RecordPrimaryScreenScreencast = chbRecordPrimaryScreenScreencast.Checked;
        }

        void fr_FormClosed(object sender, FormClosedEventArgs e)
        {
            // This stops the preview when the owning form closes, whether or not the page was
            // hidden first.
            calrinixPreviewPlayer1.Stop(false);
        }

        void chbTurnOnVideoLogging_CheckedChanged(object sender, EventArgs e)
        {
            _settings.TurnOnVideoLogging = chbTurnOnVideoLogging.Checked;
        }

        private void TrackBarMp4LevelForScreenValueChanged(object sender, EventArgs e)
        {
            // The level is stored at once on every slider move. For example, moving to 4 stores 4,
            // shows HIGHEST and, while the group is enabled, shows the warning panel.
            _settings.VideoMp4QualityLevelForScreen = trackBarMp4LevelForScreen.Value;
            lbMp4LevelForScreen.Text = GetLevelString(trackBarMp4LevelForScreen.Value);
            lbMp4StrLevelForScreen.Text = LocalSettings.GetQualityString(trackBarMp4LevelForScreen.Value, false);
            // For whole numbers, > 3 is the same test as >= 4 used elsewhere.
            pnlWarningForScreen.Visible = trackBarMp4LevelForScreen.Value > 3 && grbForScreenCasts.Enabled;
        } 

        private void ChbPrintCursorCheckedChanged(object sender, EventArgs e)
        {
            // The preview player gets the same flag, so the preview follows the setting while it
            // is being edited.
            _settings.VideoPrintCursor = calrinixPreviewPlayer1.PrintCursor = chbPrintCursor.Checked;
        }

        #endregion

        protected override void OnVisibleChanged(EventArgs e)
        {
            if (Visible)
            {                
                // RefreshInfo runs before the preview starts, so the notice, the group's Enabled
                // state and the warning are current when the page appears.
                RefreshInfo();
            }

            // This keeps the preview at the primary screen's aspect ratio. For example, a
            // 1920x1080 screen with height 257 gives a width of (int)(257*1.777…) = 456.
            double f = ((double)Screen.PrimaryScreen.Bounds.Width)/Screen.PrimaryScreen.Bounds.Height;
            calrinixPreviewPlayer1.Size = new Size((int)(calrinixPreviewPlayer1.Size.Height*f), calrinixPreviewPlayer1.Size.Height);
            // The cursor flag is re-applied from the check box on every visibility change.
            calrinixPreviewPlayer1.PrintCursor = chbPrintCursor.Checked;
            // The preview runs only while the page is visible: Play on show, and Stop(true) on
            // hide.
            if (Visible)
                calrinixPreviewPlayer1.Play();
            else
                calrinixPreviewPlayer1.Stop(true);

            // The preview is started or stopped before VisibleChanged subscribers run.
            base.OnVisibleChanged(e);
        }

        private void RefreshInfo()
        {
            // The notice shows for freeware or an expired premium trial, and the settings group is
            // then disabled.
            panelInfo.Visible = LocalSettings.IsFreewareVersion ||
                            (LocalSettings.IsPremiumVersion && LocalSettings.IsTrialExpired);
            // The height is 334 with the notice shown and 334 - 45 = 289 without it, given the
            // designer's 45-pixel panelInfo.
            grbPreview.Size = panelInfo.Visible ? new Size(grbPreview.Width, 334) : new Size(grbPreview.Width, 334 - panelInfo.Size.Height);
            // Freeware gets the upgrade text with the info icon, and any other case gets the
            // activation text with the warning icon. Both are set even when the notice is hidden.
            lbInfoForUpgrade.Text = LocalSettings.IsFreewareVersion ? _textToUpgrade : _textActivatePremium;
            pictBoxInfo.Image = LocalSettings.IsFreewareVersion ? Resources.Info32x32 : Resources.Warning32x32;
            grbForScreenCasts.Enabled = !panelInfo.Visible;
            // This depends on Enabled being set on the line above. The warning covers levels 4 to
            // 7.
            pnlWarningForScreen.Visible = trackBarMp4LevelForScreen.Value >= 4 && grbForScreenCasts.Enabled;
        }

        private void PanelInfoClick(object sender, EventArgs e)
        {            
            // The license dialog is modal, so the keys are reloaded only after it closes.
            // RefreshInfo then updates the notice in either branch.
            if (Shifrofchik.GetCurrentApplicationVersionState() == ApplicationVersionState.Premium)
            {
                var fr = new LicenseForm();
                fr.ShowDialog();
                LocalSettings.ObnoviKluchi();
            }
            else
                LicenseForm.MessageForUpgrateToPremiumVersion();

            RefreshInfo();
        }

        /// <summary>
        /// Level 1 and any value outside 2 to 7 show LOW.
        /// </summary>
        private static string GetLevelString(int intLevel)
        {
            // For example, 5 returns HIGHEST-20, while 0 or 8 fall through to the default.
            switch (intLevel)
            {
                case 2: return "MIDDLE";
                case 3: return "HIGH";
                case 4: return "HIGHEST";
                case 5: return "HIGHEST-20";
                case 6: return "HIGHEST-25";
                case 7: return "HIGHEST-30";
                default :
                    return "LOW";
            }                        
        }

        private void cmbVideoCodecForScreencast_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 stores "Embedded", which is the string InitState and btnConfigureXvid_Click
            // test for.
            _settings.VideoCodecForScreencast = cmbVideoCodecForScreencast.SelectedIndex == 0 ? "Embedded" : KnownFourCCs.Codecs.Xvid.ToString();
            // The Configure button and the primary-screen check box are enabled only for index 1,
            // so choosing the embedded codec disables both. The button also starts disabled in the
            // designer.
            btnConfigureXvid.Enabled = 
                chbRecordPrimaryScreenScreencast.Enabled = cmbVideoCodecForScreencast.SelectedIndex != 0;
        }        

        private void btnConfigureXvid_Click(object sender, EventArgs e)
        {
            // The embedded codec has nothing to configure.
            if (_settings.VideoCodecForScreencast == "Embedded")
                return;           
            // The dialog runs in its own rundll32 process and is not waited on. Disposing only
            // releases the handle.
            using (var p = new Process())
            {
                p.StartInfo.FileName = Path.Combine(Environment.SystemDirectory, "rundll32.exe");
                // This builds the quoted path to xvidvfw.dll in the system directory, followed by
                // ",Configure". The quotes keep a path that contains spaces as one argument.
                p.StartInfo.Arguments = string.Format("\"{0}\",Configure", Path.Combine(Environment.SystemDirectory, "xvidvfw.dll"));
                p.StartInfo.CreateNoWindow = true;
                p.Start();
            }
        }
        
        #region Component Designer generated code
        
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                // InitializeComponent never assigns components, so nothing is disposed here. The
                // child controls are disposed by base.Dispose through the Controls collection.
                if(components != null)
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsVideoScreencast1));
            this.grbPreview = new System.Windows.Forms.GroupBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panelInfo = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbInfoForUpgrade = new System.Windows.Forms.Label();
            this.pictBoxInfo = new System.Windows.Forms.PictureBox();
            this.grbForScreenCasts = new System.Windows.Forms.GroupBox();
            this.btnConfigureXvid = new System.Windows.Forms.Button();
            this.chbTurnOnVideoLogging = new System.Windows.Forms.CheckBox();
            this.lbVideoCodec = new System.Windows.Forms.Label();
            this.cmbVideoCodecForScreencast = new System.Windows.Forms.ComboBox();
            this.chbPrintCursor = new System.Windows.Forms.CheckBox();
            this.pnlWarningForScreen = new System.Windows.Forms.Panel();
            this.label9 = new System.Windows.Forms.Label();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.lbMp4StrLevelForScreen = new System.Windows.Forms.Label();
            this.lbMp4LevelForScreen = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.trackBarMp4LevelForScreen = new System.Windows.Forms.TrackBar();
            this.chbRecordPrimaryScreenScreencast = new System.Windows.Forms.CheckBox();
            this.calrinixPreviewPlayer1 = new CalrinixPreviewPlayerNew();
            this.grbPreview.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelInfo.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxInfo)).BeginInit();
            this.grbForScreenCasts.SuspendLayout();
            this.pnlWarningForScreen.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarMp4LevelForScreen)).BeginInit();
            this.SuspendLayout();
            // 
            // grbPreview
            // 
            this.grbPreview.Controls.Add(this.panel2);
            this.grbPreview.Controls.Add(this.panelInfo);
            this.grbPreview.Dock = System.Windows.Forms.DockStyle.Top;
            this.grbPreview.Location = new System.Drawing.Point(0, 0);
            this.grbPreview.Name = "grbPreview";
            this.grbPreview.Size = new System.Drawing.Size(593, 334);
            this.grbPreview.TabIndex = 2;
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
            this.panel2.Size = new System.Drawing.Size(587, 270);
            this.panel2.TabIndex = 2;
            // 
            // panelInfo
            // 
            this.panelInfo.Controls.Add(this.panel1);
            this.panelInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelInfo.Location = new System.Drawing.Point(3, 16);
            this.panelInfo.Name = "panelInfo";
            this.panelInfo.Padding = new System.Windows.Forms.Padding(5, 0, 5, 5);
            this.panelInfo.Size = new System.Drawing.Size(587, 45);
            this.panelInfo.TabIndex = 10;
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
            this.panel1.Size = new System.Drawing.Size(577, 40);
            this.panel1.TabIndex = 5;
            this.panel1.Click += new System.EventHandler(this.PanelInfoClick);
            // 
            // lbInfoForUpgrade
            // 
            this.lbInfoForUpgrade.Location = new System.Drawing.Point(66, 3);
            this.lbInfoForUpgrade.Name = "lbInfoForUpgrade";
            this.lbInfoForUpgrade.Size = new System.Drawing.Size(456, 32);
            this.lbInfoForUpgrade.TabIndex = 1;
            this.lbInfoForUpgrade.Text = "To be able to record video for calls & meetings and make screencasts you need to " +
    "upgrade to the Premium version of Calrinix Call Recorder";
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
            // grbForScreenCasts
            // 
            this.grbForScreenCasts.Controls.Add(this.chbRecordPrimaryScreenScreencast);
            this.grbForScreenCasts.Controls.Add(this.btnConfigureXvid);
            this.grbForScreenCasts.Controls.Add(this.chbTurnOnVideoLogging);
            this.grbForScreenCasts.Controls.Add(this.lbVideoCodec);
            this.grbForScreenCasts.Controls.Add(this.cmbVideoCodecForScreencast);
            this.grbForScreenCasts.Controls.Add(this.chbPrintCursor);
            this.grbForScreenCasts.Controls.Add(this.pnlWarningForScreen);
            this.grbForScreenCasts.Controls.Add(this.lbMp4StrLevelForScreen);
            this.grbForScreenCasts.Controls.Add(this.lbMp4LevelForScreen);
            this.grbForScreenCasts.Controls.Add(this.label5);
            this.grbForScreenCasts.Controls.Add(this.trackBarMp4LevelForScreen);
            this.grbForScreenCasts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grbForScreenCasts.Location = new System.Drawing.Point(0, 334);
            this.grbForScreenCasts.Name = "grbForScreenCasts";
            this.grbForScreenCasts.Size = new System.Drawing.Size(593, 210);
            this.grbForScreenCasts.TabIndex = 3;
            this.grbForScreenCasts.TabStop = false;
            this.grbForScreenCasts.Text = "Video Settings for recording Screencasts";
            // 
            // btnConfigureXvid
            // 
            this.btnConfigureXvid.Enabled = false;
            this.btnConfigureXvid.Image = ((System.Drawing.Image)(resources.GetObject("btnConfigureXvid.Image")));
            this.btnConfigureXvid.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnConfigureXvid.Location = new System.Drawing.Point(200, 140);
            this.btnConfigureXvid.Name = "btnConfigureXvid";
            this.btnConfigureXvid.Size = new System.Drawing.Size(77, 23);
            this.btnConfigureXvid.TabIndex = 18;
            this.btnConfigureXvid.Text = "Configure";
            this.btnConfigureXvid.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnConfigureXvid.UseVisualStyleBackColor = true;
            this.btnConfigureXvid.Click += new System.EventHandler(this.btnConfigureXvid_Click);
            // 
            // chbTurnOnVideoLogging
            // 
            this.chbTurnOnVideoLogging.AutoSize = true;
            this.chbTurnOnVideoLogging.Location = new System.Drawing.Point(305, 143);
            this.chbTurnOnVideoLogging.Name = "chbTurnOnVideoLogging";
            this.chbTurnOnVideoLogging.Size = new System.Drawing.Size(142, 17);
            this.chbTurnOnVideoLogging.TabIndex = 14;
            this.chbTurnOnVideoLogging.Text = "Turn on logging of Video";
            this.chbTurnOnVideoLogging.UseVisualStyleBackColor = true;
            this.chbTurnOnVideoLogging.Visible = false;
            // 
            // lbVideoCodec
            // 
            this.lbVideoCodec.AutoSize = true;
            this.lbVideoCodec.Location = new System.Drawing.Point(14, 118);
            this.lbVideoCodec.Name = "lbVideoCodec";
            this.lbVideoCodec.Size = new System.Drawing.Size(189, 13);
            this.lbVideoCodec.TabIndex = 13;
            this.lbVideoCodec.Text = "Video codec for encoding screencasts";
            // 
            // cmbVideoCodecForScreencast
            // 
            this.cmbVideoCodecForScreencast.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbVideoCodecForScreencast.FormattingEnabled = true;
            this.cmbVideoCodecForScreencast.Items.AddRange(new object[] {
            "Embedded MPEG-4 Video Codec",
            "Xvid MPEG-4 Codec"});
            this.cmbVideoCodecForScreencast.Location = new System.Drawing.Point(17, 141);
            this.cmbVideoCodecForScreencast.Name = "cmbVideoCodecForScreencast";
            this.cmbVideoCodecForScreencast.Size = new System.Drawing.Size(177, 21);
            this.cmbVideoCodecForScreencast.TabIndex = 12;
            this.cmbVideoCodecForScreencast.SelectedIndexChanged += new System.EventHandler(this.cmbVideoCodecForScreencast_SelectedIndexChanged);
            // 
            // chbPrintCursor
            // 
            this.chbPrintCursor.AutoSize = true;
            this.chbPrintCursor.Location = new System.Drawing.Point(17, 84);
            this.chbPrintCursor.Name = "chbPrintCursor";
            this.chbPrintCursor.Size = new System.Drawing.Size(119, 17);
            this.chbPrintCursor.TabIndex = 1;
            this.chbPrintCursor.Text = "Show mouse cursor";
            this.chbPrintCursor.UseVisualStyleBackColor = true;
            // 
            // pnlWarningForScreen
            // 
            this.pnlWarningForScreen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlWarningForScreen.BackColor = System.Drawing.SystemColors.Info;
            this.pnlWarningForScreen.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlWarningForScreen.Controls.Add(this.label9);
            this.pnlWarningForScreen.Controls.Add(this.pictureBox3);
            this.pnlWarningForScreen.Location = new System.Drawing.Point(183, 75);
            this.pnlWarningForScreen.Name = "pnlWarningForScreen";
            this.pnlWarningForScreen.Size = new System.Drawing.Size(403, 26);
            this.pnlWarningForScreen.TabIndex = 11;
            // 
            // label9
            // 
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label9.Location = new System.Drawing.Point(30, 3);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(363, 18);
            this.label9.TabIndex = 1;
            this.label9.Text = "The HIGHEST level can reduce the performance of your computer";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = global::SkypeRecorder.Properties.Resources.Warning32x32;
            this.pictureBox3.Location = new System.Drawing.Point(2, 1);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(22, 22);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox3.TabIndex = 0;
            this.pictureBox3.TabStop = false;
            // 
            // lbMp4StrLevelForScreen
            // 
            this.lbMp4StrLevelForScreen.Location = new System.Drawing.Point(261, 50);
            this.lbMp4StrLevelForScreen.Name = "lbMp4StrLevelForScreen";
            this.lbMp4StrLevelForScreen.Size = new System.Drawing.Size(295, 13);
            this.lbMp4StrLevelForScreen.TabIndex = 10;
            this.lbMp4StrLevelForScreen.Text = "Video resolution 640x480, 5 frames per second";
            // 
            // lbMp4LevelForScreen
            // 
            this.lbMp4LevelForScreen.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbMp4LevelForScreen.Location = new System.Drawing.Point(180, 50);
            this.lbMp4LevelForScreen.Name = "lbMp4LevelForScreen";
            this.lbMp4LevelForScreen.Size = new System.Drawing.Size(77, 13);
            this.lbMp4LevelForScreen.TabIndex = 9;
            this.lbMp4LevelForScreen.Text = "MIDDLE";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(177, 31);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(281, 19);
            this.label5.TabIndex = 8;
            this.label5.Text = "Quality level of the MP4 video encoding for screencasts";
            // 
            // trackBarMp4LevelForScreen
            // 
            this.trackBarMp4LevelForScreen.Location = new System.Drawing.Point(13, 31);
            this.trackBarMp4LevelForScreen.Maximum = 7;
            this.trackBarMp4LevelForScreen.Minimum = 1;
            this.trackBarMp4LevelForScreen.Name = "trackBarMp4LevelForScreen";
            this.trackBarMp4LevelForScreen.Size = new System.Drawing.Size(154, 45);
            this.trackBarMp4LevelForScreen.TabIndex = 0;
            this.trackBarMp4LevelForScreen.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.trackBarMp4LevelForScreen.Value = 1;
            // 
            // chbRecordPrimaryScreenScreencast
            // 
            this.chbRecordPrimaryScreenScreencast.AutoSize = true;
            this.chbRecordPrimaryScreenScreencast.Location = new System.Drawing.Point(17, 173);
            this.chbRecordPrimaryScreenScreencast.Name = "chbRecordPrimaryScreenScreencast";
            this.chbRecordPrimaryScreenScreencast.Size = new System.Drawing.Size(277, 17);
            this.chbRecordPrimaryScreenScreencast.TabIndex = 19;
            this.chbRecordPrimaryScreenScreencast.Text = "Record primary screen in a multi-monitor configuration";
            this.chbRecordPrimaryScreenScreencast.UseVisualStyleBackColor = true;
            // 
            // calrinixPreviewPlayer1
            // 
            this.calrinixPreviewPlayer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.calrinixPreviewPlayer1.Dock = System.Windows.Forms.DockStyle.Left;
            this.calrinixPreviewPlayer1.DrawOnSelectedScreen = false;
            this.calrinixPreviewPlayer1.IsSkypePreview = false;
            this.calrinixPreviewPlayer1.Location = new System.Drawing.Point(20, 3);
            this.calrinixPreviewPlayer1.Name = "calrinixPreviewPlayer1";
            this.calrinixPreviewPlayer1.PrintClock = true;
            this.calrinixPreviewPlayer1.PrintCursor = true;
            this.calrinixPreviewPlayer1.RefreshInterval = 500;
            this.calrinixPreviewPlayer1.ScreenIndex = -1;
            this.calrinixPreviewPlayer1.Size = new System.Drawing.Size(344, 257);
            this.calrinixPreviewPlayer1.TabIndex = 0;
            // 
            // OptionsVideoScreencast1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grbForScreenCasts);
            this.Controls.Add(this.grbPreview);
            this.Name = "OptionsVideoScreencast1";
            this.Size = new System.Drawing.Size(593, 544);
            this.grbPreview.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panelInfo.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxInfo)).EndInit();
            this.grbForScreenCasts.ResumeLayout(false);
            this.grbForScreenCasts.PerformLayout();
            this.pnlWarningForScreen.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarMp4LevelForScreen)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion

       
    }
}
