using System.ComponentModel;
using System.Runtime.CompilerServices;
using SolroTro.ServiceInterface.DataModel.MachineInfos;

namespace  Obnotec.TISIS.Database.MachineOptions
{
    /// <summary>
    /// Describes the extended interface option; only lathe, vertical and horizontal turn-mill and
    /// mill-turn machines get a parameter number and a non-zero value, every other machine type
    /// gets zero for both.
    /// </summary>
    public class TisisExtendedInterfaceOption : NCMachineOptionAbstract
    {
        /// <summary>Is this option active ?</summary>
        private bool m_IsActive;

        /// <summary>Is active by default ?</summary>
        private bool m_IsActiveByDefault;

        /// <summary>The advised polling interval</summary>
        private int m_AdvisedPoolingInterval;

        /// <summary>Constructor</summary>
        public TisisExtendedInterfaceOption()
        {
            IsActiveByDefault = false;
            IsActive = IsActiveByDefault;
            FieldName = MachineOptionsRes.MACHINE_OPTION_NAME_TISIS_INTERFACE_V3;
            // One hour, zero minutes, zero seconds.
            PoolingInterval = new System.TimeSpan(1, 0, 0);
        }

        /// <summary>Constructor</summary>
        /// <param name="_IsActive"> Is this option active ?</param>
        public TisisExtendedInterfaceOption(bool _IsActive)
        {
            // Goes through the property setter, so a change notification is raised during
            // construction, before any handler can have subscribed.
            IsActive = _IsActive;
        }

        /// <summary>Apply the option to the nc</summary>
        /// <param name="_Machine"></param>
        /// <param name="_EnumMachineSubtype"></param>
        public override void Apply(IMachine _Machine, EnumMachineType _EnumMachineSubtype)
        {
        }

        /// <summary>Is this option active ?</summary>
        public override bool IsActive
        {
            get { return m_IsActive; }
            set
            {
                m_IsActive = value;
                // The notification carries "IsActive" as the property name.
                OnPropertyChanged(nameof(IsActive));
            }
        }

        /// <summary>Is active by default ?</summary>
        public override bool IsActiveByDefault
        {
            get { return m_IsActiveByDefault; }
            // Setting the default raises no notification and does not change IsActive.
            set { m_IsActiveByDefault = value; }
        }

        /// <summary>The NC value if the option is active</summary>
        public override int NCValueIfActive(EnumMachineType _MachineType)
        {
            // A turning machine writes 1 when the option is active; any other type writes 0.
            if (_MachineType == EnumMachineType.enuLathe
                || _MachineType == EnumMachineType.enuVTurnMill
                || _MachineType == EnumMachineType.enuHTurnMill
                || _MachineType == EnumMachineType.enuMillTurn)
            {
                return 1;
            }
            return 0;
        }

        /// <summary>The NC value if the option is not active</summary>
        public override int NCValueIfInactive(EnumMachineType _MachineType)
        {
            // Both branches give 0, so the inactive value is 0 for every machine type.
            if (_MachineType == EnumMachineType.enuLathe
                || _MachineType == EnumMachineType.enuVTurnMill
                || _MachineType == EnumMachineType.enuHTurnMill
                || _MachineType == EnumMachineType.enuMillTurn)
            {
                return 0;
            }
            return 0;
        }

        /// <summary>The option text</summary>
        public override string OptionText
        {
            get
            {
                return SolroTro.ServiceInterface.Localizer.GetText(MachineOptionsRes.MACHINE_OPTION_NAME_TISIS_EXTENDED_INTERFACE, GetType().Assembly.Location);
            }
        }

        /// <summary>The NC number to write in the parameter file</summary>
        public override int OptionNumber(EnumMachineType _MachineType)
        {
            // Parameter 580 for turning machines; 0 for other types, which have no parameter for
            // this option.
            if (_MachineType == EnumMachineType.enuLathe
                || _MachineType == EnumMachineType.enuVTurnMill
                || _MachineType == EnumMachineType.enuHTurnMill
                || _MachineType == EnumMachineType.enuMillTurn)
            {
                return 580;
            }
            return 0;
        }

        #region INotifyPropertyChanged implementation
        /// <summary>Property changed event</summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Called when a property changes</summary>
        protected virtual void OnPropertyChanged([CallerMemberName]System.String _PropertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }
        #endregion
    }
}
