/*
 * Copies parsed parameter values onto a G956_HelicoidalGearHobbing function, one dictionary entry
 * at a time. Each entry's key is compared with resource strings from StringResources; on a match,
 * the key's first code element is converted to int or double by GetFunctionParameter and stored
 * under that same resource name through ParameterSetter on DateRange.AsCycle of the function. The
 * same element then gets a BothHolder63 flag taken from an embedded Int32. Keys that match no
 * resource string are skipped without error.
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
    /// <summary>
    /// Defines the <see cref="PtoLanguageBase" />.
    /// </summary>
    public partial class PtoLanguageBase
    {
        #region Functions

        /// <summary>
        /// Update the function parameters.
        /// </summary>
        /// <param name="functionInterpreter">The function interpreter.</param>
        /// <param name="functionValues">The function values.</param>
        /// <param name="context">The context.</param>
        private void ApplyHelicoidalGearHobbingParameters(IInterpretableFunction functionInterpreter, IDictionary<string, List<SyntaxAnalyserCodeElement>> functionValues, ProgramContext context)
        {
            // The explicit cast throws InvalidCastException if the interpreter passed in is not a
            // G956_HelicoidalGearHobbing, so callers must only route that function type here.
            G956_HelicoidalGearHobbing function = (G956_HelicoidalGearHobbing)functionInterpreter;

            // Every entry runs through three independent checks in turn: a seven-branch else-if
            // chain, a single if, and a ten-branch else-if chain. A match in an earlier group does
            // not stop the later groups from being tested.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> keyValue in functionValues)
            {
                // Keys are compared with ordinal string equality, so a key differing only in case
                // or surrounding whitespace matches nothing and is silently ignored.
                if (keyValue.Key == StringResources.ReadString(4852))
                {
                    // Only the first element of the value list is used; any further elements are
                    // ignored. First throws InvalidOperationException when the list is empty.
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(4852), GetFunctionParameter<int>(keyValue.Key, ParameterValueWrapper.Wrap(keyValue.Value.First())));
                    // The flag is true whenever the embedded Int32 is nonzero. Across the 18
                    // branches the read argument rises by 4 per branch, from 17452 to 17520, so
                    // any branch added or reordered must keep its read aligned with its position.
                    BothHolder63.SetFlag(keyValue.Value.First(), EmbeddedDataReader.ReadInt32(17452) != 0);
                }
                else if (keyValue.Key == StringResources.ReadString(4855))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(4855), GetFunctionParameter<int>(keyValue.Key, ParameterValueWrapper.Wrap(keyValue.Value.First())));
                    BothHolder63.SetFlag(keyValue.Value.First(), EmbeddedDataReader.ReadInt32(17456) != 0);
                }
                else if (keyValue.Key == StringResources.ReadString(9000))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(9000), GetFunctionParameter<int>(keyValue.Key, ParameterValueWrapper.Wrap(keyValue.Value.First())));
                    BothHolder63.SetFlag(keyValue.Value.First(), EmbeddedDataReader.ReadInt32(17460) != 0);
                }
                else if (keyValue.Key == StringResources.ReadString(9089))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(9089), GetFunctionParameter<int>(keyValue.Key, ParameterValueWrapper.Wrap(keyValue.Value.First())));
                    BothHolder63.SetFlag(keyValue.Value.First(), EmbeddedDataReader.ReadInt32(17464) != 0);
                }
                else if (keyValue.Key == StringResources.ReadString(8338))
                {
                    // From this branch the value is requested as double rather than int. The type
                    // given to GetFunctionParameter must match what the parameter expects, so
                    // moving a key between groups means changing this type argument too.
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(8338), GetFunctionParameter<double>(keyValue.Key, ParameterValueWrapper.Wrap(keyValue.Value.First())));
                    BothHolder63.SetFlag(keyValue.Value.First(), EmbeddedDataReader.ReadInt32(17468) != 0);
                }
                else if (keyValue.Key == StringResources.ReadString(9074))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(9074), GetFunctionParameter<double>(keyValue.Key, ParameterValueWrapper.Wrap(keyValue.Value.First())));
                    BothHolder63.SetFlag(keyValue.Value.First(), EmbeddedDataReader.ReadInt32(17472) != 0);
                }
                else if (keyValue.Key == StringResources.ReadString(9077))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(9077), GetFunctionParameter<double>(keyValue.Key, ParameterValueWrapper.Wrap(keyValue.Value.First())));
                    BothHolder63.SetFlag(keyValue.Value.First(), EmbeddedDataReader.ReadInt32(17476) != 0);
                }

                // This lone if stands outside both chains, so it is still tested after one of the
                // first seven keys has already matched.
                if (keyValue.Key == StringResources.ReadString(9080))
                {
                    // Requested as double, like the four branches before it.
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(9080), GetFunctionParameter<double>(keyValue.Key, ParameterValueWrapper.Wrap(keyValue.Value.First())));
                    BothHolder63.SetFlag(keyValue.Value.First(), EmbeddedDataReader.ReadInt32(17480) != 0);
                }

                // This starts a new chain, so it is tested whether or not the single check above
                // matched; within this chain, at most one branch runs per entry.
                if (keyValue.Key == StringResources.ReadString(9083))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(9083), GetFunctionParameter<double>(keyValue.Key, ParameterValueWrapper.Wrap(keyValue.Value.First())));
                    BothHolder63.SetFlag(keyValue.Value.First(), EmbeddedDataReader.ReadInt32(17484) != 0);
                }
                else if (keyValue.Key == StringResources.ReadString(7801))
                {
                    // Switches back to int for this key and for the four branches that follow it
                    // in this chain, apart from the double branch next in line.
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(7801), GetFunctionParameter<int>(keyValue.Key, ParameterValueWrapper.Wrap(keyValue.Value.First())));
                    BothHolder63.SetFlag(keyValue.Value.First(), EmbeddedDataReader.ReadInt32(17488) != 0);
                }
                else if (keyValue.Key == StringResources.ReadString(9101))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(9101), GetFunctionParameter<double>(keyValue.Key, ParameterValueWrapper.Wrap(keyValue.Value.First())));
                    BothHolder63.SetFlag(keyValue.Value.First(), EmbeddedDataReader.ReadInt32(17492) != 0);
                }
                else if (keyValue.Key == StringResources.ReadString(9003))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(9003), GetFunctionParameter<int>(keyValue.Key, ParameterValueWrapper.Wrap(keyValue.Value.First())));
                    BothHolder63.SetFlag(keyValue.Value.First(), EmbeddedDataReader.ReadInt32(17496) != 0);
                }
                else if (keyValue.Key == StringResources.ReadString(1480))
                {
                    // Like the other branches, this writes to the function even if an earlier
                    // entry in the dictionary already set the same parameter; whichever entry the
                    // enumeration reaches last decides the stored value.
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(1480), GetFunctionParameter<int>(keyValue.Key, ParameterValueWrapper.Wrap(keyValue.Value.First())));
                    BothHolder63.SetFlag(keyValue.Value.First(), EmbeddedDataReader.ReadInt32(17500) != 0);
                }
                else if (keyValue.Key == StringResources.ReadString(8329))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(8329), GetFunctionParameter<int>(keyValue.Key, ParameterValueWrapper.Wrap(keyValue.Value.First())));
                    BothHolder63.SetFlag(keyValue.Value.First(), EmbeddedDataReader.ReadInt32(17504) != 0);
                }
                else if (keyValue.Key == StringResources.ReadString(8332))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(8332), GetFunctionParameter<int>(keyValue.Key, ParameterValueWrapper.Wrap(keyValue.Value.First())));
                    BothHolder63.SetFlag(keyValue.Value.First(), EmbeddedDataReader.ReadInt32(17508) != 0);
                }
                else if (keyValue.Key == StringResources.ReadString(2879))
                {
                    // The last three branches all request doubles.
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(2879), GetFunctionParameter<double>(keyValue.Key, ParameterValueWrapper.Wrap(keyValue.Value.First())));
                    BothHolder63.SetFlag(keyValue.Value.First(), EmbeddedDataReader.ReadInt32(17512) != 0);
                }
                else if (keyValue.Key == StringResources.ReadString(2873))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(2873), GetFunctionParameter<double>(keyValue.Key, ParameterValueWrapper.Wrap(keyValue.Value.First())));
                    BothHolder63.SetFlag(keyValue.Value.First(), EmbeddedDataReader.ReadInt32(17516) != 0);
                }
                else if (keyValue.Key == StringResources.ReadString(3165))
                {
                    // Final branch in the chain; a new key must be added here with its own
                    // resource string, conversion type and embedded flag read, following the same
                    // pattern.
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(3165), GetFunctionParameter<double>(keyValue.Key, ParameterValueWrapper.Wrap(keyValue.Value.First())));
                    BothHolder63.SetFlag(keyValue.Value.First(), EmbeddedDataReader.ReadInt32(17520) != 0);
                }
            }
        }

        #endregion Functions
    }
}
