// The event log the settings write their save errors to: one logger per writing class,
// writing through the program's event logger.
using System;
using System.Diagnostics;

namespace Obnotec.EventLogger
{
    /// <summary>Event ids the settings log under.</summary>
    public enum EventIdentifier
    {
        Exception
    }

    /// <summary>The event log of the class <typeparamref name="T"/>.</summary>
    public sealed class EventLogBase<T>
    {
        private static readonly EventLogBase<T> instance = new EventLogBase<T>();

        public static EventLogBase<T> Instance
        {
            get { return instance; }
        }

        /// <summary>Writes the exception as an entry of the given id and type.</summary>
        public void Error(Exception _Exception, short _EventId, EventLogEntryType _Type, bool AllUsers)
        {
            ObnotecEventLogger.Instance.WriteEntry(_Exception, _EventId, _Type, 0);
        }
    }
}
