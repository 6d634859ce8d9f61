// EventLogger.Instance as the settings manager and the file ribbon call it: inside Obnotec.TISIS.* the
// name EventLogger is the namespace Obnotec.EventLogger, so Instance is a class of that namespace
// writing to the program's event log (060 ObnotecEventLogger) and to its trace (Logger.WriteLog).
using System;
using System.Diagnostics;

namespace Obnotec.EventLogger
{
    internal static class Instance
    {
        /// <summary>An exception, with its event id, entry type and category.</summary>
        public static void LogEvent(Exception _Exception, int _EventId, EventLogEntryType _Type, int _Category)
        {
            ObnotecEventLogger.Instance.WriteEntry(_Exception, _EventId, _Type, _Category);
        }

        /// <summary>A message, with its entry type, event id and category.</summary>
        public static void LogEvent(string _Message, EventLogEntryType _Type, int _EventId, int _Category)
        {
            Logger.Instance.WriteLog(_Message, _Type, (short)_EventId, _Category);
        }

        public static void WriteEntry(Exception _Exception, int _EventId, EventLogEntryType _Type, int _Category)
        {
            ObnotecEventLogger.Instance.WriteEntry(_Exception, _EventId, _Type, _Category);
        }

        /// <summary>What a user did (user, computer, action, details, the command's title) as an information entry.</summary>
        public static void LogUserAction(string _UserName, string _MachineName, string _Action, string _Detail1, string _Detail2, object _Title)
        {
            Logger.Instance.WriteLog(string.Format("{0}@{1}: {2} {3} {4} ({5})", _UserName, _MachineName, _Action, _Detail1, _Detail2, _Title),
                EventLogEntryType.Information, 0, 0);
        }
    }
}
