/*
 * Interprets the G923 word for one machine variant. The I, J, K and L values become M codes, while
 * the M and N letters are passed to Holder53 with string resource 12915 and the letter itself. For
 * J, K and L the path is the same: a ParameterReader call fills the matching field, a
 * SelfInstanceHolder093 check for that letter gates the branch, and the field value picks which M
 * code, if any, is emitted. CreateInstance gives each code element a fresh object, so the stored
 * states belong to one G923 line and are not shared with others.
 */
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
    [Function (HelpIdent = "G923")]
    [MacroParameters(
        LineOrder = 3,
        KeyName = "J", 
        ParameterName = "ArmManipulatorPivotingState",
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G923_J_PTO.png",
        Description = "ISOAnalyzerG923_ArmManipulatorPivotingStateDescription",
        UnitType = EnumUnitType.None,
        IsOptional = true,
        ParameterType = typeof(int),
        Name = "ISOAnalyzerG923_ArmManipulatorPivotingStateName")]
    [MacroParameters(
        LineOrder = 4,
        KeyName = "K",
        ParameterName = "ArmManipulatorState",
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G923_K_PTO.png",
        Description = "ISOAnalyzerG923_ArmManipulatorStateDescription",
        UnitType = EnumUnitType.None,
        IsOptional = true,
        ParameterType = typeof(int),
        Name = "ISOAnalyzerG923_ArmManipulatorStateName")]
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
	public class G923_PP_EvoDECO2032_PartManipulatorManagement : G923_PP_BASE_PartManipulatorManagement
    {
        #region Variables      

        /// <summary>
        ///  J Pivoting of manipulator arm
        /// </summary> 
        protected int m_ArmManipulatorPivotingState;

        /// <summary>
        ///  K Move manipulator arm
        /// </summary>
        protected int m_ArmManipulatorState;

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
        public G923_PP_EvoDECO2032_PartManipulatorManagement() : base()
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
            // A new object is built instead of reusing this one, so all four state fields start at
            // zero for each code element, and values read for one G923 line cannot carry over into
            // another.
            G923_PP_EvoDECO2032_PartManipulatorManagement LocalInstance = new G923_PP_EvoDECO2032_PartManipulatorManagement();
            LocalInstance.CloneTokens(_FunctionCodeElement);
            return LocalInstance;
        }

        /// <summary>
        /// Gestión Manipulador pieza, manejo del pivotaje del brazo móvil y del movimiento del brazo móvil
        /// </summary>
        public override void ArmManipulatorManagement()
        {
            ServiceLocator.ParameterReader.Invoke(this, ref this.m_ArmManipulatorPivotingState, "J",
                ServiceLocator.EmbeddedDataReader.ReadInt32(130324) != 0,
                ServiceLocator.EmbeddedDataReader.ReadInt32(130328) != 0,
                null,
                ServiceLocator.EmbeddedDataReader.ReadDouble(130332),
                ServiceLocator.EmbeddedDataReader.ReadInt32(130340));
            // K is read the same way into m_ArmManipulatorState from its own embedded offsets.
            // Both reads happen before either SelfInstanceHolder093 check, so the fields are
            // filled even when no M code follows.
            ServiceLocator.ParameterReader.Invoke(this, ref this.m_ArmManipulatorState, "K",
                ServiceLocator.EmbeddedDataReader.ReadInt32(130344) != 0,
                ServiceLocator.EmbeddedDataReader.ReadInt32(130348) != 0,
                null,
                ServiceLocator.EmbeddedDataReader.ReadDouble(130352),
                ServiceLocator.EmbeddedDataReader.ReadInt32(130360));

            // The pivoting state chooses an M code only when SelfInstanceHolder093 returns true
            // for J; otherwise this block emits nothing.
            if (ServiceLocator.SelfInstanceHolder093.Invoke(this, "J"))
            { 
                // Zero and the value read at offset 130368 select different M codes. Any other
                // value, for example 7 when it matches neither, falls through both tests and emits
                // no M code.
                if (this.m_ArmManipulatorPivotingState == 0)
                {
                    this.MCode(ServiceLocator.EmbeddedDataReader.ReadInt32(130364), null);
                }
                else if (this.m_ArmManipulatorPivotingState == ServiceLocator.EmbeddedDataReader.ReadInt32(130368))
                {
                    this.MCode(ServiceLocator.EmbeddedDataReader.ReadInt32(130372), null);
                }
            }

            // K is checked independently of J, so one G923 line can emit up to two M codes from
            // this method, with J's first.
            if (ServiceLocator.SelfInstanceHolder093.Invoke(this, "K"))
            {
                // This is the same three-way choice as for J: zero, a match with the embedded
                // value at 130380, or nothing.
                if (this.m_ArmManipulatorState == 0)
                {
                    this.MCode(ServiceLocator.EmbeddedDataReader.ReadInt32(130376), null);
                }
                else if (this.m_ArmManipulatorState == ServiceLocator.EmbeddedDataReader.ReadInt32(130380))
                {
                    this.MCode(ServiceLocator.EmbeddedDataReader.ReadInt32(130384), null);
                }
            }
        }

        /// <summary>
        /// Gestión Manipulador pieza, manejo del eyector de piezas.
        /// </summary>
        public override void EjectorManagement()
        {
            // L is read into m_EjectorState with null as the fourth argument, as for J and K.
            ServiceLocator.ParameterReader.Invoke(this, ref this.m_EjectorState, "L",
                ServiceLocator.EmbeddedDataReader.ReadInt32(130388) != 0,
                ServiceLocator.EmbeddedDataReader.ReadInt32(130392) != 0,
                null,
                ServiceLocator.EmbeddedDataReader.ReadDouble(130396),
                ServiceLocator.EmbeddedDataReader.ReadInt32(130404));

            // The ejector M code is emitted only when SelfInstanceHolder093 returns true for L.
            // Zero and the value at 130412 pick different codes, and other values pick none.
            if (ServiceLocator.SelfInstanceHolder093.Invoke(this, "L"))
            {
                if (this.m_EjectorState == 0)
                {
                    this.MCode(ServiceLocator.EmbeddedDataReader.ReadInt32(130408), null);
                }
                else if (this.m_EjectorState == ServiceLocator.EmbeddedDataReader.ReadInt32(130412))
                {
                    this.MCode(ServiceLocator.EmbeddedDataReader.ReadInt32(130416), null);
                }
            }
        }

        /// <summary>
        /// Gestión Manipulador pieza, manejo de la puerta de acceso al manipulador de pieza.
        /// </summary>
        public override void DoorForManipulatorManagement()
        {
            // M is not read into any field in this variant. When SelfInstanceHolder093 returns
            // true for M, the letter goes to Holder53 with string resource 12915 instead of
            // producing an M code.
            if (ServiceLocator.SelfInstanceHolder093.Invoke(this, "M"))
            {
                // The list carries only the letter name, which is the only argument that differs
                // between this call and the N call in RecuperatorOfPartManagement.
                List<object> PreparedParameters = new List<object>();
                PreparedParameters.Add("M");
                ServiceLocator.Holder53.Invoke(this, ServiceLocator.StringResources.ReadString(12915), PreparedParameters);
            }
        }

        /// <summary>
        /// Gestión Manipulador pieza, manejo manipulador de pieza.
        /// </summary>  
        public override void RecuperatorOfPartManagement()
        {            
            // N takes the same Holder53 path as M with the same string resource; only the letter
            // placed in the list differs.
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
                ServiceLocator.EmbeddedDataReader.ReadInt32(130420) != 0,
                ServiceLocator.EmbeddedDataReader.ReadInt32(130424) != 0,
                ServiceLocator.EmbeddedDataReader.ReadInt32(130428),
                ServiceLocator.EmbeddedDataReader.ReadDouble(130432),
                ServiceLocator.EmbeddedDataReader.ReadInt32(130440));
            if (this.m_CheckPartPresence == ServiceLocator.EmbeddedDataReader.ReadInt32(130444))
            {
                // SelfHolder0242 is called with the double at 130448 before MCode emits the code
                // at 130456, so that call always comes first for this line.
                ServiceLocator.SelfHolder0242.Invoke(this, ServiceLocator.EmbeddedDataReader.ReadDouble(130448));
                this.MCode(ServiceLocator.EmbeddedDataReader.ReadInt32(130456), null);
            }
        }

        #endregion Public Methods
    }
}
