/*
 * Reads the three required Int32 parameters of a G947 post-processor macro and turns their values
 * into calls on helper objects. InterpreteFunction calls TokenHolder50 first, then reads the
 * values into the NewStateProbe fields and derives ImageXOrder. It then branches on those fields
 * and ends with InstanceHolder374. The fields are the only state shared between the reading and
 * branching steps, so reading has to come first.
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
	///		Management of the probes
	/// </summary>
	[MacroParameters(LineOrder = 1, KeyName = "N",  ParameterName = "ProbeNumber", Image="pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G947_N_PTO.png", Description = "ISOAnalyzerManagementProbesProbeNumberDescription", UnitType = EnumUnitType.None, IsOptional = false, ParameterType = typeof(System.Int32), Name = "ISOAnalyzerManagementProbesProbeNumberName")]
	[MacroParameters(LineOrder = 2, KeyName = "A",  ParameterName = "SensingControlType", Image="pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G947_A_PTO.png", Description = "ISOAnalyzerManagementProbesSensingControlTypeDescription", UnitType = EnumUnitType.None, IsOptional = false, ParameterType = typeof(System.Int32), Name = "ISOAnalyzerManagementProbesSensingControlTypeName")]
	[MacroParameters(LineOrder = 3, KeyName = "B",  ParameterName = "SensingType", Image="pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G947_B_PTO.png", Description = "ISOAnalyzerManagementProbesSensingTypeDescription", UnitType = EnumUnitType.None, IsOptional = false, ParameterType = typeof(System.Int32), Name = "ISOAnalyzerManagementProbesSensingTypeName")]
	[Function(HelpIdent = "G947", PostProcessor = true, Name = "ISOAnalyzerG947_ManagementProbes")]
	public partial class G947_PP_ManagementProbes : Obnotec.TISIS.ISOAnalyzer.Macros.MacroFunctionBase
	{			
		#region // Members		
		/// <summary>
		/// These fields are set by InterpretParameterNumberProbe and read only afterwards by
		/// InterpreteParameterSensingControlType.
		/// </summary>
		Int32 NewStateProbe1;
		Int32 NewStateProbe2;
		Int32 NewStateProbe3;
		/// <summary>
		/// Derived from NewStateProbe1 and passed as the first argument to every SetValue and
		/// SetStatus call below.
		/// </summary>
		Int32 ImageXOrder;
		#endregion
		
		#region // Constructor
		/// <summary>
		///		Constructor
		/// </summary>
		public G947_PP_ManagementProbes()
		{
		}
		#endregion		
		
		#region // IInterpretableFunction interface members implementation
		/// <summary>
		///		Create a new instance of the object.
		/// </summary>
		public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
		{	
			// A fresh instance per code element keeps each macro call's field values apart from
			// every other call.
			G947_PP_ManagementProbes instance = new G947_PP_ManagementProbes();
			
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
			// This order is required: the branching step compares fields that
			// InterpretParameterNumberProbe has only just filled.
			TokenHolder50.Run(this);
			
			InterpretParameterNumberProbe();
			InterpreteParameterSensingControlType();
			InstanceHolder374.Run(this);
		}
		#endregion
		
		#region // Function interpretation code
		/// <summary>
		///		Interpretation of the probe parameters
		/// </summary>
		private void InterpretParameterNumberProbe()
		{
			// The same two locals are reused for all three parameters, so each Apply call gets the
			// bounds assigned just before it.
			Nullable<Double> minimum = null;
			Nullable<Double> maximum = null;

			Sentinel114.Assign(ref minimum, EmbeddedDataReader.ReadInt32(139800));
			Sentinel114.Assign(ref maximum, EmbeddedDataReader.ReadInt32(139804));
			// The two embedded Int32 flags become booleans by comparison with zero, so any nonzero
			// stored value counts as true.
			ParameterReader.Apply(this, ref NewStateProbe1, StringResources.ReadString(9092), EmbeddedDataReader.ReadInt32(139792) != 0, EmbeddedDataReader.ReadInt32(139796) != 0, null, minimum, maximum);

			Sentinel114.Assign(ref minimum, EmbeddedDataReader.ReadInt32(139816));
			Sentinel114.Assign(ref maximum, EmbeddedDataReader.ReadInt32(139820));
			ParameterReader.Apply(this, ref NewStateProbe2, StringResources.ReadString(4852), EmbeddedDataReader.ReadInt32(139808) != 0, EmbeddedDataReader.ReadInt32(139812) != 0, null, minimum, maximum);

			Sentinel114.Assign(ref minimum, EmbeddedDataReader.ReadInt32(139832));
			Sentinel114.Assign(ref maximum, EmbeddedDataReader.ReadInt32(139836));
			ParameterReader.Apply(this, ref NewStateProbe3, StringResources.ReadString(4855), EmbeddedDataReader.ReadInt32(139824) != 0, EmbeddedDataReader.ReadInt32(139828) != 0, null, minimum, maximum);

			// Adds an embedded base value to the probe value: with a base of k and NewStateProbe1
			// equal to 2, ImageXOrder becomes k + 2.
			ImageXOrder = EmbeddedDataReader.ReadInt32(139840) + NewStateProbe1;			
		}

		private void InterpreteParameterSensingControlType()
		{
			// NewStateProbe3 is tested first, so a match here takes precedence and the
			// NewStateProbe2 branches are skipped entirely.
			if (NewStateProbe3 == EmbeddedDataReader.ReadInt32(139844))
			{
				InstanceHolder0994.SetValue(this, ImageXOrder, EmbeddedDataReader.ReadInt32(139848), EmbeddedDataReader.ReadInt32(139852), null);
				// The two SetValue calls differ only in their last two embedded arguments and
				// bracket this single Double-valued invoke.
				SelfHolder0242.Invoke(this, EmbeddedDataReader.ReadDouble(139856));
				InstanceHolder0994.SetValue(this, ImageXOrder, EmbeddedDataReader.ReadInt32(139864), EmbeddedDataReader.ReadInt32(139868), null);
			}
			else if (NewStateProbe2 == EmbeddedDataReader.ReadInt32(139872))
			{				
				// Inside a NewStateProbe2 branch, NewStateProbe1 picks one of three Invoke
				// arguments by exact equality.
				if (NewStateProbe1 == EmbeddedDataReader.ReadInt32(139876))
				{
					InstanceHolder0792.Invoke(this, EmbeddedDataReader.ReadInt32(139880), null);
				}
				else if (NewStateProbe1 == EmbeddedDataReader.ReadInt32(139884))
				{
					InstanceHolder0792.Invoke(this, EmbeddedDataReader.ReadInt32(139888), null);
				}
				else if (NewStateProbe1 == EmbeddedDataReader.ReadInt32(139892))
				{
					InstanceHolder0792.Invoke(this, EmbeddedDataReader.ReadInt32(139896), null);
				}
				else
				{
					// If NewStateProbe1 matches none of the three values, a status is set against
					// ImageXOrder instead of invoking.
					TokenHolder17.SetStatus(this, ImageXOrder, EmbeddedDataReader.ReadInt32(139900), null);
				}	
			}			
			else if (NewStateProbe2 == EmbeddedDataReader.ReadInt32(139904))
			{
				if (NewStateProbe1 == EmbeddedDataReader.ReadInt32(139908))
				{
					InstanceHolder0792.Invoke(this, EmbeddedDataReader.ReadInt32(139912), null);
				}
				else if (NewStateProbe1 == EmbeddedDataReader.ReadInt32(139916))
				{					
					InstanceHolder0792.Invoke(this, EmbeddedDataReader.ReadInt32(139920), null);
				}
				else if (NewStateProbe1 == EmbeddedDataReader.ReadInt32(139924))
				{					
					InstanceHolder0792.Invoke(this, EmbeddedDataReader.ReadInt32(139928), null);
				}
				else
				{
					// When NewStateProbe2 matches neither tested value, and NewStateProbe3 did not
					// match either, the method returns without any call.
					TokenHolder17.SetStatus(this, ImageXOrder, EmbeddedDataReader.ReadInt32(139932), null);
				}
			}
		}
		#endregion
	}	
}
