using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    /// <summary>
    /// G923_PP_BASE_BasicExtractor_Management est l'interpréteur de la macro ISO 923_PP_BASE_BasicExtractor_Management
    /// </summary>
    [FunctionAttribute(Name = nameof(MessagesKey.ISOAnalyzerG923PartManipulatorManagement),
        HelpIdent = "G923", PostProcessor = true)]
    [MacroParameters(ParameterName = "EjectorState", Name = nameof(MessagesKey.ISOAnalyzerG923_EjectorStateName), Description = nameof(MessagesKey.ISOAnalyzerG923_EjectorStateDescription),
        KeyName = "L", ParameterType = typeof(int), IsOptional = true,
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G923_L_PTO.png", UnitType = EnumUnitType.None, LineOrder = 1)]
    [MacroParameters(ParameterName = "DwellAfterPneumaticAction", Name = nameof(MessagesKey.ISOAnalyzerG923_DwellAfterPneumaticActionName), Description = nameof(MessagesKey.ISOAnalyzerG923_DwellAfterPneumaticActionDescription),
        KeyName = "U", ParameterType = typeof(double), IsOptional = true, DefaultText = "0",
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G923_U_PTO.png", UnitType = EnumUnitType.Time, LineOrder = 2)]
    public partial class G923_PP_BASE_BasicExtractor_Management : MacroFunctionBase
    {
        #region Constructor

        /// <summary>
        /// Crée la fonction G923_PP_BASE_BasicExtractor_Management
        /// </summary> 
        public G923_PP_BASE_BasicExtractor_Management()
        {

        }

        /// <summary>
        /// Crée une nouvelle instance de la classe G923_PP_BASE_BasicExtractor_Management 
        /// </summary>
        /// <param name="_FunctionCodeElement">Expression utilisée par un utilisateur pour atteindre la fonction</param> 
        /// <returns>L'instance créée</returns>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            G923_PP_BASE_BasicExtractor_Management LocalInstance = new G923_PP_BASE_BasicExtractor_Management();
            LocalInstance.Assign(_FunctionCodeElement);

            return LocalInstance;
        }

        #endregion
        #region Fields

        /// <summary>
        /// Ejector's Position
        /// </summary>
        protected int m_EjectorState;
        /// <summary>
        /// Dwell after Part Manipulator action
        /// </summary>
        protected double m_Dwell;

        #endregion
        #region Protected Functions

        /// <summary>
        /// Interprète la fonction courante
        /// </summary> 
        protected override void InterpreteFunction()
        {
            // The axis check runs before interpretation starts, so a warning is recorded even if
            // reading U later stops the interpretation.
            CheckAxisType();

            InitInterpretation();

            // L positions the ejector; EjectorManagement produces nothing when L is absent.
            EjectorManagement();

            // U is optional with a default text of "0", so U is read and the dwell is generated
            // only when U is actually written in the block.
            if (ParameterIsPresent("U"))
            {
                GetMandatoryParameter(out m_Dwell, "U", Pneumatic: false, ClampB: false, Pusher: false, BrakeB: false);
                GenerateDwell(m_Dwell);
            }
        }

        private void CheckAxisType()
        {
            // By default the type comes from the current axis set; the L branch below may replace
            // it.
            int AxisType = AxisSetAxisType;
            if (ParameterIsPresent("L"))
            {
                // When L is given, the ejector's own axis type replaces the configured axis-set
                // type, so the check judges the ejector rather than the axis set.
                AxisType = ISOAnalyzerResources.G923_BASE_EjectorAxisType;
            }
            // Above the optioned threshold only the "not optioned" warning is raised; the early
            // return keeps the "not available" check from also firing.
            if (AxisType > ISOAnalyzerResources.G923_BASE_AxisTypeOptioned)
            {
                // The address stays empty when L is absent, so the warning then shows no axis
                // address.
                string AxisFullAddress = "";
                if (ParameterIsPresent("L"))
                {
                    AxisFullAddress = AxisFullAddress + "L" + ParameterValue<int>("L");
                }
                List<object> LocalValues = new List<object>();
                LocalValues.Add(AxisFullAddress);
                AddWarning(nameof(MessagesKey.ISOAnalyzerG923_AxisTypeNotOptioned), LocalValues);
                return;
            }
            if (AxisType < ISOAnalyzerResources.G923_BASE_AxisTypeStandard)
            {
                List<object> LocalValues = new List<object>();
                LocalValues.Add("L");
                AddWarning(nameof(MessagesKey.ISOAnalyzerG923_AxisTypeNotAvailable), LocalValues);
            }
        }

        /// <summary>
        /// Groupe de fonctions correspondant à la gestion de l'élément 8 du cycle
        /// <para># L ; 0 ; Gestion de l'éjecteur : pied en arrière</para>
        /// <para>#   ; 1 ; Gestion de l'éjecteur : pied en avant</para>
        /// </summary>
        public void EjectorManagement() //EXCLUDEFROMTRANSLATOR
        {
            // This reads L whether or not it is present; the presence test below decides whether
            // any move is produced.
            ManageSingleActionSystem(out m_EjectorState, "L", CycleState: false, PreSignalState: false);

            if (ParameterIsPresent("L"))
            {
                // Only the two known ejector states produce a positioning move; any other L value
                // is read but generates nothing.
                if (m_EjectorState == ISOAnalyzerResources.G923_BASE_Ejector_MoveAxisBackward)
                {
                    GeneratePositioning8(ISOAnalyzerResources.G923_BASE_TechnologicalAxisSetRelativeRapidSpeedG00);
                }
                else if (m_EjectorState == ISOAnalyzerResources.G923_BASE_Ejector_MoveAxisForward)
                {
                    GeneratePositioning8(ISOAnalyzerResources.G923_BASE_TechnologicalAxisSetRelativeRapidSpeedG00G00);
                }
            }
        }

        #endregion
    }
}
