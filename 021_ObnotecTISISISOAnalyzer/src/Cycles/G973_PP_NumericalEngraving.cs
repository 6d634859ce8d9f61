using System.Diagnostics.CodeAnalysis;

using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Macros;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
	/// <summary>
	/// Traduce los códigos G973.PP "NumericalEngraving" (MacroFunction)
	/// </summary>
	#if DEBUG
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", 
		Justification = "Interpolation functionality needs a lot of interaction")]
    #endif
	public partial class G973_PP_NumericalEngraving : MacroFunctionBase
	{
		#region Variables

		private double NumberValue;
		private double FeedValue;
		private double DepthValue;
		private double Depth;
		private double numberHeight;
		private double FeedForPenetrationValue;
		private double PenetrationFeed;
		private double StartPointYValue;
		private double feedForPenetration;
		private double BaseHeight;
		private double CharacterSpacing;
		private int SensOfNumber;
		private int EngravingTypeCode;
		private int PrimaryMode;
		private int MachiningModeValue;
		private string LabelText;
		private double ExtraDistance;
		private int engravingType;
		private double numberHeight2;
		private double unitScale = ServiceLocator.EmbeddedDataReader.ReadDouble(160980);
		private double ReferenceY = ServiceLocator.EmbeddedDataReader.ReadDouble(160988);
		private double ReferenceZ = ServiceLocator.EmbeddedDataReader.ReadDouble(160996);
		private double ReferenceFeed = ServiceLocator.EmbeddedDataReader.ReadDouble(161004);
		private double ReferenceSpeed = ServiceLocator.EmbeddedDataReader.ReadDouble(161012);
		private double DepthFactor = ServiceLocator.EmbeddedDataReader.ReadDouble(161020);
		private int SubMode = ServiceLocator.EmbeddedDataReader.ReadInt32(161028);
		private double feedRate = ServiceLocator.EmbeddedDataReader.ReadDouble(161032);
		#endregion //Variables

		#region IProcessorFunctionality Interface implementation

		/// <summary>
		/// Creates a new instance of the function
		/// </summary>
		/// <param name="_FunctionCodeElement">CodeElement to interpret</param>
		/// <returns>MacroFunction instance</returns>
		public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
		{
			G973_PP_NumericalEngraving lobjG973_PP = new G973_PP_NumericalEngraving();
			lobjG973_PP.CreateFromCodeElement(_FunctionCodeElement);

			return lobjG973_PP;
		}

		/// <summary>
		/// Interpretes the Function
		/// call the methods to perform an interpretation of the macro function
		/// </summary>
		protected override void InterpreteFunction()
		{
			LoadEngravingParameters();

			StartFunction();

			BuildEngravingCommands4();

			if (PrimaryMode == 0)
			{
				EmitNumberLayout();
				ProcessCharacters();
				RunNumericalEngraving();
			}
			else if (PrimaryMode == ServiceLocator.EmbeddedDataReader.ReadInt32(146576) || PrimaryMode == ServiceLocator.EmbeddedDataReader.ReadInt32(146580))
			{
				EmitDepthPass();
				if (SubMode == ServiceLocator.EmbeddedDataReader.ReadInt32(146584))
				{
					EngravePatternForward();
				}
				else if (SubMode == ServiceLocator.EmbeddedDataReader.ReadInt32(146588))
				{
					EngravePatternReverse();
				}
				GenerateFirstBlock();
			}

			EndFunction(EngravingTypeCode);

			InterpreterBase.PathPlan_SetPostProcessorDataAvailable(this);
		}
		#endregion //IProcessorFunctionality Interface implementation
	}
}
