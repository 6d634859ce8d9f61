using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    /// <summary>Arguments the TMC functions hand to the functions they compose.</summary>
    public static class Arguments
    {
        /// <summary>Named integer argument.</summary>
        public class FunctionArgument
        {
            public FunctionArgument(string _Name, int _Value)
            {
                this.Name = _Name;
                this.Value = _Value;
            }

            public string Name { get; private set; }

            public int Value { get; private set; }
        }
    }

    /// <summary>State of the interpretation around the optional stop of a function.</summary>
    internal static class FunctionExecuteOptionalStop
    {
        /// <summary>Snapshot of the interpretation state (<see cref="InterpretationDataGeneral.GenerateSnapshotState"/>).</summary>
        internal static InterpretationDataGeneral Interprete(InterpretationDataGeneral _InterpretationData)
        {
            return _InterpretationData.GenerateSnapshotState();
        }
    }
}
