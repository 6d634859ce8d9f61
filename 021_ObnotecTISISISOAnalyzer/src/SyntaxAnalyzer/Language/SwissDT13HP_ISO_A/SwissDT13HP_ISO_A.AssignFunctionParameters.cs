/*
 * Fills the parameters of a variable-initialization function from the tokens that the syntax
 * analyzer grouped by class key, then gives defaults to the slots the second phase finds unset.
 * The first phase matches each dictionary key against ten resource strings: one key is converted
 * to an int, the other nine to doubles. The second phase runs after the whole loop. It checks ten
 * slots in a fixed order and assigns a default, built from the same resource string the first
 * phase matched, to each slot the check reports as unset. The program context parameter is not
 * read here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Data;
using static Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.ISOFanucTypeA;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer;
namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13HP_ISO_A
{
    // the function classes of the Functions.TMCISOLanguageBase namespace (the TMCISOLanguageBase language class would hide it)
    using TMCISOLanguageBase = Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
    /// <summary>
    /// It defines the syntax analyzer for the ISO Fanuc Type A programs dialects for the SwissDT13HP Machine.
    /// </summary>
    public partial class SwissDT13HP_ISO_A : ISOFanucTypeA
    {
        /// <summary>
        /// Applies initialization variables function
        /// </summary>
        /// <param name="pIAFunction">Function</param>
        /// <param name="lIADictionaryTokensByClass">Dictionary containing the tokens by class</param>
        /// <param name="pProgramContext">Program context</param>
        private void AssignFunctionParameters(IInterpretableFunction pIAFunction, System.Collections.Generic.IDictionary<string, List<SyntaxAnalyserCodeElement>> lIADictionaryTokensByClass, ProgramContext pProgramContext)
        {
            // The cast throws InvalidCastException when the function passed in is any other type,
            // so callers must only route variable-initialization functions here.
            TMCISOLanguageBase.VariableInitializationCut variableInitialization = (TMCISOLanguageBase.VariableInitializationCut)pIAFunction;

            // Dictionary keys are unique, so each branch runs at most once per call. Keys that
            // match none of the ten resource strings are skipped silently, and their tokens are
            // neither read nor flagged.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> pair in lIADictionaryTokensByClass)
            {
                // Only the first token of each list is used. Any further tokens under the same key
                // are ignored, and an empty list makes First throw InvalidOperationException.
                if (pair.Key == StringResources.ReadString(4852))
                {
                    // This is the only branch that converts with GetFunctionParameter<int>. The
                    // other nine convert to double, so a value written with a fraction under this
                    // key may not convert the same way.
                    InstanceHolder966.SetValue(variableInitialization, this.GetFunctionParameter<int>(pair.Key, ParameterValueWrapper.Wrap(pair.Value.First())));
                    // Every branch flags the token it consumed with a boolean derived from an
                    // embedded Int32: any nonzero value means true. The ten offsets run from 67960
                    // to 67996 in steps of 4, one consecutive Int32 per branch in source order.
                    BothHolder63.SetFlag(pair.Value.First(), EmbeddedDataReader.ReadInt32(67960) != 0);
                }
                else if (pair.Key == StringResources.ReadString(4855))
                {
                    // The nine double branches follow one pattern: a holder sets the converted
                    // value on the function, then the token is flagged. Adding a key means adding
                    // a branch here, a default check below and a new embedded offset.
                    InstanceHolder78.SetValue(variableInitialization, this.GetFunctionParameter<double>(pair.Key, ParameterValueWrapper.Wrap(pair.Value.First())));
                    BothHolder63.SetFlag(pair.Value.First(), EmbeddedDataReader.ReadInt32(67964) != 0);
                }
                else if (pair.Key == StringResources.ReadString(2876))
                {
                    InstanceHolder823.SetValue(variableInitialization, this.GetFunctionParameter<double>(pair.Key, ParameterValueWrapper.Wrap(pair.Value.First())));
                    BothHolder63.SetFlag(pair.Value.First(), EmbeddedDataReader.ReadInt32(67968) != 0);
                }
                else if (pair.Key == StringResources.ReadString(9000))
                {
                    SingletonHolder0263.SetValue(variableInitialization, this.GetFunctionParameter<double>(pair.Key, ParameterValueWrapper.Wrap(pair.Value.First())));
                    BothHolder63.SetFlag(pair.Value.First(), EmbeddedDataReader.ReadInt32(67972) != 0);
                }
                else if (pair.Key == StringResources.ReadString(9089))
                {
                    InstanceHolder10114.SetValue(variableInitialization, this.GetFunctionParameter<double>(pair.Key, ParameterValueWrapper.Wrap(pair.Value.First())));
                    BothHolder63.SetFlag(pair.Value.First(), EmbeddedDataReader.ReadInt32(67976) != 0);
                }
                else if (pair.Key == StringResources.ReadString(8338))
                {
                    SingletonHolder0092.SetValue(variableInitialization, this.GetFunctionParameter<double>(pair.Key, ParameterValueWrapper.Wrap(pair.Value.First())));
                    BothHolder63.SetFlag(pair.Value.First(), EmbeddedDataReader.ReadInt32(67980) != 0);
                }
                else if (pair.Key == StringResources.ReadString(9077))
                {
                    PacketBuffer.SetValue(variableInitialization, this.GetFunctionParameter<double>(pair.Key, ParameterValueWrapper.Wrap(pair.Value.First())));
                    BothHolder63.SetFlag(pair.Value.First(), EmbeddedDataReader.ReadInt32(67984) != 0);
                }
                else if (pair.Key == StringResources.ReadString(9080))
                {
                    Quartz2.SetValue(variableInitialization, this.GetFunctionParameter<double>(pair.Key, ParameterValueWrapper.Wrap(pair.Value.First())));
                    BothHolder63.SetFlag(pair.Value.First(), EmbeddedDataReader.ReadInt32(67988) != 0);
                }
                else if (pair.Key == StringResources.ReadString(9083))
                {
                    SingletonHolder0665.SetValue(variableInitialization, this.GetFunctionParameter<double>(pair.Key, ParameterValueWrapper.Wrap(pair.Value.First())));
                    BothHolder63.SetFlag(pair.Value.First(), EmbeddedDataReader.ReadInt32(67992) != 0);
                }
                else if (pair.Key == StringResources.ReadString(7801))
                {
                    InstanceHolder464.SetValue(variableInitialization, this.GetFunctionParameter<double>(pair.Key, ParameterValueWrapper.Wrap(pair.Value.First())));
                    BothHolder63.SetFlag(pair.Value.First(), EmbeddedDataReader.ReadInt32(67996) != 0);
                }
            }

            // Each check reads a slot through a getter holder and passes it to
            // SelfHolder0052.Negate. A default is written only when Negate returns false. The
            // getters are named differently from the setters used in the loop, so pairing them
            // relies on those holders.
            if (!SelfHolder0052.Negate(StaticHolder1032.GetValue(variableInitialization)))
            {
                // The first slot gets its default from CreateDefaultToolSet on InstanceHolder0774.
                // The other nine slots use CreateDefaultValue on InstanceHolder0745. In every case
                // the default is keyed by the same resource string as the matching loop branch,
                // here 4852.
                InstanceHolder966.SetValue(variableInitialization, InstanceHolder0774.CreateDefaultToolSet(StringResources.ReadString(4852)));
            }
            if (!SelfHolder0052.Negate(InstanceHolder041.GetValue(variableInitialization)))
            {
                // Because these checks run after the loop, a value parsed from a token is kept
                // unless the check reports the slot as unset. Moving this block before the loop
                // would let parsed values overwrite the defaults instead.
                InstanceHolder78.SetValue(variableInitialization, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(4855)));
            }
            if (!SelfHolder0052.Negate(StaticHolder0962.GetValue(variableInitialization)))
            {
                InstanceHolder823.SetValue(variableInitialization, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(2876)));
            }
            if (!SelfHolder0052.Negate(StaticHolder0912.GetValue(variableInitialization)))
            {
                SingletonHolder0263.SetValue(variableInitialization, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(9000)));
            }
            if (!SelfHolder0052.Negate(SelfInstanceHolder028.GetValue(variableInitialization)))
            {
                InstanceHolder10114.SetValue(variableInitialization, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(9089)));
            }
            if (!SelfHolder0052.Negate(SingletonHolder20.GetValue(variableInitialization)))
            {
                SingletonHolder0092.SetValue(variableInitialization, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(8338)));
            }
            if (!SelfHolder0052.Negate(InstanceHolder1074.GetValue(variableInitialization)))
            {
                PacketBuffer.SetValue(variableInitialization, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(9077)));
            }
            if (!SelfHolder0052.Negate(BothHolder74.GetValue(variableInitialization)))
            {
                Quartz2.SetValue(variableInitialization, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(9080)));
            }
            if (!SelfHolder0052.Negate(Sentinel33.GetValue(variableInitialization)))
            {
                SingletonHolder0665.SetValue(variableInitialization, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(9083)));
            }
            if (!SelfHolder0052.Negate(InstanceHolder954.GetValue(variableInitialization)))
            {
                // This is the last of the ten checks, paired with key 7801. No value is returned,
                // and all results are left as state on the function instance that was passed in.
                InstanceHolder464.SetValue(variableInitialization, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(7801)));
            }
        }
    }
}
