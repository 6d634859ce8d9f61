/*
 * Coolant-management G908 function for this machine family that adds no logic of its own. The
 * factory binds a new instance to its code element. Interpretation runs the base initialization
 * followed by the base processing, and parameter setup hands straight over to the base parameter
 * retrieval.
 */
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions;


// Control del refrigerante
namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
	/// <summary>
	/// Funciones de control del refrigerante
	/// </summary>
	[FunctionAttribute(HelpIdent = "G908", Name = "ISOAnalyzerG908_CoolantManagementFunctionName")]
	public class G908_EvoDECO_CoolantManagement : G908_BASE_CoolantManagement
	{
		public G908_EvoDECO_CoolantManagement()
			: base()
		{
		}

		public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
		{
			G908_EvoDECO_CoolantManagement g = new G908_EvoDECO_CoolantManagement();

			g.AssociateToCodeElement(_FunctionCodeElement);

			return g;
		}
	

		/// <summary>
		/// Codigo del comando
		/// </summary>
		protected override void InterpreteFunction()
		{
			// Initialization is called before ProcessFunction, matching the other cycles where it
			// must run first.
			base.ExecutionInitialization();
			base.ProcessFunction();
	}


		/// <summary>
		/// Inicialización de valores
		/// </summary>
		protected override void ControlAndInitializeParameters()
		{
			// This override only forwards the call, so parameter checking is whatever
			// ControlAndGetParameters defines.
			base.ControlAndGetParameters();
		}
	}

}
