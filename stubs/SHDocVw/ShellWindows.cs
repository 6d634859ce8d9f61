// Stand-in for SHDocVw.ShellWindows and SHDocVw.InternetExplorer (the Windows shell's COM interop,
// not served): the collection of the shell's open explorer windows, with each window's handle and
// the location it shows. There is no Windows shell here, so the collection holds no window.
using System.Collections;
using System.Collections.Generic;

namespace SHDocVw
{
    /// <summary>One open explorer window of the shell.</summary>
    public class InternetExplorer
    {
        /// <summary>Handle of the window.</summary>
        public int HWND { get; set; }

        /// <summary>URL of the location the window shows.</summary>
        public string LocationURL { get; set; }
    }

    /// <summary>The shell's open explorer windows.</summary>
    public class ShellWindows : IEnumerable
    {
        private readonly List<InternetExplorer> m_Windows = new List<InternetExplorer>();

        public IEnumerator GetEnumerator()
        {
            return m_Windows.GetEnumerator();
        }
    }
}
