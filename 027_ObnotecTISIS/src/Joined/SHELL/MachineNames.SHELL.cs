// The feature management reads a machine's subtype as machine.GetMachineType() (IMachine.MachineSubtype).
using Obnotec.DNCLib;
using Obnotec.TISIS.Database;

namespace Obnotec.TISIS
{
    internal static class MachineNames
    {
        /// <summary>The machine's subtype (MachineSubtype).</summary>
        public static EnumMachineSubtype GetMachineType(this IMachine _Machine)
        {
            return _Machine.MachineSubtype;
        }
    }
}
