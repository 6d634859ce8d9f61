/*
 * Copies the values of a parsed block's parameters onto a management-user-socket cycle.
 * ApplyFunctionParameters walks the parameter dictionary and matches each key against thirteen
 * resource strings. For a match, it converts the first code element of the key's list to an int,
 * or to a double for one key, and passes it to ServiceLocator.ParameterSetter under that same
 * name. It then sets a flag on that element through ServiceLocator.BothHolder63, based on whether
 * an embedded integer is non-zero. Keys that match none of the strings are skipped without error.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT38_5_ISO_A
{
    public partial class SwissDT38_5ISO_A : ISOFanucTypeA
    {
        /// <summary>
        /// Applies the parameters of the block to the management cycle
        /// </summary>
        /// <param name="function"></param>
        /// <param name="parameters"></param>
        /// <param name="programContext"></param>
        private void ApplyFunctionParameters(
            IInterpretableFunction function, 
            IDictionary<string, List<SyntaxAnalyserCodeElement>> parameters, 
            ProgramContext programContext
            )
        {
            // Callers must pass a G949_PP_ManagementUserSocket, because any other
            // IInterpretableFunction throws InvalidCastException here. That happens before any
            // parameter is applied, so nothing is half-written in that case.
            G949_PP_ManagementUserSocket cycle = (G949_PP_ManagementUserSocket)function;
            
            // The enumerator is driven by hand instead of with foreach, and the try/finally below
            // gives the same disposal behaviour. Iteration follows the dictionary's own order, so
            // matching keys are applied to the cycle in that order.
            IEnumerator<KeyValuePair<string, List<SyntaxAnalyserCodeElement>>> enumerator = parameters.GetEnumerator();
            try
            {
                // Each pass handles one key. If a conversion or setter throws, the loop ends, and
                // parameters from earlier passes stay applied to the cycle.
                while (enumerator.MoveNext())
                {
                    KeyValuePair<string, List<SyntaxAnalyserCodeElement>> pair = enumerator.Current;
                    
                    // Keys are compared with ordinal string equality against resource text fetched
                    // for each comparison. A key that differs in casing or spacing falls through
                    // every branch and is ignored. The chain is tried top to bottom, and the first
                    // equal string wins.
                    if (pair.Key == ServiceLocator.StringResources.GetMessage(4852))
                    {
                        // Only the first code element of the list is read, so extra elements are
                        // ignored, and an empty list makes First throw InvalidOperationException.
                        // The cycle goes through DateRange.AsCycle before the setter receives it.
                        // The parameter name passed is the resource string, which equals pair.Key
                        // inside this branch.
                        ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(cycle), ServiceLocator.StringResources.GetMessage(4852), GetFunctionParameter<int>(pair.Key, ServiceLocator.ParameterValueWrapper.Wrap(pair.Value.First())));
                        // The flag goes on the same element that supplied the value and is true
                        // only when GetInt returns a non-zero integer. Each branch reads its own
                        // embedded integer, so changing one branch's index affects only that key.
                        ServiceLocator.BothHolder63.SetFlag(pair.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(49140) != 0);
                    }
                    else if (pair.Key == ServiceLocator.StringResources.GetMessage(4855))
                    {
                        ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(cycle), ServiceLocator.StringResources.GetMessage(4855), GetFunctionParameter<int>(pair.Key, ServiceLocator.ParameterValueWrapper.Wrap(pair.Value.First())));
                        ServiceLocator.BothHolder63.SetFlag(pair.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(49144) != 0);
                    }
                    else if (pair.Key == ServiceLocator.StringResources.GetMessage(2876))
                    {
                        ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(cycle), ServiceLocator.StringResources.GetMessage(2876), GetFunctionParameter<int>(pair.Key, ServiceLocator.ParameterValueWrapper.Wrap(pair.Value.First())));
                        ServiceLocator.BothHolder63.SetFlag(pair.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(49148) != 0);
                    }
                    else if (pair.Key == ServiceLocator.StringResources.GetMessage(9000))
                    {
                        ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(cycle), ServiceLocator.StringResources.GetMessage(9000), GetFunctionParameter<int>(pair.Key, ServiceLocator.ParameterValueWrapper.Wrap(pair.Value.First())));
                        ServiceLocator.BothHolder63.SetFlag(pair.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(49152) != 0);
                    }
                    else if (pair.Key == ServiceLocator.StringResources.GetMessage(9089))
                    {
                        ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(cycle), ServiceLocator.StringResources.GetMessage(9089), GetFunctionParameter<int>(pair.Key, ServiceLocator.ParameterValueWrapper.Wrap(pair.Value.First())));
                        ServiceLocator.BothHolder63.SetFlag(pair.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(49156) != 0);
                    }
                    else if (pair.Key == ServiceLocator.StringResources.GetMessage(9074))
                    {
                        ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(cycle), ServiceLocator.StringResources.GetMessage(9074), GetFunctionParameter<int>(pair.Key, ServiceLocator.ParameterValueWrapper.Wrap(pair.Value.First())));
                        ServiceLocator.BothHolder63.SetFlag(pair.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(49160) != 0);
                    }
                    else if (pair.Key == ServiceLocator.StringResources.GetMessage(9077))
                    {
                        ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(cycle), ServiceLocator.StringResources.GetMessage(9077), GetFunctionParameter<int>(pair.Key, ServiceLocator.ParameterValueWrapper.Wrap(pair.Value.First())));
                        ServiceLocator.BothHolder63.SetFlag(pair.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(49164) != 0);
                    }
                    else if (pair.Key == ServiceLocator.StringResources.GetMessage(9080))
                    {
                        ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(cycle), ServiceLocator.StringResources.GetMessage(9080), GetFunctionParameter<int>(pair.Key, ServiceLocator.ParameterValueWrapper.Wrap(pair.Value.First())));
                        ServiceLocator.BothHolder63.SetFlag(pair.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(49168) != 0);
                    }
                    else if (pair.Key == ServiceLocator.StringResources.GetMessage(9083))
                    {
                        ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(cycle), ServiceLocator.StringResources.GetMessage(9083), GetFunctionParameter<int>(pair.Key, ServiceLocator.ParameterValueWrapper.Wrap(pair.Value.First())));
                        ServiceLocator.BothHolder63.SetFlag(pair.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(49172) != 0);
                    }
                    else if (pair.Key == ServiceLocator.StringResources.GetMessage(9086))
                    {
                        // This is the only branch that requests a double. The other twelve call
                        // GetFunctionParameter<int>, so moving a key between branches changes the
                        // type the setter receives.
                        ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(cycle), ServiceLocator.StringResources.GetMessage(9086), GetFunctionParameter<double>(pair.Key, ServiceLocator.ParameterValueWrapper.Wrap(pair.Value.First())));
                        ServiceLocator.BothHolder63.SetFlag(pair.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(49176) != 0);
                    }
                    else if (pair.Key == ServiceLocator.StringResources.GetMessage(9092))
                    {
                        ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(cycle), ServiceLocator.StringResources.GetMessage(9092), GetFunctionParameter<int>(pair.Key, ServiceLocator.ParameterValueWrapper.Wrap(pair.Value.First())));
                        ServiceLocator.BothHolder63.SetFlag(pair.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(49180) != 0);
                    }
                    else if (pair.Key == ServiceLocator.StringResources.GetMessage(2879))
                    {
                        ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(cycle), ServiceLocator.StringResources.GetMessage(2879), GetFunctionParameter<int>(pair.Key, ServiceLocator.ParameterValueWrapper.Wrap(pair.Value.First())));
                        ServiceLocator.BothHolder63.SetFlag(pair.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(49184) != 0);
                    }
                    else if (pair.Key == ServiceLocator.StringResources.GetMessage(2873))
                    {
                        ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(cycle), ServiceLocator.StringResources.GetMessage(2873), GetFunctionParameter<int>(pair.Key, ServiceLocator.ParameterValueWrapper.Wrap(pair.Value.First())));
                        // This is the last branch of the chain. A key that passes it without a
                        // match leaves both the cycle and its code elements untouched.
                        ServiceLocator.BothHolder63.SetFlag(pair.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(49188) != 0);
                    }
                }
            }
            finally
            {
                // Disposal sits in finally so it runs even when a conversion, a setter or First
                // throws, and the enumerator is released on every exit path.
                if (enumerator != null)
                {
                    enumerator.Dispose();
                }
            }
        }
    }
}
