// What the analysis run of a program document (AnalysisContext.RunAnalysis,
// DocumentAnalyzer.AnalysisContext) calls on the document, its analyzer, editors and frame: the analysed part,
// the machine configuration, the previous interpreter actions, the time and bookmark refresh, the
// generator service with its parameters, and the generated program loaded in the frame.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using ISOTextEditor;
using ISOTextEditor.Data;
using Obnotec.DNCLib.Part.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Document.ViewModel;
using Obnotec.TISIS.ISOAnalyzer;
using TISIS.Generator.Data;

namespace Obnotec.TISIS.Document
{
    public abstract partial class ProgramDocumentBase
    {
        private PartFile m_AnalyzedProgram;
        private readonly List<ActionBlock> m_PreviousInterpreter = new List<ActionBlock>();
        private GeneratorService m_GeneratorService;

        /// <summary>
        /// The part the running analysis was started for; while none is recorded it is the current
        /// part (<see cref="CurrentProgram"/>).
        /// </summary>
        public PartFile AnalyzedProgram
        {
            get { return m_AnalyzedProgram ?? CurrentProgram; }
            set { m_AnalyzedProgram = value; }
        }

        /// <summary>The machine of the document and the command manager of its history.</summary>
        public DocumentMachineConfiguration MachineConfiguration
        {
            get { return new DocumentMachineConfiguration(this); }
        }

        /// <summary>The interpreted actions of the previous analysis runs, in run order.</summary>
        public IList<ActionBlock> PreviousInterpreterActions
        {
            get { return m_PreviousInterpreter; }
        }

        /// <summary>Keeps the interpreted actions of an analysed channel for the next run.</summary>
        public void AddPreviousInterpreter(IList<ActionBlock> _Actions)
        {
            if (_Actions != null)
            {
                m_PreviousInterpreter.AddRange(_Actions);
            }
        }

        /// <summary>The part time of the frame is read again from the analysed channels.</summary>
        public void RecalculateTime(Dictionary<int, List<IsoAnalyzerResult>> _Results)
        {
            Frame?.SetIsoAnalyzerResults(_Results);
            OnPropertyChanged("Time");
        }

        /// <summary>
        /// Bookmarks of lines the analysis removed are dropped. The documents keep no bookmark
        /// store (no editor, program or part declares one), so there is nothing to drop.
        /// </summary>
        public void CleanBookmarkDatabase()
        {
        }

        /// <summary>The synchronized steps of the document's editors changed: its views read them again.</summary>
        public void NotifySynchronizedStepsChanged()
        {
            OnPropertyChanged("SynchronizedSteps");
        }

        /// <summary>The axis values of the document changed: its views read them again.</summary>
        public void AxisValueModified()
        {
            OnPropertyChanged("AxisValues");
        }

        /// <summary>The generator of the document with the parameters of its last analysis.</summary>
        public GeneratorService GeneratorService
        {
            get { return m_GeneratorService ?? (m_GeneratorService = new GeneratorService(this)); }
        }
    }

    /// <summary>The machine of a document and the command manager of its history.</summary>
    public class DocumentMachineConfiguration
    {
        private readonly ProgramDocumentBase m_Document;

        public DocumentMachineConfiguration(ProgramDocumentBase _Document)
        {
            m_Document = _Document;
        }

        public Obnotec.TISIS.CommandManager.CommandManager CommandManager
        {
            get { return m_Document.CommandManager; }
        }

        /// <summary>The machine of the document with the unit its part is written in.</summary>
        public DocumentConfiguredMachine Machine
        {
            get { return new DocumentConfiguredMachine(m_Document); }
        }
    }

    /// <summary>The machine of a document and the unit of the document's part.</summary>
    public class DocumentConfiguredMachine
    {
        private readonly ProgramDocumentBase m_Document;

        public DocumentConfiguredMachine(ProgramDocumentBase _Document)
        {
            m_Document = _Document;
        }

        public MachineBase Base
        {
            get { return m_Document.MachineBase; }
        }

        /// <summary>Unit of the part of the document (<see cref="PartInfos.Unit"/>).</summary>
        public Obnotec.DNCLib.EnumUnit Unit
        {
            get { return m_Document.Part.PartInfos.Unit; }
        }
    }

    /// <summary>
    /// The generator of a document: the parameters set by the analysis (settings, bar length in
    /// the machine unit, post-processing on) and the generator built for the document's machine.
    /// </summary>
    public class GeneratorService
    {
        private readonly ProgramDocumentBase m_Document;

