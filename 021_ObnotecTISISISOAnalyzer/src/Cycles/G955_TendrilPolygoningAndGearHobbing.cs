/*
 * Interprets one G955 function call. The lettered parameters are read into private fields. Then
 * the code either works out a synchronization ratio between the tool and the material spindle and
 * emits a linear move, or runs a reset. InterpreteFunction brackets the work with start and finish
 * hooks and calls PrepareMacroParameters first, because every later step reads the fields it
 * fills. When the activation mode matches a constant, PerformPolygoning writes the spindle and
 * ratio settings and PerformGearHobing then emits the move; otherwise PerformReset runs. When the
 * first ratio read back exceeds a limit, PerformPolygoning searches stepwise for a numerator and
 * denominator whose implied helix angle stays within the allowed error.
 */
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Macros;
using static Obnotec.TISIS.ISOAnalyzer.Cycles.InterpreterRuntime;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles;

[Function(Name = "ISOAnalyzerHelicoidalPolygoningFunctionName", HelpIdent = "G955")]
[MacroParameters(LineOrder = 1, KeyName = "A", ParameterName = "ActivationMode", Name = "ISOAnalyzerSpecialFunctionActivationParameterName", Description = "ISOAnalyzerSpecialFunctionActivationParameterDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G955_A_PTO.png", DefaultText = null, UnitType = EnumUnitType.None, IsOptional = false, ParameterType = typeof(int))]
[MacroParameters(LineOrder = 2, KeyName = "B", ParameterName = "NumberOfFacesOnPart", Name = "ISOAnalyzerPolygoningFunctionFaceNumberName", Description = "ISOAnalyzerPolygoningFunctionFaceNumberDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G955_B_PTO.png", DefaultText = null, UnitType = EnumUnitType.None, IsOptional = false, ParameterType = typeof(int))]
[MacroParameters(LineOrder = 3, KeyName = "C", ParameterName = "NumberOfCutterOnTool", Name = "ISOAnalyzerPolygoningFunctionCuttingEdgeNumberName", Description = "ISOAnalyzerPolygoningFunctionCuttingEdgeNumberDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G955_C_PTO.png", DefaultText = null, UnitType = EnumUnitType.None, IsOptional = false, ParameterType = typeof(int))]
[MacroParameters(LineOrder = 4, KeyName = "J", ParameterName = "Angle", Name = "ISOAnalyzerTendrilPolygoningAndGearHobbingAngleName", Description = "ISOAnalyzerTendrilPolygoningAndGearHobbingAngleDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G955_J_PTO.png", DefaultText = null, UnitType = EnumUnitType.Angle, IsOptional = false, ParameterType = typeof(double))]
[MacroParameters(LineOrder = 5, KeyName = "Z", ParameterName = "NewPositionZ", Name = "ISOAnalyzerTendrilPolygoningAndGearHobbingEndPositionZName", Description = "ISOAnalyzerTendrilPolygoningAndGearHobbingEndPositionZDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G955_Z_PTO.png", DefaultText = null, UnitType = EnumUnitType.Length, IsOptional = false, ParameterType = typeof(double))]
[MacroParameters(LineOrder = 6, KeyName = "X", ParameterName = "NewPositionX", Name = "ISOAnalyzerTendrilPolygoningAndGearHobbingEndPositionXName", Description = "ISOAnalyzerTendrilPolygoningAndGearHobbingEndPositionXDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G955_X_PTO.png", DefaultText = null, UnitType = EnumUnitType.Length, IsOptional = true, ParameterType = typeof(double))]
[MacroParameters(LineOrder = 7, KeyName = "F", ParameterName = "TurningFeed", Name = "ISOAnalyzerMoveFunctionFeedName", Description = "ISOAnalyzerMoveFunctionFeedDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G955_F_PTO.png", DefaultText = null, UnitType = EnumUnitType.Feed, IsOptional = false, ParameterType = typeof(double))]
[MacroParameters(LineOrder = 8, KeyName = "M", ParameterName = "MaterialOrderRotation", Name = "ISOAnalyzerSpecialFunctionMaterialSpindleName", Description = "ISOAnalyzerSpecialFunctionMaterialSpindleDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G955_M_PTO.png", DefaultText = null, UnitType = EnumUnitType.None, IsOptional = false, ParameterType = typeof(int))]
[MacroParameters(LineOrder = 9, KeyName = "S", ParameterName = "MaterialSpindleSpeed", Name = "ISOAnalyzerSpecialFunctionMaterialSpeedName", Description = "ISOAnalyzerSpecialFunctionMaterialSpeedDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G955_S_PTO.png", DefaultText = null, UnitType = EnumUnitType.SpindleSpeed, IsOptional = false, ParameterType = typeof(int))]
[MacroParameters(LineOrder = 10, KeyName = "T", ParameterName = "ToolNumber", Name = "ISOAnalyzerSpecialFunctionToolNumberName", Description = "ISOAnalyzerSpecialFunctionToolNumberDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G955_T_PTO.png", DefaultText = null, UnitType = EnumUnitType.None, IsOptional = true, ParameterType = typeof(int))]
[MacroParameters(LineOrder = 11, KeyName = "D", ParameterName = "CorrectorToolNumber", Name = "ISOAnalyzerSpecialFunctionToolCorrectorName", Description = "ISOAnalyzerSpecialFunctionToolCorrectorDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G955_D_PTO.png", DefaultText = "0", UnitType = EnumUnitType.None, IsOptional = true, ParameterType = typeof(int))]
[MacroParameters(LineOrder = 12, KeyName = "R", ParameterName = "PersonalToolRatio", Name = "ISOAnalyzerSpecialFunctionCustomerRatioName", Description = "ISOAnalyzerSpecialFunctionCustomerRatioDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G955_R_PTO.png", DefaultText = null, UnitType = EnumUnitType.None, IsOptional = true, ParameterType = typeof(double))]
[MacroParameters(LineOrder = 13, KeyName = "I", ParameterName = "AngleOffset", Name = "ISOAnalyzerSpecialFunctionDephasingName", Description = "ISOAnalyzerSpecialFunctionDephasingDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G955_I_PTO.png", DefaultText = "0", UnitType = EnumUnitType.Angle, IsOptional = true, ParameterType = typeof(double))]
[MacroParameters(LineOrder = 14, KeyName = "E", ParameterName = "SensRotationTool", Name = "ISOAnalyzerSpecialFunctionToolRotationName", Description = "ISOAnalyzerSpecialFunctionToolRotationDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G955_E_PTO.png", DefaultText = null, UnitType = EnumUnitType.None, IsOptional = true, ParameterType = typeof(int))]
[MacroParameters(LineOrder = 15, KeyName = "K", ParameterName = "ErrorAngle", Name = "ISOAnalyzerTendrilPolygoningAndGearHobbingErrorAngleName", Description = "ISOAnalyzerTendrilPolygoningAndGearHobbingErrorAngleDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G955_K_PTO.png", DefaultText = "0.088", UnitType = EnumUnitType.Angle, IsOptional = true, ParameterType = typeof(double))]
public class G955_TendrilPolygoningAndGearHobbing : MacroFunctionBase
{
    // Helix angle read from the parameters. After loading it holds the magnitude only, and a
    // negative input is recorded by changing m_AngleSign.
    private double m_Angle;

