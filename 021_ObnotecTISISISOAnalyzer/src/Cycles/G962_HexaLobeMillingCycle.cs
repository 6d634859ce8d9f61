/*
 * Interprets one call of the G962 macro: it loads the lettered parameters into fields, works out
 * the outer and inner diameters and radii of a lobed profile, and emits spindle, linear, circular
 * and arc move commands through the InterpreterRuntime writers. InterpreteFunction runs everything
 * in a fixed order: parameter loading, geometry in calculate, depth passes in textreatment, the
 * nextcalculate and calculate1 moves, the lobe-by-lobe descending path in endcalc, the same two
 * methods again, and a final move back to the starting Z. All methods share the instance fields.
 * currentZ, startZ and currentAngle carry state between successive calls of actualrv and
 * nextangle.
 */
namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Text;
	using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
	using Obnotec.TISIS.ISOAnalyzer.Functions;
	using Obnotec.ISIS.ISOAnalyzer.Data;
	using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
	using Obnotec.TISIS.ISOAnalyzer.Macros;
	using Constants = Obnotec.TISIS.ISOAnalyzer.Cycles.InterpreterRuntime.NumericConstants;
	using Strings = Obnotec.TISIS.ISOAnalyzer.Cycles.InterpreterRuntime.StringTable;

	// The MacroParameters attributes below declare letters A to Z with their value types and
	// whether they may be omitted; F, I, J, K, M and Z carry no IsOptional flag.
	// DefineOptionalParameters loads the letters in its own order, with F last, which differs from
	// LineOrder.
	[Function(HelpIdent = "G962", Name = "ISOAnalyzerHexaLobeMillingFunctionName")]

	// Parameters order and mandatoryness.
	[MacroParameters(LineOrder = 1, KeyName = "A", ParameterName = "Number",
		Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G962_A_ALL.png",
		Description = "ISOAnalyzerHexaLobeMillingFunctionHexaLobeNumberDescription",
		Name = "ISOAnalyzerHexaLobeMillingFunctionHexaLobeNumberName",
		IsOptional = true, ParameterType = typeof(int))]
	[MacroParameters(LineOrder = 2, KeyName = "B", ParameterName = "MachiningMode",
		Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G962_B_ALL.png",
		Description = "ISOAnalyzerHexaLobeMillingFunctionMachiningModeDescription",
		Name = "ISOAnalyzerHexaLobeMillingFunctionMachiningModeName",
		IsOptional = true, ParameterType = typeof(int))]
	[MacroParameters(LineOrder = 3, KeyName = "C", ParameterName = "Orientation",
		Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G962_C_ALL.png",
		Description = "ISOAnalyzerHexaLobeMillingFunctionOrientationDescription",
		Name = "ISOAnalyzerHexaLobeMillingFunctionOrientationName",
		IsOptional = true, ParameterType = typeof(double), UnitType = EnumUnitType.Angle, DefaultText = "0")]
	[MacroParameters(LineOrder = 4, KeyName = "D", ParameterName = "SpiralDiveDepth",
		Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G962_D_ALL.png",
		Description = "ISOAnalyzerHexaLobeMillingFunctionSpiralDiveDepthDescription",
		Name = "ISOAnalyzerHexaLobeMillingFunctionSpiralDiveDepthName",
		IsOptional = true, ParameterType = typeof(double), UnitType = EnumUnitType.Length, DefaultText = "0.5")]
	[MacroParameters(LineOrder = 5, KeyName = "E", ParameterName = "IdleCuttingNumber",
		Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G962_E_ALL.png",
		Description = "ISOAnalyzerHexaLobeMillingFunctionIdleCutNumberDescription",
		Name = "ISOAnalyzerHexaLobeMillingFunctionIdleCutNumberName",
		IsOptional = true, ParameterType = typeof(int), DefaultText = "1")]
	[MacroParameters(LineOrder = 6, KeyName = "F", ParameterName = "MillingFeed",
		Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G962_F_ALL.png",
		Description = "ISOAnalyzerMillingFeedDescription",
		Name = "ISOAnalyzerMillingFeedName",
		ParameterType = typeof(double))]
	[MacroParameters(LineOrder = 7, KeyName = "H", ParameterName = "LobeNumber",
		Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G962_H_ALL.png",
		Description = "ISOAnalyzerHexaLobeMillingFunctionLobeNumberDescription",
		Name = "ISOAnalyzerHexaLobeMillingFunctionLobeNumberName",
		IsOptional = true, ParameterType = typeof(int), DefaultText = "6")]
	[MacroParameters(LineOrder = 8, KeyName = "I", ParameterName = "CircumscribedDiameter",
		Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G962_I_ALL.png",
		Description = "ISOAnalyzerHexaLobeMillingFunctionCircumscribedDiameterDescription",
		Name = "ISOAnalyzerHexaLobeMillingFunctionCircumscribedDiameterName",
		ParameterType = typeof(double), UnitType = EnumUnitType.Length)]
	[MacroParameters(LineOrder = 9, KeyName = "J", ParameterName = "InscribedDiameter",
		Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G962_J_ALL.png",
		Description = "ISOAnalyzerHexaLobeMillingFunctionInscribedDiameterDescription",
		Name = "ISOAnalyzerHexaLobeMillingFunctionInscribedDiameterName",
		ParameterType = typeof(double), UnitType = EnumUnitType.Length)]
	[MacroParameters(LineOrder = 10, KeyName = "K", ParameterName = "ExternalRadius",
		Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G962_K_ALL.png",
		Description = "ISOAnalyzerHexaLobeMillingFunctionExternalRadiusDescription",
		Name = "ISOAnalyzerHexaLobeMillingFunctionExternalRadiusName",
		ParameterType = typeof(double), UnitType = EnumUnitType.Length)]
	[MacroParameters(LineOrder = 11, KeyName = "M", ParameterName = "InternalRadius",
		Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G962_M_ALL.png",
		Description = "ISOAnalyzerHexaLobeMillingFunctionInternalRadiusDescription",
		Name = "ISOAnalyzerHexaLobeMillingFunctionInternalRadiusName",
		ParameterType = typeof(double), UnitType = EnumUnitType.Length)]
	[MacroParameters(LineOrder = 12, KeyName = "Z", ParameterName = "Depth",
		Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G962_Z_ALL.png",
		Description = "ISOAnalyzerHexaLobeMillingFunctionDepthDescription",
		Name = "ISOAnalyzerHexaLobeMillingFunctionDepthName",
		ParameterType = typeof(double), UnitType = EnumUnitType.Length)]

	// End of parameters
	public class G962_HexaLobeMillingCycle : MacroFunctionBase
	{
		// Parameter values, one field per letter, filled by DefineOptionalParameters through ref
		// arguments. The integer letters A, B, E and H go through ParameterLoader.Apply and the
		// real-valued ones through MacroBlockWriter.Invoke.
		private int hexaLobeNumber;

		private int machiningMode;

		private double orientation;

		private double spiralDiveDepth;

		private int idleCuttingNumber;

		private double millingFeed;

		private int lobeNumber;

		private double circumscribedDiameter;

		private double inscribedDiameter;

		private double externalRadius;

		private double internalRadius;

		private double depth;

		private double outerDiameter;
		private double innerDiameter;
		private double outerRadius;
		private double innerRadius;

		// One table row as read by tablevalues: four diameters and four radii, which are then
		// combined into tableDiameter and tableRadius.
		private double tableDiameter1;
		private double tableDiameter2;
		private double tableDiameter3;
		private double tableDiameter4;
		private double tableRadius1;
		private double tableRadius2;
		private double tableRadius3;
		private double tableRadius4;

		// Depth bookkeeping: calcpasses fills totalDepth, passRatio and passCount, textreatment
		// derives stepDepth, stepCount and depthOffset, and actualrv lowers currentZ starting from
		// startZ.
		private double totalDepth;
		private double passRatio;
		private int passCount;
		private double stepDepth;
		private int stepCount;
		private double depthOffset;
		private double startZ;
		private double currentZ;
		// Set once in DefineOptionalParameters by comparing millingFeed with a threshold, then
		// passed to FeedModeSetter before the feed moves in calculate1 and endcalc.
		private int feedMode;
		// Z position read at the start of textreatment, before its depth move; the last move in
		// InterpreteFunction writes it back.
		private double initialZ;
		// Copy of millingFeed that endcalc uses for the outer arcs, while inner arcs and entries
		// use millingFeed directly.
		private double cuttingFeed;
		// Seeded from orientation, possibly reset by nextcalculate, and then advanced by nextangle
		// on each endcalc loop.
		private double currentAngle;
		// Evaluated once at the start of InterpreteFunction and truncated to int; nextcalculate
		// passes it to ParameterSetter and SpindleCommandWriter.
		private int spindleSetting;
		// Sum of the four table diameters (or radii) divided by a table constant. Only the table
		// path of calculate reads these values.
		private double tableDiameter;
		private double tableRadius;

		/// <inheritdoc />
		public override IInterpretableFunction CreateInstance(Obnotec.ISIS.ISOAnalyzer.Data.Tokens.CodeElement _FunctionCodeElement)
		{
			// A new instance per code element keeps every field of this call separate from other
			// calls of the same macro.
			G962_HexaLobeMillingCycle instance = new G962_HexaLobeMillingCycle();
			InterpreterRuntime.FunctionBinder.Initialize(instance, _FunctionCodeElement);

			return instance;
		}

		/// <inheritdoc />
		protected override void InterpreteFunction()
		{
			// Evaluated before FunctionStarter.Run, so the value is fixed before any command of
			// this cycle is written.
			this.spindleSetting = (int)InterpreterRuntime.NumberParser.Evaluate(
				InterpreterRuntime.AxisIndexProvider.GetContext(this),
				Constants.ReadInt32(270876),
				Constants.ReadDouble(270880),
				Constants.ReadInt32(270888) != 0,
				Constants.ReadInt32(270892) != 0);
			InterpreterRuntime.FunctionStarter.Run(this);

			// Must come before currentAngle is seeded, because orientation is only loaded here.
			DefineOptionalParameters();
			this.currentAngle = this.orientation;

			// If no axis is found for the selected spindle in the table-given direction, a warning
			// is reported and the method returns. No moves are written and FunctionFinisher is not
			// called, though FunctionStarter has already run.
			if (InterpreterRuntime.AxisFinder.Find(
					InterpreterRuntime.AxisIndexProvider.GetContext(this),
					InterpreterRuntime.SpindleSelector.SelectSpindle(InterpreterRuntime.AxisIndexProvider.GetContext(this)),
					(EnumAxisDirection)Constants.ReadInt32(270896)) == null)
			{
				InterpreterRuntime.WarningReporter.Report(this, Strings.ReadString(13324), null);
				return;
			}

			// calculate fills the diameters and radii that endcalc and calculate1 use, and
			// textreatment sets the depth fields and the startZ that actualrv compares against, so
			// these two must run first. Each nextcalculate and calculate1 call takes a flag read
			// from the constant table, so which branch each call takes depends on those entries.
			this.calculate();
			this.textreatment();
			this.nextcalculate(Constants.ReadInt32(270900) != 0);
			this.calculate1(Constants.ReadInt32(270904) != 0);
			this.endcalc();
			this.calculate1(Constants.ReadInt32(270908) != 0);
			this.nextcalculate(Constants.ReadInt32(270912) != 0);

			// Returns to the Z position that textreatment captured before its own depth move. It
			// goes in the third slot, with every other coordinate left null.
			double? zValue = null;
			InterpreterRuntime.NullableAssigner.Assign(ref zValue, this.initialZ);
			InterpreterRuntime.MoveCommandWriter.Write(this, null, null, zValue, null, null, null, null, null, null, null, null, null, null, null);
			InterpreterRuntime.FunctionFinisher.Run(this);
		}

		/// <summary>
		/// Define Optional Parameters
		/// </summary>
		private void DefineOptionalParameters()
		{
			// Scratch nullables reused across letters. A value assigned for one letter stays in
			// place until reassigned, so at A value3 is still null and every later reuse reassigns
			// it first.
			double? value1 = null;
			double? value2 = null;
			double? value3 = null;

			// Number - A
			InterpreterRuntime.NullableAssigner.Assign(ref value1, Constants.ReadInt32(270924));
			// value2 and value1 are filled in this order but passed as value1 then value2. Each
			// Apply and Invoke call receives the field by ref and fills it from the parsed letter
			// or from these fallbacks.
			InterpreterRuntime.NullableAssigner.Assign(ref value2, Constants.ReadInt32(270928));
			InterpreterRuntime.ParameterLoader.Apply(this, ref this.hexaLobeNumber, Strings.ReadString(4852),
				new bool?(Constants.ReadInt32(270916) != 0), new bool?(Constants.ReadInt32(270920) != 0),
				value3, value1, value2);

			// Machining mode - B
			InterpreterRuntime.ParameterLoader.Apply(this, ref this.machiningMode, Strings.ReadString(4855),
				new bool?(Constants.ReadInt32(270932) != 0), new bool?(Constants.ReadInt32(270936) != 0),
				new double?(Constants.ReadInt32(270940)), new double?(Constants.ReadInt32(270944)), new double?(Constants.ReadInt32(270948)));

			// Orientation - C
			InterpreterRuntime.NullableAssigner.Assign(ref value2, Constants.ReadDouble(270960));
			// For C the order of value2 and value1 is swapped again relative to A: value2 is
			// passed in the first nullable slot.
			InterpreterRuntime.NullableAssigner.Assign(ref value1, Constants.ReadDouble(270968));
			// value3 is filled from an Int32 entry and carries over to D, where it is overwritten
			// before use.
			InterpreterRuntime.NullableAssigner.Assign(ref value3, Constants.ReadInt32(270976));
			InterpreterRuntime.MacroBlockWriter.Invoke(this, ref this.orientation, Strings.ReadString(2876),
				new bool?(Constants.ReadInt32(270952) != 0), new bool?(Constants.ReadInt32(270956) != 0),
				new bool?(Constants.ReadInt32(270980) != 0), new bool?(Constants.ReadInt32(270984) != 0),
				value2, value1, value3);

			// Spiral dive depth - D
			InterpreterRuntime.NullableAssigner.Assign(ref value3, Constants.ReadDouble(270996));
			// D's first nullable is value3, freshly set above, while the other two are built
			// inline from the table.
			InterpreterRuntime.MacroBlockWriter.Invoke(this, ref this.spiralDiveDepth, Strings.ReadString(9000),
				new bool?(Constants.ReadInt32(270988) != 0), new bool?(Constants.ReadInt32(270992) != 0),
				new bool?(Constants.ReadInt32(271004) != 0), new bool?(Constants.ReadInt32(271008) != 0),
				value3, new double?(Constants.ReadDouble(271012)), new double?(Constants.ReadDouble(271020)));

			// Idle cutting number - E
			InterpreterRuntime.ParameterLoader.Apply(this, ref this.idleCuttingNumber, Strings.ReadString(9089),
				new bool?(Constants.ReadInt32(271028) != 0), new bool?(Constants.ReadInt32(271032) != 0),
				new double?(Constants.ReadInt32(271036)), new double?(Constants.ReadDouble(271040)), new double?(Constants.ReadDouble(271048)));

			// Lobe number - H
			InterpreterRuntime.ParameterLoader.Apply(this, ref this.lobeNumber, Strings.ReadString(9074),
				new bool?(Constants.ReadInt32(271056) != 0), new bool?(Constants.ReadInt32(271060) != 0),
				new double?(Constants.ReadInt32(271064)), new double?(Constants.ReadInt32(271068)), new double?(Constants.ReadDouble(271072)));

			// Circumscribed diameter - I
			InterpreterRuntime.MacroBlockWriter.Invoke(this, ref this.circumscribedDiameter, Strings.ReadString(9077),
				new bool?(Constants.ReadInt32(271080) != 0), new bool?(Constants.ReadInt32(271084) != 0),
				new bool?(Constants.ReadInt32(271088) != 0), new bool?(Constants.ReadInt32(271092) != 0),
				null, new double?(Constants.ReadDouble(271096)), new double?(Constants.ReadDouble(271104)));

			// Inscribed diameter - J
			InterpreterRuntime.MacroBlockWriter.Invoke(this, ref this.inscribedDiameter, Strings.ReadString(9080),
				new bool?(Constants.ReadInt32(271112) != 0), new bool?(Constants.ReadInt32(271116) != 0),
				new bool?(Constants.ReadInt32(271120) != 0), new bool?(Constants.ReadInt32(271124) != 0),
				null, new double?(Constants.ReadDouble(271128)), new double?(Constants.ReadDouble(271136)));

			// External radius - K
			InterpreterRuntime.MacroBlockWriter.Invoke(this, ref this.externalRadius, Strings.ReadString(9083),
				new bool?(Constants.ReadInt32(271144) != 0), new bool?(Constants.ReadInt32(271148) != 0),
				new bool?(Constants.ReadInt32(271152) != 0), new bool?(Constants.ReadInt32(271156) != 0),
				null, new double?(Constants.ReadDouble(271160)), new double?(Constants.ReadDouble(271168)));

			// Internal radius - M
			InterpreterRuntime.MacroBlockWriter.Invoke(this, ref this.internalRadius, Strings.ReadString(7801),
				new bool?(Constants.ReadInt32(271176) != 0), new bool?(Constants.ReadInt32(271180) != 0),
				new bool?(Constants.ReadInt32(271184) != 0), new bool?(Constants.ReadInt32(271188) != 0),
				null, new double?(Constants.ReadDouble(271192)), new double?(Constants.ReadDouble(271200)));

			// Depth - Z
			InterpreterRuntime.MacroBlockWriter.Invoke(this, ref this.depth, Strings.ReadString(3165),
				new bool?(Constants.ReadInt32(271208) != 0), new bool?(Constants.ReadInt32(271212) != 0),
				new bool?(Constants.ReadInt32(271216) != 0), new bool?(Constants.ReadInt32(271220) != 0),
				null, new double?(Constants.ReadDouble(271224)), new double?(Constants.ReadDouble(271232)));

			// Milling feed - F
			InterpreterRuntime.NullableAssigner.Assign(ref value3, Constants.ReadDouble(271248));
			// F's middle slot reuses value3, just reassigned. F is loaded after Z, and the feed
			// logic below depends on it.
			InterpreterRuntime.MacroBlockWriter.Invoke(this, ref this.millingFeed, Strings.ReadString(8338),
				new bool?(Constants.ReadInt32(271240) != 0), new bool?(Constants.ReadInt32(271244) != 0),
				new bool?(Constants.ReadInt32(271256) != 0), new bool?(Constants.ReadInt32(271260) != 0),
				null, value3, new double?(Constants.ReadDouble(271264)));

			// Copied before feedMode is chosen, so both feeds start equal; only endcalc tells them
			// apart by where it uses each.
			this.cuttingFeed = this.millingFeed;
			// Feeds below the table threshold get one feedMode and all others, including an
			// exactly equal feed, get the other.
			if (this.millingFeed < Constants.ReadDouble(271272))
			{
				this.feedMode = Constants.ReadInt32(271280);
			}
			else
			{
				this.feedMode = Constants.ReadInt32(271284);
			}

			// When A is given, a lobe count in H that differs from the table value produces one
			// warning with both A and H. Otherwise one warning is raised for each of I, J, K and M
			// that is also given, each pairing A's value with that letter's value.
			if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, Strings.ReadString(4852)))
			{
				if (this.lobeNumber != Constants.ReadInt32(271288))
				{
					List<object> arguments = InterpreterRuntime.ObjectListFactory.CreateList();
					// The string keys read here are the same entries used when the parameters were
					// loaded, so the presence checks and the loaded fields refer to the same
					// letters.
					InterpreterRuntime.ListAdder.Add(arguments, InterpreterRuntime.TextConcatenator.Format(Strings.ReadString(4852), InterpreterRuntime.ValueBoxer.Box(ref this.hexaLobeNumber), Strings.ReadString(35761), InterpreterRuntime.ValueBoxer.Box(ref this.lobeNumber)));
					InterpreterRuntime.WarningReporter.Report(this, Strings.ReadString(12915), arguments);
				}
				else
				{
					if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, Strings.ReadString(9077)))
					{
						List<object> arguments = InterpreterRuntime.ObjectListFactory.CreateList();
						InterpreterRuntime.ListAdder.Add(arguments, InterpreterRuntime.TextConcatenator.Format(Strings.ReadString(4852), InterpreterRuntime.ValueBoxer.Box(ref this.hexaLobeNumber), Strings.ReadString(42739), InterpreterRuntime.DoubleToText.Convert(ref this.circumscribedDiameter)));
						InterpreterRuntime.WarningReporter.Report(this, Strings.ReadString(12915), arguments);
					}
					if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, Strings.ReadString(9080)))
					{
						List<object> arguments = InterpreterRuntime.ObjectListFactory.CreateList();
						InterpreterRuntime.ListAdder.Add(arguments, InterpreterRuntime.TextConcatenator.Format(Strings.ReadString(4852), InterpreterRuntime.ValueBoxer.Box(ref this.hexaLobeNumber), Strings.ReadString(18491), InterpreterRuntime.DoubleToText.Convert(ref this.inscribedDiameter)));
						InterpreterRuntime.WarningReporter.Report(this, Strings.ReadString(12915), arguments);
					}
					if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, Strings.ReadString(9083)))
					{
						List<object> arguments = InterpreterRuntime.ObjectListFactory.CreateList();
						InterpreterRuntime.ListAdder.Add(arguments, InterpreterRuntime.TextConcatenator.Format(Strings.ReadString(4852), InterpreterRuntime.ValueBoxer.Box(ref this.hexaLobeNumber), Strings.ReadString(18500), InterpreterRuntime.DoubleToText.Convert(ref this.externalRadius)));
						InterpreterRuntime.WarningReporter.Report(this, Strings.ReadString(12915), arguments);
					}
					if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, Strings.ReadString(7801)))
					{
						List<object> arguments = InterpreterRuntime.ObjectListFactory.CreateList();
						InterpreterRuntime.ListAdder.Add(arguments, InterpreterRuntime.TextConcatenator.Format(Strings.ReadString(4852), InterpreterRuntime.ValueBoxer.Box(ref this.hexaLobeNumber), Strings.ReadString(18509), InterpreterRuntime.DoubleToText.Convert(ref this.internalRadius)));
						InterpreterRuntime.WarningReporter.Report(this, Strings.ReadString(12915), arguments);
					}
				}
			}

			if (!InterpreterRuntime.ParameterPresence.IsParameterPresent(this, Strings.ReadString(4852))
				&& !InterpreterRuntime.ParameterPresence.IsParameterPresent(this, Strings.ReadString(9077)))
			{
				List<object> arguments = InterpreterRuntime.ObjectListFactory.CreateList();
				InterpreterRuntime.ListAdder.Add(arguments, Strings.ReadString(18484));
				InterpreterRuntime.WarningReporter.Report(this, Strings.ReadString(13587), arguments);
			}
		}

		private void calculate()
		{
			if (this.hexaLobeNumber > Constants.ReadInt32(271292))
			{
				// Must run before the assignments below, since tableDiameter and tableRadius are
				// only set inside tablevalues.
				this.tablevalues();
				this.outerDiameter = this.tableDiameter;
				this.innerDiameter = this.outerDiameter * Constants.ReadDouble(271296);
				this.outerRadius = this.tableRadius;
				// Called last in this branch because calcinnerradius reads the three values just
				// assigned.
				this.innerRadius = this.calcinnerradius();
				return;
			}

			if (this.circumscribedDiameter > Constants.ReadDouble(271304)
				&& this.inscribedDiameter <= Constants.ReadDouble(271312)
				&& this.externalRadius <= Constants.ReadDouble(271320)
				&& this.internalRadius <= Constants.ReadDouble(271328))
			{
				this.outerDiameter = this.circumscribedDiameter;
				this.innerDiameter = this.circumscribedDiameter * Constants.ReadDouble(271336);
				this.outerRadius = this.circumscribedDiameter * Constants.ReadDouble(271344);
				this.innerRadius = this.calcinnerradius();
				return;
			}

			if (this.circumscribedDiameter > Constants.ReadDouble(271352)
				&& this.inscribedDiameter > Constants.ReadDouble(271360)
				&& this.externalRadius > Constants.ReadDouble(271368)
				&& this.internalRadius > Constants.ReadDouble(271376))
			{
				// Every value comes straight from the parameters; calcinnerradius is not called on
				// this path.
				this.outerDiameter = this.circumscribedDiameter;
				this.innerDiameter = this.inscribedDiameter;
				this.outerRadius = this.externalRadius;
				this.innerRadius = this.internalRadius;
				return;
			}

			List<object> arguments = InterpreterRuntime.ObjectListFactory.CreateList();
			// The array length and each index come from the table. The label and value pairs for
			// I, J, K and M are joined into a single warning argument.
			string[] parts = new string[Constants.ReadInt32(271384)];
			parts[Constants.ReadInt32(271388)] = Strings.ReadString(9077);
			parts[Constants.ReadInt32(271392)] = InterpreterRuntime.DoubleToText.Convert(ref this.circumscribedDiameter);
			parts[Constants.ReadInt32(271396)] = Strings.ReadString(18491);
			parts[Constants.ReadInt32(271400)] = InterpreterRuntime.DoubleToText.Convert(ref this.inscribedDiameter);
			parts[Constants.ReadInt32(271404)] = Strings.ReadString(18500);
			parts[Constants.ReadInt32(271408)] = InterpreterRuntime.DoubleToText.Convert(ref this.externalRadius);
			parts[Constants.ReadInt32(271412)] = Strings.ReadString(18509);
			parts[Constants.ReadInt32(271416)] = InterpreterRuntime.DoubleToText.Convert(ref this.internalRadius);
			InterpreterRuntime.ListAdder.Add(arguments, InterpreterRuntime.StringArrayJoiner.Join(parts));
			InterpreterRuntime.WarningReporter.Report(this, Strings.ReadString(12915), arguments);
		}

		// Maps the lobe number A to a table row. Rows 0 to 2 match firstNumber, firstNumber + 2
		// and firstNumber + 4. Rows 3 to 15 match the thirteen keyed entries in the order listed.
		// For example, A equal to firstNumber + 2 gives row 1, and the row is read at offsets
		// 271560 to 271616.
		private void tablevalues()
		{
			int number = this.hexaLobeNumber;
			int firstNumber = Constants.ReadInt32(271428);
			int[] numberKeys = { 271432, 271436, 271444, 271448, 271452, 271456, 271464, 271468, 271472, 271480, 271484, 271488, 271492 };

			// -1 marks that no row matched.
			int row = -1;
			if (number == firstNumber)
			{
				row = 0;
			}
			else if (number == firstNumber + 2)
			{
				row = 1;
			}
			else if (number == firstNumber + 4)
			{
				row = 2;
			}
			else
			{
				// The first matching key wins, and the loop stops there.
				for (int i = 0; i < numberKeys.Length; i++)
				{
					if (number == Constants.ReadInt32(numberKeys[i]))
					{
						row = i + 3;
						break;
					}
				}
			}

			if (row < 0)
			{
				// A warning is reported. No row values are loaded, and the divisions below still
				// run on whatever the eight fields already hold.
				InterpreterRuntime.WarningReporter.Report(this, Strings.ReadString(12811), null);
			}
			else
			{
				// Each row spans 64 offset units and holds eight doubles 8 units apart: four
				// diameters, then four radii. Row 15 starts at 272456 and ends at 272512, just
				// before the divisor entry at 272520.
				int offset = 271496 + row * 64;
				this.tableDiameter1 = Constants.ReadDouble(offset);
				this.tableDiameter2 = Constants.ReadDouble(offset + 8);
				this.tableDiameter3 = Constants.ReadDouble(offset + 16);
				this.tableDiameter4 = Constants.ReadDouble(offset + 24);
				this.tableRadius1 = Constants.ReadDouble(offset + 32);
				this.tableRadius2 = Constants.ReadDouble(offset + 40);
				this.tableRadius3 = Constants.ReadDouble(offset + 48);
				this.tableRadius4 = Constants.ReadDouble(offset + 56);
			}

			this.tableDiameter = (this.tableDiameter1 + this.tableDiameter2 + this.tableDiameter3 + this.tableDiameter4) / Constants.ReadDouble(272520);
			this.tableRadius = (this.tableRadius1 + this.tableRadius2 + this.tableRadius3 + this.tableRadius4) / Constants.ReadDouble(272528);
		}

		// Solves for the inner radius from outerDiameter, outerRadius, innerDiameter and the sine
		// of an angle that shrinks as lobeNumber grows. It returns the numerator divided by the
		// denominator with no check on either. It relies on the caller having set those three
		// fields first.
		private double calcinnerradius()
		{
			double sine = InterpreterRuntime.SineCalculator.Sine(Constants.ReadDouble(272536) / this.lobeNumber / Constants.ReadDouble(272544));
			double numerator = this.outerDiameter * this.outerDiameter / Constants.ReadDouble(272552)
				- this.outerDiameter * this.outerRadius
				+ this.innerDiameter * this.innerDiameter / Constants.ReadDouble(272560)
				- sine * this.innerDiameter * (this.outerDiameter / Constants.ReadDouble(272568) - this.outerRadius);
			double denominator = Constants.ReadDouble(272576) * (this.outerRadius - this.innerDiameter / Constants.ReadDouble(272584) + sine * (this.outerDiameter / Constants.ReadDouble(272592) - this.outerRadius));
			return numerator / denominator;
		}

		private void textreatment()
		{
			// Captured before the move below changes the position, so the final move in
			// InterpreteFunction can return to it.
			this.initialZ = InterpreterRuntime.AxisPositionReader.Read(this, Strings.ReadString(3165));
			this.calcpasses();

			// Since passRatio = totalDepth / spiralDiveDepth, this equals passCount *
			// spiralDiveDepth - totalDepth, the depth added so the whole passes fit. Example:
			// totalDepth 2.3 and spiralDiveDepth 0.5 give passRatio 4.6; if passCount is 5,
			// extraDepth is 0.2.
			double extraDepth = this.passCount * this.totalDepth / this.passRatio - this.totalDepth;
			// Depth dropped per step, derived from the dive depth per pass and the lobe count. It
			// is then rounded with a table-given integer, which can leave a remainder.
			this.stepDepth = this.spiralDiveDepth / this.lobeNumber / Constants.ReadDouble(272600);
			this.stepDepth = InterpreterRuntime.Rounder.Round(this.stepDepth, Constants.ReadInt32(272608));
			this.stepCount = this.passCount * this.lobeNumber * Constants.ReadInt32(272612);
			// depthOffset absorbs that rounding remainder. stepCount steps of the rounded
			// stepDepth plus depthOffset add up to totalDepth + extraDepth, and actualrv subtracts
			// depthOffset once, on its first step.
			this.depthOffset = this.totalDepth + extraDepth - this.stepCount * this.stepDepth;

			double? value = null;
			InterpreterRuntime.NullableAssigner.Assign(ref value, extraDepth);
			// The extra depth goes in the ninth coordinate slot of the move; all other slots are
			// null.
			InterpreterRuntime.MoveCommandWriter.Write(this, null, null, null, null, null, null, null, null, value, null, null, null, null, null);

			// Read again after the move so that currentZ and startZ start equal. actualrv uses
			// that equality to recognise its first step.
			this.currentZ = InterpreterRuntime.AxisPositionReader.Read(this, Strings.ReadString(3165));
			this.startZ = this.currentZ;
		}

		// totalDepth is the Z parameter plus the current axis position. The pass count is
		// passRatio unchanged when its fractional part equals a table constant, and floor plus a
		// table constant otherwise. A further table-given modulo test may then adjust passCount
		// once more.
		private void calcpasses()
		{
			this.totalDepth = this.depth + InterpreterRuntime.AxisPositionReader.Read(this, Strings.ReadString(3165));
			this.passRatio = this.totalDepth / this.spiralDiveDepth;
			if (this.passRatio - InterpreterRuntime.FloorCalculator.Floor(this.passRatio) != Constants.ReadDouble(272616))
			{
				this.passCount = (int)(InterpreterRuntime.FloorCalculator.Floor(this.passRatio) + Constants.ReadDouble(272624));
			}
			else
			{
				// The cast truncates, which matches the floor only for non-negative ratios.
				this.passCount = (int)this.passRatio;
			}
			if (this.passCount % Constants.ReadInt32(272632) == Constants.ReadInt32(272636))
			{
				this.passCount += Constants.ReadInt32(272640);
			}
		}

		// With the flag set it writes a spindle command from spindleSetting with no value, applies
		// a feed limit, and moves to the orientation in the sixth slot. It then switches mode,
		// starts the mode if machiningMode matches, and resets currentAngle. Without the flag it
		// may stop the mode and only reapplies spindleSetting.
		private void nextcalculate(bool param2)
		{
			if (param2)
			{
				InterpreterRuntime.ParameterSetter.Set(this, this.spindleSetting);
				// value is still null when passed to SpindleCommandWriter and is only filled with
				// the orientation afterwards.
				double? value = null;
				InterpreterRuntime.SpindleCommandWriter.Write(this, this.spindleSetting, value);
				InterpreterRuntime.FeedLimitApplier.Apply(this, new double?(Constants.ReadDouble(272644)));
				InterpreterRuntime.NullableAssigner.Assign(ref value, this.orientation);
				InterpreterRuntime.MoveCommandWriter.Write(this, null, null, null, null, null, value, null, null, null, null, null, null, null, null);
				InterpreterRuntime.ModeSwitcher.Apply(this, Constants.ReadInt32(272652) != 0, Constants.ReadInt32(272656) != 0);
				if (this.machiningMode == Constants.ReadInt32(272660))
				{
					InterpreterRuntime.ModeStarter.Run(this);
				}
				// Overrides the orientation seed from InterpreteFunction, so nextangle in endcalc
				// counts from this table value whenever this branch runs first.
				this.currentAngle = Constants.ReadDouble(272664);
				return;
			}

			if (this.machiningMode == Constants.ReadInt32(272672))
			{
				InterpreterRuntime.ModeStopper.Run(this);
			}
			InterpreterRuntime.ParameterSetter.Set(this, this.spindleSetting);
		}

		// Writes straight-line moves with or without the flag. In the branch for the matching
		// machiningMode the second coordinate goes in the sixth slot; in the other branch it goes
		// in the second slot, the same split endcalc uses for its arcs. The flagged branches end
		// on innerDiameter at millingFeed, while the unflagged ones move to table positions.
		private void calculate1(bool param2)
		{
			double? value1 = null;
			double? value2 = null;
			if (param2)
			{
				if (this.machiningMode == Constants.ReadInt32(272676))
				{
					InterpreterRuntime.PreStepHandler.Run(this);
					InterpreterRuntime.PostStepHandler.Prepare(this);
					InterpreterRuntime.NullableAssigner.Assign(ref value1, Constants.ReadDouble(272688));
					InterpreterRuntime.MoveCommandWriter.Write(this, new double?(Constants.ReadDouble(272680)), null, null, null, null, value1, null, null, null, null, null, null, null, null);
					InterpreterRuntime.StepCompleter.Complete(this);
					// feedMode is set after the positioning move and before the first move written
					// with millingFeed.
					InterpreterRuntime.FeedModeSetter.Set(this, this.feedMode);

					InterpreterRuntime.NullableAssigner.Assign(ref value1, Constants.ReadDouble(272704));
					InterpreterRuntime.NullableAssigner.Assign(ref value2, this.millingFeed);
					// Approaches in two stages: first to innerDiameter divided by a table
					// constant, then, after PreStepHandler, StepMoveWriter and StateResetter, to
					// the full innerDiameter.
					InterpreterRuntime.LinearMoveWriter.Write(this, new double?(this.innerDiameter / Constants.ReadDouble(272696)), null, null, null, null, value1, null, null, null, null, null, value2, null, null, null);
					InterpreterRuntime.PreStepHandler.Run(this);
					InterpreterRuntime.StepMoveWriter.WriteMove(this);
					InterpreterRuntime.StateResetter.Reset(this);

					InterpreterRuntime.NullableAssigner.Assign(ref value1, Constants.ReadDouble(272712));
					InterpreterRuntime.NullableAssigner.Assign(ref value2, this.millingFeed);
					InterpreterRuntime.LinearMoveWriter.Write(this, new double?(this.innerDiameter), null, null, null, null, value1, null, null, null, null, null, value2, null, null, null);
					InterpreterRuntime.StepCompleter.Complete(this);
					return;
				}

				InterpreterRuntime.PreStepHandler.Run(this);
				InterpreterRuntime.PostStepHandler.Prepare(this);
				InterpreterRuntime.MoveCommandWriter.Write(this, new double?(Constants.ReadDouble(272720)), new double?(Constants.ReadDouble(272728)), null, null, null, null, null, null, null, null, null, null, null, null);
				InterpreterRuntime.StepCompleter.Complete(this);
				InterpreterRuntime.PreStepHandler.Run(this);
				InterpreterRuntime.FeedModeSetter.Set(this, this.feedMode);
				InterpreterRuntime.StepMoveWriter.WriteMove(this);
				InterpreterRuntime.StateResetter.Reset(this);

				InterpreterRuntime.NullableAssigner.Assign(ref value1, this.millingFeed);
				InterpreterRuntime.LinearMoveWriter.Write(this, new double?(this.innerDiameter), new double?(Constants.ReadDouble(272736)), null, null, null, null, null, null, null, null, null, value1, null, null, null);
				InterpreterRuntime.StepCompleter.Complete(this);
				return;
			}

			if (this.machiningMode == Constants.ReadInt32(272744))
			{
				InterpreterRuntime.PreStepHandler.Run(this);
				// Without the flag, StepFinisher and StateSerializer run before the moves instead
				// of PostStepHandler.Prepare.
				InterpreterRuntime.StepFinisher.Finish(this);
				InterpreterRuntime.StateSerializer.Run(this);

				InterpreterRuntime.NullableAssigner.Assign(ref value1, Constants.ReadDouble(272756));
				InterpreterRuntime.NullableAssigner.Assign(ref value2, this.millingFeed);
				InterpreterRuntime.LinearMoveWriter.Write(this, new double?(this.innerDiameter / Constants.ReadDouble(272748)), null, null, null, null, value1, null, null, null, null, null, value2, null, null, null);
				InterpreterRuntime.StepCompleter.Complete(this);

				InterpreterRuntime.NullableAssigner.Assign(ref value1, Constants.ReadDouble(272772));
				InterpreterRuntime.NullableAssigner.Assign(ref value2, this.millingFeed);
				// This branch ends without StepCompleter.Complete after its second move.
				InterpreterRuntime.LinearMoveWriter.Write(this, new double?(Constants.ReadDouble(272764)), null, null, null, null, value1, null, null, null, null, null, value2, null, null, null);
				return;
			}

			InterpreterRuntime.PreStepHandler.Run(this);
			InterpreterRuntime.StepFinisher.Finish(this);
			InterpreterRuntime.StateSerializer.Run(this);

			InterpreterRuntime.NullableAssigner.Assign(ref value1, this.millingFeed);
			InterpreterRuntime.LinearMoveWriter.Write(this, new double?(Constants.ReadDouble(272780)), new double?(Constants.ReadDouble(272788)), null, null, null, null, null, null, null, null, null, value1, null, null, null);
			InterpreterRuntime.StepCompleter.Complete(this);
		}

		// Writes the descending path. An entry arc to the first center pair is followed by a loop
		// that alternates an outer arc at outerRadius and cuttingFeed with an inner arc at
		// innerRadius and millingFeed. Each call to actualrv lowers Z by stepDepth until the depth
		// clamp applies. The loop runs until the counter reaches endAngle.
		private void endcalc()
		{
			double angle = Constants.ReadDouble(272796);
			// The counter is measured against stepCount, so the loop covers the descending steps
			// plus idleCuttingNumber * lobeNumber times a table factor of further laps.
			double endAngle = this.stepCount + this.idleCuttingNumber * this.lobeNumber * Constants.ReadInt32(272804);
			// When the counter lands on lastAngle, the usual inner arc is replaced by a closing
			// arc to innerDiameter.
			double lastAngle = endAngle - Constants.ReadDouble(272808);
			Tuple<double, double, double, double> centers = calcenterpl(Constants.ReadDouble(272816), Constants.ReadDouble(272824));
			// currentZ still equals startZ here, as neither nextcalculate nor calculate1 changes
			// it. This first call therefore subtracts depthOffset as well as stepDepth, unless
			// currentZ already equals depth times the table factor.
			double z = actualrv();
			InterpreterRuntime.FeedModeSetter.Set(this, this.feedMode);

			double? yValue = null;
			double? zValue = null;
			double? radiusValue = null;
			double? feedValue = null;

			// Entry on the first lobe
			if (this.machiningMode == Constants.ReadInt32(272832))
			{
				// In the matching mode the second coordinate and Z go in the sixth and third
				// slots; otherwise both second and third slots are filled directly.
				InterpreterRuntime.NullableAssigner.Assign(ref yValue, InterpreterRuntime.CenterReaderB.Get(centers));
				InterpreterRuntime.NullableAssigner.Assign(ref zValue, z);
				InterpreterRuntime.NullableAssigner.Assign(ref radiusValue, this.innerRadius);
				InterpreterRuntime.NullableAssigner.Assign(ref feedValue, this.millingFeed);
				InterpreterRuntime.ArcMoveWriter.Write(this,
					new double?(InterpreterRuntime.CenterReaderA.Get(centers) * Constants.ReadDouble(272836)), null, zValue, null, null, yValue,
					null, null, null, null, null, feedValue, radiusValue, null, null, null,
					null, null, Constants.ReadInt32(272844) != 0);
			}
			else
			{
				InterpreterRuntime.NullableAssigner.Assign(ref radiusValue, this.innerRadius);
				InterpreterRuntime.NullableAssigner.Assign(ref feedValue, this.millingFeed);
				InterpreterRuntime.ArcMoveWriter.Write(this,
					new double?(InterpreterRuntime.CenterReaderA.Get(centers) * Constants.ReadDouble(272848)), new double?(InterpreterRuntime.CenterReaderB.Get(centers)), new double?(z),
					null, null, null, null, null, null, null, null, feedValue, radiusValue, null, null, null,
					null, null, Constants.ReadInt32(272856) != 0);
			}

			// The counter advances by table constants after the entry and after each arc, and it
			// is compared with endAngle only at the top of the loop.
			angle += Constants.ReadDouble(272860);
			while (angle < endAngle)
			{
				// The same stepAngle rotates both center pairs in this iteration, so the outer arc
				// and the inner arc that follows belong to the same lobe position.
				double stepAngle = nextangle();
				Tuple<double, double> point = calcpolxy(InterpreterRuntime.CenterReaderC.Get(centers), InterpreterRuntime.CenterReaderD.Get(centers), stepAngle);
				// A new Z for every arc: the outer and inner arcs of one iteration each take a
				// separate step down.
				z = actualrv();

				// Outer arc
				if (this.machiningMode == Constants.ReadInt32(272868))
				{
					InterpreterRuntime.NullableAssigner.Assign(ref zValue, z);
					InterpreterRuntime.NullableAssigner.Assign(ref yValue, InterpreterRuntime.PointReaderY.Get(point));
					InterpreterRuntime.NullableAssigner.Assign(ref radiusValue, this.outerRadius);
					InterpreterRuntime.NullableAssigner.Assign(ref feedValue, this.cuttingFeed);
					InterpreterRuntime.CircularMoveWriter.Write(this,
						new double?(InterpreterRuntime.PointReaderX.Get(point) * Constants.ReadDouble(272872)), null, zValue, null, null, yValue,
						null, null, null, null, null, feedValue, radiusValue, null, null, null,
						null, null, Constants.ReadInt32(272880) != 0);
				}
				else
				{
					InterpreterRuntime.NullableAssigner.Assign(ref zValue, z);
					InterpreterRuntime.NullableAssigner.Assign(ref radiusValue, this.outerRadius);
					InterpreterRuntime.NullableAssigner.Assign(ref feedValue, this.cuttingFeed);
					InterpreterRuntime.CircularMoveWriter.Write(this,
						new double?(InterpreterRuntime.PointReaderX.Get(point) * Constants.ReadDouble(272884)), new double?(InterpreterRuntime.PointReaderY.Get(point)), zValue,
						null, null, null, null, null, null, null, null, feedValue, radiusValue, null, null, null,
						null, null, Constants.ReadInt32(272892) != 0);
				}

				angle += Constants.ReadDouble(272896);
				// The test is exact equality on doubles, so this branch runs only if the
				// increments reach lastAngle exactly.
				if (angle == lastAngle)
				{
					z = actualrv();
					if (this.machiningMode == Constants.ReadInt32(272904))
					{
						InterpreterRuntime.NullableAssigner.Assign(ref zValue, z);
						InterpreterRuntime.NullableAssigner.Assign(ref yValue, Constants.ReadDouble(272908));
						InterpreterRuntime.NullableAssigner.Assign(ref radiusValue, this.innerRadius);
						InterpreterRuntime.NullableAssigner.Assign(ref feedValue, this.millingFeed);
						InterpreterRuntime.ArcMoveWriter.Write(this,
							new double?(this.innerDiameter), null, zValue, null, null, yValue,
							null, null, null, null, null, feedValue, radiusValue, null, null, null,
							null, null, Constants.ReadInt32(272916) != 0);
					}
					else
					{
						InterpreterRuntime.NullableAssigner.Assign(ref zValue, z);
						InterpreterRuntime.NullableAssigner.Assign(ref radiusValue, this.innerRadius);
						InterpreterRuntime.NullableAssigner.Assign(ref feedValue, this.millingFeed);
						InterpreterRuntime.ArcMoveWriter.Write(this,
							new double?(this.innerDiameter), new double?(Constants.ReadDouble(272920)), zValue,
							null, null, null, null, null, null, null, null, feedValue, radiusValue, null, null, null,
							null, null, Constants.ReadInt32(272928) != 0);
					}
					// After the closing arc the counter is advanced again, which ends the loop if
					// that reaches endAngle.
					angle += Constants.ReadDouble(272932);
				}
				else
				{
					// Inner arc
					point = calcpolxy(InterpreterRuntime.CenterReaderA.Get(centers), InterpreterRuntime.CenterReaderB.Get(centers), stepAngle);
					z = actualrv();
					if (this.machiningMode == Constants.ReadInt32(272940))
					{
						InterpreterRuntime.NullableAssigner.Assign(ref zValue, z);
						InterpreterRuntime.NullableAssigner.Assign(ref yValue, InterpreterRuntime.PointReaderY.Get(point));
						InterpreterRuntime.NullableAssigner.Assign(ref radiusValue, this.innerRadius);
						InterpreterRuntime.NullableAssigner.Assign(ref feedValue, this.millingFeed);
						InterpreterRuntime.ArcMoveWriter.Write(this,
							new double?(InterpreterRuntime.PointReaderX.Get(point) * Constants.ReadDouble(272944)), null, zValue, null, null, yValue,
							null, null, null, null, null, feedValue, radiusValue, null, null, null,
							null, null, Constants.ReadInt32(272952) != 0);
					}
					else
					{
						InterpreterRuntime.NullableAssigner.Assign(ref zValue, z);
						InterpreterRuntime.NullableAssigner.Assign(ref radiusValue, this.innerRadius);
						InterpreterRuntime.NullableAssigner.Assign(ref feedValue, this.millingFeed);
						InterpreterRuntime.ArcMoveWriter.Write(this,
							new double?(InterpreterRuntime.PointReaderX.Get(point) * Constants.ReadDouble(272956)), new double?(InterpreterRuntime.PointReaderY.Get(point)), zValue,
							null, null, null, null, null, null, null, null, feedValue, radiusValue, null, null, null,
							null, null, Constants.ReadInt32(272964) != 0);
					}
					angle += Constants.ReadDouble(272968);
				}
			}
		}

		// Builds two centers for the lobe arcs. The start point (x, y) is rotated by an angle that
		// depends on lobeNumber. An inner point is scaled by innerDiameter/c + innerRadius and an
		// outer point by outerDiameter/c - outerRadius. The inner point is then shifted along
		// their difference by innerRadius / (outerRadius + innerRadius) times a table factor.
		private Tuple<double, double, double, double> calcenterpl(double x, double y)
		{
			Tuple<double, double> point = calcpolxy(x, y, Constants.ReadDouble(272976) / this.lobeNumber / Constants.ReadDouble(272984));
			double innerX = (this.innerDiameter / Constants.ReadDouble(272992) + this.innerRadius) * x;
			double innerY = (this.innerDiameter / Constants.ReadDouble(273000) + this.innerRadius) * y;
			double outerX = (this.outerDiameter / Constants.ReadDouble(273008) - this.outerRadius) * InterpreterRuntime.PointReaderX.Get(point);
			double outerY = (this.outerDiameter / Constants.ReadDouble(273016) - this.outerRadius) * InterpreterRuntime.PointReaderY.Get(point);
			double dx = innerX - outerX;
			double dy = innerY - outerY;
			double factorX = Constants.ReadDouble(273024) / (this.outerRadius + this.innerRadius) * dx;
			double factorY = Constants.ReadDouble(273032) / (this.outerRadius + this.innerRadius) * dy;
			double offsetX = factorX * this.innerRadius;
			double offsetY = factorY * this.innerRadius;
			// Items 1 and 3 share the same x, and item 4 equals minus item 2, so the second center
			// is the first mirrored across the x axis.
			return InterpreterRuntime.QuadrupleFactory.Create(innerX - offsetX, innerY + offsetY, innerX - offsetX, -innerY - offsetY);
		}

		// Converts angle with three table constants, then returns (x sin a + y cos a, -x cos a + y
		// sin a). For x = 0, y = 1 this gives (cos a, sin a); for x = 1, y = 0 it gives (sin a,
		// -cos a).
		private Tuple<double, double> calcpolxy(double x, double y, double angle)
		{
			double num = angle * Constants.ReadDouble(273040) * Constants.ReadDouble(273048) / Constants.ReadDouble(273056);
			double item1 = x * InterpreterRuntime.SineCalculator.Sine(num) + y * InterpreterRuntime.CosineCalculator.Cosine(num);
			double item2 = -x * InterpreterRuntime.CosineCalculator.Cosine(num) + y * InterpreterRuntime.SineCalculator.Sine(num);
			return InterpreterRuntime.PairFactory.Create(item1, item2);
		}

		// Returns the next Z and stores it in currentZ. Z is held once currentZ equals depth times
		// a table factor. It drops by stepDepth plus depthOffset on the first step (currentZ ==
		// startZ) and by stepDepth after that. A result below a threshold whose magnitude exceeds
		// |depth| is clamped to depth times a table factor.
		private double actualrv()
		{
			double num = Constants.ReadDouble(273064);
			if (this.depth * Constants.ReadDouble(273072) == this.currentZ)
			{
				num = this.currentZ;
			}
			else
			{
				num = (this.currentZ != this.startZ) ? (this.currentZ - this.stepDepth) : (this.currentZ - this.stepDepth - this.depthOffset);
			}
			if (num < Constants.ReadDouble(273080))
			{
				if (InterpreterRuntime.MathOps.Abs(num) > InterpreterRuntime.MathOps.Abs(this.depth))
				{
					num = this.depth * Constants.ReadDouble(273088);
				}
			}
			// Persisted so the next call steps from this value and no longer sees currentZ equal
			// to startZ.
			this.currentZ = num;
			return num;
		}

		// Advances currentAngle by a table constant divided by lobeNumber, so more lobes give
		// smaller steps. When currentAngle equals a table value it becomes exactly one step;
		// otherwise the step is added. The new angle is both stored and returned.
		private double nextangle()
		{
			double step = Constants.ReadDouble(273096) / this.lobeNumber;
			if (this.currentAngle == Constants.ReadDouble(273104))
			{
				this.currentAngle = step;
			}
			else
			{
				this.currentAngle = this.currentAngle + step;
			}
			return this.currentAngle;
		}
	}
}
