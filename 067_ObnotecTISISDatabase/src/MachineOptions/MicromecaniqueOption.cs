namespace Obnotec.TISIS.Database.MachineOptions
{
    #region Using Directives
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    #endregion

    /// <summary>
    /// Class that contains information about the micromecanique option.
    /// </summary>
    public class MicromecaniqueOption : NCMachineOptionAbstract
    {
        #region NCMachineOptionAbstract abstract implementation

        #region Properties

        #region IsActive
        /// <summary>
        /// Backing field for IsActive. Assign through the property so bound views get notified.
        /// </summary>
        private bool isActive;
        /// <summary>
        /// Gets or sets a value determining whether the machine has this option actived.
        /// </summary>
        public override bool IsActive
        {
            get => this.isActive;

            set
            {
                // The field is stored before the notification is raised, so handlers that read
                // IsActive see the new value.
                this.isActive = value;
                // The notification is raised on every set, even when the value is unchanged. Bound
                // views may refresh more than once for the same state.
                this.OnPropertyChanged(nameof(this.IsActive));
            }
        }
        #endregion

        #region IsActiveByDefault
        /// <summary>
        /// No notification is raised for this field. Views bound to IsActiveByDefault do not
        /// refresh when it changes.
        /// </summary>
        private bool isActiveByDefault;
        /// <summary>
        /// Gets or sets a value determining whether the Option is actived by default. (Without any json to override this option.)
        /// </summary>
        public override bool IsActiveByDefault
        {
            get => this.isActiveByDefault;

            set => this.isActiveByDefault = value;
        }
        #endregion

        #region OptionText
        /// <summary>
        /// Gets the text displayed for the option.
        /// </summary>
        public override string OptionText
        {
            // The resource key has no accent while FieldName has one. The two strings are
            // separate, and changing one does not rename the other.
            get => Localization.TisisLocalizedStrings.GetString("Micromecanique", false);
        }
        #endregion
        #endregion

        #region Methods

        #region Apply
        /// <summary>
        /// Applies the user parameters to the backend.
        /// </summary>
        /// <param name="_Machine">The machine that knows the backend.</param>
        /// <param name="_EnumMachineSubtype">The enum that define the machine subtype (G165, G265, None).</param>
        public override void Apply(IMachine _Machine, SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType _EnumMachineSubtype)
        {
        }
        #endregion

        #region NCValueIfUse
        /// <summary>
        /// read the NC value on a type of machine if the option is activated.
        /// </summary>
        /// <param name="_MachineType">The type of the machine</param>
        /// <returns>The NC value</returns>
        public override int NCValueIfActive(SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType _MachineType)
        {
            // Micromécanique is option 1 on the five models below and option 12 on every other
            // model. The active value equals OptionNumber for the same model, so both switches
            // must keep the same case lists and numbers.
            switch (_MachineType)
            {
                // CT550, M4, M6, LS2008 and SR32 share one value. A model added to this group here
                // must also be added to NCValueIfInactive and OptionNumber.
                case SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType.ENUM_MACHINETYPE_CT550:
                case SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType.ENUM_MACHINETYPE_M4:
                case SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType.ENUM_MACHINETYPE_M6:
                case SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType.ENUM_MACHINETYPE_LS2008:
                case SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType.ENUM_MACHINETYPE_SR32:
                    {
                        return 1;
                    }
                // Every model not listed above falls through to the default, including any value
                // added to the enum later.
                default:
                    {
                        return 12;
                    }
            }
        }
        #endregion

        #region NCValueIfUse
        /// <summary>
        /// read the NC value on a type of machine if the option is NOT activated.
        /// </summary>
        /// <param name="_MachineType">The type of the machine</param>
        /// <returns>The NC value</returns>
        public override int NCValueIfInactive(SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType _MachineType)
        {
            // The inactive value is 0 on every model, so the case list has no effect on the
            // result. It is kept to match the other two switches.
            switch (_MachineType)
            {
                case SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType.ENUM_MACHINETYPE_CT550:
                case SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType.ENUM_MACHINETYPE_M4:
                case SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType.ENUM_MACHINETYPE_M6:
                case SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType.ENUM_MACHINETYPE_LS2008:
                case SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType.ENUM_MACHINETYPE_SR32:
                    {
                        return 0;
                    }
                default:
                    {
                        return 0; //Always 0 Even for Bounded on addressable NC 
                    }
            }
        }
        #endregion

        #region OptionNumber
        /// <summary>
        /// read the option number on a type of machine.
        /// </summary>
        /// <param name="_MachineType">The type of the machine</param>
        /// <returns>The option number</returns>
        public override int OptionNumber(SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType _MachineType)
        {
            // Must stay in step with NCValueIfActive. On the listed models both give 1; elsewhere
            // both give 12.
            switch (_MachineType)
            {
                case SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType.ENUM_MACHINETYPE_CT550:
                case SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType.ENUM_MACHINETYPE_M4:
                case SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType.ENUM_MACHINETYPE_M6:
                case SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType.ENUM_MACHINETYPE_LS2008:
                case SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType.ENUM_MACHINETYPE_SR32:
                    {
                        return 1;
                    }
                default:
                    {
                        return 12;
                    }
            }
        }
        #endregion

        #endregion

        #endregion

        #region Additional Public/Priavte Methods

        #region MicromecaniqueOption
        private int optionValue;

        /// <summary>
        /// Initializes a new instance of the <see cref="MicromecaniqueOption"/> class.
        /// </summary>
        public MicromecaniqueOption() : base()
        {
            // Setting IsActive in the constructor raises PropertyChanged. No handler can be
            // attached yet, so the call only stores false.
            this.IsActive = false;
            // This must come after IsActive is assigned, because it copies that value. The default
            // therefore starts as false.
            this.IsActiveByDefault = this.IsActive;
            this.FieldName = "Micromécanique";
            // Polling interval of 0 h, 0 min, 1 s, which is one second.
            this.PoolingInterval = new TimeSpan(0, 0, 1);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MicromecaniqueOption"/> class.
        /// </summary>
        /// <param name="_IsActive">The value that define if the option is active.</param>
        public MicromecaniqueOption(bool _IsActive) : this()
        {
            // Only the default state comes from the argument. IsActive keeps the field's initial
            // false until it is set.
            this.IsActiveByDefault = _IsActive;
        }
        #endregion

        #endregion

        #region Data Binding

        /// <summary>
        /// Event catch that update de data binding.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Method that signaled that a property change.
        /// </summary>
        /// <param name="_PropertyName">name of the property.</param>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // With no subscribers the null-conditional call does nothing. When no name is passed,
            // CallerMemberName supplies the name of the calling member.
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }
        #endregion
    }
}
