/*
 * Fills a dwell or element initialization object from a dictionary of named parameter entries,
 * then supplies defaults for the values the dictionary did not give. Each method casts the
 * incoming function to its concrete type and walks the dictionary, comparing each key against
 * resource strings. On a match, it converts the entry's first code element with
 * GetFunctionParameter, passes the result to a setter delegate and marks that code element through
 * BothHolder63.SetFlag. Keys that match no resource string are left untouched. A second pass then
 * runs each check delegate and, where the condition holds, calls the same setter with a default
 * built from the same resource key.
 */
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
using Singletons;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT26_6
{
    public partial class SwissDT26_6NCEISO : ISOFanucTypeA
    {
        /// <summary>
        /// Handles six keys, all converted as double. Each branch pairs one setter delegate with
        /// one embedded flag value, and the same setter is reused in the default pass below, so
        /// adding a key means extending both the chain and the defaults.
        /// </summary>
        private void AddDwellCodes(IInterpretableFunction element, IDictionary<string, List<SyntaxAnalyserCodeElement>> variableInitialization, ProgramContext context)
        {
            // The cast throws InvalidCastException when element is any other
            // IInterpretableFunction, so only dwell functions may be routed here.
            VariableInitializationDwell dwell = (VariableInitializationDwell)element;
            // Only the first SyntaxAnalyserCodeElement of each list is read, and further entries
            // under the same key are ignored. An empty list makes First throw
            // InvalidOperationException.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> pair in variableInitialization)
            {
                // The else-if chain stops at the first resource string that
                // InstanceHolder992.AreEqual matches to the key, so each entry feeds at most one
                // setter.
                if (InstanceHolder992.AreEqual(pair.Key, StringResources.ReadString(4852)))
                {
                    SelfInstanceHolder089.Invoke(dwell, GetFunctionParameter<double>(pair.Key, ParameterValueWrapper.Wrap(pair.Value.First())));
                    // The flag is read through EmbeddedDataReader.ReadInt32 rather than written as
                    // a constant: any nonzero integer gives true and zero gives false. Each branch
                    // reads its own entry, with indices stepping by four.
                    BothHolder63.SetFlag(pair.Value.First(), EmbeddedDataReader.ReadInt32(58984) != 0);
                }
                else if (InstanceHolder992.AreEqual(pair.Key, StringResources.ReadString(4855)))
                {
                    DwellDoubleSetterB.Invoke(dwell, GetFunctionParameter<double>(pair.Key, ParameterValueWrapper.Wrap(pair.Value.First())));
                    BothHolder63.SetFlag(pair.Value.First(), EmbeddedDataReader.ReadInt32(58988) != 0);
                }
                else if (InstanceHolder992.AreEqual(pair.Key, StringResources.ReadString(2876)))
                {
                    DwellDoubleSetterC.Invoke(dwell, GetFunctionParameter<double>(pair.Key, ParameterValueWrapper.Wrap(pair.Value.First())));
                    BothHolder63.SetFlag(pair.Value.First(), EmbeddedDataReader.ReadInt32(58992) != 0);
                }
                else if (InstanceHolder992.AreEqual(pair.Key, StringResources.ReadString(9000)))
                {
                    TokenHolder33.Invoke(dwell, GetFunctionParameter<double>(pair.Key, ParameterValueWrapper.Wrap(pair.Value.First())));
                    BothHolder63.SetFlag(pair.Value.First(), EmbeddedDataReader.ReadInt32(58996) != 0);
                }
                else if (InstanceHolder992.AreEqual(pair.Key, StringResources.ReadString(9089)))
                {
                    InstanceHolder0623.Invoke(dwell, GetFunctionParameter<double>(pair.Key, ParameterValueWrapper.Wrap(pair.Value.First())));
                    BothHolder63.SetFlag(pair.Value.First(), EmbeddedDataReader.ReadInt32(59000) != 0);
                }
                else if (InstanceHolder992.AreEqual(pair.Key, StringResources.ReadString(8338)))
                {
                    SingletonHolder063.Invoke(dwell, GetFunctionParameter<double>(pair.Key, ParameterValueWrapper.Wrap(pair.Value.First())));
                    BothHolder63.SetFlag(pair.Value.First(), EmbeddedDataReader.ReadInt32(59004) != 0);
                }
            }
            // For each of the six values, the result of a check delegate is passed to
            // SelfHolder0052.Negate. The setter runs with InstanceHolder0745.CreateDefaultValue
            // for the loop's key only when Negate returns false. Check and setter pairs must stay
            // aligned: here InstanceHolder1106 guards SelfInstanceHolder089.
            if (!SelfHolder0052.Negate(InstanceHolder1106.Invoke(dwell)))
            {
                SelfInstanceHolder089.Invoke(dwell, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(4852)));
            }
            if (!SelfHolder0052.Negate(InstanceHolder894.Invoke(dwell)))
            {
                DwellDoubleSetterB.Invoke(dwell, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(4855)));
            }
            if (!SelfHolder0052.Negate(DwellPresenceCheckC.Invoke(dwell)))
            {
                DwellDoubleSetterC.Invoke(dwell, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(2876)));
            }
            if (!SelfHolder0052.Negate(TokenHolder52.Invoke(dwell)))
            {
                TokenHolder33.Invoke(dwell, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(9000)));
            }
            if (!SelfHolder0052.Negate(SingletonHolder0255.Invoke(dwell)))
            {
                InstanceHolder0623.Invoke(dwell, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(9089)));
            }
            if (!SelfHolder0052.Negate(InstanceHolder0253.Invoke(dwell)))
            {
                SingletonHolder063.Invoke(dwell, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(8338)));
            }
        }
        /// <summary>
        /// Handles three keys that reuse the first three resource keys of the dwell path: the first
        /// is converted as double, the second and third as int.
        /// </summary>
        private void AddElementCodes(IInterpretableFunction element, IDictionary<string, List<SyntaxAnalyserCodeElement>> variableInitialization, ProgramContext context)
        {
            // As in the dwell path, the cast requires a VariableInitializationElement, and each
            // entry contributes only its first code element.
            VariableInitializationElement initialization = (VariableInitializationElement)element;
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> pair in variableInitialization)
            {
                if (InstanceHolder992.AreEqual(pair.Key, StringResources.ReadString(4852)))
                {
                    InstanceHolder0106.Invoke(initialization, GetFunctionParameter<double>(pair.Key, ParameterValueWrapper.Wrap(pair.Value.First())));
                    BothHolder63.SetFlag(pair.Value.First(), EmbeddedDataReader.ReadInt32(59008) != 0);
                }
                else if (InstanceHolder992.AreEqual(pair.Key, StringResources.ReadString(4855)))
                {
                    // This is the same resource key as the dwell's second parameter, but here
                    // GetFunctionParameter is asked for an int rather than a double.
                    InstanceHolder089.Invoke(initialization, GetFunctionParameter<int>(pair.Key, ParameterValueWrapper.Wrap(pair.Value.First())));
                    BothHolder63.SetFlag(pair.Value.First(), EmbeddedDataReader.ReadInt32(59012) != 0);
                }
                else if (InstanceHolder992.AreEqual(pair.Key, StringResources.ReadString(2876)))
                {
                    StaticHolder020.Invoke(initialization, GetFunctionParameter<int>(pair.Key, ParameterValueWrapper.Wrap(pair.Value.First())));
                    BothHolder63.SetFlag(pair.Value.First(), EmbeddedDataReader.ReadInt32(59016) != 0);
                }
            }
            // The first default comes from InstanceHolder0745.CreateDefaultValue as in the dwell
            // path, while the second and third below come from
            // InstanceHolder0774.CreateDefaultToolSet.
            if (!SelfHolder0052.Negate(TokenHolder94.Invoke(initialization)))
            {
                InstanceHolder0106.Invoke(initialization, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(4852)));
            }
            if (!SelfHolder0052.Negate(InstanceHolder0155.Invoke(initialization)))
            {
                // This default for the int setter InstanceHolder089 is built from the same
                // resource key that its loop branch matches.
                InstanceHolder089.Invoke(initialization, InstanceHolder0774.CreateDefaultToolSet(StringResources.ReadString(4855)));
            }
            if (!SelfHolder0052.Negate(ElementPresenceCheckC.Invoke(initialization)))
            {
                StaticHolder020.Invoke(initialization, InstanceHolder0774.CreateDefaultToolSet(StringResources.ReadString(2876)));
            }
        }
    }
}
