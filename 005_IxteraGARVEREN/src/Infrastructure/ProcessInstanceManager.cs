using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Ixtera.GARVEREN.Infrastructure
{
    public class ProcessInstanceManager
    {
        #region Inner Methods of Managing Single Application Instance

        /// <summary>
        /// Restore command for ShowWindow, returning a minimized window to its previous size and
        /// position.
        /// </summary>
        private const int SW_RESTORE = 9;

        //Windows API functions imported into c sharp
        [DllImport("user32.dll")] 
        private static extern int ShowWindow(IntPtr hWnd, int nCmdShow);
        [DllImport("user32.dll")] 
        private static extern int SetForegroundWindow(IntPtr hWnd); 
        [DllImport("user32.dll")] 
        private static extern int IsIconic(IntPtr hWnd);

        /// <summary> 
        /// Switches to an already running instance of the application *if* it finds one running. With 
        /// regards to finding one running it simply checks the 'process name' and the file name of the running
        /// processes and looks for a match that has a main window handle. If that window is minimized it is
        /// restored before it is brought to the foreground.
        /// </summary>
        public static void SwitchToRunningInstance()
        {
            IntPtr hWnd = GetCurrentInstanceWindowHandle(); 
            if (hWnd != IntPtr.Zero) 
            {
                //only do this is the application is minimized 
                if (IsIconic(hWnd) != 0)
                {
                    ShowWindow(hWnd, SW_RESTORE);
                }
                SetForegroundWindow(hWnd);
            }
        }

        /// <summary>
        /// Try to find if there is a process with the specified name and absolute path already running.
        /// </summary>
        /// <returns>true if there is already a startup</returns>
        public static bool IsAlreadyRunning()
        {
            // get the names and paths
            bool hasStartup = false;
            Process currentProcess = Process.GetCurrentProcess();
            List<string> processesFilenames = new List<string>();

            // Matches by process name, then narrows by full executable path so same-named programs
            // elsewhere are ignored.
            foreach (Process process in Process.GetProcessesByName(currentProcess.ProcessName))
            {
                // MainModule can throw for processes of other users or bitness; those are skipped.
                string fileName = GetMainModuleFileName(process);
                if (fileName == currentProcess.MainModule.FileName &&
                    process.MachineName == currentProcess.MachineName)
                {
                    // The current process also matches, so the first match is recorded and only a
                    // second one with the same path counts as another instance.
                    if (!processesFilenames.Contains(fileName))
                    {
                        // is not in the list, add it
                        processesFilenames.Add(fileName);
                    }
                    else
                    {
                        // is already, running
                        hasStartup = true;
                        break;
                    }
                }
            }

            return hasStartup;
        }

        /// <summary>
        /// Get the window handle of the current instance
        /// </summary>
        /// <returns>the window handle of the current instance or IntPtr.zero when there is no current instance</returns>
        private static IntPtr GetCurrentInstanceWindowHandle()
        {
            IntPtr hWnd = IntPtr.Zero;
            Process currentProcess = Process.GetCurrentProcess();
            Process[] instances = Process.GetProcessesByName(currentProcess.ProcessName);

            foreach (Process process in instances)
            {
                // don't find yourself and match filenames
                if (process.Id != currentProcess.Id &&
                    GetMainModuleFileName(process) == currentProcess.MainModule.FileName &&
                    process.MainWindowHandle != IntPtr.Zero)
                {
                    hWnd = process.MainWindowHandle;
                    break;
                }
            }

            // IntPtr.Zero when no other instance has a window, which callers treat as nothing to
            // switch to.
            return hWnd;
        }

        /// <summary>
        /// Gets the main module file name of a process, or null when it cannot be read.
        /// </summary>
        private static string GetMainModuleFileName(Process process)
        {
            try
            {
                return process.MainModule.FileName;
            }
            catch (Win32Exception)
            {
                return null;
            }
            catch (InvalidOperationException)
            {
                return null;
            }
        }
    }
    #endregion
}
