// The log the program document writes its feature and permission notes to.
using System.Diagnostics;

namespace Obnotec.TISIS.Document
{
    /// <summary>Writes the program document's notes to the trace listeners.</summary>
    internal static class ApplicationLogger
    {
        public static void AddLogEntry(string _Message)
        {
            Trace.TraceInformation(_Message);
        }
    }

    public abstract partial class ProgramDocumentBase
    {
        private bool m_IsLoading;

        /// <summary>True while the document's programs are (re)loaded from a template.</summary>
        public bool IsLoading
        {
            get { return m_IsLoading; }
        }

        /// <summary>Marks the document as loading (or done loading) and notifies the views.</summary>
        protected void SetIsLoading(bool _IsLoading)
        {
            m_IsLoading = _IsLoading;
            OnPropertyChanged("IsLoading");
        }
    }
}
