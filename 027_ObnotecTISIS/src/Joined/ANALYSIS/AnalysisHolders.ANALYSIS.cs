// The forwarding holders the document analyzer's closures (DocumentAnalyzer.Closures)
// call: analysis state of the document, the synchronized steps and the event log.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Windows.Threading;
using ISOTextEditor;
using Obnotec.DNCLib.Part.Data;
using Obnotec.EventLogger;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Document.DocumentFeatures;
using Obnotec.TISIS.Document.ViewModel;

namespace Singletons
{
    /// <summary>The document an analyzer works on.</summary>
    internal static partial class InstanceHolder025
    {
        internal static ProgramDocumentBase Call(DocumentAnalyzer _Analyzer) { return _Analyzer.Document; }
    }

    /// <summary>Sets the document's analysis-running flag (<see cref="ProgramDocumentBase.ISOAnalyseRunning"/>).</summary>
    internal static partial class SingletonHolder545
    {
        internal static void Invoke(ProgramDocumentBase _Document, bool _Running) { _Document.ISOAnalyseRunning = _Running; }
    }

    /// <summary>True when the document can no longer be analysed (<see cref="ProgramDocumentBase.CanAnalyzeProgram"/>).</summary>
    internal static partial class SingletonHolder0883
    {
        internal static bool Invoke(ProgramDocumentBase _Document) { return !_Document.CanAnalyzeProgram; }
    }

    /// <summary>True while the analyzer is suspended (<see cref="DocumentAnalyzer.SuspendAnalyzer"/>).</summary>
    internal static partial class AnalysisGuard
    {
        internal static bool Call(DocumentAnalyzer _Analyzer) { return _Analyzer.SuspendAnalyzer; }
    }

    /// <summary>Equality of two identifiers.</summary>
    internal static partial class GuidEquality
    {
        internal static bool Call(Guid _First, Guid _Second) { return _First == _Second; }
    }

    /// <summary>Identifier of the document state last analysed (<see cref="ProgramDocumentBase.AnalyzeCheckPointId"/>).</summary>
    internal static partial class SelfHolder084
    {
        internal static Guid Invoke(ProgramDocumentBase _Document) { return _Document.AnalyzeCheckPointId; }
    }

    /// <summary>The view model of the document's main program.</summary>
    internal static partial class Marker39
    {
        internal static ProgramViewModel Invoke(ProgramDocumentBase _Document) { return _Document.MainProgramViewModel; }
    }

    /// <summary>The program of a program view model.</summary>
    internal static partial class Orchard
    {
        internal static Program Invoke(ProgramViewModel _ViewModel) { return _ViewModel.Program; }
    }

    /// <summary>Analyses a program of the document (<see cref="DocumentAnalyzer.AnalyzeIsoCode"/>).</summary>
    internal static partial class SingletonHolder406
    {
        internal static void Call(DocumentAnalyzer _Analyzer, Program _Program, Guid _AnalyzeId, Dispatcher _Dispatcher)
        {
            _Analyzer.AnalyzeIsoCode(_Program, _AnalyzeId, _Dispatcher);
        }
    }

    /// <summary>The synchronized steps of the channels' operations (<see cref="DocumentAnalyzer.ComputeSynchroSteps"/>).</summary>
    internal static partial class SingletonHolder07412
    {
        internal static List<Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep.ISOSynchroStep> Call(DocumentAnalyzer _Analyzer,
            Dictionary<ProgramChannel, ObservableCollection<Operation>> _Operations, ObservableCollection<ProgramEditor> _Editors)
        {
            return _Analyzer.ComputeSynchroSteps(_Operations, _Editors);
        }
    }

    /// <summary>The editor at an index.</summary>
    internal static partial class InstanceHolder535
    {
        internal static ProgramEditor Invoke(ObservableCollection<ProgramEditor> _Editors, int _Index) { return _Editors.ElementAt(_Index); }
    }

    /// <summary>Target not determined by the callers (editor save step): throws.</summary>
    internal static partial class SingletonHolder00112
    {
        internal static object Invoke(ProgramEditor _Editor) { throw new NotSupportedException("target not determined"); }
    }

    /// <summary>Target not determined by the callers (editor save step): throws.</summary>
    internal static partial class SingletonHolder11615
    {
        internal static void Invoke(object _Value, ObservableCollection<ProgramEditor> _Editors) { throw new NotSupportedException("target not determined"); }
    }

    /// <summary>The product's event logger.</summary>
    internal static partial class EventLogNameGetter
    {
        internal static ObnotecEventLogger Call() { return ObnotecEventLogger.Instance; }
    }

    /// <summary>Writes an exception to the event logger.</summary>
    internal static partial class ProtectedInstanceHolder45
    {
        internal static void Invoke(ObnotecEventLogger _Logger, Exception _Exception, short _EventId, EventLogEntryType _Type, int _Category)
        {
            _Logger.Log(_Exception, _EventId, _Type, _Category);
        }
    }
}

namespace Obnotec.TISIS.Document.DocumentFeatures
{
    using Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep;

    public partial class DocumentAnalyzer
    {
        /// <summary>Runs the document update of an analysis request (<see cref="AnalyzeClosure.ApplyDocumentUpdate"/>).</summary>
        private void ApplyDocumentUpdate(Guid _AnalyzeId, Dispatcher _Dispatcher)
        {
            new AnalyzeClosure { Analyzer = this, DocumentId = _AnalyzeId, Dispatcher = _Dispatcher }.ApplyDocumentUpdate();
        }

        /// <summary>Adds the synchronized steps built from the channels' operations to the list.</summary>
        protected void FillSynchroSteps(ObservableCollection<ProgramEditor> _Editors, Dictionary<ProgramChannel, ObservableCollection<Operation>> _Operations, List<ISOSynchroStep> _Steps)
        {
            _Steps.AddRange(ComputeSynchroSteps(_Operations, _Editors));
        }
    }
}
