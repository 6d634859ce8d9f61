// The machine list and machine type the reception list reads from the machine
// database, joined to the members that hold them.
using System.Collections.Generic;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Database.MachineDatabase;
using DataModelMachineInfos = SolroTro.ServiceInterface.DataModel.MachineInfos;

namespace Obnotec.TISIS.Controls.ReceptionFile
{
    internal static class ReceptionMachines
    {
        extension(MachineContainer _Container)
        {
            /// <summary>The machines of the database (<see cref="MachineContainer.Machines"/>).</summary>
            public IEnumerable<IMachine> GetMachines()
            {
                return _Container.Machines;
            }
        }

        extension(IMachine _Machine)
        {
            /// <summary>The machine's type as a connected machine reports it (<see cref="IMachine.TRIMachineType"/>).</summary>
            public DataModelMachineInfos.EnumMachineType MachineType => _Machine.TRIMachineType;
        }
    }
}
