/*
 * Derives the target of the second axis of a linear move from the programmed coordinate of the
 * other axis and the scaled Feed value, which works as a ratio between the two. The programmed X,
 * or else Z, value is scaled and made relative to the last known position of that axis, leaving it
 * in nextValue. The Feed value is then checked against four limit windows, and any violation is
 * logged to result. If the move passes those checks, the other axis's absolute target is written
 * to m_ComputedAxisValues. Prior state comes from the previous LinearMoveFunction in the channel's
 * program and from the active channel's axis states.
 */
using System;
using System.Linq;

using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Singletons;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear
{
    public abstract partial class LinearMoveFunction : MoveFunction
    {
        private void ApplyLinearMove(InterpretationDataGeneral data, InterpreterResult result, string xAxisName, string zAxisName)
        {
            // Only the first channel whose Value.Group is NO_GROUP is used. All later axis
            // lookups, plane checks and manual-mode checks go through this channel.
            InterpretationDataChannel dataChannel = data.Channels.FirstOrDefault(x => x.Value.Group == GroupChanel.NO_GROUP).Value;

            // This fallback stays in nextValue when neither axis branch below assigns it, for
            // example when the named axis is not found in the channel.
            double nextValue = EmbeddedDataReader.ReadDouble(120404);
            // Feed is the ratio used later to get one axis from the other, not only a feed rate.
            // It is scaled here by the quotient of two embedded values before any axis-specific
            // factor is applied.
            double fValue = GetFunctionParameterValue<double>(Feed, data, result) * EmbeddedDataReader.ReadDouble(120412) / EmbeddedDataReader.ReadDouble(120420);
            bool isInManualMode = ManualUtil.IsInManualMode(dataChannel);

            // The last LinearMoveFunction already in the channel's program list supplies the
            // previous programmed coordinates, used when the current axis position should be
            // overridden.
            LinearMoveFunction prevLinearMoveFunction = dataChannel.ProgramFunctions.LastOrDefault(
                cf => cf is LinearMoveFunction
                ) as LinearMoveFunction;

            // X takes precedence. The Z branch runs only when X is absent or present without a
            // value, so nextValue describes exactly one axis.
            if (Parameters.ContainsKey(xAxisName) && Parameters[xAxisName].HasValue)
            {
                Tuple<int, Axis> axisXTuple = dataChannel.FindGeometricAxis(xAxisName);
                if (axisXTuple != null)
                {
                    Axis xAxis = axisXTuple.Item2;
                    int xAxisConstructionValue = EmbeddedDataReader.ReadInt32(120428);
                    int xAxisSolutionValue = EmbeddedDataReader.ReadInt32(120432);

                    // For an axis in the selected plane or a parallel axis, when the channel is
                    // not in radius programming, both the solution factor and fValue get an extra
                    // factor. The X result and the Feed ratio therefore stay in matching units.
                    if (dataChannel.PlaneSelected.GeometricAxes.Contains(xAxis) || dataChannel.ParallelAxes.Contains(xAxis))
                    {
                        if (!dataChannel.IsRadiusProgramming)
                        {
                            xAxisSolutionValue = EmbeddedDataReader.ReadInt32(120436);
                            fValue *= EmbeddedDataReader.ReadDouble(120440);
                        }
                    }

                    // A manually moved axis uses a different construction divisor. This changes
                    // both the scaling of nextValue and the division of the previous programmed
                    // value below.
                    if (ManualUtil.IsAxisInManualMode(xAxis))
                    {
                        xAxisConstructionValue = EmbeddedDataReader.ReadInt32(120448);
                    }

                    if (Parameters[xAxisName].HasValue)
                    {
                        // The computation runs in double because the first operand is double. With
                        // illustrative factors, a programmed 10 with solution factor 2 and
                        // construction factor 4 gives 10 * 2 / 4 = 5.
                        nextValue = GetFunctionParameterValue<double>(Parameters[xAxisName], data, result) * xAxisSolutionValue / xAxisConstructionValue;
                    }

                    // The reference position defaults to the axis state of data.ActiveChannel. It
                    // is replaced only when the previous linear move programmed this same axis
                    // with a value.
                    double delta = data.GetAxisState(data.ActiveChannel, xAxis.Name).Position.Value;
                    if (prevLinearMoveFunction != null)
                    {
                        if (prevLinearMoveFunction.Parameters.ContainsKey(xAxisName))
                        {
                            if (prevLinearMoveFunction.Parameters[xAxisName].HasValue)
                            {
                                delta = GetFunctionParameterValue<double>(prevLinearMoveFunction.Parameters[xAxisName], data, result) / xAxisConstructionValue;
                            }
                        }
                    }

                    // In manual mode nextValue stays absolute. Otherwise it becomes the distance
                    // from the reference position, which the Feed ratio is applied to later.
                    if (!isInManualMode)
                    {
                        nextValue -= delta;
                    }
                }
            }
            else if (Parameters.ContainsKey(zAxisName))
            {
                if (Parameters[zAxisName].HasValue)
                {
                    Tuple<int, Axis> axisZTuple = dataChannel.FindGeometricAxis(zAxisName);
                    if (axisZTuple != null)
                    {
                        Axis zAxis = axisZTuple.Item2;
                        int zAxisConstructionValue = EmbeddedDataReader.ReadInt32(120452);
                        int zAxisSolutionValue = EmbeddedDataReader.ReadInt32(120456);

                        // Same plane and radius rule as for X, with Z's own embedded factors.
                        if (dataChannel.PlaneSelected.GeometricAxes.Contains(zAxis) || dataChannel.ParallelAxes.Contains(zAxis))
                        {
                            if (!dataChannel.IsRadiusProgramming)
                            {
                                zAxisSolutionValue = EmbeddedDataReader.ReadInt32(120460);
                                fValue *= EmbeddedDataReader.ReadDouble(120464);
                            }
                        }

                        if (ManualUtil.IsAxisInManualMode(zAxis))
                        {
                            zAxisConstructionValue = EmbeddedDataReader.ReadInt32(120472);
                        }

                        if (Parameters[zAxisName].HasValue)
                        {
                            // Z is scaled the same way as X, with its own solution and
                            // construction factors.
                            nextValue = GetFunctionParameterValue<double>(Parameters[zAxisName], data, result) * zAxisSolutionValue / zAxisConstructionValue;
                        }

                        // The previous Z value is divided by the construction factor only, not
                        // multiplied by the solution factor.
                        double delta = data.GetAxisState(data.ActiveChannel, zAxis.Name).Position.Value;
                        if (prevLinearMoveFunction != null)
                        {
                            if (prevLinearMoveFunction.Parameters.ContainsKey(zAxisName))
                            {
                                if (prevLinearMoveFunction.Parameters[zAxisName].HasValue)
                                {
                                    delta = GetFunctionParameterValue<double>(prevLinearMoveFunction.Parameters[zAxisName], data, result) / zAxisConstructionValue;
                                }
                            }
                        }

                        if (!isInManualMode)
                        {
                            nextValue -= delta;
                        }
                    }
                }
            }

            // Each of the four windows is an inclusive range on fValue. The first window that
            // contains fValue decides the outcome and returns, whether or not an error is added,
            // so no axis value is computed for such feeds. The order of these blocks matters.
            if (fValue >= EmbeddedDataReader.ReadDouble(120476))
            {
                if (fValue <= EmbeddedDataReader.ReadDouble(120484))
                {
                    // Inside this window the move is rejected when X is missing or nextValue is at
                    // or below the limit. The error is collected in result.Exceptions with this
                    // function's LineNumber instead of being thrown.
                    if (!Parameters.ContainsKey(xAxisName) || nextValue <= EmbeddedDataReader.ReadDouble(120492))
                    {
                        string message = StringResources.ReadString(30006);
                        InterpreterException exception = new InterpreterException(message, null);
                        exception.LineNumber = LineNumber;
                        result.Exceptions.Add(exception);
                    }
                    return;
                }
            }
            if (fValue >= EmbeddedDataReader.ReadDouble(120500))
            {
                if (fValue <= EmbeddedDataReader.ReadDouble(120508))
                {
                    // Same check as above, but for Z: the move is rejected when Z is missing or
                    // nextValue is at or below its limit.
                    if (!Parameters.ContainsKey(zAxisName) || nextValue <= EmbeddedDataReader.ReadDouble(120516))
                    {
                        string message = StringResources.ReadString(30125);
                        InterpreterException exception = new InterpreterException(message, null);
                        exception.LineNumber = LineNumber;
                        result.Exceptions.Add(exception);
                    }
                    return;
                }
            }

            if (fValue >= EmbeddedDataReader.ReadDouble(120524))
            {
                if (fValue <= EmbeddedDataReader.ReadDouble(120532))
                {
                    // This window and the next use an upper bound instead: an error is added when
                    // nextValue reaches or exceeds the limit.
                    if (!Parameters.ContainsKey(xAxisName) || nextValue >= EmbeddedDataReader.ReadDouble(120540))
                    {
                        string message = StringResources.ReadString(30246);
                        InterpreterException exception = new InterpreterException(message, null);
                        exception.LineNumber = LineNumber;
                        result.Exceptions.Add(exception);
                    }
                    return;
                }
            }
            if (fValue >= EmbeddedDataReader.ReadDouble(120548))
            {
                if (fValue <= EmbeddedDataReader.ReadDouble(120556))
                {
                    if (!Parameters.ContainsKey(zAxisName) || nextValue >= EmbeddedDataReader.ReadDouble(120564))
                    {
                        string message = StringResources.ReadString(30369);
                        InterpreterException exception = new InterpreterException(message, null);
                        exception.LineNumber = LineNumber;
                        result.Exceptions.Add(exception);
                    }
                    return;
                }
            }

            // When X was programmed, nextValue holds the X offset, and Z is derived from it. This
            // block always returns, so the X computation after it is skipped.
            if (Parameters.ContainsKey(xAxisName))
            {
                if (Parameters[xAxisName].HasValue)
                {
                    Tuple<int, Axis> axisZTuple = dataChannel.FindGeometricAxis(zAxisName);
                    // Without a Z axis in the channel, nothing is stored and the method ends
                    // quietly.
                    if (axisZTuple == null)
                    {
                        return;
                    }
                    Axis zAxis = axisZTuple.Item2;

                    int zAxisConstruction = EmbeddedDataReader.ReadInt32(120572);
                    if (ManualUtil.IsAxisInManualMode(zAxis))
                    {
                        zAxisConstruction = EmbeddedDataReader.ReadInt32(120576);
                    }

                    if (dataChannel.PlaneSelected.GeometricAxes.Contains(zAxis) || dataChannel.ParallelAxes.Contains(zAxis))
                    {
                        if (!dataChannel.IsRadiusProgramming)
                        {
                            fValue *= EmbeddedDataReader.ReadDouble(120580);
                        }
                    }

                    // The Z offset is the X offset times the basic-unit Feed ratio, scaled by the
                    // construction factor. For example, offset 5 with ratio 2 and factor 1 gives
                    // 10.
                    double delta = nextValue * fValue.ToBasic() * zAxisConstruction;
                    // The fallback position is multiplied by the construction factor. A previous
                    // programmed Z replaces it as read, without this factor.
                    double prevZ = data.GetAxisState(data.ActiveChannel, zAxis.Name).Position.Value * zAxisConstruction;
                    if (prevLinearMoveFunction != null)
                    {
                        if (prevLinearMoveFunction.Parameters.ContainsKey(zAxisName))
                        {
                            if (prevLinearMoveFunction.Parameters[zAxisName].HasValue)
                            {
                                prevZ = GetFunctionParameterValue<double>(prevLinearMoveFunction.Parameters[zAxisName], data, result);
                            }
                        }
                    }
                    if (!isInManualMode)
                    {
                        // Outside manual mode the relative result becomes absolute by adding the
                        // previous Z.
                        delta += prevZ;
                    }
                    if (dataChannel.PlaneSelected.GeometricAxes.Contains(zAxis) || dataChannel.ParallelAxes.Contains(zAxis))
                    {
                        if (!dataChannel.IsRadiusProgramming)
                        {
                            // The final Z value gets one more factor for in-plane or parallel axes
                            // when not in radius programming.
                            delta *= EmbeddedDataReader.ReadDouble(120588);
                        }
                    }
                    // The first value computed for an axis name is kept, and later computations
                    // for it are discarded.
                    if (m_ComputedAxisValues.ContainsKey(zAxisName))
                    {
                        return;
                    }

                    m_ComputedAxisValues.Add(zAxisName, new Variable(zAxisName, delta, null));
                    return;
                }
            }

            // Reached when X was not programmed with a value, so nextValue holds the Z offset, or
            // the fallback if no Z was scaled. X is the inverse of the Z derivation.
            Tuple<int, Axis> axisXTuple2 = dataChannel.FindGeometricAxis(xAxisName);
            if (axisXTuple2 != null)
            {
                Axis xAxis = axisXTuple2.Item2;

                int xAxisValue = EmbeddedDataReader.ReadInt32(120596);
                if (ManualUtil.IsAxisInManualMode(xAxis))
                {
                    xAxisValue = EmbeddedDataReader.ReadInt32(120600);
                }
                // The division is done in double, so a zero Feed ratio yields infinity or NaN
                // instead of an exception. For example, offset 10 with ratio 2 and factor 1 gives
                // 5.
                double value = nextValue / fValue.ToBasic() * xAxisValue;
                double prevX = data.GetAxisState(data.ActiveChannel, xAxis.Name).Position.Value * xAxisValue;
                if (prevLinearMoveFunction != null)
                {
                    if (prevLinearMoveFunction.Parameters.ContainsKey(xAxisName))
                    {
                        if (prevLinearMoveFunction.Parameters[xAxisName].HasValue)
                        {
                            // As with Z, a previous programmed X replaces the scaled position and
                            // is used without the factor.
                            prevX = GetFunctionParameterValue<double>(prevLinearMoveFunction.Parameters[xAxisName], data, result);
                        }
                    }
                }

                if (!isInManualMode)
                {
                    value += prevX;
                }

                // Like Z, an X value already present in m_ComputedAxisValues is not overwritten.
                if (!m_ComputedAxisValues.ContainsKey(xAxisName))
                {
                    m_ComputedAxisValues.Add(xAxisName, new Variable(xAxisName, value, null));
                }
            }
        }
    }
}
