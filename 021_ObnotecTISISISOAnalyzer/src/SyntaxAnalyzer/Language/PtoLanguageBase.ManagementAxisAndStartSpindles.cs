/*
 * Copies recognised parameters from a parsed code block onto a management-axis cycle and leaves a
 * second function type's decoding as a bare cast; both methods are members of PtoLanguageBase. For
 * the axis method, each dictionary entry pairs a parameter key with its parsed code elements. A
 * matching key has the value of its first element converted and stored on the cycle through
 * ServiceLocator.ParameterSetter. That same element is then flagged from a value read out of
 * embedded data.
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
        /// Each entry of _SyntaxCodeElements is handled on its own, so the order of entries decides
        /// the order of SetParameter calls. An entry whose key matches none of the twelve resource
        /// strings is skipped without error. _ProgramContext is not read here.
        /// </summary>
        private void DecodeG907AxisParameters(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // The direct cast throws InvalidCastException when the caller passes any other
            // IInterpretableFunction. Callers must only route management-axis functions here.
            G907_ManagementAxis g907_ManagementAxis = (G907_ManagementAxis)_Function;
            // Dictionary keys are unique, so each key can reach at most one branch. The resource
            // strings are looked up again for every entry rather than cached.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> item in _SyntaxCodeElements)
            {
                // The comparison is ordinal and case-sensitive through string ==. The else-if
                // chain means the first matching resource string wins, so two resources resolving
                // to the same text would make the later branch unreachable.
                if (item.Key == ServiceLocator.StringResources.ReadString(2879))
                {
                    // Only item.Value.First() is used. An empty list throws
                    // InvalidOperationException, and any further elements for the same key are
                    // ignored. Each branch passes item.Key through unchanged as the parameter
                    // name, so the name stored on the cycle is the parsed key itself.
                    ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(g907_ManagementAxis), item.Key, GetFunctionParameter<int>(item.Key, ServiceLocator.ParameterValueWrapper.Wrap(item.Value.First())));
                    // The flag is true when ReadInt32 returns anything other than zero. The
                    // arguments rise by 4 per branch, from 16192 here up to 16236 in the twelfth,
                    // so each key reads its own value. For example, the third branch reads at
                    // 16200 and sets true if that value is nonzero.
                    ServiceLocator.BothHolder63.SetFlag(item.Value.First(), ServiceLocator.EmbeddedDataReader.ReadInt32(16192) != 0);
                }
                else if (item.Key == ServiceLocator.StringResources.ReadString(2873))
                {
                    ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(g907_ManagementAxis), item.Key, GetFunctionParameter<int>(item.Key, ServiceLocator.ParameterValueWrapper.Wrap(item.Value.First())));
                    ServiceLocator.BothHolder63.SetFlag(item.Value.First(), ServiceLocator.EmbeddedDataReader.ReadInt32(16196) != 0);
                }
                else if (item.Key == ServiceLocator.StringResources.ReadString(3165))
                {
                    ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(g907_ManagementAxis), item.Key, GetFunctionParameter<int>(item.Key, ServiceLocator.ParameterValueWrapper.Wrap(item.Value.First())));
                    ServiceLocator.BothHolder63.SetFlag(item.Value.First(), ServiceLocator.EmbeddedDataReader.ReadInt32(16200) != 0);
                }
                else if (item.Key == ServiceLocator.StringResources.ReadString(4852))
                {
                    ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(g907_ManagementAxis), item.Key, GetFunctionParameter<int>(item.Key, ServiceLocator.ParameterValueWrapper.Wrap(item.Value.First())));
                    ServiceLocator.BothHolder63.SetFlag(item.Value.First(), ServiceLocator.EmbeddedDataReader.ReadInt32(16204) != 0);
                }
                else if (item.Key == ServiceLocator.StringResources.ReadString(4855))
                {
                    ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(g907_ManagementAxis), item.Key, GetFunctionParameter<int>(item.Key, ServiceLocator.ParameterValueWrapper.Wrap(item.Value.First())));
                    ServiceLocator.BothHolder63.SetFlag(item.Value.First(), ServiceLocator.EmbeddedDataReader.ReadInt32(16208) != 0);
                }
                else if (item.Key == ServiceLocator.StringResources.ReadString(2876))
                {
                    ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(g907_ManagementAxis), item.Key, GetFunctionParameter<int>(item.Key, ServiceLocator.ParameterValueWrapper.Wrap(item.Value.First())));
                    ServiceLocator.BothHolder63.SetFlag(item.Value.First(), ServiceLocator.EmbeddedDataReader.ReadInt32(16212) != 0);
                }
                else if (item.Key == ServiceLocator.StringResources.ReadString(8338))
                {
                    ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(g907_ManagementAxis), item.Key, GetFunctionParameter<int>(item.Key, ServiceLocator.ParameterValueWrapper.Wrap(item.Value.First())));
                    ServiceLocator.BothHolder63.SetFlag(item.Value.First(), ServiceLocator.EmbeddedDataReader.ReadInt32(16216) != 0);
                }
                else if (item.Key == ServiceLocator.StringResources.ReadString(9074))
                {
                    // This key and the one read through resource 9080 are converted with
                    // GetFunctionParameter<double>. The other ten keys are converted as int, so a
                    // fractional value for those keys depends on how GetFunctionParameter<int>
                    // handles it.
                    ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(g907_ManagementAxis), item.Key, GetFunctionParameter<double>(item.Key, ServiceLocator.ParameterValueWrapper.Wrap(item.Value.First())));
                    ServiceLocator.BothHolder63.SetFlag(item.Value.First(), ServiceLocator.EmbeddedDataReader.ReadInt32(16220) != 0);
                }
                else if (item.Key == ServiceLocator.StringResources.ReadString(9077))
                {
                    ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(g907_ManagementAxis), item.Key, GetFunctionParameter<int>(item.Key, ServiceLocator.ParameterValueWrapper.Wrap(item.Value.First())));
                    ServiceLocator.BothHolder63.SetFlag(item.Value.First(), ServiceLocator.EmbeddedDataReader.ReadInt32(16224) != 0);
                }
                else if (item.Key == ServiceLocator.StringResources.ReadString(9080))
                {
                    // This is the second of the two double-typed parameters, flagged from the
                    // value read at 16228.
                    ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(g907_ManagementAxis), item.Key, GetFunctionParameter<double>(item.Key, ServiceLocator.ParameterValueWrapper.Wrap(item.Value.First())));
                    ServiceLocator.BothHolder63.SetFlag(item.Value.First(), ServiceLocator.EmbeddedDataReader.ReadInt32(16228) != 0);
                }
                else if (item.Key == ServiceLocator.StringResources.ReadString(9083))
                {
                    ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(g907_ManagementAxis), item.Key, GetFunctionParameter<int>(item.Key, ServiceLocator.ParameterValueWrapper.Wrap(item.Value.First())));
                    ServiceLocator.BothHolder63.SetFlag(item.Value.First(), ServiceLocator.EmbeddedDataReader.ReadInt32(16232) != 0);
                }
                else if (item.Key == ServiceLocator.StringResources.ReadString(9086))
                {
                    ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(g907_ManagementAxis), item.Key, GetFunctionParameter<int>(item.Key, ServiceLocator.ParameterValueWrapper.Wrap(item.Value.First())));
                    ServiceLocator.BothHolder63.SetFlag(item.Value.First(), ServiceLocator.EmbeddedDataReader.ReadInt32(16236) != 0);
                }
            }
        }

        /// <summary>
        /// The method is protected, unlike the private axis decoder, so derived language classes
        /// can call or reuse it. It takes the same three arguments.
        /// </summary>
        protected void DecodeG909PTOFunction(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // The cast is the method's only effect. It throws InvalidCastException when the
            // function is not a G909_StartSpindles, and the parsed elements are not read.
            G909_StartSpindles g909_StartSpindles = (G909_StartSpindles)_Function;
        }
    }
}
