using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
  /// <summary>
  /// Gestión de limpieza del contrahusillo.
  /// </summary>
  [Function(HelpIdent = "G945", Name = "ISOAnalyzerG945_BASE_CleaningBackSpindleManagement")]
  public class G945_BASE_CleaningBackSpindleManagement : MacroFunctionBase
  {
    /// <summary>
    /// Constructor por defecto.
    /// </summary>
    public G945_BASE_CleaningBackSpindleManagement()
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
      G945_BASE_CleaningBackSpindleManagement result = new G945_BASE_CleaningBackSpindleManagement();

      result.Initialize(_FunctionCodeElement);

      return result;
    }

    /// <summary>
    /// Interpreta la función G945.
    /// </summary>
    protected override void InterpreteFunction()
    {

    }
  }
}
