/*
 * Describes one sensor as a set of typed values, each addressed by an array selector from
 * EnumSensorArray together with the sensor's zero-based index. The constructor builds every value
 * with the same backend version and access type, so only the label and selector vary between them.
 * The two configurable alarm classes are not stored directly: each is encoded in a pair of boolean
 * values and decoded again on read. Only the alarm-class properties and Teaching raise
 * PropertyChanged; the other setters only replace the stored value.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using TISIS.MachineBackend.Access.Data;
using TISIS.MachineBackend.Access.Data.Enum;
using Obnotec.TISIS.MachineBackend.Data.Enum;

namespace Obnotec.TISIS.MachineBackend.Data.MachineDataBase
{
    /// <summary>
    /// This class provide the Sensor informations used by the machine.
    /// </summary>
    public class SensorInfos : INotifyPropertyChanged
    {
        private int _Number;
        private SingleValueData<bool> _Inhibition;
        private SingleValueData<short> _ControlTime;
        private SingleValueData<bool> _ToolBreakClass0;
        private SingleValueData<bool> _ToolBreakClass1;
        private SingleValueData<bool> _PartPresenceClass0;
        private SingleValueData<bool> _PartPresenceClass1;
        private PooledSingleValueData<bool> _Teaching;

        /// <summary>
        /// Sensor informations constructor.
        /// </summary>
        /// <param name="_SensorNumber">The sensor number.</param>
        public SensorInfos(int _SensorNumber)
        {
            // The parameter is a zero-based index used for addressing, while Number is one-based;
            // for example, sensor index 0 gives Number 1 but still addresses element 0 in each
            // array below.
            this.Number = _SensorNumber + 1;

            // Each value gets a display label, the backend version, the EnumSensorArray member
            // cast to int as the array selector, the zero-based sensor index and the shared access
            // type.
            this.Inhibition = new SingleValueData<bool>(
                Resources.dgt_Localisation_29,
                Machine.BackendVersion,
                (int)EnumSensorArray.Inhibition,
                _SensorNumber,
                EnumCncArrayValueAccesType.ReadByte_ExtAdrPathByte_ExtAdrAxisSbyte);

            // Same addressing as the boolean entries, but the value is read as a short.
            this.ControlTime = new SingleValueData<short>(
                Resources.dgt_Localisation_30,
                Machine.BackendVersion,
                (int)EnumSensorArray.ControlTime,
                _SensorNumber,
                EnumCncArrayValueAccesType.ReadByte_ExtAdrPathByte_ExtAdrAxisSbyte);
            
            this.ToolBreakClass0 = new SingleValueData<bool>(
                Resources.dgt_Localisation_31,
                Machine.BackendVersion,
                (int)EnumSensorArray.ToolBreakClass0,
                _SensorNumber,
                EnumCncArrayValueAccesType.ReadByte_ExtAdrPathByte_ExtAdrAxisSbyte);

            this.ToolBreakClass1 = new SingleValueData<bool>(
                Resources.dgt_Localisation_32,
                Machine.BackendVersion,
                (int)EnumSensorArray.ToolBreakClass1,
                _SensorNumber,
                EnumCncArrayValueAccesType.ReadByte_ExtAdrPathByte_ExtAdrAxisSbyte);

            this.PartPresenceClass0 = new SingleValueData<bool>(
                Resources.dgt_Localisation_33,
                Machine.BackendVersion,
                (int)EnumSensorArray.PartPresenceClass0,
                _SensorNumber,
                EnumCncArrayValueAccesType.ReadByte_ExtAdrPathByte_ExtAdrAxisSbyte);

            this.PartPresenceClass1 = new SingleValueData<bool>(
                Resources.dgt_Localisation_34,
                Machine.BackendVersion,
                (int)EnumSensorArray.PartPresenceClass1,
                _SensorNumber,
                EnumCncArrayValueAccesType.ReadByte_ExtAdrPathByte_ExtAdrAxisSbyte);

            // Teaching is the only entry built as a PooledSingleValueData rather than a
            // SingleValueData, with otherwise identical arguments.
            this.Teaching = new PooledSingleValueData<bool>(
                Resources.dgt_Localisation_35,
                Machine.BackendVersion,
                (int)EnumSensorArray.Teaching,
                _SensorNumber,
                EnumCncArrayValueAccesType.ReadByte_ExtAdrPathByte_ExtAdrAxisSbyte);
        }

        /// <summary>
        /// Gets or sets the sensor number.
        /// </summary>
        public int Number
        {
            // Plain get and set with no PropertyChanged notification.
            get => this._Number;
            set => this._Number = value;
        }

        /// <summary>
        /// Gets or sets the tool break alarm class.
        /// </summary>
        public EnumConfigurableAlarmClass ToolBreakAlarmClass
        {
            // Decodes the two flags with Class0 checked first. Both true or only Class0 true gives
            // Classe3, only Class1 true gives Classe1, and both false gives Message.
            get => this.ToolBreakClass0.DataValue ? EnumConfigurableAlarmClass.Classe3 
                : this.ToolBreakClass1.DataValue ? EnumConfigurableAlarmClass.Classe1 
                : EnumConfigurableAlarmClass.Message;

            set
            {
                // Encodes the class into the two flags: Classe3 sets Class0 and Class1 both true,
                // Classe1 sets Class0 false and Class1 true, and Message sets both false. Each
                // case reads back unchanged through the getter, because Class0 takes priority
                // there.
                this.ToolBreakClass0.DataValue = (int)value == (int)EnumConfigurableAlarmClass.Classe3;
                this.ToolBreakClass1.DataValue = value != (int)EnumConfigurableAlarmClass.Message;
                // The notification is raised after both flags are written, so a listener that
                // reads the property gets the new class.
                this.OnPropertyChanged(nameof(ToolBreakAlarmClass));
            }
        }

        /// <summary>
        /// Gets or sets the part presence alarm class.
        /// </summary>
        public EnumConfigurableAlarmClass PartPresenceAlarmClass
        {
            // Same two-flag decoding as ToolBreakAlarmClass, applied to the part presence flags.
            get => this.PartPresenceClass0.DataValue ? EnumConfigurableAlarmClass.Classe3 
                : this.PartPresenceClass1.DataValue ? EnumConfigurableAlarmClass.Classe1
                : EnumConfigurableAlarmClass.Message;

            set
            {
                // Same encoding as the tool break setter: Classe3 gives true/true, Classe1 gives
                // false/true and Message gives false/false.
                this.PartPresenceClass0.DataValue = (int)value == (int)EnumConfigurableAlarmClass.Classe3;
                this.PartPresenceClass1.DataValue = value != (int)EnumConfigurableAlarmClass.Message;
                this.OnPropertyChanged(nameof(PartPresenceAlarmClass));
            }
        }

        /// <summary>
        /// Gets or sets the sensor inhibition.
        /// </summary>
        public SingleValueData<bool> Inhibition
        {
            // Replacing any of these value objects raises no PropertyChanged event, so a bound
            // view keeps the old instance until it is read again.
            get => this._Inhibition;
            set => this._Inhibition = value;
        }

        /// <summary>
        /// Gets or sets the control time.
        /// </summary>
        public SingleValueData<short> ControlTime
        {
            get => this._ControlTime;
            set => this._ControlTime = value;
        }

        /// <summary>
        /// Gets or sets the tool break alarm class 0.
        /// </summary>
        public SingleValueData<bool> ToolBreakClass0
        {
            get => this._ToolBreakClass0;
            set => this._ToolBreakClass0 = value;
        }

        /// <summary>
        /// Gets or sets the tool break alarm class 1.
        /// </summary>
        public SingleValueData<bool> ToolBreakClass1
        {
            get => this._ToolBreakClass1;
            set => this._ToolBreakClass1 = value;
        }

        /// <summary>
        /// Gets or sets the part presence alarm class 0.
        /// </summary>
        public SingleValueData<bool> PartPresenceClass0
        {
            // Replacing this flag changes what PartPresenceAlarmClass returns, but no notification
            // for that property is raised here.
            get => this._PartPresenceClass0; 
            set => this._PartPresenceClass0 = value;
        }

        /// <summary>
        /// Gets or sets the part presence alarm class 1.
        /// </summary>
        public SingleValueData<bool> PartPresenceClass1
        {
            get => this._PartPresenceClass1; 
            set => this._PartPresenceClass1 = value;
        }

        /// <summary>
        /// Gets or sets the sensor teaching.
        /// </summary>
        public PooledSingleValueData<bool> Teaching
        {
            get => this._Teaching;
            set
            {
                // Unlike the other value properties, Teaching notifies listeners when its instance
                // is replaced.
                this._Teaching = value;
                this.OnPropertyChanged(nameof(Teaching));
            }
        }

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raise the OnPropertyChanged event.
        /// </summary>
        /// <param name="_PropertyName">Name of the property.</param>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // The null-conditional call skips the raise when no handler is attached.
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }
    }
}
