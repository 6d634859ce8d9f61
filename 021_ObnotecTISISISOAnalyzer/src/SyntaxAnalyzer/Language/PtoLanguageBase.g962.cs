/*
 * Fills a G962 hexalobe milling cycle with the parameter values found by syntax analysis. The
 * dictionary maps each parameter name to its parsed code elements. Only the first element of each
 * list is read. Eleven names are recognised. Each is converted to int or double by
 * GetFunctionParameter, stored on the cycle under its matching FunctionParameterIndexes entry, and
 * then passed to that parameter's RuleOfAncestors check. Keys matching none of the names are
 * skipped without error.
 */
using System.Linq;
using System.Collections.Generic;

using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    public partial class PtoLanguageBase : ISOLanguageBase
    {

        /// <summary>
        /// The cycle is updated in place and nothing is returned. _ProgramContext is accepted but
        /// not read in this method.
        /// </summary>
        public void DecodeG962PTOFunction(IInterpretableFunction _Function
            , IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements
            , ProgramContext _ProgramContext)
        {

            // A direct cast, so a function of any other type throws InvalidCastException before
            // any parameter is read.
            G962_HexaLobeMillingCycle f = (G962_HexaLobeMillingCycle)_Function;

            // Dictionary enumeration order sets the order of assignments and rule checks. Each key
            // reaches at most one branch, so no parameter is assigned twice in one pass.
            foreach (var _ItemBlock in _SyntaxCodeElements)
            {

                // Keys are tested with the UpperEq extension, one branch per parameter name. The
                // first name that matches wins.
                if (_ItemBlock.Key.UpperEq("B5200_K"))
                {
                    // First() throws InvalidOperationException if the element list is empty. Any
                    // later elements under the same key are ignored. B5200_K is read as an int.
                    f.AssignProperty(G962_HexaLobeMillingCycle.FunctionParameterIndexes.B5200_K
                        , GetFunctionParameter<int>(_ItemBlock.Key, _ItemBlock.Value.First().Value));
                    // The rule runs after the assignment, on the same first element, with true as
                    // its second argument. Every branch follows this same assign-then-check order.
                    G962_HexaLobeMillingCycle.B5200_K_RuleOfAncestors(_ItemBlock.Value.First(), true);
                }
                else if (_ItemBlock.Key.UpperEq("B5205_K"))
                {
                    f.AssignProperty(G962_HexaLobeMillingCycle.FunctionParameterIndexes.B5205_K
                        , GetFunctionParameter<int>(_ItemBlock.Key, _ItemBlock.Value.First().Value));
                    G962_HexaLobeMillingCycle.B5205_K_RuleOfAncestors(_ItemBlock.Value.First(), true);
                }
                else if (_ItemBlock.Key.UpperEq("B5100"))
                {
                    // B5100 is one of seven parameters read as double. The others are B5118,
                    // B5107, B5103, B5106, B5108 and B5101.
                    f.AssignProperty(G962_HexaLobeMillingCycle.FunctionParameterIndexes.B5100
                        , GetFunctionParameter<double>(_ItemBlock.Key, _ItemBlock.Value.First().Value));
                    G962_HexaLobeMillingCycle.B5100_RuleOfAncestors(_ItemBlock.Value.First(), true);
                }
                else if (_ItemBlock.Key.UpperEq("B5118"))
                {
                    f.AssignProperty(G962_HexaLobeMillingCycle.FunctionParameterIndexes.B5118
                        , GetFunctionParameter<double>(_ItemBlock.Key, _ItemBlock.Value.First().Value));
                    G962_HexaLobeMillingCycle.B5118_RuleOfAncestors(_ItemBlock.Value.First(), true);
                }
                else if (_ItemBlock.Key.UpperEq("B5110"))
                {
                    // B5110 is read as an int, like B5200_K, B5205_K and B5109.
                    f.AssignProperty(G962_HexaLobeMillingCycle.FunctionParameterIndexes.B5110
                        , GetFunctionParameter<int>(_ItemBlock.Key, _ItemBlock.Value.First().Value));
                    G962_HexaLobeMillingCycle.B5110_RuleOfAncestors(_ItemBlock.Value.First(), true);
                }
                else if (_ItemBlock.Key.UpperEq("B5107"))
                {
                    f.AssignProperty(G962_HexaLobeMillingCycle.FunctionParameterIndexes.B5107
                        , GetFunctionParameter<double>(_ItemBlock.Key, _ItemBlock.Value.First().Value));
                    G962_HexaLobeMillingCycle.B5107_RuleOfAncestors(_ItemBlock.Value.First(), true);
                }
                else if (_ItemBlock.Key.UpperEq("B5103"))
                {
                    f.AssignProperty(G962_HexaLobeMillingCycle.FunctionParameterIndexes.B5103
                        , GetFunctionParameter<double>(_ItemBlock.Key, _ItemBlock.Value.First().Value));
                    G962_HexaLobeMillingCycle.B5103_RuleOfAncestors(_ItemBlock.Value.First(), true);
                }
                else if (_ItemBlock.Key.UpperEq("B5106"))
                {
                    f.AssignProperty(G962_HexaLobeMillingCycle.FunctionParameterIndexes.B5106
                        , GetFunctionParameter<double>(_ItemBlock.Key, _ItemBlock.Value.First().Value));
                    G962_HexaLobeMillingCycle.B5106_RuleOfAncestors(_ItemBlock.Value.First(), true);
                }
                else if (_ItemBlock.Key.UpperEq("B5109"))
                {
                    f.AssignProperty(G962_HexaLobeMillingCycle.FunctionParameterIndexes.B5109
                        , GetFunctionParameter<int>(_ItemBlock.Key, _ItemBlock.Value.First().Value));
                    G962_HexaLobeMillingCycle.B5109_RuleOfAncestors(_ItemBlock.Value.First(), true);
                }
                else if (_ItemBlock.Key.UpperEq("B5108"))
                {
                    f.AssignProperty(G962_HexaLobeMillingCycle.FunctionParameterIndexes.B5108
                        , GetFunctionParameter<double>(_ItemBlock.Key, _ItemBlock.Value.First().Value));
                    G962_HexaLobeMillingCycle.B5108_RuleOfAncestors(_ItemBlock.Value.First(), true);
                }
                else if (_ItemBlock.Key.UpperEq("B5101"))
                {
                    // B5101 is the last recognised name. A key such as "B5102" falls through every
                    // branch and leaves the cycle unchanged.
                    f.AssignProperty(G962_HexaLobeMillingCycle.FunctionParameterIndexes.B5101
                        , GetFunctionParameter<double>(_ItemBlock.Key, _ItemBlock.Value.First().Value));
                    G962_HexaLobeMillingCycle.B5101_RuleOfAncestors(_ItemBlock.Value.First(), true);
                }

            }

        }


    }

}
