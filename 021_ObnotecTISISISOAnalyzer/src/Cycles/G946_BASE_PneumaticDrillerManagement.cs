/*
 * Base G946 macro for switching the drills on or off. It carries the help and function-name
 * attributes and a factory that binds a new instance to a code element. Its interpretation step is
 * empty; the EvoDECO10 subclass overrides it to send the actual PLC outputs.
 */
using Obnotec.ISIS.ISOAnalyzer;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Macros;


// Activación/desactivación de los taladros
namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
	/// <summary>
	/// Activación/desactivación de los taladros
	/// </summary>
	[FunctionAttribute(HelpIdent = RS.G946, Name = "ISOAnalyzerG946_BASE_PneumaticDrillerManagement")]
	public class G946_BASE_PneumaticDrillerManagement : MacroFunctionBase
	{

		public G946_BASE_PneumaticDrillerManagement()
			: base()
		{
		}

		public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
		{
			G946_BASE_PneumaticDrillerManagement g = new G946_BASE_PneumaticDrillerManagement();

			g.AssociateToCodeElement(_FunctionCodeElement);

			return g;
		}


		/// <summary>
		/// The base version sends no output; derived classes supply the behaviour.
		/// </summary>
		protected override void InterpreteFunction()
		{
		}
	}
}
