/*
 * Binds an options page to a LocalSettings object: assigning Settings runs InitState, which fills
 * the text boxes, records the loaded values as a baseline and points the disk-space helper at the
 * chosen folders. Validating handlers and folder dialogs write each edit straight into the shared
 * settings object, then refresh the labels that show file counts, used space and free space.
 * IsChanged compares the stored baseline with the current settings, so callers can tell whether
 * the page altered anything. The temporary-folder radio buttons, text box and browse button all
 * route through GenerateTmpFolder, which decides what path is stored.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

using SkypeRecorder.Core;
using SkypeRecorder.Core.Models;

namespace SkypeRecorder.UI
{
    public partial class OptionsFilesAndFolders : UserControl, IUiSettingsPart
    {
        /// <summary>
        /// Shared with the caller; edits are written into it at once rather than on an explicit
        /// save.
        /// </summary>
        private LocalSettings _settings;
        private readonly FileSizeFormatProvider _fsProvider = new FileSizeFormatProvider();
        /// <summary>
        /// These four fields hold the values loaded by InitState and are the baseline IsChanged
        /// compares against.
        /// </summary>
        private string _firstMp3Folder;
        private string _firstMp4Folder;
        private string _firstTempFolderForMediaFiles;
        private string _firstDefaultTemplateForFilesName;

        public OptionsFilesAndFolders()
        {
            InitializeComponent();
        }

        public bool IsChanged
        {
            get
            {
                // With no settings bound, nothing can have changed, and the getter must not touch
                // the null object.
                if (_settings == null)
                    return false;

                // The folder values are compared with the settings object, but the template is
                // compared with the text box's current text.
                return _firstMp3Folder != _settings.Mp3Folder
                       || _firstMp4Folder != _settings.Mp4Folder
                       || _firstDefaultTemplateForFilesName != txtDefaultTemplateForFilesName.Text
                       || _firstTempFolderForMediaFiles != _settings.TempFolderForMediaFiles;
            }
            set
            {
                // Setting false while changed calls InitState, which takes the current settings as
                // the new baseline, so IsChanged then reads false; setting true has no effect.
                if (IsChanged == value) return;

                if (value == false)
                    InitState();
            }
        }

        public LocalSettings Settings
        {
            get { return _settings; }
            set
            {
                // Reassigning the same reference skips reloading; any other value runs InitState,
                // which reads its members, so it must not be null.
                if (_settings == value) return;

                _settings = value;
                InitState();
            }
        }

        private void InitState()
        {
            string tmp;
            txtMp3Folder.Text = tmp = diskSpaceControl1.FolderForAudio = _firstMp3Folder = _settings.Mp3Folder;
            txtMp4Folder.Text = tmp = diskSpaceControl1.FolderForVideo = _firstMp4Folder = _settings.Mp4Folder;
            _firstTempFolderForMediaFiles = _settings.TempFolderForMediaFiles;
            txtDefaultTemplateForFilesName.Text = _firstDefaultTemplateForFilesName = _settings.DefaultTemplateForFilesName;

            // A custom stored path is shown as is; for the default value the box is prefilled from
            // the user's Temp variable, and if that is unset the box keeps its existing text.
            if (_settings.TempFolderForMediaFiles != LocalSettings.TempFolderForMediaFilesDefault)
            {
                txtTemporarySpecialFolder.Text = _settings.TempFolderForMediaFiles;
            }
            else
            {
                string userTmp = Environment.GetEnvironmentVariable("Temp", EnvironmentVariableTarget.User);
                if (!string.IsNullOrEmpty(userTmp))
                    txtTemporarySpecialFolder.Text = Path.Combine(userTmp, "CalrinixTemp");
            }

            // The text box is filled first because setting Checked raises CheckedChanged, whose
            // handlers call GenerateTmpFolder, which reads the text box.
            rbtnTemporarySpecial.Checked = _settings.TempFolderForMediaFiles != LocalSettings.TempFolderForMediaFilesDefault;
            rbtnTemporaryDefault.Checked = !rbtnTemporarySpecial.Checked;
            diskSpaceControl1.FolderForTemporaryFiles = _settings.TempFolderForMediaFiles;
            RefreshDiskSpaceInfo();
        }

        private void TxtMp3FolderValidating(object sender, CancelEventArgs e)
        {
            ValidateMp3SavingFolder();
        }

        private void ValidateMp3SavingFolder()
        {
            // Assigning and reading back lets the settings setter alter the value; if the stored
            // string differs, the box is updated to match it.
            _settings.Mp3Folder = txtMp3Folder.Text;
            if (_settings.Mp3Folder != txtMp3Folder.Text)
                txtMp3Folder.Text = _settings.Mp3Folder;

            // The disk-space helper is pointed at the stored value, not the raw text, so the
            // counts describe the folder actually saved.
            diskSpaceControl1.FolderForAudio = _settings.Mp3Folder;
            RefreshDiskSpaceInfo();
        }

        private void BtnSelectMp3FolderClick(object sender, EventArgs e)
        {
            FolderBrowserDialog fb = new FolderBrowserDialog
                {
                    Description = "Select folder for audio(Mp3) files ",
                    SelectedPath = txtMp3Folder.Text
                };
            // A cancelled dialog leaves both the box and the settings unchanged.
            if (fb.ShowDialog() == DialogResult.OK)
            {
                txtMp3Folder.Text = fb.SelectedPath;
                ValidateMp3SavingFolder();
            }
        }

        private void TxtMp4FolderValidating(object sender, CancelEventArgs e)
        {
            ValidateMp4SavingFolder();
        }

        private void ValidateMp4SavingFolder()
        {
            _settings.Mp4Folder = txtMp4Folder.Text;
            if (_settings.Mp4Folder != txtMp4Folder.Text)
                txtMp4Folder.Text = _settings.Mp4Folder;

            diskSpaceControl1.FolderForVideo = _settings.Mp4Folder;
            RefreshDiskSpaceInfo();
        }

        private void BtnSelectMp4FolderClick(object sender, EventArgs e)
        {
            FolderBrowserDialog fb = new FolderBrowserDialog
            {
                Description = "Select folder for video(Mp4) files ",
                SelectedPath = txtMp4Folder.Text
            };
            if (fb.ShowDialog() == DialogResult.OK)
            {
                txtMp4Folder.Text = fb.SelectedPath;
                ValidateMp4SavingFolder();
            }
        }

        private void RbtnTemporaryDefaultCheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires on both the button losing and the button gaining the check;
            // only the gaining one acts, so GenerateTmpFolder runs once per switch.
            if (rbtnTemporaryDefault.Checked == false)
                return;

            GenerateTmpFolder();
        }

        private void RbtnTemporarySpecialCheckedChanged(object sender, EventArgs e)
        {
            if (rbtnTemporarySpecial.Checked == false)
                return;

            GenerateTmpFolder();
        }

        private void TxtTemporarySpecialFolderValidating(object sender, CancelEventArgs e)
        {
            GenerateTmpFolder();
        }

        private void BtnSelectTemporaryFolderClick(object sender, EventArgs e)
        {
            string tmp = string.Empty;
            // Only an existing folder is preselected, given as its full path; otherwise the dialog
            // opens with an empty selection.
            if (Directory.Exists(txtTemporarySpecialFolder.Text))
                tmp = new DirectoryInfo(txtTemporarySpecialFolder.Text).FullName;

            FolderBrowserDialog fb = new FolderBrowserDialog
            {
                Description = "Select folder for temporary files ",
                SelectedPath = tmp
            };
            if (fb.ShowDialog() == DialogResult.OK)
            {
                txtTemporarySpecialFolder.Text = fb.SelectedPath;
                GenerateTmpFolder();
            }
        }

        private void GenerateTmpFolder()
        {
            // The path box and browse button are usable only while the custom option is selected.
            txtTemporarySpecialFolder.Enabled = btnSelectTemporaryFolder.Enabled = rbtnTemporarySpecial.Checked;
            if (rbtnTemporaryDefault.Checked)
            {
                _settings.TempFolderForMediaFiles = LocalSettings.TempFolderForMediaFilesDefault;
            }
            else if (rbtnTemporarySpecial.Checked && txtTemporarySpecialFolder.Text != _settings.TempFolderForMediaFiles)
            {
                try
                {
                    if (!Directory.Exists(txtTemporarySpecialFolder.Text))
                    {
                        // A missing folder is created before the path is stored, so a stored
                        // custom path names a folder that existed at that point.
                        Directory.CreateDirectory(txtTemporarySpecialFolder.Text);
                    }
                    _settings.TempFolderForMediaFiles = txtTemporarySpecialFolder.Text;
                    txtTemporarySpecialFolder.Text = _settings.TempFolderForMediaFiles;
                }
                catch (Exception exc)
                {
                    MessageBox.Show(exc.Message, @"Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // If creating the folder throws, the error is shown and the box reverts to the
                    // last stored path, leaving settings unchanged.
                    txtTemporarySpecialFolder.Text = _settings.TempFolderForMediaFiles;
                }
            }

            // The labels are recalculated only when the helper's temporary folder actually
            // changes.
            if (diskSpaceControl1.FolderForTemporaryFiles != _settings.TempFolderForMediaFiles)
            {
                diskSpaceControl1.FolderForTemporaryFiles = _settings.TempFolderForMediaFiles;
                RefreshDiskSpaceInfo();
            }
        }

        private void RefreshDiskSpaceInfo()
        {
            // The helper is refreshed first so the counts and sizes read below reflect its current
            // folders.
            diskSpaceControl1.Refresh();

            // Each label is cleared when its folder is empty or does not exist; sizes are
            // formatted through the "fs" format of the size provider.
            lbAudioInfo.Text = !string.IsNullOrEmpty(diskSpaceControl1.FolderForAudio) && Directory.Exists(diskSpaceControl1.FolderForAudio)
                                   ? string.Format("Number of mp3 files: {0:N0}, used space: {1}.",
                                                   diskSpaceControl1.CountAudioFiles,
                                                   string.Format(_fsProvider, "{0:fs}", diskSpaceControl1.SizeOfAudio))
                                   : string.Empty;
            lbVideoInfo.Text = !string.IsNullOrEmpty(diskSpaceControl1.FolderForVideo) && Directory.Exists(diskSpaceControl1.FolderForVideo)
                                   ? string.Format("Number of video files: {0:N0}, used space: {1}.",
                                                   diskSpaceControl1.CountVideoFiles,
                                                   string.Format(_fsProvider, "{0:fs}", diskSpaceControl1.SizeOfVideo))
                                   : string.Empty;
            // The drive is the path's first character uppercased, so a path such as c:\Rec gives
            // "Drive for temporary files: C:\.".
            lbTemporaryInfo.Text = !string.IsNullOrEmpty(diskSpaceControl1.FolderForTemporaryFiles) && Directory.Exists(diskSpaceControl1.FolderForTemporaryFiles)
                                   ? string.Format("Drive for temporary files: {0}:\\. Free space: {1}.",
                                                    diskSpaceControl1.FolderForTemporaryFiles.Substring(0,
                                                                                              1).ToUpper(CultureInfo.InvariantCulture),
                                                   string.Format(_fsProvider, "{0:fs}", diskSpaceControl1.FreeSpaceForTemporaryFiles))
                                   : string.Empty;
        }

        private void LinkLbLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Shared by all three link labels; it copies the clicked label's own text, the
            // placeholder token, to the clipboard.
            Clipboard.SetText(((LinkLabel)sender).Text);
        }

        private void TxtDefaultTemplateForFilesNameValidating(object sender, CancelEventArgs e)
        {
            // Leading and trailing spaces are removed before the template is stored; the box keeps
            // the untrimmed text.
            _settings.DefaultTemplateForFilesName = txtDefaultTemplateForFilesName.Text.Trim();
        }

        private void BtnSetDefaultTemplateClick(object sender, EventArgs e)
        {
            // Only Yes applies the default; No and Cancel leave the template untouched.
            if (MessageBox.Show(@"Do you want to set default template for name of files?", @"Set default template", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // The text box and settings are set together, so no Validating pass is needed to
                // store the default.
                txtDefaultTemplateForFilesName.Text = _settings.DefaultTemplateForFilesName = "{date-time}_SkypeCall_{MySkypeName}_{ParticipantSkypeName}";
            }
        }
    }
}
