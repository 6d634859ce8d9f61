/*
 * Defines the G944 post-processor macro as a base class whose interpretation produces nothing,
 * plus a subclass that carries all the spindle-switching behaviour. The subclass reads one
 * required integer parameter, then looks up a value from the context through QueueHolder.Evaluate
 * and a second value through SelfInstanceHolder018. When the parameter matches one of two embedded
 * constants and the context value differs from that branch's constant, it issues a fixed sequence
 * of four calls. Whatever the branch, it then stores the parameter in the context and calls
 * StaticHolder056.SetSpindle with the second value.
 */
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Macros;
using Singletons;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
	#region Positioning Function

	/// <summary>
	/// The base registration produces no output on its own; its behaviour comes from subclasses
	/// that override both CreateInstance and InterpreteFunction.
	/// </summary>
	[Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionAttribute(HelpIdent = "G944", PostProcessor = true, Name = "ISOAnalyzerG944_BASE_SwitchingSpindleTool")]
	public class G944_PP_BASE_SwitchingSpindleTool : MacroFunctionBase
	{
		#region Constructors
		public G944_PP_BASE_SwitchingSpindleTool()
		{
		}
		#endregion Constructors

		#region Methods
		public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
		{
			G944_PP_BASE_SwitchingSpindleTool _newFunction = new G944_PP_BASE_SwitchingSpindleTool();
			_newFunction.ReadFunctionTokens(_FunctionCodeElement);
			return _newFunction;
		}
		/// <summary>
		/// Empty on purpose in the shown code, so an instance of the base type interprets to
		/// nothing.
		/// </summary>
		protected override void InterpreteFunction()
		{
		}
		#endregion Methods
	}

	#region EvoDECO2032

	/// <summary>
	/// Carries the same HelpIdent and Name as the base class, and adds the required integer
	/// parameter A.
	/// </summary>
	[Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionAttribute(HelpIdent = "G944", PostProcessor = true, Name = "ISOAnalyzerG944_BASE_SwitchingSpindleTool")]
	[Obnotec.ISIS.ISOAnalyzer.Data.Functions.MacroParameters(LineOrder = 1, KeyName = "A", ParameterName = "SpindleType", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G944_A_PTO.png", ParameterType = typeof(int), Description = "ISOAnalyzerSwitchingSpindleToolSpindleTypeDescription", UnitType = EnumUnitType.None, IsOptional = false, Name = "ISOAnalyzerSwitchingSpindleToolSpindleTypeName")]
	public class G944_PP_EvoDECO2032_SwitchingSpindleTool : G944_PP_BASE_SwitchingSpindleTool
	{
		#region VariablesAndProperties
		private int m_SpindleType;
		#endregion VariablesAndProperties

		#region Constructors
		public G944_PP_EvoDECO2032_SwitchingSpindleTool()
		{
		}

		#endregion Constructors

		#region Methods
		/// <summary>
		/// This override is needed because the inherited CreateInstance builds a base instance, and
		/// that instance's InterpreteFunction does nothing.
		/// </summary>
		public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
		{
			G944_PP_EvoDECO2032_SwitchingSpindleTool _newFunction = new G944_PP_EvoDECO2032_SwitchingSpindleTool();
			_newFunction.ReadFunctionTokens(_FunctionCodeElement);
			return _newFunction;
		}

		protected override void InterpreteFunction()
		{
			// The parameter must be read first, because ChangeSpindleType branches on
			// m_SpindleType.
			ReadSpindleTypeParameter();
			ChangeSpindleType();
		}

		private void ReadSpindleTypeParameter()
		{
			double? _firstBound = null;
			Sentinel114.Assign(ref _firstBound, EmbeddedDataReader.ReadInt32(138956));
			double? _secondBound = null;
			Sentinel114.Assign(ref _secondBound, EmbeddedDataReader.ReadInt32(138960));
			ParameterReader.Apply(this, ref m_SpindleType, StringResources.ReadString(4852), EmbeddedDataReader.ReadInt32(138948) != 0, EmbeddedDataReader.ReadInt32(138952) != 0, null, _firstBound, _secondBound);
		}

		private void ChangeSpindleType()
		{
			// The evaluated context value is cast to int, so any fractional part is truncated
			// before the comparisons below.
			int _FromHead = (int)QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(138964), EmbeddedDataReader.ReadDouble(138968), EmbeddedDataReader.ReadInt32(138976) != 0, EmbeddedDataReader.ReadInt32(138980) != 0);
			// Read before any switching calls run, and used only in the final SetSpindle call.
			double _InfoValue = SelfInstanceHolder018.Read(this, StringResources.ReadString(9053));

			// If m_SpindleType matches neither branch constant, no switching calls are made, but
			// the store and SetSpindle at the end still run.
			if (m_SpindleType == EmbeddedDataReader.ReadInt32(138984))
			{
				// The switching sequence is skipped when the context value already equals this
				// branch's constant.
				if (_FromHead != EmbeddedDataReader.ReadInt32(138988))
				{
					SingletonHolder0985.Set(this, EmbeddedDataReader.ReadInt32(138992));
					SelfHolder0242.Apply(this, EmbeddedDataReader.ReadDouble(138996));
					InstanceHolder0994.SetValue(this, EmbeddedDataReader.ReadInt32(139004), EmbeddedDataReader.ReadInt32(139008), EmbeddedDataReader.ReadInt32(139012), null);
					SelfHolder0242.Apply(this, EmbeddedDataReader.ReadDouble(139016));
				}
			}
			else if (m_SpindleType == EmbeddedDataReader.ReadInt32(139024))
			{
				if (_FromHead != EmbeddedDataReader.ReadInt32(139028))
				{
					SingletonHolder0985.Set(this, EmbeddedDataReader.ReadInt32(139032));
					SelfHolder0242.Apply(this, EmbeddedDataReader.ReadDouble(139036));
					InstanceHolder0994.SetValue(this, EmbeddedDataReader.ReadInt32(139044), EmbeddedDataReader.ReadInt32(139048), EmbeddedDataReader.ReadInt32(139052), null);
					SelfHolder0242.Apply(this, EmbeddedDataReader.ReadDouble(139056));
				}
			}

			// Runs on every path, so the context always holds the latest requested type, even when
			// no switching was needed.
			InstanceHolder843.StoreValue(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(139064), m_SpindleType);
			StaticHolder056.SetSpindle(this, EmbeddedDataReader.ReadInt32(139068), _InfoValue);
		}
		#endregion Methods
	}

	#endregion EvoDECO2032
	#endregion Positioning Function
}
