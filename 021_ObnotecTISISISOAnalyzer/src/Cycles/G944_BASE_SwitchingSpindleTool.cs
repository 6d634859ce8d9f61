using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
  /// <summary>
  /// Intercambio de husillo de herramienta.
  /// </summary>
  [Function(HelpIdent = "G944", Name = "ISOAnalyzerG944_BASE_SwitchingSpindleTool")]
  public class G944_BASE_SwitchingSpindleTool : MacroFunctionBase
  {
    /// <summary>
    /// Constructor por defecto.
    /// </summary>
    public G944_BASE_SwitchingSpindleTool()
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
      // Every interpreted block gets its own instance so parameter state is never shared between
      // code elements.
      G944_BASE_SwitchingSpindleTool result = new G944_BASE_SwitchingSpindleTool();

      result.Initialize(_FunctionCodeElement);

      return result;
    }

    /// <summary>
    /// Interpreta la función G944.
    /// </summary>
    protected override void InterpreteFunction()
    {

    }
  }
}
