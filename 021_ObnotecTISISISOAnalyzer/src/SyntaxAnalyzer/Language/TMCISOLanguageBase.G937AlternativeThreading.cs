/*
 * Copies parsed arguments onto a G937_PP_AlternativeThreading cycle. ApplyCycleParameters receives
 * the interpreted function and a map from parameter key to the code elements parsed for that key.
 * It casts the function and walks the map once. Each key equal to one of seventeen resource
 * strings has its value converted by GetFunctionParameter, as a double or an int depending on the
 * branch, and stored through ParameterSetter. The first code element of that entry then gets a
 * flag taken from an embedded integer, and keys that match no branch are skipped without error.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Effects;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using System.Windows;
using Singletons;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    /// <summary>
    /// Clase de base para los lenguajes TMC. Aquí se implementan los métodos comunes para todos los lenguajes TMC.
    /// </summary>
    public abstract partial class TMCISOLanguageBase : ISOFanucTypeC
    {
        /// <summary>
        /// The cycle is changed in place and nothing is returned. Keys are compared with C# string
        /// equality, which is ordinal and case-sensitive, so a key that differs from its resource
        /// string only in case falls through every branch and is ignored.
        /// </summary>
        private void ApplyCycleParameters(IInterpretableFunction function, IDictionary<string, List<SyntaxAnalyserCodeElement>> codeElements, ProgramContext context)
        {
            // This is a direct cast, so a function of any other type raises InvalidCastException
            // before any parameter is set. A null function passes the cast itself.
            var cycle = (G937_PP_AlternativeThreading)function;
            // Entries are visited in the dictionary's enumeration order. Dictionary keys are
            // unique, so each branch runs at most once per call, and for one entry only the first
            // matching branch of the else-if chain runs.
            foreach (var entry in codeElements)
            {
                // On a match, the same resource id is read again for the name passed to
                // SetParameter, so the stored parameter name comes from the resource table rather
                // than from the incoming key.
                if (entry.Key == StringResources.ReadString(4852))
                {
                    // GetFunctionParameter gets the whole element list plus its first element,
                    // wrapped by ParameterValueWrapper. An empty list makes First() throw
                    // InvalidOperationException. This branch converts to double.
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycle), StringResources.ReadString(4852), GetFunctionParameter<double>(entry.Value, ParameterValueWrapper.Wrap(entry.Value.First())));
                    // Flag offsets run from 22568 to 22632 in steps of 4, one per branch in branch
                    // order. Any nonzero stored integer sets the flag to true, and zero sets it to
                    // false.
                    BothHolder63.SetFlag(entry.Value.First(), EmbeddedDataReader.ReadInt32(22568) != 0);
                }
                else if (entry.Key == StringResources.ReadString(4855))
                {
                    // The type argument differs per branch: this branch and those for ids 9000 and
                    // 9089 read int, while the first branch reads double.
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycle), StringResources.ReadString(4855), GetFunctionParameter<int>(entry.Value, ParameterValueWrapper.Wrap(entry.Value.First())));
                    BothHolder63.SetFlag(entry.Value.First(), EmbeddedDataReader.ReadInt32(22572) != 0);
                }
                else if (entry.Key == StringResources.ReadString(9000))
                {
                    // This is the third branch, so its flag offset is 22568 + 2 × 4 = 22576.
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycle), StringResources.ReadString(9000), GetFunctionParameter<int>(entry.Value, ParameterValueWrapper.Wrap(entry.Value.First())));
                    BothHolder63.SetFlag(entry.Value.First(), EmbeddedDataReader.ReadInt32(22576) != 0);
                }
                else if (entry.Key == StringResources.ReadString(9089))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycle), StringResources.ReadString(9089), GetFunctionParameter<int>(entry.Value, ParameterValueWrapper.Wrap(entry.Value.First())));
                    BothHolder63.SetFlag(entry.Value.First(), EmbeddedDataReader.ReadInt32(22580) != 0);
                }
                else if (entry.Key == StringResources.ReadString(8338))
                {
                    // From this branch through resource id 7801, values are read as double.
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycle), StringResources.ReadString(8338), GetFunctionParameter<double>(entry.Value, ParameterValueWrapper.Wrap(entry.Value.First())));
                    BothHolder63.SetFlag(entry.Value.First(), EmbeddedDataReader.ReadInt32(22584) != 0);
                }
                else if (entry.Key == StringResources.ReadString(9074))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycle), StringResources.ReadString(9074), GetFunctionParameter<double>(entry.Value, ParameterValueWrapper.Wrap(entry.Value.First())));
                    BothHolder63.SetFlag(entry.Value.First(), EmbeddedDataReader.ReadInt32(22588) != 0);
                }
                else if (entry.Key == StringResources.ReadString(9077))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycle), StringResources.ReadString(9077), GetFunctionParameter<double>(entry.Value, ParameterValueWrapper.Wrap(entry.Value.First())));
                    BothHolder63.SetFlag(entry.Value.First(), EmbeddedDataReader.ReadInt32(22592) != 0);
                }
                else if (entry.Key == StringResources.ReadString(9080))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycle), StringResources.ReadString(9080), GetFunctionParameter<double>(entry.Value, ParameterValueWrapper.Wrap(entry.Value.First())));
                    BothHolder63.SetFlag(entry.Value.First(), EmbeddedDataReader.ReadInt32(22596) != 0);
                }
                else if (entry.Key == StringResources.ReadString(9083))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycle), StringResources.ReadString(9083), GetFunctionParameter<double>(entry.Value, ParameterValueWrapper.Wrap(entry.Value.First())));
                    BothHolder63.SetFlag(entry.Value.First(), EmbeddedDataReader.ReadInt32(22600) != 0);
                }
                else if (entry.Key == StringResources.ReadString(9086))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycle), StringResources.ReadString(9086), GetFunctionParameter<double>(entry.Value, ParameterValueWrapper.Wrap(entry.Value.First())));
                    BothHolder63.SetFlag(entry.Value.First(), EmbeddedDataReader.ReadInt32(22604) != 0);
                }
                else if (entry.Key == StringResources.ReadString(7801))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycle), StringResources.ReadString(7801), GetFunctionParameter<double>(entry.Value, ParameterValueWrapper.Wrap(entry.Value.First())));
                    BothHolder63.SetFlag(entry.Value.First(), EmbeddedDataReader.ReadInt32(22608) != 0);
                }
                else if (entry.Key == StringResources.ReadString(9095))
                {
                    // The ids 9095, 9098, 9003 and 1480 switch back to int conversion.
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycle), StringResources.ReadString(9095), GetFunctionParameter<int>(entry.Value, ParameterValueWrapper.Wrap(entry.Value.First())));
                    BothHolder63.SetFlag(entry.Value.First(), EmbeddedDataReader.ReadInt32(22612) != 0);
                }
                else if (entry.Key == StringResources.ReadString(9098))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycle), StringResources.ReadString(9098), GetFunctionParameter<int>(entry.Value, ParameterValueWrapper.Wrap(entry.Value.First())));
                    BothHolder63.SetFlag(entry.Value.First(), EmbeddedDataReader.ReadInt32(22616) != 0);
                }
                else if (entry.Key == StringResources.ReadString(9003))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycle), StringResources.ReadString(9003), GetFunctionParameter<int>(entry.Value, ParameterValueWrapper.Wrap(entry.Value.First())));
                    BothHolder63.SetFlag(entry.Value.First(), EmbeddedDataReader.ReadInt32(22620) != 0);
                }
                else if (entry.Key == StringResources.ReadString(1480))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycle), StringResources.ReadString(1480), GetFunctionParameter<int>(entry.Value, ParameterValueWrapper.Wrap(entry.Value.First())));
                    BothHolder63.SetFlag(entry.Value.First(), EmbeddedDataReader.ReadInt32(22624) != 0);
                }
                else if (entry.Key == StringResources.ReadString(2879))
                {
                    // The last two branches, ids 2879 and 3165, read doubles again.
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycle), StringResources.ReadString(2879), GetFunctionParameter<double>(entry.Value, ParameterValueWrapper.Wrap(entry.Value.First())));
                    BothHolder63.SetFlag(entry.Value.First(), EmbeddedDataReader.ReadInt32(22628) != 0);
                }
                else if (entry.Key == StringResources.ReadString(3165))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycle), StringResources.ReadString(3165), GetFunctionParameter<double>(entry.Value, ParameterValueWrapper.Wrap(entry.Value.First())));
                    // This is the seventeenth and last branch, with offset 22568 + 16 × 4 = 22632.
                    // A key not matched here or by any earlier branch leaves the cycle and its
                    // code elements untouched.
                    BothHolder63.SetFlag(entry.Value.First(), EmbeddedDataReader.ReadInt32(22632) != 0);
                }
            }
        }
    }
}
