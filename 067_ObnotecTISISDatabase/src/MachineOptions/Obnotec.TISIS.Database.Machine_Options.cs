namespace Obnotec.TISIS.Database.MachineOptions
{
    using System.ComponentModel;
    using System.Xml.Serialization;

    using static SolroTro.ServiceInterface.DataModel.MachineInfos;

    // OPTIONS_OF_OTHER_MACHINE_TYPES: the option classes written against machine types that EnumMachineType does not have (see the project file).
#if OPTIONS_OF_OTHER_MACHINE_TYPES
    /// <summary>
    /// Gestion de l'option C-Axis Counter Operation
    /// </summary>
    public class CAxisCounterOperationOption : NCMachineOptionAbstract
    {
        #region Constructors
        /// <summary>
        /// Instancie une option
        /// </summary>
        public CAxisCounterOperationOption()
        {
            // The default must be set before IsActive is copied from it, otherwise IsActive would
            // take the field's initial value false and not the chosen default.
            IsActiveByDefault = false;
            // This goes through the overridden setter, so PropertyChanged is raised here. Nothing
            // can have subscribed yet inside the constructor, so the null check in
            // OnPropertyChanged returns early.
            IsActive = IsActiveByDefault;
            FieldName = Obnotec.Framework.Resources.DataLayer.OptionNames.CAxisCounterOperation;
            // Sets a 10-second reading period. It is marked XmlIgnore in the base class, so it is
            // never serialized and has to be set in code.
            this.PoolingInterval = new System.TimeSpan(0, 0, 10);
        }

        /// <summary>
        /// Instancie une option
        /// </summary>
        /// <param name="_IsActive">Etat de l'option</param>
        public CAxisCounterOperationOption(bool _IsActive)
        {
            // This constructor only sets the state. FieldName and PoolingInterval keep their field
            // defaults, and IsActiveByDefault stays false.
            IsActive =_IsActive;
        }
        #endregion

        #region Methods
        /// <summary>
        /// La Gestion de cette option n'est pas au niveau NC
        /// </summary>
        public override void Apply(IMachine _Machine, EnumMachineType _EnumMachineSubtype)
        {
        }
        #endregion

        #region Properties
        /// <summary>
        /// Options activée
        /// </summary>
        public override bool IsActive
		{
			get
			{
				// This reads the field declared in this class, not the private field of the same
				// name in NCMachineOptionAbstract. Since this override replaces the base one, the
				// base field is never read through this property.
				return this.m_IsActive;
			}
			set
			{
				this.m_IsActive = value;
				// The notification is sent on every assignment, even when the value does not
				// change. The name passed comes from the resource constant, not from
				// CallerMemberName.
				OnPropertyChanged(Obnotec.Framework.Resources.DataLayer.PropertyNames.PropertyIsActive);
			}
		}

        /// <summary>
        /// Options activée par défaut
        /// </summary>
        public override bool IsActiveByDefault
        {
            get
            {
                // Unlike in the base class, this override carries no XmlIgnore attribute. Whether
                // it is serialized therefore depends on how XmlSerializer treats attributes on
                // overridden members.
                return m_IsActiveByDefault;
            }
            set
            {
                m_IsActiveByDefault = value;
            }
        }

        /// <summary>
        /// Valeur lorsque l'option est activé
        /// </summary>
        /// <param name="_MachineType">Type de la machine</param>
        /// <returns>Valeur de l'option</returns>
        public override int NCValueIfActive(EnumMachineType _MachineType)
        {
            // The five types listed here (META, META_EVO, TNA, Delta and DeltaSmall) take 255 as
            // the active value. Every other type takes 1, so the active value only differs from
            // the inactive one on these five. Keep this list identical to the one in OptionNumber,
            // because both decide together how the option is addressed and written.
            if (((EnumMachineType.META == _MachineType) || (EnumMachineType.META_EVO == _MachineType)) || (EnumMachineType.TNA == _MachineType) || (EnumMachineType.Delta == _MachineType) || (EnumMachineType.DeltaSmall == _MachineType))
            {
                return 255;
            }

            return 1;
        }

        /// <summary>
        /// Valeur lorsque l'option est désactivé
        /// </summary>
        /// <param name="_MachineType">Type de la machine</param>
        /// <returns>Valeur de l'option</returns>
        public override int NCValueIfInactive(EnumMachineType _MachineType)
        {
            // Every listed case falls through to default, so each machine type, listed or not,
            // gets 1 when the option is inactive. A type can only get its own value if a return is
            // placed before the default label.
            switch (_MachineType)
            {
                case EnumMachineType.T10:
                case EnumMachineType.T10F:
                case EnumMachineType.T12:
                case EnumMachineType.TISIS_M:
                case EnumMachineType.TISIS_M_T15:
                case EnumMachineType.T16:
                default:
                    return 1;
            }
        }

        /// <summary>
        /// Nom pour l'affichage de l'option
        /// </summary>
        public override string OptionText
        {
            get
            {
                // The display text is looked up from the same option name constant as FieldName,
                // in the PARAM resources.
                return Tools.GetResourceName(Obnotec.Framework.Resources.DataLayer.OptionNames.CAxisCounterOperation, Tools.ResourceType.PARAM);
            }
        }

        /// <summary>
        /// Numéro d'ordre
        /// </summary>
        /// <param name="_MachineType">Type de la machine</param>
        /// <returns>Numéro d'ordre</returns>
        public override int OptionNumber(EnumMachineType _MachineType)
        {
            // This uses the same five machine types as NCValueIfActive. For them the order number
            // is 1, and for every other type it is 2058. For example, META gives 1 and T12 gives
            // 2058.
            if (((EnumMachineType.META == _MachineType) || (EnumMachineType.META_EVO == _MachineType)) || (EnumMachineType.TNA == _MachineType) || (EnumMachineType.Delta == _MachineType) || (EnumMachineType.DeltaSmall == _MachineType))
            {
                return 1;
            }

            // 2058 is the order number on all types outside the five-type list. It must stay
            // distinct from 2057 (C-Axis Operation) and 2060 (Linear Correction), which are used
            // for the same types.
            return 2058;
        }
        #endregion

        #region Member variables
        private bool m_IsActive;
        private bool m_IsActiveByDefault;
        private int m_OptionValue;
        #endregion

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Evénement de changement de la propriétés
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Evénement de changement de la propriétés
        /// </summary>
        /// <param name="_PropertyName">Nom de la propriété</param>
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string _PropertyName = null)
        {
			// When there are no subscribers the event is null. Returning here avoids a
			// NullReferenceException when IsActive is set during construction.
			if (PropertyChanged == null)
			{
				return;
			}

			// The sender is always this option instance, so subscribers can tell apart several
			// options sharing one handler.
			PropertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
		}

        #endregion
    }
