using System;
using System.Runtime.InteropServices;

namespace Obnotec.TISIS.Keyboard.Common
{
    /// <summary>
    /// The native Win32 RECT, as GUITHREADINFO carries it: the edges in pixels, in this order.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    [Serializable]
    public struct RECT
    {
        public int left;
        public int top;
        public int right;
        public int bottom;
    }
}
