/*
 * Turns the parsed words of a G962 block into parameter values on a hexalobe milling cycle
 * function object. The method walks every key in the syntax element dictionary, compares it to the
 * names of the cycle's EP parameters and converts the first element's text to int or double
 * through GetFunctionParameter. It stores the result with SetFunctionParameterValueByKey and marks
 * that element as decoded. Keys that match no parameter, and any elements after the first under a
 * key, are left with IsDecoded unchanged.
 */
using HexaLobeMillingCycle = Obnotec.TISIS.ISOAnalyzer.Functions.Macros.ObnotecCycles.HexaLobeMillingCycle;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13HP_ISO_A
{
    /// <summary>
    /// The SwissDT13HP_ISO_A language
    /// </summary>
    public partial class SwissDT13HP_ISO_A : ISOFanucTypeA
    {
        public void DecodeG962Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // The cast throws InvalidCastException if the caller passes a function that is not a
            // HexaLobeMillingCycle, so this decoder must only be dispatched for G962.
            HexaLobeMillingCycle HexaLobeMillingCycle = (HexaLobeMillingCycle)_Function;
            // Each entry is handled on its own, so the dictionary's enumeration order does not
            // change which parameters get set.
            foreach (var SyntaxCodeElementLine in _SyntaxCodeElements)
            {
                // nameof yields the member's simple name ("P1") at compile time, and string == is
                // an ordinal, case-sensitive comparison, so only an exact key "P1" matches. The
                // target key comes from EP.P1.ToString(). First() throws InvalidOperationException
                // if the key's list is empty.
                if (nameof(HexaLobeMillingCycle.EP.P1) == SyntaxCodeElementLine.Key)
                {
                    // P1 is read as an int. For example, a key "P1" whose first element holds "3"
                    // calls GetFunctionParameter<int>("P1", "3"), sets that int on the cycle and
                    // flags only that one element as decoded.
                    HexaLobeMillingCycle.SetFunctionParameterValueByKey(HexaLobeMillingCycle.EP.P1.ToString(), GetFunctionParameter<int>(SyntaxCodeElementLine.Key, SyntaxCodeElementLine.Value.First().Value)); SyntaxCodeElementLine.Value.First().IsDecoded = true;
                    continue;
                }

                // P1alternative has its own key and is decoded as an int, independently of P1, so
                // both can be set in the same block.
                if (nameof(HexaLobeMillingCycle.EP.P1alternative) == SyntaxCodeElementLine.Key)
                {
                    HexaLobeMillingCycle.SetFunctionParameterValueByKey(HexaLobeMillingCycle.EP.P1alternative.ToString(), GetFunctionParameter<int>(SyntaxCodeElementLine.Key, SyntaxCodeElementLine.Value.First().Value)); SyntaxCodeElementLine.Value.First().IsDecoded = true;
                    continue;
                }

                // P2, P3 and P5 are converted as double, unlike P1, P4 and P61, so changing a
                // parameter's type means changing the generic argument in its branch.
                if (nameof(HexaLobeMillingCycle.EP.P2) == SyntaxCodeElementLine.Key)
                {
                    HexaLobeMillingCycle.SetFunctionParameterValueByKey(HexaLobeMillingCycle.EP.P2.ToString(), GetFunctionParameter<double>(SyntaxCodeElementLine.Key, SyntaxCodeElementLine.Value.First().Value)); SyntaxCodeElementLine.Value.First().IsDecoded = true;
                    continue;
                }

                if (nameof(HexaLobeMillingCycle.EP.P3) == SyntaxCodeElementLine.Key)
                {
                    HexaLobeMillingCycle.SetFunctionParameterValueByKey(HexaLobeMillingCycle.EP.P3.ToString(), GetFunctionParameter<double>(SyntaxCodeElementLine.Key, SyntaxCodeElementLine.Value.First().Value)); SyntaxCodeElementLine.Value.First().IsDecoded = true;
                    continue;
                }

                // P4 is read as an int.
                if (nameof(HexaLobeMillingCycle.EP.P4) == SyntaxCodeElementLine.Key)
                {
                    HexaLobeMillingCycle.SetFunctionParameterValueByKey(HexaLobeMillingCycle.EP.P4.ToString(), GetFunctionParameter<int>(SyntaxCodeElementLine.Key, SyntaxCodeElementLine.Value.First().Value)); SyntaxCodeElementLine.Value.First().IsDecoded = true;
                    continue;
                }

                if (nameof(HexaLobeMillingCycle.EP.P5) == SyntaxCodeElementLine.Key)
                {
                    HexaLobeMillingCycle.SetFunctionParameterValueByKey(HexaLobeMillingCycle.EP.P5.ToString(), GetFunctionParameter<double>(SyntaxCodeElementLine.Key, SyntaxCodeElementLine.Value.First().Value)); SyntaxCodeElementLine.Value.First().IsDecoded = true;
                    continue;
                }

                // P61 is read as an int, while the P71 to P75 group that follows is read as
                // double.
                if (nameof(HexaLobeMillingCycle.EP.P61) == SyntaxCodeElementLine.Key)
                {
                    HexaLobeMillingCycle.SetFunctionParameterValueByKey(HexaLobeMillingCycle.EP.P61.ToString(), GetFunctionParameter<int>(SyntaxCodeElementLine.Key, SyntaxCodeElementLine.Value.First().Value)); SyntaxCodeElementLine.Value.First().IsDecoded = true;
                    continue;
                }

                // Each branch ends in continue, so once a key matches, the remaining name
                // comparisons are skipped for that entry.
                if (nameof(HexaLobeMillingCycle.EP.P71) == SyntaxCodeElementLine.Key)
                {
                    HexaLobeMillingCycle.SetFunctionParameterValueByKey(HexaLobeMillingCycle.EP.P71.ToString(), GetFunctionParameter<double>(SyntaxCodeElementLine.Key, SyntaxCodeElementLine.Value.First().Value)); SyntaxCodeElementLine.Value.First().IsDecoded = true;
                    continue;
                }

                if (nameof(HexaLobeMillingCycle.EP.P72) == SyntaxCodeElementLine.Key)
                {
                    HexaLobeMillingCycle.SetFunctionParameterValueByKey(HexaLobeMillingCycle.EP.P72.ToString(), GetFunctionParameter<double>(SyntaxCodeElementLine.Key, SyntaxCodeElementLine.Value.First().Value)); SyntaxCodeElementLine.Value.First().IsDecoded = true;
                    continue;
                }

                if (nameof(HexaLobeMillingCycle.EP.P73) == SyntaxCodeElementLine.Key)
                {
                    HexaLobeMillingCycle.SetFunctionParameterValueByKey(HexaLobeMillingCycle.EP.P73.ToString(), GetFunctionParameter<double>(SyntaxCodeElementLine.Key, SyntaxCodeElementLine.Value.First().Value)); SyntaxCodeElementLine.Value.First().IsDecoded = true;
                    continue;
                }

                if (nameof(HexaLobeMillingCycle.EP.P74) == SyntaxCodeElementLine.Key)
                {
                    HexaLobeMillingCycle.SetFunctionParameterValueByKey(HexaLobeMillingCycle.EP.P74.ToString(), GetFunctionParameter<double>(SyntaxCodeElementLine.Key, SyntaxCodeElementLine.Value.First().Value)); SyntaxCodeElementLine.Value.First().IsDecoded = true;
                    continue;
                }

                // P75 is the last known key. Any other key falls through the loop without being
                // set or marked.
                if (nameof(HexaLobeMillingCycle.EP.P75) == SyntaxCodeElementLine.Key)
                {
                    HexaLobeMillingCycle.SetFunctionParameterValueByKey(HexaLobeMillingCycle.EP.P75.ToString(), GetFunctionParameter<double>(SyntaxCodeElementLine.Key, SyntaxCodeElementLine.Value.First().Value)); SyntaxCodeElementLine.Value.First().IsDecoded = true;
                    continue;
                }
            }
        }
    }
}
