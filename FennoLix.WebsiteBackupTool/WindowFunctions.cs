/*
 * Imports the Win32 FlashWindow call to flash a window's title bar.
 */
using System;
using System.Runtime.InteropServices;

namespace FennoLix.WebsiteBackupTool
{
    public class WindowFunctions
    {
        [DllImport("user32.dll")]
        public static extern bool FlashWindow(IntPtr hwnd, bool bInvert);
    }
}
