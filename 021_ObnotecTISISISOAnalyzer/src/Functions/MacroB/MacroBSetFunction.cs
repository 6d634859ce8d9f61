/*
 * Defines a MacroB function that leaves the interpretation state unchanged. It also defines the
 * abstract MacroB base class, which adds nothing to SimpleFunction beyond being a common parent
 * for MacroB functions.
 */
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.MacroB
{
    public class EndSynchroFunction : MacroBFunctionBase
    {
        public EndSynchroFunction()
            : base()
        {
        }

        /// <summary>
        /// Returns one result in which the initial and final function are both the current actual
        /// function, so control does not move.
        /// </summary>
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            var retValues = new List<InterpreterResult>();

            var retValue = new InterpreterResult();
            retValue.Function = this;
            retValue.InitialFunction = _InterpretationData.ActualFunction;
            retValue.FinalFunction = _InterpretationData.ActualFunction;

            retValues.Add(retValue);

            return retValues;
        }

        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            // Like the other factories, this makes a new instance and initializes it only from the
            // given code element.
            EndSynchroFunction retInstance = new EndSynchroFunction();
            retInstance.InitFunction(_FunctionCodeElement);

            return retInstance;
        }
    }

    public abstract class MacroBFunctionBase : SimpleFunction
    {
        protected MacroBFunctionBase()
            : base()
        { }
    }
}
