/*
 * Copies the parsed words of a G976 block onto the parameters of its cycle object. The caller's
 * dictionary of code elements, keyed by word, is walked once. Each key equal to one of eight
 * resource strings stores a typed value on the cycle and then sets a flag on that key's first
 * element. Keys matching none of the strings are skipped without error.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.Interpolator;
using Singletons;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    public abstract partial class TMCISOLanguageBase : ISOFanucTypeC
    {
        /// <summary>
        /// _ProgramContext is accepted but not read here. The function must be a
        /// G976_PP_InternalHelicoidalMillingCycle, and every matched key must have at least one
        /// element.
        /// </summary>
        public void DecodeG976Function(
            IInterpretableFunction _Function,
            IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements,
            ProgramContext _ProgramContext)
        {
            // This is a direct cast, so any other function type throws InvalidCastException
            // instead of being skipped.
            var Function = (G976_PP_InternalHelicoidalMillingCycle)_Function;

            // Dictionary keys are unique, so each branch runs at most once per call and no
            // parameter is set twice here.
            foreach (var item in _SyntaxCodeElements)
            {
                // String == compares by ordinal value. The resource string is read again for each
                // branch tested, so a late key causes several lookups.
                if (item.Key == StringResources.ReadString(4855))
                {
                    // The whole list is passed along with its wrapped first element, and the value
                    // is converted to int. First() throws InvalidOperationException on an empty
                    // list.
                    ParameterSetter.SetParameter(DateRange.AsCycle(Function), StringResources.ReadString(4855), GetFunctionParameter<int>(
                        item.Value, ParameterValueWrapper.Wrap(item.Value.First())));
                    // The flag is true when the stored integer is non-zero. Each branch reads a
                    // different stored entry.
                    BothHolder63.SetFlag(item.Value.First(), EmbeddedDataReader.ReadInt32(23384) != 0);
                }
                else if (item.Key == StringResources.ReadString(9089))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(Function), StringResources.ReadString(9089), GetFunctionParameter<int>(
                        item.Value, ParameterValueWrapper.Wrap(item.Value.First())));
                    BothHolder63.SetFlag(item.Value.First(), EmbeddedDataReader.ReadInt32(23388) != 0);
                }
                else if (item.Key == StringResources.ReadString(8338))
                {
                    // This key's value is read as a double. Of the eight keys, three are read as
                    // int and five as double.
                    ParameterSetter.SetParameter(DateRange.AsCycle(Function), StringResources.ReadString(8338), GetFunctionParameter<double>(
                        item.Value, ParameterValueWrapper.Wrap(item.Value.First())));
                    BothHolder63.SetFlag(item.Value.First(), EmbeddedDataReader.ReadInt32(23392) != 0);
                }
                else if (item.Key == StringResources.ReadString(9098))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(Function), StringResources.ReadString(9098), GetFunctionParameter<int>(
                        item.Value, ParameterValueWrapper.Wrap(item.Value.First())));
                    BothHolder63.SetFlag(item.Value.First(), EmbeddedDataReader.ReadInt32(23396) != 0);
                }
                else if (item.Key == StringResources.ReadString(8329))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(Function), StringResources.ReadString(8329), GetFunctionParameter<double>(
                        item.Value, ParameterValueWrapper.Wrap(item.Value.First())));
                    BothHolder63.SetFlag(item.Value.First(), EmbeddedDataReader.ReadInt32(23400) != 0);
                }
                else if (item.Key == StringResources.ReadString(8335))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(Function), StringResources.ReadString(8335), GetFunctionParameter<double>(
                        item.Value, ParameterValueWrapper.Wrap(item.Value.First())));
                    BothHolder63.SetFlag(item.Value.First(), EmbeddedDataReader.ReadInt32(23404) != 0);
                }
                else if (item.Key == StringResources.ReadString(2879))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(Function), StringResources.ReadString(2879), GetFunctionParameter<double>(
                        item.Value, ParameterValueWrapper.Wrap(item.Value.First())));
                    BothHolder63.SetFlag(item.Value.First(), EmbeddedDataReader.ReadInt32(23408) != 0);
                }
                else if (item.Key == StringResources.ReadString(3165))
                {
                    // This is the last branch and no else follows, so an unmatched key leaves the
                    // cycle unchanged.
                    ParameterSetter.SetParameter(DateRange.AsCycle(Function), StringResources.ReadString(3165), GetFunctionParameter<double>(
                        item.Value, ParameterValueWrapper.Wrap(item.Value.First())));
                    BothHolder63.SetFlag(item.Value.First(), EmbeddedDataReader.ReadInt32(23412) != 0);
                }
            }
        }
    }
}
