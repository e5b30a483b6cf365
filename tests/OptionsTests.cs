/*
 * Drives the options window through its controls as a user would, then applies or closes it and
 * checks what reached LocalSettings and the recording classes. Options exposes the window's
 * private Apply by reflection, and Find walks the control tree to reach a page or control by type
 * and, if given, by a predicate.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SkypeRecorder;
using SkypeRecorder.Core;
using SkypeRecorder.Core.Encoding;
using SkypeRecorder.Core.Models;
using SkypeRecorder.Core.Recording;
using SkypeRecorder.UI;
using Xunit;

namespace CallRecorder.Tests
{
    public class OptionsTests
    {
        public OptionsTests() => TestFolders.Use();

        /// <summary>The options window as the program builds it.</summary>
        private sealed class Options : OptionsForm2
        {
            /// <summary>
            /// GetMethod returns null, and Invoke then fails, if Apply is no longer a non-public
            /// instance method of OptionsForm2.
            /// </summary>
            public void Apply() => typeof(OptionsForm2).GetMethod("Apply", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this, null);
        }

        /// <summary>
        /// Searches depth first: each child is tested before its own children and the first match
        /// in that order wins; null means nothing below parent matched.
        /// </summary>
        private static T Find<T>(Control parent, Func<T, bool> match = null) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                if (child is T found && (match == null || match(found))) return found;
                var inner = Find(child, match);
                if (inner != null) return inner;
            }
            return null;
        }

        [Fact]
        public void ApplyReachesTheProgramsSettingsAndClosingWithoutItDropsTheChange()
        {
            bool before = LocalSettings.Default.SplitMp3Channels;
            // The encoder's static copy starts equal to the stored setting, so the later assertion
            // shows that Apply changed it.
            RealTimeMp3Encoder.SplitMp3Channels = before;
            using (var options = new Options())
            {
                var page = Find<OptionsSoundProcessing>(options);
                var box = Find<CheckBox>(page, c => c.Name == "chbSplitMp3Channels");
                box.Checked = !before;
                Assert.True(page.IsChanged);

                options.Apply();

                Assert.False(page.IsChanged);
                Assert.Equal(!before, LocalSettings.Default.SplitMp3Channels);
                // The next recording follows the applied choice.
                Assert.Equal(!before, RealTimeMp3Encoder.SplitMp3Channels);
                // This change is never applied and is dropped when the window is disposed: the
                // setting and a newly built window both keep the applied value.
                box.Checked = before;
            }
            Assert.Equal(!before, LocalSettings.Default.SplitMp3Channels);
            using (var options = new Options())
                Assert.Equal(!before, Find<CheckBox>(options, c => c.Name == "chbSplitMp3Channels").Checked);
        }

        [Fact]
        public void AudioDevicesChosenWhereNoneWasStoredReachTheSettings()
        {
            using (var options = new Options())
            {
                var page = Find<OptionsAudio>(options);
                // With no stored devices and no pending change, only the timer tick below can
                // raise IsChanged.
                page.Settings.SpeakerDeviceId = page.Settings.MicDeviceId = null;
                page.IsChanged = false;
                var devices = Find<AudioDevicesOptions2>(page);
                // The first device in each list is chosen, and First throws if a list is empty.
                devices.SpeakerDeviceId = AudioDevicesManager.GetRecordingDeviceList(RecordingDeviceType.Speakers).First().Key;
                devices.MicDeviceId = AudioDevicesManager.GetRecordingDeviceList(RecordingDeviceType.Microphone).First().Key;
                // TimerTick is the page's private handler, called directly with a null sender; it
                // copies the chosen devices into the settings and marks the page changed.
                typeof(OptionsAudio).GetMethod("TimerTick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, new object[] { null, EventArgs.Empty });

                Assert.True(page.IsChanged);
                Assert.Equal(devices.SpeakerDeviceId, page.Settings.SpeakerDeviceId);
                Assert.Equal(devices.MicDeviceId, page.Settings.MicDeviceId);
            }
        }

        [Fact]
        public void RecordingRulePageSetsTheDefaultActions()
        {
            using (var options = new Options())
            {
                var page = Find<OptionsRecordingRule>(options);
                // The combo boxes on the page's first child are taken in control order, the first
                // for incoming calls and the second for outgoing ones; their item order has to
                // match the enum values used as indexes.
                var combos = page.Controls[0].Controls.OfType<ComboBox>().ToArray();
                combos[0].SelectedIndex = (int)RuleForRecording.AskMe;
                combos[1].SelectedIndex = (int)RuleForRecording.DoNothing;
                Assert.True(page.IsChanged);

                options.Apply();
            }
            // The actions are checked after the window is disposed, so the applied values outlast
            // it.
            Assert.Equal(RuleForRecording.AskMe, LocalSettings.Default.ActionForIncomingCall);
            Assert.Equal(RuleForRecording.DoNothing, LocalSettings.Default.ActionForOutgoingCall);
        }

        [Fact]
        public void DiskSpaceControlCountsTheMediaFilesOfItsFolders()
        {
            string folder = Path.Combine(TestFolders.Root, "media-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(folder, "sub"));
            File.WriteAllBytes(Path.Combine(folder, "a.mp3"), new byte[100]);
            File.WriteAllBytes(Path.Combine(folder, "sub", "b.MP3"), new byte[50]);
            File.WriteAllBytes(Path.Combine(folder, "notes.txt"), new byte[70]);
            File.WriteAllBytes(Path.Combine(folder, "c.mp4"), new byte[30]);
            // Worked case: a.mp3 (100 bytes) and sub/b.MP3 (50 bytes) give two audio files of 150
            // bytes, counting a subfolder and an upper-case extension; notes.txt is ignored, and
            // c.mp4 (30 bytes) is the one video, even though both kinds share the folder.
            var control = new DiskSpaceControl { FolderForAudio = folder, FolderForVideo = folder, FolderForTemporaryFiles = LocalSettings.TempFolderForMediaFilesDefault };

            control.Refresh();

            Assert.Equal(2, control.CountAudioFiles);
            Assert.Equal(150, control.SizeOfAudio);
            Assert.Equal(1, control.CountVideoFiles);
            Assert.Equal(30, control.SizeOfVideo);
            Assert.True(control.FreeSpaceForTemporaryFiles > 0);
        }
    }
}
