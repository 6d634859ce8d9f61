using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;

namespace Singletons
{
    /// <summary>
    /// Platform Invoke declarations and a single check, IsDebuggerAttached, that reports whether
    /// this process appears to be debugged. The check tries several detection methods in turn and
    /// stops at the first one that reports a debugger.
    /// </summary>
    internal class NativeMethods
    {
        [DllImport("kernel32.dll", EntryPoint = "SetLastError", ExactSpelling = true)]
        internal static extern void SetLastError(uint errorCode);

        [DllImport("kernel32.dll", EntryPoint = "CloseHandle", ExactSpelling = true)]
        internal static extern int CloseHandle(nint handle);

        [DllImport("kernel32.dll", EntryPoint = "OpenProcess", ExactSpelling = true)]
        internal static extern nint OpenProcess(
            uint desiredAccess,
            int inheritHandle,
            uint processId);

        [DllImport("kernel32.dll", EntryPoint = "GetCurrentProcessId", ExactSpelling = true)]
        internal static extern uint GetCurrentProcessId();

        /// <summary>
        /// CharSet.Auto with LPTStr resolves to the Unicode entry point on Windows. SetLastError
        /// lets a failed load be inspected through Marshal.GetLastWin32Error.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "LoadLibrary", SetLastError = true, CharSet = CharSet.Auto)]
        internal static extern nint LoadLibrary([MarshalAs(UnmanagedType.LPTStr)] string fileName);

        /// <summary>
        /// The GetProcAddress declarations below bind the same export, each with a different
        /// delegate return type. The marshaller turns the returned function pointer straight into
        /// that delegate, and a zero pointer comes back as null.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress", CharSet = CharSet.Ansi, ExactSpelling = true)]
        internal static extern ProcessInfoQuery GetQueryInfoProcAddress(
            nint module,
            string procName);

        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress", CharSet = CharSet.Ansi, ExactSpelling = true)]
        internal static extern DebugPortQuery GetDebugPortProcAddress(
            nint module,
            string procName);

        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress", CharSet = CharSet.Ansi, ExactSpelling = true)]
        internal static extern DebuggerPresentQuery GetDebuggerPresentProcAddress(
            nint module,
            string procName);

        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress", CharSet = CharSet.Ansi, ExactSpelling = true)]
        internal static extern IsDebuggerPresentDelegate GetIsDebuggerPresentProcAddress(
            nint module,
            string procName);

        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress", CharSet = CharSet.Ansi, ExactSpelling = true)]
        internal static extern OutputStringDelegate GetOutputStringProcAddress(
            nint module,
            string procName);

        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress", CharSet = CharSet.Ansi, ExactSpelling = true)]
        internal static extern EnumWindowsDelegate GetEnumWindowsProcAddress(
            nint module,
            string procName);

