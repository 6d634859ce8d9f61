// Forwarding holders of the start and shell folders (the program's own missing classes), each written
// from its name, argument and result types and call sites; partial, so another folder that calls
// the same holder with another signature adds its overload beside these.
using System;
using Obnotec.TISIS.Right;

namespace Singletons
{
    /// <summary>Reads an application option (RightManagerIndexer get).</summary>
    internal static partial class SingletonHolder0353
    {
        internal static bool Get(EnumApplicationOption _Option)
        {
            return RightManager.GetApplicationOption(_Option);
        }
    }

    /// <summary>Sets an application option (RightManagerIndexer set).</summary>
    internal static partial class ValueHolder007
    {
        internal static void Set(EnumApplicationOption _Option, bool _Value)
        {
            RightManager.SetApplicationOption(_Option, _Value);
        }
    }

    /// <summary>Enum.Parse with case option (RightManagerIndexer by name).</summary>
    internal static partial class SingletonHolder10320
    {
        internal static object Parse(Type _EnumType, string _Value, bool _IgnoreCase)
        {
            return Enum.Parse(_EnumType, _Value, _IgnoreCase);
        }
    }

    /// <summary>Type from a runtime handle (typeof in RightManagerIndexer).</summary>
    internal static partial class QuartzCell
    {
        internal static Type GetTypeFromHandle2(RuntimeTypeHandle _Handle)
        {
            return Type.GetTypeFromHandle(_Handle);
        }
    }

    /// <summary>Raises an option's PropertyChanged (ApplicationOption setters).</summary>
    internal static partial class Sentinel1323
    {
        internal static void Notify(ApplicationOption _Option, string _PropertyName)
        {
            _Option.Notify(_PropertyName);
        }
    }
}
