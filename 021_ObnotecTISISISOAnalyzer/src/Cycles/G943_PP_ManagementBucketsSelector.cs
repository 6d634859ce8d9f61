/*
 * Handles the G943 post-processor macro, which takes two required integer parameters and sends
 * them on as one value-setting call. CreateInstance builds a new object for each parsed code
 * element and reads that element's tokens into it. InterpreteFunction then calls
 * TokenHolder50.Run, reads both parameters into the instance fields, and passes them to
 * InstanceHolder0994.SetValue together with a constant read from embedded data. It finishes with
 * InstanceHolder374.Run. The parameters must be read before SetValue is called, because SetValue
 * reads the fields directly.
 */
using System;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Macros;
using Singletons;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
	#region EnumType

	#endregion EnumType

	#region Cycle Macros

	/// <summary>
	/// Both parameters, A and B, are declared as required Int32 values, which matches the int
	/// fields that receive them.
	/// </summary>
	[Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionAttribute(HelpIdent = "G943", PostProcessor = true, Name = "ISOAnalyzerG943_ManagementBucketsSelector")]
	[Obnotec.ISIS.ISOAnalyzer.Data.Functions.MacroParameters(LineOrder = 1, KeyName = "A", ParameterName = "BucketNumber", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G943_A_ALL.png", ParameterType = typeof(Int32), Description = "ISOAnalyzerBucketNumberName", UnitType = EnumUnitType.None, IsOptional = false, Name = "ISOAnalyzerBucketNumberName")]
	[Obnotec.ISIS.ISOAnalyzer.Data.Functions.MacroParameters(LineOrder = 2, KeyName = "B", ParameterName = "NumberOfParts", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G943_B_ALL.png", ParameterType = typeof(Int32), Description = "ISOAnalyzerNumberOfPartsName", UnitType = EnumUnitType.None, IsOptional = false, Name = "ISOAnalyzerNumberOfPartsName")]
	public class G943_PP_ManagementBucketsSelector : MacroFunctionBase
	{
		#region VariablesAndProperties
		/// <summary>
		/// Filled by the first ParameterReader.Apply call in ReadBucketNumberParameter; it stays 0
		/// until InterpreteFunction runs.
		/// </summary>
		private int m_NumberOfBucket;
		private int m_NumberOfParts;
		#endregion VariablesAndProperties

		#region Constructors
		public G943_PP_ManagementBucketsSelector()
		{
		}
		#endregion Constructors

		#region Methods

		/// <summary>
		/// Each code element gets its own object, so the parameter fields of one macro occurrence
		/// never carry over to another.
		/// </summary>
		public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
		{
			G943_PP_ManagementBucketsSelector _newFunction = new G943_PP_ManagementBucketsSelector();
			_newFunction.ReadFunctionTokens(_FunctionCodeElement);
			return _newFunction;
		}

		protected override void InterpreteFunction()
		{
			TokenHolder50.Run(this);
			ReadBucketNumberParameter();

			// The two fields passed here are only valid after ReadBucketNumberParameter has run on
			// the line above.
			InstanceHolder0994.SetValue(this, EmbeddedDataReader.ReadInt32(138908), m_NumberOfBucket, m_NumberOfParts, null);

			InstanceHolder374.Run(this);
		}

		#region ReadParameters

		/// <summary>
		/// Each parameter read builds two nullable bounds, starting from null and set through
		/// Sentinel114.Assign. It then hands the field by ref to ParameterReader.Apply along with a
		/// resource string, two flags (an embedded int is true when nonzero) and the bounds.
		/// </summary>
		private void ReadBucketNumberParameter()
		{
			double? _firstBound = null;
			Sentinel114.Assign(ref _firstBound, EmbeddedDataReader.ReadInt32(138920));
			double? _secondBound = null;
			Sentinel114.Assign(ref _secondBound, EmbeddedDataReader.ReadInt32(138924));
			ParameterReader.Apply(this, ref m_NumberOfBucket, StringResources.ReadString(4852), EmbeddedDataReader.ReadInt32(138912) != 0, EmbeddedDataReader.ReadInt32(138916) != 0, null, _firstBound, _secondBound);

			// Both bound locals are reused here with their roles swapped. _secondBound now gets
			// the first embedded value, and the Apply call below passes _secondBound before
			// _firstBound, so the value assigned first still lands in the first bound position.
			Sentinel114.Assign(ref _secondBound, EmbeddedDataReader.ReadDouble(138936));
			Sentinel114.Assign(ref _firstBound, EmbeddedDataReader.ReadInt32(138944));
			ParameterReader.Apply(this, ref m_NumberOfParts, StringResources.ReadString(4855), EmbeddedDataReader.ReadInt32(138928) != 0, EmbeddedDataReader.ReadInt32(138932) != 0, null, _secondBound, _firstBound);
		}
		#endregion ReadParameters
		#endregion Methods

		#region Recognisers

		#endregion Recognisers
	}

	#endregion Cycle Macros
}
