/*
 * Copies integer settings from parsed code elements onto a coolant-management cycle. The method
 * walks the element groups and matches each group key against eleven resource strings. On a match,
 * it writes the first element's value into the cycle parameter of the same name. It then sets a
 * flag on that element from a 32-bit value in embedded data. Keys that match none of the strings
 * are skipped without any effect.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT26_6
{
    public partial class SwissDT26_6NCEISO
    {
        /// <summary>
        /// The function must already be the coolant cycle type that is cast below, and each matched
        /// key's list must hold at least one element.
        /// </summary>
        private void ApplyCoolantFunctions(IInterpretableFunction function, IDictionary<string, List<SyntaxAnalyserCodeElement>> codeElements, ProgramContext context)
        {
            // A direct cast, so a function of any other type throws InvalidCastException before
            // any parameter is written.
            var cycle = (G908_PP_BASE_ASIA_CoolantManagement)function;
            // Dictionary keys are unique, so each of the eleven parameters is set at most once per
            // call, and the order of writes follows the dictionary's enumeration order.
            foreach (var codeElement in codeElements)
            {
                // string.Equals(string) compares ordinally and is case-sensitive, so a key that
                // differs only in letter case falls through every branch.
                if (codeElement.Key.Equals(StringResources.ReadString(4852)))
                {
                    // Only the first element of the group is read, and any later elements under
                    // the same key are ignored; First() throws InvalidOperationException if the
                    // list is empty.
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycle), StringResources.ReadString(4852), GetFunctionParameter<int>(codeElement.Key, codeElement.Value.First().Value));
                    // The flag is true when the embedded 32-bit value is nonzero; each branch
                    // reads its own slot at offsets four bytes apart, starting at 59112.
                    BothHolder63.SetFlag(codeElement.Value.First(), EmbeddedDataReader.ReadInt32(59112) != 0);
                }
                else if (codeElement.Key.Equals(StringResources.ReadString(9086)))
                {
                    // This branch repeats the first one for a different key, and its flag offset
                    // moves up by 4 bytes to 59116.
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycle), StringResources.ReadString(9086), GetFunctionParameter<int>(codeElement.Key, codeElement.Value.First().Value));
                    BothHolder63.SetFlag(codeElement.Value.First(), EmbeddedDataReader.ReadInt32(59116) != 0);
                }
                else if (codeElement.Key.Equals(StringResources.ReadString(7801)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycle), StringResources.ReadString(7801), GetFunctionParameter<int>(codeElement.Key, codeElement.Value.First().Value));
                    BothHolder63.SetFlag(codeElement.Value.First(), EmbeddedDataReader.ReadInt32(59120) != 0);
                }
                else if (codeElement.Key.Equals(StringResources.ReadString(9092)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycle), StringResources.ReadString(9092), GetFunctionParameter<int>(codeElement.Key, codeElement.Value.First().Value));
                    BothHolder63.SetFlag(codeElement.Value.First(), EmbeddedDataReader.ReadInt32(59124) != 0);
                }
                else if (codeElement.Key.Equals(StringResources.ReadString(9095)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycle), StringResources.ReadString(9095), GetFunctionParameter<int>(codeElement.Key, codeElement.Value.First().Value));
                    BothHolder63.SetFlag(codeElement.Value.First(), EmbeddedDataReader.ReadInt32(59128) != 0);
                }
                else if (codeElement.Key.Equals(StringResources.ReadString(9614)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycle), StringResources.ReadString(9614), GetFunctionParameter<int>(codeElement.Key, codeElement.Value.First().Value));
                    BothHolder63.SetFlag(codeElement.Value.First(), EmbeddedDataReader.ReadInt32(59132) != 0);
                }
                else if (codeElement.Key.Equals(StringResources.ReadString(9101)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycle), StringResources.ReadString(9101), GetFunctionParameter<int>(codeElement.Key, codeElement.Value.First().Value));
                    BothHolder63.SetFlag(codeElement.Value.First(), EmbeddedDataReader.ReadInt32(59136) != 0);
                }
                else if (codeElement.Key.Equals(StringResources.ReadString(9003)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycle), StringResources.ReadString(9003), GetFunctionParameter<int>(codeElement.Key, codeElement.Value.First().Value));
                    BothHolder63.SetFlag(codeElement.Value.First(), EmbeddedDataReader.ReadInt32(59140) != 0);
                }
                else if (codeElement.Key.Equals(StringResources.ReadString(1480)))
                {
                    // The ninth branch reads its flag at 59112 + 8 × 4 = 59144, keeping the fixed
                    // 4-byte stride between branches.
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycle), StringResources.ReadString(1480), GetFunctionParameter<int>(codeElement.Key, codeElement.Value.First().Value));
                    BothHolder63.SetFlag(codeElement.Value.First(), EmbeddedDataReader.ReadInt32(59144) != 0);
                }
                else if (codeElement.Key.Equals(StringResources.ReadString(8329)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycle), StringResources.ReadString(8329), GetFunctionParameter<int>(codeElement.Key, codeElement.Value.First().Value));
                    BothHolder63.SetFlag(codeElement.Value.First(), EmbeddedDataReader.ReadInt32(59148) != 0);
                }
                else if (codeElement.Key.Equals(StringResources.ReadString(8332)))
                {
                    // The last branch uses offset 59152, which is 59112 + 10 × 4, so the eleven
                    // flag slots lie in one contiguous run of 44 bytes.
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycle), StringResources.ReadString(8332), GetFunctionParameter<int>(codeElement.Key, codeElement.Value.First().Value));
                    BothHolder63.SetFlag(codeElement.Value.First(), EmbeddedDataReader.ReadInt32(59152) != 0);
                }
            }
        }
    }
}
