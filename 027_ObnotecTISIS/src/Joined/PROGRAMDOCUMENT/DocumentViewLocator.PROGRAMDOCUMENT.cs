// The machine view the program document's print dialog asks for a coupling file
// (ProgramDocumentBase.ShowPrintDialog.cs: Current.View<ViewMachineBase>()): the views opened in the main window,
// found by type.
using System.Linq;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Document
{
    /// <summary>A view of a machine that can tell whether a program has a coupling file on it.</summary>
    public abstract class ViewMachineBase
    {
        /// <summary>True when the machine holds a coupling file for the program.</summary>
        public abstract bool FileCoupExists(DocumentProgram _Program);
    }

    /// <summary>Finds the views opened in the main window.</summary>
    public sealed class DocumentViewLocator
    {
        private readonly MainViewModel m_MainViewModel;

        public DocumentViewLocator(MainViewModel _MainViewModel)
        {
            m_MainViewModel = _MainViewModel;
        }

        /// <summary>The first opened view of the type (null when none is open).</summary>
        public T View<T>() where T : class
        {
            if (m_MainViewModel == null || m_MainViewModel.DocumentViews == null)
                return null;
            return m_MainViewModel.DocumentViews.OfType<T>().FirstOrDefault();
        }
    }

    public abstract partial class ProgramDocumentBase
    {
        /// <summary>The views of the main window the document is shown in.</summary>
        protected DocumentViewLocator Current
        {
            get { return new DocumentViewLocator(this.MainViewModel); }
        }

        /// <summary>True while the document's view is the active view of the main window.</summary>
        public bool IsActivated
        {
            get
            {
                var view = this.MainViewModel != null ? this.MainViewModel.ActiveView as Obnotec.TISIS.Views.DocumentView.DocumentView : null;
                return view != null && ReferenceEquals(view.Document, this);
            }
        }
    }
}
