// The base of the function classes that the dialects register in their function tables under a code but that exist
// nowhere in the code base and whose work nothing in the code shows: creating or interpreting one throws
// NotSupportedException ("target not determined").
using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

namespace Obnotec.TISIS.ISOAnalyzer.Functions
{
    /// <summary>A function a dialect registers under a code but whose class exists nowhere: its work is not determined.</summary>
    public abstract class UndeterminedFunction : SimpleFunction
    {
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            throw NotDetermined();
        }

        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            throw NotDetermined();
        }

        private NotSupportedException NotDetermined()
        {
            return new NotSupportedException(this.GetType().Name + ": target not determined");
        }
    }
}
