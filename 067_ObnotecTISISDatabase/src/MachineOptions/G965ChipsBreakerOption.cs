namespace Obnotec.TISIS.Database.MachineOptions
{
    #region Using Directives

    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Text;

    #endregion

    /// <summary>
    /// Class that contains information about the G965 option.
    /// </summary>
    public class G965ChipsBreakerOption : NCMachineOptionAbstract
    {
        #region NCMachineOptionAbstract abstract implementation

        #region Properties

        #region IsActive
        /// <summary>
        /// Backing field for IsActive. Writing the field directly skips the change notification.
        /// </summary>
        private bool isActive;
        /// <summary>
        /// Gets or sets a value determining whether the option is activated.
        /// </summary>
        public override bool IsActive
        {
            get => this.isActive;

            set
            {
                // The new value is stored before the event is raised, so handlers reading IsActive
                // see the updated state.
                this.isActive = value;
                // The notification fires even when the same value is assigned again.
                this.OnPropertyChanged(nameof(this.IsActive));
            }
        }
        #endregion

        #region IsActiveByDefault
        /// <summary>
        /// Changes to the default raise no notification.
        /// </summary>
        private bool isActiveByDefault;
        /// <summary>
        /// Gets or sets a value that defines the default value of the option.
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
            // The display text comes from the localized resource key. FieldName is set separately
            // in the constructor.
            get => Localization.TisisLocalizedStrings.GetString("G965ChipsBreaker", false);
        }
        #endregion

        #endregion

        #region Methods

        #region Apply
        /// <summary>
        /// Applies the user parameters to the backend.
        /// </summary>
        /// <param name="_Machine">The machine that knows the backend.</param>
        /// <param name="_EnumMachineSubtype">The enum that define the machine subtype.</param>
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
            // On the five listed models the active value is 1, which differs from the option
            // number 3. Elsewhere it is 3 and matches the option number.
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
                // Any model not named above, including any added to the enum later, takes 3.
                default:
                    {
                        return 3;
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
            // Both branches return 0, so the inactive value is 0 for every model.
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
            // The option number is 3 on every model. Unlike the other two options, it does not
            // depend on the machine type.
            return 3;
        }
        #endregion

        #endregion

        #endregion

        #region Additional Public/Priavte Methods

        #region G965ChipsBreakerOption
        private int optionValue;

        /// <summary>
        /// Initializes a new instance of the <see cref="G965ChipsBreakerOption"/> class.
        /// </summary>
        public G965ChipsBreakerOption() : base()
        {
            // No handler is attached yet, so the notification raised here reaches no one.
            this.IsActive = false;
            // This copies IsActive and so relies on the line above having already run. The default
            // starts as false.
            this.IsActiveByDefault = this.IsActive;
            this.FieldName = "G965ChipsBreaker";
            // One second between polls.
            this.PoolingInterval = new TimeSpan(0, 0, 1);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="G965ChipsBreakerOption"/> class.
        /// </summary>
        /// <param name="_IsActive">The value that define if the option is active.</param>
        public G965ChipsBreakerOption(bool _IsActive) : this()
        {
            // The argument sets only the default state. IsActive stays false until it is assigned.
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
            // The null-conditional invoke means that raising the event with no subscribers is a
            // no-op.
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }

        #endregion
    }
}
