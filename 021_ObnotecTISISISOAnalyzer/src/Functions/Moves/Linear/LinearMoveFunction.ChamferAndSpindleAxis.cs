/*
 * Builds a chamfer between this linear move and the linear path after it, and limits spindle-axis
 * activation to spindle-type axes. The chamfer code finds the channel data owned by this move and
 * uses its quadrant to pick the two machine axes and directions that form the chamfer plane. It
 * checks those directions, draws and recalculates the segments, and applies the move. It then
 * re-interprets the following move as a chamfer function and merges its action blocks with a newly
 * built move. The channel flags PendingChamfer, InChamfer and ProcessingChamfer, and the next
 * move's IsChamferFunction, are set around these calls and reset afterwards.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear
{
    /// <summary>
    /// Root for the linear move functions.
    /// </summary>
    public abstract partial class LinearMoveFunction : MoveFunction
    {
        /// <summary>
        /// Procesa los datos para realizar un chaflán entre este movimiento y el posterior.
        /// </summary>
        /// <param name="_InterpretationData">Datos de la interpretación</param>
        /// <param name="_SecondInterpretationData">Datos de la interpretación de la segunda trayectoria lineal.</param>
        public IEnumerable<InterpreterResult> ProcessChamfer(
            InterpretationDataGeneral _InterpretationData,
            InterpretationDataGeneral _SecondInterpretationData)
        {
            // Picks the first channel whose function instance is this move; all chamfer geometry,
            // flags and pending functions below are read from and written to this channel.
            InterpretationDataChannel interpretationData =
                _InterpretationData.InterpretationData.FirstOrDefault(
                    data => this.Equals(data.Value.FunctionInstance)).Value;

            List<InterpreterResult> results = new List<InterpreterResult>();

            // Defaults are the X/Z pair with Zero directions; they stay in force when the quadrant
            // matches none of the seven cases below.
            string axisX = IdentifiersInstances.IdentifierAxisX;
            string axisZ = IdentifiersInstances.IdentifierAxisZ;
            string spindleXaxis = IdentifiersInstances.Spindle.IdentifierSpindleXaxis;
            string spindleZaxis = IdentifiersInstances.Spindle.IdentifierSpindleZaxis;
            EnumAxisDirection directionX = EnumAxisDirection.Zero;
            EnumAxisDirection directionZ = EnumAxisDirection.Zero;

            if (interpretationData.MovementGroup != null)
            {
                // The quadrant chooses which machine axes play the roles of plane X and plane Z,
                // and which direction each must be allowed to travel. For example, Second maps
                // plane X to the Z axis (positive) and plane Z to the Y axis (negative).
                switch (interpretationData.Quadrant)
                {
                    case EnumQuadrant.First:
                        axisX = IdentifiersInstances.IdentifierAxisX;
                        axisZ = IdentifiersInstances.IdentifierAxisZ;
                        spindleXaxis = IdentifiersInstances.Spindle.IdentifierSpindleXaxis;
                        spindleZaxis = IdentifiersInstances.Spindle.IdentifierSpindleZaxis;
                        directionX = EnumAxisDirection.Negative;
                        directionZ = EnumAxisDirection.Negative;
                        break;
                    case EnumQuadrant.Second:
                        axisX = IdentifiersInstances.IdentifierAxisZ;
                        axisZ = IdentifiersInstances.IdentifierAxisY;
                        spindleXaxis = IdentifiersInstances.Spindle.IdentifierSpindleZaxis;
                        spindleZaxis = IdentifiersInstances.Spindle.IdentifierSpindleYaxis;
                        directionX = EnumAxisDirection.Positive;
                        directionZ = EnumAxisDirection.Negative;
                        break;
                    case EnumQuadrant.Third:
                        axisX = IdentifiersInstances.IdentifierAxisY;
                        axisZ = IdentifiersInstances.IdentifierAxisX;
                        spindleXaxis = IdentifiersInstances.Spindle.IdentifierSpindleYaxis;
                        spindleZaxis = IdentifiersInstances.Spindle.IdentifierSpindleXaxis;
                        directionX = EnumAxisDirection.Positive;
                        directionZ = EnumAxisDirection.Positive;
                        break;
                    case EnumQuadrant.Fourth:
                        axisX = IdentifiersInstances.IdentifierAxisX;
                        axisZ = IdentifiersInstances.IdentifierAxisC;
                        spindleXaxis = IdentifiersInstances.Spindle.IdentifierSpindleXaxis;
                        spindleZaxis = IdentifiersInstances.Spindle.IdentifierSpindleCaxis;
                        directionX = EnumAxisDirection.Negative;
                        directionZ = EnumAxisDirection.Positive;
                        break;
                    case EnumQuadrant.Fifth:
                        axisX = IdentifiersInstances.IdentifierAxisZ;
                        axisZ = IdentifiersInstances.IdentifierAxisC;
                        spindleXaxis = IdentifiersInstances.Spindle.IdentifierSpindleZaxis;
                        spindleZaxis = IdentifiersInstances.Spindle.IdentifierSpindleCaxis;
                        directionX = EnumAxisDirection.Positive;
                        directionZ = EnumAxisDirection.Negative;
                        break;
                    case EnumQuadrant.Sixth:
                        axisX = IdentifiersInstances.IdentifierAxisC;
                        axisZ = IdentifiersInstances.IdentifierAxisY;
                        spindleXaxis = IdentifiersInstances.Spindle.IdentifierSpindleCaxis;
                        spindleZaxis = IdentifiersInstances.Spindle.IdentifierSpindleYaxis;
                        directionX = EnumAxisDirection.Positive;
                        directionZ = EnumAxisDirection.Positive;
                        break;
                    case EnumQuadrant.Seventh:
                        axisX = IdentifiersInstances.IdentifierAxisC;
                        axisZ = IdentifiersInstances.IdentifierAxisX;
                        spindleXaxis = IdentifiersInstances.Spindle.IdentifierSpindleCaxis;
                        spindleZaxis = IdentifiersInstances.Spindle.IdentifierSpindleXaxis;
                        directionX = EnumAxisDirection.Negative;
                        directionZ = EnumAxisDirection.Positive;
                        break;
                }

                #region Check movement

                // Directions are checked against the channel marked active in the general data,
                // which is looked up by key and may differ from the channel found above.
                InterpretationDataChannel activeChannel =
                    _InterpretationData.InterpretationData[_InterpretationData.ActiveChannel];

                // If either required direction is not allowed, the method returns a single result
                // carrying an out-of-range exception that references this move. In that case no
                // segments are drawn and no flags are touched.
                if (!activeChannel.IsDirectionValid(directionX) ||
                    !activeChannel.IsDirectionValid(directionZ))
                {
                    InterpreterResult CheckSegmentResult = new InterpreterResult();
                    List<InterpreterException> exceptions = CheckSegmentResult.InterpreterExceptions;
                    InterpreterException interpreterException = new InterpreterException(
                        Literals.GetValue(IdLiterals.ArgumentOutOfRange),
                        null);
                    interpreterException.Reference = CreateReference();
                    exceptions.Add(interpreterException);
                    CheckSegmentResult.FunctionGeneratingException = this;
                    results.Add(CheckSegmentResult);
                    return results;
                }

                #endregion

                // Procesa el chaflán
                DrawMoveSegments(
                    _InterpretationData,
                    _SecondInterpretationData,
                    axisX, axisZ,
                    spindleXaxis, spindleZaxis);

                // This result is only added to the output when the sense check below fails.
                InterpreterResult interpreterResult = new InterpreterResult();
                // Recalculate runs before Sense is read, so that the sense vector reflects the
                // segments just drawn by DrawMoveSegments.
                interpretationData.MovementGroup.Recalculate();

                // The first queued next movement is taken as the second linear path of the
                // chamfer; it is re-interpreted below in chamfer mode.
                NormalLinearMove linearPathMove =
                    interpretationData.NextMovements[0] as NormalLinearMove;

                bool MovementIsOK = true;

                Vector senseVector =
                    interpretationData.MovementGroup.Sense.LengthVector;

                // A sense length under 0.001 counts as zero. For example, a vector of (0.0004,
                // 0.0003) has length 0.0005, which adds an exception referencing the next move and
                // clears MovementIsOK. Processing still continues, so the flags are reset and the
                // remaining functions are still interpreted.
                if (Math.Abs(senseVector.Length) < 0.001)
                {
                    interpreterResult.FunctionGeneratingException = linearPathMove;
                    List<InterpreterException> exceptions = interpreterResult.InterpreterExceptions;
                    InterpreterException interpreterException = new InterpreterException(
                        Literals.GetValue(IdLiterals.ArgumentNull),
                        null);
                    interpreterException.Reference = linearPathMove.CreateReference();
                    exceptions.Add(interpreterException);
                    results.Add(interpreterResult);

                    MovementIsOK = false;
                }

                // The second path's channel is selected by its own active channel key, not by
                // matching function instance.
                InterpretationDataChannel _SecondInterpretationDataCommon =
                    _SecondInterpretationData.InterpretationData.FirstOrDefault(
                        datax => datax.Key == _SecondInterpretationData.ActiveChannel).Value;

                // The linear move is applied with the same axis mapping used for drawing, so both
                // use one plane.
                ApplyLinearMove(
                    interpretationData,
                    _SecondInterpretationDataCommon,
                    _InterpretationData.MachineDefinition,
                    axisX, axisZ,
                    spindleXaxis, spindleZaxis);

                // The move function is built from the channel state after ApplyLinearMove has
                // updated it.
                MoveFunction moveFunction =
                    BuildMoveFunction(interpretationData, _InterpretationData.MachineDefinition);

                // PendingChamfer is cleared before the following move is interpreted below, so
                // that interpretation sees no chamfer waiting.
                interpretationData.PendingChamfer = null;

                // The next move's original IsChamferFunction value is saved and restored once the
                // chamfer interpretation returns. ProcessingChamfer is true only for the duration
                // of that one Interpret call.
                bool isChamferFunction = linearPathMove.IsChamferFunction;
                linearPathMove.IsChamferFunction = true;
                interpretationData.InChamfer = true;
                _InterpretationData.ProcessingChamfer = true;
                IEnumerable<InterpreterResult> chamferResults = linearPathMove.Interpret(_InterpretationData);
                _InterpretationData.ProcessingChamfer = false;
                linearPathMove.IsChamferFunction = isChamferFunction;

                // An angle of exactly 0.0 is replaced by the channel's compensation angle through
                // a parameter; any non-zero angle is kept.
                if (moveFunction.Angle.Value == 0.0)
                {
                    moveFunction.SetParameter(
                        new FunctionParameter(
                            IdentifiersInstances.ParameterCompensationAngle,
                            interpretationData.CompensationAngle,
                            null));
                }

                // The built move is interpreted only when the sense vector was non-zero. Its
                // action blocks are appended to the first chamfer result, so both moves emit from
                // one result; if the chamfer gave no results, the blocks are not added anywhere.
                if (MovementIsOK)
                {
                    IEnumerable<InterpreterResult> moveResults = moveFunction.Interpret(_InterpretationData);
                    interpretationData.InChamfer = false;

                    InterpreterResult firstResult = chamferResults.FirstOrDefault();
                    if (firstResult != null)
                    {
                        foreach (ActionBlock actionBlock in moveResults.SelectMany(result => result.ActionBlocks))
                        {
                            firstResult.ActionBlocks.Add(actionBlock);
                        }
                    }

                    results.AddRange(chamferResults);
                }

                // InChamfer is reset here as well, so it ends false whether or not the move was
                // interpreted.
                interpretationData.InChamfer = false;

                // The next move is removed from the channel's functions, so the loop below does
                // not interpret it a second time.
                interpretationData.Functions.Remove(linearPathMove);

                // Iterates over a copy of the list, so that Interpret calls which add or remove
                // channel functions do not break the enumeration. Each function's results are
                // appended in list order.
                foreach (IInterpretableFunction function in new List<IInterpretableFunction>(interpretationData.Functions))
                {
                    IEnumerable<InterpreterResult> functionResults = function.Interpret(_InterpretationData);
                    results.AddRange(functionResults);
                }
            }

            // When the channel has no movement group, nothing is processed and an empty list is
            // returned.
            return results;
        }

        /// <summary>
        /// Only segments whose axis type is Spindle reach the base activation; segments on every
        /// other axis type are ignored without producing a result.
        /// </summary>
        protected internal override void ActivateSpindleAxis(
            InterpretationDataGeneral _InterpretationData,
            InterpreterResult _Result,
            Movement _Movement,
            AxisSegment _AxisSegement)
        {
            if (_AxisSegement.Axis.AxisType == EnumAxisType.Spindle)
            {
                base.ActivateSpindleAxis(
                    _InterpretationData,
                    _Result,
                    _Movement,
                    _AxisSegement);
            }
        }
    }
}
