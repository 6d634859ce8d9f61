using System;
using System.Diagnostics;

namespace Singletons
{
    /// <summary>
    /// Log of the exporter: writes the exceptions it catches while it formats a function, with their
    /// category, entry type and event id, to the trace listeners.
    /// </summary>
    internal sealed class Logger
    {
        private static readonly Logger instance = new Logger();

        private Logger()
        {
        }

        internal static Logger Instance
        {
            get { return instance; }
        }

        internal void Log(Exception _Exception, short _Category, EventLogEntryType _EntryType, int _EventId)
        {
            Trace.WriteLine(string.Format("{0} [{1}] category {2}, event {3}: {4}", _EntryType, _Exception.GetType().Name, _Category, _EventId, _Exception));
        }
    }
}
