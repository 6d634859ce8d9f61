/*
 * Reads up to four optional Int32 state values of a G948 post-processor macro and makes one helper
 * call for each parameter that is present. InterpreteFunction calls TokenHolder50, then reads all
 * four values into the NewStateHFSpindle fields. It then checks each parameter in turn, from 1 to
 * 4. Spindles 1 and 2 go to InstanceHolder0792.Invoke and spindles 3 and 4 go to
 * InstanceHolder0994.SetValue, each choosing between two embedded argument sets by one equality
 * test. InstanceHolder374.Run ends the sequence.
 */
#pragma warning disable 1591
 
namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{  
	using System;	
	using Obnotec.ISIS.ISOAnalyzer.Data;
	using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;	
	using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
	using Obnotec.TISIS.ISOAnalyzer.Functions;
	using Obnotec.TISIS.ISOAnalyzer.Macros;
	using Singletons;
	
	/// <summary>
	///		Management of the high frequency spindles
	/// </summary>	
    [MacroParameters(LineOrder = 1, KeyName = "A", ParameterName = "NewStateHFSpindle1", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G948_A_PTO.png", Description = "ISOAnalyzerManagementSpindleHF1Description", UnitType = EnumUnitType.None, IsOptional = true, ParameterType = typeof(System.Int32), Name = "ISOAnalyzerManagementSpindleHF1Name")]
	[MacroParameters(LineOrder = 2, KeyName = "B", ParameterName = "NewStateHFSpindle2", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G948_B_PTO.png", Description = "ISOAnalyzerManagementSpindleHF2Description", UnitType = EnumUnitType.None, IsOptional = true, ParameterType = typeof(System.Int32), Name = "ISOAnalyzerManagementSpindleHF2Name")]
	[MacroParameters(LineOrder = 3, KeyName = "C", ParameterName = "NewStateHFSpindle3", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G948_C_PTO.png", Description = "ISOAnalyzerManagementSpindleHF3Description", UnitType = EnumUnitType.None, IsOptional = true, ParameterType = typeof(System.Int32), Name = "ISOAnalyzerManagementSpindleHF3Name")]
	[MacroParameters(LineOrder = 4, KeyName = "D", ParameterName = "NewStateHFSpindle4", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G948_D_PTO.png", Description = "ISOAnalyzerManagementSpindleHF4Description", UnitType = EnumUnitType.None, IsOptional = true, ParameterType = typeof(System.Int32), Name = "ISOAnalyzerManagementSpindleHF4Name")]
	[Function(HelpIdent = "G948", PostProcessor = true, Name = "ISOAnalyzerG948_ManagementHFSpindles")]
	public partial class G948_PP_ManagementHFSpindles : Obnotec.TISIS.ISOAnalyzer.Macros.MacroFunctionBase
	{			
		#region // Members
		// These fields are filled by InterpreteSpindleStates and used only inside the presence
		// checks, so an omitted parameter never leads to a call.
		Int32 NewStateHFSpindle1;
		Int32 NewStateHFSpindle2;
		Int32 NewStateHFSpindle3;
		Int32 NewStateHFSpindle4;
		#endregion
		
		#region // Constructor
		/// <summary>
		///		Constructor
		/// </summary>
		public G948_PP_ManagementHFSpindles()
		{
		}
		#endregion		
		
		#region // IInterpretableFunction interface members implementation
		/// <summary>
		///		Create a new instance of the object.
		/// </summary>
		public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
		{
			// Each code element gets its own instance, so these spindle fields are never shared
			// between macro calls.
			G948_PP_ManagementHFSpindles instance = new G948_PP_ManagementHFSpindles();
			
			WarehouseBins.Initialize(instance, _FunctionCodeElement);
			return instance;
		}		
		#endregion

		#region // Overrides		
		/// <summary>
		///		Interpretation Function
		/// </summary>
		protected override void InterpreteFunction()
		{
			// The parameters have to be read before the presence checks below, because those
			// checks compare the freshly read fields.
			TokenHolder50.Run(this);
			
			InterpreteSpindleStates();
			
			// The presence check uses the same string resource as the read in
			// InterpreteSpindleStates, so the two must stay in step.
			if (SelfInstanceHolder093.IsParameterPresent(this, StringResources.ReadString(4852)))
			{
				if (NewStateHFSpindle1 == EmbeddedDataReader.ReadInt32(139936))
				{
					InstanceHolder0792.Invoke(this, EmbeddedDataReader.ReadInt32(139940), null);
				}
				else
				{
					// The else branch catches every value other than the one tested. For example,
					// with a tested value of k, any state not equal to k selects this call.
					InstanceHolder0792.Invoke(this, EmbeddedDataReader.ReadInt32(139944), null);
				}
			}
			
			if (SelfInstanceHolder093.IsParameterPresent(this, StringResources.ReadString(4855)))
			{
				if (NewStateHFSpindle2 == EmbeddedDataReader.ReadInt32(139948))
				{
					InstanceHolder0792.Invoke(this, EmbeddedDataReader.ReadInt32(139952), null);
				}
				else
				{
					InstanceHolder0792.Invoke(this, EmbeddedDataReader.ReadInt32(139956), null);
				}
			}
			
			// Spindles 3 and 4 use SetValue with three embedded Int32 arguments per branch, where
			// spindles 1 and 2 invoke with one.
			if (SelfInstanceHolder093.IsParameterPresent(this, StringResources.ReadString(2876)))
			{			
				if (NewStateHFSpindle3 == EmbeddedDataReader.ReadInt32(139960))
				{
					InstanceHolder0994.SetValue(this, EmbeddedDataReader.ReadInt32(139964), EmbeddedDataReader.ReadInt32(139968), EmbeddedDataReader.ReadInt32(139972), null);
				}
				else
				{
					InstanceHolder0994.SetValue(this, EmbeddedDataReader.ReadInt32(139976), EmbeddedDataReader.ReadInt32(139980), EmbeddedDataReader.ReadInt32(139984), null);
				}
			}
			
			// The four blocks are independent, so any combination of present parameters can fire,
			// always in order from spindle 1 to spindle 4.
			if (SelfInstanceHolder093.IsParameterPresent(this, StringResources.ReadString(9000)))
			{			
				if (NewStateHFSpindle4 == EmbeddedDataReader.ReadInt32(139988))
				{
					InstanceHolder0994.SetValue(this, EmbeddedDataReader.ReadInt32(139992), EmbeddedDataReader.ReadInt32(139996), EmbeddedDataReader.ReadInt32(140000), null);
				}
				else
				{
					InstanceHolder0994.SetValue(this, EmbeddedDataReader.ReadInt32(140004), EmbeddedDataReader.ReadInt32(140008), EmbeddedDataReader.ReadInt32(140012), null);
				}
			}
			
			// This runs whether or not any parameter was present.
			InstanceHolder374.Run(this);
		}
		#endregion
		
		#region // Function interpretation code
		/// <summary>
		///		Interpretation of the spindle state parameters
		/// </summary>
		private void InterpreteSpindleStates()
		{
			// Both locals are reused for all four reads, and each pair of Assign calls just before
			// an Apply supplies its bounds.
			Nullable<Double> minimum = null;
			Nullable<Double> maximum = null;

			// The minimum is read as a Double and the maximum as an Int32, so the offset advances
			// by eight after the minimum and by four after the maximum.
			Sentinel114.Assign(ref minimum, EmbeddedDataReader.ReadDouble(140024));
			Sentinel114.Assign(ref maximum, EmbeddedDataReader.ReadInt32(140032));
			// The required and optional flags come from embedded Int32 values, where nonzero means
			// true.
			ParameterReader.Apply(this, ref NewStateHFSpindle1, StringResources.ReadString(4852), EmbeddedDataReader.ReadInt32(140016) != 0, EmbeddedDataReader.ReadInt32(140020) != 0, null, minimum, maximum);

			Sentinel114.Assign(ref minimum, EmbeddedDataReader.ReadDouble(140044));
			Sentinel114.Assign(ref maximum, EmbeddedDataReader.ReadInt32(140052));
			ParameterReader.Apply(this, ref NewStateHFSpindle2, StringResources.ReadString(4855), EmbeddedDataReader.ReadInt32(140036) != 0, EmbeddedDataReader.ReadInt32(140040) != 0, null, minimum, maximum);

			Sentinel114.Assign(ref minimum, EmbeddedDataReader.ReadDouble(140064));
			Sentinel114.Assign(ref maximum, EmbeddedDataReader.ReadInt32(140072));
			ParameterReader.Apply(this, ref NewStateHFSpindle3, StringResources.ReadString(2876), EmbeddedDataReader.ReadInt32(140056) != 0, EmbeddedDataReader.ReadInt32(140060) != 0, null, minimum, maximum);

			Sentinel114.Assign(ref minimum, EmbeddedDataReader.ReadDouble(140084));
			Sentinel114.Assign(ref maximum, EmbeddedDataReader.ReadInt32(140092));
			ParameterReader.Apply(this, ref NewStateHFSpindle4, StringResources.ReadString(9000), EmbeddedDataReader.ReadInt32(140076) != 0, EmbeddedDataReader.ReadInt32(140080) != 0, null, minimum, maximum);
		}
		#endregion
	}	
}
