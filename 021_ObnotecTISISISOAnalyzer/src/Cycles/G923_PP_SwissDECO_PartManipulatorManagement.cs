namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    using System.Collections.Generic;
    using Obnotec.ISIS.ISOAnalyzer;
    using Obnotec.ISIS.ISOAnalyzer.Data;
    using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
    using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
    using Obnotec.TISIS.ISOAnalyzer.Functions;

    /// <summary>
    /// Clase para el analisis de la função G923 que compruba la presencia de pieza en el plato
    /// </summary>
    [Function(HelpIdent = "G923", PostProcessor = true, Name = "ISOAnalyzerG923PartManipulatorManagement")]
    [MacroParameters(
        LineOrder = 2, 
        KeyName = "I",
        ParameterName = "CheckPresencePartInChuckState",
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G923_I_PTO.png",
        Description = "ISOAnalyzerG923_CheckPresencePartInChuckStateDescription",
        UnitType = EnumUnitType.None,
        IsOptional = true,
        ParameterType = typeof(int),
        Name = "ISOAnalyzerG923_CheckPresencePartInChuckStateName")]
    [MacroParameters(
        LineOrder = 6,
        KeyName = "M",
        ParameterName = "DoorForManipulatorState",
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G923_M_PTO.png",
        Description = "ISOAnalyzerG923_DoorForManipulatorStateDescription",
        UnitType = EnumUnitType.None,
        IsOptional = true,
        ParameterType = typeof(int),
        Name = "ISOAnalyzerG923_DoorForManipulatorStateName")]
    [MacroParameters(
        LineOrder = 5,
        KeyName = "L",
        ParameterName = "EjectorState",
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G923_L_PTO.png",
        Description = "ISOAnalyzerG923_EjectorStateDescription",
        UnitType = EnumUnitType.None,
        IsOptional = true,
        ParameterType = typeof(int),
        Name = "ISOAnalyzerG923_EjectorStateName")]
    public class G923_PP_SwissDECO_PartManipulatorManagement : G923_PP_BASE_PartManipulatorManagement
    {
        #region Variables      

        /// <summary>
        ///  M Puerta manipulador
        /// </summary> 
        protected int m_DoorState;

        /// <summary>
        ///  L Ejector
        /// </summary>
        protected int m_EjectorState;

        /// <summary>
        ///  I Check part presence
        /// </summary>
        protected int m_CheckPartPresence;

        #endregion Variables

        #region Constructor 

        /// <summary>
        /// Constructor
        /// </summary>
        public G923_PP_SwissDECO_PartManipulatorManagement() : base()
        {
        }

        #endregion Constructor  

        #region Public Methods

        /// <summary>
        /// Creates a new instance
        /// </summary>
        /// <param name="_FunctionCodeElement">code element related</param>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            // A new instance per code element keeps m_DoorState, m_EjectorState and
            // m_CheckPartPresence at zero until this element's letters are read.
            G923_PP_SwissDECO_PartManipulatorManagement LocalInstance = new G923_PP_SwissDECO_PartManipulatorManagement();
            LocalInstance.CloneTokens(_FunctionCodeElement);
            return LocalInstance;
        }

        /// <summary>
        ///  Gestión Manipulador pieza, manejo del brazo móbil del manipulador de pieza.
        /// </summary>
        public override void ArmManipulatorManagement()
        {
            // The arm manipulator management parameters are not used
            if (ServiceLocator.SelfInstanceHolder093.Invoke(this, "J"))
            {
                // The list holds only the letter, J here and K below, so the letter is the only
                // argument that differs between these Holder53 calls.
                List<object> PreparedParameters = new List<object>();
                PreparedParameters.Add("J");
                ServiceLocator.Holder53.Invoke(this, ServiceLocator.StringResources.ReadString(12915), PreparedParameters);
            }

            // K is checked separately from J, so a line with both letters makes two Holder53
            // calls, with J's first.
            if (ServiceLocator.SelfInstanceHolder093.Invoke(this, "K"))
            {
                List<object> PreparedParameters = new List<object>();
                PreparedParameters.Add("K");
                ServiceLocator.Holder53.Invoke(this, ServiceLocator.StringResources.ReadString(12915), PreparedParameters);
            }
        }

        /// <summary>
        /// Gestión Manipulador pieza, manejo de la puerta de acceso al manipulador de pieza.
        /// </summary>
        public override void DoorForManipulatorManagement()
        {
            // M is read by ref into m_DoorState before the SelfInstanceHolder093 check. The fourth
            // argument is null, and embedded data supplies the two flags, the double and the last
            // Int32.
            ServiceLocator.ParameterReader.Invoke(this, ref this.m_DoorState, "M",
                ServiceLocator.EmbeddedDataReader.ReadInt32(130460) != 0,
                ServiceLocator.EmbeddedDataReader.ReadInt32(130464) != 0,
                null,
                ServiceLocator.EmbeddedDataReader.ReadDouble(130468),
                ServiceLocator.EmbeddedDataReader.ReadInt32(130476));

            // The door M code is chosen only when SelfInstanceHolder093 returns true for M. Zero
            // and the value at offset 130484 pick different codes, and any other value emits none.
            if (ServiceLocator.SelfInstanceHolder093.Invoke(this, "M"))
            {
                if (this.m_DoorState == 0)
                {
                    this.MCode(ServiceLocator.EmbeddedDataReader.ReadInt32(130480), null);
                }
                else if (this.m_DoorState == ServiceLocator.EmbeddedDataReader.ReadInt32(130484))
                {
                    this.MCode(ServiceLocator.EmbeddedDataReader.ReadInt32(130488), null);
                }
            }
        }

        /// <summary>
        /// Gestión Manipulador pieza, manejo del eyector de piezas.
        /// </summary>
        public override void EjectorManagement()
        {
            // This follows the same pattern as the other variant's ejector read but uses different
            // embedded offsets, starting at 130492.
            ServiceLocator.ParameterReader.Invoke(this, ref this.m_EjectorState, "L",
                ServiceLocator.EmbeddedDataReader.ReadInt32(130492) != 0,
                ServiceLocator.EmbeddedDataReader.ReadInt32(130496) != 0,
                null,
                ServiceLocator.EmbeddedDataReader.ReadDouble(130500),
                ServiceLocator.EmbeddedDataReader.ReadInt32(130508));

            // For example, L0 with the check passing emits the code at offset 130512, and a value
            // equal to the one at 130516 emits the code at 130520.
            if (ServiceLocator.SelfInstanceHolder093.Invoke(this, "L"))
            {
                if (this.m_EjectorState == 0)
                {
                    this.MCode(ServiceLocator.EmbeddedDataReader.ReadInt32(130512), null);
                }
                else if (this.m_EjectorState == ServiceLocator.EmbeddedDataReader.ReadInt32(130516))
                {
                    this.MCode(ServiceLocator.EmbeddedDataReader.ReadInt32(130520), null);
                }
            }
        }

        /// <summary>
        /// Gestión Manipulador pieza, manipulador de pieza.
        /// </summary>
        public override void RecuperatorOfPartManagement()
        {
            // N is never stored; the only action is the Holder53 call with the letter.
            if (ServiceLocator.SelfInstanceHolder093.Invoke(this, "N"))
            {
                List<object> PreparedParameters = new List<object>();
                PreparedParameters.Add("N");
                ServiceLocator.Holder53.Invoke(this, ServiceLocator.StringResources.ReadString(12915), PreparedParameters);
            }
        }

        /// <summary>
        /// Gestión Manipulador pieza, comprobación si existe pieza cogida en la posición, posición de las mordazas o manipulador.
        /// </summary>
        public override void CheckPresencePartInGripper()
        {
            ServiceLocator.ParameterReader.Invoke(this, ref this.m_CheckPartPresence, "I",
                ServiceLocator.EmbeddedDataReader.ReadInt32(130524) != 0,
                ServiceLocator.EmbeddedDataReader.ReadInt32(130528) != 0,
                ServiceLocator.EmbeddedDataReader.ReadInt32(130532),
                ServiceLocator.EmbeddedDataReader.ReadDouble(130536),
                ServiceLocator.EmbeddedDataReader.ReadInt32(130544));
            if (this.m_CheckPartPresence == ServiceLocator.EmbeddedDataReader.ReadInt32(130548))
            {
                // SelfHolder0242 runs with the double at 130552 before MCode emits the code at
                // 130560.
                ServiceLocator.SelfHolder0242.Invoke(this, ServiceLocator.EmbeddedDataReader.ReadDouble(130552));
                this.MCode(ServiceLocator.EmbeddedDataReader.ReadInt32(130560), null);
            }
        }

        #endregion Public Methods
    }
}
