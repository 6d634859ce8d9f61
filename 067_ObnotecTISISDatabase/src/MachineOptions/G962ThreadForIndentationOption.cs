using System;
using System.ComponentModel;
using SolroTro.ServiceInterface.DataModel.MachineInfos;

namespace Obnotec.TISIS.Database.MachineOptions
{
    /// <summary>
    /// Clase que representa un MachineOption de Roscado por indentacion
    /// </summary>
    public class G962ThreadForIndentationOption : NCMachineOptionAbstract
    {
        /// <summary>
        /// Variable y propiedad que determina si esta activa o no la opción
        /// </summary>
        private bool mIsActive;
        /// <summary>
        /// Variable y propiedad que determina,por defecto, si esta activa o no la opción
        /// </summary>
        private bool mIsActiveByDefault;
        /// <summary>
        /// Variable y propiedad relativa a la versión de NC.
        /// </summary>
        private int mNCVersion;
        #region CONSTRUCTORES

        /// <summary>
        /// Constructor por defecto
        /// </summary>
        public G962ThreadForIndentationOption()
        {
            // The option is active only when the app setting is exactly "1"; a missing key or any
            // other value leaves it inactive.
            IsActive = System.Configuration.ConfigurationSettings.AppSettings["G962ThreadForIndentationOptionDefaultValue"] == "1";
            // The configured start state becomes the default, so a later change to IsActive does
            // not move the default.
            IsActiveByDefault = IsActive;
            FieldName = Resources.Resources.G962ThreadForIndentationByChip;
            // The polling interval is two hours.
            PoolingInterval = new TimeSpan(2, 0, 0);
        }

        /// <summary>
        /// Constructor especial
        /// </summary>
        /// <param name="_IsActive">Indica si la opción está activa</param>
        public G962ThreadForIndentationOption(bool _IsActive)
        {
            // This constructor sets only IsActive; FieldName, PoolingInterval and
            // IsActiveByDefault keep whatever the base and field initializers give, unlike the
            // default constructor.
            IsActive = _IsActive;
        }
        #endregion CONSTRUCTORES

        /// <summary>
        /// Metodo que aplica la funcionalidad de la habilitación de la opción en el propio PDAIndexador
        /// SE DEJA VACIO PORQUE NO INCIDE LA LÓGICA POR CÓDIGO, SINO POR EL CARGADOR DEL MINICÓDIGO
        /// </summary>
        /// <param name="_Machine">Máquina a las que hay que aplicarle</param>
        /// <param name="_EnumMachineSubtype">Tipo de movimiento (bien sea transferencias o movimientos)</param>
        public override void Apply(IMachine _Machine, EnumMachineType _EnumMachineSubtype)
        {
            
        }

        /// <summary>
        /// Propiedad que determina si está activa o no
        /// </summary>
        public override bool IsActive
        {
            get { return mIsActive; }
            set
            {
                mIsActive = value;
                // Raised on every assignment, even when the value does not change, with the
                // property name taken from resources instead of the caller name.
                OnPropertyChanged(Resources.Resources.IsActive);
            }
        }

        /// <summary>
        /// Propiedad que determina si está activa o no por defecto
        /// </summary>
        public override bool IsActiveByDefault
        {
            // Changing the default raises no notification.
            get { return mIsActiveByDefault; }
            set { mIsActiveByDefault = value; }
        }

        /// <summary>
        /// Head_Numberº respecto a la máquina que figura en la NC
        /// </summary>
        /// <param name="_MachineType">Tipo de Máquina con la que hay que hacer la comprobación</param>
        /// <returns>Números correspondiente a la máquina</returns>
        public override int NCValueIfActive(EnumMachineType _MachineType)
        {
            //Depende del tipo de máquina
            switch (_MachineType)
            {
                // All eight multi-spindle types, including the RI250_HYP, S28RI and S28AT
                // variants, write 1 when active; every other type writes 0.
                case EnumMachineType.MULTI_01:
                case EnumMachineType.MULTI_01_RI250_HYP:
                case EnumMachineType.MULTI_02:
                case EnumMachineType.MULTI_02_RI250_HYP:
                case EnumMachineType.MULTI_07:
                case EnumMachineType.MULTI_07_S28RI:
                case EnumMachineType.MULTI_08:
                case EnumMachineType.MULTI_08_S28AT:
                    return 1;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Head_Number respecto a la máquina que figura en la NC
        /// </summary>
        /// <param name="_MachineType">Tipo de Máquina con la que hay que hacer la comprobación</param>
        /// <returns>Números correspondiente a la máquina</returns>
        public override int NCValueIfInactive(EnumMachineType _MachineType)
        {
            //Depende del tipo de máquina
            switch (_MachineType)
            {
                // Only the four base multi-spindle types are listed, yet every path returns 0, so
                // the inactive value is 0 for all machine types.
                case EnumMachineType.MULTI_01:
                case EnumMachineType.MULTI_02:
                case EnumMachineType.MULTI_07:
                case EnumMachineType.MULTI_08:
                    return 0;
                default:
                    break;
            }
            return 0;
        }

        /// <summary>
        ///     Parte INFERIOR del FIELD para las máquinas que NO tienen Head_Number
        /// </summary>
        public override string OptionText
        {
            // The shown value comes from the shared G961_981 conditioning and disconditioning
            // constants, picked by IsActive alone, whatever the machine type.
            get
            {
                //Segun el número de la opción se devuelve el valor que se tiene que poner
                return Resources.Resources.ShowParameterValue(Resources.Resources.G962ThreadForIndentationBy, IsActive == true ? G962ThreadForIndentationOption.G961_981_ConditioningValue : G962ThreadForIndentationOption.G961_981_DisconditioningValue);
            }
        }


        /// <summary>
        /// El número de la opción del Head_Number
        /// </summary>
        /// <param name="_MachineType">Tipo de Máquina con la que hay que hacer la comprobación</param>
        /// <returns>Número de la opción del Head</returns>
        public override int OptionNumber(EnumMachineType _MachineType)
        {
            // The option number is 9 on the same eight multi-spindle types that get 1 in
            // NCValueIfActive; -1 marks a machine type without this option.
            switch (_MachineType)
            {
                case EnumMachineType.MULTI_01:
                case EnumMachineType.MULTI_01_RI250_HYP:
                case EnumMachineType.MULTI_02:
                case EnumMachineType.MULTI_02_RI250_HYP:
                case EnumMachineType.MULTI_07:
                case EnumMachineType.MULTI_07_S28RI:
                case EnumMachineType.MULTI_08:
                case EnumMachineType.MULTI_08_S28AT:
                    return 9;
                default:
                    return -1;
            }
        }

        #region INotifyPropertyChanged MEMBERS
        /// <summary>
        /// Evento del PropertyChanged
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Metodo que se llama para lanzar un nuevo evento
        /// </summary>
        /// <param name="_PropertyName">Propiedad que se ha cambiado</param>
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string _PropertyName = null)
        {
            // With no subscribers the handler is null, so the method returns before invoking it.
            if (this.PropertyChanged == null)
                return;

            PropertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
        }
        #endregion INotifyPropertyChanged MEMBERS

    }
}
