/*
 * Wraps one external program that can be brought to the front, started or closed. Its start path,
 * arguments and process name go to XML; its icon and live process do not. ShowApplication takes
 * one of two routes. A StartPath of "explorer", or one holding ":\", is matched against open shell
 * windows by folder path, and anything else against running processes by Name. When nothing
 * matches, Run starts StartPath with Arguments and stores the process. Initialize fills Icon once
 * StartPath is set, Close ends the stored process, and every property setter raises
 * PropertyChanged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Media.Imaging;
using System.Drawing;
using System.Windows;
using SHDocVw;
using Shell32;
using System.Xml.Serialization;

namespace Obnotec.TISIS.Pilot
{
    public class ExternalApplication : INotifyPropertyChanged, ICloneable
    {
        private BitmapSource _icon;

        private Process _process;

        private string _name;

        /// <summary>
        /// Icon and Process hold runtime state only, so Name, StartPath and Arguments are all that
        /// survive XML serialization.
        /// </summary>
        [XmlIgnore]
        public BitmapSource Icon//Represent the Icon Instance
        {
            get { return _icon; }
            set { _icon = value; OnPropertyChanged("Icon"); }
        }

        [XmlIgnore]
        public Process Process//Represent the Executable Instance
        {
            get { return _process; }
            set { _process = value; OnPropertyChanged("Process"); }
        }

        [XmlElement]
        public string Name//Represent the Internet Explorer Object Name
        {
            get { return _name; }
            set { _name = value; OnPropertyChanged("Name"); }
        }

        private string _startPath;

        private string _arguments;

        [XmlElement]
        public string StartPath
        {
            get { return _startPath; }
            set { _startPath = value; OnPropertyChanged("StartPath"); }
        }

        [XmlElement]
        public string Arguments
        {
            get { return _arguments; }
            set { _arguments = value; OnPropertyChanged("Arguments"); }
        }


        /// <summary>
        /// For example "Explorer" and "C:\Data" give true, while "notepad.exe" gives false.
        /// </summary>
        private bool IsExplorer
        {
            get
            {
                return (((this.StartPath.ToLower().CompareTo("explorer") == 0) ||
                    this.StartPath.Contains(":\\")));
            }
        }

        public void ShowApplication()
        {

            // Folder-style entries are looked up among open shell windows by location instead of
            // through the stored Process.
            if (this.IsExplorer)
            {
                // Allows to search exisiting generator windows
                IEnumerable<InternetExplorer> ieV =
                    new ShellWindows().Cast<InternetExplorer>();

                foreach (InternetExplorer ie in ieV)
                {
                    bool isForeground = NativeMethods.SetForegroundWindow(new IntPtr(ie.HWND));
                }

                // This query is lazy, so each use below (FirstOrDefault and Count) enumerates the
                // shell windows again. Windows with no LocationURL are dropped first so the Uri
                // constructor is never given null or an empty string.
                IEnumerable<Tuple<InternetExplorer, string>> explorerWindows = ieV
                    .Where(c => !string.IsNullOrEmpty(c.LocationURL))
                    .Select(ie => Tuple.Create(ie, new Uri(ie.LocationURL).LocalPath));

                // Find application window
                Tuple<InternetExplorer, string> existingExplorerWindow = explorerWindows
                    .FirstOrDefault(ExplorerTestProc);

                if (existingExplorerWindow == null)
                {
                    // Run the application if it is closed
                    this.Run();
                }
                else
                {
                    bool isForeground = NativeMethods.SetForegroundWindow(new IntPtr(existingExplorerWindow.Item1.HWND));
                }

                // Count of existing generator instances
                Console.WriteLine(explorerWindows.Count());
                return;
            }
            else
            {
                // A cached process is reused only while it is still running; otherwise the running
                // processes are searched again.
                if ((this.Process == null) || (this.Process.HasExited))
                {
                    // ProcessName has no ".exe" and both sides are lowercased, so a Name of
                    // "Notepad" matches notepad.exe.
                    this.Process = Process.GetProcesses().FirstOrDefault(ConsoleProc);
                }

                // Run the application if it is closed
                if (this.Process == null)
                {
                    // Run stores the new process itself; returning means a just-started
                    // application is not passed to ShowWindow in this call.
                    Run();
                    return;
                }

                // Show the application window if it is hidden
                ShowWindow(Process.MainWindowHandle);
            }
        }

        public void Close()
        {
            if (this.Process != null)
            {
                if (!this.Process.HasExited)
                {
                    // The main window is asked to close first, and the process is killed only if
                    // it is still running after 1000 ms.
                    bool result = this.Process.CloseMainWindow();

                    if (!this.Process.WaitForExit(1000))
                    {
                        this.Process.Kill();
                    }
                }
            }
        }

        public void Initialize()
        {
            try
            {
                // Folder-style entries take their icon from a fixed file under Program Files, not
                // from StartPath.
                if (IsExplorer)
                {
                    Icon = new BitmapImage(
                        new Uri(
                            Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + @"\Common Files\microsoft shared\MSInfo\msinfo32.exe"
                            )
                        );
                }
                else
                {
                    // Any exception, including one from a path GetPath could not resolve, lands in
                    // the catch and leaves Icon unchanged.
                    System.Drawing.Icon icon = System.Drawing.Icon.ExtractAssociatedIcon(GetPath(this.StartPath));

                    // Convert System.Drawing.Icon to BitmapSource
                    this.Icon = System.Windows.Interop.Imaging.CreateBitmapSourceFromHIcon(icon.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Returns ca as given if that file exists; otherwise it tries each PATH entry in order,
        /// first Path.Combine(dir, ca) and then dir + "Software\" + ca. With PATH "C:\Tools;C:\Bin"
        /// and app.exe only in C:\Bin, the result is "C:\Bin\app.exe"; with no hit it is
        /// String.Empty.
        /// </summary>
        private string GetPath(string ca)
        {
            if (File.Exists(ca)) return ca;

            string limitedString = "Software\\";

            var allDirs = Environment.GetEnvironmentVariable("Path").Split(';');
            for (int i = 0; i < allDirs.Length; i = i + 1)
            {
                string path = allDirs[i];
                if (File.Exists(Path.Combine(path, ca))) return Path.Combine(path, ca);
                if (File.Exists(path + limitedString + ca)) return path + limitedString + ca;
            }
            return String.Empty;
        }

        private void Run()
        {
            try
            {
                // A failed start is swallowed and Process keeps its previous value.
                this.Process = Process.Start(this.StartPath, this.Arguments);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Two native calls in sequence: the first sets the window's show state, the second adjusts
        /// placement using the given flag value.
        /// </summary>
        private void ShowWindow(IntPtr hWnd)
        {
            NativeMethods.ShowWindow(hWnd, 9);
            NativeMethods.SetWindowPos(hWnd, new IntPtr(0), 0, 0, 0, 0, 0x0043);
        }


        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string _PropertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }

        /// <summary>
        /// Matches an explorer window given its path
        /// </summary>
        /// <param name="hWndTest">window we test</param>
        private bool ExplorerTestProc(Tuple<InternetExplorer, string> hWndTest)
        {
            return hWndTest.Item2 == this.StartPath;
        }

        /// <summary>
        /// Matches a process given its process name
        /// </summary>
        /// <param name="processTest">process we test</param>
        private bool ConsoleProc(Process processTest)
        {
            return processTest.ProcessName.ToLower() == this.Name.ToLower();
        }

        /// <summary>
        /// Only the three serialized settings are copied, so the clone needs its own Initialize
        /// before it has an Icon and starts with no tracked Process.
        /// </summary>
        public object Clone()
        {
            ExternalApplication clone = new ExternalApplication();
            clone.StartPath = this.StartPath;
            clone.Name = this.Name;
            clone.Arguments = this.Arguments;

            return clone;
        }

        public delegate bool EnumThreadWindowsCallback(IntPtr hwnd, int lParam);
    }
}
