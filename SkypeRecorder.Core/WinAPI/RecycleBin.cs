using System;
using System.Globalization;
using System.IO;

namespace SkypeRecorder.Core.WinAPI
{
    /// <summary>
    /// Moves files to the user's trash (the freedesktop.org trash folder), from where they can be
    /// restored.
    /// </summary>
    public static class RecycleBin
    {
        public static string TrashFolder
        {
            get
            {
                string dataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
                if (string.IsNullOrEmpty(dataHome))
                    dataHome = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share");
                return Path.Combine(dataHome, "Trash");
            }
        }

        /// <summary>
        /// Moves the file to the trash without asking; a name already in the trash gets a number.
        /// </summary>
        public static void SendSilent(string path)
        {
            string fullPath = Path.GetFullPath(path);
            string files = Path.Combine(TrashFolder, "files");
            string info = Path.Combine(TrashFolder, "info");
            Directory.CreateDirectory(files);
            Directory.CreateDirectory(info);

            string name = Path.GetFileName(fullPath);
            for (int i = 2; File.Exists(Path.Combine(files, name)) || File.Exists(Path.Combine(info, name + ".trashinfo")); i++)
                name = Path.GetFileNameWithoutExtension(fullPath) + "." + i + Path.GetExtension(fullPath);

            File.WriteAllText(Path.Combine(info, name + ".trashinfo"),
                "[Trash Info]\nPath=" + Uri.EscapeUriString(fullPath) + "\nDeletionDate=" +
                DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "\n");
            File.Move(fullPath, Path.Combine(files, name));
        }
    }
}
