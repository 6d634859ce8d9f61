// Stand-in for resource strings and packed values the TMC functions read under these names; the values
// are not part of the source, so every read throws NotSupportedException.
using System;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.Data
{
    /// <summary>Address letters of the ISO language (packed, not part of the source).</summary>
    internal static partial class ISOLanguageBase
    {
        internal static string A
        {
            get { throw new NotSupportedException("Resource A is not available."); }
        }

        internal static string B
        {
            get { throw new NotSupportedException("Resource B is not available."); }
        }

        internal static string C
        {
            get { throw new NotSupportedException("Resource C is not available."); }
        }

        internal static string D
        {
            get { throw new NotSupportedException("Resource D is not available."); }
        }

        internal static string E
        {
            get { throw new NotSupportedException("Resource E is not available."); }
        }

        internal static string F
        {
            get { throw new NotSupportedException("Resource F is not available."); }
        }

        internal static string H
        {
            get { throw new NotSupportedException("Resource H is not available."); }
        }

        internal static string J
        {
            get { throw new NotSupportedException("Resource J is not available."); }
        }

        internal static string K
        {
            get { throw new NotSupportedException("Resource K is not available."); }
        }

        internal static string M
        {
            get { throw new NotSupportedException("Resource M is not available."); }
        }

        internal static string Q
        {
            get { throw new NotSupportedException("Resource Q is not available."); }
        }

        internal static string R
        {
            get { throw new NotSupportedException("Resource R is not available."); }
        }

        internal static string S
        {
            get { throw new NotSupportedException("Resource S is not available."); }
        }

        internal static string T
        {
            get { throw new NotSupportedException("Resource T is not available."); }
        }

        internal static string U
        {
            get { throw new NotSupportedException("Resource U is not available."); }
        }

        internal static string X
        {
            get { throw new NotSupportedException("Resource X is not available."); }
        }

        internal static string Z
        {
            get { throw new NotSupportedException("Resource Z is not available."); }
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    /// <summary>Kinds of machine a part file is exchanged for.</summary>
    public enum EnumMachineKinds
    {
        TORNO
    }

    /// <summary>Data of the part file exchanged with the machine (not part of the source).</summary>
    public class PartFileExchangeData
    {
        /// <summary>Kind of machine the part file is for.</summary>
        public EnumMachineKinds MachineKind
        {
            get { throw new NotSupportedException("The part file exchange data is not available."); }
        }
    }
}
