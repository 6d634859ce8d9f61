// The tool indexing decoder of the SwissNano dialects (SwissNano7ISO.cs, SwissNanoV2ISO.cs) uses the same holders as
// EvoDECO10ISO_10.ApplyToolIndexing.cs / EvoDECO20ISO_10.cs (declared by DECO in those dialects' namespaces, Runtime/DECO/EvoDECO10ISO_10.Joins.DECO.cs):
// they fill and test ToolIndexing's four declared parameters in their declared order (int, int, int, double).
// Declared here in the SwissNano dialects' namespaces, with the same meaning.
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissNano7
{
    /// <summary>Tool indexing decoder: the T address fills the new tool number (first declared parameter).</summary>
    internal static class InstanceHolder1059
    {
        internal static void AddIntParameter(ToolIndexing _Function, FunctionParameter<int> _Parameter) { _Function.NewToolNumber = _Parameter; }
    }

    /// <summary>Tool indexing decoder: the second int address fills the new geometry number.</summary>
    internal static class SingletonHolder0283
    {
        internal static void AddIntFallback(ToolIndexing _Function, FunctionParameter<int> _Parameter) { _Function.NewGeometryNumber = _Parameter; }
    }

    /// <summary>Tool indexing decoder: the third int address fills the indexing type.</summary>
    internal static class InstanceHolder825
    {
        internal static void AddToolIndex(ToolIndexing _Function, FunctionParameter<int> _Parameter) { _Function.IndexingType = _Parameter; }
    }

    /// <summary>Tool indexing decoder: the double address fills the indexing feed.</summary>
    internal static class DoubleParameterAdder
    {
        internal static void AddDoubleParameter(ToolIndexing _Function, FunctionParameter<double> _Parameter) { _Function.IndexingFeed = _Parameter; }
    }

    internal static class EnumerableFirstHelper
    {
        internal static bool HasAnyElement(ToolIndexing _Function) { return _Function.NewToolNumber != null && _Function.NewToolNumber.HasValue; }
    }

    internal static class SingletonHolder0133
    {
        internal static bool HasIntElement(ToolIndexing _Function) { return _Function.NewGeometryNumber != null && _Function.NewGeometryNumber.HasValue; }
    }

    internal static class InstanceHolder1129
    {
        internal static bool HasFallbackElement(ToolIndexing _Function) { return _Function.IndexingType != null && _Function.IndexingType.HasValue; }
    }

    internal static class DoubleElementFinder
    {
        internal static bool HasDoubleElement(ToolIndexing _Function) { return _Function.IndexingFeed != null && _Function.IndexingFeed.HasValue; }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissNano
{
    /// <summary>Tool indexing decoder: the T address fills the new tool number (first declared parameter).</summary>
    internal static class InstanceHolder1059
    {
        internal static void AddIntParameter(ToolIndexing _Function, FunctionParameter<int> _Parameter) { _Function.NewToolNumber = _Parameter; }
    }

    /// <summary>Tool indexing decoder: the second int address fills the new geometry number.</summary>
    internal static class SingletonHolder0283
    {
        internal static void AddIntFallback(ToolIndexing _Function, FunctionParameter<int> _Parameter) { _Function.NewGeometryNumber = _Parameter; }
    }

    /// <summary>Tool indexing decoder: the third int address fills the indexing type.</summary>
    internal static class InstanceHolder825
    {
        internal static void AddToolIndex(ToolIndexing _Function, FunctionParameter<int> _Parameter) { _Function.IndexingType = _Parameter; }
    }

    /// <summary>Tool indexing decoder: the double address fills the indexing feed.</summary>
    internal static class DoubleParameterAdder
    {
        internal static void AddDoubleParameter(ToolIndexing _Function, FunctionParameter<double> _Parameter) { _Function.IndexingFeed = _Parameter; }
    }

    internal static class EnumerableFirstHelper
    {
        internal static bool HasAnyElement(ToolIndexing _Function) { return _Function.NewToolNumber != null && _Function.NewToolNumber.HasValue; }
    }

    internal static class SingletonHolder0133
    {
        internal static bool HasIntElement(ToolIndexing _Function) { return _Function.NewGeometryNumber != null && _Function.NewGeometryNumber.HasValue; }
    }

    internal static class InstanceHolder1129
    {
        internal static bool HasFallbackElement(ToolIndexing _Function) { return _Function.IndexingType != null && _Function.IndexingType.HasValue; }
    }

    internal static class DoubleElementFinder
    {
        internal static bool HasDoubleElement(ToolIndexing _Function) { return _Function.IndexingFeed != null && _Function.IndexingFeed.HasValue; }
    }

    /// <summary>A new, empty table of functions by code (as Runtime/DECO/Holders.PTO.DECO.cs).</summary>
    internal static class InstanceHolder1173
    {
        internal static Dictionary<string, IInterpretableFunction> CreateFunctionDictionary() { return new Dictionary<string, IInterpretableFunction>(); }
    }
}
