/*
 * Covers how LocalSettings parses parameter text, saving and reloading, the licence state when the
 * stored key is not accepted, a corrupt user settings file and the quality text of presets.
 */
using System.Configuration;
using System.IO;
using SkypeRecorder.Core;
using SkypeRecorder.Core.Encoding;
using Xunit;

namespace CallRecorder.Tests
{
    public class SettingsAndLicenceTests
    {
        public SettingsAndLicenceTests() => TestFolders.Use();

        [Fact]
        public void ParametersFileGivesUpperCaseKeysAndSkipsOtherLines()
        {
            // Worked case: keys are upper-cased, so ACTION=1 later overrides action=2; the blank
            // line and the line without an equals sign are skipped; the value is split at the
            // first equals sign and trimmed, keeping "/tmp/a=b"; three keys remain.
            var parameters = LocalSettings.GetParamDicFromString("action=2\r\n\r\n# no value\nFolderForAudio = /tmp/a=b \nPLAYBEEPTONE=true\nACTION=1");

            Assert.Equal(3, parameters.Count);
            Assert.Equal("1", parameters["ACTION"]);
            Assert.Equal("/tmp/a=b", parameters["FOLDERFORAUDIO"]);
            Assert.Equal("true", parameters["PLAYBEEPTONE"]);
        }

        [Fact]
        public void SavedSettingsReadBackWithTheirDefaults()
        {
            LocalSettings.Default.DelayForRequestDialog = 17;
            LocalSettings.Default.Save();
            // Reload rereads the saved file, so the value comes from disk, and settings that were
            // never set read back as their defaults.
            LocalSettings.Default.Reload();

            Assert.Equal(17, LocalSettings.Default.DelayForRequestDialog);
            Assert.Equal("{date-time}_SkypeCall_{MySkypeName}_{ParticipantSkypeName}", LocalSettings.Default.DefaultTemplateForFilesName);
            Assert.True(LocalSettings.Default.ShowTooltips);
        }

        [Fact]
        public void WithoutAnAcceptedLicenceTheProgramIsFreeAndKeysAreRefused()
        {
            LocalSettings.Default.LicenseName = "Someone";
            LocalSettings.Default.LicenseKey = "AAAA-BBBB-CCCC";
            Shifrofchik.SinchronisirovatKluchi();
            LocalSettings.ObnoviKluchi();

            Assert.Equal(ApplicationVersionState.Free, Shifrofchik.GetCurrentApplicationVersionState());
            Assert.True(LocalSettings.IsFreewareVersion);
            Assert.False(LocalSettings.IsPremiumVersion);

            // Activating with the same name and key returns false, and after ZakrutTrial the state
            // is still free rather than trial.
            Assert.False(Shifrofchik.Activate("Someone", "AAAA-BBBB-CCCC"));
            Shifrofchik.ZakrutTrial();
            LocalSettings.ObnoviKluchi();
            Assert.True(LocalSettings.IsFreewareVersion);
            Assert.False(LocalSettings.IsTrialVersion);
        }

        [Fact]
        public void ACorruptSettingsFileHoldsNoKeyAndReachesTheStartsSettingsReset()
        {
            LocalSettings.Default.LicenseKey = "AAAA-BBBB-CCCC";
            LocalSettings.Default.Save();
            // The saved user.config is found under the test root and its text is kept, so the
            // finally block can restore it for later tests.
            string file = Directory.GetFiles(TestFolders.Root, "user.config", SearchOption.AllDirectories)[0];
            string saved = File.ReadAllText(file);
            try
            {
                // Truncated XML makes the file unreadable when Reload runs.
                File.WriteAllText(file, "<configuration><userSettings><broken");
                LocalSettings.Default.Reload();

                // Program.Main judges the licence first, then its guarded settings load resets the file.
                Shifrofchik.SinchronisirovatKluchi();
                Assert.Equal(ApplicationVersionState.Free, Shifrofchik.GetCurrentApplicationVersionState());
                Assert.Throws<ConfigurationErrorsException>(() => LocalSettings.Default.CallUpgrade);
            }
            finally
            {
                File.WriteAllText(file, saved);
                LocalSettings.Default.Reload();
            }
        }

        [Fact]
        public void QualityStringsFollowThePresets()
        {
            Assert.Equal("Video resolution 640x480, 10 frames per second", LocalSettings.GetQualityString(2, true));
            Assert.Equal("Full screen, 25 frames per second", LocalSettings.GetQualityString(7, false));
        }
    }
}
