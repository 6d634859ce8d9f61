/*
 * Models one NC machine option as an on/off flag, plus the values and label the rest of the
 * program reads for it, chosen by machine type. The parameterless constructor sets the starting
 * state from MachineSubtype, reads the default from the NCMachineOptionsAssistant singleton and
 * sets the label and pooling interval. NCValueIfActive or NCValueIfInactive gives the value for
 * the current flag, and OptionNumber picks one of two option numbers. Setting IsActive raises
 * PropertyChanged so listeners learn of the change.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using SolroTro.ServiceInterface.DataModel.MachineInfos;

namespace Obnotec.TISIS.Database.MachineOptions
{
    /// <summary>
    /// Option de macro de taraudage
    /// </summary>
    public class G933ThreadingMacroOption : NCMachineOptionAbstract
    {
        /// <summary>
        /// Backing field for IsActive. It is assigned only through the property setter, so every
        /// change raises PropertyChanged.
        /// </summary>
        private bool _IsActive;
        private bool _IsActiveByDefault;
        private int _MachineSubtype = 0;

        public G933ThreadingMacroOption()
        {
            // Starts active only when MachineSubtype is exactly 2. Any other subtype, 0 included,
            // starts inactive.
            IsActive = MachineSubtype == 2; // : M5 Off, M8 On
            // The lookup key is the runtime class name, so a subclass would query its own name
            // rather than this one.
            IsActiveByDefault = NCMachineOptionsAssistant.Instance.GetFieldDefaultBooleanValue(GetType().Name);
            FieldName = Resources.G933ThreadingMacroOption_FieldName;
            // TimeSpan(0, 1, 40) is 0 hours, 1 minute and 40 seconds, which is 100 seconds.
            PoolingInterval = new TimeSpan(0, 1, 40);
        }

        /// <summary>
        /// This does not chain to the parameterless constructor, so IsActiveByDefault, FieldName
        /// and PoolingInterval are not assigned here.
        /// </summary>
        public G933ThreadingMacroOption(bool _IsActive)
        {
            // The parameter shadows the field, but this assignment goes through the property, so
            // OnPropertyChanged runs and finds no subscriber yet.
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
                // CallerMemberName supplies "IsActive" as the property name.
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
                // Unlike IsActive, this setter raises no change notification.
                this._IsActiveByDefault = value;
            }
        }

        public override int NCValueIfActive(EnumMachineType _MachineType)
        {
            // For example, EnumMachineSubtype31 gives 0 and EnumMachineSubtype1 gives 1. Because
            // NCValueIfInactive always returns 1, only these four types write a different value
            // when the option is active.
            switch (_MachineType)
            {
                case EnumMachineType.EnumMachineSubtype3:
                case EnumMachineType.EnumMachineSubtype31:
                case EnumMachineType.EnumMachineSubtype42:
                case EnumMachineType.EnumMachineSubtype43:
                    return 0; // M8 -> valeur pour utilisation de la macro à 0
                default:
                    return 1; // M5 -> Désactivation de la macro à 0
            }
        }

        public override int NCValueIfInactive(EnumMachineType _MachineType)
        {
            return 1; // Dans tous les cas, si l'option est inactive c'est 1
        }

        public override string OptionText
        {
            get
            {
                // Inserts 8 when MachineSubtype is non-zero and 5 when it is 0. For example,
                // subtype 2 gives 8.
                return String.Format(Resources.G933ThreadingMacroOption_OptionText, MachineSubtype != 0 ? 8 : 5);
            }
        }

        public override int OptionNumber(EnumMachineType _MachineType)
        {
            // Seven types map to the first number. Every other value, EnumMachineType65 included,
            // gets the second.
            switch (_MachineType)
            {
                case EnumMachineType.EnumMachineSubtype1:
                case EnumMachineType.EnumMachineSubtype11:
                case EnumMachineType.EnumMachineSubtype12:
                case EnumMachineType.EnumMachineSubtype13:
                case EnumMachineType.EnumMachineType66:
                case EnumMachineType.EnumMachineType67:
                case EnumMachineType.EnumMachineType68:
                    return 351554;
                default:
                    return 352002;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // Copying the delegate first means an unsubscribe between the null check and the call
            // cannot leave a null to invoke.
            PropertyChangedEventHandler xEventHandler = PropertyChanged;
            if (xEventHandler != null)
            {
                xEventHandler(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }
    }
}