    // Feed used both as a divisor in the ratio correction terms and as the feed of the emitted
    // linear move.
    private double m_Feed;

    private double m_NewPositionX;

    private double m_NewPositionZ;

    // Angle-dependent term that PerformPolygoning adds, signed, to the plain cutters-to-faces
    // ratio.
    private double m_RatioCorrection;

    // Ratio numerator read back after the tool speed ratio is applied. It is replaced only when
    // the search finds an acceptable candidate, and it is cast to int when written.
    private double m_RatioNumerator;

    // Ratio denominator, handled the same way as the numerator: read back, replaced only on a
    // successful search, and written as an int.
    private double m_RatioDenominator;

    // A constant divided by m_AngleDivisor. It is the default for m_ErrorAngle and also the lowest
    // value m_ErrorAngle may take.
    private double m_MinimumErrorAngle;

    private double m_AngleOffset;

    // First evaluated from the context, then possibly overwritten by the material-order decoding.
    // It selects the spindle register for the speed and is written with the ratio.
    private int m_SpindleNumber;

    // Evaluated before any parameter is loaded. Both the polygoning branch and the reset branch
    // pass it to ParameterSetter.Set as their last settings step.
    private int m_RestoreValue;

    // Decides the branch in InterpreteFunction, and whether PrepareMacroParameters loads anything
    // past this parameter.
    private int m_ActivationMode;

    private int m_NumberOfFacesOnPart;

    private int m_NumberOfCutterOnTool;

    private int m_CorrectorNumber;

    private int m_ToolRotationSense;

    // Combined value that PrepareMacroParameters splits into a spindle number and a rotation code.
    private int m_MaterialOrderRotation;

