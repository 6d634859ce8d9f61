/*
 * Models one machine option with an on/off state: its default comes from Config, IsActive exposes
 * and changes the state, and OptionNumber maps machine types to a number. Each of the eleven
 * listed types gets 489 and every other type gets -1. Both NC values are 0 whatever the state and
 * Apply does nothing, so the option carries only its flag, texts and a five-minute pooling
 * interval. The bool constructor first runs the parameterless one, so Config still sets
 * IsActiveByDefault while the argument sets the current state.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

using Obnotec.TISIS.Common;
using SolroTro.ServiceInterface.DataModel.MachineInfos;

namespace Obnotec.TISIS.Database.MachineOptions
{
    public class OEEProductionOption : NCMachineOptionAbstract
    {
        #region Private Attributes

        private bool m_IsActive;

        private bool m_IsActiveByDefault;

        private int m_Value;

        #endregion

        #region Public Properties
        public OEEProductionOption()
            : base()
        {
            // The current state starts equal to the configured default, so a new instance counts
            // as unchanged until IsActive is set.
            m_IsActiveByDefault = Config.DefaultOEEProductionOptionActive;
            m_IsActive = m_IsActiveByDefault;

            FieldName = Resources.OEEProduction;

            PoolingInterval = new TimeSpan(0, 5, 0);

        }

		public OEEProductionOption(bool _IsActive) 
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
			// Zero whatever the machine type, so turning the option on or off never changes the NC
			// value.
			return 0;
		}

        public override int NCValueIfInactive(EnumMachineType _MachineType)
        {
			return 0;
		}

        public override string OptionText
        {
            get { return Resources.OEEProduction.ToOption(true); }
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
                    _MachineType == EnumMachineType.OBNOTEC_MS_32
                )
            {
                return 489;
            }
            // -1 for any type outside the eleven above, including machine types added later to the
            // enum.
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
