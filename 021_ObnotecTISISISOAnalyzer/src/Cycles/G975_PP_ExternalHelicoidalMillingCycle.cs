/*
 * Interprets an external helical milling cycle: it checks axes and current positions, reads and
 * validates parameters, derives how many turns and arc segments the path needs, and emits
 * approach, spiral, idle-pass and retract moves through the InterpreterRuntime writers.
 * InterpreteFunction fixes the call order, and each step relies on fields filled earlier:
 * CheckAxesAndPositions stores measured positions, ReadParameters compares against them and sets
 * mHelicalDive and mDiameterDifference, and CalculateSegmentIncrements turns these into the
 * per-segment steps MillSpiral uses. Numbers, names and messages are read from runtime tables, and
 * the turn getters recompute and store their fields on every call.
 */
using System;
using Obnotec.TISIS.ISOAnalyzer.Macros;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using System.Windows.Media.Media3D;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data;

#pragma warning disable 1591

namespace Obnotec.TISIS.ISOAnalyzer.Cycles {
    // Registers the cycle as a post-processor function with eight macro parameters; LineOrder sets
    // their order in the assistant, and KeyName is the letter each one is keyed by in the program
    // text. DefaultText gives the shown default for the spiral dive depth and the empty-pass
    // count, and only the milling feed is marked as required.
    [Function(HelpIdent = "G975", PostProcessor = true, Name = "ISOAnalyzerExternalHelicoidalMillingCycleFunctionName")]
    [MacroParameters(LineOrder = 1, KeyName = "B", ParameterName = "MachiningMode", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G975_B_PTO.png", Description = "ISOAnalyzerHexagonalMillingFunctionMachiningModeDescription", IsOptional = true, ParameterType = typeof(int), Name = "ISOAnalyzerHexagonalMillingFunctionMachiningModeName")]
    [MacroParameters(LineOrder = 7, KeyName = "U", ParameterName = "IncrementXByMark", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G975_U_PTO.png", Description = "ISOAnalyzerInternalHelicoidalMillingIncrementXByMarkDescription", UnitType = EnumUnitType.Length, IsOptional = true, ParameterType = typeof(double), Name = "ISOAnalyzerInternalHelicoidalMillingIncrementXByMarkName")]
    [MacroParameters(LineOrder = 8, KeyName = "W", ParameterName = "SpiralDiveDepth", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G975_W_PTO.png", Description = "ISOAnalyzerInternalHelicoidalMillingIncrementZByMarkDescription", DefaultText = "0.5", UnitType = EnumUnitType.Length, IsOptional = true, ParameterType = typeof(double), Name = "ISOAnalyzerInternalHelicoidalMillingIncrementZByMarkName")]
    [MacroParameters(LineOrder = 3, KeyName = "F", ParameterName = "MillingFeed", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G975_F_PTO.png", Description = "ISOAnalyzerMillingFeedDescription", UnitType = EnumUnitType.Feed, IsOptional = false, ParameterType = typeof(double), Name = "ISOAnalyzerMillingFeedName")]
    [MacroParameters(LineOrder = 6, KeyName = "Z", ParameterName = "FinalPositionZ", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G975_Z_PTO.png", Description = "ISOAnalyzerInternalHelicoidalMillingFinalZPositionDescription", UnitType = EnumUnitType.Length, IsOptional = true, ParameterType = typeof(double), Name = "ISOAnalyzerInternalHelicoidalMillingFinalZPositionName")]
    [MacroParameters(LineOrder = 5, KeyName = "X", ParameterName = "FinalDiameter", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G975_X_PTO.png", Description = "ISOAnalyzerInternalHelicoidalMillingFinalDiameterDescription", UnitType = EnumUnitType.Length, IsOptional = true, ParameterType = typeof(double), Name = "ISOAnalyzerInternalHelicoidalMillingFinalDiameterName")]
    [MacroParameters(LineOrder = 4, KeyName = "E", ParameterName = "EmptyPassesNumber", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G975_E_PTO.png", Description = "ISOAnalyzerHexagonalMillingFunctionIdleCutNumberDescription", DefaultText = "1", IsOptional = true, ParameterType = typeof(int), Name = "ISOAnalyzerHexagonalMillingFunctionIdleCutNumberName")]
    [MacroParameters(LineOrder = 2, KeyName = "Q", ParameterName = "SensOfWork", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G975_Q_PTO.png", Description = "ISOAnalyzerInternalHelicoidalMillingSensOfWorkDescription", UnitType = EnumUnitType.None, IsOptional = true, ParameterType = typeof(int), Name = "ISOAnalyzerInternalHelicoidalMillingSensOfWorkName")]
    public class G975_PP_ExternalHelicoidalMillingCycle : MacroFunctionBase {
        
        // Selects between the two computation modes used throughout: when set, turns and steps
        // come from a depth range and mSpiralDiveDepth; when clear, they come from
        // mDiameterDifference and mIncrementXByMark. ReadParameters sets it, and most later
        // methods branch on it.
        private bool mHelicalDive;
        
        // Compared against table constants in StartCycle, EndCycle, ApproachStartPosition,
        // RetractFromPart, MillSpiral and MillEmptyPasses to choose which hooks run and which
        // argument positions of the move writers receive the coordinates.
        private int mMachiningMode;
        
        // Measured in CheckAxesAndPositions and reused as the fixed coordinate for the start,
        // approach and retract moves.
        private double mInitialPositionY;
        
        // Derived in CheckAxesAndPositions from an axis position times a table factor; it is the
        // starting size from which every spiral segment subtracts mDiameterStep, and the size the
        // retract returns to. It stays zero when the axis looked up before it is absent.
        private double mInitialDiameter;
        
        private double mReferenceAxisPosition;
        
        // Z position measured before the cycle; ReadParameters compares the Z parameter to it to
        // decide mHelicalDive, and the end of InterpreteFunction moves back to it after a helical
        // dive.
        private double mInitialPositionZ;
        
        // Axial advance per full turn in helical mode; CalculateSegmentIncrements divides it by
        // mSegmentsPerTurn to get mZStep, and GetTurnsRatio divides the machining length by it.
        private double mSpiralDiveDepth;
        
        // Number of extra full circles at the final size run after the spiral; InterpreteFunction
        // only runs them when it exceeds a table threshold.
        private int mEmptyPassesNumber;
        
        private double mMillingFeed;
        
        private double mFinalDiameter;
        
        // Target Z in helical mode; used both for the machining length and as the fixed Z of the
        // empty passes. Only read from parameters when mHelicalDive is set.
        private double mFinalPositionZ;
        
        // Cache written by GetMachiningLength on each call; other code reads the getter, not this
        // field.
        private double mMachiningLength;
        
        // Cache written by GetTurnsRatio: machining length divided by the per-turn advance,
        // usually fractional. Recomputed on every call.
        private double mTurnsRatio;
        
        // Cache written by GetTurnsNumber: the whole number of turns derived from the ratio.
        // Recomputed on every call.
        private int mTurnsNumber;
        
        // Feed mode chosen in ReadParameters by comparing mMillingFeed with a table threshold,
        // then written before the feed moves in ApproachStartPosition.
        private int mFeedMode;
        
        // Mode read in CheckAxesAndPositions and written back in StartCycle and EndCycle. If
        // CheckAxesAndPositions returns before reading it, it keeps its default of zero.
        private int mSavedMode;
        
        // Total arc segments of the spiral, turns times mSegmentsPerTurn; MillSpiral divides it
        // back by mSegmentsPerTurn to get its loop count.
        private int mSegmentsNumber;
        
        // Radial advance per turn when there is no helical dive; ReadParameters scales it by a
        // table factor right after loading it, so the stored value is already scaled.
        private double mIncrementXByMark;
        
        // Amount the working size shrinks per segment; MillSpiral and GetArcRadius compute the
        // size at segment n as mInitialDiameter - mDiameterStep * n.
        private double mDiameterStep;
        
        // Axial step per segment, passed negated in each spiral arc. In non-helical mode it is set
        // from a table constant instead of being derived.
        private double mZStep;
        
        // mInitialDiameter minus mFinalDiameter, set once in ReadParameters; it is the machining
        // length in non-helical mode and the total shrink spread over all segments in helical
        // mode.
        private double mDiameterDifference;
        
        // Compared to table constants to choose between ArcMoveWriter and CircularMoveWriter in
        // MillSpiral and MillEmptyPasses, and checked with the tool compensation in
        // ReadParameters.
        private int mSensOfWork;
        
        // Segments per full turn, read once when the instance is built. MillSpiral writes a fixed
        // four arcs per loop pass, so it divides mSegmentsNumber by this value to get its loop
        // count.
        private int mSegmentsPerTurn = InterpreterRuntime.NumericConstants.ReadInt32(184112);
        
        // Decimal places passed to ValueRounder for every spiral endpoint and arc radius.
        private int mRoundingDecimals = InterpreterRuntime.NumericConstants.ReadInt32(184116);
        
        public G975_PP_ExternalHelicoidalMillingCycle() {
        }
        
        // Builds a new instance for each code element and initializes it, so the per-run fields
        // above never carry over between calls.
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement) {
            G975_PP_ExternalHelicoidalMillingCycle _func = new G975_PP_ExternalHelicoidalMillingCycle();
            _func.Initialize(_FunctionCodeElement);
            return _func;
        }
        
        // Fixed pipeline for one cycle. CheckAxesAndPositions must come first because
        // ReadParameters compares against and bounds by the positions it stores, and
        // CalculateSegmentIncrements needs the mode and differences that ReadParameters sets.
        // FunctionStarter and FunctionEndHook bracket all emitted moves.
        protected override void InterpreteFunction() {
            CheckAxesAndPositions();
            ReadParameters();
            InterpreterRuntime.FunctionStarter.Run(this);
            CalculateSegmentIncrements();
            // Shared holder for the single coordinate of the two helical-only moves that surround
            // the cycle.
            Nullable<double> _lN = default(Nullable<double>);
            // In helical mode, a preliminary move is written whose only set value is the offset
            // from CalculateZStartOffset, placed in an argument position of MoveCommandWriter that
            // differs from the one used for the final return move.
            if (this.mHelicalDive) {
                _lN = this.CalculateZStartOffset();
                InterpreterRuntime.MoveCommandWriter.Write(this, default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), _lN, default(Nullable<double>), default(Nullable<double>), default(Nullable<int>), default(Nullable<int>), null);
            }
            StartCycle();
            ApproachStartPosition();
            // MillSpiral always ends with its own table-defined number of empty passes; the
            // user-requested passes below are added on top.
            MillSpiral();
            if (this.mEmptyPassesNumber > InterpreterRuntime.NumericConstants.ReadInt32(182900)) {
                MillEmptyPasses(this.mEmptyPassesNumber);
            }
            RetractFromPart();
            EndCycle();
            // After a helical dive, a move back to the Z measured before the cycle is written,
            // after EndCycle has restored the saved mode.
            if (this.mHelicalDive) {
                _lN = this.mInitialPositionZ;
                InterpreterRuntime.MoveCommandWriter.Write(this, default(Nullable<double>), default(Nullable<double>), _lN, default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<int>), default(Nullable<int>), null);
            }
            InterpreterRuntime.FunctionEndHook.Run(this);
        }
        
        // Validates the required axes and records start positions. Each return only ends this
        // check; InterpreteFunction still goes on to ReadParameters, so fields not yet read keep
        // their default values.
        private void CheckAxesAndPositions() {
            // The first two axis lookups are mandatory: if either direction is not found in the
            // current channel, a warning is reported and nothing is measured, mSavedMode included.
            if (InterpreterRuntime.AxisFinder.Find(InterpreterRuntime.AxisIndexProvider.GetContext(this), InterpreterRuntime.ChannelReader.Read(InterpreterRuntime.AxisIndexProvider.GetContext(this)), (EnumAxisDirection)InterpreterRuntime.NumericConstants.ReadInt32(182904)) == null) {
                InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.ReadString(13324), null);
                return;
            }
            if (InterpreterRuntime.AxisFinder.Find(InterpreterRuntime.AxisIndexProvider.GetContext(this), InterpreterRuntime.ChannelReader.Read(InterpreterRuntime.AxisIndexProvider.GetContext(this)), (EnumAxisDirection)InterpreterRuntime.NumericConstants.ReadInt32(182908)) == null) {
                InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.ReadString(13324), null);
                return;
            }
            mSavedMode = InterpreterRuntime.CurrentModeReader.Read(this);
            mInitialPositionY = InterpreterRuntime.AxisPositionReader.Read(this, InterpreterRuntime.StringTable.ReadString(2876));
            mInitialPositionZ = InterpreterRuntime.AxisPositionReader.Read(this, InterpreterRuntime.StringTable.ReadString(3165));
            // A start position that differs from the table value only produces a warning; the
            // cycle goes on using the measured value.
            if (mInitialPositionY != InterpreterRuntime.NumericConstants.ReadDouble(182912)) {
                InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.ReadString(37510), null);
            }
            // When the optional axis exists, the diameter is derived from its position; when it
            // does not, a warning is raised only if the program supplied either of the two
            // parameters that depend on that axis, and otherwise mInitialDiameter stays zero.
            if (InterpreterRuntime.AxisFinder.Find(InterpreterRuntime.AxisIndexProvider.GetContext(this), InterpreterRuntime.ChannelReader.Read(InterpreterRuntime.AxisIndexProvider.GetContext(this)), (EnumAxisDirection)InterpreterRuntime.NumericConstants.ReadInt32(182920)) != null) {
                mInitialDiameter = InterpreterRuntime.AxisPositionReader.Read(this, InterpreterRuntime.StringTable.ReadString(2879)) * InterpreterRuntime.NumericConstants.ReadDouble(182924);
                if (mInitialDiameter < InterpreterRuntime.NumericConstants.ReadDouble(182932)) {
                    InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.ReadString(37617), null);
                }
            }
            else if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(2879)) || InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(8329))) {
                InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.ReadString(13324), null);
                return;
            }
            // With the reference axis present, its position must equal a table value or the check
            // ends with a warning. Without it, the machining-mode parameter is compared to a table
            // value and a match ends the check with a warning.
            if (InterpreterRuntime.AxisFinder.Find(InterpreterRuntime.AxisIndexProvider.GetContext(this), InterpreterRuntime.ChannelReader.Read(InterpreterRuntime.AxisIndexProvider.GetContext(this)), (EnumAxisDirection)InterpreterRuntime.NumericConstants.ReadInt32(182940)) != null) {
                mReferenceAxisPosition = InterpreterRuntime.AxisPositionReader.Read(this, InterpreterRuntime.StringTable.ReadString(2873));
                if (mReferenceAxisPosition != InterpreterRuntime.NumericConstants.ReadDouble(182944)) {
                    InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.ReadString(37732), null);
                    return;
                }
            }
            else if (this.ParameterValue<int>(InterpreterRuntime.StringTable.ReadString(4855)) == InterpreterRuntime.NumericConstants.ReadInt32(182952)) {
                InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.ReadString(13324), null);
                return;
            }
        }
        
        // Loads every parameter into its field, chooses mHelicalDive and mFeedMode, and reports
        // the inconsistent combinations. It relies on mInitialDiameter and mInitialPositionZ being
        // measured already, since both are handed to the loaders and the Z comparison.
        private void ReadParameters() {
            // Tool compensation of the current kernel and channel, read up front and used only in
            // the last two checks against the working direction.
            EnumToolCompensation _lToolCompensation = InterpreterRuntime.ToolCompensationReader.Read(InterpreterRuntime.CompensationQuery.Get(InterpreterRuntime.KernelReader.Read(InterpreterRuntime.AxisIndexProvider.GetContext(this)), InterpreterRuntime.ChannelReader.Read(InterpreterRuntime.AxisIndexProvider.GetContext(this))));
            // The dive flag depends on whether the Z parameter is given and differs from the
            // measured Z; each branch assigns its own table value, and everything from the turn
            // count to the empty-pass Z follows this flag.
            if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(3165)) && this.ParameterValue<double>(InterpreterRuntime.StringTable.ReadString(3165)) != mInitialPositionZ) {
                mHelicalDive = InterpreterRuntime.NumericConstants.ReadInt32(182956) != 0;
            }
            else {
                mHelicalDive = InterpreterRuntime.NumericConstants.ReadInt32(182960) != 0;
            }
            // Integer parameters go through ParameterLoader.Apply and the length and feed values
            // through MacroBlockWriter.Invoke; each call names the parameter by a string-table
            // entry and passes table flags and values along with it.
            InterpreterRuntime.ParameterLoader.Apply(this, ref mMachiningMode, InterpreterRuntime.StringTable.ReadString(4855), InterpreterRuntime.NumericConstants.ReadInt32(182964) != 0, InterpreterRuntime.NumericConstants.ReadInt32(182968) != 0, InterpreterRuntime.NumericConstants.ReadInt32(182972), InterpreterRuntime.NumericConstants.ReadInt32(182976), InterpreterRuntime.NumericConstants.ReadInt32(182980));
            InterpreterRuntime.ParameterLoader.Apply(this, ref mEmptyPassesNumber, InterpreterRuntime.StringTable.ReadString(9089), InterpreterRuntime.NumericConstants.ReadInt32(182984) != 0, InterpreterRuntime.NumericConstants.ReadInt32(182988) != 0, InterpreterRuntime.NumericConstants.ReadDouble(182992), InterpreterRuntime.NumericConstants.ReadDouble(183000), InterpreterRuntime.NumericConstants.ReadDouble(183008));
            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref mMillingFeed, InterpreterRuntime.StringTable.ReadString(8338), InterpreterRuntime.NumericConstants.ReadInt32(183016) != 0, InterpreterRuntime.NumericConstants.ReadInt32(183020) != 0, InterpreterRuntime.NumericConstants.ReadInt32(183032) != 0, InterpreterRuntime.NumericConstants.ReadInt32(183036) != 0, default(Nullable<double>), InterpreterRuntime.NumericConstants.ReadDouble(183024), InterpreterRuntime.NumericConstants.ReadDouble(183040));
            InterpreterRuntime.ParameterLoader.Apply(this, ref mSensOfWork, InterpreterRuntime.StringTable.ReadString(9098), InterpreterRuntime.NumericConstants.ReadInt32(183048) != 0, InterpreterRuntime.NumericConstants.ReadInt32(183052) != 0, InterpreterRuntime.NumericConstants.ReadInt32(183056), InterpreterRuntime.NumericConstants.ReadInt32(183060), InterpreterRuntime.NumericConstants.ReadInt32(183064));
            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref mSpiralDiveDepth, InterpreterRuntime.StringTable.ReadString(8335), InterpreterRuntime.NumericConstants.ReadInt32(183068) != 0, InterpreterRuntime.NumericConstants.ReadInt32(183072) != 0, InterpreterRuntime.NumericConstants.ReadInt32(183084) != 0, InterpreterRuntime.NumericConstants.ReadInt32(183088) != 0, InterpreterRuntime.NumericConstants.ReadDouble(183076), InterpreterRuntime.NumericConstants.ReadDouble(183092), InterpreterRuntime.NumericConstants.ReadDouble(183100));
            // The final diameter call passes mInitialDiameter as its last argument, and the final
            // Z call below passes mInitialPositionZ, so these loads take the measured values taken
            // in CheckAxesAndPositions.
            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref mFinalDiameter, InterpreterRuntime.StringTable.ReadString(2879), InterpreterRuntime.NumericConstants.ReadInt32(183108) != 0, InterpreterRuntime.NumericConstants.ReadInt32(183112) != 0, InterpreterRuntime.NumericConstants.ReadInt32(183124) != 0, InterpreterRuntime.NumericConstants.ReadInt32(183128) != 0, default(Nullable<double>), InterpreterRuntime.NumericConstants.ReadDouble(183116), mInitialDiameter);
            // Only one of the two advance parameters is loaded: the final Z in helical mode, or
            // the per-turn increment otherwise, which is then scaled by a table factor. The one
            // not loaded keeps its default value.
            if (mHelicalDive) {
                InterpreterRuntime.MacroBlockWriter.Invoke(this, ref mFinalPositionZ, InterpreterRuntime.StringTable.ReadString(3165), InterpreterRuntime.NumericConstants.ReadInt32(183132) != 0, InterpreterRuntime.NumericConstants.ReadInt32(183136) != 0, InterpreterRuntime.NumericConstants.ReadInt32(183140) != 0, InterpreterRuntime.NumericConstants.ReadInt32(183144) != 0, default(Nullable<double>), InterpreterRuntime.NumericConstants.ReadDouble(183148), mInitialPositionZ);
            }
            else {
                InterpreterRuntime.MacroBlockWriter.Invoke(this, ref mIncrementXByMark, InterpreterRuntime.StringTable.ReadString(8329), InterpreterRuntime.NumericConstants.ReadInt32(183156) != 0, InterpreterRuntime.NumericConstants.ReadInt32(183160) != 0, InterpreterRuntime.NumericConstants.ReadInt32(183172) != 0, InterpreterRuntime.NumericConstants.ReadInt32(183176) != 0, default(Nullable<double>), InterpreterRuntime.NumericConstants.ReadDouble(183164), InterpreterRuntime.NumericConstants.ReadDouble(183180));
                mIncrementXByMark *= InterpreterRuntime.NumericConstants.ReadDouble(183188);
            }
            if (mMillingFeed < InterpreterRuntime.NumericConstants.ReadDouble(183196)) {
                mFeedMode = InterpreterRuntime.NumericConstants.ReadInt32(183204);
            }
            else {
                mFeedMode = InterpreterRuntime.NumericConstants.ReadInt32(183208);
            }
            // Computed after the final diameter is loaded; GetMachiningLength and the helical
            // branch of CalculateSegmentIncrements read it later. Example: start 40 and final 30
            // give 10.
            mDiameterDifference = mInitialDiameter - mFinalDiameter;
            // A warning with an argument when neither advance parameter is given, since turns
            // cannot then be derived from either mode's input.
            if (!InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(8329)) && !InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(3165))) {
                List<object> _lArguments = InterpreterRuntime.ObjectListFactory.CreateList();
                InterpreterRuntime.ListAdder.Add(_lArguments, InterpreterRuntime.StringTable.ReadString(37839));
                InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.ReadString(13587), _lArguments);
            }
            // A dive depth given without a helical dive is only warned about, while an increment
            // given together with a helical dive is reported as an error naming both parameters.
            if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(8335)) && !mHelicalDive) {
                List<object> _lArguments = InterpreterRuntime.ObjectListFactory.CreateList();
                InterpreterRuntime.ListAdder.Add(_lArguments, InterpreterRuntime.StringTable.ReadString(3165));
                InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.ReadString(13587), _lArguments);
            }
            if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(8329)) && mHelicalDive) {
                InterpreterRuntime.ErrorReporter.ReportError(this, InterpreterRuntime.StringTable.ReadString(8329), InterpreterRuntime.StringTable.ReadString(3165), "", "", "");
            }
            // Two table-defined pairings of working direction and tool compensation each raise
            // their own warning; other pairings pass silently.
            if (mSensOfWork == InterpreterRuntime.NumericConstants.ReadInt32(183212) && (int)_lToolCompensation == InterpreterRuntime.NumericConstants.ReadInt32(183216)) {
                List<object> _lArguments = InterpreterRuntime.ObjectListFactory.CreateList();
                InterpreterRuntime.ListAdder.Add(_lArguments, InterpreterRuntime.StringTable.ReadString(37850));
                InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.ReadString(37855), _lArguments);
            }
            if (mSensOfWork == InterpreterRuntime.NumericConstants.ReadInt32(183220) && (int)_lToolCompensation == InterpreterRuntime.NumericConstants.ReadInt32(183224)) {
                List<object> _lArguments = InterpreterRuntime.ObjectListFactory.CreateList();
                InterpreterRuntime.ListAdder.Add(_lArguments, InterpreterRuntime.StringTable.ReadString(38001));
                InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.ReadString(38006), _lArguments);
            }
        }
        
        // Derives the per-segment size and axial steps from the turn count. In non-helical mode
        // the correction spreads the overshoot of the rounded turn count, so the shrink per
        // segment equals mDiameterDifference / mSegmentsNumber. Example: difference 10, scaled
        // increment 3, ratio 3.333; if four turns result, the correction is (4 - 3.333) * 3 / 4 /
        // S = 0.5 / S and the step is 3 / S - 0.5 / S = 2.5 / S, which over 4S segments gives
        // exactly 10.
        private void CalculateSegmentIncrements() {
            mSegmentsNumber = this.GetTurnsNumber() * mSegmentsPerTurn;
            if (!mHelicalDive) {
                // The correction keeps this table value when the turn count does not exceed the
                // ratio, in which case the step is the plain increment per segment minus that
                // value.
                double _lCorrection = InterpreterRuntime.NumericConstants.ReadDouble(183228);
                if (this.GetTurnsNumber() > this.GetTurnsRatio()) {
                    _lCorrection = (this.GetTurnsNumber() - this.GetTurnsRatio()) * mIncrementXByMark / this.GetTurnsNumber() / mSegmentsPerTurn;
                }
                mDiameterStep = mIncrementXByMark / mSegmentsPerTurn - _lCorrection;
                mZStep = InterpreterRuntime.NumericConstants.ReadDouble(183236);
                return;
            }
            // In helical mode the whole diameter difference is spread evenly over all segments,
            // and Z advances by one turn's depth split over mSegmentsPerTurn segments.
            mDiameterStep = mDiameterDifference / mSegmentsNumber;
            mZStep = mSpiralDiveDepth / mSegmentsPerTurn;
        }
        
        // Because ratio = length / depth, this works out to turns * depth - length, the extra
        // axial travel the rounded turn count needs beyond the real length. Example: length 10,
        // depth 3, four turns gives 12 - 10 = 2.
        private double CalculateZStartOffset() {
            return this.GetTurnsNumber() * this.GetMachiningLength() / this.GetTurnsRatio() - this.GetMachiningLength();
        }
        
        // In helical mode the length is the distance from the Z axis position read at the time of
        // the call to mFinalPositionZ, so calls made at different points may see different values;
        // otherwise it is mDiameterDifference.
        private double GetMachiningLength() {
            if (mHelicalDive) {
                mMachiningLength = InterpreterRuntime.MathOps.Abs(InterpreterRuntime.AxisPositionReader.Read(this, InterpreterRuntime.StringTable.ReadString(3165)) - mFinalPositionZ);
            }
            else {
                mMachiningLength = mDiameterDifference;
            }
            return mMachiningLength;
        }
        
        // Ratio of length to per-turn advance. Example: a helical length of 10 and depth 3 give
        // 3.333. A zero dive depth or increment makes the division non-finite, which
        // GetTurnsNumber then floors.
        private double GetTurnsRatio() {
            if (mHelicalDive) {
                mTurnsRatio = this.GetMachiningLength() / mSpiralDiveDepth;
            }
            else {
                mTurnsRatio = this.GetMachiningLength() / mIncrementXByMark;
            }
            return mTurnsRatio;
        }
        
        // Converts the ratio to a whole turn count: when its fractional part differs from a table
        // value, the floor plus a table value is used, otherwise the ratio is cast directly. A
        // modulo test against table values then may add a further table amount. The getter calls
        // GetTurnsRatio up to four times, each rereading the length.
        private int GetTurnsNumber() {
            if (this.GetTurnsRatio() - InterpreterRuntime.FloorCalculator.Floor(this.GetTurnsRatio()) != InterpreterRuntime.NumericConstants.ReadDouble(183244)) {
                mTurnsNumber = (int)(InterpreterRuntime.FloorCalculator.Floor(this.GetTurnsRatio()) + InterpreterRuntime.NumericConstants.ReadDouble(183252));
            }
            else {
                mTurnsNumber = (int)this.GetTurnsRatio();
            }
            if (mTurnsNumber % InterpreterRuntime.NumericConstants.ReadInt32(183260) == InterpreterRuntime.NumericConstants.ReadInt32(183264)) {
                mTurnsNumber += InterpreterRuntime.NumericConstants.ReadInt32(183268);
            }
            return mTurnsNumber;
        }
        
        // Restores the saved mode, writes it, applies a feed limit and moves to mInitialPositionY
        // before the optional start-mode hook, which only runs for one table-defined machining
        // mode.
        private void StartCycle() {
            InterpreterRuntime.ParameterSetter.Set(this, mSavedMode);
            InterpreterRuntime.ModeWriter.Write(this, mSavedMode, default(Nullable<double>));
            InterpreterRuntime.FeedLimitApplier.Apply(this, InterpreterRuntime.NumericConstants.ReadDouble(183272));
            InterpreterRuntime.MoveCommandWriter.Write(this, default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), mInitialPositionY, default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<int>), default(Nullable<int>), null);
            InterpreterRuntime.FlagsWriter.Write(this, InterpreterRuntime.NumericConstants.ReadInt32(183280) != 0, InterpreterRuntime.NumericConstants.ReadInt32(183284) != 0);
            if (mMachiningMode == InterpreterRuntime.NumericConstants.ReadInt32(183288)) {
                InterpreterRuntime.StartModeHook.Run(this);
            }
        }
        
        // The end-mode hook runs before the saved mode is restored, so it still sees the cycle's
        // settings.
        private void EndCycle() {
            if (mMachiningMode == InterpreterRuntime.NumericConstants.ReadInt32(183292)) {
                InterpreterRuntime.EndModeHook.Run(this);
            }
            InterpreterRuntime.ParameterSetter.Set(this, mSavedMode);
        }
        
        // Moves to the start size in two stages, each bracketed by PreStepHandler and
        // StepCompleter. In the table-matched mode the start point uses mInitialDiameter and
        // mInitialPositionY; otherwise mInitialDiameter is paired with a table coordinate. The
        // feed mode is written before the first feed move so the linear moves use mMillingFeed.
        private void ApproachStartPosition() {
            if (mMachiningMode == InterpreterRuntime.NumericConstants.ReadInt32(183296)) {
                InterpreterRuntime.PreStepHandler.Run(this);
                InterpreterRuntime.PostStepHandler.Prepare(this);
                InterpreterRuntime.MoveCommandWriter.Write(this, mInitialDiameter, default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), mInitialPositionY, default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<int>), default(Nullable<int>), null);
                InterpreterRuntime.StepCompleter.Run(this);
                InterpreterRuntime.FeedModeWriter.Write(this, mFeedMode);
                InterpreterRuntime.LinearMoveWriter.Write(this, mInitialDiameter, default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), mInitialPositionY, default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), mMillingFeed, default(Nullable<int>), default(Nullable<int>), null);
                InterpreterRuntime.PreStepHandler.Run(this);
                InterpreterRuntime.ResetHandler.Reset(this);
                InterpreterRuntime.LinearMoveWriter.Write(this, mInitialDiameter, default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), mInitialPositionY, default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), mMillingFeed, default(Nullable<int>), default(Nullable<int>), null);
                InterpreterRuntime.StepCompleter.Run(this);
                return;
            }
            InterpreterRuntime.PreStepHandler.Run(this);
            InterpreterRuntime.PostStepHandler.Prepare(this);
            InterpreterRuntime.MoveCommandWriter.Write(this, mInitialDiameter, InterpreterRuntime.NumericConstants.ReadDouble(183300), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<int>), default(Nullable<int>), null);
            InterpreterRuntime.StepCompleter.Run(this);
            InterpreterRuntime.PreStepHandler.Run(this);
            InterpreterRuntime.FeedModeWriter.Write(this, mFeedMode);
            InterpreterRuntime.ResetHandler.Reset(this);
            InterpreterRuntime.LinearMoveWriter.Write(this, mInitialDiameter, InterpreterRuntime.NumericConstants.ReadDouble(183308), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), mMillingFeed, default(Nullable<int>), default(Nullable<int>), null);
            InterpreterRuntime.StepCompleter.Run(this);
        }
        
        // Leaves the part at milling feed. In the table-matched mode the tool moves to
        // mInitialDiameter divided by a table factor and then back to mInitialDiameter; otherwise
        // a single move pairs mInitialDiameter with a table coordinate.
        private void RetractFromPart() {
            if (mMachiningMode == InterpreterRuntime.NumericConstants.ReadInt32(183316)) {
                InterpreterRuntime.PreStepHandler.Run(this);
                InterpreterRuntime.RetractStepHandler.Run(this);
                InterpreterRuntime.LinearMoveWriter.Write(this, mInitialDiameter / InterpreterRuntime.NumericConstants.ReadDouble(183320), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), mInitialPositionY, default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), mMillingFeed, default(Nullable<int>), default(Nullable<int>), null);
                InterpreterRuntime.StepCompleter.Run(this);
                InterpreterRuntime.LinearMoveWriter.Write(this, mInitialDiameter, default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), mInitialPositionY, default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), mMillingFeed, default(Nullable<int>), default(Nullable<int>), null);
                return;
            }
            InterpreterRuntime.PreStepHandler.Run(this);
            InterpreterRuntime.RetractStepHandler.Run(this);
            InterpreterRuntime.LinearMoveWriter.Write(this, mInitialDiameter, InterpreterRuntime.NumericConstants.ReadDouble(183328), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), mMillingFeed, default(Nullable<int>), default(Nullable<int>), null);
            InterpreterRuntime.StepCompleter.Run(this);
        }
        
        // Writes four arcs per turn, advancing the segment counter after each so every endpoint
        // and radius reflects the shrinking size. The loop count is mSegmentsNumber /
        // mSegmentsPerTurn, and with the table step added after each arc, segment indexes rise
        // steadily. mSensOfWork chooses the writer and mMachiningMode the argument positions the
        // coordinates go to.
        private void MillSpiral() {
            int _lSegment = InterpreterRuntime.NumericConstants.ReadInt32(183336);
            int _lTurn = InterpreterRuntime.NumericConstants.ReadInt32(183340);
            // Integer division, so a mSegmentsNumber that is not a multiple of mSegmentsPerTurn
            // drops the remainder.
            int _lTurnsNumber = mSegmentsNumber / mSegmentsPerTurn;
            if (mSensOfWork == InterpreterRuntime.NumericConstants.ReadInt32(183344)) {
                for (; _lTurn < _lTurnsNumber; _lTurn += InterpreterRuntime.NumericConstants.ReadInt32(183512)) {
                    if (mMachiningMode == InterpreterRuntime.NumericConstants.ReadInt32(183348)) {
                        // Each arc passes its endpoint from the size at the current segment,
                        // optionally divided by a table factor, with a sign that follows a fixed
                        // pattern across the four writes, plus -mZStep, the radius from
                        // GetArcRadius and a table flag.
                        InterpreterRuntime.ArcMoveWriter.Write(this, InterpreterRuntime.NumericConstants.ReadDouble(183360), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), InterpreterRuntime.ValueRounder.Round((mInitialDiameter - mDiameterStep * _lSegment) / InterpreterRuntime.NumericConstants.ReadDouble(183352), mRoundingDecimals), default(Nullable<double>), default(Nullable<double>), InterpreterRuntime.ValueRounder.Round(-mZStep, mRoundingDecimals), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), this.GetArcRadius(_lSegment), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<int>), default(Nullable<int>), InterpreterRuntime.NumericConstants.ReadInt32(183368) != 0);
                        _lSegment += InterpreterRuntime.NumericConstants.ReadInt32(183372);
                        InterpreterRuntime.ArcMoveWriter.Write(this, InterpreterRuntime.ValueRounder.Round(-(mInitialDiameter - mDiameterStep * _lSegment), mRoundingDecimals), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), InterpreterRuntime.NumericConstants.ReadDouble(183376), default(Nullable<double>), default(Nullable<double>), InterpreterRuntime.ValueRounder.Round(-mZStep, mRoundingDecimals), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), this.GetArcRadius(_lSegment), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<int>), default(Nullable<int>), InterpreterRuntime.NumericConstants.ReadInt32(183384) != 0);
                        _lSegment += InterpreterRuntime.NumericConstants.ReadInt32(183388);
                        InterpreterRuntime.ArcMoveWriter.Write(this, InterpreterRuntime.NumericConstants.ReadDouble(183400), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), InterpreterRuntime.ValueRounder.Round(-(mInitialDiameter - mDiameterStep * _lSegment) / InterpreterRuntime.NumericConstants.ReadDouble(183392), mRoundingDecimals), default(Nullable<double>), default(Nullable<double>), InterpreterRuntime.ValueRounder.Round(-mZStep, mRoundingDecimals), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), this.GetArcRadius(_lSegment), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<int>), default(Nullable<int>), InterpreterRuntime.NumericConstants.ReadInt32(183408) != 0);
                        _lSegment += InterpreterRuntime.NumericConstants.ReadInt32(183412);
                        InterpreterRuntime.ArcMoveWriter.Write(this, InterpreterRuntime.ValueRounder.Round(mInitialDiameter - mDiameterStep * _lSegment, mRoundingDecimals), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), InterpreterRuntime.NumericConstants.ReadDouble(183416), default(Nullable<double>), default(Nullable<double>), InterpreterRuntime.ValueRounder.Round(-mZStep, mRoundingDecimals), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), this.GetArcRadius(_lSegment), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<int>), default(Nullable<int>), InterpreterRuntime.NumericConstants.ReadInt32(183424) != 0);
                        _lSegment += InterpreterRuntime.NumericConstants.ReadInt32(183428);
                    }
                    else {
                        InterpreterRuntime.ArcMoveWriter.Write(this, InterpreterRuntime.NumericConstants.ReadDouble(183440), InterpreterRuntime.ValueRounder.Round((mInitialDiameter - mDiameterStep * _lSegment) / InterpreterRuntime.NumericConstants.ReadDouble(183432), mRoundingDecimals), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), InterpreterRuntime.ValueRounder.Round(-mZStep, mRoundingDecimals), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), this.GetArcRadius(_lSegment), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<int>), default(Nullable<int>), InterpreterRuntime.NumericConstants.ReadInt32(183448) != 0);
                        _lSegment += InterpreterRuntime.NumericConstants.ReadInt32(183452);
                        InterpreterRuntime.ArcMoveWriter.Write(this, InterpreterRuntime.ValueRounder.Round(-(mInitialDiameter - mDiameterStep * _lSegment), mRoundingDecimals), InterpreterRuntime.NumericConstants.ReadDouble(183456), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), InterpreterRuntime.ValueRounder.Round(-mZStep, mRoundingDecimals), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), this.GetArcRadius(_lSegment), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<int>), default(Nullable<int>), InterpreterRuntime.NumericConstants.ReadInt32(183464) != 0);
                        _lSegment += InterpreterRuntime.NumericConstants.ReadInt32(183468);
                        InterpreterRuntime.ArcMoveWriter.Write(this, InterpreterRuntime.NumericConstants.ReadDouble(183480), InterpreterRuntime.ValueRounder.Round(-(mInitialDiameter - mDiameterStep * _lSegment) / InterpreterRuntime.NumericConstants.ReadDouble(183472), mRoundingDecimals), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), InterpreterRuntime.ValueRounder.Round(-mZStep, mRoundingDecimals), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), this.GetArcRadius(_lSegment), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<int>), default(Nullable<int>), InterpreterRuntime.NumericConstants.ReadInt32(183488) != 0);
                        _lSegment += InterpreterRuntime.NumericConstants.ReadInt32(183492);
                        InterpreterRuntime.ArcMoveWriter.Write(this, InterpreterRuntime.ValueRounder.Round(mInitialDiameter - mDiameterStep * _lSegment, mRoundingDecimals), InterpreterRuntime.NumericConstants.ReadDouble(183496), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), InterpreterRuntime.ValueRounder.Round(-mZStep, mRoundingDecimals), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), this.GetArcRadius(_lSegment), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<int>), default(Nullable<int>), InterpreterRuntime.NumericConstants.ReadInt32(183504) != 0);
                        _lSegment += InterpreterRuntime.NumericConstants.ReadInt32(183508);
                    }
                }
            }
            else {
                // Same four-arc pattern written with CircularMoveWriter, with a different sign
                // order for the endpoints; here the turn counter is advanced at the end of the
                // loop body instead of in a for header.
                while (_lTurn < _lTurnsNumber) {
                    if (mMachiningMode == InterpreterRuntime.NumericConstants.ReadInt32(183516)) {
                        InterpreterRuntime.CircularMoveWriter.Write(this, InterpreterRuntime.NumericConstants.ReadDouble(183528), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), InterpreterRuntime.ValueRounder.Round(-(mInitialDiameter - mDiameterStep * _lSegment) / InterpreterRuntime.NumericConstants.ReadDouble(183520), mRoundingDecimals), default(Nullable<double>), default(Nullable<double>), InterpreterRuntime.ValueRounder.Round(-mZStep, mRoundingDecimals), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), this.GetArcRadius(_lSegment), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<int>), default(Nullable<int>), InterpreterRuntime.NumericConstants.ReadInt32(183536) != 0);
                        _lSegment += InterpreterRuntime.NumericConstants.ReadInt32(183540);
                        InterpreterRuntime.CircularMoveWriter.Write(this, InterpreterRuntime.ValueRounder.Round(-(mInitialDiameter - mDiameterStep * _lSegment), mRoundingDecimals), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), InterpreterRuntime.NumericConstants.ReadDouble(183544), default(Nullable<double>), default(Nullable<double>), InterpreterRuntime.ValueRounder.Round(-mZStep, mRoundingDecimals), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), this.GetArcRadius(_lSegment), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<int>), default(Nullable<int>), InterpreterRuntime.NumericConstants.ReadInt32(183552) != 0);
                        _lSegment += InterpreterRuntime.NumericConstants.ReadInt32(183556);
                        InterpreterRuntime.CircularMoveWriter.Write(this, InterpreterRuntime.NumericConstants.ReadDouble(183568), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), InterpreterRuntime.ValueRounder.Round((mInitialDiameter - mDiameterStep * _lSegment) / InterpreterRuntime.NumericConstants.ReadDouble(183560), mRoundingDecimals), default(Nullable<double>), default(Nullable<double>), InterpreterRuntime.ValueRounder.Round(-mZStep, mRoundingDecimals), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), this.GetArcRadius(_lSegment), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<int>), default(Nullable<int>), InterpreterRuntime.NumericConstants.ReadInt32(183576) != 0);
                        _lSegment += InterpreterRuntime.NumericConstants.ReadInt32(183580);
                        InterpreterRuntime.CircularMoveWriter.Write(this, InterpreterRuntime.ValueRounder.Round(mInitialDiameter - mDiameterStep * _lSegment, mRoundingDecimals), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), InterpreterRuntime.NumericConstants.ReadDouble(183584), default(Nullable<double>), default(Nullable<double>), InterpreterRuntime.ValueRounder.Round(-mZStep, mRoundingDecimals), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), this.GetArcRadius(_lSegment), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<int>), default(Nullable<int>), InterpreterRuntime.NumericConstants.ReadInt32(183592) != 0);
                        _lSegment += InterpreterRuntime.NumericConstants.ReadInt32(183596);
                    }
                    else {
                        InterpreterRuntime.CircularMoveWriter.Write(this, InterpreterRuntime.NumericConstants.ReadDouble(183608), InterpreterRuntime.ValueRounder.Round(-(mInitialDiameter - mDiameterStep * _lSegment) / InterpreterRuntime.NumericConstants.ReadDouble(183600), mRoundingDecimals), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), InterpreterRuntime.ValueRounder.Round(-mZStep, mRoundingDecimals), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), this.GetArcRadius(_lSegment), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<int>), default(Nullable<int>), InterpreterRuntime.NumericConstants.ReadInt32(183616) != 0);
                        _lSegment += InterpreterRuntime.NumericConstants.ReadInt32(183620);
                        InterpreterRuntime.CircularMoveWriter.Write(this, InterpreterRuntime.ValueRounder.Round(-(mInitialDiameter - mDiameterStep * _lSegment), mRoundingDecimals), InterpreterRuntime.NumericConstants.ReadDouble(183624), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), InterpreterRuntime.ValueRounder.Round(-mZStep, mRoundingDecimals), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), this.GetArcRadius(_lSegment), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<int>), default(Nullable<int>), InterpreterRuntime.NumericConstants.ReadInt32(183632) != 0);
                        _lSegment += InterpreterRuntime.NumericConstants.ReadInt32(183636);
                        InterpreterRuntime.CircularMoveWriter.Write(this, InterpreterRuntime.NumericConstants.ReadDouble(183648), InterpreterRuntime.ValueRounder.Round((mInitialDiameter - mDiameterStep * _lSegment) / InterpreterRuntime.NumericConstants.ReadDouble(183640), mRoundingDecimals), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), InterpreterRuntime.ValueRounder.Round(-mZStep, mRoundingDecimals), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), this.GetArcRadius(_lSegment), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<int>), default(Nullable<int>), InterpreterRuntime.NumericConstants.ReadInt32(183656) != 0);
                        _lSegment += InterpreterRuntime.NumericConstants.ReadInt32(183660);
                        InterpreterRuntime.CircularMoveWriter.Write(this, InterpreterRuntime.ValueRounder.Round(mInitialDiameter - mDiameterStep * _lSegment, mRoundingDecimals), InterpreterRuntime.NumericConstants.ReadDouble(183664), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), InterpreterRuntime.ValueRounder.Round(-mZStep, mRoundingDecimals), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), this.GetArcRadius(_lSegment), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<int>), default(Nullable<int>), InterpreterRuntime.NumericConstants.ReadInt32(183672) != 0);
                        _lSegment += InterpreterRuntime.NumericConstants.ReadInt32(183676);
                    }
                    _lTurn += InterpreterRuntime.NumericConstants.ReadInt32(183680);
                }
            }
            // Finishes the spiral with a table-defined number of full passes at the final size,
            // independent of the user's empty-pass count.
            MillEmptyPasses(InterpreterRuntime.NumericConstants.ReadInt32(183684));
        }
        
        // Radius for segment n: the size at that segment, mInitialDiameter - mDiameterStep * n,
        // divided by a table factor, rounded to mRoundingDecimals, plus a table offset.
        private double GetArcRadius(int _cSegment) {
            double _lOffset = InterpreterRuntime.NumericConstants.ReadDouble(183688);
            return InterpreterRuntime.ValueRounder.Round((mInitialDiameter - mDiameterStep * _cSegment) / InterpreterRuntime.NumericConstants.ReadDouble(183696), mRoundingDecimals) + _lOffset;
        }
        
        // Runs full circles at mFinalDiameter with no size or depth change. The Z passed to every
        // arc is the current axis position in non-helical mode, or mFinalPositionZ after a helical
        // dive. A count at or below the start value writes nothing.
        private void MillEmptyPasses(int _cPassesNumber) {
            int _lPass = InterpreterRuntime.NumericConstants.ReadInt32(183704);
            double _lPositionZ;
            if (!mHelicalDive) {
                _lPositionZ = InterpreterRuntime.AxisPositionReader.Read(this, InterpreterRuntime.StringTable.ReadString(3165));
            }
            else {
                _lPositionZ = mFinalPositionZ;
            }
            // Like MillSpiral, mSensOfWork picks the ArcMoveWriter for-loop or the
            // CircularMoveWriter while-loop, and mMachiningMode decides the argument positions;
            // each pass writes four arcs whose radii are mFinalDiameter over table factors.
            if (mSensOfWork == InterpreterRuntime.NumericConstants.ReadInt32(183708)) {
                for (; _lPass < _cPassesNumber; _lPass += InterpreterRuntime.NumericConstants.ReadInt32(183908)) {
                    if (mMachiningMode == InterpreterRuntime.NumericConstants.ReadInt32(183712)) {
                        InterpreterRuntime.ArcMoveWriter.Write(this, InterpreterRuntime.NumericConstants.ReadDouble(183724), default(Nullable<double>), _lPositionZ, default(Nullable<double>), default(Nullable<double>), mFinalDiameter / InterpreterRuntime.NumericConstants.ReadDouble(183716), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), mFinalDiameter / InterpreterRuntime.NumericConstants.ReadDouble(183732), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<int>), default(Nullable<int>), InterpreterRuntime.NumericConstants.ReadInt32(183740) != 0);
                        InterpreterRuntime.ArcMoveWriter.Write(this, -mFinalDiameter, default(Nullable<double>), _lPositionZ, default(Nullable<double>), default(Nullable<double>), InterpreterRuntime.NumericConstants.ReadDouble(183744), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), mFinalDiameter / InterpreterRuntime.NumericConstants.ReadDouble(183752), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<int>), default(Nullable<int>), InterpreterRuntime.NumericConstants.ReadInt32(183760) != 0);
                        InterpreterRuntime.ArcMoveWriter.Write(this, InterpreterRuntime.NumericConstants.ReadDouble(183772), default(Nullable<double>), _lPositionZ, default(Nullable<double>), default(Nullable<double>), -mFinalDiameter / InterpreterRuntime.NumericConstants.ReadDouble(183764), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), mFinalDiameter / InterpreterRuntime.NumericConstants.ReadDouble(183780), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<int>), default(Nullable<int>), InterpreterRuntime.NumericConstants.ReadInt32(183788) != 0);
                        InterpreterRuntime.ArcMoveWriter.Write(this, mFinalDiameter, default(Nullable<double>), _lPositionZ, default(Nullable<double>), default(Nullable<double>), InterpreterRuntime.NumericConstants.ReadDouble(183792), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), mFinalDiameter / InterpreterRuntime.NumericConstants.ReadDouble(183800), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<int>), default(Nullable<int>), InterpreterRuntime.NumericConstants.ReadInt32(183808) != 0);
                    }
                    else {
                        InterpreterRuntime.ArcMoveWriter.Write(this, InterpreterRuntime.NumericConstants.ReadDouble(183820), mFinalDiameter / InterpreterRuntime.NumericConstants.ReadDouble(183812), _lPositionZ, default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), mFinalDiameter / InterpreterRuntime.NumericConstants.ReadDouble(183828), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<int>), default(Nullable<int>), InterpreterRuntime.NumericConstants.ReadInt32(183836) != 0);
                        InterpreterRuntime.ArcMoveWriter.Write(this, -mFinalDiameter, InterpreterRuntime.NumericConstants.ReadDouble(183840), _lPositionZ, default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), mFinalDiameter / InterpreterRuntime.NumericConstants.ReadDouble(183848), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<int>), default(Nullable<int>), InterpreterRuntime.NumericConstants.ReadInt32(183856) != 0);
                        InterpreterRuntime.ArcMoveWriter.Write(this, InterpreterRuntime.NumericConstants.ReadDouble(183868), -mFinalDiameter / InterpreterRuntime.NumericConstants.ReadDouble(183860), _lPositionZ, default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), mFinalDiameter / InterpreterRuntime.NumericConstants.ReadDouble(183876), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<int>), default(Nullable<int>), InterpreterRuntime.NumericConstants.ReadInt32(183884) != 0);
                        InterpreterRuntime.ArcMoveWriter.Write(this, mFinalDiameter, InterpreterRuntime.NumericConstants.ReadDouble(183888), _lPositionZ, default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), mFinalDiameter / InterpreterRuntime.NumericConstants.ReadDouble(183896), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<int>), default(Nullable<int>), InterpreterRuntime.NumericConstants.ReadInt32(183904) != 0);
                    }
                }
                return;
            }
            // The CircularMoveWriter branch writes the same four endpoints per pass as the arc
            // branch but in a different sign order, advancing the pass count at the end of the
            // body.
            while (_lPass < _cPassesNumber) {
                if (mMachiningMode == InterpreterRuntime.NumericConstants.ReadInt32(183912)) {
                    InterpreterRuntime.CircularMoveWriter.Write(this, InterpreterRuntime.NumericConstants.ReadDouble(183924), default(Nullable<double>), _lPositionZ, default(Nullable<double>), default(Nullable<double>), -mFinalDiameter / InterpreterRuntime.NumericConstants.ReadDouble(183916), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), mFinalDiameter / InterpreterRuntime.NumericConstants.ReadDouble(183932), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<int>), default(Nullable<int>), InterpreterRuntime.NumericConstants.ReadInt32(183940) != 0);
                    InterpreterRuntime.CircularMoveWriter.Write(this, -mFinalDiameter, default(Nullable<double>), _lPositionZ, default(Nullable<double>), default(Nullable<double>), InterpreterRuntime.NumericConstants.ReadDouble(183944), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), mFinalDiameter / InterpreterRuntime.NumericConstants.ReadDouble(183952), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<int>), default(Nullable<int>), InterpreterRuntime.NumericConstants.ReadInt32(183960) != 0);
                    InterpreterRuntime.CircularMoveWriter.Write(this, InterpreterRuntime.NumericConstants.ReadDouble(183972), default(Nullable<double>), _lPositionZ, default(Nullable<double>), default(Nullable<double>), mFinalDiameter / InterpreterRuntime.NumericConstants.ReadDouble(183964), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), mFinalDiameter / InterpreterRuntime.NumericConstants.ReadDouble(183980), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<int>), default(Nullable<int>), InterpreterRuntime.NumericConstants.ReadInt32(183988) != 0);
                    InterpreterRuntime.CircularMoveWriter.Write(this, mFinalDiameter, default(Nullable<double>), _lPositionZ, default(Nullable<double>), default(Nullable<double>), InterpreterRuntime.NumericConstants.ReadDouble(183992), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), mFinalDiameter / InterpreterRuntime.NumericConstants.ReadDouble(184000), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<int>), default(Nullable<int>), InterpreterRuntime.NumericConstants.ReadInt32(184008) != 0);
                }
                else {
                    InterpreterRuntime.CircularMoveWriter.Write(this, InterpreterRuntime.NumericConstants.ReadDouble(184020), -mFinalDiameter / InterpreterRuntime.NumericConstants.ReadDouble(184012), _lPositionZ, default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), mFinalDiameter / InterpreterRuntime.NumericConstants.ReadDouble(184028), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<int>), default(Nullable<int>), InterpreterRuntime.NumericConstants.ReadInt32(184036) != 0);
                    InterpreterRuntime.CircularMoveWriter.Write(this, -mFinalDiameter, InterpreterRuntime.NumericConstants.ReadDouble(184040), _lPositionZ, default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), mFinalDiameter / InterpreterRuntime.NumericConstants.ReadDouble(184048), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<int>), default(Nullable<int>), InterpreterRuntime.NumericConstants.ReadInt32(184056) != 0);
                    InterpreterRuntime.CircularMoveWriter.Write(this, InterpreterRuntime.NumericConstants.ReadDouble(184068), mFinalDiameter / InterpreterRuntime.NumericConstants.ReadDouble(184060), _lPositionZ, default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), mFinalDiameter / InterpreterRuntime.NumericConstants.ReadDouble(184076), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<int>), default(Nullable<int>), InterpreterRuntime.NumericConstants.ReadInt32(184084) != 0);
                    InterpreterRuntime.CircularMoveWriter.Write(this, mFinalDiameter, InterpreterRuntime.NumericConstants.ReadDouble(184088), _lPositionZ, default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), mFinalDiameter / InterpreterRuntime.NumericConstants.ReadDouble(184096), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<int>), default(Nullable<int>), InterpreterRuntime.NumericConstants.ReadInt32(184104) != 0);
                }
                _lPass += InterpreterRuntime.NumericConstants.ReadInt32(184108);
            }
        }
    }
}
