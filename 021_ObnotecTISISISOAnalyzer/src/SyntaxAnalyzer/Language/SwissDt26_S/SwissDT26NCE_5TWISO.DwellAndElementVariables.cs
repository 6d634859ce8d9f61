/*
 * Fills the variable-initialisation objects for dwell and element blocks from a block's codes,
 * which arrive grouped by variable name. Both methods follow the same two passes: first they copy
 * each recognised variable's value from its code element into the function object and mark that
 * element as used. Then they put in a default value for each property that is still null. Because
 * the defaults are applied after the loop, a value written in the block always takes precedence
 * over the default.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using ExpressionInterpreter;

using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDt26_S
{
    // the function classes of the Functions.TMCISOLanguageBase namespace (the TMCISOLanguageBase language class would hide it)
    using TMCISOLanguageBase = Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
    public partial class SwissDT26NCE_5TWISO : ISOFanucTypeA
    {
        #region Methodes isoHeadAndTail

        /// <summary>
        /// Initialise les variables de temporisation a partir des codes du bloc.
        /// </summary>
        /// <param name="cInterpretableFunction">E: fonction a initialiser.</param>
        /// <param name="codeGroupByVariable">E: la liste des codes par le nom de la variable.</param>
        /// <param name="context">E: le contexte courant.</param>
        private void InitializeDwellVariables(IInterpretableFunction cInterpretableFunction, IDictionary<string,List<SyntaxAnalyserCodeElement>> codeGroupByVariable, ProgramContext context)
        {
            // The direct cast throws InvalidCastException if the caller passes a function of any
            // other type, so this method must only be called for dwell initialisation functions.
            TMCISOLanguageBase.VariableInitializationDwell vVariableInitializationValue = (TMCISOLanguageBase.VariableInitializationDwell)cInterpretableFunction;
            // Keys are compared with string.Equals, which is exact and case-sensitive, so "lias"
            // would not match "LIAS". Keys that match none of the six names are skipped and their
            // elements keep their current IsUsed state.
            foreach (var line in codeGroupByVariable)
            {
                if (line.Key.Equals("LIAS"))
                {
                    // Only the first code element for a key is read, and any later ones are left
                    // alone. First() throws InvalidOperationException if a key's list is empty.
                    vVariableInitializationValue.Lias = GetFunctionParameter<double>(line.Key, line.Value.First().Parameter);
                    // Marking the element as used records that this block consumed the code.
                    // Elements that are not marked stay unconsumed.
                    line.Value.First().IsUsed = true;
                }
                else if (line.Key.Equals("LIAS-K"))
                {
                    vVariableInitializationValue.LiasK = GetFunctionParameter<double>(line.Key, line.Value.First().Parameter);
                    line.Value.First().IsUsed = true;
                }
                else if (line.Key.Equals("LIBS"))
                {
                    vVariableInitializationValue.Libs = GetFunctionParameter<double>(line.Key, line.Value.First().Parameter);
                    line.Value.First().IsUsed = true;
                }
                else if (line.Key.Equals("LIBS-P"))
                {
                    vVariableInitializationValue.LibsP = GetFunctionParameter<double>(line.Key, line.Value.First().Parameter);
                    line.Value.First().IsUsed = true;
                }
                else if (line.Key.Equals("LIASA"))
                {
                    vVariableInitializationValue.Liasa = GetFunctionParameter<double>(line.Key, line.Value.First().Parameter);
                    line.Value.First().IsUsed = true;
                }
                else if (line.Key.Equals("LIANS"))
                {
                    vVariableInitializationValue.Lians = GetFunctionParameter<double>(line.Key, line.Value.First().Parameter);
                    line.Value.First().IsUsed = true;
                }
            }

            // Each of these checks runs after every key has been read, so a default only fills a
            // variable that the block did not give. For example, a block carrying only LIBS keeps
            // its own LIBS value and takes defaults for the other five variables.
            if (null == vVariableInitializationValue.Lias)
            {
                vVariableInitializationValue.Lias = GetDefaultValue<double>("LIAS");
            }

            if (null == vVariableInitializationValue.LiasK)
            {
                vVariableInitializationValue.LiasK = GetDefaultValue<double>("LIAS-K");
            }

            if (null == vVariableInitializationValue.Libs)
            {
                vVariableInitializationValue.Libs = GetDefaultValue<double>("LIBS");
            }

            if (null == vVariableInitializationValue.LibsP)
            {
                vVariableInitializationValue.LibsP = GetDefaultValue<double>("LIBS-P");
            }

            if (null == vVariableInitializationValue.Liasa)
            {
                vVariableInitializationValue.Liasa = GetDefaultValue<double>("LIASA");
            }

            if (null == vVariableInitializationValue.Lians)
            {
                vVariableInitializationValue.Lians = GetDefaultValue<double>("LIANS");
            }
        }

        /// <summary>
        /// Works like InitializeDwellVariables but for element initialisation and only for LIAS,
        /// LIAS-K and LIBS. Here LIAS is read as double while LIAS-K and LIBS are read as int.
        /// </summary>
        private void InitializeElementVariables(IInterpretableFunction cInterpretableFunction, IDictionary<string, List<SyntaxAnalyserCodeElement>> codeGroupByVariable, ProgramContext context)
        {
            // As in the dwell method, passing a function of another type makes this cast throw.
            TMCISOLanguageBase.VariableInitializationElement vVariableInitializationValue = (TMCISOLanguageBase.VariableInitializationElement)cInterpretableFunction;
            foreach (var line in codeGroupByVariable)
            {
                if (line.Key.Equals("LIAS"))
                {
                    vVariableInitializationValue.Lias = GetFunctionParameter<double>(line.Key, line.Value.First().Parameter);
                    line.Value.First().IsUsed = true;
                }
                else if (line.Key.Equals("LIAS-K"))
                {
                    // LIAS-K is parsed as int here but as double in InitializeDwellVariables, so
                    // the same code text is converted differently depending on the block type.
                    vVariableInitializationValue.LiasK = GetFunctionParameter<int>(line.Key, line.Value.First().Parameter);
                    line.Value.First().IsUsed = true;
                }
                else if (line.Key.Equals("LIBS"))
                {
                    vVariableInitializationValue.Libs = GetFunctionParameter<int>(line.Key, line.Value.First().Parameter);
                    line.Value.First().IsUsed = true;
                }
            }

            // Defaults are typed to match the parsing above: double for LIAS, and int for LIAS-K
            // and LIBS.
            if (null == vVariableInitializationValue.Lias)
            {
                vVariableInitializationValue.Lias = GetDefaultValue<double>("LIAS");
            }

            if (null == vVariableInitializationValue.LiasK)
            {
                vVariableInitializationValue.LiasK = GetDefaultValue<int>("LIAS-K");
            }

            if (null == vVariableInitializationValue.Libs)
            {
                vVariableInitializationValue.Libs = GetDefaultValue<int>("LIBS");
            }
        }

        #endregion Methodes isoHeadAndTail
    }
}
