using System;
using System.Diagnostics;
using System.IO;

namespace SkypeRecorder.Core.WinAPI
{
    public static class SystemInfo
    {
        /// <summary>
        /// The full path of the process's executable, or null where it may not be read.
        /// </summary>
        public static string ProcessExecutablePath(Process process)
        {
            try
            {
                return process.MainModule?.FileName;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }

    public static class NativeMethodsShared
    {
        /// <summary>
        /// The parent's id, read from the kernel's process table (/proc/&lt;pid&gt;/stat: "pid (comm) state ppid ...").
        /// Throws where the process is gone.
        /// </summary>
        public static int GetParentProcessId(int processId)
        {
            string stat = File.ReadAllText("/proc/" + processId + "/stat");
            return int.Parse(stat.Substring(stat.LastIndexOf(')') + 2).Split(' ')[1]);
        }
    }
}
