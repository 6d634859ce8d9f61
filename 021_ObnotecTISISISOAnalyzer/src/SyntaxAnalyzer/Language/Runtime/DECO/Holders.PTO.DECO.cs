// Holders the PTO dialects EvoDECO10PTO_8, EvoDECO10PTO_10 and EvoDECO16PTO_10 call while they build their function tables
// and report surplus parameters. Each forwards to the member its name, argument and result types point to. The function
// table entries whose class neither the holder's name, nor a decoder of these dialects, nor a readable table of a
// neighbouring dialect shows throw NotSupportedException ("target not determined"). InstanceHolder1173 is also named by the
// Swiss dialects, so it is declared in the namespace of each of these dialects that calls it.
using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Exceptions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language;

namespace Singletons
{
    #region Syntax errors

    /// <summary>A syntax error with its message and values.</summary>
    internal static partial class SingletonHolder0474
    {
        internal static SyntaxException CreateSyntaxException(string _Message, object[] _Values) { return new SyntaxException(_Message, _Values); }
        internal static SyntaxException Create(string _Message, object[] _Values) { return new SyntaxException(_Message, _Values); }
    }

    /// <summary>The element a syntax error is about.</summary>
    internal static partial class DefaultHolder94
    {
        internal static void SetCodeElement(SyntaxException _Exception, CodeElement _Element) { _Exception.CodeElement = _Element; }
        internal static void SetValue(SyntaxException _Exception, CodeElement _Element) { _Exception.CodeElement = _Element; }
        internal static void Apply(SyntaxException _Exception, CodeElement _Element) { _Exception.CodeElement = _Element; }
    }

    /// <summary>The syntax errors a language has found (<see cref="ISOLanguageBase.SyntaxErrors"/>).</summary>
    internal static partial class InstanceHolder1042
    {
        internal static IList<SyntaxException> GetSyntaxErrors(ISOLanguageBase _Language) { return _Language.SyntaxErrors; }
        internal static IList<SyntaxException> GetErrors(ISOLanguageBase _Language) { return _Language.SyntaxErrors; }
        internal static IList<SyntaxException> Get(ISOLanguageBase _Language) { return _Language.SyntaxErrors; }
    }

    /// <summary>Records a syntax error in a list of errors.</summary>
    internal static partial class Reef2
    {
        internal static void AddSyntaxError(IList<SyntaxException> _Errors, SyntaxException _Exception) { _Errors.Add(_Exception); }
        internal static void Add(IList<SyntaxException> _Errors, SyntaxException _Exception) { _Errors.Add(_Exception); }
    }

    #endregion

    #region Function table entries whose class is not determined

    internal static partial class FontCatalog
    {
        internal static IInterpretableFunction GetFunction() { throw new NotSupportedException("FontCatalog.GetFunction: target not determined"); }
        internal static IInterpretableFunction Create() { throw new NotSupportedException("FontCatalog.Create: target not determined"); }
    }

    internal static partial class TokenHolder75
    {
        internal static IInterpretableFunction GetFunction() { throw new NotSupportedException("TokenHolder75.GetFunction: target not determined"); }
        internal static IInterpretableFunction Create() { throw new NotSupportedException("TokenHolder75.Create: target not determined"); }
    }

    internal static partial class InstanceHolder11612
    {
        internal static IInterpretableFunction GetFunction() { throw new NotSupportedException("InstanceHolder11612.GetFunction: target not determined"); }
        internal static IInterpretableFunction Create() { throw new NotSupportedException("InstanceHolder11612.Create: target not determined"); }
    }

    internal static partial class InstanceHolder183
    {
        internal static IInterpretableFunction GetFunction() { throw new NotSupportedException("InstanceHolder183.GetFunction: target not determined"); }
        internal static IInterpretableFunction Create() { throw new NotSupportedException("InstanceHolder183.Create: target not determined"); }
    }

    internal static partial class SelfHolder0752
    {
        internal static IInterpretableFunction GetFunction() { throw new NotSupportedException("SelfHolder0752.GetFunction: target not determined"); }
        internal static IInterpretableFunction Create() { throw new NotSupportedException("SelfHolder0752.Create: target not determined"); }
    }

