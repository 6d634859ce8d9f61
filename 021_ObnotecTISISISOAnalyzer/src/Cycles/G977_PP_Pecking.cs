/*
 * Turns one G977 pecking-drill block into a sequence of generated moves. InterpreteFunction drives
 * the work: it reads and checks the block's parameters, converts the start and end positions into
 * an internal frame where drilling always runs toward smaller values, and derives a quadratic rule
 * for the pass lengths. It then writes an optional centering move, the progressive passes and a
 * return to the start position. If more repetitions are asked for, it repeats that sequence after
 * each call to AxisMoveInvoker. The methods share their state only through the instance fields, so
 * CalculateCycleParameters must run after InterpreteParameters and before any move is written.
 */
using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Macros;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using static Obnotec.TISIS.ISOAnalyzer.Cycles.InterpreterRuntime;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    // Each MacroParameters attribute binds a key letter to a named parameter, its unit type and an
    // optional default text. F (DrillingFeed) is the only one marked IsOptional = false. U and S
    // default to the text G0, which ties in with the checks in ProgressivePasses and
    // EndLineMovement that write a move without a feed when a feed equals a set constant.
    [Function(HelpIdent = "G977", PostProcessor = true, Name = "ISOAnalyzerG977_Pecking")]
    [MacroParameters(LineOrder = 2, KeyName = "X", ParameterName = "DrillingEndX", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G977_X_PTO.png", Description = "ISOAnalyzerPeckingDrillingEndXDescription", UnitType = EnumUnitType.Length, IsOptional = true, ParameterType = typeof(double), Name = "ISOAnalyzerPeckingDrillingEndXName")]
    [MacroParameters(LineOrder = 3, KeyName = "Z", ParameterName = "DrillingEndZ", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G977_Z_PTO.png", Description = "ISOAnalyzerPeckingDrillingEndZDescription", UnitType = EnumUnitType.Length, IsOptional = true, ParameterType = typeof (double), Name = "ISOAnalyzerPeckingDrillingEndZName")]
    [MacroParameters(LineOrder = 1, KeyName = "A", ParameterName = "DeburringType", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G977_A_PTO.png", Description = "ISOAnalyzerPeckingDeburringTypeDescription", UnitType = EnumUnitType.None, IsOptional = true, ParameterType = typeof (int), Name = "ISOAnalyzerPeckingDeburringTypeName")]
    [MacroParameters(LineOrder = 9, KeyName = "M", ParameterName = "ProgressivePasses", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G977_M_PTO.png", Description = "ISOAnalyzerPeckingProgressivePassesDescription", DefaultText = "3", UnitType = EnumUnitType.None, IsOptional = true, ParameterType = typeof(int), Name = "ISOAnalyzerPeckingProgressivePassesName")]
    [MacroParameters(LineOrder = 7, KeyName = "J", ParameterName = "NDiameterFirstDrilling", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G977_J_PTO.png", Description = "ISOAnalyzerPeckingNDiameterFirstDrillingDescription", DefaultText = "5", UnitType = EnumUnitType.None, IsOptional = true, ParameterType = typeof(double), Name = "ISOAnalyzerPeckingNDiameterFirstDrillingName")]
    [MacroParameters(LineOrder = 8, KeyName = "K", ParameterName = "NDiameterSecondDrilling", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G977_K_PTO.png", Description = "ISOAnalyzerPeckingNDiameterSecondDrillingDescription", DefaultText = "3", UnitType = EnumUnitType.None, IsOptional = true, ParameterType = typeof(double), Name = "ISOAnalyzerPeckingNDiameterSecondDrillingName")]
    [MacroParameters(LineOrder = 6, KeyName = "I", ParameterName = "RapidApproachLength", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G977_I_PTO.png", Description = "ISOAnalyzerPeckingRapidApproachLengthDescription", DefaultText = "0.2", UnitType = EnumUnitType.Length, IsOptional = true, ParameterType = typeof(double), Name = "ISOAnalyzerPeckingRapidApproachLengthName")]
    [MacroParameters(LineOrder = 10, KeyName = "Q", ParameterName = "PosEndOfCentering", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G977_Q_PTO.png", Description = "ISOAnalyzerPeckingPosEndOfCenteringDescription", UnitType = EnumUnitType.Length, IsOptional = true, ParameterType = typeof(double), Name = "ISOAnalyzerPeckingPosEndOfCenteringName")]
    [MacroParameters(LineOrder = 5, KeyName = "H", ParameterName = "DeburringLength", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G977_H_PTO.png", Description = "ISOAnalyzerPeckingDeburringLengthDescription", DefaultText = "1", UnitType = EnumUnitType.Length, IsOptional = true, ParameterType = typeof(double), Name = "ISOAnalyzerPeckingDeburringLengthName")]
    [MacroParameters(LineOrder = 15, KeyName = "N", ParameterName = "NumberOfTimes", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G977_N_PTO.png", Description = "ISOAnalyzerNumberOfTimesDescription", DefaultText = "1", UnitType = EnumUnitType.None, IsOptional = true, ParameterType = typeof(int), Name = "ISOAnalyzerNumberOfTimesName")]
    [MacroParameters(LineOrder = 16, KeyName = "O", ParameterName = "AngleBetweenRepetition", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G977_O_PTO.png", Description = "ISOAnalyzerAngleBetweenRepetitionDescription", UnitType = EnumUnitType.Angle, IsOptional = true, ParameterType = typeof(double), Name = "ISOAnalyzerAngleBetweenRepetitionName")]
    [MacroParameters(LineOrder = 4, KeyName = "F", ParameterName = "DrillingFeed", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G977_F_PTO.png", Description = "ISOAnalyzerPeckingDrillingFeedDescription", UnitType = EnumUnitType.Feed, IsOptional = false, ParameterType = typeof(double), Name = "ISOAnalyzerPeckingDrillingFeedName")]
    [MacroParameters(LineOrder = 14, KeyName = "U", ParameterName = "ReturningFeed", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G977_U_PTO.png", Description = "ISOAnalyzerPeckingReturningFeedDescription", DefaultText = "G0", UnitType = EnumUnitType.Feed, IsOptional = true, ParameterType = typeof(double), Name = "ISOAnalyzerPeckingReturningFeedName")]
    [MacroParameters(LineOrder = 11, KeyName = "R", ParameterName = "CenteringFeed", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G977_R_PTO.png", Description = "ISOAnalyzerPeckingCenteringFeedDescription", UnitType = EnumUnitType.Feed, IsOptional = true, ParameterType = typeof(double), Name = "ISOAnalyzerPeckingCenteringFeedName")]
    [MacroParameters(LineOrder = 12, KeyName = "S", ParameterName = "RetractingFeed", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G977_S_PTO.png", Description = "ISOAnalyzerPeckingRetractingFeedDescription", DefaultText = "G0", UnitType = EnumUnitType.Feed, IsOptional = true, ParameterType = typeof(double), Name = "ISOAnalyzerPeckingRetractingFeedName")]
    [MacroParameters(LineOrder = 13, KeyName = "T", ParameterName = "DrillingEndDwell", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G977_T_PTO.png", Description = "ISOAnalyzerPeckingDrillingEndDwellDescription", DefaultText = "0", UnitType = EnumUnitType.Time, IsOptional = true, ParameterType = typeof(double), Name = "ISOAnalyzerPeckingDrillingEndDwellName")]
    public partial class G977_PP_Pecking : MacroFunctionBase
    {
        #region Miembros
        // Decides what happens after each pass. One constant value retracts by deburringLength on
        // passes that stop short of the end, another returns to initialPos after every pass, and
        // zero also turns off the approach move before a pass.
        private int deburringType;
        private double drillingEndX;
        private double drillingEndZ;
        // Taken as the absolute value of a scaled FeedModeReader reading. It is the smallest
        // length a pass may have and the unit that the J and K multipliers scale into pass
        // lengths.
        private double toolDiameter;
        // Holds the axis position read when the block is interpreted, in program units.
        // CalculateCycleParameters may then negate it and divide it, and ProgressivePasses uses it
        // as the start of the first pass.
        private double drillingOriginPos;
        // Holds the X or Z end value from the block and is transformed together with
        // drillingOriginPos, so the two always stay in the same frame.
        private double drillingEndPos;
        private double deburringLength;
        private double rapidApproachLength;
        private double nDiameterFirstDrilling;
        private double nDiameterSecondDrilling;
        private int progressivePasses;
        private double drillingFeed;
        private double posEndOfCentering;
        private double centeringFeed;
        private double retractingFeed;
        // Chooses the slot that receives the coordinate in every move writer call. When it is zero
        // the value goes in the third coordinate argument, otherwise in the first. The last of X
        // and Z to be present sets it.
        private int drillingLine;
        private double drillingEndDwell;
        private double returningFeed;
        // Set in CalculateCycleParameters at the same point where the positions may be negated.
        // Every position written out is multiplied by it and by diameterFactor, which takes
        // internal positions back to the program's frame.
        private int drillingDirection;
        private double firstPassLength;
        private double lastPassLength;
        private int maxProgressivePasses;
        // Together with passFactorB and firstPassLength, these are the coefficients of passLength
        // = A*n*n + B*n + firstPassLength, where n is the pass counter. They are set only when the
        // first pass is longer than the last.
        private double passFactorA;
        private double passFactorB;
        // Bottom of the current pass in the internal frame. It starts at drillingOriginPos and
        // only ever decreases, and it is clamped to drillingEndPos on the pass that would go past
        // it.
        private double currentPassPos;
        private double previousPassLength;
        private double passLength;
        // Retract target for deburring, already mapped to program coordinates. It is only updated
        // on passes that end above drillingEndPos.
        private double deburringRetractPos;
        // Copied from drillingOriginPos in InterpreteParameters, before CalculateCycleParameters
        // transforms it. That is why EndLineMovement writes it without applying drillingDirection
        // or diameterFactor.
        private double initialPos;
        private int numberOfTimes;
        private double angleBetweenRepetition;
        // Counts the repetitions already made. It starts from a constant and is only increased, in
        // the do-while loop of InterpreteFunction.
        private int repetition = NumericConstants.ReadInt32(186144);
        // Starts from a constant and may be replaced in CalculateCycleParameters when the
        // positions were divided for one drilling line. It is a multiplier on every position
        // written out.
        private int diameterFactor = NumericConstants.ReadInt32(186148);

        /// <summary>
        /// Template factory method.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            // Makes a fresh instance for each code element and binds it to that element, so
            // per-block field state does not carry over through this path.
            G977_PP_Pecking FunctionInstance = InstanceCreator.Create();
            FunctionBinder.Initialize(FunctionInstance, _FunctionCodeElement);
            return FunctionInstance;
        }

        #endregion

        #region Interpretacion

        // The order of calls matters. Parameters must be loaded before they are validated, and
        // CalculateCycleParameters must run before any move is written, because the pass rule and
        // the transformed positions are set there.
        protected override void InterpreteFunction()
        {
            FunctionStarter.Run(this);

            // Reads every parameter, captures the start position and reports warnings. None of
            // these warnings stops the rest of the interpretation.
            InterpreteParameters();

            //Validar los parámetros
            ValidateParameters();

            //Calcular los parámetros del ciclo
            CalculateCycleParameters();

            // The centering move to Q is written only when Q is present in the block. It comes
            // before the passes, so drilling starts from the centering depth the machine has just
            // reached.
            if (ParameterPresence.IsParameterPresent(this, StringTable.ReadString(9098)))
            {
                //Posición final del centrado
                WritePosFrontDrilling();
            }

            //Pasadas progresivas
            ProgressivePasses();
            // Returns to initialPos after the last pass. With the full-return deburring type,
            // ProgressivePasses has already done this after each pass, so this is one more return
            // on top of those.
            EndLineMovement();

            //Repeticiones
            if (numberOfTimes > NumericConstants.ReadInt32(185340))
            {
                // A do-while body always runs at least once, so once numberOfTimes exceeds the
                // threshold, the loop runs until repetition reaches numberOfTimes.
                do
                {
                    // Moves by the angle between repetitions before each repeated sequence.
                    // Centering, passes and return are then written again from scratch, because
                    // ProgressivePasses resets its own pass state every time it is called.
                    AxisMoveInvoker.Invoke(this, angleBetweenRepetition);
                    if (ParameterPresence.IsParameterPresent(this, StringTable.ReadString(9098)))
                    {
                        WritePosFrontDrilling();
                    }
                    ProgressivePasses();
                    EndLineMovement();
                    // The counter is increased after the sequence, so the loop condition is
                    // checked against the number of sequences already written.
                    repetition += NumericConstants.ReadInt32(185344);
                } while (repetition < numberOfTimes);
            }

            FunctionFinisher.Run(this);
        }

        // Loads each parameter through ParameterLoader (for integers) or MacroBlockWriter (for
        // doubles), using flags, a default and limits taken from constants. It also captures the
        // drilling axis and start position and reports inconsistent combinations as warnings.
        private void InterpreteParameters()
        {
            // If the reading equals the checked constant, only a warning is raised and
            // toolDiameter keeps its current value. All later pass lengths are then built from
            // that value.
            if (FeedModeReader.Read(this) == NumericConstants.ReadDouble(185348))
            {
                WarningReporter.Report(this, StringTable.ReadString(38152), null);
            }
            else
            {
                // Math.Abs keeps the diameter non-negative whatever the sign of the reading, which
                // the passLength floor in ProgressivePasses depends on.
                toolDiameter = Math.Abs(FeedModeReader.Read(this) * NumericConstants.ReadDouble(185356));
            }

            ParameterLoader.Apply(this, ref deburringType, StringTable.ReadString(4852),
                NumericConstants.ReadInt32(185364) != 0, NumericConstants.ReadInt32(185368) != 0,
                NumericConstants.ReadInt32(185372), NumericConstants.ReadDouble(185376), NumericConstants.ReadInt32(185384));

            // MacroBlockWriter fills the referenced field from the block. A null default, as here
            // for the drilling feed, means no default value is supplied.
            MacroBlockWriter.Invoke(this, ref drillingFeed, StringTable.ReadString(8338),
                NumericConstants.ReadInt32(185388) != 0, NumericConstants.ReadInt32(185392) != 0,
                NumericConstants.ReadInt32(185404) != 0, NumericConstants.ReadInt32(185408) != 0,
                null, NumericConstants.ReadDouble(185396), NumericConstants.ReadDouble(185412));

            MacroBlockWriter.Invoke(this, ref deburringLength, StringTable.ReadString(9074),
                NumericConstants.ReadInt32(185420) != 0, NumericConstants.ReadInt32(185424) != 0,
                NumericConstants.ReadInt32(185440) != 0, NumericConstants.ReadInt32(185444) != 0,
                NumericConstants.ReadInt32(185428), NumericConstants.ReadDouble(185432), NumericConstants.ReadDouble(185448));

            MacroBlockWriter.Invoke(this, ref rapidApproachLength, StringTable.ReadString(9077),
                NumericConstants.ReadInt32(185456) != 0, NumericConstants.ReadInt32(185460) != 0,
                NumericConstants.ReadInt32(185480) != 0, NumericConstants.ReadInt32(185484) != 0,
                NumericConstants.ReadDouble(185464), NumericConstants.ReadDouble(185472), NumericConstants.ReadDouble(185488));

            MacroBlockWriter.Invoke(this, ref nDiameterFirstDrilling, StringTable.ReadString(9080),
                NumericConstants.ReadInt32(185496) != 0, NumericConstants.ReadInt32(185500) != 0,
                NumericConstants.ReadInt32(185516) != 0, NumericConstants.ReadInt32(185520) != 0,
                NumericConstants.ReadInt32(185504), NumericConstants.ReadDouble(185508), NumericConstants.ReadDouble(185524));

            MacroBlockWriter.Invoke(this, ref nDiameterSecondDrilling, StringTable.ReadString(9083),
                NumericConstants.ReadInt32(185532) != 0, NumericConstants.ReadInt32(185536) != 0,
                NumericConstants.ReadInt32(185552) != 0, NumericConstants.ReadInt32(185556) != 0,
                NumericConstants.ReadInt32(185540), NumericConstants.ReadDouble(185544), NumericConstants.ReadDouble(185560));

            ParameterLoader.Apply(this, ref progressivePasses, StringTable.ReadString(7801),
                NumericConstants.ReadInt32(185568) != 0, NumericConstants.ReadInt32(185572) != 0,
                NumericConstants.ReadInt32(185576), NumericConstants.ReadDouble(185580), NumericConstants.ReadDouble(185588));

            MacroBlockWriter.Invoke(this, ref retractingFeed, StringTable.ReadString(9003),
                NumericConstants.ReadInt32(185596) != 0, NumericConstants.ReadInt32(185600) != 0,
                NumericConstants.ReadInt32(185620) != 0, NumericConstants.ReadInt32(185624) != 0,
                NumericConstants.ReadDouble(185604), NumericConstants.ReadDouble(185612), NumericConstants.ReadDouble(185628));

            MacroBlockWriter.Invoke(this, ref drillingEndDwell, StringTable.ReadString(1480),
                NumericConstants.ReadInt32(185636) != 0, NumericConstants.ReadInt32(185640) != 0,
                NumericConstants.ReadInt32(185660) != 0, NumericConstants.ReadInt32(185664) != 0,
                NumericConstants.ReadDouble(185644), NumericConstants.ReadDouble(185652), NumericConstants.ReadDouble(185668));

            MacroBlockWriter.Invoke(this, ref returningFeed, StringTable.ReadString(8329),
                NumericConstants.ReadInt32(185676) != 0, NumericConstants.ReadInt32(185680) != 0,
                NumericConstants.ReadInt32(185700) != 0, NumericConstants.ReadInt32(185704) != 0,
                NumericConstants.ReadDouble(185684), NumericConstants.ReadDouble(185692), NumericConstants.ReadDouble(185708));

            // Q has no default, so later code checks for its presence in the block instead of
            // relying on the value of posEndOfCentering.
            MacroBlockWriter.Invoke(this, ref posEndOfCentering, StringTable.ReadString(9098),
                NumericConstants.ReadInt32(185716) != 0, NumericConstants.ReadInt32(185720) != 0,
                NumericConstants.ReadInt32(185724) != 0, NumericConstants.ReadInt32(185728) != 0,
                null, NumericConstants.ReadDouble(185732), NumericConstants.ReadDouble(185740));

            MacroBlockWriter.Invoke(this, ref centeringFeed, StringTable.ReadString(9101),
                NumericConstants.ReadInt32(185748) != 0, NumericConstants.ReadInt32(185752) != 0,
                NumericConstants.ReadInt32(185756) != 0, NumericConstants.ReadInt32(185760) != 0,
                null, NumericConstants.ReadDouble(185764), NumericConstants.ReadDouble(185772));

            //El avance de centrado es obligatorio con la posición de fin de centrado
            if (ParameterPresence.IsParameterPresent(this, StringTable.ReadString(9098)))
            {
                // A Q without R is reported as a missing parameter, but interpretation goes on and
                // the centering move then uses whatever value centeringFeed holds.
                if (!ParameterPresence.IsParameterPresent(this, StringTable.ReadString(9101)))
                {
                    List<object> missingParameters = new List<object>();
                    missingParameters.Add(StringTable.ReadString(9101));
                    WarningReporter.Report(this, StringTable.ReadString(13587), missingParameters);
                }
            }

            ParameterLoader.Apply(this, ref numberOfTimes, StringTable.ReadString(9092),
                NumericConstants.ReadInt32(185780) != 0, NumericConstants.ReadInt32(185784) != 0,
                NumericConstants.ReadInt32(185788), NumericConstants.ReadInt32(185792), NumericConstants.ReadDouble(185796));

            // The default angle divides a constant by numberOfTimes, so numberOfTimes must be
            // loaded before this call. Example: 360 / 4 gives 90 and 360 / 7 gives 51.43.
            MacroBlockWriter.Invoke(this, ref angleBetweenRepetition, StringTable.ReadString(9095),
                NumericConstants.ReadInt32(185804) != 0, NumericConstants.ReadInt32(185808) != 0,
                NumericConstants.ReadInt32(185828) != 0, NumericConstants.ReadInt32(185832) != 0,
                (double)NumericConstants.ReadInt32(185812) / numberOfTimes, NumericConstants.ReadDouble(185816), NumericConstants.ReadInt32(185824));

            //Posición final en X
            if (ParameterPresence.IsParameterPresent(this, StringTable.ReadString(2879)))
            {
                // A warning is given when the channel of the current machine and spindle has no
                // axis in the direction needed for X. The value is still loaded afterwards.
                if (!AxisAvailability.HasAxis(ChannelResolver.CreateChannel(MachineSelector.SelectMachine(AxisIndexProvider.GetContext(this)), SpindleSelector.SelectSpindle(AxisIndexProvider.GetContext(this))), (EnumAxisDirection)NumericConstants.ReadInt32(185836)))
                {
                    WarningReporter.Report(this, StringTable.ReadString(38257), null);
                }
            }

            MacroBlockWriter.Invoke(this, ref drillingEndX, StringTable.ReadString(2879),
                NumericConstants.ReadInt32(185840) != 0, NumericConstants.ReadInt32(185844) != 0,
                NumericConstants.ReadInt32(185848) != 0, NumericConstants.ReadInt32(185852) != 0,
                null, NumericConstants.ReadDouble(185856), NumericConstants.ReadDouble(185864));

            // When X is given, its end value and the current position of the matching axis become
            // the drilling end and origin.
            if (ParameterPresence.IsParameterPresent(this, StringTable.ReadString(2879)))
            {
                drillingLine = NumericConstants.ReadInt32(185872);
                Tuple<int, Axis> drillingAxis = AxisFinder.FindAxis(ChannelResolver.CreateChannel(MachineSelector.SelectMachine(AxisIndexProvider.GetContext(this)), SpindleSelector.SelectSpindle(AxisIndexProvider.GetContext(this))), (EnumAxisDirection)NumericConstants.ReadInt32(185876));
                AxisRegister axisRegister = AxisRegisterProvider.GetAxisRegister(AxisIndexProvider.GetContext(this), AxisTupleIndex.Get(drillingAxis), AxisDirectionReader.GetKey(AxisTupleAxis.Get(drillingAxis)));
                // The origin is the axis position read from the register, not a value in the
                // block, so the cycle starts from wherever that axis is when the block is
                // interpreted.
                drillingOriginPos = AxisPositionReader.ReadAxisPosition(this, axisRegister);
                drillingEndPos = drillingEndX;
            }

            //Posición final en Z
            if (ParameterPresence.IsParameterPresent(this, StringTable.ReadString(3165)))
            {
                if (!AxisAvailability.HasAxis(ChannelResolver.CreateChannel(MachineSelector.SelectMachine(AxisIndexProvider.GetContext(this)), SpindleSelector.SelectSpindle(AxisIndexProvider.GetContext(this))), (EnumAxisDirection)NumericConstants.ReadInt32(185880)))
                {
                    WarningReporter.Report(this, StringTable.ReadString(38257), null);
                }
            }

            MacroBlockWriter.Invoke(this, ref drillingEndZ, StringTable.ReadString(3165),
                NumericConstants.ReadInt32(185884) != 0, NumericConstants.ReadInt32(185888) != 0,
                NumericConstants.ReadInt32(185892) != 0, NumericConstants.ReadInt32(185896) != 0,
                null, NumericConstants.ReadDouble(185900), NumericConstants.ReadDouble(185908));

            // This block runs after the X block, so when both X and Z are given, Z overwrites
            // drillingLine, drillingOriginPos and drillingEndPos. The warning below reports that
            // case.
            if (ParameterPresence.IsParameterPresent(this, StringTable.ReadString(3165)))
            {
                drillingLine = NumericConstants.ReadInt32(185916);
                Tuple<int, Axis> drillingAxis = AxisFinder.FindAxis(ChannelResolver.CreateChannel(MachineSelector.SelectMachine(AxisIndexProvider.GetContext(this)), SpindleSelector.SelectSpindle(AxisIndexProvider.GetContext(this))), (EnumAxisDirection)NumericConstants.ReadInt32(185920));
                AxisRegister axisRegister = AxisRegisterProvider.GetAxisRegister(AxisIndexProvider.GetContext(this), AxisTupleIndex.Get(drillingAxis), AxisDirectionReader.GetKey(AxisTupleAxis.Get(drillingAxis)));
                drillingOriginPos = AxisPositionReader.ReadAxisPosition(this, axisRegister);
                drillingEndPos = drillingEndZ;
            }

            //Posición de retorno
            initialPos = drillingOriginPos;

            // Both end values present is only a warning, and Z takes precedence as described
            // above.
            if (ParameterPresence.IsParameterPresent(this, StringTable.ReadString(2879)))
            {
                if (ParameterPresence.IsParameterPresent(this, StringTable.ReadString(3165)))
                {
                    WarningReporter.Report(this, StringTable.ReadString(35505), null);
                }
            }
            // With neither X nor Z given, drillingOriginPos and drillingEndPos keep whatever
            // values the fields held before, and only a missing-parameter warning is raised.
            if (!ParameterPresence.IsParameterPresent(this, StringTable.ReadString(2879)))
            {
                if (!ParameterPresence.IsParameterPresent(this, StringTable.ReadString(3165)))
                {
                    List<object> missingParameters = new List<object>();
                    missingParameters.Add(StringTable.ReadString(35835));
                    WarningReporter.Report(this, StringTable.ReadString(13587), missingParameters);
                }
            }

            //Longitud del centrado
            if (ParameterPresence.IsParameterPresent(this, StringTable.ReadString(9098)))
            {
                // The centering distance is divided by a divisor that depends on the drilling line
                // before it is compared. This check uses the untransformed program positions,
                // because CalculateCycleParameters has not run yet.
                int divisor = NumericConstants.ReadInt32(185924);
                if (drillingLine == NumericConstants.ReadInt32(185928))
                {
                    divisor = NumericConstants.ReadInt32(185932);
                }
                // Warns when the centering distance, after division, is larger than the first-pass
                // length. Example: a distance of 60 is divided by the divisor and then compared
                // with tool diameter 10 times J = 5, giving 50.
                if (Math.Abs(drillingOriginPos - posEndOfCentering) / divisor > Math.Abs(toolDiameter * nDiameterFirstDrilling))
                {
                    List<object> messageArguments = new List<object>();
                    // The message is built by placing text pieces and the two offending values
                    // into fixed slots and joining them, and it is passed as the single argument
                    // of the warning.
                    string[] messageParts = new string[NumericConstants.ReadInt32(185936)];
                    messageParts[NumericConstants.ReadInt32(185940)] = StringTable.ReadString(38370);
                    messageParts[NumericConstants.ReadInt32(185944)] = DoubleToText.Box(ref posEndOfCentering);
                    messageParts[NumericConstants.ReadInt32(185948)] = StringTable.ReadString(38375);
                    messageParts[NumericConstants.ReadInt32(185952)] = DoubleToText.Box(ref nDiameterFirstDrilling);
                    messageParts[NumericConstants.ReadInt32(185956)] = StringTable.ReadString(837);
                    messageArguments.Add(StringArrayJoiner.Join(messageParts));
                    WarningReporter.Report(this, StringTable.ReadString(38388), messageArguments);
                }
            }
        }

        // Puts the positions into a frame where drilling always goes from a larger value to a
        // smaller one, then derives the quadratic pass-length rule from J, K, the tool diameter
        // and the number of passes.
        private void CalculateCycleParameters()
        {
            //Sentido del taladrado
            if (drillingOriginPos < drillingEndPos)
            {
                // Negating both values reverses their order. Example: origin 10 and end 50 become
                // -10 and -50, so the pass loop still runs while currentPassPos is greater than
                // the end. Origin 0 and end -40 are left as they are.
                drillingOriginPos = -drillingOriginPos;
                drillingEndPos = -drillingEndPos;
                drillingDirection = NumericConstants.ReadInt32(185960);
            }
            else
            {
                drillingDirection = NumericConstants.ReadInt32(185964);
            }
            // For one drilling line both positions are divided by constants and diameterFactor is
            // changed, so multiplying by diameterFactor when writing brings the divided values
            // back.
            if (drillingLine == NumericConstants.ReadInt32(185968))
            {
                drillingOriginPos /= NumericConstants.ReadDouble(185972);
                drillingEndPos /= NumericConstants.ReadDouble(185980);
                diameterFactor = NumericConstants.ReadInt32(185988);
            }

            //Longitud de la primera y de la última pasada
            firstPassLength = nDiameterFirstDrilling * toolDiameter;
            lastPassLength = nDiameterSecondDrilling * toolDiameter;
            // When the first pass is not longer than the last, the factors are not set here and
            // the pass rule uses the values they already hold.
            if (firstPassLength > lastPassLength)
            {
                // Estimates how many progressive passes fit between the first-pass length and the
                // tool diameter. Example: diameter 10, J 5 and K 3 give first 50 and last 30, so
                // (50 - 10) / (50 - 30) rounds to 2. A requested count above this is reduced by a
                // constant, then raised to a minimum if it falls below one.
                maxProgressivePasses = (int)MathRounder.Round((firstPassLength - toolDiameter) / (firstPassLength - lastPassLength));
                if (progressivePasses > maxProgressivePasses)
                {
                    progressivePasses -= NumericConstants.ReadInt32(185992);
                }
                if (progressivePasses < NumericConstants.ReadInt32(185996))
                {
                    progressivePasses = NumericConstants.ReadInt32(186000);
                }
                // The coefficients are chosen so that the rule gives firstPassLength at n = 0,
                // lastPassLength at n = 1 and toolDiameter at n = progressivePasses. Example with
                // diameter 10, first 50, last 30 and 3 passes: A = (10 - 50 + 60) / 6 = 3.333.
                passFactorA = (toolDiameter - firstPassLength - (lastPassLength - firstPassLength) * progressivePasses) / (progressivePasses * progressivePasses - progressivePasses);
                // Continuing the example, B = 30 - 50 - 3.333 = -23.333, so n = 0, 1, 2 and 3 give
                // 50, 30, 16.667 and 10.
                passFactorB = lastPassLength - firstPassLength - passFactorA;
            }
        }

        // Writes the centering move to Q at centeringFeed. drillingLine decides which coordinate
        // slot carries the value. Q is written as given, without the direction or diameter mapping
        // used for pass positions.
        private void WritePosFrontDrilling()
        {
            if (drillingLine == 0)
            {
                LinearMoveWriter.Write(this, null, null, posEndOfCentering, null, null, null, null, null, null, null, null, centeringFeed, null, null, null);
                return;
            }
            LinearMoveWriter.Write(this, posEndOfCentering, null, null, null, null, null, null, null, null, null, null, centeringFeed, null, null, null);
        }

        // Writes the pecking passes one by one, from drillingOriginPos down to drillingEndPos, in
        // the internal frame. Each pass has an optional approach, a feed move, a dwell at the
        // bottom and a deburring step. All pass state is reset on entry, so each repetition drills
        // the same way.
        private void ProgressivePasses()
        {
            double overrun = NumericConstants.ReadDouble(186004);
            double approachPos = NumericConstants.ReadDouble(186012);
            // progressivePasses is reused here as the pass counter n and overwritten, so the
            // requested count from the block is no longer available after this point.
            currentPassPos = drillingOriginPos;
            progressivePasses = NumericConstants.ReadInt32(186020);
            previousPassLength = firstPassLength;
            // Progress relies on passLength being positive; the toolDiameter floor keeps it so
            // only while toolDiameter is above zero, so a pass length of zero or less ends the
            // passes.
            while (currentPassPos > drillingEndPos)
            {
                //Longitud de la pasada
                passLength = passFactorA * progressivePasses * progressivePasses + passFactorB * progressivePasses + firstPassLength;
                // Passes shorter than the tool diameter are raised to it, so the tail of the
                // quadratic never yields a step smaller than one diameter.
                if (passLength < toolDiameter)
                {
                    passLength = toolDiameter;
                }
                if (passLength <= 0)
                {
                    break;
                }
                // Pass lengths can never grow. A longer value is capped at the previous one,
                // otherwise the previous length is updated, and either way passLength ends up
                // equal to previousPassLength.
                if (passLength > previousPassLength)
                {
                    passLength = previousPassLength;
                }
                else
                {
                    previousPassLength = passLength;
                }
                // Moves the bottom of the pass deeper in the internal frame.
                currentPassPos -= passLength;
                if (currentPassPos < drillingEndPos)
                {
                    // On the pass that would go past the end, the excess is stored in overrun and
                    // the pass is clamped. Example: -30 minus 16.667 is -46.667, so with end -40
                    // the overrun is 6.667 and currentPassPos becomes -40.
                    overrun = drillingEndPos - currentPassPos;
                    currentPassPos = drillingEndPos;
                }
                else
                {
                    // Deburring retracts deburringLength back from the new bottom, mapped to
                    // program coordinates. It is only computed when the pass stopped short of the
                    // end.
                    deburringRetractPos = (currentPassPos + deburringLength) * drillingDirection * diameterFactor;
                }

                //Aproximación antes de la pasada
                if (progressivePasses != 0 && deburringType != 0)
                {
                    // Because passLength equals previousPassLength, subtracting overrun undoes the
                    // clamp on the final pass. Continuing the example with I = 0.2: -40 + 16.667 +
                    // 0.2 - 6.667 = -29.8, which is just above the previous bottom of -30. On
                    // earlier passes, overrun keeps the value it was set to on entry.
                    approachPos = currentPassPos * drillingDirection * diameterFactor + previousPassLength * drillingDirection * diameterFactor + rapidApproachLength * drillingDirection * diameterFactor - overrun * drillingDirection * diameterFactor;
                    // A returningFeed equal to the constant writes the approach with
                    // MoveCommandWriter, which takes no feed argument. Any other value writes a
                    // linear move at returningFeed.
                    if (returningFeed == NumericConstants.ReadDouble(186024))
                    {
                        if (drillingLine == 0)
                        {
                            MoveCommandWriter.Write(this, null, null, approachPos, null, null, null, null, null, null, null, null, null, null, null);
                        }
                        else
                        {
                            MoveCommandWriter.Write(this, approachPos, null, null, null, null, null, null, null, null, null, null, null, null, null);
                        }
                    }
                    else if (drillingLine == 0)
                    {
                        LinearMoveWriter.Write(this, null, null, approachPos, null, null, null, null, null, null, null, null, returningFeed, null, null, null);
                    }
                    else
                    {
                        LinearMoveWriter.Write(this, approachPos, null, null, null, null, null, null, null, null, null, null, returningFeed, null, null, null);
                    }
                }

                //Avance del taladrado
                if (drillingLine == 0)
                {
                    // Feed move to the pass bottom, mapped back to program coordinates by
                    // multiplying by drillingDirection and diameterFactor.
                    LinearMoveWriter.Write(this, null, null, currentPassPos * drillingDirection * diameterFactor, null, null, null, null, null, null, null, null, drillingFeed, null, null, null);
                }
                else
                {
                    LinearMoveWriter.Write(this, currentPassPos * drillingDirection * diameterFactor, null, null, null, null, null, null, null, null, null, null, drillingFeed, null, null, null);
                }

                //Temporización en el fondo
                if (currentPassPos <= drillingEndPos)
                {
                    // The dwell is applied only once the pass has reached drillingEndPos, so it
                    // happens once per sequence, at full depth.
                    FeedLimitApplier.Apply(this, drillingEndDwell);
                }

                //Desbarbado
                if (deburringType == NumericConstants.ReadInt32(186032))
                {
                    // The deburring retract is skipped on the final pass, because EndLineMovement
                    // or the next step handles the move away from full depth.
                    if (currentPassPos > drillingEndPos)
                    {
                        if (retractingFeed == NumericConstants.ReadDouble(186036))
                        {
                            if (drillingLine == 0)
                            {
                                MoveCommandWriter.Write(this, null, null, deburringRetractPos, null, null, null, null, null, null, null, null, null, null, null);
                            }
                            else
                            {
                                MoveCommandWriter.Write(this, deburringRetractPos, null, null, null, null, null, null, null, null, null, null, null, null, null);
                            }
                        }
                        else if (drillingLine == 0)
                        {
                            LinearMoveWriter.Write(this, null, null, deburringRetractPos, null, null, null, null, null, null, null, null, retractingFeed, null, null, null);
                        }
                        else
                        {
                            LinearMoveWriter.Write(this, deburringRetractPos, null, null, null, null, null, null, null, null, null, null, retractingFeed, null, null, null);
                        }
                    }
                }
                else if (deburringType == NumericConstants.ReadInt32(186044))
                {
                    // With this deburring type the tool returns to initialPos after every pass,
                    // including the final one.
                    EndLineMovement();
                }
                // Advancing n moves the next pass along the quadratic toward the tool-diameter
                // length.
                progressivePasses += NumericConstants.ReadInt32(186048);
            }
        }

        // Writes the move back to initialPos at retractingFeed, or without a feed when
        // retractingFeed equals the checked constant. The move sits between PreStepHandler.Handle
        // plus PostStepHandler.Prepare and StepCompleter.Complete on every branch.
        private void EndLineMovement()
        {
            //Retorno a la posición inicial
            if (drillingLine == 0)
            {
                if (retractingFeed == NumericConstants.ReadDouble(186052))
                {
                    // The same three-step bracket appears in all four branches. Only the writer
                    // and the coordinate slot differ.
                    PreStepHandler.Handle(this);
                    PostStepHandler.Prepare(this);
                    MoveCommandWriter.Write(this, null, null, initialPos, null, null, null, null, null, null, null, null, null, null, null);
                    StepCompleter.Complete(this);
                    return;
                }
                PreStepHandler.Handle(this);
                PostStepHandler.Prepare(this);
                LinearMoveWriter.Write(this, null, null, initialPos, null, null, null, null, null, null, null, null, retractingFeed, null, null, null);
                StepCompleter.Complete(this);
                return;
            }
            if (retractingFeed == NumericConstants.ReadDouble(186060))
            {
                PreStepHandler.Handle(this);
                PostStepHandler.Prepare(this);
                MoveCommandWriter.Write(this, initialPos, null, null, null, null, null, null, null, null, null, null, null, null, null);
                StepCompleter.Complete(this);
                return;
            }
            PreStepHandler.Handle(this);
            PostStepHandler.Prepare(this);
            LinearMoveWriter.Write(this, initialPos, null, null, null, null, null, null, null, null, null, null, retractingFeed, null, null, null);
            StepCompleter.Complete(this);
        }

        // Runs only when X is present or IsToolCentered returns false. It then checks the register
        // of the active spindle and may report a notification and set a parameter from the spindle
        // index.
        private void ValidateParameters()
        {
            //Comprobar el giro del cabezal
            if (ParameterPresence.IsParameterPresent(this, StringTable.ReadString(2879)) || !IsToolCentered())
            {
                // A spindle index of zero skips the whole check.
                if (SpindleIndexReader.Read(this) != 0)
                {
                    string spindleText = StringTable.ReadString(9003);
                    int spindleIndex = SpindleIndexReader.Read(this);
                    string spindleName = RegisterNameBuilder.Format(spindleText, ValueBoxer.Box(ref spindleIndex));
                    // The register name is formatted from a stored text and the spindle index, so
                    // each index looks up its own register.
                    SpindleRegister spindleRegister = SpindleRegisterLookup.FindSpindleRegister(this, spindleName);
                    if (SpindleStateReader.Read(this, spindleRegister) == 0)
                    {
                        NotificationReporter.Report(this, StringTable.ReadString(38526), null);
                        // After the notification, the spindle index is passed to ParameterSetter
                        // only when the spindle value differs from the compared constant.
                        if (SpindleStateGetter.ReadSpindleValue(this, spindleRegister) != NumericConstants.ReadDouble(186068))
                        {
                            ParameterSetter.Set(this, SpindleIndexReader.Read(this));
                        }
                    }
                }
            }
        }

        // Returns an initial flag unless Z is present. With Z present, the flag is replaced
        // whenever the position of either of the two checked axes lies outside its range.
        private bool IsToolCentered()
        {
            bool hasFirstAxis = AxisAvailability.HasAxis(ChannelResolver.CreateChannel(MachineSelector.SelectMachine(AxisIndexProvider.GetContext(this)), SpindleSelector.SelectSpindle(AxisIndexProvider.GetContext(this))), (EnumAxisDirection)NumericConstants.ReadInt32(186076));
            bool hasSecondAxis = AxisAvailability.HasAxis(ChannelResolver.CreateChannel(MachineSelector.SelectMachine(AxisIndexProvider.GetContext(this)), SpindleSelector.SelectSpindle(AxisIndexProvider.GetContext(this))), (EnumAxisDirection)NumericConstants.ReadInt32(186080));
            double firstPosition, secondPosition;
            // Without Z in the block this initial value is returned unchanged, whatever the axis
            // positions are.
            bool centered = NumericConstants.ReadInt32(186084) != 0;
            if (ParameterPresence.IsParameterPresent(this, StringTable.ReadString(3165)))
            {
                if (hasFirstAxis)
                {
                    Tuple<int, Axis> firstAxis = AxisFinder.FindAxis(ChannelResolver.CreateChannel(MachineSelector.SelectMachine(AxisIndexProvider.GetContext(this)), SpindleSelector.SelectSpindle(AxisIndexProvider.GetContext(this))), (EnumAxisDirection)NumericConstants.ReadInt32(186088));
                    AxisRegister firstRegister = AxisRegisterFinder.Find(AxisIndexProvider.GetContext(this), AxisTupleIndex.Get(firstAxis), (EnumAxisDirection)NumericConstants.ReadInt32(186092));
                    firstPosition = AxisPositionReader.ReadAxisPosition(this, firstRegister);
                    // A position strictly above the upper bound or strictly below the lower bound
                    // changes the flag. A value exactly on a bound leaves it as it is.
                    if (firstPosition > NumericConstants.ReadDouble(186096) || firstPosition < NumericConstants.ReadDouble(186104))
                    {
                        centered = NumericConstants.ReadInt32(186112) != 0;
                    }
                }
                if (hasSecondAxis)
                {
                    Tuple<int, Axis> secondAxis = AxisFinder.FindAxis(ChannelResolver.CreateChannel(MachineSelector.SelectMachine(AxisIndexProvider.GetContext(this)), SpindleSelector.SelectSpindle(AxisIndexProvider.GetContext(this))), (EnumAxisDirection)NumericConstants.ReadInt32(186116));
                    AxisRegister secondRegister = AxisRegisterFinder.Find(AxisIndexProvider.GetContext(this), AxisTupleIndex.Get(secondAxis), (EnumAxisDirection)NumericConstants.ReadInt32(186120));
                    secondPosition = AxisPositionReader.ReadAxisPosition(this, secondRegister);
                    if (secondPosition > NumericConstants.ReadDouble(186124) || secondPosition < NumericConstants.ReadDouble(186132))
                    {
                        centered = NumericConstants.ReadInt32(186140) != 0;
                    }
                }
            }
            // The second axis can only set the same value as the first, so one out-of-range axis
            // is enough to change the result.
            return centered;
        }

        #endregion
    }
}
