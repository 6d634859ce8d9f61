using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;

namespace Obnotec.TISIS.ISOAnalyzer.Functions
{
    /// <summary>
    /// Small numbers the function classes name.
    /// </summary>
    internal static class Others
    {
        internal const int Zero = 0;

        internal const int NumberZero = 0;

        internal const int NumberOne = 1;

        internal const int NumberTwo = 2;
    }

    /// <summary>
    /// Snapshots of the interpretation state the axis-switching functions keep on their results.
    /// </summary>
    internal static class Location
    {
        /// <summary>Snapshot of the state (<see cref="InterpretationDataGeneral.GenerateSnapshotState"/>).</summary>
        internal static InterpretationDataGeneral Copy(InterpretationDataGeneral _InterpretationData)
        {
            return _InterpretationData.GenerateSnapshotState();
        }
    }

    /// <summary>
    /// A parameter value a function reports in an exception (name and value as given).
    /// </summary>
    public class ProvidedParameter
    {
        public ProvidedParameter(string _Name, string _Value)
        {
            this.Name = _Name;
            this.Value = _Value;
        }

        public string Name { get; }

        public string Value { get; }

        public override string ToString()
        {
            return this.Name + ": " + this.Value;
        }
    }

    /// <summary>
    /// A variable value the axis-switching functions write (variable number, second number and value).
    /// </summary>
    public class StrictAxisPositionWithStrictConditions : VariableValue
    {
        public StrictAxisPositionWithStrictConditions(int _LocalNumber, int _GlobalNumber, double _Value)
            : base(_LocalNumber, _GlobalNumber, _Value)
        {
        }
    }

    /// <summary>
    /// Addresses of the axis and feed words.
    /// </summary>
    internal static class OperandIdentifier
    {
        internal const string X = "X";

        internal const string Y = "Y";

        internal const string Z = "Z";

        internal const string A = "A";

        internal const string B = "B";

        internal const string C = "C";

        internal const string F = "F";
    }

    /// <summary>
    /// Program blocks the functions build for the functions they delegate to.
    /// </summary>
    internal static class LexicalAnalyzer
    {
        /// <summary>Block holding one code element with the given address and value.</summary>
        internal static Block GetToken(string _Address, double _Value, Block _Block)
        {
            Block block = _Block ?? new Block();
            block.CodeElements.Add(new CodeElement(_Address, _Value, block));
            return block;
        }

        /// <summary>Block of the given function: its own block, or a block holding its code element.</summary>
        internal static Block GetToken(SimpleFunction _Function)
        {
            if (_Function.Block != null)
            {
                return _Function.Block;
            }

            Block block = new Block();
            if (_Function.CodeElement != null)
            {
                block.CodeElements.Add(_Function.CodeElement);
            }

            return block;
        }
    }

    /// <summary>
    /// Channel context of the shifting functions.
    /// </summary>
    internal static class Store_Restore
    {
        /// <summary>The channel pair is used as found; nothing is stored or restored for it.</summary>
        internal static void AdjustContext(ref KeyValuePair<int, InterpretationDataChannel> _Channel)
        {
        }
    }

    /// <summary>
    /// An origin-shift variable (variable number and shift) the working-gang functions write.
    /// </summary>
    public class OriginShift : VariableValue
    {
        public OriginShift(int _VariableNumber, double _Shift)
            : base(_VariableNumber, _Shift)
        {
        }
    }
}
