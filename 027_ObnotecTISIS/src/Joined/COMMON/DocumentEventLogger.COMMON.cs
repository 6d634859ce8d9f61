// EventLogger as the documents name it (EventLogger.LogEntry, EventLogger.GetAssemblyApplicationName,
// EventLogger.RISEventLoggerFactory): the same event log the other logger forms write to (060 ObnotecEventLogger).
using System;
using System.Diagnostics;
using Obnotec.EventLogger;

namespace Obnotec.TISIS.Document
{
    internal static class EventLogger
    {
        public static string GetAssemblyApplicationName()
        {
            return LogNames.ApplicationName;
        }

        public static void LogEntry(string _LogName, Exception _Exception, int _EventId, EventLogEntryType _Type, int _Category)
        {
            ObnotecEventLogger.Instance.WriteEntry(_Exception, _EventId, _Type, _Category);
        }

        internal static class RISEventLoggerFactory
        {
            public static Obnotec.EventLogger.RISEventLoggerFactory Create()
            {
                return Obnotec.EventLogger.RISEventLoggerFactory.Create();
            }
        }
    }
}

namespace Obnotec.TISIS.Controls.Transfer
{
    /// <summary>
    /// Global as the transfer steps name it: texts by key (as Localization.Global). The application events
    /// (Global.Enum.EnumEvent) stand in SHELL's namespace Obnotec.TISIS.Global.Enum.
    /// </summary>
    internal static class Global
    {
        public static string GetString(string _Key) { return Obnotec.TISIS.Localization.LocalizationManager.GetLocalizedString(_Key); }
    }
}
