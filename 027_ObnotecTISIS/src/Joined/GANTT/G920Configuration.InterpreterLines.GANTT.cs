using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

namespace Obnotec.TISIS.Controls.AdvancedGantt.EditDialog
{
    /// <summary>Where an interpreter result stands in the program: its line.</summary>
    public sealed class InterpreterLineDefinition
    {
        public InterpreterLineDefinition(int _LineNumber)
        {
            Line = new InterpreterLine(_LineNumber);
        }

        public InterpreterLine Line { get; }
    }

    /// <summary>A program line by its number.</summary>
    public sealed class InterpreterLine
    {
        public InterpreterLine(int _LineNumber)
        {
            LineNumber = _LineNumber;
        }

        public int LineNumber { get; }
    }

    internal static class G920InterpreterNames
    {
        extension(InterpreterResult _Result)
        {
            /// <summary>The program line of the result (<see cref="InterpreterResult.LineNumber"/>).</summary>
            public InterpreterLineDefinition LineDefinition => new InterpreterLineDefinition(_Result.LineNumber);
        }
    }
}
