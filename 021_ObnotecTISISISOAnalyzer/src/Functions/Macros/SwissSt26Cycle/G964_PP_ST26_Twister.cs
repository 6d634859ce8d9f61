/*
 * Interprets a G964 macro call and turns its letter parameters into a run of linear X/Z moves that
 * trace ellipse-shaped passes, shifting Z on each pass until the end Z is reached.
 * InterpreteFunction runs a fixed sequence: read and range-check the parameters, derive
 * inclination and angle-step values, prepare the machine, then build the path one of two ways and
 * close with MacroEndMovement. All path state (point index, phase, angle limit, Z shift, Z
 * progress, current feed) lives in instance fields. The generators change these fields point by
 * point, and GetZ, GetXvarient and GetCurrentFeed read them, so these helpers give correct results
 * only in the middle of that loop.
 */
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Macros.SwissSt26Cycle
{
    using Resources = Obnotec.TISIS.ISOAnalyzer.Functions.Resources.Resources;

    // The MacroParameters attributes map each address letter to a field by ParameterName and set
    // the order of the assistant lines. Only I, W, U, Z, X and F are required. The shown defaults
    // are L=1, K=1, J=6000, Q=50 and R=70, and Q and R are typed as percentages.
    [Function(HelpIdent = "G964", PostProcessor = true, Name = nameof(Resources.ISOAnalyzerG964_TwisterTurning))]
    [MacroParameters(ParameterName = "StartPointZ", KeyName = "A", Name = nameof(Resources.ISOAnalyzerStartPointZName),
        Description = nameof(Resources.ISOAnalyzerStartPointZDescription), IsOptional = true,
        LineOrder = 1, UnitType = EnumUnitType.Length, ParameterType = typeof(double),
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G964_A_PTO.png")]
    [MacroParameters(ParameterName = "IncrementZ", KeyName = "I", Name = nameof(Resources.ISOAnalyzerIncrementBetweenTwoEllipseName),
        Description = nameof(Resources.ISOAnalyzerIncrementBetweenTwoEllipseDescription), IsOptional = false,
        LineOrder = 2, UnitType = EnumUnitType.Length, ParameterType = typeof(double),
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G964_I_PTO.png")]
    [MacroParameters(ParameterName = "EllipseSizeZ", KeyName = "W", Name = nameof(Resources.ISOAnalyzerEllipseSizeZName),
        Description = nameof(Resources.ISOAnalyzerEllipseSizeZDescription), IsOptional = false,
        LineOrder = 4, UnitType = EnumUnitType.Length, ParameterType = typeof(double),
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G964_W_PTO.png")]
    [MacroParameters(ParameterName = "EllipseSizeX", KeyName = "U", Name = nameof(Resources.ISOAnalyzerEllipseSizeXName),
        Description = nameof(Resources.ISOAnalyzerEllipseSizeXDescription), IsOptional = false,
        LineOrder = 3, UnitType = EnumUnitType.Length, ParameterType = typeof(double),
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G964_U_PTO.png")]
    [MacroParameters(ParameterName = "EndPointZ", KeyName = "Z", Name = nameof(Resources.ISOAnalyzerEndPointZName),
        Description = nameof(Resources.ISOAnalyzerEndPointZDescription), IsOptional = false,
        LineOrder = 6, UnitType = EnumUnitType.Length, ParameterType = typeof(double),
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G964_Z_PTO.png")]
    [MacroParameters(ParameterName = "EndPointX", KeyName = "X", Name = nameof(Resources.ISOAnalyzerEndPointXName),
        Description = nameof(Resources.ISOAnalyzerEndPointXDescription), IsOptional = false,
        LineOrder = 5, UnitType = EnumUnitType.Length, ParameterType = typeof(double),
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G964_X_PTO.png")]
    [MacroParameters(ParameterName = "FeedSpeed", KeyName = "F", Name = nameof(Resources.ISOAnalyzerMoveFunctionFeedName),
        Description = nameof(Resources.ISOAnalyzerMoveFunctionFeedName), IsOptional = false,
        LineOrder = 7, UnitType = EnumUnitType.Feed, ParameterType = typeof(double),
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G964_F_PTO.png")]
    [MacroParameters(ParameterName = "TurningType", KeyName = "L", Name = nameof(Resources.ISOAnalyzerTurningTypeName),
        Description = nameof(Resources.ISOAnalyzerTurningTypeDescription),
        LineOrder = 8, IsOptional = true, DefaultText = "1", UnitType = EnumUnitType.None, ParameterType = typeof(int),
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G964_L_PTO.png")]
    [MacroParameters(ParameterName = "DistanceRetractForFinishing", KeyName = "M", Name = nameof(Resources.ISOAnalyzerDistanceRetractForFinishingName),
        Description = nameof(Resources.ISOAnalyzerDistanceRetractForFinishingDescription),
        LineOrder = 9, IsOptional = true, UnitType = EnumUnitType.Length, ParameterType = typeof(double),
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G964_M_PTO.png")]
    [MacroParameters(ParameterName = "WithTimeOptimization", KeyName = "H", Name = nameof(Resources.ISOAnalyzerWithTimeOptimizationName),
        Description = nameof(Resources.ISOAnalyzerWithTimeOptimizationDescription),
        LineOrder = 10, IsOptional = true, UnitType = EnumUnitType.None, ParameterType = typeof(int),
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G964_H_PTO.png")]
    [MacroParameters(ParameterName = "ModeType", KeyName = "K", Name = nameof(Resources.ISOAnalyzerWorkingModeName),
        Description = nameof(Resources.ISOAnalyzerWorkingModeDescription),
        LineOrder = 11, IsOptional = true, DefaultText = "1", UnitType = EnumUnitType.None, ParameterType = typeof(int),
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G964_K_PTO.png")]
    [MacroParameters(ParameterName = "RapidFeed", KeyName = "J", Name = nameof(Resources.ISOAnalyzerRapidFeedName),
        Description = nameof(Resources.ISOAnalyzerRapidFeedDescription), DefaultText = "6000",
        LineOrder = 12, IsOptional = true, UnitType = EnumUnitType.Feed, ParameterType = typeof(double),
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G964_J_PTO.png")]
    [MacroParameters(ParameterName = "StartAccelerationZone", KeyName = "Q", Name = nameof(Resources.ISOAnalyzerStartAccelerationZoneName),
        Description = nameof(Resources.ISOAnalyzerStartAccelerationZoneDescription), DefaultText = "50",
        LineOrder = 13, IsOptional = true, UnitType = EnumUnitType.Purcent, ParameterType = typeof(double),
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G964_Q_PTO.png")]
    [MacroParameters(ParameterName = "StartDecelerationZone", KeyName = "R", Name = nameof(Resources.ISOAnalyzerStartdecelerationZoneName),
        Description = nameof(Resources.ISOAnalyzerStartDecelerationZoneDescription), DefaultText = "70",
        LineOrder = 14, IsOptional = true, UnitType = EnumUnitType.Purcent, ParameterType = typeof(double),
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G964_R_PTO.png")]
    [MacroParameters(ParameterName = "EllipsePrecision", KeyName = "E", Name = nameof(Resources.ISOAnalyzerEllipsePrecisionName),
        Description = nameof(Resources.ISOAnalyzerEllipsePrecisionDescription),
        LineOrder = 15, IsOptional = true, UnitType = EnumUnitType.None, ParameterType = typeof(int),
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G964_E_PTO.png")]
    [MacroParameters(ParameterName = "DecelerationAnticipe", KeyName = "T", Name = nameof(Resources.ISOAnalyzerAnticipedDecelerationName),
        Description = nameof(Resources.ISOAnalyzerAnticipedDecelerationDescription),
        LineOrder = 16, IsOptional = true, UnitType = EnumUnitType.Feed, ParameterType = typeof(double),
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/void.png")]
    public class G964_PP_ST26_Twister : MacroFunctionBase
    {
        #region Parameters
        private double inclinationAngle;
        private int ellipsePrecision;
        private double endPointX;
        private double endPointZ;
        private double feedSpeed;
        private int turningType;
        // Feed written with each move. It starts as F and, when L selects the ramped turning type,
        // GetCurrentFeed replaces it point by point, so each ramp step builds on the previous one.
        private double currentFeed;
        private double ellipseSizeX;
        private double halfEllipseSizeX;
        private double ellipseSizeZ;
        private double halfEllipseSizeZ;
        private double startPointZ;
        // Multiplier from InstanceHolder0603.Invert applied to the converted inclination angle. It
        // is set once in GetCorrectionVarient.
        private double inclinationFactor;
        // Sine of the converted inclination angle. It scales halfEllipseSizeZ once, in
        // GetCorrectionVarient.
        private double inclinationSine;
        // Angle advanced per point index. It comes from a stored numerator divided by the point
        // count and multiplied by angleIncrementCount.
        private double angleStep;
        // Position within the current pass. It is multiplied by angleStep to give the angle and
        // compared with point-count fractions to choose the feed zone. Each pass resets it to a
        // stored value.
        private int pointIndex;
        // Largest absolute angle that still counts as a plain ellipse point. Beyond it the phase
        // logic runs, and it can widen the limit.
        private double angleLimit;
        // Step counter for the pass. It chooses between the fixed-sine and live-sine X, triggers
        // resets and widening at set values, and ends a pass when it reaches a stored value.
        private int phase;
        private double currentAngle;
        // X part of the current point before GetXvarient maps it relative to endPointX.
        private double xOffset;
        // Cosine part of Z for the current point, in the range ±halfEllipseSizeZ. GetZ adds it.
        private double zOffset;
        private double ellipseX;
        private double incrementZ;
        // Total Z already removed. GetZ subtracts it. The continuous path adds incrementZ /
        // pointCount at every point, and the pass path adds incrementZ once per pass.
        private double zShift;
        private double rapidFeed;
        private double startAccelerationZone;
        private double startDecelerationZone;
        private int withTimeOptimization;
        private int modeType;
        // Z added per point inside one pass of GenerateToolPath: M divided by the point count.
        private double zStepPerPoint;
        // Z climbed so far in the current pass of GenerateToolPath. It is reset at each pass start
        // and added in GetZ. It is never changed on the continuous path.
        private double zProgress;
        private double decelerationAnticipe;
        // Multiplier on the angle step, loaded from embedded data. No G964 letter sets it.
        private int angleIncrementCount = EmbeddedDataReader.ReadInt32(126512);
        // Initial value from embedded data. GetParameters overwrites it with M, or with the
        // current unit value when M is absent.
        private double distanceRetractForFinishing = EmbeddedDataReader.ReadDouble(126516);

        public EnumFeedMode LengthByRotation { get; private set; }
        #endregion Parameters

        // A new instance is created per call because every toolpath variable is an instance field.
        // Sharing one object would carry the point index, phase and Z shift from one call into the
        // next.
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            G964_PP_ST26_Twister str = new G964_PP_ST26_Twister();
            WarehouseBins.Initialize(str, _FunctionCodeElement);
            return str;
        }
        // The order matters. GetCorrectionVarient scales halfEllipseSizeZ and asks
        // GetMachiningMode for the point count, so both need the values GetParameters sets.
        protected override void InterpreteFunction()
        {
            TokenHolder50.Run(this);

            GetParameters();
            GetCorrectionVarient();
            PrepareMachining();

            // K picks the generator. The matching stored value drifts Z continuously along each
            // pass. Any other value steps Z once per pass and adds a relative retract between
            // passes.
            if (modeType == EmbeddedDataReader.ReadInt32(125528))
                GenerateToolPathFollwingEll();

            else
                GenerateToolPath();

            // Runs after the final end moves so the closing hook sees the finished path.
            FunctionEndHook.Run(this);
        }
        // Each read takes a parameter name from the string table, flags, an optional default and a
        // min/max range. The three nullable holders are reused, so each is reassigned before a
        // read that depends on it. Double fields go through InstanceHolder1198.Invoke and int
        // fields through ParameterReader.Apply.
        private void GetParameters()
        {
            double? defaultValue = null;
            double? minimum = null;
            double? maximum = null;

            // The default for A is the current Z axis position, so an omitted A starts the cycle
            // where Z already stands.
            Sentinel114.Assign(ref defaultValue, GetPreviousZ());
            InstanceHolder1198.Invoke(this, ref startPointZ, StringResources.ReadString(4852),
                EmbeddedDataReader.ReadInt32(125532) != 0, EmbeddedDataReader.ReadInt32(125536) != 0,
                EmbeddedDataReader.ReadInt32(125540) != 0, EmbeddedDataReader.ReadInt32(125544) != 0,
                defaultValue, EmbeddedDataReader.ReadDouble(125548), EmbeddedDataReader.ReadDouble(125556));

            ParameterReader.Apply(this, ref ellipsePrecision, StringResources.ReadString(9089),
                EmbeddedDataReader.ReadInt32(125564) != 0, EmbeddedDataReader.ReadInt32(125568) != 0,
                EmbeddedDataReader.ReadInt32(125572), EmbeddedDataReader.ReadInt32(125576), EmbeddedDataReader.ReadInt32(125580));

            ParameterReader.Apply(this, ref turningType, StringResources.ReadString(9074),
                EmbeddedDataReader.ReadInt32(125584) != 0, EmbeddedDataReader.ReadInt32(125588) != 0,
                EmbeddedDataReader.ReadInt32(125592), EmbeddedDataReader.ReadDouble(125596), EmbeddedDataReader.ReadInt32(125604));

            Sentinel114.Assign(ref defaultValue, EmbeddedDataReader.ReadInt32(125616));
            Sentinel114.Assign(ref minimum, EmbeddedDataReader.ReadInt32(125620));
            Sentinel114.Assign(ref maximum, EmbeddedDataReader.ReadInt32(125624));
            InstanceHolder1198.Invoke(this, ref startAccelerationZone, StringResources.ReadString(9098),
                EmbeddedDataReader.ReadInt32(125608) != 0, EmbeddedDataReader.ReadInt32(125612) != 0,
                EmbeddedDataReader.ReadInt32(125628) != 0, EmbeddedDataReader.ReadInt32(125632) != 0,
                defaultValue, minimum, maximum);

            Sentinel114.Assign(ref defaultValue, EmbeddedDataReader.ReadInt32(125644));
            // The minimum for R is Q plus a stored margin, so Q must be read first. Moving this
            // block above the Q read would check R against a stale value.
            Sentinel114.Assign(ref minimum, startAccelerationZone + EmbeddedDataReader.ReadDouble(125648));
            Sentinel114.Assign(ref maximum, EmbeddedDataReader.ReadInt32(125656));
            InstanceHolder1198.Invoke(this, ref startDecelerationZone, StringResources.ReadString(9101),
                EmbeddedDataReader.ReadInt32(125636) != 0, EmbeddedDataReader.ReadInt32(125640) != 0,
                EmbeddedDataReader.ReadInt32(125660) != 0, EmbeddedDataReader.ReadInt32(125664) != 0,
                defaultValue, minimum, maximum);

            Sentinel114.Assign(ref minimum, EmbeddedDataReader.ReadDouble(125676));
            // F has no default, so its minimum from the holder and its stored maximum are the only
            // limits applied.
            InstanceHolder1198.Invoke(this, ref feedSpeed, StringResources.ReadString(8338),
                EmbeddedDataReader.ReadInt32(125668) != 0, EmbeddedDataReader.ReadInt32(125672) != 0,
                EmbeddedDataReader.ReadInt32(125684) != 0, EmbeddedDataReader.ReadInt32(125688) != 0,
                null, minimum, EmbeddedDataReader.ReadDouble(125692));

            Sentinel114.Assign(ref minimum, EmbeddedDataReader.ReadDouble(125708));
            InstanceHolder1198.Invoke(this, ref incrementZ, StringResources.ReadString(9077),
                EmbeddedDataReader.ReadInt32(125700) != 0, EmbeddedDataReader.ReadInt32(125704) != 0,
                EmbeddedDataReader.ReadInt32(125716) != 0, EmbeddedDataReader.ReadInt32(125720) != 0,
                null, minimum, EmbeddedDataReader.ReadDouble(125724));

            InstanceHolder1198.Invoke(this, ref ellipseSizeX, StringResources.ReadString(8329),
                EmbeddedDataReader.ReadInt32(125732) != 0, EmbeddedDataReader.ReadInt32(125736) != 0,
                EmbeddedDataReader.ReadInt32(125740) != 0, EmbeddedDataReader.ReadInt32(125744) != 0,
                null, EmbeddedDataReader.ReadDouble(125748), EmbeddedDataReader.ReadDouble(125756));

            InstanceHolder1198.Invoke(this, ref ellipseSizeZ, StringResources.ReadString(8335),
                EmbeddedDataReader.ReadInt32(125764) != 0, EmbeddedDataReader.ReadInt32(125768) != 0,
                EmbeddedDataReader.ReadInt32(125772) != 0, EmbeddedDataReader.ReadInt32(125776) != 0,
                null, EmbeddedDataReader.ReadDouble(125780), EmbeddedDataReader.ReadDouble(125788));

            InstanceHolder1198.Invoke(this, ref endPointX, StringResources.ReadString(2879),
                EmbeddedDataReader.ReadInt32(125796) != 0, EmbeddedDataReader.ReadInt32(125800) != 0,
                EmbeddedDataReader.ReadInt32(125804) != 0, EmbeddedDataReader.ReadInt32(125808) != 0,
                null, EmbeddedDataReader.ReadDouble(125812), EmbeddedDataReader.ReadDouble(125820));

            InstanceHolder1198.Invoke(this, ref endPointZ, StringResources.ReadString(3165),
                EmbeddedDataReader.ReadInt32(125828) != 0, EmbeddedDataReader.ReadInt32(125832) != 0,
                EmbeddedDataReader.ReadInt32(125836) != 0, EmbeddedDataReader.ReadInt32(125840) != 0,
                null, EmbeddedDataReader.ReadDouble(125844), EmbeddedDataReader.ReadDouble(125852));

            Sentinel114.Assign(ref defaultValue, EmbeddedDataReader.ReadInt32(125868));
            Sentinel114.Assign(ref maximum, EmbeddedDataReader.ReadInt32(125872));
            InstanceHolder1198.Invoke(this, ref rapidFeed, StringResources.ReadString(9080),
                EmbeddedDataReader.ReadInt32(125860) != 0, EmbeddedDataReader.ReadInt32(125864) != 0,
                EmbeddedDataReader.ReadInt32(125876) != 0, EmbeddedDataReader.ReadInt32(125880) != 0,
                defaultValue, EmbeddedDataReader.ReadDouble(125884), maximum);

            Sentinel114.Assign(ref minimum, EmbeddedDataReader.ReadInt32(125900));
            Sentinel114.Assign(ref maximum, EmbeddedDataReader.ReadInt32(125904));
            ParameterReader.Apply(this, ref withTimeOptimization, StringResources.ReadString(9083),
                EmbeddedDataReader.ReadInt32(125892) != 0, EmbeddedDataReader.ReadInt32(125896) != 0,
                EmbeddedDataReader.ReadInt32(125908), minimum, maximum);

            Sentinel114.Assign(ref minimum, EmbeddedDataReader.ReadInt32(125920));
            Sentinel114.Assign(ref maximum, EmbeddedDataReader.ReadInt32(125924));
            ParameterReader.Apply(this, ref modeType, StringResources.ReadString(9086),
                EmbeddedDataReader.ReadInt32(125912) != 0, EmbeddedDataReader.ReadInt32(125916) != 0,
                EmbeddedDataReader.ReadInt32(125928), minimum, maximum);

            // The default for M comes from CurrentUnitProvider for this instance, so it follows
            // the active unit setting.
            Sentinel114.Assign(ref defaultValue, CurrentUnitProvider.GetValue(this));
            Sentinel114.Assign(ref minimum, EmbeddedDataReader.ReadDouble(125940));
            Sentinel114.Assign(ref maximum, EmbeddedDataReader.ReadInt32(125948));
            InstanceHolder1198.Invoke(this, ref distanceRetractForFinishing, StringResources.ReadString(7801),
                EmbeddedDataReader.ReadInt32(125932) != 0, EmbeddedDataReader.ReadInt32(125936) != 0,
                EmbeddedDataReader.ReadInt32(125952) != 0, EmbeddedDataReader.ReadInt32(125956) != 0,
                defaultValue, minimum, maximum);

            Sentinel114.Assign(ref defaultValue, EmbeddedDataReader.ReadDouble(125968));
            Sentinel114.Assign(ref minimum, EmbeddedDataReader.ReadDouble(125976));
            Sentinel114.Assign(ref maximum, EmbeddedDataReader.ReadInt32(125984));
            InstanceHolder1198.Invoke(this, ref decelerationAnticipe, StringResources.ReadString(1480),
                EmbeddedDataReader.ReadInt32(125960) != 0, EmbeddedDataReader.ReadInt32(125964) != 0,
                EmbeddedDataReader.ReadInt32(125988) != 0, EmbeddedDataReader.ReadInt32(125992) != 0,
                defaultValue, minimum, maximum);

            // T can be given explicitly. When it is absent and K matches the stored mode, a stored
            // anticipation value replaces the one read above.
            if (!SelfInstanceHolder093.IsParameterPresent(this, StringResources.ReadString(1480)))
            {
                if (modeType == EmbeddedDataReader.ReadInt32(125996))
                    decelerationAnticipe = EmbeddedDataReader.ReadDouble(126000);
            }

            // Both ellipse sizes are divided by stored divisors. Later code works only with these
            // scaled values.
            halfEllipseSizeX = ellipseSizeX / EmbeddedDataReader.ReadDouble(126008);
            halfEllipseSizeZ = ellipseSizeZ / EmbeddedDataReader.ReadDouble(126016);
            // The sign of the given Z is dropped and the magnitude scaled by a stored factor.
            // Entering Z-5 or Z5 gives the same endPointZ.
            endPointZ = PenRack.Abs(endPointZ) * EmbeddedDataReader.ReadDouble(126024);
            // The feed ramp starts from F. Without this seed, the first deceleration step would
            // start from zero.
            currentFeed = feedSpeed;

            // A Q greater than R leaves no valid rapid window. This is reported through Holder53
            // with one message, and the shown code does not return here.
            if (startAccelerationZone > startDecelerationZone)
            {
                List<object> messages = InstanceHolder1006.CreateList();
                MapperHolder.Add(messages, StringResources.ReadString(35065));
                Holder53.Report(this, StringResources.ReadString(13810), messages);
            }
        }
        // Maps E to a number of points per ellipse revolution using fixed stored pairs. An
        // unmatched E is reported and the stored starting count is returned. Every call reruns
        // this lookup, and the loops call it many times per point.
        private int GetMachiningMode()
        {
            int pointCount = EmbeddedDataReader.ReadInt32(126032);

            if (ellipsePrecision == EmbeddedDataReader.ReadInt32(126036))
                pointCount = EmbeddedDataReader.ReadInt32(126040);
            else if (ellipsePrecision == 0)
                pointCount = EmbeddedDataReader.ReadInt32(126044);
            else if (ellipsePrecision == EmbeddedDataReader.ReadInt32(126048))
                pointCount = EmbeddedDataReader.ReadInt32(126052);
            else if (ellipsePrecision == EmbeddedDataReader.ReadInt32(126056))
                pointCount = EmbeddedDataReader.ReadInt32(126060);
            else if (ellipsePrecision == EmbeddedDataReader.ReadInt32(126064))
                pointCount = EmbeddedDataReader.ReadInt32(126068);
            else if (ellipsePrecision == EmbeddedDataReader.ReadInt32(126072))
                pointCount = EmbeddedDataReader.ReadInt32(126076);
            else if (ellipsePrecision == EmbeddedDataReader.ReadInt32(126080))
                pointCount = EmbeddedDataReader.ReadInt32(126084);
            else
                Holder53.Report(this, StringResources.ReadString(12811), null);

            return pointCount;
        }
        // Resolves the Z axis name for this call's axis index, finds its register and returns the
        // position held there. The pass-end tests call it after moves are written, so they compare
        // against the position held at that moment.
        private double GetPreviousZ()
        {
            string axisName = SingletonHolder093.ResolveAxisName(this, StringResources.ReadString(3165), TokenHolder92.GetAxisIndex(this));
            AxisRegister register = InstanceHolder0574.FindAxisRegister(this, axisName);
            return ToolHolder.ReadAxisPosition(this, register);
        }

        // Must run exactly once per call, because halfEllipseSizeZ is multiplied in place. A
        // second call would apply the sine twice. For example, with a stored numerator C, 100
        // points and angleIncrementCount 2, each index step adds C/50 to the angle. The last three
        // lines set the starting point index, angle limit and phase for the first pass.
        private void GetCorrectionVarient()
        {
            inclinationFactor = InstanceHolder0603.Invert(InstanceHolder1213.ConvertToUnit(this, inclinationAngle));
            inclinationSine = SingletonHolder23.Sine(InstanceHolder1213.ConvertToUnit(this, inclinationAngle));
            halfEllipseSizeZ *= inclinationSine;
            angleStep = EmbeddedDataReader.ReadDouble(126088) / GetMachiningMode() * angleIncrementCount;
            pointIndex = EmbeddedDataReader.ReadInt32(126096);
            angleLimit = EmbeddedDataReader.ReadDouble(126100);
            phase = EmbeddedDataReader.ReadInt32(126108);
        }

        // Runs after parameters and derived geometry exist and before any move is written, since
        // both generators write moves immediately.
        private void PrepareMachining()
        {
            SingletonHolder0873.Prepare(this);
            InstanceHolder1236.Execute(this);
        }

        // Z drifts on every point. zShift grows by incrementZ / pointCount, so one full pass
        // removes exactly I. With I=0.5 and 100 points, each point lowers Z by 0.005. The loop
        // runs until the pass-end test or CheckOverrunStart breaks it.
        private void GenerateToolPathFollwingEll()
        {
            double zIncrementPerPoint = incrementZ / GetMachiningMode();
            double? z = null;
            double? feed = null;

            while (true)
            {
                zShift += zIncrementPerPoint;
                // The angle is recomputed from the index each time rather than accumulated, so
                // resetting pointIndex restarts the ellipse exactly.
                currentAngle = angleStep * pointIndex;

                // While phase is at or below the stored threshold, X uses the sine of a fixed
                // stored angle instead of the live angle. X then holds one offset while Z still
                // follows the cosine.
                if (phase <= EmbeddedDataReader.ReadInt32(126112))
                    ellipseX = SingletonHolder23.Sine(EmbeddedDataReader.ReadDouble(126116)) * halfEllipseSizeX;
                else
                    ellipseX = SingletonHolder23.Sine(currentAngle) * halfEllipseSizeX;

                // Only the matching turning type ramps the feed. Otherwise currentFeed stays at F
                // for the whole path.
                if (turningType == EmbeddedDataReader.ReadInt32(126124))
                {
                    AdjustAccelerationZone();
                    currentFeed = GetCurrentFeed();
                }

                xOffset = ellipseX * EmbeddedDataReader.ReadDouble(126128);
                zOffset = InstanceHolder102.Cosine(currentAngle) * halfEllipseSizeZ;
                ellipseX = zOffset * inclinationFactor + startPointZ;

                // Within the angle limit, the point is a plain ellipse point. Beyond it, the phase
                // logic either resets for a restart or advances the phase and widens the limit.
                if (PenRack.Abs(currentAngle) < angleLimit)
                {
                    // Points whose Z is already at or below endPointZ are never written, so the
                    // path does not cross the end Z.
                    if (GetZ() > endPointZ)
                    {
                        // A move is skipped only when H equals the stored "on" value and
                        // pointIndex lies in [N·Q/d, N·R/d). The tool then goes straight from the
                        // last point before that window to the first one after it, at the feed
                        // GetCurrentFeed gives for that point.
                        if (withTimeOptimization != EmbeddedDataReader.ReadInt32(126136)
                            || !(pointIndex >= GetMachiningMode() * (startAccelerationZone / EmbeddedDataReader.ReadDouble(126140)))
                            || !(pointIndex < GetMachiningMode() * (startDecelerationZone / EmbeddedDataReader.ReadDouble(126148))))
                        {
                            double? x = GetXvarient();
                            Sentinel114.Assign(ref z, GetZ());
                            Sentinel114.Assign(ref feed, currentFeed);
                            // X goes in the first slot, Z in the third and feed in the twelfth.
                            // All other slots are null.
                            SingletonHolder0444.Write(this, x, null, z, null, null, null, null, null, null, null, null, feed, null, null, null);
                        }
                    }
                }
                else if (phase == EmbeddedDataReader.ReadInt32(126156))
                {
                    // At this phase value no move is written. The index, limit and phase jump to
                    // stored restart values, and the next iteration continues from there.
                    pointIndex = EmbeddedDataReader.ReadInt32(126160);
                    angleLimit = EmbeddedDataReader.ReadDouble(126164);
                    phase = EmbeddedDataReader.ReadInt32(126172);
                }
                else
                {
                    if (phase < EmbeddedDataReader.ReadInt32(126176))
                    {
                        // Below the threshold the phase moves by a rounded stored step, and the
                        // angle limit stays unchanged.
                        phase = (int)SingletonHolder1224.Round(phase + EmbeddedDataReader.ReadDouble(126180));
                    }
                    else
                    {
                        // At the threshold, the phase may first be remapped to a stored value. It
                        // is then stepped, and angleLimit grows by a stored amount, so later
                        // angles fall inside the limit again.
                        if (phase == EmbeddedDataReader.ReadInt32(126188))
                            phase = EmbeddedDataReader.ReadInt32(126192);
                        phase = (int)SingletonHolder1224.Round(phase + EmbeddedDataReader.ReadDouble(126196));
                        angleLimit = EmbeddedDataReader.ReadDouble(126204) + angleLimit;
                    }

                    // Unlike the reset branch, this branch still writes the current point, using
                    // the same end-Z and time-window tests as a plain point.
                    if (GetZ() > endPointZ)
                    {
                        if (withTimeOptimization != EmbeddedDataReader.ReadInt32(126212)
                            || !(pointIndex >= GetMachiningMode() * (startAccelerationZone / EmbeddedDataReader.ReadDouble(126216)))
                            || !(pointIndex < GetMachiningMode() * (startDecelerationZone / EmbeddedDataReader.ReadDouble(126224))))
                        {
                            double? x = GetXvarient();
                            Sentinel114.Assign(ref z, GetZ());
                            Sentinel114.Assign(ref feed, currentFeed);
                            SingletonHolder0444.Write(this, x, null, z, null, null, null, null, null, null, null, null, feed, null, null, null);
                        }
                    }
                }

                pointIndex += EmbeddedDataReader.ReadInt32(126232);
                if (phase == EmbeddedDataReader.ReadInt32(126236))
                {
                    if (GetPreviousZ() - incrementZ <= endPointZ)
                    {
                        break;
                    }
                    // Restores the starting index, limit and phase so the next pass traces the
                    // ellipse from its start. zShift is not reset, so the drift carries on.
                    pointIndex = EmbeddedDataReader.ReadInt32(126240);
                    angleLimit = EmbeddedDataReader.ReadDouble(126244);
                    phase = EmbeddedDataReader.ReadInt32(126252);
                    if (CheckOverrunStart())
                    {
                        break;
                    }
                }
            }

            // Each generator passes its own stored end parameter to MacroEndMovement.
            MacroEndMovement(EmbeddedDataReader.ReadDouble(126256));
        }

        private void GenerateToolPath()
        {
            zStepPerPoint = distanceRetractForFinishing / GetMachiningMode();
            double? z = null;
            double? feed = null;
            double? relativeZ = null;

            do
            {
                // zProgress restarts at a stored value each pass. Each pass then climbs from there
                // by M.
                zProgress = EmbeddedDataReader.ReadDouble(126264);
                zShift += incrementZ;
                // The inner loop runs at least once and continues until phase hits the stored end
                // value, even if every point in it is skipped.
                do
                {
                    zProgress += zStepPerPoint;
                    currentAngle = angleStep * pointIndex;

                    if (phase <= EmbeddedDataReader.ReadInt32(126272))
                        ellipseX = SingletonHolder23.Sine(EmbeddedDataReader.ReadDouble(126276)) * halfEllipseSizeX;
                    else
                        ellipseX = SingletonHolder23.Sine(currentAngle) * halfEllipseSizeX;

                    if (turningType == EmbeddedDataReader.ReadInt32(126284))
                    {
                        AdjustAccelerationZone();
                        currentFeed = GetCurrentFeed();
                    }

                    xOffset = ellipseX * EmbeddedDataReader.ReadDouble(126288);
                    zOffset = InstanceHolder102.Cosine(currentAngle) * halfEllipseSizeZ;
                    ellipseX = zOffset * inclinationFactor + startPointZ;

                    if (PenRack.Abs(currentAngle) < angleLimit)
                    {
                        if (GetZ() > endPointZ)
                        {
                            if (withTimeOptimization != EmbeddedDataReader.ReadInt32(126296)
                                || !(pointIndex >= GetMachiningMode() * (startAccelerationZone / EmbeddedDataReader.ReadDouble(126300)))
                                || !(pointIndex < GetMachiningMode() * (startDecelerationZone / EmbeddedDataReader.ReadDouble(126308))))
                            {
                                double? x = GetXvarient();
                                Sentinel114.Assign(ref z, GetZ());
                                Sentinel114.Assign(ref feed, currentFeed);
                                SingletonHolder0444.Write(this, x, null, z, null, null, null, null, null, null, null, null, feed, null, null, null);
                            }
                        }
                    }
                    else if (phase == EmbeddedDataReader.ReadInt32(126316))
                    {
                        pointIndex = EmbeddedDataReader.ReadInt32(126320);
                        angleLimit = EmbeddedDataReader.ReadDouble(126324);
                        phase = EmbeddedDataReader.ReadInt32(126332);
                    }
                    else
                    {
                        if (phase < EmbeddedDataReader.ReadInt32(126336))
                        {
                            phase = (int)SingletonHolder1224.Round(phase + EmbeddedDataReader.ReadDouble(126340));
                        }
                        else
                        {
                            if (phase == EmbeddedDataReader.ReadInt32(126348))
                                phase = EmbeddedDataReader.ReadInt32(126352);
                            phase = (int)SingletonHolder1224.Round(phase + EmbeddedDataReader.ReadDouble(126356));
                            angleLimit = EmbeddedDataReader.ReadDouble(126364) + angleLimit;
                        }

                        if (GetZ() > endPointZ)
                        {
                            if (withTimeOptimization != EmbeddedDataReader.ReadInt32(126372)
                                || !(pointIndex >= GetMachiningMode() * (startAccelerationZone / EmbeddedDataReader.ReadDouble(126376)))
                                || !(pointIndex < GetMachiningMode() * (startDecelerationZone / EmbeddedDataReader.ReadDouble(126384))))
                            {
                                double? x = GetXvarient();
                                Sentinel114.Assign(ref z, GetZ());
                                Sentinel114.Assign(ref feed, currentFeed);
                                SingletonHolder0444.Write(this, x, null, z, null, null, null, null, null, null, null, null, feed, null, null, null);
                            }
                        }
                    }

                    pointIndex += EmbeddedDataReader.ReadInt32(126392);
                } while (phase != EmbeddedDataReader.ReadInt32(126396));

                // Another pass runs only if dropping by I+M from the current axis Z still stays
                // above endPointZ. With Z 3.0, I 0.5, M 0.2 and end 2.0, 2.3 > 2.0 continues, and
                // Z 2.6 would stop.
                if (!(GetPreviousZ() - incrementZ - distanceRetractForFinishing > endPointZ))
                {
                    break;
                }

                // The drop is passed in the ninth slot, not the absolute Z slot, so it is taken
                // from wherever the pass ended. The current feed goes in the twelfth slot.
                Sentinel114.Assign(ref relativeZ, -incrementZ - distanceRetractForFinishing);
                Sentinel114.Assign(ref feed, currentFeed);
                SingletonHolder0444.Write(this, null, null, null, null, null, null, null, null, relativeZ, null, null, feed, null, null, null);
                // Resets the index, limit and phase for the next pass. The outer loop then exits
                // if CheckOverrunStart reports true.
                pointIndex = EmbeddedDataReader.ReadInt32(126400);
                angleLimit = EmbeddedDataReader.ReadDouble(126404);
                phase = EmbeddedDataReader.ReadInt32(126412);
            } while (!CheckOverrunStart());

            MacroEndMovement(EmbeddedDataReader.ReadDouble(126416));
        }

        // Runs SerializerHolder, moves Z to endPointZ at the current feed, and applies the
        // caller's end parameter. It then moves X to endPointX offset by the scaled ellipse X
        // size. The Z move comes first, so X moves only after Z has reached the end.
        private void MacroEndMovement(double endParameter)
        {
            SerializerHolder.Run(this);

            double? z = null;
            Sentinel114.Assign(ref z, endPointZ);
            double? feed = null;
            Sentinel114.Assign(ref feed, currentFeed);
            SingletonHolder0444.Write(this, null, null, z, null, null, null, null, null, null, null, null, feed, null, null, null);

            SelfHolder0242.Apply(this, endParameter);

            // The offset from endPointX is halfEllipseSizeX times two stored factors. This X is
            // therefore tied to the ellipse width.
            double? x = halfEllipseSizeX * EmbeddedDataReader.ReadDouble(126424) * EmbeddedDataReader.ReadDouble(126432) + endPointX;
            Sentinel114.Assign(ref feed, currentFeed);
            SingletonHolder0444.Write(this, x, null, null, null, null, null, null, null, null, null, null, feed, null, null, null);
        }

        // Maps xOffset to an absolute X. It subtracts a stored fraction of halfEllipseSizeX,
        // scales the result, and adds endPointX. The path therefore rides on endPointX and not on
        // the start X.
        private double GetXvarient()
        {
            return (xOffset - halfEllipseSizeX * EmbeddedDataReader.ReadDouble(126440)) * EmbeddedDataReader.ReadDouble(126448) + endPointX;
        }

        // Z of the current point. With startPointZ 10, halfEllipseSizeZ 0.5, cos=1 (zOffset 0.5),
        // zShift 2 and zProgress 0, it returns 10 + 0.5 + 0.5 − 2 = 9. When halfEllipseSizeZ is
        // non-negative, zOffset + halfEllipseSizeZ stays between 0 and twice halfEllipseSizeZ.
        private double GetZ()
        {
            return zOffset + halfEllipseSizeZ + startPointZ - zShift + zProgress;
        }

        // Three zones by pointIndex against the point count N. Inside [N·Q/d, N·R/d) the feed is
        // rapid, and from N·R/d up to N it steps down toward F. Elsewhere it is F. The result is
        // never below F.
        private double GetCurrentFeed()
        {
            double feed;
            // Picks the channel whose key matches the spindle selected in this call's context,
            // from the machine's channel map.
            KeyValuePair<int, InterpretationDataChannel> channelEntry =
                SingletonHolder0163.SelectMachine(InstanceHolder0392.GetContext(this))
                .FirstOrDefault(entry => InstanceHolder353.GetKey(ref entry) == Sentinel5.SelectSpindle(InstanceHolder0392.GetContext(this)));
            InterpretationDataChannel channel = SingletonHolder088.GetValue(ref channelEntry);

            if (pointIndex >= GetMachiningMode() * (startAccelerationZone / EmbeddedDataReader.ReadDouble(126456))
                && pointIndex < GetMachiningMode() * (startDecelerationZone / EmbeddedDataReader.ReadDouble(126464)))
            {
                feed = rapidFeed;
                // When the channel's feed mode equals this function's mode, the rapid feed is
                // divided by InstanceHolder1's factor before use.
                if (FeedModeReader.Read(channel) == InstanceHolder0916.GetFeedMode(this))
                    feed = rapidFeed / InstanceHolder1.GetFactor(this);
            }
            else if (pointIndex >= GetMachiningMode() * (startDecelerationZone / EmbeddedDataReader.ReadDouble(126472))
                && pointIndex < GetMachiningMode())
            {
                // Spreads the remaining drop evenly over the remaining points. With current 1000,
                // F 200, T 0, N 100 and index 90, it gives 1000 − 800/10 = 920. If the index then
                // advances by one, it gives 920 − 720/9 = 840. The index < N test keeps the
                // divisor above zero. A positive T aims the ramp below F, and the clamp below then
                // holds it at F.
                feed = currentFeed - (currentFeed - feedSpeed + decelerationAnticipe) / (GetMachiningMode() - pointIndex);
            }
            else
            {
                feed = feedSpeed;
            }

            if (feed < feedSpeed)
                feed = feedSpeed;

            return feed;
        }

        // Returns one of two stored flags, depending on whether the axis Z minus a stored margin
        // is still at or above endPointZ. Both loops stop when it returns true.
        private bool CheckOverrunStart()
        {
            if (GetPreviousZ() - EmbeddedDataReader.ReadDouble(126480) >= endPointZ)
                return EmbeddedDataReader.ReadInt32(126488) != 0;
            else
                return EmbeddedDataReader.ReadInt32(126492) != 0;
        }

        // Once the current point's Z has dropped below endPointZ, a Q at or below a stored bound
        // is replaced by another stored value. This moves the start of the rapid window for every
        // later point, because GetCurrentFeed and the skip test both read Q.
        private void AdjustAccelerationZone()
        {
            if (GetZ() < endPointZ)
            {
                if (startAccelerationZone <= EmbeddedDataReader.ReadDouble(126496))
                    startAccelerationZone = EmbeddedDataReader.ReadDouble(126504);
            }
        }
    }
}