        public GeneratorService(ProgramDocumentBase _Document)
        {
            m_Document = _Document;
        }

        public GeneratorParameters Parameters { get; set; }

        /// <summary>The generator of the document's machine (<see cref="Document.DocumentFeatures.DocumentGenerator.Generator"/>).</summary>
        public global::TISIS.Generator.Generator Generator
        {
            get { return m_Document.DocumentGenerator?.Generator; }
        }
    }

    /// <summary>The parameters a generation runs with.</summary>
    public class GeneratorParameters
    {
        public GeneratorParameters(Obnotec.TISIS.Settings.Configuration.Settings _Settings, double _BarLength, bool _PostProcess)
        {
            Settings = _Settings;
            BarLength = _BarLength;
            PostProcess = _PostProcess;
        }

        public Obnotec.TISIS.Settings.Configuration.Settings Settings { get; private set; }

        public double BarLength { get; private set; }

        public bool PostProcess { get; private set; }
    }
}

namespace Obnotec.TISIS.Document.DocumentFeatures
{
    public partial class DocumentAnalyzer
    {
        /// <summary>The program generated by the last generation of the frame.</summary>
        public GeneratorResult GeneratedProgram { get; private set; }

        /// <summary>True when the analysed part is still the document's current part.</summary>
        internal static bool IsAnalysisCurrent(PartFile _AnalyzedProgram, PartFile _CurrentProgram)
        {
            return ReferenceEquals(_AnalyzedProgram, _CurrentProgram);
        }

        /// <summary>The views of the document show the editors' new synchronized steps.</summary>
        internal void UpdateSynchronization(ObservableCollection<ProgramEditor> _ProgramEditors)
        {
            Document.NotifySynchronizedStepsChanged();
        }

        /// <summary>The views of the document show the editors' new synchronized steps (<see cref="UpdateSynchronization"/>).</summary>
        protected void RefreshSynchronizationDisplay(ObservableCollection<ProgramEditor> _ProgramEditors)
        {
            UpdateSynchronization(_ProgramEditors);
        }

        /// <summary>The generation result becomes the generated program of the frame.</summary>
        internal void ShowGenerationResult(GeneratorResult _Result)
        {
            GeneratedProgram = _Result;
        }

        /// <summary>The interpreter results of the analysis are kept on the document's frame.</summary>
        internal void UpdateInterpreterResults(List<Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results.InterpreterResult> _Results)
        {
            Document.Frame?.UpdateInterpreterResults(_Results);
        }
    }

    /// <summary>Where an interpreter result was found: its channel.</summary>
    public class InterpreterResultPath
    {
        public InterpreterResultPath(int _ChannelNumber)
        {
            ChannelNumber = _ChannelNumber;
        }

        public int ChannelNumber { get; private set; }
    }

    internal static class AnalysisRunNames
    {
        extension(Obnotec.ISIS.ISOAnalyzer.Data.IInterpreterResult _Result)
        {
            /// <summary>
            /// The channel of the result (<see cref="Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results.InterpreterResult.ChannelIndex"/>);
            /// results of another kind carry no channel and give channel 0.
            /// </summary>
            public InterpreterResultPath AnalyzerPath => new InterpreterResultPath(
                _Result is Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results.InterpreterResult interpreterResult ? interpreterResult.ChannelIndex : 0);
        }

        extension(ProgramDocumentBase _Document)
        {
            /// <summary>
            /// The settings of the application the document is analysed with (an extension, so that
            /// the Configuration namespace keeps its meaning inside the documents).
            /// </summary>
            public Obnotec.TISIS.Settings.Configuration.Settings Configuration => _Document.MainViewModel?.Settings;
        }

        extension(ProgramEditor _Editor)
        {
            /// <summary>True when the editor holds a channel and no syntax error.</summary>
            public bool IsValid => _Editor.Channel != null && (_Editor.Errors == null || _Editor.Errors.Count == 0);
        }
    }
}

namespace Obnotec.TISIS.Document.ViewModel
{
    public partial class ProgramViewModel
    {
        private List<Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results.InterpreterResult> m_InterpreterResults;

        /// <summary>The interpreter results of the last analysis.</summary>
        public List<Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results.InterpreterResult> InterpreterResults
        {
            get { return m_InterpreterResults; }
        }

        public void UpdateInterpreterResults(List<Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results.InterpreterResult> _Results)
        {
            m_InterpreterResults = _Results;
        }

        /// <summary>The generated program becomes the generation result shown by the frame.</summary>
        public void LoadGeneratedProgram(GeneratorResult _Result)
        {
            GenerationResult = _Result;
        }
    }
}
