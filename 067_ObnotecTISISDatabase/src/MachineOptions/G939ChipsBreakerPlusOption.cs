/*
 * Models the user rights management machine option. The parameterless constructor reads numeric
 * function 204 from the machine parameters to set the option's state, then records that state as
 * its default. The other constructor takes the state directly. For the TNV32 types and the two
 * SD20 multi-channel types it reports option number 198 and NC value 198000 when active. Any other
 * type gets 0 for both, and the inactive value is 0 for every type.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using SolroTro.ServiceInterface.DataModel.MachineInfos;

namespace Obnotec.TISIS.Database.MachineOptions
{
    public class G939ChipsBreakerPlusOption : NCMachineOptionAbstract
    {
        private bool m_IsActive;
        private bool m_IsActiveByDefault;
        private int m_NC;

        public G939ChipsBreakerPlusOption()
        {
            // Any nonzero value of function 188 counts as active, and 0 means inactive.
            this.IsActive = Database.MachineParameters.GetNumericFunction("188") != 0;
            // Must follow the IsActive assignment, because it copies the state just read as the
            // default.
            this.IsActiveByDefault = this.IsActive;
            this.FieldName = @"N°349:" + "\n" + @"Chip breaker plus(G939)";
            this.PoolingInterval = new TimeSpan(0, 0, 10);
        }

        public G939ChipsBreakerPlusOption(bool _IsActive)
        {
            // Only IsActive is set here, so IsActiveByDefault keeps false and this class assigns
            // no FieldName or PoolingInterval.
            this.IsActive = _IsActive;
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
                // Raised on every set, even when the value does not change.
                this.OnPropertyChanged("IsActive");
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
                this.m_IsActiveByDefault = value;
            }
        }

        public override int NCValueIfActive(EnumMachineType _MachineType)
        {
            // The range test uses the enum's underlying values, so every member declared between
            // TNV32_3Axes and TNV32_5Axes_MultiChannels qualifies. OptionNumber repeats this same
            // condition.
            if (_MachineType >= EnumMachineType.TNV32_3Axes && _MachineType <= EnumMachineType.TNV32_5Axes_MultiChannels ||
                _MachineType == EnumMachineType.SD20CNC6_4_MultiChannels || _MachineType == EnumMachineType.SD20_Follower_4_MultiChannels)
            {
                // This is OptionNumber's 188 times 1000.
                return 188000;
            }

            return 0;
        }

        public override int NCValueIfInactive(EnumMachineType _MachineType)
        {
            return 0;
        }

        public override string OptionText
        {
            get
            {
                return Obnotec.TISIS.Localization.Application.GetStringLocalization("G939_CHIP_BREAKER_PLUS");
            }
        }

        public override int OptionNumber(EnumMachineType _MachineType)
        {
            if (_MachineType >= EnumMachineType.TNV32_3Axes && _MachineType <= EnumMachineType.TNV32_5Axes_MultiChannels ||
                _MachineType == EnumMachineType.SD20CNC6_4_MultiChannels || _MachineType == EnumMachineType.SD20_Follower_4_MultiChannels)
            {
                return 188;
            }

            return 0;
        }

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // Copying the delegate to a local first means a handler removed after the null check
            // cannot make the call fail.
            PropertyChangedEventHandler l_Handler = this.PropertyChanged;
            if (l_Handler == null)
            {
                return;
            }

            l_Handler(this, new PropertyChangedEventArgs(_PropertyName));
        }
    }
}
