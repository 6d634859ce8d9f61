/*
 * Interprets one call by gathering the action blocks of helper functions into a single
 * InterpreterResult, bracketed by a region-start mark and matching enter and exit of channel mode.
 * Argument values are read through GetArgumentAsDouble, each with its parameters taken from
 * EmbeddedDataReader. A first comparison chooses between a plain NormalLinearMove built from
 * iClearing and iDiameter, or a longer path. The longer path adjusts the channel data, sets a tool
 * through ToolSetFunction, and then emits either the same linear move or a ChipsBreakerFunction,
 * whose messages are kept as well. CreateInstance gives each code element its own fresh instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles;
using Obnotec.TISIS.ISOAnalyzer.Functions.Tool.TMCC;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TurboMacros
{
  [Function(HelpIdent = "G941")]
  public class BarFeedAndCuttingChannel1 : SimpleFunction
  {
    public BarFeedAndCuttingChannel1() { }

    public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
    {
      // The channel data is fetched up front because the else branch changes its spindle flag and
      // feed mode before the tool-set function is interpreted.
      InterpretationDataChannel interpretationDataChannel = _InterpretationData.GetAsInterpretationDataChannel(System.String.Empty, true, true);
      InterpreterResult interpreterResult = new InterpreterResult();

      // Region start and channel-mode entry come before any blocks are added, and ExitChannelMode
      // at the end uses the same start-state list, so every emitted block sits inside this
      // bracket.
      interpreterResult.MarkRegionStart(this);
      interpreterResult.EnterChannelMode(_InterpretationData.GetStartStatesAsInfoList());

      // Although named with an i prefix, both values are doubles, and both are reused unchanged in
      // every branch below.
      Double iDiameter = _InterpretationData.GetArgumentAsDouble(EmbeddedDataReader.ReadInt32(86868), EmbeddedDataReader.ReadDouble(86872), EmbeddedDataReader.ReadInt32(86880) != 0, EmbeddedDataReader.ReadInt32(86884) != 0);
      Double iClearing = _InterpretationData.GetArgumentAsDouble(EmbeddedDataReader.ReadInt32(86888), EmbeddedDataReader.ReadDouble(86892), EmbeddedDataReader.ReadInt32(86900) != 0, EmbeddedDataReader.ReadInt32(86904) != 0);

      // The test is strictly greater, so a value equal to the threshold falls through to the else
      // branch.
      if (_InterpretationData.GetArgumentAsDouble(EmbeddedDataReader.ReadInt32(86908), EmbeddedDataReader.ReadDouble(86912), EmbeddedDataReader.ReadInt32(86920) != 0, EmbeddedDataReader.ReadInt32(86924) != 0) > EmbeddedDataReader.ReadDouble(86928))
      {
        NormalLinearMove linearMove = new NormalLinearMove();
        linearMove.Parent = (ICodeElement)this;
        linearMove.FinalXYZ = new FunctionArgument(StringResources.ReadString(8338), iClearing, null);
        linearMove.MoveArguments.Add(StringResources.ReadString(2879), new FunctionArgument(StringResources.ReadString(2879), iDiameter, null));

        // Only the move's action blocks are copied, so any messages it returns are dropped, unlike
        // the chips-breaker path.
        foreach (ActionBlock actionBlock in linearMove.Interprete(_InterpretationData).SelectMany(x => x.ActionBlocks))
          interpreterResult.ActionBlocks.Add(actionBlock);
      }
      else
      {
        // The casts truncate toward zero, so 3.9 gives 3 and -1.5 gives -1.
        Int32 iSpindle = (Int32)_InterpretationData.GetArgumentAsDouble(EmbeddedDataReader.ReadInt32(86936), EmbeddedDataReader.ReadDouble(86940), EmbeddedDataReader.ReadInt32(86948) != 0, EmbeddedDataReader.ReadInt32(86952) != 0);
        Int32 iGeometryOffset = (Int32)_InterpretationData.GetArgumentAsDouble(EmbeddedDataReader.ReadInt32(86956), EmbeddedDataReader.ReadDouble(86960), EmbeddedDataReader.ReadInt32(86968) != 0, EmbeddedDataReader.ReadInt32(86972) != 0);

        // Both channel settings are assigned before toolSetFunction runs so that it sees them, and
        // nothing here resets them afterwards.
        interpretationDataChannel.EvaluateSpindleArgument = EmbeddedDataReader.ReadInt32(86976) != 0;

        interpretationDataChannel.FeedMode = (Obnotec.ISIS.ISOAnalyzer.Data.Movements.EnumFeedMode)EmbeddedDataReader.ReadInt32(86980);

        ToolSetFunction toolSetFunction = new ToolSetFunction();
        toolSetFunction.Parent = (ICodeElement)this;
        toolSetFunction.ToolNumber = new FunctionArgument(StringResources.ReadString(1480), iSpindle, null);
        toolSetFunction.GeometryOffset = new FunctionArgument(StringResources.ReadString(9000), iGeometryOffset, null);

        // The sequence is materialized before its blocks are copied.
        List<InterpreterResult> interpreterResultList = toolSetFunction.Interprete(_InterpretationData).ToList();

        foreach (ActionBlock actionBlock in interpreterResultList.SelectMany(x => x.ActionBlocks))
          interpreterResult.ActionBlocks.Add(actionBlock);

        // The absolute value makes this a symmetric band: with threshold t, any value strictly
        // between -t and t takes the linear move, and anything else takes the chips breaker.
        if (Math.Abs(_InterpretationData.GetArgumentAsDouble(EmbeddedDataReader.ReadInt32(86984), EmbeddedDataReader.ReadDouble(86988), EmbeddedDataReader.ReadInt32(86996) != 0, EmbeddedDataReader.ReadInt32(87000) != 0)) < EmbeddedDataReader.ReadDouble(87004))
        {
          NormalLinearMove linearMove = new NormalLinearMove();
          linearMove.Parent = (ICodeElement)this;
          linearMove.FinalXYZ = new FunctionArgument(StringResources.ReadString(8338), iClearing, null);
          linearMove.MoveArguments.Add(StringResources.ReadString(2879), new FunctionArgument(StringResources.ReadString(2879), iDiameter, null));
          foreach (ActionBlock actionBlock in linearMove.Interprete(_InterpretationData).SelectMany(x => x.ActionBlocks))
            interpreterResult.ActionBlocks.Add(actionBlock);
        }
        else
        {
          ChipsBreakerFunction chipsBreakerFunction = new ChipsBreakerFunction();
          chipsBreakerFunction.Parent = (ICodeElement)this;
          // The three depths are read from the call, while diameter and clearing reuse the values
          // read at the top.
          chipsBreakerFunction.CuttingDepth = new FunctionArgument(StringResources.ReadString(9077), _InterpretationData.GetArgumentAsDouble(EmbeddedDataReader.ReadInt32(87012), EmbeddedDataReader.ReadDouble(87016), EmbeddedDataReader.ReadInt32(87024) != 0, EmbeddedDataReader.ReadInt32(87028) != 0), null);
          chipsBreakerFunction.FirstDepth = new FunctionArgument(StringResources.ReadString(9080), _InterpretationData.GetArgumentAsDouble(EmbeddedDataReader.ReadInt32(87032), EmbeddedDataReader.ReadDouble(87036), EmbeddedDataReader.ReadInt32(87044) != 0, EmbeddedDataReader.ReadInt32(87048) != 0), null);
          chipsBreakerFunction.SecondDepth = new FunctionArgument(StringResources.ReadString(9083), _InterpretationData.GetArgumentAsDouble(EmbeddedDataReader.ReadInt32(87052), EmbeddedDataReader.ReadDouble(87056), EmbeddedDataReader.ReadInt32(87064) != 0, EmbeddedDataReader.ReadInt32(87068) != 0), null);
          chipsBreakerFunction.Diameter = new FunctionArgument(StringResources.ReadString(2879), iDiameter, null);
          chipsBreakerFunction.Clearing = new FunctionArgument(StringResources.ReadString(8338), iClearing, null);
          // ToList keeps the sub-function from being interpreted twice, since its results are
          // walked once for blocks and again for messages.
          List<InterpreterResult> chipsBreakerResults = chipsBreakerFunction.Interprete(_InterpretationData).ToList();
          foreach (ActionBlock actionBlock in chipsBreakerResults.SelectMany(x => x.ActionBlocks))
            interpreterResult.ActionBlocks.Add(actionBlock);
          // Messages are appended after all blocks, in the order the results were returned.
          foreach (InterpreterResult chipsBreakerResult in chipsBreakerResults)
            interpreterResult.Messages.AddRange(chipsBreakerResult.Messages);
        }
      }

      interpreterResult.ExitChannelMode(_InterpretationData.GetStartStatesAsInfoList());

      // The whole call always yields exactly one result, however many sub-results were merged into
      // it.
      List<InterpreterResult> results = new List<InterpreterResult>();
      results.Add(interpreterResult);

      return results;
    }

    /// <summary>
    /// Each code element gets its own instance, so the stored element is never shared between
    /// calls; CheckAndStoreFunctionCodeElement runs before the instance is handed back.
    /// </summary>
    public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
    {
      BarFeedAndCuttingChannel1 barFeedAndCuttingChannel1 = new BarFeedAndCuttingChannel1();
      barFeedAndCuttingChannel1.CheckAndStoreFunctionCodeElement(_FunctionCodeElement);
      return barFeedAndCuttingChannel1;
    }
  }
}
