/*
 * Reads the parameters of a G800 block into a variable initialization function object, then fills
 * in defaults for any values left unset. The loop matches each syntax element key against resource
 * strings and stores the first element's parsed value through a matching holder's Set. It also
 * marks that element with a flag read from embedded data. After the loop, each value is read back
 * through a Get accessor, and a default is written when Negate of it returns false. One extra key
 * is handled only when the function is a VariableInitializationPart.
 */
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.InitializePart;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13HP_ISO_A
{
    public partial class SwissDT13HP_ISO_A : ISOFanucTypeA
    {
        /// <summary>
        /// _SyntaxCodeElements maps each parameter key to its parsed elements, and only the first
        /// element of each list is used. Keys that match no branch are ignored. _ProgramContext is
        /// not read here.
        /// </summary>
        protected void DecodeG800Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // This is a direct cast, so a function that is not a VariableInitializationPartBase
            // throws InvalidCastException before any value is set.
            var VarInitFctBase = (VariableInitializationPartBase)_Function;

            // Keys are compared in a fixed order, and at most one branch runs per entry. An empty
            // element list makes First() throw InvalidOperationException.
            foreach (var SCE in _SyntaxCodeElements)
            {
                if (SCE.Key == StringResources.ReadString(4852))
                {
                    // The value is parsed as a double, keyed by the parameter name, and stored on
                    // VarInitFctBase.
                    SingletonHolder04.Set(VarInitFctBase, GetFunctionParameter<double>(SCE.Key, ParameterValueWrapper.Wrap(SCE.Value.First())));

                    // The same element is flagged using an embedded integer, where nonzero means
                    // true. Each key reads its own offset.
                    BothHolder63.SetFlag(SCE.Value.First(), EmbeddedDataReader.ReadInt32(67920) != 0);
                }
                else if (SCE.Key == StringResources.ReadString(4855))
                {
                    SingletonHolder009.Set(VarInitFctBase, GetFunctionParameter<double>(SCE.Key, ParameterValueWrapper.Wrap(SCE.Value.First())));

                    BothHolder63.SetFlag(SCE.Value.First(), EmbeddedDataReader.ReadInt32(67924) != 0);
                }
                else if (SCE.Key == StringResources.ReadString(2876))
                {
                    SelfHolder0602.Set(VarInitFctBase, GetFunctionParameter<double>(SCE.Key, ParameterValueWrapper.Wrap(SCE.Value.First())));

                    BothHolder63.SetFlag(SCE.Value.First(), EmbeddedDataReader.ReadInt32(67928) != 0);
                }
                else if (SCE.Key == StringResources.ReadString(9000))
                {
                    InstanceHolder532.Set(VarInitFctBase, GetFunctionParameter<double>(SCE.Key, ParameterValueWrapper.Wrap(SCE.Value.First())));

                    BothHolder63.SetFlag(SCE.Value.First(), EmbeddedDataReader.ReadInt32(67932) != 0);
                }
                else if (SCE.Key == StringResources.ReadString(9089))
                {
                    CameraHolder.Set(VarInitFctBase, GetFunctionParameter<double>(SCE.Key, ParameterValueWrapper.Wrap(SCE.Value.First())));

                    BothHolder63.SetFlag(SCE.Value.First(), EmbeddedDataReader.ReadInt32(67936) != 0);
                }
                else if (SCE.Key == StringResources.ReadString(8338))
                {
                    SingletonHolder98.Set(VarInitFctBase, GetFunctionParameter<double>(SCE.Key, ParameterValueWrapper.Wrap(SCE.Value.First())));

                    BothHolder63.SetFlag(SCE.Value.First(), EmbeddedDataReader.ReadInt32(67940) != 0);
                }
                else if (SCE.Key == StringResources.ReadString(9077))
                {
                    SingletonHolder037.Set(VarInitFctBase, GetFunctionParameter<double>(SCE.Key, ParameterValueWrapper.Wrap(SCE.Value.First())));

                    BothHolder63.SetFlag(SCE.Value.First(), EmbeddedDataReader.ReadInt32(67944) != 0);
                }
                else if (SCE.Key == StringResources.ReadString(9080))
                {
                    // This key and the next one are parsed as int rather than double. Their
                    // defaults below come from CreateDefaultToolSet instead of CreateDefaultValue.
                    ComboBox.Set(VarInitFctBase, GetFunctionParameter<int>(SCE.Key, ParameterValueWrapper.Wrap(SCE.Value.First())));

                    BothHolder63.SetFlag(SCE.Value.First(), EmbeddedDataReader.ReadInt32(67948) != 0);
                }
                else if (SCE.Key == StringResources.ReadString(9083))
                {
                    InstanceHolder1079.Set(VarInitFctBase, GetFunctionParameter<int>(SCE.Key, ParameterValueWrapper.Wrap(SCE.Value.First())));

                    BothHolder63.SetFlag(SCE.Value.First(), EmbeddedDataReader.ReadInt32(67952) != 0);
                }
                else if (_Function is VariableInitializationPart)
                {
                    // This key is checked only after all the shared keys have failed to match, and
                    // only for the VariableInitializationPart subtype. For other function types
                    // the key is ignored.
                    if (SCE.Key == StringResources.ReadString(9074))
                    {
                        VariableInitializationSetter.Set(_Function as VariableInitializationPart, GetFunctionParameter<double>(SCE.Key, ParameterValueWrapper.Wrap(SCE.Value.First())));

                        BothHolder63.SetFlag(SCE.Value.First(), EmbeddedDataReader.ReadInt32(67956) != 0);
                    }
                }
            }

            // The defaults run after the loop, so parsed values are written first and then tested.
            // The value is read through a different accessor than the one that set it. A default
            // is written only when Negate returns false, which overwrites whatever the loop
            // stored.
            if (!SelfHolder0052.Negate(BarDiameterLookup.Get(VarInitFctBase)))
                SingletonHolder04.Set(VarInitFctBase, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(4852)));

            if (!SelfHolder0052.Negate(InstanceHolder1097.Get(VarInitFctBase)))
                SingletonHolder009.Set(VarInitFctBase, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(4855)));

            if (!SelfHolder0052.Negate(InstanceHolder0152.Get(VarInitFctBase)))
                SelfHolder0602.Set(VarInitFctBase, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(2876)));

            if (!SelfHolder0052.Negate(CacheHolder.Get(VarInitFctBase)))
                InstanceHolder532.Set(VarInitFctBase, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(9000)));

            if (!SelfHolder0052.Negate(TokenHolder74.Get(VarInitFctBase)))
                CameraHolder.Set(VarInitFctBase, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(9089)));

            if (!SelfHolder0052.Negate(InstanceHolder245.Get(VarInitFctBase)))
                SingletonHolder98.Set(VarInitFctBase, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(8338)));

            if (!SelfHolder0052.Negate(SingletonHolder0502.Get(VarInitFctBase)))
                SingletonHolder037.Set(VarInitFctBase, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(9077)));

            // These two int parameters get a default tool set built from their resource key.
            if (!SelfHolder0052.Negate(InstanceHolder63.Get(VarInitFctBase)))
                ComboBox.Set(VarInitFctBase, InstanceHolder0774.CreateDefaultToolSet(StringResources.ReadString(9080)));

            if (!SelfHolder0052.Negate(InstanceHolder442.Get(VarInitFctBase)))
                InstanceHolder1079.Set(VarInitFctBase, InstanceHolder0774.CreateDefaultToolSet(StringResources.ReadString(9083)));

            // This mirrors the loop's subtype branch. The extra default applies only to a
            // VariableInitializationPart.
            if (_Function is VariableInitializationPart)
            {
                var VIP = _Function as VariableInitializationPart;

                // VIP is non-null here because the type test above has already passed.
                if (!SelfHolder0052.Negate(InstanceHolder222.Get(VIP)))
                    VariableInitializationSetter.Set(VIP, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(9074)));
            }
        }
    }
}
