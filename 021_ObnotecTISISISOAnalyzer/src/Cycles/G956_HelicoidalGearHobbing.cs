/*
 * Interprets a G956 gear-hobbing cycle call. It reads the current axis positions and the call's
 * parameters into private fields, derives a spindle synchronization fraction, a feed and per-axis
 * displacements, and then writes the linear moves that cut the part. InterpreteFunction fixes the
 * order of work: start the function, gather and check the data, end the pending motion, run one of
 * three cutting paths, return to the starting X or Y, release synchronization and finish. The
 * helpers share state only through the fields, so F_TraitementDonneesIni must run before any of
 * them.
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
    [Function(Name = "ISOAnalyzerHelicoidalGearHobbingFunctionName", HelpIdent = "G956")]
    [MacroParameters(LineOrder = 1, KeyName = "A", ParameterName = "WorkSidePosition", Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G956_A_PTO.png", Description = "ISOAnalyzerWorkSidePositionName", IsOptional = true, ParameterType = typeof(int), Name = "ISOAnalyzerWorkSidePositionName", UnitType = EnumUnitType.None)]
    [MacroParameters(LineOrder = 2, KeyName = "B", ParameterName = "NumberOfTeethOnPart", Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G956_B_PTO.png", Description = "ISOAnalyzerHobbingModePartTeethNumberDescription", IsOptional = false, ParameterType = typeof(int), Name = "ISOAnalyzerHobbingModePartTeethNumberName", UnitType = EnumUnitType.None)]
    [MacroParameters(LineOrder = 3, KeyName = "J", ParameterName = "Angle", Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G956_J_PTO.png", Description = "ISOAnalyzerTendrilPolygoningAndGearHobbingAngleDescription", IsOptional = false, ParameterType = typeof(double), Name = "ISOAnalyzerTendrilPolygoningAndGearHobbingAngleName", UnitType = EnumUnitType.Angle)]
    [MacroParameters(LineOrder = 4, KeyName = "Z", ParameterName = "FinalPositionZ", Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G956_Z_PTO.png", Description = "ISOAnalyzerTendrilPolygoningAndGearHobbingEndPositionZDescription", IsOptional = false, ParameterType = typeof(double), Name = "ISOAnalyzerTendrilPolygoningAndGearHobbingEndPositionZName", UnitType = EnumUnitType.Length)]
    [MacroParameters(LineOrder = 5, KeyName = "H", ParameterName = "ToothBaseDiameter", Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G956_H_PTO.png", Description = "ISOAnalyzerToothBaseDiameterAtStartPointDescription", IsOptional = true, ParameterType = typeof(double), Name = "ISOAnalyzerToothBaseDiameterAtStartPointName", UnitType = EnumUnitType.Length)]
    [MacroParameters(LineOrder = 6, KeyName = "X", ParameterName = "FinalToothBaseDiameter", Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G956_X_PTO.png", Description = "ISOAnalyzerFinalToothBaseDiameterName", IsOptional = true, ParameterType = typeof(double), Name = "ISOAnalyzerFinalToothBaseDiameterName", UnitType = EnumUnitType.Length)]
    [MacroParameters(LineOrder = 7, KeyName = "F", ParameterName = "TurningFeed", Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G956_F_PTO.png", Description = "ISOAnalyzerMoveFunctionFeedDescription", IsOptional = false, ParameterType = typeof(double), Name = "ISOAnalyzerMoveFunctionFeedName", UnitType = EnumUnitType.Feed)]
    [MacroParameters(LineOrder = 8, KeyName = "M", ParameterName = "MaterialOrderRotation", Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G956_M_PTO.png", Description = "ISOAnalyzerSpecialFunctionMaterialSpindleDescription", IsOptional = false, ParameterType = typeof(int), Name = "ISOAnalyzerSpecialFunctionMaterialSpindleName", UnitType = EnumUnitType.None)]
    [MacroParameters(LineOrder = 9, KeyName = "S", ParameterName = "MaterialSpindleSpeed", Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G956_S_PTO.png", Description = "ISOAnalyzerSpecialFunctionMaterialSpeedDescription", IsOptional = false, ParameterType = typeof(int), Name = "ISOAnalyzerSpecialFunctionMaterialSpeedName", UnitType = EnumUnitType.SpindleSpeed)]
    [MacroParameters(LineOrder = 10, KeyName = "U", ParameterName = "MouvementInX", Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G956_U_PTO.png", Description = "ISOAnalyzerTendrilPolygoningAndGearHobbingMouvementInXName", IsOptional = true, ParameterType = typeof(int), Name = "ISOAnalyzerTendrilPolygoningAndGearHobbingMouvementInXName", UnitType = EnumUnitType.None)]
    [MacroParameters(LineOrder = 11, KeyName = "V", ParameterName = "MouvementInY", Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G956_V_PTO.png", Description = "ISOAnalyzerTendrilPolygoningAndGearHobbingMouvementInYName", IsOptional = true, ParameterType = typeof(int), Name = "ISOAnalyzerTendrilPolygoningAndGearHobbingMouvementInYName", UnitType = EnumUnitType.None)]
    [MacroParameters(LineOrder = 12, KeyName = "T", ParameterName = "ToolNumber", Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G956_T_PTO.png", Description = "ISOAnalyzerSpecialFunctionToolNumberDescription", IsOptional = true, ParameterType = typeof(int), Name = "ISOAnalyzerSpecialFunctionToolNumberName", UnitType = EnumUnitType.None)]
    [MacroParameters(LineOrder = 13, KeyName = "D", ParameterName = "CorrectorToolNumber", Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G956_D_PTO.png", Description = "ISOAnalyzerSpecialFunctionToolCorrectorDescription", IsOptional = true, ParameterType = typeof(int), DefaultText = "0", Name = "ISOAnalyzerSpecialFunctionToolCorrectorName", UnitType = EnumUnitType.None)]
    [MacroParameters(LineOrder = 14, KeyName = "R", ParameterName = "PersonalToolRatio", Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G956_R_PTO.png", Description = "ISOAnalyzerSpecialFunctionCustomerRatioDescription", IsOptional = true, ParameterType = typeof(double), Name = "ISOAnalyzerSpecialFunctionCustomerRatioName", UnitType = EnumUnitType.None)]
    [MacroParameters(LineOrder = 15, KeyName = "I", ParameterName = "AngleOffset", Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G956_I_PTO.png", Description = "ISOAnalyzerSpecialFunctionDephasingDescription", IsOptional = true, ParameterType = typeof(double), DefaultText = "0", Name = "ISOAnalyzerSpecialFunctionDephasingName", UnitType = EnumUnitType.Angle)]
    [MacroParameters(LineOrder = 16, KeyName = "E", ParameterName = "SensRotationTool", Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G956_E_PTO.png", Description = "ISOAnalyzerSpecialFunctionToolRotationDescription", IsOptional = true, ParameterType = typeof(int), Name = "ISOAnalyzerSpecialFunctionToolRotationName", UnitType = EnumUnitType.None)]
    [MacroParameters(LineOrder = 17, KeyName = "K", ParameterName = "ErrorAngle", Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G956_K_PTO.png", Description = "ISOAnalyzerTendrilPolygoningAndGearHobbingErrorAngleDescription", IsOptional = true, ParameterType = typeof(double), DefaultText = "0.088", Name = "ISOAnalyzerTendrilPolygoningAndGearHobbingErrorAngleName", UnitType = EnumUnitType.Angle)]
    public class G956_HelicoidalGearHobbing : MacroFunctionBase
    {
        #region Propriétés

        // Helix angle as loaded in F_TraitementDonneesIni. When it is below a table threshold, it
        // is replaced by its absolute value and f_SensHelice is changed, so later formulas get a
        // magnitude and a separate direction.
        private double f_AngleHelice;
        // Feed passed to every move this cycle writes. It also sits under a table constant in the
        // helix correction and in the ratio search, so a zero feed makes that divisor non-finite.
        private double f_Avance;
        // Final tooth base diameter. The cutting moves use it only when the parameter it was
        // loaded under is present; otherwise they leave the radial slot null.
        private double f_DiametreFinalDent;
        // Target Z of every cutting move. Its absolute distance from f_PositionActuelleZ scales
        // both f_DeplacementX and f_DeplacementY.
        private double f_PositionFinaleZ;
        // Integer movement factors chosen by the call. InterpreteFunction compares them with table
        // constants to pick the cutting path, and they multiply the displacements, so a factor of
        // zero gives a zero displacement.
        private int f_MouvementX;
        private int f_MouvementY;
        // Displacements computed once in F_TraitementDonneesIni and then passed only in the X path
        // and Y path cutting moves.
        private double f_DeplacementX;
        private double f_DeplacementY;
        // Helix correction added, with the helix direction as sign, to the thread-to-tooth ratio
        // in F_PreliminairesTaillageHelicoidalEngrenage.
        private double f_CorrectionHelice;
        // Synchronization fraction read back through NumberParser after the tool ratio is written.
        // The ratio search may replace it with floored trial values. Both are cast to int when
        // passed to Synchronize.
        private double f_RatioNumerateur;
        private double f_RatioDenominateur;
        // Lower limit for f_AngleErreur, computed as a table constant divided by
        // f_DiviseurAngleErreur.
        private double f_AngleErreurMin;
        // Phase offset passed unchanged to every Synchronize call.
        private double f_AngleDephasage;
        // Spindle number. It is assigned several times in F_TraitementDonneesIni (first from
        // NumberParser, then from M or a second NumberParser read), and the last assignment is the
        // one used.
        private int f_NumBroche;
        // State value read at the start. ParameterSetter writes it back before each
        // synchronization and again in F_TerminerSynchronisation.
        private int f_EtatInitial;
        // Part tooth count. It is a divisor in the ratio formulas, so a zero count makes the
        // thread-to-tooth term non-finite.
        private int f_NombreDentsPiece;
        // Tool thread count. It comes from a table constant, never from a call parameter.
        private int f_NombreFiletsOutil;
        private int f_NumCorrecteur;
        // Tool rotation direction. When it equals a table constant, f_SensSynchronisation is
        // multiplied by another constant instead of copying f_SigneRatio.
        private int f_SensRotationOutil;
        // Raw M value. F_TraitementDonneesIni splits it into a spindle number and a remainder that
        // selects f_SensRotationMatiere.
        private int f_OrdreRotationMatiere;
        // Ratio from the call. Only its absolute value enters the ratio formulas, while its
        // comparison with a table constant sets f_SigneRatio.
        private double f_Ratio;
        // Material spindle speed. It is passed to SetSpindle before each synchronization.
        private int f_VitesseRotationMatiere;
        private int f_NumOutil;
        private int f_SigneRatio;
        // f_RapportTotal is the corrected thread-to-tooth ratio, and f_RapportOutil is that value
        // scaled by the absolute ratio before it is written out.
        private double f_RapportTotal;
        private double f_RapportOutil;
        // Synchronization direction. It is applied to the denominator in the helical path and to
        // the tooth-count term in F_SynchroniserBroches, so it sets the sign of the fraction sent
        // to Synchronize.
        private int f_SensSynchronisation;
        // Material rotation direction. When the M remainder matches neither table constant, no
        // branch assigns it, so it keeps its prior value (0 on a new instance).
        private int f_SensRotationMatiere;
        // Accepted deviation between the helix angle a trial fraction would produce and
        // f_AngleHeliceReference. It is never below f_AngleErreurMin.
        private double f_AngleErreur;
        // Normalized helix angle kept as the search target, so later checks compare against the
        // value in force when F_TraitementDonneesIni ended.
        private double f_AngleHeliceReference;
        // Axis positions read before any move. f_PositionActuelleX and f_PositionActuelleY are
        // also the targets of F_RetourPositionInitiale.
        private double f_PositionActuelleZ;
        private double f_DiametreInitialDent;
        private double f_PositionActuelleX;
        private double f_PositionActuelleY;
        // Work side selector. It decides which axis supplies the default initial diameter, the
        // sign factor f_FacteurDiametre, the radial slot of the final move and the return axis.
        private int f_PositionCoteTravail;
        // Helix direction. The initializer value is used unless the helix angle is below the
        // threshold, in which case a different constant replaces it.
        private int f_SensHelice = InterpreterRuntime.NumericConstants.ReadInt32(201988);
        private double f_DiviseurAngleErreur = InterpreterRuntime.NumericConstants.ReadDouble(201992);
        // Diameter-to-coordinate factor. F_TraitementDonneesIni assigns it in both branches of its
        // work-side test before any move reads it, so this initializer value is never used in a
        // move.
        private double f_FacteurDiametre = InterpreterRuntime.NumericConstants.ReadDouble(202000);

        // Creates a new instance through SelfHolder017 and binds the code element to that
        // instance. Parameter reads made during interpretation then act on the returned object,
        // not on the factory instance.
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            G956_HelicoidalGearHobbing v_Instance = ServiceLocator.SelfHolder017.Create();
            InterpreterRuntime.FunctionBinder.Initialize(v_Instance, _FunctionCodeElement);
            return v_Instance;
        }

        protected override void InterpreteFunction()
        {
            InterpreterRuntime.FunctionStarter.Run(this);

            F_TraitementDonneesIni();

            ServiceLocator.MotionEnder.End(this);

            // LinearMoveWriter takes one nullable value per slot. The paths below fill only the
            // slots they set and pass null for the rest.
            double? v_Avance = null;
            double? v_Valeur = null;
            // The Y path is tested first, so if both movement factors match their constants the Y
            // path runs. F_TraitementDonneesIni only warns about that combination.
            if (f_MouvementY == InterpreterRuntime.NumericConstants.ReadInt32(200936) || f_MouvementY == InterpreterRuntime.NumericConstants.ReadInt32(200940))
            {
                // Spindles are synchronized before the approach move, so the approach and the cut
                // both run synchronized.
                F_SynchroniserBroches();
                InterpreterRuntime.NullableAssigner.Assign(ref v_Avance, f_Avance);
                // Approach move in the first slot to the initial diameter at the cycle feed,
                // before F_TaillageMouvementY cuts toward the final Z.
                InterpreterRuntime.LinearMoveWriter.Write(this, new double?(f_DiametreInitialDent), null, null, null, null, null, null, null, null, null, null, v_Avance, null, null, null);
                F_TaillageMouvementY();
            }
            else if (f_MouvementX == InterpreterRuntime.NumericConstants.ReadInt32(200944) || f_MouvementX == InterpreterRuntime.NumericConstants.ReadInt32(200948))
            {
                F_SynchroniserBroches();
                // In the X path the initial diameter is turned into a second-slot coordinate by
                // dividing by a table constant and applying f_FacteurDiametre, whose sign depends
                // on the work side.
                InterpreterRuntime.NullableAssigner.Assign(ref v_Valeur, f_DiametreInitialDent / InterpreterRuntime.NumericConstants.ReadDouble(200952) * f_FacteurDiametre);
                InterpreterRuntime.NullableAssigner.Assign(ref v_Avance, f_Avance);
                InterpreterRuntime.LinearMoveWriter.Write(this, null, v_Valeur, null, null, null, null, null, null, null, null, null, v_Avance, null, null, null);
                F_TaillageMouvementX();
            }
            else
            {
                // Neither movement factor matched, so the helical path runs. It first computes and
                // applies the synchronization fraction, then cuts to the final position.
                F_PreliminairesTaillageHelicoidalEngrenage();
                F_TaillageHelicoidaleOuEngrenage();
            }

            // Every path ends here, returning the radial axis to the position read at the start
            // before synchronization is released.
            F_RetourPositionInitiale();

            F_TerminerSynchronisation();

            InterpreterRuntime.FunctionFinisher.Run(this);
        }

        /// <summary>
        /// Calculer les données utiles à l'interpolation
        /// </summary>
        private void F_TraitementDonneesIni()
        {
            // Channel built from the machine and spindle chosen for this context. It is used later
            // to read the active tool and the compensation angle.
            InterpretationDataChannel v_Canal = ServiceLocator.SingletonHolder0733.CreateChannel(ServiceLocator.SingletonHolder0163.SelectMachine(InterpreterRuntime.AxisIndexProvider.GetContext(this)), ServiceLocator.Sentinel5.SelectSpindle(InterpreterRuntime.AxisIndexProvider.GetContext(this)));

            // Reads the current Z position. An index is evaluated from table constants, appended
            // to a string-table prefix to form a register name, and that register's axis position
            // is read. The next two blocks repeat the same steps for X and Y.
            double v_Index = InterpreterRuntime.NumberParser.Evaluate(InterpreterRuntime.AxisIndexProvider.GetContext(this), InterpreterRuntime.NumericConstants.ReadInt32(200960), InterpreterRuntime.NumericConstants.ReadDouble(200964), InterpreterRuntime.NumericConstants.ReadInt32(200972) != 0, InterpreterRuntime.NumericConstants.ReadInt32(200976) != 0);
            string v_NomRegistre = InterpreterRuntime.RegisterNameBuilder.Format(InterpreterRuntime.StringTable.ReadString(3165), InterpreterRuntime.DoubleToText.Box(ref v_Index));
            AxisRegister v_Axe = InterpreterRuntime.AxisRegisterLookup.FindAxisRegister(this, v_NomRegistre);
            f_PositionActuelleZ = InterpreterRuntime.AxisPositionReader.ReadAxisPosition(this, v_Axe);

            v_Index = InterpreterRuntime.NumberParser.Evaluate(InterpreterRuntime.AxisIndexProvider.GetContext(this), InterpreterRuntime.NumericConstants.ReadInt32(200980), InterpreterRuntime.NumericConstants.ReadDouble(200984), InterpreterRuntime.NumericConstants.ReadInt32(200992) != 0, InterpreterRuntime.NumericConstants.ReadInt32(200996) != 0);
            v_NomRegistre = InterpreterRuntime.RegisterNameBuilder.Format(InterpreterRuntime.StringTable.ReadString(2879), InterpreterRuntime.DoubleToText.Box(ref v_Index));
            v_Axe = InterpreterRuntime.AxisRegisterLookup.FindAxisRegister(this, v_NomRegistre);
            f_PositionActuelleX = InterpreterRuntime.AxisPositionReader.ReadAxisPosition(this, v_Axe);

            v_Index = InterpreterRuntime.NumberParser.Evaluate(InterpreterRuntime.AxisIndexProvider.GetContext(this), InterpreterRuntime.NumericConstants.ReadInt32(201000), InterpreterRuntime.NumericConstants.ReadDouble(201004), InterpreterRuntime.NumericConstants.ReadInt32(201012) != 0, InterpreterRuntime.NumericConstants.ReadInt32(201016) != 0);
            v_NomRegistre = InterpreterRuntime.RegisterNameBuilder.Format(InterpreterRuntime.StringTable.ReadString(2873), InterpreterRuntime.DoubleToText.Box(ref v_Index));
            v_Axe = InterpreterRuntime.AxisRegisterLookup.FindAxisRegister(this, v_NomRegistre);
            f_PositionActuelleY = InterpreterRuntime.AxisPositionReader.ReadAxisPosition(this, v_Axe);

            // The spindle number and the initial state come from NumberParser with table
            // constants. The spindle number may be overwritten below once M has been examined.
            f_NumBroche = (int)InterpreterRuntime.NumberParser.Evaluate(InterpreterRuntime.AxisIndexProvider.GetContext(this), InterpreterRuntime.NumericConstants.ReadInt32(201020), InterpreterRuntime.NumericConstants.ReadDouble(201024), InterpreterRuntime.NumericConstants.ReadInt32(201032) != 0, InterpreterRuntime.NumericConstants.ReadInt32(201036) != 0);
            f_EtatInitial = (int)InterpreterRuntime.NumberParser.Evaluate(InterpreterRuntime.AxisIndexProvider.GetContext(this), InterpreterRuntime.NumericConstants.ReadInt32(201040), InterpreterRuntime.NumericConstants.ReadDouble(201044), InterpreterRuntime.NumericConstants.ReadInt32(201052) != 0, InterpreterRuntime.NumericConstants.ReadInt32(201056) != 0);
            ActiveToolValue v_OutilActif = ServiceLocator.InstanceHolder11312.GetActiveTool(v_Canal);
            // Thread count is fixed from the table, so every ratio below uses the same value for
            // any call.
            f_NombreFiletsOutil = InterpreterRuntime.NumericConstants.ReadInt32(201060);

            // Loads the work side into its field. The flags and the three numeric arguments all
            // come from the table.
            InterpreterRuntime.ParameterLoader.Apply(this, ref f_PositionCoteTravail, InterpreterRuntime.StringTable.ReadString(4852), new bool?(InterpreterRuntime.NumericConstants.ReadInt32(201064) != 0), new bool?(InterpreterRuntime.NumericConstants.ReadInt32(201068) != 0), new double?(InterpreterRuntime.NumericConstants.ReadInt32(201072)), new double?(InterpreterRuntime.NumericConstants.ReadInt32(201076)), new double?(InterpreterRuntime.NumericConstants.ReadInt32(201080)));

            double? v_ValeurA = null;
            double? v_ValeurB = null;
            double? v_ValeurC = null;
            // v_ValeurA, v_ValeurB and v_ValeurC are scratch holders reused for the nullable
            // arguments of each load that follows. Each is reassigned just before the call that
            // uses it, so a stale value from an earlier load is not meant to carry over.
            InterpreterRuntime.NullableAssigner.Assign(ref v_ValeurA, InterpreterRuntime.NumericConstants.ReadInt32(201092));
            // Tooth count load. The first numeric argument is null, unlike the constant-filled
            // calls around it.
            InterpreterRuntime.ParameterLoader.Apply(this, ref f_NombreDentsPiece, InterpreterRuntime.StringTable.ReadString(4855), new bool?(InterpreterRuntime.NumericConstants.ReadInt32(201084) != 0), new bool?(InterpreterRuntime.NumericConstants.ReadInt32(201088) != 0), null, v_ValeurA, new double?(InterpreterRuntime.NumericConstants.ReadDouble(201096)));

            InterpreterRuntime.ParameterLoader.Apply(this, ref f_SensRotationOutil, InterpreterRuntime.StringTable.ReadString(9089), new bool?(InterpreterRuntime.NumericConstants.ReadInt32(201104) != 0), new bool?(InterpreterRuntime.NumericConstants.ReadInt32(201108) != 0), new double?(InterpreterRuntime.NumericConstants.ReadInt32(201112)), new double?(InterpreterRuntime.NumericConstants.ReadInt32(201116)), new double?(InterpreterRuntime.NumericConstants.ReadInt32(201120)));

            InterpreterRuntime.NullableAssigner.Assign(ref v_ValeurA, InterpreterRuntime.NumericConstants.ReadDouble(201128));
            InterpreterRuntime.NullableAssigner.Assign(ref v_ValeurB, InterpreterRuntime.NumericConstants.ReadInt32(201136));
            InterpreterRuntime.NullableAssigner.Assign(ref v_ValeurC, InterpreterRuntime.NumericConstants.ReadInt32(201140));
            // Loads the phase offset through MacroBlockWriter, which takes four flags and three
            // nullable numbers, unlike the two flags of ParameterLoader.
            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref f_AngleDephasage, InterpreterRuntime.StringTable.ReadString(9077), new bool?(InterpreterRuntime.NumericConstants.ReadInt32(201124) != 0), new bool?(InterpreterRuntime.NumericConstants.ReadInt32(201144) != 0), new bool?(InterpreterRuntime.NumericConstants.ReadInt32(201148) != 0), new bool?(InterpreterRuntime.NumericConstants.ReadInt32(201152) != 0), v_ValeurA, v_ValeurB, v_ValeurC);

            // Both branches load the same two movement factors under the same names. Only the
            // table constants passed as flags and numbers differ with the work side.
            if (f_PositionCoteTravail == InterpreterRuntime.NumericConstants.ReadInt32(201156))
            {
                InterpreterRuntime.NullableAssigner.Assign(ref v_ValeurC, InterpreterRuntime.NumericConstants.ReadDouble(201164));
                InterpreterRuntime.NullableAssigner.Assign(ref v_ValeurB, InterpreterRuntime.NumericConstants.ReadInt32(201172));
                InterpreterRuntime.NullableAssigner.Assign(ref v_ValeurA, InterpreterRuntime.NumericConstants.ReadInt32(201176));
                InterpreterRuntime.ParameterLoader.Apply(this, ref f_MouvementX, InterpreterRuntime.StringTable.ReadString(8329), new bool?(InterpreterRuntime.NumericConstants.ReadInt32(201160) != 0), new bool?(InterpreterRuntime.NumericConstants.ReadInt32(201180) != 0), v_ValeurC, v_ValeurB, v_ValeurA);

                InterpreterRuntime.NullableAssigner.Assign(ref v_ValeurA, InterpreterRuntime.NumericConstants.ReadInt32(201188));
                InterpreterRuntime.NullableAssigner.Assign(ref v_ValeurB, InterpreterRuntime.NumericConstants.ReadInt32(201192));
                InterpreterRuntime.NullableAssigner.Assign(ref v_ValeurC, InterpreterRuntime.NumericConstants.ReadInt32(201196));
                InterpreterRuntime.ParameterLoader.Apply(this, ref f_MouvementY, InterpreterRuntime.StringTable.ReadString(8332), new bool?(InterpreterRuntime.NumericConstants.ReadInt32(201184) != 0), new bool?(InterpreterRuntime.NumericConstants.ReadInt32(201200) != 0), v_ValeurA, v_ValeurB, v_ValeurC);
            }
            else
            {
                InterpreterRuntime.NullableAssigner.Assign(ref v_ValeurC, InterpreterRuntime.NumericConstants.ReadInt32(201208));
                InterpreterRuntime.NullableAssigner.Assign(ref v_ValeurB, InterpreterRuntime.NumericConstants.ReadInt32(201212));
                InterpreterRuntime.NullableAssigner.Assign(ref v_ValeurA, InterpreterRuntime.NumericConstants.ReadInt32(201216));
                InterpreterRuntime.ParameterLoader.Apply(this, ref f_MouvementX, InterpreterRuntime.StringTable.ReadString(8329), new bool?(InterpreterRuntime.NumericConstants.ReadInt32(201204) != 0), new bool?(InterpreterRuntime.NumericConstants.ReadInt32(201220) != 0), v_ValeurC, v_ValeurB, v_ValeurA);

                InterpreterRuntime.NullableAssigner.Assign(ref v_ValeurA, InterpreterRuntime.NumericConstants.ReadDouble(201228));
                InterpreterRuntime.NullableAssigner.Assign(ref v_ValeurB, InterpreterRuntime.NumericConstants.ReadInt32(201236));
                InterpreterRuntime.NullableAssigner.Assign(ref v_ValeurC, InterpreterRuntime.NumericConstants.ReadInt32(201240));
                InterpreterRuntime.ParameterLoader.Apply(this, ref f_MouvementY, InterpreterRuntime.StringTable.ReadString(8332), new bool?(InterpreterRuntime.NumericConstants.ReadInt32(201224) != 0), new bool?(InterpreterRuntime.NumericConstants.ReadInt32(201244) != 0), v_ValeurA, v_ValeurB, v_ValeurC);
            }

            // Loads the tool number, passing the active tool's number as the first numeric
            // argument where other loads pass a table constant.
            InterpreterRuntime.ParameterLoader.Apply(this, ref f_NumOutil, InterpreterRuntime.StringTable.ReadString(1480), new bool?(InterpreterRuntime.NumericConstants.ReadInt32(201248) != 0), new bool?(InterpreterRuntime.NumericConstants.ReadInt32(201252) != 0), new double?(ServiceLocator.ActiveToolNumberReader.Wrap(v_OutilActif)), new double?(InterpreterRuntime.NumericConstants.ReadDouble(201256)), new double?(InterpreterRuntime.NumericConstants.ReadDouble(201264)));
            // The corrector load depends on whether a tool number was given. With a tool number,
            // its first numeric argument is a table constant; without one, it is the value
            // SelfHolder0082 reads from the active tool.
            if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(1480)))
            {
                InterpreterRuntime.ParameterLoader.Apply(this, ref f_NumCorrecteur, InterpreterRuntime.StringTable.ReadString(9000), new bool?(InterpreterRuntime.NumericConstants.ReadInt32(201272) != 0), new bool?(InterpreterRuntime.NumericConstants.ReadInt32(201276) != 0), new double?(InterpreterRuntime.NumericConstants.ReadDouble(201280)), new double?(InterpreterRuntime.NumericConstants.ReadDouble(201288)), new double?(InterpreterRuntime.NumericConstants.ReadDouble(201296)));
            }
            else
            {
                InterpreterRuntime.ParameterLoader.Apply(this, ref f_NumCorrecteur, InterpreterRuntime.StringTable.ReadString(9000), new bool?(InterpreterRuntime.NumericConstants.ReadInt32(201304) != 0), new bool?(InterpreterRuntime.NumericConstants.ReadInt32(201308) != 0), new double?(ServiceLocator.SelfHolder0082.Read(v_OutilActif)), new double?(InterpreterRuntime.NumericConstants.ReadDouble(201312)), new double?(InterpreterRuntime.NumericConstants.ReadDouble(201320)));
            }
            // The tool and corrector pair is written here and passed again to SetOffset once the
            // spindle data is known.
            ServiceLocator.TableHolder.WriteParameter(this, f_NumOutil, f_NumCorrecteur);

            if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(7801)))
            {
                InterpreterRuntime.NullableAssigner.Assign(ref v_ValeurC, InterpreterRuntime.NumericConstants.ReadInt32(201336));
                InterpreterRuntime.NullableAssigner.Assign(ref v_ValeurB, InterpreterRuntime.NumericConstants.ReadInt32(201340));
                InterpreterRuntime.ParameterLoader.Apply(this, ref f_OrdreRotationMatiere, InterpreterRuntime.StringTable.ReadString(7801), new bool?(InterpreterRuntime.NumericConstants.ReadInt32(201328) != 0), new bool?(InterpreterRuntime.NumericConstants.ReadInt32(201332) != 0), null, v_ValeurC, v_ValeurB);
                // Splits M into a spindle number and a remainder. The spindle number is the floor
                // of M divided by one table constant, and the remainder is M minus that spindle
                // number times another table constant.
                f_NumBroche = (int)ServiceLocator.FloorCalculator.Floor(f_OrdreRotationMatiere / InterpreterRuntime.NumericConstants.ReadDouble(201344));
                int v_Reste = f_OrdreRotationMatiere - f_NumBroche * InterpreterRuntime.NumericConstants.ReadInt32(201352);
                // Only two remainder values are accepted, and each sets its own rotation
                // direction. Any other remainder produces a warning that includes the formatted M
                // value.
                if (v_Reste == InterpreterRuntime.NumericConstants.ReadInt32(201356))
                {
                    f_SensRotationMatiere = InterpreterRuntime.NumericConstants.ReadInt32(201360);
                }
                else if (v_Reste == InterpreterRuntime.NumericConstants.ReadInt32(201364))
                {
                    f_SensRotationMatiere = InterpreterRuntime.NumericConstants.ReadInt32(201368);
                }
                else
                {
                    List<object> v_Message_erreur = InterpreterRuntime.ObjectListFactory.CreateList();
                    InterpreterRuntime.ListAdder.Add(v_Message_erreur, InterpreterRuntime.RegisterNameBuilder.Format(InterpreterRuntime.StringTable.ReadString(7801), InterpreterRuntime.ValueBoxer.Box(ref f_OrdreRotationMatiere)));
                    InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.ReadString(12915), v_Message_erreur);
                }
            }
            else
            {
                // Without M, the spindle number comes from NumberParser and the direction is a
                // fixed table constant.
                f_NumBroche = (int)InterpreterRuntime.NumberParser.Evaluate(InterpreterRuntime.AxisIndexProvider.GetContext(this), InterpreterRuntime.NumericConstants.ReadInt32(201372), InterpreterRuntime.NumericConstants.ReadDouble(201376), InterpreterRuntime.NumericConstants.ReadInt32(201384) != 0, InterpreterRuntime.NumericConstants.ReadInt32(201388) != 0);
                f_SensRotationMatiere = InterpreterRuntime.NumericConstants.ReadInt32(201392);
            }

            if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(9003)))
            {
                InterpreterRuntime.ParameterLoader.Apply(this, ref f_VitesseRotationMatiere, InterpreterRuntime.StringTable.ReadString(9003), new bool?(InterpreterRuntime.NumericConstants.ReadInt32(201396) != 0), new bool?(InterpreterRuntime.NumericConstants.ReadInt32(201400) != 0), null, new double?(InterpreterRuntime.NumericConstants.ReadDouble(201404)), new double?(InterpreterRuntime.NumericConstants.ReadDouble(201412)));
                // When the rotation direction equals this constant, the loaded speed is multiplied
                // by another table constant, so the direction is carried in the speed value.
                if (f_SensRotationMatiere == InterpreterRuntime.NumericConstants.ReadInt32(201420))
                {
                    f_VitesseRotationMatiere *= InterpreterRuntime.NumericConstants.ReadInt32(201424);
                }
            }
            else
            {
                // Without S, the speed is read from the spindle register whose name is the S
                // string-table name formatted with the spindle number. The cast to int truncates
                // any fraction, so 1250.9 becomes 1250.
                string v_NomBroche = InterpreterRuntime.RegisterNameBuilder.Format(InterpreterRuntime.StringTable.ReadString(9003), InterpreterRuntime.ValueBoxer.Box(ref f_NumBroche));
                SpindleRegister v_Broche = InterpreterRuntime.SpindleRegisterLookup.FindSpindleRegister(this, v_NomBroche);
                f_VitesseRotationMatiere = (int)InterpreterRuntime.SpindleStateGetter.ReadSpindleValue(this, v_Broche);
            }
            ServiceLocator.StaticHolder094.SetOffset(this, f_NumOutil, f_NumCorrecteur);

            // The default argument of the ratio load comes from InstanceHolder0495.
            InterpreterRuntime.NullableAssigner.Assign(ref v_ValeurB, ServiceLocator.InstanceHolder0495.Read(this));
            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref f_Ratio, InterpreterRuntime.StringTable.ReadString(9101), new bool?(InterpreterRuntime.NumericConstants.ReadInt32(201428) != 0), new bool?(InterpreterRuntime.NumericConstants.ReadInt32(201432) != 0), new bool?(InterpreterRuntime.NumericConstants.ReadInt32(201436) != 0), new bool?(InterpreterRuntime.NumericConstants.ReadInt32(201440) != 0), v_ValeurB, new double?(InterpreterRuntime.NumericConstants.ReadDouble(201444)), new double?(InterpreterRuntime.NumericConstants.ReadDouble(201452)));
            // A ratio equal to this table constant is reported as a warning, and processing
            // continues to the sign test below.
            if (f_Ratio == InterpreterRuntime.NumericConstants.ReadDouble(201460))
            {
                List<object> v_Message_erreur = InterpreterRuntime.ObjectListFactory.CreateList();
                InterpreterRuntime.ListAdder.Add(v_Message_erreur, InterpreterRuntime.RegisterNameBuilder.Format(InterpreterRuntime.StringTable.ReadString(9101), InterpreterRuntime.DoubleToText.Box(ref f_Ratio)));
                InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.ReadString(12915), v_Message_erreur);
            }
            // Ratio sign is kept apart from its magnitude. Later formulas use the absolute ratio
            // and apply f_SigneRatio through f_SensSynchronisation.
            if (f_Ratio > InterpreterRuntime.NumericConstants.ReadDouble(201468))
            {
                f_SigneRatio = InterpreterRuntime.NumericConstants.ReadInt32(201476);
            }
            else
            {
                f_SigneRatio = InterpreterRuntime.NumericConstants.ReadInt32(201480);
            }
            // The synchronization direction combines the ratio sign with the tool rotation. When
            // the tool rotation equals this constant, the sign is multiplied by a further table
            // constant.
            if (f_SensRotationOutil == InterpreterRuntime.NumericConstants.ReadInt32(201484))
            {
                f_SensSynchronisation = InterpreterRuntime.NumericConstants.ReadInt32(201488) * f_SigneRatio;
            }
            else
            {
                f_SensSynchronisation = f_SigneRatio;
            }
            // Lower limit for the error angle. It is computed before the error angle is loaded
            // because it is also passed as an argument to that load.
            f_AngleErreurMin = InterpreterRuntime.NumericConstants.ReadDouble(201492) / f_DiviseurAngleErreur;

            // The feed load receives the channel's compensation angle from InstanceHolder243 as
            // one of its nullable arguments.
            InterpreterRuntime.NullableAssigner.Assign(ref v_ValeurB, ServiceLocator.InstanceHolder243.GetCompensationAngle(v_Canal));
            InterpreterRuntime.NullableAssigner.Assign(ref v_ValeurC, InterpreterRuntime.NumericConstants.ReadDouble(201508));
            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref f_Avance, InterpreterRuntime.StringTable.ReadString(8338), new bool?(InterpreterRuntime.NumericConstants.ReadInt32(201500) != 0), new bool?(InterpreterRuntime.NumericConstants.ReadInt32(201504) != 0), new bool?(InterpreterRuntime.NumericConstants.ReadInt32(201516) != 0), new bool?(InterpreterRuntime.NumericConstants.ReadInt32(201520) != 0), v_ValeurB, v_ValeurC, new double?(InterpreterRuntime.NumericConstants.ReadDouble(201524)));

            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref f_DiametreFinalDent, InterpreterRuntime.StringTable.ReadString(2879), new bool?(InterpreterRuntime.NumericConstants.ReadInt32(201532) != 0), new bool?(InterpreterRuntime.NumericConstants.ReadInt32(201536) != 0), new bool?(InterpreterRuntime.NumericConstants.ReadInt32(201540) != 0), new bool?(InterpreterRuntime.NumericConstants.ReadInt32(201544) != 0), null, new double?(InterpreterRuntime.NumericConstants.ReadDouble(201548)), new double?(InterpreterRuntime.NumericConstants.ReadDouble(201556)));

            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref f_PositionFinaleZ, InterpreterRuntime.StringTable.ReadString(3165), new bool?(InterpreterRuntime.NumericConstants.ReadInt32(201564) != 0), new bool?(InterpreterRuntime.NumericConstants.ReadInt32(201568) != 0), new bool?(InterpreterRuntime.NumericConstants.ReadInt32(201572) != 0), new bool?(InterpreterRuntime.NumericConstants.ReadInt32(201576) != 0), null, new double?(InterpreterRuntime.NumericConstants.ReadDouble(201580)), new double?(InterpreterRuntime.NumericConstants.ReadDouble(201588)));

            // The default initial diameter depends on the work side: either the current X
            // position, or the current Y position multiplied by a table constant.
            if (f_PositionCoteTravail == InterpreterRuntime.NumericConstants.ReadInt32(201596))
            {
                InterpreterRuntime.NullableAssigner.Assign(ref v_ValeurC, f_PositionActuelleX);
                InterpreterRuntime.MacroBlockWriter.Invoke(this, ref f_DiametreInitialDent, InterpreterRuntime.StringTable.ReadString(9074), new bool?(InterpreterRuntime.NumericConstants.ReadInt32(201600) != 0), new bool?(InterpreterRuntime.NumericConstants.ReadInt32(201604) != 0), new bool?(InterpreterRuntime.NumericConstants.ReadInt32(201608) != 0), new bool?(InterpreterRuntime.NumericConstants.ReadInt32(201612) != 0), v_ValeurC, new double?(InterpreterRuntime.NumericConstants.ReadDouble(201616)), new double?(InterpreterRuntime.NumericConstants.ReadDouble(201624)));
            }
            else
            {
                InterpreterRuntime.NullableAssigner.Assign(ref v_ValeurC, f_PositionActuelleY * InterpreterRuntime.NumericConstants.ReadDouble(201640));
                InterpreterRuntime.MacroBlockWriter.Invoke(this, ref f_DiametreInitialDent, InterpreterRuntime.StringTable.ReadString(9074), new bool?(InterpreterRuntime.NumericConstants.ReadInt32(201632) != 0), new bool?(InterpreterRuntime.NumericConstants.ReadInt32(201636) != 0), new bool?(InterpreterRuntime.NumericConstants.ReadInt32(201648) != 0), new bool?(InterpreterRuntime.NumericConstants.ReadInt32(201652) != 0), v_ValeurC, new double?(InterpreterRuntime.NumericConstants.ReadDouble(201656)), new double?(InterpreterRuntime.NumericConstants.ReadDouble(201664)));
            }

            InterpreterRuntime.NullableAssigner.Assign(ref v_ValeurC, InterpreterRuntime.NumericConstants.ReadInt32(201680));
            InterpreterRuntime.NullableAssigner.Assign(ref v_ValeurB, InterpreterRuntime.NumericConstants.ReadInt32(201684));
            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref f_AngleHelice, InterpreterRuntime.StringTable.ReadString(9080), new bool?(InterpreterRuntime.NumericConstants.ReadInt32(201672) != 0), new bool?(InterpreterRuntime.NumericConstants.ReadInt32(201676) != 0), new bool?(InterpreterRuntime.NumericConstants.ReadInt32(201688) != 0), new bool?(InterpreterRuntime.NumericConstants.ReadInt32(201692) != 0), null, v_ValeurC, v_ValeurB);
            // A helix angle below the threshold is stored as its magnitude, with f_SensHelice
            // replaced. For example, an input of -15 leaves f_AngleHelice at 15 with the
            // alternative direction constant set.
            if (f_AngleHelice < InterpreterRuntime.NumericConstants.ReadDouble(201696))
            {
                f_AngleHelice = InterpreterRuntime.MathOps.Abs(f_AngleHelice);
                f_SensHelice = InterpreterRuntime.NumericConstants.ReadInt32(201704);
            }
            // The reference is taken after normalization, so the ratio search compares positive
            // magnitudes.
            f_AngleHeliceReference = f_AngleHelice;

            InterpreterRuntime.NullableAssigner.Assign(ref v_ValeurB, f_AngleErreurMin);
            InterpreterRuntime.NullableAssigner.Assign(ref v_ValeurC, InterpreterRuntime.NumericConstants.ReadInt32(201716));
            InterpreterRuntime.NullableAssigner.Assign(ref v_ValeurA, InterpreterRuntime.NumericConstants.ReadInt32(201720));
            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref f_AngleErreur, InterpreterRuntime.StringTable.ReadString(9083), new bool?(InterpreterRuntime.NumericConstants.ReadInt32(201708) != 0), new bool?(InterpreterRuntime.NumericConstants.ReadInt32(201712) != 0), new bool?(InterpreterRuntime.NumericConstants.ReadInt32(201724) != 0), new bool?(InterpreterRuntime.NumericConstants.ReadInt32(201728) != 0), v_ValeurB, v_ValeurC, v_ValeurA);
            // Clamps the tolerance. A loaded error angle smaller than f_AngleErreurMin is raised
            // to it, so the search tolerance is never tighter than that limit.
            if (f_AngleErreur < f_AngleErreurMin)
            {
                f_AngleErreur = f_AngleErreurMin;
            }

            // Both branches assign f_FacteurDiametre, so its value depends only on whether the
            // work side exceeds a table constant.
            if (f_PositionCoteTravail > InterpreterRuntime.NumericConstants.ReadInt32(201732))
            {
                f_FacteurDiametre = InterpreterRuntime.NumericConstants.ReadDouble(201736);
            }
            else
            {
                f_FacteurDiametre = InterpreterRuntime.NumericConstants.ReadDouble(201744);
            }

            // X displacement is the result of InstanceHolder0603.Invert applied to the helix angle
            // after InstanceHolder1213 converts it, times the absolute Z travel, the X movement
            // factor and a table constant. With Z going from 10 to -5, the travel term is 15
            // whichever way Z moves.
            f_DeplacementX = ServiceLocator.InstanceHolder0603.Invert(ServiceLocator.InstanceHolder1213.ConvertToUnit(this, f_AngleHelice)) * InterpreterRuntime.MathOps.Abs(f_PositionActuelleZ - f_PositionFinaleZ) * f_MouvementX * InterpreterRuntime.NumericConstants.ReadDouble(201752);
            // Y displacement uses the same angle and Z travel terms times the Y movement factor,
            // with no extra table constant.
            f_DeplacementY = ServiceLocator.InstanceHolder0603.Invert(ServiceLocator.InstanceHolder1213.ConvertToUnit(this, f_AngleHelice)) * InterpreterRuntime.MathOps.Abs(f_PositionActuelleZ - f_PositionFinaleZ) * f_MouvementY;

            // Warns when, on this work side, the initial diameter differs from the current X
            // position while the Y movement factor is zero.
            if (f_PositionCoteTravail == InterpreterRuntime.NumericConstants.ReadInt32(201760) && f_DiametreInitialDent != f_PositionActuelleX && f_MouvementY == 0)
            {
                List<object> v_Message_erreur = InterpreterRuntime.ObjectListFactory.CreateList();
                InterpreterRuntime.ListAdder.Add(v_Message_erreur, InterpreterRuntime.RegisterNameBuilder.Format(InterpreterRuntime.StringTable.ReadString(41727), InterpreterRuntime.DoubleToText.Box(ref f_DiametreInitialDent)));
                InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.ReadString(13810), v_Message_erreur);
            }
            // This work-side value alone triggers a warning, whatever the other parameters are.
            if (f_PositionCoteTravail == InterpreterRuntime.NumericConstants.ReadInt32(201764))
            {
                List<object> v_Message_erreur = InterpreterRuntime.ObjectListFactory.CreateList();
                InterpreterRuntime.ListAdder.Add(v_Message_erreur, InterpreterRuntime.StringTable.ReadString(41740));
                InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.ReadString(12915), v_Message_erreur);
            }
            // For these work-side values, warnings are issued when the X parameter (first case) or
            // the Y parameter (second case) is present, naming the work side and the offending
            // factor.
            if (f_PositionCoteTravail == InterpreterRuntime.NumericConstants.ReadInt32(201768))
            {
                if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(8329)))
                {
                    List<object> v_Message_erreur = InterpreterRuntime.ObjectListFactory.CreateList();
                    InterpreterRuntime.ListAdder.Add(v_Message_erreur, ServiceLocator.SingletonHolder0822.Format(InterpreterRuntime.StringTable.ReadString(4852), InterpreterRuntime.ValueBoxer.Box(ref f_PositionCoteTravail), InterpreterRuntime.StringTable.ReadString(41745), InterpreterRuntime.ValueBoxer.Box(ref f_MouvementX)));
                    InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.ReadString(13810), v_Message_erreur);
                }
            }
            if (f_PositionCoteTravail == InterpreterRuntime.NumericConstants.ReadInt32(201772) || f_PositionCoteTravail == InterpreterRuntime.NumericConstants.ReadInt32(201776))
            {
                if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(8332)))
                {
                    List<object> v_Message_erreur = InterpreterRuntime.ObjectListFactory.CreateList();
                    InterpreterRuntime.ListAdder.Add(v_Message_erreur, ServiceLocator.SingletonHolder0822.Format(InterpreterRuntime.StringTable.ReadString(4852), InterpreterRuntime.ValueBoxer.Box(ref f_PositionCoteTravail), InterpreterRuntime.StringTable.ReadString(41754), InterpreterRuntime.ValueBoxer.Box(ref f_MouvementY)));
                    InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.ReadString(13810), v_Message_erreur);
                }
            }
            // Giving both movement factors as present and nonzero only produces this warning.
            // InterpreteFunction then picks the Y path.
            if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(8329)) && f_MouvementX != 0)
            {
                if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(8332)) && f_MouvementY != 0)
                {
                    List<object> v_Message_erreur = InterpreterRuntime.ObjectListFactory.CreateList();
                    InterpreterRuntime.ListAdder.Add(v_Message_erreur, ServiceLocator.SingletonHolder0822.Format(InterpreterRuntime.StringTable.ReadString(8329), InterpreterRuntime.ValueBoxer.Box(ref f_MouvementX), InterpreterRuntime.StringTable.ReadString(41754), InterpreterRuntime.ValueBoxer.Box(ref f_MouvementY)));
                    InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.ReadString(13810), v_Message_erreur);
                }
            }
        }

        // Computes the helical synchronization fraction and applies it. The feed and tooth-count
        // formula gives a tool ratio, which is written and read back as a numerator and
        // denominator. If those exceed table limits, a fraction is searched for whose implied
        // helix angle lies within f_AngleErreur of the reference. Finally the state is restored
        // and the spindle is set and synchronized.
        private void F_PreliminairesTaillageHelicoidalEngrenage()
        {
            // These defaults hold when the search below is skipped. v_PasRotationsMatiere then
            // stays at its table constant for the deviation check that follows.
            bool v_Verifier = InterpreterRuntime.NumericConstants.ReadInt32(201780) != 0;
            double v_PasRotationsMatiere = InterpreterRuntime.NumericConstants.ReadDouble(201784);
            // Correction equals angle / (teeth / threads) / (constant / feed), that is, angle ×
            // threads × feed / (teeth × constant). It grows with feed and shrinks as the tooth
            // count rises.
            f_CorrectionHelice = f_AngleHelice / (f_NombreDentsPiece / (double)f_NombreFiletsOutil) / (InterpreterRuntime.NumericConstants.ReadDouble(201792) / f_Avance);
            // The total ratio starts from threads / teeth and adds the signed correction. For
            // example, with 40 teeth the base term is threads / 40, and f_SensHelice decides
            // whether the correction raises or lowers it.
            f_RapportTotal = f_NombreFiletsOutil / (double)f_NombreDentsPiece + f_CorrectionHelice * f_SensHelice;
            f_RapportOutil = f_RapportTotal * InterpreterRuntime.MathOps.Abs(f_Ratio);
            // The tool ratio and a table constant are written through InstanceHolder302 before the
            // numerator and denominator are read back with NumberParser.
            ServiceLocator.InstanceHolder302.Write(this, f_RapportOutil, InterpreterRuntime.NumericConstants.ReadDouble(201800));
            f_RatioNumerateur = InterpreterRuntime.NumberParser.Evaluate(InterpreterRuntime.AxisIndexProvider.GetContext(this), InterpreterRuntime.NumericConstants.ReadInt32(201808), InterpreterRuntime.NumericConstants.ReadDouble(201812), InterpreterRuntime.NumericConstants.ReadInt32(201820) != 0, InterpreterRuntime.NumericConstants.ReadInt32(201824) != 0);
            f_RatioDenominateur = InterpreterRuntime.NumberParser.Evaluate(InterpreterRuntime.AxisIndexProvider.GetContext(this), InterpreterRuntime.NumericConstants.ReadInt32(201828), InterpreterRuntime.NumericConstants.ReadDouble(201832), InterpreterRuntime.NumericConstants.ReadInt32(201840) != 0, InterpreterRuntime.NumericConstants.ReadInt32(201844) != 0);

            // A search runs only when the read-back numerator or denominator exceeds its table
            // limit. Otherwise the read-back pair is used as is.
            if (f_RatioNumerateur > InterpreterRuntime.NumericConstants.ReadDouble(201856) || f_RatioDenominateur > InterpreterRuntime.NumericConstants.ReadDouble(201864))
            {
                v_Verifier = InterpreterRuntime.NumericConstants.ReadInt32(201872) != 0;
                // Both trial values start from table constants. The denominator is stepped before
                // its first use, so the first pair tried already has an incremented denominator.
                double v_Numerateur = InterpreterRuntime.NumericConstants.ReadDouble(201876);
                double v_Denominateur = InterpreterRuntime.NumericConstants.ReadDouble(201884);
                while (true)
                {
                    v_Denominateur += InterpreterRuntime.NumericConstants.ReadDouble(201892);
                    // This formula runs the f_RapportTotal formula backwards for the trial
                    // fraction. It divides by the absolute ratio, subtracts threads / teeth,
                    // divides by the helix direction and multiplies by teeth / threads and
                    // constant / feed, giving the helix angle this fraction would produce.
                    v_PasRotationsMatiere = (v_Numerateur / v_Denominateur / InterpreterRuntime.MathOps.Abs(f_Ratio) - f_NombreFiletsOutil / (double)f_NombreDentsPiece) / f_SensHelice * (f_NombreDentsPiece / (double)f_NombreFiletsOutil) * (InterpreterRuntime.NumericConstants.ReadDouble(201900) / f_Avance);
                    // The first trial within the tolerance is taken. Both values are floored
                    // before storing, so any fractional part from the table steps is dropped.
                    if (f_AngleErreur >= InterpreterRuntime.MathOps.Abs(v_PasRotationsMatiere - f_AngleHeliceReference))
                    {
                        f_RatioNumerateur = ServiceLocator.FloorCalculator.Floor(v_Numerateur);
                        f_RatioDenominateur = ServiceLocator.FloorCalculator.Floor(v_Denominateur);
                        break;
                    }

                    // Once both trial values pass their thresholds, a warning is reported. This
                    // happens on every later iteration that is still above them.
                    if (v_Numerateur > InterpreterRuntime.NumericConstants.ReadDouble(201908) && v_Denominateur > InterpreterRuntime.NumericConstants.ReadDouble(201916))
                    {
                        InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.ReadString(41763), null);
                    }

                    // When the denominator reaches its limit, the numerator is stepped and the
                    // denominator reset. When the numerator also reaches its limit, the loop ends
                    // without a match, and f_RatioNumerateur and f_RatioDenominateur keep their
                    // read-back values.
                    if (!(v_Denominateur < InterpreterRuntime.NumericConstants.ReadDouble(201924)))
                    {
                        v_Numerateur += InterpreterRuntime.NumericConstants.ReadDouble(201932);
                        v_Denominateur = InterpreterRuntime.NumericConstants.ReadDouble(201940);
                        if (!(v_Numerateur < InterpreterRuntime.NumericConstants.ReadDouble(201948)))
                        {
                            break;
                        }
                    }
                }
            }

            // After the search, if the last implied angle still misses the reference by more than
            // the tolerance, a notification reports that angle rounded to a table-given number of
            // places. v_Verifier gates this check and is reassigned from the table when the search
            // runs.
            if (v_Verifier && InterpreterRuntime.MathOps.Abs(f_AngleHeliceReference - v_PasRotationsMatiere) > f_AngleErreur)
            {
                List<object> v_Message = InterpreterRuntime.ObjectListFactory.CreateList();
                InterpreterRuntime.ListAdder.Add(v_Message, ServiceLocator.InstanceHolder82.Round(v_PasRotationsMatiere, InterpreterRuntime.NumericConstants.ReadInt32(201956)));
                InterpreterRuntime.NotificationReporter.Report(this, InterpreterRuntime.StringTable.ReadString(41874), v_Message);
            }

            // Restores the initial state, sets the spindle speed and synchronizes. The fraction is
            // passed as int numerator and int denominator times f_SensSynchronisation, so the
            // direction sign rides on the denominator.
            InterpreterRuntime.ParameterSetter.Set(this, f_EtatInitial);
            ServiceLocator.StaticHolder056.SetSpindle(this, f_NumBroche, f_VitesseRotationMatiere);
            ServiceLocator.SingletonHolder0012.Synchronize(this, (int)f_RatioNumerateur, (int)f_RatioDenominateur * f_SensSynchronisation, new double?(f_AngleDephasage), new int?(f_NumBroche));
        }

        // Synchronization used by the X and Y paths. It uses a table-constant numerator and a
        // denominator of teeth × direction × |ratio|. The int cast truncates toward zero: 17
        // teeth, ratio 1.5 and direction -1 give -25.5, sent as -25.
        private void F_SynchroniserBroches()
        {
            InterpreterRuntime.ParameterSetter.Set(this, f_EtatInitial);
            ServiceLocator.StaticHolder056.SetSpindle(this, f_NumBroche, f_VitesseRotationMatiere);
            ServiceLocator.SingletonHolder0012.Synchronize(this, InterpreterRuntime.NumericConstants.ReadInt32(201960), (int)(f_NombreDentsPiece * f_SensSynchronisation * InterpreterRuntime.MathOps.Abs(f_Ratio)), new double?(f_AngleDephasage), new int?(f_NumBroche));
        }

        // Y-path cut: moves to the final Z at the cycle feed, with f_DeplacementY in the eighth
        // slot. The final diameter is added in the first slot only when its parameter is present.
        private void F_TaillageMouvementY()
        {
            double? v_Deplacement = null;
            double? v_PositionZ = null;
            double? v_Avance = null;
            InterpreterRuntime.NullableAssigner.Assign(ref v_Deplacement, f_DeplacementY);
            InterpreterRuntime.NullableAssigner.Assign(ref v_PositionZ, f_PositionFinaleZ);
            InterpreterRuntime.NullableAssigner.Assign(ref v_Avance, f_Avance);
            if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(2879)))
            {
                InterpreterRuntime.LinearMoveWriter.Write(this, new double?(f_DiametreFinalDent), null, v_PositionZ, null, null, null, null, v_Deplacement, null, null, null, v_Avance, null, null, null);
            }
            else
            {
                InterpreterRuntime.LinearMoveWriter.Write(this, null, null, v_PositionZ, null, null, null, null, v_Deplacement, null, null, null, v_Avance, null, null, null);
            }
        }

        // X-path cut: moves to the final Z with f_DeplacementX in the seventh slot. When the final
        // diameter parameter is present, it is converted to a second-slot coordinate by dividing
        // by a table constant and applying f_FacteurDiametre.
        private void F_TaillageMouvementX()
        {
            double? v_PositionY = null;
            double? v_Deplacement = null;
            double? v_PositionZ = null;
            double? v_Avance = null;
            InterpreterRuntime.NullableAssigner.Assign(ref v_Deplacement, f_DeplacementX);
            InterpreterRuntime.NullableAssigner.Assign(ref v_PositionZ, f_PositionFinaleZ);
            InterpreterRuntime.NullableAssigner.Assign(ref v_Avance, f_Avance);
            if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(2879)))
            {
                InterpreterRuntime.NullableAssigner.Assign(ref v_PositionY, f_DiametreFinalDent / InterpreterRuntime.NumericConstants.ReadDouble(201964) * f_FacteurDiametre);
                InterpreterRuntime.LinearMoveWriter.Write(this, null, v_PositionY, v_PositionZ, null, null, null, v_Deplacement, null, null, null, null, v_Avance, null, null, null);
            }
            else
            {
                InterpreterRuntime.LinearMoveWriter.Write(this, null, null, v_PositionZ, null, null, null, v_Deplacement, null, null, null, null, v_Avance, null, null, null);
            }
        }

        /// <summary>
        /// Interpolation du déplacement
        /// </summary>
        private void F_TaillageHelicoidaleOuEngrenage()
        {
            ServiceLocator.MotionEnder.End(this);

            double? v_PositionY = null;
            double? v_PositionZ = null;
            double? v_Avance = null;
            InterpreterRuntime.NullableAssigner.Assign(ref v_PositionZ, f_PositionFinaleZ);
            InterpreterRuntime.NullableAssigner.Assign(ref v_Avance, f_Avance);
            // The radial slot depends on the work side. Above the table constant, the final
            // diameter is converted into the second slot; otherwise it goes into the first slot
            // unconverted. Without the parameter, only Z moves.
            if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(2879)))
            {
                if (f_PositionCoteTravail > InterpreterRuntime.NumericConstants.ReadInt32(201972))
                {
                    InterpreterRuntime.NullableAssigner.Assign(ref v_PositionY, f_DiametreFinalDent / InterpreterRuntime.NumericConstants.ReadDouble(201976) * f_FacteurDiametre);
                    InterpreterRuntime.LinearMoveWriter.Write(this, null, v_PositionY, v_PositionZ, null, null, null, null, null, null, null, null, v_Avance, null, null, null);
                }
                else
                {
                    InterpreterRuntime.LinearMoveWriter.Write(this, new double?(f_DiametreFinalDent), null, v_PositionZ, null, null, null, null, null, null, null, null, v_Avance, null, null, null);
                }
            }
            else
            {
                InterpreterRuntime.LinearMoveWriter.Write(this, null, null, v_PositionZ, null, null, null, null, null, null, null, null, v_Avance, null, null, null);
            }
        }

        // Returns to the position read at the start on the axis tied to the work side, the first
        // slot for one value and the second slot for any other, at the cycle feed.
        private void F_RetourPositionInitiale()
        {
            double? v_PositionY = null;
            double? v_Avance = null;
            InterpreterRuntime.NullableAssigner.Assign(ref v_Avance, f_Avance);
            if (f_PositionCoteTravail == InterpreterRuntime.NumericConstants.ReadInt32(201984))
            {
                InterpreterRuntime.LinearMoveWriter.Write(this, new double?(f_PositionActuelleX), null, null, null, null, null, null, null, null, null, null, v_Avance, null, null, null);
            }
            else
            {
                InterpreterRuntime.NullableAssigner.Assign(ref v_PositionY, f_PositionActuelleY);
                InterpreterRuntime.LinearMoveWriter.Write(this, null, v_PositionY, null, null, null, null, null, null, null, null, null, v_Avance, null, null, null);
            }
        }

        // Releases synchronization through StaticHolder0592 before restoring the initial state,
        // the same state value written before each Synchronize call.
        private void F_TerminerSynchronisation()
        {
            ServiceLocator.StaticHolder0592.Release(this);
            InterpreterRuntime.ParameterSetter.Set(this, f_EtatInitial);
        }

        #endregion Propriétés
    }
}
