/*
 * Implements the G923 part-manipulator post-processor function for the EvoDECO16 variant, with the
 * roles reversed compared with the J/K-driven variant. Here the ejector (L) and recuperator (N)
 * hooks read their values and, for 0 or 1, add a resource-named item to the spindle 2 work plane.
 * The arm (J, K), door (G) and gripper-check (D) hooks add nothing and only report warning 12915
 * with the offending letter. CreateInstance yields a separately initialised object per code
 * element, so the two state fields are not shared between call sites.
 */
using System;
using System.Collections.Generic;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.ISIS.ISOAnalyzer.Data.Exceptions;
using Obnotec.ISIS.ISOAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
	[Function(HelpIdent = "G923", PostProcessor = true, Name = "ISOAnalyzerG923PartManipulatorManagement")]
	[MacroParametersAttribute(
		LineOrder = 5, 
		KeyName = "L", 
		ParameterName = "EjectorState",
		IsOptional = true,
		ParameterType = typeof(Int32),
		Description = "ISOAnalyzerG923_EjectorStateDescription",
		Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G923_L_PTO.png",
		Name = "ISOAnalyzerG923_EjectorStateName")]
	[MacroParametersAttribute(
		LineOrder = 7, 
		KeyName = "N", 
		ParameterName = "RecuperatorOfPartState",
		IsOptional = true,
		ParameterType = typeof(Int32),
		Description = "ISOAnalyzerG923_RecuperatorOfPartStateDescription",
		Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G923_N_PTO.png",
		Name = "ISOAnalyzerG923_RecuperatorOfPartStateName")]
	public class G923_PP_EvoDECO16_PartManipulatorManagement : G923_PP_BASE_PartManipulatorManagement
	{
		/// <summary>
		/// Filled by EjectorManagement and RecuperatorOfPartManagement from parameter indexes 1086
		/// and 1092.
		/// </summary>
		protected int m_EjectorState;
		protected int m_RecuperatorOfPartState;

		public G923_PP_EvoDECO16_PartManipulatorManagement()
			: base()
		{
		}

		public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
		{
			G923_PP_EvoDECO16_PartManipulatorManagement newInst = new G923_PP_EvoDECO16_PartManipulatorManagement();
			newInst.InitializeFunction(_FunctionCodeElement);
			return newInst;
		}

		/// <summary>
		/// J and K get separate checks, so a line giving both produces two warnings with the same
		/// message and different letters.
		/// </summary>
		public override void ArmManipulatorManagement()
		{
			if( HasParameter("J") )
			{
				List<object> arguments = new List<object>();
				arguments.Add("J");
				InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.ReadString(12915), arguments);
			}
			if( HasParameter("K") )
			{
				List<object> arguments = new List<object>();
				arguments.Add("K");
				InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.ReadString(12915), arguments);
			}
		}

		public override void EjectorManagement()
		{
			// The value is read before checking for L, but it only matters when L is present.
			this.GetParameter(1086, out m_EjectorState);
			if( HasParameter("L") )
			{
				// L0 adds resource 2781 and L1 adds 2782; any other value adds nothing and is not
				// reported.
				if( m_EjectorState == 0 )
					AddItemToWorkPlaneSpindle2(Singleton.Resources.GetResourceElementName(2781));
				else if( m_EjectorState == 1 )
					AddItemToWorkPlaneSpindle2(Singleton.Resources.GetResourceElementName(2782));
			}
		}

		public override void DoorForManipulatorManagement()
		{
			if( HasParameter("G"))
			{
				List<object> arguments = new List<object>();
				arguments.Add("G");
				InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.ReadString(12915), arguments);
			}
		}

		public override void RecuperatorOfPartManagement()
		{
			// Read before the N check, like the ejector value.
			this.GetParameter(1092, out m_RecuperatorOfPartState);
			if( HasParameter("N") )
			{
				// N0 adds resource 2777 and N1 adds 2778; other values are silently ignored.
				if( m_RecuperatorOfPartState == 0 )
					AddItemToWorkPlaneSpindle2(Singleton.Resources.GetResourceElementName(2777));
				else if( m_RecuperatorOfPartState == 1 )
					AddItemToWorkPlaneSpindle2(Singleton.Resources.GetResourceElementName(2778));
			}
		}

		/// <summary>
		/// D is not acted on for this variant; supplying it only triggers the shared warning naming
		/// D.
		/// </summary>
		public override void CheckPresencePartInGripper()
		{
			if (HasParameter("D"))
			{
				List<object> arguments = new List<object>();
				arguments.Add("D");
				InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.ReadString(12915), arguments);
			}
		}

	}
}
