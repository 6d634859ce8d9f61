/*
 * Reworks lists of movements built from axis segments. ComputeTrajectories runs only when some
 * input movement is circular. It groups the movements that match each one and, where a group holds
 * both a linear and a circular movement, moves qualifying segments of the linear movement into the
 * circular one, then drops the linear movement from the result. RemoveShortSegments edits the
 * given movements in place, and MergeSegments copies values from the next movement's matching
 * segments into the last one. The first two methods both take start and end segments from
 * SelectPlaneSegments, applied to list elements, and each keeps its filter predicates cached on a
 * filter object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves;
using Singletons;

namespace Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer
{
public partial class TrajectoryComputer
{
  /// <summary>
  /// Returns the input list itself when it is empty; otherwise the merge works on result, and that
  /// is the list that is returned.
  /// </summary>
  private List<Movement> ComputeTrajectories(List<Movement> splineMovements)
  {
    SegmentRangeFilter rangeFilter = new SegmentRangeFilter();
    if (SingletonHolder020.Size(splineMovements) == 0)
      return splineMovements;
    List<Movement> result = Relay.Copy(splineMovements);
    // SelectPlaneSegments gets two list elements picked by embedded positions. Two pieces of the
    // returned tuple become the range filter's start and end segments, which its predicates later
    // test against.
    Tuple<AxisSegment, AxisSegment, AxisSegment> planeSegments = this.SelectPlaneSegments(Lagoon.Mask(splineMovements, EmbeddedDataReader.ReadInt32(1700)), InstanceHolder0266.Get(Lagoon.Mask(splineMovements, EmbeddedDataReader.ReadInt32(1704))));
    rangeFilter.StartSegment = TokenHolder58.Get(planeSegments);
    rangeFilter.EndSegment = SingletonHolder0755.Get(planeSegments);
    // The merge pass runs only if at least one movement passes IsCircularMoveFunction. The
    // delegate is built once and stored in a static field. With no circular move, result comes
    // back unchanged.
    if (splineMovements.Any<Movement>(Predicates.MovementPredicateOne ?? (Predicates.MovementPredicateOne = new Func<Movement, bool>(Predicates.Instance.IsCircularMoveFunction))))
    {
      int index = EmbeddedDataReader.ReadInt32(1708);
      // The bound is read again on every pass because movements can be removed from result inside
      // the loop.
      while (index < SingletonHolder020.Size(result))
      {
        // A fresh context per index, so the IsSameMovement delegate compares every movement
        // against this index's reference movement.
        MovementContext2 movementContext = new MovementContext2();
        movementContext.ReferenceMovement = Lagoon.Mask(result, index);
        List<Movement> sameMovements = result.Where<Movement>(new Func<Movement, bool>(movementContext.IsSameMovement)).ToList<Movement>();
        // A group is handled only when it has more members than the embedded count.
        if (sameMovements.Count<Movement>() > EmbeddedDataReader.ReadInt32(1712))
        {
          Movement movement1 = sameMovements.FirstOrDefault<Movement>(Predicates.MovementPredicateTwo ?? (Predicates.MovementPredicateTwo = new Func<Movement, bool>(Predicates.Instance.IsLinearMovement)));
          Movement movement2 = sameMovements.FirstOrDefault<Movement>(Predicates.MovementPredicateThree ?? (Predicates.MovementPredicateThree = new Func<Movement, bool>(Predicates.Instance.IsCircularMovement)));
          // Both kinds must be present. Only the first linear and the first circular member are
          // used, and any others in the group are ignored.
          if (movement1 != null && movement2 != null)
          {
            IList<AxisSegment> axisSegments = StaticHolder122.Get(movement1);
            // The start predicate is created on first use and kept on rangeFilter, so every later
            // group reuses the same delegate.
            Func<AxisSegment, bool> startPredicate = rangeFilter.StartPredicate;
            if (startPredicate == null)
            {
              startPredicate = rangeFilter.StartPredicate = new Func<AxisSegment, bool>(rangeFilter.MatchesRangeWithSpan);
            }
            IEnumerator<AxisSegment> enumerator = SingletonHolder1165.Get(axisSegments.Where<AxisSegment>(startPredicate));
            try
            {
              while (InstanceHolder0964.MoveNext(enumerator))
              {
                SegmentContext segmentContext = new SegmentContext();
                segmentContext.TargetSegment = EnumeratorCurrentSegment.Get(enumerator);
                // A linear segment is moved only when its two compared values differ by more than
                // the embedded threshold. Segments at or below it are left in place.
                if (PenRack.Abs(SingletonHolder079.Get(Slate.Get(segmentContext.TargetSegment)) - SingletonHolder079.Get(InstanceHolder0643.Get(segmentContext.TargetSegment))) > EmbeddedDataReader.ReadDouble(1716))
                {
                  AxisSegment fromNotStart = StaticHolder122.Get(movement2).FirstOrDefault<AxisSegment>(new Func<AxisSegment, bool>(segmentContext.IsTargetSegment));
                  // If no matching segment exists, the lookup yields -1 and the clone is appended
                  // instead.
                  int coordinateValue = Sentinel89.IndexOf(StaticHolder122.Get(movement2), fromNotStart);
                  // For every linear segment that passes the end predicate, the circular
                  // movement's segment found by IsTargetMatch takes two values from it. Segments
                  // with no match are skipped.
                  IList<AxisSegment> axisSegments1 = StaticHolder122.Get(movement1);
                  Func<AxisSegment, bool> endPredicate = rangeFilter.EndPredicate;
                  if (endPredicate == null)
                  {
                    endPredicate = rangeFilter.EndPredicate = new Func<AxisSegment, bool>(rangeFilter.MatchesEndSegment);
                  }
                  IEnumerator<AxisSegment> enumerator1 = SingletonHolder1165.Get(axisSegments1.Where<AxisSegment>(endPredicate));
                  try
                  {
                    while (InstanceHolder0964.MoveNext(enumerator1))
                    {
                      SegmentMatch segmentMatch = new SegmentMatch();
                      segmentMatch.TargetSegment = EnumeratorCurrentSegment.Get(enumerator1);
                      AxisSegment axisSegment = StaticHolder122.Get(movement2).FirstOrDefault<AxisSegment>(new Func<AxisSegment, bool>(segmentMatch.IsTargetMatch));
                      if (axisSegment != null)
                      {
                        SingletonHolder0505.Set(Slate.Get(axisSegment), SingletonHolder079.Get(Slate.Get(segmentMatch.TargetSegment)));
                        StaticHolder0302.Set(Slate.Get(axisSegment), InstanceHolder0402.Get(Slate.Get(segmentMatch.TargetSegment)));
                      }
                    }
                  }
                  finally
                  {
                    if (enumerator1 != null)
                      InstanceHolder794.DisposeEnumerator(enumerator1);
                  }
                  // Replacing at the found position keeps the circular movement's segment order. A
                  // clone of the linear segment is what goes in.
                  if (coordinateValue >= 0)
                  {
                    InstanceHolder0306.RemoveAt(StaticHolder122.Get(movement2), coordinateValue);
                    SingletonHolder061.Insert(StaticHolder122.Get(movement2), coordinateValue, (AxisSegment)TokenHolder11.Clone(segmentContext.TargetSegment));
                  }
                  else
                  {
                    StaticHolder122.Get(movement2).Add((AxisSegment)TokenHolder11.Clone(segmentContext.TargetSegment));
                  }
                  // The linear movement is taken out of result, and index is adjusted because the
                  // list has shrunk. The non-negative guard stops any adjustment when the movement
                  // can no longer be found.
                  int linearIndex = IndexHolder.IndexOf(result, movement1);
                  if (linearIndex >= 0)
                  {
                    SingletonHolder35.RemoveAt(result, linearIndex);
                    index -= EmbeddedDataReader.ReadInt32(1724);
                  }
                }
              }
            }
            finally
            {
              // Disposal sits in finally, so the enumerator is released even when the loop throws.
              if (enumerator != null)
                InstanceHolder794.DisposeEnumerator(enumerator);
            }
          }
        }
        // Steps to the next reference movement by the embedded increment.
        index += EmbeddedDataReader.ReadInt32(1728);
      }
    }
    return result;
  }

  /// <summary>
  /// Changes segment values in place and returns nothing. An empty list is left alone.
  /// </summary>
  private void RemoveShortSegments(List<Movement> splineMovements)
  {
    SegmentFilterState filterState = new SegmentFilterState();
    if (SingletonHolder020.Size(splineMovements) == 0)
      return;
    // The start and end segments come from SelectPlaneSegments in the same way as in
    // ComputeTrajectories.
    Tuple<AxisSegment, AxisSegment, AxisSegment> tuple = this.SelectPlaneSegments(Lagoon.Mask(splineMovements, EmbeddedDataReader.ReadInt32(1732)), InstanceHolder0266.Get(Lagoon.Mask(splineMovements, EmbeddedDataReader.ReadInt32(1736))));
    filterState.StartSegment = TokenHolder58.Get(tuple);
    filterState.EndSegment = SingletonHolder0755.Get(tuple);
    // List enumerators are structs, so they are advanced and read by ref to keep working on the
    // same instance.
    List<Movement>.Enumerator enumerator1 = InstanceHolder0662.OpenEnumerator(splineMovements);
    try
    {
      while (SelfInstanceHolder080.AdvanceRef(ref enumerator1))
      {
        Movement current = SingletonHolder116.ReadCurrentRef(ref enumerator1);
        // The match predicate is cached on filterState after the first movement and reused for all
        // the others.
        IEnumerator<AxisSegment> enumerator2 = SingletonHolder1165.Get(StaticHolder122.Get(current).Where<AxisSegment>(filterState.MatchPredicate ?? (filterState.MatchPredicate = new Func<AxisSegment, bool>(filterState.MatchesSegmentRange))));
        try
        {
          while (InstanceHolder0964.MoveNext(enumerator2))
          {
            AxisSegment axisSegment = EnumeratorCurrentSegment.Get(enumerator2);
            // The segment is changed only if all three tests on the movement's move function pass,
            // each keyed by a value taken from the segment's axis name.
            if (!SelfHolder0052.Negate(InstanceHolder0276.Get(StaticHolder052.Get((MoveFunction)StaticHolder1212.Get(current)), InstanceHolder345.Get(AxisNameAccessor.Get(axisSegment)))))
            {
              if (Sentinel51.Get(StaticHolder052.Get((MoveFunction)StaticHolder1212.Get(current)), EncoderHolder.Get(AxisNameAccessor.Get(axisSegment))))
              {
                if (!SelfHolder0052.Negate(InstanceHolder0276.Get(StaticHolder052.Get((MoveFunction)StaticHolder1212.Get(current)), EncoderHolder.Get(AxisNameAccessor.Get(axisSegment)))))
                {
                  // When the two values differ by more than the embedded threshold, one is
                  // overwritten with the other, so afterwards they are equal.
                  if (PenRack.Abs(SingletonHolder079.Get(InstanceHolder0643.Get(axisSegment)) - SingletonHolder079.Get(Slate.Get(axisSegment))) > EmbeddedDataReader.ReadDouble(1740))
                    SingletonHolder0505.Set(InstanceHolder0643.Get(axisSegment), SingletonHolder079.Get(Slate.Get(axisSegment)));
                }
              }
            }
          }
        }
        finally
        {
          if (enumerator2 != null)
            InstanceHolder794.DisposeEnumerator(enumerator2);
        }
      }
    }
    finally
    {
      // The struct enumerator is disposed directly, with no null check.
      enumerator1.Dispose();
    }
  }

  /// <summary>
  /// A null nextMovement makes this a no-op, but lastMovement is used without any check.
  /// </summary>
  private void MergeSegments(Movement lastMovement, Movement nextMovement)
  {
    if (nextMovement == null)
      return;
    IEnumerator<AxisSegment> enumerator1 = SingletonHolder1165.Get(StaticHolder122.Get(lastMovement));
    try
    {
      while (InstanceHolder0964.MoveNext(enumerator1))
      {
        AxisSegment current = EnumeratorCurrentSegment.Get(enumerator1);
        // Looks up the segment in nextMovement whose axis key matches, then copies one value from
        // it into this segment. Segments with no match keep their values.
        AxisSegment coordinateValue = this.FindAxisSegment(nextMovement, Steppe.Get(AxisNameAccessor.Get(current)));
        if (coordinateValue != null)
          StaticHolder0302.Set(InstanceHolder0643.Get(current), InstanceHolder0402.Get(Slate.Get(coordinateValue)));
      }
    }
    finally
    {
      if (enumerator1 != null)
        InstanceHolder794.DisposeEnumerator(enumerator1);
    }
    // The same copy runs a second time over another segment collection of lastMovement.
    IEnumerator<AxisSegment> enumerator2 = SingletonHolder1165.Get(InstanceHolder064.Get(lastMovement));
    try
    {
      while (InstanceHolder0964.MoveNext(enumerator2))
      {
        AxisSegment current = EnumeratorCurrentSegment.Get(enumerator2);
        AxisSegment coordinateValue = this.FindAxisSegment(nextMovement, Steppe.Get(AxisNameAccessor.Get(current)));
        if (coordinateValue != null)
          StaticHolder0302.Set(InstanceHolder0643.Get(current), InstanceHolder0402.Get(Slate.Get(coordinateValue)));
      }
    }
    finally
    {
      if (enumerator2 != null)
        InstanceHolder794.DisposeEnumerator(enumerator2);
    }
  }
}
}
