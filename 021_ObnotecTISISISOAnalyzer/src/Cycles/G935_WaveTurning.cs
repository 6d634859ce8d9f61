using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{

    /// <summary>
    /// Функция G935 (волнистое точение - WaveTurning).
    /// </summary>
    [Function(HelpIdent = "G935", Name = "ISOAnalyzerG935WaveTurning")]
    [MacroParameters(LineOrder = 1, KeyName = "A", ParameterName = "TurningType", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G935_A_ALL.png", Description = "ISOAnalyzerTurningTypeDescription", UnitType = EnumUnitType.None, IsOptional = true, ParameterType = typeof(int), Name = "ISOAnalyzerTurningTypeName")]
    [MacroParameters(LineOrder = 2, KeyName = "B", ParameterName = "PassesMode", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G935_B_ALL.png", Description = "ISOAnalyzerPassesModeName", UnitType = EnumUnitType.None, IsOptional = true, ParameterType = typeof(int), Name = "ISOAnalyzerPassesModeName")]
    [MacroParameters(LineOrder = 3, KeyName = "C", ParameterName = "MachiningOnReturnPasses", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G935_C_ALL.png", Description = "ISOAnalyzerMachiningOnReturnPassesName", UnitType = EnumUnitType.None, IsOptional = true, ParameterType = typeof(int), Name = "ISOAnalyzerMachiningOnReturnPassesName")]
    [MacroParameters(LineOrder = 4, KeyName = "D", ParameterName = "ReturnPassesFeed", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G935_D_ALL.png", Description = "ISOAnalyzerReturnPassesFeedName", DefaultText = "F", UnitType = EnumUnitType.Feed, IsOptional = true, ParameterType = typeof(double), Name = "ISOAnalyzerReturnPassesFeedName")]
    [MacroParameters(LineOrder = 5, KeyName = "E", ParameterName = "SinusoidPrecision", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G935_E_ALL.png", Description = "ISOAnalyzerSinusoidPrecisionName", UnitType = EnumUnitType.None, IsOptional = true, ParameterType = typeof(int), Name = "ISOAnalyzerSinusoidPrecisionName")]
    [MacroParameters(LineOrder = 6, KeyName = "H", ParameterName = "PassesNumber", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G935_H_ALL.png", Description = "ISOAnalyzerPassesNumberName", UnitType = EnumUnitType.None, IsOptional = true, ParameterType = typeof(int), Name = "ISOAnalyzerPassesNumberName")]
    [MacroParameters(LineOrder = 7, KeyName = "I", ParameterName = "Amplitude", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G935_I_ALL.png", Description = "ISOAnalyzerAmplitudeAtRadiusDescription", UnitType = EnumUnitType.Length, IsOptional = true, ParameterType = typeof(double), Name = "ISOAnalyzerAmplitudeName")]
    [MacroParameters(LineOrder = 8, KeyName = "J", ParameterName = "Frequency", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G935_J_ALL.png", Description = "ISOAnalyzerFrequencyName", DefaultText = "0.5", UnitType = EnumUnitType.Length, IsOptional = false, ParameterType = typeof(double), Name = "ISOAnalyzerFrequencyName")]
    [MacroParameters(LineOrder = 9, KeyName = "K", ParameterName = "MinimalHighForChipBreak", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G935_K_ALL.png", Description = "ISOAnalyzerMinimalHighForChipBreakAtRadiusDescription", DefaultText = "0.1", UnitType = EnumUnitType.Length, IsOptional = true, ParameterType = typeof(double), Name = "ISOAnalyzerMinimalHighForChipBreakName")]
    [MacroParameters(LineOrder = 10, KeyName = "X", ParameterName = "EndPointX", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G935_X_ALL.png", Description = "ISOAnalyzerPointXName", UnitType = EnumUnitType.Length, IsOptional = false, ParameterType = typeof(double), Name = "ISOAnalyzerPointXName")]
    [MacroParameters(LineOrder = 11, KeyName = "Z", ParameterName = "EndPointZ", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G935_Z_ALL.png", Description = "ISOAnalyzerPointZName", UnitType = EnumUnitType.Length, IsOptional = false, ParameterType = typeof(double), Name = "ISOAnalyzerPointZName")]
    [MacroParameters(LineOrder = 12, KeyName = "F", ParameterName = "FeedSpeed", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G935_F_ALL.png", Description = "ISOAnalyzerMoveFunctionFeedName", UnitType = EnumUnitType.Feed, IsOptional = false, ParameterType = typeof(double), Name = "ISOAnalyzerMoveFunctionFeedName")]
    [MacroParameters(LineOrder = 13, KeyName = "N", ParameterName = "WithFinishPass", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G935_N_ALL.png", Description = "ISOAnalyzerWithFinishPassDescription", UnitType = EnumUnitType.None, IsOptional = true, ParameterType = typeof(int), Name = "ISOAnalyzerWithFinishPassName")]
    [MacroParameters(LineOrder = 14, KeyName = "O", ParameterName = "FinishPassFeed", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G935_O_ALL.png", Description = "ISOAnalyzerFinishPassFeedDescription", DefaultText = "F", UnitType = EnumUnitType.Feed, IsOptional = true, ParameterType = typeof(double), Name = "ISOAnalyzerFinishPassFeedName")]
    [MacroParameters(LineOrder = 15, KeyName = "Q", ParameterName = "FinishPassHeightOnDiameter", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G935_Q_ALL.png", Description = "ISOAnalyzerFinishPassHeightOnDiameterAtRadiusDescription", UnitType = EnumUnitType.Length, IsOptional = true, ParameterType = typeof(double), Name = "ISOAnalyzerFinishPassHeightOnDiameterName")]
    [MacroParameters(LineOrder = 16, KeyName = "R", ParameterName = "FinishPassHeightOnFace", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G935_R_ALL.png", Description = "ISOAnalyzerFinishPassHeightOnFaceDescription", UnitType = EnumUnitType.Length, IsOptional = true, ParameterType = typeof(double), Name = "ISOAnalyzerFinishPassHeightOnFaceName")]
    [MacroParameters(LineOrder = 17, KeyName = "U", ParameterName = "RetractToolPositionX", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G935_U_ALL.png", Description = "ISOAnalyzerRetractToolPositionXDescription", UnitType = EnumUnitType.Length, IsOptional = true, ParameterType = typeof(double), Name = "ISOAnalyzerRetractToolPositionXName")]
    [MacroParameters(LineOrder = 18, KeyName = "W", ParameterName = "RetractToolPositionZ", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G935_W_ALL.png", Description = "ISOAnalyzerRetractToolPositionZDescription", UnitType = EnumUnitType.Length, IsOptional = true, ParameterType = typeof(double), Name = "ISOAnalyzerRetractToolPositionZName")]
    public class G935_WaveTurning : MacroFunctionBase
    {
        #region Variables
        // Set from embedded data in CycleParametersCalculate. Its cosine and sine split
        // _waveHeight and _wavelength into the paired Cos and Sin fields that the CutWave methods
        // combine into each sampled point.
        private double _phaseAngle;
        private int _sinusoidPrecision;
        private double _EndPointX;
        private double _EndPointZ;
        private double _FeedSpeed;
        private double _Amplitude;
        private double _Frequency;
        private double _StartPointZ;
        private double _StartPointX;
        private double _waveHeight;
        private double _periods;
        // Integer divisor applied to the first wave-coordinate delta in both CutWave methods. It
        // is reassigned from embedded data on every CycleParametersCalculate call.
        private int _divider;
        private double _amplitudeCos;
        private double _amplitudeSin;
        private double _wavelengthCos;
        private double _endOffsetCos;
        private double _wavelengthSin;
        private double _endOffsetSin;
        // Per-sample increments of the two wave coordinates, computed as the new wave point minus
        // the previous one and then divided down. They are added to freshly read axis positions to
        // form each cutting target.
        private double _delta1;
        private double _delta2;
        // The last wave point emitted. The CutWave methods move by the difference from these, so
        // ResetWave must reinitialise them before every pass; otherwise the first move of a pass
        // would carry over the end offset of the previous pass.
        private double _previousPoint1;
        private double _previousPoint2;
        // Wave position measured in periods. It grows by _progressStep per sample and is snapped
        // to whole numbers at wave boundaries. The cut loops end once it reaches _periods.
        private double _progress;
        // Sample index within the current wave. It wraps back to an embedded start value once it
        // reaches GetPointsPerWave(), and that wrap is where the whole-period snapping happens.
        private int _stepIndex;
        private double _progressStep;
        private double _angleStep;
        private double _wavePoint1;
        private double _wavePoint2;
        private double _currentAngle;
        private double _dZ;
        private int _turningtype;
        private int _PassesMode;
        private int _WithFinishPass;
        private int _passes;
        private double _FinishPassHeightOnDia;
        private double _FinishPassHeightOnFace;
        private double _FinishPassFeed;
        private double _RetractToolPositionX;
        private double _RetractToolPositionZ;
        private double _minimalHigh;
        private double _firstPassX;
        private double _passX;
        private double _stepX;
        // Advanced by ResetWave once per cut and never cleared inside an instance.
        // GetDirectionSign takes it modulo an embedded divisor, so the sign applied to the first
        // wave coordinate can change from one pass to the next.
        private int _waveCounter;
        private double _passOffset;
        // Running total of depth already assigned in the progressive modes. It starts at the field
        // default of zero on each new instance, and each pass's _Amplitude is derived as the
        // difference from it.
        private double _removedDepth;
        private double _wavelength;
        private int _OnReturnPasses;
        private double _ReturnPassesFeed;
        private double _passZ;
        private double _firstPassZ;
        private double _stepZ;
        private double _dX;
        // These initialisers run for every constructed instance, including each one made by
        // CreateInstance. _returnAngle is the angle passed to constant-step returns.
        // _feedModeThreshold picks between the two feed-mode calls in MachiningPreparation and
        // FinishPassExecution. _depthFactor scales every progressive X depth.
        private double _returnAngle = ServiceLocator.EmbeddedDataReader.ReadDouble(193208);
        private double _feedModeThreshold = ServiceLocator.EmbeddedDataReader.ReadDouble(193216);
        private double _depthFactor = ServiceLocator.EmbeddedDataReader.ReadDouble(193224);
        #endregion

        #region Constructors
        /// <inheritdoc />
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            // A new instance per code element keeps all cycle state separate between macro calls,
            // including the wave counter, cumulative depth and wave fields. Initialize then binds
            // the instance to the given element before it is returned.
            var result = new G935_WaveTurning();
            ServiceLocator.WarehouseBins.Initialize(result, _FunctionCodeElement);
            return result;
        }
        #endregion

        #region Simulation
        /// <summary>
        /// Симуляция кода. Соответствует основному циклу макровызова G935
        /// </summary>
        protected override void InterpreteFunction()
        {
            // TokenHolder50.Run and InstanceHolder374.Run bracket the whole cycle: the first runs
            // before any parameter or axis position is read, and the second runs after the retract
            // move.
            ServiceLocator.TokenHolder50.Run(this);

            /// Применяем параметры
            ParametersInitialization();
            /// Считаем значения функции
            CycleParametersCalculate();

            // Must follow parameter initialisation, because the feed-mode choice inside compares
            // the already-applied _FeedSpeed against _feedModeThreshold.
            MachiningPreparation();

            // Selects the layout. The matching turning type steps passes in X with the wave along
            // Z; every other value falls through to the Z-stepped, X-wave layout.
            if (_turningtype == ServiceLocator.EmbeddedDataReader.ReadInt32(191892))
            {
                TurningTypeIf1();
            }
            else
            {
                TurningTypeElse();
            }

            // Runs after either layout and after any finishing pass, moving to the retract
            // coordinates. Those coordinates fall back on the start point through their Invoke
            // calls.
            RetractToolExecution();
            ServiceLocator.InstanceHolder374.Run(this);
        }

        /// <summary>
        /// Применение параметров и проверка параметров на доступность
        /// </summary>
        private void ParametersInitialization()
        {
            // The start position is read before any parameter because later Invoke calls take
            // _StartPointX and _StartPointZ as arguments, both for the end points and for the
            // retract positions.
            _StartPointZ = ReadCurrentZ();
            _StartPointX = ReadCurrentX();

            // The four integer options are applied first. Each Apply call receives the parameter's
            // string-resource key, two flags and three further values from embedded data, and
            // writes the result back through the ref field.
            ServiceLocator.ParameterReader.Apply(this, ref _turningtype, ServiceLocator.StringResources.ReadString(4852), ServiceLocator.EmbeddedDataReader.ReadInt32(191896) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(191900) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(191904), ServiceLocator.EmbeddedDataReader.ReadInt32(191908), ServiceLocator.EmbeddedDataReader.ReadInt32(191912));
            ServiceLocator.ParameterReader.Apply(this, ref _PassesMode, ServiceLocator.StringResources.ReadString(4855), ServiceLocator.EmbeddedDataReader.ReadInt32(191916) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(191920) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(191924), ServiceLocator.EmbeddedDataReader.ReadInt32(191928), ServiceLocator.EmbeddedDataReader.ReadInt32(191932));
            ServiceLocator.ParameterReader.Apply(this, ref _OnReturnPasses, ServiceLocator.StringResources.ReadString(2876), ServiceLocator.EmbeddedDataReader.ReadInt32(191936) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(191940) != 0, ServiceLocator.EmbeddedDataReader.ReadDouble(191944), ServiceLocator.EmbeddedDataReader.ReadDouble(191952), ServiceLocator.EmbeddedDataReader.ReadInt32(191960));
            ServiceLocator.ParameterReader.Apply(this, ref _sinusoidPrecision, ServiceLocator.StringResources.ReadString(9089), ServiceLocator.EmbeddedDataReader.ReadInt32(191964) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(191968) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(191972), ServiceLocator.EmbeddedDataReader.ReadInt32(191976), ServiceLocator.EmbeddedDataReader.ReadInt32(191980));

            // The current start coordinate is passed as the final argument of the end-point call.
            // Both end points therefore depend on the axis read made above.
            ServiceLocator.InstanceHolder1198.Invoke(this, ref _EndPointX, ServiceLocator.StringResources.ReadString(2879), ServiceLocator.EmbeddedDataReader.ReadInt32(191984) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(191988) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(191992) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(191996) != 0, null, ServiceLocator.EmbeddedDataReader.ReadDouble(192000), _StartPointX);
            ServiceLocator.InstanceHolder1198.Invoke(this, ref _EndPointZ, ServiceLocator.StringResources.ReadString(3165), ServiceLocator.EmbeddedDataReader.ReadInt32(192008) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(192012) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(192016) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(192020) != 0, null, ServiceLocator.EmbeddedDataReader.ReadDouble(192024), _StartPointZ);
            // The finish allowances are applied before _passes and _Amplitude. GetDefaultAmplitude
            // does not use them, but the amplitude correction and step formulas further down do.
            ServiceLocator.InstanceHolder1198.Invoke(this, ref _FinishPassHeightOnDia, ServiceLocator.StringResources.ReadString(9098), ServiceLocator.EmbeddedDataReader.ReadInt32(192032) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(192036) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(192056) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(192060) != 0, ServiceLocator.EmbeddedDataReader.ReadDouble(192040), ServiceLocator.EmbeddedDataReader.ReadDouble(192048), ServiceLocator.EmbeddedDataReader.ReadDouble(192064));
            ServiceLocator.InstanceHolder1198.Invoke(this, ref _FinishPassHeightOnFace, ServiceLocator.StringResources.ReadString(9101), ServiceLocator.EmbeddedDataReader.ReadInt32(192072) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(192076) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(192096) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(192100) != 0, ServiceLocator.EmbeddedDataReader.ReadDouble(192080), ServiceLocator.EmbeddedDataReader.ReadDouble(192088), ServiceLocator.EmbeddedDataReader.ReadDouble(192104));
            // _passes and _minimalHigh must be applied before _Amplitude, because
            // GetDefaultAmplitude is evaluated as an argument of the amplitude call, divides by
            // _passes and adds _minimalHigh.
            ServiceLocator.ParameterReader.Apply(this, ref _passes, ServiceLocator.StringResources.ReadString(9074), ServiceLocator.EmbeddedDataReader.ReadInt32(192112) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(192116) != 0, null, ServiceLocator.EmbeddedDataReader.ReadDouble(192120), ServiceLocator.EmbeddedDataReader.ReadInt32(192128));
            ServiceLocator.InstanceHolder1198.Invoke(this, ref _minimalHigh, ServiceLocator.StringResources.ReadString(9083), ServiceLocator.EmbeddedDataReader.ReadInt32(192132) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(192136) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(192148) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(192152) != 0, ServiceLocator.EmbeddedDataReader.ReadDouble(192140), ServiceLocator.EmbeddedDataReader.ReadDouble(192156), ServiceLocator.EmbeddedDataReader.ReadDouble(192164));
            // GetDefaultAmplitude() occupies the slot where other calls pass a start point or
            // _FeedSpeed. For example, on the Z branch with start 10, end 0, four passes and
            // minimal height 0.1, it gives 10 / 4 + 0.1 = 2.6.
            ServiceLocator.InstanceHolder1198.Invoke(this, ref _Amplitude, ServiceLocator.StringResources.ReadString(9077), ServiceLocator.EmbeddedDataReader.ReadInt32(192172) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(192176) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(192180) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(192184) != 0, GetDefaultAmplitude(), ServiceLocator.EmbeddedDataReader.ReadDouble(192188), ServiceLocator.EmbeddedDataReader.ReadDouble(192196));
            ServiceLocator.InstanceHolder1198.Invoke(this, ref _Frequency, ServiceLocator.StringResources.ReadString(9080), ServiceLocator.EmbeddedDataReader.ReadInt32(192204) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(192208) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(192212) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(192216) != 0, null, ServiceLocator.EmbeddedDataReader.ReadDouble(192220), ServiceLocator.EmbeddedDataReader.ReadDouble(192228));
            ServiceLocator.InstanceHolder1198.Invoke(this, ref _FeedSpeed, ServiceLocator.StringResources.ReadString(8338), ServiceLocator.EmbeddedDataReader.ReadInt32(192236) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(192240) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(192252) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(192256) != 0, null, ServiceLocator.EmbeddedDataReader.ReadDouble(192244), ServiceLocator.EmbeddedDataReader.ReadDouble(192260));
            ServiceLocator.ParameterReader.Apply(this, ref _WithFinishPass, ServiceLocator.StringResources.ReadString(9092), ServiceLocator.EmbeddedDataReader.ReadInt32(192268) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(192272) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(192276), ServiceLocator.EmbeddedDataReader.ReadDouble(192280), ServiceLocator.EmbeddedDataReader.ReadInt32(192288));
            // The retract targets receive the start coordinates in the same slot as the amplitude
            // default, so the start points must already be known here.
            ServiceLocator.InstanceHolder1198.Invoke(this, ref _RetractToolPositionX, ServiceLocator.StringResources.ReadString(8329), ServiceLocator.EmbeddedDataReader.ReadInt32(192292) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(192296) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(192300) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(192304) != 0, _StartPointX, ServiceLocator.EmbeddedDataReader.ReadDouble(192308), ServiceLocator.EmbeddedDataReader.ReadDouble(192316));
            ServiceLocator.InstanceHolder1198.Invoke(this, ref _RetractToolPositionZ, ServiceLocator.StringResources.ReadString(8335), ServiceLocator.EmbeddedDataReader.ReadInt32(192324) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(192328) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(192332) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(192336) != 0, _StartPointZ, ServiceLocator.EmbeddedDataReader.ReadDouble(192340), ServiceLocator.EmbeddedDataReader.ReadDouble(192348));
            // Receives _FeedSpeed in the same argument slot that other calls fill with
            // GetDefaultAmplitude() or a start point. This is why _FeedSpeed is applied above it.
            ServiceLocator.InstanceHolder1198.Invoke(this, ref _ReturnPassesFeed, ServiceLocator.StringResources.ReadString(9000), ServiceLocator.EmbeddedDataReader.ReadInt32(192356) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(192360) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(192372) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(192376) != 0, _FeedSpeed, ServiceLocator.EmbeddedDataReader.ReadDouble(192364), ServiceLocator.EmbeddedDataReader.ReadDouble(192380));

            // The frequency is scaled once, right after it is applied. CycleParametersCalculate,
            // _periods and _wavelength all see only the scaled value.
            _Frequency *= ServiceLocator.EmbeddedDataReader.ReadDouble(192388);
            // When an amplitude was supplied, the pass count is derived from it by
            // ComputePassesNumber and overwrites whatever the Apply call wrote into _passes. The
            // progressive loops then run to this derived count.
            if (ServiceLocator.SelfInstanceHolder093.IsParameterPresent(this, ServiceLocator.StringResources.ReadString(9077)))
            {
                _passes = ComputePassesNumber();
            }
            // _FinishPassFeed is read only under this check. Otherwise it stays at the field
            // default, which FinishPassExecution compares against _feedModeThreshold and uses as
            // feed.
            if (_WithFinishPass == ServiceLocator.EmbeddedDataReader.ReadInt32(192396))
            {
                ServiceLocator.InstanceHolder1198.Invoke(this, ref _FinishPassFeed, ServiceLocator.StringResources.ReadString(9095), ServiceLocator.EmbeddedDataReader.ReadInt32(192400) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(192404) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(192416) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(192420) != 0, _FeedSpeed, ServiceLocator.EmbeddedDataReader.ReadDouble(192408), ServiceLocator.EmbeddedDataReader.ReadDouble(192424));
            }

            // Supplying both the amplitude and the pass count is reported. The message formats the
            // amplitude value and the pass count together.
            if (ServiceLocator.SelfInstanceHolder093.IsParameterPresent(this, ServiceLocator.StringResources.ReadString(9077)))
            {
                if (ServiceLocator.SelfInstanceHolder093.IsParameterPresent(this, ServiceLocator.StringResources.ReadString(9074)))
                {
                    ServiceLocator.Holder53.Report(this, ServiceLocator.StringResources.ReadString(13810), new List<object> { ServiceLocator.SingletonHolder0822.Format(ServiceLocator.StringResources.ReadString(9077), ServiceLocator.SingletonHolder1002.Box(ref _Amplitude), ServiceLocator.StringResources.ReadString(35761), ServiceLocator.InstanceHolder10.Box(ref _passes)) });
                }
            }
            // Supplying neither is reported under a different message id. Together with the check
            // above, only a call with exactly one of the two passes both checks silently.
            if (!ServiceLocator.SelfInstanceHolder093.IsParameterPresent(this, ServiceLocator.StringResources.ReadString(9077)))
            {
                if (!ServiceLocator.SelfInstanceHolder093.IsParameterPresent(this, ServiceLocator.StringResources.ReadString(9074)))
                {
                    ServiceLocator.Holder53.Report(this, ServiceLocator.StringResources.ReadString(13587), new List<object> { ServiceLocator.StringResources.ReadString(35770) });
                }
            }
            // An explicit amplitude combined with one particular passes mode is reported, naming
            // the amplitude value in the message.
            if (ServiceLocator.SelfInstanceHolder093.IsParameterPresent(this, ServiceLocator.StringResources.ReadString(9077)) && _PassesMode == ServiceLocator.EmbeddedDataReader.ReadInt32(192432))
            {
                ServiceLocator.Holder53.Report(this, ServiceLocator.StringResources.ReadString(13810), new List<object> { ServiceLocator.SelfInstanceHolder012.Concat(ServiceLocator.StringResources.ReadString(9077), ServiceLocator.SingletonHolder1002.Box(ref _Amplitude), ServiceLocator.StringResources.ReadString(35781)) });
            }
            // A specific pass count combined with a specific passes mode is reported; both
            // comparison values come from embedded data.
            if (_passes == ServiceLocator.EmbeddedDataReader.ReadInt32(192436) && _PassesMode == ServiceLocator.EmbeddedDataReader.ReadInt32(192440))
            {
                ServiceLocator.Holder53.Report(this, ServiceLocator.StringResources.ReadString(13810), new List<object> { ServiceLocator.StringResources.ReadString(35792) });
            }
            // This passes mode requires the pass count to be given explicitly, so its absence is
            // reported.
            if (_PassesMode == ServiceLocator.EmbeddedDataReader.ReadInt32(192444))
            {
                if (!ServiceLocator.SelfInstanceHolder093.IsParameterPresent(this, ServiceLocator.StringResources.ReadString(9074)))
                {
                    ServiceLocator.Holder53.Report(this, ServiceLocator.StringResources.ReadString(13587), new List<object> { ServiceLocator.StringResources.ReadString(35807) });
                }
            }
            // This compares against the amplitude after any default has been filled in; a minimal
            // height equal to the amplitude leaves no net depth per pass, so it is reported too. The
            // message names either the amplitude and pass count or the minimal height, depending
            // on whether passes were given.
            if (_minimalHigh >= _Amplitude)
            {
                if (ServiceLocator.SelfInstanceHolder093.IsParameterPresent(this, ServiceLocator.StringResources.ReadString(9074)))
                {
                    ServiceLocator.Holder53.Report(this, ServiceLocator.StringResources.ReadString(12915), new List<object> { ServiceLocator.SingletonHolder0822.Format(ServiceLocator.StringResources.ReadString(9077), ServiceLocator.SingletonHolder1002.Box(ref _Amplitude), ServiceLocator.StringResources.ReadString(35761), ServiceLocator.InstanceHolder10.Box(ref _passes)) });
                }
                else
                {
                    ServiceLocator.Holder53.Report(this, ServiceLocator.StringResources.ReadString(12915), new List<object> { ServiceLocator.SingletonHolder0822.Format(ServiceLocator.StringResources.ReadString(9083), ServiceLocator.SingletonHolder1002.Box(ref _minimalHigh), ServiceLocator.StringResources.ReadString(35826), ServiceLocator.SingletonHolder1002.Box(ref _Amplitude)) });
                }
            }
            // Applies only when the amplitude was defaulted: the finish allowance for the active
            // turning type is spread over the passes. Continuing the Z example, a face allowance
            // of 0.5 over four passes gives 2.6 - 0.5 / 4 = 2.475.
            if (!ServiceLocator.SelfInstanceHolder093.IsParameterPresent(this, ServiceLocator.StringResources.ReadString(9077)))
            {
                if (_FinishPassHeightOnDia > ServiceLocator.EmbeddedDataReader.ReadDouble(192448) && _turningtype == ServiceLocator.EmbeddedDataReader.ReadInt32(192456))
                {
                    _Amplitude -= _FinishPassHeightOnDia / _passes;
                }
                else if (_FinishPassHeightOnFace > ServiceLocator.EmbeddedDataReader.ReadDouble(192460) && _turningtype == ServiceLocator.EmbeddedDataReader.ReadInt32(192468))
                {
                    _Amplitude -= _FinishPassHeightOnFace / _passes;
                }
            }

            // The minimal height becomes the overlap subtracted from each pass. _stepX, _stepZ,
            // the first-pass positions and the net depth per pass all use it.
            _passOffset = _minimalHigh;
            // The X span left after the scaled finish allowance is divided by the number of steps
            // that span yields at net depth (_Amplitude - _passOffset) times an embedded factor.
            // When the two spans are equal, the result reduces to that scaled net depth.
            _stepX = (_StartPointX - (_EndPointX + _FinishPassHeightOnDia * ServiceLocator.EmbeddedDataReader.ReadDouble(192472))) / ((_StartPointX - (_EndPointX + _FinishPassHeightOnDia * ServiceLocator.EmbeddedDataReader.ReadDouble(192480))) / ((_Amplitude - _passOffset) * ServiceLocator.EmbeddedDataReader.ReadDouble(192488)));
            // Whenever the span is non-zero, this reduces to _Amplitude - _passOffset. For
            // example, start 10, end 0, face allowance 0.5, amplitude 2 and offset 0.5 give 9.5 /
            // (9.5 / 1.5) = 1.5.
            _stepZ = (_StartPointZ - (_EndPointZ + _FinishPassHeightOnFace)) / ((_StartPointZ - (_EndPointZ + _FinishPassHeightOnFace)) / (_Amplitude - _passOffset));
        }

        /// <summary>
        /// Расчет значений функции.
        /// </summary>
        private void CycleParametersCalculate()
        {
            // Spans are start minus end. The Z span drives _periods for the matching turning type
            // and the X span otherwise; for example, a span of 20 with a scaled frequency of 4
            // gives 5 periods.
            _dZ = _StartPointZ - _EndPointZ;
            _dX = _StartPointX - _EndPointX;
            _phaseAngle = ServiceLocator.EmbeddedDataReader.ReadDouble(192496);
            // The wave height is derived from the current _Amplitude through three embedded
            // factors. Because progressive passes change _Amplitude, they must call this method
            // again to refresh it.
            _waveHeight = _Amplitude / ServiceLocator.EmbeddedDataReader.ReadDouble(192504);
            _waveHeight *= ServiceLocator.EmbeddedDataReader.ReadDouble(192512);
            if (_turningtype == ServiceLocator.EmbeddedDataReader.ReadInt32(192520))
            {
                _periods = ServiceLocator.PenRack.Abs(_dZ) / ServiceLocator.PenRack.Abs(_Frequency);
            }
            else
            {
                _periods = ServiceLocator.PenRack.Abs(_dX) / ServiceLocator.PenRack.Abs(_Frequency);
            }
            _divider = ServiceLocator.EmbeddedDataReader.ReadInt32(192524);
            _waveHeight *= ServiceLocator.EmbeddedDataReader.ReadDouble(192528);
            // The cosine component is negated and the sine component is not. CutWave adds
            // cos(angle) times each of these to the opposite coordinate from the one it pairs with
            // in the wavelength terms.
            _amplitudeCos = ServiceLocator.InstanceHolder102.Cosine(ServiceLocator.InstanceHolder1213.ConvertToUnit(this, _phaseAngle)) * -_waveHeight;
            _amplitudeSin = ServiceLocator.SingletonHolder23.Sine(ServiceLocator.InstanceHolder1213.ConvertToUnit(this, _phaseAngle)) * _waveHeight;
            _wavelength = _Frequency * ServiceLocator.EmbeddedDataReader.ReadDouble(192536);
            _wavelengthCos = ServiceLocator.InstanceHolder102.Cosine(ServiceLocator.InstanceHolder1213.ConvertToUnit(this, _phaseAngle)) * _wavelength;
            // The rounded end offsets are the exact final wave point used once _progress reaches
            // _periods, so the path ends on the full span even when stepping overshoots.
            _endOffsetCos = ServiceLocator.SingletonHolder1224.Round(_wavelengthCos * _periods);
            _wavelengthSin = ServiceLocator.SingletonHolder23.Sine(ServiceLocator.InstanceHolder1213.ConvertToUnit(this, _phaseAngle)) * _wavelength;
            _endOffsetSin = ServiceLocator.SingletonHolder1224.Round(_wavelengthSin * _periods);
            // First-pass positions start from the start point, add the pass offset and subtract
            // the amplitude, with embedded scaling on each axis. TurningTypeIf1 and
            // TurningTypeElse read them as the base for constant-step passes.
            _firstPassX = _StartPointX + _passOffset * ServiceLocator.EmbeddedDataReader.ReadDouble(192544) - _Amplitude;
            _firstPassZ = _StartPointZ + _passOffset - _Amplitude / ServiceLocator.EmbeddedDataReader.ReadDouble(192552);
        }

        /// <summary>
        /// Подготовка режима подачи и станка к обработке.
        /// </summary>
        private void MachiningPreparation()
        {
            // The same threshold test reappears in FinishPassExecution with the finishing feed.
            // Feeds above _feedModeThreshold take InstanceHolder575's mode, and all others take
            // MotionEnder's.
            if (_FeedSpeed > _feedModeThreshold)
            {
                ServiceLocator.InstanceHolder575.Apply(this);
            }
            else
            {
                ServiceLocator.MotionEnder.Apply(this);
            }
            ServiceLocator.InstanceHolder1039.Reset(this);
            ServiceLocator.SingletonHolder0873.Prepare(this);
            // The extra write happens only when FindAxis returns an axis for the selected spindle
            // in the embedded direction. If no such axis is found, preparation ends after Reset
            // and Prepare.
            if (ServiceLocator.SingletonHolder0945.FindAxis(ServiceLocator.InstanceHolder0392.GetContext(this), ServiceLocator.Sentinel5.SelectSpindle(ServiceLocator.InstanceHolder0392.GetContext(this)), (EnumAxisDirection)ServiceLocator.EmbeddedDataReader.ReadInt32(192560)) != null)
            {
                ServiceLocator.InstanceHolder466.Write(this, null, ServiceLocator.EmbeddedDataReader.ReadDouble(192564), null, null, null, null, null, null, null, null, null, null, null, null);
            }
        }

        /// <summary>
        /// Проходы с шагом по X и волной вдоль Z.
        /// </summary>
        private void TurningTypeIf1()
        {
            // Constant-step mode. Every pass sits one _stepX further along X, and the first is
            // shifted by firstPassOffset.
            if (_PassesMode == ServiceLocator.EmbeddedDataReader.ReadInt32(192572))
            {
                double firstPassOffset = ServiceLocator.EmbeddedDataReader.ReadDouble(192576);
                if (ServiceLocator.SelfInstanceHolder093.IsParameterPresent(this, ServiceLocator.StringResources.ReadString(9077)))
                {
                    // With an explicit amplitude, the depth left over by flooring the pass count
                    // is moved to the first pass, scaled by an embedded factor, so the later
                    // constant steps still land on the limit.
                    firstPassOffset = GetFirstPassRemainder() * ServiceLocator.EmbeddedDataReader.ReadDouble(192584);
                }
                // _stepX is added here and subtracted again for passPosition, so the first cut is
                // made at _firstPassX + firstPassOffset. Each later pass is one _stepX beyond it.
                _passX = _firstPassX + _stepX + firstPassOffset;
                int passIndex = ServiceLocator.EmbeddedDataReader.ReadInt32(192592);
                // Passes continue while the rounded pass bottom (_passX - _Amplitude) lies beyond
                // the end X plus the scaled finish allowance. The rounding keeps floating-point
                // residue from adding an extra pass.
                while (ServiceLocator.InstanceHolder82.Round(_passX - _Amplitude, ServiceLocator.EmbeddedDataReader.ReadInt32(192604)) > _EndPointX + _FinishPassHeightOnDia * ServiceLocator.EmbeddedDataReader.ReadDouble(192608))
                {
                    double passPosition = _passX - _stepX;
                    ServiceLocator.InstanceHolder466.Write(this, passPosition, null, null, null, null, null, null, null, null, null, null, null, null, null);
                    CutWaveLongitudinal();
                    // The return is aimed at the pass position plus the amplitude, which is the
                    // crest side of the wave, using the embedded _returnAngle. The tool then goes
                    // back to the start Z.
                    ReturnFromLongitudinalPass(_returnAngle, passPosition + _Amplitude, _StartPointZ, _Amplitude);
                    _passX -= _stepX;
                    int previousIndex = passIndex;
                    passIndex = previousIndex + ServiceLocator.EmbeddedDataReader.ReadInt32(192596);
                    // The index guard ends the loop after an embedded number of iterations, even
                    // if the depth condition still holds, for example when _stepX is zero or
                    // negative.
                    if (previousIndex > ServiceLocator.EmbeddedDataReader.ReadInt32(192600))
                    {
                        break;
                    }
                }
            }
            else if (_PassesMode == ServiceLocator.EmbeddedDataReader.ReadInt32(192616))
            {
                // Progressive mode. Each pass gets its own amplitude from GetProgressiveDepthX,
                // and positions chain from the previous pass rather than from _firstPassX.
                int pass = ServiceLocator.EmbeddedDataReader.ReadInt32(192620);
                double position = ReadCurrentX();
                double previousAmplitude = ServiceLocator.EmbeddedDataReader.ReadDouble(192624);
                for (; pass <= _passes; pass += ServiceLocator.EmbeddedDataReader.ReadInt32(192660))
                {
                    // The cumulative depth for this pass minus what was already removed gives the
                    // new increment, divided by an embedded factor. _removedDepth is then advanced
                    // by the increment scaled by another embedded factor.
                    _Amplitude = (GetProgressiveDepthX(pass) - _removedDepth) / ServiceLocator.EmbeddedDataReader.ReadDouble(192632);
                    _removedDepth += _Amplitude * ServiceLocator.EmbeddedDataReader.ReadDouble(192640);
                    // Rerun because _Amplitude just changed: the wave height, Cos and Sin
                    // components, periods and end offsets must match this pass before
                    // CutWaveLongitudinal samples them.
                    CycleParametersCalculate();
                    double previousPosition = position;
                    // For example, with start X 50, a first amplitude 3 and minimal height 0.1,
                    // the first pass sits at 47.1. A second amplitude of 2 then gives 47.1 - (2 +
                    // 3) + 0.1 = 42.2.
                    if (pass == ServiceLocator.EmbeddedDataReader.ReadInt32(192648))
                    {
                        position = _StartPointX - _Amplitude + _minimalHigh;
                    }
                    else
                    {
                        position = position - (_Amplitude + previousAmplitude) + _minimalHigh;
                    }
                    ServiceLocator.InstanceHolder466.Write(this, position, null, null, null, null, null, null, null, null, null, null, null, null, null);
                    CutWaveLongitudinal();
                    // The return targets the previous pass's position, adjusted by the minimal
                    // height and the previous amplitude, using an embedded angle rather than
                    // _returnAngle.
                    ReturnFromLongitudinalPass(ServiceLocator.EmbeddedDataReader.ReadDouble(192652), previousPosition + _minimalHigh - previousAmplitude, _StartPointZ, _Amplitude);
                    previousAmplitude = _Amplitude;
                }
            }
            // The finishing pass runs only for the embedded flag value, after all roughing passes
            // of this layout.
            if (_WithFinishPass == ServiceLocator.EmbeddedDataReader.ReadInt32(192664))
            {
                FinishPassExecution();
            }
        }

        /// <summary>
        /// Проходы с шагом по Z и волной вдоль X.
        /// </summary>
        private void TurningTypeElse()
        {
            // Mirrors the X layout along Z: constant steps of _stepZ, with the wave cut across X
            // by CutWaveFace.
            if (_PassesMode == ServiceLocator.EmbeddedDataReader.ReadInt32(192668))
            {
                double firstPassOffset = ServiceLocator.EmbeddedDataReader.ReadDouble(192672);
                if (ServiceLocator.SelfInstanceHolder093.IsParameterPresent(this, ServiceLocator.StringResources.ReadString(9077)))
                {
                    // Unlike the X layout, the leftover depth from flooring the pass count is used
                    // without an extra scale factor.
                    firstPassOffset = GetFirstPassRemainder();
                }
                _passZ = _firstPassZ + _stepZ + firstPassOffset;
                int passIndex = ServiceLocator.EmbeddedDataReader.ReadInt32(192680);
                // The loop stops once the rounded pass bottom reaches the end Z plus the face
                // allowance, which is the same limit CutWaveLongitudinal checks along Z.
                while (ServiceLocator.InstanceHolder82.Round(_passZ - _Amplitude, ServiceLocator.EmbeddedDataReader.ReadInt32(192700)) > _EndPointZ + _FinishPassHeightOnFace)
                {
                    double passPosition = _passZ - _stepZ;
                    ServiceLocator.InstanceHolder466.Write(this, null, null, passPosition, null, null, null, null, null, null, null, null, null, null, null);
                    CutWaveFace();
                    // The return target adds the amplitude divided by an embedded factor and aims
                    // at the start X, using _returnAngle.
                    ReturnFromFacePass(_returnAngle, passPosition + _Amplitude / ServiceLocator.EmbeddedDataReader.ReadDouble(192684), _StartPointX, _Amplitude);
                    _passZ -= _stepZ;
                    int previousIndex = passIndex;
                    passIndex = previousIndex + ServiceLocator.EmbeddedDataReader.ReadInt32(192692);
                    // An embedded cap on iterations bounds this loop the same way as in the X
                    // layout.
                    if (previousIndex > ServiceLocator.EmbeddedDataReader.ReadInt32(192696))
                    {
                        break;
                    }
                }
            }
            else if (_PassesMode == ServiceLocator.EmbeddedDataReader.ReadInt32(192704))
            {
                // Progressive Z mode. Position chaining starts from the live Z reading, not from
                // _firstPassZ.
                int pass = ServiceLocator.EmbeddedDataReader.ReadInt32(192708);
                double position = ReadCurrentZ();
                double previousAmplitude = ServiceLocator.EmbeddedDataReader.ReadDouble(192712);
                for (; pass <= _passes; pass += ServiceLocator.EmbeddedDataReader.ReadInt32(192756))
                {
                    // Because _removedDepth is advanced by exactly the new amplitude, it always
                    // equals the last cumulative depth. For example, cumulative depths 4, 6 and
                    // 7.5 yield amplitudes 4, 2 and 1.5.
                    _Amplitude = GetProgressiveDepthZ(pass) - _removedDepth;
                    _removedDepth += _Amplitude;
                    // Rerun so the wave fields reflect this pass's amplitude before CutWaveFace
                    // samples them.
                    CycleParametersCalculate();
                    double previousPosition = position;
                    if (pass == ServiceLocator.EmbeddedDataReader.ReadInt32(192720))
                    {
                        // The first pass offsets the start Z by half the embedded-scaled amplitude
                        // plus the minimal height. Later passes subtract the scaled sum of the
                        // current and previous amplitudes from the previous position.
                        position = _StartPointZ - _Amplitude / ServiceLocator.EmbeddedDataReader.ReadDouble(192724) + _minimalHigh;
                    }
                    else
                    {
                        position = position - (_Amplitude + previousAmplitude) / ServiceLocator.EmbeddedDataReader.ReadDouble(192732) + _minimalHigh;
                    }
                    ServiceLocator.InstanceHolder466.Write(this, null, null, position, null, null, null, null, null, null, null, null, null, null, null);
                    CutWaveFace();
                    // As in the X layout, the return is based on the previous position, the
                    // minimal height and the scaled previous amplitude, with an embedded angle.
                    ReturnFromFacePass(ServiceLocator.EmbeddedDataReader.ReadDouble(192740), previousPosition + _minimalHigh - previousAmplitude / ServiceLocator.EmbeddedDataReader.ReadDouble(192748), _StartPointX, _Amplitude);
                    previousAmplitude = _Amplitude;
                }
            }
            if (_WithFinishPass == ServiceLocator.EmbeddedDataReader.ReadInt32(192760))
            {
                FinishPassExecution();
            }
        }

        /// <summary>
        /// Резание волны вдоль Z.
        /// </summary>
        private void CutWaveLongitudinal()
        {
            // Samples the wave until _progress reaches _periods. Each sample is turned into a
            // relative move from the live axis position, and the final move always lands on the Z
            // limit.
            ResetWave();
            do
            {
                // At a wave boundary, the index wraps and _progress is either clamped to the exact
                // end offsets or reset to a whole number of periods via Floor. This removes
                // accumulated step error before the next wave begins.
                if (_stepIndex >= GetPointsPerWave())
                {
                    _stepIndex = ServiceLocator.EmbeddedDataReader.ReadInt32(192764);
                    if (_progress >= _periods)
                    {
                        _wavePoint1 = _endOffsetCos;
                        _wavePoint2 = _endOffsetSin;
                    }
                    else
                    {
                        _progress = ServiceLocator.FloorCalculator.Floor(_progress + ServiceLocator.EmbeddedDataReader.ReadDouble(192768));
                        _wavePoint1 = ServiceLocator.SingletonHolder1224.Round(_progress * _wavelengthCos);
                        _wavePoint2 = ServiceLocator.SingletonHolder1224.Round(_progress * _wavelengthSin);
                    }
                }
                else
                {
                    // Inside a wave, both coordinates advance linearly with _progress along the
                    // wavelength components. The cosine of the sample angle, times the opposite
                    // amplitude component, adds the oscillation on top.
                    _currentAngle = _angleStep * _stepIndex;
                    _progress += _progressStep;
                    _wavePoint1 = ServiceLocator.SingletonHolder1224.Round(_progress * _wavelengthCos + ServiceLocator.InstanceHolder102.Cosine(ServiceLocator.InstanceHolder1213.ConvertToUnit(this, _currentAngle)) * _amplitudeSin);
                    _wavePoint2 = ServiceLocator.SingletonHolder1224.Round(_progress * _wavelengthSin + ServiceLocator.InstanceHolder102.Cosine(ServiceLocator.InstanceHolder1213.ConvertToUnit(this, _currentAngle)) * _amplitudeCos);
                    _stepIndex += ServiceLocator.EmbeddedDataReader.ReadInt32(192776);
                }
                // Deltas come from the difference to the previous point, each with its own
                // divisor. The previous points are then updated, so the next sample again moves
                // only by its increment.
                _delta1 = (_wavePoint1 - _previousPoint1) / _divider;
                _delta2 = (_wavePoint2 - _previousPoint2) / ServiceLocator.EmbeddedDataReader.ReadDouble(192780);
                _previousPoint1 = _wavePoint1;
                _previousPoint2 = _wavePoint2;
                // Moves whose Z would not stay beyond the end Z plus the face allowance are
                // skipped. The previous points have already advanced, though, so a skipped
                // increment is not retried.
                if (OffsetFromCurrentZ(_delta2) > _EndPointZ + _FinishPassHeightOnFace)
                {
                    // X gets the first delta times the direction sign and Z gets the second. Both
                    // are added to positions read from the axis registers at this moment, at the
                    // cutting feed.
                    ServiceLocator.SingletonHolder0444.Write(this, OffsetFromCurrentX(_delta1 * GetDirectionSign()), null, OffsetFromCurrentZ(_delta2), null, null, null, null, null, null, null, null, _FeedSpeed, null, null, null);
                }
            } while (_progress < _periods);
            // The closing move lands exactly on the Z limit, whether or not the last samples were
            // skipped.
            ServiceLocator.SingletonHolder0444.Write(this, null, null, _EndPointZ + _FinishPassHeightOnFace, null, null, null, null, null, null, null, null, null, null, null, null);
        }

        /// <summary>
        /// Резание волны вдоль X.
        /// </summary>
        private void CutWaveFace()
        {
            // Same sampling as CutWaveLongitudinal with the axes swapped. The second coordinate
            // drives X, the signed first coordinate drives Z, and the X limit is the end X plus
            // the scaled diameter allowance.
            ResetWave();
            do
            {
                if (_stepIndex >= GetPointsPerWave())
                {
                    _stepIndex = ServiceLocator.EmbeddedDataReader.ReadInt32(192788);
                    if (_progress >= _periods)
                    {
                        _wavePoint1 = _endOffsetCos;
                        _wavePoint2 = _endOffsetSin;
                    }
                    else
                    {
                        _progress = ServiceLocator.FloorCalculator.Floor(_progress + ServiceLocator.EmbeddedDataReader.ReadDouble(192792));
                        _wavePoint1 = ServiceLocator.SingletonHolder1224.Round(_progress * _wavelengthCos);
                        _wavePoint2 = ServiceLocator.SingletonHolder1224.Round(_progress * _wavelengthSin);
                    }
                }
                else
                {
                    _currentAngle = _angleStep * _stepIndex;
                    _progress += _progressStep;
                    _wavePoint1 = ServiceLocator.SingletonHolder1224.Round(_progress * _wavelengthCos + ServiceLocator.InstanceHolder102.Cosine(ServiceLocator.InstanceHolder1213.ConvertToUnit(this, _currentAngle)) * _amplitudeSin);
                    _wavePoint2 = ServiceLocator.SingletonHolder1224.Round(_progress * _wavelengthSin + ServiceLocator.InstanceHolder102.Cosine(ServiceLocator.InstanceHolder1213.ConvertToUnit(this, _currentAngle)) * _amplitudeCos);
                    _stepIndex += ServiceLocator.EmbeddedDataReader.ReadInt32(192800);
                }
                // The first delta gets an extra embedded divisor that the longitudinal version
                // lacks, on top of _divider.
                _delta1 = (_wavePoint1 - _previousPoint1) / _divider / ServiceLocator.EmbeddedDataReader.ReadDouble(192804);
                _delta2 = (_wavePoint2 - _previousPoint2) / ServiceLocator.EmbeddedDataReader.ReadDouble(192812);
                _previousPoint1 = _wavePoint1;
                _previousPoint2 = _wavePoint2;
                // Samples that would not stay beyond the X limit are skipped without rolling back
                // the previous points.
                if (OffsetFromCurrentX(_delta2) > _EndPointX + _FinishPassHeightOnDia * ServiceLocator.EmbeddedDataReader.ReadDouble(192820))
                {
                    ServiceLocator.SingletonHolder0444.Write(this, OffsetFromCurrentX(_delta2), null, OffsetFromCurrentZ(_delta1 * GetDirectionSign()), null, null, null, null, null, null, null, null, _FeedSpeed, null, null, null);
                }
            } while (_progress < _periods);
            // Always finishes on the X limit after sampling ends.
            ServiceLocator.SingletonHolder0444.Write(this, _EndPointX + _FinishPassHeightOnDia * ServiceLocator.EmbeddedDataReader.ReadDouble(192828), null, null, null, null, null, null, null, null, null, null, null, null, null, null);
        }

        /// <summary>
        /// Сброс состояния волны перед проходом.
        /// </summary>
        private void ResetWave()
        {
            // Every cut starts from embedded initial points, progress and index. The step sizes
            // come from the current points-per-wave, so a precision setting change would take
            // effect from the next cut.
            _previousPoint1 = ServiceLocator.EmbeddedDataReader.ReadDouble(192836);
            _previousPoint2 = ServiceLocator.EmbeddedDataReader.ReadDouble(192844);
            _progress = ServiceLocator.EmbeddedDataReader.ReadDouble(192852);
            _stepIndex = ServiceLocator.EmbeddedDataReader.ReadInt32(192860);
            // The progress step is an embedded amount divided by JobHolder's result for the points
            // per wave. The angle step is that progress step times an embedded factor.
            _progressStep = ServiceLocator.EmbeddedDataReader.ReadDouble(192864) / ServiceLocator.JobHolder.Compute(GetPointsPerWave());
            _angleStep = _progressStep * ServiceLocator.EmbeddedDataReader.ReadDouble(192872);
            // Advanced once per cut; the change is visible only through GetDirectionSign.
            _waveCounter += ServiceLocator.EmbeddedDataReader.ReadInt32(192880);
        }

        /// <summary>
        /// Возврат после прохода с волной вдоль Z.
        /// </summary>
        private void ReturnFromLongitudinalPass(double angle, double position, double startZ, double amplitude)
        {
            // Only the literal value 0 takes the positioning return. It moves to the target plus
            // an embedded clearance, with a distance argument derived from the X travel and the
            // inverted converted angle, and then moves to the start Z.
            if (_OnReturnPasses == 0)
            {
                double clearance = ServiceLocator.EmbeddedDataReader.ReadDouble(192936);
                double target = position + clearance;
                double distance = ServiceLocator.PenRack.Abs((target - ReadCurrentX()) / ServiceLocator.EmbeddedDataReader.ReadDouble(192944) / ServiceLocator.InstanceHolder0603.Invert(ServiceLocator.InstanceHolder1213.ConvertToUnit(this, angle)));
                // This branch writes through InstanceHolder466 with no feed, the writer used for
                // positioning moves in the pass loops. The other branch uses SingletonHolder0444
                // with a feed, like the cutting moves.
                ServiceLocator.InstanceHolder466.Write(this, target, null, null, null, null, null, null, null, distance, null, null, null, null, null);
                ServiceLocator.InstanceHolder466.Write(this, null, null, startZ, null, null, null, null, null, null, null, null, null, null, null);
                return;
            }
            double returnPosition;
            // Any other non-zero setting machines the return. The embedded value backs off the
            // full amplitude and the rest back off a scaled amplitude; the first leg runs at a
            // reduced return feed and the second at the full return feed.
            if (_OnReturnPasses == ServiceLocator.EmbeddedDataReader.ReadInt32(192952))
            {
                returnPosition = position - amplitude;
            }
            else
            {
                returnPosition = position - amplitude * ServiceLocator.EmbeddedDataReader.ReadDouble(192956);
            }
            double returnDistance = ServiceLocator.PenRack.Abs((returnPosition - ReadCurrentX()) / ServiceLocator.EmbeddedDataReader.ReadDouble(192964) / ServiceLocator.InstanceHolder0603.Invert(ServiceLocator.InstanceHolder1213.ConvertToUnit(this, angle)));
            ServiceLocator.SingletonHolder0444.Write(this, returnPosition, null, null, null, null, null, null, null, returnDistance, null, null, _ReturnPassesFeed / ServiceLocator.EmbeddedDataReader.ReadDouble(192972), null, null, null);
            ServiceLocator.SingletonHolder0444.Write(this, null, null, startZ, null, null, null, null, null, null, null, null, _ReturnPassesFeed, null, null, null);
        }

        /// <summary>
        /// Возврат после прохода с волной вдоль X.
        /// </summary>
        private void ReturnFromFacePass(double angle, double position, double startX, double amplitude)
        {
            // Same structure along Z, but here the distance in the positioning branch is used as
            // computed, without PenRack.Abs.
            if (_OnReturnPasses == 0)
            {
                double clearance = ServiceLocator.EmbeddedDataReader.ReadDouble(192980);
                double target = position + clearance;
                double distance = (target - ReadCurrentZ()) / ServiceLocator.InstanceHolder0603.Invert(ServiceLocator.InstanceHolder1213.ConvertToUnit(this, angle));
                ServiceLocator.InstanceHolder466.Write(this, null, null, target, null, null, null, distance, null, null, null, null, null, null, null);
                ServiceLocator.InstanceHolder466.Write(this, startX, null, null, null, null, null, null, null, null, null, null, null, null, null);
                return;
            }
            double returnPosition;
            // The matching value subtracts a divided amplitude and the rest subtract the full
            // amplitude, which is the reverse of the split in ReturnFromLongitudinalPass.
            if (_OnReturnPasses == ServiceLocator.EmbeddedDataReader.ReadInt32(192988))
            {
                returnPosition = position - amplitude / ServiceLocator.EmbeddedDataReader.ReadDouble(192992);
            }
            else
            {
                returnPosition = position - amplitude;
            }
            double returnDistance = ServiceLocator.PenRack.Abs((returnPosition - ReadCurrentZ()) / ServiceLocator.InstanceHolder0603.Invert(ServiceLocator.InstanceHolder1213.ConvertToUnit(this, angle)));
            ServiceLocator.SingletonHolder0444.Write(this, null, null, returnPosition, null, null, null, returnDistance, null, null, null, null, _ReturnPassesFeed / ServiceLocator.EmbeddedDataReader.ReadDouble(193000), null, null, null);
            ServiceLocator.SingletonHolder0444.Write(this, startX, null, null, null, null, null, null, null, null, null, null, _ReturnPassesFeed, null, null, null);
        }

        /// <summary>
        /// Исполнение чистового прохода.
        /// </summary>
        private void FinishPassExecution()
        {
            // For the matching turning type, Z first goes back to the start before X is positioned
            // at the end X.
            if (_turningtype == ServiceLocator.EmbeddedDataReader.ReadInt32(193008))
            {
                ServiceLocator.InstanceHolder466.Write(this, null, null, _StartPointZ, null, null, null, null, null, null, null, null, null, null, null);
            }
            ServiceLocator.InstanceHolder466.Write(this, _EndPointX, null, null, null, null, null, null, null, null, null, null, null, null, null);
            // The feed mode is chosen from _FinishPassFeed, which keeps its field default if the
            // finish-feed parameter was never applied.
            if (_FinishPassFeed > _feedModeThreshold)
            {
                ServiceLocator.InstanceHolder575.Apply(this);
            }
            else
            {
                ServiceLocator.MotionEnder.Apply(this);
            }
            // Cuts along Z to the end point and then back out to the start X, both at the
            // finishing feed. The finishing path is therefore a single straight Z run, whichever
            // layout was used for roughing.
            ServiceLocator.SingletonHolder0444.Write(this, null, null, _EndPointZ, null, null, null, null, null, null, null, null, _FinishPassFeed, null, null, null);
            ServiceLocator.SingletonHolder0444.Write(this, _StartPointX, null, null, null, null, null, null, null, null, null, null, _FinishPassFeed, null, null, null);
        }

        /// <summary>
        /// Отвод инструмента в конце цикла.
        /// </summary>
        private void RetractToolExecution()
        {
            // Both coordinates go in one write. Their values default to the start point through
            // their Invoke calls unless U or W were given.
            ServiceLocator.InstanceHolder466.Write(this, _RetractToolPositionX, null, _RetractToolPositionZ, null, null, null, null, null, null, null, null, null, null, null);
        }

        #region Helpers
        // Builds the axis register name from the same string-resource key used for the X end-point
        // parameter and an evaluated axis index. The position is read anew on every call, so
        // callers always see the current register value.
        private double ReadCurrentX()
        {
            string axisPrefix = ServiceLocator.StringResources.ReadString(2879);
            double axisIndex = ServiceLocator.QueueHolder.Evaluate(ServiceLocator.InstanceHolder0392.GetContext(this), ServiceLocator.EmbeddedDataReader.ReadInt32(192884), ServiceLocator.EmbeddedDataReader.ReadDouble(192888), ServiceLocator.EmbeddedDataReader.ReadInt32(192896) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(192900) != 0);
            string registerName = ServiceLocator.SingletonHolder1074.Format(axisPrefix, ServiceLocator.SingletonHolder1002.Box(ref axisIndex));
            AxisRegister register = ServiceLocator.InstanceHolder0574.FindAxisRegister(this, registerName);
            return ServiceLocator.ToolHolder.ReadAxisPosition(this, register);
        }

        private double ReadCurrentZ()
        {
            string axisPrefix = ServiceLocator.StringResources.ReadString(3165);
            double axisIndex = ServiceLocator.QueueHolder.Evaluate(ServiceLocator.InstanceHolder0392.GetContext(this), ServiceLocator.EmbeddedDataReader.ReadInt32(192904), ServiceLocator.EmbeddedDataReader.ReadDouble(192908), ServiceLocator.EmbeddedDataReader.ReadInt32(192916) != 0, ServiceLocator.EmbeddedDataReader.ReadInt32(192920) != 0);
            string registerName = ServiceLocator.SingletonHolder1074.Format(axisPrefix, ServiceLocator.SingletonHolder1002.Box(ref axisIndex));
            AxisRegister register = ServiceLocator.InstanceHolder0574.FindAxisRegister(this, registerName);
            return ServiceLocator.ToolHolder.ReadAxisPosition(this, register);
        }

        // Maps the three recognised precision values to embedded sample counts. Any other value is
        // reported on every call and falls back to the embedded default, and this runs once in
        // ResetWave and again on each sample.
        private double GetPointsPerWave()
        {
            var result = ServiceLocator.EmbeddedDataReader.ReadDouble(193012);
            if (_sinusoidPrecision == ServiceLocator.EmbeddedDataReader.ReadInt32(193020))
            {
                result = ServiceLocator.EmbeddedDataReader.ReadDouble(193024);
            }
            else if (_sinusoidPrecision == ServiceLocator.EmbeddedDataReader.ReadInt32(193032))
            {
                result = ServiceLocator.EmbeddedDataReader.ReadDouble(193036);
            }
            else if (_sinusoidPrecision == ServiceLocator.EmbeddedDataReader.ReadInt32(193044))
            {
                result = ServiceLocator.EmbeddedDataReader.ReadDouble(193048);
            }
            else
            {
                ServiceLocator.Holder53.Report(this, ServiceLocator.StringResources.ReadString(12811), null);
            }

            return result;
        }

        // Returns one of two embedded values, depending on whether _waveCounter is divisible by an
        // embedded modulus. The result multiplies the first wave delta in both CutWave methods.
        private double GetDirectionSign()
        {
            double result;
            if (_waveCounter % ServiceLocator.EmbeddedDataReader.ReadInt32(193056) == 0)
            {
                result = ServiceLocator.EmbeddedDataReader.ReadDouble(193060);
            }
            else
            {
                result = ServiceLocator.EmbeddedDataReader.ReadDouble(193068);
            }
            return result;
        }

        // Spreads the start-to-end span evenly over _passes and adds _minimalHigh back, so the net
        // depth per pass equals the span share. The X span gets an extra embedded divisor.
        private double GetDefaultAmplitude()
        {
            double result;
            if (_turningtype == ServiceLocator.EmbeddedDataReader.ReadInt32(193076))
            {
                result = (_StartPointX - _EndPointX) / ServiceLocator.EmbeddedDataReader.ReadDouble(193080) / _passes + _minimalHigh;
            }
            else
            {
                result = (_StartPointZ - _EndPointZ) / _passes + _minimalHigh;
            }
            return result;
        }

        // The span after the finish allowance, divided by the net depth per pass, floored. For
        // example, a Z span of 10 with allowance 0.5, amplitude 2 and minimal height 0.5 gives
        // floor(9.5 / 1.5) = 6.
        private int ComputePassesNumber()
        {
            double result;
            if (_turningtype == ServiceLocator.EmbeddedDataReader.ReadInt32(193088))
            {
                result = (_StartPointX - _EndPointX - _FinishPassHeightOnDia * ServiceLocator.EmbeddedDataReader.ReadDouble(193092)) / ServiceLocator.EmbeddedDataReader.ReadDouble(193100) / (_Amplitude - _minimalHigh);
            }
            else
            {
                result = (_StartPointZ - _EndPointZ - _FinishPassHeightOnFace) / (_Amplitude - _minimalHigh);
            }
            return (int)ServiceLocator.FloorCalculator.Floor(result);
        }

        // Recomputes the unfloored pass count from the same formula as ComputePassesNumber and
        // subtracts the floored count to get the fractional part. That fraction is subtracted from
        // an embedded value and then scaled by the net depth per pass.
        private double GetFirstPassRemainder()
        {
            double passes;
            if (_turningtype == ServiceLocator.EmbeddedDataReader.ReadInt32(193108))
            {
                passes = (_StartPointX - _EndPointX - _FinishPassHeightOnDia * ServiceLocator.EmbeddedDataReader.ReadDouble(193112)) / ServiceLocator.EmbeddedDataReader.ReadDouble(193120) / (_Amplitude - _minimalHigh);
            }
            else
            {
                passes = (_StartPointZ - _EndPointZ - _FinishPassHeightOnFace) / (_Amplitude - _minimalHigh);
            }
            return (ServiceLocator.EmbeddedDataReader.ReadDouble(193128) - (passes - ComputePassesNumber())) * (_Amplitude - _minimalHigh);
        }

        // Relative targets are built from a live register read, so each CutWave move is an offset
        // from wherever the axis stands after the previous write.
        private double OffsetFromCurrentX(double offset)
        {
            return ReadCurrentX() + offset;
        }

        private double OffsetFromCurrentZ(double offset)
        {
            return ReadCurrentZ() + offset;
        }

        // Total depth is the scaled X span after the allowance, plus the minimal-height overlap of
        // all passes scaled by an embedded divisor. It is then scaled by InstanceHolder0083's
        // ratio for this pass, with the first pass handled separately, and finally by
        // _depthFactor.
        private double GetProgressiveDepthX(int pass)
        {
            double result;
            double totalDepth = (_StartPointX - _EndPointX - _FinishPassHeightOnDia * ServiceLocator.EmbeddedDataReader.ReadDouble(193136)) / ServiceLocator.EmbeddedDataReader.ReadDouble(193144) + _minimalHigh * _passes / ServiceLocator.EmbeddedDataReader.ReadDouble(193152);
            if (pass == ServiceLocator.EmbeddedDataReader.ReadInt32(193160))
            {
                result = totalDepth / ServiceLocator.InstanceHolder0083.Compute(_passes - ServiceLocator.EmbeddedDataReader.ReadInt32(193164)) * ServiceLocator.InstanceHolder0083.Compute(ServiceLocator.EmbeddedDataReader.ReadDouble(193168));
            }
            else
            {
                result = totalDepth / ServiceLocator.InstanceHolder0083.Compute(_passes - ServiceLocator.EmbeddedDataReader.ReadInt32(193176)) * ServiceLocator.InstanceHolder0083.Compute(pass - ServiceLocator.EmbeddedDataReader.ReadInt32(193180));
            }
            result *= _depthFactor;
            return result;
        }

        // Total depth is the Z span after the face allowance, plus _minimalHigh times _passes. For
        // example, 10 - 0 - 0.5 + 0.5 × 6 = 12.5, which is then scaled per pass without the
        // _depthFactor used on X.
        private double GetProgressiveDepthZ(int pass)
        {
            double result;
            double totalDepth = _StartPointZ - _EndPointZ - _FinishPassHeightOnFace + _minimalHigh * _passes;
            if (pass == ServiceLocator.EmbeddedDataReader.ReadInt32(193184))
            {
                result = totalDepth / ServiceLocator.InstanceHolder0083.Compute(_passes - ServiceLocator.EmbeddedDataReader.ReadInt32(193188)) * ServiceLocator.InstanceHolder0083.Compute(ServiceLocator.EmbeddedDataReader.ReadDouble(193192));
            }
            else
            {
                result = totalDepth / ServiceLocator.InstanceHolder0083.Compute(_passes - ServiceLocator.EmbeddedDataReader.ReadInt32(193200)) * ServiceLocator.InstanceHolder0083.Compute(pass - ServiceLocator.EmbeddedDataReader.ReadInt32(193204));
            }
            return result;
        }
        #endregion
        #endregion
    }
}
