using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Tokenizer;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT38_5_ISO_A {
    public partial class SwissDT38_5ISO_A : ISOFanucTypeA {
        /// <summary>
        /// Stores each recognised E parameter of the axis-management command on the command and
        /// marks its token as interpreted. Keys the code does not test for are passed over: they
        /// get no value and stay unselected.
        /// </summary>
        private void ApplyAxisFunctions(IInterpretableFunction function, IDictionary<string, List<SyntaxAnalyserCodeElement>> variablesValues, ProgramContext programContext) {
            // The cast throws InvalidCastException when the function is not a
            // G907_PP_ManagementAxis, so this method fits only that command.
            var command = (G907_PP_ManagementAxis)function;
            
            foreach (var variableValue in variablesValues) {
                // First() throws on an empty list, so every entry must hold at least one element,
                // and its first element is the parameter token that gets tested.
                var valueNode = variableValue.Value.First();

                // E2   Behavior referred to the sleft buttons
                if (valueNode.ValueIs("E2")) {
                    // The value is read from the first child of the token's first child. A token
                    // with no children would fail here.
                    command.SetVariableValue("E2", GetFunctionParameter<int>(variableValue.Value, variableValue.Value.First().FirstChild.FirstChild), selectPost: true);
                    // Selecting with nonSelectableTokenClasses false marks the parameter token as
                    // interpreted. The else-if chain means at most one branch runs per entry, so
                    // each token is stored and selected once.
                    variableValue.Value.First().Select(nonSelectableTokenClasses: false);
                }
                
                // E6   Behavior referred to non-HMI keys (FS18 keys or Hard keys)
                else if (valueNode.ValueIs("E6")) {
                    command.SetVariableValue("E6", GetFunctionParameter<int>(variableValue.Value, variableValue.Value.First().FirstChild.FirstChild), selectPost: true);
                    variableValue.Value.First().Select(nonSelectableTokenClasses: false);
                }
                
                // E17 Manual acceleration in %. Affects to A (auxliar)
                else if (valueNode.ValueIs("E17")) {
                    command.SetVariableValue("E17", GetFunctionParameter<int>(variableValue.Value, variableValue.Value.First().FirstChild.FirstChild), selectPost: true);
                    variableValue.Value.First().Select(nonSelectableTokenClasses: false);
                }
                
                // E20 Manual acceleration in %. Affects to X & Z
                else if (valueNode.ValueIs("E20")) {
                    command.SetVariableValue("E20", GetFunctionParameter<int>(variableValue.Value, variableValue.Value.First().FirstChild.FirstChild), selectPost: true);
                    variableValue.Value.First().Select(nonSelectableTokenClasses: false);
                }

                // E24 Manual acceleration in %. Affects to Auxiliar 
                else if (valueNode.ValueIs("E24")) {
                    command.SetVariableValue("E24", GetFunctionParameter<int>(variableValue.Value, variableValue.Value.First().FirstChild.FirstChild), selectPost: true);
                    variableValue.Value.First().Select(nonSelectableTokenClasses: false);
                }

                // E28 Manual acceleration in %. Affects to X & Z
                else if (valueNode.ValueIs("E28")) {
                    command.SetVariableValue("E28", GetFunctionParameter<int>(variableValue.Value, variableValue.Value.First().FirstChild.FirstChild), selectPost: true);
                    variableValue.Value.First().Select(nonSelectableTokenClasses: false);
                }

                // E29 Increment speed  (m/s) when the HMI panel is operated (axis +)
                else if (valueNode.ValueIs("E29")) {
                    command.SetVariableValue("E29", GetFunctionParameter<int>(variableValue.Value, variableValue.Value.First().FirstChild.FirstChild), selectPost: true);
                    variableValue.Value.First().Select(nonSelectableTokenClasses: false);
                }
                
                // E30 Increment speed (m/s) when the HMI panel is operated (axis -)
                else if (valueNode.ValueIs("E30")) {
                    // E30 and E33 are read as double, while every other parameter here is read as
                    // int. Keep each type as it stands if you edit the list, because changing it
                    // changes which values parse.
                    command.SetVariableValue("E30", GetFunctionParameter<double>(variableValue.Value, variableValue.Value.First().FirstChild.FirstChild), selectPost: true);
                    variableValue.Value.First().Select(nonSelectableTokenClasses: false);
                }
                
                // E31 Increment speed (m/s) when the hard key is operated (axis +)
                else if (valueNode.ValueIs("E31")) {
                    command.SetVariableValue("E31", GetFunctionParameter<int>(variableValue.Value, variableValue.Value.First().FirstChild.FirstChild), selectPost: true);
                    variableValue.Value.First().Select(nonSelectableTokenClasses: false);
                }
                
                // E33 Increment speed (m/s) when the HMI panel is operated (axis +)
                else if (valueNode.ValueIs("E33")) {
                    command.SetVariableValue("E33", GetFunctionParameter<double>(variableValue.Value, variableValue.Value.First().FirstChild.FirstChild), selectPost: true);
                    variableValue.Value.First().Select(nonSelectableTokenClasses: false);
                }

                // E35 Increment speed (m/s) when the hard key is operated (axis +)
                else if (valueNode.ValueIs("E35")) {
                    command.SetVariableValue("E35", GetFunctionParameter<int>(variableValue.Value, variableValue.Value.First().FirstChild.FirstChild), selectPost: true);
                    variableValue.Value.First().Select(nonSelectableTokenClasses: false);
                }
            }
        }
    }
}
