/*
 * Works out the geometry of one circular move from its I, J and K centre offsets and the machining
 * plane of the matched channel. It reads the offsets and flags any offset that is not allowed in
 * the plane. For each plane it then picks the two offsets and the two axis segments that lie in
 * it, sets the radius, and takes each segment's travel from its initial coordinate to its target.
 * The sign of the cross product of centre offset and travel, together with the circular direction,
 * picks the arc generation type, and a zero product marks a full circle. Last, the end point's
 * distance from the centre is checked against the radius; mismatches and other problems are added
 * to the result's lists while processing goes on, and only an unlisted plane throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Circular
{
  public abstract partial class CircularMoveFunction : MoveFunction
  {
    /// <summary>
    /// Results are side effects only: Radius and ArcGenerationType are written onto value, the
    /// target coordinates of its in-plane segments may be shifted, and errors or warnings go into
    /// result.
    /// </summary>
    private void ApplyCircularMove(CircularMovement value, InterpretationDataGeneral interpretationDataGeneral, InterpreterResult result)
    {
      ChannelFilterContext channelFilter = new ChannelFilterContext();
      channelFilter.GeneralData = interpretationDataGeneral;
      bool hasI;
      double valueI;
      bool hasJ;
      double valueJ;
      bool hasK;
      double valueK;
      // Offsets and travel stay 0.0 when the plane is None or an axis segment is missing, so the
      // products and distances below treat that axis as not moving.
      double offsetPlane1 = 0.0;
      double offsetPlane2 = 0.0;
      double movePlane1 = 0.0;
      double movePlane2 = 0.0;
      AxisSegment currentAxisSegmentPlane1 = null;
      AxisSegment currentAxisSegmentPlane2 = null;
      //Se recoge el plano activo.
      InterpretationDataChannel channel = interpretationDataGeneral.ChannelsData.FirstOrDefault(channelFilter.IsChannelMatch).Value;
      // A parameter counts as given when it is not null; otherwise its value comes from embedded
      // data at a fixed offset, and that value is replaced only when the parameter is given.
      hasI = I != null;
      valueI = EmbeddedDataReader.ReadDouble(119332);
      hasJ = J != null;
      valueJ = EmbeddedDataReader.ReadDouble(119340);
      hasK = K != null;
      valueK = EmbeddedDataReader.ReadDouble(119348);

      if (hasI)
        valueI = GetFunctionParameterValue<double>(I, interpretationDataGeneral, result);

      if (hasJ)
        valueJ = GetFunctionParameterValue<double>(J, interpretationDataGeneral, result);

      if (hasK)
        valueK = GetFunctionParameterValue<double>(K, interpretationDataGeneral, result);

      // Each of the XY, ZX and YZ planes rejects the offset along its normal axis (K, J and I).
      // The error is recorded but the method carries on, and the other planes get no such check.
      if (channel.MachiningPlane == EnumISOPlane.XY && hasK)
      {
        List<InterpreterException> exceptionList = result.ExceptionList;
        InterpreterException notAllIJKException = new InterpreterException(Resources.InterpreterMessages.NotAllowedIJK, null);
        InterpreterExceptionManager.AddHeaderInformation(notAllIJKException, InterpreterExceptionManager.GetActualLineInfo(result.Data));
        exceptionList.Add(notAllIJKException);
      }
      else if (channel.MachiningPlane == EnumISOPlane.ZX && hasJ)
      {
        List<InterpreterException> exceptionList = result.ExceptionList;
        InterpreterException notAllIJKException = new InterpreterException(Resources.InterpreterMessages.NotAllowedIJK, null);
        InterpreterExceptionManager.AddHeaderInformation(notAllIJKException, InterpreterExceptionManager.GetActualLineInfo(result.Data));
        exceptionList.Add(notAllIJKException);
      }
      else if (channel.MachiningPlane == EnumISOPlane.YZ && hasI)
      {
        List<InterpreterException> exceptionList = result.ExceptionList;
        InterpreterException notAllIJKException = new InterpreterException(Resources.InterpreterMessages.NotAllowedIJK, null);
        InterpreterExceptionManager.AddHeaderInformation(notAllIJKException, InterpreterExceptionManager.GetActualLineInfo(result.Data));
        exceptionList.Add(notAllIJKException);
      }

      // For each plane, the radius comes from the two in-plane offsets plus an embedded value, and
      // offsetPlane1/2 and movePlane1/2 are filled in that plane's order. Example for XY with I=3
      // and J=4: the square root gives 5 before the embedded value is added.
      switch (channel.MachiningPlane)
      {
        // With no plane, the radius is read straight from embedded data, and offsets and travel
        // stay zero.
        case EnumISOPlane.None:
          value.Radius = EmbeddedDataReader.ReadDouble(119416);
          break;
        case EnumISOPlane.XY:
          value.Radius = Math.Sqrt(valueI * valueI + valueJ * valueJ) + EmbeddedDataReader.ReadDouble(119424);
          offsetPlane1 = valueI;
          offsetPlane2 = valueJ;
          currentAxisSegmentPlane1 = value.AxisSegments.FirstOrDefault(AxisSegmentPredicates.Instance.IsAxisCode2879A);
          if (currentAxisSegmentPlane1 != null)
          {
            // Travel is the target actual coordinate minus the initial actual coordinate; a
            // missing segment leaves it at zero.
            movePlane1 = currentAxisSegmentPlane1.Coordinate.Actual - currentAxisSegmentPlane1.InitialCoordinate.Actual;
          }
          currentAxisSegmentPlane2 = value.AxisSegments.FirstOrDefault(AxisSegmentPredicates.Instance.IsAxisCode2873B);
          if (currentAxisSegmentPlane2 != null)
            movePlane2 = currentAxisSegmentPlane2.Coordinate.Actual - currentAxisSegmentPlane2.InitialCoordinate.Actual;
          break;
        case EnumISOPlane.XC:
          value.Radius = Math.Sqrt(valueI * valueI + valueJ * valueJ) + EmbeddedDataReader.ReadDouble(119432);
          offsetPlane1 = valueI;
          offsetPlane2 = valueJ;
          currentAxisSegmentPlane1 = value.AxisSegments.FirstOrDefault(AxisSegmentPredicates.Instance.IsAxisCode2879B);
          if (currentAxisSegmentPlane1 != null)
          {
            movePlane1 = currentAxisSegmentPlane1.Coordinate.Actual - currentAxisSegmentPlane1.InitialCoordinate.Actual;
          }
          currentAxisSegmentPlane2 = value.AxisSegments.FirstOrDefault(AxisSegmentPredicates.Instance.IsAxisCode2876D);
          if (currentAxisSegmentPlane2 != null)
            movePlane2 = currentAxisSegmentPlane2.Coordinate.Actual - currentAxisSegmentPlane2.InitialCoordinate.Actual;
          break;
        case EnumISOPlane.ZX:
          value.Radius = Math.Sqrt(valueI * valueI + valueK * valueK) + EmbeddedDataReader.ReadDouble(119440);
          offsetPlane1 = valueK;
          offsetPlane2 = valueI;
          currentAxisSegmentPlane1 = value.AxisSegments.FirstOrDefault(AxisSegmentPredicates.Instance.IsAxisCode3165C);
          if (currentAxisSegmentPlane1 != null)
          {
            movePlane1 = currentAxisSegmentPlane1.Coordinate.Actual - currentAxisSegmentPlane1.InitialCoordinate.Actual;
          }
          currentAxisSegmentPlane2 = value.AxisSegments.FirstOrDefault(AxisSegmentPredicates.Instance.IsAxisCode2879C);
          if (currentAxisSegmentPlane2 != null)
            movePlane2 = currentAxisSegmentPlane2.Coordinate.Actual - currentAxisSegmentPlane2.InitialCoordinate.Actual;
          break;
        case EnumISOPlane.YZ:
          value.Radius = Math.Sqrt(valueK * valueK + valueJ * valueJ) + EmbeddedDataReader.ReadDouble(119448);
          offsetPlane1 = valueJ;
          offsetPlane2 = valueK;
          currentAxisSegmentPlane1 = value.AxisSegments.FirstOrDefault(AxisSegmentPredicates.Instance.IsAxisCode2873C);
          if (currentAxisSegmentPlane1 != null)
          {
            movePlane1 = currentAxisSegmentPlane1.Coordinate.Actual - currentAxisSegmentPlane1.InitialCoordinate.Actual;
          }
          currentAxisSegmentPlane2 = value.AxisSegments.FirstOrDefault(AxisSegmentPredicates.Instance.IsAxisCode3165D);
          if (currentAxisSegmentPlane2 != null)
            movePlane2 = currentAxisSegmentPlane2.Coordinate.Actual - currentAxisSegmentPlane2.InitialCoordinate.Actual;
          break;
        case EnumISOPlane.CY:
          value.Radius = Math.Sqrt(valueI * valueI + valueJ * valueJ) + EmbeddedDataReader.ReadDouble(119456);
          offsetPlane1 = valueI;
          offsetPlane2 = valueJ;
          currentAxisSegmentPlane1 = value.AxisSegments.FirstOrDefault(AxisSegmentPredicates.Instance.IsAxisCode2876E);
          if (currentAxisSegmentPlane1 != null)
          {
            movePlane1 = currentAxisSegmentPlane1.Coordinate.Actual - currentAxisSegmentPlane1.InitialCoordinate.Actual;
          }
          currentAxisSegmentPlane2 = value.AxisSegments.FirstOrDefault(AxisSegmentPredicates.Instance.IsAxisCode2873D);
          if (currentAxisSegmentPlane2 != null)
            movePlane2 = currentAxisSegmentPlane2.Coordinate.Actual - currentAxisSegmentPlane2.InitialCoordinate.Actual;
          break;
        case EnumISOPlane.ZC:
          value.Radius = Math.Sqrt(valueK * valueK + valueI * valueI) + EmbeddedDataReader.ReadDouble(119464);
          offsetPlane1 = valueK;
          offsetPlane2 = valueI;
          currentAxisSegmentPlane1 = value.AxisSegments.FirstOrDefault(AxisSegmentPredicates.Instance.IsAxisCode3165E);
          if (currentAxisSegmentPlane1 != null)
          {
            movePlane1 = currentAxisSegmentPlane1.Coordinate.Actual - currentAxisSegmentPlane1.InitialCoordinate.Actual;
          }
          currentAxisSegmentPlane2 = value.AxisSegments.FirstOrDefault(AxisSegmentPredicates.Instance.IsAxisCode2876F);
          if (currentAxisSegmentPlane2 != null)
            movePlane2 = currentAxisSegmentPlane2.Coordinate.Actual - currentAxisSegmentPlane2.InitialCoordinate.Actual;
          break;
        case EnumISOPlane.CZ:
          value.Radius = Math.Sqrt(valueJ * valueJ + valueK * valueK) + EmbeddedDataReader.ReadDouble(119472);
          offsetPlane1 = valueJ;
          offsetPlane2 = valueK;
          currentAxisSegmentPlane1 = value.AxisSegments.FirstOrDefault(AxisSegmentPredicates.Instance.IsAxisCode2876G);
          if (currentAxisSegmentPlane1 != null)
          {
            movePlane1 = currentAxisSegmentPlane1.Coordinate.Actual - currentAxisSegmentPlane1.InitialCoordinate.Actual;
          }
          currentAxisSegmentPlane2 = value.AxisSegments.FirstOrDefault(AxisSegmentPredicates.Instance.IsAxisCode3165F);
          if (currentAxisSegmentPlane2 != null)
            movePlane2 = currentAxisSegmentPlane2.Coordinate.Actual - currentAxisSegmentPlane2.InitialCoordinate.Actual;
          break;
        default:
          // Any plane value not listed above stops interpretation with an exception.
          throw new Exception();
      }

      // A radius whose magnitude is below an embedded threshold is recorded as an error, but the
      // arc is still classified and checked.
      if (Math.Abs(value.Radius) < EmbeddedDataReader.ReadDouble(119480))
      {
        List<InterpreterException> exceptionList = result.ExceptionList;
        InterpreterException radiousException = new InterpreterException(Resources.InterpreterMessages.CircularMoveNegativeRadious, null);
        InterpreterExceptionManager.AddHeaderInformation(radiousException, InterpreterExceptionManager.GetActualLineInfo(result.Data));
        exceptionList.Add(radiousException);
      }

      // This is the 2D cross product of centre offset and travel. Example: offset (10,0) and
      // travel (10,10) give 10*10 - 0*10 = 100, which is positive, so CCW yields
      // NEGATIVE_CHECK_SEGMENT and CW yields POSITIVE_CHECK_SEGMENT.
      double move = offsetPlane1 * movePlane2 - offsetPlane2 * movePlane1;
      // The type stays NOT_GENERATE when no branch below matches, such as a nonzero product with a
      // direction other than CCW or CW, or a NaN product.
      value.ArcGenerationType = EnumArcGenerationType.NOT_GENERATE;

      if (move < 0.0 && value.CircularDirection == EnumCircularDirection.CCW)
      {
        value.ArcGenerationType = EnumArcGenerationType.POSITIVE_CHECK_SEGMENT;
      }
      else if (move < 0.0 && value.CircularDirection == EnumCircularDirection.CW)
      {
        value.ArcGenerationType = EnumArcGenerationType.NEGATIVE_CHECK_SEGMENT;
      }
      else if (move > 0.0 && value.CircularDirection == EnumCircularDirection.CCW)
      {
        value.ArcGenerationType = EnumArcGenerationType.NEGATIVE_CHECK_SEGMENT;
      }
      else if (move > 0.0 && value.CircularDirection == EnumCircularDirection.CW)
      {
        value.ArcGenerationType = EnumArcGenerationType.POSITIVE_CHECK_SEGMENT;
      }

      else if (move == 0.0)
      {
        // A zero product, as when travel is (0,0) and the end equals the start, is treated as a
        // full circle.
        value.ArcGenerationType = EnumArcGenerationType.FULL_CIRCLE;
        //Actualizar el segmento del movimiento

        if (currentAxisSegmentPlane1 != null)
        {
          AxisCoordinateValue coordinatePlane1 = currentAxisSegmentPlane1.Coordinate;
          coordinatePlane1.Actual = coordinatePlane1.Actual - 0.0001;
        }
        if (currentAxisSegmentPlane2 != null)
        {
          AxisCoordinateValue coordinatePlane2 = currentAxisSegmentPlane2.Coordinate;
          coordinatePlane2.Actual = coordinatePlane2.Actual - 0.0001;
        }
      }
      

      // The centre offset minus the travel gives the vector from the end point to the centre,
      // because the centre is the start plus the offset. Example: offset (10,0) and travel (20,0)
      // give (-10,0), a distance of 10.
      double xDistanceFromCenter = offsetPlane1 - movePlane1;
      double yDistanceFromCenter = offsetPlane2 - movePlane2;
      // Only a mismatch of more than 0.0001 between the stored radius and this distance is
      // reported.
      if (Math.Abs(value.Radius - Math.Sqrt(xDistanceFromCenter * xDistanceFromCenter + yDistanceFromCenter * yDistanceFromCenter)) > 0.0001)
      {
        if (interpretationDataGeneral.Options.CheckRadious)
        {
          // It is an error only when both CheckRadious and WrongRadiousIsError are set; the method
          // then returns and Radius keeps its earlier value.
          if (interpretationDataGeneral.Options.WrongRadiousIsError)
          {
            List<InterpreterException> exceptionList = result.ExceptionList;
            InterpreterException radiousException = new InterpreterException(Resources.InterpreterMessages.WrongArcRadius, null);
            InterpreterExceptionManager.AddHeaderInformation(radiousException, InterpreterExceptionManager.GetActualLineInfo(result.Data));
            exceptionList.Add(radiousException);
            return;
          }
        }
        // Otherwise, including when CheckRadious is off, a warning is added and the radius is
        // replaced by the end point's distance from the centre plus an embedded value.
        List<InterpreterException> warningList = result.WarningList;
        InterpreterException radiousException2 = new InterpreterException(Resources.InterpreterMessages.WrongArcRadius, null);
        InterpreterExceptionManager.AddHeaderInformation(radiousException2, InterpreterExceptionManager.GetActualLineInfo(result.Data));
        warningList.Add(radiousException2);
        value.Radius = Math.Sqrt(xDistanceFromCenter * xDistanceFromCenter + yDistanceFromCenter * yDistanceFromCenter) + EmbeddedDataReader.ReadDouble(119584);
      }
    }
  }
}
