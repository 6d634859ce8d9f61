// The screen's logging (App.OnStartup, InitOptionsErrorLogger): the start entry of the system event
// log and the log folder with its categories, both written through the trace listeners as 060's
// ObnotecEventLogger does.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using Obnotec.EventLogger.Data;

namespace TISIS.EventLogger.Common
{
}

namespace Obnotec.EventLogger.Data
{
    /// <summary>The categories the screen adds by name (ids 2 to 6).</summary>
    public enum EnumObnotecAvailableCategory : short
    {
        Debug = 2,
        FunctionEntries = 3,
        FunctionExits = 4,
        Successes = 5,
        Warnings = 6,
    }

    /// <summary>A log category: id, name and description.</summary>
    public class ObnotecLoggerCategory
    {
        public ObnotecLoggerCategory(short _Id, string _Name, string _Description)
        {
            Id = _Id;
            Name = _Name;
            Description = _Description;
        }

        public short Id { get; private set; }

        public string Name { get; private set; }

        public string Description { get; private set; }

        /// <summary>A new list for the categories; the caller adds its own.</summary>
        public static List<ObnotecLoggerCategory> InitializeAvailableCategories()
        {
            return new List<ObnotecLoggerCategory>();
        }
    }
}

namespace Obnotec.EventLogger.Common
{
    /// <summary>Entries of the system event log, written to the trace listeners.</summary>
    public static class SystemEventLogger
    {
        public static void WriteEntry(Assembly _Source, string _Message, EventLogEntryType _Type, int _EventId, int _Category)
        {
            string message = string.Format("{0} event {1} (category {2}): {3}", _Source.GetName().Name, _EventId, _Category, _Message);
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
    }

    /// <summary>The program's log file in the log folder.</summary>
    public static class ObnotecLogger
    {
        /// <summary>Opens the log file <paramref name="_LogName"/>.log in <paramref name="_Path"/> as a trace listener.</summary>
        public static void Initialize(Assembly _Source, string _ApplicationName, string _Path, List<ObnotecLoggerCategory> _Categories, string _LogName)
        {
            Trace.Listeners.Add(new TextWriterTraceListener(Path.Combine(_Path, _LogName + ".log"), _ApplicationName));
            Trace.AutoFlush = true;
        }
    }
}
