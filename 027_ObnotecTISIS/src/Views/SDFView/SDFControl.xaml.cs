/*
 * Hosts an external SDF.exe process inside this WPF control by re-parenting one of its child
 * windows into a WindowsFormsHost. Show starts the process on demand through StartSDF. StartSDF
 * waits for the main window, stores it and its edit child in m_SDFWindow and m_SDFParentWindow,
 * and then calls Show and Resize to move and size that child inside the host. Focus and key
 * events, SendKey and SetInputFocus all bring the SDF main window to the foreground. An Exited
 * handler restarts the process; StopSDF and Dispose detach that handler before shutting the
 * process down.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using Microsoft.Win32;

namespace Obnotec.TISIS.Views.SDFView
{
    public partial class SDFControl : UserControl, IDisposable
    {
        [DllImport("user32.dll", SetLastError = true)]
        public static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll")]
        private static extern int SetWindowLong(IntPtr WindowHandle, int WindowIndex, int Value);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern int SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

        [DllImport("user32.dll")]
        private static extern bool ShowWindow(IntPtr WindowHandle, int State);

        [DllImport("user32.dll")]
        private static extern IntPtr SetParent(IntPtr WindowHandle, IntPtr WindowParent);

        [DllImport("user32.dll")]
        static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll")]
        static extern IntPtr FindWindowEx(IntPtr hwndParent, IntPtr hwndChildAfter, string strClassName, string lpWindowName);

        [DllImport("User32.dll")]
        private static extern int SetForegroundWindow(IntPtr _Hwnd);

        public static int GWL_STYLE = -16;
        public static int WS_BORDER = 0x00800000;       // The window has a thin-line border.
        public static int WS_DLGFRAME = 0x00400000;     // The window has a border of a style typically used with dialog boxes.
        /// <summary>
        /// 0x00800000 | 0x00400000 gives 0x00C00000, the border and dialog-frame bits together.
        /// </summary>
        public static int WS_CAPTION = WS_BORDER | WS_DLGFRAME;
        public static int WS_THICKFRAME = 0x00040000;   // The window has a sizing border.
        public static int WS_MAXIMIZE = 0x01000000;     // The window is initially maximized.  
        public static int WS_MINIMIZE = 0x20000000;     // The window is initially minimized.
        public static int WS_SYSMENU = 0x00080000;      // The window has a window menu on its title bar.

        private const int HWND_TOP = 0;
        private const int SW_SHOW = 5;
        /// <summary>
        /// Set by StartSDF and cleared to null by StopSDF; when it is null or its process has
        /// exited, the next Show starts a new process.
        /// </summary>
        private Process m_SDFProcess;

        private IntPtr m_SDFWindow;
        /// <summary>
        /// Holds the child window found by GetSDFEditWindow, not a parent; Show moves this window
        /// into the host and Resize sizes it.
        /// </summary>
        private IntPtr m_SDFParentWindow;

        public SDFControl()
        {
            InitializeComponent();
            // The host gets an empty Panel as its child, but Show parents the SDF window to the
            // host's own Handle, not to this panel.
            MyWindowsFormsHost.Child = new System.Windows.Forms.Panel();
            // Gaining focus or receiving a key press only brings the SDF main window to the
            // foreground; the key itself is not passed on.
            this.GotFocus += new RoutedEventHandler(SDFControl_GotFocus);
            this.KeyDown += SDFControl_KeyDown;
        }

        void SDFControl_GotFocus(object sender, RoutedEventArgs e)
        {
           int iRetVal = SetForegroundWindow(m_SDFWindow);
        }

        public void Show()
        {
            try
            {
                // A new process is needed on first use and after the previous one has exited;
                // StartSDF calls Show again once the window exists.
                if (m_SDFProcess == null || m_SDFProcess.HasExited)
                    StartSDF();

                // The main window gets state 0, then its edit child is re-parented under the host
                // and shown with SW_SHOW; exceptions are swallowed so Resize and the focus call
                // still run.
                ShowWindow(m_SDFWindow, 0);
                
                SetParent(m_SDFParentWindow, MyWindowsFormsHost.Handle);

                bool bShow = ShowWindow(m_SDFParentWindow, SW_SHOW);
            }
            catch (System.Exception ex)
            {
            }
            Resize();
            this.SetInputFocus();
        }

        private IntPtr GetSDFEditWindow()
        {
            // Returns the first child of m_SDFWindow with this window class name and any title, or
            // IntPtr.Zero if there is none.
            return FindWindowEx(m_SDFWindow, IntPtr.Zero, "WindowsForms10.EDIT.app.0.3321b1b_r5_ad1", null);
        }

        /// <summary>
        /// Registry values are written before the process starts, so the program reads them when it
        /// launches. The HKLM write can throw without administrator rights; the program is then
        /// started without that value.
        /// </summary>
        private void StartSDF()
        {
            string sSDFPath = @"C:\Program Files (x86)\Obnotec-Tech\TISiS\Client\SDF.exe";

            if (System.IO.File.Exists(sSDFPath))
            {
                try
                {
                    // Registry.SetValue creates a key that does not exist yet; these values are
                    // written on every start, including restarts from m_SDFProcess_Exited.
                    Registry.SetValue(@"HKEY_CURRENT_USER\Software\VB and VBA Program Settings\SolvevioUtilities\frmSDF", "PortNumber", 2);
                    Registry.SetValue(@"HKEY_CURRENT_USER\Software\VB and VBA Program Settings\SolvevioUtilities\frmSDF", "TCP_Port", 0);
                    try
                    {
                        Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Obnotec-Tech\ServiceManager", "FS2_ExtraProcIntl", 1);
                    }
                    catch (System.Exception)
                    {
                    }

                    m_SDFProcess = new Process();
                    m_SDFProcess.StartInfo = new ProcessStartInfo(sSDFPath);
                    // Exited is raised only when EnableRaisingEvents is true; the handler restarts
                    // SDF on every exit that happens while it is attached.
                    m_SDFProcess.EnableRaisingEvents = true;
                    m_SDFProcess.Start();
                    m_SDFProcess.Exited += new EventHandler(m_SDFProcess_Exited);
                    // This busy-waits on the UI thread until the program creates a main window
                    // or exits, for up to 10000 ms.
                    DateTime started = DateTime.Now;
                    while (m_SDFProcess.MainWindowHandle == IntPtr.Zero && !m_SDFProcess.HasExited && (DateTime.Now - started) < TimeSpan.FromMilliseconds(10000))
                    {
                        System.Threading.Thread.Sleep(10);
                    }
                    // If the wait ended by timeout, this handle can still be IntPtr.Zero.
                    m_SDFWindow = m_SDFProcess.MainWindowHandle;
                    m_SDFParentWindow = GetSDFEditWindow();
                    // While the process is running, Show skips StartSDF and embeds the edit
                    // window, and Resize then fits it to the control's current size.
                    Show();
                    Resize();
                }
                catch (System.Exception ex)
                {
                }
            }
            else
            {
                // If the executable is missing, only this message box appears; m_SDFProcess stays
                // unchanged, so a later Show tries again.
                MessageBoxResult result = MessageBox.Show(
                    "Could not found application SDF.EXE.",
                    "Error", 
                    MessageBoxButton.OK, 
                    MessageBoxImage.Error);
            }
        }

        private void m_SDFProcess_Exited(object sender, EventArgs e)
        {
            // Exited is raised on a worker thread, so the restart is queued to the UI thread,
            // where StartSDF can use controls and show a message box.
            this.Dispatcher.BeginInvoke(new Action(StartSDF));
        }

        public void Hide()
        {
            try
            {
                if (m_SDFProcess != null)
                {
                    int iRetVal = SetWindowPos(m_SDFWindow, -1, 0, 0, 1, 1, 0x0010);

                    // This undoes Show: the edit child goes back under the SDF main window before
                    // that window gets state 0.
                    SetParent(m_SDFParentWindow, m_SDFWindow);
                    bool bHide = ShowWindow(m_SDFParentWindow, 5);
                    ShowWindow(m_SDFWindow, 0);
                }
            }
            catch (System.Exception ex)
            {
            }
        }

        public void StopSDF()
        {
            if (m_SDFProcess != null)
            {
                // Before shutdown, the edit child is returned to its main window and both windows
                // are passed state 5, the SW_SHOW value.
                IntPtr hOldParent = SetParent(m_SDFParentWindow, m_SDFWindow);
                bool bHide = ShowWindow(m_SDFParentWindow, 5);
                bool bHideWindow = ShowWindow(m_SDFWindow, 5);

                // Detaching first stops m_SDFProcess_Exited from restarting SDF when this shutdown
                // ends the process; a new delegate for the same method and instance removes the
                // one added in StartSDF.
                m_SDFProcess.Exited -= new EventHandler(m_SDFProcess_Exited);

                try
                {
                    IntPtr ptr = IntPtr.Zero;
                    DateTime started = DateTime.Now;

                    // Every 200 ms for up to 3000 ms (about 15 rounds), a top-level window with
                    // class thunderRT6FormDC and title Monitor is brought forward and sent F1; the
                    // loop stops as soon as the process exits.
                    while (m_SDFProcess.HasExited == false && (DateTime.Now - started) < TimeSpan.FromMilliseconds(3000))
                    {
                        ptr = FindWindow("thunderRT6FormDC", "Monitor");
                        if (ptr != IntPtr.Zero)
                        {
                            int iVal = SetForegroundWindow(ptr);
                            System.Windows.Forms.SendKeys.SendWait("{F1}");
                        }

                        System.Threading.Thread.Sleep(200);
                    }
                    // A process still running after the loop is killed, and the field is cleared
                    // even if this throws, so the next Show starts fresh.
                    if (m_SDFProcess.HasExited == false)
                        m_SDFProcess.Kill();
                }
                catch (System.Exception ex)
                {
                }
                m_SDFProcess = null;
            }
        }

        private Point GetMainWindow()
        {
            Point liReturn = new Point();

            // When called off the UI thread, the method runs itself again through a synchronous
            // Dispatcher.Invoke and returns the point the delegate captured.
            if (!this.Dispatcher.CheckAccess())
            {
                Action action = delegate
                {
                    liReturn  = GetMainWindow();
                };
                object[] arguments = new object[] {  };

                this.Dispatcher.Invoke(action, arguments);
                return liReturn;
            }

            try
            {
                // Returns this control's origin in main-window coordinates, for example (120, 40);
                // any exception gives (0, 0).
                Point parent = this.TranslatePoint(new Point(0, 0), Application.Current.MainWindow);
                Point screen = this.PointToScreen(parent);

                return parent;
            }
            catch (System.Exception ex)
            {
                return new Point();
            }
        }

        private void SDFControl_OnSizeChanged(object _Sender, SizeChangedEventArgs _E)
        {
            Resize();
        }

        private void Resize()
        {
            Point point = new Point();

            // For an 800 by 600 control, the child spans x -32 to 768 and y -25 to 575 in the
            // host's coordinates; the int casts truncate fractional sizes.
            point = new Point(-32, -25);

            int iRetVal = SetWindowPos(m_SDFParentWindow, IntPtr.Zero, (int)point.X, (int)point.Y, (int)this.ActualWidth, (int)this.ActualHeight, 0x0010);
        }

        public void Dispose()
        {
            try
            {
                if (m_SDFProcess != null && !m_SDFProcess.HasExited)
                {
                    // Unlike StopSDF, this sends no keys and does no kill: CloseMainWindow only
                    // asks the main window to close and does not wait.
                    m_SDFProcess.Exited -= new EventHandler(m_SDFProcess_Exited);
                    Hide();
                    bool bClosed = m_SDFProcess.CloseMainWindow();
                }
            }
            catch (System.Exception ex)
            {
            }
        }

        private void SDFControl_KeyDown(object sender, KeyEventArgs e)
        {
            int iRetVal = SetForegroundWindow(m_SDFWindow);
        }

        public void SendKey(string _Key)
        {
            // SendWait types into whatever window is in the foreground, so the SDF window is
            // raised first; _Key uses SendKeys notation such as {F1}.
            int iRetVal = SetForegroundWindow(m_SDFWindow);
            System.Windows.Forms.SendKeys.SendWait(_Key);
        }

        public void SetInputFocus()
        {
            int iRetVal = SetForegroundWindow(m_SDFWindow);
        }
    }
}
