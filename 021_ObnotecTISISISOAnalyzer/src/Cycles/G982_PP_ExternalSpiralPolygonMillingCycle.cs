/*
 * Interprets a G982 post-processor macro that mills around a contour whose point angles are
 * stepped per side count, optionally descending in Z as it goes. InterpreteFunction drives a fixed
 * order: InitialChecks reads start positions from the machine context, GetInputParameters loads
 * and bounds each parameter and derives travels and radii, the preparation and approach steps
 * write the first moves, CuttingSequence walks the contour once per turn, and EmptyPassesSequence
 * may repeat the walk without Z change before the return and plane restore. The methods share
 * state through fields rather than arguments. The start X and Z read first become the upper bounds
 * for later parameters. The walker fields m_pointIndex, m_angleLimit and m_sector are reset by
 * InitializePolygonStep and at the start of every turn or pass.
 */
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Macros;
using System.Collections.Generic;
using static Obnotec.TISIS.ISOAnalyzer.Cycles.InterpreterRuntime;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    // Each MacroParameters attribute ties a letter key to a named parameter, its type, unit,
    // optionality and default text. The "Arg X" default text for Y matches GetInputParameters,
    // which uses the loaded m_finalDiameterX as the default for m_finalDiameterY.
    [Function(HelpIdent = "G982", PostProcessor = true, Name = "ISOAnalyzerExternalPolygonMillingCycleFunctionName")]
    [MacroParameters(LineOrder = 1, KeyName = "H", ParameterName = "SidesNumber", Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G982_H_PTO.png", ParameterType = typeof(int), Description = "ISOAnalyzerHexagonalMillingFunctionSidesNumberDescription", DefaultText = "6", IsOptional = true, Name = "ISOAnalyzerHexagonalMillingFunctionSidesNumberName")]
    [MacroParameters(LineOrder = 2, KeyName = "B", ParameterName = "MachiningMode", Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G982_B_PTO.png", ParameterType = typeof(int), Description = "ISOAnalyzerHexagonalMillingFunctionMachiningModeDescription", IsOptional = true, Name = "ISOAnalyzerHexagonalMillingFunctionMachiningModeName")]
    [MacroParameters(LineOrder = 3, KeyName = "Q", ParameterName = "SensOfWork", Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G982_Q_PTO.png", ParameterType = typeof(int), UnitType = EnumUnitType.None, IsOptional = true, Description = "ISOAnalyzerInternalHelicoidalMillingSensOfWorkDescription", Name = "ISOAnalyzerInternalHelicoidalMillingSensOfWorkName")]
    [MacroParameters(LineOrder = 4, KeyName = "E", ParameterName = "EmptyPassesNumber", Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G982_E_PTO.png", ParameterType = typeof(int), Description = "ISOAnalyzerHexagonalMillingFunctionIdleCutNumberDescription", DefaultText = "1", IsOptional = true, Name = "ISOAnalyzerHexagonalMillingFunctionIdleCutNumberName")]
    [MacroParameters(LineOrder = 5, KeyName = "F", ParameterName = "MillingFeed", Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G982_F_PTO.png", ParameterType = typeof(double), UnitType = EnumUnitType.Feed, IsOptional = false, Description = "ISOAnalyzerMillingFeedDescription", Name = "ISOAnalyzerMillingFeedName")]
    [MacroParameters(LineOrder = 6, KeyName = "X", ParameterName = "FinalDiameterX", Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G982_X_PTO.png", ParameterType = typeof(double), UnitType = EnumUnitType.Length, IsOptional = false, Description = "ISOAnalyzerInternalExternalSizePlanXDescription", Name = "ISOAnalyzerExternalSizePlanXName")]
    [MacroParameters(LineOrder = 7, KeyName = "Y", ParameterName = "FinalDiameterY", Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G982_Y_PTO.png", ParameterType = typeof(double), UnitType = EnumUnitType.Length, DefaultText = "Arg X", IsOptional = true, Description = "ISOAnalyzerInternalExternalSizePlanYDescription", Name = "ISOAnalyzerExternalSizePlanYName")]
    [MacroParameters(LineOrder = 8, KeyName = "Z", ParameterName = "FinalPositionZ", Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G982_Z_PTO.png", ParameterType = typeof(double), UnitType = EnumUnitType.Length, IsOptional = true, Description = "ISOAnalyzerInternalHelicoidalMillingFinalZPositionDescription", Name = "ISOAnalyzerInternalHelicoidalMillingFinalZPositionName")]
    [MacroParameters(LineOrder = 9, KeyName = "C", ParameterName = "Orientation", Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G982_C_PTO.png", ParameterType = typeof(double), UnitType = EnumUnitType.Angle, DefaultText = "0", IsOptional = true, Description = "ISOAnalyzerHexagonalMillingFunctionOrientationDescription", Name = "ISOAnalyzerHexagonalMillingFunctionOrientationName")]
    [MacroParameters(LineOrder = 10, KeyName = "U", ParameterName = "IncrementXByMark", Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G982_U_PTO.png", ParameterType = typeof(double), UnitType = EnumUnitType.Length, IsOptional = false, Description = "ISOAnalyzerInternalHelicoidalMillingIncrementXByMarkDescription", Name = "ISOAnalyzerInternalHelicoidalMillingIncrementXByMarkName")]
    [MacroParameters(LineOrder = 11, KeyName = "W", ParameterName = "SpiralDiveDepth", Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G982_W_PTO.png", ParameterType = typeof(double), UnitType = EnumUnitType.Length, IsOptional = true, Description = "ISOAnalyzerInternalHelicoidalMillingIncrementZByMarkDescription", Name = "ISOAnalyzerInternalHelicoidalMillingIncrementZByMarkName")]
    public class G982_PP_ExternalSpiralPolygonMillingCycle : MacroFunctionBase
    {
        #region Variables

        // Set in GetInputParameters from one of two constants, chosen by whether the Z parameter
        // is present and differs from m_initialContinueZ. spiralIncrementZ and the final Z return
        // in InterpreteFunction depend on it.
        private bool m_hasZMovement;
        // Compared with constants to pick the branch in PrepareMachining, RestoreWorkingPlane,
        // InitialPosition and MoveToContinuePosition. WriteSpiralMove and WriteIdleMove also
        // compare it to decide which argument slot of LinearMoveWriter.Write gets m_pointY.
        private int m_millingMode;
        private double m_initialPositionC;
        // Read in InitialChecks and scaled by a constant there. It is the start X that the
        // approach and return moves target, and it caps the final X, the final Y and the X
        // increment.
        private double m_initialContinueX;
        private double m_initialPositionY;
        // Start Z read in InitialChecks. It is the upper bound for m_finalPositionZ and the target
        // of the closing Z move.
        private double m_initialContinueZ;
        // Z descent per turn. Its bounds depend on whether m_incrementXByMark passed its threshold
        // test, because that selects whether the minimum is derived from GetTurnsX.
        private double m_spiralDiveDepth;
        private int m_emptyPassesNumber;
        private double m_millingFeed;
        private double m_finalDiameterX;
        private double m_finalPositionZ;
        // Scratch result shared by GetRatioX and GetRatioZ. Each call overwrites it, so it only
        // holds the most recent ratio.
        private double m_passRatio;
        // Shared output of GetTurnsX and GetTurnsZ. It is overwritten on every call, including the
        // calls that maxCutsByStroke makes during the cut loop.
        private int m_passCount;
        // Chosen from two constants by comparing m_millingFeed with a threshold, then passed to
        // ServiceLocator.PromiseHolder.Apply before the feed moves.
        private int m_feedMode;
        private int m_initialPlane;
        // Validated in parameter units, then scaled by a constant right after loading. Every later
        // comparison and ratio uses the scaled value.
        private double m_incrementXByMark;
        // X travel from the start X to the final X. It is the numerator of GetRatioX and
        // restDistance.
        private double m_totalPositionX;
        private int m_sensOfWork;
        private int m_numberOfSides;
        private double m_orientation;
        private double m_finalDiameterY;
        private double m_radiusX;
        private double m_radiusY;
        // Sign-like factor taken from one of two constants according to m_sensOfWork. It
        // multiplies the angular step, so it sets the direction of the walk.
        private int m_workDirection;
        // Angle between consecutive points, set by InitializePolygonStep. The current angle is
        // this value times m_pointIndex.
        private double m_angularStep;
        // Walker counter. It advances after every step and can be reset to a constant when a
        // specific sector is reached.
        private int m_pointIndex;
        // Upper bound on the absolute current angle for the plain write branch. It can be reset,
        // and it grows by a constant in later sectors.
        private double m_angleLimit;
        // Walker phase. Below one threshold the X radius uses a fixed argument, and reaching a
        // terminal constant ends the inner loop.
        private int m_sector;
        private double m_currentAngle;
        // Current point coordinates, computed per step. In CuttingSequence they are pushed outward
        // by restDiameterOpposedSide before being written.
        private double m_pointX;
        private double m_pointY;
        private double m_scaledRadiusX;
        private double m_totalPositionZ;

        #endregion Variables

        // Order matters here. InitialChecks must run before GetInputParameters, because the
        // parameter bounds and m_hasZMovement use the start positions it reads. GetInputParameters
        // must precede the moves, because every move uses the fields it derives.
        protected override void InterpreteFunction()
        {
            InitialChecks();
            GetInputParameters();
            // Runs after all parameters are loaded and before any move is written.
            FunctionStarter.Run(this);
            PrepareMachining();
            InitialPosition();
            // Resets the walker so the cutting walk starts from the initial angle, limit and
            // sector.
            InitializePolygonStep();
            CuttingSequence();

            // Idle passes run only when the count exceeds the constant. The walker is reset again
            // first because CuttingSequence leaves m_sector at its terminal value.
            if (m_emptyPassesNumber > NumericConstants.GetInt(188080))
            {
                InitializePolygonStep();
                EmptyPassesSequence(m_emptyPassesNumber);
            }

            // Plane restore follows the return move so that the return is written in the machining
            // plane.
            MoveToContinuePosition();
            RestoreWorkingPlane();

            // The Z return is written only when a Z descent took place, since otherwise Z never
            // left m_initialContinueZ.
            if (m_hasZMovement)
            {
                double? positionZ = null;
                NullableAssigner.Assign(ref positionZ, m_initialContinueZ);
                // Only the third position argument is filled, so this write carries just the Z
                // target.
                MoveCommandWriter.Write(this, null, null, positionZ, null, null, null, null, null, null, null, null, null, null, null);
            }

            //Terminate.
            ServiceLocator.FunctionEndHook.Execute(this);
        }

        // Builds a new instance and copies the machine function values from the given code element
        // through the base class. Interpreting state in the fields starts at default values.
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {   
            G982_PP_ExternalSpiralPolygonMillingCycle aFunction = new G982_PP_ExternalSpiralPolygonMillingCycle();

            base.CopyMachineFunctionValues(aFunction, _FunctionCodeElement);

            return aFunction;
        }

        // Converts the integer to EnumAxisDirection and looks up that axis for the spindle
        // selected in this function's context. A null result means the axis is absent.
        private object FindAxis(int direction)
        {
            return ServiceLocator.SingletonHolder0945.FindAxis(AxisIndexProvider.GetContext(this), ServiceLocator.Sentinel5.SelectSpindle(AxisIndexProvider.GetContext(this)), (EnumAxisDirection)direction);
        }

        // Reads start positions and rejects unsupported axis setups. Each failing check reports a
        // warning and returns, which leaves later fields at their default values.
        private void InitialChecks()
        {
            // Creates the channel for the selected machine and spindle before any axis lookup.
            ServiceLocator.SingletonHolder0733.CreateChannel(ServiceLocator.SingletonHolder0163.SelectMachine(AxisIndexProvider.GetContext(this)), ServiceLocator.Sentinel5.SelectSpindle(AxisIndexProvider.GetContext(this)));

            // Both of the first two axis directions are required, and each missing one gives the
            // same warning.
            if (FindAxis(NumericConstants.GetInt(188084)) == null)
            {
                WarningReporter.Report(this, StringTable.GetMessage(13324), null);
                return;
            }

            if (FindAxis(NumericConstants.GetInt(188088)) == null)
            {
                WarningReporter.Report(this, StringTable.GetMessage(13324), null);
                return;
            }

            // Stores the current plane so that PrepareMachining and RestoreWorkingPlane can set it
            // again.
            m_initialPlane = ServiceLocator.StaticHolder026.Read(this);
            m_initialPositionC = ServiceLocator.InstanceHolder36.ReadPosition(this, StringTable.GetMessage(2876));
            m_initialContinueZ = ServiceLocator.InstanceHolder36.ReadPosition(this, StringTable.GetMessage(3165));

            // When this axis exists, the start X is read and scaled by a constant. A value below
            // the threshold is warned about, but processing continues.
            if (FindAxis(NumericConstants.GetInt(188092)) != null)
            {
                m_initialContinueX = ServiceLocator.InstanceHolder36.ReadPosition(this, StringTable.GetMessage(2879)) * NumericConstants.GetDouble(188096);
                if (m_initialContinueX < NumericConstants.GetDouble(188104))
                {
                    WarningReporter.Report(this, StringTable.GetMessage(37617), null);
                }
            }
            else if (ParameterPresence.IsParameterPresent(this, StringTable.GetMessage(2879)) || ParameterPresence.IsParameterPresent(this, StringTable.GetMessage(8329)))
            {
                WarningReporter.Report(this, StringTable.GetMessage(13324), null);
                return;
            }

            // When this axis exists, its start position must equal the constant, or the function
            // warns and stops the checks.
            if (FindAxis(NumericConstants.GetInt(188112)) != null)
            {
                m_initialPositionY = ServiceLocator.InstanceHolder36.ReadPosition(this, StringTable.GetMessage(2873));
                if (m_initialPositionY != NumericConstants.GetDouble(188116))
                {
                    WarningReporter.Report(this, StringTable.GetMessage(37732), null);
                    return;
                }
            }
            else if (this.ParameterValue<int>(StringTable.GetMessage(4855)) == NumericConstants.GetInt(188124))
            {
                WarningReporter.Report(this, StringTable.GetMessage(13324), null);
                return;
            }
        }

        // Loads each parameter through ParameterLoader or MacroBlockWriter with default, minimum
        // and maximum, then derives travels, radii, feed mode and direction. Several bounds come
        // from fields set earlier, so the load order is significant.
        private void GetInputParameters()
        {
            // These three nullables are reused across calls. Each call resets or reassigns the
            // ones it needs so that an earlier bound does not carry over.
            double? defaultValue = null;
            double? minimum = null;
            double? maximum = null;
            // The current tool compensation is read once and is only used for the two direction
            // checks at the end.
            EnumToolCompensation radiusComp = ServiceLocator.ColorPalette.GetCompensation(ServiceLocator.SingletonHolder0733.CreateChannel(ServiceLocator.SingletonHolder0163.SelectMachine(AxisIndexProvider.GetContext(this)), ServiceLocator.Sentinel5.SelectSpindle(AxisIndexProvider.GetContext(this))));

            // A Z descent exists only if Z is present and differs from the start Z, so
            // m_initialContinueZ must already be read.
            if (ParameterPresence.IsParameterPresent(this, StringTable.GetMessage(3165)) && this.ParameterValue<double>(StringTable.GetMessage(3165)) != m_initialContinueZ)
            {
                m_hasZMovement = NumericConstants.GetInt(188128) != 0;
            }
            else
            {
                m_hasZMovement = NumericConstants.GetInt(188132) != 0;
            }

            // Both increment parameters present and equal to their constants triggers a warning,
            // and loading continues.
            if (ParameterPresence.IsParameterPresent(this, StringTable.GetMessage(8329))
                && ParameterPresence.IsParameterPresent(this, StringTable.GetMessage(8335))
                && this.ParameterValue<double>(StringTable.GetMessage(8329)) == NumericConstants.GetDouble(188136)
                && this.ParameterValue<double>(StringTable.GetMessage(8335)) == NumericConstants.GetDouble(188144))
            {
                List<object> arguments = ObjectListFactory.CreateList();
                ListAdder.Add(arguments, StringTable.GetMessage(38738));
                WarningReporter.Report(this, StringTable.GetMessage(12915), arguments);
            }

            ParameterLoader.Apply(this, ref m_millingMode, StringTable.GetMessage(4855), NumericConstants.GetInt(188152) != 0, NumericConstants.GetInt(188156) != 0, NumericConstants.GetInt(188160), NumericConstants.GetInt(188164), NumericConstants.GetInt(188168));

            NullableAssigner.Assign(ref defaultValue, NumericConstants.GetDouble(188180));
            NullableAssigner.Assign(ref minimum, NumericConstants.GetDouble(188188));
            NullableAssigner.Assign(ref maximum, NumericConstants.GetDouble(188196));
            // The orientation is loaded with its own default, minimum and maximum.
            MacroBlockWriter.Invoke(this, ref m_orientation, StringTable.GetMessage(2876), NumericConstants.GetInt(188172) != 0, NumericConstants.GetInt(188176) != 0, NumericConstants.GetInt(188204) != 0, NumericConstants.GetInt(188208) != 0, defaultValue, minimum, maximum);

            ParameterLoader.Apply(this, ref m_emptyPassesNumber, StringTable.GetMessage(9089), NumericConstants.GetInt(188212) != 0, NumericConstants.GetInt(188216) != 0, NumericConstants.GetInt(188220), NumericConstants.GetDouble(188224), NumericConstants.GetDouble(188232));

            // The feed gets no default, and its maximum is passed directly as a constant.
            defaultValue = null;
            NullableAssigner.Assign(ref minimum, NumericConstants.GetDouble(188248));
            MacroBlockWriter.Invoke(this, ref m_millingFeed, StringTable.GetMessage(8338), NumericConstants.GetInt(188240) != 0, NumericConstants.GetInt(188244) != 0, NumericConstants.GetInt(188256) != 0, NumericConstants.GetInt(188260) != 0, defaultValue, minimum, NumericConstants.GetDouble(188264));

            ParameterLoader.Apply(this, ref m_numberOfSides, StringTable.GetMessage(9074), NumericConstants.GetInt(188272) != 0, NumericConstants.GetInt(188276) != 0, NumericConstants.GetInt(188280), NumericConstants.GetInt(188284), NumericConstants.GetDouble(188288));
            ParameterLoader.Apply(this, ref m_sensOfWork, StringTable.GetMessage(9098), NumericConstants.GetInt(188296) != 0, NumericConstants.GetInt(188300) != 0, NumericConstants.GetInt(188304), NumericConstants.GetInt(188308), NumericConstants.GetInt(188312));

            defaultValue = null;
            NullableAssigner.Assign(ref minimum, NumericConstants.GetDouble(188324));
            // The final X may not exceed the start X read in InitialChecks.
            NullableAssigner.Assign(ref maximum, m_initialContinueX);
            MacroBlockWriter.Invoke(this, ref m_finalDiameterX, StringTable.GetMessage(2879), NumericConstants.GetInt(188316) != 0, NumericConstants.GetInt(188320) != 0, NumericConstants.GetInt(188332) != 0, NumericConstants.GetInt(188336) != 0, defaultValue, minimum, maximum);

            // The final Y defaults to the final X just loaded, so X has to be loaded first.
            NullableAssigner.Assign(ref defaultValue, m_finalDiameterX);
            NullableAssigner.Assign(ref minimum, NumericConstants.GetDouble(188348));
            NullableAssigner.Assign(ref maximum, m_initialContinueX);
            MacroBlockWriter.Invoke(this, ref m_finalDiameterY, StringTable.GetMessage(2873), NumericConstants.GetInt(188340) != 0, NumericConstants.GetInt(188344) != 0, NumericConstants.GetInt(188356) != 0, NumericConstants.GetInt(188360) != 0, defaultValue, minimum, maximum);

            defaultValue = null;
            // Only the maximum is updated here. The Z minimum is passed as a constant, so the
            // earlier minimum variable is ignored by this call.
            NullableAssigner.Assign(ref maximum, m_initialContinueZ);
            MacroBlockWriter.Invoke(this, ref m_finalPositionZ, StringTable.GetMessage(3165), NumericConstants.GetInt(188364) != 0, NumericConstants.GetInt(188368) != 0, NumericConstants.GetInt(188372) != 0, NumericConstants.GetInt(188376) != 0, defaultValue, NumericConstants.GetDouble(188380), maximum);

            defaultValue = null;
            NullableAssigner.Assign(ref minimum, NumericConstants.GetDouble(188396));
            // The increment may not exceed the remaining X travel. This bound applies before the
            // scaling on the next line.
            NullableAssigner.Assign(ref maximum, m_initialContinueX - m_finalDiameterX);
            MacroBlockWriter.Invoke(this, ref m_incrementXByMark, StringTable.GetMessage(8329), NumericConstants.GetInt(188388) != 0, NumericConstants.GetInt(188392) != 0, NumericConstants.GetInt(188404) != 0, NumericConstants.GetInt(188408) != 0, defaultValue, minimum, maximum);
            m_incrementXByMark *= NumericConstants.GetDouble(188412);

            // The feed value selects the feed mode passed to PromiseHolder.Apply in the approach
            // moves.
            if (m_millingFeed < NumericConstants.GetDouble(188420))
            {
                m_feedMode = NumericConstants.GetInt(188428);
            }
            else
            {
                m_feedMode = NumericConstants.GetInt(188432);
            }

            // Derived travels. For example, a start X of 50 and a final X of 40 give 10, and a
            // start Z of 5 with a final Z of -15 gives 20.
            m_totalPositionX = m_initialContinueX - m_finalDiameterX;
            m_totalPositionZ = m_initialContinueZ - m_finalPositionZ;
            // Radii come from the final sizes divided by constants. They scale the contour points
            // in the walks.
            m_radiusX = m_finalDiameterX / NumericConstants.GetDouble(188436);
            m_radiusY = m_finalDiameterY / NumericConstants.GetDouble(188444);

            // When the X increment passes its test, the dive depth defaults to the Z travel spread
            // over the X turns, and that value is also its minimum. With a Z travel of 20 and
            // GetTurnsX returning 5, both are 4.
            if (m_incrementXByMark > NumericConstants.GetDouble(188452))
            {
                NullableAssigner.Assign(ref defaultValue, m_totalPositionZ / GetTurnsX());
                NullableAssigner.Assign(ref minimum, m_totalPositionZ / GetTurnsX());
                NullableAssigner.Assign(ref maximum, m_totalPositionZ);
                MacroBlockWriter.Invoke(this, ref m_spiralDiveDepth, StringTable.GetMessage(8335), NumericConstants.GetInt(188460) != 0, NumericConstants.GetInt(188464) != 0, NumericConstants.GetInt(188468) != 0, NumericConstants.GetInt(188472) != 0, defaultValue, minimum, maximum);
            }
            else
            {
                defaultValue = null;
                NullableAssigner.Assign(ref minimum, NumericConstants.GetDouble(188484));
                NullableAssigner.Assign(ref maximum, m_totalPositionZ);
                MacroBlockWriter.Invoke(this, ref m_spiralDiveDepth, StringTable.GetMessage(8335), NumericConstants.GetInt(188476) != 0, NumericConstants.GetInt(188480) != 0, NumericConstants.GetInt(188492) != 0, NumericConstants.GetInt(188496) != 0, defaultValue, minimum, maximum);
            }

            if (m_sensOfWork == NumericConstants.GetInt(188500))
            {
                m_workDirection = NumericConstants.GetInt(188504);
            }
            else
            {
                m_workDirection = NumericConstants.GetInt(188508);
            }

            // A positive X travel with an increment equal to the constant gets a warning that
            // includes the final X.
            if (m_totalPositionX > NumericConstants.GetDouble(188512) && m_incrementXByMark == NumericConstants.GetDouble(188520))
            {
                List<object> arguments = ObjectListFactory.CreateList();
                ListAdder.Add(arguments, RegisterNameBuilder.Format(StringTable.GetMessage(38749), DoubleToText.Box(ref m_finalDiameterX)));
                WarningReporter.Report(this, StringTable.GetMessage(12915), arguments);
            }

            // A dive depth that is given and positive has no effect without a Z descent, so a
            // warning reports it.
            if (ParameterPresence.IsParameterPresent(this, StringTable.GetMessage(8335)) && m_spiralDiveDepth > NumericConstants.GetDouble(188528) && !m_hasZMovement)
            {
                List<object> arguments = ObjectListFactory.CreateList();
                ListAdder.Add(arguments, ServiceLocator.SelfInstanceHolder012.Concat(StringTable.GetMessage(8335), DoubleToText.Box(ref m_spiralDiveDepth), StringTable.GetMessage(38758)));
                WarningReporter.Report(this, StringTable.GetMessage(13587), arguments);
            }

            // These two checks warn when the work direction conflicts with the current tool
            // compensation value.
            if (m_sensOfWork == NumericConstants.GetInt(188536) && (int)radiusComp == NumericConstants.GetInt(188540))
            {
                List<object> arguments = ObjectListFactory.CreateList();
                ListAdder.Add(arguments, StringTable.GetMessage(37850));
                WarningReporter.Report(this, StringTable.GetMessage(37855), arguments);
            }

            if (m_sensOfWork == NumericConstants.GetInt(188544) && (int)radiusComp == NumericConstants.GetInt(188548))
            {
                List<object> arguments = ObjectListFactory.CreateList();
                ListAdder.Add(arguments, StringTable.GetMessage(38001));
                WarningReporter.Report(this, StringTable.GetMessage(38006), arguments);
            }
        }

        // Returns the X travel divided by the scaled increment and stores it in m_passRatio. For
        // example, 10 / 4 = 2.5.
        private double GetRatioX()
        {
            m_passRatio = m_totalPositionX / m_incrementXByMark;
            return m_passRatio;
        }

        // Turns the X ratio into a whole turn count. If the fractional part differs from the
        // constant, the count is the floor plus a constant; otherwise it is the ratio cast to int.
        // For 2.5, the floor is 2 and the fraction is 0.5. A count meeting the modulus test is
        // then raised by a constant. GetRatioX is recomputed on each use.
        private int GetTurnsX()
        {
            if (GetRatioX() - ServiceLocator.FloorCalculator.Floor(GetRatioX()) != NumericConstants.GetDouble(188552))
            {
                m_passCount = (int)(ServiceLocator.FloorCalculator.Floor(GetRatioX()) + NumericConstants.GetDouble(188560));
            }
            else
            {
                m_passCount = (int)GetRatioX();
            }

            if (m_passCount % NumericConstants.GetInt(188568) == NumericConstants.GetInt(188572))
            {
                m_passCount += NumericConstants.GetInt(188576);
            }

            return m_passCount;
        }

        // Same as GetRatioX, using the Z travel and the dive depth, and it overwrites the same
        // m_passRatio.
        private double GetRatioZ()
        {
            m_passRatio = m_totalPositionZ / m_spiralDiveDepth;
            return m_passRatio;
        }

        // Z counterpart of GetTurnsX, applying the same fractional and modulus adjustments to
        // m_passCount.
        private int GetTurnsZ()
        {
            if (GetRatioZ() - ServiceLocator.FloorCalculator.Floor(GetRatioZ()) != NumericConstants.GetDouble(188580))
            {
                m_passCount = (int)(ServiceLocator.FloorCalculator.Floor(GetRatioZ()) + NumericConstants.GetDouble(188588));
            }
            else
            {
                m_passCount = (int)GetRatioZ();
            }

            if (m_passCount % NumericConstants.GetInt(188596) == NumericConstants.GetInt(188600))
            {
                m_passCount += NumericConstants.GetInt(188604);
            }

            return m_passCount;
        }

        // Sets the stored plane, applies the slider and the feed limit, writes the orientation,
        // and then runs the mode-specific setup. RestoreWorkingPlane undoes that setup.
        private void PrepareMachining()
        {
            ParameterSetter.Set(this, m_initialPlane);
            double? orientation = null;
            ServiceLocator.SliderHolder.Apply(this, m_initialPlane, null);
            FeedLimitApplier.Apply(this, NumericConstants.GetDouble(188608));
            NullableAssigner.Assign(ref orientation, m_orientation);
            MoveCommandWriter.Write(this, null, null, null, null, null, orientation, null, null, null, null, null, null, null, null);
            ServiceLocator.SingletonHolder007.Apply(this, NumericConstants.GetInt(188616) != 0, NumericConstants.GetInt(188620) != 0);
            if (m_millingMode == NumericConstants.GetInt(188624))
            {
                ServiceLocator.SelfHolder118.Execute(this);
            }
        }

        // The mode-specific teardown runs before the plane is set back to the value saved in
        // InitialChecks.
        private void RestoreWorkingPlane()
        {
            if (m_millingMode == NumericConstants.GetInt(188628))
            {
                ServiceLocator.Sentinel54.Execute(this);
            }
            ParameterSetter.Set(this, m_initialPlane);
        }

        // Brings the tool to the start X before the walk. In the matching mode it writes a
        // positioning move with orientation and then two feed moves to the same X. Otherwise it
        // moves X together with a constant second coordinate, then feeds to the start X with
        // another constant.
        private void InitialPosition()
        {
            double? orientation = null;
            double? feed = null;

            if (m_millingMode == NumericConstants.GetInt(188632))
            {
                PreStepHandler.Handle(this);
                PostStepHandler.Prepare(this);
                NullableAssigner.Assign(ref orientation, m_orientation);
                MoveCommandWriter.Write(this, m_initialContinueX, null, null, null, null, orientation, null, null, null, null, null, null, null, null);
                StepCompleter.Complete(this);

                // The feed mode is applied before the first feed move.
                ServiceLocator.PromiseHolder.Apply(this, m_feedMode);
                NullableAssigner.Assign(ref orientation, m_orientation);
                NullableAssigner.Assign(ref feed, m_millingFeed);
                LinearMoveWriter.Write(this, m_initialContinueX, null, null, null, null, orientation, null, null, null, null, null, feed, null, null, null);

                PreStepHandler.Handle(this);
                ServiceLocator.InstanceHolder1039.Reset(this);
                NullableAssigner.Assign(ref orientation, m_orientation);
                NullableAssigner.Assign(ref feed, m_millingFeed);
                LinearMoveWriter.Write(this, m_initialContinueX, null, null, null, null, orientation, null, null, null, null, null, feed, null, null, null);
                StepCompleter.Complete(this);
                return;
            }

            PreStepHandler.Handle(this);
            PostStepHandler.Prepare(this);
            MoveCommandWriter.Write(this, m_initialContinueX, NumericConstants.GetDouble(188636), null, null, null, null, null, null, null, null, null, null, null, null);
            StepCompleter.Complete(this);

            PreStepHandler.Handle(this);
            ServiceLocator.PromiseHolder.Apply(this, m_feedMode);
            ServiceLocator.InstanceHolder1039.Reset(this);
            NullableAssigner.Assign(ref feed, m_millingFeed);
            LinearMoveWriter.Write(this, m_initialContinueX, NumericConstants.GetDouble(188644), null, null, null, null, null, null, null, null, null, feed, null, null, null);
            StepCompleter.Complete(this);
        }

        // Leaves the contour after the walk. In the matching mode it feeds to the start X divided
        // by a constant and then to the start X itself. Otherwise a single feed move goes to the
        // start X with a constant second coordinate.
        private void MoveToContinuePosition()
        {
            double? orientation = null;
            double? feed = null;

            if (m_millingMode == NumericConstants.GetInt(188652))
            {
                PreStepHandler.Handle(this);
                ServiceLocator.SerializerHolder.Execute(this);
                NullableAssigner.Assign(ref orientation, m_orientation);
                NullableAssigner.Assign(ref feed, m_millingFeed);
                LinearMoveWriter.Write(this, m_initialContinueX / NumericConstants.GetDouble(188656), null, null, null, null, orientation, null, null, null, null, null, feed, null, null, null);
                StepCompleter.Complete(this);

                NullableAssigner.Assign(ref orientation, m_orientation);
                NullableAssigner.Assign(ref feed, m_millingFeed);
                LinearMoveWriter.Write(this, m_initialContinueX, null, null, null, null, orientation, null, null, null, null, null, feed, null, null, null);
                return;
            }

            PreStepHandler.Handle(this);
            ServiceLocator.SerializerHolder.Execute(this);
            NullableAssigner.Assign(ref feed, m_millingFeed);
            LinearMoveWriter.Write(this, m_initialContinueX, NumericConstants.GetDouble(188664), null, null, null, null, null, null, null, null, null, feed, null, null, null);
            StepCompleter.Complete(this);
        }

        // The angular step is a constant divided by the side count and multiplied by
        // m_workDirection. With 6 sides, it is that constant divided by 6, signed by the
        // direction.
        private void InitializePolygonStep()
        {
            m_angularStep = NumericConstants.GetDouble(188672) / m_numberOfSides * m_workDirection;
            m_pointIndex = NumericConstants.GetInt(188680);
            m_angleLimit = NumericConstants.GetDouble(188684);
            m_sector = NumericConstants.GetInt(188692);
        }

        // Writes the cutting walk. The turn count comes from the X ratio when the X increment
        // passes its test, and from the Z ratio otherwise. Each turn walks the contour through the
        // sector phases. The cut counter is never reset between turns, so the outward offset
        // shrinks steadily across the whole cycle.
        private void CuttingSequence()
        {
            int cut = NumericConstants.GetInt(188696);
            int turn = NumericConstants.GetInt(188700);
            int turnsNumber;
            if (m_incrementXByMark > NumericConstants.GetDouble(188704))
            {
                turnsNumber = GetTurnsX();
            }
            else
            {
                turnsNumber = GetTurnsZ();
            }

            // The loop runs while the turn is below the count minus a constant.
            while (turn < turnsNumber - NumericConstants.GetInt(188832))
            {
                // Each turn restarts the walker from the same index, limit and sector.
                m_pointIndex = NumericConstants.GetInt(188712);
                m_angleLimit = NumericConstants.GetDouble(188716);
                m_sector = NumericConstants.GetInt(188724);

                do
                {
                    // The current angle grows linearly with the point index.
                    m_currentAngle = m_angularStep * m_pointIndex;
                    // In the early sectors the X radius factor comes from a fixed argument. Later
                    // sectors evaluate it at the current angle.
                    if (m_sector <= NumericConstants.GetInt(188728))
                    {
                        m_scaledRadiusX = ServiceLocator.SingletonHolder23.Evaluate(NumericConstants.GetDouble(188732)) * m_radiusX;
                    }
                    else
                    {
                        m_scaledRadiusX = ServiceLocator.SingletonHolder23.Evaluate(m_currentAngle) * m_radiusX;
                    }
                    m_pointX = m_scaledRadiusX * NumericConstants.GetDouble(188740);
                    m_pointY = ServiceLocator.InstanceHolder102.Cosine(m_currentAngle) * m_radiusY;

                    // While the angle stays inside the limit, the point is offset, written and
                    // counted.
                    if (MathOps.Abs(m_currentAngle) < m_angleLimit)
                    {
                        restDiameterOpposedSide(cut);
                        WriteSpiralMove(NumericConstants.GetInt(188748));
                        cut += NumericConstants.GetInt(188752);
                    }
                    else if (m_sector == NumericConstants.GetInt(188756))
                    {
                        m_pointIndex = NumericConstants.GetInt(188760);
                        m_angleLimit = NumericConstants.GetDouble(188764);
                        m_sector = NumericConstants.GetInt(188772);
                    }
                    else
                    {
                        // Other sectors advance the phase, and higher sectors also widen the
                        // limit. The point computed before the phase change is still offset and
                        // written.
                        if (m_sector < NumericConstants.GetInt(188776))
                        {
                            m_sector = (int)MathRounder.Round(m_sector + NumericConstants.GetDouble(188780));
                        }
                        else
                        {
                            if (m_sector == NumericConstants.GetInt(188788))
                            {
                                m_sector = NumericConstants.GetInt(188792);
                            }
                            m_sector = (int)MathRounder.Round(m_sector + NumericConstants.GetDouble(188796));
                            m_angleLimit = NumericConstants.GetDouble(188804) + m_angleLimit;
                        }

                        restDiameterOpposedSide(cut);
                        WriteSpiralMove(NumericConstants.GetInt(188812));
                        cut += NumericConstants.GetInt(188816);
                    }

                    // The index advances on every step. The walk ends only when m_sector equals
                    // the terminal constant.
                    m_pointIndex += NumericConstants.GetInt(188820);
                } while (m_sector != NumericConstants.GetInt(188824));

                turn += NumericConstants.GetInt(188828);
            }
        }

        // Writes one cutting point as a feed move. When m_millingMode equals polarMode, m_pointY
        // goes into the sixth argument slot, the one used for orientation elsewhere; otherwise it
        // goes into the second slot. In both cases Z comes from spiralIncrementZ.
        private void WriteSpiralMove(int polarMode)
        {
            double? secondCoordinate = null;
            double? positionZ = null;
            double? feed = null;

            if (m_millingMode == polarMode)
            {
                NullableAssigner.Assign(ref secondCoordinate, m_pointY);
                NullableAssigner.Assign(ref positionZ, spiralIncrementZ());
                NullableAssigner.Assign(ref feed, m_millingFeed);
                LinearMoveWriter.Write(this, m_pointX, null, null, null, null, secondCoordinate, null, null, positionZ, null, null, feed, null, null, null);
            }
            else
            {
                NullableAssigner.Assign(ref positionZ, spiralIncrementZ());
                NullableAssigner.Assign(ref feed, m_millingFeed);
                LinearMoveWriter.Write(this, m_pointX, m_pointY, null, null, null, null, null, null, positionZ, null, null, feed, null, null, null);
            }
        }

        // Repeats the contour walk passesNumber times with idle moves. The points are not offset
        // by restDiameterOpposedSide and carry no Z, so they follow the contour at the final size.
        private void EmptyPassesSequence(int passesNumber)
        {
            for (int pass = NumericConstants.GetInt(188836); pass < passesNumber; pass += NumericConstants.GetInt(188948))
            {
                m_pointIndex = NumericConstants.GetInt(188840);
                m_angleLimit = NumericConstants.GetDouble(188844);
                m_sector = NumericConstants.GetInt(188852);

                do
                {
                    m_currentAngle = m_angularStep * m_pointIndex;
                    if (m_sector <= NumericConstants.GetInt(188856))
                    {
                        m_scaledRadiusX = ServiceLocator.SingletonHolder23.Evaluate(NumericConstants.GetDouble(188860)) * m_radiusX;
                    }
                    else
                    {
                        m_scaledRadiusX = ServiceLocator.SingletonHolder23.Evaluate(m_currentAngle) * m_radiusX;
                    }
                    m_pointX = m_scaledRadiusX * NumericConstants.GetDouble(188868);
                    m_pointY = ServiceLocator.InstanceHolder102.Cosine(m_currentAngle) * m_radiusY;

                    if (MathOps.Abs(m_currentAngle) < m_angleLimit)
                    {
                        WriteIdleMove(NumericConstants.GetInt(188876));
                    }
                    else if (m_sector == NumericConstants.GetInt(188880))
                    {
                        m_pointIndex = NumericConstants.GetInt(188884);
                        m_angleLimit = NumericConstants.GetDouble(188888);
                        m_sector = NumericConstants.GetInt(188896);
                    }
                    else
                    {
                        if (m_sector < NumericConstants.GetInt(188900))
                        {
                            m_sector = (int)MathRounder.Round(m_sector + NumericConstants.GetDouble(188904));
                        }
                        else
                        {
                            if (m_sector == NumericConstants.GetInt(188912))
                            {
                                m_sector = NumericConstants.GetInt(188916);
                            }
                            m_sector = (int)MathRounder.Round(m_sector + NumericConstants.GetDouble(188920));
                            m_angleLimit = NumericConstants.GetDouble(188928) + m_angleLimit;
                        }

                        WriteIdleMove(NumericConstants.GetInt(188936));
                    }

                    m_pointIndex += NumericConstants.GetInt(188940);
                } while (m_sector != NumericConstants.GetInt(188944));
            }
        }

        // Idle counterpart of WriteSpiralMove. It uses the same slot choice for m_pointY but
        // writes no Z.
        private void WriteIdleMove(int polarMode)
        {
            double? secondCoordinate = null;
            double? feed = null;

            if (m_millingMode == polarMode)
            {
                NullableAssigner.Assign(ref secondCoordinate, m_pointY);
                NullableAssigner.Assign(ref feed, m_millingFeed);
                LinearMoveWriter.Write(this, m_pointX, null, null, null, null, secondCoordinate, null, null, null, null, null, feed, null, null, null);
            }
            else
            {
                NullableAssigner.Assign(ref feed, m_millingFeed);
                LinearMoveWriter.Write(this, m_pointX, m_pointY, null, null, null, null, null, null, null, null, null, feed, null, null, null);
            }
        }

        // Total cut count over all X turns: turns times sides. It calls GetTurnsX, which
        // overwrites m_passRatio and m_passCount.
        private int maxCutsByStroke()
        {
            return GetTurnsX() * m_numberOfSides;
        }

        // Remaining outward offset for the given cut number. It shrinks linearly as _addition
        // approaches maxCutsByStroke. For an X travel of 10, 20 total cuts and _addition 5, the
        // result is 10 divided by the constant, divided by 20, times 15. Values below the
        // threshold are replaced by a constant, and a zero X travel also forces a constant.
        private double restDistance(int _addition)
        {
            double valueReturn = m_totalPositionX / NumericConstants.GetDouble(188952) / maxCutsByStroke() * (maxCutsByStroke() - _addition);
            if (valueReturn < NumericConstants.GetDouble(188960))
            {
                valueReturn = NumericConstants.GetDouble(188968);
            }

            if (m_totalPositionX == NumericConstants.GetDouble(188976))
            {
                valueReturn = NumericConstants.GetDouble(188984);
            }

            return valueReturn;
        }

        // Pushes the point away from the centre by restDistance. X is scaled by a constant, each
        // axis is moved in the direction of its sign, and coordinates equal to the thresholds are
        // left unchanged.
        private void restDiameterOpposedSide(int _addition)
        {
            if (m_pointX > NumericConstants.GetDouble(188992))
            {
                m_pointX += restDistance(_addition) * NumericConstants.GetDouble(189000);
            }
            else if (m_pointX < NumericConstants.GetDouble(189008))
            {
                m_pointX -= restDistance(_addition) * NumericConstants.GetDouble(189016);
            }

            // After a positive Y adjustment the method returns, so the negative Y test is skipped.
            if (m_pointY > NumericConstants.GetDouble(189024))
            {
                m_pointY += restDistance(_addition);
                return;
            }

            if (m_pointY < NumericConstants.GetDouble(189032))
            {
                m_pointY -= restDistance(_addition);
            }
        }

        // Returns the Z value for the next cutting move, starting from a constant. It reads the
        // current Z axis register position. When a Z descent exists, the step is the absolute dive
        // depth per side scaled by a constant. If adding that step would pass the final Z, the
        // step becomes the remaining distance scaled by a constant.
        private double spiralIncrementZ()
        {
            double increment = NumericConstants.GetDouble(189040);
            // The axis name is resolved from the Z parameter key and the current axis index, and
            // then the position is read from its register.
            string axisIN1 = ServiceLocator.SingletonHolder093.ResolveAxisName(this, StringTable.GetMessage(3165), ServiceLocator.TokenHolder92.GetAxisIndex(this));
            AxisRegister axisReg1 = AxisRegisterLookup.FindAxisRegister(this, axisIN1);
            double position1 = AxisPositionReader.ReadAxisPosition(this, axisReg1);

            if (m_hasZMovement)
            {
                increment = MathOps.Abs(m_spiralDiveDepth / m_numberOfSides) * NumericConstants.GetDouble(189048);
                if (position1 + increment < m_finalPositionZ)
                {
                    increment = MathOps.Abs(position1 - m_finalPositionZ) * NumericConstants.GetDouble(189056);
                }
            }

            return increment;
        }
    }
}
