/*
 * Models one machine option with an on/off state: its default comes from Config, IsActive exposes
 * and changes the state, and OptionNumber gives 24 for the eleven listed machine types and -1 for
 * every other type. Both NC values are 0 whatever the state and Apply does nothing, so the option
 * carries only its flag, texts and a pooling interval. That interval is five seconds here, against
 * five minutes in the two sibling options above. The bool constructor first runs the parameterless
 * one, so Config still sets IsActiveByDefault.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

using Obnotec.TISIS.Common;
using SolroTro.ServiceInterface.DataModel.MachineInfos;

namespace Obnotec.TISIS.Database.MachineOptions
{
    public class TISISNetOption : NCMachineOptionAbstract
    {
        #region Private Attributes

        private bool m_IsActive;

        private bool m_IsActiveByDefault;

        private int m_Value;

        #endregion

        #region Public Properties
        public TISISNetOption()
            : base()
        {
            m_IsActiveByDefault = Config.DefaultTISISNetOptionActive;
            m_IsActive = m_IsActiveByDefault;

            FieldName = Resources.TISISNet;

            // TimeSpan(hours, minutes, seconds), so (0, 0, 5) is five seconds, sixty times shorter
            // than the (0, 5, 0) used by the other options.
            PoolingInterval = new TimeSpan(0, 0, 5);

        }

		public TISISNetOption(bool _IsActive) 
			: this()
			
        {
            // This runs after this(), replacing the Config default as the current state without
            // raising PropertyChanged.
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
            // Zero for every machine type, so turning the option on or off never changes the NC
            // value.
            return 0;
        }

        public override int NCValueIfInactive(EnumMachineType _MachineType)
        {
            return 0;
        }

        public override string OptionText
        {
            get { return Resources.TISISNet.ToOption(true); }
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
                return 24;
            }
            // -1 for any type outside the eleven listed above.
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
