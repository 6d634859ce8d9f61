/*
 * Applies the parameters parsed for a rigid tapping cycle call to the cycle object. Each named
 * parameter group is matched against a fixed set of ten names held in the string resources. On a
 * match, its first code element is converted to a typed value and written onto the cycle, and that
 * element is then marked with a flag read from embedded data. Keys that match none of the names
 * are passed over without effect. The method is one part of the partial language class and relies
 * on the class's generic GetFunctionParameter converter.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.Interpolator;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    public partial class PtoLanguageBase : ISOLanguageBase
    {
        /// <summary>
        /// Writes each recognised parameter onto the given function's cycle. The dictionary's
        /// iteration order decides the order of the writes, and each key is tested against the
        /// names in turn, so only its first matching branch runs.
        /// </summary>
        private void ApplyCycleParameters(IInterpretableFunction function, IDictionary<string, List<SyntaxAnalyserCodeElement>> parameters, ProgramContext context)
        {
            // The direct cast throws InvalidCastException if a function of another type is passed,
            // so callers must route only rigid tapping functions here.
            G984_RigidTapping rigidTapping = (G984_RigidTapping)function;
            foreach (var pair in parameters)
            {
                // Only the first element of each list is read below; an empty list makes First
                // throw InvalidOperationException.
                List<SyntaxAnalyserCodeElement> elements = pair.Value;

                // The name is fetched from the string resources once for the comparison and again
                // as the parameter name, so the key tested and the key written come from the same
                // resource entry.
                if (Singletons.InstanceHolder992.AreEqual(pair.Key, Singletons.StringResources.ReadString(7801)))
                {
                    Singletons.ParameterSetter.SetParameter(Singletons.DateRange.AsCycle(rigidTapping), Singletons.StringResources.ReadString(7801), GetFunctionParameter<double>(pair.Key, Singletons.ParameterValueWrapper.Wrap(elements.First())));
                    // After the value is stored, the source element gets a boolean flag, true when
                    // the embedded integer at this branch's offset is nonzero. Each branch reads
                    // its own offset, four above the previous branch's.
                    Singletons.BothHolder63.SetFlag(elements.First(), Singletons.EmbeddedDataReader.ReadInt32(18648) != 0);
                }
                else if (Singletons.InstanceHolder992.AreEqual(pair.Key, Singletons.StringResources.ReadString(8338)))
                {
                    Singletons.ParameterSetter.SetParameter(Singletons.DateRange.AsCycle(rigidTapping), Singletons.StringResources.ReadString(8338), GetFunctionParameter<double>(pair.Key, Singletons.ParameterValueWrapper.Wrap(elements.First())));
                    Singletons.BothHolder63.SetFlag(elements.First(), Singletons.EmbeddedDataReader.ReadInt32(18652) != 0);
                }
                else if (Singletons.InstanceHolder992.AreEqual(pair.Key, Singletons.StringResources.ReadString(9003)))
                {
                    Singletons.ParameterSetter.SetParameter(Singletons.DateRange.AsCycle(rigidTapping), Singletons.StringResources.ReadString(9003), GetFunctionParameter<double>(pair.Key, Singletons.ParameterValueWrapper.Wrap(elements.First())));
                    Singletons.BothHolder63.SetFlag(elements.First(), Singletons.EmbeddedDataReader.ReadInt32(18656) != 0);
                }
                else if (Singletons.InstanceHolder992.AreEqual(pair.Key, Singletons.StringResources.ReadString(9000)))
                {
                    Singletons.ParameterSetter.SetParameter(Singletons.DateRange.AsCycle(rigidTapping), Singletons.StringResources.ReadString(9000), GetFunctionParameter<double>(pair.Key, Singletons.ParameterValueWrapper.Wrap(elements.First())));
                    Singletons.BothHolder63.SetFlag(elements.First(), Singletons.EmbeddedDataReader.ReadInt32(18660) != 0);
                }
                else if (Singletons.InstanceHolder992.AreEqual(pair.Key, Singletons.StringResources.ReadString(2876)))
                {
                    Singletons.ParameterSetter.SetParameter(Singletons.DateRange.AsCycle(rigidTapping), Singletons.StringResources.ReadString(2876), GetFunctionParameter<double>(pair.Key, Singletons.ParameterValueWrapper.Wrap(elements.First())));
                    Singletons.BothHolder63.SetFlag(elements.First(), Singletons.EmbeddedDataReader.ReadInt32(18664) != 0);
                }
                else if (Singletons.InstanceHolder992.AreEqual(pair.Key, Singletons.StringResources.ReadString(2879)))
                {
                    Singletons.ParameterSetter.SetParameter(Singletons.DateRange.AsCycle(rigidTapping), Singletons.StringResources.ReadString(2879), GetFunctionParameter<double>(pair.Key, Singletons.ParameterValueWrapper.Wrap(elements.First())));
                    Singletons.BothHolder63.SetFlag(elements.First(), Singletons.EmbeddedDataReader.ReadInt32(18668) != 0);
                }
                else if (Singletons.InstanceHolder992.AreEqual(pair.Key, Singletons.StringResources.ReadString(2873)))
                {
                    Singletons.ParameterSetter.SetParameter(Singletons.DateRange.AsCycle(rigidTapping), Singletons.StringResources.ReadString(2873), GetFunctionParameter<double>(pair.Key, Singletons.ParameterValueWrapper.Wrap(elements.First())));
                    Singletons.BothHolder63.SetFlag(elements.First(), Singletons.EmbeddedDataReader.ReadInt32(18672) != 0);
                }
                else if (Singletons.InstanceHolder992.AreEqual(pair.Key, Singletons.StringResources.ReadString(3165)))
                {
                    Singletons.ParameterSetter.SetParameter(Singletons.DateRange.AsCycle(rigidTapping), Singletons.StringResources.ReadString(3165), GetFunctionParameter<double>(pair.Key, Singletons.ParameterValueWrapper.Wrap(elements.First())));
                    Singletons.BothHolder63.SetFlag(elements.First(), Singletons.EmbeddedDataReader.ReadInt32(18676) != 0);
                }
                else if (Singletons.InstanceHolder992.AreEqual(pair.Key, Singletons.StringResources.ReadString(9092)))
                {
                    // This branch alone converts its value as int while all the others use double,
                    // so a change to this parameter's type must keep the generic argument in step.
                    Singletons.ParameterSetter.SetParameter(Singletons.DateRange.AsCycle(rigidTapping), Singletons.StringResources.ReadString(9092), GetFunctionParameter<int>(pair.Key, Singletons.ParameterValueWrapper.Wrap(elements.First())));
                    Singletons.BothHolder63.SetFlag(elements.First(), Singletons.EmbeddedDataReader.ReadInt32(18680) != 0);
                }
                else if (Singletons.InstanceHolder992.AreEqual(pair.Key, Singletons.StringResources.ReadString(9095)))
                {
                    Singletons.ParameterSetter.SetParameter(Singletons.DateRange.AsCycle(rigidTapping), Singletons.StringResources.ReadString(9095), GetFunctionParameter<double>(pair.Key, Singletons.ParameterValueWrapper.Wrap(elements.First())));
                    // Last recognised name; a key that gets past this branch sets nothing and
                    // flags nothing.
                    Singletons.BothHolder63.SetFlag(elements.First(), Singletons.EmbeddedDataReader.ReadInt32(18684) != 0);
                }
            }
        }
    }
}
