// The start state of a PTO program: read from the analysis output, kept by the
// document and handed to the next analyses of the main program.
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;

namespace Obnotec.TISIS.Document
{
    public partial class PTODocument
    {
        /// <summary>The interpretation state the main program starts from (null until a first analysis gave it).</summary>
        public InterpretationDataGeneral StartState { get; set; }
    }
}

namespace Obnotec.TISIS.Document.DocumentFeatures
{
    internal static class StartStateNames
    {
        extension(ISOAnalyzerOutput _Output)
        {
            /// <summary>The interpretation state the analysed program started from (its first interpreter result's initial state).</summary>
            public InterpretationDataGeneral GetStartState()
            {
                return _Output?.ChannelResults?
                    .Where(_Channel => _Channel?.InterpreterResults != null)
                    .SelectMany(_Channel => _Channel.InterpreterResults)
                    .Select(_Result => _Result?.InitialInterpretationData)
                    .FirstOrDefault(_State => _State != null);
            }
        }
    }

    public partial class PTODocumentAnalyzer
    {
        /// <summary>True while the analysis runs for the execution time (the ISO analysis is then relaunched for it).</summary>
        public bool IsExecutionTimeAnalyzing { get; set; }

        /// <summary>The main program's next analyses start from the state (<see cref="StartStates"/>).</summary>
        private void ApplyStartState(InterpretationDataGeneral _StartState)
        {
            DNCLib.Part.Data.Program program = Document.MainProgramViewModel?.Program;
            if (program != null && _StartState != null)
            {
                StartStates[program] = _StartState;
            }
        }
    }
}
