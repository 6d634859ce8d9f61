/*
 * Converts the interpolated X/Z positions of a synchronized step (Y/Z in the curvature plane) into
 * polar machine positions: a radius goes into the X axis result and an accumulated angle into the
 * Z axis result. ComputeTrajectory walks the valid positions in index order and carries state
 * across them: the previous movement, the last angle, a running angle offset and a scale factor,
 * all reset when the plane changes. FindAxisSegment supplies the segments that are shifted once
 * per movement. GetToolInformation looks up tool data by a combined tool code.
 */
using System;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.InterpolatorResult;

namespace Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer
{
    public partial class TrajectoryComputer
    {
        private void ComputeTrajectory(ISOSynchroStep synchroStep)
        {
            Movement previousMovement = null;
            double currentZ = 0;
            double currentX = 0;
            bool firstPosition = true;
            double previousMovementXInitialPosition = 0;
            // Ordering by Index matters because the angle unwrapping and the per-movement shift
            // both depend on the position processed before.
            var movements = synchroStep.InterpolatedPositions.Where(IsPositionValid).OrderBy(x => x.Index);
            foreach (var movement in movements)
            {
                AxisResult axisResultX = null;
                AxisResult axisResultZ = null;
                AxisSegment axisSegmentX = null;
                AxisSegment axisSegmentZ = null;
                // Only the XZ plane and the curvature plane pick axis results, and in the
                // curvature plane the Y result stands in for X. Any other plane leaves both
                // results null, so no position is written, though the segment shift below still
                // runs.
                var plane = movement.Movement.EnumISOPlane;
                if (plane != EnumISOPlane.XZPlane)
                {
                    if (plane == EnumISOPlane.CurvaturePlane)
                    {
                        if (movement.AxisResults.Any(x => x.Key == "Y"))
                        {
                            if (movement.AxisResults.Any(x => x.Key == "Z"))
                            {
                                var result = movement.AxisResults.FirstOrDefault(x => x.Key == "Y");
                                axisResultX = result.Value;
                                result = movement.AxisResults.FirstOrDefault(x => x.Key == "Z");
                                axisResultZ = result.Value;
                                axisSegmentX = FindAxisSegment(movement.Movement, EnumAxisDirection.X);
                                axisSegmentZ = FindAxisSegment(movement.Movement, EnumAxisDirection.Z);
                            }
                        }
                    }
                }
                else
                {
                    if (movement.AxisResults.Any(x => x.Key == "X"))
                    {
                        if (movement.AxisResults.Any(x => x.Key == "Z"))
                        {
                            var result = movement.AxisResults.FirstOrDefault(x => x.Key == "X");
                            axisResultX = result.Value;
                            result = movement.AxisResults.FirstOrDefault(x => x.Key == "Z");
                            axisResultZ = result.Value;
                            axisSegmentX = FindAxisSegment(movement.Movement, EnumAxisDirection.X);
                            axisSegmentZ = FindAxisSegment(movement.Movement, EnumAxisDirection.Z);
                        }
                    }
                }

                // The shift runs only on the first position of each new movement, so consecutive
                // positions of the same movement are not shifted again.
                if (movement.Movement != previousMovement)
                {
                    if (previousMovement != null)
                    {
                        // A plane change restarts angle tracking: the offset and the last angle go
                        // back to 0, and the scale factor may be read again.
                        if (previousMovement.EnumISOPlane != movement.Movement.EnumISOPlane)
                        {
                            currentX = 0;
                            currentZ = 0;
                            firstPosition = true;
                        }
                    }

                    previousMovement = movement.Movement;
                    if (axisSegmentX != null)
                    {
                        // Both bounds move by the same CAMLengthNormalized, which keeps the
                        // segment length. The segment object is modified in place.
                        axisSegmentX.InitialPosition = (axisSegmentX.InitialPosition + movement.Movement.CAMLengthNormalized);
                        axisSegmentX.EndValue = (axisSegmentX.EndValue + movement.Movement.CAMLengthNormalized);
                    }
                    else
                    {
                        axisSegmentX = FindAxisSegment(movement.Movement, EnumAxisDirection.X);
                        axisSegmentX.InitialPosition = (axisSegmentX.InitialPosition + movement.Movement.CAMLengthNormalized);
                        axisSegmentX.EndValue = (axisSegmentX.EndValue + movement.Movement.CAMLengthNormalized);
                    }
                }


                if (axisResultX != null && axisResultZ != null)
                {
                    if (firstPosition)
                    {
                        // The scale factor is read only on the first position after a start or
                        // reset, and only when the shifted initial position is negative. Otherwise
                        // the earlier value is kept, which is 0 at the start.
                        if (axisSegmentX.InitialPosition < 0)
                        {
                            previousMovementXInitialPosition = Singletons.EmbeddedDataReader.GetDouble(2524);
                        }

                        firstPosition = false;
                    }

                    double distance = axisSegmentX.InitialPosition + axisResultX.NormalizedPosition;
                    double initialDistanceZ = axisSegmentZ.InitialPosition + axisResultZ.NormalizedPosition;
                    // Example: distance 3, Z 4 and factor 1 give r = 5 and angle = Atan2(4, 3),
                    // about 0.927. The factor scales r and also multiplies the X argument of
                    // Atan2.
                    double r = previousMovementXInitialPosition * Math.Sqrt(distance * distance + initialDistanceZ * initialDistanceZ);
                    double angle = Math.Atan2(initialDistanceZ, previousMovementXInitialPosition * distance);
                    // currentZ holds the previous angle. When that angle was positive and the new
                    // one is negative, or the reverse, 360 is added to the running offset in
                    // currentX. A previous angle of exactly 0 adds nothing.
                    if (currentZ > 0)
                    {
                        if (angle < 0)
                        {
                            // 2nd or 3rd quadrants from positive x axis
                            currentX += 360;
                        }
                    }
                    else
                    {
                        if (currentZ < 0)
                        {
                            if (angle > 0)
                            {
                                // 2nd or 3rd quadrant from negative x axis
                                currentX += 360;
                            }
                        }
                    }
                    currentZ = angle;
                    angle = angle + currentX;
                    // The Z result gets the offset angle plus the movement's FinalPosition. The X
                    // result gets the radius minus the segment's shifted initial position.
                    axisResultZ.MachineAbsolutePositionValue = (angle + movement.Movement.FinalPosition);
                    axisResultX.MachineAbsolutePositionValue = (r - axisSegmentX.InitialPosition);
                }
            }
        }

