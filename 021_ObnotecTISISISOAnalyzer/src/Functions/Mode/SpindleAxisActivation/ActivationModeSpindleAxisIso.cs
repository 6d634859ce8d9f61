/*
 * Puts a spindle into axis mode while an ISO program is interpreted. Interprete wraps one
 * InterpreterResult around ActivateModeSpindleAxis and passes it the current channel's working
 * diameter. ActivateModeSpindleAxis finds the spindle register whose spindle name equals this
 * function's Spindle and checks its orientation state. It then looks for a channel with a loaded
 * axis tied to that spindle, and either adds an error to the result or marks the register as being
 * in axis mode and emits a SpindleFunction action block. Shared state lives in
 * _InterpretationData: SpindleRegisters, SpindleRegistersInAxisMode, the channels' axis registers
 * and ActionIndex.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions.Spindle;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Mode.SpindleAxisActivation
{
  /// <summary>
  /// Activa el modo eje de un cabezal en la programación ISO.
  /// </summary>
  public class ActivationModeSpindleAxisIso : ActivationModeSpindleAxisBase
  {
    #region METHODS

    /// <summary>
    /// Constructor de la clase.
    /// </summary>
    public ActivationModeSpindleAxisIso()
    {
      FunctionName = "";
    }

    /// <summary>
    /// A partir de _N_Functions, debe crear la lista de las funciones a interpretar.
    /// </summary>
    /// <param name="_InterpretationData">Datos de la interpretación, medio para acceder a la información y almacenar resultados.</param>
    /// <returns>Enumerador del resultado de la interpretación de la función.</returns>
    public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
    {
      InterpreterResult vResult = new InterpreterResult();

      vResult.Function = this;
      vResult.InitialPosition = _InterpretationData.CurrentPosition;

      // Problems are reported by adding exceptions to vResult rather than by throwing, so the
      // caller always gets this single result back, with any action blocks and errors inside it.
      ActivateModeSpindleAxis(_InterpretationData, vResult, _InterpretationData.CurrentChannelData.WorkingDiameter);

      vResult.FinalPosition = _InterpretationData.CurrentPosition;

      List<InterpreterResult> vFinalResult = new List<InterpreterResult>();
      vFinalResult.Add(vResult);
      return vFinalResult;
    }

    public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
    {
      // The new instance receives only the code element passed in; no other field is copied from
      // this instance.
      ActivationModeSpindleAxisIso vFunction = new ActivationModeSpindleAxisIso();
      vFunction.FunctionCodeElement = _FunctionCodeElement;
      return vFunction;
    }

    /// <summary>
    /// Activa el modo eje del modo de trabajo actual.
    /// </summary>
    /// <param name="_InterpretationData">Datos de la interpretación, medio para acceder a la información y almacenar resultados.</param>
    /// <param name="_Result">Resultado de la interpretación.</param>
    /// <param name="_WorkingDiameter">Diámetro de trabajo.</param>
    protected override void ActivateModeSpindleAxis(InterpretationDataGeneral _InterpretationData, InterpreterResult _Result, double _WorkingDiameter)
    {
      #region Cambio a modo eje del cabezal.

      // When no register matches, FirstOrDefault yields a default pair whose Value is null, which
      // leads to the Error88 branch at the end.
      SpindleRegister vSpindleRegister = _InterpretationData.SpindleRegisters.FirstOrDefault(SelectedSpindleRegister).Value;
      if (vSpindleRegister != null)
      {
        // Only StoppedOriented goes on to activation and NotConnectedOriented gives Error47; any
        // other state leaves the result unchanged, with no error and no action block.
        if (vSpindleRegister.Spindle.EnumSpindleState == EnumSpindleState.StoppedOriented)
        {
          Tuple<int, Axis> vDestinationTuple = null;
          // Channels are scanned in dictionary order and the first one that reports an associated
          // loaded axis wins; Item1 is that channel's key, used below to index Channels, and Item2
          // is the axis.
          foreach (KeyValuePair<int, InterpretationDataChannel> vKP in _InterpretationData.Channels)
          {
            vDestinationTuple = vKP.Value.GetLoadedAxisAssociatedToSpindle(vSpindleRegister.Spindle.Name);
            if (vDestinationTuple != null)
            {
              break;
            }
          }

          if (vDestinationTuple != null)
          {
            // The axis tag must be active in the current channel, even when the axis was found in
            // another channel; this reports the same Error72 as finding no axis at all.
            if (!_InterpretationData.Channels[_InterpretationData.CurrentChannel].IsTagActive(vDestinationTuple.Item2.Tag))
            {
              //No se puede activar el modo eje porque la función del usuario con el eje en modo eje to position se ha efectuado en otro modo de funcionamiento tag diferente del actual.
              List<InterpreterException> vErrorList = _Result.Exceptions;
              InterpreterException vExceptionError = Factory.CreateIntepreterException(SR.GetString(SR.Errors.Error72), null);
              vExceptionError.FunctionInError = Factory.CreateCodeElementInError(this);
              vErrorList.Add(vExceptionError);
              return;
            }

            // A register already in a to-position axis state is rejected with Error80 before the
            // spindle is stopped or changed.
            if (vSpindleRegister.EnumRotaryAxisState == EnumRotaryAxisState.ModuleToPositionAxis || vSpindleRegister.EnumRotaryAxisState == EnumRotaryAxisState.SyncroToPositionAxis)
            {
              List<InterpreterException> vErrorList = _Result.Exceptions;
              InterpreterException vExceptionError = Factory.CreateIntepreterException(SR.GetString(SR.Errors.Error80), null);
              vExceptionError.FunctionInError = Factory.CreateCodeElementInError(this);
              vErrorList.Add(vExceptionError);
              return;
            }
            else if (Math.Abs(vSpindleRegister.CmdFeed) > 0)
            {
              // A nonzero commanded feed of either sign first interprets a StopSpindle for this
              // function's spindle name; its action blocks and exceptions are merged into this
              // result, and activation then continues.
              StopSpindle vStopSpindle = Factory.CreateStopSpindle();
              vStopSpindle.OriginFunction = Factory.CreateCodeElementInError(this);
              vStopSpindle.Spindle = Spindle;
              var vSpindleResult = vStopSpindle.Interprete(_InterpretationData).ToList();
              foreach (var vActionBlock in vSpindleResult.SelectMany(cc => cc.GeneratedActionBlocks))
              {
                _Result.GeneratedActionBlocks.Add(vActionBlock);
              }
              foreach (var vInterpreterResult in vSpindleResult)
              {
                _Result.Exceptions.AddRange(vInterpreterResult.Exceptions);
              }
            }

            // A register already in the axis-mode list is left as it is, with no error and no new
            // action block.
            if (!_InterpretationData.SpindleRegistersInAxisMode.Contains(vSpindleRegister))
            {
              vSpindleRegister.EnumRotaryAxisState =  EnumRotaryAxisState.ModuleToVelocityAxis;
              // For example, a working diameter of 72 gives a Module of 72 / 360 = 0.2.
              vSpindleRegister.Module = _WorkingDiameter / 360;
              _InterpretationData.SpindleRegistersInAxisMode.Add(vSpindleRegister);
              //Ordena activar el desplazamiento continuo
              {
                InterpretationDataChannel vDataChannel = _InterpretationData.Channels[vDestinationTuple.Item1];
                AxisRegister vAxisRegister = vDataChannel.AxisRegisters[vDestinationTuple.Item2];
                // With VelocityToFeed() = 2 and CmdSpeed = 500 the feed is 2 * 600 * 500 / 1000 =
                // 600; a CmdSpeed of zero or below uses VelocityToFeed() alone.
                vAxisRegister.CmdFeed = vSpindleRegister.CmdSpeed > 0 ? vAxisRegister.VelocityToFeed() * 600 * vSpindleRegister.CmdSpeed / 1000 : vAxisRegister.VelocityToFeed(); //1000rpm = 600 mm/min
              }
              // The emitted action sets the spindle to AxisMode with speed and acceleration both
              // zero and links back to this function through SourceFunction.
              SpindleFunction vSpindleFunction = new SpindleFunction();
              vSpindleFunction.Speed = 0;
              vSpindleFunction.SourceFunction = this;
              // The action takes the current ActionIndex, and the increment below moves the
              // counter on so that the next generated action gets the following index.
              vSpindleFunction.ActionIndex = _InterpretationData.ActionIndex;
              vSpindleFunction.Spindle = vSpindleRegister.Spindle;
              vSpindleFunction.SpindleState = EnumSpindleState.AxisMode;
              vSpindleFunction.Acceleration = 0;
              ActionBlock vSpindleActionBlock = new ActionBlock(vSpindleFunction);
              _InterpretationData.ActionIndex++;
              _Result.GeneratedActionBlocks.Add(vSpindleActionBlock);
              return;
            }
          }
          else
          {
            List<InterpreterException> vErrorList = _Result.Exceptions;
            InterpreterException vExceptionError = Factory.CreateIntepreterException(SR.GetString(SR.Errors.Error72), null);
            vExceptionError.FunctionInError = Factory.CreateCodeElementInError(this);
            vErrorList.Add(vExceptionError);
            return;
          }
        }
        else if (vSpindleRegister.Spindle.EnumSpindleState == EnumSpindleState.NotConnectedOriented)
        {
          List<InterpreterException> vErrorList = _Result.Exceptions;
          InterpreterException vExceptionError = Factory.CreateIntepreterException(SR.GetString(SR.Errors.Error47), null);
          vExceptionError.FunctionInError = Factory.CreateCodeElementInError(this);
          vErrorList.Add(vExceptionError);
          return;
        }
      }
      else
      {
        List<InterpreterException> vErrorList = _Result.Exceptions;
        InterpreterException vExceptionError = Factory.CreateIntepreterException(SR.GetString(SR.Errors.Error88), null);
        vExceptionError.FunctionInError = Factory.CreateCodeElementInError(this);
        vErrorList.Add(vExceptionError);
      }
      #endregion
    }

    #endregion

    #region PRIVATE METHODS

    /// <summary>
    /// Indica si el registro corresponde al cabezal de la función.
    /// </summary>
    private bool SelectedSpindleRegister(KeyValuePair<Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Spindle, SpindleRegister> _KeyValuePair)
    {
      // Registers with no Spindle are skipped, and the match is by name against this function's
      // Spindle value.
      return _KeyValuePair.Value.Spindle != null && _KeyValuePair.Value.Spindle.Name == Spindle;
    }
    #endregion
  }
}
