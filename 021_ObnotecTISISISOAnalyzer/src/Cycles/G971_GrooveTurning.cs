/*
 * Interprets one grooving cycle call. It reads and range-checks the cycle's lettered parameters,
 * derives a machining direction, chamfer end diameters, a plunge count and a plunge step, then
 * emits roughing plunges, a finishing contour, or both. The attributes on the class declare, for
 * each letter, the backing field, its type, unit, optionality and default text. InterpreteFunction
 * fixes the order: FunctionStarter, then ReadParameters (which ends with CheckParameters), then
 * MachineDraft and/or MachineFinish chosen by TypeOfMachining, then FunctionFinisher. All results
 * are passed through private fields that ReadParameters fills and the machining methods only read,
 * so those methods depend on ReadParameters having run first.
 */
namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    using System.Collections.Generic;

    using Obnotec.TISIS.ISOAnalyzer.Macros;
    using Obnotec.TISIS.ISOAnalyzer.Functions;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
    using Obnotec.ISIS.ISOAnalyzer.Data;
    using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
    using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
    using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
    using static Obnotec.TISIS.ISOAnalyzer.Cycles.InterpreterRuntime;

    /// <summary>
    /// Creates a groove
    /// </summary>
    [Function(
        Name = "ISOAnalyzerGrooveTurningFunctionName",
        HelpIdent = "G971")]
    [MacroParameters(
        KeyName = "A",
        ParameterName = nameof(TypeOfMachining),
        LineOrder = 1,
        ParameterType = typeof(int),
        UnitType = EnumUnitType.None,
        IsOptional = true,
        Description = "ISOAnalyzerTypeOfMachiningDescription",
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G971_A_PTO.png",
        Name = "ISOAnalyzerTypeOfMachiningName")]
    [MacroParameters(
        KeyName = "X",
        ParameterName = nameof(EndDiameterOfGroove),
        LineOrder = 2,
        ParameterType = typeof(double),
        UnitType = EnumUnitType.Length,
        IsOptional = false,
        Description = "ISOAnalyzerEndDiameterOfGrooveDescription",
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G971_X_PTO.png",
        Name = "ISOAnalyzerEndDiameterOfGrooveName")]
    [MacroParameters(
        KeyName = "Z",
        ParameterName = nameof(StartPositionOfGrooveInZ),
        LineOrder = 3,
        ParameterType = typeof(double),
        UnitType = EnumUnitType.Length,
        IsOptional = false,
        Description = "ISOAnalyzerStartPositionOfGrooveInZDescription",
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G971_Z_PTO.png",
        Name = "ISOAnalyzerStartPositionOfGrooveInZName")]
    [MacroParameters(
        KeyName = "W",
        ParameterName = nameof(WidthOfGroove),
        LineOrder = 4,
        ParameterType = typeof(double),
        UnitType = EnumUnitType.Length,
        IsOptional = false,
        Description = "ISOAnalyzerWidthOfGrooveDescription",
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G971_W_PTO.png",
        Name = "ISOAnalyzerWidthOfGrooveName")]
    [MacroParameters(
        KeyName = "B",
        ParameterName = nameof(DiameterBeforeGroove),
        LineOrder = 5,
        ParameterType = typeof(double),
        UnitType = EnumUnitType.Length,
        IsOptional = false,
        Description = "ISOAnalyzeDiameterBeforeGrooveDescription",
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G971_B_PTO.png",
        Name = "ISOAnalyzerDiameterBeforeGrooveName")]
    [MacroParameters(
        KeyName = "C",
        ParameterName = nameof(DiameterAfterGroove),
        LineOrder = 6,
        ParameterType = typeof(double),
        UnitType = EnumUnitType.Length,
        DefaultText = "B",
        IsOptional = true,
        Description = "ISOAnalyzeDiameterAfterGrooveDescription",
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G971_C_PTO.png",
        Name = "ISOAnalyzerDiameterAfterGrooveName")]
    [MacroParameters(
        KeyName = "O",
        ParameterName = nameof(ChamferTypeSide1),
        LineOrder = 7,
        ParameterType = typeof(int),
        UnitType = EnumUnitType.None,
        IsOptional = true,
        Description = "ISOAnalyzerChamferTypeSide1Description",
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G971_O_PTO.png",
        Name = "ISOAnalyzerChamferTypeSide1Name")]
    [MacroParameters(
        KeyName = "P",
        ParameterName = nameof(LenghtChamferSide1),
        LineOrder = 8,
        ParameterType = typeof(double),
        UnitType = EnumUnitType.Length,
        DefaultText = "0",
        IsOptional = true,
        Description = "ISOAnalyzerLenghtChamferSide1Description",
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G971_P_PTO.png",
        Name = "ISOAnalyzerLenghtChamferSide1Name")]
    [MacroParameters(
        KeyName = "Q",
        ParameterName = nameof(AngleChamferSide1),
        LineOrder = 9,
        ParameterType = typeof(double),
        UnitType = EnumUnitType.Angle,
        DefaultText = "45",
        IsOptional = true,
        Description = "ISOAnalyzerAngleChamferSide1Description",
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G971_Q_PTO.png",
        Name = "ISOAnalyzerAngleChamferSide1Name")]
    [MacroParameters(
        KeyName = "R",
        ParameterName = nameof(ChamferTypeSide2),
        LineOrder = 10,
        ParameterType = typeof(int),
        UnitType = EnumUnitType.None,
        IsOptional = true,
        Description = "ISOAnalyzerChamferTypeSide2Description",
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G971_R_PTO.png",
        Name = "ISOAnalyzerChamferTypeSide2Name")]
    [MacroParameters(
        KeyName = "T",
        ParameterName = nameof(LenghtChamferSide2),
        LineOrder = 11,
        ParameterType = typeof(double),
        UnitType = EnumUnitType.Length,
        DefaultText = "0",
        IsOptional = true,
        Description = "ISOAnalyzerLenghtChamferSide2Description",
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G971_T_PTO.png",
        Name = "ISOAnalyzerLenghtChamferSide2Name")]
    [MacroParameters(
        KeyName = "U",
        ParameterName = nameof(AngleChamferSide2),
        LineOrder = 12,
        ParameterType = typeof(double),
        UnitType = EnumUnitType.Angle,
        DefaultText = "45",
        IsOptional = true,
        Description = "ISOAnalyzerAngleChamferSide2Description",
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G971_U_PTO.png",
        Name = "ISOAnalyzerAngleChamferSide2Name")]
    [MacroParameters(
        KeyName = "M",
        ParameterName = nameof(OverThicknessOnDiameterBeforeFinishing),
        LineOrder = 13,
        ParameterType = typeof(double),
        UnitType = EnumUnitType.Length,
        DefaultText = "0.05",
        IsOptional = true,
        Description = "ISOAnalyzerOverThicknessOnDiameterBeforeFinishingDescription",
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G971_M_PTO.png",
        Name = "ISOAnalyzerOverThicknessOnDiameterBeforeFinishingName")]
    [MacroParameters(
        KeyName = "N",
        ParameterName = nameof(OverThicknessOnFacesBeforeFinishing),
        LineOrder = 14,
        ParameterType = typeof(double),
        UnitType = EnumUnitType.Length,
        DefaultText = "0.05",
        IsOptional = true,
        Description = "ISOAnalyzerOverThicknessOnFacesBeforeFinishingDescription",
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G971_N_PTO.png",
        Name = "ISOAnalyzerOverThicknessOnFacesBeforeFinishingName")]
    [MacroParameters(
        KeyName = "D",
        ParameterName = nameof(SecondCorrectorOfTool),
        LineOrder = 15,
        ParameterType = typeof(int),
        UnitType = EnumUnitType.None,
        IsOptional = true,
        Description = "ISOAnalyzerSecondCorrectorOfToolDescription",
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G971_D_PTO.png",
        Name = "ISOAnalyzerSecondCorrectorOfToolName")]
    [MacroParameters(
        KeyName = "E",
        ParameterName = nameof(WidthOfTool),
        LineOrder = 16,
        ParameterType = typeof(double),
        UnitType = EnumUnitType.Length,
        IsOptional = true,
        Description = "ISOAnalyzerWidthOfToolDescription",
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G971_E_PTO.png",
        Name = "ISOAnalyzerWidthOfToolName")]
    [MacroParameters(
        KeyName = "L",
        ParameterName = nameof(DraftSpindleSpeed),
        LineOrder = 17,
        ParameterType = typeof(int),
        UnitType = EnumUnitType.SpindleSpeed,
        IsOptional = true,
        Description = "ISOAnalyzerDraftSpindleSpeedDescription",
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G971_L_PTO.png",
        Name = "ISOAnalyzerDraftSpindleSpeedName")]
    [MacroParameters(
        KeyName = "J",
        ParameterName = nameof(DraftTurningFeedMoveX),
        LineOrder = 18,
        ParameterType = typeof(double),
        UnitType = EnumUnitType.Feed,
        IsOptional = false,
        Description = "ISOAnalyzerDraftTurningFeedMoveXDescription",
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G971_J_PTO.png",
        Name = "ISOAnalyzerDraftTurningFeedMoveXName")]
    [MacroParameters(
        KeyName = "K",
        ParameterName = nameof(DraftTurningFeedRetractX),
        LineOrder = 19,
        ParameterType = typeof(double),
        UnitType = EnumUnitType.Feed,
        DefaultText = "G0",
        IsOptional = true,
        Description = "ISOAnalyzerDraftTurningFeedRetractXDescription",
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G971_K_PTO.png",
        Name = "ISOAnalyzerDraftTurningFeedRetractXName")]
    [MacroParameters(
        KeyName = "S",
        ParameterName = nameof(FinishSpindleSpeed),
        LineOrder = 20,
        ParameterType = typeof(int),
        UnitType = EnumUnitType.SpindleSpeed,
        IsOptional = true,
        Description = "ISOAnalyzerFinishSpindleSpeedDescription",
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G971_S_PTO.png",
        Name = "ISOAnalyzerFinishSpindleSpeedName")]
    [MacroParameters(
        KeyName = "V",
        ParameterName = nameof(FinishSensOfTurning),
        LineOrder = 21,
        ParameterType = typeof(int),
        UnitType = EnumUnitType.None,
        IsOptional = true,
        Description = "ISOAnalyzerFinishSensOfTurningDescription",
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G971_V_PTO.png",
        Name = "ISOAnalyzerFinishSensOfTurningName")]
    [MacroParameters(
        KeyName = "F",
        ParameterName = nameof(FinishTurningFeedMoveX),
        LineOrder = 22,
        ParameterType = typeof(double),
        UnitType = EnumUnitType.Feed,
        IsOptional = false,
        Description = "ISOAnalyzerFinishTurningFeedMoveXDescription",
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G971_F_PTO.png",
        Name = "ISOAnalyzerFinishTurningFeedMoveXName")]
    [MacroParameters(
        KeyName = "H",
        ParameterName = nameof(FinishTurningFeedMoveZ),
        LineOrder = 23,
        ParameterType = typeof(double),
        UnitType = EnumUnitType.Feed,
        DefaultText = "F",
        IsOptional = true,
        Description = "ISOAnalyzerFinishTurningFeedMoveZDescription",
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G971_H_PTO.png",
        Name = "ISOAnalyzerFinishTurningFeedMoveZName")]
    [MacroParameters(
        KeyName = "I",
        ParameterName = nameof(FinishTurningFeedForChamfer),
        LineOrder = 24,
        ParameterType = typeof(double),
        UnitType = EnumUnitType.Feed,
        DefaultText = "F",
        IsOptional = true,
        Description = "ISOAnalyzerFinishTurningFeedForChamferDescription",
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G971_I_PTO.png",
        Name = "ISOAnalyzerFinishTurningFeedForChamferName")]
    public class G971_GrooveTurning : MacroFunctionBase
    {
        //////////////////////////
        // Parameters
        //////////////////////////
        private double EndDiameterOfGroove;
        // Z of the first groove face. The finishing methods place the opposite face at
        // StartPositionOfGrooveInZ - WidthOfGroove, so the groove extends from this Z toward
        // smaller Z.
        private double StartPositionOfGrooveInZ;
        // Extent of the groove in Z. PlungeCount and the overlap are derived from it after the
        // face overthickness term is subtracted, and CheckParameters compares it with WidthOfTool.
        private double WidthOfGroove;
        private double DiameterBeforeGroove;
        // When the letter is omitted, ReadParameters falls back to DiameterBeforeGroove, so both
        // sides of the groove then start from the same diameter.
        private double DiameterAfterGroove;
        private double DraftTurningFeedMoveX;
        // Retract feed for roughing. When it equals the value PlungeAndRetract compares against,
        // the retract to StartPositionX is written through MoveCommandWriter with no feed instead
        // of as a fed linear move.
        private double DraftTurningFeedRetractX;
        private double FinishTurningFeedMoveX;
        private double FinishTurningFeedMoveZ;
        private double FinishTurningFeedForChamfer;
        // Either the absolute difference of the Z tool lengths of the two correctors, when the
        // second-corrector parameter is present, or the value read for the width letter. Zero or
        // negative widths make MachineDraft emit nothing.
        private double WidthOfTool;
        // X position of the axis register when the cycle starts. It decides Direction and is the X
        // target of every roughing retract.
        private double StartPositionX;
        // Diameter allowance left by roughing. PlungeAndRetract stops short of EndDiameterOfGroove
        // by this amount scaled by a factor and by Direction.
        private double OverThicknessOnDiameterBeforeFinishing;
        // Face allowance left by roughing. The first plunge is shifted by it from the start face,
        // the last one from the far face, and a scaled copy is removed from WidthOfGroove before
        // PlungeCount is computed.
        private double OverThicknessOnFacesBeforeFinishing;
        private double LenghtChamferSide1;
        private double LenghtChamferSide2;
        private double AngleChamferSide1;
        private double AngleChamferSide2;
        // Ratio that sets the smallest allowed overlap between neighbouring plunges:
        // ReadParameters increases the plunge count when the overlap falls below WidthOfTool /
        // OverlapFactor.
        private double OverlapFactor;
        // Kept as a double because it holds the raw width ratio before any adjustment. The
        // roughing loop compares an int counter against it, and one check in that loop uses exact
        // equality.
        private double PlungeCount;
        // Z distance between successive roughing plunges, equal to WidthOfTool minus the computed
        // overlap.
        private double PlungeStep;
        // Diameter where the side-1 chamfer or radius ends at StartPositionOfGrooveInZ. It is set
        // only for the two chamfer types handled in ReadParameters and otherwise keeps its
        // previous value.
        private double ChamferDiameterSide1;
        // Diameter where the side-2 chamfer or radius meets the far face at
        // StartPositionOfGrooveInZ - WidthOfGroove. It is computed the same way from
        // DiameterAfterGroove and the side-2 length and angle.
        private double ChamferDiameterSide2;
        // Z reference value written through PositionWriter. When only one corrector is used, the
        // machining methods first write it minus WidthOfTool and later write it again unchanged.
        private double OffsetPositionZ;
        // Selects roughing, finishing or both in InterpreteFunction. Any value other than the
        // three tested there produces no machining moves.
        private int TypeOfMachining;
        private int SecondCorrectorOfTool;
        private int DraftSpindleSpeed;
        private int FinishSpindleSpeed;
        private int ChamferTypeSide1;
        private int ChamferTypeSide2;
        private int SpindleNumber;
        // Holds one of two values from NumericConstants, chosen by comparing StartPositionX with
        // EndDiameterOfGroove. It multiplies every diameter offset (clearance, allowances, chamfer
        // diameters), picks the arc writer and the mode writer, and selects which diameter rules
        // CheckParameters enforces.
        private int Direction;
        // Tool offset index active when the parameters were read. Moves that must be measured with
        // the first corrector pass it explicitly, after a switch to SecondCorrectorOfTool.
        private int CurrentCorrector;
        // Selects FinishFromSide1 or FinishFromSide2. Any other value skips the contour, but
        // MachineFinish still sets the spindle and calls FinishingCompleter.
        private int FinishSensOfTurning;

        ////////////////////////

        private double Clearance = NumericConstants.ReadDouble(257872);

        /// <summary>
        /// Creates the instance.
        /// </summary>
        /// <param name="_FunctionCodeElement">a function codeelement.</param>
        /// <returns></returns>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            // A fresh object per code element gives each cycle call its own set of parameter
            // fields. The instance this method is called on is left untouched.
            G971_GrooveTurning newinstance = new G971_GrooveTurning();
            FunctionBinder.Initialize(newinstance, _FunctionCodeElement);

            return newinstance;
        }

        /// <summary>
        /// Interpretes this function.
        /// </summary>
        protected override void InterpreteFunction()
        {
            // FunctionStarter runs before any parameter is read, and FunctionFinisher closes the
            // call after all moves, bracketing everything this cycle writes.
            FunctionStarter.Run(this);
            // Must precede the machining calls, because every field they use, including Direction,
            // PlungeCount and the chamfer diameters, is assigned here.
            this.ReadParameters();
            // The flag value is the result of comparing a stored number with zero, so it is fixed
            // and does not depend on the parameters.
            FlagWriter.SetFlag(this, NumericConstants.ReadInt32(256488) != 0);

            // Roughing and finishing are independent passes over the same fields. A
            // TypeOfMachining value outside the three tested here falls through with no moves at
            // all.
            if (TypeOfMachining == NumericConstants.ReadInt32(256492))
            {
                this.MachineDraft();
            }
            else if (TypeOfMachining == NumericConstants.ReadInt32(256496))
            {
                this.MachineFinish();
            }
            else if (TypeOfMachining == NumericConstants.ReadInt32(256500))
            {
                // Roughing must come first: its plunges stop short by the diameter and face
                // allowances, and the finish pass then cuts to EndDiameterOfGroove and to both
                // face positions.
                this.MachineDraft();
                this.MachineFinish();
            }

            // Runs on every path, including when TypeOfMachining matched none of the branches.
            FunctionFinisher.Run(this);
        }

        /// <summary>
        /// Reads and checks the parameters of the cycle and computes the plunges.
        /// </summary>
        private void ReadParameters()
        {
            // The evaluated number is cast to int, so any fractional part is dropped. The spindle
            // number feeds SpindleWriter for both the draft and the finish speeds.
            SpindleNumber = (int)NumberParser.Evaluate(AxisIndexProvider.GetContext(this), NumericConstants.ReadInt32(256504), NumericConstants.ReadDouble(256508), NumericConstants.ReadInt32(256516) != 0, NumericConstants.ReadInt32(256520) != 0);
            // Evaluated once here and reused unchanged by MachineDraft and FinishFromSide1 for
            // their PositionWriter shifts and restores.
            OffsetPositionZ = NumberParser.Evaluate(AxisIndexProvider.GetContext(this), NumericConstants.ReadInt32(256524), NumericConstants.ReadDouble(256528), NumericConstants.ReadInt32(256536) != 0, NumericConstants.ReadInt32(256540) != 0);

            // The channel combines the selected machine and spindle. It is later the source of the
            // default for DraftTurningFeedMoveX.
            InterpretationDataChannel dataChannel = ChannelFactory.CreateChannel(MachineSelector.SelectMachine(AxisIndexProvider.GetContext(this)), SpindleSelector.SelectSpindle(AxisIndexProvider.GetContext(this)));
            CompensationReader.GetCompensation(dataChannel);
            // Kept for the second-corrector branch, where the active tool number is wrapped and
            // passed to ToolTableWriter.
            ActiveToolValue activeToolValue = ActiveToolReader.GetActiveTool(dataChannel);
            // Runs before the tool lookup below, which reads the current tool number and offset
            // index through ToolNumberReader and ToolOffsetReader.
            ToolChangeHandler.HandleToolChange(this);
            // Tool data for the current tool and current offset. Its Z length is the first of the
            // two lengths whose difference can give WidthOfTool.
            ToolInformation toolInformation = ToolInformationLookup.FindToolInformation(this, ToolNumberReader.GetCurrentToolNumber(this), ToolOffsetReader.GetToolOffsetIndex(this));
            // The axis name is resolved from the same string key later used to read
            // StartPositionOfGrooveInZ, so both tool lengths are measured along that axis.
            string axisNameZ = AxisNameResolver.ResolveAxisName(this, StringTable.ReadString(3165), AxisIndexReader.GetAxisIndex(this));
            double toolLength = ToolLengthCalculator.CalculateToolLength(this, toolInformation, axisNameZ);
            // Captured before any offset switch. The roughing and finishing moves that return to
            // the first corrector use this saved index rather than re-reading it.
            CurrentCorrector = ToolOffsetReader.GetToolOffsetIndex(this);

            // Shared scratch bounds for the parameter reads. Each read below assigns every one of
            // these it passes, so a value left by an earlier read is never reused by mistake.
            double? defaultValue = null;
            double? minimumValue = null;
            double? maximumValue = null;

            /// <param name="D">Corrector of the tool</param>
            if (ParameterPresence.IsParameterPresent(this, StringTable.ReadString(9000)))
            {
                // With a second corrector, the tool width is derived from tool data rather than
                // read from the width letter, and the corrector number is bounded by this minimum
                // and maximum.
                NullableAssigner.Assign(ref minimumValue, NumericConstants.ReadDouble(256552));
                NullableAssigner.Assign(ref maximumValue, NumericConstants.ReadInt32(256560));
                defaultValue = null;
                // The corrector number is loaded from the same key whose presence selected this
                // branch. The same key drives the offset switches in MachineDraft, FinishFromSide1
                // and FinishFromSide2.
                ParameterLoader.Apply(this, ref SecondCorrectorOfTool, StringTable.ReadString(9000), NumericConstants.ReadInt32(256544) != 0, NumericConstants.ReadInt32(256548) != 0, defaultValue, minimumValue, maximumValue);
                // Records the second corrector against the active tool through ToolTableWriter
                // before the second tool length is looked up.
                ToolTableWriter.WriteParameter(this, ActiveToolNumberReader.Wrap(activeToolValue), SecondCorrectorOfTool);

                ToolInformation secondToolInformation = ToolInformationLookup.FindToolInformation(this, ToolNumberReader.GetCurrentToolNumber(this), SecondCorrectorOfTool);
                double secondToolLength = ToolLengthCalculator.CalculateToolLength(this, secondToolInformation, axisNameZ);
                // Width is the absolute difference of the two Z tool lengths. For example, lengths
                // 52.0 and 48.5 give WidthOfTool 3.5, and so do 48.5 and 52.0.
                WidthOfTool = MathOps.Abs(toolLength - secondToolLength);

                // A derived width equal to this stored value is reported as a warning through
                // WarningReporter.
                if (WidthOfTool == NumericConstants.ReadDouble(256564))
                {
                    WarningReporter.Report(this, StringTable.ReadString(36326), null);
                }

                // Compares the magnitudes of the two lengths. When the first corrector's length is
                // larger, a warning listing both corrector numbers is reported, because the moves
                // assume a particular order of the two cutting edges.
                if (MathOps.Abs(toolLength) > MathOps.Abs(secondToolLength))
                {
                    List<object> processData = ObjectListFactory.CreateList();
                    // ValueBoxer.Box takes the fields by ref to format both corrector numbers into
                    // a single message entry in processData.
                    ListAdder.Add(processData, MessageFormatter.Format(StringTable.ReadString(9000), ValueBoxer.Box(ref CurrentCorrector), StringTable.ReadString(36417), ValueBoxer.Box(ref SecondCorrectorOfTool)));
                    WarningReporter.Report(this, StringTable.ReadString(36426), processData);
                }
            }
            else
            {
                /// <param name="E">Width of the tool</param>
                NullableAssigner.Assign(ref minimumValue, NumericConstants.ReadDouble(256580));
                // Without a second corrector, WidthOfTool is read directly with the minimum set
                // just above, no default, and a fixed maximum.
                MacroBlockWriter.Invoke(this, ref WidthOfTool, StringTable.ReadString(9089), NumericConstants.ReadInt32(256572) != 0, NumericConstants.ReadInt32(256576) != 0, NumericConstants.ReadInt32(256588) != 0, NumericConstants.ReadInt32(256592) != 0, null, minimumValue, NumericConstants.ReadDouble(256596));
            }

            // Re-tests the same presence condition as the if/else above. This block only adds a
            // warning when neither the second corrector nor the width letter was given.
            if (!ParameterPresence.IsParameterPresent(this, StringTable.ReadString(9000)))
            {
                // With neither source present, WidthOfTool has no programmed value. Only a warning
                // is raised here; MachineDraft's WidthOfTool <= 0 guard is what stops roughing in
                // that case.
                if (!ParameterPresence.IsParameterPresent(this, StringTable.ReadString(9089)))
                {
                    List<object> processData = ObjectListFactory.CreateList();
                    ListAdder.Add(processData, StringTable.ReadString(36527));
                    WarningReporter.Report(this, StringTable.ReadString(13587), processData);
                }
            }

            /// <param name="A">Type of machining</param>
            ParameterLoader.Apply(this, ref TypeOfMachining, StringTable.ReadString(4852), NumericConstants.ReadInt32(256604) != 0, NumericConstants.ReadInt32(256608) != 0, NumericConstants.ReadInt32(256612), NumericConstants.ReadInt32(256616), NumericConstants.ReadInt32(256620));

            /// <param name="B">Diameter before the groove</param>
            MacroBlockWriter.Invoke(this, ref DiameterBeforeGroove, StringTable.ReadString(4855), NumericConstants.ReadInt32(256624) != 0, NumericConstants.ReadInt32(256628) != 0, NumericConstants.ReadInt32(256632) != 0, NumericConstants.ReadInt32(256636) != 0, null, NumericConstants.ReadDouble(256640), NumericConstants.ReadDouble(256648));

            /// <param name="C">Diameter after the groove</param>
            NullableAssigner.Assign(ref defaultValue, DiameterBeforeGroove);
            // DiameterAfterGroove defaults to the already loaded DiameterBeforeGroove. For
            // example, B = 40 and no C gives both sides 40, so B must be read before this line.
            MacroBlockWriter.Invoke(this, ref DiameterAfterGroove, StringTable.ReadString(2876), NumericConstants.ReadInt32(256656) != 0, NumericConstants.ReadInt32(256660) != 0, NumericConstants.ReadInt32(256664) != 0, NumericConstants.ReadInt32(256668) != 0, defaultValue, NumericConstants.ReadDouble(256672), NumericConstants.ReadDouble(256680));

            /// <param name="W">Width of the groove</param>
            MacroBlockWriter.Invoke(this, ref WidthOfGroove, StringTable.ReadString(8335), NumericConstants.ReadInt32(256688) != 0, NumericConstants.ReadInt32(256692) != 0, NumericConstants.ReadInt32(256696) != 0, NumericConstants.ReadInt32(256700) != 0, null, NumericConstants.ReadDouble(256704), NumericConstants.ReadDouble(256712));

            /// <param name="X">End diameter of the groove</param>
            MacroBlockWriter.Invoke(this, ref EndDiameterOfGroove, StringTable.ReadString(2879), NumericConstants.ReadInt32(256720) != 0, NumericConstants.ReadInt32(256724) != 0, NumericConstants.ReadInt32(256728) != 0, NumericConstants.ReadInt32(256732) != 0, null, NumericConstants.ReadDouble(256736), NumericConstants.ReadDouble(256744));

            /// <param name="Z">Start position of the groove in Z</param>
            MacroBlockWriter.Invoke(this, ref StartPositionOfGrooveInZ, StringTable.ReadString(3165), NumericConstants.ReadInt32(256752) != 0, NumericConstants.ReadInt32(256756) != 0, NumericConstants.ReadInt32(256760) != 0, NumericConstants.ReadInt32(256764) != 0, null, NumericConstants.ReadDouble(256768), NumericConstants.ReadDouble(256776));

            // The roughing parameters are read only for the two TypeOfMachining values tested
            // here. For other values, DraftTurningFeedMoveX, the retract feed, the draft speed and
            // both allowances keep whatever the instance already holds.
            if (TypeOfMachining == NumericConstants.ReadInt32(256784) || TypeOfMachining == NumericConstants.ReadInt32(256788))
            {
                /// <param name="J">Draft Turning Feed Move in X</param>
                NullableAssigner.Assign(ref defaultValue, CompensationAngleReader.GetCompensationAngle(dataChannel));
                NullableAssigner.Assign(ref minimumValue, NumericConstants.ReadDouble(256800));
                // The default for the plunge feed comes from CompensationAngleReader on the
                // channel built earlier. The minimum was set just above and the maximum is fixed.
                MacroBlockWriter.Invoke(this, ref DraftTurningFeedMoveX, StringTable.ReadString(9080), NumericConstants.ReadInt32(256792) != 0, NumericConstants.ReadInt32(256796) != 0, NumericConstants.ReadInt32(256808) != 0, NumericConstants.ReadInt32(256812) != 0, defaultValue, minimumValue, NumericConstants.ReadDouble(256816));

                /// <param name="K">Draft Turning Feed Retract in X</param>
                NullableAssigner.Assign(ref defaultValue, NumericConstants.ReadDouble(256828));
                // Retract feed default is a stored value. Supplying that same value selects the
                // feed-less retract in PlungeAndRetract.
                MacroBlockWriter.Invoke(this, ref DraftTurningFeedRetractX, StringTable.ReadString(9083), NumericConstants.ReadInt32(256824) != 0, NumericConstants.ReadInt32(256836) != 0, NumericConstants.ReadInt32(256840) != 0, NumericConstants.ReadInt32(256844) != 0, defaultValue, NumericConstants.ReadDouble(256848), NumericConstants.ReadDouble(256856));

                /// <param name="L">Draft Spindle Speed</param>
                ParameterLoader.Apply(this, ref DraftSpindleSpeed, StringTable.ReadString(9086), NumericConstants.ReadInt32(256864) != 0, NumericConstants.ReadInt32(256868) != 0, null, NumericConstants.ReadDouble(256872), NumericConstants.ReadDouble(256880));

                /// <param name="M">Overthickness on Diameter</param>
                NullableAssigner.Assign(ref defaultValue, NumericConstants.ReadDouble(256892));
                // Minimum and default for the diameter allowance. The read value is later scaled
                // by a factor and by Direction in PlungeAndRetract.
                NullableAssigner.Assign(ref minimumValue, NumericConstants.ReadDouble(256900));
                MacroBlockWriter.Invoke(this, ref OverThicknessOnDiameterBeforeFinishing, StringTable.ReadString(7801), NumericConstants.ReadInt32(256888) != 0, NumericConstants.ReadInt32(256908) != 0, NumericConstants.ReadInt32(256912) != 0, NumericConstants.ReadInt32(256916) != 0, defaultValue, minimumValue, NumericConstants.ReadDouble(256920));

                /// <param name="N">Overthickness on Faces</param>
                NullableAssigner.Assign(ref defaultValue, NumericConstants.ReadDouble(256932));
                // Face allowance bounds. The value is used in PlungeCount, in the overlap formula
                // and in both end plunge positions.
                NullableAssigner.Assign(ref minimumValue, NumericConstants.ReadDouble(256940));
                MacroBlockWriter.Invoke(this, ref OverThicknessOnFacesBeforeFinishing, StringTable.ReadString(9092), NumericConstants.ReadInt32(256928) != 0, NumericConstants.ReadInt32(256948) != 0, NumericConstants.ReadInt32(256952) != 0, NumericConstants.ReadInt32(256956) != 0, defaultValue, minimumValue, NumericConstants.ReadDouble(256960));
            }

            // Finishing parameters, including both chamfer types, are read only for these two
            // TypeOfMachining values. Otherwise ChamferTypeSide1 and ChamferTypeSide2 keep their
            // current values for the chamfer checks that follow.
            if (TypeOfMachining == NumericConstants.ReadInt32(256968) || TypeOfMachining == NumericConstants.ReadInt32(256972))
            {
                /// <param name="F">Finish Turning Feed Move in X</param>
                NullableAssigner.Assign(ref minimumValue, NumericConstants.ReadDouble(256984));
                // The X finishing feed has no default. It must be read first because the Z feed
                // and the chamfer feed both copy it as their default.
                MacroBlockWriter.Invoke(this, ref FinishTurningFeedMoveX, StringTable.ReadString(8338), NumericConstants.ReadInt32(256976) != 0, NumericConstants.ReadInt32(256980) != 0, NumericConstants.ReadInt32(256992) != 0, NumericConstants.ReadInt32(256996) != 0, null, minimumValue, NumericConstants.ReadDouble(257000));

                /// <param name="H">Finish Turning Feed Move in Z</param>
                NullableAssigner.Assign(ref defaultValue, FinishTurningFeedMoveX);
                // For example, F = 0.1 with H omitted makes FinishTurningFeedMoveZ 0.1 as well.
                NullableAssigner.Assign(ref minimumValue, NumericConstants.ReadDouble(257016));
                MacroBlockWriter.Invoke(this, ref FinishTurningFeedMoveZ, StringTable.ReadString(9074), NumericConstants.ReadInt32(257008) != 0, NumericConstants.ReadInt32(257012) != 0, NumericConstants.ReadInt32(257024) != 0, NumericConstants.ReadInt32(257028) != 0, defaultValue, minimumValue, NumericConstants.ReadDouble(257032));

                /// <param name="I">Finish Turning Feed for Chamfer</param>
                NullableAssigner.Assign(ref defaultValue, FinishTurningFeedMoveX);
                NullableAssigner.Assign(ref minimumValue, NumericConstants.ReadDouble(257048));
                MacroBlockWriter.Invoke(this, ref FinishTurningFeedForChamfer, StringTable.ReadString(9077), NumericConstants.ReadInt32(257040) != 0, NumericConstants.ReadInt32(257044) != 0, NumericConstants.ReadInt32(257056) != 0, NumericConstants.ReadInt32(257060) != 0, defaultValue, minimumValue, NumericConstants.ReadDouble(257064));

                /// <param name="S">Finish Spindle Speed</param>
                ParameterLoader.Apply(this, ref FinishSpindleSpeed, StringTable.ReadString(9003), NumericConstants.ReadInt32(257072) != 0, NumericConstants.ReadInt32(257076) != 0, null, NumericConstants.ReadDouble(257080), NumericConstants.ReadDouble(257088));

                /// <param name="V">Finish Desired Sense of Turning</param>
                NullableAssigner.Assign(ref defaultValue, NumericConstants.ReadInt32(257100));
                // The finishing sense is bounded by these limits, and MachineFinish branches on
                // exactly two of its values.
                NullableAssigner.Assign(ref minimumValue, NumericConstants.ReadInt32(257104));
                NullableAssigner.Assign(ref maximumValue, NumericConstants.ReadInt32(257108));
                ParameterLoader.Apply(this, ref FinishSensOfTurning, StringTable.ReadString(8332), NumericConstants.ReadInt32(257096) != 0, NumericConstants.ReadInt32(257112) != 0, defaultValue, minimumValue, maximumValue);

                ///<param name="O">Type of Chamfer Starting</param>
                NullableAssigner.Assign(ref defaultValue, NumericConstants.ReadDouble(257120));
                // Chamfer type at side 1 gets a default and a range. The value 0 is treated
                // throughout as "no chamfer" by the finishing methods and CheckParameters.
                NullableAssigner.Assign(ref minimumValue, NumericConstants.ReadDouble(257128));
                NullableAssigner.Assign(ref maximumValue, NumericConstants.ReadInt32(257136));
                ParameterLoader.Apply(this, ref ChamferTypeSide1, StringTable.ReadString(9095), NumericConstants.ReadInt32(257116) != 0, NumericConstants.ReadInt32(257140) != 0, defaultValue, minimumValue, maximumValue);

                ///<param name="R">Type of Chamfer Ending</param>
                NullableAssigner.Assign(ref defaultValue, NumericConstants.ReadDouble(257148));
                // Same default and range pattern for the side-2 chamfer type.
                NullableAssigner.Assign(ref minimumValue, NumericConstants.ReadDouble(257156));
                NullableAssigner.Assign(ref maximumValue, NumericConstants.ReadInt32(257164));
                ParameterLoader.Apply(this, ref ChamferTypeSide2, StringTable.ReadString(9101), NumericConstants.ReadInt32(257144) != 0, NumericConstants.ReadInt32(257168) != 0, defaultValue, minimumValue, maximumValue);
            }

            // The side-1 length is read only for the two chamfer types tested here. Other types
            // leave LenghtChamferSide1 unchanged.
            if (ChamferTypeSide1 == NumericConstants.ReadInt32(257172) || ChamferTypeSide1 == NumericConstants.ReadInt32(257176))
            {
                /// <param name="P">Lenght Chamfer at Start</param>
                NullableAssigner.Assign(ref defaultValue, NumericConstants.ReadDouble(257184));
                NullableAssigner.Assign(ref minimumValue, NumericConstants.ReadDouble(257196));
                // The length is bounded below by the minimum assigned just above. It is used both
                // as the Z extent of the chamfer and as the radius of a rounded one.
                MacroBlockWriter.Invoke(this, ref LenghtChamferSide1, StringTable.ReadString(9614), NumericConstants.ReadInt32(257180) != 0, NumericConstants.ReadInt32(257192) != 0, NumericConstants.ReadInt32(257204) != 0, NumericConstants.ReadInt32(257208) != 0, defaultValue, minimumValue, NumericConstants.ReadDouble(257212));

                // Only one chamfer type uses an angle, and the angle is read only when the length
                // exceeds the threshold read here; otherwise AngleChamferSide1 is not loaded.
                if (ChamferTypeSide1 == NumericConstants.ReadInt32(257220))
                {
                    if (LenghtChamferSide1 > NumericConstants.ReadDouble(257224))
                    {
                        /// <param name="Q">Angle Chamfer at Start</param>
                        NullableAssigner.Assign(ref defaultValue, NumericConstants.ReadInt32(257236));
                        NullableAssigner.Assign(ref minimumValue, NumericConstants.ReadDouble(257244));
                        NullableAssigner.Assign(ref maximumValue, NumericConstants.ReadDouble(257252));
                        // The angle gets its own default and range. It is converted with
                        // UnitConverter and passed through Inverter wherever it is used.
                        MacroBlockWriter.Invoke(this, ref AngleChamferSide1, StringTable.ReadString(9098), NumericConstants.ReadInt32(257232) != 0, NumericConstants.ReadInt32(257240) != 0, NumericConstants.ReadInt32(257260) != 0, NumericConstants.ReadInt32(257264) != 0, defaultValue, minimumValue, maximumValue);
                    }
                }
            }

            // Mirror of the side-1 block for the side-2 chamfer length.
            if (ChamferTypeSide2 == NumericConstants.ReadInt32(257268) || ChamferTypeSide2 == NumericConstants.ReadInt32(257272))
            {
                /// <param name="T">Lenght Chamfer at End</param>
                NullableAssigner.Assign(ref defaultValue, NumericConstants.ReadDouble(257280));
                NullableAssigner.Assign(ref minimumValue, NumericConstants.ReadDouble(257292));
                MacroBlockWriter.Invoke(this, ref LenghtChamferSide2, StringTable.ReadString(1480), NumericConstants.ReadInt32(257276) != 0, NumericConstants.ReadInt32(257288) != 0, NumericConstants.ReadInt32(257300) != 0, NumericConstants.ReadInt32(257304) != 0, defaultValue, minimumValue, NumericConstants.ReadDouble(257308));

                // As on side 1, AngleChamferSide2 is read only for one chamfer type and a length
                // above the threshold.
                if (ChamferTypeSide2 == NumericConstants.ReadInt32(257316))
                {
                    if (LenghtChamferSide2 > NumericConstants.ReadDouble(257320))
                    {
                        /// <param name="U">Angle Chamfer at End</param>
                        NullableAssigner.Assign(ref defaultValue, NumericConstants.ReadInt32(257332));
                        NullableAssigner.Assign(ref minimumValue, NumericConstants.ReadDouble(257340));
                        NullableAssigner.Assign(ref maximumValue, NumericConstants.ReadDouble(257348));
                        MacroBlockWriter.Invoke(this, ref AngleChamferSide2, StringTable.ReadString(8329), NumericConstants.ReadInt32(257328) != 0, NumericConstants.ReadInt32(257336) != 0, NumericConstants.ReadInt32(257356) != 0, NumericConstants.ReadInt32(257360) != 0, defaultValue, minimumValue, maximumValue);
                    }
                }
            }

            // Resolves the X axis index so that the matching axis register, and from it the
            // current X position, can be looked up.
            int axisIndexX = (int)NumberParser.Evaluate(AxisIndexProvider.GetContext(this), NumericConstants.ReadInt32(257364), NumericConstants.ReadDouble(257368), NumericConstants.ReadInt32(257376) != 0, NumericConstants.ReadInt32(257380) != 0);
            // The register name is formatted from the key also used to read EndDiameterOfGroove,
            // followed by the axis index.
            string registerNameX = RegisterNameBuilder.Format(StringTable.ReadString(2879), ValueBoxer.Box(ref axisIndexX));
            AxisRegister axisRegisterX = AxisRegisterLookup.FindAxisRegister(this, registerNameX);
            // The position is read once and reused as the retract target for every plunge, so the
            // cycle always retracts to where it started in X.
            StartPositionX = AxisPositionReader.ReadAxisPosition(this, axisRegisterX);

            // For example, StartPositionX 60 with EndDiameterOfGroove 30 takes the first branch,
            // while StartPositionX 10 with the same end diameter takes the second. An equal value
            // takes the first branch.
            if (StartPositionX >= EndDiameterOfGroove)
            {
                Direction = NumericConstants.ReadInt32(257384);
            }
            else
            {
                Direction = NumericConstants.ReadInt32(257388);
            }

            if (ChamferTypeSide1 == NumericConstants.ReadInt32(257392))
            {
                // The side-1 end diameter is offset from DiameterBeforeGroove by the chamfer
                // length times the inverted, unit-converted angle, a fixed factor and Direction,
                // so its sign follows the machining direction.
                ChamferDiameterSide1 = DiameterBeforeGroove - Inverter.Invert(UnitConverter.ConvertToUnit(this, AngleChamferSide1)) * LenghtChamferSide1 * NumericConstants.ReadDouble(257396) * Direction;
            }
            else if (ChamferTypeSide1 == NumericConstants.ReadInt32(257404))
            {
                // The other chamfer type uses no angle: its diameter offset is the chamfer length
                // scaled by a factor and Direction, matching the radius of LenghtChamferSide1 used
                // in the arc moves.
                ChamferDiameterSide1 = DiameterBeforeGroove - LenghtChamferSide1 * NumericConstants.ReadDouble(257408) * Direction;
            }

            if (ChamferTypeSide2 == NumericConstants.ReadInt32(257416))
            {
                // Same angled formula for side 2, starting from DiameterAfterGroove.
                ChamferDiameterSide2 = DiameterAfterGroove - Inverter.Invert(UnitConverter.ConvertToUnit(this, AngleChamferSide2)) * LenghtChamferSide2 * NumericConstants.ReadDouble(257420) * Direction;
            }
            else if (ChamferTypeSide2 == NumericConstants.ReadInt32(257428))
            {
                // Angle-free variant for side 2, mirroring the side-1 calculation.
                ChamferDiameterSide2 = DiameterAfterGroove - LenghtChamferSide2 * NumericConstants.ReadDouble(257432) * Direction;
            }

            // The expression equals a constant times the feed mode times another constant, divided
            // by WidthOfTool. In double arithmetic, a zero WidthOfTool gives an infinite or NaN
            // factor rather than an exception.
            OverlapFactor = NumericConstants.ReadDouble(257440) / (WidthOfTool / (FeedModeReader.Read(this) * NumericConstants.ReadDouble(257448)));
            // Clamps the factor from below. A NaN result fails the comparison and is left as it
            // is.
            if (OverlapFactor < NumericConstants.ReadDouble(257456))
            {
                OverlapFactor = NumericConstants.ReadDouble(257464);
            }

            // Usable width divided by WidthOfTool. For example, a usable width of 9.9 with
            // WidthOfTool 3 gives 3.3 before any adjustment.
            PlungeCount = (WidthOfGroove - NumericConstants.ReadDouble(257472) * OverThicknessOnFacesBeforeFinishing) / WidthOfTool;
            // The remainder of the usable width modulo WidthOfTool decides whether to adjust. In
            // the 9.9 / 3 example the remainder is 0.9, which is compared against the threshold.
            if ((WidthOfGroove - NumericConstants.ReadDouble(257480) * OverThicknessOnFacesBeforeFinishing) % WidthOfTool > NumericConstants.ReadDouble(257488))
            {
                PlungeCount = FloorCalculator.Floor(PlungeCount) + NumericConstants.ReadDouble(257496);
            }

            // Spreads the surplus coverage over the gaps between plunges. With WidthOfTool 3,
            // PlungeCount 4 and usable width 9.9, the numerator is 12 - 9.9 = 2.1, divided by
            // PlungeCount minus the stored offset.
            double overlap = (WidthOfTool * PlungeCount - (WidthOfGroove - NumericConstants.ReadDouble(257504) * OverThicknessOnFacesBeforeFinishing)) / (PlungeCount - NumericConstants.ReadDouble(257512));
            // If neighbouring plunges would overlap less than WidthOfTool / OverlapFactor, the
            // count is raised again and the overlap is recomputed with the same formula. This is
            // done once only.
            if (overlap < WidthOfTool / OverlapFactor)
            {
                PlungeCount = FloorCalculator.Floor(PlungeCount) + NumericConstants.ReadDouble(257520);
                overlap = (WidthOfTool * PlungeCount - (WidthOfGroove - NumericConstants.ReadDouble(257528) * OverThicknessOnFacesBeforeFinishing)) / (PlungeCount - NumericConstants.ReadDouble(257536));
            }

            // For example, WidthOfTool 3 with an overlap of 0.7 gives a PlungeStep of 2.3 between
            // plunges.
            PlungeStep = WidthOfTool - overlap;
            // Runs last because its checks use the loaded values together with WidthOfTool and
            // Direction, which are only final at this point.
            this.CheckParameters();
        }

        /// <summary>
        /// Roughs the groove with successive plunges.
        /// </summary>
        private void MachineDraft()
        {
            // Without a usable tool width there is no plunge step, so no roughing pass is emitted.
            if (WidthOfTool <= 0)
            {
                return;
            }

            // Nullable scratch values passed to the writers. A null argument leaves that word out
            // of the written move.
            double? coordinate = null;
            int? toolNumber = null;
            int? correctorNumber = null;

            // The draft speed is set only when it was supplied, using the same key
            // DraftSpindleSpeed was loaded from. Otherwise the current spindle state carries on.
            if (ParameterPresence.IsParameterPresent(this, StringTable.ReadString(9086)))
            {
                SpindleWriter.SetSpindle(this, SpindleNumber, DraftSpindleSpeed);
            }

            // With a second corrector, switches to it for roughing. Without one, keeps the current
            // offset and shifts the Z reference by WidthOfTool, which the block after the loop
            // undoes.
            if (ParameterPresence.IsParameterPresent(this, StringTable.ReadString(9000)))
            {
                OffsetWriter.SetOffset(this, ToolNumberReader.GetCurrentToolNumber(this), SecondCorrectorOfTool);
            }
            else
            {
                OffsetWriter.SetOffset(this, ToolNumberReader.GetCurrentToolNumber(this), ToolOffsetReader.GetToolOffsetIndex(this));
                NullableAssigner.Assign(ref coordinate, OffsetPositionZ - WidthOfTool);
                // The shifted Z reference stays in effect for every plunge below, until it is
                // restored to OffsetPositionZ at the end of the method.
                PositionWriter.Write(this, null, null, coordinate, null);
            }

            // The first plunge sits at the start face less the face allowance, leaving material
            // for the finish pass on that face.
            NullableAssigner.Assign(ref coordinate, StartPositionOfGrooveInZ - OverThicknessOnFacesBeforeFinishing);
            MoveCommandWriter.Write(this, null, null, coordinate, null, null, null, null, null, null, null, null, null, null, null);
            // PlungeAndRetract covers only the X in-and-out movement; every Z positioning is done
            // by the caller before it.
            this.PlungeAndRetract();

            // Counts from a stored start value with a stored increment while the counter is below
            // PlungeCount. Each iteration places one more plunge after the first.
            for (int plunge = NumericConstants.ReadInt32(257544); plunge < PlungeCount; plunge += NumericConstants.ReadInt32(257552))
            {
                // Exact comparison with PlungeCount, so the branch matches only when the count
                // holds exactly that value. It also requires a second corrector, and then places
                // the final plunge absolutely.
                if (plunge + NumericConstants.ReadInt32(257548) == PlungeCount && ParameterPresence.IsParameterPresent(this, StringTable.ReadString(9000)))
                {
                    // The last plunge is set at the far face plus the face allowance and is
                    // measured with the first corrector (CurrentCorrector), not stepped
                    // relatively.
                    NullableAssigner.Assign(ref coordinate, StartPositionOfGrooveInZ - WidthOfGroove + OverThicknessOnFacesBeforeFinishing);
                    NullableIntAssigner.Assign(ref toolNumber, ToolNumberReader.GetCurrentToolNumber(this));
                    NullableIntAssigner.Assign(ref correctorNumber, CurrentCorrector);
                    MoveCommandWriter.Write(this, null, null, coordinate, null, null, null, null, null, null, null, null, toolNumber, correctorNumber, null);
                }
                else
                {
                    // Every other plunge moves by a negative PlungeStep, passed in the step slot
                    // of MoveCommandWriter rather than in the absolute Z slot used above.
                    NullableAssigner.Assign(ref coordinate, -PlungeStep);
                    MoveCommandWriter.Write(this, null, null, null, null, null, null, null, null, coordinate, null, null, null, null, null);
                }

                this.PlungeAndRetract();
            }

            if (!ParameterPresence.IsParameterPresent(this, StringTable.ReadString(9000)))
            {
                // Restores the Z reference that was shifted by WidthOfTool before roughing. It
                // pairs with the PositionWriter call in the else branch at the top.
                NullableAssigner.Assign(ref coordinate, OffsetPositionZ);
                PositionWriter.Write(this, null, null, coordinate, null);
            }
        }

        /// <summary>
        /// Plunges to the roughing diameter and retracts to the start position.
        /// </summary>
        private void PlungeAndRetract()
        {
            double? feed = null;
            // Target diameter is the groove bottom plus the diameter allowance, scaled by a factor
            // and by Direction, so roughing stops short of EndDiameterOfGroove.
            double positionX = EndDiameterOfGroove + OverThicknessOnDiameterBeforeFinishing * NumericConstants.ReadDouble(257556) * Direction;

            NullableAssigner.Assign(ref feed, DraftTurningFeedMoveX);
            // The in-feed always uses DraftTurningFeedMoveX as a fed linear move on X only.
            LinearMoveWriter.Write(this, positionX, null, null, null, null, null, null, null, null, null, null, feed, null, null, null);

            // Compares the retract feed with a stored value to pick a fed linear retract or a
            // MoveCommandWriter move without feed. Both retracts end at StartPositionX.
            if (DraftTurningFeedRetractX != NumericConstants.ReadDouble(257564))
            {
                NullableAssigner.Assign(ref feed, DraftTurningFeedRetractX);
                LinearMoveWriter.Write(this, StartPositionX, null, null, null, null, null, null, null, null, null, null, feed, null, null, null);
            }
            else
            {
                MoveCommandWriter.Write(this, StartPositionX, null, null, null, null, null, null, null, null, null, null, null, null, null);
            }
        }

        /// <summary>
        /// Finishes the groove in the programmed sense.
        /// </summary>
        private void MachineFinish()
        {
            // The finish speed is set only when supplied, using the same key FinishSpindleSpeed
            // was loaded from.
            if (ParameterPresence.IsParameterPresent(this, StringTable.ReadString(9003)))
            {
                SpindleWriter.SetSpindle(this, SpindleNumber, FinishSpindleSpeed);
            }

            // The sense picks which face the contour starts from. Any other value emits no
            // contour.
            if (FinishSensOfTurning == NumericConstants.ReadInt32(257572))
            {
                this.FinishFromSide1();
            }
            else if (FinishSensOfTurning == NumericConstants.ReadInt32(257576))
            {
                this.FinishFromSide2();
            }

            // Called whether or not a contour was written.
            FinishingCompleter.Finish(this);
        }

        /// <summary>
        /// Finishes the groove starting on the side of the start position.
        /// </summary>
        private void FinishFromSide1()
        {
            // Scratch nullables shared by the moves below. Each move assigns the ones it passes
            // before calling its writer.
            double? coordinate = null;
            double? feed = null;
            double? radius = null;
            int? toolNumber = null;
            int? correctorNumber = null;

            // Same offset setup as MachineDraft. In one-corrector mode, the Z reference shifted
            // here is restored to OffsetPositionZ later in this method, before the floor pass.
            if (ParameterPresence.IsParameterPresent(this, StringTable.ReadString(9000)))
            {
                OffsetWriter.SetOffset(this, ToolNumberReader.GetCurrentToolNumber(this), SecondCorrectorOfTool);
            }
            else
            {
                OffsetWriter.SetOffset(this, ToolNumberReader.GetCurrentToolNumber(this), ToolOffsetReader.GetToolOffsetIndex(this));
                NullableAssigner.Assign(ref coordinate, OffsetPositionZ - WidthOfTool);
                PositionWriter.Write(this, null, null, coordinate, null);
            }

            // Approaches to DiameterBeforeGroove offset by Clearance, a factor and Direction, so
            // the tool stays outside the stock before moving in Z.
            MoveCommandWriter.Write(this, DiameterBeforeGroove + Clearance * NumericConstants.ReadDouble(257580) * Direction, null, null, null, null, null, null, null, null, null, null, null, null, null);

            // A non-zero chamfer type runs the chamfer approach. Zero goes straight to the start
            // face in Z.
            if (ChamferTypeSide1 != 0)
            {
                if (ChamferTypeSide1 == NumericConstants.ReadInt32(257588))
                {
                    // The angled type moves back along Z by the chamfer length plus Clearance
                    // divided by the inverted, converted angle. The other type adds Clearance
                    // directly.
                    NullableAssigner.Assign(ref coordinate, StartPositionOfGrooveInZ + LenghtChamferSide1 + Clearance / Inverter.Invert(UnitConverter.ConvertToUnit(this, AngleChamferSide1)));
                    MoveCommandWriter.Write(this, null, null, coordinate, null, null, null, null, null, null, null, null, null, null, null);
                }
                else if (ChamferTypeSide1 == NumericConstants.ReadInt32(257592))
                {
                    NullableAssigner.Assign(ref coordinate, StartPositionOfGrooveInZ + LenghtChamferSide1 + Clearance);
                    MoveCommandWriter.Write(this, null, null, coordinate, null, null, null, null, null, null, null, null, null, null, null);
                }

                // Writes one of two mode moves depending on Direction. FinishFromSide2 uses the
                // opposite writer for the same Direction test.
                if (Direction != NumericConstants.ReadInt32(257596))
                {
                    PrimaryModeWriter.WriteMove(this);
                }
                else
                {
                    SecondaryModeWriter.WriteMove(this);
                }

                NullableAssigner.Assign(ref coordinate, StartPositionOfGrooveInZ + LenghtChamferSide1);
                NullableAssigner.Assign(ref feed, FinishTurningFeedForChamfer);
                // Feeds to the chamfer start point: DiameterBeforeGroove at the start face plus
                // LenghtChamferSide1.
                LinearMoveWriter.Write(this, DiameterBeforeGroove, null, coordinate, null, null, null, null, null, null, null, null, feed, null, null, null);

                if (ChamferTypeSide1 == NumericConstants.ReadInt32(257600))
                {
                    NullableAssigner.Assign(ref coordinate, StartPositionOfGrooveInZ);
                    NullableAssigner.Assign(ref feed, FinishTurningFeedForChamfer);
                    // The straight chamfer ends at ChamferDiameterSide1 on the start face, as
                    // computed in ReadParameters.
                    LinearMoveWriter.Write(this, ChamferDiameterSide1, null, coordinate, null, null, null, null, null, null, null, null, feed, null, null, null);
                }
                else if (ChamferTypeSide1 == NumericConstants.ReadInt32(257604))
                {
                    // The rounded chamfer uses radius LenghtChamferSide1 and the same end point.
                    // ArcMoveWriter or CircularMoveWriter is chosen by Direction so the arc turns
                    // the right way for the direction of cut.
                    if (Direction == NumericConstants.ReadInt32(257608))
                    {
                        NullableAssigner.Assign(ref coordinate, StartPositionOfGrooveInZ);
                        NullableAssigner.Assign(ref radius, LenghtChamferSide1);
                        NullableAssigner.Assign(ref feed, FinishTurningFeedForChamfer);
                        ArcMoveWriter.Write(this, ChamferDiameterSide1, null, coordinate, null, null, null, null, null, null, null, null, feed, radius, null, null, null, null, null, NumericConstants.ReadInt32(257612) != 0);
                    }
                    else
                    {
                        NullableAssigner.Assign(ref coordinate, StartPositionOfGrooveInZ);
                        NullableAssigner.Assign(ref radius, LenghtChamferSide1);
                        NullableAssigner.Assign(ref feed, FinishTurningFeedForChamfer);
                        CircularMoveWriter.Write(this, ChamferDiameterSide1, null, coordinate, null, null, null, null, null, null, null, null, feed, radius, null, null, null, null, null, NumericConstants.ReadInt32(257616) != 0);
                    }
                }
            }
            else
            {
                NullableAssigner.Assign(ref coordinate, StartPositionOfGrooveInZ);
                // Without a chamfer, the tool moves to the start face in Z at the diameter set by
                // the approach above.
                MoveCommandWriter.Write(this, null, null, coordinate, null, null, null, null, null, null, null, null, null, null, null);
            }

            NullableAssigner.Assign(ref feed, FinishTurningFeedMoveX);
            // Plunges to the exact groove bottom, with no allowance, at the X finishing feed.
            LinearMoveWriter.Write(this, EndDiameterOfGroove, null, null, null, null, null, null, null, null, null, null, feed, null, null, null);

            // With a second corrector, the floor pass to the far face is measured with
            // CurrentCorrector, switching back from the second corrector set at the start of this
            // method.
            if (ParameterPresence.IsParameterPresent(this, StringTable.ReadString(9000)))
            {
                NullableAssigner.Assign(ref coordinate, StartPositionOfGrooveInZ - WidthOfGroove);
                NullableIntAssigner.Assign(ref toolNumber, ToolNumberReader.GetCurrentToolNumber(this));
                NullableIntAssigner.Assign(ref correctorNumber, CurrentCorrector);
                NullableAssigner.Assign(ref feed, FinishTurningFeedMoveZ);
                // Tool number and corrector are written on the same move that crosses the groove
                // floor at FinishTurningFeedMoveZ.
                LinearMoveWriter.Write(this, null, null, coordinate, null, null, null, null, null, null, null, null, feed, toolNumber, correctorNumber, null);
            }
            else
            {
                // Without a second corrector, the Z reference shifted by WidthOfTool at the start
                // is restored before the floor pass, so the far face is reached with the unshifted
                // reference.
                NullableAssigner.Assign(ref coordinate, OffsetPositionZ);
                PositionWriter.Write(this, null, null, coordinate, null);
                NullableAssigner.Assign(ref coordinate, StartPositionOfGrooveInZ - WidthOfGroove);
                NullableAssigner.Assign(ref feed, FinishTurningFeedMoveZ);
                LinearMoveWriter.Write(this, null, null, coordinate, null, null, null, null, null, null, null, null, feed, null, null, null);
            }

            // Side-2 exit: climbs the far face to ChamferDiameterSide2 at the X feed, then runs
            // the chamfer or radius to DiameterAfterGroove.
            if (ChamferTypeSide2 != 0)
            {
                NullableAssigner.Assign(ref feed, FinishTurningFeedMoveX);
                LinearMoveWriter.Write(this, ChamferDiameterSide2, null, null, null, null, null, null, null, null, null, null, feed, null, null, null);

                if (ChamferTypeSide2 == NumericConstants.ReadInt32(257620))
                {
                    // The straight chamfer exit moves by the negative of the chamfer length plus
                    // Clearance, ending at the clearance diameter beyond DiameterAfterGroove.
                    NullableAssigner.Assign(ref coordinate, -(LenghtChamferSide2 + Clearance));
                    NullableAssigner.Assign(ref feed, FinishTurningFeedForChamfer);
                    LinearMoveWriter.Write(this, DiameterAfterGroove + Clearance * NumericConstants.ReadDouble(257624) * Direction, null, null, null, null, null, null, null, coordinate, null, null, feed, null, null, null);
                }
                else if (ChamferTypeSide2 == NumericConstants.ReadInt32(257632))
                {
                    // The rounded exit moves by -LenghtChamferSide2 with the same value as radius.
                    // The arc writer is chosen by Direction, as on side 1.
                    if (Direction == NumericConstants.ReadInt32(257636))
                    {
                        NullableAssigner.Assign(ref coordinate, -LenghtChamferSide2);
                        NullableAssigner.Assign(ref radius, LenghtChamferSide2);
                        NullableAssigner.Assign(ref feed, FinishTurningFeedForChamfer);
                        ArcMoveWriter.Write(this, DiameterAfterGroove, null, null, null, null, null, null, null, coordinate, null, null, feed, radius, null, null, null, null, null, NumericConstants.ReadInt32(257640) != 0);
                    }
                    else
                    {
                        NullableAssigner.Assign(ref coordinate, -LenghtChamferSide2);
                        NullableAssigner.Assign(ref radius, LenghtChamferSide2);
                        NullableAssigner.Assign(ref feed, FinishTurningFeedForChamfer);
                        CircularMoveWriter.Write(this, DiameterAfterGroove, null, null, null, null, null, null, null, coordinate, null, null, feed, radius, null, null, null, null, null, NumericConstants.ReadInt32(257644) != 0);
                    }
                }
            }
            else
            {
                NullableAssigner.Assign(ref feed, FinishTurningFeedMoveX);
                // Without a chamfer, the tool climbs the far face straight to the clearance
                // diameter beyond DiameterAfterGroove.
                LinearMoveWriter.Write(this, DiameterAfterGroove + Clearance * NumericConstants.ReadDouble(257648) * Direction, null, null, null, null, null, null, null, null, null, null, feed, null, null, null);
            }
        }

        /// <summary>
        /// Finishes the groove starting on the side opposite to the start position.
        /// </summary>
        private void FinishFromSide2()
        {
            double? coordinate = null;
            double? feed = null;
            double? radius = null;
            int? toolNumber = null;
            int? correctorNumber = null;

            // Starts on the side-2 face with the first corrector passed explicitly on the
            // approach. Unlike side 1, no OffsetWriter or PositionWriter setup is written first.
            NullableIntAssigner.Assign(ref toolNumber, ToolNumberReader.GetCurrentToolNumber(this));
            NullableIntAssigner.Assign(ref correctorNumber, CurrentCorrector);
            MoveCommandWriter.Write(this, DiameterAfterGroove + Clearance * NumericConstants.ReadDouble(257656) * Direction, null, null, null, null, null, null, null, null, null, null, toolNumber, correctorNumber, null);

            if (ChamferTypeSide2 != 0)
            {
                if (ChamferTypeSide2 == NumericConstants.ReadInt32(257664))
                {
                    // Mirror of the side-1 approach: Z lies beyond the far face by the chamfer
                    // length plus the clearance term, measured toward smaller Z.
                    NullableAssigner.Assign(ref coordinate, StartPositionOfGrooveInZ - WidthOfGroove - LenghtChamferSide2 - Clearance / Inverter.Invert(UnitConverter.ConvertToUnit(this, AngleChamferSide2)));
                    MoveCommandWriter.Write(this, null, null, coordinate, null, null, null, null, null, null, null, null, null, null, null);
                }
                else if (ChamferTypeSide2 == NumericConstants.ReadInt32(257668))
                {
                    NullableAssigner.Assign(ref coordinate, StartPositionOfGrooveInZ - WidthOfGroove - LenghtChamferSide2 - Clearance);
                    MoveCommandWriter.Write(this, null, null, coordinate, null, null, null, null, null, null, null, null, null, null, null);
                }

                // Uses the mode writers in the opposite order to FinishFromSide1 for the same
                // Direction test, since the contour runs the other way in Z.
                if (Direction != NumericConstants.ReadInt32(257672))
                {
                    SecondaryModeWriter.WriteMove(this);
                }
                else
                {
                    PrimaryModeWriter.WriteMove(this);
                }

                NullableAssigner.Assign(ref coordinate, StartPositionOfGrooveInZ - WidthOfGroove - LenghtChamferSide2);
                NullableAssigner.Assign(ref feed, FinishTurningFeedForChamfer);
                // Feeds to the side-2 chamfer start point: DiameterAfterGroove at the far face
                // less LenghtChamferSide2.
                LinearMoveWriter.Write(this, DiameterAfterGroove, null, coordinate, null, null, null, null, null, null, null, null, feed, null, null, null);

                if (ChamferTypeSide2 == NumericConstants.ReadInt32(257676))
                {
                    NullableAssigner.Assign(ref coordinate, StartPositionOfGrooveInZ - WidthOfGroove);
                    NullableAssigner.Assign(ref feed, FinishTurningFeedForChamfer);
                    LinearMoveWriter.Write(this, ChamferDiameterSide2, null, coordinate, null, null, null, null, null, null, null, null, feed, null, null, null);
                }
                else if (ChamferTypeSide2 == NumericConstants.ReadInt32(257680))
                {
                    // For the same Direction test, the writers are swapped compared with
                    // FinishFromSide1, because the radius is cut in the opposite Z direction.
                    if (Direction == NumericConstants.ReadInt32(257684))
                    {
                        NullableAssigner.Assign(ref coordinate, StartPositionOfGrooveInZ - WidthOfGroove);
                        NullableAssigner.Assign(ref radius, LenghtChamferSide2);
                        NullableAssigner.Assign(ref feed, FinishTurningFeedForChamfer);
                        CircularMoveWriter.Write(this, ChamferDiameterSide2, null, coordinate, null, null, null, null, null, null, null, null, feed, radius, null, null, null, null, null, NumericConstants.ReadInt32(257688) != 0);
                    }
                    else
                    {
                        NullableAssigner.Assign(ref coordinate, StartPositionOfGrooveInZ - WidthOfGroove);
                        NullableAssigner.Assign(ref radius, LenghtChamferSide2);
                        NullableAssigner.Assign(ref feed, FinishTurningFeedForChamfer);
                        ArcMoveWriter.Write(this, ChamferDiameterSide2, null, coordinate, null, null, null, null, null, null, null, null, feed, radius, null, null, null, null, null, NumericConstants.ReadInt32(257692) != 0);
                    }
                }
            }
            else
            {
                NullableAssigner.Assign(ref coordinate, StartPositionOfGrooveInZ - WidthOfGroove);
                MoveCommandWriter.Write(this, null, null, coordinate, null, null, null, null, null, null, null, null, null, null, null);
            }

            NullableAssigner.Assign(ref feed, FinishTurningFeedMoveX);
            // Plunges to the exact groove bottom at the X finishing feed.
            LinearMoveWriter.Write(this, EndDiameterOfGroove, null, null, null, null, null, null, null, null, null, null, feed, null, null, null);

            // With a second corrector, the floor pass back to the start face switches to
            // SecondCorrectorOfTool on the same move.
            if (ParameterPresence.IsParameterPresent(this, StringTable.ReadString(9000)))
            {
                NullableAssigner.Assign(ref coordinate, StartPositionOfGrooveInZ);
                NullableIntAssigner.Assign(ref toolNumber, ToolNumberReader.GetCurrentToolNumber(this));
                NullableIntAssigner.Assign(ref correctorNumber, SecondCorrectorOfTool);
                NullableAssigner.Assign(ref feed, FinishTurningFeedMoveZ);
                LinearMoveWriter.Write(this, null, null, coordinate, null, null, null, null, null, null, null, null, feed, toolNumber, correctorNumber, null);
            }
            else
            {
                // Without a second corrector, no offset switch is made, so the target is the start
                // face shifted by WidthOfTool.
                NullableAssigner.Assign(ref coordinate, StartPositionOfGrooveInZ - WidthOfTool);
                NullableAssigner.Assign(ref feed, FinishTurningFeedMoveZ);
                LinearMoveWriter.Write(this, null, null, coordinate, null, null, null, null, null, null, null, null, feed, null, null, null);
            }

            // Side-1 exit: climbs to ChamferDiameterSide1, then runs the chamfer or radius out to
            // DiameterBeforeGroove in the positive Z direction.
            if (ChamferTypeSide1 != 0)
            {
                NullableAssigner.Assign(ref feed, FinishTurningFeedMoveX);
                LinearMoveWriter.Write(this, ChamferDiameterSide1, null, null, null, null, null, null, null, null, null, null, feed, null, null, null);

                if (ChamferTypeSide1 == NumericConstants.ReadInt32(257696))
                {
                    // The straight chamfer exit moves by the chamfer length plus Clearance, ending
                    // at the clearance diameter beyond DiameterBeforeGroove.
                    NullableAssigner.Assign(ref coordinate, LenghtChamferSide1 + Clearance);
                    NullableAssigner.Assign(ref feed, FinishTurningFeedForChamfer);
                    LinearMoveWriter.Write(this, DiameterBeforeGroove + Clearance * NumericConstants.ReadDouble(257700) * Direction, null, null, null, null, null, null, null, coordinate, null, null, feed, null, null, null);
                }
                else if (ChamferTypeSide1 == NumericConstants.ReadInt32(257708))
                {
                    // The rounded exit moves by LenghtChamferSide1 with the same radius, and the
                    // writer is chosen by Direction.
                    if (Direction == NumericConstants.ReadInt32(257712))
                    {
                        NullableAssigner.Assign(ref coordinate, LenghtChamferSide1);
                        NullableAssigner.Assign(ref radius, LenghtChamferSide1);
                        NullableAssigner.Assign(ref feed, FinishTurningFeedForChamfer);
                        CircularMoveWriter.Write(this, DiameterBeforeGroove, null, null, null, null, null, null, null, coordinate, null, null, feed, radius, null, null, null, null, null, NumericConstants.ReadInt32(257716) != 0);
                    }
                    else
                    {
                        NullableAssigner.Assign(ref coordinate, LenghtChamferSide1);
                        NullableAssigner.Assign(ref radius, LenghtChamferSide1);
                        NullableAssigner.Assign(ref feed, FinishTurningFeedForChamfer);
                        ArcMoveWriter.Write(this, DiameterBeforeGroove, null, null, null, null, null, null, null, coordinate, null, null, feed, radius, null, null, null, null, null, NumericConstants.ReadInt32(257720) != 0);
                    }
                }
            }
            else
            {
                NullableAssigner.Assign(ref feed, FinishTurningFeedMoveX);
                // Without a chamfer, the tool climbs the start face straight to the clearance
                // diameter beyond DiameterBeforeGroove.
                LinearMoveWriter.Write(this, DiameterBeforeGroove + Clearance * NumericConstants.ReadDouble(257724) * Direction, null, null, null, null, null, null, null, null, null, null, feed, null, null, null);
            }
        }

        /// <summary>
        /// Reports parameters that are inconsistent with each other.
        /// </summary>
        private void CheckParameters()
        {
            // A tool wider than the groove is reported against whichever width source was given.
            // If neither the second corrector nor the width letter was present, no error is
            // reported here.
            if (WidthOfTool > WidthOfGroove)
            {
                if (ParameterPresence.IsParameterPresent(this, StringTable.ReadString(9000)))
                {
                    ErrorReporter.ReportError(this, StringTable.ReadString(9000), StringTable.ReadString(8335), "", "", "");
                }
                else if (ParameterPresence.IsParameterPresent(this, StringTable.ReadString(9089)))
                {
                    ErrorReporter.ReportError(this, StringTable.ReadString(9089), StringTable.ReadString(8335), "", "", "");
                }
            }

            // For this TypeOfMachining value, finishing parameters that were supplied with values
            // other than the ones compared here are reported against the type parameter.
            if (TypeOfMachining == NumericConstants.ReadInt32(257732))
            {
                if (ParameterPresence.IsParameterPresent(this, StringTable.ReadString(8338)) && FinishTurningFeedMoveX != NumericConstants.ReadDouble(257736))
                {
                    ErrorReporter.ReportError(this, StringTable.ReadString(4852), StringTable.ReadString(8338), "", "", "");
                }

                if (ParameterPresence.IsParameterPresent(this, StringTable.ReadString(9074)) && FinishTurningFeedMoveZ != NumericConstants.ReadDouble(257744))
                {
                    ErrorReporter.ReportError(this, StringTable.ReadString(4852), StringTable.ReadString(9074), "", "", "");
                }

                if (ParameterPresence.IsParameterPresent(this, StringTable.ReadString(9077)) && FinishTurningFeedForChamfer != NumericConstants.ReadDouble(257752))
                {
                    ErrorReporter.ReportError(this, StringTable.ReadString(4852), StringTable.ReadString(9077), "", "", "");
                }

                if (ParameterPresence.IsParameterPresent(this, StringTable.ReadString(9003)) && FinishSpindleSpeed != 0)
                {
                    ErrorReporter.ReportError(this, StringTable.ReadString(4852), StringTable.ReadString(9003), "", "", "");
                }

                if (ParameterPresence.IsParameterPresent(this, StringTable.ReadString(9095)) && ChamferTypeSide1 != 0)
                {
                    ErrorReporter.ReportError(this, StringTable.ReadString(4852), StringTable.ReadString(9095), "", "", "");
                }

                if (ParameterPresence.IsParameterPresent(this, StringTable.ReadString(8329)) && AngleChamferSide2 != NumericConstants.ReadDouble(257760))
                {
                    ErrorReporter.ReportError(this, StringTable.ReadString(4852), StringTable.ReadString(8329), "", "", "");
                }
            }

            // For this TypeOfMachining value, supplied roughing feeds or a non-zero draft speed
            // are reported against the type parameter.
            if (TypeOfMachining == NumericConstants.ReadInt32(257768))
            {
                if (ParameterPresence.IsParameterPresent(this, StringTable.ReadString(9080)) && DraftTurningFeedMoveX != NumericConstants.ReadDouble(257772))
                {
                    ErrorReporter.ReportError(this, StringTable.ReadString(4852), StringTable.ReadString(9080), "", "", "");
                }

                if (ParameterPresence.IsParameterPresent(this, StringTable.ReadString(9083)) && DraftTurningFeedRetractX != NumericConstants.ReadDouble(257780))
                {
                    ErrorReporter.ReportError(this, StringTable.ReadString(4852), StringTable.ReadString(9083), "", "", "");
                }

                if (ParameterPresence.IsParameterPresent(this, StringTable.ReadString(9086)) && DraftSpindleSpeed != 0)
                {
                    ErrorReporter.ReportError(this, StringTable.ReadString(4852), StringTable.ReadString(9086), "", "", "");
                }
            }

            // With no side-1 chamfer, a supplied length or angle that differs from the compared
            // value is reported against the chamfer type.
            if (ChamferTypeSide1 == 0)
            {
                if (ParameterPresence.IsParameterPresent(this, StringTable.ReadString(9614)) && LenghtChamferSide1 != NumericConstants.ReadDouble(257788))
                {
                    ErrorReporter.ReportError(this, StringTable.ReadString(9095), StringTable.ReadString(9614), "", "", "");
                }

                if (ParameterPresence.IsParameterPresent(this, StringTable.ReadString(9098)) && AngleChamferSide1 != NumericConstants.ReadDouble(257796))
                {
                    ErrorReporter.ReportError(this, StringTable.ReadString(9095), StringTable.ReadString(9098), "", "", "");
                }
            }

            // This chamfer type combined with the angle value compared here is rejected, even when
            // the angle came from its default.
            if (ChamferTypeSide1 == NumericConstants.ReadInt32(257804) && AngleChamferSide1 == NumericConstants.ReadDouble(257808))
            {
                ErrorReporter.ReportError(this, StringTable.ReadString(9095), StringTable.ReadString(9098), "", "", "");
            }

            // For this chamfer type, a supplied side-1 angle is reported when it differs from the
            // compared value.
            if (ChamferTypeSide1 == NumericConstants.ReadInt32(257816))
            {
                if (ParameterPresence.IsParameterPresent(this, StringTable.ReadString(9098)) && AngleChamferSide1 != NumericConstants.ReadDouble(257820))
                {
                    ErrorReporter.ReportError(this, StringTable.ReadString(9095), StringTable.ReadString(9098), "", "", "");
                }
            }

            // Same checks for side 2 when it has no chamfer: length and angle must not be supplied
            // with other values.
            if (ChamferTypeSide2 == 0)
            {
                if (ParameterPresence.IsParameterPresent(this, StringTable.ReadString(1480)) && LenghtChamferSide2 != NumericConstants.ReadDouble(257828))
                {
                    ErrorReporter.ReportError(this, StringTable.ReadString(9101), StringTable.ReadString(1480), "", "", "");
                }

                if (ParameterPresence.IsParameterPresent(this, StringTable.ReadString(8329)) && AngleChamferSide2 != NumericConstants.ReadDouble(257836))
                {
                    ErrorReporter.ReportError(this, StringTable.ReadString(9101), StringTable.ReadString(8329), "", "", "");
                }
            }

            // Side-2 counterpart of the side-1 angle presence check.
            if (ChamferTypeSide2 == NumericConstants.ReadInt32(257844))
            {
                if (ParameterPresence.IsParameterPresent(this, StringTable.ReadString(8329)) && AngleChamferSide2 != NumericConstants.ReadDouble(257848))
                {
                    ErrorReporter.ReportError(this, StringTable.ReadString(9101), StringTable.ReadString(8329), "", "", "");
                }
            }

            // Side-2 counterpart of the forbidden type and angle combination.
            if (ChamferTypeSide2 == NumericConstants.ReadInt32(257856))
            {
                if (AngleChamferSide2 == NumericConstants.ReadDouble(257860))
                {
                    ErrorReporter.ReportError(this, StringTable.ReadString(9101), StringTable.ReadString(8329), "", "", "");
                }
            }

            // Diameter order depends on Direction. For example, EndDiameterOfGroove 30 with
            // DiameterBeforeGroove 40 passes in the first branch but is reported in the second.
            // Equal diameters are reported in both.
            if (Direction == NumericConstants.ReadInt32(257868))
            {
                if (EndDiameterOfGroove >= DiameterBeforeGroove)
                {
                    ErrorReporter.ReportError(this, StringTable.ReadString(2879), StringTable.ReadString(4855), "", "", "");
                }

                if (EndDiameterOfGroove >= DiameterAfterGroove)
                {
                    ErrorReporter.ReportError(this, StringTable.ReadString(2879), StringTable.ReadString(2876), "", "", "");
                }
            }
            else
            {
                if (EndDiameterOfGroove <= DiameterBeforeGroove)
                {
                    ErrorReporter.ReportError(this, StringTable.ReadString(2879), StringTable.ReadString(4855), "", "", "");
                }

                if (EndDiameterOfGroove <= DiameterAfterGroove)
                {
                    ErrorReporter.ReportError(this, StringTable.ReadString(2879), StringTable.ReadString(2876), "", "", "");
                }
            }
        }
    }
}
