/*
 * Defines the shared state of arc-following moves: a radius and a three-axis centre, each held as
 * a length-typed function parameter, plus a rapid-move flag. The constructor builds every
 * parameter with a localized display name and sets the flag from embedded data, and resuming
 * interpretation delegates to tool processing.
 */
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Circular
{
	/// <summary>
	/// This is the abstract implementation for a Move that can follow an arc path
	/// </summary>
	public abstract partial class CircularMoveFunction : MoveFunction
	{
		private const double	PositionTolerance = 0.0001;

		/// <summary>
		/// The attribute's Name matches the string key used in the constructor, so the parameter
		/// metadata and the displayed label refer to the same resource.
		/// </summary>
		[FunctionParameter(Name = "ISOAnalyzerCircularMoveFunctionRadiusName", UnitType = EnumUnitType.Length)]
		public FunctionParameter<double>	Radius
		{
			get;
			set;
		}

		[FunctionParameter(Name = "ISOAnalyzerCircularMoveFunctionXCenterCircleCoordinateName", UnitType = EnumUnitType.Length)]
		public FunctionParameter<double>	XCenterCircleCoordinate
		{
			get;
			set;
		}

		[FunctionParameter(Name = "ISOAnalyzerCircularMoveFunctionYCenterCircleCoordinateName", UnitType = EnumUnitType.Length)]
		public FunctionParameter<double>	YCenterCircleCoordinate
		{
			get;
			set;
		}

		[FunctionParameter(Name = "ISOAnalyzerCircularMoveFunctionZCenterCircleCoordinateName", UnitType = EnumUnitType.Length)]
		public FunctionParameter<double>	ZCenterCircleCoordinate
		{
			get;
			set;
		}

		public bool									RapidMove
		{
			get;
			set;
		}

		public CircularMoveFunction()
			: base()
		{
			this.Radius = new FunctionParameter<double>(IsoAnalyzerStrings.GetString(IsoAnalyzerStrings.ISOAnalyzerCircularMoveFunctionRadiusName));
			this.XCenterCircleCoordinate = new FunctionParameter<double>(IsoAnalyzerStrings.GetString(IsoAnalyzerStrings.ISOAnalyzerCircularMoveFunctionXCenterCircleCoordinateName));
			this.YCenterCircleCoordinate = new FunctionParameter<double>(IsoAnalyzerStrings.GetString(IsoAnalyzerStrings.ISOAnalyzerCircularMoveFunctionYCenterCircleCoordinateName));
			this.ZCenterCircleCoordinate = new FunctionParameter<double>(IsoAnalyzerStrings.GetString(IsoAnalyzerStrings.ISOAnalyzerCircularMoveFunctionZCenterCircleCoordinateName));
			// Any nonzero Int32 read from the embedded data reader enables rapid moves; zero
			// leaves them off.
			this.RapidMove = Singletons.EmbeddedDataReader.ReadInt32(119716) != 0;
		}

		public override bool										ResumeInterpretation(	InterpretationDataChannel		_InterpretationData)
		{
			// Interpretation resumes successfully only when ProcessTool yields a non-null result;
			// a null result reports false to the caller.
			return this.ProcessTool(_InterpretationData) != null;
		}
	}
}
