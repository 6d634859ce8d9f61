// The forms in which the file ribbon tab (FileTabItem) calls the PTO and program documents and the
// main view model: each forwards to the declared member doing the work.
using Obnotec.TISIS.Templates;

namespace Obnotec.TISIS.Document
{
    public partial class PTODocument
    {
        /// <summary>Asks for a TTFTX file and imports it (ShowImportTTFTXDialog).</summary>
        public void ImportTTFTX()
        {
            ShowImportTTFTXDialog();
        }

        /// <summary>Saves the PTO file as a template (SavePTOFileAsTemplate).</summary>
        public bool SaveTemplateFile(bool _ChangeUUID, string _FileName)
        {
            return SavePTOFileAsTemplate(_ChangeUUID, _FileName);
        }
    }

    public partial class ProgramDocument
    {
        /// <summary>The folder user program templates are saved in (the template manager's UserTemplatePath).</summary>
        public string PartTemplateProgramFolder
        {
            get { return new PartTemplateManager(MainViewModel).UserTemplatePath; }
        }

        /// <summary>Writes the program to <paramref name="_FileName"/> without renaming the document (SaveCopy).</summary>
        public bool Save(string _FileName)
        {
            SaveCopy(_FileName);
            return true;
        }
    }
}

namespace Obnotec.TISIS
{
    public partial class MainViewModel
    {
        /// <summary>Creates a new sub-program, in a new window when asked (CreateNewSubProgram).</summary>
        public string NewSubProgram(bool _OpenInNewWindow)
        {
            return CreateNewSubProgram(_OpenInNewWindow);
        }
    }
}
