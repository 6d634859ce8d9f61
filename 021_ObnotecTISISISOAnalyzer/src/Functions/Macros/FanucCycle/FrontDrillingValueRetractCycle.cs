/*
 * Interprets one front drilling cycle with value retract on the current channel and returns a
 * single result that holds its motions and any errors. Drilling parameters live in the channel's
 * function data and are reset only when the previous function was not a drilling cycle. After
 * adjustment and positioning, a negative Z depth is drilled either in one pass or in pecks sized
 * by the incremental quota. The tool then retracts toward the Z height recorded before drilling.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Macros.FanucCycle
{
  public partial class FrontDrillingValueRetractCycle : FrontDrillingCycle
  {
    public FrontDrillingValueRetractCycle() {}
    public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
    {
      InterpretationDataChannel interpretationData = _InterpretationData.InterpretationDataChannels.FirstOrDefault(keyValuePair => keyValuePair.Key == _InterpretationData.ChannelNumber).Value;
      List<InterpreterResult> result = new List<InterpreterResult>();
      InterpreterResult interpreterResult = new InterpreterResult();
      result.Add(interpreterResult);
      interpreterResult.Function = this;
      interpreterResult.StartAxisConfiguration = _InterpretationData.AxisConfiguration;
      // A run of consecutive drilling cycles shares one DrillingParameter, so a repeated cycle
      // keeps earlier values. A new run first adds or backs up the parameter with a fresh one.
      if (!(interpretationData.LastFunction is FrontDrillingCycle))
      {
        if (!interpretationData.Data.HaveFunctionDataType(typeof(DrillingParameter)))
          interpretationData.Data.AddFunctionDataType(typeof(DrillingParameter), new DrillingParameter());
        else
          interpretationData.Data.BackUpFunctionDataType(typeof(DrillingParameter), new DrillingParameter());
      }
      this.DoAdjust(_InterpretationData, interpreterResult);
      DrillingParameter drillingParameter = interpretationData.GetFunctionData<DrillingParameter>();
      this.DoMotion(_InterpretationData, interpreterResult);
      // The Z position after DoMotion, taken before any drilling, is the height passed to both
      // RetractFunction calls.
      double drillHeight = GetAxisPosition(_InterpretationData, EnumAxisDirection.AxisZ);
      CommonFunction(_InterpretationData, drillingParameter, interpreterResult);
      // Only a negative Z depth is drilled. Zero or positive Z adds FrontDrillingCycleNoCutDepth
      // and emits no drilling or retract.
      if (drillingParameter.Z < 0.0)
      {
        if (Math.Abs(drillingParameter.IncrementalQuota) > 0)
        {
          // The quota is scaled by 1/1000 in millimetres and by 1/10000 otherwise. For example,
          // 2000 in millimetres gives a 2.0 peck depth.
          double cutDepth = Math.Abs(_InterpretationData.Configuration.Unit == EnumUnit.Millimetres ? drillingParameter.IncrementalQuota / 1000.0 : drillingParameter.IncrementalQuota / 10000.0);
          if (drillingParameter.DeepeningIncrement > 0.0)
          {
            double actualQuota = 0;
            double actualCutting = 0.0;
            // With incremental Z the depth is Z itself. With absolute Z it is the distance from
            // the current Z position, whose sign sets the drilling direction.
            double endQuota = drillingParameter.IncrementalZ ? drillingParameter.Z : drillingParameter.Z - GetAxisPosition(_InterpretationData, EnumAxisDirection.AxisZ);
            int direction = Math.Sign(endQuota);
            // Trace with a 2.0 peck and endQuota -5: the cutting lengths are 2.0, then 2.1, then
            // 1.1 for the clamped last pass, after which actualCutting reaches 5.
            while (actualCutting < Math.Abs(endQuota))
            {
              Motion(_InterpretationData, actualQuota, direction, interpreterResult);
              double cuttingLength = cutDepth + actualQuota;
              if (actualCutting + cutDepth > Math.Abs(endQuota))
              {
                cuttingLength = Math.Abs(endQuota) - actualCutting + actualQuota;
                actualCutting = Math.Abs(endQuota);
              }
              else
              {
                actualCutting += cutDepth;
              }
              Drilling(_InterpretationData, drillingParameter, direction, cuttingLength, actualQuota, interpreterResult);
              // Every pass after the first starts 0.1 short of the previous depth, so that 0.1 is
              // added to each later cutting length.
              actualQuota = 0.1;
            }

            RetractFunction(_InterpretationData, drillingParameter, interpreterResult, direction, drillHeight);
          }
          else
          {
            List<InterpreterException> exceptions = interpreterResult.Exceptions;
            InterpreterException interpreterException = new InterpreterException(Obnotec.TISIS.ISOAnalyzer.Functions.UI.StringTable.FrontDrillingCycleNoDrillIncrement, null);
            interpreterException.CodeElement = this.CodeElement;
            exceptions.Add(interpreterException);
          }
        }
        else
        {
          // With no peck quota, the full depth is drilled in a single pass with no re-approach
          // offset.
          double endQuotaN = drillingParameter.IncrementalZ ? drillingParameter.Z : drillingParameter.Z - GetAxisPosition(_InterpretationData, EnumAxisDirection.AxisZ);
          int directionN = Math.Sign(endQuotaN);
          Drilling(_InterpretationData, drillingParameter, directionN, Math.Abs(endQuotaN), 0.0,
                  interpreterResult);
          RetractFunction(_InterpretationData, drillingParameter, interpreterResult, directionN, drillHeight);
        }
      }
      else
      {
        List<InterpreterException> exceptions = interpreterResult.Exceptions;
        InterpreterException interpreterException = new InterpreterException(Obnotec.TISIS.ISOAnalyzer.Functions.UI.StringTable.FrontDrillingCycleNoCutDepth, null);
        interpreterException.CodeElement = this.CodeElement;
        exceptions.Add(interpreterException);
      }
      // Recording this cycle lets a directly following drilling cycle keep the current parameters.
      interpretationData.LastFunction = this;
      interpreterResult.EndAxisConfiguration = _InterpretationData.AxisConfiguration;

      return result;
    }
    /// <summary>
    /// Each parsed code element gets its own initialized instance, so the interpreting state is not
    /// shared between occurrences.
    /// </summary>
    public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement) 
    {
      FrontDrillingValueRetractCycle result = new FrontDrillingValueRetractCycle();
      result.Initialize(_FunctionCodeElement);
      return result;
    }
  }
}
