// The lookups through which the element assistants of single machines find their choice parameters:
// the machine variable a parameter sets (CodeVariable.Code, e.g. "c268"), the keyword of a parameter
// (packed: not part of the source), the recognition of the guide bush / bar loader / extractor parameter
// by its description (the same texts the base element assistant matches), and their choice lists.
using System;
using System.Collections.Generic;

namespace Obnotec.TISIS.ISOAssistant
{
    /// <summary>The machine variable a parameter sets.</summary>
    public sealed class CodeVariable
    {
        public CodeVariable(string _Code)
        {
            Code = _Code;
        }

        /// <summary>The variable's code (e.g. "c268").</summary>
        public string Code { get; private set; }
    }

    public partial class AssistantParameter
    {
        /// <summary>The machine variable the parameter sets (ParameterVariable).</summary>
        public CodeVariable CodeVariable
        {
            get { return new CodeVariable(ParameterVariable); }
        }
    }
}

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    /// <summary>The codes of the machine variables the element assistants fill (the number is the code).</summary>
    internal static class VariableCodes
    {
        internal const string c268_GuideBushType = "c268";
        internal const string c922_BarLoaderType = "c922";
        internal const string c475_ExtratorType = "c475";
    }

    /// <summary>The keywords of the parameters, read from the packed keyword table.</summary>
    internal enum EnumKeywordName
    {
        GuideBushTypeKeyword,
        ExtractorTypeKeyword,
    }

    /// <summary>Stand-in for the reader of the packed keyword table: the data is not part of the source.</summary>
    internal static class KeywordManager
    {
        internal static string GetKeyword(EnumKeywordName _Name)
        {
            throw new NotSupportedException("Keyword " + _Name + " is not available.");
        }
    }

    public abstract partial class VariableInitializationElementAssistant
    {
        /// <summary>Recognition of the element parameters.</summary>
        protected static class Helpers
        {
            internal static class Parameters
            {
                /// <summary>The guide bush type parameter (the description the base list matches).</summary>
                internal static bool IsGuideBushTypeParameter(AssistantParameter _Parameter)
                {
                    return _Parameter.Description == Resources.GetT(47);
                }

                /// <summary>The bar loader type parameter (the description the base list matches).</summary>
                internal static bool IsLBTypeParameter(AssistantParameter _Parameter)
                {
                    return _Parameter.Description == Resources.GetT(358);
                }

                /// <summary>The extractor type parameter (its code variable).</summary>
                internal static bool IsExtratorTypeParameter(AssistantParameter _Parameter)
                {
                    return _Parameter.CodeVariable.Code == VariableCodes.c475_ExtratorType;
                }
            }
        }

        /// <summary>The guide bush choices (the base element list).</summary>
        protected List<AssistantParameterValue> GetGuideBushTypes()
        {
            var paramValues = new List<AssistantParameterValue>();
            paramValues.Add(new AssistantParameterValue { Value = Resources.GetT(44), Value2 = Resources.GetT(48) });
            paramValues.Add(new AssistantParameterValue { Value = Resources.GetT(45), Value2 = Resources.GetT(49) });
            paramValues.Add(new AssistantParameterValue { Value = Resources.GetT(127), Value2 = Resources.GetT(128) });
            paramValues.Add(new AssistantParameterValue { Value = Resources.GetT(171), Value2 = Resources.GetT(172) });
            paramValues.Add(new AssistantParameterValue { Value = Singletons.StringResources.ReadInternedString(75875), Value2 = Singletons.StringResources.ReadInternedString(74832) });
            return paramValues;
        }

        /// <summary>The bar loader choices (the base element list).</summary>
        protected List<AssistantParameterValue> GetBarLoaderTypes()
        {
            var paramValues = new List<AssistantParameterValue>();
            paramValues.Add(new AssistantParameterValue { Value = Resources.GetT(359), Value2 = Resources.GetT(48) });
            paramValues.Add(new AssistantParameterValue { Value = Resources.GetT(360), Value2 = Resources.GetT(364) });
            paramValues.Add(new AssistantParameterValue { Value = Singletons.StringResources.ReadInternedString(76090), Value2 = Singletons.StringResources.ReadInternedString(71260) });
            return paramValues;
        }

        /// <summary>Stand-in for the packed extractor choice list: the data is not part of the source.</summary>
        protected List<AssistantParameterValue> GetExtratorTypes()
        {
            throw new NotSupportedException("The extractor choice list is not available.");
        }
    }
}
