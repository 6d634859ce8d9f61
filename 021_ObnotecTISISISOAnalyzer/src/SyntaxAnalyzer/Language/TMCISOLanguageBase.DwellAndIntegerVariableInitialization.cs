/*
 * Fills the parameter fields of two variable-initialization function objects from a parsed code
 * block, then replaces any field the program context's check rejects with a value the context
 * supplies. Each method casts the incoming function to its concrete type and walks the dictionary
 * of address keys to code elements. For each recognised key it converts the first element's value
 * with GetFunctionParameter, keeps that element's raw parameter and marks the field as assigned.
 * The fallback pass runs after the loop, so values read from the block are checked before any
 * replacement.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Data;
using VariableInitializationDwell = Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationDwell;
using VariableInitializationElement = Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationElement;
namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    public abstract partial class TMCISOLanguageBase : ISOFanucTypeC
    {
        #region Virtual Methods

        /// <summary>
        /// Recognises the keys X, U, P and S; any other key is skipped. Each recognised key's list
        /// needs at least one element, since First() throws on an empty list, and further elements
        /// under the same key are ignored.
        /// </summary>
        private void ApplyDwellVariableInitialization(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _CodeFunctionList, ProgramContext _GlobalContext)
        {
            VariableInitializationDwell m = (VariableInitializationDwell)_Function;

            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> pair in _CodeFunctionList)
            {
                // The key comparison is exact and case-sensitive, so a lowercase key matches no
                // branch.
                if (pair.Key == "X".ToUpper())
                {
                    m.X = GetFunctionParameter<double>(pair.Key, pair.Value.First().CodeElementValue);
                    m.ParameterX = pair.Value.First().FunctionParameter;
                    m.SetXParameterAsigned();
                }

                else if (pair.Key == "U".ToUpper())
                {
                    m.U = GetFunctionParameter<double>(pair.Key, pair.Value.First().CodeElementValue);
                    m.ParameterU = pair.Value.First().FunctionParameter;
                    m.SetUParameterAsigned();
                }

                else if (pair.Key == "P".ToUpper())
                {
                    m.P = GetFunctionParameter<double>(pair.Key, pair.Value.First().CodeElementValue);
                    m.ParameterP = pair.Value.First().FunctionParameter;
                    m.SetIntegerPParameterAsigned();
                }

                else if (pair.Key == "S".ToUpper())
                {
                    // The S address is stored in the SS and ParameterSS members rather than in a
                    // member named S.
                    m.SS = GetFunctionParameter<double>(pair.Key, pair.Value.First().CodeElementValue);
                    m.ParameterSS = pair.Value.First().FunctionParameter;
                    m.SetSSParameterAsigned();
                }
            }

            if (!_GlobalContext.ConditionalCheck(m.X))
                m.X = Convert.ToDouble(_GlobalContext.CustomFunction(VariableInitializationDwell.__paramVarNameX));

            if (!_GlobalContext.ConditionalCheck(m.U))
                m.U = Convert.ToDouble(_GlobalContext.CustomFunction(VariableInitializationDwell.__paramVarNameU));

            if (!_GlobalContext.ConditionalCheck(m.P))
                m.P = Convert.ToDouble(_GlobalContext.CustomFunction(VariableInitializationDwell.__paramVarNameP));

            if (!_GlobalContext.ConditionalCheck(m.SS))
                m.SS = Convert.ToDouble(_GlobalContext.CustomFunction(VariableInitializationDwell.__paramVarNameS));
        }

        /// <summary>
        /// Recognises the keys H, T and D with the same first-element rule: H is read as a double,
        /// while T and D are read as integers.
        /// </summary>
        private void ApplyIntegerVariableInitialization(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _CodeFunctionList, ProgramContext _GlobalContext)
        {
            VariableInitializationElement m = (VariableInitializationElement)_Function;

            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> pair in _CodeFunctionList)
            {
                if (pair.Key == "H".ToUpper())
                {
                    m.H = GetFunctionParameter<double>(pair.Key, pair.Value.First().CodeElementValue);
                    m.ParameterH = pair.Value.First().FunctionParameter;
                    m.SetHParameterAsigned();
                }

                else if (pair.Key == "T".ToUpper())
                {
                    m.T = GetFunctionParameter<int>(pair.Key, pair.Value.First().CodeElementValue);
                    m.ParameterT = pair.Value.First().FunctionParameter;
                    m.SetTParameterAsigned();
                }

                else if (pair.Key == "D".ToUpper())
                {
                    m.D = GetFunctionParameter<int>(pair.Key, pair.Value.First().CodeElementValue);
                    m.ParameterD = pair.Value.First().FunctionParameter;
                    m.SetIntegerDParameterAsigned();
                }
            }

            if (!_GlobalContext.ConditionalCheck(m.H))
                m.H = Convert.ToDouble(_GlobalContext.CustomFunction(VariableInitializationElement.__paramVarNameH));

            // If the context returns a double for T or D, Convert.ToInt32 rounds it to the nearest
            // integer and sends ties to the even one, so 2.5 becomes 2 and 3.5 becomes 4.
            if (!_GlobalContext.ConditionalCheck(m.T))
                m.T = Convert.ToInt32(_GlobalContext.CustomFunction(VariableInitializationElement.__paramVarNameT));

            if (!_GlobalContext.ConditionalCheck(m.D))
                m.D = Convert.ToInt32(_GlobalContext.CustomFunction(VariableInitializationElement.__paramVarNameD));
        }
        #endregion
    }
}
