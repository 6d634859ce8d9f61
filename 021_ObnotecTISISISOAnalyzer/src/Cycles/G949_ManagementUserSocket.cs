/*
 * Defines the G949 macro function for the ISO analyzer. It reads thirteen keyed parameters of one
 * G949 block, reports invalid values and conflicting combinations, and then writes configuration
 * values through ServiceLocator.InstanceHolder0994 under a code derived from the socket number.
 * CreateInstance makes and binds a fresh object per code element, and InterpreteFunction runs the
 * starter, ReadParameters, WriteCode and the finisher in that order. The fields are the only state
 * passed from ReadParameters to WriteCode, and two action types hand off to Code31_Read or
 * Code32_Write, which each sum table constants into one value before a single write.
 */
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    // The thirteen attributes declare the parameters in LineOrder 1 to 13. Only A (ActionType) and
    // N (SocketNumber) are non-optional. L is the only double and the only one with a Time unit;
    // the rest are unitless ints. Each ParameterName matches a field below apart from the case of
    // its first letter, and ReadParameters loads them in the same order as LineOrder.
    [FunctionAttribute(HelpIdent = "G949", Name = nameof(Resource.ISOAnalyzerG949_ManagementUserSocket))]
    [MacroParametersAttribute(LineOrder = 1, IsOptional = false, KeyName = "A", ParameterName = "ActionType", Name = nameof(Resource.ISOAnalyzerManagementUserSocketActionTypeName), ParameterType = typeof(int), Description = nameof(Resource.ISOAnalyzerManagementUserSocketActionTypeDescription), Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G949_A_PTO.png", UnitType = EnumUnitType.None)]
    [MacroParametersAttribute(LineOrder = 2, IsOptional = false, KeyName = "N", ParameterName = "SocketNumber", Name = nameof(Resource.ISOAnalyzerManagementUserSocketNumberName), ParameterType = typeof(int), Description = nameof(Resource.ISOAnalyzerManagementUserSocketNumberDescription), Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G949_N_PTO.png", UnitType = EnumUnitType.None)]
    [MacroParametersAttribute(LineOrder = 3, IsOptional = true, KeyName = "X", ParameterName = "InputNumber", Name = nameof(Resource.ISOAnalyzerManagementUserSocketInputNumberName), ParameterType = typeof(int), Description = nameof(Resource.ISOAnalyzerManagementUserSocketInputNumberDescription), Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G949_X_PTO.png", UnitType = EnumUnitType.None)]
    [MacroParametersAttribute(LineOrder = 4, IsOptional = true, KeyName = "Y", ParameterName = "OutputNumber", Name = nameof(Resource.ISOAnalyzerManagementUserSocketOutputNumberName), ParameterType = typeof(int), Description = nameof(Resource.ISOAnalyzerManagementUserSocketOutputNumberDescription), Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G949_Y_PTO.png", UnitType = EnumUnitType.None)]
    [MacroParametersAttribute(LineOrder = 5, IsOptional = true, KeyName = "B", ParameterName = "ConfigurationOutputOnReset", Name = nameof(Resource.ISOAnalyzerManagementUserSocketConfigurationOutputOnResetName), ParameterType = typeof(int), Description = nameof(Resource.ISOAnalyzerManagementUserSocketConfigurationOutputOnResetDescription), Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G949_B_PTO.png", UnitType = EnumUnitType.None)]
    [MacroParametersAttribute(LineOrder = 6, IsOptional = true, KeyName = "E", ParameterName = "ConfigurationOutputWithOpenDoor", Name = nameof(Resource.ISOAnalyzerManagementUserSocketConfigurationOutputWithOpenDoorName), ParameterType = typeof(int), Description = nameof(Resource.ISOAnalyzerManagementUserSocketConfigurationOutputWithOpenDoorDescription), Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G949_E_PTO.png", UnitType = EnumUnitType.None)]
    [MacroParametersAttribute(LineOrder = 7, IsOptional = true, KeyName = "C", ParameterName = "ConfigurationOutputTo0", Name = nameof(Resource.ISOAnalyzerManagementUserSocketConfigurationOutputTo0Name), ParameterType = typeof(int), Description = nameof(Resource.ISOAnalyzerManagementUserSocketConfigurationOutputTo0Description), Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G949_C_PTO.png", UnitType = EnumUnitType.None)]
    [MacroParametersAttribute(LineOrder = 8, IsOptional = true, KeyName = "D", ParameterName = "ConfigurationOutputTo1", Name = nameof(Resource.ISOAnalyzerManagementUserSocketConfigurationOutputTo1Name), ParameterType = typeof(int), Description = nameof(Resource.ISOAnalyzerManagementUserSocketConfigurationOutputTo1Description), Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G949_D_PTO.png", UnitType = EnumUnitType.None)]
    [MacroParametersAttribute(LineOrder = 9, IsOptional = true, KeyName = "H", ParameterName = "ConfigurationInputIfDetectedFault", Name = nameof(Resource.ISOAnalyzerManagementUserSocketConfigurationInputIfDetectedFaultName), ParameterType = typeof(int), Description = nameof(Resource.ISOAnalyzerManagementUserSocketConfigurationInputIfDetectedFaultDescription), Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G949_H_PTO.png", UnitType = EnumUnitType.None)]
    [MacroParametersAttribute(LineOrder = 10, IsOptional = true, KeyName = "I", ParameterName = "ConfigurationInputSensInversion", Name = nameof(Resource.ISOAnalyzerManagementUserSocketConfigurationInputSensInversionName), ParameterType = typeof(int), Description = nameof(Resource.ISOAnalyzerManagementUserSocketConfigurationInputSensInversionDescription), Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G949_I_PTO.png", UnitType = EnumUnitType.None)]
    [MacroParametersAttribute(LineOrder = 11, IsOptional = true, KeyName = "J", ParameterName = "ConfigurationInputDeleteControl", Name = nameof(Resource.ISOAnalyzerManagementUserSocketConfigurationInputDeleteControlName), ParameterType = typeof(int), Description = nameof(Resource.ISOAnalyzerManagementUserSocketConfigurationInputDeleteControlDescription), Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G949_J_PTO.png", UnitType = EnumUnitType.None)]
    [MacroParametersAttribute(LineOrder = 12, IsOptional = true, KeyName = "K", ParameterName = "ConfigurationInputPermanentControl", Name = nameof(Resource.ISOAnalyzerManagementUserSocketConfigurationInputPermanentControlName), ParameterType = typeof(int), Description = nameof(Resource.ISOAnalyzerManagementUserSocketConfigurationInputPermanentControlDescription), Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G949_K_PTO.png", UnitType = EnumUnitType.None)]
    [MacroParametersAttribute(LineOrder = 13, IsOptional = true, KeyName = "L", ParameterName = "ConfigurationInputTimeControl", Name = nameof(Resource.ISOAnalyzerManagementUserSocketConfigurationInputTimeControlName), ParameterType = typeof(double), Description = nameof(Resource.ISOAnalyzerManagementUserSocketConfigurationInputTimeControlDescription), Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G949_L_PTO.png", UnitType = EnumUnitType.Time)]
    public class G949_ManagementUserSocket : MacroFunctionBase
    {
        // Parameter fields filled by ReadParameters, each starting at 0. A test against 0 alone
        // matches both an explicit 0 and a field that still holds its starting value, which is why
        // several branches below also ask ParameterPresence.
        int actionType = 0;
        int socketNumber = 0;
        int inputNumber = 0;
        int outputNumber = 0;
        int configurationOutputOnReset = 0;
        int configurationOutputWithOpenDoor = 0;
        int configurationOutputTo0 = 0;
        int configurationOutputTo1 = 0;
        int configurationInputIfDetectedFault = 0;
        int configurationInputSensInversion = 0;
        int configurationInputDeleteControl = 0;
        int configurationInputPermanentControl = 0;
        // The only double parameter. Code32_Write scales it by a table factor and truncates the
        // result to int.
        double configurationInputTimeControl = 0;
        // Passed right after this to every SetValue and SetStatus call. ReadParameters sets it to
        // a table constant plus socketNumber, so WriteCode and its helpers depend on
        // ReadParameters having run first.
        int code = 0;

        public G949_ManagementUserSocket() : base() { }

        // Builds a new instance for each code element rather than reusing this one, so the
        // parameter fields of one G949 block never carry over into another.
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            G949_ManagementUserSocket instance = new G949_ManagementUserSocket();
            // Binding happens before the instance is returned, so callers only ever receive an
            // instance already initialized with its code element.
            InterpreterRuntime.FunctionBinder.Initialize(instance, _FunctionCodeElement);
            return instance;
        }

        // Runs a fixed sequence: starter, ReadParameters, WriteCode, finisher. WriteCode reads
        // every field and code, so on a fresh instance swapping the middle two steps would write
        // values built from the zero-initialized fields.
        protected override void InterpreteFunction()
        {
            InterpreterRuntime.FunctionStarter.Run(this);
            //Parameter declaration
            ReadParameters();
            //Code block
            WriteCode();
            // There is no try/finally here, so the finisher is skipped if either of the middle
            // steps throws.
            InterpreterRuntime.FunctionFinisher.Run(this);
        }

        // Loads all parameters first and then only reports problems. None of the checks below
        // change a field, so WriteCode receives the values as loaded even when a warning was
        // raised.
        void ReadParameters()
        {
            // Each call loads one parameter into its field by ref. It passes the parameter's name
            // from the string table, two flags formed by testing table integers against 0, a
            // numeric value and one more integer. The same name entry is reused later for presence
            // checks and warning text. The configuration ints pass that numeric value through
            // ReadDouble, while socketNumber, inputNumber and outputNumber pass it through
            // ReadInt32.
            InterpreterRuntime.ParameterLoader.Apply(this, ref actionType, InterpreterRuntime.StringTable.ReadString(4852), InterpreterRuntime.NumericConstants.ReadInt32(193784) != 0, InterpreterRuntime.NumericConstants.ReadInt32(193788) != 0, null, InterpreterRuntime.NumericConstants.ReadDouble(193792), InterpreterRuntime.NumericConstants.ReadInt32(193800));
            InterpreterRuntime.ParameterLoader.Apply(this, ref socketNumber, InterpreterRuntime.StringTable.ReadString(9092), InterpreterRuntime.NumericConstants.ReadInt32(193804) != 0, InterpreterRuntime.NumericConstants.ReadInt32(193808) != 0, null, InterpreterRuntime.NumericConstants.ReadInt32(193812), InterpreterRuntime.NumericConstants.ReadInt32(193816));
            InterpreterRuntime.ParameterLoader.Apply(this, ref inputNumber, InterpreterRuntime.StringTable.ReadString(2879), InterpreterRuntime.NumericConstants.ReadInt32(193820) != 0, InterpreterRuntime.NumericConstants.ReadInt32(193824) != 0, null, InterpreterRuntime.NumericConstants.ReadInt32(193828), InterpreterRuntime.NumericConstants.ReadInt32(193832));
            InterpreterRuntime.ParameterLoader.Apply(this, ref outputNumber, InterpreterRuntime.StringTable.ReadString(2873), InterpreterRuntime.NumericConstants.ReadInt32(193836) != 0, InterpreterRuntime.NumericConstants.ReadInt32(193840) != 0, null, InterpreterRuntime.NumericConstants.ReadInt32(193844), InterpreterRuntime.NumericConstants.ReadInt32(193848));
            InterpreterRuntime.ParameterLoader.Apply(this, ref configurationOutputOnReset, InterpreterRuntime.StringTable.ReadString(4855), InterpreterRuntime.NumericConstants.ReadInt32(193852) != 0, InterpreterRuntime.NumericConstants.ReadInt32(193856) != 0, null, InterpreterRuntime.NumericConstants.ReadDouble(193860), InterpreterRuntime.NumericConstants.ReadInt32(193868));
            InterpreterRuntime.ParameterLoader.Apply(this, ref configurationOutputWithOpenDoor, InterpreterRuntime.StringTable.ReadString(2876), InterpreterRuntime.NumericConstants.ReadInt32(193872) != 0, InterpreterRuntime.NumericConstants.ReadInt32(193876) != 0, null, InterpreterRuntime.NumericConstants.ReadDouble(193880), InterpreterRuntime.NumericConstants.ReadInt32(193888));
            InterpreterRuntime.ParameterLoader.Apply(this, ref configurationOutputTo0, InterpreterRuntime.StringTable.ReadString(9000), InterpreterRuntime.NumericConstants.ReadInt32(193892) != 0, InterpreterRuntime.NumericConstants.ReadInt32(193896) != 0, null, InterpreterRuntime.NumericConstants.ReadDouble(193900), InterpreterRuntime.NumericConstants.ReadInt32(193908));
            InterpreterRuntime.ParameterLoader.Apply(this, ref configurationOutputTo1, InterpreterRuntime.StringTable.ReadString(9089), InterpreterRuntime.NumericConstants.ReadInt32(193912) != 0, InterpreterRuntime.NumericConstants.ReadInt32(193916) != 0, null, InterpreterRuntime.NumericConstants.ReadDouble(193920), InterpreterRuntime.NumericConstants.ReadInt32(193928));
            InterpreterRuntime.ParameterLoader.Apply(this, ref configurationInputIfDetectedFault, InterpreterRuntime.StringTable.ReadString(9074), InterpreterRuntime.NumericConstants.ReadInt32(193932) != 0, InterpreterRuntime.NumericConstants.ReadInt32(193936) != 0, null, InterpreterRuntime.NumericConstants.ReadDouble(193940), InterpreterRuntime.NumericConstants.ReadInt32(193948));
            InterpreterRuntime.ParameterLoader.Apply(this, ref configurationInputSensInversion, InterpreterRuntime.StringTable.ReadString(9077), InterpreterRuntime.NumericConstants.ReadInt32(193952) != 0, InterpreterRuntime.NumericConstants.ReadInt32(193956) != 0, null, InterpreterRuntime.NumericConstants.ReadDouble(193960), InterpreterRuntime.NumericConstants.ReadInt32(193968));
            InterpreterRuntime.ParameterLoader.Apply(this, ref configurationInputDeleteControl, InterpreterRuntime.StringTable.ReadString(9080), InterpreterRuntime.NumericConstants.ReadInt32(193972) != 0, InterpreterRuntime.NumericConstants.ReadInt32(193976) != 0, null, InterpreterRuntime.NumericConstants.ReadDouble(193980), InterpreterRuntime.NumericConstants.ReadInt32(193988));
            InterpreterRuntime.ParameterLoader.Apply(this, ref configurationInputPermanentControl, InterpreterRuntime.StringTable.ReadString(9083), InterpreterRuntime.NumericConstants.ReadInt32(193992) != 0, InterpreterRuntime.NumericConstants.ReadInt32(193996) != 0, null, InterpreterRuntime.NumericConstants.ReadDouble(194000), InterpreterRuntime.NumericConstants.ReadInt32(194008));
            // The double parameter goes through MacroBlockWriter.Invoke instead of
            // ParameterLoader.Apply and takes two extra flags. Its name entry is the one tested
            // later for presence, both in the permanent/time conflict check and in Code32_Write.
            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref configurationInputTimeControl, InterpreterRuntime.StringTable.ReadString(9086), InterpreterRuntime.NumericConstants.ReadInt32(194012) != 0, InterpreterRuntime.NumericConstants.ReadInt32(194016) != 0, InterpreterRuntime.NumericConstants.ReadInt32(194032) != 0, InterpreterRuntime.NumericConstants.ReadInt32(194036) != 0, null, InterpreterRuntime.NumericConstants.ReadDouble(194020), InterpreterRuntime.NumericConstants.ReadInt32(194028));
            // Example: with socketNumber 3, code is the table constant plus 3, and socket 4 gives
            // exactly one more, so each socket number maps to its own code.
            code = InterpreterRuntime.NumericConstants.ReadInt32(194040) + socketNumber;

            // A value of 0 skips the range check entirely, so 0 is accepted alongside the three
            // table values tested below.
            if (configurationInputIfDetectedFault != 0)
            {
                if (configurationInputIfDetectedFault != InterpreterRuntime.NumericConstants.ReadInt32(194044) &&
                    configurationInputIfDetectedFault != InterpreterRuntime.NumericConstants.ReadInt32(194048) &&
                    configurationInputIfDetectedFault != InterpreterRuntime.NumericConstants.ReadInt32(194052))
                {
                    // Warning 12915 carries the parameter's name formatted with its value by
                    // RegisterNameBuilder. Nothing here returns after the report, so the later
                    // checks still run.
                    InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.ReadString(12915), new List<object>() { InterpreterRuntime.RegisterNameBuilder.Format(InterpreterRuntime.StringTable.ReadString(9074), InterpreterRuntime.ValueBoxer.Box(ref configurationInputIfDetectedFault)) });
                }
            }
            // Permanent control and time control exclude each other. If both names are present,
            // warning 13810 is raised with both names and values, and the double is formatted
            // through DoubleToText.
            if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(9083)) &&
                InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(9086)))
            {
                InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.ReadString(13810), new List<object>() { ServiceLocator.SingletonHolder0822.Format(InterpreterRuntime.StringTable.ReadString(9083), InterpreterRuntime.ValueBoxer.Box(ref configurationInputPermanentControl), InterpreterRuntime.StringTable.ReadString(36222), InterpreterRuntime.DoubleToText.Box(ref configurationInputTimeControl)) });
            }
            // One particular delete-control value combined with one particular permanent-control
            // value is reported as a conflict. Either parameter at any other value passes this
            // check.
            if (configurationInputDeleteControl == InterpreterRuntime.NumericConstants.ReadInt32(194056) && configurationInputPermanentControl == InterpreterRuntime.NumericConstants.ReadInt32(194060))
            {
                InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.ReadString(13810), new List<object>() { ServiceLocator.SingletonHolder0822.Format(InterpreterRuntime.StringTable.ReadString(9080), InterpreterRuntime.ValueBoxer.Box(ref configurationInputDeleteControl), InterpreterRuntime.StringTable.ReadString(36231), InterpreterRuntime.ValueBoxer.Box(ref configurationInputPermanentControl)) });
            }
            // Uses the same pattern as the check above, this time for the open-door output setting
            // paired with the output-to-0 setting.
            if (configurationOutputWithOpenDoor == InterpreterRuntime.NumericConstants.ReadInt32(194064) && configurationOutputTo0 == InterpreterRuntime.NumericConstants.ReadInt32(194068))
            {
                InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.ReadString(13810), new List<object>() { ServiceLocator.SingletonHolder0822.Format(InterpreterRuntime.StringTable.ReadString(2876), InterpreterRuntime.ValueBoxer.Box(ref configurationOutputWithOpenDoor), InterpreterRuntime.StringTable.ReadString(36240), InterpreterRuntime.ValueBoxer.Box(ref configurationOutputTo0)) });
            }
            // When neither the input number nor the output number is given, warning 13587 is
            // raised with a single argument. Together with the next check, only the case with
            // exactly one of the two present passes without a warning.
            if (!InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(2879)) &&
                !InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(2873)))
            {
                InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.ReadString(13587), new List<object>() { InterpreterRuntime.StringTable.ReadString(36249) });
            }
            // Giving both numbers is reported as a conflict. WriteCode still uses outputNumber for
            // its first two actions and inputNumber in its third.
            if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(2879)) &&
                InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(2873)))
            {
                InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.ReadString(13810), new List<object>() { ServiceLocator.SingletonHolder0822.Format(InterpreterRuntime.StringTable.ReadString(2879), InterpreterRuntime.ValueBoxer.Box(ref inputNumber), InterpreterRuntime.StringTable.ReadString(36256), InterpreterRuntime.ValueBoxer.Box(ref outputNumber)) });
            }
            // For any action type other than this table value, the output configuration parameters
            // are reported. The else-if chain reports only the first one present, in the order
            // OnReset, OpenDoor, To0, To1, so at most one warning comes from this block even when
            // several are set.
            if (actionType != InterpreterRuntime.NumericConstants.ReadInt32(194072))
            {
                if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(4855)))
                {
                    InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.ReadString(13810), new List<object>() { ServiceLocator.SingletonHolder0822.Format(InterpreterRuntime.StringTable.ReadString(4852), InterpreterRuntime.ValueBoxer.Box(ref actionType), InterpreterRuntime.StringTable.ReadString(36265), InterpreterRuntime.ValueBoxer.Box(ref configurationOutputOnReset)) });
                }
                else if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(2876)))
                {
                    InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.ReadString(13810), new List<object>() { ServiceLocator.SingletonHolder0822.Format(InterpreterRuntime.StringTable.ReadString(4852), InterpreterRuntime.ValueBoxer.Box(ref actionType), InterpreterRuntime.StringTable.ReadString(36274), InterpreterRuntime.ValueBoxer.Box(ref configurationOutputWithOpenDoor)) });
                }
                else if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(9000)))
                {
                    InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.ReadString(13810), new List<object>() { ServiceLocator.SingletonHolder0822.Format(InterpreterRuntime.StringTable.ReadString(4852), InterpreterRuntime.ValueBoxer.Box(ref actionType), InterpreterRuntime.StringTable.ReadString(36240), InterpreterRuntime.ValueBoxer.Box(ref configurationOutputTo0)) });
                }
                else if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(9089)))
                {
                    InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.ReadString(13810), new List<object>() { ServiceLocator.SingletonHolder0822.Format(InterpreterRuntime.StringTable.ReadString(4852), InterpreterRuntime.ValueBoxer.Box(ref actionType), InterpreterRuntime.StringTable.ReadString(36283), InterpreterRuntime.ValueBoxer.Box(ref configurationOutputTo1)) });
                }
            }
            // Applies the same rule to the input configuration parameters, keyed to a different
            // action value. Only the first present among IfDetectedFault, SensInversion,
            // DeleteControl, PermanentControl and TimeControl is reported, and the rest are not
            // examined.
            if (actionType != InterpreterRuntime.NumericConstants.ReadInt32(194076))
            {
                if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(9074)))
                {
                    InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.ReadString(13810), new List<object>() { ServiceLocator.SingletonHolder0822.Format(InterpreterRuntime.StringTable.ReadString(4852), InterpreterRuntime.ValueBoxer.Box(ref actionType), InterpreterRuntime.StringTable.ReadString(36292), InterpreterRuntime.ValueBoxer.Box(ref configurationInputIfDetectedFault)) });
                }
                else if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(9077)))
                {
                    InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.ReadString(13810), new List<object>() { ServiceLocator.SingletonHolder0822.Format(InterpreterRuntime.StringTable.ReadString(4852), InterpreterRuntime.ValueBoxer.Box(ref actionType), InterpreterRuntime.StringTable.ReadString(36301), InterpreterRuntime.ValueBoxer.Box(ref configurationInputSensInversion)) });
                }
                else if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(9080)))
                {
                    InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.ReadString(13810), new List<object>() { ServiceLocator.SingletonHolder0822.Format(InterpreterRuntime.StringTable.ReadString(4852), InterpreterRuntime.ValueBoxer.Box(ref actionType), InterpreterRuntime.StringTable.ReadString(36310), InterpreterRuntime.ValueBoxer.Box(ref configurationInputDeleteControl)) });
                }
                else if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(9083)))
                {
                    InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.ReadString(13810), new List<object>() { ServiceLocator.SingletonHolder0822.Format(InterpreterRuntime.StringTable.ReadString(4852), InterpreterRuntime.ValueBoxer.Box(ref actionType), InterpreterRuntime.StringTable.ReadString(36231), InterpreterRuntime.ValueBoxer.Box(ref configurationInputPermanentControl)) });
                }
                else if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(9086)))
                {
                    // TimeControl is the only double in the chain, so its value goes through
                    // DoubleToText rather than ValueBoxer.
                    InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.ReadString(13810), new List<object>() { ServiceLocator.SingletonHolder0822.Format(InterpreterRuntime.StringTable.ReadString(4852), InterpreterRuntime.ValueBoxer.Box(ref actionType), InterpreterRuntime.StringTable.ReadString(36222), InterpreterRuntime.DoubleToText.Box(ref configurationInputTimeControl)) });
                }
            }
        }

        // Chooses one action from actionType. The value 0 is tested as a literal and the others
        // against table constants. The chain stops at the first match, and an unmatched value only
        // raises warning 12811 with no arguments and writes nothing.
        void WriteCode()
        {
            // With actionType 0, SetValue receives code, outputNumber and a table constant. Apart
            // from code, this write therefore varies only with outputNumber.
            if (actionType == 0)
            {
                ServiceLocator.InstanceHolder0994.SetValue(this, code, outputNumber, InterpreterRuntime.NumericConstants.ReadInt32(194080), null);
            }
            else if (actionType == InterpreterRuntime.NumericConstants.ReadInt32(194084))
            {
                ServiceLocator.InstanceHolder0994.SetValue(this, code, outputNumber, InterpreterRuntime.NumericConstants.ReadInt32(194088), null);
            }
            else if (actionType == InterpreterRuntime.NumericConstants.ReadInt32(194092))
            {
                // Only two input numbers are handled here. Any other inputNumber writes nothing in
                // this block, yet SetStatus below still runs.
                if (inputNumber == InterpreterRuntime.NumericConstants.ReadInt32(194096))
                {
                    ServiceLocator.InstanceHolder0994.SetValue(this, code, InterpreterRuntime.NumericConstants.ReadInt32(194100), InterpreterRuntime.NumericConstants.ReadInt32(194104), null);
                }
                else if (inputNumber == InterpreterRuntime.NumericConstants.ReadInt32(194108))
                {
                    ServiceLocator.InstanceHolder0994.SetValue(this, code, InterpreterRuntime.NumericConstants.ReadInt32(194112), InterpreterRuntime.NumericConstants.ReadInt32(194116), null);
                }
                // Called for this action whether or not an input number matched above.
                ServiceLocator.TokenHolder17.SetStatus(this, code, InterpreterRuntime.NumericConstants.ReadInt32(194120), null);
            }
            else if (actionType == InterpreterRuntime.NumericConstants.ReadInt32(194124))
            {
                // These two actions go to helpers because each assembles a combined value from
                // several options before making a single write.
                Code31_Read();
            }
            else if (actionType == InterpreterRuntime.NumericConstants.ReadInt32(194128))
            {
                Code32_Write();
            }
            else
            {
                InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.ReadString(12811), null);
            }
        }

        // Builds the output-side configuration: an optional write for To1, then one summed value.
        // codeVariables starts at a constant, and each option adds a constant chosen by
        // outputNumber. Example: if OnReset is 0 and outputNumber matches its first test, the
        // total is the base plus that addend; a matching OpenDoor adds its own addend on top. An
        // option whose outputNumber matches neither tested value adds nothing.
        void Code31_Read()
        {
            // To1 is written only when its parameter was actually given, so a field still holding
            // its starting 0 does not reach the 0 branch. The write target is a table constant
            // plus outputNumber, and To1 values other than the two tested write nothing.
            if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(9089)))
            {
                if (configurationOutputTo1 == 0)
                {
                    ServiceLocator.InstanceHolder0994.SetValue(this, code, InterpreterRuntime.NumericConstants.ReadInt32(194132) + outputNumber, InterpreterRuntime.NumericConstants.ReadInt32(194136), null);
                }
                else if (configurationOutputTo1 == InterpreterRuntime.NumericConstants.ReadInt32(194140))
                {
                    ServiceLocator.InstanceHolder0994.SetValue(this, code, InterpreterRuntime.NumericConstants.ReadInt32(194144) + outputNumber, InterpreterRuntime.NumericConstants.ReadInt32(194148), null);
                }
            }
            // Running total for the output options, starting from a table constant.
            int codeVariables = InterpreterRuntime.NumericConstants.ReadInt32(194152);
            // OnReset is compared with a literal 0 and has no presence check. This addend
            // therefore applies whenever the field holds 0, including the starting value if the
            // loader leaves the field unchanged.
            if (configurationOutputOnReset == 0)
            {
                if (outputNumber == InterpreterRuntime.NumericConstants.ReadInt32(194156))
                {
                    codeVariables += InterpreterRuntime.NumericConstants.ReadInt32(194160);
                }
                else if (outputNumber == InterpreterRuntime.NumericConstants.ReadInt32(194164))
                {
                    codeVariables += InterpreterRuntime.NumericConstants.ReadInt32(194168);
                }
            }
            // Each of these option blocks adds at most one constant, because its outputNumber
            // tests form an else-if pair.
            if (configurationOutputWithOpenDoor == InterpreterRuntime.NumericConstants.ReadInt32(194172))
            {
                if (outputNumber == InterpreterRuntime.NumericConstants.ReadInt32(194176))
                {
                    codeVariables += InterpreterRuntime.NumericConstants.ReadInt32(194180);
                }
                else if (outputNumber == InterpreterRuntime.NumericConstants.ReadInt32(194184))
                {
                    codeVariables += InterpreterRuntime.NumericConstants.ReadInt32(194188);
                }
            }
            if (configurationOutputTo0 == InterpreterRuntime.NumericConstants.ReadInt32(194192))
            {
                if (outputNumber == InterpreterRuntime.NumericConstants.ReadInt32(194196))
                {
                    codeVariables += InterpreterRuntime.NumericConstants.ReadInt32(194200);
                }
                else if (outputNumber == InterpreterRuntime.NumericConstants.ReadInt32(194204))
                {
                    codeVariables += InterpreterRuntime.NumericConstants.ReadInt32(194208);
                }
            }
            // The total is written once, to a constant target under code, after all options have
            // been added. Moving this write above any block would drop that block's contribution.
            ServiceLocator.InstanceHolder0994.SetValue(this, code, InterpreterRuntime.NumericConstants.ReadInt32(194212), codeVariables, null);
        }

        // Builds the input-side configuration the same way: an optional time write, then one
        // summed value from the fault, inversion, delete and permanent options.
        void Code32_Write()
        {
            if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(9086)))
            {
                // Written only when the time parameter is present. The cast truncates toward zero:
                // if the double times the factor is 12.9, the value written is 12, and -0.5 gives
                // 0.
                ServiceLocator.InstanceHolder0994.SetValue(this, code, InterpreterRuntime.NumericConstants.ReadInt32(194216), (int)(configurationInputTimeControl * InterpreterRuntime.NumericConstants.ReadDouble(194220)), null);
            }
            // Running total for the input options, starting from a table constant. Each block
            // below adds at most one constant.
            int codeVariables = InterpreterRuntime.NumericConstants.ReadInt32(194228);
            // The presence check lets an explicit 0 add its own constant, while an absent
            // parameter adds nothing. Values other than the four tested ones also add nothing.
            if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(9074)))
            {
                if (configurationInputIfDetectedFault == 0)
                {
                    codeVariables += InterpreterRuntime.NumericConstants.ReadInt32(194232);
                }
                else if (configurationInputIfDetectedFault == InterpreterRuntime.NumericConstants.ReadInt32(194236))
                {
                    codeVariables += InterpreterRuntime.NumericConstants.ReadInt32(194240);
                }
                else if (configurationInputIfDetectedFault == InterpreterRuntime.NumericConstants.ReadInt32(194244))
                {
                    codeVariables += InterpreterRuntime.NumericConstants.ReadInt32(194248);
                }
                else if (configurationInputIfDetectedFault == InterpreterRuntime.NumericConstants.ReadInt32(194252))
                {
                    codeVariables += InterpreterRuntime.NumericConstants.ReadInt32(194256);
                }
            }
            // Inversion and delete control count only for the two tested input numbers. Any other
            // inputNumber leaves the total unchanged.
            if (configurationInputSensInversion == InterpreterRuntime.NumericConstants.ReadInt32(194260))
            {
                if (inputNumber == InterpreterRuntime.NumericConstants.ReadInt32(194264))
                {
                    codeVariables += InterpreterRuntime.NumericConstants.ReadInt32(194268);
                }
                else if (inputNumber == InterpreterRuntime.NumericConstants.ReadInt32(194272))
                {
                    codeVariables += InterpreterRuntime.NumericConstants.ReadInt32(194276);
                }
            }
            if (configurationInputDeleteControl == InterpreterRuntime.NumericConstants.ReadInt32(194280))
            {
                if (inputNumber == InterpreterRuntime.NumericConstants.ReadInt32(194284))
                {
                    codeVariables += InterpreterRuntime.NumericConstants.ReadInt32(194288);
                }
                else if (inputNumber == InterpreterRuntime.NumericConstants.ReadInt32(194292))
                {
                    codeVariables += InterpreterRuntime.NumericConstants.ReadInt32(194296);
                }
            }
            // Unlike the two blocks above, permanent control adds its constant regardless of
            // inputNumber.
            if (configurationInputPermanentControl == InterpreterRuntime.NumericConstants.ReadInt32(194300))
            {
                codeVariables += InterpreterRuntime.NumericConstants.ReadInt32(194304);
            }
            // The total is written once, under code, to a constant target, after every input
            // option has been added.
            ServiceLocator.InstanceHolder0994.SetValue(this, code, InterpreterRuntime.NumericConstants.ReadInt32(194308), codeVariables, null);
        }
    }
}
