using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data;

using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
  /// <summary>
  /// Generación de oscilaciones para rotura de viruta.
  /// </summary>
  [Function(HelpIdent = "G939", Name = "ISOAnalyzerG939_OscillationChipsBreaker")]
  [MacroParameters(KeyName = "A", ParameterName = "Activation", LineOrder = 1, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G939_A_All.png", UnitType = EnumUnitType.None, ParameterType = typeof(Int32), Name = "ISOAnalyzerG939_ActivationName")]
  [MacroParameters(KeyName = "B", ParameterName = "OscillationFrequency", IsOptional = true, LineOrder = 2, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G939_B_All.png", UnitType = EnumUnitType.None, Description = "ISOAnalyzerG939_OscillationFrequencyDescription", ParameterType = typeof(Double), Name = "ISOAnalyzerG939_OscillationFrequencyName")]
  [MacroParameters(KeyName = "C", ParameterName = "OscillationAmplitude", IsOptional = true, LineOrder = 3, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G939_C_All.png", UnitType = EnumUnitType.None, Description = "ISOAnalyzerG939_OscillationAmplitudeDescription", ParameterType = typeof(Double), Name = "ISOAnalyzerG939_OscillationAmplitudeName")]
  [MacroParameters(KeyName = "E", ParameterName = "OscillationAxis", IsOptional = true, LineOrder = 4, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G939_E_All.png", UnitType = EnumUnitType.None, Description = "ISOAnalyzerG939_OscillationAxisDescription", ParameterType = typeof(Int32), Name = "ISOAnalyzerG939_OscillationAxisName")]
  public class G939_OscillationChipsBreaker : MacroFunctionBase
  {
    // Interpretation state kept per instance; each run of InterpreteFunction overwrites it, so
    // every Interprete method must assign its field on both branches.
    private Boolean isActive = false;
    private Double frequency = 0;
    private Double amplitude = 0;
    private Int32 oscillationAxis = 0;

    /// <summary>
    /// Constructor por defecto.
    /// </summary>
    public G939_OscillationChipsBreaker()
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
      G939_OscillationChipsBreaker result = new G939_OscillationChipsBreaker();

      result.Initialize(_FunctionCodeElement);

      return result;
    }

    /// <summary>
    /// Interpreta la función G939 que generación de oscilaciones para rotura del viruta 
    /// </summary>
    protected override void InterpreteFunction()
    {
      //[HELP] Generación de oscilaciones para rotura de viruta

      //[LOG]
      this.LogAddSection("ISOAnalyzerG939_OscillationChipsBreaker");

      //Asignación de parámetros obligatorios

      InterpreteActivation();

      //Obtención de parámetros opcionales
      //Siempre se debe incializar el valor porque estas variables son atributos de la clase

      InterpreteOscillationFrequency();
      InterpreteOscillationAmplitude();

      InterpreteOscillationAxis();

      //Interpretación conjunta de oscilaciones y amplitud
      MakeInterpretationOscillationFrequencyAndAmplitude();

      //[LOG]
      this.LogAddSectionEndL();
    }

    private void InterpreteActivation()
    {
      // IsEmptyParameterValue returns true when the parameter has a value, so this branch reads
      // it; a missing activation is only logged and isActive keeps its previous value.
      if (this.IsEmptyParameterValue(ISOLiterals.LiteralModeG939Activation))
        this.isActive = ParameterValue<int>(ISOLiterals.LiteralModeG939Activation) != ISOLiterals.VAL0;
      else
        this.LogAddSent(ISOLiterals.LiteralErrorEmptyParameter, new List<object>() { ISOLiterals.LiteralModeG939Activation });
    }

    private void InterpreteOscillationFrequency()
    {
      //Si la frecuencia viene con un valor, lo ponemos como la frecuencia
      if (this.IsEmptyParameterValue(ISOLiterals.LiteralModeG939OscillationFrequency))
      {
        // The value is converted to device format before the range check, so the bound of 99
        // applies to the converted number.
        frequency = CommonMachineEnvironment.ConvertToDeviceFormat(ParameterValue<Double>(ISOLiterals.LiteralModeG939OscillationFrequency));
        // The absolute value plus 0.001 keeps frequency strictly positive; for example an input of
        // -2 becomes 2.001 and 0 becomes 0.001.
        frequency = MathHelper.Abs(frequency) + ISOLiterals.VAL0001;

        // Out-of-range frequency is only warned about and is still sent unchanged.
        if (frequency > ISOLiterals.VAL99)
        {
          this.LogAddSent(ISOLiterals.LiteralWarnOutOfBoundParameters, new List<object>() { ISOLiterals.VAL99, ISOLiterals.LiteralModeG939OscillationFrequency });
        }
      }
      else
      {
        // Default frequency when B is not given.
        frequency = ISOLiterals.VAL1_5;
      }
    }
    private void InterpreteOscillationAmplitude()
    {
      //Si la amplitud viene con un valor, lo ponemos como la amplitud
      if (this.IsEmptyParameterValue(ISOLiterals.LiteralModeG939OscillationAmplitude))
      {
        amplitude = CommonMachineEnvironment.ConvertToDeviceFormat(ParameterValue<Double>(ISOLiterals.LiteralModeG939OscillationAmplitude));

        // Amplitude above 10 is warned about but kept as is.
        if (amplitude > ISOLiterals.VAL10)
        {
          this.LogAddSent(ISOLiterals.LiteralWarnOutOfBoundParameters, new List<object>() { ISOLiterals.VAL10, ISOLiterals.LiteralModeG939OscillationAmplitude });
        }

        // Values below 0.002, including zero and negatives, are raised to 0.002 without a warning;
        // this runs after the upper check so both can never apply together.
        if (amplitude < ISOLiterals.VAL0002)
        {
          this.amplitude = ISOLiterals.VAL0002;
        }
      }
      else
      {
        // Default amplitude when C is not given.
        amplitude = ISOLiterals.VAL0_5;
      }
    }

    private void InterpreteOscillationAxis()
    {
      if (this.IsEmptyParameterValue(ISOLiterals.LiteralModeG939OscillationAxis))
      {
        oscillationAxis = CommonModalValues.ConvertToPlanificationAxisValue(this.ParameterValue<Int32>(ISOLiterals.LiteralModeG939OscillationAxis));

        // Only the x1 and x2 planification axes are accepted; any other converted value silently
        // falls back to the default axis.
        if (oscillationAxis != CommonEnums.EnumPlanificationAxis.x1 && oscillationAxis != CommonEnums.EnumPlanificationAxis.x2)
        {
          oscillationAxis = CommonModalValues.DEFAULT_PLANIFICATION_AXIS_VALUE;
        }
      }
      else
      {
        oscillationAxis = CommonModalValues.DEFAULT_PLANIFICATION_AXIS_VALUE;
      }
    }

    // Sends all four values in a fixed order, including the defaults applied when optional
    // parameters were absent.
    private void MakeInterpretationOscillationFrequencyAndAmplitude()
    {
      this.LogAddSend(ISOLiterals.LiteralModeG939Activation, isActive ? 1 : 0);
      this.LogAddSend(ISOLiterals.LiteralModeG939OscillationFrequency, frequency);
      this.LogAddSend(ISOLiterals.LiteralModeG939OscillationAmplitude, amplitude);
      this.LogAddSend(ISOLiterals.LiteralModeG939OscillationAxis, oscillationAxis);
    }
  }
}
