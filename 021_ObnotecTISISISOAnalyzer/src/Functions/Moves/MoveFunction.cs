/*
 * Provides an abstract base for move functions that carries an optional Feed parameter and helper
 * routines that derived moves call during interpretation. The helpers copy axis machine
 * coordinates into channel machine variables, turn a movement's feed into a positioning feed from
 * the reference spindle's revolutions, and decide whether a rotary axis or the current part counts
 * as angular and which working radius applies. Every helper reads the interpretation data's
 * channels and spindle registers. CalculateG94Feed writes back into the Movement and either adds a
 * non-fatal exception to the interpreter result or throws. Thresholds, identifiers and enum values
 * are read from the embedded data reader rather than written as literals.
 */
using System;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves
{
    /// <summary>
    /// Clase base de las funciones de movimiento
    /// </summary>
    public abstract partial class MoveFunction : MoveFunctionBase
    {
        /// <summary>
        /// Constructor de las clase MoveFunction
        /// </summary>
        public MoveFunction()
        {
            // Feed starts with the default from Singletons.StringResources, so a move that omits
            // the optional parameter still carries a feed value.
            this.Feed = new FunctionParameter<double>(Singletons.StringResources.DefaultFeedValue);
        }

        /// <summary>
        /// Definición del parámetro feed
        /// </summary>
        [FunctionParameter(Name = "ISOAnalyzerMoveFunctionFeedName", UnitType = EnumUnitType.Feed, IsOptional = true)]
        public FunctionParameter<double> Feed
        {
            get; set;
        }

        /// <summary>
        /// Método que actualiza la variable del sistema con la posición del eje
        /// </summary>
        /// <param name="_InterpretationData">Estructura de datos de la interpretación</param>
        protected internal void SetAxesMachinePositionsVariable(InterpretationDataGeneral _InterpretationData)
        {
            // The channel is fetched by indexing with CurrentChannelIndex, so that index must
            // already exist in Channels.
            var ll_Channel = _InterpretationData.Channels[_InterpretationData.CurrentChannelIndex];

            // When no axis register has this position index, FirstOrDefault yields a default pair
            // whose Value is null, and the matching machine variable is left unchanged.
            var ll_Axis1 = ll_Channel.AxisRegisters.FirstOrDefault(_AxisRegister => _AxisRegister.Key.AxisPositionIndex == 1);

            if (ll_Axis1.Value != null)
            {
                // Each of the three axis positions writes to its own machine variable identifier,
                // read from embedded data.
                var ll_VariableValue = VariableValue.Create(Singletons.EmbeddedDataReader.GetInt(117964), ll_Axis1.Value.Value.MachineCoordinate);

                ll_Channel.SetMachineVariable(ll_VariableValue);
            }

            // The same local is reused for position index 2, and again for index 3, each with its
            // own variable identifier.
            ll_Axis1 = ll_Channel.AxisRegisters.FirstOrDefault(_AxisRegister => _AxisRegister.Key.AxisPositionIndex == 2);

            if (ll_Axis1.Value != null)
            {
                var ll_VariableValue = VariableValue.Create(Singletons.EmbeddedDataReader.GetInt(117968), ll_Axis1.Value.Value.MachineCoordinate);

                ll_Channel.SetMachineVariable(ll_VariableValue);
            }

            ll_Axis1 = ll_Channel.AxisRegisters.FirstOrDefault(_AxisRegister => _AxisRegister.Key.AxisPositionIndex == 3);

            if (ll_Axis1.Value != null)
            {
                var ll_VariableValue = VariableValue.Create(Singletons.EmbeddedDataReader.GetInt(117972), ll_Axis1.Value.Value.MachineCoordinate);

                ll_Channel.SetMachineVariable(ll_VariableValue);
            }
        }

        /// <summary>
        /// Método para calcular el avance en G94 para el movimiento respecto a las revoluciones de la pieza.
        /// </summary>
        /// <param name="_Movement">Movimiento</param>
        /// <param name="_InterpretationData">Estructura de datos de la interpretación</param>
        /// <param name="_InterpreterResult">Resultado de la interpretación</param>
        protected internal virtual void CalculateG94Feed(Movement _Movement, InterpretationDataGeneral _InterpretationData, InterpreterResult _InterpreterResult)
        {
            // Unlike the other helpers, the channel is found with FirstOrDefault, and it is only
            // used in the rotary-stage branch below.
            var ll_Channel = _InterpretationData.Channels.FirstOrDefault(_ChannelEntry => _ChannelEntry.Key == _InterpretationData.CurrentChannelIndex).Value;
            var ll_Spindle = _Movement.ReferenceSpindleValue.ReferenceSpindle;
            // Revolutions start from an embedded default and are replaced only when the spindle
            // state list is larger than an embedded threshold and contains this movement's
            // reference spindle.
            var ll_Revolutions = Singletons.EmbeddedDataReader.GetDouble(117976);

            if (ll_Spindle != null)
            {
                if (_InterpreterResult.MachineState.SpindleStates.Count > Singletons.EmbeddedDataReader.GetInt(117984))
                {
                    if (_InterpreterResult.MachineState.SpindleStates.ContainsKey(ll_Spindle))
                    {
                        ll_Revolutions = _InterpreterResult.MachineState.SpindleStates[ll_Spindle].Value;
                    }
                }
            }

            // With no reference spindle the method does nothing: the feed is not changed and no
            // exception is recorded.
            if (ll_Spindle != null)
            {
                // Base positioning feed is feed times revolutions, e.g. feed 0.2 at 1000
                // revolutions gives 200.
                var ll_PositioningFeed = _Movement.Feed * ll_Revolutions;

                if (_Movement.RotaryStages != null)
                {
                    // The rotary-stage correction applies only when the absolute stage angle
                    // exceeds an embedded threshold.
                    if (Math.Abs(_Movement.RotaryStages.Angle) > Singletons.EmbeddedDataReader.GetDouble(117988))
                    {
                        var ll_WorkingRadius = Singletons.EmbeddedDataReader.GetDouble(117996);
                        // The working radius comes from the axis register in a direction read from
                        // embedded data. If that register is missing, an InterpreterException
                        // carrying this function's BeginPosition is thrown instead of being added
                        // to the result.
                        var ll_AxisRegister = _InterpretationData.GetAxisRegister(_InterpretationData.CurrentChannelIndex, (EnumAxisDirection)Singletons.EmbeddedDataReader.GetInt(118004));

                        if (ll_AxisRegister != null)
                        {
                            ll_WorkingRadius = ll_AxisRegister.Axis.AxisWorkingRadius;
                        }
                        else
                        {
                            var ll_Exception = new InterpreterException(Singletons.StringResources.StringsCodingError, null);

                            ll_Exception.BeginPosition = this.BeginPosition;

                            throw ll_Exception;
                        }

                        ConstantSurfaceSpeedParameter ll_ParameterSpeed = null;

                        // ContainsKey is checked first so GetFunctionData is only called when the
                        // channel holds a constant surface speed parameter. Without one, the
                        // feed-times-revolutions value stays in place.
                        if (ll_Channel.FunctionData.ContainsKey(typeof(ConstantSurfaceSpeedParameter)))
                        {
                            ll_ParameterSpeed = ll_Channel.GetFunctionData<ConstantSurfaceSpeedParameter>();
                        }

                        if (ll_ParameterSpeed != null)
                        {
                            // The constant surface speed parameter, converted at the working
                            // radius, replaces the movement's own feed before multiplying by
                            // revolutions.
                            ll_PositioningFeed = ll_ParameterSpeed.ConvertParameterToFeedValue(ll_WorkingRadius) * ll_Revolutions;
                        }
                    }
                }

                // When the positioning feed differs from the embedded comparison value, the
                // movement gets |Distance × positioning feed| and a feed mode from embedded data.
                // For example, a distance of -10 with a feed of 200 gives 2000.
                if (ll_PositioningFeed != Singletons.EmbeddedDataReader.GetDouble(118008))
                {
                    _Movement.SetFeedValue(Math.Abs(_Movement.Distance * ll_PositioningFeed));
                    _Movement.SetFeedMode((EnumFeedMode)Singletons.EmbeddedDataReader.GetInt(118016));
                    return;
                }

                // Otherwise the movement keeps its feed, and a non-fatal exception naming the
                // line's text is appended to the result's exception list.
                var ll_Exceptions = _InterpreterResult.Exceptions;
                var ll_FeedException = new InterpreterException(Singletons.StringResources.StringG94FeedCantBeCalculated, null);
                ll_FeedException.SetErrorParameter(_Movement.LineOfCode.Text);

                ll_Exceptions.Add(ll_FeedException);
            }
        }

        /// <summary>
        /// Método para obtener la magnitud angular en grados del eje y su radio de giro de la pieza.
        /// </summary>
        /// <param name="_InterpretationData">Estructura de datos de la interpretación</param>
        /// <param name="_Axis">Eje</param>
        /// <returns>Tupla con dos valores: indicador de magnitud angular expresada en grados, y radio de giro de la pieza</returns>
        protected internal Tuple<bool, double> GetRotaryInDegreeAndWorkingRadius(InterpretationDataGeneral _InterpretationData, Axis _Axis)
        {
            // Defaults are not angular, with a radius read from embedded data. Axes at any other
            // position index return these defaults unchanged.
            var ll_Angle = false;
            var ll_Radio = Singletons.EmbeddedDataReader.GetDouble(118024);

            // An axis at this embedded position index is always reported as angular, with the
            // default radius.
            if (_Axis.AxisPositionIndex == Singletons.EmbeddedDataReader.GetInt(118032))
            {
                ll_Angle = true;
            }
            else if (_Axis.AxisPositionIndex == Singletons.EmbeddedDataReader.GetInt(118040))
            {
                // The master and non-master branches are chosen from the ActiveChannel entry of
                // InterpretionDataChannels, not from CurrentChannelIndex.
                if (_InterpretationData.InterpretionDataChannels[_InterpretationData.ActiveChannel].IsMaster)
                {
                    // The spindle is the first register whose associated rotary axis name equals
                    // this axis's name.
                    var ll_Spindle = _InterpretationData.SpindleRegisters.Values.FirstOrDefault(_SpindleRegister => _SpindleRegister.Spindle.AssociateRotaryAxisName == _Axis.Name);

                    // The axis is angular when no spindle is associated, or when the spindle type
                    // equals an embedded value and its working radius is below an embedded
                    // threshold. Otherwise the spindle's working radius is returned.
                    if (ll_Spindle == null || ((int)ll_Spindle.SpindleType == Singletons.EmbeddedDataReader.GetInt(118044) && ll_Spindle.WorkPieceWorkingRadius < Singletons.EmbeddedDataReader.GetDouble(118048)))
                    {
                        ll_Angle = true;
                    }
                    else
                    {
                        ll_Radio = ll_Spindle.WorkPieceWorkingRadius;
                    }
                }
                else
                {
                    var ll_Spindle = _InterpretationData.SpindleRegisters.Values.FirstOrDefault(_SpindleRegister => _SpindleRegister.Spindle.AssociateRotaryAxisName == _Axis.Name);

                    // For non-master channels the angular case also requires the spindle type to
                    // differ from a further embedded value.
                    if (ll_Spindle == null || ((int)ll_Spindle.SpindleType == Singletons.EmbeddedDataReader.GetInt(118060) && ll_Spindle.WorkPieceWorkingRadius < Singletons.EmbeddedDataReader.GetDouble(118064) && (int)ll_Spindle.SpindleType != Singletons.EmbeddedDataReader.GetInt(118072)))
                    {
                        ll_Angle = true;
                    }
                    else
                    {
                        ll_Radio = ll_Spindle.WorkPieceWorkingRadius;
                    }
                }
            }

            return new Tuple<bool, double>(ll_Angle, ll_Radio);
        }

        /// <summary>
        /// Método para obtener la magnitud angular en grados y el radio de la pieza actual trabajada.
        /// </summary>
        /// <param name="_InterpretationData">Estructura de datos de la interpretación</param>
        /// <returns>Tupla con dos valores: indicador de magnitud angular expresada en grados, y radio de giro de la pieza</returns>
        protected internal Tuple<bool, double> GetRotaryModeAndPartRadius(InterpretationDataGeneral _InterpretationData)
        {
            var ll_Channel = _InterpretationData.Channels[_InterpretationData.CurrentChannelIndex];
            var ll_Angle = false;
            // The result starts as not angular, with a default radius read from embedded data.
            var ll_Radio = Singletons.EmbeddedDataReader.GetDouble(118084);

            // Every spindle register is visited and later matches overwrite earlier ones. With
            // matching spindles of radius 20 then 35, the result is (true, 35).
            foreach (var ll_Spindle in _InterpretationData.SpindleRegisters.Values)
            {
                if ((int)ll_Spindle.SpindleType == Singletons.EmbeddedDataReader.GetInt(118092))
                {
                    // A spindle of the embedded type counts only when the current channel holds an
                    // axis register for its associated rotary axis name.
                    if (ll_Channel.GetAxisRegister(ll_Spindle.Spindle.AssociateRotaryAxisName) != null)
                    {
                        ll_Angle = true;
                        ll_Radio = ll_Spindle.WorkPieceWorkingRadius;
                    }
                }
            }

            return new Tuple<bool, double>(ll_Angle, ll_Radio);
        }
    }
}
