#region using

using System.Collections.Generic;
using System.Xml.Serialization;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions;

#endregion

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    // Only I, L and M are declared here, each optional and typed as int; the K, J and H keys
    // checked below have no declaration in this list.
    [Function( HelpIdent   = "G923",
               Name        = "ISOAnalyzerG923PartManipulatorManagement" ),
     MacroParameters(KeyName       = "I", 
                    ParameterName = "CheckPresencePartInChuckState", 
                    Description   = "ISOAnalyzerG923_CheckPresencePartInChuckStateDescription",
                    Name          = "ISOAnalyzerG923_CheckPresencePartInChuckStateName",
                    IsOptional    = true,
                    ParameterType = typeof(int),
                    Image         = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G923_I_PTO.png", LineOrder = 2 ),
     MacroParameters(KeyName       = "L", 
                    ParameterName = "EjectorState", 
                    Description   = "ISOAnalyzerG923_EjectorStateDescription",
                    Name          = "ISOAnalyzerG923_EjectorStateName",
                    IsOptional    = true, 
                    ParameterType = typeof(int),
                    Image         = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G923_L_PTO.png", LineOrder = 5  ),
     MacroParameters(KeyName       = "M", 
                    ParameterName = "DoorForManipulatorState", 
                    Description   = "ISOAnalyzerG923_DoorForManipulatorStateDescription",
                    Name          = "ISOAnalyzerG923_DoorForManipulatorStateName",
                    IsOptional    = true,
                    ParameterType = typeof(int),
                    Image         = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G923_M_PTO.png", LineOrder = 6 )
    ]
    public class G923_SwissDECO_PartManipulatorManagement : G923_BASE_PartManipulatorManagement
    {
        #region members
        // The three state fields start at 0 and are passed by ref, so CheckDigitalVariableZero can
        // set them before the branches below read them.
        protected int m_DoorState       = 0;
        protected int m_EjectorState    = 0;
        protected int m_CheckPartPresence = 0;
        #endregion
        #region create

        // The parameterless constructor lets CreateInstance build an instance with the fields at
        // their defaults.
        public G923_SwissDECO_PartManipulatorManagement()
        {
        }

        /// <summary>
        /// Creates a new instance of the specified element.
        /// </summary>
        /// <param name="_FunctionCodeElement"></param>
        /// <returns></returns>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            // The current object only acts as a factory; the new instance is initialized from the
            // element and returned, leaving this one's state untouched.
            var manCallFunction = new G923_SwissDECO_PartManipulatorManagement();
            manCallFunction.GenericInitialization(_FunctionCodeElement);
            return manCallFunction;
        }

        #endregion

        #region G923 Specific Commands

        /// <summary>
        /// Arm Manipulator Pick and Go function.
        /// </summary>
        public override void ArmManipulatorManagement()
        {
            // K and J are tested independently, so when both are present the macro runs twice,
            // first with "K" and then with "J".
            if ( MacroParameters.ContainsKey("K") )
            {
                var macroParameters = new List<object> { "K" };
                MacroCall(Variables["OAGD"], macroParameters);
            }
            if (MacroParameters.ContainsKey("J"))
            {
                var macroParameters = new List<object> { "J" };
                MacroCall(Variables["OAGD"], macroParameters);
            }
        }
        /// <summary>
        /// Door for Pick and Go electrovalve management function.
        /// </summary>
        public override void DoorForManipulatorManagement()
        {

            // verifico lo stato iniziale della porta 
            CheckDigitalVariableZero( ref m_DoorState, "M", false, true );
            // chiamo la macro solo se indicate le porte da usare per aprire e chiudere
            if ( MacroParameters.ContainsKey( "M" ) )
            {
                // apro porta
                if ( m_DoorState == 0 )
                {
                    // State 0 calls 9081 and state 1 calls 9082. Any other value makes no call.
                    // When M is absent nothing is called, even though the state was already read
                    // above.
                    MacroCall( 9081 );
                }
                // chiudo porta
                else if ( m_DoorState == 1 )
                {
                    MacroCall( 9082 );
                }
            }
        }

        /// <summary>
        /// Duct ejectors managment function.
        /// </summary>
        public override void EjectorManagement()
        {
            // verifico stato iniziale del pettine
            CheckDigitalVariableZero( ref m_EjectorState, "L", false, true );
            // chiamo la macro solo se indicate le porte da usare per mandare fuori e rientrare il pettine
            if ( MacroParameters.ContainsKey( "L" ) )
            {
                // mando fuori pettine
                if ( m_EjectorState == 0 )
                {
                    // Same pattern as the door: 0 calls 9084, 1 calls 9085, and any other value or
                    // a missing L calls nothing.
                    MacroCall( 9084 );
                }
                // rientro pettine
                else if ( m_EjectorState == 1 )
                {
                    MacroCall( 9085 );
                }
            }
        }

        /// <summary>
        /// Recuperator of part function
        /// </summary>
        public override void RecuperatorOfPartManagement()
        {
            // Only the letter "H" is passed, so the OAGD macro must tell this request apart from K
            // and J by that argument alone.
            if ( MacroParameters.ContainsKey("H") )
            {
                var macroParameters = new List<object> { "H" };
                MacroCall( Variables["OAGD"], macroParameters );
            }
        }

        /// <summary>
        /// Check Presence of Part in Gripper
        /// </summary>
        public override void CheckPresencePartInGripper()
        {
            // The boolean flags are the reverse of the door and ejector calls. Null and 704 are
            // passed as the extra arguments.
            CheckDigitalVariableZero(ref m_CheckPartPresence, "I", true, false, null, 704);

            // Only the value 1 triggers the stop path. SetComment runs before MacroCall(1), so the
            // message is already set when that macro is called.
            if (m_CheckPartPresence == 1)
            {
                SetComment("NO PART IN GRIPPER!");
                MacroCall(1);
            }
        }
        #endregion
    }
}
