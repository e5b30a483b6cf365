/*
 * A settings panel that shows one LocalSettings object in check boxes, text boxes and a radio
 * pair, and writes each edit straight back into that object. Assigning Settings runs InitState,
 * which takes a snapshot of the stored values into the _first fields and loads them into the
 * controls. After that, the control handlers copy values into _settings as the user edits, and
 * IsChanged compares _settings with the snapshot. The folder boxes are stored on Validating or
 * after a folder dialog, and each box then shows what the setter kept. The temp-folder radio pair
 * stores either the default value or a chosen folder, which is created on disk if it is missing.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using SkypeRecorder.Core;
using System.IO;

namespace SkypeRecorder.UI
{
    /// <summary>
    /// Represent options with properties of application 
    /// </summary>
    public class OptionsGeneral : UserControl, IUiSettingsPart
    {
        /// <summary>
        /// This is the object the handlers edit in place. It is null until Settings is assigned,
        /// and while it is null IsChanged reports false.
        /// </summary>
        private LocalSettings _settings;
       #region for Borrowing
        /// <summary>
        /// These are the values taken by InitState and used as the baseline for IsChanged.
        /// </summary>
        private  bool _firstChbStartAutomatically;
        private  bool _firstChbShowTooltips;
        private  bool _firstChbCheckUpdate;
        private  bool _firstchbRecordingSkypeAutomatically;
        private  bool _firstChbVideoRecordingSkypeAutomatically;
        private  bool _firstchbSendStartMessageForSkypeCall;
        private  string  _firstTxtStartMessageForSkypeCall;
        private  string _firstMp3Folder;
        private  string _firstMp4Folder;
        private string _firstTempFolderForMediaFiles;
        #endregion

        /// <summary>
        /// Flag for external action staying
        /// </summary>
        private bool _isRecordingVideoChanging;

        public OptionsGeneral()
        {
            // InitializeComponent sets the designer's Checked values before it attaches any
            // handler, so building the controls raises none of the handlers and never touches the
            // null _settings.
            InitializeComponent();
            // This replaces the designer's literal "%Temp%\CalrinixTemp" with a real path. For
            // example, with TEMP set to C:\Temp it shows C:\Temp\CalrinixTemp. If TEMP is unset or
            // empty, the box is left empty.
            txtTemporarySpecialFolder.Text = !string.IsNullOrEmpty(Environment.GetEnvironmentVariable("TEMP"))
                                                 ? Path.Combine(Environment.GetEnvironmentVariable("TEMP"), "CalrinixTemp")
                                                 : string.Empty;
        }

        #region IUiSettingsPart Members

        /// <summary>
        /// Shows if any changes have been made by the user since the 
        /// UserControl was instantiated
        /// </summary>
        public bool IsChanged
        {
            get
            {
                // With no settings attached there is no snapshot to compare against, so nothing
                // counts as changed.
                if (_settings == null)
                    return false;

                // This compares the snapshot with the settings object, not with the controls. The
                // handlers write every edit straight into _settings, so it always holds the
                // current choices.
                return
                    _firstChbStartAutomatically != _settings.Autostart ||
                    _firstChbShowTooltips != _settings.ShowTooltips ||
                    _firstChbCheckUpdate != _settings.CheckForUpgrade ||
                    _firstchbRecordingSkypeAutomatically !=_settings.RecordingSkypeAutomatically ||
                    _firstChbVideoRecordingSkypeAutomatically != _settings.RecordingVideo ||
                    _firstchbSendStartMessageForSkypeCall!=_settings.SendStartMessageForSkypeCall ||
                    _firstTxtStartMessageForSkypeCall!=_settings.StartMessageForSkypeCall||
                    _firstMp3Folder != _settings.Mp3Folder ||
                    _firstMp4Folder != _settings.Mp4Folder || 
                    _firstTempFolderForMediaFiles != _settings.TempFolderForMediaFiles;
            }
            set
            {
                // This reads the getter above. Setting true changes nothing. Setting false while
                // changed keeps the current values and makes them the new baseline; it does not
                // undo them.
                if (IsChanged == value)
                    return;

                // InitState also rewrites every control from _settings. The change events this
                // raises write the same values back, so the new snapshot and the settings agree.
                if (!value) InitState();
            }
        }
        #endregion

        /// <summary>
        /// Gets or sets settings. if the value is the same as before - nothing happens.
        /// </summary>
        /// <value>The settings.</value>
        public LocalSettings Settings
        {
            get { return _settings; }
            set
            {
                // Assigning the same instance again keeps the existing baseline.
                if (_settings == value)
                    return;

                _settings = value;
                // If null is assigned, InitState returns at once, so the controls and the old
                // snapshot stay as they were.
                InitState();
            }
        }

        /// <summary>
        /// Inits the state of the panel.
        /// </summary>
        private void InitState()
        {
            // Without this check, every access to _settings below would throw.
            if (_settings == null)
                return;
            
            // Each value is stored in the snapshot and shown in its control. A CheckedChanged this
            // raises writes the same value back into _settings.
            chbStartAutomatically.Checked = _firstChbStartAutomatically = _settings.Autostart;
            chbShowTooltips.Checked = _firstChbShowTooltips = _settings.ShowTooltips;
            chbCheckUpdate.Checked = _firstChbCheckUpdate = _settings.CheckForUpgrade;
            chbRecordingSkypeAutomatically.Checked = _firstchbRecordingSkypeAutomatically = _settings.RecordingSkypeAutomatically;
            // If this turns the box from unchecked to checked on a free or expired copy, its
            // handler shows the upgrade message during loading.
            chbVideoRecordingSkypeAutomatically.Checked = _firstChbVideoRecordingSkypeAutomatically = _settings.RecordingVideo;
            chbSendStartMessageForSkypeCall.Checked =_firstchbSendStartMessageForSkypeCall = _settings.SendStartMessageForSkypeCall;
            txtStartMessageForSkypeCall.Text = _firstTxtStartMessageForSkypeCall = _settings.StartMessageForSkypeCall;
            txtMp3Folder.Text = _firstMp3Folder=_settings.Mp3Folder;
            txtMp4Folder.Text = _firstMp4Folder=_settings.Mp4Folder;
            // When the stored folder is the default, the text box keeps the path set in the
            // constructor, ready in case the user picks a special folder.
            _firstTempFolderForMediaFiles = _settings.TempFolderForMediaFiles;
            if (_settings.TempFolderForMediaFiles != LocalSettings.TempFolderForMediaFilesDefault)
            {
                txtTemporarySpecialFolder.Text = _settings.TempFolderForMediaFiles;
            }
            // Checking the special radio runs its handler and GenerateTmpFolder. For example, with
            // a stored folder of D:\Tmp the box already reads D:\Tmp, so the guard there skips any
            // disk work and only enables the box and the button.
            rbtnTemporarySpecial.Checked = _settings.TempFolderForMediaFiles != LocalSettings.TempFolderForMediaFilesDefault;
            rbtnTemporaryDefault.Checked = !rbtnTemporarySpecial.Checked;
            // With no change event raised above, the dependent boxes still follow the settings.
            EnableAndDisableOptionsForSkypeCalls();
        }

   
        /// <summary>
        /// Like the other handlers, this needs Settings assigned first, because _settings is
        /// dereferenced without a check.
        /// </summary>
        private void ChbStartAutomaticallyCheckedChanged(object sender, EventArgs e)
        {
            _settings.Autostart= chbStartAutomatically.Checked;
        }

        private void ChbShowTooltipsCheckedChanged(object sender, EventArgs e)
        {
            _settings.ShowTooltips= chbShowTooltips.Checked;
        }

        private void ChbCheckUpdateCheckedChanged(object sender, EventArgs e)
        {
            _settings.CheckForUpgrade= chbCheckUpdate.Checked;
        }

        private void ChbRecordingSkypeAutomaticallyCheckedChanged(object sender, EventArgs e)
        {
            _settings.RecordingSkypeAutomatically = chbRecordingSkypeAutomatically.Checked;
            // Unchecking this only disables the dependent options. Their stored video and message
            // values stay as they are in _settings.
            EnableAndDisableOptionsForSkypeCalls();
        }


        private void ChbVideoRecordingSkypeAutomaticallyCheckedChanged(object sender, EventArgs e)
        {
            if (_isRecordingVideoChanging)
                return;

            // Setting the box's Checked below raises CheckedChanged again. This flag makes that
            // nested call return at once, so the handler never recurses.
            _isRecordingVideoChanging = true;
            // This test reads static LocalSettings members, not the _settings instance, so the
            // license state applies to every panel alike.
            if (!LocalSettings.IsPremiumVersion || LocalSettings.IsTrialExpired)
            {
                if (chbVideoRecordingSkypeAutomatically.Checked)
                {
                    // This only warns when a free or expired copy turns video on. It does not
                    // uncheck the box itself.
                    LicenseForm.MessageForUpgrateToPremiumVersion();
                }
            }
               // The box is then set from what the settings hold. If the setter keeps a different
               // value, the box follows it, and the guard absorbs the extra event.
               _settings.RecordingVideo = chbVideoRecordingSkypeAutomatically.Checked;
            chbVideoRecordingSkypeAutomatically.Checked = _settings.RecordingVideo;

            EnableAndDisableOptionsForSkypeCalls();
            // The flag is reset only here, at the end of the outer call, after the nested event
            // from setting Checked has returned.
            _isRecordingVideoChanging = false;
        }

        private void ChbSendStartMessageForSkypeCallCheckedChanged(object sender, EventArgs e)
        {
            _settings.SendStartMessageForSkypeCall = chbSendStartMessageForSkypeCall.Checked;
            // Checking or unchecking this box enables or disables the message text box at once.
            EnableAndDisableOptionsForSkypeCalls();
        }

        private void TxtStartMessageForSkypeCallTextChanged(object sender, EventArgs e)
        {
            // This runs on every keystroke, so IsChanged already sees text that is only partly
            // typed.
            _settings.StartMessageForSkypeCall = txtStartMessageForSkypeCall.Text;
        }

        /// <summary>
        /// Video and chat-message options only apply when automatic recording is on. The message
        /// text also needs its own box checked.
        /// </summary>
        private void EnableAndDisableOptionsForSkypeCalls()
        {
            // The method reads the check boxes rather than _settings. InitState has set those
            // boxes before it calls this method, so both sources agree.
            if (chbRecordingSkypeAutomatically.Checked)
            {
                chbVideoRecordingSkypeAutomatically.Enabled = true;
                chbSendStartMessageForSkypeCall.Enabled = true;
                txtStartMessageForSkypeCall.Enabled = chbSendStartMessageForSkypeCall.Checked;
            }
            else
            {
                chbVideoRecordingSkypeAutomatically.Enabled = false;
                chbSendStartMessageForSkypeCall.Enabled = false;
                txtStartMessageForSkypeCall.Enabled = false;
            }
        }

        private void BtnSelectMp3FolderClick(object sender, EventArgs e)
        {
            // The dialog opens at the path now in the box.
            var selectFolderDialog = new FolderBrowserDialog
                                         {
                                             Description = "Select folder for audio(Mp3) files ",
                                             SelectedPath = txtMp3Folder.Text
                                         };
            // On Cancel, neither the box nor the settings change.
            if (selectFolderDialog.ShowDialog()==DialogResult.OK)
            {
                txtMp3Folder.Text = selectFolderDialog.SelectedPath;
                // This stores the picked folder at once instead of waiting for the box to lose
                // focus.
                ValidateMp3SavingFolder();
            }
        }

        /// <summary>
        /// Validating runs when focus leaves the box. e.Cancel is never set, so focus always moves
        /// on.
        /// </summary>
        private void TxtMp3FolderValidating(object sender, CancelEventArgs e)
        {
            ValidateMp3SavingFolder();
        }

        private void ValidateMp3SavingFolder()
        {
            // The text box takes back the stored value, so it shows whatever the setter kept, not
            // what was typed.
            _settings.Mp3Folder = txtMp3Folder.Text;
            // The box is rewritten only when the stored value differs. For example, typed abc with
            // C:\Rec stored sets the box to C:\Rec.
            if (_settings.Mp3Folder != txtMp3Folder.Text)
            {
                txtMp3Folder.Text = _settings.Mp3Folder;
            }
        }

        private void BtnSelectMp4FolderClick(object sender, EventArgs e)
        {
            var selectFolderDialog = new FolderBrowserDialog
                                         {
                                             Description = "Select folder for video(Mp4) files ",
                                             SelectedPath = txtMp4Folder.Text
                                         };
            if (selectFolderDialog.ShowDialog() == DialogResult.OK)
            {
                txtMp4Folder.Text = selectFolderDialog.SelectedPath;
                ValidateMp4SavingFolder();
            }
        }

        private void TxtMp4FolderValidating(object sender, CancelEventArgs e)
        {
            ValidateMp4SavingFolder();
        }

        /// <summary>
        /// This follows the same store-then-resync steps as ValidateMp3SavingFolder, for Mp4Folder.
        /// </summary>
        private void ValidateMp4SavingFolder()
        {
            _settings.Mp4Folder = txtMp4Folder.Text;
            if (_settings.Mp4Folder != txtMp4Folder.Text)
            {
                txtMp4Folder.Text = _settings.Mp4Folder;
            }
        }

        private void RbtnTemporaryDefaultCheckedChanged(object sender, EventArgs e)
        {
            // Switching radio buttons raises CheckedChanged on both. Only the one becoming checked
            // acts, so GenerateTmpFolder runs once.
            if (!rbtnTemporaryDefault.Checked)
                return;

            GenerateTmpFolder();
        }

        /// <summary>
        /// Like the default handler, this acts only for the button that becomes checked.
        /// </summary>
        private void RbtnTemporarySpecialCheckedChanged(object sender, EventArgs e)
        {
            if (!rbtnTemporarySpecial.Checked)
                return;
            GenerateTmpFolder();
        }

        /// <summary>
        /// This handler is wired to the box, which is enabled only while the special radio is
        /// checked. GenerateTmpFolder checks the radio state again anyway.
        /// </summary>
        private void TxtTemporarySpecialFolderValidating(object sender, CancelEventArgs e)
        {
            GenerateTmpFolder();
        }

        private void BtnSelectTemporaryFolderClick(object sender, EventArgs e)
        {
            var startDir = string.Empty;
            // Directory.Exists returns false for an empty or malformed path instead of throwing,
            // so any box text is safe to test here.
            if (Directory.Exists(txtTemporarySpecialFolder.Text))
            {
                // FullName turns a relative path into a full one for the dialog. A folder that
                // does not exist opens the dialog with no start path.
                startDir = (new DirectoryInfo(txtTemporarySpecialFolder.Text)).FullName;
            }
            var selectFolderDialog = new FolderBrowserDialog
            {
                Description = "Select folder for temporary files ",
                SelectedPath = startDir
            };
            if (selectFolderDialog.ShowDialog() == DialogResult.OK)
            {
                txtTemporarySpecialFolder.Text = selectFolderDialog.SelectedPath;
                GenerateTmpFolder();
            }
        }

        /// <summary>
        /// Both radio handlers, the box's Validating handler and the browse button all end here, so
        /// the temp-folder setting is written in one place.
        /// </summary>
        private void GenerateTmpFolder()
        {
            // The path box and browse button are usable only while "Use folder" is selected.
            txtTemporarySpecialFolder.Enabled = btnSelectTemporaryFolder.Enabled = rbtnTemporarySpecial.Checked;
            // The default branch writes the default value every time, even when it is already
            // stored.
            if (rbtnTemporaryDefault.Checked)
            {
                _settings.TempFolderForMediaFiles = LocalSettings.TempFolderForMediaFilesDefault;
            }
            else
            {
                // This skips the work when the text already matches the stored folder, so
                // validating again does nothing.
                if (rbtnTemporarySpecial.Checked && txtTemporarySpecialFolder.Text != _settings.TempFolderForMediaFiles)
                {
                    try
                    {
                        // A folder that does not exist yet is created, so a typed new path is
                        // accepted.
                        if (!Directory.Exists(txtTemporarySpecialFolder.Text))
                        {
                            // CreateDirectory also creates any missing parent folders in the path.
                            Directory.CreateDirectory(txtTemporarySpecialFolder.Text);
                        }
                        // The folder is stored only after it exists, or after an attempt to create
                        // it did not throw.
                        _settings.TempFolderForMediaFiles = txtTemporarySpecialFolder.Text;
                    }
                    catch (Exception ex)
                    {
                        // If the path is invalid or cannot be created, the error is shown, the
                        // settings keep the previous folder, and the text goes back to it.
                        MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        // For example, with D:\Tmp stored and a path on a missing drive typed, the
                        // error is shown and the box reads D:\Tmp again. If the stored value was
                        // the default, the box now shows that default value instead.
                        txtTemporarySpecialFolder.Text = _settings.TempFolderForMediaFiles;
                    }
                }
            }
        }


        #region Windows form template code

        private IContainer components;

        /// <summary>
        /// The designer's container is disposed only on an explicit Dispose. The base call then
        /// disposes the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The groups are added to Controls in reverse. With Dock Top, groupBox1 sits at the top
        /// and groupBox2 and groupBox3 follow, while groupBox4 fills the rest. Their heights of 97,
        /// 140 and 114 place them at y 0, 97, 237 and 351.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsGeneral));
            groupBox1 = new System.Windows.Forms.GroupBox();
            chbCheckUpdate = new System.Windows.Forms.CheckBox();
            chbShowTooltips = new System.Windows.Forms.CheckBox();
            chbStartAutomatically = new System.Windows.Forms.CheckBox();
            groupBox2 = new System.Windows.Forms.GroupBox();
            panel2 = new System.Windows.Forms.Panel();
            txtStartMessageForSkypeCall = new System.Windows.Forms.RichTextBox();
            chbSendStartMessageForSkypeCall = new System.Windows.Forms.CheckBox();
            chbVideoRecordingSkypeAutomatically = new System.Windows.Forms.CheckBox();
            chbRecordingSkypeAutomatically = new System.Windows.Forms.CheckBox();
            groupBox3 = new System.Windows.Forms.GroupBox();
            btnSelectMp4Folder = new System.Windows.Forms.Button();
            txtMp4Folder = new System.Windows.Forms.TextBox();
            label2 = new System.Windows.Forms.Label();
            btnSelectMp3Folder = new System.Windows.Forms.Button();
            txtMp3Folder = new System.Windows.Forms.TextBox();
            label1 = new System.Windows.Forms.Label();
            panel1 = new System.Windows.Forms.Panel();
            label4 = new System.Windows.Forms.Label();
            btnSelectTemporaryFolder = new System.Windows.Forms.Button();
            txtTemporarySpecialFolder = new System.Windows.Forms.TextBox();
            rbtnTemporarySpecial = new System.Windows.Forms.RadioButton();
            rbtnTemporaryDefault = new System.Windows.Forms.RadioButton();
            label3 = new System.Windows.Forms.Label();
            groupBox4 = new System.Windows.Forms.GroupBox();
            groupBox1.SuspendLayout();
            groupBox2.SuspendLayout();
            panel2.SuspendLayout();
            groupBox3.SuspendLayout();
            panel1.SuspendLayout();
            groupBox4.SuspendLayout();
            SuspendLayout();
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(chbCheckUpdate);
            groupBox1.Controls.Add(chbShowTooltips);
            groupBox1.Controls.Add(chbStartAutomatically);
            groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            groupBox1.Location = new System.Drawing.Point(0, 0);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(553, 97);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "Common properties";
            // 
            // chbCheckUpdate
            // 
            chbCheckUpdate.AutoSize = true;
            chbCheckUpdate.Checked = true;
            chbCheckUpdate.CheckState = System.Windows.Forms.CheckState.Checked;
            chbCheckUpdate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            chbCheckUpdate.Location = new System.Drawing.Point(15, 68);
            chbCheckUpdate.Name = "chbCheckUpdate";
            chbCheckUpdate.Size = new System.Drawing.Size(288, 17);
            chbCheckUpdate.TabIndex = 2;
            chbCheckUpdate.Text = "Automatically check for updates to Calrinix Call Recorder";
            chbCheckUpdate.UseVisualStyleBackColor = true;
            chbCheckUpdate.CheckedChanged += ChbCheckUpdateCheckedChanged;
            // 
            // chbShowTooltips
            // 
            chbShowTooltips.AutoSize = true;
            chbShowTooltips.Checked = true;
            chbShowTooltips.CheckState = System.Windows.Forms.CheckState.Checked;
            chbShowTooltips.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            chbShowTooltips.Location = new System.Drawing.Point(15, 45);
            chbShowTooltips.Name = "chbShowTooltips";
            chbShowTooltips.Size = new System.Drawing.Size(279, 17);
            chbShowTooltips.TabIndex = 1;
            chbShowTooltips.Text = "Show tooltips in notification area when recording starts";
            chbShowTooltips.UseVisualStyleBackColor = true;
            chbShowTooltips.CheckedChanged += ChbShowTooltipsCheckedChanged;
            // 
            // chbStartAutomatically
            // 
            chbStartAutomatically.AutoSize = true;
            chbStartAutomatically.Checked = true;
            chbStartAutomatically.CheckState = System.Windows.Forms.CheckState.Checked;
            chbStartAutomatically.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            chbStartAutomatically.Location = new System.Drawing.Point(15, 22);
            chbStartAutomatically.Name = "chbStartAutomatically";
            chbStartAutomatically.Size = new System.Drawing.Size(340, 17);
            chbStartAutomatically.TabIndex = 0;
            chbStartAutomatically.Text = "Calrinix Call Recorder starts automatically when I log on to Windows";
            chbStartAutomatically.UseVisualStyleBackColor = true;
            chbStartAutomatically.CheckedChanged += ChbStartAutomaticallyCheckedChanged;
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(panel2);
            groupBox2.Controls.Add(chbSendStartMessageForSkypeCall);
            groupBox2.Controls.Add(chbVideoRecordingSkypeAutomatically);
            groupBox2.Controls.Add(chbRecordingSkypeAutomatically);
            groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            groupBox2.Location = new System.Drawing.Point(0, 97);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(553, 140);
            groupBox2.TabIndex = 1;
            groupBox2.TabStop = false;
            groupBox2.Text = "For Skype call";
            // 
            // panel2
            // 
            panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            panel2.Controls.Add(txtStartMessageForSkypeCall);
            panel2.Location = new System.Drawing.Point(36, 88);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(505, 43);
            panel2.TabIndex = 20;
            // 
            // txtStartMessageForSkypeCall
            // 
            txtStartMessageForSkypeCall.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtStartMessageForSkypeCall.Dock = System.Windows.Forms.DockStyle.Fill;
            txtStartMessageForSkypeCall.Location = new System.Drawing.Point(0, 0);
            txtStartMessageForSkypeCall.Name = "txtStartMessageForSkypeCall";
            txtStartMessageForSkypeCall.Size = new System.Drawing.Size(503, 41);
            txtStartMessageForSkypeCall.TabIndex = 0;
            txtStartMessageForSkypeCall.Text = "";
            txtStartMessageForSkypeCall.TextChanged += TxtStartMessageForSkypeCallTextChanged;
            // 
            // chbSendStartMessageForSkypeCall
            // 
            chbSendStartMessageForSkypeCall.AutoSize = true;
            chbSendStartMessageForSkypeCall.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            chbSendStartMessageForSkypeCall.Location = new System.Drawing.Point(15, 65);
            chbSendStartMessageForSkypeCall.Name = "chbSendStartMessageForSkypeCall";
            chbSendStartMessageForSkypeCall.Size = new System.Drawing.Size(299, 17);
            chbSendStartMessageForSkypeCall.TabIndex = 2;
            chbSendStartMessageForSkypeCall.Text = "Automatically send a chat message when Skype Call starts";
            chbSendStartMessageForSkypeCall.UseVisualStyleBackColor = true;
            chbSendStartMessageForSkypeCall.CheckedChanged += ChbSendStartMessageForSkypeCallCheckedChanged;
            // 
            // chbVideoRecordingSkypeAutomatically
            // 
            chbVideoRecordingSkypeAutomatically.AutoSize = true;
            chbVideoRecordingSkypeAutomatically.Checked = true;
            chbVideoRecordingSkypeAutomatically.CheckState = System.Windows.Forms.CheckState.Checked;
            chbVideoRecordingSkypeAutomatically.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            chbVideoRecordingSkypeAutomatically.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            chbVideoRecordingSkypeAutomatically.Location = new System.Drawing.Point(15, 42);
            chbVideoRecordingSkypeAutomatically.Name = "chbVideoRecordingSkypeAutomatically";
            chbVideoRecordingSkypeAutomatically.Size = new System.Drawing.Size(461, 17);
            chbVideoRecordingSkypeAutomatically.TabIndex = 1;
            chbVideoRecordingSkypeAutomatically.Text = "Start video recording when Skype call is beginning (for Premium version only)";
            chbVideoRecordingSkypeAutomatically.UseVisualStyleBackColor = true;
            chbVideoRecordingSkypeAutomatically.CheckedChanged += ChbVideoRecordingSkypeAutomaticallyCheckedChanged;
            // 
            // chbRecordingSkypeAutomatically
            // 
            chbRecordingSkypeAutomatically.AutoSize = true;
            chbRecordingSkypeAutomatically.Checked = true;
            chbRecordingSkypeAutomatically.CheckState = System.Windows.Forms.CheckState.Checked;
            chbRecordingSkypeAutomatically.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            chbRecordingSkypeAutomatically.Location = new System.Drawing.Point(15, 19);
            chbRecordingSkypeAutomatically.Name = "chbRecordingSkypeAutomatically";
            chbRecordingSkypeAutomatically.Size = new System.Drawing.Size(305, 17);
            chbRecordingSkypeAutomatically.TabIndex = 0;
            chbRecordingSkypeAutomatically.Text = "Recording starts automatically when Skype Call is beginning";
            chbRecordingSkypeAutomatically.UseVisualStyleBackColor = true;
            chbRecordingSkypeAutomatically.CheckedChanged += ChbRecordingSkypeAutomaticallyCheckedChanged;
            // 
            // groupBox3
            // 
            groupBox3.Controls.Add(btnSelectMp4Folder);
            groupBox3.Controls.Add(txtMp4Folder);
            groupBox3.Controls.Add(label2);
            groupBox3.Controls.Add(btnSelectMp3Folder);
            groupBox3.Controls.Add(txtMp3Folder);
            groupBox3.Controls.Add(label1);
            groupBox3.Dock = System.Windows.Forms.DockStyle.Top;
            groupBox3.Location = new System.Drawing.Point(0, 237);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new System.Drawing.Size(553, 114);
            groupBox3.TabIndex = 2;
            groupBox3.TabStop = false;
            groupBox3.Text = "Folders for media files";
            // 
            // btnSelectMp4Folder
            // 
            btnSelectMp4Folder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnSelectMp4Folder.Image = global::SkypeRecorder.Properties.Resources.openhs;
            btnSelectMp4Folder.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnSelectMp4Folder.Location = new System.Drawing.Point(449, 83);
            btnSelectMp4Folder.Name = "btnSelectMp4Folder";
            btnSelectMp4Folder.Size = new System.Drawing.Size(92, 23);
            btnSelectMp4Folder.TabIndex = 5;
            btnSelectMp4Folder.Text = "Select folder";
            btnSelectMp4Folder.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            btnSelectMp4Folder.UseVisualStyleBackColor = true;
            btnSelectMp4Folder.Click += BtnSelectMp4FolderClick;
            // 
            // txtMp4Folder
            // 
            txtMp4Folder.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            txtMp4Folder.Location = new System.Drawing.Point(37, 85);
            txtMp4Folder.Name = "txtMp4Folder";
            txtMp4Folder.Size = new System.Drawing.Size(406, 20);
            txtMp4Folder.TabIndex = 4;
            txtMp4Folder.Validating += TxtMp4FolderValidating;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(12, 67);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(122, 13);
            label2.TabIndex = 3;
            label2.Text = "Save video files in folder";
            // 
            // btnSelectMp3Folder
            // 
            btnSelectMp3Folder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnSelectMp3Folder.Image = global::SkypeRecorder.Properties.Resources.openhs;
            btnSelectMp3Folder.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnSelectMp3Folder.Location = new System.Drawing.Point(449, 37);
            btnSelectMp3Folder.Name = "btnSelectMp3Folder";
            btnSelectMp3Folder.Size = new System.Drawing.Size(92, 23);
            btnSelectMp3Folder.TabIndex = 2;
            btnSelectMp3Folder.Text = "Select folder";
            btnSelectMp3Folder.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            btnSelectMp3Folder.UseVisualStyleBackColor = true;
            btnSelectMp3Folder.Click += BtnSelectMp3FolderClick;
            // 
            // txtMp3Folder
            // 
            txtMp3Folder.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            txtMp3Folder.Location = new System.Drawing.Point(36, 39);
            txtMp3Folder.Name = "txtMp3Folder";
            txtMp3Folder.Size = new System.Drawing.Size(407, 20);
            txtMp3Folder.TabIndex = 1;
            txtMp3Folder.Validating += TxtMp3FolderValidating;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(12, 21);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(122, 13);
            label1.TabIndex = 0;
            label1.Text = "Save audio files in folder";
            // 
            // panel1
            // 
            panel1.Controls.Add(label4);
            panel1.Controls.Add(btnSelectTemporaryFolder);
            panel1.Controls.Add(txtTemporarySpecialFolder);
            panel1.Controls.Add(rbtnTemporarySpecial);
            panel1.Controls.Add(rbtnTemporaryDefault);
            panel1.Controls.Add(label3);
            panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            panel1.Location = new System.Drawing.Point(3, 16);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(547, 132);
            panel1.TabIndex = 6;
            // 
            // label4
            // 
            label4.Location = new System.Drawing.Point(9, 0);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(535, 42);
            label4.TabIndex = 5;
            label4.Text = resources.GetString("label4.Text");
            // 
            // btnSelectTemporaryFolder
            // 
            btnSelectTemporaryFolder.Enabled = false;
            btnSelectTemporaryFolder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnSelectTemporaryFolder.Image = global::SkypeRecorder.Properties.Resources.openhs;
            btnSelectTemporaryFolder.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnSelectTemporaryFolder.Location = new System.Drawing.Point(443, 101);
            btnSelectTemporaryFolder.Name = "btnSelectTemporaryFolder";
            btnSelectTemporaryFolder.Size = new System.Drawing.Size(92, 23);
            btnSelectTemporaryFolder.TabIndex = 4;
            btnSelectTemporaryFolder.Text = "Select folder";
            btnSelectTemporaryFolder.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            btnSelectTemporaryFolder.UseVisualStyleBackColor = true;
            btnSelectTemporaryFolder.Click += BtnSelectTemporaryFolderClick;
            // 
            // txtTemporarySpecialFolder
            // 
            txtTemporarySpecialFolder.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            txtTemporarySpecialFolder.Enabled = false;
            txtTemporarySpecialFolder.Location = new System.Drawing.Point(31, 103);
            txtTemporarySpecialFolder.Name = "txtTemporarySpecialFolder";
            txtTemporarySpecialFolder.Size = new System.Drawing.Size(406, 20);
            txtTemporarySpecialFolder.TabIndex = 3;
            txtTemporarySpecialFolder.Text = "%Temp%\\CalrinixTemp";
            txtTemporarySpecialFolder.Validating += TxtTemporarySpecialFolderValidating;
            // 
            // rbtnTemporarySpecial
            // 
            rbtnTemporarySpecial.AutoSize = true;
            rbtnTemporarySpecial.Location = new System.Drawing.Point(34, 79);
            rbtnTemporarySpecial.Name = "rbtnTemporarySpecial";
            rbtnTemporarySpecial.Size = new System.Drawing.Size(73, 17);
            rbtnTemporarySpecial.TabIndex = 2;
            rbtnTemporarySpecial.Text = "Use folder";
            rbtnTemporarySpecial.UseVisualStyleBackColor = true;
            rbtnTemporarySpecial.CheckedChanged += RbtnTemporarySpecialCheckedChanged;
            // 
            // rbtnTemporaryDefault
            // 
            rbtnTemporaryDefault.AutoSize = true;
            rbtnTemporaryDefault.Checked = true;
            rbtnTemporaryDefault.Location = new System.Drawing.Point(34, 58);
            rbtnTemporaryDefault.Name = "rbtnTemporaryDefault";
            rbtnTemporaryDefault.Size = new System.Drawing.Size(179, 17);
            rbtnTemporaryDefault.TabIndex = 1;
            rbtnTemporaryDefault.TabStop = true;
            rbtnTemporaryDefault.Text = "Use default (folder in user profile)";
            rbtnTemporaryDefault.UseVisualStyleBackColor = true;
            rbtnTemporaryDefault.CheckedChanged += RbtnTemporaryDefaultCheckedChanged;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(6, 42);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(121, 13);
            label3.TabIndex = 0;
            label3.Text = "Folder for temporary files";
            // 
            // groupBox4
            // 
            groupBox4.Controls.Add(panel1);
            groupBox4.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBox4.Location = new System.Drawing.Point(0, 351);
            groupBox4.Name = "groupBox4";
            groupBox4.Size = new System.Drawing.Size(553, 151);
            groupBox4.TabIndex = 3;
            groupBox4.TabStop = false;
            groupBox4.Text = "Temporary folder";
            // 
            // OptionsGeneral
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(groupBox4);
            Controls.Add(groupBox3);
            Controls.Add(groupBox2);
            Controls.Add(groupBox1);
            Name = "OptionsGeneral";
            Size = new System.Drawing.Size(553, 502);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            panel2.ResumeLayout(false);
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            groupBox4.ResumeLayout(false);
            ResumeLayout(false);
        }

       

        private GroupBox groupBox1;
        private CheckBox chbCheckUpdate;
        private CheckBox chbShowTooltips;
        private CheckBox chbStartAutomatically;
        private GroupBox groupBox2;
        private CheckBox chbVideoRecordingSkypeAutomatically;
        private CheckBox chbRecordingSkypeAutomatically;
        private GroupBox groupBox3;
        private Panel panel1;
        private Button btnSelectTemporaryFolder;
        /// <summary>
        /// This box and the browse button start disabled, matching the designer's default radio.
        /// GenerateTmpFolder enables them only while the special radio is checked.
        /// </summary>
        private TextBox txtTemporarySpecialFolder;
        private RadioButton rbtnTemporarySpecial;
        private RadioButton rbtnTemporaryDefault;
        private Label label3;
        private Button btnSelectMp4Folder;
        private TextBox txtMp4Folder;
        private Label label2;
        private Button btnSelectMp3Folder;
        private TextBox txtMp3Folder;
        private Label label1;
        private Panel panel2;
        private RichTextBox txtStartMessageForSkypeCall;
        private CheckBox chbSendStartMessageForSkypeCall;
        private Label label4;
        private GroupBox groupBox4;
        #endregion
    }
}