    internal static partial class SingletonHolder0353
    {
        internal static IInterpretableFunction GetFunction() { throw new NotSupportedException("SingletonHolder0353.GetFunction: target not determined"); }
        internal static IInterpretableFunction Create() { throw new NotSupportedException("SingletonHolder0353.Create: target not determined"); }
    }

    internal static partial class StaticHolder080
    {
        internal static IInterpretableFunction GetFunction() { throw new NotSupportedException("StaticHolder080.GetFunction: target not determined"); }
        internal static IInterpretableFunction Create() { throw new NotSupportedException("StaticHolder080.Create: target not determined"); }
    }

    internal static partial class InstanceHolder07
    {
        internal static IInterpretableFunction GetFunction() { throw new NotSupportedException("InstanceHolder07.GetFunction: target not determined"); }
        internal static IInterpretableFunction Create() { throw new NotSupportedException("InstanceHolder07.Create: target not determined"); }
    }

    internal static partial class InstanceHolder0912
    {
        internal static IInterpretableFunction GetFunction() { throw new NotSupportedException("InstanceHolder0912.GetFunction: target not determined"); }
        internal static IInterpretableFunction Create() { throw new NotSupportedException("InstanceHolder0912.Create: target not determined"); }
    }

    internal static partial class InstanceHolder1138
    {
        internal static IInterpretableFunction GetFunction() { throw new NotSupportedException("InstanceHolder1138.GetFunction: target not determined"); }
        internal static IInterpretableFunction Create() { throw new NotSupportedException("InstanceHolder1138.Create: target not determined"); }
    }

    internal static partial class InstanceHolder0924
    {
        internal static IInterpretableFunction GetFunction() { throw new NotSupportedException("InstanceHolder0924.GetFunction: target not determined"); }
        internal static IInterpretableFunction Create() { throw new NotSupportedException("InstanceHolder0924.Create: target not determined"); }
    }

    internal static partial class InstanceHolder566
    {
        internal static IInterpretableFunction GetFunction() { throw new NotSupportedException("InstanceHolder566.GetFunction: target not determined"); }
        internal static IInterpretableFunction Create() { throw new NotSupportedException("InstanceHolder566.Create: target not determined"); }
    }

    internal static partial class SelfHolder0252
    {
        internal static IInterpretableFunction GetFunction() { throw new NotSupportedException("SelfHolder0252.GetFunction: target not determined"); }
        internal static IInterpretableFunction Create() { throw new NotSupportedException("SelfHolder0252.Create: target not determined"); }
    }

    internal static partial class SingletonHolder0942
    {
        internal static IInterpretableFunction GetFunction() { throw new NotSupportedException("SingletonHolder0942.GetFunction: target not determined"); }
        internal static IInterpretableFunction Create() { throw new NotSupportedException("SingletonHolder0942.Create: target not determined"); }
    }

    internal static partial class InstanceHolder0646
    {
        internal static IInterpretableFunction Create() { throw new NotSupportedException("InstanceHolder0646.Create: target not determined"); }
    }

    internal static partial class SelfInstanceHolder106
    {
        internal static IInterpretableFunction Create() { throw new NotSupportedException("SelfInstanceHolder106.Create: target not determined"); }
    }

    internal static partial class Gorse
    {
        internal static IInterpretableFunction Create() { throw new NotSupportedException("Gorse.Create: target not determined"); }
    }

    internal static partial class InstanceHolder406
    {
        internal static IInterpretableFunction Create() { throw new NotSupportedException("InstanceHolder406.Create: target not determined"); }
    }

    internal static partial class SingletonHolder081
    {
        internal static IInterpretableFunction Create() { throw new NotSupportedException("SingletonHolder081.Create: target not determined"); }
    }

    #endregion
}

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.EvoDECO10PTO_8
{
    /// <summary>A new, empty table of functions by code.</summary>
    internal static class InstanceHolder1173
    {
        internal static Dictionary<string, IInterpretableFunction> CreateFunctionDictionary() { return new Dictionary<string, IInterpretableFunction>(); }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.EvoDeco10PTO_10
{
    /// <summary>A new, empty table of functions by code.</summary>
    internal static class InstanceHolder1173
    {
        internal static Dictionary<string, IInterpretableFunction> CreateFunctionDictionary() { return new Dictionary<string, IInterpretableFunction>(); }
    }
}
