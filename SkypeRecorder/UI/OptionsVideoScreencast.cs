/*
 * Settings page for screencast recording: quality level, cursor capture, codec choice and a hidden
 * video logging switch, beside a live preview. Assigning Settings runs InitState, which fills the
 * controls and, on its first run, attaches the change handlers. Showing the page starts the
 * preview and runs RefreshInfo, which shows a license notice and disables the settings group for
 * the free version or an expired trial. Clicking the notice opens the license form or an upgrade
 * message, then refreshes that state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SkypeRecorder.Core;
using SkypeRecorder.Core.Encoding;
using SkypeRecorder.Properties;
using Calrinix.Video.AviApi;

namespace SkypeRecorder.UI
{
	/// <summary>
	/// Settings page for screencast video. Edits go straight into the assigned LocalSettings, and
	/// the _first* fields keep the values loaded by InitState so IsChanged can compare against
	/// them.
	/// </summary>
	public class OptionsVideoScreencast : UserControl, IUiSettingsPart
	{
		/// <summary>
		/// Cleared at the end of the first InitState that had settings, so the three change
		/// handlers are attached exactly once.
		/// </summary>
		private bool _isFirstInit = true;
		private Calrinix.Video.CalrinixPreviewPlayer calrinixPreviewPlayer1;

		#region constructor
		public OptionsVideoScreencast()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		#endregion


		#region Designer generated code
		/// <summary>
		/// Null until Settings is assigned. IsChanged and InitState treat null as nothing to do,
		/// but the change handlers use it without a check.
		/// </summary>
		private SkypeRecorder.Core.LocalSettings _settings = null;

		/// <summary>
		/// Baseline taken in InitState; only IsChanged reads it.
		/// </summary>
		bool _firstVideoPrintCursor = false;
		bool _firstTurnOnVideoLogging = false;
		int _firstVideoMp4QualityLevelForScreen = 0;
		string _firstVideoCodecForScreencast = null;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private GroupBox grbPreview;
		private Panel panel2;
		private Panel panelInfo;
		private Panel panel1;
		private Label lbInfoForUpgrade;
		private PictureBox pictBoxInfo;
		private GroupBox grbForScreenCasts;
		private CheckBox chbPrintCursor;
		private Panel pnlWarningForScreen;
		private Label label9;
		private PictureBox pictureBox3;
		private Label lbMp4StrLevelForScreen;
		private Label lbMp4LevelForScreen;
		private Label label5;
		private TrackBar trackBarMp4LevelForScreen;
		private Label lbVideoCodec;
		private ComboBox cmbVideoCodecForScreencast;
		private CheckBox chbTurnOnVideoLogging;
		private Button btnConfigureXvid;

		#endregion

		/// <summary>
		/// True as soon as any of the four edited values differs from the baseline; false while no
		/// settings are assigned.
		/// </summary>
		public bool IsChanged
		{
			get
			{
				if (_settings == null)
					return false;
				return (_firstVideoMp4QualityLevelForScreen != _settings.VideoMp4QualityLevelForScreen) ||
				       (_firstVideoPrintCursor != _settings.VideoPrintCursor) ||
				       (_firstVideoCodecForScreencast != _settings.VideoCodecForScreencast) ||
				       (_firstTurnOnVideoLogging != _settings.TurnOnVideoLogging);
			}
			// Only false has an effect: it reloads the controls and takes the current settings as
			// the new baseline. Setting true is ignored.
			set
			{
				// Returns early when the state already matches, so setting false on an unchanged
				// page does not reload the controls.
				if (IsChanged == value)
					return;
				if (value == false)
					InitState();
			}
		}

		public LocalSettings Settings
		{
			get { return _settings; }
			set
			{
				// Assigning the same instance again keeps the current baseline.
				if (_settings == value)
					return;

				// Stored before InitState because InitState reads the field. Assigning null stores
				// it and leaves the controls showing the previous values, since InitState then
				// returns at once.
				_settings = value;
				InitState();
			}
		}

		/// <summary>
		/// Copies the stored values into the controls and the baseline fields; runs for each new
		/// Settings instance and on IsChanged = false.
		/// </summary>
		private void InitState()
		{
			if (_settings == null)
				return;
			// The checkbox, the baseline and the preview all take the stored value in one chained
			// assignment.
			chbPrintCursor.Checked = _firstVideoPrintCursor = calrinixPreviewPlayer1.PrintCursor = _settings.VideoPrintCursor;

			chbTurnOnVideoLogging.Checked = _firstTurnOnVideoLogging = _settings.TurnOnVideoLogging;


			// A stored level outside the track bar's 1..7 range makes this assignment throw
			// ArgumentOutOfRangeException.
			trackBarMp4LevelForScreen.Value = _firstVideoMp4QualityLevelForScreen = _settings.VideoMp4QualityLevelForScreen;

			// Clearing drops the two designer items, so the second item's text can come from
			// IsXvidAvailable.
			cmbVideoCodecForScreencast.Items.Clear();
			string xvidCodecSecondDisplayName;
			// The codec combo, its label and the Configure button are shown only when Xvid is
			// available. The name returned here is the text of the second item.
			cmbVideoCodecForScreencast.Visible = lbVideoCodec.Visible = btnConfigureXvid.Visible = LocalSettings.IsXvidAvailable(out xvidCodecSecondDisplayName);
			cmbVideoCodecForScreencast.Items.Add("Embedded MPEG-4 Video Codec");
			cmbVideoCodecForScreencast.Items.Add(xvidCodecSecondDisplayName);
			// Recorded before SelectedIndex is set below, because that assignment raises
			// SelectedIndexChanged, whose handler writes to VideoCodecForScreencast.
			_firstVideoCodecForScreencast = _settings.VideoCodecForScreencast;
			// Any stored value other than "Embedded" selects the second (Xvid) item.
			cmbVideoCodecForScreencast.SelectedIndex = _firstVideoCodecForScreencast == "Embedded"
			                                           	? 0
			                                           	: 1;

			// Set here because the ValueChanged handler is not attached yet on the first load, and
			// on later loads it does not fire when the level is unchanged.
			lbMp4LevelForScreen.Text = GetLevelString(trackBarMp4LevelForScreen.Value);
			lbMp4StrLevelForScreen.Text = LocalSettings.GetQualityString(trackBarMp4LevelForScreen.Value, false);
			// Handlers are attached only once, after the first load, so setting control values on
			// that first load does not write back into the settings.
			if (_isFirstInit)
			{
				trackBarMp4LevelForScreen.ValueChanged += TrackBarMp4LevelForScreenValueChanged;
				chbPrintCursor.CheckedChanged += ChbPrintCursorCheckedChanged;
				chbTurnOnVideoLogging.CheckedChanged += chbTurnOnVideoLogging_CheckedChanged;
				_isFirstInit = false;
			}

			// The warning shows only for levels 4..7 (HIGHEST and above), and only while the group
			// is enabled.
			pnlWarningForScreen.Visible = trackBarMp4LevelForScreen.Value >= 4 && grbForScreenCasts.Enabled;
		}

		private void chbTurnOnVideoLogging_CheckedChanged(object sender, EventArgs e)
		{
			_settings.TurnOnVideoLogging = chbTurnOnVideoLogging.Checked;

		}

		/// <summary>
		/// Keeps the setting, both labels and the warning in step with the slider; the &gt; 3 test
		/// matches &gt;= 4 elsewhere.
		/// </summary>
		private void TrackBarMp4LevelForScreenValueChanged(object sender, EventArgs e)
		{
			_settings.VideoMp4QualityLevelForScreen = trackBarMp4LevelForScreen.Value;
			lbMp4LevelForScreen.Text = GetLevelString(trackBarMp4LevelForScreen.Value);
			lbMp4StrLevelForScreen.Text = LocalSettings.GetQualityString(trackBarMp4LevelForScreen.Value, false);
			pnlWarningForScreen.Visible = trackBarMp4LevelForScreen.Value > 3 && grbForScreenCasts.Enabled;
		}

		private void ChbPrintCursorCheckedChanged(Object sender, EventArgs e)
		{
			_settings.VideoPrintCursor = calrinixPreviewPlayer1.PrintCursor = chbPrintCursor.Checked;
		}


		/// <summary>
		/// Runs on both show and hide; the width is recomputed from whatever height the preview has
		/// at that moment.
		/// </summary>
		protected override void OnVisibleChanged(EventArgs e)
		{
			if (Visible)
				RefreshInfo();
			// Sizes the preview to the primary screen's aspect ratio at its current height, e.g.
			// 257 * 1920 / 1080 = 456 wide.
			double res = (double)System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width / (double)System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height;
			calrinixPreviewPlayer1.Size = new Size((int)(calrinixPreviewPlayer1.Size.Height * res), calrinixPreviewPlayer1.Size.Height);
			calrinixPreviewPlayer1.IsVirtualCamera = false;
			calrinixPreviewPlayer1.PrintCursor = chbPrintCursor.Checked;

			// The preview runs only while the page is visible.
			if (Visible)
				calrinixPreviewPlayer1.Play();
			else
				calrinixPreviewPlayer1.Stop();

			base.OnVisibleChanged(e);
		}

		private readonly string _textToUpgrade = "To record video for calls & meetings and make screencasts you need to upgrade to the Premium version of Calrinix Call Recorder";
		private readonly string _textActivatePremium = "To record video for calls & meetings and make screencasts you need to activate Premium version of Calrinix Call Recorder";
		/// <summary>
		/// Reads only static LocalSettings flags, so it works before Settings is assigned.
		/// </summary>
		private void RefreshInfo()
		{
			// Example: a Premium copy whose trial has not expired hides the notice and keeps the
			// group enabled; the free version always shows it.
			panelInfo.Visible = LocalSettings.IsFreewareVersion || (LocalSettings.IsPremiumVersion && LocalSettings.IsTrialExpired);
			// Height 334 with the notice shown, otherwise 334 - 45 = 289.
			grbPreview.Size = panelInfo.Visible ? new Size(grbPreview.Width, 334) : new Size(grbPreview.Width, 334 - panelInfo.Size.Height);

			lbInfoForUpgrade.Text = LocalSettings.IsFreewareVersion ? _textToUpgrade : _textActivatePremium;
			pictBoxInfo.Image = LocalSettings.IsFreewareVersion ? Resources.Info32x32 : Resources.Warning32x32;

			// This must run before the warning line below, because the warning depends on Enabled.
			grbForScreenCasts.Enabled = !panelInfo.Visible;
			pnlWarningForScreen.Visible = (trackBarMp4LevelForScreen.Value >= 4 && grbForScreenCasts.Enabled);
		}

		/// <summary>
		/// Wired to the notice panel, its label and its icon, so a click anywhere on the notice
		/// lands here.
		/// </summary>
		private void PanelInfoClick(object sender, EventArgs e)
		{
			// A modal license dialog appears only in the available-trial state. RefreshInfo then
			// applies whatever state results.
			if (Shifrofchik.GetCurrentApplicationVersionState() == ApplicationVersionState.AvailableTrialVersion)
			{
				var lf = new LicenseForm();
				lf.ShowDialog();
				// Runs after the modal dialog closes and before RefreshInfo reads the license
				// flags again.
				LocalSettings.ObnoviKluchi();
			}
			else
				LicenseForm.MessageForUpgrateToPremiumVersion();
			RefreshInfo();
		}

		/// <summary>
		/// The track bar range is 1..7. Level 1, and any value outside 2..7, gives "LOW".
		/// </summary>
		private static string GetLevelString(int intLevel)
		{
			switch (intLevel)
			{
				case 2:
					return "MIDDLE";
				case 3:
					return "HIGH";
				case 4:
					return "HIGHEST";
				case 5:
					return "HIGHEST-20";
				case 6:
					return "HIGHEST-25";
				case 7:
					return "HIGHEST-30";
				default:
					return "LOW";
			}
		}

		/// <summary>
		/// Wired in InitializeComponent rather than InitState, so it runs on every load as well as
		/// on user edits.
		/// </summary>
		private void cmbVideoCodecForScreencast_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Index 0 stores "Embedded". Any other index stores the Xvid FourCC string.
			_settings.VideoCodecForScreencast = cmbVideoCodecForScreencast.SelectedIndex == 0
			                                    	? "Embedded"
			                                    	: KnownFourCCs.Codecs.Xvid.ToString();

			// The designer starts the button disabled; from here on it is enabled exactly when the
			// Xvid item is chosen.
			btnConfigureXvid.Enabled = cmbVideoCodecForScreencast.SelectedIndex != 0;
		}

		private void btnConfigureXvid_Click(object sender, EventArgs e)
		{
			// Reads the stored setting, not the combo, and returns without launching anything
			// while Embedded is stored.
			if (_settings.VideoCodecForScreencast == "Embedded")
				return;
			// Disposing the Process object right after Start does not end the launched
			// configuration dialog.
			using (Process process = new Process())
			{
				// Runs rundll32 on xvidvfw.dll in the system folder with its Configure entry
				// point, giving arguments such as "<system folder>\xvidvfw.dll",Configure.
				process.StartInfo.FileName = Path.Combine(Environment.SystemDirectory, "rundll32.exe");
				process.StartInfo.Arguments = string.Format("\"{0}\",Configure",
					Path.Combine(Environment.SystemDirectory, "xvidvfw.dll"));
				process.StartInfo.CreateNoWindow = true;
				process.Start();
			}
		}


		#region Component Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsVideoScreencast));
			this.grbPreview = new System.Windows.Forms.GroupBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.calrinixPreviewPlayer1 = new Calrinix.Video.CalrinixPreviewPlayer();
			this.panelInfo = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lbInfoForUpgrade = new System.Windows.Forms.Label();
			this.pictBoxInfo = new System.Windows.Forms.PictureBox();
			this.grbForScreenCasts = new System.Windows.Forms.GroupBox();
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
			this.btnConfigureXvid = new System.Windows.Forms.Button();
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
			// calrinixPreviewPlayer1
			// 
			this.calrinixPreviewPlayer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.calrinixPreviewPlayer1.Dock = System.Windows.Forms.DockStyle.Left;
			this.calrinixPreviewPlayer1.IsVirtualCamera = true;
			this.calrinixPreviewPlayer1.Location = new System.Drawing.Point(20, 3);
			this.calrinixPreviewPlayer1.Name = "calrinixPreviewPlayer1";
			this.calrinixPreviewPlayer1.PrintClock = true;
			this.calrinixPreviewPlayer1.PrintCursor = true;
			this.calrinixPreviewPlayer1.Size = new System.Drawing.Size(344, 257);
			this.calrinixPreviewPlayer1.TabIndex = 0;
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
			// grbForScreenCasts
			// 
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
			// chbTurnOnVideoLogging
			// 
			this.chbTurnOnVideoLogging.AutoSize = true;
			this.chbTurnOnVideoLogging.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chbTurnOnVideoLogging.Location = new System.Drawing.Point(17, 178);
			this.chbTurnOnVideoLogging.Name = "chbTurnOnVideoLogging";
			this.chbTurnOnVideoLogging.Size = new System.Drawing.Size(139, 17);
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
			// btnConfigureXvid
			// 
			this.btnConfigureXvid.Enabled = false;
			this.btnConfigureXvid.Image = ((System.Drawing.Image)(resources.GetObject("btnConfigureXvid.Image")));
			this.btnConfigureXvid.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnConfigureXvid.Location = new System.Drawing.Point(200, 139);
			this.btnConfigureXvid.Name = "btnConfigureXvid";
			this.btnConfigureXvid.Size = new System.Drawing.Size(77, 23);
			this.btnConfigureXvid.TabIndex = 18;
			this.btnConfigureXvid.Text = "Configure";
			this.btnConfigureXvid.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnConfigureXvid.UseVisualStyleBackColor = true;
			this.btnConfigureXvid.Click += new System.EventHandler(this.btnConfigureXvid_Click);
			// 
			// OptionsVideoScreencast
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.grbForScreenCasts);
			this.Controls.Add(this.grbPreview);
			this.Name = "OptionsVideoScreencast";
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
	}
}
