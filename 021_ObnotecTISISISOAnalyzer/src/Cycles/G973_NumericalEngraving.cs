/*
 * Interprets a G973 numerical-engraving macro. CreateInstance gets an object and binds it to the
 * parsed code element, then InterpreteFunction runs a fixed chain of steps on that instance. The
 * middle branch depends on EngravingType, and in the text branch also on SensOfNumber, each
 * compared against values read from embedded data.
 */
using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Macros;


namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
	public partial class G973_NumericalEngraving : MacroFunctionBase
	{
		double NumberValue;
		double DepthValue;
		double Distance;
		double engravingDepth;
		double InitialValue;
		double DefaultStart;
		double FeedForPenetration;
		double CenterX;
		double NumberHeight;
		double totalNumberWidth;
		double DefaultNumberValue;
		int DefaultSensValue;
		int MachiningMode;
		int EngravingType;
		int Count;
		string BlockText;
		double CurrentDepth;
		int engravingType;
		double numberHeight;
		/// <summary>
		/// These defaults are read from embedded data once per instance, when the field
		/// initializers run.
		/// </summary>
		double unitScale = EmbeddedDataReader.ReadDouble(252952);
		double DefaultStartPointYValue = EmbeddedDataReader.ReadDouble(252960);
		double DefaultStartPointZValue = EmbeddedDataReader.ReadDouble(252968);
		double Coefficient = EmbeddedDataReader.ReadDouble(252976);
		double CurveFactor = EmbeddedDataReader.ReadDouble(252984);
		double numberScale = EmbeddedDataReader.ReadDouble(252992);
		int SensOfNumber = EmbeddedDataReader.ReadInt32(253000);
		/// <summary>
		/// Constructor de la classe G973
		/// </summary>
		public G973_NumericalEngraving()
             : base(){
		}
		
		public override IInterpretableFunction CreateInstance (CodeElement _FunctionCodeElement){
			// The instance is bound to the given code element before it is returned.
			G973_NumericalEngraving function = InstanceHolder385.Run();
			WarehouseBins.Initialize(function, _FunctionCodeElement);
			return function;
		}
		/// <summary>
		/// Is called for each macro to interpret
		/// </summary>
		protected override void InterpreteFunction()
        {
		
             ExecuteEngraving();
             TokenHolder50.Run(this);

             Engrave();
			
			// A type of zero takes the cycle path. Two other embedded values select the text path.
			// Any other type skips both and goes straight to the closing calls.
			if (EngravingType == 0)
			{
				SetupEngravingCycle();
				ProcessNumberBlocks();
				BeginEngraving();
			}
			else if (EngravingType == EmbeddedDataReader.ReadInt32(238476) || EngravingType == EmbeddedDataReader.ReadInt32(238480))
			{
				MoveToStart();
				// If SensOfNumber matches neither value, no text step runs, but EndEngraving still
				// does.
				if (SensOfNumber == EmbeddedDataReader.ReadInt32(238484))
				{
					EngraveText();
				}
				else if (SensOfNumber == EmbeddedDataReader.ReadInt32(238488))
				{
					EngraveTextAlternate();
				}
				EndEngraving();
			}
      
             // These closing calls run whichever branch was taken.
             SingletonHolder0985.Run(this, MachiningMode);
			 InstanceHolder374.Run(this);
          
		}
		
	}
}
