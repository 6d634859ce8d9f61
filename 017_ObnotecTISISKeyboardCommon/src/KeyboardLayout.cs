/*
 * Wraps a Windows keyboard layout handle (HKL) and uses user32 calls to load, read and switch
 * layouts. Instances come from GetCurrent, which reads the calling thread's layout, or from Load,
 * which loads a layout from a culture. Activate then asks the focused window of the foreground
 * application to switch to the stored handle. GetCurrentKeyboardLayout needs no instance and
 * reports the foreground thread's input language as a culture.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace Obnotec.TISIS.Keyboard.Common
{
    internal partial class KeyboardLayout2
    {
        #region commons

        [DllImport("user32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern uint LoadKeyboardLayout(StringBuilder pwszKLID, uint flags);

        [DllImport("user32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern uint GetKeyboardLayout(uint idThread);

        [DllImport("user32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern uint ActivateKeyboardLayout(uint hkl, uint Flags);

        [DllImport("kernel32.dll")]
        private static extern uint GetCurrentThreadId();

        /// <summary>
        /// Layout handle, set once by a constructor and posted as the lParam of the change request
        /// in Activate.
        /// </summary>
        private readonly uint hkl;

        private KeyboardLayout2(System.Globalization.CultureInfo cultureInfo)
        {
            // The LCID is written as eight hex digits, the string form of a layout identifier; for
            // example, LCID 1033 becomes "00000409".
            StringBuilder name = new StringBuilder(cultureInfo.LCID.ToString("x8"));
            // KLF_ACTIVATE also makes the loaded layout active for the calling thread, and the
            // returned handle is stored either way.
            this.hkl = KeyboardLayout2.LoadKeyboardLayout(name, KeyboardLayoutFlags.KLF_ACTIVATE);
        }

        private KeyboardLayout2(uint hkl)
        {
            this.hkl = hkl;
        }

        public uint Handle
        {
            get { return this.hkl; }
        }

        /// <summary>
        /// Reports the calling thread's layout, not the foreground application's;
        /// GetCurrentKeyboardLayout reads that one instead.
        /// </summary>
        public static KeyboardLayout2 GetCurrent()
        {
            // user32 expects the native thread id, which differs from the managed one.
            return new KeyboardLayout2(GetKeyboardLayout(GetCurrentThreadId()));
        }

        public static KeyboardLayout2 Load(System.Globalization.CultureInfo culture)
        {
            return new KeyboardLayout2(culture);
        }

        #endregion commons

        #region Methods to determine current Keyboard Language

        [DllImport("user32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern IntPtr GetForegroundWindow();

        [DllImport("user32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern uint GetWindowThreadProcessId(IntPtr hWnd, IntPtr ProcessId);

        public static System.Globalization.CultureInfo GetCurrentKeyboardLayout()
        {
            try
            {
                // Reads the layout of the thread that owns the foreground window, so the result is
                // the language of the application the user is typing in. Only the low 16 bits of
                // the HKL, its language identifier, are kept, so 0x04090409 becomes 0x0409.
                return new System.Globalization.CultureInfo((int)(GetKeyboardLayout(GetWindowThreadProcessId(GetForegroundWindow(), IntPtr.Zero)) & 0xFFFF));
            }
            catch (Exception)
            {
                // Windows does not always report the correct value (for example, when changing the keyboard layout with Ctrl+Shift),
                // so I choose a default locale.
                return new System.Globalization.CultureInfo(0x100C);
            }
        }

        #endregion Methods to determine current Keyboard Language

        #region Methods to change Keyboard Language

        [DllImport("user32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool PostMessage(IntPtr hWnd, uint Msg, int wParam, int lParam);

        [DllImport("user32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern IntPtr GetFocus();

        [DllImport("user32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool GetGUIThreadInfo(uint idThread, ref GUITHREADINFO lpgui);

        [DllImport("user32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool AttachThreadInput(uint idAttach, uint idAttachTo, bool fAttach);

        public void Activate()
        {
            IntPtr windowHandle = IntPtr.Zero;

            // Thread that owns the foreground window; current is the thread calling this method.
            var foreground = GetWindowThreadProcessId(GetForegroundWindow(), IntPtr.Zero);
            var current = GetCurrentThreadId();

            GUITHREADINFO guiThreadInfo = new GUITHREADINFO();
            guiThreadInfo.cbSize = (uint)Marshal.SizeOf(guiThreadInfo);
            var result = GetGUIThreadInfo(foreground, ref guiThreadInfo);

            // GetFocus only sees focus within the caller's own input queue, so the two threads'
            // input is attached just long enough to read the foreground thread's focus, then
            // detached.
            AttachThreadInput(foreground, (uint)current, true);
            var currentFocus = GetFocus();
            AttachThreadInput(foreground, (uint)current, false);

            // When the thread info is available, the target is the most specific window it names:
            // the caret window, then the focused window, then the GetFocus result, then the active
            // window.
            if (result)
            {
                if (guiThreadInfo.hwndCaret != IntPtr.Zero)
                {
                    windowHandle = guiThreadInfo.hwndCaret;
                }
                else if (guiThreadInfo.hwndFocus != IntPtr.Zero)
                {
                    windowHandle = guiThreadInfo.hwndFocus;
                }
                else if (currentFocus != IntPtr.Zero)
                {
                    windowHandle = currentFocus;
                }
                else if (guiThreadInfo.hwndActive != IntPtr.Zero)
                {
                    windowHandle = guiThreadInfo.hwndActive;
                }
            }
            else
            {
                windowHandle = currentFocus;
            }

            // Falls back to the foreground window when none of the above gave a handle.
            if (windowHandle == IntPtr.Zero)
            {
                windowHandle = GetForegroundWindow();
            }

            // The request is posted, not sent, so this returns without waiting, and the target
            // window decides whether to switch; the stored handle travels as lParam.
            PostMessage(windowHandle, InputLangChangeRequestFlags.WM_INPUTLANGCHANGEREQUEST, (int)InputLangChangeRequestFlags.INPUTLANGCHANGE_FORWARD, (int)this.hkl);
        }

        #endregion Methods to change Keyboard Language
    }
}
