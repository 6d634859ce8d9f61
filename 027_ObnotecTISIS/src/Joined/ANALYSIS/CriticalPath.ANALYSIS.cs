// What the critical path computation of the analyzer (ComputeCriticalPath2,
// DocumentAnalyzer.ComputeCriticalPath2) calls: the editors of the document's edition view, the loader of the display
// graph (the analyzer's CreatePath) and the node search (the critical path between two nodes of the
// graph, 102 NodePathFinding).
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ISOTextEditor;
using Obnotec.ISIS.ISOAnalyzer.Data.NodePath;
using Obnotec.TISIS.Views.EditionView.CriticalPathNode;

namespace Obnotec.TISIS.Document
{
    public abstract partial class ProgramDocumentBase
    {
        /// <summary>The edition view of the document: the editors of its selected program.</summary>
        public DocumentEditionView EditionView
        {
            get { return new DocumentEditionView(this); }
        }
    }

    /// <summary>The edition view of a program document.</summary>
    public class DocumentEditionView
    {
        private readonly ProgramDocumentBase m_Document;

        public DocumentEditionView(ProgramDocumentBase _Document)
        {
            m_Document = _Document;
        }

        /// <summary>The editors of the (sub)programs shown: the channel editors of the selected program.</summary>
        public ObservableCollection<ProgramEditor> LogicalSubPrograms
        {
            get { return m_Document.ProgramEditors; }
        }
    }
}

namespace Obnotec.TISIS.Document.DocumentFeatures
{
    /// <summary>Builds the display graph of the synchronized steps (<see cref="DocumentAnalyzer.CreatePath"/>).</summary>
    internal static class CriticalPathLoader
    {
        internal static List<DisplayNode> LoadCriticalPathData(DocumentAnalyzer _Analyzer, DisplayNode _Start, DisplayNode _End,
            Dictionary<ProgramEditor, ObservableCollection<ProgramEditor.SynchronizedStep>> _SynchronizedSteps, ObservableCollection<ProgramEditor> _ProgramEditors)
        {
            return _Analyzer.CreatePath(_Start, _End, _SynchronizedSteps, _ProgramEditors);
        }
    }

    /// <summary>Searches the display graph: the path of greatest duration from a node to another (<see cref="NodePathFinding.FindCriticalPath"/>).</summary>
    internal static class NodeSearcher
    {
        internal static List<NodeBase> GetNearestNode(NodeBase _Start, NodeBase _End)
        {
            return NodePathFinding.FindCriticalPath(_Start, _End);
        }
    }
}

namespace Obnotec.TISIS.Views.EditionView.CriticalPathNode
{
    using Obnotec.ISIS.ISOAnalyzer.Data.NodePath;

    public partial class DisplayNode
    {
        /// <summary>The subprograms the node's path goes through (cleared before each path search).</summary>
        public List<ProgramEditor> SubPrograms { get; set; }

        /// <summary>The lines the node's path covers (cleared before each path search).</summary>
        public List<int> Lines { get; set; }

        /// <summary>True when the node stands for a synchronization of a synchronized group (shared by channels).</summary>
        public bool IsSynchronized
        {
            get { return Synchronization != null && Synchronization.SynchronizationGroup != null; }
        }

        /// <summary>The editor of the node's channel (<see cref="ProgramEditor"/>).</summary>
        public ProgramEditor SelectedProgram
        {
            get { return ProgramEditor; }
        }

        /// <summary>Duration of the path up to the node (<see cref="GetPathDuration"/>).</summary>
        public double GetPathTime(List<NodeBase> _Path)
        {
            return GetPathDuration(_Path);
        }
    }
}

namespace Obnotec.TISIS.Document.DocumentFeatures
{
    using System.Collections.ObjectModel;
    using Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep;
    using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;

    /// <summary>The analysis of a synchronized step: its analysed step's duration and machine actions.</summary>
    public class SynchronizedStepAnalysis
    {
        private readonly ISOSynchroStep m_Step;

        public SynchronizedStepAnalysis(ISOSynchroStep _Step)
        {
            m_Step = _Step;
        }

        /// <summary>Duration of the analysed step (<see cref="ISOSynchroStep.Duration"/>).</summary>
        public double ElapsedTime
        {
            get { return m_Step == null ? 0.0 : m_Step.Duration; }
        }

        /// <summary>Machine actions of the analysed step.</summary>
        public ObservableCollection<MachineAction> MachineActions
        {
            get { return m_Step == null ? new ObservableCollection<MachineAction>() : m_Step.MachineActions; }
        }
    }

    internal static class SynchronizedStepAnalysisNames
    {
        extension(ProgramEditor.SynchronizedStep _Step)
        {
            /// <summary>The analysis of the step (its <see cref="ProgramEditor.SynchronizedStep.ISOSynchroStep"/>).</summary>
            public SynchronizedStepAnalysis AnalysisResult => new SynchronizedStepAnalysis(_Step.ISOSynchroStep);
        }
    }
}
