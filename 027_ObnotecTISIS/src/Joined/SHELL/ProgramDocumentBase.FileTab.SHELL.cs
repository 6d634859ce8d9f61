// The names the file ribbon tab (FileTabItem) calls on the shown document: each forwards to the
// document's declared member.
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Document
{
    public abstract partial class ProgramDocumentBase
    {
        /// <summary>Opens the print dialog of the document (ShowPrintDialog).</summary>
        public void Print()
        {
            ShowPrintDialog();
        }

        /// <summary>Compares the document with a file (CompareFile).</summary>
        public void Compare()
        {
            CompareFile();
        }

        /// <summary>Activates the program on the machine (ActivateOnMachine).</summary>
        public void Activate()
        {
            ActivateOnMachine();
        }

        /// <summary>Retrieves the program from the machine (RetrieveProgramFromMachine).</summary>
        public void Retrieve()
        {
            RetrieveProgramFromMachine();
        }

        /// <summary>The document's read/write state: its modification state and the machining program it holds.</summary>
        public ProgramReadWriteState ProgramReadWrite
        {
            get { return new ProgramReadWriteState(this); }
        }

        public sealed class ProgramReadWriteState
        {
            private readonly ProgramDocumentBase m_Document;

            internal ProgramReadWriteState(ProgramDocumentBase _Document)
            {
                m_Document = _Document;
            }

            /// <summary>The document's modification state (IsModified).</summary>
            public ProgramReadWriteState ModificationState
            {
                get { return this; }
            }

            public bool IsModified
            {
                get { return m_Document.IsModified; }
            }

            /// <summary>The informations (name ...) of the part the document holds.</summary>
            public PartInfos ProgramMachining
            {
                get { return m_Document.File == null ? null : m_Document.File.Informations; }
            }
        }
    }
}

namespace Obnotec.TISIS.Document
{
    public abstract partial class ProgramDocumentBase
    {
        /// <summary>Shows the given program's tab (SelectedProgramViewModel).</summary>
        public void SelectTabItem(Obnotec.TISIS.Document.ViewModel.ProgramViewModel _Program)
        {
            SelectedProgramViewModel = _Program;
        }
    }
}

namespace Obnotec.TISIS.Document
{
    public abstract partial class ProgramDocumentBase
    {
        /// <summary>The name the help is asked for the document under: its short file name (ShortFileName).</summary>
        public string DocumentName
        {
            get { return ShortFileName; }
        }
    }
}
