using System.ComponentModel;
using System.Runtime.CompilerServices;
using SolroTro.ServiceInterface.DataModel.MachineInfos;

namespace Obnotec.TISIS.Database.MachineOptions
{
    /// <summary>
    /// Describes the preheat option; unlike the two other options it starts active, and only
    /// turning machine types get a parameter number and a value of 1 when active.
    /// </summary>
    public class PreheatOption : NCMachineOptionAbstract
    {
        /// <summary>Is this option active ?</summary>
        private bool m_IsActive;

        /// <summary>Is active by default ?</summary>
        private bool m_IsActiveByDefault;

        /// <summary>The advised polling interval</summary>
        private int m_AdvisedPoolingInterval;

        /// <summary>Constructor</summary>
        public PreheatOption()
        {
            // Preheat is the one option here that starts switched on.
            IsActiveByDefault = true;
            IsActive = IsActiveByDefault;
            FieldName = MachineOptionsRes.MACHINE_OPTION_NAME_PREHEAT;
            // One hour, zero minutes and one second.
            PoolingInterval = new System.TimeSpan(1, 0, 1);
        }

        /// <summary>Constructor</summary>
        /// <param name="_IsActive"> Is this option active ?</param>
        public PreheatOption(bool _IsActive)
        {
            // Calls the setter, so a change is raised during construction while no handler can be
            // listening.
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
                // The raised property name is "IsActive".
                OnPropertyChanged(nameof(IsActive));
            }
        }

        /// <summary>Is active by default ?</summary>
        public override bool IsActiveByDefault
        {
            get { return m_IsActiveByDefault; }
            // No notification, and IsActive keeps its current value.
            set { m_IsActiveByDefault = value; }
        }

        /// <summary>The NC value if the option is active</summary>
        public override int NCValueIfActive(EnumMachineType _MachineType)
        {
            // Active turning machines write 1; other machine types write 0.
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
            // Both branches return 0, so every machine type writes 0 when inactive.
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
            get { return SolroTro.ServiceInterface.Localizer.GetText(MachineOptionsRes.MACHINE_OPTION_NAME_PREHEAT, GetType().Assembly.Location); }
        }

        /// <summary>The NC number to write in the parameter file</summary>
        public override int OptionNumber(EnumMachineType _MachineType)
        {
            // Parameter 584 for turning machines; 0 for other types.
            if (_MachineType == EnumMachineType.enuLathe
                || _MachineType == EnumMachineType.enuVTurnMill
                || _MachineType == EnumMachineType.enuHTurnMill
                || _MachineType == EnumMachineType.enuMillTurn)
            {
                return 584;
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
