using System.Collections.Generic;
using System.Collections.ObjectModel;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.CommandManager;

namespace Obnotec.TISIS.Document
{
    /// <summary>
    /// The document's part seen as one work space (what the analyzers, the TTFTX import and the
    /// corrector history call <c>Document.Program</c>): the part file's informations, programs, variables,
    /// catalogues and correctors, the document's channel editors and its command manager.
    /// </summary>
    public partial class DocumentProgram
    {
        private readonly ProgramDocumentBase m_Document;
        private DocumentSourcePart m_SourcePart;

        public DocumentProgram(ProgramDocumentBase _Document)
        {
            m_Document = _Document;
        }

        private PartFile File => m_Document.PartFile;

        /// <summary>The undo/redo command manager of the document.</summary>
        public Obnotec.TISIS.CommandManager.CommandManager CommandManager => m_Document.CommandManager;

        /// <summary>The informations of the part.</summary>
        public DocumentSourcePart SourcePart
        {
            get
            {
                if (m_SourcePart == null)
                    m_SourcePart = new DocumentSourcePart(m_Document);
                return m_SourcePart;
            }
        }

        /// <summary>The programs of the part file.</summary>
        public ObservableCollection<Program> Programs => File?.Programs;

        /// <summary>The part variables of the part file.</summary>
        public ObservableTrackableCollection<PartVariableValue> PartVariables => File?.PartVariables;

        /// <summary>The backend that writes the document's programs to files.</summary>
        public DocumentMachineBackend MachineBackend => new DocumentMachineBackend();

        /// <summary>The part file of the document.</summary>
        public PartFile PartFile => File;

        /// <summary>All variables of the part (<see cref="PartVariables"/>).</summary>
        public ObservableTrackableCollection<PartVariableValue> AllVariables => PartVariables;

        /// <summary>The tool catalogues of the part file.</summary>
        public ObservableTrackableCollection<ToolCatalog> Catalogs => File?.ToolCatalogs;

        /// <summary>The tool catalogues of the part file.</summary>
        public DocumentProgram ToolsCatalog => this;

        /// <summary>The tool catalogues of the part file.</summary>
        public ObservableTrackableCollection<ToolCatalog> ToolsCatalogs => File?.ToolCatalogs;

        /// <summary>The tool correctors of the part file.</summary>
        public List<ToolCorrector> ToolsCorrectors => File?.ToolCorrectors;

        /// <summary>The channel editors of the document's selected program.</summary>
        public ObservableCollection<ISOTextEditor.ProgramEditor> ProgramsEditors => m_Document.ProgramEditors;

        /// <summary>The part file's succession links.</summary>
        public Obnotec.DNCLib.Part.Data.Succession.ProgramSuccessionLinks Succession => File?.Succession;

        /// <summary>The part file (the snapshot's data).</summary>
        public PartFile Djp => File;

        /// <summary>The header of the part file (<see cref="PartFile.Header"/>).</summary>
        public PartFileHeader Header => File?.Header;

        /// <summary>The informations of the part (<see cref="SourcePart"/>).</summary>
        public DocumentSourcePart Part => this.SourcePart;

        /// <summary>The succession graph of the part file.</summary>
        public Obnotec.DNCLib.Part.Data.SuccessionGraph.ProgramSuccessionGraph SuccessionGraph => File?.SuccessionGraph;
    }

    /// <summary>
    /// The informations of the document's part: read from and written to the part file's
    /// <see cref="PartInfos"/>; the values those do not hold are kept here.
    /// </summary>
    public class DocumentSourcePart
    {
        private readonly ProgramDocumentBase m_Document;

        public DocumentSourcePart(ProgramDocumentBase _Document)
        {
            m_Document = _Document;
        }

        private PartInfos Infos => m_Document.PartFile?.Informations;

        public EnumMachineType MachineType
        {
            get { return Infos.MachineType; }
            set { Infos.MachineType = value; }
        }

        public EnumMachineSubtype MachineSubtype
        {
            get { return Infos.MachineSubtype; }
            set { Infos.MachineSubtype = value; }
        }

        public string MachineMake { get; set; }

        public string NCType { get; set; }

        public string PartName
        {
            get { return Infos.PartRef; }
            set { Infos.PartRef = value; }
        }

        /// <summary>Name of the part (<see cref="PartName"/>).</summary>
        public string Name => this.PartName;

        public string CustomerName
        {
            get { return Infos.Customer; }
            set { Infos.Customer = value; }
        }

        public string CustomerDrawingName
        {
            get { return Infos.Drawing; }
            set { Infos.Drawing = value; }
        }

        public string Description
        {
            get { return Infos.PartDescription; }
            set { Infos.PartDescription = value; }
        }

        public string PartAdviceMaterial
        {
            get { return Infos.Material; }
            set { Infos.Material = value; }
        }

        public double WeightPart { get; set; }

        public int? PartBatchCustomerUnitCount { get; set; }

        public string PartBatchCustomerUnitDescription { get; set; }

        public int PartAdviceHardness { get; set; }
    }

    public abstract partial class ProgramDocumentBase
    {
        private DocumentProgram m_Program;

        /// <summary>The document's part as one work space (<see cref="DocumentProgram"/>).</summary>
        public DocumentProgram Program
        {
            get
            {
                if (m_Program == null)
                    m_Program = new DocumentProgram(this);
                return m_Program;
            }
        }

        /// <summary>The document's part as one work space (<see cref="Program"/>).</summary>
        public DocumentProgram Snapshot => this.Program;

        /// <summary>The document's part as one work space (<see cref="Program"/>).</summary>
        public DocumentProgram Workspace => this.Program;

        /// <summary>True while the document may not be edited.</summary>
        public bool IsReadOnly
        {
            get { return isReadOnly; }
            set
            {
                isReadOnly = value;
                OnPropertyChanged(nameof(IsReadOnly));
            }
        }

        /// <summary>The document itself, as the undo/redo commands address it.</summary>
        public ProgramDocumentBase CurrentDocument => this;

        /// <summary>Sets the document read-only while an undo/redo command changes it.</summary>
        public void ApplyExclusiveReadOnlyUI()
        {
            this.IsReadOnly = true;
        }

        /// <summary>Ends the read-only state of <see cref="ApplyExclusiveReadOnlyUI"/> and tells the views the document changed.</summary>
        public void NotifyPropertyChanged()
        {
            this.IsReadOnly = false;
            OnPropertyChanged(string.Empty);
        }
    }
}
