/*
 * Binds a page of call-video recording options to a LocalSettings object. When Settings is
 * assigned, InitState loads each value into its control and keeps a copy of it, so IsChanged can
 * compare the copies with the live settings. Each control handler writes the user's change
 * straight back into the settings and calls CheckPnlWarningForSkypeVisible. That method resizes
 * the preview player and shows or hides the performance warning. Showing the page refreshes the
 * licence banner and starts the preview, and hiding the page stops it.
 */
using System;
using System.Windows.Forms;
using SkypeRecorder.Core;
using System.Drawing;
using SkypeRecorder.Properties;
using SkypeRecorder.Core.Encoding;
using Calrinix.Video.AviApi;
using System.Diagnostics;
using System.IO;
namespace SkypeRecorder.UI
{
	public partial class OptionsVideoSkype : UserControl, IUiSettingsPart
	{
		private LocalSettings _settings;
		/// <summary>
		/// Values as they were when InitState last ran; IsChanged compares each of these seven with
		/// the current settings.
		/// </summary>
		private bool _firstVideoPrintClock;
		private int _firstVideoMp4QualityLevelForSkype;
		private bool _firstVideoMp4UseAdvancedSettings;
		private int _firstVideoMp4AdvancedResolutionLevelForSkype;
		private int _firstVideoMp4AdvancedFramesPerSecLevelForSkype;
		private bool _firstchbIsSimpleFraming;
		private string _firstVideoCodecForSkype;

		/// <summary>
		/// Makes sure the trackbar and checkbox handlers are attached once, after the first load
		/// has set their values, so that first load does not write back into the settings.
		/// </summary>
		private bool _isFirstInit = true;
		string _textToUpgrade = @"To record video for calls & meetings and make screencasts you need to upgrade to the Premium version of Calrinix Call Recorder";
		string _textActivatePremium = @"To record video for calls & meetings and make screencasts you need to activate Premium version of Calrinix Call Recorder";

		public OptionsVideoSkype()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The getter is true when any of the seven settings differs from its copy. Setting it to
		/// false while changes exist calls InitState, which makes the current edited values the new
		/// baseline. Setting it to true has no effect.
		/// </summary>
		public bool IsChanged
		{
			get
			{
				if (_settings == null)
				{
					return false;
				}

				return (this._firstVideoPrintClock != _settings.VideoPrintClock) ||
					   (_firstVideoMp4QualityLevelForSkype != _settings.VideoMp4QualityLevelForSkype) ||
					   _firstVideoMp4UseAdvancedSettings != _settings.VideoMp4UseAdvancedSettings ||
					   _firstVideoMp4AdvancedResolutionLevelForSkype != _settings.VideoMp4AdvancedResolutionLevelForSkype ||
					   _firstVideoMp4AdvancedFramesPerSecLevelForSkype != _settings.VideoMp4AdvancedFramesPerSecLevelForSkype ||
					   _firstchbIsSimpleFraming != _settings.IsSimpleFraming ||
					   _firstVideoCodecForSkype != _settings.VideoCodecForSkype;
			}
			set
			{
				if (IsChanged == value)
				{
					return;
				}
				if (value == false)
				{
					InitState();
				}
			}
		}

		/// <summary>
		/// Assigning the same instance does nothing. Assigning a new one reloads every control and
		/// copy. For null, InitState returns early and the controls keep what they showed.
		/// </summary>
		public LocalSettings Settings
		{
			get
			{
				return _settings;
			}
			set
			{
				if (_settings == value)
				{
					return;
				}
				_settings = value;
				InitState();
			}
		}