#endif

#if OPTIONS_OF_OTHER_MACHINE_TYPES
    /// <summary>
    /// Gestion de l'option C-Axis Operation
    /// </summary>
    public class CAxisOperationOption : NCMachineOptionAbstract
    {
        #region Constructors
        /// <summary>
        /// Instancie une option
        /// </summary>
        public CAxisOperationOption()
        {
            // The default must be assigned before IsActive reads it, so that the initial state
            // follows the default.
            IsActiveByDefault = false;
            IsActive = IsActiveByDefault;
            FieldName = Obnotec.Framework.Resources.DataLayer.OptionNames.CAxisOperation;
            // This is a 10-second reading period, set in code because the XmlIgnore field is not
            // restored on deserialization.
            this.PoolingInterval = new System.TimeSpan(0, 0, 10);
        }

        /// <summary>
        /// Instancie une option
        /// </summary>
        /// <param name="_IsActive">Etat de l'option</param>
        public CAxisOperationOption(bool _IsActive)
        {
            // Only the state is set here. FieldName stays null and PoolingInterval stays zero when
            // this constructor is used.
            IsActive =_IsActive;
        }
        #endregion

        #region Methods
        /// <summary>
        /// La Gestion de cette option n'est pas au niveau NC
        /// </summary>
        public override void Apply(IMachine _Machine, EnumMachineType _EnumMachineSubtype)
        {
        }
        #endregion

        #region Properties
        /// <summary>
        /// Options activée
        /// </summary>
        public override bool IsActive
		{
			get
			{
				return this.m_IsActive;
			}
			set
			{
				this.m_IsActive = value;
				// This raises a notification on every set, including from the constructor, where
				// there are no subscribers yet.
				OnPropertyChanged(Obnotec.Framework.Resources.DataLayer.PropertyNames.PropertyIsActive);
			}
		}

        /// <summary>
        /// Options activée par défaut
        /// </summary>
        public override bool IsActiveByDefault
        {
            get
            {
                return m_IsActiveByDefault;
            }
            set
            {
                m_IsActiveByDefault = value;
            }
        }

        /// <summary>
        /// Valeur lorsque l'option est activé
        /// </summary>
        /// <param name="_MachineType">Type de la machine</param>
        /// <returns>Valeur de l'option</returns>
        public override int NCValueIfActive(EnumMachineType _MachineType)
        {
            // These are the same five types that take order number 1 in OptionNumber. They write
            // 255 when active, and all other types write 1.
            if (((EnumMachineType.META == _MachineType) || (EnumMachineType.META_EVO == _MachineType)) || (EnumMachineType.TNA == _MachineType)|| (EnumMachineType.Delta == _MachineType) || (EnumMachineType.DeltaSmall == _MachineType))
            {
                return 255;
            }

            return 1;
        }

        /// <summary>
        /// Valeur lorsque l'option est désactivé
        /// </summary>
        /// <param name="_MachineType">Type de la machine</param>
        /// <returns>Valeur de l'option</returns>
        public override int NCValueIfInactive(EnumMachineType _MachineType)
        {
            // All cases fall through to default, so the inactive value is 1 for every machine
            // type.
            switch (_MachineType)
            {
                case EnumMachineType.T10:
                case EnumMachineType.T10F:
                case EnumMachineType.T12:
                case EnumMachineType.TISIS_M:
				case EnumMachineType.TISIS_M_T15:
                case EnumMachineType.T16:
                default:
                    return 1;
            }
        }

        /// <summary>
        /// Nom pour l'affichage de l'option
        /// </summary>
        public override string OptionText
        {
            get
            {
                return Tools.GetResourceName(Obnotec.Framework.Resources.DataLayer.OptionNames.CAxisOperation, Tools.ResourceType.PARAM);
            }
        }

        /// <summary>
        /// Numéro d'ordre
        /// </summary>
        /// <param name="_MachineType">Type de la machine</param>
        /// <returns>Numéro d'ordre</returns>
        public override int OptionNumber(EnumMachineType _MachineType)
        {
            // The five types that use 255 as the active value get order number 1. All others get
            // 2057.
            if (((EnumMachineType.META == _MachineType) || (EnumMachineType.META_EVO == _MachineType)) || (EnumMachineType.TNA == _MachineType) || (EnumMachineType.Delta == _MachineType) || (EnumMachineType.DeltaSmall == _MachineType))
            {
                return 1;
            }

            // 2057 has to stay distinct from 2058 and 2060, which the other options use for the
            // same machine types.
            return 2057;
        }
        #endregion

        #region Member variables
        private bool m_IsActive;
        private bool m_IsActiveByDefault;
        private int m_OptionValue;
        #endregion

        /// <summary>
        /// Evénement de changement de la propriétés
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Evénement de changement de la propriétés
        /// </summary>
        /// <param name="_PropertyName">Nom de la propriété</param>
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string _PropertyName = null)
        {
            if (PropertyChanged == null)
            {
                return;
            }

            // The sender passed is this option instance.
            PropertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
        }
    }