    // Its magnitude scales the synchronization ratio and divides each candidate in the search. Its
    // sign chooses m_RatioSign.
    private double m_ToolRatio;

    private int m_MaterialSpindleSpeed;

    private int m_ToolNumber;

    private int m_RatioSign;

    // Cutters divided by faces, plus the signed correction. For 2 cutters and 6 faces with a zero
    // correction this is 0.333…
    private double m_SynchronizationRatio;

    // Synchronization ratio times the magnitude of m_ToolRatio; this value is handed to
    // InstanceHolder302.Apply.
    private double m_ToolSpeedRatio;

    private int m_RotationDirection;

    // Chosen from the rotation code, or from a constant when the material parameter is absent. It
    // decides whether the explicit spindle speed is multiplied by a constant factor.
    private int m_MaterialRotationDirection;

    // Allowed deviation between the helix angle and the angle implied by a candidate ratio; it is
    // raised to m_MinimumErrorAngle when below it.
    private double m_ErrorAngle;

    // Non-negative copy of m_Angle that serves as the target in the search test and in the final
    // deviation check.
    private double m_HelixAngle;

    // Starts from a constant and is replaced by another constant when the given angle is negative.
    // It multiplies the correction term and divides each candidate angle, so it must never be
    // zero.
    private int m_AngleSign = NumericConstants.ReadInt32(202756);

    // Divisor that turns a constant into m_MinimumErrorAngle.
    private double m_AngleDivisor = NumericConstants.ReadDouble(202760);

    /// <summary>
    /// Create a "G955" macro function instance from a code element pic.
    /// </summary>
    /// <param name="_FunctionCodeElement">Function code element pick to use as a base for the creation of the cycle.</param>
    public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
    {
        // The instance comes from SelfHolder031 and is bound to the picked code element before it
        // is returned, so a new instance is produced per code element.
        G955_TendrilPolygoningAndGearHobbing result = SelfHolder031.Create();
        FunctionBinder.Initialize(result, _FunctionCodeElement);

        return result;
    }

    /// <summary>
    /// Main entry for the macro function interpretation.
    /// </summary>
    protected override void InterpreteFunction()
    {
        // Runs before parameter preparation; FunctionFinisher.Run at the end closes both branches
        // the same way.
        FunctionStarter.Run(this);

        // Must come before the branch test, because m_ActivationMode is only set inside this call.
        this.PrepareMacroParameters();

        if (this.m_ActivationMode == NumericConstants.ReadInt32(202008))
        {
            // Polygoning writes the spindle and ratio settings before the hobbing move is emitted,
            // so the move runs with the new synchronization.
            this.PerformPolygoning();

            this.PerformGearHobing();
        }
        else
        {
            // Any other activation mode only resets and writes the restore value; no move is
            // emitted.
            this.PerformReset();
        }

        FunctionFinisher.Run(this);
    }

