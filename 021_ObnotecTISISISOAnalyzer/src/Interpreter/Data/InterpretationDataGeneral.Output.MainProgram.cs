// The interpretation state the main program's succession checker builds from a
// program's analyzer output. How the end state is rebuilt from an output is not in the code: the
// constructor refuses, and the checker then takes the state it stored for the program.
using System;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    public partial class InterpretationDataGeneral
    {
        public InterpretationDataGeneral(ISOAnalyzerOutput _Output) : this()
        {
            throw new NotSupportedException("The interpretation state of an analyzer output is not available.");
        }
    }
}
