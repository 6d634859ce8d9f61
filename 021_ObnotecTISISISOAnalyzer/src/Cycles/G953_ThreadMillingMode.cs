/*
 * Implements the G953 macro function as a subclass of MacroFunctionBase. The attributes declare
 * its eight lettered parameters, CreateInstance builds a fresh object for each code element, and
 * InterpreteFunction does the work. Interpretation first reads the activation mode and records the
 * active tool number, then branches on whether the mode matches a value read from embedded data.
 * In the matching branch it reads the remaining parameters in a fixed order, derives the material
 * spindle, its speed and a signed tool rotation ratio, and writes them out through the helper
 * holders. Otherwise it only calls CheckAbsence and restores the recorded tool.
 */
using Singletons;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    // The MacroParameters attributes are not listed in LineOrder sequence in the source. LineOrder
    // runs 1 to 8 over A, E, F, M, S, T, D, R. Only A, M and S are marked non-optional. F and D
    // carry a DefaultText of "0". R and F are typed double and the rest int, which matches the
    // field types they are read into.
    [global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.MacroParameters(LineOrder = 8, KeyName = "R", ParameterName = "PersonalToolRatio", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G953_R_ALL.png", Description = @"ISOAnalyzerSpecialFunctionCustomerRatioDescription", UnitType = global::Obnotec.ISIS.ISOAnalyzer.Data.EnumUnitType.None, IsOptional = true, ParameterType = typeof(double), Name = @"ISOAnalyzerSpecialFunctionCustomerRatioName")]
    [global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.MacroParameters(LineOrder = 4, KeyName = "M", ParameterName = "MaterialOrderRotation", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G953_M_ALL.png", Description = @"ISOAnalyzerSpecialFunctionMaterialSpindleDescription", UnitType = global::Obnotec.ISIS.ISOAnalyzer.Data.EnumUnitType.None, IsOptional = false, ParameterType = typeof(int), Name = @"ISOAnalyzerSpecialFunctionMaterialSpindleName")]
    [global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.MacroParameters(LineOrder = 6, KeyName = "T", ParameterName = "ToolNumber", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G953_T_ALL.png", Description = @"ISOAnalyzerSpecialFunctionToolNumberDescription", UnitType = global::Obnotec.ISIS.ISOAnalyzer.Data.EnumUnitType.None, IsOptional = true, ParameterType = typeof(int), Name = @"ISOAnalyzerSpecialFunctionToolNumberName")]
    [global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.MacroParameters(LineOrder = 5, KeyName = "S", ParameterName = "MaterialSpindleSpeed", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G953_S_ALL.png", Description = @"ISOAnalyzerSpecialFunctionMaterialSpeedDescription", UnitType = global::Obnotec.ISIS.ISOAnalyzer.Data.EnumUnitType.SpindleSpeed, IsOptional = false, ParameterType = typeof(int), Name = @"ISOAnalyzerSpecialFunctionMaterialSpeedName")]
    [global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.MacroParameters(LineOrder = 1, KeyName = "A", ParameterName = "ActivationMode", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G953_A_ALL.png", Description = @"ISOAnalyzerSpecialFunctionActivationParameterDescription", UnitType = global::Obnotec.ISIS.ISOAnalyzer.Data.EnumUnitType.None, IsOptional = false, ParameterType = typeof(int), Name = @"ISOAnalyzerSpecialFunctionActivationParameterName")]
    [global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.Function(HelpIdent = "G953", Name = "ISOAnalyzerG953_ThreadMillingMode")]
    [global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.MacroParameters(LineOrder = 7, KeyName = "D", ParameterName = "CorrectorToolNumber", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G953_D_ALL.png", Description = @"ISOAnalyzerSpecialFunctionToolCorrectorDescription", DefaultText = "0", UnitType = global::Obnotec.ISIS.ISOAnalyzer.Data.EnumUnitType.None, IsOptional = true, ParameterType = typeof(int), Name = @"ISOAnalyzerSpecialFunctionToolCorrectorName")]
    [global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.MacroParameters(LineOrder = 3, KeyName = "F", ParameterName = "AngleOffset", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G953_F_ALL.png", Description = @"ISOAnalyzerSpecialFunctionDephasingDescription", DefaultText = "0", UnitType = global::Obnotec.ISIS.ISOAnalyzer.Data.EnumUnitType.Angle, IsOptional = true, ParameterType = typeof(double), Name = @"ISOAnalyzerSpecialFunctionDephasingName")]
    [global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.MacroParameters(LineOrder = 2, KeyName = "E", ParameterName = "SensRotationTool", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G953_E_ALL.png", Description = @"ISOAnalyzerSpecialFunctionToolRotationDescription", UnitType = global::Obnotec.ISIS.ISOAnalyzer.Data.EnumUnitType.None, IsOptional = true, ParameterType = typeof(int), Name = @"ISOAnalyzerSpecialFunctionToolRotationName")]
    public partial class G953_ThreadMillingMode : global::Obnotec.TISIS.ISOAnalyzer.Macros.MacroFunctionBase
    {
        // Receives the A parameter through a ref argument. Its comparison against an embedded
        // value decides which branch InterpreteFunction takes.
        private int pActivationMode;
        private int pCorrectorToolNumber;
        private int pSensRotationTool;
        private double pAngleOffset;
        private int pMaterialOrderRotation;
        // The R parameter, read as a double. Its sign goes into pRatioSign and its magnitude
        // scales pAngularToolSpeed, so the two are kept apart.
        private double pPersonalToolRatio;
        private int pMaterialSpindleSpeed;
        private int pToolNumber;
        // Holds one of two embedded integers, chosen by whether pPersonalToolRatio is above an
        // embedded threshold. It is later multiplied into pToolRotationTransmissionRatio.
        private int pRatioSign;
        private double pPeripheralToolSpeed;
        private double pAngularToolSpeed;
        // Captured before any parameter is read so that both branches can pass it back to
        // SingletonHolder0985.Restore at the end.
        private int pActiveToolNumber;
        // Either pRatioSign alone or pRatioSign times an embedded factor, depending on the E
        // parameter. It multiplies the compensation index written in the final block.
        private int pToolRotationTransmissionRatio;
        private int pMaterialSpindle;
        private int pRotationSensCompensationTool_Ix;
        private int pToolRotationMachine_Ix;
        // Assigned only in the M-parameter handling. When the remainder matches neither expected
        // value, the field keeps whatever it held before.
        private int pCurrentSpindlePart;
        // Parameterless constructor that CreateInstance relies on before initializing the new
        // object from the code element.
        public G953_ThreadMillingMode()
            : base()
        {
        }

        // Returns a new object for every code element, so field values set during interpretation
        // belong to that element alone. WarehouseBins.Initialize receives both the new object and
        // the element before it is returned.
        public override global::Obnotec.TISIS.ISOAnalyzer.Functions.IInterpretableFunction CreateInstance(global::Obnotec.ISIS.ISOAnalyzer.Data.Tokens.CodeElement _FunctionCodeElement)
        {
            G953_ThreadMillingMode result = new G953_ThreadMillingMode();
            WarehouseBins.Initialize(result, _FunctionCodeElement);
            return result;
        }

        // The order of the steps matters. Tool and corrector must be known before
        // TableHolder.WriteParameter and SetOffset run, the spindle number must be known before a
        // missing S is looked up by name, and the ratio sign must be set before the transmission
        // ratio is built.
        protected override void InterpreteFunction()
        {
            // Fetched once and reused later. The T default and the D fallback both take their
            // values from this object rather than querying again.
            global::Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.ActiveToolValue activeTool = InstanceHolder11312.GetActiveTool(SingletonHolder0733.CreateChannel(SingletonHolder0163.SelectMachine(InstanceHolder0392.GetContext(this)), Sentinel5.SelectSpindle(InstanceHolder0392.GetContext(this))));

            // The nullable limits limitA, limitB and limitC are reused across several reader
            // calls. Sentinel114.Assign overwrites one in place, and any limit not reassigned or
            // nulled carries its earlier value into the next call.
            string activationName = StringResources.ReadString(4852);
            bool? activationFlag1 = EmbeddedDataReader.ReadInt32(265000) != 0;
            bool? activationFlag2 = EmbeddedDataReader.ReadInt32(265004) != 0;
            double? limitB = null;
            Sentinel114.Assign(ref limitB, EmbeddedDataReader.ReadDouble(265008));
            double? limitA = null;
            Sentinel114.Assign(ref limitA, EmbeddedDataReader.ReadInt32(265016));
            double? limitC = null;
            // limitC is still null here because nothing has assigned it yet. The limits are passed
            // in the order C, B, A, which differs from their naming.
            ParameterReader.Apply(this, ref this.pActivationMode, activationName, activationFlag1, activationFlag2, limitC, limitB, limitA);
            // The evaluated value is cast to int and kept in pActiveToolNumber for the Restore
            // calls at the end of either branch.
            this.pActiveToolNumber = (int)QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(265020), EmbeddedDataReader.ReadDouble(265024), EmbeddedDataReader.ReadInt32(265032) != 0, EmbeddedDataReader.ReadInt32(265036) != 0);
            if (this.pActivationMode == EmbeddedDataReader.ReadInt32(265040))
            {
                // Integer parameters, such as this E value, are read through
                // ParameterReader.Apply. The double-typed F and R go through
                // InstanceHolder1198.Invoke, which takes extra flag arguments.
                ParameterReader.Apply(this, ref this.pSensRotationTool, StringResources.ReadString(9089), EmbeddedDataReader.ReadInt32(265044) != 0, EmbeddedDataReader.ReadInt32(265048) != 0, EmbeddedDataReader.ReadInt32(265052), EmbeddedDataReader.ReadInt32(265056), EmbeddedDataReader.ReadInt32(265060));

                string angleName = StringResources.ReadString(8338);
                bool? angleFlag = EmbeddedDataReader.ReadInt32(265064) != 0;
                Sentinel114.Assign(ref limitA, EmbeddedDataReader.ReadDouble(265068));
                Sentinel114.Assign(ref limitB, EmbeddedDataReader.ReadInt32(265076));
                Sentinel114.Assign(ref limitC, EmbeddedDataReader.ReadInt32(265080));
                InstanceHolder1198.Invoke(this, ref this.pAngleOffset, angleName, angleFlag, EmbeddedDataReader.ReadInt32(265084) != 0, EmbeddedDataReader.ReadInt32(265088) != 0, EmbeddedDataReader.ReadInt32(265092) != 0, limitA, limitB, limitC);

                // The T name resource is read and then tested for presence on the next line. Its
                // default is derived from the active tool.
                ParameterReader.Apply(this, ref this.pToolNumber, StringResources.ReadString(1480), EmbeddedDataReader.ReadInt32(265096) != 0, EmbeddedDataReader.ReadInt32(265100) != 0, ActiveToolNumberReader.Wrap(activeTool), EmbeddedDataReader.ReadDouble(265104), EmbeddedDataReader.ReadDouble(265112));
                // When T is given explicitly, D falls back to embedded values. Otherwise it falls
                // back to the active tool's corrector, so an unspecified tool also takes that
                // tool's corrector.
                if (SelfInstanceHolder093.IsParameterPresent(this, StringResources.ReadString(1480)))
                {
                    ParameterReader.Apply(this, ref this.pCorrectorToolNumber, StringResources.ReadString(9000), EmbeddedDataReader.ReadInt32(265120) != 0, EmbeddedDataReader.ReadInt32(265124) != 0, EmbeddedDataReader.ReadDouble(265128), EmbeddedDataReader.ReadDouble(265136), EmbeddedDataReader.ReadDouble(265144));
                }
                else
                {
                    ParameterReader.Apply(this, ref this.pCorrectorToolNumber, StringResources.ReadString(9000), EmbeddedDataReader.ReadInt32(265152) != 0, EmbeddedDataReader.ReadInt32(265156) != 0, SelfHolder0082.ReadCorrector(activeTool), EmbeddedDataReader.ReadDouble(265160), EmbeddedDataReader.ReadDouble(265168));
                }
                // Runs only after both pToolNumber and pCorrectorToolNumber are settled by one of
                // the two branches above.
                TableHolder.WriteParameter(this, this.pToolNumber, this.pCorrectorToolNumber);

                if (SelfInstanceHolder093.IsParameterPresent(this, StringResources.ReadString(7801)))
                {
                    string spindleName = StringResources.ReadString(7801);
                    bool? spindleFlag1 = EmbeddedDataReader.ReadInt32(265176) != 0;
                    bool? spindleFlag2 = EmbeddedDataReader.ReadInt32(265180) != 0;
                    Sentinel114.Assign(ref limitC, EmbeddedDataReader.ReadInt32(265184));
                    Sentinel114.Assign(ref limitB, EmbeddedDataReader.ReadInt32(265188));
                    // limitA still holds the value assigned for F. Without this reset, that value
                    // would be passed into the M read below.
                    limitA = null;
                    ParameterReader.Apply(this, ref this.pMaterialOrderRotation, spindleName, spindleFlag1, spindleFlag2, limitA, limitC, limitB);
                    // The integer is divided by a double, so this is real division. Floor then
                    // rounds toward negative infinity rather than truncating toward zero as int
                    // division would.
                    this.pMaterialSpindle = (int)FloorCalculator.Floor(this.pMaterialOrderRotation / EmbeddedDataReader.ReadDouble(265192));
                    // The product uses a separately read integer. Only when it equals the divisor
                    // above is pLocCalc the remainder of M after removing whole multiples of
                    // pMaterialSpindle.
                    int pLocCalc = this.pMaterialOrderRotation - this.pMaterialSpindle * EmbeddedDataReader.ReadInt32(265200);
                    // The remainder selects the spindle part. Only two remainders are accepted;
                    // any other value leads to the report below.
                    if (pLocCalc == EmbeddedDataReader.ReadInt32(265204))
                    {
                        this.pCurrentSpindlePart = EmbeddedDataReader.ReadInt32(265208);
                    }
                    else if (pLocCalc == EmbeddedDataReader.ReadInt32(265212))
                    {
                        this.pCurrentSpindlePart = EmbeddedDataReader.ReadInt32(265216);
                    }
                    else
                    {
                        global::System.Collections.Generic.List<object> messageArguments = InstanceHolder1006.CreateList();
                        // The message argument is the parameter name formatted with the offending
                        // M value.
                        MapperHolder.Add(messageArguments, SingletonHolder1074.Format(StringResources.ReadString(7801), InstanceHolder10.Box(ref this.pMaterialOrderRotation)));
                        // The report does not stop interpretation. Execution continues with
                        // pCurrentSpindlePart unchanged.
                        Holder53.Report(this, StringResources.ReadString(12915), messageArguments);
                    }
                }
                else
                {
                    // Without an M parameter, the spindle number is evaluated from the context,
                    // and the part is set to a fixed embedded value.
                    this.pMaterialSpindle = (int)QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(265220), EmbeddedDataReader.ReadDouble(265224), EmbeddedDataReader.ReadInt32(265232) != 0, EmbeddedDataReader.ReadInt32(265236) != 0);
                    this.pCurrentSpindlePart = EmbeddedDataReader.ReadInt32(265240);
                }

                if (SelfInstanceHolder093.IsParameterPresent(this, StringResources.ReadString(9003)))
                {
                    string speedName = StringResources.ReadString(9003);
                    bool? speedFlag1 = EmbeddedDataReader.ReadInt32(265244) != 0;
                    bool? speedFlag2 = EmbeddedDataReader.ReadInt32(265248) != 0;
                    // limitB is cleared so the value left from the M read does not leak into the S
                    // read.
                    limitB = null;
                    ParameterReader.Apply(this, ref this.pMaterialSpindleSpeed, speedName, speedFlag1, speedFlag2, limitB, EmbeddedDataReader.ReadDouble(265252), EmbeddedDataReader.ReadDouble(265260));
                    // For one specific spindle part, the read speed is multiplied by an embedded
                    // integer factor. Other parts keep the value as read.
                    if (this.pCurrentSpindlePart == EmbeddedDataReader.ReadInt32(265268))
                    {
                        this.pMaterialSpindleSpeed *= EmbeddedDataReader.ReadInt32(265272);
                    }
                }
                else
                {
                    // Without an S parameter, the speed is looked up in a spindle register whose
                    // name is the S name formatted with pMaterialSpindle. It therefore depends on
                    // the spindle being resolved first.
                    string lParamName = SingletonHolder1074.Format(StringResources.ReadString(9003), InstanceHolder10.Box(ref this.pMaterialSpindle));
                    global::Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.SpindleRegister lSpindleReg = InstanceHolder662.FindSpindleRegister(this, lParamName);
                    this.pMaterialSpindleSpeed = (int)InstanceHolder111.ReadSpindleValue(this, lSpindleReg);
                }
                StaticHolder094.SetOffset(this, this.pToolNumber, this.pCorrectorToolNumber);

                string ratioName = StringResources.ReadString(9101);
                bool? ratioFlag1 = EmbeddedDataReader.ReadInt32(265276) != 0;
                bool? ratioFlag2 = EmbeddedDataReader.ReadInt32(265280) != 0;
                // The R read gets limitB from InstanceHolder0495.GetDefault, replacing the value
                // set for M.
                Sentinel114.Assign(ref limitB, InstanceHolder0495.GetDefault(this));
                InstanceHolder1198.Invoke(this, ref this.pPersonalToolRatio, ratioName, ratioFlag1, ratioFlag2, EmbeddedDataReader.ReadInt32(265284) != 0, EmbeddedDataReader.ReadInt32(265288) != 0, limitB, EmbeddedDataReader.ReadDouble(265292), EmbeddedDataReader.ReadDouble(265300));
                // This is an exact double equality. A ratio equal to the embedded value is
                // reported through the same message resource as the bad M remainder, and
                // processing still continues.
                if (this.pPersonalToolRatio == EmbeddedDataReader.ReadDouble(265308))
                {
                    global::System.Collections.Generic.List<object> ratioArguments = InstanceHolder1006.CreateList();
                    MapperHolder.Add(ratioArguments, SingletonHolder1074.Format(StringResources.ReadString(9101), SingletonHolder1002.Box(ref this.pPersonalToolRatio)));
                    Holder53.Report(this, StringResources.ReadString(12915), ratioArguments);
                }
                if (this.pPersonalToolRatio > EmbeddedDataReader.ReadDouble(265316))
                {
                    this.pRatioSign = EmbeddedDataReader.ReadInt32(265324);
                }
                else
                {
                    this.pRatioSign = EmbeddedDataReader.ReadInt32(265328);
                }
                if (this.pSensRotationTool == EmbeddedDataReader.ReadInt32(265332))
                {
                    // Either way the result carries the ratio's sign through pRatioSign. The E
                    // value only decides whether an extra embedded factor is applied.
                    this.pToolRotationTransmissionRatio = EmbeddedDataReader.ReadInt32(265336) * this.pRatioSign;
                }
                else
                {
                    this.pToolRotationTransmissionRatio = this.pRatioSign;
                }
                this.pPeripheralToolSpeed = EmbeddedDataReader.ReadDouble(265340);
                // Abs makes the angular speed depend only on the ratio's magnitude, because its
                // direction already travels in pToolRotationTransmissionRatio.
                this.pAngularToolSpeed = this.pPeripheralToolSpeed * PenRack.Abs(this.pPersonalToolRatio);
                InstanceHolder302.SetSpeed(this, this.pAngularToolSpeed, EmbeddedDataReader.ReadDouble(265348));
                this.pToolRotationMachine_Ix = (int)QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(265356), EmbeddedDataReader.ReadDouble(265360), EmbeddedDataReader.ReadInt32(265368) != 0, EmbeddedDataReader.ReadInt32(265372) != 0);
                this.pRotationSensCompensationTool_Ix = (int)QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(265376), EmbeddedDataReader.ReadDouble(265380), EmbeddedDataReader.ReadInt32(265388) != 0, EmbeddedDataReader.ReadInt32(265392) != 0);
                // The active tool number recorded at the start is restored before the spindle and
                // block are written.
                SingletonHolder0985.Restore(this, this.pActiveToolNumber);
                StaticHolder056.SetSpindle(this, this.pMaterialSpindle, this.pMaterialSpindleSpeed);
                // The second argument combines the evaluated compensation index with the signed
                // transmission ratio. The angle offset and the spindle number are passed as
                // nullable values.
                SingletonHolder0012.WriteBlock(this, this.pToolRotationMachine_Ix, this.pRotationSensCompensationTool_Ix * this.pToolRotationTransmissionRatio, new double?(this.pAngleOffset), new int?(this.pMaterialSpindle));
            }
            else
            {
                // Outside the matching activation mode, no other parameters are read. The method
                // calls CheckAbsence and then restores the recorded tool, as the other branch also
                // does.
                StaticHolder0592.CheckAbsence(this);
                SingletonHolder0985.Restore(this, this.pActiveToolNumber);
            }
        }
    }
}
