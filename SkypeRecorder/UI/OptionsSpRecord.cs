/*
 * Binds a token text box and an auto-upload check box to the SpRecord fields of a shared
 * LocalSettings object. Assigning Settings loads both values into the controls and snapshots them.
 * Each edit is then written straight back into the settings, and IsChanged compares the live
 * settings with that snapshot.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SkypeRecorder.Core;

namespace SkypeRecorder.UI
{
    /// <summary>
    /// Options page "SpRecord": the cloud account that recordings are uploaded to, and whether
    /// each new recording is uploaded by itself.
    /// </summary>
    public class OptionsSpRecord : UserControl, IUiSettingsPart
    {
        private readonly TextBox txtUserToken;
        private readonly CheckBox chbAutoUpload;
        private LocalSettings _settings;
        /// <summary>
        /// This field and _firstAutoUpload hold the values InitState last loaded. IsChanged needs
        /// them because edits overwrite the settings at once.
        /// </summary>
        private string _firstUserToken;
        private bool _firstAutoUpload;

        public OptionsSpRecord()
        {
            // The anchor lets the group stretch with the control's width.
            var group = new GroupBox { Text = "SpRecord", Location = new Point(3, 3), Size = new Size(550, 110), Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            group.Controls.Add(new Label { Location = new Point(12, 24), Size = new Size(520, 20), Text = "Token of your SpRecord account:" });
            txtUserToken = new TextBox { Location = new Point(12, 46), Size = new Size(520, 20), Name = "txtUserToken" };
            chbAutoUpload = new CheckBox { Location = new Point(12, 76), Size = new Size(520, 22), Text = "Upload each new recording automatically", Name = "chbAutoUpload" };
            // Edits are stored trimmed, and only once Settings has been assigned. Before that,
            // typing changes only the text box.
            txtUserToken.TextChanged += (s, e) => { if (_settings != null) _settings.SpRecordUserToken = txtUserToken.Text.Trim(); };
            chbAutoUpload.CheckedChanged += (s, e) => { if (_settings != null) _settings.SpRecordAutoUpload = chbAutoUpload.Checked; };
            group.Controls.Add(txtUserToken);
            group.Controls.Add(chbAutoUpload);
            Controls.Add(group);
        }

        public LocalSettings Settings
        {
            get { return _settings; }
            // Assigning the instance already held does nothing, so the controls and the snapshot
            // are left as they are.
            set { if (_settings != value) { _settings = value; InitState(); } }
        }

        public bool IsChanged
        {
            get { return _settings != null && (_firstUserToken != _settings.SpRecordUserToken || _firstAutoUpload != _settings.SpRecordAutoUpload); }
            // Setting false reloads the controls and takes a new snapshot of the current settings,
            // so IsChanged then reads false. Setting true has no effect.
            set { if (IsChanged != value) { if (!value) InitState(); } }
        }

        private void InitState()
        {
            if (_settings == null) return;
            // Assigning the controls fires their handlers, which write the values back into
            // _settings because _settings is already set.
            txtUserToken.Text = _firstUserToken = _settings.SpRecordUserToken;
            chbAutoUpload.Checked = _firstAutoUpload = _settings.SpRecordAutoUpload;
        }
    }
}
