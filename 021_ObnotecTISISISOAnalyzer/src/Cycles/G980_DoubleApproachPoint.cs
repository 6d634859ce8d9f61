/*
 * Interprets one G980 macro call by reading up to ten optional parameters into fields, reporting
 * warnings for inconsistent combinations, and then acting on those fields. It writes one move
 * built from whichever production-coordinate keys are present, then handles any M-code and
 * spindle-speed request. InterpreteFunction fixes the order: ReadingCurrentParameterValues fills
 * the fields, FunctionStarter runs, InterpretingCurrentParameterValues emits output from those
 * fields, and FunctionFinisher closes the call. The fields are the only state the two halves
 * share. CreateInstance gives every code element its own object, so one call's values never reach
 * another. Keys, flags and limits are read from InterpreterRuntime tables by numeric id.
 */
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    // Declares the macro's ten parameters in LineOrder 1 to 10. All of them are optional. By their
    // ParameterName, X, Y and Z hold production positions, U, V and W hold setting positions, and
    // T, D, M and S hold tool, corrector, M code and spindle speed. Only D carries a DefaultText
    // ("0"). The six positions are typed double with length units and the rest int, which matches
    // the field types below.
    [Function(HelpIdent = "G980", Name = "ISOAnalyzerDoubleApproachPositionName")]
    [MacroParameters(LineOrder = 1, KeyName = "X", ParameterName = "XPositionInProduction", IsOptional = true, Name = "ISOAnalyzerrDoubleApproachPositionPositionXProductionName", UnitType = EnumUnitType.Length, ParameterType = typeof(double), Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G980_X_ALL.png", Description = "ISOAnalyzerDoubleApproachPositionPositionXProductionDescription")]
    [MacroParameters(LineOrder = 2, KeyName = "U", ParameterName = "XPositionInSetting", IsOptional = true, Name = "ISOAnalyzerrDoubleApproachPositionPositionXSettingName", UnitType = EnumUnitType.Length, ParameterType = typeof(double), Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G980_U_ALL.png", Description = "ISOAnalyzerDoubleApproachPositionPositionXSettingDescription")]
    [MacroParameters(LineOrder = 3, KeyName = "Y", ParameterName = "YPositionInProduction", IsOptional = true, Name = "ISOAnalyzerrDoubleApproachPositionPositionYProductionName", UnitType = EnumUnitType.Length, ParameterType = typeof(double), Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G980_Y_ALL.png", Description = "ISOAnalyzerDoubleApproachPositionPositionYProductionDescription")]
    [MacroParameters(LineOrder = 4, KeyName = "V", ParameterName = "YPositionInSetting", IsOptional = true, Name = "ISOAnalyzerrDoubleApproachPositionPositionYSettingName", UnitType = EnumUnitType.Length, ParameterType = typeof(double), Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G980_V_ALL.png", Description = "ISOAnalyzerDoubleApproachPositionPositionYSettingDescription")]
    [MacroParameters(LineOrder = 5, KeyName = "Z", ParameterName = "ZPositionInProduction", IsOptional = true, Name = "ISOAnalyzerrDoubleApproachPositionPositionZProductionName", UnitType = EnumUnitType.Length, ParameterType = typeof(double), Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G980_Z_ALL.png", Description = "ISOAnalyzerDoubleApproachPositionPositionZProductionDescription")]
    [MacroParameters(LineOrder = 6, KeyName = "W", ParameterName = "ZPositionInSetting", IsOptional = true, Name = "ISOAnalyzerrDoubleApproachPositionPositionZSettingName", UnitType = EnumUnitType.Length, ParameterType = typeof(double), Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G980_W_ALL.png", Description = "ISOAnalyzerDoubleApproachPositionPositionZSettingDescription")]
    [MacroParameters(LineOrder = 7, KeyName = "T", ParameterName = "ToolNumber", IsOptional = true, Name = "ISOAnalyzerSpecialFunctionToolNumberName", UnitType = EnumUnitType.None, ParameterType = typeof(int), Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G980_T_ALL.png", Description = "ISOAnalyzerSpecialFunctionToolNumberDescription")]
    [MacroParameters(LineOrder = 8, KeyName = "D", ParameterName = "CorrectorToolNumber", IsOptional = true, Name = "ISOAnalyzerSpecialFunctionToolCorrectorName", DefaultText = "0", UnitType = EnumUnitType.None, ParameterType = typeof(int), Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G980_D_ALL.png", Description = "ISOAnalyzerSpecialFunctionToolCorrectorDescription")]
    [MacroParameters(LineOrder = 9, KeyName = "M", ParameterName = "MCode", IsOptional = true, Name = "ISOAnalyzerMCodeName", UnitType = EnumUnitType.None, ParameterType = typeof(int), Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G980_M_ALL.png", Description = "ISOAnalyzerMCodeDescription")]
    [MacroParameters(LineOrder = 10, KeyName = "S", ParameterName = "SpindleSpeed", IsOptional = true, Name = "ISOAnalyzerSpindleSpeedName", UnitType = EnumUnitType.SpindleSpeed, ParameterType = typeof(int), Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G980_S_ALL.png", Description = "ISOAnalyzerSpindleSpeedDescription")]

    public partial class G980_DoubleApproachPoint : MacroFunctionBase
    {
        // Filled from the key tested first in each axis condition below. When its key is present,
        // this field, not its setting partner, also feeds the setting field's load.
        private double XApproachInProduction;
        // Loaded after XApproachInProduction because that load receives the production value. In a
        // move it is used only when InstanceType does not match the branch constant.
        private double XApproachInSetting;
        private double YApproachInProduction;
        private double YApproachInSetting;
        private double ZApproachInProduction;
        private double ZApproachInSetting;
        // Tool number written to TableHolder during reading. It is passed to SetOffset only when
        // the tool key itself is present.
        private int TNumber;
        // Loaded after TNumber. The source of its extra argument depends on whether the tool key
        // was given.
        private int CorrectorNumber;
        // M code that is split into SpindlePlc and a table position when a spindle speed is also
        // given. Otherwise it is handed on whole.
        private int MCodePlc;
        private int SpindleSpeed;
        // Integer cast of NumberParser.Evaluate. Every move branch compares it with its own
        // constant to choose the production or setting coordinates.
        private int InstanceType;
        // Set only in the M-code branch as the floor of MCodePlc over a constant. It is then
        // passed to whichever spindle handler the remainder selects.
        private int SpindlePlc;

        // Builds an object whose fields all keep their default of 0 until
        // ReadingCurrentParameterValues runs.
        public G980_DoubleApproachPoint()
        { }

        // Returns a new object bound through FunctionBinder instead of returning this. The fields
        // written during interpretation therefore belong to that code element alone.
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            G980_DoubleApproachPoint _NewInstance = new G980_DoubleApproachPoint();
            // Binding happens before the instance is returned, so InterpreteFunction can query
            // parameter presence on it right away.
            InterpreterRuntime.FunctionBinder.Initialize(_NewInstance, _FunctionCodeElement);
            return _NewInstance;
        }

        // Reading must come before InterpretingCurrentParameterValues, which only consumes fields
        // and never reads parameters itself. Reversing the two would emit moves and spindle
        // commands from zeros.
        protected override void InterpreteFunction()
        {
            ReadingCurrentParameterValues();
            // Runs between reading and output, so every warning from the reading step is reported
            // before the starter call.
            InterpreterRuntime.FunctionStarter.Run(this);
            this.InterpretingCurrentParameterValues();
            InterpreterRuntime.FunctionFinisher.Run(this);
        }

        #region Interpreting current parameters values

        // Fills every field and reports warnings in an order that matters. The instance type and
        // the active-tool value come first. The Configure calls and the warnings only inspect
        // presence. Production coordinates are loaded before their setting partners, and the tool
        // number before the corrector. Both tool values reach TableHolder at the end.
        private void ReadingCurrentParameterValues()
        {
            // Evaluates over this call's axis context with one int, one double and two flag
            // constants. The result is truncated to int and used later only to choose between
            // coordinate sets.
            this.InstanceType = (int)InterpreterRuntime.NumberParser.Evaluate(InterpreterRuntime.AxisIndexProvider.GetContext(this)
                , InterpreterRuntime.NumericConstants.ReadInt32(253004)
                , InterpreterRuntime.NumericConstants.ReadDouble(253008)
                , InterpreterRuntime.NumericConstants.ReadInt32(253016) != 0
                , InterpreterRuntime.NumericConstants.ReadInt32(253020) != 0);

            // Se calcula el estado de la herramienta
            ActiveToolValue TV = ServiceLocator.InstanceHolder11312.GetActiveTool(
                ServiceLocator.SingletonHolder0733.CreateChannel(
                    ServiceLocator.SingletonHolder0163.SelectMachine(InterpreterRuntime.AxisIndexProvider.GetContext(this))
                    , ServiceLocator.Sentinel5.SelectSpindle(InterpreterRuntime.AxisIndexProvider.GetContext(this))));

            // Each axis pair triggers one SelfHolder062.Configure call with its own four flags.
            // The pair is the production key or its setting partner, here the two keys later
            // loaded into the X fields. Because of the ||, a pair with both keys present still
            // configures once, and all three pairs given means three calls.
            if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(2879))
                || InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(8329)))
            {
                ServiceLocator.SelfHolder062.Configure(this
                    , InterpreterRuntime.NumericConstants.ReadInt32(253024) != 0
                    , InterpreterRuntime.NumericConstants.ReadInt32(253028) != 0
                    , InterpreterRuntime.NumericConstants.ReadInt32(253032) != 0
                    , InterpreterRuntime.NumericConstants.ReadInt32(253036) != 0);
            }
            // The same for the key pair loaded into the Y fields, with its own flag constants.
            if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(2873))
                || InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(8332)))
            {
                ServiceLocator.SelfHolder062.Configure(this
                    , InterpreterRuntime.NumericConstants.ReadInt32(253040) != 0
                    , InterpreterRuntime.NumericConstants.ReadInt32(253044) != 0
                    , InterpreterRuntime.NumericConstants.ReadInt32(253048) != 0
                    , InterpreterRuntime.NumericConstants.ReadInt32(253052) != 0);
            }
            // The same for the key pair loaded into the Z fields, with its own flag constants.
            if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(3165))
                || InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(8335)))
            {
                ServiceLocator.SelfHolder062.Configure(this
                    , InterpreterRuntime.NumericConstants.ReadInt32(253056) != 0
                    , InterpreterRuntime.NumericConstants.ReadInt32(253060) != 0
                    , InterpreterRuntime.NumericConstants.ReadInt32(253064) != 0
                    , InterpreterRuntime.NumericConstants.ReadInt32(253068) != 0);
            }

            // ParameterList is rebuilt for every warning, so no report's arguments carry over into
            // the next one.
            List<object> ParameterList;
            // Warns when none of the three production-coordinate keys is present. Reading still
            // continues. The move section then writes nothing, because each of its branches needs
            // at least one of these keys.
            if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(2879)) == false
                && InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(2873)) == false
                && InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(3165)) == false)
            {
                ParameterList = new List<object>();
                ParameterList.Add(InterpreterRuntime.StringTable.ReadString(33946));
                InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.ReadString(13587), ParameterList);
            }

            // An X setting key given without its production key is reported by naming the missing
            // production key. The setting value is still loaded below. No move uses it, because
            // the move branches test only the production keys.
            if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(2879)) == false
                && InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(8329)) == true)
            {
                ParameterList = new List<object>();
                ParameterList.Add(InterpreterRuntime.StringTable.ReadString(2879));
                InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.ReadString(13587), ParameterList);
            }

            // The same check for the Y pair, naming the missing Y production key.
            if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(2873)) == false
                && InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(8332)) == true)
            {
                ParameterList = new List<object>();
                ParameterList.Add(InterpreterRuntime.StringTable.ReadString(2873));
                InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.ReadString(13587), ParameterList);
            }

            // The same check for the Z pair, naming the missing Z production key.
            if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(3165)) == false
                && InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(8335)) == true)
            {
                ParameterList = new List<object>();
                ParameterList.Add(InterpreterRuntime.StringTable.ReadString(3165));
                InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.ReadString(13587), ParameterList);
            }

            // A spindle speed without an M code is reported by naming the M-code key. Spindle
            // handling is reachable only through the M-code branch, so the speed would otherwise
            // be dropped silently.
            if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(9003)) == true
                && InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(7801)) == false)
            {
                ParameterList = new List<object>();
                ParameterList.Add(InterpreterRuntime.StringTable.ReadString(7801));
                InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.ReadString(13587), ParameterList);
            }

            // Loads the production X coordinate with four flags and two limits. The null seventh
            // argument contrasts with the setting loads, which pass the matching production value
            // in that slot.
            InterpreterRuntime.MacroBlockWriter.Invoke(this
                , ref XApproachInProduction, InterpreterRuntime.StringTable.ReadString(2879)
                , InterpreterRuntime.NumericConstants.ReadInt32(253072) != 0
                , InterpreterRuntime.NumericConstants.ReadInt32(253076) != 0
                , InterpreterRuntime.NumericConstants.ReadInt32(253080) != 0
                , InterpreterRuntime.NumericConstants.ReadInt32(253084) != 0
                , null
                , InterpreterRuntime.NumericConstants.ReadDouble(253088)
                , InterpreterRuntime.NumericConstants.ReadDouble(253096));
            // Production Y, same pattern with its own constants.
            InterpreterRuntime.MacroBlockWriter.Invoke(this
                , ref YApproachInProduction, InterpreterRuntime.StringTable.ReadString(2873)
                , InterpreterRuntime.NumericConstants.ReadInt32(253104) != 0
                , InterpreterRuntime.NumericConstants.ReadInt32(253108) != 0
                , InterpreterRuntime.NumericConstants.ReadInt32(253112) != 0
                , InterpreterRuntime.NumericConstants.ReadInt32(253116) != 0
                , null
                , InterpreterRuntime.NumericConstants.ReadDouble(253120)
                , InterpreterRuntime.NumericConstants.ReadDouble(253128));
            // Production Z, same pattern with its own constants.
            InterpreterRuntime.MacroBlockWriter.Invoke(this
                , ref ZApproachInProduction, InterpreterRuntime.StringTable.ReadString(3165)
                , InterpreterRuntime.NumericConstants.ReadInt32(253136) != 0
                , InterpreterRuntime.NumericConstants.ReadInt32(253140) != 0
                , InterpreterRuntime.NumericConstants.ReadInt32(253144) != 0
                , InterpreterRuntime.NumericConstants.ReadInt32(253148) != 0
                , null
                , InterpreterRuntime.NumericConstants.ReadDouble(253152)
                , InterpreterRuntime.NumericConstants.ReadDouble(253160));

            // Setting coordinates are loaded after the production ones because each passes the
            // already-loaded production value, wrapped as double?, in the seventh slot. Moving
            // these calls earlier would hand over the field's previous value instead, which is 0
            // on a fresh instance.
            InterpreterRuntime.MacroBlockWriter.Invoke(this
                , ref XApproachInSetting, InterpreterRuntime.StringTable.ReadString(8329)
                , InterpreterRuntime.NumericConstants.ReadInt32(253168) != 0
                , InterpreterRuntime.NumericConstants.ReadInt32(253172) != 0
                , InterpreterRuntime.NumericConstants.ReadInt32(253176) != 0
                , InterpreterRuntime.NumericConstants.ReadInt32(253180) != 0
                , new double?(this.XApproachInProduction)
                , InterpreterRuntime.NumericConstants.ReadDouble(253184)
                , InterpreterRuntime.NumericConstants.ReadDouble(253192));
            // Setting Y receives YApproachInProduction, so it depends on that load having already
            // run.
            InterpreterRuntime.MacroBlockWriter.Invoke(this
                , ref YApproachInSetting, InterpreterRuntime.StringTable.ReadString(8332)
                , InterpreterRuntime.NumericConstants.ReadInt32(253200) != 0
                , InterpreterRuntime.NumericConstants.ReadInt32(253204) != 0
                , InterpreterRuntime.NumericConstants.ReadInt32(253208) != 0
                , InterpreterRuntime.NumericConstants.ReadInt32(253212) != 0
                , new double?(this.YApproachInProduction)
                , InterpreterRuntime.NumericConstants.ReadDouble(253216)
                , InterpreterRuntime.NumericConstants.ReadDouble(253224));
            // Setting Z receives ZApproachInProduction, so it depends on that load having already
            // run.
            InterpreterRuntime.MacroBlockWriter.Invoke(this
                , ref ZApproachInSetting, InterpreterRuntime.StringTable.ReadString(8335)
                , InterpreterRuntime.NumericConstants.ReadInt32(253232) != 0
                , InterpreterRuntime.NumericConstants.ReadInt32(253236) != 0
                , InterpreterRuntime.NumericConstants.ReadInt32(253240) != 0
                , InterpreterRuntime.NumericConstants.ReadInt32(253244) != 0
                , new double?(this.ZApproachInProduction)
                , InterpreterRuntime.NumericConstants.ReadDouble(253248)
                , InterpreterRuntime.NumericConstants.ReadDouble(253256));

            // The M code goes through ParameterLoader with null in the fifth slot, unlike the tool
            // number below. This field feeds both the split and the warning text later.
            InterpreterRuntime.ParameterLoader.Apply(this
                , ref this.MCodePlc, InterpreterRuntime.StringTable.ReadString(7801)
                , InterpreterRuntime.NumericConstants.ReadInt32(253264) != 0
                , InterpreterRuntime.NumericConstants.ReadInt32(253268) != 0
                , null
                , InterpreterRuntime.NumericConstants.ReadDouble(253272)
                , InterpreterRuntime.NumericConstants.ReadDouble(253280));

            // The spindle speed is loaded whether or not an M code is present. It is used only
            // inside the M-code branch.
            InterpreterRuntime.ParameterLoader.Apply(this
                , ref this.SpindleSpeed, InterpreterRuntime.StringTable.ReadString(9003)
                , InterpreterRuntime.NumericConstants.ReadInt32(253288) != 0
                , InterpreterRuntime.NumericConstants.ReadInt32(253292) != 0
                , null
                , InterpreterRuntime.NumericConstants.ReadDouble(253296)
                , InterpreterRuntime.NumericConstants.ReadDouble(253304));

            // The tool-number load receives ActiveToolNumberReader.Wrap of the active-tool value
            // computed at the top of this method, so that value must be obtained before this call.
            InterpreterRuntime.ParameterLoader.Apply(this
                , ref this.TNumber, InterpreterRuntime.StringTable.ReadString(1480)
                , InterpreterRuntime.NumericConstants.ReadInt32(253312) != 0
                , InterpreterRuntime.NumericConstants.ReadInt32(253316) != 0
                , ServiceLocator.ActiveToolNumberReader.Wrap(TV)
                , InterpreterRuntime.NumericConstants.ReadDouble(253320)
                , InterpreterRuntime.NumericConstants.ReadDouble(253328));

            // The corrector load depends on whether the tool key is present. With it, a double
            // constant fills the fifth slot. Without it, SelfHolder0082.Read of the same
            // active-tool value does.
            if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(1480)))
            {
                // This branch passes a constant instead of the active-tool value, so an explicit
                // tool does not pull its corrector from the active tool.
                InterpreterRuntime.ParameterLoader.Apply(this
                    , ref this.CorrectorNumber, InterpreterRuntime.StringTable.ReadString(9000)
                    , InterpreterRuntime.NumericConstants.ReadInt32(253336) != 0
                    , InterpreterRuntime.NumericConstants.ReadInt32(253340) != 0
                    , InterpreterRuntime.NumericConstants.ReadDouble(253344)
                    , InterpreterRuntime.NumericConstants.ReadDouble(253352)
                    , InterpreterRuntime.NumericConstants.ReadDouble(253360));
            }
            else
            {
                // With no tool key, the fifth slot carries a value read from the active tool, the
                // same one that went to the tool-number load.
                InterpreterRuntime.ParameterLoader.Apply(this
                    , ref this.CorrectorNumber, InterpreterRuntime.StringTable.ReadString(9000)
                    , InterpreterRuntime.NumericConstants.ReadInt32(253368) != 0
                    , InterpreterRuntime.NumericConstants.ReadInt32(253372) != 0
                    , ServiceLocator.SelfHolder0082.Read(TV)
                    , InterpreterRuntime.NumericConstants.ReadDouble(253376)
                    , InterpreterRuntime.NumericConstants.ReadDouble(253384));
            }
            // Runs after both loads, so TableHolder gets the final tool and corrector numbers even
            // when neither key was written in the call.
            ServiceLocator.TableHolder.WriteParameter(this, this.TNumber, this.CorrectorNumber);
        }

        #endregion

        #region Interpreteting final values

        // Emits the call's effects from the fields. PreStepHandler runs first, then an offset when
        // a tool key is present, then at most one move chosen by which production keys are
        // present. The M-code and spindle handling follows, and StepCompleter runs last.
        private void InterpretingCurrentParameterValues()
        {
            InterpreterRuntime.PreStepHandler.Handle(this);

            // SetOffset runs only for an explicit tool key, while the TableHolder write during
            // reading happens in every case.
            if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(1480)))
            { ServiceLocator.StaticHolder094.SetOffset(this, this.TNumber, this.CorrectorNumber); }

            // The seven blocks cover every non-empty combination of the three
            // production-coordinate keys, each with an exact present/absent pattern. They are
            // therefore mutually exclusive, and with unchanged presence at most one move is
            // written. Within a block, InstanceType equal to that block's constant picks the
            // production fields, and any other value picks the setting fields. Axes absent from
            // the pattern are passed as null.
            if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(2879)) &&
                !InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(2873)) &&
                !InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(3165)))
            {
                // Every block reads its own constant for this comparison, so changing one constant
                // affects only that axis combination.
                if (this.InstanceType == InterpreterRuntime.NumericConstants.ReadInt32(253392))
                {
                    // Only the first coordinate slot is filled. The remaining fourteen slots are
                    // null.
                    InterpreterRuntime.MoveCommandWriter.Write(this
                        , this.XApproachInProduction, null, null
                        , null, null, null, null, null, null, null, null
                        , null, null, null);
                }
                else
                {
                    // The setting X value is used even if its own key was absent, in which case it
                    // holds whatever its load produced.
                    InterpreterRuntime.MoveCommandWriter.Write(this
                        , this.XApproachInSetting, null, null
                        , null, null, null, null, null, null, null, null
                        , null, null, null);
                }
            }

            // Only the Y production key is present, so only the Y slot is filled.
            if (!InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(2879)) &&
                InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(2873)) &&
                !InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(3165)))
            {
                if (this.InstanceType == InterpreterRuntime.NumericConstants.ReadInt32(253396))
                {
                    InterpreterRuntime.MoveCommandWriter.Write(this
                        , null, this.YApproachInProduction, null
                        , null, null, null, null, null, null, null, null
                        , null, null, null);
                }
                else
                {
                    InterpreterRuntime.MoveCommandWriter.Write(this
                        , null, this.YApproachInSetting, null
                        , null, null, null, null, null, null, null, null
                        , null, null, null);
                }
            }

            // Only the Z production key is present, so only the Z slot is filled.
            if (!InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(2879)) &&
                !InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(2873)) &&
                InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(3165)))
            {
                if (this.InstanceType == InterpreterRuntime.NumericConstants.ReadInt32(253400))
                {
                    InterpreterRuntime.MoveCommandWriter.Write(this
                        , null, null, this.ZApproachInProduction
                        , null, null, null, null, null, null, null, null
                        , null, null, null);
                }
                else
                {
                    InterpreterRuntime.MoveCommandWriter.Write(this
                        , null, null, this.ZApproachInSetting
                        , null, null, null, null, null, null, null, null
                        , null, null, null);
                }
            }

            // X and Y are present without Z, giving a two-axis move with the Z slot left null.
            if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(2879)) &&
                InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(2873)) &&
                !InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(3165)))
            {
                if (this.InstanceType == InterpreterRuntime.NumericConstants.ReadInt32(253404))
                {
                    InterpreterRuntime.MoveCommandWriter.Write(this
                        , this.XApproachInProduction, this.YApproachInProduction, null
                        , null, null, null, null, null, null, null, null
                        , null, null, null);
                }
                else
                {
                    InterpreterRuntime.MoveCommandWriter.Write(this
                        , this.XApproachInSetting, this.YApproachInSetting, null
                        , null, null, null, null, null, null, null, null
                        , null, null, null);
                }
            }

            // X and Z are present without Y, giving a two-axis move with the Y slot left null.
            if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(2879)) &&
                !InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(2873)) &&
                InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(3165)))
            {
                if (this.InstanceType == InterpreterRuntime.NumericConstants.ReadInt32(253408))
                {
                    InterpreterRuntime.MoveCommandWriter.Write(this
                        , this.XApproachInProduction, null, this.ZApproachInProduction
                        , null, null, null, null, null, null, null, null
                        , null, null, null);
                }
                else
                {
                    InterpreterRuntime.MoveCommandWriter.Write(this
                        , this.XApproachInSetting, null, this.ZApproachInSetting
                        , null, null, null, null, null, null, null, null
                        , null, null, null);
                }
            }

            // Y and Z are present without X, giving a two-axis move with the X slot left null.
            if (!InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(2879)) &&
                InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(2873)) &&
                InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(3165)))
            {
                if (this.InstanceType == InterpreterRuntime.NumericConstants.ReadInt32(253412))
                {
                    InterpreterRuntime.MoveCommandWriter.Write(this
                        , null, this.YApproachInProduction, this.ZApproachInProduction
                        , null, null, null, null, null, null, null, null
                        , null, null, null);
                }
                else
                {
                    InterpreterRuntime.MoveCommandWriter.Write(this
                        , null, this.YApproachInSetting, this.ZApproachInSetting
                        , null, null, null, null, null, null, null, null
                        , null, null, null);
                }
            }

            // All three production keys are present. This is the only block that passes three
            // coordinates.
            if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(2879)) &&
                InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(2873)) &&
                InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(3165)))
            {
                if (this.InstanceType == InterpreterRuntime.NumericConstants.ReadInt32(253416))
                {
                    InterpreterRuntime.MoveCommandWriter.Write(this
                        , this.XApproachInProduction, this.YApproachInProduction, this.ZApproachInProduction
                        , null, null, null, null, null, null, null, null
                        , null, null, null);
                }
                else
                {
                    InterpreterRuntime.MoveCommandWriter.Write(this
                        , this.XApproachInSetting, this.YApproachInSetting, this.ZApproachInSetting
                        , null, null, null, null, null, null, null, null
                        , null, null, null);
                }
            }

            // M-code handling runs only when the M-code key is present. A spindle speed given
            // without it was already warned about during reading and is ignored here.
            if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(7801)))
            {
                // With a spindle speed, the M code is split and dispatched below. Without one, it
                // goes whole to InstanceHolder0792.Apply with a null third argument, and no split
                // takes place.
                if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(9003)))
                {
                    // SpindlePlc is the floor of MCodePlc divided by a double constant. Because
                    // the int is promoted to double, Floor rounds negative codes downward rather
                    // than toward zero. When this divisor and the following multiplier hold the
                    // same n, the pair is a quotient/remainder split: MCodePlc = 3n + 2 gives
                    // SpindlePlc 3.
                    this.SpindlePlc = (int)ServiceLocator.FloorCalculator.Floor(this.MCodePlc / InterpreterRuntime.NumericConstants.ReadDouble(253420));
                    // The position is what remains after subtracting SpindlePlc times an int
                    // constant. In the 3n + 2 case with equal constants, that leaves 2.
                    int PositionInSpindlePlcTable = this.MCodePlc - this.SpindlePlc * InterpreterRuntime.NumericConstants.ReadInt32(253428);
                    // The position selects one of three handlers, each given SpindlePlc. The first
                    // two also receive SpindleSpeed. Any other position falls through to the
                    // warning, and no spindle call is made.
                    if (PositionInSpindlePlcTable == InterpreterRuntime.NumericConstants.ReadInt32(253432))
                    { ServiceLocator.StaticHolder056.SetSpindle(this, this.SpindlePlc, this.SpindleSpeed); }
                    else if (PositionInSpindlePlcTable == InterpreterRuntime.NumericConstants.ReadInt32(253436))
                    { ServiceLocator.InstanceHolder953.Apply(this, this.SpindlePlc, this.SpindleSpeed); }
                    else if (PositionInSpindlePlcTable == InterpreterRuntime.NumericConstants.ReadInt32(253440))
                    { InterpreterRuntime.ParameterSetter.Set(this, this.SpindlePlc); }
                    else
                    {
                        // The warning text is formatted from the M-code key, the M code, another
                        // table string and the spindle speed. ValueBoxer takes both fields by ref.
                        List<object> ParameterList = new List<object>();
                        ParameterList.Add(ServiceLocator.SingletonHolder0822.Format(InterpreterRuntime.StringTable.ReadString(7801)
                            , InterpreterRuntime.ValueBoxer.Box(ref this.MCodePlc)
                            , InterpreterRuntime.StringTable.ReadString(41959)
                            , InterpreterRuntime.ValueBoxer.Box(ref this.SpindleSpeed)));
                        // This reports the unmatched position as a warning rather than throwing,
                        // so the step still reaches StepCompleter.
                        InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.ReadString(12915), ParameterList);
                    }
                }
                else
                { ServiceLocator.InstanceHolder0792.Apply(this, this.MCodePlc, null); }
            }

            // Completes the step after every move and spindle output, whichever branches ran,
            // including the case where none did.
            InterpreterRuntime.StepCompleter.Complete(this);
        }
        #endregion
    }
}
