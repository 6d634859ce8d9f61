/*
 * Interprets one groove macro call: it reads and checks the call's parameters, works out the
 * roughing layout, then issues a series of positioning and feed moves for a roughing pass, a
 * finishing contour, or both. CreateInstance makes a separate instance for each code element, so
 * every call keeps its own field state. InterpreteFunction runs Initialize first, which fills the
 * fields the phases read and then calls Validations; only after that does it branch to
 * DrirstPhase, SecondPhase or both. DrirstPhase repeats Plunge once per plunge position.
 * SecondPhase hands the contour to FinishFromFirstSide or FinishFromSecondSide according to Sense,
 * and those two methods mirror each other across the groove.
 */
using System.Collections.Generic;
using Obnotec.TISIS.ISOAnalyzer.Macros;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Singletons;


namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    /// <summary>
    /// Definition of macro G971
    /// </summary>
    [Function(HelpIdent = "G971", Name = "ISOAnalyzerGrooveTurningFunctionName", PostProcessor = true)]
    [MacroParameters(KeyName = "A", ParameterName = "TypeOfMachining", IsOptional = true, DefaultText = null, Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G971_A_PTO.png", ParameterType = typeof(int), UnitType = EnumUnitType.None, LineOrder = 1, Description = "ISOAnalyzerTypeOfMachiningDescription", Name = "ISOAnalyzerTypeOfMachiningName")]
    [MacroParameters(KeyName = "X", ParameterName = "EndDiameterOfGroove", IsOptional = false, DefaultText = null, Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G971_X_PTO.png", ParameterType = typeof(double), UnitType = EnumUnitType.Length, LineOrder = 2, Description = "ISOAnalyzerEndDiameterOfGrooveDescription", Name = "ISOAnalyzerEndDiameterOfGrooveName")]
    [MacroParameters(KeyName = "Z", ParameterName = "StartPositionOfGrooveInZ", IsOptional = false, DefaultText = null, Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G971_Z_PTO.png", ParameterType = typeof(double), UnitType = EnumUnitType.Length, LineOrder = 3, Description = "ISOAnalyzerStartPositionOfGrooveInZDescription", Name = "ISOAnalyzerStartPositionOfGrooveInZName")]
    [MacroParameters(KeyName = "W", ParameterName = "WidthOfGroove", IsOptional = false, DefaultText = null, Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G971_W_PTO.png", ParameterType = typeof(double), UnitType = EnumUnitType.Length, LineOrder = 4, Description = "ISOAnalyzerWidthOfGrooveDescription", Name = "ISOAnalyzerWidthOfGrooveName")]
    [MacroParameters(KeyName = "B", ParameterName = "DiameterBeforeGroove", IsOptional = false, DefaultText = null, Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G971_B_PTO.png", ParameterType = typeof(double), UnitType = EnumUnitType.Length, LineOrder = 5, Description = "ISOAnalyzeDiameterBeforeGrooveDescription", Name = "ISOAnalyzerDiameterBeforeGrooveName")]
    [MacroParameters(KeyName = "C", ParameterName = "DiameterAfterGroove", IsOptional = true, DefaultText = "B", Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G971_C_PTO.png", ParameterType = typeof(double), UnitType = EnumUnitType.Length, LineOrder = 6, Description = "ISOAnalyzeDiameterAfterGrooveDescription", Name = "ISOAnalyzerDiameterAfterGrooveName")]
    [MacroParameters(KeyName = "O", ParameterName = "ChamferTypeSide1", IsOptional = true, DefaultText = null, Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G971_O_PTO.png", ParameterType = typeof(int), UnitType = EnumUnitType.None, LineOrder = 7, Description = "ISOAnalyzerChamferTypeSide1Description", Name = "ISOAnalyzerChamferTypeSide1Name")]
    [MacroParameters(KeyName = "P", ParameterName = "LenghtChamferSide1", IsOptional = true, DefaultText = "0", Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G971_P_PTO.png", ParameterType = typeof(double), UnitType = EnumUnitType.Length, LineOrder = 8, Description = "ISOAnalyzerLenghtChamferSide1Description", Name = "ISOAnalyzerLenghtChamferSide1Name")]
    [MacroParameters(KeyName = "Q", ParameterName = "AngleChamferSide1", IsOptional = true, DefaultText = "45", Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G971_Q_PTO.png", ParameterType = typeof(double), UnitType = EnumUnitType.Angle, LineOrder = 9, Description = "ISOAnalyzerAngleChamferSide1Description", Name = "ISOAnalyzerAngleChamferSide1Name")]
    [MacroParameters(KeyName = "R", ParameterName = "ChamferTypeSide2", IsOptional = true, DefaultText = null, Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G971_R_PTO.png", ParameterType = typeof(int), UnitType = EnumUnitType.None, LineOrder = 10, Description = "ISOAnalyzerChamferTypeSide2Description", Name = "ISOAnalyzerChamferTypeSide2Name")]
    [MacroParameters(KeyName = "T", ParameterName = "LenghtChamferSide2", IsOptional = true, DefaultText = "0", Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G971_T_PTO.png", ParameterType = typeof(double), UnitType = EnumUnitType.Length, LineOrder = 11, Description = "ISOAnalyzerLenghtChamferSide2Description", Name = "ISOAnalyzerLenghtChamferSide2Name")]
    [MacroParameters(KeyName = "U", ParameterName = "AngleChamferSide2", IsOptional = true, DefaultText = "45", Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G971_U_PTO.png", ParameterType = typeof(double), UnitType = EnumUnitType.Angle, LineOrder = 12, Description = "ISOAnalyzerAngleChamferSide2Description", Name = "ISOAnalyzerAngleChamferSide2Name")]
    [MacroParameters(KeyName = "M", ParameterName = "OverThicknessOnDiameterBeforeFinishing", IsOptional = true, DefaultText = "0.05", Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G971_M_PTO.png", ParameterType = typeof(double), UnitType = EnumUnitType.Length, LineOrder = 13, Description = "ISOAnalyzerOverThicknessOnDiameterBeforeFinishingDescription", Name = "ISOAnalyzerOverThicknessOnDiameterBeforeFinishingName")]
    [MacroParameters(KeyName = "N", ParameterName = "OverThicknessOnFacesBeforeFinishing", IsOptional = true, DefaultText = "0.05", Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G971_N_PTO.png", ParameterType = typeof(double), UnitType = EnumUnitType.Length, LineOrder = 14, Description = "ISOAnalyzerOverThicknessOnFacesBeforeFinishingDescription", Name = "ISOAnalyzerOverThicknessOnFacesBeforeFinishingName")]
    [MacroParameters(KeyName = "D", ParameterName = "SecondCorrectorOfTool", IsOptional = true, DefaultText = null, Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G971_D_PTO.png", ParameterType = typeof(int), UnitType = EnumUnitType.None, LineOrder = 15, Description = "ISOAnalyzerSecondCorrectorOfToolDescription", Name = "ISOAnalyzerSecondCorrectorOfToolName")]
    [MacroParameters(KeyName = "E", ParameterName = "WidthOfTool", IsOptional = true, DefaultText = null, Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G971_E_PTO.png", ParameterType = typeof(double), UnitType = EnumUnitType.Length, LineOrder = 16, Description = "ISOAnalyzerWidthOfToolDescription", Name = "ISOAnalyzerWidthOfToolName")]
    [MacroParameters(KeyName = "L", ParameterName = "DraftSpindleSpeed", IsOptional = true, DefaultText = null, Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G971_L_PTO.png", ParameterType = typeof(int), UnitType = EnumUnitType.SpindleSpeed, LineOrder = 17, Description = "ISOAnalyzerDraftSpindleSpeedDescription", Name = "ISOAnalyzerDraftSpindleSpeedName")]
    [MacroParameters(KeyName = "J", ParameterName = "DraftTurningFeedMoveX", IsOptional = false, DefaultText = null, Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G971_J_PTO.png", ParameterType = typeof(double), UnitType = EnumUnitType.Feed, LineOrder = 18, Description = "ISOAnalyzerDraftTurningFeedMoveXDescription", Name = "ISOAnalyzerDraftTurningFeedMoveXName")]
    [MacroParameters(KeyName = "K", ParameterName = "DraftTurningFeedRetractX", IsOptional = true, DefaultText = "G0", Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G971_K_PTO.png", ParameterType = typeof(double), UnitType = EnumUnitType.Feed, LineOrder = 19, Description = "ISOAnalyzerDraftTurningFeedRetractXDescription", Name = "ISOAnalyzerDraftTurningFeedRetractXName")]
    [MacroParameters(KeyName = "S", ParameterName = "FinishSpindleSpeed", IsOptional = true, DefaultText = null, Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G971_S_PTO.png", ParameterType = typeof(int), UnitType = EnumUnitType.SpindleSpeed, LineOrder = 20, Description = "ISOAnalyzerFinishSpindleSpeedDescription", Name = "ISOAnalyzerFinishSpindleSpeedName")]
    [MacroParameters(KeyName = "V", ParameterName = "FinishSensOfTurning", IsOptional = true, DefaultText = null, Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G971_V_PTO.png", ParameterType = typeof(int), UnitType = EnumUnitType.None, LineOrder = 21, Description = "ISOAnalyzerFinishSensOfTurningDescription", Name = "ISOAnalyzerFinishSensOfTurningName")]
    [MacroParameters(KeyName = "F", ParameterName = "FinishTurningFeedMoveX", IsOptional = false, DefaultText = null, Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G971_F_PTO.png", ParameterType = typeof(double), UnitType = EnumUnitType.Feed, LineOrder = 22, Description = "ISOAnalyzerFinishTurningFeedMoveXDescription", Name = "ISOAnalyzerFinishTurningFeedMoveXName")]
    [MacroParameters(KeyName = "H", ParameterName = "FinishTurningFeedMoveZ", IsOptional = true, DefaultText = "F", Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G971_H_PTO.png", ParameterType = typeof(double), UnitType = EnumUnitType.Feed, LineOrder = 23, Description = "ISOAnalyzerFinishTurningFeedMoveZDescription", Name = "ISOAnalyzerFinishTurningFeedMoveZName")]
    [MacroParameters(KeyName = "I", ParameterName = "FinishTurningFeedForChamfer", IsOptional = true, DefaultText = "F", Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G971_I_PTO.png", ParameterType = typeof(double), UnitType = EnumUnitType.Feed, LineOrder = 24, Description = "ISOAnalyzerFinishTurningFeedForChamferDescription", Name = "ISOAnalyzerFinishTurningFeedForChamferName")]
    public class G971_PP_GrooveTurning : MacroFunctionBase
    {
        #region Variables
        /// <summary>
        /// Gets the X coordinate of the end of groove.
        /// </summary>
        double XEnd;
        /// <summary>
        /// Gets the Z coordinate of the beginning of groove.
        /// </summary>
        double ZStart;
        /// <summary>
        /// Gets the width of the groove.
        /// </summary>
        double WidthGroove;
        /// <summary>
        /// Gets the diameter before the groove.
        /// </summary>
        double DiameterBefore;
        /// <summary>
        /// Gets the diameter after the groove.
        /// </summary>
        double DiameterAfter;
        /// <summary>
        /// Gets the axis move velocity during draft phase.
        /// </summary>
        double DraftPhaseX;
        /// <summary>
        /// Gets the return velocity to X axis during draft phase.
        /// </summary>
        double DraftRetractX;
        /// <summary>
        /// Gets the axis move velocity during finish phase.
        /// </summary>
        double FinishPhaseX;
        /// <summary>
        /// Gets the axis move velocity during finish phase for Z.
        /// </summary>
        double FinishPhaseZ;
        /// <summary>
        /// Gets the finish phase velocity during chamfer's execution.
        /// </summary>
        double FinishPhaseFeedChamfer;
        /// <summary>
        /// Gets the tool width.
        /// </summary>
        double ToolWidth;
        /// <summary>
        /// Gets the current position of the X axis.
        /// </summary>
        double CurrentPositionX;
        /// <summary>
        /// Gets the over metal on diameter.
        /// </summary>
        double OverMetal;
        /// <summary>
        /// Gets the over metal on faces.
        /// </summary>
        double OverMetalOnFaces;
        /// <summary>
        /// Gets length of the chamfer.
        /// </summary>
        double LenghtChamfer;
        /// <summary>
        /// Gets the length of the second chamfer.
        /// </summary>
        double LenghtChamfer2;
        /// <summary>
        /// Gets the angle of the chamfer.
        /// </summary>
        double AngleChamfer;
        /// <summary>
        /// Gets the angle of the second chamfer.
        /// </summary>
        double AngleChamfer2;
        /// <summary>
        /// Gets the ratio used to compute the minimum overlap between plunges.
        /// </summary>
        double OverlapRatio;
        /// <summary>
        /// Gets the number of plunges of the draft phase.
        /// </summary>
        double PlungeCount;
        /// <summary>
        /// Gets the distance between two plunges.
        /// </summary>
        double PlungeStep;
        /// <summary>
        /// Gets the X coordinate where the first chamfer starts.
        /// </summary>
        double ChamferStartX;
        /// <summary>
        /// Gets the X coordinate where the second chamfer starts.
        /// </summary>
        double ChamferStartX2;
        /// <summary>
        /// Gets the reference Z position.
        /// </summary>
        double ReferenceZ;
        /// <summary>
        /// Gets the type of machining.
        /// </summary>
        int TypeOfMachining;
        /// <summary>
        /// Gets the second corrector of the tool.
        /// </summary>
        int CorrectorTool;
        /// <summary>
        /// Gets the draft spindle speed.
        /// </summary>
        int DraftSpeed;
        /// <summary>
        /// Gets the finish spindle speed.
        /// </summary>
        int FinishSpeed;
        /// <summary>
        /// Gets the chamfer type. A value of 0 indicates the chamfer is not
        /// generated.
        /// </summary>
        int ChamferType;
        /// <summary>
        /// Gets the chamfer type. A value of 0 indicates the chamfer is not
        /// generated.
        /// </summary>
        int ChamferType2;
        /// <summary>
        /// Gets the direction of the movement on X.
        /// </summary>
        int Direction;
        /// <summary>
        /// Gets the corrector active when the function starts.
        /// </summary>
        int ActiveCorrector;
        /// <summary>
        /// Gets the direction of the finishing pass.
        /// </summary>
        int Sense;
        /// <summary>
        /// Gets the extension added to the chamfers.
        /// </summary>
        double ChamferExtension = EmbeddedDataReader.ReadDouble(145144);
        /// <summary>
        /// Gets the spindle number.
        /// </summary>
        int SpindleNumber = EmbeddedDataReader.ReadInt32(145152);
        #endregion


        // Returns a new instance rather than this, because every field below holds state for a
        // single call and would leak between calls if the instance were reused. The new object and
        // the code element are both handed to WarehouseBins.Initialize before the object is
        // returned.
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            // A fresh object starts with the field initializers applied, so ChamferExtension and
            // SpindleNumber hold their embedded defaults until Initialize overwrites
            // SpindleNumber.
            G971_PP_GrooveTurning Result = new G971_PP_GrooveTurning();
            // The code element is bound to the new instance here, not to the factory object, so
            // the later parameter lookups made with this read the right call.
            WarehouseBins.Initialize(Result, _FunctionCodeElement);
            return Result;
        }

        /// <summary>
        /// Performs the interpretation function.
        /// </summary>
        protected override void InterpreteFunction()
        {
            // Runs on this instance before any parameter is read, so whatever it sets up is in
            // place when Initialize starts asking for parameters.
            TokenHolder50.Run(this);
            // Initialize must finish before either phase runs: the phases read ToolWidth,
            // PlungeCount, PlungeStep, Direction, CurrentPositionX and the chamfer start values,
            // and Initialize is the only code that sets them.
            Initialize();
            // The flag is stored as the result of comparing an embedded integer with zero. The
            // same "!= 0" pattern turns embedded integers into the boolean arguments throughout
            // this class.
            InstanceHolder764.SetFlag(this, EmbeddedDataReader.ReadInt32(143820) != 0);


            // TypeOfMachining is checked against three embedded values in turn: the first runs
            // roughing only, the second finishing only, the third both. A value that matches none
            // of them runs no phase, but Initialize and its validations have already run and
            // Complete is still called.
            if (TypeOfMachining == EmbeddedDataReader.ReadInt32(143824))
            {
                DrirstPhase();
            }
            else if (TypeOfMachining == EmbeddedDataReader.ReadInt32(143828))
            {
                // Finishing alone still depends on ToolWidth and Direction from Initialize, and
                // uses CurrentPositionX only indirectly through Direction.
                SecondPhase();
            }
            else if (TypeOfMachining == EmbeddedDataReader.ReadInt32(143832))
            {
                // Roughing goes before finishing, so the finishing contour runs over a groove that
                // has already been plunged out, with the face and diameter stock that roughing
                // left behind.
                DrirstPhase();
                SecondPhase();
            }

            // Runs after whichever branch was taken, including the case where no branch matched.
            FunctionEndHook.Complete(this);
        }

        /// <summary>
        /// Performs the initilization of function parameteres and macro variables.
        /// </summary>
        private void Initialize()
        {

            // The channel is built from the machine and spindle chosen from this call's context.
            // It is used twice: for the active tool data below and for the draft feed default
            // taken from InstanceHolder243 further down.
            InterpretationDataChannel SpecificData = SingletonHolder0733.CreateChannel(SingletonHolder0163.SelectMachine(InstanceHolder0392.GetContext(this)), Sentinel5.SelectSpindle(InstanceHolder0392.GetContext(this)));
            // ToolData is used only when a second corrector is given, where it is wrapped and
            // written together with CorrectorTool.
            ActiveToolValue ToolData = InstanceHolder11312.GetActiveTool(SpecificData);
            // Replaces the embedded field initializer, so the spindle that DrirstPhase and
            // SecondPhase send speeds to is the one found for this call.
            SpindleNumber = StaticHolder026.GetSpindleNumber(this);
            // Runs after the spindle number is known and before the tool is looked up, so the
            // lookup below sees the tool state left by this call.
            SingletonHolder0703.HandleToolChange(this);

            // The reference tool entry is looked up with the current tool number and the active
            // offset index. Its length is what the second corrector's length is compared against.
            ToolInformation tool = ToolInformationLookup.FindToolInformation(this, SelfHolder0632.GetCurrentToolNumber(this), SingletonHolder1083.GetToolOffsetIndex(this));

            // The axis name is resolved with the same resource key that is later used to read
            // ZStart, combined with the index from TokenHolder92. The tool lengths are measured
            // along this axis.
            string axis = SingletonHolder093.ResolveAxisName(this, StringResources.ReadString(3165), TokenHolder92.GetAxisIndex(this));
            // WDran is the length of the active corrector along that axis. It is used only to
            // derive ToolWidth and for the magnitude check below.
            double WDran = SingletonHolder15.CalculateToolLength(this, tool, axis);

            // Saved before any offset change made by this function. DrirstPhase passes it with the
            // tool number on the final plunge and FinishFromFirstSide passes it on the Z move
            // along the bottom.
            ActiveCorrector = SingletonHolder1083.GetToolOffsetIndex(this);

            // These three nullable holders are shared by all the parameter reads below. Each call
            // that passes one of them assigns it just before the call, so values from an earlier
            // read are not passed on.
            double? defaultValue = null;
            double? minValue = null;
            double? maxValue = null;

            // When the parameter that is read into CorrectorTool is present, the tool width comes
            // from the difference between two tool lengths. Otherwise it is read directly as its
            // own parameter.
            if (SelfInstanceHolder093.IsParameterPresent(this, StringResources.ReadString(9000)))
            {
                // Only bounds are supplied for the corrector number; the default slot is passed as
                // null.
                Sentinel114.Assign(ref minValue, EmbeddedDataReader.ReadDouble(143844));
                Sentinel114.Assign(ref maxValue, EmbeddedDataReader.ReadInt32(143852));
                // In every ParameterReader.Apply call the sixth argument is the default slot and
                // the seventh and eighth are the bounds. The two booleans come from embedded
                // integers.
                ParameterReader.Apply(this, ref CorrectorTool, StringResources.ReadString(9000), EmbeddedDataReader.ReadInt32(143836) != 0, EmbeddedDataReader.ReadInt32(143840) != 0, null, minValue, maxValue);
                // The corrector number is written out with the wrapped active tool data right
                // after it is read, before the second tool entry is looked up.
                TableHolder.WriteParameter(this, ActiveToolNumberReader.Wrap(ToolData), CorrectorTool);

                // Same tool number as the reference lookup, but with CorrectorTool as the offset
                // index, so the two lengths belong to two correctors of one tool.
                ToolInformation correctorTool = ToolInformationLookup.FindToolInformation(this, SelfHolder0632.GetCurrentToolNumber(this), CorrectorTool);
                double CurrentLength = SingletonHolder15.CalculateToolLength(this, correctorTool, axis);

                // The width is the absolute difference of the two lengths, so the order of the
                // correctors does not change it. Example: lengths 12.0 and 15.0 give ToolWidth
                // 3.0, and so do 15.0 and 12.0.
                ToolWidth = PenRack.Abs(WDran - CurrentLength);
                // A width equal to the embedded comparison value is reported, but execution goes
                // on; DrirstPhase skips roughing by itself when the width is not positive.
                if (ToolWidth == EmbeddedDataReader.ReadDouble(143856))
                {
                    Holder53.Report(this, StringResources.ReadString(36326), null);
                }
                // Compares magnitudes only. It reports when the active corrector's length is
                // larger in absolute value than the second corrector's, whatever their signs are.
                if (PenRack.Abs(WDran) > PenRack.Abs(CurrentLength))
                {
                    List<object> parameters = InstanceHolder1006.CreateList();
                    // The report's single argument is one formatted string that combines the
                    // corrector parameter key, the active corrector number, a second resource text
                    // and the second corrector number.
                    MapperHolder.Add(parameters, SingletonHolder0822.Format(StringResources.ReadString(9000), InstanceHolder10.Box(ref ActiveCorrector), StringResources.ReadString(36417), InstanceHolder10.Box(ref CorrectorTool)));
                    Holder53.Report(this, StringResources.ReadString(36426), parameters);
                }
            }
            else
            {
                // The direct width read passes only a lower bound through the holder; the upper
                // bound is given inline as an embedded value.
                Sentinel114.Assign(ref minValue, EmbeddedDataReader.ReadDouble(143872));
                // In every InstanceHolder1198.Invoke call the field goes in by ref after its key
                // string, then four booleans, then the default slot, minimum and maximum. Here the
                // default slot is null.
                InstanceHolder1198.Invoke(this, ref ToolWidth, StringResources.ReadString(9089), EmbeddedDataReader.ReadInt32(143864) != 0, EmbeddedDataReader.ReadInt32(143868) != 0, EmbeddedDataReader.ReadInt32(143880) != 0, EmbeddedDataReader.ReadInt32(143884) != 0, null, minValue, EmbeddedDataReader.ReadDouble(143888));
            }
            // This check runs after the else branch above. So when neither width source is given,
            // the direct read has already been attempted before the report is raised.
            if (!SelfInstanceHolder093.IsParameterPresent(this, StringResources.ReadString(9000)))
            {
                if (!SelfInstanceHolder093.IsParameterPresent(this, StringResources.ReadString(9089)))
                {
                    List<object> p = InstanceHolder1006.CreateList();
                    MapperHolder.Add(p, StringResources.ReadString(36527));
                    Holder53.Report(this, StringResources.ReadString(13587), p);
                }
            }

            // The machining type is read before the draft and finish blocks, because those blocks
            // choose which parameters to read by comparing against it.
            ParameterReader.Apply(this, ref TypeOfMachining, StringResources.ReadString(4852), EmbeddedDataReader.ReadInt32(143896) != 0, EmbeddedDataReader.ReadInt32(143900) != 0, EmbeddedDataReader.ReadInt32(143904), EmbeddedDataReader.ReadInt32(143908), EmbeddedDataReader.ReadInt32(143912));

            // DiameterBefore has no default, and its bounds come from embedded values.
            InstanceHolder1198.Invoke(this, ref DiameterBefore, StringResources.ReadString(4855), EmbeddedDataReader.ReadInt32(143916) != 0, EmbeddedDataReader.ReadInt32(143920) != 0, EmbeddedDataReader.ReadInt32(143924) != 0, EmbeddedDataReader.ReadInt32(143928) != 0, null, EmbeddedDataReader.ReadDouble(143932), EmbeddedDataReader.ReadDouble(143940));

            // Feeding the before-diameter into the default slot makes an omitted after-diameter
            // equal to it. Example: B 40 with no C gives DiameterAfter 40.
            Sentinel114.Assign(ref defaultValue, DiameterBefore);
            InstanceHolder1198.Invoke(this, ref DiameterAfter, StringResources.ReadString(2876), EmbeddedDataReader.ReadInt32(143948) != 0, EmbeddedDataReader.ReadInt32(143952) != 0, EmbeddedDataReader.ReadInt32(143956) != 0, EmbeddedDataReader.ReadInt32(143960) != 0, defaultValue, EmbeddedDataReader.ReadDouble(143964), EmbeddedDataReader.ReadDouble(143972));

            // The width, end X and start Z are read for every machining type, because the plunge
            // layout and the finishing contour both use them.
            InstanceHolder1198.Invoke(this, ref WidthGroove, StringResources.ReadString(8335), EmbeddedDataReader.ReadInt32(143980) != 0, EmbeddedDataReader.ReadInt32(143984) != 0, EmbeddedDataReader.ReadInt32(143988) != 0, EmbeddedDataReader.ReadInt32(143992) != 0, null, EmbeddedDataReader.ReadDouble(143996), EmbeddedDataReader.ReadDouble(144004));

            // XEnd is read before the current X position is sampled. Direction comes from
            // comparing the two.
            InstanceHolder1198.Invoke(this, ref XEnd, StringResources.ReadString(2879), EmbeddedDataReader.ReadInt32(144012) != 0, EmbeddedDataReader.ReadInt32(144016) != 0, EmbeddedDataReader.ReadInt32(144020) != 0, EmbeddedDataReader.ReadInt32(144024) != 0, null, EmbeddedDataReader.ReadDouble(144028), EmbeddedDataReader.ReadDouble(144036));

            // ZStart is read with the same resource key that named the axis used for the tool
            // lengths.
            InstanceHolder1198.Invoke(this, ref ZStart, StringResources.ReadString(3165), EmbeddedDataReader.ReadInt32(144044) != 0, EmbeddedDataReader.ReadInt32(144048) != 0, EmbeddedDataReader.ReadInt32(144052) != 0, EmbeddedDataReader.ReadInt32(144056) != 0, null, EmbeddedDataReader.ReadDouble(144060), EmbeddedDataReader.ReadDouble(144068));

            // The draft feeds, draft speed and both stock allowances are read only for two of the
            // machining types. For any other type they keep their zero initial values, so
            // OverMetalOnFaces is 0 in the plunge count below.
            if (TypeOfMachining == EmbeddedDataReader.ReadInt32(144076) || TypeOfMachining == EmbeddedDataReader.ReadInt32(144080))
            {
                // The draft X feed's default is whatever InstanceHolder243 returns for this
                // channel, not an embedded constant.
                Sentinel114.Assign(ref defaultValue, InstanceHolder243.GetCompensationAngle(SpecificData));
                Sentinel114.Assign(ref minValue, EmbeddedDataReader.ReadDouble(144092));
                InstanceHolder1198.Invoke(this, ref DraftPhaseX, StringResources.ReadString(9080), EmbeddedDataReader.ReadInt32(144084) != 0, EmbeddedDataReader.ReadInt32(144088) != 0, EmbeddedDataReader.ReadInt32(144100) != 0, EmbeddedDataReader.ReadInt32(144104) != 0, defaultValue, minValue, EmbeddedDataReader.ReadDouble(144108));

                Sentinel114.Assign(ref defaultValue, EmbeddedDataReader.ReadDouble(144120));
                // Plunge compares DraftRetractX with an embedded value to decide which of two
                // writers performs the retract, so this default decides the retract style when the
                // parameter is omitted.
                InstanceHolder1198.Invoke(this, ref DraftRetractX, StringResources.ReadString(9083), EmbeddedDataReader.ReadInt32(144116) != 0, EmbeddedDataReader.ReadInt32(144128) != 0, EmbeddedDataReader.ReadInt32(144132) != 0, EmbeddedDataReader.ReadInt32(144136) != 0, defaultValue, EmbeddedDataReader.ReadDouble(144140), EmbeddedDataReader.ReadDouble(144148));

                // ParameterReader.Apply takes the int speed with double bounds; the default slot
                // is null.
                ParameterReader.Apply(this, ref DraftSpeed, StringResources.ReadString(9086), EmbeddedDataReader.ReadInt32(144156) != 0, EmbeddedDataReader.ReadInt32(144160) != 0, null, EmbeddedDataReader.ReadDouble(144164), EmbeddedDataReader.ReadDouble(144172));

                Sentinel114.Assign(ref defaultValue, EmbeddedDataReader.ReadDouble(144184));
                Sentinel114.Assign(ref minValue, EmbeddedDataReader.ReadDouble(144192));
                // The diameter stock is later multiplied by an embedded factor and by Direction in
                // Plunge, to keep the plunge bottom off XEnd.
                InstanceHolder1198.Invoke(this, ref OverMetal, StringResources.ReadString(7801), EmbeddedDataReader.ReadInt32(144180) != 0, EmbeddedDataReader.ReadInt32(144200) != 0, EmbeddedDataReader.ReadInt32(144204) != 0, EmbeddedDataReader.ReadInt32(144208) != 0, defaultValue, minValue, EmbeddedDataReader.ReadDouble(144212));

                Sentinel114.Assign(ref defaultValue, EmbeddedDataReader.ReadDouble(144224));
                Sentinel114.Assign(ref minValue, EmbeddedDataReader.ReadDouble(144232));
                // The face stock shortens the effective groove width in the plunge layout, and it
                // offsets the first and last plunge positions away from both faces.
                InstanceHolder1198.Invoke(this, ref OverMetalOnFaces, StringResources.ReadString(9092), EmbeddedDataReader.ReadInt32(144220) != 0, EmbeddedDataReader.ReadInt32(144240) != 0, EmbeddedDataReader.ReadInt32(144244) != 0, EmbeddedDataReader.ReadInt32(144248) != 0, defaultValue, minValue, EmbeddedDataReader.ReadDouble(144252));
            }
            // The finishing feeds, finish speed, Sense and both chamfer types are read only for
            // two of the machining types. Otherwise ChamferType and ChamferType2 stay 0, which
            // every later check treats as no chamfer.
            if (TypeOfMachining == EmbeddedDataReader.ReadInt32(144260) || TypeOfMachining == EmbeddedDataReader.ReadInt32(144264))
            {
                Sentinel114.Assign(ref minValue, EmbeddedDataReader.ReadDouble(144276));
                InstanceHolder1198.Invoke(this, ref FinishPhaseX, StringResources.ReadString(8338), EmbeddedDataReader.ReadInt32(144268) != 0, EmbeddedDataReader.ReadInt32(144272) != 0, EmbeddedDataReader.ReadInt32(144284) != 0, EmbeddedDataReader.ReadInt32(144288) != 0, null, minValue, EmbeddedDataReader.ReadDouble(144292));

                // An omitted Z finishing feed takes the X finishing feed just read. Example: F 0.1
                // with no H gives FinishPhaseZ 0.1.
                Sentinel114.Assign(ref defaultValue, FinishPhaseX);
                Sentinel114.Assign(ref minValue, EmbeddedDataReader.ReadDouble(144308));
                InstanceHolder1198.Invoke(this, ref FinishPhaseZ, StringResources.ReadString(9074), EmbeddedDataReader.ReadInt32(144300) != 0, EmbeddedDataReader.ReadInt32(144304) != 0, EmbeddedDataReader.ReadInt32(144316) != 0, EmbeddedDataReader.ReadInt32(144320) != 0, defaultValue, minValue, EmbeddedDataReader.ReadDouble(144324));

                // The chamfer feed also falls back to FinishPhaseX, not to FinishPhaseZ.
                Sentinel114.Assign(ref defaultValue, FinishPhaseX);
                Sentinel114.Assign(ref minValue, EmbeddedDataReader.ReadDouble(144340));
                InstanceHolder1198.Invoke(this, ref FinishPhaseFeedChamfer, StringResources.ReadString(9077), EmbeddedDataReader.ReadInt32(144332) != 0, EmbeddedDataReader.ReadInt32(144336) != 0, EmbeddedDataReader.ReadInt32(144348) != 0, EmbeddedDataReader.ReadInt32(144352) != 0, defaultValue, minValue, EmbeddedDataReader.ReadDouble(144356));

                ParameterReader.Apply(this, ref FinishSpeed, StringResources.ReadString(9003), EmbeddedDataReader.ReadInt32(144364) != 0, EmbeddedDataReader.ReadInt32(144368) != 0, null, EmbeddedDataReader.ReadDouble(144372), EmbeddedDataReader.ReadDouble(144380));

                Sentinel114.Assign(ref defaultValue, EmbeddedDataReader.ReadInt32(144392));
                Sentinel114.Assign(ref minValue, EmbeddedDataReader.ReadInt32(144396));
                Sentinel114.Assign(ref maxValue, EmbeddedDataReader.ReadInt32(144400));
                // Sense is bounded by embedded minimum and maximum values. SecondPhase acts only
                // on two specific values, so a value inside the bounds but matching neither of
                // them gives no contour.
                ParameterReader.Apply(this, ref Sense, StringResources.ReadString(8332), EmbeddedDataReader.ReadInt32(144388) != 0, EmbeddedDataReader.ReadInt32(144404) != 0, defaultValue, minValue, maxValue);

                Sentinel114.Assign(ref defaultValue, EmbeddedDataReader.ReadDouble(144412));
                Sentinel114.Assign(ref minValue, EmbeddedDataReader.ReadDouble(144420));
                Sentinel114.Assign(ref maxValue, EmbeddedDataReader.ReadInt32(144428));
                // ChamferType is read with its range here. Its value decides below whether a
                // length and an angle are read and how ChamferStartX is computed.
                ParameterReader.Apply(this, ref ChamferType, StringResources.ReadString(9095), EmbeddedDataReader.ReadInt32(144408) != 0, EmbeddedDataReader.ReadInt32(144432) != 0, defaultValue, minValue, maxValue);

                Sentinel114.Assign(ref defaultValue, EmbeddedDataReader.ReadDouble(144440));
                Sentinel114.Assign(ref minValue, EmbeddedDataReader.ReadDouble(144448));
                Sentinel114.Assign(ref maxValue, EmbeddedDataReader.ReadInt32(144456));
                // Read the same way as ChamferType, with its own set of embedded default, minimum
                // and maximum values.
                ParameterReader.Apply(this, ref ChamferType2, StringResources.ReadString(9101), EmbeddedDataReader.ReadInt32(144436) != 0, EmbeddedDataReader.ReadInt32(144460) != 0, defaultValue, minValue, maxValue);
            }
            // A chamfer length is read only for two chamfer types. For any other type
            // LenghtChamfer stays 0.
            if (ChamferType == EmbeddedDataReader.ReadInt32(144464) || ChamferType == EmbeddedDataReader.ReadInt32(144468))
            {
                Sentinel114.Assign(ref defaultValue, EmbeddedDataReader.ReadDouble(144476));
                Sentinel114.Assign(ref minValue, EmbeddedDataReader.ReadDouble(144488));
                InstanceHolder1198.Invoke(this, ref LenghtChamfer, StringResources.ReadString(9614), EmbeddedDataReader.ReadInt32(144472) != 0, EmbeddedDataReader.ReadInt32(144484) != 0, EmbeddedDataReader.ReadInt32(144496) != 0, EmbeddedDataReader.ReadInt32(144500) != 0, defaultValue, minValue, EmbeddedDataReader.ReadDouble(144504));
                // Only one chamfer type reads an angle.
                if (ChamferType == EmbeddedDataReader.ReadInt32(144512))
                {
                    // The angle is read only when the length is above an embedded threshold.
                    // Otherwise AngleChamfer keeps its initial 0 and goes into the angled
                    // ChamferStartX formula as it is.
                    if (LenghtChamfer > EmbeddedDataReader.ReadDouble(144516))
                    {
                        Sentinel114.Assign(ref defaultValue, EmbeddedDataReader.ReadInt32(144528));
                        Sentinel114.Assign(ref minValue, EmbeddedDataReader.ReadDouble(144536));
                        Sentinel114.Assign(ref maxValue, EmbeddedDataReader.ReadDouble(144544));
                        InstanceHolder1198.Invoke(this, ref AngleChamfer, StringResources.ReadString(9098), EmbeddedDataReader.ReadInt32(144524) != 0, EmbeddedDataReader.ReadInt32(144532) != 0, EmbeddedDataReader.ReadInt32(144552) != 0, EmbeddedDataReader.ReadInt32(144556) != 0, defaultValue, minValue, maxValue);
                    }
                }
            }
            // Side 2 follows the same rules as side 1, using ChamferType2, LenghtChamfer2 and
            // AngleChamfer2 with their own embedded values.
            if (ChamferType2 == EmbeddedDataReader.ReadInt32(144560) || ChamferType2 == EmbeddedDataReader.ReadInt32(144564))
            {
                Sentinel114.Assign(ref defaultValue, EmbeddedDataReader.ReadDouble(144572));
                Sentinel114.Assign(ref minValue, EmbeddedDataReader.ReadDouble(144584));
                InstanceHolder1198.Invoke(this, ref LenghtChamfer2, StringResources.ReadString(1480), EmbeddedDataReader.ReadInt32(144568) != 0, EmbeddedDataReader.ReadInt32(144580) != 0, EmbeddedDataReader.ReadInt32(144592) != 0, EmbeddedDataReader.ReadInt32(144596) != 0, defaultValue, minValue, EmbeddedDataReader.ReadDouble(144600));
                // As on side 1, the angle for side 2 is read for one type only and only when its
                // length is above a threshold.
                if (ChamferType2 == EmbeddedDataReader.ReadInt32(144608))
                {
                    if (LenghtChamfer2 > EmbeddedDataReader.ReadDouble(144612))
                    {
                        Sentinel114.Assign(ref defaultValue, EmbeddedDataReader.ReadInt32(144624));
                        Sentinel114.Assign(ref minValue, EmbeddedDataReader.ReadDouble(144632));
                        Sentinel114.Assign(ref maxValue, EmbeddedDataReader.ReadDouble(144640));
                        InstanceHolder1198.Invoke(this, ref AngleChamfer2, StringResources.ReadString(8329), EmbeddedDataReader.ReadInt32(144620) != 0, EmbeddedDataReader.ReadInt32(144628) != 0, EmbeddedDataReader.ReadInt32(144648) != 0, EmbeddedDataReader.ReadInt32(144652) != 0, defaultValue, minValue, maxValue);
                    }
                }
            }

            // The X axis name is resolved with the XEnd parameter key, and the position is read
            // from that axis register.
            string axisX = SingletonHolder093.ResolveAxisName(this, StringResources.ReadString(2879), TokenHolder92.GetAxisIndex(this));
            AxisRegister register = InstanceHolder0574.FindAxisRegister(this, axisX);
            // CurrentPositionX is sampled once, at the start of the call. Every plunge retracts
            // back to this X, so it is also the clearance level used by roughing.
            CurrentPositionX = ToolHolder.ReadAxisPosition(this, register);
            // Direction records which side of XEnd the tool starts on. Example: CurrentPositionX
            // 50 with XEnd 30 takes the first branch, and CurrentPositionX 20 with XEnd 30 takes
            // the second. Because Direction multiplies every X offset below, its two values set
            // which way those offsets point.
            if (CurrentPositionX >= XEnd)
            {
                Direction = EmbeddedDataReader.ReadInt32(144656);
            }
            else
            {
                Direction = EmbeddedDataReader.ReadInt32(144660);
            }

            // The chamfer type values compared here are separate embedded reads from the ones used
            // to decide whether a length was read.
            if (ChamferType == EmbeddedDataReader.ReadInt32(144664))
            {
                // The angled start X moves in from DiameterBefore by the length scaled by
                // InstanceHolder0603.Invert of the unit-converted angle, an embedded factor and
                // Direction. Example: B 40, length 1, factor k, Direction d gives 40 −
                // Invert(angle)·k·d.
                ChamferStartX = DiameterBefore - InstanceHolder0603.Invert(InstanceHolder1213.ConvertToUnit(this, AngleChamfer)) * LenghtChamfer * EmbeddedDataReader.ReadDouble(144668) * Direction;
            }
            else if (ChamferType == EmbeddedDataReader.ReadInt32(144676))
            {
                // The straight type leaves out the angle term: B 40, length 1 and factor k give
                // ChamferStartX 40 − k·d.
                ChamferStartX = DiameterBefore - LenghtChamfer * EmbeddedDataReader.ReadDouble(144680) * Direction;
            }
            // Side 2 measures from DiameterAfter with the same two formulas, so different before
            // and after diameters give independent chamfer start values.
            if (ChamferType2 == EmbeddedDataReader.ReadInt32(144688))
            {
                ChamferStartX2 = DiameterAfter - InstanceHolder0603.Invert(InstanceHolder1213.ConvertToUnit(this, AngleChamfer2)) * LenghtChamfer2 * EmbeddedDataReader.ReadDouble(144692) * Direction;
            }
            else if (ChamferType2 == EmbeddedDataReader.ReadInt32(144700))
            {
                ChamferStartX2 = DiameterAfter - LenghtChamfer2 * EmbeddedDataReader.ReadDouble(144704) * Direction;
            }

            // OverlapRatio equals an embedded constant times the unit factor times a second
            // constant, divided by ToolWidth. So a narrower tool gives a larger ratio and a
            // smaller minimum overlap ToolWidth / OverlapRatio.
            OverlapRatio = EmbeddedDataReader.ReadDouble(144712) / (ToolWidth / (CurrentUnitProvider.GetUnitFactor(this) * EmbeddedDataReader.ReadDouble(144720)));
            // Below an embedded threshold the ratio is replaced by an embedded value, which sets
            // an upper limit on the minimum overlap that the check below requires.
            if (OverlapRatio < EmbeddedDataReader.ReadDouble(144728))
            {
                OverlapRatio = EmbeddedDataReader.ReadDouble(144736);
            }

            // The raw count is the effective width divided by ToolWidth, where the effective width
            // is WidthGroove minus a multiple of the face stock. Example with face stock 0: width
            // 10 and tool 3 give 3.333.
            PlungeCount = (WidthGroove - EmbeddedDataReader.ReadDouble(144744) * OverMetalOnFaces) / ToolWidth;
            // C# % on doubles gives the remainder (10 % 3 is 1). Only a remainder above the
            // embedded threshold rounds the count. Otherwise the raw quotient stays, so an exact
            // fit such as 9 / 3 keeps 3.
            if ((WidthGroove - EmbeddedDataReader.ReadDouble(144752) * OverMetalOnFaces) % ToolWidth > EmbeddedDataReader.ReadDouble(144760))
            {
                // Rounds down and then adds an embedded amount, so a fractional count becomes a
                // whole number.
                PlungeCount = FloorCalculator.Floor(PlungeCount) + EmbeddedDataReader.ReadDouble(144768);
            }
            // The overlap is the total tool coverage minus the effective width, spread over the
            // gaps between plunges. Example: 4 plunges of a 3-wide tool over width 10 cover 12, so
            // 2 is shared over the gaps.
            double overlap = (ToolWidth * PlungeCount - (WidthGroove - EmbeddedDataReader.ReadDouble(144776) * OverMetalOnFaces)) / (PlungeCount - EmbeddedDataReader.ReadDouble(144784));
            // If plunges would overlap by less than ToolWidth / OverlapRatio, one more plunge is
            // added and the overlap is worked out again with the same formula.
            if (overlap < ToolWidth / OverlapRatio)
            {
                PlungeCount = FloorCalculator.Floor(PlungeCount) + EmbeddedDataReader.ReadDouble(144792);
                overlap = (ToolWidth * PlungeCount - (WidthGroove - EmbeddedDataReader.ReadDouble(144800) * OverMetalOnFaces)) / (PlungeCount - EmbeddedDataReader.ReadDouble(144808));
            }
            // The step between plunges is the tool width minus the shared overlap. Example: tool 3
            // and overlap 2/3 give a step of 2.333.
            PlungeStep = ToolWidth - overlap;

            // Runs last, so that Direction, ToolWidth and every parameter read above are available
            // to the checks.
            Validations();
        }

        /// <summary>
        /// Performs the first phase of the instruction.
        /// </summary>
        private void DrirstPhase()
        {
            // Without a usable tool width there is no plunge step, so no roughing pass is emitted.
            if (ToolWidth <= 0)
            {
                return;
            }

            // The writers take positional nullable slots. The third slot carries absolute Z values
            // such as ZStart, and the ninth carries step amounts such as -PlungeStep.
            double? position = null;
            int? toolNumber = null;
            int? corrector = null;

            // The draft speed goes to the spindle only when its parameter was given; otherwise no
            // spindle call is made here.
            if (SelfInstanceHolder093.IsParameterPresent(this, StringResources.ReadString(9086)))
            {
                StaticHolder056.SetSpindle(this, SpindleNumber, DraftSpeed);
            }
            // With a second corrector, roughing switches to that corrector's offset. Without one,
            // it keeps the active offset and first moves to ReferenceZ minus ToolWidth.
            if (SelfInstanceHolder093.IsParameterPresent(this, StringResources.ReadString(9000)))
            {
                StaticHolder094.SetOffset(this, SelfHolder0632.GetCurrentToolNumber(this), CorrectorTool);
            }
            else
            {
                // The offset index is read again here instead of using ActiveCorrector, so it
                // reflects the offset at this point.
                StaticHolder094.SetOffset(this, SelfHolder0632.GetCurrentToolNumber(this), SingletonHolder1083.GetToolOffsetIndex(this));
                Sentinel114.Assign(ref position, ReferenceZ - ToolWidth);
                Larch.Move(this, null, null, position, null);
            }

            // The first plunge sits at ZStart minus the face stock. Example: ZStart 0 and face
            // stock 0.05 give Z −0.05.
            Sentinel114.Assign(ref position, ZStart - OverMetalOnFaces);
            InstanceHolder466.Write(this, null, null, position, null, null, null, null, null, null, null, null, null, null, null);
            // This plunge is made before the loop, so the loop's iterations add the remaining
            // plunges to this one.
            Plunge();

            // The start value and increment of the integer index come from embedded values. The
            // double comparison with PlungeCount lets a fractional count run up to the next whole
            // index.
            for (int index = EmbeddedDataReader.ReadInt32(144816); index < PlungeCount; index += EmbeddedDataReader.ReadInt32(144824))
            {
                // The final-plunge branch needs index plus an embedded amount to equal PlungeCount
                // exactly. So it is taken only when PlungeCount holds a whole number and a second
                // corrector is present.
                if (index + EmbeddedDataReader.ReadInt32(144820) == PlungeCount && SelfInstanceHolder093.IsParameterPresent(this, StringResources.ReadString(9000)))
                {
                    // The last plunge is placed at an absolute Z against the far face, so rounding
                    // in the accumulated steps cannot carry it past WidthGroove. Example: ZStart
                    // 0, width 10 and face stock 0.05 give Z −9.95. The tool number and
                    // ActiveCorrector go with it.
                    Sentinel114.Assign(ref position, ZStart - WidthGroove + OverMetalOnFaces);
                    SingletonHolder1013.Assign(ref toolNumber, SelfHolder0632.GetCurrentToolNumber(this));
                    SingletonHolder1013.Assign(ref corrector, ActiveCorrector);
                    InstanceHolder466.Write(this, null, null, position, null, null, null, null, null, null, null, null, toolNumber, corrector, null);
                }
                else
                {
                    // A negative step moves each plunge from ZStart toward ZStart − WidthGroove.
                    Sentinel114.Assign(ref position, -PlungeStep);
                    InstanceHolder466.Write(this, null, null, null, null, null, null, null, null, position, null, null, null, null, null);
                }
                Plunge();
            }

            // Without a second corrector, roughing ends by moving to ReferenceZ through
            // Larch.Move, matching the approach it made before the first plunge.
            if (!SelfInstanceHolder093.IsParameterPresent(this, StringResources.ReadString(9000)))
            {
                Sentinel114.Assign(ref position, ReferenceZ);
                Larch.Move(this, null, null, position, null);
            }
        }

        /// <summary>
        /// Performs one plunge of the draft phase and the retract.
        /// </summary>
        private void Plunge()
        {
            // The feed holder is assigned fresh on each call, so each plunge uses DraftPhaseX
            // going in.
            double? feed = null;
            Sentinel114.Assign(ref feed, DraftPhaseX);
            // The plunge bottom is XEnd shifted by the diameter stock times an embedded factor and
            // Direction. Example: XEnd 30, stock 0.05, factor k and Direction d give 30 +
            // 0.05·k·d.
            SingletonHolder0444.Write(this, XEnd + OverMetal * EmbeddedDataReader.ReadDouble(144828) * Direction, null, null, null, null, null, null, null, null, null, null, feed, null, null, null);
            // A retract feed that differs from the embedded comparison value is used as a feed
            // move. Otherwise the retract goes through InstanceHolder466.Write, which has no feed
            // argument.
            if (DraftRetractX != EmbeddedDataReader.ReadDouble(144836))
            {
                Sentinel114.Assign(ref feed, DraftRetractX);
                // Both retract paths return X to CurrentPositionX, the X sampled in Initialize, so
                // each plunge starts from that level.
                SingletonHolder0444.Write(this, CurrentPositionX, null, null, null, null, null, null, null, null, null, null, feed, null, null, null);
                return;
            }
            // The retract through InstanceHolder466.Write carries only the X target.
            InstanceHolder466.Write(this, CurrentPositionX, null, null, null, null, null, null, null, null, null, null, null, null, null);
        }

        /// <summary>
        /// Performs the second phase.
        /// </summary>
        private void SecondPhase()
        {
            // The finish speed is sent only when its parameter was given, so in combined machining
            // the spindle otherwise keeps the speed set for roughing.
            if (SelfInstanceHolder093.IsParameterPresent(this, StringResources.ReadString(9003)))
            {
                StaticHolder056.SetSpindle(this, SpindleNumber, FinishSpeed);
            }
            // Sense selects which face the contour starts from. A value that matches neither
            // branch skips the contour.
            if (Sense == EmbeddedDataReader.ReadInt32(144844))
            {
                FinishFromFirstSide();
            }
            else if (Sense == EmbeddedDataReader.ReadInt32(144848))
            {
                FinishFromSecondSide();
            }
            // Called whether or not a contour was written.
            InstanceHolder416.Finish(this);
        }

        /// <summary>
        /// Performs the finishing pass starting on the first side of the groove.
        /// </summary>
        private void FinishFromFirstSide()
        {
            // Holders shared by the whole contour. first and second are reassigned before each
            // write, and third is used only by the two writers that take a length argument.
            double? first = null;
            double? second = null;
            double? third = null;
            int? toolNumber = null;
            int? corrector = null;

            // The offset selection is the same as in roughing: the second corrector when given,
            // otherwise the current offset index followed by a move to ReferenceZ minus ToolWidth.
            if (SelfInstanceHolder093.IsParameterPresent(this, StringResources.ReadString(9000)))
            {
                StaticHolder094.SetOffset(this, SelfHolder0632.GetCurrentToolNumber(this), CorrectorTool);
            }
            else
            {
                StaticHolder094.SetOffset(this, SelfHolder0632.GetCurrentToolNumber(this), SingletonHolder1083.GetToolOffsetIndex(this));
                Sentinel114.Assign(ref first, ReferenceZ - ToolWidth);
                Larch.Move(this, null, null, first, null);
            }

            // The approach X lies past DiameterBefore by ChamferExtension times an embedded factor
            // and Direction, so the tool comes in outside the part surface.
            InstanceHolder466.Write(this, DiameterBefore + ChamferExtension * EmbeddedDataReader.ReadDouble(144852) * Direction, null, null, null, null, null, null, null, null, null, null, null, null, null);

            // A ChamferType of 0 (the value left when the type is not read) skips the chamfer and
            // goes straight to ZStart.
            if (ChamferType != 0)
            {
                // The angled chamfer's approach Z is pushed out by ChamferExtension divided by the
                // same Invert term used for ChamferStartX. This keeps the approach on the line of
                // the chamfer.
                if (ChamferType == EmbeddedDataReader.ReadInt32(144860))
                {
                    // Example: ZStart 0, length 1 and extension e give Z = 1 + e / Invert(angle).
                    Sentinel114.Assign(ref first, ZStart + LenghtChamfer + ChamferExtension / InstanceHolder0603.Invert(InstanceHolder1213.ConvertToUnit(this, AngleChamfer)));
                    InstanceHolder466.Write(this, null, null, first, null, null, null, null, null, null, null, null, null, null, null);
                }
                else if (ChamferType == EmbeddedDataReader.ReadInt32(144864))
                {
                    // The straight type adds the extension directly: ZStart 0, length 1 and
                    // extension e give Z = 1 + e.
                    Sentinel114.Assign(ref first, ZStart + LenghtChamfer + ChamferExtension);
                    InstanceHolder466.Write(this, null, null, first, null, null, null, null, null, null, null, null, null, null, null);
                }
                // Direction chooses between two writers. FinishFromSecondSide uses the same pair
                // with the branches swapped.
                if (Direction != EmbeddedDataReader.ReadInt32(144868))
                {
                    StaticHolder0542.WriteMove(this);
                }
                else
                {
                    InstanceHolder1175.WriteMove(this);
                }

                // Feeds onto DiameterBefore at ZStart plus the chamfer length, the point where the
                // chamfer meets the outer diameter.
                Sentinel114.Assign(ref first, ZStart + LenghtChamfer);
                Sentinel114.Assign(ref second, FinishPhaseFeedChamfer);
                SingletonHolder0444.Write(this, DiameterBefore, null, first, null, null, null, null, null, null, null, null, second, null, null, null);

                // The angled chamfer is a single feed move from that point to (ChamferStartX,
                // ZStart).
                if (ChamferType == EmbeddedDataReader.ReadInt32(144872))
                {
                    Sentinel114.Assign(ref first, ZStart);
                    Sentinel114.Assign(ref second, FinishPhaseFeedChamfer);
                    SingletonHolder0444.Write(this, ChamferStartX, null, first, null, null, null, null, null, null, null, null, second, null, null, null);
                }
                else if (ChamferType == EmbeddedDataReader.ReadInt32(144876))
                {
                    // The other chamfer type uses a writer that also takes LenghtChamfer, placed
                    // in the slot right after the feed.
                    Sentinel114.Assign(ref first, ZStart);
                    Sentinel114.Assign(ref second, LenghtChamfer);
                    Sentinel114.Assign(ref third, FinishPhaseFeedChamfer);
                    // Which of the two length-taking writers is used depends on Direction. The
                    // embedded boolean passed last differs between the two calls.
                    if (Direction == EmbeddedDataReader.ReadInt32(144880))
                    {
                        InstanceHolder1153.Write(this, ChamferStartX, null, first, null, null, null, null, null, null, null, null, third, second, null, null, null, null, null, EmbeddedDataReader.ReadInt32(144884) != 0);
                    }
                    else
                    {
                        SingletonHolder122.Write(this, ChamferStartX, null, first, null, null, null, null, null, null, null, null, third, second, null, null, null, null, null, EmbeddedDataReader.ReadInt32(144888) != 0);
                    }
                }
            }
            else
            {
                // Without a chamfer, Z goes straight to ZStart at the approach X.
                Sentinel114.Assign(ref first, ZStart);
                InstanceHolder466.Write(this, null, null, first, null, null, null, null, null, null, null, null, null, null, null);
            }

            // The finishing pass descends the first face to XEnd with no diameter stock, at the X
            // finishing feed.
            Sentinel114.Assign(ref first, FinishPhaseX);
            SingletonHolder0444.Write(this, XEnd, null, null, null, null, null, null, null, null, null, null, first, null, null, null);

            // With a second corrector, the bottom is traversed to ZStart − WidthGroove at the Z
            // finishing feed, carrying the tool number and ActiveCorrector.
            if (SelfInstanceHolder093.IsParameterPresent(this, StringResources.ReadString(9000)))
            {
                Sentinel114.Assign(ref first, ZStart - WidthGroove);
                SingletonHolder1013.Assign(ref toolNumber, SelfHolder0632.GetCurrentToolNumber(this));
                SingletonHolder1013.Assign(ref corrector, ActiveCorrector);
                Sentinel114.Assign(ref second, FinishPhaseZ);
                SingletonHolder0444.Write(this, null, null, first, null, null, null, null, null, null, null, null, second, toolNumber, corrector, null);
            }
            else
            {
                // Without a second corrector, Larch.Move goes to ReferenceZ first, and then the
                // bottom is fed to ZStart − WidthGroove at the Z feed.
                Sentinel114.Assign(ref first, ReferenceZ);
                Larch.Move(this, null, null, first, null);
                Sentinel114.Assign(ref first, ZStart - WidthGroove);
                Sentinel114.Assign(ref second, FinishPhaseZ);
                SingletonHolder0444.Write(this, null, null, first, null, null, null, null, null, null, null, null, second, null, null, null);
            }

            // The second face is climbed to ChamferStartX2 at the X finishing feed, then the
            // chamfer for side 2 is cut. If ChamferType2 is nonzero but matches neither type, only
            // the climb is written.
            if (ChamferType2 != 0)
            {
                // The climb uses FinishPhaseX, not the chamfer feed. Only the chamfer moves below
                // use FinishPhaseFeedChamfer.
                Sentinel114.Assign(ref first, FinishPhaseX);
                SingletonHolder0444.Write(this, ChamferStartX2, null, null, null, null, null, null, null, null, null, null, first, null, null, null);
                // The angled chamfer leaves toward DiameterAfter past the extension, with a
                // negative step of length plus extension in the ninth slot, which takes it away
                // from the groove.
                if (ChamferType2 == EmbeddedDataReader.ReadInt32(144892))
                {
                    // Example: length 1 and extension e give a step of −(1 + e) alongside X =
                    // DiameterAfter + e·k·Direction.
                    Sentinel114.Assign(ref first, -(LenghtChamfer2 + ChamferExtension));
                    Sentinel114.Assign(ref second, FinishPhaseFeedChamfer);
                    SingletonHolder0444.Write(this, DiameterAfter + ChamferExtension * EmbeddedDataReader.ReadDouble(144896) * Direction, null, null, null, null, null, null, null, first, null, null, second, null, null, null);
                    return;
                }
                // The other chamfer type ends exactly on DiameterAfter, with a step of
                // −LenghtChamfer2 and the length passed to the writer.
                if (ChamferType2 == EmbeddedDataReader.ReadInt32(144904))
                {
                    Sentinel114.Assign(ref first, -LenghtChamfer2);
                    Sentinel114.Assign(ref second, LenghtChamfer2);
                    Sentinel114.Assign(ref third, FinishPhaseFeedChamfer);
                    // Writer choice by Direction, as on side 1; every branch returns so that the
                    // no-chamfer move below is not also written.
                    if (Direction == EmbeddedDataReader.ReadInt32(144908))
                    {
                        InstanceHolder1153.Write(this, DiameterAfter, null, null, null, null, null, null, null, first, null, null, third, second, null, null, null, null, null, EmbeddedDataReader.ReadInt32(144912) != 0);
                        return;
                    }
                    SingletonHolder122.Write(this, DiameterAfter, null, null, null, null, null, null, null, first, null, null, third, second, null, null, null, null, null, EmbeddedDataReader.ReadInt32(144916) != 0);
                    return;
                }
            }
            else
            {
                // Without a chamfer on side 2, the tool feeds straight out past DiameterAfter by
                // the extension.
                Sentinel114.Assign(ref first, FinishPhaseX);
                SingletonHolder0444.Write(this, DiameterAfter + ChamferExtension * EmbeddedDataReader.ReadDouble(144920) * Direction, null, null, null, null, null, null, null, null, null, null, first, null, null, null);
            }
        }

        /// <summary>
        /// Performs the finishing pass starting on the second side of the groove.
        /// </summary>
        private void FinishFromSecondSide()
        {
            double? first = null;
            double? second = null;
            double? third = null;
            int? toolNumber = null;
            int? corrector = null;

            // This path makes no offset call. Its first move carries the tool number and
            // ActiveCorrector.
            SingletonHolder1013.Assign(ref toolNumber, SelfHolder0632.GetCurrentToolNumber(this));
            SingletonHolder1013.Assign(ref corrector, ActiveCorrector);
            // The approach X lies past DiameterAfter by the extension, the mirror of the
            // first-side approach outside DiameterBefore.
            InstanceHolder466.Write(this, DiameterAfter + ChamferExtension * EmbeddedDataReader.ReadDouble(144928) * Direction, null, null, null, null, null, null, null, null, null, null, toolNumber, corrector, null);

            // Everything from here mirrors FinishFromFirstSide, measured from the far face ZStart
            // − WidthGroove and using the side 2 fields.
            if (ChamferType2 != 0)
            {
                if (ChamferType2 == EmbeddedDataReader.ReadInt32(144936))
                {
                    // The approach Z is beyond the far face by the chamfer length plus the
                    // extension term. Example: ZStart 0, width 10 and length 1 give −11 − e /
                    // Invert(angle).
                    Sentinel114.Assign(ref first, ZStart - WidthGroove - LenghtChamfer2 - ChamferExtension / InstanceHolder0603.Invert(InstanceHolder1213.ConvertToUnit(this, AngleChamfer2)));
                    InstanceHolder466.Write(this, null, null, first, null, null, null, null, null, null, null, null, null, null, null);
                }
                else if (ChamferType2 == EmbeddedDataReader.ReadInt32(144940))
                {
                    Sentinel114.Assign(ref first, ZStart - WidthGroove - LenghtChamfer2 - ChamferExtension);
                    InstanceHolder466.Write(this, null, null, first, null, null, null, null, null, null, null, null, null, null, null);
                }
                // The same two writers as on the first side, chosen by Direction, but with the
                // branches reversed.
                if (Direction != EmbeddedDataReader.ReadInt32(144944))
                {
                    InstanceHolder1175.WriteMove(this);
                }
                else
                {
                    StaticHolder0542.WriteMove(this);
                }

                // Feeds onto DiameterAfter at the far face minus LenghtChamfer2, the outer end of
                // the side 2 chamfer.
                Sentinel114.Assign(ref first, ZStart - WidthGroove - LenghtChamfer2);
                Sentinel114.Assign(ref second, FinishPhaseFeedChamfer);
                SingletonHolder0444.Write(this, DiameterAfter, null, first, null, null, null, null, null, null, null, null, second, null, null, null);

                // The angled type feeds from that point to (ChamferStartX2, far-face Z).
                if (ChamferType2 == EmbeddedDataReader.ReadInt32(144948))
                {
                    Sentinel114.Assign(ref first, ZStart - WidthGroove);
                    Sentinel114.Assign(ref second, FinishPhaseFeedChamfer);
                    SingletonHolder0444.Write(this, ChamferStartX2, null, first, null, null, null, null, null, null, null, null, second, null, null, null);
                }
                else if (ChamferType2 == EmbeddedDataReader.ReadInt32(144952))
                {
                    // The other type passes LenghtChamfer2 as the extra length, with the Direction
                    // choice reversed compared with the first side.
                    Sentinel114.Assign(ref first, ZStart - WidthGroove);
                    Sentinel114.Assign(ref second, LenghtChamfer2);
                    Sentinel114.Assign(ref third, FinishPhaseFeedChamfer);
                    if (Direction == EmbeddedDataReader.ReadInt32(144956))
                    {
                        SingletonHolder122.Write(this, ChamferStartX2, null, first, null, null, null, null, null, null, null, null, third, second, null, null, null, null, null, EmbeddedDataReader.ReadInt32(144960) != 0);
                    }
                    else
                    {
                        InstanceHolder1153.Write(this, ChamferStartX2, null, first, null, null, null, null, null, null, null, null, third, second, null, null, null, null, null, EmbeddedDataReader.ReadInt32(144964) != 0);
                    }
                }
            }
            else
            {
                // Without a chamfer, Z goes straight to the far face.
                Sentinel114.Assign(ref first, ZStart - WidthGroove);
                InstanceHolder466.Write(this, null, null, first, null, null, null, null, null, null, null, null, null, null, null);
            }

            // Descends the far face to XEnd at the X finishing feed.
            Sentinel114.Assign(ref first, FinishPhaseX);
            SingletonHolder0444.Write(this, XEnd, null, null, null, null, null, null, null, null, null, null, first, null, null, null);

            // With a second corrector, the bottom is traversed back to ZStart at the Z feed.
            if (SelfInstanceHolder093.IsParameterPresent(this, StringResources.ReadString(9000)))
            {
                Sentinel114.Assign(ref first, ZStart);
                SingletonHolder1013.Assign(ref toolNumber, SelfHolder0632.GetCurrentToolNumber(this));
                // This move passes CorrectorTool, where the first-side contour passes
                // ActiveCorrector on its bottom move.
                SingletonHolder1013.Assign(ref corrector, CorrectorTool);
                Sentinel114.Assign(ref second, FinishPhaseZ);
                SingletonHolder0444.Write(this, null, null, first, null, null, null, null, null, null, null, null, second, toolNumber, corrector, null);
            }
            else
            {
                // Without a second corrector, the bottom move ends at ZStart − ToolWidth and there
                // is no move to ReferenceZ.
                Sentinel114.Assign(ref first, ZStart - ToolWidth);
                Sentinel114.Assign(ref second, FinishPhaseZ);
                SingletonHolder0444.Write(this, null, null, first, null, null, null, null, null, null, null, null, second, null, null, null);
            }

            // The first face is climbed to ChamferStartX and the side 1 chamfer is cut on the way
            // out.
            if (ChamferType != 0)
            {
                Sentinel114.Assign(ref first, FinishPhaseX);
                // The climb uses FinishPhaseX; the chamfer moves below use FinishPhaseFeedChamfer.
                SingletonHolder0444.Write(this, ChamferStartX, null, null, null, null, null, null, null, null, null, null, first, null, null, null);
                if (ChamferType == EmbeddedDataReader.ReadInt32(144968))
                {
                    // The angled exit uses a positive step of length plus extension, the opposite
                    // sign from side 2, so the move leaves away from the groove.
                    Sentinel114.Assign(ref first, LenghtChamfer + ChamferExtension);
                    Sentinel114.Assign(ref second, FinishPhaseFeedChamfer);
                    SingletonHolder0444.Write(this, DiameterBefore + ChamferExtension * EmbeddedDataReader.ReadDouble(144972) * Direction, null, null, null, null, null, null, null, first, null, null, second, null, null, null);
                    return;
                }
                // The other type ends on DiameterBefore with LenghtChamfer as both the step and
                // the extra length.
                if (ChamferType == EmbeddedDataReader.ReadInt32(144980))
                {
                    Sentinel114.Assign(ref first, LenghtChamfer);
                    Sentinel114.Assign(ref second, LenghtChamfer);
                    Sentinel114.Assign(ref third, FinishPhaseFeedChamfer);
                    // Direction picks the writer, and every branch returns before the no-chamfer
                    // move.
                    if (Direction == EmbeddedDataReader.ReadInt32(144984))
                    {
                        SingletonHolder122.Write(this, DiameterBefore, null, null, null, null, null, null, null, first, null, null, third, second, null, null, null, null, null, EmbeddedDataReader.ReadInt32(144988) != 0);
                        return;
                    }
                    InstanceHolder1153.Write(this, DiameterBefore, null, null, null, null, null, null, null, first, null, null, third, second, null, null, null, null, null, EmbeddedDataReader.ReadInt32(144992) != 0);
                    return;
                }
            }
            else
            {
                // Without a chamfer on side 1, the tool feeds out past DiameterBefore by the
                // extension.
                Sentinel114.Assign(ref first, FinishPhaseX);
                SingletonHolder0444.Write(this, DiameterBefore + ChamferExtension * EmbeddedDataReader.ReadDouble(144996) * Direction, null, null, null, null, null, null, null, null, null, null, first, null, null, null);
            }
        }

        /// <summary>
        /// Peroforms validations when function is initilized.
        /// </summary>
        private void Validations()
        {
            // A tool wider than the groove is reported against whichever width source was given,
            // with the second-corrector key checked first. If neither was given, nothing is
            // reported here, because Initialize has already reported their absence.
            if (ToolWidth > WidthGroove)
            {
                // Each ErrorReporter call names the offending key first and the key it conflicts
                // with second, with three empty strings after them.
                if (SelfInstanceHolder093.IsParameterPresent(this, StringResources.ReadString(9000)))
                {
                    ErrorReporter.ReportError(this, StringResources.ReadString(9000), StringResources.ReadString(8335), "", "", "");
                }
                else if (SelfInstanceHolder093.IsParameterPresent(this, StringResources.ReadString(9089)))
                {
                    ErrorReporter.ReportError(this, StringResources.ReadString(9089), StringResources.ReadString(8335), "", "", "");
                }
            }
            // For one machining type, each finishing parameter that was given with a value other
            // than its comparison value is reported against the machining type key. Example: a
            // finish speed of 800 is reported, while 0 is not.
            if (TypeOfMachining == EmbeddedDataReader.ReadInt32(145004))
            {
                if (SelfInstanceHolder093.IsParameterPresent(this, StringResources.ReadString(8338)) && FinishPhaseX != EmbeddedDataReader.ReadDouble(145008))
                {
                    ErrorReporter.ReportError(this, StringResources.ReadString(4852), StringResources.ReadString(8338), "", "", "");
                }
                if (SelfInstanceHolder093.IsParameterPresent(this, StringResources.ReadString(9074)) && FinishPhaseZ != EmbeddedDataReader.ReadDouble(145016))
                {
                    ErrorReporter.ReportError(this, StringResources.ReadString(4852), StringResources.ReadString(9074), "", "", "");
                }
                if (SelfInstanceHolder093.IsParameterPresent(this, StringResources.ReadString(9077)) && FinishPhaseFeedChamfer != EmbeddedDataReader.ReadDouble(145024))
                {
                    ErrorReporter.ReportError(this, StringResources.ReadString(4852), StringResources.ReadString(9077), "", "", "");
                }
                // FinishSpeed and ChamferType are compared with a literal 0; the double fields are
                // compared with embedded values.
                if (SelfInstanceHolder093.IsParameterPresent(this, StringResources.ReadString(9003)) && FinishSpeed != 0)
                {
                    ErrorReporter.ReportError(this, StringResources.ReadString(4852), StringResources.ReadString(9003), "", "", "");
                }
                if (SelfInstanceHolder093.IsParameterPresent(this, StringResources.ReadString(9095)) && ChamferType != 0)
                {
                    ErrorReporter.ReportError(this, StringResources.ReadString(4852), StringResources.ReadString(9095), "", "", "");
                }
                if (SelfInstanceHolder093.IsParameterPresent(this, StringResources.ReadString(8329)) && AngleChamfer2 != EmbeddedDataReader.ReadDouble(145032))
                {
                    ErrorReporter.ReportError(this, StringResources.ReadString(4852), StringResources.ReadString(8329), "", "", "");
                }
            }
            // For another machining type, the draft X feed, draft retract feed and draft speed are
            // checked in the same way.
            if (TypeOfMachining == EmbeddedDataReader.ReadInt32(145040))
            {
                if (SelfInstanceHolder093.IsParameterPresent(this, StringResources.ReadString(9080)) && DraftPhaseX != EmbeddedDataReader.ReadDouble(145044))
                {
                    ErrorReporter.ReportError(this, StringResources.ReadString(4852), StringResources.ReadString(9080), "", "", "");
                }
                if (SelfInstanceHolder093.IsParameterPresent(this, StringResources.ReadString(9083)) && DraftRetractX != EmbeddedDataReader.ReadDouble(145052))
                {
                    ErrorReporter.ReportError(this, StringResources.ReadString(4852), StringResources.ReadString(9083), "", "", "");
                }
                if (SelfInstanceHolder093.IsParameterPresent(this, StringResources.ReadString(9086)) && DraftSpeed != 0)
                {
                    ErrorReporter.ReportError(this, StringResources.ReadString(4852), StringResources.ReadString(9086), "", "", "");
                }
            }
            // With no first chamfer, a length or angle that was given with a value other than its
            // comparison value is reported against the chamfer type key.
            if (ChamferType == 0)
            {
                if (SelfInstanceHolder093.IsParameterPresent(this, StringResources.ReadString(9614)) && LenghtChamfer != EmbeddedDataReader.ReadDouble(145060))
                {
                    ErrorReporter.ReportError(this, StringResources.ReadString(9095), StringResources.ReadString(9614), "", "", "");
                }
                if (SelfInstanceHolder093.IsParameterPresent(this, StringResources.ReadString(9098)) && AngleChamfer != EmbeddedDataReader.ReadDouble(145068))
                {
                    ErrorReporter.ReportError(this, StringResources.ReadString(9095), StringResources.ReadString(9098), "", "", "");
                }
            }
            // For one chamfer type, an angle equal to the embedded value is reported whether or
            // not it was given, so the initial 0 left by a skipped read is checked too.
            if (ChamferType == EmbeddedDataReader.ReadInt32(145076))
            {
                if (AngleChamfer == EmbeddedDataReader.ReadDouble(145080))
                {
                    ErrorReporter.ReportError(this, StringResources.ReadString(9095), StringResources.ReadString(9098), "", "", "");
                }
            }
            // For another chamfer type, an angle that was given is reported when it differs from
            // the comparison value.
            if (ChamferType == EmbeddedDataReader.ReadInt32(145088) && SelfInstanceHolder093.IsParameterPresent(this, StringResources.ReadString(9098)))
            {
                if (AngleChamfer != EmbeddedDataReader.ReadDouble(145092))
                {
                    ErrorReporter.ReportError(this, StringResources.ReadString(9095), StringResources.ReadString(9098), "", "", "");
                }
            }
            // The same three checks as for side 1, applied to ChamferType2, LenghtChamfer2 and
            // AngleChamfer2.
            if (ChamferType2 == 0)
            {
                if (SelfInstanceHolder093.IsParameterPresent(this, StringResources.ReadString(1480)) && LenghtChamfer2 != EmbeddedDataReader.ReadDouble(145100))
                {
                    ErrorReporter.ReportError(this, StringResources.ReadString(9101), StringResources.ReadString(1480), "", "", "");
                }
                if (SelfInstanceHolder093.IsParameterPresent(this, StringResources.ReadString(8329)) && AngleChamfer2 != EmbeddedDataReader.ReadDouble(145108))
                {
                    ErrorReporter.ReportError(this, StringResources.ReadString(9101), StringResources.ReadString(8329), "", "", "");
                }
            }
            // When the angle parameter is present, a value other than the comparison value is
            // reported for this side 2 type.
            if (ChamferType2 == EmbeddedDataReader.ReadInt32(145116))
            {
                if (SelfInstanceHolder093.IsParameterPresent(this, StringResources.ReadString(8329)) && AngleChamfer2 != EmbeddedDataReader.ReadDouble(145120))
                {
                    ErrorReporter.ReportError(this, StringResources.ReadString(9101), StringResources.ReadString(8329), "", "", "");
                }
            }
            // This side 2 type rejects an angle equal to the embedded value, including an angle
            // that was never read.
            if (ChamferType2 == EmbeddedDataReader.ReadInt32(145128))
            {
                if (AngleChamfer2 == EmbeddedDataReader.ReadDouble(145132))
                {
                    ErrorReporter.ReportError(this, StringResources.ReadString(9101), StringResources.ReadString(8329), "", "", "");
                }
            }
            // For one Direction value, XEnd must lie strictly below both diameters; for the other,
            // strictly above both. Each diameter that breaks this is reported separately against
            // the XEnd key.
            if (Direction == EmbeddedDataReader.ReadInt32(145140))
            {
                if (XEnd >= DiameterBefore)
                {
                    ErrorReporter.ReportError(this, StringResources.ReadString(2879), StringResources.ReadString(4855), "", "", "");
                }
                if (XEnd >= DiameterAfter)
                {
                    ErrorReporter.ReportError(this, StringResources.ReadString(2879), StringResources.ReadString(2876), "", "", "");
                }
            }
            else
            {
                // Equality with a diameter is reported here too, so a zero-depth groove is
                // rejected whichever Direction is in effect.
                if (XEnd <= DiameterBefore)
                {
                    ErrorReporter.ReportError(this, StringResources.ReadString(2879), StringResources.ReadString(4855), "", "", "");
                }
                if (XEnd <= DiameterAfter)
                {
                    ErrorReporter.ReportError(this, StringResources.ReadString(2879), StringResources.ReadString(2876), "", "", "");
                }
            }
        }

    }
}
