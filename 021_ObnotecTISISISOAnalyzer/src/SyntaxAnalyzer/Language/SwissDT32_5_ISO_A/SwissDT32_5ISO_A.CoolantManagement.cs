/*
 * Copies coolant and lubrication settings from parsed program tags onto a coolant-management
 * function object. For each tag key it recognises, it converts the first parsed element's UI value
 * to an int, stores that as the named parameter, and marks the matching Has flag with the same raw
 * value. Tags that match none of the seven coolant mnemonics are skipped without error.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT32_5_ISO_A
{
    public partial class SwissDT32_5ISO_A : ISOFanucTypeA
    {
        /// <summary>
        /// Procesado Tags avanzados
        /// </summary>
        private void ProcessAdvancedTags(IInterpretableFunction function, IDictionary<string, List<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>> ProgramTags, ProgramContext context)
        {
            // The direct cast throws InvalidCastException if the caller passes any other function
            // type, so this method is only for coolant-management functions.
            var function1 = (G908_PP_BASE_ASIA_CoolantManagement)function;
            // The dictionary is walked with an explicit enumerator, so entries are visited in its
            // own order; because keys are unique, each parameter is written at most once per call.
            using (var e = ProgramTags.GetEnumerator())
            {
                while (e.MoveNext())
                {
                    var item = e.Current;
                    // The key is compared with each mnemonic in turn, and the first match decides
                    // which parameter and flag are set.
                    var tag = item.Key;
                    if (tag == Mnemonics.TagCOOLANTOFF_PCW08)
                    {
                        // Only the first element for the tag is used, and any later elements are
                        // ignored; an empty list makes First() throw InvalidOperationException.
                        function1.SetParameterValue(Mnemonics.TagCOOLANTOFF_PCW08, this.GetFunctionParameter<int>(tag, item.Value.First().UIParameterValue), false);
                        // The flag gets the raw UI value rather than the converted int.
                        function1.HasCoolantOff.SetValue(item.Value.First().UIParameterValue, true);
                    }
                    else if (tag == Mnemonics.TagCOOLANTON_PCW09)
                    {
                        function1.SetParameterValue(Mnemonics.TagCOOLANTON_PCW09, this.GetFunctionParameter<int>(tag, item.Value.First().UIParameterValue), false);
                        function1.HasCoolantOn.SetValue(item.Value.First().UIParameterValue, true);
                    }
                    else if (tag == Mnemonics.TagCOOLANTBLOWON_PCW10)
                    {
                        function1.SetParameterValue(Mnemonics.TagCOOLANTBLOWON_PCW10, this.GetFunctionParameter<int>(tag, item.Value.First().UIParameterValue), false);
                        function1.HasBlowCoolantOn.SetValue(item.Value.First().UIParameterValue, true);
                    }
                    else if (tag == Mnemonics.TagCOOLANTMIST_PCW11)
                    {
                        function1.SetParameterValue(Mnemonics.TagCOOLANTMIST_PCW11, this.GetFunctionParameter<int>(tag, item.Value.First().UIParameterValue), false);
                        function1.HasCoolantMistOn.SetValue(item.Value.First().UIParameterValue, true);
                    }
                    else if (tag == Mnemonics.TagCOOLANTOUTERON_PCW12)
                    {
                        function1.SetParameterValue(Mnemonics.TagCOOLANTOUTERON_PCW12, this.GetFunctionParameter<int>(tag, item.Value.First().UIParameterValue), false);
                        function1.HasCoolantOutOn.SetValue(item.Value.First().UIParameterValue, true);
                    }
                    else if (tag == Mnemonics.TagCOOLANTINNERON_PCW13)
                    {
                        function1.SetParameterValue(Mnemonics.TagCOOLANTINNERON_PCW13, this.GetFunctionParameter<int>(tag, item.Value.First().UIParameterValue), false);
                        function1.HasCoolantInnOn.SetValue(item.Value.First().UIParameterValue, true);
                    }
                    else if (tag == Mnemonics.TagMINIMIZELUBRICATIONON_PCW17)
                    {
                        // This branch works like the six above it, and a tag that matches none of
                        // the branches leaves the function unchanged.
                        function1.SetParameterValue(Mnemonics.TagMINIMIZELUBRICATIONON_PCW17, this.GetFunctionParameter<int>(tag, item.Value.First().UIParameterValue), false);
                        function1.HasMinimumLubricationOn.SetValue(item.Value.First().UIParameterValue, true);
                    }
                }
            }
        }
    }
}