        [DllImport("user32.dll", EntryPoint = "GetClassName", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        internal static extern int GetClassName(
            nint windowHandle,
            StringBuilder className,
            int maxCount);

        /// <summary>
        /// Sequential layout keeps the fields in declared order for native marshalling. Each field
        /// is pointer-sized, so the block is 48 bytes on a 64-bit process and 24 bytes on a 32-bit
        /// one.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal class ProcessInfoBlock
        {
            internal nint ExitStatus;
            internal nint PebBaseAddress;
            internal nint AffinityMask;
            internal nint BasePriority;
            internal nint UniqueProcessId;
            internal nint InheritedFromUniqueProcessId;
        }

        internal delegate int DebuggerPresentQuery(nint hProcess, ref int pbDebuggerPresent);

        internal delegate int ProcessInfoQuery(
            nint ProcessHandle,
            int ProcessInformationClass,
            ProcessInfoBlock ProcessInformation,
            uint ProcessInformationLength,
            out uint ReturnLength);

        internal delegate int EnumWindowsDelegate(WindowEnumCallback lpEnumFunc, nint lParam);

        internal delegate int DebugPortQuery(
            nint ProcessHandle,
            int ProcessInformationClass,
            out uint debugPort,
            uint ProcessInformationLength,
            out uint ReturnLength);

        internal delegate void OutputStringDelegate([MarshalAs(UnmanagedType.LPStr)] string lpOutputString);

        internal delegate int IsDebuggerPresentDelegate();

        internal delegate int WindowEnumCallback(nint wnd, nint lParam);

        /// <summary>
        /// Passed to OpenProcess in IsDebuggerAttached as the literal 1024u rather than through
        /// this name.
        /// </summary>
        internal const uint ProcessQueryAccess = 1024u;

        internal const uint SecondaryAccessFlag = 64u;

        internal const int ZeroFlags = 0;

        /// <summary>
        /// Set by InspectWindow during window enumeration and read afterwards. Because it is
        /// static, overlapping calls from several threads would share it.
        /// </summary>
        private static bool debuggerWindowFound;

        /// <summary>
        /// EnumWindows callback. Returning 0 stops the enumeration at the first class-name match,
        /// and returning 1 moves on to the next window.
        /// </summary>
        private static int InspectWindow(nint windowHandle, nint lParam)
        {
            string[] array = [ "Qt5QWindowToolSaveBits" ];
            string str = GetWindowClassName(windowHandle);
            string[] array2 = array;
            foreach (string str2 in array2)
            {
                // Uses a substring match, so any class name that contains the entry counts as a
                // hit. The comparison is ordinal and case-sensitive.
                if (str.Contains(str2))
                {
                    debuggerWindowFound = true;
                    return 0;
                }
            }

            return 1;
        }

        internal static string GetWindowClassName(nint windowHandle)
        {
            // Class names longer than 255 characters are truncated to the buffer capacity. If
            // GetClassName fails, the empty buffer yields an empty string, which matches nothing.
            StringBuilder stringBuilder = new(256);
            int num = GetClassName(windowHandle, stringBuilder, stringBuilder.Capacity);
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Throws InvalidOperationException when any detection method fires, and returns normally
        /// otherwise.
        /// </summary>
        internal static void ThrowIfDebugged()
        {
            if (IsDebuggerAttached())
            {
                string str = "Debugger detected";
                throw new InvalidOperationException("Application security check failed: " + str);
            }
        }

        /// <summary>
        /// Returns true at the first method that fires. Any exception from a native call is
        /// swallowed and the result is false, so a failure never surfaces as an error.
        /// </summary>
        internal static bool IsDebuggerAttached()
        {
            try
            {
                if (Debugger.IsAttached)
                {
                    return true;
                }

                // The kernel32 handle obtained here is reused further down for the
                // CheckRemoteDebuggerPresent lookup.
                nint num = LoadLibrary("kernel32.dll");
                IsDebuggerPresentDelegate? isDebuggerPresent;
                isDebuggerPresent = GetIsDebuggerPresentProcAddress(num, "IsDebuggerPresent");
                // A null delegate means the export was not found, and that step is skipped rather
                // than treated as detection.
                if (isDebuggerPresent != null && isDebuggerPresent() != 0)
                {
                    return true;
                }

                uint num2 = GetCurrentProcessId();
                // Opens the current process with the access right defined as ProcessQueryAccess,
                // without handle inheritance. A zero handle skips this step.
                nint num3 = OpenProcess(1024u, 0, num2);
                if (num3 != IntPtr.Zero)
                {
                    try
                    {
                        DebuggerPresentQuery checkRemoteDebuggerPresent = GetDebuggerPresentProcAddress(num, "CheckRemoteDebuggerPresent");
                        if (checkRemoteDebuggerPresent != null)
                        {
                            int result = 0;
                            // The call must succeed (nonzero return) and also set the flag before
                            // this counts as detection.
                            if (checkRemoteDebuggerPresent(num3, ref result) != 0 && result != 0)
                            {
                                return true;
                            }
                        }
                    }
                    finally
                    {
                        // The finally block closes the process handle on every path, including the
                        // early return true.
                        int num4 = CloseHandle(num3);
                    }
                }

                bool flag = false;
                try
                {
                    // Closes a handle value that was never opened. The step counts as detection
                    // only if this call raises a managed exception. A plain failure return is
                    // ignored.
                    int num5 = CloseHandle(new IntPtr(1234567));
                }
                catch
                {
                    flag = true;
                }

                if (flag)
                {
                    return true;
                }

                try
                {
                    nint num6 = LoadLibrary("user32.dll");
                    EnumWindowsDelegate? enumWindows = GetEnumWindowsProcAddress(num6, "EnumWindows");
                    if (enumWindows != null)
                    {
                        // The flag is reset before enumerating so that a hit left over from an
                        // earlier call cannot leak into this one.
                        debuggerWindowFound = false;
                        int result2 = enumWindows(new WindowEnumCallback(InspectWindow), IntPtr.Zero);
                        if (debuggerWindowFound)
                        {
                            return true;
                        }
                    }
                }
                catch
                {
                }
            }
            catch
            {
            }

            return false;
        }
    }
}
