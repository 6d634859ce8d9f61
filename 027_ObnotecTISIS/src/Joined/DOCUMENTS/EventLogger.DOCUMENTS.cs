using System;
using System.Diagnostics;

namespace EM.EventLog
{
    /// <summary>
    /// Event log the subprogram utilities write caught exceptions to: one trace entry per
    /// exception, with its entry type, category and event id.
    /// </summary>
    internal sealed class EventLogger
    {
        private static readonly EventLogger s_Instance = new EventLogger();

        public static EventLogger Instance
        {
            get { return s_Instance; }
        }

        public void LogException(Exception _Exception, short _Category, EventLogEntryType _EntryType, int _EventId)
        {
            if (_Exception == null) return;
            Trace.WriteLine(string.Format("[{0}] category {1}, event {2}: {3}", _EntryType, _Category, _EventId, _Exception));
        }
    }
}
