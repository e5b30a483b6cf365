/*
 * Shows the video tab of the settings: two track bars with levels 1 to 4 and two check boxes write
 * straight into the LocalSettings object, and the preview player mirrors the clock and cursor
 * choices. Assigning Settings runs InitState, which fills the controls and copies the four values
 * into the snapshot fields that IsChanged compares with the live settings. The value-changed
 * handlers are attached only at the end of the first InitState. Showing or hiding the control
 * refreshes the licence panel and starts or stops the preview.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SkypeRecorder.Core;
using SkypeRecorder.Core.Encoding;
using SkypeRecorder.Properties;
using Calrinix.Video;

namespace SkypeRecorder.UI
{
	/// <summary>
	/// Реализует вкладку Video в основных настройках приложения.
	/// </summary>
	public partial class OptionsVideo : UserControl, IUiSettingsPart
	{
		#region Private fields

		/// <summary>
		/// Stays true until the first InitState with non-null settings has attached the control
		/// handlers, so they are attached once.
		/// </summary>
		bool _isFirstInit = true;

		string _textToUpgrade = "To be able to record video for calls & meetings and make screencasts you need to upgrade to the Premium version of Calrinix Call Recorder";
		string _textActivatePremium = "To be able to record video for calls & meetings and make screencasts you need to activate Premium version of Calrinix Call Recorder";


		LocalSettings _settings;

		/// <summary>
		/// Snapshot taken in InitState; IsChanged compares these with the live settings.
		/// </summary>
		int _firstVideoMp4QualityLevelForSkype;
		bool _firstVideoPrintClock;

		int _firstVideoMp4QualityLevelForScreen;
		bool _firstVideoPrintCursor;


		#endregion
		#region Constructor & disposing

		/// <summary>
		/// Инициализирует новый экземпляр класса OptionsVideo со значениями по умолчанию.
		/// </summary>
		public OptionsVideo()
		{
			InitializeComponent();
			Visible = false;
			cmbPreviewMode.SelectedIndex = 0;
		}

		#endregion
		#region State & settings

		/// <summary>
		/// Assigning true does nothing. Assigning false while changes exist runs InitState, which
		/// takes a new snapshot from the current settings. It does not restore the earlier values.
		/// </summary>
		public bool IsChanged
		{
			get { 
				if (_settings == null)
					return false;

				return (_firstVideoMp4QualityLevelForSkype != _settings.VideoMp4QualityLevelForSkype ||
						_firstVideoPrintClock != _settings.VideoPrintClock ||
						_firstVideoMp4QualityLevelForScreen != _settings.VideoMp4QualityLevelForScreen ||
						_firstVideoPrintCursor != _settings.VideoPrintCursor);
			}
			set 
			{ 
				if (IsChanged == value)
					return;

				if (!value)
					InitState(); 
			}
		}

		/// <summary>
		/// Reassigning the same reference is ignored. A new object reloads the controls and the
		/// snapshot.
		/// </summary>
		public LocalSettings Settings
		{
			get { return _settings; }
			set 
			{ 
				if (_settings == value) 
					return;

				_settings = value; 
				InitState();	
			}
		}

		private void InitState()
		{
			if (_settings == null)
				return;

			// One read of each setting fills the control, the snapshot and, for the check boxes,
			// the preview player.
			trackBarMp4LevelForSkype.Value = _firstVideoMp4QualityLevelForSkype = _settings.VideoMp4QualityLevelForSkype;
			chbPrintClock.Checked = _firstVideoPrintClock = calrinixPreviewPlayer1.PrintClock = _settings.VideoPrintClock;

			trackBarMp4LevelForScreen.Value = _firstVideoMp4QualityLevelForScreen = _settings.VideoMp4QualityLevelForScreen;
			chbPrintCursor.Checked = _firstVideoPrintCursor = calrinixPreviewPlayer1.PrintCursor = _settings.VideoPrintCursor;

			lbMp4LevelForScreen.Text = GetLevelString(trackBarMp4LevelForScreen.Value);
			lbMp4LevelForSkype.Text = GetLevelString(trackBarMp4LevelForSkype.Value);
			lbMp4StrLevelForScreen.Text = GetQualityString(trackBarMp4LevelForScreen.Value, false);
			lbMp4StrLevelForSkype.Text = GetQualityString(trackBarMp4LevelForSkype.Value, true);

			// Level 4 is the track bar maximum, shown as HIGHEST, so the performance warning
			// appears only there.
			pnlWarningForSkype.Visible = trackBarMp4LevelForSkype.Value == 4;
			pnlWarningForScreen.Visible = trackBarMp4LevelForScreen.Value == 4;


			// The handlers are attached after the first fill, so loading the controls here does
			// not write back into the settings. On later calls the handlers fire, but they only
			// write back the values just read.
			if (_isFirstInit)
			{				
				trackBarMp4LevelForSkype.ValueChanged += TrackBarMp4LevelForSkypeValueChanged;
				trackBarMp4LevelForScreen.ValueChanged += TrackBarMp4LevelForScreenValueChanged;
				chbPrintClock.CheckedChanged += ChbPrintClockCheckedChanged;
				chbPrintCursor.CheckedChanged += ChbPrintCursorCheckedChanged;
				_isFirstInit = false;
			}
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			if (Visible)
				RefreshInfo();

			// Runs on both show and hide: the preview handler plays the preview when the control
			// is visible and stops it otherwise.
			CmbPreviewModeSelectedIndexChanged(null, null);

			base.OnVisibleChanged(e);
		}

		private void RefreshInfo()
		{
			// The panel shows for freeware, or for a premium build whose trial has expired. While
			// it shows, both settings groups are disabled.
			panelInfo.Visible = LocalSettings.IsFreewareVersion || 
								(LocalSettings.IsPremiumVersion && LocalSettings.IsTrialExpired); 

			grbForSkypeCalls.Enabled = grbForScreenCasts.Enabled = !panelInfo.Visible;

			if (LocalSettings.IsFreewareVersion)
				lbInfoForUpgrade.Text = _textToUpgrade;
			else
				lbInfoForUpgrade.Text = _textActivatePremium;
		}


		#endregion
		#region Components event handlers

		/// <summary>
		/// Writes to _settings without a null check. These handlers are only attached once
		/// _settings is set.
		/// </summary>
		private void ChbPrintCursorCheckedChanged(object sender, EventArgs e)
		{
			_settings.VideoPrintCursor = calrinixPreviewPlayer1.PrintCursor = chbPrintCursor.Checked;
		}

		private void ChbPrintClockCheckedChanged(object sender, EventArgs e)
		{
			_settings.VideoPrintClock = calrinixPreviewPlayer1.PrintClock = chbPrintClock.Checked;
		}

		private void TrackBarMp4LevelForScreenValueChanged(object sender, EventArgs e)
		{
			_settings.VideoMp4QualityLevelForScreen = trackBarMp4LevelForScreen.Value;
			lbMp4LevelForScreen.Text = GetLevelString(trackBarMp4LevelForScreen.Value);
			lbMp4StrLevelForScreen.Text = GetQualityString(trackBarMp4LevelForScreen.Value, false);
			pnlWarningForScreen.Visible = trackBarMp4LevelForScreen.Value == 4;
		}

		private void TrackBarMp4LevelForSkypeValueChanged(object sender, EventArgs e)
		{
			_settings.VideoMp4QualityLevelForSkype = trackBarMp4LevelForSkype.Value;
			lbMp4LevelForSkype.Text = GetLevelString(trackBarMp4LevelForSkype.Value);
			lbMp4StrLevelForSkype.Text = GetQualityString(trackBarMp4LevelForSkype.Value, true);
			pnlWarningForSkype.Visible = trackBarMp4LevelForSkype.Value == 4;
		}

		#endregion

		private void CmbPreviewModeSelectedIndexChanged(object sender, EventArgs e)
		{
			if (cmbPreviewMode.SelectedIndex == 0)
			{				
				// Integer division gives a 4:3 width. For example, a height of 225 gives 225 / 3 *
				// 4 = 300.
				int desiredWidth = (calrinixPreviewPlayer1.Size.Height / 3) * 4;
				calrinixPreviewPlayer1.Size = new Size(desiredWidth, calrinixPreviewPlayer1.Size.Height);
			}
			else
			{
				// Matches the primary screen's aspect ratio. For example, 1920x1080 gives about
				// 1.778, so a height of 225 becomes a width of 400.
				double koeff = (double)System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width / (double)System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height;
				calrinixPreviewPlayer1.Size = new Size((int)(calrinixPreviewPlayer1.Size.Height * koeff), calrinixPreviewPlayer1.Size.Height);
			}

			calrinixPreviewPlayer1.IsVirtualCamera = cmbPreviewMode.SelectedIndex == 0;
			calrinixPreviewPlayer1.PrintClock = chbPrintClock.Checked;
			calrinixPreviewPlayer1.PrintCursor = chbPrintCursor.Checked;

			if (Visible)
				calrinixPreviewPlayer1.Play();
			else
				calrinixPreviewPlayer1.Stop();
		}

		private void PanelInfoClick(object sender, EventArgs e)
		{
			// An expired trial opens the licence dialog and then reloads the keys. Every other
			// state shows the upgrade message. Both paths refresh the panel afterward.
			var version = Shifrofchik.GetCurrentApplicationVersionState();
			if (version == ApplicationVersionState.TrialVersionAndExpired)
			{				
				var license = new LicenseForm();
				license.ShowDialog();
				LocalSettings.ObnoviKluchi();
			}
			else
			{
	
					LicenseForm.MessageForUpgrateToPremiumVersion();
			}

			RefreshInfo();
		}

		/// <summary>
		/// Levels 2 to 4 have names. Every other value, including 1, gives LOW.
		/// </summary>
		private static string GetLevelString(int intLevel)
		{
			switch (intLevel)
			{ 
				case 2: return "MIDDLE";
				case 3: return "HIGH";
				case 4: return "HIGHEST";
				default: return "LOW";
			}
		}

		private static string GetQualityString(int intLevel, bool isSkype)
		{
			// Level 1 maps to preset index 0, so the 1 to 4 track bar range selects one of the
			// first four presets.
			var task = isSkype ?
						VideoPresets.SkypePresets[intLevel - 1] :
						VideoPresets.ScreenPresets[intLevel - 1];

			
			// Screen presets keep the "Full screen, " prefix. Skype presets replace it with the
			// resolution, and a resolution missing from the switch adds no size. For example, a
			// Skype preset with V640x480 and Fps 5 gives "Video resolution 640x480, 5 frames per
			// second".
			string result = "Full screen, ";
			if (isSkype)
			{ 
				result = "Video resolution ";
				switch (task.Resolutions)
				{
					case VideoResolutions.V480x360 : result += "480x360, "; break;
					case VideoResolutions.V640x480 : result += "640x480, "; break;
					case VideoResolutions.V800x600 : result += "800x600, "; break;
					case VideoResolutions.V1024x768 : result += "1024x768, "; break;
				}
			}

			return string.Format("{0}{1} frames per second", result, task.Fps);
		}

		
	}
}
