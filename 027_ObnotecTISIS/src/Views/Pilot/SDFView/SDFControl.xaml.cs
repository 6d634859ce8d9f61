/*
 * Embeds an external desktop tool's window inside a WPF control. Show starts the tool when needed,
 * waits for its main window, finds a child window inside it and moves that child into the
 * control's WindowsFormsHost, sized to the control. Hide and StopSDF hand the child back to the
 * tool's own main window. The process object and the two window handles are shared state: the
 * launch fills them and every other method reads them, so Show must run before the focus and key
 * methods reach anything. While the Exited handler is attached, any exit of the tool starts it
 * again; StopSDF detaches the handler first, then sends Escape to a "TISIS" window and kills the
 * process after two seconds.
 */
using Microsoft.Win32;
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms.Integration;
using System.Windows.Input;

namespace Obnotec.TISIS.Views.Pilot.SDFView
{
    public partial class SDFControl : UserControl, IDisposable
    {
        /// <summary>
        /// ShowWindow command values; every ShowWindow call here passes SW_SHOW (5).
        /// </summary>
        private const int SW_HIDE = 0;
        private const int SW_SHOW = 5;

        //======================================================================
        private System.Diagnostics.Process m_SDFProcess = null;
        /// <summary>
        /// Main window of the tool, read from Process.MainWindowHandle after a launch; stays
        /// IntPtr.Zero until a launch finds one.
        /// </summary>
        private IntPtr m_SDFProcessWindowsHandle = IntPtr.Zero;
        /// <summary>
        /// Child of the tool's main window that moves between the tool and this control; it is
        /// looked up again by class name after each launch.
        /// </summary>
        private IntPtr m_HostProcessWindowsHandle = IntPtr.Zero;
        //======================================================================
        public SDFControl()
        {
            InitializeComponent();
            // Gives the WindowsFormsHost a WinForms child, so its Handle is available as the
            // parent for the tool's child window in Show.
            this.FormsHost.Child = new System.Windows.Forms.Panel();
            //----
            this.GotFocus += new RoutedEventHandler(SDFControl_GotFocus);
            // Both handlers only pass foreground focus on to the tool's main window.
            this.KeyDown += new KeyEventHandler(SDFControl_KeyDown);
        }
        //======================================================================
        //
        // Style du contenu de la fiche
        //
        //----------------------------------------------------------------------
        public static int GWL_STYLE = -16;
        //----------------------------------------------------------------------
        public static int WS_BORDER       = 0x00800000; // window with border
        public static int WS_DLGFRAME     = 0x00400000; // window with double border but not title */
         
        /// <summary>
        /// The OR of the two flags gives 0x00800000 | 0x00400000 = 0x00C00000.
        /// </summary>
        public static int WS_CAPTION       = WS_BORDER | WS_DLGFRAME; // window with a title bar */ 
        public static int WS_THICKFRAME   = 0x00040000;
        public static int WS_MAXIMIZE     = 0x01000000;
        public static int WS_MINIMIZE     = 0x20000000;
        public static int WS_SYSMENU      = 0x00080000;

        //======================================================================

        private void SDFControl_GotFocus(object sender, RoutedEventArgs e)
        {
            SetForegroundWindow(m_SDFProcessWindowsHandle);
        }

        //======================================================================
        public void Show(out bool _NewLaunch)
        {
            // Becomes true whenever this call reaches launchSDFProcess, even if no process starts,
            // because that method catches its own exceptions and only shows a message when the
            // executable is missing.
            bool m_NewLaunch = false;
            try
            {
                if (this.m_SDFProcess == null ||
                    this.m_SDFProcess.HasExited)
                {
                    //======================================================
                    // Lancement de SDF
                    //======================================================
                    launchSDFProcess();
                    m_NewLaunch = true;
                }

                // The main window is shown first; the child is then re-parented from the tool's
                // window into the FormsHost window.
                bool showResult = ShowWindow(this.m_SDFProcessWindowsHandle, SW_SHOW);

                //----------------
                // déplacement par rapport au panel
                //----------------
                IntPtr res = SetParent(this.m_HostProcessWindowsHandle, this.FormsHost.Handle);

                bool res2 = ShowWindow(this.m_HostProcessWindowsHandle, SW_SHOW);

            }
            catch (Exception)
            {
            }
            // Runs even when the try block failed, so the hosted child is still sized to the
            // control and WPF focus still lands here, where GotFocus passes it to the tool.
            this.Setnavigation();
            this.Focus();
            _NewLaunch = m_NewLaunch;
        }
        //======================================================================
        public void Show()
        {
            bool _NewLaunch;
            Show(out _NewLaunch);
        }
        //======================================================================
        private IntPtr GetTISISWindowsHandle()
        {
            // Searches the direct children of the tool's main window from the first one, matching
            // only this class name, since the window name is null; returns IntPtr.Zero when no
            // child matches.
            return FindWindowEx(this.m_SDFProcessWindowsHandle, IntPtr.Zero, "WindowsForms10.Window.8.app.0.141b42a_r6_ad1", null);
        }

