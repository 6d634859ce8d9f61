/*
 * Interprets one G981 block as a lateral milling cycle. ReadParameters fills the instance fields
 * from the block's letter parameters and from values evaluated through InterpreterRuntime.
 * PrepareSpindle and ApproachPart then emit machine-state and positioning commands, and for one
 * action type MillPart and FinishMachining add the cut and closing steps. CreateInstance builds a
 * fresh instance per code element, so the fields are per-block state shared by the private
 * methods. Both the approach and cut targets come from CalculateRadialPosition, which combines
 * gross diameter, X position, security value and the current tool radius. ReadParameters must run
 * before every other step because all later methods read the fields it sets.
 */
namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    using System;
    using System.Collections.Generic;
    using Obnotec.ISIS.ISOAnalyzer.Data;
    using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
    using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
    using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
    using Obnotec.TISIS.ISOAnalyzer.Functions;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
    using Obnotec.TISIS.ISOAnalyzer.Macros;

    /// <summary>
    /// G981 - Lateral milling cycle
    /// </summary>
    [MacroParameters(ParameterName = "ActionType", KeyName = "A", Name = "ISOAnalyzerLateralMillingActionTypeName", ParameterType = typeof(int), IsOptional = true, Description = "ISOAnalyzerLateralMillingActionTypeDescription", LineOrder = 1, Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G981_A_PTO.png")]
    [MacroParameters(ParameterName = "MachiningMode", KeyName = "E", Name = "ISOAnalyzerLateralMillingMachiningModeName", ParameterType = typeof(int), IsOptional = true, Description = "ISOAnalyzerLateralMillingMachiningModeDescription", LineOrder = 3, Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G981_E_PTO.png")]
    [MacroParameters(ParameterName = "MachiningType", KeyName = "B", Name = "ISOAnalyzerMachiningTypeName", ParameterType = typeof(int), IsOptional = true, UnitType = EnumUnitType.None, Description = "ISOAnalyzerMachiningTypeDescription", LineOrder = 2, Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G981_B_PTO.png")]
    [MacroParameters(ParameterName = "SensOfWork", KeyName = "I", Name = "ISOAnalyzerLateralMillingSensOfWorkName", ParameterType = typeof(int), IsOptional = true, UnitType = EnumUnitType.None, Description = "ISOAnalyzerLateralMillingSensOfWorkDescription", LineOrder = 4, Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G981_I_PTO.png")]
    [MacroParameters(ParameterName = "Orientation", KeyName = "C", Name = "ISOAnalyzerOrientationPartName", ParameterType = typeof(double), IsOptional = true, DefaultText = "0", UnitType = EnumUnitType.Angle, Description = "ISOAnalyzerOrientationPartDescription", LineOrder = 5, Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G981_C_PTO.png")]
    [MacroParameters(ParameterName = "MillingFeed", KeyName = "F", Name = "ISOAnalyzerMillingFeedName", ParameterType = typeof(double), IsOptional = true, UnitType = EnumUnitType.Feed, Description = "ISOAnalyzerMillingFeedDescription", LineOrder = 6, Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G981_F_PTO.png")]
    [MacroParameters(ParameterName = "GrossDiameter", KeyName = "H", Name = "ISOAnalyzerGrossDiameterName", ParameterType = typeof(double), IsOptional = true, DefaultText = "#500", UnitType = EnumUnitType.Length, Description = "ISOAnalyzerGrossDiameterDescription", LineOrder = 7, Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G981_H_PTO.png")]
    [MacroParameters(ParameterName = "XPosition", KeyName = "X", Name = "ISOAnalyzerLateralMillingXPositionName", ParameterType = typeof(double), IsOptional = false, UnitType = EnumUnitType.Length, Description = "ISOAnalyzerLateralMillingXPositionDescription", LineOrder = 8, Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G981_X_PTO.png")]
    [MacroParameters(ParameterName = "SecurityValue", KeyName = "Y", Name = "ISOAnalyzerSecurityValueName", ParameterType = typeof(double), IsOptional = true, DefaultText = "0.2", UnitType = EnumUnitType.Length, Description = "ISOAnalyzerSecurityValueDescription", LineOrder = 9, Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G981_Y_PTO.png")]
    [MacroParameters(ParameterName = "ZPosition", KeyName = "Z", Name = "ISOAnalyzerLateralMillingZPositionName", ParameterType = typeof(double), IsOptional = true, UnitType = EnumUnitType.Length, Description = "ISOAnalyzerLateralMillingZPositionDescription", LineOrder = 10, Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G981_Z_PTO.png")]
    [MacroParameters(ParameterName = "ToolNumber", KeyName = "T", Name = "ISOAnalyzerSpecialFunctionToolNumberName", ParameterType = typeof(int), IsOptional = true, UnitType = EnumUnitType.None, Description = "ISOAnalyzerSpecialFunctionToolNumberDescription", LineOrder = 11, Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G981_T_PTO.png")]
    [MacroParameters(ParameterName = "CorrectorToolNumber", KeyName = "D", Name = "ISOAnalyzerSpecialFunctionToolCorrectorName", ParameterType = typeof(int), IsOptional = true, DefaultText = "0", UnitType = EnumUnitType.None, Description = "ISOAnalyzerSpecialFunctionToolCorrectorDescription", LineOrder = 12, Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G981_D_PTO.png")]
    [MacroParameters(ParameterName = "ToolSpindleSpeed", KeyName = "S", Name = "ISOAnalyzerToolSpindleSpeedName", ParameterType = typeof(int), IsOptional = true, UnitType = EnumUnitType.SpindleSpeed, Description = "ISOAnalyzerToolSpindleSpeedDescription", LineOrder = 13, Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G981_S_PTO.png")]
    [Function(Name = "ISOAnalyzerLateralMillingCycleFunctionName", HelpIdent = "G981")]
    public class G981_LateralMillingCycle : MacroFunctionBase
    {
        #region Fields
        /// <summary>
        /// Action type
        /// </summary>
        private int actionType;

        /// <summary>
        /// SensOfWork
        /// </summary>
        private int sensOfWork;

        /// <summary>
        /// MachiningType
        /// </summary>
        private int machiningType;

        /// <summary>
        /// MachiningMode
        /// </summary>
        private int machiningMode;

        // Tool and corrector numbers written to the tool table together; the corrector's fallback
        // depends on whether the tool parameter is programmed in the block (see ReadParameters).
        private int toolNumber, correctorToolNumber;

        // Integer results of NumberParser.Evaluate, truncated by an int cast; spindleSetting is
        // passed to ParameterSetter both in PrepareSpindle and at the end of FinishMachining.
        private int machineSetting1, machineSetting2, machineSetting3, spindleSetting;

        /// <summary>
        /// Value of X machining
        /// </summary>
        private double xPosition;

        /// <summary>
        /// Gross diameter (Diameter to start machining)
        /// </summary>
        private double grossDiameter;

        /// <summary>
        /// Milling feed
        /// </summary>
        private double millingFeed;

        /// <summary>
        /// Value of Z machining
        /// </summary>
        private double zPosition;

        /// <summary>
        /// Security value
        /// </summary>
        private double securityValue;

        /// <summary>
        /// Orientation of the part
        /// </summary>
        private double orientation;

        // Read under the same parameter name string as orientation, but through
        // InstanceHolder36.GetValue and before the orientation field itself is loaded.
        private double programmedOrientation;

        /// <summary>
        /// The spindle speed of the current tool
        /// </summary>
        private int toolSpindleSpeed;
        #endregion

        /// <summary>
        /// Create a new instance from this current function
        /// </summary>
        /// <param name="_FunctionCodeElement">G-Code CodeElement that launch this instantiation</param>
        /// <returns>New instance of the current instance</returns>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            G981_LateralMillingCycle eClone;

            eClone = new G981_LateralMillingCycle();

            // The binder ties the new instance to the code element that launched it, so each G981
            // block gets its own fields instead of sharing this prototype's state.
            InterpreterRuntime.FunctionBinder.Initialize(eClone, _FunctionCodeElement);

            return eClone;
        }

        /// <inheritdoc/>
        protected override void InterpreteFunction()
        {
            // Parameters are read first because every later step reads the fields set here.
            ReadParameters();

            // The starter runs between reading and emitting motion; the matching finisher runs
            // only on the milling branch below, so a block with another action type ends right
            // after the approach.
            InterpreterRuntime.FunctionStarter.Run(this);

            PrepareSpindle();
            ApproachPart();

            // Only when actionType equals this table constant does the cycle cut and finish;
            // otherwise PrepareSpindle and ApproachPart are the whole effect of the block.
            if (actionType == InterpreterRuntime.NumericConstants.ReadInt32(253444))
            {
                // MillPart supplies only one coordinate and the feed, so it relies on the position
                // reached by ApproachPart just before it.
                MillPart();
                // FinishMachining runs before the finisher so its closing commands are issued
                // inside the cycle.
                FinishMachining();

                InterpreterRuntime.FunctionFinisher.Run(this);
            }
        }

        // Fills every cycle field from the block in a fixed order, because some later values
        // depend on earlier ones: grossDiameter is loaded before xPosition, whose bounds are
        // derived from it, and the tool number before the corrector, whose fallback depends on
        // whether the tool parameter was programmed. It ends with warnings for a tool radius equal
        // to a table constant, one conflicting mode/type pairing and one action type on two
        // control types.
        private void ReadParameters()
        {
            InterpretationDataChannel data;
            ActiveToolValue activeTool;

            // The data channel is chosen from the machine and spindle selected for this block's
            // context; it is used to find the active tool and is passed to GetCompensation.
            data = InterpreterRuntime.SingletonHolder0733.CreateChannel(
                InterpreterRuntime.SingletonHolder0163.SelectMachine(InterpreterRuntime.AxisIndexProvider.GetContext(this)),
                InterpreterRuntime.Sentinel5.SelectSpindle(InterpreterRuntime.AxisIndexProvider.GetContext(this)));
            // activeTool supplies the fallback tool number and, when the tool parameter is absent,
            // the fallback corrector.
            activeTool = InterpreterRuntime.InstanceHolder11312.GetActiveTool(data);

            // Initial tool flags come from four table constants; they are replaced later in this
            // method when machiningType matches a constant.
            InterpreterRuntime.SelfHolder062.SetToolFlags(this,
                InterpreterRuntime.NumericConstants.ReadInt32(253448) != 0,
                InterpreterRuntime.NumericConstants.ReadInt32(253452) != 0,
                InterpreterRuntime.NumericConstants.ReadInt32(253456) != 0,
                InterpreterRuntime.NumericConstants.ReadInt32(253460) != 0);

            // Each setting is evaluated in this block's context from a table integer, a table
            // double and two flags, then cast to int, so any fractional part is dropped.
            machineSetting1 = (int)InterpreterRuntime.NumberParser.Evaluate(InterpreterRuntime.AxisIndexProvider.GetContext(this),
                InterpreterRuntime.NumericConstants.ReadInt32(253464),
                InterpreterRuntime.NumericConstants.ReadDouble(253468),
                InterpreterRuntime.NumericConstants.ReadInt32(253476) != 0,
                InterpreterRuntime.NumericConstants.ReadInt32(253480) != 0);
            machineSetting2 = (int)InterpreterRuntime.NumberParser.Evaluate(InterpreterRuntime.AxisIndexProvider.GetContext(this),
                InterpreterRuntime.NumericConstants.ReadInt32(253484),
                InterpreterRuntime.NumericConstants.ReadDouble(253488),
                InterpreterRuntime.NumericConstants.ReadInt32(253496) != 0,
                InterpreterRuntime.NumericConstants.ReadInt32(253500) != 0);
            machineSetting3 = (int)InterpreterRuntime.NumberParser.Evaluate(InterpreterRuntime.AxisIndexProvider.GetContext(this),
                InterpreterRuntime.NumericConstants.ReadInt32(253504),
                InterpreterRuntime.NumericConstants.ReadDouble(253508),
                InterpreterRuntime.NumericConstants.ReadInt32(253516) != 0,
                InterpreterRuntime.NumericConstants.ReadInt32(253520) != 0);
            // spindleSetting is the only one of these four values read again, by PrepareSpindle
            // and FinishMachining.
            spindleSetting = (int)InterpreterRuntime.NumberParser.Evaluate(InterpreterRuntime.AxisIndexProvider.GetContext(this),
                InterpreterRuntime.NumericConstants.ReadInt32(253524),
                InterpreterRuntime.NumericConstants.ReadDouble(253528),
                InterpreterRuntime.NumericConstants.ReadInt32(253536) != 0,
                InterpreterRuntime.NumericConstants.ReadInt32(253540) != 0);

            programmedOrientation = InterpreterRuntime.InstanceHolder36.GetValue(this, InterpreterRuntime.StringTable.ReadString(2876));
            InterpreterRuntime.ColorPalette.GetCompensation(data);

            // ParameterLoader.Apply writes the block value into the ref field; the flags and
            // integers after the name come straight from the constant table.
            InterpreterRuntime.ParameterLoader.Apply(this, ref actionType, InterpreterRuntime.StringTable.ReadString(4852),
                InterpreterRuntime.NumericConstants.ReadInt32(253544) != 0,
                InterpreterRuntime.NumericConstants.ReadInt32(253548) != 0,
                InterpreterRuntime.NumericConstants.ReadInt32(253552),
                InterpreterRuntime.NumericConstants.ReadInt32(253556),
                InterpreterRuntime.NumericConstants.ReadInt32(253560));

            // machiningMode later selects the geometry in CalculateRadialPosition and takes part
            // in the mode/type warning at the end of this method.
            InterpreterRuntime.ParameterLoader.Apply(this, ref machiningMode, InterpreterRuntime.StringTable.ReadString(4855),
                InterpreterRuntime.NumericConstants.ReadInt32(253564) != 0,
                InterpreterRuntime.NumericConstants.ReadInt32(253568) != 0,
                InterpreterRuntime.NumericConstants.ReadInt32(253572),
                InterpreterRuntime.NumericConstants.ReadInt32(253576),
                InterpreterRuntime.NumericConstants.ReadInt32(253580));

            // MacroBlockWriter.Invoke loads double parameters by ref; orientation is later placed
            // in the sixth coordinate slot of the first move in PrepareSpindle.
            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref orientation, InterpreterRuntime.StringTable.ReadString(2876),
                InterpreterRuntime.NumericConstants.ReadInt32(253584) != 0,
                InterpreterRuntime.NumericConstants.ReadInt32(253588) != 0,
                InterpreterRuntime.NumericConstants.ReadInt32(253616) != 0,
                InterpreterRuntime.NumericConstants.ReadInt32(253620) != 0,
                InterpreterRuntime.NumericConstants.ReadDouble(253592),
                InterpreterRuntime.NumericConstants.ReadDouble(253600),
                InterpreterRuntime.NumericConstants.ReadDouble(253608));

            // machiningType selects branches in PrepareSpindle, ApproachPart, MillPart and
            // FinishMachining, and in this method also the tool-flag reset and the warning.
            InterpreterRuntime.ParameterLoader.Apply(this, ref machiningType, InterpreterRuntime.StringTable.ReadString(9089),
                InterpreterRuntime.NumericConstants.ReadInt32(253624) != 0,
                InterpreterRuntime.NumericConstants.ReadInt32(253628) != 0,
                InterpreterRuntime.NumericConstants.ReadInt32(253632),
                InterpreterRuntime.NumericConstants.ReadInt32(253636),
                InterpreterRuntime.NumericConstants.ReadInt32(253640));

            // sensOfWork decides the sign adjustments in CalculateRadialPosition.
            InterpreterRuntime.ParameterLoader.Apply(this, ref sensOfWork, InterpreterRuntime.StringTable.ReadString(9077),
                InterpreterRuntime.NumericConstants.ReadInt32(253644) != 0,
                InterpreterRuntime.NumericConstants.ReadInt32(253648) != 0,
                InterpreterRuntime.NumericConstants.ReadInt32(253652),
                InterpreterRuntime.NumericConstants.ReadInt32(253656),
                InterpreterRuntime.NumericConstants.ReadInt32(253660));

            // The null fifth argument leaves millingFeed with only the two table values that
            // follow; ApproachPart compares the feed to a constant to pick a motion mode, and
            // MillPart uses it as the cutting feed.
            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref millingFeed, InterpreterRuntime.StringTable.ReadString(8338),
                InterpreterRuntime.NumericConstants.ReadInt32(253664) != 0,
                InterpreterRuntime.NumericConstants.ReadInt32(253668) != 0,
                InterpreterRuntime.NumericConstants.ReadInt32(253680) != 0,
                InterpreterRuntime.NumericConstants.ReadInt32(253684) != 0,
                null,
                InterpreterRuntime.NumericConstants.ReadDouble(253672),
                InterpreterRuntime.NumericConstants.ReadDouble(253688));

            // Unlike the other parameters, the fifth argument here is itself computed by
            // NumberParser.Evaluate in this block's context rather than read as a plain constant.
            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref grossDiameter, InterpreterRuntime.StringTable.ReadString(9074),
                InterpreterRuntime.NumericConstants.ReadInt32(253696) != 0,
                InterpreterRuntime.NumericConstants.ReadInt32(253700) != 0,
                InterpreterRuntime.NumericConstants.ReadInt32(253732) != 0,
                InterpreterRuntime.NumericConstants.ReadInt32(253736) != 0,
                InterpreterRuntime.NumberParser.Evaluate(InterpreterRuntime.AxisIndexProvider.GetContext(this),
                    InterpreterRuntime.NumericConstants.ReadInt32(253704),
                    InterpreterRuntime.NumericConstants.ReadDouble(253708),
                    InterpreterRuntime.NumericConstants.ReadInt32(253716) != 0,
                    InterpreterRuntime.NumericConstants.ReadInt32(253720) != 0),
                InterpreterRuntime.NumericConstants.ReadDouble(253724),
                InterpreterRuntime.NumericConstants.ReadDouble(253740));

            // The last two arguments are derived from grossDiameter, so grossDiameter must be
            // loaded first; for grossDiameter 80 they are 80 times the table factor and 80.
            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref xPosition, InterpreterRuntime.StringTable.ReadString(2879),
                InterpreterRuntime.NumericConstants.ReadInt32(253748) != 0,
                InterpreterRuntime.NumericConstants.ReadInt32(253752) != 0,
                InterpreterRuntime.NumericConstants.ReadInt32(253764) != 0,
                InterpreterRuntime.NumericConstants.ReadInt32(253768) != 0,
                null,
                grossDiameter * InterpreterRuntime.NumericConstants.ReadDouble(253756),
                grossDiameter);

            // securityValue is added to the gross-diameter term in both geometries of
            // CalculateRadialPosition.
            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref securityValue, InterpreterRuntime.StringTable.ReadString(2873),
                InterpreterRuntime.NumericConstants.ReadInt32(253772) != 0,
                InterpreterRuntime.NumericConstants.ReadInt32(253776) != 0,
                InterpreterRuntime.NumericConstants.ReadInt32(253796) != 0,
                InterpreterRuntime.NumericConstants.ReadInt32(253800) != 0,
                InterpreterRuntime.NumericConstants.ReadDouble(253780),
                InterpreterRuntime.NumericConstants.ReadDouble(253788),
                InterpreterRuntime.NumericConstants.ReadDouble(253804));

            // zPosition is used only when ApproachPart finds the same parameter present in the
            // block.
            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref zPosition, InterpreterRuntime.StringTable.ReadString(3165),
                InterpreterRuntime.NumericConstants.ReadInt32(253812) != 0,
                InterpreterRuntime.NumericConstants.ReadInt32(253816) != 0,
                InterpreterRuntime.NumericConstants.ReadInt32(253820) != 0,
                InterpreterRuntime.NumericConstants.ReadInt32(253824) != 0,
                null,
                InterpreterRuntime.NumericConstants.ReadDouble(253828),
                InterpreterRuntime.NumericConstants.ReadDouble(253836));

            // toolSpindleSpeed is applied in ApproachPart only when this parameter is present in
            // the block.
            InterpreterRuntime.ParameterLoader.Apply(this, ref toolSpindleSpeed, InterpreterRuntime.StringTable.ReadString(9003),
                InterpreterRuntime.NumericConstants.ReadInt32(253844) != 0,
                InterpreterRuntime.NumericConstants.ReadInt32(253848) != 0,
                null,
                InterpreterRuntime.NumericConstants.ReadDouble(253852),
                InterpreterRuntime.NumericConstants.ReadDouble(253860));

            // The active tool's number, wrapped by ActiveToolNumberReader, is passed ahead of the
            // two table values.
            InterpreterRuntime.ParameterLoader.Apply(this, ref toolNumber, InterpreterRuntime.StringTable.ReadString(1480),
                InterpreterRuntime.NumericConstants.ReadInt32(253868) != 0,
                InterpreterRuntime.NumericConstants.ReadInt32(253872) != 0,
                InterpreterRuntime.ActiveToolNumberReader.Wrap(activeTool),
                InterpreterRuntime.NumericConstants.ReadDouble(253876),
                InterpreterRuntime.NumericConstants.ReadDouble(253884));

            // Presence of the tool parameter, checked by the same name string used for toolNumber,
            // decides the corrector fallback: a table constant when it is programmed, the active
            // tool's corrector when it is not.
            if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(1480)))
            {
                InterpreterRuntime.ParameterLoader.Apply(this, ref correctorToolNumber, InterpreterRuntime.StringTable.ReadString(9000),
                    InterpreterRuntime.NumericConstants.ReadInt32(253892) != 0,
                    InterpreterRuntime.NumericConstants.ReadInt32(253896) != 0,
                    InterpreterRuntime.NumericConstants.ReadDouble(253900),
                    InterpreterRuntime.NumericConstants.ReadDouble(253908),
                    InterpreterRuntime.NumericConstants.ReadDouble(253916));
            }
            else
            {
                InterpreterRuntime.ParameterLoader.Apply(this, ref correctorToolNumber, InterpreterRuntime.StringTable.ReadString(9000),
                    InterpreterRuntime.NumericConstants.ReadInt32(253924) != 0,
                    InterpreterRuntime.NumericConstants.ReadInt32(253928) != 0,
                    InterpreterRuntime.SelfHolder0082.GetCorrector(activeTool),
                    InterpreterRuntime.NumericConstants.ReadDouble(253932),
                    InterpreterRuntime.NumericConstants.ReadDouble(253940));
            }

            // The tool and corrector are written and their offset set before any radius lookup, so
            // every GetToolRadius call below and in CalculateRadialPosition happens after this.
            InterpreterRuntime.TableHolder.WriteParameter(this, toolNumber, correctorToolNumber);
            InterpreterRuntime.StaticHolder094.SetOffset(this, toolNumber, correctorToolNumber);

            // Reports a warning when the tool radius equals a table constant.
            if (InterpreterRuntime.FeedModeReader.GetToolRadius(this) == InterpreterRuntime.NumericConstants.ReadDouble(253948))
            {
                InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.ReadString(38152), null);
            }

            // One specific pairing of machiningMode and machiningType raises a warning carrying
            // both values.
            if (machiningMode == InterpreterRuntime.NumericConstants.ReadInt32(253956) && machiningType == InterpreterRuntime.NumericConstants.ReadInt32(253960))
            {
                List<object> oCheckList;

                oCheckList = InterpreterRuntime.ObjectListFactory.CreateList();
                // The list holds one formatted entry with both parameter names and their boxed
                // values, passed with the warning text.
                InterpreterRuntime.ListAdder.Add(oCheckList, InterpreterRuntime.SingletonHolder0822.Format(
                    InterpreterRuntime.StringTable.ReadString(4855), InterpreterRuntime.ValueBoxer.Box(ref machiningMode),
                    InterpreterRuntime.StringTable.ReadString(36283), InterpreterRuntime.ValueBoxer.Box(ref machiningType)));
                InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.ReadString(13810), oCheckList);
            }

            // When machiningType equals this constant, the tool flags set at the start are
            // replaced by a second set from the table.
            if (machiningType == InterpreterRuntime.NumericConstants.ReadInt32(253964))
            {
                InterpreterRuntime.SelfHolder062.SetToolFlags(this,
                    InterpreterRuntime.NumericConstants.ReadInt32(253968) != 0,
                    InterpreterRuntime.NumericConstants.ReadInt32(253972) != 0,
                    InterpreterRuntime.NumericConstants.ReadInt32(253976) != 0,
                    InterpreterRuntime.NumericConstants.ReadInt32(253980) != 0);
            }

            // For one action type, a warning is raised only when the control type read from
            // InstanceHolder1242 matches one of two table constants.
            if (actionType == InterpreterRuntime.NumericConstants.ReadInt32(253984))
            {
                if (InterpreterRuntime.InstanceHolder1242.GetControlType(this) == InterpreterRuntime.NumericConstants.ReadInt32(253988) ||
                    InterpreterRuntime.InstanceHolder1242.GetControlType(this) == InterpreterRuntime.NumericConstants.ReadInt32(253992))
                {
                    InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.ReadString(38615), null);
                }
            }
        }

        // Issues the setup before the approach: the spindle setting, a feed limit from the table,
        // a move carrying only the orientation value, then one of two setups chosen by
        // machiningType. It reads only fields set by ReadParameters.
        private void PrepareSpindle()
        {
            InterpreterRuntime.ParameterSetter.Set(this, spindleSetting);
            InterpreterRuntime.SliderHolder.Apply(this, spindleSetting, null);
            InterpreterRuntime.FeedLimitApplier.Apply(this, InterpreterRuntime.NumericConstants.ReadDouble(253996));

            // Only the sixth coordinate slot is filled, so this move carries orientation alone and
            // leaves every other argument null.
            InterpreterRuntime.MoveCommandWriter.Write(this, null, null, null, null, null, orientation, null, null, null, null, null, null, null, null);

            // machiningType is tested here and again in ApproachPart, MillPart and
            // FinishMachining, each time against its own table constant; this side runs
            // SingletonHolder007 and SelfHolder118, the other InstanceHolder073.
            if (machiningType == InterpreterRuntime.NumericConstants.ReadInt32(254004))
            {
                InterpreterRuntime.SingletonHolder007.Apply(this,
                    InterpreterRuntime.NumericConstants.ReadInt32(254008) != 0,
                    InterpreterRuntime.NumericConstants.ReadInt32(254012) != 0);
                InterpreterRuntime.SelfHolder118.Apply(this);
            }
            else
            {
                InterpreterRuntime.InstanceHolder073.Apply(this, InterpreterRuntime.NumericConstants.ReadInt32(254016) != 0);
            }
        }

        // Closes the milling branch: for one machiningType value Sentinel54 runs, then
        // spindleSetting is passed to ParameterSetter again, repeating the first call in
        // PrepareSpindle.
        private void FinishMachining()
        {
            if (machiningType == InterpreterRuntime.NumericConstants.ReadInt32(254020))
            {
                InterpreterRuntime.Sentinel54.Apply(this);
            }

            InterpreterRuntime.ParameterSetter.Set(this, spindleSetting);
        }

        // Moves to the start point: a pre-step hook, a motion mode chosen by millingFeed, an
        // optional spindle speed, then one positioning move whose slot layout depends on
        // machiningType and on whether Z was programmed, then StepCompleter.
        private void ApproachPart()
        {
            InterpreterRuntime.PreStepHandler.Run(this);

            // A feed below the table constant selects MotionEnder; any other feed, including one
            // equal to the constant, selects InstanceHolder575.
            if (millingFeed < InterpreterRuntime.NumericConstants.ReadDouble(254024))
            {
                InterpreterRuntime.MotionEnder.Apply(this);
            }
            else
            {
                InterpreterRuntime.InstanceHolder575.Apply(this);
            }

            if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(9003)))
            {
                // The programmed speed goes to the spindle returned by SingletonHolder119, and
                // only when the parameter appears in the block.
                InterpreterRuntime.StaticHolder056.SetSpindle(this, InterpreterRuntime.SingletonHolder119.GetSpindle(this), toolSpindleSpeed);
            }

            // Z presence is read once and reused in both machiningType branches.
            bool bZIsPresent = InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(3165));

            // In this branch the radial position goes in the second coordinate slot next to X; in
            // the other branch it goes in the sixth slot, the one orientation uses in
            // PrepareSpindle.
            if (machiningType == InterpreterRuntime.NumericConstants.ReadInt32(254032))
            {
                if (bZIsPresent)
                {
                    InterpreterRuntime.MoveCommandWriter.Write(this, xPosition, CalculateRadialPosition(), zPosition,
                        null, null, null, null, null, null, null, null, null, null, null);
                }
                else
                {
                    // Without Z in the block, the Z slot stays null.
                    InterpreterRuntime.MoveCommandWriter.Write(this, xPosition, CalculateRadialPosition(),
                        null, null, null, null, null, null, null, null, null, null, null, null);
                }
            }
            else if (bZIsPresent)
            {
                double dRadialPosition = CalculateRadialPosition();

                InterpreterRuntime.MoveCommandWriter.Write(this, xPosition, null, zPosition, null, null, dRadialPosition,
                    null, null, null, null, null, null, null, null);
            }
            else
            {
                InterpreterRuntime.MoveCommandWriter.Write(this, xPosition, null, null, null, null, CalculateRadialPosition(),
                    null, null, null, null, null, null, null, null);
            }

            // Called after the single positioning move, pairing with PreStepHandler at the start
            // of the method.
            InterpreterRuntime.StepCompleter.Complete(this);
        }

        // Cuts with one linear move at millingFeed to CalculateDiameterPosition, placed in the
        // second or sixth slot depending on machiningType; the result is recomputed here rather
        // than reused from the approach.
        private void MillPart()
        {
            if (machiningType == InterpreterRuntime.NumericConstants.ReadInt32(254036))
            {
                InterpreterRuntime.LinearMoveWriter.Write(this, null, CalculateDiameterPosition(),
                    null, null, null, null, null, null, null, null, null, millingFeed, null, null, null);
            }
            else
            {
                InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, CalculateDiameterPosition(),
                    null, null, null, null, null, millingFeed, null, null, null);
            }
        }

        // Computes the approach coordinate from the fields and the current tool radius, which is
        // read again on each call, so it must run after ReadParameters has set the tool.
        // machiningMode picks one of two geometries; the final sign is then set by sensOfWork
        // alone.
        private double CalculateRadialPosition()
        {
            double dPosition;

            // In this mode the position is built from grossDiameter divided by table constants,
            // with securityValue and the tool radius added.
            if (machiningMode == InterpreterRuntime.NumericConstants.ReadInt32(254040))
            {
                // X below a table constant uses the plain diameter term; otherwise the scaled X
                // raised to a table power is subtracted from the scaled diameter raised to a table
                // power under Sqrt before the additions.
                if (xPosition < InterpreterRuntime.NumericConstants.ReadDouble(254044))
                {
                    dPosition = grossDiameter / InterpreterRuntime.NumericConstants.ReadDouble(254052) + securityValue + InterpreterRuntime.FeedModeReader.GetToolRadius(this);
                }
                else
                {
                    dPosition = InterpreterRuntime.InstanceHolder0083.Sqrt(
                                    InterpreterRuntime.InstanceHolder0026.Pow(grossDiameter / InterpreterRuntime.NumericConstants.ReadDouble(254060), InterpreterRuntime.NumericConstants.ReadDouble(254068)) -
                                    InterpreterRuntime.InstanceHolder0026.Pow(xPosition / InterpreterRuntime.NumericConstants.ReadDouble(254076), InterpreterRuntime.NumericConstants.ReadDouble(254084)))
                                + securityValue + InterpreterRuntime.FeedModeReader.GetToolRadius(this);
                }

                // On two control types the tool radius is applied once more: for one sensOfWork
                // value the subtraction cancels the radius added above, for any other value the
                // radius is counted twice, e.g. radius 5 gives 0 or 10 in total.
                if (InterpreterRuntime.InstanceHolder1242.GetControlType(this) == InterpreterRuntime.NumericConstants.ReadInt32(254092) ||
                    InterpreterRuntime.InstanceHolder1242.GetControlType(this) == InterpreterRuntime.NumericConstants.ReadInt32(254096))
                {
                    if (sensOfWork == InterpreterRuntime.NumericConstants.ReadInt32(254100))
                    {
                        dPosition -= InterpreterRuntime.FeedModeReader.GetToolRadius(this);
                    }
                    else
                    {
                        dPosition += InterpreterRuntime.FeedModeReader.GetToolRadius(this);
                    }
                }
            }
            else
            {
                // The other mode takes an angle from InstanceHolder0324.Calculate applied to the
                // scaled X divided by the scaled gross diameter plus securityValue.
                double dAngle = InterpreterRuntime.InstanceHolder0324.Calculate(
                    xPosition / InterpreterRuntime.NumericConstants.ReadDouble(254104) /
                    (grossDiameter / InterpreterRuntime.NumericConstants.ReadDouble(254112) + securityValue));
                // dPartOffset is the inverted angle value times the scaled X.
                double dPartOffset = InterpreterRuntime.InstanceHolder0603.Invert(dAngle) * (xPosition / InterpreterRuntime.NumericConstants.ReadDouble(254120));

                // When AdjustRadius for this angle equals a table constant, the part offset falls
                // back to the scaled gross diameter plus securityValue, the same term the first
                // mode uses before its tool radius.
                if (InterpreterRuntime.SelfHolder0522.AdjustRadius(this, dAngle) == InterpreterRuntime.NumericConstants.ReadDouble(254128))
                {
                    dPartOffset = grossDiameter / InterpreterRuntime.NumericConstants.ReadDouble(254136) + securityValue;
                }

                // dToolOffset is the tool radius scaled by the cosine of the angle.
                double dToolOffset = InterpreterRuntime.InstanceHolder102.Cosine(dAngle) * InterpreterRuntime.FeedModeReader.GetToolRadius(this);

                // Two control types, each compared against its own table constant, take the part
                // offset alone; every other control type adds dToolOffset.
                if (InterpreterRuntime.InstanceHolder1242.GetControlType(this) == InterpreterRuntime.NumericConstants.ReadInt32(254144) ||
                    InterpreterRuntime.InstanceHolder1242.GetControlType(this) == InterpreterRuntime.NumericConstants.ReadInt32(254148))
                {
                    dPosition = dPartOffset;
                }
                else
                {
                    dPosition = dPartOffset + dToolOffset;
                }
            }

            // Every path ends here: Abs discards any sign computed above, and for any sensOfWork
            // other than the matched constant the magnitude is multiplied by a table factor.
            if (sensOfWork == InterpreterRuntime.NumericConstants.ReadInt32(254152))
            {
                dPosition = InterpreterRuntime.MathOps.Abs(dPosition);
            }
            else
            {
                dPosition = InterpreterRuntime.MathOps.Abs(dPosition) * InterpreterRuntime.NumericConstants.ReadDouble(254156);
            }

            return dPosition;
        }

        // Scales the radial position by a table factor; each call recomputes
        // CalculateRadialPosition, so it uses the fields and tool radius current at that moment.
        private double CalculateDiameterPosition()
        {
            return CalculateRadialPosition() * InterpreterRuntime.NumericConstants.ReadDouble(254164);
        }
    }
}
