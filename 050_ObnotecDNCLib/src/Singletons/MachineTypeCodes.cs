using System;

namespace Singletons
{
    /// <summary>
    /// Stands in for the reader of the machine-type code table the Part.ISO factories and the ISO
    /// standard and SwissST26 parsers and writers compare with (Get and Value read it at a byte
    /// offset); the table is not in the source. Every read throws.
    /// </summary>
    internal static class MachineTypeCodes
    {
        internal static int Get(int _Offset)
        {
            throw new NotSupportedException("The machine type code table is not available.");
        }

        internal static int Value(int _Offset)
        {
            throw new NotSupportedException("The machine type code table is not available.");
        }
    }
}
