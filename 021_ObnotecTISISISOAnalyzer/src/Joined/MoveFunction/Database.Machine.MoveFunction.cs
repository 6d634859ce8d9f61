// Names MacroFunctionBase.EmitRapidMove.cs (EmitRapidMove) reads: the machine database, as Database.Machine (aliased MachineProcess there).
using System;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;

namespace Obnotec.ISIS.ISOAnalyzer.Data.Database
{
    /// <summary>
    /// The machine the macros position their axes on, read statically by name. Which machine (and so which axes) the
    /// static database reads is not part of the source: nothing sets or names it, so the lookup throws.
    /// </summary>
    public static partial class Machine
    {
        /// <summary>Axis of the machine with a name (X, Y, ..., DIST); the machine read is not determined.</summary>
        public static Axis GetAxisByName(string _Name)
        {
            throw new NotSupportedException("The machine Database.Machine.GetAxisByName reads is not determined.");
        }
    }
}
