// The machine type the user chose (SelectedType, as the catalogue openings read it).
using Obnotec.DNCLib;

namespace Obnotec.TISIS.Controls.MachineTypeSelection
{
    public partial class MachineTypeSelectionWindow
    {
        public EnumMachineType? SelectedType
        {
            get { return SelectedMachineType; }
        }

        /// <summary>The machine type the user chose; Unknown when none was chosen.</summary>
        public EnumMachineType MachineTypeSelected
        {
            get { return SelectedMachineType ?? EnumMachineType.Unknown; }
        }
    }
}

namespace Obnotec.TISIS.Controls.MachineTypeSelection
{
    /// <summary>
    /// The machine of a subtype as the machine type selection lists it: the catalogue's machine of that subtype
    /// (DatabaseManager.GetMachine), available in TISIS when the catalogue holds it as a real machine.
    /// </summary>
    internal sealed class Machine
    {
        private readonly Obnotec.TISIS.Database.IMachine m_Machine;

        public Machine(EnumMachineSubtype _MachineSubtype)
        {
            m_Machine = Obnotec.TISIS.Database.DatabaseManager.GetMachine(_MachineSubtype);
        }

        /// <summary>True when the catalogue holds a real machine of the subtype.</summary>
        public bool IsAvailableInTisis
        {
            get { return m_Machine != null && m_Machine.IsExistingMachine; }
        }

        /// <summary>The machine's DNCLib machine type (Unknown without a machine).</summary>
        public EnumMachineType MachineType
        {
            get { return m_Machine != null ? m_Machine.DncLibMachineType : EnumMachineType.Unknown; }
        }
    }
}
