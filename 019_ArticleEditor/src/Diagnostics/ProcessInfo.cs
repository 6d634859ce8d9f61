using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;

namespace ArticleEditor.Diagnostics
{
    /// <summary>
    /// Encapsulates diagnostic process methods and properties.
    /// </summary>
    internal class ProcessInfo
    {
        /// <summary>
        /// Only query access is requested when the process is opened below; the duplicate-handle
        /// right is not used.
        /// </summary>
        private const UInt32 PROCESS_QUERY_INFORMATION = 0x00000400;
        private const UInt32 PROCESS_DUP_HANDLE = 0x00000040;
        private const Int32 PROCESS_BASIC_INFORMATION = 0;

        [DllImport("kernel32.dll", EntryPoint = "SetLastError", ExactSpelling = true)]
        internal static extern void SetLastError(uint dwErrCode);

        /// <summary>
        /// Closes an open object handle
        /// https://msdn.microsoft.com/en-us/library/windows/desktop/ms724211(v=vs.85).aspx
        /// </summary>
        /// <param name="hObject">
        /// A valid handle to an open object.
        /// </param>
        /// <returns>
        /// If the function succeeds, the return value is nonzero.
        /// If the function fails, the return value is zero.
        /// </returns>
        [DllImport("kernel32.dll", EntryPoint = "CloseHandle", ExactSpelling = true)]
        internal static extern Int32 CloseHandle(IntPtr hObject);

        /// <summary>
        /// Opens an existing local process object.
        /// https://msdn.microsoft.com/en-us/library/windows/desktop/ms684320(v=vs.85).aspx
        /// </summary>
        /// <param name="dwDesiredAccess">The access to the process object.</param>
        /// <param name="bInheritHandle">
        /// If this value is TRUE, processes created by this process will inherit the handle.
        /// Otherwise, the processes do not inherit this handle.
        /// </param>
        /// <param name="dwProcessId">The identifier of the local process to be opened.</param>
        /// <returns>
        /// If the function succeeds, the return value is an open handle to the specified process.
        /// If the function fails, the return value is NULL.
        /// </returns>
        [DllImport("kernel32.dll", EntryPoint = "OpenProcess", ExactSpelling = true)]
        internal static extern IntPtr OpenProcess(
            UInt32 dwDesiredAccess,
            Int32 bInheritHandle,
            UInt32 dwProcessId
        );

        /// <summary>
        /// Retrieves the process identifier of the calling process.
        /// </summary>
        /// <returns>
        /// The process identifier of the calling process.
        /// </returns>
        [DllImport("kernel32.dll", EntryPoint = "GetCurrentProcessId", ExactSpelling = true)]
        internal static extern UInt32 GetCurrentProcessId();