		private void InitState()
		{
			if (_settings == null)
			{
				return;
			}

			// The trackbar accepts only 1 to 4, and TrackBar throws ArgumentOutOfRangeException
			// for a stored value outside that range.
			trackBarMp4LevelForSkype.Value = _firstVideoMp4QualityLevelForSkype = _settings.VideoMp4QualityLevelForSkype;

			_firstVideoMp4UseAdvancedSettings = _settings.VideoMp4UseAdvancedSettings;
			// Checking a radio button fires its CheckedChanged handler, which unchecks the other
			// button, switches which panel is enabled and stores the flag.
			if (_firstVideoMp4UseAdvancedSettings)
			{
				rbAdvanceSettings.Checked = true;
			}
			else
			{
				rbSimpleSettings.Checked = true;
			}

			lbMp4LevelForSkype.Text = GetLevelString(trackBarMp4LevelForSkype.Value);
			lbMp4StrLevelForSkype.Text = LocalSettings.GetQualityString(trackBarMp4LevelForSkype.Value, true);

			_firstVideoMp4AdvancedResolutionLevelForSkype = _settings.VideoMp4AdvancedResolutionLevelForSkype;
			// Stored levels are 1-based and combo indices are 0-based; for example, level 2
			// selects index 1, "640x480 (Default)". Setting SelectedIndex fires the handler, which
			// writes the same level back.
			cmbVideoMp4AdvancedResolutionLevelForSkype.SelectedIndex = _firstVideoMp4AdvancedResolutionLevelForSkype - 1;

			_firstVideoMp4AdvancedFramesPerSecLevelForSkype = _settings.VideoMp4AdvancedFramesPerSecLevelForSkype;
			cmbVideoMp4AdvancedFramesPerSecLevelForSkype.SelectedIndex = _firstVideoMp4AdvancedFramesPerSecLevelForSkype - 1;

			chbPrintClock.Checked = _firstVideoPrintClock = calrinixPreviewPlayer1.PrintClock = _settings.VideoPrintClock;
			chbIsSimpleFraming.Checked = _firstchbIsSimpleFraming = _settings.IsSimpleFraming;

			// The list is rebuilt on each load, with the embedded codec at index 0 and the Xvid
			// name at index 1. Any stored codec other than "Embedded" selects index 1.
			cmbVideoCodecForSkype.Items.Clear();
			string strXvidFriendlyName;
			cmbVideoCodecForSkype.Visible = lbVideoCodec.Visible = btnConfigureXvid.Visible = LocalSettings.IsXvidAvailable(out strXvidFriendlyName);
			cmbVideoCodecForSkype.Items.Add("Embedded MPEG-4 Video Codec");
            cmbVideoCodecForSkype.Items.Add(strXvidFriendlyName);
			_firstVideoCodecForSkype = _settings.VideoCodecForSkype;
			cmbVideoCodecForSkype.SelectedIndex = _firstVideoCodecForSkype == "Embedded" ? 0 : 1;

			// On the first load these values are set before the handlers are attached. On later
			// loads the handlers fire and write back the values they just read.
			if (_isFirstInit)
			{
				trackBarMp4LevelForSkype.ValueChanged += TrackBarMp4LevelForSkypeValueChanged;
				chbPrintClock.CheckedChanged += ChbPrintClockCheckedChanged;
				chbIsSimpleFraming.CheckedChanged += ChbIsSimpleFramingCheckedChanged;
				_isFirstInit = false;
			}
			CheckPnlWarningForSkypeVisible();

			calrinixPreviewPlayer1.PrintCursor = false;
		}

		private void ChbIsSimpleFramingCheckedChanged(object sender, EventArgs e)
		{
			_settings.IsSimpleFraming = chbIsSimpleFraming.Checked;
		}

		private void ChbPrintClockCheckedChanged(object sender, EventArgs e)
		{
			_settings.VideoPrintClock = calrinixPreviewPlayer1.PrintClock = chbPrintClock.Checked;
		}

		private void TrackBarMp4LevelForSkypeValueChanged(object sender, EventArgs e)
		{
			_settings.VideoMp4QualityLevelForSkype = trackBarMp4LevelForSkype.Value;

			lbMp4LevelForSkype.Text = GetLevelString(trackBarMp4LevelForSkype.Value);
			lbMp4StrLevelForSkype.Text = LocalSettings.GetQualityString(trackBarMp4LevelForSkype.Value, true);
			CheckPnlWarningForSkypeVisible();
		}

		private void CheckPnlWarningForSkypeVisible()
		{
			if (rbSimpleSettings.Checked || cmbVideoMp4AdvancedResolutionLevelForSkype.SelectedIndex != 4)
			{
				// Integer division keeps a 4:3 shape; for example, a height of 257 gives 257 / 3 =
				// 85, and 85 * 4 = 340.
				int newWidth = calrinixPreviewPlayer1.Size.Height / 3 * 4;
				calrinixPreviewPlayer1.Size = new Size(newWidth, calrinixPreviewPlayer1.Size.Height);
				calrinixPreviewPlayer1.IsVirtualCamera = true;

			}
			else
			{
				// Index 4 is "Full Screen", so the preview takes the primary screen's aspect
				// ratio; a 1920x1080 screen turns height 257 into (int)(257 * 1.777…) = 456.
				double widthHeight = (double)Screen.PrimaryScreen.Bounds.Width / (double)Screen.PrimaryScreen.Bounds.Height;
				calrinixPreviewPlayer1.Size = new Size((int)(calrinixPreviewPlayer1.Size.Height * widthHeight), calrinixPreviewPlayer1.Size.Height);
				calrinixPreviewPlayer1.IsVirtualCamera = false;
			}

			calrinixPreviewPlayer1.PrintClock = chbPrintClock.Checked;
			calrinixPreviewPlayer1.PrintCursor = false;

			// While the licence banner disables the settings group, the warning stays hidden.
			if (!grbForSkypeCall.Enabled)
			{
				pnlWarningForSkype.Visible = false;
				return;
			}

			if (rbSimpleSettings.Checked)
			{
				pnlWarningForSkype.Visible = trackBarMp4LevelForSkype.Value == 4;
				lbQualityWarning.Text = @"The HIGHEST level can reduce the performance of your computer";
			}
			else
			{
				// Indices above 2 mean 1024x768 or Full Screen, or 10 frames per second and up.
				pnlWarningForSkype.Visible = cmbVideoMp4AdvancedResolutionLevelForSkype.SelectedIndex > 2
				                    || cmbVideoMp4AdvancedFramesPerSecLevelForSkype.SelectedIndex > 2;
				lbQualityWarning.Text = @"Very high-quality settings for video can reduce the performance of your computer";
			}
		}

