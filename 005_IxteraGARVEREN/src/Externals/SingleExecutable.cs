using Ixtera.GARVEREN.Infrastructure;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Ixtera.GARVEREN.Externals
{
    public static class SingleExecutable
    {
        //// ReSharper disable once InconsistentNaming
        //// ReSharper disable once StyleCop.SA1310
        private const int SwRestore = 9; // You can find the constant's value with the 'Spy++' tool that can be found in Visual Studio

        private static readonly string entryAssemblyLocation;

        [DllImport("user32.dll")]
        private static extern int IsIconic(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern int SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern int ShowWindow(IntPtr hWnd, int nCmdShow);

        static SingleExecutable()
        {
            Assembly entryAssembly = Assembly.GetEntryAssembly();
            if (entryAssembly == null)
            {
                throw new InvalidOperationException("'SingleExecutable' initialization not possible because no entry assembly found.");
            }

            entryAssemblyLocation = entryAssembly.Location;
        }

        /// <summary>
        /// Tries to activate the main window of the first instance that has the same process as the second instance.
        /// </summary>
        /// <returns> true if activated, otherwise false </returns>
        public static bool TryActivateMainWindowOfFirstInstance()
        {
            IntPtr handle = GetMainWindowHandleOfFirstInstance();

            if (handle != IntPtr.Zero)
            {
                if (IsIconic(handle) != 0)
                {
                    ShowWindow(handle, SwRestore);
                }

                SetForegroundWindow(handle);
                return true;
            }

            return false;
        }

        public static bool TryInitializeFirstInstance(out SingleInstanceLifetime singleInstanceLiftime)
        {
            singleInstanceLiftime = new SingleInstanceLifetime(entryAssemblyLocation.Replace("\\", string.Empty));

            //// Check if it is the first instance opens the app. Only instatiate App.xaml on the first instance
            if (!singleInstanceLiftime.IsFirstInstance)
            {
                singleInstanceLiftime.Dispose();
                singleInstanceLiftime = null;
                return false;
            }

            return true;
        }

        private static IntPtr GetMainWindowHandleOfFirstInstance()
        {
            IntPtr handle = IntPtr.Zero;

            var process = Process.GetCurrentProcess();
            Process[] processes = Process.GetProcessesByName(process.ProcessName);
            foreach (Process runningProcess in processes)
            {
                if (runningProcess.Id != process.Id)
                {
                    if (runningProcess.SessionId == process.SessionId)
                    {
                        if (GetMainModuleFileName(runningProcess) == entryAssemblyLocation)
                        {
                            //// We found the running instance
                            handle = runningProcess.MainWindowHandle;
                            break;
                        }
                    }
                }
            }

            return handle;
        }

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
        }
    }
}
