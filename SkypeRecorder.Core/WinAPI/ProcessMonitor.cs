/*
 * Keeps an in-memory table of running processes, keyed by process ID, and keeps it current through
 * WMI events. StartMonitoring resets state and fills the table on a thread-pool thread from
 * Process.GetProcesses. It then starts two WMI watchers: one adds or replaces an entry when a
 * Win32_Process instance is created, the other removes the entry when one is deleted, and each
 * raises a public event afterwards. Every access to the table goes through CachedProcessLocker.
 * GetProcessInformationByName returns matching entries in the caller's session, optionally with
 * all descendants found through ParentId links, and returns an empty list while monitoring is off.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Management;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Linq;

namespace SkypeRecorder.Core.WinAPI
{
  public class ProcessInformation
  {
    public readonly int Id;
    public readonly string ProcessName;
    public readonly string ProcessExecutablePath;
    public readonly int SessionId;
    public readonly DateTime StartTime;
    public readonly DateTime LastSyncTime;

    public int ParentId { get; set; } = -1;

    public ProcessInformation(ManagementBaseObject process)
    {
      // WMI reports these properties as uint32, so the boxed value must be unboxed as UInt32
      // before converting to int; a direct (int) cast of the boxed object would throw
      // InvalidCastException.
      Id = (int)(UInt32)process["ProcessId"];
      ParentId = (int)(UInt32)process["ParentProcessId"];
      SessionId = (int)(UInt32)process["SessionId"];
      string procName = process["Name"] as string;
      // WMI names carry the extension while Process.ProcessName does not, so "notepad.EXE" becomes
      // "notepad" and both sources compare equal by name; the check is case-insensitive through
      // ToUpperInvariant.
      if (!string.IsNullOrEmpty(procName) && procName.ToUpperInvariant().EndsWith(".EXE"))
        procName = procName.Substring(0, procName.Length - 4);
      ProcessName = procName;
      ProcessExecutablePath = process["ExecutablePath"] as string;
      // This is the time the creation event was handled, not the real process start time.
      StartTime = DateTime.Now;
      ChildIds = new List<int>();
      LastSyncTime = DateTime.Now;
    }

    /// <summary>
    /// ParentId stays -1 here; SyncCachedProcessList sets it right after construction.
    /// </summary>
    public ProcessInformation(Process process)
    {
      Id = process.Id;
      ProcessName = process.ProcessName;
      SessionId = process.SessionId;
      ProcessExecutablePath = SystemInfo.ProcessExecutablePath(process);
      // Reading StartTime can throw for processes that have exited or cannot be opened, so the
      // current time is used instead.
      try { StartTime = process.StartTime; }
      catch { StartTime = DateTime.Now; }
      ChildIds = new List<int>();
      LastSyncTime = DateTime.Now;
    }

    /// <summary>
    /// Static, so it is shared by all instances; it is set by any failed GetProcess and is not
    /// reset anywhere in this class.
    /// </summary>
    public static bool IsErrorRaised { get; private set; } = false;

    public List<int> ChildIds { get; }

    /// <summary>
    /// Looks the process up again by ID on each call and returns IntPtr.Zero if it no longer
    /// exists.
    /// </summary>
    public IntPtr GetMainWindowHandle()
    {
      try
      {
        using (Process process = Process.GetProcessById(Id))
          return process.MainWindowHandle;
      }
      catch
      {
        return IntPtr.Zero;
      }
    }

    /// <summary>
    /// The caller gets a new Process it must dispose, or null if the ID is no longer running.
    /// </summary>
    public Process GetProcess()
    {
      try
      {
        return Process.GetProcessById(Id);
      }
      catch
      {
        IsErrorRaised = true;
        return null;
      }
    }

    public override string ToString()
    {
      return $"{ProcessName}, started time {StartTime}";
    }
  }

  public static class ProcessMonitor
  {
    public class ProcessInformationEventArgs : EventArgs
    {
      public readonly ProcessInformation ProcessInfo;

      public ProcessInformationEventArgs(ProcessInformation processInfo)
      {
        ProcessInfo = processInfo;
      }
    }

    private static ManagementEventWatcher _startProcessWatcher;
    private static ManagementEventWatcher _stopProcessWatcher;

    public static void StartMonitoring(bool restartIfRunning)
    {
      // A repeat call does nothing unless restartIfRunning is true, in which case all watchers and
      // cached data are torn down and rebuilt.
      if (IsWorking && !restartIfRunning) return;
      StopMonitoring();
      IsWorking = true;
      HasErrorSync = false;
      // The snapshot runs on a thread-pool thread, so this method returns before the table is
      // filled; IsSyncCompleted turns true once it is.
      new Action(SyncCachedProcessList).BeginInvoke(null, null);

      _startProcessWatcher = new ManagementEventWatcher();
      _startProcessWatcher.Scope = new ManagementScope("root\\CIMV2");
      // The WITHIN interval of one second makes WMI poll for new instances once per second.
      _startProcessWatcher.Query = new WqlEventQuery("__InstanceCreationEvent", new TimeSpan(0, 0, 1), "TargetInstance isa \"Win32_Process\"");
      _startProcessWatcher.EventArrived += StartProcessWatcherEventArrived;
      _startProcessWatcher.Start();

      _stopProcessWatcher = new ManagementEventWatcher();
      _stopProcessWatcher.Scope = new ManagementScope("root\\CIMV2");
      _stopProcessWatcher.Query = new WqlEventQuery("__InstanceDeletionEvent", new TimeSpan(0, 0, 1), "TargetInstance isa \"Win32_Process\"");
      _stopProcessWatcher.EventArrived += StopProcessWatcherEventArrived;
      _stopProcessWatcher.Start();

      StartedTime = DateTime.Now;
    }

    public static void StopMonitoring()
    {
      // Cleared first so handlers still running on WMI threads drop their events while the
      // watchers shut down.
      IsWorking = false;
      IsSyncCompleted = false;
      
      if (_startProcessWatcher != null)
      {
        _startProcessWatcher.Stop();
        _startProcessWatcher.EventArrived -= StartProcessWatcherEventArrived;
        _startProcessWatcher.Dispose();
        _startProcessWatcher = null;
      }

      if (_stopProcessWatcher != null)
      {
        _stopProcessWatcher.Stop();
        _stopProcessWatcher.EventArrived -= StopProcessWatcherEventArrived;
        _stopProcessWatcher.Dispose();
        _stopProcessWatcher = null;
      }

      // Taken under the lock so a running snapshot or query never sees the dictionary change
      // mid-enumeration.
      lock (CachedProcessLocker)
        _cachedProcessInformation.Clear();

      IsWorking = false;
      IsSyncCompleted = false;
    }

    public static DateTime StartedTime { get; private set; } = DateTime.MinValue;

    public static event EventHandler<ProcessInformationEventArgs> StartProcessEventArrived;

    private static void StartProcessWatcherEventArrived(object sender, EventArrivedEventArgs e)
    {
      if (!IsWorking) return;
      ProcessInformation processInfo = null;
      try
      {
        lock (CachedProcessLocker)
        {
          // An existing entry is replaced because Windows can reuse a process ID after the earlier
          // process exits.
          processInfo = new ProcessInformation((ManagementBaseObject)e.NewEvent["TargetInstance"]);
          if (_cachedProcessInformation.ContainsKey(processInfo.Id))
          {
            _cachedProcessInformation[processInfo.Id] = processInfo;
          }
          else
          {
            _cachedProcessInformation.Add(processInfo.Id, processInfo);
          }
        }
      }
      catch
      {
        HasErrorSync = true;
      }
      finally
      {
        // The event fires whenever the ProcessInformation was built, even if a later step failed;
        // subscribers run on the WMI thread, outside the lock.
        if (processInfo != null)
        {
          StartProcessEventArrived?.Invoke(sender, new ProcessInformationEventArgs(processInfo));
        }
      }
    }

    public static event EventHandler<ProcessInformationEventArgs> StopProcessEventArrived;

    private static void StopProcessWatcherEventArrived(object sender, EventArrivedEventArgs e)
    {
      if (!IsWorking) return;
      ProcessInformation processInfo = null;
      try
      {
        lock (CachedProcessLocker)
        {
          // The deleted instance still carries its ProcessId, which is all that is needed to drop
          // the entry.
          processInfo = new ProcessInformation((ManagementBaseObject)e.NewEvent["TargetInstance"]);
          if (_cachedProcessInformation.ContainsKey(processInfo.Id))
          {
            _cachedProcessInformation.Remove(processInfo.Id);
          }
        }
      }
      catch
      {
        HasErrorSync = true;
      }
      finally
      {
        if (processInfo != null)
        {
          StopProcessEventArrived?.Invoke(sender, new ProcessInformationEventArgs(processInfo));
        }
      }
    }

    public static int GetCurrentSessionId()
    {
      // -1 marks "not yet read"; later calls return the cached session of the current process.
      if (_currentSessionId == -1)
      {
        using (Process process = Process.GetCurrentProcess())
          _currentSessionId = process.SessionId;
      }
      return _currentSessionId;
    }

    private static void SyncCachedProcessList()
    {
      // The lock is held for the whole enumeration, so queries block until the snapshot is
      // complete.
      lock (CachedProcessLocker)
      {
        _cachedProcessInformation.Clear();
        foreach (Process process in Process.GetProcesses())
        {
          // Each Process from GetProcesses is disposed once its data is copied, even if copying
          // throws.
          using (process)
          {
            try
            {
              ProcessInformation pi = new ProcessInformation(process);
              pi.ParentId = NativeMethodsShared.GetParentProcessId(pi.Id);
              if (_cachedProcessInformation.ContainsKey(pi.Id))
              {
                _cachedProcessInformation[pi.Id] = pi;
              }
              else
              {
                _cachedProcessInformation.Add(pi.Id, pi);
              }
            }
            catch 
            {
              // One failing process only sets the flag; the rest of the list is still cached.
              HasErrorSync = true;
            }
          }
        }

        IsSyncCompleted = true;
      }
    }

    public static bool IsSyncCompleted { get; private set; } = false;

    public static bool IsWorking { get; private set; } = false;

    public static bool HasErrorSync { get; private set; } = false;

    private static Dictionary<int, ProcessInformation> _cachedProcessInformation = new Dictionary<int, ProcessInformation>();
    private static readonly object CachedProcessLocker = new object();
    private static int _currentSessionId = -1;

    public static List<ProcessInformation> GetProcessInformationByName(string procName, bool withChilds)
    {
      if (!IsWorking)
        return new List<ProcessInformation>();

      var result = new List<ProcessInformation>();

      lock (CachedProcessLocker)
      {
        foreach (ProcessInformation proc in _cachedProcessInformation.Values)
        {
          // Only processes in the caller's session match. For example, two "skype" entries in
          // sessions 1 and 2 yield only the session-1 entry when the caller runs in session 1.
          if (proc.SessionId == GetCurrentSessionId() && string.Equals(proc.ProcessName, procName, StringComparison.InvariantCultureIgnoreCase))
          {
            // Duplicate checks keep each ID once when a match is also a descendant of another
            // match.
            if (!result.Any(p => p.Id == proc.Id)) result.Add(proc);
            if (withChilds)
              foreach (ProcessInformation pr in GetChildsProcessInformationRecurs(proc))
                if (!result.Any(p => p.Id == pr.Id)) result.Add(pr);
          }
        }
      }
      return result;
    }

    /// <summary>
    /// Takes no lock of its own and relies on being called from inside
    /// GetProcessInformationByName's lock. For a tree 10 → 20 → 30, calling it with 10 returns 20
    /// and then 30.
    /// </summary>
    private static List<ProcessInformation> GetChildsProcessInformationRecurs(ProcessInformation parentProcessInformation)
    {
      if (!IsWorking)
        return new List<ProcessInformation>();

      var result = new Dictionary<int, ProcessInformation>();
      foreach (ProcessInformation proc in _cachedProcessInformation.Values)
      {
        if (proc.ParentId == parentProcessInformation.Id && !result.ContainsKey(proc.Id))
        {
          result.Add(proc.Id, proc);
          foreach (ProcessInformation childProc in GetChildsProcessInformationRecurs(proc))
            if (!result.ContainsKey(childProc.Id)) result.Add(childProc.Id, childProc);
        }
      }

      return result.Values.ToList();
    }
  }
}
