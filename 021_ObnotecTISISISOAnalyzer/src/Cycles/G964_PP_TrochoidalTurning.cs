/*
 * Interprets a G964 post-processor cycle that cuts along a repeated elliptical path, emitting
 * linear moves whose X and Z come from evaluating the ellipse point by point while shifting it
 * along Z. InterpreteFunction reads the parameters into fields (GetCommonInformations) and derives
 * the step and phase state (ComputeGeometry). It then runs one of two loops chosen by TurningType,
 * both ending in FinishMachining. The loops share mutable fields (angle, pointIndex, phase,
 * angleLimit, zShift, linearShift, radialOffset, axialOffset, currentFeed). GetXPosition,
 * GetZPosition and CalculateFeed read those fields, so they only give values for the point the
 * loop has just set up.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Macros;
using static Obnotec.TISIS.ISOAnalyzer.Cycles.InterpreterRuntime;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles {
    /// <summary>
    /// Tournage trochoïdal suivant un parcours elliptique
    /// </summary>
    [FunctionAttribute(Name = "ISOAnalyzerG964_TwisterTurning", HelpIdent = "G964", PostProcessor = true)]
    [MacroParameters(
    KeyName = "A", ParameterName = "StartPointZ", Description = "ISOAnalyzerStartPointZDescription", Name = "ISOAnalyzerStartPointZName", ParameterType = typeof(double), UnitType = EnumUnitType.Length, IsOptional = true, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G964_A_PTO.png", LineOrder = 1)]
    [MacroParameters(
    KeyName = "I", ParameterName = "IncrementZ", Description = "ISOAnalyzerIncrementBetweenTwoEllipseDescription", Name = "ISOAnalyzerIncrementBetweenTwoEllipseName", ParameterType = typeof(double), UnitType = EnumUnitType.Length, IsOptional = false, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G964_I_PTO.png", LineOrder = 2)]
    [MacroParameters(
    KeyName = "U", ParameterName = "EllipseSizeX", Description = "ISOAnalyzerEllipseSizeXDescription", Name = "ISOAnalyzerEllipseSizeXName", ParameterType = typeof(double), UnitType = EnumUnitType.Length, IsOptional = false, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G964_U_PTO.png", LineOrder = 3)]
    [MacroParameters(
    KeyName = "W", ParameterName = "EllipseSizeZ", Description = "ISOAnalyzerEllipseSizeZDescription", Name = "ISOAnalyzerEllipseSizeZName", ParameterType = typeof(double), UnitType = EnumUnitType.Length, IsOptional = false, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G964_W_PTO.png", LineOrder = 4)]
    [MacroParameters(
    KeyName = "X", ParameterName = "EndPointX", Description = "ISOAnalyzerEndPointXDescription", Name = "ISOAnalyzerEndPointXName", ParameterType = typeof(double), UnitType = EnumUnitType.Length, IsOptional = false, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G964_X_PTO.png", LineOrder = 5)]
    [MacroParameters(
    KeyName = "Z", ParameterName = "EndPointZ", Description = "ISOAnalyzerEndPointZDescription", Name = "ISOAnalyzerEndPointZName", ParameterType = typeof(double), UnitType = EnumUnitType.Length, IsOptional = false, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G964_Z_PTO.png", LineOrder = 6)]
    [MacroParameters(
    KeyName = "F", ParameterName = "FeedSpeed", Description = "ISOAnalyzerMoveFunctionFeedName", Name = "ISOAnalyzerMoveFunctionFeedName", ParameterType = typeof(double), UnitType = EnumUnitType.Feed, IsOptional = false, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G964_F_PTO.png", LineOrder = 7)]
    [MacroParameters(
    KeyName = "L", ParameterName = "TurningType", Description = "ISOAnalyzerTurningTypeDescription", Name = "ISOAnalyzerTurningTypeName", ParameterType = typeof(int), UnitType = EnumUnitType.None, IsOptional = true, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G964_L_PTO.png", DefaultText = "1", LineOrder = 8)]
    [MacroParameters(
    KeyName = "M", ParameterName = "DistanceRetractForFinishing", Description = "ISOAnalyzerDistanceRetractForFinishingDescription", Name = "ISOAnalyzerDistanceRetractForFinishingName", ParameterType = typeof(double), UnitType = EnumUnitType.Length, IsOptional = true, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G964_M_PTO.png", LineOrder = 9)]
    [MacroParameters(
    KeyName = "H", ParameterName = "WithTimeOptimization", Description = "ISOAnalyzerWithTimeOptimizationDescription", Name = "ISOAnalyzerWithTimeOptimizationName", ParameterType = typeof(int), UnitType = EnumUnitType.None, IsOptional = true, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G964_H_PTO.png", LineOrder = 10)]
    [MacroParameters(
    KeyName = "K", ParameterName = "ModeType", Description = "ISOAnalyzerWorkingModeDescription", Name = "ISOAnalyzerWorkingModeName", ParameterType = typeof(int), UnitType = EnumUnitType.None, IsOptional = true, Image="pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G964_K_PTO.png", DefaultText = "1", LineOrder = 11)]
    [MacroParameters(
    KeyName = "J", ParameterName = "RapidFeed", Description = "ISOAnalyzerRapidFeedDescription", Name = "ISOAnalyzerRapidFeedName", ParameterType = typeof(double), UnitType = EnumUnitType.Feed, IsOptional = true, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G964_J_PTO.png", DefaultText = "6000", LineOrder = 12)]
    [MacroParameters(
    KeyName = "Q", ParameterName = "StartAccelerationZone", Description = "ISOAnalyzerStartAccelerationZoneDescription", Name = "ISOAnalyzerStartAccelerationZoneName", ParameterType = typeof(double), UnitType = EnumUnitType.Angle, IsOptional = true, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G964_Q_PTO.png", DefaultText = "50", LineOrder = 13)]
    [MacroParameters(
    KeyName = "R", ParameterName = "StartDecelerationZone", Description = "ISOAnalyzerStartDecelerationZoneDescription", Name = "ISOAnalyzerStartdecelerationZoneName", ParameterType = typeof(double), UnitType = EnumUnitType.Angle, IsOptional = true, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G964_R_PTO.png", DefaultText = "70", LineOrder = 14)]
    [MacroParameters(
    KeyName = "E", ParameterName = "EllipsePrecision", Description = "ISOAnalyzerEllipsePrecisionDescription", Name = "ISOAnalyzerEllipsePrecisionName", ParameterType = typeof(int), UnitType = EnumUnitType.None, IsOptional = true, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G964_E_PTO.png", LineOrder = 15)]
    [MacroParameters(
    KeyName = "T", ParameterName = "DecelerationAnticipe", Description = "ISOAnalyzerAnticipedDecelerationDescription", Name = "ISOAnalyzerAnticipedDecelerationName", ParameterType = typeof(double), UnitType = EnumUnitType.Purcent, IsOptional = true, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/void.png", LineOrder = 16)]
    public class G964_PP_TrochoidalTurning : MacroFunctionBase {
        #region variables
        // Converted through InstanceHolder1213.ConvertToUnit in ComputeGeometry to produce
        // tiltFactorX and tiltFactorZ.
        double TiltAngle;
        // Loaded from the program and mapped by GetStrategy to the point count that divides the Z
        // increment, the angle range and the feed zone thresholds.
        int ModeType;
        /// <summary>
        /// Position X de fin de l'usinage
        /// </summary>
        double XEnd; //X de fin de course de l'ellipse
        /// <summary>
        /// Point d’arrivée de l’usinage trochoïdal
        /// </summary>
        double ZEnd;//Z de fin de course de l'ellipse
        // Programmed feed; CalculateFeed never returns less than this value.
        double FeedSpeed;
        // When equal to its configured constant, every loop iteration recomputes currentFeed
        // through AdjustAccelerationZone and CalculateFeed.
        int FeedOptimization;
        // Feed passed with every written move. It starts as FeedSpeed, and in the deceleration
        // zone CalculateFeed derives it from its own previous value, so it carries state from
        // point to point.
        double currentFeed;
        /// <summary>
        /// Hauteur de la trochoïde
        /// </summary>
        double XSize; //Hauteur de l'ellipse
        // Half of XSize (divided by a constant in GetCommonInformations); scales the radial offset
        // and the final retract in FinishMachining.
        double semiAxisX;
        /// <summary>
        /// Largeur de la trochoïde
        /// </summary>
        double ZSize; //Largeur de l'ellipse
        // Derived from ZSize in GetCommonInformations, then multiplied by tiltFactorZ in
        // ComputeGeometry, so both steps must run in that order.
        double semiAxisZ;
        /// <summary>
        /// Point de départ de l’usinage trochoïdal
        /// </summary>
        double ZStart;
        // Multiplies axialOffset when the loops recompute ellipseX.
        double tiltFactorX;
        // Scales semiAxisZ once in ComputeGeometry.
        double tiltFactorZ;
        // Angle advanced per point: angle is always angleStep * pointIndex.
        double angleStep;
        // Point counter within the current ellipse pass. It is incremented each iteration, reset
        // at phase transitions and pass ends, and compared against the acceleration and
        // deceleration thresholds.
        int pointIndex;
        // Bound on |angle|; reaching it moves the phase state machine forward, and some
        // transitions widen it.
        double angleLimit;
        // State of the per-pass state machine. A pass ends when phase reaches a configured value,
        // and low phases use a fixed sine argument instead of the current angle.
        int phase;
        double angle;
        // X contribution of the current point, read by GetXPosition.
        double radialOffset;
        // Z contribution of the current point, read by GetZPosition.
        double axialOffset;
        // Holds the sine-based value used for radialOffset; it is then overwritten with a Z-based
        // value that nothing later reads.
        double ellipseX;
        /// <summary>
        /// Incrément axial pour chaque itération
        /// </summary>
        double IncrementZ;
        // Accumulated Z shift subtracted in GetZPosition. It grows every point in
        // TrochoidalTurning and every pass in TrochoidalTurningConstantLinearSpeed.
        double zShift;
        double RapidFeed;
        double StartAccelerationZone;
        double StartDecelerationZone;
        // When equal to its configured constant, points whose index lies inside the acceleration
        // window are not written, so the tool skips them at rapid feed.
        int WithTimeOptimization;
        // Chooses between TrochoidalTurning and TrochoidalTurningConstantLinearSpeed, and also
        // decides whether DecelerationAnticipe gets its fallback value.
        int TurningType;
        // Per-point Z advance in the constant linear speed loop: LinearIncrement divided by the
        // strategy count.
        double linearStep;
        // Reset at each pass of the constant linear speed loop and added in GetZPosition. It stays
        // at its default 0 in TrochoidalTurning because that loop never assigns it.
        double linearShift;
        // Added to the feed gap in CalculateFeed's deceleration formula, so a positive value makes
        // the feed fall faster.
        double DecelerationAnticipe;
        // Multiplies the base angle step in ComputeGeometry.
        int Resolution = NumericConstants.ReadInt32(142952);
        // Initialised from a constant, then passed by reference to parameter loading in
        // GetCommonInformations, which may replace it.
        double LinearIncrement = NumericConstants.ReadDouble(142956);
        /// <summary>
        /// Mode d'avance de l'usinage
        /// </summary>
        public EnumFeedMode LengthByRotation { get; private set; }
        #endregion
        // Returns a new instance bound to the code element, so each interpretation gets its own
        // copy of the many mutable loop fields.
        public override Functions.IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement) {
            var funcTurning = new G964_PP_TrochoidalTurning();
            FunctionBinder.Initialize(funcTurning, _FunctionCodeElement);
            return funcTurning;
        }

        /// <summary>
        /// Interpretation du code
        /// </summary>
        /// <returns></returns>
        protected override void InterpreteFunction() {
            // Runs the start hook before anything else, so parameters are read only after it.
            FunctionStarter.Run(this);
            GetCommonInformations();
            ComputeGeometry();
            PrepareMachining();
            // Only one of the two machining loops runs per instance.
            if (TurningType == NumericConstants.ReadInt32(141968))
                TrochoidalTurning();
            else TrochoidalTurningConstantLinearSpeed();
            FunctionEndHook.Execute(this);
        }

        // Reads every cycle parameter by reference into a field: doubles through
        // MacroBlockWriter.Invoke and ints through ParameterLoader.Apply, with flags and bounds
        // taken from the constant tables. It then derives the semi-axes, normalises ZEnd and
        // checks the feed zone order.
        private void GetCommonInformations() {
            // ZStart is the only parameter that receives GetZStart(), the current Z axis position,
            // as an argument; the other double parameters pass null or a constant in that slot.
            MacroBlockWriter.Invoke(this, ref ZStart, StringTable.ReadString(4852), NumericConstants.ReadInt32(141972) != 0, NumericConstants.ReadInt32(141976) != 0, NumericConstants.ReadInt32(141980) != 0, NumericConstants.ReadInt32(141984) != 0, GetZStart(), NumericConstants.ReadDouble(141988), NumericConstants.ReadDouble(141996));
            ParameterLoader.Apply(this, ref ModeType, StringTable.ReadString(9089), NumericConstants.ReadInt32(142004) != 0, NumericConstants.ReadInt32(142008) != 0, NumericConstants.ReadInt32(142012), NumericConstants.ReadInt32(142016), NumericConstants.ReadInt32(142020));
            ParameterLoader.Apply(this, ref FeedOptimization, StringTable.ReadString(9074), NumericConstants.ReadInt32(142024) != 0, NumericConstants.ReadInt32(142028) != 0, NumericConstants.ReadInt32(142032), NumericConstants.ReadDouble(142036), NumericConstants.ReadInt32(142044));
            MacroBlockWriter.Invoke(this, ref StartAccelerationZone, StringTable.ReadString(9098), NumericConstants.ReadInt32(142048) != 0, NumericConstants.ReadInt32(142052) != 0, NumericConstants.ReadInt32(142068) != 0, NumericConstants.ReadInt32(142072) != 0, NumericConstants.ReadInt32(142056), NumericConstants.ReadInt32(142060), NumericConstants.ReadInt32(142064));
            // Uses StartAccelerationZone plus a constant as an argument, so it must follow the
            // line that loads StartAccelerationZone.
            MacroBlockWriter.Invoke(this, ref StartDecelerationZone, StringTable.ReadString(9101), NumericConstants.ReadInt32(142076) != 0, NumericConstants.ReadInt32(142080) != 0, NumericConstants.ReadInt32(142100) != 0, NumericConstants.ReadInt32(142104) != 0, NumericConstants.ReadInt32(142084), StartAccelerationZone + NumericConstants.ReadDouble(142088), NumericConstants.ReadInt32(142096));
            MacroBlockWriter.Invoke(this, ref FeedSpeed, StringTable.ReadString(8338), NumericConstants.ReadInt32(142108) != 0, NumericConstants.ReadInt32(142112) != 0, NumericConstants.ReadInt32(142124) != 0, NumericConstants.ReadInt32(142128) != 0, null, NumericConstants.ReadDouble(142116), NumericConstants.ReadDouble(142132));
            MacroBlockWriter.Invoke(this, ref IncrementZ, StringTable.ReadString(9077), NumericConstants.ReadInt32(142140) != 0, NumericConstants.ReadInt32(142144) != 0, NumericConstants.ReadInt32(142156) != 0, NumericConstants.ReadInt32(142160) != 0, null, NumericConstants.ReadDouble(142148), NumericConstants.ReadDouble(142164));
            MacroBlockWriter.Invoke(this, ref XSize, StringTable.ReadString(8329), NumericConstants.ReadInt32(142172) != 0, NumericConstants.ReadInt32(142176) != 0, NumericConstants.ReadInt32(142180) != 0, NumericConstants.ReadInt32(142184) != 0, null, NumericConstants.ReadDouble(142188), NumericConstants.ReadDouble(142196));
            MacroBlockWriter.Invoke(this, ref ZSize, StringTable.ReadString(8335), NumericConstants.ReadInt32(142204) != 0, NumericConstants.ReadInt32(142208) != 0, NumericConstants.ReadInt32(142212) != 0, NumericConstants.ReadInt32(142216) != 0, null, NumericConstants.ReadDouble(142220), NumericConstants.ReadDouble(142228));
            MacroBlockWriter.Invoke(this, ref XEnd, StringTable.ReadString(2879), NumericConstants.ReadInt32(142236) != 0, NumericConstants.ReadInt32(142240) != 0, NumericConstants.ReadInt32(142244) != 0, NumericConstants.ReadInt32(142248) != 0, null, NumericConstants.ReadDouble(142252), NumericConstants.ReadDouble(142260));
            MacroBlockWriter.Invoke(this, ref ZEnd, StringTable.ReadString(3165), NumericConstants.ReadInt32(142268) != 0, NumericConstants.ReadInt32(142272) != 0, NumericConstants.ReadInt32(142276) != 0, NumericConstants.ReadInt32(142280) != 0, null, NumericConstants.ReadDouble(142284), NumericConstants.ReadDouble(142292));
            MacroBlockWriter.Invoke(this, ref RapidFeed, StringTable.ReadString(9080), NumericConstants.ReadInt32(142300) != 0, NumericConstants.ReadInt32(142304) != 0, NumericConstants.ReadInt32(142316) != 0, NumericConstants.ReadInt32(142320) != 0, NumericConstants.ReadInt32(142308), NumericConstants.ReadDouble(142324), NumericConstants.ReadInt32(142312));
            ParameterLoader.Apply(this, ref WithTimeOptimization, StringTable.ReadString(9083), NumericConstants.ReadInt32(142332) != 0, NumericConstants.ReadInt32(142336) != 0, NumericConstants.ReadInt32(142348), NumericConstants.ReadInt32(142340), NumericConstants.ReadInt32(142344));
            ParameterLoader.Apply(this, ref TurningType, StringTable.ReadString(9086), NumericConstants.ReadInt32(142352) != 0, NumericConstants.ReadInt32(142356) != 0, NumericConstants.ReadInt32(142368), NumericConstants.ReadInt32(142360), NumericConstants.ReadInt32(142364));
            // LinearIncrement receives the value from FeedModeReader.Read in the slot where ZStart
            // receives the current Z position.
            MacroBlockWriter.Invoke(this, ref LinearIncrement, StringTable.ReadString(7801), NumericConstants.ReadInt32(142372) != 0, NumericConstants.ReadInt32(142376) != 0, NumericConstants.ReadInt32(142392) != 0, NumericConstants.ReadInt32(142396) != 0, FeedModeReader.Read(this), NumericConstants.ReadDouble(142380), NumericConstants.ReadInt32(142388));
            MacroBlockWriter.Invoke(this, ref DecelerationAnticipe, StringTable.ReadString(1480), NumericConstants.ReadInt32(142400) != 0, NumericConstants.ReadInt32(142404) != 0, NumericConstants.ReadInt32(142428) != 0, NumericConstants.ReadInt32(142432) != 0, NumericConstants.ReadDouble(142408), NumericConstants.ReadDouble(142416), NumericConstants.ReadInt32(142424));
            // A fallback for DecelerationAnticipe applies only when that parameter is absent from
            // the block and TurningType matches the configured value; otherwise the loaded value
            // stays.
            if (!ParameterPresence.IsParameterPresent(this, StringTable.ReadString(1480))) {
                if (TurningType == NumericConstants.ReadInt32(142436)) {
                    DecelerationAnticipe = NumericConstants.ReadDouble(142440);
                }
            }
            semiAxisX = XSize / NumericConstants.ReadDouble(142448);
            semiAxisZ = ZSize / NumericConstants.ReadDouble(142456);
            // Takes the absolute value of ZEnd before scaling, so the sign written in the program
            // has no effect; Z-30 and Z30 give the same ZEnd.
            ZEnd = MathOps.Abs(ZEnd) * NumericConstants.ReadDouble(142464);
            // Seeds currentFeed, because CalculateFeed's deceleration ramp starts from the
            // previous currentFeed.
            currentFeed = FeedSpeed;
            // An acceleration zone starting after the deceleration zone only triggers a warning;
            // the values are kept and machining continues.
            if (StartAccelerationZone > StartDecelerationZone) {
                List<object> arguments = ObjectListFactory.CreateList();
                ListAdder.Add(arguments, StringTable.ReadString(35065));
                WarningReporter.Report(this, StringTable.ReadString(13810), arguments);
            }
        }

        // Maps ModeType to a point count through a chain of equality tests; ModeType 0 has its own
        // branch. An unmatched ModeType reports a warning and returns the initial default, so
        // interpretation continues. Called repeatedly inside loops and in CalculateFeed, so it
        // must stay free of side effects for known modes.
        private int GetStrategy() {
            int Strategy = NumericConstants.ReadInt32(142472);
            if (ModeType == NumericConstants.ReadInt32(142476)) {
                Strategy = NumericConstants.ReadInt32(142480);
            } else if (ModeType == 0) {
                Strategy = NumericConstants.ReadInt32(142484);
            } else if (ModeType == NumericConstants.ReadInt32(142488)) {
                Strategy = NumericConstants.ReadInt32(142492);
            } else if (ModeType == NumericConstants.ReadInt32(142496)) {
                Strategy = NumericConstants.ReadInt32(142500);
            } else if (ModeType == NumericConstants.ReadInt32(142504)) {
                Strategy = NumericConstants.ReadInt32(142508);
            } else if (ModeType == NumericConstants.ReadInt32(142512)) {
                Strategy = NumericConstants.ReadInt32(142516);
            } else if (ModeType == NumericConstants.ReadInt32(142520)) {
                Strategy = NumericConstants.ReadInt32(142524);
            } else {
                WarningReporter.Report(this, StringTable.ReadString(12811), null);
            }
            return Strategy;
        }

        private double GetZStart() {
            // Resolves the axis name for the current axis index, finds its register and reads its
            // position. The value is read fresh on every call rather than cached, and the end
            // checks rely on that.
            string axisName = SingletonHolder093.ResolveAxisName(this, StringTable.ReadString(3165), TokenHolder92.GetAxisIndex(this));
            AxisRegister register = AxisRegisterLookup.FindAxisRegister(this, axisName);
            return AxisPositionReader.ReadAxisPosition(this, register);
        }

        // Turns the loaded parameters into loop state. Example: a constant numerator of 360,
        // strategy 40 and Resolution 1 would give angleStep 9. It also sets pointIndex, angleLimit
        // and phase to their initial values, which the loops restore at each new pass.
        private void ComputeGeometry() {
            tiltFactorX = InstanceHolder0603.Invert(InstanceHolder1213.ConvertToUnit(this, TiltAngle));
            tiltFactorZ = SingletonHolder23.Sine(InstanceHolder1213.ConvertToUnit(this, TiltAngle));
            // Multiplies in place, so calling ComputeGeometry twice would apply the tilt factor
            // twice.
            semiAxisZ *= tiltFactorZ;
            angleStep = NumericConstants.ReadDouble(142528) / GetStrategy() * Resolution;
            pointIndex = NumericConstants.ReadInt32(142536);
            angleLimit = NumericConstants.ReadDouble(142540);
            phase = NumericConstants.ReadInt32(142548);
        }

        // Runs the preparation steps once before either loop emits moves.
        private void PrepareMachining() {
            PostStepHandler.Prepare(this);
            InstanceHolder1236.Execute(this);
        }

        /// <summary>
        /// Usinage Trochoïdal en coordonnées cartésiennes
        /// </summary>
        private void TrochoidalTurning() {
            // Spreads IncrementZ over one strategy count of points. Example: IncrementZ 2 and
            // strategy 40 give 0.05 per point, so zShift reaches 2 after 40 iterations.
            double step = IncrementZ / GetStrategy();
            while (true) {
                // zShift grows on every iteration, including phase-transition iterations that
                // write no move.
                zShift += step;
                angle = angleStep * pointIndex;
                // While phase is at or below the configured value, the sine argument is a fixed
                // constant, so radialOffset stays the same regardless of angle.
                if (phase <= NumericConstants.ReadInt32(142552)) {
                    ellipseX = SingletonHolder23.Sine(NumericConstants.ReadDouble(142556)) * semiAxisX;
                } else {
                    ellipseX = SingletonHolder23.Sine(angle) * semiAxisX;
                }
                // AdjustAccelerationZone runs first because it may change StartAccelerationZone,
                // which CalculateFeed reads immediately after.
                if (FeedOptimization == NumericConstants.ReadInt32(142564)) {
                    AdjustAccelerationZone();
                    currentFeed = CalculateFeed();
                }
                // radialOffset must be taken here, before ellipseX is overwritten on the next line
                // but one.
                radialOffset = ellipseX * NumericConstants.ReadDouble(142568);
                axialOffset = InstanceHolder102.Cosine(angle) * semiAxisZ;
                ellipseX = axialOffset * tiltFactorX + ZStart;
                // Within the current angle limit, a point is written only while its Z is above
                // ZEnd.
                if (MathOps.Abs(angle) < angleLimit) {
                    if (GetZPosition() > ZEnd) {
                        // The move is skipped only when time optimisation equals its configured
                        // value and pointIndex lies in [strategy * StartAccelerationZone / c,
                        // strategy * StartDecelerationZone / c); any other case writes it.
                        if (WithTimeOptimization != NumericConstants.ReadInt32(142576) || !(pointIndex >= GetStrategy() * (StartAccelerationZone / NumericConstants.ReadDouble(142580))) || !(pointIndex < GetStrategy() * (StartDecelerationZone / NumericConstants.ReadDouble(142588)))) {
                            LinearMoveWriter.Write(this, GetXPosition(), null, GetZPosition(), null, null, null, null, null, null, null, null, currentFeed, null, null, null);
                        }
                    }
                } else if (phase == NumericConstants.ReadInt32(142596)) {
                    pointIndex = NumericConstants.ReadInt32(142600);
                    angleLimit = NumericConstants.ReadDouble(142604);
                    phase = NumericConstants.ReadInt32(142612);
                } else {
                    // Phases below the threshold step up by a rounded constant; higher phases may
                    // first jump to a fixed phase, then step and widen angleLimit.
                    if (phase < NumericConstants.ReadInt32(142616)) {
                        phase = (int)MathRounder.Round(phase + NumericConstants.ReadDouble(142620));
                    } else {
                        if (phase == NumericConstants.ReadInt32(142628)) {
                            phase = NumericConstants.ReadInt32(142632);
                        }
                        phase = (int)MathRounder.Round(phase + NumericConstants.ReadDouble(142636));
                        angleLimit = NumericConstants.ReadDouble(142644) + angleLimit;
                    }
                    // The point that crossed the limit is still written under the same ZEnd and
                    // time-optimisation conditions.
                    if (GetZPosition() > ZEnd) {
                        if (WithTimeOptimization != NumericConstants.ReadInt32(142652) || !(pointIndex >= GetStrategy() * (StartAccelerationZone / NumericConstants.ReadDouble(142656))) || !(pointIndex < GetStrategy() * (StartDecelerationZone / NumericConstants.ReadDouble(142664)))) {
                            LinearMoveWriter.Write(this, GetXPosition(), null, GetZPosition(), null, null, null, null, null, null, null, null, currentFeed, null, null, null);
                        }
                    }
                }
                pointIndex += NumericConstants.ReadInt32(142672);
                // At the pass-ending phase, the loop stops if one more IncrementZ would reach
                // ZEnd. Example: Z position 5, IncrementZ 2, ZEnd 3 gives 3 ≤ 3, so it breaks.
                // Otherwise it resets the pass state and stops early if IsEndReached reports true.
                if (phase == NumericConstants.ReadInt32(142676)) {
                    if (GetZStart() - IncrementZ <= ZEnd) {
                        break;
                    }
                    pointIndex = NumericConstants.ReadInt32(142680);
                    angleLimit = NumericConstants.ReadDouble(142684);
                    phase = NumericConstants.ReadInt32(142692);
                    if (IsEndReached()) {
                        break;
                    }
                }
            }
            // Always reached after the loop; the final moves use a constant feed limit.
            FinishMachining(NumericConstants.ReadDouble(142696));
        }

        #region constant linear speed
        // Each outer pass adds the whole IncrementZ to zShift at once. The inner loop then
        // advances Z point by point through linearShift until phase reaches the pass-ending value.
        private void TrochoidalTurningConstantLinearSpeed() {
            linearStep = LinearIncrement / GetStrategy();
            do {
                // Resetting linearShift makes every pass start from the same Z offset relative to
                // zShift.
                linearShift = NumericConstants.ReadDouble(142704);
                zShift += IncrementZ;
                // Same per-point geometry, feed and write rules as TrochoidalTurning, except that
                // Z advances through linearShift instead of zShift.
                do {
                    linearShift += linearStep;
                    angle = angleStep * pointIndex;
                    if (phase <= NumericConstants.ReadInt32(142712)) {
                        ellipseX = SingletonHolder23.Sine(NumericConstants.ReadDouble(142716)) * semiAxisX;
                    } else {
                        ellipseX = SingletonHolder23.Sine(angle) * semiAxisX;
                    }
                    if (FeedOptimization == NumericConstants.ReadInt32(142724)) {
                        AdjustAccelerationZone();
                        currentFeed = CalculateFeed();
                    }
                    radialOffset = ellipseX * NumericConstants.ReadDouble(142728);
                    axialOffset = InstanceHolder102.Cosine(angle) * semiAxisZ;
                    ellipseX = axialOffset * tiltFactorX + ZStart;
                    if (MathOps.Abs(angle) < angleLimit) {
                        if (GetZPosition() > ZEnd) {
                            if (WithTimeOptimization != NumericConstants.ReadInt32(142736) || !(pointIndex >= GetStrategy() * (StartAccelerationZone / NumericConstants.ReadDouble(142740))) || !(pointIndex < GetStrategy() * (StartDecelerationZone / NumericConstants.ReadDouble(142748)))) {
                                LinearMoveWriter.Write(this, GetXPosition(), null, GetZPosition(), null, null, null, null, null, null, null, null, currentFeed, null, null, null);
                            }
                        }
                    } else if (phase == NumericConstants.ReadInt32(142756)) {
                        pointIndex = NumericConstants.ReadInt32(142760);
                        angleLimit = NumericConstants.ReadDouble(142764);
                        phase = NumericConstants.ReadInt32(142772);
                    } else {
                        if (phase < NumericConstants.ReadInt32(142776)) {
                            phase = (int)MathRounder.Round(phase + NumericConstants.ReadDouble(142780));
                        } else {
                            if (phase == NumericConstants.ReadInt32(142788)) {
                                phase = NumericConstants.ReadInt32(142792);
                            }
                            phase = (int)MathRounder.Round(phase + NumericConstants.ReadDouble(142796));
                            angleLimit = NumericConstants.ReadDouble(142804) + angleLimit;
                        }
                        if (GetZPosition() > ZEnd) {
                            if (WithTimeOptimization != NumericConstants.ReadInt32(142812) || !(pointIndex >= GetStrategy() * (StartAccelerationZone / NumericConstants.ReadDouble(142816))) || !(pointIndex < GetStrategy() * (StartDecelerationZone / NumericConstants.ReadDouble(142824)))) {
                                LinearMoveWriter.Write(this, GetXPosition(), null, GetZPosition(), null, null, null, null, null, null, null, null, currentFeed, null, null, null);
                            }
                        }
                    }
                    pointIndex += NumericConstants.ReadInt32(142832);
                } while (phase != NumericConstants.ReadInt32(142836));
                // Stops before a pass that would reach ZEnd once both increments are taken.
                // Example: Z position 10, IncrementZ 2, LinearIncrement 0.5, ZEnd 7.5 gives 7.5,
                // which is not greater than ZEnd, so it breaks.
                if (!(GetZStart() - IncrementZ - LinearIncrement > ZEnd)) {
                    break;
                }
                // Between passes, writes a move carrying -(IncrementZ + LinearIncrement) in the
                // slot where the absolute moves pass nothing. For example, 2 and 0.5 give -2.5.
                LinearMoveWriter.Write(this, null, null, null, null, null, null, null, null, -IncrementZ - LinearIncrement, null, null, currentFeed, null, null, null);
                pointIndex = NumericConstants.ReadInt32(142840);
                angleLimit = NumericConstants.ReadDouble(142844);
                phase = NumericConstants.ReadInt32(142852);
            } while (!IsEndReached());
            FinishMachining(NumericConstants.ReadDouble(142856));
        }
        #endregion

        // Runs SerializerHolder.Execute, then moves Z to ZEnd at the current feed. It applies the
        // given feed limit and finally moves X to XEnd offset by semiAxisX times two constants.
        private void FinishMachining(double feedLimit) {
            SerializerHolder.Execute(this);
            LinearMoveWriter.Write(this, null, null, ZEnd, null, null, null, null, null, null, null, null, currentFeed, null, null, null);
            FeedLimitApplier.Apply(this, feedLimit);
            LinearMoveWriter.Write(this, semiAxisX * NumericConstants.ReadDouble(142864) * NumericConstants.ReadDouble(142872) + XEnd, null, null, null, null, null, null, null, null, null, null, currentFeed, null, null, null);
        }

        private double GetXPosition() {
            // Depends on radialOffset from the latest loop iteration; with radialOffset equal to
            // semiAxisX times that constant, the result is XEnd.
            return (radialOffset - semiAxisX * NumericConstants.ReadDouble(142880)) * NumericConstants.ReadDouble(142888) + XEnd;
        }

        private double GetZPosition() {
            // Example: semiAxisZ 3, axialOffset -3, ZStart 10, zShift 2 and linearShift 0 give 8.
            // The axial term spans 0 to 2 * semiAxisZ above ZStart - zShift + linearShift.
            return axialOffset + semiAxisZ + ZStart - zShift + linearShift;
        }

        // Picks the feed for the current pointIndex: RapidFeed inside the acceleration window, a
        // ramp toward FeedSpeed inside the deceleration window, and FeedSpeed elsewhere. The
        // result is floored at FeedSpeed.
        private double CalculateFeed() {
            double feed = FeedSpeed;
            // Uses the channel whose key matches the selected spindle; if none matches,
            // FirstOrDefault yields a default pair whose Value is null.
            InterpretationDataChannel channel = SingletonHolder0163.SelectMachine(AxisIndexProvider.GetContext(this)).FirstOrDefault(IsActiveChannel).Value;
            if (pointIndex >= GetStrategy() * (StartAccelerationZone / NumericConstants.ReadDouble(142896)) && pointIndex < GetStrategy() * (StartDecelerationZone / NumericConstants.ReadDouble(142904))) {
                feed = RapidFeed;
                // When the channel's feed mode equals the mode from TokenHolder97, RapidFeed is
                // divided by the value from InstanceHolder1.Get.
                if (ChannelFeedModeReader.Read(channel) == TokenHolder97.Get(this)) {
                    feed = RapidFeed / InstanceHolder1.Get(this);
                }
            } else if (pointIndex >= GetStrategy() * (StartDecelerationZone / NumericConstants.ReadDouble(142912)) && pointIndex < GetStrategy()) {
                // Linear ramp that closes the remaining gap over the points left. Example:
                // currentFeed 6000, FeedSpeed 1000, DecelerationAnticipe 0, strategy 100,
                // pointIndex 90 gives 6000 - 5000/10 = 5500, then 5000 at index 91. The divisor is
                // at least 1 because pointIndex < strategy.
                feed = currentFeed - (currentFeed - FeedSpeed + DecelerationAnticipe) / (GetStrategy() - pointIndex);
            } else {
                feed = FeedSpeed;
            }
            // Keeps any computed feed, including an overshoot from DecelerationAnticipe, from
            // going below the programmed feed.
            if (feed < FeedSpeed) {
                feed = FeedSpeed;
            }
            return feed;
        }

        private bool IsEndReached() {
            bool endReached;
            // Compares the freshly read Z position, minus a constant, against ZEnd and returns one
            // of two constant-derived flags.
            if (GetZStart() - NumericConstants.ReadDouble(142920) >= ZEnd) {
                endReached = NumericConstants.ReadInt32(142928) != 0;
            } else {
                endReached = NumericConstants.ReadInt32(142932) != 0;
            }
            return endReached;
        }

        private void AdjustAccelerationZone() {
            // Only once the current point lies below ZEnd, and only if StartAccelerationZone is at
            // or below the configured bound, the zone start is replaced. This shifts the window
            // that CalculateFeed and the time optimisation use.
            if (GetZPosition() < ZEnd) {
                if (StartAccelerationZone <= NumericConstants.ReadDouble(142936)) {
                    StartAccelerationZone = NumericConstants.ReadDouble(142944);
                }
            }
        }

        private bool IsActiveChannel(KeyValuePair<int, InterpretationDataChannel> channel) {
            // Predicate for the FirstOrDefault in CalculateFeed; it selects the channel whose key
            // equals the spindle chosen for the current context.
            return channel.Key == Sentinel5.SelectSpindle(AxisIndexProvider.GetContext(this));
        }
    }
}
