// The main view model takes a raw ISO editor document where it holds a program document
// (MainViewModel.CreateDocumentFromTemplate: machine type TEST_MACHINE_OBNOTEC_ONLINE gives a raw ISO editor,
// the other machine types a program document): a raw ISO editor document converts to a program document that
// hands every file operation to the raw document.
using System;
using System.IO;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Document
{
    public partial class RawISOEditorDocument
    {
        /// <summary>A raw ISO editor document of the main view model, whose programs the backend writes (MainViewModel.MachineBackend).</summary>
        public RawISOEditorDocument(DocumentMachineBackend _MachineBackend) : this()
        {
            MachineBackend = _MachineBackend;
        }

        /// <summary>The backend the document's programs are written by.</summary>
        public DocumentMachineBackend MachineBackend { get; private set; }

        /// <summary>The raw ISO document as a program document (its operations are the raw document's).</summary>
        public static implicit operator ProgramDocumentBase(RawISOEditorDocument _Document)
        {
            return _Document == null ? null : new RawISOEditorProgramDocument(_Document);
        }
    }

    /// <summary>A raw ISO editor document held as a program document: each file operation is the raw document's.</summary>
    public sealed class RawISOEditorProgramDocument : ProgramDocumentBase
    {
        private readonly RawISOEditorDocument m_RawDocument;
        private PartFile m_File;

        public RawISOEditorProgramDocument(RawISOEditorDocument _RawDocument)
        {
            m_RawDocument = _RawDocument;
        }

        /// <summary>The raw ISO editor document.</summary>
        public RawISOEditorDocument RawDocument
        {
            get { return m_RawDocument; }
        }

        public override bool IsModified
        {
            get { return m_RawDocument.IsModified; }
        }

        public override string DefaultDocumentExtension
        {
            get { return Path.GetExtension(m_RawDocument.FileName ?? string.Empty); }
        }

        public override string SaveFileDialogFilter
        {
            get { return RawISOEditorDocument.SaveFileDialogFilter; }
        }

        protected override PartFile FileInternal
        {
            get { return m_File; }
            set { m_File = value; }
        }

        protected override string FileNameInternal
        {
            get { return m_RawDocument.FileName; }
            set { m_RawDocument.FileName = value; }
        }

        public override bool CreateFromTemplate(PartTemplate _Template)
        {
            return m_RawDocument.CreateFromTemplate(_Template);
        }

        public override bool Open(string _FileName, EnumMachineType _MachineType, bool _AddToMRU, bool _NormalizeAfterOpening)
        {
            return m_RawDocument.Open(_FileName, _MachineType, _AddToMRU, _NormalizeAfterOpening);
        }

        public override bool OpenWithContent(string _FileName, string _Content, EnumMachineType _MachineType)
        {
            return m_RawDocument.OpenWithContent(_FileName, _Content, _MachineType);
        }

        public override bool Save()
        {
            return m_RawDocument.Save();
        }

        public override bool SaveAs()
        {
            return m_RawDocument.SaveAs();
        }

        public override void SaveCopy(Stream _Stream)
        {
            m_RawDocument.SaveCopy(_Stream);
        }

        /// <summary>Writes the raw text to the file.</summary>
        public override void SaveCopy(string _FileName)
        {
            using (FileStream lStream = System.IO.File.Create(_FileName))
            {
                m_RawDocument.SaveCopy(lStream);
            }
        }

        /// <summary>A raw ISO text has no program number to give the copy.</summary>
        public override void SaveCopy(string _FileName, int _NewProgramNumber)
        {
            throw new NotSupportedException("A raw ISO editor document has no program number.");
        }

        /// <summary>Writes the raw text to the file the comparison reads.</summary>
        public override bool SaveForCompare(string _FileName)
        {
            SaveCopy(_FileName);
            return true;
        }

        public override void ShowTransferDialog()
        {
            m_RawDocument.ShowTransferDialog();
        }

        public override void ForceModified()
        {
            m_RawDocument.ForceModified();
        }
    }
}