        private AxisSegment FindAxisSegment(Movement movement, EnumAxisDirection enumAxisDirection)
        {
            // The movement's AxisSegments are searched first, then its MovementAxes. The first
            // direction match wins, and null means neither list has one.
            var toolChangeASegmentToCheck = movement.AxisSegments.FirstOrDefault(x => x.EnumAxisDirection == enumAxisDirection);
            if (toolChangeASegmentToCheck == null)
            {
                toolChangeASegmentToCheck = movement.MovementAxes.FirstOrDefault(x => x.EnumAxisDirection == enumAxisDirection);
                if (toolChangeASegmentToCheck == null)
                {
                    return null;
                }
            }

            return toolChangeASegmentToCheck;
        }

        private ToolInformation GetToolInformation(Interpreter.Data.Results.InterpreterResult interpreterResult)
        {
            var activeTool = interpreterResult.EndState.InterpretionDataChannels[interpreterResult.EndState.ActiveChannel].ActiveToolNumber;
            // Example: F = 3 and D = 7 give code 307. A code missing from ToolInformations yields
            // null.
            int toolCode = activeTool.F * 100 + activeTool.D;
            var dicToolInformation = interpreterResult.EndState.MachineDefinition.ToolInformations;
            if (dicToolInformation.ContainsKey(toolCode))
            {
                return dicToolInformation[toolCode];
            }

            return null;
        }
    }
}
