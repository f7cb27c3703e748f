/*
 * Finds, starts and kills processes identified by an executable path plus a process name, matching
 * only processes in the current session. Starting a path that already has a matching process
 * returns that process instead of launching another one. Each path this class starts is recorded
 * in the shared runningProcesses dictionary under lockObject. TryKillProcesses later kills every
 * matching process for the recorded paths and then empties the record.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Ixtera.GARVEREN.Externals
{
    public static class ProcessManager
    {
        /// <summary>
        /// Serializes the already-running check with the launch and guards runningProcesses between
        /// starting and killing.
        /// </summary>
        private static readonly object lockObject = new object();
        /// <summary>
        /// Key is the full executable path compared against MainModule.FileName. Value is the name
        /// passed to GetProcessesByName.
        /// </summary>
        private static readonly Dictionary<string, string> runningProcesses = new Dictionary<string, string>();

        public static Process GetFirstOrDefaultProcess(string filePath, string processName)
        {
            try
            {
                Process[] processes = Process.GetProcessesByName(processName);
                foreach (var p in processes)
                {
                    // Reading MainModule can throw for processes that cannot be inspected. Such a
                    // process is skipped, and the search continues.
                    try
                    {
                        // Paths are compared by exact string equality, so a path that differs in
                        // case or form does not match.
                        if (p != null && 
                            p.MainModule.FileName == filePath &&
                            p.SessionId == Process.GetCurrentProcess().SessionId)
                        {
                            return p;
                        }
                    }
                    catch (Exception)
                    {
                        //// process cannot be inspected, skip it.
                    }
                }
            }
            catch (Exception)
            {
                // Any failure while listing processes yields null, so IsProcessRunning reports
                // false.
                return null;
            }

            return null;
        }

        public static bool IsProcessRunning(string filePath, string processName)
        {
            return GetFirstOrDefaultProcess(filePath, processName) != null;
        }

        public static Process StartProcess(string filePath, string processName, ProcessWindowStyle windowStyle, string args)
        {
            return StartProcessIntern(filePath, processName, windowStyle, args);
        }

        public static void TryKillProcesses()
        {
            lock (lockObject)
            {
                // Every matching process in the session is killed for each recorded path,
                // including instances this class did not start itself.
                foreach (var process in runningProcesses)
                {
                    KillProcesses(process.Key, process.Value);
                }

                // After clearing, another call kills nothing until a new process is started
                // through this class.
                runningProcesses.Clear();
            }
        }

        private static void KillProcess(Process process)
        {
            if (process == null)
            {
                return;
            }

            try
            {
                // A failure to kill is ignored, so callers get no signal that a process survived.
                process.Kill();
            }
            catch
            {
                //// do nothing.
            }
        }

        private static void KillProcesses(string filePath, string processName)
        {
            Process[] processes = Process.GetProcessesByName(processName);
            foreach (var p in processes)
            {
                try
                {
                    if (p != null &&
                        p.MainModule.FileName == filePath &&
                        p.SessionId == Process.GetCurrentProcess().SessionId)
                    {
                        KillProcess(p);
                    }
                }
                catch (Exception)
                {
                    //// process cannot be inspected, skip it.
                }
            }
        }

        private static Process StartProcessIntern(
            string filePath,
            string processName,
            ProcessWindowStyle windowStyle,
            string args)
        {
            lock (lockObject)
            {
                // A process returned from this branch does not add its path to runningProcesses.
                Process alreadyRunning = GetFirstOrDefaultProcess(filePath, processName);
                if (alreadyRunning != null)
                {
                    return alreadyRunning;
                }

                Process started = new Process();
                started.StartInfo.FileName = filePath;
                started.StartInfo.WindowStyle = windowStyle;
                started.StartInfo.Arguments = args;

                bool success = started.Start();
                if (!success)
                {
                    // When Start reports no new process, null is returned and the path is not
                    // recorded.
                    return null;
                }

                // Each path is recorded once, and the process name from its first start is kept.
                if (!runningProcesses.ContainsKey(filePath))
                {
                    runningProcesses.Add(filePath, processName);
                }

                return started;
            }
        }
    }
}
