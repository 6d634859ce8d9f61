/*
 * Interprets one macro block by running a fixed series of other interpreter functions and
 * collecting their action blocks into a single result. Every parameter value comes from
 * QueueHolder.Evaluate, fed with a default and flags read from embedded data. The channel helper
 * data is shared state that the method changes between sub-function calls: it sets the feed mode,
 * the chuck-contact flag and, on one path, the spindle plane. After an origin shift, a tool set
 * and a counter-clockwise spindle start, the magnitude of one evaluated value chooses between a
 * linear-plus-circular path and a single rapid move. Each sub-function gets this block's
 * CreationData before it is interpreted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Circular;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear;
using Obnotec.TISIS.ISOAnalyzer.Functions.Shifting;
using Obnotec.TISIS.ISOAnalyzer.Functions.Spindle;
using Obnotec.TISIS.ISOAnalyzer.Functions.Tool.TMCC;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TurboMacros
{
  [Function(HelpIdent = "G941")]
  public partial class BarFeedAndCuttingChannel2 : SimpleFunction
  {
    /// <summary>
    /// Registers each new instance with an id read from embedded data, so the copies made by
    /// CreateInstance are registered too.
    /// </summary>
    public BarFeedAndCuttingChannel2()
    {
      InstanceHolder0525.Register(this, EmbeddedDataReader.ReadInt32(87288));
    }

    /// <summary>
    /// Multiplies one parameter of the linear move. As an int property it defaults to 0, and with 0
    /// that parameter becomes 0. With -1, an evaluated 25 becomes -25.
    /// </summary>
    public int InversingFactor { get; set; }

    /// <summary>
    /// Builds one InterpreterResult that collects the action blocks of the tool set, spindle start
    /// and move functions in call order. Returns a list holding only that result.
    /// </summary>
    public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
    {
      // Helper data for the selected machine and spindle; the method changes its modes and flags
      // between sub-function calls.
      InterpretationDataChannel lHelperData = SingletonHolder0733.CreateChannel(SingletonHolder0163.SelectMachine(_InterpretationData), Sentinel5.SelectSpindle(_InterpretationData));

      InterpreterResult lResult = new InterpreterResult();
      lResult.Add(this);
      lResult.Add(_InterpretationData.GetToolDefinitionData()); // Begleitende ToolDefinitionData anhängen

      // Both wheel numbers are evaluated as doubles and truncated toward zero by the int cast, so
      // 3.9 becomes 3.
      int lFirstGrindingWheel = (int)QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.ReadInt32(87072), EmbeddedDataReader.ReadDouble(87076), EmbeddedDataReader.ReadInt32(87084) != 0, EmbeddedDataReader.ReadInt32(87088) != 0);
      int lSecondGrindingWheel = (int)QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.ReadInt32(87092), EmbeddedDataReader.ReadDouble(87096), EmbeddedDataReader.ReadInt32(87104) != 0, EmbeddedDataReader.ReadInt32(87108) != 0);

      lHelperData.SetIsChuckContactMovement(EmbeddedDataReader.ReadInt32(87112) != 0);

      // This feed mode stays set for every move below and is replaced at the end of the method.
      lHelperData.SetCurrentFeedMode((EnumFeedMode)EmbeddedDataReader.ReadInt32(87116));

      // Evaluated once, then reused under the same parameter name as the linear move's scaled
      // value, in whichever branch runs.
      double lWorkPieceLength = QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.ReadInt32(87120), EmbeddedDataReader.ReadDouble(87124), EmbeddedDataReader.ReadInt32(87132) != 0, EmbeddedDataReader.ReadInt32(87136) != 0);

      OriginShiftingG57 lOriginShifting = new OriginShiftingG57();
      StaticHolder0292.AssignBlock(lOriginShifting, CreationData);
      var lOriginShiftingResult = lOriginShifting.Interprete(_InterpretationData);

      ToolSetFunction lToolSetFunction = new ToolSetFunction();
      StaticHolder0292.AssignBlock(lToolSetFunction, CreationData);
      // The first wheel goes in as the tool value and the second as an extra parameter of the same
      // tool set call.
      RetryHolder.SetToolValue(lToolSetFunction, InstanceHolder0654.Create(StringResources.ReadString(1480), lFirstGrindingWheel, null));
      InstanceHolder0219.SetFunctionParameter(lToolSetFunction, InstanceHolder0654.Create(StringResources.ReadString(9000), lSecondGrindingWheel, null));
      // ToList runs the tool set interpretation once; its action blocks are then appended to
      // lResult's own blocks.
      var lToolSetFunctionResult = lToolSetFunction.Interprete(_InterpretationData).ToList();
      foreach (ActionBlock lActionBlock in lToolSetFunctionResult.SelectMany(_IR => InstanceHolder1183.GetActionBlocks(_IR))) InstanceHolder0974.AddActionBlock(InstanceHolder1183.GetActionBlocks(lResult), lActionBlock);

      SetSpindleRotationSpeedCounterClockWise lSetSpindleRotationSpeedCounterClockWise = new SetSpindleRotationSpeedCounterClockWise();
      StaticHolder0292.AssignBlock(lSetSpindleRotationSpeedCounterClockWise, CreationData);
      lSetSpindleRotationSpeedCounterClockWise.SetRotationSpeed(EmbeddedDataReader.ReadInt32(87140));
      // Math.Abs drops the sign, so an evaluated -800 is passed as 800 to the counter-clockwise
      // function.
      lSetSpindleRotationSpeedCounterClockWise.Add(InstanceHolder0843.Create(StringResources.ReadString(9003), Math.Abs(QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.ReadInt32(87144), EmbeddedDataReader.ReadDouble(87148), EmbeddedDataReader.ReadInt32(87156) != 0, EmbeddedDataReader.ReadInt32(87160) != 0)), null));
      lSetSpindleRotationSpeedCounterClockWise.SetCAxisLockInformation(StringResources.ReadString(9020));
      var lSetSpindleRotationSpeedCounterClockWiseResult = lSetSpindleRotationSpeedCounterClockWise.Interprete(_InterpretationData);
      foreach (ActionBlock lActionBlock in lSetSpindleRotationSpeedCounterClockWiseResult.SelectMany(_IR => InstanceHolder1183.GetActionBlocks(_IR)))
        InstanceHolder0974.AddActionBlock(InstanceHolder1183.GetActionBlocks(lResult), lActionBlock);
      // Only the magnitude is compared, so evaluated -4 and 4 take the same branch; a value equal
      // to the threshold falls through to the rapid move.
      if (Math.Abs(QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.ReadInt32(87164), EmbeddedDataReader.ReadDouble(87168), EmbeddedDataReader.ReadInt32(87176) != 0, EmbeddedDataReader.ReadInt32(87180) != 0)) > EmbeddedDataReader.ReadDouble(87184))
      {
        // The spindle plane is set only in this branch and is not restored afterwards.
        lHelperData.SetSpindlePlane((EnumISOPlane)EmbeddedDataReader.ReadInt32(87192));

        NormalLinearMove lNormalLinearMove = new NormalLinearMove();
        StaticHolder0292.AssignBlock(lNormalLinearMove, CreationData);
        lNormalLinearMove.Add(InstanceHolder0843.Create(StringResources.ReadString(8338), QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.ReadInt32(87196), EmbeddedDataReader.ReadDouble(87200), EmbeddedDataReader.ReadInt32(87208) != 0, EmbeddedDataReader.ReadInt32(87212) != 0), null));
        // Unlike the other evaluated parameters, this one is scaled by InversingFactor before it
        // is set.
        InstanceHolder0803.SetParameter(StaticHolder052.GetParameters(lNormalLinearMove), StringResources.ReadString(3165), InstanceHolder0843.Create(StringResources.ReadString(3165), QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.ReadInt32(87216), EmbeddedDataReader.ReadDouble(87220), EmbeddedDataReader.ReadInt32(87228) != 0, EmbeddedDataReader.ReadInt32(87232) != 0) * this.InversingFactor, null));
        IEnumerable<InterpreterResult> lNormalLinearMoveResult = lNormalLinearMove.Interprete(_InterpretationData);
        foreach (ActionBlock lActionBlock in lNormalLinearMoveResult.SelectMany(_IR => InstanceHolder1183.GetActionBlocks(_IR)))
          InstanceHolder0974.AddActionBlock(InstanceHolder1183.GetActionBlocks(lResult), lActionBlock);

        // Saves the current chuck-contact state so the SetFlag call after the circular move can
        // put it back, leaving the flag as it was before the branch.
        bool lOriginalSpindlePlane = lHelperData.IsChuckContactMovement();
        GroupHolder.SetFlag(lHelperData, EmbeddedDataReader.ReadInt32(87236) != 0);

        CCWCircularMoveFunction lCCWCircularMove = new CCWCircularMoveFunction();
        StaticHolder0292.AssignBlock(lCCWCircularMove, CreationData);
        lCCWCircularMove.Add(InstanceHolder0843.Create(StringResources.ReadString(9101), QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.ReadInt32(87240), EmbeddedDataReader.ReadDouble(87244), EmbeddedDataReader.ReadInt32(87252) != 0, EmbeddedDataReader.ReadInt32(87256) != 0), null));
        InstanceHolder0803.SetParameter(StaticHolder052.GetParameters(lCCWCircularMove), StringResources.ReadString(2879), InstanceHolder0843.Create(StringResources.ReadString(2879), QueueHolder.Evaluate(_InterpretationData, EmbeddedDataReader.ReadInt32(87260), EmbeddedDataReader.ReadDouble(87264), EmbeddedDataReader.ReadInt32(87272) != 0, EmbeddedDataReader.ReadInt32(87276) != 0), null));
        InstanceHolder0803.SetParameter(StaticHolder052.GetParameters(lCCWCircularMove), StringResources.ReadString(3165), InstanceHolder0843.Create(StringResources.ReadString(3165), lWorkPieceLength, null));
        // ToList is needed because the results are enumerated twice below, once for action blocks
        // and once for entries; a lazy sequence would run the interpretation again.
        List<InterpreterResult> lCCWCircularMoveResult = lCCWCircularMove.Interprete(_InterpretationData).ToList();
        foreach (ActionBlock lActionBlock in lCCWCircularMoveResult.SelectMany(_IR => InstanceHolder1183.GetActionBlocks(_IR)))
          InstanceHolder0974.AddActionBlock(InstanceHolder1183.GetActionBlocks(lResult), lActionBlock);
        // Only the circular move's entries are copied into lResult; the other sub-functions
        // contribute action blocks alone.
        foreach (InterpreterResult lCircularResult in lCCWCircularMoveResult)
          DefaultHolder19.AddEntries(SelfHolder0892.GetEntries(lResult), SelfHolder0892.GetEntries(lCircularResult));

        GroupHolder.SetFlag(lHelperData, lOriginalSpindlePlane);
      }
      else
      {
        // This branch saves and restores the chuck-contact state the same way as the other branch,
        // but sets a different embedded flag value for the rapid move.
        bool lOriginalSpindlePlane = lHelperData.IsChuckContactMovement();
        GroupHolder.SetFlag(lHelperData, EmbeddedDataReader.ReadInt32(87280) != 0);

        RapidMoveFunction lRapidMove = new RapidMoveFunction();
        StaticHolder0292.AssignBlock(lRapidMove, CreationData);
        // The rapid move gets just one parameter, the workpiece length evaluated at the start.
        InstanceHolder0803.SetParameter(StaticHolder052.GetParameters(lRapidMove), StringResources.ReadString(3165), InstanceHolder0843.Create(StringResources.ReadString(3165), lWorkPieceLength, null));
        IEnumerable<InterpreterResult> lRapidMoveResult = lRapidMove.Interprete(_InterpretationData);
        foreach (ActionBlock lActionBlock in lRapidMoveResult.SelectMany(_IR => InstanceHolder1183.GetActionBlocks(_IR)))
          InstanceHolder0974.AddActionBlock(InstanceHolder1183.GetActionBlocks(lResult), lActionBlock);

        GroupHolder.SetFlag(lHelperData, lOriginalSpindlePlane);
      }

      // Runs after all moves have been interpreted, so the moves above use the mode set at the
      // start.
      lHelperData.SetCurrentFeedMode((EnumFeedMode)EmbeddedDataReader.ReadInt32(87284));
      
      // Tool definition data is read again, after the tool set has run, and set on the result.
      LabelHolder.SetToolDefinitionData(lResult, _InterpretationData.GetToolDefinitionData());
      
      List<InterpreterResult> lInterpreterResult = new List<InterpreterResult>();
      lInterpreterResult.Add(lResult);
      return lInterpreterResult;
    }

    /// <summary>
    /// Creates a fresh instance for each code element and fills it from that element;
    /// InversingFactor is not assigned here.
    /// </summary>
    public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
    {
      BarFeedAndCuttingChannel2 lFunction = new BarFeedAndCuttingChannel2();
      WarehouseBins.Initialize(lFunction, _FunctionCodeElement);
      return lFunction;
    }
  }
}
