/*
 * Copies saved groove-turning parameter values onto the cycle of a G971_GrooveTurning function.
 * The method walks each saved key and its code elements, comparing the key with resource strings
 * looked up by id. On a match it reads the key's first element as an int or a double and sets the
 * parameter with the same resource name on the cycle. It also sets a flag on that element, which
 * is true when an embedded integer is non-zero. Keys that match none of the strings are skipped.
 */
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    public partial class PtoLanguageBase : ISOLanguageBase
    {
        private void ApplyGrooveTurningParameters(IInterpretableFunction function, IDictionary<string, List<SyntaxAnalyserCodeElement>> savedItems, ProgramContext programContext)
        {
            // The cast throws InvalidCastException if function is not a G971_GrooveTurning. An
            // empty savedItems leaves the cycle unchanged.
            var grooveTurning = (G971_GrooveTurning)function;

            // Every branch calls this local helper. nameId gives the parameter name to set, and
            // the caller matches the key against the same id. flagId chooses the embedded integer
            // for the flag, and T chooses whether the element is read as an int or a double.
            void ApplyValue<T>(KeyValuePair<string, List<SyntaxAnalyserCodeElement>> item, int nameId, int flagId)
            {
                var cycle = DateRange.AsCycle(grooveTurning);
                // Only the first saved element of a key is used. First throws
                // InvalidOperationException if the list is empty.
                var element = item.Value.First();
                ParameterSetter.SetParameter(cycle, StringResources.ReadString(nameId), GetFunctionParameter<T>(item.Key, ParameterValueWrapper.Wrap(element)));
                // The flag is true when the embedded integer is non-zero, so 1 gives true and 0
                // gives false.
                BothHolder63.SetFlag(element, EmbeddedDataReader.ReadInt32(flagId) != 0);
            }

            foreach (var keyValue in savedItems)
            {
                // Each key is compared with a freshly read resource string. The first match in
                // this chain ends the chain, and each branch uses one id for both the key string
                // and the parameter name.
                if (keyValue.Key == StringResources.ReadString(4852))
                {
                    // With T as int, the saved element is read as a whole number before it is set
                    // on the cycle.
                    ApplyValue<int>(keyValue, 4852, 17928);
                }
                else if (keyValue.Key == StringResources.ReadString(4855))
                {
                    ApplyValue<double>(keyValue, 4855, 17932);
                }
                else if (keyValue.Key == StringResources.ReadString(2876))
                {
                    ApplyValue<double>(keyValue, 2876, 17936);
                }
                else if (keyValue.Key == StringResources.ReadString(9000))
                {
                    ApplyValue<int>(keyValue, 9000, 17940);
                }
                else if (keyValue.Key == StringResources.ReadString(9089))
                {
                    ApplyValue<double>(keyValue, 9089, 17944);
                }
                else if (keyValue.Key == StringResources.ReadString(8338))
                {
                    ApplyValue<double>(keyValue, 8338, 17948);
                }
                else if (keyValue.Key == StringResources.ReadString(9074))
                {
                    ApplyValue<double>(keyValue, 9074, 17952);
                }
                else if (keyValue.Key == StringResources.ReadString(9077))
                {
                    ApplyValue<double>(keyValue, 9077, 17956);
                }

                // This test starts a separate check instead of continuing the chain above, so it
                // runs even when an earlier branch has already matched.
                if (keyValue.Key == StringResources.ReadString(9080))
                {
                    ApplyValue<double>(keyValue, 9080, 17960);
                }

                // A third independent chain starts here and covers the remaining keys. A key that
                // matches none of them has no effect.
                if (keyValue.Key == StringResources.ReadString(9083))
                {
                    ApplyValue<double>(keyValue, 9083, 17964);
                }
                else if (keyValue.Key == StringResources.ReadString(9086))
                {
                    ApplyValue<int>(keyValue, 9086, 17968);
                }
                else if (keyValue.Key == StringResources.ReadString(7801))
                {
                    ApplyValue<double>(keyValue, 7801, 17972);
                }
                else if (keyValue.Key == StringResources.ReadString(9092))
                {
                    ApplyValue<double>(keyValue, 9092, 17976);
                }
                else if (keyValue.Key == StringResources.ReadString(9095))
                {
                    ApplyValue<int>(keyValue, 9095, 17980);
                }
                else if (keyValue.Key == StringResources.ReadString(9614))
                {
                    ApplyValue<double>(keyValue, 9614, 17984);
                }
                else if (keyValue.Key == StringResources.ReadString(9098))
                {
                    ApplyValue<double>(keyValue, 9098, 17988);
                }
                else if (keyValue.Key == StringResources.ReadString(9101))
                {
                    ApplyValue<int>(keyValue, 9101, 17992);
                }
                else if (keyValue.Key == StringResources.ReadString(9003))
                {
                    ApplyValue<int>(keyValue, 9003, 17996);
                }
                else if (keyValue.Key == StringResources.ReadString(1480))
                {
                    ApplyValue<double>(keyValue, 1480, 18000);
                }
                else if (keyValue.Key == StringResources.ReadString(8329))
                {
                    ApplyValue<double>(keyValue, 8329, 18004);
                }
                else if (keyValue.Key == StringResources.ReadString(8332))
                {
                    ApplyValue<int>(keyValue, 8332, 18008);
                }
                else if (keyValue.Key == StringResources.ReadString(8335))
                {
                    ApplyValue<double>(keyValue, 8335, 18012);
                }
                else if (keyValue.Key == StringResources.ReadString(2879))
                {
                    ApplyValue<double>(keyValue, 2879, 18016);
                }
                else if (keyValue.Key == StringResources.ReadString(3165))
                {
                    ApplyValue<double>(keyValue, 3165, 18020);
                }
            }
        }
    }
}
