/*
 * Windows API imports: attaching to a parent process's console, checking whether a window is
 * minimized, showing it, and bringing it to the foreground.
 */
using System;
using System.Runtime.InteropServices;

namespace DaltaNex
{
    internal static class NativeMethods
    {
        [DllImport("kernel32.dll")]
        internal static extern bool AttachConsole(int dwProcessId);

        [DllImport("user32.dll")]
        internal static extern bool IsIconic(IntPtr hWnd);

        [DllImport("user32.dll")]
        internal static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll")]
        internal static extern bool SetForegroundWindow(IntPtr hWnd);
    }
}
