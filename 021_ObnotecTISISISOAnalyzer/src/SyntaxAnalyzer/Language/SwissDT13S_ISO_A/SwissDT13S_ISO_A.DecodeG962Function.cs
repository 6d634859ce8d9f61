/*
 * Decodes the address words of a G962 block into the parameters of a HexaLobeMillingCycle for this
 * Fanuc language. The caller passes in the function already built for the block and a dictionary
 * that groups the block's syntax elements by address letter. For each recognised letter, the text
 * of the first element is parsed and stored on the cycle through AsCycle().SetParameter, and that
 * element's ProcessedCode flag is then set. Letters with no branch here are left alone, so their
 * elements keep whatever flag they had.
 */
using HexaLobeMillingCycle = Obnotec.TISIS.ISOAnalyzer.Functions.Macros.ObnotecCycles.HexaLobeMillingCycle;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13S_ISO_A
{
    /// <summary>
    /// Pilotaj bibliothek för ett Fanuc verktygsmaskin (SwissDT)
    /// </summary>
    public partial class SwissDT13S_ISO_A : ISOFanucTypeA
    {
        /// <summary>
        /// Fanuc hexalobfräsning G962
        /// </summary>
        /// <param name="_Function">Funktionen som analyseras.</param>
        /// <param name="_SyntaxCodeElements">Samlingen med funktionerna som analyseras.</param>
        /// <param name="_ProgramContext">Data relaterad med konfigurationen av applikationen. </param>
        public void DecodeG962Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // The cast throws InvalidCastException unless the caller built a HexaLobeMillingCycle
            // for this block, so only functions of that type may be routed here.
            HexaLobeMillingCycle _FormingRoughingCycle = (HexaLobeMillingCycle)_Function;

            // Each dictionary key is a distinct letter, so every parameter is set at most once per
            // call, and the order of iteration does not change the result.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> _FormingRoughingCycleElements in _SyntaxCodeElements)
            {
                // Every branch reads only First() of its list. An empty list makes First() throw
                // InvalidOperationException, and any further elements under the same letter are
                // neither read nor marked.
                if (_FormingRoughingCycleElements.Key == "A")
                {
                    // A is parsed with GetFunctionParameter<int>, as are B, E and G. The other
                    // letters are parsed as double, so changing a letter's type also changes what
                    // the cycle receives under that name.
                    _FormingRoughingCycle.AsCycle().SetParameter("A", this.GetFunctionParameter<int>(_FormingRoughingCycleElements.Key, _FormingRoughingCycleElements.Value.First().LinesOfTxt));

                    // The flag is set only after SetParameter returns, so a parse that throws
                    // leaves the element unmarked.
                    _FormingRoughingCycleElements.Value.First().ProcessedCode = true;
                }
                else if (_FormingRoughingCycleElements.Key == "B")
                {
                    _FormingRoughingCycle.AsCycle().SetParameter("B", this.GetFunctionParameter<int>(_FormingRoughingCycleElements.Key, _FormingRoughingCycleElements.Value.First().LinesOfTxt));

                    _FormingRoughingCycleElements.Value.First().ProcessedCode = true;
                }
                else if (_FormingRoughingCycleElements.Key == "C")
                {
                    _FormingRoughingCycle.AsCycle().SetParameter("C", this.GetFunctionParameter<double>(_FormingRoughingCycleElements.Key, _FormingRoughingCycleElements.Value.First().LinesOfTxt));

                    _FormingRoughingCycleElements.Value.First().ProcessedCode = true;
                }
                else if (_FormingRoughingCycleElements.Key == "D")
                {
                    _FormingRoughingCycle.AsCycle().SetParameter("D", this.GetFunctionParameter<double>(_FormingRoughingCycleElements.Key, _FormingRoughingCycleElements.Value.First().LinesOfTxt));

                    _FormingRoughingCycleElements.Value.First().ProcessedCode = true;
                }
                else if (_FormingRoughingCycleElements.Key == "E")
                {
                    // E is stored under the same name as its key; every branch passes the key both
                    // as the parameter name and to GetFunctionParameter.
                    _FormingRoughingCycle.AsCycle().SetParameter("E", this.GetFunctionParameter<int>(_FormingRoughingCycleElements.Key, _FormingRoughingCycleElements.Value.First().LinesOfTxt));

                    _FormingRoughingCycleElements.Value.First().ProcessedCode = true;
                }
                else if (_FormingRoughingCycleElements.Key == "F")
                {
                    // F is read as a double, so fractional values survive here. Letters read as
                    // int go through the int overload instead.
                    _FormingRoughingCycle.AsCycle().SetParameter("F", this.GetFunctionParameter<double>(_FormingRoughingCycleElements.Key, _FormingRoughingCycleElements.Value.First().LinesOfTxt));

                    _FormingRoughingCycleElements.Value.First().ProcessedCode = true;
                }
                else if (_FormingRoughingCycleElements.Key == "G")
                {
                    _FormingRoughingCycle.AsCycle().SetParameter("G", this.GetFunctionParameter<int>(_FormingRoughingCycleElements.Key, _FormingRoughingCycleElements.Value.First().LinesOfTxt));

                    _FormingRoughingCycleElements.Value.First().ProcessedCode = true;
                }
                else if (_FormingRoughingCycleElements.Key == "H")
                {
                    _FormingRoughingCycle.AsCycle().SetParameter("H", this.GetFunctionParameter<double>(_FormingRoughingCycleElements.Key, _FormingRoughingCycleElements.Value.First().LinesOfTxt));

                    _FormingRoughingCycleElements.Value.First().ProcessedCode = true;
                }
                else if (_FormingRoughingCycleElements.Key == "I")
                {
                    _FormingRoughingCycle.AsCycle().SetParameter("I", this.GetFunctionParameter<double>(_FormingRoughingCycleElements.Key, _FormingRoughingCycleElements.Value.First().LinesOfTxt));

                    _FormingRoughingCycleElements.Value.First().ProcessedCode = true;
                }
                else if (_FormingRoughingCycleElements.Key == "Q")
                {
                    _FormingRoughingCycle.AsCycle().SetParameter("Q", this.GetFunctionParameter<double>(_FormingRoughingCycleElements.Key, _FormingRoughingCycleElements.Value.First().LinesOfTxt));

                    _FormingRoughingCycleElements.Value.First().ProcessedCode = true;
                }
                else if (_FormingRoughingCycleElements.Key == "R")
                {
                    _FormingRoughingCycle.AsCycle().SetParameter("R", this.GetFunctionParameter<double>(_FormingRoughingCycleElements.Key, _FormingRoughingCycleElements.Value.First().LinesOfTxt));

                    _FormingRoughingCycleElements.Value.First().ProcessedCode = true;
                }
                else if (_FormingRoughingCycleElements.Key == "S")
                {
                    // S is the last letter handled. A new letter needs its own branch with both
                    // the SetParameter call and the ProcessedCode assignment, or it stays
                    // unconsumed.
                    _FormingRoughingCycle.AsCycle().SetParameter("S", this.GetFunctionParameter<double>(_FormingRoughingCycleElements.Key, _FormingRoughingCycleElements.Value.First().LinesOfTxt));

                    _FormingRoughingCycleElements.Value.First().ProcessedCode = true;
                }
            }
        }
    }
}
