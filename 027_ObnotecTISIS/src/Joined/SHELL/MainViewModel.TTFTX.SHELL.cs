// The TTFTX import of the main view model (MainViewModel.OpenTTFTX): the open PTO document
// of the file's part (its part number), else a document made from the template the new-part window gives;
// the document is opened (or joins the open documents) and the file is imported into it (Load =
// PTODocument.ImportTTFTX) as one update of its part's programs (PTO.Data = the part file's data).
using System.Linq;
using Obnotec.DNCLib.Part.Data;
using Obnotec.DNCLib.TTFTX.Data;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Document;

namespace Obnotec.TISIS
{
    public partial class MainViewModel
    {
        /// <summary>The open PTO document of the TTFTX file's part (same part number); null when none.</summary>
        protected ProgramDocumentBase FindDocument(TTFTXFile _File)
        {
            string lPartNumber = _File != null && _File.PartInformation != null ? _File.PartInformation.PartNumber : null;
            if (string.IsNullOrEmpty(lPartNumber))
            {
                return null;
            }
            return Documents.OfType<PTODocument>().FirstOrDefault(_Document => _Document.PartNumber == lPartNumber);
        }

        /// <summary>
        /// The document for the machine: when it is open it is returned (if <paramref name="_Open"/>), else it
        /// joins the open documents (if <paramref name="_Create"/>); null otherwise.
        /// </summary>
        public DocumentBase OpenOrCreateProgramDocument(MachineBase _Machine, ProgramDocumentBase _Document, bool _Open, bool _Create)
        {
            if (_Document == null)
            {
                return null;
            }
            if (_Machine != null && _Document.Machine == null)
            {
                _Document.Machine = _Machine;
            }
            if (Documents.Contains(_Document))
            {
                return _Open ? _Document : null;
            }
            if (!_Create)
            {
                return null;
            }
            AddDocument(_Document);
            return _Document;
        }
    }
}

namespace Obnotec.TISIS.Controls.NewPartAssistant
{
    public partial class NewPartWindow
    {
        /// <summary>
        /// The document made from the chosen template for the machine the template names
        /// (MainViewModel.CreateDocumentFromTemplate); null when no template is chosen or the template cannot make one.
        /// </summary>
        public ProgramDocumentBase ProgramDocument
        {
            get
            {
                PartTemplate lTemplate = SelectedTemplate;
                if (lTemplate == null || MainViewModel == null)
                {
                    return null;
                }
                MachineBase lMachine = MainViewModel.Machines.FirstOrDefault(_Machine => _Machine.MachineNodeIdentifier == lTemplate.Machine.Identifier) as MachineBase;
                return MainViewModel.CreateDocumentFromTemplate(lMachine, lTemplate);
            }
        }
    }
}

namespace Obnotec.TISIS.Document
{
    internal static class PTODocumentTTFTXExtensions
    {
        extension(PTODocument _Document)
        {
            /// <summary>The number of the document's part (its source part's name, which the TTFTX import fills from the file's part number).</summary>
            public string PartNumber
            {
                get { return _Document.Program.SourcePart.PartName; }
                set { _Document.Program.SourcePart.PartName = value; }
            }

            /// <summary>The document's PTO part file.</summary>
            public PartFile PTO
            {
                get { return _Document.File; }
            }

            /// <summary>Imports the TTFTX file into the document (ImportTTFTX).</summary>
            public void Load(string _TTFTXFileName, bool _RequireFullAnalysis, bool _ShowConfirmationMessage)
            {
                _Document.ImportTTFTX(_TTFTXFileName, _RequireFullAnalysis, _ShowConfirmationMessage);
            }
        }

        extension(PartData _Data)
        {
            /// <summary>Opens an update bracket on the part's programs (their BeginUpdate).</summary>
            public void BeginUpdate()
            {
                _Data.Programs.BeginUpdate();
            }

            /// <summary>Closes the update bracket on the part's programs (their EndUpdate).</summary>
            public void EndUpdate()
            {
                _Data.Programs.EndUpdate();
            }
        }
    }
}
