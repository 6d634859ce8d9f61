namespace Obnotec.TISIS.Database.MachineOptions
{
    #region Using Directives

    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Text;

    #endregion

    /// <summary>
    /// Class that contains information about the G963 option.
    /// </summary>
    public class G963InsideHexagonalMillingOption : NCMachineOptionAbstract
    {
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
            // A call with no subscribers does nothing. Without an argument, CallerMemberName
            // passes the calling member's name.
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }
        #endregion

        #region NCMachineOptionAbstract implementation

        #region Properties

        #region IsActive
        /// <summary>
        /// Backing field for IsActive. Assign through the property so bound views hear about the
        /// change.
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
                // The field is stored first so handlers see the new value when the event is
                // raised.
                this.isActive = value;
                // The event fires on every assignment, changed or not.
                this.OnPropertyChanged(nameof(this.IsActive));
            }
        }
        #endregion

        #region IsActiveByDefault
        /// <summary>
        /// This field has no change notification.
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
            // The localized key matches FieldName here. The two are still independent strings.
            get => Localization.TisisLocalizedStrings.GetString("G963InsideHexagonalMilling", false);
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
            // G963 is option 2 on the five listed models and 13 on all others. The active value
            // repeats the option number, so both switches must change together.
            switch (_MachineType)
            {
                // Any model added to this group here must also be added to NCValueIfInactive and
                // OptionNumber.
                case SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType.ENUM_MACHINETYPE_CT550:
                case SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType.ENUM_MACHINETYPE_M4:
                case SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType.ENUM_MACHINETYPE_M6:
                case SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType.ENUM_MACHINETYPE_LS2008:
                case SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType.ENUM_MACHINETYPE_SR32:
                    {
                        return 2;
                    }
                // Unlisted models, including any added to the enum later, take 13.
                default:
                    {
                        return 13;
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
            // The inactive value is 1 on every model, unlike the other two options where it is 0.
            // Code reading this option must not assume that inactive means 0.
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
                        return 1;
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
            // Kept identical to NCValueIfActive: 2 on the listed models, 13 otherwise.
            switch (_MachineType)
            {
                case SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType.ENUM_MACHINETYPE_CT550:
                case SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType.ENUM_MACHINETYPE_M4:
                case SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType.ENUM_MACHINETYPE_M6:
                case SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType.ENUM_MACHINETYPE_LS2008:
                case SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType.ENUM_MACHINETYPE_SR32:
                    {
                        return 2;
                    }
                default:
                    {
                        return 13;
                    }
            }
        }
        #endregion

        #endregion

        #endregion

        #region Additional Public/Priavte Methods

        #region G963InsideHexagonalMillingOption
        private int optionValue;

        /// <summary>
        /// Initializes a new instance of the <see cref="G963InsideHexagonalMillingOption"/> class.
        /// </summary>
        public G963InsideHexagonalMillingOption() : base()
        {
            // The event raised by this assignment has no listeners yet during construction.
            this.IsActive = false;
            // The default copies IsActive, so this must follow the line above. Both start false.
            this.IsActiveByDefault = this.IsActive;
            this.FieldName = "G963InsideHexagonalMilling";
            // Polling interval of one second: 0 h, 0 min, 1 s.
            this.PoolingInterval = new TimeSpan(0, 0, 1);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="G963InsideHexagonalMillingOption"/> class.
        /// </summary>
        /// <param name="_IsActive">The value that define if the option is active.</param>
        public G963InsideHexagonalMillingOption(bool _IsActive) : this()
        {
            // Only the default state is taken from the argument. IsActive remains false until it
            // is set.
            this.IsActiveByDefault = _IsActive;
        }

        #endregion

        #endregion
    }
}
