// The rights, log and text names the gantt's operation elements check and
// write under, joined to the program's rights manager (044) and loggers. Event ids and categories
// are hidden values: throwing stand-ins.
using System;
using System.Diagnostics;
using TISIS.UserRights.Data;
using TISIS.UserRights.Data.Right;
using TISIS.UserRights.Data.Users;

namespace Obnotec.TISIS.Controls.AdvancedGantt.Components
{
    /// <summary>The rights of the logged-in user (<see cref="UserRightsManager"/>).</summary>
    internal static class UserRightsProvider
    {
        public static Obnotec.TISIS.Views.MonitorView.ActiveUser Current
        {
            get { return Obnotec.TISIS.Views.MonitorView.ActiveUser.Instance; }
        }
    }

    /// <summary>The logged-in user whose rights are checked.</summary>
    internal sealed class CurrentUser
    {
        private static readonly CurrentUser s_Instance = new CurrentUser();

        public static CurrentUser Instance
        {
            get { return s_Instance; }
        }

        /// <summary>The user the rights manager holds as logged in (null: none).</summary>
        public User Right
        {
            get { return UserRightsManager.InstanceOf().CurrentUser; }
        }
    }

    /// <summary>Grants a right to a user when the rights manager allows it for that (logged-in) user.</summary>
    internal sealed class RightAccessManager
    {
        private static readonly RightAccessManager s_Instance = new RightAccessManager();

        public static RightAccessManager Instance
        {
            get { return s_Instance; }
        }

        public bool GetAccessClearance(User _User, UserRightsEnum _Right)
        {
            return _User != null && _User.HasRight(_Right);
        }
    }

    /// <summary>Writes an exception of a gantt element to the program's log.</summary>
    internal static class RWLog
    {
        public static void Write(object _Source, Exception _Exception, int _EventId, EventLogEntryType _Type)
        {
            Obnotec.EventLogger.Logger.WriteLine(_Source == null ? typeof(RWLog) : _Source.GetType(), _Exception, (short)_EventId, _Type, 0);
        }
    }

    /// <summary>Event ids of the log (hidden values).</summary>
    internal static class EventsDef
    {
        internal static class EnumEvts
        {
            internal static int ERR_IN_METHOD { get { throw new NotSupportedException("The event id is not available."); } }
        }
    }

    /// <summary>Debug event ids (hidden values).</summary>
    internal static class DebugEventIdentifier
    {
        internal static short OperationInsertException { get { throw new NotSupportedException("The event id is not available."); } }
    }

    /// <summary>Debug message categories (hidden values).</summary>
    internal static class EnumDebugMessageCategoryIdentifier
    {
        internal static int Diagram { get { throw new NotSupportedException("The category id is not available."); } }
    }
}

namespace Obnotec.TISIS.Localization
{
    internal static partial class current
    {
        internal static partial class MessageBox
        {
            public static string OperationUsedByProgramText() { return LocalizationManager.GetLocalizedString("OperationUsedByProgramText"); }
            public static string OperationUsedByProgramTitle() { return LocalizationManager.GetLocalizedString("OperationUsedByProgramTitle"); }
        }
    }
}

namespace Obnotec.TISIS.Controls.AdvancedGantt
{
    // The chart's data: the shown program document (its machine).
    public partial class GanttChart
    {
        /// <summary>The program document the chart shows (<see cref="Program"/>).</summary>
        public Obnotec.TISIS.Document.ProgramDocumentBase GanttData => Program;
    }

    internal static class GanttChartMachine
    {
        extension(Obnotec.TISIS.Database.MachineBase _Machine)
        {
            /// <summary>The machine's structure: the machine with its axes and channels.</summary>
            public Obnotec.TISIS.Database.MachineBase MachineStructure => _Machine;
        }
    }
}

namespace Obnotec.TISIS.Service.Common
{
    /// <summary>Writes an exception to the log named by the service manager (through <see cref="Obnotec.TISIS.Logger"/>).</summary>
    internal static class ClassEventLogging
    {
        public static void LogException(string _LogName, Exception _Exception, short _EventId, EventLogEntryType _Type, int _Category)
        {
            Obnotec.TISIS.Logger.WriteException(_LogName, _Exception, _EventId, _Type, _Category);
        }
    }
}

namespace Obnotec.TISIS.Controls.AdvancedGantt.Components
{
    /// <summary>The application as the gantt's popup reaches its services: the log file name.</summary>
    internal static class TISISApp
    {
        public static TISISAppServiceManager GetServiceManager()
        {
            return TISISAppServiceManager.Instance;
        }
    }

    internal sealed class TISISAppServiceManager
    {
        public static readonly TISISAppServiceManager Instance = new TISISAppServiceManager();

        /// <summary>Name of the log the entries go to (<see cref="Obnotec.TISIS.Logger.EventLogName"/>).</summary>
        public string GetNameOfFile()
        {
            return Obnotec.TISIS.Logger.EventLogName;
        }
    }

    /// <summary>Log event ids (hidden values).</summary>
    internal static class EnumLogEventID
    {
        internal static short ProgramManager { get { throw new NotSupportedException("The event id is not available."); } }
    }

    /// <summary>Log categories (hidden values).</summary>
    internal static class EnumLogCategoryID
    {
        internal static int LogException { get { throw new NotSupportedException("The category id is not available."); } }
    }

    /// <summary>The gantt as the source of the log entries of its elements.</summary>
    internal sealed class ApplicationPlugIn
    {
        public static readonly ApplicationPlugIn Instance = new ApplicationPlugIn();
    }

    /// <summary>Writes an exception of a source to the log; its event id and category are hidden values.</summary>
    internal static class EventLogHelper
    {
        public static void WriteException(object _Source, Exception _Exception)
        {
            throw new NotSupportedException("The event id of the entry is not available.", _Exception);
        }
    }
}
