/*
 * Edits, on the options page, whether the microphone and the speakers are also saved as MP3 files
 * of their own. The check box writes into the shared LocalSettings on each change; IsChanged
 * compares that value with the one loaded. Once set to false after Apply, the value is copied to
 * the encoder's static switch and becomes the new baseline.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SkypeRecorder.Core;
using SkypeRecorder.Core.Encoding;

namespace SkypeRecorder.UI
{
    /// <summary>
    /// Options page "Sound Processing": how the recording's sound is written.
    /// </summary>
    public class OptionsSoundProcessing : UserControl, IUiSettingsPart
    {
        private readonly CheckBox chbSplitMp3Channels;
        private LocalSettings _settings;
        /// <summary>
        /// The value as loaded or last accepted; IsChanged compares against it.
        /// </summary>
        private bool _firstSplitMp3Channels;

        public OptionsSoundProcessing()
        {
            var group = new GroupBox { Text = "Sound Processing", Location = new Point(3, 3), Size = new Size(550, 80), Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            chbSplitMp3Channels = new CheckBox
            {
                Location = new Point(12, 24), Size = new Size(520, 40), Name = "chbSplitMp3Channels",
                Text = "Also save the microphone and the speakers to MP3 files of their own"
            };
            chbSplitMp3Channels.CheckedChanged += ChbSplitMp3ChannelsCheckedChanged;
            group.Controls.Add(chbSplitMp3Channels);
            Controls.Add(group);
        }

        public LocalSettings Settings
        {
            get { return _settings; }
            // Reloads only when a different settings object is assigned.
            set { if (_settings != value) { _settings = value; InitState(); } }
        }

        public bool IsChanged
        {
            get { return _settings != null && _firstSplitMp3Channels != _settings.SplitMp3Channels; }
            set
            {
                // Only a false value with a pending change goes on; setting true, or false with
                // nothing changed, does nothing.
                if (value || !IsChanged) return;
                // Options' Apply has saved the change: the next recording follows it.
                RealTimeMp3Encoder.SplitMp3Channels = _settings.SplitMp3Channels;
                InitState();
            }
        }

        private void InitState()
        {
            if (_settings == null) return;
            // Setting Checked raises CheckedChanged, which writes the same value back into the
            // settings.
            chbSplitMp3Channels.Checked = _firstSplitMp3Channels = _settings.SplitMp3Channels;
        }

        private void ChbSplitMp3ChannelsCheckedChanged(object sender, EventArgs e)
        {
            if (_settings != null) _settings.SplitMp3Channels = chbSplitMp3Channels.Checked;
        }
    }
}
