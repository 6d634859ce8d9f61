/*
 * Interprets G908 coolant management for SwissNano. It adds nothing of its own to the Swiss base
 * class: it makes new instances and passes interpretation and parameter checking to inherited
 * methods, the same way the EvoDECO variant does.
 */
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    /// <summary>
    /// Contains interpretation of G908 - Coolant management for SwissNano
    /// </summary>
	[Function(Name = "ISOAnalyzerG908_CoolantManagementFunctionName", HelpIdent = "G908", PostProcessor = true)]
	public partial class G908_PP_SwissNano_CoolantManagement : G908_PP_BASE_SWISS_CoolantManagement
	{
		#region [Constructor]
		public G908_PP_SwissNano_CoolantManagement() : base()	{}
		#endregion
		#region [IInterpretableFunction Methods]
		/// <summary>
		/// Returns a separate object initialised from the given code element, leaving this instance
		/// as it was.
		/// </summary>
		public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
		{
			G908_PP_SwissNano_CoolantManagement retVal = new G908_PP_SwissNano_CoolantManagement();
			retVal.InitializeInterpretableFunction ( _FunctionCodeElement);
			return retVal;				
		}
		protected override void InterpreteFunction()
		{
			// The interpreters must be created before base interpretation runs; no
			// SwissNano-specific step sits in between.
			this.CreateInterpreters();

			this.InterpreteBase();
		}	 

        /// <summary>
        /// Control and Initialize Function parameters
        /// </summary>
		protected override void ControlAndInitializeParameters()
		{
			// Parameter checking is left entirely to the inherited routine.
			this.InternalControlAndInitializeParameters();
		} 
		#endregion
	}
}
