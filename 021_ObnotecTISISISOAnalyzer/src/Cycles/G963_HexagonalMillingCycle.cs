/*
 * Interprets the G963 polygon milling macro and turns its parameters into a sequence of motion
 * commands through the InterpreterRuntime writers. CheckMacroParameters loads and validates the
 * letters and derives whichever polygon diameter was not given from the other and the side count.
 * CalculateDepthSteps and CalculatePassesCount then size the depth passes and the per-side Z step.
 * The setup, approach, milling-loop, retract and restore steps run in that order and emit their
 * moves. The instance fields carry all state between these steps. CalculateDepthForCurrentCut and
 * IncrementCurrentAngle advance the running Z and angle on every call, so the methods only give
 * the right path when called in the order InterpreteFunction uses.
 */
using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    // The MacroParameters attributes bind the letters B, C, D, E, F, H, I, J, R and Z to the
    // fields named in ParameterName, with their types and default texts. Z is the only letter
    // marked IsOptional = false, and F declares neither IsOptional nor a DefaultText.
    [MacroParameters(LineOrder = 9, KeyName = "R", ParameterName = "ExternalRadius", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G963_R_PTO.png", Description = "ISOAnalyzerHexagonalMillingFunctionExternalRadiusDescription", DefaultText = "0", UnitType = EnumUnitType.Length, IsOptional = true, ParameterType = typeof(double), Name = "ISOAnalyzerHexagonalMillingFunctionExternalRadiusName")]
    [MacroParameters(LineOrder = 10, KeyName = "Z", ParameterName = "Depth", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G963_Z_PTO.png", Description = "ISOAnalyzerHexagonalMillingFunctionDepthDescription", UnitType = EnumUnitType.Length, IsOptional = false, ParameterType = typeof(double), Name = "ISOAnalyzerHexagonalMillingFunctionDepthName")]
    [MacroParameters(LineOrder = 2, KeyName = "C", ParameterName = "Orientation", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G963_C_PTO.png", Description = "ISOAnalyzerHexagonalMillingFunctionOrientationDescription", DefaultText = "0", UnitType = EnumUnitType.Angle, IsOptional = true, ParameterType = typeof(double), Name = "ISOAnalyzerHexagonalMillingFunctionOrientationName")]
    [MacroParameters(LineOrder = 4, KeyName = "E", ParameterName = "IdleCuttingNumber", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G963_E_PTO.png", Description = "ISOAnalyzerHexagonalMillingFunctionIdleCutNumberDescription", DefaultText = "1", IsOptional = true, ParameterType = typeof(int), Name = "ISOAnalyzerHexagonalMillingFunctionIdleCutNumberName")]
    [MacroParameters(LineOrder = 5, KeyName = "F", ParameterName = "MillingFeed", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G963_F_ALL.png", Description = "ISOAnalyzerMillingFeedDescription", ParameterType = typeof(double), Name = "ISOAnalyzerMillingFeedName")]
    [MacroParameters(LineOrder = 6, KeyName = "H", ParameterName = "SidesNumber", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G963_H_PTO.png", Description = "ISOAnalyzerHexagonalMillingFunctionSidesNumberDescription", DefaultText = "6", IsOptional = true, ParameterType = typeof(int), Name = "ISOAnalyzerHexagonalMillingFunctionSidesNumberName")]
    [MacroParameters(LineOrder = 1, KeyName = "B", ParameterName = "MachiningMode", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G963_B_PTO.png", Description = "ISOAnalyzerHexagonalMillingFunctionMachiningModeDescription", IsOptional = true, ParameterType = typeof(int), Name = "ISOAnalyzerHexagonalMillingFunctionMachiningModeName")]
    [Function(HelpIdent = "G963", Name = "ISOAnalyzerHexagonalMillingCycleFunctionName")]
    [MacroParameters(LineOrder = 3, KeyName = "D", ParameterName = "SpiralDiveDepth", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G963_D_PTO.png", Description = "ISOAnalyzerHexagonalMillingFunctionSpiralDiveDepthDescription", DefaultText = "0.5", UnitType = EnumUnitType.Length, IsOptional = true, ParameterType = typeof(double), Name = "ISOAnalyzerHexagonalMillingFunctionSpiralDiveDepthName")]
    [MacroParameters(LineOrder = 7, KeyName = "I", ParameterName = "CircumscribedDiameter", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G963_I_PTO.png", Description = "ISOAnalyzerHexagonalMillingFunctionCircumscribedDiameterDescription", UnitType = EnumUnitType.Length, IsOptional = true, ParameterType = typeof(double), Name = "ISOAnalyzerHexagonalMillingFunctionCircumscribedDiameterName")]
    [MacroParameters(LineOrder = 8, KeyName = "J", ParameterName = "InscribedDiameter", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G963_J_PTO.png", Description = "ISOAnalyzerHexagonalMillingFunctionInscribedDiameterDescription", UnitType = EnumUnitType.Length, IsOptional = true, ParameterType = typeof(double), Name = "ISOAnalyzerHexagonalMillingFunctionInscribedDiameterName")]
    public class G963_HexagonalMillingCycle : MacroFunctionBase
    {
        // Compared against NumericConstants values throughout to choose between two move layouts:
        // in one the second coordinate goes into the sixth argument of the move writers, in the
        // other into the second.
        private int m_MachiningMode;
        private double m_Orientation;
        private double m_SpiralDiveDepth;
        // Adds extra corner and side iterations beyond m_TotalSteps when PerformMillingPasses
        // computes its last step.
        private int m_IdleCuttingNumber;
        private double m_MillingFeed;
        private int m_SidesNumber;
        private double m_CircumscribedDiameter;
        private double m_InscribedDiameter;
        private double m_Depth;
        // Set, together with m_InscribedDiameterToUse and m_RadiusOffset, only by
        // InitializeDiametersToUse when both diameters pass its thresholds; otherwise these keep
        // the default 0 of a new instance.
        private double m_CircumscribedDiameterToUse;
        private double m_InscribedDiameterToUse;
        private double m_ExternalRadius;
        private double m_RadiusOffset;
        // Sum of m_Depth and the current value read under the depth key, computed by
        // CalculatePassesCount and reused for the depth excess and start offset.
        private double m_FinalDepth;
        private double m_PassesRatio;
        private int m_PassesCount;
        // Z decrement applied on each call of CalculateDepthForCurrentCut, so each corner arc and
        // each side line lowers the cut by this amount.
        private double m_DepthPerSide;
        private int m_TotalSteps;
        // Extra drop applied only on the first depth calculation, so the first move absorbs the
        // gap between the planned steps and the final depth.
        private double m_StartDepthOffset;
        private double m_StartZPosition;
        // Running Z of the last emitted cut; written by CalculateDepthSteps and by every
        // CalculateDepthForCurrentCut call.
        private double m_CurrentZPosition;
        private int m_FeedMode;
        private double m_InitialZPosition;
        private double m_InitialFeed;
        // Angle used to rotate the corner points; each IncrementCurrentAngle call advances it by
        // one side.
        private double m_CurrentAngle;
        // Value evaluated once at the start and handed to ParameterSetter.Set both before and
        // after the milling, and to SliderHolder during setup.
        private int m_SavedState;

        /// <summary>
        /// Initializes members of the <see cref="G963_HexagonalMillingCycle"/> class
        /// </summary>
        public G963_HexagonalMillingCycle()
        {
        }

        /// <summary>
        /// Create new instance of the function
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            // Each code element gets its own new instance, so every field starts at its C# default
            // of 0 before the binder and InterpreteFunction fill it.
            var t_Function = new G963_HexagonalMillingCycle();
            InterpreterRuntime.FunctionBinder.Initialize(t_Function, _FunctionCodeElement);
            return t_Function;
        }

        /// <summary>
        /// Interprete function (should override in the child functions)
        /// </summary>
        protected override void InterpreteFunction()
        {
            // Evaluated before FunctionStarter and parameter loading; the same value is later
            // handed to ParameterSetter.Set in both branches of SetUpMachining.
            m_SavedState = (int)InterpreterRuntime.NumberParser.Evaluate(InterpreterRuntime.AxisIndexProvider.GetContext(this), InterpreterRuntime.NumericConstants.GetInt(260800), InterpreterRuntime.NumericConstants.GetDouble(260804), InterpreterRuntime.NumericConstants.GetInt(260812) != 0, InterpreterRuntime.NumericConstants.GetInt(260816) != 0);

            InterpreterRuntime.FunctionStarter.Run(this);

            // Must run before any geometry step, since the diameter, depth, feed and radius fields
            // it fills are read by every later method.
            CheckMacroParameters();

            // The start branch of SetUpMachining overwrites this with a NumericConstants value, so
            // the orientation only stays the starting angle if that branch does not run.
            m_CurrentAngle = m_Orientation;

            // Looks up an entry for the spindle chosen by Sentinel5 and an axis direction from
            // NumericConstants. When none is found, a warning is reported and the method returns
            // before any geometry is computed or any move is written.
            if (Singletons.SingletonHolder0945.Find(InterpreterRuntime.AxisIndexProvider.GetContext(this), Singletons.Sentinel5.SelectSpindle(InterpreterRuntime.AxisIndexProvider.GetContext(this)), (EnumAxisDirection)InterpreterRuntime.NumericConstants.GetInt(260820)) == null)
            {
                InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.GetMessage(13324), null);
                return;
            }

            // Reads both diameters, so it depends on CheckMacroParameters having derived the
            // missing one.
            InitializeDiametersToUse();
            // Sets m_StartZPosition, m_DepthPerSide, m_TotalSteps and m_StartDepthOffset, which
            // PerformMillingPasses and CalculateDepthForCurrentCut read. It also writes the
            // depth-excess move.
            CalculateDepthSteps();
            // The flag from NumericConstants selects which branch of SetUpMachining runs; the same
            // pattern selects the approach or retract branch of PerformApproachMoves.
            SetUpMachining(InterpreterRuntime.NumericConstants.GetInt(260824) != 0);
            PerformApproachMoves(InterpreterRuntime.NumericConstants.GetInt(260828) != 0);

            // Emits the start move and then the loop of corner arcs and side lines, using the
            // corner points, angle and running Z prepared by the steps above.
            PerformMillingPasses();

            PerformApproachMoves(InterpreterRuntime.NumericConstants.GetInt(260832) != 0);
            SetUpMachining(InterpreterRuntime.NumericConstants.GetInt(260836) != 0);

            //Return to the initial Z position
            double? t_InitialZPosition = m_InitialZPosition;
            // The value sits in the third argument, which the other writers also use for Z; it was
            // read at the start of CalculateDepthSteps, before the depth-excess move changed the
            // position.
            InterpreterRuntime.MoveCommandWriter.Write(this, null, null, t_InitialZPosition, null, null, null, null, null, null, null, null, null, null, null);
            InterpreterRuntime.FunctionFinisher.Run(this);
        }

        /// <summary>
        /// Reads and checks the macro parameters
        /// </summary>
        void CheckMacroParameters()
        {
            // Integer parameters such as this one go through ParameterLoader.Apply, while the
            // double parameters below go through MacroBlockWriter.Invoke. Each call passes the
            // parameter name from StringTable plus flags and limits from NumericConstants.
            InterpreterRuntime.ParameterLoader.Apply(this, ref m_MachiningMode, InterpreterRuntime.StringTable.GetMessage(4855), InterpreterRuntime.NumericConstants.GetInt(260840) != 0, InterpreterRuntime.NumericConstants.GetInt(260844) != 0, InterpreterRuntime.NumericConstants.GetInt(260848), InterpreterRuntime.NumericConstants.GetInt(260852), InterpreterRuntime.NumericConstants.GetInt(260856));

            // The fifth limit argument carries a value here and for the spiral dive depth and
            // external radius; for depth, feed and both diameters it is null.
            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref m_Orientation, InterpreterRuntime.StringTable.GetMessage(2876),
                InterpreterRuntime.NumericConstants.GetInt(260860) != 0,
                InterpreterRuntime.NumericConstants.GetInt(260864) != 0,
                InterpreterRuntime.NumericConstants.GetInt(260888) != 0,
                InterpreterRuntime.NumericConstants.GetInt(260892) != 0,
                InterpreterRuntime.NumericConstants.GetDouble(260868),
                InterpreterRuntime.NumericConstants.GetDouble(260876),
                InterpreterRuntime.NumericConstants.GetInt(260884));

            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref m_SpiralDiveDepth, InterpreterRuntime.StringTable.GetMessage(9000),
                InterpreterRuntime.NumericConstants.GetInt(260896) != 0,
                InterpreterRuntime.NumericConstants.GetInt(260900) != 0,
                InterpreterRuntime.NumericConstants.GetInt(260912) != 0,
                InterpreterRuntime.NumericConstants.GetInt(260916) != 0,
                InterpreterRuntime.NumericConstants.GetDouble(260904),
                InterpreterRuntime.NumericConstants.GetDouble(260920),
                InterpreterRuntime.NumericConstants.GetDouble(260928));

            // The resulting count is multiplied into t_LastStep in PerformMillingPasses, so each
            // unit adds m_SidesNumber times a table factor to the loop length.
            InterpreterRuntime.ParameterLoader.Apply(this, ref m_IdleCuttingNumber, InterpreterRuntime.StringTable.GetMessage(9089), InterpreterRuntime.NumericConstants.GetInt(260936) != 0, InterpreterRuntime.NumericConstants.GetInt(260940) != 0, InterpreterRuntime.NumericConstants.GetInt(260944), InterpreterRuntime.NumericConstants.GetDouble(260948), InterpreterRuntime.NumericConstants.GetDouble(260956));
            // m_SidesNumber divides several angle and depth terms below. Because the dividends are
            // doubles, a zero value yields infinities or NaN rather than an exception.
            InterpreterRuntime.ParameterLoader.Apply(this, ref m_SidesNumber, InterpreterRuntime.StringTable.GetMessage(9074), InterpreterRuntime.NumericConstants.GetInt(260964) != 0, InterpreterRuntime.NumericConstants.GetInt(260968) != 0, InterpreterRuntime.NumericConstants.GetInt(260972), InterpreterRuntime.NumericConstants.GetInt(260976), InterpreterRuntime.NumericConstants.GetDouble(260980));

            // m_Depth also drives the clamp in CalculateDepthForCurrentCut and the sum that forms
            // m_FinalDepth.
            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref m_Depth, InterpreterRuntime.StringTable.GetMessage(3165),
                InterpreterRuntime.NumericConstants.GetInt(260988) != 0,
                InterpreterRuntime.NumericConstants.GetInt(260992) != 0,
                InterpreterRuntime.NumericConstants.GetInt(260996) != 0,
                InterpreterRuntime.NumericConstants.GetInt(261000) != 0,
                null,
                InterpreterRuntime.NumericConstants.GetDouble(261004),
                InterpreterRuntime.NumericConstants.GetDouble(261012));

            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref m_MillingFeed, InterpreterRuntime.StringTable.GetMessage(8338),
                InterpreterRuntime.NumericConstants.GetInt(261020) != 0,
                InterpreterRuntime.NumericConstants.GetInt(261024) != 0,
                InterpreterRuntime.NumericConstants.GetInt(261036) != 0,
                InterpreterRuntime.NumericConstants.GetInt(261040) != 0,
                null,
                InterpreterRuntime.NumericConstants.GetDouble(261028),
                InterpreterRuntime.NumericConstants.GetDouble(261044));

            // Kept so the corner arcs use this feed while the linear moves pass m_MillingFeed.
            m_InitialFeed = m_MillingFeed;
            // The feed mode is one of two NumericConstants values, chosen by comparing the
            // programmed feed with a threshold. PromiseHolder.Apply receives it before the
            // approach and the milling moves.
            if (m_MillingFeed < InterpreterRuntime.NumericConstants.GetDouble(261052))
            {
                m_FeedMode = InterpreterRuntime.NumericConstants.GetInt(261060);
            }
            else
            {
                m_FeedMode = InterpreterRuntime.NumericConstants.GetInt(261064);
            }

            //One of both diameters is required
            if (!InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.GetMessage(9077)))
            {
                if (!InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.GetMessage(9080)))
                {
                    var t_Arguments = new List<object> { InterpreterRuntime.StringTable.GetMessage(36319) };
                    InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.GetMessage(13587), t_Arguments);
                }
            }
            //Both diameters can't be used together
            if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.GetMessage(9077)))
            {
                if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.GetMessage(9080)))
                {
                    var t_Arguments = new List<object> { InterpreterRuntime.StringTable.GetMessage(36319) };
                    InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.GetMessage(12915), t_Arguments);
                }
            }

            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref m_CircumscribedDiameter, InterpreterRuntime.StringTable.GetMessage(9077),
                InterpreterRuntime.NumericConstants.GetInt(261068) != 0,
                InterpreterRuntime.NumericConstants.GetInt(261072) != 0,
                InterpreterRuntime.NumericConstants.GetInt(261076) != 0,
                InterpreterRuntime.NumericConstants.GetInt(261080) != 0,
                null,
                InterpreterRuntime.NumericConstants.GetDouble(261084),
                InterpreterRuntime.NumericConstants.GetDouble(261092));

            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref m_InscribedDiameter, InterpreterRuntime.StringTable.GetMessage(9080),
                InterpreterRuntime.NumericConstants.GetInt(261100) != 0,
                InterpreterRuntime.NumericConstants.GetInt(261104) != 0,
                InterpreterRuntime.NumericConstants.GetInt(261108) != 0,
                InterpreterRuntime.NumericConstants.GetInt(261112) != 0,
                null,
                InterpreterRuntime.NumericConstants.GetDouble(261116),
                InterpreterRuntime.NumericConstants.GetDouble(261124));

            //Calculate the missing diameter from the given one
            if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.GetMessage(9077)))
            {
                // The inscribed radius is SingletonHolder23.Calculate of an angle built from a
                // table value divided by m_SidesNumber and by a second table value. That result is
                // multiplied by the circumscribed diameter over a table divisor, and the next line
                // scales the radius back to a diameter.
                double t_InscribedRadius = Singletons.SingletonHolder23.Calculate(Singletons.InstanceHolder1213.ConvertToUnit(this, (double)InterpreterRuntime.NumericConstants.GetInt(261132) / m_SidesNumber / InterpreterRuntime.NumericConstants.GetInt(261136))) * (m_CircumscribedDiameter / InterpreterRuntime.NumericConstants.GetDouble(261140));
                m_InscribedDiameter = t_InscribedRadius * InterpreterRuntime.NumericConstants.GetDouble(261148);
            }
            else if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.GetMessage(9080)))
            {
                double t_HalfSideAngle = Singletons.InstanceHolder1213.ConvertToUnit(this, (double)InterpreterRuntime.NumericConstants.GetInt(261156) / m_SidesNumber / InterpreterRuntime.NumericConstants.GetInt(261160));
                // Inverse of the branch above: the inscribed diameter over a table divisor,
                // divided by SingletonHolder23.Calculate of the same kind of half-side angle,
                // gives the circumscribed radius.
                double t_CircumscribedRadius = m_InscribedDiameter / InterpreterRuntime.NumericConstants.GetDouble(261164) / Singletons.SingletonHolder23.Calculate(t_HalfSideAngle);
                m_CircumscribedDiameter = t_CircumscribedRadius * InterpreterRuntime.NumericConstants.GetDouble(261172);
            }

            // Built from InstanceHolder0603.Invert of the side angle times the inscribed diameter.
            // It only feeds the upper limit passed for the external radius, so it must be computed
            // after the diameters are settled.
            double t_RadiusLimit = Singletons.InstanceHolder0603.Invert(Singletons.InstanceHolder1213.ConvertToUnit(this, (double)InterpreterRuntime.NumericConstants.GetInt(261180) / m_SidesNumber / InterpreterRuntime.NumericConstants.GetInt(261184))) * m_InscribedDiameter * InterpreterRuntime.NumericConstants.GetDouble(261188);

            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref m_ExternalRadius, InterpreterRuntime.StringTable.GetMessage(9101),
                InterpreterRuntime.NumericConstants.GetInt(261196) != 0,
                InterpreterRuntime.NumericConstants.GetInt(261200) != 0,
                InterpreterRuntime.NumericConstants.GetInt(261236) != 0,
                InterpreterRuntime.NumericConstants.GetInt(261240) != 0,
                InterpreterRuntime.NumericConstants.GetDouble(261204),
                InterpreterRuntime.NumericConstants.GetDouble(261212),
                t_RadiusLimit / InterpreterRuntime.NumericConstants.GetDouble(261220) + InterpreterRuntime.NumericConstants.GetDouble(261228));

            // A radius below the threshold is replaced with a table value, so later divisions by
            // m_ExternalRadius + m_RadiusOffset use that replacement.
            if (m_ExternalRadius < InterpreterRuntime.NumericConstants.GetDouble(261244))
            {
                m_ExternalRadius = InterpreterRuntime.NumericConstants.GetDouble(261252);
            }
        }

        /// <summary>
        /// Initializes the diameters used for the machining
        /// </summary>
        void InitializeDiametersToUse()
        {
            // Both diameters must exceed their thresholds; if either fails, the ToUse fields and
            // m_RadiusOffset stay at 0 and the approach and corner points are computed from zero
            // diameters.
            if (m_CircumscribedDiameter > InterpreterRuntime.NumericConstants.GetDouble(261260))
            {
                if (m_InscribedDiameter > InterpreterRuntime.NumericConstants.GetDouble(261268))
                {
                    m_CircumscribedDiameterToUse = m_CircumscribedDiameter;
                    m_InscribedDiameterToUse = m_InscribedDiameter;
                    m_RadiusOffset = InterpreterRuntime.NumericConstants.GetDouble(261276);
                }
            }
        }

        /// <summary>
        /// Calculates the depth steps and moves to the start depth
        /// </summary>
        void CalculateDepthSteps()
        {
            // Read before the depth-excess move below, so it records the Z that the final return
            // move in InterpreteFunction restores.
            m_InitialZPosition = Singletons.InstanceHolder36.GetValue(this, InterpreterRuntime.StringTable.GetMessage(3165));
            CalculatePassesCount();

            // Since m_PassesRatio is m_FinalDepth over m_SpiralDiveDepth, this equals the pass
            // count times the dive depth minus the final depth. For example, a final depth of 10,
            // a dive of 3 and a count of 4 give 4*3 - 10 = 2.
            double t_DepthExcess = m_PassesCount * m_FinalDepth / m_PassesRatio - m_FinalDepth;
            // The dive depth is spread over every side and a table factor, then passed through
            // InstanceHolder82.Adjust with a table argument.
            m_DepthPerSide = m_SpiralDiveDepth / m_SidesNumber / InterpreterRuntime.NumericConstants.GetDouble(261284);
            m_DepthPerSide = Singletons.InstanceHolder82.Adjust(m_DepthPerSide, InterpreterRuntime.NumericConstants.GetInt(261292));
            m_TotalSteps = m_PassesCount * m_SidesNumber * InterpreterRuntime.NumericConstants.GetInt(261296);
            // For example, a final depth 10, excess 2, 48 total steps and 0.25 per side give 10 +
            // 2 - 12 = 0 as the offset added on the first cut.
            m_StartDepthOffset = m_FinalDepth + t_DepthExcess - m_TotalSteps * m_DepthPerSide;

            double? t_DepthExcessPosition = t_DepthExcess;
            // The excess goes into the ninth argument of MoveCommandWriter.Write, not the third
            // slot used for Z elsewhere.
            InterpreterRuntime.MoveCommandWriter.Write(this, null, null, null, null, null, null, null, null, t_DepthExcessPosition, null, null, null, null, null);

            // Re-read after the move, so the start position reflects the state the excess move
            // left. CalculateDepthForCurrentCut recognises the first cut by comparing against this
            // value.
            m_CurrentZPosition = Singletons.InstanceHolder36.GetValue(this, InterpreterRuntime.StringTable.GetMessage(3165));
            m_StartZPosition = m_CurrentZPosition;
        }

        /// <summary>
        /// Calculates the number of depth passes
        /// </summary>
        void CalculatePassesCount()
        {
            // Adds the programmed depth to the current value read under the same key as the depth
            // parameter.
            m_FinalDepth = m_Depth + Singletons.InstanceHolder36.GetValue(this, InterpreterRuntime.StringTable.GetMessage(3165));
            // A zero dive depth makes this ratio infinite or NaN because the division is on
            // doubles.
            m_PassesRatio = m_FinalDepth / m_SpiralDiveDepth;
            // A ratio with a fractional part is floored and raised by a table value; an exact
            // ratio is used as is. For example, 3.4 takes the first branch and 3.0 the second.
            if (m_PassesRatio - Singletons.FloorCalculator.Calculate(m_PassesRatio) != InterpreterRuntime.NumericConstants.GetDouble(261300))
            {
                m_PassesCount = (int)(Singletons.FloorCalculator.Calculate(m_PassesRatio) + InterpreterRuntime.NumericConstants.GetDouble(261308));
            }
            else
            {
                m_PassesCount = (int)m_PassesRatio;
            }
            // A count whose remainder modulo a table value equals another table value is increased
            // by a third table value. This keeps the pass count in a fixed residue class before it
            // multiplies into m_TotalSteps.
            if (m_PassesCount % InterpreterRuntime.NumericConstants.GetInt(261316) == InterpreterRuntime.NumericConstants.GetInt(261320))
            {
                m_PassesCount += InterpreterRuntime.NumericConstants.GetInt(261324);
            }
        }

        /// <summary>
        /// Sets up the machining at the start or restores the state at the end.
        /// </summary>
        /// <param name="t_IsStart"><c>true</c> at the start of the cycle, <c>false</c> at its end</param>
        void SetUpMachining(bool t_IsStart)
        {
            // The start branch sets up state, orients and resets the angle; the other branch
            // undoes mode-specific setup and applies m_SavedState again. Both branches apply
            // m_SavedState through ParameterSetter.Set.
            if (t_IsStart)
            {
                InterpreterRuntime.ParameterSetter.Set(this, m_SavedState);
                Singletons.SliderHolder.Apply(this, m_SavedState, null);
                InterpreterRuntime.FeedLimitApplier.Apply(this, InterpreterRuntime.NumericConstants.GetDouble(261328));

                //Orientate the spindle
                double? t_Orientation = m_Orientation;
                // The orientation is written in the sixth argument, the same slot the
                // mode-dependent moves use for the second coordinate.
                InterpreterRuntime.MoveCommandWriter.Write(this, null, null, null, null, null, t_Orientation, null, null, null, null, null, null, null, null);

                Singletons.SingletonHolder007.Apply(this, InterpreterRuntime.NumericConstants.GetInt(261336) != 0, InterpreterRuntime.NumericConstants.GetInt(261340) != 0);
                // The extra SelfHolder118 step runs only for one machining mode; the end branch
                // has a matching mode-only Sentinel54 call.
                if (m_MachiningMode == InterpreterRuntime.NumericConstants.GetInt(261344))
                {
                    Singletons.SelfHolder118.Run(this);
                }
                // Resets the angle that IncrementCurrentAngle advances, so the first corner
                // rotation starts from this table value rather than from m_Orientation.
                m_CurrentAngle = InterpreterRuntime.NumericConstants.GetDouble(261348);
                return;
            }
            if (m_MachiningMode == InterpreterRuntime.NumericConstants.GetInt(261356))
            {
                Singletons.Sentinel54.Run(this);
            }
            InterpreterRuntime.ParameterSetter.Set(this, m_SavedState);
        }

        /// <summary>
        /// Writes the approach or the retract moves.
        /// </summary>
        /// <param name="t_IsApproach"><c>true</c> for the approach moves, <c>false</c> for the retract moves</param>
        void PerformApproachMoves(bool t_IsApproach)
        {
            // Every branch wraps its moves between PreStepHandler.Run and StepCompleter.Complete
            // and passes m_MillingFeed to the linear moves. The approach variants also apply
            // m_FeedMode through PromiseHolder before feeding in.
            if (t_IsApproach)
            {
                // In this mode the approach positions with MoveCommandWriter, then makes two
                // linear moves in the first coordinate. The first goes to the inscribed diameter
                // divided by a table value, the second to the full inscribed diameter, with table
                // values in the sixth slot.
                if (m_MachiningMode == InterpreterRuntime.NumericConstants.GetInt(261360))
                {
                    InterpreterRuntime.PreStepHandler.Run(this);
                    InterpreterRuntime.PostStepHandler.Prepare(this);
                    InterpreterRuntime.MoveCommandWriter.Write(this, InterpreterRuntime.NumericConstants.GetDouble(261364), null, null, null, null, InterpreterRuntime.NumericConstants.GetDouble(261372), null, null, null, null, null, null, null, null);
                    InterpreterRuntime.StepCompleter.Complete(this);
                    Singletons.PromiseHolder.Apply(this, m_FeedMode);
                    InterpreterRuntime.LinearMoveWriter.Write(this, m_InscribedDiameterToUse / InterpreterRuntime.NumericConstants.GetDouble(261380), null, null, null, null, InterpreterRuntime.NumericConstants.GetDouble(261388), null, null, null, null, null, m_MillingFeed, null, null, null);
                    InterpreterRuntime.PreStepHandler.Run(this);
                    Singletons.InstanceHolder1175.WriteMove(this);
                    Singletons.InstanceHolder1039.Reset(this);
                    InterpreterRuntime.LinearMoveWriter.Write(this, m_InscribedDiameterToUse, null, null, null, null, InterpreterRuntime.NumericConstants.GetDouble(261396), null, null, null, null, null, m_MillingFeed, null, null, null);
                    InterpreterRuntime.StepCompleter.Complete(this);
                    return;
                }
                // In the other mode, MoveCommandWriter positions in the first two slots, then a
                // single linear move reaches the inscribed diameter in the first slot.
                InterpreterRuntime.PreStepHandler.Run(this);
                InterpreterRuntime.PostStepHandler.Prepare(this);
                InterpreterRuntime.MoveCommandWriter.Write(this, InterpreterRuntime.NumericConstants.GetDouble(261404), InterpreterRuntime.NumericConstants.GetDouble(261412), null, null, null, null, null, null, null, null, null, null, null, null);
                InterpreterRuntime.StepCompleter.Complete(this);
                InterpreterRuntime.PreStepHandler.Run(this);
                Singletons.PromiseHolder.Apply(this, m_FeedMode);
                Singletons.InstanceHolder1175.WriteMove(this);
                Singletons.InstanceHolder1039.Reset(this);
                InterpreterRuntime.LinearMoveWriter.Write(this, m_InscribedDiameterToUse, InterpreterRuntime.NumericConstants.GetDouble(261420), null, null, null, null, null, null, null, null, null, m_MillingFeed, null, null, null);
                InterpreterRuntime.StepCompleter.Complete(this);
                return;
            }
            // The retract for this mode makes two linear moves, and only the first is followed by
            // StepCompleter.Complete. The other mode makes a single move with both coordinates
            // from table values.
            if (m_MachiningMode == InterpreterRuntime.NumericConstants.GetInt(261428))
            {
                InterpreterRuntime.PreStepHandler.Run(this);
                Singletons.InstanceHolder416.Finish(this);
                Singletons.SerializerHolder.Run(this);
                InterpreterRuntime.LinearMoveWriter.Write(this, m_InscribedDiameterToUse / InterpreterRuntime.NumericConstants.GetDouble(261432), null, null, null, null, InterpreterRuntime.NumericConstants.GetDouble(261440), null, null, null, null, null, m_MillingFeed, null, null, null);
                InterpreterRuntime.StepCompleter.Complete(this);
                InterpreterRuntime.LinearMoveWriter.Write(this, InterpreterRuntime.NumericConstants.GetDouble(261448), null, null, null, null, InterpreterRuntime.NumericConstants.GetDouble(261456), null, null, null, null, null, m_MillingFeed, null, null, null);
                return;
            }
            InterpreterRuntime.PreStepHandler.Run(this);
            Singletons.InstanceHolder416.Finish(this);
            Singletons.SerializerHolder.Run(this);
            InterpreterRuntime.LinearMoveWriter.Write(this, InterpreterRuntime.NumericConstants.GetDouble(261464), InterpreterRuntime.NumericConstants.GetDouble(261472), null, null, null, null, null, null, null, null, null, m_MillingFeed, null, null, null);
            InterpreterRuntime.StepCompleter.Complete(this);
        }

        /// <summary>
        /// Writes the milling moves of all passes, corner by corner.
        /// </summary>
        void PerformMillingPasses()
        {
            // The step counter starts at a table value and the loop runs while it stays below
            // t_LastStep. Each pass adds table increments after the arc and after the side line or
            // leave move.
            double t_Step = InterpreterRuntime.NumericConstants.GetDouble(261480);
            // Idle cuts extend the loop past m_TotalSteps. Once CalculateDepthForCurrentCut
            // reaches its limit, those extra iterations repeat the contour without a deeper Z.
            double t_LastStep = m_TotalSteps + m_IdleCuttingNumber * m_SidesNumber * InterpreterRuntime.NumericConstants.GetInt(261488);
            double t_FinishingStep = t_LastStep - InterpreterRuntime.NumericConstants.GetDouble(261492);

            // The loop uses TupleItemReaderB and InstanceHolder1137 values as the arc end and
            // TupleItemReaderA and InstanceHolder872 values as the line end.
            Tuple<double, double, double, double> t_CornerPoints = CalculateCornerPoints(InterpreterRuntime.NumericConstants.GetDouble(261500), InterpreterRuntime.NumericConstants.GetDouble(261508));
            // On this first call the current Z still equals m_StartZPosition, so the returned Z
            // also subtracts m_StartDepthOffset.
            double t_ZPosition = CalculateDepthForCurrentCut();
            Singletons.PromiseHolder.Apply(this, m_FeedMode);

            //Move to the start point
            if (m_MachiningMode == InterpreterRuntime.NumericConstants.GetInt(261516))
            {
                // Same layout rule as elsewhere: the first coordinate times a table factor goes in
                // the first slot, Z in the third, and the second coordinate in the sixth slot for
                // this mode.
                InterpreterRuntime.LinearMoveWriter.Write(this, Singletons.TupleItemReaderA.Get(t_CornerPoints) * InterpreterRuntime.NumericConstants.GetDouble(261520), null, t_ZPosition, null, null, Singletons.InstanceHolder872.Get(t_CornerPoints), null, null, null, null, null, m_MillingFeed, null, null, null);
            }
            else
            {
                InterpreterRuntime.LinearMoveWriter.Write(this, Singletons.TupleItemReaderA.Get(t_CornerPoints) * InterpreterRuntime.NumericConstants.GetDouble(261528), Singletons.InstanceHolder872.Get(t_CornerPoints), t_ZPosition, null, null, null, null, null, null, null, null, m_MillingFeed, null, null, null);
            }

            t_Step += InterpreterRuntime.NumericConstants.GetDouble(261536);
            while (t_Step < t_LastStep)
            {
                //Corner arc
                double t_Angle = IncrementCurrentAngle();
                Tuple<double, double> t_Point = RotatePoint(Singletons.TupleItemReaderB.Get(t_CornerPoints), Singletons.InstanceHolder1137.Get(t_CornerPoints), t_Angle);
                // Each arc and each side line calls CalculateDepthForCurrentCut, so Z drops by
                // m_DepthPerSide twice per iteration until the clamp is reached.
                t_ZPosition = CalculateDepthForCurrentCut();
                if (m_MachiningMode == InterpreterRuntime.NumericConstants.GetInt(261544))
                {
                    // Arcs pass m_InitialFeed and m_ExternalRadius along with a flag from
                    // NumericConstants; the linear moves use m_MillingFeed instead.
                    InterpreterRuntime.CircularMoveWriter.Write(this, Singletons.SelfHolder0612.Get(t_Point) * InterpreterRuntime.NumericConstants.GetDouble(261548), null, t_ZPosition, null, null, Singletons.SingletonHolder0013.Get(t_Point), null, null, null, null, null, m_InitialFeed, m_ExternalRadius, null, null, null, null, null, InterpreterRuntime.NumericConstants.GetInt(261556) != 0);
                }
                else
                {
                    InterpreterRuntime.CircularMoveWriter.Write(this, Singletons.SelfHolder0612.Get(t_Point) * InterpreterRuntime.NumericConstants.GetDouble(261560), Singletons.SingletonHolder0013.Get(t_Point), t_ZPosition, null, null, null, null, null, null, null, null, m_InitialFeed, m_ExternalRadius, null, null, null, null, null, InterpreterRuntime.NumericConstants.GetInt(261568) != 0);
                }
                t_Step += InterpreterRuntime.NumericConstants.GetDouble(261572);

                // The doubles are compared with ==, so the leave move replaces the side line only
                // on an exact match of the step with t_FinishingStep.
                if (t_Step == t_FinishingStep)
                {
                    //Leave the contour
                    t_ZPosition = CalculateDepthForCurrentCut();
                    if (m_MachiningMode == InterpreterRuntime.NumericConstants.GetInt(261580))
                    {
                        // Leaves to the inscribed diameter in the first slot, the same target as
                        // the end of the approach, with a table value in the other coordinate.
                        InterpreterRuntime.LinearMoveWriter.Write(this, m_InscribedDiameterToUse, null, t_ZPosition, null, null, InterpreterRuntime.NumericConstants.GetDouble(261584), null, null, null, null, null, m_MillingFeed, null, null, null);
                    }
                    else
                    {
                        InterpreterRuntime.LinearMoveWriter.Write(this, m_InscribedDiameterToUse, InterpreterRuntime.NumericConstants.GetDouble(261592), t_ZPosition, null, null, null, null, null, null, null, null, m_MillingFeed, null, null, null);
                    }
                    // This increment differs from the side-line increment, which changes how many
                    // iterations remain before t_LastStep.
                    t_Step += InterpreterRuntime.NumericConstants.GetDouble(261600);
                }
                else
                {
                    //Side line
                    t_Point = RotatePoint(Singletons.TupleItemReaderA.Get(t_CornerPoints), Singletons.InstanceHolder872.Get(t_CornerPoints), t_Angle);
                    t_ZPosition = CalculateDepthForCurrentCut();
                    if (m_MachiningMode == InterpreterRuntime.NumericConstants.GetInt(261608))
                    {
                        InterpreterRuntime.LinearMoveWriter.Write(this, Singletons.SelfHolder0612.Get(t_Point) * InterpreterRuntime.NumericConstants.GetDouble(261612), null, t_ZPosition, null, null, Singletons.SingletonHolder0013.Get(t_Point), null, null, null, null, null, m_MillingFeed, null, null, null);
                    }
                    else
                    {
                        InterpreterRuntime.LinearMoveWriter.Write(this, Singletons.SelfHolder0612.Get(t_Point) * InterpreterRuntime.NumericConstants.GetDouble(261620), Singletons.SingletonHolder0013.Get(t_Point), t_ZPosition, null, null, null, null, null, null, null, null, m_MillingFeed, null, null, null);
                    }
                    t_Step += InterpreterRuntime.NumericConstants.GetDouble(261628);
                }
            }
        }

        /// <summary>
        /// Calculates the corner points of the first side.
        /// </summary>
        /// <param name="t_XFactor">Factor of the X coordinate</param>
        /// <param name="t_YFactor">Factor of the Y coordinate</param>
        /// <returns>The start and end points of the side</returns>
        Tuple<double, double, double, double> CalculateCornerPoints(double t_XFactor, double t_YFactor)
        {
            // The angle passed is a table value divided by m_SidesNumber and another table value,
            // so more sides give a smaller rotation.
            Tuple<double, double> t_RotatedPoint = RotatePoint(t_XFactor, t_YFactor, InterpreterRuntime.NumericConstants.GetDouble(261636) / m_SidesNumber / InterpreterRuntime.NumericConstants.GetDouble(261644));
            // Both coordinates start from half-diameter style terms, the inscribed diameter over a
            // table divisor plus m_RadiusOffset, scaled by the caller's factors.
            double t_X = (m_InscribedDiameterToUse / InterpreterRuntime.NumericConstants.GetDouble(261652) + m_RadiusOffset) * t_XFactor;
            double t_Y = (m_InscribedDiameterToUse / InterpreterRuntime.NumericConstants.GetDouble(261660) + m_RadiusOffset) * t_YFactor;
            // The circumscribed term is reduced by m_ExternalRadius and then scaled by the second
            // coordinate of the rotated factor point.
            double t_CornerY = (m_CircumscribedDiameterToUse / InterpreterRuntime.NumericConstants.GetDouble(261676) - m_ExternalRadius) * Singletons.SingletonHolder0013.Get(t_RotatedPoint);
            double t_DeltaY = t_Y - t_CornerY;
            // This divides by m_ExternalRadius + m_RadiusOffset, which is why CheckMacroParameters
            // replaces too-small radii.
            double t_FactorY = InterpreterRuntime.NumericConstants.GetDouble(261692) / (m_ExternalRadius + m_RadiusOffset) * t_DeltaY;
            double t_OffsetX = InterpreterRuntime.NumericConstants.GetDouble(261700) * m_RadiusOffset;
            double t_OffsetY = t_FactorY * m_RadiusOffset;
            // The two points mirror each other in the second coordinate. When m_RadiusOffset is 0,
            // both offsets are 0 and the result is (t_X, t_Y, t_X, -t_Y).
            return Tuple.Create(t_X - t_OffsetX, t_Y + t_OffsetY, t_X - t_OffsetX, -t_Y - t_OffsetY);
        }

        /// <summary>
        /// Rotates a point by the given angle.
        /// </summary>
        /// <returns>The rotated point</returns>
        Tuple<double, double> RotatePoint(double t_X, double t_Y, double t_Angle)
        {
            // The angle is scaled by two table factors and divided by a third before both
            // trigonometric calls.
            double t_AngleToUse = t_Angle * InterpreterRuntime.NumericConstants.GetDouble(261708) * InterpreterRuntime.NumericConstants.GetDouble(261716) / InterpreterRuntime.NumericConstants.GetDouble(261724);
            // The new X is x*S(a) + y*C(a) and the new Y is -x*C(a) + y*S(a), where S is
            // SingletonHolder23.Calculate and C is InstanceHolder102.Cosine. For example, the
            // input (1, 0) gives (S(a), -C(a)).
            double t_RotatedX = t_X * Singletons.SingletonHolder23.Calculate(t_AngleToUse) + t_Y * Singletons.InstanceHolder102.Cosine(t_AngleToUse);
            double t_RotatedY = -t_X * Singletons.InstanceHolder102.Cosine(t_AngleToUse) + t_Y * Singletons.SingletonHolder23.Calculate(t_AngleToUse);
            return Tuple.Create(t_RotatedX, t_RotatedY);
        }

        /// <summary>
        /// Calculates the depth for current cut.
        /// </summary>
        /// <returns>The Z position of the current cut</returns>
        double CalculateDepthForCurrentCut()
        {
            double t_ZPosition;
            // Once the current Z equals m_Depth times a table factor, it is returned unchanged, so
            // later iterations stop descending.
            if (m_Depth * InterpreterRuntime.NumericConstants.GetDouble(261740) == m_CurrentZPosition)
            {
                t_ZPosition = m_CurrentZPosition;
            }
            else
            {
                // For example, with a start Z of 0, a step of 0.25 and an offset of 0.5, the first
                // call returns -0.75 and the next returns -1.0. After that, each call subtracts
                // 0.25.
                t_ZPosition = m_CurrentZPosition != m_StartZPosition ? m_CurrentZPosition - m_DepthPerSide : m_CurrentZPosition - m_DepthPerSide - m_StartDepthOffset;
            }
            //Never go deeper than the programmed depth
            if (t_ZPosition < InterpreterRuntime.NumericConstants.GetDouble(261748))
            {
                // A Z below the threshold whose magnitude exceeds |m_Depth| is replaced by m_Depth
                // times a table factor.
                if (InterpreterRuntime.MathOps.Abs(t_ZPosition) > InterpreterRuntime.MathOps.Abs(m_Depth))
                {
                    t_ZPosition = m_Depth * InterpreterRuntime.NumericConstants.GetDouble(261756);
                }
            }
            // Stored before returning, so every call, including the depth used for the leave move,
            // changes the state the next call starts from.
            m_CurrentZPosition = t_ZPosition;
            return t_ZPosition;
        }

        /// <summary>
        /// Increments the current angle by one side.
        /// </summary>
        /// <returns>The new current angle</returns>
        double IncrementCurrentAngle()
        {
            // The step is a table value divided by m_SidesNumber. When the current angle equals a
            // second table value, it is set to exactly one step instead of being added to.
            double t_AngleStep = InterpreterRuntime.NumericConstants.GetDouble(261764) / m_SidesNumber;
            if (m_CurrentAngle == InterpreterRuntime.NumericConstants.GetDouble(261772))
            {
                m_CurrentAngle = t_AngleStep;
            }
            else
            {
                m_CurrentAngle = m_CurrentAngle + t_AngleStep;
            }
            return m_CurrentAngle;
        }
    }
}
