/*
 * Interprets a trochoidal turning macro call (help ident G964). It reads the lettered parameters,
 * derives the X and Z loop factors and the angle per point, and then writes X/Z moves that trace
 * repeated loops while the Z base steps toward the end point. InterpreteFunction fixes the order:
 * read parameters, compute derived values, prepare conditions, run one of two generation loops
 * chosen by the turning type, then make a closing call. Both loops keep per-point state in fields:
 * the step counter, phase, angle threshold, accumulated Z advance, finishing offset and current
 * feed. GetTargetX, GetTargetZ, ComputeFeed and CheckDecelerationZone read that state, so they
 * only give meaningful values after the loop has updated the offsets for the current point.
 * AnalyzeType1 advances Z a little at every point, while AnalyzeTypes23 advances it once per loop
 * and writes a separate Z move between loops. FinishCycle closes both paths.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Macros;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Singletons;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    /*!
    \brief Classe permettant de réaliser les traitements d'un rainurnage trocoïdal
    \class G964_TrochoidalTurning
    \version 3.9.3.0
    \date 15/05/2020 : version 3.9.3.0
    \date 06/07/2021 : version 3.9.3.3
    \n\copydoc Obnotec::TISIS::ISOAnalyzer::Macros::MacroFunctionBase
    */
    [Function(Name = "ISOAnalyzerG964_TwisterTurning", HelpIdent = "G964")]
    [MacroParameters(ParameterName = "StartPointZ", KeyName = "A", UnitType = EnumUnitType.Length, ParameterType = typeof(double), Name = "ISOAnalyzerStartPointZName", Description = "ISOAnalyzerStartPointZDescription", IsOptional = true, LineOrder = 1, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G964_A_PTO.png")]
    [MacroParameters(ParameterName = "IncrementZ", KeyName = "I", UnitType = EnumUnitType.Length, ParameterType = typeof(double), Name = "ISOAnalyzerIncrementBetweenTwoEllipseName", Description = "ISOAnalyzerIncrementBetweenTwoEllipseDescription", IsOptional = false, LineOrder = 2, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G964_I_PTO.png")]
    [MacroParameters(ParameterName = "EllipseSizeX", KeyName = "U", UnitType = EnumUnitType.Length, ParameterType = typeof(double), Name = "ISOAnalyzerEllipseSizeXName", Description = "ISOAnalyzerEllipseSizeXDescription", IsOptional = false, LineOrder = 3, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G964_U_PTO.png")]
    [MacroParameters(ParameterName = "EllipseSizeZ", KeyName = "W", UnitType = EnumUnitType.Length, ParameterType = typeof(double), Name = "ISOAnalyzerEllipseSizeZName", Description = "ISOAnalyzerEllipseSizeZDescription", IsOptional = false, LineOrder = 4, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G964_W_PTO.png")]
    [MacroParameters(ParameterName = "EndPointX", KeyName = "X", UnitType = EnumUnitType.Length, ParameterType = typeof(double), Name = "ISOAnalyzerEndPointXName", Description = "ISOAnalyzerEndPointXDescription", IsOptional = false, LineOrder = 5, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G964_X_PTO.png")]
    [MacroParameters(ParameterName = "EndPointZ", KeyName = "Z", UnitType = EnumUnitType.Length, ParameterType = typeof(double), Name = "ISOAnalyzerEndPointZName", Description = "ISOAnalyzerEndPointZDescription", IsOptional = false, LineOrder = 6, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G964_Z_PTO.png")]
    [MacroParameters(ParameterName = "FeedSpeed", KeyName = "F", UnitType = EnumUnitType.Feed, ParameterType = typeof(double), Name = "ISOAnalyzerMoveFunctionFeedName", Description = "ISOAnalyzerMoveFunctionFeedName", IsOptional = false, LineOrder = 7, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G964_F_PTO.png")]
    [MacroParameters(ParameterName = "TurningType", KeyName = "L", UnitType = EnumUnitType.None, ParameterType = typeof(int), Name = "ISOAnalyzerTurningTypeName", Description = "ISOAnalyzerTurningTypeDescription", DefaultText = "1", IsOptional = true, LineOrder = 8, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G964_L_PTO.png")]
    [MacroParameters(ParameterName = "DistanceRetractForFinishing", KeyName = "M", UnitType = EnumUnitType.Length, ParameterType = typeof(double), Name = "ISOAnalyzerDistanceRetractForFinishingName", Description = "ISOAnalyzerDistanceRetractForFinishingDescription", IsOptional = true, LineOrder = 9, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G964_M_PTO.png")]
    [MacroParameters(ParameterName = "RapidFeed", KeyName = "J", UnitType = EnumUnitType.SpindleSpeed, ParameterType = typeof(double), Name = "ISOAnalyzerRapidFeedName", Description = "ISOAnalyzerRapidFeedDescription", DefaultText = "6000", IsOptional = true, LineOrder = 12, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G964_J_PTO.png")]
    [MacroParameters(ParameterName = "ModeType", KeyName = "K", UnitType = EnumUnitType.None, ParameterType = typeof(int), Name = "ISOAnalyzerWorkingModeName", Description = "ISOAnalyzerWorkingModeDescription", DefaultText = "1", IsOptional = true, LineOrder = 11, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G964_K_PTO.png")]
    [MacroParameters(ParameterName = "WithTimeOptimization", KeyName = "H", UnitType = EnumUnitType.None, ParameterType = typeof(int), Name = "ISOAnalyzerWithTimeOptimizationName", Description = "ISOAnalyzerWithTimeOptimizationDescription", IsOptional = true, LineOrder = 10, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G964_H_PTO.png")]
    [MacroParameters(ParameterName = "StartDecelerationZone", KeyName = "R", UnitType = EnumUnitType.Angle, ParameterType = typeof(double), Name = "ISOAnalyzerStartdecelerationZoneName", Description = "ISOAnalyzerStartDecelerationZoneDescription", DefaultText= "70", IsOptional = true, LineOrder = 14, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G964_R_PTO.png")]    
    [MacroParameters(ParameterName = "StartAccelerationZone", KeyName = "Q", UnitType = EnumUnitType.Angle, ParameterType = typeof(double), Name = "ISOAnalyzerStartAccelerationZoneName", Description = "ISOAnalyzerStartAccelerationZoneDescription", DefaultText = "50", IsOptional = true, LineOrder = 13, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G964_Q_PTO.png")]    
    [MacroParameters(ParameterName = "EllipsePrecision", KeyName = "E", UnitType = EnumUnitType.None, ParameterType = typeof(int), Name = "ISOAnalyzerEllipsePrecisionName", Description = "ISOAnalyzerEllipsePrecisionDescription", IsOptional = true, LineOrder = 15, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G964_E_PTO.png")]
    [MacroParameters(ParameterName = "DecelerationAnticipe", KeyName = "T", UnitType = EnumUnitType.Time, ParameterType = typeof(double), Name = "ISOAnalyzerAnticipedDecelerationName", Description = "ISOAnalyzerAnticipedDecelerationDescription", IsOptional = true, LineOrder = 16, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/void.png")]
    public class G964_TrochoidalTurning : MacroFunctionBase
    {
        #region Members
        // Converted to the current unit and passed to two helpers in ComputeTrochoidParameters,
        // which give the taper rate and the scale applied to the Z factor.
        private double m_EllipseAngle;
        private int m_EllipsePrecision; //!< ISOAnalyzerEllipsePrecisionDescription
        private double m_EndPointX; //!< ISOAnalyzerEndPointXDescription
        private double m_EndPointZ; //!< ISOAnalyzerEndPointZDescription
        private double m_FeedSpeed; //!< ISOAnalyzerMoveFunctionFeedName
        private int m_WithTimeOptimization; //!< ISOAnalyzerWithTimeOptimizationDescription
        // Feed written with each move. It starts at FeedSpeed, and when time optimization is on
        // ComputeFeed replaces it at every point; the acceleration ramp reads the previous value
        // back, so the ramp compounds from point to point.
        private double m_CurrentFeed;
        private double m_EllipseSizeX; //!< ISOAnalyzerEllipseSizeXDescription
        // X factor: EllipseSizeX divided by a stored constant. It multiplies the SingletonHolder23
        // term that gives the X offset, and it also sets the final X retract in FinishCycle.
        private double m_TrochoidAParameter;
        private double m_EllipseSizeZ; //!< ISOAnalyzerEllipseSizeZDescription
        // Z factor: EllipseSizeZ divided by a stored constant, then multiplied once by
        // m_dTrochoidTaperScale. GetTargetZ adds it as a fixed shift on top of the cosine term.
        private double m_TrochoidBParameter;
        private double m_StartPointZ; //!< ISOAnalyzerStartPointZDescription
        // Multiplies the Z offset inside the loops; derived from m_EllipseAngle through
        // InstanceHolder0603.Invert.
        private double m_dTrochoidTaperRate;
        // Applied once to m_TrochoidBParameter in ComputeTrochoidParameters.
        private double m_dTrochoidTaperScale;
        // Angle added per step: a stored constant divided by points per revolution, times
        // m_Direction.
        private double m_AngleIncrement;
        // Point counter within the current loop. It is multiplied by m_AngleIncrement to get the
        // angle, and it is compared with the zone-derived step window.
        private int m_dStep;
        // Threshold compared with the absolute current angle. Points below it are written
        // directly; the phase logic can change it by a stored amount.
        private double m_dFeedTime;
        // Loop state. It selects the fixed or angle-driven X term, triggers resets, and marks the
        // end of a loop when it reaches a stored value.
        private int m_Phase;
        // Current angle, always m_AngleIncrement times m_dStep for the point being processed.
        private double m_dAngleEnCours;
        // X offset of the current point, read by GetTargetX.
        private double m_EllipseXOffset;
        // Z offset of the current point (the cosine term times the Z factor), read by GetTargetZ.
        private double m_EllipseZOffset;
        // Holds the X term first and is then overwritten with a Z-based value within the same
        // point.
        private double m_dTrochoidTaperAngle;
        private double m_IncrementZ; //!< ISOAnalyzerIncrementBetweenTwoEllipseDescription
        // Accumulated Z advance. GetTargetZ subtracts it, so every increase moves the whole loop
        // toward EndPointZ.
        private double m_TrochoidCParameter;
        private double m_AnticipeTime; //!< ISOAnalyzerAnticipedDecelerationDescription 
        private double m_StartDecelerationZone; //!< ISOAnalyzerStartDecelerationZoneDescription
        private double m_StartAccelerationZone; //!< ISOAnalyzerStartAccelerationZoneDescription
        private int m_ModeType; //!< ISOAnalyzerWorkingModeDescription
        private int m_TurningType; //!< ISOAnalyzerTurningTypeDescription
        // Per-point growth of m_FinishingOffset in AnalyzeTypes23: the retract distance spread
        // over one revolution's points.
        private double m_FinishingStep;
        // Extra Z shift added by GetTargetZ. It grows during each AnalyzeTypes23 loop and is reset
        // at the start of each loop.
        private double m_FinishingOffset;
        private double m_RapidFeed; //!< ISOAnalyzerRapidFeedDescription
        // Backing field of LengthByRotation.
        private EnumFeedMode m_LengthByRotation;
        // Multiplier read from stored data and applied to m_AngleIncrement. Its value sets the
        // size and direction of the angle change as m_dStep grows.
        private int m_Direction = EmbeddedDataReader.ReadInt32(212868);
        private double m_DistanceRetractForFinishingDescription = EmbeddedDataReader.ReadDouble(212872); //!< ISOAnalyzerDistanceRetractForFinishingDescription
        #endregion

        #region Properties
        // Read-only to callers, because the setter is private.
        public EnumFeedMode LengthByRotation { get { return m_LengthByRotation; } private set { m_LengthByRotation = value; } }
        #endregion

        #region Methods

        // Each interpreted code element gets a fresh instance, so all per-point state fields start
        // from their initializers. WarehouseBins.Initialize binds the instance to the element
        // before it is returned.
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            G964_TrochoidalTurning functionInstance = new G964_TrochoidalTurning();
            WarehouseBins.Initialize(functionInstance, _FunctionCodeElement);
            return functionInstance;
        }
        protected override void InterpreteFunction()
        {
            TokenHolder50.Run(this);

            // The order matters. ComputeTrochoidParameters needs m_EllipsePrecision and
            // m_TrochoidBParameter from GetParameterValues, and the loops need the angle step,
            // phase and threshold that it sets.
            GetParameterValues();
            ComputeTrochoidParameters();
            PrepareConditions();

            // Only a turning type equal to the stored constant takes the per-point Z advance path.
            // Every other value, including unexpected ones, goes to AnalyzeTypes23.
            if (m_TurningType == EmbeddedDataReader.ReadInt32(211844))
            {
                AnalyzeType1();
            }
            else
            {
                AnalyzeTypes23();
            }

            // Runs after the chosen loop has returned, once FinishCycle has written its closing
            // moves.
            InstanceHolder374.Run(this);
        }

        /// <summary>
        /// Récupère les valeurs des paramètres déclarés.
        /// </summary>
        private void GetParameterValues()
        {
            // Three reusable nullable slots carry the optional numeric arguments for each
            // parameter read. They are reassigned before each use and fill different argument
            // positions from call to call, so putting one in the wrong position silently changes
            // what is passed.
            double? first = null;
            double? second = null;
            double? third = null;

            // StartPointZ gets the live Z axis position as its first optional value. That position
            // is read here, before any move is written.
            Sentinel114.Assign(ref first, GetCurrentZPosition());
            InstanceHolder1198.Invoke(this, ref m_StartPointZ, StringResources.ReadString(4852),
                new bool?(EmbeddedDataReader.ReadInt32(211848) != 0), new bool?(EmbeddedDataReader.ReadInt32(211852) != 0),
                new bool?(EmbeddedDataReader.ReadInt32(211856) != 0), new bool?(EmbeddedDataReader.ReadInt32(211860) != 0),
                first, new double?(EmbeddedDataReader.ReadDouble(211864)), new double?(EmbeddedDataReader.ReadDouble(211872)));

            // Integer parameters go through ParameterReader.Apply, which takes two flags and three
            // optional numbers instead of four flags.
            ParameterReader.Apply(this, ref m_EllipsePrecision, StringResources.ReadString(9089),
                new bool?(EmbeddedDataReader.ReadInt32(211880) != 0), new bool?(EmbeddedDataReader.ReadInt32(211884) != 0),
                new double?(EmbeddedDataReader.ReadInt32(211888)), new double?(EmbeddedDataReader.ReadInt32(211892)), new double?(EmbeddedDataReader.ReadInt32(211896)));

            ParameterReader.Apply(this, ref m_WithTimeOptimization, StringResources.ReadString(9074),
                new bool?(EmbeddedDataReader.ReadInt32(211900) != 0), new bool?(EmbeddedDataReader.ReadInt32(211904) != 0),
                new double?(EmbeddedDataReader.ReadInt32(211908)), new double?(EmbeddedDataReader.ReadDouble(211912)), new double?(EmbeddedDataReader.ReadInt32(211920)));

            Sentinel114.Assign(ref first, EmbeddedDataReader.ReadInt32(211932));
            Sentinel114.Assign(ref second, EmbeddedDataReader.ReadInt32(211936));
            Sentinel114.Assign(ref third, EmbeddedDataReader.ReadInt32(211940));
            InstanceHolder1198.Invoke(this, ref m_StartDecelerationZone, StringResources.ReadString(9098),
                new bool?(EmbeddedDataReader.ReadInt32(211924) != 0), new bool?(EmbeddedDataReader.ReadInt32(211928) != 0),
                new bool?(EmbeddedDataReader.ReadInt32(211944) != 0), new bool?(EmbeddedDataReader.ReadInt32(211948) != 0),
                first, second, third);

            Sentinel114.Assign(ref third, EmbeddedDataReader.ReadInt32(211960));
            // The acceleration zone is passed the deceleration zone plus a stored constant, so the
            // deceleration zone must be read first.
            Sentinel114.Assign(ref second, m_StartDecelerationZone + EmbeddedDataReader.ReadDouble(211964));
            Sentinel114.Assign(ref first, EmbeddedDataReader.ReadInt32(211972));
            InstanceHolder1198.Invoke(this, ref m_StartAccelerationZone, StringResources.ReadString(9101),
                new bool?(EmbeddedDataReader.ReadInt32(211952) != 0), new bool?(EmbeddedDataReader.ReadInt32(211956) != 0),
                new bool?(EmbeddedDataReader.ReadInt32(211976) != 0), new bool?(EmbeddedDataReader.ReadInt32(211980) != 0),
                third, second, first);

            Sentinel114.Assign(ref first, EmbeddedDataReader.ReadDouble(211992));
            InstanceHolder1198.Invoke(this, ref m_FeedSpeed, StringResources.ReadString(8338),
                new bool?(EmbeddedDataReader.ReadInt32(211984) != 0), new bool?(EmbeddedDataReader.ReadInt32(211988) != 0),
                new bool?(EmbeddedDataReader.ReadInt32(212000) != 0), new bool?(EmbeddedDataReader.ReadInt32(212004) != 0),
                null, first, new double?(EmbeddedDataReader.ReadDouble(212008)));

            Sentinel114.Assign(ref first, EmbeddedDataReader.ReadDouble(212024));
            InstanceHolder1198.Invoke(this, ref m_IncrementZ, StringResources.ReadString(9077),
                new bool?(EmbeddedDataReader.ReadInt32(212016) != 0), new bool?(EmbeddedDataReader.ReadInt32(212020) != 0),
                new bool?(EmbeddedDataReader.ReadInt32(212032) != 0), new bool?(EmbeddedDataReader.ReadInt32(212036) != 0),
                null, first, new double?(EmbeddedDataReader.ReadDouble(212040)));

            InstanceHolder1198.Invoke(this, ref m_EllipseSizeX, StringResources.ReadString(8329),
                new bool?(EmbeddedDataReader.ReadInt32(212048) != 0), new bool?(EmbeddedDataReader.ReadInt32(212052) != 0),
                new bool?(EmbeddedDataReader.ReadInt32(212056) != 0), new bool?(EmbeddedDataReader.ReadInt32(212060) != 0),
                null, new double?(EmbeddedDataReader.ReadDouble(212064)), new double?(EmbeddedDataReader.ReadDouble(212072)));

            InstanceHolder1198.Invoke(this, ref m_EllipseSizeZ, StringResources.ReadString(8335),
                new bool?(EmbeddedDataReader.ReadInt32(212080) != 0), new bool?(EmbeddedDataReader.ReadInt32(212084) != 0),
                new bool?(EmbeddedDataReader.ReadInt32(212088) != 0), new bool?(EmbeddedDataReader.ReadInt32(212092) != 0),
                null, new double?(EmbeddedDataReader.ReadDouble(212096)), new double?(EmbeddedDataReader.ReadDouble(212104)));

            InstanceHolder1198.Invoke(this, ref m_EndPointX, StringResources.ReadString(2879),
                new bool?(EmbeddedDataReader.ReadInt32(212112) != 0), new bool?(EmbeddedDataReader.ReadInt32(212116) != 0),
                new bool?(EmbeddedDataReader.ReadInt32(212120) != 0), new bool?(EmbeddedDataReader.ReadInt32(212124) != 0),
                null, new double?(EmbeddedDataReader.ReadDouble(212128)), new double?(EmbeddedDataReader.ReadDouble(212136)));

            InstanceHolder1198.Invoke(this, ref m_EndPointZ, StringResources.ReadString(3165),
                new bool?(EmbeddedDataReader.ReadInt32(212144) != 0), new bool?(EmbeddedDataReader.ReadInt32(212148) != 0),
                new bool?(EmbeddedDataReader.ReadInt32(212152) != 0), new bool?(EmbeddedDataReader.ReadInt32(212156) != 0),
                null, new double?(EmbeddedDataReader.ReadDouble(212160)), new double?(EmbeddedDataReader.ReadDouble(212168)));

            Sentinel114.Assign(ref first, EmbeddedDataReader.ReadInt32(212184));
            Sentinel114.Assign(ref second, EmbeddedDataReader.ReadInt32(212188));
            InstanceHolder1198.Invoke(this, ref m_AnticipeTime, StringResources.ReadString(9080),
                new bool?(EmbeddedDataReader.ReadInt32(212176) != 0), new bool?(EmbeddedDataReader.ReadInt32(212180) != 0),
                new bool?(EmbeddedDataReader.ReadInt32(212192) != 0), new bool?(EmbeddedDataReader.ReadInt32(212196) != 0),
                first, new double?(EmbeddedDataReader.ReadDouble(212200)), second);

            Sentinel114.Assign(ref second, EmbeddedDataReader.ReadInt32(212216));
            Sentinel114.Assign(ref first, EmbeddedDataReader.ReadInt32(212220));
            ParameterReader.Apply(this, ref m_ModeType, StringResources.ReadString(9083),
                new bool?(EmbeddedDataReader.ReadInt32(212208) != 0), new bool?(EmbeddedDataReader.ReadInt32(212212) != 0),
                new double?(EmbeddedDataReader.ReadInt32(212224)), second, first);

            Sentinel114.Assign(ref first, EmbeddedDataReader.ReadInt32(212236));
            Sentinel114.Assign(ref second, EmbeddedDataReader.ReadInt32(212240));
            ParameterReader.Apply(this, ref m_TurningType, StringResources.ReadString(9086),
                new bool?(EmbeddedDataReader.ReadInt32(212228) != 0), new bool?(EmbeddedDataReader.ReadInt32(212232) != 0),
                new double?(EmbeddedDataReader.ReadInt32(212244)), first, second);

            // The retract distance receives the value from CurrentUnitProvider among its optional
            // arguments.
            Sentinel114.Assign(ref second, CurrentUnitProvider.Invoke(this));
            Sentinel114.Assign(ref first, EmbeddedDataReader.ReadDouble(212256));
            Sentinel114.Assign(ref third, EmbeddedDataReader.ReadInt32(212264));
            InstanceHolder1198.Invoke(this, ref m_DistanceRetractForFinishingDescription, StringResources.ReadString(7801),
                new bool?(EmbeddedDataReader.ReadInt32(212248) != 0), new bool?(EmbeddedDataReader.ReadInt32(212252) != 0),
                new bool?(EmbeddedDataReader.ReadInt32(212268) != 0), new bool?(EmbeddedDataReader.ReadInt32(212272) != 0),
                second, first, third);

            Sentinel114.Assign(ref third, EmbeddedDataReader.ReadDouble(212284));
            Sentinel114.Assign(ref first, EmbeddedDataReader.ReadDouble(212292));
            Sentinel114.Assign(ref second, EmbeddedDataReader.ReadInt32(212300));
            InstanceHolder1198.Invoke(this, ref m_RapidFeed, StringResources.ReadString(1480),
                new bool?(EmbeddedDataReader.ReadInt32(212276) != 0), new bool?(EmbeddedDataReader.ReadInt32(212280) != 0),
                new bool?(EmbeddedDataReader.ReadInt32(212304) != 0), new bool?(EmbeddedDataReader.ReadInt32(212308) != 0),
                third, first, second);

            // When RapidFeed (J) is absent from the call and the turning type matches a stored
            // constant, the value just read is replaced by a stored rapid feed. An explicit J is
            // never overridden here.
            if (!SelfInstanceHolder093.IsParameterPresent(this, StringResources.ReadString(1480)))
            {
                if (m_TurningType == EmbeddedDataReader.ReadInt32(212312))
                    m_RapidFeed = EmbeddedDataReader.ReadDouble(212316);
            }

            // Both factors are derived here, before ComputeTrochoidParameters multiplies the Z
            // factor by the taper scale. Running that method a second time would scale it again.
            m_TrochoidAParameter = m_EllipseSizeX / EmbeddedDataReader.ReadDouble(212324);
            m_TrochoidBParameter = m_EllipseSizeZ / EmbeddedDataReader.ReadDouble(212332);
            // EndPointZ is stored as its absolute value times a stored factor, so the sign given
            // in Z is discarded. Every end test compares against this converted value.
            m_EndPointZ = PenRack.Abs(m_EndPointZ) * EmbeddedDataReader.ReadDouble(212340);
            // Feed starts at the programmed speed, so without time optimization every move uses F
            // unchanged.
            m_CurrentFeed = m_FeedSpeed;

            // A message is reported when the deceleration zone angle exceeds the acceleration zone
            // angle. Neither value is changed here.
            if (m_StartDecelerationZone > m_StartAccelerationZone)
            {
                List<object> _messageArguments = InstanceHolder1006.CreateList();
                MapperHolder.Add(_messageArguments, StringResources.ReadString(35065));
                Holder53.Report(this, StringResources.ReadString(13810), _messageArguments);
            }
        }

        /// <summary>
        /// Retourne le nombre de points par tour selon la précision de l'ellipse
        /// </summary>
        /// <returns>iReturnValue</returns>
        private int GetPointsPerRevolution()
        {
            // Default count, returned unchanged when the precision matches none of the listed
            // values.
            int iReturnValue = EmbeddedDataReader.ReadInt32(212348);
            if (m_EllipsePrecision == EmbeddedDataReader.ReadInt32(212352))
            {
                iReturnValue = EmbeddedDataReader.ReadInt32(212356);
            }
            else if (m_EllipsePrecision == 0)
            {
                iReturnValue = EmbeddedDataReader.ReadInt32(212360);
            }
            else if (m_EllipsePrecision == EmbeddedDataReader.ReadInt32(212364))
            {
                iReturnValue = EmbeddedDataReader.ReadInt32(212368);
            }
            else if (m_EllipsePrecision == EmbeddedDataReader.ReadInt32(212372))
            {
                iReturnValue = EmbeddedDataReader.ReadInt32(212376);
            }
            else if (m_EllipsePrecision == EmbeddedDataReader.ReadInt32(212380))
            {
                iReturnValue = EmbeddedDataReader.ReadInt32(212384);
            }
            else if (m_EllipsePrecision == EmbeddedDataReader.ReadInt32(212388))
            {
                iReturnValue = EmbeddedDataReader.ReadInt32(212392);
            }
            else if (m_EllipsePrecision == EmbeddedDataReader.ReadInt32(212396))
            {
                iReturnValue = EmbeddedDataReader.ReadInt32(212400);
            }
            else
            {
                // An unlisted precision reports a message. The loops and ComputeFeed call this
                // method repeatedly, so the report repeats on each call.
                Holder53.Report(this, StringResources.ReadString(12811), null);
            }
            return iReturnValue;
        }
        /// <summary>
        /// Lit la position courante de l'axe Z
        /// </summary>
        /// <returns>position de l'axe</returns>
        private double GetCurrentZPosition()
        {
            // The same resource string also names the EndPointZ parameter.
            string _registerBaseName = StringResources.ReadString(3165);
            string _registerName;
            AxisRegister _currentPosition;
            // The axis index is evaluated in the current interpretation context and then formatted
            // into the base name to find the register.
            double _axisIndex = QueueHolder.Evaluate(InstanceHolder0392.GetContext(this), EmbeddedDataReader.ReadInt32(212424), EmbeddedDataReader.ReadDouble(212428), EmbeddedDataReader.ReadInt32(212436) != 0, EmbeddedDataReader.ReadInt32(212440) != 0);
            _registerName = SingletonHolder1074.Format(_registerBaseName, SingletonHolder1002.Box(ref _axisIndex));
            _currentPosition = InstanceHolder0574.FindAxisRegister(this, _registerName);
            // The position is read on every call rather than cached, so each end test sees the
            // register as it stands at that moment.
            return ToolHolder.ReadAxisPosition(this, _currentPosition);
        }
        private void ComputeTrochoidParameters()
        {
            // Rate and scale both come from m_EllipseAngle converted to the current unit. The rate
            // later multiplies the Z offset, and the scale is applied once to the Z factor.
            m_dTrochoidTaperRate = InstanceHolder0603.Invert(InstanceHolder1213.ConvertToUnit(this, m_EllipseAngle));
            m_dTrochoidTaperScale = SingletonHolder23.Invoke(InstanceHolder1213.ConvertToUnit(this, m_EllipseAngle));
            m_TrochoidBParameter *= m_dTrochoidTaperScale;
            // For example, with 100 points per revolution each step adds one hundredth of the
            // stored constant, signed and scaled by m_Direction.
            m_AngleIncrement = EmbeddedDataReader.ReadDouble(212444) / GetPointsPerRevolution() * m_Direction;
            // Starting values for the step counter, angle threshold and phase. The loops reset
            // them to other stored values at each new loop.
            m_dStep = EmbeddedDataReader.ReadInt32(212452);
            m_dFeedTime = EmbeddedDataReader.ReadDouble(212456);
            m_Phase = EmbeddedDataReader.ReadInt32(212464);
        }
        private void PrepareConditions()
        {
            // Both preparation calls run after all parameters and derived values are set and
            // before any move is written.
            SingletonHolder0873.Prepare(this);
            InstanceHolder1236.Invoke(this);
        }
        private void AnalyzeType1()
        {
            // Z advance per point is IncrementZ spread over one revolution. For example,
            // IncrementZ 2 with 100 points adds 0.02 to m_TrochoidCParameter each pass.
            double dStep = m_IncrementZ / GetPointsPerRevolution();
            double? targetZ = null;
            double? feed = null;

            // There is no loop condition; only the two tests in the end-of-loop block further down
            // can leave.
            while (true)
            {
                m_TrochoidCParameter += dStep;

                m_dAngleEnCours = m_AngleIncrement * m_dStep;

                // At or below a stored phase, the X term uses a fixed argument instead of the
                // current angle, so m_EllipseXOffset stays constant while the phase is low.
                if (m_Phase <= EmbeddedDataReader.ReadInt32(212468))
                {
                    m_dTrochoidTaperAngle = SingletonHolder23.Invoke(EmbeddedDataReader.ReadDouble(212472)) * m_TrochoidAParameter;
                }
                else
                {
                    m_dTrochoidTaperAngle = SingletonHolder23.Invoke(m_dAngleEnCours) * m_TrochoidAParameter;
                }
                // Feed is recomputed only when the time optimization flag matches a stored value.
                // CheckDecelerationZone runs first because it can move the zone that ComputeFeed
                // tests.
                if (m_WithTimeOptimization == EmbeddedDataReader.ReadInt32(212480))
                {
                    CheckDecelerationZone();
                    m_CurrentFeed = ComputeFeed();
                }

                m_EllipseXOffset = m_dTrochoidTaperAngle * EmbeddedDataReader.ReadDouble(212484);
                m_EllipseZOffset = InstanceHolder102.Cosine(m_dAngleEnCours) * m_TrochoidBParameter;
                m_dTrochoidTaperAngle = m_EllipseZOffset * m_dTrochoidTaperRate + m_StartPointZ;

                // Points whose absolute angle is still below the threshold are tested for writing
                // directly; otherwise the phase logic runs first.
                if (PenRack.Abs(m_dAngleEnCours) < m_dFeedTime)
                {
                    // A point is written only while its Z target is greater than EndPointZ, so
                    // parts of a loop past the end are dropped.
                    if (GetTargetZ() > m_EndPointZ)
                    {
                        // When ModeType equals a stored value, points whose step lies in the
                        // window are skipped; any other mode writes them all. The window runs from
                        // the deceleration-zone step up to the acceleration-zone step, where each
                        // zone step is the zone angle divided by a stored constant times points
                        // per revolution.
                        if (m_ModeType != EmbeddedDataReader.ReadInt32(212492)
                            || !(m_dStep >= GetPointsPerRevolution() * (m_StartDecelerationZone / EmbeddedDataReader.ReadDouble(212496)))
                            || !(m_dStep < GetPointsPerRevolution() * (m_StartAccelerationZone / EmbeddedDataReader.ReadDouble(212504))))
                        {
                            double? targetX = new double?(GetTargetX());
                            Sentinel114.Assign(ref targetZ, GetTargetZ());
                            Sentinel114.Assign(ref feed, m_CurrentFeed);
                            // Only X, Z and feed are passed; every other slot is null.
                            SingletonHolder0444.Write(this, targetX, null, targetZ, null, null, null, null, null, null, null, null, feed, null, null, null);
                        }
                    }
                }
                else if (m_Phase == EmbeddedDataReader.ReadInt32(212512))
                {
                    m_dStep = EmbeddedDataReader.ReadInt32(212516);
                    m_dFeedTime = EmbeddedDataReader.ReadDouble(212520);
                    m_Phase = EmbeddedDataReader.ReadInt32(212528);
                }
                else
                {
                    // Below a stored phase, the phase is advanced through SingletonHolder1224 and
                    // cast to int. At or above it, a matching phase is first replaced, then
                    // advanced, and the angle threshold changes by a stored amount.
                    if (m_Phase < EmbeddedDataReader.ReadInt32(212532))
                    {
                        m_Phase = (int)SingletonHolder1224.Invoke(m_Phase + EmbeddedDataReader.ReadDouble(212536));
                    }
                    else
                    {
                        if (m_Phase == EmbeddedDataReader.ReadInt32(212544))
                        {
                            m_Phase = EmbeddedDataReader.ReadInt32(212548);
                        }
                        m_Phase = (int)SingletonHolder1224.Invoke(m_Phase + EmbeddedDataReader.ReadDouble(212552));
                        m_dFeedTime = EmbeddedDataReader.ReadDouble(212560) + m_dFeedTime;
                    }
                    // After the phase update, the point is written under the same Z and mode tests
                    // as the direct branch.
                    if (GetTargetZ() > m_EndPointZ)
                    {
                        if (m_ModeType != EmbeddedDataReader.ReadInt32(212568)
                            || !(m_dStep >= GetPointsPerRevolution() * (m_StartDecelerationZone / EmbeddedDataReader.ReadDouble(212572)))
                            || !(m_dStep < GetPointsPerRevolution() * (m_StartAccelerationZone / EmbeddedDataReader.ReadDouble(212580))))
                        {
                            double? targetX = new double?(GetTargetX());
                            Sentinel114.Assign(ref targetZ, GetTargetZ());
                            Sentinel114.Assign(ref feed, m_CurrentFeed);
                            SingletonHolder0444.Write(this, targetX, null, targetZ, null, null, null, null, null, null, null, null, feed, null, null, null);
                        }
                    }
                }
                // The counter advances after every point, whether or not a move was written.
                m_dStep += EmbeddedDataReader.ReadInt32(212588);

                // Reaching this phase ends one loop. The cycle stops if one more IncrementZ from
                // the current Z would reach EndPointZ; otherwise the state restarts and
                // IsEndPositionReached gets a second chance to stop.
                if (m_Phase == EmbeddedDataReader.ReadInt32(212592))
                {
                    if (GetCurrentZPosition() - m_IncrementZ <= m_EndPointZ)
                    {
                        break;
                    }
                    m_dStep = EmbeddedDataReader.ReadInt32(212596);
                    m_dFeedTime = EmbeddedDataReader.ReadDouble(212600);
                    m_Phase = EmbeddedDataReader.ReadInt32(212608);
                    if (IsEndPositionReached())
                    {
                        break;
                    }
                }
            }

            // This path passes its own stored angle to FinishCycle, and AnalyzeTypes23 passes
            // another.
            FinishCycle(EmbeddedDataReader.ReadDouble(212612));
        }
        private void AnalyzeTypes23()
        {
            // Example: a retract distance of 1 with 50 points adds 0.02 per point, so over one
            // revolution of points GetTargetZ is shifted by the full retract distance.
            m_FinishingStep = m_DistanceRetractForFinishingDescription / GetPointsPerRevolution();
            double? first = null;
            double? second = null;

            do
            {
                // Each loop restarts the finishing offset from a stored value and advances the Z
                // base by a whole IncrementZ at once, instead of per point.
                m_FinishingOffset = EmbeddedDataReader.ReadDouble(212620);
                m_TrochoidCParameter += m_IncrementZ;
                // The inner loop traces one loop point by point, with the same angle, feed, phase
                // and write logic as AnalyzeType1. It ends when the phase reaches a stored value.
                do
                {
                    m_FinishingOffset += m_FinishingStep;

                    m_dAngleEnCours = m_AngleIncrement * m_dStep;

                    if (m_Phase <= EmbeddedDataReader.ReadInt32(212628))
                    {
                        m_dTrochoidTaperAngle = SingletonHolder23.Invoke(EmbeddedDataReader.ReadDouble(212632)) * m_TrochoidAParameter;
                    }
                    else
                    {
                        m_dTrochoidTaperAngle = SingletonHolder23.Invoke(m_dAngleEnCours) * m_TrochoidAParameter;
                    }
                    if (m_WithTimeOptimization == EmbeddedDataReader.ReadInt32(212640))
                    {
                        CheckDecelerationZone();
                        m_CurrentFeed = ComputeFeed();
                    }

                    m_EllipseXOffset = m_dTrochoidTaperAngle * EmbeddedDataReader.ReadDouble(212644);
                    m_EllipseZOffset = InstanceHolder102.Cosine(m_dAngleEnCours) * m_TrochoidBParameter;
                    m_dTrochoidTaperAngle = m_EllipseZOffset * m_dTrochoidTaperRate + m_StartPointZ;

                    if (PenRack.Abs(m_dAngleEnCours) < m_dFeedTime)
                    {
                        if (GetTargetZ() > m_EndPointZ)
                        {
                            if (m_ModeType != EmbeddedDataReader.ReadInt32(212652)
                                || !(m_dStep >= GetPointsPerRevolution() * (m_StartDecelerationZone / EmbeddedDataReader.ReadDouble(212656)))
                                || !(m_dStep < GetPointsPerRevolution() * (m_StartAccelerationZone / EmbeddedDataReader.ReadDouble(212664))))
                            {
                                double? targetX = new double?(GetTargetX());
                                // Here first holds Z and second holds the feed; the other branch
                                // swaps them. Each Write call must therefore pass the pair in the
                                // matching positions.
                                Sentinel114.Assign(ref first, GetTargetZ());
                                Sentinel114.Assign(ref second, m_CurrentFeed);
                                SingletonHolder0444.Write(this, targetX, null, first, null, null, null, null, null, null, null, null, second, null, null, null);
                            }
                        }
                    }
                    else if (m_Phase == EmbeddedDataReader.ReadInt32(212672))
                    {
                        m_dStep = EmbeddedDataReader.ReadInt32(212676);
                        m_dFeedTime = EmbeddedDataReader.ReadDouble(212680);
                        m_Phase = EmbeddedDataReader.ReadInt32(212688);
                    }
                    else
                    {
                        if (m_Phase < EmbeddedDataReader.ReadInt32(212692))
                        {
                            m_Phase = (int)SingletonHolder1224.Invoke(m_Phase + EmbeddedDataReader.ReadDouble(212696));
                        }
                        else
                        {
                            if (m_Phase == EmbeddedDataReader.ReadInt32(212704))
                            {
                                m_Phase = EmbeddedDataReader.ReadInt32(212708);
                            }
                            m_Phase = (int)SingletonHolder1224.Invoke(m_Phase + EmbeddedDataReader.ReadDouble(212712));
                            m_dFeedTime = EmbeddedDataReader.ReadDouble(212720) + m_dFeedTime;
                        }

                        if (GetTargetZ() > m_EndPointZ)
                        {
                            if (m_ModeType != EmbeddedDataReader.ReadInt32(212728)
                                || !(m_dStep >= GetPointsPerRevolution() * (m_StartDecelerationZone / EmbeddedDataReader.ReadDouble(212732)))
                                || !(m_dStep < GetPointsPerRevolution() * (m_StartAccelerationZone / EmbeddedDataReader.ReadDouble(212740))))
                            {
                                double? targetX = new double?(GetTargetX());
                                Sentinel114.Assign(ref second, GetTargetZ());
                                Sentinel114.Assign(ref first, m_CurrentFeed);
                                SingletonHolder0444.Write(this, targetX, null, second, null, null, null, null, null, null, null, null, first, null, null, null);
                            }
                        }
                    }

                    m_dStep += EmbeddedDataReader.ReadInt32(212748);

                } while (m_Phase != EmbeddedDataReader.ReadInt32(212752));

                // The cycle stops when the current Z minus the increment and the retract distance
                // is no longer above EndPointZ. For example, Z 10, I 2, M 1 and end 7 gives 7,
                // which is not above 7, so it stops.
                if (!(GetCurrentZPosition() - m_IncrementZ - m_DistanceRetractForFinishingDescription > m_EndPointZ))
                {
                    break;
                }
                // Otherwise, a move carrying minus (IncrementZ plus retract distance) is written
                // at the current feed, in a different argument position from the absolute Z
                // target. The loop state then restarts.
                Sentinel114.Assign(ref first, -m_IncrementZ - m_DistanceRetractForFinishingDescription);
                Sentinel114.Assign(ref second, m_CurrentFeed);
                SingletonHolder0444.Write(this, null, null, null, null, null, null, null, null, first, null, null, second, null, null, null);
                m_dStep = EmbeddedDataReader.ReadInt32(212756);
                m_dFeedTime = EmbeddedDataReader.ReadDouble(212760);
                m_Phase = EmbeddedDataReader.ReadInt32(212768);
            } while (!IsEndPositionReached());

            FinishCycle(EmbeddedDataReader.ReadDouble(212772));
        }
        /// <summary>
        /// Termine le cycle : déplacement à la position finale en Z, rotation puis retrait en X
        /// </summary>
        private void FinishCycle(double dAngle)
        {
            // SerializerHolder.Invoke runs before the closing moves. The moves use the last
            // m_CurrentFeed, which may differ from F when time optimization was on.
            SerializerHolder.Invoke(this);
            double? endZ = null;
            Sentinel114.Assign(ref endZ, m_EndPointZ);
            double? feed = null;
            Sentinel114.Assign(ref feed, m_CurrentFeed);
            SingletonHolder0444.Write(this, null, null, endZ, null, null, null, null, null, null, null, null, feed, null, null, null);
            // The angle argument comes from the caller. The call comes after the move to EndPointZ
            // and before the X retract.
            SelfHolder0242.Invoke(this, new double?(dAngle));
            // The retract X is EndPointX plus the X factor scaled by two stored constants,
            // independent of the last point's offsets.
            double? targetX = new double?(m_TrochoidAParameter * EmbeddedDataReader.ReadDouble(212780) * EmbeddedDataReader.ReadDouble(212788) + m_EndPointX);
            Sentinel114.Assign(ref feed, m_CurrentFeed);
            SingletonHolder0444.Write(this, targetX, null, null, null, null, null, null, null, null, null, null, feed, null, null, null);
        }
        private double GetTargetX()
        {
            double _dTargetX;
            // Shifts the current X offset by the X factor times a stored constant, scales the
            // result by another constant and places it relative to EndPointX. Because it reads
            // m_EllipseXOffset, it must follow that offset's update for the current point.
            _dTargetX = (m_EllipseXOffset - m_TrochoidAParameter * EmbeddedDataReader.ReadDouble(212796)) * EmbeddedDataReader.ReadDouble(212804) + m_EndPointX;
            return _dTargetX;
        }
        private double GetTargetZ()
        {
            double _dTargetZ;
            // Example: Z factor 2, start 10, advance 3 and finishing offset 0. A Z offset of -2
            // gives 7 and +2 gives 11, so the loop spans twice the Z factor.
            _dTargetZ = m_EllipseZOffset + m_TrochoidBParameter + m_StartPointZ - m_TrochoidCParameter + m_FinishingOffset;
            return _dTargetZ;
        }
        private double ComputeFeed()
        {
            // Outside both windows the programmed feed is kept.
            double _EndTaperTroichoid = m_FeedSpeed;

            // Takes the first channel of the selected machine for which IsSpindleChannel holds.
            // Its FeedMode decides whether the anticipation value is divided.
            KeyValuePair<int, InterpretationDataChannel> _currentPair = SingletonHolder0163.SelectMachine(InstanceHolder0392.GetContext(this)).FirstOrDefault(IsSpindleChannel);
            InterpretationDataChannel _idc = SingletonHolder088.Invoke(ref _currentPair);

            // Inside the deceleration window the feed becomes AnticipeTime. It is divided by
            // InstanceHolder1.Invoke when the channel's FeedMode equals the value StaticHolder0832
            // returns.
            if (m_dStep >= GetPointsPerRevolution() * (m_StartDecelerationZone / EmbeddedDataReader.ReadDouble(212812))
                && m_dStep < GetPointsPerRevolution() * (m_StartAccelerationZone / EmbeddedDataReader.ReadDouble(212820)))
            {
                _EndTaperTroichoid = m_AnticipeTime;
                if (_idc.FeedMode == StaticHolder0832.Invoke(this))
                    _EndTaperTroichoid = m_AnticipeTime / InstanceHolder1.Invoke(this);
            }
            else if (m_dStep >= GetPointsPerRevolution() * (m_StartAccelerationZone / EmbeddedDataReader.ReadDouble(212828))
                && m_dStep < GetPointsPerRevolution())
            {
                // Ramp: removes (current minus F plus rapid) divided by the steps left. Since step
                // is below P, P minus step is at least 1. Example: current 500, F 200, rapid 100,
                // P 100, step 90 gives 500 - 400/10 = 460.
                _EndTaperTroichoid = m_CurrentFeed - ((m_CurrentFeed - m_FeedSpeed + m_RapidFeed) / (GetPointsPerRevolution() - m_dStep));
            }

            // Clamping also lifts any lower result back to F; for example, 180 with F 200 becomes
            // 200.
            if (_EndTaperTroichoid < m_FeedSpeed)
                _EndTaperTroichoid = m_FeedSpeed;

            return _EndTaperTroichoid;
        }
        /// <summary>
        /// Indique si l'Axe Z est à la position attendue de la fin de trochoide
        /// </summary>
        /// <returns>bool</returns>
        private bool IsEndPositionReached()
        {
            // Compares the current Z minus a stored margin with EndPointZ and returns one of two
            // stored flags. Both loops stop when the result is true.
            if (GetCurrentZPosition() - EmbeddedDataReader.ReadDouble(212836) >= m_EndPointZ)
            {
                return EmbeddedDataReader.ReadInt32(212844) != 0;
            }
            else
            {
                return EmbeddedDataReader.ReadInt32(212848) != 0;
            }
        }
        private void CheckDecelerationZone()
        {
            // The zone is replaced only when the current Z target is already below EndPointZ and
            // the zone is at or below a stored angle. The new value holds for the rest of the
            // cycle and shifts the windows used by ComputeFeed and the skip tests.
            if (GetTargetZ() < m_EndPointZ)
            {
                if (m_StartDecelerationZone <= EmbeddedDataReader.ReadDouble(212852))
                {
                    m_StartDecelerationZone = EmbeddedDataReader.ReadDouble(212860);
                }
            }
        }
        private bool IsSpindleChannel(KeyValuePair<int, InterpretationDataChannel> _channelPair)
        {
            // Predicate for the channel search in ComputeFeed. It compares the value
            // InstanceHolder353 takes from the pair with what Sentinel5.SelectSpindle returns in
            // the current context.
            return InstanceHolder353.Invoke(ref _channelPair) == Sentinel5.SelectSpindle(InstanceHolder0392.GetContext(this));
        }
        #endregion
    }
}
