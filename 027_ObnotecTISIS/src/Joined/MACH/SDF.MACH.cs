using System;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;

namespace Obnotec.TISIS.Views.Pilot.SDFView
{
    /// <summary>
    /// The user32 calls the pilot SDF control docks the external SDF window with, and the names
    /// the view gives its redraw, key sending and open state.
    /// </summary>
    public partial class SDFControl
    {
        [DllImport("user32.dll", SetLastError = true)]
        private static extern int SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

        [DllImport("user32.dll")]
        private static extern bool ShowWindow(IntPtr WindowHandle, int State);

        [DllImport("user32.dll")]
        private static extern IntPtr SetParent(IntPtr WindowHandle, IntPtr WindowParent);

        [DllImport("user32.dll")]
        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll")]
        private static extern IntPtr FindWindowEx(IntPtr hwndParent, IntPtr hwndChildAfter, string strClassName, string lpWindowName);

        [DllImport("User32.dll")]
        private static extern bool SetForegroundWindow(IntPtr _Hwnd);

        /// <summary>Launches (if needed) and docks the SDF window again.</summary>
        public void ReDraw()
        {
            Show();
        }

        /// <summary>The SDF display is open while its process runs.</summary>
        public void GetIsSDFOpen(out bool _IsOpen)
        {
            _IsOpen = m_SDFProcess != null && !m_SDFProcess.HasExited;
        }

        public void SendKeyToSDF(string _Key)
        {
            SendKey(_Key);
        }
    }

    public partial class SDFMainView
    {
        private string m_RessourceString;

        /// <summary>Sets the key-code string the next <see cref="Un_do"/> sends.</summary>
        public void ChangedRessourceString(string _RessourceString)
        {
            m_RessourceString = _RessourceString;
        }

        /// <summary>Sends the key-code string set by <see cref="ChangedRessourceString"/> to the SDF display.</summary>
        public void Un_do()
        {
            SendKeyToSDF(m_RessourceString);
        }

        /// <summary>Selects a page of the SDF display by its key code.</summary>
        public void ShowPage(string _PageKey)
        {
            SendKeyToSDF(_PageKey);
        }

        public void Refresh()
        {
            sdfControl.ReDraw();
        }
    }

    public partial class SDFMenuBar
    {
        public ObservableCollection<IView> Views { get; set; }

        /// <summary>The view the bar sends its keys to.</summary>
        public SDFMainView Owner
        {
            get { return SDFMainView; }
            set { SDFMainView = value; }
        }
    }
}
