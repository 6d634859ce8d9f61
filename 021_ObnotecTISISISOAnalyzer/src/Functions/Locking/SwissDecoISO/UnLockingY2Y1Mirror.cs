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
    /// Handles unlocking in Y2Y1 axis order. Unlike the Y1Y2 class, it accepts every function kind
    /// except plain Unlock.
    /// </summary>
    public class UnLockingY2Y1Mirror : SimpleFunction
    {
        #region Public instance methods

        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            var result = new InterpreterResult();

            result.ActionGenerator = this;
            result.AddActionList(_InterpretationData.GetIndexReference());            

            // Only plain Unlock is rejected here. Rocker, mirror and any other kind go through the
            // mapping below.
            if (_InterpretationData.GetFunction() != KnownFunctionKind.Unlock)
            {
                var action = new MirrorUnlocking();

                action.ActionGenerator = this;
                // A rocker function that reaches this class is mapped without machine adaptation.
                // Every other accepted kind adapts.
                action.AdaptToMachine = _InterpretationData.GetFunction() != KnownFunctionKind.UnlockRocker;// Y2Y1. Y1Y2 corresponds to method UnLockingY1Y2Rocker.Interprete() in UnLockingY1Y2.cs

                // Only the mirror function is marked as checked. Other accepted kinds, rocker
                // included, are not.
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