#endif

    /// <summary>
    /// Classe abstraite des options machine cablées au niveau NC
    /// </summary>
    public abstract class NCMachineOptionAbstract : MachineOption
    {
        #region Methods
        /// <summary>
        /// Valeur lorsque l'option est activé
        /// </summary>
        /// <param name="_MachineType">Type de la machine</param>
        /// <returns>Valeur de l'option</returns>
        public abstract int NCValueIfActive(EnumMachineType _MachineType);

        /// <summary>
        /// Valeur lorsque l'option est désactivé
        /// </summary>
        /// <param name="_MachineType">Type de la machine</param>
        /// <returns>Valeur de l'option</returns>
        public abstract int NCValueIfInactive(EnumMachineType _MachineType);
        #endregion

        #region Properties
        /// <summary>
        /// Options activée
        /// </summary>
        public override bool IsActive
        {
            // Subclasses override this property with their own backing field, so this field is
            // only used by subclasses that do not override it.
            get
            {
                return this.m_IsActive;
            }

            set
            {
                this.m_IsActive = value;
            }
        }

        /// <summary>
        /// Options activée par défaut
        /// </summary>
        [XmlIgnore]
        public override bool IsActiveByDefault
        {
            // XmlIgnore keeps the default out of the serialized form. The value comes from the
            // constructor each time, not from stored data.
            get
            {
                return this.m_IsActiveByDefault;
            }

            set
            {
                this.m_IsActiveByDefault = value;
            }
        }
        #endregion

        #region Member variables
        /// <summary>
        /// Nom l'option au niveau NC
        /// </summary>
        [XmlIgnore]
        public string FieldName;

        /// <summary>
        /// Période de lecture
        /// </summary>
        [XmlIgnore]
        public System.TimeSpan PoolingInterval;

        private bool m_IsActive;
        private bool m_IsActiveByDefault;
        #endregion
    }

