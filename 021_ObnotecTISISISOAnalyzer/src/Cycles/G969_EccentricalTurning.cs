/*
 * Interprets a G969 macro call as an eccentric turning cycle: the attributes declare the letter
 * parameters, and InterpreteFunction runs five steps in a fixed order between a start hook and a
 * finish hook. ReadParameters fills the parameter fields, ComputeCycleData derives speeds, point
 * counts and Z/X positions from them and from the current axis registers, ApproachAndPosition
 * writes the positioning moves, MachineEccentric steps through circle segments pass by pass, and
 * RetractAndFinish writes the closing spindle move and a final FeedLimitApplier call. All working
 * state lives in instance fields, so each step relies on fields set by the steps before it. Every
 * numeric literal is read from a shared constant table by index.
 */
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Macros;
namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    // The MacroParameters attributes declare nine parameters in LineOrder 1 to 9. Only A
    // (Eccentricity) and F (Feed) are required, and the ParameterName of each matches a field that
    // ReadParameters fills.
    [Function(Name = "ISOAnalyzerG969_EccentricalTurning", HelpIdent = "G969")]
    [MacroParameters(
        KeyName = "A",
        ParameterName = "Eccentricity",
        Name = "ISOAnalyzerEccentricityName",
        Description = "ISOAnalyzerEccentricityDescription",
        Image = "",
        ParameterType = typeof(double),
        LineOrder = 1,
        UnitType = EnumUnitType.Length,
        IsOptional = false)]
    [MacroParameters(
        KeyName = "F",
        ParameterName = "Feed",
        Name = "ISOAnalyzerFeedName",
        Description = "ISOAnalyzerFeedDescription",
        Image = "",
        ParameterType = typeof(double),
        LineOrder = 2,
        UnitType = EnumUnitType.Feed,
        IsOptional = false)]
    [MacroParameters(
        KeyName = "H",
        ParameterName = "RetractFeed",
        Name = "ISOAnalyzerRetractFeedName",
        Description = "ISOAnalyzerRetractFeedDescription",
        Image = "",
        ParameterType = typeof(double),
        LineOrder = 3,
        UnitType = EnumUnitType.Feed,
        IsOptional = true)]
    [MacroParameters(
        KeyName = "I",
        ParameterName = "Dwell",
        Name = "ISOAnalyzerDwellEndOfMachiningName",
        Description = "ISOAnalyzerDwellEndOfMachiningDescription",
        Image = "",
        ParameterType = typeof(double),
        LineOrder = 4,
        UnitType = EnumUnitType.Time,
        IsOptional = true)]
    [MacroParameters(
        KeyName = "J",
        ParameterName = "DephasingEccentric",
        Name = "ISOAnalyzerDephasingEccentricName",
        Description = "ISOAnalyzerDephasingEccentricDescription",
        Image = "",
        ParameterType = typeof(double),
        LineOrder = 5,
        UnitType = EnumUnitType.Angle,
        IsOptional = true)]
    [MacroParameters(
        KeyName = "K",
        ParameterName = "CorrectionSpeedOnCircle",
        Name = "ISOAnalyzerCorrectionSpeedOnCircleName",
        Description = "ISOAnalyzerCorrectionSpeedOnCircleDescription",
        Image = "",
        ParameterType = typeof(double),
        LineOrder = 6,
        UnitType = EnumUnitType.Length,
        IsOptional = true)]
    [MacroParameters(
        KeyName = "L",
        ParameterName = "CorrectionSpeedDephasingCircle",
        Name = "ISOAnalyzerCorrectionSpeedDephasingCircleName",
        Description = "ISOAnalyzerCorrectionSpeedDephasingCircleDescription",
        Image = "",
        ParameterType = typeof(double),
        LineOrder = 7,
        UnitType = EnumUnitType.Length,
        IsOptional = true)]

    [MacroParameters(
        KeyName = "X",
        ParameterName = "EndPointX",
        Name = "ISOAnalyzerPointXName",
        Description = "ISOAnalyzerPointXDescription",
        Image = "",
        ParameterType = typeof(double),
        LineOrder = 8,
        UnitType = EnumUnitType.Length,
        IsOptional = true)]
    [MacroParameters(
        KeyName = "Z",
        ParameterName = "EndPointZ",
        Name = "ISOAnalyzerPointZName",
        Description = "ISOAnalyzerPointZDescription",
        Image = "",
        ParameterType = typeof(double),
        LineOrder = 9,
        UnitType = EnumUnitType.Length,
        IsOptional = true)]
    public class G969_EccentricalTurning : MacroFunctionBase
    {
        // These nine fields receive the parameter values that MacroBlockWriter writes by reference
        // in ReadParameters. ComputeCycleData later shifts pointZ by the same offset as startZ.
        double eccentricity;
        double feedrate;
        double retractFeedrate;
        double time;
        // The value of dephasingEccent picks branches in every later step, and RetractAndFinish
        // may overwrite it with a constant before using it in a feed.
        double dephasingEccent;
        double correctionSpeedOnCircle;
        double correctionSpeedDephasingCircle;
        double pointX;
        double pointZ;
        #region variables

        // Both ratio fields come from the constant table. Whether they are equal decides
        // offsetFactor and whether clearance is recomputed. RetractAndFinish may scale
        // ratioDenominator, which changes its final value.
        int ratioNumerator;
        int ratioDenominator;
        // Holds one of two constants, chosen by comparing eccentricity against a threshold. It
        // sets the sign of angleStep in MachineEccentric.
        int direction;
        double absEccentricity;
        double circleSpeed;
        double spindleSpeed;
        double pathSpeed;
        double clearance;
        // Copy of pathSpeed taken right after the clearance decision.
        double savedPathSpeed;
        double exponent;
        double stepFactor;
        double pointsPerTurn;
        int offsetFactor;
        double startZ;
        // Scratch values for the first two axis words. They are reused for every move, so each
        // step sets them before it writes.
        double axisValue1;
        double axisValue2;
        double currentX;
        double targetX;
        int passIndex;
        double segmentCount;
        double angleStep;
        double passEccentricity;
        double passCircleSpeed;
        double radius;
        double startFirst;
        double startSecond;
        double previousFirst;
        double previousSecond;
        int segmentIndex;
        double angle;
        double firstCoordinate;
        double secondCoordinate;
        #endregion
        // Does no work. Instances are obtained through CreateInstance.
        public G969_EccentricalTurning()
        {
        }

        // Asks the runtime factory for a new instance and binds it to the parsed code element
        // before returning it. Interpretation relies on that binding.
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            G969_EccentricalTurning tmp = InterpreterRuntime.EccentricalTurningFactory.Create(); InterpreterRuntime.FunctionBinder.Initialize(tmp, _FunctionCodeElement); return tmp;
        }

        // The order matters: each step reads fields that the earlier steps wrote, for example
        // ComputeCycleData needs eccentricity and correctionSpeedOnCircle from ReadParameters.
        protected override void InterpreteFunction()
        {
            InterpreterRuntime.FunctionStarter.Run(this);
            ReadParameters();
            ComputeCycleData();
            ApproachAndPosition();
            MachineEccentric();
            RetractAndFinish();
            InterpreterRuntime.FunctionFinisher.Run(this);
        }

        // Each region sets defaultValue and then passes one field by reference to
        // MacroBlockWriter, together with a name string, four flags, the default and two double
        // constants. defaultValue is shared by all regions, so each one must reset it; otherwise a
        // default left over from the previous region would carry over.
        private void ReadParameters()
        {
            double? defaultValue;
            #region <Ins2> Axis A / Eccentricity /
            // A null default for A, as for F and X, leaves the field without a fallback value.
            defaultValue = null;
            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref eccentricity, InterpreterRuntime.StringTable.ReadString(4852), ReadFlagConstant(257880), ReadFlagConstant(257884), ReadFlagConstant(257888), ReadFlagConstant(257892), defaultValue, ReadDoubleConstant(257896), ReadDoubleConstant(257904));
            #endregion
            #region <Ins2> Axis F / Feed /
            defaultValue = null;
            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref feedrate, InterpreterRuntime.StringTable.ReadString(8338), ReadFlagConstant(257912), ReadFlagConstant(257916), ReadFlagConstant(257920), ReadFlagConstant(257924), defaultValue, ReadDoubleConstant(257928), ReadDoubleConstant(257936));
            #endregion
            #region <Ins2> Axis H / RetractFeed /
            InterpreterRuntime.NullableAssigner.Assign(ref defaultValue, ReadDoubleConstant(257952));
            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref retractFeedrate, InterpreterRuntime.StringTable.ReadString(9074), ReadFlagConstant(257944), ReadFlagConstant(257948), ReadFlagConstant(257960), ReadFlagConstant(257964), defaultValue, ReadDoubleConstant(257968), ReadDoubleConstant(257976));
            #endregion
            #region <Ins2> Axis I / Dwell /
            InterpreterRuntime.NullableAssigner.Assign(ref defaultValue, ReadIntConstant(257992));
            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref time, InterpreterRuntime.StringTable.ReadString(9077), ReadFlagConstant(257984), ReadFlagConstant(257988), ReadFlagConstant(257996), ReadFlagConstant(258000), defaultValue, ReadDoubleConstant(258004), ReadDoubleConstant(258012));
            #endregion
            #region <Ins2> Axis J / DephasingEccentric /
            InterpreterRuntime.NullableAssigner.Assign(ref defaultValue, ReadIntConstant(258028));
            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref dephasingEccent, InterpreterRuntime.StringTable.ReadString(9080), ReadFlagConstant(258020), ReadFlagConstant(258024), ReadFlagConstant(258032), ReadFlagConstant(258036), defaultValue, ReadDoubleConstant(258040), ReadDoubleConstant(258048));
            #endregion
            #region <Ins2> Axis K / CorrectionSpeedOnCircle /
            InterpreterRuntime.NullableAssigner.Assign(ref defaultValue, ReadDoubleConstant(258064));
            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref correctionSpeedOnCircle, InterpreterRuntime.StringTable.ReadString(9083), ReadFlagConstant(258056), ReadFlagConstant(258060), ReadFlagConstant(258072), ReadFlagConstant(258076), defaultValue, ReadDoubleConstant(258080), ReadDoubleConstant(258088));
            #endregion
            #region <Ins2> Axis L / CorrectionSpeedDephasingCircle /
            InterpreterRuntime.NullableAssigner.Assign(ref defaultValue, ReadDoubleConstant(258104));
            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref correctionSpeedDephasingCircle, InterpreterRuntime.StringTable.ReadString(9086), ReadFlagConstant(258096), ReadFlagConstant(258100), ReadFlagConstant(258112), ReadFlagConstant(258116), defaultValue, ReadDoubleConstant(258120), ReadDoubleConstant(258128));
            #endregion

            #region <Ins2> Axis X / EndPointX  /
            defaultValue = null;
            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref pointX, InterpreterRuntime.StringTable.ReadString(3165), ReadFlagConstant(258136), ReadFlagConstant(258140), ReadFlagConstant(258144), ReadFlagConstant(258148), defaultValue, ReadDoubleConstant(258152), ReadDoubleConstant(258160));
            #endregion
            #region <Ins2> Axis Z / EndPointZ  /
            // The default for Z is the current position of a Z register. The register index is
            // evaluated, the register name is built from the axis letter and the index, and the
            // register is looked up and read.
            string zName = InterpreterRuntime.StringTable.ReadString(2879);
            double axisIndex = InterpreterRuntime.NumberParser.Evaluate(InterpreterRuntime.AxisIndexProvider.GetContext(this), ReadIntConstant(258168), ReadDoubleConstant(258172), ReadIntConstant(258180) != 0, ReadIntConstant(258184) != 0);
            string registerName = InterpreterRuntime.RegisterNameBuilder.Format(zName, InterpreterRuntime.DoubleToText.Box(ref axisIndex));
            AxisRegister zRegister = InterpreterRuntime.AxisRegisterLookup.FindAxisRegister(this, registerName);
            InterpreterRuntime.NullableAssigner.Assign(ref defaultValue, InterpreterRuntime.AxisPositionReader.ReadAxisPosition(this, zRegister));
            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref pointZ, InterpreterRuntime.StringTable.ReadString(2879), ReadFlagConstant(258188), ReadFlagConstant(258192), ReadFlagConstant(258196), ReadFlagConstant(258200), defaultValue, ReadDoubleConstant(258204), ReadDoubleConstant(258212));
            #endregion
        }

        // Reads the current Z and X positions, then derives circleSpeed, pathSpeed, clearance,
        // pointsPerTurn and the shifted start and end Z that the motion steps use.
        private void ComputeCycleData()
        {
            // spindleIndex is used at the spindleSpeed read below to build the name of the
            // variable holding the spindle speed.
            int spindleIndex = (int)InterpreterRuntime.NumberParser.Evaluate(InterpreterRuntime.AxisIndexProvider.GetContext(this), ReadIntConstant(258220), ReadDoubleConstant(258224), ReadIntConstant(258232) != 0, ReadIntConstant(258236) != 0);

            string zName = InterpreterRuntime.StringTable.ReadString(2879);
            double axisIndex = InterpreterRuntime.NumberParser.Evaluate(InterpreterRuntime.AxisIndexProvider.GetContext(this), ReadIntConstant(258240), ReadDoubleConstant(258244), ReadIntConstant(258252) != 0, ReadIntConstant(258256) != 0);
            string zRegisterName = InterpreterRuntime.RegisterNameBuilder.Format(zName, InterpreterRuntime.DoubleToText.Box(ref axisIndex));
            AxisRegister zRegister = InterpreterRuntime.AxisRegisterLookup.FindAxisRegister(this, zRegisterName);
            // startZ starts at the current Z position. It is shifted further down.
            startZ = InterpreterRuntime.AxisPositionReader.ReadAxisPosition(this, zRegister);

            string xName = InterpreterRuntime.StringTable.ReadString(3165);
            axisIndex = InterpreterRuntime.NumberParser.Evaluate(InterpreterRuntime.AxisIndexProvider.GetContext(this), ReadIntConstant(258260), ReadDoubleConstant(258264), ReadIntConstant(258272) != 0, ReadIntConstant(258276) != 0);
            string xRegisterName = InterpreterRuntime.RegisterNameBuilder.Format(xName, InterpreterRuntime.DoubleToText.Box(ref axisIndex));
            AxisRegister xRegister = InterpreterRuntime.AxisRegisterLookup.FindAxisRegister(this, xRegisterName);
            // currentX is the X position at cycle start. Later steps return to it when start and
            // end Z coincide.
            currentX = InterpreterRuntime.AxisPositionReader.ReadAxisPosition(this, xRegister);

            ratioNumerator = ReadIntConstant(258280);
            ratioDenominator = ReadIntConstant(258284);
            if (eccentricity < ReadDoubleConstant(258288))
            {
                direction = ReadIntConstant(258296);
            }
            else
            {
                direction = ReadIntConstant(258300);
            }
            absEccentricity = InterpreterRuntime.MathOps.Abs(eccentricity);
            // Evaluation runs left to right, so the product is already a double when
            // ratioNumerator joins it. The division by ratioDenominator is therefore floating
            // point even though both ratio fields are int. The K correction is added last.
            circleSpeed = ReadDoubleConstant(258304) * absEccentricity * ReadDoubleConstant(258312) * ratioNumerator / ratioDenominator + correctionSpeedOnCircle;
            spindleSpeed = InterpreterRuntime.MathOps.Abs(InterpreterRuntime.VariableReader.Read(this, InterpreterRuntime.RegisterNameBuilder.Format(InterpreterRuntime.StringTable.ReadString(9003), InterpreterRuntime.ValueBoxer.Box(ref spindleIndex))));
            // pathSpeed scales circleSpeed by the absolute spindle speed, read from a variable,
            // and divides by a constant.
            pathSpeed = circleSpeed * spindleSpeed / ReadDoubleConstant(258320);
            clearance = ReadDoubleConstant(258328);
            // clearance stays at its constant unless the ratio is not 1:1 and pathSpeed exceeds a
            // threshold. In that case it is rounded from a multiple of pathSpeed and then divided
            // by a constant.
            if (ratioDenominator != ratioNumerator && pathSpeed > ReadDoubleConstant(258336))
            {
                clearance = InterpreterRuntime.MathRounder.Round(pathSpeed * ReadDoubleConstant(258344)) / ReadDoubleConstant(258352);
            }
            savedPathSpeed = pathSpeed;
            // The exponent is a constant plus the floor of a logarithm quotient that depends on
            // spindleSpeed. pointsPerTurn therefore changes in steps as the spindle speed crosses
            // powers of the logarithm base, rather than smoothly.
            exponent = ReadDoubleConstant(258360) + InterpreterRuntime.FloorCalculator.Floor(InterpreterRuntime.LogarithmFunction.Compute(ReadDoubleConstant(258368) / spindleSpeed) / InterpreterRuntime.LogarithmFunction.Compute(ReadDoubleConstant(258376)));
            stepFactor = ReadDoubleConstant(258384) / InterpreterRuntime.ExponentFunction.Compute(exponent);
            pointsPerTurn = InterpreterRuntime.MathRounder.Round(ReadDoubleConstant(258392) / stepFactor);
            // offsetFactor takes one of two constants, depending on whether the ratio is 1:1.
            if (ratioDenominator == ratioNumerator)
            {
                offsetFactor = ReadIntConstant(258400);
            }
            else
            {
                offsetFactor = ReadIntConstant(258404);
            }
            // startZ and pointZ get the same shift of |eccentricity| × offsetFactor + clearance,
            // so their difference is unchanged.
            startZ = absEccentricity * offsetFactor + clearance + startZ;
            pointZ = absEccentricity * offsetFactor + clearance + pointZ;
            axisValue1 = startZ + ReadDoubleConstant(258408);
            // axisValue1 is startZ plus a constant, unless startZ already lies beyond pointZ, in
            // which case startZ alone is used.
            if (startZ > pointZ)
            {
                axisValue1 = startZ;
            }
            // The second axis value is the negated eccentricity, unless dephasingEccent is at or
            // below a threshold, in which case a constant replaces it.
            axisValue2 = -eccentricity;
            if (dephasingEccent <= ReadDoubleConstant(258416))
            {
                axisValue2 = ReadDoubleConstant(258424);
            }
            targetX = currentX;
        }

        private void ApproachAndPosition()
        {
            InterpreterRuntime.PostStepHandler.Prepare(this);
            double? xValue = null;
            double? feedValue = null;

            InterpreterRuntime.NullableAssigner.Assign(ref xValue, targetX);
            // Only the X slot is filled, so this move touches X alone, before the two-axis move
            // that uses the values from ComputeCycleData.
            InterpreterRuntime.MoveCommandWriter.Write(this, null, null, xValue, null, null, null, null, null, null, null, null, null, null, null);

            InterpreterRuntime.MoveCommandWriter.Write(this, axisValue1, axisValue2, null, null, null, null, null, null, null, null, null, null, null, null);
            InterpreterRuntime.BlockSeparator.Run(this);

            // The feed move below goes to whichever of startZ and pointZ is smaller.
            axisValue1 = startZ;
            if (pointZ < startZ)
            {
                axisValue1 = pointZ;
            }
            InterpreterRuntime.NullableAssigner.Assign(ref feedValue, feedrate);
            InterpreterRuntime.LinearMoveWriter.Write(this, axisValue1, axisValue2, null, null, null, null, null, null, null, null, null, feedValue, null, null, null);

            // The X move to pointX is written only when pointX differs from the X read at cycle
            // start. FeedLimitApplier is called with a constant before it.
            if (pointX != currentX)
            {
                targetX = pointX;
                InterpreterRuntime.FeedLimitApplier.Apply(this, ReadDoubleConstant(258432));
                InterpreterRuntime.NullableAssigner.Assign(ref xValue, targetX);
                InterpreterRuntime.NullableAssigner.Assign(ref feedValue, feedrate);
                InterpreterRuntime.LinearMoveWriter.Write(this, null, null, xValue, null, null, null, null, null, null, null, null, feedValue, null, null, null);
            }
            InterpreterRuntime.FeedLimitApplier.Apply(this, time);

            axisValue1 = startZ + ReadDoubleConstant(258440);
            // When start and end Z are equal, X first goes back to currentX at the retract feed,
            // before the Z move.
            if (pointZ == startZ)
            {
                targetX = currentX;
                InterpreterRuntime.NullableAssigner.Assign(ref xValue, targetX);
                InterpreterRuntime.NullableAssigner.Assign(ref feedValue, retractFeedrate);
                InterpreterRuntime.LinearMoveWriter.Write(this, null, null, xValue, null, null, null, null, null, null, null, null, feedValue, null, null, null);
            }
            // The retract target is the larger of startZ plus a constant and pointZ.
            if (pointZ > axisValue1)
            {
                axisValue1 = pointZ;
            }
            InterpreterRuntime.NullableAssigner.Assign(ref feedValue, retractFeedrate);
            InterpreterRuntime.LinearMoveWriter.Write(this, axisValue1, axisValue2, null, null, null, null, null, null, null, null, null, feedValue, null, null, null);
            InterpreterRuntime.StepCompleter.Run(this);

            // Runs only when dephasingEccent is above a threshold. The feed is |eccentricity|
            // times a constant divided by dephasingEccent, so a larger dephasing gives a slower
            // feed.
            if (dephasingEccent > ReadDoubleConstant(258448))
            {
                axisValue1 = ReadDoubleConstant(258456);
                axisValue2 = eccentricity;
                InterpreterRuntime.NullableAssigner.Assign(ref feedValue, absEccentricity * ReadDoubleConstant(258464) / dephasingEccent);
                InterpreterRuntime.SpindleMoveWriter.Write(this, axisValue1, axisValue2, null, null, null, null, feedValue);
            }
        }

        // The outer loop runs passes and the inner loop walks the circle segments of one pass,
        // storing each step as increments in axisValue1 and axisValue2.
        private void MachineEccentric()
        {
            passIndex = ReadIntConstant(258472);
            do
            {
                // Ordinary passes split pointsPerTurn × ratioDenominator segments over the ratio's
                // angle. The pass whose index equals the constant instead uses a segment count
                // derived from |dephasingEccent|, a scaled eccentricity and its own circle speed
                // plus the L correction.
                if (passIndex != ReadIntConstant(258476))
                {
                    segmentCount = pointsPerTurn * ratioDenominator;
                    angleStep = ReadIntConstant(258480) * ratioNumerator * direction / segmentCount;
                    passEccentricity = absEccentricity;
                    passCircleSpeed = circleSpeed;
                }
                else
                {
                    segmentCount = InterpreterRuntime.FloorCalculator.Floor(pointsPerTurn / (ReadDoubleConstant(258484) / InterpreterRuntime.MathOps.Abs(dephasingEccent)));
                    angleStep = ReadIntConstant(258492) * direction / segmentCount;
                    passEccentricity = absEccentricity * ReadDoubleConstant(258496);
                    passCircleSpeed = ReadDoubleConstant(258504) * passEccentricity * ReadDoubleConstant(258512) * pointsPerTurn / segmentCount + correctionSpeedDephasingCircle;
                }
                // The radius is rounded once per pass, and the start point is fixed at (radius,
                // constant), so every increment of the pass is measured from that start.
                radius = InterpreterRuntime.MathRounder.Round(passEccentricity * ReadDoubleConstant(258520));
                startFirst = radius;
                startSecond = ReadDoubleConstant(258528);
                previousFirst = startFirst;
                previousSecond = startSecond;
                segmentIndex = ReadIntConstant(258536);
                do
                {
                    // Each point is (sin, cos) of segmentIndex × angleStep, converted to the angle
                    // unit, times radius, with each coordinate rounded.
                    angle = segmentIndex * angleStep;
                    firstCoordinate = InterpreterRuntime.MathRounder.Round(InterpreterRuntime.SineFunction.Compute(InterpreterRuntime.AngleConverter.ConvertToUnit(this, angle)) * radius);
                    secondCoordinate = InterpreterRuntime.MathRounder.Round(InterpreterRuntime.CosineFunction.Cosine(InterpreterRuntime.AngleConverter.ConvertToUnit(this, angle)) * radius);
                    // An index past segmentCount is replaced by the start point, so the path
                    // closes exactly on where it began.
                    if (segmentIndex > segmentCount)
                    {
                        firstCoordinate = startFirst;
                        secondCoordinate = startSecond;
                    }
                    // The increments are differences from the previous point, each divided by a
                    // constant. Updating previousFirst and previousSecond right after keeps the
                    // next difference relative to this point.
                    axisValue1 = (firstCoordinate - previousFirst) / ReadDoubleConstant(258540);
                    axisValue2 = (secondCoordinate - previousSecond) / ReadDoubleConstant(258548);
                    previousFirst = firstCoordinate;
                    previousSecond = secondCoordinate;
                    segmentIndex += ReadIntConstant(258560);
                } while (segmentIndex <= segmentCount);
                // Another pass runs only while passIndex stays below a constant and
                // dephasingEccent stays below a threshold.
                passIndex += ReadIntConstant(258564);
            } while (passIndex < ReadIntConstant(258568) && dephasingEccent < ReadDoubleConstant(258572));
        }

        // Writes an optional spindle move, or scales ratioDenominator, then ends the cycle and
        // applies a final value derived from ratioDenominator and spindleSpeed.
        private void RetractAndFinish()
        {
            double? feedValue = null;
            if (dephasingEccent > ReadDoubleConstant(258580))
            {
                // dephasingEccent above a second threshold is clamped to a constant before the
                // feed is computed from it.
                if (dephasingEccent > ReadDoubleConstant(258588))
                {
                    dephasingEccent = ReadDoubleConstant(258596);
                }
                axisValue1 = ReadDoubleConstant(258604);
                axisValue2 = eccentricity;
                // The feed divides |eccentricity| × constant by (constant − dephasingEccent), so
                // the clamp above bounds this denominator.
                InterpreterRuntime.NullableAssigner.Assign(ref feedValue, absEccentricity * ReadDoubleConstant(258612) / (ReadDoubleConstant(258620) - dephasingEccent));
                InterpreterRuntime.SpindleMoveWriter.Write(this, axisValue1, axisValue2, null, null, null, null, feedValue);
            }
            else if (dephasingEccent < ReadDoubleConstant(258628))
            {
                // For dephasing below the other threshold, ratioDenominator is multiplied by a
                // constant, which changes the value computed at the final FeedLimitApplier call.
                ratioDenominator = ReadIntConstant(258636) * ratioDenominator;
            }
            InterpreterRuntime.CycleEnder.Run(this);
            // The value is (ratioDenominator + constant) divided by (spindleSpeed / constant),
            // times a constant: a count built from the ratio, divided by the scaled spindle speed.
            InterpreterRuntime.FeedLimitApplier.Apply(this, (ratioDenominator + ReadIntConstant(258640)) / (spindleSpeed / ReadDoubleConstant(258644)) * ReadDoubleConstant(258652));
        }

        // Reads an int from the shared constant table at the given index.
        private static int ReadIntConstant(int index)
        {
            return InterpreterRuntime.NumericConstants.ReadInt32(index);
        }

        // Reads a double from the shared constant table at the given index.
        private static double ReadDoubleConstant(int index)
        {
            return InterpreterRuntime.NumericConstants.ReadDouble(index);
        }

        // Turns the int at the given index into a flag that is true for any nonzero value and
        // never null.
        private static bool? ReadFlagConstant(int index)
        {
            return ReadIntConstant(index) != 0;
        }
    }
}
