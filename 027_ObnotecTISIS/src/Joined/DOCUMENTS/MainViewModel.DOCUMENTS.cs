using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.DNCLib;
using Obnotec.TISIS.Document;

namespace Obnotec.TISIS
{
    /// <summary>
    /// What the documents (raw ISO editor) ask of the application: its document views, closing one of
    /// them, reopening a file and the documents whose file errors were already reported.
    /// </summary>
    public partial class MainViewModel
    {
        private readonly HashSet<DocumentBase> m_ErrorCheckedDocuments = new HashSet<DocumentBase>();

        /// <summary>The opened views (<see cref="Views"/>).</summary>
        public IEnumerable<IView> DocumentViews
        {
            get { return this.Views; }
        }

        /// <summary>Removes a view from the opened views and disposes it.</summary>
        public void CloseViewDialog(IView _View)
        {
            if (_View == null)
                return;
            this.Views.Remove(_View);
            _View.Dispose();
        }

        /// <summary>Records that the file error of a document (changed or deleted on disk) was reported.</summary>
        public void SetDocumentErrorChecked(DocumentBase _Document)
        {
            m_ErrorCheckedDocuments.Add(_Document);
        }

        /// <summary>True when the file error of the document was already reported.</summary>
        public bool IsDocumentErrorChecked(DocumentBase _Document)
        {
            return m_ErrorCheckedDocuments.Contains(_Document);
        }

        /// <summary>Opens a program file (the program kind follows its extension).</summary>
        public DocumentBase OpenDocument(string _FileName, EnumMachineType _MachineType, bool _AddToMRU)
        {
            return this.OpenProgram(_FileName, _AddToMRU);
        }
    }
}

namespace Obnotec.TISIS.Document
{
    public partial class RawISOEditorDocument
    {
        /// <summary>The application the document belongs to (<see cref="DocumentBase.MainViewModel"/>).</summary>
        private MainViewModel ParentApplication
        {
            get { return this.MainViewModel; }
        }
    }
}
