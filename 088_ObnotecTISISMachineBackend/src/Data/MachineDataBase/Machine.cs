/*
 * Holds the machine model that the rest of the backend reads, with one property per hardware group
 * or option flag, filled from the FOCAS connection handle, DataBase and the machine/option data
 * providers. Initialize builds every value into locals on the calling thread and then assigns them
 * all inside one Dispatcher.Invoke. Inside that call it subscribes to the option flags whose
 * changes rebuild dependent state: beacon light, high pressure, conveyor, vacuum and
 * multi-program. InitializeAsync repeats Initialize on a background STA thread until
 * InitializationCompleted is set, and it releases the CNC handles after each failure and after
 * success. Dispose frees the handwheel custom buttons after the base cleanup.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Threading;
using TISIS.MachineBackend.Access.Data;
using TISIS.MachineBackend.Access.Data.CustomButtons;
using TISIS.MachineBackend.Access.Data.Machine;
using Obnotec.TISIS.MachineBackend.Data.MachineDataBase.MultiProgram;

namespace Obnotec.TISIS.MachineBackend.Data.MachineDataBase
{
    /// <summary>Przechowuje informacje o maszynie</summary>
    public partial class Machine : MachineBackendBase
    {
        /// <summary>
        /// Backing fields for the PTO and ISO flags, created in Initialize from the
        /// MachineDataProvider keys DataKeys.PTO and DataKeys.ISO.
        /// </summary>
        private SingleValueData<bool> _PtoMachine;
        private SingleValueData<bool> _IsoMachine;

        /// <summary>
        /// Like most properties below, the setter stores the value and calls OnPropertyChanged with
        /// the name ApplicationVersion. IsoMachine.Value is also read once during Initialize and
        /// passed to CncInfos and PreheatInfos.
        /// </summary>
        public SingleValueData<bool> PtoMachine { get => _PtoMachine; set { _PtoMachine = value; OnPropertyChanged(nameof(ApplicationVersion)); } }
        /// <summary>Maszyna ISO</summary>
        public SingleValueData<bool> IsoMachine { get => _IsoMachine; set { _IsoMachine = value; OnPropertyChanged(nameof(ApplicationVersion)); } }

        private OptionsInfos _OptionsInfos;
        /// <summary>Informacje o opcjach maszyny</summary>
        public OptionsInfos OptionsInfos { get => _OptionsInfos; set { _OptionsInfos = value; OnPropertyChanged(nameof(ApplicationVersion)); } }

        private MachineInfos _MachineInfos;
        /// <summary>Informacje o maszynie</summary>
        public MachineInfos MachineInfos { get => _MachineInfos; set { _MachineInfos = value; OnPropertyChanged(nameof(ApplicationVersion)); } }

        private CncInfos _CncInfos;
        /// <summary>Informacje o układzie CNC</summary>
        public CncInfos CncInfos { get => _CncInfos; set { _CncInfos = value; OnPropertyChanged(nameof(ApplicationVersion)); } }

        private AlarmInfos _AlarmInfos;
        /// <summary>Informacje o alarmach maszyny</summary>
        public AlarmInfos AlarmInfos { get => _AlarmInfos; set { _AlarmInfos = value; OnPropertyChanged(nameof(ApplicationVersion)); } }

        private PartsInfos _PartsInfos;
        /// <summary>Informacje o produkcji maszyny</summary>
        public PartsInfos PartsInfos { get => _PartsInfos; set { _PartsInfos = value; OnPropertyChanged(nameof(ApplicationVersion)); } }

        private HandwheelLightInfos _HandwheelLightInfos;
        /// <summary>
        /// Unlike its neighbours, this setter raises no change notification. Dispose walks
        /// CustomButtons on this object, so it is the one member here with explicit cleanup.
        /// </summary>
        public HandwheelLightInfos HandwheelLightInfos { get => _HandwheelLightInfos; set => _HandwheelLightInfos = value; }

        private bool _SensorPresents;
        /// <summary>Czy maszyna posiada jakieś czujniki</summary>
        public bool SensorPresents { get => _SensorPresents; set { _SensorPresents = value; OnPropertyChanged(nameof(ApplicationVersion)); } }

        /// <summary>
        /// The list starts empty, but Initialize assigns null whenever SensorPresents is false, so
        /// after initialization readers must expect null rather than an empty list.
        /// </summary>
        private List<SensorInfos> _MachineSensorInfos = new List<SensorInfos>();
        /// <summary>Lista czujników z danymi</summary>
        public List<SensorInfos> MachineSensorInfos { get => _MachineSensorInfos; set { _MachineSensorInfos = value; OnPropertyChanged(nameof(ApplicationVersion)); } }

        private SingleValueData<bool> _BeaconLightRedLightPresent;
        /// <summary>Informacja czy istnieje czerwona sygnalizacja</summary>
        public SingleValueData<bool> BeaconLightRedLightPresent { get => _BeaconLightRedLightPresent; set { _BeaconLightRedLightPresent = value; OnPropertyChanged(nameof(ApplicationVersion)); } }

        private SingleValueData<bool> _BeaconLightGreenLightPresent;
        /// <summary>Informacja czy istnieje zielona sygnalizacja</summary>
        public SingleValueData<bool> BeaconLightGreenLightPresent { get => _BeaconLightGreenLightPresent; set { _BeaconLightGreenLightPresent = value; OnPropertyChanged(nameof(ApplicationVersion)); } }

        private SingleValueData<bool> _BeaconLightOrangeLightPresent;
        /// <summary>Informacja czy istnieje pomarańczowa sygnalizacja</summary>
        public SingleValueData<bool> BeaconLightOrangeLightPresent { get => _BeaconLightOrangeLightPresent; set { _BeaconLightOrangeLightPresent = value; OnPropertyChanged(nameof(ApplicationVersion)); } }

        private SingleValueData<bool> _BeaconLightBlueLightPresent;
        /// <summary>Informacja czy istnieje niebieska sygnalizacja</summary>
        public SingleValueData<bool> BeaconLightBlueLightPresent { get => _BeaconLightBlueLightPresent; set { _BeaconLightBlueLightPresent = value; OnPropertyChanged(nameof(ApplicationVersion)); } }

        private bool _BeaconLightPresent;
        /// <summary>Czy maszyna posiada sygnailizację</summary>
        public bool BeaconLightPresent { get => _BeaconLightPresent; set { _BeaconLightPresent = value; OnPropertyChanged(nameof(ApplicationVersion)); } }

        private BeaconLightInfos _MachineBeaconLightInfos;
        /// <summary>Informacje o sygnalizacji w maszynie</summary>
        public BeaconLightInfos MachineBeaconLightInfos { get => _MachineBeaconLightInfos; set { _MachineBeaconLightInfos = value; OnPropertyChanged(nameof(ApplicationVersion)); } }

        private bool _HighFrequencySpindlePresent;
        /// <summary>Czy maszyna posiada WVM</summary>
        public bool HighFrequencySpindlePresent { get => _HighFrequencySpindlePresent; set { _HighFrequencySpindlePresent = value; OnPropertyChanged(nameof(ApplicationVersion)); } }

        /// <summary>
        /// Starts empty, but Initialize assigns null when HighFrequencySpindlePresent is false, the
        /// same as the sensor list.
        /// </summary>
        private List<HighFrequencySpindleInfos> _MachineHighFrequencySpindleInfos = new List<HighFrequencySpindleInfos>();
        /// <summary>Informacje o WVM w maszynie</summary>
        public List<HighFrequencySpindleInfos> MachineHighFrequencySpindleInfos { get => _MachineHighFrequencySpindleInfos; set { _MachineHighFrequencySpindleInfos = value; OnPropertyChanged(nameof(ApplicationVersion)); } }

        private bool _ThreadWhirlerPresent;
        /// <summary>
        /// Filled from DataBase.ThreadWhirlerPresent through the local sensorPresentsValue in
        /// Initialize.
        /// </summary>
        public bool ThreadWhirlerPresent { get => _ThreadWhirlerPresent; set { _ThreadWhirlerPresent = value; OnPropertyChanged(nameof(ApplicationVersion)); } }

        private ThreadWhirlerInfos _ThreadWhirlerInfos;
        public ThreadWhirlerInfos ThreadWhirlerInfos { get => _ThreadWhirlerInfos; set { _ThreadWhirlerInfos = value; OnPropertyChanged(nameof(ApplicationVersion)); } }

        private SingleValueData<bool> _ChipConveyorPresent;
        public SingleValueData<bool> ChipConveyorPresent { get => _ChipConveyorPresent; set { _ChipConveyorPresent = value; OnPropertyChanged(nameof(ApplicationVersion)); } }

        private SingleValueData<bool> _PartConveyorPresent;
        /// <summary>Czy maszyna posiada przenośnik detali</summary>
        public SingleValueData<bool> PartConveyorPresent { get => _PartConveyorPresent; set { _PartConveyorPresent = value; OnPropertyChanged(nameof(ApplicationVersion)); } }

        private bool _ConveyorPresent;
        /// <summary>Czy maszyna posiada jakiś przenośnik</summary>
        public bool ConveyorPresent { get => _ConveyorPresent; set { _ConveyorPresent = value; OnPropertyChanged(nameof(ApplicationVersion)); } }

        private ConveyorInfos _MachineConveyorInfos;
        /// <summary>Informacje o przenośnikach w maszynie</summary>
        public ConveyorInfos MachineConveyorInfos { get => _MachineConveyorInfos; set { _MachineConveyorInfos = value; OnPropertyChanged(nameof(ApplicationVersion)); } }

        /// <summary>
        /// Read from OptionDataProvider. A change to this flag, or to the two below, reruns
        /// UpdateHighPressure through HighPressure_PropertyChanged.
        /// </summary>
        private SingleValueData<bool> _System1560BarsPresent;
        public SingleValueData<bool> System1560BarsPresent { get => _System1560BarsPresent; set { _System1560BarsPresent = value; OnPropertyChanged(nameof(ApplicationVersion)); } }

        private SingleValueData<bool> _System120340BarsPresent;
        public SingleValueData<bool> System120340BarsPresent { get => _System120340BarsPresent; set { _System120340BarsPresent = value; OnPropertyChanged(nameof(ApplicationVersion)); } }

        private SingleValueData<bool> _SystemCoolingPresent;
        public SingleValueData<bool> SystemCoolingPresent { get => _SystemCoolingPresent; set { _SystemCoolingPresent = value; OnPropertyChanged(nameof(ApplicationVersion)); } }

        private bool _HighPressurePresent;
        /// <summary>Czy maszyna posiada układ wysokiego ciśnienia</summary>
        public bool HighPressurePresent { get => _HighPressurePresent; set { _HighPressurePresent = value; OnPropertyChanged(nameof(ApplicationVersion)); } }

        private bool _FluidManagerPresent;
        /// <summary>Czy maszyna posiada FluidManager</summary>
        public bool FluidManagerPresent { get => _FluidManagerPresent; set { _FluidManagerPresent = value; OnPropertyChanged(nameof(ApplicationVersion)); } }

        private HighPressureSystemInfos _HighPressureSystemInfos;
        /// <summary>Informacje o bloku ciśnienia</summary>
        public HighPressureSystemInfos HighPressureSystemInfos { get => _HighPressureSystemInfos; set { _HighPressureSystemInfos = value; OnPropertyChanged(nameof(ApplicationVersion)); } }

        private SingleValueData<bool> _SystemVacuumPresent;
        /// <summary>Czy maszyna posiada podciśnienie</summary>
        public SingleValueData<bool> SystemVacuumPresent { get => _SystemVacuumPresent; set { _SystemVacuumPresent = value; OnPropertyChanged(nameof(ApplicationVersion)); } }

        /// <summary>
        /// Written only by UpdateVacuumSystem, which builds a fresh instance each time
        /// SystemVacuumPresent reports true and clears it to null otherwise.
        /// </summary>
        private VacuumSystemInfos _VacuumSystemInfos;
        /// <summary>Informacje o systemie wyciągowym</summary>
        public VacuumSystemInfos VacuumSystemInfos { get => _VacuumSystemInfos; set { _VacuumSystemInfos = value; OnPropertyChanged(nameof(ApplicationVersion)); } }

        private GuideBushInfos _GuideBushInfos;
        /// <summary>Informacje o tulei</summary>
        public GuideBushInfos GuideBushInfos { get => _GuideBushInfos; set { _GuideBushInfos = value; OnPropertyChanged(nameof(ApplicationVersion)); } }

        private BackSpindleClampInfos _BackSpindleClampInfos;
        /// <summary>Informacje o zaciskach</summary>
        public BackSpindleClampInfos BackSpindleClampInfos { get => _BackSpindleClampInfos; set { _BackSpindleClampInfos = value; OnPropertyChanged(nameof(ApplicationVersion)); } }

        private MachineKeyboardInfos _MachineKeyboardInfos;
        /// <summary>Informacje o klawiaturze maszyny</summary>
        public MachineKeyboardInfos MachineKeyboardInfos { get => _MachineKeyboardInfos; set { _MachineKeyboardInfos = value; OnPropertyChanged(nameof(ApplicationVersion)); } }

        private CoolantInfos _CoolantInfos;
        /// <summary>Informacje o chłodzeniu</summary>
        public CoolantInfos CoolantInfos { get => _CoolantInfos; set { _CoolantInfos = value; OnPropertyChanged(nameof(ApplicationVersion)); } }

        private JogInfos _JogInfos;
        /// <summary>Informacje o pokrętle</summary>
        public JogInfos JogInfos { get => _JogInfos; set { _JogInfos = value; OnPropertyChanged(nameof(ApplicationVersion)); } }

        private EcoModeInfos _EcoModeInfos;
        /// <summary>Informacje o Ecotrybie</summary>
        public EcoModeInfos EcoModeInfos { get => _EcoModeInfos; set { _EcoModeInfos = value; OnPropertyChanged(nameof(ApplicationVersion)); } }

        private BarLoaderInfos _BarLoaderInfos;
        public BarLoaderInfos BarLoaderInfos { get => _BarLoaderInfos; set { _BarLoaderInfos = value; OnPropertyChanged(nameof(ApplicationVersion)); } }

        private PreheatInfos _PreheatInfos;
        /// <summary>Informacje o podgrzewaniu</summary>
        public PreheatInfos PreheatInfos { get => _PreheatInfos; set { _PreheatInfos = value; OnPropertyChanged(nameof(ApplicationVersion)); } }

        /// <summary>
        /// Negative flag: true means the collector is absent. SmokeCollectorInfos below is still
        /// always constructed in Initialize, whatever this value is.
        /// </summary>
        private SingleValueData<bool> _SmokeCollectorNotPresent;
        /// <summary>Czy odciąg powietrza nie jest obecny w maszynie</summary>
        public SingleValueData<bool> SmokeCollectorNotPresent { get => _SmokeCollectorNotPresent; set { _SmokeCollectorNotPresent = value; OnPropertyChanged(nameof(ApplicationVersion)); } }

        private SmokeCollectorInfos _SmokeCollectorInfos;
        /// <summary>Informacje o odciągu powietrza</summary>
        public SmokeCollectorInfos SmokeCollectorInfos { get => _SmokeCollectorInfos; set { _SmokeCollectorInfos = value; OnPropertyChanged(nameof(ApplicationVersion)); } }

        private RecoveryBucketInfos _RecoveryBucketInfos;
        public RecoveryBucketInfos RecoveryBucketInfos { get => _RecoveryBucketInfos; set { _RecoveryBucketInfos = value; OnPropertyChanged(nameof(ApplicationVersion)); } }

        private SingleValueData<bool> _LockDoorsByStartButton;
        /// <summary>Informacja czy dostęp do maszyny powinien być zablokowany wraz z uruchomileniem maszyny</summary>
        public SingleValueData<bool> LockDoorsByStartButton { get => _LockDoorsByStartButton; set { _LockDoorsByStartButton = value; OnPropertyChanged(nameof(ApplicationVersion)); } }

        private PartRecuperatorSystemInfos _PartRecuperatorSystemInfos;
        public PartRecuperatorSystemInfos PartRecuperatorSystemInfos { get => _PartRecuperatorSystemInfos; set { _PartRecuperatorSystemInfos = value; OnPropertyChanged(nameof(ApplicationVersion)); } }

        /// <summary>
        /// Set to true by Initialize only when the configured recuperator path and axis both fall
        /// inside the CNC's ranges. No shown code sets it back to false.
        /// </summary>
        private bool _IgusParkerRecuperatorPresent;
        /// <summary>Czy istnieje system recuperacji Igus i Parker</summary>
        public bool IgusParkerRecuperatorPresent { get => _IgusParkerRecuperatorPresent; set { _IgusParkerRecuperatorPresent = value; OnPropertyChanged(nameof(ApplicationVersion)); } }

        private IgusParkerRecuperatorInfos _IgusParkerRecuperatorInfos;
        /// <summary>Informacje o systemie recuperacji Igus i Parker</summary>
        public IgusParkerRecuperatorInfos IgusParkerRecuperatorInfos { get => _IgusParkerRecuperatorInfos; set { _IgusParkerRecuperatorInfos = value; OnPropertyChanged(nameof(ApplicationVersion)); } }

        private EjectorInfos _EjectorInfos;
        /// <summary>Informacje o ejektorze</summary>
        public EjectorInfos EjectorInfos { get => _EjectorInfos; set { _EjectorInfos = value; OnPropertyChanged(nameof(ApplicationVersion)); } }

        /// <summary>
        /// Built or cleared by UpdateMultiProgram, which runs only when MultiProgramOption raises
        /// PropertyChanged.
        /// </summary>
        private MultiProgramInfos _MultiProgramInfos;
        /// <summary>Informacje o multiprogramowaniu</summary>
        public MultiProgramInfos MultiProgramInfos { get => _MultiProgramInfos; set { _MultiProgramInfos = value; OnPropertyChanged(nameof(ApplicationVersion)); } }

        /// <summary>
        /// Stays null when CncVariableRepository has no variable with the multi-program option
        /// name. In that case no handler is attached and MultiProgramInfos is never built.
        /// </summary>
        private SingleValueData<bool> _MultiProgramOption;
        /// <summary>Opcja multiprogramowania</summary>
        public SingleValueData<bool> MultiProgramOption { get => _MultiProgramOption; set { _MultiProgramOption = value; OnPropertyChanged(nameof(ApplicationVersion)); } }

        /// <summary>
        /// Assigned only when DataBase.SpindleCoolingSystemPresent is true; otherwise it stays
        /// null.
        /// </summary>
        private SpindleCoolingSystemInfos _SpindleCoolingSystemInfos;
        /// <summary>Informacje o układzie chłodznienia silników wrzeciona</summary>
        public SpindleCoolingSystemInfos SpindleCoolingSystemInfos { get => _SpindleCoolingSystemInfos; set { _SpindleCoolingSystemInfos = value;  OnPropertyChanged(nameof(ApplicationVersion)); } }

        /// <summary>
        /// Passed as the category to ApplicationLogger when an initialization attempt in
        /// InitializeAsync throws.
        /// </summary>
        private readonly short _Category;

        /// <summary>Konstruktor</summary>
        public Machine(short _Category = 0)
        {
            this._Category = _Category;            
        }

        /// <summary>
        /// Builds every info object from the handle and DataBase, then publishes them on the
        /// dispatcher thread. Any exception, including one thrown inside the Invoke, leaves
        /// InitializationCompleted false so InitializeAsync can retry.
        /// </summary>
        public override void Initialize(ushort _FocasConnectionHandle, Dispatcher _Dispatcher = null)
        {
            // Base initialization runs first with the same handle and dispatcher, before any value
            // below is constructed.
            base.Initialize(_FocasConnectionHandle, _Dispatcher);

            // Values are built into locals here on the calling thread and are published together
            // in the Invoke below. The order matters: MachineInfos comes before CncInfos, and
            // CncInfos before the objects that take it as a constructor argument.
            var ptoMachineValue = new SingleValueData<bool>(DataKeys.PTO, MachineDataProvider.Instance);
            var isoMachineValue = new SingleValueData<bool>(DataKeys.ISO, MachineDataProvider.Instance);
            var optionsInfosValue = new OptionsInfos();
            var machineInfosValue = new MachineInfos(Configuration.MachineSettings);
            // isoMachineValue.Value is a bool read at this moment, so CncInfos receives a snapshot
            // of the ISO flag rather than the live SingleValueData.
            var cncInfosValue = new CncInfos(_FocasConnectionHandle, this, DataBase, machineInfosValue, isoMachineValue.Value);
            var alarmInfosValue = new AlarmInfos(cncInfosValue, AlarmDescriptionProvider.Instance);
            var partsInfosValue = new PartsInfos(this, cncInfosValue.Paths);
            var handwheelLightInfosValue = new HandwheelLightInfos();
            // Assigned directly on the calling thread, not inside the dispatcher block.
            MachineOnline = new SingleValueData<bool>(DataKeys.MachineOnline, MachineDataProvider.Instance);

            List<SensorInfos> sensorInfoListValue = null;
            // Set on the calling thread, so its notification fires from here. Sensors count as
            // present only when SensorCount is strictly greater than MinimalSensorCount.
            SensorPresents = DataBase.SensorCount > DatabaseStandardValues.MinimalSensorCount;
            if (SensorPresents)
            {
                sensorInfoListValue = new List<SensorInfos>();

                // Index walk: with an offset of 1, a step of 2 and a SensorCount of 6, the loop
                // creates SensorInfos for indexes 1, 3 and 5. The count is an exclusive upper
                // bound.
                for (int i = DatabaseStandardValues.SensorIndexOffset; i < DataBase.SensorCount; i += DatabaseStandardValues.SensorIndexStep)
                {
                    var s = new SensorInfos(i);
                    sensorInfoListValue.Add(s);
                }
            }

            var beaconLightRedLightPresentValue = new SingleValueData<bool>(DataKeys.Machine.BeaconLightRedLightPresent, OptionDataProvider.Instance);
            var beaconLightGreenLightPresentValue = new SingleValueData<bool>(DataKeys.Machine.BeaconLightGreenLightPresent, OptionDataProvider.Instance);
            var beaconLightOrangeLightPresentValue = new SingleValueData<bool>(DataKeys.Machine.BeaconLightOrangeLightPresent, OptionDataProvider.Instance);
            var beaconLightBlueLightPresentValue = new SingleValueData<bool>(DataKeys.Machine.BeaconLightBluelightPresent, OptionDataProvider.Instance);

            List<HighFrequencySpindleInfos> highFrequencySpindleInfoListValue = null;
            // Present only when HighFrequencySpindleCount is strictly greater than
            // HighFrequencySpindlePresentMask. The loop below uses the same
            // offset/step/exclusive-count pattern as the sensors.
            HighFrequencySpindlePresent = DataBase.HighFrequencySpindleCount > DatabaseStandardValues.HighFrequencySpindlePresentMask;
            if (HighFrequencySpindlePresent)
            {
                highFrequencySpindleInfoListValue = new List<HighFrequencySpindleInfos>();

                for (int i = DatabaseStandardValues.HighFrequencySpindleIndexOffset; i < DataBase.HighFrequencySpindleCount; i += DatabaseStandardValues.HighFrequencySpindleIndexStep)
                {
                    var s = new HighFrequencySpindleInfos(i);
                    highFrequencySpindleInfoListValue.Add(s);
                }
            }

            // This local holds the thread whirler flag from DataBase and is assigned to
            // ThreadWhirlerPresent in the dispatcher block.
            var sensorPresentsValue = DataBase.ThreadWhirlerPresent;
            var threadWhirlerInfosValue = new ThreadWhirlerInfos();

            var chipConveyorPresentValue = new SingleValueData<bool>(DataKeys.Machine.ChipConveyorPresent, OptionDataProvider.Instance);
            var partConveyorPresentValue = new SingleValueData<bool>(DataKeys.Machine.PartConveyorPresent, OptionDataProvider.Instance);

            // These three option signals become System1560BarsPresent, System120340BarsPresent and
            // SystemCoolingPresent, in that order.
            var firstExtraSignal = new SingleValueData<bool>(DataKeys.Machine.System1560Bars, OptionDataProvider.Instance);
            var secondExtraSignal = new SingleValueData<bool>(DataKeys.Machine.System120340Bars, OptionDataProvider.Instance);
            var thirdExtraSignal = new SingleValueData<bool>(DataKeys.Machine.CoolingSystemPresent, OptionDataProvider.Instance);
            var extraFlag = DataBase.FluidManagerPresent;

            // The vacuum flag is read from MachineDataProvider, whereas the other presence flags
            // here come from OptionDataProvider.
            var systemVacuumPresentValue = new SingleValueData<bool>(DataKeys.Machine.SystemVacuumPresent, MachineDataProvider.Instance);

            var coolantInfosValue = new CoolantInfos(DataBase);
            var machineKeyboardInfosValue = new MachineKeyboardInfos(KeyboardConfiguration);
            var jogInfosValue = new JogInfos(cncInfosValue, machineInfosValue);
            var guideBushInfosValue = new GuideBushInfos(cncInfosValue, DataBase);
            var backSpindleClampInfosValue = new BackSpindleClampInfos(cncInfosValue, DataBase);
            var ecoModeInfosValue = new EcoModeInfos(DataBase);
            var barLoaderInfosValue = new BarLoaderInfos();
            var preheatInfosValue = new PreheatInfos(isoMachineValue.Value);

            var smokeCollectorNotPresentValue = new SingleValueData<bool>(DataKeys.Machine.SmokeCollectorNotPresent, OptionDataProvider.Instance);
            var smokeCollectorInfosValue = new SmokeCollectorInfos();
            var recoveryBucketInfosValue = new RecoveryBucketInfos(this, DataBase);
            var ejectorInfosValue = new EjectorInfos();

            SingleValueData<bool> cncVariableValue = null;
            // The option object is created only if a CNC variable with exactly this name is
            // registered.
            if (CncVariableRepository.Variables.Any(c => c.Name == DataKeys.Machine.MultiProgramOption))
            {
                cncVariableValue = new SingleValueData<bool>(DataKeys.Machine.MultiProgramOption, OptionDataProvider.Instance);
            }

            // Both indexes are 1-based. For example, with RecuperatorPath 2, PathCount 2,
            // Paths[1].AxisCount 5 and RecuperatorAxis 3, the check passes. A path of 0 fails the
            // first test, and short-circuiting then avoids indexing Paths[-1].
            if (DataBase.RecuperatorPath > 0 && DataBase.RecuperatorPath <= cncInfosValue.PathCount &&
                DataBase.RecuperatorAxis > 0 && DataBase.RecuperatorAxis <= cncInfosValue.Paths[DataBase.RecuperatorPath - 1].AxisCount)
            {
                IgusParkerRecuperatorPresent = true;
                // Unlike most values, these are assigned directly on the calling thread rather
                // than inside the Invoke.
                IgusParkerRecuperatorInfos = new IgusParkerRecuperatorInfos(cncInfosValue, DataBase);
            }

            if (DataBase.SpindleCoolingSystemPresent)
            {
                SpindleCoolingSystemInfos = new SpindleCoolingSystemInfos(this, DataBase);
            }

            // A new PartRecuperatorSystemInfos is created on every Initialize call,
            // unconditionally.
            PartRecuperatorSystemInfos = new PartRecuperatorSystemInfos();

            var lockDoorsByStartButtonValue = new SingleValueData<bool>(DataKeys.Machine.LockDoorsByStartButton, OptionDataProvider.Instance);

            if (_Dispatcher == null)
            {
                // When no dispatcher is supplied, the current thread's dispatcher is used. WPF
                // creates one for this thread if none exists, and Invoke then runs on this same
                // thread.
                _Dispatcher = Dispatcher.CurrentDispatcher;
            }

            // Invoke is synchronous, so Initialize returns only after every assignment and
            // subscription below has run on the dispatcher thread. An exception thrown here
            // propagates back to the caller.
            _Dispatcher.Invoke(() =>
            {
                // The property setters, and so their notifications, run on the dispatcher thread.
                PtoMachine = ptoMachineValue;
                IsoMachine = isoMachineValue;
                OptionsInfos = optionsInfosValue;
                MachineInfos = machineInfosValue;
                CncInfos = cncInfosValue;
                AlarmInfos = alarmInfosValue;
                PartsInfos = partsInfosValue;
                MachineKeyboardInfos = machineKeyboardInfosValue;
                JogInfos = jogInfosValue;
                HandwheelLightInfos = handwheelLightInfosValue;
                GuideBushInfos = guideBushInfosValue;
                BackSpindleClampInfos = backSpindleClampInfosValue;
                CoolantInfos = coolantInfosValue;
                EcoModeInfos = ecoModeInfosValue;
                // These can be null when no sensors or spindles were found, which replaces the
                // empty lists the fields started with.
                MachineSensorInfos = sensorInfoListValue;
                MachineHighFrequencySpindleInfos = highFrequencySpindleInfoListValue;
                ThreadWhirlerPresent = sensorPresentsValue;
                ThreadWhirlerInfos = threadWhirlerInfosValue;
                BarLoaderInfos = barLoaderInfosValue;
                PreheatInfos = preheatInfosValue;
                System1560BarsPresent = firstExtraSignal;
                System120340BarsPresent = secondExtraSignal;
                SystemCoolingPresent = thirdExtraSignal;
                FluidManagerPresent = extraFlag;
                ChipConveyorPresent = chipConveyorPresentValue;
                PartConveyorPresent = partConveyorPresentValue;
                SystemVacuumPresent = systemVacuumPresentValue;
                SmokeCollectorNotPresent = smokeCollectorNotPresentValue;
                SmokeCollectorInfos = smokeCollectorInfosValue;
                RecoveryBucketInfos = recoveryBucketInfosValue;
                LockDoorsByStartButton = lockDoorsByStartButtonValue;
                BeaconLightRedLightPresent = beaconLightRedLightPresentValue;
                BeaconLightGreenLightPresent = beaconLightGreenLightPresentValue;
                BeaconLightOrangeLightPresent = beaconLightOrangeLightPresentValue;
                BeaconLightBlueLightPresent = beaconLightBlueLightPresentValue;

                // Handlers are attached to the instances just assigned, so the Present properties
                // must be set before subscribing.
                BeaconLightRedLightPresent.PropertyChanged += BeaconLight_PropertyChanged;
                BeaconLightGreenLightPresent.PropertyChanged += BeaconLight_PropertyChanged;
                BeaconLightOrangeLightPresent.PropertyChanged += BeaconLight_PropertyChanged;
                BeaconLightBlueLightPresent.PropertyChanged += BeaconLight_PropertyChanged;
                // Runs once with the current values instead of waiting for the first change
                // notification.
                UpdateBeaconLight();

                System1560BarsPresent.PropertyChanged += HighPressure_PropertyChanged;
                System120340BarsPresent.PropertyChanged += HighPressure_PropertyChanged;
                SystemCoolingPresent.PropertyChanged += HighPressure_PropertyChanged;
                // Same pattern for the three high-pressure related signals.
                UpdateHighPressure();

                ChipConveyorPresent.PropertyChanged += Conveyor_PropertyChanged;
                PartConveyorPresent.PropertyChanged += Conveyor_PropertyChanged;
                // Same pattern for the chip and part conveyor flags.
                UpdateConveyor();

                SystemVacuumPresent.PropertyChanged += SystemVacuum_PropertyChanged;
                // Sets VacuumSystemInfos from the vacuum flag's current value.
                UpdateVacuumSystem();

                EjectorInfos = ejectorInfosValue;
                MultiProgramOption = cncVariableValue;
                // The null check covers the case where the repository has no multi-program
                // variable. No initial UpdateMultiProgram runs here.
                if (MultiProgramOption != null)
                {
                    MultiProgramOption.PropertyChanged += MultiProgramOption_PropertyChanged;
                }

                DateTime now = DateTime.Now;
                // Passes the local time to the CNC, using a handle taken from
                // DeviceConnection.GetFreeHandle.
                DeviceConnection.SetCncDateTime(DeviceConnection.GetFreeHandle(), now);
                // Set as the last step, so the flag turns true only when every earlier step,
                // including the date set, has succeeded. This ends the retry loop in
                // InitializeAsync.
                InitializationCompleted = true;
            });
        }

        /// <summary>
        /// Starts initialization on its own thread and returns immediately. Callers learn of
        /// completion only through InitializationCompleted.
        /// </summary>
        public void InitializeAsync(Dispatcher _Dispatcher)
        {
            Thread thread = new Thread(() =>
            {
                // Retries with no limit until an attempt completes. Each retry reruns
                // base.Initialize and rebuilds every value.
                while (!InitializationCompleted)
                {
                    try
                    {
                        // Each attempt takes a new free handle from DeviceConnection.
                        var FocasHandle = DeviceConnection.GetFreeHandle();

                        Initialize(FocasHandle, _Dispatcher);
                    }
                    catch (Exception e)
                    {
                        // The failure is logged with this instance's category and the
                        // MachineInitialization event id before the next attempt.
                        ApplicationLogger.Instance.WriteException(e, _Category, EventLogEntryType.Error, EventIds.MachineInitialization);
                        // All handles are released before the pause, so the next attempt's
                        // GetFreeHandle starts from released handles.
                        DeviceConnection.RelaseAllHandles();
                        // A 500 ms pause between attempts keeps a failing connection from being
                        // retried in a tight loop.
                        System.Threading.Thread.Sleep(500);
                    }
                }

                // Handles are released after success as well, so the handles used during
                // initialization are not kept by this thread.
                DeviceConnection.RelaseAllHandles();
            });

            // The thread runs in an STA apartment, since Initialize may create and use a
            // Dispatcher on it when none is passed in.
            thread.SetApartmentState(ApartmentState.STA);
            // As a background thread, it does not keep the process alive on exit, even if
            // initialization never succeeds.
            thread.IsBackground = true;
            thread.Start();
        }

        protected override void OnConnected()
        {
            // Alarms are refreshed only when InvokeRequired is true; base.OnConnected runs in both
            // cases, after the refresh.
            if (InvokeRequired)
            {
                AlarmInfos.Refresh();
            }
            base.OnConnected();
        }

        public override void Dispose()
        {
            // Base cleanup runs before the handwheel buttons are disposed.
            base.Dispose();

            // HandwheelLightInfos is null if Dispose runs before any Initialize has assigned it.
            if (HandwheelLightInfos != null)
            {
                foreach (CustomButtonData cdata in HandwheelLightInfos.CustomButtons)
                {
                    cdata.Dispose();
                }
            }
        }

        /// <summary>
        /// Sender and arguments are ignored, so a change to any of the four colour flags triggers
        /// the same full UpdateBeaconLight.
        /// </summary>
        private void BeaconLight_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UpdateBeaconLight();
        }

        /// <summary>
        /// Any of the three high-pressure related signals reruns UpdateHighPressure.
        /// </summary>
        private void HighPressure_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UpdateHighPressure();
        }

        private void SystemVacuum_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UpdateVacuumSystem();
        }

        private void UpdateVacuumSystem()
        {
            // A true value always builds a fresh VacuumSystemInfos. Repeated true notifications
            // replace the previous instance instead of reusing it.
            if (SystemVacuumPresent.Value)
            {
                VacuumSystemInfos = new VacuumSystemInfos();
            }
            else
            {
                VacuumSystemInfos = null;
            }
        }

        private void Conveyor_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Either conveyor flag reruns UpdateConveyor.
            UpdateConveyor();
        }

        private void MultiProgramOption_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UpdateMultiProgram();
        }

        private void UpdateMultiProgram()
        {
            // Only reached through the PropertyChanged handler, which is attached only when
            // MultiProgramOption is not null. A true value creates a new MultiProgramInfos bound
            // to this machine, and false clears it.
            if (MultiProgramOption.Value)
            {
                MultiProgramInfos = new MultiProgramInfos(this);
            }
            else
            {
                MultiProgramInfos = null;
            }
        }
    }
}
