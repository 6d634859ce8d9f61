/*
 * Interprets G944 tool-spindle switching for this machine. It reads parameter A into spindleType,
 * then uses the device settings for holding axes in spindles 1 and 2 to check that the selected
 * spindle exists, logging a warning and stopping if it does not. When the checks pass, the same
 * parameter value, converted to device format, is written as a modal relative value into the
 * block's axis values. InterpreteActivation must run before InterpreteAxisValue, because the axis
 * step reads spindleType.
 */
using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
  /// <summary>
  /// Intercambio de husillo de herramienta.
  /// </summary>
  [Function(HelpIdent = "G944", Name = "ISOAnalyzerG944_BASE_SwitchingSpindleTool")]
  [MacroParameters(LineOrder = 1, KeyName = "A", ParameterName = "SpindleType", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G944_A_PTO.png", UnitType = EnumUnitType.None, IsOptional = false, ParameterType = typeof(Int32), Name = "ISOAnalyzerSwitchingSpindleToolSpindleTypeName", Description = "ISOAnalyzerSwitchingSpindleToolSpindleTypeDescription")]
  public class G944_EvoDECO2032_SwitchingSpindleTool : G944_BASE_SwitchingSpindleTool
  {
    /// <summary>
    /// Set through the out argument in InterpreteActivation and read by InterpreteAxisValue to
    /// choose the spindle checks and the axis index.
    /// </summary>
    private int spindleType = 0;

    /// <summary>
    /// Constructor por defecto.
    /// </summary>
    public G944_EvoDECO2032_SwitchingSpindleTool()
      : base()
    {
    }

    /// <summary>
    /// Creación y Retorno de una nueva instancia a la clase actual.
    /// </summary>
    /// <param name="_FunctionCodeElement">Elemento actual de código que contiene la función a instanciar.</param>
    /// <returns>Función interpretable de la clase.</returns>
    public override Functions.IInterpretableFunction CreateInstance(ISIS.ISOAnalyzer.Data.Tokens.CodeElement _FunctionCodeElement)
    {
      G944_EvoDECO2032_SwitchingSpindleTool result = new G944_EvoDECO2032_SwitchingSpindleTool();

      result.Initialize(_FunctionCodeElement);

      return result;
    }

    /// <summary>
    /// Interpreta la función G944.
    /// </summary>
    protected override void InterpreteFunction()
    {
      InterpreteActivation();

      InterpreteAxisValue();
    }

    private void InterpreteActivation()
    {
      ActivationAndInterpreteParameter(ISOLiterals.LiteralModeG944Activation, out spindleType, caption: ISOLiterals.LiteralCast, defaultValue: ISOLiterals.VAL1, autoReset: false, interpreteParameterModal: true);
    }

    private void InterpreteAxisValue()
    {
      bool isHoldingAxisIntoSpindle1 = CommonSettings.GetDeviceHoldingAxisIntoSpindle1(this) > ISOLiterals.VAL0;
      bool isHoldingAxisIntoSpindle2 = CommonSettings.GetDeviceHoldingAxisIntoSpindle2(this) > ISOLiterals.VAL0;

      // With no holding axis in either spindle, the method warns and leaves BlockAxisValues
      // untouched.
      if(isHoldingAxisIntoSpindle1 == false && isHoldingAxisIntoSpindle2 == false)
      {
        this.LogAddSent("ISOAnalyzerWarningNoIndependentToolSpindles");
        return;
      }

      // Any spindleType other than VAL2 needs spindle 1, so a VAL1 request on a machine without it
      // logs E1.
      if (spindleType != ISOLiterals.VAL2 && isHoldingAxisIntoSpindle1 == false)
      {
        this.LogAddSent("ISOAnalyzerWarningNoExistsToolSpindle", new List<object>() { "E1" });
        return;
      }

      // Any value other than VAL1 needs spindle 2, so a type outside VAL1 and VAL2 must pass both
      // checks.
      if (spindleType != ISOLiterals.VAL1 && isHoldingAxisIntoSpindle2 == false)
      {
        this.LogAddSent("ISOAnalyzerWarningNoExistsToolSpindle", new List<object>() { "E2" });
        return;
      }

      // The axis value comes from the same parameter key that supplied spindleType.
      double axisValue = CommonMachineEnvironment.ConvertToDeviceFormat(this.ParameterValue<Double>(ISOLiterals.LiteralModeG944Activation));
      CommonModalValues.SetModalRelativeValue(this.BlockAxisValues, spindleType, ISOLiterals.VAL0, axisValue, true, true);
    }
  }
}