    /// <summary>
    /// Preparation de parameters de fonctionnement du cycle.
    /// </summary>
    private void PrepareMacroParameters()
    {
        // The channel is built from the machine and spindle selected in the current context. It is
        // used below for the active tool and for the default passed to the feed load.
        InterpretationDataChannel channel = SingletonHolder0733.CreateChannel(SingletonHolder0163.SelectMachine(AxisIndexProvider.GetContext(this)), Sentinel5.SelectSpindle(AxisIndexProvider.GetContext(this)));

        // The spindle number is evaluated before any parameter is read, so a default exists even
        // when the material parameter is absent or the method returns early.
        this.m_SpindleNumber = (int)NumberParser.Evaluate(AxisIndexProvider.GetContext(this), NumericConstants.ReadInt32(202012), NumericConstants.ReadDouble(202016), NumericConstants.ReadInt32(202024) != 0, NumericConstants.ReadInt32(202028) != 0);
        this.m_RestoreValue = (int)NumberParser.Evaluate(AxisIndexProvider.GetContext(this), NumericConstants.ReadInt32(202032), NumericConstants.ReadDouble(202036), NumericConstants.ReadInt32(202044) != 0, NumericConstants.ReadInt32(202048) != 0);

        // The active tool gives the defaults for the tool number and, when no tool is given, for
        // the corrector.
        ActiveToolValue activeTool = InstanceHolder11312.GetActiveTool(channel);

        // Activation mode.
        double? firstValue = null;
        // The nullable locals are reused for every parameter. Each one is reassigned or set to
        // null just before the call that uses it, so the argument position in each call, not the
        // variable name, decides which slot gets which value.
        NullableAssigner.Assign(ref firstValue, NumericConstants.ReadDouble(202060));
        double? secondValue = null;
        NullableAssigner.Assign(ref secondValue, NumericConstants.ReadInt32(202068));
        double? thirdValue = null;
        ParameterLoader.Apply(this, ref this.m_ActivationMode, StringTable.ReadString(4852), NumericConstants.ReadInt32(202052) != 0, NumericConstants.ReadInt32(202056) != 0, thirdValue, firstValue, secondValue);

        // When the mode differs from this constant, loading stops here. Fields other than the
        // spindle number, restore value and activation mode keep their earlier values.
        if (this.m_ActivationMode != NumericConstants.ReadInt32(202072))
        {
            return;
        }

        // Number of faces on the part.
        NullableAssigner.Assign(ref secondValue, NumericConstants.ReadInt32(202084));
        // firstValue still holds the activation-mode value, so it is cleared before it fills a
        // null slot.
        firstValue = null;
        ParameterLoader.Apply(this, ref this.m_NumberOfFacesOnPart, StringTable.ReadString(4855), NumericConstants.ReadInt32(202076) != 0, NumericConstants.ReadInt32(202080) != 0, firstValue, secondValue, NumericConstants.ReadDouble(202088));

        // Number of cutters on the tool.
        NullableAssigner.Assign(ref secondValue, NumericConstants.ReadInt32(202104));
        firstValue = null;
        ParameterLoader.Apply(this, ref this.m_NumberOfCutterOnTool, StringTable.ReadString(2876), NumericConstants.ReadInt32(202096) != 0, NumericConstants.ReadInt32(202100) != 0, firstValue, secondValue, NumericConstants.ReadDouble(202108));

        // Direction of rotation of the tool.
        ParameterLoader.Apply(this, ref this.m_ToolRotationSense, StringTable.ReadString(9089), NumericConstants.ReadInt32(202116) != 0, NumericConstants.ReadInt32(202120) != 0, NumericConstants.ReadInt32(202124), NumericConstants.ReadInt32(202128), NumericConstants.ReadInt32(202132));

        // Angle offset.
        NullableAssigner.Assign(ref secondValue, NumericConstants.ReadDouble(202140));
        NullableAssigner.Assign(ref firstValue, NumericConstants.ReadInt32(202148));
        NullableAssigner.Assign(ref thirdValue, NumericConstants.ReadInt32(202152));
        // Unlike ParameterLoader.Apply, MacroBlockWriter.Invoke takes four flags ahead of the
        // three values.
        MacroBlockWriter.Invoke(this, ref this.m_AngleOffset, StringTable.ReadString(9077), NumericConstants.ReadInt32(202136) != 0, NumericConstants.ReadInt32(202156) != 0, NumericConstants.ReadInt32(202160) != 0, NumericConstants.ReadInt32(202164) != 0, secondValue, firstValue, thirdValue);

        // Tool number, the active tool by default.
        ParameterLoader.Apply(this, ref this.m_ToolNumber, StringTable.ReadString(1480), NumericConstants.ReadInt32(202168) != 0, NumericConstants.ReadInt32(202172) != 0, ActiveToolNumberReader.Wrap(activeTool), NumericConstants.ReadDouble(202176), NumericConstants.ReadDouble(202184));

        // Tool corrector.
        if (ParameterPresence.IsParameterPresent(this, StringTable.ReadString(1480)))
        {
            // The presence test uses the same key as the tool-number load. An explicitly given
            // tool gets constant defaults for its corrector, while an omitted tool takes the
            // active tool's corrector from SelfHolder0082.Read.
            ParameterLoader.Apply(this, ref this.m_CorrectorNumber, StringTable.ReadString(9000), NumericConstants.ReadInt32(202192) != 0, NumericConstants.ReadInt32(202196) != 0, NumericConstants.ReadDouble(202200), NumericConstants.ReadDouble(202208), NumericConstants.ReadDouble(202216));
        }
        else
        {
            ParameterLoader.Apply(this, ref this.m_CorrectorNumber, StringTable.ReadString(9000), NumericConstants.ReadInt32(202224) != 0, NumericConstants.ReadInt32(202228) != 0, SelfHolder0082.Read(activeTool), NumericConstants.ReadDouble(202232), NumericConstants.ReadDouble(202240));
        }

        // Written only after both the tool and the corrector are resolved, because the corrector
        // default depends on whether a tool was given.
        TableHolder.WriteParameter(this, this.m_ToolNumber, this.m_CorrectorNumber);

        // Material spindle and its direction of rotation.
        if (ParameterPresence.IsParameterPresent(this, StringTable.ReadString(7801)))
        {
            NullableAssigner.Assign(ref thirdValue, NumericConstants.ReadInt32(202256));
            NullableAssigner.Assign(ref firstValue, NumericConstants.ReadInt32(202260));
            secondValue = null;
            ParameterLoader.Apply(this, ref this.m_MaterialOrderRotation, StringTable.ReadString(7801), NumericConstants.ReadInt32(202248) != 0, NumericConstants.ReadInt32(202252) != 0, secondValue, thirdValue, firstValue);

            // The spindle number is the floor of the order value divided by a constant. With a
            // divisor of 10, an order of 43 gives spindle 4.
            this.m_SpindleNumber = (int)FloorCalculator.Floor(this.m_MaterialOrderRotation / NumericConstants.ReadDouble(202264));

            // What is left after removing the spindle part. With 10 used in both places, 43 leaves
            // code 3.
            int rotationCode = this.m_MaterialOrderRotation - this.m_SpindleNumber * NumericConstants.ReadInt32(202272);

            // Only two codes are recognized. Any other code reports a warning that carries the
            // register name and value, and the material direction keeps its previous value.
            if (rotationCode == NumericConstants.ReadInt32(202276))
            {
                this.m_MaterialRotationDirection = NumericConstants.ReadInt32(202280);
            }
            else if (rotationCode == NumericConstants.ReadInt32(202284))
            {
                this.m_MaterialRotationDirection = NumericConstants.ReadInt32(202288);
            }
            else
            {
                List<object> arguments = ObjectListFactory.CreateList();
                ListAdder.Add(arguments, RegisterNameBuilder.Format(StringTable.ReadString(7801), ValueBoxer.Box(ref this.m_MaterialOrderRotation)));
                WarningReporter.Report(this, StringTable.ReadString(12915), arguments);
            }
        }
        else
        {
            // Without the material parameter, the spindle number is evaluated again and the
            // direction takes a constant default.
            this.m_SpindleNumber = (int)NumberParser.Evaluate(AxisIndexProvider.GetContext(this), NumericConstants.ReadInt32(202292), NumericConstants.ReadDouble(202296), NumericConstants.ReadInt32(202304) != 0, NumericConstants.ReadInt32(202308) != 0);
            this.m_MaterialRotationDirection = NumericConstants.ReadInt32(202312);
        }

        // Material spindle speed, read from the spindle register by default.
        if (ParameterPresence.IsParameterPresent(this, StringTable.ReadString(9003)))
        {
            firstValue = null;
            ParameterLoader.Apply(this, ref this.m_MaterialSpindleSpeed, StringTable.ReadString(9003), NumericConstants.ReadInt32(202316) != 0, NumericConstants.ReadInt32(202320) != 0, firstValue, NumericConstants.ReadDouble(202324), NumericConstants.ReadDouble(202332));

            // The direction, decided above, controls whether the given speed is multiplied by a
            // constant factor.
            if (this.m_MaterialRotationDirection == NumericConstants.ReadInt32(202340))
            {
                this.m_MaterialSpindleSpeed *= NumericConstants.ReadInt32(202344);
            }
        }
        else
        {
            // The register name combines the speed key with the spindle number found above, so the
            // spindle must be resolved before this lookup.
            string registerName = RegisterNameBuilder.Format(StringTable.ReadString(9003), ValueBoxer.Box(ref this.m_SpindleNumber));
            SpindleRegister register = SpindleRegisterLookup.FindSpindleRegister(this, registerName);
            this.m_MaterialSpindleSpeed = (int)SpindleStateGetter.ReadSpindleValue(this, register);
        }

        // The offset is set once the final tool and corrector numbers are known.
        StaticHolder094.SetOffset(this, this.m_ToolNumber, this.m_CorrectorNumber);

        // Ratio between the tool and the material.
        NullableAssigner.Assign(ref firstValue, InstanceHolder0495.Get(this));
        // When no ratio is given, the value from InstanceHolder0495.Get fills the first value
        // slot.
        MacroBlockWriter.Invoke(this, ref this.m_ToolRatio, StringTable.ReadString(9101), NumericConstants.ReadInt32(202348) != 0, NumericConstants.ReadInt32(202352) != 0, NumericConstants.ReadInt32(202356) != 0, NumericConstants.ReadInt32(202360) != 0, firstValue, NumericConstants.ReadDouble(202364), NumericConstants.ReadDouble(202372));

        // A ratio equal to this constant is only reported; interpretation continues with it. The
        // search divides by the ratio's magnitude.
        if (this.m_ToolRatio == NumericConstants.ReadDouble(202380))
        {
            List<object> arguments = ObjectListFactory.CreateList();
            ListAdder.Add(arguments, RegisterNameBuilder.Format(StringTable.ReadString(9101), DoubleToText.Box(ref this.m_ToolRatio)));
            WarningReporter.Report(this, StringTable.ReadString(12915), arguments);
        }

        // The sign of the tool ratio becomes one of two constants and feeds the rotation direction
        // below.
        if (this.m_ToolRatio > NumericConstants.ReadDouble(202388))
        {
            this.m_RatioSign = NumericConstants.ReadInt32(202396);
        }
        else
        {
            this.m_RatioSign = NumericConstants.ReadInt32(202400);
        }

        if (this.m_ToolRotationSense == NumericConstants.ReadInt32(202404))
        {
            this.m_RotationDirection = NumericConstants.ReadInt32(202408) * this.m_RatioSign;
        }
        else
        {
            this.m_RotationDirection = this.m_RatioSign;
        }

        // Computed before the error-angle load so that it can serve as that parameter's default.
        this.m_MinimumErrorAngle = NumericConstants.ReadDouble(202412) / this.m_AngleDivisor;

        // Feed.
        NullableAssigner.Assign(ref firstValue, InstanceHolder243.GetCompensationAngle(channel));
        // The value from InstanceHolder243.GetCompensationAngle fills the first value slot of the
        // feed load.
        NullableAssigner.Assign(ref thirdValue, NumericConstants.ReadDouble(202428));
        MacroBlockWriter.Invoke(this, ref this.m_Feed, StringTable.ReadString(8338), NumericConstants.ReadInt32(202420) != 0, NumericConstants.ReadInt32(202424) != 0, NumericConstants.ReadInt32(202436) != 0, NumericConstants.ReadInt32(202440) != 0, firstValue, thirdValue, NumericConstants.ReadDouble(202444));

        // End position X.
        thirdValue = null;
        // The first value slot is null for both end positions, so any default comes from the other
        // arguments.
        MacroBlockWriter.Invoke(this, ref this.m_NewPositionX, StringTable.ReadString(2879), NumericConstants.ReadInt32(202452) != 0, NumericConstants.ReadInt32(202456) != 0, NumericConstants.ReadInt32(202460) != 0, NumericConstants.ReadInt32(202464) != 0, thirdValue, NumericConstants.ReadDouble(202468), NumericConstants.ReadDouble(202476));

        // End position Z.
        thirdValue = null;
        MacroBlockWriter.Invoke(this, ref this.m_NewPositionZ, StringTable.ReadString(3165), NumericConstants.ReadInt32(202484) != 0, NumericConstants.ReadInt32(202488) != 0, NumericConstants.ReadInt32(202492) != 0, NumericConstants.ReadInt32(202496) != 0, thirdValue, NumericConstants.ReadDouble(202500), NumericConstants.ReadDouble(202508));

        // Helix angle, a negative angle reverses the direction.
        NullableAssigner.Assign(ref thirdValue, NumericConstants.ReadInt32(202524));
        NullableAssigner.Assign(ref firstValue, NumericConstants.ReadInt32(202528));
        secondValue = null;
        MacroBlockWriter.Invoke(this, ref this.m_Angle, StringTable.ReadString(9080), NumericConstants.ReadInt32(202516) != 0, NumericConstants.ReadInt32(202520) != 0, NumericConstants.ReadInt32(202532) != 0, NumericConstants.ReadInt32(202536) != 0, secondValue, thirdValue, firstValue);

        // For example, J = -2 leaves m_Angle at 2 and replaces m_AngleSign. A non-negative angle
        // keeps the field's initial sign.
        if (this.m_Angle < NumericConstants.ReadDouble(202540))
        {
            this.m_Angle = MathOps.Abs(this.m_Angle);
            this.m_AngleSign = NumericConstants.ReadInt32(202548);
        }

        // Copied after the sign is removed, so both the search test and the deviation check
        // compare against a magnitude.
        this.m_HelixAngle = this.m_Angle;

        // Allowed angle error, never below the minimum.
        NullableAssigner.Assign(ref firstValue, this.m_MinimumErrorAngle);
        // m_MinimumErrorAngle fills the first value slot, so an omitted K falls back to the
        // minimum.
        NullableAssigner.Assign(ref thirdValue, NumericConstants.ReadInt32(202560));
        NullableAssigner.Assign(ref secondValue, NumericConstants.ReadInt32(202564));
        MacroBlockWriter.Invoke(this, ref this.m_ErrorAngle, StringTable.ReadString(9083), NumericConstants.ReadInt32(202552) != 0, NumericConstants.ReadInt32(202556) != 0, NumericConstants.ReadInt32(202568) != 0, NumericConstants.ReadInt32(202572) != 0, firstValue, thirdValue, secondValue);

        // Applies the floor even to an explicitly given K, so the accepted deviation never drops
        // below the minimum.
        if (this.m_ErrorAngle < this.m_MinimumErrorAngle)
        {
            this.m_ErrorAngle = this.m_MinimumErrorAngle;
        }
    }

