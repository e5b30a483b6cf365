/*
 * Checks that ProcessMonitor, once started and synced, reports a shell started by the test, finds
 * that shell's child by parent id, matches names without regard to case and sees the shell's exit,
 * and that a lookup after monitoring stops finds nothing.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using SkypeRecorder.Core.WinAPI;
using Xunit;

namespace CallRecorder.Tests
{
    public class ProcessMonitorTests
    {
        private static bool WaitFor(Func<bool> condition)
        {
            // Makes up to 100 tries 100 ms apart, about ten seconds, and one last check gives the
            // result.
            for (int i = 0; i < 100 && !condition(); i++) Thread.Sleep(100);
            return condition();
        }

        [Fact]
        public void StartedProcessAndItsChildAreFoundAndTheirExitIsSeen()
        {
            ProcessMonitor.StartMonitoring(true);
            try
            {
                Assert.True(WaitFor(() => ProcessMonitor.IsSyncCompleted));
                int started = 0, stopped = 0;
                // When the shell's id is seen starting, the start handler flips started to its
                // negative, and the stop handler only records an exit whose id equals that value
                // negated, so an exit counts only after its start was seen.
                EventHandler<ProcessMonitor.ProcessInformationEventArgs> onStart = (s, e) => { if (e.ProcessInfo.Id == started) started = -started; };
                ProcessMonitor.StartProcessEventArrived += onStart;
                ProcessMonitor.StopProcessEventArrived += (s, e) => { if (e.ProcessInfo.Id == -started) stopped = e.ProcessInfo.Id; };

                // sh runs sleep as a child, which the first lookup below must list with ParentId
                // equal to the shell's id.
                using (var shell = Process.Start(new ProcessStartInfo("sh", "-c \"sleep 20; true\"") { UseShellExecute = false }))
                {
                    started = shell.Id;
                    Assert.True(WaitFor(() => started == -shell.Id));
                    string name = shell.ProcessName;
                    Assert.True(WaitFor(() => ProcessMonitor.GetProcessInformationByName(name, true).Any(p => p.ProcessName == "sleep" && p.ParentId == shell.Id)));
                    Assert.Contains(ProcessMonitor.GetProcessInformationByName(name.ToUpperInvariant(), false), p => p.Id == shell.Id);

                    shell.Kill();
                    Assert.True(WaitFor(() => stopped == shell.Id), $"stopped {stopped} started {started} exited {shell.HasExited}");
                    Assert.DoesNotContain(ProcessMonitor.GetProcessInformationByName(name, false), p => p.Id == shell.Id);
                }
            }
            finally
            {
                ProcessMonitor.StopMonitoring();
            }
            Assert.Empty(ProcessMonitor.GetProcessInformationByName("sleep", false));
        }
    }
}
