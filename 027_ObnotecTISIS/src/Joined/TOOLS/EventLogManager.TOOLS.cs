using System;
using System.Diagnostics;
using Obnotec.EventLogger;

namespace Obnotec.TISIS
{
    /// <summary>
    /// The program's event log, as its callers name it (EventLogManager.Instance.WriteEntry,
    /// EventLogManager.GetEventLog()): the event logger of TISIS.Common.
    /// </summary>
    internal static class EventLogManager
    {
        public static ObnotecEventLogger Instance
        {
            get { return ObnotecEventLogger.Instance; }
        }

        public static ObnotecEventLogger GetEventLog()
        {
            return ObnotecEventLogger.Instance;
        }
    }
}

namespace Obnotec.ServiceWindows.Controls
{
    /// <summary>
    /// Writes errors and information to the given event log.
    /// </summary>
    internal static class ServiceLogger
    {
        public static void LogError(ObnotecEventLogger _EventLog, Exception _Exception, int _EventId = 0)
        {
            _EventLog.WriteEntry(_Exception, _EventId, EventLogEntryType.Error, 0);
        }

        public static void LogInformation(ObnotecEventLogger _EventLog, string _Message)
        {
            Trace.TraceInformation(_Message);
        }
    }
}