    /// <summary>
    /// Computes the synchronization ratio between the tool and the material spindle.
    /// </summary>
    private void PerformPolygoning()
    {
        // These starting values are used by the deviation check when the search does not run.
        bool checkDeviation = NumericConstants.ReadInt32(202576) != 0;
        double correctedAngle = NumericConstants.ReadDouble(202580);

        // The angle is divided by the faces-to-cutters ratio and by a constant over the feed. With
        // 6 faces and 2 cutters, an angle of 2 gives 2 / 3 / (constant / feed).
        this.m_RatioCorrection = this.m_Angle / ((double)this.m_NumberOfFacesOnPart / this.m_NumberOfCutterOnTool) / (NumericConstants.ReadDouble(202588) / this.m_Feed);
        // The sign recorded from a negative J decides whether the correction raises or lowers the
        // plain cutters-to-faces ratio.
        this.m_SynchronizationRatio = (double)this.m_NumberOfCutterOnTool / this.m_NumberOfFacesOnPart + this.m_RatioCorrection * this.m_AngleSign;
        this.m_ToolSpeedRatio = this.m_SynchronizationRatio * MathOps.Abs(this.m_ToolRatio);

        InstanceHolder302.Apply(this, this.m_ToolSpeedRatio, NumericConstants.ReadDouble(202596));

        // Numerator and denominator are read back after the tool speed ratio is applied. Their
        // size decides whether the search below runs.
        this.m_RatioNumerator = NumberParser.Evaluate(AxisIndexProvider.GetContext(this), NumericConstants.ReadInt32(202604), NumericConstants.ReadDouble(202608), NumericConstants.ReadInt32(202616) != 0, NumericConstants.ReadInt32(202620) != 0);
        this.m_RatioDenominator = NumberParser.Evaluate(AxisIndexProvider.GetContext(this), NumericConstants.ReadInt32(202624), NumericConstants.ReadDouble(202628), NumericConstants.ReadInt32(202636) != 0, NumericConstants.ReadInt32(202640) != 0);

        // The ratio is too large, search for a smaller one within the allowed angle error.
        if (this.m_RatioNumerator > NumericConstants.ReadDouble(202652) || this.m_RatioDenominator > NumericConstants.ReadDouble(202660))
        {
            // Inside the search, checkDeviation is replaced by a constant flag before the loop
            // begins.
            checkDeviation = NumericConstants.ReadInt32(202668) != 0;
            double numerator = NumericConstants.ReadDouble(202672);
            double denominator = NumericConstants.ReadDouble(202680);

            while (true)
            {
                // The denominator is stepped before the test, so the first candidate uses the
                // start value plus one step.
                denominator += NumericConstants.ReadDouble(202688);

                // Takes the terms of the ratio formulas above in reverse order and turns the
                // candidate numerator over denominator into an angle. The result is divided by the
                // tool-ratio magnitude and by m_AngleSign.
                correctedAngle = (numerator / denominator / MathOps.Abs(this.m_ToolRatio) - (double)this.m_NumberOfCutterOnTool / this.m_NumberOfFacesOnPart) / this.m_AngleSign * ((double)this.m_NumberOfFacesOnPart / this.m_NumberOfCutterOnTool) * (NumericConstants.ReadDouble(202696) / this.m_Feed);

                // A candidate passes when the angle it implies, divided by faces over cutters, is
                // within m_ErrorAngle of the helix angle.
                if (this.m_ErrorAngle >= MathOps.Abs(correctedAngle / ((double)this.m_NumberOfFacesOnPart / this.m_NumberOfCutterOnTool) - this.m_HelixAngle))
                {
                    // Only an accepted candidate replaces the read-back numerator and denominator.
                    this.m_RatioNumerator = FloorCalculator.Floor(numerator);
                    this.m_RatioDenominator = FloorCalculator.Floor(denominator);
                    break;
                }

                // When both the numerator and the denominator pass their limits, a warning is
                // reported but the loop continues, so the warning repeats on each later pass while
                // both stay above them.
                if (numerator > NumericConstants.ReadDouble(202704))
                {
                    if (denominator > NumericConstants.ReadDouble(202712))
                    {
                        WarningReporter.Report(this, StringTable.ReadString(41763), null);
                    }
                }

                // When the denominator reaches its limit, the numerator steps once and the
                // denominator starts again.
                if (!(denominator < NumericConstants.ReadDouble(202720)))
                {
                    numerator += NumericConstants.ReadDouble(202728);
                    denominator = NumericConstants.ReadDouble(202736);

                    // When the numerator reaches its limit, the loop ends without accepting a
                    // pair. The read-back values are kept, and correctedAngle holds the last
                    // candidate's angle.
                    if (!(numerator < NumericConstants.ReadDouble(202744)))
                    {
                        break;
                    }
                }
            }
        }

        // The check uses the angle from the last candidate tried, or the starting constant when no
        // search ran. It only notifies and does not change the written ratio.
        if (checkDeviation)
        {
            if (MathOps.Abs(this.m_HelixAngle - correctedAngle / ((double)this.m_NumberOfFacesOnPart / this.m_NumberOfCutterOnTool)) > this.m_ErrorAngle)
            {
                List<object> arguments = ObjectListFactory.CreateList();
                // The implied angle is rounded to a constant number of places before it is shown
                // in the notification.
                ListAdder.Add(arguments, InstanceHolder82.Round(correctedAngle / ((double)this.m_NumberOfFacesOnPart / this.m_NumberOfCutterOnTool), NumericConstants.ReadInt32(202752)));
                NotificationReporter.Report(this, StringTable.ReadString(41874), arguments);
            }
        }

        // The restore value, the spindle speed and the integer ratio with its angle offset are
        // written in this order, after the ratio is final.
        ParameterSetter.Set(this, this.m_RestoreValue);
        StaticHolder056.SetSpindle(this, this.m_SpindleNumber, this.m_MaterialSpindleSpeed);
        // The casts truncate toward zero, so any fractional part of the read-back pair is dropped;
        // searched values are already floored.
        SingletonHolder0012.Write(this, (int)this.m_RatioNumerator, (int)this.m_RatioDenominator, this.m_AngleOffset, this.m_SpindleNumber);
    }

