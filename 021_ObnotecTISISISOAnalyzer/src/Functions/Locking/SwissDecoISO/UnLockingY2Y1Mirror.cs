using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Locking.SwissDecoISO
{
    /// <summary>
    /// Handles unlocking in Y2Y1 axis order. It accepts only the mirror unlock function kind.
    /// </summary>
    public class UnLockingY2Y1Mirror : SimpleFunction
    {
        #region Public instance methods

        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            var result = new InterpreterResult();

            result.ActionGenerator = this;
            result.AddActionList(_InterpretationData.GetIndexReference());            

            // Only the mirror kind goes through the mapping below. Any other kind is rejected.
            if (_InterpretationData.GetFunction() == KnownFunctionKind.UnlockMirror)
            {
                var action = new MirrorUnlocking();

                action.ActionGenerator = this;
                // Only the mirror kind reaches this point, so the action always adapts to the
                // machine; a rocker function would be mapped without machine adaptation.
                action.AdaptToMachine = _InterpretationData.GetFunction() != KnownFunctionKind.UnlockRocker;// Y2Y1. Y1Y2 corresponds to method UnLockingY1Y2Rocker.Interprete() in UnLockingY1Y2.cs

                // Only the mirror function is marked as checked, and it is the only kind that
                // reaches this point.
                action.IsChecked = _InterpretationData.GetFunction() == KnownFunctionKind.UnlockMirror;
                                
                action.UnlockingSpeed = _InterpretationData.GetValueFor(Constants.DataTypeQUnlockingSpeed);
                action.UnlockingPressure = _InterpretationData.GetValueFor(Constants.DataTypeUnlockingPressure);
                
                // ToList maps the actions once, so blocks and errors are read from the same set.
                var actions = action.MapToActions(_InterpretationData).ToList();

                foreach (var actionBlock in actions.SelectMany(_cl => _cl))
                    result.Add(actionBlock);

                result.Errors.AddRange(actions.SelectMany(_act => _act.Errors));
            }
            else
            {
                var arguments = new List<object>();
                
                arguments.Add(this.GetLocation());
                arguments.Add(_InterpretationData.GetFunction());
                
                var exception = new InterpreterException(Resources.UnhandledFunctionError, arguments.ToArray());
                
                exception.ActionGenerator = this;
                
                result.Errors.Add(exception);
            }

            // Settings consequences are added after blocks and errors in both branches.
            result.AddSettingsConsequences(_InterpretationData.GetIndexReference());

            var resultList = new List<InterpreterResult>();
            // The single result is wrapped in a list to match the multi-result signature.
            resultList.Add(result);
            return resultList;
        }

        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            var function = new UnLockingY2Y1Mirror();
            function.InitializeUsingCodeElement(_FunctionCodeElement);
            return function;
        }

        #endregion
    }
}