#if OPTIONS_OF_OTHER_MACHINE_TYPES
    /// <summary>
    /// Gestion de l'option  Linear Correction
    /// </summary>
    public class LinearCorrectionOption : NCMachineOptionAbstract
    {
        #region Constructors
        /// <summary>
        /// Instancie une option
        /// </summary>
        public LinearCorrectionOption()
        {
            // The default is assigned first so that IsActive starts from it.
            IsActiveByDefault = false;
            IsActive = IsActiveByDefault;
            FieldName = Obnotec.Framework.Resources.DataLayer.OptionNames.LinearCorrection;
            // This is a 10-second reading period that is not serialized.
            this.PoolingInterval = new System.TimeSpan(0, 0, 10);
        }

        /// <summary>
        /// Instancie une option
        /// </summary>
        /// <param name="_IsActive">Etat de l'option</param>
        public LinearCorrectionOption(bool _IsActive)
        {
            // Only the state is set. FieldName and PoolingInterval keep their field defaults.
            IsActive =_IsActive;
        }
        #endregion

        #region Methods

        /// <summary>
        /// La Gestion de cette option n'est pas au niveau NC
        /// </summary>
        public override void Apply(IMachine _Machine, EnumMachineType _EnumMachineSubtype)
        {
        }
        #endregion

        #region Properties
        /// <summary>
        /// Options activée
        /// </summary>
        public override bool IsActive
		{
			get
			{
				return this.m_IsActive;
			}
			set
			{
				this.m_IsActive = value;
				// This notifies on every assignment, even when the value is unchanged.
				OnPropertyChanged(Obnotec.Framework.Resources.DataLayer.PropertyNames.PropertyIsActive);
			}
		}

        /// <summary>
        /// Options activée par défaut
        /// </summary>
        public override bool IsActiveByDefault
        {
            get
            {
                return m_IsActiveByDefault;
            }
            set
            {
                m_IsActiveByDefault = value;
            }
        }

        /// <summary>
        /// Valeur lorsque l'option est activé
        /// </summary>
        /// <param name="_MachineType">Type de la machine</param>
        /// <returns>Valeur de l'option</returns>
        public override int NCValueIfActive(EnumMachineType _MachineType)
        {
            // Linear Correction writes 1 when active on every machine type, so unlike the C-Axis
            // options, the active and inactive values are always equal.
            return 1;
        }

        /// <summary>
        /// Valeur lorsque l'option est désactivé
        /// </summary>
        /// <param name="_MachineType">Type de la machine</param>
        /// <returns>Valeur de l'option</returns>
        public override int NCValueIfInactive(EnumMachineType _MachineType)
        {
            // Every case falls through to default, so the inactive value is always 1.
            switch (_MachineType)
            {
                case EnumMachineType.T10:
                case EnumMachineType.T10F:
                case EnumMachineType.T12:
                case EnumMachineType.TISIS_M:
				case EnumMachineType.TISIS_M_T15:
                case EnumMachineType.T16:
                default:
                    return 1;
            }
        }

        /// <summary>
        /// Nom pour l'affichage de l'option
        /// </summary>
        public override string OptionText
        {
            get
            {
                return Tools.GetResourceName(Obnotec.Framework.Resources.DataLayer.OptionNames.LinearCorrection, Tools.ResourceType.PARAM);
            }
        }

        /// <summary>
        /// Numéro d'ordre
        /// </summary>
        /// <param name="_MachineType">Type de la machine</param>
        /// <returns>Numéro d'ordre</returns>
        public override int OptionNumber(EnumMachineType _MachineType)
        {
            // Here the five-type list only affects the order number, since the NC value is 1 on
            // every type.
            if (((EnumMachineType.META == _MachineType) || (EnumMachineType.META_EVO == _MachineType)) || (EnumMachineType.TNA == _MachineType) || (EnumMachineType.Delta == _MachineType) || (EnumMachineType.DeltaSmall == _MachineType))
            {
                return 1;
            }

            // 2060 is the order number for all types outside the list. It must not collide with
            // 2057 or 2058.
            return 2060;
        }
        #endregion

        #region Member variables
        private bool m_IsActive;
        private bool m_IsActiveByDefault;
        private int m_OptionValue;
        #endregion

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Evénement de changement de la propriétés
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Evénement de changement de la propriétés
        /// </summary>
        /// <param name="_PropertyName">Nom de la propriété</param>
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string _PropertyName = null)
        {
            // Returning here when there are no subscribers avoids calling a null delegate.
            if (PropertyChanged == null)
            {
                return;
            }

            PropertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
        }

        #endregion
    }
#endif

    /// <summary>
    /// Classe abstraite des options machine
    /// </summary>
    public abstract partial class MachineOption
    {
        #region Methods
        /// <summary>
        /// Applique l'option en fonction du type de machine
        /// </summary>
        /// <param name="_Machine">Machine resource</param>
        /// <param name="_EnumMachineSubtype">Type de la machine</param>
        public abstract void Apply(IMachine _Machine, EnumMachineType _EnumMachineSubtype);
        #endregion

        #region Properties
        /// <summary>
        /// Options activée
        /// </summary>
        public abstract bool IsActive { get; set; }

        /// <summary>
        /// Options activée par défaut
        /// </summary>
        public abstract bool IsActiveByDefault { get; set; }

        /// <summary>
        /// Nom pour l'affichage de l'option
        /// </summary>
        public abstract string OptionText { get; }
        #endregion

        #region Methods
        /// <summary>
        /// Numéro d'ordre
        /// </summary>
        /// <param name="_EnumMachineSubtype">Type de la machine</param>
        /// <returns>Numéro d'ordre</returns>
        public abstract int OptionNumber(EnumMachineType _EnumMachineSubtype);
        #endregion
    }
}
