// The kind of an operation as the CAM insertion dialog names it (Type): the operation's kind the program
// records with its icon (Icon: cutter, front turning, threading, centering ...).
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Controls.CAM
{
    internal static class OperationKindNames
    {
        extension(Operation _Operation)
        {
            /// <summary>The operation's kind (Icon).</summary>
            public EnumOperationIcon Type
            {
                get { return _Operation.Icon; }
            }
        }
    }
}
