// Tables the DECO dialects read names and codes from that are not in the source (like the resource readers in
// Singletons): each reader has the callers' signatures and throws NotSupportedException when read.
using System;

namespace Obnotec.Repository.Resource.Diccionario
{
    /// <summary>Keys of the start-up variables of the integrated bar loader (EvoDECO10ISO_10.FunctionDecoders.cs).</summary>
    internal enum Codes
    {
        RAXAlign,
        RAXfeed,
        SAXAlign,
        SAXfeed,
        AxisMasterClass,
        BarLenght,
    }
}

namespace Obnotec.DNCLib
{
    /// <summary>Names of the start-up variables a program may set, by key (EvoDECO10ISO_10.FunctionDecoders.cs).</summary>
    internal static class GeneralMessages
    {
        internal static VariableNames AvailableVariables { get { return new VariableNames(); } }

        /// <summary>The variable names are not in the source: reading one throws.</summary>
        internal sealed class VariableNames
        {
            internal string this[Obnotec.Repository.Resource.Diccionario.Codes _Code]
            {
                get { throw new NotSupportedException("Variable name " + _Code + " is not available."); }
            }
        }
    }
}
