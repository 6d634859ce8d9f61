/*
 * Implements the G923 part-manipulator post-processor function for the EvoDECO10 variant by
 * overriding the management hooks of G923_PP_BASE_PartManipulatorManagement. CreateInstance gives
 * each code element its own initialised object, so the two state fields belong to one call site.
 * The arm hook reads the J and K values and, for 0 or 1, adds a resource-named item to the spindle
 * 2 work plane. The ejector, door, recuperator and gripper-check hooks add nothing; they only
 * report warning 12915 naming the letter (L, G, N or D) when that letter is supplied.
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
		LineOrder = 3, 
		KeyName = "J", 
		ParameterName = "ArmManipulatorPivotingState",
		IsOptional = true,
		ParameterType = typeof(Int32),
		Description = "ISOAnalyzerG923_ArmManipulatorPivotingStateDescription",
		Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G923_J_PTO.png",
		Name = "ISOAnalyzerG923_ArmManipulatorPivotingStateName")]
	[MacroParametersAttribute(
		LineOrder = 4, 
		KeyName = "K", 
		ParameterName = "ArmManipulatorState",
		IsOptional = true,
		ParameterType = typeof(Int32),
		Description = "ISOAnalyzerG923_ArmManipulatorStateDescription",
		Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G923_K_PTO.png",
		Name = "ISOAnalyzerG923_ArmManipulatorStateName")]
	public class G923_PP_EvoDECO10_PartManipulatorManagement : G923_PP_BASE_PartManipulatorManagement
	{
		/// <summary>
		/// These hold the raw values read in ArmManipulatorManagement, from parameter indexes 1080
		/// and 1083.
		/// </summary>
		protected int m_ArmManipulatorPivotingState;
		protected int m_ArmManipulatorState;

		public G923_PP_EvoDECO10_PartManipulatorManagement()
			: base()
		{
		}

		/// <summary>
		/// Builds a new object rather than reusing this one, so the fields filled later never leak
		/// between code elements.
		/// </summary>
		public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
		{
			G923_PP_EvoDECO10_PartManipulatorManagement newInst = new G923_PP_EvoDECO10_PartManipulatorManagement();
			newInst.InitializeFunction(_FunctionCodeElement);
			return newInst;
		}

		public override void ArmManipulatorManagement()
		{
			// Both values are read before the presence checks, but each is compared only when its
			// letter is present.
			this.GetParameter(1080, out m_ArmManipulatorPivotingState);
			this.GetParameter(1083, out m_ArmManipulatorState);
			
			if( HasParameter( "J" ) )
			{
				// Only 0 and 1 add an item: J0 adds resource 2777 and J1 adds 2778, while J2 adds
				// nothing and raises no warning.
				if( m_ArmManipulatorPivotingState == 0 )
					AddItemToWorkPlaneSpindle2(Singleton.Resources.GetResourceElementName(2777));
				else if( m_ArmManipulatorPivotingState == 1 )
					AddItemToWorkPlaneSpindle2(Singleton.Resources.GetResourceElementName(2778));
			}
			// K is checked independently of J, so a line with both can add two items.
			if( HasParameter( "K" ) )
			{
				if( m_ArmManipulatorState == 0 )
					AddItemToWorkPlaneSpindle2(Singleton.Resources.GetResourceElementName(2779));
				else if( m_ArmManipulatorState == 1 )
					AddItemToWorkPlaneSpindle2(Singleton.Resources.GetResourceElementName(2780));
			}
		}

		/// <summary>
		/// L is not handled for this variant; giving it only produces a warning, and no item is
		/// added.
		/// </summary>
		public override void EjectorManagement()
		{
			if( HasParameter("L"))
			{
				// The letter is passed as an argument so the shared message 12915 can name which
				// parameter is ignored.
				List<object> arguments = new List<object>();
				arguments.Add("L");
				InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.ReadString(12915), arguments);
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
			if (HasParameter("N"))
			{
				List<object> arguments = new List<object>();
				arguments.Add("N");
				InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.ReadString(12915), arguments);
			}
		}

		/// <summary>
		/// Same pattern for D: warned about, never acted on.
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