    /// <summary>
    /// Hobbing cutting performing.
    /// </summary>
    private void PerformGearHobing()
    {
        double? positionZ = null;
        double? feed = null;

        // With an X end position the move goes to both X and Z; otherwise only Z moves. Each path
        // prepares, ends motion, writes one linear move at m_Feed and completes the step.
        if (ParameterPresence.IsParameterPresent(this, StringTable.ReadString(2879)))
        {
            PreStepHandler.Prepare(this);
            MotionEnder.Run(this);

            // The X value is passed straight as a nullable. Null argument slots leave the matching
            // axes and options unspecified.
            double? positionX = this.m_NewPositionX;
            NullableAssigner.Assign(ref positionZ, this.m_NewPositionZ);
            NullableAssigner.Assign(ref feed, this.m_Feed);
            // X is the first argument, Z the third and the feed the twelfth.
            LinearMoveWriter.Write(this, positionX, null, positionZ, null, null, null, null, null, null, null, null, feed, null, null, null);

            StepCompleter.Complete(this);
            // The early return stops the Z-only move below from being emitted as a second move.
            return;
        }

        PreStepHandler.Prepare(this);
        MotionEnder.Run(this);

        NullableAssigner.Assign(ref positionZ, this.m_NewPositionZ);
        NullableAssigner.Assign(ref feed, this.m_Feed);
        // Same sequence as above, with only Z and the feed given.
        LinearMoveWriter.Write(this, null, null, positionZ, null, null, null, null, null, null, null, null, feed, null, null, null);

        StepCompleter.Complete(this);
    }

    /// <summary>
    /// Perform reset mode.
    /// </summary>
    private void PerformReset()
    {
        // After the reset action, the same restore value as at the end of polygoning is written.
        StaticHolder0592.Run(this);

        ParameterSetter.Set(this, this.m_RestoreValue);
    }
}
