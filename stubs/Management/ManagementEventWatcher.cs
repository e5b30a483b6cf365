// Stand-in for WMI (System.Management), a Windows host service that Mono does not implement.
// It holds only the members that ProcessMonitor calls and answers the two Win32_Process event
// queries from this machine's live process table, polled at the query's WITHIN interval.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;

namespace System.Management
{
    public class ManagementScope
    {
        public ManagementScope(string path) { Path = path; }

        public string Path { get; }
    }

    public class WqlEventQuery
    {
        public WqlEventQuery(string eventClassName, TimeSpan withinInterval, string condition)
        {
            EventClassName = eventClassName;
            WithinInterval = withinInterval;
            Condition = condition;
        }

        public string EventClassName { get; }
        public TimeSpan WithinInterval { get; }
        public string Condition { get; }
    }

    public class ManagementBaseObject
    {
        private readonly Dictionary<string, object> _properties;

        internal ManagementBaseObject(Dictionary<string, object> properties) { _properties = properties; }

        /// <summary>
        /// A property name not set here gives null, unlike System.Management, which throws a
        /// ManagementException.
        /// </summary>
        public object this[string propertyName] => _properties.TryGetValue(propertyName, out var value) ? value : null;
    }

    public class EventArrivedEventArgs : EventArgs
    {
        internal EventArrivedEventArgs(ManagementBaseObject newEvent) { NewEvent = newEvent; }

        public ManagementBaseObject NewEvent { get; }
    }

    public delegate void EventArrivedEventHandler(object sender, EventArrivedEventArgs e);

    public class ManagementEventWatcher : Component
    {
        // One process table serves every watcher, so a process whose creation was reported has its
        // deletion reported too.
        private static readonly List<ManagementEventWatcher> Watchers = new List<ManagementEventWatcher>();
        private static Dictionary<int, ManagementBaseObject> _known;
        private static Timer _timer;

        /// <summary>
        /// Scope is never read: every watcher sees this machine's processes, whatever namespace it
        /// names.
        /// </summary>
        public ManagementScope Scope { get; set; }
        public WqlEventQuery Query { get; set; }

        public event EventArrivedEventHandler EventArrived;

        public void Start()
        {
            // Only this substring and the event class name are checked. Unlike WMI, other terms of
            // the condition filter nothing, so every process creation or deletion is reported.
            if (Query == null || Query.Condition == null || !Query.Condition.Contains("Win32_Process"))
                throw new NotSupportedException("Only Win32_Process instance events are answered here.");
            lock (Watchers)
            {
                if (Watchers.Contains(this)) return;
                Watchers.Add(this);
                if (_timer != null) return;
                _known = Snapshot();
                // The shared timer keeps the interval of the first watcher started. The
                // WithinInterval of later watchers is ignored.
                var period = Query.WithinInterval > TimeSpan.Zero ? Query.WithinInterval : TimeSpan.FromSeconds(1);
                _timer = new Timer(_ => Poll(), null, period, period);
            }
        }

        public void Stop()
        {
            lock (Watchers)
            {
                Watchers.Remove(this);
                if (Watchers.Count > 0 || _timer == null) return;
                _timer.Dispose();
                _timer = null;
            }
        }

        protected override void Dispose(bool disposing)
        {
            Stop();
            base.Dispose(disposing);
        }

        private static void Poll()
        {
            List<ManagementBaseObject> created, deleted;
            List<ManagementEventWatcher> watchers;
            lock (Watchers)
            {
                if (_timer == null) return;
                var now = Snapshot();
                created = now.Where(p => !_known.ContainsKey(p.Key)).Select(p => p.Value).ToList();
                deleted = _known.Where(p => !now.ContainsKey(p.Key)).Select(p => p.Value).ToList();
                _known = now;
                watchers = Watchers.ToList();
            }
            foreach (var watcher in watchers)
            {
                var instances = watcher.Query.EventClassName == "__InstanceCreationEvent" ? created
                    : watcher.Query.EventClassName == "__InstanceDeletionEvent" ? deleted : new List<ManagementBaseObject>();
                foreach (var instance in instances)
                {
                    var newEvent = new ManagementBaseObject(new Dictionary<string, object> { { "TargetInstance", instance } });
                    watcher.EventArrived?.Invoke(watcher, new EventArrivedEventArgs(newEvent));
                }
            }
        }

        private static Dictionary<int, ManagementBaseObject> Snapshot()
        {
            var result = new Dictionary<int, ManagementBaseObject>();
            foreach (var process in Process.GetProcesses())
            {
                using (process)
                {
                    try
                    {
                        result[process.Id] = new ManagementBaseObject(new Dictionary<string, object>
                        {
                            { "ProcessId", (uint)process.Id },
                            { "ParentProcessId", (uint)ParentId(process.Id) },
                            { "SessionId", (uint)process.SessionId },
                            { "Name", process.ProcessName },
                            { "ExecutablePath", ExecutablePath(process) },
                        });
                    }
                    catch (Exception)
                    {
                        // The process ended while it was being read.
                    }
                }
            }
            return result;
        }

        private static int ParentId(int pid)
        {
            try
            {
                // /proc/<pid>/stat: "pid (comm) state ppid ..."; comm may hold spaces and brackets.
                string stat = File.ReadAllText("/proc/" + pid + "/stat");
                return int.Parse(stat.Substring(stat.LastIndexOf(')') + 2).Split(' ')[1]);
            }
            catch (Exception)
            {
                // Where /proc cannot be read, the parent ID reads 0, unlike WMI, which reports the
                // real parent.
                return 0;
            }
        }

        private static string ExecutablePath(Process process)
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
}
