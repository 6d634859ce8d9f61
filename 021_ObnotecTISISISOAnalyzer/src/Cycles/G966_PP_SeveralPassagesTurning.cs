/*
 * Generates the tool moves for a G966 turning cycle: a series of equal roughing passes, optionally
 * followed by one finishing pass, then a move to a retract position. InterpreteFunction drives the
 * sequence. FillParametersG966 reads the lettered parameters into fields, and ComputeGeometry
 * combines them with the current axis positions to get directions, roughing limits, a pass count
 * and taper offsets. One of two pass families then runs, chosen by turningType: one whose cuts end
 * at roughingLimitZ, and one whose cuts end at an X target built from roughingLimitX. The fields
 * are the only state these steps share, so the call order matters, and the pass methods re-read
 * axis positions that depend on the writes made before them.
 */
using System.Linq;
using System.ComponentModel;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer;
using Obnotec.TISIS.ISOAnalyzer.Macros;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Singletons;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    /// <summary>Classe G966: Tournage par passes de dégagement identiques</summary>
    [FunctionAttribute(PostProcessor = true, HelpIdent = "G966",
        Name = "ISOAnalyzerG966_SeveralPassagesTurningFunctionName")]
    [MacroParametersAttribute(
    KeyName = "A",
    ParameterName = "TurningType",
    Name = "ISOAnalyzerTurningTypeName",
    LineOrder = 1,
    ParameterType = typeof(int),
    IsOptional = true,
    Description = "ISOAnalyzerTurningTypeDescription",
    UnitType = EnumUnitType.None,
    Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G966_A_PTO.png")]
    [MacroParametersAttribute(
    KeyName = "B",
    ParameterName = "DraftPassHeight",
    Name = "ISOAnalyzerDraftPassHeightName",
    LineOrder = 2,
    ParameterType = typeof(double),
    IsOptional = false,
    Description = "ISOAnalyzerDraftPassHeightDescription",
    UnitType = EnumUnitType.Length,
    Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G966_B_PTO.png")]
    [MacroParametersAttribute(
    KeyName = "F",
    ParameterName = "DraftPassFeed",
    Name = "ISOAnalyzerDraftPassFeedName",
    LineOrder = 3,
    ParameterType = typeof(double),
    IsOptional = false,
    Description = "ISOAnalyzerDraftPassFeedDescription",
    UnitType = EnumUnitType.Feed,
    Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G966_F_PTO.png")]
    [MacroParametersAttribute(
    KeyName = "E",
    ParameterName = "SpecialOptionnalFeed",
    Name = "ISOAnalyzerSpecialOptionnalFeedName",
    LineOrder = 4,
    ParameterType = typeof(double),
    IsOptional = true,
    DefaultText = "G0",
    Description = "ISOAnalyzerSpecialOptionnalFeedDescription",
    UnitType = EnumUnitType.Feed,
    Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G966_E_PTO.png")]
    [MacroParametersAttribute(
    KeyName = "H",
    ParameterName = "WithFinishPass",
    Name = "ISOAnalyzerWithFinishPassName",
    LineOrder = 5,
    ParameterType = typeof(int),
    IsOptional = true,
    Description = "ISOAnalyzerWithFinishPassDescription",
    UnitType = EnumUnitType.None,
    Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G966_H_PTO.png")]
    [MacroParametersAttribute(
    KeyName = "I",
    ParameterName = "FinishPassHeightOnDiameter",
    Name = "ISOAnalyzerFinishPassHeightOnDiameterName",
    LineOrder = 6,
    ParameterType = typeof(double),
    IsOptional = false,
    Description = "ISOAnalyzerFinishPassHeightOnDiameterDescription",
    UnitType = EnumUnitType.Length,
    Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G966_I_PTO.png")]
    [MacroParametersAttribute(
    KeyName = "J",
    ParameterName = "FinishPassHeightOnFace",
    Name = "ISOAnalyzerFinishPassHeightOnFaceName",
    LineOrder = 7,
    ParameterType = typeof(double),
    IsOptional = false,
    Description = "ISOAnalyzerFinishPassHeightOnFaceDescription",
    UnitType = EnumUnitType.Length,
    Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G966_J_PTO.png")]
    [MacroParametersAttribute(
    KeyName = "K",
    ParameterName = "FinishPassFeed",
    Name = "ISOAnalyzerFinishPassFeedName",
    LineOrder = 8,
    ParameterType = typeof(double),
    IsOptional = false,
    DefaultText = "F",
    Description = "ISOAnalyzerFinishPassFeedDescription",
    UnitType = EnumUnitType.Feed,
    Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G966_K_PTO.png")]
    [MacroParametersAttribute(
    KeyName = "N",
    ParameterName = "CheapBreakerType",
    Name = "ISOAnalyzerCheapBreakerTypeName",
    LineOrder = 9,
    ParameterType = typeof(int),
    IsOptional = true,
    Description = "ISOAnalyzerCheapBreakerTypeDescription",
    UnitType = EnumUnitType.None,
    Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G966_N_PTO.png")]
    [MacroParametersAttribute(
    KeyName = "O",
    ParameterName = "ChipBreakIncrement",
    Name = "ISOAnalyzerChipBreakIncrementName",
    LineOrder = 10,
    ParameterType = typeof(double),
    IsOptional = false,
    DefaultText = "0",
    Description = "ISOAnalyzerChipBreakIncrementDescription",
    UnitType = EnumUnitType.Length,
    Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G966_O_PTO.png")]
    [MacroParametersAttribute(
    KeyName = "P",
    ParameterName = "ChipBreakDeadTime",
    Name = "ISOAnalyzerChipBreakDeadTimeName",
    LineOrder = 11,
    ParameterType = typeof(double),
    IsOptional = true,
    DefaultText = "0",
    Description = "ISOAnalyzerChipBreakDeadTimeDescription",
    UnitType = EnumUnitType.Time,
    Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G966_P_PTO.png")]
    [MacroParametersAttribute(
    KeyName = "Q",
    ParameterName = "ChipBreakRetract",
    Name = "ISOAnalyzerChipBreakRetractName",
    LineOrder = 12,
    ParameterType = typeof(double),
    IsOptional = true,
    DefaultText = "0",
    Description = "ISOAnalyzerChipBreakRetractDescription",
    UnitType = EnumUnitType.Length,
    Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G966_Q_PTO.png")]
    [MacroParametersAttribute(
    KeyName = "R",
    ParameterName = "Conicity",
    Name = "ISOAnalyzerConicityName",
    LineOrder = 13,
    ParameterType = typeof(double),
    IsOptional = true,
    DefaultText = "0",
    Description = "ISOAnalyzerConicityDescription",
    UnitType = EnumUnitType.Length,
    Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G966_R_PTO.png")]
    [MacroParametersAttribute(
    KeyName = "U",
    ParameterName = "RetractToolPositionX",
    Name = "ISOAnalyzerRetractToolPositionXName",
    LineOrder = 14,
    ParameterType = typeof(double),
    IsOptional = true,
    Description = "ISOAnalyzerRetractToolPositionXDescription",
    UnitType = EnumUnitType.Length,
    Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G966_U_PTO.png")]
    [MacroParametersAttribute(
    KeyName = "W",
    ParameterName = "RetractToolPositionZ",
    Name = "ISOAnalyzerRetractToolPositionZName",
    LineOrder = 15,
    ParameterType = typeof(double),
    IsOptional = true,
    Description = "ISOAnalyzerRetractToolPositionZDescription",
    UnitType = EnumUnitType.Length,
    Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G966_W_PTO.png")]
    [MacroParametersAttribute(
    KeyName = "X",
    ParameterName = "PointX",
    Name = "ISOAnalyzerPointXName",
    LineOrder = 16,
    ParameterType = typeof(double),
    IsOptional = false,
    Description = "ISOAnalyzerPointXDescription",
    UnitType = EnumUnitType.Length,
    Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G966_X_PTO.png")]
    [MacroParametersAttribute(
    KeyName = "Z",
    ParameterName = "PointZ",
    Name = "ISOAnalyzerPointZName",
    LineOrder = 17,
    ParameterType = typeof(double),
    IsOptional = false,
    Description = "ISOAnalyzerPointZDescription",
    UnitType = EnumUnitType.Length,
    Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G966_Z_PTO.png")]
    public partial class G966_PP_SeveralPassagesTurning : MacroFunctionBase
    {
        int turningType;                                                                                                // A : Turning type
        double draftPassHeight;                                                                                         // B : Draft pass height
        double draftPassFeed;                                                                                           // F : Draft pass feed
        int withFinishPass;                                                                                             // H : With finish pass
        double finishPassHeightOnDiameter;                                                                              // I : Finish pass height on diameter
        double finishPassHeightOnFace;                                                                                  // J : Finish pass height on face
        double finishPassFeed;                                                                                          // K : Finish pass feed
        double retractToolPositionX;                                                                                    // U : Retract tool position X
        double retractToolPositionZ;                                                                                    // W : Retract tool position Z
        int cheapBreakerType;                                                                                           // N : Cheap breaker type
        double chipBreakIncrement;                                                                                      // O : Chip break increment
        double chipBreakDeadTime;                                                                                       // P : Chip break dead time or chip break speed
        double chipBreakRetract;                                                                                        // Q : Chip break retract
        double pointX;                                                                                                  // X : Point X
        double pointZ;                                                                                                  // Z : Point Z
        double conicity;                                                                                                // R : Conicity
        // Axis positions captured once in ComputeGeometry before any move is written. Later moves
        // use them as return targets: the passes go back to startZ or startX after cutting.
        double startX;
        double startZ;
        // Each direction comes from one of two embedded values, chosen by whether the start
        // position is below the programmed point on that axis. It is multiplied into every signed
        // amount, so the same code works whether the tool approaches from either side.
        int directionX;
        int directionZ;
        // Read from embedded data and applied only to X-side quantities: the draft height in X,
        // the finish height on diameter, the conicity and the taper offsets. Z-side amounts use
        // the raw heights.
        int diameterFactor;
        double roughingLimitX;
        double roughingLimitZ;
        // Unrounded number of draft heights that fit between the start and the roughing limit. Its
        // fractional part sets both the first pass offset and whether one extra pass is added.
        double passCountRaw;
        double firstPassX;
        // Kept as a double and compared directly with int pass counters in the pocket loops, so
        // the loops rely on it holding a whole-number value.
        double passCount;
        double clearance;
        string axisNameX;
        string axisNameZ;
        double firstPassZ;
        double conicityOffset;
        // Set only in the else branch of ComputeGeometry. Together with taperStep,
        // finishTaperOffset and clearanceTaperOffset, it is read only by the transverse pass
        // methods.
        double taperAngle;
        double taperStep;
        double finishTaperOffset;
        double clearanceTaperOffset;
        // Initialised at construction from embedded data, before FillParametersG966 passes it by
        // reference for parameter E. The pass methods compare it with embedded values to decide
        // whether a feed is written at all.
        double specialOptionnalFeed = EmbeddedDataReader.GetDouble(143812);                                             // E : Speed from retract to begining

        /// <summary>Constructeur par défaut de la classe G966_PP_SeveralPassagesTurning</summary>
        public G966_PP_SeveralPassagesTurning() : base()
        {
        }

        #region IInterpretableFunction members ================================================================
        /// <summary>Création d'une nouvelle instance de la fonction</summary>
        /// <param name="_FunctionCodeElement">Elément du code parsé correspondant à la fonction</param>
        /// <returns>Interface IInterpretableFunction sur une nouvelle instance de la fonction</returns>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            // A fresh instance for each parsed occurrence, so the per-cycle fields such as startX
            // and passCount never carry over from another G966 block.
            G966_PP_SeveralPassagesTurning function = new G966_PP_SeveralPassagesTurning();
            WarehouseBins.Initialize(function, _FunctionCodeElement);
            return function;
        }

        /// <summary>Interprétation des paramètres de la fonction</summary>
        protected override void InterpreteFunction()
        {
            // Runs before any parameter is read.
            TokenHolder50.Run(this);

            // Parameter reading must come first. It also fills axisNameX and axisNameZ, which
            // ComputeGeometry and every later position read need.
            FillParametersG966();
            // Geometry must be computed before any move. The start moves and the pass loops read
            // firstPassX or firstPassZ, passCount and the offsets set here.
            ComputeGeometry();
            // turningType is compared with a value from embedded data. A match takes the path
            // whose cuts end at roughingLimitZ; any other value takes the transverse path.
            if (turningType == EmbeddedDataReader.GetInt(142964))
            {
                // Positions X for the first pass before the loop starts cutting.
                MoveToLongitudinalStart();

                TurningLongitudinalPocket();
                // The finish pass runs only when H matches an embedded value. Otherwise the last
                // roughing pass retracts the tool itself.
                if (withFinishPass == EmbeddedDataReader.GetInt(142968))
                {
                    TurningWithFinishPass();
                }
            }
            else
            {
                // Positions Z for the first pass before the transverse loop.
                MoveToTransverseStart();

                TurningTransversePocket();
                // The transverse finish pass is chosen the same way, by H against an embedded
                // value.
                if (withFinishPass == EmbeddedDataReader.GetInt(142972))
                {
                    TurningToPointWithFinishPass();
                }
            }

            // Runs after every move of the chosen path has been written.
            FunctionEndHook.Run(this);
        }
        #endregion =============================================================================================

        // Reads each parameter by its key text from StringResources. ParameterReader.Apply fills
        // the int fields and InstanceHolder1198.Invoke fills the double fields, each with embedded
        // flags and bounds. Two blocks are conditional: I, J and K are read only for a finish
        // pass, and O, P and Q only when N is present and nonzero. When a conditional block is
        // skipped, its fields keep their current values, which are 0 on an instance from
        // CreateInstance.
        void FillParametersG966()
        {
            // A : Turning type
            ParameterReader.Apply(this, ref turningType, StringResources.GetMessage(4852),
                EmbeddedDataReader.GetInt(142976) != 0, EmbeddedDataReader.GetInt(142980) != 0,
                EmbeddedDataReader.GetInt(142984), EmbeddedDataReader.GetInt(142988), EmbeddedDataReader.GetInt(142992));

            // B : draftPassHeight
            InstanceHolder1198.Invoke(this, ref draftPassHeight, StringResources.GetMessage(4855),
                EmbeddedDataReader.GetInt(142996) != 0, EmbeddedDataReader.GetInt(143000) != 0,
                EmbeddedDataReader.GetInt(143012) != 0, EmbeddedDataReader.GetInt(143016) != 0,
                null, EmbeddedDataReader.GetDouble(143004), EmbeddedDataReader.GetDouble(143020));

            // E : specialOptionnalFeed
            InstanceHolder1198.Invoke(this, ref specialOptionnalFeed, StringResources.GetMessage(9089),
                EmbeddedDataReader.GetInt(143028) != 0, EmbeddedDataReader.GetInt(143032) != 0,
                EmbeddedDataReader.GetInt(143040) != 0, EmbeddedDataReader.GetInt(143044) != 0,
                EmbeddedDataReader.GetInt(143036), EmbeddedDataReader.GetDouble(143048), EmbeddedDataReader.GetDouble(143056));

            // F : draftPassFeed
            InstanceHolder1198.Invoke(this, ref draftPassFeed, StringResources.GetMessage(8338),
                EmbeddedDataReader.GetInt(143064) != 0, EmbeddedDataReader.GetInt(143068) != 0,
                EmbeddedDataReader.GetInt(143080) != 0, EmbeddedDataReader.GetInt(143084) != 0,
                null, EmbeddedDataReader.GetDouble(143072), EmbeddedDataReader.GetDouble(143088));

            // H : With finish pass
            ParameterReader.Apply(this, ref withFinishPass, StringResources.GetMessage(9074),
                EmbeddedDataReader.GetInt(143096) != 0, EmbeddedDataReader.GetInt(143100) != 0,
                EmbeddedDataReader.GetDouble(143104), EmbeddedDataReader.GetDouble(143112), EmbeddedDataReader.GetInt(143120));

            // N : cheapBreakerType
            ParameterReader.Apply(this, ref cheapBreakerType, StringResources.GetMessage(9092),
                EmbeddedDataReader.GetInt(143124) != 0, EmbeddedDataReader.GetInt(143128) != 0,
                EmbeddedDataReader.GetDouble(143132), EmbeddedDataReader.GetDouble(143140), EmbeddedDataReader.GetInt(143148));

            // R : Conicity
            InstanceHolder1198.Invoke(this, ref conicity, StringResources.GetMessage(9101),
                EmbeddedDataReader.GetInt(143152) != 0, EmbeddedDataReader.GetInt(143156) != 0,
                EmbeddedDataReader.GetInt(143176) != 0, EmbeddedDataReader.GetInt(143180) != 0,
                EmbeddedDataReader.GetDouble(143160), EmbeddedDataReader.GetDouble(143168), EmbeddedDataReader.GetDouble(143184));

            // I, J and K are read only when H matches this embedded value. F has already been read
            // above, so draftPassFeed can be passed as the argument for K.
            if (withFinishPass == EmbeddedDataReader.GetInt(143192))
            {
                // I : finishPassHeightOnDiameter
                InstanceHolder1198.Invoke(this, ref finishPassHeightOnDiameter, StringResources.GetMessage(9077),
                    EmbeddedDataReader.GetInt(143196) != 0, EmbeddedDataReader.GetInt(143200) != 0,
                    EmbeddedDataReader.GetInt(143212) != 0, EmbeddedDataReader.GetInt(143216) != 0,
                    null, EmbeddedDataReader.GetDouble(143204), EmbeddedDataReader.GetDouble(143220));

                // J : finishPassHeightOnFace
                InstanceHolder1198.Invoke(this, ref finishPassHeightOnFace, StringResources.GetMessage(9080),
                    EmbeddedDataReader.GetInt(143228) != 0, EmbeddedDataReader.GetInt(143232) != 0,
                    EmbeddedDataReader.GetInt(143244) != 0, EmbeddedDataReader.GetInt(143248) != 0,
                    null, EmbeddedDataReader.GetDouble(143236), EmbeddedDataReader.GetDouble(143252));

                // K : finishPassFeed
                InstanceHolder1198.Invoke(this, ref finishPassFeed, StringResources.GetMessage(9083),
                    EmbeddedDataReader.GetInt(143260) != 0, EmbeddedDataReader.GetInt(143264) != 0,
                    EmbeddedDataReader.GetInt(143276) != 0, EmbeddedDataReader.GetInt(143280) != 0,
                    draftPassFeed, EmbeddedDataReader.GetDouble(143268), EmbeddedDataReader.GetDouble(143284));
            }

            // Chip-break settings are read only when the N parameter is present in the block and
            // cheapBreakerType is nonzero. Otherwise O, P and Q stay unread and the pass methods
            // use the plain-feed branches.
            if (SelfInstanceHolder093.IsParameterPresent(this, StringResources.GetMessage(9092)) && cheapBreakerType != 0)
            {
                // O : Chip break increment
                InstanceHolder1198.Invoke(this, ref chipBreakIncrement, StringResources.GetMessage(9095),
                    EmbeddedDataReader.GetInt(143292) != 0, EmbeddedDataReader.GetInt(143296) != 0,
                    EmbeddedDataReader.GetInt(143308) != 0, EmbeddedDataReader.GetInt(143312) != 0,
                    null, EmbeddedDataReader.GetDouble(143300), EmbeddedDataReader.GetDouble(143316));

                // P : Chip break dead time or chip break speed
                InstanceHolder1198.Invoke(this, ref chipBreakDeadTime, StringResources.GetMessage(9614),
                    EmbeddedDataReader.GetInt(143324) != 0, EmbeddedDataReader.GetInt(143328) != 0,
                    EmbeddedDataReader.GetInt(143348) != 0, EmbeddedDataReader.GetInt(143352) != 0,
                    EmbeddedDataReader.GetDouble(143332), EmbeddedDataReader.GetDouble(143340), EmbeddedDataReader.GetDouble(143356));

                // Q : Chip break retract
                InstanceHolder1198.Invoke(this, ref chipBreakRetract, StringResources.GetMessage(9098),
                    EmbeddedDataReader.GetInt(143364) != 0, EmbeddedDataReader.GetInt(143368) != 0,
                    EmbeddedDataReader.GetInt(143388) != 0, EmbeddedDataReader.GetInt(143392) != 0,
                    EmbeddedDataReader.GetDouble(143372), EmbeddedDataReader.GetDouble(143380), EmbeddedDataReader.GetDouble(143396));
            }

            // U : Retract tool position X
            axisNameX = SingletonHolder093.ResolveAxisName(this, StringResources.GetMessage(2879), TokenHolder92.GetAxisIndex(this));
            // The axis name is resolved first, because the current X position, read through that
            // name, is passed as an argument to the U read. The same axisNameX is reused later by
            // every X position read.
            InstanceHolder1198.Invoke(this, ref retractToolPositionX, StringResources.GetMessage(8329),
                EmbeddedDataReader.GetInt(143404) != 0, EmbeddedDataReader.GetInt(143408) != 0,
                EmbeddedDataReader.GetInt(143412) != 0, EmbeddedDataReader.GetInt(143416) != 0,
                ToolHolder.ReadAxisPosition(this, InstanceHolder0574.FindAxisRegister(this, axisNameX)),
                EmbeddedDataReader.GetDouble(143420), EmbeddedDataReader.GetDouble(143428));

            // W : Retract tool position Z
            axisNameZ = SingletonHolder093.ResolveAxisName(this, StringResources.GetMessage(3165), TokenHolder92.GetAxisIndex(this));
            // Same pattern as U. axisNameZ is stored here for ComputeGeometry and the pass
            // methods.
            InstanceHolder1198.Invoke(this, ref retractToolPositionZ, StringResources.GetMessage(8335),
                EmbeddedDataReader.GetInt(143436) != 0, EmbeddedDataReader.GetInt(143440) != 0,
                EmbeddedDataReader.GetInt(143444) != 0, EmbeddedDataReader.GetInt(143448) != 0,
                ToolHolder.ReadAxisPosition(this, InstanceHolder0574.FindAxisRegister(this, axisNameZ)),
                EmbeddedDataReader.GetDouble(143452), EmbeddedDataReader.GetDouble(143460));

            // X : Point X
            InstanceHolder1198.Invoke(this, ref pointX, StringResources.GetMessage(2879),
                EmbeddedDataReader.GetInt(143468) != 0, EmbeddedDataReader.GetInt(143472) != 0,
                EmbeddedDataReader.GetInt(143476) != 0, EmbeddedDataReader.GetInt(143480) != 0,
                null, EmbeddedDataReader.GetDouble(143484), EmbeddedDataReader.GetDouble(143492));

            // Z : Point Z
            InstanceHolder1198.Invoke(this, ref pointZ, StringResources.GetMessage(3165),
                EmbeddedDataReader.GetInt(143500) != 0, EmbeddedDataReader.GetInt(143504) != 0,
                EmbeddedDataReader.GetInt(143508) != 0, EmbeddedDataReader.GetInt(143512) != 0,
                null, EmbeddedDataReader.GetDouble(143516), EmbeddedDataReader.GetDouble(143524));
        }

        // Turns the parameters and the current tool position into the derived fields. Directions
        // and roughing limits are common to both paths. The first branch counts passes along X and
        // sets firstPassX. The else branch counts passes along Z, sets firstPassZ and works out
        // the taper offsets. passCount is then rounded from passCountRaw.
        void ComputeGeometry()
        {
            // Read after FillParametersG966, because the axis register lookup needs axisNameX and
            // axisNameZ from there.
            startX = ToolHolder.ReadAxisPosition(this, InstanceHolder0574.FindAxisRegister(this, axisNameX));
            startZ = ToolHolder.ReadAxisPosition(this, InstanceHolder0574.FindAxisRegister(this, axisNameZ));

            // When start equals the point, the else value is used.
            if (startX < pointX)
            {
                directionX = EmbeddedDataReader.GetInt(143532);
            }
            else
            {
                directionX = EmbeddedDataReader.GetInt(143536);
            }

            if (startZ < pointZ)
            {
                directionZ = EmbeddedDataReader.GetInt(143540);
            }
            else
            {
                directionZ = EmbeddedDataReader.GetInt(143544);
            }

            diameterFactor = EmbeddedDataReader.GetInt(143548);
            clearance = EmbeddedDataReader.GetDouble(143552);
            roughingLimitX = pointX + finishPassHeightOnDiameter * diameterFactor * directionX;
            roughingLimitZ = pointZ + finishPassHeightOnFace * directionZ;
            conicityOffset = conicity * diameterFactor;

            // Compared with its own embedded value, separately from the test in
            // InterpreteFunction.
            if (turningType == EmbeddedDataReader.GetInt(143560))
            {
                // The conicity offset is added to the X distance, so a tapered profile changes the
                // number of passes.
                double length = PenRack.Abs(startX - roughingLimitX + conicityOffset);
                // Example: if length is 7 and draftPassHeight × diameterFactor is 2, passCountRaw
                // is 3.5, with fractional part 0.5. A zero draft height gives infinity or NaN
                // here, because the division is on doubles.
                passCountRaw = length / (draftPassHeight * diameterFactor);
                // Starts from startX and moves by an embedded constant minus the fractional part,
                // in draft heights. With 3.5 passes, the multiplier is that constant minus 0.5.
                // The leftover fraction is therefore absorbed at the first pass, so the remaining
                // passes are full height.
                firstPassX = startX + (EmbeddedDataReader.GetDouble(143564) - (passCountRaw - FloorCalculator.Floor(passCountRaw))) * (draftPassHeight * diameterFactor);
            }
            else
            {
                double length = PenRack.Abs(startZ - roughingLimitZ);
                // Same counting along Z without diameterFactor. For example, a length of 10 with a
                // height of 4 gives 2.5.
                passCountRaw = length / draftPassHeight;
                firstPassZ = startZ + (EmbeddedDataReader.GetDouble(143572) - (passCountRaw - FloorCalculator.Floor(passCountRaw))) * draftPassHeight;
                // The ratio of |conicity| to the Z distance still to cover gives the taper angle
                // through ToDegrees and AdjustRadius. If the current Z equals pointZ, the divisor
                // is 0 and the double division yields infinity, or NaN when conicity is also 0.
                taperAngle = SelfHolder0522.AdjustRadius(this, SingletonHolder121.ToDegrees(PenRack.Abs(conicity)
                    / PenRack.Abs(ToolHolder.ReadAxisPosition(this, InstanceHolder0574.FindAxisRegister(this, axisNameZ)) - pointZ)));
                // The same factor is derived from taperAngle three times and scaled by three
                // distances. The distances are the draft height for taperStep, the draft height
                // plus clearance for the return, and the finish height on face for the finishing
                // return, each times diameterFactor.
                taperStep = PenRack.Abs(InstanceHolder0603.Invert(InstanceHolder1213.ConvertToUnit(this, taperAngle))) * draftPassHeight * diameterFactor;
                clearanceTaperOffset = PenRack.Abs(InstanceHolder0603.Invert(InstanceHolder1213.ConvertToUnit(this, taperAngle))) * (draftPassHeight + clearance) * diameterFactor;
                finishTaperOffset = PenRack.Abs(InstanceHolder0603.Invert(InstanceHolder1213.ConvertToUnit(this, taperAngle))) * finishPassHeightOnFace * diameterFactor;
            }

            // Example: with passCountRaw 3.5, the fractional part 0.5 is tested against an
            // embedded threshold. If it is above, passCount becomes 3 plus an embedded increment;
            // otherwise passCount is 3.
            if (passCountRaw - FloorCalculator.Floor(passCountRaw) > EmbeddedDataReader.GetDouble(143580))
            {
                passCount = FloorCalculator.Floor(passCountRaw) + EmbeddedDataReader.GetDouble(143588);
                return;
            }
            passCount = FloorCalculator.Floor(passCountRaw);
        }

        // Uses firstPassX from ComputeGeometry times directionX as the only argument. The other
        // slots are null.
        void MoveToLongitudinalStart()
        {
            InstanceHolder466.Write(this,
                firstPassX * directionX, null, null, null, null, null, null, null, null, null, null,
                null, null, null);
        }

        #region Passes d'ébauche
        // The first pass runs before the loop, and the loop then handles the rest until pass
        // reaches passCount. The counter's start value and its increments come from embedded data.
        // lastPass is assigned only when pass plus an embedded offset equals passCount, and
        // nothing resets it. It is what lets LongitudinalPass end the cycle on the final pass when
        // there is no finish pass.
        void TurningLongitudinalPocket()
        {
            int pass = EmbeddedDataReader.GetInt(143596);
            bool lastPass = EmbeddedDataReader.GetInt(143600) != 0;
            // Covers the case where passCount allows only one pass, so the very first pass can
            // already be the last.
            if (pass + EmbeddedDataReader.GetInt(143604) == passCount)
            {
                lastPass = EmbeddedDataReader.GetInt(143608) != 0;
            }
            LongitudinalPass(lastPass);
            pass += EmbeddedDataReader.GetInt(143612);

            // The loop condition compares an int with the double passCount.
            for (; pass < passCount; pass += EmbeddedDataReader.GetInt(143632))
            {
                if (pass + EmbeddedDataReader.GetInt(143616) == passCount)
                {
                    lastPass = EmbeddedDataReader.GetInt(143620) != 0;
                }

                // When E equals this embedded value, the variant without a feed argument is used.
                // Otherwise specialOptionnalFeed is passed as the feed. The same choice appears at
                // each approach move in this class.
                if (specialOptionnalFeed == EmbeddedDataReader.GetDouble(143624))
                {
                    // In these writes, the first and third slots carry X and Z positions. The
                    // seventh slot carries amounts built from draftPassHeight, clearance or
                    // conicityOffset rather than positions. One extra draft height is added before
                    // each later pass.
                    InstanceHolder466.Write(this,
                        null, null, null, null, null, null, -draftPassHeight * diameterFactor * directionX, null, null, null, null,
                        null, null, null);
                }
                else
                {
                    SingletonHolder0444.Write(this,
                        null, null, null, null, null, null, -draftPassHeight * diameterFactor * directionX, null, null, null, null, specialOptionnalFeed,
                        null, null, null);
                }
                LongitudinalPass(lastPass);
            }
        }

        // One roughing pass: the draft-height amount, a cut to roughingLimitZ, then either the end
        // of the cycle or a return sequence. In the non-final path, the seventh-slot amounts in
        // this method sum to zero: −h, then +(h + clearance), then −clearance, with
        // +conicityOffset and −conicityOffset cancelling. Only the loop's extra −h therefore
        // separates consecutive passes.
        void LongitudinalPass(bool lastPass)
        {
            if (specialOptionnalFeed == EmbeddedDataReader.GetDouble(143636))
            {
                InstanceHolder466.Write(this,
                    null, null, null, null, null, null, -draftPassHeight * diameterFactor * directionX, null, null, null, null,
                    null, null, null);
            }
            else
            {
                SingletonHolder0444.Write(this,
                    null, null, null, null, null, null, -draftPassHeight * diameterFactor * directionX, null, null, null, null, specialOptionnalFeed,
                    null, null, null);
            }

            // The chip-breaking cut starts from the X and Z positions read now, after the approach
            // write. It ends at roughingLimitZ, with X shifted by the conicity offset. Without
            // chip breaking, a single write at draftPassFeed does the same cut.
            if (cheapBreakerType != 0)
            {
                SingletonHolder0172.WriteChipBreaking(this, draftPassFeed, chipBreakIncrement, chipBreakDeadTime, chipBreakRetract,
                    ToolHolder.ReadAxisPosition(this, InstanceHolder0574.FindAxisRegister(this, axisNameX)),
                    ToolHolder.ReadAxisPosition(this, InstanceHolder0574.FindAxisRegister(this, axisNameX)) + conicityOffset * directionX,
                    ToolHolder.ReadAxisPosition(this, InstanceHolder0574.FindAxisRegister(this, axisNameZ)),
                    roughingLimitZ, EmbeddedDataReader.GetDouble(143644));
            }
            else
            {
                SingletonHolder0444.Write(this,
                    null, null, roughingLimitZ, null, null, null, conicityOffset * directionX, null, null, null, null, draftPassFeed,
                    null, null, null);
            }

            // On the final pass with H equal to 0, the tool goes to startX at draft feed and
            // retracts. The return sequence below is skipped.
            if (lastPass && withFinishPass == 0)
            {
                SingletonHolder0444.Write(this,
                    startX, null, null, null, null, null, null, null, null, null, null, draftPassFeed,
                    null, null, null);
                RetractTool();
                return;
            }

            // Moves out by draft height plus clearance at draft feed, so the way back to startZ
            // stays clear of the cut surface.
            SingletonHolder0444.Write(this,
                null, null, null, null, null, null, (draftPassHeight + clearance) * diameterFactor * directionX, null, null, null, null, draftPassFeed,
                null, null, null);
            // Returns to startZ and removes the conicity amount added during the cut. The X
            // reference is then restored for the next pass.
            InstanceHolder466.Write(this,
                null, null, startZ, null, null, null, -conicityOffset * directionX, null, null, null, null,
                null, null, null);

            // The final clearance step back toward the cut depth uses the same E-based choice of
            // write variant.
            if (specialOptionnalFeed == EmbeddedDataReader.GetDouble(143652))
            {
                InstanceHolder466.Write(this,
                    null, null, null, null, null, null, -clearance * diameterFactor * directionX, null, null, null, null,
                    null, null, null);
                return;
            }

            SingletonHolder0444.Write(this,
                null, null, null, null, null, null, -clearance * diameterFactor * directionX, null, null, null, null, specialOptionnalFeed,
                null, null, null);
        }
        #endregion

        #region Passes de finition
        // Goes to pointX, corrected for conicity, using the E-based variant. It then cuts along Z
        // to pointZ and back out in X to startX at finishPassFeed, and finally moves to the
        // retract position. Chip breaking applies to both cuts only when cheapBreakerType matches
        // an embedded value.
        void TurningWithFinishPass()
        {
            if (specialOptionnalFeed == EmbeddedDataReader.GetDouble(143660))
            {
                InstanceHolder466.Write(this,
                    pointX - conicityOffset * directionX, null, null, null, null, null, null, null, null, null, null,
                    null, null, null);
            }
            else
            {
                SingletonHolder0444.Write(this,
                    pointX - conicityOffset * directionX, null, null, null, null, null, null, null, null, null, null, specialOptionnalFeed,
                    null, null, null);
            }

            if (cheapBreakerType == EmbeddedDataReader.GetInt(143668))
            {
                // The Z cut is given the current X position twice, once as read and once plus the
                // conicity offset. The end point is pointZ.
                SingletonHolder0172.WriteChipBreaking(this, finishPassFeed, chipBreakIncrement, chipBreakDeadTime, chipBreakRetract,
                    ToolHolder.ReadAxisPosition(this, InstanceHolder0574.FindAxisRegister(this, axisNameX)),
                    ToolHolder.ReadAxisPosition(this, InstanceHolder0574.FindAxisRegister(this, axisNameX)) + conicityOffset * directionX,
                    ToolHolder.ReadAxisPosition(this, InstanceHolder0574.FindAxisRegister(this, axisNameZ)),
                    pointZ, EmbeddedDataReader.GetDouble(143672));
                // Called after the Z cut, so the X position it reads is the one left by that cut.
                // It takes the tool out to startX.
                InstanceHolder0610.WriteChipBreaking(this, finishPassFeed, chipBreakIncrement, chipBreakDeadTime, chipBreakRetract,
                    ToolHolder.ReadAxisPosition(this, InstanceHolder0574.FindAxisRegister(this, axisNameX)),
                    startX, EmbeddedDataReader.GetDouble(143680));
            }
            else
            {
                // The plain version uses two finish-feed writes: Z to pointZ with the conicity
                // amount, then X to startX.
                SingletonHolder0444.Write(this,
                    null, null, pointZ, null, null, null, conicityOffset * directionX, null, null, null, null, finishPassFeed,
                    null, null, null);
                SingletonHolder0444.Write(this,
                    startX, null, null, null, null, null, null, null, null, null, null, finishPassFeed,
                    null, null, null);
            }

            RetractTool();
        }
        #endregion

        // Moves to U and W using the variant without a feed. If U and W are absent, their values
        // come from whatever the reads at parameter time produced, with the axis positions at that
        // moment passed in.
        void RetractTool()
        {
            InstanceHolder466.Write(this,
                retractToolPositionX, null, retractToolPositionZ, null, null, null, null, null, null, null, null,
                null, null, null);
        }

        // Uses firstPassZ from ComputeGeometry times directionZ as the only argument.
        void MoveToTransverseStart()
        {
            InstanceHolder466.Write(this,
                null, null, firstPassZ * directionZ, null, null, null, null, null, null, null, null,
                null, null, null);
        }

        #region Passes d'ébauche
        // Mirrors the longitudinal loop along Z, with steps in the ninth slot. It also passes the
        // pass counter to TransversePass, so each cut's X target can shift by one taperStep per
        // pass. The last-pass detection works the same way, with its own embedded values.
        void TurningTransversePocket()
        {
            int pass = EmbeddedDataReader.GetInt(143688);
            bool lastPass = EmbeddedDataReader.GetInt(143692) != 0;
            if (pass + EmbeddedDataReader.GetInt(143696) == passCount)
            {
                lastPass = EmbeddedDataReader.GetInt(143700) != 0;
            }
            TransversePass(lastPass, pass);
            pass += EmbeddedDataReader.GetInt(143704);

            for (; pass < passCount; pass += EmbeddedDataReader.GetInt(143716))
            {
                if (pass + EmbeddedDataReader.GetInt(143708) == passCount)
                {
                    lastPass = EmbeddedDataReader.GetInt(143712) != 0;
                }

                // One extra Z draft height before each later pass. Unlike the longitudinal loop,
                // this write always uses the variant without a feed.
                InstanceHolder466.Write(this,
                    null, null, null, null, null, null, null, null, -draftPassHeight * directionZ, null, null,
                    null, null, null);
                TransversePass(lastPass, pass);
            }
        }

        // One transverse roughing pass. It steps by the Z draft height, cuts in X to a target that
        // moves with passIndex, then either ends the cycle or returns to startX. In the non-final
        // path, the Z amounts sum to zero: −h, +(h + clearance), −clearance.
        void TransversePass(bool lastPass, int passIndex)
        {
            InstanceHolder466.Write(this,
                null, null, null, null, null, null, null, null, -draftPassHeight * directionZ, null, null,
                null, null, null);

            if (cheapBreakerType != 0)
            {
                // Example target: roughingLimitX − conicityOffset × directionX + taperStep ×
                // directionX × passIndex. For passIndex 2, the target lies 2 × taperStep ×
                // directionX beyond the pass-0 target.
                InstanceHolder0610.WriteChipBreaking(this, draftPassFeed, chipBreakIncrement, chipBreakDeadTime, chipBreakRetract,
                    ToolHolder.ReadAxisPosition(this, InstanceHolder0574.FindAxisRegister(this, axisNameX)),
                    roughingLimitX - conicityOffset * directionX + taperStep * directionX * passIndex,
                    EmbeddedDataReader.GetDouble(143720));
            }
            else
            {
                SingletonHolder0444.Write(this,
                    roughingLimitX - conicityOffset * directionX + taperStep * directionX * passIndex, null, null, null, null, null, null, null, null, null, null, draftPassFeed,
                    null, null, null);
            }

            // On the final pass without a finish pass, the tool goes back to startZ, with an X
            // amount of taperStep scaled by an embedded multiplier, and then retracts.
            if (lastPass && withFinishPass == 0)
            {
                if (cheapBreakerType != 0)
                {
                    SingletonHolder0172.WriteChipBreaking(this, draftPassFeed, chipBreakIncrement, chipBreakDeadTime, chipBreakRetract,
                        ToolHolder.ReadAxisPosition(this, InstanceHolder0574.FindAxisRegister(this, axisNameX)),
                        ToolHolder.ReadAxisPosition(this, InstanceHolder0574.FindAxisRegister(this, axisNameX)) + taperStep * directionX * EmbeddedDataReader.GetDouble(143728),
                        ToolHolder.ReadAxisPosition(this, InstanceHolder0574.FindAxisRegister(this, axisNameZ)),
                        startZ, EmbeddedDataReader.GetDouble(143736));
                }
                else
                {
                    SingletonHolder0444.Write(this,
                        null, null, startZ, null, null, null, taperStep * directionX * EmbeddedDataReader.GetDouble(143744), null, null, null, null, draftPassFeed,
                        null, null, null);
                }
                RetractTool();
                return;
            }

            // Backs off by draft height plus clearance in Z, together with an X amount from
            // clearanceTaperOffset scaled by an embedded multiplier. The chip-breaking version
            // computes the Z end from the position read now.
            if (cheapBreakerType != 0)
            {
                SingletonHolder0172.WriteChipBreaking(this, draftPassFeed, chipBreakIncrement, chipBreakDeadTime, chipBreakRetract,
                    ToolHolder.ReadAxisPosition(this, InstanceHolder0574.FindAxisRegister(this, axisNameX)),
                    ToolHolder.ReadAxisPosition(this, InstanceHolder0574.FindAxisRegister(this, axisNameX)) + clearanceTaperOffset * directionX * EmbeddedDataReader.GetDouble(143752),
                    ToolHolder.ReadAxisPosition(this, InstanceHolder0574.FindAxisRegister(this, axisNameZ)),
                    ToolHolder.ReadAxisPosition(this, InstanceHolder0574.FindAxisRegister(this, axisNameZ)) + (draftPassHeight + clearance) * directionZ,
                    EmbeddedDataReader.GetDouble(143760));
            }
            else
            {
                SingletonHolder0444.Write(this,
                    null, null, null, null, null, null, clearanceTaperOffset * directionX * EmbeddedDataReader.GetDouble(143768), null, (draftPassHeight + clearance) * directionZ, null, null, draftPassFeed,
                    null, null, null);
            }

            // Returns to startX with the E-based choice of variant, clear of the face just cut.
            if (specialOptionnalFeed == EmbeddedDataReader.GetDouble(143776))
            {
                InstanceHolder466.Write(this,
                    startX, null, null, null, null, null, null, null, null, null, null,
                    null, null, null);
            }
            else
            {
                SingletonHolder0444.Write(this,
                    startX, null, null, null, null, null, null, null, null, null, null, specialOptionnalFeed,
                    null, null, null);
            }

            // Steps back by the clearance in Z. The next loop step then adds the next draft
            // height.
            InstanceHolder466.Write(this,
                null, null, null, null, null, null, null, null, -clearance * directionZ, null, null,
                null, null, null);
        }
        #endregion

        #region Passes de finition
        // Goes to pointZ, then cuts in X to the finished diameter and back along Z to startZ at
        // finishPassFeed, then retracts. The chip-breaking branch targets pointX plus the conicity
        // offset and uses finishTaperOffset on the return. The plain branch targets pointX and
        // writes −conicityOffset on the return.
        void TurningToPointWithFinishPass()
        {
            InstanceHolder466.Write(this,
                null, null, pointZ, null, null, null, null, null, null, null, null,
                null, null, null);

            if (cheapBreakerType == EmbeddedDataReader.GetInt(143784))
            {
                InstanceHolder0610.WriteChipBreaking(this, finishPassFeed, chipBreakIncrement, chipBreakDeadTime, chipBreakRetract,
                    ToolHolder.ReadAxisPosition(this, InstanceHolder0574.FindAxisRegister(this, axisNameX)),
                    pointX + conicityOffset * directionX, EmbeddedDataReader.GetDouble(143788));
                // Called after the X cut, so its start position is the one left by that cut. It
                // returns to startZ.
                SingletonHolder0172.WriteChipBreaking(this, finishPassFeed, chipBreakIncrement, chipBreakDeadTime, chipBreakRetract,
                    ToolHolder.ReadAxisPosition(this, InstanceHolder0574.FindAxisRegister(this, axisNameX)),
                    ToolHolder.ReadAxisPosition(this, InstanceHolder0574.FindAxisRegister(this, axisNameX)) + finishTaperOffset * directionX * EmbeddedDataReader.GetDouble(143796),
                    ToolHolder.ReadAxisPosition(this, InstanceHolder0574.FindAxisRegister(this, axisNameZ)),
                    startZ, EmbeddedDataReader.GetDouble(143804));
            }
            else
            {
                SingletonHolder0444.Write(this,
                    pointX, null, null, null, null, null, null, null, null, null, null, finishPassFeed,
                    null, null, null);
                SingletonHolder0444.Write(this,
                    null, null, startZ, null, null, null, -conicityOffset * directionX, null, null, null, null, finishPassFeed,
                    null, null, null);
            }

            // Both branches end at the U/W retract position.
            RetractTool();
        }
        #endregion
    }
}
