/*
 * Computes the end point of a linear move as the X/Z intersection of two lines: one through the
 * axes' start position at the previous linear move's angle, and one through this move's programmed
 * point at this move's angle. Start positions come from the current spindle's axis status,
 * overridden by the last value any other linear move in the current channel set for each axis.
 * Axis values are divided by per-axis factors for the calculation and multiplied back in the
 * returned pair. Null is returned when an axis name does not resolve, or when the two angles fail
 * the tolerance check, which also records an error.
 */
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.ISOAnalyzer.Interpreter;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
using System;
using System.Linq;
using Singletons;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear
{
  public abstract partial class LinearMoveFunction : MoveFunction
  {
    /// <summary>
    /// Returns (X, Z) in the same scaled units as the axis values, or null.
    /// </summary>
    private Tuple<double,double> CalculateLinearMove(InterpretationDataGeneral data, InterpreterResult result, string xVariable, string zVariable)
    {
      var channelData = data.InterpretationDataChannels.FirstOrDefault(x => x.Value.IsCurrentChannel).Value;
      bool useRealMachineTools = channelData.UseRealMachineTools;
      Tuple<int, Axis> axisTuple;
      axisTuple = channelData.GetMachineAxisByName(xVariable);
      if (axisTuple == null) return null;
      var xAxis = axisTuple.Item2;
      axisTuple = channelData.GetMachineAxisByName(zVariable);
      if (axisTuple == null) return null;
      var zAxis = axisTuple.Item2;
      // Defaults read from embedded data; the end values stay at these when this move has the axis
      // key but no value.
      double xEnd = EmbeddedDataReader.ReadDouble(120604);
      double zEnd = EmbeddedDataReader.ReadDouble(120612);
      int xAxisFactor = EmbeddedDataReader.ReadInt32(120620);
      int zAxisFactor = EmbeddedDataReader.ReadInt32(120624);

      // Get previous endpositions
      LinearMoveFunction lastFunction = channelData.Functions.LastOrDefault(x => x is LinearMoveFunction) as LinearMoveFunction;
      double xInitial = data.GetAxisStatus(data.CurrentSpindle, xAxis.Key).Position.Value;
      double zInitial = data.GetAxisStatus(data.CurrentSpindle, zAxis.Key).Position.Value;
      // The rotary factor replaces the default only when this move itself sets that axis.
      if (xAxis.IsRotary && AxisValues.ContainsKey(xVariable)) xAxisFactor = EmbeddedDataReader.ReadInt32(120628);
      if (zAxis.IsRotary && AxisValues.ContainsKey(zVariable)) zAxisFactor = EmbeddedDataReader.ReadInt32(120632);
      // Walks every other function in list order, so the last linear move holding a value for an
      // axis decides that axis's start.
      foreach (var func in channelData.Functions.Where(x => x != this))
      {
        if (func is LinearMoveFunction funcAsMove)
          if (funcAsMove.AxisValues.ContainsKey(xVariable))
            if (funcAsMove.AxisValues[xVariable].HasValue)
              xInitial = funcAsMove.AxisValues[xVariable].Value / xAxisFactor;

        if (func is LinearMoveFunction movement)
          if (movement.AxisValues.ContainsKey(zVariable))
            if (movement.AxisValues[zVariable].HasValue)
              zInitial = movement.AxisValues[zVariable].Value / zAxisFactor;
      }

      if (AxisValues.ContainsKey(xVariable))
      {
        if (AxisValues[xVariable].HasValue) xEnd = GetFunctionParameterValue<double>(AxisValues[xVariable], data, result) / xAxisFactor;
        // Without real machine tools the end point becomes relative to the start, matching the
        // offsets added back below.
        if (!useRealMachineTools)
          xEnd -= (xInitial);
      }

      if (AxisValues.ContainsKey(zVariable))
      {
        if (AxisValues[zVariable].HasValue) zEnd = GetFunctionParameterValue<double>(AxisValues[zVariable], data, result) / zAxisFactor;
        if (!useRealMachineTools)
          zEnd -= (zInitial);
      }

      double previousAngle = EmbeddedDataReader.ReadDouble(120636);

      // With no earlier linear move in the channel, the embedded default angle is kept.
      if (lastFunction != null)
      {
        previousAngle = GetFunctionParameterValue<double>(lastFunction.Angle, data, result) * EmbeddedDataReader.ReadDouble(120644) / EmbeddedDataReader.ReadDouble(120652);
      }
      double currentAngle = GetFunctionParameterValue<double>(Angle, data, result) * EmbeddedDataReader.ReadDouble(120660) / EmbeddedDataReader.ReadDouble(120668);

      // The general formula below divides by cot(previous) minus cot(current), which is zero for
      // equal angles, so angles within tolerance of each other, or of each other shifted by a
      // fixed amount, are rejected.
      if (previousAngle >= currentAngle - EmbeddedDataReader.ReadDouble(120676) && previousAngle <= currentAngle + EmbeddedDataReader.ReadDouble(120684) ||
          (previousAngle + EmbeddedDataReader.ReadDouble(120692) >= currentAngle - EmbeddedDataReader.ReadDouble(120700) && previousAngle + EmbeddedDataReader.ReadDouble(120708) <= currentAngle + EmbeddedDataReader.ReadDouble(120716) ||
          previousAngle - EmbeddedDataReader.ReadDouble(120724) >= currentAngle - EmbeddedDataReader.ReadDouble(120732) && previousAngle - EmbeddedDataReader.ReadDouble(120740) <= currentAngle + EmbeddedDataReader.ReadDouble(120748)))
      {
        // The error is tagged with this function's name and appended to the result's exception
        // list before returning null.
        var exceptions = InterpreterResult.GetExceptions(result);
        InterpreterException exception = new InterpreterException(Exceptions.X0_VALUE_ERROR, null);
        exception.AddSource(Name);
        exceptions.Add(exception);
        return null;
      }

      double xMicrons = EmbeddedDataReader.ReadDouble(120756);
      double zMicrons = EmbeddedDataReader.ReadDouble(120764);
      // When the previous angle falls in either range, X stays at its start and Z is taken on the
      // current line at that X.
      if (previousAngle >= EmbeddedDataReader.ReadDouble(120772) && previousAngle <= EmbeddedDataReader.ReadDouble(120780) ||
           previousAngle >= EmbeddedDataReader.ReadDouble(120788) && previousAngle <= EmbeddedDataReader.ReadDouble(120796)
         )
      {
        xMicrons = xInitial;
        zMicrons = zEnd - xEnd * (1 / System.Math.Tan(currentAngle)) + zInitial;
      }
      else
      if (currentAngle >= EmbeddedDataReader.ReadDouble(120804) && currentAngle <= EmbeddedDataReader.ReadDouble(120812) ||
             currentAngle >= EmbeddedDataReader.ReadDouble(120820) && currentAngle <= EmbeddedDataReader.ReadDouble(120828)
        )
      {
        xMicrons = xEnd + xInitial;
        zMicrons = xEnd * (1 / System.Math.Tan(previousAngle)) + zInitial;
      }
      else
      {
        // Line intersection relative to the start: with cot(previous)=1, cot(current)=-1, xEnd=2,
        // zEnd=0, X = (0+2)/(1+1) = 1 and Z = 2*1/2 = 1, then the start values are added.
        xMicrons = (zEnd - xEnd * (1 / System.Math.Tan(currentAngle))) / ((1 / System.Math.Tan(previousAngle)) -
          (1 / System.Math.Tan(currentAngle))) + xInitial;
        zMicrons = (zEnd - xEnd * (1 / System.Math.Tan(currentAngle))) * (1 / System.Math.Tan(previousAngle)) / ((1 / System.Math.Tan(previousAngle)) - (1 / System.Math.Tan(currentAngle)))
            + zInitial;
      }

      // Multiplying by the factors undoes the earlier division.
      return new Tuple<double, double>(xMicrons * xAxisFactor, zMicrons * zAxisFactor);
    }
  }
}
