/*
 * Turns one M-code element into a single machine action during interpretation. Optional parameters
 * A, B and C are evaluated, cast to int and stored as the spindle ID, role and operation. A
 * GenericMCodeAction carrying Mid is then wrapped into an action block. The shared LineActionIndex
 * is advanced so the next action gets a later position. CreateInstance gives each code element its
 * own object, so the spindle values set here belong to that element only.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Devices
{
    public partial class ThreeMCodeFunctionISO : ThreeMCodeFunctionBase
    {
        public ThreeMCodeFunctionISO()
            : base()
        {
        }

        /// <summary>
        /// Returns a list holding one InterpreterResult with one ActionBlock. A parameter that is
        /// null leaves its spindle property untouched rather than resetting it.
        /// </summary>
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            //---Create a container for results of current element interpretation process
            InterpreterResult _CurrentFunctionInterpreterResult = new InterpreterResult();
            _CurrentFunctionInterpreterResult.SourceElement = this;
            _CurrentFunctionInterpreterResult.StartLine = _InterpretationData.CurrentLineNumber;

            //---Check parametrization
            if (_ParameterA != null)
            {
                // The value is evaluated against the current interpretation data using the
                // configured decimal places and restriction flags, then cast to int. For a
                // floating or decimal result the fraction is dropped, e.g. 2.7 becomes 2.
                int _FinalParameterValue = (int)_ParameterA.GetInterpretedValue(_InterpretationData, Expression.AorInterpretation, _InterpretationData.CodeParameters.ParametersDecimalPlaces, _IgnoreIntFloatRestriction: _InterpretationData.CodeParameters.IgnoreIntFloatRestriction, _IgnoreParametrizablePositive: _InterpretationData.CodeParameters.IgnoreParametrizablePositive);
                SpindleID = _FinalParameterValue;
            }

            if (_ParameterB != null)
            {
                int _FinalParameterValue = (int)_ParameterB.GetInterpretedValue(_InterpretationData, Expression.AorInterpretation, _InterpretationData.CodeParameters.ParametersDecimalPlaces, _IgnoreIntFloatRestriction: _InterpretationData.CodeParameters.IgnoreIntFloatRestriction, _IgnoreParametrizablePositive: _InterpretationData.CodeParameters.IgnoreParametrizablePositive);
                SpindleRole = _FinalParameterValue;
            }

            if (_ParameterC != null)
            {
                int _FinalParameterValue = (int)_ParameterC.GetInterpretedValue(_InterpretationData, Expression.AorInterpretation, _InterpretationData.CodeParameters.ParametersDecimalPlaces, _IgnoreIntFloatRestriction: _InterpretationData.CodeParameters.IgnoreIntFloatRestriction, _IgnoreParametrizablePositive: _InterpretationData.CodeParameters.IgnoreParametrizablePositive);
                SpindleOperation = _FinalParameterValue;
            }

            //---Interpret
            GenericMCodeAction _CurrentMCodeAction = new GenericMCodeAction();
            _CurrentMCodeAction.MnemonicCode = Mid;
            _CurrentMCodeAction.SourceElement = this;
            // The index is read here, before the increment below, so this action takes the current
            // position.
            _CurrentMCodeAction.LineNumber = _InterpretationData.LineActionIndex;
            _CurrentMCodeAction.ChainagePoint = null;

            //---Create Action block
            ActionBlock _ActionBlock = _CurrentMCodeAction.ToActionBlock();

            //---Increase chainage point
            _InterpretationData.LineActionIndex += Constants.decIndexSec;

            _CurrentFunctionInterpreterResult.Results.Add(_ActionBlock);

            //---Update line for InterpreterResult from CodeElementFunction
            _CurrentFunctionInterpreterResult.StartLine = _InterpretationData.CurrentLineNumber;

            //---Create result list
            List<InterpreterResult> _OutputList = new List<InterpreterResult>();
            _OutputList.Add(_CurrentFunctionInterpreterResult);
            return _OutputList;
        }

        /// <summary>
        /// Only CodeElement is set on the new object, and its spindle values stay unset until
        /// Interprete runs.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            //---Create a new instance
            ThreeMCodeFunctionISO _NewInstance = new ThreeMCodeFunctionISO();
            _NewInstance.CodeElement = _FunctionCodeElement;
            return _NewInstance;
        }
    }
}
