namespace SkypeRecorder.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SkypeRecorder.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static System.Drawing.Bitmap _077_addfile
        {
            get
            {
                object obj = ResourceManager.GetObject("_077_addfile", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap _1382_cogs
        {
            get
            {
                object obj = ResourceManager.GetObject("_1382_cogs", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Icon annotate_error
        {
            get
            {
                object obj = ResourceManager.GetObject("annotate_error", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static System.Drawing.Bitmap Annotate_info
        {
            get
            {
                object obj = ResourceManager.GetObject("Annotate_info", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Audio16x16
        {
            get
            {
                object obj = ResourceManager.GetObject("Audio16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Icon Away
        {
            get
            {
                object obj = ResourceManager.GetObject("Away", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static System.Drawing.Icon AwayPause
        {
            get
            {
                object obj = ResourceManager.GetObject("AwayPause", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static System.Drawing.Icon AwayRecording
        {
            get
            {
                object obj = ResourceManager.GetObject("AwayRecording", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static System.Drawing.Bitmap bar01Off
        {
            get
            {
                object obj = ResourceManager.GetObject("bar01Off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap bar01On
        {
            get
            {
                object obj = ResourceManager.GetObject("bar01On", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap bar02Off
        {
            get
            {
                object obj = ResourceManager.GetObject("bar02Off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap bar02On
        {
            get
            {
                object obj = ResourceManager.GetObject("bar02On", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap bar03Off
        {
            get
            {
                object obj = ResourceManager.GetObject("bar03Off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap bar03On
        {
            get
            {
                object obj = ResourceManager.GetObject("bar03On", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap call_audio_start_GreenStart_16x16
        {
            get
            {
                object obj = ResourceManager.GetObject("call_audio_start_GreenStart_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap camera1
        {
            get
            {
                object obj = ResourceManager.GetObject("camera1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Close1
        {
            get
            {
                object obj = ResourceManager.GetObject("Close1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Close2
        {
            get
            {
                object obj = ResourceManager.GetObject("Close2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ClosePict
        {
            get
            {
                object obj = ResourceManager.GetObject("ClosePict", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap delete
        {
            get
            {
                object obj = ResourceManager.GetObject("delete", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Discord_16x16
        {
            get
            {
                object obj = ResourceManager.GetObject("Discord_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EditInformationHS
        {
            get
            {
                object obj = ResourceManager.GetObject("EditInformationHS", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static string EndUserLicenseAgreement
        {
            get
            {
                return ResourceManager.GetString("EndUserLicenseAgreement", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap ErrorIcon
        {
            get
            {
                object obj = ResourceManager.GetObject("ErrorIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap exit
        {
            get
            {
                object obj = ResourceManager.GetObject("exit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap export
        {
            get
            {
                object obj = ResourceManager.GetObject("export", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ForAbout
        {
            get
            {
                object obj = ResourceManager.GetObject("ForAbout", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap import
        {
            get
            {
                object obj = ResourceManager.GetObject("import", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Info32x32
        {
            get
            {
                object obj = ResourceManager.GetObject("Info32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap mic
        {
            get
            {
                object obj = ResourceManager.GetObject("mic", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap microphone
        {
            get
            {
                object obj = ResourceManager.GetObject("microphone", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static string MmExceptionMessage
        {
            get
            {
                return ResourceManager.GetString("MmExceptionMessage", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap movetofolderhs
        {
            get
            {
                object obj = ResourceManager.GetObject("movetofolderhs", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Movie16x16
        {
            get
            {
                object obj = ResourceManager.GetObject("Movie16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap MsTeams_16x16
        {
            get
            {
                object obj = ResourceManager.GetObject("MsTeams_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Music_Note_Double
        {
            get
            {
                object obj = ResourceManager.GetObject("Music_Note_Double", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Icon Offline
        {
            get
            {
                object obj = ResourceManager.GetObject("Offline", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static System.Drawing.Icon OfflinePause
        {
            get
            {
                object obj = ResourceManager.GetObject("OfflinePause", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static System.Drawing.Icon OfflineRecording
        {
            get
            {
                object obj = ResourceManager.GetObject("OfflineRecording", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static System.Drawing.Icon Online
        {
            get
            {
                object obj = ResourceManager.GetObject("Online", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static System.Drawing.Icon OnlinePause
        {
            get
            {
                object obj = ResourceManager.GetObject("OnlinePause", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static System.Drawing.Icon OnlineRecording
        {
            get
            {
                object obj = ResourceManager.GetObject("OnlineRecording", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static string Oops
        {
            get
            {
                return ResourceManager.GetString("Oops", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap openhs
        {
            get
            {
                object obj = ResourceManager.GetObject("openhs", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap OpenPopUp
        {
            get
            {
                object obj = ResourceManager.GetObject("OpenPopUp", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Pause
        {
            get
            {
                object obj = ResourceManager.GetObject("Pause", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap PauseHS
        {
            get
            {
                object obj = ResourceManager.GetObject("PauseHS", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap pauserecorderhs
        {
            get
            {
                object obj = ResourceManager.GetObject("pauserecorderhs", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Play
        {
            get
            {
                object obj = ResourceManager.GetObject("Play", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap playhs
        {
            get
            {
                object obj = ResourceManager.GetObject("playhs", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap PlayVideo1
        {
            get
            {
                object obj = ResourceManager.GetObject("PlayVideo1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap PlayVideo2
        {
            get
            {
                object obj = ResourceManager.GetObject("PlayVideo2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap PluggedIntoSkypeStacked
        {
            get
            {
                object obj = ResourceManager.GetObject("PluggedIntoSkypeStacked", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap PresenceAway_24x24_s1
        {
            get
            {
                object obj = ResourceManager.GetObject("PresenceAway_24x24_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap PresenceOffline_24x24_s1
        {
            get
            {
                object obj = ResourceManager.GetObject("PresenceOffline_24x24_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap PresenceOnline_24x24_s1
        {
            get
            {
                object obj = ResourceManager.GetObject("PresenceOnline_24x24_s1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Rainbow_16x16
        {
            get
            {
                object obj = ResourceManager.GetObject("Rainbow_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Icon Record_Normal
        {
            get
            {
                object obj = ResourceManager.GetObject("Record_Normal", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static System.Drawing.Bitmap Recorder
        {
            get
            {
                object obj = ResourceManager.GetObject("Recorder", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap recordhs
        {
            get
            {
                object obj = ResourceManager.GetObject("recordhs", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Refresh_16x16
        {
            get
            {
                object obj = ResourceManager.GetObject("Refresh_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Reset
        {
            get
            {
                object obj = ResourceManager.GetObject("Reset", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ShowRulelinesHS
        {
            get
            {
                object obj = ResourceManager.GetObject("ShowRulelinesHS", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Skype4B_16x16
        {
            get
            {
                object obj = ResourceManager.GetObject("Skype4B_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap skype8
        {
            get
            {
                object obj = ResourceManager.GetObject("skype8", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Icon SkypeRecorder
        {
            get
            {
                object obj = ResourceManager.GetObject("SkypeRecorder", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static System.Drawing.Bitmap SkypeRecorder1
        {
            get
            {
                object obj = ResourceManager.GetObject("SkypeRecorder1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Speaker
        {
            get
            {
                object obj = ResourceManager.GetObject("Speaker", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Stop
        {
            get
            {
                object obj = ResourceManager.GetObject("Stop", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap StopHS
        {
            get
            {
                object obj = ResourceManager.GetObject("StopHS", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap SyncAudio
        {
            get
            {
                object obj = ResourceManager.GetObject("SyncAudio", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap tape
        {
            get
            {
                object obj = ResourceManager.GetObject("tape", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Telegram_16x16
        {
            get
            {
                object obj = ResourceManager.GetObject("Telegram_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap UploadToCloud
        {
            get
            {
                object obj = ResourceManager.GetObject("UploadToCloud", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Viber_16x16
        {
            get
            {
                object obj = ResourceManager.GetObject("Viber_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Video
        {
            get
            {
                object obj = ResourceManager.GetObject("Video", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap VideoDisabled
        {
            get
            {
                object obj = ResourceManager.GetObject("VideoDisabled", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static byte[] ViktorTsoi
        {
            get
            {
                object obj = ResourceManager.GetObject("ViktorTsoi", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static System.Drawing.Bitmap VolumeLevel
        {
            get
            {
                object obj = ResourceManager.GetObject("VolumeLevel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Warning32x32
        {
            get
            {
                object obj = ResourceManager.GetObject("Warning32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Whatsapp_16x16
        {
            get
            {
                object obj = ResourceManager.GetObject("Whatsapp_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap White
        {
            get
            {
                object obj = ResourceManager.GetObject("White", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap WizardSetupHeader
        {
            get
            {
                object obj = ResourceManager.GetObject("WizardSetupHeader", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap WizardSetupHeader_1Welcome
        {
            get
            {
                object obj = ResourceManager.GetObject("WizardSetupHeader_1Welcome", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap WizardSetupHeader_2SelectFolder
        {
            get
            {
                object obj = ResourceManager.GetObject("WizardSetupHeader_2SelectFolder", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap WizardSetupHeader_3ConfirmInstalation
        {
            get
            {
                object obj = ResourceManager.GetObject("WizardSetupHeader_3ConfirmInstalation", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap WizardSetupHeader_4instalation
        {
            get
            {
                object obj = ResourceManager.GetObject("WizardSetupHeader_4instalation", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap WizardSetupHeader_5InstalationComplete
        {
            get
            {
                object obj = ResourceManager.GetObject("WizardSetupHeader_5InstalationComplete", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap WizardSetupHeader_LicenseAgreement
        {
            get
            {
                object obj = ResourceManager.GetObject("WizardSetupHeader_LicenseAgreement", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Zoom_16x16
        {
            get
            {
                object obj = ResourceManager.GetObject("Zoom_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ZoomHS
        {
            get
            {
                object obj = ResourceManager.GetObject("ZoomHS", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
