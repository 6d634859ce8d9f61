/*
 * Copies parameter values from parsed code onto an axis-management function object. Each keyed
 * list of code elements is checked against a fixed set of resource messages. For a matching key,
 * the first element is converted to an int or double by GetFunctionParameter and stored under that
 * same message name through ParameterSetter. That element is then passed to BothHolder63.SetFlag
 * with a boolean read from EmbeddedDataReader.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13S_ISO_A
{
    public partial class SwissDT13S_ISO_A : ISOFanucTypeA
    {
        /// <summary>
        /// Requires function to be a G907_PP_ManagementAxis. The code dictionary maps a parameter
        /// key to the code elements found for it, and only the first element of each list is read.
        /// </summary>
        private void ApplyAxisFunctionParameters(IInterpretableFunction function, IDictionary<string, List<SyntaxAnalyserCodeElement>> code, ProgramContext programContext)
        {
            // The direct cast throws InvalidCastException when function is any other type, before
            // any entry is processed, so no parameter is set in that case.
            G907_PP_ManagementAxis pp = (G907_PP_ManagementAxis)function;
            // Entries are handled one at a time in dictionary order. The first branch whose
            // message equals the key is taken, and the later branches are skipped for that entry.
            foreach (var item in code)
            {
                // The comparison is ordinal and case-sensitive, so a key that differs from the
                // resource text only in case falls through every branch.
                if (item.Key.Equals(StringResources.GetMessage(2879)))
                {
                    // The key itself names the parameter for GetFunctionParameter. First throws
                    // InvalidOperationException if the list for a matched key is empty, and the
                    // remaining entries are then left unprocessed.
                    ParameterSetter.SetParameter(DateRange.AsCycle(pp), StringResources.GetMessage(2879), GetFunctionParameter<int>(item.Key, ParameterValueWrapper.Wrap(item.Value.First())));
                    // The flag is true when the embedded integer is nonzero. Each branch reads its
                    // own embedded-data index, so when a branch is edited, its index must stay
                    // paired with its message.
                    BothHolder63.SetFlag(item.Value.First(), EmbeddedDataReader.GetInt(56060) != 0);
                }
                else if (item.Key.Equals(StringResources.GetMessage(2873)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(pp), StringResources.GetMessage(2873), GetFunctionParameter<int>(item.Key, ParameterValueWrapper.Wrap(item.Value.First())));
                    BothHolder63.SetFlag(item.Value.First(), EmbeddedDataReader.GetInt(56064) != 0);
                }
                else if (item.Key.Equals(StringResources.GetMessage(3165)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(pp), StringResources.GetMessage(3165), GetFunctionParameter<int>(item.Key, ParameterValueWrapper.Wrap(item.Value.First())));
                    BothHolder63.SetFlag(item.Value.First(), EmbeddedDataReader.GetInt(56068) != 0);
                }
                else if (item.Key.Equals(StringResources.GetMessage(4852)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(pp), StringResources.GetMessage(4852), GetFunctionParameter<int>(item.Key, ParameterValueWrapper.Wrap(item.Value.First())));
                    BothHolder63.SetFlag(item.Value.First(), EmbeddedDataReader.GetInt(56072) != 0);
                }
                else if (item.Key.Equals(StringResources.GetMessage(4855)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(pp), StringResources.GetMessage(4855), GetFunctionParameter<int>(item.Key, ParameterValueWrapper.Wrap(item.Value.First())));
                    BothHolder63.SetFlag(item.Value.First(), EmbeddedDataReader.GetInt(56076) != 0);
                }
                else if (item.Key.Equals(StringResources.GetMessage(2876)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(pp), StringResources.GetMessage(2876), GetFunctionParameter<int>(item.Key, ParameterValueWrapper.Wrap(item.Value.First())));
                    BothHolder63.SetFlag(item.Value.First(), EmbeddedDataReader.GetInt(56080) != 0);
                }
                else if (item.Key.Equals(StringResources.GetMessage(8338)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(pp), StringResources.GetMessage(8338), GetFunctionParameter<int>(item.Key, ParameterValueWrapper.Wrap(item.Value.First())));
                    BothHolder63.SetFlag(item.Value.First(), EmbeddedDataReader.GetInt(56084) != 0);
                }
                else if (item.Key.Equals(StringResources.GetMessage(9074)))
                {
                    // This parameter and the one for message 9080 are parsed as double, while
                    // every other branch parses an int; the element is flagged the same way either
                    // way.
                    ParameterSetter.SetParameter(DateRange.AsCycle(pp), StringResources.GetMessage(9074), GetFunctionParameter<double>(item.Key, ParameterValueWrapper.Wrap(item.Value.First())));
                    BothHolder63.SetFlag(item.Value.First(), EmbeddedDataReader.GetInt(56088) != 0);
                }
                else if (item.Key.Equals(StringResources.GetMessage(9077)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(pp), StringResources.GetMessage(9077), GetFunctionParameter<int>(item.Key, ParameterValueWrapper.Wrap(item.Value.First())));
                    BothHolder63.SetFlag(item.Value.First(), EmbeddedDataReader.GetInt(56092) != 0);
                }
                else if (item.Key.Equals(StringResources.GetMessage(9080)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(pp), StringResources.GetMessage(9080), GetFunctionParameter<double>(item.Key, ParameterValueWrapper.Wrap(item.Value.First())));
                    BothHolder63.SetFlag(item.Value.First(), EmbeddedDataReader.GetInt(56096) != 0);
                }
                else if (item.Key.Equals(StringResources.GetMessage(9083)))
                {
                    // This is the last branch, so a key matching none of the messages leaves both
                    // the function object and its code elements untouched.
                    ParameterSetter.SetParameter(DateRange.AsCycle(pp), StringResources.GetMessage(9083), GetFunctionParameter<int>(item.Key, ParameterValueWrapper.Wrap(item.Value.First())));
                    BothHolder63.SetFlag(item.Value.First(), EmbeddedDataReader.GetInt(56100) != 0);
                }
            }
        }
    }
}
