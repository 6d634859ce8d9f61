/*
 * Base G902 macro for waiting on the operation sensor state. It provides a factory that binds a
 * new instance to a code element and an empty interpretation step. The machine-family subclasses
 * in the other G902 files override that step with their own behaviour.
 */
using Obnotec.ISIS.ISOAnalyzer;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Macros;


// Esperar a estado de sensores (com. operación)
namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
	/// <summary>
	/// Esperar a estado de sensores (com. operación)
	/// </summary>
	[FunctionAttribute(HelpIdent = RS.G902, Name = "ISOAnalyzerG902_CheckOperationSensor")]
	public class G902_BASE_CheckOperationSensor : MacroFunctionBase
	{

		public G902_BASE_CheckOperationSensor()
			: base()
		{
		}

		/// <summary>
		/// A fresh object is built for every code element rather than reusing this one, so each
		/// call site keeps its own association.
		/// </summary>
		public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
		{
			G902_BASE_CheckOperationSensor g = new G902_BASE_CheckOperationSensor();

			g.AssociateToCodeElement(_FunctionCodeElement);

			return g;
		}

		/// <summary>
		/// Interpreting the base function does nothing; derived classes replace this body.
		/// </summary>
		protected override void InterpreteFunction()
		{
		}
	}
}
