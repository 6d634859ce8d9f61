/*
 * Copies a parsed parameter group onto a coolant-management function object. Each group entry is
 * matched against eight symbolic parameter names; unmatched keys are skipped. For a match, the
 * integer value parsed from the first code element's value list is stored with SetParameter. A
 * coolant motor, lubrication or chip-evacuation flag is then turned on when that element's Value
 * is nonzero. Flags are OR-ed into whatever the instance already holds, so this method can switch
 * them on but never off.
 */
using System.Collections.Generic;
using System.Linq ;

using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using S = Obnotec.TISIS.ISOAnalyzer.SymbolicNames.SymbolicNamesDataIndex;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT26SII_ISO_A
{
    public partial class SwissDT26SII_ISO_A : ISOFanucTypeA
    {
        /// <summary>
        /// Parameter for coolant management cycle G908
        /// </summary>
        /// <param name="interpretableFunction"></param>
        /// <param name="parameterGroup"></param>
        /// <param name="programContext"></param>
        private void AppendCoolantCommands(Functions.IInterpretableFunction interpretableFunction, IDictionary<string, List<SyntaxAnalyserCodeElement>> parameterGroup, ProgramContext programContext)
        {
            // The cast throws InvalidCastException unless the caller passes a
            // G908_PP_BASE_ASIA_CoolantManagement; no other function type is handled here.
            G908_PP_BASE_ASIA_CoolantManagement instance = (G908_PP_BASE_ASIA_CoolantManagement)interpretableFunction;

            // Process parameter group
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> currentParameter in parameterGroup)
            {
                // Only the first element of each entry's list is read, and First() throws if that
                // list is empty. Extra elements for the same key are ignored.
                if (currentParameter.Key == S.PARAM_ITT_ACTIVATE_MACHINING_COOL)
                {
                    // The stored parameter comes from the element's ValueList, while the enable
                    // flag below tests its Value field, so both fields must be filled.
                    instance.SetParameter(S.PARAM_ITT_ACTIVATE_MACHINING_COOL, this.GetFunctionParameter<int>(currentParameter.Key, currentParameter.Value.First().ValueList));
                    // Using |= means a later zero cannot clear an enable set earlier: Enabled true
                    // with Value 0 stays true, and Enabled false with Value 2 becomes true.
                    instance.Motors.MachiningCoolant.Enabled |= (currentParameter.Value.First().Value != 0) ;
                }
                else if (currentParameter.Key == S.PARAM_ITT_ACTIVATE_AUX1_COOL)
                {
                    // The four auxiliary branches repeat the machining-coolant pattern, each
                    // pairing its key with its own motor, CoolingAux01 to CoolingAux04.
                    instance.SetParameter(S.PARAM_ITT_ACTIVATE_AUX1_COOL, this.GetFunctionParameter<int>(currentParameter.Key, currentParameter.Value.First().ValueList));
                    instance.Motors.CoolingAux01.Enabled |= (currentParameter.Value.First().Value != 0) ;
                }
                else if (currentParameter.Key == S.PARAM_ITT_ACTIVATE_AUX2_COOL)
                {
                    instance.SetParameter(S.PARAM_ITT_ACTIVATE_AUX2_COOL, this.GetFunctionParameter<int>(currentParameter.Key, currentParameter.Value.First().ValueList));
                    instance.Motors.CoolingAux02.Enabled |= (currentParameter.Value.First().Value != 0) ; 
                }
                else if (currentParameter.Key == S.PARAM_ITT_ACTIVATE_AUX3_COOL)
                {
                    instance.SetParameter(S.PARAM_ITT_ACTIVATE_AUX3_COOL, this.GetFunctionParameter<int>(currentParameter.Key, currentParameter.Value.First().ValueList));
                    instance.Motors.CoolingAux03.Enabled |= (currentParameter.Value.First().Value != 0) ; 
                }
                else if (currentParameter.Key == S.PARAM_ITT_ACTIVATE_AUX4_COOL)
                {
                    instance.SetParameter(S.PARAM_ITT_ACTIVATE_AUX4_COOL, this.GetFunctionParameter<int>(currentParameter.Key, currentParameter.Value.First().ValueList));
                    instance.Motors.CoolingAux04.Enabled |= (currentParameter.Value.First().Value != 0) ; 
                }
                else if (currentParameter.Key == S.PARAM_ITT_ACTIVATE_LUBRICATION)
                {
                    // Lubrication and both chip-evacuation switches are plain flags on the
                    // instance, not motors, and use the same nonzero test and OR update.
                    instance.SetParameter(S.PARAM_ITT_ACTIVATE_LUBRICATION, this.GetFunctionParameter<int>(currentParameter.Key, currentParameter.Value.First().ValueList));
                    instance.LubricationEnabled |= (currentParameter.Value.First().Value != 0);
                }
                else if (currentParameter.Key == S.PARAM_ITT_ACTIVATE_CHIP_EVACUATION)
                {
                    instance.SetParameter(S.PARAM_ITT_ACTIVATE_CHIP_EVACUATION, this.GetFunctionParameter<int>(currentParameter.Key, currentParameter.Value.First().ValueList));
                    instance.ChipEvacuationEnabled |= (currentParameter.Value.First().Value != 0);
                }
                else if (currentParameter.Key == S.PARAM_ITT_ACTIVATE_GROSS_CHIP_EVACUATION)
                {
                    // Gross chip evacuation has a flag separate from ChipEvacuationEnabled, so
                    // setting one leaves the other unchanged.
                    instance.SetParameter(S.PARAM_ITT_ACTIVATE_GROSS_CHIP_EVACUATION, this.GetFunctionParameter<int>(currentParameter.Key, currentParameter.Value.First().ValueList));
                    instance.GrossChipEvacuationEnabled |= (currentParameter.Value.First().Value != 0);
                }
            }
        }
    }
}
