using System;
using System.IO;

namespace CallRecorder.Tests
{
    /// <summary>
    /// Points the per-user folders (XDG, as Mono reads them) at a folder of the test run's own, so
    /// that tests never touch the user's settings and history.
    /// </summary>
    internal static class TestFolders
    {
        public static readonly string Root = Path.Combine(Path.GetTempPath(), "callrecorder-tests-" + Guid.NewGuid().ToString("N"));

        static TestFolders()
        {
            Directory.CreateDirectory(Root);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Root, "config"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Root, "data"));
        }

        public static void Use()
        {
        }
    }
}
