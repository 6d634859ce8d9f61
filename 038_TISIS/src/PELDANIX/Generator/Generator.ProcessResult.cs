/*
 * Checks simulated axis positions against each axis's travel limits and records out-of-range
 * alarms and near-limit warnings on the generator result. ProcessResult walks every simulated axis
 * series, skips axes that are excluded or of a type it does not check, and works out the checked
 * position plus segment start and end values for each position. When linked positions are present,
 * it rebuilds a three-component point and passes it through ChangeCoordinateSystem first. Limits,
 * tolerance and display values are converted for inch mode and diameter axes. Each finding goes
 * through AddLimitReport, which wraps it as a GeneratorException tagged with the source line and
 * channel.
 */
using App.Holders;
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Exceptions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;
using PELDANIX.Generator.Data;
using PELDANIX.Generator.Exception;

namespace PELDANIX.Generator
{
    public partial class Generator
    {
        /// <summary>
        /// Does nothing unless the ISO out-of-bounds report is enabled and the result carries a
        /// simulation. It changes pResult only by appending to its Alarms and Warnings lists, and
        /// it checks each axis series independently.
        /// </summary>
        private void ProcessResult(GeneratorResult pResult)
        {
            if (this.ISO.OutOfBoundsReportEnabled)
            {
                if (pResult != null && pResult.Simulation != null)
                {
                    // The excluded-axis list is fetched once, before the loop, and every axis
                    // found in it is skipped entirely.
                    List<Axis> excludedAxes = ExcludedAxes;

                    foreach (KeyValuePair<Axis, List<AxisPosition>> axisEntry in pResult.Simulation)
                    {
                        // Because && binds tighter than ||, the OnReferenceChannel test applies
                        // only to the second axis type. Linear axes are checked whatever their
                        // channel.
                        if (axisEntry.Key.AxisType == EnumAxisType.Linear || (int)axisEntry.Key.AxisType == EmbeddedResourceReader.ReadInt32(2256) && !axisEntry.Key.OnReferenceChannel)
                        {
                            if (!excludedAxes.Contains(axisEntry.Key))
                            {
                                // Per-axis flag that gates the near-limit warnings below. It
                                // starts from an embedded value and is reassigned as movements
                                // change.
                                bool warningIssued = EmbeddedResourceReader.ReadInt32(2260) != 0;
                                // Tracks the movement of the previous position so the warning flag
                                // is re-read from an embedded value each time a new movement
                                // starts. A value set by a warning branch therefore lasts only
                                // until the movement changes.
                                Movement fromMovement = null;
                                foreach (AxisPosition axisPosition in axisEntry.Value)
                                {
                                    if (fromMovement == null || fromMovement != axisPosition.FromMovement)
                                    {
                                        fromMovement = axisPosition.FromMovement;
                                        warningIssued = EmbeddedResourceReader.ReadInt32(2264) != 0;
                                    }
                                    // Chosen per position from the movement's InchMode. The axis
                                    // limits and tolerance are divided by this factor further
                                    // down, so both sides of each comparison are in the movement's
                                    // units.
                                    double unitFactor = EmbeddedResourceReader.ReadDouble(2268);
                                    if (axisPosition.FromMovement.InchMode)
                                    {
                                        unitFactor = EmbeddedResourceReader.ReadDouble(2276);
                                    }
                                    // Positions whose movement has IgnoreLimits set skip every
                                    // limit and warning check.
                                    if (!axisPosition.FromMovement.IgnoreLimits)
                                    {
                                        // Defaults: the raw simulated position and embedded start
                                        // and end values. They stay in effect when no segment or
                                        // complete linked point replaces them.
                                        double checkedPosition = axisPosition.Position;
                                        double startValue = EmbeddedResourceReader.ReadDouble(2284);
                                        double endValue = EmbeddedResourceReader.ReadDouble(2292);
                                        // The segment of this movement along this axis's
                                        // direction. Whether it is null decides which value is
                                        // reported in the alarms and whether the end-point check
                                        // runs at all.
                                        AxisSegment axisSegment = FindSegmentByDirection(axisPosition.FromMovement, axisEntry.Key.Direction);
                                        // The linked-position path applies when this position
                                        // lists linked positions that include its own axis. The
                                        // value to check is then taken from a transformed
                                        // three-component point rather than from the raw axis
                                        // position.
                                        if (axisPosition.LinkedPositions != null && axisPosition.LinkedPositions.ContainsKey(axisEntry.Key))
                                        {
                                            // The first component comes from the linked entry that
                                            // matches IsAxisEntryKindOne. If there is none, the
                                            // entry that matches IsAxisEntryKindTwo names an axis,
                                            // and that axis's simulated series supplies its last
                                            // position at or before this position's time.
                                            AxisPosition positionX = axisPosition.LinkedPositions.FirstOrDefault(IsAxisEntryKindOne).Value;
                                            if (positionX == null)
                                            {
                                                AxisPosition startPosition = axisPosition.LinkedPositions.FirstOrDefault(IsAxisEntryKindTwo).Value;
                                                KeyValuePair<Axis, List<AxisPosition>> series = pResult.Simulation.FirstOrDefault(x => x.Key == startPosition.Axis);
                                                positionX = series.Value.LastOrDefault(x => x.Time <= axisPosition.Time);
                                            }
                                            // The second component is resolved the same way,
                                            // through IsAxisEntryKindThree, with the series lookup
                                            // through IsAxisEntryKindFour.
                                            AxisPosition positionY = axisPosition.LinkedPositions.FirstOrDefault(IsAxisEntryKindThree).Value;
                                            if (positionY == null)
                                            {
                                                AxisPosition endPosition = axisPosition.LinkedPositions.FirstOrDefault(IsAxisEntryKindFour).Value;
                                                KeyValuePair<Axis, List<AxisPosition>> series = pResult.Simulation.FirstOrDefault(x => x.Key == endPosition.Axis);
                                                positionY = series.Value.LastOrDefault(x => x.Time <= axisPosition.Time);
                                            }
                                            // The third component is resolved the same way,
                                            // through IsAxisEntryKindFive, with the series lookup
                                            // through IsAxisEntryKindSix.
                                            AxisPosition positionZ = axisPosition.LinkedPositions.FirstOrDefault(IsAxisEntryKindFive).Value;
                                            if (positionZ == null)
                                            {
                                                AxisPosition midPosition = axisPosition.LinkedPositions.FirstOrDefault(IsAxisEntryKindSix).Value;
                                                KeyValuePair<Axis, List<AxisPosition>> series = pResult.Simulation.FirstOrDefault(x => x.Key == midPosition.Axis);
                                                positionZ = series.Value.LastOrDefault(x => x.Time <= axisPosition.Time);
                                            }
                                            // The point is rebuilt only when all three components
                                            // were found. Otherwise the checked position, start
                                            // and end keep their defaults, and the segment values
                                            // below are not used in this path either.
                                            if (positionX != null && positionY != null && positionZ != null)
                                            {
                                                // Each component's segment is looked up along a
                                                // direction read from an embedded value. A missing
                                                // segment makes that component's start and end fall
                                                // back to embedded values.
                                                AxisSegment segmentX = FindSegmentByDirection(positionX.FromMovement, (EnumAxisDirection)EmbeddedResourceReader.ReadInt32(2300));
                                                AxisSegment segmentY = FindSegmentByDirection(positionY.FromMovement, (EnumAxisDirection)EmbeddedResourceReader.ReadInt32(2304));
                                                AxisSegment segmentZ = FindSegmentByDirection(positionZ.FromMovement, (EnumAxisDirection)EmbeddedResourceReader.ReadInt32(2308));
                                                // Position, start and end all pass through the same
                                                // coordinate change, so they can be compared against
                                                // the axis limits in one frame.
                                                Tuple<double, double, double> transformedPosition = ChangeCoordinateSystem(Tuple.Create(positionX.Position, positionY.Position, positionZ.Position));
                                                Tuple<double, double, double> transformedStart = ChangeCoordinateSystem(Tuple.Create(segmentX != null ? segmentX.StartPoint.Position : EmbeddedResourceReader.ReadDouble(2312),
                                                                                                                           segmentY != null ? segmentY.StartPoint.Position : EmbeddedResourceReader.ReadDouble(2320),
                                                                                                                           segmentZ != null ? segmentZ.StartPoint.Position : EmbeddedResourceReader.ReadDouble(2328)));
                                                Tuple<double, double, double> transformedEnd = ChangeCoordinateSystem(Tuple.Create(segmentX != null ? segmentX.EndPoint.Position : EmbeddedResourceReader.ReadDouble(2336),
                                                                                                                           segmentY != null ? segmentY.EndPoint.Position : EmbeddedResourceReader.ReadDouble(2344),
                                                                                                                           segmentZ != null ? segmentZ.EndPoint.Position : EmbeddedResourceReader.ReadDouble(2352)));
                                                // Picks the component that matches this axis's
                                                // direction: X takes Item1, Y takes Item2 and Z
                                                // takes Item3. Any other direction throws
                                                // InvalidOperationException, which ends the whole
                                                // call, so no later axes are checked.
                                                switch (axisEntry.Key.Direction)
                                                {
                                                    case EnumAxisDirection.X:
                                                        checkedPosition = transformedPosition.Item1;
                                                        startValue = transformedStart.Item1;
                                                        endValue = transformedEnd.Item1;
                                                        break;
                                                    case EnumAxisDirection.Y:
                                                        checkedPosition = transformedPosition.Item2;
                                                        startValue = transformedStart.Item2;
                                                        endValue = transformedEnd.Item2;
                                                        break;
                                                    case EnumAxisDirection.Z:
                                                        checkedPosition = transformedPosition.Item3;
                                                        startValue = transformedStart.Item3;
                                                        endValue = transformedEnd.Item3;
                                                        break;
                                                    default:
                                                        throw new InvalidOperationException();
                                                }
                                            }
                                        }
                                        else if (axisSegment != null)
                                        {
                                            startValue = axisSegment.StartPoint.Position;
                                            endValue = axisSegment.EndPoint.Position;
                                        }
                                        // The checked position and start are rounded here, but
                                        // endValue is compared unrounded in the end-point check.
                                        checkedPosition = Math.Round(checkedPosition, EmbeddedResourceReader.ReadInt32(2360));
                                        startValue = Math.Round(startValue, EmbeddedResourceReader.ReadInt32(2364));
                                        // The limit is divided by unitFactor and then rounded. For
                                        // example, LowerLimit -100 with a factor of 2 gives -50.
                                        double lowerLimit = Math.Round(axisEntry.Key.LowerLimit / unitFactor, EmbeddedResourceReader.ReadInt32(2368));
                                        // For the axis type matched here, the stored limit is used
                                        // as is, with no unit division and no rounding. The same
                                        // rule applies to the upper limit just below.
                                        if ((int)axisEntry.Key.AxisType == EmbeddedResourceReader.ReadInt32(2372))
                                        {
                                            lowerLimit = axisEntry.Key.LowerLimit;
                                        }
                                        double upperLimit = Math.Round(axisEntry.Key.UpperLimit / unitFactor, EmbeddedResourceReader.ReadInt32(2376));
                                        if ((int)axisEntry.Key.AxisType == EmbeddedResourceReader.ReadInt32(2380))
                                        {
                                            upperLimit = axisEntry.Key.UpperLimit;
                                        }
                                        // The tolerance widens the allowed window on both sides.
                                        // With limits -50 and 50 and a tolerance of 0.5, a
                                        // position of 50.4 passes and 50.6 raises an alarm.
                                        double tolerance = EmbeddedResourceReader.ReadDouble(2384) / unitFactor;
                                        // Every path through this block ends in break. The first
                                        // out-of-range position therefore stops checking for the
                                        // rest of this axis's series, so each axis yields at most
                                        // one alarm per call.
                                        if (checkedPosition < lowerLimit - tolerance || checkedPosition > upperLimit + tolerance)
                                        {
                                            // displayFactor and unitText only shape how the values
                                            // appear in the alarm. IsDiameter replaces the factor,
                                            // and the axis type can override the unit text.
                                            double displayFactor = EmbeddedResourceReader.ReadDouble(2392);
                                            string unitText = axisPosition.FromMovement.InchMode ? EmbeddedStringReader.ReadString(1804) : EmbeddedStringReader.ReadString(1799);
                                            if ((int)axisEntry.Key.AxisType == EmbeddedResourceReader.ReadInt32(2400))
                                            {
                                                unitText = EmbeddedStringReader.ReadString(1813);
                                            }
                                            if (axisEntry.Key.IsDiameter)
                                            {
                                                displayFactor = EmbeddedResourceReader.ReadDouble(2404);
                                            }
                                            // Positions that are not a G526 result but come from a
                                            // G527 movement get the position alarm. It shows the
                                            // raw position when there is no segment and the
                                            // checked position otherwise.
                                            if (!axisPosition.ResultOfG526)
                                            {
                                                if (axisPosition.FromMovement.ResultOfG527)
                                                {
                                                    List<object> positionAlarmArguments = new List<object>
                                                    {
                                                        axisEntry.Key.AxisName,
                                                        (axisSegment == null ? axisPosition.Position : checkedPosition) * displayFactor,
                                                        lowerLimit * displayFactor,
                                                        upperLimit * displayFactor,
                                                        unitText
                                                    };
                                                    AddLimitReport(pResult.Alarms, EmbeddedStringReader.ReadString(1816), positionAlarmArguments, axisPosition, axisEntry.Key);
                                                    break;
                                                }
                                            }
                                            // The end-point check needs a segment. It tests the
                                            // segment end (or the transformed end) against the
                                            // same tolerance window before the start value is
                                            // considered.
                                            if (!axisPosition.ResultOfG526 && axisSegment != null)
                                            {
                                                if (endValue < lowerLimit - tolerance || endValue > upperLimit + tolerance)
                                                {
                                                    List<object> endAlarmArguments = new List<object>
                                                    {
                                                        axisEntry.Key.AxisName,
                                                        endValue * displayFactor,
                                                        lowerLimit * displayFactor,
                                                        upperLimit * displayFactor,
                                                        unitText
                                                    };
                                                    AddLimitReport(pResult.Alarms, EmbeddedStringReader.ReadString(1897), endAlarmArguments, axisPosition, axisEntry.Key);
                                                    break;
                                                }
                                            }
                                            // The start value is checked against the same window.
                                            // The report uses the same message resource as the
                                            // position alarm but shows the start value when a
                                            // segment exists.
                                            if (!axisPosition.ResultOfG526 && startValue < lowerLimit - tolerance || startValue > upperLimit + tolerance)
                                            {
                                                List<object> startAlarmArguments = new List<object>
                                                {
                                                    axisEntry.Key.AxisName,
                                                    (axisSegment == null ? axisPosition.Position : startValue) * displayFactor,
                                                    lowerLimit * displayFactor,
                                                    upperLimit * displayFactor,
                                                    unitText
                                                };
                                                AddLimitReport(pResult.Alarms, EmbeddedStringReader.ReadString(1816), startAlarmArguments, axisPosition, axisEntry.Key);
                                                break;
                                            }
                                            // Reached when none of the specific values was found
                                            // out of range. The report then carries only the axis
                                            // name, limits and unit, and its message depends on
                                            // whether the movement is a LinearMovement.
                                            List<object> limitAlarmArguments = new List<object>
                                            {
                                                axisEntry.Key.AxisName,
                                                lowerLimit * displayFactor,
                                                upperLimit * displayFactor,
                                                unitText
                                            };
                                            if (axisPosition.FromMovement is LinearMovement)
                                            {
                                                AddLimitReport(pResult.Alarms, EmbeddedStringReader.ReadString(1988), limitAlarmArguments, axisPosition, axisEntry.Key);
                                                break;
                                            }
                                            AddLimitReport(pResult.Alarms, EmbeddedStringReader.ReadString(2091), limitAlarmArguments, axisPosition, axisEntry.Key);
                                            break;
                                        }
                                        // Near-limit warnings apply only to linear axes and are
                                        // reached only when the position lies within the tolerance
                                        // window.
                                        if (axisEntry.Key.AxisType == EnumAxisType.Linear)
                                        {
                                            // Position and limits are multiplied by scale
                                            // (replaced for diameter axes) before being compared
                                            // with LimitWarningDistance. With scale 1, lowerLimit
                                            // -50 and a distance of 5, a position of -46 warns
                                            // because it is below -45.
                                            double scale = EmbeddedResourceReader.ReadDouble(2412);
                                            if (axisEntry.Key.IsDiameter)
                                            {
                                                scale = EmbeddedResourceReader.ReadDouble(2420);
                                            }
                                            if (this.LimitWarningEnabled && !warningIssued)
                                            {
                                                if (checkedPosition * scale < lowerLimit * scale + this.LimitWarningDistance)
                                                {
                                                    warningIssued = EmbeddedResourceReader.ReadInt32(2428) != 0;
                                                    List<object> lowerWarningArguments = new List<object>
                                                    {
                                                        checkedPosition * scale,
                                                        axisEntry.Key.AxisName,
                                                        lowerLimit * scale,
                                                        lowerLimit * scale + this.LimitWarningDistance
                                                    };
                                                    AddLimitReport(pResult.Warnings, EmbeddedStringReader.ReadString(2184), lowerWarningArguments, axisPosition, axisEntry.Key);
                                                    // Skips the upper-limit warning for this position,
                                                    // so a position near both limits gets only the lower
                                                    // warning.
                                                    continue;
                                                }
                                            }
                                            // Mirror of the lower check. It warns when the scaled
                                            // position is within LimitWarningDistance of the
                                            // scaled upper limit, and the arguments list the
                                            // warning band from the upper limit minus the distance
                                            // up to the upper limit.
                                            if (this.LimitWarningEnabled && !warningIssued && checkedPosition * scale > upperLimit * scale - this.LimitWarningDistance)
                                            {
                                                warningIssued = EmbeddedResourceReader.ReadInt32(2432) != 0;
                                                List<object> upperWarningArguments = new List<object>
                                                {
                                                    checkedPosition * scale,
                                                    axisEntry.Key.AxisName,
                                                    upperLimit * scale - this.LimitWarningDistance,
                                                    upperLimit * scale
                                                };
                                                AddLimitReport(pResult.Warnings, EmbeddedStringReader.ReadString(2184), upperWarningArguments, axisPosition, axisEntry.Key);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Wraps a limit finding as a GeneratorException built from the message and the argument
        /// array, then appends it to the given list, which is either the result's alarms or its
        /// warnings.
        /// </summary>
        private static void AddLimitReport(List<ISOAnalyzerException> reports, string message, List<object> arguments, AxisPosition position, Axis axis)
        {
            GeneratorException generatorException = new GeneratorException(message, arguments.ToArray());
            // Ties the report to the value N of the movement's Source, so it points at the program
            // line that produced the position.
            generatorException.SetLineNumber(position.FromMovement.Source.N);
            Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep.ISOSynchroStep step = position.Step;
            int channel;
            // The channel comes from the position's synchronized step when there is one. Otherwise
            // it falls back to the axis's own channel.
            if (step == null)
            {
                channel = axis.Channel;
            }
            else
            {
                channel = step.Channel;
            }
            generatorException.Add(channel);
            reports.Add(generatorException);
        }
    }
}
