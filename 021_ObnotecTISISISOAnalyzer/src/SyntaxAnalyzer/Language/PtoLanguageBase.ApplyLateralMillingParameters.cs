/*
 * Copies syntax-analysed argument groups onto a G981_LateralMillingCycle.
 * ApplyLateralMillingParameters walks the grouped dictionary and compares each key against a fixed
 * set of resource strings. On a match it converts the first element of that group to an int or a
 * double, stores it on the cycle under the same string, and then sets a flag on that element
 * through BothHolder63. Keys outside the set are passed over with no effect.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    public partial class PtoLanguageBase : ISOLanguageBase
    {
        /// <summary>
        /// GroupedRawData maps a parameter name to the code elements collected for it. The method
        /// only reads it, and writes only to the cycle and to the flag of the first element of each
        /// matched group.
        /// </summary>
        private void ApplyLateralMillingParameters(IInterpretableFunction function,
            IDictionary<string, List<SyntaxAnalyserCodeElement>> GroupedRawData, ProgramContext programContext)
        {
            // This is a direct cast, so any other IInterpretableFunction throws
            // InvalidCastException here, before any group is read.
            G981_LateralMillingCycle g981 = (G981_LateralMillingCycle)function;
            // The enumerator is driven by hand inside try/finally, which behaves like a foreach.
            // It is disposed even when a conversion below throws midway, and parameters set before
            // that point stay set.
            var enumerator = GroupedRawData.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    // Dictionary keys are unique, so each branch below fires at most once per
                    // call, and the enumeration order decides the order in which parameters are
                    // set.
                    var kvp = enumerator.Current;

                    // Each test fetches its resource string again, so a key that matches nothing
                    // causes thirteen lookups. Only the first element of a group is used: First()
                    // throws InvalidOperationException on an empty list, and later elements are
                    // ignored.
                    if (kvp.Key == ServiceLocator.StringResources.GetMessage(4852))
                    {
                        // The element is wrapped and converted by GetFunctionParameter to the type
                        // in angle brackets. It is then set on the cycle view from
                        // DateRange.AsCycle under the same string the key matched, so the key and
                        // the stored name are identical.
                        ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(g981), ServiceLocator.StringResources.GetMessage(4852), GetFunctionParameter<int>(kvp.Key, ServiceLocator.ParameterValueWrapper.Wrap(kvp.Value.First())));
                        // This runs after SetParameter, so a failed conversion leaves the
                        // element's flag unchanged. The flag is true only when the integer read
                        // for this branch is nonzero, and each branch reads its own position.
                        ServiceLocator.BothHolder63.SetFlag(kvp.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(18552) != 0);
                    }
                    else if (kvp.Key == ServiceLocator.StringResources.GetMessage(4855))
                    {
                        ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(g981), ServiceLocator.StringResources.GetMessage(4855), GetFunctionParameter<int>(kvp.Key, ServiceLocator.ParameterValueWrapper.Wrap(kvp.Value.First())));
                        ServiceLocator.BothHolder63.SetFlag(kvp.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(18556) != 0);
                    }
                    else if (kvp.Key == ServiceLocator.StringResources.GetMessage(2876))
                    {
                        // Example: a group under this key holding two elements has only its first
                        // element converted to double and stored. Only that element gets the flag
                        // taken from GetInt(18560) != 0.
                        ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(g981), ServiceLocator.StringResources.GetMessage(2876), GetFunctionParameter<double>(kvp.Key, ServiceLocator.ParameterValueWrapper.Wrap(kvp.Value.First())));
                        ServiceLocator.BothHolder63.SetFlag(kvp.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(18560) != 0);
                    }
                    else if (kvp.Key == ServiceLocator.StringResources.GetMessage(9000))
                    {
                        ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(g981), ServiceLocator.StringResources.GetMessage(9000), GetFunctionParameter<int>(kvp.Key, ServiceLocator.ParameterValueWrapper.Wrap(kvp.Value.First())));
                        ServiceLocator.BothHolder63.SetFlag(kvp.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(18564) != 0);
                    }
                    else if (kvp.Key == ServiceLocator.StringResources.GetMessage(9089))
                    {
                        ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(g981), ServiceLocator.StringResources.GetMessage(9089), GetFunctionParameter<int>(kvp.Key, ServiceLocator.ParameterValueWrapper.Wrap(kvp.Value.First())));
                        ServiceLocator.BothHolder63.SetFlag(kvp.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(18568) != 0);
                    }
                    else if (kvp.Key == ServiceLocator.StringResources.GetMessage(8338))
                    {
                        ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(g981), ServiceLocator.StringResources.GetMessage(8338), GetFunctionParameter<double>(kvp.Key, ServiceLocator.ParameterValueWrapper.Wrap(kvp.Value.First())));
                        ServiceLocator.BothHolder63.SetFlag(kvp.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(18572) != 0);
                    }
                    else if (kvp.Key == ServiceLocator.StringResources.GetMessage(9074))
                    {
                        ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(g981), ServiceLocator.StringResources.GetMessage(9074), GetFunctionParameter<double>(kvp.Key, ServiceLocator.ParameterValueWrapper.Wrap(kvp.Value.First())));
                        ServiceLocator.BothHolder63.SetFlag(kvp.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(18576) != 0);
                    }
                    else if (kvp.Key == ServiceLocator.StringResources.GetMessage(9077))
                    {
                        ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(g981), ServiceLocator.StringResources.GetMessage(9077), GetFunctionParameter<int>(kvp.Key, ServiceLocator.ParameterValueWrapper.Wrap(kvp.Value.First())));
                        ServiceLocator.BothHolder63.SetFlag(kvp.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(18580) != 0);
                    }
                    else if (kvp.Key == ServiceLocator.StringResources.GetMessage(9003))
                    {
                        ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(g981), ServiceLocator.StringResources.GetMessage(9003), GetFunctionParameter<int>(kvp.Key, ServiceLocator.ParameterValueWrapper.Wrap(kvp.Value.First())));
                        ServiceLocator.BothHolder63.SetFlag(kvp.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(18584) != 0);
                    }
                    else if (kvp.Key == ServiceLocator.StringResources.GetMessage(1480))
                    {
                        ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(g981), ServiceLocator.StringResources.GetMessage(1480), GetFunctionParameter<int>(kvp.Key, ServiceLocator.ParameterValueWrapper.Wrap(kvp.Value.First())));
                        ServiceLocator.BothHolder63.SetFlag(kvp.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(18588) != 0);
                    }
                    else if (kvp.Key == ServiceLocator.StringResources.GetMessage(2879))
                    {
                        ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(g981), ServiceLocator.StringResources.GetMessage(2879), GetFunctionParameter<double>(kvp.Key, ServiceLocator.ParameterValueWrapper.Wrap(kvp.Value.First())));
                        ServiceLocator.BothHolder63.SetFlag(kvp.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(18592) != 0);
                    }
                    else if (kvp.Key == ServiceLocator.StringResources.GetMessage(2873))
                    {
                        ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(g981), ServiceLocator.StringResources.GetMessage(2873), GetFunctionParameter<double>(kvp.Key, ServiceLocator.ParameterValueWrapper.Wrap(kvp.Value.First())));
                        ServiceLocator.BothHolder63.SetFlag(kvp.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(18596) != 0);
                    }
                    else if (kvp.Key == ServiceLocator.StringResources.GetMessage(3165))
                    {
                        // This is the last recognised key. A key matching none of the thirteen
                        // strings drops out of the chain with no parameter set and no flag
                        // changed.
                        ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(g981), ServiceLocator.StringResources.GetMessage(3165), GetFunctionParameter<double>(kvp.Key, ServiceLocator.ParameterValueWrapper.Wrap(kvp.Value.First())));
                        ServiceLocator.BothHolder63.SetFlag(kvp.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(18600) != 0);
                    }
                }
            }
            finally
            {
                // This runs on normal completion and when First(), a conversion or SetParameter
                // throws, so the enumerator is released either way while the exception still
                // reaches the caller.
                if (enumerator != null)
                    enumerator.Dispose();
            }
        }
    }
}
