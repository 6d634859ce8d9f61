// The default machine of a machine type the program document takes for a part file
// that names no machine subtype (ProgramDocumentBase.SetMachine.cs SetMachine: DNCLib.Machine.Machine.Create):
// the database's machine of that type.
using Obnotec.TISIS.Database;

namespace Obnotec.DNCLib.Machine
{
    public static class Machine
    {
        /// <summary>The database's machine of the type (<see cref="DatabaseManager.GetMachine(EnumMachineType)"/>); null when there is none.</summary>
        public static IMachine Create(EnumMachineType _MachineType)
        {
            return DatabaseManager.GetMachine(_MachineType);
        }
    }
}
