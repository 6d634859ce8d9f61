using System.ComponentModel;
using System.Runtime.CompilerServices;
using SolroTro.ServiceInterface.DataModel.MachineInfos;

namespace Obnotec.TISIS.Database.MachineOptions
{
    /// <summary>
    /// Describes the external correction module option; the same four turning machine types get a
    /// parameter number and a value of 1 when active, all other types get zero.
    /// </summary>
    public class TEIExternalCorrectionOption : NCMachineOptionAbstract
    {
        /// <summary>Is this option active ?</summary>
        private bool m_IsActive;

        /// <summary>Is active by default ?</summary>
        private bool m_IsActiveByDefault;

        /// <summary>The advised polling interval</summary>
        private int m_AdvisedPoolingInterval;

        /// <summary>Constructor</summary>
        public TEIExternalCorrectionOption()
        {
            IsActiveByDefault = false;
            IsActive = IsActiveByDefault;
            FieldName = MachineOptionsRes.MACHINE_OPTION_NAME_TEI_EXTERNAL_CORRECTION_MODULE;
            // Three hours, zero minutes, zero seconds.
            PoolingInterval = new System.TimeSpan(3, 0, 0);
        }

        /// <summary>Constructor</summary>
        /// <param name="_IsActive"> Is this option active ?</param>
        public TEIExternalCorrectionOption(bool _IsActive)
        {
            // Uses the setter, so a change is announced while the object is still being built and
            // no handler is attached yet.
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
                // Listeners receive "IsActive" as the property name.
                OnPropertyChanged(nameof(IsActive));
            }
        }

        /// <summary>Is active by default ?</summary>
        public override bool IsActiveByDefault
        {
            get { return m_IsActiveByDefault; }
            // No notification here, and IsActive is not updated to follow the default.
            set { m_IsActiveByDefault = value; }
        }

        /// <summary>The NC value if the option is active</summary>
        public override int NCValueIfActive(EnumMachineType _MachineType)
        {
            // Active turning machines write 1; any other machine type writes 0.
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
            // Both paths return 0, so an inactive option always writes 0.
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
            get { return SolroTro.ServiceInterface.Localizer.GetText(MachineOptionsRes.MACHINE_OPTION_NAME_TEI_EXTERNAL_CORRECTION, GetType().Assembly.Location); }
        }

        /// <summary>The NC number to write in the parameter file</summary>
        public override int OptionNumber(EnumMachineType _MachineType)
        {
            // Turning machines use parameter 579; other types get 0 because they have no such
            // parameter.
            if (_MachineType == EnumMachineType.enuLathe
                || _MachineType == EnumMachineType.enuVTurnMill
                || _MachineType == EnumMachineType.enuHTurnMill
                || _MachineType == EnumMachineType.enuMillTurn)
            {
                return 579;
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
