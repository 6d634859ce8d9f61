using System;
using System.Runtime.InteropServices;

namespace Obnotec.TISIS.Keyboard.Common
{
    /// <summary>
    /// Sequential layout keeps the fields in the order and packing of the native Win32
    /// GUITHREADINFO, so fields must not be reordered, added or removed. The IntPtr fields make the
    /// size differ between 32-bit and 64-bit processes, so cbSize should come from Marshal.SizeOf
    /// rather than a constant.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    [Serializable]
    public struct GUITHREADINFO
    {
        /// <summary>
        /// The structure size, in bytes. The calling process must set this member.
        /// </summary>
        public uint cbSize;

        /// <summary>
        /// The thread state. This can be one or more of the following values.
        /// </summary>
        public uint flags;

        /// <summary>
        /// The handle to the active window within the thread.
        /// </summary>
        public IntPtr hwndActive;

        /// <summary>
        /// The handle to the window that has the keyboard focus.
        /// </summary>
        public IntPtr hwndFocus;

        /// <summary>
        /// The handle to the window that has captured the mouse.
        /// </summary>
        public IntPtr hwndCapture;

        /// <summary>
        /// The handle to the window that owns any active menus.
        /// </summary>
        public IntPtr hwndMenuOwner;

        /// <summary>
        /// The handle to the window in a move or size loop.
        /// </summary>
        public IntPtr hwndMoveSize;

        /// <summary>
        /// The handle to the window that is displaying the caret.
        /// </summary>
        public IntPtr hwndCaret;

        /// <summary>
        /// The caret's bounding rectangle, in client coordinates, of the window that is displaying the caret.
        /// </summary>
        public RECT rcCaret;
    }
}
