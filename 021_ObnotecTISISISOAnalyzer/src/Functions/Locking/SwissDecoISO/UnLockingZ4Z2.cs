/*
 * Interprets a Z4Z2 unlocking call, which Interprete supports for only one CNC type. On
 * TISIS_M_TypeD it builds a RockerUnlocking function and passes it this element's code element,
 * its first-argument flag and the two CNCDesign tool-motion paths. It then merges all nested
 * actions and exceptions into one result. On any other type it records a StructureBlocksException
 * instead. Either way exactly one InterpreterResult is returned, and CreateInstance builds fresh
 * instances bound to a code element.
 */
using System.Collections.Generic;
using System.Linq;

using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Locking.SwissDecoISO
{
    public class UnLockingZ4Z2 : SimpleFunction
    {
        #region Constructors

        public UnLockingZ4Z2()
        {
        }

        #endregion

        #region Methods

        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            var result = new InterpreterResult();

            result.SetCodeElement(this);
            result.SetStartPosition(_InterpretationData.GetCurrentLineNumber());

            // Both sides are cast to int, so the check compares numeric values whatever enum type
            // GetCNCType returns.
            if ((int) _InterpretationData.GetCNCType() == (int) CNCTypesISO.TISIS_M_TypeD)
            {
                var rockerBlockFunction = new RockerUnlocking();
                rockerBlockFunction.SetCodeElement(this.CodeElement);   // Set the code element.
                // This call's first-argument flag decides the value passed to SetIrHSideUnlocking.
                rockerBlockFunction.SetIrHSideUnlocking(this.FirstArgumentIsActivated);
                rockerBlockFunction.SetPath(GeneralInterpretationData.Instance.CNCDesign.ToolMotionElementForLUAlong.Path);
                rockerBlockFunction.SetAlongPath(GeneralInterpretationData.Instance.CNCDesign.ToolMotionElementForLUAcross.Path);
                var interpreterResults = rockerBlockFunction.Interprete(_InterpretationData).ToList();
                var actionBlocks = interpreterResults.SelectMany(lResult => lResult.Action);
                foreach (var actionBlock in actionBlocks)
                    result.Action.Add(actionBlock);
                result.Exception.AddRange(interpreterResults.SelectMany(lResult => lResult.Exception));
            }
            else
            {
                // The exception arguments are the unsupported CNC type and the interpretation
                // data's string form, in that order. No actions are added on this path, so the
                // caller sees only the error.
                var lArguments = new List<object>();
                lArguments.Add(_InterpretationData.GetCNCType());
                lArguments.Add(_InterpretationData.ToString());
                var nestedException = new InterpreterException(InterpreterExceptionTypes.StructureBlocksException.ToString(), lArguments);
                nestedException.SetCodeElement(this.CodeElement);
                result.Exception.Add(nestedException);
            }

            result.SetEndPosition(_InterpretationData.GetCurrentLineNumber());

            var resultList = new List<InterpreterResult>();
            resultList.Add(result);
            return resultList;
        }

        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            var UnLockingBlock = new UnLockingZ4Z2();
            UnLockingBlock.SetCodeElement(_FunctionCodeElement);  // Set the code element.

            return UnLockingBlock;
        }

        #endregion
    }
}
