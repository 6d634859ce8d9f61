/*
 * Interprets a polygoning block. When the activation value is non-zero, it checks the required
 * face, cutting edge, spindle and speed values. It then builds one result by interpreting a chain
 * of other functions in order: an optional tool call, spindle stops, pauses, the polygoning
 * coupling and a restart of the material spindle at the given speed. When the activation value is
 * zero, it interprets a polygoning disable instead. Every nested function gets the same
 * interpretation data and machine definition, and AddNestedResults copies their machine actions
 * and errors into the single result.
 */
using System;

using System.Collections.Generic;

using System.Linq;




using Obnotec.ISIS.ISOAnalyzer.Data;

using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;

using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

using Obnotec.TISIS.ISOAnalyzer.Functions.Pause;

using Obnotec.TISIS.ISOAnalyzer.Functions.Polygoning;

using Obnotec.TISIS.ISOAnalyzer.Functions.Spindle;

using Obnotec.TISIS.ISOAnalyzer.Functions.Tool.TMCC;

using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;

using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;



namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase

{
  /// <summary>
  /// Parameters are ordered by LineOrder. Interprete requires the first five when polygoning is
  /// active and gives the last five, which are optional, defaults when absent.
  /// </summary>
  [Function(Name = "ISOAnalyzerPolygoningFunctionName")]

  public class PolygoningFunction : SimpleFunction

  {

    [FunctionParameter(Name = "ISOAnalyzerSpecialFunctionActivationParameterName", LineOrder = 1)]

    public FunctionParameter<int> ActiveMode { get; set; }



    [FunctionParameter(Name = "ISOAnalyzerPolygoningFunctionFaceNumberName", LineOrder = 2)]

    public FunctionParameter<int> FaceNumber { get; set; }



    [FunctionParameter(Name = "ISOAnalyzerPolygoningFunctionCuttingEdgeNumberName", LineOrder = 3)]

    public FunctionParameter<int> CuttingEdgeNumber { get; set; }



    [FunctionParameter(Name = "ISOAnalyzerSpecialFunctionMaterialSpindleName", LineOrder = 4)]

    public FunctionParameter<int> MaterialSpindle { get; set; }



    [FunctionParameter(Name = "ISOAnalyzerSpecialFunctionMaterialSpeedName", UnitType = EnumUnitType.SurfaceSpindleSpeed, LineOrder = 5)]

    public FunctionParameter<double> MaterialSpeed { get; set; }



    /// <summary>
    /// Only the value 3 keeps the direction taken from the ratio sign; any other value, including
    /// the default 4, reverses it.
    /// </summary>
    [FunctionParameter(Name = "ISOAnalyzerSpecialFunctionToolRotationName", LineOrder = 6, IsOptional = true)]

    public FunctionParameter<int> ToolRotation { get; set; }



    [FunctionParameter(Name = "ISOAnalyzerSpecialFunctionDephasingName", UnitType = EnumUnitType.Angle, LineOrder = 7, IsOptional = true)]

    public FunctionParameter<double> Dephasing { get; set; }



    /// <summary>
    /// ToolNumber and ToolCorrector must be given together. Giving only one is reported as an
    /// error, and the active tool and geometry are then used.
    /// </summary>
    [FunctionParameter(Name = "ISOAnalyzerSpecialFunctionToolNumberName", LineOrder = 8, IsOptional = true)]

    public FunctionParameter<int> ToolNumber { get; set; }



    [FunctionParameter(Name = "ISOAnalyzerSpecialFunctionToolCorrectorName", LineOrder = 9, IsOptional = true)]

    public FunctionParameter<int> ToolCorrector { get; set; }



    /// <summary>
    /// When absent, the ratio is looked up in the machine's tool information; only its sign is used
    /// to pick the tool direction.
    /// </summary>
    [FunctionParameter(Name = "ISOAnalyzerSpecialFunctionCustomerRatioName", LineOrder = 10, IsOptional = true)]

    public FunctionParameter<double> CustomRatio { get; set; }



    /// <summary>
    /// Gives each parameter its internal name; HasValue later tells Interprete whether the block
    /// supplied it.
    /// </summary>
    public PolygoningFunction()

    {

      ActiveMode = new FunctionParameter<int>("ActiveMode");

      FaceNumber = new FunctionParameter<int>("FaceNumber");

      CuttingEdgeNumber = new FunctionParameter<int>("CuttingEdgeNumber");

      MaterialSpindle = new FunctionParameter<int>("MaterialSpindle");

      MaterialSpeed = new FunctionParameter<double>("MaterialSpeed");

      ToolRotation = new FunctionParameter<int>("ToolRotation");

      Dephasing = new FunctionParameter<double>("Dephasing");

      ToolNumber = new FunctionParameter<int>("ToolNumber");

      ToolCorrector = new FunctionParameter<int>("ToolCorrector");

      CustomRatio = new FunctionParameter<double>("CustomRatio");

    }



    public override IEnumerable<InterpreterResult> Interprete(InterpretationData _InterpretationData, MachineDefinition _MachineDefinition)

    {

      var res = new InterpreterResult();

      res.Function = this;

      // Cloned before any nested function runs, so the start state is kept even if the shared data
      // is changed later in this call.
      res.StartState = (InterpretationData)_InterpretationData.Clone();



      var activeMode = false;

      if (ActiveMode.HasValue)

      {

        // Any non-zero activation value enables polygoning; zero leads to the disable branch.
        if (GetFunctionParameterValue(ActiveMode, _InterpretationData, res) != 0) activeMode = true;



        if (activeMode)

        {

          var faceNumber = -1;

          var cuttingEdgeNumber = -1;

          var materialSpindle = -1;

          var materialSpeed = 0d;



          if (FaceNumber.HasValue)

          {

            faceNumber = GetFunctionParameterValue(FaceNumber, _InterpretationData, res);

          }

          else

          {

            // Missing required values are recorded as errors without stopping, so every missing
            // parameter is reported in one pass.
            res.Errors.Add(new InterpreterException("there must be a face number given.") { Block = Block });

          }



          if (CuttingEdgeNumber.HasValue)

          {

            cuttingEdgeNumber = GetFunctionParameterValue(CuttingEdgeNumber, _InterpretationData, res);

          }

          else

          {

            res.Errors.Add(new InterpreterException("there must be a cutting edge number given.") { Block = Block });

          }



          if (MaterialSpindle.HasValue)

          {

            materialSpindle = GetFunctionParameterValue(MaterialSpindle, _InterpretationData, res);

          }

          else

          {

            res.Errors.Add(new InterpreterException("there must be a spindle number given.") { Block = Block });

          }



          if (MaterialSpeed.HasValue)

          {

            materialSpeed = GetFunctionParameterValue(MaterialSpeed, _InterpretationData, res);

          }

          else

          {

            res.Errors.Add(new InterpreterException("there must be a spindle speed given.") { Block = Block });

          }



          // Polygoning runs only when face number, cutting edge number and material spindle are
          // all positive and the speed is non-zero. Missing values keep their -1 or 0 start
          // values and fail this test, so only the errors above are reported and no machine action
          // is produced.
          if ((faceNumber > 0) && (cuttingEdgeNumber > 0) && (materialSpindle > 0) && (materialSpeed != 0))

          {

            // Defaults: tool rotation 4 (direction reversed), no dephasing, the currently active
            // tool and geometry, and a ratio that is set below.
            var toolRotation = 4;

            var dephasing = 0d;

            var toolNumber = _InterpretationData.ActiveToolNumber.ActiveToolNumber;

            var toolCorrector = _InterpretationData.ActiveToolNumber.ActiveGeometry;

            var ratio = 0d;



            if (ToolRotation.HasValue) toolRotation = GetFunctionParameterValue(ToolRotation, _InterpretationData, res);

            if (Dephasing.HasValue) dephasing = GetFunctionParameterValue(Dephasing, _InterpretationData, res);

            if (ToolNumber.HasValue && ToolCorrector.HasValue)

            {

              toolNumber = GetFunctionParameterValue(ToolNumber, _InterpretationData, res);

              toolCorrector = GetFunctionParameterValue(ToolCorrector, _InterpretationData, res);

              // The tool call is interpreted as a nested ToolSetFunction on the same block. Its
              // actions are copied first, so the tool change comes before the spindle and
              // polygoning actions.
              IInterpretableFunction toolCall = new ToolSetFunction { Block = Block, ToolNumber = new FunctionParameter<int>("ToolNumber", toolNumber, null), GeometryNumber = new FunctionParameter<int>("GeometryNumber", toolCorrector, null) };



              // ToList runs the tool call's interpretation once before its actions and errors are
              // read twice.
              var toolCallInterpreterResults = toolCall.Interprete(_InterpretationData, _MachineDefinition).ToList();

              foreach (var machineAction in toolCallInterpreterResults.SelectMany(_m => _m.MachineActions)) res.MachineActions.Add(machineAction);



              res.Errors.AddRange(toolCallInterpreterResults.SelectMany(_m => _m.Errors));

            }

            else if (ToolNumber.HasValue || ToolCorrector.HasValue)

            {

              res.Errors.Add(new InterpreterException("TMCC:ToolCall must be given tool number and tool corrector!") { Block = Block });

            }



            // ratio sicherstellen

            if (CustomRatio.HasValue)

            {

              ratio = GetFunctionParameterValue(CustomRatio, _InterpretationData, res);

            }

            else

            {

              // Example: tool 5 with corrector 2 gives key 5002. With no entry for that key the
              // ratio defaults to 1, a positive direction.
              var toolKey = toolNumber * 1000 + toolCorrector;

              ratio = _MachineDefinition.ToolInformations.ContainsKey(toolKey) ? _MachineDefinition.ToolInformations[toolKey].RotationRatio : 1;

            }



            // Only the sign of the ratio feeds the tool direction: -1, 0 or 1. A ratio of 0 gives
            // direction 0, and so a tool ratio of 0 below.
            var toolRotationDir = Math.Sign(ratio);

            ratio = Math.Abs(ratio);

            // Example: ratio 1 with the default rotation 4 gives direction -1; with rotation 3 it
            // stays 1.
            if (toolRotation != 3) toolRotationDir = -toolRotationDir;



            // The main spindle number comes from the channel: channel 2 gives 21 and spindle name
            // V21. That spindle is set clockwise at speed 0 first.
            var mainSpindleNo = _InterpretationData.Channel * 10 + 1;

            SetSpindleRotationSpeed setMSpindleSpeed = new SetSpindleRotationSpeedClockWise { Block = Block, Spindle = ("V" + mainSpindleNo), Speed = new FunctionParameter<double>("Speed", 0, null), MSpindleNumber = mainSpindleNo };

            AddNestedResults(res, setMSpindleSpeed.Interprete(_InterpretationData, _MachineDefinition));



            // materialSpindle packs spindle and direction. 203 means spindle V2 clockwise, while
            // 204, or any other last two digits than 03, gives V2 counter-clockwise. Here the
            // spindle is set to speed 0.
            setMSpindleSpeed = new SetSpindleRotationSpeedCounterClockWise();

            if ((materialSpindle % 100) == 3) setMSpindleSpeed = new SetSpindleRotationSpeedClockWise();

            setMSpindleSpeed.Block = Block;

            setMSpindleSpeed.Spindle = ("V" + (materialSpindle / 100));

            setMSpindleSpeed.Speed = new FunctionParameter<double>("Speed", 0, null);

            setMSpindleSpeed.MSpindleNumber = materialSpindle / 100;

            AddNestedResults(res, setMSpindleSpeed.Interprete(_InterpretationData, _MachineDefinition));



            // A pause of value 1 follows the spindle stops; the same pause follows the coupling
            // and the final restart.
            AddNestedResults(res, new PauseFunction { Block = Block, Duration = new FunctionParameter<double>("Pause", 1, null) }.Interprete(_InterpretationData, _MachineDefinition));



            // Couples spindle and tool. The spindle ratio is the cutting edge count, and the tool
            // ratio is the face count times the direction sign, e.g. 6 faces with direction -1
            // gives -6. The code elements tie each value to its source parameter; Dephasing's
            // element is passed even when it had no value.
            AddNestedResults(res, new EnablePolygoningFunction

            {

              Block = Block,

              SpindleRatio = new FunctionParameter<int>("Spindle Ratio", cuttingEdgeNumber, CuttingEdgeNumber.CodeElement),

              ToolRatio = new FunctionParameter<int>("Tool Ratio", faceNumber * toolRotationDir, FaceNumber.CodeElement),

              Dephasing = new FunctionParameter<double>("Dephasing", dephasing, Dephasing.CodeElement)

            }.Interprete(_InterpretationData, _MachineDefinition));



            AddNestedResults(res, new PauseFunction { Block = Block, Duration = new FunctionParameter<double>("Pause", 1, null) }.Interprete(_InterpretationData, _MachineDefinition));



            // Rebuilds the material spindle call with the same number and direction as before, now
            // at the requested speed.
            setMSpindleSpeed = new SetSpindleRotationSpeedCounterClockWise();

            if ((materialSpindle % 100) == 3) setMSpindleSpeed = new SetSpindleRotationSpeedClockWise();

            setMSpindleSpeed.Block = Block;

            setMSpindleSpeed.Spindle = "V" + (materialSpindle / 100);

            setMSpindleSpeed.Speed = new FunctionParameter<double>("Speed", materialSpeed, null);

            setMSpindleSpeed.MSpindleNumber = materialSpindle / 100;

            AddNestedResults(res, setMSpindleSpeed.Interprete(_InterpretationData, _MachineDefinition));



            AddNestedResults(res, new PauseFunction { Block = Block, Duration = new FunctionParameter<double>("Pause", 1, null) }.Interprete(_InterpretationData, _MachineDefinition));

          }

        }

        else

        {

          // A zero activation value switches polygoning off without checking any other parameter.
          AddNestedResults(res, new DisablePolygoningFunction { Block = Block }.Interprete(_InterpretationData, _MachineDefinition));

        }

      }

      else

      {

        res.Errors.Add(new InterpreterException("the activate parameter must have a value.") { Block = Block });

      }



      // Cloned after all nested calls, so it shows whatever they changed in the shared
      // interpretation data.
      res.EndState = (InterpretationData)_InterpretationData.Clone();



      // Always exactly one result, even when only errors were collected.
      return new List<InterpreterResult>() { res };

    }



    /// <summary>
    /// Merges nested results into the outer one. The sequence is materialized once with ToList so a
    /// lazy Interprete runs a single time; then all actions keep their order and all errors are
    /// appended.
    /// </summary>
    private static void AddNestedResults(InterpreterResult _Result, IEnumerable<InterpreterResult> _NestedResults)

    {

      var nestedResults = _NestedResults.ToList();

      foreach (var machineAction in nestedResults.SelectMany(_m => _m.MachineActions)) _Result.MachineActions.Add(machineAction);

      _Result.Errors.AddRange(nestedResults.SelectMany(_m => _m.Errors));

    }



    public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)

    {

      // Each parsed block gets a fresh instance bound to its code element, so parameter values are
      // not shared between blocks.
      return new PolygoningFunction() { CodeElement = _FunctionCodeElement };

    }

  }

}
