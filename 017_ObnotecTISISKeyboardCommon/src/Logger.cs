using System.Diagnostics;

namespace Obnotec.TISIS.Keyboard.Common
{
    /// <summary>
    /// Writes this library's errors to the trace listeners.
    /// </summary>
    internal sealed class Logger
    {
        private static readonly Logger instance = new Logger();

        internal static Logger InstanceOf()
        {
            return instance;
        }

        internal void Exception(string _Message, string _StackTrace)
        {
            Trace.TraceError("{0}\n{1}", _Message, _StackTrace);
        }
    }
}
