/*
 * Maps interpolated motion onto geometry, with an angle-wrapping helper. AddInterpolatedPosition
 * takes the interpolator's current spline position, parameter value, paper-relative Y and buffer
 * factor. It may re-normalise the reference movement with the offset, builds an interpolated
 * position through InterpolatePosition, and attaches deceleration-phase axis results for up to two
 * axes whose names are set. BuildSegmentIndexMap links each trajectory's points to the nearest
 * indices in a parallel list of paper-length-referenced points, numbered across all lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data.InterpolatorResult;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;
using Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer.Geometry;
using Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer.Result;

namespace Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer
{
  public partial class TrajectoryComputer
  {
    /// <summary>
    /// Wraps an angle in degrees into [-180, 180] by taking off whole turns and then folding once.
    /// The cast truncates toward zero, so the remainder keeps the input's sign. For example, 370
    /// gives 10, -190 gives 170, 540 stays 180 and -540 stays -180.
    /// </summary>
    public static double GetModularAngle(
      double _Angle)
    {
      int turns = (int) (_Angle / 360.0);
      double angle = _Angle - 360 * turns;
      if (angle > 180.0)
        angle -= 360.0;
      else if (angle < -180.0)
        angle = 360.0 + angle;
      return angle;
    }

    private void AddInterpolatedPosition(
      InterpolationResult _Interpolator,
      Movement _Movement,
      Vector _Offset,
      ref int _PositionIndex,
      List<InterpolatedPosition> _InterpolatedPositions)
    {
      MovementAxisFilter filter = new MovementAxisFilter();
      double splinePosition = _Interpolator.CurrentSplinePosition;
      double parameterValue = _Interpolator.ParameterValue;
      Vector currentPaperRelativeY = _Interpolator.PaperRelativeY;
      double bufferFactor = _Interpolator.BufferFactor;
      filter.ReferenceMovement = _Interpolator.CurrentMovement;
      // Scale factor applied to both offset components. At 1.0 the offsets pass through unchanged.
      double _Delta = 1.0;
      InterpolatedPosition curInterpolatedPosition;
      // An empty axis name stands for an axis that is not in use. The offset is applied only if at
      // least one of these three axes is named.
      if (filter.ReferenceMovement.AxisNames[EmbeddedDataReader.ReadInt32(8044)] != ""
          || (filter.ReferenceMovement.AxisNames[EmbeddedDataReader.ReadInt32(8048)] != ""
              || filter.ReferenceMovement.AxisNames[EmbeddedDataReader.ReadInt32(8052)] != ""))
      {
        AxisVector axis = AxisRotator.ComputeAxisVector(filter.ReferenceMovement);
        // The axis name picks whether the Y offset becomes a forward or a reverse offset.
        if (filter.ReferenceMovement.AxisNames[EmbeddedDataReader.ReadInt32(8056)] == StringResources.ReadString(4852))
          axis.Offset = _Offset.Y * _Delta;
        else
          axis.ReverseOffset = _Offset.Y * _Delta;
        axis.Start = _Offset.X * _Delta;
        // The movement is passed by ref, so everything after this point reads the normalised
        // movement, including InterpolatePosition and the axis lookups.
        AxisRotator.NormalizeMovement(axis, ref filter.ReferenceMovement);
      }
      curInterpolatedPosition = InterpolatePosition(splinePosition, parameterValue, (EnumInterpolatorPhase) EmbeddedDataReader.ReadInt32(8060), currentPaperRelativeY, bufferFactor, ref _PositionIndex, _Movement, filter.ReferenceMovement, _InterpolatedPositions);
      if (filter.ReferenceMovement.AxisNames[EmbeddedDataReader.ReadInt32(8064)] != "")
      {
        AxisResult axis1 = new AxisResult();
        axis1.AbsPosition = splinePosition;
        axis1.RelPosition = parameterValue;
        axis1.AbsDestination = _Offset.Y * EmbeddedDataReader.ReadDouble(8068) / EmbeddedDataReader.ReadDouble(8076);
        axis1.Phase = EnumInterpolatorPhase.Deceleration;
        AxisResult targetAxisResult = axis1;
        // Only the first segment that the filter accepts gets the result's Sense. If no segment
        // matches, nothing is updated.
        AxisSegment axisSegment = filter.ReferenceMovement.Segments.FirstOrDefault<AxisSegment>(new Func<AxisSegment, bool>(filter.HasMovementAxisKind));
        if (axisSegment != null)
          axisSegment.State.Sense = targetAxisResult.Sense;
        curInterpolatedPosition.Axes.Add(filter.ReferenceMovement.AxisNames[EmbeddedDataReader.ReadInt32(8088)], targetAxisResult);
      }
      // The second axis result is built only when this axis name is non-empty. Otherwise the
      // method returns after the first axis.
      if (filter.ReferenceMovement.AxisNames[EmbeddedDataReader.ReadInt32(8092)] == "")
        return;
      AxisResult axis2 = new AxisResult();
      axis2.AbsPosition = splinePosition;
      axis2.RelPosition = parameterValue;
      axis2.AbsDestination = _Offset.X * EmbeddedDataReader.ReadDouble(8096) / EmbeddedDataReader.ReadDouble(8104);
      axis2.Phase = EnumInterpolatorPhase.Deceleration;
      AxisResult pairTargetAxisResult = axis2;
      AxisSegment axisSegment1 = filter.ReferenceMovement.Segments.FirstOrDefault<AxisSegment>(new Func<AxisSegment, bool>(filter.HasMovementAxisKindSecond));
      if (axisSegment1 != null)
        axisSegment1.State.Sense = pairTargetAxisResult.Sense;
      curInterpolatedPosition.Axes.Add(filter.ReferenceMovement.AxisNames[EmbeddedDataReader.ReadInt32(8116)], pairTargetAxisResult);
    }

    /// <summary>
    /// For each trajectory, the map first records arc-length fractions (0 to 1) for the trajectory
    /// points and for the reference points. Each interior trajectory point then gets the nearest
    /// reference index, and the trajectory's last entry is the final reference index. Indices are
    /// shifted by the reference points of earlier lists. The leading 0 is added once, for the whole
    /// map.
    /// </summary>
    private List<long> BuildSegmentIndexMap(
      List<List<Vector>> puntosTrayectoria,
      List<List<Vector>> puntosReferenciadosPorLongitudPapel)
    {
      List<long> longList = new List<long>();
      long indexOffset = 0;
      // Global index of the first reference point of the first list.
      longList.Add(0L);
      for (int _Index1 = 0; _Index1 < puntosTrayectoria.Count; ++_Index1)
      {
        double trajectoryLength = 0.0;
        for (int _Index2 = 1; _Index2 < puntosTrayectoria[_Index1].Count; ++_Index2)
          trajectoryLength += TrajectoryComputer.Abs(puntosTrayectoria[_Index1][_Index2] - puntosTrayectoria[_Index1][_Index2 - 1]);
        double accumulatedLength = 0.0;
        List<double> doubleList1 = new List<double>();
        doubleList1.Add(0.0);
        for (int _Index3 = 1; _Index3 < puntosTrayectoria[_Index1].Count; ++_Index3)
        {
          accumulatedLength += TrajectoryComputer.Abs(puntosTrayectoria[_Index1][_Index3] - puntosTrayectoria[_Index1][_Index3 - 1]);
          doubleList1.Add(accumulatedLength / trajectoryLength);
        }
        double referenceLength = 0.0;
        for (int _Index4 = 1; _Index4 < puntosReferenciadosPorLongitudPapel[_Index1].Count; ++_Index4)
          referenceLength += TrajectoryComputer.Abs(puntosReferenciadosPorLongitudPapel[_Index1][_Index4] - puntosReferenciadosPorLongitudPapel[_Index1][_Index4 - 1]);
        accumulatedLength = 0.0;
        List<double> doubleList2 = new List<double>();
        doubleList2.Add(0.0);
        for (int _Index4 = 1; _Index4 < puntosReferenciadosPorLongitudPapel[_Index1].Count; ++_Index4)
        {
          accumulatedLength += TrajectoryComputer.Abs(puntosReferenciadosPorLongitudPapel[_Index1][_Index4] - puntosReferenciadosPorLongitudPapel[_Index1][_Index4 - 1]);
          doubleList2.Add(accumulatedLength / referenceLength);
        }
        // The scan for each point resumes from the previous match, so indices never decrease
        // within one list.
        int searchStart = 0;
        // Runs over the interior trajectory points only. The first point is covered by the entry
        // before this loop, the last by the entry after it.
        for (int _Index5 = 1; _Index5 < puntosTrayectoria[_Index1].Count - 1; ++_Index5)
        {
          Vector point = puntosTrayectoria[_Index1][_Index5];
          double minDistance = double.MaxValue;
          int nearestIndex = searchStart;
          for (int _Index6 = searchStart; _Index6 < puntosReferenciadosPorLongitudPapel[_Index1].Count; ++_Index6)
          {
            double distance = TrajectoryComputer.Abs(puntosReferenciadosPorLongitudPapel[_Index1][_Index6] - point);
            if (minDistance > distance)
            {
              minDistance = distance;
              nearestIndex = _Index6;
            }
            // The scan stops once the reference fraction reaches the next trajectory point's
            // fraction. For example, trajectory x = 0, 1, 2 has fractions 0, .5, 1. Reference x =
            // 0, .5, 1, 1.5, 2 has fractions 0, .25, .5, .75, 1. Point 1 scans up to reference 4,
            // finds the nearest at 2, and the list maps to 0, 2, 4.
            if (doubleList2[_Index6] >= doubleList1[_Index5 + 1])
            {
              searchStart = nearestIndex;
              break;
            }
          }
          longList.Add(nearestIndex + indexOffset);
        }
        // Closes each list with its last reference index.
        longList.Add(puntosReferenciadosPorLongitudPapel[_Index1].Count - 1 + indexOffset);
        // Moves the offset past this list so the next list's indices are global.
        indexOffset += puntosReferenciadosPorLongitudPapel[_Index1].Count;
      }
      return longList;
    }
  }
}
