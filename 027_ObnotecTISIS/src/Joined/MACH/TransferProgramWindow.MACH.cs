using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Monitoring;

namespace Obnotec.TISIS.Controls.Transfer
{
    /// <summary>The transfer window's upload data and view model, as the TRI transfer step names them.</summary>
    public partial class TransferProgramWindow
    {
        private UploadAdjust m_UploadAdjust;
        private WindowTransferViewModel m_WindowTransferViewModel;

        public UploadAdjust UploadAdjust
        {
            get { return m_UploadAdjust ?? (m_UploadAdjust = new UploadAdjust(this)); }
        }

        public WindowTransferViewModel WindowTransferViewModel
        {
            get { return m_WindowTransferViewModel ?? (m_WindowTransferViewModel = new WindowTransferViewModel()); }
        }
    }

    /// <summary>What is uploaded: the window's document and the program it carries.</summary>
    public class UploadAdjust
    {
        private readonly TransferProgramWindow m_Window;
        private Program m_Program;

        public UploadAdjust(TransferProgramWindow _Window)
        {
            m_Window = _Window;
        }

        /// <summary>The document to transfer.</summary>
        public DocumentBase ActiveProgramDocument
        {
            get { return m_Window.Document; }
        }

        /// <summary>
        /// The program to transfer: the first program of a program document's part file; documents
        /// without a part file carry an unnamed program.
        /// </summary>
        public Program Program
        {
            get
            {
                Program lProgram = (ActiveProgramDocument as ProgramDocumentBase)?.File?.Programs.FirstOrDefault();
                return lProgram ?? (m_Program ?? (m_Program = new Program()));
            }
        }
    }

    /// <summary>The transfer window's options.</summary>
    public class WindowTransferViewModel : INotifyPropertyChanged
    {
        private bool m_OverrideNcProgram;

        /// <summary>Whether a program of the same name on the machine is overwritten.</summary>
        public bool OverrideNcProgram
        {
            get { return m_OverrideNcProgram; }
            set { m_OverrideNcProgram = value; OnPropertyChanged(); }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }
    }
}

namespace Obnotec.TISIS.Document
{
    /// <summary>A document's transfer state: the machine it goes to and whether it was transferred.</summary>
    public class TISISDocumentInternal
    {
        public TRIMachine TargetMachine { get; set; }

        public bool IsTransferredToTRI { get; set; }
    }

    /// <summary>Transferring a document to its target TRI machine.</summary>
    public abstract partial class DocumentBase
    {
        private TISISDocumentInternal m_TISISDocumentInternal;

        public TISISDocumentInternal TISISDocumentInternal
        {
            get { return m_TISISDocumentInternal ?? (m_TISISDocumentInternal = new TISISDocumentInternal()); }
        }

        /// <summary>True once the document was transferred to its target machine.</summary>
        public bool IsTransferredToTRI
        {
            get { return TISISDocumentInternal.IsTransferredToTRI; }
        }

        /// <summary>
        /// Sends the document to its target machine under the given name (the document's file
        /// extension is kept). Without a target machine an InvalidOperationException is thrown.
        /// With <paramref name="_OverrideNcProgram"/> false an existing program of that name is
        /// not replaced (InvalidOperationException).
        /// </summary>
        public void TransferProgram(Program _Program, string _ProgramName, bool _OverrideNcProgram)
        {
            TRIMachine lMachine = TISISDocumentInternal.TargetMachine;
            if (lMachine == null)
            {
                throw new InvalidOperationException("No target machine");
            }

            string lName = _ProgramName + Path.GetExtension(FileName);

            if (!_OverrideNcProgram && !string.IsNullOrEmpty(lMachine.ReceiveProgram(lName)))
            {
                throw new InvalidOperationException("Program exists on the machine: " + lName);
            }

            if (this is ProgramDocumentBase lProgramDocument)
            {
                lMachine.TransferProgram(lName, lProgramDocument.File);
            }
            else if (this is ArticleCatalogDocument lCatalogDocument)
            {
                lMachine.TransferCatalog(lName, lCatalogDocument.ArticleCatalog);
            }
            else if (this is RawISOEditorDocument lRawISOEditorDocument)
            {
                lMachine.TransferProgram(lName, lRawISOEditorDocument.IsoCode);
            }
            else if (this is SubProgramEditorDocument lSubProgramEditorDocument)
            {
                lMachine.TransferProgram(lName, lSubProgramEditorDocument.IsoCode);
            }
            else
            {
                throw new NotSupportedException(GetType().Name);
            }

            TISISDocumentInternal.IsTransferredToTRI = true;
        }
    }
}
