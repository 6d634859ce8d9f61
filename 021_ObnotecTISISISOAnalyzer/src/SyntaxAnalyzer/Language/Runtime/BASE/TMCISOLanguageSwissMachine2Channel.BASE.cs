using System;
using System.Globalization;
using Obnotec.TISIS.ISOAnalyzer.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    /// <summary>Conversions of code values the M70x treatments use (TMCISOLanguageSwissMachine2Channel.cs).</summary>
    internal static class ConversionMethods
    {
        /// <summary>Reads the text as an integer (invariant culture); false when it is not one.</summary>
        internal static bool ToInteger(string _Text, out int _Value)
        {
            return int.TryParse(_Text, NumberStyles.Integer, CultureInfo.InvariantCulture, out _Value);
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage
{
    public partial class TMCISOLanguageSwissMachine2Channel
    {
        /// <summary>The channels of the 1-based channel numbering the G tables are kept under.</summary>
        private enum FunctionsPerChannel { OneChannel = 1, TwoChannels = 2 }
    }
}

namespace Singletons
{
    /// <summary>Output 27 of type 71, state 2 (TMCISOLanguageSwissMachine2Channel.cs, SwissDT38_5ISO_A.MAuxFunctionsToolParameters.cs): no class of the code
    /// base is a tool radius function, so the target is not determined.</summary>
    internal static partial class SelfHolder049
    {
        internal static IInterpretableFunction CreateToolRadiusFunction() { throw new NotSupportedException("SelfHolder049.CreateToolRadiusFunction: target not determined"); }
    }

    /// <summary>Output 27 of type 71, state 0: no class of the code base is a work offset function, so the target is not determined.</summary>
    internal static partial class InstanceHolder1014
    {
        internal static IInterpretableFunction CreateWorkOffsetFunction() { throw new NotSupportedException("InstanceHolder1014.CreateWorkOffsetFunction: target not determined"); }
    }
}
