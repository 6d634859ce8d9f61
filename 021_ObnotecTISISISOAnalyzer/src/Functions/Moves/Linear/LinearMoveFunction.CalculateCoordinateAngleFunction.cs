/*
 * Computes the coordinates of a linear move on the current channel when a computed axis is active
 * and the block gives no Y parameter, picking a pair of axis letters from the channel's hole type.
 * What happens next depends on whether the block names both, neither or one of those axes, and on
 * the channel's ComputationExecuted flag. It then records an error on the passed result, registers
 * the move in the channel to wait, or calls CalculateLinearMove or ApplyLinearMove. When both axes
 * are present and center points come back, the latest linear move in the channel's function list
 * receives the computed values, and the list is evaluated into the returned results. The channel's
 * ComputationExecuted, ComputationPending and FunctionsList are shared state that successive calls
 * read and change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear
{
    /// <summary>
    /// Clase base, que no para ser invocada directamente. Evalúa un bloque de movimientos lineares y sus Variables
    /// </summary>
    public abstract partial class LinearMoveFunction : MoveFunction
    {
        #region Metodos
        /// <summary>
        /// Cálculo de las coordenadas a partir de puntos centrales.
        /// </summary>
        /// <param name="_InterpretationData"> Datos de interpretación</param>
        /// <param name="_Result"> Resultado de interpretación</param>
        public virtual IEnumerable<InterpreterResult> CalculateCoordinateAngleFunction(InterpretationDataGeneral _InterpretationData, InterpreterResult _Result)
        {
            // The channel is looked up by key; if CurrentChannel is not a key of
            // InterpreterChannels, FirstOrDefault yields a default pair whose Value is null.
            KeyValuePair<int, InterpretationDataChannel> _FirstChannel =
                    _InterpretationData.InterpreterChannels.FirstOrDefault(m => m.Key == _InterpretationData.CurrentChannel);
            InterpretationDataChannel _InternalData = _FirstChannel.Value;
            // Results of evaluated functions. Only the path where both axes are present can fill
            // it; every other return gives it back empty, with any error recorded on _Result
            // instead.
            List<InterpreterResult> _Results = new List<InterpreterResult>();


            #region AngleCalculation
            // The center computation runs only with a computed axis and no Y parameter; any other
            // case falls through to the final check.
            if (this.ComputedAxis.HasValue)
            {

                if (this.ParameterY == null)
                {
                    string _ParamXBaseName = "";
                    string _ParamYBaseName = "";
                    // Maps the hole type, compared against integers read from embedded data, to
                    // the two axis letters the block must supply. If none matches, both names stay
                    // empty and the Parameters lookups below search for an empty key.
                    if (_InternalData.HoleType == EmbeddedDataReader.ReadInt32(120836)) { _ParamXBaseName = "X"; _ParamYBaseName = "Y"; }
                    else if (_InternalData.HoleType == EmbeddedDataReader.ReadInt32(120840)) { _ParamXBaseName = "Y"; _ParamYBaseName = "Z"; }
                    else if (_InternalData.HoleType == EmbeddedDataReader.ReadInt32(120844)) { _ParamXBaseName = "Z"; _ParamYBaseName = "X"; }
                    else if (_InternalData.HoleType == EmbeddedDataReader.ReadInt32(120848)) { _ParamXBaseName = "X"; _ParamYBaseName = "A"; }
                    else if (_InternalData.HoleType == EmbeddedDataReader.ReadInt32(120852)) { _ParamXBaseName = "Y"; _ParamYBaseName = "A"; }
                    else if (_InternalData.HoleType == EmbeddedDataReader.ReadInt32(120856)) { _ParamXBaseName = "A"; _ParamYBaseName = "Z"; }
                    else if (_InternalData.HoleType == EmbeddedDataReader.ReadInt32(120860)) { _ParamXBaseName = "A"; _ParamYBaseName = "X"; }

                    // Both axes are given, so the accumulated moves can be resolved; if no
                    // computation was started on this channel, a mixing error is recorded instead.
                    if (this.Parameters.Any(m => m.Key == _ParamXBaseName) && this.Parameters.Any(m => m.Key == _ParamYBaseName))
                    {
                        if (!_InternalData.ComputationExecuted)
                        {
                            InterpreterException _InnerException = new InterpreterException(Constants.GODEL_Coordinates_Mixing, null);

                            _InnerException.SourceInformation(this.LineNumber);
                            _Result.Exceptions.Add(_InnerException);

                            return _Results;
                        }

                        // The flag is set from an embedded integer before CalculateLinearMove
                        // runs. That call returns the two center coordinates, or null, in which
                        // case nothing is evaluated and the empty list is returned.
                        _InternalData.ComputationExecuted = EmbeddedDataReader.ReadInt32(120864) != 0;
                        Tuple<double, double> _CenterPoints = this.CalculateLinearMove(_InterpretationData, _Result, _ParamXBaseName, _ParamYBaseName);
                        if (_CenterPoints != null)
                        {
                            // Takes the most recently registered linear move in the channel, which
                            // need not be this instance.
                            IInterpretableFunction tFun = _InternalData.FunctionsList.LastOrDefault(m => (m is LinearMoveFunction));

                            if (tFun is LinearMoveFunction)
                            {
                                if (tFun is NormalLinearMove)
                                {
                                    NormalLinearMove tFun1 = tFun as NormalLinearMove;

                                    // Stores the computed pair in that move's computed-axis
                                    // values, Item1 under the first axis letter and Item2 under
                                    // the second, overwriting earlier entries for those letters.
                                    tFun1.m_ComputedAxisValues[_ParamXBaseName] = Constants.CreateCoordinate(_ParamXBaseName, _CenterPoints.Item1, tFun1);
                                    tFun1.m_ComputedAxisValues[_ParamYBaseName] = Constants.CreateCoordinate(_ParamYBaseName, _CenterPoints.Item2, tFun1);

                                    tFun1.ComputationExecuted = EmbeddedDataReader.ReadInt32(120868) != 0;
                                    _Results.AddRange(tFun1.FunctionResult(_InterpretationData));

                                    // Copies this channel's flag into the matching channel of the
                                    // interpretation data carried by each result, so the results
                                    // reflect the current state.
                                    foreach (InterpreterResult _ChannelResult in _Results)
                                    {
                                        _ChannelResult.InterpretationData.InterpreterChannels[_InterpretationData.CurrentChannel].ComputationExecuted = _InternalData.ComputationExecuted;
                                    }

                                    // A pending computation is closed: the flag is reset from
                                    // embedded data and the registered functions are discarded, so
                                    // the loop below then has nothing to evaluate.
                                    if (_InternalData.ComputationPending)
                                    {
                                        _InternalData.ComputationPending = EmbeddedDataReader.ReadInt32(120872) != 0;
                                        _InternalData.FunctionsList.Clear();
                                    }

                                    tFun1.ComputedAxis.HasValue = EmbeddedDataReader.ReadInt32(120876) != 0;
                                }

                                // If the list holds more entries than an embedded threshold, the
                                // move taken above is removed before the remaining functions are
                                // evaluated.
                                if (_InternalData.FunctionsList.Count > EmbeddedDataReader.ReadInt32(120880))
                                {
                                    _InternalData.FunctionsList.Remove(tFun);
                                }
                            }

                            // Evaluates each function still registered in the channel and appends
                            // its results.
                            foreach (IInterpretableFunction _InterpretableFunction in _InternalData.FunctionsList)
                            {
                                _Results.AddRange(_InterpretableFunction.FunctionResult(_InterpretationData));
                            }
                        }

                        return _Results;
                    }

                    // Neither axis is given. With a computation already running this is an error
                    // and the flag is reset; otherwise the move is registered in the channel to be
                    // resolved later.
                    if (!this.Parameters.Any(m => m.Key == _ParamXBaseName) && !this.Parameters.Any(m => m.Key == _ParamYBaseName))
                    {
                        if (_InternalData.ComputationExecuted)
                        {
                            InterpreterException _InnerException = new InterpreterException(Constants.GODEL_Coordinates_Not_Informed, null);

                            _InnerException.SourceInformation(this.LineNumber);
                            _Result.Exceptions.Add(_InnerException);
                            _InternalData.ComputationExecuted = EmbeddedDataReader.ReadInt32(120884) != 0;

                            return _Results;
                        }

                        this.RegisterInChannel(_InternalData);
                        _InternalData.ComputationExecuted = EmbeddedDataReader.ReadInt32(120888) != 0;

                        return _Results;
                    }

                    // Exactly one of the two axes is present here. With a computation running, an
                    // incomplete-coordinates error is recorded and the channel's flag and function
                    // list are reset.
                    if (_InternalData.ComputationExecuted)
                    {
                        if (!this.Parameters.Any(m => m.Key == _ParamXBaseName) || !this.Parameters.Any(m => m.Key == _ParamYBaseName))
                        {
                            InterpreterException _InnerException = new InterpreterException(Constants.GODEL_Coordinates_Incomplete, null);

                            _InnerException.SourceInformation(this.LineNumber);
                            _Result.Exceptions.Add(_InnerException);

                            _InternalData.ComputationExecuted = false;
                            _InternalData.FunctionsList.Clear();
                            _InternalData.FunctionsList = null;

                            return _Results;
                        }
                    }

                    // With no computation running, a move naming only one of the axes is applied
                    // directly.
                    this.ApplyLinearMove(_InterpretationData, _Result, _ParamXBaseName, _ParamYBaseName);

                    return _Results;
                }
            }
            #endregion

            // Reached when no computed axis applies or a Y parameter is present. A channel
            // computation still running without coordinates is reported, and the channel's flag
            // and function list are cleared.
            if (_InternalData.ComputationExecuted)
            {
                InterpreterException _InnerException = new InterpreterException(Constants.GODEL_Coordinates_Not_Informed, null);

                _InnerException.SourceInformation(this.LineNumber);
                _Result.Exceptions.Add(_InnerException);
                _InternalData.ComputationExecuted = EmbeddedDataReader.ReadInt32(120892) != 0;
                _InternalData.FunctionsList.Clear();
                _InternalData.FunctionsList = null;
            }

            return _Results;
        }
        #endregion
    }
}
