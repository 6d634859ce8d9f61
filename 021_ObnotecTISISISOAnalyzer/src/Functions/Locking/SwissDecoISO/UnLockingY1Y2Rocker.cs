/*
 * Turns a rocker unlock function into machine action blocks, or records an unhandled-function
 * error for any other kind. Interprete builds one InterpreterResult: it opens an action list at
 * the data's index reference, fills it from a RockerUnlocking action's mapped blocks and errors,
 * then adds settings consequences at that same index. CreateInstance returns a new instance set up
 * from a code element.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Locking.SwissDecoISO
{
    public class UnLockingY1Y2Rocker : SimpleFunction
    {
        #region Public instance methods

        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            var result = new InterpreterResult();

            result.ActionGenerator = this;
            // The action list is opened here in both branches, so even a rejected function yields
            // a result with its action list and settings consequences.
            result.AddActionList(_InterpretationData.GetIndexReference());

            if (_InterpretationData.GetFunction() == KnownFunctionKind.UnlockRocker)
            {
                var action = new RockerUnlocking();

                action.ActionGenerator = this;
                action.AdaptToMachine = _InterpretationData.GetFunction() != KnownFunctionKind.UnlockMirror;// Y1Y2. Y2Y1 corresponds to method UnLockingY2Y1Mirror.Interprete() in UnLockingY2Y1.cs

                // Only the UnlockRocker kind enters this branch, so IsChecked is always true here.
                action.IsChecked = _InterpretationData.GetFunction() == KnownFunctionKind.UnlockRocker;
                                
                action.UnlockingSpeed = _InterpretationData.GetValueFor(Constants.DataTypeQUnlockingSpeed);
                action.UnlockingPressure = _InterpretationData.GetValueFor(Constants.DataTypeUnlockingPressure);                

                var actions = action.MapToActions(_InterpretationData).ToList();

                // Each mapped action is itself a sequence of blocks; SelectMany flattens them into
                // the result in order.
                foreach (var actionBlock in actions.SelectMany(_cl => _cl))
                    result.Add(actionBlock);

                // Mapping errors are gathered from each action rather than thrown.
                result.Errors.AddRange(actions.SelectMany(_act => _act.Errors));
            }
            else
            {
                var arguments = new List<object>();
                
                arguments.Add(this.GetLocation());
                arguments.Add(_InterpretationData.GetFunction());
                
                // The error takes this function's location and the rejected kind as its arguments.
                var exception = new InterpreterException(Resources.UnhandledFunctionError, arguments.ToArray());
                
                exception.ActionGenerator = this;
                
                result.Errors.Add(exception);
            }

            result.AddSettingsConsequences(_InterpretationData.GetIndexReference());

            var resultList = new List<InterpreterResult>();
            resultList.Add(result);
            return resultList;
        }

        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            var function = new UnLockingY1Y2Rocker();
            function.InitializeUsingCodeElement(_FunctionCodeElement);
            return function;
        }

        #endregion
    }
}
