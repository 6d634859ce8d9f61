/*
 * Binds parsed arguments to a G977_Pecking function object for the PtoLanguageBase syntax
 * analyzer. Each argument name in the supplied dictionary is compared with names from
 * StringResources, and a matching argument's first code element is converted to int or double and
 * stored on the function's cycle view through ParameterSetter. Right after each store, a flag on
 * that same code element is set from an Int32 read through EmbeddedDataReader. Names that match no
 * branch are skipped without any effect.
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
        /// <summary>
        /// The context parameter is not read in this body; the tornado argument must be a
        /// G977_Pecking, and ObjectList maps an argument name to the code elements parsed for it.
        /// </summary>
        private void BindFunctionParameters(IInterpretableFunction tornado, IDictionary<string, List<SyntaxAnalyserCodeElement>> ObjectList, ProgramContext context)
        {
            // The cast throws InvalidCastException for any other function type, so this binder
            // must only be chosen for G977_Pecking calls.
            G977_Pecking tapping = (G977_Pecking)tornado;

            // Entries are handled in the dictionary's enumeration order, and each key is bound on
            // its own, so one key's result does not depend on another's.
            foreach (var storm in ObjectList)
            {
                // The else-if chain means a key is bound at most once, by the first branch whose
                // resource string equals it; adding a name means adding a branch with its own type
                // and flag offset.
                if (storm.Key == StringResources.ReadString(4852))
                {
                    // Only the first element of the list is converted; later elements for the same
                    // name are ignored, and an empty list makes First() throw
                    // InvalidOperationException before anything is stored for that key.
                    ParameterSetter.SetParameter(DateRange.AsCycle(tapping), StringResources.ReadString(4852), GetFunctionParameter<int>(storm.Key, ParameterValueWrapper.Wrap(storm.Value.First())));
                    // The flag is written after the parameter, so if the conversion in
                    // GetFunctionParameter throws, the element's flag is left unchanged; the flag
                    // is true only when the embedded Int32 is nonzero.
                    BothHolder63.SetFlag(storm.Value.First(), EmbeddedDataReader.ReadInt32(18384) != 0);
                }
                else if (storm.Key == StringResources.ReadString(2879))
                {
                    // This branch and most others convert to double; the int branches are the ones
                    // at 4852, 7801 and 9092.
                    ParameterSetter.SetParameter(DateRange.AsCycle(tapping), StringResources.ReadString(2879), GetFunctionParameter<double>(storm.Key, ParameterValueWrapper.Wrap(storm.Value.First())));
                    // Embedded offsets rise by 4 from one branch to the next, one Int32 slot per
                    // name, running from 18384 to 18444 across the sixteen branches.
                    BothHolder63.SetFlag(storm.Value.First(), EmbeddedDataReader.ReadInt32(18388) != 0);
                }
                else if (storm.Key == StringResources.ReadString(3165))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(tapping), StringResources.ReadString(3165), GetFunctionParameter<double>(storm.Key, ParameterValueWrapper.Wrap(storm.Value.First())));
                    BothHolder63.SetFlag(storm.Value.First(), EmbeddedDataReader.ReadInt32(18392) != 0);
                }
                else if (storm.Key == StringResources.ReadString(8338))
                {
                    // Each branch passes the same resource string to SetParameter that it matched,
                    // so the stored parameter name equals the dictionary key.
                    ParameterSetter.SetParameter(DateRange.AsCycle(tapping), StringResources.ReadString(8338), GetFunctionParameter<double>(storm.Key, ParameterValueWrapper.Wrap(storm.Value.First())));
                    BothHolder63.SetFlag(storm.Value.First(), EmbeddedDataReader.ReadInt32(18396) != 0);
                }
                else if (storm.Key == StringResources.ReadString(9074))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(tapping), StringResources.ReadString(9074), GetFunctionParameter<double>(storm.Key, ParameterValueWrapper.Wrap(storm.Value.First())));
                    BothHolder63.SetFlag(storm.Value.First(), EmbeddedDataReader.ReadInt32(18400) != 0);
                }
                else if (storm.Key == StringResources.ReadString(9077))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(tapping), StringResources.ReadString(9077), GetFunctionParameter<double>(storm.Key, ParameterValueWrapper.Wrap(storm.Value.First())));
                    BothHolder63.SetFlag(storm.Value.First(), EmbeddedDataReader.ReadInt32(18404) != 0);
                }
                else if (storm.Key == StringResources.ReadString(9080))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(tapping), StringResources.ReadString(9080), GetFunctionParameter<double>(storm.Key, ParameterValueWrapper.Wrap(storm.Value.First())));
                    BothHolder63.SetFlag(storm.Value.First(), EmbeddedDataReader.ReadInt32(18408) != 0);
                }
                else if (storm.Key == StringResources.ReadString(9083))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(tapping), StringResources.ReadString(9083), GetFunctionParameter<double>(storm.Key, ParameterValueWrapper.Wrap(storm.Value.First())));
                    BothHolder63.SetFlag(storm.Value.First(), EmbeddedDataReader.ReadInt32(18412) != 0);
                }
                else if (storm.Key == StringResources.ReadString(7801))
                {
                    // An int branch: GetFunctionParameter<int> converts the wrapped element, and
                    // the parameter is stored on the cycle view like the double ones.
                    ParameterSetter.SetParameter(DateRange.AsCycle(tapping), StringResources.ReadString(7801), GetFunctionParameter<int>(storm.Key, ParameterValueWrapper.Wrap(storm.Value.First())));
                    BothHolder63.SetFlag(storm.Value.First(), EmbeddedDataReader.ReadInt32(18416) != 0);
                }
                else if (storm.Key == StringResources.ReadString(9098))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(tapping), StringResources.ReadString(9098), GetFunctionParameter<double>(storm.Key, ParameterValueWrapper.Wrap(storm.Value.First())));
                    BothHolder63.SetFlag(storm.Value.First(), EmbeddedDataReader.ReadInt32(18420) != 0);
                }
                else if (storm.Key == StringResources.ReadString(9101))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(tapping), StringResources.ReadString(9101), GetFunctionParameter<double>(storm.Key, ParameterValueWrapper.Wrap(storm.Value.First())));
                    BothHolder63.SetFlag(storm.Value.First(), EmbeddedDataReader.ReadInt32(18424) != 0);
                }
                else if (storm.Key == StringResources.ReadString(9003))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(tapping), StringResources.ReadString(9003), GetFunctionParameter<double>(storm.Key, ParameterValueWrapper.Wrap(storm.Value.First())));
                    BothHolder63.SetFlag(storm.Value.First(), EmbeddedDataReader.ReadInt32(18428) != 0);
                }
                else if (storm.Key == StringResources.ReadString(1480))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(tapping), StringResources.ReadString(1480), GetFunctionParameter<double>(storm.Key, ParameterValueWrapper.Wrap(storm.Value.First())));
                    // The offset here, 18432, is 18384 plus 12 steps of 4, matching this branch's
                    // position as the thirteenth in the chain.
                    BothHolder63.SetFlag(storm.Value.First(), EmbeddedDataReader.ReadInt32(18432) != 0);
                }
                else if (storm.Key == StringResources.ReadString(8329))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(tapping), StringResources.ReadString(8329), GetFunctionParameter<double>(storm.Key, ParameterValueWrapper.Wrap(storm.Value.First())));
                    BothHolder63.SetFlag(storm.Value.First(), EmbeddedDataReader.ReadInt32(18436) != 0);
                }
                else if (storm.Key == StringResources.ReadString(9092))
                {
                    // The last int-typed branch; a change of type here must also fit whatever
                    // reads this parameter from the cycle.
                    ParameterSetter.SetParameter(DateRange.AsCycle(tapping), StringResources.ReadString(9092), GetFunctionParameter<int>(storm.Key, ParameterValueWrapper.Wrap(storm.Value.First())));
                    BothHolder63.SetFlag(storm.Value.First(), EmbeddedDataReader.ReadInt32(18440) != 0);
                }
                else if (storm.Key == StringResources.ReadString(9095))
                {
                    // Final branch, offset 18444; a key that reaches past it matches nothing and
                    // is left unbound with no error.
                    ParameterSetter.SetParameter(DateRange.AsCycle(tapping), StringResources.ReadString(9095), GetFunctionParameter<double>(storm.Key, ParameterValueWrapper.Wrap(storm.Value.First())));
                    BothHolder63.SetFlag(storm.Value.First(), EmbeddedDataReader.ReadInt32(18444) != 0);
                }
            }
        }
    }
}
