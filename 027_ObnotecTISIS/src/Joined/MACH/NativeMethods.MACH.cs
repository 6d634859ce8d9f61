using System;
using System.Runtime.InteropServices;

namespace Obnotec.TISIS
{
    /// <summary>
    /// The user32 window functions the program calls (ExternalApplication brings an external
    /// application's window to the front and restores it; the main view model brings a window to
    /// the front). Partial: other files add the functions their callers use.
    /// </summary>
    internal static partial class NativeMethods
    {
        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);
    }
}
