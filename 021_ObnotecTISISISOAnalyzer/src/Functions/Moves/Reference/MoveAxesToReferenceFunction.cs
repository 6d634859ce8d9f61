/*
 * Interprets a reference-return block for the current channel as two chained rapid moves built
 * with RapidMoveFunction, and merges their action blocks and exceptions into one
 * InterpreterResult. The first rapid move reuses this block's own parameters. The axes those
 * parameters name are then resolved against the channel, and a second rapid move drives each of
 * them to its ReferencePosition. Around the moves the method sets the channel's
 * IsReferenceMovement and ToolCorrectionActive flags, and it restores the saved correction flag on
 * each return that follows the change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Reference
{
    [FunctionAttribute(HelpIdent = "G028", Name = "ISOAnalyzerMoveAxesToReferenceFunctionName")]
    public partial class MoveAxesToReferenceFunction : MoveFunctionBase
    {
        //Internal members declaration
        private IInterpretableFunction mModalFunction = null;
        
        #region Public members

        /// <summary>
        /// Gets or sets the modal function
        /// </summary>
        public IInterpretableFunction ModalFunction
        {
            get { return mModalFunction; }
            set { mModalFunction = value; }
        }
        
        #endregion

        /// <summary>
        /// Returns a single-element list on every path, and each return registers the end state
        /// first. At several checkpoints the exception count is compared against a stored
        /// threshold. Exceeding it stops interpretation and returns what has been gathered so far.
        /// </summary>
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            // Requires the current channel to be among the channels. Otherwise the pair's default
            // Value is null and _CHData has nothing to read.
            InterpretationDataChannel _CHData = _InterpretationData.Channels.FirstOrDefault(x => x.Key == _InterpretationData.CurrentChannel).Value;
            InterpreterResult _iResult = new InterpreterResult();
            _iResult.Function = this;
            // Shared modal handling runs first, and its exceptions are checked at once.
            InterpretModalGeneral(_InterpretationData, _iResult);
            if (_iResult.Exceptions.Count > EmbeddedDataReader.ReadInt32(119868))
            {
                _iResult.RegisterEndState(_InterpretationData.State);
                return new List<InterpreterResult> { _iResult };
            }

            // When the C axis is in the interpolation mode matching the stored code, the override
            // below records an alarm, which the next checkpoint can use to stop.
            if (_CHData.CAxisData.InterpolationMode == EmbeddedDataReader.ReadInt32(119872))
            {
                ComputeCAxisCylindricInterpolation(_InterpretationData, _iResult);
            }

            // The start state is registered before either rapid move, so the result records the
            // state that precedes both.
            _iResult.RegisterStartState(_InterpretationData.State);
            if (_iResult.Exceptions.Count > EmbeddedDataReader.ReadInt32(119876))
            {
                _iResult.RegisterEndState(_InterpretationData.State);
                return new List<InterpreterResult> { _iResult };
            }

            _CHData.IsReferenceMovement = EmbeddedDataReader.ReadInt32(119880) != 0;
            // First leg: a rapid move carrying this block's CodeElement and Parameters, so the
            // programmed coordinates are travelled before the reference move.
            RapidMoveFunction _RapidMoveFunction = new RapidMoveFunction() 
            {
                CodeElement = CodeElement,
                Parameters = Parameters,
                FunctionCodeElement = new CodeElement(StringResources.ReadString(4852), 0, null)
            };
            IEnumerable<InterpreterResult> _InterpreterResultStartPosition = _RapidMoveFunction.Interprete(_InterpretationData);
            // Materializes the results once, so the two passes below (action blocks, then
            // exceptions) read the same list instead of enumerating the source twice.
            IList<InterpreterResult> _ResultBlocks = _InterpreterResultStartPosition as IList<InterpreterResult> ?? _InterpreterResultStartPosition.ToList();

            foreach (var _BlockGroup in _ResultBlocks.SelectMany(x => x.ActionBlocks))
            {
                _iResult.ActionBlocks.Add(_BlockGroup);
                foreach (var _Action in _BlockGroup.ActionList.Where(x => x is Obnotec.ISIS.ISOAnalyzer.Data.Movements.Movement))
                {
                    var _Movement = _Action as Obnotec.ISIS.ISOAnalyzer.Data.Movements.Movement;
                    if (_Movement != null)
                    {
                        // Every corrector referenced by each produced movement gets its
                        // CorrectorNumber overwritten with a single stored value.
                        foreach (var _Corr in _Movement.ToolMovement.CorrectorIndexes) _Movement.ToolMovement.GetCorrector(_Corr.Key).CorrectorNumber = EmbeddedDataReader.ReadInt32(119884);
                    }
                }
            }
            _iResult.Exceptions.AddRange(_ResultBlocks.SelectMany(x => x.Exceptions));

            List<Axis> _OrderedAxis = new List<Axis>();

            // Only parameters flagged as axes are resolved. Each one either adds an axis to
            // _OrderedAxis or records an exception.
            foreach (var _FunctionParameter in Parameters.Where(x => x.Value.IsAxis))
            {
                string _AxisName;
                // A key that starts with one of the listed prefixes is cut by a stored length and
                // rebuilt through a format resource into a channel axis name. Any other key is
                // looked up as written.
                if (_FunctionParameter.Key.StartsWith(StringResources.ReadString(8329)))
                {
                    _AxisName = string.Format(StringResources.ReadString(2879), _FunctionParameter.Key.Substring(EmbeddedDataReader.ReadInt32(119888)));
                }
                else if (_FunctionParameter.Key.StartsWith(StringResources.ReadString(8332)))
                {
                    _AxisName = string.Format(StringResources.ReadString(2873), _FunctionParameter.Key.Substring(EmbeddedDataReader.ReadInt32(119892)));
                }
                else if (_FunctionParameter.Key.StartsWith(StringResources.ReadString(8335)))
                {
                    _AxisName = string.Format(StringResources.ReadString(3165), _FunctionParameter.Key.Substring(EmbeddedDataReader.ReadInt32(119896)));
                }
                else if (_FunctionParameter.Key.StartsWith(StringResources.ReadString(9074)))
                {
                    _AxisName = string.Format(StringResources.ReadString(2876), _FunctionParameter.Key.Substring(EmbeddedDataReader.ReadInt32(119900)));
                }
                else if (_FunctionParameter.Key.StartsWith(StringResources.ReadString(9086)))
                {
                    _AxisName = string.Format(StringResources.ReadString(4855), _FunctionParameter.Key.Substring(EmbeddedDataReader.ReadInt32(119904)));
                }
                else
                {
                    _AxisName = _FunctionParameter.Key;
                }

                Tuple<int, Axis> _ChannelAxis = _CHData.GetAxis(_AxisName);
                if (_ChannelAxis != null)
                {
                    _OrderedAxis.Add(_ChannelAxis.Item2);
                }
                else if (_InterpretationData.Options.SearchAxisByName)
                {
                    Axis _Axis = _CHData.AxisRegisters.FirstOrDefault(x => x.Key.Name == _FunctionParameter.Key).Key;
                    if (_Axis == null)
                    {
                        var _Exceptions = _iResult.Exceptions;
                        // An unresolved axis does not stop the loop. It adds an exception tied to
                        // that parameter's code location, and the checkpoint after the loop
                        // decides whether to stop.
                        var _AxisException = new SpecificFunctionModeException(Properties.Resources.MoveToAxisNoAxisException, null);
                        _AxisException.LoadFromCodeElement(_FunctionParameter.Value.CodeElement);
                        _Exceptions.Add(_AxisException);
                    }
                    else
                    {
                        _OrderedAxis.Add(_Axis);
                    }
                }
                else
                {
                    var _Exceptions = _iResult.Exceptions;
                    var _AxisException = new SpecificFunctionModeException(Properties.Resources.MoveToAxisNoAxisException, null);
                    _AxisException.LoadFromCodeElement(_FunctionParameter.Value.CodeElement);
                    _Exceptions.Add(_AxisException);
                }
            }

            _CHData.IsReferenceMovement = EmbeddedDataReader.ReadInt32(119908) != 0;
            // The prior correction state is saved before it is overwritten, so both the early
            // return and the normal end can restore it.
            bool _ToolCorrectionActive = _CHData.ToolCorrectionActive;
            _CHData.ToolCorrectionActive = EmbeddedDataReader.ReadInt32(119912) != 0;

            if (_iResult.Exceptions.Count > EmbeddedDataReader.ReadInt32(119916))
            {
                _CHData.ToolCorrectionActive = _ToolCorrectionActive;
                _CHData.IsReferenceMovement = EmbeddedDataReader.ReadInt32(119920) != 0;
                _iResult.RegisterEndState(_InterpretationData.State);
                return new List<InterpreterResult> { _iResult };
            }

            // The second leg starts without this block's parameters; only the resolved axes are
            // added below.
            var _RapidMove = new RapidMoveFunction() { CodeElement = CodeElement, FunctionCodeElement = new CodeElement(StringResources.ReadString(4852), 0, null) };

            // Positions are divided by this factor, which is replaced by another stored value when
            // the general unit system matches the stored code. For reference position p,
            // multiplier m and factor f, a diameter axis gets p*m/f and any other axis gets p/f.
            double _UnitFactor = EmbeddedDataReader.ReadDouble(119924);
            if ((int)_InterpretationData.GeneralData.UnitSystem == EmbeddedDataReader.ReadInt32(119932))
            {
                _UnitFactor = EmbeddedDataReader.ReadDouble(119936);
            }

            foreach (Axis _Axis in _OrderedAxis)
            {
                // If the rapid move already holds a parameter under the axis character, that
                // parameter is replaced. Otherwise a new one is added, keyed by the axis name.
                if (_RapidMove.Parameters.ContainsKey(_Axis.Character))
                {
                    _RapidMove.Parameters[_Axis.Character] = new FunctionParameter<double>(_Axis.Character, _Axis.IsDiameter ? _Axis.ReferencePosition * EmbeddedDataReader.ReadDouble(119944) / _UnitFactor : _Axis.ReferencePosition / _UnitFactor, null);
                }
                else
                {
                    // Axes whose type matches the stored code take ReferencePosition unchanged,
                    // with no diameter or unit scaling.
                    _RapidMove.Parameters.Add(_Axis.Name, (int)_Axis.AxisType == EmbeddedDataReader.ReadInt32(119952)
                        ? new FunctionParameter<double>(_Axis.Character, _Axis.ReferencePosition, null)
                        : new FunctionParameter<double>(_Axis.Character, _Axis.IsDiameter ? _Axis.ReferencePosition * EmbeddedDataReader.ReadDouble(119956) / _UnitFactor : _Axis.ReferencePosition / _UnitFactor, null));
                }
            }

            var _InterpreterResultEndPosition = _RapidMove.Interprete(_InterpretationData);
            IList<InterpreterResult> _ResultEnd = _InterpreterResultEndPosition as IList<InterpreterResult> ?? _InterpreterResultEndPosition.ToList();
            
            foreach (var _BlockGroup in _ResultEnd.SelectMany(x => x.ActionBlocks))
            {
                _iResult.ActionBlocks.Add(_BlockGroup);
                foreach (var _Action in _BlockGroup.ActionList.Where(x => x is Obnotec.ISIS.ISOAnalyzer.Data.Movements.Movement))
                {
                    var _Movement = _Action as Obnotec.ISIS.ISOAnalyzer.Data.Movements.Movement;
                    if (_Movement != null)
                    {
                        foreach (var _Corr in _Movement.ToolMovement.CorrectorIndexes) _Movement.ToolMovement.GetCorrector(_Corr.Key).CorrectorNumber = EmbeddedDataReader.ReadInt32(119964);
                    }
                }
            }

            _iResult.Exceptions.AddRange(_ResultEnd.SelectMany(x => x.Exceptions));

            // Restores the saved correction state and sets the reference flag once both legs are
            // done.
            _CHData.ToolCorrectionActive = _ToolCorrectionActive;
            _CHData.IsReferenceMovement = EmbeddedDataReader.ReadInt32(119968) != 0;

            // A null ModalFunction leaves the channel's current modal function untouched.
            if (ModalFunction != null)
            {
                _CHData.ModalFunction = ModalFunction;
            }

            _iResult.RegisterEndState(_InterpretationData.State);
            return new List<InterpreterResult> { _iResult };
        }

        /// <summary>
        /// Builds a fresh instance from the parsed code element. ModalFunction is not carried over
        /// and stays null until it is assigned.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            MoveAxesToReferenceFunction _G28Function = new MoveAxesToReferenceFunction();
            _G28Function.LoadFunctionCodeElement(_FunctionCodeElement);
            return _G28Function;
        }

        /// <summary>
        /// This override performs no computation. It only records an alarm exception located at
        /// this block's CodeElement.
        /// </summary>
        public override void ComputeCAxisCylindricInterpolation(InterpretationDataGeneral _InterpretationData, InterpreterResult _Result)
        {
            var _Exceptions = _Result.Exceptions;
            var _CInterpolationException = new SpecificFunctionModeException(Properties.Resources.Alarm129080430, null);
            _CInterpolationException.LoadFromCodeElement(CodeElement);
            _Exceptions.Add(_CInterpolationException);
        }
    }
}
