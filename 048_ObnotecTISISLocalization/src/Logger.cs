using System;
using System.Diagnostics;

namespace Obnotec.TISIS.Localization
{
    /// <summary>
    /// Writes this library's errors to the trace listeners.
    /// </summary>
    internal sealed class Logger
    {
        private static readonly Logger _Instance = new Logger();

        internal static Logger Instance
        {
            get { return _Instance; }
        }

        internal void WriteExceptionToLogWithMsg(string _Message, Exception _Exception)
        {
            Trace.TraceError("{0}: {1}", _Message, _Exception);
        }
    }

    /// <summary>
    /// Writes this library's warnings to the trace listeners.
    /// </summary>
    internal static class Logging
    {
        internal static void AddLog(string _Message)
        {
            Trace.TraceWarning(_Message);
        }
    }
}
