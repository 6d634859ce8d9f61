/*
 * Interprets a block that moves numbered axes from another channel into the active channel.
 * Interprete checks each optional axis parameter against every channel of the machine definition,
 * and checks the required Q channel number. Problems are recorded as errors on a single result
 * instead of being thrown. SwitchingAxis then swaps, for each requested axis, the axis entry and
 * its register between the Q channel and the active channel, changing the shared machine
 * definition and interpretation data. An axis switch action is then stored both in the result and
 * in the interpretation data, and a short pause is interpreted on the same data so that its action
 * blocks follow the switch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.ISOAnalyzer.Functions.Pause;
using Obnotec.TISIS.ISOAnalyzer.Interpreter;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
  /// <summary>
  /// Defines a function to switch axes between channels and its runtime rules
  /// </summary>
  [Obnotec.ISIS.ISOAnalyzer.Data.Functions.Function(Name = "ISOAnalyzerCallAxisForSwitchingName")]
  public class CallAxisForSwitching : SimpleFunction
  {
    /// <summary>
    /// constructor
    /// </summary>
    public CallAxisForSwitching()
      : base()
    {
      // Each parameter carries the address letter it is read from, and Q names the source channel.
      // Only Q lacks IsOptional, so all six axis parameters may be absent.
      this.AxisX = new FunctionParameter<int>("X");
      this.AxisY = new FunctionParameter<int>("Y");
      this.AxisZ = new FunctionParameter<int>("Z");
      this.AxisA = new FunctionParameter<int>("A");
      this.AxisB = new FunctionParameter<int>("B");
      this.AxisC = new FunctionParameter<int>("C");
      this.SynchronizedChannel = new FunctionParameter<int>("Q");
    }

    /// <summary>
    /// number of the X axis to switch
    /// </summary>
    [FunctionParameter(Name = "ISOAnalyzerAxisForSwitchingAxisXName", Description = "ISOAnalyzerCallAxisForSwitchingDescription", LineOrder = 1, IsOptional = true)]
    public FunctionParameter<int> AxisX
    {
      get;
      set;
    }

    /// <summary>
    /// number of the Y axis to switch
    /// </summary>
    [FunctionParameter(Name = "ISOAnalyzerAxisForSwitchingAxisYName", Description = "ISOAnalyzerCallAxisForSwitchingDescription", LineOrder = 2, IsOptional = true)]
    public FunctionParameter<int> AxisY
    {
      get;
      set;
    }

    /// <summary>
    /// number of the Z axis to switch
    /// </summary>
    [FunctionParameter(Name = "ISOAnalyzerAxisForSwitchingAxisZName", Description = "ISOAnalyzerCallAxisForSwitchingDescription", LineOrder = 3, IsOptional = true)]
    public FunctionParameter<int> AxisZ
    {
      get;
      set;
    }

    /// <summary>
    /// number of the A axis to switch
    /// </summary>
    [FunctionParameter(Name = "ISOAnalyzerAxisForSwitchingAxisAName", Description = "ISOAnalyzerCallAxisForSwitchingDescription", LineOrder = 4, IsOptional = true)]
    public FunctionParameter<int> AxisA
    {
      get;
      set;
    }

    /// <summary>
    /// number of the B axis to switch
    /// </summary>
    [FunctionParameter(Name = "ISOAnalyzerAxisForSwitchingAxisBName", Description = "ISOAnalyzerCallAxisForSwitchingDescription", LineOrder = 5, IsOptional = true)]
    public FunctionParameter<int> AxisB
    {
      get;
      set;
    }

    /// <summary>
    /// number of the C axis to switch
    /// </summary>
    [FunctionParameter(Name = "ISOAnalyzerAxisForSwitchingAxisCName", Description = "ISOAnalyzerCallAxisForSwitchingDescription", LineOrder = 6, IsOptional = true)]
    public FunctionParameter<int> AxisC
    {
      get;
      set;
    }

    /// <summary>
    /// channel the axes are taken from
    /// </summary>
    [FunctionParameter(Name = "ISOAnalyzerAxisForSwitchingSynchronizedChannelName", Description = "ISOAnalyzerAxisForSwitchingSynchronizedChannelDescription", LineOrder = 7)]
    public FunctionParameter<int> SynchronizedChannel
    {
      get;
      set;
    }

    /// <summary>
    /// Interpretes the function
    /// </summary>
    /// <param name="_InterpretationData"></param>
    /// <returns>returns the interpretation result</returns>
    public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
    {
      // Exactly one result is returned, and all validation errors, the switch action and the pause
      // blocks are collected on it.
      List<InterpreterResult> resultList = new List<InterpreterResult>();
      InterpreterResult result = new InterpreterResult();
      resultList.Add(result);

      result.Function = this;
      // The start snapshot is taken before SwitchingAxis and the pause change the interpretation
      // data, so StartState and EndState bracket the whole switch.
      result.StartState = _InterpretationData.GenerateSnapshotState();

      // switchingAxes keeps each valid axis name separately for SwitchingAxis, while axisNames
      // joins them in X, Y, Z, A, B, C order for the action. For X2 and Z3 the list is [X2, Z3]
      // and the string is X2Z3.
      List<String> switchingAxes = new List<string>();
      String axisNames = "";
      if (AxisX.HasValue == true)
      {
        // The name is the address letter followed by the number, so X = 2 looks for an axis whose
        // UsualName is X2. The lookup spans all channels, not only the Q channel. An unknown name
        // adds an error and is left out of both collections.
        String AxisName = "X" + AxisX.Value;
        if (_InterpretationData.MachineDefinition.Channels.Any(_Channel => _Channel.Value.Axes.Any(_A => _A.Value.UsualName == AxisName)) == false)
        {
          result.Errors.Add(new InterpreterException("ISOAnalyzerExceptionInterpreterAxisNotExist") { CodeElement = AxisX.CodeElement });
        }
        else
        {
          switchingAxes.Add(AxisName);
          axisNames += AxisName;
        }
      }

      if (AxisY.HasValue == true)
      {
        String AxisName = "Y" + AxisY.Value;
        if (_InterpretationData.MachineDefinition.Channels.Any(_Channel => _Channel.Value.Axes.Any(_A => _A.Value.UsualName == AxisName)) == false)
        {
          result.Errors.Add(new InterpreterException("ISOAnalyzerExceptionInterpreterAxisNotExist") { CodeElement = AxisY.CodeElement });
        }
        else
        {
          switchingAxes.Add(AxisName);
          axisNames += AxisName;
        }
      }

      if (AxisZ.HasValue == true)
      {
        String AxisName = "Z" + AxisZ.Value;
        if (_InterpretationData.MachineDefinition.Channels.Any(_Channel => _Channel.Value.Axes.Any(_A => _A.Value.UsualName == AxisName)) == false)
        {
          result.Errors.Add(new InterpreterException("ISOAnalyzerExceptionInterpreterAxisNotExist") { CodeElement = AxisZ.CodeElement });
        }
        else
        {
          switchingAxes.Add(AxisName);
          axisNames += AxisName;
        }
      }

      if (AxisA.HasValue == true)
      {
        String AxisName = "A" + AxisA.Value;
        if (_InterpretationData.MachineDefinition.Channels.Any(_Channel => _Channel.Value.Axes.Any(_A => _A.Value.UsualName == AxisName)) == false)
        {
          result.Errors.Add(new InterpreterException("ISOAnalyzerExceptionInterpreterAxisNotExist") { CodeElement = AxisA.CodeElement });
        }
        else
        {
          switchingAxes.Add(AxisName);
          axisNames += AxisName;
        }
      }

      if (AxisB.HasValue == true)
      {
        String AxisName = "B" + AxisB.Value;
        if (_InterpretationData.MachineDefinition.Channels.Any(_Channel => _Channel.Value.Axes.Any(_A => _A.Value.UsualName == AxisName)) == false)
        {
          result.Errors.Add(new InterpreterException("ISOAnalyzerExceptionInterpreterAxisNotExist") { CodeElement = AxisB.CodeElement });
        }
        else
        {
          switchingAxes.Add(AxisName);
          axisNames += AxisName;
        }
      }

      if (AxisC.HasValue == true)
      {
        String AxisName = "C" + AxisC.Value;
        if (_InterpretationData.MachineDefinition.Channels.Any(_Channel => _Channel.Value.Axes.Any(_A => _A.Value.UsualName == AxisName)) == false)
        {
          result.Errors.Add(new InterpreterException("ISOAnalyzerExceptionInterpreterAxisNotExist") { CodeElement = AxisC.CodeElement });
        }
        else
        {
          switchingAxes.Add(AxisName);
          axisNames += AxisName;
        }
      }

      if (SynchronizedChannel.HasValue == true)
      {
        Int32 synchchannel = SynchronizedChannel.Value;
        // The two Q checks are independent, so a value that is both the active channel and missing
        // from the definition produces two errors.
        if (synchchannel == _InterpretationData.ActiveChannel)
        {
          result.Errors.Add(new InterpreterException("ISOAnalyzerExceptionInterpreterSameChannelNumber") { CodeElement = SynchronizedChannel.CodeElement });
        }
        if (_InterpretationData.MachineDefinition.Channels.ContainsKey(synchchannel) == false)
        {
          result.Errors.Add(new InterpreterException("ISOAnalyzerExceptionInterpreterNoChannelNumber") { CodeElement = SynchronizedChannel.CodeElement });
        }
      }
      else
      {
        // Without Q, the error is attached to the function's own code element instead of to the
        // parameter.
        result.Errors.Add(new InterpreterException("ISOAnalyzerExceptionInterpreterMissQParameter") { CodeElement = CodeElement });
      }

      // SwitchingAxis runs even when errors were recorded. Its own guard repeats the Q checks and
      // skips the exchange when they fail or when no axis name was valid.
      SwitchingAxis(_InterpretationData, switchingAxes);

      // The action is built from axisNames, so SwitchAxes is empty when every axis was absent or
      // invalid. Path is the active channel, which receives the axes.
      AxisSwitchAction switchAction = new AxisSwitchAction()
      {
        Duration = 0,
        Function = this,
        Path = _InterpretationData.ActiveChannel,
        SwitchAxes = axisNames,
        SwitchAction = AxisSwitchAction.EnumSwitchAction.OutOfPath
      };

      result.ActionBlocks.Add(new ActionBlock()
      {
        MachineActions = new List<MachineAction>()
        {
          switchAction
        }
      });

      // The same action instance is also handed to the interpretation data, so the result's action
      // block and the data refer to one object.
      _InterpretationData.AddAxisSwistchAction(switchAction);

      // A PauseFunction sharing this block is interpreted with a fixed duration on the same data.
      // Only its action blocks are copied into this result, so its own states and any errors it
      // reports are not carried over.
      IEnumerable<InterpreterResult> synchPauseResults = new PauseFunction() { Block = this.Block, Duration = new FunctionParameter<double>("X", 0.14, null) }.Interprete(_InterpretationData);
      foreach (var item in synchPauseResults.SelectMany(_F => _F.ActionBlocks))
      {
        result.ActionBlocks.Add(item);
      }

      // EndState is taken after the pause, so it reflects both the axis exchange and the pause.
      result.EndState = _InterpretationData.GenerateSnapshotState();
      return resultList;
    }

    /// <summary>
    /// Exchange the registers of the axis
    /// </summary>
    /// <param name="_InterpretationData">last InterpretationData</param>
    /// <param name="_AxisNames">names of the axis to switch within the function</param>
    private void SwitchingAxis(InterpretationDataGeneral _InterpretationData, List<string> _AxisNames)
    {
      // The guard mirrors the Q validation in Interprete. Nothing is exchanged unless Q is set, at
      // least one axis name passed validation, Q differs from the active channel, and the machine
      // definition contains Q.
      if (SynchronizedChannel.HasValue == true && _AxisNames.Any()
        && SynchronizedChannel.Value != _InterpretationData.ActiveChannel
        && _InterpretationData.MachineDefinition.Channels.ContainsKey(SynchronizedChannel.Value))
      {
        int oldChannel = SynchronizedChannel.Value;
        // Channel data is found by key with FirstOrDefault, so a missing key yields a default pair
        // whose Value is null.
        InterpretationDataChannel synchInterpretationDataChannel =
          _InterpretationData.InterpretionDataChannels.FirstOrDefault(_V => _V.Key == oldChannel).Value;
        InterpretationDataChannel activeInterpretationDataChannel =
          _InterpretationData.InterpretionDataChannels.FirstOrDefault(_V => _V.Key == _InterpretationData.ActiveChannel).Value;
        foreach (var axisName in _AxisNames)
        {
          // The requested name is matched only against the Q channel's registers. An axis that was
          // validated in some other channel finds no register here and is skipped.
          AxisRegister firstAxisRegister =
            synchInterpretationDataChannel.AxisRegisters.FirstOrDefault(_Reg => _Reg.Key.UsualName == axisName).Value;

          if (firstAxisRegister != null)
          {
            // The partner is the active channel's register with the same Direction, so the
            // exchange pairs axes by direction. For Q = 2, active channel 1 and X2, X2 comes to
            // channel 1 and channel 1's X-direction axis, for example X1, goes to channel 2.
            AxisRegister secondAxisRegister =
              activeInterpretationDataChannel.AxisRegisters.FirstOrDefault(_A => _A.Key.Direction == firstAxisRegister.Axis.Direction).Value;
            KeyValuePair<String, Axis> oldAxis =
              _InterpretationData.MachineDefinition.Channels[oldChannel].Axes.FirstOrDefault(_A => _A.Key == firstAxisRegister.Axis.Name);
            // When there is no partner register, the lambda returns false for every entry and
            // newAxis stays the default pair. In that case only oldAxis moves, in one direction.
            KeyValuePair<String, Axis> newAxis =
              _InterpretationData.MachineDefinition.Channels[_InterpretationData.ActiveChannel].Axes.FirstOrDefault(_A => secondAxisRegister != null && _A.Key == secondAxisRegister.Axis.Name);
            // Both entries are removed before any Add, because Dictionary.Add throws on a
            // duplicate key. oldAxis and newAxis can share the same key, so
            // adding either one before the removals would collide.
            if (oldAxis.Equals(default(KeyValuePair<String, Axis>)) == false)
            {
              _InterpretationData.MachineDefinition.Channels[oldChannel].Axes.Remove(oldAxis.Key);
            }
            if (newAxis.Equals(default(KeyValuePair<String, Axis>)) == false)
            {
              _InterpretationData.MachineDefinition.Channels[_InterpretationData.ActiveChannel].Axes.Remove(newAxis.Key);
              _InterpretationData.MachineDefinition.Channels[oldChannel].Axes.Add(newAxis.Key, newAxis.Value);
            }
            if (secondAxisRegister != null)
            {
              // Registers are keyed by their Axis, so each is removed from one channel and added
              // to the other under the same key, carrying its register state along.
              activeInterpretationDataChannel.AxisRegisters.Remove(secondAxisRegister.Axis);
              synchInterpretationDataChannel.AxisRegisters.Add(secondAxisRegister.Axis, secondAxisRegister);
            }
            // The incoming register is added only after the outgoing one has left the active
            // channel, the same remove-before-add order used for the axis entries.
            synchInterpretationDataChannel.AxisRegisters.Remove(firstAxisRegister.Axis);
            activeInterpretationDataChannel.AxisRegisters.Add(firstAxisRegister.Axis, firstAxisRegister);
            // This completes the exchange in the machine definition, placing the Q channel's axis
            // in the active channel.
            _InterpretationData.MachineDefinition.Channels[_InterpretationData.ActiveChannel].Axes.Add(oldAxis.Key, oldAxis.Value);
          }
        }
      }
    }

    /// <summary>
    /// creates a function interface instance for this functions
    /// </summary>
    /// <param name="_FunctionCodeElement">code element</param>
    /// <returns>returns the function interface instance</returns>
    public override IInterpretableFunction CreateInstance(Obnotec.ISIS.ISOAnalyzer.Data.Tokens.CodeElement _FunctionCodeElement)
    {
      // The new instance gets empty parameters from the constructor, and only the code element is
      // set here.
      return new CallAxisForSwitching() { CodeElement = _FunctionCodeElement };
    }

    /// <summary>
    /// gets the synchronization state of this function
    /// </summary>
    public override EnumSynchronizationConstraint SynchronizationConstraint
    {
      get
      {
        // The constraint is constant and does not depend on the parameters or the interpretation
        // data.
        return EnumSynchronizationConstraint.FirstSync;
      }
    }
  }
}
