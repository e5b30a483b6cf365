/*
 * Sets up the desktop application and runs it as a single instance: a named mutex decides whether
 * this process starts the program or only asks a running one to show itself. On first start after
 * an update, Main carries user settings forward, first copying the newest older user.config folder
 * it can find next to the current one, then calling Upgrade. It then applies overrides from a
 * shared "parameters" file and reads the command-line switches. Next it starts process monitoring
 * and the history store, and runs the dashboard form until it closes. After that it kills leftover
 * sox processes, saves state and releases the mutex. The two handlers at the end show an error
 * dialog whose result decides whether the process exits, restarts or goes on.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using System.Configuration;
using System.Globalization;
using System.Threading;
using System.Diagnostics;
using SkypeRecorder.Core.WinAPI;
using SkypeRecorder.Core.SkypeAPI;
using SkypeRecorder.Core.Recording;
using SkypeRecorder.Core.Data;
using System.Resources;
using SkypeRecorder.Core.Encoding;
using SkypeRecorder.Core;

namespace SkypeRecorder
{
    static class Program
    {
        /// <summary>
        /// The process asks for ownership of this named mutex when the class is first used, and
        /// Main then tests it. Only one process on the machine can hold it, which is what keeps a
        /// second copy from starting.
        /// </summary>
        private static readonly Mutex MainMutex = new Mutex(true, "{1094434C-EA3B-4B6F-828F-3D72213BD804}");
        
        #region DirectoryCopy
        
        /// <summary>
        /// Copies every file in sourceDirName into destDirName, creating the destination if needed,
        /// and descends into subfolders only when copySubDirs is true. It throws
        /// DirectoryNotFoundException when the source is missing, and IOException from CopyTo when
        /// a file of the same name already exists at the destination.
        /// </summary>
        public static void DirectoryCopy(string sourceDirName, string destDirName, bool copySubDirs)
        {
            // Get the subdirectories for the specified directory.
            DirectoryInfo dir = new DirectoryInfo(sourceDirName);

            if (!dir.Exists)
            {
                throw new DirectoryNotFoundException(
                    "Source directory does not exist or could not be found: "
                    + sourceDirName);
            }

            // The subfolder list is read before the destination is created and before any file is
            // copied.
            DirectoryInfo[] dirs = dir.GetDirectories();
            // If the destination directory doesn't exist, create it.
            if (!Directory.Exists(destDirName))
            {
                Directory.CreateDirectory(destDirName);
            }

            // Get the file contents of the directory to copy.
            FileInfo[] files = dir.GetFiles();
            foreach (FileInfo file in files)
            {
                // Create the path to the new copy of the file.
                string temppath = Path.Combine(destDirName, file.Name);
                // Passing false means an existing file is never overwritten; a clash throws and
                // stops the copy, leaving any files already copied in place.
                file.CopyTo(temppath, false);
            }

            // If copySubDirs is true, copy the subdirectories.
            if (copySubDirs)
            {
                // Each subfolder is copied under the same name inside the destination, with the
                // same flag, so the whole tree is copied when the flag is true.
                foreach (DirectoryInfo subdir in dirs)
                {
                    // Create the subdirectory.
                    string temppath = Path.Combine(destDirName, subdir.Name);
                    // Copy the subdirectories.
                    DirectoryCopy(subdir.FullName, temppath, copySubDirs);
                }
            }
        }
        
        #endregion

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            bool bolCreatedNew;
            try
            {
                // A zero timeout returns at once: true when this thread holds the mutex, false
                // when another process holds it.
                bolCreatedNew = MainMutex.WaitOne(TimeSpan.Zero, true);
            }
            catch
            {
                // Any failure while waiting, such as an abandoned mutex, is treated as if another
                // instance were running, so the else branch below runs.
                bolCreatedNew = false;
            }
            if (bolCreatedNew)
            {
                AppDomain domain = AppDomain.CurrentDomain;
                // CatchException routes exceptions on the UI thread to ApplicationThreadException
                // rather than ending the process. Exceptions on other threads still go to
                // CurrentDomainUnhandledException.
                Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
                domain.UnhandledException += CurrentDomainUnhandledException;
                Application.ThreadException += ApplicationThreadException;

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                // The working directory is moved to the executable's folder so that later relative
                // paths resolve there and not to the folder the program was started from. If no
                // folder can be found, Main returns without starting anything.
                string currentdir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                if(string.IsNullOrEmpty(currentdir) == true)
                {
                    return;
                }
                Directory.SetCurrentDirectory(currentdir);

                // Runs only after the working directory has been set, so any relative path it uses
                // resolves to the executable's folder.
                Shifrofchik.SinchronisirovatKluchi();

                string dirForParams = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Calrinix");
                // This is checked before the settings upgrade, because the upgrade below uses it
                // to decide whether to set the default recording rules.
                bool fileWithParametersExists = File.Exists(Path.Combine(dirForParams, "parameters"));

                bool fixEulaAccepting;
                bool bolSelectionChanged;
                DashboardForm mainForm;
                List<Process> dispForProcess;

                #region load and settings update

                try
                {
                    // CallUpgrade holds true in settings that have not yet been upgraded, so this
                    // block runs once. It then clears the flag and saves.
                    if (LocalSettings.Default.CallUpgrade)
                    {
                        bool fixLegacySettingsVersion = false;
                        try
                        {
                            // When no user.config exists yet, clearing the flag and saving may
                            // write one, so the next check can then pass and the search for older
                            // settings still runs.
                            if (File.Exists(LocalSettings.FilePath) == false)
                            {
                                LocalSettings.Default.CallUpgrade = false;
                                LocalSettings.Default.Save();
                            }
                            if (File.Exists(LocalSettings.FilePath) == true)
                            {
                                FileInfo curFileConfig = new FileInfo(LocalSettings.FilePath);
                                DirectoryInfo curDirWithConfigFiles = null;
                                // From the config file, Directory is the version folder and
                                // Parent.Parent is the folder that holds each application-identity
                                // folder; the search below runs only when all three levels exist.
                                if (curFileConfig.Directory != null && curFileConfig.Directory.Parent != null &&
                                    curFileConfig.Directory.Parent.Parent != null)
                                {
                                    curDirWithConfigFiles = curFileConfig.Directory.Parent.Parent;
                                }
                                if (curDirWithConfigFiles != null)
                                {
                                    DirectoryInfo lastModifiedDir = null;
                                    DateTime lastModified = DateTime.MinValue;
                                    foreach (string curdir in Directory.GetDirectories(curDirWithConfigFiles.FullName))
                                    {
                                        DirectoryInfo curdirInfo = new DirectoryInfo(curdir);
                                        // Only sibling folders whose names start with this fixed
                                        // prefix are searched, each down to its version subfolders
                                        // and the files directly inside them.
                                        if (curdirInfo.Name.StartsWith("ValtaVia."))
                                        {
                                            foreach (string additInfoDir in Directory.GetDirectories(curdirInfo.FullName))
                                            {
                                                foreach (string filename in Directory.GetFiles(additInfoDir))
                                                {
                                                    FileInfo fi = new FileInfo(filename);
                                                    // Picks the user.config with the latest write time,
                                                    // ignoring the current file. The name and path
                                                    // comparisons are case-insensitive.
                                                    if (fi.Name.ToLowerInvariant() == "user.config" &&
                                                        fi.FullName.ToLowerInvariant() != curFileConfig.FullName.ToLowerInvariant() &&
                                                        fi.LastWriteTime > lastModified)
                                                    {
                                                        lastModifiedDir = fi.Directory;
                                                        lastModified = fi.LastWriteTime;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // The chosen version folder is copied beside the current
                                    // version folder, files only and never over an existing
                                    // folder, so that an older settings file sits next to the
                                    // current one before Upgrade runs.
                                    if (lastModifiedDir != null && !Directory.Exists(Path.Combine(curFileConfig.Directory.Parent.FullName, lastModifiedDir.Name)))
                                    {
                                        DirectoryCopy(lastModifiedDir.FullName, Path.Combine(curFileConfig.Directory.Parent.FullName, lastModifiedDir.Name), false);
                                    }
                                    if (lastModifiedDir != null)
                                    {
                                        int startIndex = -1;
                                        int countOfDots = 0;
                                        int indexForFix = -1;
                                        while (true)
                                        {
                                            startIndex = lastModifiedDir.Name.IndexOf(".", startIndex + 1, lastModifiedDir.Name.Length - startIndex - 1, StringComparison.Ordinal);
                                            if (startIndex < 0)
                                            {
                                                break;
                                            }
                                            // Only prints each dot position to standard output; it
                                            // has no effect on the result.
                                            Console.Write("{0}, ", startIndex);
                                            countOfDots++;
                                            if (countOfDots == 3)
                                            {
                                                indexForFix = startIndex;
                                            }
                                        }

                                        if (indexForFix > -1)
                                        {
                                            fixLegacySettingsVersion = int.Parse(lastModifiedDir.Name.Substring(indexForFix - 1, 1)) % 2 != 0;
                                        }
                                    }
                                }
                            }
                        }
                        catch
                        {
                        }


                        // Runs even when the search above failed, because that search's errors are
                        // swallowed. Autostart is then switched on for every upgraded install.
                        LocalSettings.Default.Upgrade();
                        LocalSettings.Default.CallUpgrade = false;
                        LocalSettings.Default.Autostart = true;

                        LocalSettings.ObnoviKluchi();
                        // The recording rules are reset only when the version is not freeware and
                        // either is not premium or its trial has not expired. They are reset only
                        // when neither the parameters file nor the legacy-version flag applies.
                        if (LocalSettings.IsFreewareVersion == false &&
                            (LocalSettings.IsPremiumVersion == false || LocalSettings.IsTrialExpired == false))
                        {
                            if (fileWithParametersExists == false && fixLegacySettingsVersion == false)
                            {
                                LocalSettings.Default.ActionForIncomingCall = RuleForRecording.RecordEverything;
                                LocalSettings.Default.ActionForOutgoingCall = RuleForRecording.RecordEverything;
                            }
                        }
                        LocalSettings.Default.Save();
                    }
                }
                catch (ConfigurationErrorsException)
                {
                    // Corrupt settings delete the whole local Calrinix folder and exit, so the
                    // next start uses defaults. If the folder is missing, startup goes on.
                    string dirForFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Calrinix");
                    if (Directory.Exists(dirForFile) == true)
                    {
                        Directory.Delete(dirForFile, true);
                        MessageBox.Show("Settings file for Calrinix Call Recorder was corrupted." + Environment.NewLine +
                                        "Calrinix has generated new file with settings by default." + Environment.NewLine +
                                        "Please restart application and check your setting using Option form.",
                                        "Calrinix Call Recorder load configuration error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Environment.Exit(1);
                    }
                }
                
                #endregion

                // Starts on a thread-pool thread and is not waited for, so the rest of startup
                // goes on at the same time.
                new Action(LocalSettings.UpdateJsonSettings).BeginInvoke(null, null);

                #region Set params from parameters file

                // The file is applied only when it was written after the last time it was applied,
                // so an unchanged file is read once. A missing ParamsFileTime, at its minimum
                // value, lets any existing file through.
                if (fileWithParametersExists && File.GetLastWriteTime(Path.Combine(dirForParams, "parameters")) > LocalSettings.Default.ParamsFileTime)
                {
                    Dictionary<string, string> dicForParams =
                        LocalSettings.GetParamDicFromString(File.ReadAllText(Path.Combine(dirForParams, "parameters")));

                    if (dicForParams.ContainsKey("ACTION"))
                    {
                        string value = dicForParams["ACTION"];
                        try
                        {
                            // Any whole number from 0 up is cast straight to the rule enum and set
                            // for both incoming and outgoing calls. Negative or non-numeric values
                            // leave both rules as they were.
                            int actionType = Convert.ToInt32(value);
                            if (actionType > -1)
                            {
                                LocalSettings.Default.ActionForIncomingCall = (RuleForRecording)Convert.ToInt32(actionType);
                                LocalSettings.Default.ActionForOutgoingCall = (RuleForRecording)Convert.ToInt32(actionType);
                            }
                        }
                        catch
                        {
                        }
                    }
                    if (dicForParams.ContainsKey("DIALOGTIME"))
                    {
                        string value = dicForParams["DIALOGTIME"];
                        try
                        {
                            // Only a positive number replaces the delay; zero, negative and
                            // non-numeric values are ignored.
                            int dialogTime = Convert.ToInt32(value);
                            if (dialogTime > 0)
                            {
                                LocalSettings.Default.DelayForRequestDialog = dialogTime;
                            }
                        }
                        catch
                        {
                        }
                    }
                    if (dicForParams.ContainsKey("SELECTEDACTIONBUTTON"))
                    {
                        string value = dicForParams["SELECTEDACTIONBUTTON"];
                        try
                        {
                            int selectedActionBtn = Convert.ToInt32(value);
                            // Accepts only 0, 1 or 2; for example, "3" or "-1" leaves the selected
                            // button unchanged.
                            if (selectedActionBtn > -1 && selectedActionBtn < 3)
                            {
                                LocalSettings.Default.SelectedButtonForActionDialog = selectedActionBtn;
                            }
                        }
                        catch
                        {
                        }
                    }
                    if (dicForParams.ContainsKey("FOLDERFORAUDIO"))
                    {
                        string value = dicForParams["FOLDERFORAUDIO"];
                        try
                        {
                            // The folder text is stored exactly as given, with no check that the
                            // folder exists.
                            LocalSettings.Default.Mp3Folder = value;
                        }
                        catch
                        {
                        }
                    }
                    if (dicForParams.ContainsKey("FOLDERFORVIDEO"))
                    {
                        string value = dicForParams["FOLDERFORVIDEO"];
                        try
                        {
                            LocalSettings.Default.Mp4Folder = value;
                        }
                        catch
                        {
                        }
                    }
                    if (dicForParams.ContainsKey("SKYPE_VIDEO_CODEC"))
                    {
                        string value = dicForParams["SKYPE_VIDEO_CODEC"];
                        try
                        {
                            // The value is upper-cased and searched, not compared whole, so "xvid
                            // mpeg-4" selects XVID. XVID is tested before EMBEDDED, and a value
                            // matching neither leaves the codec unchanged.
                            value = value.ToUpper(CultureInfo.InvariantCulture);
                            if (value.Contains("XVID"))
                            {
                                LocalSettings.Default.VideoCodecForSkype = "XVID";
                            }
                            else if (value.Contains("EMBEDDED"))
                            {
                                LocalSettings.Default.VideoCodecForSkype = "Embedded";
                            }
                        }
                        catch
                        {
                        }
                    }
                    
                    if (dicForParams.ContainsKey("SCREENCAST_VIDEO_CODEC"))
                    {
                        string value = dicForParams["SCREENCAST_VIDEO_CODEC"];
                        try
                        {
                            value = value.ToUpper(CultureInfo.InvariantCulture);
                            // XVID is chosen only when LocalSettings.IsXvidAvailable returns true.
                            // Otherwise a value such as "XVID" matches neither branch and the
                            // screencast codec stays as it was.
                            if (value.Contains("XVID") && LocalSettings.IsXvidAvailable())
                            {
                                LocalSettings.Default.VideoCodecForScreencast = "XVID";
                            }
                            else if (value.Contains("EMBEDDED"))
                            {
                                LocalSettings.Default.VideoCodecForScreencast = "Embedded";
                            }
                        }
                        catch
                        {
                        }
                    }
                    if (dicForParams.ContainsKey("PLAYBEEPTONE"))
                    {
                        string value = dicForParams["PLAYBEEPTONE"];
                        try
                        {
                            // Accepts "true" or "false" in any case and with surrounding spaces;
                            // any other text leaves the beep setting unchanged.
                            if (value.Trim().ToUpper(CultureInfo.InvariantCulture) == "TRUE")
                            {
                                LocalSettings.Default.PlayBeepTone = true;
                            }
                            else if (value.Trim().ToUpper(CultureInfo.InvariantCulture) == "FALSE")
                            {
                                LocalSettings.Default.PlayBeepTone = false;
                            }
                        }
                        catch
                        {
                        }
                    }
                    // Stamping the current time after applying the file is what stops the same
                    // file from being applied again on the next start.
                    LocalSettings.Default.ParamsFileTime = DateTime.Now;
                    LocalSettings.Default.Save();
                }
                #endregion Set params from parameties file
                #region parse arguments
                fixEulaAccepting = false;
                bolSelectionChanged = false;
                if (args.Length > 0)
                {
                    foreach (string arg in args)
                    {
                        // The match is exact and case-sensitive; the switch only makes the
                        // dashboard start minimized.
                        if (arg == "/minimized")
                        {
                            bolSelectionChanged = true;
                            continue;
                        }
                        // Any argument beginning with "/msiexec", after trimming, makes startup
                        // wait for the installer before asking whether to start.
                        if (arg.Trim().StartsWith("/msiexec") == true)
                        {
                            fixEulaAccepting = true;
                        }
                    }
                }
                #endregion

                if (fixEulaAccepting)
                {
                    try
                    {
                        while (true)
                        {
                            // Polls every 10 ms until at most one msiexec process is left. Each
                            // poll's process objects are passed to DisposeProcList, and any error
                            // just ends the wait.
                            Process[] pcols = Process.GetProcessesByName("msiexec");
                            if (pcols.Length <= 1)
                            {
                                break;
                            }
                            pcols.DisposeProcList();
                            Thread.Sleep(10);
                        }
                    }
                    catch
                    {
                    }
                    // Answering No returns before monitoring, history or the dashboard start.
                    if (DialogResult.No == MessageBox.Show("Do you want to start Calrinix Call Recorder now?",
                                                             "Calrinix Call Recorder for Skype & Teams", MessageBoxButtons.YesNo,
                                                             MessageBoxIcon.Question))
                    {
                        return;
                    }
                }

                #region MONITOR SKYPE PROCESS
                // Starts before the dashboard form is created, so monitoring is already running
                // when the form opens.
                ProcessMonitor.StartMonitoring(true);
                #endregion
                #region Create data storage for records history
                // Initialize is called before the first GetInstance. Both handlers are attached
                // before the dashboard runs, so events raised during the session reach the comment
                // and transcription dialogs.
                HistoryDataSet.Initialize();
                HistoryDataSet.GetInstance().RecordingFinished += EditCommentForm.ShowRecordedRow;
                HistoryDataSet.GetInstance().RequestRecordingToTranscript += TranscriptionDialogForm.ShowTranscriptionDialog;
                #endregion
                #region START APPLICATION
                mainForm = new DashboardForm();
                if (bolSelectionChanged)
                {
                    mainForm.WindowState = FormWindowState.Minimized;
                }
                // Blocks until the dashboard form closes; everything below runs only at shutdown.
                Application.Run(mainForm);
                #endregion
                #region AFTER CLOSING kill any remaining sox process
                dispForProcess = new List<Process>();
                // Kills every process named sox on the machine, not only ones this program
                // started. A process that has already exited or cannot be killed is skipped.
                dispForProcess.AddRange(Process.GetProcessesByName("sox"));
                foreach (Process proc in dispForProcess)
                {
                    try
                    {
                        proc.Kill();
                    }
                    catch
                    {
                    }
                }
                dispForProcess.DisposeProcList();
                #endregion kill sox
                #region AFTER CLOSING save props
                try
                {
                    // A failed save at shutdown is ignored, so the history save and mutex release
                    // below still run.
                    LocalSettings.Default.Save();
                }
                catch
                {
                }
                #endregion
                // Not wrapped in a try block, so an exception here is raised before the mutex is
                // released.
                HistoryDataSet.GetInstance().SaveToDisk();
                AudioDevicesManager.PlayAudioFile(null, null);

                // Releasing the mutex lets a later start of the program become the running
                // instance.
                MainMutex.ReleaseMutex();
            }
            else
            {
                try
                {
                    // Broadcasts the WM_SHOWME message to all top-level windows so the running
                    // instance can respond. A failure to post is ignored and this process just
                    // ends.
                    Wrapper.PostMessage((IntPtr)Wrapper.HWND_BROADCAST, Wrapper.WM_SHOWME, IntPtr.Zero, IntPtr.Zero);
                }
                catch
                {
                }
            }
        }

        private static void ApplicationThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            // This one exception from row header resizing is ignored and causes no report, and so
            // is Mono's painting of a tool strip text box before it is placed on its tool strip.
            if ((e.Exception.GetType() == typeof(ArgumentOutOfRangeException)
                && e.Exception.StackTrace.Contains("AutoResizeRowHeadersWidth"))
                || (e.Exception is NullReferenceException && e.Exception.StackTrace.Contains("ToolStripTextBoxControl.OnPaintInternal")))
            {
                return;
            }
            // Abort is the starting value, so if creating or showing the dialog throws, the
            // finally block still ends the process.
            DialogResult result = DialogResult.Abort;
            
            try
            {
                UnhandledExceptionForm unhandled = new UnhandledExceptionForm(e);
                result = unhandled.ShowDialog();
            }
            finally
            {
                // Only Abort ends the process; any other dialog result returns and the message
                // loop goes on.
                if (result == DialogResult.Abort)
                {
                    Environment.Exit(1);
                }
            }
        }

        private static void CurrentDomainUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // As above, Abort is the default so that a failure while showing the dialog ends the
            // process.
            DialogResult result = DialogResult.Abort;
            try
            {
                UnhandledExceptionForm unhandled = new UnhandledExceptionForm(e);
                result = unhandled.ShowDialog();
            }
            finally
            {
                // Retry restarts the application and Abort exits with code 1. Any other result
                // returns, after which the runtime may still end the process because the exception
                // came from the domain.
                if (result == DialogResult.Retry)
                {
                    Application.Restart();
                }
                if (result == DialogResult.Abort)
                {
                    Environment.Exit(1);
                }
            }
        }
    }
}
