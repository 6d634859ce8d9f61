/*
 * Maps a machine's spindle cooling configuration to and from a single EnumSpindleCoolingSystem
 * value. When StaticsMachineInformations reports Orion_mts_8 or Orion_mts_9, the state lives in
 * three bool SingleValueData items bound to CNC variables. The getter derives the enum from their
 * combination, and the setter writes a preset combination back, in two cases also switching the
 * cooling device option on the Machine. For other machines the three items are not created here,
 * and the enum is a cached field initialised from a ResourceBlobReader constant. The setter raises
 * PropertyChanged for SpindleCoolingSystem after each assignment.
 */
namespace Obnotec.TISIS.MachineBackend.Data.MachineDataBase
{
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    using global::Holders;
    using global::TISIS.MachineBackend.Access.Data;

    using Obnotec.TISIS.MachineBackend.Data.Enum;

    public class SpindleCoolingSystemInfos : INotifyPropertyChanged
    {
        /// <summary>
        /// Used only by the setter, to change the cooling device option through
        /// SpindleCoolingLubrification in two of its three cases.
        /// </summary>
        public readonly Machine Machine;

        public StaticsMachineInformations StaticsMachineInformations;

        private SingleValueData<bool> _HighPressureSystemCoolingActivation;

        private SingleValueData<bool> _SpindleCoolingPressureControlInhibition;

        private SingleValueData<bool> _SpindleCoolingFanInhibition;

        /// <summary>
        /// Last computed or assigned cooling system; the getter hands it back unchanged when the
        /// current flags match no recognised combination.
        /// </summary>
        private EnumSpindleCoolingSystem _SpindleCoolingSystem;

        /// <summary>
        /// Initializes a new instance of the <see cref="SpindleCoolingSystemInfos"/> class.
        /// </summary>
        public SpindleCoolingSystemInfos(Machine _Machine,
                                         StaticsMachineInformations _StaticsMachineInformations)
        {
            this.Machine = _Machine;
            this.StaticsMachineInformations = _StaticsMachineInformations;
           
            // Only these two machine variants get CNC-bound flags, and the getter repeats this
            // same test before reading them.
            if (this.StaticsMachineInformations.Orion_mts_8 || this.StaticsMachineInformations.Orion_mts_9)
            {
                this.HighPressureSystemCoolingActivation = new SingleValueData<bool>("HpCoolingSystemOption", InstanceHolder0702.Invoke());
                this.SpindleCoolingPressureControlInhibition = new SingleValueData<bool>("CoolingSystemPressureControlInhibition", InstanceHolder0702.Invoke());
                this.SpindleCoolingFanInhibition = new SingleValueData<bool>("CoolingSystemFanInhibition", InstanceHolder0702.Invoke());
            }
            else
            {
                // Without the flags, the enum starts at a ResourceBlobReader constant, which the
                // getter then returns as it stands.
                this._SpindleCoolingSystem = (EnumSpindleCoolingSystem)ResourceBlobReader.ReadInt32(9624);
            }
        }

        /// <summary>
        /// Gets or sets the high pressure cooling system.
        /// </summary>
        public SingleValueData<bool> HighPressureSystemCoolingActivation
        {
            get
            {
                return this._HighPressureSystemCoolingActivation;
            }

            set
            {
                this._HighPressureSystemCoolingActivation = value;
            }
        }

        /// <summary>
        /// Gets or sets the spindle cooling pressure control inhibition.
        /// </summary>
        public SingleValueData<bool> SpindleCoolingPressureControlInhibition
        {
            get
            {
                return this._SpindleCoolingPressureControlInhibition;
            }

            set
            {
                this._SpindleCoolingPressureControlInhibition = value;
            }
        }

        /// <summary>
        /// Gets or sets the spindle cooling fan inhibition.
        /// </summary>
        public SingleValueData<bool> SpindleCoolingFanInhibition
        {
            get
            {
                return this._SpindleCoolingFanInhibition;
            }

            set
            {
                this._SpindleCoolingFanInhibition = value;
            }
        }

