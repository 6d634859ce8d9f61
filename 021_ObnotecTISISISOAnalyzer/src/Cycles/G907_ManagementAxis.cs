/*
 * Interprets a G907 axis-management block. It reads which of the axes X, Y, Z, A, B or C the block
 * names and writes that axis's brake, lock, torque-limit and distance-error settings into
 * interpreter variables. InterpreteFunction drives the flow. InterpreteParameters first checks and
 * counts the axis letters, remembers the last one as operationAxisName, and loads the state and
 * value parameters into fields. Each handler that follows calls GetManagementAxisState, which
 * turns that axis into an offset added to a per-setting base variable number. Handlers run only
 * for parameters present in the block, and the lock handler runs last, so its motion output and
 * ISO variable writes come after the other settings.
 */
using System;
using System.Collections.Generic;

using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Macros;
using Obnotec.TISIS.ISOAnalyzer.Resources;


namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    [Function(HelpIdent = "G907", Name = "ISOAnalyzerG907_ManagementAxis")]
    [MacroParameters(LineOrder = 1, KeyName = "X", ParameterName = "AxisX", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G907_X_PTO.png", Description = "ISOAnalyzerManagementAxisXDescription", UnitType = EnumUnitType.None, IsOptional = true, ParameterType = typeof(Int32), Name = "ISOAnalyzerManagementAxisXName")]
    [MacroParameters(LineOrder = 2, KeyName = "Y", ParameterName = "AxisY", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G907_Y_PTO.png", Description = "ISOAnalyzerManagementAxisYDescription", UnitType = EnumUnitType.None, IsOptional = true, ParameterType = typeof(Int32), Name = "ISOAnalyzerManagementAxisYName")]
    [MacroParameters(LineOrder = 3, KeyName = "Z", ParameterName = "AxisZ", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G907_Z_PTO.png", Description = "ISOAnalyzerManagementAxisZDescription", UnitType = EnumUnitType.None, IsOptional = true, ParameterType = typeof(Int32), Name = "ISOAnalyzerManagementAxisZName")]
    [MacroParameters(LineOrder = 4, KeyName = "A", ParameterName = "AxisA", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G907_A_PTO.png", Description = "ISOAnalyzerManagementAxisADescription", UnitType = EnumUnitType.None, IsOptional = true, ParameterType = typeof(Int32), Name = "ISOAnalyzerManagementAxisAName")]
    [MacroParameters(LineOrder = 5, KeyName = "B", ParameterName = "AxisB", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G907_B_PTO.png", Description = "ISOAnalyzerManagementAxisBDescription", UnitType = EnumUnitType.None, IsOptional = true, ParameterType = typeof(Int32), Name = "ISOAnalyzerManagementAxisBName")]
    [MacroParameters(LineOrder = 6, KeyName = "C", ParameterName = "AxisC", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G907_C_PTO.png", Description = "ISOAnalyzerManagementAxisCDescription", UnitType = EnumUnitType.None, IsOptional = true, ParameterType = typeof(Int32), Name = "ISOAnalyzerManagementAxisCName")]
    [MacroParameters(LineOrder = 7, KeyName = "F", ParameterName = "BrakeLockState", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G907_F_PTO.png", Description = "ISOAnalyzerBrakeLockStateDescription", UnitType = EnumUnitType.None, IsOptional = true, ParameterType = typeof(Int32), Name = "ISOAnalyzerBrakeLockStateName")]
    [MacroParameters(LineOrder = 8, KeyName = "L", ParameterName = "LockState", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G907_L_PTO.png", Description = "ISOAnalyzerLockStateDescription", UnitType = EnumUnitType.None, IsOptional = true, ParameterType = typeof(Int32), Name = "ISOAnalyzerLockStateName")]

    [MacroParameters(LineOrder = 9, KeyName = "I", ParameterName = "LimitationTorqueState", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G907_I_PTO.png", Description = "ISOAnalyzerLimitationTorqueStateDescription", UnitType = EnumUnitType.None, IsOptional = true, ParameterType = typeof(Int32), Name = "ISOAnalyzerLimitationTorqueStateName")]
    [MacroParameters(LineOrder = 10, KeyName = "H", ParameterName = "TorqueValue", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G907_H_PTO.png", Description = "ISOAnalyzerTorqueValueDescription", UnitType = EnumUnitType.spindleTorque, IsOptional = true, ParameterType = typeof(Double), Name = "ISOAnalyzerTorqueValueName")]


    [MacroParameters(LineOrder = 11, KeyName = "K", ParameterName = "CheckDistanceErrorState", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G907_K_PTO.png", Description = "ISOAnalyzerCheckDistanceErrorStateDescription", UnitType = EnumUnitType.None, IsOptional = true, ParameterType = typeof(Int32), Name = "ISOAnalyzerCheckDistanceErrorStateName")]
    [MacroParameters(LineOrder = 12, KeyName = "J", ParameterName = "DistanceErrorValue", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G907_J_PTO.png", Description = "ISOAnalyzerDistanceErrorValueDescription", UnitType = EnumUnitType.Length, IsOptional = true, ParameterType = typeof(Double), Name = "ISOAnalyzerDistanceErrorValueName")]
    public partial class G907_ManagementAxis : MacroFunctionBase
    {
        #region Parameters

        // Axis codes taken from the X to C parameters after Holder31.Wrap. Only the code of the
        // axis named by operationAxisName is used later, to build the register name in
        // SetLockState and, for C, by SliderHolder in ReleaseLockState.
        int AxisXCode;
        int AxisYCode;
        int AxisZCode;
        int AxisACode;
        int AxisBCode;
        int AxisCCode;
        // Integer state values loaded by InterpreteParameters. Each handler tests its value only
        // against 0, so 0 picks one variable write and every other value, negative ones included,
        // picks the other.
        int BrakeLockStateValue;
        int LockStateValue;
        int LimitationTorqueStateValue;
        // Real value from H. InterpreteTorqueValueParameter truncates it to an int before writing
        // it.
        double TorqueValue;
        int CheckDistanceErrorStateValue;
        // Real value from J. InterpreteDistanceErrorValueParameter scales and floors it before
        // writing it.
        double DistanceErrorValue;

        // Sum of the per-axis increments for every axis letter present, tested against an upper
        // and a lower bound after all six letters are read. It starts from the int default of 0
        // because CreateInstance builds a fresh object for each code element.
        int axisCount;
        // Per-axis offset chosen by GetManagementAxisState and cached here. If no axis letter was
        // set it keeps its default of 0, and that is what the method then returns.
        int managementAxisState;
        // Parameter name of the last axis letter read, in the order X, Y, Z, A, B, C. It stays
        // null when no axis letter is set, which sends every axis switch in this class to its
        // error branch.
        string operationAxisName;
        // Register name rebuilt by the matching branch of SetLockState on each call; no other
        // method here reads it.
        string axisRegisterName;

        #endregion

        #region Constructors

        // Factory used by the interpreter to get a working object for one code element. Returning
        // a new, initialized instance keeps axisCount, operationAxisName and the loaded values
        // from carrying over between blocks.
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            var retObj = new G907_ManagementAxis();
            retObj.Initialize(_FunctionCodeElement);
            return retObj;
        }

        #endregion

        #region Methods

        // Runs one G907 block. It initializes, reads and checks the parameters, applies each
        // setting present in the block, then ends. The handlers depend on operationAxisName and on
        // the values InterpreteParameters stored, so that call has to come first.
        protected override void InterpreteFunction()
        {
            // Called before any parameter is read so the base state is ready for
            // InterpreteParameters and the handlers.
            InitInterpreteFunction();

            // Sets operationAxisName and fills BrakeLockStateValue, TorqueValue and the other
            // fields that the handlers below read.
            InterpreteParameters();

            // Brake state (F) is written before torque, torque limit, distance error and lock, in
            // the order of these blocks.
            if (this.ParameterSetted(ResourceMacroParameter.ISOAnalyzerBrakeLockStateName))
            {
                InterpreteBrakeLockStateParameter();
            }

            // Torque value (H) is written before the torque-limit state (I), so the value variable
            // is set before the state that refers to the same axis.
            if (this.ParameterSetted(ResourceMacroParameter.ISOAnalyzerTorqueValueName))
            {
                InterpreteTorqueValueParameter();
            }

            if (this.ParameterSetted(ResourceMacroParameter.ISOAnalyzerLimitationTorqueStateName))
            {
                InterpreteLimitationTorqueStateParameter();
            }

            // Distance-error value (J) is written before its check state (K), matching the torque
            // pair above.
            if (this.ParameterSetted(ResourceMacroParameter.ISOAnalyzerDistanceErrorValueName))
            {
                InterpreteDistanceErrorValueParameter();
            }

            if (this.ParameterSetted(ResourceMacroParameter.ISOAnalyzerCheckDistanceErrorStateName))
            {
                InterpreteCheckDistanceErrorStateParameter();
            }

            // Lock state (L) comes last. Its branches can emit motion and ISO variable writes, and
            // these follow all the other variable writes of the block.
            if (this.ParameterSetted(ResourceMacroParameter.ISOAnalyzerLockStateName))
            {
                InterpreteLockStateParameter();
            }

            // Closes the interpretation of this block after every handler has run.
            End();
        }

        // Reads each axis letter and checks it against the interpreter and the function's axis,
        // counts how many were given and checks that count. It then loads the six state and value
        // parameters into fields by reference. Every axis letter that is set passes through the
        // same four steps, each with its own constants.
        void InterpreteParameters()
        {
            if (this.ParameterSetted(ResourceMacroParameter.ISOAnalyzerManagementAxisXName))
            {
                // Stores the wrapped code, adds this axis's increment to axisCount, and records
                // this axis as the current one.
                AxisXCode = ServiceLocator.Holder31.Wrap(this.ParameterValue<Int32>(ResourceMacroParameter.ISOAnalyzerManagementAxisXName));
                axisCount += InterpreterRuntime.NumericConstants.ReadInt32(195652);
                // Later letters overwrite this. For example, if X and C are both given,
                // operationAxisName ends as the C name, and every handler acts on C.
                operationAxisName = ResourceMacroParameter.ISOAnalyzerManagementAxisXName;

                // Compares the given code with a value evaluated from the interpreter data; the
                // result is cast to int before the comparison. A mismatch logs
                // ISOAnalyzerCharAxisDontCorrespond.
                if ((int)InterpreterRuntime.NumberParser.Evaluate(this.InterpreterData, InterpreterRuntime.NumericConstants.ReadInt32(195656), InterpreterRuntime.NumericConstants.ReadDouble(195660), InterpreterRuntime.NumericConstants.ReadInt32(195668) != 0, InterpreterRuntime.NumericConstants.ReadInt32(195672) != 0) != AxisXCode)
                {
                    LogError(Errors.ISOAnalyzerCharAxisDontCorrespond, null);
                }

                // The axis that SelfHolder106.GetAxis resolves for this code must equal base.Axis,
                // the axis this function runs on. Otherwise ISOAnalyzerAxisNotEvolvesFunction is
                // logged.
                if (ServiceLocator.SelfHolder106.GetAxis(this, AxisXCode) != base.Axis)
                {
                    LogError(Errors.ISOAnalyzerAxisNotEvolvesFunction, null);
                }
            }

            // Y follows the same steps as X, with its own increment, evaluation constants and
            // error checks.
            if (this.ParameterSetted(ResourceMacroParameter.ISOAnalyzerManagementAxisYName))
            {
                AxisYCode = ServiceLocator.Holder31.Wrap(this.ParameterValue<Int32>(ResourceMacroParameter.ISOAnalyzerManagementAxisYName));
                axisCount += InterpreterRuntime.NumericConstants.ReadInt32(195676);
                operationAxisName = ResourceMacroParameter.ISOAnalyzerManagementAxisYName;

                if ((int)InterpreterRuntime.NumberParser.Evaluate(this.InterpreterData, InterpreterRuntime.NumericConstants.ReadInt32(195680), InterpreterRuntime.NumericConstants.ReadDouble(195684), InterpreterRuntime.NumericConstants.ReadInt32(195692) != 0, InterpreterRuntime.NumericConstants.ReadInt32(195696) != 0) != AxisYCode)
                {
                    LogError(Errors.ISOAnalyzerCharAxisDontCorrespond, null);
                }

                if (ServiceLocator.SelfHolder106.GetAxis(this, AxisYCode) != base.Axis)
                {
                    LogError(Errors.ISOAnalyzerAxisNotEvolvesFunction, null);
                }
            }

            // Z follows the same steps as X with its own constants.
            if (this.ParameterSetted(ResourceMacroParameter.ISOAnalyzerManagementAxisZName))
            {
                AxisZCode = ServiceLocator.Holder31.Wrap(this.ParameterValue<Int32>(ResourceMacroParameter.ISOAnalyzerManagementAxisZName));
                axisCount += InterpreterRuntime.NumericConstants.ReadInt32(195700);
                operationAxisName = ResourceMacroParameter.ISOAnalyzerManagementAxisZName;

                if ((int)InterpreterRuntime.NumberParser.Evaluate(this.InterpreterData, InterpreterRuntime.NumericConstants.ReadInt32(195704), InterpreterRuntime.NumericConstants.ReadDouble(195708), InterpreterRuntime.NumericConstants.ReadInt32(195716) != 0, InterpreterRuntime.NumericConstants.ReadInt32(195720) != 0) != AxisZCode)
                {
                    LogError(Errors.ISOAnalyzerCharAxisDontCorrespond, null);
                }

                if (ServiceLocator.SelfHolder106.GetAxis(this, AxisZCode) != base.Axis)
                {
                    LogError(Errors.ISOAnalyzerAxisNotEvolvesFunction, null);
                }
            }

            // A follows the same steps as X with its own constants.
            if (this.ParameterSetted(ResourceMacroParameter.ISOAnalyzerManagementAxisAName))
            {
                AxisACode = ServiceLocator.Holder31.Wrap(this.ParameterValue<Int32>(ResourceMacroParameter.ISOAnalyzerManagementAxisAName));
                axisCount += InterpreterRuntime.NumericConstants.ReadInt32(195724);
                operationAxisName = ResourceMacroParameter.ISOAnalyzerManagementAxisAName;

                if ((int)InterpreterRuntime.NumberParser.Evaluate(this.InterpreterData, InterpreterRuntime.NumericConstants.ReadInt32(195728), InterpreterRuntime.NumericConstants.ReadDouble(195732), InterpreterRuntime.NumericConstants.ReadInt32(195740) != 0, InterpreterRuntime.NumericConstants.ReadInt32(195744) != 0) != AxisACode)
                {
                    LogError(Errors.ISOAnalyzerCharAxisDontCorrespond, null);
                }

                if (ServiceLocator.SelfHolder106.GetAxis(this, AxisACode) != base.Axis)
                {
                    LogError(Errors.ISOAnalyzerAxisNotEvolvesFunction, null);
                }
            }

            // B follows the same steps as X with its own constants.
            if (this.ParameterSetted(ResourceMacroParameter.ISOAnalyzerManagementAxisBName))
            {
                AxisBCode = ServiceLocator.Holder31.Wrap(this.ParameterValue<Int32>(ResourceMacroParameter.ISOAnalyzerManagementAxisBName));

                axisCount += InterpreterRuntime.NumericConstants.ReadInt32(195748);
                operationAxisName = ResourceMacroParameter.ISOAnalyzerManagementAxisBName;

                if ((int)InterpreterRuntime.NumberParser.Evaluate(this.InterpreterData, InterpreterRuntime.NumericConstants.ReadInt32(195752), InterpreterRuntime.NumericConstants.ReadDouble(195756), InterpreterRuntime.NumericConstants.ReadInt32(195764) != 0, InterpreterRuntime.NumericConstants.ReadInt32(195768) != 0) != AxisBCode)
                {
                    LogError(Errors.ISOAnalyzerCharAxisDontCorrespond, null);
                }

                if (ServiceLocator.SelfHolder106.GetAxis(this, AxisBCode) != base.Axis)
                {
                    LogError(Errors.ISOAnalyzerAxisNotEvolvesFunction, null);
                }
            }

            // C is read last, so it wins operationAxisName whenever it is present together with
            // any other letter.
            if (this.ParameterSetted(ResourceMacroParameter.ISOAnalyzerManagementAxisCName))
            {
                AxisCCode = ServiceLocator.Holder31.Wrap(this.ParameterValue<Int32>(ResourceMacroParameter.ISOAnalyzerManagementAxisCName));

                axisCount += InterpreterRuntime.NumericConstants.ReadInt32(195772);
                operationAxisName = ResourceMacroParameter.ISOAnalyzerManagementAxisCName;

                if ((int)InterpreterRuntime.NumberParser.Evaluate(this.InterpreterData, InterpreterRuntime.NumericConstants.ReadInt32(195776), InterpreterRuntime.NumericConstants.ReadDouble(195780), InterpreterRuntime.NumericConstants.ReadInt32(195788) != 0, InterpreterRuntime.NumericConstants.ReadInt32(195792) != 0) != AxisCCode)
                {
                    LogError(Errors.ISOAnalyzerCharAxisDontCorrespond, null);
                }

                if (ServiceLocator.SelfHolder106.GetAxis(this, AxisCCode) != base.Axis)
                {
                    LogError(Errors.ISOAnalyzerAxisNotEvolvesFunction, null);
                }
            }

            // Checks the accumulated count against an upper bound and then a lower bound. The
            // checks are chained with else, so a count over the upper bound logs only the first
            // error. Only the lower-bound error passes an extra string argument to LogError.
            if (axisCount > InterpreterRuntime.NumericConstants.ReadInt32(195796))
            {
                LogError(InterpreterRuntime.StringTable.ReadString(35505), null);
            }
            else if (axisCount < InterpreterRuntime.NumericConstants.ReadInt32(195800))
            {
                LogError(InterpreterRuntime.StringTable.ReadString(13587), new List<object> { InterpreterRuntime.StringTable.ReadString(35588) });
            }

            // Loads F into BrakeLockStateValue through ParameterLoader.Apply, passing the field by
            // reference. This call and the five below run whether or not the parameter was set;
            // how an absent parameter is handled is up to the loader and its flag and default
            // arguments.
            InterpreterRuntime.ParameterLoader.Apply(this, ref BrakeLockStateValue, ResourceMacroParameter.ISOAnalyzerBrakeLockStateName, InterpreterRuntime.NumericConstants.ReadInt32(195804) != 0, InterpreterRuntime.NumericConstants.ReadInt32(195808) != 0, null, InterpreterRuntime.NumericConstants.ReadDouble(195812), InterpreterRuntime.NumericConstants.ReadInt32(195820));

            // Loads L into LockStateValue, which later chooses between ReleaseLockState (0) and
            // SetLockState (any other value).
            InterpreterRuntime.ParameterLoader.Apply(this, ref LockStateValue, ResourceMacroParameter.ISOAnalyzerLockStateName, InterpreterRuntime.NumericConstants.ReadInt32(195824) != 0, InterpreterRuntime.NumericConstants.ReadInt32(195828) != 0, null, InterpreterRuntime.NumericConstants.ReadDouble(195832), InterpreterRuntime.NumericConstants.ReadInt32(195840));

            // Doubles go through MacroBlockWriter.Invoke, which takes one more boolean flag than
            // ParameterLoader.Apply. This call fills TorqueValue from H.
            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref TorqueValue, ResourceMacroParameter.ISOAnalyzerTorqueValueName, InterpreterRuntime.NumericConstants.ReadInt32(195844) != 0, InterpreterRuntime.NumericConstants.ReadInt32(195848) != 0, InterpreterRuntime.NumericConstants.ReadInt32(195868) != 0, InterpreterRuntime.NumericConstants.ReadInt32(195852) != 0, null, InterpreterRuntime.NumericConstants.ReadDouble(195856), InterpreterRuntime.NumericConstants.ReadInt32(195864));

            InterpreterRuntime.ParameterLoader.Apply(this, ref LimitationTorqueStateValue, ResourceMacroParameter.ISOAnalyzerLimitationTorqueStateName, InterpreterRuntime.NumericConstants.ReadInt32(195872) != 0, InterpreterRuntime.NumericConstants.ReadInt32(195876) != 0, null, InterpreterRuntime.NumericConstants.ReadDouble(195880), InterpreterRuntime.NumericConstants.ReadInt32(195888));

            // Fills DistanceErrorValue from J. Unlike the H call, the final argument here is read
            // with ReadDouble rather than ReadInt32.
            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref DistanceErrorValue, ResourceMacroParameter.ISOAnalyzerDistanceErrorValueName, InterpreterRuntime.NumericConstants.ReadInt32(195892) != 0, InterpreterRuntime.NumericConstants.ReadInt32(195896) != 0, InterpreterRuntime.NumericConstants.ReadInt32(195908) != 0, InterpreterRuntime.NumericConstants.ReadInt32(195912) != 0, null, InterpreterRuntime.NumericConstants.ReadDouble(195900), InterpreterRuntime.NumericConstants.ReadDouble(195916));

            // Loads K into CheckDistanceErrorStateValue, the last field read before the handlers
            // run.
            InterpreterRuntime.ParameterLoader.Apply(this, ref CheckDistanceErrorStateValue, ResourceMacroParameter.ISOAnalyzerCheckDistanceErrorStateName, InterpreterRuntime.NumericConstants.ReadInt32(195924) != 0, InterpreterRuntime.NumericConstants.ReadInt32(195928) != 0, null, InterpreterRuntime.NumericConstants.ReadDouble(195932), InterpreterRuntime.NumericConstants.ReadInt32(195940));
        }

        // Maps operationAxisName to that axis's offset constant, caches it in managementAxisState
        // and returns it. Callers add the result to a base number to address the variable for that
        // axis. The == on strings compares their contents. When no axis letter was set, the method
        // logs an error and returns the cached field, which is 0 on a fresh instance.
        int GetManagementAxisState()
        {
            if (operationAxisName == ResourceMacroParameter.ISOAnalyzerManagementAxisXName)
            {
                managementAxisState = InterpreterRuntime.NumericConstants.ReadInt32(195944);
            }
            else if (operationAxisName == ResourceMacroParameter.ISOAnalyzerManagementAxisYName)
            {
                managementAxisState = InterpreterRuntime.NumericConstants.ReadInt32(195948);
            }
            else if (operationAxisName == ResourceMacroParameter.ISOAnalyzerManagementAxisZName)
            {
                managementAxisState = InterpreterRuntime.NumericConstants.ReadInt32(195952);
            }
            else if (operationAxisName == ResourceMacroParameter.ISOAnalyzerManagementAxisAName)
            {
                managementAxisState = InterpreterRuntime.NumericConstants.ReadInt32(195956);
            }
            else if (operationAxisName == ResourceMacroParameter.ISOAnalyzerManagementAxisBName)
            {
                managementAxisState = InterpreterRuntime.NumericConstants.ReadInt32(195960);
            }
            else if (operationAxisName == ResourceMacroParameter.ISOAnalyzerManagementAxisCName)
            {
                managementAxisState = InterpreterRuntime.NumericConstants.ReadInt32(195964);
            }
            else
            {
                // Reached when operationAxisName is null or matches no axis name.
                // managementAxisState is not assigned here, so the return below yields whatever
                // value it already held.
                LogError(InterpreterRuntime.StringTable.ReadString(12811), null);
            }

            return managementAxisState;
        }

        // Puts the current axis into the locked state. It writes the axis lock-state variable,
        // then reads the axis position from its register into one ISO variable and stores a lock
        // value in another. If no axis is selected, only the first write and the error happen.
        void SetLockState()
        {
            VariableValue varValue;
            // Variable number is a base constant plus the axis offset, so each axis addresses its
            // own lock-state variable.
            int AxisLockState = InterpreterRuntime.NumericConstants.ReadInt32(195968) + GetManagementAxisState();

            // Written before the axis switch, so this variable is set even when the switch falls
            // into its error branch.
            SetVariableValue(AxisLockState, InterpreterRuntime.NumericConstants.ReadInt32(195972), InterpreterRuntime.NumericConstants.ReadInt32(195976));

            if (operationAxisName == ResourceMacroParameter.ISOAnalyzerManagementAxisXName)
            {
                // The register name combines the axis parameter name with the converted axis code,
                // and the register is looked up by that name.
                axisRegisterName = InterpreterRuntime.RegisterNameBuilder.Format(ResourceMacroParameter.ISOAnalyzerManagementAxisXName, ServiceLocator.SingletonHolder080.Convert(AxisXCode));
                AxisRegister axisRegister = InterpreterRuntime.AxisRegisterLookup.FindAxisRegister(this, axisRegisterName);
                // For X only, the register value is multiplied by a constant factor before it is
                // stored; Y, Z, A and B store the raw value, and C passes it through
                // Sentinel107.Adjust.
                double axisValue = ServiceLocator.AxisRegisterReader.GetValue(this, axisRegister) * InterpreterRuntime.NumericConstants.ReadDouble(195980);
                // Stores the position in an ISO variable whose number and label come from the
                // constant and string tables; the final flag is read from the constant table as
                // well.
                varValue = new VariableValue(InterpreterRuntime.NumericConstants.ReadInt32(195988), axisValue, InterpreterRuntime.StringTable.ReadString(40665));
                Asm.SetISOVariableValue(this.InterpreterData, varValue, InterpreterRuntime.NumericConstants.ReadInt32(195992) != 0);

                // Records the lock value for X in a second ISO variable. ReleaseLockState writes
                // the same label in its X branch.
                int lockValue = InterpreterRuntime.NumericConstants.ReadInt32(195996);
                varValue = new VariableValue(InterpreterRuntime.NumericConstants.ReadInt32(196000), lockValue, InterpreterRuntime.StringTable.ReadString(40732));
                Asm.SetISOVariableValue(this.InterpreterData, varValue, InterpreterRuntime.NumericConstants.ReadInt32(196004) != 0);
            }
            else if (operationAxisName == ResourceMacroParameter.ISOAnalyzerManagementAxisYName)
            {
                axisRegisterName = InterpreterRuntime.RegisterNameBuilder.Format(ResourceMacroParameter.ISOAnalyzerManagementAxisYName, ServiceLocator.SingletonHolder080.Convert(AxisYCode));
                AxisRegister axisRegister = InterpreterRuntime.AxisRegisterLookup.FindAxisRegister(this, axisRegisterName);
                // Y stores the register value unscaled.
                double axisValue = ServiceLocator.AxisRegisterReader.GetValue(this, axisRegister);
                varValue = new VariableValue(InterpreterRuntime.NumericConstants.ReadInt32(196008), axisValue, InterpreterRuntime.StringTable.ReadString(40767));
                Asm.SetISOVariableValue(this.InterpreterData, varValue, InterpreterRuntime.NumericConstants.ReadInt32(196012) != 0);

                // Lock value for Y. ReleaseLockState writes the same label in its Y branch.
                int lockValue = InterpreterRuntime.NumericConstants.ReadInt32(196016);
                varValue = new VariableValue(InterpreterRuntime.NumericConstants.ReadInt32(196020), lockValue, InterpreterRuntime.StringTable.ReadString(40834));
                Asm.SetISOVariableValue(this.InterpreterData, varValue, InterpreterRuntime.NumericConstants.ReadInt32(196024) != 0);
            }
            else if (operationAxisName == ResourceMacroParameter.ISOAnalyzerManagementAxisZName)
            {
                axisRegisterName = InterpreterRuntime.RegisterNameBuilder.Format(ResourceMacroParameter.ISOAnalyzerManagementAxisZName, ServiceLocator.SingletonHolder080.Convert(AxisZCode));
                AxisRegister axisRegister = InterpreterRuntime.AxisRegisterLookup.FindAxisRegister(this, axisRegisterName);
                // Z stores the register value unscaled.
                double axisValue = ServiceLocator.AxisRegisterReader.GetValue(this, axisRegister);
                varValue = new VariableValue(InterpreterRuntime.NumericConstants.ReadInt32(196028), axisValue, InterpreterRuntime.StringTable.ReadString(40869));
                Asm.SetISOVariableValue(this.InterpreterData, varValue, InterpreterRuntime.NumericConstants.ReadInt32(196032) != 0);

                int lockValue = InterpreterRuntime.NumericConstants.ReadInt32(196036);
                varValue = new VariableValue(InterpreterRuntime.NumericConstants.ReadInt32(196040), lockValue, InterpreterRuntime.StringTable.ReadString(40936));
                Asm.SetISOVariableValue(this.InterpreterData, varValue, InterpreterRuntime.NumericConstants.ReadInt32(196044) != 0);
            }
            else if (operationAxisName == ResourceMacroParameter.ISOAnalyzerManagementAxisAName)
            {
                axisRegisterName = InterpreterRuntime.RegisterNameBuilder.Format(ResourceMacroParameter.ISOAnalyzerManagementAxisAName, ServiceLocator.SingletonHolder080.Convert(AxisACode));
                AxisRegister axisRegister = InterpreterRuntime.AxisRegisterLookup.FindAxisRegister(this, axisRegisterName);
                // A stores the register value unscaled.
                double axisValue = ServiceLocator.AxisRegisterReader.GetValue(this, axisRegister);
                varValue = new VariableValue(InterpreterRuntime.NumericConstants.ReadInt32(196048), axisValue, InterpreterRuntime.StringTable.ReadString(40971));
                Asm.SetISOVariableValue(this.InterpreterData, varValue, InterpreterRuntime.NumericConstants.ReadInt32(196052) != 0);

                int lockValue = InterpreterRuntime.NumericConstants.ReadInt32(196056);
                varValue = new VariableValue(InterpreterRuntime.NumericConstants.ReadInt32(196060), lockValue, InterpreterRuntime.StringTable.ReadString(41038));
                Asm.SetISOVariableValue(this.InterpreterData, varValue, InterpreterRuntime.NumericConstants.ReadInt32(196064) != 0);
            }
            else if (operationAxisName == ResourceMacroParameter.ISOAnalyzerManagementAxisBName)
            {
                axisRegisterName = InterpreterRuntime.RegisterNameBuilder.Format(ResourceMacroParameter.ISOAnalyzerManagementAxisBName, ServiceLocator.SingletonHolder080.Convert(AxisBCode));
                AxisRegister axisRegister = InterpreterRuntime.AxisRegisterLookup.FindAxisRegister(this, axisRegisterName);
                // B stores the register value unscaled.
                double axisValue = ServiceLocator.AxisRegisterReader.GetValue(this, axisRegister);
                varValue = new VariableValue(InterpreterRuntime.NumericConstants.ReadInt32(196068), axisValue, InterpreterRuntime.StringTable.ReadString(41073));
                Asm.SetISOVariableValue(this.InterpreterData, varValue, InterpreterRuntime.NumericConstants.ReadInt32(196072) != 0);

                int lockValue = InterpreterRuntime.NumericConstants.ReadInt32(196076);
                varValue = new VariableValue(InterpreterRuntime.NumericConstants.ReadInt32(196080), lockValue, InterpreterRuntime.StringTable.ReadString(41140));
                Asm.SetISOVariableValue(this.InterpreterData, varValue, InterpreterRuntime.NumericConstants.ReadInt32(196084) != 0);
            }
            else if (operationAxisName == ResourceMacroParameter.ISOAnalyzerManagementAxisCName)
            {
                axisRegisterName = InterpreterRuntime.RegisterNameBuilder.Format(ResourceMacroParameter.ISOAnalyzerManagementAxisCName, ServiceLocator.SingletonHolder080.Convert(AxisCCode));
                AxisRegister axisRegister = InterpreterRuntime.AxisRegisterLookup.FindAxisRegister(this, axisRegisterName);
                // For C, the register value and a value evaluated from the interpreter data both
                // go to Sentinel107.Adjust, and its result is what gets stored.
                double axisValue = ServiceLocator.Sentinel107.Adjust(this, ServiceLocator.AxisRegisterReader.GetValue(this, axisRegister), InterpreterRuntime.NumberParser.Evaluate(this.InterpreterData, InterpreterRuntime.NumericConstants.ReadInt32(196088), InterpreterRuntime.NumericConstants.ReadDouble(196092), InterpreterRuntime.NumericConstants.ReadInt32(196100) != 0, InterpreterRuntime.NumericConstants.ReadInt32(196104) != 0));
                varValue = new VariableValue(InterpreterRuntime.NumericConstants.ReadInt32(196108), axisValue, InterpreterRuntime.StringTable.ReadString(41175));
                Asm.SetISOVariableValue(this.InterpreterData, varValue, InterpreterRuntime.NumericConstants.ReadInt32(196112) != 0);

                int lockValue = InterpreterRuntime.NumericConstants.ReadInt32(196116);
                varValue = new VariableValue(InterpreterRuntime.NumericConstants.ReadInt32(196120), lockValue, InterpreterRuntime.StringTable.ReadString(41242));
                Asm.SetISOVariableValue(this.InterpreterData, varValue, InterpreterRuntime.NumericConstants.ReadInt32(196124) != 0);
            }
            else
            {
                // No axis selected; this logs the same message as GetManagementAxisState, which
                // has already logged it once for the AxisLockState computation above.
                LogError(InterpreterRuntime.StringTable.ReadString(12811), null);
            }
        }

        // Releases the lock on the current axis, but only when that axis's evaluated lock state
        // equals a set constant; otherwise it writes nothing. When the state matches, it moves the
        // axis to a stored position and then updates the lock-state and lock ISO variables.
        void ReleaseLockState()
        {
            VariableValue varValue;
            // All six lock states are evaluated up front, each cast to int, even though the switch
            // below reads only the one for operationAxisName.
            int lockStateX = (int)InterpreterRuntime.NumberParser.Evaluate(this.InterpreterData, InterpreterRuntime.NumericConstants.ReadInt32(196128), InterpreterRuntime.NumericConstants.ReadDouble(196132), InterpreterRuntime.NumericConstants.ReadInt32(196140) != 0, InterpreterRuntime.NumericConstants.ReadInt32(196144) != 0);
            int lockStateY = (int)InterpreterRuntime.NumberParser.Evaluate(this.InterpreterData, InterpreterRuntime.NumericConstants.ReadInt32(196148), InterpreterRuntime.NumericConstants.ReadDouble(196152), InterpreterRuntime.NumericConstants.ReadInt32(196160) != 0, InterpreterRuntime.NumericConstants.ReadInt32(196164) != 0);
            int lockStateZ = (int)InterpreterRuntime.NumberParser.Evaluate(this.InterpreterData, InterpreterRuntime.NumericConstants.ReadInt32(196168), InterpreterRuntime.NumericConstants.ReadDouble(196172), InterpreterRuntime.NumericConstants.ReadInt32(196180) != 0, InterpreterRuntime.NumericConstants.ReadInt32(196184) != 0);
            int lockStateA = (int)InterpreterRuntime.NumberParser.Evaluate(this.InterpreterData, InterpreterRuntime.NumericConstants.ReadInt32(196188), InterpreterRuntime.NumericConstants.ReadDouble(196192), InterpreterRuntime.NumericConstants.ReadInt32(196200) != 0, InterpreterRuntime.NumericConstants.ReadInt32(196204) != 0);
            int lockStateB = (int)InterpreterRuntime.NumberParser.Evaluate(this.InterpreterData, InterpreterRuntime.NumericConstants.ReadInt32(196208), InterpreterRuntime.NumericConstants.ReadDouble(196212), InterpreterRuntime.NumericConstants.ReadInt32(196220) != 0, InterpreterRuntime.NumericConstants.ReadInt32(196224) != 0);
            int lockStateC = (int)InterpreterRuntime.NumberParser.Evaluate(this.InterpreterData, InterpreterRuntime.NumericConstants.ReadInt32(196228), InterpreterRuntime.NumericConstants.ReadDouble(196232), InterpreterRuntime.NumericConstants.ReadInt32(196240) != 0, InterpreterRuntime.NumericConstants.ReadInt32(196244) != 0);
            // Same base-plus-offset scheme as in SetLockState, built from its own base constant.
            int AxisLockState = InterpreterRuntime.NumericConstants.ReadInt32(196248) + GetManagementAxisState();

            if (operationAxisName == ResourceMacroParameter.ISOAnalyzerManagementAxisXName)
            {
                // Proceeds only when the evaluated X lock state equals this constant. Any other
                // value leaves every variable untouched.
                if (lockStateX == InterpreterRuntime.NumericConstants.ReadInt32(196252))
                {
                    // For X, Y and Z the move is bracketed by PreStepHandler.Run and
                    // StepCompleter.Run. The A, B and C branches use neither call.
                    InterpreterRuntime.PreStepHandler.Run(this);
                    double storedPosition = InterpreterRuntime.NumberParser.Evaluate(this.InterpreterData, InterpreterRuntime.NumericConstants.ReadInt32(196256), InterpreterRuntime.NumericConstants.ReadDouble(196260), InterpreterRuntime.NumericConstants.ReadInt32(196268) != 0, InterpreterRuntime.NumericConstants.ReadInt32(196272) != 0);
                    // InstanceHolder02.Run takes one nullable slot per axis. X puts the stored
                    // position in the first slot and leaves the others null.
                    ServiceLocator.InstanceHolder02.Run(this, storedPosition, null, null, null, null, null);
                    InterpreterRuntime.StepCompleter.Run(this);

                    // The state variables are updated only after the move has been emitted.
                    SetVariableValue(AxisLockState, InterpreterRuntime.NumericConstants.ReadInt32(196276), InterpreterRuntime.NumericConstants.ReadInt32(196280));

                    int lockValue = InterpreterRuntime.NumericConstants.ReadInt32(196284);
                    // Same label as the lock value written by SetLockState for X, so the release
                    // overwrites that variable.
                    varValue = new VariableValue(InterpreterRuntime.NumericConstants.ReadInt32(196288), lockValue, InterpreterRuntime.StringTable.ReadString(40732));
                    Asm.SetISOVariableValue(this.InterpreterData, varValue, InterpreterRuntime.NumericConstants.ReadInt32(196292) != 0);
                }
            }
            else if (operationAxisName == ResourceMacroParameter.ISOAnalyzerManagementAxisYName)
            {
                if (lockStateY == InterpreterRuntime.NumericConstants.ReadInt32(196296))
                {
                    InterpreterRuntime.PreStepHandler.Run(this);
                    double storedPosition = InterpreterRuntime.NumberParser.Evaluate(this.InterpreterData, InterpreterRuntime.NumericConstants.ReadInt32(196300), InterpreterRuntime.NumericConstants.ReadDouble(196304), InterpreterRuntime.NumericConstants.ReadInt32(196312) != 0, InterpreterRuntime.NumericConstants.ReadInt32(196316) != 0);
                    // Y puts the stored position in the second slot.
                    ServiceLocator.InstanceHolder02.Run(this, null, storedPosition, null, null, null, null);
                    InterpreterRuntime.StepCompleter.Run(this);

                    SetVariableValue(AxisLockState, InterpreterRuntime.NumericConstants.ReadInt32(196320), InterpreterRuntime.NumericConstants.ReadInt32(196324));

                    int lockValue = InterpreterRuntime.NumericConstants.ReadInt32(196328);
                    varValue = new VariableValue(InterpreterRuntime.NumericConstants.ReadInt32(196332), lockValue, InterpreterRuntime.StringTable.ReadString(40834));
                    Asm.SetISOVariableValue(this.InterpreterData, varValue, InterpreterRuntime.NumericConstants.ReadInt32(196336) != 0);
                }
            }
            else if (operationAxisName == ResourceMacroParameter.ISOAnalyzerManagementAxisZName)
            {
                if (lockStateZ == InterpreterRuntime.NumericConstants.ReadInt32(196340))
                {
                    InterpreterRuntime.PreStepHandler.Run(this);
                    double storedPosition = InterpreterRuntime.NumberParser.Evaluate(this.InterpreterData, InterpreterRuntime.NumericConstants.ReadInt32(196344), InterpreterRuntime.NumericConstants.ReadDouble(196348), InterpreterRuntime.NumericConstants.ReadInt32(196356) != 0, InterpreterRuntime.NumericConstants.ReadInt32(196360) != 0);
                    // Z puts the stored position in the third slot.
                    ServiceLocator.InstanceHolder02.Run(this, null, null, storedPosition, null, null, null);
                    InterpreterRuntime.StepCompleter.Run(this);

                    SetVariableValue(AxisLockState, InterpreterRuntime.NumericConstants.ReadInt32(196364), InterpreterRuntime.NumericConstants.ReadInt32(196368));

                    int lockValue = InterpreterRuntime.NumericConstants.ReadInt32(196372);
                    varValue = new VariableValue(InterpreterRuntime.NumericConstants.ReadInt32(196376), lockValue, InterpreterRuntime.StringTable.ReadString(40936));
                    Asm.SetISOVariableValue(this.InterpreterData, varValue, InterpreterRuntime.NumericConstants.ReadInt32(196380) != 0);
                }
            }
            else if (operationAxisName == ResourceMacroParameter.ISOAnalyzerManagementAxisAName)
            {
                if (lockStateA == InterpreterRuntime.NumericConstants.ReadInt32(196384))
                {
                    // A, B and C emit their move through MoveCommandWriter.Write instead of
                    // InstanceHolder02.Run.
                    double storedPosition = InterpreterRuntime.NumberParser.Evaluate(this.InterpreterData, InterpreterRuntime.NumericConstants.ReadInt32(196388), InterpreterRuntime.NumericConstants.ReadDouble(196392), InterpreterRuntime.NumericConstants.ReadInt32(196400) != 0, InterpreterRuntime.NumericConstants.ReadInt32(196404) != 0);
                    // The fourth of the fourteen nullable slots carries the A position; all others
                    // are null.
                    InterpreterRuntime.MoveCommandWriter.Write(this, null, null, null, storedPosition, null, null, null, null, null, null, null, null, null, null);

                    SetVariableValue(AxisLockState, InterpreterRuntime.NumericConstants.ReadInt32(196408), InterpreterRuntime.NumericConstants.ReadInt32(196412));

                    int lockValue = InterpreterRuntime.NumericConstants.ReadInt32(196416);
                    varValue = new VariableValue(InterpreterRuntime.NumericConstants.ReadInt32(196420), lockValue, InterpreterRuntime.StringTable.ReadString(41038));
                    Asm.SetISOVariableValue(this.InterpreterData, varValue, InterpreterRuntime.NumericConstants.ReadInt32(196424) != 0);
                }
            }
            else if (operationAxisName == ResourceMacroParameter.ISOAnalyzerManagementAxisBName)
            {
                if (lockStateB == InterpreterRuntime.NumericConstants.ReadInt32(196428))
                {
                    double storedPosition = InterpreterRuntime.NumberParser.Evaluate(this.InterpreterData, InterpreterRuntime.NumericConstants.ReadInt32(196432), InterpreterRuntime.NumericConstants.ReadDouble(196436), InterpreterRuntime.NumericConstants.ReadInt32(196444) != 0, InterpreterRuntime.NumericConstants.ReadInt32(196448) != 0);
                    // B uses the fifth slot.
                    InterpreterRuntime.MoveCommandWriter.Write(this, null, null, null, null, storedPosition, null, null, null, null, null, null, null, null, null);

                    SetVariableValue(AxisLockState, InterpreterRuntime.NumericConstants.ReadInt32(196452), InterpreterRuntime.NumericConstants.ReadInt32(196456));

                    int lockValue = InterpreterRuntime.NumericConstants.ReadInt32(196460);
                    varValue = new VariableValue(InterpreterRuntime.NumericConstants.ReadInt32(196464), lockValue, InterpreterRuntime.StringTable.ReadString(41140));
                    Asm.SetISOVariableValue(this.InterpreterData, varValue, InterpreterRuntime.NumericConstants.ReadInt32(196468) != 0);
                }
            }
            else if (operationAxisName == ResourceMacroParameter.ISOAnalyzerManagementAxisCName)
            {
                if (lockStateC == InterpreterRuntime.NumericConstants.ReadInt32(196472))
                {
                    // Before C moves, SliderHolder.Run is called with the C axis code; then the
                    // stored position goes into the sixth slot of MoveCommandWriter.Write.
                    ServiceLocator.SliderHolder.Run(this, AxisCCode, null);
                    double storedPosition = InterpreterRuntime.NumberParser.Evaluate(this.InterpreterData, InterpreterRuntime.NumericConstants.ReadInt32(196476), InterpreterRuntime.NumericConstants.ReadDouble(196480), InterpreterRuntime.NumericConstants.ReadInt32(196488) != 0, InterpreterRuntime.NumericConstants.ReadInt32(196492) != 0);
                    InterpreterRuntime.MoveCommandWriter.Write(this, null, null, null, null, null, storedPosition, null, null, null, null, null, null, null, null);

                    SetVariableValue(AxisLockState, InterpreterRuntime.NumericConstants.ReadInt32(196496), InterpreterRuntime.NumericConstants.ReadInt32(196500));

                    int lockValue = InterpreterRuntime.NumericConstants.ReadInt32(196504);
                    varValue = new VariableValue(InterpreterRuntime.NumericConstants.ReadInt32(196508), lockValue, InterpreterRuntime.StringTable.ReadString(41242));
                    Asm.SetISOVariableValue(this.InterpreterData, varValue, InterpreterRuntime.NumericConstants.ReadInt32(196512) != 0);
                }
            }
            else
            {
                // No axis selected; nothing is moved or written beyond the error.
                LogError(InterpreterRuntime.StringTable.ReadString(12811), null);
            }
        }

        // Any nonzero L value, negative ones included, locks the axis. Only 0 releases it, and the
        // release happens only when the lock-state check in ReleaseLockState passes.
        void InterpreteLockStateParameter()
        {
            if (LockStateValue == 0)
            {
                ReleaseLockState();
            }
            else
            {
                SetLockState();
            }
        }

        // Writes the brake state for the current axis to the variable at base plus offset. The two
        // branches differ only in the pair of constants passed to SetVariableValue.
        void InterpreteBrakeLockStateParameter()
        {
            int AxisLockState = InterpreterRuntime.NumericConstants.ReadInt32(196516) + GetManagementAxisState();

            if (BrakeLockStateValue == 0)
            {
                SetVariableValue(AxisLockState, InterpreterRuntime.NumericConstants.ReadInt32(196520), InterpreterRuntime.NumericConstants.ReadInt32(196524));
            }
            else
            {
                SetVariableValue(AxisLockState, InterpreterRuntime.NumericConstants.ReadInt32(196528), InterpreterRuntime.NumericConstants.ReadInt32(196532));
            }
        }

        // Writes the H value to the torque variable for the current axis.
        void InterpreteTorqueValueParameter()
        {
            int AxisTorqueValue = InterpreterRuntime.NumericConstants.ReadInt32(196536) + GetManagementAxisState();

            // The cast truncates toward zero, so 12.9 becomes 12 and -3.7 becomes -3.
            SetVariableValue(AxisTorqueValue, InterpreterRuntime.NumericConstants.ReadInt32(196540), (int)TorqueValue);
        }

        // Writes the torque-limit state for the current axis; 0 picks the first constant pair and
        // any other value the second.
        void InterpreteLimitationTorqueStateParameter()
        {
            int AxisOpeningPressureLimitation = InterpreterRuntime.NumericConstants.ReadInt32(196544) + GetManagementAxisState();

            if (LimitationTorqueStateValue == 0)
            {
                SetVariableValue(AxisOpeningPressureLimitation, InterpreterRuntime.NumericConstants.ReadInt32(196548), InterpreterRuntime.NumericConstants.ReadInt32(196552));
            }
            else
            {
                SetVariableValue(AxisOpeningPressureLimitation, InterpreterRuntime.NumericConstants.ReadInt32(196556), InterpreterRuntime.NumericConstants.ReadInt32(196560));
            }
        }

        // Writes the J value to the distance-error variable for the current axis, as a scaled
        // integer.
        void InterpreteDistanceErrorValueParameter()
        {
            int AxisDistanceError = InterpreterRuntime.NumericConstants.ReadInt32(196564) + GetManagementAxisState();
            // The value is scaled by a constant and then floored, which rounds down rather than
            // toward zero. A scaled 2.7 becomes 2, but a scaled -2.7 becomes -3, unlike the
            // truncation used for torque.
            int distanceError = (int)Math.Floor(DistanceErrorValue * InterpreterRuntime.NumericConstants.ReadDouble(196568));

            SetVariableValue(AxisDistanceError, InterpreterRuntime.NumericConstants.ReadInt32(196576), distanceError);
        }

        // Writes the distance-error check state for the current axis; 0 picks the first constant
        // pair and any other value the second. The local keeps the name AxisLockState but uses its
        // own base constant.
        void InterpreteCheckDistanceErrorStateParameter()
        {
            int AxisLockState = InterpreterRuntime.NumericConstants.ReadInt32(196580) + GetManagementAxisState();

            if (CheckDistanceErrorStateValue == 0)
            {
                SetVariableValue(AxisLockState, InterpreterRuntime.NumericConstants.ReadInt32(196584), InterpreterRuntime.NumericConstants.ReadInt32(196588));
            }
            else
            {
                SetVariableValue(AxisLockState, InterpreterRuntime.NumericConstants.ReadInt32(196592), InterpreterRuntime.NumericConstants.ReadInt32(196596));
            }
        }

        #endregion
    }
}
