namespace Obnotec.TISIS.ISOAnalyzer.Functions.Mode.ContinuousMode
{
  using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

  /// <summary>
  /// Cambia el modo de funcionamiento del eje a continuo sin cambiar el tipo de conexión.
  /// </summary>
  public class SetContinuousModeNoBinding : SetContinuousModeBase
  {
    #region CONSTRUCTORS

    /// <summary>
    /// Constructor de la función SetContinuousModeNoBinding
    /// </summary>
    public SetContinuousModeNoBinding()
    {
      // Each subclass fixes its own BindingType in its constructor, and the base Interprete copies
      // it to the channel. This class uses 401.
      BindingType = 401;
    }

    #endregion

    #region METHODS

    /// <summary>
    /// Crea una nueva instancia de la función con el código pasado.
    /// </summary>
    /// <param name="_FunctionCodeElement">Código de la función</param>
    /// <returns>Instancia de la función correspondiente.</returns>
    public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
    {
      SetContinuousModeNoBinding vFunction = new SetContinuousModeNoBinding();
      // Each code occurrence gets a new instance, so the element list of the registered prototype
      // stays empty.
      vFunction.Initialize(_FunctionCodeElement);
      return vFunction;
    }

    #endregion
  }
}
