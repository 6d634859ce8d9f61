// The steps of an analysis run (AnalysisContext.RunAnalysis) under the names it
// calls them: the critical path, the part time, the editors' syntax errors.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ISOTextEditor;
using ISOTextEditor.Data;
using ISOTextEditor.Errors;
using Obnotec.DNCLib.Part.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.NodePath;
using Obnotec.TISIS.Document.ViewModel;

namespace Obnotec.TISIS.Document.DocumentFeatures
{
    public partial class DocumentAnalyzer
    {
        /// <summary>The critical path of the analysed channels (<see cref="ComputeCriticalPath"/>).</summary>
        internal List<NodeBase> VisitFormsThread(Dictionary<Int32, List<IsoAnalyzerResult>> _IsoAnalyzerResults,
            Dictionary<ProgramEditor, ObservableCollection<ProgramEditor.SynchronizedStep>> _SynchronizedSteps,
            Dictionary<ProgramEditor, ObservableCollection<Operation>> _Operations, ObservableCollection<ProgramEditor> _ProgramEditors)
        {
            return ComputeCriticalPath(_IsoAnalyzerResults, _SynchronizedSteps, _Operations, _ProgramEditors);
        }

        /// <summary>The part time along the critical path, written to the steps and operations (<see cref="ComputePartTime"/>).</summary>
        internal void FillDictionary(List<NodeBase> _CriticalPath,
            Dictionary<ProgramEditor, ObservableCollection<ProgramEditor.SynchronizedStep>> _SynchronizedSteps,
            Dictionary<ProgramEditor, ObservableCollection<Operation>> _Operations, ProgramViewModel _ProgramViewModel, ObservableCollection<ProgramEditor> _ProgramEditors)
        {
            ComputePartTime(_CriticalPath, _SynchronizedSteps, _Operations, _ProgramViewModel, _ProgramEditors);
        }

        /// <summary>The critical path of the analysed channels of a PTO program (<see cref="ComputeCriticalPath"/>).</summary>
        protected List<NodeBase> CreateSynchronizationNodes(Dictionary<Int32, List<IsoAnalyzerResult>> _IsoAnalyzerResults,
            Dictionary<ProgramEditor, ObservableCollection<ProgramEditor.SynchronizedStep>> _SynchronizedSteps,
            Dictionary<ProgramEditor, ObservableCollection<Operation>> _Operations, ObservableCollection<ProgramEditor> _ProgramEditors)
        {
            return ComputeCriticalPath(_IsoAnalyzerResults, _SynchronizedSteps, _Operations, _ProgramEditors);
        }

        /// <summary>The part time of a PTO program along its critical path (<see cref="ComputePartTime"/>).</summary>
        protected void ApplySynchronizationNodes(List<NodeBase> _CriticalPath,
            Dictionary<ProgramEditor, ObservableCollection<ProgramEditor.SynchronizedStep>> _SynchronizedSteps,
            Dictionary<ProgramEditor, ObservableCollection<Operation>> _Operations, ProgramViewModel _ProgramViewModel, ObservableCollection<ProgramEditor> _ProgramEditors)
        {
            ComputePartTime(_CriticalPath, _SynchronizedSteps, _Operations, _ProgramViewModel, _ProgramEditors);
        }
    }

    internal static class EditorErrorNames
    {
        extension(ProgramEditor _Editor)
        {
            /// <summary>The syntax errors of the editor's text (the declared Errors).</summary>
            public ObservableCollection<ErrorBase> SyntaxErrors => _Editor.Errors;
        }
    }

    /// <summary>Packed constants of the documents. Their values are not in the sources: every reader throws.</summary>
    internal static class DocumentConstants
    {
        internal static int maxNumberChannelCatalog { get { throw new NotSupportedException(); } }
    }
}

namespace Obnotec.TISIS.Document.DocumentFeatures
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using ISOTextEditor;
    using Obnotec.DNCLib.Part.Data;

    public partial class DocumentAnalyzer
    {
        /// <summary>Numbers the operations of the freshly built steps for their display (<see cref="UpdateOperationsColumn"/>).</summary>
        private void DisplayChannels(Dictionary<ProgramChannel, ObservableCollection<Operation>> _Operations,
            Dictionary<ProgramEditor, ObservableCollection<ProgramEditor.SynchronizedStep>> _SynchronizedSteps, ObservableCollection<ProgramEditor> _ProgramEditors)
        {
            UpdateOperationsColumn(_Operations, _SynchronizedSteps, _ProgramEditors);
        }
    }
}
