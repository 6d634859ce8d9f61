/*
 * Interprets an X2X1 locking call by delegating to a MirrorLocking function. The nested function
 * is configured from this element's code element and the shared CNCDesign tool-motion paths, then
 * run. Its results are collapsed into a single InterpreterResult whose start and end are the
 * current line before and after the nested call. CreateInstance is the factory that binds a new
 * instance to a given code element.
 */
using System.Collections.Generic;
using System.Linq;

using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Locking.EvoDecoISO
{
    public class LockingX2X1 : SimpleFunction
    {
        #region Constructors

        public LockingX2X1()
        {
        }

        #endregion

        #region Methods

        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            var result = new InterpreterResult();

            result.SetCodeElement(this);
            result.SetStartPosition(_InterpretationData.GetCurrentLineNumber());

            var lBlockFunction = new MirrorLocking();
            lBlockFunction.SetCodeElement(this.CodeElement);   // Set the code element.
            lBlockFunction.SetPath(GeneralInterpretationData.Instance.CNCDesign.ToolMotionElementForLUAlong.Path);
            lBlockFunction.SetAlongPath(GeneralInterpretationData.Instance.CNCDesign.ToolMotionElementForLUAcross.Path);

            // Materialized once so the actions and exceptions are taken from the same evaluated
            // results.
            var lInterpreterResults = lBlockFunction.Interprete(_InterpretationData).ToList();

            var lActionBlocks = lInterpreterResults.SelectMany(lResult => lResult.Action);
            foreach (var lActionBlock in lActionBlocks)
                result.Action.Add(lActionBlock);
            // Each list keeps the nested results' order; with no nested results both stay empty,
            // and one result is still returned.
            result.Exception.AddRange(lInterpreterResults.SelectMany(lResult => lResult.Exception));

            result.SetEndPosition(_InterpretationData.GetCurrentLineNumber());

            var resultList = new List<InterpreterResult>();
            resultList.Add(result);
            return resultList;
        }

        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            var lLockingBlock = new LockingX2X1();
            lLockingBlock.SetCodeElement(_FunctionCodeElement);  // Set the code element.

            return lLockingBlock;
        }

        #endregion
    }
}
