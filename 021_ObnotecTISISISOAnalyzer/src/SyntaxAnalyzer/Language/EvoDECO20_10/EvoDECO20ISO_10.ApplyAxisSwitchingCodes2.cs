/*
 * Fills the parameters of an axis-switching call from parsed code elements, then gives defaults to
 * any left unset. The function is cast to CallAxisForSwitching, and that one object is the target
 * of every write. A first pass walks the element dictionary. For each of seven recognised keys, it
 * writes an integer parsed from the key's first element and sets a flag on that element. A second
 * pass runs after the loop and checks seven values on the same object. Wherever a check fails, it
 * assigns a default built from the matching key string.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.AxisSwitching;
using CallAxisForSwitching = Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.AxisSwitching.CallAxisForSwitching;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.EvoDECO20_10
{
    public partial class EvoDECO20ISO_10 : TMCISOLanguageSwissMachine4Channel
    {
        private void ApplyAxisSwitchingCodes2(IInterpretableFunction function, IDictionary<string, List<SyntaxAnalyserCodeElement>> elements,
            ProgramContext programContext)
        {
            // The cast throws InvalidCastException for any other function type, so callers must
            // pass a CallAxisForSwitching.
            CallAxisForSwitching parent = (CallAxisForSwitching)function;

            // Keys that match none of the seven resource strings pass through every branch
            // untouched, and dictionary keys are unique, so each branch runs at most once per
            // call.
            foreach (var element in elements)
            {
                if (element.Key == StringResources.ReadString(2879))
                {
                    // First() throws InvalidOperationException on an empty list, so each
                    // recognised key needs at least one element; any further elements in its list
                    // are ignored.
                    AxisParameterSetter.Set(parent, GetFunctionParameter<int>(element.Key, ParameterValueWrapper.Wrap(element.Value.First())));
                    // The flag is true when the embedded integer is nonzero and false when it is
                    // zero; each branch reads its own offset, 32880 here and rising by 4 per
                    // branch up to 32904.
                    BothHolder63.SetFlag(element.Value.First(), EmbeddedDataReader.ReadInt32(32880) != 0);
                }
                else if (element.Key == StringResources.ReadString(2873))
                {
                    InstanceHolder0746.Set(parent, GetFunctionParameter<int>(element.Key, ParameterValueWrapper.Wrap(element.Value.First())));
                    BothHolder63.SetFlag(element.Value.First(), EmbeddedDataReader.ReadInt32(32884) != 0);
                }
                else if (element.Key == StringResources.ReadString(3165))
                {
                    SingletonHolder0295.Set(parent, GetFunctionParameter<int>(element.Key, ParameterValueWrapper.Wrap(element.Value.First())));
                    BothHolder63.SetFlag(element.Value.First(), EmbeddedDataReader.ReadInt32(32888) != 0);
                }
                else if (element.Key == StringResources.ReadString(4852))
                {
                    ThemeBundle.Set(parent, GetFunctionParameter<int>(element.Key, ParameterValueWrapper.Wrap(element.Value.First())));
                    BothHolder63.SetFlag(element.Value.First(), EmbeddedDataReader.ReadInt32(32892) != 0);
                }
                else if (element.Key == StringResources.ReadString(4855))
                {
                    StaticHolder121.Set(parent, GetFunctionParameter<int>(element.Key, ParameterValueWrapper.Wrap(element.Value.First())));
                    BothHolder63.SetFlag(element.Value.First(), EmbeddedDataReader.ReadInt32(32896) != 0);
                }
                else if (element.Key == StringResources.ReadString(2876))
                {
                    StaticHolder088.Set(parent, GetFunctionParameter<int>(element.Key, ParameterValueWrapper.Wrap(element.Value.First())));
                    BothHolder63.SetFlag(element.Value.First(), EmbeddedDataReader.ReadInt32(32900) != 0);
                }
                else if (element.Key == StringResources.ReadString(9098))
                {
                    TaskHolder.Set(parent, GetFunctionParameter<int>(element.Key, ParameterValueWrapper.Wrap(element.Value.First())));
                    BothHolder63.SetFlag(element.Value.First(), EmbeddedDataReader.ReadInt32(32904) != 0);
                }
            }

            // The fallback checks run only after the whole loop, so they see the object with every
            // parsed value already written; a default is assigned only when Negate of the read
            // value is false.
            if (!SelfHolder0052.Negate(AxisSwitchFirstCheck.Get(parent)))
            {
                // The default is built from the same resource string that selects the matching
                // branch in the loop, tying each fallback to its own key.
                AxisParameterSetter.Set(parent, InstanceHolder0774.CreateDefaultToolSet(StringResources.ReadString(2879)));
            }
            if (!SelfHolder0052.Negate(Holder105.Get(parent)))
            {
                InstanceHolder0746.Set(parent, InstanceHolder0774.CreateDefaultToolSet(StringResources.ReadString(2873)));
            }
            if (!SelfHolder0052.Negate(SelfHolder004.Get(parent)))
            {
                SingletonHolder0295.Set(parent, InstanceHolder0774.CreateDefaultToolSet(StringResources.ReadString(3165)));
            }
            if (!SelfHolder0052.Negate(InstanceHolder1224.Get(parent)))
            {
                ThemeBundle.Set(parent, InstanceHolder0774.CreateDefaultToolSet(StringResources.ReadString(4852)));
            }
            if (!SelfHolder0052.Negate(ColorHolder.Get(parent)))
            {
                StaticHolder121.Set(parent, InstanceHolder0774.CreateDefaultToolSet(StringResources.ReadString(4855)));
            }
            if (!SelfHolder0052.Negate(SelfInstanceHolder033.Get(parent)))
            {
                StaticHolder088.Set(parent, InstanceHolder0774.CreateDefaultToolSet(StringResources.ReadString(2876)));
            }
            // Each of the seven fallbacks is evaluated on its own, in the same order as the loop's
            // branches, so one default never prevents another.
            if (!SelfHolder0052.Negate(AxisHomeGetter.Get(parent)))
            {
                TaskHolder.Set(parent, InstanceHolder0774.CreateDefaultToolSet(StringResources.ReadString(9098)));
            }
        }
    }
}
