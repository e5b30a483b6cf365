/*
 * Console entry point: prints the version, asks for per-monitor DPI awareness where available, and
 * runs CommandProcessor's input loop through BeginInvoke while the main thread waits for it to
 * end. An exception rethrown by EndInvoke, or left unhandled elsewhere, is reported on the
 * console, followed by the Exit line and exit code 1.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using Calrinix.Video;

namespace LanteNor
{
    internal class LanteNorConsole
    {
        [DllImport("shcore.dll")]
        private static extern int SetProcessDpiAwareness(ProcessDpiAwareness awareness);

        private static void Main(string[] args)
        {
            Console.WriteLine(@"LanteNor (version {0})", Assembly.GetExecutingAssembly().GetName().Version);
            AppDomain.CurrentDomain.UnhandledException += CurrentDomainUnhandledException;
            try
            {
                SetDpiAwareness();
                Action action = CommandProcessor.StartProcessor;
                IAsyncResult result = action.BeginInvoke(null, null);

                Console.WriteLine(CommandProcessor.DoCommand("GetState"));

                // Polls every 10 ms until the loop finishes; EndInvoke then rethrows any exception
                // the loop raised, which lands in the catch below.
                do
                {
                }
                while (!result.AsyncWaitHandle.WaitOne(10));
                action.EndInvoke(result);

                // On a normal exit the log is printed only with a DEBUG argument; the error path
                // always prints it.
                if (args.Any(s => s == "DEBUG"))
                {
                    WriteLog();
                }

                Console.WriteLine(@"Exit");
                CommandProcessor.ClearLog();
            }
            catch (Exception)
            {
                try
                {
                    WriteLog();
                    Console.WriteLine(@"Exit");
                    CommandProcessor.ClearLog();
                    Environment.Exit(1);
                }
                catch
                {
                    CommandProcessor.ClearLog();
                    Environment.Exit(1);
                }
            }
        }

        /// <summary>
        /// Prints a blank line and a LOG MESSAGES header before the log, each line written
        /// separately.
        /// </summary>
        private static void WriteLog()
        {
            string logsFooter = String.Format(@"{1}LOG MESSAGES:{1}{0}", CommandProcessor.GetLog(), Environment.NewLine);
            string[] lines = logsFooter.Split(new[] { "\r\n", "\r", "\n" }, StringSplitOptions.None);
            foreach (var line in lines)
            {
                Console.WriteLine(line);
            }
        }

        /// <summary>
        ///   http://msdn.microsoft.com/en-us/library/dn469266.aspx
        /// </summary>
        public enum ProcessDpiAwareness
        {
            ProcessDpiUnaware = 0,
            ProcessSystemDpiAware = 1,
            ProcessPerMonitorDpiAware = 2
        }

        /// <summary>
        /// Asks for per-monitor awareness only on Windows NT 6.2 and later; any failure is
        /// swallowed so startup continues.
        /// </summary>
        public static void SetDpiAwareness()
        {
            try
            {
                if (IsWindows8OrNewer())
                {
                    SetProcessDpiAwareness(ProcessDpiAwareness.ProcessPerMonitorDpiAware);
                }
            }
            catch
            {
            }
        }

        private static bool IsWindows8OrNewer()
        {
            OperatingSystem OS = Environment.OSVersion;
            // 6.2 is Windows 8: version 6.1 gives false, 6.2 and 10.0 give true.
            return (OS.Platform == PlatformID.Win32NT)
                   && ((OS.Version.Major > 6) || ((OS.Version.Major == 6) && (OS.Version.Minor >= 2)));
        }

        // http://msdn.microsoft.com/en-us/library/system.appdomain.unhandledexception
        private static void CurrentDomainUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // Writing is wrapped so a console failure cannot keep Environment.Exit(1) below from
            // running.
            try
            {
                if (VideoCommandsConsole.AnswerException != null)
                    Console.WriteLine(@"{0} {1}", VideoCommandsConsole.AnswerException, e.ExceptionObject.GetType());

                var exc = e.ExceptionObject as Exception;
                if (exc != null)
                {
                    Console.WriteLine(exc.Message);
                    Console.WriteLine(exc.StackTrace);
                }
                Console.WriteLine(@"Exit");
            }
            catch
            {
            }

            Environment.Exit(1);
        }
    }
}
