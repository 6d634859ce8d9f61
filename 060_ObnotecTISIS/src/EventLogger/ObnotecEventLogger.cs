using System;
using System.Diagnostics;

namespace Obnotec.EventLogger
{
    /// <summary>
    /// Writes the product's event entries (exception, event id, entry type, category) to the trace
    /// listeners.
    /// </summary>
    public sealed class ObnotecEventLogger
    {
        private static readonly ObnotecEventLogger _Instance = new ObnotecEventLogger();

        public static ObnotecEventLogger Instance
        {
            get { return _Instance; }
        }

        public static ObnotecEventLogger GetInstance()
        {
            return _Instance;
        }

        public void WriteEntry(Exception _Exception, int _EventId, EventLogEntryType _Type, int _Category)
        {
            string message = string.Format("Event {0} (category {1}): {2}", _EventId, _Category, _Exception);
            switch (_Type)
            {
                case EventLogEntryType.Error:
                case EventLogEntryType.FailureAudit:
                    Trace.TraceError(message);
                    break;
                case EventLogEntryType.Warning:
                    Trace.TraceWarning(message);
                    break;
                default:
                    Trace.TraceInformation(message);
                    break;
            }
        }

        public void Log(Exception _Exception, short _EventId, EventLogEntryType _Type, int _Category)
        {
            WriteEntry(_Exception, _EventId, _Type, _Category);
        }
    }
}
