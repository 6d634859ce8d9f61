/// <summary>
///     G982COMMAND "External spiral polygon milling" implementation
/// </summary>

#region Usings

using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Macros;

#endregion

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    /// <summary>
    /// 982 macro instruction with parameters 
    /// </summary>
    [Function(Name = "ISOAnalyzerExternalPolygonMillingCycleFunctionName", HelpIdent = "G982")]
    [MacroParameters(Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G982_Q_PTO.png", KeyName = "Q", ParameterName = "SensOfWork", UnitType = EnumUnitType.None, ParameterType = typeof(int), Description = "ISOAnalyzerInternalHelicoidalMillingSensOfWorkDescription", Name = "ISOAnalyzerInternalHelicoidalMillingSensOfWorkName", IsOptional = true, LineOrder = 3)]
    [MacroParameters(Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G982_E_PTO.png", KeyName = "E", ParameterName = "EmptyPassesNumber", Description = "ISOAnalyzerHexagonalMillingFunctionIdleCutNumberDescription", DefaultText = "1", ParameterType = typeof(int), Name = "ISOAnalyzerHexagonalMillingFunctionIdleCutNumberName", IsOptional = true, LineOrder = 4)]
    [MacroParameters(Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G982_F_PTO.png", KeyName = "F", ParameterName = "MillingFeed", Description = "ISOAnalyzerMillingFeedDescription", UnitType = EnumUnitType.Feed, ParameterType = typeof(double), Name = "ISOAnalyzerMillingFeedName", IsOptional = false, LineOrder = 5)]
    [MacroParameters(Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G982_H_PTO.png", KeyName = "H", ParameterName = "SidesNumber", Description = "ISOAnalyzerHexagonalMillingFunctionSidesNumberDescription", DefaultText = "6", ParameterType = typeof(int), Name = "ISOAnalyzerHexagonalMillingFunctionSidesNumberName", IsOptional = true, LineOrder = 1)]
    [MacroParameters(Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G982_B_PTO.png", KeyName = "B", ParameterName = "MachiningMode", Description = "ISOAnalyzerHexagonalMillingFunctionMachiningModeDescription", ParameterType = typeof(int), Name = "ISOAnalyzerHexagonalMillingFunctionMachiningModeName", IsOptional = true, LineOrder = 2)]
    [MacroParameters(Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G982_C_PTO.png", KeyName = "C", ParameterName = "Orientation", Description = "ISOAnalyzerHexagonalMillingFunctionOrientationDescription", DefaultText = "0", UnitType = EnumUnitType.Angle, ParameterType = typeof(double), Name = "ISOAnalyzerHexagonalMillingFunctionOrientationName", IsOptional = true, LineOrder = 9)]
    [MacroParameters(Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G982_U_PTO.png", KeyName = "U", ParameterName = "IncrementXByMark", Description = "ISOAnalyzerInternalHelicoidalMillingIncrementXByMarkDescription", UnitType = EnumUnitType.Length, ParameterType = typeof(double), Name = "ISOAnalyzerInternalHelicoidalMillingIncrementXByMarkName", IsOptional = false, LineOrder = 10)]
    [MacroParameters(Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G982_W_PTO.png", KeyName = "W", ParameterName = "SpiralDiveDepth", Description = "ISOAnalyzerInternalHelicoidalMillingIncrementZByMarkDescription", UnitType = EnumUnitType.Length, ParameterType = typeof(double), Name = "ISOAnalyzerInternalHelicoidalMillingIncrementZByMarkName", IsOptional = true, LineOrder = 11)]
    [MacroParameters(Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G982_X_PTO.png", KeyName = "X", ParameterName = "FinalDiameterX", Description = "ISOAnalyzerInternalExternalSizePlanXDescription", UnitType = EnumUnitType.Length, ParameterType = typeof(double), Name = "ISOAnalyzerExternalSizePlanXName", IsOptional = false, LineOrder = 6)]
    [MacroParameters(Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G982_Y_PTO.png", KeyName = "Y", ParameterName = "FinalDiameterY", Description = "ISOAnalyzerInternalExternalSizePlanYDescription", DefaultText = "Arg X", UnitType = EnumUnitType.Length, ParameterType = typeof(double), Name = "ISOAnalyzerExternalSizePlanYName", IsOptional = true, LineOrder = 7)]
    [MacroParameters(Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G982_Z_PTO.png", KeyName = "Z", ParameterName = "FinalPositionZ", Description = "ISOAnalyzerInternalHelicoidalMillingFinalZPositionDescription", UnitType = EnumUnitType.Length, ParameterType = typeof(double), Name = "ISOAnalyzerInternalHelicoidalMillingFinalZPositionName", IsOptional = true, LineOrder = 8)]
    public class G982_ExternalSpiralPolygonMillingCycle : MacroFunctionBase
    {
        // Set in ReadParameters from one of two embedded flags, depending on whether the parameter
        // named by resource 3165 is present and differs from _startPositionZ. GetZIncrement reads
        // it to decide whether any Z step is produced. InterpreteFunction reads it to decide
        // whether _startPositionZ is written back after EndCycle. The dive-depth warning in
        // ReadParameters also depends on it.
        private bool _hasZMovement;

        // Read by ParameterReader.Apply in ReadParameters and compared with embedded constants in
        // StartCycle, EndCycle, ApproachStart, RetractFromPart and both milling loops. In the
        // loops it decides whether _pointY goes into the sixth argument slot of
        // SingletonHolder0444.Write or into the second one.
        private int _machiningMode;

        // Non-zero after CheckInitialConditions means the start X diameter is read. Zero means the
        // X-related parameters must not be given.
        private int _xAxisMode;

        // Non-zero after CheckInitialConditions means the start Y value is read and checked.
        private int _yAxisMode;

        private double _startOrientation;

        // Read value times an embedded factor. It is the upper bound for both final diameters, the
        // basis of _depthX, and the X target of every approach and retract write. It must be set
        // before ReadParameters runs.
        private double _startDiameterX;

        // Read and compared only in CheckInitialConditions.
        private double _startPositionY;

        // Z captured before any parameter is read. It is the upper bound for _finalPositionZ and
        // the basis of _depthZ, and it is written back at the end when _hasZMovement is set.
        private double _startPositionZ;

        // Z depth per revolution. GetZIncrement divides it by _numberOfSides to get the Z change
        // per emitted point, and GetZRevolutionsRatio divides _depthZ by it.
        private double _spiralDiveDepth;

        private int _emptyPassesNumber;

        // Feed passed with every milling write. Comparing it with an embedded threshold in
        // ReadParameters also selects _feedMode.
        private double _millingFeed;

        // Bounded above by _startDiameterX. _radiusX is derived from it, so the spiral loops trace
        // the final contour, and ApplySpiralOffset adds the remaining depth on top of it.
        private double _finalDiameterX;

        // Floor used by GetZIncrement: a step that would take the read Z position below it is
        // shortened to land exactly on the distance left.
        private double _finalPositionZ;

        // Scratch value shared by GetXRevolutionsRatio and GetZRevolutionsRatio. It holds
        // whichever ratio was computed last.
        private double _revolutionsRatio;

        // Shared output of GetXRevolutions and GetZRevolutions. Each call overwrites it, including
        // the indirect calls made through GetTotalSteps.
        private int _numberOfRevolutions;

        // Chosen in ReadParameters from the feed value and passed to PromiseHolder before the
        // feed-carrying approach write.
        private int _feedMode;

        // Evaluated before the cycle and passed to SingletonHolder0985 both at the start of
        // StartCycle and at the end of EndCycle. The two calls bracket the cycle with the same
        // value.
        private int _savedModalState;

        // Validated against the total X depth first, then multiplied by an embedded factor.
        // Comparing it with embedded thresholds chooses between counting revolutions from X or
        // from Z.
        private double _incrementXByMark;

        // Start minus final X diameter. For example, start 40 and final 30 give 10. It is divided
        // by the X increment to count revolutions and spread over all steps by GetRemainingDepth.
        private double _depthX;

        // Compared with embedded values to pick _direction and to raise warnings that depend on
        // the channel's tool compensation.
        private int _sensOfWork;

        // Divides the angle step and the per-point Z step, and multiplies the X revolutions in
        // GetTotalSteps. So one revolution is _numberOfSides emitted points.
        private int _numberOfSides;

        private double _orientation;

        // Defaults to _finalDiameterX when not given, matching the "Arg X" default text in the
        // attribute, and is bounded by _startDiameterX.
        private double _finalDiameterY;

        // Final X diameter divided by an embedded divisor. It scales the SingletonHolder23 term of
        // each point.
        private double _radiusX;

        // Final Y diameter divided by an embedded divisor. It scales the cosine term of each
        // point.
        private double _radiusY;

        // One of two embedded integers chosen by _sensOfWork. It multiplies _angleStep, so it sets
        // the order in which the polygon corners are visited.
        private int _direction;

        // Set only in ResetLoopState. Both loops multiply it by _stepIndex to get the current
        // angle.
        private double _angleStep;

        // Advanced by an embedded increment on every inner-loop iteration, whether or not a point
        // is written. It is reset at the start of each pass and when the segment counter hits its
        // restart value.
        private int _stepIndex;

        // Emission threshold on the absolute current angle. It is widened by an embedded increment
        // each time the segment counter is advanced past its threshold.
        private double _angleLimit;

        // Drives both inner loops. It chooses the X formula, triggers a restart at one embedded
        // value, and ends the do-while at another. Only the non-emitting branches change it.
        private int _segmentCounter;

        private double _currentAngle;

        // Final X of the point about to be written, after scaling and, in spiral passes, after
        // ApplySpiralOffset.
        private double _pointX;

        // Final Y of the point about to be written. In one machining mode it is passed as the
        // sixth argument instead of as Y.
        private double _pointY;

        private double _rawX;

        // Start Z minus final Z. For example, start 0 and final -5 give 5. It is the upper bound
        // for the dive depth and the numerator of the Z revolution ratio.
        private double _depthZ;

        public G982_ExternalSpiralPolygonMillingCycle()
        {  
        }
        
        /// <summary>
        /// Creates a new instance of the G982COMMAND
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            // The cycle state lives in the instance returned here, not in the prototype.
            // WarehouseBins binds the new instance to the code element before it is handed back.
            var machiningFunction = InstanceHolder10110.Invoke();

            WarehouseBins.Initialize(machiningFunction, _FunctionCodeElement);

            return machiningFunction;
        }

        /// <summary>
        /// Interprets the function
        /// </summary>
        protected override void InterpreteFunction()
        {
            // The order matters. CheckInitialConditions captures _startDiameterX and
            // _startPositionZ, which ReadParameters uses as bounds and depths. ReadParameters in
            // turn sets _numberOfSides and _direction, which ResetLoopState needs before
            // MillSpiralPasses.
            CheckInitialConditions();

            ReadParameters();

            TokenHolder50.Run(this);

            StartCycle();

            ApproachStart();

            // Computes _angleStep from _numberOfSides and _direction and sets the loop counters.
            // It must run after ReadParameters.
            ResetLoopState();

            MillSpiralPasses();

            // Empty passes run only when their count exceeds an embedded threshold. The loop state
            // is reset first so they start from the same angle step and counters as the spiral
            // passes.
            if (_emptyPassesNumber > EmbeddedDataReader.ReadInt32(236148))
            {
                ResetLoopState();

                MillEmptyPasses(_emptyPassesNumber);
            }

            // Retract happens before EndCycle, so the final moves are still written under the
            // cycle's settings.
            RetractFromPart();

            EndCycle();

            double? incrementZ = null;

            // If the cycle moved Z, _startPositionZ is written in the third argument slot of
            // InstanceHolder466.Write to return to the captured start Z.
            if (_hasZMovement)
            {
                Sentinel114.Assign(ref incrementZ, _startPositionZ);

                InstanceHolder466.Write(this, null, null, incrementZ, null, null, null, null, null, null, null, null, null, null, null);
            }

            InstanceHolder374.Run(this);
        }

        /// <summary>
        /// Checks the machine state before the cycle
        /// </summary>
        private void CheckInitialConditions()
        {
            // The same lookup runs twice, each with a different embedded axis direction, for the
            // current context and selected spindle. A null result reports message 13324 and leaves
            // only this method; InterpreteFunction still goes on.
            if (SingletonHolder0945.Invoke(InstanceHolder0392.GetContext(this), Sentinel5.SelectSpindle(InstanceHolder0392.GetContext(this)), (EnumAxisDirection)EmbeddedDataReader.ReadInt32(236152)) == null)
            {
                Holder53.Report(this, StringResources.ReadString(13324), null);

                return;
            }

            if (SingletonHolder0945.Invoke(InstanceHolder0392.GetContext(this), Sentinel5.SelectSpindle(InstanceHolder0392.GetContext(this)), (EnumAxisDirection)EmbeddedDataReader.ReadInt32(236156)) == null)
            {
                Holder53.Report(this, StringResources.ReadString(13324), null);

                return;
            }

            // Three QueueHolder evaluations, each with its own embedded arguments, produce the X
            // mode, the Y mode and the saved modal state as integers.
            _xAxisMode = (int)QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(236160), EmbeddedDataReader.ReadDouble(236164), EmbeddedDataReader.ReadInt32(236172) != 0, EmbeddedDataReader.ReadInt32(236176) != 0);

            _yAxisMode = (int)QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(236180), EmbeddedDataReader.ReadDouble(236184), EmbeddedDataReader.ReadInt32(236192) != 0, EmbeddedDataReader.ReadInt32(236196) != 0);

            _savedModalState = (int)QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(236200), EmbeddedDataReader.ReadDouble(236204), EmbeddedDataReader.ReadInt32(236212) != 0, EmbeddedDataReader.ReadInt32(236216) != 0);

            // Both start values are read from the context by resource name. _startPositionZ uses
            // the same name that ReadParameters and GetZIncrement later use for Z.
            _startOrientation = InstanceHolder36.Invoke(this, StringResources.ReadString(2876));

            _startPositionZ = InstanceHolder36.Invoke(this, StringResources.ReadString(3165));

            if (_xAxisMode != 0)
            {
                // The read value is scaled by an embedded factor. A result below an embedded
                // minimum is reported, but the check continues and the value is kept.
                _startDiameterX = InstanceHolder36.Invoke(this, StringResources.ReadString(2879)) * EmbeddedDataReader.ReadDouble(236220);

                if (_startDiameterX < EmbeddedDataReader.ReadDouble(236228))
                {
                    Holder53.Report(this, StringResources.ReadString(37617), null);
                }
            }
            else if (SelfInstanceHolder093.IsParameterPresent(this, StringResources.ReadString(2879)) || SelfInstanceHolder093.IsParameterPresent(this, StringResources.ReadString(8329)))
            {
                Holder53.Report(this, StringResources.ReadString(13324), null);

                return;
            }

            if (_yAxisMode != 0)
            {
                _startPositionY = InstanceHolder36.Invoke(this, StringResources.ReadString(2873));

                // The start Y is compared for exact double equality with an embedded value. Any
                // difference is reported and ends the check.
                if (_startPositionY != EmbeddedDataReader.ReadDouble(236236))
                {
                    Holder53.Report(this, StringResources.ReadString(37732), null);

                    return;
                }
            }
            else if (SelfInstanceHolder093.IsParameterPresent(this, StringResources.ReadString(4855)))
            {
                // With Y mode zero, only one embedded value of the machining-mode parameter is
                // rejected. Other values pass.
                if (ParameterValue<int>(StringResources.ReadString(4855)) == EmbeddedDataReader.ReadInt32(236244))
                {
                    Holder53.Report(this, StringResources.ReadString(13324), null);

                    return;
                }
            }
        }

        /// <summary>
        /// Reads and checks the macro parameters
        /// </summary>
        private void ReadParameters()
        {
            // Reusable nullable default, minimum and maximum for the ranged reads below. Each read
            // gets its bounds from the most recent Assign or from a literal passed in place.
            double? defaultValue = null;
            double? minimum = null;
            double? maximum = null;

            // Compensation of the channel built from the current machine and spindle. It is used
            // only by the two warnings at the end of this method.
            EnumToolCompensation toolCompensation = ColorPalette.GetCompensation(SingletonHolder0733.CreateChannel(SingletonHolder0163.SelectMachine(InstanceHolder0392.GetContext(this)), Sentinel5.SelectSpindle(InstanceHolder0392.GetContext(this))));

            // Z movement is flagged only when the Z parameter is given and differs from the start
            // Z read earlier. Omitting it, or repeating the start value, selects the other
            // embedded flag.
            if (SelfInstanceHolder093.IsParameterPresent(this, StringResources.ReadString(3165)) && ParameterValue<double>(StringResources.ReadString(3165)) != _startPositionZ)
            {
                _hasZMovement = EmbeddedDataReader.ReadInt32(236248) != 0;
            }
            else
            {
                _hasZMovement = EmbeddedDataReader.ReadInt32(236252) != 0;
            }

            // Both the X-increment and dive-depth parameters are present, and each equals its
            // embedded value. Message 12915 is reported with one resource string as its argument.
            if (SelfInstanceHolder093.IsParameterPresent(this, StringResources.ReadString(8329)) && SelfInstanceHolder093.IsParameterPresent(this, StringResources.ReadString(8335)))
            {
                if (ParameterValue<double>(StringResources.ReadString(8329)) == EmbeddedDataReader.ReadDouble(236256) && ParameterValue<double>(StringResources.ReadString(8335)) == EmbeddedDataReader.ReadDouble(236264))
                {
                    var arguments = InstanceHolder1006.CreateList();

                    MapperHolder.Add(arguments, StringResources.ReadString(38738));

                    Holder53.Report(this, StringResources.ReadString(12915), arguments);
                }
            }

            // Integer read with embedded flags and bounds. The result drives every mode branch in
            // the cycle.
            ParameterReader.Apply(this, ref _machiningMode, StringResources.ReadString(4855), EmbeddedDataReader.ReadInt32(236272) != 0, EmbeddedDataReader.ReadInt32(236276) != 0, EmbeddedDataReader.ReadInt32(236280), EmbeddedDataReader.ReadInt32(236284), EmbeddedDataReader.ReadInt32(236288));

            // The orientation read receives an embedded default, minimum and maximum.
            Sentinel114.Assign(ref defaultValue, EmbeddedDataReader.ReadDouble(236300));
            Sentinel114.Assign(ref minimum, EmbeddedDataReader.ReadDouble(236308));
            Sentinel114.Assign(ref maximum, EmbeddedDataReader.ReadDouble(236316));

            InstanceHolder1198.Invoke(this, ref _orientation, StringResources.ReadString(2876), EmbeddedDataReader.ReadInt32(236292) != 0, EmbeddedDataReader.ReadInt32(236296) != 0, EmbeddedDataReader.ReadInt32(236324) != 0, EmbeddedDataReader.ReadInt32(236328) != 0, defaultValue, minimum, maximum);

            ParameterReader.Apply(this, ref _emptyPassesNumber, StringResources.ReadString(9089), EmbeddedDataReader.ReadInt32(236332) != 0, EmbeddedDataReader.ReadInt32(236336) != 0, EmbeddedDataReader.ReadInt32(236340), EmbeddedDataReader.ReadDouble(236344), EmbeddedDataReader.ReadDouble(236352));

            // Only the minimum is replaced for the feed read. Its maximum is passed directly and
            // it has no default.
            Sentinel114.Assign(ref minimum, EmbeddedDataReader.ReadDouble(236368));

            InstanceHolder1198.Invoke(this, ref _millingFeed, StringResources.ReadString(8338), EmbeddedDataReader.ReadInt32(236360) != 0, EmbeddedDataReader.ReadInt32(236364) != 0, EmbeddedDataReader.ReadInt32(236376) != 0, EmbeddedDataReader.ReadInt32(236380) != 0, null, minimum, EmbeddedDataReader.ReadDouble(236384));

            ParameterReader.Apply(this, ref _numberOfSides, StringResources.ReadString(9074), EmbeddedDataReader.ReadInt32(236392) != 0, EmbeddedDataReader.ReadInt32(236396) != 0, EmbeddedDataReader.ReadInt32(236400), EmbeddedDataReader.ReadInt32(236404), EmbeddedDataReader.ReadDouble(236408));

            ParameterReader.Apply(this, ref _sensOfWork, StringResources.ReadString(9098), EmbeddedDataReader.ReadInt32(236416) != 0, EmbeddedDataReader.ReadInt32(236420) != 0, EmbeddedDataReader.ReadInt32(236424), EmbeddedDataReader.ReadInt32(236428), EmbeddedDataReader.ReadInt32(236432));

            // The final X diameter may not exceed the start diameter read in
            // CheckInitialConditions.
            Sentinel114.Assign(ref minimum, EmbeddedDataReader.ReadDouble(236444));
            Sentinel114.Assign(ref maximum, _startDiameterX);

            InstanceHolder1198.Invoke(this, ref _finalDiameterX, StringResources.ReadString(2879), EmbeddedDataReader.ReadInt32(236436) != 0, EmbeddedDataReader.ReadInt32(236440) != 0, EmbeddedDataReader.ReadInt32(236452) != 0, EmbeddedDataReader.ReadInt32(236456) != 0, null, minimum, maximum);

            // The Y default is the X value just read, so omitting Y gives a round or regular
            // section with equal diameters.
            Sentinel114.Assign(ref defaultValue, _finalDiameterX);
            Sentinel114.Assign(ref minimum, EmbeddedDataReader.ReadDouble(236468));
            Sentinel114.Assign(ref maximum, _startDiameterX);

            InstanceHolder1198.Invoke(this, ref _finalDiameterY, StringResources.ReadString(2873), EmbeddedDataReader.ReadInt32(236460) != 0, EmbeddedDataReader.ReadInt32(236464) != 0, EmbeddedDataReader.ReadInt32(236476) != 0, EmbeddedDataReader.ReadInt32(236480) != 0, defaultValue, minimum, maximum);

            // The final Z may not lie above the start Z. Its minimum is passed directly.
            Sentinel114.Assign(ref maximum, _startPositionZ);

            InstanceHolder1198.Invoke(this, ref _finalPositionZ, StringResources.ReadString(3165), EmbeddedDataReader.ReadInt32(236484) != 0, EmbeddedDataReader.ReadInt32(236488) != 0, EmbeddedDataReader.ReadInt32(236492) != 0, EmbeddedDataReader.ReadInt32(236496) != 0, null, EmbeddedDataReader.ReadDouble(236500), maximum);

            Sentinel114.Assign(ref minimum, EmbeddedDataReader.ReadDouble(236516));
            // The X increment is capped at the whole X depth. For example, 40 to 30 allows at most
            // 10 before scaling.
            Sentinel114.Assign(ref maximum, _startDiameterX - _finalDiameterX);

            InstanceHolder1198.Invoke(this, ref _incrementXByMark, StringResources.ReadString(8329), EmbeddedDataReader.ReadInt32(236508) != 0, EmbeddedDataReader.ReadInt32(236512) != 0, EmbeddedDataReader.ReadInt32(236524) != 0, EmbeddedDataReader.ReadInt32(236528) != 0, null, minimum, maximum);

            // The scaling comes after validation, so the range check applies to the value as
            // written, not to the scaled one.
            _incrementXByMark *= EmbeddedDataReader.ReadDouble(236532);

            // The feed mode depends on which side of an embedded threshold the feed lies.
            if (_millingFeed < EmbeddedDataReader.ReadDouble(236540))
            {
                _feedMode = EmbeddedDataReader.ReadInt32(236548);
            }
            else
            {
                _feedMode = EmbeddedDataReader.ReadInt32(236552);
            }

            // Derived geometry used by the loops and revolution counters. All of it depends on
            // values validated above.
            _depthX = _startDiameterX - _finalDiameterX;
            _depthZ = _startPositionZ - _finalPositionZ;
            _radiusX = _finalDiameterX / EmbeddedDataReader.ReadDouble(236556);
            _radiusY = _finalDiameterY / EmbeddedDataReader.ReadDouble(236564);

            // When an X increment is in use, the dive depth defaults to and is at least _depthZ
            // over the X revolution count, and at most _depthZ. For example, a Z depth of 5 over 4
            // revolutions gives 1.25. GetXRevolutions also overwrites the shared revolution fields
            // here.
            if (_incrementXByMark > EmbeddedDataReader.ReadDouble(236572))
            {
                Sentinel114.Assign(ref defaultValue, _depthZ / GetXRevolutions());
                Sentinel114.Assign(ref minimum, _depthZ / GetXRevolutions());
                Sentinel114.Assign(ref maximum, _depthZ);

                InstanceHolder1198.Invoke(this, ref _spiralDiveDepth, StringResources.ReadString(8335), EmbeddedDataReader.ReadInt32(236580) != 0, EmbeddedDataReader.ReadInt32(236584) != 0, EmbeddedDataReader.ReadInt32(236588) != 0, EmbeddedDataReader.ReadInt32(236592) != 0, defaultValue, minimum, maximum);
            }
            else
            {
                // Without an X increment, the dive depth has only an embedded minimum and the Z
                // depth as maximum, with no default.
                Sentinel114.Assign(ref minimum, EmbeddedDataReader.ReadDouble(236604));
                Sentinel114.Assign(ref maximum, _depthZ);

                InstanceHolder1198.Invoke(this, ref _spiralDiveDepth, StringResources.ReadString(8335), EmbeddedDataReader.ReadInt32(236596) != 0, EmbeddedDataReader.ReadInt32(236600) != 0, EmbeddedDataReader.ReadInt32(236612) != 0, EmbeddedDataReader.ReadInt32(236616) != 0, null, minimum, maximum);
            }

            // One embedded sense-of-work value selects one direction multiplier. Every other value
            // selects the other.
            if (_sensOfWork == EmbeddedDataReader.ReadInt32(236620))
            {
                _direction = EmbeddedDataReader.ReadInt32(236624);
            }
            else
            {
                _direction = EmbeddedDataReader.ReadInt32(236628);
            }

            // A warning with the formatted final X diameter is raised when there is X depth to
            // remove but the X increment equals an embedded value.
            if (_depthX > EmbeddedDataReader.ReadDouble(236632) && _incrementXByMark == EmbeddedDataReader.ReadDouble(236640))
            {
                var arguments = InstanceHolder1006.CreateList();

                MapperHolder.Add(arguments, SingletonHolder1074.Format(StringResources.ReadString(38749), SingletonHolder1002.Box(ref _finalDiameterX)));

                Holder53.Report(this, StringResources.ReadString(12915), arguments);
            }

            // The dive-depth warning applies only to an explicitly given dive depth above an
            // embedded threshold when the cycle has no Z movement.
            if (SelfInstanceHolder093.IsParameterPresent(this, StringResources.ReadString(8335)))
            {
                if (_spiralDiveDepth > EmbeddedDataReader.ReadDouble(236648) && !_hasZMovement)
                {
                    var arguments = InstanceHolder1006.CreateList();

                    MapperHolder.Add(arguments, SelfInstanceHolder012.Invoke(StringResources.ReadString(8335), SingletonHolder1002.Box(ref _spiralDiveDepth), StringResources.ReadString(38758)));

                    Holder53.Report(this, StringResources.ReadString(13587), arguments);
                }
            }

            // Each of the two sense-of-work values, paired with a specific tool compensation,
            // raises its own warning with its own argument string.
            if (_sensOfWork == EmbeddedDataReader.ReadInt32(236656) && (int)toolCompensation == EmbeddedDataReader.ReadInt32(236660))
            {
                var arguments = InstanceHolder1006.CreateList();

                MapperHolder.Add(arguments, StringResources.ReadString(37850));

                Holder53.Report(this, StringResources.ReadString(37855), arguments);
            }

            if (_sensOfWork == EmbeddedDataReader.ReadInt32(236664) && (int)toolCompensation == EmbeddedDataReader.ReadInt32(236668))
            {
                var arguments = InstanceHolder1006.CreateList();

                MapperHolder.Add(arguments, StringResources.ReadString(38001));

                Holder53.Report(this, StringResources.ReadString(38006), arguments);
            }
        }

        /// <summary>
        /// Ratio between the X depth and the X increment by revolution
        /// </summary>
        private double GetXRevolutionsRatio()
        {
            // Total X depth divided by the scaled X increment. For example, 10 over 3 gives 3.333.
            _revolutionsRatio = _depthX / _incrementXByMark;

            return _revolutionsRatio;
        }

        /// <summary>
        /// Number of revolutions needed for the X depth
        /// </summary>
        private int GetXRevolutions()
        {
            // The ratio is recomputed on each use. If its fractional part differs from an embedded
            // value, the count is the floor plus an embedded addend. For example, 3.333 gives 3
            // plus that addend. Otherwise it is the ratio truncated to int.
            if (GetXRevolutionsRatio() - FloorCalculator.Invoke(GetXRevolutionsRatio()) != EmbeddedDataReader.ReadDouble(236672))
            {
                _numberOfRevolutions = (int)(FloorCalculator.Invoke(GetXRevolutionsRatio()) + EmbeddedDataReader.ReadDouble(236680));
            }
            else
            {
                _numberOfRevolutions = (int)GetXRevolutionsRatio();
            }

            // A count whose remainder by an embedded divisor equals an embedded value is raised by
            // an embedded step.
            if (_numberOfRevolutions % EmbeddedDataReader.ReadInt32(236688) == EmbeddedDataReader.ReadInt32(236692))
            {
                _numberOfRevolutions += EmbeddedDataReader.ReadInt32(236696);
            }

            return _numberOfRevolutions;
        }

        /// <summary>
        /// Ratio between the Z depth and the spiral dive depth
        /// </summary>
        private double GetZRevolutionsRatio()
        {
            // Z depth divided by the dive depth. For example, 5 over 1.5 gives 3.333.
            _revolutionsRatio = _depthZ / _spiralDiveDepth;

            return _revolutionsRatio;
        }

        /// <summary>
        /// Number of revolutions needed for the Z depth
        /// </summary>
        private int GetZRevolutions()
        {
            // Same rounding and remainder adjustment as GetXRevolutions, applied to the Z ratio
            // and writing the same shared fields.
            if (GetZRevolutionsRatio() - FloorCalculator.Invoke(GetZRevolutionsRatio()) != EmbeddedDataReader.ReadDouble(236700))
            {
                _numberOfRevolutions = (int)(FloorCalculator.Invoke(GetZRevolutionsRatio()) + EmbeddedDataReader.ReadDouble(236708));
            }
            else
            {
                _numberOfRevolutions = (int)GetZRevolutionsRatio();
            }

            if (_numberOfRevolutions % EmbeddedDataReader.ReadInt32(236716) == EmbeddedDataReader.ReadInt32(236720))
            {
                _numberOfRevolutions += EmbeddedDataReader.ReadInt32(236724);
            }

            return _numberOfRevolutions;
        }

        /// <summary>
        /// Initializations
        /// </summary>
        private void StartCycle()
        {
            // The saved modal state goes first to SingletonHolder0985 and then to SliderHolder. An
            // embedded value is passed to SelfHolder0242, and the orientation is written in the
            // sixth slot of InstanceHolder466.Write.
            SingletonHolder0985.Invoke(this, _savedModalState);

            SliderHolder.Invoke(this, _savedModalState, null);

            SelfHolder0242.Invoke(this, EmbeddedDataReader.ReadDouble(236728));

            double? orientation = null;

            Sentinel114.Assign(ref orientation, _orientation);

            InstanceHolder466.Write(this, null, null, null, null, null, orientation, null, null, null, null, null, null, null, null);

            SingletonHolder007.Invoke(this, EmbeddedDataReader.ReadInt32(236736) != 0, EmbeddedDataReader.ReadInt32(236740) != 0);

            // Only one machining mode gets the extra SelfHolder118 step. EndCycle has a matching
            // Sentinel54 step for a mode value.
            if (_machiningMode == EmbeddedDataReader.ReadInt32(236744))
            {
                SelfHolder118.Invoke(this);
            }
        }

        /// <summary>
        /// Restores the state at the end of the cycle
        /// </summary>
        private void EndCycle()
        {
            // The mode-specific step runs before the saved modal state is passed back, mirroring
            // the order in StartCycle.
            if (_machiningMode == EmbeddedDataReader.ReadInt32(236748))
            {
                Sentinel54.Invoke(this);
            }

            SingletonHolder0985.Invoke(this, _savedModalState);
        }

        /// <summary>
        /// Moves to the start position
        /// </summary>
        private void ApproachStart()
        {
            double? orientation = null;
            double? feed = null;

            // In this mode the approach writes X with the orientation in the sixth slot and no Y.
            // A write without feed comes first, then PromiseHolder applies _feedMode, then
            // feed-carrying writes to the start diameter.
            if (_machiningMode == EmbeddedDataReader.ReadInt32(236752))
            {
                InstanceHolder0502.Invoke(this);

                SingletonHolder0873.Prepare(this);

                Sentinel114.Assign(ref orientation, _orientation);

                InstanceHolder466.Write(this, _startDiameterX, null, null, null, null, orientation, null, null, null, null, null, null, null, null);

                Registry.Invoke(this);

                PromiseHolder.Invoke(this, _feedMode);

                Sentinel114.Assign(ref orientation, _orientation);
                Sentinel114.Assign(ref feed, _millingFeed);

                SingletonHolder0444.Write(this, _startDiameterX, null, null, null, null, orientation, null, null, null, null, null, feed, null, null, null);

                InstanceHolder0502.Invoke(this);

                InstanceHolder1039.Reset(this);

                Sentinel114.Assign(ref orientation, _orientation);
                Sentinel114.Assign(ref feed, _millingFeed);

                // The feed-carrying write repeats with the same arguments after InstanceHolder0502
                // and InstanceHolder1039.Reset have run.
                SingletonHolder0444.Write(this, _startDiameterX, null, null, null, null, orientation, null, null, null, null, null, feed, null, null, null);

                Registry.Invoke(this);

                return;
            }

            // The other modes approach with X at the start diameter and an embedded Y value
            // instead of an orientation. This is again a no-feed write followed by a feed write
            // after PromiseHolder.
            InstanceHolder0502.Invoke(this);

            SingletonHolder0873.Prepare(this);

            InstanceHolder466.Write(this, _startDiameterX, EmbeddedDataReader.ReadDouble(236756), null, null, null, null, null, null, null, null, null, null, null, null);

            Registry.Invoke(this);

            InstanceHolder0502.Invoke(this);

            PromiseHolder.Invoke(this, _feedMode);

            InstanceHolder1039.Reset(this);

            Sentinel114.Assign(ref feed, _millingFeed);

            SingletonHolder0444.Write(this, _startDiameterX, EmbeddedDataReader.ReadDouble(236764), null, null, null, null, null, null, null, null, null, feed, null, null, null);

            Registry.Invoke(this);
        }

        /// <summary>
        /// Moves back from the part
        /// </summary>
        private void RetractFromPart()
        {
            double? orientation = null;
            double? feed = null;

            // In this mode the retract first writes X as the start diameter over an embedded
            // divisor, then the full start diameter, both with orientation and feed. It returns
            // without the closing Registry call of the other branch.
            if (_machiningMode == EmbeddedDataReader.ReadInt32(236772))
            {
                InstanceHolder0502.Invoke(this);

                SerializerHolder.Invoke(this);

                Sentinel114.Assign(ref orientation, _orientation);
                Sentinel114.Assign(ref feed, _millingFeed);

                SingletonHolder0444.Write(this, _startDiameterX / EmbeddedDataReader.ReadDouble(236776), null, null, null, null, orientation, null, null, null, null, null, feed, null, null, null);

                Registry.Invoke(this);

                Sentinel114.Assign(ref orientation, _orientation);
                Sentinel114.Assign(ref feed, _millingFeed);

                SingletonHolder0444.Write(this, _startDiameterX, null, null, null, null, orientation, null, null, null, null, null, feed, null, null, null);

                return;
            }

            InstanceHolder0502.Invoke(this);

            SerializerHolder.Invoke(this);

            Sentinel114.Assign(ref feed, _millingFeed);

            // The other modes retract to the start diameter with an embedded Y value at the
            // milling feed.
            SingletonHolder0444.Write(this, _startDiameterX, EmbeddedDataReader.ReadDouble(236784), null, null, null, null, null, null, null, null, null, feed, null, null, null);

            Registry.Invoke(this);
        }

        /// <summary>
        /// Resets the polygon loop state
        /// </summary>
        private void ResetLoopState()
        {
            // The angle per polygon side is an embedded total divided by the side count, times the
            // direction. For example, with 6 sides it is one sixth of that total.
            _angleStep = EmbeddedDataReader.ReadDouble(236792) / _numberOfSides * _direction;
            _stepIndex = EmbeddedDataReader.ReadInt32(236800);
            _angleLimit = EmbeddedDataReader.ReadDouble(236804);
            _segmentCounter = EmbeddedDataReader.ReadInt32(236812);
        }

        /// <summary>
        /// Computing loop
        /// </summary>
        private void MillSpiralPasses()
        {
            // step counts emitted points and feeds GetRemainingDepth, so the spiral offset shrinks
            // as the cut proceeds. pass counts revolutions.
            int step = EmbeddedDataReader.ReadInt32(236816);
            int pass = EmbeddedDataReader.ReadInt32(236820);
            int revolutions;

            // The revolution count comes from X when the scaled X increment exceeds an embedded
            // threshold, and from Z otherwise.
            if (_incrementXByMark > EmbeddedDataReader.ReadDouble(236824))
            {
                revolutions = GetXRevolutions();
            }
            else
            {
                revolutions = GetZRevolutions();
            }

            // The number of passes is the revolution count minus an embedded offset. A count at or
            // below that offset writes no spiral points.
            while (pass < revolutions - EmbeddedDataReader.ReadInt32(236952))
            {
                // Each pass restarts the angle index, emission limit and segment counter. It does
                // not recompute _angleStep, which ResetLoopState set.
                _stepIndex = EmbeddedDataReader.ReadInt32(236832);
                _angleLimit = EmbeddedDataReader.ReadDouble(236836);
                _segmentCounter = EmbeddedDataReader.ReadInt32(236844);

                do
                {
                    _currentAngle = _angleStep * _stepIndex;

                    // At or below an embedded segment value, X uses SingletonHolder23 of a fixed
                    // embedded angle instead of the current one. Y always follows the current
                    // angle.
                    if (_segmentCounter <= EmbeddedDataReader.ReadInt32(236848))
                    {
                        _rawX = SingletonHolder23.Invoke(EmbeddedDataReader.ReadDouble(236852)) * _radiusX;
                    }
                    else
                    {
                        _rawX = SingletonHolder23.Invoke(_currentAngle) * _radiusX;
                    }

                    _pointX = _rawX * EmbeddedDataReader.ReadDouble(236860);
                    _pointY = InstanceHolder102.Cosine(_currentAngle) * _radiusY;

                    // A point inside the current angle limit is offset outward by the remaining
                    // depth, written with the Z step from GetZIncrement, and counted in step.
                    if (PenRack.Abs(_currentAngle) < _angleLimit)
                    {
                        ApplySpiralOffset(step);

                        double? angle = null;
                        double? incrementZ = null;
                        double? feed = null;

                        // In this mode _pointY is passed in the sixth argument slot, the one
                        // StartCycle and ApproachStart use for the orientation. The other modes
                        // pass it as the second, Y argument.
                        if (_machiningMode == EmbeddedDataReader.ReadInt32(236868))
                        {
                            Sentinel114.Assign(ref angle, _pointY);
                            Sentinel114.Assign(ref incrementZ, GetZIncrement());
                            Sentinel114.Assign(ref feed, _millingFeed);

                            SingletonHolder0444.Write(this, _pointX, null, null, null, null, angle, null, null, incrementZ, null, null, feed, null, null, null);
                        }
                        else
                        {
                            Sentinel114.Assign(ref incrementZ, GetZIncrement());
                            Sentinel114.Assign(ref feed, _millingFeed);

                            SingletonHolder0444.Write(this, _pointX, _pointY, null, null, null, null, null, null, incrementZ, null, null, feed, null, null, null);
                        }

                        step += EmbeddedDataReader.ReadInt32(236872);
                    }
                    else if (_segmentCounter == EmbeddedDataReader.ReadInt32(236876))
                    {
                        _stepIndex = EmbeddedDataReader.ReadInt32(236880);
                        _angleLimit = EmbeddedDataReader.ReadDouble(236884);
                        _segmentCounter = EmbeddedDataReader.ReadInt32(236892);
                    }
                    else
                    {
                        // Otherwise the counter is advanced through SingletonHolder1224. At or
                        // above an embedded threshold it may first be reset, and the angle limit
                        // is widened. In this branch a point is also offset, written and counted.
                        if (_segmentCounter < EmbeddedDataReader.ReadInt32(236896))
                        {
                            _segmentCounter = (int)SingletonHolder1224.Invoke(_segmentCounter + EmbeddedDataReader.ReadDouble(236900));
                        }
                        else
                        {
                            if (_segmentCounter == EmbeddedDataReader.ReadInt32(236908))
                            {
                                _segmentCounter = EmbeddedDataReader.ReadInt32(236912);
                            }

                            _segmentCounter = (int)SingletonHolder1224.Invoke(_segmentCounter + EmbeddedDataReader.ReadDouble(236916));
                            _angleLimit = EmbeddedDataReader.ReadDouble(236924) + _angleLimit;
                        }

                        ApplySpiralOffset(step);

                        double? angle = null;
                        double? incrementZ = null;
                        double? feed = null;

                        if (_machiningMode == EmbeddedDataReader.ReadInt32(236932))
                        {
                            Sentinel114.Assign(ref angle, _pointY);
                            Sentinel114.Assign(ref incrementZ, GetZIncrement());
                            Sentinel114.Assign(ref feed, _millingFeed);

                            SingletonHolder0444.Write(this, _pointX, null, null, null, null, angle, null, null, incrementZ, null, null, feed, null, null, null);
                        }
                        else
                        {
                            Sentinel114.Assign(ref incrementZ, GetZIncrement());
                            Sentinel114.Assign(ref feed, _millingFeed);

                            SingletonHolder0444.Write(this, _pointX, _pointY, null, null, null, null, null, null, incrementZ, null, null, feed, null, null, null);
                        }

                        step += EmbeddedDataReader.ReadInt32(236936);
                    }

                    // The angle index advances on every iteration, including the restart branch,
                    // so the angle keeps moving even when nothing is written.
                    _stepIndex += EmbeddedDataReader.ReadInt32(236940);
                }
                while (_segmentCounter != EmbeddedDataReader.ReadInt32(236944));

                // One pass ends only when the segment counter reaches the embedded terminal value
                // tested by the do-while. Branches that write inside the limit never change the
                // counter.
                pass += EmbeddedDataReader.ReadInt32(236948);
            }
        }

        /// <summary>
        /// Computing loop for the empty passes
        /// </summary>
        /// <param name="numberOfEmptyPasses"></param>
        private void MillEmptyPasses(int numberOfEmptyPasses)
        {
            // Same angle walk and segment-counter logic as MillSpiralPasses, but with no spiral
            // offset, no Z argument and no step count. Points therefore stay on the radii of the
            // final diameters.
            for (int pass = EmbeddedDataReader.ReadInt32(236956); pass < numberOfEmptyPasses; pass += EmbeddedDataReader.ReadInt32(237068))
            {
                _stepIndex = EmbeddedDataReader.ReadInt32(236960);
                _angleLimit = EmbeddedDataReader.ReadDouble(236964);
                _segmentCounter = EmbeddedDataReader.ReadInt32(236972);

                do
                {
                    _currentAngle = _angleStep * _stepIndex;

                    // As in the spiral passes, low segment-counter values use a fixed embedded
                    // angle for X.
                    if (_segmentCounter <= EmbeddedDataReader.ReadInt32(236976))
                    {
                        _rawX = SingletonHolder23.Invoke(EmbeddedDataReader.ReadDouble(236980)) * _radiusX;
                    }
                    else
                    {
                        _rawX = SingletonHolder23.Invoke(_currentAngle) * _radiusX;
                    }

                    _pointX = _rawX * EmbeddedDataReader.ReadDouble(236988);
                    _pointY = InstanceHolder102.Cosine(_currentAngle) * _radiusY;

                    // Points inside the limit are written as computed, with only X, Y or the
                    // sixth-slot value and feed.
                    if (PenRack.Abs(_currentAngle) < _angleLimit)
                    {
                        double? angle = null;
                        double? feed = null;

                        if (_machiningMode == EmbeddedDataReader.ReadInt32(236996))
                        {
                            Sentinel114.Assign(ref angle, _pointY);
                            Sentinel114.Assign(ref feed, _millingFeed);

                            SingletonHolder0444.Write(this, _pointX, null, null, null, null, angle, null, null, null, null, null, feed, null, null, null);
                        }
                        else
                        {
                            Sentinel114.Assign(ref feed, _millingFeed);

                            SingletonHolder0444.Write(this, _pointX, _pointY, null, null, null, null, null, null, null, null, null, feed, null, null, null);
                        }
                    }
                    else if (_segmentCounter == EmbeddedDataReader.ReadInt32(237000))
                    {
                        // Restart branch: resets the counters without writing a point.
                        _stepIndex = EmbeddedDataReader.ReadInt32(237004);
                        _angleLimit = EmbeddedDataReader.ReadDouble(237008);
                        _segmentCounter = EmbeddedDataReader.ReadInt32(237016);
                    }
                    else
                    {
                        // The counter advances exactly as in the spiral passes, after which the
                        // unoffset point is written.
                        if (_segmentCounter < EmbeddedDataReader.ReadInt32(237020))
                        {
                            _segmentCounter = (int)SingletonHolder1224.Invoke(_segmentCounter + EmbeddedDataReader.ReadDouble(237024));
                        }
                        else
                        {
                            if (_segmentCounter == EmbeddedDataReader.ReadInt32(237032))
                            {
                                _segmentCounter = EmbeddedDataReader.ReadInt32(237036);
                            }

                            _segmentCounter = (int)SingletonHolder1224.Invoke(_segmentCounter + EmbeddedDataReader.ReadDouble(237040));
                            _angleLimit = EmbeddedDataReader.ReadDouble(237048) + _angleLimit;
                        }

                        double? angle = null;
                        double? feed = null;

                        if (_machiningMode == EmbeddedDataReader.ReadInt32(237056))
                        {
                            Sentinel114.Assign(ref angle, _pointY);
                            Sentinel114.Assign(ref feed, _millingFeed);

                            SingletonHolder0444.Write(this, _pointX, null, null, null, null, angle, null, null, null, null, null, feed, null, null, null);
                        }
                        else
                        {
                            Sentinel114.Assign(ref feed, _millingFeed);

                            SingletonHolder0444.Write(this, _pointX, _pointY, null, null, null, null, null, null, null, null, null, feed, null, null, null);
                        }
                    }

                    // The angle index advances every iteration, and the do-while ends at the
                    // embedded terminal counter value.
                    _stepIndex += EmbeddedDataReader.ReadInt32(237060);
                }
                while (_segmentCounter != EmbeddedDataReader.ReadInt32(237064));
            }
        }

        /// <summary>
        /// Total number of steps of the spiral
        /// </summary>
        private int GetTotalSteps()
        {
            // Always based on the X revolution count, even when MillSpiralPasses counted
            // revolutions from Z. Each call also overwrites the shared revolution fields.
            return GetXRevolutions() * _numberOfSides;
        }

        /// <summary>
        /// Remaining X depth at the given step
        /// </summary>
        /// <param name="step"></param>
        private double GetRemainingDepth(int step)
        {
            // The X depth over an embedded divisor is spread evenly across all steps, with the
            // part already consumed removed. For example, depth 10, 24 total steps and step 6 give
            // 10 / divisor / 24 × 18.
            double remainingDepth = _depthX / EmbeddedDataReader.ReadDouble(237072) / GetTotalSteps() * (GetTotalSteps() - step);

            // Values below an embedded floor are replaced by an embedded value, and a depth equal
            // to an embedded value forces another. Neither depends on step.
            if (remainingDepth < EmbeddedDataReader.ReadDouble(237080))
            {
                remainingDepth = EmbeddedDataReader.ReadDouble(237088);
            }

            if (_depthX == EmbeddedDataReader.ReadDouble(237096))
            {
                remainingDepth = EmbeddedDataReader.ReadDouble(237104);
            }

            return remainingDepth;
        }

        /// <summary>
        /// Moves the current point outwards by the remaining depth
        /// </summary>
        /// <param name="step"></param>
        private void ApplySpiralOffset(int step)
        {
            // The sign of each coordinate, compared with embedded thresholds, decides whether the
            // remaining depth is added or subtracted. X uses a scaled depth and Y the plain one. A
            // coordinate equal to its threshold is left unchanged.
            if (_pointX > EmbeddedDataReader.ReadDouble(237112))
            {
                _pointX += GetRemainingDepth(step) * EmbeddedDataReader.ReadDouble(237120);
            }
            else if (_pointX < EmbeddedDataReader.ReadDouble(237128))
            {
                _pointX -= GetRemainingDepth(step) * EmbeddedDataReader.ReadDouble(237136);
            }

            if (_pointY > EmbeddedDataReader.ReadDouble(237144))
            {
                _pointY += GetRemainingDepth(step);
            }
            else if (_pointY < EmbeddedDataReader.ReadDouble(237152))
            {
                _pointY -= GetRemainingDepth(step);
            }
        }

        /// <summary>
        /// Z increment of the current step
        /// </summary>
        private double GetZIncrement()
        {
            // Without Z movement, every point gets this embedded increment.
            double incrementZ = EmbeddedDataReader.ReadDouble(237160);

            // The current Z is read back from the axis register. Its name is formatted from the Z
            // resource name and an evaluated axis index, so each step depends on the position left
            // by earlier writes.
            int axisIndex = (int)QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(237168), EmbeddedDataReader.ReadDouble(237172), EmbeddedDataReader.ReadInt32(237180) != 0, EmbeddedDataReader.ReadInt32(237184) != 0);

            string registerName = SingletonHolder1074.Format(StringResources.ReadString(3165), InstanceHolder10.Box(ref axisIndex));

            AxisRegister axisRegister = InstanceHolder0574.FindAxisRegister(this, registerName);

            double positionZ = ToolHolder.ReadAxisPosition(this, axisRegister);

            if (_hasZMovement)
            {
                // The dive depth per side is scaled by an embedded factor. For example, a dive of
                // 1.2 over 6 sides is 0.2 before scaling.
                incrementZ = PenRack.Abs(_spiralDiveDepth / _numberOfSides) * EmbeddedDataReader.ReadDouble(237188);

                // If adding the step would go past _finalPositionZ, the step becomes the scaled
                // distance still left, so Z stops at the final position.
                if (positionZ + incrementZ < _finalPositionZ)
                {
                    incrementZ = PenRack.Abs(positionZ - _finalPositionZ) * EmbeddedDataReader.ReadDouble(237196);
                }
            }

            return incrementZ;
        }
    }
}
