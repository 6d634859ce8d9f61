/*
 * Checks that a sequence of machine movements drives both a rotary axis and a linear axis
 * consistently in one direction. CollectAxisRanges turns each movement that has a segment on both
 * axes into a pair of target positions, measured from where the first such movement starts.
 * ValidateRangeBounds scans those pairs for a change of direction and records a DirectionError in
 * InterpreterExceptions instead of throwing. PairAction maps a pair's index back to its movement,
 * so the error can carry that movement's block line number.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using MovementSegment = Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments.AxisSegment;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
using System;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter
{
    public partial class Interpreter
    {
        /// <summary>
        /// Returns one (angular, axial) pair per movement that has segments on both axes, in the
        /// order of MachineActions; other actions are skipped.
        /// </summary>
        private List<Tuple<double, double>> CollectAxisRanges(ChipsRemovalParameters chipsRemovalParameters,
            Axis angularAxis, Axis axialAxis)
        {
            // This starting value is replaced by the first qualifying movement before any
            // subtraction uses it, so it never affects the result.
            Tuple<double, double> angleEspeOffset = new Tuple<double, double>(0, 360);
            // Only the first qualifying movement sets the reference point. For example, if it
            // starts at angle 30 and axial 100 and targets 90 and 120, its pair is (60, 20).
            Boolean onBegin = true;
            List<Tuple<double, double>> angularBoundaries = new List<Tuple<double, double>>();

            foreach (MachineAction machineAction in chipsRemovalParameters.MachineActions)
            {
                if (machineAction is ISIS.ISOAnalyzer.Data.Movements.Movement)
                {
                    ISIS.ISOAnalyzer.Data.Movements.Movement APTMovement = machineAction as ISIS.ISOAnalyzer.Data.Movements.Movement;
                    MovementSegment segAngular = FindAxisSegment(APTMovement, angularAxis.Direction);
                    MovementSegment segAxial = FindAxisSegment(APTMovement, axialAxis.Direction);

                    if ((segAngular != null) && (segAxial != null))
                    {
                        // Check if must be located on Begin
                        if (onBegin)
                        {
                            angleEspeOffset = new Tuple<double, double>(
                            segAngular.Start.Value,
                            segAxial.Start.Value);
                            onBegin = false;
                        }

                        // Each pair uses the movement's target position, so a pair describes where
                        // the motion ends relative to the common start point.
                        angularBoundaries.Add(
                            new Tuple<double, double>(
                                segAngular.Target.Value - angleEspeOffset.Item1,
                                segAxial.Target.Value - angleEspeOffset.Item2
                                )
                            );
                    }
                }
            }

            // An empty list comes back when no movement has segments on both axes.
            return angularBoundaries;
        }

        /// <summary>
        /// Uses the same both-axes filter as CollectAxisRanges, so pairIndex counts the same
        /// movements as the index into the collected pairs.
        /// </summary>
        private MachineAction PairAction(ChipsRemovalParameters chipsRemovalParameters,
            Axis angularAxis, Axis axialAxis, int pairIndex)
        {
            int k = 0;
            foreach (MachineAction machineAction in chipsRemovalParameters.MachineActions)
            {
                ISIS.ISOAnalyzer.Data.Movements.Movement movement = machineAction as ISIS.ISOAnalyzer.Data.Movements.Movement;
                if ((movement != null) && (FindAxisSegment(movement, angularAxis.Direction) != null)
                    && (FindAxisSegment(movement, axialAxis.Direction) != null))
                {
                    if (k == pairIndex)
                        return machineAction;
                    k++;
                }
            }
            // When fewer qualifying movements exist than pairIndex, the index is applied to the
            // full action list instead.
            return chipsRemovalParameters.MachineActions.ElementAt(pairIndex);
        }

        /// <summary>
        /// Reports at most one reversal for each axis, so it adds no more than two errors per call.
        /// Lists with fewer than two pairs add none.
        /// </summary>
        private void ValidateRangeBounds(Boolean isAngular, List<Tuple<double, double>> angularBoundaries, Axis angularAxis, Axis axialAxis, ChipsRemovalParameters chipsRemovalParameters)
        {
            const int NoDirection = 0;
            const int Increasing = 1;
            const int Decreasing = 2;

            int i;
            // The axial (Item2) sequence is checked only when isAngular is set, while the angular
            // (Item1) sequence is checked on every call.
            if (isAngular)
            {
                int j = NoDirection;

                // j stays NoDirection until the first change in value, and equal neighbours never
                // alter it. So axial values 5, 5, 8, 3 set Increasing at 5 to 8, then report an
                // error when 8 drops to 3.
                for (i = 0; i < angularBoundaries.Count - 1; i++)
                {
                    if (angularBoundaries.ElementAt(i).Item2 > angularBoundaries.ElementAt(i + 1).Item2)
                    {
                        if (j == Increasing)
                        {
                            List<object> listAxialAxisInfo = new List<object>();
                            listAxialAxisInfo.Add(axialAxis.Name);

                            List<InterpreterException> aExc = this.InterpreterExceptions;

                            InterpreterException exc = new InterpreterException(Messages.DirectionError, listAxialAxisInfo.ToArray());
                            // The error points to the movement of pair i + 1, the first one that
                            // goes the other way.
                            exc.LineNumber = PairAction(chipsRemovalParameters, angularAxis, axialAxis, i + 1).Block.LineNumber;

                            aExc.Add(exc);

                            // Breaking here ends only the axial scan; the angular scan below still
                            // runs.
                            break;
                        }
                        j = Decreasing;
                    }
                    else if (angularBoundaries.ElementAt(i).Item2 < angularBoundaries.ElementAt(i + 1).Item2)
                    {
                        if (j == Decreasing)
                        {
                            List<object> listAxialAxisInfo = new List<object>();
                            listAxialAxisInfo.Add(axialAxis.Name);

                            List<InterpreterException> aExc = this.InterpreterExceptions;

                            InterpreterException exc = new InterpreterException(Messages.DirectionError, listAxialAxisInfo.ToArray());
                            exc.LineNumber = PairAction(chipsRemovalParameters, angularAxis, axialAxis, i + 1).Block.LineNumber;

                            aExc.Add(exc);

                            break;
                        }
                        j = Increasing;
                    }
                }
            }
            // Same direction tracking as above, applied to the angular offsets. For example, 0,
            // 10, 10, 5 is Increasing from 0 to 10, skips 10 to 10, and reports an error at pair
            // 3.
            int m = NoDirection;

            for (i = 0; i < angularBoundaries.Count - 1; i++)
            {
                if (angularBoundaries.ElementAt(i).Item1 > angularBoundaries.ElementAt(i + 1).Item1)
                {
                    if (m == Increasing)
                    {
                        List<object> listAngularAxisInfo = new List<object>();
                        listAngularAxisInfo.Add(angularAxis.Name);

                        List<InterpreterException> aExc = this.InterpreterExceptions;

                        InterpreterException exc = new InterpreterException(Messages.DirectionError, listAngularAxisInfo.ToArray());
                        exc.LineNumber = PairAction(chipsRemovalParameters, angularAxis, axialAxis, i + 1).Block.LineNumber;

                        aExc.Add(exc);

                        // Returning here stops the method at the first angular reversal, so later
                        // reversals on this axis go unreported.
                        return;
                    }
                    m = Decreasing;
                }
                else if (angularBoundaries.ElementAt(i).Item1 < angularBoundaries.ElementAt(i + 1).Item1)
                {
                    if (m == Decreasing)
                    {
                        List<object> listAngularAxisInfo = new List<object>();
                        listAngularAxisInfo.Add(angularAxis.Name);

                        List<InterpreterException> aExc = this.InterpreterExceptions;

                        InterpreterException exc = new InterpreterException(Messages.DirectionError, listAngularAxisInfo.ToArray());
                        exc.LineNumber = PairAction(chipsRemovalParameters, angularAxis, axialAxis, i + 1).Block.LineNumber;

                        aExc.Add(exc);

                        return;
                    }
                    m = Increasing;
                }
            }
        }
    }
}
