using System;
using System.Runtime.InteropServices;

namespace Obnotec.TISIS
{
    /// <summary>
    /// The kernel32 global-memory functions the print dialogs call to hand a printer DEVMODE to the
    /// driver's settings dialog (PrintPartDialog).
    /// </summary>
    internal static partial class NativeMethods
    {
        [DllImport("kernel32.dll")]
        internal static extern IntPtr GlobalLock(IntPtr hMem);

        [DllImport("kernel32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool GlobalUnlock(IntPtr hMem);
    }

    /// <summary>
    /// The kernel32 global-memory functions PrintSupportDialog calls under the name Win32 (partial:
    /// other files add the functions their callers use).
    /// </summary>
    internal static partial class Win32
    {
        [DllImport("kernel32.dll")]
        internal static extern IntPtr GlobalLock(IntPtr hMem);

        [DllImport("kernel32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool GlobalUnlock(IntPtr hMem);

        [DllImport("kernel32.dll")]
        internal static extern IntPtr GlobalFree(IntPtr hMem);
    }
}
