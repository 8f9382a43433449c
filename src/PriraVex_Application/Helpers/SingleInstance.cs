/*
 * Detects whether another process with the same process name as this one is running and, if so,
 * brings that process's main window forward. It scans the process list and skips its own process
 * by id. For the first match it restores the window if it is minimized, then asks Windows to make
 * it the foreground window. Any exception during the scan is swallowed and the result found so far
 * is returned.
 */
using System;

namespace PriraVex_Application.Helpers
{
    public sealed class SingleInstance
    {
        public class User32API
        {
            /// <summary>
            /// Win32 show-window command that restores a minimized window to its earlier size and
            /// position.
            /// </summary>
            public const int SW_RESTORE = 9;

            [System.Runtime.InteropServices.DllImport("User32.dll", EntryPoint = "IsIconic")]
            public static extern bool IsIconic(IntPtr hWnd);
            [System.Runtime.InteropServices.DllImport("User32.dll", EntryPoint = "SetForegroundWindow")]
            public static extern bool SetForegroundWindow(IntPtr hWnd);
            [System.Runtime.InteropServices.DllImport("User32.dll", EntryPoint = "ShowWindow")]
            public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);
        }

        public static bool AlreadyRunning()
        {
            bool isRunning = false;

            try
            {
                var currentProcess = System.Diagnostics.Process.GetCurrentProcess();

                foreach (var process in System.Diagnostics.Process.GetProcesses())
                {
                    // Matching is by process name only, so any process with the same executable
                    // name counts; the id check keeps the current process from matching itself.
                    if (process.Id != currentProcess.Id && process.ProcessName.Equals(currentProcess.ProcessName))
                    {
                        isRunning = true;
                        var mainWindowHandle = process.MainWindowHandle;

                        if (User32API.IsIconic(mainWindowHandle))
                        {
                            User32API.ShowWindow(mainWindowHandle, User32API.SW_RESTORE);
                        }

                        User32API.SetForegroundWindow(mainWindowHandle);
                        // Only the first other instance found is brought forward.
                        break;
                    }
                }
            }
            catch
            {
                //Ignore anything here
            }

            // If an exception is thrown after a match was found, true is still returned because
            // isRunning was already set.
            return isRunning;
        }
    }
}
