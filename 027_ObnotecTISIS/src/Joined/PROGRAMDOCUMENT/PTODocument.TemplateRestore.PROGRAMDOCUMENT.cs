// The names the PTO document's template restore (ProgramDocumentBase.PTO.fs.cs:
// RetrieveProgramFromTemplate, RestoreSuccession) uses on the template manager, the program list and
// the undo commands of the document.
using System.Collections.ObjectModel;
using System.Linq;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Document.ViewModel;
using ProgramSuccessionLink = Obnotec.DNCLib.Part.Data.Succession.ProgramSuccessionLink;
using ProgramSuccessionLinks = Obnotec.DNCLib.Part.Data.Succession.ProgramSuccessionLinks;

namespace Obnotec.TISIS.Document
{
    /// <summary>Adding a program to the document as an undoable step (<see cref="DocumentCommands.ProgramCommand"/> with no old program).</summary>
    public class AddProgramCommand : DocumentCommands.ProgramCommand
    {
        public AddProgramCommand(PTODocument _Document, Program _OldProgram, Program _NewProgram)
            : base(_Document, _OldProgram, _NewProgram)
        {
        }
    }

    /// <summary>Adding a succession link to the document as an undoable step (<see cref="DocumentCommands.SuccessionCommand"/> with no old link).</summary>
    public class AddSuccessionLinkCommand : DocumentCommands.SuccessionCommand
    {
        public AddSuccessionLinkCommand(PTODocument _Document, ProgramSuccessionLink _OldLink, ProgramSuccessionLink _NewLink)
            : base(_Document, _OldLink, _NewLink)
        {
        }
    }

    public partial class PTODocument
    {
        /// <summary>The features the document's template manager is asked with.</summary>
        internal DocumentCommands.FeaturesManager FeaturesManager
        {
            get { return DocumentCommands.FeaturesManager.Get; }
        }
    }

    internal static class ProgramViewModelListExtensions
    {
        extension(ObservableCollection<ProgramViewModel> _Programs)
        {
            /// <summary>Adds a view model showing the program to the list.</summary>
            public void Add(Program _Program)
            {
                ProgramViewModel viewModel = new ProgramViewModel();
                viewModel.SetProgram(_Program);
                _Programs.Add(viewModel);
            }
        }
    }
}

namespace Obnotec.TISIS.Document.DocumentFeatures
{
    public partial class PTOTemplateManager
    {
        /// <summary>The template manager of the main window (<see cref="InstanceOf"/>).</summary>
        internal static PTOTemplateManager GetInstance(DocumentCommands.FeaturesManager _Features)
        {
            return InstanceOf(DocumentHost.MainViewModel);
        }

        /// <summary>The loaded templates for the machine type (none when no template is loaded).</summary>
        private System.Collections.Generic.IEnumerable<PartFile> TemplatesOf(EnumMachineType _MachineType)
        {
            if (m_Templates == null)
                return Enumerable.Empty<PartFile>();
            return m_Templates.Values.Where(t => t.MachineType == _MachineType);
        }

        /// <summary>The template program numbered <paramref name="_ProgramId"/> of the machine type's templates (null when none has it).</summary>
        public Program GetTemplateProgram(EnumMachineType _MachineType, int _ProgramId)
        {
            return TemplatesOf(_MachineType).SelectMany(t => t.Programs).FirstOrDefault(p => p.Id == _ProgramId);
        }

        /// <summary>The template program a document program is reloaded from (<see cref="GetTemplateProgram(EnumMachineType, int)"/>).</summary>
        public Program RetrieveProgram(EnumMachineType _MachineType, int _ProgramId)
        {
            return GetTemplateProgram(_MachineType, _ProgramId);
        }

        /// <summary>
        /// The succession links of the document's template: the template named by the file's identifier,
        /// else the first template of the part's machine type (null when there is none).
        /// </summary>
        public ProgramSuccessionLinks RetrieveProgramSuccessionLinks(PTODocument _PtoDocument)
        {
            PartFile template = null;
            string identifier = _PtoDocument.PartFile.Header.ShortIdentifier;
            if (m_Templates != null && !string.IsNullOrEmpty(identifier))
                m_Templates.TryGetValue(identifier, out template);
            if (template == null)
                template = TemplatesOf(_PtoDocument.Part.MachineType).FirstOrDefault();
            return template == null ? null : template.SuccessionTable;
        }
    }
}
