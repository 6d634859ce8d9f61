// What the print helper builds its print editors and sheets with and that stands
// nowhere: the print editor server, the machine position overlays of the tool graphic, the inspection
// sheet section, the colours of marked lines, and the helper methods named in other forms.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using ISOTextEditor;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Document;

namespace Obnotec.TISIS.Printing
{
    public static partial class PrintHelper
    {
        /// <summary>Prints the selected programs (<see cref="SelectedProgramPrint"/>).</summary>
        private static void PrintPrograms(FlowDocument document, ProgramDocumentBase activeProgram, PrintConfiguration configuration)
        {
            SelectedProgramPrint(document, activeProgram, configuration);
        }

        /// <summary>Time bars are printed when the configuration asks for the ISO time column.</summary>
        private static bool CanPrintTimeBar(PrintConfiguration configuration)
        {
            return configuration.ISOTimeColumn;
        }

        /// <summary>The block of the programs of the editors, with their time columns.</summary>
        private static Block CreateProgramBlock(List<ProgramEditor> editors, ProgramDocumentBase document, PrintConfiguration configuration)
        {
            return BuildPrintDocument(editors, configuration, BuildTimeColumnsByEditor(editors));
        }

        /// <summary>The program sheet of the listed programs: the tool catalogs of their paths.</summary>
        private static List<Block> BuildDocumentBlocks(ProgramDocumentBase programDocument, IEnumerable<Program> programs, PrintConfiguration printConfiguration)
        {
            return BuildDocumentBlocks(programDocument, CatalogsOfPrograms(programDocument, programs), printConfiguration);
        }

        /// <summary>The tool catalog sheet of the listed programs: the tool catalogs of their paths.</summary>
        private static List<Block> BuildPrintBlocks(ProgramDocumentBase programDocument, IEnumerable<Program> programs, PrintConfiguration printConfiguration)
        {
            return BuildPrintBlocks(programDocument, CatalogsOfPrograms(programDocument, programs), printConfiguration);
        }

        private static IEnumerable<ToolCatalog> CatalogsOfPrograms(ProgramDocumentBase programDocument, IEnumerable<Program> programs)
        {
            HashSet<int> paths = new HashSet<int>((programs ?? Enumerable.Empty<Program>()).Select(p => p.Path));
            IEnumerable<ToolCatalog> catalogs = programDocument.Data.PartFile?.ToolCatalogs ?? Enumerable.Empty<ToolCatalog>();
            return catalogs.Where(c => paths.Contains(c.Path)).ToList();
        }
    }

    internal static class PrintBlockExtensions
    {
        /// <summary>The element as a flow document block.</summary>
        public static Block ToBlock(this UIElement _Element)
        {
            return new BlockUIContainer(_Element);
        }
    }

    /// <summary>The editor server of an editor built for printing: the editor is only read.</summary>
    public class MostPrintEditorServer
    {
        public bool IsReadOnly
        {
            get { return true; }
        }
    }

    /// <summary>An overlay of the tool graphic that shows the machine positions of the print configuration.</summary>
    public abstract class PositionOverlayBase
    {
        protected PositionOverlayBase(ProgramEditor _Editor, object _MachinePositionData)
        {
            Editor = _Editor;
            MachinePositionData = _MachinePositionData;
        }

        public ProgramEditor Editor { get; }

        public object MachinePositionData { get; }
    }

    /// <summary>Marks the machine positions on the tool graphic.</summary>
    public class PositionMarkerOverlay : PositionOverlayBase
    {
        public PositionMarkerOverlay(ProgramEditor _Editor, object _MachinePositionData) : base(_Editor, _MachinePositionData) { }
    }

    /// <summary>Labels the machine positions on the tool graphic.</summary>
    public class PositionLabelOverlay : PositionOverlayBase
    {
        public PositionLabelOverlay(ProgramEditor _Editor, object _MachinePositionData) : base(_Editor, _MachinePositionData) { }
    }

    /// <summary>Draws the axes of the machine positions on the tool graphic.</summary>
    public class PositionAxisOverlay : PositionOverlayBase
    {
        public PositionAxisOverlay(ProgramEditor _Editor, object _MachinePositionData) : base(_Editor, _MachinePositionData) { }
    }

    /// <summary>The definitions of the machine positions the tool graphic shows.</summary>
    public class PositionDefinitionSet
    {
        public PositionDefinitionSet(object _MachinePositionData)
        {
            MachinePositionData = _MachinePositionData;
        }

        public object MachinePositionData { get; }
    }

    /// <summary>The inspection sheet header of a printed document: the document's name and its template version.</summary>
    public class InspectionSheetSection : Section
    {
        public InspectionSheetSection(ProgramDocumentBase _Document, int _TypeProgramVersion)
        {
            Document = _Document;
            TypeProgramVersion = _TypeProgramVersion;
            Blocks.Add(new Paragraph(new Run(string.Format("{0} ({1})", _Document.FileName, _TypeProgramVersion))));
        }

        public ProgramDocumentBase Document { get; }

        public int TypeProgramVersion { get; }
    }

    /// <summary>Background colours of the printed program lines.</summary>
    public class PrintColorScheme
    {
        public Color MarkedLineColor { get; set; }

        public Color SwitchZoneColor { get; set; }
    }

    public partial class PrintConfiguration
    {
        private object m_MachinePositionData;

        /// <summary>The machine positions shown by the tool graphics of the print editors.</summary>
        public object MachinePositionData
        {
            get { return m_MachinePositionData; }
            set
            {
                m_MachinePositionData = value;
                this.OnPropertyChanged("MachinePositionData");
            }
        }

        /// <summary>The colours of marked and switch-zone lines.</summary>
        public PrintColorScheme ColorScheme { get; } = new PrintColorScheme();
    }
}
