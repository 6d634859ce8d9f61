/*
 * Represents one NC machine option whose on/off state, default, label and per-type values other
 * code reads. The parameterless constructor derives the initial state from MachineSubtype, fetches
 * the default from the NCMachineOptionsAssistant singleton by class name, and sets the field name
 * and a 102-second pooling interval. The value to write comes from NCValueIfActive or
 * NCValueIfInactive depending on IsActive, and OptionNumber selects one of two option numbers by
 * machine type. PropertyChanged fires whenever IsActive is assigned.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using SolroTro.ServiceInterface.DataModel.MachineInfos;

namespace Obnotec.TISIS.Database.MachineOptions
{
    /// <summary>
    /// Option d'arrêt de production programmé
    /// </summary>
    public class ProgrammedProductionStopOption : NCMachineOptionAbstract
    {
        /// <summary>
        /// Backing field for IsActive. The setter is its only writer, and it always raises
        /// PropertyChanged.
        /// </summary>
        private bool _IsActive;
        private bool _IsActiveByDefault;
        private int _MachineSubtype = 0;

        public ProgrammedProductionStopOption()
        {
            // Only MachineSubtype 2 starts active. Everything else, including the initial 0,
            // starts inactive.
            IsActive = MachineSubtype == 2; // : M5 Off, M8 On
            // Keyed by the runtime type name, so a derived class would look up its own entry.
            IsActiveByDefault = NCMachineOptionsAssistant.Instance.GetFieldDefaultBooleanValue(GetType().Name);
            FieldName = Resources.ProgrammedProductionStopOption_FieldName;
            // TimeSpan(0, 1, 42) is 102 seconds.
            PoolingInterval = new TimeSpan(0, 1, 42);
        }

        /// <summary>
        /// Does not run the parameterless constructor, so FieldName, PoolingInterval and
        /// IsActiveByDefault are not set by this path.
        /// </summary>
        public ProgrammedProductionStopOption(bool _IsActive)
        {
            IsActive = _IsActive;
        }

        public override void Apply(IMachine _Machine, EnumMachineType _EnumMachineSubtype)
        {
        }

        public override bool IsActive
        {
            get
            {
                return this._IsActive;
            }
            set
            {
                // The notification carries the name "IsActive" through CallerMemberName.
                this._IsActive = value; OnPropertyChanged();
            }
        }

        public override bool IsActiveByDefault
        {
            get
            {
                return this._IsActiveByDefault;
            }
            set
            {
                // Stores the value silently, with no change event.
                this._IsActiveByDefault = value;
            }
        }

        public override int NCValueIfActive(EnumMachineType _MachineType)
        {
            // For example, EnumMachineSubtype42 gives 1 and EnumMachineSubtype11 gives 0. Only
            // these four types differ from the constant inactive value 0.
            switch (_MachineType)
            {
                case EnumMachineType.EnumMachineSubtype3:
                case EnumMachineType.EnumMachineSubtype31:
                case EnumMachineType.EnumMachineSubtype42:
                case EnumMachineType.EnumMachineSubtype43:
                    return 1;
                default:
                    return 0;
            }
        }

        public override int NCValueIfInactive(EnumMachineType _MachineType)
        {
            return 0; // Dans tous les cas, si l'option est inactive c'est 0
        }

        public override string OptionText
        {
            get
            {
                // Formats with 8 if MachineSubtype is non-zero, otherwise with 5. For example,
                // subtype 0 gives 5.
                return String.Format(Resources.ProgrammedProductionStopOption_OptionText, MachineSubtype != 0 ? 8 : 5);
            }
        }

        public override int OptionNumber(EnumMachineType _MachineType)
        {
            // The eight listed types return the first number, and every other type returns the
            // second.
            switch (_MachineType)
            {
                case EnumMachineType.EnumMachineSubtype1:
                case EnumMachineType.EnumMachineSubtype11:
                case EnumMachineType.EnumMachineSubtype12:
                case EnumMachineType.EnumMachineSubtype13:
                case EnumMachineType.EnumMachineType65:
                case EnumMachineType.EnumMachineType66:
                case EnumMachineType.EnumMachineType67:
                case EnumMachineType.EnumMachineType68:
                    return 165505;
                default:
                    return 140895;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // Reading the event into a local prevents a handler removed after the null check from
            // causing a null invocation.
            PropertyChangedEventHandler xEventHandler = PropertyChanged;
            if (xEventHandler != null)
            {
                xEventHandler(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }
    }
}
