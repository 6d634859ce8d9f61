/*
 * Exposes kernel32's SwitchToThread, which yields the processor to another ready thread.
 */
using System.Runtime.InteropServices;

namespace MeldeRix.Util {
    public static class Win32 {
        [DllImport("kernel32.dll")]
        public static extern bool SwitchToThread();
    }
}
