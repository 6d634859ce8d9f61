// Forwarding holders of the print column filters (PrintHelper.Filters: ColumnFilterState, CategoryFilter,
// AllowedValueFilter), written from their names, argument and result types and call sites.
using ISOTextEditor.Data;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Database.PartVariableRules;
using Obnotec.TISIS.Printing;

namespace Singletons
{
    /// <summary>The display lines (start and end) of a time column printer.</summary>
    internal static partial class SingletonHolder07316
    {
        internal static StartEndDisplayLinePrinter Get(TimeColumnPrinter _Printer) { return _Printer.DisplayLines; }
    }

    /// <summary>The first display line of a printer's line range.</summary>
    internal static partial class Singleton090
    {
        internal static int Get(StartEndDisplayLinePrinter _Lines) { return _Lines.StartDisplayLine; }
    }

    /// <summary>The last display line of a printer's line range.</summary>
    internal static partial class SingletonHolder06622
    {
        internal static int Get(StartEndDisplayLinePrinter _Lines) { return _Lines.EndDisplayLine; }
    }

    /// <summary>The first line of a switch zone.</summary>
    internal static partial class SingletonHolder10623
    {
        internal static int Get(SwitchZone _Zone) { return _Zone.StartLineNumber; }
    }

    /// <summary>The last line of a switch zone.</summary>
    internal static partial class InstanceHolder0014
    {
        internal static int Get(SwitchZone _Zone) { return _Zone.EndLineNumber; }
    }

    /// <summary>The category of a part variable.</summary>
    internal static partial class SingletonHolder0379
    {
        internal static EnumVariableCategory Get(PartVariableValue _Value) { return _Value.Category; }
    }

    /// <summary>The value text of an allowed value of a part variable.</summary>
    internal static partial class SingletonHolder10423
    {
        internal static string Get(PartVariableAllowedValue _AllowedValue) { return _AllowedValue.Value; }
    }

    /// <summary>The value of a nullable number (Nullable.GetValueOrDefault: 0 when it has none).</summary>
    internal static partial class SingletonHolder03813
    {
        internal static double Call(ref double? _Number) { return _Number.GetValueOrDefault(); }
    }

    /// <summary>The text of a number (double.ToString).</summary>
    internal static partial class SingletonHolder0712
    {
        internal static string Call(ref double _Value) { return _Value.ToString(); }
    }

    /// <summary>string.Equals of two texts (the print filter's name).</summary>
    internal static partial class InstanceHolder1182
    {
        internal static bool Call(string _First, string _Second) { return string.Equals(_First, _Second); }
    }

    /// <summary>The numeric value of a part variable (its computed value; null when it has none).</summary>
    internal static partial class NumericValueHolder
    {
        internal static double? Get(PartVariableValue _Value) { return _Value.ComputedValue; }
    }
}
