/*
 * Copies the parameter words of one parsed program block onto a G954_ExternalThreadWhirling
 * function. Each block key that names a known parameter is matched without regard to case,
 * converted by GetFunctionParameter to int or double, and stored in the function's PropertyGroup
 * under the property of the same name. YD, XST, RU, YE, XE and FR are read as int; X, P, Z, RMP
 * and HPS are read as double. The code reads only the first element of each key's list, and only
 * that element's first value, and it marks that element as used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    public partial class PtoLanguageBase : ISOLanguageBase
    {
        /// <summary>
        /// The context argument is not read here; the result is entirely in the side effects on
        /// function and on the block's elements.
        /// </summary>
        private void ApplyCycleParameters2(IInterpretableFunction function, IDictionary<string, List<SyntaxAnalyserCodeElement>> block, ProgramContext context)
        {
            // The cast throws InvalidCastException if the function is of any other type.
            var function2 = (G954_ExternalThreadWhirling)function;
            using (var enumerator = block.GetEnumerator())
            {
                // The ifs are independent, with no else between them, so every key is tested
                // against all eleven names. A key matching none is skipped and its elements keep
                // their IsUsed state. If the dictionary holds two keys that differ only in case,
                // both match, and the one enumerated later overwrites the earlier value.
                while (enumerator.MoveNext())
                {
                    var keyValuePair = enumerator.Current;
                    if (keyValuePair.Key.Equals("YD", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // First() throws on an empty element list or an empty Values list. Any
                        // elements after the first are ignored.
                        function2.PropertyGroup.SetValue(nameof(function2.YD), GetFunctionParameter<int>(keyValuePair.Key, keyValuePair.Value.First().Values.First()));
                        // IsUsed is set only after SetValue returns, so if the conversion throws,
                        // the element stays unmarked.
                        keyValuePair.Value.First().IsUsed = true;
                    }
                    if (keyValuePair.Key.Equals("XST", StringComparison.InvariantCultureIgnoreCase))
                    {
                        function2.PropertyGroup.SetValue(nameof(function2.XST), GetFunctionParameter<int>(keyValuePair.Key, keyValuePair.Value.First().Values.First()));
                        keyValuePair.Value.First().IsUsed = true;
                    }
                    // Equals compares the whole string, so a key such as XST or XE does not also
                    // match X.
                    if (keyValuePair.Key.Equals("X", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // X is converted as double, unlike XST and XE, which are converted as int.
                        function2.PropertyGroup.SetValue(nameof(function2.X), GetFunctionParameter<double>(keyValuePair.Key, keyValuePair.Value.First().Values.First()));
                        keyValuePair.Value.First().IsUsed = true;
                    }
                    if (keyValuePair.Key.Equals("P", StringComparison.InvariantCultureIgnoreCase))
                    {
                        function2.PropertyGroup.SetValue(nameof(function2.P), GetFunctionParameter<double>(keyValuePair.Key, keyValuePair.Value.First().Values.First()));
                        keyValuePair.Value.First().IsUsed = true;
                    }
                    if (keyValuePair.Key.Equals("RU", StringComparison.InvariantCultureIgnoreCase))
                    {
                        function2.PropertyGroup.SetValue(nameof(function2.RU), GetFunctionParameter<int>(keyValuePair.Key, keyValuePair.Value.First().Values.First()));
                        keyValuePair.Value.First().IsUsed = true;
                    }
                    if (keyValuePair.Key.Equals("Z", StringComparison.InvariantCultureIgnoreCase))
                    {
                        function2.PropertyGroup.SetValue(nameof(function2.Z), GetFunctionParameter<double>(keyValuePair.Key, keyValuePair.Value.First().Values.First()));
                        keyValuePair.Value.First().IsUsed = true;
                    }
                    if (keyValuePair.Key.Equals("YE", StringComparison.InvariantCultureIgnoreCase))
                    {
                        function2.PropertyGroup.SetValue(nameof(function2.YE), GetFunctionParameter<int>(keyValuePair.Key, keyValuePair.Value.First().Values.First()));
                        keyValuePair.Value.First().IsUsed = true;
                    }
                    if (keyValuePair.Key.Equals("XE", StringComparison.InvariantCultureIgnoreCase))
                    {
                        function2.PropertyGroup.SetValue(nameof(function2.XE), GetFunctionParameter<int>(keyValuePair.Key, keyValuePair.Value.First().Values.First()));
                        keyValuePair.Value.First().IsUsed = true;
                    }
                    if (keyValuePair.Key.Equals("FR", StringComparison.InvariantCultureIgnoreCase))
                    {
                        function2.PropertyGroup.SetValue(nameof(function2.FR), GetFunctionParameter<int>(keyValuePair.Key, keyValuePair.Value.First().Values.First()));
                        keyValuePair.Value.First().IsUsed = true;
                    }
                    if (keyValuePair.Key.Equals("RMP", StringComparison.InvariantCultureIgnoreCase))
                    {
                        function2.PropertyGroup.SetValue(nameof(function2.RMP), GetFunctionParameter<double>(keyValuePair.Key, keyValuePair.Value.First().Values.First()));
                        keyValuePair.Value.First().IsUsed = true;
                    }
                    if (keyValuePair.Key.Equals("HPS", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // HPS is the last name checked. Adding a parameter needs a new branch here
                        // with the matching type argument.
                        function2.PropertyGroup.SetValue(nameof(function2.HPS), GetFunctionParameter<double>(keyValuePair.Key, keyValuePair.Value.First().Values.First()));
                        keyValuePair.Value.First().IsUsed = true;
                    }
                }
            }
        }
    }
}