        //======================================================================
        private void launchSDFProcess()
        {
            // Fixed install path; when the file is absent no process starts and only the warning
            // box below is shown.
            string SDFPath = @"C:\Program Files\SDF\SDF.exe";

            if (File.Exists(SDFPath))
            {
                try
                {
                    // Four HKCU values are set to 0 before every start, including the restarts
                    // queued by the Exited handler.
                    Registry.SetValue(@"HKEY_CURRENT_USER\Software\SDF\Settings1", "Value1", 0);
                    Registry.SetValue(@"HKEY_CURRENT_USER\Software\SDF\Settings2", "Value2", 0);
                    Registry.SetValue(@"HKEY_CURRENT_USER\Software\SDF\Settings3", "Value3", 0);
                    Registry.SetValue(@"HKEY_CURRENT_USER\Software\SDF\Settings4", "Value3", 0);

                    //======================================================
                    // Lancement de SDF
                    //======================================================
                    this.m_SDFProcess = new System.Diagnostics.Process();
                    this.m_SDFProcess.StartInfo = new System.Diagnostics.ProcessStartInfo(SDFPath);
                    // Without this the Exited event is not raised, and the automatic restart
                    // depends on that event.
                    this.m_SDFProcess.EnableRaisingEvents = true;

                    bool res3 = this.m_SDFProcess.Start();
                    this.m_SDFProcess.Exited += new EventHandler(this.m_SDFProcess_Exited);

                    // Blocks the calling thread, polling every 100 ms, until the tool has a main
                    // window or has exited, for at most 10000 ms.
                    DateTime _TTimeAtStart = DateTime.Now;
                    while (this.m_SDFProcess.MainWindowHandle == IntPtr.Zero && !this.m_SDFProcess.HasExited && DateTime.Now.Subtract(_TTimeAtStart).TotalMilliseconds < 10000) // 10 sec
                    {
                        System.Threading.Thread.Sleep(100);
                    }
                    // Still IntPtr.Zero when the loop ended on the timeout or because the tool
                    // exited; later Win32 calls then receive a zero handle.
                    this.m_SDFProcessWindowsHandle = this.m_SDFProcess.MainWindowHandle;

                    // Must follow the line above, because the child search runs inside that main
                    // window.
                    this.m_HostProcessWindowsHandle = GetTISISWindowsHandle();

                    this.UpdateLayout();
                    // Places the child at 0,0 in its current parent; after a restart that parent
                    // is the tool's own window, since only Show moves the child into this control.
                    this.Setnavigation();
                }
                catch (System.Exception)
                {
                }
            }
            else
            {
                MessageBoxResult m_MessageResult = MessageBox.Show(Base.ucToolOptions.l_SDF_Not_Installed + "\n" + Base.ucToolOptions.l_SDF_Install_Message, Base.ucToolOptions.l_SDF_Install_Title, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }


        private void m_SDFProcess_Exited(object sender, EventArgs e)
        {
            // Exited is raised off the UI thread; BeginInvoke queues the relaunch on the control's
            // dispatcher, where its wait loop can block the UI for up to 10 seconds.
            this.Dispatcher.BeginInvoke(new Action(this.launchSDFProcess));
        }

        //======================================================================
        public void Hide()
        {
            try
            {
                // Acts only after a launch created a process; the main window is moved so its left
                // edge sits at x = -640, with a width of 1280 and a height of 693.
                if (this.m_SDFProcess != null)
                {
                    //======================================================
                    // Déplacement de la fenetre en hors zone
                    //======================================================
                    SetWindowPos(this.m_SDFProcessWindowsHandle, new IntPtr(0), 0 - 640, 0, 1280, 693, 0x0040);

                    // Hands the child back to the tool's main window, reversing the SetParent done
                    // in Show.
                    SetParent(this.m_HostProcessWindowsHandle, this.m_SDFProcessWindowsHandle);
                    bool childShown = ShowWindow(this.m_HostProcessWindowsHandle, SW_SHOW);
                    bool mainShown = ShowWindow(this.m_SDFProcessWindowsHandle, SW_SHOW);
                }
            }
            catch (Exception)
            {
            }
        }
        //======================================================================
        public void StopSDF()
        {
            if (this.m_SDFProcess != null)
            {
                // Like Hide, returns the child to the tool's main window before the tool stops,
                // but without moving the main window.
                IntPtr res = SetParent(this.m_HostProcessWindowsHandle, this.m_SDFProcessWindowsHandle);
                ShowWindow(this.m_HostProcessWindowsHandle, SW_SHOW);
                bool mainShown = ShowWindow(this.m_SDFProcessWindowsHandle, SW_SHOW);

                // Detaching before the tool exits keeps m_SDFProcess_Exited from starting a new
                // instance; a new delegate removes the old one because delegates with the same
                // target and method compare equal.
                this.m_SDFProcess.Exited -= new EventHandler(this.m_SDFProcess_Exited);
                try
                {
                    IntPtr m_TISISProcessHWND = IntPtr.Zero;
                    //----
                    DateTime _TTimeAtStart = DateTime.Now;
                    // Polls every 100 ms for at most 2000 ms, about 20 tries; each try brings a
                    // top-level window of class "HH Parent" titled "TISIS" forward and sends it
                    // Escape.
                    while (!this.m_SDFProcess.HasExited && DateTime.Now.Subtract(_TTimeAtStart).TotalMilliseconds < 2000) // 2 sec
                    {
                        //----
                        // Finding TISIS client windows handle
                        m_TISISProcessHWND = FindWindow("HH Parent", "TISIS");
                        if (m_TISISProcessHWND != IntPtr.Zero)
                        {
                            bool success = SetForegroundWindow(m_TISISProcessHWND);
                            System.Windows.Forms.SendKeys.Send("{ESC}");
                        }
                        //----
                        System.Threading.Thread.Sleep(100);
                    }
                    //----
                    if (!this.m_SDFProcess.HasExited)
                        this.m_SDFProcess.Kill();
                }
                catch (Exception)
                {
                }
                // With the field null, the next Show starts a fresh process.
                this.m_SDFProcess = null;
            }
        }
        //======================================================================
        private Point PointToClient()
        {
            Point _Point;
            // Off the UI thread, Invoke reruns this method synchronously on the dispatcher and
            // hands the result back through the captured _Point.
            if (!this.Dispatcher.CheckAccess())
            {
                _Point = new Point();
                this.Dispatcher.Invoke(() => _Point = PointToClient());
                return _Point;
            }

            try
            {
                // Offset of this control's top-left corner inside the application's main window;
                // when translation throws, for example with no common visual ancestor, the catch
                // returns (0,0).
                Point _ClientPoint = this.TranslatePoint(new Point(0, 0), Application.Current.MainWindow);
                Point _ScreenPoint = this.PointToScreen(_ClientPoint);
                return _ClientPoint;
            }
            catch (Exception)
            {
                return new Point();
            }
        }
        //======================================================================
        private void SDFControl_OnSizeChanged(object _Sender, SizeChangedEventArgs _E)
        {
            // Keeps the hosted child sized to the control whenever the control resizes.
            this.Setnavigation();
        }

        #region UpdateNavigation
        private void Setnavigation()
        {
            Point _ClientPoint = new Point(0, 0);
            // The child always goes to (0,0) of its parent; the casts truncate, so an ActualWidth
            // of 800.6 gives 800 pixels.
            SetWindowPos(this.m_HostProcessWindowsHandle, new IntPtr(0), (int)_ClientPoint.X, (int)_ClientPoint.Y, (int)this.ActualWidth, (int)this.ActualHeight, 0x0040);
        }
        #endregion // UpdateNavigation
        //======================================================================
        public void Dispose()
        {
            try
            {
                if (this.m_SDFProcess != null)
                {
                    // Acts only on a running process; the Exited handler is removed before StopSDF
                    // so this shutdown queues no restart.
                    if (!this.m_SDFProcess.HasExited)
                    {
                        this.m_SDFProcess.Exited -= new EventHandler(this.m_SDFProcess_Exited);
                        this.StopSDF();
                        bool closed = this.m_SDFProcess.CloseMainWindow();
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        private void SDFControl_KeyDown(object sender, KeyEventArgs e)
        {
            // Any key press on the control only moves foreground focus to the tool and does not
            // forward the key.
            bool success = SetForegroundWindow(m_SDFProcessWindowsHandle);
        }
        //======================================================================
        public void SendKey(string _Key)
        {
            bool success = SetForegroundWindow(m_SDFProcessWindowsHandle);
            // _Key uses SendKeys syntax, for example "{ESC}" as StopSDF sends; the keys go to
            // whichever window is foreground after the call above.
            System.Windows.Forms.SendKeys.Send(_Key);
        }
        //======================================================================
        public void SetInputFocus()
        {
            // Gives the tool's main window the foreground without sending any input.
            bool success = SetForegroundWindow(m_SDFProcessWindowsHandle);
        }
    }
}
