/*
 * Copies M-code values from a parsed code-element dictionary onto probe-management and
 * HF-spindle-management cycle objects. Each method casts the function it is given to its cycle
 * type, walks every dictionary entry and sets one cycle property for each recognised M-code
 * number. Entries with other codes are ignored.
 */
using System.Linq;
using System.Windows;
using System.Collections.Generic;

using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;


using Obnotec.TISIS.ISOAnalyzer.Cycles;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT26_6 {
    public partial class SwissDT26_6NCEISO : ISOFanucTypeA {

        /// <summary>
        /// The context argument is not read here. Only the M-codes 4852, 4855 and 9092 are mapped.
        /// </summary>
        private void AddProbeManagementParameters(Functions.IInterpretableFunction interpretableFunction,
                                                  IDictionary<string, List<SyntaxAnalyserCodeElement>> codeElementsDictionary,
                                                  ProgramContext context) {

            // The function must already be a G947_PP_ManagementProbes, otherwise the cast throws
            // InvalidCastException.
            G947_PP_ManagementProbes cycle = (G947_PP_ManagementProbes)interpretableFunction;
            foreach (var code in codeElementsDictionary) {
                // Only the first element of each entry's list is checked, so every list must be
                // non-empty, because First throws on an empty sequence. If two entries carry the
                // same M number, the one enumerated later overwrites the earlier value.
                if (code.Value.First().Code == "M" && code.Value.First().FunctionCodeValue == 4852)
                    cycle.SimultaneousManagementExtremeDecimalProbeEnabled = GetFunctionParameter<int>(code.Key, code.Value.First());
                else if (code.Value.First().Code == "M" && code.Value.First().FunctionCodeValue == 4855)
                    cycle.SimultaneousManagementLoadCellEnabled = GetFunctionParameter<int>(code.Key, code.Value.First());
                else if (code.Value.First().Code == "M" && code.Value.First().FunctionCodeValue == 9092)
                    cycle.SimultaneousManagementFunctionPiecesCounterEnabled = GetFunctionParameter<int>(code.Key, code.Value.First());
            }
        }

        /// <summary>
        /// Shares the 4852 and 4855 mappings with the probe method but maps 2876 and 9000 in place
        /// of 9092. The context argument is unused.
        /// </summary>
        private void AddSpindleManagementParameters(Functions.IInterpretableFunction interpretableFunction,
                                                    IDictionary<string, List<SyntaxAnalyserCodeElement>> codeElementsDictionary,
                                                    ProgramContext context) {

            // The cast throws unless the function is a G948_PP_ManagementHFSpindles.
            G948_PP_ManagementHFSpindles cycle = (G948_PP_ManagementHFSpindles)interpretableFunction;
            foreach (var code in codeElementsDictionary) {
                // The same first-element and last-match-wins rules apply here.
                if (code.Value.First().Code == "M" && code.Value.First().FunctionCodeValue == 4852)
                    cycle.SimultaneousManagementExtremeDecimalProbeEnabled = GetFunctionParameter<int>(code.Key, code.Value.First());
                else if (code.Value.First().Code == "M" && code.Value.First().FunctionCodeValue == 4855)
                    cycle.SimultaneousManagementLoadCellEnabled = GetFunctionParameter<int>(code.Key, code.Value.First());
                else if (code.Value.First().Code == "M" && code.Value.First().FunctionCodeValue == 2876)
                    cycle.IdentificationSecondProgramCodes = GetFunctionParameter<int>(code.Key, code.Value.First());
                else if (code.Value.First().Code == "M" && code.Value.First().FunctionCodeValue == 9000)
                    cycle.SimultaneousManagementExpelSlideCommandEnabled = GetFunctionParameter<int>(code.Key, code.Value.First());
            }
        }
    }
}
