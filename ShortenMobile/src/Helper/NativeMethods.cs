/*
 * Wraps three coredll.dll functions behind public static methods: minimizing a window, creating a
 * shortcut and reading a device capability value. The extern declarations stay private, so callers
 * only see the wrapped forms, and the minimize and shortcut wrappers return nothing.
 */
using System;
using System.Runtime.InteropServices;

namespace ShortenMobile.Helper
{
    internal static class NativeMethods
    {
        #region Constants

        /// <summary>
        /// Show command that SendMinimizeMessage hands to ShowWindow.
        /// </summary>
        private const int SW_MINIMIZED = 6;

        #endregion

        #region private Methods

        [DllImport("coredll.dll", EntryPoint = "ShowWindow")]
        private static extern int ShowWindow(IntPtr hWnd, int nCmdShow);

        [DllImport("coredll.dll", EntryPoint = "SHCreateShortcut")]
        private static extern int SHCreateShortcut(string szShortcut, string szTarget);

        [DllImport("coredll.dll", EntryPoint = "GetDeviceCaps")]
        private static extern int GetDeviceCaps(IntPtr hdc, int nIndex);

        #endregion

        #region public Methods

        public static void SendMinimizeMessage(IntPtr hwnd)
        {
            ShowWindow(hwnd, SW_MINIMIZED);
        }

        public static void CreateShortcut(string shortcut, string target)
        {
            SHCreateShortcut(shortcut, target);
        }

        public static int GetDpi()
        {
            // Calls with a zero device context handle and the fixed index 88, passing the native
            // result straight back.
            return GetDeviceCaps(IntPtr.Zero, 88);
        }

        #endregion
    }
}
