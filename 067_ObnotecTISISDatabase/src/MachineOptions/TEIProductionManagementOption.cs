/*
 * Models one machine option with an on/off state: its default comes from Config, IsActive exposes
 * and changes the state, and OptionNumber gives 77 for the eleven listed machine types and -1 for
 * every other type. Both NC values are 0 whatever the state and Apply does nothing, so the option
 * carries only its flag, field name, option text and a five-minute pooling interval. The bool
 * constructor first runs the parameterless one, so Config still sets IsActiveByDefault while the
 * argument sets the current state.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

using Obnotec.TISIS.Common;
using SolroTro.ServiceInterface.DataModel.MachineInfos;

namespace Obnotec.TISIS.Database.MachineOptions
{
    public class TEIProductionManagementOption : NCMachineOptionAbstract
    {
        #region Private Attributes

        private bool m_IsActive;

        private bool m_IsActiveByDefault;

        private int m_Value;

        #endregion

        #region Public Properties
        public TEIProductionManagementOption()
            : base()
        {
            m_IsActiveByDefault = Config.DefaultTEIProductionManagementOptionActive;
            m_IsActive = m_IsActiveByDefault;

            // The field name comes from Resources.TEIOrOEEProduction while OptionText uses
            // Resources.TEIOrOEE, so the two texts can differ.
            FieldName = Resources.TEIOrOEEProduction;

            PoolingInterval = new TimeSpan(0, 5, 0);

        }

		public TEIProductionManagementOption(bool _IsActive) 
			: this()
			
        {
            // This runs after this(), overwriting the state just taken from Config; it writes the
            // field directly, so no PropertyChanged is raised.
            this.m_IsActive = _IsActive;
        }

		public override void Apply(IMachine _Machine, EnumMachineType _EnumMachineSubtype)
		{
		}

		public override bool IsActive
        {
            get
            {
                return this.m_IsActive;
            }
            set
            {
                this.m_IsActive = value;
                // Listeners receive the Resources.Value string as the property name, not
                // "IsActive", because an explicit name overrides CallerMemberName.
                OnPropertyChanged(Resources.Value);
            }
        }

        public override bool IsActiveByDefault
        {
            get
            {
                return this.m_IsActiveByDefault;
            }
            set
            {
                // Unlike IsActive, changing the default raises no notification.
                this.m_IsActiveByDefault = value;
            }
        }

        public override int NCValueIfActive(EnumMachineType _MachineType)
        {
			// Zero for every machine type, so the option's state never changes the NC value.
			return 0;
		}

        public override int NCValueIfInactive(EnumMachineType _MachineType)
        {
			return 0;
		}

        public override string OptionText
        {
            get { return Resources.TEIOrOEE.ToOption(true); }
        }

        public override int OptionNumber(EnumMachineType _MachineType)
        {
            if (_MachineType == EnumMachineType.OBNOTEC_DECOLLETEUSE ||
                    _MachineType == EnumMachineType.OBNOTEC_APPRO ||
                    _MachineType == EnumMachineType.OBNOTEC_ECA ||
                    _MachineType == EnumMachineType.OBNOTEC_SIGMA_20_20 ||
                    _MachineType == EnumMachineType.OBNOTEC_SWISS_DT_26_32 ||
                    _MachineType == EnumMachineType.OBNOTEC_SWISS_DT_26_32_CHARGEUR_SP1 ||
                    _MachineType == EnumMachineType.OBNOTEC_SIGMA_25_32 ||
                    _MachineType == EnumMachineType.OBNOTEC_SIGMA_25_32_CHARGEUR_SP1 ||
                    _MachineType == EnumMachineType.OBNOTEC_MS_20_35 ||
                    _MachineType == EnumMachineType.OBNOTEC_MS_20_35_CHARGEUR_SP1 ||
                    _MachineType == EnumMachineType.OBNOTEC_MS_32)
            {
                return 77;
            }
            // -1 for any type outside the eleven above, for example any machine type not named in
            // the condition.
            return -1;
        }

        #endregion

        #region Events
        public event PropertyChangedEventHandler PropertyChanged;

        //Raises PropertyChanged event.
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));

        #endregion
    }
}
