// What the program document's print dialog offers for printing
// (ProgramDocumentBase.ShowPrintDialog.cs ShowPrintDialog: DocumentsToPrint.ListOfAll<Program>()): the items of the
// document's part file, of the type asked for.
using System.Collections.Generic;
using System.Linq;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Document
{
    /// <summary>The printable items of a program document.</summary>
    public sealed class DocumentPrintItems
    {
        private readonly ProgramDocumentBase m_Document;

        public DocumentPrintItems(ProgramDocumentBase _Document)
        {
            m_Document = _Document;
        }

        /// <summary>Every program of the document's part file that is a <typeparamref name="T"/> (none without a part file).</summary>
        public IEnumerable<T> ListOfAll<T>()
        {
            PartFile part = m_Document.Part;
            if (part == null || part.Programs == null)
                return Enumerable.Empty<T>();
            return part.Programs.OfType<T>();
        }
    }

    public abstract partial class ProgramDocumentBase
    {
        /// <summary>The printable items of the document.</summary>
        protected DocumentPrintItems DocumentsToPrint
        {
            get { return new DocumentPrintItems(this); }
        }
    }
}
