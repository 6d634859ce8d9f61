// The tools view's parts written against a model where positions and tool numbers were nullable
// (Position.Value, ToolNumber.Value) read the stored int through Value; the machine's mapping of a
// magazine position to its pocket and the spindle position the program suggests for a position are
// machine data that is not in the program: they throw.
using System;

namespace Obnotec.TISIS.Views.Tools
{
    internal static class NullableNumberNamesCatalog
    {
        extension(int _Number)
        {
            /// <summary>The number itself (the value of a number that is always set).</summary>
            public int Value => _Number;
        }
    }

    /// <summary>The machine's settings the tools view reads.</summary>
    internal static class MachineSettings
    {
        /// <summary>The pocket of the magazine position on the unit (a machine mapping not in the program).</summary>
        public static int PositionToPocket(int _Position, int _Unit)
        {
            throw new NotSupportedException("The machine's mapping of magazine positions to pockets is not available.");
        }
    }

    public partial class ToolsMainView
    {
        /// <summary>The spindle position the program suggests for the magazine position (machine data not in the program).</summary>
        private int GetSuggestedSpindlePositionForProgram(int _Position)
        {
            throw new NotSupportedException("The spindle position suggested for a magazine position is not available.");
        }
    }
}
