// The program's logger forms (Logger, EventLogger.Logger, EventLogger.EventLogger, EventLogger.EventLog,
// RISEventLoggerFactory): every shape writes through 060's ObnotecEventLogger (exception entries) or the trace
// listeners (messages). The log name is the name of the running application.
using System;
using System.Diagnostics;
using System.Reflection;
using Obnotec.EventLogger;

namespace Obnotec.TISIS
{
    internal sealed class Logger
    {
        private static readonly Logger s_Instance = new Logger();

        private Logger()
        {
        }

        public static Logger Instance { get { return s_Instance; } }

        public static Logger Default { get { return s_Instance; } }

        public static Logger TCPLogger { get { return s_Instance; } }

        public static Logger GetDefault()
        {
            return s_Instance;
        }

        /// <summary>Name of the log the entries go to: the running application's name.</summary>
        public static string EventLogName
        {
            get { return LogNames.ApplicationName; }
        }

        public static void WriteEntry(string _LogName, Exception _Exception, int _EventId, EventLogEntryType _Type, int _Category)
        {
            ObnotecEventLogger.Instance.WriteEntry(_Exception, _EventId, _Type, _Category);
        }

        public static void WriteException(string _LogName, Exception _Exception, short _EventId, EventLogEntryType _Type, int _Category)
        {
            ObnotecEventLogger.Instance.WriteEntry(_Exception, _EventId, _Type, _Category);
        }

        public static void Log(string _Source, Exception _Exception, int _EventId, EventLogEntryType _Type, int _Category)
        {
            ObnotecEventLogger.Instance.WriteEntry(_Exception, _EventId, _Type, _Category);
        }

        public static void AddInformationDetailed(string _Message, string _Detail1, string _Detail2, int _EventId)
        {
            Trace.TraceInformation("Event {0}: {1} {2} {3}", _EventId, _Message, _Detail1, _Detail2);
        }

        public void Log(Exception _Exception, short _EventId, EventLogEntryType _Type, int _Category)
        {
            ObnotecEventLogger.Instance.WriteEntry(_Exception, _EventId, _Type, _Category);
        }

        public void Log(object _User, object _Component, object _Category, string _Action, string _Message, object _Event)
        {
            Trace.TraceInformation("{0} {1}/{2} {3}: {4} ({5})", _User, _Component, _Category, _Action, _Message, _Event);
        }

        public void Error(MethodBase _Method, Exception _Exception, short _EventId, EventLogEntryType _Type, int _Category)
        {
            ObnotecEventLogger.Instance.WriteEntry(_Exception, _EventId, _Type, _Category);
        }

        public void NotifyUser(string _UserName, DateTime _Time, string _Action, string _OldValue, string _NewValue, object _Viewer)
        {
            Trace.TraceInformation("{0} {1:s} {2}: {3} -> {4} ({5})", _UserName, _Time, _Action, _OldValue, _NewValue, _Viewer);
        }
    }

    internal static class LogNames
    {
        public static string ApplicationName
        {
            get
            {
                Assembly entry = Assembly.GetEntryAssembly() ?? typeof(LogNames).Assembly;
                return entry.GetName().Name;
            }
        }
    }
}

namespace Obnotec.EventLogger
{
    internal sealed class Logger
    {
        private static readonly Logger s_Instance = new Logger();

        private Logger()
        {
        }

        public static Logger Instance { get { return s_Instance; } }

        public static void WriteLine(Type _Source, Exception _Exception, short _EventId, EventLogEntryType _Type, int _Category)
        {
            ObnotecEventLogger.Instance.WriteEntry(_Exception, _EventId, _Type, _Category);
        }

        public static void LogError(string _Source, Exception _Exception, int _EventId, EventLogEntryType _Type, int _Category)
        {
            ObnotecEventLogger.Instance.WriteEntry(_Exception, _EventId, _Type, _Category);
        }

        public void WriteLog(string _Message, EventLogEntryType _Type, short _EventId, int _Category)
        {
            string message = string.Format("Event {0} (category {1}): {2}", _EventId, _Category, _Message);
            if (_Type == EventLogEntryType.Error || _Type == EventLogEntryType.FailureAudit)
                Trace.TraceError(message);
            else if (_Type == EventLogEntryType.Warning)
                Trace.TraceWarning(message);
            else
                Trace.TraceInformation(message);
        }
    }

    internal static class EventLogger
    {
        public static void Log(string _Source, Exception _Exception, int _EventId, EventLogEntryType _Type, int _Category)
        {
            ObnotecEventLogger.Instance.WriteEntry(_Exception, _EventId, _Type, _Category);
        }
    }

    internal static class EventLog
    {
        public static void WriteEntry(string _Source, Exception _Exception, short _EventId, EventLogEntryType _Type, bool _Notify)
        {
            ObnotecEventLogger.Instance.WriteEntry(_Exception, _EventId, _Type, 0);
        }
    }

    internal sealed class RISEventLoggerFactory
    {
        private static readonly RISEventLoggerFactory s_Logger = new RISEventLoggerFactory();

        public static RISEventLoggerFactory Create()
        {
            return s_Logger;
        }

        public void Log(object _Source, Exception _Exception, EventLogEntryType _Type)
        {
            ObnotecEventLogger.Instance.WriteEntry(_Exception, 0, _Type, 0);
        }
    }
}
