/*
 * Interprets a G975 milling cycle and emits its moves as a series of turns around the part, each
 * built from four arc segments. InterpreteFunction runs a fixed sequence. It validates and reads
 * the letter parameters into fields, sizes the radial and axial steps, then emits setup, approach,
 * the spiral turns, any extra passes, retract and teardown. The step sizes come from three linked
 * calculations: GetTotalDepth, GetTurnRatio and GetTurnCount. Each call recomputes them and
 * overwrites the shared _totalDepth, _turnRatio and _turnCount fields. _spiralMode, _machiningSide
 * and _workDirection choose between parallel branches that differ in which writer and which
 * argument slots receive the computed coordinates.
 */
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
	// The attributes register the cycle as function G975 and declare eight parameters keyed by the
	// letters B, Q, F, E, X, Z, U and W. LineOrder sets their display order from 1 to 8. F is the
	// only parameter not marked optional; E defaults to the text "1" and W to "0.5". All numeric
	// limits, defaults and selector values used below are read from embedded data by key rather
	// than written inline.
	[Function(HelpIdent = "G975", Name = "ISOAnalyzerExternalHelicoidalMillingCycleFunctionName")]
	[MacroParametersAttribute(LineOrder = 2, KeyName = "Q", ParameterName = "SensOfWork", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G975_Q_PTO.png", Description = "ISOAnalyzerInternalHelicoidalMillingSensOfWorkDescription", UnitType = EnumUnitType.None, IsOptional = true, ParameterType = typeof(int), Name = "ISOAnalyzerInternalHelicoidalMillingSensOfWorkName")]
	[MacroParametersAttribute(LineOrder = 3, KeyName = "F", ParameterName = "MillingFeed", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G975_F_PTO.png", Description = "ISOAnalyzerMillingFeedDescription", UnitType = EnumUnitType.Feed, IsOptional = false, ParameterType = typeof(double), Name = "ISOAnalyzerMillingFeedName")]
	[MacroParametersAttribute(LineOrder = 4, KeyName = "E", ParameterName = "EmptyPassesNumber", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G975_E_PTO.png", Description = "ISOAnalyzerHexagonalMillingFunctionIdleCutNumberDescription", DefaultText = "1", IsOptional = true, ParameterType = typeof(int), Name = "ISOAnalyzerHexagonalMillingFunctionIdleCutNumberName")]
	[MacroParametersAttribute(LineOrder = 1, KeyName = "B", ParameterName = "MachiningMode", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G975_B_PTO.png", Description = "ISOAnalyzerHexagonalMillingFunctionMachiningModeDescription", IsOptional = true, ParameterType = typeof(int), Name = "ISOAnalyzerHexagonalMillingFunctionMachiningModeName")]
	[MacroParametersAttribute(LineOrder = 7, KeyName = "U", ParameterName = "IncrementXByMark", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G975_U_PTO.png", Description = "ISOAnalyzerInternalHelicoidalMillingIncrementXByMarkDescription", UnitType = EnumUnitType.Length, IsOptional = true, ParameterType = typeof(double), Name = "ISOAnalyzerInternalHelicoidalMillingIncrementXByMarkName")]
	[MacroParametersAttribute(LineOrder = 8, KeyName = "W", ParameterName = "SpiralDiveDepth", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G975_W_PTO.png", Description = "ISOAnalyzerInternalHelicoidalMillingIncrementZByMarkDescription", DefaultText = "0.5", UnitType = EnumUnitType.Length, IsOptional = true, ParameterType = typeof(double), Name = "ISOAnalyzerInternalHelicoidalMillingIncrementZByMarkName")]
	[MacroParametersAttribute(LineOrder = 5, KeyName = "X", ParameterName = "FinalDiameter", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G975_X_PTO.png", Description = "ISOAnalyzerInternalHelicoidalMillingFinalDiameterDescription", UnitType = EnumUnitType.Length, IsOptional = true, ParameterType = typeof(double), Name = "ISOAnalyzerInternalHelicoidalMillingFinalDiameterName")]
	[MacroParametersAttribute(LineOrder = 6, KeyName = "Z", ParameterName = "FinalPositionZ", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G975_Z_PTO.png", Description = "ISOAnalyzerInternalHelicoidalMillingFinalZPositionDescription", UnitType = EnumUnitType.Length, IsOptional = true, ParameterType = typeof(double), Name = "ISOAnalyzerInternalHelicoidalMillingFinalZPositionName")]
	public class G975_ExternalHelicoidalMillingCycle : MacroFunctionBase
	{
		// True when the Z parameter is present and differs from _finalZ. It selects Z-stepping
		// turns over radius-only turns in step sizing, depth, entry and final positioning, and
		// idle passes.
		bool _spiralMode;

		// Selector compared against stored values to choose argument layouts in Approach, Retract,
		// MachineSpiral and MachineIdlePasses, and to trigger the extra calls in PrepareMachining
		// and FinishMachining.
		int _workDirection;

		// Nonzero when the radial parameter may be used. When it is zero, supplying the radius or
		// radial-increment parameter is reported as an error.
		int _radialCheck;

		// Nonzero when the axial parameter may be used. When it is zero, a work-direction value
		// equal to a stored constant is reported.
		int _axialCheck;

		double _millingFeed;

		// Starting radius, scaled by a stored factor on read. It is the reference from which every
		// arc endpoint subtracts _radialStep times the segment index.
		double _radius;

		double _diveDepth;

		// Z parameter value read through InstanceHolder36. ReadParameters compares it with the raw
		// parameter value to decide _spiralMode, and it becomes the final Z position written in
		// spiral mode.
		double _finalZ;

		// Z descent per full turn in spiral mode; ComputeSteps divides it by _segmentsPerTurn to
		// get _axialStep.
		double _zIncrement;

		// Number of extra constant-radius passes after the spiral. They run only when this count
		// exceeds a stored threshold.
		int _idlePasses;

		// Feed value used as the rate argument in Approach and Retract. It also picks _feedMode by
		// comparison against a stored threshold.
		double _approachFeed;

		// Radius reached at the end of the spiral and held during idle passes. It is read with
		// _radius passed as the last argument of the reader.
		double _finalRadius;

		// Target Z in spiral mode, read with _finalZ passed as the last argument. GetTotalDepth
		// measures depth against it, and idle passes run at it.
		double _targetZ;

		// Cached results of the depth, ratio and count helpers. Every call overwrites them, so
		// they hold only the latest computation.
		double _totalDepth;

		double _turnRatio;

		int _turnCount;

		// Value handed to PromiseHolder during approach. It is one of two stored values, chosen by
		// comparing _approachFeed to a threshold.
		int _feedMode;

		// Spindle selector evaluated in validation and passed to the calls that open and close
		// machining.
		int _spindleIndex;

		// Total arc segments for the cycle, equal to turn count times _segmentsPerTurn.
		// MachineSpiral divides it back to get its loop bound.
		int _segmentCount;

		// Radial stepping per turn used outside spiral mode, scaled by a stored factor after
		// reading.
		double _radialIncrement;

		// Radius reduction applied per segment index. For example, with _radius 10 and a step of
		// 0.25, segment 3 uses 10 − 0.75 = 9.25 before division and rounding.
		double _radialStep;

		// Z change per segment, negated in each arc move; outside spiral mode it is a stored
		// constant.
		double _axialStep;

		// Total radial material, _radius minus _finalRadius. It is set in ReadParameters, so it
		// must be computed before ComputeSteps or GetTotalDepth run.
		double _radialDepth;

		// Selector choosing between the InstanceHolder1153 and SingletonHolder122 writers for
		// every arc in the spiral and the idle passes.
		int _machiningSide;

		// Segments per turn, read from embedded data when the instance is constructed. It sizes
		// both the segment count and the per-segment steps.
		int _segmentsPerTurn = ReadInt(238468);

		// Rounding precision passed to InstanceHolder82 for every computed arc coordinate.
		int _roundingDigits = ReadInt(238472);

		// Thin wrappers that fetch constants and texts from ServiceLocator by integer key, so
		// every threshold and parameter name in this class is looked up at run time.
		private static int ReadInt(int key)
		{
			return ServiceLocator.EmbeddedDataReader.ReadInt32(key);
		}

		private static double ReadDouble(int key)
		{
			return ServiceLocator.EmbeddedDataReader.ReadDouble(key);
		}

		private static string ReadText(int key)
		{
			return ServiceLocator.StringResources.ReadString(key);
		}

		// Builds a fresh cycle object for a parsed code element: it obtains the instance from
		// InstanceHolder347, then binds it to the element through WarehouseBins before returning
		// it.
		public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
		{
			G975_ExternalHelicoidalMillingCycle obj = ServiceLocator.InstanceHolder347.Invoke();
			ServiceLocator.WarehouseBins.Initialize(obj, _FunctionCodeElement);
			return obj;
		}

		// Runs the whole cycle in order. Parameters must be read before ComputeSteps, and step
		// sizes must exist before any move is written, because every later stage reads fields set
		// by the earlier ones.
		protected override void InterpreteFunction()
		{
			this.ValidateParameters();
			this.ReadParameters();
			ServiceLocator.TokenHolder50.Run(this);
			// Needs _radialDepth, _radialIncrement and _zIncrement from ReadParameters; calling it
			// earlier would divide by unset fields.
			this.ComputeSteps();
			double? position = null;
			// In spiral mode the entry offset is written in the tenth argument slot before
			// machining starts.
			if (this._spiralMode)
			{
				ServiceLocator.Sentinel114.Assign(ref position, this.ComputeEntryOffset());
				ServiceLocator.InstanceHolder466.Write(this, null, null, null, null, null, null, null, null, position, null, null, null, null, null);
			}
			this.PrepareMachining();
			this.Approach();
			this.MachineSpiral();
			// The spiral already ends with its own idle-pass call using a stored count. This call
			// adds the user's E passes only when they exceed a stored threshold.
			if (this._idlePasses > ReadInt(237204))
			{
				this.MachineIdlePasses(this._idlePasses);
			}
			this.Retract();
			this.FinishMachining();
			// The final spiral-mode write places _finalZ in the third argument slot, where the
			// entry write used the tenth.
			if (this._spiralMode)
			{
				ServiceLocator.Sentinel114.Assign(ref position, this._finalZ);
				ServiceLocator.InstanceHolder466.Write(this, null, null, position, null, null, null, null, null, null, null, null, null, null, null);
			}
			// Runs InstanceHolder374 as the last step of the cycle, after machining is finished
			// and any final Z write is made.
			ServiceLocator.InstanceHolder374.Run(this);
		}

		// Rejects the cycle when the context's spindle lacks either of two axes, evaluates three
		// integer selectors, and reads feed, Z, radius and dive depth. Each early return skips
		// every read and check that follows it.
		private void ValidateParameters()
		{
			// The two axis lookups differ only in the stored axis direction; a null result from
			// either reports the same error text.
			if (ServiceLocator.SingletonHolder0945.Invoke(ServiceLocator.InstanceHolder0392.GetContext(this), ServiceLocator.Sentinel5.SelectSpindle(ServiceLocator.InstanceHolder0392.GetContext(this)), (EnumAxisDirection)ReadInt(237208)) == null)
			{
				ServiceLocator.Holder53.Report(this, ReadText(13324), null);
				return;
			}
			if (ServiceLocator.SingletonHolder0945.Invoke(ServiceLocator.InstanceHolder0392.GetContext(this), ServiceLocator.Sentinel5.SelectSpindle(ServiceLocator.InstanceHolder0392.GetContext(this)), (EnumAxisDirection)ReadInt(237212)) == null)
			{
				ServiceLocator.Holder53.Report(this, ReadText(13324), null);
				return;
			}
			// The three selectors are evaluated from the current context with stored keys and
			// flags and then truncated to int. They gate the radial and axial checks and choose
			// the spindle.
			this._radialCheck = (int)ServiceLocator.QueueHolder.Evaluate(ServiceLocator.InstanceHolder0392.GetContext(this), ReadInt(237216), ReadDouble(237220), ReadInt(237228) != 0, ReadInt(237232) != 0);
			this._axialCheck = (int)ServiceLocator.QueueHolder.Evaluate(ServiceLocator.InstanceHolder0392.GetContext(this), ReadInt(237236), ReadDouble(237240), ReadInt(237248) != 0, ReadInt(237252) != 0);
			this._spindleIndex = (int)ServiceLocator.QueueHolder.Evaluate(ServiceLocator.InstanceHolder0392.GetContext(this), ReadInt(237256), ReadDouble(237260), ReadInt(237268) != 0, ReadInt(237272) != 0);
			this._millingFeed = ServiceLocator.InstanceHolder36.Invoke(this, ReadText(2876));
			this._finalZ = ServiceLocator.InstanceHolder36.Invoke(this, ReadText(3165));
			// The feed is reported when it differs from a stored value, but execution continues.
			if (this._millingFeed != ReadDouble(237276))
			{
				ServiceLocator.Holder53.Report(this, ReadText(37510), null);
			}
			if (this._radialCheck != 0)
			{
				// The radius is scaled immediately, so the minimum check below compares the scaled
				// value.
				this._radius = ServiceLocator.InstanceHolder36.Invoke(this, ReadText(2879)) * ReadDouble(237284);
				if (this._radius < ReadDouble(237292))
				{
					ServiceLocator.Holder53.Report(this, ReadText(37617), null);
				}
			}
			else if (ServiceLocator.SelfInstanceHolder093.IsParameterPresent(this, ReadText(2879)) || ServiceLocator.SelfInstanceHolder093.IsParameterPresent(this, ReadText(8329)))
			{
				// When the radial check is off, supplying the radius or radial-increment parameter
				// is reported and validation stops.
				ServiceLocator.Holder53.Report(this, ReadText(13324), null);
				return;
			}
			if (this._axialCheck != 0)
			{
				this._diveDepth = ServiceLocator.InstanceHolder36.Invoke(this, ReadText(2873));
				if (this._diveDepth != ReadDouble(237300))
				{
					ServiceLocator.Holder53.Report(this, ReadText(37732), null);
					return;
				}
			}
			else if (this.ParameterValue<int>(ReadText(4855)) == ReadInt(237308))
			{
				// Reached only when the axial check is off; the work-direction parameter matching
				// a stored value is reported here.
				ServiceLocator.Holder53.Report(this, ReadText(13324), null);
				return;
			}
		}

		// Reads the remaining parameters into fields, decides _spiralMode, and derives _feedMode
		// and _radialDepth. It then reports parameter combinations that conflict with the mode or
		// with the channel's tool compensation.
		private void ReadParameters()
		{
			double? limit = null;
			EnumToolCompensation compensation = ServiceLocator.ColorPalette.GetCompensation(ServiceLocator.SingletonHolder0733.CreateChannel(ServiceLocator.SingletonHolder0163.SelectMachine(ServiceLocator.InstanceHolder0392.GetContext(this)), ServiceLocator.Sentinel5.SelectSpindle(ServiceLocator.InstanceHolder0392.GetContext(this))));
			// Spiral mode depends on _finalZ from ValidateParameters. If validation returned
			// early, _finalZ is still 0, which changes this comparison.
			if (ServiceLocator.SelfInstanceHolder093.IsParameterPresent(this, ReadText(3165)) && this.ParameterValue<double>(ReadText(3165)) != this._finalZ)
			{
				this._spiralMode = ReadInt(237312) != 0;
			}
			else
			{
				this._spiralMode = ReadInt(237316) != 0;
			}
			// ParameterReader.Apply fills the field by reference from the named parameter, using
			// stored flags and three stored numeric values.
			ServiceLocator.ParameterReader.Apply(this, ref this._workDirection, ReadText(4855), ReadInt(237320) != 0, ReadInt(237324) != 0, ReadInt(237328), ReadInt(237332), ReadInt(237336));
			ServiceLocator.ParameterReader.Apply(this, ref this._idlePasses, ReadText(9089), ReadInt(237340) != 0, ReadInt(237344) != 0, ReadDouble(237348), ReadDouble(237356), ReadDouble(237364));
			double? bound = null;
			ServiceLocator.Sentinel114.Assign(ref limit, ReadDouble(237380));
			// limit is set just before each reader call and bound is reused across calls. Their
			// values at each call come from the Assign immediately before it.
			ServiceLocator.InstanceHolder1198.Invoke(this, ref this._approachFeed, ReadText(8338), ReadInt(237372) != 0, ReadInt(237376) != 0, ReadInt(237388) != 0, ReadInt(237392) != 0, bound, limit, ReadDouble(237396));
			ServiceLocator.ParameterReader.Apply(this, ref this._machiningSide, ReadText(9098), ReadInt(237404) != 0, ReadInt(237408) != 0, ReadInt(237412), ReadInt(237416), ReadInt(237420));
			ServiceLocator.Sentinel114.Assign(ref limit, ReadDouble(237432));
			ServiceLocator.InstanceHolder1198.Invoke(this, ref this._zIncrement, ReadText(8335), ReadInt(237424) != 0, ReadInt(237428) != 0, ReadInt(237440) != 0, ReadInt(237444) != 0, limit, ReadDouble(237448), ReadDouble(237456));
			ServiceLocator.Sentinel114.Assign(ref limit, ReadDouble(237472));
			ServiceLocator.Sentinel114.Assign(ref bound, this._radius);
			// The finalRadius read passes the already-scaled _radius as its last argument, so
			// ValidateParameters must run first.
			ServiceLocator.InstanceHolder1198.Invoke(this, ref this._finalRadius, ReadText(2879), ReadInt(237464) != 0, ReadInt(237468) != 0, ReadInt(237480) != 0, ReadInt(237484) != 0, null, limit, bound);
			// Only one of _targetZ and _radialIncrement is read, according to the mode. The other
			// keeps its prior value, and the step helpers use only the one that matches the mode.
			if (this._spiralMode)
			{
				ServiceLocator.Sentinel114.Assign(ref bound, this._finalZ);
				limit = null;
				ServiceLocator.InstanceHolder1198.Invoke(this, ref this._targetZ, ReadText(3165), ReadInt(237488) != 0, ReadInt(237492) != 0, ReadInt(237496) != 0, ReadInt(237500) != 0, limit, ReadDouble(237504), bound);
			}
			else
			{
				ServiceLocator.Sentinel114.Assign(ref bound, ReadDouble(237520));
				limit = null;
				ServiceLocator.InstanceHolder1198.Invoke(this, ref this._radialIncrement, ReadText(8329), ReadInt(237512) != 0, ReadInt(237516) != 0, ReadInt(237528) != 0, ReadInt(237532) != 0, limit, bound, ReadDouble(237536));
				// The scaling happens after the read, so every later use of _radialIncrement sees
				// the scaled value.
				this._radialIncrement *= ReadDouble(237544);
			}
			// An approach feed below the stored threshold selects one feed mode, and any other
			// value selects the second.
			if (this._approachFeed < ReadDouble(237552))
			{
				this._feedMode = ReadInt(237560);
			}
			else
			{
				this._feedMode = ReadInt(237564);
			}
			// For example, _radius 10 and _finalRadius 8 give a radial depth of 2, which
			// ComputeSteps spreads across all segments in spiral mode.
			this._radialDepth = this._radius - this._finalRadius;
			// Omitting both the radial-increment and Z parameters is reported, with a stored text
			// as the argument.
			if (!ServiceLocator.SelfInstanceHolder093.IsParameterPresent(this, ReadText(8329)) && !ServiceLocator.SelfInstanceHolder093.IsParameterPresent(this, ReadText(3165)))
			{
				List<object> arguments = ServiceLocator.InstanceHolder1006.CreateList();
				ServiceLocator.MapperHolder.Add(arguments, ReadText(37839));
				ServiceLocator.Holder53.Report(this, ReadText(13587), arguments);
			}
			// The Z-increment parameter is reported when spiral mode is off, and the
			// radial-increment parameter is reported as an error when it is on.
			if (ServiceLocator.SelfInstanceHolder093.IsParameterPresent(this, ReadText(8335)) && !this._spiralMode)
			{
				List<object> arguments = ServiceLocator.InstanceHolder1006.CreateList();
				ServiceLocator.MapperHolder.Add(arguments, ReadText(3165));
				ServiceLocator.Holder53.Report(this, ReadText(13587), arguments);
			}
			if (ServiceLocator.SelfInstanceHolder093.IsParameterPresent(this, ReadText(8329)) && this._spiralMode)
			{
				ServiceLocator.ErrorReporter.ReportError(this, ReadText(8329), ReadText(3165), "", "", "");
			}
			// Each machining-side value is checked against one stored compensation value read from
			// the channel, and the two mismatching pairs report different texts.
			if (this._machiningSide == ReadInt(237568) && (int)compensation == ReadInt(237572))
			{
				List<object> arguments = ServiceLocator.InstanceHolder1006.CreateList();
				ServiceLocator.MapperHolder.Add(arguments, ReadText(37850));
				ServiceLocator.Holder53.Report(this, ReadText(37855), arguments);
			}
			if (this._machiningSide == ReadInt(237576) && (int)compensation == ReadInt(237580))
			{
				List<object> arguments = ServiceLocator.InstanceHolder1006.CreateList();
				ServiceLocator.MapperHolder.Add(arguments, ReadText(38001));
				ServiceLocator.Holder53.Report(this, ReadText(38006), arguments);
			}
		}

		// Sizes the per-segment steps. In spiral mode the radius shrinks evenly across all
		// segments while Z drops _zIncrement per turn. Otherwise only the radius moves, by
		// _radialIncrement per turn, less a correction.
		private void ComputeSteps()
		{
			// Each GetTurnCount call recomputes depth, ratio and rounding and rewrites the cached
			// fields, so all calls here agree only because their inputs stay fixed.
			this._segmentCount = this.GetTurnCount() * this._segmentsPerTurn;
			if (!this._spiralMode)
			{
				double reduction = ReadDouble(237584);
				// The correction applies when rounding gives more turns than the exact ratio.
				// Otherwise the stored default reduction stays in place.
				if (this.GetTurnCount() > this.GetTurnRatio())
				{
					// This makes the count × _segmentsPerTurn steps sum to ratio × increment,
					// which is the radial depth. For example, depth 1.0 with increment 0.4 gives
					// ratio 2.5. With a count of 3, each step becomes (0.4 − 0.5 × 0.4 / 3) / S,
					// so 3S steps total 1.0.
					reduction = (this.GetTurnCount() - this.GetTurnRatio()) * this._radialIncrement / this.GetTurnCount() / this._segmentsPerTurn;
				}
				// S stands for _segmentsPerTurn; without the reduction, the extra turn would
				// overshoot the radial depth by (count − ratio) × increment.
				this._radialStep = this._radialIncrement / this._segmentsPerTurn - reduction;
				this._axialStep = ReadDouble(237592);
				return;
			}
			// For example, a radial depth of 2 over 8 segments gives 0.25 per segment, and the
			// axial step below gives _zIncrement per full turn.
			this._radialStep = this._radialDepth / this._segmentCount;
			this._axialStep = this._zIncrement / this._segmentsPerTurn;
		}

		// In spiral mode, depth / ratio equals _zIncrement, so the result is count × _zIncrement −
		// depth. That is the surplus descent of the whole turns over the real depth. For example,
		// depth 5 with increment 2 gives ratio 2.5; a count of 3 yields 6 − 5 = 1.
		private double ComputeEntryOffset()
		{
			return this.GetTurnCount() * this.GetTotalDepth() / this.GetTurnRatio() - this.GetTotalDepth();
		}

		// Spiral depth is the absolute Z distance from the Z parameter, re-read on every call, to
		// _targetZ. Otherwise it is the radial depth.
		private double GetTotalDepth()
		{
			if (this._spiralMode)
			{
				this._totalDepth = ServiceLocator.PenRack.Abs(ServiceLocator.InstanceHolder36.Invoke(this, ReadText(3165)) - this._targetZ);
			}
			else
			{
				this._totalDepth = this._radialDepth;
			}
			return this._totalDepth;
		}

		// Turns needed at the per-turn step of the active mode. It divides by _zIncrement or
		// _radialIncrement, so a zero step produces an infinite or NaN ratio.
		private double GetTurnRatio()
		{
			if (this._spiralMode)
			{
				this._turnRatio = this.GetTotalDepth() / this._zIncrement;
			}
			else
			{
				this._turnRatio = this.GetTotalDepth() / this._radialIncrement;
			}
			return this._turnRatio;
		}

		// Turns the ratio into a whole turn count. A ratio with a fractional part, such as 2.5, is
		// built from its floor of 2 plus a stored value, while a whole ratio such as 3 is cast
		// directly. A count whose remainder by a stored divisor equals a stored value is then
		// adjusted by a stored amount.
		private int GetTurnCount()
		{
			// GetTurnRatio is called again for each use here, and each call re-reads the depth.
			if (this.GetTurnRatio() - ServiceLocator.FloorCalculator.Invoke(this.GetTurnRatio()) != ReadDouble(237600))
			{
				this._turnCount = (int)(ServiceLocator.FloorCalculator.Invoke(this.GetTurnRatio()) + ReadDouble(237608));
			}
			else
			{
				this._turnCount = (int)this.GetTurnRatio();
			}
			// Modifies the freshly computed count, so each caller receives the adjusted value.
			if (this._turnCount % ReadInt(237616) == ReadInt(237620))
			{
				this._turnCount += ReadInt(237624);
			}
			return this._turnCount;
		}

		// Opens machining for the selected spindle, then writes the milling feed in the sixth slot
		// of the position writer. The extra SelfHolder118 call happens only for one stored work
		// direction.
		private void PrepareMachining()
		{
			// The same call with the spindle index also closes the cycle in FinishMachining.
			ServiceLocator.SingletonHolder0985.Invoke(this, this._spindleIndex);
			double? feed = null;
			ServiceLocator.SliderHolder.Invoke(this, this._spindleIndex, feed);
			ServiceLocator.SelfHolder0242.Invoke(this, ReadDouble(237628));
			ServiceLocator.Sentinel114.Assign(ref feed, this._millingFeed);
			ServiceLocator.InstanceHolder466.Write(this, null, null, null, null, null, feed, null, null, null, null, null, null, null, null);
			ServiceLocator.SingletonHolder007.Invoke(this, ReadInt(237636) != 0, ReadInt(237640) != 0);
			// This call depends on _workDirection, which ReadParameters fills; PrepareMachining
			// must therefore run after it.
			if (this._workDirection == ReadInt(237644))
			{
				ServiceLocator.SelfHolder118.Invoke(this);
			}
		}

		// Undoes machining setup: Sentinel54 runs for one stored work direction, then the spindle
		// call from PrepareMachining repeats.
		private void FinishMachining()
		{
			if (this._workDirection == ReadInt(237648))
			{
				ServiceLocator.Sentinel54.Invoke(this);
			}
			ServiceLocator.SingletonHolder0985.Invoke(this, this._spindleIndex);
		}

		// Moves the tool to the starting radius. One work direction writes the milling feed and
		// approach rate together twice, around a feed-mode switch. Other directions write only the
		// radius and a stored second coordinate, then the approach rate.
		private void Approach()
		{
			double? feed = null;
			double? rate = null;
			// The two moves write _radius in the first slot of SingletonHolder0444, with
			// _millingFeed as feed and _approachFeed as rate.
			if (this._workDirection == ReadInt(237652))
			{
				ServiceLocator.InstanceHolder0502.Invoke(this);
				ServiceLocator.SingletonHolder0873.Prepare(this);
				ServiceLocator.Sentinel114.Assign(ref feed, this._millingFeed);
				ServiceLocator.InstanceHolder466.Write(this, this._radius, null, null, null, null, feed, null, null, null, null, null, null, null, null);
				ServiceLocator.Registry.Invoke(this);
				ServiceLocator.PromiseHolder.Invoke(this, this._feedMode);
				ServiceLocator.Sentinel114.Assign(ref feed, this._millingFeed);
				ServiceLocator.Sentinel114.Assign(ref rate, this._approachFeed);
				ServiceLocator.SingletonHolder0444.Write(this, this._radius, null, null, null, null, feed, null, null, null, null, null, rate, null, null, null);
				ServiceLocator.InstanceHolder0502.Invoke(this);
				ServiceLocator.InstanceHolder1039.Reset(this);
				ServiceLocator.Sentinel114.Assign(ref feed, this._millingFeed);
				ServiceLocator.Sentinel114.Assign(ref rate, this._approachFeed);
				ServiceLocator.SingletonHolder0444.Write(this, this._radius, null, null, null, null, feed, null, null, null, null, null, rate, null, null, null);
				ServiceLocator.Registry.Invoke(this);
				return;
			}
			// Here no feed is passed to the first write; the feed mode is set before the
			// approach-rate move.
			ServiceLocator.InstanceHolder0502.Invoke(this);
			ServiceLocator.SingletonHolder0873.Prepare(this);
			ServiceLocator.InstanceHolder466.Write(this, this._radius, ReadDouble(237656), null, null, null, null, null, null, null, null, null, null, null, null);
			ServiceLocator.Registry.Invoke(this);
			ServiceLocator.InstanceHolder0502.Invoke(this);
			ServiceLocator.PromiseHolder.Invoke(this, this._feedMode);
			ServiceLocator.InstanceHolder1039.Reset(this);
			ServiceLocator.Sentinel114.Assign(ref rate, this._approachFeed);
			ServiceLocator.SingletonHolder0444.Write(this, this._radius, ReadDouble(237664), null, null, null, null, null, null, null, null, null, rate, null, null, null);
			ServiceLocator.Registry.Invoke(this);
		}

		// Leaves the finished contour. One work direction moves first to a stored fraction of
		// _radius and then back to _radius, both at milling feed and approach rate. Other
		// directions make a single move to _radius and a stored second coordinate.
		private void Retract()
		{
			double? feed = null;
			double? rate = null;
			if (this._workDirection == ReadInt(237672))
			{
				ServiceLocator.InstanceHolder0502.Invoke(this);
				ServiceLocator.SerializerHolder.Invoke(this);
				ServiceLocator.Sentinel114.Assign(ref feed, this._millingFeed);
				ServiceLocator.Sentinel114.Assign(ref rate, this._approachFeed);
				// The intermediate point is _radius divided by a stored divisor, before the final
				// write at full _radius.
				ServiceLocator.SingletonHolder0444.Write(this, this._radius / ReadDouble(237676), null, null, null, null, feed, null, null, null, null, null, rate, null, null, null);
				ServiceLocator.Registry.Invoke(this);
				ServiceLocator.Sentinel114.Assign(ref feed, this._millingFeed);
				ServiceLocator.Sentinel114.Assign(ref rate, this._approachFeed);
				ServiceLocator.SingletonHolder0444.Write(this, this._radius, null, null, null, null, feed, null, null, null, null, null, rate, null, null, null);
				return;
			}
			ServiceLocator.InstanceHolder0502.Invoke(this);
			ServiceLocator.SerializerHolder.Invoke(this);
			ServiceLocator.Sentinel114.Assign(ref rate, this._approachFeed);
			ServiceLocator.SingletonHolder0444.Write(this, this._radius, ReadDouble(237684), null, null, null, null, null, null, null, null, null, rate, null, null, null);
			ServiceLocator.Registry.Invoke(this);
		}

		// Emits the spiral as repeated four-arc turns. Before each arc, the segment index advances
		// by stored amounts, and the arc's coordinates are recomputed from _radius − _radialStep ×
		// segment and rounded to _roundingDigits. Each arc descends by _axialStep and closes with
		// the stored idle-pass count.
		private void MachineSpiral()
		{
			double? first = null;
			double? second = null;
			double? third = null;
			int segment = ReadInt(237692);
			int turn = ReadInt(237696);
			// The turn count is taken from the segment count computed before the entry offset
			// move, so the loop bound stays the one the steps were sized for.
			int turnCount = this._segmentCount / this._segmentsPerTurn;
			// Clockwise and counterclockwise are not distinguished by name here: one machining
			// side uses the InstanceHolder1153 writer, and all other values use
			// SingletonHolder122.
			if (this._machiningSide == ReadInt(237700))
			{
				// The for loop and the while loop in the other branch step the turn counter the
				// same way, by a stored increment.
				for (; turn < turnCount; turn += ReadInt(237868))
				{
					// The work-direction branches emit the same values. One puts the computed
					// coordinate in the sixth argument slot and the other in the second.
					if (this._workDirection == ReadInt(237704))
					{
						// The arc's computed coordinate uses the current segment index before it
						// advances, and its center offset from GetArcCenterOffset uses the same
						// index.
						ServiceLocator.Sentinel114.Assign(ref first, ServiceLocator.InstanceHolder82.Invoke((this._radius - this._radialStep * segment) / ReadDouble(237708), this._roundingDigits));
						ServiceLocator.Sentinel114.Assign(ref second, ServiceLocator.InstanceHolder82.Invoke(-this._axialStep, this._roundingDigits));
						ServiceLocator.Sentinel114.Assign(ref third, this.GetArcCenterOffset(segment));
						// The first arc has a stored fixed coordinate in the first slot; the next
						// arc swaps roles, carrying the computed radius as its position and a
						// stored value in the coordinate slot.
						ServiceLocator.InstanceHolder1153.Write(this, ReadDouble(237716), null, null, null, null, first, null, null, second, null, null, null, third, null, null, null, null, null, ReadInt(237724) != 0);
						segment += ReadInt(237728);
						ServiceLocator.Sentinel114.Assign(ref third, ReadDouble(237732));
						// The sign of the computed position alternates over the four arcs, giving
						// values on opposite sides of the axis.
						double? position = ServiceLocator.InstanceHolder82.Invoke(-(this._radius - this._radialStep * segment), this._roundingDigits);
						ServiceLocator.Sentinel114.Assign(ref second, ServiceLocator.InstanceHolder82.Invoke(-this._axialStep, this._roundingDigits));
						ServiceLocator.Sentinel114.Assign(ref first, this.GetArcCenterOffset(segment));
						// first and third swap meaning on this arc: third holds the stored
						// constant and first the center offset. Slot positions, not variable
						// names, determine what each argument carries.
						ServiceLocator.InstanceHolder1153.Write(this, position, null, null, null, null, third, null, null, second, null, null, null, first, null, null, null, null, null, ReadInt(237740) != 0);
						segment += ReadInt(237744);
						ServiceLocator.Sentinel114.Assign(ref first, ServiceLocator.InstanceHolder82.Invoke(-(this._radius - this._radialStep * segment) / ReadDouble(237748), this._roundingDigits));
						ServiceLocator.Sentinel114.Assign(ref second, ServiceLocator.InstanceHolder82.Invoke(-this._axialStep, this._roundingDigits));
						ServiceLocator.Sentinel114.Assign(ref third, this.GetArcCenterOffset(segment));
						ServiceLocator.InstanceHolder1153.Write(this, ReadDouble(237756), null, null, null, null, first, null, null, second, null, null, null, third, null, null, null, null, null, ReadInt(237764) != 0);
						segment += ReadInt(237768);
						ServiceLocator.Sentinel114.Assign(ref third, ReadDouble(237772));
						position = ServiceLocator.InstanceHolder82.Invoke(this._radius - this._radialStep * segment, this._roundingDigits);
						ServiceLocator.Sentinel114.Assign(ref second, ServiceLocator.InstanceHolder82.Invoke(-this._axialStep, this._roundingDigits));
						ServiceLocator.Sentinel114.Assign(ref first, this.GetArcCenterOffset(segment));
						ServiceLocator.InstanceHolder1153.Write(this, position, null, null, null, null, third, null, null, second, null, null, null, first, null, null, null, null, null, ReadInt(237780) != 0);
						segment += ReadInt(237784);
					}
					else
					{
						ServiceLocator.Sentinel114.Assign(ref first, ServiceLocator.InstanceHolder82.Invoke((this._radius - this._radialStep * segment) / ReadDouble(237788), this._roundingDigits));
						ServiceLocator.Sentinel114.Assign(ref second, ServiceLocator.InstanceHolder82.Invoke(-this._axialStep, this._roundingDigits));
						ServiceLocator.Sentinel114.Assign(ref third, this.GetArcCenterOffset(segment));
						ServiceLocator.InstanceHolder1153.Write(this, ReadDouble(237796), first, null, null, null, null, null, null, second, null, null, null, third, null, null, null, null, null, ReadInt(237804) != 0);
						segment += ReadInt(237808);
						ServiceLocator.Sentinel114.Assign(ref third, ReadDouble(237812));
						double? position = ServiceLocator.InstanceHolder82.Invoke(-(this._radius - this._radialStep * segment), this._roundingDigits);
						ServiceLocator.Sentinel114.Assign(ref second, ServiceLocator.InstanceHolder82.Invoke(-this._axialStep, this._roundingDigits));
						ServiceLocator.Sentinel114.Assign(ref first, this.GetArcCenterOffset(segment));
						ServiceLocator.InstanceHolder1153.Write(this, position, third, null, null, null, null, null, null, second, null, null, null, first, null, null, null, null, null, ReadInt(237820) != 0);
						segment += ReadInt(237824);
						ServiceLocator.Sentinel114.Assign(ref first, ServiceLocator.InstanceHolder82.Invoke(-(this._radius - this._radialStep * segment) / ReadDouble(237828), this._roundingDigits));
						ServiceLocator.Sentinel114.Assign(ref second, ServiceLocator.InstanceHolder82.Invoke(-this._axialStep, this._roundingDigits));
						ServiceLocator.Sentinel114.Assign(ref third, this.GetArcCenterOffset(segment));
						ServiceLocator.InstanceHolder1153.Write(this, ReadDouble(237836), first, null, null, null, null, null, null, second, null, null, null, third, null, null, null, null, null, ReadInt(237844) != 0);
						segment += ReadInt(237848);
						ServiceLocator.Sentinel114.Assign(ref third, ReadDouble(237852));
						position = ServiceLocator.InstanceHolder82.Invoke(this._radius - this._radialStep * segment, this._roundingDigits);
						ServiceLocator.Sentinel114.Assign(ref second, ServiceLocator.InstanceHolder82.Invoke(-this._axialStep, this._roundingDigits));
						ServiceLocator.Sentinel114.Assign(ref first, this.GetArcCenterOffset(segment));
						ServiceLocator.InstanceHolder1153.Write(this, position, third, null, null, null, null, null, null, second, null, null, null, first, null, null, null, null, null, ReadInt(237860) != 0);
						segment += ReadInt(237864);
					}
				}
			}
			else
			{
				// Mirrors the other side's loop with SingletonHolder122 and the opposite signs on
				// the first and third arcs' computed coordinates.
				while (turn < turnCount)
				{
					if (this._workDirection == ReadInt(237872))
					{
						ServiceLocator.Sentinel114.Assign(ref first, ServiceLocator.InstanceHolder82.Invoke(-(this._radius - this._radialStep * segment) / ReadDouble(237876), this._roundingDigits));
						ServiceLocator.Sentinel114.Assign(ref second, ServiceLocator.InstanceHolder82.Invoke(-this._axialStep, this._roundingDigits));
						ServiceLocator.Sentinel114.Assign(ref third, this.GetArcCenterOffset(segment));
						ServiceLocator.SingletonHolder122.Write(this, ReadDouble(237884), null, null, null, null, first, null, null, second, null, null, null, third, null, null, null, null, null, ReadInt(237892) != 0);
						segment += ReadInt(237896);
						ServiceLocator.Sentinel114.Assign(ref third, ReadDouble(237900));
						double? position = ServiceLocator.InstanceHolder82.Invoke(-(this._radius - this._radialStep * segment), this._roundingDigits);
						ServiceLocator.Sentinel114.Assign(ref second, ServiceLocator.InstanceHolder82.Invoke(-this._axialStep, this._roundingDigits));
						ServiceLocator.Sentinel114.Assign(ref first, this.GetArcCenterOffset(segment));
						ServiceLocator.SingletonHolder122.Write(this, position, null, null, null, null, third, null, null, second, null, null, null, first, null, null, null, null, null, ReadInt(237908) != 0);
						segment += ReadInt(237912);
						ServiceLocator.Sentinel114.Assign(ref first, ServiceLocator.InstanceHolder82.Invoke((this._radius - this._radialStep * segment) / ReadDouble(237916), this._roundingDigits));
						ServiceLocator.Sentinel114.Assign(ref second, ServiceLocator.InstanceHolder82.Invoke(-this._axialStep, this._roundingDigits));
						ServiceLocator.Sentinel114.Assign(ref third, this.GetArcCenterOffset(segment));
						ServiceLocator.SingletonHolder122.Write(this, ReadDouble(237924), null, null, null, null, first, null, null, second, null, null, null, third, null, null, null, null, null, ReadInt(237932) != 0);
						segment += ReadInt(237936);
						ServiceLocator.Sentinel114.Assign(ref third, ReadDouble(237940));
						position = ServiceLocator.InstanceHolder82.Invoke(this._radius - this._radialStep * segment, this._roundingDigits);
						ServiceLocator.Sentinel114.Assign(ref second, ServiceLocator.InstanceHolder82.Invoke(-this._axialStep, this._roundingDigits));
						ServiceLocator.Sentinel114.Assign(ref first, this.GetArcCenterOffset(segment));
						ServiceLocator.SingletonHolder122.Write(this, position, null, null, null, null, third, null, null, second, null, null, null, first, null, null, null, null, null, ReadInt(237948) != 0);
						segment += ReadInt(237952);
					}
					else
					{
						ServiceLocator.Sentinel114.Assign(ref first, ServiceLocator.InstanceHolder82.Invoke(-(this._radius - this._radialStep * segment) / ReadDouble(237956), this._roundingDigits));
						ServiceLocator.Sentinel114.Assign(ref second, ServiceLocator.InstanceHolder82.Invoke(-this._axialStep, this._roundingDigits));
						ServiceLocator.Sentinel114.Assign(ref third, this.GetArcCenterOffset(segment));
						ServiceLocator.SingletonHolder122.Write(this, ReadDouble(237964), first, null, null, null, null, null, null, second, null, null, null, third, null, null, null, null, null, ReadInt(237972) != 0);
						segment += ReadInt(237976);
						ServiceLocator.Sentinel114.Assign(ref third, ReadDouble(237980));
						double? position = ServiceLocator.InstanceHolder82.Invoke(-(this._radius - this._radialStep * segment), this._roundingDigits);
						ServiceLocator.Sentinel114.Assign(ref second, ServiceLocator.InstanceHolder82.Invoke(-this._axialStep, this._roundingDigits));
						ServiceLocator.Sentinel114.Assign(ref first, this.GetArcCenterOffset(segment));
						ServiceLocator.SingletonHolder122.Write(this, position, third, null, null, null, null, null, null, second, null, null, null, first, null, null, null, null, null, ReadInt(237988) != 0);
						segment += ReadInt(237992);
						ServiceLocator.Sentinel114.Assign(ref first, ServiceLocator.InstanceHolder82.Invoke((this._radius - this._radialStep * segment) / ReadDouble(237996), this._roundingDigits));
						ServiceLocator.Sentinel114.Assign(ref second, ServiceLocator.InstanceHolder82.Invoke(-this._axialStep, this._roundingDigits));
						ServiceLocator.Sentinel114.Assign(ref third, this.GetArcCenterOffset(segment));
						ServiceLocator.SingletonHolder122.Write(this, ReadDouble(238004), first, null, null, null, null, null, null, second, null, null, null, third, null, null, null, null, null, ReadInt(238012) != 0);
						segment += ReadInt(238016);
						ServiceLocator.Sentinel114.Assign(ref third, ReadDouble(238020));
						position = ServiceLocator.InstanceHolder82.Invoke(this._radius - this._radialStep * segment, this._roundingDigits);
						ServiceLocator.Sentinel114.Assign(ref second, ServiceLocator.InstanceHolder82.Invoke(-this._axialStep, this._roundingDigits));
						ServiceLocator.Sentinel114.Assign(ref first, this.GetArcCenterOffset(segment));
						ServiceLocator.SingletonHolder122.Write(this, position, third, null, null, null, null, null, null, second, null, null, null, first, null, null, null, null, null, ReadInt(238028) != 0);
						segment += ReadInt(238032);
					}
					// The turn counter advances once per four arcs, so the loop emits four arcs
					// for each turn up to turnCount.
					turn += ReadInt(238036);
				}
			}
			// Always finishes the spiral with a stored number of constant-radius passes,
			// independent of the E parameter handled in InterpreteFunction.
			this.MachineIdlePasses(ReadInt(238040));
		}

		// Center offset for an arc ending at the given segment: the shrunken radius divided by a
		// stored divisor, rounded, plus a stored offset. For example, radius 9.25 becomes 9.25
		// divided by the divisor before the offset is added.
		private double GetArcCenterOffset(int segmentIndex)
		{
			double offset = ReadDouble(238044);
			return ServiceLocator.InstanceHolder82.Invoke((this._radius - this._radialStep * segmentIndex) / ReadDouble(238052), this._roundingDigits) + offset;
		}

		// Runs passCount extra turns at a constant radius and Z, with no axial step, using the
		// same four-arc pattern and writer choice as the spiral. A count of zero or less emits
		// nothing.
		private void MachineIdlePasses(int passCount)
		{
			double? first = null;
			double? second = null;
			double? third = null;
			int pass = ReadInt(238060);
			double z;
			// Outside spiral mode the Z parameter value is re-read through InstanceHolder36; in
			// spiral mode the passes run at _targetZ.
			if (!this._spiralMode)
			{
				z = ServiceLocator.InstanceHolder36.Invoke(this, ReadText(3165));
			}
			else
			{
				z = this._targetZ;
			}
			// The machining-side test matches the spiral's choice of writer, so extra passes use
			// the same writer as the spiral they follow.
			if (this._machiningSide == ReadInt(238064))
			{
				for (; pass < passCount; pass += ReadInt(238264))
				{
					// One direction passes z in the third slot with coordinates in the sixth; the
					// other puts the coordinate in the second slot and z in the third.
					if (this._workDirection == ReadInt(238068))
					{
						ServiceLocator.Sentinel114.Assign(ref first, this._finalRadius / ReadDouble(238072));
						ServiceLocator.Sentinel114.Assign(ref second, z);
						ServiceLocator.Sentinel114.Assign(ref third, this._finalRadius / ReadDouble(238088));
						// Every arc here uses _finalRadius alone, divided by stored divisors, so
						// repeated passes retrace the same contour.
						ServiceLocator.InstanceHolder1153.Write(this, ReadDouble(238080), null, second, null, null, first, null, null, null, null, null, null, third, null, null, null, null, null, ReadInt(238096) != 0);
						ServiceLocator.Sentinel114.Assign(ref third, ReadDouble(238100));
						ServiceLocator.Sentinel114.Assign(ref second, z);
						ServiceLocator.Sentinel114.Assign(ref first, this._finalRadius / ReadDouble(238108));
						// The second and fourth arcs end at −_finalRadius and +_finalRadius
						// respectively.
						ServiceLocator.InstanceHolder1153.Write(this, -this._finalRadius, null, second, null, null, third, null, null, null, null, null, null, first, null, null, null, null, null, ReadInt(238116) != 0);
						ServiceLocator.Sentinel114.Assign(ref first, -this._finalRadius / ReadDouble(238120));
						ServiceLocator.Sentinel114.Assign(ref second, z);
						ServiceLocator.Sentinel114.Assign(ref third, this._finalRadius / ReadDouble(238136));
						ServiceLocator.InstanceHolder1153.Write(this, ReadDouble(238128), null, second, null, null, first, null, null, null, null, null, null, third, null, null, null, null, null, ReadInt(238144) != 0);
						ServiceLocator.Sentinel114.Assign(ref third, ReadDouble(238148));
						ServiceLocator.Sentinel114.Assign(ref second, z);
						ServiceLocator.Sentinel114.Assign(ref first, this._finalRadius / ReadDouble(238156));
						ServiceLocator.InstanceHolder1153.Write(this, this._finalRadius, null, second, null, null, third, null, null, null, null, null, null, first, null, null, null, null, null, ReadInt(238164) != 0);
					}
					else
					{
						ServiceLocator.Sentinel114.Assign(ref first, this._finalRadius / ReadDouble(238168));
						ServiceLocator.Sentinel114.Assign(ref second, this._finalRadius / ReadDouble(238184));
						ServiceLocator.InstanceHolder1153.Write(this, ReadDouble(238176), first, z, null, null, null, null, null, null, null, null, null, second, null, null, null, null, null, ReadInt(238192) != 0);
						ServiceLocator.Sentinel114.Assign(ref second, ReadDouble(238196));
						ServiceLocator.Sentinel114.Assign(ref first, this._finalRadius / ReadDouble(238204));
						ServiceLocator.InstanceHolder1153.Write(this, -this._finalRadius, second, z, null, null, null, null, null, null, null, null, null, first, null, null, null, null, null, ReadInt(238212) != 0);
						ServiceLocator.Sentinel114.Assign(ref first, -this._finalRadius / ReadDouble(238216));
						ServiceLocator.Sentinel114.Assign(ref second, this._finalRadius / ReadDouble(238232));
						ServiceLocator.InstanceHolder1153.Write(this, ReadDouble(238224), first, z, null, null, null, null, null, null, null, null, null, second, null, null, null, null, null, ReadInt(238240) != 0);
						ServiceLocator.Sentinel114.Assign(ref second, ReadDouble(238244));
						ServiceLocator.Sentinel114.Assign(ref first, this._finalRadius / ReadDouble(238252));
						ServiceLocator.InstanceHolder1153.Write(this, this._finalRadius, second, z, null, null, null, null, null, null, null, null, null, first, null, null, null, null, null, ReadInt(238260) != 0);
					}
				}
				return;
			}
			// Same four-arc pattern with SingletonHolder122 and opposite signs on the first and
			// third arcs' coordinates.
			while (pass < passCount)
			{
				if (this._workDirection == ReadInt(238268))
				{
					ServiceLocator.Sentinel114.Assign(ref first, -this._finalRadius / ReadDouble(238272));
					ServiceLocator.Sentinel114.Assign(ref second, z);
					ServiceLocator.Sentinel114.Assign(ref third, this._finalRadius / ReadDouble(238288));
					ServiceLocator.SingletonHolder122.Write(this, ReadDouble(238280), null, second, null, null, first, null, null, null, null, null, null, third, null, null, null, null, null, ReadInt(238296) != 0);
					ServiceLocator.Sentinel114.Assign(ref third, ReadDouble(238300));
					ServiceLocator.Sentinel114.Assign(ref second, z);
					ServiceLocator.Sentinel114.Assign(ref first, this._finalRadius / ReadDouble(238308));
					ServiceLocator.SingletonHolder122.Write(this, -this._finalRadius, null, second, null, null, third, null, null, null, null, null, null, first, null, null, null, null, null, ReadInt(238316) != 0);
					ServiceLocator.Sentinel114.Assign(ref first, this._finalRadius / ReadDouble(238320));
					ServiceLocator.Sentinel114.Assign(ref second, z);
					ServiceLocator.Sentinel114.Assign(ref third, this._finalRadius / ReadDouble(238336));
					ServiceLocator.SingletonHolder122.Write(this, ReadDouble(238328), null, second, null, null, first, null, null, null, null, null, null, third, null, null, null, null, null, ReadInt(238344) != 0);
					ServiceLocator.Sentinel114.Assign(ref third, ReadDouble(238348));
					ServiceLocator.Sentinel114.Assign(ref second, z);
					ServiceLocator.Sentinel114.Assign(ref first, this._finalRadius / ReadDouble(238356));
					ServiceLocator.SingletonHolder122.Write(this, this._finalRadius, null, second, null, null, third, null, null, null, null, null, null, first, null, null, null, null, null, ReadInt(238364) != 0);
				}
				else
				{
					ServiceLocator.Sentinel114.Assign(ref first, -this._finalRadius / ReadDouble(238368));
					ServiceLocator.Sentinel114.Assign(ref second, this._finalRadius / ReadDouble(238384));
					ServiceLocator.SingletonHolder122.Write(this, ReadDouble(238376), first, z, null, null, null, null, null, null, null, null, null, second, null, null, null, null, null, ReadInt(238392) != 0);
					ServiceLocator.Sentinel114.Assign(ref second, ReadDouble(238396));
					ServiceLocator.Sentinel114.Assign(ref first, this._finalRadius / ReadDouble(238404));
					ServiceLocator.SingletonHolder122.Write(this, -this._finalRadius, second, z, null, null, null, null, null, null, null, null, null, first, null, null, null, null, null, ReadInt(238412) != 0);
					ServiceLocator.Sentinel114.Assign(ref first, this._finalRadius / ReadDouble(238416));
					ServiceLocator.Sentinel114.Assign(ref second, this._finalRadius / ReadDouble(238432));
					ServiceLocator.SingletonHolder122.Write(this, ReadDouble(238424), first, z, null, null, null, null, null, null, null, null, null, second, null, null, null, null, null, ReadInt(238440) != 0);
					ServiceLocator.Sentinel114.Assign(ref second, ReadDouble(238444));
					ServiceLocator.Sentinel114.Assign(ref first, this._finalRadius / ReadDouble(238452));
					ServiceLocator.SingletonHolder122.Write(this, this._finalRadius, second, z, null, null, null, null, null, null, null, null, null, first, null, null, null, null, null, ReadInt(238460) != 0);
				}
				// The pass counter advances by a stored increment once per four arcs.
				pass += ReadInt(238464);
			}
		}
	}
}
