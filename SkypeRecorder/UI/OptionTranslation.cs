/*
 * Edits the transcription service's API key on the options page, writing each edit straight into
 * the shared LocalSettings. Assigning Settings loads the key and keeps it as a baseline; IsChanged
 * compares that baseline with the settings' current key. Setting IsChanged to false after a save
 * makes the current key the new baseline.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SkypeRecorder.Core;

namespace SkypeRecorder.UI
{
    /// <summary>
    /// Options page "Transcription Service": the account key of the transcription service.
    /// </summary>
    public class OptionTranslation : UserControl, IUiSettingsPart
    {
        private readonly TextBox txtScribieKey;
        private LocalSettings _settings;
        /// <summary>
        /// The key as it was when loaded or last accepted; IsChanged compares against it.
        /// </summary>
        private string _firstScribieKey;

        public OptionTranslation()
        {
            var group = new GroupBox { Text = "Transcription Service", Location = new Point(3, 3), Size = new Size(550, 90), Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            group.Controls.Add(new Label { Location = new Point(12, 24), Size = new Size(520, 20), Text = "API key of your transcription service account:" });
            txtScribieKey = new TextBox { Location = new Point(12, 50), Size = new Size(520, 20), Name = "txtScribieKey" };
            txtScribieKey.TextChanged += TxtScribieKeyTextChanged;
            group.Controls.Add(txtScribieKey);
            Controls.Add(group);
        }

        public LocalSettings Settings
        {
            get { return _settings; }
            // Reloads the page only for a different settings object.
            set { if (_settings != value) { _settings = value; InitState(); } }
        }

        public bool IsChanged
        {
            get { return _settings != null && _firstScribieKey != _settings.ScribieKey; }
            // Only false has an effect, and only while there is a change; setting true is ignored.
            set { if (IsChanged != value) { if (!value) InitState(); } }
        }

        private void InitState()
        {
            if (_settings == null) return;
            // Setting Text raises TextChanged, which writes the trimmed text back into the
            // settings.
            txtScribieKey.Text = _firstScribieKey = _settings.ScribieKey;
        }

        private void TxtScribieKeyTextChanged(object sender, EventArgs e)
        {
            // Spaces around a pasted key are dropped before it is stored.
            if (_settings != null) _settings.ScribieKey = txtScribieKey.Text.Trim();
        }
    }
}
