/*
 * Drives three pneumatic drills for this machine family from the optional parameters A, B and C.
 * InterpreteFunction first loads all three values into fields through getParameters. Then, for
 * each parameter actually provided, it sends one PLC output: the extend output when the value is
 * 1, or the retract output otherwise. A drill whose parameter is missing gets no output. The
 * fields are per-instance state filled on each interpretation, so getParameters must run before
 * the checks.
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

	// Propiedades del taladro 1
	[MacroParameters(LineOrder = 1, KeyName = ConstG.ParameterA, ParameterName = ConstG.ParameterNewStateDriller1,
		 Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G946_A_PTO.png",
		 Description = ViewsBases.ISOAnalyzerManagementDriller1Description, UnitType = EnumUnitType.None, IsOptional = true, Name = ViewsBases.ISOAnalyzerManagementDriller1Name, ParameterType = typeof(int))]

	// Propiedades del taladro 2
	[MacroParameters(LineOrder = 2, KeyName = ConstG.ParameterB, ParameterName = ConstG.ParameterNewStateDriller2,
		 Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G946_B_PTO.png",
		 Description = ViewsBases.ISOAnalyzerManagementDriller2Description, UnitType = EnumUnitType.None, IsOptional = true, Name = ViewsBases.ISOAnalyzerManagementDriller2Name, ParameterType = typeof(int))]

	// Propiedades del taladro 3
	[MacroParameters(LineOrder = 3, KeyName = ConstG.ParameterC, ParameterName = ConstG.ParameterNewStateDriller3,
		 Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G946_C_PTO.png",
		 Description = ViewsBases.ISOAnalyzerManagementDriller3Description, UnitType = EnumUnitType.None, IsOptional = true, Name = ViewsBases.ISOAnalyzerManagementDriller3Name, ParameterType = typeof(int))]

	public class G946_EvoDECO10_PneumaticDrillerManagement : G946_BASE_PneumaticDrillerManagement
	{

		#region [ Variables ]

		/// <summary>
		/// These fields are filled by getParameters and are only ever compared against 1 in
		/// InterpreteFunction.
		/// </summary>
		int kNewStateDriller1; // Nuevo estado del taladro 1
		int kNewStateDriller2; // Nuevo estado del taladro 2
		int kNewStateDriller3; // Nuevo estado del taladro 3
		#endregion [ Variables ]


		public G946_EvoDECO10_PneumaticDrillerManagement()
			: base()
		{
		}


		#region [ Initializating ]

		public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
		{
			G946_EvoDECO10_PneumaticDrillerManagement g = new G946_EvoDECO10_PneumaticDrillerManagement();

			g.AssociateToCodeElement(_FunctionCodeElement);

			return g;
		}

		#endregion [ Initializating ]

		#region [ Processing ]

		/// <summary>
		/// Interpreta la función
		/// </summary>
		protected override void InterpreteFunction()
		{
			// This call must come first, because the branches below read the fields it fills.
			this.getParameters();
			// Whether a drill is acted on is decided by ParametersProvided, not by the field
			// value. An omitted parameter therefore sends nothing, rather than a retract.
			if (ParametersProvided(ConstG.ParameterNewStateDriller1))
			{   // Selecciona un nuevo estado para la activación/desactivación del taladro si se ha definido el parámetro
				// Any value other than 1 counts as retract; for example, 0 sends BWO_MOT_TAL3_RET.
				// Drill 1 maps to the TAL3 outputs, drill 2 to TAL4 and drill 3 to TAL5.
				if (kNewStateDriller1 == 1) { base.ConnectToPLC(CNCOutput.BWO_MOT_TAL3_EXT); } else { base.ConnectToPLC(CNCOutput.BWO_MOT_TAL3_RET); };
			}

			if (ParametersProvided(ConstG.ParameterNewStateDriller2))
			{  // Selecciona un nuevo estado para la activación/desactivación del taladro
				if (kNewStateDriller2 == 1) { base.ConnectToPLC(CNCOutput.BWO_MOT_TAL4_EXT); } else { base.ConnectToPLC(CNCOutput.BWO_MOT_TAL4_RET); };
			}

			if (ParametersProvided(ConstG.ParameterNewStateDriller3))
			{  // Selecciona un nuevo estado para la activación/desactivación del taladro
				if (kNewStateDriller3 == 1) { base.ConnectToPLC(CNCOutput.BWO_MOT_TAL5_EXT); } else { base.ConnectToPLC(CNCOutput.BWO_MOT_TAL5_RET); };
			}
		}
		#endregion [ Processing ]

		#region [ Privates ]
		/// <summary>
		/// Reads all three drill parameters into their fields, whether or not each parameter was
		/// provided.
		/// </summary>
		private void getParameters()
		{
			// Each call passes the same flags and the trailing pair 0 and 1. Only the target field
			// and the parameter name change between the three lines.
			GetParameterValue(ref kNewStateDriller1, ConstG.ParameterNewStateDriller1, true, false, true, null, 0, 1);
			GetParameterValue(ref kNewStateDriller2, ConstG.ParameterNewStateDriller2, true, false, true, null, 0, 1);
			GetParameterValue(ref kNewStateDriller3, ConstG.ParameterNewStateDriller3, true, false, true, null, 0, 1);
		}
		#endregion [ Privates ]
	}
}
