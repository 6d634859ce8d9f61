// The NC alias variables SwissDT26_6NCEISO.PartPickOffAndPolygoning.cs names as Obnotec.BusinessDomain.Alias.Types.VariableType (exists nowhere else).
// Throwing (target not determined): VariableTypeExtensions.ToShortString.
using System;

namespace Obnotec.BusinessDomain.Alias.Types
{
    /// <summary>NC alias variables the SwissDT26_6 decoders take defaults from and record as applied controls.</summary>
    public enum VariableType
    {
        NC2211,
        NC2219,
        NC2271,
        NC2273
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT26_6
{
    internal static class VariableTypeExtensions
    {
        /// <summary>The short name of an NC alias variable, as the program writes it: not determined.</summary>
        internal static string ToShortString(this Obnotec.BusinessDomain.Alias.Types.VariableType _Variable)
        {
            throw new NotSupportedException("VariableType.ToShortString: target not determined");
        }
    }
}
