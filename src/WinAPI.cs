using System;
using System.Runtime.InteropServices;
using System.Text;

namespace AutoMate.Accessibility.Toolkits.UIAutomation
{
    internal static class WinAPI
    {
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern int GetClassName(IntPtr hWnd, StringBuilder lpClassName, int nMaxCount);

        /// <summary>
        /// The Win32 class name of the window; empty for an unknown handle.
        /// </summary>
        public static string GetWindowClass(IntPtr hwnd)
        {
            StringBuilder className = new StringBuilder(256);
            GetClassName(hwnd, className, className.Capacity);
            return className.ToString();
        }
    }
}
