/*
 * Decodes the operands of two counter-spindle program-start instructions into the function objects
 * passed in. Each method casts the generic function to its concrete type and scans the operand
 * dictionary for keys that name known parameters. For each match it converts the first operand
 * with GetFunctionParameter, stores the value and sets Changed. If Changed is still false after
 * the scan, the display Text is built from the function's Spanish description.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.WorkingGang;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;


namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    /// <summary>
    /// Implementacion del lenguaje TMC ISO descrito en "M100.14.010. Lenguaje ISO en obnotec TMC."
    /// </summary>
    public abstract partial class TMCISOLanguageBase : ISOFanucTypeC
    {
        #region Overrides of ISOFanucTypeBase

        /// <summary>
        /// Cabezal de inicializacion de programa para el Canal de contracabezal
        /// </summary>
        /// <param name="_Function">Instruccion</param>
        /// <param name="_SyntaxCodeElements">Conjunto de operandos de la instruccion</param>
        /// <param name="_ProgramContext">Contexto de ejecucion del programa</param>
        public void DecodeG900C2Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // The direct cast throws InvalidCastException if the caller passes any other function
            // type.
            var _G900C2 = (global::Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.ProgramInitialisationCounterSpindleChannel)_Function;

            foreach (var program_parameter in _SyntaxCodeElements)
            {
                // Contains matches the parameter name anywhere in the key, so a key that only
                // includes the name also matches. If several keys match, each one overwrites the
                // last, and the final value depends on the dictionary's enumeration order.
                if (program_parameter.Key.Contains(SourceCode.ParameterDescriptorEnum.ProgramNumber.ToString()))
                {
                    // Only the first code element of the operand list is read. First() throws on
                    // an empty list.
                    _G900C2.ProgramNumber = GetFunctionParameter<int>(program_parameter.Key, program_parameter.Value.First().Value);

                    // Text becomes the raw source token of the program number, so the displayed
                    // line follows what was written in the program.
                    _G900C2.Text = (program_parameter.Value.First()).CodeElement.Value.Value;
                    _G900C2.Changed = true;
                }
            }

            // Reached only when no ProgramNumber operand was found. First throws if the
            // description has no Spanish entry.
            if (!_G900C2.Changed)
                _G900C2.Text = _G900C2.Description.First(p => p.Key == SyntaxAnalyserEntity.Language.Spanish).Value.ToString();
        }

        /// <summary>
        /// Cabezal de inicializacion de programa para el canal de contracabezal.
        /// </summary>
        /// <param name="_Function">Instruccion</param>
        /// <param name="_SyntaxCodeElements">Conjunto de operandos de la instruccion</param>
        /// <param name="_ProgramContext">Contexto de ejecucion del programa</param>
        public override void DecodeG904Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            var workingGang = (CounterSpindleWorkingGangBase)_Function;

            foreach (var parameter in _SyntaxCodeElements)
            {
                // The else-if chain checks each key against one parameter at a time. A key
                // matching ProgramNumber is never tested for YAxis or the repetition count.
                if (parameter.Key.Contains(SourceCode.ParameterDescriptorEnum.ProgramNumber.ToString()))
                {
                    workingGang.ProgramNumber = GetFunctionParameter<int>(parameter.Key, parameter.Value.First().Value);

                    workingGang.Text = (parameter.Value.First()).CodeElement.Value.Value;
                    workingGang.Changed = true;
                }
                else if (parameter.Key.Contains(SourceCode.ParameterDescriptorEnum.YAxis.ToString()))
                {
                    // The Y coordinate is converted as a float, while the program number and the
                    // repetition count are integers.
                    workingGang.Y = GetFunctionParameter<float>(parameter.Key, parameter.Value.First().Value);

                    workingGang.Text = workingGang.Text.Replace(parameter.Value.First().CodeElement.Value.Value, (parameter.Value.First()).CodeElement.Value.Value);
                    workingGang.Changed = true;
                }
                else if (parameter.Key.Contains(SourceCode.ParameterDescriptorEnum.ChamferOr4GangExecutionNumber.ToString()))
                {
                    // The ChamferOr4GangExecutionNumber operand is stored as the gang's repetition
                    // count.
                    workingGang.RepetitionNumber = GetFunctionParameter<int>(parameter.Key, parameter.Value.First().Value);

                    workingGang.Text = workingGang.Text.Replace(parameter.Value.First().CodeElement.Value.Value, (parameter.Value.First()).CodeElement.Value.Value);
                    workingGang.Changed = true;
                }
            }

            // Changed is set whenever any of the three operands is found, so this fallback runs
            // only when none of them appears.
            if (!workingGang.Changed)
            {
                // The fallback text joins the Spanish description with the ProgramNumber, Y and
                // RepetitionNumber values the object already holds. With no operands these are
                // whatever defaults the gang object carries.
                workingGang.Text = workingGang.Description.First(p => p.Key == SyntaxAnalyserEntity.Language.Spanish).Value +
                                   workingGang.ProgramNumber +
                                   workingGang.Description.First(p => p.Key == SyntaxAnalyserEntity.Language.Spanish).Value +
                                   workingGang.Y +
                                   workingGang.Description.First(p => p.Key == SyntaxAnalyserEntity.Language.Spanish).Value +
                                   workingGang.RepetitionNumber;
            }
        }
        #endregion
    }
}
