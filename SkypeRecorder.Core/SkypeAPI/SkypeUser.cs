/*
 * Holds one user's data as settable properties (a handle, full name, online status and a flag),
 * with no logic or validation.
 */
using System.Runtime.InteropServices.WindowsRuntime;
using System.Collections.Concurrent;
using System.Windows.Forms;
using System.Net.NetworkInformation;

namespace SkypeRecorder.Core.SkypeAPI
{
    public class SkypeUser
    {
        public string Handle { get; set; }
        public string FullName { get; set; }
        public OnlineStatus OnlineStatus { get; set; }
        /// <summary>
        /// No default beyond false.
        /// </summary>
        public bool IsS4BUser { get; set; }
    }
}
