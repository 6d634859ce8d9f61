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
	public class G902_EvoDECO10_CheckOperationSensor : G902_BASE_CheckOperationSensor
	{

		public G902_EvoDECO10_CheckOperationSensor()
			: base()
		{
		}

		public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
		{
			// A new instance is created per code element, so each G902 block is interpreted with
			// its own state.
			G902_EvoDECO10_CheckOperationSensor g = new G902_EvoDECO10_CheckOperationSensor();

			g.AssociateToCodeElement(_FunctionCodeElement);

			return g;
		}

		protected override void InterpreteFunction()
		{
			// This machine only needs the main/auxiliary initialization. G902 takes no parameters
			// here and sets no sensor inputs.
			base.ExecutionInitialization(); // Siempre hay que ejecutar esto en los ciclos para saber si la función está principal o auxiliar
		}
	}
}
