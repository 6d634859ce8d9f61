// FunctionParameter.HasValue under the names some Swiss dialects' decoders test it with before they write a default
// (if (!x.IsSet()) ..., if (!x.IsSpecified()) ..., if (!x._IsDefined) ...). Declared in those dialects' namespaces only, so
// no other dialect's lookup of these names changes.
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13HP_ISO_A
{
    internal static class ParameterGivenJoins
    {
        extension(FunctionParameter _Parameter)
        {
            internal bool IsSet() { return _Parameter.HasValue; }
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT26SII_ISO_A
{
    internal static class ParameterGivenJoins
    {
        extension(FunctionParameter _Parameter)
        {
            internal bool IsSet() { return _Parameter.HasValue; }
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT32_5_ISO_A
{
    internal static class ParameterGivenJoins
    {
        extension(FunctionParameter _Parameter)
        {
            internal bool IsSet() { return _Parameter.HasValue; }
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT26_6
{
    internal static class ParameterGivenJoins
    {
        extension(FunctionParameter _Parameter)
        {
            internal bool IsSpecified() { return _Parameter.HasValue; }
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13_5
{
    internal static class ParameterGivenJoins
    {
        extension(FunctionParameter _Parameter)
        {
            internal bool _IsDefined { get { return _Parameter.HasValue; } }
        }
    }
}
