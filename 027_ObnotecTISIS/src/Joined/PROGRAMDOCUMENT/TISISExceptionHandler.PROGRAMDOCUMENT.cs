// How the document tool manager reports a failed tool catalog read
// (DocumentToolManager.ArticleOrderByPosition.cs): the exception goes to the trace log with its source, event id, entry type
// and category, and a warning box is shown. The event id is a packed constant (not available: it throws
// NotSupportedException); the category enum member is declared here.
using System;
using System.Diagnostics;
using System.Windows;

namespace Obnotec.TISIS.Document.DocumentFeatures
{
    /// <summary>Where a handled exception comes from and where it is reported.</summary>
    public sealed class ExceptionSourceAndTarget
    {
        private static readonly ExceptionSourceAndTarget s_Instance = new ExceptionSourceAndTarget();

        public static ExceptionSourceAndTarget GetInstance()
        {
            return s_Instance;
        }

        /// <summary>The source written with the entries.</summary>
        public string Source
        {
            get { return "TISIS"; }
        }
    }

    /// <summary>Event ids of the event log lists (packed constants, not available).</summary>
    public static class EventLogListBase
    {
        public static int CONTENT_PTO_LIST_ID_EVENT
        {
            get { throw new NotSupportedException("Packed constant CONTENT_PTO_LIST_ID_EVENT is not available."); }
        }
    }

    /// <summary>Categories of the handled errors.</summary>
    public enum ErrorCategoryFunctionality
    {
        FunctionalityIdentifier = 0
    }

    /// <summary>Writes handled exceptions to the trace log.</summary>
    public static class TISISExceptionHandler
    {
        public static void HandleException(ExceptionSourceAndTarget _Source, Exception _Exception, int _EventId, EventLogEntryType _Type, int _Category)
        {
            string message = string.Format("{0} [{1}] event {2}, category {3}: {4}",
                _Source != null ? _Source.Source : string.Empty, _Type, _EventId, _Category, _Exception);
            if (_Type == EventLogEntryType.Error)
                Trace.TraceError(message);
            else if (_Type == EventLogEntryType.Warning)
                Trace.TraceWarning(message);
            else
                Trace.TraceInformation(message);
        }
    }

    /// <summary>Shows warning boxes.</summary>
    public static class MessageBoxHelper
    {
        public static MessageBoxResult ShowWarning(string _Text, string _Caption, MessageBoxButton _Buttons, MessageBoxImage _Image)
        {
            return MessageBox.Show(_Text, _Caption, _Buttons, _Image);
        }
    }
}
