using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace SkypeRecorder.Core.WinAPI
{
    /// <summary>
    /// Window messages between copies of the program, and the cursor position.
    /// </summary>
    public static class Wrapper
    {
        public const int HWND_BROADCAST = 0xFFFF;
        private const int WM_APP = 0x8000;

        /// <summary>Asks the running copy to show its dashboard.</summary>
        public static readonly int WM_SHOWME = RegisterMessage("WM_SHOWME", WM_APP + 1);

        /// <summary>Asks the running copy to close.</summary>
        public static readonly int WM_CLOSEME = RegisterMessage("WM_CLOSEME", WM_APP + 2);

        [DllImport("user32", CharSet = CharSet.Unicode)]
        private static extern int RegisterWindowMessage(string message);

        [DllImport("user32")]
        public static extern bool PostMessage(IntPtr hwnd, int msg, IntPtr wparam, IntPtr lparam);

        /// <summary>
        /// The message id the window system registers for the name; where it has no registry of
        /// message names, the fixed id given.
        /// </summary>
        private static int RegisterMessage(string name, int fallback)
        {
            try
            {
                return RegisterWindowMessage(name);
            }
            catch (Exception)
            {
                return fallback;
            }
        }

        public static Point GetCursorPosition() => Cursor.Position;
    }

    public class WindowInformation
    {
        public IntPtr Handle { get; set; }
        public string Caption { get; set; }
        public string Class { get; set; }
    }

    public static class WindowList
    {
        private delegate bool EnumWindowsProc(IntPtr hwnd, IntPtr lparam);

        [DllImport("user32")]
        private static extern bool EnumWindows(EnumWindowsProc callback, IntPtr lparam);

        [DllImport("user32", CharSet = CharSet.Unicode)]
        private static extern int GetWindowText(IntPtr hwnd, StringBuilder text, int maxCount);

        [DllImport("user32", CharSet = CharSet.Unicode)]
        private static extern int GetClassName(IntPtr hwnd, StringBuilder text, int maxCount);

        /// <summary>
        /// The top-level windows with their captions and window classes; none where the window
        /// system does not list them.
        /// </summary>
        public static List<WindowInformation> GetAllWindows()
        {
            var result = new List<WindowInformation>();
            try
            {
                EnumWindows((hwnd, lparam) =>
                {
                    var caption = new StringBuilder(512);
                    var windowClass = new StringBuilder(256);
                    GetWindowText(hwnd, caption, caption.Capacity);
                    GetClassName(hwnd, windowClass, windowClass.Capacity);
                    result.Add(new WindowInformation { Handle = hwnd, Caption = caption.ToString(), Class = windowClass.ToString() });
                    return true;
                }, IntPtr.Zero);
            }
            catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException)
            {
            }
            return result;
        }
    }

    public static class ProcessListExtensions
    {
        public static void DisposeProcList(this IEnumerable<Process> processes)
        {
            foreach (var process in processes)
                process.Dispose();
        }
    }
}