        [DllImport("kernel32.dll", EntryPoint = "LoadLibrary", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern IntPtr LoadLibrary(string lpFileName);

        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress", ExactSpelling = true, CharSet = CharSet.Ansi)]
        internal static extern NtQueryBasicInformationProc GetNtQueryBasicInformation(IntPtr hModule, string procName);

        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress", ExactSpelling = true, CharSet = CharSet.Ansi)]
        internal static extern NtQueryDebugPortProc GetNtQueryDebugPort(IntPtr hModule, string procName);

        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress", ExactSpelling = true, CharSet = CharSet.Ansi)]
        internal static extern CheckRemoteDebuggerPresentProc GetCheckRemoteDebuggerPresent(IntPtr hModule, string procName);

        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress", ExactSpelling = true, CharSet = CharSet.Ansi)]
        internal static extern IsDebuggerPresentProc GetIsDebuggerPresent(IntPtr hModule, string procName);

        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress", ExactSpelling = true, CharSet = CharSet.Ansi)]
        internal static extern OutputDebugStringProc GetOutputDebugString(IntPtr hModule, string procName);

        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress", ExactSpelling = true, CharSet = CharSet.Ansi)]
        internal static extern EnumWindowsFunc GetEnumWindows(IntPtr hModule, string procName);

        [DllImport("user32.dll", EntryPoint = "GetClassName", CharSet = CharSet.Auto)]
        internal static extern int GetClassName(IntPtr wnd, StringBuilder lpClassName, int nMaxCount);


        [StructLayout(LayoutKind.Sequential)]
        internal class PROCESS_BASIC_INFORMATION32
        {
            internal IntPtr ExitStatus;
            internal IntPtr PebBaseAddress;
            internal IntPtr AffinityMask;
            internal IntPtr BasePriority;
            internal IntPtr ProcessId;
            internal IntPtr ParentProcessId;
        }

        internal delegate void OutputDebugStringProc([MarshalAs(UnmanagedType.LPStr)] string lpOutputString);
        internal delegate int IsDebuggerPresentProc();
        internal delegate int EnumWindowsFunc(EnumWindowsProc lpEnumFunc, IntPtr lParam);
        internal delegate int EnumWindowsProc(IntPtr wnd, IntPtr lParam);
        internal delegate int NtQueryDebugPortProc(IntPtr ProcessHandle, int ProcessInformationClass, out uint debugPort, uint ProcessInformationLength, out uint ReturnLength);
        internal delegate int NtQueryBasicInformationProc(IntPtr ProcessHandle, int ProcessInformationClass, PROCESS_BASIC_INFORMATION32 ProcessInformation, uint ProcessInformationLength, out uint ReturnLength);
        internal delegate int CheckRemoteDebuggerPresentProc(IntPtr hProcess, ref int pbDebuggerPresent);

        /// <summary>
        /// Set by the window callback during one enumeration pass. Debug clears it before each
        /// pass.
        /// </summary>
        private static bool _2KDebuggerPresent;

        /// <summary>
        /// Callback for window enumeration. Returning 0 stops the enumeration at the first matching
        /// class name; returning 1 continues it.
        /// </summary>
        private static int ProcessWindowEnumProc(IntPtr wnd, IntPtr lParam)
        {
            string[] names = new string[] { "DBWindowClass" };
            string className = GetClass(wnd);
            foreach (var name in names)
            {
                // The comparison ignores case.
                if (string.Compare(className, name, true) == 0)
                {
                    _2KDebuggerPresent = true;
                    return 0;
                }
            }
            return 1;
        }

        internal static string GetClass(IntPtr wnd)
        {
            // Capacity is passed as the buffer size, so longer class names come back cut to fit.
            StringBuilder className = new StringBuilder(260);    // 260 = max path len

            int info = GetClassName(wnd, className, className.Capacity);

            return className.ToString();
        }


        /// <summary>
        /// Throws when Debug reports a debugger, so the caller should run this before doing any
        /// work.
        /// </summary>
        internal static void NoDebug()
        {
            if (Debug())
            {
                string dllName = "Ollydbg";
                throw new Exception($"Debug detected by the program. Close {dllName} and restart the program.");
            }
        }

        /// <summary>
        /// Runs several checks in turn and returns true at the first one that reports a debugger.
        /// Any exception in the checks is swallowed, so a failing check yields false rather than an
        /// error.
        /// </summary>
        internal static bool Debug()
        {
            try
            {
                // The managed check is cheapest and comes first.
                if (Debugger.IsAttached)
                    return true;

                // Each native lookup below is skipped when GetProcAddress yields no delegate.
                IntPtr hLibNTDLL = LoadLibrary("ntdll.dll");
                IsDebuggerPresentProc ntIsDebugged = GetIsDebuggerPresent(hLibNTDLL, "NtQueryInformationProcess");
                if (ntIsDebugged != null)
                {
                    if (ntIsDebugged() != 0)
                        return true;
                }

                // get process handle
                UInt32 pid = GetCurrentProcessId();
                // The handle is opened only for the remote-debugger query and closed in the
                // finally block on every path.
                IntPtr hProc = OpenProcess(PROCESS_QUERY_INFORMATION, 0, pid);
                if (hProc != IntPtr.Zero)
                {
                    try
                    {
                        var ntQuery = GetCheckRemoteDebuggerPresent(hLibNTDLL, "NtQueryInformationProcess");
                        if (ntQuery != null)
                        {
                            int debuggerPresent = 0;
                            if (ntQuery(hProc, ref debuggerPresent) != 0 && debuggerPresent != 0)
                                return true;  // being debugged
                        }
                    }
                    finally
                    {
                        CloseHandle(hProc);
                    }
                }

                // cause ex to occur
                bool didException = false;
                try
                {
                    // Closing an arbitrary value that is not an open handle. Only a managed
                    // exception counts as detection; a failure reported through the return value
                    // is ignored.
                    CloseHandle(new IntPtr(0x12345678));
                }
                catch
                {
                    didException = true;
                }
                if (didException)
                    return true;  // being debugged

                #region dbwindow class test

                // enumerate windows and check their class names
                try
                {
                    // The window-class test runs in its own try block, so a failure here does not
                    // skip returning false.
                    IntPtr hModUser = LoadLibrary("user32.dll");
                    var enumWindows = GetEnumWindows(
                                                            hModUser,
                                                            "EnumWindows"
                    );
                    if (enumWindows != null)
                    {
                        _2KDebuggerPresent = false;
                        // The delegate instance must stay alive for the whole call; it is
                        // referenced until enumWindows returns.
                        int ret = enumWindows(new EnumWindowsProc(ProcessWindowEnumProc), IntPtr.Zero);

                        if (_2KDebuggerPresent)
                            return true;
                    }
                }
                catch { }
                #endregion
            }
            catch { }

            return false;
        }
    }
}
