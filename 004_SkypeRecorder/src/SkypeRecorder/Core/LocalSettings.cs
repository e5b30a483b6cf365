using System;
using System.Configuration;
using System.IO;

namespace SkypeRecorder.Core
{
    /// <summary>
    /// The program's settings store (user.config) and the per-user folder of its data files.
    /// </summary>
    public sealed partial class LocalSettings : ApplicationSettingsBase
    {
        /// <summary>
        /// The per-user folder that holds JsonSettings.json and the history; created on first use.
        /// </summary>
        public static string AppDataFolder
        {
            get
            {
                string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SkypeRecorder");
                Directory.CreateDirectory(folder);
                return folder;
            }
        }
    }
}
