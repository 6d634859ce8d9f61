/*
 * Turns a cycle call into a spiral of circular moves that widen a bore, plus the positioning moves
 * around it. ValidateSection reads the current axis values, and ValidateCutCycle loads the cycle
 * parameters and sets _isMill. With _isMill set, Z descends along the spiral; without it, only the
 * radius grows while Z stays fixed. CalculateCutToMill turns this into a per-segment radialStep
 * and axialStep. InterpreteFunction then runs the opening codes, the move to the spiral start, the
 * spiral, any empty passes at finalX, the exit move and the closing codes. Every step shares
 * instance fields that earlier steps fill, so the call order in InterpreteFunction must be kept.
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
    /// <summary>
    /// Implements Internal Helicoidal Milling Cycle Pseudofunction
    /// </summary>
    [Function(HelpIdent = "G976", PostProcessor = true, Name = "ISOAnalyzerInternalHelicoidalMillingCycleFunctionName")]

    [MacroParameters(LineOrder = 1, KeyName = "B", ParameterName = "MachiningMode", IsOptional = true, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G976_B_PTO.png", Description = "ISOAnalyzerHexagonalMillingFunctionMachiningModeDescription", ParameterType = typeof(int), Name = "ISOAnalyzerHexagonalMillingFunctionMachiningModeName")]

    [MacroParameters(LineOrder = 2, KeyName = "Q", ParameterName = "SensOfWork", IsOptional = true, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G976_Q_PTO.png", Description = "ISOAnalyzerInternalHelicoidalMillingSensOfWorkDescription", ParameterType = typeof(int), Name = "ISOAnalyzerInternalHelicoidalMillingSensOfWorkName", UnitType = EnumUnitType.Angle)]

    [MacroParameters(LineOrder = 3, KeyName = "F", ParameterName = "MillingFeed", IsOptional = false, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G976_F_PTO.png", Description = "ISOAnalyzerMillingFeedDescription", ParameterType = typeof(double), Name = "ISOAnalyzerMillingFeedName", UnitType = EnumUnitType.Feed)]

    [MacroParameters(LineOrder = 4, KeyName = "E", ParameterName = "EmptyPassesNumber", IsOptional = true, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G976_E_PTO.png", Description = "ISOAnalyzerHexagonalMillingFunctionIdleCutNumberDescription", ParameterType = typeof(int), Name = "ISOAnalyzerHexagonalMillingFunctionIdleCutNumberName", DefaultText = "1")]

    [MacroParameters(LineOrder = 5, KeyName = "X", ParameterName = "FinalDiameter", IsOptional = true, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G976_X_PTO.png", Description = "ISOAnalyzerInternalHelicoidalMillingFinalDiameterDescription", ParameterType = typeof(double), Name = "ISOAnalyzerInternalHelicoidalMillingFinalDiameterName", UnitType = EnumUnitType.Length)]

    [MacroParameters(LineOrder = 6, KeyName = "Z", ParameterName = "FinalPositionZ", IsOptional = true, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G976_Z_PTO.png", Description = "ISOAnalyzerInternalHelicoidalMillingFinalZPositionDescription", ParameterType = typeof(double), Name = "ISOAnalyzerInternalHelicoidalMillingFinalZPositionName", UnitType = EnumUnitType.Length)]

    [MacroParameters(LineOrder = 7, KeyName = "U", ParameterName = "IncrementXByMark", IsOptional = true, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G976_U_PTO.png", Description = "ISOAnalyzerInternalHelicoidalMillingIncrementXByMarkDescription", ParameterType = typeof(double), Name = "ISOAnalyzerInternalHelicoidalMillingIncrementXByMarkName", UnitType = EnumUnitType.Length)]

    [MacroParameters(LineOrder = 8, KeyName = "W", ParameterName = "SpiralDiveDepth", IsOptional = true, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G976_W_PTO.png", Description = "ISOAnalyzerInternalHelicoidalMillingIncrementZByMarkDescription", ParameterType = typeof(double), Name = "ISOAnalyzerInternalHelicoidalMillingIncrementZByMarkName", DefaultText = "0.5", UnitType = EnumUnitType.Length)]

    public class G976_PP_InternalHelicoidalMillingCycle : MacroFunctionBase
    {
        // Selects the depth source. When true, depth is measured along Z down to finalZ in
        // spiralDiveDepth turns and SegmentZ descends. When false, depth is radialStock, taken in
        // incrementXByMark turns, and SegmentZ holds currentZ.
        private bool _isMill;
        // Loaded in ValidateCutCycle and compared with stored constants. It picks which argument
        // slots the arcs use, which approach and exit path is written, and whether the extra start
        // and end services in InitialGCode and FinalGCode run.
        private int _machiningMode;
        // Read in ValidateSection and reused as the sixth move argument in InitialGCode,
        // PositioningForMachining and FinalPositioning. A mismatch with the stored reference only
        // raises a warning; the value read is still used.
        private double currentY;
        // Starting radial value, scaled by a stored constant when read. It stays at its default of
        // zero when its axis does not resolve. radialStock, ArcCenter and every spiral coordinate
        // are computed from it.
        private double currentX;
        // Read only when its axis resolves, and used only for the warning check in
        // ValidateSection.
        private double auxiliaryPosition;
        // Read once in ValidateSection. ValidateCutCycle compares it with the Z parameter to set
        // _isMill. It is the fixed Z that SegmentZ returns in radial mode, and the Z target of the
        // final move when _isMill is set.
        private double currentZ;
        // Axial depth per turn in _isMill mode. TurnCount divides by it, and CalculateCutToMill
        // splits it over segmentsPerTurn segments.
        private double spiralDiveDepth;
        // Number of extra full circles run at finalX after the spiral, on top of the ones
        // SpiralMachining always requests.
        private int emptyPassesNumber;
        // Feed passed to every linear positioning move, and compared with a threshold to choose
        // feedMode.
        private double millingFeed;
        // Target radial value. It gives radialStock, and it is the fixed radius of every arc in
        // EmptyPasses.
        private double finalX;
        // Loaded only when _isMill is set; otherwise it keeps its default of zero and nothing
        // reads it.
        private double finalZ;
        // Written by every call to CutToMill; it only caches the last result.
        private double totalDepth;
        // Written by every call to TurnCount; it only caches the last result.
        private double turnCount;
        // Written by every call to LoopNumber; it holds the whole number of turns actually
        // machined.
        private int roundedTurnCount;
        // Chosen from millingFeed in ValidateCutCycle and handed to PromiseHolder.Apply before the
        // feed moves in PositioningForMachining.
        private int feedMode;
        // Spindle index read in ValidateSection and passed to ParameterSetter at both ends of the
        // cycle.
        private int spindleNumber;
        // LoopNumber() times segmentsPerTurn. SpiralMachining divides it back by segmentsPerTurn
        // to get its turn count.
        private int totalSteps;
        // Radial increment per turn in radial mode. After loading it is scaled by a stored
        // constant, and TurnCount and CalculateCutToMill use the scaled value.
        private double incrementXByMark;
        // Radial growth per segment index. Multiplied by the segment counter, it gives each arc's
        // radius as currentX + radialStep * segment.
        private double radialStep;
        // Z drop per segment index, used only by SegmentZ in _isMill mode.
        private double axialStep;
        // finalX minus currentX, i.e. the radial material still to remove. It is negative when
        // finalX is below currentX.
        private double radialStock;
        // Compared with stored constants to choose the arc writer in WriteArc and the sign order
        // of the arc end points, and checked against tool compensation for warnings.
        private int sensOfWork;
        // Z value from which SegmentZ counts down. It is read after the approach move has been
        // written.
        private double spiralStartZ;

        // Read once when the instance is built. Every per-segment division and totalSteps depend
        // on it, so a zero here would break all of them.
        private int segmentsPerTurn = InterpreterRuntime.NumericConstants.ReadInt32(185332);
        // Decimal count passed to InstanceHolder82.Round for every rounded coordinate.
        private int roundingDecimals = InterpreterRuntime.NumericConstants.ReadInt32(185336);

        /// <summary>
        /// Return a new instance of G976_PP_InternalHelicoidalMillingCycle
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            // Builds a fresh instance for each code element, so all cycle fields start at their
            // defaults and nothing is carried over from an earlier call.
            G976_PP_InternalHelicoidalMillingCycle instance = new G976_PP_InternalHelicoidalMillingCycle();

            // Base properties
            InterpreterRuntime.FunctionBinder.Initialize(instance, _FunctionCodeElement);

            // FunctionBinder.Initialize has already bound the base properties from
            // _FunctionCodeElement at this point, before any interpretation.
            return instance;
        }

        /// <summary>
        /// Interprets the function
        /// </summary>
        protected override void InterpreteFunction()
        {
            // ValidateSection must come first, because ValidateCutCycle compares the Z parameter
            // with currentZ and passes currentX to the finalX loader. A return inside
            // ValidateSection ends only that method; the cycle still goes on with whatever fields
            // were set.
            ValidateSection();
            ValidateCutCycle();
            // FunctionStarter runs after both validations and before any geometry is computed or
            // any move is written.
            InterpreterRuntime.FunctionStarter.Run(this);

            // Needs the parameters loaded above, and sets radialStep, axialStep and totalSteps for
            // SpiralMachining. It also refreshes the cached totalDepth, turnCount and
            // roundedTurnCount.
            CalculateCutToMill();

            double? position = null;

            // In _isMill mode the spiral starts above the hole by ApproachOffset, so the whole
            // number of turns ends at the intended depth. The offset goes in the tenth argument
            // slot of the move.
            if (_isMill)
            {
                InterpreterRuntime.NullableAssigner.Assign(ref position, ApproachOffset());
                InterpreterRuntime.MoveCommandWriter.Write(this, null, null, null, null, null, null, null, null, position, null, null, null, null, null);
            }

            // Read after the approach move rather than reusing currentZ, so SegmentZ counts down
            // from the value the holder reports at this point.
            spiralStartZ = ServiceLocator.InstanceHolder36.GetValue(this, InterpreterRuntime.StringTable.ReadString(3165));

            // Opening codes must precede the positioning move, because they set the spindle, feed
            // limit and currentY position that PositioningForMachining builds on.
            InitialGCode();

            PositioningForMachining();

            // Writes all spiral turns, then the fixed number of empty passes that SpiralMachining
            // itself requests.
            SpiralMachining();

            // Extra empty passes run only when the parameter exceeds the stored threshold. With
            // the default text of the parameter, the outcome depends on that threshold.
            if (emptyPassesNumber > InterpreterRuntime.NumericConstants.ReadInt32(184120))
            {
                EmptyPasses(emptyPassesNumber);
            }

            // The exit move comes before the closing codes, so FinalGCode runs after the tool has
            // left the finished radius.
            FinalPositioning();
            FinalGCode();

            // In _isMill mode, Z is sent back to currentZ as read at the start, undoing the
            // approach shift and the spiral descent.
            if (_isMill)
            {
                InterpreterRuntime.NullableAssigner.Assign(ref position, currentZ);
                InterpreterRuntime.MoveCommandWriter.Write(this, null, null, position, null, null, null, null, null, null, null, null, null, null, null);
            }

            // End hook runs last, after every move of the cycle has been written.
            ServiceLocator.FunctionEndHook.Run(this);
        }

        /// <summary>
        /// Checks the machine axes and reads the current positions
        /// </summary>
        private void ValidateSection()
        {
            // The axis is looked up for the spindle selected in the current context. If it is
            // missing, a warning is issued and the remaining readings are skipped, so currentY,
            // currentZ and currentX keep their default of zero.
            if (ServiceLocator.SingletonHolder0945.Resolve(InterpreterRuntime.AxisIndexProvider.GetContext(this), ServiceLocator.Sentinel5.SelectSpindle(InterpreterRuntime.AxisIndexProvider.GetContext(this)), (EnumAxisDirection)InterpreterRuntime.NumericConstants.ReadInt32(184124)) == null)
            {
                InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.ReadString(13324), null);
                return;
            }

            // Same lookup for a second axis direction, with the same warning and early exit.
            if (ServiceLocator.SingletonHolder0945.Resolve(InterpreterRuntime.AxisIndexProvider.GetContext(this), ServiceLocator.Sentinel5.SelectSpindle(InterpreterRuntime.AxisIndexProvider.GetContext(this)), (EnumAxisDirection)InterpreterRuntime.NumericConstants.ReadInt32(184128)) == null)
            {
                InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.ReadString(13324), null);
                return;
            }

            // Stored for InitialGCode and FinalGCode, which both pass it to ParameterSetter.
            spindleNumber = ServiceLocator.StaticHolder026.Get(this);

            // Current values are read by string-table keys. The key used for currentZ is also the
            // parameter name that ValidateCutCycle compares against it.
            currentY = ServiceLocator.InstanceHolder36.GetValue(this, InterpreterRuntime.StringTable.ReadString(2876));
            currentZ = ServiceLocator.InstanceHolder36.GetValue(this, InterpreterRuntime.StringTable.ReadString(3165));

            // A currentY that differs from the stored reference only warns; the cycle still
            // positions with the value read.
            if (currentY != InterpreterRuntime.NumericConstants.ReadDouble(184132))
            {
                InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.ReadString(37510), null);
            }

            // currentX is read only when this axis exists. Otherwise, a call that names either of
            // the two radial parameters warns and returns, which leaves currentX at zero and skips
            // the auxiliary check.
            if (ServiceLocator.SingletonHolder0945.Resolve(InterpreterRuntime.AxisIndexProvider.GetContext(this), ServiceLocator.Sentinel5.SelectSpindle(InterpreterRuntime.AxisIndexProvider.GetContext(this)), (EnumAxisDirection)InterpreterRuntime.NumericConstants.ReadInt32(184140)) != null)
            {
                // The raw axis value is scaled by a stored constant; finalX and incrementXByMark
                // are also scaled relative to this value.
                currentX = ServiceLocator.InstanceHolder36.GetValue(this, InterpreterRuntime.StringTable.ReadString(2879)) * InterpreterRuntime.NumericConstants.ReadDouble(184144);
            }
            else if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(2879))
                     || InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(8329)))
            {
                InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.ReadString(13324), null);
                return;
            }

            // The auxiliary axis is optional. When present, its value must match the stored
            // reference or a warning is issued.
            if (ServiceLocator.SingletonHolder0945.Resolve(InterpreterRuntime.AxisIndexProvider.GetContext(this), ServiceLocator.Sentinel5.SelectSpindle(InterpreterRuntime.AxisIndexProvider.GetContext(this)), (EnumAxisDirection)InterpreterRuntime.NumericConstants.ReadInt32(184152)) != null)
            {
                auxiliaryPosition = ServiceLocator.InstanceHolder36.GetValue(this, InterpreterRuntime.StringTable.ReadString(2873));

                if (auxiliaryPosition != InterpreterRuntime.NumericConstants.ReadDouble(184156))
                {
                    InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.ReadString(37732), null);
                }
            }
            else if (ParameterValue<int>(InterpreterRuntime.StringTable.ReadString(4855)) == InterpreterRuntime.NumericConstants.ReadInt32(184164))
            {
                // Without the auxiliary axis, the parameter that later fills _machiningMode is
                // read directly here. That read happens before ValidateCutCycle loads the field,
                // and one stored value of it raises a warning.
                InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.ReadString(13324), null);
            }
        }

        /// <summary>
        /// Reads and validates the cycle parameters
        /// </summary>
        private void ValidateCutCycle()
        {
            // Reusable nullable argument, reassigned before each loader call that needs an extra
            // value.
            double? value = null;

            // Compensation of the channel built from the current machine and spindle. It is used
            // only by the warnings further down.
            EnumToolCompensation toolCompensation = ServiceLocator.ColorPalette.GetCompensation(
                ServiceLocator.SingletonHolder0733.CreateChannel(
                    ServiceLocator.SingletonHolder0163.SelectMachine(InterpreterRuntime.AxisIndexProvider.GetContext(this)),
                    ServiceLocator.Sentinel5.SelectSpindle(InterpreterRuntime.AxisIndexProvider.GetContext(this))));

            // _isMill takes one stored value when the Z parameter is given and differs from
            // currentZ, and another when it is absent or equal. A Z equal to currentZ therefore
            // counts as no axial depth.
            if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(3165))
                && ParameterValue<double>(InterpreterRuntime.StringTable.ReadString(3165)) != currentZ)
            {
                _isMill = InterpreterRuntime.NumericConstants.ReadInt32(184168) != 0;
            }
            else
            {
                _isMill = InterpreterRuntime.NumericConstants.ReadInt32(184172) != 0;
            }

            // Each ParameterLoader.Apply fills the ref field from the named cycle parameter. It
            // takes two flags and three numeric limits or defaults from stored constants, whose
            // meaning ParameterLoader defines.
            InterpreterRuntime.ParameterLoader.Apply(this, ref _machiningMode, InterpreterRuntime.StringTable.ReadString(4855),
                new bool?(InterpreterRuntime.NumericConstants.ReadInt32(184176) != 0),
                new bool?(InterpreterRuntime.NumericConstants.ReadInt32(184180) != 0),
                new double?(InterpreterRuntime.NumericConstants.ReadInt32(184184)),
                new double?(InterpreterRuntime.NumericConstants.ReadInt32(184188)),
                new double?(InterpreterRuntime.NumericConstants.ReadInt32(184192)));

            // Loads emptyPassesNumber; InterpreteFunction compares it with its threshold later.
            InterpreterRuntime.ParameterLoader.Apply(this, ref emptyPassesNumber, InterpreterRuntime.StringTable.ReadString(9089),
                new bool?(InterpreterRuntime.NumericConstants.ReadInt32(184196) != 0),
                new bool?(InterpreterRuntime.NumericConstants.ReadInt32(184200) != 0),
                new double?(InterpreterRuntime.NumericConstants.ReadDouble(184204)),
                new double?(InterpreterRuntime.NumericConstants.ReadDouble(184212)),
                new double?(InterpreterRuntime.NumericConstants.ReadDouble(184220)));

            // The nullable value sits in a different slot for each MacroBlockWriter.Invoke call.
            // For the feed it is the middle numeric slot, for the dive depth the first, and for
            // finalZ the last. Keep the slot when editing.
            InterpreterRuntime.NullableAssigner.Assign(ref value, InterpreterRuntime.NumericConstants.ReadDouble(184236));
            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref millingFeed, InterpreterRuntime.StringTable.ReadString(8338),
                new bool?(InterpreterRuntime.NumericConstants.ReadInt32(184228) != 0),
                new bool?(InterpreterRuntime.NumericConstants.ReadInt32(184232) != 0),
                new bool?(InterpreterRuntime.NumericConstants.ReadInt32(184244) != 0),
                new bool?(InterpreterRuntime.NumericConstants.ReadInt32(184248) != 0),
                null,
                value,
                new double?(InterpreterRuntime.NumericConstants.ReadDouble(184252)));

            // Loads sensOfWork, which chooses the arc writer and the sign order throughout
            // SpiralMachining and EmptyPasses.
            InterpreterRuntime.ParameterLoader.Apply(this, ref sensOfWork, InterpreterRuntime.StringTable.ReadString(9098),
                new bool?(InterpreterRuntime.NumericConstants.ReadInt32(184260) != 0),
                new bool?(InterpreterRuntime.NumericConstants.ReadInt32(184264) != 0),
                new double?(InterpreterRuntime.NumericConstants.ReadInt32(184268)),
                new double?(InterpreterRuntime.NumericConstants.ReadInt32(184272)),
                new double?(InterpreterRuntime.NumericConstants.ReadInt32(184276)));

            InterpreterRuntime.NullableAssigner.Assign(ref value, InterpreterRuntime.NumericConstants.ReadDouble(184288));
            // Loads spiralDiveDepth with the prepared value in the first numeric slot. It is
            // loaded in both modes, but only _isMill code reads it.
            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref spiralDiveDepth, InterpreterRuntime.StringTable.ReadString(8335),
                new bool?(InterpreterRuntime.NumericConstants.ReadInt32(184280) != 0),
                new bool?(InterpreterRuntime.NumericConstants.ReadInt32(184284) != 0),
                new bool?(InterpreterRuntime.NumericConstants.ReadInt32(184296) != 0),
                new bool?(InterpreterRuntime.NumericConstants.ReadInt32(184300) != 0),
                value,
                new double?(InterpreterRuntime.NumericConstants.ReadDouble(184304)),
                new double?(InterpreterRuntime.NumericConstants.ReadDouble(184312)));

            // currentX is handed to the finalX loader; finalX then gives radialStock below.
            InterpreterRuntime.NullableAssigner.Assign(ref value, currentX);
            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref finalX, InterpreterRuntime.StringTable.ReadString(2879),
                new bool?(InterpreterRuntime.NumericConstants.ReadInt32(184320) != 0),
                new bool?(InterpreterRuntime.NumericConstants.ReadInt32(184324) != 0),
                new bool?(InterpreterRuntime.NumericConstants.ReadInt32(184328) != 0),
                new bool?(InterpreterRuntime.NumericConstants.ReadInt32(184332) != 0),
                null,
                value,
                new double?(InterpreterRuntime.NumericConstants.ReadDouble(184336)));

            // Exactly one of finalZ and incrementXByMark is loaded, depending on _isMill. The
            // other keeps its default of zero, which the branches of CutToMill and TurnCount never
            // read.
            if (_isMill)
            {
                InterpreterRuntime.NullableAssigner.Assign(ref value, currentZ);
                // currentZ is passed in the last numeric slot, unlike the other loaders.
                InterpreterRuntime.MacroBlockWriter.Invoke(this, ref finalZ, InterpreterRuntime.StringTable.ReadString(3165),
                    new bool?(InterpreterRuntime.NumericConstants.ReadInt32(184344) != 0),
                    new bool?(InterpreterRuntime.NumericConstants.ReadInt32(184348) != 0),
                    new bool?(InterpreterRuntime.NumericConstants.ReadInt32(184352) != 0),
                    new bool?(InterpreterRuntime.NumericConstants.ReadInt32(184356) != 0),
                    null,
                    new double?(InterpreterRuntime.NumericConstants.ReadDouble(184360)),
                    value);
            }
            else
            {
                InterpreterRuntime.NullableAssigner.Assign(ref value, InterpreterRuntime.NumericConstants.ReadDouble(184376));
                InterpreterRuntime.MacroBlockWriter.Invoke(this, ref incrementXByMark, InterpreterRuntime.StringTable.ReadString(8329),
                    new bool?(InterpreterRuntime.NumericConstants.ReadInt32(184368) != 0),
                    new bool?(InterpreterRuntime.NumericConstants.ReadInt32(184372) != 0),
                    new bool?(InterpreterRuntime.NumericConstants.ReadInt32(184384) != 0),
                    new bool?(InterpreterRuntime.NumericConstants.ReadInt32(184388) != 0),
                    null,
                    value,
                    new double?(InterpreterRuntime.NumericConstants.ReadDouble(184392)));

                // Scaled by a stored constant after loading, like currentX in ValidateSection, so
                // TurnCount and the radial steps use consistent units.
                incrementXByMark *= InterpreterRuntime.NumericConstants.ReadDouble(184400);
            }

            // millingFeed below the stored threshold selects one feed mode; any other value
            // selects the second.
            if (millingFeed < InterpreterRuntime.NumericConstants.ReadDouble(184408))
            {
                feedMode = InterpreterRuntime.NumericConstants.ReadInt32(184416);
            }
            else
            {
                feedMode = InterpreterRuntime.NumericConstants.ReadInt32(184420);
            }

            // For example, finalX 40 and currentX 30 give 10. In radial mode this is the whole
            // depth that CutToMill returns.
            radialStock = finalX - currentX;

            // Neither the increment parameter nor the Z parameter was given, so no depth source
            // was supplied. This only warns.
            if (!InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(8329))
                && !InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(3165)))
            {
                List<object> parameters = InterpreterRuntime.ObjectListFactory.CreateList();
                InterpreterRuntime.ListAdder.Add(parameters, InterpreterRuntime.StringTable.ReadString(37839));
                InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.ReadString(13587), parameters);
            }

            // A dive depth given while _isMill is false warns, because radial mode never reads
            // spiralDiveDepth.
            if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(8335)) && !_isMill)
            {
                List<object> parameters = InterpreterRuntime.ObjectListFactory.CreateList();
                InterpreterRuntime.ListAdder.Add(parameters, InterpreterRuntime.StringTable.ReadString(3165));
                InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.ReadString(13587), parameters);
            }

            // An increment given together with an axial Z is reported as an error naming both
            // parameters; in that mode incrementXByMark is never loaded.
            if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(8329)) && _isMill)
            {
                ServiceLocator.ErrorReporter.ReportError(this, InterpreterRuntime.StringTable.ReadString(8329), InterpreterRuntime.StringTable.ReadString(3165), "", "", "");
            }

            // One stored sensOfWork value combined with one stored compensation value warns with
            // its own message and argument.
            if (sensOfWork == InterpreterRuntime.NumericConstants.ReadInt32(184424) && (int)toolCompensation == InterpreterRuntime.NumericConstants.ReadInt32(184428))
            {
                List<object> parameters = InterpreterRuntime.ObjectListFactory.CreateList();
                InterpreterRuntime.ListAdder.Add(parameters, InterpreterRuntime.StringTable.ReadString(37850));
                InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.ReadString(37855), parameters);
            }

            // The complementary combination of sensOfWork and compensation warns with a second
            // message.
            if (sensOfWork == InterpreterRuntime.NumericConstants.ReadInt32(184432) && (int)toolCompensation == InterpreterRuntime.NumericConstants.ReadInt32(184436))
            {
                List<object> parameters = InterpreterRuntime.ObjectListFactory.CreateList();
                InterpreterRuntime.ListAdder.Add(parameters, InterpreterRuntime.StringTable.ReadString(38001));
                InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.ReadString(38006), parameters);
            }

            // With any non-default compensation, a currentX below the value from FeedModeReader
            // warns and returns, which skips the last check.
            if (toolCompensation != default(EnumToolCompensation) && currentX < InterpreterRuntime.FeedModeReader.Read(this))
            {
                InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.ReadString(37617), null);
                return;
            }

            // Final lower-bound check on currentX. It shares the message of the compensation check
            // above.
            if (currentX < InterpreterRuntime.NumericConstants.ReadDouble(184440))
            {
                InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.ReadString(37617), null);
            }
        }

        /// <summary>
        /// Calculates the radial and axial steps of each segment
        /// </summary>
        private void CalculateCutToMill()
        {
            // LoopNumber calls TurnCount and CutToMill, so this line also refreshes all three
            // cached depth fields.
            totalSteps = LoopNumber() * segmentsPerTurn;

            if (!_isMill)
            {
                // The correction defaults to a stored constant and is replaced only when rounding
                // added turns.
                double correction = InterpreterRuntime.NumericConstants.ReadDouble(184448);

                if (LoopNumber() > TurnCount())
                {
                    // Spreads the extra turns so the radius still grows by exactly radialStock.
                    // Example: incrementXByMark 1 and radialStock 2.5 give TurnCount 2.5. If
                    // LoopNumber returned 3, the correction is 0.5 / 3 / segmentsPerTurn, so
                    // radialStep is (5/6) / segmentsPerTurn. Over 3 * segmentsPerTurn segments
                    // that adds up to 2.5.
                    correction = (LoopNumber() - TurnCount()) * incrementXByMark / LoopNumber() / segmentsPerTurn;
                }

                radialStep = incrementXByMark / segmentsPerTurn - correction;
                // Radial mode keeps axialStep at a stored constant; SegmentZ ignores it there and
                // returns currentZ.
                axialStep = InterpreterRuntime.NumericConstants.ReadDouble(184456);
            }
            else
            {
                // Splits radialStock evenly over all segments. Example: radialStock 4 over a
                // totalSteps of 32 gives 0.125 per segment.
                radialStep = radialStock / totalSteps;
                // Each block of segmentsPerTurn segments descends one spiralDiveDepth. The spiral
                // therefore reaches LoopNumber() times spiralDiveDepth below spiralStartZ, which
                // is more than CutToMill when turns were rounded up.
                axialStep = spiralDiveDepth / segmentsPerTurn;
            }
        }

        /// <summary>
        /// Calculates the offset of the approach position
        /// </summary>
        private double ApproachOffset()
        {
            // CutToMill / TurnCount equals the per-turn depth, so this is the overshoot from
            // rounding up turns. Example: CutToMill 3 and spiralDiveDepth 0.8 give TurnCount 3.75.
            // If LoopNumber returned 4, the offset is 4 * 0.8 - 3 = 0.2. Zero depth makes it 0/0,
            // which is NaN.
            return LoopNumber() * CutToMill() / TurnCount() - CutToMill();
        }

        /// <summary>
        /// Calculates the depth to be machined
        /// </summary>
        private double CutToMill()
        {
            if (_isMill)
            {
                // Reads the live Z value on each call, not currentZ. Abs makes the depth positive
                // whichever side finalZ lies on. Every call in the cycle happens before the
                // approach move is written.
                totalDepth = InterpreterRuntime.MathOps.Abs(ServiceLocator.InstanceHolder36.GetValue(this, InterpreterRuntime.StringTable.ReadString(3165)) - finalZ);
            }
            else
            {
                // In radial mode the depth is radialStock, which can be negative when finalX is
                // below currentX.
                totalDepth = radialStock;
            }

            return totalDepth;
        }

        /// <summary>
        /// Calculates the number of turns needed to reach the depth
        /// </summary>
        private double TurnCount()
        {
            if (_isMill)
            {
                // Example: a depth of 3 with spiralDiveDepth 0.8 gives 3.75 turns. A zero divisor
                // yields infinity or NaN in double arithmetic rather than an exception.
                turnCount = CutToMill() / spiralDiveDepth;
            }
            else
            {
                // Uses the scaled incrementXByMark, matching the scaled currentX inside
                // radialStock.
                turnCount = CutToMill() / incrementXByMark;
            }

            return turnCount;
        }

        /// <summary>
        /// Calculates the loops number
        /// </summary>
        private int LoopNumber()
        {
            // TurnCount is recomputed on each of its calls here, re-reading CutToMill every time.
            // A fractional part that differs from the stored reference takes the floor plus a
            // stored increment; otherwise the value is used as is.
            if (TurnCount() - ServiceLocator.FloorCalculator.Floor(TurnCount()) != InterpreterRuntime.NumericConstants.ReadDouble(184464))
            {
                roundedTurnCount = (int)(ServiceLocator.FloorCalculator.Floor(TurnCount()) + InterpreterRuntime.NumericConstants.ReadDouble(184472));
            }
            else
            {
                // The cast truncates toward zero, which for a whole positive TurnCount keeps its
                // value.
                roundedTurnCount = (int)TurnCount();
            }

            // When the remainder of the rounded count by a stored divisor equals a stored value, a
            // stored increment is added. The returned count can therefore exceed the rounded
            // TurnCount.
            if (roundedTurnCount % InterpreterRuntime.NumericConstants.ReadInt32(184480) == InterpreterRuntime.NumericConstants.ReadInt32(184484))
            {
                roundedTurnCount += InterpreterRuntime.NumericConstants.ReadInt32(184488);
            }

            return roundedTurnCount;
        }

        /// <summary>
        /// Calculates the initial position for machining
        /// </summary>
        private void InitialGCode()
        {
            // Passes the spindle read in ValidateSection to ParameterSetter before any move of the
            // cycle.
            InterpreterRuntime.ParameterSetter.Set(this, spindleNumber);

            double? position = null;
            // Position stays null here, so SliderHolder.Apply gets only the spindle and no target.
            ServiceLocator.SliderHolder.Apply(this, spindleNumber, position);

            // Feed limit is set from a stored constant before the first positioning move.
            InterpreterRuntime.FeedLimitApplier.Apply(this, new double?(InterpreterRuntime.NumericConstants.ReadDouble(184492)));

            // Moves to currentY in the sixth argument slot, so the later positioning moves start
            // from the value read in ValidateSection.
            InterpreterRuntime.NullableAssigner.Assign(ref position, currentY);
            InterpreterRuntime.MoveCommandWriter.Write(this, null, null, null, null, null, position, null, null, null, null, null, null, null, null);

            // Two flags from stored constants are applied before the optional start service.
            ServiceLocator.SingletonHolder007.Set(this, InterpreterRuntime.NumericConstants.ReadInt32(184500) != 0, InterpreterRuntime.NumericConstants.ReadInt32(184504) != 0);

            // The extra start service runs only for one stored machining mode; FinalGCode has its
            // own check for the end service.
            if (_machiningMode == InterpreterRuntime.NumericConstants.ReadInt32(184508))
            {
                ServiceLocator.SelfHolder118.Run(this);
            }
        }

        /// <summary>
        /// Closes the cycle
        /// </summary>
        private void FinalGCode()
        {
            // End service runs only when _machiningMode matches the stored value checked here.
            if (_machiningMode == InterpreterRuntime.NumericConstants.ReadInt32(184512))
            {
                ServiceLocator.Sentinel54.Run(this);
            }

            // Passes the spindle to ParameterSetter again, mirroring InitialGCode.
            InterpreterRuntime.ParameterSetter.Set(this, spindleNumber);
        }

        /// <summary>
        /// Moves to the starting point of the spiral
        /// </summary>
        private void PositioningForMachining()
        {
            // Nullable holders reused for the position and feed arguments of each move.
            double? position = null;
            double? feed = null;

            // For one machining mode, the start is reached with currentX and currentY, and no
            // second radial slot is used. Every other mode takes the path further down.
            if (_machiningMode == InterpreterRuntime.NumericConstants.ReadInt32(184516))
            {
                // Each step is bracketed by PreStepHandler and StepCompleter.
                // PostStepHandler.Prepare follows the first pre-step only.
                InterpreterRuntime.PreStepHandler.Handle(this);
                InterpreterRuntime.PostStepHandler.Prepare(this);

                InterpreterRuntime.NullableAssigner.Assign(ref position, currentY);
                InterpreterRuntime.MoveCommandWriter.Write(this, new double?(currentX), null, null, null, null, position, null, null, null, null, null, null, null, null);
                InterpreterRuntime.StepCompleter.Complete(this);

                // Feed mode chosen from millingFeed is applied before the first feed move.
                ServiceLocator.PromiseHolder.Apply(this, feedMode);

                InterpreterRuntime.NullableAssigner.Assign(ref position, currentY);
                InterpreterRuntime.NullableAssigner.Assign(ref feed, millingFeed);
                // Feed move at millingFeed to the same currentX and currentY as the preceding
                // positioning move.
                InterpreterRuntime.LinearMoveWriter.Write(this, new double?(currentX), null, null, null, null, position, null, null, null, null, null, feed, null, null, null);

                InterpreterRuntime.PreStepHandler.Handle(this);
                // InstanceHolder1039 is reset between the two feed moves, and the second one
                // repeats the same target.
                ServiceLocator.InstanceHolder1039.Reset(this);

                InterpreterRuntime.NullableAssigner.Assign(ref position, currentY);
                InterpreterRuntime.NullableAssigner.Assign(ref feed, millingFeed);
                InterpreterRuntime.LinearMoveWriter.Write(this, new double?(currentX), null, null, null, null, position, null, null, null, null, null, feed, null, null, null);
                InterpreterRuntime.StepCompleter.Complete(this);
                return;
            }

            // Other machining modes: the same bracketing, but moves carry currentX with a stored
            // value in the second slot instead of currentY.
            InterpreterRuntime.PreStepHandler.Handle(this);
            InterpreterRuntime.PostStepHandler.Prepare(this);

            // Positioning move to currentX with a stored value in the second slot.
            InterpreterRuntime.MoveCommandWriter.Write(this, new double?(currentX), new double?(InterpreterRuntime.NumericConstants.ReadDouble(184520)), null, null, null, null, null, null, null, null, null, null, null, null);
            InterpreterRuntime.StepCompleter.Complete(this);

            InterpreterRuntime.PreStepHandler.Handle(this);
            // Here PromiseHolder.Apply and InstanceHolder1039.Reset both come after the pre-step
            // and before the single feed move.
            ServiceLocator.PromiseHolder.Apply(this, feedMode);
            ServiceLocator.InstanceHolder1039.Reset(this);

            InterpreterRuntime.NullableAssigner.Assign(ref feed, millingFeed);
            // One feed move at millingFeed, with a second stored value in the second slot.
            InterpreterRuntime.LinearMoveWriter.Write(this, new double?(currentX), new double?(InterpreterRuntime.NumericConstants.ReadDouble(184528)), null, null, null, null, null, null, null, null, null, feed, null, null, null);
            InterpreterRuntime.StepCompleter.Complete(this);
        }

        /// <summary>
        /// Moves out of the machined hole
        /// </summary>
        private void FinalPositioning()
        {
            double? position = null;
            double? feed = null;

            // The exit uses the same machining-mode test as PositioningForMachining, so approach
            // and exit paths stay paired.
            if (_machiningMode == InterpreterRuntime.NumericConstants.ReadInt32(184536))
            {
                InterpreterRuntime.PreStepHandler.Handle(this);
                // SerializerHolder runs after the pre-step and before the exit moves, in both
                // branches.
                ServiceLocator.SerializerHolder.Run(this);

                InterpreterRuntime.NullableAssigner.Assign(ref position, currentY);
                InterpreterRuntime.NullableAssigner.Assign(ref feed, millingFeed);
                // First exit move at millingFeed to currentX divided by a stored constant, at
                // currentY.
                InterpreterRuntime.LinearMoveWriter.Write(this, new double?(currentX / InterpreterRuntime.NumericConstants.ReadDouble(184540)), null, null, null, null, position, null, null, null, null, null, feed, null, null, null);
                InterpreterRuntime.StepCompleter.Complete(this);

                InterpreterRuntime.NullableAssigner.Assign(ref position, currentY);
                InterpreterRuntime.NullableAssigner.Assign(ref feed, millingFeed);
                // Back to currentX at currentY. This branch returns without a StepCompleter call
                // after this move.
                InterpreterRuntime.LinearMoveWriter.Write(this, new double?(currentX), null, null, null, null, position, null, null, null, null, null, feed, null, null, null);
                return;
            }

            // Other modes: one exit step, closed by StepCompleter.
            InterpreterRuntime.PreStepHandler.Handle(this);
            ServiceLocator.SerializerHolder.Run(this);

            InterpreterRuntime.NullableAssigner.Assign(ref feed, millingFeed);
            // Feed move to currentX with a stored value in the second slot, at millingFeed.
            InterpreterRuntime.LinearMoveWriter.Write(this, new double?(currentX), new double?(InterpreterRuntime.NumericConstants.ReadDouble(184548)), null, null, null, null, null, null, null, null, null, feed, null, null, null);
            InterpreterRuntime.StepCompleter.Complete(this);
        }

        /// <summary>
        /// Machines the spiral, turn by turn
        /// </summary>
        private void SpiralMachining()
        {
            // Nullable holders for the radial end coordinate, the Z value and the arc centre,
            // refilled for every arc.
            double? lateral = null;
            double? depth = null;
            double? centre = null;
            // The segment index persists across turns. Each arc reads it for radius, Z and centre,
            // then advances it, so the radius grows and Z falls continuously from turn to turn.
            int segment = InterpreterRuntime.NumericConstants.ReadInt32(184556);
            int turn = InterpreterRuntime.NumericConstants.ReadInt32(184560);
            // Equals LoopNumber() as computed in CalculateCutToMill, because totalSteps was built
            // as that count times segmentsPerTurn.
            int turns = totalSteps / segmentsPerTurn;

            // One stored sensOfWork value writes every arc with CircularMoveWriter; any other
            // value uses ArcMoveWriter.
            if (sensOfWork == InterpreterRuntime.NumericConstants.ReadInt32(184564))
            {
                for (; turn < turns; turn += InterpreterRuntime.NumericConstants.ReadInt32(184732))
                {
                    // Each turn writes four arcs. For one machining mode, Z goes in the third slot
                    // and the lateral value in the sixth; for the other, lateral goes in the
                    // second slot and Z in the third.
                    if (_machiningMode == InterpreterRuntime.NumericConstants.ReadInt32(184568))
                    {
                        // Radius currentX + radialStep * segment, negated, divided by a stored
                        // constant and rounded. Example: currentX 30, radialStep 0.125 and segment
                        // 8 give a radius of 31 before the divisor.
                        InterpreterRuntime.NullableAssigner.Assign(ref lateral, ServiceLocator.InstanceHolder82.Round(-(currentX + radialStep * segment) / InterpreterRuntime.NumericConstants.ReadDouble(184572), roundingDecimals));
                        InterpreterRuntime.NullableAssigner.Assign(ref depth, SegmentZ(segment));
                        InterpreterRuntime.NullableAssigner.Assign(ref centre, ArcCenter(segment));
                        WriteArc(true, InterpreterRuntime.NumericConstants.ReadDouble(184580), null, depth, lateral, centre, InterpreterRuntime.NumericConstants.ReadInt32(184588) != 0);
                        // Advance after the arc, so radius, Z and centre of the next arc use the
                        // new index.
                        segment += InterpreterRuntime.NumericConstants.ReadInt32(184592);

                        InterpreterRuntime.NullableAssigner.Assign(ref lateral, InterpreterRuntime.NumericConstants.ReadDouble(184596));
                        InterpreterRuntime.NullableAssigner.Assign(ref depth, SegmentZ(segment));
                        InterpreterRuntime.NullableAssigner.Assign(ref centre, ArcCenter(segment));
                        // Second arc: the lateral slot gets a stored constant and the first slot
                        // gets the full negated radius.
                        WriteArc(true, ServiceLocator.InstanceHolder82.Round(-(currentX + radialStep * segment), roundingDecimals), null, depth, lateral, centre, InterpreterRuntime.NumericConstants.ReadInt32(184604) != 0);
                        segment += InterpreterRuntime.NumericConstants.ReadInt32(184608);

                        // Third and fourth arcs repeat the first two with positive signs, which
                        // completes the turn.
                        InterpreterRuntime.NullableAssigner.Assign(ref lateral, ServiceLocator.InstanceHolder82.Round((currentX + radialStep * segment) / InterpreterRuntime.NumericConstants.ReadDouble(184612), roundingDecimals));
                        InterpreterRuntime.NullableAssigner.Assign(ref depth, SegmentZ(segment));
                        InterpreterRuntime.NullableAssigner.Assign(ref centre, ArcCenter(segment));
                        WriteArc(true, InterpreterRuntime.NumericConstants.ReadDouble(184620), null, depth, lateral, centre, InterpreterRuntime.NumericConstants.ReadInt32(184628) != 0);
                        segment += InterpreterRuntime.NumericConstants.ReadInt32(184632);

                        InterpreterRuntime.NullableAssigner.Assign(ref lateral, InterpreterRuntime.NumericConstants.ReadDouble(184636));
                        InterpreterRuntime.NullableAssigner.Assign(ref depth, SegmentZ(segment));
                        InterpreterRuntime.NullableAssigner.Assign(ref centre, ArcCenter(segment));
                        WriteArc(true, ServiceLocator.InstanceHolder82.Round(currentX + radialStep * segment, roundingDecimals), null, depth, lateral, centre, InterpreterRuntime.NumericConstants.ReadInt32(184644) != 0);
                        segment += InterpreterRuntime.NumericConstants.ReadInt32(184648);
                    }
                    else
                    {
                        // Same four-arc turn with the other slot layout. Here SegmentZ is passed
                        // straight into the third slot.
                        InterpreterRuntime.NullableAssigner.Assign(ref lateral, ServiceLocator.InstanceHolder82.Round(-(currentX + radialStep * segment) / InterpreterRuntime.NumericConstants.ReadDouble(184652), roundingDecimals));
                        InterpreterRuntime.NullableAssigner.Assign(ref centre, ArcCenter(segment));
                        WriteArc(true, InterpreterRuntime.NumericConstants.ReadDouble(184660), lateral, SegmentZ(segment), null, centre, InterpreterRuntime.NumericConstants.ReadInt32(184668) != 0);
                        segment += InterpreterRuntime.NumericConstants.ReadInt32(184672);

                        InterpreterRuntime.NullableAssigner.Assign(ref lateral, InterpreterRuntime.NumericConstants.ReadDouble(184676));
                        InterpreterRuntime.NullableAssigner.Assign(ref centre, ArcCenter(segment));
                        WriteArc(true, ServiceLocator.InstanceHolder82.Round(-(currentX + radialStep * segment), roundingDecimals), lateral, SegmentZ(segment), null, centre, InterpreterRuntime.NumericConstants.ReadInt32(184684) != 0);
                        segment += InterpreterRuntime.NumericConstants.ReadInt32(184688);

                        InterpreterRuntime.NullableAssigner.Assign(ref lateral, ServiceLocator.InstanceHolder82.Round((currentX + radialStep * segment) / InterpreterRuntime.NumericConstants.ReadDouble(184692), roundingDecimals));
                        InterpreterRuntime.NullableAssigner.Assign(ref centre, ArcCenter(segment));
                        WriteArc(true, InterpreterRuntime.NumericConstants.ReadDouble(184700), lateral, SegmentZ(segment), null, centre, InterpreterRuntime.NumericConstants.ReadInt32(184708) != 0);
                        segment += InterpreterRuntime.NumericConstants.ReadInt32(184712);

                        InterpreterRuntime.NullableAssigner.Assign(ref lateral, InterpreterRuntime.NumericConstants.ReadDouble(184716));
                        InterpreterRuntime.NullableAssigner.Assign(ref centre, ArcCenter(segment));
                        WriteArc(true, ServiceLocator.InstanceHolder82.Round(currentX + radialStep * segment, roundingDecimals), lateral, SegmentZ(segment), null, centre, InterpreterRuntime.NumericConstants.ReadInt32(184724) != 0);
                        segment += InterpreterRuntime.NumericConstants.ReadInt32(184728);
                    }
                }
            }
            else
            {
                // Other sense: the lateral signs run positive, constant, negative, constant, the
                // reverse of the first sense. The first-slot values keep the same order.
                for (; turn < turns; turn += InterpreterRuntime.NumericConstants.ReadInt32(184900))
                {
                    if (_machiningMode == InterpreterRuntime.NumericConstants.ReadInt32(184736))
                    {
                        // The first arc of this sense starts on the positive side, so the circle
                        // is traversed the other way.
                        InterpreterRuntime.NullableAssigner.Assign(ref lateral, ServiceLocator.InstanceHolder82.Round((currentX + radialStep * segment) / InterpreterRuntime.NumericConstants.ReadDouble(184740), roundingDecimals));
                        InterpreterRuntime.NullableAssigner.Assign(ref depth, SegmentZ(segment));
                        InterpreterRuntime.NullableAssigner.Assign(ref centre, ArcCenter(segment));
                        WriteArc(false, InterpreterRuntime.NumericConstants.ReadDouble(184748), null, depth, lateral, centre, InterpreterRuntime.NumericConstants.ReadInt32(184756) != 0);
                        segment += InterpreterRuntime.NumericConstants.ReadInt32(184760);

                        InterpreterRuntime.NullableAssigner.Assign(ref lateral, InterpreterRuntime.NumericConstants.ReadDouble(184764));
                        InterpreterRuntime.NullableAssigner.Assign(ref depth, SegmentZ(segment));
                        InterpreterRuntime.NullableAssigner.Assign(ref centre, ArcCenter(segment));
                        WriteArc(false, ServiceLocator.InstanceHolder82.Round(-(currentX + radialStep * segment), roundingDecimals), null, depth, lateral, centre, InterpreterRuntime.NumericConstants.ReadInt32(184772) != 0);
                        segment += InterpreterRuntime.NumericConstants.ReadInt32(184776);

                        // Third arc of this sense returns to the negative side, mirroring the
                        // positive third arc of the first sense.
                        InterpreterRuntime.NullableAssigner.Assign(ref lateral, ServiceLocator.InstanceHolder82.Round(-(currentX + radialStep * segment) / InterpreterRuntime.NumericConstants.ReadDouble(184780), roundingDecimals));
                        InterpreterRuntime.NullableAssigner.Assign(ref depth, SegmentZ(segment));
                        InterpreterRuntime.NullableAssigner.Assign(ref centre, ArcCenter(segment));
                        WriteArc(false, InterpreterRuntime.NumericConstants.ReadDouble(184788), null, depth, lateral, centre, InterpreterRuntime.NumericConstants.ReadInt32(184796) != 0);
                        segment += InterpreterRuntime.NumericConstants.ReadInt32(184800);

                        InterpreterRuntime.NullableAssigner.Assign(ref lateral, InterpreterRuntime.NumericConstants.ReadDouble(184804));
                        InterpreterRuntime.NullableAssigner.Assign(ref depth, SegmentZ(segment));
                        InterpreterRuntime.NullableAssigner.Assign(ref centre, ArcCenter(segment));
                        WriteArc(false, ServiceLocator.InstanceHolder82.Round(currentX + radialStep * segment, roundingDecimals), null, depth, lateral, centre, InterpreterRuntime.NumericConstants.ReadInt32(184812) != 0);
                        segment += InterpreterRuntime.NumericConstants.ReadInt32(184816);
                    }
                    else
                    {
                        // Same reversed sign order in the alternate slot layout.
                        InterpreterRuntime.NullableAssigner.Assign(ref lateral, ServiceLocator.InstanceHolder82.Round((currentX + radialStep * segment) / InterpreterRuntime.NumericConstants.ReadDouble(184820), roundingDecimals));
                        InterpreterRuntime.NullableAssigner.Assign(ref centre, ArcCenter(segment));
                        WriteArc(false, InterpreterRuntime.NumericConstants.ReadDouble(184828), lateral, SegmentZ(segment), null, centre, InterpreterRuntime.NumericConstants.ReadInt32(184836) != 0);
                        segment += InterpreterRuntime.NumericConstants.ReadInt32(184840);

                        InterpreterRuntime.NullableAssigner.Assign(ref lateral, InterpreterRuntime.NumericConstants.ReadDouble(184844));
                        InterpreterRuntime.NullableAssigner.Assign(ref centre, ArcCenter(segment));
                        WriteArc(false, ServiceLocator.InstanceHolder82.Round(-(currentX + radialStep * segment), roundingDecimals), lateral, SegmentZ(segment), null, centre, InterpreterRuntime.NumericConstants.ReadInt32(184852) != 0);
                        segment += InterpreterRuntime.NumericConstants.ReadInt32(184856);

                        InterpreterRuntime.NullableAssigner.Assign(ref lateral, ServiceLocator.InstanceHolder82.Round(-(currentX + radialStep * segment) / InterpreterRuntime.NumericConstants.ReadDouble(184860), roundingDecimals));
                        InterpreterRuntime.NullableAssigner.Assign(ref centre, ArcCenter(segment));
                        WriteArc(false, InterpreterRuntime.NumericConstants.ReadDouble(184868), lateral, SegmentZ(segment), null, centre, InterpreterRuntime.NumericConstants.ReadInt32(184876) != 0);
                        segment += InterpreterRuntime.NumericConstants.ReadInt32(184880);

                        InterpreterRuntime.NullableAssigner.Assign(ref lateral, InterpreterRuntime.NumericConstants.ReadDouble(184884));
                        InterpreterRuntime.NullableAssigner.Assign(ref centre, ArcCenter(segment));
                        WriteArc(false, ServiceLocator.InstanceHolder82.Round(currentX + radialStep * segment, roundingDecimals), lateral, SegmentZ(segment), null, centre, InterpreterRuntime.NumericConstants.ReadInt32(184892) != 0);
                        segment += InterpreterRuntime.NumericConstants.ReadInt32(184896);
                    }
                }
            }

            // Requests a stored number of empty passes right after the spiral, independent of
            // emptyPassesNumber.
            EmptyPasses(InterpreterRuntime.NumericConstants.ReadInt32(184904));
        }

        /// <summary>
        /// Calculates the arc centre value of a segment
        /// </summary>
        private double ArcCenter(int segment)
        {
            // Centre value for the radius at this segment, divided by a stored constant, rounded,
            // then shifted by a stored increment.
            double increment = InterpreterRuntime.NumericConstants.ReadDouble(184908);
            return ServiceLocator.InstanceHolder82.Round((currentX + radialStep * segment) / InterpreterRuntime.NumericConstants.ReadDouble(184916), roundingDecimals) + increment;
        }

        /// <summary>
        /// Calculates the Z position reached at the end of a segment
        /// </summary>
        private double SegmentZ(int segment)
        {
            double positionZ;

            // In radial mode every arc stays at currentZ, whatever the segment.
            if (!_isMill)
            {
                positionZ = currentZ;
            }
            else
            {
                // Example: spiralStartZ 0 with axialStep 0.05 at segment 10 gives -0.5, rounded to
                // roundingDecimals.
                positionZ = ServiceLocator.InstanceHolder82.Round(spiralStartZ - axialStep * segment, roundingDecimals);
            }

            return positionZ;
        }

        /// <summary>
        /// Runs full circles at the final position without further infeed
        /// </summary>
        private void EmptyPasses(int passes)
        {
            // Nullable holders for the end coordinate, Z and centre of each full-circle arc.
            double? lateral = null;
            double? depth = null;
            double? centre = null;
            int pass = InterpreterRuntime.NumericConstants.ReadInt32(184924);
            double positionZ;

            // Radial mode re-reads the live Z value; _isMill mode stays at finalZ. No Z changes
            // during a pass.
            if (!_isMill)
            {
                positionZ = ServiceLocator.InstanceHolder36.GetValue(this, InterpreterRuntime.StringTable.ReadString(3165));
            }
            else
            {
                positionZ = finalZ;
            }

            // The sensOfWork test matches SpiralMachining, so empty passes turn the same way as
            // the spiral. A passes value at or below the start value writes nothing.
            if (sensOfWork == InterpreterRuntime.NumericConstants.ReadInt32(184928))
            {
                for (; pass < passes; pass += InterpreterRuntime.NumericConstants.ReadInt32(185128))
                {
                    if (_machiningMode == InterpreterRuntime.NumericConstants.ReadInt32(184932))
                    {
                        // Four arcs at the fixed radius finalX with no radial growth. The signs
                        // follow the same sequence as the first sense of SpiralMachining.
                        InterpreterRuntime.NullableAssigner.Assign(ref lateral, -(finalX / InterpreterRuntime.NumericConstants.ReadDouble(184936)));
                        InterpreterRuntime.NullableAssigner.Assign(ref depth, positionZ);
                        InterpreterRuntime.NullableAssigner.Assign(ref centre, finalX / InterpreterRuntime.NumericConstants.ReadDouble(184952));
                        WriteArc(true, InterpreterRuntime.NumericConstants.ReadDouble(184944), null, depth, lateral, centre, InterpreterRuntime.NumericConstants.ReadInt32(184960) != 0);

                        InterpreterRuntime.NullableAssigner.Assign(ref lateral, InterpreterRuntime.NumericConstants.ReadDouble(184964));
                        InterpreterRuntime.NullableAssigner.Assign(ref depth, positionZ);
                        InterpreterRuntime.NullableAssigner.Assign(ref centre, finalX / InterpreterRuntime.NumericConstants.ReadDouble(184972));
                        // End point at -finalX in the first slot; the centre is finalX divided by
                        // a stored constant for every arc.
                        WriteArc(true, -finalX, null, depth, lateral, centre, InterpreterRuntime.NumericConstants.ReadInt32(184980) != 0);

                        InterpreterRuntime.NullableAssigner.Assign(ref lateral, finalX / InterpreterRuntime.NumericConstants.ReadDouble(184984));
                        InterpreterRuntime.NullableAssigner.Assign(ref depth, positionZ);
                        InterpreterRuntime.NullableAssigner.Assign(ref centre, finalX / InterpreterRuntime.NumericConstants.ReadDouble(185000));
                        WriteArc(true, InterpreterRuntime.NumericConstants.ReadDouble(184992), null, depth, lateral, centre, InterpreterRuntime.NumericConstants.ReadInt32(185008) != 0);

                        InterpreterRuntime.NullableAssigner.Assign(ref lateral, InterpreterRuntime.NumericConstants.ReadDouble(185012));
                        InterpreterRuntime.NullableAssigner.Assign(ref depth, positionZ);
                        InterpreterRuntime.NullableAssigner.Assign(ref centre, finalX / InterpreterRuntime.NumericConstants.ReadDouble(185020));
                        WriteArc(true, finalX, null, depth, lateral, centre, InterpreterRuntime.NumericConstants.ReadInt32(185028) != 0);
                    }
                    else
                    {
                        // Same full circle in the alternate slot layout, with positionZ passed
                        // straight into the third slot.
                        InterpreterRuntime.NullableAssigner.Assign(ref lateral, -(finalX / InterpreterRuntime.NumericConstants.ReadDouble(185032)));
                        InterpreterRuntime.NullableAssigner.Assign(ref centre, finalX / InterpreterRuntime.NumericConstants.ReadDouble(185048));
                        WriteArc(true, InterpreterRuntime.NumericConstants.ReadDouble(185040), lateral, positionZ, null, centre, InterpreterRuntime.NumericConstants.ReadInt32(185056) != 0);

                        InterpreterRuntime.NullableAssigner.Assign(ref lateral, InterpreterRuntime.NumericConstants.ReadDouble(185060));
                        InterpreterRuntime.NullableAssigner.Assign(ref centre, finalX / InterpreterRuntime.NumericConstants.ReadDouble(185068));
                        WriteArc(true, -finalX, lateral, positionZ, null, centre, InterpreterRuntime.NumericConstants.ReadInt32(185076) != 0);

                        InterpreterRuntime.NullableAssigner.Assign(ref lateral, finalX / InterpreterRuntime.NumericConstants.ReadDouble(185080));
                        InterpreterRuntime.NullableAssigner.Assign(ref centre, finalX / InterpreterRuntime.NumericConstants.ReadDouble(185096));
                        WriteArc(true, InterpreterRuntime.NumericConstants.ReadDouble(185088), lateral, positionZ, null, centre, InterpreterRuntime.NumericConstants.ReadInt32(185104) != 0);

                        InterpreterRuntime.NullableAssigner.Assign(ref lateral, InterpreterRuntime.NumericConstants.ReadDouble(185108));
                        InterpreterRuntime.NullableAssigner.Assign(ref centre, finalX / InterpreterRuntime.NumericConstants.ReadDouble(185116));
                        WriteArc(true, finalX, lateral, positionZ, null, centre, InterpreterRuntime.NumericConstants.ReadInt32(185124) != 0);
                    }
                }
            }
            else
            {
                // Other sense: the lateral signs run positive, constant, negative, constant, as in
                // the second sense of SpiralMachining.
                for (; pass < passes; pass += InterpreterRuntime.NumericConstants.ReadInt32(185328))
                {
                    if (_machiningMode == InterpreterRuntime.NumericConstants.ReadInt32(185132))
                    {
                        // The first arc of this sense starts on the positive side at finalX
                        // divided by a stored constant.
                        InterpreterRuntime.NullableAssigner.Assign(ref lateral, finalX / InterpreterRuntime.NumericConstants.ReadDouble(185136));
                        InterpreterRuntime.NullableAssigner.Assign(ref depth, positionZ);
                        InterpreterRuntime.NullableAssigner.Assign(ref centre, finalX / InterpreterRuntime.NumericConstants.ReadDouble(185152));
                        WriteArc(false, InterpreterRuntime.NumericConstants.ReadDouble(185144), null, depth, lateral, centre, InterpreterRuntime.NumericConstants.ReadInt32(185160) != 0);

                        InterpreterRuntime.NullableAssigner.Assign(ref lateral, InterpreterRuntime.NumericConstants.ReadDouble(185164));
                        InterpreterRuntime.NullableAssigner.Assign(ref depth, positionZ);
                        InterpreterRuntime.NullableAssigner.Assign(ref centre, finalX / InterpreterRuntime.NumericConstants.ReadDouble(185172));
                        WriteArc(false, -finalX, null, depth, lateral, centre, InterpreterRuntime.NumericConstants.ReadInt32(185180) != 0);

                        InterpreterRuntime.NullableAssigner.Assign(ref lateral, -(finalX / InterpreterRuntime.NumericConstants.ReadDouble(185184)));
                        InterpreterRuntime.NullableAssigner.Assign(ref depth, positionZ);
                        InterpreterRuntime.NullableAssigner.Assign(ref centre, finalX / InterpreterRuntime.NumericConstants.ReadDouble(185200));
                        WriteArc(false, InterpreterRuntime.NumericConstants.ReadDouble(185192), null, depth, lateral, centre, InterpreterRuntime.NumericConstants.ReadInt32(185208) != 0);

                        InterpreterRuntime.NullableAssigner.Assign(ref lateral, InterpreterRuntime.NumericConstants.ReadDouble(185212));
                        InterpreterRuntime.NullableAssigner.Assign(ref depth, positionZ);
                        InterpreterRuntime.NullableAssigner.Assign(ref centre, finalX / InterpreterRuntime.NumericConstants.ReadDouble(185220));
                        WriteArc(false, finalX, null, depth, lateral, centre, InterpreterRuntime.NumericConstants.ReadInt32(185228) != 0);
                    }
                    else
                    {
                        // Alternate slot layout of the reversed sense, with Z in the third slot.
                        InterpreterRuntime.NullableAssigner.Assign(ref lateral, finalX / InterpreterRuntime.NumericConstants.ReadDouble(185232));
                        InterpreterRuntime.NullableAssigner.Assign(ref centre, finalX / InterpreterRuntime.NumericConstants.ReadDouble(185248));
                        WriteArc(false, InterpreterRuntime.NumericConstants.ReadDouble(185240), lateral, positionZ, null, centre, InterpreterRuntime.NumericConstants.ReadInt32(185256) != 0);

                        InterpreterRuntime.NullableAssigner.Assign(ref lateral, InterpreterRuntime.NumericConstants.ReadDouble(185260));
                        InterpreterRuntime.NullableAssigner.Assign(ref centre, finalX / InterpreterRuntime.NumericConstants.ReadDouble(185268));
                        WriteArc(false, -finalX, lateral, positionZ, null, centre, InterpreterRuntime.NumericConstants.ReadInt32(185276) != 0);

                        InterpreterRuntime.NullableAssigner.Assign(ref lateral, -(finalX / InterpreterRuntime.NumericConstants.ReadDouble(185280)));
                        InterpreterRuntime.NullableAssigner.Assign(ref centre, finalX / InterpreterRuntime.NumericConstants.ReadDouble(185296));
                        WriteArc(false, InterpreterRuntime.NumericConstants.ReadDouble(185288), lateral, positionZ, null, centre, InterpreterRuntime.NumericConstants.ReadInt32(185304) != 0);

                        InterpreterRuntime.NullableAssigner.Assign(ref lateral, InterpreterRuntime.NumericConstants.ReadDouble(185308));
                        InterpreterRuntime.NullableAssigner.Assign(ref centre, finalX / InterpreterRuntime.NumericConstants.ReadDouble(185316));
                        WriteArc(false, finalX, lateral, positionZ, null, centre, InterpreterRuntime.NumericConstants.ReadInt32(185324) != 0);
                    }
                }
            }
        }

        /// <summary>
        /// Writes one circular segment with the writer of the selected sense of work
        /// </summary>
        private void WriteArc(bool primarySense, double? value1, double? value2, double? value3, double? value6, double? value13, bool flag)
        {
            // value1, value2, value3, value6 and value13 go to the writer argument slots of the
            // same number, and flag is passed last. Only the writer differs between the senses.
            if (primarySense)
            {
                InterpreterRuntime.CircularMoveWriter.Write(this, value1, value2, value3, null, null, value6, null, null, null, null, null, null, value13, null, null, null, null, null, flag);
            }
            else
            {
                // ArcMoveWriter receives exactly the same argument layout as CircularMoveWriter
                // above.
                InterpreterRuntime.ArcMoveWriter.Write(this, value1, value2, value3, null, null, value6, null, null, null, null, null, null, value13, null, null, null, null, null, flag);
            }
        }
    }
}
