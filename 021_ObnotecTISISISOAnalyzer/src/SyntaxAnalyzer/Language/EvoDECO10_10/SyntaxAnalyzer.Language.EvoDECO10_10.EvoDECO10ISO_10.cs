/*
 * Fills a CallAxisForSwitching function object from parsed code elements for the EvoDECO10ISO_10
 * language. AddAxisSwitchingCalls first walks the dictionary of code elements. For each key that
 * matches one of seven resource strings, it stores the integer parameter from that key's first
 * element into the matching target on the call and flags that element from embedded data. After
 * the loop, seven checks run over the same targets in the same order, and each target whose check
 * fails receives a default built from its resource string.
 */
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.AxisSwitching;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.EvoDECO10_10
{
    public partial class EvoDECO10ISO_10 : TMCISOLanguageSwissMachine4Channel
    {
        /// <summary>
        /// Changes the object passed as f in place and returns nothing, so callers see the result
        /// only through f itself.
        /// </summary>
        private void AddAxisSwitchingCalls(Functions.IInterpretableFunction f, IDictionary<string, List<SyntaxAnalyserCodeElement>> codeElements, Obnotec.TISIS.ISOAnalyzer.Data.ProgramContext context)
        {
            // The direct cast throws InvalidCastException for any other IInterpretableFunction, so
            // only axis-switching functions may be routed here.
            CallAxisForSwitching callAxis = (CallAxisForSwitching)f;
            // The if-else chain lets each key hit at most one of the seven branches, and keys that
            // match none are skipped without error. If several keys compare equal to the same
            // resource string, that branch runs once per key, in dictionary enumeration order.
            foreach (var codeElement in codeElements)
            {
                if (ServiceLocator.InstanceHolder992.AreEqual(codeElement.Key, ServiceLocator.StringResources.GetMessage(2879)))
                {
                    // Only the first element of the list is read, and First() throws
                    // InvalidOperationException when a matching key maps to an empty list.
                    // GetFunctionParameter<int> turns the wrapped element into the integer handed
                    // to the setter for this branch.
                    ServiceLocator.AxisParameterSetter.Invoke(callAxis, GetFunctionParameter<int>(codeElement.Key, ServiceLocator.ParameterValueWrapper.Wrap(codeElement.Value.First())));
                    // Each branch reads its own embedded integer. Any nonzero value sets the flag
                    // to true and zero sets it to false, always on the same first element whose
                    // value was just used.
                    ServiceLocator.BothHolder63.SetFlag(codeElement.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(36188) != 0);
                }
                else if (ServiceLocator.InstanceHolder992.AreEqual(codeElement.Key, ServiceLocator.StringResources.GetMessage(2873)))
                {
                    ServiceLocator.InstanceHolder0746.Invoke(callAxis, GetFunctionParameter<int>(codeElement.Key, ServiceLocator.ParameterValueWrapper.Wrap(codeElement.Value.First())));
                    ServiceLocator.BothHolder63.SetFlag(codeElement.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(36192) != 0);
                }
                else if (ServiceLocator.InstanceHolder992.AreEqual(codeElement.Key, ServiceLocator.StringResources.GetMessage(3165)))
                {
                    ServiceLocator.SingletonHolder0295.Invoke(callAxis, GetFunctionParameter<int>(codeElement.Key, ServiceLocator.ParameterValueWrapper.Wrap(codeElement.Value.First())));
                    ServiceLocator.BothHolder63.SetFlag(codeElement.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(36196) != 0);
                }
                else if (ServiceLocator.InstanceHolder992.AreEqual(codeElement.Key, ServiceLocator.StringResources.GetMessage(4852)))
                {
                    ServiceLocator.ThemeBundle.Invoke(callAxis, GetFunctionParameter<int>(codeElement.Key, ServiceLocator.ParameterValueWrapper.Wrap(codeElement.Value.First())));
                    ServiceLocator.BothHolder63.SetFlag(codeElement.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(36200) != 0);
                }
                else if (ServiceLocator.InstanceHolder992.AreEqual(codeElement.Key, ServiceLocator.StringResources.GetMessage(4855)))
                {
                    ServiceLocator.StaticHolder121.Invoke(callAxis, GetFunctionParameter<int>(codeElement.Key, ServiceLocator.ParameterValueWrapper.Wrap(codeElement.Value.First())));
                    ServiceLocator.BothHolder63.SetFlag(codeElement.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(36204) != 0);
                }
                else if (ServiceLocator.InstanceHolder992.AreEqual(codeElement.Key, ServiceLocator.StringResources.GetMessage(2876)))
                {
                    ServiceLocator.StaticHolder088.Invoke(callAxis, GetFunctionParameter<int>(codeElement.Key, ServiceLocator.ParameterValueWrapper.Wrap(codeElement.Value.First())));
                    ServiceLocator.BothHolder63.SetFlag(codeElement.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(36208) != 0);
                }
                else if (ServiceLocator.InstanceHolder992.AreEqual(codeElement.Key, ServiceLocator.StringResources.GetMessage(9098)))
                {
                    ServiceLocator.TaskHolder.Invoke(callAxis, GetFunctionParameter<int>(codeElement.Key, ServiceLocator.ParameterValueWrapper.Wrap(codeElement.Value.First())));
                    ServiceLocator.BothHolder63.SetFlag(codeElement.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(36212) != 0);
                }
            }
            // The defaults run only after the loop, so values taken from code elements are already
            // on the call object when each check reads it. Each of these seven blocks mirrors one
            // loop branch with the same resource string. Its default is applied when Negate
            // returns false for the check's result.
            if (!ServiceLocator.SelfHolder0052.Negate(ServiceLocator.AxisSwitchFirstCheck.Invoke(callAxis)))
            {
                // CreateDefaultToolSet builds the fallback from the same resource string that
                // selects the matching loop branch. This keeps explicit and default values tied to
                // one key.
                ServiceLocator.AxisParameterSetter.Invoke(callAxis, ServiceLocator.InstanceHolder0774.CreateDefaultToolSet(ServiceLocator.StringResources.GetMessage(2879)));
            }
            if (!ServiceLocator.SelfHolder0052.Negate(ServiceLocator.Holder105.Invoke(callAxis)))
            {
                ServiceLocator.InstanceHolder0746.Invoke(callAxis, ServiceLocator.InstanceHolder0774.CreateDefaultToolSet(ServiceLocator.StringResources.GetMessage(2873)));
            }
            if (!ServiceLocator.SelfHolder0052.Negate(ServiceLocator.SelfHolder004.Invoke(callAxis)))
            {
                ServiceLocator.SingletonHolder0295.Invoke(callAxis, ServiceLocator.InstanceHolder0774.CreateDefaultToolSet(ServiceLocator.StringResources.GetMessage(3165)));
            }
            if (!ServiceLocator.SelfHolder0052.Negate(ServiceLocator.InstanceHolder1224.Invoke(callAxis)))
            {
                ServiceLocator.ThemeBundle.Invoke(callAxis, ServiceLocator.InstanceHolder0774.CreateDefaultToolSet(ServiceLocator.StringResources.GetMessage(4852)));
            }
            if (!ServiceLocator.SelfHolder0052.Negate(ServiceLocator.ColorHolder.Invoke(callAxis)))
            {
                ServiceLocator.StaticHolder121.Invoke(callAxis, ServiceLocator.InstanceHolder0774.CreateDefaultToolSet(ServiceLocator.StringResources.GetMessage(4855)));
            }
            if (!ServiceLocator.SelfHolder0052.Negate(ServiceLocator.SelfInstanceHolder033.Invoke(callAxis)))
            {
                ServiceLocator.StaticHolder088.Invoke(callAxis, ServiceLocator.InstanceHolder0774.CreateDefaultToolSet(ServiceLocator.StringResources.GetMessage(2876)));
            }
            // Like the six blocks above, this check is independent, so a fallback applied earlier
            // does not skip it. Every one of the seven targets is checked on each call.
            if (!ServiceLocator.SelfHolder0052.Negate(ServiceLocator.AxisHomeGetter.Invoke(callAxis)))
            {
                ServiceLocator.TaskHolder.Invoke(callAxis, ServiceLocator.InstanceHolder0774.CreateDefaultToolSet(ServiceLocator.StringResources.GetMessage(9098)));
            }

        }
    }
}
