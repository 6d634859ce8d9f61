// Joins for SwissDT26SII_ISO_A .DecodeG990AndMacros, .StopAndExtraction and .MAuxFunctionsToolParameters. Hidden keys and defaults throw. Throwing members (target not
// determined): SyntaxAnalyserCodeElement.IsomorphicDimensionToActivate.
using System;
using System.Globalization;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Resources
{
    /// <summary>Keys of the interpreter's I/O state reading words (SwissDT26SII_ISO_A.DecodeG990AndMacros), hidden texts.</summary>
    internal static class Interpreter
    {
        internal static string SWISS_MOVE_TRANSMIT_CHSPINDLE_TO_TURRET { get { throw new NotSupportedException("The value of Resources.Interpreter.SWISS_MOVE_TRANSMIT_CHSPINDLE_TO_TURRET is not determined."); } }
        internal static string SWISS_MOVE_TRANSMIT_CHSPINDLE_WITH_TURRET { get { throw new NotSupportedException("The value of Resources.Interpreter.SWISS_MOVE_TRANSMIT_CHSPINDLE_WITH_TURRET is not determined."); } }
        internal static string SWISS_CLAMP_NEW_CHSPINDLE_DIR_OF_ROTATION { get { throw new NotSupportedException("The value of Resources.Interpreter.SWISS_CLAMP_NEW_CHSPINDLE_DIR_OF_ROTATION is not determined."); } }
        internal static string SWISS_SPINDLE_H { get { throw new NotSupportedException("The value of Resources.Interpreter.SWISS_SPINDLE_H is not determined."); } }
        internal static string SWISS_SPINDLE_V { get { throw new NotSupportedException("The value of Resources.Interpreter.SWISS_SPINDLE_V is not determined."); } }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data
{
    public partial class SyntaxAnalyserCodeElement
    {
        /// <summary>Whether the element's value text is a whole number (SwissDT26SII_ISO_A.DecodeG990AndMacros: a value given in the block).</summary>
        public bool HasSerializedLongNumber()
        {
            long l_Number;
            return this.CodeElement.Value.Value != null && long.TryParse(this.CodeElement.Value.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out l_Number);
        }

        /// <summary>The isomorphic dimension a tool change activates (SwissDT26SII_ISO_A.MAuxFunctionsToolParameters).</summary>
        public int IsomorphicDimensionToActivate { get { throw new NotSupportedException("SyntaxAnalyserCodeElement.IsomorphicDimensionToActivate: target not determined"); } }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Tool.TMCC
{
    public partial class ToolSetFunction
    {
        /// <summary>The isomorphic dimension the tool change activated (SwissDT26SII_ISO_A.MAuxFunctionsToolParameters).</summary>
        public int IsomorphicDimsionToolUsed { get; set; }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    /// <summary>Whether a decoder set a parameter while parsing the block (SwissDT26SII_ISO_A.StopAndExtraction).</summary>
    internal static class Reference
    {
        internal static bool Is_Injected(FunctionParameter _Parameter) { return _Parameter != null && _Parameter.HasValue; }
    }

    public partial class StopAnticipated
    {
        public FunctionParameter<int> HValue { get; set; }
        public FunctionParameter<int> VValue { get; set; }
        public FunctionParameter<int> V0Value { get; set; }
    }

    public partial class ExtractionPartInitialization
    {
        public FunctionParameter<double> HValue { get; set; }
        public FunctionParameter<double> VValue { get; set; }
        public FunctionParameter<int> TValue { get; set; }
        public FunctionParameter<int> ALLValue { get; set; }
    }

    public partial class InputOutputStateReading
    {
        // Whether the block gave the word (SwissDT26SII_ISO_A.DecodeG990AndMacros); a word not given takes its default.
        public bool MoveChuckStopperChanged { get; set; }
        public bool MoveProgramChanged { get; set; }
        public bool NewSpindleChanged { get; set; }
        public bool SpindleHChanged { get; set; }
        public bool SpindleVChanged { get; set; }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT26SII_ISO_A
{
    public partial class SwissDT26SII_ISO_A
    {
        /// <summary>The defaults of the I/O state reading words (SwissDT26SII_ISO_A.DecodeG990AndMacros), hidden values.</summary>
        private new static class DefaultValues
        {
            internal static FunctionParameter<int> M754_MOVE_CHUCK_STOPPER { get { throw new NotSupportedException("The value of DefaultValues.M754_MOVE_CHUCK_STOPPER is not determined."); } }
            internal static FunctionParameter<int> M757_MOVE_PROGRAM { get { throw new NotSupportedException("The value of DefaultValues.M757_MOVE_PROGRAM is not determined."); } }
            internal static FunctionParameter<int> M758_NEW_SPINDLE_POSITION { get { throw new NotSupportedException("The value of DefaultValues.M758_NEW_SPINDLE_POSITION is not determined."); } }
            internal static FunctionParameter<double> H19_ANGULAR_POSITION { get { throw new NotSupportedException("The value of DefaultValues.H19_ANGULAR_POSITION is not determined."); } }
            internal static FunctionParameter<double> V19_ANGULAR_POSITION { get { throw new NotSupportedException("The value of DefaultValues.V19_ANGULAR_POSITION is not determined."); } }
        }

        /// <summary>The parameter of a code read without a value (no geometry given for the tool): empty, under the code.</summary>
        private FunctionParameter<T> GetFunctionParameter<T>(int _Code)
        {
            return GetFunctionParameter<T>(_Code, null);
        }
    }
}
