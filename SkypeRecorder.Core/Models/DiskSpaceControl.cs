using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace SkypeRecorder.Core.Models
{
    /// <summary>
    /// Counts and sizes the audio and video files in their folders and tells the free space of the
    /// temporary files' drive.
    /// </summary>
    public class DiskSpaceControl : Component
    {
        private static readonly string[] AudioExtensions = { ".mp3", ".wav" };
        private static readonly string[] VideoExtensions = { ".mp4", ".avi" };

        public DiskSpaceControl()
        {
        }

        public DiskSpaceControl(IContainer container)
        {
            container?.Add(this);
        }

        public string FolderForAudio { get; set; }
        public string FolderForVideo { get; set; }
        public string FolderForTemporaryFiles { get; set; }

        public int CountAudioFiles { get; private set; }
        public int CountVideoFiles { get; private set; }
        public long SizeOfAudio { get; private set; }
        public long SizeOfVideo { get; private set; }
        public long FreeSpaceForTemporaryFiles { get; private set; }

        public void Refresh()
        {
            var audio = Files(FolderForAudio, AudioExtensions);
            var video = Files(FolderForVideo, VideoExtensions);
            CountAudioFiles = audio.Length;
            SizeOfAudio = audio.Sum(f => f.Length);
            CountVideoFiles = video.Length;
            SizeOfVideo = video.Sum(f => f.Length);
            FreeSpaceForTemporaryFiles = FreeSpace(TemporaryFolder(FolderForTemporaryFiles));
        }

        /// <summary>
        /// The folder the temporary files go to: the setting's folder, or the system's temporary
        /// folder for its default.
        /// </summary>
        public static string TemporaryFolder(string setting)
        {
            return string.IsNullOrEmpty(setting) || setting == LocalSettings.TempFolderForMediaFilesDefault ? Path.GetTempPath() : setting;
        }

        /// <summary>
        /// The free space of the drive, or of the mounted file system, that holds the folder.
        /// </summary>
        public static long FreeSpace(string folder)
        {
            try
            {
                string path = Path.GetFullPath(folder);
                if (Environment.OSVersion.Platform != PlatformID.Unix)
                    return new DriveInfo(Path.GetPathRoot(path)).AvailableFreeSpace;
                // Mono's DriveInfo knows only the root file system; statvfs asks the one that
                // holds the folder.
                var buffer = new ulong[32];
                if (statvfs(path, buffer) != 0) return 0;
                return (long)(buffer[4] * buffer[1]);
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>struct statvfs: f_bsize, f_frsize, f_blocks, f_bfree, f_bavail, ...</summary>
        [DllImport("libc", SetLastError = true)]
        private static extern int statvfs(string path, [Out] ulong[] buffer);

        private static FileInfo[] Files(string folder, string[] extensions)
        {
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
                return new FileInfo[0];
            return new DirectoryInfo(folder).EnumerateFiles("*", SearchOption.AllDirectories)
                .Where(f => extensions.Contains(f.Extension.ToLowerInvariant())).ToArray();
        }
    }
}
