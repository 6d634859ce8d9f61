// The main window's full screen hides the Windows taskbars and shows them again on leaving it.
using System;
using System.Runtime.InteropServices;

namespace Obnotec.TISIS
{
    public static class DesktopEnvironment
    {
        private const int SW_HIDE = 0;
        private const int SW_SHOW = 5;

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr FindWindow(string _ClassName, string _WindowName);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr FindWindowEx(IntPtr _Parent, IntPtr _ChildAfter, string _ClassName, string _WindowName);

        [DllImport("user32.dll")]
        private static extern bool ShowWindow(IntPtr _Window, int _Command);

        /// <summary>Hides the main taskbar and, with _AllTaskbars, the taskbars of the other screens.</summary>
        public static void Hide(bool _AllTaskbars)
        {
            SetTaskbars(SW_HIDE, _AllTaskbars);
        }

        /// <summary>Shows every taskbar again.</summary>
        public static void Show()
        {
            SetTaskbars(SW_SHOW, true);
        }

        private static void SetTaskbars(int _Command, bool _AllTaskbars)
        {
            IntPtr taskbar = FindWindow("Shell_TrayWnd", null);
            if (taskbar != IntPtr.Zero)
            {
                ShowWindow(taskbar, _Command);
            }
            if (_AllTaskbars)
            {
                IntPtr secondary = IntPtr.Zero;
                while ((secondary = FindWindowEx(IntPtr.Zero, secondary, "Shell_SecondaryTrayWnd", null)) != IntPtr.Zero)
                {
                    ShowWindow(secondary, _Command);
                }
            }
        }
    }
}