		/// <summary>
		/// Levels 2 to 4 get their own names; 1 and any other value give LOW.
		/// </summary>
		private static string GetLevelString(int intLevel)
		{
			switch (intLevel)
			{
				case 2: return @"MIDDLE";
				case 3: return @"HIGH";
				case 4: return @"HIGHEST";
				default: return @"LOW";
			}
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			// The licence state is refreshed before playback starts, so the group's enabled state
			// is current when the page appears.
			if (Visible)
			{
				RefreshInfo();
			}

			if (Visible)
			{
				calrinixPreviewPlayer1.Play();
			}
			else
			{
				calrinixPreviewPlayer1.Stop();
			}

			base.OnVisibleChanged(e);
		}

		private void RefreshInfo()
		{
			// The banner shows for freeware, or for premium once the trial has expired. When it is
			// hidden, the preview group shrinks by the banner's 45 pixels, to 289.
			panelInfo.Visible = LocalSettings.IsFreewareVersion || ((LocalSettings.IsPremiumVersion && LocalSettings.IsTrialExpired));
			grbPreview.Size = (panelInfo.Visible) ? new Size(grbPreview.Width, 334) : new Size(grbPreview.Width, 334 - panelInfo.Size.Height);

			lbInfoForUpgrade.Text = (LocalSettings.IsFreewareVersion) ? _textToUpgrade : _textActivatePremium;
			pictBoxInfo.Image = LocalSettings.IsFreewareVersion ? Resources.Info32x32 : Resources.Warning32x32;
			grbForSkypeCall.Enabled = !panelInfo.Visible;
			CheckPnlWarningForSkypeVisible();
		}

		private void PanelInfoClick(object sender, EventArgs e)
		{
			// An unfilled version state opens the licence dialog and then calls
			// LocalSettings.ObnoviKluchi; any other state shows the upgrade message. In both cases
			// the banner is refreshed afterwards.
			if (Shifrofchik.GetCurrentApplicationVersionState() == ApplicationVersionState.NotFilled)
			{
				LicenseForm form = new LicenseForm();
				form.ShowDialog();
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
			// Both radio buttons raise CheckedChanged when they are unchecked too; only the newly
			// checked one acts.
			if (!rbSimpleSettings.Checked)
			{
				return;
			}
			rbAdvanceSettings.Checked = false;
			panelSimple.Enabled = true;
			panelAdvanced.Enabled = false;
			_settings.VideoMp4UseAdvancedSettings = false;
			CheckPnlWarningForSkypeVisible();
		}

		private void RbAdvanceSettingsCheckedChanged(object sender, EventArgs e)
		{
			if (!rbAdvanceSettings.Checked)
			{
				return;
			}
			rbSimpleSettings.Checked = false;
			panelSimple.Enabled = false;
			panelAdvanced.Enabled = true;
			_settings.VideoMp4UseAdvancedSettings = true;
			CheckPnlWarningForSkypeVisible();
		}

		private void CmbVideoMp4AdvancedResolutionLevelForSkypeSelectedIndexChanged(object sender, EventArgs e)
		{
			_settings.VideoMp4AdvancedResolutionLevelForSkype = cmbVideoMp4AdvancedResolutionLevelForSkype.SelectedIndex + 1;
			CheckPnlWarningForSkypeVisible();
		}

		private void CmbVideoMp4AdvancedFramesPerSecLevelForSkypeSelectedIndexChanged(object sender, EventArgs e)
		{
			_settings.VideoMp4AdvancedFramesPerSecLevelForSkype = cmbVideoMp4AdvancedFramesPerSecLevelForSkype.SelectedIndex + 1;
			CheckPnlWarningForSkypeVisible();
		}

		private void cmbVideoCodecForSkype_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Index 0 stores "Embedded", and any other index stores the Xvid FourCC name;
			// Configure is enabled only for Xvid.
			_settings.VideoCodecForSkype = (cmbVideoCodecForSkype.SelectedIndex == 0) ? "Embedded" : KnownFourCCs.Codecs.Xvid.ToString();
			btnConfigureXvid.Enabled = cmbVideoCodecForSkype.SelectedIndex != 0;
		}

		private void btnConfigureXvid_Click(object sender, EventArgs e)
		{
			if (_settings.VideoCodecForSkype == "Embedded")
			{
				return;
			}
			// Runs the Configure entry point of xvidvfw.dll through rundll32 from the system
			// directory without waiting. Disposing the Process object does not end the launched
			// program.
			using (var p = new Process())
			{
				p.StartInfo.FileName = Path.Combine(Environment.SystemDirectory, "rundll32.exe");
				p.StartInfo.Arguments = string.Format("\"{0}\",Configure", Path.Combine(Environment.SystemDirectory, "xvidvfw.dll"));
				p.StartInfo.CreateNoWindow = true;
				p.Start();
			}
		}
	}
}
