namespace Obnotec.TISIS.Document.DocumentFeatures
{
    public partial class DocumentAnalyzer
    {
        private static bool s_AnalysisRunning;

        /// <summary>True while an analysis pass runs (between the two calls of <see cref="ToggleAnalysisRunning"/>).</summary>
        public static bool IsAnalysisRunning => s_AnalysisRunning;

        /// <summary>Marks the start of an analysis pass, or its end when one runs.</summary>
        internal static void ToggleAnalysisRunning()
        {
            s_AnalysisRunning = !s_AnalysisRunning;
        }
    }
}

namespace Obnotec.TISIS.Document.DocumentFeatures
{
    using ICSharpCode.AvalonEdit.Document;
    using ISOTextEditor;
    using ISOTextEditor.Synchronizer.MultiChannel;
    using Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep;

    public partial class DocumentAnalyzer
    {
        /// <summary>The step being built while the editor's lines are walked, and the analysed step that matches it.</summary>
        private sealed class StepClosure
        {
            public ProgramEditor.SynchronizedStep SynchronizedStep;

            /// <summary>True for the analysed step that starts on the step's first line.</summary>
            public bool IsSameStep(ISOSynchroStep _Step)
            {
                DocumentLine firstLine = SynchronizedStep.GetFirstLine();
                return _Step != null && firstLine != null && _Step.StartLine == firstLine.LineNumber;
            }

            /// <summary>True for the analysed step that starts on the first line of the step opened after a closing line.</summary>
            public bool IsSameStepKind(ISOSynchroStep _Step)
            {
                return IsSameStep(_Step);
            }
        }

        /// <summary>The line being walked, and the synchronizations coded on it.</summary>
        private sealed class LineClosure
        {
            public DocumentLine Line;

            /// <summary>True for the synchronization coded on the line (it closes the step).</summary>
            public bool IsAtLineStart(SynchronizationBase _Synchronization)
            {
                return _Synchronization != null && _Synchronization.FirstLine == Line;
            }

            /// <summary>True for the synchronization coded on the line (it opens the next step).</summary>
            public bool IsAtLineEnd(SynchronizationBase _Synchronization)
            {
                return _Synchronization != null && _Synchronization.FirstLine == Line;
            }
        }
    }
}

namespace Obnotec.TISIS.Document.DocumentFeatures
{
    using Obnotec.DNCLib.Part.Data;
    using Obnotec.ISIS.ISOAnalyzer.Data;

    public partial class DocumentAnalyzer
    {
        /// <summary>The program the machine definition and the speed test are built for: the document's main program.</summary>
        protected Program _Program => Document?.MainProgramViewModel?.Program;

        /// <summary>The machine definition of an analysis (<see cref="InitMachineDefinition"/>).</summary>
        protected Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.MachineDefinition CreateAnalysisMachineDefinition(IsoAnalyzerConfig _Config)
        {
            return InitMachineDefinition(_Config);
        }
    }
}
