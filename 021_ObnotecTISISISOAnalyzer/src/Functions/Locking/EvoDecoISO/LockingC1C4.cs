/*
 * Interprets a C1C4 locking call by handing the work to a RockerLocking function and wrapping its
 * output. Interprete gives the nested function this element's code element and two tool-motion
 * paths from the shared CNCDesign, then runs it. It folds every nested result's actions and
 * exceptions into one InterpreterResult that spans the current line. CreateInstance produces fresh
 * instances bound to a code element.
 */
using System.Collections.Generic;
using System.Linq;

using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Locking.EvoDecoISO
{
    public class LockingC1C4 : SimpleFunction
    {
        #region Constructors

        public LockingC1C4()
        {
        }

        #endregion

        #region Methods

        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            var result = new InterpreterResult();

            result.SetCodeElement(this);
            result.SetStartPosition(_InterpretationData.GetCurrentLineNumber());

            RockerLocking lBlockFunction = new RockerLocking();
            lBlockFunction.SetCodeElement(this.CodeElement);   // Set the code element.
            lBlockFunction.SetPath(GeneralInterpretationData.Instance.CNCDesign.ToolMotionElementForLUAlong.Path);
            lBlockFunction.SetAlongPath(GeneralInterpretationData.Instance.CNCDesign.ToolMotionElementForLUAcross.Path);

            // ToList runs the nested interpretation once, so both SelectMany passes below read the
            // same list instead of enumerating Interprete twice.
            List<InterpreterResult> lInterpreterResults = lBlockFunction.Interprete(_InterpretationData).ToList();

            var lActionBlocks = lInterpreterResults.SelectMany(lResult => lResult.Action);
            foreach (var lActionBlock in lActionBlocks)
                result.Action.Add(lActionBlock);
            result.Exception.AddRange(lInterpreterResults.SelectMany(lResult => lResult.Exception));

            // The end position is read after the nested call, so the span covers any line change
            // that call makes; otherwise start and end are equal.
            result.SetEndPosition(_InterpretationData.GetCurrentLineNumber());

            List<InterpreterResult> resultList = new List<InterpreterResult>();
            resultList.Add(result);
            return resultList;
        }

        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            LockingC1C4 lLockingBlock = new LockingC1C4();
            lLockingBlock.SetCodeElement(_FunctionCodeElement);  // Set the code element.

            return lLockingBlock;
        }

        #endregion
    }
}
