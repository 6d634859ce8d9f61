/*
 * Copies the parameters parsed for an axis-management function onto that function's parameter set,
 * and marks each parsed code element with a flag. Each dictionary entry is matched against a fixed
 * series of resource-string names. On a match, the first code element is converted to int or
 * double and stored under the same name via ParameterSetter on DateRange.AsCycle. That element is
 * then flagged through BothHolder63.SetFlag, using a value read from EmbeddedDataReader.
 */
namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13HP_ISO_A
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Singletons;
    using Obnotec.TISIS.ISOAnalyzer.Functions;
    using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
    using Obnotec.TISIS.ISOAnalyzer.Data;
    using Obnotec.TISIS.ISOAnalyzer.Cycles;

    public partial class SwissDT13HP_ISO_A : ISOFanucTypeA
    {
        /// <summary>
        /// The caller must pass a G907_PP_ManagementAxis as function. Entries whose key matches
        /// none of the names leave no trace: no parameter is set and no flag is changed.
        /// </summary>
        private void ApplyAxisFunctionParameters(IInterpretableFunction function, IDictionary<string, List<SyntaxAnalyserCodeElement>> parameters, ProgramContext cycle)
        {
            // This is a direct cast, so any other IInterpretableFunction throws
            // InvalidCastException before any parameter is applied.
            G907_PP_ManagementAxis _this = (G907_PP_ManagementAxis)function;

            // Entries are handled independently in dictionary enumeration order, so one key's
            // outcome never depends on another key.
            foreach (var param in parameters)
            {
                // string.Equals is ordinal and case-sensitive, so a key differing only in letter
                // case falls through every branch. The branches form an else-if chain, so at most
                // one branch runs per key.
                if (param.Key.Equals(StringResources.GetMessage(2879)))
                {
                    // Only the first element of the list is read. If the list is empty, First
                    // throws InvalidOperationException, and any parameters already set by earlier
                    // entries stay applied. Extra elements are ignored.
                    ParameterSetter.SetParameter(DateRange.AsCycle(_this), StringResources.GetMessage(2879), GetFunctionParameter<int>(param.Key, ParameterValueWrapper.Wrap(param.Value.First())));

                    // The flag is true when the embedded integer is nonzero. For example, a stored
                    // 0 gives false and a stored 1 gives true.
                    BothHolder63.SetFlag(param.Value.First(), EmbeddedDataReader.GetInt(68084) != 0);
                }
                else if (param.Key.Equals(StringResources.GetMessage(2873)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(_this), StringResources.GetMessage(2873), GetFunctionParameter<int>(param.Key, ParameterValueWrapper.Wrap(param.Value.First())));

                    BothHolder63.SetFlag(param.Value.First(), EmbeddedDataReader.GetInt(68088) != 0);
                }
                else if (param.Key.Equals(StringResources.GetMessage(3165)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(_this), StringResources.GetMessage(3165), GetFunctionParameter<int>(param.Key, ParameterValueWrapper.Wrap(param.Value.First())));

                    BothHolder63.SetFlag(param.Value.First(), EmbeddedDataReader.GetInt(68092) != 0);
                }
                else if (param.Key.Equals(StringResources.GetMessage(4852)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(_this), StringResources.GetMessage(4852), GetFunctionParameter<int>(param.Key, ParameterValueWrapper.Wrap(param.Value.First())));

                    BothHolder63.SetFlag(param.Value.First(), EmbeddedDataReader.GetInt(68096) != 0);
                }
                else if (param.Key.Equals(StringResources.GetMessage(4855)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(_this), StringResources.GetMessage(4855), GetFunctionParameter<int>(param.Key, ParameterValueWrapper.Wrap(param.Value.First())));

                    BothHolder63.SetFlag(param.Value.First(), EmbeddedDataReader.GetInt(68100) != 0);
                }
                else if (param.Key.Equals(StringResources.GetMessage(2876)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(_this), StringResources.GetMessage(2876), GetFunctionParameter<int>(param.Key, ParameterValueWrapper.Wrap(param.Value.First())));

                    BothHolder63.SetFlag(param.Value.First(), EmbeddedDataReader.GetInt(68104) != 0);
                }
                else if (param.Key.Equals(StringResources.GetMessage(8338)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(_this), StringResources.GetMessage(8338), GetFunctionParameter<int>(param.Key, ParameterValueWrapper.Wrap(param.Value.First())));

                    BothHolder63.SetFlag(param.Value.First(), EmbeddedDataReader.GetInt(68108) != 0);
                }
                else if (param.Key.Equals(StringResources.GetMessage(9074)))
                {
                    // Unlike the int branches, this key is converted with
                    // GetFunctionParameter<double>. Here a value with a fraction keeps its
                    // fractional part.
                    ParameterSetter.SetParameter(DateRange.AsCycle(_this), StringResources.GetMessage(9074), GetFunctionParameter<double>(param.Key, ParameterValueWrapper.Wrap(param.Value.First())));

                    BothHolder63.SetFlag(param.Value.First(), EmbeddedDataReader.GetInt(68112) != 0);
                }
                else if (param.Key.Equals(StringResources.GetMessage(9077)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(_this), StringResources.GetMessage(9077), GetFunctionParameter<int>(param.Key, ParameterValueWrapper.Wrap(param.Value.First())));

                    BothHolder63.SetFlag(param.Value.First(), EmbeddedDataReader.GetInt(68116) != 0);
                }
                else if (param.Key.Equals(StringResources.GetMessage(9080)))
                {
                    // This is the second key read as a double. All the other branches convert to
                    // int.
                    ParameterSetter.SetParameter(DateRange.AsCycle(_this), StringResources.GetMessage(9080), GetFunctionParameter<double>(param.Key, ParameterValueWrapper.Wrap(param.Value.First())));

                    BothHolder63.SetFlag(param.Value.First(), EmbeddedDataReader.GetInt(68120) != 0);
                }
                else if (param.Key.Equals(StringResources.GetMessage(9083)))
                {
                    // This is the last name checked. A key matching it sets the parameter, and
                    // then the flag is set from the integer read at 68124.
                    ParameterSetter.SetParameter(DateRange.AsCycle(_this), StringResources.GetMessage(9083), GetFunctionParameter<int>(param.Key, ParameterValueWrapper.Wrap(param.Value.First())));

                    BothHolder63.SetFlag(param.Value.First(), EmbeddedDataReader.GetInt(68124) != 0);
                }
            }
        }
    }
}
