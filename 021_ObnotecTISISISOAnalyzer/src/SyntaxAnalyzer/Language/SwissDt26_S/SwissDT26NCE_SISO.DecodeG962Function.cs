/*
 * Copies recognised parameter values from parsed syntax elements into a HexaLobeMillingCycle. The
 * method walks every entry of the element dictionary and compares its key with twelve strings
 * fetched through StringResources.GetMessage. On a match it converts the entry's first code
 * element to int or double with GetFunctionParameter and passes it to ParameterSetter under the
 * same key string. It then sets a flag on that same element from an integer read by
 * EmbeddedDataReader. Entries whose key matches none of the twelve strings are skipped.
 */
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDt26_S;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDt26_S
{
    public partial class SwissDT26NCE_SISO : ISOFanucTypeA
    {
        /// <summary>
        /// Requires _Function to be a HexaLobeMillingCycle and every matched key to map to a
        /// non-empty list. The order in which parameters reach the cycle follows the dictionary's
        /// enumeration order, not the order of the branches below.
        /// </summary>
        public  void DecodeG962Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // A direct cast, so any other function type throws InvalidCastException before a
            // single entry is read.
            var _LobeMillingCycle = (Obnotec.TISIS.ISOAnalyzer.Functions.Macros.ObnotecCycles.HexaLobeMillingCycle)_Function;

            // The enumerator is driven by hand inside try/finally, which is the same pattern
            // foreach produces.
            var _Entries = _SyntaxCodeElements.GetEnumerator();

            // If a conversion or a setter throws partway, the parameters already set stay on the
            // cycle, and the enumerator is still disposed.
            try
            {
                while (_Entries.MoveNext())
                {
                    var _Entry = _Entries.Current;
                    var _Key = _Entry.Key;
                    // The chain is else-if, so each entry takes at most one branch. Only the first
                    // element of the list is read, and any further elements are ignored. First()
                    // throws on an empty list.
                    if (_Key == StringResources.GetMessage(4852))
                    {
                        // This key and the keys for messages 4855, 9089 and 9074 are converted as
                        // int. The other eight are converted as double.
                        ParameterSetter.SetParameter(DateRange.AsCycle(_LobeMillingCycle), StringResources.GetMessage(4852), GetFunctionParameter<int>(_Key, ParameterValueWrapper.Wrap(_Entry.Value.First())));
                        // Any non-zero stored integer gives true. Each branch reads its own slot,
                        // and the slots step by 4, so the twelfth branch reads 64272 + 4 × 11 =
                        // 64316.
                        BothHolder63.SetFlag(_Entry.Value.First(), EmbeddedDataReader.GetInt(64272) != 0);
                    }
                    else if (_Key == StringResources.GetMessage(4855))
                    {
                        ParameterSetter.SetParameter(DateRange.AsCycle(_LobeMillingCycle), StringResources.GetMessage(4855), GetFunctionParameter<int>(_Key, ParameterValueWrapper.Wrap(_Entry.Value.First())));
                        BothHolder63.SetFlag(_Entry.Value.First(), EmbeddedDataReader.GetInt(64276) != 0);
                    }
                    else if (_Key == StringResources.GetMessage(2876))
                    {
                        // From here the value is converted as double, so a fractional value in the
                        // element is kept rather than truncated.
                        ParameterSetter.SetParameter(DateRange.AsCycle(_LobeMillingCycle), StringResources.GetMessage(2876), GetFunctionParameter<double>(_Key, ParameterValueWrapper.Wrap(_Entry.Value.First())));
                        BothHolder63.SetFlag(_Entry.Value.First(), EmbeddedDataReader.GetInt(64280) != 0);
                    }
                    else if (_Key == StringResources.GetMessage(9000))
                    {
                        ParameterSetter.SetParameter(DateRange.AsCycle(_LobeMillingCycle), StringResources.GetMessage(9000), GetFunctionParameter<double>(_Key, ParameterValueWrapper.Wrap(_Entry.Value.First())));
                        BothHolder63.SetFlag(_Entry.Value.First(), EmbeddedDataReader.GetInt(64284) != 0);
                    }
                    else if (_Key == StringResources.GetMessage(9089))
                    {
                        ParameterSetter.SetParameter(DateRange.AsCycle(_LobeMillingCycle), StringResources.GetMessage(9089), GetFunctionParameter<int>(_Key, ParameterValueWrapper.Wrap(_Entry.Value.First())));
                        BothHolder63.SetFlag(_Entry.Value.First(), EmbeddedDataReader.GetInt(64288) != 0);
                    }
                    else if (_Key == StringResources.GetMessage(8338))
                    {
                        ParameterSetter.SetParameter(DateRange.AsCycle(_LobeMillingCycle), StringResources.GetMessage(8338), GetFunctionParameter<double>(_Key, ParameterValueWrapper.Wrap(_Entry.Value.First())));
                        BothHolder63.SetFlag(_Entry.Value.First(), EmbeddedDataReader.GetInt(64292) != 0);
                    }
                    else if (_Key == StringResources.GetMessage(9074))
                    {
                        ParameterSetter.SetParameter(DateRange.AsCycle(_LobeMillingCycle), StringResources.GetMessage(9074), GetFunctionParameter<int>(_Key, ParameterValueWrapper.Wrap(_Entry.Value.First())));
                        BothHolder63.SetFlag(_Entry.Value.First(), EmbeddedDataReader.GetInt(64296) != 0);
                    }
                    else if (_Key == StringResources.GetMessage(9077))
                    {
                        ParameterSetter.SetParameter(DateRange.AsCycle(_LobeMillingCycle), StringResources.GetMessage(9077), GetFunctionParameter<double>(_Key, ParameterValueWrapper.Wrap(_Entry.Value.First())));
                        BothHolder63.SetFlag(_Entry.Value.First(), EmbeddedDataReader.GetInt(64300) != 0);
                    }
                    else if (_Key == StringResources.GetMessage(9080))
                    {
                        ParameterSetter.SetParameter(DateRange.AsCycle(_LobeMillingCycle), StringResources.GetMessage(9080), GetFunctionParameter<double>(_Key, ParameterValueWrapper.Wrap(_Entry.Value.First())));
                        BothHolder63.SetFlag(_Entry.Value.First(), EmbeddedDataReader.GetInt(64304) != 0);
                    }
                    else if (_Key == StringResources.GetMessage(9083))
                    {
                        ParameterSetter.SetParameter(DateRange.AsCycle(_LobeMillingCycle), StringResources.GetMessage(9083), GetFunctionParameter<double>(_Key, ParameterValueWrapper.Wrap(_Entry.Value.First())));
                        BothHolder63.SetFlag(_Entry.Value.First(), EmbeddedDataReader.GetInt(64308) != 0);
                    }
                    else if (_Key == StringResources.GetMessage(7801))
                    {
                        ParameterSetter.SetParameter(DateRange.AsCycle(_LobeMillingCycle), StringResources.GetMessage(7801), GetFunctionParameter<double>(_Key, ParameterValueWrapper.Wrap(_Entry.Value.First())));
                        BothHolder63.SetFlag(_Entry.Value.First(), EmbeddedDataReader.GetInt(64312) != 0);
                    }
                    else if (_Key == StringResources.GetMessage(3165))
                    {
                        ParameterSetter.SetParameter(DateRange.AsCycle(_LobeMillingCycle), StringResources.GetMessage(3165), GetFunctionParameter<double>(_Key, ParameterValueWrapper.Wrap(_Entry.Value.First())));
                        // This is the last recognised key. A key that falls past this branch
                        // leaves the cycle and the element untouched.
                        BothHolder63.SetFlag(_Entry.Value.First(), EmbeddedDataReader.GetInt(64316) != 0);
                    }
                }
            }
            finally
            {
                // The null check makes disposal safe even if the dictionary returned no
                // enumerator.
                if (_Entries != null) _Entries.Dispose();
            }
        }
    }
}
