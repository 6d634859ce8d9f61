/*
 * Builds the tool path for a G935 cycle from the block's letter parameters. It derives a sinusoid
 * from them and writes roughing passes that follow that wave toward the programmed end point, then
 * an optional finishing pass and a retract to U and W. InterpreteFunction fixes the call order,
 * because every later step reads instance fields that InitializeParameters and ComputeWaveGeometry
 * fill. TurningType chooses between stepping the cut depth along X and stepping it along Z. In
 * each direction PassesMode picks either a constant-depth while loop or a per-pass for loop that
 * recomputes Amplitude and the wave geometry on every pass. The sinusoid movers share mutable wave
 * state that ResetWave reinitialises before each pass, and each point is written relative to the
 * axis position read back through GetCurrentX and GetCurrentZ.
 */
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Macros;

using System;
using System.Collections.Generic;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    // The attributes declare eighteen letter parameters, A through W, in LineOrder; J, X, Z and F
    // are the only ones marked IsOptional = false. D and O carry DefaultText "F", which matches
    // InitializeParameters passing FeedSpeed when it reads ReturnPassesFeed and FinishPassFeed.
    // Each KeyName must match the letter string used by the reader calls and IsParameterPresent
    // checks in InitializeParameters, since those look parameters up by that letter.
    [Function(HelpIdent = "G935", Name = "ISOAnalyzerG935WaveTurning", PostProcessor = true)]
    [MacroParameters(LineOrder = 1, KeyName = "A", UnitType = Obnotec.ISIS.ISOAnalyzer.Data.EnumUnitType.None,
         ParameterName = "TurningType", IsOptional = true,
         Name = "ISOAnalyzerTurningTypeName", Description = "ISOAnalyzerTurningTypeDescription",
         ParameterType = typeof(System.Int32),
         Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G935_A_ALL.png")]
    [MacroParameters(LineOrder = 2, KeyName = "B", UnitType = Obnotec.ISIS.ISOAnalyzer.Data.EnumUnitType.None,
         ParameterName = "PassesMode", IsOptional = true,
         Name = "ISOAnalyzerPassesModeName", Description = "ISOAnalyzerPassesModeName",
         ParameterType = typeof(System.Int32),
         Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G935_B_ALL.png")]
    [MacroParameters(LineOrder = 3, KeyName = "C", UnitType = Obnotec.ISIS.ISOAnalyzer.Data.EnumUnitType.None,
         ParameterName = "MachiningOnReturnPasses", IsOptional = true,
         Name = "ISOAnalyzerMachiningOnReturnPassesName", Description = "ISOAnalyzerMachiningOnReturnPassesName",
         ParameterType = typeof(System.Int32),
         Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G935_C_ALL.png")]
    [MacroParameters(LineOrder = 4, KeyName = "D", UnitType = Obnotec.ISIS.ISOAnalyzer.Data.EnumUnitType.Feed,
         ParameterName = "ReturnPassesFeed", IsOptional = true, DefaultText = "F",
         Name = "ISOAnalyzerReturnPassesFeedName", Description = "ISOAnalyzerReturnPassesFeedName",
         ParameterType = typeof(System.Double),
         Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G935_D_ALL.png")]
    [MacroParameters(LineOrder = 5, KeyName = "E", UnitType = Obnotec.ISIS.ISOAnalyzer.Data.EnumUnitType.None,
         ParameterName = "SinusoidPrecision", IsOptional = true,
         Name = "ISOAnalyzerSinusoidPrecisionName", Description = "ISOAnalyzerSinusoidPrecisionName",
         ParameterType = typeof(System.Int32),
         Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G935_E_ALL.png")]
    [MacroParameters(LineOrder = 6, KeyName = "H", UnitType = Obnotec.ISIS.ISOAnalyzer.Data.EnumUnitType.None,
         ParameterName = "PassesNumber", IsOptional = true,
         Name = "ISOAnalyzerPassesNumberName", Description = "ISOAnalyzerPassesNumberName",
         ParameterType = typeof(System.Int32),
         Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G935_H_ALL.png")]
    [MacroParameters(LineOrder = 7, KeyName = "I", UnitType = Obnotec.ISIS.ISOAnalyzer.Data.EnumUnitType.Length,
         ParameterName = "Amplitude", IsOptional = true,
         Name = "ISOAnalyzerAmplitudeName", Description = "ISOAnalyzerAmplitudeAtRadiusDescription",
         ParameterType = typeof(System.Double),
         Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G935_I_ALL.png")]
    [MacroParameters(LineOrder = 8, KeyName = "J", UnitType = Obnotec.ISIS.ISOAnalyzer.Data.EnumUnitType.Length,
         ParameterName = "Frequency", IsOptional = false, DefaultText = "0.5",
         Name = "ISOAnalyzerFrequencyName", Description = "ISOAnalyzerFrequencyName", 
         ParameterType = typeof(System.Double),
         Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G935_J_ALL.png")]
    [MacroParameters(LineOrder = 9, KeyName = "K", UnitType = Obnotec.ISIS.ISOAnalyzer.Data.EnumUnitType.Length,
         ParameterName = "MinimalHighForChipBreak", IsOptional = true, DefaultText = "0.1",
         Name = "ISOAnalyzerMinimalHighForChipBreakName", Description = "ISOAnalyzerMinimalHighForChipBreakAtRadiusDescription",
         ParameterType = typeof(System.Double),
         Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G935_K_ALL.png")]
    [MacroParameters(LineOrder = 10, KeyName = "X", UnitType = Obnotec.ISIS.ISOAnalyzer.Data.EnumUnitType.Length,
         ParameterName = "EndPointX", IsOptional = false,
         Name = "ISOAnalyzerPointXName", Description = "ISOAnalyzerPointXName", 
         ParameterType = typeof(System.Double),
         Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G935_X_ALL.png")]
    [MacroParameters(LineOrder = 11, KeyName = "Z", UnitType = Obnotec.ISIS.ISOAnalyzer.Data.EnumUnitType.Length,
         ParameterName = "EndPointZ", IsOptional = false,
         Name = "ISOAnalyzerPointZName", Description = "ISOAnalyzerPointZName", 
         ParameterType = typeof(System.Double),
         Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G935_Z_ALL.png")]
    [MacroParameters(LineOrder = 12, KeyName = "F", UnitType = Obnotec.ISIS.ISOAnalyzer.Data.EnumUnitType.Feed,
         ParameterName = "FeedSpeed", IsOptional = false,
         Name = "ISOAnalyzerMoveFunctionFeedName", Description = "ISOAnalyzerMoveFunctionFeedName",
         ParameterType = typeof(System.Double),
         Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G935_F_ALL.png")]
    [MacroParameters(LineOrder = 13, KeyName = "N", UnitType = Obnotec.ISIS.ISOAnalyzer.Data.EnumUnitType.None,
         ParameterName = "WithFinishPass", IsOptional = true,
         Name = "ISOAnalyzerWithFinishPassName", Description = "ISOAnalyzerWithFinishPassDescription", 
         ParameterType = typeof(System.Int32),
         Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G935_N_ALL.png")]
    [MacroParameters(LineOrder = 14, KeyName = "O", UnitType = Obnotec.ISIS.ISOAnalyzer.Data.EnumUnitType.Feed,
         ParameterName = "FinishPassFeed", IsOptional = true, DefaultText = "F",
         Name = "ISOAnalyzerFinishPassFeedName", Description = "ISOAnalyzerFinishPassFeedDescription", 
         ParameterType = typeof(System.Double),
         Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G935_O_ALL.png")]
    [MacroParameters(LineOrder = 15, KeyName = "Q", UnitType = Obnotec.ISIS.ISOAnalyzer.Data.EnumUnitType.Length,
         ParameterName = "FinishPassHeightOnDiameter", IsOptional = true,
         Name = "ISOAnalyzerFinishPassHeightOnDiameterName", Description = "ISOAnalyzerFinishPassHeightOnDiameterAtRadiusDescription",
         ParameterType = typeof(System.Double),
         Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G935_Q_ALL.png")]
    [MacroParameters(LineOrder = 16, KeyName = "R", UnitType = Obnotec.ISIS.ISOAnalyzer.Data.EnumUnitType.Length,
         ParameterName = "FinishPassHeightOnFace", IsOptional = true,
         Name = "ISOAnalyzerFinishPassHeightOnFaceName", Description = "ISOAnalyzerFinishPassHeightOnFaceDescription",
         ParameterType = typeof(System.Double),
         Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G935_R_ALL.png")]
    [MacroParameters(LineOrder = 17, KeyName = "U", UnitType = Obnotec.ISIS.ISOAnalyzer.Data.EnumUnitType.Length,
         ParameterName = "RetractToolPositionX", IsOptional = true,
         Name = "ISOAnalyzerRetractToolPositionXName", Description = "ISOAnalyzerRetractToolPositionXDescription",
         ParameterType = typeof(System.Double),
         Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G935_U_ALL.png")]
    [MacroParameters(LineOrder = 18, KeyName = "W", UnitType = Obnotec.ISIS.ISOAnalyzer.Data.EnumUnitType.Length,
         ParameterName = "RetractToolPositionZ", IsOptional = true,
         Name = "ISOAnalyzerRetractToolPositionZName", Description = "ISOAnalyzerRetractToolPositionZDescription",
         ParameterType = typeof(System.Double),
         Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G935_W_ALL.png")]
    public partial class G935_PP_WaveTurning : MacroFunctionBase
    {
        #region Attributi

        // Re-read from embedded data each time ComputeWaveGeometry runs and stored unconverted;
        // every use passes it through InstanceHolder1213.ConvertToUnit before Cosine or
        // SingletonHolder23.
        private double InclinationAngle;
        private int SinusoidPrecision;      //E
        private double EndPointX;           //X
        private double EndPointZ;           //Z
        private double FeedSpeed;           //F
        private double Amplitude;           //I
        private double Frequency;           //J
        // Axis positions captured at the start of InitializeParameters, before any cycle move;
        // they feed the X, Z, U and W reads, the default amplitude, the distances, the first-pass
        // positions and the final retract targets.
        private double StartPointZ;
        private double StartPointX;
        // Amplitude scaled by one embedded divisor and two embedded factors in
        // ComputeWaveGeometry, then split into PrimaryAmplitude and SecondaryAmplitude by the
        // inclination angle.
        private double WaveAmplitude;
        // The travelled length divided by Frequency; it can be fractional, and both sinusoid loops
        // run until WaveProgress reaches it.
        private double WaveCount;
        // Integer read from embedded data; the step division that uses it runs in double
        // arithmetic because the wave values are doubles.
        private int PrimaryDivisor;
        private double SecondaryAmplitude;
        private double PrimaryAmplitude;
        private double PrimaryWavelength;
        private double PrimaryWaveEnd;
        private double SecondaryWavelength;
        private double SecondaryWaveEnd;
        // Per-point deltas written as relative moves: the difference between the current and
        // previous wave values, not absolute positions.
        private double PrimaryStep;
        private double SecondaryStep;
        // Last computed wave positions, updated even for points whose move the end-limit test
        // suppressed.
        private double PreviousPrimaryWave;
        private double PreviousSecondaryWave;
        // Progress in wave units: it grows by WaveStep per point and is replaced by a
        // FloorCalculator result at each wave boundary.
        private double WaveProgress;
        // Point counter inside the current wave, reset once it reaches GetPointsPerWave().
        private int PointIndex;
        private double WaveStep;
        private double PhaseStep;
        private double PrimaryWave;
        private double SecondaryWave;
        private double Phase;
        private double DistanceZ;
        private int TurningType;            //A
        private int PassesMode;             //B
        private int FinishPass;             //N
        private int PassesNumber;           //H
        private double FinishPassHeightOnDiameter;  //Q
        private double FinishPassHeightOnFace;      //R
        private double FinishPassFeed;      //O
        private double RetractToolPositionX;    //U
        private double RetractToolPositionZ;    //W
        private double MinimalHighForChipBreak; //K
        private double FirstPassX;
        private double CurrentPassX;
        private double PassDepthX;
        // Incremented in ResetWave at the start of every sinusoid pass and not reset by this
        // class, so it counts passes across the cycle and fixes the direction sign for a whole
        // pass.
        private int WaveCounter;
        // Copy of K taken at the end of InitializeParameters for the first-pass positions and
        // PassDepthX/Z; the per-pass loops use MinimalHighForChipBreak directly.
        private double ChipBreakOverlap;
        // Depth already taken by the per-pass loops; it starts at zero because CreateInstance
        // builds a fresh object for each element.
        private double CumulatedDepth;
        private double Wavelength;
        private int MachiningOnReturnPasses;    //C
        private double ReturnPassesFeed;    //D
        private double CurrentPassZ;
        private double FirstPassZ;
        private double PassDepthZ;
        private double DistanceX;
        // Field initialisers run at construction, so each instance reads these once. FeedThreshold
        // selects the motion mode in PrepareMachining and MachineFinishPass, RetractAngle drives
        // the constant-depth retracts, and PassDepthFactor scales GetPassDepthX.
        private double RetractAngle = ServiceLocator.EmbeddedDataReader.ReadDouble(131836);
        private double FeedThreshold = ServiceLocator.EmbeddedDataReader.ReadDouble(131844);
        private double PassDepthFactor = ServiceLocator.EmbeddedDataReader.ReadDouble(131852);

        #endregion

        #region Inizializzazione

        /// <summary>
        /// 	Crea una nuova istanza con valori per impostazione predefinita
        /// </summary>
        public G935_PP_WaveTurning() : base()
        {
        }

        /// <summary>
        /// 	Crea una nuova istanza del tipo <see cref="G935_PP_WaveTurning"/> tramite un token di funzione
        /// </summary>
        /// <param name="_FunctionCodeElement">
        /// 	Token di funzione per la costruzione dei dati con cui creare l'istanza di funzione
        /// </param>
        /// <returns>
        /// 	Nuova istanza del tipo <see cref="G935_PP_WaveTurning"/>
        /// </returns>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            // A new object per code element lets parameter fields and pass state such as
            // WaveCounter and CumulatedDepth start from their defaults instead of carrying values
            // over from an earlier element.
            G935_PP_WaveTurning result = new G935_PP_WaveTurning();
            // Fills the new instance from the element before it is returned; the parameter reads
            // in InitializeParameters later take this instance as their source.
            result.SetupByToken(_FunctionCodeElement);

            return result;
        }
        #endregion

        #region IInterpretableCycle Implementazione

        /// <summary>
        /// 	Interpreta la funzione
        /// </summary>
        protected override void InterpreteFunction()
        {
            // MacroBegin and MacroEnd bracket everything the cycle writes. InitializeParameters
            // must come first, because ComputeWaveGeometry reads Amplitude, Frequency, both points
            // and ChipBreakOverlap. PrepareMachining must precede the passes, because it issues
            // the motion-mode and reset calls before the first move.
            MacroBegin(this);

            InitializeParameters();
            ComputeWaveGeometry();
            PrepareMachining();

            // The forward branch steps the depth along X and runs the wave along Z; the other
            // branch steps along Z and runs the wave along X. Both branches can end with the
            // finishing pass.
            if (TurningType == ServiceLocator.EmbeddedDataReader.ReadInt32(130564))
            {
                ManageForwardPasses();
            }
            else
            {
                ManageReturningPasses();
            }

            // Runs after either branch whatever the pass count, so the tool reaches U and W even
            // when no roughing pass was written.
            RetractTool();

            MacroEnd(this);          
        }

        #endregion

        #region Support Method

        /// <summary>
        /// 	Reads and checks the cycle parameters
        /// </summary>
        private void InitializeParameters()
        {
            StartPointZ = GetCurrentZ();
            StartPointX = GetCurrentX();

            ServiceLocator.ParameterReader.Apply(this, ref TurningType, "A", ServiceLocator.EmbeddedDataReader.ReadInt32(130568) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(130572) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(130576), ServiceLocator.EmbeddedDataReader.ReadInt32(130580), ServiceLocator.EmbeddedDataReader.ReadInt32(130584));
            ServiceLocator.ParameterReader.Apply(this, ref PassesMode, "B", ServiceLocator.EmbeddedDataReader.ReadInt32(130588) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(130592) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(130596), ServiceLocator.EmbeddedDataReader.ReadInt32(130600), ServiceLocator.EmbeddedDataReader.ReadInt32(130604));
            ServiceLocator.ParameterReader.Apply(this, ref MachiningOnReturnPasses, "C", ServiceLocator.EmbeddedDataReader.ReadInt32(130608) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(130612) != 0, ServiceLocator.EmbeddedDataReader.ReadDouble(130616), ServiceLocator.EmbeddedDataReader.ReadDouble(130624), ServiceLocator.EmbeddedDataReader.ReadInt32(130632));
            ServiceLocator.ParameterReader.Apply(this, ref SinusoidPrecision, "E", ServiceLocator.EmbeddedDataReader.ReadInt32(130636) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(130640) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(130644), ServiceLocator.EmbeddedDataReader.ReadInt32(130648), ServiceLocator.EmbeddedDataReader.ReadInt32(130652));
            ServiceLocator.InstanceHolder1198.Invoke(this, ref EndPointX, "X", ServiceLocator.EmbeddedDataReader.ReadInt32(130656) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(130660) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(130664) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(130668) != 0, null, ServiceLocator.EmbeddedDataReader.ReadDouble(130672), StartPointX);
            ServiceLocator.InstanceHolder1198.Invoke(this, ref EndPointZ, "Z", ServiceLocator.EmbeddedDataReader.ReadInt32(130680) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(130684) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(130688) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(130692) != 0, null, ServiceLocator.EmbeddedDataReader.ReadDouble(130696), StartPointZ);
            ServiceLocator.InstanceHolder1198.Invoke(this, ref FinishPassHeightOnDiameter, "Q", ServiceLocator.EmbeddedDataReader.ReadInt32(130704) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(130708) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(130728) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(130732) != 0, ServiceLocator.EmbeddedDataReader.ReadDouble(130712), ServiceLocator.EmbeddedDataReader.ReadDouble(130720), ServiceLocator.EmbeddedDataReader.ReadDouble(130736));
            ServiceLocator.InstanceHolder1198.Invoke(this, ref FinishPassHeightOnFace, "R", ServiceLocator.EmbeddedDataReader.ReadInt32(130744) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(130748) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(130768) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(130772) != 0, ServiceLocator.EmbeddedDataReader.ReadDouble(130752), ServiceLocator.EmbeddedDataReader.ReadDouble(130760), ServiceLocator.EmbeddedDataReader.ReadDouble(130776));
            ServiceLocator.ParameterReader.Apply(this, ref PassesNumber, "H", ServiceLocator.EmbeddedDataReader.ReadInt32(130784) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(130788) != 0, null, ServiceLocator.EmbeddedDataReader.ReadDouble(130792), ServiceLocator.EmbeddedDataReader.ReadInt32(130800));
            ServiceLocator.InstanceHolder1198.Invoke(this, ref MinimalHighForChipBreak, "K", ServiceLocator.EmbeddedDataReader.ReadInt32(130804) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(130808) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(130820) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(130824) != 0, ServiceLocator.EmbeddedDataReader.ReadDouble(130812), ServiceLocator.EmbeddedDataReader.ReadDouble(130828), ServiceLocator.EmbeddedDataReader.ReadDouble(130836));
            ServiceLocator.InstanceHolder1198.Invoke(this, ref Amplitude, "I", ServiceLocator.EmbeddedDataReader.ReadInt32(130844) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(130848) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(130852) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(130856) != 0, GetDefaultAmplitude(), ServiceLocator.EmbeddedDataReader.ReadDouble(130860), ServiceLocator.EmbeddedDataReader.ReadDouble(130868));
            ServiceLocator.InstanceHolder1198.Invoke(this, ref Frequency, "J", ServiceLocator.EmbeddedDataReader.ReadInt32(130876) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(130880) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(130884) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(130888) != 0, null, ServiceLocator.EmbeddedDataReader.ReadDouble(130892), ServiceLocator.EmbeddedDataReader.ReadDouble(130900));
            ServiceLocator.InstanceHolder1198.Invoke(this, ref FeedSpeed, "F", ServiceLocator.EmbeddedDataReader.ReadInt32(130908) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(130912) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(130924) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(130928) != 0, null, ServiceLocator.EmbeddedDataReader.ReadDouble(130916), ServiceLocator.EmbeddedDataReader.ReadDouble(130932));
            ServiceLocator.ParameterReader.Apply(this, ref FinishPass, "N", ServiceLocator.EmbeddedDataReader.ReadInt32(130940) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(130944) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(130948), ServiceLocator.EmbeddedDataReader.ReadDouble(130952), ServiceLocator.EmbeddedDataReader.ReadInt32(130960));
            // U and W receive the start coordinates in the same argument slot where D and O
            // receive FeedSpeed, whose attributes declare DefaultText "F".
            ServiceLocator.InstanceHolder1198.Invoke(this, ref RetractToolPositionX, "U", ServiceLocator.EmbeddedDataReader.ReadInt32(130964) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(130968) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(130972) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(130976) != 0, StartPointX, ServiceLocator.EmbeddedDataReader.ReadDouble(130980), ServiceLocator.EmbeddedDataReader.ReadDouble(130988));
            ServiceLocator.InstanceHolder1198.Invoke(this, ref RetractToolPositionZ, "W", ServiceLocator.EmbeddedDataReader.ReadInt32(130996) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(131000) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(131004) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(131008) != 0, StartPointZ, ServiceLocator.EmbeddedDataReader.ReadDouble(131012), ServiceLocator.EmbeddedDataReader.ReadDouble(131020));
            // Read after F, so FeedSpeed already holds the programmed feed when it is passed in.
            ServiceLocator.InstanceHolder1198.Invoke(this, ref ReturnPassesFeed, "D", ServiceLocator.EmbeddedDataReader.ReadInt32(131028) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(131032) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(131044) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(131048) != 0, FeedSpeed, ServiceLocator.EmbeddedDataReader.ReadDouble(131036), ServiceLocator.EmbeddedDataReader.ReadDouble(131052));

            // Scaled right after being read and before ComputeWaveGeometry, so WaveCount and
            // Wavelength both see the scaled value; the J attribute declares it as a length.
            Frequency *= ServiceLocator.EmbeddedDataReader.ReadDouble(131060);

            if (ServiceLocator.SelfInstanceHolder093.IsParameterPresent(this, "I"))
            {
                PassesNumber = ComputePassesNumber();
            }

            // FinishPassFeed is read only under this N test. Otherwise it keeps its default zero,
            // which MachineFinishPass would then compare with FeedThreshold and use as its feed.
            if (FinishPass == ServiceLocator.EmbeddedDataReader.ReadInt32(131068))
            {
                ServiceLocator.InstanceHolder1198.Invoke(this, ref FinishPassFeed, "O", ServiceLocator.EmbeddedDataReader.ReadInt32(131072) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(131076) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(131088) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(131092) != 0, FeedSpeed, ServiceLocator.EmbeddedDataReader.ReadDouble(131080), ServiceLocator.EmbeddedDataReader.ReadDouble(131096));
            }

            if (ServiceLocator.SelfInstanceHolder093.IsParameterPresent(this, "I"))
            {
                if (ServiceLocator.SelfInstanceHolder093.IsParameterPresent(this, "H"))
                {
                    List<object> plist = new List<object>();
                    plist.Add(ServiceLocator.SingletonHolder0822.Format("I", ServiceLocator.SingletonHolder1002.Box(ref Amplitude), ServiceLocator.StringResources.ReadString(35761), ServiceLocator.InstanceHolder10.Box(ref PassesNumber)));
                    ServiceLocator.Holder53.Report(this, ServiceLocator.StringResources.ReadString(13810), plist);
                }
            }

            if (!ServiceLocator.SelfInstanceHolder093.IsParameterPresent(this, "I"))
            {
                if (!ServiceLocator.SelfInstanceHolder093.IsParameterPresent(this, "H"))
                {
                    List<object> plist = new List<object>();
                    plist.Add(ServiceLocator.StringResources.ReadString(35770));
                    ServiceLocator.Holder53.Report(this, ServiceLocator.StringResources.ReadString(13587), plist);
                }
            }

            if (ServiceLocator.SelfInstanceHolder093.IsParameterPresent(this, "I") && PassesMode == ServiceLocator.EmbeddedDataReader.ReadInt32(131104))
            {
                List<object> plist = new List<object>();
                plist.Add(ServiceLocator.SelfInstanceHolder012.Invoke("I", ServiceLocator.SingletonHolder1002.Box(ref Amplitude), ServiceLocator.StringResources.ReadString(35781)));
                ServiceLocator.Holder53.Report(this, ServiceLocator.StringResources.ReadString(13810), plist);
            }

            if (PassesNumber == ServiceLocator.EmbeddedDataReader.ReadInt32(131108) && PassesMode == ServiceLocator.EmbeddedDataReader.ReadInt32(131112))
            {
                List<object> plist = new List<object>();
                plist.Add(ServiceLocator.StringResources.ReadString(35792));
                ServiceLocator.Holder53.Report(this, ServiceLocator.StringResources.ReadString(13810), plist);
            }

            if (PassesMode == ServiceLocator.EmbeddedDataReader.ReadInt32(131116))
            {
                if (!ServiceLocator.SelfInstanceHolder093.IsParameterPresent(this, "H"))
                {
                    List<object> plist = new List<object>();
                    plist.Add(ServiceLocator.StringResources.ReadString(35807));
                    ServiceLocator.Holder53.Report(this, ServiceLocator.StringResources.ReadString(13587), plist);
                }
            }

            // The chip-break height must be less than the amplitude. Otherwise Amplitude - K is zero
            // or negative, and the depth divisions above produce a zero, negative or infinite
            // step.
            if (MinimalHighForChipBreak >= Amplitude)
            {
                if (ServiceLocator.SelfInstanceHolder093.IsParameterPresent(this, "H"))
                {
                    List<object> plist = new List<object>();
                    plist.Add(ServiceLocator.SingletonHolder0822.Format("I", ServiceLocator.SingletonHolder1002.Box(ref Amplitude), ServiceLocator.StringResources.ReadString(35761), ServiceLocator.InstanceHolder10.Box(ref PassesNumber)));
                    ServiceLocator.Holder53.Report(this, ServiceLocator.StringResources.ReadString(12915), plist);
                }
                else
                {
                    List<object> plist = new List<object>();
                    plist.Add(ServiceLocator.SingletonHolder0822.Format("K", ServiceLocator.SingletonHolder1002.Box(ref MinimalHighForChipBreak), ServiceLocator.StringResources.ReadString(35826), ServiceLocator.SingletonHolder1002.Box(ref Amplitude)));
                    ServiceLocator.Holder53.Report(this, ServiceLocator.StringResources.ReadString(12915), plist);
                }
            }

            // Without I, Amplitude is the default from GetDefaultAmplitude and is reduced by the
            // finishing allowance spread over the passes; the else-if applies at most one of Q and
            // R. For example, Q = 1 over 4 passes subtracts 0.25. This runs before PassDepthX and
            // PassDepthZ are derived, so both use the reduced value.
            if (!ServiceLocator.SelfInstanceHolder093.IsParameterPresent(this, "I"))
            {
                if (FinishPassHeightOnDiameter > ServiceLocator.EmbeddedDataReader.ReadDouble(131120) && TurningType == ServiceLocator.EmbeddedDataReader.ReadInt32(131128))
                {
                    Amplitude -= FinishPassHeightOnDiameter / PassesNumber;
                }
                else if (FinishPassHeightOnFace > ServiceLocator.EmbeddedDataReader.ReadDouble(131132) && TurningType == ServiceLocator.EmbeddedDataReader.ReadInt32(131140))
                {
                    Amplitude -= FinishPassHeightOnFace / PassesNumber;
                }
            }

            // From here the chip-break overlap is fixed for the first-pass positions and
            // constant-depth steps, even though the per-pass loops later overwrite Amplitude.
            ChipBreakOverlap = MinimalHighForChipBreak;
            // The form is N / (N / D), with D = (Amplitude - ChipBreakOverlap) times an embedded
            // factor. When the two embedded Q factors are equal and N is nonzero and finite, the
            // result is D. When N is zero the result is NaN.
            PassDepthX = (StartPointX - (EndPointX + FinishPassHeightOnDiameter * ServiceLocator.EmbeddedDataReader.ReadDouble(131144))) / ((StartPointX - (EndPointX + FinishPassHeightOnDiameter * ServiceLocator.EmbeddedDataReader.ReadDouble(131152))) / ((Amplitude - ChipBreakOverlap) * ServiceLocator.EmbeddedDataReader.ReadDouble(131160)));
            // The numerator and the inner term are the same expression, so for a nonzero depth the
            // result is Amplitude - ChipBreakOverlap; Amplitude 2 and K 0.5 give 1.5 per pass. A
            // start already at EndPointZ + R gives 0 / 0, which is NaN.
            PassDepthZ = (StartPointZ - (EndPointZ + FinishPassHeightOnFace)) / ((StartPointZ - (EndPointZ + FinishPassHeightOnFace)) / (Amplitude - ChipBreakOverlap));
        }

        /// <summary>
        /// 	Computes the sinusoid geometry of the current pass
        /// </summary>
        private void ComputeWaveGeometry()
        {
            // Start minus end, so the sign follows the direction of travel; the only reader is the
            // WaveCount computation below, which passes these values through PenRack.Abs.
            DistanceZ = StartPointZ - EndPointZ;
            DistanceX = StartPointX - EndPointX;
            // The per-pass loops call this method again after they change Amplitude, so every
            // field derived below follows the current Amplitude.
            InclinationAngle = ServiceLocator.EmbeddedDataReader.ReadDouble(131168);
            WaveAmplitude = Amplitude / ServiceLocator.EmbeddedDataReader.ReadDouble(131176);
            WaveAmplitude *= ServiceLocator.EmbeddedDataReader.ReadDouble(131184);

            // The wave count is taken along the axis the wave travels: Z for one TurningType and X
            // otherwise. J is declared a length, so here it acts as the length of one wave, and
            // the ratio can be fractional.
            if (TurningType == ServiceLocator.EmbeddedDataReader.ReadInt32(131192))
            {
                WaveCount = ServiceLocator.PenRack.Abs(DistanceZ) / ServiceLocator.PenRack.Abs(Frequency);
            }
            else
            {
                WaveCount = ServiceLocator.PenRack.Abs(DistanceX) / ServiceLocator.PenRack.Abs(Frequency);
            }

            // PrimaryDivisor is set only here, so both sinusoid movers depend on this method
            // having run first.
            PrimaryDivisor = ServiceLocator.EmbeddedDataReader.ReadInt32(131196);
            WaveAmplitude *= ServiceLocator.EmbeddedDataReader.ReadDouble(131200);
            // The angle factors pair crosswise. The primary amplitude uses SingletonHolder23 while
            // the primary wavelength uses Cosine, the secondary side does the reverse, and the
            // secondary amplitude is negated. InclinationAngle goes through ConvertToUnit on every
            // call.
            SecondaryAmplitude = ServiceLocator.InstanceHolder102.Cosine(ServiceLocator.InstanceHolder1213.ConvertToUnit(this, InclinationAngle)) * -WaveAmplitude;
            PrimaryAmplitude = ServiceLocator.SingletonHolder23.Invoke(ServiceLocator.InstanceHolder1213.ConvertToUnit(this, InclinationAngle)) * WaveAmplitude;
            Wavelength = Frequency * ServiceLocator.EmbeddedDataReader.ReadDouble(131208);
            PrimaryWavelength = ServiceLocator.InstanceHolder102.Cosine(ServiceLocator.InstanceHolder1213.ConvertToUnit(this, InclinationAngle)) * Wavelength;
            // The End values are the wave positions at the full WaveCount. The sinusoid loops jump
            // to them at the first boundary where WaveProgress has reached WaveCount, so the last
            // point targets the full length rather than the last sample.
            PrimaryWaveEnd = ServiceLocator.SingletonHolder1224.Invoke(PrimaryWavelength * WaveCount);
            SecondaryWavelength = ServiceLocator.SingletonHolder23.Invoke(ServiceLocator.InstanceHolder1213.ConvertToUnit(this, InclinationAngle)) * Wavelength;
            SecondaryWaveEnd = ServiceLocator.SingletonHolder1224.Invoke(SecondaryWavelength * WaveCount);
            // First constant-depth cut positions: the start less Amplitude plus the overlap, with
            // an embedded factor on the X overlap and an embedded divisor on the Z amplitude.
            FirstPassX = StartPointX + ChipBreakOverlap * ServiceLocator.EmbeddedDataReader.ReadDouble(131216) - Amplitude;
            FirstPassZ = StartPointZ + ChipBreakOverlap - Amplitude / ServiceLocator.EmbeddedDataReader.ReadDouble(131224);
        }

        /// <summary>
        /// 	Prepares the machine state before the passes
        /// </summary>
        private void PrepareMachining()
        {
            // Above FeedThreshold, InstanceHolder575 is invoked, otherwise MotionEnder;
            // MachineFinishPass repeats this choice using FinishPassFeed.
            if (FeedSpeed > FeedThreshold)
            {
                ServiceLocator.InstanceHolder575.Invoke(this);
            }
            else
            {
                ServiceLocator.MotionEnder.Invoke(this);
            }

            // Both calls run once per cycle, before any coordinate of the cycle is written.
            ServiceLocator.InstanceHolder1039.Reset(this);
            ServiceLocator.SingletonHolder0873.Prepare(this);

            // Issued only when a Y register is found. It fills only the second coordinate slot,
            // while the X and Z moves in this class use the first and third.
            if (AxisInformationExistance())
            {
                ServiceLocator.InstanceHolder466.Write(this, null, ServiceLocator.EmbeddedDataReader.ReadDouble(131232), null, null, null, null, null, null, null, null, null, null, null, null);
            }
        }

        /// <summary>
        /// 	Roughing passes stepping along the diameter
        /// </summary>
        private void ManageForwardPasses()
        {
            // Constant-depth mode: CurrentPassX starts one PassDepthX above the first cut, so the
            // first cut lands at FirstPassX + remainingDepth. With FirstPassX 48, PassDepthX 3 and
            // no leftover, CurrentPassX starts at 51 and the cuts fall at 48, 45, 42 and so on
            // until the loop test fails.
            if (PassesMode == ServiceLocator.EmbeddedDataReader.ReadInt32(131240))
            {
                double remainingDepth = ServiceLocator.EmbeddedDataReader.ReadDouble(131244);
                if (ServiceLocator.SelfInstanceHolder093.IsParameterPresent(this, "I"))
                {
                    remainingDepth = ComputeRemainingDepth() * ServiceLocator.EmbeddedDataReader.ReadDouble(131252);
                }
                CurrentPassX = FirstPassX + PassDepthX + remainingDepth;
                int passCounter = ServiceLocator.EmbeddedDataReader.ReadInt32(131260);

                // The loop continues while the InstanceHolder82 result for the next cut bottom,
                // CurrentPassX - Amplitude, stays above the end diameter plus the scaled Q
                // allowance. The counter caps the iterations, and because it is checked after the
                // pass is written, the pass that exceeds the cap still runs.
                while (ServiceLocator.InstanceHolder82.Invoke(CurrentPassX - Amplitude, ServiceLocator.EmbeddedDataReader.ReadInt32(131272)) > EndPointX + FinishPassHeightOnDiameter * ServiceLocator.EmbeddedDataReader.ReadDouble(131276))
                {
                    double passX = CurrentPassX - PassDepthX;
                    ServiceLocator.InstanceHolder466.Write(this, passX, null, null, null, null, null, null, null, null, null, null, null, null, null);
                    MoveSinusoidForward();
                    // passX is taken before CurrentPassX is lowered, so the cut and its retract
                    // share one level. The retract lifts X one Amplitude above the cut and returns
                    // Z to the start along RetractAngle.
                    RetractForward(RetractAngle, passX + Amplitude, StartPointZ, Amplitude);
                    CurrentPassX -= PassDepthX;

                    int previousCounter = passCounter;
                    passCounter = previousCounter + ServiceLocator.EmbeddedDataReader.ReadInt32(131264);
                    if (previousCounter > ServiceLocator.EmbeddedDataReader.ReadInt32(131268))
                    {
                        break;
                    }
                }
            }
            else if (PassesMode == ServiceLocator.EmbeddedDataReader.ReadInt32(131284))
            {
                // passX begins at the current X and serves as previousPassX for the first retract;
                // previousAmplitude begins at an embedded value. This mode overwrites the
                // Amplitude field, so after the loop it holds the last pass's value.
                double passX = GetCurrentX();
                double previousPassX;
                double previousAmplitude = ServiceLocator.EmbeddedDataReader.ReadDouble(131292);

                for (int pass = ServiceLocator.EmbeddedDataReader.ReadInt32(131288); pass <= PassesNumber; pass += ServiceLocator.EmbeddedDataReader.ReadInt32(131328))
                {
                    // Each pass's amplitude comes from the cumulative depth in GetPassDepthX minus
                    // what earlier passes took, and ComputeWaveGeometry then rebuilds the wave for
                    // that amplitude.
                    Amplitude = (GetPassDepthX(pass) - CumulatedDepth) / ServiceLocator.EmbeddedDataReader.ReadDouble(131300);
                    CumulatedDepth += Amplitude * ServiceLocator.EmbeddedDataReader.ReadDouble(131308);
                    ComputeWaveGeometry();
                    previousPassX = passX;

                    // The first pass is placed from StartPointX; each later pass steps down from
                    // the previous one by the current plus the previous amplitude, adding back K.
                    // With StartPointX 50, a first Amplitude 2 and K 0.5 the first pass is at
                    // 48.5; a second Amplitude 1.5 gives 48.5 - 3.5 + 0.5 = 45.5.
                    if (pass == ServiceLocator.EmbeddedDataReader.ReadInt32(131316))
                    {
                        passX = StartPointX - Amplitude + MinimalHighForChipBreak;
                    }
                    else
                    {
                        passX = passX - (Amplitude + previousAmplitude) + MinimalHighForChipBreak;
                    }

                    ServiceLocator.InstanceHolder466.Write(this, passX, null, null, null, null, null, null, null, null, null, null, null, null, null);
                    MoveSinusoidForward();
                    // The retract targets the previous level plus K minus the previous amplitude,
                    // at an embedded angle rather than RetractAngle. On the first pass it uses the
                    // X captured on entry and the initial previousAmplitude.
                    RetractForward(ServiceLocator.EmbeddedDataReader.ReadDouble(131320), previousPassX + MinimalHighForChipBreak - previousAmplitude, StartPointZ, Amplitude);
                    previousAmplitude = Amplitude;
                }
            }

            // Finishing runs after roughing only when N matches an embedded value.
            if (FinishPass == ServiceLocator.EmbeddedDataReader.ReadInt32(131332))
            {
                MachineFinishPass();
            }
        }

        /// <summary>
        /// 	Roughing passes stepping along the face
        /// </summary>
        private void ManageReturningPasses()
        {
            // Z mirror of the constant-depth mode. CurrentPassZ starts one PassDepthZ above
            // FirstPassZ plus any leftover, and the leftover gets no extra factor here, unlike the
            // X branch.
            if (PassesMode == ServiceLocator.EmbeddedDataReader.ReadInt32(131336))
            {
                double remainingDepth = ServiceLocator.EmbeddedDataReader.ReadDouble(131340);
                if (ServiceLocator.SelfInstanceHolder093.IsParameterPresent(this, "I"))
                {
                    remainingDepth = ComputeRemainingDepth();
                }
                CurrentPassZ = FirstPassZ + PassDepthZ + remainingDepth;
                int passCounter = ServiceLocator.EmbeddedDataReader.ReadInt32(131348);

                // The stop test compares the InstanceHolder82 result for CurrentPassZ - Amplitude
                // with EndPointZ + R; the counter cap behaves as in the X branch.
                while (ServiceLocator.InstanceHolder82.Invoke(CurrentPassZ - Amplitude, ServiceLocator.EmbeddedDataReader.ReadInt32(131368)) > EndPointZ + FinishPassHeightOnFace)
                {
                    double passZ = CurrentPassZ - PassDepthZ;
                    ServiceLocator.InstanceHolder466.Write(this, null, null, passZ, null, null, null, null, null, null, null, null, null, null, null);
                    MoveSinusoidReturning();
                    // The Z retract adds Amplitude divided by an embedded value, where the X
                    // branch adds the full Amplitude, and X returns to StartPointX.
                    RetractReturning(RetractAngle, passZ + Amplitude / ServiceLocator.EmbeddedDataReader.ReadDouble(131352), StartPointX, Amplitude);
                    CurrentPassZ -= PassDepthZ;

                    int previousCounter = passCounter;
                    passCounter = previousCounter + ServiceLocator.EmbeddedDataReader.ReadInt32(131360);
                    if (previousCounter > ServiceLocator.EmbeddedDataReader.ReadInt32(131364))
                    {
                        break;
                    }
                }
            }
            else if (PassesMode == ServiceLocator.EmbeddedDataReader.ReadInt32(131372))
            {
                double passZ = GetCurrentZ();
                double previousPassZ;
                double previousAmplitude = ServiceLocator.EmbeddedDataReader.ReadDouble(131380);

                for (int pass = ServiceLocator.EmbeddedDataReader.ReadInt32(131376); pass <= PassesNumber; pass += ServiceLocator.EmbeddedDataReader.ReadInt32(131424))
                {
                    // The increment is used unscaled here, and CumulatedDepth grows by the same
                    // amount, so after pass p it equals GetPassDepthZ(p).
                    Amplitude = GetPassDepthZ(pass) - CumulatedDepth;
                    CumulatedDepth += Amplitude;
                    ComputeWaveGeometry();
                    previousPassZ = passZ;

                    if (pass == ServiceLocator.EmbeddedDataReader.ReadInt32(131388))
                    {
                        // Pass positions divide the amplitudes by embedded values, where the X
                        // branch uses them whole. Otherwise the pattern matches: the first pass is
                        // placed from StartPointZ and later passes from the previous passZ.
                        passZ = StartPointZ - Amplitude / ServiceLocator.EmbeddedDataReader.ReadDouble(131392) + MinimalHighForChipBreak;
                    }
                    else
                    {
                        passZ = passZ - (Amplitude + previousAmplitude) / ServiceLocator.EmbeddedDataReader.ReadDouble(131400) + MinimalHighForChipBreak;
                    }

                    ServiceLocator.InstanceHolder466.Write(this, null, null, passZ, null, null, null, null, null, null, null, null, null, null, null);
                    MoveSinusoidReturning();
                    // Retracts to the previous Z level plus K minus the scaled previous amplitude,
                    // at an embedded angle, with X returning to StartPointX.
                    RetractReturning(ServiceLocator.EmbeddedDataReader.ReadDouble(131408), previousPassZ + MinimalHighForChipBreak - previousAmplitude / ServiceLocator.EmbeddedDataReader.ReadDouble(131416), StartPointX, Amplitude);
                    previousAmplitude = Amplitude;
                }
            }

            if (FinishPass == ServiceLocator.EmbeddedDataReader.ReadInt32(131428))
            {
                MachineFinishPass();
            }
        }

        /// <summary>
        /// 	Moves in a sinusoidal way along Z
        /// </summary>
        private void MoveSinusoidForward()
        {
            // ResetWave must run first. It restores the previous wave values and progress and
            // advances WaveCounter, which GetDirectionSign reads for every point of this pass.
            ResetWave();

            do
            {
                // Each iteration yields one point, and GetPointsPerWave is evaluated on every
                // iteration. At a boundary the index is reset and the wave values drop the cosine
                // term: they take the End values once progress has reached WaveCount, otherwise
                // the values at the replaced progress.
                if (PointIndex >= GetPointsPerWave())
                {
                    PointIndex = ServiceLocator.EmbeddedDataReader.ReadInt32(131432);
                    if (WaveProgress >= WaveCount)
                    {
                        PrimaryWave = PrimaryWaveEnd;
                        SecondaryWave = SecondaryWaveEnd;
                    }
                    else
                    {
                        // Progress becomes the FloorCalculator result of progress plus an embedded
                        // offset, and both wave values are recomputed from that new progress.
                        WaveProgress = ServiceLocator.FloorCalculator.Invoke(WaveProgress + ServiceLocator.EmbeddedDataReader.ReadDouble(131436));
                        PrimaryWave = ServiceLocator.SingletonHolder1224.Invoke(WaveProgress * PrimaryWavelength);
                        SecondaryWave = ServiceLocator.SingletonHolder1224.Invoke(WaveProgress * SecondaryWavelength);
                    }
                }
                else
                {
                    // Between boundaries the phase grows with PointIndex and the progress by
                    // WaveStep. Each wave value is its linear part, progress times wavelength,
                    // plus the cosine of the phase times its amplitude, passed through
                    // SingletonHolder1224.
                    Phase = PhaseStep * PointIndex;
                    WaveProgress += WaveStep;
                    PrimaryWave = ServiceLocator.SingletonHolder1224.Invoke(WaveProgress * PrimaryWavelength + ServiceLocator.InstanceHolder102.Cosine(ServiceLocator.InstanceHolder1213.ConvertToUnit(this, Phase)) * PrimaryAmplitude);
                    SecondaryWave = ServiceLocator.SingletonHolder1224.Invoke(WaveProgress * SecondaryWavelength + ServiceLocator.InstanceHolder102.Cosine(ServiceLocator.InstanceHolder1213.ConvertToUnit(this, Phase)) * SecondaryAmplitude);
                    PointIndex += ServiceLocator.EmbeddedDataReader.ReadInt32(131444);
                }

                // Steps are deltas from the previous wave values, because the write below
                // positions each axis relative to its current value. The primary delta is divided
                // by PrimaryDivisor and the secondary delta by an embedded value.
                PrimaryStep = (PrimaryWave - PreviousPrimaryWave) / PrimaryDivisor;
                SecondaryStep = (SecondaryWave - PreviousSecondaryWave) / ServiceLocator.EmbeddedDataReader.ReadDouble(131448);
                PreviousPrimaryWave = PrimaryWave;
                PreviousSecondaryWave = SecondaryWave;

                // A point is written only if the new Z stays above EndPointZ + R. A suppressed
                // point still updated the previous values above, so its delta is not added to the
                // next written move. The X delta is multiplied by GetDirectionSign, and every
                // written point carries FeedSpeed.
                if (OffsetFromCurrentZ(SecondaryStep) > EndPointZ + FinishPassHeightOnFace)
                {
                    ServiceLocator.SingletonHolder0444.Write(this, OffsetFromCurrentX(PrimaryStep * GetDirectionSign()), null, OffsetFromCurrentZ(SecondaryStep), null, null, null, null, null, null, null, null, FeedSpeed, null, null, null);
                }
            } while (WaveProgress < WaveCount);

            // A final write with no feed argument brings Z to EndPointZ + R, closing any gap left
            // by suppressed points.
            ServiceLocator.SingletonHolder0444.Write(this, null, null, EndPointZ + FinishPassHeightOnFace, null, null, null, null, null, null, null, null, null, null, null, null);
        }

        /// <summary>
        /// 	Moves in a sinusoidal way along X
        /// </summary>
        private void MoveSinusoidReturning()
        {
            // Same point generation with the axes swapped: the secondary delta moves X and the
            // signed primary delta moves Z. The limit test and the final write use the X end plus
            // the scaled Q allowance, and the primary step has one extra embedded divisor.
            ResetWave();

            do
            {
                if (PointIndex >= GetPointsPerWave())
                {
                    PointIndex = ServiceLocator.EmbeddedDataReader.ReadInt32(131456);
                    if (WaveProgress >= WaveCount)
                    {
                        PrimaryWave = PrimaryWaveEnd;
                        SecondaryWave = SecondaryWaveEnd;
                    }
                    else
                    {
                        WaveProgress = ServiceLocator.FloorCalculator.Invoke(WaveProgress + ServiceLocator.EmbeddedDataReader.ReadDouble(131460));
                        PrimaryWave = ServiceLocator.SingletonHolder1224.Invoke(WaveProgress * PrimaryWavelength);
                        SecondaryWave = ServiceLocator.SingletonHolder1224.Invoke(WaveProgress * SecondaryWavelength);
                    }
                }
                else
                {
                    Phase = PhaseStep * PointIndex;
                    WaveProgress += WaveStep;
                    PrimaryWave = ServiceLocator.SingletonHolder1224.Invoke(WaveProgress * PrimaryWavelength + ServiceLocator.InstanceHolder102.Cosine(ServiceLocator.InstanceHolder1213.ConvertToUnit(this, Phase)) * PrimaryAmplitude);
                    SecondaryWave = ServiceLocator.SingletonHolder1224.Invoke(WaveProgress * SecondaryWavelength + ServiceLocator.InstanceHolder102.Cosine(ServiceLocator.InstanceHolder1213.ConvertToUnit(this, Phase)) * SecondaryAmplitude);
                    PointIndex += ServiceLocator.EmbeddedDataReader.ReadInt32(131468);
                }

                PrimaryStep = (PrimaryWave - PreviousPrimaryWave) / PrimaryDivisor / ServiceLocator.EmbeddedDataReader.ReadDouble(131472);
                SecondaryStep = (SecondaryWave - PreviousSecondaryWave) / ServiceLocator.EmbeddedDataReader.ReadDouble(131480);
                PreviousPrimaryWave = PrimaryWave;
                PreviousSecondaryWave = SecondaryWave;

                if (OffsetFromCurrentX(SecondaryStep) > EndPointX + FinishPassHeightOnDiameter * ServiceLocator.EmbeddedDataReader.ReadDouble(131488))
                {
                    ServiceLocator.SingletonHolder0444.Write(this, OffsetFromCurrentX(SecondaryStep), null, OffsetFromCurrentZ(PrimaryStep * GetDirectionSign()), null, null, null, null, null, null, null, null, FeedSpeed, null, null, null);
                }
            } while (WaveProgress < WaveCount);

            ServiceLocator.SingletonHolder0444.Write(this, EndPointX + FinishPassHeightOnDiameter * ServiceLocator.EmbeddedDataReader.ReadDouble(131496), null, null, null, null, null, null, null, null, null, null, null, null, null, null);
        }

        /// <summary>
        /// 	Resets the sinusoid state before a pass
        /// </summary>
        private void ResetWave()
        {
            // Restores the per-pass wave state from embedded values so each pass starts its deltas
            // and progress afresh. WaveStep is the progress per point, derived from
            // GetPointsPerWave through JobHolder, and PhaseStep scales it, so the phase per point
            // follows the E precision.
            PreviousPrimaryWave = ServiceLocator.EmbeddedDataReader.ReadDouble(131504);
            PreviousSecondaryWave = ServiceLocator.EmbeddedDataReader.ReadDouble(131512);
            WaveProgress = ServiceLocator.EmbeddedDataReader.ReadDouble(131520);
            PointIndex = ServiceLocator.EmbeddedDataReader.ReadInt32(131528);
            WaveStep = ServiceLocator.EmbeddedDataReader.ReadDouble(131532) / ServiceLocator.JobHolder.Invoke(GetPointsPerWave());
            PhaseStep = WaveStep * ServiceLocator.EmbeddedDataReader.ReadDouble(131540);
            // Incremented, not reset, so it counts passes over the whole cycle.
            WaveCounter += ServiceLocator.EmbeddedDataReader.ReadInt32(131548);
        }

        /// <summary>
        /// Gets the current X position.
        /// </summary>
        private double GetCurrentX()
        {
            // Builds the axis bracket from the X identifier and this function's reference axis,
            // then returns the value of the register found for it. Each call reads the register
            // again, and OffsetFromCurrentX and the retract offsets call it right after writes.
            string xBracket = CNLibrary.NCProgram.AxisBracket(Utility.XAxisIdentifier, PostProcessAxisDistancer.GetReferenceAxis(this));
            AxisRegister xRegister = AxisFromContent(this, xBracket);
            return GetAxisRegisterValue(this, xRegister);
        }

        /// <summary>
        /// Gets the current Z position.
        /// </summary>
        private double GetCurrentZ()
        {
            string zBracket = CNLibrary.NCProgram.AxisBracket(Utility.ZAxisIdentifier, PostProcessAxisDistancer.GetReferenceAxis(this));
            AxisRegister zRegister = AxisFromContent(this, zBracket);
            return GetAxisRegisterValue(this, zRegister);
        }

        /// <summary>
        /// Checks whether information for the Y axis exist or not for the form of the machines T, L, SL, RTT
        /// </summary>
        private bool AxisInformationExistance()
        {
            bool containsAxis = true;
            string yBracket = CNLibrary.NCProgram.AxisBracket(Utility.YAxisIdentifier, (PostProcessAxisDistancer.GetReferenceAxis(this)));

            // A null register under PositiveOrBlank counts as no Y axis, and PrepareMachining then
            // skips its extra write.
            if (AxisFromContent(this, yBracket, EnumAxisDirection.PositiveOrBlank) == null)
            {
                containsAxis = false;
            }

            return containsAxis;
        }

        /// <summary>
        /// 	Leaves the material after a pass along the diameter
        /// </summary>
        private void RetractForward(double angle, double positionX, double positionZ, double height)
        {
            // With C zero the return does not cut. X moves through InstanceHolder466, with no feed
            // value, to positionX plus an embedded clearance, using an offset built from the X
            // distance and InstanceHolder0603.Invert of the converted angle. Z then returns to
            // positionZ.
            if (MachiningOnReturnPasses == 0)
            {
                double clearance = ServiceLocator.EmbeddedDataReader.ReadDouble(131564);
                double targetX = positionX + clearance;
                double offset = ServiceLocator.PenRack.Abs((targetX - GetCurrentX()) / ServiceLocator.EmbeddedDataReader.ReadDouble(131572) / ServiceLocator.InstanceHolder0603.Invert(ServiceLocator.InstanceHolder1213.ConvertToUnit(this, angle)));
                ServiceLocator.InstanceHolder466.Write(this, targetX, null, null, null, null, null, null, null, offset, null, null, null, null, null);
                ServiceLocator.InstanceHolder466.Write(this, null, null, positionZ, null, null, null, null, null, null, null, null, null, null, null);
                return;
            }

            double retractX;
            // When cutting on return, the matching C value retracts one full height below
            // positionX and other values retract a scaled height. With positionX 52 and height 2,
            // the first case targets 50.
            if (MachiningOnReturnPasses == ServiceLocator.EmbeddedDataReader.ReadInt32(131580))
            {
                retractX = positionX - height;
            }
            else
            {
                retractX = positionX - height * ServiceLocator.EmbeddedDataReader.ReadDouble(131584);
            }

            // The X distance from the current position is divided by an embedded value and by the
            // Invert result, passed through PenRack.Abs, and placed in the ninth slot. The angled
            // move uses ReturnPassesFeed over an embedded divisor, and the Z return uses the whole
            // feed.
            double retractOffset = ServiceLocator.PenRack.Abs((retractX - GetCurrentX()) / ServiceLocator.EmbeddedDataReader.ReadDouble(131592) / ServiceLocator.InstanceHolder0603.Invert(ServiceLocator.InstanceHolder1213.ConvertToUnit(this, angle)));
            ServiceLocator.SingletonHolder0444.Write(this, retractX, null, null, null, null, null, null, null, retractOffset, null, null, ReturnPassesFeed / ServiceLocator.EmbeddedDataReader.ReadDouble(131600), null, null, null);
            ServiceLocator.SingletonHolder0444.Write(this, null, null, positionZ, null, null, null, null, null, null, null, null, ReturnPassesFeed, null, null, null);
        }

        /// <summary>
        /// 	Leaves the material after a pass along the face
        /// </summary>
        private void RetractReturning(double angle, double positionZ, double positionX, double height)
        {
            // Z counterpart of RetractForward: the angle offset goes into the seventh slot, and X
            // returns to positionX, which both callers set to StartPointX.
            if (MachiningOnReturnPasses == 0)
            {
                double clearance = ServiceLocator.EmbeddedDataReader.ReadDouble(131608);
                double targetZ = positionZ + clearance;
                double offset = (targetZ - GetCurrentZ()) / ServiceLocator.InstanceHolder0603.Invert(ServiceLocator.InstanceHolder1213.ConvertToUnit(this, angle));
                ServiceLocator.InstanceHolder466.Write(this, null, null, targetZ, null, null, null, offset, null, null, null, null, null, null, null);
                ServiceLocator.InstanceHolder466.Write(this, positionX, null, null, null, null, null, null, null, null, null, null, null, null, null);
                return;
            }

            double retractZ;
            // The C cases are arranged opposite to RetractForward: here the matching value
            // subtracts a scaled height and any other nonzero value subtracts the full height.
            if (MachiningOnReturnPasses == ServiceLocator.EmbeddedDataReader.ReadInt32(131616))
            {
                retractZ = positionZ - height / ServiceLocator.EmbeddedDataReader.ReadDouble(131620);
            }
            else
            {
                retractZ = positionZ - height;
            }

            double retractOffset = ServiceLocator.PenRack.Abs((retractZ - GetCurrentZ()) / ServiceLocator.InstanceHolder0603.Invert(ServiceLocator.InstanceHolder1213.ConvertToUnit(this, angle)));
            ServiceLocator.SingletonHolder0444.Write(this, null, null, retractZ, null, null, null, retractOffset, null, null, null, null, ReturnPassesFeed / ServiceLocator.EmbeddedDataReader.ReadDouble(131628), null, null, null);
            ServiceLocator.SingletonHolder0444.Write(this, positionX, null, null, null, null, null, null, null, null, null, null, ReturnPassesFeed, null, null, null);
        }

        /// <summary>
        /// 	Finishing pass on the final profile
        /// </summary>
        private void MachineFinishPass()
        {
            // For one TurningType the tool first goes back to StartPointZ. X then moves to
            // EndPointX without the Q allowance, the motion mode is chosen from FinishPassFeed,
            // and the cut runs to EndPointZ and back out to StartPointX at FinishPassFeed.
            if (TurningType == ServiceLocator.EmbeddedDataReader.ReadInt32(131636))
            {
                ServiceLocator.InstanceHolder466.Write(this, null, null, StartPointZ, null, null, null, null, null, null, null, null, null, null, null);
            }

            ServiceLocator.InstanceHolder466.Write(this, EndPointX, null, null, null, null, null, null, null, null, null, null, null, null, null);

            if (FinishPassFeed > FeedThreshold)
            {
                ServiceLocator.InstanceHolder575.Invoke(this);
            }
            else
            {
                ServiceLocator.MotionEnder.Invoke(this);
            }

            ServiceLocator.SingletonHolder0444.Write(this, null, null, EndPointZ, null, null, null, null, null, null, null, null, FinishPassFeed, null, null, null);
            ServiceLocator.SingletonHolder0444.Write(this, StartPointX, null, null, null, null, null, null, null, null, null, null, FinishPassFeed, null, null, null);
        }

        /// <summary>
        /// 	Moves the tool to the retract position
        /// </summary>
        private void RetractTool()
        {
            // A single write places X and Z at U and W. When U and W are not programmed, their
            // reads pass the start point in the slot where D and O pass FeedSpeed.
            ServiceLocator.InstanceHolder466.Write(this, RetractToolPositionX, null, RetractToolPositionZ, null, null, null, null, null, null, null, null, null, null, null);
        }

        /// <summary>
        /// 	Gets the number of points for each sinusoid
        /// </summary>
        private double GetPointsPerWave()
        {
            // Starts from an embedded default; three E values select embedded point counts. Any
            // other E raises a report with a null argument list and keeps the default, on every
            // call from ResetWave and the sinusoid loops.
            double points = ServiceLocator.EmbeddedDataReader.ReadDouble(131640);

            if (SinusoidPrecision == ServiceLocator.EmbeddedDataReader.ReadInt32(131648))
            {
                points = ServiceLocator.EmbeddedDataReader.ReadDouble(131652);
            }
            else if (SinusoidPrecision == ServiceLocator.EmbeddedDataReader.ReadInt32(131660))
            {
                points = ServiceLocator.EmbeddedDataReader.ReadDouble(131664);
            }
            else if (SinusoidPrecision == ServiceLocator.EmbeddedDataReader.ReadInt32(131672))
            {
                points = ServiceLocator.EmbeddedDataReader.ReadDouble(131676);
            }
            else
            {
                ServiceLocator.Holder53.Report(this, ServiceLocator.StringResources.ReadString(12811), null);
            }

            return points;
        }

        /// <summary>
        /// 	Gets the direction of the sinusoid for the current pass
        /// </summary>
        private double GetDirectionSign()
        {
            double sign;

            // WaveCounter modulo an embedded integer chooses between two embedded signs. ResetWave
            // advances the counter once per pass, so the choice is fixed within a pass but can
            // change between passes.
            if (WaveCounter % ServiceLocator.EmbeddedDataReader.ReadInt32(131684) == 0)
            {
                sign = ServiceLocator.EmbeddedDataReader.ReadDouble(131688);
            }
            else
            {
                sign = ServiceLocator.EmbeddedDataReader.ReadDouble(131696);
            }

            return sign;
        }

        /// <summary>
        /// 	Gets the amplitude to use when it is not programmed
        /// </summary>
        private double GetDefaultAmplitude()
        {
            double amplitude;

            if (TurningType == ServiceLocator.EmbeddedDataReader.ReadInt32(131704))
            {
                amplitude = (StartPointX - EndPointX) / ServiceLocator.EmbeddedDataReader.ReadDouble(131708) / PassesNumber + MinimalHighForChipBreak;
            }
            else
            {
                amplitude = (StartPointZ - EndPointZ) / PassesNumber + MinimalHighForChipBreak;
            }

            return amplitude;
        }

        /// <summary>
        /// 	Computes the number of passes from the amplitude
        /// </summary>
        private int ComputePassesNumber()
        {
            double passes;

            // Divides the depth left after the finishing allowance by the net depth per pass,
            // Amplitude - K. With a Z depth of 20, R = 1, Amplitude 5.5 and K 0.5 this gives 19 /
            // 5 = 3.8 before FloorCalculator. Amplitude equal to K makes the quotient infinite or
            // NaN.
            if (TurningType == ServiceLocator.EmbeddedDataReader.ReadInt32(131716))
            {
                passes = (StartPointX - EndPointX - FinishPassHeightOnDiameter * ServiceLocator.EmbeddedDataReader.ReadDouble(131720)) / ServiceLocator.EmbeddedDataReader.ReadDouble(131728) / (Amplitude - MinimalHighForChipBreak);
            }
            else
            {
                passes = (StartPointZ - EndPointZ - FinishPassHeightOnFace) / (Amplitude - MinimalHighForChipBreak);
            }

            return (int)ServiceLocator.FloorCalculator.Invoke(passes);
        }

        /// <summary>
        /// 	Computes the depth left over by the whole passes
        /// </summary>
        private double ComputeRemainingDepth()
        {
            double passes;

            // Recomputes the unrounded pass count and subtracts ComputePassesNumber's whole count
            // from it. The result is an embedded value minus that difference, times the net depth
            // per pass: if 3.8 passes of net depth 5 give a count of 3, the result is (value -
            // 0.8) * 5.
            if (TurningType == ServiceLocator.EmbeddedDataReader.ReadInt32(131736))
            {
                passes = (StartPointX - EndPointX - FinishPassHeightOnDiameter * ServiceLocator.EmbeddedDataReader.ReadDouble(131740)) / ServiceLocator.EmbeddedDataReader.ReadDouble(131748) / (Amplitude - MinimalHighForChipBreak);
            }
            else
            {
                passes = (StartPointZ - EndPointZ - FinishPassHeightOnFace) / (Amplitude - MinimalHighForChipBreak);
            }

            return (ServiceLocator.EmbeddedDataReader.ReadDouble(131756) - (passes - ComputePassesNumber())) * (Amplitude - MinimalHighForChipBreak);
        }

        // Turns a delta into an absolute target from the current register value; the sinusoid
        // movers use it and its Z twin for every point.
        private double OffsetFromCurrentX(double offset)
        {
            return GetCurrentX() + offset;
        }

        private double OffsetFromCurrentZ(double offset)
        {
            return GetCurrentZ() + offset;
        }

        /// <summary>
        /// 	Gets the cumulated depth on the diameter for the given pass
        /// </summary>
        private double GetPassDepthX(int pass)
        {
            double depth;
            // Cumulative diameter depth reached after the given pass. It is the X depth without
            // the Q allowance, scaled by embedded values, plus K for each pass, then multiplied by
            // InstanceHolder0083 of a pass term over InstanceHolder0083 of a PassesNumber term.
            // Pass one uses a fixed embedded argument, and only this X version applies
            // PassDepthFactor.
            double totalDepth = (StartPointX - EndPointX - FinishPassHeightOnDiameter * ServiceLocator.EmbeddedDataReader.ReadDouble(131764)) / ServiceLocator.EmbeddedDataReader.ReadDouble(131772) + MinimalHighForChipBreak * PassesNumber / ServiceLocator.EmbeddedDataReader.ReadDouble(131780);

            if (pass == ServiceLocator.EmbeddedDataReader.ReadInt32(131788))
            {
                depth = totalDepth / ServiceLocator.InstanceHolder0083.Invoke(PassesNumber - ServiceLocator.EmbeddedDataReader.ReadInt32(131792)) * ServiceLocator.InstanceHolder0083.Invoke(ServiceLocator.EmbeddedDataReader.ReadDouble(131796));
            }
            else
            {
                depth = totalDepth / ServiceLocator.InstanceHolder0083.Invoke(PassesNumber - ServiceLocator.EmbeddedDataReader.ReadInt32(131804)) * ServiceLocator.InstanceHolder0083.Invoke(pass - ServiceLocator.EmbeddedDataReader.ReadInt32(131808));
            }

            depth *= PassDepthFactor;
            return depth;
        }

        /// <summary>
        /// 	Gets the cumulated depth on the face for the given pass
        /// </summary>
        private double GetPassDepthZ(int pass)
        {
            double depth;
            // K per pass matches the MinimalHighForChipBreak added back to every pass position in
            // ManageReturningPasses. CumulatedDepth equals this value after each pass, so the
            // per-pass amplitudes add up to it.
            double totalDepth = StartPointZ - EndPointZ - FinishPassHeightOnFace + MinimalHighForChipBreak * PassesNumber;

            if (pass == ServiceLocator.EmbeddedDataReader.ReadInt32(131812))
            {
                depth = totalDepth / ServiceLocator.InstanceHolder0083.Invoke(PassesNumber - ServiceLocator.EmbeddedDataReader.ReadInt32(131816)) * ServiceLocator.InstanceHolder0083.Invoke(ServiceLocator.EmbeddedDataReader.ReadDouble(131820));
            }
            else
            {
                depth = totalDepth / ServiceLocator.InstanceHolder0083.Invoke(PassesNumber - ServiceLocator.EmbeddedDataReader.ReadInt32(131828)) * ServiceLocator.InstanceHolder0083.Invoke(pass - ServiceLocator.EmbeddedDataReader.ReadInt32(131832));
            }

            return depth;
        }
        #endregion

    }
}
