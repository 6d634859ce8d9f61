/*
 * Interprets a G946 pneumatic driller call for the EvoDECO10 variant, where the optional keys A, B
 * and C carry the new states of drillers 1, 2 and 3. InterpreteFunction first copies all three
 * values into fields, then handles each key separately. A key that is present adds one companion
 * number: one value when its state equals the On option and another value otherwise. Absent keys
 * add nothing, so a call can switch any subset of the drillers. With all three keys present, three
 * companions are added in A, B, C order.
 */
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Macros;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    [MacroParameters(LineOrder = 3, KeyName = "C", ParameterName = "NewStateDriller3", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G946_C_PTO.png", Description = "ISOAnalyzerManagementDriller3Description", UnitType = EnumUnitType.None, IsOptional = true, ParameterType = typeof(int), Name = "ISOAnalyzerManagementDriller3Name")]
    [MacroParameters(LineOrder = 1, KeyName = "A", ParameterName = "NewStateDriller1", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G946_A_PTO.png", Description = "ISOAnalyzerManagementDriller1Description", UnitType = EnumUnitType.None, IsOptional = true, ParameterType = typeof(int), Name = "ISOAnalyzerManagementDriller1Name")]
    [MacroParameters(LineOrder = 2, KeyName = "B", ParameterName = "NewStateDriller2", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G946_B_PTO.png", Description = "ISOAnalyzerManagementDriller2Description", UnitType = EnumUnitType.None, IsOptional = true, ParameterType = typeof(int), Name = "ISOAnalyzerManagementDriller2Name")]
    [Function(HelpIdent = "G946", PostProcessor = true, Name = "ISOAnalyzerG946_BASE_PneumaticDrillerManagement")]
    public class G946_PP_EvoDECO10_PneumaticDrillerManagement : G946_PP_BASE_PneumaticDrillerManagement
    {
        /// <summary>
        /// These fields hold whatever AssignParameterValue stores. Each one is used only when
        /// IsAvailable reports its matching key.
        /// </summary>
        private int NewStateDriller1;
        private int NewStateDriller2;
        private int NewStateDriller3;

        public G946_PP_EvoDECO10_PneumaticDrillerManagement() : base() { }

        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            G946_PP_EvoDECO10_PneumaticDrillerManagement newInstance = new G946_PP_EvoDECO10_PneumaticDrillerManagement();
            InitFunctionCodeElement(newInstance, _FunctionCodeElement);
            return newInstance;
        }

        protected override void InterpreteFunction()
        {
            // This call must come before the checks below, because they compare the fields against
            // the On option.
            InterpreteParameterADrillerState();
            if (IsAvailable(MacroDictionary.A))
            {
                if (NewStateDriller1 == (int)MacroE3_NewState.On)
                {
                    SetCompanion(143, null);
                }
                else
                {
                    SetCompanion(144, null);
                }
            }

            // B is checked independently of A, so a call with B alone adds only B's companion.
            if (IsAvailable(MacroDictionary.B))
            {
                if (NewStateDriller2 == (int)MacroE3_NewState.On)
                {
                    SetCompanion(95, null);
                }
                else
                {
                    SetCompanion(96, null);
                }
            }

            if (IsAvailable(MacroDictionary.C))
            {
                if (NewStateDriller3 == (int)MacroE3_NewState.On)
                {
                    SetCompanion(71, null);
                }
                else
                {
                    SetCompanion(72, null);
                }
            }
        }

        /// <summary>
        /// This method reads B and C as well as A, despite its name.
        /// </summary>
        private void InterpreteParameterADrillerState()
        {
            AssignParameterValue(ref NewStateDriller1, MacroDictionary.A, true, true, false);
            AssignParameterValue(ref NewStateDriller2, MacroDictionary.B, true, true, false);
            AssignParameterValue(ref NewStateDriller3, MacroDictionary.C, true, true, false);
        }
    }
}
