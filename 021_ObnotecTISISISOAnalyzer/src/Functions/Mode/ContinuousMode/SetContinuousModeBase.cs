namespace Obnotec.TISIS.ISOAnalyzer.Functions.Mode.ContinuousMode
{
  using System.Collections.Generic;
  using System.Linq;
  using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
  using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

  /// <summary>
  /// Función abstracta base de SetContinuousModeNoBinding y SetContinuousModeWithBinding.
  /// </summary>
  public abstract class SetContinuousModeBase : SimpleFunction
  {
    #region PROPERTIES

    /// <summary>
    /// Indica el modo de conexión de del eje que se activa o desactiva a la velocidad.
    /// </summary>
    protected int BindingType { get; set; }

    #endregion

    #region METHODS

    /// <summary>
    /// A partir de _N_Functions, debe crear la lista de las funciones a interpretar.
    /// </summary>
    /// <param name="_InterpretationData">Datos de la interpretación, medio para acceder a la información y almacenar resultados.</param>
    /// <returns>Enumerador del resultado de la interpretación de la función.</returns>
    public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
    {
      // If the current channel is not present, FirstOrDefault yields a null Value and the
      // assignments below throw NullReferenceException.
      InterpretationDataChannel vChannelData = _InterpretationData.Channels.FirstOrDefault(cc => cc.Key == _InterpretationData.CurrentChannel).Value;

      InterpreterResult vResult = new InterpreterResult();

      vResult.Function = this;
      vResult.InitialPosition = _InterpretationData.CurrentPosition;

      // Sets continuous mode and the binding type on the current channel only. The state persists
      // until another function changes it, and no action block is generated.
      vChannelData.ContinuousMode = true;
      vChannelData.BindingType = BindingType;

      // The position is not changed, so the final position equals the initial one.
      vResult.FinalPosition = _InterpretationData.CurrentPosition;

      List<InterpreterResult> vFinalResult = new List<InterpreterResult>();
      vFinalResult.Add(vResult);
      return vFinalResult;
    }

    #endregion
  }
}