        /// <summary>
        /// Gets or sets the spindle cooling system.
        /// </summary>
        public EnumSpindleCoolingSystem SpindleCoolingSystem
        {
            get
            {
                // Reads live flag values on every call. Four of the eight combinations of
                // activation, pressure inhibition and fan inhibition are recognised: activation
                // and fan inhibition both off (whatever the pressure flag is), all three on, or
                // only fan inhibition on. Any other combination leaves the cached field as it was,
                // for example activation on with fan inhibition off.
                if (this.StaticsMachineInformations.Orion_mts_8 || this.StaticsMachineInformations.Orion_mts_9)
                {
                    if (!this.HighPressureSystemCoolingActivation.Value
                        && !this.SpindleCoolingFanInhibition.Value)
                    {
                        this._SpindleCoolingSystem = (EnumSpindleCoolingSystem)ResourceBlobReader.ReadInt32(9552);
                    }
                    else if (this.HighPressureSystemCoolingActivation.Value
                             && this.SpindleCoolingPressureControlInhibition.Value
                             && this.SpindleCoolingFanInhibition.Value)
                    {
                        this._SpindleCoolingSystem = (EnumSpindleCoolingSystem)ResourceBlobReader.ReadInt32(9556);
                    }
                    else if (!this.HighPressureSystemCoolingActivation.Value
                             && !this.SpindleCoolingPressureControlInhibition.Value
                             && this.SpindleCoolingFanInhibition.Value)
                    {
                        this._SpindleCoolingSystem = (EnumSpindleCoolingSystem)ResourceBlobReader.ReadInt32(9560);
                    }
                }
    
                // Also the result for machines without the flags, where only the constructor or
                // the setter changes the field.
                return this._SpindleCoolingSystem;
            }

            set
            {
                // Shifting the enum value by a ResourceBlobReader constant makes cases 0, 1 and 2
                // each select one preset. Any other result writes nothing but still raises the
                // notification below.
                switch ((int)value - ResourceBlobReader.ReadInt32(9564))
                {
                    case 0:
                        this.HighPressureSystemCoolingActivation.Value = ResourceBlobReader.ReadInt32(9568) != 0;
                        this.SpindleCoolingPressureControlInhibition.Value = ResourceBlobReader.ReadInt32(9572) != 0;
                        this.SpindleCoolingFanInhibition.Value = ResourceBlobReader.ReadInt32(9576) != 0;
                        this._SpindleCoolingSystem = (EnumSpindleCoolingSystem)ResourceBlobReader.ReadInt32(9580);
                        break;

                    case 1:
                        this.HighPressureSystemCoolingActivation.Value = ResourceBlobReader.ReadInt32(9584) != 0;
                        this.SpindleCoolingPressureControlInhibition.Value = ResourceBlobReader.ReadInt32(9588) != 0;
                        this.SpindleCoolingFanInhibition.Value = ResourceBlobReader.ReadInt32(9592) != 0;
                        this._SpindleCoolingSystem = (EnumSpindleCoolingSystem)ResourceBlobReader.ReadInt32(9596);
                        // Unlike case 0, cases 1 and 2 also set the cooling device Option on the
                        // Machine. Because of this, Machine must have SpindleCoolingLubrification
                        // and its cooling device populated before these values are assigned.
                        this.Machine.SpindleCoolingLubrification.SpindleCoolingDevice.CoolingDevice.Option.Value = ResourceBlobReader.ReadInt32(9600) != 0;
                        break;

                    case 2:
                        this.HighPressureSystemCoolingActivation.Value = ResourceBlobReader.ReadInt32(9604) != 0;
                        this.SpindleCoolingPressureControlInhibition.Value = ResourceBlobReader.ReadInt32(9608) != 0;
                        this.SpindleCoolingFanInhibition.Value = ResourceBlobReader.ReadInt32(9612) != 0;
                        this._SpindleCoolingSystem = (EnumSpindleCoolingSystem)ResourceBlobReader.ReadInt32(9616);
                        this.Machine.SpindleCoolingLubrification.SpindleCoolingDevice.CoolingDevice.Option.Value = ResourceBlobReader.ReadInt32(9620) != 0;
                        break;
                }

                // Raised with an explicit name on every assignment, even an unmatched one. The
                // getter never raises it when it recomputes the field from the flags.
                this.OnPropertyChanged("SpindleCoolingSystem");
            }
        }


        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Copies the delegate before testing it, so a concurrent unsubscribe cannot null it
        /// between the check and the call.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            var handler = PropertyChanged;
            if (handler == null) return;
            handler(this, new PropertyChangedEventArgs(_PropertyName));
        }
    }
}
